/*
 * Converts an Apex interface parse node into an InterfaceDecl in the same order as classes: open a
 * scope on the declaration, run the shared type conversion, mark the kind as Interface, register
 * the declaration by name, then close the scope.
 */
using antlr;
using Belvelio.Dom;
using Belvelio.ParserToDom;
using System.Runtime.CompilerServices;

namespace Belvelio.ApexParserToDom
{
    public class ApexInterfaceNode : ApexTypeNode, IInterfaceNode
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ApexInterfaceNode(BaseAST tok)
            : base(tok)
        {}
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override IGraph GetGraph(CSharpGraph father)
        {
            InterfaceDecl graph = new InterfaceDecl();
      	    return GetGraph(graph,father);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public InterfaceDecl GetGraph(InterfaceDecl graph, CSharpGraph father)
        {
            OpenScope(graph);
            base.GetGraph(graph,father);
            graph.TypeAttributes = TypeModifiers.Interface;
            AddDefinition(graph, graph.Name, graph);
            // This pairs with OpenScope above, and the two enclose the whole conversion.
            CloseScope();
            return graph;
        }
    }
}
