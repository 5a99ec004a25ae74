/*
 * Converts Visual Basic parse-tree nodes for loops, jumps, checked and unchecked blocks, lock and
 * using, throw, and try/catch into the matching DOM statement objects. Each converter has a
 * GetGraph(father) override that creates an empty DOM node and passes it to a typed
 * GetGraph(graph, father). That method calls base.GetGraph with the same pair, then walks the
 * node's children in sibling order and uses each child's token Type from VBStmtTokenTypes to
 * decide which DOM field it fills. Converters with a body open a block scope before the walk and
 * close it afterwards, so names defined inside are registered in that scope. Most converters then
 * pass their key expression to AddRootExpression, together with the DOM type and the property
 * name.
 */
using System;

using antlr;
using CxGeneral;
using Belvelio.Dom;
using Belvelio.ParserToDom;

namespace Belvelio.VBParserToDom
{
	/// <summary>
	/// The converters below compare these token-type numbers with VBAST.Type to choose how each
	/// child is handled. Changing a value changes which branch a child takes, so the values must
	/// agree with the types the tree nodes actually carry.
	/// </summary>
	internal static class VBStmtTokenTypes
	{
		public const int EXPR = 8;
		public const int SLIST = 9;
		public const int DECLARATOR = 14;
		public const int FOR_INIT = 31;
		public const int FOR_CONDITION = 32;
		public const int FOR_ITERATOR = 33;
		public const int VARIABLE_DEF = 36;
		public const int BLOCK = 37;
		public const int IDENT = 54;
		public const int TYPE = 70;
		public const int LITERAL_Default = 93;
	}

	#region VBIterationStmt
	/// <summary>
	/// Builds an IterationStmt of kind For. Children may be init, condition, iterator, a body list
	/// or a bare expression, and each one is classified by its own Type, so their order does not
	/// matter.
	/// </summary>
	public class VBIterationForStmt : VBStatement, IIterationStmt
	{
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public VBIterationForStmt(BaseAST tok)
			: base(tok)
		{
		}

		/// <summary>
		/// Creates a fresh IterationStmt and fills it through the public typed overload, which
		/// callers can also use with an instance they already hold.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override IGraph GetGraph(CSharpGraph father)
		{
			IterationStmt graph = new IterationStmt();
			return GetGraph(graph, father);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public IterationStmt GetGraph(IterationStmt graph, CSharpGraph father)
		{
			{
				// The scope is opened before any child is converted, so names declared in the init
				// part or in the body land in the loop's own scope and are dropped at CloseScope.
				OpenBlockScope();

				base.GetGraph(graph, father);

				graph.IterationType = IterationType.For; // iteration type.

				// A child whose Type is not listed below is skipped. For example, children
				// FOR_INIT, FOR_CONDITION and SLIST fill Init, Test and Statements, and Increment
				// stays as IterationStmt created it.
				VBAST child = (VBAST)getFirstChild();
				while (child != null)
				{			
					if (child.Type == VBStmtTokenTypes.FOR_INIT)
					{
						(child as VBStatements).GetGraph(graph.Init, graph);
					}
					else if (child.Type == VBStmtTokenTypes.FOR_ITERATOR)
					{
						(child as VBStatements).GetGraph(graph.Increment, graph);
					}
					else if (child.Type == VBStmtTokenTypes.SLIST)
					{
						(child as VBStatements).GetGraph(graph.Statements, graph);
					}
					else if (child.Type == VBStmtTokenTypes.FOR_CONDITION)
					{
						// The condition is parsed from a new VBExpression built on the child's
						// token rather than from a cast of the child, so the child's own class
						// does not matter here.
						graph.Test = VBExpression.Parse(new VBExpression(child._tok), graph);	
					}
					else if (child.Type == VBStmtTokenTypes.EXPR)
					{
						//expression
						ExprStmt exprStmt = new ExprStmt();
						// A bare EXPR child counts as a one-statement body: it is converted into
						// an ExprStmt and appended to Statements after anything already added.
						VBExprStmt s = new VBExprStmt(child._tok);
						s.GetGraph(exprStmt, graph);
						graph.Statements.Add(exprStmt);
					}
					 
					child = (VBAST)child.getNextSibling();
				}			
			}
			// The scope closes before Test is registered. Test stays null when no FOR_CONDITION
			// child was found, and it is passed on as it is.
			CloseScope();
			AddRootExpression(graph.Test, graph.GetType(), "Test");
			return graph;
		}
	}

