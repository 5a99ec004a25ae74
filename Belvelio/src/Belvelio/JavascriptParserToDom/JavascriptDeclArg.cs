/*
 * Builds a Dom ParamDecl by scanning every child of a declared-parameter node once: TYPE gives the
 * type, IDENT the name, REF and OUT the direction, and an AT child either marks a params parameter
 * or contributes custom attributes. After the scan, the name and type go to AddDefinition, so the
 * parameter is recorded under whatever values the last matching children left, which may be null
 * if no such child exists.
 */
using System;

namespace Belvelio.JavascriptParserToDom
{
    public class JavascriptDeclArg : JavascriptExpression, Belvelio.ParserToDom.IDeclArg
    {
        public JavascriptDeclArg(antlr.BaseAST tok)
            : base(tok)
        {
        }

        public override Belvelio.Dom.IGraph GetGraph(Belvelio.Dom.CSharpGraph father)
        {
            var graph = new Belvelio.Dom.ParamDecl();
            return GetGraph(graph, father);
        }

        public Belvelio.Dom.ParamDecl GetGraph(Belvelio.Dom.ParamDecl graph, Belvelio.Dom.CSharpGraph father)
        {
            base.GetGraph(graph, father);

            Belvelio.JavascriptParserToDom.JavascriptAST node = getFirstChild();

            while (node != null)
            {
                // If TYPE or IDENT occurs more than once, the later child overwrites the earlier
                // value.
                if (node.Type == JavascriptParserTokenTypes.TYPE)
                    graph.Type = (Belvelio.Dom.TypeRef)((JavascriptTypeRef)node).GetGraph(graph);
                else if (node.Type == JavascriptParserTokenTypes.IDENT)
                    graph.Name = node.getText();
                else if (node.Type == JavascriptParserTokenTypes.AT)
                {
                    Belvelio.JavascriptParserToDom.JavascriptAST aNode = node.getFirstChild();
                    if (aNode != null)
                    {
                        // A first attribute child whose text is exactly 'params' sets IsParams and
                        // skips every remaining child of that AT node, so no attributes from it
                        // are added. An AT node with no children is ignored.
                        if (aNode.getText() == "params")
                        {
                            graph.IsParams = true;
                            node = node.getNextSibling();
                            continue;
                        }
                        while (aNode != null)
                        {
                            if (aNode is JavascriptCustomAttribute)
                            {
                                Belvelio.Dom.CustomAttribute newAttribute = (Belvelio.Dom.CustomAttribute)((JavascriptCustomAttribute)aNode).GetGraph(graph);
                                // Every attribute attached to a parameter gets
                                // AttributeTarget.Empty, whatever target its own GetGraph
                                // produced.
                                newAttribute.AttributeTarget = Belvelio.Dom.AttributeTarget.Empty;
                                graph.CustomAttributes.Add(newAttribute);
                            }
                            aNode = aNode.getNextSibling();
                        }
                    }
                }
                else if (node.Type == JavascriptParserTokenTypes.REF)
                    graph.Direction = Belvelio.Dom.ParamDirection.Ref;
                else if (node.Type == JavascriptParserTokenTypes.OUT)
                    graph.Direction = Belvelio.Dom.ParamDirection.Out;

                node = node.getNextSibling();
            }

            AddDefinition(graph, graph.Name, graph.Type);

            return graph;
        }
    }
}
