using antlr;
using antlr.collections;
using Belvelio.Dom;
using Belvelio.PLSQLParserToDom;
using GARVILIO.CSharp.Parse;
using System.Linq;
using Xunit;
using T = Belvelio.PLSQLParserToDom.PLSqlTokenTypes;

// PLSqlCompileUnit.GetGraph refuses without a licence (and exits the process), so the trees are
// turned into the DOM below it, from the type nodes.
public class PLSqlToDomTests
{
	static readonly LinePragmaASTFactory factory = new LinePragmaASTFactory();

	static AST N(int type, string text, int line, params AST[] children)
	{
		IToken t = new CommonToken(type, text);
		t.setLine(line);
		t.setColumn(1);
		AST[] nodes = new AST[children.Length + 1];
		nodes[0] = factory.create(t);
		children.CopyTo(nodes, 1);
		return factory.make(nodes);
	}

	static ClassDecl ToDom(AST typeTree)
	{
		var cu = new CompileUnit();
		var walker = new PLSqlAST();
		// A case that threw mid-tree left its scopes open; starting from none keeps the global
		// scope from being linked under them.
		PLSqlAST.CurrentScope = null;
		walker.OpenScope(cu);
		var ns = new NamespaceDecl { Name = "DefaultNamespace", _father = cu };
		PLSqlTypes.ParseTypesIntoNamespace(walker.Factory((BaseAST)typeTree), ns);
		walker.CloseScope();
		return Assert.IsType<ClassDecl>(Assert.Single(ns.Types));
	}

	// package pkg: function <name> return <type> is begin return <returned>; end; (the return on line 3)
	private static AST Function(string type, string name, AST returned)
	{
		return N(T.CLASS_DEF, "package", 1,
			N(T.IDENT, "pkg", 1),
			N(T.OBJBLOCK, "", 1,
				N(T.METHOD_DEF, "function", 2,
					N(T.TYPE, "", 2, N(T.IDENT, type, 2)),
					N(T.IDENT, name, 2),
					N(T.SLIST, "begin", 2,
						N(T.RETURN, "return", 3, N(T.EXPR, "", 3, returned))))));
	}

	// package pkg: function twice return number is begin return x + 2.5; end;
	[Fact]
	public void PackageWithFunctionReturningABinaryExpression()
	{
		AST tree = Function("number", "twice",
			N(T.PLUS, "+", 3,
				N(T.IDENT, "x", 3),
				N(T.NUM_FLOAT, "2.5", 3)));

		ClassDecl pkg = ToDom(tree);

		Assert.Equal("pkg", pkg.Name);
		var method = Assert.IsType<MethodDecl>(Assert.Single(pkg.Members));
		Assert.Equal("twice", method.Name);
		Assert.Equal("number", method.ReturnType.TypeName);
		var ret = Assert.IsType<ReturnStmt>(Assert.Single(method.Statements));
		Assert.Equal(3, ret.LinePragma.Line);
		var sum = Assert.IsType<BinaryExpr>(ret.Expression);
		Assert.Equal(BinaryOperator.Add, sum.Operator);
		Assert.Equal("x", Assert.IsType<UnknownReference>(sum.Left).VariableName);
		Assert.IsType<RealLiteral>(sum.Right);
		Assert.Same(method, pkg.Scope.Lookup("twice").SourceGraph);
	}

	// package pkg: function twice return number is begin return twice; end;, with the type number known: the type
	// and the name twice resolve, so resolving reports success.
	[Fact]
	public void TypeAndReferenceThatResolveReportSuccess()
	{
		PLSqlAST.SymbolTable.Clear();
		ToDom(Function("number", "twice", N(T.IDENT, "twice", 3)));
		new PLSqlAST().AddBuiltInDefinition("number");
		Assert.True(new PLSqlAST().ResolveSymbols());
	}

