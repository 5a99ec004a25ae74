/*
 * Builds a CastExpr by scanning the cast node's children in order. A child of node type 35 becomes
 * the target type through RubyTypeRef. A subexpression child supplies the operand, and a member
 * access that follows it is chained onto that operand. A plain expression child becomes the
 * operand and ends the scan. Exceptions are not caught here, so they reach the caller.
 */
using System;
using Belvelio.ParserToDom;
using Belvelio.Dom;


namespace Belvelio.RubyParserToDom
{
    // Corresponds to AST node CastExpr
    public class RubyCastExpr : RubyExpression, ICastExpr
    {
        #region Constructors
        public RubyCastExpr(antlr.BaseAST tok) : base(tok) { }
        #endregion

        #region IParsable members

        public override IGraph GetGraph(CSharpGraph father)
        {
            CastExpr graph = new CastExpr();
            return GetGraph(graph, father);
        }

        public CastExpr GetGraph(CastExpr graph, CSharpGraph father)
        {
            base.GetGraph(graph, father);
            for (RubyAST ast = getFirstChild(); ast != null; ast = ast.getNextSibling())
            {
                // A child of type 35 is assumed to be a RubyTypeRef. It is built with the cast
                // graph as its father.
                if (ast.Type == 35)
                {
                    graph.TargetType = (TypeRef)((RubyTypeRef)ast).GetGraph(graph);
                }
                else if (ast is RubySubExpr)
                {
                    // The parenthesised operand is unwrapped to its first child, so no SubExpr
                    // node is kept. The loop keeps going, so a later member access can chain on.
                    // For example, children (type, SubExpr(x), MemberAccess y) give TargetType and
                    // then the expression x.y.
                    graph.Expression = RubyExpression.Parse((RubyExpression)ast.getFirstChild(), graph);
                }
                else if (graph.Expression != null && ast is RubyMemberAccessExpr)
                {
                    graph.Expression = ((RubyMemberAccessExpr)ast).ParseMemberAccess(graph.Expression);
                    // ParseMemberAccess builds on the earlier expression, so the result is
                    // explicitly reparented to the cast graph.
                    graph.Expression._father = graph;
                    break;
                }
                else if (ast is RubyExpression)
                {
                    // The first plain expression child stops the scan, and later children are
                    // ignored.
                    graph.Expression = RubyExpression.Parse((RubyExpression)ast, graph);
                    break;
                }
            }
            return graph;
        }

        #endregion
    }
}
