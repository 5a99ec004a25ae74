/*
 * Builds a NamespaceDecl from a namespace node and its children. Unlike the constructor node, it
 * runs base.GetGraph before opening its own scope. The children are sorted by kind. Name children
 * set the name, using nodes become Imports, nested namespaces recurse into GetGraph, and
 * everything else goes to CPPTypes.ParseTypesIntoNamespace. That helper keeps only class, struct,
 * union and enum declarations.
 */
using Belvelio.Dom;
using Belvelio.ParserToDom;

namespace Belvelio.CPPParserToDom
{
    /// <summary>
    /// A namespace block (PACKAGE_DEF): builds a NamespaceDecl in its own scope, named by its
    /// identifier child, holding its using directives, nested namespaces and types.
    /// </summary>
    public class CPPNamespaceNode : CPPAST, INamespaceNode
    {
        public CPPNamespaceNode(antlr.BaseAST tok) : base(tok)
        {
        }

        public override IGraph GetGraph(CSharpGraph father)
        {
            NamespaceDecl graph = new NamespaceDecl();
            return GetGraph(graph, father);
        }

        public NamespaceDecl GetGraph(NamespaceDecl graph, CSharpGraph father)
        {
            base.GetGraph(graph, father);
            OpenScope(graph);
            for (CPPAST child = getFirstChild(); child != null; child = child.getNextSibling())
            {
                if (child is CPPQualIdent)
                {
                    // Qualified names are joined through GetFullName; as in the constructor, a
                    // later name child overwrites an earlier one.
                    graph.Name = CPPQualIdent.GetFullName((CPPQualIdent)child);
                }
                else if (child.Type == CppTokenTypes.IDENT)
                {
                    graph.Name = child.getText();
                }
                else if (child is CPPUsingNode)
                {
                    graph.Imports.Add((Import)child.GetGraph(graph));
                }
                else if (child is CPPNamespaceNode)
                {
                    NamespaceDecl inner = (NamespaceDecl)child.GetGraph(graph);
                    // The nested namespace, built by recursing into this same method, is passed to
                    // Add by ref.
                    graph.Namespaces.Add(ref inner);
                }
                else
                {
                    // Other kinds, such as namespace-level functions or variables, reach this call
                    // and are dropped without any message.
                    CPPTypes.ParseTypesIntoNamespace(child, graph);
                }
            }
            // Unlike the constructor, which passes null as the third argument, the namespace
            // passes itself.
            AddDefinition(graph, graph.Name, graph);
            CloseScope();
            return graph;
        }
    }

    /// <summary>
    /// Puts a top-level type declaration (class, struct, union or enum) into a namespace; other
    /// top-level nodes are left out.
    /// </summary>
    public static class CPPTypes
    {
        public static void ParseTypesIntoNamespace(CPPAST tok, NamespaceDecl graph)
        {
            // A null node or a null target does nothing.
            if (tok == null || graph == null)
                return;
            switch (tok.Type)
            {
                case CppTokenTypes.CLASS_DEF:
                case CppTokenTypes.STRUCT_DEF:
                case CppTokenTypes.UNION_DEF:
                case CppTokenTypes.ENUM_DEF:
                    // When a type fails, the log shows a "Before" line with no matching "After",
                    // which points at that type's position.
                    Log.Trace("Before parsing type of the file: " + tok.LinePragma.ToString());
                    // The cast relies on the type node classes returning a TypeDecl from GetGraph.
                    graph.Types.Add((TypeDecl)tok.GetGraph(graph));
                    Log.Trace("After parsing type of the file: " + tok.LinePragma.ToString());
                    break;
            }
        }
    }
}
