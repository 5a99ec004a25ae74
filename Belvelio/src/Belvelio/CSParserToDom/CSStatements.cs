using GARVILIO;

using Belvelio.ParserToDom;
using Belvelio.Dom;

namespace Belvelio.CSParserToDom
{
	/// <summary>
	/// This class represents a collection of statements.
	/// Responsible for converting the AST node to a StatementCollection graph node.
	/// </summary>
	public class CSStatements: CSAST, IStatements
	{
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="tok">A language specific implementation of antlr.BaseAST</param>
		public CSStatements(antlr.BaseAST tok): base(tok)
		{
		}

		/// <summary>
		/// Generates a statement collection graph node.
		/// </summary>
		/// <param name="father">Reference to the parent node in the graph.
		/// This parameter is NOT optional and may not be null.</param>
		/// <returns>A StatementCollection graph node.
		/// Returns null if there was a problem generating the graph.</returns>
		public override IGraph GetGraph(CSharpGraph father)
		{
			// Create new statement collection graph node
			StatementCollection graph = new StatementCollection();

			// Fill in the data for the new statement collection graph node
			return GetGraph(graph, father);
		}

		/// <summary>
		/// Generates a statement collection graph node.
		/// </summary>
		/// <param name="graph">Graph node with data filled in from a statements node.
		/// This parameter is NOT optional and may not be null.</param>
		/// <param name="father">Reference to the parent node in the graph.
		/// This parameter is NOT optional and may not be null.</param>
		/// <returns>The input graph node with the data filled in.
		/// Returns null if there was a problem generating the graph.</returns>
		public StatementCollection GetGraph(StatementCollection graph, CSharpGraph father)
		{
			// the father node will be the parent node
			base.GetGraph(graph, father);

			// go through each child node
			for (CSAST child = this.getFirstChild(); child != null; child = child.getNextSibling())
			{
				// this is just so we don't have two copies of the same code block
				if (child is CSStatements)
				{
					((CSStatements)child).GetGraph(graph, father);
				}
				else if (child is CSStatement)
				{
					// A null result comes from a statement kind that ParseStatement does not
					// handle, and it is left out of the collection.
					Statement stmt = CSStatement.ParseStatement((CSStatement)child, graph);
					if (stmt != null)
					{
						graph.Add(stmt);
					}
				}
				else if (child.Type == CSharpParserTokenTypes.LITERAL_else)
				{
					// remove this node from the tree
					_tok.setFirstChild(child._tok.getNextSibling());
				}
				else if (child is CSExpression)
				{
					// The wrapper is built on the expression child's token, not on this
					// collection.
					Statement stmt = CSStatement.ParseStatement(new CSExprStmt(child._tok), graph);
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
