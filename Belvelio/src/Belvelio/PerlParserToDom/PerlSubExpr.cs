/*
 * Builds a SubExpr graph node for a parenthesised expression, parsing its first child as the inner
 * expression.
 */
using Belvelio.ParserToDom;
using Belvelio.Dom;
using antlr;

namespace Belvelio.PerlParserToDom
{
	/// <summary>
	/// PerlSubExpr class
	/// </summary>
	public class PerlSubExpr : PerlExpression, ISubExpr
	{
		public PerlSubExpr(antlr.BaseAST tok) : base(tok)
		{
		}

		public override IGraph GetGraph(CSharpGraph father)
		{
			SubExpr graph = new SubExpr();
			return this.GetGraph(graph, father);
		}

		public SubExpr GetGraph(SubExpr graph, CSharpGraph father)
		{
			// set shared attributes
			base.GetGraph(graph, father);

			// Only the first child is read. If it is not an expression, Expression stays unset.
			PerlAST child = this.getFirstChild();
			if (child is PerlExpression)
			{
				graph.Expression = PerlExpression.Parse((PerlExpression)child, graph);
			}
			return graph;
		}
	}
}
