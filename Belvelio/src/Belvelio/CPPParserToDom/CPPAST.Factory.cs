/*
 * Turns raw parse-tree nodes into C++ walker nodes. Factory picks a node class from the token type
 * alone, except for new-expressions, where it also scans the children. getFirstChild and
 * getNextSibling send each raw child or sibling through Factory, so every step of a walk builds a
 * fresh wrapper of the matching class. Walkers can then branch either on the wrapper's class or on
 * its Type. getNumberOfChildren reads the count straight from the raw node without building any
 * wrappers.
 */
namespace Belvelio.CPPParserToDom
{
	public partial class CPPAST
	{
		// The Factory method accepts an AST token and returns a node of the C++ node hierarchy for
		// its token type (CppTokenTypes, the numbers the walkers compare); token types without a node
		// class of their own give a plain CPPAST, so every node can still be walked.
		public CPPAST Factory(antlr.BaseAST tok)
		{
			// A null token gives null, so getFirstChild on a leaf and getNextSibling past the last
			// sibling both return null, which is what ends the child loops in the node classes.
			if (tok == null) return null;
			// C# requires every case label to be a distinct constant, so two CppTokenTypes names
			// with the same value cannot both appear here.
			switch (tok.Type)
			{
				// declarations
				case CppTokenTypes.PACKAGE_DEF: return new CPPNamespaceNode(tok);
				case CppTokenTypes.IMPORT: return new CPPUsingNode(tok);
				case CppTokenTypes.CLASS_DEF: return new CPPClassNode(tok);
				// Structs and unions share one class, so code that must tell them apart has to
				// read Type.
				case CppTokenTypes.STRUCT_DEF: case CppTokenTypes.UNION_DEF: return new CPPStructNode(tok);
				case CppTokenTypes.ENUM_DEF: return new CPPEnumNode(tok);
				case CppTokenTypes.ENUM_CONSTANT_DEF: return new CPPEnumMemberNode(tok);
				// Extends and implements clauses both become CPPBaseTypes.
				case CppTokenTypes.EXTENDS_CLAUSE: case CppTokenTypes.IMPLEMENTS_CLAUSE: return new CPPBaseTypes(tok);
				case CppTokenTypes.OBJBLOCK: return new CPPMembers(tok);
				case CppTokenTypes.MODIFIERS: return new CPPModifierAttributes(tok);
				case CppTokenTypes.METHOD_DEF: return new CPPMethodNode(tok);
				case CppTokenTypes.CTOR_DEF: return new CPPConstructorNode(tok);
				case CppTokenTypes.DTOR_DEF: return new CPPDestructorNode(tok);
				// Here a variable definition becomes a field node; CPPStatements re-wraps the same
				// raw token as CPPVariableDeclStmt when it sits inside a body.
				case CppTokenTypes.VARIABLE_DEF: return new CPPFieldNode(tok);
				case CppTokenTypes.VARIABLE_PARAMETER_DEF: return new CPPPropertyNode(tok);
				case CppTokenTypes.PARAMETERS: return new CPPDeclArgs(tok);
				case CppTokenTypes.PARAMETER_DEF: return new CPPDeclArg(tok);
				case CppTokenTypes.TYPE: return new CPPTypeRef(tok);
				// statements
				case CppTokenTypes.SLIST: return new CPPStatements(tok);
				case CppTokenTypes.FOR_INIT: return new CPPInitStmt(tok);
				case CppTokenTypes.FOR_ITERATOR: return new CPPIncStmt(tok);
				case CppTokenTypes.LABELED_STAT: return new CPPLabeledStmt(tok);
				case CppTokenTypes.LITERAL_if: return new CPPIfStmt(tok);
				case CppTokenTypes.LITERAL_for: return new CPPIterationForStmt(tok);
				case CppTokenTypes.FOR_EACH_CLAUSE: return new CPPForEachStmt(tok);
				case CppTokenTypes.LITERAL_while: return new CPPIterationWhileStmt(tok);
				case CppTokenTypes.LITERAL_do: return new CPPIterationDoStmt(tok);
				case CppTokenTypes.LITERAL_switch: return new CPPSwitchStmt(tok);
				case CppTokenTypes.LITERAL_return: return new CPPReturnStmt(tok);
				case CppTokenTypes.LITERAL_break: return new CPPBreakStmt(tok);
				case CppTokenTypes.LITERAL_continue: return new CPPContinueStmt(tok);
				case CppTokenTypes.LITERAL_throw: return new CPPThrowStmt(tok);
				case CppTokenTypes.LITERAL_try: return new CPPTryCatchFinallyStmt(tok);
				case CppTokenTypes.LITERAL_catch: return new CPPCatchClause(tok);
				// expressions
				case CppTokenTypes.EXPR: case CppTokenTypes.FOR_CONDITION: return new CPPExpression(tok);
				case CppTokenTypes.ELIST: return new CPPArgs(tok);
				case CppTokenTypes.METHOD_CALL: return new CPPInvokeExpr(tok);
				case CppTokenTypes.INDEX_OP: return new CPPIndexerExpr(tok);
				case CppTokenTypes.TYPECAST: return new CPPCastExpr(tok);
				case CppTokenTypes.ARRAY_INIT: return new CPPArrayInitExpr(tok);
				case CppTokenTypes.IDENT: return new CPPIdent(tok);
				// All three qualifier tokens become CPPQualIdent; the constructor and namespace
				// nodes read their full qualified name through CPPQualIdent.GetFullName.
				case CppTokenTypes.DOUBLE_COLON: case CppTokenTypes.DOT: case CppTokenTypes.ARROW: return new CPPQualIdent(tok);
				case CppTokenTypes.QUESTION: return new CPPTernaryExpr(tok);
				// Increments and decrements both map to CPPPostfixExpr; this switch has no
				// separate prefix case.
				case CppTokenTypes.INC: case CppTokenTypes.DEC: return new CPPPostfixExpr(tok);
				case CppTokenTypes.UNARY_MINUS: case CppTokenTypes.UNARY_PLUS:
				case CppTokenTypes.UNARY_BAND: case CppTokenTypes.UNARY_STAR:
				case CppTokenTypes.LNOT: case CppTokenTypes.BNOT:
					return new CPPUnaryExpr(tok);
				// Every assignment operator shares CPPAssignExpr, and the specific operator stays
				// in the token's Type.
				case CppTokenTypes.ASSIGN:
				case CppTokenTypes.PLUS_ASSIGN: case CppTokenTypes.MINUS_ASSIGN: case CppTokenTypes.STAR_ASSIGN:
				case CppTokenTypes.DIV_ASSIGN: case CppTokenTypes.MOD_ASSIGN: case CppTokenTypes.SR_ASSIGN:
				case CppTokenTypes.BSR_ASSIGN: case CppTokenTypes.SL_ASSIGN: case CppTokenTypes.BAND_ASSIGN:
				case CppTokenTypes.BXOR_ASSIGN: case CppTokenTypes.BOR_ASSIGN:
					return new CPPAssignExpr(tok);
				// All binary operators share CPPBinaryExpr, and the operator is told apart only by
				// Type.
				case CppTokenTypes.LOR: case CppTokenTypes.LAND: case CppTokenTypes.BOR: case CppTokenTypes.BXOR:
				case CppTokenTypes.BAND: case CppTokenTypes.NOT_EQUAL: case CppTokenTypes.EQUAL: case CppTokenTypes.LE:
				case CppTokenTypes.GE: case CppTokenTypes.LT: case CppTokenTypes.GT: case CppTokenTypes.SL:
				case CppTokenTypes.SR: case CppTokenTypes.BSR: case CppTokenTypes.PLUS: case CppTokenTypes.MINUS:
				case CppTokenTypes.STAR: case CppTokenTypes.DIV: case CppTokenTypes.MOD:
					return new CPPBinaryExpr(tok);
				// HEX_DIGIT is grouped with the integer kinds.
				case CppTokenTypes.NUM_INT: case CppTokenTypes.NUM_LONG: case CppTokenTypes.HEX_DIGIT: return new CPPIntegerLiteral(tok);
				case CppTokenTypes.NUM_FLOAT: case CppTokenTypes.NUM_DOUBLE: return new CPPRealLiteral(tok);
				case CppTokenTypes.CHAR_LITERAL: return new CPPCharLiteral(tok);
				case CppTokenTypes.STRING_LITERAL: return new CPPStringLiteral(tok);
				case CppTokenTypes.LITERAL_true: case CppTokenTypes.LITERAL_false: return new CPPBooleanLiteral(tok);
				case CppTokenTypes.LITERAL_null: return new CPPNullLiteral(tok);
				case CppTokenTypes.LITERAL_this: return new CPPThisRefExpr(tok);
				case CppTokenTypes.LITERAL_super: return new CPPBaseRefExpr(tok);
				case CppTokenTypes.LITERAL_new:
				{
					// A new-expression with an array declarator after its first child creates an
					// array; any other shape creates an object.
					antlr.BaseAST child = (antlr.BaseAST)tok.getFirstChild();
					// The scan starts at the second child, so the first child is never tested. For
					// children (X, ARRAY_DECLARATOR), the first pass finds the declarator and
					// returns an array creation. For (X, ELIST), or a single child, the loop runs
					// out.
					for (child = child == null ? null : (antlr.BaseAST)child.getNextSibling(); child != null; child = (antlr.BaseAST)child.getNextSibling())
					{
						if (child.Type == CppTokenTypes.ARRAY_DECLARATOR) return new CPPArrayCreateExpr(tok);
					}
					// This is also reached when the new-token has no children at all.
					return new CPPObjectCreateExpr(tok);
				}
				// Any kind not listed here, such as case labels, finally or template arguments,
				// still gets a plain CPPAST so its children can be walked.
				default: return new CPPAST(tok);
			}
		}

		/// <summary>
		/// Each call builds a new wrapper, so two calls on the same node never return the same
		/// object.
		/// </summary>
		public CPPAST getFirstChild()
		{
			return Factory((antlr.BaseAST)_tok.getFirstChild());
		}

		public CPPAST getNextSibling()
		{
			return Factory((antlr.BaseAST)_tok.getNextSibling());
		}

		public int getNumberOfChildren()
		{
			return _tok.getNumberOfChildren();
		}
	}
}
