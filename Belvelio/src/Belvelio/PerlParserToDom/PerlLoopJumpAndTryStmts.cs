/*
 * Converts Perl syntax-tree nodes for loops, jumps, try/catch, block statements and comments into
 * Dom graph nodes. Each class pairs a GetGraph(father) that creates the matching Dom node with a
 * typed overload that fills a supplied node. Most typed overloads call base.GetGraph first, then
 * walk the node's children by token type, turning bodies into statements through PerlStatements
 * and expressions through PerlExpression.Parse. Block-bearing statements wrap their child
 * processing in OpenBlockScope and CloseScope, so definitions and symbols added while reading
 * children land in that scope. Three node classes cannot be converted directly and throw when
 * asked for a graph.
 */
using System;
using Belvelio.Dom;
using Belvelio.ParserToDom;

namespace Belvelio.PerlParserToDom
{
    /// <summary>
    /// Defines only a constructor, so all graph conversion for this node comes from PerlStatements.
    /// </summary>
    public class PerlIncStmt : PerlStatements, IIncStmt
    {
        public PerlIncStmt(antlr.BaseAST tok) : base(tok)
        {
        }

    }


    /// <summary>
    /// Builds a ForEachStmt from a PARAMETER_DEF or EXPR header and an SLIST body, and always
    /// finishes with a loop variable declared in the loop's scope.
    /// </summary>
    public class PerlForEachStmt : PerlStatement, IForEachStmt
    {
        public PerlForEachStmt(antlr.BaseAST tok) : base(tok)
        {
        }

        /// <summary>
        /// Creates the Dom node and hands it to the typed overload, which callers can also use
        /// directly with a node they have already created.
        /// </summary>
        public override IGraph GetGraph(CSharpGraph father)
        {
            ForEachStmt graph = new ForEachStmt();
            return GetGraph(graph, father);
        }

