/*
 * Turns an assignment node into a Dom AssignExpr: the token text picks the operator, and the first
 * child becomes Left and its next sibling Right, each parsed with the AssignExpr as father.
 */
using System;

namespace Belvelio.JavascriptParserToDom
{
    public class JavascriptAssignExpr : JavascriptExpression, Belvelio.ParserToDom.IAssignExpr
    {
        public JavascriptAssignExpr(antlr.BaseAST tok)
            : base(tok)
        {
        }

        public override Belvelio.Dom.IGraph GetGraph(Belvelio.Dom.CSharpGraph father)
        {
            var graph = new Belvelio.Dom.AssignExpr();
            return GetGraph(graph, father);

        }

        public Belvelio.Dom.AssignExpr GetGraph(Belvelio.Dom.AssignExpr graph, Belvelio.Dom.CSharpGraph father)
        {
            base.GetGraph(graph, father);

            var boh = getText();

            // Two operator spellings are rewritten before lookup, '>>>=' to '>>=' and '^=' to
            // '~=', so OperatorFromString receives those texts instead of the originals.
            if (boh.Equals(">>>="))
                 boh = ">>=";
            if (boh.Equals("^="))
                boh = "~=";

            graph.Operator = Belvelio.Dom.AssignExpr.OperatorFromString(boh);

            Belvelio.JavascriptParserToDom.JavascriptAST node = getFirstChild();

            if (node is Belvelio.JavascriptParserToDom.JavascriptExpression)
                graph.Left = Belvelio.JavascriptParserToDom.JavascriptExpression.Parse((Belvelio.JavascriptParserToDom.JavascriptExpression)node, graph);

            node = node.getNextSibling();

            // Right is taken only from the sibling directly after the first child; any further
            // children are not read.
            if (node != null && node is Belvelio.JavascriptParserToDom.JavascriptExpression)
                graph.Right = Belvelio.JavascriptParserToDom.JavascriptExpression.Parse((Belvelio.JavascriptParserToDom.JavascriptExpression)node, graph);

            return graph;
        }
    }
}
