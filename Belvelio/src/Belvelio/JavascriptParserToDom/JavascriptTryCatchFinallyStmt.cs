/*
 * Builds a TryCatchFinallyStmt graph node from a node whose children are the try block and any
 * catch and finally nodes. Each part is built inside its own block scope, so names from one part
 * stay out of the others. Catches and finallies are appended to their lists in source order.
 */
using System;
using Belvelio.Dom;
using antlr;
using Belvelio.ParserToDom;

namespace Belvelio.JavascriptParserToDom
{
    public class JavascriptTryCatchFinallyStmt : JavascriptStatement, ITryCatchFinallyStmt
    {
        public JavascriptTryCatchFinallyStmt(BaseAST tok) : base(tok) { }

        public override IGraph GetGraph(CSharpGraph father)
        {
            TryCatchFinallyStmt graph = new TryCatchFinallyStmt();
            return GetGraph(graph, father);
        }

        public TryCatchFinallyStmt GetGraph(TryCatchFinallyStmt graph, CSharpGraph father)
        {
            if (this._needScan == false)
                return null;

            base.GetGraph(graph, father);
            JavascriptAST child = this.getFirstChild();
            while (child != null)
            {
                if (child.Type == JavascriptTokenTypes.OPEN_BLOCK)
                {
                    this.OpenBlockScope();
                    JavascriptStatements ja = (JavascriptStatements)child;
                    ja.GetGraph(graph.Try, graph);
                    this.CloseScope();
                }
                else if (child.Type == JavascriptTokenTypes.LITERAL_catch)
                {
                    this.OpenBlockScope();
                    // The catch node is rewrapped as a JavascriptCatchClause on the same token so
                    // its clause build runs here. Its null result for unscanned nodes is ignored,
                    // and the Catch is added either way.
                    JavascriptCatchClause jc = new JavascriptCatchClause(child._tok);
                    Catch gc = new Catch();
                    gc._father = graph;
                    jc.GetGraph(gc, graph);
                    graph.Catches.Add(gc);
                    this.CloseScope();
                }
                else if (child.Type == JavascriptTokenTypes.FINALLY)
                {
                    this.OpenBlockScope();
                    // The finally child is cast rather than rewrapped, so the tree must hold a
                    // JavascriptFinallyStmt here; its graph comes from the two-argument call, not
                    // the one that throws.
                    JavascriptFinallyStmt jf = (JavascriptFinallyStmt)child;
                    Finally gf = new Finally();
                    gf._father = graph;
                    jf.GetGraph(gf, graph);
                    graph.Finallies.Add(gf);
                    this.CloseScope();
                }
                child = child.getNextSibling();
            }
            return graph;
        }
    }
}
