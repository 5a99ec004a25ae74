/*
 * Turns a Java indexer AST node into an IndexerDecl inside its own scope, which is opened before
 * any child is converted and closed after the indexer is defined. Children supply the element
 * type, an IDENT-named interface type, the parameter list and the get/set accessors.
 */
using System;
using Belvelio.Dom;
using Belvelio.ParserToDom;

namespace Belvelio.JavaParserToDom
{
	public class JavaIndexerNode : JavaTypeMemberNode, IIndexerNode
	{
		public JavaIndexerNode(antlr.BaseAST tok) : base(tok)		  
		{
		}

		public override IGraph GetGraph( CSharpGraph father)
		{
			IndexerDecl tempGraph = new IndexerDecl();
			return this.GetGraph(tempGraph, father);
		}

		public IndexerDecl GetGraph(IndexerDecl graph, CSharpGraph father) 
		{
			// The scope is opened before the base call and the children so that parameters and
			// accessor symbols are registered inside the indexer's scope.
			OpenScope(graph);
			base.GetGraph(graph, father);
			JavaAST temp = getFirstChild();
			while (temp != null)
			{
				if (temp.Type ==  PARSER.TYPE)
				{
					graph.Type = (TypeRef)((JavaTypeRef)temp).GetGraph(graph);
				}
				if (temp.Type == PARSER.IDENT)
				{
					// The interface type carries only the identifier text as its name; nothing
					// else on it is filled here.
					graph.InterfaceType = new TypeRef();
					graph.InterfaceType.TypeName = temp.getText();
				}
				else if (temp.Type == PARSER.PARAMETERS)
					((JavaDeclArgs)temp).GetGraph(graph.Parameters, graph);
				else if (temp.Type == PARSER.STMT)
				{
					if (temp.getText() == "get")
					{
						graph.HasGet = true;
						graph.GetAccessor = (AccessorDecl)((JavaAccessorNode)temp).GetGraph(graph);
					}
					else if (temp.getText() == "set")
					{
						graph.HasSet = true;
						graph.SetAccessor = (AccessorDecl)((JavaAccessorNode)temp).GetGraph(graph);
					}
				}
				temp = temp.getNextSibling();
			}
			AddDefinition(graph, graph.Name, graph.Type);
			CloseScope();
			return graph;
		}
	}
}
