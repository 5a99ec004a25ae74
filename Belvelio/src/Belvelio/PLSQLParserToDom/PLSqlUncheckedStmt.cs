/*
 * Converts an unchecked block into an UncheckedStmt graph, sending each child whose type equals
 * StatementsType into the graph's statement list. A block scope wraps the base conversion and the
 * children, so definitions made inside stay local to the block.
 */
using System;
using Belvelio.ParserToDom;
using Belvelio.Dom;

namespace Belvelio.PLSQLParserToDom
{
	public class PLSqlUncheckedStmt : PLSqlStatement, IUncheckedStmt
	{
		private const int StatementsType = 37;

		public PLSqlUncheckedStmt(antlr.BaseAST tok) : base(tok) {}
        public override IGraph GetGraph(CSharpGraph father)
        {
			UncheckedStmt graph = new UncheckedStmt();
			return GetGraph(graph, father);
        }
        public UncheckedStmt GetGraph(UncheckedStmt graph, CSharpGraph father)
        {
			OpenBlockScope();
			base.GetGraph(graph, father);

			PLSqlAST child = getFirstChild();
			while (child != null)
			{
				if (child.Type == StatementsType)
				{
					PLSqlStatements statements = (PLSqlStatements)child;
					statements.GetGraph(graph.Statements, graph);
				}
				child = child.getNextSibling();
			}
			CloseScope();
			return graph;
		}
	}
}
