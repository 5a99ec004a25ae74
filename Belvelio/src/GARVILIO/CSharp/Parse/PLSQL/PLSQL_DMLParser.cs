/*
 * Parses a run of SQL data-manipulation statements (queries, UPDATE and DELETE) from a token
 * stream with one token of lookahead, building a tree of LinePragmaCommonAST nodes as it goes.
 * compilation_unit loops over statements and seq_of_statements picks a rule from the first token.
 * Each rule method leaves its subtree in the inherited returnAST field; the caller reads it right
 * after the call and links it under its own root through an ASTPair. While inputState.guessing is
 * nonzero no trees are built and recognition errors are rethrown rather than reported.
 * update_statement does not keep its parsed shape but rewrites the statement into a tree shaped
 * like a call on CX_SQL_STATEMENT.
 */
using CX.NET.Common;
using GARVILIO.CSharp.Utils;

namespace GARVILIO.CSharp.Parse.PLSQL {
public partial class PLSQL_DMLParser : antlr.LLkParser
{
	/// <summary>
	/// Token type numbers. The rule methods compare them with LA(1), pass them to match, and list
	/// them in switch cases, so each value must agree with the types the token source hands in;
	/// tokenNames_ is indexed by these same numbers.
	/// </summary>
	public const int EOF = 1;
	public const int NULL_TREE_LOOKAHEAD = 3;
	/// <summary>
	/// EXPR, METHOD_CALL and ELIST label nodes that update_statement creates itself when it
	/// rewrites its tree; they are not read as input tokens in the shown rules.
	/// </summary>
	public const int EXPR = 4;
	public const int METHOD_CALL = 5;
	public const int ELIST = 6;
	public const int LITERAL_order = 7;
	public const int LITERAL_siblings = 8;
	public const int BY = 9;
	public const int WITH = 10;
	public const int COMMA = 11;
	public const int LPAREN = 12;
	public const int RPAREN = 13;
	public const int AS = 14;
	public const int SEARCH = 15;
	public const int DEPTH = 16;
	public const int BREATH = 17;
	public const int FIRST = 18;
	public const int ASC = 19;
	public const int DESC = 20;
	public const int NULLS = 21;
	public const int LAST = 22;
	public const int SET = 23;
	public const int LITERAL_cycle = 24;
	public const int TO = 25;
	public const int LITERAL_default = 26;
	public const int LITERAL_union = 27;
	public const int ALL = 28;
	public const int INTERSECT = 29;
	public const int MINUS = 30;
	public const int SELECT = 31;
	public const int DISTINCT = 32;
	public const int UNIQUE = 33;
	public const int STAR = 34;
	public const int FROM = 35;
	public const int DOT = 36;
	public const int TABLE = 37;
	public const int THE = 38;
	public const int READ = 39;
	public const int ONLY = 40;
	public const int CHECK = 41;
	public const int OPTION = 42;
	public const int CONSTRAINT = 43;
	public const int SAMPLE = 44;
	public const int BLOCK = 45;
	public const int SEED = 46;
	public const int CROSS = 47;
	public const int NATURAL = 48;
	public const int LITERAL_inner = 49;
	public const int LITERAL_join = 50;
	public const int LITERAL_on = 51;
	public const int LITERAL_using = 52;
	public const int LITERAL_full = 53;
	public const int LITERAL_left = 54;
	public const int LITERAL_right = 55;
	public const int LITERAL_outer = 56;
	public const int LITERAL_partition = 57;
	public const int PAREN = 58;
	public const int LITERAL_with = 59;
	public const int LITERAL_versions = 60;
	public const int LITERAL_between = 61;
	public const int LITERAL_scn = 62;
	public const int LITERAL_timestamp = 63;
	public const int OF = 64;
	public const int LITERAL_snapshot = 65;
	public const int LITERAL_pivot = 66;
	public const int LITERAL_xml = 67;
	public const int FOR_ = 68;
	public const int IN = 69;
	public const int LITERAL_any = 70;
	public const int LITERAL_unpivot = 71;
	public const int LITERAL_include = 72;
	public const int LITERAL_exclude = 73;
	public const int LITERAL_connect = 74;
	public const int LITERAL_nocycle = 75;
	public const int LITERAL_start = 76;
	public const int LITERAL_group = 77;
	public const int LITERAL_having = 78;
	public const int LITERAL_rollup = 79;
	public const int LITERAL_cube = 80;
	public const int LITERAL_grouping = 81;
	public const int LITERAL_sets = 82;
	public const int LITERAL_model = 83;
	public const int LITERAL_ignore = 84;
	public const int LITERAL_keep = 85;
	public const int LITERAL_nav = 86;
	public const int LITERAL_unique = 87;
	public const int LITERAL_dimension = 88;
	public const int LITERAL_single = 89;
	public const int LITERAL_reference = 90;
	public const int RETURN = 91;
	public const int LITERAL_updated = 92;
	public const int LITERAL_rows = 93;
	public const int LITERAL_main = 94;
	public const int LITERAL_measures = 95;
	public const int LITERAL_rules = 96;
	public const int UPDATE = 97;
	public const int LITERAL_upsert = 98;
	public const int LITERAL_automatic = 99;
	public const int LITERAL_sequential = 100;
	public const int EQUALS = 101;
	public const int LITERAL_iterate = 102;
	public const int LITERAL_until = 103;
	public const int LITERAL_skip = 104;
	public const int LITERAL_locked = 105;
	public const int LITERAL_nowait = 106;
	public const int LITERAL_wait = 107;
	public const int BETWEEN = 108;
	public const int AND = 109;
	public const int ROWS = 110;
	public const int RANGE = 111;
	public const int UNBOUNDED = 112;
	public const int PRECEDING = 113;
	public const int CURRENT = 114;
	public const int ROW = 115;
	public const int FOLLOWING = 116;
	public const int LIKE = 117;
	public const int INCREMENT = 118;
	public const int DECREMENT = 119;
	public const int LEFT_BRACKET = 120;
	public const int RIGHT_BRACKET = 121;
	public const int ANY = 122;
	public const int CURSOR = 123;
	public const int OR = 124;
	public const int NOT = 125;
	public const int IS = 126;
	public const int NULL = 127;
	public const int NAN = 128;
	public const int PRESENT = 129;
	public const int INFINITE = 130;
	public const int A = 131;
	public const int EMPTY = 132;
	public const int TYPE = 133;
	public const int MEMBER = 134;
	public const int SUBMULTISET = 135;
	public const int NOT_EQUAL = 136;
	public const int LTT = 137;
	public const int GT = 138;
	public const int GE = 139;
	public const int LE = 140;
	public const int LIKEC = 141;
	public const int LIKE2 = 142;
	public const int LIKE4 = 143;
	public const int ESCAPE = 144;
	public const int LOR = 145;
	public const int PLUS = 146;
	public const int DIV = 147;
	public const int AT = 148;
	public const int LOCAL = 149;
	public const int TIME = 150;
	public const int ZONE = 151;
	public const int DAY = 152;
	public const int SECOND = 153;
	public const int YEAR = 154;
	public const int MONTH = 155;
	public const int PRIOR = 156;
	public const int CONNECT_BY_ROOT = 157;
	public const int WHERE = 158;
	public const int LITERAL_current = 159;
	public const int INTRODUCER = 160;
	public const int IDENT = 161;
	public const int DELIMITED_ID = 162;
	public const int TIMESTAMP = 163;
	public const int INTERVAL = 164;
	public const int HOUR = 165;
	public const int MINUTE = 166;
	public const int UNSIGNED_INTEGER = 167;
	public const int NUM_INT = 168;
	public const int DATA = 169;
	public const int TRUE = 170;
	public const int FALSE = 171;
	public const int DBTIMEZONE = 172;
	public const int SESSIONTIMEZONE = 173;
	public const int MINVALUE = 174;
	public const int MAXVALUE = 175;
	public const int DEFAULT = 176;
	public const int NUM_FLOAT = 177;
	public const int NUM_DOUBLE = 178;
	public const int STRING_LITERAL = 179;
	public const int CHAR_STRING_PERL = 180;
	public const int NATIONAL_CHAR_STRING_LIT = 181;
	public const int INTO = 182;
	public const int BULK = 183;
	public const int COLLECT = 184;
	public const int PERIOD = 185;
	public const int BINDVAR = 186;
	public const int COLON = 187;
	public const int INDICATOR = 188;
	public const int GREATER_THAN_OP = 189;
	public const int REF = 190;
	public const int PERCENTAGE = 191;
	public const int ROWTYPE = 192;
	public const int CHAR = 193;
	public const int BYTE = 194;
	public const int LITERAL_binary_integer = 195;
	public const int LITERAL_pls_integer = 196;
	public const int LITERAL_binary_float = 197;
	public const int LITERAL_binary_double = 198;
	public const int LITERAL_naturaln = 199;
	public const int LITERAL_positive = 200;
	public const int LITERAL_positiven = 201;
	public const int LITERAL_signtype = 202;
	public const int LITERAL_simple_integer = 203;
	public const int LITERAL_dec = 205;
	public const int LITERAL_integer = 206;
	public const int LITERAL_int = 207;
	public const int LITERAL_numberic = 208;
	public const int LITERAL_smallint = 209;
	public const int LITERAL_number = 210;
	public const int LITERAL_decimal = 211;
	public const int LITERAL_double = 212;
	public const int LITERAL_precision = 213;
	public const int LITERAL_float = 214;
	public const int LITERAL_real = 215;
	public const int LITERAL_nchar = 216;
	public const int LITERAL_long = 217;
	public const int LITERAL_raw = 218;
	public const int LITERAL_char = 219;
	public const int LITERAL_character = 220;
	public const int LITERAL_varchar = 222;
	public const int LITERAL_string = 223;
	public const int LITERAL_boolean = 224;
	public const int DATE = 225;
	public const int LITERAL_rowid = 226;
	public const int LITERAL_urowid = 227;
	public const int LITERAL_timezone_hour = 228;
	public const int LITERAL_timezone_minute = 229;
	public const int LITERAL_timezone_region = 230;
	public const int LITERAL_timezone_abbr = 231;
	public const int LITERAL_timestamp_unconstrained = 232;
	public const int LITERAL_timestamp_tz_unconstrained = 233;
	public const int LITERAL_timestamp_ltz_unconstrained = 234;
	public const int LITERAL_yminterval_unconstrained = 235;
	public const int LITERAL_dsinterval_unconstrained = 236;
	public const int LITERAL_bfile = 237;
	public const int LITERAL_blob = 238;
	public const int LITERAL_clob = 239;
	public const int LITERAL_nclob = 240;
	public const int LITERAL_mlslabel = 241;
	public const int LITERAL_dense_rank = 242;
	public const int LITERAL_over = 243;
	public const int AT_SIGN = 244;
	public const int VALUE = 245;
	public const int DELETE = 246;
	public const int INSERT = 247;
	public const int WHEN = 248;
	public const int THEN = 249;
	public const int ELSE = 250;
	public const int VALUES = 251;
	public const int RETURNING = 252;
	public const int LOG = 253;
	public const int ERRORS = 254;
	public const int REJECT = 255;
	public const int LIMIT = 256;
	public const int UNLIMITED = 257;
	public const int EQUAL = 258;
	public const int INCLUSIVE_RANGE = 259;
	public const int FORALL = 260;
	public const int CONSTANT = 261;
	public const int NUM_LONG = 262;
	public const int SOME = 263;
	public const int EXISTS = 264;
	public const int SUBTYPE = 265;
	public const int SELF = 266;
	public const int OBJECT = 267;
	public const int VARIABLE = 268;
	public const int INSTANTIABLE = 269;
	public const int FINAL = 270;
	public const int GLOBAL = 271;
	public const int MODULE = 272;
	public const int WHENEVER = 273;
	public const int BEGIN = 274;
	public const int END = 275;
	public const int UNDERSCORE = 276;
	public const int RECORD = 277;
	public const int DECLARE = 278;
	public const int IF_ = 279;
	public const int WHILE_ = 280;
	public const int ELSIF = 281;
	public const int LOOP = 282;
	public const int CALL = 283;
	public const int EXCEPTION = 284;
	public const int CREATE = 285;
	public const int REPLACE = 286;
	public const int FUNCTION = 287;
	public const int DETERMINISTIC = 288;
	public const int PIPELINED = 289;
	public const int AGGREGATE = 290;
	public const int HASH = 291;
	public const int CLUSTER = 292;
	public const int AUTHID = 293;
	public const int DEFINER = 294;
	public const int LANGUAGE = 295;
	public const int JAVAlang = 296;
	public const int Clang = 297;
	public const int LIBRARY = 298;
	public const int CONTEXT = 299;
	public const int AGENT = 300;
	public const int NOCOPY = 301;
	public const int PROCEDURE = 302;
	public const int EXTERNAL = 303;
	public const int VARRAY = 304;
	public const int VARYING = 305;
	public const int ARRAY = 306;
	public const int GOTO = 307;
	public const int EXIT = 308;
	public const int REVERSE = 309;
	public const int DROP = 310;
	public const int ALTER = 311;
	public const int COMPILE = 312;
	public const int DEBUG = 313;
	public const int REUSE = 314;
	public const int SETTINGS = 315;
	public const int PACKAGE = 316;
	public const int CASE = 317;
	public const int SWITCH = 318;
	public const int CONTINUE = 319;
	public const int SERIALLY_REUSABLE = 320;
	public const int AUTONOMOUS_TRANSACTION = 321;
	public const int EXCEPTION_INIT = 322;
	public const int INLINE = 323;
	public const int RESTRICT_REFERENCES = 324;
	public const int STATIC = 325;
	public const int VOID = 326;
	public const int BODY = 327;
	public const int RAISE = 328;
	public const int UNARY_MINUS = 329;
	public const int UNARY_PLUS = 330;
	public const int ASSIGN_OP = 331;
	public const int SIMPLE_LETTER = 332;
	public const int SEPARATOR = 333;
	public const int SEMICOLON = 334;
	public const int OUTER_JOIN = 335;
	public const int START_LABEL = 336;
	public const int END_LABEL = 337;
	public const int PASS_BY_NAME = 338;
	public const int VERTBAR = 339;
	public const int EXPONENT = 340;
	public const int FLOAT_SUFFIX = 341;
	public const int QUOTE = 342;
	public const int QS_ANGLE = 343;
	public const int QS_BRACE = 344;
	public const int QS_BRACK = 345;
	public const int QS_PAREN = 346;
	public const int QS_OTHER_CH = 347;
	public const int QS_OTHER = 348;
	public const int NEWLINE = 349;
	public const int HEX_DIGIT = 350;
	public const int WS = 351;
	public const int SL_COMMENT = 352;
	public const int ML_COMMENT = 353;
	
