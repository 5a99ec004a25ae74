/*
 * Turns parse-tree nodes for foreach, goto, return, break, continue, checked, unchecked, lock,
 * throw, try/catch/finally and comment statements into graph objects. Each class's
 * GetGraph(father) override creates an empty graph node and hands it to a typed GetGraph overload.
 * That overload passes the node and father to base.GetGraph, then walks the children in sibling
 * order and fills fields by token type. Bodies go to ObjectiveCStatements.GetGraph and expressions
 * to ObjectiveCExpression.Parse. Where a block scope is opened, it is closed after the child walk,
 * and the main expression is registered with AddRootExpression after that. The try, finally and
 * expression-list nodes throw MethodAccessException if asked for a graph.
 */
using antlr;
using System;
using Belvelio.Dom;
using Belvelio.ParserToDom;

namespace Belvelio.ObjectiveCParserToDom
{
	#region ForEach Statement

    /// <summary>
    /// Reads the loop header from a LoopStatement child, which holds a typeName part (variable) and
    /// an Expr part (collection). The body comes from a SubStatement child or from a single bare
    /// Expr child.
    /// </summary>
    public class ObjectiveCForEachStmt : ObjectiveCStatement, IForEachStmt
    {
        public ObjectiveCForEachStmt(BaseAST tok) : base(tok) { }

		/// <summary>
		/// Each class's parameterless override follows this pattern: create a fresh graph node and
		/// delegate to the typed overload.
		/// </summary>
		public override IGraph GetGraph( CSharpGraph father)
		{
			ForEachStmt graph = new ForEachStmt();
			return GetGraph(graph, father);
			
		}

		/// <summary>
		/// The block scope opened first encloses the loop variable's definition and the body. It is
		/// closed before the Collection expression is registered, so the variable is defined only
		/// inside the loop's scope.
		/// </summary>
		public ForEachStmt GetGraph(ForEachStmt graph, CSharpGraph father)
		{
			OpenBlockScope();
			base.GetGraph(graph, father);
			ObjectiveCAST firstChild = getFirstChild();
			while(firstChild != null)
			{
				if(firstChild.Type == ObjectiveCTokenTypes.LoopStatement)
				{
					ObjectiveCAST headerChild = firstChild.getFirstChild();
					while(headerChild!=null)
					{
						if(headerChild.Type==ObjectiveCTokenTypes.typeName)
						{
							// Identifier sub-nodes supply the variable name and Specifier
							// sub-nodes supply its type. If several of either kind appear, the
							// last one wins.
							for(ObjectiveCAST subNode = headerChild.getFirstChild(); subNode != null; subNode = subNode.getNextSibling())
							{
								if(subNode.Type == ObjectiveCTokenTypes.Identifier)
								{
									graph.Name = subNode.getText();
								}
								else if(subNode.Type == ObjectiveCTokenTypes.Specifier)
								{
									graph.Type = (TypeRef)((ObjectiveCTypeRef)subNode).GetGraph(graph);
								}
							}
							// Create the variable declaration statement
							Declarator decl = new Declarator();
							// The declarator is built after the sub-node loop, so Name and Type
							// already hold their final values.
							decl.Name = graph.Name;
							VariableDeclStmt vds = new VariableDeclStmt();
							// Parent links run declarator to vds to graph, so vds hangs under the
							// loop node as its VariableDeclarator.
							decl._father = vds;
							vds.Delcarators.Add(decl);
							vds.Type = graph.Type;
							vds._father = graph;
							// vds takes a copy of the loop node's LinePragma, so changing its
							// Column below leaves the column recorded on graph itself.
							vds.LinePragma = new LinePragma(graph.LinePragma);
							// The declaration's column is set one past the end of the type text.
							// For example, a type at column 5 with length 8 gives column 5 + 8 + 1
							// = 14.
							vds.LinePragma.Column = graph.Type.LinePragma.Column + graph.Type.LinePragma.Length + 1;

							// Add symbols & defintions
							this.AddSymbol(graph.Type, graph.Type.TypeName);
							// The type symbol and the variable definition are added while the
							// loop's block scope is still open.
							this.AddDefinition(decl, decl.Name, graph.Type);

							graph.VariableDeclarator = vds;
						}
						else if(headerChild.Type == ObjectiveCTokenTypes.Expr)
						{
							// The Expr child in the header is the iterated collection. It is
							// parsed with the loop node as its father.
							graph.Collection = ObjectiveCExpression.Parse((ObjectiveCExpression)headerChild, graph);
						}
						headerChild = headerChild.getNextSibling();
					}
				}
				else if(firstChild.Type == ObjectiveCTokenTypes.SubStatement)
				{
					((ObjectiveCStatements)firstChild).GetGraph(graph.Statements, graph);
				}
				else if(firstChild.Type == ObjectiveCTokenTypes.Expr)
				{
					ExprStmt es = new ExprStmt();
					// A single-expression body is wrapped by building a temporary
					// ObjectiveCExprStmt over the same token. Its graph goes into an ExprStmt that
					// is appended to the body statements.
					ObjectiveCExprStmt oces = new ObjectiveCExprStmt(firstChild._tok);
					oces.GetGraph(es, graph);
					graph.Statements.Add(es);
				} 
				firstChild = firstChild.getNextSibling();
			}
			CloseScope();
			// This runs after CloseScope. The collection is registered under the property name
			// "Collection".
			this.AddRootExpression(graph.Collection, graph.GetType(), "Collection");
			return graph;
		}
	}
		#endregion

