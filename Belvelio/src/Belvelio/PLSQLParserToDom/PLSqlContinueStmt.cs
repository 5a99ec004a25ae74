/*
 * Converts a continue-statement parse node into a ContinueStmt graph node. The override creates
 * the node, and the typed overload fills it only through the base PLSqlStatement conversion.
 */
using Belvelio.ParserToDom;
using Belvelio.Dom;
namespace Belvelio.PLSQLParserToDom
{
	public class PLSqlContinueStmt : PLSqlStatement, IContinueStmt
	{
		public PLSqlContinueStmt(antlr.BaseAST tok) : base(tok) {}
        public override IGraph GetGraph(CSharpGraph father)
        {
			ContinueStmt graph = new ContinueStmt();
			return GetGraph(graph, father);
        }
        public ContinueStmt GetGraph(ContinueStmt graph, CSharpGraph father)
        {
			base.GetGraph(graph, father);

			PLSqlAST child = getFirstChild();
			while (child != null)
			{
				child = child.getNextSibling();
			}
			return graph;
		}
	}
}
