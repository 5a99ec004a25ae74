/*
 * Builds a TernaryExpr from the node's first three children, in order, as test, true branch and
 * false branch. Each part is parsed with the TernaryExpr as its father.
 */
using System;
using Belvelio.ParserToDom;
using Belvelio.Dom;

namespace Belvelio.RubyParserToDom
{
    // Corresponds to AST node TernaryExpr
    public class RubyTernaryExpr : RubyExpression, ITernaryExpr
    {
        #region Constructors
        public RubyTernaryExpr(antlr.BaseAST tok) : base(tok) { }
        #endregion

        #region IParsable members

        public override IGraph GetGraph(CSharpGraph father)
        {
            TernaryExpr graph = new TernaryExpr();
            return GetGraph(graph, father);
        }

        public TernaryExpr GetGraph(TernaryExpr graph, CSharpGraph father)
        {
            base.GetGraph(graph, father);
            RubyAST ast = getFirstChild();
            if (ast != null)
            {
                // Each later slot is read only when every earlier child was an expression. A
                // non-expression child at any position leaves that slot and all later slots unset.
                // For example, (c, a, non-expression) sets Test and True but leaves False unset.
                if (ast is RubyExpression)
                {
                    graph.Test = RubyExpression.Parse((RubyExpression)ast, graph);
                    ast = ast.getNextSibling();

                    if (ast != null && ast is RubyExpression)
                    {
                        graph.True = RubyExpression.Parse((RubyExpression)ast, graph);
                        ast = ast.getNextSibling();

                        if (ast != null && ast is RubyExpression)
                        {
                            graph.False = RubyExpression.Parse((RubyExpression)ast, graph);
                        }
                    }
                }
            }
            return graph;
        }

        #endregion
    }
}
