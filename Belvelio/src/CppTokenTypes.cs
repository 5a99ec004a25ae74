/// <summary>
/// Holds a flat table of public integer constants that give each token or syntax-node kind its own
/// numeric code, so other code can compare and switch on kinds as plain ints. The class has no
/// state and no methods. Every member is a const, so its value is copied into any code that uses it
/// when that code is compiled; changing a number therefore means rebuilding those users as well.
/// The values rise strictly from top to bottom, which keeps them distinct, but the sequence skips
/// 2, 72–73, 120–123 and 135–142.
/// </summary>
public class CppTokenTypes
{
	/// <summary>
	/// EOF is 1 and the next code is 3, so no name here maps to 2; a reverse lookup from 2 finds
	/// nothing in this class.
	/// </summary>
	public const int EOF = 1;
	public const int NULL_TREE_LOOKAHEAD = 3;
	/// <summary>
	/// Codes 4 through 64 carry names of whole constructs, such as blocks, definitions, clauses and
	/// POST_INC, rather than a single spelling. They sit below every keyword and punctuation code,
	/// which runs from 65 upward.
	/// </summary>
	public const int BLOCK = 4;
	public const int MODIFIERS = 5;
	public const int OBJBLOCK = 6;
	public const int SLIST = 7;
	public const int CTOR_DEF = 8;
	public const int METHOD_DEF = 9;
	public const int VARIABLE_DEF = 10;
	public const int INITIALIZE_VAR = 11;
	public const int INITIALIZATION_LIST = 12;
	public const int POST_MODIFIERS = 13;
	public const int THROW_DEF = 14;
	public const int CALL_CONVENTIONS = 15;
	public const int DELETE_DEF = 16;
	public const int INSTANCE_INIT = 17;
	public const int TYPE = 18;
	public const int CLASS_DEF = 19;
	public const int STRUCT_DEF = 20;
	public const int UNION_DEF = 21;
	public const int PACKAGE_DEF = 22;
	public const int ARRAY_DECLARATOR = 23;
	public const int EXTENDS_CLAUSE = 24;
	public const int IMPLEMENTS_CLAUSE = 25;
	public const int PARAMETERS = 26;
	public const int PARAMETER_DEF = 27;
	public const int LABELED_STAT = 28;
	public const int TYPECAST = 29;
	public const int INDEX_OP = 30;
	public const int POST_INC = 31;
	public const int POST_DEC = 32;
	public const int METHOD_CALL = 33;
	public const int EXPR = 34;
	public const int ARRAY_INIT = 35;
	public const int IMPORT = 36;
	public const int UNARY_MINUS = 37;
	public const int UNARY_PLUS = 38;
	public const int UNARY_BAND = 39;
	public const int UNARY_STAR = 40;
	public const int CASE_GROUP = 41;
	public const int ELIST = 42;
	public const int FOR_INIT = 43;
	public const int FOR_CONDITION = 44;
	public const int FOR_ITERATOR = 45;
	public const int EMPTY_STAT = 46;
	public const int SUPER_CTOR_CALL = 47;
	public const int CTOR_CALL = 48;
	public const int VARIABLE_PARAMETER_DEF = 49;
	public const int ENUM_DEF = 50;
	public const int ENUM_CONSTANT_DEF = 51;
	public const int FOR_EACH_CLAUSE = 52;
	public const int ANNOTATION = 53;
	public const int ANNOTATION_MEMBER_VALUE_PAIR = 54;
	public const int ANNOTATION_FIELD_DEF = 55;
	public const int ANNOTATION_ARRAY_INIT = 56;
	public const int TYPE_ARGUMENTS = 57;
	public const int TYPE_ARGUMENT = 58;
	public const int TYPE_PARAMETERS = 59;
	public const int TYPE_PARAMETER = 60;
	public const int WILDCARD_TYPE = 61;
	public const int TYPE_UPPER_BOUNDS = 62;
	public const int TYPE_LOWER_BOUNDS = 63;
	public const int DTOR_DEF = 64;
	/// <summary>
	/// From IDENT on, names with the LITERAL_ prefix carry a keyword's spelling after the prefix.
	/// The other names in this range are punctuation, operators and literal kinds.
	/// </summary>
	public const int IDENT = 65;
	public const int LPAREN = 66;
	public const int LCURLY = 67;
	public const int RCURLY = 68;
	public const int SEMI = 69;
	public const int RPAREN = 70;
	public const int LITERAL_namespace = 71;
	/// <summary>
	/// The numbers jump from 71 to 74 here, leaving 72 and 73 unassigned to any name.
	/// </summary>
	public const int LITERAL_include = 74;
	public const int STRING_LITERAL = 75;
	public const int LT = 76;
	public const int GT = 77;
	public const int LITERAL_using = 78;
	public const int DOUBLE_COLON = 79;
	public const int LITERAL_typedef = 80;
	public const int LITERAL_union = 81;
	public const int LITERAL_struct = 82;
	public const int LITERAL_enum = 83;
	public const int COMMA = 84;
	public const int TRIPLE_DOT = 85;
	public const int DOT = 86;
	public const int ARROW = 87;
	public const int QUESTION = 88;
	public const int LITERAL_extends = 89;
	public const int LITERAL_super = 90;
	public const int SR = 91;
	public const int BSR = 92;
	public const int LITERAL_void = 93;
	public const int LITERAL_bool = 94;
	public const int LITERAL_char = 95;
	public const int LITERAL_int = 96;
	public const int LITERAL_float = 97;
	public const int LITERAL_double = 98;
	/// <summary>
	/// LITERAL_BOOL (99) and LITERAL_bool (94) differ only in case. C# names are case-sensitive, so
	/// both exist as separate members, but any lookup by name that ignores case would merge them.
	/// </summary>
	public const int LITERAL_BOOL = 99;
	public const int LITERAL_BOOLEAN = 100;
	public const int LITERAL_VARIANT_BOOL = 101;
	public const int LITERAL__VARIANT_BOOL = 102;
	public const int LITERAL_BYTE = 103;
	public const int LITERAL_WORD = 104;
	public const int LITERAL_SHORT = 105;
	public const int LITERAL_USHORT = 106;
	public const int LITERAL_LANGID = 107;
	public const int LITERAL_VARTYPE = 108;
	public const int LITERAL_SECURITY_DESCRIPTOR_CONTROL = 109;
	public const int LITERAL_CLIPFORMAT = 110;
	public const int LITERAL_CHAR = 111;
	public const int LITERAL_OLECHAR = 112;
	public const int LITERAL_UCHAR = 113;
	public const int LITERAL_DOUBLE = 114;
	public const int LITERAL_DATE = 115;
	public const int LITERAL_FLOAT = 116;
	public const int LITERAL_UINT = 117;
	public const int LITERAL_INT = 118;
	public const int LITERAL_HFILE = 119;
	/// <summary>
	/// The numbers jump from 119 to 124 here, leaving 120 through 123 unassigned.
	/// </summary>
	public const int LITERAL_DWORDLONG = 124;
	public const int LITERAL_LONGLONG = 125;
	public const int LITERAL_ULONGLONG = 126;
	public const int LITERAL_LONG = 127;
	public const int LITERAL_DWORD = 128;
	public const int LITERAL_ULONG = 129;
	public const int LITERAL_WCHAR = 130;
	public const int LITERAL_TCHAR = 131;
	public const int LITERAL_COLORREF = 132;
	public const int LITERAL_LCID = 133;
	public const int LITERAL_SCODE = 134;
	/// <summary>
	/// The numbers jump from 134 to 143 here, leaving 135 through 142 unassigned.
	/// </summary>
	public const int LITERAL_wchar_t = 143;
	public const int LITERAL_ptrdiff_t = 144;
	public const int LITERAL_size_t = 145;
	public const int LITERAL_short = 146;
	public const int LITERAL_long = 147;
	public const int LITERAL_signed = 148;
	public const int LITERAL_unsigned = 149;
	public const int LITERAL_inline = 150;
	public const int LITERAL___inline = 151;
	public const int LITERAL___forceinline = 152;
	public const int LITERAL_virtual = 153;
	public const int LITERAL_explicit = 154;
	public const int LITERAL_friend = 155;
	public const int LITERAL_const = 156;
	public const int COLON = 157;
	public const int BSLASH = 158;
	public const int DIV = 159;
	public const int LITERAL_static = 160;
	public const int LITERAL_volatile = 161;
	public const int LITERAL_mutable = 162;
	public const int LITERAL_auto = 163;
	public const int LITERAL_register = 164;
	public const int LITERAL_extern = 165;
	public const int LITERAL_private = 166;
	public const int LITERAL_public = 167;
	public const int LITERAL_protected = 168;
	public const int LITERAL__cdecl = 169;
	/// <summary>
	/// LITERAL__cdecl and LITERAL___cdecl differ only by one underscore and hold separate codes,
	/// 169 and 170. The same pattern holds for the stdcall, fastcall, pascal, near and far pairs
	/// below.
	/// </summary>
	public const int LITERAL___cdecl = 170;
	public const int LITERAL__stdcall = 171;
	public const int LITERAL___stdcall = 172;
	public const int LITERAL__fastcall = 173;
	public const int LITERAL___fastcall = 174;
	public const int LITERAL_pascal = 175;
	public const int LITERAL__pascal = 176;
	public const int LITERAL___pascal = 177;
	public const int LITERAL__near = 178;
	public const int LITERAL___near = 179;
	public const int LITERAL__far = 180;
	public const int LITERAL___far = 181;
	public const int LITERAL___interrupt = 182;
	/// <summary>
	/// LITERAL_class is 183, far from LITERAL_union (81) and LITERAL_struct (82). Codes are not
	/// grouped by meaning, so a range test such as "between 81 and 83" would not include class.
	/// </summary>
	public const int LITERAL_class = 183;
	public const int BAND = 184;
	public const int ASSIGN = 185;
	public const int LITERAL_operator = 186;
	public const int LITERAL_override = 187;
	public const int LITERAL_sealed = 188;
	public const int LITERAL_new = 189;
	/// <summary>
	/// NUM_INT is 190, while NUM_FLOAT, NUM_LONG and NUM_DOUBLE are 244 to 246. A check for "any
	/// number kind" has to list them rather than test one range.
	/// </summary>
	public const int NUM_INT = 190;
	public const int LITERAL_throw = 191;
	public const int STAR = 192;
	public const int LBRACK = 193;
	public const int RBRACK = 194;
	public const int BNOT = 195;
	public const int LITERAL_if = 196;
	public const int LITERAL_else = 197;
	public const int LITERAL_while = 198;
	public const int LITERAL_do = 199;
	public const int LITERAL_break = 200;
	public const int LITERAL_continue = 201;
	public const int LITERAL_return = 202;
	public const int LITERAL_switch = 203;
	public const int LITERAL_for = 204;
	public const int LITERAL_case = 205;
	public const int LITERAL_default = 206;
	public const int LITERAL_try = 207;
	public const int LITERAL_finally = 208;
	public const int LITERAL_catch = 209;
	/// <summary>
	/// The compound assignment operators occupy the unbroken run 210 to 220, from PLUS_ASSIGN
	/// through BOR_ASSIGN; plain ASSIGN is 185 and is outside that run.
	/// </summary>
	public const int PLUS_ASSIGN = 210;
	public const int MINUS_ASSIGN = 211;
	public const int STAR_ASSIGN = 212;
	public const int DIV_ASSIGN = 213;
	public const int MOD_ASSIGN = 214;
	public const int SR_ASSIGN = 215;
	public const int BSR_ASSIGN = 216;
	public const int SL_ASSIGN = 217;
	public const int BAND_ASSIGN = 218;
	public const int BXOR_ASSIGN = 219;
	public const int BOR_ASSIGN = 220;
	/// <summary>
	/// Binary and unary operator codes continue from 221 to 234. DIV (159), STAR (192) and BAND
	/// (184) appear earlier, outside this run.
	/// </summary>
	public const int LOR = 221;
	public const int LAND = 222;
	public const int BOR = 223;
	public const int BXOR = 224;
	public const int NOT_EQUAL = 225;
	public const int EQUAL = 226;
	public const int LE = 227;
	public const int GE = 228;
	public const int SL = 229;
	public const int PLUS = 230;
	public const int MINUS = 231;
	public const int MOD = 232;
	public const int INC = 233;
	public const int DEC = 234;
	public const int LITERAL_sizeof = 235;
	public const int LITERAL___alignof__ = 236;
	public const int LNOT = 237;
	public const int LITERAL_this = 238;
	public const int LITERAL_delete = 239;
	public const int LITERAL_true = 240;
	public const int LITERAL_false = 241;
	public const int LITERAL_null = 242;
	public const int CHAR_LITERAL = 243;
	public const int NUM_FLOAT = 244;
	public const int NUM_LONG = 245;
	public const int NUM_DOUBLE = 246;
	public const int ARROWTOMBR = 247;
	/// <summary>
	/// From QUOTES on, the names describe pieces such as whitespace, comments, escapes and hex
	/// digits rather than keywords or operators.
	/// </summary>
	public const int QUOTES = 248;
	public const int WS = 249;
	public const int SL_COMMENT = 250;
	public const int ML_COMMENT = 251;
	public const int ESC = 252;
	public const int HEX_DIGIT = 253;
	public const int VOCAB = 254;
	/// <summary>
	/// ID_START is 255, the largest code that fits in a byte. ID_PART and every later code do not
	/// fit: an unchecked cast to byte turns 256 into 0 and 259 into 3, which equals
	/// NULL_TREE_LOOKAHEAD.
	/// </summary>
	public const int ID_START = 255;
	public const int ID_PART = 256;
	public const int AT = 257;
	public const int EXPONENT = 258;
	/// <summary>
	/// FLOAT_SUFFIX holds 259, the largest code, so an array indexed directly by these codes needs
	/// at least 260 elements.
	/// </summary>
	public const int FLOAT_SUFFIX = 259;
}
