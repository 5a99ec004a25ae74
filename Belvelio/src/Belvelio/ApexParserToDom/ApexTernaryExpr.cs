/*
 * Turns a conditional node into a Dom.TernaryExpr by reading its first three children in order as
 * Test, True and False, each parsed with the TernaryExpr as its father.
 */
namespace Belvelio.ApexParserToDom
{
	public class ApexTernaryExpr : Belvelio.ApexParserToDom.ApexExpression,Belvelio.ParserToDom.ITernaryExpr
	{
		public ApexTernaryExpr(antlr.BaseAST tok)
			: base(tok)
		{
		}

		public override Dom.IGraph GetGraph(Dom.CSharpGraph father)
		{
			Dom.TernaryExpr graph = new Belvelio.Dom.TernaryExpr();
			return GetGraph(graph,father);
		}

		public Dom.TernaryExpr GetGraph(Dom.TernaryExpr graph, Dom.CSharpGraph father)
		{
			base.GetGraph(graph,father);
			ApexAST t = getFirstChild();
			if(t != null)
			{
				if(t is ApexExpression)
				{
					graph.Test = Belvelio.ApexParserToDom.ApexExpression.Parse((ApexExpression)t,graph);
					t = t.getNextSibling();
					// Each part is read only if the part before it was an expression. A
					// non-expression child therefore leaves it and every later part unset, e.g. a
					// non-expression second child leaves True and False empty.
					if(t != null && t is ApexExpression)
					{
						graph.True = Belvelio.ApexParserToDom.ApexExpression.Parse((ApexExpression)t,graph);
						t = t.getNextSibling();
						if(t != null && t is ApexExpression)
						{
							graph.False = Belvelio.ApexParserToDom.ApexExpression.Parse((ApexExpression)t,graph);
						}
					}
				}
				t = t.getNextSibling();
			}
			return graph;
		}
	}
}
