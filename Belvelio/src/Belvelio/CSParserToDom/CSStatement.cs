using System;

using GARVILIO;

using Belvelio.ParserToDom;
using Belvelio.Dom;

namespace Belvelio.CSParserToDom
{
	/// <summary>
	/// This class is responsible for converting AST statement nodes into Statement graph nodes.
	/// </summary>
	public class CSStatement: CSAST, IStatement
	{
		/// <summary>
		/// Set by the protected GetGraph, so it stays null until a derived class has called it.
		/// </summary>
		private CSharpGraph _father;

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="tok">A language specific implementation of antlr.BaseAST</param>
		public CSStatement(antlr.BaseAST tok): base(tok)
		{
		}

		/// <summary>
		/// This method should NEVER be called!
		/// </summary>
		public override IGraph GetGraph(CSharpGraph father)
		{
			// Derived classes override this, so reaching this base version means the statement
			// kind has no converter.
			throw new MethodAccessException("Code should never call GetGraph() on Statement");
		}

		/// <summary>
		/// Fills in the common data of a statement graph node and remembers its parent.
		/// Only meant to be called from derived statement classes.
		/// </summary>
		/// <returns>Always returns null.</returns>
		protected virtual IGraph GetGraph(IGraph graph, CSharpGraph father)
		{
			base.GetGraph(graph, father);

			_father = father;

			// Callers ignore the result and keep filling in their own typed node.
			return null;
		}

		/// <summary>
		/// Sub-method for statements.
		/// Also responsible for converting statement nodes into Statement graph nodes.
		/// </summary>
		/// <param name="tok">Statement node to convert to a statement graph node.</param>
		/// <param name="father">Reference to the parent node in the graph.</param>
		/// <returns>A statement graph node generated from the incomming AST statement node.
		/// Returns null if there was a problem generating the graph or if statement node is null.</returns>
		public static Statement ParseStatement(CSStatement tok, CSharpGraph father)
		{
			// A null statement gives a null result rather than an exception.
			if (tok == null)
				return null;

			Statement stmt = null;

		    // A foreach can arrive as an ITERATION_STMT with foreach text; this check must come
		    // before the general ITERATION_STMT branch or a foreach would be parsed as a plain
		    // loop.
		    if (tok.Type == CSharpParserTokenTypes.ITERATION_STMT && tok.getText() == "foreach")
		    {
			// A new converter is built on the same token, since the incoming object need not be a
			// CSForEachStmt.
			stmt = (ForEachStmt)new CSForEachStmt(tok._tok).GetGraph(father);
		    }
            else if (tok.Type == CSharpParserTokenTypes.LABELED_STATEMENT)
			{
				stmt = (LabeledStmt)((CSLabeledStmt)tok).GetGraph(father);
			}
			else if (tok is CSExprStmt)
			{
				// Checked by runtime type rather than token type, because expression statements
				// can be wrapped from another node's token.
				stmt = (ExprStmt)((CSExprStmt)tok).GetGraph(father);
			}
			else if (tok.Type == CSharpParserTokenTypes.VARIABLE_DECL_STMT)
			{
				stmt = (VariableDeclStmt)((CSVariableDeclStmt)tok).GetGraph(father);
			}
			else if (tok.Type == CSharpParserTokenTypes.CONSTANT_DECL_STMT)
			{
				stmt = (ConstantDeclStmt)((CSConstantDeclStmt)tok).GetGraph(father);
			}
			else if (tok.Type == CSharpParserTokenTypes.IF_STMT)
			{
				stmt = (IfStmt)((CSIfStmt)tok).GetGraph(father);
			}
			else if (tok.Type == CSharpParserTokenTypes.SWITCH_STMT)
			{
				stmt = (SwitchStmt)((CSSwitchStmt)tok).GetGraph(father);
			}
			else if (tok.Type == CSharpParserTokenTypes.ITERATION_STMT)
			{
				stmt = (IterationStmt)((CSIterationStmt)tok).GetGraph(father);
			}
			else if (tok.Type == CSharpParserTokenTypes.ITERATION_FOREACH)
			{
				stmt = (ForEachStmt)((CSForEachStmt)tok).GetGraph(father);
			}
			else if (tok.Type == CSharpParserTokenTypes.LITERAL_goto)
			{
				stmt = (GotoStmt)((CSGotoStmt)tok).GetGraph(father);
			}
			else if (tok.Type == CSharpParserTokenTypes.LITERAL_return)
			{
				stmt = (ReturnStmt)((CSReturnStmt)tok).GetGraph(father);
			}
			else if (tok.Type == CSharpParserTokenTypes.LITERAL_break)
			{
				stmt = (BreakStmt)((CSBreakStmt)tok).GetGraph(father);
			}
			else if (tok.Type == CSharpParserTokenTypes.LITERAL_continue)
			{
				stmt = (ContinueStmt)((CSContinueStmt)tok).GetGraph(father);
			}
			else if (tok.Type == CSharpParserTokenTypes.CHECKED_STMT)
			{
				stmt = (CheckedStmt)((CSCheckedStmt)tok).GetGraph(father);
			}
			else if (tok.Type == CSharpParserTokenTypes.UNCHECKED_STMT)
			{
				stmt = (UncheckedStmt)((CSUncheckedStmt)tok).GetGraph(father);
			}
			else if (tok.Type == CSharpParserTokenTypes.LOCK_STMT)
			{
				stmt = (LockStmt)((CSLockStmt)tok).GetGraph(father);
			}
			else if (tok.Type == CSharpParserTokenTypes.USING_STMT)
			{
				stmt = (UsingStmt)((CSUsingStmt)tok).GetGraph(father);
			}
			else if (tok.Type == CSharpParserTokenTypes.TRY_FINALLY_STMT)
			{
				stmt = (TryCatchFinallyStmt)((CSTryCatchFinallyStmt)tok).GetGraph(father);
			}
			else if (tok.Type == CSharpParserTokenTypes.LITERAL_throw)
			{
				stmt = (ThrowStmt)((CSThrowStmt)tok).GetGraph(father);
			}
			else if (tok.Type == antlr.Token.INVALID_TYPE)
			{
				// Tokens with the invalid type are treated as comments.
				stmt = (CommentStmt)((CSCommentNode) tok).GetGraph(father);
			}

			// A token type that matches no branch gives null.
			return stmt;
		}
	}
}
