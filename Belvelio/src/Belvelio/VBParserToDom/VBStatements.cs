using Belvelio.Dom;

namespace Belvelio.VBParserToDom
{
	/// <summary>
	/// Converts a statement-list node (a block, a case body, a for-init or a for-increment list) into a StatementCollection by
	/// walking its children in order.
	/// </summary>
	public class VBStatements : VBAST, Belvelio.ParserToDom.IStatements
	{
		public VBStatements(antlr.BaseAST tok)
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
			for (VBAST n = this.getFirstChild(); n != null; n = n.getNextSibling())
			{
				Statement stmt = null;
				if (n is VBStatements)
				{
					// A nested block adds its statements in place.
					((VBStatements)n).GetGraph(graph, father);
				}
				else if (n is VBStatement)
				{
					stmt = VBStatement.ParseStatement((VBStatement)n, graph);
				}
				else if (n is VBExpression)
				{
					// A bare expression goes through the statement path as an expression statement.
					stmt = VBStatement.ParseStatement(new VBExprStmt(n._tok), graph);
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
