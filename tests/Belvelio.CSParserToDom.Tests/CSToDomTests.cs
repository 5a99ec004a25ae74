using antlr;
using antlr.collections;
using Belvelio.CSParserToDom;
using Belvelio.Dom;
using GARVILIO.CSharp.Parse;
using Xunit;

namespace Belvelio.CSParserToDom.Tests
{
	public class CSToDomTests
	{
		private static AST N(int type, string text, params AST[] children)
		{
			var node = new LinePragmaCommonAST();
			node.initialize(type, text);
			foreach (AST child in children)
				node.addChild(child);
			return node;
		}

		// namespace N { class C { void M() { return 1; } } } as the walkers' token types shape it; the gated
		// CSSolution/CSCompileUnit entries are skipped: the compile unit's scope is opened directly.
		[Fact]
		public void NamespaceNode_BuildsClassMethodStatementAndExpression_WithScopedDefinitions()
		{
			AST tree = N(63, "namespace", N(4, "", N(102, "N")), N(65, "",
				N(67, "class", N(102, "C"), N(69, "",
					N(73, "method", N(5, "", N(102, "void")), N(102, "M"), N(74, ""),
						N(37, "", N(CSharpParserTokenTypes.LITERAL_return, "return", N(48, "", N(9, "1")))))))));
			CSSolution.ClearTables();
			var unit = new CompileUnit();
			new CSAST().OpenScope(unit);

			var ns = (NamespaceDecl)new CSNamespaceNode((BaseAST)tree).GetGraph(unit);

			Assert.Equal("N", ns.Name);
			var c = Assert.IsType<ClassDecl>(ns.Types[0]);
			Assert.Equal("C", c.Name);
			var m = Assert.IsType<MethodDecl>(c.Members[0]);
			Assert.Equal("M", m.Name);
			Assert.Equal("void", m.ReturnType.TypeName);
			var ret = Assert.IsType<ReturnStmt>(m.Statements[0]);
			Assert.Equal(1L, Assert.IsType<IntegerLiteral>(ret.Expression).Value);
			Assert.Same(m.Definition, c.Scope.Lookup("M"));
			Assert.Same(c.Definition, m.Scope.Lookup("C"));
		}

		// class C { C M() { C x; } }: ResolveSymbols points the local's type reference at the class it names,
		// found from the method's scope through the enclosing scopes, and reports success.
		[Fact]
		public void ResolveSymbols_BindsATypeReferenceToTheClassItNames()
		{
			AST tree = N(63, "namespace", N(4, "", N(102, "R")), N(65, "",
				N(67, "class", N(102, "C"), N(69, "",
					N(73, "method", N(5, "", N(102, "C")), N(102, "M"), N(74, ""),
						N(37, "", N(CSharpParserTokenTypes.VARIABLE_DECL_STMT, "",
							N(5, "", N(102, "C")), N(102, "x"))))))));
			CSSolution.ClearTables();
			var unit = new CompileUnit();
			var root = new CSAST();
			root.OpenScope(unit);
			var ns = (NamespaceDecl)new CSNamespaceNode((BaseAST)tree).GetGraph(unit);
			var c = (ClassDecl)ns.Types[0];
			var local = (VariableDeclStmt)((MethodDecl)c.Members[0]).Statements[0];

			Assert.True(root.ResolveSymbols());
			Assert.Same(c.Definition, local.Type.Definition);
			Assert.Equal("R.C", local.Type.FullName);
		}

		// class C { void M() { a.b; } }: the member access starts where its target a does.
		[Fact]
		public void MemberAccessTakesThePositionOfItsTarget()
		{
			var a = (LinePragmaCommonAST)N(102, "a");
			var b = (LinePragmaCommonAST)N(CSharpTokenTypes.CSharpLexer_DOT, "b");
			a.Column = 5;
			b.Column = 6;
			AST tree = N(63, "namespace", N(4, "", N(102, "P")), N(65, "",
				N(67, "class", N(102, "C"), N(69, "",
					N(73, "method", N(5, "", N(102, "void")), N(102, "M"), N(74, ""),
						N(37, "", N(48, "", a, b)))))));
			CSSolution.ClearTables();
			var unit = new CompileUnit();
			new CSAST().OpenScope(unit);

			var ns = (NamespaceDecl)new CSNamespaceNode((BaseAST)tree).GetGraph(unit);

			var stmt = (ExprStmt)((MethodDecl)((ClassDecl)ns.Types[0]).Members[0]).Statements[0];
			var ma = Assert.IsType<MemberAccess>(stmt.Expression);
			Assert.Equal("b", ma.MemberName);
			Assert.Equal(5, ma.LinePragma.Column);
		}

