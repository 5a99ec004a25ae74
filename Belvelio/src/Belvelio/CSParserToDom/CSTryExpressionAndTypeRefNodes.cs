/*
 * Converts nodes of a parsed C# syntax tree (antlr AST classes) into Belvelio.Dom graph objects
 * for catch clauses, comments, expressions, type references, qualified names and parameter
 * declarations. Most node classes pair a GetGraph(father), which creates an empty Dom object, with
 * a typed GetGraph overload that walks the node's children by token type or class and fills that
 * object. CSExpression.Parse is the shared entry point for expressions: it picks a builder by the
 * node's runtime class, applies a following CSPrimaryFollowExpression sibling, then sets _father
 * and LinePragma on the result. CSTryStmt, CSFinallyStmt, CSExpressions and the base CSExpression
 * throw MethodAccessException from GetGraph(father). CSTypeRef also rewrites some System.* type
 * names in the tree itself to C# keywords.
 */
using System;
using Belvelio.Dom;using antlr;using Belvelio.ParserToDom;

namespace Belvelio.CSParserToDom
{
	#region CSTryStmt class
	/// <summary>
	/// Summary description for CSTryStmt.
	/// </summary>
	public class CSTryStmt : CSAST, ITryStmt
	{
		public CSTryStmt(BaseAST tok) : base(tok)
		{
		}
		public override Belvelio.Dom.IGraph GetGraph(Belvelio.Dom.CSharpGraph father)
		{
			// Throws instead of building a graph, so any caller that reaches this gets a
			// MethodAccessException.
			throw new MethodAccessException("Code should never call GetGraph() on TryStmt");
		}
	}
	#endregion

	#region CSCatchClause class
	/// <summary>
	/// Summary description for CSCatchClause.
	/// </summary>
	public class CSCatchClause : CSStatement, ICatchClause
	{
		public CSCatchClause(BaseAST tok) : base(tok)
		{
		}
		public override Belvelio.Dom.IGraph GetGraph(Belvelio.Dom.CSharpGraph father)
		{
			Catch graph = new Catch();
			return GetGraph(graph, father);
		}
		/// <summary>
		/// Children are read in order and each matching branch overwrites what an earlier child
		/// set, so if the same kind of child appears twice the later one wins; a STATEMENTS child
		/// fills graph.Statements with the Catch as father.
		/// </summary>
		public Catch GetGraph(Catch graph, Belvelio.Dom.CSharpGraph father)
		{
			base.GetGraph(graph, father);
			CSAST t = getFirstChild();
			while (t!=null)
			{
				if (t.Type == LITERAL_ID)
				{
					graph.LocalName = t.getText();
				}
				else if (t.Type == TYPE_TOK)
				{
					graph.CatchExceptionType = (TypeRef)((CSTypeRef)t).GetGraph(graph);
				}
				else if (t.Type == STATEMENTS)
				{
					((CSStatements)t).GetGraph(graph.Statements, graph);
				}
				else if (t.Type == LITERAL_catch_1)
				{
					// In this form the name is the node's own text and the type is its first
					// child; only this branch registers the name with AddDefinition, a plain
					// LITERAL_ID child sets the name without registering it.
					graph.LocalName = t.getText();
					// The first child must be a non-null CSTypeRef, or the cast or call throws.
					graph.CatchExceptionType = (TypeRef)((CSTypeRef)t.getFirstChild()).GetGraph(graph);
					AddDefinition(graph, graph.LocalName);
				}
				t = t.getNextSibling();
			}

			return graph;
		}
	}
	#endregion

	#region CSFinallyStmt class
	/// <summary>
	/// Summary description for CSFinallyStmt.
	/// </summary>
	public class CSFinallyStmt : CSAST, IFinallyStmt
	{
		public CSFinallyStmt(BaseAST tok) : base(tok)
		{
		}
		public override Belvelio.Dom.IGraph GetGraph(Belvelio.Dom.CSharpGraph father)
		{
			throw new MethodAccessException("Code should never call GetGraph() on FinallyStmt");
		}
	}
	#endregion

