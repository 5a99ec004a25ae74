/*
 * Assigns integer codes to the node types that the PHP tree walkers and expression nodes compare
 * against, in three groups. PhpParser holds the full set: names bound to a keyword code keep that
 * code, and all the others run consecutively from 200 to 290 in alphabetical order of their names.
 * PhpLexer and QGrammarTokenTypes reuse parser constants for the names they share, so a node
 * tagged under one name compares equal under the other. Their remaining names get codes above the
 * parser's range, apart from MethodNode.
 */
namespace Belvelio.PhpParserToDom
{
    /// <summary>
    /// Node types of the PHP parse tree, under the names the PHP walkers compare against (the generated
    /// parser and its grammar are not in the tree). Where a walker also tests a raw number for the same
    /// node (PhpStatement, PhpMembers, PhpSwitchSections, PhpTypeNode, PhpExpression, PhpTryCatchFinallyStmt,
    /// PhpVariable), the constant takes that number, which is the PHPTokenTypes code of the same keyword, as
    /// FINALLY does; the rest count from 200, clear of those codes.
    /// </summary>
    public class PhpParser
    {
        /// <summary>
        /// The counted codes follow the alphabetical order of the names and skip any name bound to
        /// a keyword code. So ARRAY_ELEMENT_VAR takes 200 and ARRAY_INITIALIZER takes 201, while
        /// ARRAY_INIT, which sorts between them, keeps 136. Two constants with the same value would
        /// make a walker treat their nodes as one type.
        /// </summary>
        public const int ARRAY_ELEMENT_VAR = 200;
        public const int ARRAY_INIT = 136;
        public const int ARRAY_INITIALIZER = 201;
        public const int ASSIGN = 202;
        public const int ASSIGN_AND = 203;
        public const int ASSIGN_BITWISE_AND = 204;
        public const int ASSIGN_BITWISE_OR = 205;
        public const int ASSIGN_CONCAT = 206;
        public const int ASSIGN_DIV = 207;
        public const int ASSIGN_EXPR = 208;
        public const int ASSIGN_MINUS = 209;
        public const int ASSIGN_MOD = 210;
        public const int ASSIGN_MUL = 211;
        public const int ASSIGN_PLUS = 212;
        public const int ASSIGN_XOR = 213;
        public const int BACKQUOTED_EXPR = 36;
        public const int BIT_AND = 214;
        public const int BIT_NOT = 215;
        public const int BIT_OR = 216;
        public const int BIT_XOR = 217;
        public const int BREAK_STATEMENT = 82;
        public const int CAST = 218;
        public const int CATCH_CLAUSE = 44;
        public const int CLASS_DEFINITION = 219;
        public const int COMPILATION_UNIT = 220;
        public const int CONCAT = 221;
        public const int CONSTANT_DECL = 52;
        public const int CONSTANT_ENCAPSED_STRING = 222;
        public const int CONTINUE_STATEMENT = 84;
        public const int DEC = 223;
        public const int DIV = 224;
        public const int DOUBLE_QUOTED_STRING = 37;
        public const int DO_WHILE_STATEMENT = 78;
        public const int ECHO = 225;
        public const int EQUAL = 226;
        public const int EXIT = 227;
        public const int EXPR = 228;
        public const int EXPR_LIST = 229;
        public const int EXPR_STATIC_ARRAY_REF = 230;
        public const int EXPR_STATIC_FIELD_REF = 231;
        public const int FINALLY = 43;
        public const int FOREACH_STATEMENT = 232;
        public const int FORMAL_PARAMETERS = 233;
        public const int FOR_STATEMENT = 71;
        public const int FUNC_DEF = 234;
        public const int GE = 235;
        public const int GLOBAL_STATEMENT = 236;
        public const int GT = 237;
        public const int HEREDOC_BODY = 238;
        public const int HEREDOC_CONST = 239;
        public const int HERE_DOC = 35;
        public const int IDENTICAL = 240;
        public const int IDENTIFIER = 50;
        public const int IF_THEN_ELSE_STATEMENT = 241;
        public const int IF_THEN_STATEMENT = 242;
        public const int INC = 243;
        public const int INCLUDE = 244;
        public const int INCLUDE_ONCE = 245;
        public const int INSTANCE_OF = 246;
        public const int INTERFACE_BODY = 20;
        public const int INTERFACE_DEFINITION = 247;
        public const int INVOKE = 34;
        public const int INVOKE_EXPR_LIST = 248;
        public const int LAND = 249;
        public const int LE = 250;
        public const int LITERAL_FALSE = 251;
        public const int LITERAL_INT = 252;
        public const int LITERAL_NULL = 253;
        public const int LITERAL_TRUE = 254;
        public const int LLIST = 113;
        public const int LNOT = 255;
        public const int LOR = 256;
        public const int LT = 257;
        public const int LXOR = 258;
        public const int MAGIC_CONSTANT = 259;
        public const int METHOD_DECL = 21;
        public const int MINUS = 260;
        public const int MODIFIERS = 261;
        public const int MUL = 262;
        public const int NOT_EQUAL = 263;
        public const int NOT_IDENTICAL = 264;
        public const int NOWDOC_BODY = 265;
        public const int NOWDOC_CONST = 266;
        public const int NOW_DOC = 267;
        public const int OBJ_CREATE = 268;
        public const int PLUS = 269;
        public const int POST_INC = 270;
        public const int PRINT = 271;
        public const int PRIVATE = 272;
        public const int PROTECTED = 273;
        public const int PUBLIC = 274;
        public const int REQUIRE = 275;
        public const int REQUIRE_ONCE = 276;
        public const int SLIST = 277;
        public const int STATEMENT = 278;
        public const int STATEMENTS = 279;
        public const int STAT_RETURN = 85;
        public const int SUBSTRING = 280;
        public const int SUB_EXPR = 281;
        public const int SUPER_CLASS_CLAUSE = 22;
        public const int SWITCH_CASE = 94;
        public const int SWITCH_DEFAULT = 95;
        public const int SWITCH_STATEMENT = 79;
        public const int TERNARY_IF = 282;
        public const int THROW = 45;
        public const int TRY_CATCH_FINALLY_STATEMENT = 42;
        public const int TYPE = 283;
        public const int TYPE_REF = 284;
        public const int UNARY_MINUS = 285;
        public const int USER_ATTR = 286;
        public const int USER_ATTR_TARGET = 287;
        public const int VARIABLE = 288;
        public const int VARIABLE_METHODCALL = 289;
        public const int VAR_DECL = 61;
        /// <summary>
        /// VAR_IDENTIFIER at 290 is the highest counted code, so the next free one is 291.
        /// PhpLexer's own codes start at 330 and QGrammarTokenTypes' own members at 350, which
        /// leaves room below both.
        /// </summary>
        public const int VAR_IDENTIFIER = 290;
        public const int WHILE_STATEMENT = 76;
    }

