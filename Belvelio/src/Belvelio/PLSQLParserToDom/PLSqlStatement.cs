using System;
using QWhale.Syntax;
using Belvelio.Dom;
using Belvelio.ParserToDom;

namespace Belvelio.PLSQLParserToDom
{
    /// <summary>
    /// Base for the statement nodes of the PL/SQL tree. Each subclass overrides GetGraph(father) to
    /// create its own DOM statement and fill it from the node's children. ParseStatement chooses
    /// which subclass handles a given node.
    /// </summary>
    public class PLSqlStatement : PLSqlAST, IStatement
    {
        /// <summary>
        /// Holds the parent graph from the most recent call to the protected GetGraph overload.
        /// </summary>
        private CSharpGraph _father;

        public PLSqlStatement(antlr.BaseAST tok) : base (tok) { }

        /// <summary>
        /// The base class has no DOM statement of its own, so this throws MethodAccessException.
        /// Statement nodes must be turned into graphs through a subclass override or through
        /// ParseStatement.
        /// </summary>
        public override Belvelio.Dom.IGraph GetGraph(CSharpGraph father)
        {
            throw new MethodAccessException("Code should never call GetGraph() on Statement");
        }

        /// <summary>
        /// Runs the shared PLSqlAST setup for the graph and records father in _father. It returns
        /// null, so callers ignore the result and return their own typed graph.
        /// </summary>
        protected virtual Belvelio.Dom.IGraph GetGraph(Belvelio.Dom.IGraph graph, CSharpGraph father)
        {
            base.GetGraph(graph, father);
            _father = father;
            return null;
        }

        /// <summary>
        /// Returns null for a null node, and also for a node that matches none of the tests below,
        /// so callers must check the result. The Type tests assume the node object was built as the
        /// matching subclass. For example, a node with Type IF_STMT that is not a PLSqlIfStmt makes
        /// the cast throw InvalidCastException.
        /// </summary>
        public static Statement ParseStatement(PLSqlStatement tok, CSharpGraph father)
        {
            if (tok == null)
                return null;

            Statement stmt = null;
            // For-each and expression statements are recognised by class, not by token type.
            // Because tests run in order, a for-each node is caught here before any Type check.
            if (tok is PLSqlForEachStmt) {
                // Virtual dispatch reaches the PLSqlForEachStmt override. The cast only narrows
                // the returned graph.
                stmt = (ForEachStmt)tok.GetGraph(father);
            }
            else if (tok.Type == PLSQLTokenTypes.LABELED_STMT){
                stmt = (LabeledStmt)((PLSqlLabeledStmt) tok).GetGraph(father);
            }
            else if (tok is PLSqlExprStmt) {
                stmt = (ExprStmt)((PLSqlExprStmt) tok).GetGraph(father);
            }
            else if (tok.Type == PLSQLTokenTypes.VARIABLE_DECL_STMT) {
                stmt = (VariableDeclStmt)((PLSqlVariableDeclStmt) tok).GetGraph(father);
            }
            else if (tok.Type == PLSQLTokenTypes.CONST_DECL_STMT) {
                stmt = (ConstantDeclStmt)((PLSqlConstantDeclStmt) tok).GetGraph(father);
            }
            else if (tok.Type == PLSQLTokenTypes.IF_STMT) {
                stmt = (IfStmt)((PLSqlIfStmt) tok).GetGraph(father);
            }
            else if (tok.Type == PLSQLTokenTypes.ITER_FOR_STMT) {
                stmt = (IterationStmt)((PLSqlIterationForStmt) tok).GetGraph(father);
            }
            else if (tok.Type == PLSQLTokenTypes.ITER_WHILE_STMT) {
                stmt = (IterationStmt)((PLSqlIterationWhileStmt)tok).GetGraph(father);
            }
            else if (tok.Type == PLSQLTokenTypes.ITER_DO_STMT) {
                stmt = (IterationStmt)((PLSqlIterationDoStmt)tok).GetGraph(father);
            }
            else if (tok.Type == PLSQLTokenTypes.RETURN_STMT) {
                stmt = (ReturnStmt)((PLSqlReturnStmt)tok).GetGraph(father);
            }
            else if (tok.Type == PLSQLTokenTypes.TRY_CATCH_STMT)
            {
                stmt = (TryCatchFinallyStmt)((PLSqlTryCatchFinallyStmt)tok).GetGraph(father);
            }
            else if (tok.Type == PLSQLTokenTypes.TRHOW_STMT) {
                stmt = (ThrowStmt)((PLSqlThrowStmt)tok).GetGraph(father);
            }

            return stmt;
        }
    }

