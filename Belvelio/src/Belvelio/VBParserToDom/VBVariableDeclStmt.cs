/*
 * Converts a variable declaration node into a VariableDeclStmt. The type comes from a USING_DECL
 * child and one declarator comes from each identifier child. Every declarator's definition then
 * gets that type. Unlike the constant case, qualified identifiers are not taken as declarators.
 */
using Belvelio.Dom;

namespace Belvelio.VBParserToDom
{
    public class VBVariableDeclStmt : VBStatement, Belvelio.ParserToDom.IVariableDeclStmt
    {
        public VBVariableDeclStmt(antlr.BaseAST tok) : base(tok) { }

        public override Belvelio.Dom.IGraph GetGraph(Belvelio.Dom.CSharpGraph father)
        {
            VariableDeclStmt graph = new VariableDeclStmt();
            return GetGraph(graph, father);
        }

        public VariableDeclStmt GetGraph(VariableDeclStmt graph, CSharpGraph father)
        {
            base.GetGraph(graph, father);
            for (VBAST tok = (VBAST)getFirstChild(); tok != null; tok = (VBAST)tok.getNextSibling())
            {
                if (tok.Type == VBTokenTypes.USING_DECL) // Type
                    graph.Type = (TypeRef)((VBTypeRef)tok).GetGraph(graph);
                else if (tok.Type == VBTokenTypes.IDENT)
                {
                    // The declarator wraps the child's underlying token and adds its result to
                    // Delcarators.
                    VBDeclarator declarator = new VBDeclarator(tok._tok);
                    declarator.GetGraph(graph.Delcarators, graph);
                }

            }

            // A second pass lets the type apply wherever the type child sits; with no type child,
            // graph.Type is assigned as it stands.
            foreach (Declarator decl in graph.Delcarators)
            {
                decl.Definition.Type = graph.Type;

            }

            return graph;
        }

    }
}