        public ForEachStmt GetGraph(ForEachStmt graph, CSharpGraph father)
        {
            // The scope opens before base.GetGraph and before any child is read, so the loop
            // variable's AddDefinition belongs to this loop and is dropped at CloseScope.
            OpenBlockScope();
            base.GetGraph(graph, father);
            PerlAST child = getFirstChild();
            while (child != null)
            {
                // Handles one header node (PARAMETER_DEF or EXPR) at a time; the outer loop reaches each
                // sibling once, so a declaration or collection is handled only once.
                if (child.Type == PerlTokenTypes.PARAMETER_DEF || child.Type == PerlTokenTypes.EXPR) //类似于while的条件，foreach的条件
                {
                    PerlAST first = child;
                    // The body runs once per header node, because first is set to null at its end;
                    // the loop only dispatches on that single node's type.
                    while (first != null)
                    {
                        if (first.Type == PerlTokenTypes.PARAMETER_DEF)
                        {
                            for (PerlAST inChild = first.getFirstChild(); inChild != null; inChild = inChild.getNextSibling())
                            {
                                // Only an IDENT_ACCESS that has a child contributes a name; if
                                // several do, the last one sets Name.
                                if (inChild.Type == PerlTokenTypes.IDENT_ACCESS && inChild.getFirstChild() != null)
                                {
                                    graph.Name = inChild.getText() + inChild.getFirstChild().getText();
                                    graph.LinePragma.Length += graph.Name.Length;
                                }
                                else if (inChild.Type == PerlTokenTypes.TYPE)
                                    graph.Type = (TypeRef)((PerlTypeRef)inChild).GetGraph(graph);
                            }
                            // The declaration is built even when no IDENT_ACCESS set Name, in
                            // which case it takes whatever graph.Name already held.
                            Declarator declarator = new Declarator();
                            declarator.Name = graph.Name;
                            VariableDeclStmt variableDeclStmt = new VariableDeclStmt();
                            declarator._father = variableDeclStmt;
                            variableDeclStmt.Delcarators.Add(declarator);
                            // Without a TYPE child the variable gets a fresh CxObject TypeRef,
                            // numbered by incrementing the static counter PerlAST.mno that every
                            // such creation shares.
                            if (graph.Type == null)
                            {
                                TypeRef typeRef = new TypeRef();
                                typeRef._no = ++PerlAST.mno;
                                typeRef.TypeName = "CxObject";
                                typeRef._father = graph;
                                AddSymbol(typeRef, "CxObject");
                                graph.Type = typeRef;
                            }
                            variableDeclStmt.Type = graph.Type;
                            variableDeclStmt._father = graph;
                            // The declaration takes a copy of the loop's LinePragma, so the column
                            // set on the next line leaves the column seen through
                            // graph.LinePragma.
                            variableDeclStmt.LinePragma = new LinePragma(graph.LinePragma);
                            // Places the declaration one column past the end of the type, e.g. a
                            // type at column 10 with length 8 gives column 19.
                            variableDeclStmt.LinePragma.Column = graph.Type.LinePragma.Column + graph.Type.LinePragma.Length + 1;
                            // Runs for both a read and a defaulted type, so a defaulted CxObject
                            // reaches AddSymbol here as well as at its creation.
                            AddSymbol(graph.Type, graph.Type.TypeName);
                            AddDefinition(declarator, declarator.Name, graph.Type);
                            // Setting VariableDeclarator here is what stops the $_ fallback below
                            // from running.
                            graph.VariableDeclarator = variableDeclStmt;
                        }
                        else if (first.Type == PerlTokenTypes.EXPR)
                        {
                            // If more than one EXPR header appears, the last parsed collection is
                            // kept.
                            graph.Collection = PerlExpression.Parse((PerlExpression)first, graph);
                        }
                        first = null;
                    }
                }
                else if (child.Type == PerlTokenTypes.SLIST)
                {
                    ((PerlStatements)child).GetGraph(graph.Statements, graph);
                }
                child = child.getNextSibling();
            }
            // With no PARAMETER_DEF header the loop declares the implicit variable $_, following
            // the same steps as the named case, including the CxObject default when graph.Type is
            // still null.
            if (graph.VariableDeclarator == null)
            {
                Declarator declarator = new Declarator();
                declarator.Name = "$_";
                VariableDeclStmt variableDeclStmt = new VariableDeclStmt();
                declarator._father = variableDeclStmt;
                variableDeclStmt.Delcarators.Add(declarator);
                if (graph.Type == null)
                {
                    TypeRef typeRef = new TypeRef();
                    typeRef._no = ++PerlAST.mno;
                    typeRef.TypeName = "CxObject";
                    typeRef._father = graph;
                    AddSymbol(typeRef, "CxObject");
                    graph.Type = typeRef;
                }
                variableDeclStmt.Type = graph.Type;
                variableDeclStmt._father = graph;
                variableDeclStmt.LinePragma = new LinePragma(graph.LinePragma);
                variableDeclStmt.LinePragma.Column = graph.Type.LinePragma.Column + graph.Type.LinePragma.Length + 1;
                AddSymbol(graph.Type, graph.Type.TypeName);
                AddDefinition(declarator, declarator.Name, graph.Type);
                graph.VariableDeclarator = variableDeclStmt;
            }
            // The scope is closed before the collection is registered, so the root expression is
            // added outside the loop scope; it is passed even when Collection is null.
            CloseScope();
            AddRootExpression(graph.Collection, graph.GetType(), "Collection");
            return graph;
        }
    }

    public class PerlGotoStmt : PerlStatement, IGotoStmt
    {
        public PerlGotoStmt(antlr.BaseAST tok) : base(tok)
        {
        }

        public override IGraph GetGraph(CSharpGraph father)
        {
            GotoStmt graph = new GotoStmt();
            return GetGraph(graph, father);
        }

        public GotoStmt GetGraph(GotoStmt graph, CSharpGraph father)
        {
            base.GetGraph(graph, father);
            PerlAST child = getFirstChild();
            while (child != null)
            {
                // The checks form two separate chains, so a child of type 102 or 190 that is also
                // a PerlExpression sets Label here and then CaseLabel below.
                if (child.Type == 102 || child.Type == 190)
                    graph.Label = child.getText();

                if (child.Type == 66)
                {
                    // A type-66 child takes its label from its first child's text, so that child
                    // must exist for this line to succeed.
                    graph.Label = child.getFirstChild().getText();
                }
                else if (child is PerlExpression)
                {
                    // Any other expression child becomes CaseLabel, and a later one replaces an
                    // earlier one.
                    graph.CaseLabel = PerlExpression.Parse((PerlExpression)child, graph);
                }
                else if (child.Type == 189)
                {
                    graph.Label = child.getText();
                }
                child = child.getNextSibling();
            }
            // Registered even when no expression child was found and CaseLabel is null.
            AddRootExpression(graph.CaseLabel, graph.GetType(), "CaseLabel");
            return graph;
        }
    }