    /// <summary>
    /// Builds a LabeledStmt from an identifier child, which becomes the label, and a statement
    /// child, which becomes the inner statement.
    /// </summary>
    public class PLSqlLabeledStmt : PLSqlStatement, ILabeledStmt
    {
        public PLSqlLabeledStmt(antlr.BaseAST tok) : base(tok) { }

        public override Belvelio.Dom.IGraph GetGraph(CSharpGraph father)
        {
            LabeledStmt graph = new LabeledStmt();
            return GetGraph(graph, father);
        }

        /// <summary>
        /// This typed overload fills a graph the caller has already created; the public override
        /// creates one and delegates here.
        /// </summary>
        public LabeledStmt GetGraph(LabeledStmt graph, CSharpGraph father)
        {
            base.GetGraph(graph, father);
            
            // Children are scanned in any order. If there are several identifiers or statements,
            // the last one wins, because each match overwrites the earlier value.
            for (PLSqlAST tok = getFirstChild(); tok != null; tok = tok.getNextSibling()) {
                if (tok is PLSqlIdent)
                    graph.Label = tok.getText();
                else if (tok is PLSqlStatement)
                    graph.Statement = PLSqlStatement.ParseStatement((PLSqlStatement) tok, graph);
            }

            return graph;
        }
    }

    /// <summary>
    /// Wraps a single expression as a statement. Besides ParseStatement, the if, for, while and do
    /// builders use it to turn a bare NIL_EXPR body into an ExprStmt.
    /// </summary>
    public class PLSqlExprStmt : PLSqlStatement, IExprStmt
    {
        public PLSqlExprStmt(antlr.BaseAST tok) : base (tok) { }

        public override Belvelio.Dom.IGraph GetGraph(CSharpGraph father)
        {
            ExprStmt graph = new ExprStmt();
            return GetGraph(graph, father);
        }

        public ExprStmt GetGraph(ExprStmt graph, CSharpGraph father)
        {
            base.GetGraph(graph, father);

            // Only the first child is considered; any other children are ignored.
            PLSqlAST tok = getFirstChild();

            // If the first child is missing or is not an expression, graph.Expression keeps
            // whatever value it already had. AddRootExpression below is still called with that
            // value.
            if (tok is PLSqlExpression) {
                graph.Expression = PLSqlExpression.Parse((PLSqlExpression) tok, graph);	
            }
            // The string literal matches the name of the property assigned just above and is
            // passed together with the graph's runtime type.
            AddRootExpression(graph.Expression, graph.GetType(), "Expression");

            return graph;
        }
    }

    /// <summary>
    /// Builds a variable declaration from an ELEMENT_TYPE_REF child, which sets the shared type,
    /// and any number of DECLARATOR children, each appended to graph.Delcarators.
    /// </summary>
    public class PLSqlVariableDeclStmt : PLSqlStatement, IVariableDeclStmt
	{
		public PLSqlVariableDeclStmt(antlr.BaseAST tok) : base (tok) { }

        public override Belvelio.Dom.IGraph GetGraph(CSharpGraph father)
        {
            VariableDeclStmt graph = new VariableDeclStmt();
            return GetGraph(graph, father);
        }

        public VariableDeclStmt GetGraph(VariableDeclStmt graph, CSharpGraph father)
        {
            base.GetGraph(graph, father);
			
            for (PLSqlAST tok = getFirstChild(); tok !=null; tok = tok.getNextSibling()) {
                if (tok.Type == PLSQLTokenTypes.ELEMENT_TYPE_REF) {
                    graph.Type = (TypeRef)((PLSqlTypeRef) tok).GetGraph(graph);
                }
                else if (tok.Type == PLSQLTokenTypes.DECLARATOR) {
                    // The child node may not be a PLSqlDeclarator instance, so a new
                    // PLSqlDeclarator is built over the same underlying token. It appends its
                    // result into the list it is given.
                    PLSqlDeclarator declarator = new PLSqlDeclarator(tok._tok);
                    declarator.GetGraph(graph.Delcarators, graph);
                }
            }

            // The type is copied only after the loop, so every declarator gets it even if the type
            // child comes after the declarators. For example, in the child order DECLARATOR,
            // DECLARATOR, ELEMENT_TYPE_REF, both definitions still receive the TypeRef. With no
            // type child, graph.Type is copied unchanged.
            foreach (Declarator d in graph.Delcarators)
                d.Definition.Type = graph.Type;

            return graph;
        }
    }

