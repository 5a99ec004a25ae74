/*
 * Builds a DestructorDecl from a destructor subtree inside its own scope. It reads the statements
 * block and the name from its children, then registers the destructor as a definition with no
 * type.
 */
using System;
using antlr.collections;
using Belvelio.Dom;
using Belvelio.ParserToDom;

namespace Belvelio.ApexParserToDom
{
    public class ApexDestructorNode : ApexTypeMemberNode, IDestructorNode
    {
        public ApexDestructorNode(antlr.BaseAST tok)
            : base(tok) { }

        public override IGraph GetGraph(CSharpGraph father)
        {
            DestructorDecl graph = new DestructorDecl();
            return GetGraph(graph, father);
        }

        public DestructorDecl GetGraph(DestructorDecl graph, CSharpGraph father)
        {
            OpenScope(graph);

            base.GetGraph(graph, father);

            ApexAST child = getFirstChild();
            while (child != null)
            {
                // The SLIST child is taken as the statements block.
                if (child.Type == ApexLexer.SLIST)
                {
                    ((ApexStatements)child).GetGraph(graph.Statements, graph);
                }
                else if (child.Type == ApexTreeParserTokenTypes.SUB)
                {
                    // The name comes from the text of the SUB-typed child; if there are several,
                    // the last one wins.
                    graph.Name = child.getText();
                }
                child = child.getNextSibling();
            }

            // Registered after the child walk so the name read above is already set.
            AddDefinition(graph, graph.Name, null);

            CloseScope();
            return graph;
        }
    }
}
