/*
 * Wraps each Objective-C parse-tree node in the node class its token type calls for, and runs the
 * symbol passes that follow resolving. Factory picks the class, and getFirstChild and
 * getNextSibling pass every child and sibling through it, so any walk over the tree gets typed
 * nodes and ends on null. Both constructors load the same Configuration switches and assign new
 * visited-class lists. PostResolveSymbols runs PostResolve1 and then PostResolve2.
 * ResolveExpressions reads and narrows the shared GeneralAST.AllSymbols table and takes fresh ids
 * from GeneralAST.defCount.
 */
using System;
using System.Collections;
using System.Reflection;
using System.Runtime.CompilerServices;
using Belvelio.Dom;
using Belvelio.ParserToDom;
using GARVILIO.CSharp.Parse;
using GARVILIO.CSharp.SymbolTable;

namespace Belvelio.ObjectiveCParserToDom
{
	/// <summary>
	/// Core of ObjectiveCAST: wrapping a parse-tree node, and the scope, symbol and resolve helpers the node
	/// classes and resolve passes use, come from ParserToDomAST (ParserToDomCore/ParserToDomAST.cs). Here:
	/// navigation through Factory, and the post-resolve passes.
	/// </summary>
	public partial class ObjectiveCAST : ParserToDomAST<ObjectiveCAST>
	{
		/// <summary>
		/// Builds a node with no wrapped token. It sets the same two Configuration switches and the
		/// same new lists as the other constructor, so a change to either constructor's setup
		/// belongs in both.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public ObjectiveCAST()
		{
			AllMembers = Configuration.ALL_MEMBERS;
			PROCESS_ASPX = Configuration.PROCESS_ASPX;
			VisitedClassesInst = new SortedList();
			VisitedClassesDefs = new SortedList();
			isDirty = true;
		}

		/// <summary>
		/// Hands tok to ParserToDomAST's constructor first, then repeats the setup of the
		/// parameterless constructor.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public ObjectiveCAST(antlr.BaseAST tok)
			: base(tok)
		{
			AllMembers = Configuration.ALL_MEMBERS;
			PROCESS_ASPX = Configuration.PROCESS_ASPX;
			VisitedClassesInst = new SortedList();
			VisitedClassesDefs = new SortedList();
			isDirty = true;
		}

		// Token types the node classes name without a holder.
		protected const int IDENT = ObjectiveCTokenTypes.IDENT;
		protected const int TYPE = ObjectiveCTokenTypes.TYPE;
		protected const int COLON = ObjectiveCTokenTypes.COLON;
		protected const int THROW = ObjectiveCTokenTypes.THROW;
		protected const int QUALIDENT = ObjectiveCTokenTypes.QUALIDENT;
		protected const int COMPOUND_STMT = ObjectiveCTokenTypes.COMPOUND_STMT;
		protected const int PROPERTY_OBJC_ATTR = ObjectiveCTokenTypes.PROPERTY_OBJC_ATTR;
		protected const int PROPERTY_OBJC_ATTR_LIST = ObjectiveCTokenTypes.PROPERTY_OBJC_ATTR_LIST;
		protected const int OBJ_C_PROTOCOL_QUALIFIER = ObjectiveCTokenTypes.OBJ_C_PROTOCOL_QUALIFIER;
		protected const int VARIABLE_DECL_STMT = ObjectiveCTokenTypes.VARIABLE_DECL_STMT;
		protected const int LABELED_STMT = ObjectiveCTokenTypes.LABELED_STMT;
		protected const int IF_STATEMENT = ObjectiveCTokenTypes.IF_STATEMENT;
		protected const int SWITCH_STMT = ObjectiveCTokenTypes.SWITCH_STMT;
		protected const int ITERATION_FOR_STMT = ObjectiveCTokenTypes.ITERATION_FOR_STMT;
		protected const int ITERATION_WHILE_STMT = ObjectiveCTokenTypes.ITERATION_WHILE_STMT;
		protected const int ITERATION_DO_STMT = ObjectiveCTokenTypes.ITERATION_DO_STMT;
		protected const int RETURN_STMT = ObjectiveCTokenTypes.RETURN_STMT;
		protected const int BREAK_STMT = ObjectiveCTokenTypes.BREAK_STMT;
		protected const int CONTINUE_STMT = ObjectiveCTokenTypes.CONTINUE_STMT;
		protected const int TRY_CATCH_FINALLY_STMT = ObjectiveCTokenTypes.TRY_CATCH_FINALLY_STMT;
		protected const int ASSIGN_ENUM = ObjectiveCTokenTypes.ASSIGN_ENUM;

