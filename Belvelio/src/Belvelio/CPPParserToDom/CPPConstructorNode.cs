/*
 * Builds a ConstructorDecl from a constructor node. It opens the constructor's scope, applies the
 * base member handling, and then walks the children. Along the way it takes the parameter list,
 * the name (plain or qualified) and the body. If no name child was found, it falls back to the
 * enclosing type's name. The definition is registered before the scope is closed, and OpenScope
 * and CloseScope must stay paired.
 */
using Belvelio.Dom;
using Belvelio.ParserToDom;

namespace Belvelio.CPPParserToDom
{
    /// <summary>
    /// A constructor (CTOR_DEF): builds a ConstructorDecl in its own
    /// scope, named after its IDENT child or else after the type it belongs to.
    /// </summary>
    public class CPPConstructorNode : CPPTypeMemberNode, IMethodNode
    {
        public CPPConstructorNode(antlr.BaseAST tok) : base(tok)
        {
        }

        public override IGraph GetGraph(CSharpGraph father)
        {
            ConstructorDecl graph = new ConstructorDecl();
            return GetGraph(graph, father);
        }

        public ConstructorDecl GetGraph(ConstructorDecl graph, CSharpGraph father)
        {
            // The scope is opened before the children are read, so the definitions made by the
            // parameters and body statements land inside it.
            OpenScope(graph);
            base.GetGraph(graph, father);
            for (CPPAST child = this.getFirstChild(); child != null; child = child.getNextSibling())
            {
                // The cast works only because Factory wraps PARAMETERS as CPPDeclArgs.
                if (child.Type == CppTokenTypes.PARAMETERS)
                {
                    ((CPPDeclArgs)child).GetGraph(graph.Parameters, graph);
                }
                else if (child is CPPQualIdent)
                {
                    // If more than one name child appears, each one overwrites the last, so the
                    // final name child wins.
                    graph.Name = CPPQualIdent.GetFullName((CPPQualIdent)child);
                    graph.LinePragma = child.LinePragma;
                }
                else if (child.Type == CppTokenTypes.IDENT)
                {
                    graph.Name = child.getText();
                    graph.LinePragma = child.LinePragma;
                }
                else if (child.Type == CppTokenTypes.SLIST)
                {
                    ((CPPStatements)child).GetGraph(graph.Statements, graph);
                }
            }
            // A constructor with no name child inside a type Foo is named "Foo". When father or
            // its parent is not a TypeDecl, Name stays null and AddDefinition receives null.
            if (graph.Name == null && father != null && father._father is TypeDecl)
            {
                graph.Name = ((TypeDecl)father._father).Name;
            }
            AddDefinition(graph, graph.Name, null);
            CloseScope();
            return graph;
        }
    }
}
