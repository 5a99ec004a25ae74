/*
 * Builds a MethodDecl from a Java method AST node inside its own scope. Parameters, return type,
 * name and body come from the children in sibling order, and the method is then defined under its
 * name and return type. A body is skipped when the method name, read from an earlier sibling, is
 * InitializeComponent.
 */
using System;
using Belvelio.Dom;
using Belvelio.ParserToDom;

namespace Belvelio.JavaParserToDom
{		
	public class JavaMethodNode : JavaTypeMemberNode, IMethodNode
	{	
		public JavaMethodNode(antlr.BaseAST tok) : base(tok)		  
		{
		}

		public override IGraph GetGraph( CSharpGraph father)
		{
			MethodDecl tempGraph = new MethodDecl();
			return this.GetGraph(tempGraph, father);
		}

		public MethodDecl GetGraph(MethodDecl graph, CSharpGraph father) 
		{
			OpenScope(graph);

			base.GetGraph(graph, father);
			// Every converted method is counted in a static counter on JavaCompileUnit.
			JavaCompileUnit.num_of_methods++;
			// Virtual and Override are OR-ed in after base.GetGraph, so they are added to whatever
			// attributes that call set.
			graph.Attributes = graph.Attributes | Modifiers.Virtual | Modifiers.Override;
			JavaAST temp = getFirstChild();
			while (temp != null)
			{
				if (temp.Type ==  PARSER.PARAMETERS)
					((JavaDeclArgs)temp).GetGraph(graph.Parameters, graph);
				else if (temp.Type == PARSER.TYPELESS_TYPE)
					graph.ReturnType = (TypeRef)((JavaTypeRef)temp).GetGraph(graph);
				else if (temp.Type == PARSER.METHOD_NAME)
				{
					graph.Name = JavaQualIdent.GetFullName((JavaQualIdent)temp);
				}
				else if (temp.Type == PARSER.IDENT)
					graph.Name = temp.getText();
				else if (temp.Type == PARSER.SLIST && graph.Name != "InitializeComponent")
					((JavaStatements)temp).GetGraph(graph.Statements, graph);
				temp = temp.getNextSibling();
			}

			AddDefinition(graph, graph.Name, graph.ReturnType);
			CloseScope();
			return graph;
		}
	}
}
