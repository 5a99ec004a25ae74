/*
 * Converts parser tree nodes for do and foreach loops, goto, return, break, continue, checked,
 * unchecked, using, throw and try/catch/finally statements into the matching DOM graph objects.
 * Each statement's GetGraph(father) creates an empty graph node and hands it to a typed GetGraph
 * overload. That overload calls base.GetGraph with the node and father, then walks the child
 * tokens by their Type. Expressions go through CPPExpression.Parse and statement lists through
 * CPPStatements.GetGraph. Block-like statements wrap this work in OpenBlockScope and CloseScope,
 * so AddSymbol and AddDefinition calls made meanwhile fall between the two. A statement with a
 * main expression registers it with AddRootExpression once its children are done.
 */
using System;
using antlr.collections;
using Belvelio;
using Belvelio.Dom;
using Belvelio.ParserToDom;
using Belvelio.Syntax;
using Belvelio.Plugin.Watchdog;
using Belvelio.Helpers;

namespace Belvelio.CPPParserToDom
{
	/// <summary>
	/// Converts a do loop: the first child token is the body and the sibling after it is the loop
	/// test.
	/// </summary>
	public class CPPIterationDoStmt: CPPStatement, IIterationStmt
	{
        /// <summary>
        /// NoInlining, repeated on every member in this file, stops the JIT from inlining the
        /// method into its callers.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public CPPIterationDoStmt( antlr.BaseAST tok ) : base(tok) 
		{

		}

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override IGraph GetGraph(CSharpGraph father)
		{
			// The public entry point only allocates the node; all child handling lives in the
			// typed overload, which can also fill a node supplied by the caller.
			IterationStmt graph = new IterationStmt();
			return GetGraph(graph, father);
		}


        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public IterationStmt GetGraph(IterationStmt graph, CSharpGraph father)
		{
			// Opened before base.GetGraph and kept open until the test is parsed, so body and test
			// conversion both run inside this block.
			OpenBlockScope();//IterationStmt

			base.GetGraph(graph, father);

			// The node has no separate field for the loop kind, so it is marked here as a do loop.
			graph.IterationType = IterationType.Do;

			// The body is taken from the first child only; later siblings are never read as body.
			CPPAST tok = getFirstChild();
			
			if(tok != null)
			{
				// The body may be a statement list, one bare expression, or an EXPR group whose
				// expression children each become their own ExprStmt.
				if(tok.Type == Syntax.Cpp.STMTS)
				{
					((CPPStatements)tok).GetGraph(graph.Statements, graph);
				}
				else if(tok.Type == Syntax.Cpp.SIMPLE_EXPR)
				{
					// A body that is a single expression is wrapped as one ExprStmt, the same way
					// a C-style do with one expression statement reads.
					AddExprToGraph(ref graph, tok);
				}
				else if(tok.Type == Syntax.Cpp.EXPR)
				{
					// handle the exprs directly for now
					for(CPPAST exprToken = tok.getFirstChild(); exprToken != null; exprToken = exprToken.getNextSibling())
					{
						// Non-expression children of the group, such as separators, are skipped.
						if((exprToken is CPPExpression))
							AddExprToGraph(ref graph, exprToken);
					}
				}
			}

			// get the test
			tok = tok.getNextSibling();
			// The test is read from the second child only; the children after it are ignored.
			if(tok != null)
			{
				if(tok.Type == Syntax.Cpp.SIMPLE_EXPR)
				{
					// A new CPPExpression is built around the token's underlying _tok, so the
					// token is not cast to CPPExpression here.
					graph.Test = CPPExpression.Parse(new CPPExpression(tok._tok),graph);
				}
				else 
				{
					// With several expression children the test is overwritten each time, so the
					// last one wins; for example a group holding a, b leaves b as the test.
					if(tok.Type == Syntax.Cpp.EXPR)
					{
						for(CPPAST exprToken = tok.getFirstChild(); exprToken != null; exprToken = exprToken.getNextSibling())
						{
							if((exprToken is CPPExpression))
								graph.Test = CPPExpression.Parse(new CPPExpression(exprToken._tok),graph);
						}
					}
				}
			}

			// Scope closes before AddRootExpression, so the root expression is registered against
			// the enclosing scope state.
			CloseScope();//IterationStmt
			AddRootExpression(graph.Test, graph.GetType(), "Test");
			return(graph);
		}