		/// <summary>Runs the post-resolve passes in order; a failing pass is logged and the next still runs.</summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void PostResolveSymbols()
		{
			Log.Write("Enter PostResolveSymbols");
			try
			{
				PostResolve1();
			}
			catch (Exception ex)
			{
				// GetCurrentMethod().Name gives "PostResolveSymbols" for both passes; the pass
				// that threw shows only in the exception text appended after it.
				Log.Write(MethodBase.GetCurrentMethod().Name + ": " + ex);
			}
			// Because the first pass's exception is caught above, PostResolve2 may run on symbols
			// that PostResolve1 left only partly processed.
			try
			{
				PostResolve2();
			}
			catch (Exception ex)
			{
				Log.Write(MethodBase.GetCurrentMethod().Name + ": " + ex);
			}
			Log.Write("Exit PostResolveSymbols");
		}

		/// <summary>
		/// As PhpAST.ResolveExpressions does when no overload is chosen: a reference inside a call
		/// with several overload candidates keeps only the candidates whose parameter count matches
		/// the call's argument count.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void ResolveExpressions()
		{
			// Only symbols numbered from startDefId up to AllSymbols.Count are visited; earlier
			// entries are left as they are.
			for (int i = startDefId; i <= GeneralAST.AllSymbols.Count; i++)
			{
				Definition def = GeneralAST.AllSymbols[i];
				// A reference with zero or one candidate id has nothing to narrow. GetAncOfType
				// below needs the source to be a CSharpGraph, so other sources are skipped.
				if (def == null || def.Definition_Id.Count <= 1 || !(def.SourceGraph is CSharpGraph))
					continue;
				// Finds the call that encloses the reference. Its Parameters.Count, the number of
				// arguments passed, is what each candidate's parameter count is compared against.
				// A reference outside any call is left alone.
				MethodInvokeExpr ie = (MethodInvokeExpr)((CSharpGraph)def.SourceGraph).GetAncOfType(typeof(MethodInvokeExpr));
				if (ie == null)
					continue;
				// Each candidate id is looked up in AllSymbols. Only OverloadableDefinition
				// entries, which hold several declarations, are narrowed; a plain definition stays
				// a candidate.
				for (int k = 0; k < def.Definition_Id.Count; k++)
				{
					OverloadableDefinition odef = GeneralAST.AllSymbols[(int)def.Definition_Id[k]] as OverloadableDefinition;
					if (odef == null)
						continue;
					foreach (IDefinition item in odef.Definitions)
					{
						MethodDecl methodDeclaration = ((Definition)item).SourceGraph as MethodDecl;
						// Example: the call f(a, b) passes 2 arguments, and the group holds f(x)
						// and f(x, y). f(x) has 1 parameter, so its first Definition_Id is removed
						// from the reference's candidates, and f(x, y) stays.
						if (methodDeclaration != null && methodDeclaration.Parameters.Count != ie.Parameters.Count)
							def.Definition_Id.Remove(((Definition)methodDeclaration.Definition).Definition_Id[0]);
					}
					// If every candidate was removed, the reference gets a fresh id in place of an
					// empty list. With defCount at 500, both the definition id and the only
					// instance id become 500, and defCount moves to 501, so the next fresh id
					// differs.
					if (def.Definition_Id.Count == 0)
					{
						def.AddNewDefinitionID(GeneralAST.defCount);
						def.Instance_Id.Clear();
						def.AddNewInstanceID(GeneralAST.defCount++);
					}
				}
			}
		}

