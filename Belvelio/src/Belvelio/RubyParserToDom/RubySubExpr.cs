/*
 * Wraps a parenthesised expression in a SubExpr graph. Its Expression is the parse of the node's
 * first child, with the SubExpr as that child's father.
 */
using System;
using Belvelio.ParserToDom;
using Belvelio.Dom;

namespace Belvelio.RubyParserToDom
{
    // Corresponds to AST node SubExpr
    public class RubySubExpr : RubyExpression, ISubExpr
    {
        #region Constructors
        public RubySubExpr(antlr.BaseAST tok) : base(tok) { }
        #endregion

        #region IParsable members

        public override IGraph GetGraph(CSharpGraph father)
        {
            SubExpr graph = new SubExpr();
            return GetGraph(graph, father);
        }

        public SubExpr GetGraph(SubExpr graph, CSharpGraph father)
        {
            base.GetGraph(graph, father);
            RubyAST ast = getFirstChild();
            // Only the first child is considered. If it is not an expression, Expression stays
            // unset.
            if (ast is RubyExpression)
            {
                graph.Expression = RubyExpression.Parse((RubyExpression)ast, graph);
            }
            return graph;
        }

        #endregion
    }
}
