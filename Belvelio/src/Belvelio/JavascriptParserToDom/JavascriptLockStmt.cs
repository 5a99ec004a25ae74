/*
 * Builds a LockStmt graph node inside one block scope. The locked target comes from the expression
 * child and the body from the block child. The target is then recorded as a root expression.
 */
using System;
using Belvelio.Dom;
using antlr;
using Belvelio.ParserToDom;

namespace Belvelio.JavascriptParserToDom
{
    public class JavascriptLockStmt : JavascriptStatement, ILockStmt
    {
        public JavascriptLockStmt(BaseAST tok) : base(tok) { }
       
        public override IGraph GetGraph(CSharpGraph father)
        {
            LockStmt graph = new LockStmt();
            return GetGraph(graph, father);
        }

        public LockStmt GetGraph(LockStmt graph, CSharpGraph father)
        {
            this.OpenBlockScope();
            base.GetGraph(graph, father);
            JavascriptAST child = this.getFirstChild();
            while (child != null)
            {
                // Child order does not matter here; if several expression children appear, the
                // last one becomes the target.
                if (child.Type == JavascriptTokenTypes.OPEN_BLOCK)
                    ((JavascriptStatements)child).GetGraph(graph.Statements, graph);
                else if (child.Type == JavascriptTokenTypes.EXPR)
                    graph.Target = JavascriptExpression.Parse((JavascriptExpression)child, graph);
                child = child.getNextSibling();
            }
            this.CloseScope();
            AddRootExpression(graph.Target, graph.GetType(), "Target");
            return graph;
        }
    }
}
