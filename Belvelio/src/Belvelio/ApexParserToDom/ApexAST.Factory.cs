/*
 * Wraps raw ANTLR tree nodes in typed Apex node objects by switching on each node's token type.
 * Factory is where that mapping happens, and getFirstChild and getNextSibling both pass their raw
 * result through it, so walking the tree yields typed wrappers or null. Only the EXPR, FOR and
 * VARIABLE_DEF cases look at child nodes before choosing a type; every other case decides from the
 * token type alone. Token types with no case fall back to the base ApexAST wrapper. Navigation
 * reads the wrapped node from the _tok field.
 */
using System;
using System.Runtime.CompilerServices;

using antlr;
using antlr.collections;
using Belvelio.ParserToDom;

namespace Belvelio.ApexParserToDom
{
	public partial class ApexAST : IAST
	{
		// The Factory method accepts an AST token and returns a node
		// of appropriate type from the Apex AST node hierarchy based
		// on the token type.
		//
		// If no specialized node type exists for the token type,
		// the base ApexAST type is returned.
		//
		[MethodImpl(MethodImplOptions.NoInlining)]
        public ApexAST Factory( antlr.BaseAST tok )
		{
            // A null input returns null, so getFirstChild and getNextSibling report a missing
            // child or sibling as null without a separate check.
            if( tok == null ) return null;
			switch( tok.Type )
			{
				// Both postfix token forms share one wrapper type.
				case ApexLexer.POSTFIX_EXPR : case ApexLexer.NEW_POSTFIX_EXPR: return new ApexPostfixExpr( tok );
				case ApexLexer.INDEX_OP		: return new ApexIndexerExpr( tok );
				// The second child decides the node type. For children (type, ARRAY) the result is
				// ApexArrayCreateExpr. With fewer than two children, or any other second child,
				// the result is ApexObjectCreateExpr.
				case ApexLexer.EXPR :
				{
					// Workaround since array cannot be type id in grammar.
					antlr.BaseAST child = (antlr.BaseAST)tok.getFirstChild();
					if (child != null) 
					{
						child = (antlr.BaseAST)child.getNextSibling();
						if (child != null)
						{
							if (child.Type == ApexLexer.ARRAY) return new ApexArrayCreateExpr( tok );
						}
					}
					return new ApexObjectCreateExpr( tok );
				}
				// ID and IDENT are distinct token types: ID becomes ApexQualIdent here, while
				// IDENT becomes ApexIdent further down.
				case ApexLexer.ID  /* IDENT */: 
				{
					return new ApexQualIdent( tok );
				}
				// The generic BOOL token and both keyword literals map to the same literal type.
				case ApexLexer.BOOL	: case ApexLexer.TRUE : case ApexLexer.FALSE :
				{
					return new ApexBooleanLiteral( tok );
				}
				case ApexLexer.INT		: 
				{
					return new ApexIntegerLiteral( tok );
				}
				case ApexLexer.REAL		: case ApexLexer.DOUBLE :
				{
					return new ApexRealLiteral( tok );
				}
				case ApexLexer.STRING	: case ApexLexer.CHAR_LITERAL :
				{
					return new ApexStringLiteral( tok );
				}
				case ApexLexer.NULL	: 
				{
					return new ApexNullLiteral( tok );
				}
				case ApexLexer.EXPRESSION		:
				{
					return new ApexExpression( tok );
				}
				// Plain assignment and every compound assignment operator share ApexAssignExpr, so
				// the wrapper must read the operator from the token itself.
				case	ApexLexer.ASSIGN 			: case ApexLexer.BNOT_ASSIGN :
				case	ApexLexer.XOR_ASSIGN 		: case ApexLexer.BOR_ASSIGN :
				case	ApexLexer.BAND_ASSIGN 		:
				case	ApexLexer.SR_ASSIGN			: case ApexLexer.SL_ASSIGN :
				case	ApexLexer.PLUS_ASSIGN 		: case ApexLexer.MINUS_ASSIGN :
				case	ApexLexer.STAR_ASSIGN 		: case ApexLexer.DIV_ASSIGN :
				case	ApexLexer.MOD_ASSIGN  		: 
					{
						return new ApexAssignExpr( tok );
					}
				// Arithmetic, shift, comparison, bitwise and logical operators, plus INSTANCEOF
				// and EXACT_EQUAL, all share ApexBinaryExpr.
				case	ApexLexer.PLUS 				: case ApexLexer.MINUS :
				case	ApexLexer.REM 				: case ApexLexer.DIV :
				case	ApexLexer.STAR 				: case ApexLexer.SR :
				case	ApexLexer.SL 				: case ApexLexer.GE :
				case	ApexLexer.GT 				: case ApexLexer.LE :
				case	ApexLexer.LT 				: case ApexLexer.NOT_EQUAL :
				case	ApexLexer.IS_EQUAL			: case ApexLexer.BAND :
				case	ApexLexer.BOR				: case ApexLexer.XOR :
				case	ApexLexer.LOGICAL_OR			: case ApexLexer.LOGICAL_AND :
				case	ApexLexer.INSTANCEOF		: case ApexLexer.BSR :
				case	ApexLexer.EXACT_EQUAL		:
				{
					return new ApexBinaryExpr( tok );
				}
				case	ApexLexer.QUESTION			: return new ApexTernaryExpr( tok );
				// INC and DEC land here with the other unary operators, apart from the
				// POSTFIX_EXPR case above.
				case	ApexLexer.INC 				: case ApexLexer.DEC :
				case	ApexLexer.BNOT 				: case ApexLexer.LNOT :
				case	ApexLexer.UNARY_PLUS 		: case ApexLexer.UNARY_MINUS :
				{
					return new ApexUnaryExpr( tok );
				}
				case	ApexLexer.TYPECAST				:	return new ApexCastExpr( tok );
				// A bare ARRAY token also maps directly to array creation, apart from the EXPR
				// check above.
				case	ApexLexer.ARRAY					: return new ApexArrayCreateExpr( tok );
				case	ApexLexer.INVOKE				: return new ApexInvokeExpr( tok );
				case	ApexLexer.ARGLIST			: return new ApexArgs( tok );
				case	ApexLexer.SLIST				: return new ApexStatements( tok );
				case	ApexLexer.LABELED_STAT		: return new ApexLabeledStmt( tok );
				case	ApexLexer.EXPR_STMT			: return new ApexExprStmt( tok );
				case	ApexLexer.IF				: return new ApexIfStmt( tok );
				case	ApexLexer.SWITCH			: return new ApexSwitchStmt( tok );
				case	ApexLexer.ARRAY_INIT		: return new ApexArrayInitExpr( tok );
				case	ApexLexer.SYNC				: return new ApexLockStmt( tok );
					
				// A FOR whose first child is FOR_EACH becomes a foreach statement. Any other FOR,
				// including one with no children, becomes a counting for loop.
				case ApexLexer.FOR :
					{
						antlr.BaseAST child = (antlr.BaseAST)tok.getFirstChild();
						if (child != null && child.Type == ApexLexer.FOR_EACH)
						{
							return new ApexForEachStmt( tok );
						}
						return new ApexIterationForStmt( tok );
					}
				case	ApexLexer.WHILE				: return new ApexIterationWhileStmt( tok );
				case	ApexLexer.DO				: return new ApexIterationDoStmt( tok );
				case	ApexLexer.THROW				: return new ApexThrowStmt( tok );
				case	ApexLexer.RETURN			: return new ApexReturnStmt( tok );
				case	ApexLexer.TRY				: return new ApexTryCatchFinallyStmt( tok );
				case	ApexLexer.CATCH				: return new ApexCatchClause( tok );
				case ApexLexer.PACKAGE_DEF			: return new ApexNamespaceNode( tok );
				case ApexLexer.IMPORT				: return new ApexUsingNode( tok );
				// This case and INTERFACE_EXTENDS_CLAUSE both produce ApexBaseTypes.
				case ApexLexer.EXTENDS_CLAUSE :
					{
						return new ApexBaseTypes( tok );
					}
				case ApexLexer.CLASS_DEF			: return new ApexClassNode( tok );
				case ApexLexer.INTERFACE_EXTENDS_CLAUSE :
					{
						return new ApexBaseTypes( tok );
					}
				case ApexLexer.OBJBLOCK			: return new ApexMembers( tok );
				// The same VARIABLE_DEF token is split by its modifiers. A FINAL modifier gives a
				// constant declaration; anything else gives a field.
				case ApexLexer.VARIABLE_DEF		: 
				{
					if (IsFinal(tok)) 
					{
						return new ApexConstantDeclStmt(tok);
					}
					return new ApexFieldNode( tok );
				}
				case ApexLexer.METHOD_DEF			: return new ApexMethodNode( tok );
				case ApexLexer.PARAMETERS			: return new ApexDeclArgs( tok );
				case ApexLexer.PARAMETER_DEF		: return new ApexDeclArg( tok );
				case ApexLexer.PROPERTY_DEF		:
					{
						return new ApexPropertyNode( tok );
					}
				// Constructors and static initializer blocks share one node type.
				case ApexLexer.CTOR_DEF				: case ApexLexer.STATIC_INIT : return new ApexConstructorNode( tok );
				case ApexLexer.INTERFACE_DEF		: return new ApexInterfaceNode( tok );
				case ApexLexer.ENUM_DEF				: return new ApexEnumNode( tok );
				case ApexLexer.ENUM_CONSTANT_DEF	: return new ApexEnumMemberNode( tok );
				case ApexLexer.IDENT			: 
				{
					return new ApexIdent( tok );
				}
				case ApexLexer.TYPE				: 
				{
					return new ApexTypeRef( tok );
				}
				case ApexLexer.MODIFIERS  : 
				{
					return new ApexModifierAttributes( tok );
				}
				case ApexLexer.ANNOTATIONS  : 
					{
						return new ApexCustomAttributes( tok );
					}
				case ApexLexer.THIS :
					{
						return new ApexThisRefExpr(tok);
					}
				case ApexLexer.SUPER :
					{
						return new ApexBaseRefExpr(tok);
					}
				// Several type-shaped tokens share ApexTypeRef, as do TYPE above and the
				// collection types below.
				case ApexLexer.ARRAY_DECLARATOR : case ApexLexer.TYPE_PARAMETERS : case ApexLexer.TYPE_ARGUMENTS : 
				case ApexLexer.TYPE_ARGUMENT : 	
				{
					return new ApexTypeRef(tok);
				}
				// A FOR_EACH node reached directly, not through its FOR parent, is also wrapped as
				// a foreach statement.
				case ApexLexer.FOR_EACH : {
					return new ApexForEachStmt( tok );
				}
				case ApexLexer.BREAK : {
					return new ApexBreakStmt( tok );
				}
				case ApexLexer.CONTINUE : {
					return new ApexContinueStmt( tok );
				}
				case ApexLexer.ANNOTATION :
				{
					return new ApexCustomAttribute(tok);
				}
				case ApexLexer.INITIAL :
				{
					return new ApexInitStmt(tok);
				}
				case ApexLexer.ATTRIBVALUE :
				{
					return new ApexIncStmt(tok);
				}
				// This decimal token shares ApexRealLiteral with REAL and DOUBLE.
				case ApexLexer.FLOATING_POINT_DECIMAL :
				{
					return new ApexRealLiteral(tok);
				}
				// AUTO_PROPERTY is grouped with the generic and collection type tokens and becomes
				// a type reference.
				case ApexLexer.AUTO_PROPERTY :
				case ApexLexer.GENERIC_TYPE : case ApexLexer.LIST_TYPE : case ApexLexer.SET_TYPE : case ApexLexer.MAP_TYPE :
				{
					return new ApexTypeRef(tok);
				}
				case ApexLexer.UNARY_QUAL :
				{
					return new ApexMemberAccessExpr(tok);
				}
				case ApexLexer.TRIGGER_DEF :
				{
					return new ApexTriggerNode(tok);
				}
				// All six DML statement tokens share ApexDMLNode, so the wrapper must tell them
				// apart by token type.
				case ApexLexer.INSERT_STMT :
				case ApexLexer.UPDATE_STMT : case ApexLexer.DELETE_STMT : case ApexLexer.UNDELETE_STMT : case ApexLexer.UPSERT_STMT : case ApexLexer.MERGE_STMT :
				{
					return new ApexDMLNode(tok);
				}
				case ApexLexer.SOQL_EXPR : {
					return new ApexSQLExpr(tok);
				}
				// Token types without a case get the base wrapper, so the result is never null for
				// a non-null input.
				default 						: return new ApexAST( tok );
			}  // end of switch
		} // end of factory

