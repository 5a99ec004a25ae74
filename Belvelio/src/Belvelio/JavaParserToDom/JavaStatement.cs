/*
 * Converts Java statement AST nodes into DOM statement graphs. ParseStatement picks a subclass by
 * runtime class or token type and calls its GetGraph. Each subclass creates its DOM node and first
 * runs the protected base GetGraph, which records the father. It then walks its children,
 * recursing through ParseStatement for nested statements and JavaExpression.Parse for expressions.
 * Conditions and expressions are registered with AddRootExpression under the DOM node type and
 * property name, and the branches of an if run inside block scopes that are opened before and
 * closed after each branch.
 */
using System;
using Belvelio.Dom;

namespace Belvelio.JavaParserToDom
{
    /// <summary>
    /// Statement base class, as in C#
    /// </summary>
    public class JavaStatement : JavaAST, Belvelio.ParserToDom.IStatement
    {
        /// <summary>
        /// Holds the father passed to the most recent protected GetGraph call on this node.
        /// </summary>
        private Belvelio.Dom.CSharpGraph _father = null;

        public JavaStatement(antlr.BaseAST tok)
            : base(tok)
        {
        }

        /// <summary>
        /// The base class has no DOM node of its own. Every subclass overrides this entry point to
        /// create its specific node and pass it to its typed overload.
        /// </summary>
        public override Belvelio.Dom.IGraph GetGraph(Belvelio.Dom.CSharpGraph father)
        {
            throw new System.MethodAccessException("Code should never call GetGraph() on Statement");
        }

        /// <summary>
        /// This shared first step of every typed GetGraph runs JavaAST's processing and stores the
        /// father. It always returns null, so callers return their own graph.
        /// </summary>
        protected virtual Belvelio.Dom.IGraph GetGraph(Belvelio.Dom.IGraph graph, Belvelio.Dom.CSharpGraph father)
        {
            base.GetGraph(graph, father);
            this._father = father;
            return null;
        }

        /// <summary>
        /// Returns null for null input and for any node whose class and token type match no branch.
        /// Each branch casts to the matching subclass, so a node carrying a listed token type must
        /// be of that class or the cast throws.
        /// </summary>
        public static Statement ParseStatement(JavaStatement tok, Belvelio.Dom.CSharpGraph father)
        {
            if (tok == null) return null;
            Statement stmt = null;
            // These class checks come before any token-type test, so a JavaForEachStmt or
            // JavaExprStmt takes its branch whatever its token type is.
            if (tok is JavaForEachStmt)
                stmt = (ForEachStmt)((JavaForEachStmt)tok).GetGraph(father);
            else if (tok.Type == JavaParserTokenTypes.LABELED_STAT)
                stmt = (LabeledStmt)((JavaLabeledStmt)tok).GetGraph(father);
            else if (tok is JavaExprStmt)
                stmt = (ExprStmt)((JavaExprStmt)tok).GetGraph(father);

            else if (tok.Type == JavaParserTokenTypes.VARIABLE_DEF)
                stmt = (VariableDeclStmt)((JavaVariableDeclStmt)tok).GetGraph(father);

            else if (tok.Type == JavaParserTokenTypes.FINAL)
                stmt = (ConstantDeclStmt)((JavaConstantDeclStmt)tok).GetGraph(father);



            else if (tok.Type == JavaParserTokenTypes.LITERAL_if)
                stmt = (IfStmt)((JavaIfStmt)tok).GetGraph(father);
            else if (tok.Type == JavaParserTokenTypes.LITERAL_switch)
                stmt = (SwitchStmt)((JavaSwitchStmt)tok).GetGraph(father);
            else if (tok.Type == JavaParserTokenTypes.LITERAL_for)
                stmt = (IterationStmt)((JavaIterationForStmt)tok).GetGraph(father);
            else if (tok.Type == JavaParserTokenTypes.LITERAL_while)
                stmt = (IterationStmt)((JavaIterationWhileStmt)tok).GetGraph(father);
            else if (tok.Type == JavaParserTokenTypes.LITERAL_do)
                stmt = (IterationStmt)((JavaIterationDoStmt)tok).GetGraph(father);

            else if (tok.Type == JavaParserTokenTypes.LITERAL_return)
                stmt = (ReturnStmt)((JavaReturnStmt)tok).GetGraph(father);
            else if (tok.Type == JavaParserTokenTypes.LITERAL_break)
                stmt = (BreakStmt)((JavaBreakStmt)tok).GetGraph(father);
            else if (tok.Type == JavaParserTokenTypes.LITERAL_continue)
                stmt = (ContinueStmt)((JavaContinueStmt)tok).GetGraph(father);
            else if (tok.Type == JavaParserTokenTypes.LITERAL_synchronized)
                stmt = (LockStmt)((JavaLockStmt)tok).GetGraph(father);
            else if (tok.Type == JavaParserTokenTypes.LITERAL_import)
                stmt = (UsingStmt)((JavaUsingStmt)tok).GetGraph(father);
            else if (tok.Type == JavaParserTokenTypes.LITERAL_try)
                stmt = (TryCatchFinallyStmt)((JavaTryCatchFinallyStmt)tok).GetGraph(father);

            else if (tok.Type == JavaParserTokenTypes.LITERAL_throw)
                stmt = (ThrowStmt)((JavaThrowStmt)tok).GetGraph(father);



            // The value is still null here when no branch matched, and callers such as
            // parseSection skip a null result.
            return stmt;
        }
    }


