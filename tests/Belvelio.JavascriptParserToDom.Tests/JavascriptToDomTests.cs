/*
 * Tests that turn hand-built ANTLR trees with Javascript token types into the DOM. N builds nodes
 * through one factory. Method wraps statements in a class Foo with one method run, resets the
 * static JavascriptAST.CurrentScope, opens a compile unit's scope and returns the single method.
 * The tests check the declarations, if statements, expressions and for-in loops in the result, and
 * one check runs ResolveSymbols over the static symbol table the walk fills.
 */
using antlr.collections;
using Belvelio.Dom;
using Belvelio.JavascriptParserToDom;
using GARVILIO.CSharp.Parse;
using Xunit;
using T = Belvelio.JavascriptParserToDom.JavascriptTokenTypes;

public class JavascriptToDomTests
{
    /// <summary>
    /// A single factory makes every node a LinePragmaCommonAST, so the loop node can be cast to set
    /// its Line and Column.
    /// </summary>
    static readonly LinePragmaASTFactory F = new LinePragmaASTFactory();

    /// <summary>
    /// The head goes first and the children follow; the factory's make hangs the children under the
    /// head.
    /// </summary>
    static AST N(int type, string text, params AST[] children)
    {
        AST[] all = new AST[children.Length + 1];
        all[0] = F.create(type, text);
        children.CopyTo(all, 1);
        return F.make(all);
    }

    /// <summary>
    /// The statements go into run's SLIST; run has an empty parameter list. Unlike the first test,
    /// this helper does not clear the symbol table.
    /// </summary>
    static MethodDecl Method(params AST[] statements)
    {
        AST classDef = N(T.CLASS_DEF, "class", N(T.IDENT, "Foo"), N(T.OBJBLOCK, "{",
            N(T.METHOD_DEF, "function", N(T.IDENT, "run"), N(T.PARAMETERS, "PARAMETERS"), N(T.SLIST, "{", statements))));
        // The scope is reset so that a scope left open by an earlier test does not become the
        // parent.
        JavascriptAST.CurrentScope = null;
        new JavascriptAST().OpenScope(new CompileUnit());
        ClassDecl cls = (ClassDecl)new JavascriptClassNode((antlr.BaseAST)classDef).GetGraph((CSharpGraph)null);
        return Assert.IsType<MethodDecl>(Assert.Single(cls.Members));
    }

    // class Foo { function run(a) { var x = 1; if (x > a) { x = x + a; } return x; } }
    [Fact]
    public void ClassMethodStatementsAndExpressionsBecomeDom()
    {
        // The var node holds the name, then an ASSIGN wrapping the initial EXPR. The if node holds
        // the condition EXPR, then the SLIST for the true branch.
        AST method = N(T.METHOD_DEF, "function",
            N(T.IDENT, "run"),
            N(T.PARAMETERS, "PARAMETERS", N(T.PARAMETER_DEF, "PARAMETER_DEF", N(T.IDENT, "a"))),
            N(T.SLIST, "{",
                N(T.VAR, "var", N(T.IDENT, "x"), N(T.ASSIGN, "=", N(T.EXPR, "EXPR", N(T.NUM_INT, "1")))),
                N(T.IF, "if",
                    N(T.EXPR, "EXPR", N(T.GT, ">", N(T.IDENT, "x"), N(T.IDENT, "a"))),
                    N(T.SLIST, "{", N(T.EXPR, "EXPR", N(T.ASSIGN, "=", N(T.IDENT, "x"), N(T.PLUS, "+", N(T.IDENT, "x"), N(T.IDENT, "a")))))),
                N(T.RETURN, "return", N(T.EXPR, "EXPR", N(T.IDENT, "x")))));
        AST classDef = N(T.CLASS_DEF, "class", N(T.IDENT, "Foo"), N(T.OBJBLOCK, "{", method));

        // Behind the licence-gated JavascriptCompileUnit: open the unit's scope as it does, then walk the class node.
        JavascriptAST.CurrentScope = null;
        // The symbol table is cleared as well, so the ResolveSymbols call below sees only this
        // tree's names.
        JavascriptAST.SymbolTable.Clear();
        new JavascriptAST().OpenScope(new CompileUnit());
        ClassDecl cls = (ClassDecl)new JavascriptClassNode((antlr.BaseAST)classDef).GetGraph((CSharpGraph)null);

        Assert.Equal("Foo", cls.Name);
        MethodDecl m = Assert.IsType<MethodDecl>(Assert.Single(cls.Members));
        Assert.Equal("run", m.Name);
        Assert.Equal("a", Assert.Single(m.Parameters).Name);
        Assert.Equal(3, m.Statements.Count);

        Declarator x = Assert.Single(Assert.IsType<VariableDeclStmt>(m.Statements[0]).Delcarators);
        Assert.Equal("x", x.Name);
        Assert.Equal(1L, Assert.IsType<IntegerLiteral>(x.InitExpression).Value);

        IfStmt ifs = Assert.IsType<IfStmt>(m.Statements[1]);
        Assert.Equal(BinaryOperator.GreaterThan, Assert.IsType<BinaryExpr>(ifs.Condition).Operator);
        AssignExpr assign = Assert.IsType<AssignExpr>(Assert.IsType<ExprStmt>(Assert.Single(ifs.TrueStatements)).Expression);
        Assert.Equal("x", Assert.IsType<UnknownReference>(assign.Left).VariableName);
        Assert.Equal(BinaryOperator.Add, Assert.IsType<BinaryExpr>(assign.Right).Operator);

        Assert.Equal("x", Assert.IsType<UnknownReference>(Assert.IsType<ReturnStmt>(m.Statements[2]).Expression).VariableName);

        // Every name resolves (x to the variable, a to the parameter), so resolving reports success.
        Assert.True(new JavascriptAST().ResolveSymbols());
    }