	#region CSCommentNode class
	/// <summary>
	/// Summary description for CSCommentNode.
	/// </summary>
	public class CSCommentNode : CSStatement, ICommentNode
	{
		public CSCommentNode(BaseAST tok) : base(tok)
		{
		}
		public override Belvelio.Dom.IGraph GetGraph(Belvelio.Dom.CSharpGraph father)
		{
			CommentStmt graph = new CommentStmt();
			return GetGraph(graph, father);
		}
		/// <summary>
		/// Only COMMENT_TEXT children are read; with several, the last one's text is kept. Unlike
		/// the other builders here, base.GetGraph is not called.
		/// </summary>
		public CommentStmt GetGraph(CommentStmt graph, Belvelio.Dom.CSharpGraph father)
		{
			CSAST t = getFirstChild();
			while (t!=null)
			{
				if (t.Type == COMMENT_TEXT)
				{
					graph.Comment.CommentText = t.getText();
				}
				t = t.getNextSibling();
			}
			return graph;
		}
		public CommentStmtCollection GetGraph(CommentStmtCollection graph, Belvelio.Dom.CSharpGraph father)
		{
			CSAST t = getFirstChild();
			while (t!=null)
			{
				// Only children of token type 0 become comments, and each is built from that
				// child's own COMMENT_TEXT children.
				if (t.Type == 0)
				{
					CommentStmt cmt = new CommentStmt();
					// A new CSCommentNode is made from the child's _tok and the single-comment
					// overload runs on it, with the collection passed as father.
					graph.Add(new CSCommentNode(t._tok).GetGraph(cmt, graph));
				}
				t = t.getNextSibling();
			}
			return graph;
		}
	}
	#endregion

	#region CSExpressions class
	/// <summary>
	/// Summary description for CSExpressions.
	/// </summary>
	public class CSExpressions : CSAST, IExpressions
	{
		public CSExpressions(antlr.BaseAST tok) : base(tok)
		{
		}
		public override Belvelio.Dom.IGraph GetGraph(Belvelio.Dom.CSharpGraph father)
		{
			throw new MethodAccessException("Code should never call GetGraph() on Expressions");
		}
	}
	#endregion

