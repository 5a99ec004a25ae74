/*
 * Defines integer token-type codes as public constants, with no fields, no methods and only the
 * default constructor C# supplies. From EOF through ML_COMMENT the names and values match
 * PLSQLTokenTypes one for one, and the chain then continues from 354 up to INOUT at 405. Codes 1
 * and 3 through 31 are literals; every later one is its predecessor plus one, or plus two in three
 * places, so an insertion anywhere in the chain renumbers every code after it. Const values are
 * inlined into referencing assemblies, so a change takes effect in callers only after they are
 * rebuilt.
 */
namespace GARVILIO.CSharp.Parse.PLSQL;

public class PLSqlParserTokenTypes
{
	/// <summary>
	/// EOF holds 1, and the literals skip straight to 3, so no constant in this class has the value
	/// 0 or 2.
	/// </summary>
	public const int EOF = 1;

	/// <summary>
	/// Values from here down to SELECT are written literally and stay put when the derived chain
	/// below changes.
	/// </summary>
	public const int NULL_TREE_LOOKAHEAD = 3;

	public const int EXPR = 4;

	public const int METHOD_CALL = 5;

	public const int ELIST = 6;

	/// <summary>
	/// LITERAL_order is 7, while ORDER near the end of the class evaluates to 402; a match on one
	/// never catches the other.
	/// </summary>
	public const int LITERAL_order = 7;

	public const int LITERAL_siblings = 8;

	public const int BY = 9;

	/// <summary>
	/// WITH is 10, while LITERAL_with below evaluates to 59, so the two names are separate codes.
	/// </summary>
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

	/// <summary>
	/// SELECT at 31 anchors the derived chain: DISTINCT is 31 + 1 = 32, UNIQUE 33, STAR 34, and so
	/// on to INOUT, so adding or removing a line below shifts every later value.
	/// </summary>
	public const int SELECT = 31;

	public const int DISTINCT = SELECT + 1;

	public const int UNIQUE = DISTINCT + 1;

	public const int STAR = UNIQUE + 1;

	public const int FROM = STAR + 1;

	public const int DOT = FROM + 1;

	public const int TABLE = DOT + 1;

	public const int THE = TABLE + 1;

	public const int READ = THE + 1;

	public const int ONLY = READ + 1;

	public const int CHECK = ONLY + 1;

	public const int OPTION = CHECK + 1;

	public const int CONSTRAINT = OPTION + 1;

	public const int SAMPLE = CONSTRAINT + 1;

	public const int BLOCK = SAMPLE + 1;

	public const int SEED = BLOCK + 1;

	public const int CROSS = SEED + 1;

	public const int NATURAL = CROSS + 1;

	public const int LITERAL_inner = NATURAL + 1;

	public const int LITERAL_join = LITERAL_inner + 1;

	public const int LITERAL_on = LITERAL_join + 1;

	/// <summary>
	/// LITERAL_using is 52 here, while USING near the end is 397.
	/// </summary>
	public const int LITERAL_using = LITERAL_on + 1;

	public const int LITERAL_full = LITERAL_using + 1;

	public const int LITERAL_left = LITERAL_full + 1;

	public const int LITERAL_right = LITERAL_left + 1;

	public const int LITERAL_outer = LITERAL_right + 1;

	/// <summary>
	/// LITERAL_partition evaluates to 57, and PARTITION further down to 399; the two are distinct
	/// codes.
	/// </summary>
	public const int LITERAL_partition = LITERAL_outer + 1;

	public const int PAREN = LITERAL_partition + 1;

	public const int LITERAL_with = PAREN + 1;

	public const int LITERAL_versions = LITERAL_with + 1;

	public const int LITERAL_between = LITERAL_versions + 1;

	public const int LITERAL_scn = LITERAL_between + 1;

	public const int LITERAL_timestamp = LITERAL_scn + 1;

	public const int OF = LITERAL_timestamp + 1;

