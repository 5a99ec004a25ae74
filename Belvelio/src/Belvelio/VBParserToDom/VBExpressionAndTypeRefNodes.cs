/*
 * Turns nodes of a VB parse tree into Dom graph objects for comments, expressions, type
 * references, parameter declarations and call arguments. VBExpression.Parse is the central
 * dispatcher. It picks a builder by the node's runtime class, or by token type for primary
 * expressions, then applies one following primary-follow sibling to the result and sets father and
 * LinePragma on what it returns. Most GetGraph(father) overrides create an empty Dom object and
 * hand it to a typed overload. That overload first calls base.GetGraph to link the graph to its
 * father, then walks the child nodes and recurses through Parse with the new graph as father.
 * VBTypeRef rewrites the text and token type of VB type-name nodes in place while it builds a
 * TypeRef and registers a symbol, and VBDeclArg registers a definition for each parameter it
 * builds.
 */
using System;
using Belvelio.ParserToDom;
using Belvelio.Dom;

namespace Belvelio.VBParserToDom
{
    #region Comment/Statement

    /// <summary>
    /// Statement node that carries comment text and is converted into CommentStmt objects.
    /// </summary>
    public class VBCommentNode : VBStatement, ICommentNode
    {

        public VBCommentNode(antlr.BaseAST tok) : base(tok) {}

        public override IGraph GetGraph(CSharpGraph father)
        {
            CommentStmt graph = new CommentStmt();
            return GetGraph(graph, father);
        }

        /// <summary>
        /// Scans the direct children, and every child of token type 13 overwrites CommentText, so
        /// with several such children the last one wins. With none, the text is left as this method
        /// received it.
        /// </summary>
        public CommentStmt GetGraph(CommentStmt graph, CSharpGraph father)
        {
            for (VBAST node = (VBAST)getFirstChild(); node != null; node = (VBAST)node.getNextSibling())
                if (node.Type == 13)
                {
                    graph.Comment.CommentText = node.getText();
                }

            return graph;
        }

        /// <summary>
        /// For each child of token type 0 a new CommentStmt is added. Each one is filled by the
        /// overload above from this node's children, with the collection passed as father.
        /// </summary>
        public CommentStmtCollection GetGraph(CommentStmtCollection graph, CSharpGraph father)
        {
            for (VBAST node = (VBAST)getFirstChild(); node != null; node = (VBAST)node.getNextSibling())
                if (node.Type == 0)
                {
                    CommentStmt stmt = new CommentStmt();
                    graph.Add(GetGraph(stmt, graph));
                }

            return graph;
        }

    }
    #endregion

    #region Expression
    /// <summary>
    /// Container node for a list of expressions; calling GetGraph on it throws, so callers work on
    /// its children.
    /// </summary>
    public class VBExpressions : VBAST, IExpressions
    {
        public VBExpressions(antlr.BaseAST tok) : base(tok) { }

        public override IGraph GetGraph(CSharpGraph father)
        {
            throw new MethodAccessException("Code should never call GetGraph() on Expressions");
        }
    }

    /// <summary>
    /// Base class of expression nodes; it supplies the Parse dispatcher and the two-argument
    /// GetGraph that subclass builders call first.
    /// </summary>
    public class VBExpression : VBAST, Belvelio.ParserToDom.IExpression
    {
        /// <summary>
        /// Holds the father passed to the most recent two-argument GetGraph call.
        /// </summary>
        public CSharpGraph _father;
        public VBExpression(antlr.BaseAST tok) : base(tok) { }

        public override IGraph GetGraph(CSharpGraph father)
        {
            throw new MethodAccessException("Code should never call GetGraph() on Expression");
        }

        /// <summary>
        /// Links graph and father through the VBAST base and records father; it returns null, so
        /// subclasses discard the result and return their own typed graph.
        /// </summary>
        public virtual IGraph GetGraph(IGraph graph, CSharpGraph father)
        {
            base.GetGraph(graph, father);
            _father = father;
            return null;
        }