    /// <summary>
    /// Same pattern as the variable declaration, except that a bare qualified identifier child is
    /// also accepted as a declarator.
    /// </summary>
    public class PLSqlConstantDeclStmt : PLSqlStatement, IConstantDeclStmt
    {
        public PLSqlConstantDeclStmt(antlr.BaseAST tok) : base (tok) { }

        public override Belvelio.Dom.IGraph GetGraph(CSharpGraph father)
        {
            ConstantDeclStmt graph = new ConstantDeclStmt();
            return GetGraph(graph, father);
        }

        public ConstantDeclStmt GetGraph(ConstantDeclStmt graph, CSharpGraph father)
        {
            base.GetGraph(graph, father);

            for (PLSqlAST tok = getFirstChild(); tok != null; tok = tok.getNextSibling())
            {
                if (tok.Type == PLSQLTokenTypes.ELEMENT_TYPE_REF)
                {
                    graph.Type = (TypeRef)((PLSqlTypeRef)tok).GetGraph(graph);
                }
                else if (tok.Type == PLSQLTokenTypes.DECLARATOR || tok is PLSqlQualIdent) {
                    PLSqlDeclarator declarator = new PLSqlDeclarator(tok._tok);
                    declarator.GetGraph(graph.Delcarators, graph);
                }

            }

            foreach (Declarator d in graph.Delcarators)
                d.Definition.Type = graph.Type;

            return graph;
        }
    }


    /// <summary>
    /// Builds an IfStmt from up to three children in fixed order: the condition, the true section
    /// and an optional false section.
    /// </summary>
    public class PLSqlIfStmt : PLSqlStatement, IIfStmt
    {
        public PLSqlIfStmt(antlr.BaseAST tok) : base (tok) { }

        public override Belvelio.Dom.IGraph GetGraph(CSharpGraph father)
        {
            IfStmt graph = new IfStmt();
            return GetGraph(graph, father);
        }

        public IfStmt GetGraph(IfStmt graph, CSharpGraph father)
        {
            base.GetGraph(graph, father);
            PLSqlAST tok = getFirstChild();

            if (tok != null) {
                // The first child is cast to PLSqlExpression without a check, so a non-expression
                // first child throws InvalidCastException.
                graph.Condition = PLSqlExpression.Parse((PLSqlExpression)tok, graph);
                tok = tok.getNextSibling();
                graph = parseSection(graph, tok, true);

                // tok is now the true-section node. For the children [cond, stmtlist], the true
                // list is filled, the next sibling is null, and the second parseSection call
                // returns at once with no false statements.
                if (tok != null) {
                    tok = tok.getNextSibling();
                    graph = parseSection(graph, tok, false);
                }
            }

            AddRootExpression(graph.Condition, graph.GetType(), "Condition");

            return graph;
        }


        /// <summary>
        /// Adds one section's statements to either TrueStatements or FalseStatements. A section may
        /// be a single statement node, a STMT_LIST or a bare NIL_EXPR. Each case is wrapped in
        /// OpenBlockScope and CloseScope, so declarations made inside a branch are scoped to that
        /// branch.
        /// </summary>
        private IfStmt parseSection(IfStmt graph, PLSqlAST tok, bool trueSection)
        {
            if (tok == null) 
                return graph;

            if (tok is PLSqlStatement) {
                OpenBlockScope();
                Statement stmt = PLSqlStatement.ParseStatement((PLSqlStatement) tok, graph);
                // ParseStatement returns null for node kinds it does not handle; such a node adds
                // nothing to the branch.
                if (stmt != null) {
                    if (trueSection) graph.TrueStatements.Add(stmt);
                    else graph.FalseStatements.Add(stmt);
                }
                CloseScope();
            }

            // The class test above and these Type tests are separate checks, not one else-if
            // chain.
            if (tok.Type == PLSQLTokenTypes.STMT_LIST) {
                OpenBlockScope();
                if (trueSection) ((PLSqlStatements) tok).GetGraph(graph.TrueStatements, graph);
                else ((PLSqlStatements) tok).GetGraph(graph.FalseStatements, graph);
                CloseScope();
            }
            else if (tok.Type == PLSQLTokenTypes.NIL_EXPR) {
                // A bare expression body is wrapped in an ExprStmt through a temporary
                // PLSqlExprStmt over the same token, so the branch lists hold only statements.
                OpenBlockScope();
                ExprStmt exprStmt = new ExprStmt();
                PLSqlExprStmt exprAST = new PLSqlExprStmt(tok._tok);
                exprAST.GetGraph(exprStmt, graph);
                if (trueSection) graph.TrueStatements.Add(exprStmt);
                else graph.FalseStatements.Add(exprStmt);
                CloseScope();
            }

            return graph;
        }
    }


