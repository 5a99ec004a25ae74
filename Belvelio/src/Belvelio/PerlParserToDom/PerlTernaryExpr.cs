/*
 * Builds a TernaryExpr graph node from a conditional node's three children. These are the test,
 * the true branch and the false branch, each parsed with the TernaryExpr as parent.
 */
using Belvelio.ParserToDom;
using Belvelio.Dom;

namespace Belvelio.PerlParserToDom
{
	/// <summary>
	/// PerlTernaryExpr class
	/// </summary>
	public class PerlTernaryExpr : PerlExpression, ITernaryExpr
	{
		public PerlTernaryExpr(antlr.BaseAST tok) : base(tok)
		{
		}

		public override IGraph GetGraph(CSharpGraph father)
		{
			TernaryExpr graph = new TernaryExpr();
			return this.GetGraph(graph, father);
		}

		public TernaryExpr GetGraph(TernaryExpr graph, CSharpGraph father)
		{
			// set shared attributes
			base.GetGraph(graph, father);

			// The three children are fetched up front, and a missing one leaves the later ones
			// null.
			PerlAST child1 = this.getFirstChild();
			PerlAST child2 = null, child3 = null;
			if (child1 != null)
				child2 = child1.getNextSibling();
			if (child2 != null)
				child3 = child2.getNextSibling();

			// Parsing is nested, so a branch is set only when every child before it is an
			// expression. If the test is not an expression, both branches stay unset even when
			// present.
			if (child1 is PerlExpression)
			{
				graph.Test = PerlExpression.Parse((PerlExpression)child1, graph);
				if (child2 != null && child2 is PerlExpression)
				{
					graph.True = PerlExpression.Parse((PerlExpression)child2, graph);
					if (child3 != null && child3 is PerlExpression)
					{
						graph.False = PerlExpression.Parse((PerlExpression)child3, graph);
					}
				}
			}

			return graph;
		}
	}
}
