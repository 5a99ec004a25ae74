/*
 * Converts PL/SQL parse-tree nodes for primary expressions, literals and postfix or member-access
 * chains into graph objects of the Dom model. Most node classes follow one pattern: the IGraph
 * override creates an empty graph of the matching type and hands it to a typed GetGraph overload.
 * That overload first calls base.GetGraph, then fills the graph from the node's children or text.
 * Literal nodes parse getText() into a value and set ResultType through AddBuiltInDefinition with
 * a built-in type name. ParseFollow applies member accesses and invocations left to right, so each
 * result becomes the target of the next step.
 */
using System;
using antlr;
using Belvelio.ParserToDom;
using Belvelio.Dom;
using GARVILIO.CSharp.SymbolTable;


namespace Belvelio.PLSQLParserToDom
{
	/// <summary>
	/// Represents a built-in type name; the node text becomes TypeName and its definition is looked
	/// up or registered through AddBuiltInDefinition.
	/// </summary>
	public class PLSqlBuiltInType : PLSqlPrimaryExpression, IBuiltInType
	{
		public PLSqlBuiltInType(antlr.BaseAST tok)
			: base(tok)
		{
		}
		override public IGraph GetGraph(CSharpGraph father)
		{
			BuiltInType graph = new BuiltInType();

			return GetGraph(graph, father);
		}
		
		/// <summary>
		/// Takes a caller-supplied graph so the filling steps can run on an existing instance; the
		/// IGraph override passes a fresh BuiltInType.
		/// </summary>
		public BuiltInType GetGraph(BuiltInType graph, CSharpGraph father)
		{		
			base.GetGraph(graph, father);
				
			// The raw token text is used unchanged, so case and spelling follow the source.
			graph.TypeName = this.getText();
				
			// include the built-in type into the SymbolTable
			graph.Definition = AddBuiltInDefinition(graph.TypeName); 
			
			return graph;
		}
	}

	/// <summary>
	/// Carries no child data; only base.GetGraph fills the ThisRef graph. PLSqlBaseRefExpr below
	/// works the same way for BaseRef.
	/// </summary>
	public class PLSqlThisRefExpr : PLSqlPrimaryExpression, IThisRefExpr
	{
		public PLSqlThisRefExpr(antlr.BaseAST tok)
			: base(tok)
		{
		}		
		override public IGraph GetGraph(CSharpGraph father)
		{
			ThisRef graph = new ThisRef();
						
			return GetGraph(graph,father);
		}

		public ThisRef GetGraph(ThisRef graph, CSharpGraph father)
		{	
			base.GetGraph(graph,father);
			return graph;
		}
	}
	public class PLSqlBaseRefExpr : PLSqlPrimaryExpression, IBaseRefExpr
	{
		public PLSqlBaseRefExpr(antlr.BaseAST tok)
			: base(tok)
		{
		}
		override public IGraph GetGraph(CSharpGraph father)
		{
			BaseRef graph = new BaseRef();
						
			return GetGraph(graph,father);
		}
		public BaseRef GetGraph(BaseRef graph, CSharpGraph father)
		{	
			base.GetGraph(graph,father);
			return graph;
		}
	}
	public class PLSqlArrayCreateExpr : PLSqlPrimaryExpression, IArrayCreateExpr
	{
		public PLSqlArrayCreateExpr(antlr.BaseAST tok)
			: base(tok)
		{
		}

		override public IGraph GetGraph(CSharpGraph father)
		{
			ArrayCreateExpr graph = new ArrayCreateExpr();
						
			return GetGraph(graph,father);
		}