    /// <summary>
    /// A labeled statement allows a statement to be prefixed by a label.
    /// Labeled statements are permitted in blocks only.
    /// The scope of a label is the block in which the labeled statement
    /// is declared, including any nested blocks.
    /// </summary>
    public class JavaLabeledStmt : JavaStatement, Belvelio.ParserToDom.ILabeledStmt
    {
        public JavaLabeledStmt(antlr.BaseAST tok)
            : base(tok)
        {
        }

        public override Belvelio.Dom.IGraph GetGraph(Belvelio.Dom.CSharpGraph father)
        {
            LabeledStmt graph = new LabeledStmt();
            return GetGraph(graph, father);
        }

        /// <summary>
        /// The label comes from a JavaIdent child and the inner statement from a JavaStatement
        /// child, with the LabeledStmt as father of the inner statement. If there are several
        /// children of either kind, the last one wins.
        /// </summary>
        public Belvelio.Dom.LabeledStmt GetGraph(Belvelio.Dom.LabeledStmt graph, Belvelio.Dom.CSharpGraph father)
        {
            base.GetGraph(graph, father);
            for (JavaAST t1 = this.getFirstChild(); t1 != null; t1 = t1.getNextSibling())
            {
                if (t1 is JavaIdent)
                {
                    graph.Label = t1.getText();
                }
                else if (t1 is JavaStatement)
                {
                    graph.Statement = JavaStatement.ParseStatement((JavaStatement)t1, graph);
                }
            }
            return graph;
        }
    }

    public class JavaExprStmt : JavaStatement, Belvelio.ParserToDom.IExprStmt
    {
        public JavaExprStmt(antlr.BaseAST tok)
            : base(tok)
        {
        }

        public override Belvelio.Dom.IGraph GetGraph(Belvelio.Dom.CSharpGraph father)
        {
            ExprStmt graph = new ExprStmt();
            return GetGraph(graph, father);
        }

        /// <summary>
        /// Only the first child is examined. If it is a JavaExpression, it is parsed with this
        /// ExprStmt as its father.
        /// </summary>
        public Belvelio.Dom.ExprStmt GetGraph(Belvelio.Dom.ExprStmt graph, Belvelio.Dom.CSharpGraph father)
        {
            base.GetGraph(graph, father);
            JavaAST t = this.getFirstChild();
            if (t is JavaExpression)
            {
                graph.Expression = JavaExpression.Parse((JavaExpression)t, graph);
                AddRootExpression(graph.Expression, graph.GetType(), "Expression");
            }
            else
            {
                // When the first child is not an expression, Expression keeps whatever value the
                // ExprStmt already had, and it is still registered as the root expression.
                AddRootExpression(graph.Expression, graph.GetType(), "Expression");
            }
            return graph;
        }
    }

    /// <summary>
    /// A declaration-statement is like a local-variable-declaration
    /// statement but declares a local constant.
    /// </summary>
    public class JavaConstantDeclStmt : JavaStatement, Belvelio.ParserToDom.IConstantDeclStmt
    {
        public JavaConstantDeclStmt(antlr.BaseAST tok)
            : base(tok)
        {
        }

        public override Belvelio.Dom.IGraph GetGraph(Belvelio.Dom.CSharpGraph father)
        {
            ConstantDeclStmt graph = new ConstantDeclStmt();
            return GetGraph(graph, father);
        }

