using System.Diagnostics;
using antlr.collections;
using Belvelio.Dom;
using Belvelio.ParserToDom;
using Belvelio.VBParserToDom;
using GARVILIO.CSharp.Parse;
using Xunit;
using L = Belvelio.VBParserToDom.VBLexerTokenTypes;
using T = Belvelio.VBParserToDom.VBTokenTypes;

public class VBToDomTests
{
    static readonly LinePragmaASTFactory F = new LinePragmaASTFactory();

    static AST N(int type, string text, params AST[] children)
    {
        AST[] all = new AST[children.Length + 1];
        all[0] = F.create(type, text);
        children.CopyTo(all, 1);
        return F.make(all);
    }

    static AST Id(string name) { return N(T.IDENT, name); }
    static AST Expr(AST e) { return N(T.EXPR, "EXPR", e); }

    static ClassDecl ToDom(params AST[] members)
    {
        // Behind the licence-gated VBCompileUnit: open the unit's scope as it does (from no scope, as a new file
        // starts), then walk the class node.
        VBAST.CurrentScope = null;
        new VBAST().OpenScope(new CompileUnit());
        AST cls = N(L.CLASS, "Class", Id("Account"), N(VBAST.MEMBERS, "MEMBERS", members));
        return (ClassDecl)new VBClassNode((antlr.BaseAST)cls).GetGraph((CSharpGraph)null);
    }

    // Class Account: Public Sub Main(): Dim total As Integer: total = Session("user"): If total > 1 Then Foo(total)
    [Fact]
    public void ClassMethodStatementsAndExpressionsBecomeDom()
    {
        ClassDecl cls = ToDom(N(L.METHOD, "Sub", N(VBAST.MODIFIERS, "MODIFIERS", Id("public")), Id("Main"),
            N(L.Statements, "STATEMENTS",
                N(T.VAR_DECL, "Dim", N(T.USING_DECL, "TYPE", Id("Integer")), Id("total")),
                Expr(N(VBAST.ASSIGN_EXPR, "=", Id("total"),
                    N(VBAST.INDEXER_EXPR, "(", Id("Session"), Expr(N(VBAST.STRING_LITERAL, "\"user\""))))),
                N(T.IF_STMT, "If", N(VBAST.BINARY_EXPR, ">", Id("total"), N(VBAST.NUM_INT, "1")),
                    N(T.STATEMENTS, "STATEMENTS",
                        Expr(N(VBAST.INVOKE, "(", Id("Foo"), N(VBAST.ARGS, "ARGS", Expr(Id("total"))))))))));

        Assert.Equal("Account", cls.Name);
        Assert.Equal(TypeModifiers.Class, cls.TypeAttributes);
        MethodDecl m = Assert.IsType<MethodDecl>(Assert.Single(cls.Members));
        Assert.Equal("Main", m.Name);
        Assert.Equal(Modifiers.Public | Modifiers.Virtual | Modifiers.Override, m.Attributes);
        Assert.Equal(3, m.Statements.Count);

        // "Integer" is VB's name for the built-in int.
        VariableDeclStmt dim = Assert.IsType<VariableDeclStmt>(m.Statements[0]);
        Assert.Equal("int", dim.Type.TypeName);
        Assert.Equal("total", Assert.Single(dim.Delcarators).Name);

        // Session("key") is tracked as a variable of its own, Session_key.
        AssignExpr assign = Assert.IsType<AssignExpr>(Assert.IsType<ExprStmt>(m.Statements[1]).Expression);
        Assert.Equal("total", Assert.IsType<UnknownReference>(assign.Left).VariableName);
        IndexerRef session = Assert.IsType<IndexerRef>(assign.Right);
        Assert.Equal("Session_user", ((UnknownReference)session.Target).Definition.Name);

        IfStmt ifs = Assert.IsType<IfStmt>(m.Statements[2]);
        BinaryExpr test = Assert.IsType<BinaryExpr>(ifs.Condition);
        Assert.Equal(BinaryOperator.GreaterThan, test.Operator);
        Assert.Equal(1L, Assert.IsType<IntegerLiteral>(test.Right).Value);
        MethodInvokeExpr call = Assert.IsType<MethodInvokeExpr>(Assert.IsType<ExprStmt>(Assert.Single(ifs.TrueStatements)).Expression);
        Assert.Equal("Foo", Assert.IsType<UnknownReference>(call.Target.Target).VariableName);
        Assert.Equal("total", Assert.IsType<UnknownReference>(((Param)Assert.Single(call.Parameters)).Value).VariableName);
    }

