/*
 * Converts PHP syntax-tree nodes for return, break, continue, checked, unchecked, lock, using,
 * throw, try/catch/finally, comments and unary, binary and ternary expressions into graph objects.
 * Most classes pair a GetGraph(father) override that creates an empty graph object with a typed
 * overload that fills it, usually calling base.GetGraph first and then walking children through
 * getFirstChild and getNextSibling. Child expressions go through PhpExpression.Parse with the new
 * graph as father, and statement blocks are written into the graph's collections by
 * PhpStatements.GetGraph. Block-forming statements wrap their child walk in OpenBlockScope and
 * CloseScope, and two static counters, PhpBinaryExpr.nestingDepth and PhpAST.mno, are shared
 * across conversions.
 */
using System;

using antlr;

using Belvelio.Dom;
using Belvelio.ParserToDom;

namespace Belvelio.PhpParserToDom
{
    public class PhpReturnStmt : PhpStatement, IReturnStmt
    {
        public PhpReturnStmt(BaseAST tok) : base(tok) { }

        /// <summary>
        /// The parameterless override only creates the graph object; the typed overload does the
        /// filling, so a caller holding a ReturnStmt can reuse it.
        /// </summary>
        public override IGraph GetGraph(CSharpGraph father)
        {
            ReturnStmt graph = new ReturnStmt();
            return GetGraph(graph, father);
        }

        public ReturnStmt GetGraph(ReturnStmt graph, CSharpGraph father)
        {
            base.GetGraph(graph, father);

            // Only the first child is examined, so a bare return or a non-expression first child
            // leaves Expression unset and registers no root expression.
            PhpAST tChild = getFirstChild();

            if (tChild is PhpExpression)
            {
                graph.Expression = PhpExpression.Parse(tChild as PhpExpression, graph);
                // Registers the parsed value together with the owning statement's type and the
                // property name that holds it, the same pattern the lock, using and throw
                // statements follow.
                AddRootExpression(graph.Expression, graph.GetType(), "Expression");
            }
            return graph;
        }
    }

    public class PhpBreakStmt : PhpStatement, IBreakStmt
    {
        public PhpBreakStmt(BaseAST tok) : base(tok) { }

        public override IGraph GetGraph(CSharpGraph father)
        {
            BreakStmt graph = new BreakStmt();
            return GetGraph(graph, father);
        }

        /// <summary>
        /// There are no children to read, so the result carries only what base.GetGraph sets on it.
        /// </summary>
        public BreakStmt GetGraph(BreakStmt graph, CSharpGraph father)
        {
            base.GetGraph(graph, father);
            return graph;
        }
    }

    public class PhpContinueStmt : PhpStatement, IContinueStmt
    {
        public PhpContinueStmt(BaseAST tok) : base(tok) { }

        public override IGraph GetGraph(CSharpGraph father)
        {
            ContinueStmt graph = new ContinueStmt();
            return GetGraph(graph, father);
        }

        /// <summary>
        /// Like the break statement, this adds nothing beyond base.GetGraph.
        /// </summary>
        public ContinueStmt GetGraph(ContinueStmt graph, CSharpGraph father)
        {
            base.GetGraph(graph, father);
            return graph;
        }
    }

    public class PhpCheckedStmt : PhpStatement, ICheckedStmt
    {
        public PhpCheckedStmt(BaseAST tok) : base(tok) { }

        public override IGraph GetGraph(CSharpGraph father)
        {
            CheckedStmt graph = new CheckedStmt();
            return GetGraph(graph, father);
        }

        public CheckedStmt GetGraph(CheckedStmt graph, CSharpGraph father)
        {
            // The scope is opened before base.GetGraph and closed after the child walk, so every
            // definition made while filling Statements stays inside this block.
            OpenBlockScope();
            base.GetGraph(graph, father);

            for (PhpAST node = getFirstChild(); node != null; node = node.getNextSibling())
            {
                // Each child whose Type is 37 is cast to PhpStatements and appended into the same
                // Statements collection; other children are skipped.
                if (node.Type == 37)
                {
                    ((PhpStatements)node).GetGraph(graph.Statements, graph);
                }
            }

            CloseScope();
            return graph;
        }
    }