        /// <summary>
        /// Returns null for a null node; unchecked and checked wrappers are transparent and yield
        /// the parse of their first child. The type tests run top to bottom and the first match
        /// wins, so reordering them can change which builder handles a node.
        /// </summary>
        public static Expression Parse(VBExpression tok, CSharpGraph father)
        {
            if (tok == null)
                return null;

            VBExpression sub;
            Expression expr = null;
            if (tok is VBUncheckedExpr)
                expr = Parse((VBExpression)tok.getFirstChild(), father);
            else if (tok is VBCheckedExpr)
                expr = Parse((VBExpression)tok.getFirstChild(), father);
            else if (tok is VBAssignExpr)
                expr = (Expression)((VBAssignExpr)tok).GetGraph(father);
            else if (tok is VBUnaryExpr)
                expr = (UnaryExpr)((VBUnaryExpr)tok).GetGraph(father);
            else if (tok is VBBinaryExpr)
                expr = (BinaryExpr)((VBBinaryExpr)tok).GetGraph(father);
            else if (tok is VBTernaryExpr)
                expr = (TernaryExpr)((VBTernaryExpr)tok).GetGraph(father);
            else if (tok is VBCastExpr)
                expr = (CastExpr)((VBCastExpr)tok).GetGraph(father);
            else if (tok is VBSubExpr)
                expr = (SubExpr)((VBSubExpr)tok).GetGraph(father);
            else if (tok is VBPostfixExpr)
                expr = (PostfixExpr)((VBPostfixExpr)tok).GetGraph(father);
            else if (tok is VBPrimaryExpression)
                expr = VBPrimaryExpression.ParsePrimaryExpr(tok, father);
            else if (tok is VBInvokeExpr)
            {
                // The first child is parsed as the callee, and ParseInvoke then wraps that
                // expression with this invocation node.
                sub = tok.getFirstChild() as VBExpression;
                if (sub != null)
                {
                    // Only a first child of type IDENT or FullName forms an invocation; any other first
                    // child leaves expr null.
                    if (sub.Type == VBTokenTypes.IDENT)
                    {
                        expr = Parse(sub, father);
                        expr = ((VBInvokeExpr)tok).ParseInvoke(expr);
                    }
                    else if (sub.Type == VBLexerTokenTypes.FullName)
                    {
                        expr = Parse(sub, father);
                        expr = ((VBInvokeExpr)tok).ParseInvoke(expr);
                    }
                }
            }
            else if (tok is VBQualIdent)
            {


                // Assumes a first child: it is parsed as the left-hand expression, and its next
                // sibling decides what is applied to that expression.
                VBAST nextTok = tok.getFirstChild();
                expr = Parse((VBExpression)nextTok, father);
                VBAST invoke = nextTok.getNextSibling();
                if (invoke != null && invoke.Type == VBTokenTypes.IDENT)
                {
                    // Inside this branch tok is always a VBQualIdent, so this test always passes
                    // once the sibling is an IDENT, and that sibling is rewrapped as a member
                    // access.
                    if (tok.Type == VBTokenTypes.IDENT || tok is VBQualIdent || tok is VBThisRefExpr
                       || tok is VBBaseRefExpr || tok is VBInvokeExpr)
                    {
                         // The new node shares the underlying token, so the text is kept while the
                         // dispatch below sees a VBMemberAccessExpr instead of the plain
                         // identifier node.
                         invoke = new VBMemberAccessExpr(invoke._tok);
                    }
                }
                // This and base references receive the left-hand expression as their second
                // argument, while object creation is built on its own from father.
                if (invoke is VBThisRefExpr)
                    expr = Parse((VBThisRefExpr)invoke, expr);
                else if (invoke is VBBaseRefExpr)
                    expr = Parse((VBBaseRefExpr)invoke, expr);
                else if (invoke is VBObjectCreateExpr)
                    expr = (ObjectCreateExpr)((VBObjectCreateExpr)invoke).GetGraph(father);
                else
                    expr = VBPrimaryFollowExpression.ParseFollow((VBPrimaryFollowExpression)invoke, expr);
            }
            else if (tok is VBIndexerExpr)
            {
                // The indexer is built with a null base expression and no father, so father is
                // assigned here afterwards.
                expr = ((VBIndexerExpr)tok).ParseIndexerExpr(null);
                expr._father = father;
            }
            else if (!(tok is VBPrimaryFollowExpression))
            {
                // Fallback for any other node class except primary-follow nodes: the first child
                // is parsed in its place. An early return skips the sibling step and the
                // LinePragma stamping below. A failed cast or any exception inside is swallowed,
                // leaving expr null.
                VBAST next = tok.getFirstChild();
                if (next != null)
                {
                    try
                    {
                        VBExpression nt = (VBExpression)next;
                        return Parse(nt, father);
                    }
                    catch (Exception) { }
                }
            }

            // Only the immediately following sibling is applied here, and only when it is a
            // primary-follow node other than an invocation or an indexer.
            VBAST nextToken = tok.getNextSibling();
            if (nextToken != null && nextToken is VBPrimaryFollowExpression &&
                !(nextToken is VBInvokeExpr) && !(nextToken is VBIndexerExpr))
            {

                expr = VBPrimaryFollowExpression.ParseFollow((VBPrimaryFollowExpression)nextToken, expr);
                if (expr != null)
                {
                    expr._father = father;
                    expr.LinePragma = tok.LinePragma;
                }
                VBAST nextNode = nextToken.getNextSibling();
            }
            
            // Runs for every branch that did not return early, so father and LinePragma from tok
            // replace whatever the sub-builder set on the resulting expression.
            if (expr != null)
            {
                expr._father = father;
                expr.LinePragma = tok.LinePragma;
            }
            return expr;
        }
    }

