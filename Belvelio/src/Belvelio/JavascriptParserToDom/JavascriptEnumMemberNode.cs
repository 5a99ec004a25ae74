/*
 * Builds an EnumMemberDecl from an enum member node, taking the name from an identifier child and
 * the value from an expression child, then records the member as a definition under the current
 * type.
 */
using System;

using asp.env;
using antlr;
using Belvelio.Dom;
using Belvelio.ParserToDom;

namespace Belvelio.JavascriptParserToDom
{
    public class JavascriptEnumMemberNode : JavascriptTypeMemberNode, IEnumMemberNode
    {
        public JavascriptEnumMemberNode(BaseAST tok) : base(tok) { }

        public override IGraph GetGraph(CSharpGraph father)
        {
            EnumMemberDecl graph = new EnumMemberDecl();
            return GetGraph(graph, father);            
        }

        public EnumMemberDecl GetGraph(EnumMemberDecl graph, CSharpGraph father)
        {
            base.GetGraph(graph, father);
            
            for (JavascriptAST i = getFirstChild(); i != null; i = i.getNextSibling())
            {
                // If several identifier children occur, the last one sets the name.
                if (i.Type == JavascriptTokenTypes.Ident)
                    graph.Name = i.getText();
                else if (i.Type == JavascriptTokenTypes.Expression)
                    graph.Value = JavascriptExpression.Parse((JavascriptExpression)i, graph);
            }

            // Runs after the loop so the definition is registered under the name that was read
            // from the children.
            AddDefinition(graph, graph.Name, curType);
            
            return graph;
        }
    }
}