    // VB type names map onto the built-in types the DOM knows.
    [Theory]
    [InlineData("String", "string")]
    [InlineData("Boolean", "bool")]
    [InlineData("Date", "object")]
    [InlineData("Byte", "byte")]
    [InlineData("Customer", "Customer")]
    public void FieldTypesMapToBuiltIns(string vbType, string domType)
    {
        ClassDecl cls = ToDom(N(L.VARIABLE, "Dim", N(L.TypeRef, "TYPE", Id(vbType)), Id("f")));
        FieldDecl f = Assert.IsType<FieldDecl>(Assert.Single(cls.Members));
        Assert.Equal(domType, f.Type.TypeName);
        Assert.Equal("f", Assert.Single(f.Delcarators).Name);
    }

    static Expression AssignedValue(AST literal)
    {
        ClassDecl cls = ToDom(N(L.METHOD, "Sub", Id("Main"),
            N(L.Statements, "STATEMENTS", Expr(N(VBAST.ASSIGN_EXPR, "=", Id("total"), literal)))));
        MethodDecl m = (MethodDecl)Assert.Single(cls.Members);
        return Assert.IsType<AssignExpr>(Assert.IsType<ExprStmt>(Assert.Single(m.Statements)).Expression).Right;
    }

    static AST At(AST node, int column) { ((LinePragmaCommonAST)node).Line = 3; ((LinePragmaCommonAST)node).Column = column; return node; }

    // total = x.Name: the member access starts where x does.
    [Fact]
    public void MemberAccessTakesThePositionOfItsTarget()
    {
        MemberAccess ma = Assert.IsType<MemberAccess>(AssignedValue(
            N(T.EXPR, "EXPR", At(Id("x"), 9), At(N(VBAST.MEMBER_ACCESS, "Name"), 11))));
        Assert.Equal("Name", ma.MemberName);
        Assert.Equal(9, ma.LinePragma.Column);
    }

    // For Each v As Integer In items: Next, at column 5: the loop variable's declaration gets its own column, and the
    // loop keeps column 5.
    [Fact]
    public void ForEachDeclarationColumnLeavesTheLoopColumn()
    {
        ClassDecl cls = ToDom(N(L.METHOD, "Sub", Id("Main"), N(L.Statements, "STATEMENTS",
            At(N(T.FOREACH_STMT, "For", N(36, "VARIABLE_DEF",
                N(14, "DECLARATOR", Id("v"), N(T.USING_DECL, "TYPE", Id("Integer"))), Expr(Id("items")))), 5))));

        ForEachStmt loop = Assert.IsType<ForEachStmt>(((MethodDecl)Assert.Single(cls.Members)).Statements[0]);
        Assert.Equal("v", loop.Name);
        Assert.Equal(5, loop.LinePragma.Column);
        Assert.Equal(loop.Type.LinePragma.Column + loop.Type.LinePragma.Length + 1, loop.VariableDeclarator.LinePragma.Column);
    }