    /// <summary>Lexer-level node types the member walkers use; shared names keep the parser's values, MethodNode is
    /// the "Name" node (27) PhpMembers takes a method's position from.</summary>
    public class PhpLexer
    {
        /// <summary>
        /// As const aliases these equal the parser codes exactly: ASSIGN is 202, SLIST 277, IDENT
        /// 50, TypeNode 284 and ModifierListNode 261. A node tagged through either class therefore
        /// matches under both names.
        /// </summary>
        public const int ASSIGN = PhpParser.ASSIGN;
        public const int SLIST = PhpParser.SLIST;
        public const int IDENT = PhpParser.IDENTIFIER;
        public const int TypeNode = PhpParser.TYPE_REF;
        public const int ModifierListNode = PhpParser.MODIFIERS;
        /// <summary>
        /// The lexer's own codes run from 330 to 338, above every parser code, so none of them can
        /// be confused with a parser node type.
        /// </summary>
        public const int OP = 330;
        public const int UNARY_OP = 331;
        /// <summary>
        /// MethodNode keeps the fixed code 27. No PhpParser constant uses 27, so it stays distinct
        /// from the parser's node types even though it lies below 200.
        /// </summary>
        public const int MethodNode = 27;
        public const int ArgListNode = 333;
        public const int ConstNode = 334;
        public const int ArrayIndexerNode = 335;
        public const int ParamDeclListNode = 336;
        public const int UnaryOpFromCode = 337;
        public const int BinaryOpFromCode = 338;
    }

    /// <summary>Literal and operand node types read by the expression nodes; shared names keep the parser's values.</summary>
    public enum QGrammarTokenTypes
    {
        /// <summary>
        /// The shared members take the parser values: TYPE is 283, IDENT 50, VARIABLE 288, PLUS
        /// 269, MINUS 260, INTEGER_LITERAL 252, NULL_LITERAL 253 and OBJECT_CREATE_EXPR 268. An
        /// enum member cast to int therefore matches the parser constant of the same node.
        /// </summary>
        TYPE = PhpParser.TYPE,
        IDENT = PhpParser.IDENTIFIER,
        VARIABLE = PhpParser.VARIABLE,
        PLUS = PhpParser.PLUS,
        MINUS = PhpParser.MINUS,
        INTEGER_LITERAL = PhpParser.LITERAL_INT,
        NULL_LITERAL = PhpParser.LITERAL_NULL,
        OBJECT_CREATE_EXPR = PhpParser.OBJ_CREATE,
        /// <summary>
        /// The members after BOOLEAN_LITERAL have no explicit value and count up from 350 by one
        /// each. So BY_REF is 351, STRING_LITERAL is 359 and TYPE_OF is 360. Inserting a member
        /// into this run shifts every later value.
        /// </summary>
        BOOLEAN_LITERAL = 350,
        BY_REF,
        BY_VAL,
        CHAR_LITERAL,
        DECIMAL_LITERAL,
        DOUBLE_LITERAL,
        LONG_LITERAL,
        REAL_LITERAL,
        SINGLE_LITERAL,
        STRING_LITERAL,
        TYPE_OF
    }
}
