/*
 * Tests the Apex tree-to-DOM conversion on hand-built antlr trees. Each tree is made with N, then
 * turned into DOM objects through the node classes (ApexClassNode, ApexTypeRef, ApexQualIdent,
 * ApexExpression) or through ApexAST.Factory, and the results are checked. ApexAST keeps
 * CurrentScope and SymbolTable as static state shared by every instance and every test. So each
 * test first calls OpenNamespace to reset that state and open a compile unit and a namespace. Only
 * then does it convert, and ResolveSymbols reads the table that this conversion filled.
 */
using antlr.collections;
using Belvelio.Dom;
using GARVILIO.CSharp.Parse;
using Xunit;
using T = Belvelio.ApexParserToDom.ApexLexer;

namespace Belvelio.ApexParserToDom.Tests
{
    // The entry (ApexProject) parses files through a lexer/parser that is not in the repository and
    // sits behind the licence check; these tests start one level below it, on a tree built the way
    // the factory reads it.
    public class ApexToDomTests
    {
        /// <summary>
        /// Builds a node from a token type and text, sets its line to 3 and appends the children in
        /// the given order. The factory reads node kinds from child positions, so argument order is
        /// tree shape.
        /// </summary>
        static LinePragmaCommonAST N(int type, string text, params AST[] children)
        {
            LinePragmaCommonAST n = new LinePragmaCommonAST();
            n.initialize(type, text);
            n.Line = 3;
            foreach (AST c in children) n.addChild(c);
            return n;
        }

        /// <summary>
        /// Returns a new TYPE-over-Integer subtree on each call, so no node is attached under two
        /// parents.
        /// </summary>
        static AST IntType() { return N(T.TYPE, "TYPE", N(T.IDENT, "Integer")); }

        /// <summary>
        /// Resets the shared scope and symbol table, then opens a compile unit and a namespace
        /// inside it, in that order. It returns the namespace, which GetGraph takes as parent.
        /// </summary>
        static NamespaceDecl OpenNamespace()
        {
            ApexAST.CurrentScope = null;
            ApexAST.SymbolTable.Clear();
            ApexAST walker = new ApexAST();
            walker.OpenScope(new CompileUnit());
            NamespaceDecl ns = new NamespaceDecl();
            ns.Name = "DefaultNamespace";
            walker.OpenScope(ns);
            return ns;
        }

        [Fact]
        public void ClassWithMethodBecomesClassDeclWithStatementsAndExpressions()
        {
            // public class Account { public Integer total() { Integer x = 1 + 2; return x; } }
            AST tree = N(T.CLASS_DEF, "class",
                N(T.MODIFIERS, "MODIFIERS", N(0, "public")),
                N(T.IDENT, "Account"),
                N(T.OBJBLOCK, "OBJBLOCK",
                    N(T.METHOD_DEF, "METHOD_DEF",
                        N(T.MODIFIERS, "MODIFIERS", N(0, "public")),
                        IntType(),
                        N(T.IDENT, "total"),
                        N(T.PARAMETERS, "PARAMETERS"),
                        N(T.SLIST, "{",
                            N(T.VARIABLE_DEF, "VARIABLE_DEF",
                                N(T.MODIFIERS, "MODIFIERS"),
                                IntType(),
                                N(T.IDENT, "x"),
                                N(T.ASSIGN, "=", N(T.EXPRESSION, "EXPR",
                                    N(T.PLUS, "+", N(T.INT, "1"), N(T.INT, "2"))))),
                            N(T.RETURN, "return", N(T.EXPRESSION, "EXPR", N(T.IDENT, "x")))))));

            // Conversion starts at the class node with the fresh namespace as parent; the cast
            // fails the test if the result is not a ClassDecl.
            ClassDecl cls = (ClassDecl)new ApexClassNode((antlr.BaseAST)tree).GetGraph(OpenNamespace());

            Assert.Equal("Account", cls.Name);
            MethodDecl m = Assert.IsType<MethodDecl>(Assert.Single(cls.Members));
            Assert.Equal("total", m.Name);
            // 3 is the line N gives every node, carried into the method's position.
            Assert.Equal(3, m.LinePragma.Line);
            Assert.Equal(2, m.Statements.Count);

            VariableDeclStmt decl = Assert.IsType<VariableDeclStmt>(m.Statements[0]);
            Assert.Equal(1, decl.Delcarators.Count);
            Declarator x = decl.Delcarators[0];
            Assert.Equal("x", x.Name);
            BinaryExpr sum = Assert.IsType<BinaryExpr>(x.InitExpression);
            Assert.Equal(BinaryOperator.Add, sum.Operator);
            Assert.Equal(1, Assert.IsType<IntegerLiteral>(sum.Left).Value);

            ReturnStmt ret = Assert.IsType<ReturnStmt>(m.Statements[1]);
            // x becomes an UnknownReference at conversion time; resolving it is left to
            // ResolveSymbols.
            Assert.IsType<UnknownReference>(ret.Expression);

            // Both Integer types and x resolve, so resolving reports success.
            Assert.True(new ApexAST().ResolveSymbols());
        }

