/*
 * Builds a Dom IfStmt from an if-statement AST node whose children are read by position:
 * condition, then the true branch, then an optional false branch. Each branch goes through
 * parseSection, which opens a block scope, turns a single statement, a statement list or a bare
 * expression into entries on the matching list, and closes the scope, so each branch gets its own
 * scope.
 */
using System;
using antlr.collections;
using antlr.collections.impl;
using antlr;
using Belvelio.Dom;
using Belvelio.ObjectiveCParserToDom;


namespace Belvelio.ObjectiveCParserToDom
{
    public class ObjectiveCIfStmt : ObjectiveCStatement, Belvelio.ParserToDom.IIfStmt
    {

        #region IfStmt
        /// <summary>
        /// Constructor for the IfStmt object
        /// </summary>
        /// <param name="tok">The AST node to build the Dom object apon</param>
        public ObjectiveCIfStmt(antlr.BaseAST tok)
            : base(tok)
        {
        }

        public override Belvelio.Dom.IGraph GetGraph(CSharpGraph father)
        {
            IfStmt result = new IfStmt();
            return GetGraph(result, father);
        }

        public Belvelio.Dom.IfStmt GetGraph(IfStmt graph, CSharpGraph father)
        {
            base.GetGraph(graph, father);
            ObjectiveCAST t = getFirstChild();
            if (t != null)
            {
                // The first child is always read as the condition and cast to an expression node.
                graph.Condition = ObjectiveCExpression.Parse((ObjectiveCExpression)t, graph);
                t = t.getNextSibling();
                // The sibling after the condition is the true branch; when it is null,
                // parseSection returns graph unchanged and no false branch is looked for.
                graph = parseSection(graph, t, true);
                if (t != null)
                {
                    // The sibling after the true branch is the else branch; for an if without else
                    // it is null and parseSection adds nothing.
                    t = t.getNextSibling();
                    graph = parseSection(graph, t, false);
                }
            }
            // Registered under the property name "Condition" after both branches are built, even
            // when the node had no children.
            AddRootExpression(graph.Condition, graph.GetType(), "Condition");
            return graph;
        }

        /// <summary>
        /// Returns the graph it received, so the reassignments in GetGraph keep the same object;
        /// trueSection picks TrueStatements or FalseStatements as the target list.
        /// </summary>
        private IfStmt parseSection(IfStmt graph, ObjectiveCAST tok, bool trueSection)
        {
            if (tok != null)
            {
                if (tok is ObjectiveCStatement && tok.Type != ObjectiveCObjectiveCTokenTypes.OBJC__STMT_LIST)
                {
                    OpenBlockScope();
                    Statement temp = ObjectiveCStatement.ParseStatement((ObjectiveCStatement)tok, graph);
                    // A null result from ParseStatement is dropped instead of being added.
                    if (temp != null)
                    {
                        if (trueSection)
                        {
                            graph.TrueStatements.Add(temp);
                        }
                        else
                        {
                            graph.FalseStatements.Add(temp);
                        }
                    }
                    CloseScope();
                }
                // A node that is both a statement and a statement list is handled here only, not by
                // the statement check above.
                if (tok.Type == ObjectiveCObjectiveCTokenTypes.OBJC__STMT_LIST)
                {
                    OpenBlockScope();
                    if (trueSection)
                    {
                        ((ObjectiveCStatements)tok).GetGraph(graph.TrueStatements, graph);
                    }
                    else
                    {
                        ((ObjectiveCStatements)tok).GetGraph(graph.FalseStatements, graph);
                    }
                    CloseScope();
                }
                else if (tok.Type == ObjectiveCObjectiveCTokenTypes.OBJC__EXPRESSION)
                {
                    OpenBlockScope();
                    ExprStmt stmt = new ExprStmt();
                    ObjectiveCExprStmt expr = new ObjectiveCExprStmt(tok._tok);
                    expr.GetGraph(stmt, graph);
                    if (trueSection)
                    {
                        graph.TrueStatements.Add(stmt);
                    }
                    else
                    {
                        graph.FalseStatements.Add(stmt);
                    }
                    CloseScope();
                }
            }
            return graph;
        }


        #endregion


    }//IfStmt
}