        /// <summary>
        /// Wraps one expression token as an expression statement in the loop body; the ExprStmt
        /// gets the loop node as its father before it is appended, so order in Statements matches
        /// child order.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void AddExprToGraph(ref IterationStmt graph, CPPAST tok)
		{
			ExprStmt exprStmt = new ExprStmt();
			CPPExprStmt ce = new CPPExprStmt(tok._tok);
			ce.GetGraph(exprStmt, graph);
			
			// add these to the statements collection
			graph.Statements.Add(exprStmt);
		}
	}

	/// <summary>
	/// Adds nothing to CPPStatements besides the constructor, so a for-loop initializer converts
	/// exactly like a statement list.
	/// </summary>
	public class CPPInitStmt : CPPStatements, IInitStmt
	{
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public CPPInitStmt( antlr.BaseAST tok ) : base(tok) 
		{

		}

	}

	/// <summary>
	/// Adds nothing to CPPStatements besides the constructor, so a for-loop increment part converts
	/// exactly like a statement list.
	/// </summary>
	public class CPPIncStmt : CPPStatements, IIncStmt
	{
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public CPPIncStmt( antlr.BaseAST tok ) : base(tok) 
		{

		}

	}

	/// <summary>
	/// Converts a foreach loop in two passes over the same children: the first finds the loop
	/// variable and the collection, the second builds the body.
	/// </summary>
	public class CPPForEachStmt: CPPStatement, IForEachStmt
	{
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public CPPForEachStmt( antlr.BaseAST tok ) : base(tok) 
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
			// Opened before the loop variable is defined, so the AddSymbol and AddDefinition calls
			// below happen inside this block.
			OpenBlockScope();//ForEachStmt

			base.GetGraph(graph, father);

			CPPAST tok = getFirstChild();
			// Remembers which token became the collection so the second pass can leave it out of
			// the body.
			CPPAST collectionToken = null;

			while(tok != null)
			{
				// The loop variable's name and type come from IDENT and TYPEREF children; if
				// either appears twice, the later one wins.
				if(tok.Type == Syntax.Cpp.IMPLICIT_VAR)
				{
					CPPAST localVarToken = tok.getFirstChild();

					while(localVarToken != null)
					{
						if(localVarToken.Type == Syntax.Cpp.IDENT)
						{
							// get the name
							graph.Name = localVarToken.getText();
						}
						else if(localVarToken.Type == Syntax.Cpp.TYPEREF)
						{
							// get the type
							graph.Type = (TypeRef)((CPPTypeRef)localVarToken).GetGraph(graph);
						}

						localVarToken = localVarToken.getNextSibling();
					}

					// A synthetic one-declarator VariableDeclStmt is built so the loop variable
					// looks like an ordinary declaration to the rest of the DOM.
					Declarator declarator = new Declarator();
					declarator.Name = graph.Name;

					VariableDeclStmt variableDeclStmt = new VariableDeclStmt();
					declarator._father = variableDeclStmt;
					variableDeclStmt.Delcarators.Add(declarator);
					variableDeclStmt.Type = graph.Type;
					variableDeclStmt._father = graph;
					variableDeclStmt.LinePragma = new LinePragma(graph.LinePragma);

					// set the column to the column of the type + the length of the type
					variableDeclStmt.LinePragma.Column = graph.Type.LinePragma.Column + graph.Type.LinePragma.Length+1;

					// The type name is recorded as a symbol first, then the variable is defined
					// with that type under the declarator's name.
					AddSymbol(graph.Type, graph.Type.TypeName);

					AddDefinition(declarator, declarator.Name, graph.Type);

					graph.VariableDeclarator = variableDeclStmt;
				}
				else if(tok.Type == Syntax.Cpp.SIMPLE_EXPR)
				{
					// If several SIMPLE_EXPR children exist, each overwrites Collection and
					// collectionToken, so the last becomes the collection and the earlier ones end
					// up in the body.
					graph.Collection = CPPExpression.Parse((CPPExpression)tok, graph);
					collectionToken = tok;
				}
				else if(tok.Type == Syntax.Cpp.EXPR)
				{
					// handle the exprs directly for now
					collectionToken = tok;
					// For an EXPR group the whole group is excluded from the body, and its last
					// expression child becomes the collection.
					for( CPPAST exprToken = tok.getFirstChild(); exprToken != null; exprToken = exprToken.getNextSibling() )
					{
						if(exprToken is CPPExpression)
							graph.Collection = CPPExpression.Parse((CPPExpression)exprToken, graph);
					}
				}

				tok = tok.getNextSibling();
			}

