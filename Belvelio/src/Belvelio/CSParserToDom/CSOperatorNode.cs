/*
 * Builds an OperatorDecl from an operator node inside its own scope. The operator kind is first
 * taken from the node's own text and may then be overwritten by operator-token children, with the
 * last one read winning. Parameters, modifiers, result type and body come from the other children,
 * and the declaration is registered before the scope closes.
 */
using System;
using Belvelio.Dom;
using Belvelio.ParserToDom;
using GARVILIO.CSharp.SymbolTable;
using antlr;

namespace Belvelio.CSParserToDom
{
	/// <summary>
	/// Summary description for CSOperatorNode.
	/// </summary>
	public class CSOperatorNode : CSTypeMemberNode, IOperatorNode
	{
		public CSOperatorNode(antlr.BaseAST tok)
			: base(tok)
		{
		}

		public override IGraph GetGraph(CSharpGraph father)
		{
			OperatorDecl graph = new OperatorDecl();
			return GetGraph(graph, father);
		}

		public OperatorDecl GetGraph(OperatorDecl graph, CSharpGraph father)
		{
			OpenScope(graph);
			base.GetGraph(graph, father);

			// On a node of type 82, "-" and "+" get a "u" suffix, so "-" becomes "-u" and
			// OperatorFromString receives a distinct string. When the lookup yields
			// Operator.External, the raw text is kept as the conversion name.
			string opText = getText();
			if (opText != "")
			{
				if (Type == 82)
				{
					if (opText == "-" || opText == "+")
						opText += "u";
				}
				graph.Operator = OperatorDecl.OperatorFromString(opText);
				if (graph.Operator == Operator.External)
					graph.ConversionName = opText;
			}

			for (CSAST child = getFirstChild();
			child != null;
			child = child.getNextSibling())
			{
				if (child.Type == 74)
				{
					CSDeclArgs parms = (CSDeclArgs)child;
					// The argument list is expected to have at least one child. Only the first two
					// arguments are read, and any further siblings are ignored.
					CSDeclArg first = (CSDeclArg)parms.getFirstChild();
					CSAST secondChild = first.getNextSibling();
					ParamDecl firstParmDecl = (ParamDecl)first.GetGraph(graph);
					graph.FirstParameter = firstParmDecl;
					if (secondChild != null)
					{
						graph.SecondParameter = (ParamDecl)((CSDeclArg)secondChild).GetGraph(graph);
					}
				}
				else if (child.Type == 223 || child.Type == 224)
				{
					graph.Operator = OperatorDecl.OperatorFromString(child.getText());
				}
				else if (child.Type == 70)
				{
					graph.Attributes = ParseModifiers((CSModifierAttributes)child);
				}
				else if (child.Type == CSharpParserTokenTypes.TYPE_REF)
				{
					graph.Type = (TypeRef)((CSTypeRef)child).GetGraph(graph);
				}
				else if (child.Type == 0)
				{
					// Applies the same "u" suffix rule as above, keyed here on the child's text
					// "unary" rather than the node type. The operator symbol is taken from the
					// child's first child.
					string text = ((CSOp)child).getText();
					string opName = child.getFirstChild().getText();
					if (text == "unary")
					{
						if (opName == "-" || opName == "+")
							opName += "u";
					}
					graph.Operator = OperatorDecl.OperatorFromString(opName);
				}
				else if (child.Type == CSharpParserTokenTypes.STATEMENT_BLOCK)
				{
					((CSStatements)child).GetGraph(graph.Statements, graph);
				}
			}
			AddDefinition(graph, graph.Name, graph.Type);
			CloseScope();
			return graph;
		}
	}
}
