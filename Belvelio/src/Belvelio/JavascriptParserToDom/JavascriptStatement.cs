/*
 * Converts JavaScript statement nodes into statement graph objects. ParseStatement is the entry
 * point: it picks the node class by runtime type or token type and calls that class's GetGraph,
 * which creates the matching graph and fills it from the node's children, calling back into
 * ParseStatement for nested statements. Each concrete GetGraph first calls the protected base
 * overload, which stores the father, so the parent link exists before any children are parsed.
 * Branch and loop bodies are parsed between OpenBlockScope and CloseScope, and conditions and
 * tests are registered as root expressions once their graph is built.
 */
using System;

using Belvelio.Dom;
using Belvelio.ParserToDom;
using antlr;

namespace Belvelio.JavascriptParserToDom
{
    public class JavascriptStatement : JavascriptAST, IStatement
    {
        /// <summary>
        /// Set by the protected GetGraph overload to the father passed in on the latest conversion
        /// of this node.
        /// </summary>
        private CSharpGraph _father;

        public JavascriptStatement(BaseAST tok) : base(tok) { }

        /// <summary>
        /// The base statement node has no graph type of its own, so this always throws; concrete
        /// statements are converted through ParseStatement or a subclass override.
        /// </summary>
        public override IGraph GetGraph(CSharpGraph father)
        {
            throw new MethodAccessException("Code should never call GetGraph() on Statement");
        }

        /// <summary>
        /// Common first step for subclasses: it runs the AST-level setup and stores the father. It
        /// returns null, so callers keep their own graph reference instead of using the result.
        /// </summary>
        protected virtual IGraph GetGraph(IGraph graph, CSharpGraph father)
        {
            base.GetGraph(graph, father);
            _father = father;

            return null;
        }

        /// <summary>
        /// Checks the node class for foreach, expression and labeled statements first, then the
        /// token type for the remaining kinds, and casts each result to the expected graph type. A
        /// null node, or one that matches no branch, yields null.
        /// </summary>
        public static Statement ParseStatement(JavascriptStatement tok, CSharpGraph father)
        {
            if (tok == null)
                return null;

            Statement result = null;

            if (tok is JavascriptForEachStmt)
                result = (ForEachStmt)((JavascriptForEachStmt)tok).GetGraph(father);
            else if (tok is JavascriptExprStmt)
                result = (ExprStmt)((JavascriptExprStmt)tok).GetGraph(father);
            else if (tok is JavascriptLabeledStmt)
                result = (LabeledStmt)((JavascriptLabeledStmt)tok).GetGraph(father);
            else if (tok.Type == JavascriptTokenTypes.VarDecl_ES6)
                result = (VariableDeclStmt)((JavascriptVariableDeclStmt)tok).GetGraph(father);
            else if (tok.Type == JavascriptTokenTypes.ConstDecl)
                result = (ConstantDeclStmt)((JavascriptConstantDeclStmt)tok).GetGraph(father);
            else if (tok.Type == JavascriptTokenTypes.IfStmt)
                result = (IfStmt)((JavascriptIfStmt)tok).GetGraph(father);
            else if (tok.Type == JavascriptTokenTypes.SwitchStmt)
                result = (SwitchStmt)((JavascriptSwitchStmt)tok).GetGraph(father);
            else if (tok.Type == JavascriptTokenTypes.ForStmt)
                result = (IterationStmt)((JavascriptIterationForStmt)tok).GetGraph(father);
            else if (tok.Type == JavascriptTokenTypes.WhileStmt)
                result = (IterationStmt)((JavascriptIterationWhileStmt)tok).GetGraph(father);
            else if (tok.Type == JavascriptTokenTypes.DoWhileStmt)
                result = (IterationStmt)((JavascriptIterationDoStmt)tok).GetGraph(father);
            else if (tok.Type == JavascriptTokenTypes.ReturnStmt)
                result = (ReturnStmt)((JavascriptReturnStmt)tok).GetGraph(father);
            else if (tok.Type == JavascriptTokenTypes.BreakStmt)
                result = (BreakStmt)((JavascriptBreakStmt)tok).GetGraph(father);
            else if (tok.Type == JavascriptTokenTypes.ContinueStmt)
                result = (ContinueStmt)((JavascriptContinueStmt)tok).GetGraph(father);

            return result;
        }
    }

