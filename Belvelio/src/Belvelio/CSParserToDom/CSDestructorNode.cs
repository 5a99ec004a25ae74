using GARVILIO;
using GARVILIO.CSharp;
using GARVILIO.CSharp.SymbolTable;

using Belvelio.ParserToDom;
using Belvelio.Dom;

namespace Belvelio.CSParserToDom
{
	/// <summary>
	/// This class represents a destructor declaration node.
	/// Responsible for converting the AST node to a DestructorDecl graph node.
	/// </summary>
	public class CSDestructorNode: CSTypeMemberNode, IDestructorNode
	{
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="tok">A language specific implementation of antlr.BaseAST</param>
		public CSDestructorNode(antlr.BaseAST tok): base(tok)
		{
		}

		/// <summary>
		/// Generates a destructor declaration graph node.
		/// </summary>
		/// <param name="father">Reference to the parent node in the graph.
		/// This parameter is NOT optional and may not be null.</param>
		/// <returns>A destructor declaration graph node.
		/// Returns null if there was a problem generating the graph.</returns>
		public override IGraph GetGraph(CSharpGraph father)
		{
			// Create new destructor graph node
			DestructorDecl graph = new DestructorDecl();

			// Fill in the data for the new destructor graph node
			return GetGraph( graph, father );
		}

		/// <summary>
		/// Generates a destructor declaration graph node.
		/// </summary>
		/// <param name="graph">Graph node with data filled in from a destructor declaration node.
		/// This parameter is NOT optional and may not be null.</param>
		/// <param name="father">Reference to the parent node in the graph.
		/// This parameter is NOT optional and may not be null.</param>
		/// <returns>The input graph node with the data filled in.
		/// Returns null if there was a problem generating the graph.</returns>
		public DestructorDecl GetGraph(DestructorDecl graph, CSharpGraph father)
		{
			// Open a scope for the new destructor
			OpenScope(graph);

			// Runs after the scope is opened, so whatever the base call records lands inside the
			// destructor's own scope.
			base.GetGraph(graph, father);

			// parse all children
			for (CSAST child = getFirstChild(); child != null; child = child.getNextSibling())
			{
				// Child kinds other than a statement block or an identifier are skipped.
				switch (child.Type)
				{
					case CSharpParserTokenTypes.STATEMENT_BLOCK:
						((CSStatements)child).GetGraph(graph.Statements, graph);
						break;
					// With several identifier children the last one wins; with none, Name keeps
					// whatever the new node started with.
					case CSharpParserTokenTypes.IDENTIFIER:
						// set the name for the new member
						graph.Name = child.getText();
						break;
				}
			}

			// add the new destructor decleration to the symbol table
			AddDefinition( graph, graph.Name, null );

			// close the destructor scope
			CloseScope();

			// The definition was added while the destructor scope was still open, so it is
			// recorded from inside that scope.
			return graph;
		}
	}

	/// <summary>
	/// This class represents a property accessor declaration node.
	/// Responsible for converting the AST node to an AccessorDecl graph node.
	/// </summary>
	public class CSAccessorNode: CSTypeMemberNode, IAccessorNode
	{
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="tok">A language specific implementation of antlr.BaseAST</param>
		public CSAccessorNode(antlr.BaseAST tok): base(tok)
		{
		}

		/// <summary>
		/// Generates a property accessor declaration graph node.
		/// </summary>
		/// <param name="father">Reference to the parent node in the graph.
		/// This parameter is NOT optional and may not be null.</param>
		/// <returns>A property accessor declaration graph node.
		/// Returns null if there was a problem generating the graph.</returns>
		public override IGraph GetGraph(CSharpGraph father)
		{
			// Create a new property accessor declaration graph node
			AccessorDecl graph = new AccessorDecl();

			// Fill in the data for the new property accessor graph node
			return GetGraph( graph, father );
		}

		/// <summary>
		/// Generates a property accessor declaration graph node.
		/// </summary>
		/// <param name="graph">Graph node with data filled in from a property accessor declaration node.
		/// This parameter is NOT optional and may not be null.</param>
		/// <param name="father">Reference to the parent node in the graph.
		/// This parameter is NOT optional and may not be null.</param>
		/// <returns>The input graph node with the data filled in.
		/// Returns null if there was a problem generating the graph.</returns>
		public AccessorDecl GetGraph(AccessorDecl graph, CSharpGraph father)
		{
			// Open a scope for the new property accessor
			OpenScope(graph);

			// Runs after the scope is opened, so the base data and the body statements both belong
			// to the accessor's scope.
			base.GetGraph(graph, father);

			// parse all children
			for (CSAST child = getFirstChild(); child != null; child = child.getNextSibling())
			{
				switch (child.Type)
				{
					case CSharpParserTokenTypes.STATEMENT_BLOCK:
						// generate the statements for the method body
						((CSStatements)child).GetGraph(graph.Statements, graph);
						break;
				}
			}

			// The node's own text holds the accessor keyword; an empty text leaves
			// AccessorModifier unchanged but still closes the scope and creates the definition.
			switch (getText())
			{
				case "":
					break;

				case "get":
					// set the accessor modifier for the accessor
					graph.AccessorModifier = AccessorModifiers.Get;
					break;

				case "set":
					// set the accessor modifier for the accessor
					graph.AccessorModifier = AccessorModifiers.Set;
					break;

				case "add":
					// set the accessor modifier for the accessor
					graph.AccessorModifier = AccessorModifiers.Add;
					break;

				case "remove":
					// set the accessor modifier for the accessor
					graph.AccessorModifier = AccessorModifiers.Remove;
					break;

				// Any other text returns at once, so the scope stays open and no symbol table
				// entry is created for this accessor.
				default:
					return graph;
			}

			// close the property scope
			CloseScope();

			// Create symbol table entry for accessor
			graph.Definition = new Definition();

			// The shared counter is read and then incremented, so each accessor takes the next
			// free id; for example, a count of 41 gives id 41 and leaves 42.
			graph.Definition.Id = GeneralAST.defCount++;
			graph.Definition.Definition_Id.Add(graph.Definition.Id);
			graph.Definition.Instance_Id.Add(graph.Definition.Id);
			// The name is built from the id because an accessor has no name of its own; for
			// example, id 41 gives "41_accessor".
			graph.Definition.Name = graph.Definition.Id.ToString() + "_accessor";
			// Reads graph.Scope after CloseScope, so it is the scope that OpenScope gave this
			// node.
			graph.Definition.Scope = graph.Scope;

			// The symbol is keyed by the same id that Definition_Id and Instance_Id both hold.
			GeneralAST.AddSymbol( graph.Definition.Id, graph.Definition );

			return graph;
		}
	}
}