	#region CSExpression class
	/// <summary>
	/// Summary description for CSExpression.
	/// </summary>
	public class CSExpression : CSAST , Belvelio.ParserToDom.IExpression
	{
        /// <summary>
        /// Set by the two-argument GetGraph to the father it was given; null until that runs.
        /// </summary>
        public Belvelio.Dom.CSharpGraph _father;
		public CSExpression(antlr.BaseAST tok) : base(tok)
		{
		}
		public override Belvelio.Dom.IGraph GetGraph(Belvelio.Dom.CSharpGraph father)
		{
			throw new MethodAccessException("Code should never call GetGraph() on Expression");
		}
		/// <summary>
		/// Common first step for the expression builders: runs CSAST's setup on graph and records
		/// father in _father. Returns null, so subclasses return their own graph object.
		/// </summary>
		public virtual Belvelio.Dom.IGraph GetGraph(Belvelio.Dom.IGraph graph, Belvelio.Dom.CSharpGraph father)
		{
			base.GetGraph(graph, father);
            this._father = father;

			return null;
		}
		/// <summary>
		/// Null input gives null. Unchecked and checked nodes are unwrapped by parsing their first
		/// child, so no checked context is kept in the result. For the node classes listed below
		/// the builder comes from the class; afterwards a CSPrimaryFollowExpression sibling, if
		/// present, is applied on top of the result.
		/// </summary>
		public static Belvelio.Dom.Expression Parse(CSExpression tok, Belvelio.Dom.CSharpGraph father)
		{
			if (tok == null)
			{
				return null;
			}

			Belvelio.Dom.Expression graph = null;		
			CSAST t = null;

			if (tok is CSUncheckedExpr)
			{
				graph = CSExpression.Parse((CSExpression)tok.getFirstChild(), father) ;
			}
			else if (tok is CSCheckedExpr)
			{
				graph = CSExpression.Parse((CSExpression)tok.getFirstChild(), father) ;
			}
			else if (tok is CSAssignExpr)
			{
				graph = (Belvelio.Dom.Expression)((CSAssignExpr)tok).GetGraph(father);						
			}
			else if (tok is CSUnaryExpr)
			{
				graph = (Belvelio.Dom.UnaryExpr)((CSUnaryExpr)tok).GetGraph(father);						
			}
			else if (tok is CSBinaryExpr)
			{
                graph = (Belvelio.Dom.BinaryExpr)((CSBinaryExpr)tok).GetGraph(father);
			}
			else if (tok is CSTernaryExpr)
			{
                graph = (Belvelio.Dom.TernaryExpr)((CSTernaryExpr)tok).GetGraph(father);
			}
			else if (tok is CSCastExpr)
			{
                graph = (Belvelio.Dom.CastExpr)((CSCastExpr)tok).GetGraph(father);
			}
			else if (tok is CSSubExpr)
			{
                graph = (Belvelio.Dom.SubExpr)((CSSubExpr)tok).GetGraph(father); 
			}
			else if (tok is CSPostfixExpr)
			{
                graph = (Belvelio.Dom.PostfixExpr)((CSPostfixExpr)tok).GetGraph(father);
			}
			else if (tok is CSPrimaryExpression)
			{
				graph = CSPrimaryExpression.ParsePrimaryExpr(tok, father);
			}
			else if (! (tok is CSPrimaryFollowExpression) )
			{
                t = tok.getFirstChild();
                if(t != null)
                    try
                    {
                        CSExpression csEx=(CSExpression)t;
                        return Parse(csEx, father);
                    }
                    catch (Exception)
                    {                   
                    }
			}

			// The sibling of the input node is checked, not of the built graph; e.g. node X whose
			// next sibling F is a CSPrimaryFollowExpression yields ParseFollow(F, graph of X).
			t = tok.getNextSibling();
            CSPostfixExpr postray;

			if (t != null && t is CSPrimaryFollowExpression)
			{
				graph = CSPrimaryFollowExpression.ParseFollow((CSPrimaryFollowExpression)t, graph);
					
				if (graph != null)
				{
					graph._father = father;
					graph.LinePragma = tok.LinePragma;
				}

                CSAST nextchild;
                Belvelio.Dom.MemberAccess member;
                // The node after the follow node is checked for a postfix increment or decrement.
                nextchild = t.getNextSibling();

                if (nextchild != null)
                {
                    // A postfix ++ or -- after a member access wraps the member access, and the
                    // postfix node is parented to the caller's father, then returned at once.
                    if (nextchild.Type == POSTFIXPLUSPLUS || nextchild.Type == POSTFIXMINUSMINUS)
                    {
                        if (graph is Belvelio.Dom.MemberAccess)
                        {
                            member = (Belvelio.Dom.MemberAccess)graph;
                            // The postfix node is built from the ++/-- node's token and wraps the
                            // member access; it takes that node's LinePragma, not tok's. If graph
                            // is not a MemberAccess, the ++/-- is not handled here.
                            postray = new CSPostfixExpr(nextchild._tok);
                            graph = postray.ParsePostfixExpr(graph);
                            graph._father = father;
                            graph.LinePragma = nextchild.LinePragma;
                            return graph;
                        }
                    }
                }

			}

			if (graph != null)
			{
				graph._father = father;
				graph.LinePragma = tok.LinePragma;
			}

			return graph;
		}
	}
	#endregion