    public class JavascriptLabeledStmt : JavascriptStatement, ILabeledStmt
    {
        public JavascriptLabeledStmt(BaseAST tok) : base(tok) { }
        public override IGraph GetGraph(CSharpGraph father)
        {
            LabeledStmt graph = new LabeledStmt();
            return GetGraph(graph, father);
        }

        /// <summary>
        /// Takes the label from an identifier child and parses the inner statement with the labeled
        /// graph as its father.
        /// </summary>
        public LabeledStmt GetGraph(LabeledStmt graph, CSharpGraph father)
        {
            base.GetGraph(graph, father);

            for (JavascriptAST i = getFirstChild(); i != null; i = i.getNextSibling())
            {
                if (i is JavascriptIdent)
                    graph.Label = i.getText();
                else if (i is JavascriptStatement)
                    graph.Statement = JavascriptStatement.ParseStatement((JavascriptStatement)i, graph);
            }

            return graph;
        }
    }

    public class JavascriptExprStmt : JavascriptStatement, IExprStmt
    {
        public JavascriptExprStmt(BaseAST tok) : base(tok) { }

        public override IGraph GetGraph(CSharpGraph father)
        {
            ExprStmt graph = new ExprStmt();
            return GetGraph(graph, father);
        }

        /// <summary>
        /// Only the first child is examined. When it is not an expression node, this method does
        /// not set Expression, but the value is still passed to AddRootExpression.
        /// </summary>
        public ExprStmt GetGraph(ExprStmt graph, CSharpGraph father)
        {
            base.GetGraph(graph, father);

            JavascriptAST tok = getFirstChild();
            if (tok is JavascriptExpression)
                graph.Expression = JavascriptExpression.Parse((JavascriptExpression)tok, graph);
            AddRootExpression(graph.Expression, graph.GetType(), "Expression");

            return graph;
        }
    }

    public class JavascriptVariableDeclStmt : JavascriptStatement, IVariableDeclStmt
    {
        public JavascriptVariableDeclStmt(BaseAST tok) : base(tok) { }

        public override IGraph GetGraph(CSharpGraph father)
        {
            VariableDeclStmt graph = new VariableDeclStmt();
            return GetGraph(graph, father);
        }

        /// <summary>
        /// Scans children in order: a TypeRef child sets the declared type, and each Ident child
        /// becomes a declarator in Delcarators. The declared type is then copied onto every
        /// declarator's definition.
        /// </summary>
        public VariableDeclStmt GetGraph(VariableDeclStmt graph, CSharpGraph father)
        {
            base.GetGraph(graph, father);

            for (JavascriptAST i = getFirstChild(); i != null; i = i.getNextSibling())
            {
                if (i.Type == JavascriptTokenTypes.TypeRef)
                    graph.Type = (TypeRef)((JavascriptTypeRef)i).GetGraph(graph);
                else if (i.Type == JavascriptTokenTypes.Ident)
                {
                    // A new declarator node wraps the identifier's underlying token so the
                    // declarator conversion can run on it.
                    JavascriptDeclarator tmp = new JavascriptDeclarator(i._tok);
                    tmp.GetGraph(graph.Delcarators, graph);
                }
            }

            // Done after the loop because a TypeRef child may come after the identifiers.
            foreach (Declarator tmp in graph.Delcarators)
                tmp.Definition.Type = graph.Type;

            return graph;
        }
    }

    public class JavascriptConstantDeclStmt : JavascriptStatement, IConstantDeclStmt
    {
        public JavascriptConstantDeclStmt(BaseAST tok) : base(tok) { }
        public override IGraph GetGraph(CSharpGraph father)
        {
            ConstantDeclStmt graph = new ConstantDeclStmt();
            return GetGraph(graph, father);
        }