	// function run return number is begin for v in items loop ... end loop; end;, the for at column 5: the loop
	// variable's declaration gets its own column, and the loop keeps column 5.
	[Fact]
	public void ForEachDeclarationColumnLeavesTheLoopColumn()
	{
		AST loop = N(T.FOR, "for", 3,
			N(T.FOR_EACH_CLAUSE, "", 3,
				N(T.VARIABLE_DEF, "", 3, N(T.TYPE, "", 3, N(T.IDENT, "number", 3)), N(T.IDENT, "v", 3)),
				N(T.EXPR, "", 3, N(T.IDENT, "items", 3))),
			N(T.SLIST, "loop", 3));
		((LinePragmaCommonAST)loop).Column = 5;
		AST tree = N(T.CLASS_DEF, "package", 1,
			N(T.IDENT, "pkg", 1),
			N(T.OBJBLOCK, "", 1,
				N(T.METHOD_DEF, "function", 2,
					N(T.TYPE, "", 2, N(T.IDENT, "number", 2)),
					N(T.IDENT, "run", 2),
					N(T.SLIST, "begin", 2, loop))));

		var method = (MethodDecl)Assert.Single(ToDom(tree).Members);

		var stmt = Assert.IsType<ForEachStmt>(method.Statements[0]);
		Assert.Equal("v", stmt.Name);
		Assert.Equal(5, stmt.LinePragma.Column);
		Assert.Equal(stmt.Type.LinePragma.Column + stmt.Type.LinePragma.Length + 1, stmt.VariableDeclarator.LinePragma.Column);
	}

	// A package variable is a field; with the FINAL modifier (constant) it is a constant.
	[Theory]
	[InlineData(false, typeof(FieldDecl))]
	[InlineData(true, typeof(ConstantDecl))]
	public void PackageVariableIsAFieldOrAConstant(bool constant, System.Type expected)
	{
		AST modifiers = constant ? N(T.MODIFIERS, "", 1, N(T.FINAL, "constant", 1)) : N(T.MODIFIERS, "", 1);
		AST tree = N(T.CLASS_DEF, "package", 1,
			N(T.IDENT, "pkg", 1),
			N(T.OBJBLOCK, "", 1,
				N(T.VARIABLE_DEF, "", 2, modifiers, N(T.TYPE, "", 2, N(T.IDENT, "number", 2)), N(T.IDENT, "limit", 2))));

		MemberDecl member = Assert.Single(ToDom(tree).Members);

		Assert.IsType(expected, member);
		var declarators = constant ? ((ConstantDecl)member).Delcarators : ((FieldDecl)member).Delcarators;
		Assert.Equal("limit", Assert.Single(declarators).Name);
	}

	// function pair return list_t is begin return (a, b); end; holds each value once.
	[Fact]
	public void ArrayInitializerHoldsEachValueOnce()
	{
		AST tree = Function("list_t", "pair",
			N(T.ARRAY_INIT, "(", 3,
				N(T.LPAREN, "(", 3),
				N(T.EXPR, "", 3, N(T.IDENT, "a", 3)),
				N(T.EXPR, "", 3, N(T.IDENT, "b", 3))));

		var method = (MethodDecl)Assert.Single(ToDom(tree).Members);

		var ret = Assert.IsType<ReturnStmt>(Assert.Single(method.Statements));
		var init = Assert.IsType<ArrayInitializer>(ret.Expression);
		Assert.Equal(new[] { "a", "b" }, init.InitialValues.Cast<Expression>().Select(v => ((UnknownReference)v).VariableName));
	}

	// package pkg under base_t: the base type list holds a TYPE child, a type reference.
	[Fact]
	public void PackageBaseTypeIsATypeReference()
	{
		AST tree = N(T.CLASS_DEF, "package", 1,
			N(T.IDENT, "pkg", 1),
			N(T.EXTENDS_CLAUSE, "under", 1, N(T.TYPE, "", 1, N(T.IDENT, "base_t", 1))),
			N(T.OBJBLOCK, "", 1));

		ClassDecl pkg = ToDom(tree);

		Assert.Equal("base_t", Assert.IsType<TypeRef>(Assert.Single(pkg.BaseTypes)).TypeName);
	}
}
