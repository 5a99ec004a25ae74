using System;
using Belvelio.ParserToDom;
using Belvelio.Dom;

namespace Belvelio.JavaParserToDom
{
	public class JavaTryCatchFinallyStmt : JavaStatement, ITryCatchFinallyStmt
	{
		public JavaTryCatchFinallyStmt( antlr.BaseAST tok ) : base( tok)
		{
		}

		#region IGraph member

		public override IGraph GetGraph( CSharpGraph father)
		{
			TryCatchFinallyStmt graph = new TryCatchFinallyStmt();
			return GetGraph( graph, father);
		}

		public TryCatchFinallyStmt GetGraph( TryCatchFinallyStmt graph, CSharpGraph father)
		{
			base.GetGraph( graph, father);


			JavaAST firstChild = getFirstChild();

			// Walks every child of the try node; a child that is not a catch, finally or statement
			// list is skipped without being graphed.
			while ( firstChild != null)
			{
				if (firstChild.Type == JavaAstTypes.LITERAL_catch)
				{
					// Each catch gets its own block scope so its exception variable cannot clash
					// with names in the try block or in other catch clauses.
					base.OpenBlockScope();

					graph.CatchClauses.Add( (Catch) ((JavaCatchClause)firstChild).GetGraph( graph));

					base.CloseScope();
				}
				else if (firstChild.Type == JavaAstTypes.LITERAL_finally)
				{	// Finally
					// The finally body lives under the finally node, one level down, so the first
					// child is taken rather than the node itself.
					base.OpenBlockScope();

					JavaStatements finallyTok = (JavaStatements) firstChild.getFirstChild();
 					finallyTok.GetGraph( graph.Finally, graph);

					base.CloseScope();
				}
				else if (firstChild.Type == JavaAstTypes.SLIST) // block
				{
					// The try body is the bare statement list child and gets its own scope, like
					// each catch and the finally.
					base.OpenBlockScope();

					JavaStatements blockTok = (JavaStatements) firstChild;
 					blockTok.GetGraph( graph.Try, graph);

					base.CloseScope();
				}

				// go to next sibling
				firstChild = firstChild.getNextSibling();
			}

			return graph;
		}

		#endregion
	}

	/// <summary>
	/// Summary description for JavaTryStmt.
	/// </summary>
	public class JavaTryStmt : JavaAST, ITryStmt
	{
		public JavaTryStmt( antlr.BaseAST tok) : base( tok)
		{
		}

		#region IGraph member

		public override IGraph GetGraph(CSharpGraph father)
		{
			// Try, finally and expression-list nodes are handled through their parent, so calling
			// GetGraph on them directly throws.
			throw new MethodAccessException( "Code should never call GetGraph() on TryStmt");			
		}

		#endregion


	}


	/// <summary>
	/// Summary description for JavaCatchClause.
	/// </summary>
	public class JavaCatchClause : JavaStatement, ICatchClause
	{
		public JavaCatchClause( antlr.BaseAST tok) : base( tok)
		{
		}

		#region IGraph member

		public override IGraph GetGraph(CSharpGraph father)
		{
			Catch graph = new Belvelio.Dom.Catch();

			return GetGraph( graph, father);
		}

		public Catch GetGraph(Catch graph, CSharpGraph father)
		{
			base.GetGraph( (IGraph) graph, father);

			JavaAST firstChild= this.getFirstChild();

			while (firstChild != null)
			{	// 1 catch can have from 1-n CatchExceptionDeclarations, the more the better
				if (firstChild.Type == JavaAstTypes.SLIST)
				{
					((JavaStatements) firstChild).GetGraph( graph.Statements, graph);
				}
				else if (firstChild.Type == JavaAstTypes.PARAMETER_DEF) // CatchExceptionDeclare
				{
					// parse - [FinalModifier][Type]
					// get CatchExceptionDeclarations - type and LocalName( only 1 can be present in a catch clause!!)
					JavaAST CatchExceptionDeclarations = firstChild.getFirstChild();
					while (CatchExceptionDeclarations != null)
					{					
						// The loop stops at the first identifier, so a type that follows the name
						// is never read.
						if (CatchExceptionDeclarations.Type == JavaAstTypes.IDENT)
						{
							graph.LocalName = CatchExceptionDeclarations.getText();
							break;	// only 1 permited
						}
						// type
						else if (CatchExceptionDeclarations.Type == JavaAstTypes.TYPE)
						{			
							graph.CatchExceptionType = (TypeRef) ((JavaTypeRef) CatchExceptionDeclarations).GetGraph(  graph);						
						}
						CatchExceptionDeclarations = CatchExceptionDeclarations.getNextSibling() as JavaAST;
					}
				
					// register only after the 2 first statements, or the SymbolTable will fetch the
					// outer LocalName OR if declared in the current scope will raise an ERROR
					AddDefinition( graph, graph.LocalName, null);
				}

				// next child
				firstChild = firstChild.getNextSibling();
			}
		
			return graph;
		}
		#endregion
	}


	/// <summary>
	/// Summary description for JavaFinallyStmt.
	/// </summary>
	public class JavaFinallyStmt : JavaAST, IFinallyStmt
	{
		public JavaFinallyStmt( antlr.BaseAST tok) : base( tok)
		{
		}

		#region IGraph member

		public override IGraph GetGraph(CSharpGraph father)
		{
			throw new MethodAccessException( "Code should never call GetGraph() on FinallyStmt");			
		}
		#endregion

	}

	/// <summary>
	/// Summary description for JavaCommentNode.
	/// </summary>
	public class JavaCommentNode : JavaStatement, ICommentNode
	{
		public JavaCommentNode( antlr.BaseAST tok) : base( tok)
		{
		}

		#region IGraph member

		public override IGraph GetGraph( CSharpGraph father)
		{
			CommentStmt graph = new Belvelio.Dom.CommentStmt();
			return GetGraph( graph, father);
		}

		/// <summary>
		/// Only children typed TYPE give text; with several such children the last one wins, and
		/// with none the comment text is left unset.
		/// </summary>
		public CommentStmt GetGraph( CommentStmt graph, CSharpGraph father)
		{
			// get first child - ***  text is stored on the 1st node)
			for (JavaAST node = getFirstChild();node != null ; node = node.getNextSibling())
			{
				if (node.Type == JavaAstTypes.TYPE)
				{
					// doc comment elem.
					graph.Comment.CommentText = node.getText();					
				}
			}

			return graph;
		}

		/// <summary>
		/// Each COMMENT child adds a new CommentStmt, filled from that child's own children.
		/// </summary>
		public CommentStmtCollection GetGraph( CommentStmtCollection graph, CSharpGraph father)
		{
			for (JavaAST node = getFirstChild();node != null ; node = node.getNextSibling())
			{
				if (node.Type == JavaAstTypes.COMMENT)
				{	// Comment - usually /* ... */ comment
					CommentStmt temp = new CommentStmt();
					graph.Add( new JavaCommentNode( node._tok).GetGraph( temp, graph));
				}
			}
			return graph;
		}
		#endregion
	}
}
