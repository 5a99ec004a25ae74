/*
 * Builds an AccessorDecl DOM node from an accessor subtree inside its own scope. It processes the
 * base member data first, then the statements block, then sets the accessor kind from the node's
 * text. Owning nodes such as ApexIndexerNode call this and store the result as their get or set
 * accessor.
 */
using System;
using antlr.collections;
using Belvelio.Dom;
using Belvelio.ParserToDom;

namespace Belvelio.ApexParserToDom
{
    public class ApexAccessorNode : ApexTypeMemberNode, IAccessorNode
    {
        public ApexAccessorNode(antlr.BaseAST tok)
            : base(tok) { }

        public override IGraph GetGraph(CSharpGraph father)
        {
            AccessorDecl graph = new AccessorDecl();

            return GetGraph(graph, father);
        }

        public AccessorDecl GetGraph(AccessorDecl graph, CSharpGraph father)
        {
            // Opened before the base call and the body walk so both run inside this accessor's
            // scope until CloseScope.
            OpenScope(graph);

            base.GetGraph(graph, father);

            for (ApexAST child = getFirstChild(); child != null; child = child.getNextSibling())
            {
                if (child.Type == ApexTreeParserTokenTypes.STATEMENTS_BLOCK)
                {
                    ((ApexStatements)child).GetGraph(graph.Statements, graph);
                }
            }

            // The text picks the kind: "get", "set", "add" or "remove" maps to the matching
            // AccessorModifiers value. Empty text skips the mapping and leaves the modifier as the
            // new decl had it.
            string accessorText = getText();
            if (accessorText != "")
            {
                if (accessorText == "get")
                {
                    graph.AccessorModifier = AccessorModifiers.Get;
                }
                else if (accessorText == "set")
                {
                    graph.AccessorModifier = AccessorModifiers.Set;
                }
                else if (accessorText == "add")
                {
                    graph.AccessorModifier = AccessorModifiers.Add;
                }
                else if (accessorText == "remove")
                {
                    graph.AccessorModifier = AccessorModifiers.Remove;
                }
                else
                {
                    return graph;
                }
            }

            CloseScope();
            return graph;
        }
    }
}
