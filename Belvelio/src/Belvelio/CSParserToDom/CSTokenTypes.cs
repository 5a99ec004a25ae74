namespace Belvelio.CSParserToDom
{
	// The token types of the C#-shaped parse tree. The grammar that numbered them is not in the tree: the numbers the
	// walkers compare with literally (CSMembers, CSPrimaryExpression, CSTypeNode, ...) are kept, every name that stands
	// for one of those nodes takes that number, and the remaining names get numbers of their own from 300 up.
	// CSAST.Factory picks the node class by these numbers.

	/// <summary>Token types named by the expression and declaration walkers.</summary>
	public static class CSharpTokenTypes
	{
		public const int QUALIFIED_IDENT = 4;
		public const int ARRAY_INIT = 16;
		public const int EXPR_LIST = 35;
		public const int EXPR = 48;
		public const int IDENT = 102;
		public const int TYPE = 300;
		public const int ARG = 301;
		public const int COMMA = 302;
		public const int CSharpLexer_COMMA = 302;
		public const int CSharpLexer_DOT = 303;
		public const int CSharpLexer_LBRACK = 304;
		public const int CSharpLexer_LPAREN = 305;
		public const int POSTFIX_EXPR = 306;
		public const int CUSTOM_ATTRIBUTE = 307;
		public const int CUSTOM_ATTRIBUTE_SPEC = 308;
		public const int ELLIPSIS = 309;
		public const int TYPE_DECL = 310;
		public const int SYMBOL_INCREMENT = 311;
		public const int SYMBOL_DECREMENT = 312;
	}

	/// <summary>Token types named by the statement walkers.</summary>
	public static class CSharpParserTokenTypes
	{
		public const int TYPE_REF = 5;
		public const int STATEMENT_BLOCK = 37;
		public const int EXPRESSION = 48;
		public const int IDENTIFIER = 102;
		public const int POST_INC = 313;
		public const int POST_DEC = 314;
		public const int VARIABLE_DECL_STMT = 320;
		public const int CONSTANT_DECL_STMT = 321;
		public const int IF_STMT = 322;
		public const int SWITCH_STMT = 323;
		public const int ITERATION_STMT = 324;
		public const int ITERATION_FOREACH = 325;
		public const int LITERAL_goto = 326;
		public const int LITERAL_return = 327;
		public const int LITERAL_break = 328;
		public const int LITERAL_continue = 329;
		public const int CHECKED_STMT = 330;
		public const int UNCHECKED_STMT = 331;
		public const int LOCK_STMT = 332;
		public const int USING_STMT = 333;
		public const int TRY_FINALLY_STMT = 334;
		public const int LITERAL_throw = 335;
		public const int LABELED_STATEMENT = 336;
		public const int LITERAL_else = 337;
		public const int EXPRESSION_STMT = 338;
	}

	/// <summary>Token types named by the jump, selection and exception-handling walkers.</summary>
	public static class MSILConstants
	{
		public const int TypeExpr = 5;
		public const int STATEMENTS = 37;
		public const int conditional_expression = 48;
		public const int identifier = 102;
		public const int CATCH_CLAUSE = 340;
		public const int LITERAL_catch = 341;
		public const int LITERAL_finally = 342;
		public const int DEFAULT = 343;
		public const int LITERAL_default = 344;
		public const int SWITCH_LABEL = 345;
		public const int SWITCH_SECTION = 346;
		public const int SWITCH_SECTIONS = 347;
		public const int INIT_STMT = 348;
		public const int INC_STMT = 349;
		public const int VariableDeclarator = 350;
	}

	public partial class CSAST
	{
		// Token types the node classes name without a holder.
		public const int COMMENT_TEXT = 0;
		public const int TYPE_TOK = 5;
		public const int STATEMENTS = 37;
		public const int ATTRIBUTE_TOK = 99;
		public const int LITERAL_ID = 102;
		public const int ID = 102;
		public const int POSTFIXPLUSPLUS = 313;
		public const int POSTFIXMINUSMINUS = 314;
		public const int COLON = 315;
		public const int LITERAL_catch_1 = 351;
		public const int LITERAL_string = 360;
		public const int LITERAL_int = 361;
		public const int LITERAL_bool = 362;
		public const int LITERAL_char = 363;
		public const int LITERAL_byte = 364;
		public const int LITERAL_object = 365;
		public const int ARRAY_DECLARATOR = 366;
		public const int LITERAL_params = 367;
		public const int LITERAL_ref = 368;
		public const int LITERAL_out = 369;
		public const int LITERAL_short = 370;
		public const int LITERAL_long = 371;

		// Node kinds no walker names: expressions the factory wraps in their own classes.
		public const int ASSIGN_EXPR = 380;
		public const int UNARY_EXPR = 381;
		public const int BINARY_EXPR = 382;
		public const int TERNARY_EXPR = 383;
		public const int CAST_EXPR = 384;
		public const int SUB_EXPR = 385;
		public const int CHECKED_EXPR = 386;
		public const int UNCHECKED_EXPR = 387;
		public const int EXPRESSIONS = 388;
		public const int TRY_BLOCK = 389;
		public const int ASSIGN_OP = 390;
		public const int BINARY_OP = 391;
		public const int UNARY_OP = 392;
		public const int TERNARY_OP = 393;
	}
}