    // Select Case total: Case 1: Case Else: End Select: the case keeps its value as its condition; Case Else has none.
    [Fact]
    public void SelectCaseKeepsEachCaseValue()
    {
        ClassDecl cls = ToDom(N(L.METHOD, "Sub", Id("Main"), N(L.Statements, "STATEMENTS",
            N(T.SWITCH_STMT, "Select", Expr(Id("total")),
                N(T.SWITCH_SECTION, "SECTION", N(T.SWITCH_SECTION_CASE, "Case", Expr(N(VBAST.NUM_INT, "1")))),
                N(T.SWITCH_SECTION, "SECTION", N(T.SWITCH_SECTION_DEFAULT, "Else"))))));

        SwitchStmt select = Assert.IsType<SwitchStmt>(((MethodDecl)Assert.Single(cls.Members)).Statements[0]);
        Assert.Equal(2, select.Cases.Count);
        Assert.Equal(1L, Assert.IsType<IntegerLiteral>(select.Cases[0].Condition).Value);
        Assert.True(select.Cases[1].IsDefault);
        Assert.Null(select.Cases[1].Condition);
    }

    // Imports System.IO names the namespace System.IO whole.
    [Fact]
    public void ImportOfADottedNamespaceKeepsEveryPart()
    {
        Import imp = (Import)new VBUsingNode((antlr.BaseAST)N(VBAST.IMPORTS, "Imports",
            N(L.FullName, "FullName", Id("System"), Id("IO")))).GetGraph((CSharpGraph)null);
        Assert.Equal("System.IO", imp.Namespace);
    }

    // total = 10UL: the unsigned marker before the final L is dropped, so the value is read and typed long.
    [Fact]
    public void UnsignedLongLiteralKeepsItsValueAndIsLong()
    {
        IntegerLiteral lit = Assert.IsType<IntegerLiteral>(AssignedValue(N(VBAST.NUM_INT, "10UL")));
        Assert.Equal(10L, lit.Value);
        Assert.Equal("long", lit.ResultType.Name);
    }

    // total = 1.5: a real literal without a suffix is a double.
    [Fact]
    public void UnsuffixedRealLiteralIsDouble()
    {
        RealLiteral lit = Assert.IsType<RealLiteral>(AssignedValue(N(VBAST.NUM_REAL, "1.5")));
        Assert.Equal(1.5, lit.Value);
        Assert.Equal("double", lit.ResultType.Name);
    }

    // Dim total As Integer: total = 1: the type and the variable both resolve, so resolving reports success.
    [Fact]
    public void TypeAndVariableThatResolveReportSuccess()
    {
        VBAST.SymbolTable.Clear();
        ToDom(N(L.METHOD, "Sub", Id("Main"), N(L.Statements, "STATEMENTS",
            N(T.VAR_DECL, "Dim", N(T.USING_DECL, "TYPE", Id("Integer")), Id("total")),
            Expr(N(VBAST.ASSIGN_EXPR, "=", Id("total"), N(VBAST.NUM_INT, "1"))))));
        Assert.True(new VBAST().ResolveSymbols());
    }

    // Two files resolved one after the other, as in a solution: the second file's ids start above its symbol count.
    // Its unresolved type Ledger goes to the global scope, and its cached full name is looked up under its own id;
    // read at the entry count, the key was missing and the resolver threw (caught and logged).
    [Fact]
    public void UnresolvedTypeInALaterFileResolvesWithoutError()
    {
        VBAST.startDefId = GeneralAST.defCount;
        ToDom(N(L.VARIABLE, "Dim", N(L.TypeRef, "TYPE", Id("Integer")), Id("a"), Id("b"), Id("c"), Id("d")));
        new VBAST().ResolveSymbols();

        VBAST.startDefId = GeneralAST.defCount;
        ToDom(N(L.VARIABLE, "Dim", N(L.TypeRef, "TYPE", Id("Ledger")), Id("l")));
        var output = new System.IO.StringWriter();
        var log = new TextWriterTraceListener(output);
        Trace.Listeners.Add(log);
        try
        {
            new VBAST().ResolveSymbols();
            log.Flush();
        }
        finally
        {
            Trace.Listeners.Remove(log);
        }
        Assert.DoesNotContain("Exception", output.ToString());
    }
}