		// class C { void M() { foreach (int v in items) {} } }, the foreach at column 5: the loop variable's declaration
		// gets its own column, and the loop keeps column 5.
		[Fact]
		public void ForEachDeclarationColumnLeavesTheLoopColumn()
		{
			var loop = (LinePragmaCommonAST)N(CSharpParserTokenTypes.ITERATION_FOREACH, "foreach",
				N(MSILConstants.VariableDeclarator, "v", N(5, "", N(102, "int"))), N(48, "", N(102, "items")), N(37, ""));
			loop.Column = 5;
			AST tree = N(63, "namespace", N(4, "", N(102, "F")), N(65, "",
				N(67, "class", N(102, "C"), N(69, "",
					N(73, "method", N(5, "", N(102, "void")), N(102, "M"), N(74, ""), N(37, "", loop))))));
			CSSolution.ClearTables();
			var unit = new CompileUnit();
			new CSAST().OpenScope(unit);

			var ns = (NamespaceDecl)new CSNamespaceNode((BaseAST)tree).GetGraph(unit);

			var stmt = Assert.IsType<ForEachStmt>(((MethodDecl)((ClassDecl)ns.Types[0]).Members[0]).Statements[0]);
			Assert.Equal("v", stmt.Name);
			Assert.Equal(5, stmt.LinePragma.Column);
			Assert.Equal(stmt.Type.LinePragma.Column + stmt.Type.LinePragma.Length + 1, stmt.VariableDeclarator.LinePragma.Column);
		}

		// class C { void M() { int x; x; } }: an expression that stands directly in the block, after another
		// statement, becomes an expression statement of that expression.
		[Fact]
		public void ExpressionInABlock_BecomesAnExpressionStatementOfThatExpression()
		{
			AST tree = N(63, "namespace", N(4, "", N(102, "E")), N(65, "",
				N(67, "class", N(102, "C"), N(69, "",
					N(73, "method", N(5, "", N(102, "void")), N(102, "M"), N(74, ""),
						N(37, "",
							N(CSharpParserTokenTypes.VARIABLE_DECL_STMT, "", N(5, "", N(102, "int")), N(102, "x")),
							N(48, "", N(102, "x"))))))));
			CSSolution.ClearTables();
			var unit = new CompileUnit();
			new CSAST().OpenScope(unit);

			var ns = (NamespaceDecl)new CSNamespaceNode((BaseAST)tree).GetGraph(unit);

			var m = (MethodDecl)((ClassDecl)ns.Types[0]).Members[0];
			Assert.Equal(2, m.Statements.Count);
			var stmt = Assert.IsType<ExprStmt>(m.Statements[1]);
			Assert.Equal("x", Assert.IsType<UnknownReference>(stmt.Expression).VariableName);
		}

		// namespace K { /* note */ class C { } }: the class's comment is added to it once.
		[Fact]
		public void TypeComment_IsAddedOnce()
		{
			AST tree = N(63, "namespace", N(4, "", N(102, "K")), N(65, "",
				N(67, "class", N(0, "", N(0, "", N(0, "/* note */"))), N(102, "C"), N(69, ""))));
			CSSolution.ClearTables();
			var unit = new CompileUnit();
			new CSAST().OpenScope(unit);

			var ns = (NamespaceDecl)new CSNamespaceNode((BaseAST)tree).GetGraph(unit);

			var c = (ClassDecl)ns.Types[0];
			Assert.Equal("/* note */", Assert.Single(c.Comments).Comment.CommentText);
		}
	}
}
