/*
 * These parser rules turn PL/SQL token sequences into abstract syntax tree fragments. They cover
 * built-in datatype keywords, a parenthesized size with an optional scale and CHAR/BYTE qualifier,
 * the OVER clause of analytic calls, a table reference with an optional alias, and the SET part of
 * an UPDATE. Each rule picks a branch from the token type at LA(1), builds nodes from LT(1) before
 * consuming it, and attaches subrule results read from the shared returnAST field. A
 * RecognitionException is reported and recovered from during normal parsing but rethrown while a
 * guess is in progress. Each rule leaves its finished tree in returnAST, so a caller must read
 * that field before invoking another rule.
 */
#line 1 "PLSQL_DMLParser.cs"

#line 470 "/dropbox/11-12/570/grammar/ANTLR/PLSQL.DML.g"


#pragma warning disable 168, 219
#line 8 "PLSQL_DMLParser.cs"
namespace GARVILIO.CSharp.Parse.PLSQL{
#line 1 "/dropbox/11-12/570/grammar/ANTLR/PLSQL.DML.g"
#line 10 "PLSQL_DMLParser.cs"
	using antlr;

	public 	partial class PLSQL_DMLParser : antlr.LLkParser
	{
		
	/// <summary>
	/// Accepts a single datatype keyword and returns it as a node in returnAST, or returns null
	/// after a recovered error. DOUBLE may be followed by PRECISION, and LONG by RAW, which gives
	/// two sibling nodes. For example, "double precision" yields a DOUBLE node whose next sibling
	/// is PRECISION.
	/// </summary>
	public void native_datatype_element() //throws RecognitionException, TokenStreamException
	{
		#line 571 "/dropbox/11-12/570/grammar/ANTLR/PLSQL.DML.g"
		
		#line 126 "PLSQL_DMLParser.cs"
		
		// returnAST is cleared first, so no caller sees a tree from an earlier rule if this one
		// fails before assigning its result.
		returnAST = null;
		// currentAST collects the nodes built by this rule and is released by PutInstance at the
		// end, so it must not be used after that call.
		antlr.ASTPair currentAST = antlr.ASTPair.GetInstance();
		// This variable stays null unless the selected branch finishes, and it becomes returnAST,
		// so a caller gets null for any input that was reported and recovered from.
		LinePragmaCommonAST native_datatype_element_AST = null;
		
		// Only RecognitionException is handled here; any other exception leaves the method before
		// PutInstance runs.
		try {      // for error handling
			// Each branch uses its own node variable, and in every branch the node it holds is the
			// one passed to addASTChild.
			LinePragmaCommonAST tmp137_AST = null;
			LinePragmaCommonAST tmp138_AST = null;
			LinePragmaCommonAST tmp139_AST = null;
			LinePragmaCommonAST tmp140_AST = null;
			LinePragmaCommonAST tmp141_AST = null;
			LinePragmaCommonAST tmp142_AST = null;
			LinePragmaCommonAST tmp143_AST = null;
			LinePragmaCommonAST tmp144_AST = null;
			LinePragmaCommonAST tmp145_AST = null;
			LinePragmaCommonAST tmp146_AST = null;
			LinePragmaCommonAST tmp147_AST = null;
			LinePragmaCommonAST tmp148_AST = null;
			LinePragmaCommonAST tmp149_AST = null;
			LinePragmaCommonAST tmp150_AST = null;
			LinePragmaCommonAST tmp151_AST = null;
			LinePragmaCommonAST tmp152_AST = null;
			LinePragmaCommonAST tmp153_AST = null;
			LinePragmaCommonAST tmp154_AST = null;
			LinePragmaCommonAST tmp155_AST = null;
			LinePragmaCommonAST tmp156_AST = null;
			LinePragmaCommonAST tmp157_AST = null;
			LinePragmaCommonAST tmp158_AST = null;
			LinePragmaCommonAST tmp159_AST = null;
			LinePragmaCommonAST tmp160_AST = null;
			LinePragmaCommonAST tmp161_AST = null;
			LinePragmaCommonAST tmp162_AST = null;
			LinePragmaCommonAST tmp163_AST = null;
			LinePragmaCommonAST tmp164_AST = null;
			LinePragmaCommonAST tmp165_AST = null;
			LinePragmaCommonAST tmp166_AST = null;
			LinePragmaCommonAST tmp167_AST = null;
			LinePragmaCommonAST tmp168_AST = null;
			LinePragmaCommonAST tmp169_AST = null;
			LinePragmaCommonAST tmp170_AST = null;
			LinePragmaCommonAST tmp171_AST = null;
			LinePragmaCommonAST tmp172_AST = null;
			LinePragmaCommonAST tmp173_AST = null;
			LinePragmaCommonAST tmp174_AST = null;
			LinePragmaCommonAST tmp175_AST = null;
			LinePragmaCommonAST tmp176_AST = null;
			LinePragmaCommonAST tmp177_AST = null;
			LinePragmaCommonAST tmp178_AST = null;
			LinePragmaCommonAST tmp179_AST = null;
			LinePragmaCommonAST tmp180_AST = null;
			LinePragmaCommonAST tmp181_AST = null;
			LinePragmaCommonAST tmp182_AST = null;
			LinePragmaCommonAST tmp183_AST = null;
			LinePragmaCommonAST tmp184_AST = null;
			LinePragmaCommonAST tmp185_AST = null;
			LinePragmaCommonAST tmp186_AST = null;
			LinePragmaCommonAST tmp187_AST = null;
			LinePragmaCommonAST tmp188_AST = null;
			LinePragmaCommonAST tmp189_AST = null;
			LinePragmaCommonAST tmp190_AST = null;
			LinePragmaCommonAST tmp191_AST = null;
			LinePragmaCommonAST tmp192_AST = null;
			// The lookahead token type alone picks the branch, so every keyword below has to be a
			// separate token type with no overlap between cases.
			int la1 = LA(1);
			switch(la1)
			{
			// Each single-keyword branch follows the same pattern: create a node from LT(1), add
			// it as a child, consume the token with match, then take currentAST.root as the
			// result.
			case LITERAL_binary_integer:
			{
				// The node is created before match consumes the token. Here the case label already
				// guarantees the type, so match cannot fail.
				tmp137_AST = (LinePragmaCommonAST) astFactory.create(LT(1));
				astFactory.addASTChild(currentAST, tmp137_AST);
				match(LITERAL_binary_integer);
				// With no explicit root, the first child added becomes currentAST.root, so the
				// result is the keyword node itself.
				native_datatype_element_AST = (LinePragmaCommonAST)currentAST.root;
				break;
			}
			case LITERAL_pls_integer:
			{
				tmp138_AST = (LinePragmaCommonAST) astFactory.create(LT(1));
				astFactory.addASTChild(currentAST, tmp138_AST);
				match(LITERAL_pls_integer);
				native_datatype_element_AST = (LinePragmaCommonAST)currentAST.root;
				break;
			}
			case NATURAL:
			{
				tmp139_AST = (LinePragmaCommonAST) astFactory.create(LT(1));
				astFactory.addASTChild(currentAST, tmp139_AST);
				match(NATURAL);
				native_datatype_element_AST = (LinePragmaCommonAST)currentAST.root;
				break;
			}
			case LITERAL_binary_float:
			{
				tmp140_AST = (LinePragmaCommonAST) astFactory.create(LT(1));
				astFactory.addASTChild(currentAST, tmp140_AST);
				match(LITERAL_binary_float);
				native_datatype_element_AST = (LinePragmaCommonAST)currentAST.root;
				break;
			}
			case LITERAL_binary_double:
			{
				tmp141_AST = (LinePragmaCommonAST) astFactory.create(LT(1));
				astFactory.addASTChild(currentAST, tmp141_AST);
				match(LITERAL_binary_double);
				native_datatype_element_AST = (LinePragmaCommonAST)currentAST.root;
				break;
			}
			case LITERAL_naturaln:
			{
				tmp142_AST = (LinePragmaCommonAST) astFactory.create(LT(1));
				astFactory.addASTChild(currentAST, tmp142_AST);
				match(LITERAL_naturaln);
				native_datatype_element_AST = (LinePragmaCommonAST)currentAST.root;
				break;
			}
			case LITERAL_positive:
			{
				tmp143_AST = (LinePragmaCommonAST) astFactory.create(LT(1));
				astFactory.addASTChild(currentAST, tmp143_AST);
				match(LITERAL_positive);
				native_datatype_element_AST = (LinePragmaCommonAST)currentAST.root;
				break;
			}
			case LITERAL_positiven:
			{
				tmp144_AST = (LinePragmaCommonAST) astFactory.create(LT(1));
				astFactory.addASTChild(currentAST, tmp144_AST);
				match(LITERAL_positiven);
				native_datatype_element_AST = (LinePragmaCommonAST)currentAST.root;
				break;
			}
			case LITERAL_signtype:
			{
				tmp145_AST = (LinePragmaCommonAST) astFactory.create(LT(1));
				astFactory.addASTChild(currentAST, tmp145_AST);
				match(LITERAL_signtype);
				native_datatype_element_AST = (LinePragmaCommonAST)currentAST.root;
				break;
			}
			case LITERAL_simple_integer:
			{
				tmp146_AST = (LinePragmaCommonAST) astFactory.create(LT(1));
				astFactory.addASTChild(currentAST, tmp146_AST);
				match(LITERAL_simple_integer);
				native_datatype_element_AST = (LinePragmaCommonAST)currentAST.root;
				break;
			}
			// Token type 204 is matched by its number because it has no named constant; it is
			// handled like any other single keyword.
			case 204:
			{
				tmp147_AST = (LinePragmaCommonAST) astFactory.create(LT(1));
				astFactory.addASTChild(currentAST, tmp147_AST);
				match(204);
				native_datatype_element_AST = (LinePragmaCommonAST)currentAST.root;
				break;
			}
			case LITERAL_dec:
			{
				tmp148_AST = (LinePragmaCommonAST) astFactory.create(LT(1));
				astFactory.addASTChild(currentAST, tmp148_AST);
				match(LITERAL_dec);
				native_datatype_element_AST = (LinePragmaCommonAST)currentAST.root;
				break;
			}
			case LITERAL_integer:
			{
				tmp149_AST = (LinePragmaCommonAST) astFactory.create(LT(1));
				astFactory.addASTChild(currentAST, tmp149_AST);
				match(LITERAL_integer);
				native_datatype_element_AST = (LinePragmaCommonAST)currentAST.root;
				break;
			}
			case LITERAL_int:
			{
				tmp150_AST = (LinePragmaCommonAST) astFactory.create(LT(1));
				astFactory.addASTChild(currentAST, tmp150_AST);
				match(LITERAL_int);
				native_datatype_element_AST = (LinePragmaCommonAST)currentAST.root;
				break;
			}
			case LITERAL_numberic:
			{
				tmp151_AST = (LinePragmaCommonAST) astFactory.create(LT(1));
				astFactory.addASTChild(currentAST, tmp151_AST);
				match(LITERAL_numberic);
				native_datatype_element_AST = (LinePragmaCommonAST)currentAST.root;
				break;
			}
			case LITERAL_smallint:
			{
				tmp152_AST = (LinePragmaCommonAST) astFactory.create(LT(1));
				astFactory.addASTChild(currentAST, tmp152_AST);
				match(LITERAL_smallint);
				native_datatype_element_AST = (LinePragmaCommonAST)currentAST.root;
				break;
			}
			case LITERAL_number:
			{
				tmp153_AST = (LinePragmaCommonAST) astFactory.create(LT(1));
				astFactory.addASTChild(currentAST, tmp153_AST);
				match(LITERAL_number);
				native_datatype_element_AST = (LinePragmaCommonAST)currentAST.root;
				break;
			}
			case LITERAL_decimal:
			{
				tmp154_AST = (LinePragmaCommonAST) astFactory.create(LT(1));
				astFactory.addASTChild(currentAST, tmp154_AST);
				match(LITERAL_decimal);
				native_datatype_element_AST = (LinePragmaCommonAST)currentAST.root;
				break;
			}
			// DOUBLE is one of two keywords that can take a second word, so its branch adds a
			// nested optional step before it sets the result.
			case LITERAL_double:
			{
				tmp155_AST = (LinePragmaCommonAST) astFactory.create(LT(1));
				astFactory.addASTChild(currentAST, tmp155_AST);
				match(LITERAL_double);
				{
				// After DOUBLE, a comma, a parenthesis or token type 10 ends the type with nothing
				// more added. For example, in "double," the COMMA is left in the input for the
				// caller.
				switch ( LA(1) )
				{
				case 10:
				case COMMA:
				case LPAREN:
				case RPAREN:
				{
					break;
				}
				// For "double precision" the PRECISION node is added as a sibling after DOUBLE,
				// and both tokens are consumed.
				case LITERAL_precision:
				{
					tmp156_AST = (LinePragmaCommonAST) astFactory.create(LT(1));
					astFactory.addASTChild(currentAST, tmp156_AST);
					match(LITERAL_precision);
					break;
				}
				// Any other token after DOUBLE throws here. The DOUBLE node is already in
				// currentAST, but the catch below leaves the result null.
				default:
				{
					throw new antlr.NoViableAltException(LT(1), getFilename());
				}
				 }
				}
				native_datatype_element_AST = (LinePragmaCommonAST)currentAST.root;
				break;
			}
			case LITERAL_float:
			{
				tmp157_AST = (LinePragmaCommonAST) astFactory.create(LT(1));
				astFactory.addASTChild(currentAST, tmp157_AST);
				match(LITERAL_float);
				native_datatype_element_AST = (LinePragmaCommonAST)currentAST.root;
				break;
			}
			case LITERAL_real:
			{
				tmp158_AST = (LinePragmaCommonAST) astFactory.create(LT(1));
				astFactory.addASTChild(currentAST, tmp158_AST);
				match(LITERAL_real);
				native_datatype_element_AST = (LinePragmaCommonAST)currentAST.root;
				break;
			}
			case LITERAL_nchar:
			{
				tmp159_AST = (LinePragmaCommonAST) astFactory.create(LT(1));
				astFactory.addASTChild(currentAST, tmp159_AST);
				match(LITERAL_nchar);
				native_datatype_element_AST = (LinePragmaCommonAST)currentAST.root;
				break;
			}
			// LONG has the same optional shape as DOUBLE, with RAW as its optional second word.
			case LITERAL_long:
			{
				tmp160_AST = (LinePragmaCommonAST) astFactory.create(LT(1));
				astFactory.addASTChild(currentAST, tmp160_AST);
				match(LITERAL_long);
				{
				// The set of tokens that end the type is the same as after DOUBLE: token type 10,
				// COMMA, LPAREN and RPAREN.
				switch ( LA(1) )
				{
				case 10:
				case COMMA:
				case LPAREN:
				case RPAREN:
				{
					break;
				}
				// For "long raw" the RAW node becomes the next sibling of LONG. A RAW that stands
				// alone is handled by its own branch further down.
				case LITERAL_raw:
				{
					tmp161_AST = (LinePragmaCommonAST) astFactory.create(LT(1));
					astFactory.addASTChild(currentAST, tmp161_AST);
					match(LITERAL_raw);
					break;
				}
				default:
				{
					throw new antlr.NoViableAltException(LT(1), getFilename());
				}
				 }
				}
				native_datatype_element_AST = (LinePragmaCommonAST)currentAST.root;
				break;
			}
			case LITERAL_char:
			{
				tmp162_AST = (LinePragmaCommonAST) astFactory.create(LT(1));
				astFactory.addASTChild(currentAST, tmp162_AST);
				match(LITERAL_char);
				native_datatype_element_AST = (LinePragmaCommonAST)currentAST.root;
				break;
			}
			case LITERAL_character:
			{
				tmp163_AST = (LinePragmaCommonAST) astFactory.create(LT(1));
				astFactory.addASTChild(currentAST, tmp163_AST);
				match(LITERAL_character);
				native_datatype_element_AST = (LinePragmaCommonAST)currentAST.root;
				break;
			}
			// Token type 221 is matched by its number and produces a single node.
			case 221:
			{
				tmp164_AST = (LinePragmaCommonAST) astFactory.create(LT(1));
				astFactory.addASTChild(currentAST, tmp164_AST);
				match(221);
				native_datatype_element_AST = (LinePragmaCommonAST)currentAST.root;
				break;
			}
			case LITERAL_varchar:
			{
				tmp165_AST = (LinePragmaCommonAST) astFactory.create(LT(1));
				astFactory.addASTChild(currentAST, tmp165_AST);
				match(LITERAL_varchar);
				native_datatype_element_AST = (LinePragmaCommonAST)currentAST.root;
				break;
			}
			case LITERAL_string:
			{
				tmp166_AST = (LinePragmaCommonAST) astFactory.create(LT(1));
				astFactory.addASTChild(currentAST, tmp166_AST);
				match(LITERAL_string);
				native_datatype_element_AST = (LinePragmaCommonAST)currentAST.root;
				break;
			}
			// This branch is reached only when RAW is the first token. A RAW that follows LONG is
			// consumed inside the LONG branch.
			case LITERAL_raw:
			{
				tmp167_AST = (LinePragmaCommonAST) astFactory.create(LT(1));
				astFactory.addASTChild(currentAST, tmp167_AST);
				match(LITERAL_raw);
				native_datatype_element_AST = (LinePragmaCommonAST)currentAST.root;
				break;
			}
			case LITERAL_boolean:
			{
				tmp168_AST = (LinePragmaCommonAST) astFactory.create(LT(1));
				astFactory.addASTChild(currentAST, tmp168_AST);
				match(LITERAL_boolean);
				native_datatype_element_AST = (LinePragmaCommonAST)currentAST.root;
				break;
			}
			case DATE:
			{
				tmp169_AST = (LinePragmaCommonAST) astFactory.create(LT(1));
				astFactory.addASTChild(currentAST, tmp169_AST);
				match(DATE);
				native_datatype_element_AST = (LinePragmaCommonAST)currentAST.root;
				break;
			}
			case LITERAL_rowid:
			{
				tmp170_AST = (LinePragmaCommonAST) astFactory.create(LT(1));
				astFactory.addASTChild(currentAST, tmp170_AST);
				match(LITERAL_rowid);
				native_datatype_element_AST = (LinePragmaCommonAST)currentAST.root;
				break;
			}
			case LITERAL_urowid:
			{
				tmp171_AST = (LinePragmaCommonAST) astFactory.create(LT(1));
				astFactory.addASTChild(currentAST, tmp171_AST);
				match(LITERAL_urowid);
				native_datatype_element_AST = (LinePragmaCommonAST)currentAST.root;
				break;
			}
			case YEAR:
			{
				tmp172_AST = (LinePragmaCommonAST) astFactory.create(LT(1));
				astFactory.addASTChild(currentAST, tmp172_AST);
				match(YEAR);
				native_datatype_element_AST = (LinePragmaCommonAST)currentAST.root;
				break;
			}
			case MONTH:
			{
				tmp173_AST = (LinePragmaCommonAST) astFactory.create(LT(1));
				astFactory.addASTChild(currentAST, tmp173_AST);
				match(MONTH);
				native_datatype_element_AST = (LinePragmaCommonAST)currentAST.root;
				break;
			}
			case DAY:
			{
				tmp174_AST = (LinePragmaCommonAST) astFactory.create(LT(1));
				astFactory.addASTChild(currentAST, tmp174_AST);
				match(DAY);
				native_datatype_element_AST = (LinePragmaCommonAST)currentAST.root;
				break;
			}
			case HOUR:
			{
				tmp175_AST = (LinePragmaCommonAST) astFactory.create(LT(1));
				astFactory.addASTChild(currentAST, tmp175_AST);
				match(HOUR);
				native_datatype_element_AST = (LinePragmaCommonAST)currentAST.root;
				break;
			}
			case MINUTE:
			{
				tmp176_AST = (LinePragmaCommonAST) astFactory.create(LT(1));
				astFactory.addASTChild(currentAST, tmp176_AST);
				match(MINUTE);
				native_datatype_element_AST = (LinePragmaCommonAST)currentAST.root;
				break;
			}
			case SECOND:
			{
				tmp177_AST = (LinePragmaCommonAST) astFactory.create(LT(1));
				astFactory.addASTChild(currentAST, tmp177_AST);
				match(SECOND);
				native_datatype_element_AST = (LinePragmaCommonAST)currentAST.root;
				break;
			}
			case LITERAL_timezone_hour:
			{
				tmp178_AST = (LinePragmaCommonAST) astFactory.create(LT(1));
				astFactory.addASTChild(currentAST, tmp178_AST);
				match(LITERAL_timezone_hour);
				native_datatype_element_AST = (LinePragmaCommonAST)currentAST.root;
				break;
			}
			case LITERAL_timezone_minute:
			{
				tmp179_AST = (LinePragmaCommonAST) astFactory.create(LT(1));
				astFactory.addASTChild(currentAST, tmp179_AST);
				match(LITERAL_timezone_minute);
				native_datatype_element_AST = (LinePragmaCommonAST)currentAST.root;
				break;
			}
			case LITERAL_timezone_region:
			{
				tmp180_AST = (LinePragmaCommonAST) astFactory.create(LT(1));
				astFactory.addASTChild(currentAST, tmp180_AST);
				match(LITERAL_timezone_region);
				native_datatype_element_AST = (LinePragmaCommonAST)currentAST.root;
				break;
			}
			case LITERAL_timezone_abbr:
			{
				tmp181_AST = (LinePragmaCommonAST) astFactory.create(LT(1));
				astFactory.addASTChild(currentAST, tmp181_AST);
				match(LITERAL_timezone_abbr);
				native_datatype_element_AST = (LinePragmaCommonAST)currentAST.root;
				break;
			}
			case LITERAL_timestamp:
			{
				tmp182_AST = (LinePragmaCommonAST) astFactory.create(LT(1));
				astFactory.addASTChild(currentAST, tmp182_AST);
				match(LITERAL_timestamp);
				native_datatype_element_AST = (LinePragmaCommonAST)currentAST.root;
				break;
			}
			case LITERAL_timestamp_unconstrained:
			{
				tmp183_AST = (LinePragmaCommonAST) astFactory.create(LT(1));
				astFactory.addASTChild(currentAST, tmp183_AST);
				match(LITERAL_timestamp_unconstrained);
				native_datatype_element_AST = (LinePragmaCommonAST)currentAST.root;
				break;
			}
			case LITERAL_timestamp_tz_unconstrained:
			{
				tmp184_AST = (LinePragmaCommonAST) astFactory.create(LT(1));
				astFactory.addASTChild(currentAST, tmp184_AST);
				match(LITERAL_timestamp_tz_unconstrained);
				native_datatype_element_AST = (LinePragmaCommonAST)currentAST.root;
				break;
			}
			case LITERAL_timestamp_ltz_unconstrained:
			{
				tmp185_AST = (LinePragmaCommonAST) astFactory.create(LT(1));
				astFactory.addASTChild(currentAST, tmp185_AST);
				match(LITERAL_timestamp_ltz_unconstrained);
				native_datatype_element_AST = (LinePragmaCommonAST)currentAST.root;
				break;
			}
			case LITERAL_yminterval_unconstrained:
			{
				tmp186_AST = (LinePragmaCommonAST) astFactory.create(LT(1));
				astFactory.addASTChild(currentAST, tmp186_AST);
				match(LITERAL_yminterval_unconstrained);
				native_datatype_element_AST = (LinePragmaCommonAST)currentAST.root;
				break;
			}
			case LITERAL_dsinterval_unconstrained:
			{
				tmp187_AST = (LinePragmaCommonAST) astFactory.create(LT(1));
				astFactory.addASTChild(currentAST, tmp187_AST);
				match(LITERAL_dsinterval_unconstrained);
				native_datatype_element_AST = (LinePragmaCommonAST)currentAST.root;
				break;
			}
			case LITERAL_bfile:
			{
				tmp188_AST = (LinePragmaCommonAST) astFactory.create(LT(1));
				astFactory.addASTChild(currentAST, tmp188_AST);
				match(LITERAL_bfile);
				native_datatype_element_AST = (LinePragmaCommonAST)currentAST.root;
				break;
			}
			case LITERAL_blob:
			{
				tmp189_AST = (LinePragmaCommonAST) astFactory.create(LT(1));
				astFactory.addASTChild(currentAST, tmp189_AST);
				match(LITERAL_blob);
				native_datatype_element_AST = (LinePragmaCommonAST)currentAST.root;
				break;
			}
			case LITERAL_clob:
			{
				tmp190_AST = (LinePragmaCommonAST) astFactory.create(LT(1));
				astFactory.addASTChild(currentAST, tmp190_AST);
				match(LITERAL_clob);
				native_datatype_element_AST = (LinePragmaCommonAST)currentAST.root;
				break;
			}
			case LITERAL_nclob:
			{
				tmp191_AST = (LinePragmaCommonAST) astFactory.create(LT(1));
				astFactory.addASTChild(currentAST, tmp191_AST);
				match(LITERAL_nclob);
				native_datatype_element_AST = (LinePragmaCommonAST)currentAST.root;
				break;
			}
			case LITERAL_mlslabel:
			{
				tmp192_AST = (LinePragmaCommonAST) astFactory.create(LT(1));
				astFactory.addASTChild(currentAST, tmp192_AST);
				match(LITERAL_mlslabel);
				native_datatype_element_AST = (LinePragmaCommonAST)currentAST.root;
				break;
			}
			// Any token type not listed above cannot start a datatype, so the rule throws before
			// it builds any node.
			default:
			{
				throw new antlr.NoViableAltException(LT(1), getFilename());
			}
			 }
		}
		catch (antlr.RecognitionException ex) {
			// A guessing value of 0 means normal parsing, so the error is reported and parsing
			// continues from a recovery point.
			if (inputState.guessing==0) {
				reportError(ex);
				// recover skips input until the lookahead is in tokenSet_62_, which is the set of
				// tokens treated here as able to follow a datatype.
				recover(ex,tokenSet_62_);
			} else {
			  // While guessing, the exception is passed up so that the guess fails as a whole
			  // instead of being patched locally.
			  throw ex;
			}
		}
		// This runs after both success and recovery. After recovery the value is null, because the
		// assignment inside the branch was never reached.
		returnAST = native_datatype_element_AST;
		
		// The pair is released only on this path, after returnAST has been set.
		antlr.ASTPair.PutInstance(currentAST);
		
	}
	
