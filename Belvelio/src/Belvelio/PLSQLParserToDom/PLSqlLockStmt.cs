/*
 * Converts a lock statement into a LockStmt. Inside a block scope, the expression child becomes
 * the lock target and the STATEMENTS child fills the body. After the scope closes, the target is
 * recorded as a root expression.
 */
using System;
using Belvelio.ParserToDom;
using Belvelio.Dom;

namespace Belvelio.PLSQLParserToDom
{
	public class PLSqlLockStmt : PLSqlStatement, ILockStmt
	{
		private const int ExpressionType = 4;

		public PLSqlLockStmt(antlr.BaseAST tok) : base(tok) {}
        public override IGraph GetGraph(CSharpGraph father)
        {
			LockStmt graph = new LockStmt();
			return GetGraph(graph, father);
        }
        public LockStmt GetGraph(LockStmt graph, CSharpGraph father)
        {
			OpenBlockScope();
			base.GetGraph(graph, father);

			PLSqlAST child = getFirstChild();
			while (child != null)
			{
				if (child.Type == PLSqlAST.STATEMENTS)
				{
					PLSqlStatements statements = (PLSqlStatements)child;
					statements.GetGraph(graph.Statements, graph);
				}
				else if (child.Type == ExpressionType)
				{
					// If more than one expression child appears, the last one becomes the target.
					graph.Target = PLSqlExpression.Parse((PLSqlExpression)child, graph);
				}
				child = child.getNextSibling();
			}
			CloseScope();

			AddRootExpression(graph.Target, graph.GetType(), "Target");
			return graph;
		}
	}
}
