/*
 * Turns nodes of a parsed syntax tree into graph objects for break, continue, checked, unchecked,
 * lock, using, throw, try/catch/finally, comment and expression constructs. Each statement node's
 * GetGraph(father) creates an empty graph object and hands it to a typed GetGraph overload. That
 * overload usually calls the base GetGraph first, then walks the node's children by token type and
 * fills the graph's fields. Statements that own a block wrap their work in OpenBlockScope and
 * CloseScope, so definitions made inside, such as a catch variable, belong to that block.
 * Expression children go through the static ApexExpression.Parse, which dispatches on the node's
 * runtime type and then applies a following member access or postfix increment. Lock, using and
 * throw register their main expression with AddRootExpression once every child has been read.
 */
using System;
using System.Runtime.CompilerServices;

using Belvelio.Dom;
using Belvelio.ParserToDom;

namespace Belvelio.ApexParserToDom
{
	public class ApexBreakStmt : ApexStatement, IBreakStmt
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public ApexBreakStmt(antlr.BaseAST tok): base(tok)
		{
		}
	
		/// <summary>
		/// Creates an empty BreakStmt and fills it through the typed overload below; every
		/// statement class in this file uses the same two-step pattern, so a subclass can pass in
		/// its own graph object.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override IGraph GetGraph(CSharpGraph father)
		{
			BreakStmt graph = new BreakStmt();
			return GetGraph(graph, father);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public BreakStmt GetGraph(BreakStmt graph, CSharpGraph father)
		{
			base.GetGraph(graph, father);
	
			for (ApexAST ast = getFirstChild(); ast != null; ast = ast.getNextSibling())
			{
			}
	 		return graph;
		}
	}
	public class ApexContinueStmt : ApexStatement, IContinueStmt
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public ApexContinueStmt(antlr.BaseAST tok): base(tok)
		{
		}
	
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override IGraph GetGraph(CSharpGraph father)
		{
			ContinueStmt graph = new ContinueStmt();
			return GetGraph(graph, father);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public ContinueStmt GetGraph(ContinueStmt graph, CSharpGraph father)
		{
			base.GetGraph(graph, father);
	
			for (ApexAST ast = getFirstChild(); ast != null; ast = ast.getNextSibling())
			{
			}
	 		return graph;
		}
	}
	public class ApexCheckedStmt : ApexStatement, ICheckedStmt
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public ApexCheckedStmt(antlr.BaseAST tok): base(tok)
		{
		}
	
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override IGraph GetGraph(CSharpGraph father)
		{
			CheckedStmt graph = new CheckedStmt();
			return GetGraph(graph, father);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public CheckedStmt GetGraph(CheckedStmt graph, CSharpGraph father)
		{
			// The scope opens before the base GetGraph runs and closes only after the body is
			// built, so anything the body defines stays local to this statement. ApexUncheckedStmt
			// follows the same order.
			OpenBlockScope();
			base.GetGraph(graph, father);
			for (ApexAST ast = getFirstChild(); ast != null; ast = ast.getNextSibling())
			{
				switch (ast.Type)
				{
				// Children of type 37 are cast to ApexStatements and appended to graph.Statements
				// with this statement as their father; children of any other type are ignored.
				case 37:
					((ApexStatements)ast).GetGraph(graph.Statements, graph);
					break;
				}
			}
			CloseScope();
	 		return graph;
		}
	}
	public class ApexUncheckedStmt : ApexStatement, IUncheckedStmt
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public ApexUncheckedStmt(antlr.BaseAST tok): base(tok)
		{
		}
	
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override IGraph GetGraph(CSharpGraph father)
		{
			UncheckedStmt graph = new UncheckedStmt();
			return GetGraph(graph, father);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public UncheckedStmt GetGraph(UncheckedStmt graph, CSharpGraph father)
		{
			OpenBlockScope();
			base.GetGraph(graph, father);
			for (ApexAST ast = getFirstChild(); ast != null; ast = ast.getNextSibling())
			{
				switch (ast.Type)
				{
				case 37:
					((ApexStatements)ast).GetGraph(graph.Statements, graph);
					break;
				}
			}
			CloseScope();
	 		return graph;
		}
	}
	public class ApexLockStmt : ApexStatement, ILockStmt
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public ApexLockStmt(antlr.BaseAST tok): base(tok)
		{
		}
	
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override IGraph GetGraph(CSharpGraph father)
		{
			LockStmt graph = new LockStmt();
			return GetGraph(graph, father);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public LockStmt GetGraph(LockStmt graph, CSharpGraph father)
		{
			OpenBlockScope();
			base.GetGraph(graph, father);
			for (ApexAST ast = getFirstChild(); ast != null; ast = ast.getNextSibling())
			{
				switch (ast.Type)
				{
				// The body and the target expression are read in one pass, whatever order they
				// come in. With more than one EXPRESSION child, the last one becomes Target.
				case ApexLexer.SLIST:
					((ApexStatements)ast).GetGraph(graph.Statements, graph);
					break;
				case ApexLexer.EXPRESSION:
					// Parse returns null for nodes it cannot turn into an expression, so Target
					// can still be null after this.
					graph.Target = ApexExpression.Parse((ApexExpression)ast, graph);
					break;
				}
			}
			CloseScope();
			// The target is registered as a root expression after the scope is closed and after
			// the loop, so a missing EXPRESSION child passes null.
			AddRootExpression(graph.Target, graph.GetType(), "Target");
	 		return graph;
		}
	}
	public class ApexUsingStmt : ApexStatement, IUsingStmt
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public ApexUsingStmt(antlr.BaseAST tok): base(tok)
		{
		}
	
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override IGraph GetGraph(CSharpGraph father)
		{
			UsingStmt graph = new UsingStmt();
			return GetGraph(graph, father);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public UsingStmt GetGraph(UsingStmt graph, CSharpGraph father)
		{
			OpenBlockScope();
			base.GetGraph(graph, father);
			for (ApexAST ast = getFirstChild(); ast != null; ast = ast.getNextSibling())
			{
				switch (ast.Type)
				{
				// The body is handled as in the other block statements: children of type 37 fill
				// graph.Statements.
				case 37:
					((ApexStatements)ast).GetGraph(graph.Statements, graph);
					break;
				// A child of type 16 holds the resources. The first expression child sets Target
				// and ends the inner loop; every child before it is read as a variable
				// declaration.
				case 16:
					for (ApexAST resource = ast.getFirstChild(); resource != null; resource = resource.getNextSibling())
					{
						if (resource is ApexExpression)
						{
							graph.Target = ApexExpression.Parse((ApexExpression)resource, graph);
							break;
						}
						else
						{
							// Each declaration overwrites Declaration, so only the last one read
							// is kept. The cast throws if the child is neither an ApexExpression
							// nor an ApexVariableDeclStmt.
							graph.Declaration = (VariableDeclStmt)((ApexVariableDeclStmt)resource).GetGraph(graph);
						}
					}
					break;
				}
			}
			CloseScope();
			// Only Target is registered. For a using with only a declaration, this passes null,
			// just as ApexLockStmt does when its expression is missing.
			AddRootExpression(graph.Target, graph.GetType(), "Target");
	 		return graph;
		}
	}
	public class ApexThrowStmt : ApexStatement, IThrowStmt
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public ApexThrowStmt(antlr.BaseAST tok): base(tok)
		{
		}
	
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override IGraph GetGraph(CSharpGraph father)
		{
			ThrowStmt graph = new ThrowStmt();
			return GetGraph(graph, father);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public ThrowStmt GetGraph(ThrowStmt graph, CSharpGraph father)
		{
			// No block scope is opened, because a throw has no body of its own.
			base.GetGraph(graph, father);
			for (ApexAST ast = getFirstChild(); ast != null; ast = ast.getNextSibling())
			{
				switch (ast.Type)
				{
				case ApexLexer.EXPRESSION:
					graph.ToThrow = ApexExpression.Parse((ApexExpression)ast, graph);
					break;
				}
			}
			// ToThrow is registered even when no EXPRESSION child was found, in which case it is
			// null.
			AddRootExpression(graph.ToThrow, graph.GetType(), "ToThrow");
	 		return graph;
		}
	}
	public class ApexTryCatchFinallyStmt : ApexStatement, ITryCatchFinallyStmt
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public ApexTryCatchFinallyStmt(antlr.BaseAST tok): base(tok)
		{
		}
	
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override IGraph GetGraph(CSharpGraph father)
		{
			TryCatchFinallyStmt graph = new TryCatchFinallyStmt();
			return GetGraph(graph, father);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public TryCatchFinallyStmt GetGraph(TryCatchFinallyStmt graph, CSharpGraph father)
		{
			base.GetGraph(graph, father);
			// Each clause gets its own scope, so the catch variable that ApexCatchClause defines
			// is visible only in its catch block. Several CATCH children add several Catch
			// entries, in source order.
			for (ApexAST ast = getFirstChild(); ast != null; ast = ast.getNextSibling())
			{
				switch (ast.Type)
				{
				case ApexLexer.CATCH:
					OpenBlockScope();
					graph.CatchClauses.Add((Catch)((ApexCatchClause)ast).GetGraph(graph));
					CloseScope();
					break;
				// A child of type 149 wraps its statement list: its first child is cast to
				// ApexStatements and filled into graph.Finally.
				case 149:
					OpenBlockScope();
					ApexStatements finallyClause = (ApexStatements)ast.getFirstChild();
					finallyClause.GetGraph(graph.Finally, graph);
					CloseScope();
					break;
				// The try body arrives as a bare SLIST child, with no wrapper node around it.
				case ApexLexer.SLIST:
					OpenBlockScope();
					ApexStatements tryClause = (ApexStatements)ast;
					tryClause.GetGraph(graph.Try, graph);
					CloseScope();
					break;
				}
			}
	 		return graph;
		}
	}
	public class ApexTryStmt : ApexAST, ITryStmt
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public ApexTryStmt(antlr.BaseAST tok): base(tok)
		{
		}
	
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override IGraph GetGraph(CSharpGraph father)
		{
			// Calling GetGraph on this node always throws MethodAccessException; the try body is
			// read through ApexTryCatchFinallyStmt instead.
			throw new MethodAccessException("Code should never call GetGraph() on TryStmt");
		}
	}
	public class ApexCatchClause : ApexStatement, ICatchClause
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public ApexCatchClause(antlr.BaseAST tok): base(tok)
		{
		}
	
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override IGraph GetGraph(CSharpGraph father)
		{
			Catch graph = new Catch();
			return GetGraph(graph, father);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public Catch GetGraph(Catch graph, CSharpGraph father)
		{
			base.GetGraph(graph, father);
			for (ApexAST ast = getFirstChild(); ast != null; ast = ast.getNextSibling())
			{
				switch (ast.Type)
				{
				case ApexLexer.SLIST:
					((ApexStatements)ast).GetGraph(graph.Statements, graph);
					break;
				case ApexLexer.PARAMETER_DEF:
					// Walks the parameter definition. IDENT gives the variable name and also the
					// clause's line position, and TYPE gives the caught exception type. If several
					// of either appear, the last one wins.
					for (ApexAST catchAst = ast.getFirstChild(); catchAst != null; catchAst = catchAst.getNextSibling())
					{
						switch (catchAst.Type)
						{
						case ApexLexer.IDENT:
							graph.LocalName = catchAst.getText();
							graph.LinePragma = catchAst.LinePragma;
							break;
						case ApexLexer.TYPE:
							graph.CatchExceptionType = (TypeRef)((ApexTypeRef)catchAst).GetGraph(graph);
							break;
						}
					}
					// The catch variable is defined in the scope the caller opened around this
					// clause. LocalName stays null when no IDENT child is present.
					AddDefinition(graph, graph.LocalName, null);
					break;
				}
			}
	 		return graph;
		}
	}
	public class ApexFinallyStmt : ApexAST, IFinallyStmt
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public ApexFinallyStmt(antlr.BaseAST tok): base(tok)
		{
		}
	
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override IGraph GetGraph(CSharpGraph father)
		{
			throw new MethodAccessException("Code should never call GetGraph() on FinallyStmt");
		}
	}
	public class ApexCommentNode : ApexStatement, ICommentNode
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public ApexCommentNode(antlr.BaseAST tok): base(tok)
		{
		}
	
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override IGraph GetGraph(CSharpGraph father)
		{
			CommentStmt graph = new CommentStmt();
			return GetGraph(graph, father);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public CommentStmt GetGraph(CommentStmt graph, CSharpGraph father)
		{
			// Unlike the other statements, this overload does not call the base GetGraph, so only
			// the comment text is set. Children of type 13 supply the text; with several, the last
			// one wins.
			for (ApexAST ast = getFirstChild(); ast != null; ast = ast.getNextSibling())
			{
				switch (ast.Type)
				{
				case 13:
					 graph.Comment.CommentText = ast.getText();
					break;
				}
			}
	 		return graph;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public CommentStmtCollection GetGraph(CommentStmtCollection graph, CSharpGraph father)
		{
			for (ApexAST ast = getFirstChild(); ast != null; ast = ast.getNextSibling())
			{
				switch (ast.Type)
				{
				// Only children of type 0 produce comments, and each one reads its text from the
				// matched child's own children.
				case 0:
					CommentStmt newComment = new CommentStmt();
					// Each new comment is filled by the CommentStmt overload and appended in child
					// order, with the collection itself passed as father.
					graph.Add(new ApexCommentNode(ast._tok).GetGraph(newComment, graph));
					break;
				}
			}
	 		return graph;
		}
	}
	public class ApexExpressions : ApexAST, IExpressions
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public ApexExpressions(antlr.BaseAST tok): base(tok)
		{
		}
	
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override IGraph GetGraph(CSharpGraph father)
		{
			throw new MethodAccessException("Code should never call GetGraph() on Expressions");
		}
	}
	public class ApexExpression : ApexAST, Belvelio.ParserToDom.IExpression
	{
		/// <summary>
		/// Holds the father passed to the most recent GetGraph(IGraph, CSharpGraph) call on this
		/// node.
		/// </summary>
		public CSharpGraph _father;
		[MethodImpl(MethodImplOptions.NoInlining)]
		public ApexExpression(antlr.BaseAST tok): base(tok)
		{
		}
	
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override IGraph GetGraph(CSharpGraph father)
		{
			throw new MethodAccessException("Code should never call GetGraph() on Expression");
		}
		/// <summary>
		/// Subclasses reach this through base.GetGraph to run the shared setup and record the
		/// father. It returns null, so each subclass returns its own graph.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual IGraph GetGraph(IGraph graph, CSharpGraph father)
		{
			base.GetGraph(graph, father);
			_father = father;
	 		return null;
		}
		/// <summary>
		/// Returns null for a null node. Checked and unchecked wrappers are unwrapped by parsing
		/// their first child, and concrete expression nodes build their own graph. A node of any
		/// other type falls back to its first child. The result then takes a following
		/// primary-follow sibling into account, and its father is set to father.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static Expression Parse(ApexExpression tok, CSharpGraph father)
		{
			if (tok == null)
				return null;
	
			Expression exp = null;
			if (tok is ApexUncheckedExpr)
			{
				exp = Parse((ApexExpression)tok.getFirstChild(), father);
			}
			else if (tok is ApexSQLExpr)
			{
				// An SQL expression returns at once, which skips both the sibling step and the
				// father assignment at the end.
				exp = (Expression)((ApexSQLExpr)tok).GetGraph(father);
				return exp;
			}
			else if (tok is ApexCheckedExpr)
			{
				exp = Parse((ApexExpression)tok.getFirstChild(), father);
			}
			else if (tok is ApexAssignExpr)
			{
				exp = (Expression)((ApexAssignExpr)tok).GetGraph(father);
			}
			else if (tok is ApexUnaryExpr)
			{
				exp = (UnaryExpr)((ApexUnaryExpr)tok).GetGraph(father);
			}
			else if (tok is ApexBinaryExpr)
			{
				exp = (BinaryExpr)((ApexBinaryExpr)tok).GetGraph(father);
			}
			else if (tok is ApexTernaryExpr)
			{
				exp = (TernaryExpr)((ApexTernaryExpr)tok).GetGraph(father);
			}
			else if (tok is ApexCastExpr)
			{
				exp = (CastExpr)((ApexCastExpr)tok).GetGraph(father);
			}
			else if (tok is ApexSubExpr)
			{
				exp = (SubExpr)((ApexSubExpr)tok).GetGraph(father);
			}
			else if (tok is ApexPostfixExpr)
			{
				exp = (PostfixExpr)((ApexPostfixExpr)tok).GetGraph(father);
			}
			else if (tok is ApexPrimaryExpression)
			{
				exp = ApexPrimaryExpression.ParsePrimaryExpr(tok, father);
			}
			else if (tok is ApexInvokeExpr)
			{
				// An invoke is only built when its first child is an IDENT or QUAL_IDENT. With any other
				// first child, or no child, exp stays null.
				ApexExpression expr = tok.getFirstChild() as ApexExpression;
				if (expr != null)
				{
					if (expr.Type == ApexLexer.IDENT)
					{
						exp = Parse(expr, father);
						exp = ((ApexInvokeExpr)tok).ParseInvoke(exp);
					}
					else if (expr.Type == ApexTokenTypes.QUAL_IDENT)
					{
						exp = Parse(expr, father);
						exp = ((ApexInvokeExpr)tok).ParseInvoke(exp);
					}
				}
			}
			else if (tok is ApexQualIdent)
			{
				// The first child is the left side, and the second child decides how the right
				// side attaches to it. For example, with children a and b where b is an IDENT, a
				// is parsed first, and b is then applied as a member access to a's expression.
				ApexAST first = tok.getFirstChild();
				exp = Parse((ApexExpression)first, father);
				ApexAST second = first.getNextSibling();
				// When the second child of a qualified identifier is an IDENT, it is rebuilt as a
				// member access node over the same token so that ParseFollow treats it as a member
				// name and not as a standalone identifier.
				if (second != null && second.Type == ApexLexer.IDENT)
				{
					if(tok.Type == ApexLexer.IDENT || tok is ApexQualIdent || tok is ApexThisRefExpr || tok is ApexBaseRefExpr || tok is ApexInvokeExpr)
					{
						second = new ApexMemberAccessExpr(second._tok);
					}
				}
				// A this or base reference is parsed with the left expression as its father. An
				// object creation is built on its own from father and replaces exp.
				if (second is ApexThisRefExpr)
				{
					exp = Parse((ApexThisRefExpr)second, exp);                    
				}
				else if (second is ApexBaseRefExpr)
				{
					exp = Parse((ApexBaseRefExpr)second, exp);
				}
				else if (second is ApexObjectCreateExpr)
				{
					exp = (ObjectCreateExpr)((ApexObjectCreateExpr)second).GetGraph(father);
				}
				else
				{
					// Any other second child is cast to ApexPrimaryFollowExpression, which throws
					// if it is not one; a missing second child passes null.
					exp = ApexPrimaryFollowExpression.ParseFollow((ApexPrimaryFollowExpression)second, exp);
				}
			}
			else if (tok is ApexIndexerExpr)
			{
				// The indexer is built with no target expression, and its father is set directly.
				exp = ((ApexIndexerExpr)tok).ParseIndexerExpr(null);
				exp._father = father;
			}
			else if (tok is ApexPrimaryFollowExpression)
			{
				// This was already handled by a previous call.
			}
			else
			{
				// If the first child cannot be parsed as an expression, exp stays null and the
				// sibling step below still runs.
				ApexAST ast = tok.getFirstChild();
				if (ast != null)
				{
					try
					{
						ApexExpression expr = (ApexExpression)ast;
						return Parse(expr, father);                       
					}
					catch (Exception)
					{
					}
				}
			}
			// Only a following primary-follow sibling that is neither an invoke nor an indexer is
			// applied here, with the expression built so far handed to ParseFollow; the result
			// also takes tok's line position.
			ApexAST next = tok.getNextSibling();
			if (next != null && next is ApexPrimaryFollowExpression &&
				!(next is ApexInvokeExpr) && !(next is ApexIndexerExpr))
			{
				exp = ApexPrimaryFollowExpression.ParseFollow((ApexPrimaryFollowExpression)next, exp);
				if (exp != null)
				{
					exp._father = father;
					exp.LinePragma = tok.LinePragma;
				}
				ApexAST nextChild = next.getNextSibling();
				if (nextChild != null)
				{
						// When an increment or decrement token follows that sibling and the result
						// is a MemberAccess, the member access becomes the operand of a postfix
						// expression. That expression's father is the member access and its line
						// position comes from the operator token. It is returned at once, so the
						// father assignment below does not run.
						if(nextChild.Type == ApexLexer.INC || nextChild.Type == ApexLexer.DEC){
							if(exp is MemberAccess){
								MemberAccess memberExp = (MemberAccess)exp;
								ApexPostfixExpr postFixExpr= new ApexPostfixExpr(nextChild._tok);
								exp = postFixExpr.ParsePostfixExpr(exp);
								exp._father = memberExp;
								exp.LinePragma = nextChild.LinePragma;
								return exp;
							}
						}
				}
			}
			// Any other path that ends with a result gets father as its father here, including
			// results of the sibling step above.
			if (exp != null)
			{
				exp._father = father;
			}
			return exp;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static Expression GetExpression(ApexAST tok, CSharpGraph father, Expression de)
		{
			if (tok != null)
			{
				ApexAST child = tok.getFirstChild();
				if (child != null && child.Type == ApexTokenTypes.QUAL_IDENT)
				{
					child = child.getNextSibling();
					if (child != null && child is ApexInvokeExpr)
					{
						Expression invokeExpress = Parse((ApexExpression)child, father);
						MemberAccess m = new MemberAccess();
						ApexMemberAccessExpr m2 = new ApexMemberAccessExpr(child._tok);
						m2.AddSymbol(m, de.ShortName + "." + invokeExpress.ShortName);
						de._father = m;
						m.Target = de;
						return ApexPrimaryFollowExpression.ParseFollow((ApexPrimaryFollowExpression)child, m);
					}
				}
				else if (child != null && child is ApexInvokeExpr)
				{
					Expression invokeExpress = Parse((ApexExpression)child, father);
					MemberAccess m = new MemberAccess();
					ApexMemberAccessExpr m2 = new ApexMemberAccessExpr(child._tok);
					m2.AddSymbol(m, de.ShortName + "." + invokeExpress.ShortName);
					de._father = m;
					m.Target = de;
					return ApexPrimaryFollowExpression.ParseFollow((ApexPrimaryFollowExpression)child, m);
				}
			}
			return de;
		}
	}
	public class ApexAssignExpr : ApexExpression, IAssignExpr
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public ApexAssignExpr(antlr.BaseAST tok): base(tok)
		{
		}
	
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override IGraph GetGraph(CSharpGraph father)
		{
			AssignExpr graph = new AssignExpr();
			return GetGraph(graph, father);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public AssignExpr GetGraph(AssignExpr graph, CSharpGraph father)
		{
			base.GetGraph(graph, father);
			// The operator is taken from the assignment node's own text, not from a child.
			graph.Operator = AssignExpr.OperatorFromString(getText());
	
			ApexAST first = getFirstChild();
			if (first is ApexExpression) 
			{
				// Both sides are parsed with the assignment itself as father, so in most cases
				// Parse ends by setting each side's father to this AssignExpr.
				graph.Left = Parse((ApexExpression)first, graph);
			}
	
			// Right is left unset when the second child is missing or is not an expression.
			ApexAST second = first.getNextSibling();
			if (second != null && second is ApexExpression)
			{
				graph.Right = Parse((ApexExpression)second, graph);
			}
	 		return graph;
		}
	}
}
