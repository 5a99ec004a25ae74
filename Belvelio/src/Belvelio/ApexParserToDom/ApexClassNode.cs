/*
 * Converts an Apex class parse node into a ClassDecl. A scope is opened around the shared type
 * conversion in ApexTypeNode, the kind is fixed to Class, and the declaration is registered under
 * the name that conversion filled in.
 */
using antlr;
using Belvelio.Dom;
using Belvelio.ParserToDom;
using System.Runtime.CompilerServices;

namespace Belvelio.ApexParserToDom
{
    public class ApexClassNode : ApexTypeNode,IClassNode
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ApexClassNode(BaseAST tok)
			: base(tok)
        {}

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override IGraph GetGraph(CSharpGraph father)
        {
            ClassDecl graph = new ClassDecl();
      	    return GetGraph(graph,father);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ClassDecl GetGraph(ClassDecl graph, CSharpGraph father)
        {
            OpenScope(graph);
            base.GetGraph(graph,father);
            graph.TypeAttributes = TypeModifiers.Class;
            // This runs after base.GetGraph because the name comes from the IDENT child read
            // there.
            AddDefinition(graph, graph.Name, graph);
            CloseScope();
            return graph;
        }
    }
}
