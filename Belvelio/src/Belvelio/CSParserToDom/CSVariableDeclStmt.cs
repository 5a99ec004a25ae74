using GARVILIO;
using GARVILIO.CSharp;

using Belvelio.ParserToDom;
using Belvelio.Dom;

namespace Belvelio.CSParserToDom
{
	/// <summary>
	/// This class is responsible for converting variable declaration statement nodes into VariableDeclStmt graph nodes.
	/// </summary>
	public class CSVariableDeclStmt: CSStatement, Belvelio.ParserToDom.IVariableDeclStmt
	{
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="tok">A language specific implementation of antlr.BaseAST</param>
		public CSVariableDeclStmt(antlr.BaseAST tok): base(tok)
		{
		}

		/// <summary>
		/// Generates a variable declaration statement graph node.
		/// </summary>
		/// <param name="father">Reference to the parent node in the graph.
		/// This parameter is NOT optional and may not be null.</param>
		/// <returns>A variable declaration statement graph node.
		/// Returns null if there was a problem generating the graph.</returns>
		public override IGraph GetGraph(CSharpGraph father)
		{
			VariableDeclStmt graph = new VariableDeclStmt();

			return GetGraph( graph, father );
		}

		/// <summary>
		/// Generates a variable declaration statement graph node.
		/// </summary>
		/// <param name="graph">The graph node to fill in with data from a variable declaration statement node.
		/// This parameter is NOT optional and may not be null.</param>
		/// <param name="father">Reference to the parent node in the graph.
		/// This parameter is NOT optional and may not be null.</param>
		/// <returns>The input graph node with the data filled in.
		/// Returns null if there was a problem generating the graph.</returns>
		public VariableDeclStmt GetGraph(VariableDeclStmt graph, CSharpGraph father)
		{
			// The base call sets the parent before the type and declarators are read.
			base.GetGraph(graph, father);

			// go through all children
			for (CSAST child = getFirstChild(); child != null; child = child.getNextSibling())
			{
				switch (child.Type)
				{
					case CSharpParserTokenTypes.TYPE_REF:
						// set the variable type
						graph.Type = (TypeRef)((CSTypeRef) child).GetGraph(graph);
						break;

					case CSharpParserTokenTypes.IDENTIFIER:
						// parse the declarator node
						CSDeclarator decl = new CSDeclarator( child._tok );
						decl.GetGraph(graph.Delcarators, graph);
						break;
				}
			}

			// set the type for each declarator
			foreach(Declarator decl in graph.Delcarators)
			{
				// note that this typeref has not been added to the symboltable
				decl.Definition.Type = graph.Type;
			}

			return graph;
		}
	}
}
