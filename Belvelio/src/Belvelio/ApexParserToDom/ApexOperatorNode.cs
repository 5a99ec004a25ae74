/*
 * Builds an OperatorDecl from an operator declaration subtree inside its own scope. The operator
 * is first taken from the node's own text, then children may refine it. Children can supply
 * parameters, the return type, relational operator tokens, an untyped ApexOp child carrying the
 * operator text, and the statements block. The decl is registered as a definition with its type at
 * the end.
 */
using System;
using antlr.collections;
using Belvelio.Dom;
using Belvelio.ParserToDom;

namespace Belvelio.ApexParserToDom
{
    public class ApexOperatorNode : ApexTypeMemberNode, IOperatorNode
    {
        public ApexOperatorNode(antlr.BaseAST tok)
            : base(tok) { }

        public override IGraph GetGraph(CSharpGraph father)
        {
            OperatorDecl graph = new OperatorDecl();
            return GetGraph(graph, father);
        }

        public OperatorDecl GetGraph(OperatorDecl graph, CSharpGraph father)
        {
            OpenScope(graph);

            base.GetGraph(graph, father);

            string opString = getText();
            if (opString != "")
            {
                // Unary plus and minus get a "u" suffix so OperatorFromString can tell them from
                // the binary forms: under a UNARY node, "-" becomes "-u".
                if(Type == ApexTreeParserTokenTypes.UNARY)
                {
                    if(opString=="-" || opString=="+")
                    {
                        opString += "u";
                    }
                }

                graph.Operator = OperatorDecl.OperatorFromString(opString);
                // Text that maps to Operator.Undef is kept as ConversionName instead, so the
                // declaration still records what the node named.
                if ((int)graph.Operator == (int)Operator.Undef)
                {
                    graph.ConversionName = opString;
                }
            }
            ApexAST child = getFirstChild();
            while (child != null)
            {
                if (child.Type == ApexTreeParserTokenTypes.ARGS)
                {
                    ApexDeclArgs args = (ApexDeclArgs)child;
                    // The first argument under ARGS becomes the first parameter and the sibling
                    // after it, if any, the second. Arguments after that are not read.
                    ApexDeclArg arg = (ApexDeclArg)args.getFirstChild();
                    ApexAST second_arg = arg.getNextSibling();
                    ParamDecl first_param;
                    first_param = (ParamDecl)arg.GetGraph(graph);
                    graph.FirstParameter = first_param;
                    if (second_arg != null)
                    {
                        graph.SecondParameter = (ParamDecl)((ApexDeclArg)second_arg).GetGraph(graph);
                    }
                }
                else if (child.Type == ApexTreeParserTokenTypes.RELOP_GREATER || child.Type == ApexTreeParserTokenTypes.RELOP_LESS)
                {
                    // A relational child overrides the operator found from the node text.
                    graph.Operator = OperatorDecl.OperatorFromString(child.getText());
                }
                else if (child.Type == ApexTreeParserTokenTypes.TYPE_REF)
                {
                    graph.Type = (TypeRef)((ApexTypeRef)child).GetGraph(graph);
                }
                else if (child.Type == antlr.Token.INVALID_TYPE)
                {
                    // An untyped ApexOp child holds the operator as its first child's text. When
                    // its own text is "unary", "+" and "-" get the same "u" suffix as above.
                    string childText = ((ApexOp)child).getText();
                    string opText = child.getFirstChild().getText();
                    if (childText == "unary")
                    {
                        if (opText == "-" || opText == "+")
                        {
                            opText += "u";
                        }
                    }
                    graph.Operator = OperatorDecl.OperatorFromString(opText);
                }
                else if (child.Type == ApexTreeParserTokenTypes.STATEMENTS_BLOCK)
                {
                    ((ApexStatements)child).GetGraph(graph.Statements, graph);
                }
                child = child.getNextSibling();
            }

            AddDefinition(graph, graph.Name, graph.Type);

            CloseScope();
            return graph;
        }
    }
}
