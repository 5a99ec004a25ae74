/*
 * Builds a UnaryExpr graph node whose operator comes from the node's text and whose operand is its
 * first expression child.
 */
using Belvelio.ParserToDom;
using Belvelio.Dom;

namespace Belvelio.PerlParserToDom
{
	/// <summary>
	/// UnaryExpr class
	/// </summary>
	public class PerlUnaryExpr : PerlExpression, IUnaryExpr
	{
		public PerlUnaryExpr(antlr.BaseAST tok) :
			base(tok)
		{
		}
				
		public override IGraph GetGraph(CSharpGraph father)
		{
			UnaryExpr graph = new UnaryExpr();
			return this.GetGraph(graph, father);
		}

		public UnaryExpr GetGraph(UnaryExpr graph, CSharpGraph father)
		{
			// set shared attributes
			base.GetGraph(graph, father);

			// The operator is read from this node's own token text.
			graph.Operator = UnaryExpr.OperatorFromString(this.getText());

			for (PerlAST child = this.getFirstChild(); child != null; child = child.getNextSibling())
			{
				// The first expression child becomes the operand, and any further children are
				// ignored.
				if (child is PerlExpression)
				{
					graph.Right = PerlExpression.Parse((PerlExpression)child, graph);
					break;
				}
			}
			return graph;
		}
	}
}
