/*
 * Converts a return statement into a ReturnStmt. The child whose type equals ExpressionType is
 * parsed as the returned expression and registered as a root expression, and no scope is opened.
 */
using System;
using Belvelio.ParserToDom;
using Belvelio.Dom;
namespace Belvelio.PLSQLParserToDom
{
	public class PLSqlReturnStmt : PLSqlStatement, IReturnStmt
	{
		private const int ExpressionType = 4;

		public PLSqlReturnStmt(antlr.BaseAST tok) : base(tok) {}
        public override IGraph GetGraph(CSharpGraph father)
        {
			ReturnStmt graph = new ReturnStmt();
			return GetGraph(graph, father);
        }
        public ReturnStmt GetGraph(ReturnStmt graph, CSharpGraph father)
        {
			base.GetGraph(graph, father);

			PLSqlAST child = getFirstChild();
			while (child != null)
			{
				if (child.Type == ExpressionType)
					graph.Expression = PLSqlExpression.Parse((PLSqlExpression)child, graph);

				child = child.getNextSibling();
			}
			// With no expression child, Expression keeps its default value and is still passed to
			// AddRootExpression.
			AddRootExpression(graph.Expression, graph.GetType(), "Expression");
			return graph;
		}
	}
}