	/// <summary>
	/// Parses "(n)", "(n, m)" or either of them followed by CHAR or BYTE before the closing
	/// parenthesis. The parentheses and comma are consumed without nodes, so "(10, 2)" yields
	/// sibling nodes 10 and 2, and "(20 char)" yields 20 and CHAR.
	/// </summary>
	public void precision_part() //throws RecognitionException, TokenStreamException
	{
		#line 511 "/dropbox/11-12/570/grammar/ANTLR/PLSQL.DML.g"
		
		#line 1376 "PLSQL_DMLParser.cs"
		
		returnAST = null;
		antlr.ASTPair currentAST = antlr.ASTPair.GetInstance();
		LinePragmaCommonAST precision_part_AST = null;
		
		try {      // for error handling
			// The opening parenthesis is checked with match only and is never added to the tree.
			match(LPAREN);
			LinePragmaCommonAST tmp194_AST = null;
			// The number node is added before match confirms NUM_INT, so on a mismatch a node for
			// the wrong token is already present, but the catch still leaves the result null.
			tmp194_AST = (LinePragmaCommonAST) astFactory.create(LT(1));
			astFactory.addASTChild(currentAST, tmp194_AST);
			match(NUM_INT);
			{
			// The second number is optional and is taken only when a comma follows the first.
			switch ( LA(1) )
			{
			// The comma itself is dropped and only the second NUM_INT is kept. For example, "(5,)"
			// fails at the second match(NUM_INT).
			case COMMA:
			{
				match(COMMA);
				LinePragmaCommonAST tmp195_AST = null;
				tmp195_AST = (LinePragmaCommonAST) astFactory.create(LT(1));
				astFactory.addASTChild(currentAST, tmp195_AST);
				match(NUM_INT);
				break;
			}
			// These three tokens mean there is no scale part. Any other token, such as a second
			// number with no comma, throws.
			case RPAREN:
			case CHAR:
			case BYTE:
			{
				break;
			}
			// Reached, for example, by "(10 20)", where the token after the first number is
			// neither a comma, a qualifier nor RPAREN.
			default:
			{
				throw new antlr.NoViableAltException(LT(1), getFilename());
			}
			 }
			}
			{
			// The optional CHAR or BYTE qualifier comes after the scale, so "(10 char, 2)" is
			// rejected at the closing match.
			switch ( LA(1) )
			{
			case CHAR:
			{
				LinePragmaCommonAST tmp196_AST = null;
				tmp196_AST = (LinePragmaCommonAST) astFactory.create(LT(1));
				astFactory.addASTChild(currentAST, tmp196_AST);
				match(CHAR);
				break;
			}
			case BYTE:
			{
				LinePragmaCommonAST tmp197_AST = null;
				tmp197_AST = (LinePragmaCommonAST) astFactory.create(LT(1));
				astFactory.addASTChild(currentAST, tmp197_AST);
				match(BYTE);
				break;
			}
			case RPAREN:
			{
				break;
			}
			default:
			{
				throw new antlr.NoViableAltException(LT(1), getFilename());
			}
			 }
			}
			// The closing parenthesis is required and, like the opening one, adds no node.
			match(RPAREN);
			// The first number node is the root, with any scale and qualifier nodes as its
			// siblings.
			precision_part_AST = (LinePragmaCommonAST)currentAST.root;
		}
		catch (antlr.RecognitionException ex) {
			if (inputState.guessing==0) {
				reportError(ex);
				// Recovery skips input until the lookahead is in tokenSet_63_.
				recover(ex,tokenSet_63_);
			} else {
			  throw ex;
			}
		}
		// This is null if the rule recovered from an error, and otherwise it is the chain of
		// sibling nodes built above.
		returnAST = precision_part_AST;
		
		antlr.ASTPair.PutInstance(currentAST);
		
	}
	
