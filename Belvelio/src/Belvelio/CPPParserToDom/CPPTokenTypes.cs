// The token types the C++ walkers name, under the holders they name. The numbers are the grammar's own:
// CppTokenTypes (Belvelio/src/CppTokenTypes.cs) carries them, and the walkers' raw type numbers
// (7 statement list, 9 method, 18 type, 19 class, 34 expression, 65 identifier, 196 if, ...) are its
// values; each name here points at the CppTokenTypes constant for the same node.
namespace Belvelio.CPPParserToDom
{
    /// <summary>
    /// Each alias here is a const, so it is copied into every comparison at compile time. Changing
    /// a CppTokenTypes value therefore needs a rebuild of the code that uses it.
    /// </summary>
    public static class CPPParserTokenTypes
    {
        /// <summary>
        /// This has the same value as CPPAST.MODIFIER, so both names match the node Factory wraps
        /// as CPPModifierAttributes.
        /// </summary>
        public const int DECL_ATTRIBUTE = CppTokenTypes.MODIFIERS;
        public const int EXPR = CppTokenTypes.EXPR;
        public const int EXPR_LIST = CppTokenTypes.ELIST;
        public const int FOR_CONDITION = CppTokenTypes.FOR_CONDITION;
        public const int FOR_INIT = CppTokenTypes.FOR_INIT;
        public const int FOR_ITERATOR = CppTokenTypes.FOR_ITERATOR;
        public const int ID = CppTokenTypes.IDENT;
        public const int INDEX = CppTokenTypes.INDEX_OP;
        public const int LITERAL_case = CppTokenTypes.LITERAL_case;
        public const int LITERAL_default = CppTokenTypes.LITERAL_default;
        /// <summary>
        /// LITERAL_new covers both kinds of creation; a Type test against this name matches both
        /// the array and the object nodes Factory builds.
        /// </summary>
        public const int ObjectCreateExpr = CppTokenTypes.LITERAL_new;
        public const int REF = CppTokenTypes.UNARY_BAND;
        public const int STAT_SEQ = CppTokenTypes.SLIST;
        /// <summary>
        /// Factory has no case for TYPE_ARGUMENTS, so a node this name matches is a plain CPPAST;
        /// the same holds for LITERAL_case and LITERAL_default.
        /// </summary>
        public const int TEMPLATE_INST = CppTokenTypes.TYPE_ARGUMENTS;
        /// <summary>
        /// The same value is also exposed as TokenTypes.TOK_TYPE_NAME, CPPAST.TYPE_REF,
        /// CPPLexer.Type and Cpp.TYPEREF.
        /// </summary>
        public const int Type = CppTokenTypes.TYPE;
    }

    public static class TokenTypes
    {
        public const int DEC = CppTokenTypes.DEC;
        public const int DOT = CppTokenTypes.DOT;
        public const int IDENT = CppTokenTypes.IDENT;
        public const int INC = CppTokenTypes.INC;
        public const int LPAREN = CppTokenTypes.LPAREN;
        public const int STRING_LITERAL = CppTokenTypes.STRING_LITERAL;
        /// <summary>
        /// ELIST is the argument list that Factory wraps as CPPArgs, and it is the same value as
        /// CPPParserTokenTypes.EXPR_LIST.
        /// </summary>
        public const int TOK_ARGUMENTS = CppTokenTypes.ELIST;
        public const int TOK_TYPE_NAME = CppTokenTypes.TYPE;
    }

