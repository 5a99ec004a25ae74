/*
 * Tests the C++ tree-to-DOM conversion on hand-built antlr trees. It covers classes, methods,
 * for-each loops, postfix expressions, literals and array initializers. Trees come from N, and
 * each test turns them into DOM objects through a CPP node class or CPPAST.Factory, with a
 * namespace from OpenNamespace as parent. CPPAST keeps filename, SymbolTable and CurrentScope as
 * static fields shared across tests. OpenNamespace resets them before every conversion, and
 * ResolveSymbols later reads the same table.
 */
using antlr.collections;
using Belvelio.Dom;
using GARVILIO.CSharp.Parse;
using Xunit;
using T = CppTokenTypes;

namespace Belvelio.CPPParserToDom.Tests
{
    // The entry (CPPProject) parses files through a lexer/parser that is not in the repository, and it
    // and CPPCompileUnit sit behind the licence check; these tests start below them, on a tree built
    // the way the factory reads it.
    public class CPPToDomTests
    {
        static LinePragmaCommonAST N(int type, string text, params AST[] children)
        {
            LinePragmaCommonAST n = new LinePragmaCommonAST();
            n.initialize(type, text);
            n.Line = 7;
            foreach (AST c in children) n.addChild(c);
            return n;
        }

        /// <summary>
        /// A new TYPE-over-int subtree each call, so that no node gains two parents.
        /// </summary>
        static AST IntType() { return N(T.TYPE, "TYPE", N(T.IDENT, "int")); }

        /// <summary>
        /// Returns the opened namespace, which is passed to GetGraph as the parent for conversion.
        /// </summary>
        static NamespaceDecl OpenNamespace()
        {
            CPPAST.filename = "account.cpp"; // as CPPProject sets it for the file being converted
            CPPAST.SymbolTable.Clear();
            // Starting from no scope keeps the shared global scope from being linked under the last case's scopes.
            CPPAST.CurrentScope = null;
            CPPAST walker = new CPPAST(null);
            walker.OpenScope(new CompileUnit());
            NamespaceDecl ns = new NamespaceDecl();
            ns.Name = "DefaultNamespace";
            walker.OpenScope(ns);
            return ns;
        }

        [Fact]
        public void ClassWithMethodBecomesClassDeclWithStatementsAndExpressions()
        {
            // class Account { public: int total() { int x = 1 + 2; return x; } };
            AST tree = N(T.CLASS_DEF, "class",
                N(T.IDENT, "Account"),
                N(T.OBJBLOCK, "OBJBLOCK",
                    N(T.LITERAL_public, "public"),
                    N(T.METHOD_DEF, "METHOD_DEF",
                        IntType(),
                        N(T.IDENT, "total"),
                        N(T.PARAMETERS, "PARAMETERS"),
                        N(T.SLIST, "{",
                            N(T.VARIABLE_DEF, "VARIABLE_DEF",
                                IntType(),
                                N(T.IDENT, "x"),
                                N(T.ASSIGN, "=", N(T.EXPR, "EXPR",
                                    N(T.PLUS, "+", N(T.NUM_INT, "1"), N(T.NUM_INT, "2"))))),
                            N(T.LITERAL_return, "return", N(T.EXPR, "EXPR", N(T.IDENT, "x")))))));

            NamespaceDecl ns = OpenNamespace();
            ClassDecl cls = (ClassDecl)new CPPClassNode((antlr.BaseAST)tree).GetGraph(ns);

            Assert.Equal("Account", cls.Name);
            MethodDecl m = Assert.IsType<MethodDecl>(Assert.Single(cls.Members));
            Assert.Equal("total", m.Name);
            // Masking keeps only the Public bit, so any other attribute bits don't affect the
            // check.
            Assert.Equal(Modifiers.Public, m.Attributes & Modifiers.Public);
            Assert.Equal(7, m.LinePragma.Line);
            Assert.Equal(2, m.Statements.Count);

            VariableDeclStmt decl = Assert.IsType<VariableDeclStmt>(m.Statements[0]);
            Assert.Equal("int", decl.Type.TypeName);
            Assert.IsType<GARVILIO.CSharp.SymbolTable.BuiltInDefinition>(decl.Type.Definition); // built-in, not looked up
            Assert.Equal(1, decl.Delcarators.Count);
            Declarator x = decl.Delcarators[0];
            Assert.Equal("x", x.Name);
            BinaryExpr sum = Assert.IsType<BinaryExpr>(x.InitExpression);
            Assert.Equal(BinaryOperator.Add, sum.Operator);
            Assert.Equal(1, Assert.IsType<IntegerLiteral>(sum.Left).Value);

            ReturnStmt ret = Assert.IsType<ReturnStmt>(m.Statements[1]);
            // x is left unresolved as an UnknownReference until ResolveSymbols runs.
            Assert.IsType<UnknownReference>(ret.Expression);

            // Both int types and x resolve, so resolving reports success.
            Assert.True(new CPPAST(null).ResolveSymbols());
        }