		/// <summary>
		/// Each call creates a new wrapper through Factory, so repeated calls on the same node
		/// return distinct objects for the same underlying child.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
        public ApexAST getFirstChild () {
			return Factory((antlr.BaseAST) _tok.getFirstChild());
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
        public ApexAST getNextSibling () {
			return Factory((antlr.BaseAST) _tok.getNextSibling());
		}
		/// <summary>
		/// The child count comes straight from the wrapped node and creates no wrappers.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
        public int getNumberOfChildren() {
			return _tok.getNumberOfChildren();
		}
		/// <summary>
		/// Only the first child is checked, and it must be MODIFIERS. For example, if MODIFIERS has
		/// the children PUBLIC, STATIC and FINAL, the loop reaches FINAL and returns true. If the
		/// first child is anything other than MODIFIERS, the result is false.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
        private bool IsFinal(antlr.BaseAST tok) 
		{
			if (tok != null && tok.getFirstChild() != null && tok.getFirstChild().Type == ApexLexer.MODIFIERS) 
			{
				for (antlr.BaseAST child = (antlr.BaseAST)tok.getFirstChild().getFirstChild();child != null; child = (antlr.BaseAST)child.getNextSibling()) 
				{
					if (child.Type == ApexLexer.FINAL) return true;
				}
			}
			return false;
		}
	}
}
