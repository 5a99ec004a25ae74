/*
 * Builds a ThrowStmt graph node from a throw node. Its expression child is parsed into the thrown
 * value and recorded as a root expression, and nodes not marked for scanning give null.
 */
using System;
using Belvelio.Dom;
using antlr;
using Belvelio.ParserToDom;

namespace Belvelio.JavascriptParserToDom
{
    public class JavascriptThrowStmt : JavascriptStatement, IThrowStmt
    {
        public JavascriptThrowStmt(BaseAST tok) : base(tok) { }

       
        public override IGraph GetGraph(CSharpGraph father)
        {
            ThrowStmt graph = new ThrowStmt();
            return GetGraph(graph, father);
        }

        public ThrowStmt GetGraph(ThrowStmt graph, CSharpGraph father)
        {
            if (this._needScan == false)
                return null;
            base.GetGraph(graph, father);
            JavascriptAST child = this.getFirstChild();
            while (child != null)
            {
                // With more than one expression child, the last one parsed is kept.
                if (child.Type == JavascriptTokenTypes.EXPR)
                {
                    graph.ToThrow = JavascriptExpression.Parse((JavascriptExpression)child, graph);
                }
                child = child.getNextSibling();
            }
            AddRootExpression(graph.ToThrow, graph.GetType(), "ToThrow");
            return graph;
        }
    }
}
