using System;

using GARVILIO;
using GARVILIO.CSharp.SymbolTable;

using Belvelio.ParserToDom;
using Belvelio.Dom;

namespace Belvelio.CSParserToDom
{
	/// <summary>
	/// This class represents an enum member node in the parsed AST.
	/// Responsible for converting the AST node to an EnumMemberDecl graph node.
	/// </summary>
	public class CSEnumMemberNode: CSTypeMemberNode, IEnumMemberNode
	{
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="tok">A language specific implementation of antlr.BaseAST</param>
		public CSEnumMemberNode(antlr.BaseAST tok): base(tok)
		{
		}

		/// <summary>
		/// Generates an enum member graph node.
		/// </summary>
		/// <param name="father">Reference to the parent node in the graph.
		/// This parameter is NOT optional and may not be null.</param>
		/// <returns>A enum member graph node.
		/// Returns null if there was a problem generating the graph.</returns>
		public override IGraph GetGraph(CSharpGraph father)
		{
			EnumMemberDecl graph = new EnumMemberDecl();

			return GetGraph(graph, father);
		}

		/// <summary>
		/// Generates an enum member graph node.
		/// </summary>
		/// <param name="graph">Graph node to fill in with data from an enum member node.
		/// This parameter is NOT optional and may not be null.</param>
		/// <param name="father">Reference to the parent node in the graph.
		/// This parameter is NOT optional and may not be null.</param>
		/// <returns>The input graph node with the data filled in.
		/// Returns null if there was a problem generating the graph.</returns>
		public EnumMemberDecl GetGraph(EnumMemberDecl graph, CSharpGraph father)
		{
			// The base data is filled in before the children are read, so Name and Value are set
			// on a node that already has its parent.
			base.GetGraph(graph, father);

			// find the node name and value
			for (CSAST child = getFirstChild(); child != null; child = child.getNextSibling())
			{
				switch (child.Type)
				{
					// With several identifier children the last one wins; with none, the
					// definition is added under whatever Name the node started with.
					case CSharpParserTokenTypes.IDENTIFIER:
						// set the name for the new member
						graph.Name = child.getText();
						break;

					// With no expression child, Value keeps its starting value, which covers enum
					// members without an explicit initializer.
					case CSharpParserTokenTypes.EXPRESSION:
						graph.Value = CSExpression.Parse((CSExpression)child, graph);
						break;
				}
			}

			// add this definition to the AST and symbol table
			AddDefinition( graph, graph.Name, curType );

			return graph;
		}
	}
}
