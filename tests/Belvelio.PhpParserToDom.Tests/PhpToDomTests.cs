using antlr.collections;
using Belvelio.Dom;
using Belvelio.PhpParserToDom;
using GARVILIO.CSharp.Parse;
using Xunit;
using T = Belvelio.PhpParserToDom.PhpParser;

public class PhpToDomTests
{
    static readonly LinePragmaPhpASTFactory F = new LinePragmaPhpASTFactory();
    const int Name = PhpLexer.MethodNode, Block = 6;

    static AST N(int type, string text, params AST[] children)
    {
        AST[] all = new AST[children.Length + 1];
        all[0] = F.create(type, text);
        children.CopyTo(all, 1);
        return F.make(all);
    }

    static AST Var(string name) { return N(T.VARIABLE, "$", N(T.IDENTIFIER, name)); }

    static AST Method(string name, params AST[] statements)
    {
        return N(T.METHOD_DECL, "function", N(Name, "Name", N(T.IDENTIFIER, name)), N(T.SLIST, "{", statements));
    }

    static ClassDecl ToDom(params AST[] members)
    {
        // Behind the licence-gated PhpCompileUnit: open the unit's scope as it does, then walk the class node.
        PhpAST.CurrentScope = null;
        new PhpAST().OpenScope(new CompileUnit());
        AST cls = N(T.CLASS_DEFINITION, "class", N(Name, "Name", N(T.IDENTIFIER, "Account")), N(Block, "{", members));
        return (ClassDecl)new PhpClassNode((antlr.BaseAST)cls).GetGraph((CSharpGraph)null);
    }

    // class Account { function deposit() { $a = new Account(); return $amount . 1; } }
    [Fact]
    public void ClassMethodStatementsAndExpressionsBecomeDom()
    {
        ClassDecl cls = ToDom(Method("deposit",
            N(T.ASSIGN, "=", Var("a"), N(T.OBJ_CREATE, "new", N(T.IDENTIFIER, "Account"))),
            N(T.STAT_RETURN, "return", N(T.CONCAT, ".", Var("amount"), N(T.LITERAL_INT, "1")))));

        Assert.Equal("Account", cls.Name);
        MethodDecl m = Assert.IsType<MethodDecl>(Assert.Single(cls.Members));
        Assert.Equal("deposit", m.Name);
        Assert.True((m.Attributes & Modifiers.Public) != 0);
        ParamDecl argv = Assert.Single(m.Parameters);
        Assert.True(argv.IsParams);

        AssignExpr assign = Assert.IsType<AssignExpr>(Assert.IsType<ExprStmt>(m.Statements[0]).Expression);
        Assert.Equal("a", Assert.IsType<UnknownReference>(assign.Left).VariableName);
        Assert.Equal("Account", Assert.IsType<ObjectCreateExpr>(assign.Right).CreateType.TypeName);

        BinaryExpr sum = Assert.IsType<BinaryExpr>(Assert.IsType<ReturnStmt>(m.Statements[1]).Expression);
        Assert.Equal(BinaryOperator.Add, sum.Operator);
        Assert.Equal("amount", Assert.IsType<UnknownReference>(sum.Left).VariableName);
        Assert.Equal(1L, Assert.IsType<IntegerLiteral>(sum.Right).Value);

        // Undeclared variables become locals; one assigned a new object takes that class as its type.
        Assert.Equal(4, m.Statements.Count);
        VariableDeclStmt a = Assert.IsType<VariableDeclStmt>(m.Statements[2]);
        Assert.Equal("a", Assert.Single(a.Delcarators).Name);
        Assert.Equal("Account", a.Type.TypeName);
        Assert.Equal("object", Assert.IsType<VariableDeclStmt>(m.Statements[3]).Type.TypeName);
    }

    // class Account { function deposit() { $a = new Account(); } }, with the base type object known: every type and
    // variable resolves, so resolving reports success.
    [Fact]
    public void TypesAndVariableThatResolveReportSuccess()
    {
        PhpAST.SymbolTable.Clear();
        ToDom(Method("deposit", N(T.ASSIGN, "=", Var("a"), N(T.OBJ_CREATE, "new", N(T.IDENTIFIER, "Account")))));
        new PhpAST().AddBuiltInDefinition(PhpAST._BaseObjectType);
        Assert.True(new PhpAST().ResolveSymbols());
    }