	/// <summary>
	/// Parses OVER ( [partition clause] [order clause [window clause]] ). OVER becomes the root,
	/// and the parentheses and each clause become its children in order. "over ()" yields OVER with
	/// only LPAREN and RPAREN as children. A window clause is accepted only after an order clause.
	/// </summary>
	public void over_clause() //throws RecognitionException, TokenStreamException
	{
		#line 1043 "/dropbox/11-12/570/grammar/ANTLR/PLSQL.DML.g"
		
		#line 1472 "PLSQL_DMLParser.cs"
		
		returnAST = null;
		antlr.ASTPair currentAST = antlr.ASTPair.GetInstance();
		LinePragmaCommonAST over_clause_AST = null;
		
		try {      // for error handling
			LinePragmaCommonAST tmp199_AST = null;
			tmp199_AST = (LinePragmaCommonAST) astFactory.create(LT(1));
			// makeASTRoot makes OVER the parent, so each node added later in this rule becomes one
			// of its children.
			astFactory.makeASTRoot(currentAST, tmp199_AST);
			match(LITERAL_over);
			LinePragmaCommonAST tmp200_AST = null;
			// Unlike in precision_part, the parentheses here are kept as child nodes of OVER.
			tmp200_AST = (LinePragmaCommonAST) astFactory.create(LT(1));
			astFactory.addASTChild(currentAST, tmp200_AST);
			match(LPAREN);
			{
			// The partition part is optional and must come first. When the next token is type 7 or
			// RPAREN, it is skipped.
			switch ( LA(1) )
			{
			case LITERAL_partition:
			{
				query_partition_clause();
				// Subrule results are attached only when not guessing, while token nodes in this
				// rule are created in both modes.
				if (0==inputState.guessing)
				{
					astFactory.addASTChild(currentAST, returnAST);
				}
				break;
			}
			// Token type 7 is the token that starts order_by_clause, as the next switch shows, so
			// seeing it here means there is no partition part.
			case 7:
			case RPAREN:
			{
				break;
			}
			default:
			{
				throw new antlr.NoViableAltException(LT(1), getFilename());
			}
			 }
			}
			{
			// A partition part may not follow the order clause. In "over (order by x partition by
			// y)" the token after the order clause hits the inner default and throws.
			switch ( LA(1) )
			{
			case 7:
			{
				// returnAST is read right after the call returns and before any other rule runs,
				// because the next call would overwrite it.
				order_by_clause();
				if (0==inputState.guessing)
				{
					astFactory.addASTChild(currentAST, returnAST);
				}
				{
				// After the order clause, only the closing parenthesis or a window clause starting
				// with token type 110 or 111 is accepted.
				switch ( LA(1) )
				{
				case RPAREN:
				{
					break;
				}
				// windowing_clause is reached only inside the order branch, which is what requires
				// an order clause before a window clause.
				case 110:
				case 111:
				{
					windowing_clause();
					if (0==inputState.guessing)
					{
						astFactory.addASTChild(currentAST, returnAST);
					}
					break;
				}
				default:
				{
					throw new antlr.NoViableAltException(LT(1), getFilename());
				}
				 }
				}
				break;
			}
			case RPAREN:
			{
				break;
			}
			default:
			{
				throw new antlr.NoViableAltException(LT(1), getFilename());
			}
			 }
			}
			// The closing parenthesis is added as the last child of OVER.
			LinePragmaCommonAST tmp201_AST = null;
			tmp201_AST = (LinePragmaCommonAST) astFactory.create(LT(1));
			astFactory.addASTChild(currentAST, tmp201_AST);
			match(RPAREN);
			over_clause_AST = (LinePragmaCommonAST)currentAST.root;
		}
		catch (antlr.RecognitionException ex) {
			if (inputState.guessing==0) {
				reportError(ex);
				// Recovery skips input until the lookahead is in tokenSet_58_.
				recover(ex,tokenSet_58_);
			} else {
			  throw ex;
			}
		}
		returnAST = over_clause_AST;
		
		antlr.ASTPair.PutInstance(currentAST);
		
	}
	
