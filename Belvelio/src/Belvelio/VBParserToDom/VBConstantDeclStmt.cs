/*
 * Converts a constant declaration node into a ConstantDeclStmt. A USING_DECL child supplies the
 * type through VBTypeRef. Identifier or qualified-identifier children each go through VBDeclarator
 * into Delcarators. Only after all children are read does every declarator's definition get the
 * statement's type, so a type child after the names still applies to them.
 */
using Belvelio.Dom;

namespace Belvelio.VBParserToDom
{
    public class VBConstantDeclStmt : VBStatement, Belvelio.ParserToDom.IConstantDeclStmt
    {
        public VBConstantDeclStmt(antlr.BaseAST tok) : base(tok) { }

        public override Belvelio.Dom.IGraph GetGraph(Belvelio.Dom.CSharpGraph father)
        {
            ConstantDeclStmt graph = new Belvelio.Dom.ConstantDeclStmt();
            return GetGraph(graph, father);
        }

        public ConstantDeclStmt GetGraph(ConstantDeclStmt graph, CSharpGraph father)
        {
            base.GetGraph(graph, father);

            for (VBAST tok = (VBAST)getFirstChild(); tok != null; tok = (VBAST)tok.getNextSibling())
            {
                if (tok.Type == VBTokenTypes.USING_DECL) // Type
                    graph.Type = (TypeRef)((VBTypeRef)tok).GetGraph(graph);
                else if (tok.Type == VBTokenTypes.IDENT || tok is VBQualIdent)
                {
                    // A fresh VBDeclarator is wrapped around the child's underlying token, so the
                    // declarator's own logic reads the name.
                    VBDeclarator declarator = new VBDeclarator(tok._tok);
                    declarator.GetGraph(graph.Delcarators, graph);
                }
            }

            // This runs as a second pass so the type reaches all declarators whatever their
            // position; with no type child they get graph.Type as it stands.
            foreach (Declarator decl in graph.Delcarators)
            {
                decl.Definition.Type = graph.Type;
            }

            return graph;
        }

    }
}
