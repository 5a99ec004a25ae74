using System;
using Belvelio.Dom;
using Belvelio.ParserToDom;
using Belvelio.Ruby;
using QWhale.Parsers;

namespace Belvelio.RubyParserToDom
{
	public class RubyForEachStmt : RubyStatement, IForEachStmt
	{
		public RubyForEachStmt(antlr.BaseAST tok) : base(tok) {}

		public override IGraph GetGraph(CSharpGraph father)
		{
			ForEachStmt graph=new ForEachStmt();
			return GetGraph(graph,father);
		}

		/// <summary>
		/// Fills the given ForEachStmt with the loop variable, its type, the collection and the
		/// body, inside a block scope that holds the loop variable.
		/// </summary>
		public ForEachStmt GetGraph(ForEachStmt graph,CSharpGraph father)
		{
			//1. setup scope
				//# type is defined in loop body not outside loop
				OpenBlockScope();

			//2. common operations
				base.GetGraph(graph,father);

			//3. process children
				RubyAST tok=(RubyAST)getFirstChild();
				// Children may come in any order; each kind is dispatched by token type and
				// unknown kinds are skipped.
				while(tok!=null)
				{
					switch (tok.Type)
					{
					//a. " for smoke in smokes "
						case RubyTokenTypes.FOR:
							RubyAST toks=(RubyAST)tok.getFirstChild();
							while(toks!=null)
							{
								if(toks.Type==RubyTokenTypes.PARAM)
								{
									RubyAST param=(RubyAST)toks.getFirstChild();
									while(param!=null)
									{
										RubyIdent id=param as RubyIdent;
										// When a PARAM has several identifiers, the last one wins
										// as the loop variable name.
										if(id!=null)
											graph.Name=id.getText();
										else if(param.Type==RubyTokenTypes.TYPEREF)
											graph.Type=(TypeRef)((RubyTypeRef)param).GetGraph(graph);
										param=(RubyAST)param.getNextSibling();
									}
									//the results use the line pragma of the declarator, therefore a declarator
									//with a proper line pragma is created for the loop variable
									Declarator var = new Declarator(); //linepragma is available
									var.Name = graph.Name;
									VariableDeclStmt vardecl = new VariableDeclStmt();
									var._father=vardecl;
									vardecl.Delcarators.Add(var);
									vardecl.Type=graph.Type;
									vardecl._father = graph;
									vardecl.LinePragma = new LinePragma(graph.LinePragma);
									// The column is moved to just past the type reference plus one
									// separator, e.g. a type at column 5 with length 6 puts the
									// variable at column 12; this needs graph.Type to be set, so it
									// is applied only when the PARAM has a TYPEREF child.
									if(graph.Type!=null)
										vardecl.LinePragma.Column = graph.Type.LinePragma.Column + graph.Type.LinePragma.Length + 1; // shift the column to the loop variable
									// The type is registered as a symbol before the variable's
									// definition is recorded against it.
									if(graph.Type!=null)
										AddSymbol(graph.Type,graph.Type.TypeName);
									// This records only where the loop variable is declared; the
									// loop variable is not treated as a real definition.
									AddDefinition(var,var.Name, graph.Type);//this is only adding location not real def
									graph.VariableDeclarator = vardecl;
								}
								//collection of " for smoke in smokes "
								else if(toks.Type==RubyTokenTypes.EXPR)
									graph.Collection=RubyExpression.Parse((RubyExpression)toks,graph);
								toks=(RubyAST)toks.getNextSibling();
							}
							break;

					//b. body
						case RubyTokenTypes.BLOCK: //RubyStatements
							((RubyStatements)tok).GetGraph(graph.Statements,graph);
							break;

					//c. single line
						case RubyTokenTypes.EXPR:
							// A single-line body is an expression with no block, so it is wrapped
							// in its own ExprStmt and added as the only body statement.
							ExprStmt tmp = new ExprStmt();
							RubyExprStmt exprg = new RubyExprStmt(tok._tok);
							exprg.GetGraph(tmp,graph);
							graph.Statements.Add(tmp);
							break;

						default:
							break;
					}

					tok = (RubyAST)tok.getNextSibling();
				}

			//4. close scope
				CloseScope();

			//5. does collection contain variables and methods
				AddRootExpression(graph.Collection,graph.GetType(),"Collection");

			return graph;
		}
	}

	public class RubyGotoStmt : RubyStatement, IGotoStmt
	{
		public RubyGotoStmt(antlr.BaseAST tok) : base(tok) {}