	public const int LITERAL_snapshot = OF + 1;

	public const int LITERAL_pivot = LITERAL_snapshot + 1;

	public const int LITERAL_xml = LITERAL_pivot + 1;

	/// <summary>
	/// FOR_ is 68, far from FOR at 372 in the tail of the class; the names differ by the underscore
	/// and the values differ too.
	/// </summary>
	public const int FOR_ = LITERAL_xml + 1;

	public const int IN = FOR_ + 1;

	public const int LITERAL_any = IN + 1;

	public const int LITERAL_unpivot = LITERAL_any + 1;

	public const int LITERAL_include = LITERAL_unpivot + 1;

	public const int LITERAL_exclude = LITERAL_include + 1;

	public const int LITERAL_connect = LITERAL_exclude + 1;

	public const int LITERAL_nocycle = LITERAL_connect + 1;

	public const int LITERAL_start = LITERAL_nocycle + 1;

	public const int LITERAL_group = LITERAL_start + 1;

	public const int LITERAL_having = LITERAL_group + 1;

	public const int LITERAL_rollup = LITERAL_having + 1;

	public const int LITERAL_cube = LITERAL_rollup + 1;

	public const int LITERAL_grouping = LITERAL_cube + 1;

	public const int LITERAL_sets = LITERAL_grouping + 1;

	public const int LITERAL_model = LITERAL_sets + 1;

	public const int LITERAL_ignore = LITERAL_model + 1;

	public const int LITERAL_keep = LITERAL_ignore + 1;

	public const int LITERAL_nav = LITERAL_keep + 1;

	public const int LITERAL_unique = LITERAL_nav + 1;

	public const int LITERAL_dimension = LITERAL_unique + 1;

	public const int LITERAL_single = LITERAL_dimension + 1;

	public const int LITERAL_reference = LITERAL_single + 1;

	/// <summary>
	/// RETURN evaluates to 91; the constants from here through LITERAL_rules occupy 91 to 96, and
	/// UPDATE follows at 97.
	/// </summary>
	public const int RETURN = LITERAL_reference + 1;

	public const int LITERAL_updated = RETURN + 1;

	public const int LITERAL_rows = LITERAL_updated + 1;

	public const int LITERAL_main = LITERAL_rows + 1;

	public const int LITERAL_measures = LITERAL_main + 1;

	public const int LITERAL_rules = LITERAL_measures + 1;

	public const int UPDATE = LITERAL_rules + 1;

	public const int LITERAL_upsert = UPDATE + 1;

	public const int LITERAL_automatic = LITERAL_upsert + 1;

	public const int LITERAL_sequential = LITERAL_automatic + 1;

	/// <summary>
	/// EQUALS evaluates to 101; EQUAL comes to 258 and EQUALS_OP to 396, three separate codes.
	/// </summary>
	public const int EQUALS = LITERAL_sequential + 1;

	public const int LITERAL_iterate = EQUALS + 1;

	public const int LITERAL_until = LITERAL_iterate + 1;

	public const int LITERAL_skip = LITERAL_until + 1;

	public const int LITERAL_locked = LITERAL_skip + 1;

	public const int LITERAL_nowait = LITERAL_locked + 1;

	public const int LITERAL_wait = LITERAL_nowait + 1;

	public const int BETWEEN = LITERAL_wait + 1;

	public const int AND = BETWEEN + 1;

	public const int ROWS = AND + 1;

	public const int RANGE = ROWS + 1;

	public const int UNBOUNDED = RANGE + 1;

	public const int PRECEDING = UNBOUNDED + 1;

	public const int CURRENT = PRECEDING + 1;

	public const int ROW = CURRENT + 1;

	public const int FOLLOWING = ROW + 1;

	public const int LIKE = FOLLOWING + 1;

	public const int INCREMENT = LIKE + 1;

	public const int DECREMENT = INCREMENT + 1;

	public const int LEFT_BRACKET = DECREMENT + 1;