    public class PhpUncheckedStmt : PhpStatement, IUncheckedStmt
    {
        public PhpUncheckedStmt(BaseAST tok) : base(tok) { }

        public override IGraph GetGraph(CSharpGraph father)
        {
            UncheckedStmt graph = new UncheckedStmt();
            return GetGraph(graph, father);
        }

        public UncheckedStmt GetGraph(UncheckedStmt graph, CSharpGraph father)
        {
            // Same shape as the checked statement: scope opened first, children with Type 37
            // written into Statements, scope closed before returning.
            OpenBlockScope();
            base.GetGraph(graph, father);

            for (PhpAST node = getFirstChild(); node != null; node = node.getNextSibling())
            {
                if (node.Type == 37)
                {
                    ((PhpStatements)node).GetGraph(graph.Statements, graph);
                }
            }

            CloseScope();
            return graph;
        }
    }

    public class PhpLockStmt : PhpStatement, ILockStmt
    {
        public PhpLockStmt(BaseAST tok) : base(tok) { }

        public override IGraph GetGraph(CSharpGraph father)
        {
            LockStmt graph = new LockStmt();
            return GetGraph(graph, father);
        }

        public LockStmt GetGraph(LockStmt graph, CSharpGraph father)
        {
            // The scope bracket matches the checked statement, and Target is registered as a root
            // only after the scope is closed.
            OpenBlockScope();
            base.GetGraph(graph, father);

            for (PhpAST node = getFirstChild(); node != null; node = node.getNextSibling())
            {
            }

            CloseScope();

            AddRootExpression(graph.Target, graph.GetType(), "Target");

            return graph;
        }
    }

    public class PhpUsingStmt : PhpStatement, IUsingStmt
    {
        public PhpUsingStmt(BaseAST tok) : base(tok) { }

        public override IGraph GetGraph(CSharpGraph father)
        {
            UsingStmt graph = new UsingStmt();
            return GetGraph(graph, father);
        }

        public UsingStmt GetGraph(UsingStmt graph, CSharpGraph father)
        {
            // A block scope is opened here, so a variable declared in the using header is defined
            // inside the block rather than in the enclosing one.
            OpenBlockScope();
            base.GetGraph(graph, father);

            for (PhpAST node = getFirstChild(); node != null; node = node.getNextSibling())
            {
                // Children with Type 37 fill Statements; a child with Type 16 holds the resource
                // header and is walked separately below.
                if (node.Type == 37)
                {
                    ((PhpStatements)node).GetGraph(graph.Statements, graph);
                }
                else if (node.Type == 16)
                {
                    // Header children are read in order: each non-expression child is cast to a
                    // variable declaration and overwrites Declaration, and the first expression
                    // child sets Target and ends the header walk.
                    for (PhpAST expr = node.getFirstChild(); expr != null; expr = expr.getNextSibling())
                    {
                        if (expr is PhpExpression)
                        {
                            graph.Target = PhpExpression.Parse(expr as PhpExpression, graph);
                            break;
                        }
                        else
                        {
                            graph.Declaration = (VariableDeclStmt)((PhpVariableDeclStmt)expr).GetGraph(graph);
                        }
                    }
                }
            }

            CloseScope();

            // Called after CloseScope, so Target is registered whether it came from an expression
            // or was left unset by a declaration-only header.
            AddRootExpression(graph.Target, graph.GetType(), "Target");

            return graph;
        }
    }

    public class PhpThrowStmt : PhpStatement, IThrowStmt
    {
        public PhpThrowStmt(BaseAST tok) : base(tok) { }

        public override IGraph GetGraph(CSharpGraph father)
        {
            ThrowStmt graph = new ThrowStmt();
            return GetGraph(graph, father);
        }

