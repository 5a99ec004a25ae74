/*
 * Converts a binary-expression AST node into a BinaryExpr DOM graph. The operator comes from this
 * node's own token text, and the operands come from its children. Each operand is built through
 * RubyExpression.Parse, with the new BinaryExpr as its father. If any step throws, the error is
 * logged and the partly filled graph is still returned.
 */
using System;
using Belvelio.ParserToDom;
using Belvelio.Dom;

namespace Belvelio.RubyParserToDom
{
    // Corresponds to AST node BinaryExpr
    public class RubyBinaryExpr : RubyExpression, IBinaryExpr
    {
        #region Constructors
        public RubyBinaryExpr(antlr.BaseAST tok) : base(tok) { }
        #endregion

        #region IParsable members

        /// <summary>
        /// Creates a fresh BinaryExpr and hands it to the overload below, which fills it.
        /// </summary>
        public override IGraph GetGraph(CSharpGraph father)
        {
            BinaryExpr graph = new BinaryExpr();
            return GetGraph(graph, father);
        }

        public BinaryExpr GetGraph(BinaryExpr graph, CSharpGraph father)
        {
            try
            {
                base.GetGraph(graph, father);
                graph.Operator = BinaryExpr.OperatorFromString(getText());
                // The left operand is the first child. If that child is not an expression, Left
                // stays unset.
                RubyAST ast = getFirstChild();
                if (ast is RubyExpression)
                {
                    graph.Left = RubyExpression.Parse((RubyExpression)ast, graph);
                }

                // The right operand is the next sibling of the first child. Any further siblings
                // are ignored.
                ast = ast.getNextSibling();
                if (ast != null && ast is RubyExpression)
                {
                    graph.Right = RubyExpression.Parse((RubyExpression)ast, graph);
                }
            }
            catch (Exception e)
            {
                // Logs the module and method name with the exception. The method then returns the
                // graph filled so far.
                Log.Write("" + System.Reflection.MethodBase.GetCurrentMethod().Module + "->" + System.Reflection.MethodBase.GetCurrentMethod().Name + ": " + e);
            }
            return graph;
        }

        #endregion
    }
}