		/// <summary>
		/// Converts the goto statement to its Dom element
		/// </summary>
		/// <param name="father">father of the resulting element</param>
		/// <returns></returns>
		public override IGraph GetGraph(CSharpGraph father)
		{
			GotoStmt graph=new GotoStmt();
			return GetGraph(graph,father);
		}

		/// <summary>
		/// Converts the goto statement to its Dom element
		/// </summary>
		/// <param name="graph">input Dom element</param>
		/// <param name="father">father of the resulting element</param>
		/// <returns></returns>
		public GotoStmt GetGraph(GotoStmt graph,CSharpGraph father)
		{
			base.GetGraph(graph,father);
			return graph;
		}
	}

	public class RubyReturnStmt : RubyStatement, IReturnStmt
	{
		public RubyReturnStmt(antlr.BaseAST tok) : base(tok) {}

		public override IGraph GetGraph(CSharpGraph father)
		{
			ReturnStmt graph=new ReturnStmt();
			return GetGraph(graph,father);
		}

		/// <summary>
		/// Takes the returned expression from the EXPR child; with no EXPR child, Expression keeps
		/// whatever value the node already had. With several, the last one is used.
		/// </summary>
		public ReturnStmt GetGraph(ReturnStmt graph,CSharpGraph father)
		{
			base.GetGraph(graph,father);

			RubyAST tok = (RubyAST) getFirstChild();
			while(tok!=null)
			{
				switch (tok.Type)
				{
					case RubyTokenTypes.EXPR:
						graph.Expression=RubyExpression.Parse((RubyExpression)tok,graph);
						break;

					default:
						break;				
				}
				
				tok = (RubyAST)tok.getNextSibling();
			}
			AddRootExpression(graph.Expression,graph.GetType(),"Expression");
				
			return graph;
		}
	}

	public class RubyBreakStmt : RubyStatement, IBreakStmt
	{
		public RubyBreakStmt(antlr.BaseAST tok) : base(tok) {}

		public override IGraph GetGraph(CSharpGraph father)
		{
			BreakStmt graph=new BreakStmt();
			return GetGraph(graph,father);
		}

		/// <summary>
		/// Break carries no children of interest; the loop walks them and keeps only the common
		/// statement data.
		/// </summary>
		public BreakStmt GetGraph(BreakStmt graph,CSharpGraph father)
		{
			base.GetGraph(graph,father);

			RubyAST tok = (RubyAST) getFirstChild();
			while(tok!=null)
			{
				switch (tok.Type)
				{
					default:
						break;				
				}
				
				tok = (RubyAST)tok.getNextSibling();
			}
				
			return graph;
		}
	}

	public class RubyContinueStmt : RubyStatement, IContinueStmt
	{
		public RubyContinueStmt(antlr.BaseAST tok) : base(tok) {}

		public override IGraph GetGraph(CSharpGraph father)
		{
			ContinueStmt graph=new ContinueStmt();
			return GetGraph(graph,father);
		}

		/// <summary>
		/// Continue, like break, keeps only the common statement data.
		/// </summary>
		public ContinueStmt GetGraph(ContinueStmt graph,CSharpGraph father)
		{
			base.GetGraph(graph,father);

			RubyAST tok = (RubyAST) getFirstChild();
			while(tok!=null)
			{
				switch (tok.Type)
				{
					default:
						break;				
				}
				
				tok = (RubyAST)tok.getNextSibling();
			}
				
			return graph;
		}
	}

	public class RubyCheckedStmt : RubyStatement, ICheckedStmt
	{
		public RubyCheckedStmt(antlr.BaseAST tok) : base(tok) {}

		public override IGraph GetGraph(CSharpGraph father)
		{
			CheckedStmt graph=new CheckedStmt();
			return GetGraph(graph,father);
		}

		public CheckedStmt GetGraph(CheckedStmt graph,CSharpGraph father)
		{
			base.GetGraph(graph,father);
			return graph;
		}
	}

	public class RubyUncheckedStmt : RubyStatement, IUncheckedStmt
	{
		public RubyUncheckedStmt(antlr.BaseAST tok) : base(tok) {}

		public override IGraph GetGraph(CSharpGraph father)
		{
			UncheckedStmt graph=new UncheckedStmt();
			return GetGraph(graph,father);
		}

		public UncheckedStmt GetGraph(UncheckedStmt graph,CSharpGraph father)
		{
			base.GetGraph(graph,father);
			return graph;
		}
	}