	/// <summary>
	/// Names for each token type, indexed by type number; initialize copies the reference into the
	/// inherited tokenNames so error reports can show names instead of numbers.
	/// </summary>
	public static readonly string[] tokenNames_;
	
	/// <summary>
	/// Token sets tested with member(LA(1)). In this class tokenSet_0_ decides whether
	/// compilation_unit parses another statement, and tokenSet_1_, tokenSet_2_ and tokenSet_3_ are
	/// the sets that error recovery skips ahead to in compilation_unit, in seq_of_statements and
	/// update_statement, and in select_statement.
	/// </summary>
	public static readonly antlr.collections.impl.BitSet tokenSet_0_;
	public static readonly antlr.collections.impl.BitSet tokenSet_1_;
	public static readonly antlr.collections.impl.BitSet tokenSet_2_;
	public static readonly antlr.collections.impl.BitSet tokenSet_3_;
	public static readonly antlr.collections.impl.BitSet tokenSet_4_;
	public static readonly antlr.collections.impl.BitSet tokenSet_5_;
	public static readonly antlr.collections.impl.BitSet tokenSet_6_;
	public static readonly antlr.collections.impl.BitSet tokenSet_7_;
	public static readonly antlr.collections.impl.BitSet tokenSet_8_;
	public static readonly antlr.collections.impl.BitSet tokenSet_9_;
	public static readonly antlr.collections.impl.BitSet tokenSet_10_;
	public static readonly antlr.collections.impl.BitSet tokenSet_11_;
	public static readonly antlr.collections.impl.BitSet tokenSet_12_;
	public static readonly antlr.collections.impl.BitSet tokenSet_13_;
	public static readonly antlr.collections.impl.BitSet tokenSet_14_;
	public static readonly antlr.collections.impl.BitSet tokenSet_15_;
	public static readonly antlr.collections.impl.BitSet tokenSet_16_;
	public static readonly antlr.collections.impl.BitSet tokenSet_17_;
	public static readonly antlr.collections.impl.BitSet tokenSet_18_;
	public static readonly antlr.collections.impl.BitSet tokenSet_19_;
	public static readonly antlr.collections.impl.BitSet tokenSet_20_;
	public static readonly antlr.collections.impl.BitSet tokenSet_21_;
	public static readonly antlr.collections.impl.BitSet tokenSet_22_;
	public static readonly antlr.collections.impl.BitSet tokenSet_23_;
	public static readonly antlr.collections.impl.BitSet tokenSet_24_;
	public static readonly antlr.collections.impl.BitSet tokenSet_25_;
	public static readonly antlr.collections.impl.BitSet tokenSet_26_;
	public static readonly antlr.collections.impl.BitSet tokenSet_27_;
	public static readonly antlr.collections.impl.BitSet tokenSet_28_;
	public static readonly antlr.collections.impl.BitSet tokenSet_29_;
	public static readonly antlr.collections.impl.BitSet tokenSet_30_;
	public static readonly antlr.collections.impl.BitSet tokenSet_31_;
	public static readonly antlr.collections.impl.BitSet tokenSet_32_;
	public static readonly antlr.collections.impl.BitSet tokenSet_33_;
	public static readonly antlr.collections.impl.BitSet tokenSet_34_;
	public static readonly antlr.collections.impl.BitSet tokenSet_35_;
	public static readonly antlr.collections.impl.BitSet tokenSet_36_;
	public static readonly antlr.collections.impl.BitSet tokenSet_37_;
	public static readonly antlr.collections.impl.BitSet tokenSet_38_;
	public static readonly antlr.collections.impl.BitSet tokenSet_39_;
	public static readonly antlr.collections.impl.BitSet tokenSet_40_;
	public static readonly antlr.collections.impl.BitSet tokenSet_41_;
	public static readonly antlr.collections.impl.BitSet tokenSet_42_;
	public static readonly antlr.collections.impl.BitSet tokenSet_43_;
	public static readonly antlr.collections.impl.BitSet tokenSet_44_;
	public static readonly antlr.collections.impl.BitSet tokenSet_45_;
	public static readonly antlr.collections.impl.BitSet tokenSet_46_;
	public static readonly antlr.collections.impl.BitSet tokenSet_47_;
	public static readonly antlr.collections.impl.BitSet tokenSet_48_;
	public static readonly antlr.collections.impl.BitSet tokenSet_49_;
	public static readonly antlr.collections.impl.BitSet tokenSet_50_;
	public static readonly antlr.collections.impl.BitSet tokenSet_51_;
	public static readonly antlr.collections.impl.BitSet tokenSet_52_;
	public static readonly antlr.collections.impl.BitSet tokenSet_53_;
	public static readonly antlr.collections.impl.BitSet tokenSet_54_;
	public static readonly antlr.collections.impl.BitSet tokenSet_55_;
	public static readonly antlr.collections.impl.BitSet tokenSet_56_;
	public static readonly antlr.collections.impl.BitSet tokenSet_57_;
	public static readonly antlr.collections.impl.BitSet tokenSet_58_;
	public static readonly antlr.collections.impl.BitSet tokenSet_59_;
	public static readonly antlr.collections.impl.BitSet tokenSet_60_;
	public static readonly antlr.collections.impl.BitSet tokenSet_61_;
	public static readonly antlr.collections.impl.BitSet tokenSet_62_;
	public static readonly antlr.collections.impl.BitSet tokenSet_63_;
	public static readonly antlr.collections.impl.BitSet tokenSet_64_;
	public static readonly antlr.collections.impl.BitSet tokenSet_65_;
	public static readonly antlr.collections.impl.BitSet tokenSet_66_;
	public static readonly antlr.collections.impl.BitSet tokenSet_67_;
	public static readonly antlr.collections.impl.BitSet tokenSet_68_;
	public static readonly antlr.collections.impl.BitSet tokenSet_69_;
	public static readonly antlr.collections.impl.BitSet tokenSet_70_;
	public static readonly antlr.collections.impl.BitSet tokenSet_71_;
	public static readonly antlr.collections.impl.BitSet tokenSet_72_;
	public static readonly antlr.collections.impl.BitSet tokenSet_73_;
	public static readonly antlr.collections.impl.BitSet tokenSet_74_;
	public static readonly antlr.collections.impl.BitSet tokenSet_75_;
	