        /// <summary>
        /// A TYPE child sets the statement's Type. An IDENT or JavaQualIdent child is turned into a
        /// declarator, which is appended to Delcarators.
        /// </summary>
        public Belvelio.Dom.ConstantDeclStmt GetGraph(Belvelio.Dom.ConstantDeclStmt graph, Belvelio.Dom.CSharpGraph father)
        {
            base.GetGraph(graph, father);
            for (JavaAST t1 = this.getFirstChild(); t1 != null; t1 = t1.getNextSibling())
            {
                if (t1.Type == JavaParserTokenTypes.TYPE)
                {
                    graph.Type = (TypeRef)((JavaTypeRef)t1).GetGraph(graph);
                }
                else if (t1.Type == JavaParserTokenTypes.IDENT ||
                    t1 is JavaQualIdent)
                {
                    // Just one delcarator
                    JavaDeclarator d = new JavaDeclarator(t1._tok);
                    // The declarator wraps the same underlying token as the child, so the child's
                    // own subtree is read as the declarator.
                    d.GetGraph(graph.Delcarators, graph);
                }
            }
            // The type is copied after the loop, so it reaches every declarator even if the TYPE
            // child comes after an identifier.
            foreach (Declarator d in graph.Delcarators)
                d.Definition.Type = graph.Type;
            return graph;
        }
    }

    /// <summary>
    /// A local-variable-declaration statement declares one or more local
    /// variables. These are described as follows:
    ///      * An implicitly typed local variable declaration declares a
    ///        local variable of a given name and initializes that variable
    ///        with the value of some expression. The type of the local
    ///        variable is taken from the type of the initializing expression.
    ///        A local variable declaration that specifies the type explicitly
    ///        lists the type followed by one or more declarators, each giving
    ///        the name (identifier) of a newly declared variable.
    ///      * A declarator introducing a local variable with the given name
    ///        and optional variable initializer.
    /// </summary>
    public class JavaVariableDeclStmt : JavaStatement, Belvelio.ParserToDom.IVariableDeclStmt
    {
        public JavaVariableDeclStmt(antlr.BaseAST tok)
            : base(tok) { }

        public override Belvelio.Dom.IGraph GetGraph(Belvelio.Dom.CSharpGraph father)
        {
            VariableDeclStmt graph = new VariableDeclStmt();
            return GetGraph(graph, father);
        }

        /// <summary>
        /// Each IDENT child starts a new declarator. For "int i, j;", the TYPE child and two IDENT
        /// children give two declarators, and the loop after them gives both the type int.
        /// </summary>
        public Belvelio.Dom.VariableDeclStmt GetGraph(Belvelio.Dom.VariableDeclStmt graph, Belvelio.Dom.CSharpGraph father)
        {
            base.GetGraph(graph, father);
            for (JavaAST t1 = this.getFirstChild(); t1 != null; t1 = t1.getNextSibling())
            {
                if (t1.Type == JavaParserTokenTypes.TYPE)
                {
                    graph.Type = (TypeRef)((JavaTypeRef)t1).GetGraph(graph);
                }
                else if (t1.Type == JavaParserTokenTypes.IDENT)
                {
                    // New delcarator
                    JavaDeclarator d = new JavaDeclarator(t1._tok);
                    d.GetGraph(graph.Delcarators, graph);
                }
            }
            // Deal with the scenario "int i,j;", where both delcarators receive the same type
            foreach (Declarator d in graph.Delcarators)
                d.Definition.Type = graph.Type;
            return graph;
        }
    }

    /// <summary>
    /// An if-statement selects a statement for execution based
    /// upon the value of a Boolean expression.
    /// </summary>
    public class JavaIfStmt : JavaStatement, Belvelio.ParserToDom.IIfStmt
    {
        public JavaIfStmt(antlr.BaseAST tok)
            : base(tok)
        {
        }

        public override Belvelio.Dom.IGraph GetGraph(Belvelio.Dom.CSharpGraph father)
        {
            IfStmt graph = new IfStmt();
            return GetGraph(graph, father);
        }