		/// <summary>
		/// Wraps a parse-tree node in the node class its token type stands for; a type no class
		/// handles gives a plain ObjectiveCAST, and null gives null.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public ObjectiveCAST Factory(antlr.BaseAST tok)
		{
			// Returning null here is what lets getFirstChild and getNextSibling return null past
			// the last child, which ends the walker loops.
			if (tok == null)
				return null;
			// C# rejects two case labels with the same value. A token added here must not share a
			// number with any listed one, even one taken from a different holder
			// (ObjectiveCTokenTypes, ObjectiveCObjectiveCTokenTypes or ObjectiveCLexerTokenTypes).
			switch (tok.Type)
			{
				// types and members
				case ObjectiveCTokenTypes.CLASS: return new ObjectiveCClassNode(tok);
				case ObjectiveCTokenTypes.INTERFACE: return new ObjectiveCInterfaceNode(tok);
				case ObjectiveCTokenTypes.ENUM: return new ObjectiveCEnumNode(tok);
				case ObjectiveCTokenTypes.STRUCT: return new ObjectiveCStructNode(tok);
				case ObjectiveCTokenTypes.CLASS_EXTENDS:
				// An extends clause and an implements clause give the same node class, which reads
				// both as base types.
				case ObjectiveCTokenTypes.IMPLEMENTS_CLAUSE: return new ObjectiveCBaseTypes(tok);
				case ObjectiveCTokenTypes.OBJBLOCK: return new ObjectiveCMembers(tok);
				case ObjectiveCTokenTypes.METHOD: return new ObjectiveCMethodNode(tok);
				case ObjectiveCTokenTypes.VARIABLE: return new ObjectiveCFieldNode(tok);
				case ObjectiveCTokenTypes.VARIABLE_PARAMETER:
				// A VARIABLE_PARAMETER token is wrapped as a property, not as a field or
				// parameter.
				case ObjectiveCTokenTypes.PROPERTY_DEF: return new ObjectiveCPropertyNode(tok);
				case ObjectiveCTokenTypes.INDEXER: return new ObjectiveCIndexerNode(tok);
				case ObjectiveCTokenTypes.ENUM_DEFINITION: return new ObjectiveCEnumMemberNode(tok);
				case ObjectiveCTokenTypes.PROPERTY_OBJC_ATTR: return new ObjectiveCAccessorNode(tok);
				case ObjectiveCTokenTypes.IMPORT: return new ObjectiveCUsingNode(tok);
				case ObjectiveCTokenTypes.ANNOTATION: return new ObjectiveCCustomAttribute(tok);
				case ObjectiveCObjectiveCTokenTypes.OBJC__MODIFIER_ATTRIBUTES: return new ObjectiveCModifierAttributes(tok);
				// Any COLON node becomes a parameter-list node, wherever it appears in the tree.
				case ObjectiveCTokenTypes.COLON: return new ObjectiveCDeclArgs(tok);
				case ObjectiveCTokenTypes.PARAMETER_DEF: return new ObjectiveCDeclArg(tok);
				case ObjectiveCObjectiveCTokenTypes.OBJC__DECLARATOR: return new ObjectiveCDeclarator(tok);
				case ObjectiveCTokenTypes.TYPE:
				case ObjectiveCTokenTypes.TYPE_DEF:
				case ObjectiveCTokenTypes.Type:
				case ObjectiveCTokenTypes.Specifier:
				// These five token kinds all become a type reference.
				case ObjectiveCObjectiveCTokenTypes.OBJC__VAR_TYPE: return new ObjectiveCTypeRef(tok);

				// statements
				case ObjectiveCTokenTypes.COMPOUND_STMT:
				case ObjectiveCTokenTypes.SubStatement:
				// These three list kinds share ObjectiveCStatements, so a nested block, a
				// sub-statement and a statement list are converted the same way.
				case ObjectiveCObjectiveCTokenTypes.OBJC__STMT_LIST: return new ObjectiveCStatements(tok);
				case ObjectiveCObjectiveCTokenTypes.OBJC__FOR_INIT: return new ObjectiveCInitStmt(tok);
				case ObjectiveCObjectiveCTokenTypes.OBJC__FOR_UPDATE: return new ObjectiveCIncStmt(tok);
				// EXPR becomes an expression statement, while the Expr and OBJC__EXPRESSION kinds
				// below become a bare ObjectiveCExpression.
				case ObjectiveCTokenTypes.EXPR: return new ObjectiveCExprStmt(tok);
				case ObjectiveCTokenTypes.LABELED_STMT: return new ObjectiveCLabeledStmt(tok);
				case ObjectiveCTokenTypes.VARIABLE_DECL_STMT: return new ObjectiveCVariableDeclStmt(tok);
				case ObjectiveCTokenTypes.IF_STATEMENT: return new ObjectiveCIfStmt(tok);
				case ObjectiveCTokenTypes.SWITCH_STMT: return new ObjectiveCSwitchStmt(tok);
				case ObjectiveCObjectiveCTokenTypes.OBJC__SWITCH_SECTION: return new ObjectiveCSwitchSection(tok);
				case ObjectiveCTokenTypes.ITERATION_FOR_STMT: return new ObjectiveCIterationForStmt(tok);
				case ObjectiveCTokenTypes.ITERATION_WHILE_STMT: return new ObjectiveCIterationWhileStmt(tok);
				case ObjectiveCTokenTypes.ITERATION_DO_STMT: return new ObjectiveCIterationDoStmt(tok);
				case ObjectiveCTokenTypes.RETURN_STMT: return new ObjectiveCReturnStmt(tok);
				case ObjectiveCTokenTypes.BREAK_STMT: return new ObjectiveCBreakStmt(tok);
				case ObjectiveCTokenTypes.CONTINUE_STMT: return new ObjectiveCContinueStmt(tok);
				case ObjectiveCTokenTypes.TRY_CATCH_FINALLY_STMT: return new ObjectiveCTryCatchFinallyStmt(tok);
				case ObjectiveCTokenTypes.Catch: return new ObjectiveCCatchClause(tok);
				case ObjectiveCTokenTypes.Finally: return new ObjectiveCFinallyStmt(tok);
				case ObjectiveCTokenTypes.THROW: return new ObjectiveCThrowStmt(tok);
				case ObjectiveCTokenTypes.Comment: return new ObjectiveCCommentNode(tok);

				// expressions
				case ObjectiveCTokenTypes.ASSIGN:
				case ObjectiveCTokenTypes.STAR_ASSIGN:
				case ObjectiveCTokenTypes.DIV_ASSIGN:
				case ObjectiveCTokenTypes.MOD_ASSIGN:
				case ObjectiveCTokenTypes.PLUS_ASSIGN:
				case ObjectiveCTokenTypes.MINUS_ASSIGN:
				case ObjectiveCTokenTypes.SL_ASSIGN:
				case ObjectiveCTokenTypes.SR_ASSIGN:
				case ObjectiveCTokenTypes.BAND_ASSIGN:
				case ObjectiveCTokenTypes.BXOR_ASSIGN:
				case ObjectiveCTokenTypes.BOR_ASSIGN: return new ObjectiveCAssignExpr(tok);
				case ObjectiveCTokenTypes.PLUS:
				case ObjectiveCTokenTypes.MINUS:
				case ObjectiveCTokenTypes.STAR:
				case ObjectiveCTokenTypes.DIV:
				case ObjectiveCTokenTypes.MOD:
				case ObjectiveCTokenTypes.SL:
				case ObjectiveCTokenTypes.SR:
				case ObjectiveCTokenTypes.LTT:
				case ObjectiveCTokenTypes.GT:
				case ObjectiveCTokenTypes.LE:
				case ObjectiveCTokenTypes.GE:
				case ObjectiveCTokenTypes.EQUAL:
				case ObjectiveCTokenTypes.NOT_EQUAL:
				case ObjectiveCTokenTypes.BAND:
				case ObjectiveCTokenTypes.BOR:
				case ObjectiveCTokenTypes.BXOR:
				case ObjectiveCTokenTypes.LAND:
				case ObjectiveCTokenTypes.LOR: return new ObjectiveCBinaryExpr(tok);
				case ObjectiveCTokenTypes.LNOT:
				case ObjectiveCTokenTypes.NOT:
				case ObjectiveCTokenTypes.NEG:
				case ObjectiveCTokenTypes.INC:
				case ObjectiveCTokenTypes.DEC:
				case ObjectiveCTokenTypes.UNARY_MINUS:
				case ObjectiveCTokenTypes.UNARY_PLUS: return new ObjectiveCUnaryExpr(tok);
				case ObjectiveCTokenTypes.QUESTION:
				case ObjectiveCTokenTypes.QUESTION_MARK: return new ObjectiveCTernaryExpr(tok);
				case ObjectiveCTokenTypes.POST_INC:
				case ObjectiveCTokenTypes.POST_DEC: return new ObjectiveCPostfixExpr(tok);
				case ObjectiveCTokenTypes.TYPE_CAST: return new ObjectiveCCastExpr(tok);
				// A parenthesised expression keeps its own node, separate from the expression
				// inside it.
				case ObjectiveCTokenTypes.LPAREN: return new ObjectiveCSubExpr(tok);
				case ObjectiveCTokenTypes.METHOD_CALL: return new ObjectiveCInvokeExpr(tok);
				case ObjectiveCTokenTypes.INDEX_OP: return new ObjectiveCIndexerExpr(tok);
				case ObjectiveCTokenTypes.DOT:
				// DOT and QUALIDENT both give a qualified identifier, so a member access a.b is
				// walked as one dotted name.
				case ObjectiveCTokenTypes.QUALIDENT: return new ObjectiveCQualIdent(tok);
				case ObjectiveCTokenTypes.ARRAY_INIT: return new ObjectiveCArrayInitExpr(tok);
				case ObjectiveCTokenTypes.ELIST:
				case ObjectiveCLexerTokenTypes.ArgList: return new ObjectiveCArgs(tok);
				case ObjectiveCTokenTypes.Expr:
				case ObjectiveCObjectiveCTokenTypes.OBJC__EXPRESSION:
				case ObjectiveCObjectiveCTokenTypes.OBJC__FOR_CONDITION: return new ObjectiveCExpression(tok);
				case ObjectiveCTokenTypes.IDENT:
				case ObjectiveCTokenTypes.String:
				// The String token type is wrapped as an identifier; only StringValue below
				// becomes a string literal.
				case ObjectiveCLexerTokenTypes.Ident: return new ObjectiveCIdent(tok);
				case ObjectiveCLexerTokenTypes.BoolValue:
				case ObjectiveCLexerTokenTypes.True:
				case ObjectiveCLexerTokenTypes.False:
				case ObjectiveCLexerTokenTypes.Sizeof:
				case ObjectiveCLexerTokenTypes.Offsetof:
				case ObjectiveCLexerTokenTypes.Alignof:
				case ObjectiveCLexerTokenTypes.Typealign: return new ObjectiveCBooleanLiteral(tok);
				case ObjectiveCLexerTokenTypes.Integer:
				case ObjectiveCLexerTokenTypes.LongString:
				case ObjectiveCLexerTokenTypes.Character: return new ObjectiveCIntegerLiteral(tok);
				case ObjectiveCLexerTokenTypes.DoubleValue:
				case ObjectiveCLexerTokenTypes.FloatValue:
				case ObjectiveCLexerTokenTypes.MetabRealValue:
				case ObjectiveCLexerTokenTypes.MetalRealValue:
				case ObjectiveCLexerTokenTypes.MetaqRealValue: return new ObjectiveCRealLiteral(tok);
				case ObjectiveCLexerTokenTypes.Char: return new ObjectiveCCharLiteral(tok);
				case ObjectiveCLexerTokenTypes.StringValue: return new ObjectiveCStringLiteral(tok);
				case ObjectiveCLexerTokenTypes.NULL:
				case ObjectiveCLexerTokenTypes.Nil: return new ObjectiveCNullLiteral(tok);
				case ObjectiveCLexerTokenTypes.This: return new ObjectiveCThisRefExpr(tok);
				case ObjectiveCLexerTokenTypes.Base: return new ObjectiveCBaseRefExpr(tok);
				case ObjectiveCLexerTokenTypes.Typeof: return new ObjectiveCTypeOfExpr(tok);
				case ObjectiveCLexerTokenTypes.New:
					// "new T[...]": a second child of type LBRACK makes an array creation.
					antlr.collections.AST second = tok.getFirstChild() == null ? null : tok.getFirstChild().getNextSibling();
					// Example: for a node with children T and LBRACK, second is LBRACK, so the
					// result is an array creation. For new T(...), or a new with fewer than two
					// children, second is something else or null, and the result is an object
					// creation.
					if (second != null && second.Type == ObjectiveCLexerTokenTypes.LBRACK)
						return new ObjectiveCArrayCreateExpr(tok);
					return new ObjectiveCObjectCreateExpr(tok);
				default:
					// Unhandled token types still get a node the walkers can navigate, but it has
					// none of the specific node classes' conversion.
					return new ObjectiveCAST(tok);
			}
		}

		/// <summary>Each call wraps the child anew through Factory.</summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public ObjectiveCAST getFirstChild()
		{
			// Two calls for the same child return different wrapper objects. Keep the returned
			// node in a variable while working on it, and compare nodes through _tok, not by
			// wrapper identity.
			return Factory((antlr.BaseAST)_tok.getFirstChild());
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public ObjectiveCAST getNextSibling()
		{
			// Each step of a sibling loop runs Factory's switch again and builds a new wrapper;
			// the loop ends when Factory gets null.
			return Factory((antlr.BaseAST)_tok.getNextSibling());
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public int getNumberOfChildren()
		{
			// Counts the children on the underlying tree without wrapping any of them through
			// Factory.
			return _tok.getNumberOfChildren();
		}
	}
}