	/// <summary>
	/// Runs in every constructor that does not forward to another, after the base constructor has
	/// stored the token source and lookahead depth.
	/// </summary>
	protected void initialize()
	{
		tokenNames = tokenNames_;
		// Sets up astFactory; every rule method builds nodes through it, so this must run before
		// any rule is called.
		initializeFactory();
	}
	
	/// <summary>
	/// k is the lookahead depth handed to the base parser; the public overloads pass 1, which
	/// matches the rules here, since they only ever inspect LA(1) and LT(1).
	/// </summary>
	protected PLSQL_DMLParser(antlr.TokenBuffer tokenBuf, int k) : base(tokenBuf, k)
	{
		initialize();
	}
	
	/// <summary>
	/// Chains to the protected constructor with k = 1, which calls initialize.
	/// </summary>
	public PLSQL_DMLParser(antlr.TokenBuffer tokenBuf) : this(tokenBuf, 1)
	{
	}
	
	/// <summary>
	/// Same as the buffer-based constructor, but reads tokens straight from a token stream such as
	/// a lexer.
	/// </summary>
	protected PLSQL_DMLParser(antlr.TokenStream lexer, int k) : base(lexer, k)
	{
		initialize();
	}
	
	public PLSQL_DMLParser(antlr.TokenStream lexer) : this(lexer, 1)
	{
	}
	
