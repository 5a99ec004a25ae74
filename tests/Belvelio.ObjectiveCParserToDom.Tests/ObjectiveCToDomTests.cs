using antlr;
using antlr.collections;
using Belvelio.Dom;
using Belvelio.ObjectiveCParserToDom;
using GARVILIO.CSharp.Parse;
using Xunit;

// The entries GetGraph of ObjectiveCSolution/Project/CompileUnit refuse without a licence (and
// exit the process), so the trees are turned into the DOM below them, from the type nodes.
public class ObjectiveCToDomTests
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

	static NamespaceDecl ToDom(AST typeTree)
	{
		var cu = new CompileUnit();
		var walker = new ObjectiveCAST();
		walker.OpenScope(cu);
		var ns = new NamespaceDecl { Name = "DefaultNamespace", _father = cu };
		ObjectiveCTypes.ParseTypesIntoNamespace(walker.Factory((BaseAST)typeTree), ns);
		walker.CloseScope();
		return ns;
	}

	// class <cls> { <type> <name>() { return <returned>; } } (the return on line 3)
	static AST Method(string cls, string type, string name, AST returned)
	{
		return N(ObjectiveCTokenTypes.CLASS, "class", 1,
			N(ObjectiveCTokenTypes.TK_identifier, cls, 1),
			N(ObjectiveCTokenTypes.OBJBLOCK, "", 1,
				N(ObjectiveCTokenTypes.METHOD, "", 2,
					N(ObjectiveCTokenTypes.TYPE, type, 2),
					N(ObjectiveCTokenTypes.IDENT, name, 2),
					N(ObjectiveCTokenTypes.COMPOUND_STMT, "{", 2,
						N(ObjectiveCTokenTypes.RETURN_STMT, "return", 3,
							N(ObjectiveCTokenTypes.Expr, "", 3, returned))))));
	}

	// class Greeter { int twice() { return x + 2; } }
	[Fact]
	public void ClassWithMethodReturningABinaryExpression()
	{
		AST tree = Method("Greeter", "int", "twice",
			N(ObjectiveCTokenTypes.PLUS, "+", 3,
				N(ObjectiveCLexerTokenTypes.Ident, "x", 3),
				N(ObjectiveCLexerTokenTypes.Integer, "2", 3)));

		NamespaceDecl ns = ToDom(tree);

		var cls = Assert.IsType<ClassDecl>(Assert.Single(ns.Types));
		Assert.Equal("Greeter", cls.Name);
		var method = Assert.IsType<MethodDecl>(Assert.Single(cls.Members));
		Assert.Equal("twice", method.Name);
		Assert.Equal("int", method.ReturnType.TypeName);
		Assert.Equal(Modifiers.Virtual | Modifiers.Override, method.Attributes);
		var ret = Assert.IsType<ReturnStmt>(Assert.Single(method.Statements));
		Assert.Equal(3, ret.LinePragma.Line);
		var sum = Assert.IsType<BinaryExpr>(ret.Expression);
		Assert.Equal(BinaryOperator.Add, sum.Operator);
		Assert.Equal("x", Assert.IsType<UnknownReference>(sum.Left).VariableName);
		Assert.Equal(2, Assert.IsType<IntegerLiteral>(sum.Right).Value);
		Assert.Same(method, cls.Scope.Lookup("twice").SourceGraph);
	}

	// class Counter { int twice() { return twice; } }: the type int and the name twice resolve, so
	// resolving reports success.
	[Fact]
	public void TypeAndReferenceThatResolveReportSuccess()
	{
		ObjectiveCAST.SymbolTable.Clear();
		ToDom(Method("Counter", "int", "twice", N(ObjectiveCLexerTokenTypes.Ident, "twice", 3)));
		Assert.True(new ObjectiveCAST().ResolveSymbols());
	}

	// class Counter { long big() { return 10UL; } }
	[Fact]
	public void UnsignedLongLiteralKeepsItsValue()
	{
		AST tree = Method("Counter", "long", "big", N(ObjectiveCLexerTokenTypes.Integer, "10UL", 3));

		var method = (MethodDecl)((ClassDecl)ToDom(tree).Types[0]).Members[0];

		var ret = Assert.IsType<ReturnStmt>(Assert.Single(method.Statements));
		Assert.Equal(10, Assert.IsType<IntegerLiteral>(ret.Expression).Value);
	}

	// A modifier list sets the member's modifiers; with neither public nor private written the
	// member is protected (an empty list means protected alone).
	[Theory]
	[InlineData(new string[0], Modifiers.Protected)]
	[InlineData(new[] { "static" }, Modifiers.Static | Modifiers.Protected)]
	[InlineData(new[] { "public", "final" }, Modifiers.Public | Modifiers.Sealed)]
	public void MethodModifiers(string[] words, Modifiers expected)
	{
		var mods = new AST[words.Length];
		for (int i = 0; i < words.Length; i++)
			mods[i] = N(ObjectiveCTokenTypes.IDENT, words[i], 1);
		AST tree = N(ObjectiveCTokenTypes.CLASS, "class", 1,
			N(ObjectiveCTokenTypes.OBJBLOCK, "", 1,
				N(ObjectiveCTokenTypes.METHOD, "", 1,
					N(ObjectiveCObjectiveCTokenTypes.OBJC__MODIFIER_ATTRIBUTES, "", 1, mods),
					N(ObjectiveCTokenTypes.IDENT, "m", 1))));

		var method = (MethodDecl)((ClassDecl)ToDom(tree).Types[0]).Members[0];

		Assert.Equal(expected | Modifiers.Virtual | Modifiers.Override, method.Attributes);
	}

	// x = 1; registers its expression once as a root expression.
	[Fact]
	public void ExpressionStatementRegistersItsExpressionOnce()
	{
		AST tree = N(ObjectiveCTokenTypes.CLASS, "class", 1,
			N(ObjectiveCTokenTypes.OBJBLOCK, "", 1,
				N(ObjectiveCTokenTypes.METHOD, "", 1,
					N(ObjectiveCTokenTypes.IDENT, "run", 1),
					N(ObjectiveCTokenTypes.COMPOUND_STMT, "{", 1,
						N(ObjectiveCTokenTypes.EXPR, "", 2,
							N(ObjectiveCTokenTypes.ASSIGN, "=", 2,
								N(ObjectiveCLexerTokenTypes.Ident, "x", 2),
								N(ObjectiveCLexerTokenTypes.Integer, "1", 2)))))));
		var method = (MethodDecl)((ClassDecl)ToDom(tree).Types[0]).Members[0];

		var stmt = Assert.IsType<ExprStmt>(Assert.Single(method.Statements));
		Assert.IsType<AssignExpr>(stmt.Expression);
		int roots = 0;
		foreach (GARVILIO.CSharp.SymbolTable.ExpressionRoot root in ObjectiveCAST.rootExprs)
			if (root.Expression == stmt.Expression)
				roots++;
		Assert.Equal(1, roots);
	}

	// for (int item in items) ... at column 1: the loop variable's declaration gets its own column
	// (one past the type), and the loop keeps column 1.
	[Fact]
	public void ForEachDeclarationColumnLeavesTheLoopColumn()
	{
		AST header = N(ObjectiveCTokenTypes.LoopStatement, "", 2,
			N(ObjectiveCTokenTypes.typeName, "", 2,
				N(ObjectiveCTokenTypes.Specifier, "int", 2),
				N(ObjectiveCTokenTypes.Identifier, "item", 2)),
			N(ObjectiveCTokenTypes.Expr, "", 2, N(ObjectiveCLexerTokenTypes.Ident, "items", 2)));
		AST loop = N(ObjectiveCTokenTypes.ITERATION_FOR_STMT, "for", 2, header);
		var walker = new ObjectiveCAST();
		walker.OpenScope(new CompileUnit());

		var graph = (ForEachStmt)new ObjectiveCForEachStmt((BaseAST)loop).GetGraph(new MethodDecl());
		walker.CloseScope();

		Assert.Equal("item", graph.Name);
		Assert.Equal(1, graph.LinePragma.Column);
		Assert.Equal(graph.Type.LinePragma.Column + graph.Type.LinePragma.Length + 1, graph.VariableDeclarator.LinePragma.Column);
	}
}
