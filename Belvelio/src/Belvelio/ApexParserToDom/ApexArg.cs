/*
 * Turns an argument node of the parse tree into a Dom.Param. The one-argument GetGraph creates the
 * Param, and the two-argument overload fills it, storing the first expression child as its value.
 */
namespace Belvelio.ApexParserToDom
{	
	public class ApexArg : Belvelio.ApexParserToDom.ApexExpression,Belvelio.ParserToDom.IArg
	{
		public ApexArg(antlr.BaseAST tok) : base(tok)
		{
		}

		public override Dom.IGraph GetGraph(Dom.CSharpGraph father)
		{
			Dom.Param graph = new Belvelio.Dom.Param();
			return GetGraph(graph,father);
		}

		public Belvelio.Dom.Param GetGraph(Belvelio.Dom.Param graph, Belvelio.Dom.CSharpGraph father)
		{
			base.GetGraph(graph,father);

			for(ApexAST t = getFirstChild();t != null;t = t.getNextSibling())
			{
				// Because of the null check, only the first expression child becomes Value. Later
				// expression siblings are still visited but ignored.
				if (graph.Value == null && t is ApexExpression)
				{
					graph.Value = Belvelio.ApexParserToDom.ApexExpression.Parse((ApexExpression)t,graph);
				}
			}
			return graph;
		}
	}
}