	/// <summary>
	/// Builds an IterationStmt of kind While from a fixed child order: the condition first, then
	/// the body.
	/// </summary>
	public class VBIterationWhileStmt : VBStatement, IIterationStmt
	{
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public VBIterationWhileStmt(BaseAST tok)
			: base(tok)
		{
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override IGraph GetGraph(CSharpGraph father)
		{
			IterationStmt graph = new IterationStmt();
			return GetGraph(graph, father);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public IterationStmt GetGraph(IterationStmt graph, CSharpGraph father)
		{

			{
				OpenBlockScope();

				base.GetGraph(graph, father);
				graph.IterationType = IterationType.While;

				VBAST child = (VBAST)getFirstChild();
				// Only the first child is checked for the condition. If its Type is not EXPR, Test
				// keeps its initial value.
				if (child != null && child.Type == VBStmtTokenTypes.EXPR)
				{
					graph.Test = VBExpression.Parse(new VBExpression(child._tok), graph);
				}
				// Moves on to the second child, which is read as the body. Any children after it
				// are not read.
				child = (VBAST)child.getNextSibling(); // necessary

				if (child != null)
				{
					// The body may be a statement list or a single expression. An expression body
					// becomes one ExprStmt in Statements.
					if (child.Type == VBStmtTokenTypes.SLIST)
					{
						(child as VBStatements).GetGraph(graph.Statements, graph);

					}
					else if (child.Type == VBStmtTokenTypes.EXPR)
					{
						//expression
						ExprStmt exprStmt = new ExprStmt();
						VBExprStmt s = new VBExprStmt(child._tok);
						s.GetGraph(exprStmt, graph);
						graph.Statements.Add(exprStmt);
					}
				}
			}
			CloseScope();
			AddRootExpression(graph.Test, graph.GetType(), "Test");
			return graph;
		}
	}


	/// <summary>
	/// Builds an IterationStmt of kind Do. The child order is the reverse of the While converter:
	/// the body comes first and the condition second.
	/// </summary>
	public class VBIterationDoStmt : VBStatement, IIterationStmt
	{
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public VBIterationDoStmt(BaseAST tok)
			: base(tok)
		{
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override IGraph GetGraph(CSharpGraph father)
		{
			IterationStmt graph = new IterationStmt();
			return GetGraph(graph, father);

		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public IterationStmt GetGraph(IterationStmt graph, CSharpGraph father)
		{
			{
				OpenBlockScope();

				base.GetGraph(graph, father);

				graph.IterationType = IterationType.Do;

				VBAST child = (VBAST)getFirstChild();

				// The first child is the body, either as a statement list or as a single
				// expression wrapped in an ExprStmt.
				if (child != null)
				{
					if (child.Type == VBStmtTokenTypes.SLIST)
					{
						(child as VBStatements).GetGraph(graph.Statements, graph);								
					}
					else if (child.Type == VBStmtTokenTypes.EXPR)
					{
						ExprStmt exprStmt = new ExprStmt();
						VBExprStmt s = new VBExprStmt(child._tok);
						s.GetGraph(exprStmt, graph);
						graph.Statements.Add(exprStmt);
					}				

				}

				// The second child supplies Test only when its Type is EXPR. Otherwise Test is
				// left unset and registered as it is below.
				child = (VBAST)child.getNextSibling();
				if (child != null)
				{
					if (child.Type == VBStmtTokenTypes.EXPR)
					{
						graph.Test = VBExpression.Parse(new VBExpression(child._tok), graph);
					}
				}

			}

			CloseScope();
			AddRootExpression(graph.Test, graph.GetType(), "Test");
			return graph;
		}
	}

	/// <summary>
	/// Adds no members of its own. List conversion comes from VBStatements, and this class only
	/// adds IInitStmt to the type.
	/// </summary>
	public class VBInitStmt: VBStatements, IInitStmt
	{
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public VBInitStmt(BaseAST tok)
            : base(tok)
        {
        }
	}

	/// <summary>
	/// Like VBInitStmt, this relies entirely on VBStatements and adds only IIncStmt.
	/// </summary>
	public class VBIncStmt : VBStatements, IIncStmt
	{
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public VBIncStmt(BaseAST tok)
            : base(tok)
        {
        }
	}

	/// <summary>
	/// Builds a ForEachStmt. The loop variable and the collection both come from inside a
	/// VARIABLE_DEF child, and the body comes from an SLIST or EXPR sibling. It also creates a
	/// VariableDeclStmt so that the loop variable is represented like an ordinary declaration.
	/// </summary>
	public class VBForEachStmt : VBStatement, IForEachStmt
	{
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public VBForEachStmt(BaseAST tok): base(tok)
        {
        }

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override IGraph GetGraph(CSharpGraph father)
		{
			ForEachStmt graph = new ForEachStmt();
			return GetGraph(graph, father);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ForEachStmt GetGraph(ForEachStmt graph, CSharpGraph father)
		{

			{
				OpenBlockScope();

				base.GetGraph(graph, father);

				VBAST child = (VBAST)getFirstChild();
				while (child != null)
				{
					// VARIABLE_DEF holds both the DECLARATOR and the collection EXPR, so the
					// collection is read here and not from a top-level child.
					if (child.Type == VBStmtTokenTypes.VARIABLE_DEF)
					{
						VBAST dec_Child = child.getFirstChild();					
						
						while (dec_Child != null)
						{
							if (dec_Child.Type == VBStmtTokenTypes.DECLARATOR)
							{
								// Name and Type are overwritten on each matching grandchild, so
								// when one repeats, the last IDENT or TYPE wins.
								for (VBAST gchild = dec_Child.getFirstChild(); gchild != null; gchild = gchild.getNextSibling())
								{
									if (gchild.Type == VBStmtTokenTypes.IDENT)
									{
										graph.Name = gchild.getText();
									}
									else if (gchild.Type == VBStmtTokenTypes.TYPE)
									{
										graph.Type = (TypeRef) (gchild as VBTypeRef).GetGraph(graph);
									}				            
								}
								
								// Wires up a declaration chain: the declarator's father is the new
								// VariableDeclStmt, that statement's father is the foreach, and
								// graph.VariableDeclarator points to it. Name and Type are copied
								// from the foreach.
								Declarator declarator = new Declarator();
								declarator.Name = graph.Name;
								VariableDeclStmt variableDecl = new VariableDeclStmt();
								declarator._father = variableDecl;
								variableDecl.Delcarators.Add(declarator);
								variableDecl.Type = graph.Type;
								variableDecl._father = graph;
								// Starts from a copy of the loop's LinePragma and moves the column
								// just past the type text. For example, a type at column 10 with
								// length 7 gives column 10 + 7 + 1 = 18. This reads graph.Type, so
								// it relies on a TYPE grandchild having been seen in this
								// declarator.
								variableDecl.LinePragma = new LinePragma(graph.LinePragma);
								variableDecl.LinePragma.Column = graph.Type.LinePragma.Column + graph.Type.LinePragma.Length + 1;
								// The type is recorded as a symbol under its TypeName, and the
								// loop variable as a definition of that type, both in the block
								// scope opened above. The name is therefore visible while a body
								// sibling that comes later is converted, and not after CloseScope.
								AddSymbol(graph.Type, graph.Type.TypeName);
								AddDefinition(declarator, declarator.Name, graph.Type);
								graph.VariableDeclarator = variableDecl;
							}
							else if (dec_Child.Type == VBStmtTokenTypes.EXPR)
							{
								// The child is cast with 'as' instead of being wrapped as the For
								// converter does, so a child of another class reaches Parse as
								// null.
								graph.Collection = VBExpression.Parse(dec_Child as VBExpression, graph);
							}						
							dec_Child = dec_Child.getNextSibling();					
						}
					}
					else if (child.Type == VBStmtTokenTypes.SLIST)
					{
						(child as VBStatements).GetGraph(graph.Statements, graph);
					}
					else if (child.Type == VBStmtTokenTypes.EXPR)
					{						
						//expression
						ExprStmt exprStmt = new ExprStmt();
						VBExprStmt s = new VBExprStmt(child._tok);
						s.GetGraph(exprStmt, graph);
						graph.Statements.Add(exprStmt);
					}								
					child = child.getNextSibling();
				}

			}

			CloseScope();
			// For this statement the root expression registered is the iterated collection, under
			// the name Collection.
			AddRootExpression(graph.Collection, graph.GetType(), "Collection");
			return graph;
		}
	}
	#endregion VBIterationStmt

	#region VBFlowControlStmt
	/// <summary>
	/// Builds a GotoStmt. A label can be plain text from an IDENT or default-literal child, or a
	/// parsed expression from any VBExpression child.
	/// </summary>
	public class VBGotoStmt : VBStatement, IGotoStmt
	{
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public VBGotoStmt(BaseAST tok)
			: base(tok)
		{
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override IGraph GetGraph(CSharpGraph father)
		{
			GotoStmt graph = new GotoStmt();
			return GetGraph(graph, father);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public GotoStmt GetGraph(GotoStmt graph, CSharpGraph father)
		{

			base.GetGraph(graph, father);


			for (VBAST child = (VBAST)getFirstChild() ; child != null ; child = (VBAST)child.getNextSibling())
			{				
				// The two checks are independent, so one child can set both Label and CaseLabel.
				// Over several children, the last match of each kind wins.
				if (child.Type == VBStmtTokenTypes.IDENT ||
						child.Type == VBStmtTokenTypes.LITERAL_Default)
				{
					graph.Label = child.getText();
				} 
				if (child is VBExpression)
				{
					graph.CaseLabel = VBExpression.Parse(child as VBExpression, graph);
				}
			}
			// CaseLabel stays null for a jump to a plain text label, and it is registered as it
			// is.
			AddRootExpression(graph.CaseLabel,graph.GetType(), "CaseLabel");
			return graph;
		}
	}

	/// <summary>
	/// Builds a ReturnStmt whose Expression is the last EXPR child. With no such child, Expression
	/// keeps ReturnStmt's initial value.
	/// </summary>
	public class VBReturnStmt : VBStatement, IReturnStmt
	{
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public VBReturnStmt(BaseAST tok)
			: base(tok)
		{
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override IGraph GetGraph(CSharpGraph father)
		{
			ReturnStmt graph = new ReturnStmt();
			return GetGraph(graph, father);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ReturnStmt GetGraph(ReturnStmt graph, CSharpGraph father)
		{

			base.GetGraph(graph, father);

			for (VBAST child = (VBAST)getFirstChild() ; child != null ; child = (VBAST)child.getNextSibling())
			{
				if (child.Type == VBStmtTokenTypes.EXPR)
				{
					graph.Expression = VBExpression.Parse(child as VBExpression, graph);
				} 				
			}

			AddRootExpression(graph.Expression, graph.GetType(), "Expression");
			return graph;
		}		
	}

	/// <summary>
	/// Produces a BreakStmt set up only by base.GetGraph. No child changes the result.
	/// </summary>
	public class VBBreakStmt: VBStatement, IBreakStmt
	{
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public VBBreakStmt(BaseAST tok)
			: base(tok)
		{
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override IGraph GetGraph(CSharpGraph father)
		{
			BreakStmt graph = new BreakStmt();
			return GetGraph(graph, father);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public BreakStmt GetGraph(BreakStmt graph, CSharpGraph father)
		{

			base.GetGraph(graph, father);

			for (VBAST child = (VBAST)getFirstChild() ; child != null ; child = (VBAST)child.getNextSibling())
			{
			}

			return graph;
		}	
	}

	/// <summary>
	/// Produces a ContinueStmt the same way as the break converter, with no data taken from the
	/// children.
	/// </summary>
	public class VBContinueStmt: VBStatement, IContinueStmt
	{
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public VBContinueStmt(BaseAST tok)
			: base(tok)
		{
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override IGraph GetGraph(CSharpGraph father)
		{
			ContinueStmt graph = new ContinueStmt();
			return GetGraph(graph, father);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ContinueStmt GetGraph(ContinueStmt graph, CSharpGraph father)
		{

			base.GetGraph(graph, father);

			for (VBAST child = (VBAST)getFirstChild() ; child != null ; child = (VBAST)child.getNextSibling())
			{
			}

			return graph;
		}
	}

	#endregion VBFlowControlStmt

	#region VBCheckedUncheckedStmt
	/// <summary>
	/// Builds a CheckedStmt whose body comes from BLOCK children, not SLIST as in the loop
	/// converters. The body is converted inside its own block scope.
	/// </summary>
	public class VBCheckedStmt : VBStatement, ICheckedStmt
	{
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public VBCheckedStmt(BaseAST tok)
			: base(tok)
		{
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override IGraph GetGraph(CSharpGraph father)
		{
			CheckedStmt graph = new CheckedStmt();
			return GetGraph(graph, father);
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public CheckedStmt GetGraph(CheckedStmt graph, CSharpGraph father)
		{
			// The scope wraps both the base linking and the body conversion, so names declared in
			// the block stay local to it.
			OpenBlockScope();

			base.GetGraph(graph, father);

			for (VBAST child = (VBAST)getFirstChild() ; child != null ; child = (VBAST)child.getNextSibling())
			{
				if (child.Type == VBStmtTokenTypes.BLOCK)
				{
					(child as VBStatements).GetGraph(graph.Statements, graph);
				}
			}

			CloseScope();	
			return graph;
		}
	}

	/// <summary>
	/// Mirrors the checked converter for UncheckedStmt: BLOCK children become Statements inside a
	/// block scope.
	/// </summary>
	public class VBUncheckedStmt : VBStatement, IUncheckedStmt
	{
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public VBUncheckedStmt(BaseAST tok)
			: base(tok)
		{
		}


		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override IGraph GetGraph(CSharpGraph father)
		{
			UncheckedStmt graph = new UncheckedStmt();
			return GetGraph(graph, father);
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public UncheckedStmt GetGraph(UncheckedStmt graph, CSharpGraph father)
		{
			OpenBlockScope();

			base.GetGraph(graph, father);

			for (VBAST child = (VBAST)getFirstChild() ; child != null ; child = (VBAST)child.getNextSibling())
			{
				if (child.Type == VBStmtTokenTypes.BLOCK)
				{
					(child as VBStatements).GetGraph(graph.Statements, graph);
				}
			}

			CloseScope();	
			return graph;
		}
	}
	#endregion VBCheckedUncheckedStmt

	#region LockStmt
	/// <summary>
	/// Builds a LockStmt with the EXPR child as Target and the SLIST child as the body, with one
	/// block scope around both.
	/// </summary>
	public class VBLockStmt : VBStatement, ILockStmt
	{
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public VBLockStmt(BaseAST tok)
			: base(tok)
		{
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override IGraph GetGraph(CSharpGraph father)
		{
			LockStmt graph = new LockStmt();
			return GetGraph(graph, father);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public LockStmt GetGraph(LockStmt graph, CSharpGraph father)
		{
			OpenBlockScope();

			base.GetGraph(graph, father);
			
			for (VBAST child = (VBAST)getFirstChild() ; child != null ; child = (VBAST)child.getNextSibling())
			{
				if (child.Type == VBStmtTokenTypes.SLIST)
				{
					(child as VBStatements).GetGraph(graph.Statements, graph);
				} 
				else if (child.Type == VBStmtTokenTypes.EXPR)
				{
					graph.Target = VBExpression.Parse(child as VBExpression, graph);
				}
			}
			CloseScope();	
			// Target is registered after CloseScope. It stays null when no EXPR child was present.
			AddRootExpression(graph.Target, graph.GetType(), "Target");
			return graph;
		}
	}

	/// <summary>
	/// Produces a UsingStmt linked through base.GetGraph inside a block scope, then registers
	/// whatever Target holds as its root expression.
	/// </summary>
	public class VBUsingStmt: VBStatement, IUsingStmt
	{
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public VBUsingStmt(BaseAST tok)
			: base(tok)
		{
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override IGraph GetGraph(CSharpGraph father)
		{
			UsingStmt graph = new UsingStmt();
			return GetGraph(graph, father);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public UsingStmt GetGraph(UsingStmt graph, CSharpGraph father)
		{
			OpenBlockScope();

			base.GetGraph(graph, father);
			
			for (VBAST child = (VBAST)getFirstChild() ; child != null ; child = (VBAST)child.getNextSibling())
			{

			}
			CloseScope();	
			AddRootExpression(graph.Target, graph.GetType(), "Target");
			return graph;
		}
	}
	#endregion LockStmt

	#region ThrowStmt

	/// <summary>
	/// Builds a ThrowStmt whose ToThrow is parsed from the last EXPR child. With no EXPR child,
	/// ToThrow keeps ThrowStmt's initial value and is registered as it is.
	/// </summary>
	public class VBThrowStmt : VBStatement, IThrowStmt
	{
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public VBThrowStmt(BaseAST tok)
			: base(tok)
		{
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override IGraph GetGraph(CSharpGraph father)
		{
			ThrowStmt graph = new ThrowStmt();
			return GetGraph(graph, father);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ThrowStmt GetGraph(ThrowStmt graph, CSharpGraph father)
		{

			base.GetGraph(graph, father);

			for (VBAST child = (VBAST)getFirstChild() ; child != null ; child = (VBAST)child.getNextSibling())
			{
				if (child.Type == VBStmtTokenTypes.EXPR)
				{
					graph.ToThrow = VBExpression.Parse(child as VBExpression, graph);
				} 
			}
			AddRootExpression(graph.ToThrow, graph.GetType(), "ToThrow");
			return graph;
		}
	}
	#endregion ThrowStmt

	#region TryCatchFinallyStmt

	/// <summary>
	/// Builds a TryCatchFinallyStmt. Only SLIST children are converted here, each into graph.Try.
	/// Children of any other Type do not affect the result.
	/// </summary>
	public class VBTryCatchFinallyStmt : VBStatement, ITryCatchFinallyStmt
	{
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public VBTryCatchFinallyStmt(BaseAST tok)
			: base(tok)
		{			
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override IGraph GetGraph(CSharpGraph father)
		{
			TryCatchFinallyStmt graph = new TryCatchFinallyStmt();
			return GetGraph(graph, father);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TryCatchFinallyStmt GetGraph(TryCatchFinallyStmt graph, CSharpGraph father)
		{

			base.GetGraph(graph, father);

			for (VBAST child = (VBAST)getFirstChild() ; child != null ; child = (VBAST)child.getNextSibling())
			{
				if (child.Type == VBStmtTokenTypes.SLIST)
				{					
					// Each SLIST gets its own block scope opened just before and closed just after
					// its conversion, so names declared in one list are not visible outside it.
					OpenBlockScope();
				
					VBStatements statments = (child as VBStatements);
					statments.GetGraph(graph.Try, graph);	
					
					CloseScope();
				} 			
			}

			return graph;
		}

	}


	/// <summary>
	/// This code should never be reached.
	/// </summary>
	public class VBTryStmt : VBAST, ITryStmt
	{
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public VBTryStmt(BaseAST tok) : base(tok)
		{
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override IGraph GetGraph(CSharpGraph father)
		{
			// Any call throws MethodAccessException, so a conversion that reaches a node of this
			// class stops with that exception instead of producing a DOM node.
			throw new MethodAccessException("Code should never call GetGraph() on TryStmt");
		}	
	}

	#endregion TryCatchFinallyStmt

	#region CatchClause

	/// <summary>
	/// Builds a Catch from a DECLARATOR child, which supplies the local variable name and the
	/// exception type, and an SLIST child, which supplies the body. No block scope is opened here,
	/// unlike the other body-owning converters.
	/// </summary>
	public class VBCatchClause : VBStatement, ICatchClause
	{
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public VBCatchClause(BaseAST tok)
			: base(tok)
		{			
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override IGraph GetGraph(CSharpGraph father)
		{
			Catch graph = new Catch();
			return GetGraph(graph, father);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public Catch GetGraph(Catch graph, CSharpGraph father)
		{ 
			base.GetGraph(graph, father);

			for (VBAST child = (VBAST)getFirstChild() ; child != null ; child = (VBAST)child.getNextSibling())
			{
				if (child.Type == VBStmtTokenTypes.SLIST)
				{					

					VBStatements statments = (child as VBStatements);
					statments.GetGraph(graph.Statements, graph);						
				} 
				else if (child.Type == VBStmtTokenTypes.DECLARATOR)
				{
					// As in the foreach converter, the last IDENT and the last TYPE among the
					// declarator's children set LocalName and CatchExceptionType.
					for (VBAST pchild = child.getFirstChild(); pchild != null;pchild = pchild.getNextSibling())
					{
						if (pchild.Type == VBStmtTokenTypes.IDENT)
						{
							graph.LocalName = pchild.getText();
						}
						else if (pchild.Type == VBStmtTokenTypes.TYPE)
						{
							graph.CatchExceptionType = (TypeRef)(pchild as VBTypeRef).GetGraph(graph);
						}
					}
					// The local name is defined once, after the declarator walk, so the final
					// LocalName is used. The type argument passed is null, so the exception type
					// is kept only on graph.CatchExceptionType.
					AddDefinition(graph, graph.LocalName, null);	
				}

			} 			

			return graph;
		}
	}

	/// <summary>
	/// This code should never be reached.
	/// </summary>
	public class VBFinallyStmt : VBAST, IFinallyStmt
	{
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public VBFinallyStmt(BaseAST tok)
			: base(tok)
		{
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override IGraph GetGraph(CSharpGraph father)
		{
			// Like the try-node converter, this always throws MethodAccessException rather than
			// building a node.
			throw new MethodAccessException("Code should never call GetGraph() on FinallyStmt");
		}
	}
	#endregion CatchClause
}
