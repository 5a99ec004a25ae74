/*
 * Builds a Dom NamespaceDecl and takes its Name from the node's children. A DOT child gives the
 * full qualified name, and an IDENT child gives a single name. Children are scanned in order and
 * each match overwrites Name, so the last matching child wins. With neither kind of child, Name is
 * not assigned here.
 */
namespace Belvelio.ObjectiveCParserToDom
{
    public class ObjectiveCNamespaceNode : ObjectiveCAST, Belvelio.ParserToDom.INamespaceNode, Belvelio.ParserToDom.IAST
    {
        public ObjectiveCNamespaceNode(antlr.BaseAST tok) : base(tok)
        {
        }

        public override Belvelio.Dom.IGraph GetGraph(Belvelio.Dom.CSharpGraph father)
        {
            Belvelio.Dom.NamespaceDecl graph = new Belvelio.Dom.NamespaceDecl();
            return GetGraph(graph, father);
        }

        public Belvelio.Dom.NamespaceDecl GetGraph(Belvelio.Dom.NamespaceDecl graph, Belvelio.Dom.CSharpGraph father)
        {
            base.GetGraph(graph, father);
            ObjectiveCAST node = getFirstChild();
            while (node != null)
            {
                if (node.Type == ObjectiveCTokenTypes.DOT)
                {
                    graph.Name = ObjectiveCQualIdent.GetFullName((ObjectiveCQualIdent)node);
                }
                else if (node.Type == ObjectiveCTokenTypes.IDENT)
                {
                    graph.Name = ObjectiveCIdent.GetName((ObjectiveCIdent)node);
                }

                node = node.getNextSibling();
            }

            return graph;
        }
    }
}