	#region GotoStmt Statement
    //goto label;
	// OR
	//goto case exp;
	// OR
	//goto default;
    public class ObjectiveCGotoStmt : ObjectiveCStatement, IGotoStmt
    {
        public ObjectiveCGotoStmt(BaseAST tok) : base(tok) { }

        public override IGraph GetGraph( CSharpGraph father)
        {
            GotoStmt graph = new GotoStmt();
            return GetGraph(graph, father);
        }

        /// <summary>
        /// Reads the label from Identifier, DEFAULT, Default or QuestionMark children, and the case
        /// expression from an ObjectiveCExpression child. If several children match, later children
        /// overwrite earlier values.
        /// </summary>
        public GotoStmt GetGraph(GotoStmt graph, CSharpGraph father)
        {
            base.GetGraph(graph, father);
			ObjectiveCAST firstChild = getFirstChild();
			while(firstChild != null)
			{
				// A DEFAULT token is accepted alongside Identifier as a plain label name.
				if(firstChild.Type == ObjectiveCTokenTypes.Identifier || firstChild.Type == ObjectiveCTokenTypes.DEFAULT) // statement Identifier
				{
					graph.Label = firstChild.getText();
				}
				// This is a new if, not an else-if. An Identifier or DEFAULT child is therefore
				// also tested against the following branches. A Default child takes the label from
				// its own first child's text.
				if(firstChild.Type == ObjectiveCTokenTypes.Default) // default
				{
					graph.Label = firstChild.getFirstChild().getText();
				} 
				else if(firstChild is ObjectiveCExpression) // case <expr>
				{
						// Any child that is an ObjectiveCExpression becomes CaseLabel, whatever
						// its token type.
						graph.CaseLabel = ObjectiveCExpression.Parse((ObjectiveCExpression)firstChild, graph);
				}
				else if(firstChild.Type == ObjectiveCTokenTypes.QuestionMark) // ?
				{
					graph.Label = firstChild.getText();
				}
				firstChild = firstChild.getNextSibling();
			}
			
            // CaseLabel is registered even when no case expression was found. In that case it
            // keeps the value the new GotoStmt started with.
            AddRootExpression(graph.CaseLabel, graph.GetType(), "CaseLabel");
            return graph;
        }
    }
	#endregion

	#region Return Statement

    public class ObjectiveCReturnStmt : ObjectiveCStatement, IReturnStmt
    {
        public ObjectiveCReturnStmt(BaseAST tok) : base(tok) { }

        public override IGraph GetGraph( CSharpGraph father)
        {
            ReturnStmt graph = new ReturnStmt();
            return GetGraph(graph, father);
        }

        /// <summary>
        /// Only Expr children are used, and the last one becomes the returned value. With none,
        /// Expression keeps its initial value, and that value is still passed to AddRootExpression.
        /// </summary>
        public ReturnStmt GetGraph(ReturnStmt graph, CSharpGraph father)
        {
            base.GetGraph(graph, father);
            ObjectiveCAST firstChild = getFirstChild();
            while(firstChild != null)
            {
                if(firstChild.Type == ObjectiveCTokenTypes.Expr)
                {
                    graph.Expression = ObjectiveCExpression.Parse((ObjectiveCExpression)firstChild, graph);
                }
                firstChild = firstChild.getNextSibling();
            }
            AddRootExpression(graph.Expression, graph.GetType(), "Expression");
            return graph;
        }
    }
	#endregion

