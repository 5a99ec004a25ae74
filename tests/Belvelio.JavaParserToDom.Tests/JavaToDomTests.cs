using System.Linq;
using antlr.collections;
using Belvelio.Dom;
using Belvelio.JavaParserToDom;
using GARVILIO.CSharp.Parse;
using Xunit;
using T = Belvelio.JavaParserToDom.JavaTokenTypes;

public class JavaToDomTests
{
    /// <summary>
    /// Shared factory for every node the tests build; the for-each test casts its nodes to
    /// LinePragmaCommonAST to set a line and column, so nodes from this factory carry position
    /// data.
    /// </summary>
    static readonly LinePragmaASTFactory F = new LinePragmaASTFactory();

    /// <summary>
    /// Builds one subtree: slot 0 holds the new root and the remaining slots hold the children in
    /// order, and make hangs the children under the root. With no children the array has length 1
    /// and a bare leaf comes back.
    /// </summary>
    static AST N(int type, string text, params AST[] children)
    {
        AST[] all = new AST[children.Length + 1];
        all[0] = F.create(type, text);
        children.CopyTo(all, 1);
        return F.make(all);
    }

    /// <summary>
    /// JavaAST.CurrentScope is static, so each conversion must reset it first; otherwise a scope
    /// left open by an earlier test would still be current.
    /// </summary>
    static ClassDecl ToDom(AST classDef)
    {
        // Behind the licence-gated JavaCompileUnit: start with no scope open and open the unit's scope as the
        // compile unit does, then walk the class node.
        JavaAST.CurrentScope = null;
        new JavaAST().OpenScope(new CompileUnit());
        return (ClassDecl)new JavaClassNode((antlr.BaseAST)classDef).GetGraph((CSharpGraph)null);
    }

    // class Foo { public int run(int a) { int x = 1; x = x + a; return x; } }
    [Fact]
    public void ClassMethodStatementsAndExpressionsBecomeDom()
    {
        // The method node's children are, in order, modifiers, return type, name, parameters and
        // body; each statement in the body is a child of the SLIST node.
        AST method = N(T.METHOD, "METHOD",
            N(T.MODIFIERS, "MODIFIERS", N(T.IDENT, "public")),
            N(T.TYPELESS_TYPE, "TYPE", N(T.IDENT, "int")),
            N(T.IDENT, "run"),
            N(T.PARAMETERS, "PARAMETERS", N(T.PARAMETER_DEF, "PARAMETER_DEF", N(T.TYPE, "TYPE", N(T.IDENT, "int")), N(T.IDENT, "a"))),
            N(T.SLIST, "{",
                N(T.VARIABLE_DEF, "VARIABLE_DEF", N(T.TYPE, "TYPE", N(T.IDENT, "int")), N(T.IDENT, "x"),
                    N(T.ASSIGN, "=", N(T.EXPR, "EXPR", N(T.NUM_INT, "1")))),
                N(T.EXPR, "EXPR", N(T.ASSIGN, "=", N(T.IDENT, "x"), N(T.PLUS, "+", N(T.IDENT, "x"), N(T.IDENT, "a")))),
                N(T.LITERAL_return, "return", N(T.EXPR, "EXPR", N(T.IDENT, "x")))));
        // A class node holds its modifiers, its name and an OBJBLOCK, and the members sit under
        // the OBJBLOCK.
        ClassDecl cls = ToDom(N(T.CLASS_DEF, "class", N(T.MODIFIERS, "MODIFIERS"), N(T.IDENT, "Foo"), N(T.OBJBLOCK, "OBJBLOCK", method)));

        Assert.Equal("Foo", cls.Name);
        MethodDecl m = Assert.IsType<MethodDecl>(Assert.Single(cls.Members));
        Assert.Equal("run", m.Name);
        Assert.True((m.Attributes & Modifiers.Public) != 0);
        Assert.Equal("a", Assert.Single(m.Parameters).Name);
        // Three statements: the declaration of x, the assignment, and the return.
        Assert.Equal(3, m.Statements.Count);

        VariableDeclStmt decl = Assert.IsType<VariableDeclStmt>(m.Statements[0]);
        Declarator x = Assert.Single(decl.Delcarators);
        Assert.Equal("x", x.Name);
        // The integer literal holds its value as a long, so 1L is compared, not 1.
        Assert.Equal(1L, Assert.IsType<IntegerLiteral>(x.InitExpression).Value);

        AssignExpr assign = Assert.IsType<AssignExpr>(Assert.IsType<ExprStmt>(m.Statements[1]).Expression);
        // Plain identifiers become UnknownReference, because nothing here resolves them to a local
        // or a parameter.
        Assert.Equal("x", Assert.IsType<UnknownReference>(assign.Left).VariableName);
        BinaryExpr sum = Assert.IsType<BinaryExpr>(assign.Right);
        Assert.Equal(BinaryOperator.Add, sum.Operator);
        Assert.Equal("a", Assert.IsType<UnknownReference>(sum.Right).VariableName);

        Assert.Equal("x", Assert.IsType<UnknownReference>(Assert.IsType<ReturnStmt>(m.Statements[2]).Expression).VariableName);
    }

