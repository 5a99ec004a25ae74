/*
 * Turns an expression-statement AST node into a Dom ExprStmt. The one-argument GetGraph creates
 * the empty node, and the two-argument overload fills it by parsing the first child as an
 * expression and registering it as the root expression named "Expression". The if, loop and switch
 * builders also construct this class directly around a bare expression body.
 */
using antlr.collections;
using antlr.collections.impl;
using antlr;
using Belvelio.Dom;
using Belvelio.ObjectiveCParserToDom;


namespace Belvelio.ObjectiveCParserToDom
{
    public class ObjectiveCExprStmt : ObjectiveCStatement, Belvelio.ParserToDom.IExprStmt
    {

        #region ExprStmt
        /// <summary>
        /// Constructor for the ExprStmt object
        /// </summary>
        /// <param name="tok">The AST node to build the Dom object apon</param>
        public ObjectiveCExprStmt(antlr.BaseAST tok)
            : base(tok)
        {
        }

        public override Belvelio.Dom.IGraph GetGraph(CSharpGraph father)
        {
            ExprStmt result = new ExprStmt();
            return GetGraph(result, father);
        }

        public Belvelio.Dom.ExprStmt GetGraph(ExprStmt graph, CSharpGraph father)
        {
            base.GetGraph(graph, father);
            ObjectiveCAST t = getFirstChild();
            // Only a first child of expression type is parsed; otherwise Expression keeps its
            // initial value, yet the registration still runs.
            if (t is ObjectiveCExpression)
            {
                graph.Expression = ObjectiveCExpression.Parse((ObjectiveCExpression)t, graph);
                AddRootExpression(graph.Expression, graph.GetType(), "Expression");
            }
            else
            {
                AddRootExpression(graph.Expression, graph.GetType(), "Expression");
            }
            return graph;
        }

        #endregion
    }//ExprStmt
}
