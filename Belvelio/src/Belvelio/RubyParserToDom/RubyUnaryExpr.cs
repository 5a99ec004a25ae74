/*
 * Builds a UnaryExpr whose operator comes from this node's own text. Its single operand is the
 * first child that is an expression.
 */
using System;
using Belvelio.ParserToDom;
using Belvelio.Dom;

namespace Belvelio.RubyParserToDom
{
    // Corresponds to AST node UnaryExpr
    public class RubyUnaryExpr : RubyExpression, IUnaryExpr
    {
        #region Constructors
        public RubyUnaryExpr(antlr.BaseAST tok) : base(tok) { }
        #endregion

        #region IParsable members

        public override IGraph GetGraph(CSharpGraph father)
        {
            UnaryExpr graph = new UnaryExpr();
            return GetGraph(graph, father);
        }

        public UnaryExpr GetGraph(UnaryExpr graph, CSharpGraph father)
        {
            base.GetGraph(graph, father);
            graph.Operator = UnaryExpr.OperatorFromString(getText());
            // Non-expression children are skipped. For example, children (non-expression node, x,
            // y) give Right = x, and y is ignored.
            for (RubyAST ast = getFirstChild(); ast != null; ast = ast.getNextSibling())
            {
                if (ast is RubyExpression)
                {
                    graph.Right = RubyExpression.Parse((RubyExpression)ast, graph);
                    break;
                }
            }
            return graph;
        }

        #endregion
    }
}
