/*
 * Converts one switch section node into a single Case. STATEMENTS children go into the Case's
 * statements, and a SWITCH_SECTION_CASE child sets the condition, all inside one block scope. The
 * condition is recorded as a root expression after the scope closes.
 */
using Belvelio.Dom;

namespace Belvelio.VBParserToDom
{
    public class VBSwitchSection : VBAST, Belvelio.ParserToDom.ISwitchSection
    {
        public VBSwitchSection(antlr.BaseAST tok) : base(tok) { }

        public override Belvelio.Dom.IGraph GetGraph(Belvelio.Dom.CSharpGraph father)
        {
            Case graph = new Case();
            return GetGraph(graph, father);
        }

        public Case GetGraph(Case graph, CSharpGraph father)
        {
            base.GetGraph(graph, father);
            OpenBlockScope();

            VBAST tok = (VBAST)getFirstChild();
            while (tok != null)
            {
                if (tok.Type == VBTokenTypes.STATEMENTS)
                {
                    ((VBStatements)tok).GetGraph(graph.Statements, graph);
                }
                else if (tok.Type == VBTokenTypes.SWITCH_SECTION_CASE)
                {
                    // Each case label overwrites Condition, so a section with labels 1 then 2 ends
                    // with Condition set from 2.
                    graph.Condition = VBExpression.Parse((VBExpression)tok.getFirstChild(), graph);
                    VBAST next = tok;

                    next = (VBAST)next.getNextSibling();

                    // Moves on to the second of two adjacent case labels, so statements after
                    // the second label are still read into this Case.
                    if (next != null && next.Type == VBTokenTypes.SWITCH_SECTION_CASE)
                    {
                        // continue skips the advance at the loop's end, so the second label is
                        // processed on the next pass instead of being stepped over.
                        tok = next;
                        continue;
                    }
                }

                tok = (VBAST)tok.getNextSibling();
            }
            CloseScope();

            AddRootExpression(graph.Condition, graph.GetType(), "Condition");

            return graph;
        }

    }
}
