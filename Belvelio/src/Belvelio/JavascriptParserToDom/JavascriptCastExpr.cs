/*
 * Builds a Dom CastExpr by walking the cast node's children. A TYPE child sets TargetType and an
 * expression child sets the casted Expression; a wrapped inner expression can be followed by a
 * member access applied to it.
 */
using System;

namespace Belvelio.JavascriptParserToDom
{
    public class JavascriptCastExpr : JavascriptExpression, Belvelio.ParserToDom.ICastExpr
    {
        public JavascriptCastExpr(antlr.BaseAST tok)
            : base(tok)
        {
        }

        public override Belvelio.Dom.IGraph GetGraph(Belvelio.Dom.CSharpGraph father)
        {
            var graph = new Belvelio.Dom.CastExpr();
            return GetGraph(graph, father);
        }

        public Belvelio.Dom.CastExpr GetGraph(Belvelio.Dom.CastExpr graph, Belvelio.Dom.CSharpGraph father)
        {
            base.GetGraph(graph, father);

            Belvelio.JavascriptParserToDom.JavascriptAST node = getFirstChild();

            while (node != null)
            {
                if (node.Type == JavascriptParserTokenTypes.TYPE)
                    graph.TargetType = (Belvelio.Dom.TypeRef)((JavascriptTypeRef)node).GetGraph(graph);
                else if (node is JavaSubExpr)
                {
                    // A JavaSubExpr child is unwrapped: its first child is parsed directly, so no
                    // SubExpr node appears in the graph. This test comes before the generic
                    // expression test because JavaSubExpr is itself a JavascriptExpression.
                    graph.Expression = JavascriptExpression.Parse((JavascriptExpression)node.getFirstChild(), graph);

                }
                else if (graph.Expression != null && node is JavascriptMemberAccessExpr)
                {
                    // ParseMemberAccess receives no father, so the father link is set by hand
                    // here, and the walk ends after this child.
                    graph.Expression = ((JavascriptMemberAccessExpr)node).ParseMemberAccess(graph.Expression);
                    graph.Expression._father = graph;
                    break;
                }
                else if (node is JavascriptExpression)
                {
                    graph.Expression = JavascriptExpression.Parse((JavascriptExpression)node, graph);
                    break;
                }

                node = node.getNextSibling();
            }

            return graph;
        }
    }
}
