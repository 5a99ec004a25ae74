/*
 * Converts a Java constant-declaration AST node into a ConstantDecl. The member's common parts
 * come from the base class, then the type and each declarator are read from the child nodes.
 */
using System;
using Belvelio.Dom;
using Belvelio.ParserToDom;

namespace Belvelio.JavaParserToDom
{

	public class JavaConstantNode : JavaTypeMemberNode, IConstantNode
	{
		public JavaConstantNode(antlr.BaseAST tok) : base(tok)		  
		{
		}

		public override IGraph GetGraph( CSharpGraph father)
		{
			ConstantDecl tempGraph = new ConstantDecl();
			return this.GetGraph(tempGraph, father);
		}

		public ConstantDecl GetGraph(ConstantDecl graph, CSharpGraph father) 
		{
			base.GetGraph(graph,father);

			JavaAST temp = getFirstChild();
			while (temp != null)
			{
				if (temp.Type ==  PARSER.TYPE)
					graph.Type = (TypeRef)((JavaTypeRef)temp).GetGraph(graph);
				else if (temp.Type == PARSER.VAR_DECLARATOR_ID || 
					(temp is JavaQualIdent))
					new JavaDeclarator(temp._tok).GetGraph(graph.Delcarators,graph);
				
				temp = temp.getNextSibling();
			}
			// This runs after the sibling walk so that declarators seen before the TYPE child
			// still receive the constant's type.
			foreach (Declarator tempDeclarator in graph.Delcarators)
				tempDeclarator.Definition.Type = graph.Type;
			return graph;
		}
	}
}
