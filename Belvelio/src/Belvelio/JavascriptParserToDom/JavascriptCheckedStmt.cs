/*
 * Builds a CheckedStmt graph node whose statements come from the block child. A block scope is
 * opened before the walk and closed after it, so names declared inside stay local to it.
 */
using System;
using Belvelio.Dom;
using antlr;
using Belvelio.ParserToDom;

namespace Belvelio.JavascriptParserToDom
{
    public class JavascriptCheckedStmt : JavascriptStatement, ICheckedStmt
    {
        public JavascriptCheckedStmt(BaseAST tok) : base(tok) { }

       
        public override IGraph GetGraph(CSharpGraph father)
        {
            CheckedStmt graph = new CheckedStmt();
            return GetGraph(graph, father);
        }

        
        public CheckedStmt GetGraph(CheckedStmt graph, CSharpGraph father)
        {
            this.OpenBlockScope();
            base.GetGraph(graph, father);
            JavascriptAST child = this.getFirstChild();
            while (child != null)
            {
                if (child.Type == JavascriptTokenTypes.OPEN_BLOCK)
                {
                    ((JavascriptStatements)child).GetGraph(graph.Statements, graph);
                }
                child = child.getNextSibling();
            }
            // The scope closes only after the body is built, so definitions made by the block's
            // statements land in it.
            this.CloseScope();
            return graph;
        }
    }
}
