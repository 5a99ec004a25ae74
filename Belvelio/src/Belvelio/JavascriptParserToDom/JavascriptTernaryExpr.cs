/*
 * Builds a Dom TernaryExpr from a conditional node's first three children, which become Test, True
 * and False in that order. Each part is parsed with the TernaryExpr as father, and the
 * one-argument GetGraph only allocates the graph.
 */
namespace Belvelio.JavascriptParserToDom
{
    public class JavascriptTernaryExpr : JavascriptExpression, Belvelio.ParserToDom.ITernaryExpr
    {
        public JavascriptTernaryExpr(antlr.BaseAST tok)
            : base(tok)
        {
        }

        public override Belvelio.Dom.IGraph GetGraph(Belvelio.Dom.CSharpGraph father)
        {
            var graph = new Belvelio.Dom.TernaryExpr();
            return GetGraph(graph, father);
        }

        public Belvelio.Dom.TernaryExpr GetGraph(Belvelio.Dom.TernaryExpr graph, Belvelio.Dom.CSharpGraph father)
        {
            base.GetGraph(graph, father);

            Belvelio.JavascriptParserToDom.JavascriptAST node = getFirstChild();
            if (node != null)
            {
                // Each part is read only if the one before it was an expression, so a missing or
                // non-expression child stops the chain and leaves the remaining parts null. With
                // only two expression children, Test and True are set and False stays null.
                if (node is Belvelio.JavascriptParserToDom.JavascriptExpression)
                {
                    graph.Test = Belvelio.JavascriptParserToDom.JavascriptExpression.Parse((Belvelio.JavascriptParserToDom.JavascriptExpression)node, graph);

                    node = node.getNextSibling();
                    if (node != null && node is Belvelio.JavascriptParserToDom.JavascriptExpression)
                    {
                        graph.True = Belvelio.JavascriptParserToDom.JavascriptExpression.Parse((Belvelio.JavascriptParserToDom.JavascriptExpression)node, graph);

                        node = node.getNextSibling();
                        if (node != null && node is Belvelio.JavascriptParserToDom.JavascriptExpression)
                            graph.False = Belvelio.JavascriptParserToDom.JavascriptExpression.Parse((Belvelio.JavascriptParserToDom.JavascriptExpression)node, graph);
                    }
                }
            }

            return graph;
        }
    }
}