    /// <summary>
    /// Assignment node whose text is the operator; the first child is the target and the second is
    /// the value.
    /// </summary>
    public class VBAssignExpr : VBExpression, IAssignExpr
    {
        public VBAssignExpr(antlr.BaseAST tok) : base(tok) { }

        public override IGraph GetGraph(CSharpGraph father)
        {
            AssignExpr graph = new AssignExpr();
            return GetGraph(graph, father);
        }

        public AssignExpr GetGraph(AssignExpr graph, CSharpGraph father)
        {
            base.GetGraph(graph, father);
            graph.Operator = AssignExpr.OperatorFromString(getText());

            // Reads node's sibling without a null check, so an assignment node needs at least one
            // child. A child that is not a VBExpression leaves Left unset, and children after the
            // second are ignored.
            VBAST node = (VBAST)getFirstChild();
            if (node is VBExpression)
                graph.Left = Parse((VBExpression)node, graph);
            node = (VBAST)node.getNextSibling();
            if (node != null && node is VBExpression)
                graph.Right = Parse((VBExpression)node, graph);

            return graph;
        }
    }

    /// <summary>
    /// Unary node whose text names the operator; the first VBExpression child becomes the operand,
    /// stored in Right, and the loop stops there.
    /// </summary>
    public class VBUnaryExpr : VBExpression, IUnaryExpr
    {

        public VBUnaryExpr(antlr.BaseAST tok) : base(tok) { }

        public override IGraph GetGraph(CSharpGraph father)
        {
            Belvelio.Dom.UnaryExpr graph = new Belvelio.Dom.UnaryExpr();
            return GetGraph(graph, father);
        }

        public UnaryExpr GetGraph(UnaryExpr graph, CSharpGraph father)
        {
            base.GetGraph(graph, father);
            graph.Operator = UnaryExpr.OperatorFromString(getText());
            for (VBAST node = (VBAST)getFirstChild(); node != null; node = (VBAST)node.getNextSibling())
                if (node is VBExpression)
                {
                    graph.Right = Parse((VBExpression)node, graph);
                    break;
                }

            return graph;
        }
    }