        public ThrowStmt GetGraph(ThrowStmt graph, CSharpGraph father)
        {
            base.GetGraph(graph, father);

            PhpAST tChild = getFirstChild();

            // Only the first child counts; a following sibling is never read as the thrown value.
            if (tChild is PhpExpression)
            {
                graph.ToThrow = PhpExpression.Parse(tChild as PhpExpression, graph);
            }

            // This runs outside the if, so ToThrow is registered as a root even when the first
            // child is not an expression.
            AddRootExpression(graph.ToThrow, graph.GetType(), "ToThrow");

            return graph;
        }
    }

    public class PhpTryCatchFinallyStmt : PhpStatement, ITryCatchFinallyStmt
    {
        public PhpTryCatchFinallyStmt(BaseAST tok) : base(tok) { }

        public override IGraph GetGraph(CSharpGraph father)
        {
            TryCatchFinallyStmt graph = new TryCatchFinallyStmt();
            return GetGraph(graph, father);
        }

        public TryCatchFinallyStmt GetGraph(TryCatchFinallyStmt graph, CSharpGraph father)
        {
            base.GetGraph(graph, father);

            for (PhpAST node = getFirstChild(); node != null; node = node.getNextSibling())
            {
                // Every catch clause, the finally block and every statement block gets its own block
                // scope, so names defined in one catch are not visible in the try body or in other
                // catches. Any statement-block child is written into Try; the finally node wraps its
                // statements, which are written into Finally.
                if (node.Type == PhpParser.CATCH_CLAUSE)
                {
                    OpenBlockScope();
                    // The clause is converted with the try statement as its father and its result
                    // is cast to Catch, so clauses appear in CatchClauses in source order.
                    graph.CatchClauses.Add((Catch)((PhpCatchClause)node).GetGraph(graph));
                    CloseScope();
                }
                else if (node.Type == PhpParser.FINALLY)
                {
                    OpenBlockScope();
                    ((PhpStatements)node.getFirstChild()).GetGraph(graph.Finally, graph);
                    CloseScope();
                }
                else if (node is PhpStatements)
                {
                    OpenBlockScope();
                    PhpStatements statements = (PhpStatements)node;
                    // If more than one statement-block child appears, each one appends into the
                    // same Try collection.
                    statements.GetGraph(graph.Try, graph);
                    CloseScope();
                }
            }

            return graph;
        }
    }

    public class PhpTryStmt : PhpAST, ITryStmt
    {
        public PhpTryStmt(BaseAST tok) : base(tok) { }

        /// <summary>
        /// This node never builds a graph object of its own; reaching this override throws
        /// MethodAccessException, so its content has to be read by the code that holds it.
        /// </summary>
        public override IGraph GetGraph(CSharpGraph father)
        {
            throw new System.MethodAccessException("Code should never call GetGraph() on TryStmt");
        }
    }

    public class PhpCatchClause : PhpStatement, ICatchClause
    {
        public PhpCatchClause(BaseAST tok) : base(tok) { }

        public override IGraph GetGraph(CSharpGraph father)
        {
            Catch graph = new Catch();
            return GetGraph(graph, father);
        }

        public Catch GetGraph(Catch graph, CSharpGraph father)
        {
            base.GetGraph(graph, father);

            for (PhpAST node = getFirstChild(); node != null; node = node.getNextSibling())
            {
                // A statement-block child fills Statements; any other child is taken to start the
                // exception-type and local-name pair.
                if (node is PhpStatements)
                {
                    ((PhpStatements)node).GetGraph(graph.Statements, graph);
                }
                else
                {
                    if (node != null && node.Type == PhpParser.IDENTIFIER)
                    {
                        // Each TypeRef gets the next value of the shared static PhpAST.mno, so
                        // numbers are unique across every node that increments it.
                        graph.CatchExceptionType = new TypeRef()
                        {
                            _no = ++PhpAST.mno,
                            TypeName = node.getText(),
                            _father = graph
                        };
                        // The exception type is recorded as a symbol under its plain text name,
                        // for example the identifier text Exception.
                        AddSymbol(graph.CatchExceptionType, graph.CatchExceptionType.TypeName);
                    }

                    // The name node is read by stepping one sibling past the type node here; the
                    // loop's own getNextSibling then moves past that name node, so it is not
                    // examined again as a clause child.
                    node = node.getNextSibling();
                    if (node != null && node.getFirstChild() != null)
                    {
                        // The local name is taken from the first child of the name node rather
                        // than from the name node's own text.
                        graph.LocalName = node.getFirstChild().getText();
                    }

                    // The catch graph itself is registered as the definition of the local name,
                    // inside the block scope that the try-catch-finally converter opened around
                    // this call.
                    AddDefinition(graph, graph.LocalName, null);
                }
            }

            return graph;
        }
    }

