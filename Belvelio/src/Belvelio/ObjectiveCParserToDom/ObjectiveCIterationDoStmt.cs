/*
 * Builds a Dom IterationStmt of type Do from a do-while AST node whose first child is the body and
 * whose second child is the loop test. One block scope is opened before anything else and closed
 * after the test is parsed, so body and test share it; the test is then registered as the root
 * expression "Test".
 */
using System;
using antlr.collections;
using antlr.collections.impl;
using antlr;
using Belvelio.Dom;
using Belvelio.ObjectiveCParserToDom;


namespace Belvelio.ObjectiveCParserToDom
{
    public class ObjectiveCIterationDoStmt : ObjectiveCStatement, Belvelio.ParserToDom.IIterationStmt
    {

        #region IterationStmt
        /// <summary>
        /// Constructor for the IterationStmt object
        /// </summary>
        /// <param name="tok">The AST node to build the Dom object apon</param>
        public ObjectiveCIterationDoStmt(antlr.BaseAST tok)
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
            graph.IterationType = IterationType.Do;
            ObjectiveCAST t = getFirstChild();
            if (t != null)
            {
                // The body is either a statement list, copied into Statements, or a bare
                // expression wrapped as one ExprStmt; any other body node adds nothing.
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
            t = t.getNextSibling();
            if (t != null)
            {
                if (t.Type == ObjectiveCObjectiveCTokenTypes.OBJC__EXPRESSION)
                {
                    // Only an expression node is accepted as the test, and its token is rewrapped
                    // as a new expression node before parsing; any other second child leaves Test
                    // unset.
                    graph.Test = ObjectiveCExpression.Parse(new ObjectiveCExpression(t._tok), graph);
                }
            }
            CloseScope();
            AddRootExpression(graph.Test, graph.GetType(), "Test");

            return graph;
        }
        #endregion


    }//IterationStmt
    
}
