/*
 * Integer codes for the node types of the Java parse tree. JavaAST.Factory and the node classes
 * switch on these codes and compare against them. JavaParserTokenTypes and PARSER inherit these
 * constants, so a name such as PARSER.SLIST reads the same value. Values that are unused in the
 * numbering have no constant. Every value must stay distinct, because Factory uses many of these
 * constants as case labels in one switch, and two equal values there would not compile.
 */
namespace Belvelio.JavaParserToDom
{
	/// <summary>
	/// Token types of the Java parse tree. The generated recognizer is not in the tree; the values follow the ones the
	/// walkers compare directly (JavaAstTypes, JavaDeclarator, the raw numbers in the node classes). The walkers name
	/// them through four holders, which all read this one table.
	/// </summary>
	public class JavaTokenTypes
	{
		/// <summary>
		/// This is the type a JavaAST gets when it has no token. No case in Factory handles it.
		/// </summary>
		public const int NULL_TREE_LOOKAHEAD = 3;
		public const int MODIFIERS = 5;
		public const int OBJBLOCK = 6;
		/// <summary>
		/// JavaConstructorNode compares its children with PARSER.SLIST and PARSER.PARAMETERS to
		/// find the body and the parameter list.
		/// </summary>
		public const int SLIST = 7;
		public const int CTOR_DEF = 8;
		public const int VARIABLE_DEF = 10;
		public const int STATIC_INIT = 12;
		public const int TYPE = 13;
		public const int CLASS_DEF = 14;
		public const int INTERFACE_DEF = 15;
		public const int PACKAGE_DEF = 16;
		/// <summary>
		/// No node class exists for this type. Factory only checks for it as the second child of
		/// new.
		/// </summary>
		public const int ARRAY_DECLARATOR = 17;
		public const int EXTENDS_CLAUSE = 18;
		public const int IMPLEMENTS_CLAUSE = 19;
		public const int PARAMETERS = 20;
		public const int PARAMETER_DEF = 21;
		public const int LABELED_STAT = 22;
		public const int TYPECAST = 23;
		public const int INDEX_OP = 24;
		public const int POST_INC = 25;
		public const int POST_DEC = 26;
		public const int METHOD_CALL = 27;
		public const int EXPR = 28;
		public const int ARRAY_INIT = 29;
		public const int IMPORT = 30;
		public const int UNARY_MINUS = 31;
		public const int UNARY_PLUS = 32;
		public const int ELIST = 34;
		public const int FOR_INIT = 35;
		public const int FOR_CONDITION = 36;
		public const int FOR_ITERATOR = 37;
		public const int FINAL = 39;
		public const int VARIABLE_PARAMETER_DEF = 44;
		public const int ENUM_DEF = 45;
		public const int ENUM_CONSTANT_DEF = 46;
		public const int ANNOTATIONS = 47;
		/// <summary>
		/// Like ARRAY_DECLARATOR, this type is only searched for among the children of a for node.
		/// </summary>
		public const int FOR_EACH_CLAUSE = 48;
		public const int METHOD = 49;
		public const int VARIABLE = 50;
		public const int VARIABLE_PARAMETER = 51;
		/// <summary>
		/// Factory has no case for these four types, so they become plain JavaAST nodes.
		/// </summary>
		public const int METHOD_NAME = 52;
		public const int TYPELESS_TYPE = 53;
		public const int STMT = 54;
		public const int VAR_DECLARATOR = 55;
		public const int VAR_DECLARATOR_ID = 56;
		public const int QUAL_IDENT = 57;
		public const int ARGS = 58;
		/// <summary>
		/// These two types are not handled by Factory either.
		/// </summary>
		public const int LITERAL___OUT = 59;
		public const int LITERAL___REF = 60;
		public const int LITERAL_import = 63;
		public const int LBRACK = 64;
		public const int IDENT = 68;
		public const int DOT = 69;
		public const int STAR = 70;
		/// <summary>
		/// bool and boolean are separate codes: 78 maps to JavaBuiltInType and 79 maps to
		/// JavaBooleanLiteral.
		/// </summary>
		public const int LITERAL_bool = 78;
		public const int LITERAL_boolean = 79;
		public const int LITERAL_byte = 80;
		public const int LITERAL_char = 81;
		public const int LITERAL_short = 82;
		public const int LITERAL_int = 83;
		public const int LITERAL_float = 84;
		public const int LITERAL_long = 85;
		public const int LITERAL_double = 86;
		public const int STRING_LITERAL = 87;
		public const int LITERAL_synchronized = 88;
		public const int LPAREN = 95;
		public const int LITERAL_this = 97;
		public const int LITERAL_super = 98;
		/// <summary>
		/// ASSIGN (99) is far from the other assignment operators (118 to 131). A range test from
		/// PLUS_ASSIGN to BOR_ASSIGN would leave out ASSIGN and would also include LITERAL_finally
		/// (125) and LITERAL_catch (126).
		/// </summary>
		public const int ASSIGN = 99;
		public const int ANNOTATION = 101;
		public const int LITERAL_if = 103;
		public const int LITERAL_for = 105;
		public const int LITERAL_while = 107;
		public const int LITERAL_do = 108;
		public const int LITERAL_break = 109;
		public const int LITERAL_continue = 110;
		public const int LITERAL_return = 111;
		public const int LITERAL_switch = 112;
		public const int LITERAL_throw = 113;
		public const int LITERAL_try = 114;
		public const int QUESTION = 116;
		public const int PLUS_ASSIGN = 118;
		public const int MINUS_ASSIGN = 119;
		public const int STAR_ASSIGN = 120;
		public const int DIV_ASSIGN = 121;
		public const int MOD_ASSIGN = 122;
		public const int SR_ASSIGN = 124;
		public const int LITERAL_finally = 125;
		public const int LITERAL_catch = 126;
		public const int BSR_ASSIGN = 127;
		public const int SL_ASSIGN = 128;
		public const int BAND_ASSIGN = 129;
		public const int BXOR_ASSIGN = 130;
		public const int BOR_ASSIGN = 131;
		/// <summary>
		/// The binary operators run from 132 to 150, but STAR is 70 and LITERAL_instanceof (143)
		/// sits between them, so a range test does not match the Factory case list.
		/// </summary>
		public const int LOR = 132;
		public const int LAND = 133;
		public const int BOR = 134;
		public const int BXOR = 135;
		public const int BAND = 136;
		public const int NOT_EQUAL = 137;
		public const int EQUAL = 138;
		public const int LT = 139;
		public const int GT = 140;
		public const int LE = 141;
		public const int GE = 142;
		public const int LITERAL_instanceof = 143;
		public const int SL = 144;
		public const int SR = 145;
		public const int BSR = 146;
		public const int PLUS = 147;
		public const int MINUS = 148;
		public const int DIV = 149;
		public const int MOD = 150;
		/// <summary>
		/// No constant uses 151, so the unary operators begin at 152.
		/// </summary>
		public const int INC = 152;
		public const int DEC = 153;
		public const int BNOT = 154;
		public const int LNOT = 155;
		public const int LITERAL_true = 156;
		public const int LITERAL_false = 157;
		public const int LITERAL_null = 158;
		public const int LITERAL_new = 159;
		public const int NUM_INT = 160;
		public const int CHAR_LITERAL = 161;
		public const int LITERAL_String = 162;
		public const int NUM_FLOAT = 163;
		public const int NUM_LONG = 164;
		public const int NUM_DOUBLE = 165;
		public const int DOUBLE = 166;
		/// <summary>
		/// NUM_HEX is the highest code; 167 to 169 are unused.
		/// </summary>
		public const int NUM_HEX = 170;
	}

	/// <summary>The parser's name for the same table.</summary>
	public class JavaParserTokenTypes : JavaTokenTypes
	{
	}

	/// <summary>The tree walker's name for the same table.</summary>
	public class PARSER : JavaTokenTypes
	{
	}
}