		/// <summary>
		/// Walks every child once. Nested array-create children contribute sizes, type-like
		/// children set CreateType, and other non-EXPR expression children become initializers. A
		/// later type-like child overwrites an earlier CreateType.
		/// </summary>
		public ArrayCreateExpr GetGraph(ArrayCreateExpr graph, CSharpGraph father) {
			
			base.GetGraph(graph,father);
			
			//the type could be in this position or at the end of the child list.
			PLSqlAST type = this.getFirstChild();
			while (type!=null) {
				// A nested array-create child holds the size expressions. If its first child is an
				// EXPR, that child is parsed directly. Otherwise the chain of nested array-create
				// nodes is descended, adding the EXPR sibling found at each level and finally the
				// innermost non-array-create node. All sizes accumulate in graph.Sizes in the
				// order they are visited.
				if (type is PLSqlArrayCreateExpr) {
					PLSqlAST index = type.getFirstChild();
					if (index != null) {
						if (index.Type == PLSqlTokenTypes.EXPR) {
							// Wraps the token in a new PLSqlIndexerExpr to reuse its
							// ParseIndexerSizes, which appends into graph.Sizes.
							new PLSqlIndexerExpr(index._tok).ParseIndexerSizes(graph.Sizes);
						} else {
							while (index is PLSqlArrayCreateExpr) {
								if (index.getNextSibling()!=null)
									if (index.getNextSibling().Type == PLSqlTokenTypes.EXPR) {
										new PLSqlIndexerExpr(index.getNextSibling()._tok).ParseIndexerSizes(graph.Sizes);
									}
								index = index.getFirstChild();
							}
							if (index!=null) {
								new PLSqlIndexerExpr(index._tok).ParseIndexerSizes(graph.Sizes);
							}
						}
						// Linking Sizes back to this graph happens only when the nested node had a
						// first child.
						graph.Sizes._father = graph;
					}
					// The continue skips the type and initializer checks below, so a nested
					// array-create child is never taken as the created type or as an initial
					// value.
					type = type.getNextSibling();
					continue;
				}
				else if (type is PLSqlTypeRef) {
					graph.CreateType = (TypeRef)((PLSqlTypeRef)type).GetGraph(graph);
				}
				// Identifiers and literal nodes in this list are rewrapped as a PLSqlTypeRef on
				// the same token and treated as the created type.
				if (type is PLSqlBuiltInType ||
					type is PLSqlQualIdent ||
					type is PLSqlIdent ||
					type is PLSqlIntegerLiteral ||
					type is PLSqlRealLiteral ||
					type is PLSqlStringLiteral ||
					type is PLSqlBooleanLiteral ||
					type is PLSqlCharLiteral)
				{
					graph.CreateType = (TypeRef) new PLSqlTypeRef(type._tok).GetGraph(graph);
				} else if (type.Type != PLSqlTokenTypes.EXPR) {
				

				// could be this sibling the initializer?
				if (type is PLSqlArrayInitExpr)
					graph.Initializer = (ArrayInitializer) ((PLSqlArrayInitExpr)type).GetGraph(graph);
				else if (type is PLSqlExpression) {

					// defensive programing
					if (graph.Initializer == null) {
						// The initializer is created lazily on the first plain expression child,
						// so later expression children append to the same InitialValues list. An
						// explicit PLSqlArrayInitExpr child assigns Initializer outright and
						// replaces whatever was built before it.
						graph.Initializer = new ArrayInitializer();
						graph.Initializer._father = graph; 
					}

					// this sibling is also an initializer? sample Arrays of arrays initializers
					graph.Initializer.InitialValues.Add(PLSqlExpression.Parse((PLSqlExpression)type, graph));
				}
				}
				type = type.getNextSibling();
			}
			
				
			
			// maintain complete information
			graph.DimensionCount = graph.Sizes.Count;
			
			// When the first initial value is itself a nested initializer or array creation, the
			// dimension count is raised to the nesting depth. For example, one parsed size and
			// three one-level nested initializers give DimensionCount 2.
			if (graph.Initializer != null && graph.Initializer.InitialValues.Count>0) {
				// Only the first initial value is inspected; if it is a plain expression,
				// DimensionCount stays at the number of parsed sizes.
				if (graph.Initializer.InitialValues[0] is ArrayInitializer ||
					graph.Initializer.InitialValues[0] is ArrayCreateExpr) {
					int depth = InitializerDepth(graph.Initializer);
					// The depth can only raise the count: with three sizes and depth 2,
					// DimensionCount stays 3.
					if (depth > graph.DimensionCount)
						graph.DimensionCount = depth;
				}
			}

			return graph;
		}
	}
	public class PLSqlObjectCreateExpr : PLSqlPrimaryExpression, IObjectCreateExpr
	{
		public PLSqlObjectCreateExpr(antlr.BaseAST tok)
			: base(tok)
		{
		}		

		override public IGraph GetGraph(CSharpGraph father)
		{
			ObjectCreateExpr graph = new ObjectCreateExpr();
						
			return GetGraph(graph,father);
		}