			// Second pass over the same children, this time for the body; SIMPLE_EXPR and EXPR
			// children other than the one taken as the collection in the first pass are added
			// as body statements.
			tok = getFirstChild();
			// For children IMPLICIT_VAR, SIMPLE_EXPR x, STMTS, the first pass takes x as the
			// collection and this pass skips x and converts STMTS into Statements.
			while(tok != null)
			{
				if(tok.Type == Syntax.Cpp.STMTS)
				{
					((CPPStatements)tok).GetGraph(graph.Statements, graph);
				}
				else if(tok != collectionToken && tok.Type == Syntax.Cpp.SIMPLE_EXPR)
				{
					AddStatementToGraph(ref graph, tok);
				}
				else if(tok != collectionToken && tok.Type == Syntax.Cpp.EXPR)
				{
					// handle the exprs directly for now
					for(CPPAST exprToken = tok.getFirstChild(); exprToken != null; exprToken = exprToken.getNextSibling())
					{
						if((exprToken is CPPExpression))
							AddStatementToGraph(ref graph, exprToken);
					}
				}

				tok = tok.getNextSibling();
			}

			// The collection is registered as the root expression only after the body and scope
			// are done.
			CloseScope();//ForEachStmt
			AddRootExpression(graph.Collection, graph.GetType(), "Collection");
			return(graph);
		}

