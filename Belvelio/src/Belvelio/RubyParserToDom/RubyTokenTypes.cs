namespace Belvelio.RubyParserToDom
{
    /// <summary>Node types of the Ruby parse tree the type and statement walkers compare against (the generated
    /// parser and its grammar are not in the tree). Values count from 300, clear of the raw type numbers
    /// some node classes test. STATEMENTS here is a type body (RubyMembers); RubyLexer.STATEMENTS is a
    /// statement list (RubyStatements).</summary>
    public class RubyTokenTypes
    {
        public const int BLOCK = 300;
        public const int CLASS = 301;
        public const int CONST = 302;
        public const int ENSURE = 303;
        public const int EXPR = 304;
        public const int EXTENDS_CLAUSE = 305;
        public const int FOR = 306;
        public const int INCLUDE_CLAUSE = 307;
        public const int LITERAL_catch = 308;
        public const int METHOD = 309;
        public const int NDEX = 310;
        public const int PARAM = 311;
        public const int QUAL_IDENT = 312;
        public const int RESCUE = 313;
        public const int SCOPE = 314;
        public const int STATEMENTS = 315;
        public const int TYPE = 316;
        public const int TYPEREF = 317;
        public const int VARIABLE = 318;
        public const int VARIABLE_PARAMETER = 319;
    }

    /// <summary>Lexer-level node types the method and comment walkers use.</summary>
    public class RubyLexer
    {
        public const int ASSIGN = 320;
        public const int DOC_COMMENT = 321;
        public const int DOT2 = 322;
        public const int DOT3 = 323;
        public const int EQUALS = 324;
        public const int LITERAL_return = 325;
        public const int METHOD_ARGS = 326;
        public const int ML_COMMENT = 327;
        public const int PARAMS = 328;
        public const int SL_COMMENT = 329;
        public const int STATEMENTS = 330;
        public const int WRAPPING_PARENS = 331;
    }

    /// <summary>Expression-level node types the expression walkers use.</summary>
    public class RubyParserTokenTypes
    {
        public const int ARGS = 332;
        public const int CLASS_VAR = 333;
        public const int EXPRESSION = 334;
        public const int EXPRESSION_LIST = 335;
        public const int FOLLOW = 336;
        public const int FUNCTION_CALL = 337;
        public const int IDENTIFIER = 338;
        public const int ID_AND_ARGS = 339;
        public const int MemberAccess = 340;
    }

    /// <summary>Statement-level node types; EXPR and TYPEREF are the same nodes as RubyTokenTypes'.</summary>
    public class RubyParser
    {
        public const int ASSIGNMENT_LIST = 341;
        public const int COND_EXPR = 342;
        public const int ELSE = 343;
        public const int EXPR = RubyTokenTypes.EXPR;
        public const int INIT = 344;
        public const int PAIR_OP = 345;
        public const int STMT_LIST = 346;
        public const int TYPEREF = RubyTokenTypes.TYPEREF;
        public const int WHEN = 347;
    }
}