	public const int RIGHT_BRACKET = LEFT_BRACKET + 1;

	public const int ANY = RIGHT_BRACKET + 1;

	public const int CURSOR = ANY + 1;

	public const int OR = CURSOR + 1;

	public const int NOT = OR + 1;

	public const int IS = NOT + 1;

	/// <summary>
	/// NULL evaluates to 127; it is an int code, not the C# null literal, and the uppercase name is
	/// legal because C# keywords are case sensitive.
	/// </summary>
	public const int NULL = IS + 1;

	public const int NAN = NULL + 1;

	public const int PRESENT = NAN + 1;

	public const int INFINITE = PRESENT + 1;

	public const int A = INFINITE + 1;

	public const int EMPTY = A + 1;

	public const int TYPE = EMPTY + 1;

	public const int MEMBER = TYPE + 1;

	public const int SUBMULTISET = MEMBER + 1;

	public const int NOT_EQUAL = SUBMULTISET + 1;

	public const int LTT = NOT_EQUAL + 1;

	public const int GT = LTT + 1;

	public const int GE = GT + 1;

	public const int LE = GE + 1;

	public const int LIKEC = LE + 1;

	public const int LIKE2 = LIKEC + 1;

	public const int LIKE4 = LIKE2 + 1;

	public const int ESCAPE = LIKE4 + 1;

	public const int LOR = ESCAPE + 1;

	public const int PLUS = LOR + 1;

	public const int DIV = PLUS + 1;

	public const int AT = DIV + 1;

	public const int LOCAL = AT + 1;

	public const int TIME = LOCAL + 1;

	public const int ZONE = TIME + 1;

	public const int DAY = ZONE + 1;

	public const int SECOND = DAY + 1;

	public const int YEAR = SECOND + 1;

	public const int MONTH = YEAR + 1;

	public const int PRIOR = MONTH + 1;

	public const int CONNECT_BY_ROOT = PRIOR + 1;

	public const int WHERE = CONNECT_BY_ROOT + 1;

	public const int LITERAL_current = WHERE + 1;

	public const int INTRODUCER = LITERAL_current + 1;

	/// <summary>
	/// IDENT is 161 and DELIMITED_ID 162, with TIMESTAMP at 163 apart from LITERAL_timestamp at 63.
	/// </summary>
	public const int IDENT = INTRODUCER + 1;

	public const int DELIMITED_ID = IDENT + 1;

	public const int TIMESTAMP = DELIMITED_ID + 1;

	public const int INTERVAL = TIMESTAMP + 1;

	public const int HOUR = INTERVAL + 1;

	public const int MINUTE = HOUR + 1;

	public const int UNSIGNED_INTEGER = MINUTE + 1;

	public const int NUM_INT = UNSIGNED_INTEGER + 1;

	public const int DATA = NUM_INT + 1;

	public const int TRUE = DATA + 1;

	public const int FALSE = TRUE + 1;

	public const int DBTIMEZONE = FALSE + 1;

	public const int SESSIONTIMEZONE = DBTIMEZONE + 1;

	public const int MINVALUE = SESSIONTIMEZONE + 1;

	public const int MAXVALUE = MINVALUE + 1;

	public const int DEFAULT = MAXVALUE + 1;

	public const int NUM_FLOAT = DEFAULT + 1;

	public const int NUM_DOUBLE = NUM_FLOAT + 1;

	public const int STRING_LITERAL = NUM_DOUBLE + 1;

	public const int CHAR_STRING_PERL = STRING_LITERAL + 1;

	public const int NATIONAL_CHAR_STRING_LIT = CHAR_STRING_PERL + 1;

	public const int INTO = NATIONAL_CHAR_STRING_LIT + 1;

	public const int BULK = INTO + 1;

	public const int COLLECT = BULK + 1;

	public const int PERIOD = COLLECT + 1;

	public const int BINDVAR = PERIOD + 1;