		/// <summary>
		/// Children are dispatched by kind. An ELIST goes into graph.Parameters; an identifier,
		/// qualified identifier or built-in type sets CreateType through a new PLSqlTypeRef on the
		/// same token; a members node becomes the anonymous body. If several type children appear,
		/// the last one wins.
		/// </summary>
		public ObjectCreateExpr GetGraph(ObjectCreateExpr graph, CSharpGraph father) {
			base.GetGraph(graph,father);
			
			//the type could be in this position or at the end of the child list.
			PLSqlAST type = this.getFirstChild();
			while (type!=null) {
				if (type.Type == PLSqlTokenTypes.ELIST) {
					((PLSqlArgs)type).GetGraph(graph.Parameters, graph);
					
				} else if (type.Type == PLSqlTokenTypes.IDENT) {
					graph.CreateType = (TypeRef) new PLSqlTypeRef(type._tok).GetGraph(graph);
				} else if (type is PLSqlQualIdent) {
					graph.CreateType = (TypeRef) new PLSqlTypeRef(type._tok).GetGraph(graph);
				} else if (type is PLSqlBuiltInType)
				{
					graph.CreateType = (TypeRef) new PLSqlTypeRef(type._tok).GetGraph(graph);
				} else if (type is PLSqlMembers) {
					// The members node is rebuilt as a fresh PLSqlMembers from its token rather
					// than cast.
					graph.AnonymousBody = (MemberDeclCollection) new PLSqlMembers(type._tok).GetGraph(graph);
				}
				type = type.getNextSibling();
			}
			
			
			//must create the specialized constructor symbol because it could have an init expression
			graph.ConstructorDefinition = new GARVILIO.CSharp.SymbolTable.Definition();
			
			// create root definition for the symbol
			AddRootExpression(graph, graph.GetType(), "InitExpression"); 

			return graph;
		}
	}
	public class PLSqlTypeOfExpr : PLSqlPrimaryExpression, ITypeOfExpr
	{
		public PLSqlTypeOfExpr(antlr.BaseAST tok)
			: base(tok)
		{
		}
		override public IGraph GetGraph(CSharpGraph father)
		{
			TypeOfExpr graph = new TypeOfExpr();
						
			return GetGraph(graph,father);
		}

		/// <summary>
		/// Only METHOD_CALL-typed children are read, each cast to PLSqlTypeRef. If several exist
		/// the last one wins; with none, Type is left unset.
		/// </summary>
		public TypeOfExpr GetGraph(TypeOfExpr graph, CSharpGraph father)
		{	
			base.GetGraph(graph,father);
			for (PLSqlAST child = this.getFirstChild(); child!=null; child=child.getNextSibling())
			{
				if (child.Type == PLSqlTokenTypes.METHOD_CALL)
				{
					graph.Type = (TypeRef) ((PLSqlTypeRef)child).GetGraph(graph);
				}
			}
			return graph;
		}
		
	}
	/// <summary>
	/// Has no GetGraph override, so graph creation falls to PLSqlPrimaryExpression;
	/// PLSqlUncheckedExpr below is the same.
	/// </summary>
	public class PLSqlCheckedExpr : PLSqlPrimaryExpression, ICheckedExpr
	{
		public PLSqlCheckedExpr(antlr.BaseAST tok)
			: base(tok)
		{
		}
	}
	public class PLSqlUncheckedExpr : PLSqlPrimaryExpression, IUncheckedExpr
	{
		public PLSqlUncheckedExpr(antlr.BaseAST tok)
			: base(tok)
		{
		}
	}
	#region Literals
	/// <summary>
	/// Shared base of the literal node classes that follow; adds nothing of its own.
	/// </summary>
	public class PLSqlPrimitiveExpr : PLSqlPrimaryExpression, IPrimitiveExpr
	{
		public PLSqlPrimitiveExpr(antlr.BaseAST tok)
			: base(tok)
		{
		}		
	}
	public class PLSqlBooleanLiteral : PLSqlPrimitiveExpr, IBooleanLiteral
	{
		public PLSqlBooleanLiteral(antlr.BaseAST tok)
			: base(tok)
		{
		}		
		override public IGraph GetGraph(CSharpGraph father)
		{
			BooleanLiteral graph = new BooleanLiteral();
						
			return GetGraph(graph,father);
		}

