/*
 * Gives every token type of the JavaScript grammar a fixed integer code. These are compile-time
 * constants, so code built against them embeds the numbers, and changing a value means rebuilding
 * every user. The values have to match the lexer and parser that produce and test these types.
 * Grammar tokens run from 4 to 139 with no gaps, so a table indexed by token type needs 140
 * entries.
 */
namespace    GARVILIO.CSharp.Parse.Javascript
{
	public class JavascriptParserTokenTypes
	{
		/// <summary>
		/// EOF takes 1 and NULL_TREE_LOOKAHEAD takes 3, following ANTLR's reserved token types; 0
		/// and 2 are not given to any name here.
		/// </summary>
		public const int EOF = 1;
		public const int NULL_TREE_LOOKAHEAD = 3;
		/// <summary>
		/// Grammar-defined types start at 4, the first value ANTLR gives to user tokens. Each
		/// following entry is exactly one higher than the one before it.
		/// </summary>
		public const int EQUAL = 4;
		/// <summary>
		/// The entries from here to CTOR_DEF are named after tree constructs, such as calls,
		/// blocks, definitions and loop parts, rather than after source text.
		/// </summary>
		public const int METHOD_CALL = 5;
		public const int INDEX_OP = 6;
		public const int OBJBLOCK = 7;
		public const int EXPR = 8;
		public const int SLIST = 9;
		public const int BREAK = 10;
		public const int MODIFIERS = 11;
		public const int METHOD_DEF = 12;
		public const int PARAMETERS = 13;
		public const int PARAMETER_DEF = 14;
		public const int PUBLIC = 15;
		public const int PRIVATE = 16;
		public const int CLASS_DEF = 17;
		public const int EXTENDS_CLAUSE = 18;
		public const int IMPLEMENTS_CLAUSE = 19;
		public const int CASE_GROUP = 20;
		public const int ELIST = 21;
		public const int VARIABLE_DEF = 22;
		public const int ARRAY_DECLARATOR = 23;
		public const int OBJECT = 24;
		public const int PROPERTY_DEF = 25;
		public const int FINAL = 26;
		public const int RETURN = 27;
		public const int FOR_INIT = 28;
		public const int FOR_CONDITION = 29;
		public const int FOR_ITERATOR = 30;
		/// <summary>
		/// The compound assignments are split in two: PLUS_ASSIGN and MINUS_ASSIGN sit here, while
		/// the rest follow STAR_ASSIGN further down. Code that tests for an assignment therefore
		/// cannot use a single range check.
		/// </summary>
		public const int PLUS_ASSIGN = 31;
		public const int MINUS_ASSIGN = 32;
		public const int FOR_EACH_CLAUSE = 33;
		public const int THIS = 34;
		public const int ACCESSOR_DEF = 35;
		public const int TYPE_DEF = 36;
		public const int STRUCT_DEF = 37;
		public const int TYPE = 38;
		public const int OBJECT_DEF = 39;
		public const int ARRAY_INIT = 40;
		public const int CTOR_DEF = 41;
		public const int LINE_TERMINATOR = 42;
		public const int FUNCTION = 43;
		/// <summary>
		/// IDENT and the punctuation and keyword tokens that follow are numbered in the order they
		/// first appear after the tree-construct block.
		/// </summary>
		public const int IDENT = 44;
		public const int LPAREN = 45;
		public const int COMMA = 46;
		public const int RPAREN = 47;
		public const int LCURLY = 48;
		public const int RCURLY = 49;
		public const int VAR = 50;
		public const int CONST = 51;
		public const int SEMICOLON = 52;
		public const int ASSIGN = 53;
		public const int CONTINUE = 54;
		public const int IF = 55;
		public const int ELSE = 56;
		public const int FOR = 57;
		public const int IN = 58;
		public const int DO = 59;
		public const int WHILE = 60;
		public const int SWITCH = 61;
		public const int CASE = 62;
		public const int DEFAULT = 63;
		public const int COLON = 64;
		public const int STAR_ASSIGN = 65;
		public const int DIV_ASSIGN = 66;
		public const int MOD_ASSIGN = 67;
		public const int SL_ASSIGN = 68;
		public const int SR_ASSIGN = 69;
		public const int BSR_ASSIGN = 70;
		public const int BAND_ASSIGN = 71;
		public const int BXOR_ASSIGN = 72;
		public const int BOR_ASSIGN = 73;
		public const int THROW = 74;
		public const int TRY = 75;
		public const int CATCH = 76;
		public const int INSTANCEOF = 77;
		public const int FINALLY = 78;
		public const int WITH = 79;
		public const int QUESTION = 80;
		public const int LOR = 81;
		public const int LAND = 82;
		public const int BOR = 83;
		public const int BXOR = 84;
		public const int BAND = 85;
		public const int NOT_EQUAL = 86;
		public const int LE = 87;
		public const int GE = 88;
		/// <summary>
		/// The less-than token is named LTT, not LT; code must use this exact name.
		/// </summary>
		public const int LTT = 89;
		public const int GT = 90;
		public const int SL = 91;
		public const int SR = 92;
		public const int BSR = 93;
		public const int PLUS = 94;
		public const int MINUS = 95;
		public const int STAR = 96;
		public const int DIV = 97;
		public const int MOD = 98;
		/// <summary>
		/// Names with the LITERAL_ prefix keep the keyword's lower-case spelling, as ANTLR does for
		/// literal keywords; VOID between them uses the plain form.
		/// </summary>
		public const int LITERAL_delete = 99;
		public const int VOID = 100;
		public const int LITERAL_typeof = 101;
		/// <summary>
		/// Postfix and prefix operators, NEG and LNOT sit between 102 and 105, ahead of the literal
		/// value tokens from 106 on.
		/// </summary>
		public const int POST_INC = 102;
		public const int POST_DEC = 103;
		public const int NEG = 104;
		public const int LNOT = 105;
		public const int BOOLEAN = 106;
		public const int LBRACK = 107;
		public const int RBRACK = 108;
		public const int STRING_LITERAL = 109;
		public const int NUM_INT = 110;
		public const int NULL = 111;
		public const int UNDEFINED = 112;
		public const int TRUE = 113;
		public const int FALSE = 114;
		public const int NUM_FLOAT = 115;
		public const int NUM_LONG = 116;
		public const int NUM_DOUBLE = 117;
		public const int NAN = 118;
		public const int REGEX = 119;
		public const int NEW = 120;
		public const int DOT = 121;
		public const int INC = 122;
		public const int DEC = 123;
		public const int UNARY_PLUS = 124;
		public const int UNARY_MINUS = 125;
		/// <summary>
		/// From here on the names are in mixed case and cover pieces of identifiers, escapes,
		/// digits and number suffixes. They are numbered straight after the parser tokens, so they
		/// share the same range.
		/// </summary>
		public const int IdentifierStart = 126;
		public const int UnicodeEscapeSequence = 127;
		public const int HexDigit = 128;
		public const int DecimalDigit = 129;
		public const int IdentifierPart = 130;
		public const int EscapeSequence = 131;
		public const int EXPONENT = 132;
		public const int FLOAT_SUFFIX = 133;
		public const int HEX_DIGIT = 134;
		public const int UnicodeLetter = 135;
		public const int UnicodeDigit = 136;
		public const int UnicodeConnectorPunctuation = 137;
		/// <summary>
		/// WS and SL_COMMENT are the highest values; a new type added after them would take 140.
		/// </summary>
		public const int WS = 138;
		public const int SL_COMMENT = 139;
    }
}