    // class Foo { static { a = 1; b = 2; } static { c = 3; } } : one static constructor holds all three statements.
    [Fact]
    public void StaticInitializerBlocksAllLandInTheStaticConstructor()
    {
        // Builds the statement "name = value;" so each initializer block can hold several
        // assignments.
        AST Set(string name, string value) =>
            N(T.EXPR, "EXPR", N(T.ASSIGN, "=", N(T.IDENT, name), N(T.NUM_INT, value)));
        ClassDecl cls = ToDom(N(T.CLASS_DEF, "class", N(T.MODIFIERS, "MODIFIERS"), N(T.IDENT, "Foo"), N(T.OBJBLOCK, "OBJBLOCK",
            N(T.STATIC_INIT, "STATIC_INIT", N(T.SLIST, "{", Set("a", "1"), Set("b", "2"))),
            N(T.STATIC_INIT, "STATIC_INIT", N(T.SLIST, "{", Set("c", "3"))))));

        // Both STATIC_INIT blocks feed the same constructor, so the class ends up with one member,
        // not two.
        ConstructorDecl ctor = Assert.IsType<ConstructorDecl>(Assert.Single(cls.Members));
        Assert.Equal(new[] { "a", "b", "c" }, ctor.Statements.Cast<ExprStmt>()
            .Select(st => ((UnknownReference)((AssignExpr)st.Expression).Left).VariableName).ToArray());
    }

    // import java.util.List; records the package "java.util"; import foo; keeps the name whole.
    [Theory]
    [InlineData(true, "java.util")]
    [InlineData(false, "foo")]
    public void ImportRecordsItsPackage(bool qualified, string expected)
    {
        // Qualified names nest to the left: java.util.List is DOT(DOT(java, util), List), and the
        // import keeps everything before the last name.
        AST name = qualified
            ? N(T.DOT, ".", N(T.DOT, ".", N(T.IDENT, "java"), N(T.IDENT, "util")), N(T.IDENT, "List"))
            : N(T.IDENT, "foo");
        // An import is converted on its own, with no class or scope set up around it.
        Import imp = (Import)new JavaUsingNode((antlr.BaseAST)N(T.IMPORT, "import", name)).GetGraph((CSharpGraph)null);
        Assert.Equal(expected, imp.Namespace);
    }

    // class Foo { void run() { for (int v : items) {} } }, the for at column 5: the loop variable's declaration gets its
    // own column, and the loop keeps column 5.
    [Fact]
    public void ForEachDeclarationColumnLeavesTheLoopColumn()
    {
        AST loop = N(T.LITERAL_for, "for",
            N(T.FOR_EACH_CLAUSE, "FOR_EACH_CLAUSE",
                N(T.PARAMETER_DEF, "PARAMETER_DEF", N(T.TYPE, "TYPE", N(T.IDENT, "int")), N(T.IDENT, "v")),
                N(T.EXPR, "EXPR", N(T.IDENT, "items"))),
            N(T.SLIST, "{"));
        ((LinePragmaCommonAST)loop).Line = 3;
        ((LinePragmaCommonAST)loop).Column = 5;
        // Without its declaration, the loop's column of 5 would be the only position data in this
        // tree.
        AST method = N(T.METHOD, "METHOD", N(T.MODIFIERS, "MODIFIERS"), N(T.TYPELESS_TYPE, "TYPE", N(T.IDENT, "void")),
            N(T.IDENT, "run"), N(T.PARAMETERS, "PARAMETERS"), N(T.SLIST, "{", loop));
        ClassDecl cls = ToDom(N(T.CLASS_DEF, "class", N(T.MODIFIERS, "MODIFIERS"), N(T.IDENT, "Foo"), N(T.OBJBLOCK, "OBJBLOCK", method)));

        ForEachStmt stmt = Assert.IsType<ForEachStmt>(((MethodDecl)Assert.Single(cls.Members)).Statements[0]);
        Assert.Equal("v", stmt.Name);
        // The loop keeps the column set on its own node.
        Assert.Equal(5, stmt.LinePragma.Column);
        // The declarator sits one column past the end of the type, so a type at column c with
        // length 3 puts v at column c + 4.
        Assert.Equal(stmt.Type.LinePragma.Column + stmt.Type.LinePragma.Length + 1, stmt.VariableDeclarator.LinePragma.Column);
    }