        /// <summary>
        /// Same flow as the variable form, except that qualified identifiers are also accepted as
        /// declarator names.
        /// </summary>
        public ConstantDeclStmt GetGraph(ConstantDeclStmt graph, CSharpGraph father)
        {
            base.GetGraph(graph, father);

            for (JavascriptAST i = getFirstChild(); i != null; i = i.getNextSibling())
            {
                if (i.Type == JavascriptTokenTypes.TypeRef)
                    graph.Type = (TypeRef)((JavascriptTypeRef)i).GetGraph(graph);
                else if (i.Type == JavascriptTokenTypes.Ident || i is JavascriptQualIdent)
                {
                    JavascriptDeclarator tmp = new JavascriptDeclarator(i._tok);
                    tmp.GetGraph(graph.Delcarators, graph);
                }
            }

            foreach (Declarator tmp in graph.Delcarators)
                tmp.Definition.Type = graph.Type;

            return graph;
        }
    }

    public class JavascriptIfStmt : JavascriptStatement, IIfStmt
    {
        public JavascriptIfStmt(BaseAST tok) : base(tok) { }

        public override IGraph GetGraph(CSharpGraph father)
        {
            IfStmt graph = new IfStmt();
            return GetGraph(graph, father);
        }

        /// <summary>
        /// Reads the condition from the first child, the true branch from the next sibling, and an
        /// optional false branch from the sibling after that. The condition is registered as a root
        /// expression even when the node has no children.
        /// </summary>
        public IfStmt GetGraph(IfStmt graph, CSharpGraph father)
        {
            base.GetGraph(graph, father);

            JavascriptAST tok = getFirstChild();
            if (tok != null)
            {
                graph.Condition = JavascriptExpression.Parse((JavascriptExpression)tok, graph);
                // tok now points at the true branch, and its next sibling, if there is one, is the
                // else branch.
                tok = tok.getNextSibling();

                graph = parseSection(graph, tok, true);
                if (tok != null)
                {
                    tok = tok.getNextSibling();
                    graph = parseSection(graph, tok, false);
                }
            }

            AddRootExpression(graph.Condition, graph.GetType(), "Condition");
            return graph;
        }

        /// <summary>
        /// Adds one branch to the true or false list and returns the same graph. A statement node
        /// is parsed through ParseStatement, and a null result is dropped. A Block token is
        /// expanded into the list through JavascriptStatements, and a bare Expression token is
        /// wrapped as a single ExprStmt. Each case opens and closes its own block scope, so names
        /// declared in the branch stay local to it.
        /// </summary>
        private IfStmt parseSection(IfStmt graph, JavascriptAST tok, bool trueSection)
        {
            if (tok == null)
                return graph;
            else if (tok is JavascriptStatement)
            {
                OpenBlockScope();
                Statement stmt = JavascriptStatement.ParseStatement((JavascriptStatement)tok, graph);
                if (stmt != null)
                {
                    if (trueSection)
                        graph.TrueStatements.Add(stmt);
                    else
                        graph.FalseStatements.Add(stmt);
                }
                CloseScope();
            }

            if (tok.Type == JavascriptTokenTypes.Block)
            {
                OpenBlockScope();
                if (trueSection)
                    ((JavascriptStatements)tok).GetGraph(graph.TrueStatements, graph);
                else
                    ((JavascriptStatements)tok).GetGraph(graph.FalseStatements, graph);
                CloseScope();
            }
            else if (tok.Type == JavascriptTokenTypes.Expression)
            {
                OpenBlockScope();
                ExprStmt stmt = new ExprStmt();
                // Wraps the expression's token in a new expression-statement node so the usual
                // ExprStmt conversion applies, including root-expression registration.
                JavascriptExprStmt jsStmt = new JavascriptExprStmt(tok._tok);
                jsStmt.GetGraph(stmt, graph);
                if (trueSection)
                    graph.TrueStatements.Add(stmt);
                else
                    graph.FalseStatements.Add(stmt);
                CloseScope();
            }
            return graph;
        }
    }

    public class JavascriptSwitchStmt : JavascriptStatement, ISwitchStmt
    {
        public JavascriptSwitchStmt(BaseAST tok) : base(tok) { }

        public override IGraph GetGraph(CSharpGraph father)
        {
            SwitchStmt graph = new SwitchStmt();
            return GetGraph(graph, father);
        }