	#region CSAssignExpr class
	/// <summary>
	/// Summary description for CSAssignExpr.
	/// </summary>
	public class CSAssignExpr : CSExpression, IAssignExpr
	{
		public CSAssignExpr(BaseAST tok) : base(tok)
		{
		}
		public override Belvelio.Dom.IGraph GetGraph(Belvelio.Dom.CSharpGraph father)
		{
			global::Belvelio.Dom.AssignExpr graph = new AssignExpr();
			return GetGraph(graph, father);
		}
		/// <summary>
		/// The operator comes from this node's text. Operands sit under COLON children whose text
		/// names the role, "left" or "right"; other children are skipped. Operands are parsed with
		/// the AssignExpr as father.
		/// </summary>
		public global::Belvelio.Dom.AssignExpr GetGraph(AssignExpr graph, Belvelio.Dom.CSharpGraph father)
		{
			base.GetGraph(graph, father);
			
			graph.Operator = AssignExpr.OperatorFromString(getText());

			CSAST t = getFirstChild();
			while(t != null)
			{
                string attr;
				if (t.Type == COLON)
				{
					attr = t.getText();
					if (attr == "left")
					{
						CSAST e = t.getFirstChild();
						if (e is CSExpression)
						{
							graph.Left = CSExpression.Parse((CSExpression)e, graph);
						} 
					}
					else if (attr == "right")
					{
						CSAST e = t.getFirstChild();
						if (e is CSSubExpr)
						{
							// A CSSubExpr right operand is wrapped in a new CSSubExpr from its
							// token before Parse, which sends it to the SubExpr builder.
							graph.Right = CSExpression.Parse(new CSSubExpr(e._tok), graph);
						}
						else if (e is CSExpression)
						{
							graph.Right = CSExpression.Parse((CSExpression)e, graph);
						} 
						
						// Any exception from this lookup, including a null e, is swallowed and
						// leaves sibling null.
						CSAST sibling = null;
						try
						{
							sibling = e.getNextSibling();
						}
						catch
						{

						}
						if (sibling != null)
						{
							if (sibling.Type == POSTFIXPLUSPLUS || sibling.Type == POSTFIXMINUSMINUS)
							{
								// When ++ or -- follows the right operand, Right is replaced by a
								// postfix graph built from the COLON node's token, using the
								// caller's father rather than the AssignExpr.
								graph.Right = (Belvelio.Dom.Expression)new CSPostfixExpr(t._tok).GetGraph(father);
							}
						}
					}
				}
				t = t.getNextSibling();
			}
				
			return graph;
		}
	}
	#endregion

	#region CSUnaryExpr class
	/// <summary>
	/// Summary description for CSUnaryExpr.
	/// </summary>
	public class CSUnaryExpr : CSExpression, IUnaryExpr
	{
		public CSUnaryExpr(BaseAST tok) : base(tok)
		{
		}
		public override Belvelio.Dom.IGraph GetGraph(Belvelio.Dom.CSharpGraph father)
		{
			UnaryExpr graph = new UnaryExpr();
			return GetGraph(graph, father);
		}
		/// <summary>
		/// Only the first CSExpression child becomes the operand; the break means later children
		/// are never read.
		/// </summary>
		public UnaryExpr GetGraph(UnaryExpr graph, Belvelio.Dom.CSharpGraph father)
		{
			base.GetGraph(graph, father);
			
			graph.Operator = UnaryExpr.OperatorFromString(getText());
	
			CSAST t = getFirstChild();
			while(t!=null)
			{
				if (t is CSExpression)
				{
					graph.Right = CSExpression.Parse((CSExpression)t, graph);
					break;
				}
				t = t.getNextSibling();
			}	
			return graph;
		}
	}

	#endregion

