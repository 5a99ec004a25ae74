/*
 * Builds a CastExpr graph node by scanning a cast node's children in order. A CAST child supplies
 * the target type, a parenthesised sub-expression supplies the operand, and a member access after
 * the operand wraps it. Scanning ends at the first member access or plain expression.
 */
using System;
using Belvelio.ParserToDom;
using Belvelio.Dom;

namespace Belvelio.PerlParserToDom
{
	/// <summary>
	/// PerlCastExpr class
	/// </summary>
	public class PerlCastExpr : PerlExpression, ICastExpr
	{
		public PerlCastExpr(antlr.BaseAST tok) : base(tok)
		{
		}

		public override IGraph GetGraph(CSharpGraph father)
		{
			CastExpr graph = new CastExpr();
			return this.GetGraph(graph, father);
		}

		public CastExpr GetGraph(CastExpr graph, CSharpGraph father)
		{
			// set shared attributes
			base.GetGraph(graph, father);

			PerlAST child = this.getFirstChild();

			while (child != null)
			{
				// A CAST child's type is built by PerlTypeRef and set as the target. Scanning then
				// continues.
				if (child.Type == PerlTreeParserTokenTypes.CAST)
				{
					graph.TargetType = (TypeRef)((PerlTypeRef)child).GetGraph(graph);
				}
				else if (child is PerlSubExpr)
				{
					// For a parenthesised sub-expression, only its inner expression is kept, not a
					// SubExpr wrapper. The loop goes on so a following member access can apply to
					// it.
					graph.Expression = PerlExpression.Parse((PerlExpression)child.getFirstChild(), graph);
				}
				else if (graph.Expression != null && 
					child is PerlMemberAccessExpr
					)
				{
					// (a->{b}->c)->PerlInvokeExpr
					graph.Expression = ((PerlMemberAccessExpr)child).ParseMemberAccess(graph.Expression);
					// ParseMemberAccess returns a new outer node, so its parent link is set to the
					// cast explicitly.
					graph.Expression._father = graph;
					return graph;
				}
				else if (child is PerlExpression)
				{
					// Any other expression child becomes the operand and ends the scan.
					graph.Expression = PerlExpression.Parse((PerlExpression)child, graph);
					return graph;
				}

				child = child.getNextSibling();
			}

			return graph;
		}

	}
}
