/*
 * Maps each VB parse-tree node to the wrapper class that turns it into DOM graphs. getFirstChild
 * and getNextSibling route every child through Factory, so the class chosen here decides how the
 * walkers treat that node. A null node yields null, and any token type not listed falls back to a
 * plain VBAST.
 */
namespace Belvelio.VBParserToDom
{
	public partial class VBAST
	{
		/// <summary>
		/// Wraps a parse-tree node in the node class of its token type (see VBTokenTypes.cs); a token the walkers
		/// only read (names, keywords, punctuation, initialiser and attribute-target wrappers) becomes a plain VBAST.
		/// </summary>
		public VBAST Factory(antlr.BaseAST tok)
		{
			if (tok == null)
				return null;
			// Some case groups mix raw type numbers with named constants, and every label in a
			// group yields the same class. A new token type belongs in the group of the class that
			// should read it.
			switch (tok.Type)
			{
				case INVOKE: return new VBInvokeExpr(tok);
				case MEMBER_ACCESS: return new VBMemberAccessExpr(tok);
				case MEMBERS: return new VBMembers(tok);
				// Loop conditions of For statements are wrapped as plain expressions, like EXPR
				// nodes.
				case VBTokenTypes.EXPR:
				case VBStmtTokenTypes.FOR_CONDITION: return new VBExpression(tok);
				case VBTokenTypes.STATEMENTS: return new VBStatements(tok);
				case MODIFIERS: return new VBModifierAttributes(tok);
				case VBTokenTypes.COMMENT: return new VBCommentNode(tok);
				case DECL_ARG: return new VBDeclArg(tok);
				// EXTENDS_CLAUSE and IMPLEMENTS_CLAUSE both yield VBBaseTypes, so base classes and
				// implemented interfaces are read by the same code.
				case EXTENDS_CLAUSE:
				case IMPLEMENTS_CLAUSE: return new VBBaseTypes(tok);
				case ARGS: return new VBArgs(tok);
				case ARRAY_RANK: return new VBArrayRankExpr(tok);
				// The init and iterator parts of a For header become statement nodes, read as an
				// init statement and an increment statement.
				case VBStmtTokenTypes.FOR_INIT: return new VBInitStmt(tok);
				case VBStmtTokenTypes.FOR_ITERATOR: return new VBIncStmt(tok);
				case ME: return new VBThisRefExpr(tok);
				case MYBASE: return new VBBaseRefExpr(tok);
				case 78:
				case NUM_INT:
				case 214:
				case 215: return new VBIntegerLiteral(tok);
				case 82:
				case NUM_REAL: return new VBRealLiteral(tok);
				case CHAR_LITERAL: return new VBCharLiteral(tok);
				case VBLexerTokenTypes.FullName: return new VBQualIdent(tok);
				case VBTokenTypes.IDENT:
				case 88: return new VBIdent(tok);
				case 61:
				case 80:
				case 83:
				case 84:
				case 89: return new VBBuiltInType(tok);
				case 87:
				case STRING_LITERAL: return new VBStringLiteral(tok);
				case VBLexerTokenTypes.TypeRef: return new VBTypeRef(tok);
				case NEW:
					{
						// New T(n) {..} has an array rank after the type; anything else creates an object.
						antlr.collections.AST c = tok.getFirstChild();
						// Only the second child is checked. When the first child has a sibling of
						// type ARRAY_RANK, the array class is chosen; a lone type child, or any
						// other second child, gives VBObjectCreateExpr.
						if (c != null && c.getNextSibling() != null && c.getNextSibling().Type == ARRAY_RANK)
							return new VBArrayCreateExpr(tok);
						return new VBObjectCreateExpr(tok);
					}
				case ATTRIBUTES: return new VBCustomAttributes(tok);
				case ATTRIBUTE: return new VBCustomAttribute(tok);
				case 79:
				case TRUE:
				case FALSE: return new VBBooleanLiteral(tok);
				case NOTHING: return new VBNullLiteral(tok);

				// Each statement kind has its own class; a statement type missing here falls to
				// the default and is read only as a plain node.
				case VBTokenTypes.VAR_DECL: return new VBVariableDeclStmt(tok);
				case VBTokenTypes.CONST_DECL: return new VBConstantDeclStmt(tok);
				case VBTokenTypes.IF_STMT: return new VBIfStmt(tok);
				case VBTokenTypes.SWITCH_STMT: return new VBSwitchStmt(tok);
				case VBTokenTypes.SWITCH_SECTION: return new VBSwitchSection(tok);
				case VBTokenTypes.FOR_STMT: return new VBIterationForStmt(tok);
				case VBTokenTypes.WHILE_STMT: return new VBIterationWhileStmt(tok);
				case VBTokenTypes.DO_STMT: return new VBIterationDoStmt(tok);
				case VBTokenTypes.FOREACH_STMT: return new VBForEachStmt(tok);
				case VBTokenTypes.GOTO_STMT: return new VBGotoStmt(tok);
				case VBTokenTypes.RETURN_STMT: return new VBReturnStmt(tok);
				case VBTokenTypes.BREAK_STMT: return new VBBreakStmt(tok);
				case VBTokenTypes.USING_STMT: return new VBUsingStmt(tok);
				case CONTINUE_STMT: return new VBContinueStmt(tok);
				case THROW_STMT: return new VBThrowStmt(tok);
				case TRY_STMT: return new VBTryCatchFinallyStmt(tok);
				case CATCH_CLAUSE: return new VBCatchClause(tok);
				case FINALLY_CLAUSE: return new VBFinallyStmt(tok);
				case LABELED_STMT: return new VBLabeledStmt(tok);
				case LOCK_STMT: return new VBLockStmt(tok);
				case EXPR_STMT: return new VBExprStmt(tok);

				case ASSIGN_EXPR: return new VBAssignExpr(tok);
				case UNARY_EXPR: return new VBUnaryExpr(tok);
				case BINARY_EXPR: return new VBBinaryExpr(tok);
				case TERNARY_EXPR: return new VBTernaryExpr(tok);
				case CAST_EXPR: return new VBCastExpr(tok);
				case SUB_EXPR: return new VBSubExpr(tok);
				case POSTFIX_EXPR: return new VBPostfixExpr(tok);
				case INDEXER_EXPR: return new VBIndexerExpr(tok);
				case TYPEOF_EXPR: return new VBTypeOfExpr(tok);
				case ARRAY_INIT: return new VBArrayInitExpr(tok);

				// Declarations such as namespaces, imports, types and their members each get the
				// class that builds that declaration's graph.
				case NAMESPACE: return new VBNamespaceNode(tok);
				case IMPORTS: return new VBUsingNode(tok);
				case VBLexerTokenTypes.CLASS: return new VBClassNode(tok);
				case VBLexerTokenTypes.STRUCT: return new VBStructNode(tok);
				case INTERFACE: return new VBInterfaceNode(tok);
				case ENUM: return new VBEnumNode(tok);
				case DELEGATE: return new VBDelegateNode(tok);
				case VBLexerTokenTypes.METHOD: return new VBMethodNode(tok);
				case VBLexerTokenTypes.VARIABLE: return new VBFieldNode(tok);
				case CONSTANT: return new VBConstantNode(tok);
				case VBLexerTokenTypes.PROPERTY_DEF: return new VBPropertyNode(tok);
				case VBLexerTokenTypes.ACCESSOR_DEF: return new VBAccessorNode(tok);
				case VBLexerTokenTypes.INDEX: return new VBIndexerNode(tok);
				case EVENT: return new VBEventNode(tok);
				case OPERATOR: return new VBOperatorNode(tok);
				case DESTRUCTOR: return new VBDestructorNode(tok);
				case CONSTRUCTOR: return new VBConstructorNode(tok);
				case ENUM_MEMBER: return new VBEnumMemberNode(tok);
				// The three argument-list kinds share VBDeclArgs, so method, property and accessor
				// parameters are parsed alike.
				case VBLexerTokenTypes.DeclArgs:
				case VBLexerTokenTypes.PropertyDeclArgs:
				case VBLexerTokenTypes.AccessorDeclArgs: return new VBDeclArgs(tok);
				// Falling back instead of throwing keeps unknown token types walkable, since their
				// children still come through Factory.
				default: return new VBAST(tok);
			}
		}
	}
}