    public class PhpFinallyStmt : PhpAST, IFinallyStmt
    {
        public PhpFinallyStmt(BaseAST tok) : base(tok) { }

        public override IGraph GetGraph(CSharpGraph father)
        {
            throw new System.MethodAccessException("Code should never call GetGraph() on FinallyStmt");
        }
    }

    public class PhpCommentNode : PhpStatement, ICommentNode
    {
        public PhpCommentNode(BaseAST tok) : base(tok) { }

        public override IGraph GetGraph(CSharpGraph father)
        {
            CommentStmt graph = new CommentStmt();
            return GetGraph(graph, father);
        }

        /// <summary>
        /// Unlike the statement converters above, this one never calls base.GetGraph; if several
        /// children have Type 13, the text of the last one is kept.
        /// </summary>
        public CommentStmt GetGraph(CommentStmt graph, CSharpGraph father)
        {
            for (PhpAST node = getFirstChild(); node != null; node = node.getNextSibling())
            {
                if (node.Type == 13)
                {
                    graph.Comment.CommentText = node.getText();
                }
            }
            return graph;
        }

        /// <summary>
        /// Each child of type 0 produces one CommentStmt, filled from that child's own children.
        /// </summary>
        public CommentStmtCollection GetGraph(CommentStmtCollection graph, CSharpGraph father)
        {
            for (PhpAST node = getFirstChild(); node != null; node = node.getNextSibling())
            {
                // Children of any other type produce nothing, and a Type 0 child without a Type 13
                // child still adds a CommentStmt whose text is never set.
                if (node.Type == 0)
                {
                    CommentStmt comment = new CommentStmt();
                    for (PhpAST text = node.getFirstChild(); text != null; text = text.getNextSibling())
                    {
                        if (text.Type == 13)
                        {
                            comment.Comment.CommentText = text.getText();
                        }
                    }
                    graph.Add(comment);
                }
            }

            return graph;
        }
    }

    public class PhpExpressions : PhpAST, IExpressions
    {
        public PhpExpressions(BaseAST tok) : base(tok) { }

        public override IGraph GetGraph(CSharpGraph father)
        {
            // Reaching this override throws MethodAccessException, so this node is only consumed
            // as a container walked by its parent.
            throw new System.MethodAccessException("Code should never call GetGraph() on Expressions");
        }
    }

    public class PhpUnaryExpr : PhpExpression, IUnaryExpr
    {
        public PhpUnaryExpr(BaseAST tok) : base(tok) { }

        public override IGraph GetGraph(CSharpGraph father)
        {
            UnaryExpr graph = new UnaryExpr();
            return GetGraph(graph, father);
        }

        public UnaryExpr GetGraph(UnaryExpr graph, CSharpGraph father)
        {
            base.GetGraph(graph, father);

            // The operator comes from this node's own token text, not from a child.
            graph.Operator = UnaryExpr.OperatorFromString(getText());

            // Right is the first expression child; any later expression children are ignored
            // because of the break.
            for (PhpAST tChild = getFirstChild(); tChild != null; tChild = tChild.getNextSibling())
            {
                if (tChild is PhpExpression)
                {
                    graph.Right = PhpExpression.Parse(tChild as PhpExpression, graph);
                    break;
                }
            }
            return graph;
        }
    }