    /// <summary>
    /// Binary node built like the assignment: for "a + b" the text "+" gives the operator, child a
    /// becomes Left and child b becomes Right.
    /// </summary>
    public class VBBinaryExpr : VBExpression, IBinaryExpr
    {

        public VBBinaryExpr(antlr.BaseAST tok) : base(tok) { }

        public override IGraph GetGraph(CSharpGraph father)
        {
            BinaryExpr graph = new BinaryExpr();
            return GetGraph(graph, father);
        }

        public BinaryExpr GetGraph(BinaryExpr graph, CSharpGraph father)
        {
            base.GetGraph(graph, father);
            graph.Operator = BinaryExpr.OperatorFromString(getText());

            // Needs at least one child, since its sibling is read unconditionally; children after
            // the second are ignored.
            VBAST node = (VBAST)getFirstChild();
            if (node is VBExpression)
                graph.Left = Parse((VBExpression)node, graph);
            node = (VBAST)node.getNextSibling();
            if (node != null && node is VBExpression)
                graph.Right = Parse((VBExpression)node, graph);

            return graph;
        }
    }

    /// <summary>
    /// Conditional node whose children are read in the order test, true branch, false branch.
    /// </summary>
    public class VBTernaryExpr : VBExpression, ITernaryExpr
    {
        public VBTernaryExpr(antlr.BaseAST tok) : base(tok) { }

        public override IGraph GetGraph(CSharpGraph father)
        {
            TernaryExpr graph = new TernaryExpr();
            return GetGraph(graph, father);
        }

        public TernaryExpr GetGraph(TernaryExpr graph, CSharpGraph father)
        {
            base.GetGraph(graph, father);

            // Each later part is read only when the earlier one exists and is a VBExpression, so a
            // missing or non-expression test leaves all three parts unset.
            VBAST node = (VBAST)getFirstChild();
            if (node != null)
            {
                if (node is VBExpression)
                {
                    graph.Test = Parse((VBExpression)node, graph);
                    node = (VBAST)node.getNextSibling();
                    if ((node != null) && (node is VBExpression))
                    {
                        graph.True = Parse((VBExpression)node, graph);
                        node = (VBAST)node.getNextSibling();
                        if ((node != null) && (node is VBExpression))
                        {
                            graph.False = Parse((VBExpression)node, graph);

                        }
                        node = (VBAST)node.getNextSibling();
                    }
                }
            }

            return graph;
        }
    }

    /// <summary>
    /// Cast node whose children give a target type and an operand, with an optional member access
    /// applied to a parenthesized operand.
    /// </summary>
    public class VBCastExpr : VBExpression, ICastExpr
    {
        public VBCastExpr(antlr.BaseAST tok) : base(tok) { }

        public override IGraph GetGraph(CSharpGraph father)
        {
            CastExpr graph = new CastExpr();
            return GetGraph(graph, father);
        }

        public CastExpr GetGraph(CastExpr graph, CSharpGraph father)
        {
            base.GetGraph(graph, father);

            // With children TypeRef, SubExpr(x) and MemberAccess(.y), the loop sets TargetType,
            // then Expression = x, then x.y, and stops. A non-parenthesized expression child ends
            // the loop at once.
            VBAST node = (VBAST)getFirstChild();
            while (node != null)
            {
                // The TypeRef test must come before the generic VBExpression test, because
                // VBTypeRef derives from VBExpression and would otherwise be parsed as an ordinary
                // expression.
                if (node.Type == VBLexerTokenTypes.TypeRef)
                    graph.TargetType = (TypeRef)((VBTypeRef)node).GetGraph(graph);
                else if (node is VBSubExpr)
                    graph.Expression = Parse((VBExpression)node.getFirstChild(), graph);
                else if (graph.Expression != null && node is VBMemberAccessExpr)
                {
                    graph.Expression = ((VBMemberAccessExpr)node).ParseMemberAccess(graph.Expression);
                    // ParseMemberAccess receives no father, so the cast is set as father of the
                    // new operand here.
                    graph.Expression._father = graph;
                    break;
                }
                else if (node is VBExpression)
                {
                    graph.Expression = Parse((VBExpression)node, graph);
                    break;
                }
                node = (VBAST)node.getNextSibling();
            }

            return graph;
        }
    }