	#region CSBinaryExpr class
	/// <summary>
	/// Summary description for CSBinaryExpr.
	/// </summary>
	public class CSBinaryExpr : CSExpression, IBinaryExpr
	{
		public CSBinaryExpr(BaseAST tok) : base(tok)
		{
		}
		public override Belvelio.Dom.IGraph GetGraph(Belvelio.Dom.CSharpGraph father)
		{
			BinaryExpr graph = new BinaryExpr();
			return GetGraph(graph, father);
		}
		/// <summary>
		/// Same "left"/"right" COLON layout as assignments; a missing role leaves that operand
		/// unset, and a repeated role keeps the later one.
		/// </summary>
		public BinaryExpr GetGraph(BinaryExpr graph, Belvelio.Dom.CSharpGraph father)
		{
			base.GetGraph(graph, father);
			
			graph.Operator = BinaryExpr.OperatorFromString(getText());
			CSAST t = getFirstChild();
			while(t!=null)
			{
				if (t.Type == COLON)
				{
					string attr = t.getText();
					if (attr == "left")
					{
						CSAST e = t.getFirstChild();
						if (e is CSExpression)
						{
							graph.Left = CSExpression.Parse((CSExpression)e, graph);
						} 
					}
					else if (attr == "right")
					{
						CSAST e = t.getFirstChild();
						if (e is CSExpression)
						{
							graph.Right = CSExpression.Parse((CSExpression)e, graph);
						} 
					}
				}
				t = t.getNextSibling();
			}
							
			return graph;
		}
	}
	#endregion
	
	#region CSTernaryExpr class
	/// <summary>
	/// Summary description for CSTernaryExpr.
	/// </summary>
	public class CSTernaryExpr : CSExpression, ITernaryExpr
	{
		public CSTernaryExpr(BaseAST tok) : base(tok)
		{
		}
		public override Belvelio.Dom.IGraph GetGraph(Belvelio.Dom.CSharpGraph father)
		{
			TernaryExpr graph = new TernaryExpr();
			return GetGraph(graph, father);
		}
		/// <summary>
		/// COLON labels "condition", "true" and "false" map to Test, True and False; unknown labels
		/// are ignored.
		/// </summary>
		public TernaryExpr GetGraph(TernaryExpr graph, Belvelio.Dom.CSharpGraph father)
		{
			base.GetGraph(graph, father);

			CSAST t = getFirstChild();
			while(t!=null)
			{
				if (t.Type == COLON)
				{
					string attr = t.getText();
					if (attr == "condition")
					{
						CSAST e = t.getFirstChild();
						if (e is CSExpression)
						{
							graph.Test = CSExpression.Parse((CSExpression)e, graph);
						} 
					}
					else if (attr == "true")
					{
						CSAST e = t.getFirstChild();
						if (e is CSExpression)
						{
							graph.True = CSExpression.Parse((CSExpression)e, graph);
						} 
					}
					else if (attr == "false")
					{
						CSAST e = t.getFirstChild();
						if (e is CSExpression)
						{
							graph.False = CSExpression.Parse((CSExpression)e, graph);
						} 
					}
				}
				t = t.getNextSibling();
			}
				
			return graph;
		}
	}
	#endregion
	
	#region CSCastExpr class
	/// <summary>
	/// Summary description for CSCastExpr.
	/// </summary>
	public class CSCastExpr : CSExpression, ICastExpr
	{
		public CSCastExpr(BaseAST tok) : base(tok)
		{
		}
		public override Belvelio.Dom.IGraph GetGraph(Belvelio.Dom.CSharpGraph father)
		{
			Belvelio.Dom.CastExpr graph = new Belvelio.Dom.CastExpr();
			return GetGraph(graph, father);
		}
		/// <summary>
		/// TYPE_TOK sets the target type. A CSSubExpr parses its inner first child and the loop
		/// goes on. Once an expression exists, a CSMemberAccessExpr is applied on top of it and
		/// ends the loop. Otherwise the first other CSExpression is parsed and ends it. E.g.
		/// TYPE_TOK, CSSubExpr(x), CSMemberAccessExpr gives the target type, then x, then a member
		/// access on x.
		/// </summary>
		public Belvelio.Dom.CastExpr GetGraph(Belvelio.Dom.CastExpr graph, Belvelio.Dom.CSharpGraph father)
		{
			base.GetGraph(graph, father);
			
			CSAST t = getFirstChild();
			while(t!=null)
			{
				if (t.Type == TYPE_TOK)
				{
					graph.TargetType = (TypeRef)((CSTypeRef)t).GetGraph(graph);
				} 
				else if (t is CSSubExpr)
				{
					graph.Expression = CSExpression.Parse((CSExpression)t.getFirstChild(), graph);
				}
			
				else if (graph.Expression != null && t is CSMemberAccessExpr)
				{
					graph.Expression = ((CSMemberAccessExpr)t).ParseMemberAccess(graph.Expression);
					// ParseMemberAccess's result is parented to the cast itself.
					graph.Expression._father = graph; 
					break;
				}
				else if (t is CSExpression)
				{
					graph.Expression = CSExpression.Parse((CSExpression)t, graph);
					break;
				}
				t = t.getNextSibling();
			}
			return graph;
		}
	}
	#endregion