        /// <summary>
        /// The children are read in order: the condition, then the true branch, then an optional
        /// else branch. The first child is cast to JavaExpression without a check.
        /// </summary>
        public Belvelio.Dom.IfStmt GetGraph(Belvelio.Dom.IfStmt graph, Belvelio.Dom.CSharpGraph father)
        {
            base.GetGraph(graph, father);
            JavaAST t1 = this.getFirstChild();
            if (t1 != null)
            {
                // Firstly, the condition
                graph.Condition = JavaExpression.Parse((JavaExpression)t1, graph);
                // t1 now points at the true branch and may be null, which parseSection treats as
                // no statements.
                t1 = t1.getNextSibling();
                // Then, the TRUE section
                graph = parseSection(graph, t1, true);
                // Maybe we have a FALSE section
                if (t1 != null)
                {
                    // The sibling after the true branch is the else branch. When it is null,
                    // parseSection leaves FalseStatements untouched.
                    t1 = t1.getNextSibling();
                    graph = parseSection(graph, t1, false);
                }
            }
            // The condition is registered even when there were no children, in which case it is
            // whatever Condition the graph already held.
            AddRootExpression(graph.Condition, graph.GetType(), "Condition");
            return graph;
        }

        /// <summary>
        /// Appends the branch to TrueStatements or FalseStatements and returns the same graph. A
        /// single statement goes through ParseStatement, an SLIST block through JavaStatements, and
        /// a bare EXPR is wrapped into an ExprStmt. Each case runs inside its own block scope,
        /// which is opened before and closed after.
        /// </summary>
        private IfStmt parseSection(IfStmt graph, JavaAST tok, bool trueSection)
        {
            if (tok != null)
            {
                // Is the parse token a statement?
                if (tok is JavaStatement && tok.Type != JavaParserTokenTypes.SLIST && tok.Type != JavaParserTokenTypes.EXPR)
                {
                    OpenBlockScope();

                    // A null result from ParseStatement is dropped, but the scope is still closed.
                    Statement stmt = JavaStatement.ParseStatement((JavaStatement)tok, graph);
                    if (stmt != null)
                    {
                        if (trueSection)
                            graph.TrueStatements.Add(stmt);
                        else
                            graph.FalseStatements.Add(stmt);
                    }
                    CloseScope();
                }
                // Is it a statement block?
                if (tok.Type == JavaParserTokenTypes.SLIST)
                {
                    OpenBlockScope();
                    if (trueSection)
                        ((JavaStatements)tok).GetGraph(graph.TrueStatements, graph);
                    else
                        ((JavaStatements)tok).GetGraph(graph.FalseStatements, graph);
                    CloseScope();
                }
                // Maybe it is EXPR tokentype
                else if (tok.Type == JavaParserTokenTypes.EXPR)
                {
                    OpenBlockScope();
                    ExprStmt expr = new ExprStmt();
                    // The same underlying token is wrapped in a JavaExprStmt so the ExprStmt
                    // conversion can be reused, with the IfStmt as father of the new ExprStmt.
                    JavaExprStmt j_expr = new JavaExprStmt(tok._tok);
                    j_expr.GetGraph(expr, graph);
                    if (trueSection)
                        graph.TrueStatements.Add(expr);
                    else
                        graph.FalseStatements.Add(expr);
                    CloseScope();
                }
            }
            return graph;
        }
    }

    public class JavaSwitchStmt : JavaStatement, Belvelio.ParserToDom.ISwitchStmt
    {
        public JavaSwitchStmt(antlr.BaseAST tok)
            : base(tok)
        {
        }

        public override Belvelio.Dom.IGraph GetGraph(Belvelio.Dom.CSharpGraph father)
        {
            SwitchStmt graph = new SwitchStmt();
            return GetGraph(graph, father);
        }

        /// <summary>
        /// The first child becomes the condition only if its type is EXPR; otherwise Condition is
        /// left unset. The sections are then built by a separate JavaSwitchSections node.
        /// </summary>
        public Belvelio.Dom.SwitchStmt GetGraph(Belvelio.Dom.SwitchStmt graph, Belvelio.Dom.CSharpGraph father)
        {
            base.GetGraph(graph, father);
            JavaAST t1 = this.getFirstChild();
            if (t1 != null)
            {
                // Firstly, the condition
                if (t1.Type == JavaParserTokenTypes.EXPR)
                {
                    graph.Condition = JavaExpression.Parse((JavaExpression)t1, graph);
                }
                // The helper wraps this node's own token, so it sees the same children, condition
                // included. It receives the SwitchStmt together with the outer father, not the
                // switch as father.
                JavaSwitchSections j_sections = new JavaSwitchSections(_tok);
                j_sections.GetGraph(graph, father);
            }
            // As in the if statement, the condition is registered even when no EXPR child set it.
            AddRootExpression(graph.Condition, graph.GetType(), "Condition");
            return graph;
        }
    }
}
