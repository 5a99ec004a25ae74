using Belvelio.Dom;

namespace Belvelio.JavascriptParserToDom
{
	/// <summary>
	/// Converts a statement-list node (a block, a for-init or a for-update list) into a StatementCollection by
	/// walking its children in order.
	/// </summary>
	public class JavascriptStatements : JavascriptAST, Belvelio.ParserToDom.IStatements
	{
		public JavascriptStatements(antlr.BaseAST tok)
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
			for (JavascriptAST n = this.getFirstChild(); n != null; n = n.getNextSibling())
			{
				Statement stmt = null;
				if (n is JavascriptStatements)
				{
					// A nested block adds its statements in place.
					((JavascriptStatements)n).GetGraph(graph, father);
				}
				else if (n is JavascriptStatement)
				{
					stmt = JavascriptStatement.ParseStatement((JavascriptStatement)n, graph);
				}
				else if (n is JavascriptExpression)
				{
					// A bare expression goes through the statement path as an expression statement.
					stmt = JavascriptStatement.ParseStatement(new JavascriptExprStmt(n._tok), graph);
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