	/// <summary>
	/// Starts from an input state that can be shared with another parser, so both read from the
	/// same token position; lookahead is fixed at one token.
	/// </summary>
	public PLSQL_DMLParser(antlr.ParserSharedInputState state) : base(state, 1)
	{
		initialize();
	}
	
	/// <summary>
	/// Entry rule: parses zero or more statements and collects their trees as siblings under one
	/// root. With no statement tokens at all the loop never runs, currentAST.root stays null, and
	/// returnAST ends up null.
	/// </summary>
	public void compilation_unit()
	{
		// Cleared first so a caller never sees the tree left over from an earlier rule if this one
		// fails before setting it.
		returnAST = null;
		// Borrows a pair object from the runtime's pool; root holds the tree built so far and
		// child the last sibling added, so addASTChild can append in order.
		antlr.ASTPair currentAST = antlr.ASTPair.GetInstance();
		LinePragmaCommonAST compilation_unit_AST = null;
		
		try
		{
			// Keeps going while the next token is in tokenSet_0_; seq_of_statements itself accepts
			// only WITH, LPAREN, SELECT, UPDATE or DELETE, so any other member of the set would
			// reach its error path.
			while (tokenSet_0_.member(LA(1)))
			{
				seq_of_statements();
				// Trees are linked only outside syntactic-predicate guessing; during a guess
				// returnAST is not attached.
				if (inputState.guessing == 0)
				{
					astFactory.addASTChild(currentAST, returnAST);
				}
			}
			// Read only after the loop ends, so a failure inside the loop leaves
			// compilation_unit_AST null and the whole result is dropped.
			compilation_unit_AST = (LinePragmaCommonAST)currentAST.root;
		}
		catch (antlr.RecognitionException ex)
		{
			// Outside a guess the error is reported and parsing resumes; inside a guess it is
			// rethrown so the predicate can fail and the parser can try another alternative.
			if (inputState.guessing == 0)
			{
				reportError(ex);
				// Skips input until a token in tokenSet_1_ appears, then returns normally with
				// whatever result was set before the failure.
				recover(ex, tokenSet_1_);
			}
			else
			{
				throw;
			}
		}
		returnAST = compilation_unit_AST;
		// Returns the pair to the pool after its root has been copied into returnAST; the pair
		// must not be used after this.
		antlr.ASTPair.PutInstance(currentAST);
	}
	