	#region Break
    public class ObjectiveCBreakStmt : ObjectiveCStatement, IBreakStmt
    {
        public ObjectiveCBreakStmt(BaseAST tok) : base(tok) { }

        public override IGraph GetGraph( CSharpGraph father)
        {
            BreakStmt graph = new BreakStmt();
            return GetGraph(graph, father);
        }

        /// <summary>
        /// The child loop visits every child but records nothing. The result holds only what
        /// base.GetGraph set.
        /// </summary>
        public BreakStmt GetGraph(BreakStmt graph, CSharpGraph father)
        {
            base.GetGraph(graph, father);
			ObjectiveCAST firstChild = getFirstChild();
			while(firstChild != null)
			{
				firstChild = firstChild.getNextSibling();
			}
            return graph;
        }
    }
	#endregion

	#region Continue Statement
    public class ObjectiveCContinueStmt : ObjectiveCStatement, IContinueStmt
    {
        public ObjectiveCContinueStmt(BaseAST tok) : base(tok) { }

        public override IGraph GetGraph(CSharpGraph father)
        {
            ContinueStmt graph = new ContinueStmt();
            return GetGraph(graph, father);
        }

        public ContinueStmt GetGraph(ContinueStmt graph, CSharpGraph father)
        {
            base.GetGraph(graph, father);
            ObjectiveCAST firstChild = getFirstChild();
            while(firstChild != null)
            {
				// No graph building required for continue
                firstChild = firstChild.getNextSibling();
            }
            return graph;
        }
    }
	#endregion

	#region Checked
    public class ObjectiveCCheckedStmt : ObjectiveCStatement, ICheckedStmt
    {
        public ObjectiveCCheckedStmt(BaseAST tok) : base(tok) { }

		public override IGraph GetGraph(CSharpGraph father)
		{
			CheckedStmt graph = new CheckedStmt();
			return GetGraph(graph, father);
			
		}

		/// <summary>
		/// Body statements come from SubStatement children inside a block scope of their own, and
		/// every other child is ignored.
		/// </summary>
		public CheckedStmt GetGraph(CheckedStmt graph, CSharpGraph father)
		{
			OpenBlockScope();
			base.GetGraph(graph, father);
			ObjectiveCAST firstChild = getFirstChild();
			while(firstChild != null)
			{
				if(firstChild.Type == ObjectiveCTokenTypes.SubStatement)
				{
					((ObjectiveCStatements)firstChild).GetGraph(graph.Statements,  graph);
				}
				firstChild = firstChild.getNextSibling();
			}
			CloseScope();
			return graph;
		}
	}
	#endregion

	#region Unchecked
    public class ObjectiveCUncheckedStmt : ObjectiveCStatement, IUncheckedStmt
    {
        public ObjectiveCUncheckedStmt(BaseAST tok) : base(tok) { }

		public override IGraph GetGraph(CSharpGraph father)
		{
			UncheckedStmt graph = new UncheckedStmt();
			return GetGraph(graph, father);
			
		}

		/// <summary>
		/// Works like the checked statement: SubStatement children fill the body inside their own
		/// block scope, and other children are ignored.
		/// </summary>
		public UncheckedStmt GetGraph(UncheckedStmt graph, CSharpGraph father)
		{
			OpenBlockScope();
			base.GetGraph(graph, father);
			ObjectiveCAST firstChild = getFirstChild();
			while(firstChild != null)
			{
				if(firstChild.Type == ObjectiveCTokenTypes.SubStatement)
				{
					((ObjectiveCStatements)firstChild).GetGraph(graph.Statements,  graph);
				}
				firstChild = firstChild.getNextSibling();
			}
			CloseScope();
			return graph;
		}
	}
	#endregion

	#region Lock
    public class ObjectiveCLockStmt : ObjectiveCStatement, ILockStmt
    {
        public ObjectiveCLockStmt(BaseAST tok) : base(tok) { }

		public override IGraph GetGraph(CSharpGraph father)
		{
			LockStmt graph = new LockStmt();
			return GetGraph(graph, father);
			
		}

