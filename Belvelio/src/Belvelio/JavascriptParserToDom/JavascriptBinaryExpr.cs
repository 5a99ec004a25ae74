/*
 * Turns a binary-operator node into a Dom BinaryExpr, taking the operator from the node's own text
 * and Left and Right from its first two children, each parsed through JavascriptExpression.Parse
 * with the BinaryExpr as father.
 */
namespace Belvelio.JavascriptParserToDom
{
    public class JavascriptBinaryExpr : JavascriptExpression, Belvelio.ParserToDom.IBinaryExpr
    {
        public JavascriptBinaryExpr(antlr.BaseAST tok)
            : base(tok)
        {
        }

        public override Belvelio.Dom.IGraph GetGraph(Belvelio.Dom.CSharpGraph father)
        {
            var graph = new Belvelio.Dom.BinaryExpr();
            return GetGraph(graph, father);
        }

        public Belvelio.Dom.BinaryExpr GetGraph(Belvelio.Dom.BinaryExpr graph, Belvelio.Dom.CSharpGraph father)
        {
            base.GetGraph(graph, father);

            // The operator comes from this node's text, not from a child, so the node itself
            // carries the operator token, with its operands as children.
            graph.Operator = Belvelio.Dom.BinaryExpr.OperatorFromString(getText());

            Belvelio.JavascriptParserToDom.JavascriptAST node = getFirstChild();

            if (node is Belvelio.JavascriptParserToDom.JavascriptExpression)
                graph.Left = Belvelio.JavascriptParserToDom.JavascriptExpression.Parse((Belvelio.JavascriptParserToDom.JavascriptExpression)node, graph);

            node = node.getNextSibling();

            if (node != null && node is Belvelio.JavascriptParserToDom.JavascriptExpression)
                graph.Right = Belvelio.JavascriptParserToDom.JavascriptExpression.Parse((Belvelio.JavascriptParserToDom.JavascriptExpression)node, graph);

            return graph;
        }
    }
}