	public const int COLON = BINDVAR + 1;

	public const int INDICATOR = COLON + 1;

	public const int GREATER_THAN_OP = INDICATOR + 1;

	public const int REF = GREATER_THAN_OP + 1;

	public const int PERCENTAGE = REF + 1;

	public const int ROWTYPE = PERCENTAGE + 1;

	/// <summary>
	/// CHAR evaluates to 193, while LITERAL_char below comes to 219.
	/// </summary>
	public const int CHAR = ROWTYPE + 1;

	public const int BYTE = CHAR + 1;

	public const int LITERAL_binary_integer = BYTE + 1;

	public const int LITERAL_pls_integer = LITERAL_binary_integer + 1;

	public const int LITERAL_binary_float = LITERAL_pls_integer + 1;

	public const int LITERAL_binary_double = LITERAL_binary_float + 1;

	public const int LITERAL_naturaln = LITERAL_binary_double + 1;

	public const int LITERAL_positive = LITERAL_naturaln + 1;

	public const int LITERAL_positiven = LITERAL_positive + 1;

	public const int LITERAL_signtype = LITERAL_positiven + 1;

	/// <summary>
	/// LITERAL_simple_integer evaluates to 203, the last value before the first gap.
	/// </summary>
	public const int LITERAL_simple_integer = LITERAL_signtype + 1;

	/// <summary>
	/// This step adds 2: 203 + 2 = 205, so 204 is held by no constant and every later code is one
	/// higher than a plain plus-one chain would make it.
	/// </summary>
	public const int LITERAL_dec = LITERAL_simple_integer + 2;

	public const int LITERAL_integer = LITERAL_dec + 1;

	public const int LITERAL_int = LITERAL_integer + 1;

	public const int LITERAL_numberic = LITERAL_int + 1;

	public const int LITERAL_smallint = LITERAL_numberic + 1;

	public const int LITERAL_number = LITERAL_smallint + 1;

	public const int LITERAL_decimal = LITERAL_number + 1;

	public const int LITERAL_double = LITERAL_decimal + 1;

	public const int LITERAL_precision = LITERAL_double + 1;

	public const int LITERAL_float = LITERAL_precision + 1;

	public const int LITERAL_real = LITERAL_float + 1;

	public const int LITERAL_nchar = LITERAL_real + 1;

	public const int LITERAL_long = LITERAL_nchar + 1;

	public const int LITERAL_raw = LITERAL_long + 1;

	public const int LITERAL_char = LITERAL_raw + 1;

	public const int LITERAL_character = LITERAL_char + 1;

	/// <summary>
	/// A second step of 2: LITERAL_character is 220, so LITERAL_varchar is 222 and 221 goes unused;
	/// every code after this carries both extra steps.
	/// </summary>
	public const int LITERAL_varchar = LITERAL_character + 2;

	public const int LITERAL_string = LITERAL_varchar + 1;

	public const int LITERAL_boolean = LITERAL_string + 1;

	public const int DATE = LITERAL_boolean + 1;

	public const int LITERAL_rowid = DATE + 1;

	public const int LITERAL_urowid = LITERAL_rowid + 1;

	public const int LITERAL_timezone_hour = LITERAL_urowid + 1;

	public const int LITERAL_timezone_minute = LITERAL_timezone_hour + 1;

	public const int LITERAL_timezone_region = LITERAL_timezone_minute + 1;

	public const int LITERAL_timezone_abbr = LITERAL_timezone_region + 1;

	public const int LITERAL_timestamp_unconstrained = LITERAL_timezone_abbr + 1;

	public const int LITERAL_timestamp_tz_unconstrained = LITERAL_timestamp_unconstrained + 1;

	public const int LITERAL_timestamp_ltz_unconstrained = LITERAL_timestamp_tz_unconstrained + 1;

	public const int LITERAL_yminterval_unconstrained = LITERAL_timestamp_ltz_unconstrained + 1;

