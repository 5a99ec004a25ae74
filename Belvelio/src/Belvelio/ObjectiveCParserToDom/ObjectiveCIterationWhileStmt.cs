/*
 * Builds a Dom IterationStmt of type While from a while AST node, with the children in the reverse
 * order of the do form: the first child is the test and the second is the body. Test and body are
 * converted inside one block scope opened before base.GetGraph and closed before the test is
 * registered as the root expression "Test".
 */
using System;
using antlr.collections;
using antlr.collections.impl;
using antlr;
using Belvelio.Dom;
using Belvelio.ObjectiveCParserToDom;


namespace Belvelio.ObjectiveCParserToDom
{
    public class ObjectiveCIterationWhileStmt : ObjectiveCStatement, Belvelio.ParserToDom.IIterationStmt
    {

        #region IterationStmt
        /// <summary>
        /// Constructor for the IterationStmt object
        /// </summary>
        /// <param name="tok">The AST node to build the Dom object apon</param>
        public ObjectiveCIterationWhileStmt(antlr.BaseAST tok)
            : base(tok)
        {
        }

        public override Belvelio.Dom.IGraph GetGraph(CSharpGraph father)
        {
            IterationStmt result = new IterationStmt();
            return GetGraph(result, father);
        }

        public Belvelio.Dom.IterationStmt GetGraph(IterationStmt graph, CSharpGraph father)
        {
            OpenBlockScope();
            base.GetGraph(graph, father);
            graph.IterationType = IterationType.While;
            ObjectiveCAST t = getFirstChild();
            // If the first child is not an expression node, Test stays unset, but the next sibling
            // is still read as the body.
            if (t != null && t.Type == ObjectiveCObjectiveCTokenTypes.OBJC__EXPRESSION)
            {
                graph.Test = ObjectiveCExpression.Parse(new ObjectiveCExpression(t._tok), graph);
            }
            t = t.getNextSibling();
            if (t != null)
            {
                // A statement-list body fills Statements directly, a bare expression body becomes
                // a single ExprStmt, and any other kind is ignored.
                if (t.Type == ObjectiveCObjectiveCTokenTypes.OBJC__STMT_LIST)
                {
                    ((ObjectiveCStatements)t).GetGraph(graph.Statements, graph);
                }
                else if (t.Type == ObjectiveCObjectiveCTokenTypes.OBJC__EXPRESSION)
                {
                    ExprStmt stmt = new ExprStmt();
                    ObjectiveCExprStmt expr = new ObjectiveCExprStmt(t._tok);
                    expr.GetGraph(stmt, graph);
                    graph.Statements.Add(stmt);
                }
            }
            CloseScope();
            AddRootExpression(graph.Test, graph.GetType(), "Test");

            return graph;
        }
        #endregion


    }//IterationStmt
}
