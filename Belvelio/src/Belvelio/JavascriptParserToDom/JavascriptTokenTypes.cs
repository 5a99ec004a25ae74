namespace Belvelio.JavascriptParserToDom
{
	/// <summary>
	/// Token types of the JavaScript parse tree, on the parser's own table (GARVILIO.CSharp.Parse.Javascript): the
	/// names the walkers use beside it are that table's tokens under the walkers' names, or new kinds numbered after
	/// it. The walkers name them through five holders, which all read this one table.
	/// </summary>
	public class JavascriptParserTokenTypes : GARVILIO.CSharp.Parse.Javascript.JavascriptParserTokenTypes
	{
		public const int QUALIFIED_IDENT = DOT;
		public const int REGEXPR = REGEX;
		public const int SINGLE_COMMENT = SL_COMMENT;
		public const int TOKEN_NULL = NULL;
		public const int TYPEOF = LITERAL_typeof;
		public const int AT = 140;
		public const int BLOCK_COMMENT = 141;
		public const int CHAR_LITERAL = 142;
		public const int LITERAL_String = 143;
		public const int OUT = 144;
		public const int REF = 145;
		public const int MEMBER_ACCESS = 146;
		public const int LABELED_STATEMENT = 147;
		public const int VAR_LIST = 148;
		public const int JAVASCRIPT_FILECONTENTS = 149;
		public const int DECLR_INIT = ASSIGN;
		public const int DECLR_ITEM = PARAMETER_DEF;
		public const int PARAMDECLR = 152;
		public const int CUSTOMATTRIBUTE = 153;
		public const int CUSTOMATTRIBUTETARGET = 154;
	}

	/// <summary>The statement walkers' names.</summary>
	public class JavascriptTokenTypes : JavascriptParserTokenTypes
	{
		public const int Block = SLIST;
		public const int OPEN_BLOCK = SLIST;
		public const int Expression = EXPR;
		public const int ExpressionSub = FOR_CONDITION;
		public const int Ident = IDENT;
		public const int TypeRef = TYPE;
		public const int TYPE_REF = TYPE;
		public const int VarDecl_ES6 = VAR;
		public const int ConstDecl = CONST;
		public const int VAR_DECL = VARIABLE_DEF;
		public const int VARIABLE_DECL = VARIABLE_DEF;
		public const int IfStmt = IF;
		public const int SwitchStmt = SWITCH;
		public const int CaseStmt = CASE_GROUP;
		public const int ForStmt = FOR;
		public const int ForInit = FOR_INIT;
		public const int ForIncr = FOR_ITERATOR;
		public const int WhileStmt = WHILE;
		public const int DoWhileStmt = DO;
		public const int ReturnStmt = RETURN;
		public const int BreakStmt = BREAK;
		public const int ContinueStmt = CONTINUE;
		public const int LITERAL_catch = CATCH;
	}

	/// <summary>The expression walkers' names.</summary>
	public class TokenTypes : JavascriptParserTokenTypes
	{
		public const int COMA = COMMA;
		public const int INVOKE = METHOD_CALL;
		public const int QUALIDENT = DOT;
		public const int POSTFIXPLUS = POST_INC;
		public const int POSTFIXMINUS = POST_DEC;
	}

	/// <summary>The compile unit's names.</summary>
	public class JAVASCRIPTTYPE : JavascriptParserTokenTypes
	{
		public const int JAVASCRIPTIDENT = IDENT;
		public const int JAVASCRIPTQUALIDENT = DOT;
		public const int JAVASCRIPTTYPEREF = TYPE;
		public const int JAVASCRIPTDECLARGS = PARAMETERS;
		public const int JAVASCRIPT_CLASS_CONTENTS = OBJBLOCK;
		public const int JAVASCRIPT_EXTENDS = EXTENDS_CLAUSE;
		public const int JAVASCRIPT_IMPLEMENTS = IMPLEMENTS_CLAUSE;
	}

	/// <summary>The routine walker's names.</summary>
	public class JavascriptMonkeyRoutineParserTokenTypes : JavascriptParserTokenTypes
	{
		public const int ARGLIST = ELIST;
	}
}
