using antlr;
using antlr.collections;
using Belvelio.Dom;
using Belvelio.PerlParserToDom;
using GARVILIO.CSharp.Parse;
using System.Linq;
using Xunit;
using T = Belvelio.PerlParserToDom.PerlTokenTypes;

// PerlCompileUnit.GetGraph refuses without a licence (and exits the process), so the trees are
// turned into the DOM below it, from the package (type) nodes.
public class PerlToDomTests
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
		var walker = new PerlAST();
		walker.OpenScope(cu);
		var ns = new NamespaceDecl { Name = "DefaultNamespace", _father = cu };
		PerlAST tok = walker.Factory((BaseAST)typeTree);
		PerlTypes.ParseTypesIntoNamespace(ref tok, ns, false);
		walker.CloseScope();
		return Assert.IsType<ClassDecl>(Assert.Single(ns.Types));
	}

	// package Counter; with one sub on line 2, made of the given nodes.
	static AST Package(params AST[] subNodes)
	{
		return N(T.CLASS_DEF, "package", 1,
			N(T.IDENT, "Counter", 1),
			N(T.OBJBLOCK, "", 1, N(T.METHOD_DEF, "sub", 2, subNodes)));
	}

	// package Counter; sub <name> { <statements> } on line 2, turned into the DOM: the sub.
	static MethodDecl Sub(string name, params AST[] statements)
	{
		return (MethodDecl)ToDom(Package(N(T.IDENT, name, 2), N(T.SLIST, "{", 2, statements))).Members[0];
	}

	// package Counter; sub twice { return $x + 2; }
	[Fact]
	public void PackageWithSubReturningABinaryExpression()
	{
		AST tree = Package(
			N(T.IDENT, "twice", 2),
			N(T.SLIST, "{", 2,
				N(T.RETURN, "return", 3,
					N(T.EXPR, "", 3,
						N(T.PLUS, "+", 3,
							N(T.ContainerExpr, "$", 3, N(T.IDENT, "x", 3)),
							N(T.NUM_INT, "2", 3))))));

		ClassDecl pkg = ToDom(tree);

		Assert.Equal("Counter", pkg.Name);
		var method = Assert.IsType<MethodDecl>(Assert.Single(pkg.Members));
		Assert.Equal("twice", method.Name);
		var ret = Assert.IsType<ReturnStmt>(Assert.Single(method.Statements));
		Assert.Equal(3, ret.LinePragma.Line);
		var sum = Assert.IsType<BinaryExpr>(ret.Expression);
		Assert.Equal(BinaryOperator.Add, sum.Operator);
		Assert.Equal("$x", Assert.IsType<UnknownReference>(sum.Left).VariableName);
		Assert.Equal(2, Assert.IsType<IntegerLiteral>(sum.Right).Value);
		Assert.Same(method, pkg.Scope.Lookup("twice").SourceGraph);
	}

	// A sub declares no parameters: it gets the by-ref params parameter @_ (of type CxObject) its
	// arguments arrive in.
	[Fact]
	public void SubWithoutParameterListTakesItsArgumentsInAtUnderscore()
	{
		MethodDecl method = Sub("reset");

		ParamDecl at = Assert.Single(method.Parameters);
		Assert.Equal("@_", at.Name);
		Assert.Equal("CxObject", at.Type.TypeName);
		Assert.Equal(ParamDirection.Ref, at.Direction);
		Assert.True(at.IsParams);
	}

	// sub sum { foreach $x (@items) {} }: the list expression is converted once.
	[Fact]
	public void ForeachListIsConvertedOnce()
	{
		MethodDecl method = Sub("sum",
			N(T.FOREACH, "foreach", 3,
				N(T.PARAMETER_DEF, "", 3, N(T.ContainerExpr, "$", 3, N(T.IDENT, "x", 3))),
				N(T.EXPR, "", 3, N(T.ContainerExpr, "@", 3, N(T.IDENT, "items", 3))),
				N(T.SLIST, "{", 3)));

		var loop = Assert.IsType<ForEachStmt>(Assert.Single(method.Statements));
		Assert.Equal("@items", Assert.IsType<UnknownReference>(loop.Collection).VariableName);
		Assert.Single(PerlAST.SymbolTable.Cast<GARVILIO.CSharp.SymbolTable.Definition>(), d => d.Name == "@items");
	}

	// sub sum { foreach $x (@items) {} } and sub sum { foreach (@items) {} }, the foreach at column 5: the loop
	// variable's declaration ($x, or the implicit $_) gets its own column, and the loop keeps column 5.
	[Theory]
	[InlineData(true)]
	[InlineData(false)]
	public void ForeachDeclarationColumnLeavesTheLoopColumn(bool named)
	{
		AST list = N(T.EXPR, "", 3, N(T.ContainerExpr, "@", 3, N(T.IDENT, "items", 3)));
		AST loop = named
			? N(T.FOREACH, "foreach", 3, N(T.PARAMETER_DEF, "", 3, N(T.ContainerExpr, "$", 3, N(T.IDENT, "x", 3))), list, N(T.SLIST, "{", 3))
			: N(T.FOREACH, "foreach", 3, list, N(T.SLIST, "{", 3));
		((LinePragmaCommonAST)loop).Column = 5;

		var stmt = Assert.IsType<ForEachStmt>(Assert.Single(Sub("sum", loop).Statements));
		Assert.Equal(5, stmt.LinePragma.Column);
		Assert.Equal(stmt.Type.LinePragma.Column + stmt.Type.LinePragma.Length + 1, stmt.VariableDeclarator.LinePragma.Column);
	}

	// sub sum { foreach $x (@_) { return $x; } }, with the type CxObject known: the types, @_ and $x resolve, so
	// resolving reports success.
	[Fact]
	public void TypesAndVariablesThatResolveReportSuccess()
	{
		PerlAST.SymbolTable.Clear();
		Sub("sum",
			N(T.FOREACH, "foreach", 3,
				N(T.PARAMETER_DEF, "", 3, N(T.ContainerExpr, "$", 3, N(T.IDENT, "x", 3))),
				N(T.EXPR, "", 3, N(T.ContainerExpr, "@", 3, N(T.IDENT, "_", 3))),
				N(T.SLIST, "{", 3, N(T.RETURN, "return", 4, N(T.EXPR, "", 4, N(T.ContainerExpr, "$", 4, N(T.IDENT, "x", 4)))))));
		new PerlAST().AddBuiltInDefinition("CxObject");
		Assert.True(new PerlAST().ResolveSymbols());
	}

	// sub half { return 0.5; }: a literal without an f suffix is a double.
	[Fact]
	public void RealLiteralWithoutSuffixIsDouble()
	{
		MethodDecl method = Sub("half", N(T.RETURN, "return", 3, N(T.EXPR, "", 3, N(T.NUM_DOUBLE, "0.5", 3))));

		var ret = Assert.IsType<ReturnStmt>(Assert.Single(method.Statements));
		Assert.Equal("double", Assert.IsType<RealLiteral>(ret.Expression).ResultType.Name);
	}

	// public static sub reset {}: each childless modifier node adds its flag.
	[Fact]
	public void SubKeepsEveryModifier()
	{
		AST tree = Package(
			N(T.PUBLIC, "public", 2),
			N(T.MODIFIERS, "static", 2),
			N(T.IDENT, "reset", 2),
			N(T.SLIST, "{", 2));

		var method = (MethodDecl)ToDom(tree).Members[0];

		Assert.True((method.Attributes & Modifiers.Public) != 0);
		Assert.True((method.Attributes & Modifiers.Static) != 0);
	}
}
