namespace Belvelio.PerlParserToDom
{
	using Parser = GARVILIO.CSharp.Parse.Perl.PerlTokenTypes;

	// Token types of the Perl tree under the names the walkers use. The parser's table
	// (GARVILIO.CSharp.Parse.Perl.PerlTokenTypes) numbers the tree; a name the walkers give a parser
	// token kind is that kind's number (the one Factory switches on), and names of no parser kind are
	// numbered after the table (from 230).

	/// <summary>Names of the tree walker.</summary>
	public class PerlTreeParserTokenTypes : Parser
	{
		public const int INC = POST_INC;
		public const int DEC = POST_DEC;
		public const int QUALIFIED_IDENT = PATH_SEPARATOR;
		public const int UNQUALIFIED_IDENT = IDENT;
		public const int APERSAND = 230;
		public const int ATTRVALUE = 231;
		public const int BUILTIN_TYPE = 232;
		public const int CAST = 233;
		public const int DOUBLE = 234;
		public const int INT = 235;
		public const int INT_REP = 236;
		public const int LIST = 237;
		public const int LITERAL_do = 238;
		public const int LONG = 239;
		public const int LONG_REP = 240;
		public const int OUT = 241;
		public const int PERCENTOP = 242;
		public const int SCALAROP = 243;
		public const int STRING = 244;
	}

	/// <summary>Names of the declarations and statements.</summary>
	public class PerlDefTokenTypes : Parser
	{
		public const int STATEMENTS = SLIST;
		public const int IF_STMT = IF;
		public const int SWITCH_STMT = SWITCH;
		public const int RETURN_STMT = RETURN;
		public const int FOR_INCR = FOR_ITERATOR;
		public const int TYPE_REF = TYPE;
		public const int ident = IDENT;
		public const int qualIdent = PATH_SEPARATOR;
		public const int CONTINUE_STMT = 250;
		public const int DECLARATOR = 251;
		public const int FOR_EXPRESSION = 252;
		public const int VARIABLE_DECL_STMT = 253;
	}

	/// <summary>Names of the expressions and literals.</summary>
	public class PerlTokenTypes : Parser
	{
		public const int Arguments = ELIST;
		public const int IndexerExpr = INDEX_OP;
		public const int QualifiedIdentifier = PATH_SEPARATOR;
		public const int NUMBER_INT = NUM_INT;
		public const int NUMBER_HEX = NUM_HEX;
		public const int NUMBER_FLOAT = NUM_DOUBLE;
		public const int CHAR_LITERAL = STRING_CHAR;
		public const int ArrayExpr = 260;
		public const int ConstantExpr = 261;
		public const int ContainerExpr = IDENT_ACCESS;
		public const int FormalArrayType = 263;
		public const int FormalHashType = 264;
		public const int LITERAL_ignore = 265;
		public const int NUMBER_LONG = 266;
		public const int STRING_CONST = 267;
		public const int Specifier = 268;
		public const int TYPE_sub = 269;
		public const int VARIANT_TypeExpr = 270;
	}

	/// <summary>Names of the lexer-level nodes.</summary>
	public class LexerTokenTypes : Parser
	{
		public const int INC = POST_INC;
		public const int DEC = POST_DEC;
		public const int CALL = METHOD_CALL;
		public const int EXPR_LIST = ELIST;
		public const int ID = IDENT;
		public const int QUALIDENT = PATH_SEPARATOR;
		public const int DECL_ARG = PARAMETER_DEF;
		public const int ARRAY_INDXR = INDEX_OP;
		public const int INDEX_INDXR = VALUE_OP;
		public const int ATTRIB = 280;
		public const int ATTR_TARGET = 281;
		public const int CONST_STR = 282;
		public const int MAPPING = 283;
		public const int SCOPE = 284;
	}

	/// <summary>Node kinds of the expression and member walkers, compared as (int) values.</summary>
	public enum PerlExpressionMain
	{
		EXPRESSION = Parser.EXPR,
		COMPOUNDSTMT = Parser.SLIST,
		DECLARGS = Parser.PARAMETERS,
		IDENT = Parser.IDENT,
		QUALIDENT = Parser.PATH_SEPARATOR,
		RETURN = Parser.RETURN,
		TYPEREF = Parser.TYPE,
		SINGLE_LINE_COMMENT = Parser.LINE_COMMENT,
		MULTI_LINE_COMMENT = Parser.MULTILINE_COMMENT,
		INDEXER = PerlAST.INDEXER,
		INLINE_MULTI_LINE_COMMENT = 290,
		BINARYOP = 291,
		OP_EXPR = 292,
		TAG = 293,
		UNARYOP = 294,
		UNARYSIGN = 295
	}

	public partial class PerlAST
	{
		// Node kinds the node classes name without a holder.
		public const int IDENT = Parser.IDENT;
		public const int TYPE = Parser.TYPE;
		public const int ASSIGN = Parser.ASSIGN;
		public const int CLASS = Parser.CLASS_DEF;
		public const int BODY = Parser.OBJBLOCK;
		public const int METHOD = Parser.METHOD_DEF;
		public const int CTOR = Parser.CTOR_DEF;
		public const int VARIABLE = Parser.VARIABLE_DEF;
		public const int ARGS = Parser.PARAMETERS;
		public const int COMMENT = Parser.LINE_COMMENT;
		public const int INDEXER = 300;
		public const int THIS = 301;
		public const int RESULT = 302;
	}
}