        /// <summary>
        /// Same wrapping as the do loop's helper: one expression token becomes one ExprStmt
        /// appended to the foreach body, with the foreach node as its father.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void AddStatementToGraph(ref ForEachStmt graph, CPPAST tok)
		{
			ExprStmt exprStmt = new ExprStmt();
			CPPExprStmt ce = new CPPExprStmt(tok._tok);
			ce.GetGraph(exprStmt, graph);
			
			// add these to the statements collection
			graph.Statements.Add(exprStmt);
		}
	}

	/// <summary>
	/// Converts a goto, filling either a text Label or a parsed CaseLabel expression from the
	/// children; for several matching children, the last one wins.
	/// </summary>
	public class CPPGotoStmt : CPPStatement, IGotoStmt
	{
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public CPPGotoStmt( antlr.BaseAST tok ) : base(tok) 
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

			CPPAST tok = getFirstChild();
			while(tok != null)
			{
				// This test is not part of the else-if chain below, so a token matched here is
				// still checked against the IMPLICIT_VAR, expression and _LABEL branches.
				if(tok.Type == Syntax.Cpp.booleanLiteral ||
					tok.Type == Syntax.Cpp.TERNARY
					)
				{
					graph.Label = tok.getText();
				}
				if(tok.Type == Syntax.Cpp.IMPLICIT_VAR)
				{
					// For an IMPLICIT_VAR child the label is the text of its first child, not of
					// the wrapper token.
					graph.Label = tok.getFirstChild().getText();
				}
				else if (tok is CPPExpression) 
				{
					// Any expression child is parsed into CaseLabel rather than Label, and that is
					// the only field passed to AddRootExpression.
					graph.CaseLabel = CPPExpression.Parse((CPPExpression)tok, graph);
				}
				else if (tok.Type == Syntax.Cpp._LABEL)
				{
					graph.Label =  tok.getText();
				}
        
				tok = tok.getNextSibling();
			}

			AddRootExpression(graph.CaseLabel, graph.GetType(), "CaseLabel");
			return(graph);
		}
	}

	/// <summary>
	/// Converts a return statement; with several expression children the last parsed one is kept as
	/// Expression.
	/// </summary>
	public class CPPReturnStmt : CPPStatement, IReturnStmt
	{
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public CPPReturnStmt( antlr.BaseAST tok ) : base(tok) 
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

			for (CPPAST tok = getFirstChild(); tok != null; tok = tok.getNextSibling())
			{
				if(tok.Type == Syntax.Cpp.SIMPLE_EXPR)
				{
					graph.Expression = CPPExpression.Parse((CPPExpression)tok, graph);
				}
				else if(tok.Type == Syntax.Cpp.EXPR)
				{
					// handle the exprs directly for now
					for(CPPAST exprToken = tok.getFirstChild(); exprToken != null; exprToken = exprToken.getNextSibling())
					{
						// Only expression children are parsed; the last one wins.
						if(exprToken is CPPExpression)
							graph.Expression = CPPExpression.Parse((CPPExpression)exprToken, graph);
					}
				}

			}
			// Registered even when no expression child was found, which is what a bare return
			// gives.
			AddRootExpression(graph.Expression, graph.GetType(), "Expression");
			return(graph);
		}
	}

	/// <summary>
	/// Converts a break statement; the node holds only what base.GetGraph sets, since nothing is
	/// read from the children.
	/// </summary>
	public class CPPBreakStmt : CPPStatement, IBreakStmt
	{
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public CPPBreakStmt( antlr.BaseAST tok ) : base(tok) 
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

			for (CPPAST tok = getFirstChild(); tok != null; tok = tok.getNextSibling())
			{
			}
			return(graph);
		}
	}

	/// <summary>
	/// Converts a continue statement; like break, the node holds only what base.GetGraph sets.
	/// </summary>
	public class CPPContinueStmt : CPPStatement, IContinueStmt
	{
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public CPPContinueStmt( antlr.BaseAST tok ) : base(tok) 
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

			for (CPPAST tok = getFirstChild(); tok != null; tok = tok.getNextSibling())
			{
			}
			return(graph);
		}
	}

	/// <summary>
	/// Converts a checked block: every STMTS child is converted into the node's Statements inside a
	/// block scope, and other children are ignored.
	/// </summary>
	public class CPPCheckedStmt : CPPStatement, ICheckedStmt
	{
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public CPPCheckedStmt( antlr.BaseAST tok ) : base(tok) 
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
			OpenBlockScope();//CheckedStmt

			base.GetGraph(graph, father);
			for(CPPAST tok = getFirstChild(); tok != null; tok = tok.getNextSibling())
			{
				if(tok.Type == Syntax.Cpp.STMTS)
				{
					((CPPStatements)tok).GetGraph(graph.Statements,graph);
				}
			}

			CloseScope();//CheckedStmt

			return(graph);
		}
	}

	/// <summary>
	/// Converts an unchecked block the same way as the checked one, differing only in the node type
	/// it fills.
	/// </summary>
	public class CPPUncheckedStmt : CPPStatement, IUncheckedStmt
	{
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public CPPUncheckedStmt( antlr.BaseAST tok ) : base(tok) 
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
			OpenBlockScope();//UncheckedStmt

			base.GetGraph(graph, father);
			for(CPPAST tok = getFirstChild(); tok != null; tok = tok.getNextSibling())
			{
				if(tok.Type == Syntax.Cpp.STMTS)
				{
					((CPPStatements)tok).GetGraph(graph.Statements,graph);
				}
			}

			CloseScope();//UncheckedStmt

			return(graph);
		}
	}

	/// <summary>
	/// Converts a using statement: a VAR_DEF_LST child supplies either a resource expression
	/// (Target) or a variable declaration, and STMTS supplies the body.
	/// </summary>
	public class CPPUsingStmt : CPPStatement, IUsingStmt
	{
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public CPPUsingStmt( antlr.BaseAST tok ) : base(tok) 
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
			// The scope is opened before the declaration is converted, so a variable declared in
			// the header lives in the same block as the body.
			OpenBlockScope();//UsingStmt

			base.GetGraph(graph, father);

			for (CPPAST tok = getFirstChild(); tok != null; tok = tok.getNextSibling())
			{
				if(tok.Type == Syntax.Cpp.STMTS)
				{
					((CPPStatements)tok).GetGraph(graph.Statements, graph);
				}
				else if(tok.Type == Syntax.Cpp.VAR_DEF_LST)
				{
					CPPAST varToken = tok.getFirstChild();

					while(varToken != null)
					{
						// Any child of the list that is not an expression is cast to
						// CPPVariableDeclStmt, and a token of another kind raises
						// InvalidCastException.
						if(varToken is CPPExpression)
							graph.Target = CPPExpression.Parse((CPPExpression)varToken, graph);
						else
							graph.Declaration = (VariableDeclStmt)((CPPVariableDeclStmt)varToken).GetGraph(graph);

						varToken = varToken.getNextSibling();
					}
				}
			}

			CloseScope();//UsingStmt
			// Only Target is registered as a root expression; a Declaration is not passed to
			// AddRootExpression.
			AddRootExpression(graph.Target, graph.GetType(), "Target");
			return(graph);
		}
	}

	/// <summary>
	/// Converts a throw statement; with several expression children the last one parsed is kept in
	/// ToThrow.
	/// </summary>
	public class CPPThrowStmt : CPPStatement, IThrowStmt
	{
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public CPPThrowStmt( antlr.BaseAST tok ) : base(tok) 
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

			for (CPPAST tok = getFirstChild(); tok != null; tok = tok.getNextSibling())
			{
				if(tok.Type == Syntax.Cpp.SIMPLE_EXPR)
				{
					graph.ToThrow = CPPExpression.Parse((CPPExpression)tok, graph);
				}
				else if(tok.Type == Syntax.Cpp.EXPR)
				{
					// handle the exprs directly for now
					for(CPPAST exprToken = tok.getFirstChild(); exprToken != null; exprToken = exprToken.getNextSibling())
					{
						if(exprToken is CPPExpression)
							graph.ToThrow = CPPExpression.Parse((CPPExpression)exprToken, graph);
					}
				}
			}
			AddRootExpression(graph.ToThrow, graph.GetType(), "ToThrow");
			return(graph);
		}
	}

	/// <summary>
	/// Converts try/catch/finally by dispatching on child type: STMTS is the try body, each CATCH
	/// adds one clause in order, and FINALLY fills the finally block.
	/// </summary>
	public class CPPTryCatchFinallyStmt : CPPStatement, ITryCatchFinallyStmt
	{
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public CPPTryCatchFinallyStmt( antlr.BaseAST tok ) : base(tok) 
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

			for (CPPAST tok = getFirstChild(); tok != null; tok = tok.getNextSibling())
			{
				if(tok.Type == Syntax.Cpp.CATCH)
				{
					// Each catch clause gets its own scope, so the catch variable that
					// CPPCatchClause defines stays inside that clause.
					OpenBlockScope();//TryCatchFinallyStmt

					// for some reason the first child of CatchClauses is null when there is a generic argument in the
					//   catch clause, i.e. catch (ArgumentException<something> ae) {}
					// so we have to check on this and parse things accordingly
					if(tok.getFirstChild() == null)
						graph.CatchClauses.Add((Catch)((CPPCatchClause)tok).GetGraph(graph));
					else
						graph.CatchClauses.Add((Catch)((CPPCatchClause)tok.getFirstChild()).GetGraph(graph));

					CloseScope();//TryCatchFinallyStmt
				}
				else if (tok.Type == Syntax.Cpp.FINALLY)
				{
					OpenBlockScope();//TryCatchFinallyStmt
					
					// The FINALLY token must have a CPPStatements as its first child; the cast
					// throws if it does not, and a null child would fail on the GetGraph call.
					CPPStatements finallyToken = (CPPStatements)tok.getFirstChild();
					finallyToken.GetGraph(graph.Finally, graph);

					CloseScope();//TryCatchFinallyStmt
				}
				else if (tok.Type == Syntax.Cpp.STMTS)
				{
					// The try body gets a separate scope from the catch and finally blocks, so
					// definitions made in it stay out of theirs.
					OpenBlockScope();//TryCatchFinallyStmt

					CPPStatements stmtToken = (CPPStatements)tok;
					stmtToken.GetGraph(graph.Try, graph);

					CloseScope();//TryCatchFinallyStmt
				}
			}

			return(graph);
		}
	}

	/// <summary>
	/// Derives from CPPAST rather than CPPStatement and cannot be converted on its own; GetGraph
	/// always throws.
	/// </summary>
	public class CPPTryStmt : CPPAST, ITryStmt
	{
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public CPPTryStmt( antlr.BaseAST tok ) : base(tok) 
		{

		}

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override IGraph GetGraph(CSharpGraph father)
		{
			throw new System.MethodAccessException("Code should never call GetGraph() on TryStmt");
		}
	}
	
	/// <summary>
	/// Converts one catch clause. It opens no scope of its own, so its variable definition relies
	/// on the caller (CPPTryCatchFinallyStmt) having opened one.
	/// </summary>
	public class CPPCatchClause : CPPStatement, ICatchClause
	{
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public CPPCatchClause( antlr.BaseAST tok ) : base(tok) 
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

			// Children are read in order, so a STMTS child that comes before VAR_DEF is converted
			// before the catch variable is defined.
			for (CPPAST tok = getFirstChild(); tok != null; tok = tok.getNextSibling())
			{
				if (tok.Type == Syntax.Cpp.STMTS)
				{
					((CPPStatements)tok).GetGraph(graph.Statements, graph);
				}
				else if (tok.Type == Syntax.Cpp.VAR_DEF)
				{
					// Within the VAR_DEF, an IDENT gives the local name and a TYPEREF gives the
					// exception type; if either repeats, the later one wins.
					CPPAST varToken = tok.getFirstChild();
					while (varToken != null)
					{
						if (varToken.Type == Syntax.Cpp.IDENT)
						{
							// get the local name
							graph.LocalName = varToken.getText();
						}
						else if (varToken.Type == Syntax.Cpp.TYPEREF)
						{
							// determine the exception type from this guy
							graph.CatchExceptionType = (TypeRef)((CPPTypeRef)varToken).GetGraph(graph);
						}

						varToken = varToken.getNextSibling();
					}

					// The catch variable is defined with CatchExceptionType as its type; LocalName
					// is null when the clause names no variable.
					AddDefinition(
						graph,
						graph.LocalName,
						graph.CatchExceptionType);
				}
			}
			// The returned node is cast to Catch by the caller and added to CatchClauses in source
			// order.
			return(graph);
		}
	}

	/// <summary>
	/// Like CPPTryStmt, this node derives from CPPAST and any GetGraph call on it throws
	/// MethodAccessException.
	/// </summary>
	public class CPPFinallyStmt : CPPAST, IFinallyStmt
	{
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public CPPFinallyStmt( antlr.BaseAST tok ) : base(tok) 
		{

		}

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override IGraph GetGraph(CSharpGraph father)
		{
			throw new System.MethodAccessException("Code should never call GetGraph() on FinallyStmt");
		}
	}
}
