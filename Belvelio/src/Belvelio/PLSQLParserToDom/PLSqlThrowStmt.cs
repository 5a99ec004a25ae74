/*
 * Converts a throw statement into a ThrowStmt. The child whose type equals ExpressionType is
 * parsed as the thrown value and registered as a root expression, and no scope is opened.
 */
using System;
using Belvelio.ParserToDom;
using Belvelio.Dom;

namespace Belvelio.PLSQLParserToDom
{
	public class PLSqlThrowStmt : PLSqlStatement, IThrowStmt
	{
		private const int ExpressionType = 4;

		public PLSqlThrowStmt(antlr.BaseAST tok) : base(tok) {}
        public override IGraph GetGraph(CSharpGraph father)
        {
			ThrowStmt graph = new ThrowStmt();
			return GetGraph(graph, father);
        }
        public ThrowStmt GetGraph(ThrowStmt graph, CSharpGraph father)
        {
			base.GetGraph(graph, father);

			PLSqlAST child = getFirstChild();
			while (child != null)
			{
				if (child.Type == ExpressionType)
					graph.ToThrow = PLSqlExpression.Parse((PLSqlExpression)child, graph);

				child = child.getNextSibling();
			}
			
			// With no expression child, ToThrow keeps its default value and is still passed on.
			AddRootExpression(graph.ToThrow, graph.GetType(), "ToThrow");
			return graph;
		}
	}
}
