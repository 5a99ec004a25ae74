/*
 * Converts a break-statement parse node into a BreakStmt graph node. The override creates the
 * node, and the typed overload fills it only through the base PLSqlStatement conversion.
 */
using Belvelio.ParserToDom;
using Belvelio.Dom;
namespace Belvelio.PLSQLParserToDom
{
	public class PLSqlBreakStmt : PLSqlStatement, IBreakStmt
	{
		public PLSqlBreakStmt(antlr.BaseAST tok) : base(tok) {}
        public override IGraph GetGraph(CSharpGraph father)
        {
			BreakStmt graph = new BreakStmt();
			return GetGraph(graph, father);
        }
        public BreakStmt GetGraph(BreakStmt graph, CSharpGraph father)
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
