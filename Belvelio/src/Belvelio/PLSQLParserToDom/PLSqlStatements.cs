using Belvelio.ParserToDom;
using Belvelio.Dom;

namespace Belvelio.PLSQLParserToDom
{
	/// <summary>
	/// A list of statements (a method body, a branch, a loop body, a for-init or for-update list):
	/// converts each child into a Statement of one StatementCollection.
	/// </summary>
	public class PLSqlStatements : PLSqlAST, IStatements
	{
		public PLSqlStatements(antlr.BaseAST tok) : base(tok)
		{
		}

		public override IGraph GetGraph(CSharpGraph father)
		{
			StatementCollection graph = new StatementCollection();
			return GetGraph(graph, father);
		}

		public StatementCollection GetGraph(StatementCollection graph, CSharpGraph father)
		{
			base.GetGraph(graph, father);
			for (PLSqlAST child = getFirstChild(); child != null; child = child.getNextSibling())
			{
				// A nested list adds its statements to this same collection.
				if (child is PLSqlStatements)
				{
					((PLSqlStatements)child).GetGraph(graph, father);
				}
				else if (child is PLSqlStatement)
				{
					// A statement kind ParseStatement does not handle gives null and is left out.
					Statement stmt = PLSqlStatement.ParseStatement((PLSqlStatement)child, graph);
					if (stmt != null)
					{
						graph.Add(stmt);
					}
				}
			}
			return graph;
		}
	}
}
