/*
 * Builds an OperatorDecl from a Java operator AST node inside its own scope. The operator is first
 * derived from the node's own text, and then children may replace it: an explicit unary sign or an
 * EXPR child resets the operator, a MODIFIERS child replaces the attributes, and PARAMETERS
 * supplies one or two operands.
 */
using System;
using Belvelio.Dom;
using Belvelio.ParserToDom;

namespace Belvelio.JavaParserToDom
{
	public class JavaOperatorNode : JavaTypeMemberNode, IOperatorNode
	{
		public JavaOperatorNode(antlr.BaseAST tok) : base(tok)		  
		{
		}

		public override IGraph GetGraph( CSharpGraph father)
		{
			OperatorDecl tempGraph = new OperatorDecl();
			return this.GetGraph(tempGraph, father);
		}

		public OperatorDecl GetGraph(OperatorDecl graph, CSharpGraph father) 
		{
			OpenScope(graph);
			base.GetGraph(graph, father);
			
			string name = this.getText();
			if (name != "")
			{
				// On a UNARY_MINUS node a sign gets a u suffix, so "-" is looked up as "-u" and
				// kept apart from the binary operator.
				if (Type == PARSER.UNARY_MINUS)
					if (name == "-" || name == "+")
					name += "u";
				
				graph.Operator = OperatorDecl.OperatorFromString(name);
				// Text that OperatorFromString does not recognise is kept as ConversionName
				// instead.
				if (graph.Operator == Operator.NotAnOperator)
					graph.ConversionName = name;
			}

			JavaAST temp = getFirstChild();
			while (temp != null)
			{
				if (temp.Type == PARSER.PARAMETERS)
				{
					JavaDeclArgs args = (JavaDeclArgs)temp;
					// The first parameter is required, and a second sibling, when present, fills
					// SecondParameter.
					JavaDeclArg first = (JavaDeclArg)args.getFirstChild();
					JavaAST second = first.getNextSibling();
					ParamDecl p1 = (ParamDecl)first.GetGraph(graph);
					graph.FirstParameter = p1;
					if (second != null)
						graph.SecondParameter = (ParamDecl)((JavaDeclArg)second).GetGraph(graph);
				}
				else if (temp.Type == PARSER.UNARY_MINUS ||
					temp.Type == PARSER.UNARY_PLUS)
					graph.Operator = OperatorDecl.OperatorFromString(temp.getText());
				else if (temp.Type == PARSER.MODIFIERS)
					graph.Attributes = ParseModifiers((JavaModifierAttributes)temp);
				else if (temp.Type == PARSER.TYPE)
					graph.Type = (TypeRef)((JavaTypeRef)temp).GetGraph(graph);
				else if (temp.Type == PARSER.EXPR)
				{
					// An EXPR child named "unary" applies the same suffix rule to its first
					// child's text, so "+" becomes "+u"; any other EXPR uses the text unchanged.
					string operatorName = ((JavaOp)temp).getText();
					string operatorFirstDesc = temp.getFirstChild().getText();
					if (operatorName == "unary")
						if (operatorFirstDesc == "-" || operatorFirstDesc == "+")
						operatorFirstDesc += "u";
					graph.Operator = OperatorDecl.OperatorFromString(operatorFirstDesc);
				}
				else if (temp.Type == PARSER.SLIST)
					((JavaStatements)temp).GetGraph(graph.Statements, graph);
				temp = temp.getNextSibling();
			}
			AddDefinition(graph, graph.Name, graph.Type);
			CloseScope();
			return graph;
		}
	}
}