    // A new run starts from empty tables: ClearTables drops what the last conversion registered.
    [Fact]
    public void ClearTablesForgetsThePreviousRun()
    {
        // This class node has no MODIFIERS child, and its field of type Bar named next is enough
        // to put entries into the symbol table.
        ToDom(N(T.CLASS_DEF, "class", N(T.IDENT, "Bar"), N(T.OBJBLOCK, "OBJBLOCK",
            N(T.VARIABLE, "VARIABLE", N(T.TYPE, "TYPE", N(T.IDENT, "Bar")), N(T.IDENT, "next")))));
        Assert.NotEqual(0, JavaAST.SymbolTable.Count);

        // After ClearTables the symbol table, the first-name index and the current compile unit
        // are all empty.
        JavaSolution.ClearTables();

        Assert.Equal(0, JavaAST.SymbolTable.Count);
        Assert.Empty(Belvelio.ParserToDom.GeneralAST.AllSymbolsIDByFirstName);
        Assert.Null(JavaAST.currentCompileUnit);
    }

    // class Foo { double half() { return 2.5; } } : a real literal with no suffix is a double.
    [Fact]
    public void UnsuffixedRealLiteralIsTypedDouble()
    {
        AST method = N(T.METHOD, "METHOD",
            N(T.MODIFIERS, "MODIFIERS"),
            N(T.TYPELESS_TYPE, "TYPE", N(T.IDENT, "double")),
            N(T.IDENT, "half"),
            N(T.PARAMETERS, "PARAMETERS"),
            N(T.SLIST, "{", N(T.LITERAL_return, "return", N(T.EXPR, "EXPR", N(T.NUM_DOUBLE, "2.5")))));
        ClassDecl cls = ToDom(N(T.CLASS_DEF, "class", N(T.MODIFIERS, "MODIFIERS"), N(T.IDENT, "Foo"), N(T.OBJBLOCK, "OBJBLOCK", method)));

        MethodDecl m = Assert.IsType<MethodDecl>(Assert.Single(cls.Members));
        RealLiteral half = Assert.IsType<RealLiteral>(Assert.IsType<ReturnStmt>(Assert.Single(m.Statements)).Expression);
        // The literal text "2.5" has no f or d suffix, and its result type still comes out as
        // double.
        Assert.Equal("double", half.ResultType.Name);
    }

    // class Foo { int[][] rows() { return new int[][] { new int[] { 1, 2 }, new int[] { 3, 4 }, new int[] { 5, 6 } }; } }
    // : three rows of one level each make an array of rank 2, not 3.
    [Fact]
    public void NestedArrayCreationTakesTheNestingDepthAsItsRank()
    {
        // Each row is new int[] { a, b }, with a single ARRAY_DECLARATOR, so every row has one
        // level.
        System.Func<int, int, AST> row = (a, b) => N(T.EXPR, "EXPR", N(T.LITERAL_new, "new", N(T.LITERAL_int, "int"), N(T.ARRAY_DECLARATOR, "["),
            N(T.ARRAY_INIT, "{", N(T.EXPR, "EXPR", N(T.NUM_INT, a.ToString())), N(T.EXPR, "EXPR", N(T.NUM_INT, b.ToString())))));
        // Nesting two ARRAY_DECLARATOR nodes gives the outer creation two levels, and the
        // initializer holds three row expressions.
        AST create = N(T.LITERAL_new, "new", N(T.LITERAL_int, "int"), N(T.ARRAY_DECLARATOR, "[", N(T.ARRAY_DECLARATOR, "[")),
            N(T.ARRAY_INIT, "{", row(1, 2), row(3, 4), row(5, 6)));
        AST method = N(T.METHOD, "METHOD",
            N(T.MODIFIERS, "MODIFIERS"),
            N(T.TYPELESS_TYPE, "TYPE", N(T.IDENT, "int")),
            N(T.IDENT, "rows"),
            N(T.PARAMETERS, "PARAMETERS"),
            N(T.SLIST, "{", N(T.LITERAL_return, "return", N(T.EXPR, "EXPR", create))));
        ClassDecl cls = ToDom(N(T.CLASS_DEF, "class", N(T.MODIFIERS, "MODIFIERS"), N(T.IDENT, "Foo"), N(T.OBJBLOCK, "OBJBLOCK", method)));

        MethodDecl m = Assert.IsType<MethodDecl>(Assert.Single(cls.Members));
        ArrayCreateExpr rows = Assert.IsType<ArrayCreateExpr>(Assert.IsType<ReturnStmt>(Assert.Single(m.Statements)).Expression);
        Assert.Equal(3, rows.Initializer.InitialValues.Count);
        // The rank comes from the nesting depth of the declarators (2), not from the number of
        // initializer values (3).
        Assert.Equal(2, rows.DimensionCount);
    }
}