	/// <summary>
	/// Parses exactly one statement, chosen by its first token: WITH, LPAREN or SELECT start a
	/// query, UPDATE an update and DELETE a delete. The chosen rule's tree becomes this rule's only
	/// child, so the result is that subtree under whatever root the child link produced.
	/// </summary>
	public void seq_of_statements()
	{
		returnAST = null;
		antlr.ASTPair currentAST = antlr.ASTPair.GetInstance();
		LinePragmaCommonAST seq_of_statements_AST = null;
		
		try
		{
			switch (LA(1))
			{
				case WITH:
				case LPAREN:
				case SELECT:
				{
					select_statement();
					if (inputState.guessing == 0)
					{
						astFactory.addASTChild(currentAST, returnAST);
					}
					seq_of_statements_AST = (LinePragmaCommonAST)currentAST.root;
					break;
				}
				case UPDATE:
				{
					update_statement();
					if (inputState.guessing == 0)
					{
						astFactory.addASTChild(currentAST, returnAST);
					}
					seq_of_statements_AST = (LinePragmaCommonAST)currentAST.root;
					break;
				}
				case DELETE:
				{
					delete_statement();
					if (inputState.guessing == 0)
					{
						astFactory.addASTChild(currentAST, returnAST);
					}
					seq_of_statements_AST = (LinePragmaCommonAST)currentAST.root;
					break;
				}
				// Any other first token is a syntax error; outside a guess it is reported and
				// recovery skips to a token in tokenSet_2_, leaving returnAST null.
				default:
				{
					throw new antlr.NoViableAltException(LT(1), getFilename());
				}
			}
		}
		catch (antlr.RecognitionException ex)
		{
			if (inputState.guessing == 0)
			{
				reportError(ex);
				recover(ex, tokenSet_2_);
			}
			else
			{
				throw;
			}
		}
		returnAST = seq_of_statements_AST;
		antlr.ASTPair.PutInstance(currentAST);
	}
	
