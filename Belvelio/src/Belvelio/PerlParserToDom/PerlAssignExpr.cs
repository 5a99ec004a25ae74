/*
 * Builds an AssignExpr graph node from a Perl assignment node. The node's own text selects the
 * operator, its first child gives the left side and its second child the right side. Both sides
 * are parsed with the AssignExpr as parent.
 */
using Belvelio.ParserToDom;
using Belvelio.Dom;

namespace Belvelio.PerlParserToDom
{
	/// <summary>
	/// AssignExpr class
	/// </summary>
	public class PerlAssignExpr : PerlExpression, IAssignExpr
	{
		public PerlAssignExpr(antlr.BaseAST tok) :
			base(tok)
		{
		}

		public override IGraph GetGraph(CSharpGraph father)
		{
			AssignExpr graph = new AssignExpr();
			return this.GetGraph(graph, father);
		}

		public AssignExpr GetGraph(AssignExpr graph, CSharpGraph father)
		{
			// set shared attributes
			base.GetGraph(graph, father);

			// The operator comes from this node's token text, not from a child.
			graph.Operator = AssignExpr.OperatorFromString(this.getText());

			PerlAST child = this.getFirstChild();
			if (child is PerlExpression)
			{
				graph.Left = PerlExpression.Parse((PerlExpression)child, graph);
			}

			// The right side is set only when a second child exists and is an expression.
			// Otherwise Right stays unset.
			child = child.getNextSibling();
			if (child != null && child is PerlExpression)
			{
				graph.Right = PerlExpression.Parse((PerlExpression)child, graph);
			}
			return graph;
		}
	}
}
