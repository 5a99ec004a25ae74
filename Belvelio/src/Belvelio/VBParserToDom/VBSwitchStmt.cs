/*
 * Converts a switch node into a SwitchStmt. An expression first child becomes the condition.
 * VBSwitchSections, built over this node's own token, walks the same children to add the Cases.
 * The condition is recorded as a root expression last.
 */
using Belvelio.Dom;

namespace Belvelio.VBParserToDom
{
    public class VBSwitchStmt : VBStatement, Belvelio.ParserToDom.ISwitchStmt
    {
        public VBSwitchStmt(antlr.BaseAST tok) : base(tok) { }

        public override Belvelio.Dom.IGraph GetGraph(Belvelio.Dom.CSharpGraph father)
        {
            SwitchStmt graph = new SwitchStmt();
            return GetGraph(graph, father);
        }

        public SwitchStmt GetGraph(SwitchStmt graph, CSharpGraph father)
        {
            base.GetGraph(graph, father);

            VBAST tok = (VBAST)getFirstChild();

            // A switch node with no children yields a SwitchStmt with no condition set and no
            // Cases.
            if (tok != null)
            {
                if (tok.Type == VBTokenTypes.EXPR)
                    graph.Condition = VBExpression.Parse((VBExpression)tok, graph);

                // Wrapping the same token lets VBSwitchSections iterate this node's children; the
                // expression child is not a SWITCH_SECTION, so it is skipped there.
                VBSwitchSections ssections = new VBSwitchSections(_tok);
                ssections.GetGraph(graph, father);
            }

            AddRootExpression(graph.Condition, graph.GetType(), "Condition");
            return graph;
        }
    }
}