		public BooleanLiteral GetGraph(BooleanLiteral graph, CSharpGraph father)
		{	
			base.GetGraph(graph,father);
			string tmpLiteral = this.getText();
			// The comparison is case-insensitive through ToUpper, and any other text yields false.
			if (tmpLiteral.ToUpper() == "TRUE")
				graph.Value = true;
			else
				graph.Value = false;

			// add symbol to symbol table 
			graph.ResultType = AddBuiltInDefinition("bool");

			return graph;
		}
		
	}
	public class PLSqlIntegerLiteral : PLSqlPrimitiveExpr, IIntegerLiteral
	{
		public PLSqlIntegerLiteral(antlr.BaseAST tok)
			: base(tok)
		{
		}
		
		override public IGraph GetGraph(CSharpGraph father)
		{
			IntegerLiteral graph = new IntegerLiteral();
						
			return GetGraph(graph,father);
		}

		public IntegerLiteral GetGraph(IntegerLiteral graph, CSharpGraph father)
		{
			base.GetGraph(graph,father);
							
			// For example, 0x1Fu loses its u, then the digits 1F parse as hex to 31.
			string tmpLiteral =  this.getText();
			// the "u suffix" is dropped here
			if (tmpLiteral.EndsWith("u", StringComparison.OrdinalIgnoreCase))
				tmpLiteral = tmpLiteral.Substring(0, tmpLiteral.Length-1);
			if (tmpLiteral.StartsWith("0x", StringComparison.OrdinalIgnoreCase))
			{
				string hexLiteral = tmpLiteral.Substring(2, tmpLiteral.Length-2);
				// Hex digits parse into Int32, so a value beyond Int32 range throws; the empty
				// catch leaves Value unchanged.
				try
				{
					graph.Value = Int32.Parse(hexLiteral, System.Globalization.NumberStyles.HexNumber);					
				}
				catch {}
			}
			else if (tmpLiteral.EndsWith("L"))
			{
				// The L suffix is removed before parsing; for example, 42L parses as 42.
				string longLiteral = tmpLiteral.Substring(0, tmpLiteral.Length-1);
				try
				{
					graph.Value = Int64.Parse(longLiteral, System.Globalization.NumberStyles.Integer);
				}
				catch{}
			}
			else
			{
				try
				{
					// Plain decimal text parses as Int64, and on failure Value stays unchanged.
					graph.Value =  Int64.Parse(tmpLiteral, System.Globalization.NumberStyles.Integer);
				}
				catch {}
			}
			
			// include the symbol into symbol-table
			graph.ResultType = AddBuiltInDefinition("int");
			
			return graph;
		}		
	}
	public class PLSqlRealLiteral : PLSqlPrimitiveExpr, IRealLiteral
	{
		public PLSqlRealLiteral(antlr.BaseAST tok)
			: base(tok)
		{
		}		
		override public IGraph GetGraph(CSharpGraph father)
		{
			RealLiteral graph = new RealLiteral();
						
			return GetGraph(graph,father);
		}

