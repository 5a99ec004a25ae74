using System.Linq;
using antlr.collections;
using Belvelio.Dom;
using Belvelio.RubyParserToDom;
using GARVILIO.CSharp.Parse;
using Xunit;
using L = Belvelio.RubyParserToDom.RubyLexer;
using P = Belvelio.RubyParserToDom.RubyParserTokenTypes;
using T = Belvelio.RubyParserToDom.RubyTokenTypes;

public class RubyToDomTests
{
    static readonly LinePragmaRubyASTFactory F = new LinePragmaRubyASTFactory();

    static AST N(int type, string text, params AST[] children)
    {
        AST[] all = new AST[children.Length + 1];
        all[0] = F.create(type, text);
        children.CopyTo(all, 1);
        return F.make(all);
    }

    static AST Id(string name) { return N(P.IDENTIFIER, name); }

    // class Account
    //   def deposit
    //     @balance = amount
    //     total = @balance
    //     return total
    //   end
    // end
    [Fact]
    public void ClassMethodStatementsAndExpressionsBecomeDom()
    {
        // Behind the licence-gated RubyCompileUnit: open the unit's scope as it does, then walk the class node.
        RubyAST.CurrentScope = null;
        RubyAST.SymbolTable.Clear();
        new RubyAST().OpenScope(new CompileUnit());
        AST method = N(T.METHOD, "def", Id("deposit"), N(L.STATEMENTS, "STATEMENTS",
            N(L.ASSIGN, "=", Id("@balance"), Id("amount")),
            N(L.ASSIGN, "=", Id("total"), Id("@balance")),
            N(L.LITERAL_return, "return", N(T.EXPR, "EXPR", Id("total")))));
        AST cls = N(T.CLASS, "class", Id("Account"), N(T.STATEMENTS, "STATEMENTS", method));
        ClassDecl c = (ClassDecl)new RubyClassNode((antlr.BaseAST)cls).GetGraph((CSharpGraph)null);

        Assert.Equal("Account", c.Name);
        Assert.Equal(2, c.Members.Count);
        MethodDecl m = Assert.IsType<MethodDecl>(c.Members[0]);
        Assert.Equal("deposit", m.Name);

        AssignExpr first = Assert.IsType<AssignExpr>(Assert.IsType<ExprStmt>(m.Statements[0]).Expression);
        Assert.Equal(AssignOperator.Assign, first.Operator);
        Assert.Equal("@balance", Assert.IsType<UnknownReference>(first.Left).VariableName);
        Assert.Equal("amount", Assert.IsType<UnknownReference>(first.Right).VariableName);
        Assert.Equal("total", Assert.IsType<UnknownReference>(Assert.IsType<ReturnStmt>(m.Statements[2]).Expression).VariableName);

        // Ruby declares nothing: the plain names become locals of the method, @balance a field of the class.
        Assert.Equal(new[] { "amount", "total" },
            m.Statements.Cast<Statement>().OfType<VariableDeclStmt>().Select(s => s.Delcarators[0].Name).ToArray());
        FieldDecl field = Assert.IsType<FieldDecl>(c.Members[1]);
        Assert.Equal("@balance", field.Delcarators[0].Name);

        // Every name resolves, so resolving reports success.
        Assert.True(new RubyAST().ResolveSymbols());
    }

    // a.b, the member b following a: the member access starts where a does, and a keeps its position.
    [Fact]
    public void FollowingMemberAccessTakesThePositionOfItsTarget()
    {
        RubyAST.CurrentScope = null;
        new RubyAST().OpenScope(new CompileUnit());
        LinePragmaCommonAST a = (LinePragmaCommonAST)Id("a"), b = (LinePragmaCommonAST)N(P.MemberAccess, "b");
        a.Line = b.Line = 1;
        a.Column = 5;
        b.Column = 7;
        RubyExpression head = (RubyExpression)new RubyAST().Factory((antlr.BaseAST)N(T.EXPR, "EXPR", a, b).getFirstChild());

        MemberAccess e = Assert.IsType<MemberAccess>(RubyExpression.Parse(head, null));

        Assert.Equal("b", e.MemberName);
        Assert.Equal(5, e.LinePragma.Column);
        Assert.Equal(5, head.LinePragma.Column);
    }

    // def sum; amount; end returns amount: a body ending in an expression ends in a return of it.
    [Fact]
    public void MethodReturnsItsLastExpression()
    {
        RubyAST.CurrentScope = null;
        new RubyAST().OpenScope(new CompileUnit());
        AST method = N(T.METHOD, "def", Id("sum"), N(L.STATEMENTS, "STATEMENTS", N(T.EXPR, "EXPR", Id("amount"))));
        MethodDecl m = (MethodDecl)new RubyMethodNode((antlr.BaseAST)method).GetGraph((CSharpGraph)null);

        ReturnStmt ret = Assert.IsType<ReturnStmt>(m.Statements[0]);
        Assert.Equal("amount", Assert.IsType<UnknownReference>(ret.Expression).VariableName);
    }

    // for smoke in smokes; end: the loop variable has a name but no type.
    [Fact]
    public void ForLoopVariableWithoutTypeIsDeclared()
    {
        RubyAST.CurrentScope = null;
        new RubyAST().OpenScope(new CompileUnit());
        AST loop = N(T.FOR, "for",
            N(T.FOR, "for", N(T.PARAM, "PARAM", Id("smoke")), N(T.EXPR, "EXPR", Id("smokes"))),
            N(T.BLOCK, "BLOCK"));
        ForEachStmt f = Assert.IsType<ForEachStmt>(new RubyForEachStmt((antlr.BaseAST)loop).GetGraph((CSharpGraph)null));

        Assert.Equal("smoke", f.Name);
        Assert.Equal("smoke", Assert.Single(f.VariableDeclarator.Delcarators).Name);
        Assert.Equal("smokes", Assert.IsType<UnknownReference>(f.Collection).VariableName);
    }

    // A field written without a type: its declarator takes the field's default type.
    [Fact]
    public void UntypedFieldDeclaratorTakesTheDefaultType()
    {
        RubyAST.CurrentScope = null;
        new RubyAST().OpenScope(new CompileUnit());
        FieldDecl field = (FieldDecl)new RubyFieldNode((antlr.BaseAST)N(T.VARIABLE, "VARIABLE", Id("@count"))).GetGraph((CSharpGraph)null);

        Assert.NotNull(field.Type);
        Assert.Same(field.Type, Assert.Single(field.Delcarators).Definition.Type);
    }
}
