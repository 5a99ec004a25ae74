using GARVILIO;

using Belvelio.ParserToDom;
using Belvelio.Dom;

namespace Belvelio.CSParserToDom
{
	/// <summary>
	/// This class is responsible for converting labeled statement nodes into LabeledStmt graph nodes.
	/// </summary>
	public class CSLabeledStmt: CSStatement, ILabeledStmt
	{
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="tok">A language specific implementation of antlr.BaseAST</param>
		public CSLabeledStmt(antlr.BaseAST tok): base(tok)
		{
		}

		/// <summary>
		/// Generates a labeled statement graph node.
		/// </summary>
		/// <param name="father">Reference to the parent node in the graph.
		/// This parameter is NOT optional and may not be null.</param>
		/// <returns>A labeled statement graph node.
		/// Returns null if there was a problem generating the graph.</returns>
		public override IGraph GetGraph(CSharpGraph father)
		{
			LabeledStmt graph = new LabeledStmt();

			return GetGraph( graph, father );
		}

		/// <summary>
		/// Generates a labeled statement graph node.
		/// </summary>
		/// <param name="graph">The graph node to fill in with data from a labeled statement node.
		/// This parameter is NOT optional and may not be null.</param>
		/// <param name="father">Reference to the parent node in the graph.
		/// This parameter is NOT optional and may not be null.</param>
		/// <returns>The input graph node with the data filled in.
		/// Returns null if there was a problem generating the graph.</returns>
		public LabeledStmt GetGraph(LabeledStmt graph, CSharpGraph father)
		{
			// The base call sets the parent before any child is read.
			base.GetGraph(graph, father);

			for (CSAST child = getFirstChild(); child != null; child = child.getNextSibling())
			{
				switch (child.Type)
				{
					// With several identifier children the last one wins as the label.
					case CSharpParserTokenTypes.IDENTIFIER:
						// set the name for the goto label
						graph.Label = child.getText();
						break;

					default:
						// Non-statement children other than the identifier are skipped; with
						// several statement children the last one wins.
						if (child is CSStatement)
						{
							graph.Statement = CSStatement.ParseStatement((CSStatement)child, graph);
						}
						break;
				}
			}

			return graph;
		}
	}
}