    /// <summary>
    /// Builds a SwitchStmt. The condition is read only when the first child is a NIL_EXPR, and the
    /// sections are then read through a PLSqlSwitchSections built over this switch's own token.
    /// </summary>
    public class PLSqlSwitchStmt : PLSqlStatement, ISwitchStmt
    {
        public PLSqlSwitchStmt(antlr.BaseAST tok) : base(tok) { }

        public override Belvelio.Dom.IGraph GetGraph(CSharpGraph father)
        {
            SwitchStmt graph = new SwitchStmt();
            return GetGraph(graph, father);
        }

        public SwitchStmt GetGraph(SwitchStmt graph, CSharpGraph father)
        {
            base.GetGraph(graph, father);

            PLSqlAST tok = getFirstChild();
            if (tok != null) {
                if (tok.Type == PLSQLTokenTypes.NIL_EXPR) {
                    graph.Condition = PLSqlExpression.Parse((PLSqlExpression) tok, graph);
                }

                PLSqlSwitchSections sections = new PLSqlSwitchSections(_tok);
                // father, not the new SwitchStmt, is passed as the parent here, unlike the other
                // builders, which pass their own graph.
                sections.GetGraph(graph, father);
            }

            AddRootExpression(graph.Condition, graph.GetType(), "Condition");

            return graph;
        }
    }

    public class PLSqlSwitchSections : PLSqlAST, ISwitchSections
    {
        public PLSqlSwitchSections(antlr.BaseAST tok) : base (tok) { }

        /// <summary>
        /// Walks the children and returns the switch graph it was given, without changing it.
        /// </summary>
        public SwitchStmt GetGraph(SwitchStmt graph, CSharpGraph father)
        {
            for (PLSqlAST tok = getFirstChild(); tok != null; tok = tok.getNextSibling()) {
            }

            return graph;
        }

        /// <summary>
        /// Fills a Case from tok and every following sibling. Each STMT_LIST sibling's statements
        /// are appended to graph.Statements in order, and other siblings are skipped. All of them
        /// share one block scope.
        /// </summary>
        private Case GetCaseGraph(PLSqlAST tok, CSharpGraph father, Case graph)
        {
            base.GetGraph(graph, father);
            OpenBlockScope();

            while(tok != null) {
                if (tok.Type == PLSQLTokenTypes.STMT_LIST) 
                    ((PLSqlStatements) tok).GetGraph(graph.Statements, graph);
                tok = tok.getNextSibling();
            }

            CloseScope();

            AddRootExpression(graph.Condition, graph.GetType(), "Condition");

            return graph;
        }	
    }


    /// <summary>
    /// Builds a for-loop IterationStmt. The scope opens before the base setup and closes after all
    /// children are read, so declarations anywhere in the loop are scoped to the loop.
    /// </summary>
    public class PLSqlIterationForStmt : PLSqlStatement, IIterationStmt
    {
        public PLSqlIterationForStmt(antlr.BaseAST tok) :base (tok) { }

        public override Belvelio.Dom.IGraph GetGraph(CSharpGraph father)
        {
            IterationStmt graph = new IterationStmt();
            return GetGraph(graph, father);
        }

        public IterationStmt GetGraph(IterationStmt graph, CSharpGraph father)
        {
            OpenBlockScope();

            base.GetGraph(graph, father);

            graph.IterationType = IterationType.For;
            PLSqlAST tok = getFirstChild();

            // Every child is examined: a STMT_LIST contributes all its statements, and a NIL_EXPR
            // contributes one wrapped ExprStmt, both in child order. Other children are skipped.
            while (tok != null) {
                if (tok.Type == PLSQLTokenTypes.STMT_LIST) { 
                    ((PLSqlStatements) tok).GetGraph(graph.Statements, graph);
                }
                else if (tok.Type == PLSQLTokenTypes.NIL_EXPR) {
                    ExprStmt rootStmt = new ExprStmt();
                    PLSqlExprStmt exprStmt = new PLSqlExprStmt(tok._tok);
                    exprStmt.GetGraph(rootStmt, graph);
                    graph.Statements.Add(rootStmt);
                }
                tok = tok.getNextSibling();
            }

            CloseScope();

            AddRootExpression(graph.Test, graph.GetType(), "Test");

            return graph;
        }
    }
    