	#region CSSubExpr class
	/// <summary>
	/// Summary description for CSSubExpr.
	/// </summary>
	public class CSSubExpr : CSExpression, ISubExpr
	{
		public CSSubExpr(BaseAST tok) : base(tok)
		{
		}
		public override Belvelio.Dom.IGraph GetGraph(Belvelio.Dom.CSharpGraph father)
		{
			Belvelio.Dom.SubExpr graph = new Belvelio.Dom.SubExpr();
			return GetGraph(graph, father);
		}
		public Belvelio.Dom.SubExpr GetGraph(Belvelio.Dom.SubExpr graph, Belvelio.Dom.CSharpGraph father)
		{
			base.GetGraph(graph, father);
			
			CSAST t = getFirstChild();
			// Only the first child is read; if it is not a CSExpression, Expression stays unset.
			if (t is CSExpression)
			{
				graph.Expression = CSExpression.Parse((CSExpression)t, graph);
			} 

			return graph;
		}
	}

	#endregion

	#region CSTypeRef class
	/// <summary>
	/// Summary description for CSTypeRef.
	/// </summary>
	public class CSTypeRef : CSExpression, ITypeRef
	{
		public CSTypeRef(BaseAST tok) : base(tok)
		{
		}
		public override Belvelio.Dom.IGraph GetGraph(Belvelio.Dom.CSharpGraph father)
		{
			global::Belvelio.Dom.TypeRef graph = new global::Belvelio.Dom.TypeRef();
			return GetGraph(graph, father);
		}
		public global::Belvelio.Dom.TypeRef GetGraph(global::Belvelio.Dom.TypeRef graph, Belvelio.Dom.CSharpGraph father)
		{
			base.GetGraph(graph, father);

			CSAST t;

			// A TYPE_TOK node has its children walked; any other node is walked from itself
			// through its following siblings.
			if (Type == TYPE_TOK)
			{
				t = getFirstChild();
			}
			else
			{
				t = this;
			}

			while (t!=null)
			{
				if (t.Type == LITERAL_ID || t.Type == ID)
				{
					graph.TypeName = t.getText();
				}
				// These rewrites change the text and token type of the tree node itself, so later
				// readers of the node see the keyword. Since an ID node's name was already copied
				// above, TypeName keeps the System.* text unless the range check below overwrites
				// it with the keyword.
				if (t.getText() == "System.String")
				{
					t.setText("string");
					t.Type = LITERAL_string;
				}

				// System.Int16, System.Int32 and System.Int64 become "short", "int" and "long".
				if (t.getText() == "System.Int16")
				{
					t.setText("short");
					t.Type = LITERAL_short;
				}

				if (t.getText() == "System.Int32")
				{
					t.setText("int");
					t.Type = LITERAL_int;
				}

				if (t.getText() == "System.Int64")
				{
					t.setText("long");
					t.Type = LITERAL_long;
				}

				if (t.getText() == "System.Boolean")
				{
					t.setText("bool");
					t.Type = LITERAL_bool;
				}
				if (t.getText() == "System.Char")
				{
					t.setText("char");
					t.Type = LITERAL_char;
				}
				if (t.getText() == "System.Byte")
				{
					t.setText("byte");
					t.Type = LITERAL_byte;
				}
				if (t.getText() == "System.Object")
				{
					t.setText("object");
					t.Type = LITERAL_object;
				}

				// Token types 119 through 134 inclusive count as built-in types: TypeName becomes
				// the node text and Definition comes from AddBuiltInDefinition.
				if (t.Type >= 119 && t.Type <= 134)
				{
					graph.TypeName = t.getText();
					graph.Definition = AddBuiltInDefinition(graph.TypeName);
				}
				else if (t.Type == ARRAY_DECLARATOR)
				{
					// Each ARRAY_DECLARATOR adds one RankSpecifier parented to the TypeRef.
					// Non-empty text is parsed as Dimensions, e.g. "2" gives 2; empty text leaves
					// the default; non-numeric text makes Int32.Parse throw.
					RankSpecifier array = new RankSpecifier();
					if (t.getText() != "")
					{
						array.Dimensions = Int32.Parse(t.getText());
					}
					array._father = graph;
					graph.ArrayRanks.Add(array);
				}

				t = t.getNextSibling();
			}

			// Registered under whatever TypeName holds after the loop, after any overwrite by a
			// later node.
			AddSymbol(graph, graph.TypeName);

			return graph;
		}
	}
	#endregion