		/// <summary>
		/// The Expr child is the lock target and SubStatement children form the body. Both are
		/// processed inside the block scope, but the target is registered with AddRootExpression
		/// only after CloseScope.
		/// </summary>
		public LockStmt GetGraph(LockStmt graph, CSharpGraph father)
		{
			OpenBlockScope();
			base.GetGraph(graph, father);
			ObjectiveCAST firstChild = getFirstChild();
			while(firstChild != null)
			{
				if(firstChild.Type == ObjectiveCTokenTypes.SubStatement)
				{
					((ObjectiveCStatements)firstChild).GetGraph(graph.Statements,  graph);
				}
				else if(firstChild.Type == ObjectiveCTokenTypes.Expr)
				{
					graph.Target = ObjectiveCExpression.Parse((ObjectiveCExpression)firstChild, graph);
				}
				firstChild = firstChild.getNextSibling();
			}
			CloseScope();
			AddRootExpression(graph.Target, graph.GetType(), "Target");
			return graph;
		}
	}
	#endregion

	#region ThrowStmt Statement

    public class ObjectiveCThrowStmt : ObjectiveCStatement, IThrowStmt
    {
        public ObjectiveCThrowStmt(BaseAST tok) : base(tok) { }

        public override IGraph GetGraph( CSharpGraph father)
        {
            ThrowStmt graph = new ThrowStmt();
            return GetGraph(graph, father);
        }

        /// <summary>
        /// The last Expr child becomes ToThrow. It is registered under "ToThrow" even if no Expr
        /// child exists.
        /// </summary>
        public ThrowStmt GetGraph(ThrowStmt graph, CSharpGraph father)
        {
            base.GetGraph(graph, father);
            ObjectiveCAST firstChild = getFirstChild();
            while(firstChild != null)
            {
                if(firstChild.Type == ObjectiveCTokenTypes.Expr)
                {
                    graph.ToThrow = ObjectiveCExpression.Parse((ObjectiveCExpression)firstChild, graph);
                }
                firstChild = firstChild.getNextSibling();
            }
            this.AddRootExpression(graph.ToThrow, graph.GetType(), "ToThrow");
            return graph;
        }
    }
    #endregion

	#region TryCatchFinallyStmt Statement
    public class ObjectiveCTryCatchFinallyStmt : ObjectiveCStatement, ITryCatchFinallyStmt
    {
        public ObjectiveCTryCatchFinallyStmt(BaseAST tok) : base(tok) { }

		public override IGraph GetGraph( CSharpGraph father)
		{
			TryCatchFinallyStmt graph = new TryCatchFinallyStmt();
			return GetGraph(graph, father);
			
		}

		/// <summary>
		/// The try body, each catch clause and the finally block each get their own block scope.
		/// Names defined in one part are therefore confined to that part, and each catch variable
		/// stays inside its own clause.
		/// </summary>
		public TryCatchFinallyStmt GetGraph(TryCatchFinallyStmt graph, CSharpGraph father)
		{
			base.GetGraph(graph, father);
			ObjectiveCAST firstChild = getFirstChild();
			while(firstChild != null)
			{
				if(firstChild.Type == ObjectiveCTokenTypes.Catch)
				{
					OpenBlockScope();
					// The catch graph is built with the try statement as father. The clause's
					// local definition is made inside the scope opened just above.
					graph.CatchClauses.Add((Catch)((ObjectiveCCatchClause) firstChild).GetGraph(graph));
					CloseScope();
				}
				else if(firstChild.Type == ObjectiveCTokenTypes.Finally)
				{
					OpenBlockScope();
					// The Finally node's body is expected as its first child and is cast directly
					// to ObjectiveCStatements.
					ObjectiveCStatements substmt = (ObjectiveCStatements) firstChild.getFirstChild();
					substmt.GetGraph(graph.Finally, graph);
					CloseScope();
				}
				else if(firstChild.Type == ObjectiveCTokenTypes.SubStatement)
				{
					OpenBlockScope();
					ObjectiveCStatements substmt = (ObjectiveCStatements)firstChild;
					// A SubStatement child directly under this node is the try block itself. Its
					// statements fill graph.Try.
					substmt.GetGraph(graph.Try, graph);
					CloseScope();
				}
				firstChild = firstChild.getNextSibling();
			}
			return graph;
		}

	}
	#endregion

	#region TryStmt Statement

    /// <summary>
    /// Calling GetGraph throws MethodAccessException. The try block's graph is built from the
    /// SubStatement child read by ObjectiveCTryCatchFinallyStmt.
    /// </summary>
    public class ObjectiveCTryStmt : ObjectiveCAST, ITryStmt
    {
        public ObjectiveCTryStmt(BaseAST tok) : base(tok) { }

        public override IGraph GetGraph( CSharpGraph father)
        {
            throw new MethodAccessException("Code should never call GetGraph() on TryStmt");
        }

    }
    #endregion

	#region CatchClause Statement

