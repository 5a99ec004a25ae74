/*
 * Wraps a single expression node as an ExprStmt: only the first child is read, and only if it is a
 * VBExpression; the result is recorded as a root expression under "Expression".
 */
using Belvelio.Dom;

namespace Belvelio.VBParserToDom
{
    public class VBExprStmt : VBStatement, Belvelio.ParserToDom.IExprStmt
    {
        public VBExprStmt(antlr.BaseAST tok) : base(tok) { }

        public override Belvelio.Dom.IGraph GetGraph(Belvelio.Dom.CSharpGraph father)
        {
            ExprStmt graph = new ExprStmt();
            return GetGraph(graph, father);
        }

        public ExprStmt GetGraph(ExprStmt graph, CSharpGraph father)
        {
            base.GetGraph(graph, father);

            VBAST tok = (VBAST)getFirstChild();

            if (tok is VBExpression)
                graph.Expression = VBExpression.Parse((VBExpression)tok, graph);

            // Called even when the first child was not an expression, in which case whatever
            // Expression the ExprStmt already held is recorded.
            AddRootExpression(graph.Expression, graph.GetType(), "Expression");

            return graph;
        }

    }
}
