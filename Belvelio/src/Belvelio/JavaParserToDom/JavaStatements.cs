using Belvelio.Dom;

namespace Belvelio.JavaParserToDom
{
	/// <summary>
	/// Converts a statement-list node (a block, a for-init or a for-update list) into a StatementCollection by
	/// walking its children in order.
	/// </summary>
	public class JavaStatements : JavaAST, Belvelio.ParserToDom.IStatements
	{
		public JavaStatements(antlr.BaseAST tok)
			: base(tok)
		{
		}

		public override IGraph GetGraph(CSharpGraph father)
		{
			StatementCollection graph = new StatementCollection();
			return this.GetGraph(graph, father);
		}

		public StatementCollection GetGraph(StatementCollection graph, CSharpGraph father)
		{
			base.GetGraph(graph, father);
			for (JavaAST n = this.getFirstChild(); n != null; n = n.getNextSibling())
			{
				Statement stmt = null;
				if (n is JavaStatements)
				{
					// A nested block adds its statements in place.
					((JavaStatements)n).GetGraph(graph, father);
				}
				else if (n is JavaStatement)
				{
					stmt = JavaStatement.ParseStatement((JavaStatement)n, graph);
				}
				else if (n is JavaExpression)
				{
					// A bare expression goes through the statement path as an expression statement.
					stmt = JavaStatement.ParseStatement(new JavaExprStmt(n._tok), graph);
				}
				// Unrecognised or failing statements give null and are skipped.
				if (stmt != null)
				{
					graph.Add(stmt);
				}
			}
			return graph;
		}
	}
}
