using GARVILIO;

using Belvelio.ParserToDom;
using Belvelio.Dom;

namespace Belvelio.CSParserToDom
{
	/// <summary>
	/// This class is responsible for converting if statement nodes into IfStmt graph nodes.
	/// </summary>
	public class CSIfStmt: CSStatement, IIfStmt
	{
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="tok">A language specific implementation of antlr.BaseAST</param>
		public CSIfStmt(antlr.BaseAST tok): base(tok)
		{
		}

		/// <summary>
		/// Generates an if statement graph node.
		/// </summary>
		/// <param name="father">Reference to the parent node in the graph.
		/// This parameter is NOT optional and may not be null.</param>
		/// <returns>An if statement graph node.
		/// Returns null if there was a problem generating the graph.</returns>
		public override IGraph GetGraph(CSharpGraph father)
		{
			// Create new if statement graph node
			IfStmt graph = new IfStmt();

			// Fill in the data for the new if statement graph node
			return GetGraph( graph, father );
		}

		/// <summary>
		/// Generates an if statement graph node.
		/// </summary>
		/// <param name="graph">The graph node to fill in with data from an if statement node.
		/// This parameter is NOT optional and may not be null.</param>
		/// <param name="father">Reference to the parent node in the graph.
		/// This parameter is NOT optional and may not be null.</param>
		/// <returns>The input graph node with the data filled in.
		/// Returns null if there was a problem generating the graph.</returns>
		public IfStmt GetGraph( IfStmt graph, CSharpGraph father )
		{
			// The base call sets the parent before the condition and branches are parsed.
			base.GetGraph(graph, father);

			// go through all children
			for (CSAST child = getFirstChild(); child != null; child = child.getNextSibling())
			{
				if (child.Type == CSharpParserTokenTypes.STATEMENT_BLOCK)
				{
					// The block's text tells the branches apart: "true" for the then branch,
					// "false" for the else branch; a block with any other text is skipped.
					string text = child.getText();

					// is this the true block of the if statement?
					if (text == "true")
					{
						// open a new block scope
						OpenBlockScope();
						// parse the true block of the if statement
						((CSStatements)child).GetGraph(graph.TrueStatements, graph);
						// close the block scope
						CloseScope();
					}
					// is this the else block of the if statement?
					else if (text == "false")
					{
						// open a new block scope
						OpenBlockScope();
						// parse the false block of the if statement
						((CSStatements)child).GetGraph(graph.FalseStatements, graph);
						// close the block scope
						CloseScope();
					}
				}
				else if (child.Type == CSharpParserTokenTypes.EXPRESSION)
				{
					// With several expression children the last one wins as the condition.
					graph.Condition = CSExpression.Parse((CSExpression)child, graph);
				}
			}

			// Runs after the loop, so the condition is registered only once the whole if statement
			// has been read.
			AddRootExpression( graph.Condition, graph.GetType(), "Condition" );

			return graph;
		}
	}
}
