/*
 * Gives each token and node kind used by the VB parsing code a fixed integer code, so code that
 * reads or builds tokens can compare kinds as plain ints. Every member is a public const int, so
 * its value is compiled into each place that reads it, and changing a number means rebuilding
 * every assembly that refers to it. From EQUAL onward the codes run without gaps from 4 to 219,
 * and no value is used twice.
 */
namespace GARVILIO.CSharp.Parse.VB
{
	/// <summary>
	/// Holds nothing but constants, read through the type name, as in VBTokenTypes.IDENT. Being
	/// const, they can also serve as case labels in a switch over a token's type number.
	/// </summary>
	public  class VBTokenTypes
	{
		/// <summary>
		/// EOF (1) and NULL_TREE_LOOKAHEAD (3) sit below the main run. No name here has the value 0
		/// or 2, so an int holding either matches none of these constants.
		/// </summary>
		public const int EOF = 1;
		public const int NULL_TREE_LOOKAHEAD = 3;
		/// <summary>
		/// From here on, each value is one more than the one before. Inserting a name in the middle
		/// would shift every later code, for example moving IDENT off 54. A name added after
		/// IGNORED would take 220 and leave existing codes as they are.
		/// </summary>
		public const int EQUAL = 4;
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
		public const int VOID = 15;
		public const int OBJECT = 16;
		public const int PUBLIC = 17;
		public const int PRIVATE = 18;
		public const int CLASS_DEF = 19;
		public const int EXTENDS_CLAUSE = 20;
		public const int IMPLEMENTS_CLAUSE = 21;
		public const int CASE = 22;
		public const int SWITCH = 23;
		public const int CASE_GROUP = 24;
		public const int ELIST = 25;
		public const int VARIABLE_DEF = 26;
		public const int ARRAY_DECLARATOR = 27;
		public const int PROPERTY_DEF = 28;
		public const int FINAL = 29;
		public const int RETURN = 30;
		public const int FOR_INIT = 31;
		public const int FOR_CONDITION = 32;
		public const int FOR_ITERATOR = 33;
		public const int PLUS_ASSIGN = 34;
		public const int MINUS_ASSIGN = 35;
		public const int FOR_EACH_CLAUSE = 36;
		public const int THIS = 37;
		public const int ACCESSOR_DEF = 38;
		public const int TYPE_DEF = 39;
		public const int STRUCT_DEF = 40;
		public const int LIBRARY_INFO = 41;
		public const int ENUM_CONSTANT_DEF = 42;
		public const int ENUM_DEF = 43;
		public const int ANNOTATIONS = 44;
		public const int QUESTION = 45;
		public const int INSTANCEOF = 46;
		public const int VERSION = 47;
		/// <summary>
		/// NUM_INT (48) and NUM_FLOAT (49) are separate codes from the LITERAL_ names further down,
		/// such as LITERAL_integer (78). A test for a number token must therefore compare against
		/// the right one of these.
		/// </summary>
		public const int NUM_INT = 48;
		public const int NUM_FLOAT = 49;
		public const int CLASS = 50;
		public const int BEGIN = 51;
		public const int VB = 52;
		public const int DOT = 53;
		public const int IDENT = 54;
		public const int END = 55;
		public const int PROPERTY = 56;
		public const int BEGIN_PROPERTY = 57;
		public const int LCURLY = 58;
		public const int RCURLY = 59;
		public const int END_PROPERTY = 60;
		/// <summary>
		/// The LITERAL_ names are spelled in mixed case, unlike the rest, and must be referred to
		/// exactly as written.
		/// </summary>
		public const int LITERAL_object = 61;
		/// <summary>
		/// ASSIGN (62) and EQUAL (4) are distinct codes, so whatever uses them can tell an
		/// assignment token from an equality token by number alone.
		/// </summary>
		public const int ASSIGN = 62;
		public const int STRING_LITERAL = 63;
		public const int SEMICOLON = 64;
		public const int GOTO = 65;
		public const int ON = 66;
		public const int ERROR = 67;
		public const int RESUME = 68;
		public const int NEXT = 69;
		public const int TYPE = 70;
		public const int WITHEVENTS = 71;
		public const int LPAREN = 72;
		public const int COMMA = 73;
		public const int RPAREN = 74;
		public const int AS = 75;
		public const int NEW = 76;
		public const int TO = 77;
		public const int LITERAL_integer = 78;
		public const int LITERAL_boolean = 79;
		public const int LITERAL_byte = 80;
		public const int LITERAL_date = 81;
		public const int LITERAL_double = 82;
		public const int LITERAL_long = 83;
		public const int LITERAL_single = 84;
		public const int LINE = 85;
		public const int FORM = 86;
		public const int LITERAL_string = 87;
		public const int STAR = 88;
		public const int LITERAL_variant = 89;
		public const int SET = 90;
		public const int GLOBAL = 91;
		public const int CONST = 92;
		public const int DEFAULT = 93;
		public const int ENUM = 94;
		public const int DECLARE = 95;
		public const int EVENT = 96;
		public const int MINUS = 97;
		public const int DEFBOOL = 98;
		public const int DEFBYTE = 99;
		public const int DEFINT = 100;
		public const int DEFLONG = 101;
		public const int DEFCUR = 102;
		public const int DEFSNG = 103;
		public const int DEFDBL = 104;
		public const int DEFDEC = 105;
		public const int DEFDATE = 106;
		public const int DEFSTR = 107;
		public const int DEFOBJ = 108;
		public const int DEFVAR = 109;
		public const int SUB = 110;
		public const int LIB = 111;
		public const int ALIAS = 112;
		public const int FUNCTION = 113;
		public const int DIM = 114;
		public const int STATIC = 115;
		public const int REDIM = 116;
		public const int PRESERVE = 117;
		public const int ERASE = 118;
		public const int CALL = 119;
		public const int ME = 120;
		public const int RANDOMIZE = 121;
		public const int RAISEEVENT = 122;
		public const int RSET = 123;
		public const int EQ_HTML = 124;
		public const int EXIT = 125;
		public const int DO = 126;
		public const int FOR = 127;
		public const int NAME = 128;
		public const int LSET = 129;
		public const int OPEN = 130;
		public const int INPUT = 131;
		public const int ACCESS = 132;
		public const int SHARED = 133;
		public const int LOCK = 134;
		public const int READ = 135;
		public const int WRITE = 136;
		public const int PRINT = 137;
		public const int CLOSE = 138;
		public const int UNLOCK = 139;
		public const int PUT = 140;
		public const int SEEK = 141;
		public const int GET = 142;
		public const int FILE_NUMBER = 143;
		public const int HTML = 144;
		public const int INCLUDE = 145;
		public const int OPTION = 146;
		public const int EXPLICIT = 147;
		public const int BASE = 148;
		public const int COMPARE = 149;
		public const int MODULE = 150;
		public const int IMPLEMENTS = 151;
		public const int LET = 152;
		public const int WHILE = 153;
		public const int UNTIL = 154;
		public const int LOOP = 155;
		public const int EACH = 156;
		public const int IN = 157;
		public const int STEP = 158;
		public const int ELSE = 159;
		public const int COLON = 160;
		/// <summary>
		/// IFD, ENDD, ELSEIFD and ELSED (165 to 168) have their own codes, apart from IF (161),
		/// ELSEIF (164), ELSE (159) and END (55). A check for one of these does not match the
		/// other.
		/// </summary>
		public const int IF = 161;
		public const int THEN = 162;
		public const int IIF = 163;
		public const int ELSEIF = 164;
		public const int IFD = 165;
		public const int ENDD = 166;
		public const int ELSEIFD = 167;
		public const int ELSED = 168;
		public const int SELECT = 169;
		public const int WEND = 170;
		public const int WITH = 171;
		public const int OPTIONAL = 172;
		public const int BYREF = 173;
		public const int BYVAL = 174;
		public const int ADDRESSOF = 175;
		public const int PARAMARRAY = 176;
		public const int IMP = 177;
		public const int EQV = 178;
		public const int BXOR = 179;
		public const int LOR = 180;
		public const int LAND = 181;
		/// <summary>
		/// The comparison codes LTT, GT, LE, GE and NOT_EQUAL fill 182 to 186 in a row. EQUAL is
		/// not part of that run.
		/// </summary>
		public const int LTT = 182;
		public const int GT = 183;
		public const int LE = 184;
		public const int GE = 185;
		public const int NOT_EQUAL = 186;
		public const int IS = 187;
		public const int CONCAT = 188;
		public const int PLUS = 189;
		public const int MOD = 190;
		public const int INT_DIVIDE = 191;
		public const int DIV = 192;
		public const int LIKE = 193;
		public const int POW = 194;
		public const int LNOT = 195;
		public const int TYPEOF = 196;
		/// <summary>
		/// NULL (201) is unrelated to NULL_TREE_LOOKAHEAD (3), and TRUE, FALSE, EMPTY and NOTHING
		/// each have a separate value too.
		/// </summary>
		public const int DDATE = 197;
		public const int TRUE = 198;
		public const int FALSE = 199;
		public const int EMPTY = 200;
		public const int NULL = 201;
		public const int NOTHING = 202;
		public const int STATEMENT_END = 203;
		/// <summary>
		/// UNARY_MINUS (204) and UNARY_PLUS (205) differ from MINUS (97) and PLUS (189), so a sign
		/// and a binary operator carry different codes.
		/// </summary>
		public const int UNARY_MINUS = 204;
		public const int UNARY_PLUS = 205;
		public const int REM = 206;
		public const int ATTRIBUTE = 207;
		public const int EXPONENT = 208;
		public const int FLT_SUFFIX = 209;
		public const int INT_CONST = 210;
		public const int GE2 = 211;
		public const int CONTINUE_STAT = 212;
		/// <summary>
		/// WS through IGNORED (213 to 219) close the list. IGNORED's 219 is the highest value, so
		/// the next free code is 220.
		/// </summary>
		public const int WS = 213;
		public const int DIGIT = 214;
		public const int HEX_DIGIT = 215;
		public const int LETTER = 216;
		public const int COMMENT = 217;
		public const int PARTIAL_COMMENT = 218;
		public const int IGNORED = 219;
	}
}