    /// <summary>
    /// The token names the type-reference and primary-expression walkers (CPPTypeRefArgAndPrimaryNodes.cs) use
    /// unqualified, as constants every node class inherits.
    /// </summary>
    public partial class CPPAST
    {
        /// <summary>
        /// These constants are declared on CPPAST, so every node class derived from it can use them
        /// unqualified.
        /// </summary>
        protected const int IDENT = CppTokenTypes.IDENT;
        protected const int TYPE_REF = CppTokenTypes.TYPE;
        protected const int INDEX_OP = CppTokenTypes.INDEX_OP;
        protected const int MODIFIER = CppTokenTypes.MODIFIERS;
        /// <summary>
        /// ARRAY_DECLARATOR is the child kind Factory looks for when deciding between array and
        /// object creation.
        /// </summary>
        protected const int ARRAY_MARKER = CppTokenTypes.ARRAY_DECLARATOR;
        protected const int ARRAY_ASSIGN = CppTokenTypes.ARRAY_INIT;
        protected const int LITERAL_PARAMS = CppTokenTypes.TRIPLE_DOT;
        /// <summary>
        /// Both constants map to CPPBooleanLiteral in Factory.
        /// </summary>
        protected const int CONSTANT_bool = CppTokenTypes.LITERAL_true;
        protected const int CONSTANT_bool2 = CppTokenTypes.LITERAL_false;
        /// <summary>
        /// NUM_INT and HEX_DIGIT both map to CPPIntegerLiteral; NUM_LONG, which Factory also maps
        /// there, has no alias here.
        /// </summary>
        protected const int CONSTANT_int = CppTokenTypes.NUM_INT;
        protected const int CONSTANT_int_hex = CppTokenTypes.HEX_DIGIT;
        /// <summary>
        /// LITERAL_long has no Factory case, so it matches a plain CPPAST.
        /// </summary>
        protected const int CONSTANT_reserved_long = CppTokenTypes.LITERAL_long;
        protected const int CONSTANT_void = CppTokenTypes.LITERAL_void;
        protected const int CONSTANT_float = CppTokenTypes.NUM_FLOAT;
        protected const int CONSTANT_double = CppTokenTypes.NUM_DOUBLE;
        protected const int CONSTANT_char = CppTokenTypes.CHAR_LITERAL;
        protected const int CONSTANT_string = CppTokenTypes.STRING_LITERAL;
        protected const int CONSTANT_nil = CppTokenTypes.LITERAL_null;
        protected const int RESERVED_THIS = CppTokenTypes.LITERAL_this;
        protected const int RESERVED_PARENT = CppTokenTypes.LITERAL_super;
        protected const int RESERVED_NEW = CppTokenTypes.LITERAL_new;
        // Kinds the grammar's table has no entry for: numbers above its last one.
        protected const int CONSTANT_char_hex = 260;
        /// <summary>
        /// Because these lie outside CppTokenTypes, Factory has no case for them, and a node
        /// carrying one of these values would become a plain CPPAST.
        /// </summary>
        protected const int CONSTANT_float32 = 261;
        protected const int CONSTANT_float64 = 262;
        protected const int CONSTANT_float128 = 263;
        protected const int CLASSNAME = 264;
        protected const int FUNCTION_PTR = 265;
        protected const int FUNCTION_PTR_CALL = 266;
    }

    public static class CPPLexer
    {
        /// <summary>
        /// Factory has no case for CASE_GROUP, so a node of this kind is a plain CPPAST.
        /// </summary>
        public const int CASE_GROUP = CppTokenTypes.CASE_GROUP;
        public const int Type = CppTokenTypes.TYPE;
    }
}

namespace Belvelio.Syntax
{
    public static class Cpp
    {
        public const int CATCH = CppTokenTypes.LITERAL_catch;
        public const int EXPR = CppTokenTypes.EXPR;
        /// <summary>
        /// LITERAL_finally has no Factory case, while CATCH maps to CPPCatchClause.
        /// </summary>
        public const int FINALLY = CppTokenTypes.LITERAL_finally;
        public const int IDENT = CppTokenTypes.IDENT;
        /// <summary>
        /// PARAMETER_DEF is the kind Factory wraps as CPPDeclArg.
        /// </summary>
        public const int IMPLICIT_VAR = CppTokenTypes.PARAMETER_DEF;
        /// <summary>
        /// FOR_CONDITION is handled exactly like EXPR, both in Factory and in CPPStatements.
        /// </summary>
        public const int SIMPLE_EXPR = CppTokenTypes.FOR_CONDITION;
        public const int STMTS = CppTokenTypes.SLIST;
        public const int TERNARY = CppTokenTypes.QUESTION;
        public const int TYPEREF = CppTokenTypes.TYPE;
        /// <summary>
        /// Outside a body this matches a CPPFieldNode, and inside one CPPStatements rebuilds it as
        /// CPPVariableDeclStmt.
        /// </summary>
        public const int VAR_DEF = CppTokenTypes.VARIABLE_DEF;
        public const int VAR_DEF_LST = CppTokenTypes.INITIALIZE_VAR;
        public const int _LABEL = CppTokenTypes.LABELED_STAT;
        /// <summary>
        /// Only the true literal is aliased here; a test against this name alone misses false.
        /// </summary>
        public const int booleanLiteral = CppTokenTypes.LITERAL_true;
    }
}