    // var x = 1, y = 2; : each declarator keeps its own name and initial value.
    [Fact]
    public void EachDeclaratorKeepsItsOwnNameAndValue()
    {
        // Both declarators sit as flat name and ASSIGN pairs under one var node, and each name is
        // paired with the ASSIGN that follows it.
        MethodDecl m = Method(N(T.VAR, "var",
            N(T.IDENT, "x"), N(T.ASSIGN, "=", N(T.EXPR, "EXPR", N(T.NUM_INT, "1"))),
            N(T.IDENT, "y"), N(T.ASSIGN, "=", N(T.EXPR, "EXPR", N(T.NUM_INT, "2")))));

        DeclaratorCollection ds = Assert.IsType<VariableDeclStmt>(Assert.Single(m.Statements)).Delcarators;
        Assert.Equal(2, ds.Count);
        Assert.Equal("x", ds[0].Name);
        Assert.Equal(1L, Assert.IsType<IntegerLiteral>(ds[0].InitExpression).Value);
        Assert.Equal("y", ds[1].Name);
        Assert.Equal(2L, Assert.IsType<IntegerLiteral>(ds[1].InitExpression).Value);
    }

    // for (var k in o) {} at column 5: the loop variable's declaration gets its own column, and the loop keeps
    // column 5.
    [Fact]
    public void ForInDeclarationColumnLeavesTheLoopColumn()
    {
        // The for-in loop holds a VARIABLE_DECL (type object, name k), then IN, then the
        // collection EXPR and the body.
        AST loop = N(T.FOR, "for",
            N(T.VARIABLE_DECL, "var", N(T.TYPE_REF, "TYPE", N(T.IDENT, "object")), N(T.IDENT, "k")),
            N(T.IN, "in"),
            N(T.EXPR, "EXPR", N(T.IDENT, "o")),
            N(T.SLIST, "{"));
        ((LinePragmaCommonAST)loop).Line = 3;
        ((LinePragmaCommonAST)loop).Column = 5;

        ForEachStmt stmt = Assert.IsType<ForEachStmt>(Method(loop).Statements[0]);
        Assert.Equal("k", stmt.Name);
        Assert.Equal(5, stmt.LinePragma.Column);
        // The declarator starts one past the end of the type text. For object at column c, that is
        // c + 7.
        Assert.Equal(stmt.Type.LinePragma.Column + stmt.Type.LinePragma.Length + 1, stmt.VariableDeclarator.LinePragma.Column);
    }

    // for (k in o) { k = 1; } : the loop body holds only its own statement, not the collection again.
    [Fact]
    public void ForInBodyDoesNotRepeatTheCollection()
    {
        // With no VARIABLE_DECL, the loop's children are IN, the collection o and a body holding
        // one assignment.
        MethodDecl m = Method(N(T.FOR, "for",
            N(T.IN, "in"),
            N(T.EXPR, "EXPR", N(T.IDENT, "o")),
            N(T.SLIST, "{", N(T.EXPR, "EXPR", N(T.ASSIGN, "=", N(T.IDENT, "k"), N(T.NUM_INT, "1"))))));

        ForEachStmt loop = Assert.IsType<ForEachStmt>(Assert.Single(m.Statements));
        Assert.Equal("o", Assert.IsType<UnknownReference>(loop.Collection).VariableName);
        // Only the body's assignment is among the loop's statements; the collection o is not
        // repeated there.
        Assert.IsType<AssignExpr>(Assert.IsType<ExprStmt>(Assert.Single(loop.Statements)).Expression);
    }
}
