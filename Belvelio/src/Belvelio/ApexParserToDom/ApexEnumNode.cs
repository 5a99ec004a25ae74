/*
 * Converts an Apex enum parse node the same way as a class, into a ClassDecl rather than a
 * separate enum type, and marks it as an enum only through its TypeAttributes.
 */
using antlr;
using Belvelio.Dom;
using Belvelio.ParserToDom;
using System.Runtime.CompilerServices;

namespace Belvelio.ApexParserToDom
{
    public class ApexEnumNode : ApexTypeNode,IEnumNode
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ApexEnumNode(BaseAST tok)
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
            // This value is the only thing that separates the result from a class declaration. It
            // is set after the shared conversion, so it is the value left on the declaration.
            graph.TypeAttributes = TypeModifiers.Enum;
            AddDefinition(graph, graph.Name, graph);
            CloseScope();
            return graph;
        }
    }
}
