/*
 * Builds a GotoStmt graph node from a goto node. A case or default child, an identifier or a
 * labeled statement gives the label. An expression child gives the case label, which is then
 * recorded as a root expression.
 */
using System;
using Belvelio.Dom;
using antlr;
using Belvelio.ParserToDom;

namespace Belvelio.JavascriptParserToDom
{
    public class JavascriptGotoStmt : JavascriptStatement, IGotoStmt
    {
        public JavascriptGotoStmt(BaseAST tok) : base(tok) { }

        public override IGraph GetGraph(CSharpGraph father)
        {
            GotoStmt graph = new GotoStmt();
            return GetGraph(graph, father);
        }

        public GotoStmt GetGraph(GotoStmt graph, CSharpGraph father)
        {
            if (this._needScan == false)
                return null;
            base.GetGraph(graph, father);
            JavascriptAST child = this.getFirstChild();
            while (child != null)
            {
                if (child.Type == JavascriptTokenTypes.CASE || child.Type == JavascriptTokenTypes.DEFAULT)
                { 
                    graph.Label = child.getText();
                }
                // A labeled-statement child takes its first child's text as the label and ends the
                // walk, so any children after it are not read.
                if (child.Type == JavascriptTokenTypes.LABELED_STATEMENT)
                {
                    graph.Label = child.getFirstChild().getText();
                    break;
                }
                // The expression check comes before the identifier check, so an identifier that is
                // also an expression node is parsed as the case label.
                if (child is JavascriptExpression)
                {
                    graph.CaseLabel = JavascriptExpression.Parse((JavascriptExpression)child, graph);
                }
                else if (child.Type == JavascriptTokenTypes.IDENT)
                {
                    graph.Label = child.getText();
                }
                child = child.getNextSibling();
            }
            AddRootExpression(graph.CaseLabel, graph.GetType(), "CaseLabel");
            return graph;
        }
    }
}
