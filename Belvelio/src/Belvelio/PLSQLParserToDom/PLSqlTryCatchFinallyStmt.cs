/*
 * Converts a try/catch parse node into a TryCatchFinallyStmt. The STATEMENTS child fills the Try
 * block, and each CATCH_STATEMENT child is converted by PLSqlCatchClause and appended to
 * CatchClauses in source order. Each part gets its own block scope, so try-block locals and catch
 * variables are not visible to each other.
 */
using System;
using Belvelio.ParserToDom;
using Belvelio.Dom;

namespace Belvelio.PLSQLParserToDom
{
	public class PLSqlTryCatchFinallyStmt : PLSqlStatement, ITryCatchFinallyStmt
	{
		public PLSqlTryCatchFinallyStmt(antlr.BaseAST tok) : base(tok) {}
        public override IGraph GetGraph(CSharpGraph father)
        {
			TryCatchFinallyStmt graph = new TryCatchFinallyStmt();
			return GetGraph(graph, father);
        }
        public TryCatchFinallyStmt GetGraph(TryCatchFinallyStmt graph, CSharpGraph father)
        {
            base.GetGraph(graph, father);

            PLSqlAST child = getFirstChild();
            while (child != null)
            {
                if (child.Type == PLSqlAST.CATCH_STATEMENT)
                {
                    // The scope around each catch clause holds the exception variable that
                    // PLSqlCatchClause defines, and closing it drops that name before the next
                    // sibling.
                    OpenBlockScope();
                    graph.CatchClauses.Add((Catch)((PLSqlCatchClause)child).GetGraph(graph));
                    CloseScope();
                }
                else if (child.Type == PLSqlAST.STATEMENTS)
                {
                    OpenBlockScope();
                    PLSqlStatements statements = (PLSqlStatements)child;
                    statements.GetGraph(graph.Try, graph);
                    CloseScope();
                }
                child = child.getNextSibling();
            }
            return graph;
        }
	}
}