        // for (Integer v : items) {} at column 5, in a method: the loop variable's declaration gets its own column, and
        // the loop keeps column 5.
        [Fact]
        public void ForEachDeclarationColumnLeavesTheLoopColumn()
        {
            // Apex gives a FOR node wrapping a FOR_EACH node, which holds the loop variable and
            // the collection; the body SLIST is FOR's second child.
            LinePragmaCommonAST loop = N(T.FOR, "for",
                N(T.FOR_EACH, "FOR_EACH",
                    N(T.PARAMETER_DEF, "PARAMETER_DEF", IntType(), N(T.IDENT, "v")),
                    N(T.EXPRESSION, "EXPR", N(T.IDENT, "items"))),
                N(T.SLIST, "{"));
            // Only the loop node gets a column; all other nodes keep the default.
            loop.Column = 5;
            AST tree = N(T.CLASS_DEF, "class", N(T.MODIFIERS, "MODIFIERS"), N(T.IDENT, "Account"),
                N(T.OBJBLOCK, "OBJBLOCK", N(T.METHOD_DEF, "METHOD_DEF", N(T.MODIFIERS, "MODIFIERS"),
                    N(T.TYPE, "TYPE", N(T.IDENT, "void")), N(T.IDENT, "run"), N(T.PARAMETERS, "PARAMETERS"), N(T.SLIST, "{", loop))));

            ClassDecl cls = (ClassDecl)new ApexClassNode((antlr.BaseAST)tree).GetGraph(OpenNamespace());

            ForEachStmt stmt = Assert.IsType<ForEachStmt>(((MethodDecl)Assert.Single(cls.Members)).Statements[0]);
            Assert.Equal("v", stmt.Name);
            Assert.Equal(5, stmt.LinePragma.Column);
            // The declarator is placed one column past the end of the type. For example, a type at
            // column 10 with length 7 puts v at 18.
            Assert.Equal(stmt.Type.LinePragma.Column + stmt.Type.LinePragma.Length + 1, stmt.VariableDeclarator.LinePragma.Column);
        }

        // A two-part name is joined from its identifiers alone.
        [Fact]
        public void QualifiedNameJoinsIdentifiersWithOneDot()
        {
            // Under the ID node a DOT node holds the two identifiers; only their texts make up the
            // name.
            AST name = N(T.ID, "QUAL_IDENT", N(Belvelio.Parser.Apex.ApexParserTokenTypes.DOT, ".", N(T.IDENT, "System"), N(T.IDENT, "Label")));

            Assert.Equal("System.Label", ApexQualIdent.GetFullName(new ApexQualIdent((antlr.BaseAST)name)));
        }

        // Date arriving as an identifier is a built-in type, like Integer.
        [Fact]
        public void DateTypeGetsBuiltInDefinition()
        {
            // Date is passed as a plain IDENT under TYPE, the same way as Integer.
            TypeRef date = (TypeRef)new ApexTypeRef((antlr.BaseAST)N(T.TYPE, "TYPE", N(T.IDENT, "Date"))).GetGraph(OpenNamespace());

            Assert.Equal("Date", date.TypeName);
            Assert.IsType<GARVILIO.CSharp.SymbolTable.BuiltInDefinition>(date.Definition);
        }

        // a.b takes the position of its head a, and a keeps it; a.b[0], whose chain gives no expression, does not throw.
        [Fact]
        public void FollowChainTakesTheHeadsPositionAndAnEmptyChainDoesNotThrow()
        {
            // Called only to reset the shared scope state; the namespace is not used.
            OpenNamespace();
            LinePragmaCommonAST a = N(T.IDENT, "a"), b = N(T.UNARY_QUAL, "b");
            a.Column = 5;
            b.Column = 7;
            // The factory gets a, the first child of EXPR; b is a's next sibling, and that is the
            // chain Parse follows.
            ApexExpression head = (ApexExpression)new ApexAST().Factory((antlr.BaseAST)N(T.EXPR, "EXPR", a, b).getFirstChild());

            Expression ab = ApexExpression.Parse(head, null);

            Assert.Equal("b", Assert.IsType<MemberAccess>(ab).MemberName);
            // ab reports column 5, not b's own 7.
            Assert.Equal(5, ab.LinePragma.Column);
            // The head itself still reports 5 after Parse.
            Assert.Equal(5, head.LinePragma.Column);

            AST withIndex = N(T.EXPR, "EXPR", N(T.IDENT, "a"), N(T.UNARY_QUAL, "b"), N(T.INDEX_OP, "[", N(T.EXPR, "EXPR", N(T.INT, "0"))));
            // Record.Exception returns null when the call does not throw.
            Assert.Null(Record.Exception(() => ApexExpression.Parse((ApexExpression)new ApexAST().Factory((antlr.BaseAST)withIndex.getFirstChild()), null)));
        }

        // The factory tells node kinds apart by the shape under the token, not by the token alone.
        [Theory]
        [InlineData(T.VARIABLE_DEF, T.MODIFIERS, T.FINAL, typeof(ApexConstantDeclStmt))]
        [InlineData(T.VARIABLE_DEF, T.MODIFIERS, T.IDENT, typeof(ApexFieldNode))]
        [InlineData(T.FOR, T.FOR_EACH, -1, typeof(ApexForEachStmt))]
        [InlineData(T.FOR, T.SLIST, -1, typeof(ApexIterationForStmt))]
        [InlineData(T.EXPR, T.IDENT, T.ARRAY, typeof(ApexArrayCreateExpr))]
        [InlineData(T.EXPR, T.IDENT, T.IDENT, typeof(ApexObjectCreateExpr))]
        public void FactoryChoosesNodeClassByShape(int type, int first, int next, System.Type expected)
        {
            // Outside EXPR the next token sits under the first child (for example FINAL inside
            // MODIFIERS), and -1 means there is no next token. Under EXPR it becomes a sibling of
            // the first child instead.
            AST firstChild = next >= 0 && type != T.EXPR ? N(first, "a", N(next, "b")) : N(first, "a");
            AST tok = N(type, "t", firstChild);
            if (type == T.EXPR) tok.addChild(N(next, "b"));

            // Assert.IsType checks the exact class, so a subclass of the expected node would fail.
            Assert.IsType(expected, new ApexAST().Factory((antlr.BaseAST)tok));
        }
    }
}