	public const int LITERAL_dsinterval_unconstrained = LITERAL_yminterval_unconstrained + 1;

	public const int LITERAL_bfile = LITERAL_dsinterval_unconstrained + 1;

	public const int LITERAL_blob = LITERAL_bfile + 1;

	public const int LITERAL_clob = LITERAL_blob + 1;

	public const int LITERAL_nclob = LITERAL_clob + 1;

	public const int LITERAL_mlslabel = LITERAL_nclob + 1;

	public const int LITERAL_dense_rank = LITERAL_mlslabel + 1;

	public const int LITERAL_over = LITERAL_dense_rank + 1;

	/// <summary>
	/// AT_SIGN comes to 244, separate from AT at 148.
	/// </summary>
	public const int AT_SIGN = LITERAL_over + 1;

	public const int VALUE = AT_SIGN + 1;

	public const int DELETE = VALUE + 1;

	public const int INSERT = DELETE + 1;

	public const int WHEN = INSERT + 1;

	public const int THEN = WHEN + 1;

	public const int ELSE = THEN + 1;

	public const int VALUES = ELSE + 1;

	public const int RETURNING = VALUES + 1;

	public const int LOG = RETURNING + 1;

	public const int ERRORS = LOG + 1;

	public const int REJECT = ERRORS + 1;

	public const int LIMIT = REJECT + 1;

	public const int UNLIMITED = LIMIT + 1;

	public const int EQUAL = UNLIMITED + 1;

	public const int INCLUSIVE_RANGE = EQUAL + 1;

	public const int FORALL = INCLUSIVE_RANGE + 1;

	public const int CONSTANT = FORALL + 1;

	public const int NUM_LONG = CONSTANT + 1;

	public const int SOME = NUM_LONG + 1;

	public const int EXISTS = SOME + 1;

	public const int SUBTYPE = EXISTS + 1;

	public const int SELF = SUBTYPE + 1;

	public const int OBJECT = SELF + 1;

	public const int VARIABLE = OBJECT + 1;

	public const int INSTANTIABLE = VARIABLE + 1;

	public const int FINAL = INSTANTIABLE + 1;

	public const int GLOBAL = FINAL + 1;

	public const int MODULE = GLOBAL + 1;

	public const int WHENEVER = MODULE + 1;

	/// <summary>
	/// BEGIN evaluates to 274 and END to 275.
	/// </summary>
	public const int BEGIN = WHENEVER + 1;

	public const int END = BEGIN + 1;

	public const int UNDERSCORE = END + 1;

	public const int RECORD = UNDERSCORE + 1;

	public const int DECLARE = RECORD + 1;

	/// <summary>
	/// IF_ evaluates to 279 and WHILE_ to 280, distinct from IF (359) and WHILE (358) added after
	/// ML_COMMENT.
	/// </summary>
	public const int IF_ = DECLARE + 1;

	public const int WHILE_ = IF_ + 1;

	public const int ELSIF = WHILE_ + 1;

	public const int LOOP = ELSIF + 1;

	public const int CALL = LOOP + 1;

	public const int EXCEPTION = CALL + 1;

	public const int CREATE = EXCEPTION + 1;

	public const int REPLACE = CREATE + 1;

	public const int FUNCTION = REPLACE + 1;

	public const int DETERMINISTIC = FUNCTION + 1;

	public const int PIPELINED = DETERMINISTIC + 1;

	public const int AGGREGATE = PIPELINED + 1;

	public const int HASH = AGGREGATE + 1;

	public const int CLUSTER = HASH + 1;

	public const int AUTHID = CLUSTER + 1;

	public const int DEFINER = AUTHID + 1;

	public const int LANGUAGE = DEFINER + 1;

	public const int JAVAlang = LANGUAGE + 1;

	public const int Clang = JAVAlang + 1;

	public const int LIBRARY = Clang + 1;

	public const int CONTEXT = LIBRARY + 1;