	public class RubyLockStmt : RubyStatement, ILockStmt
	{
		public RubyLockStmt(antlr.BaseAST tok) : base(tok) {}

		public override IGraph GetGraph(CSharpGraph father)
		{
			LockStmt graph=new LockStmt();
			return GetGraph(graph,father);
		}

		/// <summary>
		/// Converts the lock statement to its Dom element
		/// </summary>
		/// <param name="graph">input Dom element</param>
		/// <param name="father">father of the resulting element</param>
		/// <returns></returns>
		public LockStmt GetGraph(LockStmt graph,CSharpGraph father)
		{
			OpenBlockScope();

			base.GetGraph(graph,father);

			RubyAST tok= (RubyAST)getFirstChild();
			while(tok!=null)
			{
				switch (tok.Type)
				{
					case RubyTokenTypes.BLOCK:
						((RubyStatements)tok).GetGraph(graph.Statements,graph);
						break;

					case RubyTokenTypes.EXPR:
						graph.Target=RubyExpression.Parse((RubyExpression)tok,graph);
						break;

					default:
						break;				
				}
				
				tok = (RubyAST)tok.getNextSibling();
			}

			CloseScope();

			// The target is recorded after the scope is closed, so it resolves in the enclosing
			// scope.
			AddRootExpression(graph.Target,graph.GetType(),"Target");
			return graph;
		}
	}

	public class RubyUsingStmt : RubyStatement, IUsingStmt
	{
		public RubyUsingStmt(antlr.BaseAST tok) : base(tok) {}

		public override IGraph GetGraph(CSharpGraph father)
		{
			UsingStmt graph=new UsingStmt();
			return GetGraph(graph,father);
		}
		
		/// <summary>
		/// Converts the using statement to its Dom element
		/// </summary>
		/// <param name="graph">input Dom element</param>
		/// <param name="father">father of the resulting element</param>
		/// <returns></returns>
		public UsingStmt GetGraph(UsingStmt graph,CSharpGraph father)
		{
			base.GetGraph(graph,father);

			return graph;
		}
	}

	public class RubyThrowStmt : RubyStatement, IThrowStmt
	{
		public RubyThrowStmt(antlr.BaseAST tok) : base(tok) {}

		public override IGraph GetGraph(CSharpGraph father)
		{
			ThrowStmt graph=new ThrowStmt();
			return GetGraph(graph,father);
		}

		public ThrowStmt GetGraph(ThrowStmt graph,CSharpGraph father)
		{
			base.GetGraph(graph,father);

			RubyAST tok = (RubyAST) getFirstChild();
			while(tok!=null)
			{
				switch (tok.Type)
				{
					case RubyTokenTypes.EXPR:
						graph.ToThrow=RubyExpression.Parse((RubyExpression)tok,graph);
						break;

					default:
						break;				
				}
				
				tok = (RubyAST)tok.getNextSibling();
			}

			// Records the thrown expression as a root so the variables and methods it uses are
			// found.
			AddRootExpression(graph.ToThrow,graph.GetType(),"ToThrow");
			return graph;
		}
	}

	public class RubyTryCatchFinallyStmt : RubyStatement, ITryCatchFinallyStmt
	{
		public RubyTryCatchFinallyStmt(antlr.BaseAST tok) : base(tok) {}

		/// <summary>
		/// Converts the begin-rescue-ensure statement to its Dom element
		/// </summary>
		/// <param name="father">father of the resulting element</param>
		/// <returns></returns>
		public override IGraph GetGraph(CSharpGraph father)
		{
			TryCatchFinallyStmt graph=new TryCatchFinallyStmt();
			return GetGraph(graph,father);
		}