    /// <summary>
    /// Parenthesized expression; its first child, when it is an expression, becomes the inner
    /// Expression.
    /// </summary>
    public class VBSubExpr : VBExpression, ISubExpr
    {
        public VBSubExpr(antlr.BaseAST tok) : base(tok) { }

        public override IGraph GetGraph(CSharpGraph father)
        {
            SubExpr graph = new SubExpr();
            return GetGraph(graph, father);
        }

        public SubExpr GetGraph(SubExpr graph, CSharpGraph father)
        {
            base.GetGraph(graph, father);
            VBAST node = (VBAST)getFirstChild();
            if (node is VBExpression)
                graph.Expression = Parse((VBExpression)node, graph);
            return graph;
        }
    }

    /// <summary>
    /// Builds a TypeRef from a type-name node and maps VB type keywords case-insensitively to C#
    /// names. It does this by rewriting the node's text and token type in place, so later readers
    /// of the same AST nodes see the rewritten values.
    /// </summary>
    public class VBTypeRef : VBExpression, ITypeRef
    {
        public VBTypeRef(antlr.BaseAST tok) : base(tok) { }

        public override IGraph GetGraph(CSharpGraph father)
        {
            TypeRef graph = new TypeRef();
            return GetGraph(graph, father);
        }

        public TypeRef GetGraph(TypeRef graph, CSharpGraph father)
        {
            base.GetGraph(graph, father);
            
            VBAST node;
            // A TypeRef node wraps the name in its children, while any other node is itself the
            // name, so both shapes can share the loop below.
            if (Type == VBLexerTokenTypes.TypeRef)
                node = (VBAST)getFirstChild();
            else
                node = this;

            // The walk follows siblings; when node started as this, siblings of the name node are
            // processed too. An ARRAY_RANK node instead leads into its first child.
            while (node != null)
            {
                // TypeName is taken from the text before the rewrite below. An IDENT "Single"
                // therefore becomes text "float" but keeps TypeName "Single" unless its token type
                // is in the built-in list.
                if (node.Type == VBTokenTypes.IDENT)
                    graph.TypeName = node.getText();
                else if (node.Type == VBLexerTokenTypes.FullName)
                    graph.TypeName = VBQualIdent.GetFullName(new VBQualIdent(node._tok));
                // An IDENT "Integer" becomes text "int" with token type 78. That type is in the
                // built-in list below, so TypeName ends as "int" and a built-in definition is
                // attached.
                if (node.getText().ToLower() == "string")
                {
                    node.setText("string");
                    node.Type = 87;
                }
                if (node.getText().ToLower() == "integer")
                {
                    node.setText("int");
                    node.Type = 78;
                }
                if (node.getText().ToLower() == "boolean")
                {
                    node.setText("bool");
                    node.Type = 79;
                }
                // This if/else-if chain starts fresh after the three checks above. "single" and
                // "variant" change only the text, while "date" becomes "object" with token type 61
                // and so counts as built-in.
                if (node.getText().ToLower() == "byte")
                {
                    node.setText("byte");
                    node.Type = 80;
                }
                else if(node.getText().ToLower() == "single")
                {
                    node.setText("float");
                    
                }
                else if (node.getText().ToLower() == "date")
                {
                    node.setText("object");
                    node.Type = 61;
                }
                else if (node.getText().ToLower() == "variant")
                {
                    node.setText("void");
                }
                // Runs after the chain, so a "date" node already rewritten to "object" matches
                // again with no further change.
                if (node.getText().ToLower() == "object")
                {
                    node.setText("object");
                    node.Type = 61;
                }
                // An IDENT node counts as built-in only when its text is exactly the lowercase
                // "string" that the mapping above writes.
                if (
                    node.Type == 87 ||
                    node.Type == STRING_LITERAL ||
                    node.Type == 84 ||
                    node.Type == 89 ||
                    node.Type == 79 ||
                    node.Type == 80 ||
                    node.Type == 78 ||
                    node.Type == 83 ||
                    node.Type == 82 ||
                    node.Type == 61 ||
                    (node.Type == VBTokenTypes.IDENT && node.getText() == "string")
                  )
                {
                    graph.TypeName = node.getText();
                    graph.Definition = AddBuiltInDefinition(graph.TypeName);
                }
                else if (node.Type == ARRAY_RANK)
                {
                    // Each rank node adds one single-dimension rank, and continue descends into
                    // its first child, so nested rank nodes each add another rank while the rank
                    // node's siblings are not visited.
                    RankSpecifier rankSpecifier = new RankSpecifier();
                    rankSpecifier.Dimensions = 1;
                     rankSpecifier._father = graph;
                    graph.ArrayRanks.Add(rankSpecifier);
                    
                    node = (VBAST)node.getFirstChild();
                    continue;
                }

                node = (VBAST)node.getNextSibling();
            }
            // Registered after the walk, so the symbol uses the last name assigned during it.
            AddSymbol(graph, graph.TypeName);
            return graph;
        }
    }

