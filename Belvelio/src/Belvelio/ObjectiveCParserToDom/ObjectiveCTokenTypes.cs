/*
 * Numbers the node kinds of the Objective-C tree that the walkers name but the parser's table does
 * not, in three classes whose ranges run on from each other: 230 to 284 for tree kinds, 285 to 309
 * for lexer-level kinds, and 310 to 318 for statement and declaration parts. Both derived classes
 * inherit ObjectiveCTokenTypes, so through either of them a walker reaches the parser's numbers,
 * the shared tree kinds and that class's own kinds by simple names. Among the constants here no
 * number is given twice, so a number names one kind whichever class it is read through.
 */
using GARVILIO.CSharp.Parse.ObjectiveC;

namespace Belvelio.ObjectiveCParserToDom
{
	/// <summary>
	/// Token types of the Objective-C tree the walkers read. The names the parser already numbers
	/// (ObjectiveCParserTokenTypes: TYPE, IDENT, COLON, OBJBLOCK, IMPORT, ...) keep the parser's
	/// numbers; the node kinds only the tree walkers name are numbered after them.
	/// </summary>
	public class ObjectiveCTokenTypes : ObjectiveCParserTokenTypes
	{
		/// <summary>
		/// Each constant is one more than the one before it, from 230 here to 284 at ASSIGN_ENUM; a
		/// new kind goes after ASSIGN_ENUM as 285 only if the other two classes move up by one.
		/// </summary>
		public const int All = 230;
		public const int ArgDeclModifierList = 231;
		public const int AtThis = 232;
		public const int CLASS = 233;
		public const int CLASS_EXTENDS = 234;
		public const int Catch = 235;
		public const int Comment = 236;
		public const int DECL = 237;
		public const int Default = 238;
		public const int ENUM = 239;
		public const int ENUM_DEFINITION = 240;
		public const int Expr = 241;
		public const int Finally = 242;
		public const int INDEXER = 243;
		public const int INTERFACE = 244;
		public const int Identifier = 245;
		public const int LITERAL_String = 246;
		public const int LITERAL_bool = 247;
		public const int LITERAL_byte = 248;
		public const int LITERAL_out = 249;
		public const int LITERAL_ref = 250;
		public const int LITERAL_sbyte = 251;
		public const int LITERAL_ushort = 252;
		public const int LoopStatement = 253;
		public const int METHOD = 254;
		public const int PrimaryExpressionQualIdent = 255;
		public const int QuestionMark = 256;
		public const int STRUCT = 257;
		public const int Specifier = 258;
		public const int String = 259;
		public const int SubStatement = 260;
		public const int TK_identifier = 261;
		public const int Type = 262;
		public const int UnaryExpression = 263;
		public const int UnaryExpression_Pre = 264;
		public const int VARIABLE = 265;
		public const int VARIABLE_PARAMETER = 266;
		public const int typeName = 267;
		public const int COMPOUND_STMT = 268;
		public const int PROPERTY_OBJC_ATTR = 269;
		public const int PROPERTY_OBJC_ATTR_LIST = 270;
		public const int OBJ_C_PROTOCOL_QUALIFIER = 271;
		public const int QUALIDENT = 272;
		public const int VARIABLE_DECL_STMT = 273;
		public const int LABELED_STMT = 274;
		public const int IF_STATEMENT = 275;
		public const int SWITCH_STMT = 276;
		public const int ITERATION_FOR_STMT = 277;
		public const int ITERATION_WHILE_STMT = 278;
		public const int ITERATION_DO_STMT = 279;
		public const int RETURN_STMT = 280;
		public const int BREAK_STMT = 281;
		public const int CONTINUE_STMT = 282;
		public const int TRY_CATCH_FINALLY_STMT = 283;
		/// <summary>
		/// ASSIGN_ENUM is the last of this class; ObjectiveCLexerTokenTypes starts at the next
		/// number, 285.
		/// </summary>
		public const int ASSIGN_ENUM = 284;
	}

	/// <summary>Token types of the lexer-level nodes (literals, names, keywords).</summary>
	public class ObjectiveCLexerTokenTypes : ObjectiveCTokenTypes
	{
		/// <summary>
		/// Continues at 285, one past ObjectiveCTokenTypes' last value, and runs without gaps to
		/// Typeof at 309.
		/// </summary>
		public const int Alignof = 285;
		public const int ArgList = 286;
		public const int Base = 287;
		public const int BoolValue = 288;
		public const int Char = 289;
		public const int Character = 290;
		public const int DoubleValue = 291;
		public const int False = 292;
		public const int FloatValue = 293;
		public const int Ident = 294;
		public const int Integer = 295;
		public const int LongString = 296;
		public const int MetabRealValue = 297;
		public const int MetalRealValue = 298;
		public const int MetaqRealValue = 299;
		public const int NULL = 300;
		public const int New = 301;
		public const int Nil = 302;
		public const int Offsetof = 303;
		public const int Sizeof = 304;
		public const int StringValue = 305;
		public const int This = 306;
		public const int True = 307;
		public const int Typealign = 308;
		/// <summary>
		/// Typeof, 309, is the last here; ObjectiveCObjectiveCTokenTypes starts at 310.
		/// </summary>
		public const int Typeof = 309;
	}

	/// <summary>Token types of the statement and declaration parts.</summary>
	public class ObjectiveCObjectiveCTokenTypes : ObjectiveCTokenTypes
	{
		/// <summary>
		/// Starts at 310, one past ObjectiveCLexerTokenTypes' last value, and runs without gaps to
		/// 318. It derives from ObjectiveCTokenTypes, not from the lexer class, so the lexer kinds
		/// cannot be reached through it.
		/// </summary>
		public const int OBJC__DECLARATOR = 310;
		public const int OBJC__EXPRESSION = 311;
		public const int OBJC__FOR_CONDITION = 312;
		public const int OBJC__FOR_INIT = 313;
		public const int OBJC__FOR_UPDATE = 314;
		public const int OBJC__MODIFIER_ATTRIBUTES = 315;
		public const int OBJC__STMT_LIST = 316;
		public const int OBJC__SWITCH_SECTION = 317;
		/// <summary>
		/// OBJC__VAR_TYPE, 318, is the highest number given in these three classes.
		/// </summary>
		public const int OBJC__VAR_TYPE = 318;
	}
}
