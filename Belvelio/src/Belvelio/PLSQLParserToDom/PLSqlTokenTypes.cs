using GARVILIO.CSharp.Parse.PLSQL;

namespace Belvelio.PLSQLParserToDom
{
	/// <summary>
	/// Token types of the PL/SQL tree under the names the walkers use. The parser's table
	/// (PLSqlParserTokenTypes) numbers the tree; a name the walkers give a parser token kind is that
	/// kind's number (the one Factory switches on), and names of no parser kind are numbered after
	/// the table.
	/// </summary>
	public class PLSqlTokenTypes : PLSqlParserTokenTypes
	{
		public const int QUAL_IDENT = DOT;
		public const int TYPE_DECL = CLASS_DEF;
		public const int PLSqlClassNode = CLASS_DEF;
		public const int BASECLASSES = EXTENDS_CLAUSE;
		public const int CLASS__ = OBJBLOCK;
		public const int DECL_ARGS = PARAMETERS;
		public const int STATEMENT_LIST = SLIST;
		public const int TYPE_ = TYPE;
		public const int VAR_DECL = VARIABLE_DEF;
		public const int LITERAL_TRUE = TRUE;
		public const int LITERAL_FALSE = FALSE;
		public const int LITERAL_bool = LITERAL_boolean;
		public const int LITERAL_this = SELF;
		public const int ARRAY_RANK = 410;
		public const int CLASS = 411;
		public const int FD = 412;
		public const int FS = 413;
		public const int IDENTIFIER = IDENT;
		public const int INT = 415;
		public const int LITERAL_byte = 416;
		public const int LITERAL_object = 417;
		public const int LITERAL_out = 418;
		public const int LITERAL_ref = 419;
		public const int LITERAL_super = 420;
		public const int OPT_ANNOT = 421;
		public const int VARCHAR2 = 422;
		public const int EXIT_LABEL = 423;
		public const int COMMENT = 424;
	}

	/// <summary>The statement kinds under the names the statement walkers use.</summary>
	public class PLSQLTokenTypes : GARVILIO.CSharp.Parse.PLSQL.PLSQLTokenTypes
	{
		public const int STMT_LIST = PLSqlParserTokenTypes.SLIST;
		public const int IF_STMT = PLSqlParserTokenTypes.IF_;
		public const int ITER_WHILE_STMT = PLSqlParserTokenTypes.WHILE_;
		public const int ITER_FOR_STMT = PLSqlParserTokenTypes.FOR;
		public const int RETURN_STMT = PLSqlParserTokenTypes.RETURN;
		public const int LABELED_STMT = PLSqlParserTokenTypes.LABELED_STAT;
		public const int TRY_CATCH_STMT = PLSqlParserTokenTypes.TRY;
		public const int TRHOW_STMT = PLSqlParserTokenTypes.THROW;
		public const int CONST_DECL_STMT = PLSqlParserTokenTypes.VARIABLE_DEF;
		public const int ELEMENT_TYPE_REF = PLSqlParserTokenTypes.TYPE;
		public const int VARIABLE_DECL_STMT = 430;
		public const int ITER_DO_STMT = 431;
		public const int DECLARATOR = 432;
		public const int NIL_EXPR = 433;
	}

	/// <summary>The modifier names the resolve passes test MemberDecl.Attributes by: each is its Modifiers value.</summary>
	public static class Core
	{
		public static class AttributeEnum
		{
			public const Belvelio.Dom.Modifiers None = Belvelio.Dom.Modifiers.Empty;
			public const Belvelio.Dom.Modifiers Public = Belvelio.Dom.Modifiers.Public;
			public const Belvelio.Dom.Modifiers Protected = Belvelio.Dom.Modifiers.Protected;
			public const Belvelio.Dom.Modifiers Internal = Belvelio.Dom.Modifiers.Internal;
			public const Belvelio.Dom.Modifiers Private = Belvelio.Dom.Modifiers.Private;
			public const Belvelio.Dom.Modifiers Static = Belvelio.Dom.Modifiers.Static;
			public const Belvelio.Dom.Modifiers Abstract = Belvelio.Dom.Modifiers.Abstract;
			public const Belvelio.Dom.Modifiers New = Belvelio.Dom.Modifiers.New;
		}
	}

	/// <summary>An operator declaration whose text names no operator is a conversion (to the type it names).</summary>
	public static class PLSqlOperatorType
	{
		public const Belvelio.Dom.Operator CONVERSION = Belvelio.Dom.Operator.NotAnOperator;
	}
}
