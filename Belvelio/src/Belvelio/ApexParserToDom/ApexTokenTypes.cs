// The token types of the Apex grammar as the walkers of this folder name them. The generated lexer and
// parser (and their grammar) are not in the repository; the numbers are chosen to agree with the raw type
// numbers the walkers compare (5 modifiers, 6 member block, 7 statement list, 13 type, 18/19 base-type
// clauses, 21 parameter, 23 cast, 24 index, 27 call, 28 expression, 29 array initialiser, 50/101
// annotations, 71 identifier, 72 qualified identifier, 113 initialiser, 150 catch, 179/180 ++/--), and
// the other holders' names for the same node point at one ApexLexer value.
namespace Belvelio.ApexParserToDom
{
    /// <summary>
    /// Holds the base value of every token kind, and most names in the classes below alias one of
    /// these. The 121 constants here all have different values between 5 and 180, with gaps, so a
    /// node's Type matches at most one name in this class.
    /// </summary>
    public static class ApexLexer
    {
        /// <summary>
        /// The header lists both 101 and 50 as annotations. A check against only one of them does
        /// not match nodes of the other.
        /// </summary>
        public const int ANNOTATION = 101;
        public const int ANNOTATIONS = 50;
        public const int ARGLIST = 40;
        public const int ARRAY = 41;
        public const int ARRAY_DECLARATOR = 17;
        public const int ARRAY_INIT = 29;
        /// <summary>
        /// ASSIGN takes 113, the value the header gives for an initialiser.
        /// </summary>
        public const int ASSIGN = 113;
        public const int ATTRIBVALUE = 42;
        public const int AUTO_PROPERTY = 43;
        public const int BAND = 45;
        public const int BAND_ASSIGN = 46;
        public const int BNOT = 47;
        public const int BNOT_ASSIGN = 48;
        public const int BOOL = 49;
        public const int BOR = 51;
        public const int BOR_ASSIGN = 53;
        public const int BREAK = 54;
        public const int BSR = 55;
        public const int CATCH = 150;
        public const int CHAR_LITERAL = 56;
        public const int CLASS_DEF = 14;
        public const int CONTINUE = 57;
        public const int CTOR_DEF = 8;
        public const int DEC = 180;
        public const int DELETE_STMT = 58;
        public const int DIV = 59;
        public const int DIV_ASSIGN = 60;
        public const int DO = 61;
        public const int DOUBLE = 62;
        public const int ENUM_CONSTANT_DEF = 63;
        public const int ENUM_DEF = 64;
        public const int EXACT_EQUAL = 65;
        public const int EXPR = 67;
        /// <summary>
        /// EXPRESSION (28) and EXPR (67) are different kinds. The classes below map names onto
        /// either of them, so look at which one a name reaches before comparing.
        /// </summary>
        public const int EXPRESSION = 28;
        public const int EXPR_STMT = 68;
        public const int EXTENDS_CLAUSE = 18;
        public const int FALSE = 69;
        public const int FINAL = 39;
        public const int FLOATING_POINT_DECIMAL = 70;
        public const int FOR = 73;
        public const int FOR_EACH = 74;
        public const int GE = 75;
        public const int GENERIC_TYPE = 76;
        public const int GT = 78;
        /// <summary>
        /// ID (72) and IDENT (71) differ by one. Several aliases below resolve to each of them.
        /// </summary>
        public const int ID = 72;
        public const int IDENT = 71;
        public const int IF = 79;
        public const int IMPORT = 30;
        public const int INC = 179;
        /// <summary>
        /// INDEX_OP is 24. GrammarTokenTypes.INDEXER reaches it, but ApexTokenTypes.INDEXER is 184,
        /// so the two INDEXER names never match the same node.
        /// </summary>
        public const int INDEX_OP = 24;
        public const int INITIAL = 80;
        public const int INSERT_STMT = 81;
        public const int INSTANCEOF = 82;
        public const int INT = 83;
        public const int INTERFACE_DEF = 15;
        public const int INTERFACE_EXTENDS_CLAUSE = 19;
        public const int INVOKE = 27;
        public const int IS_EQUAL = 84;
        public const int LABELED_STAT = 22;
        public const int LE = 85;
        public const int LIST_TYPE = 86;
        public const int LNOT = 87;
        public const int LOGICAL_AND = 88;
        public const int LOGICAL_OR = 89;
        public const int LT = 90;
        public const int MAP_TYPE = 91;
        public const int MERGE_STMT = 92;
        public const int METHOD_DEF = 9;
        public const int MINUS = 93;
        public const int MINUS_ASSIGN = 94;
        public const int MODIFIERS = 5;
        public const int MOD_ASSIGN = 95;
        public const int NEW_POSTFIX_EXPR = 96;
        public const int NOT_EQUAL = 97;
        public const int NULL = 98;
        public const int OBJBLOCK = 6;
        public const int PACKAGE_DEF = 16;
        public const int PARAMETERS = 20;
        public const int PARAMETER_DEF = 21;
        public const int PLUS = 99;
        public const int PLUS_ASSIGN = 100;
        public const int POSTFIX_EXPR = 102;
        public const int PROPERTY_DEF = 103;
        public const int QUESTION = 104;
        public const int REAL = 105;
        public const int REM = 106;
        public const int RETURN = 107;
        public const int SET_TYPE = 108;
        public const int SL = 109;
        /// <summary>
        /// SLIST (7) is the value behind ApexTokenTypes.SLIST and STATEMENTS and
        /// ApexTreeParserTokenTypes.STATEMENTS_BLOCK. It is the kind ApexConstructorNode treats as
        /// a body.
        /// </summary>
        public const int SLIST = 7;
        public const int SL_ASSIGN = 110;
        public const int SOQL_EXPR = 111;
        public const int SR = 112;
        public const int SR_ASSIGN = 114;
        public const int STAR = 115;
        public const int STAR_ASSIGN = 116;
        public const int STATIC_INIT = 12;
        public const int STRING = 117;
        public const int SUPER = 118;
        public const int SWITCH = 119;
        public const int SYNC = 120;
        public const int THIS = 121;
        public const int THROW = 122;
        public const int TRIGGER_DEF = 123;
        public const int TRUE = 124;
        public const int TRY = 125;
        /// <summary>
        /// TYPE (13) is reached by ApexTokenTypes.TYPE and TYPE_NAME and by the TYPE_REF of the
        /// three other classes.
        /// </summary>
        public const int TYPE = 13;
        public const int TYPECAST = 23;
        public const int TYPE_ARGUMENT = 126;
        public const int TYPE_ARGUMENTS = 127;
        public const int TYPE_PARAMETERS = 128;
        public const int UNARY_MINUS = 31;
        public const int UNARY_PLUS = 32;
        public const int UNARY_QUAL = 129;
        public const int UNDELETE_STMT = 130;
        public const int UPDATE_STMT = 131;
        public const int UPSERT_STMT = 132;
        public const int VARIABLE_DEF = 10;
        public const int WHILE = 133;
        public const int XOR = 134;
        public const int XOR_ASSIGN = 135;
    }
    /// <summary>
    /// Holds the names the walkers of this folder compare, such as ApexConstructorNode's
    /// PARAM_DEFINITIONS, IDENT and SLIST. Eight of them (CASE, DEFAULT, ENDFOR, INDEXER, ITERVAL,
    /// REFORMAT, SWITCH_SECTION, TRIGGER_CONDITION) take 181 to 188. Those are above every
    /// ApexLexer value, so no lexer kind matches them.
    /// </summary>
    public static class ApexTokenTypes
    {
        public const int CASE = 181;
        public const int CHAR_LITERAL = ApexLexer.CHAR_LITERAL;
        public const int CLASS_DEF = ApexLexer.CLASS_DEF;
        public const int CONTINUE = ApexLexer.CONTINUE;
        public const int CTOR_DEF = ApexLexer.CTOR_DEF;
        public const int DEFAULT = 182;
        public const int ENDFOR = 183;
        public const int ENHANCED_FOR = ApexLexer.FOR_EACH;
        public const int ENUM_CONSTANT_DEF = ApexLexer.ENUM_CONSTANT_DEF;
        public const int ENUM_DEF = ApexLexer.ENUM_DEF;
        public const int EXPR = ApexLexer.EXPR;
        public const int EXPRESSION = ApexLexer.EXPRESSION;
        public const int IDENT = ApexLexer.IDENT;
        public const int INDEXER = 184;
        public const int INTERFACE_DEF = ApexLexer.INTERFACE_DEF;
        public const int ITERVAL = 185;
        public const int METHOD = ApexLexer.METHOD_DEF;
        public const int PARAMETERS = ApexLexer.PARAMETERS;
        /// <summary>
        /// PARAM_DEFINITIONS and PARAMETERS are both 20, so a node's Type cannot tell them apart.
        /// </summary>
        public const int PARAM_DEFINITIONS = ApexLexer.PARAMETERS;
        public const int PROPERTY = ApexLexer.PROPERTY_DEF;
        public const int QUAL_IDENT = ApexLexer.ID;
        public const int REFORMAT = 186;
        public const int SLIST = ApexLexer.SLIST;
        public const int STATEMENTS = ApexLexer.SLIST;
        /// <summary>
        /// STATEMENT_INCREMENT shares 42 with ATTRIBVALUE, and STATEMENT_INIT shares 80 with
        /// INITIAL. A node of either lexer kind matches the matching name here.
        /// </summary>
        public const int STATEMENT_INCREMENT = ApexLexer.ATTRIBVALUE;
        public const int STATEMENT_INIT = ApexLexer.INITIAL;
        public const int STATIC_INIT = ApexLexer.STATIC_INIT;
        public const int STRING_LITERAL = ApexLexer.STRING;
        public const int SWITCH_SECTION = 187;
        public const int TRIGGER_CONDITION = 188;
        public const int TYPE = ApexLexer.TYPE;
        public const int TYPE_NAME = ApexLexer.TYPE;
        public const int VARIABLE = ApexLexer.VARIABLE_DEF;
        /// <summary>
        /// VARIABLE_DECLARATORS is 71, the same value as IDENT, so a test for one is true for every
        /// node of the other.
        /// </summary>
        public const int VARIABLE_DECLARATORS = ApexLexer.IDENT;
        /// <summary>
        /// VECTOR_TYPE and QUAL_IDENT both resolve to ID (72), as does
        /// ApexParserTokenTypes.QUALIFIED_TYPE_SPEC.
        /// </summary>
        public const int VECTOR_TYPE = ApexLexer.ID;
    }
    /// <summary>
    /// Holds the tree-walker names: aliases of ApexLexer values plus CONSTANT_DECL, GETSET, SUB,
    /// UNARY and USING, which take 189 to 193 in that order.
    /// </summary>
    public static class ApexTreeParserTokenTypes
    {
        public const int ARGS = ApexLexer.ARGLIST;
        public const int BREAK = ApexLexer.BREAK;
        public const int CONSTANT_DECL = 189;
        public const int CONTINUE = ApexLexer.CONTINUE;
        public const int DO_STATEMENT = ApexLexer.DO;
        /// <summary>
        /// EXPR here is 28, the value of EXPRESSION, while ApexTokenTypes.EXPR is 67. The same name
        /// reaches a different kind depending on its class.
        /// </summary>
        public const int EXPR = ApexLexer.EXPRESSION;
        public const int FOR_STATEMENT = ApexLexer.FOR;
        public const int GETSET = 190;
        public const int IF_STATEMENT = ApexLexer.IF;
        /// <summary>
        /// INTERFACE is 71, the plain identifier kind, and not INTERFACE_DEF (15).
        /// </summary>
        public const int INTERFACE = ApexLexer.IDENT;
        public const int LABELED = ApexLexer.LABELED_STAT;
        public const int LOCK_STATEMENT = ApexLexer.SYNC;
        public const int RELOP_GREATER = ApexLexer.GT;
        public const int RELOP_LESS = ApexLexer.LT;
        public const int RETURN = ApexLexer.RETURN;
        public const int STATEMENTS_BLOCK = ApexLexer.SLIST;
        public const int SUB = 191;
        public const int SWITCH_STATEMENT = ApexLexer.SWITCH;
        public const int THROW = ApexLexer.THROW;
        public const int TRY_CATCH_FINALLY_STATEMENT = ApexLexer.TRY;
        public const int TYPE_REF = ApexLexer.TYPE;
        public const int UNARY = 192;
        public const int USING = 193;
        public const int VARIABLE_DECL = ApexLexer.VARIABLE_DEF;
        public const int WHILE_STATEMENT = ApexLexer.WHILE;
    }
    /// <summary>
    /// Holds a small set of names for expression walkers. INDEXER here is 24, and POST_INCR and
    /// POST_DECR are 179 and 180, the ++ and -- values in the header.
    /// </summary>
    public static class GrammarTokenTypes
    {
        public const int ARGS = ApexLexer.ARGLIST;
        public const int IDENT = ApexLexer.IDENT;
        public const int INDEXER = ApexLexer.INDEX_OP;
        public const int INVOKE = ApexLexer.INVOKE;
        public const int POST_DECR = ApexLexer.DEC;
        public const int POST_INCR = ApexLexer.INC;
        public const int TYPE_REF = ApexLexer.TYPE;
    }
}