	/// <summary>
	/// Parses an optional WITH factoring clause, then the subquery, then any number of ORDER BY and
	/// FOR UPDATE clauses, adding each result as a child in the order met.
	/// </summary>
	public void select_statement()
	{
		returnAST = null;
		antlr.ASTPair currentAST = antlr.ASTPair.GetInstance();
		LinePragmaCommonAST select_statement_AST = null;
		
		try
		{
			// WITH means a factoring clause comes first; LPAREN or SELECT means the subquery
			// starts at once, so nothing is parsed here for those two tokens.
			switch (LA(1))
			{
				case WITH:
				{
					subquery_factoring_clause();
					if (inputState.guessing == 0)
					{
						astFactory.addASTChild(currentAST, returnAST);
					}
					break;
				}
				case LPAREN:
				case SELECT:
				{
					break;
				}
				default:
				{
					throw new antlr.NoViableAltException(LT(1), getFilename());
				}
			}
			// Required in both cases; if it fails, the catch below reports it and recovers to
			// tokenSet_3_.
			subquery();
			if (inputState.guessing == 0)
			{
				astFactory.addASTChild(currentAST, returnAST);
			}
			// Loops instead of taking each clause once, so both clauses may repeat and come in
			// either order: for example ORDER BY, then FOR UPDATE, then ORDER BY again all parse,
			// giving three trailing children.
			for (;;)
			{
				if (LA(1) == LITERAL_order)
				{
					order_by_clause();
					if (inputState.guessing == 0)
					{
						astFactory.addASTChild(currentAST, returnAST);
					}
				}
				else if (LA(1) == FOR_)
				{
					for_update_clause();
					if (inputState.guessing == 0)
					{
						astFactory.addASTChild(currentAST, returnAST);
					}
				}
				else
				{
					break;
				}
			}
			// Whatever addASTChild assembled becomes the result; with a WITH clause present its
			// tree comes before the subquery among the siblings.
			select_statement_AST = (LinePragmaCommonAST)currentAST.root;
		}
		catch (antlr.RecognitionException ex)
		{
			if (inputState.guessing == 0)
			{
				reportError(ex);
				recover(ex, tokenSet_3_);
			}
			else
			{
				throw;
			}
		}
		returnAST = select_statement_AST;
		antlr.ASTPair.PutInstance(currentAST);
	}
	
