/*
 * Converts a PHP variable declaration node into a VariableDeclStmt. No type is read from the node,
 * so all declarators share one TypeRef of _BaseObjectType. That TypeRef is registered as a symbol
 * and set as each declarator definition's type.
 */
using System;
using ASP;
using antlr;
using Belvelio.Dom;
using Belvelio.ParserToDom;
namespace Belvelio.PhpParserToDom
{
	/// <summary>
	/// Summary description for PhpVariableDeclStmt.
	/// </summary>
	public class PhpVariableDeclStmt : PhpStatement, IVariableDeclStmt
	{
		public PhpVariableDeclStmt(antlr.BaseAST tok) : base(tok)
		{}

		public override IGraph GetGraph(CSharpGraph father)
		{
			VariableDeclStmt graph = new VariableDeclStmt();
			return GetGraph(graph, father);
		}

		public VariableDeclStmt GetGraph(VariableDeclStmt graph, CSharpGraph father)
		{
			base.GetGraph(graph,father);
            PhpAST TypeNode = this;

            // Unwraps at most one static node and then one var node, in that order, by descending
            // to the first child. For example, static over var over the declarators reaches the
            // declarators, while var over static stops at static.
            if( TypeNode.getText() == "static")
                TypeNode = TypeNode.getFirstChild();

            if( TypeNode.getText() == "var")
                TypeNode = TypeNode.getFirstChild();

			TypeRef TypeGraph = new TypeRef();
			TypeGraph._no=++mno;
			TypeGraph.TypeName = _BaseObjectType;
			TypeGraph._father=graph;
			AddSymbol(TypeGraph, _BaseObjectType);
			graph.Type = TypeGraph;
			// Declarators are built after graph.Type is set, and the loop below gives each
			// definition that same TypeRef object.
			new PhpDeclarator(TypeNode._tok).GetGraph(graph.Delcarators, graph);
			foreach(Declarator dec in graph.Delcarators)
			{
				dec.Definition.Type = graph.Type;
			}

			return graph;
		}
	}
}
