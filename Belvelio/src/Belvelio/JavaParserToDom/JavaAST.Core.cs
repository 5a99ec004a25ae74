/*
 * Wraps one node of an antlr parse tree and turns the tree into typed Java node classes as it is
 * walked. The constructors copy the configuration flags into the node, mark it dirty and give it
 * its own empty cache. getFirstChild and getNextSibling pass each raw child through Factory, so a
 * caller walking the tree receives the specialised class whose GetGraph builds that part of the
 * DOM. The static constructor sets one scope that all JavaAST nodes share, and setText and setType
 * keep the wrapper and its token in step.
 */
using System;
using System.Collections;
using Belvelio.Dom;
using Belvelio.ParserToDom;
using GARVILIO.CSharp.SymbolTable;

namespace Belvelio.JavaParserToDom
{
	/// <summary>
	/// The core of the Java tree walker: wraps one node of the Java parse tree and hands out its children through
	/// Factory. The scopes and symbols the node classes enter are kept by ParserToDomAST (ParserToDomCore), whose
	/// setText and setType Java overrides with its own.
	/// </summary>
	public partial class JavaAST
	{
		/// <summary>
		/// The root scope has a null parent, which marks the outermost level of the scope chain. Runs when the first
		/// JavaAST is made, or a static member JavaAST itself declares is read, not when CurrentScope is read first.
		/// </summary>
		static JavaAST()
		{
			// A static constructor can assign only static fields, so p_currentScope is one value
			// shared by every JavaAST node, not one per node.
			p_currentScope = new Scope(null);
		}

		/// <summary>
		/// A node built without a token has a null _tok, so getFirstChild and getNextSibling return
		/// null and getNumberOfChildren returns 0.
		/// </summary>
		public JavaAST()
		{
			// The configuration is read once here, so a later change to Configuration does not
			// reach nodes that already exist.
			AllMembers = Configuration.ALL_MEMBERS;
			PROCESS_ASPX = Configuration.PROCESS_ASPX;
			isDirty = true;
			// Each node gets a new cache of its own; one wrapper cannot see what another wrapper
			// has cached.
			cached = new SortedList();
			ttype = JavaParserTokenTypes.NULL_TREE_LOOKAHEAD;
		}

		public JavaAST(antlr.BaseAST tok) : base(tok)
		{
			AllMembers = Configuration.ALL_MEMBERS;
			PROCESS_ASPX = Configuration.PROCESS_ASPX;
			isDirty = true;
			cached = new SortedList();
			// The base takes the type from the token; a node made without one keeps the type a new JavaAST starts with.
			if (tok == null)
				ttype = JavaParserTokenTypes.NULL_TREE_LOOKAHEAD;
		}

		/// <summary>
		/// Writing to both the local copy and the wrapped token means that reading the text or type
		/// through either one gives the same value; a node without a token keeps only the local
		/// copy.
		/// </summary>
		public override void setText(string text_) { p_text = text_; if (_tok != null) _tok.setText(text_); }
		public override void setType(int ttype_) { ttype = ttype_; if (_tok != null) _tok.setType(ttype_); }

		/// <summary>
		/// Factory creates a new wrapper on every call, so two calls for the same child return
		/// different objects, and state set on one is not seen on the other.
		/// </summary>
		public JavaAST getFirstChild()
		{
			return _tok == null ? null : Factory((antlr.BaseAST)_tok.getFirstChild());
		}

		public JavaAST getNextSibling()
		{
			// When the last sibling is passed, the underlying call returns null and Factory
			// returns null, which ends the usual loop for (c = getFirstChild(); c != null; c =
			// c.getNextSibling()).
			return _tok == null ? null : Factory((antlr.BaseAST)_tok.getNextSibling());
		}

		public int getNumberOfChildren()
		{
			return _tok == null ? 0 : _tok.getNumberOfChildren();
		}

