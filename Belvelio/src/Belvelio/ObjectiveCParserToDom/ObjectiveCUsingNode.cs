/*
 * Builds a Dom Import from an import node and reads only its first child. A qualified name loses
 * its last segment, and a single identifier is used whole as the namespace.
 */
namespace Belvelio.ObjectiveCParserToDom
{
    public class ObjectiveCUsingNode : ObjectiveCAST, Belvelio.ParserToDom.IUsingNode, Belvelio.ParserToDom.IAST
    {
        public ObjectiveCUsingNode(antlr.BaseAST tok) : base(tok)
        {
        }

        public override Belvelio.Dom.IGraph GetGraph(Belvelio.Dom.CSharpGraph father)
        {
            Belvelio.Dom.Import graph = new Belvelio.Dom.Import();
            return GetGraph(graph, father);
        }

        public Belvelio.Dom.Import GetGraph(Belvelio.Dom.Import graph, Belvelio.Dom.CSharpGraph father)
        {
            base.GetGraph(graph, father);
            ObjectiveCAST child = getFirstChild();
            // With no children, Namespace is not assigned here.
            if (child != null)
            {
                if (child.Type == ObjectiveCTokenTypes.DOT)
                {
                    string import = ObjectiveCQualIdent.GetFullName((ObjectiveCQualIdent)child);
                    // Example: "a.b.C" gives Namespace "a.b". A dot at position 0 leaves the
                    // string unchanged, since only a dot_pos above zero triggers the cut.
                    int dot_pos = import.LastIndexOf('.');
                    if (dot_pos > 0)
                    {
                        import = import.Substring(0, dot_pos);
                    }
                    graph.Namespace = import;
                }
                else if (child.Type == ObjectiveCTokenTypes.IDENT)
                    graph.Namespace = ObjectiveCIdent.GetName((ObjectiveCIdent)child);
            }

            return graph;
        }
    }
}