		public RealLiteral GetGraph(RealLiteral graph, CSharpGraph father)
		{
			base.GetGraph(graph,father);
			
			string tmpLiteral = this.getText();
			
			// Up to three suffix characters are stripped: first one of f, d, l, m or u in either
			// case, then up to two more l or u. For example, 5UL drops L, then U, leaving 5.
			if (tmpLiteral[tmpLiteral.Length-1] == 'f' ||
				tmpLiteral[tmpLiteral.Length-1] == 'd' ||
				tmpLiteral[tmpLiteral.Length-1] == 'l' ||
				tmpLiteral[tmpLiteral.Length-1] == 'm' ||
				tmpLiteral[tmpLiteral.Length-1] == 'u' ||
				tmpLiteral[tmpLiteral.Length-1] == 'D' ||
				tmpLiteral[tmpLiteral.Length-1] == 'F' ||
				tmpLiteral[tmpLiteral.Length-1] == 'L' ||
				tmpLiteral[tmpLiteral.Length-1] == 'M' ||
				tmpLiteral[tmpLiteral.Length-1] == 'U')
			{
				tmpLiteral = tmpLiteral.Substring(0, tmpLiteral.Length-1);
			}
			
			if (tmpLiteral[tmpLiteral.Length-1] == 'l' ||
				tmpLiteral[tmpLiteral.Length-1] == 'L' ||
				tmpLiteral[tmpLiteral.Length-1] == 'u' ||
				tmpLiteral[tmpLiteral.Length-1] == 'U')
			{
				tmpLiteral = tmpLiteral.Substring(0, tmpLiteral.Length-1);
			}

			if (tmpLiteral[tmpLiteral.Length-1] == 'l' ||
				tmpLiteral[tmpLiteral.Length-1] == 'L' ||
				tmpLiteral[tmpLiteral.Length-1] == 'u' ||
				tmpLiteral[tmpLiteral.Length-1] == 'U')
			{
				tmpLiteral = tmpLiteral.Substring(0, tmpLiteral.Length-1);
			}
			
			//hex numbers or real numbers?
			if (tmpLiteral.StartsWith("0x", StringComparison.OrdinalIgnoreCase))
			{
				tmpLiteral = tmpLiteral.Substring(2);
				// Hex text after 0x parses as Int64. Unlike the decimal branch, a parse failure
				// here is not caught and propagates to the caller.
				graph.Value = Int64.Parse(tmpLiteral, System.Globalization.NumberStyles.HexNumber);					
			}
			else
			{
				try {
					// NumberStyles.Float accepts a sign, a decimal point and an exponent. A
					// failure is swallowed and Value stays unchanged.
					graph.Value = Double.Parse(tmpLiteral, System.Globalization.NumberStyles.Float);
				}catch(Exception ex) {
					ex.ToString();
				}
			}

			// Only a decimal literal with an f or F suffix types as float; all others are double.
			// For example, 3.5f gives float and 3.5 gives double.
			if (!this.getText().StartsWith("0x", StringComparison.OrdinalIgnoreCase) && this.getText().EndsWith("f", StringComparison.OrdinalIgnoreCase))
				// add symbol to symbol table
				graph.ResultType = AddBuiltInDefinition("float");
			else
				// add symbol to symbol table
				graph.ResultType = AddBuiltInDefinition("double");

			return graph;
		}		
	}
	public class PLSqlCharLiteral : PLSqlPrimitiveExpr, ICharLiteral
	{
		public PLSqlCharLiteral(antlr.BaseAST tok)
			: base(tok)
		{
		}
		
		override public IGraph GetGraph(CSharpGraph father)
		{
			CharLiteral graph = new CharLiteral();
						
			return GetGraph(graph,father);
		}

		/// <summary>
		/// Text of two characters starting with a backslash maps a known escape letter to its
		/// character; an unknown letter gives '\0'. Single-character text is returned as that
		/// character. Any other length, such as text that still has surrounding quotes, gives '\0'.
		/// For example, backslash-n gives a newline.
		/// </summary>
		private char string2Escape(string s) {
			

			char escape = '\0'; 
			

			if (s.Length==2 && s.ToCharArray()[0].ToString() == "\\") {
				switch (s.ToCharArray()[1].ToString()) {
					case "b":
						escape = '\b';
						break;
					case "f":
						escape = '\f';
						break;
					case "n":
						escape = '\n';
						break;
					case "r":
						escape = '\r';
						break;
					case "t":
						escape = '\t';
						break;
					case "v":
						escape = '\v';
						break;
					case "0":
						escape = '\0';
						break;
					case "'":
						escape = '\'';
						break;
					case "\"":
						escape = '\"';
						break;
					case "\\":
						escape = '\\';
						break;
					case "a":
						escape = '\a';
						break;
				}
			} else {
				if (s.Length==1)
					escape = char.Parse(s);
			}

			return escape;

		}
		public CharLiteral GetGraph(CharLiteral graph, CSharpGraph father)
		{
			base.GetGraph(graph,father);
			// The node text is converted as is, so its length decides which branch of
			// string2Escape applies.
			graph.Value = string2Escape(this.getText());
						
			// add symbol tio symboltable
			graph.ResultType = AddBuiltInDefinition("char");
			
			return graph;
		}		
	}
	public class PLSqlStringLiteral : PLSqlPrimitiveExpr, IStringLiteral
	{
		public PLSqlStringLiteral(antlr.BaseAST tok)
			: base(tok)
		{
		}
		
