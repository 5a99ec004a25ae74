/*
 * Names the integer token type codes for an Objective-C parser as one flat list of public
 * constants. Each name has its own value, and the values run from 3 to 222 without gaps, with EOF
 * at 1. Because the members are const, C# copies each value into every assembly that reads it when
 * that assembly is compiled. A renumbered value therefore takes effect only in readers that are
 * rebuilt.
 */
namespace GARVILIO.CSharp.Parse.ObjectiveC {
    /// <summary>
    /// Holds only constants and no instance state, so members are read through the type name.
    /// </summary>
    public class ObjectiveCParserTokenTypes {
        /// <summary>
        /// EOF takes 1, and 0 and 2 have no name in this list.
        /// </summary>
        public const int EOF = 1;
        /// <summary>
        /// NULL_TREE_LOOKAHEAD takes 3, so the first construct code, CLASS_DEF, starts at 4.
        /// </summary>
        public const int NULL_TREE_LOOKAHEAD = 3;
        /// <summary>
        /// Names from here to LABELED_STAT at 61 describe constructs such as definitions, clauses
        /// and statements. A code such as CASE (35) differs from LITERAL_case (193), so a test
        /// against one never matches the other.
        /// </summary>
        public const int CLASS_DEF = 4;
        public const int MODIFIERS = 5;
        public const int OBJBLOCK = 6;
        public const int PUBLIC = 7;
        public const int PRIVATE = 8;
        public const int PROTECTED = 9;
        public const int PACKAGE = 10;
        public const int EXTENDS_CLAUSE = 11;
        public const int IF = 12;
        public const int WHILE = 13;
        public const int IMPLEMENTS_CLAUSE = 14;
        public const int EXPR = 15;
        public const int SWITCH = 16;
        public const int CASE_GROUP = 17;
        public const int DEFAULT = 18;
        public const int SLIST = 19;
        public const int DO = 20;
        public const int FOR_INIT = 21;
        public const int FOR_CONDITION = 22;
        public const int FOR_ITERATOR = 23;
        public const int FOR = 24;
        public const int ELIST = 25;
        public const int EMPTY_STAT = 26;
        public const int METHOD_DEF = 27;
        public const int TYPE = 28;
        public const int PARAMETER_DEF = 29;
        public const int PARAMETERS = 30;
        public const int VARIABLE_DEF = 31;
        /// <summary>
        /// ASSIGN is 32, while the compound assignment codes sit at 161 to 170, so a range test
        /// over 161..170 leaves plain ASSIGN out.
        /// </summary>
        public const int ASSIGN = 32;
        public const int INTERFACE_DEF = 33;
        public const int FOR_EACH_CLAUSE = 34;
        public const int CASE = 35;
        public const int METHOD_CALL = 36;
        public const int ARRAY_DECLARATOR = 37;
        public const int ARRAY_INIT = 38;
        public const int INDEX_OP = 39;
        public const int STRUCT_DEF = 40;
        public const int ANNOTATION = 41;
        public const int EMPTY = 42;
        public const int QUESTION = 43;
        public const int VARIABLE_PARAMETER_DEF = 44;
        public const int UNION_DEF = 45;
        public const int ENUM_CONSTANT_DEF = 46;
        public const int ANNOTATIONS = 47;
        public const int ENUM_DEF = 48;
        public const int TYPE_DEF = 49;
        public const int REF = 50;
        public const int POINTER = 51;
        public const int THROW = 52;
        public const int BLOCK_DEF = 53;
        public const int TYPE_CAST = 54;
        public const int PROPERTY_DEF = 55;
        public const int ACCESSOR_DEF = 56;
        public const int LNOT = 57;
        public const int TEXT = 58;
        public const int NEW = 59;
        public const int INITIALIZE_VAR = 60;
        public const int LABELED_STAT = 61;
        /// <summary>
        /// IDENT (62) and ID (63) are separate codes; a test for one does not accept the other.
        /// </summary>
        public const int IDENT = 62;
        public const int ID = 63;
        /// <summary>
        /// IN (64) and IN_KEYWORD (105) are separate codes.
        /// </summary>
        public const int IN = 64;
        public const int OUT = 65;
        public const int IMPORT = 66;
        public const int STAR = 67;
        public const int ELLIPSIS = 68;
        public const int LPAREN = 69;
        public const int RPAREN = 70;
        public const int LITERAL_self = 71;
        public const int LITERAL_super = 72;
        public const int LBRACK = 73;
        public const int RBRACK = 74;
        public const int COLON = 75;
        public const int AT_SELECTOR = 76;
        public const int AT_PROTOCOL = 77;
        public const int AT_END = 78;
        public const int AT_OPTIONAL = 79;
        public const int AT_REQUIRED = 80;
        public const int AT_INTERFACE = 81;
        public const int AT_IMPLEMENTATION = 82;
        public const int SEMICOLON = 83;
        public const int LITERAL_typedef = 84;
        public const int COMMA = 85;
        public const int LTT = 86;
        public const int GT = 87;
        public const int LCURLY = 88;
        public const int RCURLY = 89;
        public const int AT_PRIVATE = 90;
        public const int AT_PROTECTED = 91;
        public const int AT_PACKAGE = 92;
        public const int AT_PUBLIC = 93;
        public const int AT_PROPERTY = 94;
        /// <summary>
        /// PLUS (95) and MINUS (96) differ from UNARY_PLUS (204) and UNARY_MINUS (203), so each
        /// sign has two codes.
        /// </summary>
        public const int PLUS = 95;
        public const int MINUS = 96;
        public const int AT_SYNTHESIZE = 97;
        public const int AT_DYNAMIC = 98;
        public const int LITERAL_NS_REQUIRES_NIL_TERMINATION = 99;
        public const int AT_ENCODE = 100;
        public const int INOUT = 101;
        public const int BYCOPY = 102;
        public const int BYREF = 103;
        public const int ONEWAY = 104;
        public const int IN_KEYWORD = 105;
        public const int LITERAL_extern = 106;
        public const int LITERAL_static = 107;
        public const int LITERAL_auto = 108;
        public const int LITERAL_register = 109;
        public const int LITERAL_void = 110;
        public const int LITERAL_char = 111;
        public const int LITERAL_short = 112;
        public const int LITERAL_int = 113;
        public const int LITERAL_long = 114;
        public const int LITERAL_float = 115;
        public const int LITERAL_double = 116;
        public const int LITERAL_signed = 117;
        public const int LITERAL_unsigned = 118;
        /// <summary>
        /// LITERAL_BOOL, LITERAL__Bool and LITERAL__bool differ only in case and underscores, yet
        /// each has its own code, 119 to 121.
        /// </summary>
        public const int LITERAL_BOOL = 119;
        public const int LITERAL__Bool = 120;
        public const int LITERAL__bool = 121;
        public const int LITERAL_IMP = 122;
        public const int LITERAL_SEL = 123;
        public const int LITERAL_Class = 124;
        public const int LITERAL__Complex = 125;
        public const int LITERAL__Imaginary = 126;
        public const int LITERAL_struct = 127;
        public const int LITERAL_union = 128;
        public const int LITERAL_enum = 129;
        public const int CONST = 130;
        public const int VOLATILE = 131;
        public const int LITERAL_inline = 132;
        public const int WEAK = 133;
        public const int STRONG = 134;
        public const int UNSAFE = 135;
        public const int AUTORELEASE = 136;
        /// <summary>
        /// Operator codes are not grouped: BXOR is 137, BAND 144 and BOR 174, so no single range
        /// covers the bitwise operators.
        /// </summary>
        public const int BXOR = 137;
        public const int DOT = 138;
        public const int DIV = 139;
        public const int MOD = 140;
        public const int POST_INC = 141;
        public const int POST_DEC = 142;
        public const int LITERAL_sizeof = 143;
        public const int BAND = 144;
        public const int NEG = 145;
        public const int NOT = 146;
        public const int ARROW = 147;
        /// <summary>
        /// NUM_INT is 148 and NUM_DOUBLE 152, but CHARACTER_LITERAL at 149 falls between them, so a
        /// range test of 148..152 also matches character literals.
        /// </summary>
        public const int NUM_INT = 148;
        public const int CHARACTER_LITERAL = 149;
        public const int NUM_FLOAT = 150;
        public const int NUM_LONG = 151;
        public const int NUM_DOUBLE = 152;
        /// <summary>
        /// LITERAL_YES and LITERAL_NO (153, 154) are distinct from LITERAL_true and LITERAL_false
        /// (155, 156).
        /// </summary>
        public const int LITERAL_YES = 153;
        public const int LITERAL_NO = 154;
        public const int LITERAL_true = 155;
        public const int LITERAL_false = 156;
        /// <summary>
        /// LITERAL_Nil, LITERAL_nil and LITERAL_NULL are three distinct codes, 157 to 159.
        /// </summary>
        public const int LITERAL_Nil = 157;
        public const int LITERAL_nil = 158;
        public const int LITERAL_NULL = 159;
        public const int STRING_LITERAL = 160;
        /// <summary>
        /// The ten compound assignment codes are contiguous, from STAR_ASSIGN at 161 to BOR_ASSIGN
        /// at 170.
        /// </summary>
        public const int STAR_ASSIGN = 161;
        public const int DIV_ASSIGN = 162;
        public const int MOD_ASSIGN = 163;
        public const int PLUS_ASSIGN = 164;
        public const int MINUS_ASSIGN = 165;
        public const int SL_ASSIGN = 166;
        public const int SR_ASSIGN = 167;
        public const int BAND_ASSIGN = 168;
        public const int BXOR_ASSIGN = 169;
        public const int BOR_ASSIGN = 170;
        /// <summary>
        /// QUESTION_MARK (171) and QUESTION (43) are separate codes.
        /// </summary>
        public const int QUESTION_MARK = 171;
        public const int LOR = 172;
        public const int LAND = 173;
        public const int BOR = 174;
        /// <summary>
        /// EQUAL, NOT_EQUAL, LE and GE fill 175 to 178, but GT is 87 and LTT is 86, so that range
        /// leaves those two out.
        /// </summary>
        public const int EQUAL = 175;
        public const int NOT_EQUAL = 176;
        public const int LE = 177;
        public const int GE = 178;
        public const int SL = 179;
        public const int SR = 180;
        /// <summary>
        /// AT_ codes are spread over 76 to 82, 90 to 94, 97, 98, 100 and 181 to 189, so testing for
        /// them needs each value or each block.
        /// </summary>
        public const int AT_SYNCHRONIZED = 181;
        public const int AT_AUTORELEASE = 182;
        public const int AT_CLASS = 183;
        public const int AT_ALIAS = 184;
        public const int AT_DEFS = 185;
        public const int AT_TRY = 186;
        public const int AT_CATCH = 187;
        public const int AT_FINALLY = 188;
        public const int AT_THROW = 189;
        /// <summary>
        /// LITERAL_if to LITERAL_return are contiguous at 190 to 200 and are distinct from IF (12),
        /// WHILE (13), DO (20) and FOR (24).
        /// </summary>
        public const int LITERAL_if = 190;
        public const int LITERAL_else = 191;
        public const int LITERAL_switch = 192;
        public const int LITERAL_case = 193;
        public const int LITERAL_while = 194;
        public const int LITERAL_do = 195;
        public const int LITERAL_for = 196;
        public const int LITERAL_goto = 197;
        public const int LITERAL_continue = 198;
        public const int LITERAL_break = 199;
        public const int LITERAL_return = 200;
        /// <summary>
        /// DEC (201) and INC (202) are distinct from POST_INC (141) and POST_DEC (142).
        /// </summary>
        public const int DEC = 201;
        public const int INC = 202;
        public const int UNARY_MINUS = 203;
        public const int UNARY_PLUS = 204;
        public const int CONDITIONAL = 205;
        /// <summary>
        /// The last block, 206 to 222, names character-level pieces, escapes, whitespace and
        /// comments; ML_COMMENT at 222 is the highest value in the list.
        /// </summary>
        public const int LINE_TEXT = 206;
        public const int LETTER = 207;
        public const int CHARACTER = 208;
        public const int SINGLE_CHARACTER = 209;
        public const int SIMPLE_ESCAPE_SEQUENCE = 210;
        public const int HEXADECIMAL_ESCAPE_SEQUENCE = 211;
        public const int UNICODE_ESCAPE_SEQUENCE = 212;
        public const int QUOTE = 213;
        public const int BARL = 214;
        public const int EXPONENT = 215;
        public const int FLOAT_SUFFIX = 216;
        public const int HEX_DIGIT = 217;
        public const int EscapeSequence = 218;
        public const int WS = 219;
        public const int FILENAME = 220;
        public const int SL_COMMENT = 221;
        public const int ML_COMMENT = 222;
    }
}