    public class PerlReturnStmt : PerlStatement, IReturnStmt
    {
        public PerlReturnStmt(antlr.BaseAST tok) : base(tok)
        {
        }

        public override IGraph GetGraph(CSharpGraph father)
        {
            ReturnStmt graph = new ReturnStmt();
            return GetGraph(graph, father);
        }

        public ReturnStmt GetGraph(ReturnStmt graph, CSharpGraph father)
        {
            base.GetGraph(graph, father);
            PerlAST child = getFirstChild();
            while (child != null)
            {
                // Only an EXPR child is kept, and the last one wins. A bare return
                // leaves Expression null and adds no root expression.
                if (child.Type == PerlTokenTypes.EXPR)
                    graph.Expression = PerlExpression.Parse((PerlExpression)child, graph);
                child = child.getNextSibling();
            }
            if (graph.Expression != null)
                AddRootExpression(graph.Expression, graph.GetType(), "Expression");
            return graph;
        }
    }

    public class PerlBreakStmt : PerlStatement, IBreakStmt
    {
        public PerlBreakStmt(antlr.BaseAST tok) : base(tok)
        {
        }

        public override IGraph GetGraph(CSharpGraph father)
        {
            BreakStmt graph = new BreakStmt();
            return GetGraph(graph, father);
        }

        public BreakStmt GetGraph(BreakStmt graph, CSharpGraph father)
        {
            base.GetGraph(graph, father);
            // The loop visits the children but reads none of them, so the result carries only what
            // base.GetGraph set.
            for (PerlAST child = getFirstChild(); child != null; child = child.getNextSibling())
            {
            }
            return graph;
        }
    }

    public class PerlContinueStmt : PerlStatement, IContinueStmt
    {
        public PerlContinueStmt(antlr.BaseAST tok) : base(tok)
        {
        }

        public override IGraph GetGraph(CSharpGraph father)
        {
            ContinueStmt graph = new ContinueStmt();
            return GetGraph(graph, father);
        }

        public ContinueStmt GetGraph(ContinueStmt graph, CSharpGraph father)
        {
            base.GetGraph(graph, father);
            // As with break, no child is read and the node holds only what base.GetGraph set.
            for (PerlAST child = getFirstChild(); child != null; child = child.getNextSibling())
            {
            }
            return graph;
        }

    }

    public class PerlCheckedStmt : PerlStatement, ICheckedStmt
    {
        public PerlCheckedStmt(antlr.BaseAST tok) : base(tok)
        {
        }

        public override IGraph GetGraph(CSharpGraph father)
        {
            CheckedStmt graph = new CheckedStmt();
            return GetGraph(graph, father);
        }

        public CheckedStmt GetGraph(CheckedStmt graph, CSharpGraph father)
        {
            OpenBlockScope();
            base.GetGraph(graph, father);
            for (PerlAST child = getFirstChild(); child != null; child = child.getNextSibling())
            {
                // Only children of type 37 are converted into the body; any other child is
                // ignored.
                if (child.Type == 37)
                    ((PerlStatements)child).GetGraph(graph.Statements, graph);
            }
            CloseScope();
            return graph;
        }
    }

    public class PerlUncheckedStmt : PerlStatement, IUncheckedStmt
    {
        public PerlUncheckedStmt(antlr.BaseAST tok) : base(tok)
        {
        }

        public override IGraph GetGraph(CSharpGraph father)
        {
            UncheckedStmt graph = new UncheckedStmt();
            return GetGraph(graph, father);
        }

        public UncheckedStmt GetGraph(UncheckedStmt graph, CSharpGraph father)
        {
            OpenBlockScope();
            base.GetGraph(graph, father);
            for (PerlAST child = getFirstChild(); child != null; child = child.getNextSibling())
            {
                // Same rule as the checked form: only type-37 children fill Statements inside the
                // block scope.
                if (child.Type == 37)
                    ((PerlStatements)child).GetGraph(graph.Statements, graph);
            }
            CloseScope();
            return graph;
        }
    }

    public class PerlLockStmt : PerlStatement, ILockStmt
    {
        public PerlLockStmt(antlr.BaseAST tok) : base(tok)
        {
        }

        public override IGraph GetGraph(CSharpGraph father)
        {
            LockStmt graph = new LockStmt();
            return GetGraph(graph, father);
        }

