/*
 * Builds the Cases of a SwitchStmt from the switch node's children. Within each SWITCH_SECTION
 * child, every case or default label becomes its own Case. GetCaseGraph collects into that Case
 * the statement lists following the label, up to the next label. Each Case has its own block scope
 * while its statements are read.
 */
using Belvelio.Dom;

namespace Belvelio.VBParserToDom
{
    public class VBSwitchSections : VBAST, Belvelio.ParserToDom.ISwitchSections
    {
        public VBSwitchSections(antlr.BaseAST tok) : base(tok) { }

        /// <summary>
        /// VBSwitchStmt runs the base conversion on the SwitchStmt before calling this; children
        /// that are not SWITCH_SECTION nodes are skipped.
        /// </summary>
        public SwitchStmt GetGraph(SwitchStmt graph, CSharpGraph father)
        {

            VBAST tok = (VBAST)this.getFirstChild();

            while (tok != null)
            {
                if (tok.Type == VBTokenTypes.SWITCH_SECTION)
                {

                    VBAST tokcase = (VBAST)tok.getFirstChild();

                    while (tokcase != null)
                    {
                        // Labels become Cases in source order: labels case 1, case 2 then
                        // statements give two Cases, the first empty and the second holding the
                        // statements.
                        if (tokcase.Type == VBTokenTypes.SWITCH_SECTION_CASE)
                        {
                            Case scase = new Case();
                            graph.Cases.Add(GetCaseGraph(tokcase, graph, scase));
                        }
                        else if (tokcase.Type == VBTokenTypes.SWITCH_SECTION_DEFAULT)
                        {
                            Case scase = new Case();
                            scase.IsDefault = true;
                            graph.Cases.Add(GetCaseGraph(tokcase, graph, scase));
                        }
                        tokcase = (VBAST)tokcase.getNextSibling();
                    }
                }

                tok = (VBAST)tok.getNextSibling();
            }

            return graph;
        }

        /// <summary>
        /// Walks from the label through later siblings up to the next label, so the statements
        /// following a label land only in the last Case before them.
        /// </summary>
        private Case GetCaseGraph(VBAST tok, CSharpGraph father, Case graph)
        {
            // Each new Case is given the switch statement as its father.
            base.GetGraph(graph, father);

            OpenBlockScope();
            // A case label's first child is its value; a default label has none.
            if (tok.Type == VBTokenTypes.SWITCH_SECTION_CASE)
                graph.Condition = VBExpression.Parse((VBExpression)tok.getFirstChild(), graph);
            tok = (VBAST)tok.getNextSibling();
            // Siblings that are neither labels nor STATEMENTS are passed over.
            while (tok != null && tok.Type != VBTokenTypes.SWITCH_SECTION_CASE && tok.Type != VBTokenTypes.SWITCH_SECTION_DEFAULT)
            {
                if (tok.Type == VBTokenTypes.STATEMENTS)
                {
                    ((VBStatements)tok).GetGraph(graph.Statements, graph);
                }
                tok = (VBAST)tok.getNextSibling();
            }
            CloseScope();

            // For a default label Condition is never set in this method.
            AddRootExpression(graph.Condition, graph.GetType(), "Condition");

            return graph;
        }
    }
}
