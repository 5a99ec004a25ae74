/*
 * Builds the graph for a delegate declaration. After the shared type walk, the children are
 * scanned a second time for the return type and the parameter list. Unlike the other type nodes,
 * no scope is opened, so the parameters are handled in the caller's scope.
 */
using System;

using Belvelio.ParserToDom;
using Belvelio.Dom;

namespace Belvelio.CSParserToDom
{
    public class CSDelegateNode : CSTypeNode, IDelegateNode
    {
        private const int TypeTokenType = 5;
        private const int ParametersTokenType = 74;

        public CSDelegateNode(antlr.BaseAST tok) : base(tok) { }

        public override IGraph GetGraph(CSharpGraph father)
        {
            DelegateDecl graph = new DelegateDecl();
            return (IGraph)this.GetGraph(graph, father);
        }

        public DelegateDecl GetGraph(DelegateDecl graph, CSharpGraph father)
        {
            base.GetGraph(graph, father);

            CSAST t = getFirstChild();
            while (t != null)
            {
                // The return type is read from the child of TypeTokenType, and the parameter list
                // is read into graph.Parameters with the delegate as father.
                if (t.Type == TypeTokenType)
                {
                    graph.ReturnType = (TypeRef)((CSTypeRef)t).GetGraph(graph);
                }
                else if (t.Type == ParametersTokenType)
                {
                    ((CSDeclArgs)t).GetGraph(graph.Parameters, graph);
                }


                t = t.getNextSibling();
            }

            // This is set after the base pass, so it replaces whatever the type walk put into
            // TypeAttributes.
            graph.TypeAttributes = TypeModifiers.Delegate;

            AddDefinition(graph, graph.Name, graph);

            return graph;
        }
    }
}