    /// <summary>
    /// Builds a while loop from two children in order: an optional NIL_EXPR test, then the body as
    /// either a STMT_LIST or a single NIL_EXPR.
    /// </summary>
    public class PLSqlIterationWhileStmt : PLSqlStatement, IIterationStmt
    {
        public PLSqlIterationWhileStmt(antlr.BaseAST tok) : base (tok) { }

        public override Belvelio.Dom.IGraph GetGraph(CSharpGraph father)
        {
            IterationStmt graph = new IterationStmt();
            return GetGraph(graph, father);
        }

        public IterationStmt GetGraph(IterationStmt graph, CSharpGraph father)
        {
            OpenBlockScope();

            base.GetGraph(graph, father);
            graph.IterationType = IterationType.While;
            PLSqlAST tok = getFirstChild();

            // The test node is rewrapped as a new PLSqlExpression over the same token before
            // parsing, so the child's own class does not matter.
            if (tok != null && tok.Type == PLSQLTokenTypes.NIL_EXPR)
                graph.Test = PLSqlExpression.Parse(new PLSqlExpression(tok._tok), graph);

            // The body is taken from the second child whether or not the first child was used as
            // the test.
            tok = tok.getNextSibling();

            if (tok != null) {
                if (tok.Type == PLSQLTokenTypes.STMT_LIST) {
                    ((PLSqlStatements) tok).GetGraph(graph.Statements, graph);
                }
                else if (tok.Type == PLSQLTokenTypes.NIL_EXPR) {
                    ExprStmt rootStmt = new ExprStmt();
                    PLSqlExprStmt exprStmt = new PLSqlExprStmt(tok._tok);
                    exprStmt.GetGraph(rootStmt, graph);
                    graph.Statements.Add(rootStmt);
                }
            }

            CloseScope();

            AddRootExpression(graph.Test, graph.GetType(), "Test");

            return graph;
        }
    }


    /// <summary>
    /// The mirror image of the while builder: the body comes first and the test second, matching
    /// the do-loop order of body before test.
    /// </summary>
    public class PLSqlIterationDoStmt : PLSqlStatement, IIterationStmt
    {
        public PLSqlIterationDoStmt(antlr.BaseAST tok) : base (tok) { }

        public override Belvelio.Dom.IGraph GetGraph(CSharpGraph father)
        {
            IterationStmt graph = new IterationStmt();
            return GetGraph(graph, father);
        }

        public IterationStmt GetGraph(IterationStmt graph, CSharpGraph father)
        {
            OpenBlockScope();

            base.GetGraph(graph, father);
            graph.IterationType = IterationType.Do;
            PLSqlAST tok = getFirstChild();

            if (tok != null) { 
                if (tok.Type == PLSQLTokenTypes.STMT_LIST) {
                    ((PLSqlStatements) tok).GetGraph(graph.Statements, graph);
                }
                else if (tok.Type == PLSQLTokenTypes.NIL_EXPR) {
                    ExprStmt rootStmt = new ExprStmt();
                    PLSqlExprStmt exprStmt = new PLSqlExprStmt(tok._tok);
                    exprStmt.GetGraph(rootStmt, graph);
                    graph.Statements.Add(rootStmt);
                }
            }

            tok = tok.getNextSibling();

            // The test is set only when the second child is a NIL_EXPR; otherwise graph.Test keeps
            // its previous value.
            if (tok != null && tok.Type == PLSQLTokenTypes.NIL_EXPR)
                graph.Test = PLSqlExpression.Parse(new PLSqlExpression(tok._tok), graph);

            CloseScope();

            AddRootExpression(graph.Test, graph.GetType(), "Test");

            return graph;
        }
    }

    /// <summary>
    /// Adds no behaviour of its own: it parses like any PLSqlStatements list, but its distinct
    /// class carries the IInitStmt interface.
    /// </summary>
    public class PLSqlInitStmt : PLSqlStatements, IInitStmt
    {
        public PLSqlInitStmt(antlr.BaseAST tok) : base (tok) {}
    }


    /// <summary>
    /// Likewise inherits all parsing from PLSqlStatements and only adds the IIncStmt interface.
    /// </summary>
    public class PLSqlIncStmt : PLSqlStatements, IIncStmt
    {
        public PLSqlIncStmt(antlr.BaseAST tok) : base(tok) {}
    }
}
