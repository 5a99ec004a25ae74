/*
 * Picks the C# walker node class for each parse-tree node from its token type. The case labels mix
 * raw numbers with named constants from CSharpTokenTypes, CSharpParserTokenTypes and
 * MSILConstants, plus unqualified ones such as ASSIGN_EXPR. getFirstChild and getNextSibling in
 * CSAST.Core pass each raw node through here, so each step of a walk builds a new wrapper. Kinds
 * not listed fall back to a plain CSAST.
 */
namespace Belvelio.CSParserToDom
{
	public partial class CSAST
	{
		/// <summary>
		/// Wraps a parse-tree node in the node class of its token type (see CSTokenTypes.cs); a token the walkers
		/// only read (names, keywords, punctuation) becomes a plain CSAST.
		/// </summary>
		public CSAST Factory(antlr.BaseAST tok)
		{
			// A null token gives null, which ends the child and sibling loops of the walkers.
			if (tok == null)
				return null;
			// Every label, numbered or named, must be a distinct constant, or the switch will not
			// compile. Adding a named kind therefore means checking its value against every number
			// listed here.
			switch (tok.Type)
			{
				case 0: return new CSCommentNode(tok);
				case 4: return new CSQualIdent(tok);
				case 5: return new CSTypeRef(tok);
				case 8: return new CSBooleanLiteral(tok);
				// Several pairs share one class (9 and 10, 13 and 14, 66 and 70), so only Type can
				// tell them apart.
				case 9:
				case 10: return new CSIntegerLiteral(tok);
				case 11: return new CSRealLiteral(tok);
				case 12: return new CSCharLiteral(tok);
				case 13:
				case 14: return new CSStringLiteral(tok);
				case 15: return new CSNullLiteral(tok);
				case 16: return new CSArrayInitExpr(tok);
				case 22: return new CSObjectCreateExpr(tok);
				case 23:
				// Here a raw number and a named constant share a branch; the same happens below
				// for the indexer.
				case CSharpTokenTypes.TYPE: return new CSArrayCreateExpr(tok);
				case 24:
				case CSharpTokenTypes.CSharpLexer_LBRACK: return new CSIndexerExpr(tok);
				case 29: return new CSTypeOfExpr(tok);
				case 34: return new CSArrayRankExpr(tok);
				case 35: return new CSArgs(tok);
				case 37: return new CSStatements(tok);
				case 48: return new CSExpression(tok);
				case 63: return new CSNamespaceNode(tok);
				case 64: return new CSUsingNode(tok);
				case 65: return new CSTypes(tok);
				case 66:
				case 70: return new CSModifierAttributes(tok);
				case 67: return new CSClassNode(tok);
				case 68: return new CSBaseTypes(tok);
				case 69: return new CSMembers(tok);
				case 71: return new CSConstantNode(tok);
				case 72: return new CSFieldNode(tok);
				// 73 and 92 both become methods; in the same way, 77 and 93 become properties and
				// 80 and 91 become indexers.
				case 73:
				case 92: return new CSMethodNode(tok);
				case 74: return new CSDeclArgs(tok);
				case 77:
				case 93: return new CSPropertyNode(tok);
				case 78: return new CSAccessorNode(tok);
				case 79: return new CSEventNode(tok);
				case 80:
				case 91: return new CSIndexerNode(tok);
				case 82:
				case 83:
				// The three operator numbers, 82, 83 and 84, all share CSOperatorNode.
				case 84: return new CSOperatorNode(tok);
				case 85: return new CSConstructorNode(tok);
				case 87: return new CSDestructorNode(tok);
				case 88: return new CSStructNode(tok);
				case 89: return new CSInterfaceNode(tok);
				case 95: return new CSEnumNode(tok);
				case 96: return new CSEnumMemberNode(tok);
				case 97: return new CSDelegateNode(tok);
				case 99: return new CSCustomAttributes(tok);
				case 102: return new CSIdent(tok);
				case 175:
				case 176: return new CSArgDirection(tok);
				case 177: return new CSThisRefExpr(tok);
				case 178: return new CSBaseRefExpr(tok);
				case 223:
				case 224: return new CSOp(tok);
				case CSharpTokenTypes.ARG: return new CSArg(tok);
				case CSharpTokenTypes.CSharpLexer_DOT: return new CSMemberAccessExpr(tok);
				case CSharpTokenTypes.CSharpLexer_LPAREN: return new CSInvokeExpr(tok);
				case CSharpTokenTypes.POSTFIX_EXPR: return new CSPostfixExpr(tok);
				case CSharpTokenTypes.CUSTOM_ATTRIBUTE: return new CSCustomAttribute(tok);
				case CSharpTokenTypes.TYPE_DECL: return new CSDeclArg(tok);
				// Statement kinds come from CSharpParserTokenTypes.
				case CSharpParserTokenTypes.VARIABLE_DECL_STMT: return new CSVariableDeclStmt(tok);
				case CSharpParserTokenTypes.CONSTANT_DECL_STMT: return new CSConstantDeclStmt(tok);
				case CSharpParserTokenTypes.IF_STMT: return new CSIfStmt(tok);
				case CSharpParserTokenTypes.SWITCH_STMT: return new CSSwitchStmt(tok);
				case CSharpParserTokenTypes.ITERATION_STMT: return new CSIterationStmt(tok);
				case CSharpParserTokenTypes.ITERATION_FOREACH: return new CSForEachStmt(tok);
				case CSharpParserTokenTypes.LITERAL_goto: return new CSGotoStmt(tok);
				case CSharpParserTokenTypes.LITERAL_return: return new CSReturnStmt(tok);
				case CSharpParserTokenTypes.LITERAL_break: return new CSBreakStmt(tok);
				case CSharpParserTokenTypes.LITERAL_continue: return new CSContinueStmt(tok);
				case CSharpParserTokenTypes.CHECKED_STMT: return new CSCheckedStmt(tok);
				case CSharpParserTokenTypes.UNCHECKED_STMT: return new CSUncheckedStmt(tok);
				case CSharpParserTokenTypes.LOCK_STMT: return new CSLockStmt(tok);
				case CSharpParserTokenTypes.USING_STMT: return new CSUsingStmt(tok);
				case CSharpParserTokenTypes.TRY_FINALLY_STMT: return new CSTryCatchFinallyStmt(tok);
				case CSharpParserTokenTypes.LITERAL_throw: return new CSThrowStmt(tok);
				case CSharpParserTokenTypes.LABELED_STATEMENT: return new CSLabeledStmt(tok);
				case CSharpParserTokenTypes.EXPRESSION_STMT: return new CSExprStmt(tok);
				// Catch, finally, switch sections and for-loop parts come from MSILConstants.
				case MSILConstants.CATCH_CLAUSE: return new CSCatchClause(tok);
				case MSILConstants.LITERAL_finally: return new CSFinallyStmt(tok);
				case MSILConstants.SWITCH_SECTION: return new CSSwitchSection(tok);
				case MSILConstants.SWITCH_SECTIONS: return new CSSwitchSections(tok);
				case MSILConstants.INIT_STMT: return new CSInitStmt(tok);
				case MSILConstants.INC_STMT: return new CSIncStmt(tok);
				// These labels are unqualified, so they resolve to constants declared in CSAST or
				// its base classes.
				case ASSIGN_EXPR: return new CSAssignExpr(tok);
				case UNARY_EXPR: return new CSUnaryExpr(tok);
				case BINARY_EXPR: return new CSBinaryExpr(tok);
				case TERNARY_EXPR: return new CSTernaryExpr(tok);
				case CAST_EXPR: return new CSCastExpr(tok);
				case SUB_EXPR: return new CSSubExpr(tok);
				case CHECKED_EXPR: return new CSCheckedExpr(tok);
				case UNCHECKED_EXPR: return new CSUncheckedExpr(tok);
				case EXPRESSIONS: return new CSExpressions(tok);
				case TRY_BLOCK: return new CSTryStmt(tok);
				// Operator tokens get their own node classes, separate from the expressions that
				// contain them.
				case ASSIGN_OP: return new CSAssignOp(tok);
				case BINARY_OP: return new CSBinaryOp(tok);
				case UNARY_OP: return new CSUnaryOp(tok);
				case TERNARY_OP: return new CSTernaryOp(tok);
				// The fallback keeps names, keywords and punctuation walkable as plain CSAST
				// nodes.
				default: return new CSAST(tok);
			}
		}
	}
}