		/// <summary>
		/// Converts the begin-rescue-ensure statement to its Dom element
		/// </summary>
		/// <param name="graph">input Dom element</param>
		/// <param name="father">father of the resulting element</param>
		/// <returns></returns>
		public TryCatchFinallyStmt GetGraph(TryCatchFinallyStmt graph,CSharpGraph father)
		{
			base.GetGraph(graph,father);

			RubyAST tok= (RubyAST)getFirstChild();
			while(tok!=null)
			{
				switch (tok.Type)
				{
					case RubyTokenTypes.RESCUE: //catch
						OpenBlockScope();
						// The rescue clause adds its own local name inside this scope, which keeps
						// that name out of the try and ensure scopes.
						graph.CatchClauses.Add((Catch)((RubyCatchClause)tok).GetGraph(graph));
						CloseScope();
						break;

					case RubyTokenTypes.ENSURE: //finally:
						OpenBlockScope();
						// The ensure node wraps its statements, so its first child is the
						// statement list; a BLOCK child, by contrast, is the try body itself.
						RubyStatements tokFinal = (RubyStatements) tok.getFirstChild();
						tokFinal.GetGraph(graph.Finally, graph);
						CloseScope();
						break;

					case RubyTokenTypes.BLOCK: //try:
						OpenBlockScope();
						RubyStatements tokTry = (RubyStatements) tok;
						tokTry.GetGraph(graph.Try, graph);
						CloseScope();
						break;

					default:
						break;				
				}
				
				tok = (RubyAST)tok.getNextSibling();
			}
				
			return graph;
		}
	}

	//
	//The following items are logical tokens; no graph is associated while building tree
	//
	public class RubyTryStmt : RubyAST, ITryStmt
	{
		public RubyTryStmt(antlr.BaseAST tok) : base(tok) {}

		public override IGraph GetGraph(CSharpGraph father)
		{
			throw new System.MethodAccessException("Code should never call GetGraph() on TryStmt");
		}
	}

	public class RubyCatchClause : RubyStatement, ICatchClause
	{
		public RubyCatchClause(antlr.BaseAST tok) : base(tok) {}

		public override IGraph GetGraph(CSharpGraph father)
		{
			Catch graph=new Catch();
			return GetGraph(graph,father);
		}

		/// <summary>
		/// Converts the rescue clause to a Catch Dom element: the block becomes the
		/// catch statements, the parameter list gives the local name and exception type.
		/// </summary>
		/// <param name="graph"></param>
		/// <param name="father"></param>
		/// <returns></returns>
		public Catch GetGraph(Catch graph,CSharpGraph father)
		{
			base.GetGraph(graph,father);

			RubyAST tok= (RubyAST)getFirstChild();
			while(tok!=null)
			{
				switch (tok.Type)
				{
					case RubyTokenTypes.BLOCK: //directly maps to {}
						((RubyStatements)tok).GetGraph(graph.Statements,graph);
						break;

					case RubyTokenTypes.LITERAL_catch:
						RubyAST param = (RubyAST)tok.getFirstChild();
						if (param != null && param.Type == RubyTokenTypes.PARAM)
						{
							RubyAST ast = (RubyAST)param.getFirstChild();
							while (ast != null)
							{
								if (ast is RubyIdent) { graph.LocalName = ast.getText(); }
								else if(ast.Type == RubyTokenTypes.TYPEREF)
									graph.CatchExceptionType = (TypeRef)((RubyTypeRef)ast).GetGraph(graph);
								ast = (RubyAST)ast.getNextSibling();
							}
							// Records only where the rescue variable is declared, with no type;
							// this runs even when the PARAM holds no identifier and LocalName
							// stays unset.
							AddDefinition(graph,graph.LocalName,null); //this is only adding location not real def
						}
						break;

					default:
						break;				
				}
				
				tok = (RubyAST)tok.getNextSibling();
			}
			return graph;
		}
	}

	public class RubyFinallyStmt : RubyAST, IFinallyStmt
	{
		public RubyFinallyStmt(antlr.BaseAST tok) : base(tok) {}

		public override IGraph GetGraph(CSharpGraph father)
		{
			throw new System.MethodAccessException("Code should never call GetGraph() on FinallyStmt");
		}
	}

	public class RubyCommentNode : RubyStatement, ICommentNode
	{
		public RubyCommentNode(antlr.BaseAST tok) : base(tok) {}

		public override IGraph GetGraph(CSharpGraph father)
		{
			CommentStmt graph=new CommentStmt();
			return GetGraph(graph,father);
		}

		/// <summary>
		/// Comments add nothing to the graph; the element passed in comes back unchanged and no
		/// common statement data is set.
		/// </summary>
		public CommentStmt GetGraph(CommentStmt graph,CSharpGraph father)
		{
			return graph;
		}

		public CommentStmtCollection GetGraph(CommentStmtCollection graph,CSharpGraph father)
		{
			return graph;
		}
	}

	public class RubyExpressions : RubyAST, IExpressions
	{
		public RubyExpressions(antlr.BaseAST tok) : base(tok) {}

		public override IGraph GetGraph(CSharpGraph father)
		{
			throw new System.MethodAccessException("Code should never call GetGraph() on Expressions");
		}
	}
}
