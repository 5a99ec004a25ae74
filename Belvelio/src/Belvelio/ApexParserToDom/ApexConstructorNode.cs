/*
 * Builds a ConstructorDecl from a constructor or static-initialiser node. The declaration's scope
 * opens before the base and child walk, so the parameters and statements are defined inside it.
 * The declaration is then defined under its name, and the scope closes.
 */
using Belvelio.Dom;
using Belvelio.ParserToDom;

namespace Belvelio.ApexParserToDom
{
    /// <summary>
    /// A constructor (CTOR_DEF) or static initialiser (STATIC_INIT): builds a ConstructorDecl in its own
    /// scope, named after its IDENT child or else after the type it belongs to.
    /// </summary>
    public class ApexConstructorNode : ApexTypeMemberNode, IMethodNode
    {
        public ApexConstructorNode(antlr.BaseAST tok) : base(tok)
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
            for (ApexAST child = this.getFirstChild(); child != null; child = child.getNextSibling())
            {
                if (child.Type == ApexTokenTypes.PARAM_DEFINITIONS)
                {
                    ((ApexDeclArgs)child).GetGraph(graph.Parameters, graph);
                }
                else if (child.Type == ApexTokenTypes.IDENT)
                {
                    // The IDENT child gives both the name and its position. If there were more
                    // than one IDENT child, the last one would win.
                    graph.Name = child.getText();
                    graph.LinePragma = child.LinePragma;
                }
                else if (child.Type == ApexTokenTypes.SLIST)
                {
                    ((ApexStatements)child).GetGraph(graph.Statements, graph);
                }
            }
            // Without an IDENT child, the name comes from the TypeDecl that is the father's own
            // father. If that is absent, Name stays null.
            if (graph.Name == null && father != null && father._father is TypeDecl)
            {
                graph.Name = ((TypeDecl)father._father).Name;
            }
            // This runs while the constructor's own scope is still open, with a null third
            // argument.
            AddDefinition(graph, graph.Name, null);
            CloseScope();
            return graph;
        }
    }
}