	/// <summary>
	/// Parses a table expression, either bare or wrapped as ONLY ( ... ), followed by an optional
	/// alias. The result is a flat list of sibling nodes: any ONLY and parentheses, then the
	/// expression subtree, then an alias subtree if present.
	/// </summary>
	public void general_table_ref() //throws RecognitionException, TokenStreamException
	{
		#line 814 "/dropbox/11-12/570/grammar/ANTLR/PLSQL.DML.g"
		
		#line 1585 "PLSQL_DMLParser.cs"
		
		returnAST = null;
		antlr.ASTPair currentAST = antlr.ASTPair.GetInstance();
		LinePragmaCommonAST general_table_ref_AST = null;
		
		try {      // for error handling
			{
			// Token types 160 to 162, LPAREN, 37 and 38 all start dml_table_expression_clause
			// directly. The choice is made on LA(1) alone.
			switch ( LA(1) )
			{
			case LPAREN:
			case 37:
			case 38:
			case 160:
			case 161:
			case 162:
			{
				dml_table_expression_clause();
				if (0==inputState.guessing)
				{
					astFactory.addASTChild(currentAST, returnAST);
				}
				break;
			}
			// For ONLY, the keyword and both parentheses are kept as nodes around the nested
			// expression.
			case ONLY:
			{
				LinePragmaCommonAST tmp202_AST = null;
				tmp202_AST = (LinePragmaCommonAST) astFactory.create(LT(1));
				astFactory.addASTChild(currentAST, tmp202_AST);
				match(ONLY);
				LinePragmaCommonAST tmp203_AST = null;
				tmp203_AST = (LinePragmaCommonAST) astFactory.create(LT(1));
				astFactory.addASTChild(currentAST, tmp203_AST);
				match(LPAREN);
				// The nested expression has the same entry set as the bare form, but that is
				// checked only inside dml_table_expression_clause.
				dml_table_expression_clause();
				if (0==inputState.guessing)
				{
					astFactory.addASTChild(currentAST, returnAST);
				}
				LinePragmaCommonAST tmp204_AST = null;
				tmp204_AST = (LinePragmaCommonAST) astFactory.create(LT(1));
				astFactory.addASTChild(currentAST, tmp204_AST);
				match(RPAREN);
				break;
			}
			default:
			{
				throw new antlr.NoViableAltException(LT(1), getFilename());
			}
			 }
			}
			{
			// The alias decision is made after the table expression has been consumed, based on
			// the token that follows it.
			switch ( LA(1) )
			{
			// These token types end the reference with no alias; SET, SELECT and UPDATE are among
			// them. For example, in "t set" the SET token stays for the caller.
			case 1:
			case 10:
			case LPAREN:
			case SET:
			case SELECT:
			case 91:
			case UPDATE:
			case 158:
			case 182:
			case 246:
			case 248:
			case 250:
			case 251:
			case 252:
			case 253:
			{
				break;
			}
			// Token types 160 to 162 can also start the table expression. Here they are read only
			// after the expression, so an identifier-like token right after it is taken as an
			// alias.
			case 160:
			case 161:
			case 162:
			case 179:
			case 180:
			case 181:
			{
				// The alias subtree is added as the last sibling. Any token outside both lists
				// throws at the default below.
				table_alias();
				if (0==inputState.guessing)
				{
					astFactory.addASTChild(currentAST, returnAST);
				}
				break;
			}
			default:
			{
				throw new antlr.NoViableAltException(LT(1), getFilename());
			}
			 }
			}
			// The root is the first node added, which is ONLY in the wrapped form and the
			// expression root otherwise.
			general_table_ref_AST = (LinePragmaCommonAST)currentAST.root;
		}
		catch (antlr.RecognitionException ex) {
			if (inputState.guessing==0) {
				reportError(ex);
				// Recovery skips input until the lookahead is in tokenSet_64_.
				recover(ex,tokenSet_64_);
			} else {
			  throw ex;
			}
		}
		returnAST = general_table_ref_AST;
		
		antlr.ASTPair.PutInstance(currentAST);
		
	}
	
