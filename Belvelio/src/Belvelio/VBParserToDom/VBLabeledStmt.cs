/*
 * Converts a labeled statement node into a LabeledStmt, taking the label from an identifier child
 * and the statement through VBStatement.ParseStatement.
 */
using Belvelio.Dom;

namespace Belvelio.VBParserToDom
{
    public class VBLabeledStmt : VBStatement, Belvelio.ParserToDom.ILabeledStmt
    {
        public VBLabeledStmt(antlr.BaseAST tok) : base(tok) { }

        public override Belvelio.Dom.IGraph GetGraph(Belvelio.Dom.CSharpGraph father)
        {
            LabeledStmt graph = new LabeledStmt();
            return GetGraph(graph, father);
        }

        public LabeledStmt GetGraph(LabeledStmt graph, CSharpGraph father)
        {
            base.GetGraph(graph, father);

            for (VBAST tok = (VBAST)getFirstChild(); tok != null; tok = (VBAST)tok.getNextSibling())
            {
                // Children are matched by node class, not token type; a later identifier or
                // statement overwrites an earlier one, and an unhandled statement kind leaves
                // Statement null.
                if (tok is VBIdent)
                    graph.Label = tok.getText();
                else if (tok is VBStatement)
                    graph.Statement = VBStatement.ParseStatement((VBStatement)tok, graph);
            }

            return graph;
        }

    }
}
