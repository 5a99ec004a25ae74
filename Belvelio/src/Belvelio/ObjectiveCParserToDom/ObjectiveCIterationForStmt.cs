using System;
using antlr.collections;
using antlr.collections.impl;
using antlr;
using Belvelio.Dom;
using Belvelio.ObjectiveCParserToDom;


namespace Belvelio.ObjectiveCParserToDom
{
    /// <summary>
    /// Builds a for loop; init, condition, update and body are matched by token type, so their
    /// order and presence may vary.
    /// </summary>
    public class ObjectiveCIterationForStmt : ObjectiveCStatement, Belvelio.ParserToDom.IIterationStmt
    {

        #region IterationStmt
        /// <summary>
        /// Constructor for the IterationStmt object
        /// </summary>
        /// <param name="tok">The AST node to build the Dom object apon</param>
        public ObjectiveCIterationForStmt(antlr.BaseAST tok)
            : base(tok)
        {
        }

        /// <summary>
        /// The standard procedure to get the AST tree and this Dom node is to build it again as the Dom node type. 
        /// </summary>
        /// <param name="father">The father Dom node - the node we are now under</param>
        /// <returns>Return a new Dom node of the current ST node we hold</returns>
        public override Belvelio.Dom.IGraph GetGraph(CSharpGraph father)
        {
            IterationStmt result = new IterationStmt();
            return GetGraph(result, father); //GetGraph
        }

        /// <summary>
        /// The standard procedure to get the AST tree and this Dom node is to build it again as the Dom node type. 
        /// </summary>
        /// <param name="graph">the current Dom node we are in the building process in</param>
        /// <param name="father">The father Dom node - the node we are now under</param>
        /// <returns>Return a new Dom node of the current ST node we hold</returns>
        public Belvelio.Dom.IterationStmt GetGraph(IterationStmt graph, CSharpGraph father)
        {
            // The scope opens before the children are read so variables declared in the init are
            // visible in the condition, update and body and are gone after the loop.
            OpenBlockScope();
            base.GetGraph(graph, father);
            graph.IterationType = IterationType.For;
            ObjectiveCAST t = getFirstChild();
            while (t != null)
            {
                if (t.Type == ObjectiveCObjectiveCTokenTypes.OBJC__FOR_INIT)
                {
                    ((ObjectiveCStatements)t).GetGraph(graph.Init, graph);
                }
                else if (t.Type == ObjectiveCObjectiveCTokenTypes.OBJC__FOR_CONDITION)
                {
                    // The condition node is wrapped as an expression and not cast, so its own
                    // token is parsed as the expression root.
                    graph.Test = ObjectiveCExpression.Parse(new ObjectiveCExpression(t._tok), graph);
                }
                else if (t.Type == ObjectiveCObjectiveCTokenTypes.OBJC__FOR_UPDATE)
                {
                    ((ObjectiveCStatements)t).GetGraph(graph.Increment, graph);
                }
                else if (t.Type == ObjectiveCObjectiveCTokenTypes.OBJC__STMT_LIST)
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
                t = t.getNextSibling();
            }
            CloseScope();
            // Called after CloseScope; with no condition child Test stays unset, as in a for loop
            // with an empty condition.
            AddRootExpression(graph.Test, graph.GetType(), "Test");
            return graph;
        }

        #endregion
    }//IterationStmt
}
