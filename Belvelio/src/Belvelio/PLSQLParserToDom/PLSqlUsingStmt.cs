/*
 * Converts a using statement into a UsingStmt graph. The base conversion runs inside a block scope
 * that is closed afterwards, and then the graph's Target is recorded as a root expression.
 */
using Belvelio.ParserToDom;
using Belvelio.Dom;

namespace Belvelio.PLSQLParserToDom
{
	public class PLSqlUsingStmt : PLSqlStatement, IUsingStmt
	{
		public PLSqlUsingStmt(antlr.BaseAST tok) : base(tok) {}
        public override IGraph GetGraph(CSharpGraph father)
        {
			UsingStmt graph = new UsingStmt();
			return GetGraph(graph, father);
        }
        public UsingStmt GetGraph(UsingStmt graph, CSharpGraph father)
        {
			OpenBlockScope();
			base.GetGraph(graph, father);

			PLSqlAST child = getFirstChild();
			while (child != null)
			{
				child = child.getNextSibling();
			}
			CloseScope();

			AddRootExpression(graph.Target, graph.GetType(), "Target");
			return graph;
		}
	}
}