        // for (int v : items) {} at column 5, in a method: the loop variable's declaration gets its own column, and the
        // loop keeps column 5.
        [Fact]
        public void ForEachDeclarationColumnLeavesTheLoopColumn()
        {
            // Unlike Apex, one FOR_EACH_CLAUSE node directly holds the variable, the collection
            // and the body.
            LinePragmaCommonAST loop = N(T.FOR_EACH_CLAUSE, "for",
                N(T.PARAMETER_DEF, "PARAMETER_DEF", IntType(), N(T.IDENT, "v")),
                N(T.EXPR, "EXPR", N(T.IDENT, "items")),
                N(T.SLIST, "{"));
            loop.Column = 5;
            AST tree = N(T.CLASS_DEF, "class", N(T.IDENT, "Account"), N(T.OBJBLOCK, "OBJBLOCK",
                N(T.METHOD_DEF, "METHOD_DEF", IntType(), N(T.IDENT, "run"), N(T.PARAMETERS, "PARAMETERS"), N(T.SLIST, "{", loop))));

            NamespaceDecl ns = OpenNamespace();
            ClassDecl cls = (ClassDecl)new CPPClassNode((antlr.BaseAST)tree).GetGraph(ns);

            ForEachStmt stmt = Assert.IsType<ForEachStmt>(((MethodDecl)Assert.Single(cls.Members)).Statements[0]);
            Assert.Equal("v", stmt.Name);
            Assert.Equal(5, stmt.LinePragma.Column);
            // Same rule as in Apex: the declarator starts one column after the type ends, so a
            // type at 10 of length 3 puts v at 14.
            Assert.Equal(stmt.Type.LinePragma.Column + stmt.Type.LinePragma.Length + 1, stmt.VariableDeclarator.LinePragma.Column);
        }

        // x++, the operator following x: the postfix expression starts where x does, and x keeps its position.
        [Fact]
        public void FollowingPostfixTakesThePositionOfItsTarget()
        {
            OpenNamespace();
            // x at column 5 with ++ right after it at column 6.
            LinePragmaCommonAST x = N(T.IDENT, "x"), inc = N(T.INC, "++");
            x.Column = 5;
            inc.Column = 6;
            // The factory gets x, and ++ is x's next sibling, which Parse reads as a following
            // operator.
            CPPExpression head = (CPPExpression)new CPPAST(null).Factory((antlr.BaseAST)N(T.EXPR, "EXPR", x, inc).getFirstChild());

            PostfixExpr e = Assert.IsType<PostfixExpr>(CPPExpression.Parse(head, null));

            Assert.Equal(PostfixOperator.Increment, e.Operator);
            // The postfix expression reports x's column 5, not the operator's 6.
            Assert.Equal(5, e.LinePragma.Column);
            Assert.Equal(5, head.LinePragma.Column);
        }

        [Fact]
        public void QuotedLetterAndUnsuffixedRealKeepTheirValueAndType()
        {
            NamespaceDecl ns = OpenNamespace();

            // The token text keeps its quotes, and the value comes out as the bare letter.
            CharLiteral letter = (CharLiteral)new CPPCharLiteral((antlr.BaseAST)N(T.CHAR_LITERAL, "'a'")).GetGraph(ns);
            // With no suffix on 1.5, the literal's result type is double.
            RealLiteral real = (RealLiteral)new CPPRealLiteral((antlr.BaseAST)N(T.NUM_DOUBLE, "1.5")).GetGraph(ns);

            Assert.Equal('a', letter.Value);
            Assert.Equal(1.5, real.Value);
            Assert.Equal("double", real.ResultType.Name);
        }

        /// <summary>
        /// Wraps an integer token in EXPR, the shape each initializer element has.
        /// </summary>
        static AST Num(string text) { return N(T.EXPR, "EXPR", N(T.NUM_INT, text)); }

        [Fact]
        public void NestedArrayInitializerKeepsItsRows()
        {
            // { {1, 2}, {3, 4} }
            AST tree = N(T.ARRAY_INIT, "{",
                N(T.ARRAY_INIT, "{", Num("1"), Num("2")),
                N(T.ARRAY_INIT, "{", Num("3"), Num("4")));

            NamespaceDecl ns = OpenNamespace();
            ArrayInitializer init = (ArrayInitializer)new CPPArrayInitExpr((antlr.BaseAST)tree).GetGraph(ns);

            // The outer initializer counts its two rows, not the four numbers inside them.
            Assert.Equal(2, init.InitialValues.Count);
            ArrayInitializer row = Assert.IsType<ArrayInitializer>(init.InitialValues[1]);
            Assert.Equal(2, row.InitialValues.Count);
            // The second row's first value, 3, shows that rows keep their order and contents.
            Assert.Equal(3, Assert.IsType<IntegerLiteral>(row.InitialValues[0]).Value);
        }

        [Fact]
        public void FlatArrayInitializerHoldsItsValues()
        {
            // { 1, 2, 3 }
            AST tree = N(T.ARRAY_INIT, "{", Num("1"), Num("2"), Num("3"));

            NamespaceDecl ns = OpenNamespace();
            ArrayInitializer init = (ArrayInitializer)new CPPArrayInitExpr((antlr.BaseAST)tree).GetGraph(ns);

            // A flat initializer holds one IntegerLiteral for each number, in source order.
            Assert.Equal(3, init.InitialValues.Count);
            Assert.Equal(1, Assert.IsType<IntegerLiteral>(init.InitialValues[0]).Value);
        }
    }
}