    public class VBQualIdent : VBExpression, IQualIdent
    {

        public VBQualIdent(antlr.BaseAST tok) : base(tok) { }

        /// <summary>
        /// The name is built from the first child on, not from the qualified node itself.
        /// </summary>
        public static string GetFullName(VBQualIdent qiTok)
        {
            return ConcatName(qiTok.getFirstChild(), "");
        }

        /// <summary>
        /// A pre-order walk over children and siblings that joins the text of IDENT and type-88
        /// tokens with dots. For IDENT "System" followed by sibling IDENT "IO" it gives
        /// "System.IO". The empty-name check keeps a dot from leading, and since siblings recurse
        /// as well, stack depth grows with the length of sibling chains.
        /// </summary>
        private static string ConcatName(VBAST token, string name)  
        {
            string lit = ".";
            if (token == null)
                return name;
            if (token.Type == VBTokenTypes.IDENT || token.Type == 88)
            {
                if (name != string.Empty)
                    name += lit;
                name += token.getText();
            }
            name = ConcatName(token.getFirstChild(), name);
            name = ConcatName(token.getNextSibling(), name);
            return name;
        }
    }

    /// <summary>
    /// Parameter declaration node; its children supply type, name, modifiers with attributes, and a
    /// token of type 173 that marks the parameter as ref.
    /// </summary>
    public class VBDeclArg : VBExpression, IDeclArg
    {
        public VBDeclArg(antlr.BaseAST tok) : base(tok) { }

        public override IGraph GetGraph(CSharpGraph father)
        {
            ParamDecl graph = new ParamDecl();
            return GetGraph(graph, father);
        }

        public ParamDecl GetGraph(ParamDecl graph, CSharpGraph father)
        {
            base.GetGraph(graph, father);
            for (VBAST node = (VBAST)getFirstChild(); node != null; node = (VBAST)node.getNextSibling())
            {
                if (node.Type == VBLexerTokenTypes.TypeRef)
                    graph.Type = (TypeRef)((VBTypeRef)node).GetGraph(graph);
                else if (node.Type == VBTokenTypes.IDENT)
                    graph.Name = node.getText();
                else if (node.Type == MODIFIERS)
                {
                    // When the first modifier is "params", IsParams is set and no attributes are
                    // read from that list. Otherwise every custom attribute among the modifiers is
                    // built, given an empty target and added.
                    VBAST first = (VBAST)node.getFirstChild();
                    if (first != null && first.getText() == "params")
                        graph.IsParams = true;
                    else
                    {
                        for (VBAST node2 = first; node2 != null; node2 = (VBAST)node2.getNextSibling())
                        {
                            if (node2 is VBCustomAttribute)
                            {
                                CustomAttribute ca = (CustomAttribute)((VBCustomAttribute)node2).GetGraph(graph);
                                ca.AttributeTarget = AttributeTarget.Empty;
                                graph.CustomAttributes.Add(ca);
                            }
                        }
                    }
                }
                else if (node.Type == 173)
                    graph.Direction = ParamDirection.Ref;
            }
            // Registered after the loop so name and type are complete; with several IDENT children
            // the last one is the name.
            AddDefinition(graph, graph.Name, graph.Type);
            return graph;
        }
    }

