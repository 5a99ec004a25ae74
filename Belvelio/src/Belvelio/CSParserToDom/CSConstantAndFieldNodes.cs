/*
 * Builds declaration graphs for constant and field members from their parse nodes. Each node's
 * parameterless GetGraph creates an empty ConstantDecl or FieldDecl and fills it through the typed
 * overload. That overload runs the base member setup, reads the type-reference and declarator
 * children in order, and then copies the single type onto each declarator's definition.
 */
using System;
using Belvelio.Dom;
using Belvelio.ParserToDom;
using GARVILIO.CSharp.SymbolTable;
using antlr;

namespace Belvelio.CSParserToDom
{
	/// <summary>
	/// Summary description for CSConstantNode.
	/// </summary>
	public class CSConstantNode : CSTypeMemberNode, IConstantNode
	{
		public CSConstantNode(antlr.BaseAST tok)
			: base(tok)
		{
		}

        public override IGraph GetGraph(CSharpGraph father)
		{
            ConstantDecl graph = new ConstantDecl();
			return GetGraph(graph, father);
		}

		public ConstantDecl GetGraph(ConstantDecl graph, CSharpGraph father)
		{
			base.GetGraph(graph, father);

			// Children are scanned once, in order. Only TYPE_REF and IDENT children are used here,
			// so a constant child of type QUALIFIED_IDENT produces no declarator, whereas the
			// field overload accepts it.
			for (CSAST child = getFirstChild();
			child != null;
			child = child.getNextSibling())
			{
				if (child.Type == CSharpParserTokenTypes.TYPE_REF)
				{
					graph.Type = (TypeRef)((CSTypeRef)child).GetGraph(graph);
				}
				else if (child.Type == CSharpTokenTypes.IDENT)
				{
					new CSDeclarator(child._tok).GetGraph(graph.Delcarators, graph);
				}
			}
			// Typing runs after the loop, so it works even when the TYPE_REF child follows the
			// names. For example, const int A = 1, B = 2 gives both A and B the int TypeRef. Every
			// declarator is dereferenced for its Definition without a null check.
			foreach (Declarator decl in graph.Delcarators)
			{
				decl.Definition.Type = graph.Type;
			}
			return graph;
		}
	}

	/// <summary>
	/// Summary description for CSFieldNode.
	/// </summary>
	public class CSFieldNode : CSTypeMemberNode, IFieldNode
	{
		public CSFieldNode(antlr.BaseAST tok)
			: base(tok)
		{
		}

		public override IGraph GetGraph(CSharpGraph father){
			FieldDecl graph = new FieldDecl();
			return GetGraph(graph, father);
		}

		/// <summary>
		/// QUALIFIED_IDENT and IDENT children are both read as declarators here.
		/// </summary>
		public FieldDecl GetGraph(FieldDecl graph, CSharpGraph father){
			base.GetGraph(graph, father);
			for (CSAST child = getFirstChild(); child != null; child = child.getNextSibling()){
				if (child.Type == CSharpParserTokenTypes.TYPE_REF){
					graph.Type = (TypeRef)((CSTypeRef)child).GetGraph(graph);
				}
				else if (child.Type == CSharpTokenTypes.QUALIFIED_IDENT || child.Type == CSharpTokenTypes.IDENT){
					new CSDeclarator(child._tok).GetGraph(graph.Delcarators, graph);
				}
			}
			// Same post-loop typing as for constants: every declarator built above shares the one
			// TypeRef object read from the TYPE_REF child.
			foreach (Declarator decl in graph.Delcarators)
			{
				decl.Definition.Type = graph.Type;
			}
			return graph;
		}
	}
}
