/*
 * Builds a Dom UnaryExpr whose operator comes from this node's text and whose operand, Right, is
 * the first expression child, parsed with the UnaryExpr as father.
 */
namespace Belvelio.JavascriptParserToDom
{
    public class JavascriptUnaryExpr : JavascriptExpression, Belvelio.ParserToDom.IUnaryExpr
    {
        public JavascriptUnaryExpr(antlr.BaseAST tok)
            : base(tok)
        {
        }

        public override Belvelio.Dom.IGraph GetGraph(Belvelio.Dom.CSharpGraph father)
        {
            var graph = new Belvelio.Dom.UnaryExpr();
            return GetGraph(graph, father);
        }

        public Belvelio.Dom.UnaryExpr GetGraph(Belvelio.Dom.UnaryExpr graph, Belvelio.Dom.CSharpGraph father)
        {
            base.GetGraph(graph, father);

            graph.Operator = Belvelio.Dom.UnaryExpr.OperatorFromString(getText());

            // Non-expression children before the operand are skipped, and the loop stops at the
            // first expression, so later children are never read.
            for (Belvelio.JavascriptParserToDom.JavascriptAST node = getFirstChild(); node != null; node = node.getNextSibling())
            {
                if (node is Belvelio.JavascriptParserToDom.JavascriptExpression)
                {
                    graph.Right = Belvelio.JavascriptParserToDom.JavascriptExpression.Parse((Belvelio.JavascriptParserToDom.JavascriptExpression)node, graph);
                    break;
                }
            }

            return graph;
        }
    }
}
