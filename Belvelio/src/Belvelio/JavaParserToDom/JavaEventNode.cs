/*
 * Builds an EventDecl from a Java event AST node by walking its children in order. A TYPE child
 * sets the event type, declarator children add named declarators, and add/remove statement
 * children become accessors. Any accessor or qualified name switches the event to accessor form,
 * and an initializer child aborts the conversion with an exception.
 */
using System;
using Belvelio.Dom;
using Belvelio.ParserToDom;

namespace Belvelio.JavaParserToDom
{
	public class JavaEventNode : JavaTypeMemberNode, IEventNode
	{
		public JavaEventNode(antlr.BaseAST tok) : base(tok)		  
		{
		}

		public override IGraph GetGraph( CSharpGraph father)
		{
			EventDecl tempGraph = new EventDecl();
			return this.GetGraph(tempGraph, father);
		}

		public EventDecl GetGraph(EventDecl graph, CSharpGraph father) 
		{
			base.GetGraph(graph, father);
			JavaAST temp = getFirstChild();
			while (temp != null)
			{
				if (temp.Type ==  PARSER.TYPE)
					graph.Type = (TypeRef)((JavaTypeRef)temp).GetGraph(graph);
				else if (temp.Type == PARSER.VAR_DECLARATOR_ID)
					new JavaDeclarator(temp._tok).GetGraph(graph.Delcarators,graph);
				else if (temp.Type == PARSER.QUAL_IDENT)
				{
					// A qualified name yields a bare Declarator holding the full dotted name, and
					// it marks the event as using accessors.
					graph.UsesAccessors = true;
					Declarator decl = new Declarator();
					decl.Name = JavaQualIdent.GetFullName((JavaQualIdent)temp);
					graph.Delcarators.Add(decl);
				}
				else if (temp.Type == PARSER.STMT)
				{
					if (temp.getText() == "add")
					{
						graph.UsesAccessors = true;
						graph.AddAccessor = (AccessorDecl)((JavaAccessorNode)temp).GetGraph(graph);
					}
					else if (temp.getText() == "remove")
					{
						graph.UsesAccessors = true;
						graph.RemoveAccessor = (AccessorDecl)((JavaAccessorNode)temp).GetGraph(graph);
					}
				}
				else if (temp.Type == PARSER.ASSIGN)
					throw new Exception("JavaAST event - cant have expr");
				temp = temp.getNextSibling();
			}
			// This is done after the walk so that declarators added before the TYPE child also get
			// the event type.
			foreach (Declarator tempDeclarator in graph.Delcarators)
				tempDeclarator.Definition.Type = graph.Type;
			return graph;
		}
	}
}