	public const int AGENT = CONTEXT + 1;

	public const int NOCOPY = AGENT + 1;

	/// <summary>
	/// PROCEDURE evaluates to 302, and FUNCTION above it to 287.
	/// </summary>
	public const int PROCEDURE = NOCOPY + 1;

	public const int EXTERNAL = PROCEDURE + 1;

	public const int VARRAY = EXTERNAL + 1;

	public const int VARYING = VARRAY + 1;

	public const int ARRAY = VARYING + 1;

	public const int GOTO = ARRAY + 1;

	public const int EXIT = GOTO + 1;

	public const int REVERSE = EXIT + 1;

	public const int DROP = REVERSE + 1;

	public const int ALTER = DROP + 1;

	public const int COMPILE = ALTER + 1;

	public const int DEBUG = COMPILE + 1;

	public const int REUSE = DEBUG + 1;

	public const int SETTINGS = REUSE + 1;

	public const int PACKAGE = SETTINGS + 1;

	public const int CASE = PACKAGE + 1;

	public const int SWITCH = CASE + 1;

	public const int CONTINUE = SWITCH + 1;

	public const int SERIALLY_REUSABLE = CONTINUE + 1;

	public const int AUTONOMOUS_TRANSACTION = SERIALLY_REUSABLE + 1;

	public const int EXCEPTION_INIT = AUTONOMOUS_TRANSACTION + 1;

	public const int INLINE = EXCEPTION_INIT + 1;

	public const int RESTRICT_REFERENCES = INLINE + 1;

	public const int STATIC = RESTRICT_REFERENCES + 1;

	public const int VOID = STATIC + 1;

	public const int BODY = VOID + 1;

	public const int RAISE = BODY + 1;

	public const int UNARY_MINUS = RAISE + 1;

	public const int UNARY_PLUS = UNARY_MINUS + 1;

	public const int ASSIGN_OP = UNARY_PLUS + 1;

	public const int SIMPLE_LETTER = ASSIGN_OP + 1;

	public const int SEPARATOR = SIMPLE_LETTER + 1;

	/// <summary>
	/// SEMICOLON comes to 334.
	/// </summary>
	public const int SEMICOLON = SEPARATOR + 1;

	public const int OUTER_JOIN = SEMICOLON + 1;

	public const int START_LABEL = OUTER_JOIN + 1;

	public const int END_LABEL = START_LABEL + 1;

	public const int PASS_BY_NAME = END_LABEL + 1;

	public const int VERTBAR = PASS_BY_NAME + 1;

	public const int EXPONENT = VERTBAR + 1;

	public const int FLOAT_SUFFIX = EXPONENT + 1;

	public const int QUOTE = FLOAT_SUFFIX + 1;

	public const int QS_ANGLE = QUOTE + 1;

	public const int QS_BRACE = QS_ANGLE + 1;

	public const int QS_BRACK = QS_BRACE + 1;

	public const int QS_PAREN = QS_BRACK + 1;

	public const int QS_OTHER_CH = QS_PAREN + 1;

	public const int QS_OTHER = QS_OTHER_CH + 1;

	public const int NEWLINE = QS_OTHER + 1;

	public const int HEX_DIGIT = NEWLINE + 1;

	public const int WS = HEX_DIGIT + 1;

	public const int SL_COMMENT = WS + 1;

	/// <summary>
	/// ML_COMMENT is 353, the last code this class shares with PLSQLTokenTypes; keeping both chains
	/// identical up to here keeps the shared names at equal values.
	/// </summary>
	public const int ML_COMMENT = SL_COMMENT + 1;

	/// <summary>
	/// VARIABLE_DEF starts the codes found only in this class: ML_COMMENT + 1 = 354, and each
	/// following constant steps by one through INDEX at 391.
	/// </summary>
	public const int VARIABLE_DEF = ML_COMMENT + 1;

	public const int MODIFIERS = VARIABLE_DEF + 1;

