/*
 * Builds a Dom SubExpr from this node. The one-argument GetGraph creates the empty graph, and the
 * two-argument overload fills it: it first records the father through the base class, then parses
 * the first child as the inner expression.
 */
namespace Belvelio.JavascriptParserToDom
{
    public class JavaSubExpr : JavascriptExpression, Belvelio.ParserToDom.ISubExpr
    {
        public JavaSubExpr(antlr.BaseAST tok)
            : base(tok)
        {
        }

        public override Belvelio.Dom.IGraph GetGraph(Belvelio.Dom.CSharpGraph father)
        {
            var graph = new Belvelio.Dom.SubExpr();
            return GetGraph(graph, father);
        }

        public Belvelio.Dom.SubExpr GetGraph(Belvelio.Dom.SubExpr graph, Belvelio.Dom.CSharpGraph father)
        {
            base.GetGraph(graph, father);

            Belvelio.JavascriptParserToDom.JavascriptAST node = getFirstChild();
            // Only the first child is read; if it is not an expression, Expression stays unset.
            if (node is Belvelio.JavascriptParserToDom.JavascriptExpression)
                graph.Expression = Belvelio.JavascriptParserToDom.JavascriptExpression.Parse((Belvelio.JavascriptParserToDom.JavascriptExpression)node, graph);

            return graph;
        }
    }
}
