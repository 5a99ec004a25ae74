/*
 * Builds a Dom.SubExpr for a parenthesized expression, parsing only the node's first child as the
 * inner expression with the SubExpr as its father. A missing or non-expression first child leaves
 * Expression unset.
 */
namespace Belvelio.ApexParserToDom
{
	public class ApexSubExpr : Belvelio.ApexParserToDom.ApexExpression,Belvelio.ParserToDom.ISubExpr
	{
		public ApexSubExpr(antlr.BaseAST tok) : base(tok)
		{
		}

		public override Dom.IGraph GetGraph(Dom.CSharpGraph father)
		{
			Dom.SubExpr graph = new Belvelio.Dom.SubExpr();
			return GetGraph(graph,father);
		}

		public Belvelio.Dom.SubExpr GetGraph(Belvelio.Dom.SubExpr graph, Belvelio.Dom.CSharpGraph father)
		{
			base.GetGraph(graph,father);
			ApexAST t = getFirstChild();
			if(t != null && t is ApexExpression)
				graph.Expression = ApexExpression.Parse((ApexExpression)t, graph);
			return graph;
		}
	}
}