    // function __construct() {} and function Account() {} are the class's constructor, entered under its name.
    [Theory]
    [InlineData("__construct")]
    [InlineData("Account")]
    public void MethodNamedLikeTheClassOrConstructIsTheConstructor(string name)
    {
        ClassDecl cls = ToDom(Method(name));
        ConstructorDecl ctor = Assert.IsType<ConstructorDecl>(Assert.Single(cls.Members));
        Assert.Equal("Account", ctor.Name);
        Assert.True(cls.Constructors.Definitions.Contains(ctor.Definition));
    }

    // function f() { try { return 1; } finally { return 2; } }: the finally body lands in Finally.
    [Fact]
    public void TryFinallyKeepsTheFinallyBody()
    {
        ClassDecl cls = ToDom(Method("f", N(T.TRY_CATCH_FINALLY_STATEMENT, "try",
            N(T.SLIST, "{", N(T.STAT_RETURN, "return", N(T.LITERAL_INT, "1"))),
            N(T.FINALLY, "finally", N(T.SLIST, "{", N(T.STAT_RETURN, "return", N(T.LITERAL_INT, "2")))))));

        TryCatchFinallyStmt stmt = Assert.IsType<TryCatchFinallyStmt>(((MethodDecl)cls.Members[0]).Statements[0]);
        Assert.Equal(1L, ((IntegerLiteral)((ReturnStmt)Assert.Single(stmt.Try)).Expression).Value);
        Assert.Equal(2L, ((IntegerLiteral)((ReturnStmt)Assert.Single(stmt.Finally)).Expression).Value);
    }

    // foreach ($items as $v) {} at column 5: the loop variable's declaration gets its own column, and the loop keeps
    // column 5.
    [Fact]
    public void ForEachDeclarationColumnLeavesTheLoopColumn()
    {
        AST loop = N(T.FOREACH_STATEMENT, "foreach", Var("items"), N(30, "as", Var("v")), N(T.SLIST, "{"));
        ((LinePragmaCommonAST)loop).Line = 3;
        ((LinePragmaCommonAST)loop).Column = 5;

        ForEachStmt stmt = Assert.IsType<ForEachStmt>(((MethodDecl)ToDom(Method("f", loop)).Members[0]).Statements[0]);
        Assert.Equal("v", stmt.Name);
        Assert.Equal(5, stmt.LinePragma.Column);
        Assert.Equal(stmt.Type.LinePragma.Column + stmt.Type.LinePragma.Length + 1, stmt.VariableDeclarator.LinePragma.Column);
    }

    // x::a::b, the chain following x: each name is accessed once, b on the access of a on x.
    [Fact]
    public void MemberAccessFollowedByAnotherIsAppliedOnce()
    {
        PhpAST.CurrentScope = null;
        new PhpAST().OpenScope(new CompileUnit());
        AST chain = N(T.EXPR_STATIC_FIELD_REF, "::", N(T.VAR_IDENTIFIER, "$", N(T.IDENTIFIER, "a")),
            N(T.EXPR_STATIC_FIELD_REF, "::", N(T.VAR_IDENTIFIER, "$", N(T.IDENTIFIER, "b"))));
        UnknownReference x = new UnknownReference();
        x.VariableName = "x";

        Expression result = PhpPrimaryFollowExpression.ParseFollow((PhpExpression)new PhpAST().Factory((antlr.BaseAST)chain), x);

        MemberAccess b = Assert.IsType<MemberAccess>(result);
        Assert.Equal("b", b.MemberName);
        MemberAccess a = Assert.IsType<MemberAccess>(b.Target);
        Assert.Equal("a", a.MemberName);
        Assert.Same(x, a.Target);
    }

    // $mask = 0x1F; the trailing F is a hex digit, not a float suffix.
    [Fact]
    public void HexLiteralEndingInFKeepsItsLastDigit()
    {
        PhpAST.CurrentScope = null;
        new PhpAST().OpenScope(new CompileUnit());
        RealLiteral lit = new PhpRealLiteral((antlr.BaseAST)F.create(T.LITERAL_INT, "0x1F")).GetGraph(new RealLiteral(), null);
        Assert.Equal(31.0, lit.Value);
    }
}