	public const int ASSIGN = MODIFIERS + 1;

	public const int SLIST = ASSIGN + 1;

	/// <summary>
	/// WHILE is 358 and IF 359, the reverse of the order of WHILE_ (280) and IF_ (279) above.
	/// </summary>
	public const int WHILE = SLIST + 1;

	public const int IF = WHILE + 1;

	public const int THROW = IF + 1;

	public const int CLASS_DEF = THROW + 1;

	public const int IMPLEMENTS_CLAUSE = CLASS_DEF + 1;

	public const int EXTENDS_CLAUSE = IMPLEMENTS_CLAUSE + 1;

	public const int TRY = EXTENDS_CLAUSE + 1;

	public const int CATCH = TRY + 1;

	public const int PARAMETER_DEF = CATCH + 1;

	public const int METHOD_DEF = PARAMETER_DEF + 1;

	public const int PARAMETERS = METHOD_DEF + 1;

	public const int OBJBLOCK = PARAMETERS + 1;

	public const int TYPE_DEF = OBJBLOCK + 1;

	public const int ARRAY_DECLARATOR = TYPE_DEF + 1;

	/// <summary>
	/// FOR evaluates to 372, followed by FOR_EACH_CLAUSE at 373.
	/// </summary>
	public const int FOR = ARRAY_DECLARATOR + 1;

	public const int FOR_EACH_CLAUSE = FOR + 1;

	public const int LABELED_STAT = FOR_EACH_CLAUSE + 1;

	public const int INITIALIZE_VAR = LABELED_STAT + 1;

	public const int NEW = INITIALIZE_VAR + 1;

	public const int BREAK = NEW + 1;

	public const int ARRAY_INIT = BREAK + 1;

	public const int FOR_INIT = ARRAY_INIT + 1;

	public const int FOR_CONDITION = FOR_INIT + 1;

	public const int FOR_ITERATOR = FOR_CONDITION + 1;

	public const int INC = FOR_ITERATOR + 1;

	/// <summary>
	/// DEC is 383, unrelated to LITERAL_dec at 205.
	/// </summary>
	public const int DEC = INC + 1;

	public const int CASE_GROUP = DEC + 1;

	public const int STRUCT_DEF = CASE_GROUP + 1;

	public const int PRAGMA = STRUCT_DEF + 1;

	public const int SAVE = PRAGMA + 1;

	public const int EXCEPTIONS = SAVE + 1;

	public const int INDICES = EXCEPTIONS + 1;

	public const int INDEXED = INDICES + 1;

	public const int INDEX = INDEXED + 1;

	/// <summary>
	/// The third step of 2 in the chain: INDEX is 391, so PERCENTE is 393 and 392 is assigned to
	/// nothing; every constant after it inherits the extra offset.
	/// </summary>
	public const int PERCENTE = INDEX + 2;

	public const int SPECIFICATION = PERCENTE + 1;

	public const int LITERAL_current_user = SPECIFICATION + 1;

	public const int EQUALS_OP = LITERAL_current_user + 1;

	/// <summary>
	/// USING is 397, not the 52 of LITERAL_using, so a match on one misses the other.
	/// </summary>
	public const int USING = EQUALS_OP + 1;

	public const int LITERAL_parallel_enable = USING + 1;

	public const int PARTITION = LITERAL_parallel_enable + 1;

	public const int LITERAL_result_cache = PARTITION + 1;

	public const int LITERAL_relies_on = LITERAL_result_cache + 1;

	/// <summary>
	/// ORDER comes to 402, separate from LITERAL_order at 7.
	/// </summary>
	public const int ORDER = LITERAL_relies_on + 1;

	public const int NAME = ORDER + 1;

	public const int OUT = NAME + 1;

	/// <summary>
	/// INOUT evaluates to 405, the highest code in this class, so an array indexed directly by code
	/// needs a length of 406.
	/// </summary>
	public const int INOUT = OUT + 1;
}
