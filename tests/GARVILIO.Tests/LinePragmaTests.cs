using System;
using antlr;
using antlr.collections;
using GARVILIO.CSharp.Parse;
using Xunit;

public class LinePragmaTests
{
    static IToken Tok(string text, int line, int column)
    {
        IToken t = new CommonToken(5, text);
        t.setLine(line);
        t.setColumn(column);
        return t;
    }

    [Theory]
    [InlineData(typeof(LinePragmaASTFactory))]
    [InlineData(typeof(LinePragmaPhpASTFactory))]
    [InlineData(typeof(LinePragmaRubyASTFactory))]
    [InlineData(typeof(LinePragmaApexASTFactory))]
    public void DupTreeCopiesEveryNodeWithItsPosition(Type factoryType)
    {
        var factory = (ASTFactory)Activator.CreateInstance(factoryType);
        // make takes its first node as the root and the rest as its children, so the tree is call
        // with children x and yy; each len in the expected view is the token text's length (call
        // gives 4, yy gives 2).
        AST tree = factory.make(factory.create(Tok("call", 1, 2)), factory.create(Tok("x", 2, 4)), factory.create(Tok("yy", 3, 6)));

        var copy = (LinePragmaCommonAST)factory.dupTree(tree);

        Assert.NotSame(tree, copy);
        Assert.NotSame(tree.getFirstChild(), copy.getFirstChild());
        Assert.Equal(
            "call (line=1,col=2,len=4)" + Environment.NewLine +
            " x (line=2,col=4,len=1)" + Environment.NewLine +
            " yy (line=3,col=6,len=2)" + Environment.NewLine, copy.toTreeView(true));
    }

    [Fact]
    public void MadeRootWithoutPositionTakesTheNextPositionedNodes()
    {
        var factory = new LinePragmaASTFactory();
        AST root = factory.create(9, "EXPR");

        var made = (LinePragmaCommonAST)factory.make(root, factory.create(Tok("x", 7, 3)));

        Assert.Same(root, made);
        Assert.Equal(7, made.Line);
        Assert.Equal(3, made.Column);
        Assert.Equal(" ( EXPR x )", made.ToStringTree());
    }
}
