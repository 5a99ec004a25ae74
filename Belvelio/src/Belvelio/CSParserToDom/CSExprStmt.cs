using System;

using GARVILIO;

using Belvelio.ParserToDom;
using Belvelio.Dom;

namespace Belvelio.CSParserToDom
{
	/// <summary>
	/// This class is responsible for converting expression statement nodes into ExprStmt graph nodes.
	/// </summary>
	public class CSExprStmt: CSStatement, IExprStmt
	{
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="tok">A language specific implementation of antlr.BaseAST</param>
		public CSExprStmt(antlr.BaseAST tok): base(tok)
		{
		}

		/// <summary>
		/// Generates an expression statement graph node.
		/// </summary>
		/// <param name="father">Reference to the parent node in the graph.
		/// This parameter is NOT optional and may not be null.</param>
		/// <returns>An expression statement graph node.
		/// Returns null if there was a problem generating the graph.</returns>
		public override IGraph GetGraph(CSharpGraph father)
		{
			// Create a new expression statement graph node
			ExprStmt graph = new ExprStmt();

			// Fill in the data for the new expression graph statement node
			return GetGraph( graph, father );
		}

		/// <summary>
		/// Generates an expression statement graph node.
		/// </summary>
		/// <param name="graph">Graph node with data filled in from an expression statement node.
		/// This parameter is NOT optional and may not be null.</param>
		/// <param name="father">Reference to the parent node in the graph.
		/// This parameter is NOT optional and may not be null.</param>
		/// <returns>The input graph node with the data filled in.
		/// Returns null if there was a problem generating the graph.</returns>
		public ExprStmt GetGraph(ExprStmt graph, CSharpGraph father)
		{
			// The base call sets the parent before the expression is parsed.
			base.GetGraph(graph, father);

			CSAST expr = getFirstChild();

			// An empty expression statement is returned with no expression set.
			if (expr == null)
				return graph;

			CSAST next = expr.getNextSibling();

			// Stays 0 when there is no second child, so neither postfix check can match.
			int type = 0;

			if (next != null)
				type = next.Type;

			// A postfix ++ or -- shows up as the sibling after the operand, so the whole statement
			// token is reparsed as one postfix expression.
			if (type == CSharpParserTokenTypes.POST_INC || type == CSharpParserTokenTypes.POST_DEC)
			{
				graph.Expression = CSExpression.Parse(new CSPostfixExpr(_tok), graph);
				AddRootExpression( graph.Expression, graph.GetType(), "Expression" );
			}
			else if (expr is CSExpression)
			{
				graph.Expression = CSExpression.Parse((CSExpression)expr, graph);
				AddRootExpression( graph.Expression, graph.GetType(), "Expression" );
			}
			else
			{
				// Reached only when the child is not an expression, so graph.Expression is still
				// at its starting value here.
				AddRootExpression( graph.Expression, graph.GetType(), "Expression" );
			}

			return graph;
		}
	}
}