    public class PhpBinaryExpr : PhpExpression, IBinaryExpr
    {
        /// <summary>
        /// Read and written only by the typed GetGraph below, which raises it on entry and restores
        /// it in its finally block.
        /// </summary>
        public static int nestingDepth = 0;
        public PhpBinaryExpr(BaseAST tok) : base(tok) { }

        public override IGraph GetGraph(CSharpGraph father)
        {
            BinaryExpr graph = new BinaryExpr();
            return GetGraph(graph, father);
        }

        /// <summary>
        /// nestingDepth is static and shared by every PhpBinaryExpr, so it counts how deeply binary
        /// expressions are nested in the current conversion rather than how many exist; the finally
        /// block undoes each increment, so it returns to its prior value even when parsing a child
        /// throws.
        /// </summary>
        public BinaryExpr GetGraph(BinaryExpr graph, CSharpGraph father)
        {
            base.GetGraph(graph, father);

            // The token is lower-cased first, so the keyword forms match in any case, for example
            // OR or Or both become or.
            string op = getText().ToLower();
            // The operator is rewritten through a chain of replacements: or becomes ||, and
            // becomes &&, === becomes == and !== becomes != by keeping their first two characters,
            // instanceof becomes is, . becomes + and .= becomes +=.
            op = op == "or" ? "||" : op == "and" ? "&&" : op;
            op = op == "===" || op == "!==" ? op.Substring(0, 2) : op;
            op = op == "instanceof" ? "is" : op;
            op = op == "." ? "+" : op;
            op = op == ".=" ? "+=" : op;
            // Any other text, such as < or *=, reaches OperatorFromString unchanged.
            graph.Operator = BinaryExpr.OperatorFromString(op);

            nestingDepth++;

            try
            {
                // The outermost call raises the depth to 1; the call that raises it to 100 fails
                // this test, logs the line position and leaves Left and Right unset instead of
                // parsing deeper children.
                if (nestingDepth < 100)
                {
                    PhpAST tChild = getFirstChild();
                    if (tChild is PhpExpression)
                    {
                        // Left is set only when the first child is an expression; otherwise it
                        // stays unset and its sibling is still tried as Right.
                        graph.Left = PhpExpression.Parse(tChild as PhpExpression, graph);
                    }
                    // tChild is dereferenced here without a null check, so a binary node with no
                    // children throws; the finally block still restores nestingDepth.
                    tChild = tChild.getNextSibling();
                    // Only the second child is read as Right; any third child is ignored.
                    if (tChild != null && tChild is PhpExpression)
                    {
                        graph.Right = PhpExpression.Parse(tChild as PhpExpression, graph);
                    }
                }
                else
                {
                    Log.Write("BinaryExpr was tested on " + graph.LinePragma.ToString());
                }
            }
            finally
            {
                nestingDepth--;
            }
            return graph;
        }
    }

    public class PhpTernaryExpr : PhpExpression, ITernaryExpr
    {
        public PhpTernaryExpr(BaseAST tok) : base(tok) { }

        public override IGraph GetGraph(CSharpGraph father)
        {
            TernaryExpr graph = new TernaryExpr();
            return GetGraph(graph, father);
        }

        public TernaryExpr GetGraph(TernaryExpr graph, CSharpGraph father)
        {
            base.GetGraph(graph, father);
            // Test, True and False are filled from the first three children in order; the chain
            // stops at the first missing or non-expression child, leaving it and every later part
            // unset.
            PhpAST node = getFirstChild();
            if (node != null && node is PhpExpression)
            {
                graph.Test = PhpExpression.Parse(node as PhpExpression, graph);
                node = node.getNextSibling();
                if (node != null && node is PhpExpression)
                {
                    graph.True = PhpExpression.Parse(node as PhpExpression, graph);
                    node = node.getNextSibling();
                    if (node != null && node is PhpExpression)
                    {
                        graph.False = PhpExpression.Parse(node as PhpExpression, graph);
                    }
                }
            }
            
            return graph;
        }
    }

}
