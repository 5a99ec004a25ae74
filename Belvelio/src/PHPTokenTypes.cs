/*
 * Integer token-type codes for the PHP lexer and parser, so that code can compare a token's type
 * against a name rather than a bare number. Each field is a public const int, so no instance is
 * ever needed and references read as PHPTokenTypes.Name. EOF takes 1 and NULL_TREE_LOOKAHEAD takes
 * 3, and the remaining names run without gaps from 4 to 165. Every value is distinct, which a
 * switch over token types relies on, because duplicate case labels would not compile.
 */
using antlr;

public class PHPTokenTypes {
	/// <summary>
	/// The value 2 is skipped, so no name here maps to it.
	/// </summary>
	public const int EOF = 1;
	public const int NULL_TREE_LOOKAHEAD = 3;
	/// <summary>
	/// Numbering restarts at 4 and rises by one per line through HEX_DIGIT. A constant's value is
	/// compiled into every assembly that reads it, so renumbering an entry means rebuilding those
	/// assemblies as well.
	/// </summary>
	public const int Modifiers = 4;
	public const int ClassDefinition = 5;
	public const int Block = 6;
	public const int Param = 7;
	public const int Apply = 8;
	public const int Member = 9;
	public const int Reference = 10;
	public const int Empty = 11;
	public const int Prefix = 12;
	public const int Postfix = 13;
	public const int IfExpression = 14;
	public const int Label = 15;
	public const int Cast = 16;
	public const int ForInit = 17;
	public const int ForCondition = 18;
	public const int ForUpdate = 19;
	public const int Field = 20;
	public const int Method = 21;
	public const int Extends = 22;
	public const int Class = 23;
	public const int Unary_Plus = 24;
	public const int Unary_Minus = 25;
	public const int Echo = 26;
	public const int Name = 27;
	public const int If = 28;
	public const int Dollar = 29;
	public const int ArrayAssign = 30;
	public const int FunctionCall = 31;
	public const int PostIncrementOperator = 32;
	public const int OpenRoundBracketCast = 33;
	public const int OpenRoundBracketFunctionCall = 34;
	public const int HereDoc = 35;
	public const int ShellCommand = 36;
	public const int DoubleQuotedString = 37;
	public const int Self = 38;
	public const int Parent = 39;
	public const int StartPHP = 40;
	public const int SemiColon = 41;
	/// <summary>
	/// The LITERAL_ names are interleaved with punctuation names such as OpenCurlyBracket and
	/// Comma, so a numeric range test cannot pick out the LITERAL_ names as a group.
	/// </summary>
	public const int LITERAL_try = 42;
	public const int LITERAL_finally = 43;
	public const int LITERAL_catch = 44;
	public const int LITERAL_throw = 45;
	public const int OpenCurlyBracket = 46;
	public const int CloseCurlyBracket = 47;
	public const int LITERAL_interface = 48;
	public const int LITERAL_extends = 49;
	public const int UnquotedString = 50;
	public const int Comma = 51;
	public const int LITERAL_const = 52;
	public const int LITERAL_function = 53;
	public const int Ampersand = 54;
	public const int LITERAL_class = 55;
	public const int LITERAL_implements = 56;
	public const int LITERAL_var = 57;
	public const int DollarSign = 58;
	public const int Equals = 59;
	public const int LITERAL_abstract = 60;
	public const int LITERAL_static = 61;
	public const int LITERAL_public = 62;
	public const int LITERAL_private = 63;
	public const int LITERAL_protected = 64;
	public const int LITERAL_final = 65;
	public const int LITERAL_if = 66;
	public const int OpenRoundBracket = 67;
	public const int CloseRoundBracket = 68;
	/// <summary>
	/// LITERAL_endif (69) and LITERAL_if (66) are separate codes. Code that handles both must name
	/// both.
	/// </summary>
	public const int LITERAL_endif = 69;
	public const int Colon = 70;
	public const int LITERAL_for = 71;
	public const int LITERAL_endfor = 72;
	public const int LITERAL_foreach = 73;
	public const int LITERAL_as = 74;
	public const int LITERAL_endforeach = 75;
	public const int LITERAL_while = 76;
	public const int LITERAL_endwhile = 77;
	public const int LITERAL_do = 78;
	public const int LITERAL_switch = 79;
	public const int LITERAL_endswitch = 80;
	public const int LITERAL_global = 81;
	public const int LITERAL_break = 82;
	public const int Number = 83;
	public const int LITERAL_continue = 84;
	public const int LITERAL_return = 85;
	public const int LITERAL_require_once = 86;
	public const int LITERAL_require = 87;
	public const int LITERAL_include_once = 88;
	public const int LITERAL_include = 89;
	public const int LITERAL_echo = 90;
	public const int LITERAL_print = 91;
	public const int LITERAL_else = 92;
	public const int LITERAL_elseif = 93;
	public const int LITERAL_case = 94;
	public const int LITERAL_default = 95;
	public const int OpenSquareBracket = 96;
	public const int CloseSquareBracket = 97;
	public const int LITERAL_or = 98;
	public const int LITERAL_xor = 99;
	public const int LITERAL_and = 100;
	public const int SuppressWarnings = 101;
	/// <summary>
	/// Assignment1 through Assignment11 are consecutive from 102 to 112. A check of Assignment1
	/// &lt;= type &lt;= Assignment11 therefore matches exactly these eleven codes and no others.
	/// </summary>
	public const int Assignment1 = 102;
	public const int Assignment2 = 103;
	public const int Assignment3 = 104;
	public const int Assignment4 = 105;
	public const int Assignment5 = 106;
	public const int Assignment6 = 107;
	public const int Assignment7 = 108;
	public const int Assignment8 = 109;
	public const int Assignment9 = 110;
	public const int Assignment10 = 111;
	public const int Assignment11 = 112;
	public const int LITERAL_list = 113;
	public const int QuestionMark = 114;
	public const int LogicalOr = 115;
	public const int LogicalAnd = 116;
	public const int Dot = 117;
	public const int Pipe = 118;
	public const int Hat = 119;
	public const int EqualityOperator = 120;
	public const int ComparisonOperator = 121;
	public const int ShiftLeft = 122;
	public const int ShiftRight = 123;
	public const int Plus = 124;
	public const int Minus = 125;
	public const int Asterisk = 126;
	public const int Forwardslash = 127;
	public const int Percent = 128;
	public const int Bang = 129;
	public const int LITERAL_instanceof = 130;
	public const int Tilde = 131;
	/// <summary>
	/// LITERAL_int through LITERAL_callback occupy 132 to 142, an unbroken run of eleven codes.
	/// </summary>
	public const int LITERAL_int = 132;
	public const int LITERAL_integer = 133;
	public const int LITERAL_float = 134;
	public const int LITERAL_string = 135;
	public const int LITERAL_array = 136;
	public const int LITERAL_bool = 137;
	public const int LITERAL_boolean = 138;
	public const int LITERAL_double = 139;
	public const int LITERAL_mixed = 140;
	public const int LITERAL_number = 141;
	public const int LITERAL_callback = 142;
	/// <summary>
	/// IncrementOperator (143) and PostIncrementOperator (32) are different codes, so a token of
	/// one type never equals the other.
	/// </summary>
	public const int IncrementOperator = 143;
	public const int LITERAL_new = 144;
	public const int LITERAL_clone = 145;
	public const int SingleQuotedString = 146;
	public const int LITERAL_false = 147;
	public const int LITERAL_true = 148;
	public const int LITERAL_null = 149;
	/// <summary>
	/// HereDocContent, ShellCommandContent and DoubleQuotedStringContent (150 to 152) are distinct
	/// from HereDoc, ShellCommand and DoubleQuotedString (35 to 37). A test for one of these names
	/// does not match its partner.
	/// </summary>
	public const int HereDocContent = 150;
	public const int ShellCommandContent = 151;
	public const int DoubleQuotedStringContent = 152;
	public const int ClassMember = 153;
	public const int InstanceMember = 154;
	public const int MultilineComment = 155;
	public const int SinglelineComment = 156;
	public const int NonPhpRubbish = 157;
	public const int UnixComment = 158;
	/// <summary>
	/// EXPONENT (163) and Exponent_DNum (160) differ by spelling and by value, so they are two
	/// separate token types.
	/// </summary>
	public const int DNum = 159;
	public const int Exponent_DNum = 160;
	public const int EscapeSequence = 161;
	public const int WhiteSpace = 162;
	public const int EXPONENT = 163;
	public const int FLOAT_SUFFIX = 164;
	/// <summary>
	/// HEX_DIGIT holds the largest value, 165. An array indexed directly by token type therefore
	/// needs 166 slots, and any new name added after it would raise that count.
	/// </summary>
	public const int HEX_DIGIT = 165;
}