		override public IGraph GetGraph(CSharpGraph father)
		{
			StringLiteral graph = new StringLiteral();
						
			return GetGraph(graph,father);
		}
		public StringLiteral GetGraph(StringLiteral graph, CSharpGraph father)
		{
			base.GetGraph(graph,father);
			// Value is the raw token text with no escape processing.
			graph.Value = this.getText();
			
			// add symbol tio symboltable
			graph.ResultType = AddBuiltInDefinition("String");
			
			return graph;
		}		
	}
	public class PLSqlNullLiteral : PLSqlPrimitiveExpr, INullLiteral
	{
		public PLSqlNullLiteral(antlr.BaseAST tok)
			: base(tok)
		{
		}
		
		override public IGraph GetGraph(CSharpGraph father)
		{
			NullLiteral graph = new NullLiteral();
						
			return GetGraph(graph,father);
		}
		public NullLiteral GetGraph(NullLiteral graph, CSharpGraph father)
		{
			base.GetGraph(graph,father);
			graph.Value = null;
			
			// add symbol tio symboltable
			graph.ResultType = AddBuiltInDefinition("null");
			
			return graph;
		}		
	}
	#endregion

	public class PLSqlPrimaryFollowExpression : PLSqlExpression, IPrimaryFollowExpression
	{
		public PLSqlPrimaryFollowExpression(antlr.BaseAST tok)
			: base(tok)
		{
		}

		/// <summary>
		/// A member-access node or a METHOD_CALL node, cast to PLSqlInvokeExpr, is applied to
		/// target; any other node leaves expr null. If the next sibling is also a follow
		/// expression, recursion applies it to this result. So for a.b().c, b is applied to a, the
		/// call to that result, and c to the call, and the outermost expression is returned.
		/// </summary>
		public static Expression ParseFollow(PLSqlExpression tok, Expression target)
		{
			Expression expr = null;
			if (tok is PLSqlMemberAccessExpr)
				expr = ((PLSqlMemberAccessExpr)tok).ParseMemberAccess(target);
			else if (tok.Type == PLSqlTokenTypes.METHOD_CALL)
				expr = ((PLSqlInvokeExpr)tok).ParseInvoke(target);

			// get next sibling
			PLSqlAST next = tok.getNextSibling();
			// The current result is passed as the next target even when it is null.
			if (next!=null && next is PLSqlPrimaryFollowExpression) {
				Expression tmp = PLSqlPrimaryFollowExpression.ParseFollow((PLSqlPrimaryFollowExpression)next, expr);
				
				//chained
				return tmp;
			}

			return expr;
		}
	}
	public class PLSqlPostfixExpr : PLSqlPrimaryFollowExpression, IPostfixExpr
	{
		public PLSqlPostfixExpr(antlr.BaseAST tok)
			: base(tok)
		{
		}
		override public IGraph GetGraph(CSharpGraph father)
		{
			PostfixExpr graph = new PostfixExpr();
			
			return GetGraph(graph, father);
		}
		/// <summary>
		/// Only Left is filled here, and Operator keeps its default. A qualified identifier is
		/// parsed with this graph as father, while other expressions use the caller's father. The
		/// father link is set directly at the end.
		/// </summary>
		public PostfixExpr GetGraph(PostfixExpr graph, CSharpGraph father)
		{
			PLSqlAST    next = this.getFirstChild();
			if (next is PLSqlQualIdent) {
				graph.Left = PLSqlExpression.Parse( (PLSqlExpression) next, graph);
			} else if (next is PLSqlExpression) {
				graph.Left = PLSqlExpression.Parse( (PLSqlExpression) next, father);
			}
			
			graph._father = father;
			return graph;
		}
		/// <summary>
		/// Builds a postfix graph around an already parsed target. The text ++ selects Increment
		/// and -- selects Decrement; any other text leaves Operator at its default. LinePragma is
		/// copied from this node.
		/// </summary>
		public PostfixExpr ParsePostfixExpr(Expression targ)
		{
			PostfixExpr graph = new PostfixExpr();
			graph.Left = targ;

			string opString = this.getText();
			if (opString=="++")
				graph.Operator = PostfixOperator.Increment;
			else if (opString=="--")
				graph.Operator = PostfixOperator.Decrement;

			graph.LinePragma = LinePragma; 

			return graph;
		}
	}
}