    /// <summary>
    /// Call argument; Value is the first expression child whose parse is non-null, because a null
    /// result lets the next expression child be tried.
    /// </summary>
    public class VBArg : VBExpression, IArg
    {
        public VBArg(antlr.BaseAST tok) : base(tok) { }

        public override IGraph GetGraph(CSharpGraph father)
        {
            Param graph = new Param();
            return GetGraph(graph, father);
        }

        public Param GetGraph(Param graph, CSharpGraph father)
        {
            base.GetGraph(graph, father);
            for (VBAST node = (VBAST)getFirstChild(); node != null; node = (VBAST)node.getNextSibling())
                if (graph.Value == null && node is VBExpression)
                    graph.Value = Parse((VBExpression)node, graph);

            return graph;
        }
    }

    public class VBPrimaryExpression : VBExpression, IPrimaryExpression
    {
        public VBPrimaryExpression(antlr.BaseAST tok) : base(tok) { }

        /// <summary>
        /// Chooses the Dom class by token type or node class and calls the node's own GetGraph,
        /// casting the result. If the node returns another class the cast throws
        /// InvalidCastException, and a node matching no test yields null. Type 79 is tested first
        /// and FALSE/TRUE last, so earlier tests take precedence.
        /// </summary>
        public static Expression ParsePrimaryExpr(VBExpression tok, CSharpGraph father)
        {
            Expression expr=null;
            if (tok.Type == 79) 
               expr = (BooleanLiteral)tok.GetGraph(father);
            else if (tok.Type == 78 || tok.Type == NUM_INT)
               expr = (IntegerLiteral)tok.GetGraph(father);
            else if (tok.Type == 215 || tok.Type == 214)
               expr = (IntegerLiteral)tok.GetGraph(father);
            
            else if (tok.Type == 82 || tok.Type == NUM_REAL)
               expr = (RealLiteral)tok.GetGraph(father);
            else if (tok.Type == 87 || tok.Type == STRING_LITERAL)
                expr = (StringLiteral)tok.GetGraph(father);
            else if (tok.Type == NOTHING)
               expr = (NullLiteral)tok.GetGraph(father);
            else if (tok.Type == VBTokenTypes.IDENT || tok is VBQualIdent)
               expr = (UnknownReference)tok.GetGraph(father);
            else if (tok is VBBuiltInType) 
                expr = (BuiltInType)tok.GetGraph(father);
            else if (tok.Type == ME)
               expr = (ThisRef)tok.GetGraph(father);
            else if (tok.Type == NEW)
            {
                // For a NEW node, a second child of type ARRAY_RANK means array creation; any
                // other second child, a missing one, or no children at all means object creation.
                VBAST child = tok.getFirstChild();
                if (child != null)
                {
                    child = child.getNextSibling();
                    if (child != null && child.Type == ARRAY_RANK)
                        expr = (ArrayCreateExpr)tok.GetGraph(father);
                    else
                        expr = (ObjectCreateExpr)tok.GetGraph(father);

                }else

                expr = (ObjectCreateExpr)tok.GetGraph(father);

            }
            else if (tok is VBArrayInitExpr)
                expr = (ArrayInitializer)tok.GetGraph(father);
            else if (tok.Type == VBLexerTokenTypes.TypeRef)
                
                expr = (TypeOfExpr)tok.GetGraph(father);
            else if (tok.Type == FALSE || tok.Type == TRUE)
               expr = (BooleanLiteral)tok.GetGraph(father);

            return expr;
        }
    }
    #endregion
}
