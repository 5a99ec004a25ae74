/*
 * Builds an EnumMemberDecl from an enum member subtree. The name comes from the INTERFACE-typed
 * child, and an optional value comes from the EXPR child through ApexExpression.Parse. The member
 * is then registered as a definition against curType. Unlike the other member nodes here, it opens
 * no scope.
 */
using System;
using antlr.collections;
using Belvelio.Dom;
using Belvelio.ParserToDom;

namespace Belvelio.ApexParserToDom
{
    public class ApexEnumMemberNode : ApexTypeMemberNode, IEnumMemberNode
    {
        public ApexEnumMemberNode(antlr.BaseAST tok)
            : base(tok) { }

        public override IGraph GetGraph(CSharpGraph father)
        {
            EnumMemberDecl graph = new EnumMemberDecl();
            return GetGraph(graph, father);
        }

        public EnumMemberDecl GetGraph(EnumMemberDecl graph, CSharpGraph father)
        {
            base.GetGraph(graph, father);
            
            for (ApexAST child = getFirstChild(); child != null; child = child.getNextSibling())
            {
                if (child.Type == ApexTreeParserTokenTypes.INTERFACE)
                {
                    graph.Name = child.getText();
                }
                else if (child.Type == ApexTreeParserTokenTypes.EXPR)
                {
                    // Without an EXPR child, Value keeps whatever the new decl had.
                    graph.Value = ApexExpression.Parse((ApexExpression)child, graph);
                }

            }

            AddDefinition(graph, graph.Name, curType);
            return graph;
        }
    }
}