        public LockStmt GetGraph(LockStmt graph, CSharpGraph father)
        {
            OpenBlockScope();
            base.GetGraph(graph, father);
            for (PerlAST child = getFirstChild(); child != null; child = child.getNextSibling())
            {
                // SLIST children are added to the body in order, and if several EXPR children
                // occur the last one becomes Target.
                if (child.Type == PerlTokenTypes.SLIST)
                    ((PerlStatements)child).GetGraph(graph.Statements, graph);
                else if (child.Type == PerlTokenTypes.EXPR)
                    graph.Target = PerlExpression.Parse((PerlExpression)child, graph);
            }
            CloseScope();
            // Target is registered after the scope is closed and even when no EXPR child set it.
            AddRootExpression(graph.Target, graph.GetType(), "Target");
            return graph;
        }
    }

    public class PerlUsingStmt : PerlStatement, IUsingStmt
    {
        public PerlUsingStmt(antlr.BaseAST tok) : base(tok)
        {
        }

        public override IGraph GetGraph(CSharpGraph father)
        {
            UsingStmt graph = new UsingStmt();
            return GetGraph(graph, father);
        }

        public UsingStmt GetGraph(UsingStmt graph, CSharpGraph father)
        {
            OpenBlockScope();
            base.GetGraph(graph, father);
            for (PerlAST child = getFirstChild(); child != null; child = child.getNextSibling())
            {
                // Type-37 children fill the body; a type-16 child carries the resource, read by
                // the inner loop below.
                if (child.Type == 37)
                    ((PerlStatements)child).GetGraph(graph.Statements, graph);
                else if (child.Type == 16)
                {
                    PerlAST inChild = child.getFirstChild();
                    while (inChild != null)
                    {
                        // The first expression child becomes Target and ends the inner walk, so
                        // nothing after it is read.
                        if (inChild is PerlExpression)
                        {
                            graph.Target = PerlExpression.Parse((PerlExpression)inChild, graph);
                            break;
                        }
                        // Every inner child before the first expression is cast to
                        // PerlVariableDeclStmt, and each converted declaration replaces the
                        // previous one in Declaration.
                        graph.Declaration = (VariableDeclStmt)((PerlVariableDeclStmt)inChild).GetGraph(graph);
                        inChild = inChild.getNextSibling();
                    }
                }
            }
            CloseScope();
            // Registered outside the closed scope and even when only a declaration was read and
            // Target is null.
            AddRootExpression(graph.Target, graph.GetType(), "Target");
            return graph;
        }
    }

    public class PerlThrowStmt : PerlStatement, IThrowStmt
    {
        public PerlThrowStmt(antlr.BaseAST tok) : base(tok)
        {
        }

        public override IGraph GetGraph(CSharpGraph father)
        {
            ThrowStmt graph = new ThrowStmt();
            return GetGraph(graph, father);
        }

        public ThrowStmt GetGraph(ThrowStmt graph, CSharpGraph father)
        {
            base.GetGraph(graph, father);
            for (PerlAST child = getFirstChild(); child != null; child = child.getNextSibling())
            {
                // When several EXPR children exist, the last parsed one is the value thrown.
                if (child.Type == PerlTokenTypes.EXPR)
                    graph.ToThrow = PerlExpression.Parse((PerlExpression)child, graph);
            }
            // The thrown expression is registered as a root. It is null when no EXPR child
            // exists.
            AddRootExpression(graph.ToThrow, graph.GetType(), "ToThrow");
            return graph;
        }
    }

    public class PerlTryCatchFinallyStmt : PerlStatement, ITryCatchFinallyStmt
    {
        public PerlTryCatchFinallyStmt(antlr.BaseAST tok) : base(tok)
        {
        }

        public override IGraph GetGraph(CSharpGraph father)
        {
            TryCatchFinallyStmt graph = new TryCatchFinallyStmt();
            return GetGraph(graph, father);
        }

        public TryCatchFinallyStmt GetGraph(TryCatchFinallyStmt graph, CSharpGraph father)
        {
            base.GetGraph(graph, father);
            for (PerlAST child = getFirstChild(); child != null; child = child.getNextSibling())
            {
                // Only SLIST children are read, each in its own scope, and each is added
                // into the same Try collection. Catch and finally children are not added to the
                // graph here.
                if (child.Type == PerlTokenTypes.SLIST)
                {
                    OpenBlockScope();
                    PerlStatements tryBlock = (PerlStatements)child;
                    tryBlock.GetGraph(graph.Try, graph);
                    CloseScope();
                }
            }
            return graph;
        }
    }

