using System;
using System.Collections;
using Belvelio.Dom;
using Belvelio.ParserToDom;
using GARVILIO.CSharp.SymbolTable;
using T = Belvelio.JavascriptParserToDom.JavascriptTokenTypes;

namespace Belvelio.JavascriptParserToDom
{
	/// <summary>
	/// The core of the JavaScript tree walker: the state every node shares, and one node of the parse tree with its
	/// children handed out through Factory. The scopes and symbols the node classes enter are kept by
	/// ParserToDomAST (ParserToDomCore), whose setText and setType JavaScript overrides with its own.
	/// </summary>
	public partial class JavascriptAST : ParserToDomAST<JavascriptAST>
	{
		public static bool firstLoad = true;

		private bool AllMembers = false;
		public bool PROCESS_ASPX = false;
		private SortedList VisitedClassesInst = new SortedList();
		private SortedList VisitedClassesDefs = new SortedList();
		protected bool isDirty = false;

		/// <summary>
		/// The first current scope has a null parent. Runs when the first JavascriptAST is made, or a static member
		/// JavascriptAST itself declares is read, not when CurrentScope is read first.
		/// </summary>
		static JavascriptAST()
		{
			p_currentScope = new Scope(null);
		}

		public JavascriptAST()
		{
			AllMembers = Configuration.ALL_MEMBERS;
			PROCESS_ASPX = Configuration.PROCESS_ASPX;
			isDirty = true;
			cached = new SortedList();
			ttype = JavascriptParserTokenTypes.NULL_TREE_LOOKAHEAD;
		}

		public JavascriptAST(antlr.BaseAST tok) : base(tok)
		{
			AllMembers = Configuration.ALL_MEMBERS;
			PROCESS_ASPX = Configuration.PROCESS_ASPX;
			isDirty = true;
			cached = new SortedList();
			// The base takes the type from the token; a node made without one keeps the type a new JavascriptAST
			// starts with.
			if (tok == null)
				ttype = JavascriptParserTokenTypes.NULL_TREE_LOOKAHEAD;
		}

		public override void setText(string text_) { p_text = text_; if (_tok != null) _tok.setText(text_); }
		public override void setType(int ttype_) { ttype = ttype_; if (_tok != null) _tok.setType(ttype_); }

		public JavascriptAST getFirstChild()
		{
			return _tok == null ? null : Factory((antlr.BaseAST)_tok.getFirstChild());
		}

		public JavascriptAST getNextSibling()
		{
			return _tok == null ? null : Factory((antlr.BaseAST)_tok.getNextSibling());
		}

		public int getNumberOfChildren()
		{
			return _tok == null ? 0 : _tok.getNumberOfChildren();
		}