	/// <summary>
	/// Parses UPDATE, a table reference, the SET clause, then optional WHERE, RETURNING/RETURN and
	/// LOG clauses in that fixed order. Only the UPDATE token, the table tree and the where tree go
	/// into the result; the trees from the set, returning and logging rules are not stored in any
	/// variable and so play no part in the rewritten output.
	/// </summary>
	public void update_statement()
	{
		returnAST = null;
		antlr.ASTPair currentAST = antlr.ASTPair.GetInstance();
		LinePragmaCommonAST update_statement_AST = null;
		// The UPDATE token and its node; the node is made before match so it exists even if match
		// then fails.
		antlr.IToken u = null;
		LinePragmaCommonAST u_AST = null;
		LinePragmaCommonAST t_AST = null;
		LinePragmaCommonAST w_AST = null;
		
		try
		{
			// Takes the token before match consumes it, because afterwards LT(1) would already be
			// the table reference.
			u = LT(1);
			u_AST = (LinePragmaCommonAST)astFactory.create(u);
			match(UPDATE);
			// Its tree arrives in returnAST and is saved in t_AST below instead of being added as
			// a child, so the rewrite can place it where it needs to.
			general_table_ref();
			if (inputState.guessing == 0)
			{
				t_AST = (LinePragmaCommonAST)returnAST;
			}
			// Consumed for syntax; the next rule call overwrites returnAST, so its tree is
			// dropped.
			update_set_clause();
			// The tokens listed without a clause are the ones allowed to follow the optional WHERE
			// clause; any other token throws. For example, after UPDATE t SET x = 1 a SELECT token
			// starts the next statement, while RETURNING first goes to the second switch.
			switch (LA(1))
			{
				case WHERE:
				{
					where_clause();
					if (inputState.guessing == 0)
					{
						w_AST = (LinePragmaCommonAST)returnAST;
					}
					break;
				}
				case EOF:
				case WITH:
				case LPAREN:
				case SELECT:
				case RETURN:
				case UPDATE:
				case DELETE:
				case RETURNING:
				case LOG:
				{
					break;
				}
				default:
				{
					throw new antlr.NoViableAltException(LT(1), getFilename());
				}
			}
			// RETURN and RETURNING both start the returning clause; the other listed tokens let it
			// be skipped, and any other token throws.
			switch (LA(1))
			{
				case RETURN:
				case RETURNING:
				{
					static_returning_clause();
					break;
				}
				case EOF:
				case WITH:
				case LPAREN:
				case SELECT:
				case UPDATE:
				case DELETE:
				case LOG:
				{
					break;
				}
				default:
				{
					throw new antlr.NoViableAltException(LT(1), getFilename());
				}
			}
			// LOG starts the error-logging clause; otherwise only end of input or a token that
			// starts another statement may follow.
			switch (LA(1))
			{
				case LOG:
				{
					error_logging_clause();
					break;
				}
				case EOF:
				case WITH:
				case LPAREN:
				case SELECT:
				case UPDATE:
				case DELETE:
				{
					break;
				}
				default:
				{
					throw new antlr.NoViableAltException(LT(1), getFilename());
				}
			}
			// The rewrite runs only outside a guess; during a guess update_statement_AST stays
			// null.
			if (inputState.guessing == 0)
			{
				update_statement_AST = (LinePragmaCommonAST)currentAST.root;
				// Without a WHERE clause the result has the form DOT(".", IDENT CX_SQL_STATEMENT,
				// EXPR(METHOD_CALL("(", UPDATE, ELIST(EXPR(table))))), that is, the UPDATE token
				// applied as a call to the table reference.
				if (w_AST == null)
				{
					update_statement_AST = (LinePragmaCommonAST)astFactory.make(new antlr.collections.AST[] {
						astFactory.create(DOT, "."),
						astFactory.create(IDENT, "CX_SQL_STATEMENT"),
						astFactory.make(new antlr.collections.AST[] {
							astFactory.create(EXPR, "EXPR"),
							astFactory.make(new antlr.collections.AST[] {
								astFactory.create(METHOD_CALL, "("),
								u_AST,
								astFactory.make(new antlr.collections.AST[] {
									astFactory.create(ELIST, "ELIST"),
									astFactory.make(new antlr.collections.AST[] {
										astFactory.create(EXPR, "EXPR"),
										t_AST })})})})});
				}
				else
				{
					// With a WHERE clause, the same call tree and the where tree become the two
					// children of an inner DOT node, which takes the call's place under the outer
					// DOT beside CX_SQL_STATEMENT.
					update_statement_AST = (LinePragmaCommonAST)astFactory.make(new antlr.collections.AST[] {
						astFactory.create(DOT, "."),
						astFactory.create(IDENT, "CX_SQL_STATEMENT"),
						astFactory.make(new antlr.collections.AST[] {
							astFactory.create(DOT, "."),
							astFactory.make(new antlr.collections.AST[] {
								astFactory.create(EXPR, "EXPR"),
								astFactory.make(new antlr.collections.AST[] {
									astFactory.create(METHOD_CALL, "("),
									u_AST,
									astFactory.make(new antlr.collections.AST[] {
										astFactory.create(ELIST, "ELIST"),
										astFactory.make(new antlr.collections.AST[] {
											astFactory.create(EXPR, "EXPR"),
											t_AST })})})}),
							w_AST })});
				}
				// Replaces the root so the rewritten tree is what callers receive, whatever had
				// been collected before.
				currentAST.root = update_statement_AST;
				// Points child at the new root's first child, or at the root itself when it has
				// none, then advanceChildToEnd walks to its last sibling, so a later addASTChild
				// on this pair would append after the existing children.
				if (update_statement_AST != null && update_statement_AST.getFirstChild() != null)
				{
					currentAST.child = update_statement_AST.getFirstChild();
				}
				else
				{
					currentAST.child = update_statement_AST;
				}
				currentAST.advanceChildToEnd();
			}
		}
		catch (antlr.RecognitionException ex)
		{
			// On a syntax error the rewrite is skipped, update_statement_AST stays null, and
			// recovery skips to a token in tokenSet_2_, the same set seq_of_statements uses.
			if (inputState.guessing == 0)
			{
				reportError(ex);
				recover(ex, tokenSet_2_);
			}
			else
			{
				throw;
			}
		}
		// Null when the rule failed or ran during a guess; seq_of_statements passes this value to
		// addASTChild.
		returnAST = update_statement_AST;
		antlr.ASTPair.PutInstance(currentAST);
	}
}
}