        /// <summary>
        /// Parses the condition when the first child is an expression, then hands the sections to
        /// JavaSwitchSections. That helper is passed the outer father, not the switch graph.
        /// </summary>
        public SwitchStmt GetGraph(SwitchStmt graph, CSharpGraph father)
        {
            base.GetGraph(graph, father);

            JavascriptAST tok = getFirstChild();
            if (tok != null)
            {
                if (tok.Type == JavascriptTokenTypes.Expression)
                    graph.Condition = JavascriptExpression.Parse((JavascriptExpression)tok, graph);

                // Built over this node's own token, so the helper walks the same children as this
                // method.
                JavaSwitchSections switchSections = new JavaSwitchSections(_tok);
                switchSections.GetGraph(graph, father);
            }

            AddRootExpression(graph.Condition, graph.GetType(), "Condition");

            return graph;
        }
    }

    public class JavaSwitchSections : JavascriptAST, ISwitchSections
    {
        public JavaSwitchSections(BaseAST tok) : base(tok) { }

        public SwitchStmt GetGraph(SwitchStmt graph, CSharpGraph father)
        {
            for (JavascriptAST tok = getFirstChild(); tok != null; tok = tok.getNextSibling())
            {
                if (tok.Type == JavascriptTokenTypes.CaseStmt)
                {
                    for (JavascriptAST caseToken = tok.getFirstChild(); caseToken != null; caseToken = caseToken.getNextSibling())
                    {

                    }
                }
            }

            return graph;
        }

        private Case GetCaseGraph(JavascriptAST tok, CSharpGraph father, Case graph)
        {
            base.GetGraph(graph, father);
            OpenBlockScope();

            // Locate the statements of this section (may not exist)
            for (; tok != null; tok = tok.getNextSibling())
            {
                // Only Block siblings add statements to the case; other siblings are passed over.
                if (tok.Type == JavascriptTokenTypes.Block)
                    ((JavascriptStatements)tok).GetGraph(graph.Statements, graph);
            }

            CloseScope();

            AddRootExpression(graph.Condition, graph.GetType(), "Condition");
            return graph;
        }
    }

    public class JavascriptIterationForStmt : JavascriptStatement, IIterationStmt
    {
        public JavascriptIterationForStmt(BaseAST tok) : base(tok) { }

        public override IGraph GetGraph(CSharpGraph father)
        {
            IterationStmt graph = new IterationStmt();
            return GetGraph(graph, father);
        }

        /// <summary>
        /// Opens the scope before anything else so variables declared in the initializer are
        /// visible to the test, the increment and the body. Children are matched by token type:
        /// ForInit and ForIncr fill their lists, a Block fills the body, an ExpressionSub becomes
        /// the test, and a bare Expression is added to the body as one ExprStmt.
        /// </summary>
        public IterationStmt GetGraph(IterationStmt graph, CSharpGraph father)
        {
            OpenBlockScope();
            base.GetGraph(graph, father);
            graph.IterationType = IterationType.For;

            for (JavascriptAST tok = getFirstChild(); tok != null; tok = tok.getNextSibling())
            {
                if (tok.Type == JavascriptTokenTypes.ForInit)
                    ((JavascriptStatements)tok).GetGraph(graph.Init, graph);
                else if (tok.Type == JavascriptTokenTypes.ForIncr)
                    ((JavascriptStatements)tok).GetGraph(graph.Increment, graph);
                else if (tok.Type == JavascriptTokenTypes.Block)
                    ((JavascriptStatements)tok).GetGraph(graph.Statements, graph);
                else if (tok.Type == JavascriptTokenTypes.ExpressionSub)
                    graph.Test = JavascriptExpression.Parse(new JavascriptExpression(tok._tok), graph);
                else if (tok.Type == JavascriptTokenTypes.Expression)
                {
                    ExprStmt expr = new ExprStmt();
                    JavascriptExprStmt jsExpr = new JavascriptExprStmt(tok._tok);
                    jsExpr.GetGraph(expr, graph);
                    graph.Statements.Add(expr);
                }
            }

            // Closed only after every child has been parsed, so the loop's own declarations stay
            // in scope for all parts of the loop.
            CloseScope();

            AddRootExpression(graph.Test, graph.GetType(), "Test");
            return graph;
        }
    }
}
