/*
 * Builds a ConstructorDecl inside its own scope, named after the enclosing type. Parameters come
 * from the PARAMS child and the body from statement-list children, and the result is entered as a
 * definition before its scope closes.
 */
using Belvelio.Dom;

namespace Belvelio.RubyParserToDom
{
    /// <summary>A constructor of the enclosing type, entered under its name: parameters and body as a method's.</summary>
    public class RubyConstructorNode : RubyTypeMemberNode
    {
        public RubyConstructorNode(antlr.BaseAST tok)
            : base(tok)
        {
        }

        public override IGraph GetGraph(CSharpGraph father)
        {
            ConstructorDecl graph = new ConstructorDecl();
            return GetGraph(graph, father);
        }

        public ConstructorDecl GetGraph(ConstructorDecl graph, CSharpGraph father)
        {
            OpenScope(graph);
            base.GetGraph(graph, father);
            // The type is the father itself or else the father's father. With neither, the node's
            // own text names the constructor.
            TypeDecl type = father as TypeDecl;
            if (type == null && father != null)
                type = father._father as TypeDecl;
            graph.Name = type != null ? type.Name : getText();
            for (RubyAST t = getFirstChild(); t != null; t = t.getNextSibling())
            {
                if (t.Type == RubyLexer.PARAMS)
                    ((RubyDeclArgs)t).GetGraph(graph.Parameters, graph);
                else if (t is RubyStatements)
                    ((RubyStatements)t).GetGraph(graph.Statements, graph);
            }
            AddDefinition(graph, graph.Name, null);
            CloseScope();
            return graph;
        }
    }
}
