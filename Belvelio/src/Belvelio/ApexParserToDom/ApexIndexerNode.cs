/*
 * Builds an IndexerDecl from an indexer subtree inside its own scope. One pass over the children
 * reads the type reference, an explicit interface name, the parameter list and any get/set
 * accessors, with each accessor built through ApexAccessorNode. After the pass, the indexer is
 * registered as a definition with its type.
 */
using System;
using antlr.collections;
using Belvelio.Dom;
using Belvelio.ParserToDom;
using Belvelio.Common;

namespace Belvelio.ApexParserToDom
{
    public class ApexIndexerNode : ApexTypeMemberNode, IIndexerNode
    {
        public ApexIndexerNode(antlr.BaseAST tok)
            : base(tok) { }

        public override IGraph GetGraph(CSharpGraph father)
        {
            IndexerDecl graph = new IndexerDecl();
            return GetGraph(graph, father);
        }

        public IndexerDecl GetGraph(IndexerDecl graph, CSharpGraph father)
        {
            OpenScope(graph);

            base.GetGraph(graph, father);

            ApexAST child = getFirstChild();
            while (child != null)
            {
                if (child.Type == ApexTreeParserTokenTypes.TYPE_REF)
                {
                    graph.Type = (TypeRef)((ApexTypeRef)child).GetGraph(graph);
                }
                else if (child.Type == ApexTreeParserTokenTypes.INTERFACE)
                {
                    // An INTERFACE child names an explicit interface; only its text is stored as
                    // the TypeRef name, with no lookup here.
                    graph.InterfaceType = new TypeRef();
                    graph.InterfaceType.TypeName = child.getText();
                }
                else if (child.Type == ApexTreeParserTokenTypes.ARGS)
                {
                    ((ApexDeclArgs)child).GetGraph(graph.Parameters, graph);
                }
                else if (child.Type == ApexTreeParserTokenTypes.GETSET)
                {
                    // GETSET children are told apart by their text. Any text other than "get" or
                    // "set" is ignored, and a second accessor of the same kind replaces the first.
                    if (child.getText() == "get")
                    {
                        graph.HasGet = true;
                        graph.GetAccessor = (AccessorDecl)((ApexAccessorNode)child).GetGraph(graph); 
                    }
                    else if (child.getText() == "set")
                    {
                        graph.HasSet = true;
                        graph.SetAccessor = (AccessorDecl)((ApexAccessorNode)child).GetGraph(graph);
                    }
                }
                child = child.getNextSibling();
            }

            AddDefinition(graph, graph.Name, graph.Type);

            CloseScope();
            return graph;
        }
    }
}
