/*
 * Produces a Dom.ThisRef for a this node. It carries only what base.GetGraph fills in, since the
 * node's children are never read.
 */
namespace Belvelio.ApexParserToDom
{
	public class ApexThisRefExpr : ApexPrimaryExpression, Belvelio.ParserToDom.IThisRefExpr
	{
		public ApexThisRefExpr(antlr.BaseAST tok)
			: base(tok)
		{
		}

		public override Dom.IGraph GetGraph(Dom.CSharpGraph father)
		{
			Belvelio.Dom.ThisRef graph = new Belvelio.Dom.ThisRef();
			return GetGraph(graph,father);
		}

		public Belvelio.Dom.ThisRef GetGraph(Belvelio.Dom.ThisRef graph, Belvelio.Dom.CSharpGraph father)
		{
			base.GetGraph(graph,father);
			return graph;
		}
	}

}