		/// <summary>
		/// Picks the node class for a parse-tree node by its token type; a type no class handles gets a plain JavaAST.
		/// </summary>
		public JavaAST Factory(antlr.BaseAST tok)
		{
			if (tok == null)
				return null;
			// Each case returns at once, so several token types listed together share one class
			// and their order has no effect. The token type stays on the node, so the shared class
			// can still tell them apart.
			switch (tok.Type)
			{
				case JavaTokenTypes.PACKAGE_DEF: return new JavaNamespaceNode(tok);
				case JavaTokenTypes.IMPORT: return new JavaUsingNode(tok);
				case JavaTokenTypes.CLASS_DEF: return new JavaClassNode(tok);
				case JavaTokenTypes.INTERFACE_DEF: return new JavaInterfaceNode(tok);
				case JavaTokenTypes.ENUM_DEF: return new JavaEnumNode(tok);
				case JavaTokenTypes.MODIFIERS: return new JavaModifierAttributes(tok);
				case JavaTokenTypes.ANNOTATIONS: return new JavaCustomAttributes(tok);
				case JavaTokenTypes.ANNOTATION: return new JavaCustomAttribute(tok);
				// extends and implements both become JavaBaseTypes.
				case JavaTokenTypes.EXTENDS_CLAUSE:
				case JavaTokenTypes.IMPLEMENTS_CLAUSE: return new JavaBaseTypes(tok);
				case JavaTokenTypes.OBJBLOCK: return new JavaMembers(tok);
				case JavaTokenTypes.METHOD: return new JavaMethodNode(tok);
				case JavaTokenTypes.CTOR_DEF: return new JavaConstructorNode(tok);
				case JavaTokenTypes.VARIABLE: return new JavaFieldNode(tok);
				case JavaTokenTypes.VARIABLE_PARAMETER: return new JavaPropertyNode(tok);
				case JavaTokenTypes.ENUM_CONSTANT_DEF: return new JavaEnumMemberNode(tok);
				case JavaTokenTypes.PARAMETERS: return new JavaDeclArgs(tok);
				case JavaTokenTypes.PARAMETER_DEF:
				case JavaTokenTypes.VARIABLE_PARAMETER_DEF: return new JavaDeclArg(tok);
				case JavaTokenTypes.TYPE:
				case JavaTokenTypes.TYPELESS_TYPE: return new JavaTypeRef(tok);

				case JavaTokenTypes.SLIST: return new JavaStatements(tok);
				case JavaTokenTypes.FOR_INIT: return new JavaInitStmt(tok);
				case JavaTokenTypes.FOR_ITERATOR: return new JavaIncStmt(tok);
				case JavaTokenTypes.VARIABLE_DEF: return new JavaVariableDeclStmt(tok);
				case JavaTokenTypes.FINAL: return new JavaConstantDeclStmt(tok);
				case JavaTokenTypes.LABELED_STAT: return new JavaLabeledStmt(tok);
				case JavaTokenTypes.LITERAL_if: return new JavaIfStmt(tok);
				case JavaTokenTypes.LITERAL_switch: return new JavaSwitchStmt(tok);
				// The scan checks every child, not only the first. For example, for (String s :
				// list) has a FOR_EACH_CLAUSE (48) child and becomes JavaForEachStmt. for (int i =
				// 0; i < n; i++) has no such child, so the loop reaches null and returns
				// JavaIterationForStmt.
				case JavaTokenTypes.LITERAL_for:
					{
						// An enhanced for carries its header as one FOR_EACH_CLAUSE child.
						antlr.collections.AST c = tok.getFirstChild();
						while (c != null && c.Type != JavaTokenTypes.FOR_EACH_CLAUSE)
							c = c.getNextSibling();
						if (c != null)
							return new JavaForEachStmt(tok);
						return new JavaIterationForStmt(tok);
					}
				case JavaTokenTypes.LITERAL_while: return new JavaIterationWhileStmt(tok);
				case JavaTokenTypes.LITERAL_do: return new JavaIterationDoStmt(tok);
				case JavaTokenTypes.LITERAL_return: return new JavaReturnStmt(tok);
				case JavaTokenTypes.LITERAL_break: return new JavaBreakStmt(tok);
				case JavaTokenTypes.LITERAL_continue: return new JavaContinueStmt(tok);
				case JavaTokenTypes.LITERAL_synchronized: return new JavaLockStmt(tok);
				case JavaTokenTypes.LITERAL_import: return new JavaUsingStmt(tok);
				case JavaTokenTypes.LITERAL_try: return new JavaTryCatchFinallyStmt(tok);
				case JavaTokenTypes.LITERAL_catch: return new JavaCatchClause(tok);
				case JavaTokenTypes.LITERAL_finally: return new JavaFinallyStmt(tok);
				case JavaTokenTypes.LITERAL_throw: return new JavaThrowStmt(tok);

				case JavaTokenTypes.EXPR:
				case JavaTokenTypes.FOR_CONDITION: return new JavaExpression(tok);
				case JavaTokenTypes.ELIST:
				case JavaTokenTypes.ARGS: return new JavaArgs(tok);
				case JavaTokenTypes.METHOD_CALL: return new JavaInvokeExpr(tok);
				case JavaTokenTypes.INDEX_OP: return new JavaIndexerExpr(tok);
				case JavaTokenTypes.POST_INC:
				case JavaTokenTypes.POST_DEC: return new JavaPostfixExpr(tok);
				case JavaTokenTypes.DOT:
				case JavaTokenTypes.QUAL_IDENT: return new JavaQualIdent(tok);
				case JavaTokenTypes.IDENT: return new JavaIdent(tok);
				case JavaTokenTypes.LITERAL_this: return new JavaThisRefExpr(tok);
				case JavaTokenTypes.LITERAL_super: return new JavaBaseRefExpr(tok);
				// Only the second child is tested. new int[5] has ARRAY_DECLARATOR (17) after the
				// type and becomes JavaArrayCreateExpr; a second child of any other type, or none,
				// gives JavaObjectCreateExpr.
				case JavaTokenTypes.LITERAL_new:
					{
						// new T[n] has an ARRAY_DECLARATOR after the type; anything else creates an object.
						antlr.collections.AST c = tok.getFirstChild();
						if (c != null && c.getNextSibling() != null && c.getNextSibling().Type == JavaTokenTypes.ARRAY_DECLARATOR)
							return new JavaArrayCreateExpr(tok);
						return new JavaObjectCreateExpr(tok);
					}
				case JavaTokenTypes.ARRAY_INIT: return new JavaArrayInitExpr(tok);
				// Type keywords share classes with literals: boolean goes with true and false, int
				// with integer numbers, double with real numbers, and char and String with their
				// literals.
				case JavaTokenTypes.LITERAL_true:
				case JavaTokenTypes.LITERAL_false:
				case JavaTokenTypes.LITERAL_boolean: return new JavaBooleanLiteral(tok);
				case JavaTokenTypes.NUM_INT:
				case JavaTokenTypes.NUM_HEX:
				case JavaTokenTypes.LITERAL_int: return new JavaIntegerLiteral(tok);
				case JavaTokenTypes.NUM_FLOAT:
				case JavaTokenTypes.NUM_LONG:
				case JavaTokenTypes.NUM_DOUBLE:
				case JavaTokenTypes.DOUBLE:
				case JavaTokenTypes.LITERAL_double: return new JavaRealLiteral(tok);
				case JavaTokenTypes.CHAR_LITERAL:
				case JavaTokenTypes.LITERAL_char: return new JavaCharLiteral(tok);
				case JavaTokenTypes.STRING_LITERAL:
				case JavaTokenTypes.LITERAL_String: return new JavaStringLiteral(tok);
				case JavaTokenTypes.LITERAL_null: return new JavaNullLiteral(tok);
				// The other primitive keywords do not share a literal class and become
				// JavaBuiltInType.
				case JavaTokenTypes.LITERAL_bool:
				case JavaTokenTypes.LITERAL_byte:
				case JavaTokenTypes.LITERAL_short:
				case JavaTokenTypes.LITERAL_float:
				case JavaTokenTypes.LITERAL_long: return new JavaBuiltInType(tok);
				case JavaTokenTypes.TYPECAST: return new JavaCastExpr(tok);
				case JavaTokenTypes.LPAREN: return new JavaSubExpr(tok);
				case JavaTokenTypes.QUESTION: return new JavaTernaryExpr(tok);
				// All twelve assignment operators map to one class.
				case JavaTokenTypes.ASSIGN:
				case JavaTokenTypes.PLUS_ASSIGN:
				case JavaTokenTypes.MINUS_ASSIGN:
				case JavaTokenTypes.STAR_ASSIGN:
				case JavaTokenTypes.DIV_ASSIGN:
				case JavaTokenTypes.MOD_ASSIGN:
				case JavaTokenTypes.SR_ASSIGN:
				case JavaTokenTypes.BSR_ASSIGN:
				case JavaTokenTypes.SL_ASSIGN:
				case JavaTokenTypes.BAND_ASSIGN:
				case JavaTokenTypes.BXOR_ASSIGN:
				case JavaTokenTypes.BOR_ASSIGN: return new JavaAssignExpr(tok);
				case JavaTokenTypes.UNARY_MINUS:
				case JavaTokenTypes.UNARY_PLUS:
				case JavaTokenTypes.INC:
				case JavaTokenTypes.DEC:
				case JavaTokenTypes.BNOT:
				case JavaTokenTypes.LNOT: return new JavaUnaryExpr(tok);
				// instanceof is treated like the arithmetic, shift, comparison and logical
				// operators and becomes a binary expression.
				case JavaTokenTypes.LOR:
				case JavaTokenTypes.LAND:
				case JavaTokenTypes.BOR:
				case JavaTokenTypes.BXOR:
				case JavaTokenTypes.BAND:
				case JavaTokenTypes.NOT_EQUAL:
				case JavaTokenTypes.EQUAL:
				case JavaTokenTypes.LT:
				case JavaTokenTypes.GT:
				case JavaTokenTypes.LE:
				case JavaTokenTypes.GE:
				case JavaTokenTypes.LITERAL_instanceof:
				case JavaTokenTypes.SL:
				case JavaTokenTypes.SR:
				case JavaTokenTypes.BSR:
				case JavaTokenTypes.PLUS:
				case JavaTokenTypes.MINUS:
				case JavaTokenTypes.STAR:
				case JavaTokenTypes.DIV:
				case JavaTokenTypes.MOD: return new JavaBinaryExpr(tok);
				// Any type not listed becomes a plain JavaAST, for example STATIC_INIT (12),
				// VAR_DECLARATOR (55) or LBRACK (64). Callers can recognise such nodes only by
				// comparing their Type.
				default: return new JavaAST(tok);
			}
		}
	}
}
