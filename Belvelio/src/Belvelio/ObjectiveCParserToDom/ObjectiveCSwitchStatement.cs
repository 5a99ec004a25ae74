/*
 * Converts a switch AST node into a Dom SwitchStmt with one Case per case or default label.
 * ObjectiveCSwitchStmt parses the leading expression as the condition, then hands its own token to
 * ObjectiveCSwitchSections, which walks the same children, picks out the switch-section nodes and
 * builds a Case for each CASE or DEFAULT label inside them. Each Case is filled in its own block
 * scope and registers its condition as a root expression once that scope closes.
 * ObjectiveCSwitchSection repeats the same case-building loop for one section node.
 */
using System;
using antlr.collections;
using antlr.collections.impl;
using antlr;
using Belvelio.Dom;
using Belvelio.ObjectiveCParserToDom;


namespace Belvelio.ObjectiveCParserToDom
{
    public class ObjectiveCSwitchStmt : ObjectiveCStatement, Belvelio.ParserToDom.ISwitchStmt
    {

        #region SwitchStmt
        /// <summary>
        /// Constructor for the SwitchStmt object
        /// </summary>
        /// <param name="tok">The AST node to build the Dom object apon</param>
        public ObjectiveCSwitchStmt(antlr.BaseAST tok)
            : base(tok)
        {
        }

        public override Belvelio.Dom.IGraph GetGraph(CSharpGraph father)
        {
            SwitchStmt result = new SwitchStmt();
            return GetGraph(result, father);
        }

        public Belvelio.Dom.SwitchStmt GetGraph(SwitchStmt graph, CSharpGraph father)
        {
            base.GetGraph(graph, father);
            ObjectiveCAST t = getFirstChild();
            if (t != null)
            {
                // Only an expression first child becomes the condition; the sections are built
                // either way.
                if (t.Type == ObjectiveCObjectiveCTokenTypes.OBJC__EXPRESSION)
                {
                    graph.Condition = ObjectiveCExpression.Parse((ObjectiveCExpression)t, graph);
                }
                // Wrapping this node's own token makes the sections walker iterate the switch
                // node's children, where the condition expression is passed over because it is not
                // a section node.
                ObjectiveCSwitchSections temp = new ObjectiveCSwitchSections(_tok);
                temp.GetGraph(graph, father);
            }
            AddRootExpression(graph.Condition, graph.GetType(), "Condition");

            return graph;
        }
        #endregion

    }//SwitchStmt



    public class ObjectiveCSwitchSection : ObjectiveCAST, Belvelio.ParserToDom.ISwitchSection
    {

        #region SwitchSection
        /// <summary>
        /// Constructor for the SwitchSection object
        /// </summary>
        /// <param name="tok">The AST node to build the Dom object apon</param>
        public ObjectiveCSwitchSection(antlr.BaseAST tok)
            : base(tok)
        {
        }

        public override Belvelio.Dom.IGraph GetGraph(CSharpGraph father)
        {
            Case result = new Case();
            return GetGraph(result, father);
        }

        public Belvelio.Dom.Case GetGraph(Case graph, CSharpGraph father)
        {
            base.GetGraph(graph, father);
            OpenBlockScope();
            ObjectiveCAST t = this.getFirstChild();
            
            // A statement list is appended to Statements, and each CASE label sets Condition from
            // its first child; the walk stops early when a CASE is directly followed by another
            // CASE.
            while (t != null)
            {
                if (t.Type == ObjectiveCObjectiveCTokenTypes.OBJC__STMT_LIST)
                {
                    ((ObjectiveCStatements)t).GetGraph(graph.Statements, graph);
                }
                else if (t.Type == ObjectiveCObjectiveCTokenTypes.CASE)
                {
                    graph.Condition = ObjectiveCExpression.Parse((ObjectiveCExpression)t.getFirstChild(), graph);
                    ObjectiveCAST next = t.getNextSibling();
                    if (next.Type == ObjectiveCObjectiveCTokenTypes.CASE)
                    {
                        break;
                    }
                }
                t = t.getNextSibling();
            }
            CloseScope();
            AddRootExpression(graph.Condition, graph.GetType(), "Condition");

            return graph;
        }
        #endregion

    }//SwitchSection



    public class ObjectiveCSwitchSections : ObjectiveCAST, Belvelio.ParserToDom.ISwitchSections
    {

        #region SwitchSection
        /// <summary>
        /// Constructor for the SwitchSections object
        /// </summary>
        /// <param name="tok">The AST node to build the Dom object apon</param>
        public ObjectiveCSwitchSections(antlr.BaseAST tok)
            : base(tok)
        {
        }

        public Belvelio.Dom.SwitchStmt GetGraph(SwitchStmt graph, CSharpGraph father)
        {
            ObjectiveCAST t = getFirstChild();
            while (t != null)
            {
                if (t.Type == ObjectiveCObjectiveCTokenTypes.OBJC__SWITCH_SECTION)
                {
                    ObjectiveCAST t2 = t.getFirstChild();
                    while (t2 != null)
                    {
                        // Every CASE or DEFAULT label starts a new Case, and GetCaseGraph walks
                        // from that label through the section's remaining siblings. For children
                        // CASE a, CASE b, STMT_LIST s, the first Case gets condition a and stops
                        // because b follows directly; the second gets condition b and statements
                        // s; the list itself starts no Case.
                        if (t2.Type == ObjectiveCObjectiveCTokenTypes.CASE)
                        {
                            Case c1 = new Case();
                            graph.Cases.Add(GetCaseGraph(t2, graph, c1));
                        }
                        else if (t2.Type == ObjectiveCObjectiveCTokenTypes.DEFAULT)
                        {
                            // A default Case is marked with IsDefault, and GetCaseGraph parses no
                            // condition for it because only CASE tokens are read that way; its
                            // statements come from the following statement list.
                            Case c2 = new Case { IsDefault = true };
                            graph.Cases.Add(GetCaseGraph(t2, graph, c2));
                        }
                        t2 = t2.getNextSibling();
                    }
                }
                t = t.getNextSibling();
            }

            return graph;
        }

        /// <summary>
        /// tok is the label the case starts at, not a parent node, and the loop moves along its
        /// siblings; base.GetGraph links the new Case under the switch before the scope opens.
        /// </summary>
        private Belvelio.Dom.Case GetCaseGraph(ObjectiveCAST tok, CSharpGraph father, Case graph)
        {
            base.GetGraph(graph, father);
            OpenBlockScope();
            while (tok != null)
            {
                if (tok.Type == ObjectiveCObjectiveCTokenTypes.OBJC__STMT_LIST)
                {
                    ((ObjectiveCStatements)tok).GetGraph(graph.Statements, graph);
                }
                else if (tok.Type == ObjectiveCObjectiveCTokenTypes.CASE)
                {
                    graph.Condition = ObjectiveCExpression.Parse((ObjectiveCExpression)tok.getFirstChild(), graph);
                    ObjectiveCAST next = tok.getNextSibling();
                    if (next.Type == ObjectiveCObjectiveCTokenTypes.CASE)
                    {
                        break;
                    }
                }
                tok = tok.getNextSibling();
            }
            CloseScope();
            AddRootExpression(graph.Condition, graph.GetType(), "Condition");
            return graph;
        }
        #endregion

    }//SwitchSection
    

}