	/// <summary>
	/// Parses SET followed by one or more comma-separated column assignments, or by VALUE ( id ) =
	/// expression. SET, the commas, and every keyword and punctuation token become sibling nodes,
	/// so "set a = 1, b = 2" yields SET, the first subtree, COMMA, then the second subtree.
	/// </summary>
	public void update_set_clause() //throws RecognitionException, TokenStreamException
	{
		#line 1242 "/dropbox/11-12/570/grammar/ANTLR/PLSQL.DML.g"
		
		#line 1688 "PLSQL_DMLParser.cs"
		
		returnAST = null;
		antlr.ASTPair currentAST = antlr.ASTPair.GetInstance();
		LinePragmaCommonAST update_set_clause_AST = null;
		
		try {      // for error handling
			// SET is added as an ordinary child, not as a root, so it is the first sibling in the
			// result.
			LinePragmaCommonAST tmp205_AST = null;
			tmp205_AST = (LinePragmaCommonAST) astFactory.create(LT(1));
			astFactory.addASTChild(currentAST, tmp205_AST);
			match(SET);
			{
			// The form is chosen from the token after SET: VALUE picks the single-value form, and
			// LPAREN or token types 160 to 162 pick the column list.
			switch ( LA(1) )
			{
			// The column list must contain at least one assignment, so "set" followed directly by
			// a comma throws at the default.
			case LPAREN:
			case 160:
			case 161:
			case 162:
			{
				column_based_update_set_clause();
				if (0==inputState.guessing)
				{
					astFactory.addASTChild(currentAST, returnAST);
				}
				{    // ( ... )*
					// The loop repeats once per comma, and each pass adds a COMMA node and then
					// the next assignment subtree.
					for (;;)
					{
						// Any token other than a comma ends the list without an error. A trailing
						// comma, as in "set a = 1,", fails inside the next
						// column_based_update_set_clause call.
						if ((LA(1)==COMMA))
						{
							LinePragmaCommonAST tmp206_AST = null;
							tmp206_AST = (LinePragmaCommonAST) astFactory.create(LT(1));
							astFactory.addASTChild(currentAST, tmp206_AST);
							match(COMMA);
							column_based_update_set_clause();
							if (0==inputState.guessing)
							{
								astFactory.addASTChild(currentAST, returnAST);
							}
						}
						else
						{
							break;
						}
						
					}
				} // ( ... )*
				break;
			}
			// The VALUE form takes exactly one identifier and one expression, and it has no repeat
			// loop.
			case VALUE:
			{
				LinePragmaCommonAST tmp207_AST = null;
				tmp207_AST = (LinePragmaCommonAST) astFactory.create(LT(1));
				astFactory.addASTChild(currentAST, tmp207_AST);
				match(VALUE);
				LinePragmaCommonAST tmp208_AST = null;
				tmp208_AST = (LinePragmaCommonAST) astFactory.create(LT(1));
				astFactory.addASTChild(currentAST, tmp208_AST);
				match(LPAREN);
				// The identifier result is read from returnAST right away, before expression is
				// called and replaces it.
				id();
				if (0==inputState.guessing)
				{
					astFactory.addASTChild(currentAST, returnAST);
				}
				LinePragmaCommonAST tmp209_AST = null;
				tmp209_AST = (LinePragmaCommonAST) astFactory.create(LT(1));
				astFactory.addASTChild(currentAST, tmp209_AST);
				match(RPAREN);
				// The equals sign is kept as a node between the parenthesized identifier and the
				// expression.
				LinePragmaCommonAST tmp210_AST = null;
				tmp210_AST = (LinePragmaCommonAST) astFactory.create(LT(1));
				astFactory.addASTChild(currentAST, tmp210_AST);
				match(EQUALS);
				// The expression subtree is the last sibling in the VALUE form.
				expression();
				if (0==inputState.guessing)
				{
					astFactory.addASTChild(currentAST, returnAST);
				}
				break;
			}
			default:
			{
				throw new antlr.NoViableAltException(LT(1), getFilename());
			}
			 }
			}
			// The root is the SET node, with all other pieces chained after it as its siblings.
			update_set_clause_AST = (LinePragmaCommonAST)currentAST.root;
		}
		catch (antlr.RecognitionException ex) {
			if (inputState.guessing==0) {
				reportError(ex);
				// Recovery skips input until the lookahead is in tokenSet_65_.
				recover(ex,tokenSet_65_);
			} else {
			  throw ex;
			}
		}
		// This is null after a recovered error, because the assignment above was not reached.
		returnAST = update_set_clause_AST;
		
		antlr.ASTPair.PutInstance(currentAST);
		
	}
	
	}
	
}
#pragma warning restore 168, 219