	public class ObjectiveCCatchClause : ObjectiveCStatement, ICatchClause
    {
        public ObjectiveCCatchClause(BaseAST tok) : base(tok) { }

		public override IGraph GetGraph( CSharpGraph father)
		{
			Catch graph = new Catch();
			return GetGraph(graph, father);
		}

		/// <summary>
		/// A SubStatement child fills the clause body. A typeName child gives the local name
		/// (Identifier) and the exception type (Specifier), and the last of each wins. The
		/// definition is made with the Catch node itself as the defining node.
		/// </summary>
		public Catch GetGraph(Catch graph, CSharpGraph father)
		{
			base.GetGraph(graph, father);
			ObjectiveCAST firstChild = getFirstChild();
			while(firstChild != null)
			{
				if(firstChild.Type == ObjectiveCTokenTypes.SubStatement)
				{
					((ObjectiveCStatements)firstChild).GetGraph(graph.Statements, graph);
				}
				else if(firstChild.Type == ObjectiveCTokenTypes.typeName)
				{
					for(ObjectiveCAST subNode = firstChild.getFirstChild(); subNode != null; subNode = subNode.getNextSibling())
					{
						if(subNode.Type == ObjectiveCTokenTypes.Identifier)
						{
							graph.LocalName = subNode.getText();
						}
						else if(subNode.Type == ObjectiveCTokenTypes.Specifier)
						{
							graph.CatchExceptionType = (TypeRef)((ObjectiveCTypeRef)subNode).GetGraph(graph);
						}
					}
					// It seems name isn't optional, so we can always AddDefinition
					AddDefinition(graph, graph.LocalName, graph.CatchExceptionType);

				}
				firstChild = firstChild.getNextSibling();
			}
			return graph;
		}

	}
		#endregion

	#region FinallyStmt Statement
    /// <summary>
    /// Calling GetGraph throws MethodAccessException. Finally bodies are read by
    /// ObjectiveCTryCatchFinallyStmt from the Finally node's first child.
    /// </summary>
    public class ObjectiveCFinallyStmt : ObjectiveCAST, IFinallyStmt
    {
        public ObjectiveCFinallyStmt(BaseAST tok) : base(tok) { }

        public override IGraph GetGraph( CSharpGraph father)
        {
            throw new MethodAccessException("Code should never call GetGraph() on FinallyStmt");
        }

    }
    #endregion

	#region Comment Node
    public class ObjectiveCCommentNode : ObjectiveCStatement, ICommentNode
    {
        public ObjectiveCCommentNode(BaseAST tok) : base(tok) { }
        public override IGraph GetGraph(CSharpGraph father)
        {
            CommentStmt cs = new CommentStmt();
            return GetGraph(cs, father);
        }

        /// <summary>
        /// Unlike the statement classes, this overload does not call base.GetGraph. The text comes
        /// from Comment children, and the last one wins.
        /// </summary>
        public CommentStmt GetGraph(CommentStmt graph, CSharpGraph father)
        {
            ObjectiveCAST firstChild = getFirstChild();
            while(firstChild != null)
            {
                if(firstChild.Type == ObjectiveCTokenTypes.Comment)
                {
                    graph.Comment.CommentText = firstChild.getText();
                }
                firstChild = firstChild.getNextSibling();
            }
            return graph;

        }
        /// <summary>
        /// Each All child adds a CommentStmt, but that statement is filled from this node's own
        /// children, not from the All child. Three All children therefore add three CommentStmts
        /// with the same text.
        /// </summary>
        public CommentStmtCollection GetGraph(CommentStmtCollection graph, CSharpGraph father)
        {
            ObjectiveCAST firstChild = getFirstChild();
            while(firstChild != null)
            {
                if(firstChild.Type == ObjectiveCTokenTypes.All)
                {
                    CommentStmt cs = new CommentStmt();
                    graph.Add(this.GetGraph(cs, graph));
                }
                firstChild = firstChild.getNextSibling();
            }
            return graph;
        }
    }
    #endregion

	#region Expressions
    /// <summary>
    /// Calling GetGraph throws MethodAccessException. Expressions are turned into graphs through
    /// ObjectiveCExpression.Parse on individual Expr nodes instead.
    /// </summary>
    public class ObjectiveCExpressions : ObjectiveCAST, IExpressions
    {
        public ObjectiveCExpressions(BaseAST tok) : base(tok) { }

        public override IGraph GetGraph( CSharpGraph father)
        {
            throw new MethodAccessException("Code should never call GetGraph() on Expressions");
        }

    }
	#endregion
}
