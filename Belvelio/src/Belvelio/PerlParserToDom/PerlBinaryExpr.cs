/*
 * Builds a BinaryExpr graph node from a Perl binary operator node. Perl-specific operator text is
 * first mapped to the Dom's operator spelling. Then the first and second children are parsed as
 * the left and right operands, with the BinaryExpr as parent.
 */
using Belvelio.ParserToDom;
using Belvelio.Dom;

namespace Belvelio.PerlParserToDom
{
	/// <summary>
	/// BinaryExpr class
	/// </summary>
	public class PerlBinaryExpr : PerlExpression, IBinaryExpr
	{
		public PerlBinaryExpr(antlr.BaseAST tok) :
			base(tok)
		{
		}

		public override IGraph GetGraph(CSharpGraph father)
		{
			BinaryExpr graph = new BinaryExpr();
			return this.GetGraph(graph, father);
		}

		public BinaryExpr GetGraph(BinaryExpr graph, CSharpGraph father)
		{
			// set shared attributes
			base.GetGraph(graph, father);

			// Perl string concatenation "." becomes "+", and string equality "eq" becomes "==".
			// Any other text is passed through unchanged, so "-" stays "-".
			string operation;
			if (this.getText() == ".")
			{
				operation = "+";
			}
			else if (this.getText() == "eq")
			{
				operation = "==";
			}
			else
			{
				operation = this.getText();
			}
			graph.Operator = BinaryExpr.OperatorFromString(operation);

			// The first child becomes the left operand. Its next sibling, when present and an
			// expression, becomes the right operand.
			PerlAST child = this.getFirstChild();
			if (child is PerlExpression)
			{
				graph.Left = PerlExpression.Parse((PerlExpression)child, graph);
			}

			child = child.getNextSibling();
			if (child != null && child is PerlExpression)
			{
				graph.Right = PerlExpression.Parse((PerlExpression)child, graph);
			}
			return graph;
		}
	}
}