namespace Belvelio.Parser.Apex
{
    using Belvelio.ApexParserToDom;
    /// <summary>
    /// Holds the parser-side names in their own namespace. Those without an ApexLexer alias take
    /// 194 to 212, one value each. They continue past the 181 to 193 used above, so none of the new
    /// values in the four alias classes collide.
    /// </summary>
    public static class ApexParserTokenTypes
    {
        public const int ANNOTATION = ApexLexer.ANNOTATION;
        public const int ARRAY_DECLARATOR = ApexLexer.ARRAY_DECLARATOR;
        public const int ASC = 194;
        public const int DESC = 195;
        public const int DOT = 196;
        public const int DecimalFormat = 197;
        public const int IDENT = ApexLexer.IDENT;
        public const int LITERAL_Blob = 198;
        public const int LITERAL_Boolean = 199;
        public const int LITERAL_Date = 200;
        public const int LITERAL_Datetime = 201;
        public const int LITERAL_Decimal = 202;
        public const int LITERAL_Double = 203;
        public const int LITERAL_ID = 204;
        public const int LITERAL_Integer = 205;
        public const int LITERAL_Long = 206;
        public const int LITERAL_Object = 207;
        public const int LITERAL_String = 208;
        /// <summary>
        /// LITERAL_new is 67, the same as ApexLexer.EXPR and ApexTokenTypes.EXPR, so it matches
        /// every node of that kind.
        /// </summary>
        public const int LITERAL_new = ApexLexer.EXPR;
        public const int LITERAL_null = ApexLexer.NULL;
        public const int LITERAL_out = 209;
        public const int LITERAL_ref = 210;
        public const int LITERAL_super = ApexLexer.SUPER;
        public const int LITERAL_this = ApexLexer.THIS;
        public const int LITERAL_void = 211;
        public const int MODIFIERS = ApexLexer.MODIFIERS;
        public const int NUM_DECIMAL = ApexLexer.FLOATING_POINT_DECIMAL;
        public const int NUM_DOUBLE = ApexLexer.DOUBLE;
        public const int NUM_INT = ApexLexer.INT;
        public const int Number = 212;
        /// <summary>
        /// QUALIFIED_TYPE_SPEC is 72, shared with ApexTokenTypes.QUAL_IDENT and VECTOR_TYPE.
        /// </summary>
        public const int QUALIFIED_TYPE_SPEC = ApexLexer.ID;
        public const int StringLiteral = ApexLexer.STRING;
        /// <summary>
        /// TYPE_REF is 13, the same value as the TYPE_REF in ApexTreeParserTokenTypes and
        /// GrammarTokenTypes.
        /// </summary>
        public const int TYPE_REF = ApexLexer.TYPE;
    }
}
