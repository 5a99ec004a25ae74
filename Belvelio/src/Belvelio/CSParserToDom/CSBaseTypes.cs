using GARVILIO;
using GARVILIO.CSharp;
using GARVILIO.CSharp.SymbolTable;

using Belvelio.ParserToDom;
using Belvelio.Dom;

namespace Belvelio.CSParserToDom
{
	/// <summary>
	/// This class contains the list of base types.
	/// Responsible for converting the AST node to a TypeRefCollection graph node.
	/// </summary>
	public class CSBaseTypes: CSAST, IBaseTypes
	{
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="tok">A language specific implementation of antlr.BaseAST</param>
		public CSBaseTypes(antlr.BaseAST tok): base(tok)
		{
		}

		/// <summary>
		/// Generates a type reference collection graph node.
		/// </summary>
		/// <param name="father">Reference to the parent node in the graph.
		/// This parameter is NOT optional and may not be null.</param>
		/// <returns>A type reference collection graph node.
		/// Returns null if there was a problem generating the graph.</returns>
		public override IGraph GetGraph(CSharpGraph father)
		{
			TypeRefCollection graph = new TypeRefCollection();

			return GetGraph( graph, father );
		}

		/// <summary>
		/// Generates a type reference collection graph node.
		/// </summary>
		/// <param name="graph">The graph node to fill in with data from a base types node.
		/// This parameter is NOT optional and may not be null.</param>
		/// <param name="father">Reference to the parent node in the graph.
		/// This parameter is NOT optional and may not be null.</param>
		/// <returns>The input graph node with the data filled in.
		/// Returns null if there was a problem generating the graph.</returns>
		public TypeRefCollection GetGraph(TypeRefCollection graph, CSharpGraph father)
		{
			// The parent is set before any type is added, so each child TypeRef below gets this
			// collection as its father.
			base.GetGraph( graph, father );

			// Get the first child (should be the derived type)
			CSAST child = getFirstChild();

			// Every sibling is visited; a child that is neither a type reference nor has text adds
			// nothing.
			while (child != null)
			{
				// Check to see if this is a basetype
				if (child.Type == CSharpParserTokenTypes.TYPE_REF)
				{
					// Get the derived type from the type reference node.
					graph.Add( (TypeRef)((CSTypeRef)child).GetGraph(graph) );
				}
				else if (child.getText() != "")
				{
					// Children with plain text are turned into bare TypeRefs that carry only a
					// name.
					TypeRef variable = new TypeRef();
					// Use the original text as the basetype
					variable.TypeName = child.getText();
					// The parent is set by hand because this TypeRef is not built through
					// GetGraph.
					variable._father = graph;
					graph.Add(variable);
					// Only these text-based base types are registered here; TYPE_REF children go
					// through their own GetGraph.
					AddSymbol(variable, variable.TypeName);
				}
				// Go to the next child
				child = child.getNextSibling();
			}

			return graph;
		}
	}
}
