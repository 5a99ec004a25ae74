using System.Runtime.CompilerServices;
using Belvelio.Dom;
using Belvelio.ParserToDom;

namespace Belvelio.PhpParserToDom
{
    /// <summary>
    /// Classes open their own scope, like interfaces, and are registered under their name once built.
    /// </summary>
    public class PhpClassNode : PhpTypeNode, IClassNode
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public PhpClassNode(antlr.BaseAST tok)
            : base(tok)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override IGraph GetGraph(CSharpGraph father)
        {
            ClassDecl graph = new ClassDecl();
            return GetGraph(graph, father);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ClassDecl GetGraph(ClassDecl graph, CSharpGraph father)
        {
            // "self" in the members names this class, so the name is taken before they are built.
            string outerClassName = currentClassName;
            for (PhpAST node = getFirstChild(); node != null; node = node.getNextSibling())
            {
                if (node.getText() == "Name" && node._tok.getFirstChild() != null)
                    currentClassName = node._tok.getFirstChild().getText();
            }
            OpenScope(graph);
            base.GetGraph(graph, father);
            graph.TypeAttributes = TypeModifiers.Class;
            AddDefinition(graph, graph.Name, graph);
            CloseScope();
            currentClassName = outerClassName;

            return graph;
        }
    }
}