	#region CSQualIdent class
	/// <summary>
	/// Summary description for CSQualIdent.
	/// </summary>
	public class CSQualIdent : CSExpression, IQualIdent
	{
		public CSQualIdent(BaseAST tok) : base(tok)
		{
		}

		/// <summary>
		/// Joins the LITERAL_ID children with dots and skips other children; e.g. A, B, C gives
		/// "A.B.C". The dot is added only before the second and later names, and no ID children
		/// give an empty string.
		/// </summary>
		public static string GetFullName(CSQualIdent qiTok)
		{
			string fullName = "";
			string leadingDot = "";

			CSAST t = qiTok.getFirstChild();

			while (t!=null)
			{
				if (t.Type == LITERAL_ID)
				{
					fullName += leadingDot + t.getText();
					leadingDot = ".";
				}
				t = t.getNextSibling();
			}
			

			return fullName;
		}
	}
	#endregion

	#region CSDeclArg class
	/// <summary>
	/// Summary description for CSDeclArg.
	/// </summary>
	public class CSDeclArg : CSExpression, IDeclArg
	{
		public CSDeclArg(BaseAST tok) : base(tok)
		{
		}
		public override Belvelio.Dom.IGraph GetGraph(Belvelio.Dom.CSharpGraph father)
		{
			ParamDecl graph = new ParamDecl();
			return GetGraph(graph, father);
		}
		public ParamDecl GetGraph(ParamDecl graph, Belvelio.Dom.CSharpGraph father)
		{
			base.GetGraph(graph, father);
			CSAST t = getFirstChild();
			while(t!=null)
			{
				if (t.Type == TYPE_TOK)
				{
					graph.Type = (TypeRef)((CSTypeRef)t).GetGraph(graph);
				}
				else if (t.Type == LITERAL_ID)
				{
					graph.Name = t.getText();
					graph.LinePragma = t.LinePragma;
				}
				else if (t.Type == LITERAL_params)
				{
					CSAST lp = t.getFirstChild();
					if (lp != null && lp.getText() == "params")
					{
						graph.IsParams = true;
					}
				}
				else if (t.Type == ATTRIBUTE_TOK)
				{
					((CSCustomAttributes)t).GetGraph(graph.CustomAttributes, graph);
				}
				else if (t.Type == LITERAL_ref)
				{
					graph.Direction = ParamDirection.Ref;
				}
				else if (t.Type == LITERAL_out)
				{
					graph.Direction = ParamDirection.Out;
				}
				t = t.getNextSibling();
			}

			// Runs after all children are read, so it uses the final name and type, either of
			// which may be unset if its child was absent.
			AddDefinition(graph, graph.Name, graph.Type);
			return graph;
		}
	}
	#endregion
}