    /// <summary>
    /// Serves only as a tree node type; converting it directly is not supported and throws.
    /// </summary>
    public class PerlTryStmt : PerlAST, ITryStmt
    {
        public PerlTryStmt(antlr.BaseAST tok) : base(tok)
        {
        }

        public override IGraph GetGraph(CSharpGraph father)
        {
            // Fails at once with MethodAccessException rather than returning a partial graph.
            throw new MethodAccessException("Code should never call GetGraph() on TryStmt");
        }
    }

    public class PerlCatchClause : PerlStatement, ICatchClause
    {
        public PerlCatchClause(antlr.BaseAST tok) : base(tok)
        {
        }

        public override IGraph GetGraph(CSharpGraph father)
        {
            Catch graph = new Catch();
            return GetGraph(graph, father);
        }

        public Catch GetGraph(Catch graph, CSharpGraph father)
        {
            // No scope is opened here, so the catch variable's definition below goes into whatever
            // scope is current at the call.
            base.GetGraph(graph, father);
            for (PerlAST child = getFirstChild(); child != null; child = child.getNextSibling())
            {
                if (child.Type == PerlTokenTypes.SLIST)
                    ((PerlStatements)child).GetGraph(graph.Statements, graph);
                else if (child.Type == PerlTokenTypes.PARAMETER_DEF)
                {
                    // Each IDENT replaces LocalName and each TYPE replaces CatchExceptionType, so
                    // with repeats the last one of each kind is kept.
                    for (PerlAST inChild = child.getFirstChild(); inChild != null; inChild = inChild.getNextSibling())
                    {
                        if (inChild.Type == PerlTokenTypes.IDENT)
                            graph.LocalName = inChild.getText();
                        else if (inChild.Type == PerlTokenTypes.TYPE)
                            graph.CatchExceptionType = (TypeRef)((PerlTypeRef)inChild).GetGraph(graph);
                    }
                    // The catch variable is defined with a null type even when an exception type
                    // was read. If no IDENT node is present, LocalName stays at its default
                    // value.
                    AddDefinition(graph, graph.LocalName, null);
                }
            }
            return graph;
        }

    }

    public class PerlFinallyStmt : PerlAST, IFinallyStmt
    {
        public PerlFinallyStmt(antlr.BaseAST tok) : base(tok)
        {
        }

        public override IGraph GetGraph(CSharpGraph father)
        {
            // Same as for try: a finally node is not converted directly, and calling this throws
            // MethodAccessException.
            throw new MethodAccessException("Code should never call GetGraph() on FinallyStmt");
        }
    }

    public class PerlCommentNode : PerlStatement, ICommentNode
    {
        public PerlCommentNode(antlr.BaseAST tok) : base(tok)
        {
        }

        public override IGraph GetGraph(CSharpGraph father)
        {
            CommentStmt graph = new CommentStmt();
            return GetGraph(graph, father);
        }

        /// <summary>
        /// Unlike the other statements, this overload does not call base.GetGraph, so the comment
        /// node gets only its text and no father or position from here.
        /// </summary>
        public CommentStmt GetGraph(CommentStmt graph, CSharpGraph father)
        {
            for (PerlAST child = getFirstChild(); child != null; child = child.getNextSibling())
            {
                // Copies the text of each type-13 child into the comment, so the last such child's
                // text is the one that remains.
                if (child.Type == 13)
                    graph.Comment.CommentText = child.getText();
            }
            return graph;
        }

        /// <summary>
        /// Collects comments into a collection: each qualifying child is wrapped in a new
        /// PerlCommentNode and converted with the overload above.
        /// </summary>
        public CommentStmtCollection GetGraph(CommentStmtCollection graph, CSharpGraph father)
        {
            for (PerlAST child = getFirstChild(); child != null; child = child.getNextSibling())
            {
                // Each child of type 0 adds a fresh CommentStmt, filled from that child's own
                // children.
                if (child.Type == 0)
                {
                    CommentStmt commentStmt = new CommentStmt();
                    // The collection itself is passed as father, and the converted comment is
                    // appended in child order.
                    graph.Add(new PerlCommentNode(child._tok).GetGraph(commentStmt, graph));
                }
            }
            return graph;
        }
    }

    public class PerlExpressions: PerlAST, IExpressions
    {
        public PerlExpressions(antlr.BaseAST tok) : base(tok)
        {
        }

        public override IGraph GetGraph(CSharpGraph father)
        {
            // Expression lists cannot be converted directly; calling this throws
            // MethodAccessException.
            throw new MethodAccessException("Code should never call GetGraph() on Expressions");
        }
    }
}
