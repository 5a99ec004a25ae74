namespace Belvelio.VBParserToDom
{
	// The token types of the VB parse tree. The grammar that numbered them is not in the repository: the numbers the
	// walkers compare with literally (VBExpressionAndTypeRefNodes, VBPostfixAttributeAndOpNodes, VBPrimaryLiteralAndPostfixNodes,
	// VBCompileUnitAndTypeNodes, VBStmtTokenTypes in VBLoopJumpAndTryStmts.cs) are kept, every name that stands for one of those nodes takes that number, and the other
	// names get numbers of their own from 300 up. VBAST.Factory picks the node class by these numbers.

	/// <summary>Token types named by the statement walkers.</summary>
	public static class VBTokenTypes
	{
		public const int EXPR = 8;
		public const int STATEMENTS = 9;
		public const int COMMENT = 12;
		public const int IDENT = 54;
		/// <summary>The declared type of a Dim statement (VBVariableDeclStmt reads it as a type reference).</summary>
		public const int USING_DECL = 70;
		public const int VAR_DECL = 300;
		public const int CONST_DECL = 301;
		public const int IF_STMT = 302;
		public const int SWITCH_STMT = 303;
		public const int FOR_STMT = 304;
		public const int WHILE_STMT = 305;
		public const int DO_STMT = 306;
		public const int FOREACH_STMT = 307;
		public const int GOTO_STMT = 308;
		public const int RETURN_STMT = 309;
		public const int BREAK_STMT = 310;
		public const int USING_STMT = 311;
		public const int SWITCH_SECTION = 312;
		public const int SWITCH_SECTION_CASE = 313;
		public const int SWITCH_SECTION_DEFAULT = 314;
	}

	/// <summary>Token types named by the member walkers.</summary>
	public static class VBLexerTokenTypes
	{
		public const int Statements = 9;
		public const int FullName = 53;
		public const int Name = 54;
		public const int TypeRef = 70;
		public const int METHOD = 320;
		public const int VARIABLE = 321;
		public const int PROPERTY_DEF = 322;
		public const int ACCESSOR_DEF = 323;
		public const int INDEX = 324;
		public const int CLASS = 325;
		public const int STRUCT = 326;
		public const int DeclArgs = 327;
		public const int PropertyDeclArgs = 328;
		public const int AccessorDeclArgs = 329;
		public const int DECREMENT = 330;
	}

	public partial class VBAST
	{
		// Node kinds no walker names by a constant.
		public const int INVOKE = 5;
		public const int MEMBER_ACCESS = 6;
		public const int MEMBERS = 7;
		public const int MODIFIERS = 11;
		public const int DECL_ARG = 14;
		public const int EXTENDS_CLAUSE = 20;
		public const int IMPLEMENTS_CLAUSE = 21;
		public const int ARGS = 25;
		public const int ARRAY_RANK = 27;
		public const int ME = 37;
		public const int MYBASE = 38;
		public const int NUM_INT = 48;
		public const int NUM_REAL = 49;
		public const int CHAR_LITERAL = 50;
		public const int STRING_LITERAL = 63;
		public const int NEW = 76;
		public const int ATTRIBUTES = 100;
		public const int ATTRIBUTE = 101;
		public const int TRUE = 198;
		public const int FALSE = 199;
		public const int NOTHING = 201;
		public const int CONTINUE_STMT = 350;
		public const int THROW_STMT = 351;
		public const int TRY_STMT = 352;
		public const int CATCH_CLAUSE = 353;
		public const int FINALLY_CLAUSE = 354;
		public const int LABELED_STMT = 355;
		public const int LOCK_STMT = 356;
		public const int EXPR_STMT = 357;
		public const int ASSIGN_EXPR = 360;
		public const int UNARY_EXPR = 361;
		public const int BINARY_EXPR = 362;
		public const int TERNARY_EXPR = 363;
		public const int CAST_EXPR = 364;
		public const int SUB_EXPR = 365;
		public const int POSTFIX_EXPR = 366;
		public const int INDEXER_EXPR = 367;
		public const int TYPEOF_EXPR = 368;
		public const int ARRAY_INIT = 369;
		public const int NAMESPACE = 370;
		public const int IMPORTS = 371;
		public const int INTERFACE = 372;
		public const int ENUM = 373;
		public const int DELEGATE = 374;
		public const int EVENT = 375;
		public const int OPERATOR = 376;
		public const int DESTRUCTOR = 377;
		public const int CONSTRUCTOR = 378;
		public const int ENUM_MEMBER = 379;
		public const int CONSTANT = 380;
	}
}
