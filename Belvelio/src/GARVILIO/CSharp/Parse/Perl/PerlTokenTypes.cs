/*
 * Defines the integer type codes for Perl tokens and tree nodes under one class, as named
 * constants. The names cover lexical items such as LPAREN and SEMI, literal kinds such as NUM_HEX
 * and HERE_DOC_SINGLE, and built-up nodes such as EXPR and SLIST. All values are distinct and run
 * from 1 through 219, with 2 unassigned. Because every member is const, C# copies the values into
 * each assembly that references them at compile time, so renumbering requires rebuilding those
 * callers.
 */
namespace GARVILIO.CSharp.Parse.Perl
{
    /// <summary>
    /// Holds no fields, state or methods, only compile-time constants read as PerlTokenTypes.NAME.
    /// The class is neither static nor sealed, so a derived type can use these names unqualified.
    /// </summary>
    public class PerlTokenTypes
    {
        /// <summary>
        /// EOF takes the lowest code, 1. No name here uses 2, so a type value of 2 matches none of
        /// these constants.
        /// </summary>
        public const int EOF = 1;
        /// <summary>
        /// From NULL_TREE_LOOKAHEAD at 3, each following name takes the next integer with no gaps
        /// through 219. Inserting a name mid-list and shifting the rest changes every later code.
        /// </summary>
        public const int NULL_TREE_LOOKAHEAD = 3;
        public const int AST_ROOT = 4;
        public const int LINE_COMMENT = 5;
        public const int MULTILINE_COMMENT = 6;
        public const int EXPR = 7;
        public const int SLIST = 8;
        public const int ELIST = 9;
        public const int LLIST = 10;
        /// <summary>
        /// IF (11) and IF_KEY (106) are separate codes, as are ELSE (12) and ELSE_KEY (111), so a
        /// comparison against one never matches the other.
        /// </summary>
        public const int IF = 11;
        public const int ELSE = 12;
        public const int FOR_INIT = 13;
        public const int FOR_ITERATOR = 14;
        public const int FOR_CONDITION = 15;
        /// <summary>
        /// END_OF_FILE (16) is a different value from EOF (1), so a test for one does not catch the
        /// other.
        /// </summary>
        public const int END_OF_FILE = 16;
        public const int SWITCH = 17;
        public const int CASE = 18;
        public const int REF = 19;
        public const int FOREACH = 20;
        public const int ASYNCSUB = 21;
        public const int REGEX_MATCH = 22;
        public const int REGEX_NOMATCH = 23;
        /// <summary>
        /// EQUAL (24), STRING_EQUAL (42) and EQ (54) are three distinct codes, so each must be
        /// tested on its own. NOT_EQUAL (25) and NE (56) differ in the same way.
        /// </summary>
        public const int EQUAL = 24;
        public const int NOT_EQUAL = 25;
        public const int SR_ASSIGN = 26;
        public const int SL_ASSIGN = 27;
        public const int SR = 28;
        public const int LOGICAL_OR_ASSIGN = 29;
        public const int SL = 30;
        public const int PLUS_ASSIGN = 31;
        public const int MINUS_ASSIGN = 32;
        public const int DIV_ASSIGN = 33;
        public const int LOGICAL_DOR_ASSIGN = 34;
        public const int REPEAT_ASSIGN = 35;
        public const int LOGICAL_AND_ASSIGN = 36;
        public const int BAND_ASSIGN = 37;
        public const int BOR_ASSIGN = 38;
        public const int COMPARE = 39;
        public const int STAR_ASSIGN = 40;
        public const int POWER_ASSIGN = 41;
        public const int STRING_EQUAL = 42;
        public const int BXOR_ASSIGN = 43;
        public const int STAR = 44;
        public const int REPEAT = 45;
        public const int AND_ASSIGN = 46;
        public const int DOT = 47;
        public const int PLUS = 48;
        public const int MINUS = 49;
        /// <summary>
        /// LE (50) and LEE (153) are distinct, as are GT (53) and GTT (150), and GE (51) and GEE
        /// (152).
        /// </summary>
        public const int LE = 50;
        public const int GE = 51;
        public const int LTHAN = 52;
        public const int GT = 53;
        public const int EQ = 54;
        public const int XOR = 55;
        public const int NE = 56;
        public const int CMP = 57;
        public const int LNOT = 58;
        /// <summary>
        /// AND (59), LOGICAL_AND (143) and BAND (146) are three separate values. OR (60),
        /// LOGICAL_OR (141) and BOR (144) likewise differ.
        /// </summary>
        public const int AND = 59;
        public const int OR = 60;
        public const int METHOD_CALL = 61;
        public const int ANNOTATIONS = 62;
        public const int SINGLE_COMMENT = 63;
        public const int ARRAY_ACCESS = 64;
        public const int REF_ACCESS = 65;
        public const int NAMESPACE = 66;
        public const int IMPORT = 67;
        public const int IMPLEMENTS_CLAUSE = 68;
        public const int EXTENDS_CLAUSE = 69;
        public const int PACKAGE_DEF = 70;
        public const int CLASS_DEF = 71;
        public const int OBJBLOCK = 72;
        public const int CTOR_DEF = 73;
        public const int VERSION = 74;
        public const int PARAMETER_DEF = 75;
        public const int VARIABLE_DEF = 76;
        public const int METHOD_DEF = 77;
        public const int MODIFIERS = 78;
        public const int PRIVATE = 79;
        public const int PROTECTED = 80;
        public const int PUBLIC = 81;
        public const int GLOBAL = 82;
        public const int COLONATTR = 83;
        public const int IDENT_ACCESS = 84;
        public const int FILE_HANDLER = 85;
        public const int INDEX_OP = 86;
        public const int VALUE_OP = 87;
        public const int ARRAY_INIT = 88;
        public const int HASH_INIT = 89;
        public const int TYPE = 90;
        public const int PARAMETERS = 91;
        public const int REGEX_TRANS = 92;
        public const int REGEX_SUBST = 93;
        public const int PATH_SEPARATOR = 94;
        public const int RETURN = 95;
        public const int LABEL = 96;
        public const int PLUGSTMT = 97;
        public const int PEG = 98;
        public const int FORMAT = 99;
        public const int MYSUB = 100;
        /// <summary>
        /// SUB (101) and MYSUB (100) are adjacent but distinct codes. ANONSUB (163), ASYNCSUB (21)
        /// and LSTOPSUB (135) sit elsewhere in the numbering, so these names form no single numeric
        /// range.
        /// </summary>
        public const int SUB = 101;
        public const int SUB_ATTR_LIST = 102;
        public const int PACKAGE = 103;
        public const int SEMI = 104;
        public const int USE = 105;
        public const int IF_KEY = 106;
        public const int RPAREN = 107;
        public const int UNLESS = 108;
        public const int GIVEN = 109;
        public const int WHEN = 110;
        public const int ELSE_KEY = 111;
        public const int DEFAULT = 112;
        public const int WHILE = 113;
        public const int UNTIL = 114;
        public const int FOR = 115;
        public const int MY = 116;
        public const int QWLIST = 117;
        public const int DATA_BLOCK = 118;
        public const int LCURLY = 119;
        public const int RCURLY = 120;
        public const int ELSIF_KEY = 121;
        public const int CONTINUE = 122;
        public const int LPAREN = 123;
        public const int FUNC1 = 124;
        public const int FUNC0 = 125;
        public const int LBRACK = 126;
        public const int RBRACK = 127;
        public const int ATTR_LIST = 128;
        public const int DOR = 129;
        public const int COMMA = 130;
        public const int LSTOP = 131;
        public const int FUNC = 132;
        public const int METHOD = 133;
        public const int FUNCMETH = 134;
        public const int LSTOPSUB = 135;
        /// <summary>
        /// ASSIGN (136) is separate from SIMPLEASSIGN (205) and from each compound form such as
        /// PLUS_ASSIGN (31) or DOT_ASSIGN (138).
        /// </summary>
        public const int ASSIGN = 136;
        public const int MOD_ASSIGN = 137;
        public const int DOT_ASSIGN = 138;
        public const int QUESTION = 139;
        public const int COLON = 140;
        public const int LOGICAL_OR = 141;
        public const int LOGICAL_DOR = 142;
        public const int LOGICAL_AND = 143;
        public const int BOR = 144;
        public const int BXOR = 145;
        public const int BAND = 146;
        public const int MOD = 147;
        public const int DIV = 148;
        public const int INCLUSIVE_RANGE = 149;
        public const int GTT = 150;
        public const int LTT = 151;
        /// <summary>
        /// UNARY_MINUS (155) and UNARY_PLUS (156) differ from MINUS (49) and PLUS (48). PRE_INC
        /// through POST_DEC run consecutively from 158 to 161.
        /// </summary>
        public const int GEE = 152;
        public const int LEE = 153;
        public const int POWER = 154;
        public const int UNARY_MINUS = 155;
        public const int UNARY_PLUS = 156;
        public const int BNOT = 157;
        public const int PRE_INC = 158;
        public const int PRE_DEC = 159;
        public const int POST_INC = 160;
        public const int POST_DEC = 161;
        public const int HASHBRACK = 162;
        public const int ANONSUB = 163;
        public const int DO = 164;
        public const int LOCAL = 165;
        public const int REFGEN = 166;
        public const int NOAMP = 167;
        public const int NOTOP = 168;
        public const int UNIOP = 169;
        public const int LOOPEX = 170;
        public const int REQUIRE = 171;
        public const int UNIOPSUB = 172;
        public const int FUNC0SUB = 173;
        public const int PMFUNC = 174;
        public const int YADAYADA = 175;
        public const int PLUGEXPR = 176;
        public const int HANDLER = 177;
        public const int HANDLEID = 178;
        public const int DOLLAR = 179;
        public const int AT = 180;
        public const int HASH = 181;
        public const int DOLSHARP = 182;
        public const int ASTAR = 183;
        public const int PRIVATEREF = 184;
        /// <summary>
        /// The five NUM_ names hold the consecutive values 185 to 189, so a range test from 185 to
        /// 189 covers all of them. NUMBER (206) lies outside that block.
        /// </summary>
        public const int NUM_INT = 185;
        public const int NUM_OCTAL = 186;
        public const int NUM_BINARY = 187;
        public const int NUM_HEX = 188;
        public const int NUM_DOUBLE = 189;
        public const int QWEXPR = 190;
        public const int REGEX = 191;
        public const int STRING_LITERAL = 192;
        public const int DOUBLE_QUOTE_STRING = 193;
        public const int COMMAND_OUTPUT = 194;
        public const int REGEX_ANON = 195;
        public const int THING = 196;
        /// <summary>
        /// The five HERE_DOC_ names occupy 197 through 201 in an unbroken run.
        /// </summary>
        public const int HERE_DOC_SINGLE = 197;
        public const int HERE_DOC_DOUBLE = 198;
        public const int HERE_DOC_COMMAND = 199;
        public const int HERE_DOC_REGULAR = 200;
        public const int HERE_DOC_NONE = 201;
        public const int IDENT = 202;
        public const int WORD = 203;
        public const int BLOCK_DOC = 204;
        public const int SIMPLEASSIGN = 205;
        public const int NUMBER = 206;
        public const int REGEX_COMMON_MATCH = 207;
        public const int VARNAME = 208;
        public const int ESCAPED_CHAR = 209;
        public const int START_DELIMITER = 210;
        public const int SINGLE_STRING_CHAR = 211;
        public const int DOUBLE_STRING_CHAR = 212;
        public const int EXEC_STRING_CHAR = 213;
        public const int STRING_CHAR = 214;
        public const int CONTEXT_LINE_FEED = 215;
        public const int LINE_FEED = 216;
        public const int ESCAPED = 217;
        public const int REGEX_MODIFIER = 218;
        /// <summary>
        /// WHITE_SPACE holds the highest code, 219. A table indexed directly by these values needs
        /// 220 slots, from 0 to 219, and slots 0 and 2 stay unused.
        /// </summary>
        public const int WHITE_SPACE = 219;
    }
}
