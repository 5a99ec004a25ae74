/*
 * Converts a Java field AST node into a FieldDecl, taking the type from a TYPE child and a
 * declarator from each VAR_DECLARATOR_ID or VAR_DECLARATOR child, in sibling order.
 */
using System;
using Belvelio.Dom;
using Belvelio.ParserToDom;

namespace Belvelio.JavaParserToDom
{		
	public class JavaFieldNode : JavaTypeMemberNode, IFieldNode
	{
		public JavaFieldNode(antlr.BaseAST tok) : base(tok)		  
		{
		}

		public override IGraph GetGraph( CSharpGraph father)
		{
			FieldDecl tempGraph = new FieldDecl();
			return this.GetGraph(tempGraph, father);
		}

		public FieldDecl GetGraph(FieldDecl graph, CSharpGraph father) 
		{
			base.GetGraph(graph,father);
			JavaAST temp = getFirstChild();
			while (temp != null)
			{
				if (temp.Type ==  PARSER.TYPE)
					graph.Type = (TypeRef)((JavaTypeRef)temp).GetGraph(graph);
				else if (temp.Type == PARSER.VAR_DECLARATOR_ID || temp.Type == PARSER.VAR_DECLARATOR)
					new JavaDeclarator(temp._tok).GetGraph(graph.Delcarators,graph);
				
				temp = temp.getNextSibling();
			}
			// The type is copied after the walk because the TYPE child may follow some
			// declarators.
			foreach (Declarator tempDeclarator in graph.Delcarators)
				tempDeclarator.Definition.Type = graph.Type;
			return graph;
		}
	}
}
