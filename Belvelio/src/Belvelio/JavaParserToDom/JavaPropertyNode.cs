/*
 * Builds a PropertyDecl from a Java property AST node. Children supply the type, the name and the
 * get and set accessors, and the property is then defined under its name and type.
 */
using System;
using Belvelio.Dom;
using Belvelio.ParserToDom;

namespace Belvelio.JavaParserToDom
{		
	public class JavaPropertyNode : JavaTypeMemberNode, IPropertyNode
	{
		public JavaPropertyNode(antlr.BaseAST tok) : base(tok)		  
		{
		}

		public override IGraph GetGraph( CSharpGraph father)
		{
			PropertyDecl tempGraph = new PropertyDecl();
			return this.GetGraph(tempGraph, father);
		}

		public PropertyDecl GetGraph(PropertyDecl graph, CSharpGraph father) 
		{
			base.GetGraph(graph, father);
			JavaAST temp = getFirstChild();
			while (temp != null)
			{
				if (temp.Type == PARSER.TYPE)
					graph.Type = (TypeRef)((JavaTypeRef)temp).GetGraph(graph);
				else if (temp.Type == PARSER.VAR_DECLARATOR_ID)
					graph.Name = JavaQualIdent.GetFullName((JavaQualIdent)temp);
				else if (temp.Type == PARSER.IDENT)
					graph.Name = temp.getText();
				else if (temp.Type == PARSER.STMT &&
					temp.getText() == "get" )
				{
					graph.HasGet = true;
					graph.GetAccessor = ((JavaAccessorNode)temp).GetGraph(graph.GetAccessor, graph);
				}
				else if (temp.Type == PARSER.STMT && 
					temp.getText() == "set")
				{
					graph.HasSet = true;
					// Before the set body is converted, an UnknownReference named value is
					// registered as a symbol so that uses of value in the body can bind to it. Its
					// Definition is then stored as the accessor's ValueDefinition.
					UnknownReference ur = new UnknownReference();
					ur.VariableName = "value";
					ur._father = father;
					ur.LinePragma = LinePragma;
					this.AddSymbol(ur, ur.VariableName);
					graph.SetAccessor = ((JavaAccessorNode)temp).GetGraph(graph.SetAccessor, graph);
					graph.SetAccessor.ValueDefinition = (GARVILIO.CSharp.SymbolTable.Definition)ur.Definition;
				}
				temp = temp.getNextSibling();
			}
			// Accessors left without a father after the walk are parented to the property.
			if (graph.GetAccessor._father == null)
				graph.GetAccessor._father = graph;
			if (graph.SetAccessor._father == null)
				graph.SetAccessor._father = graph;
			AddDefinition(graph, graph.Name, graph.Type);
			return graph;
		}
	}
}