		/// <summary>
		/// Picks the node class for a parse-tree node by its token type; a type no class handles gets a plain
		/// JavascriptAST.
		/// </summary>
		public JavascriptAST Factory(antlr.BaseAST tok)
		{
			if (tok == null)
				return null;
			switch (tok.Type)
			{
				case T.CLASS_DEF: return new JavascriptClassNode(tok);
				case T.EXTENDS_CLAUSE:
				case T.IMPLEMENTS_CLAUSE: return new JavascriptBaseTypes(tok);
				case T.OBJBLOCK: return new JavascriptMembers(tok);
				case T.MODIFIERS: return new JavascriptModifierAttributes(tok);
				case T.METHOD_DEF: return new JavascriptMethodNode(tok);
				case T.CTOR_DEF: return new JavascriptConstructorNode(tok);
				case T.VARIABLE_DEF: return new JavascriptFieldNode(tok);
				case T.PARAMETERS: return new JavascriptDeclArgs(tok);
				case T.PARAMETER_DEF: return new JavascriptDeclArg(tok);
				case T.TYPE: return new JavascriptTypeRef(tok);

				case T.SLIST: return new JavascriptStatements(tok);
				case T.FOR_INIT: return new JavascriptInitStmt(tok);
				case T.FOR_ITERATOR: return new JavascriptIncStmt(tok);
				case T.VAR: return new JavascriptVariableDeclStmt(tok);
				case T.CONST: return new JavascriptConstantDeclStmt(tok);
				case T.LABELED_STATEMENT: return new JavascriptLabeledStmt(tok);
				case T.IF: return new JavascriptIfStmt(tok);
				case T.SWITCH: return new JavascriptSwitchStmt(tok);
				case T.FOR:
					{
						// for (x in y) carries an IN node among its children; a counting for does not.
						antlr.collections.AST c = tok.getFirstChild();
						while (c != null && c.Type != T.IN && c.Type != T.FOR_EACH_CLAUSE)
							c = c.getNextSibling();
						if (c != null)
							return new JavascriptForEachStmt(tok);
						return new JavascriptIterationForStmt(tok);
					}
				case T.WHILE: return new JavascriptIterationWhileStmt(tok);
				case T.DO: return new JavascriptIterationDoStmt(tok);
				case T.RETURN: return new JavascriptReturnStmt(tok);
				case T.BREAK: return new JavascriptBreakStmt(tok);
				case T.CONTINUE: return new JavascriptContinueStmt(tok);
				case T.TRY: return new JavascriptTryCatchFinallyStmt(tok);
				case T.CATCH: return new JavascriptCatchClause(tok);
				case T.FINALLY: return new JavascriptFinallyStmt(tok);
				case T.THROW: return new JavascriptThrowStmt(tok);
				case T.SL_COMMENT:
				case T.BLOCK_COMMENT: return new JavascriptCommentNode(tok);

				case T.EXPR:
				case T.FOR_CONDITION: return new JavascriptExpression(tok);
				case T.ELIST: return new JavascriptArgs(tok);
				case T.METHOD_CALL: return new JavascriptInvokeExpr(tok);
				case T.INDEX_OP: return new JavascriptIndexerExpr(tok);
				case T.MEMBER_ACCESS: return new JavascriptMemberAccessExpr(tok);
				case T.POST_INC:
				case T.POST_DEC: return new JavascriptPostfixExpr(tok);
				case T.DOT: return new JavascriptQualIdent(tok);
				case T.IDENT: return new JavascriptIdent(tok);
				case T.THIS: return new JavascriptThisRefExpr(tok);
				case T.NEW:
					{
						// new T[n] has an ARRAY_DECLARATOR after the type; anything else creates an object.
						antlr.collections.AST c = tok.getFirstChild();
						if (c != null && c.getNextSibling() != null && c.getNextSibling().Type == T.ARRAY_DECLARATOR)
							return new JavascriptArrayCreateExpr(tok);
						return new JavascriptObjectCreateExpr(tok);
					}
				case T.ARRAY_INIT: return new JavascriptArrayInitExpr(tok);
				case T.LITERAL_typeof: return new JavascriptTypeOfExpr(tok);
				case T.BOOLEAN:
				case T.TRUE:
				case T.FALSE: return new JavascriptBooleanLiteral(tok);
				case T.NUM_INT:
				case T.HEX_DIGIT: return new JavascriptIntegerLiteral(tok);
				case T.NUM_FLOAT:
				case T.NUM_LONG:
				case T.NUM_DOUBLE: return new JavascriptRealLiteral(tok);
				case T.STRING_LITERAL: return new JavaStringLiteral(tok);
				case T.NULL:
				case T.UNDEFINED: return new JavascriptNullLiteral(tok);
				case T.LPAREN: return new JavaSubExpr(tok);
				case T.QUESTION: return new JavascriptTernaryExpr(tok);
				case T.ASSIGN:
				case T.PLUS_ASSIGN:
				case T.MINUS_ASSIGN:
				case T.STAR_ASSIGN:
				case T.DIV_ASSIGN:
				case T.MOD_ASSIGN:
				case T.SL_ASSIGN:
				case T.SR_ASSIGN:
				case T.BSR_ASSIGN:
				case T.BAND_ASSIGN:
				case T.BXOR_ASSIGN:
				case T.BOR_ASSIGN: return new JavascriptAssignExpr(tok);
				case T.UNARY_MINUS:
				case T.UNARY_PLUS:
				case T.INC:
				case T.DEC:
				case T.NEG:
				case T.LNOT:
				case T.VOID:
				case T.LITERAL_delete: return new JavascriptUnaryExpr(tok);
				case T.EQUAL:
				case T.NOT_EQUAL:
				case T.LOR:
				case T.LAND:
				case T.BOR:
				case T.BXOR:
				case T.BAND:
				case T.LE:
				case T.GE:
				case T.LTT:
				case T.GT:
				case T.SL:
				case T.SR:
				case T.BSR:
				case T.PLUS:
				case T.MINUS:
				case T.STAR:
				case T.DIV:
				case T.MOD:
				case T.INSTANCEOF:
				case T.IN: return new JavascriptBinaryExpr(tok);
				default: return new JavascriptAST(tok);
			}
		}
	}
}
