/*
 * Turns single keyword or operator tokens into method-name AST nodes, and parses the variable list
 * of a block or lambda header. The two name rules each match one token and hand back its node
 * through the shared returnAST field; the bracket operators may also take a following assignment
 * token. block_vars calls mlhs_item and dotColonOrArrayAccess for each variable and reads their
 * results from that same field. Each rule takes an ASTPair from the pool on entry, returns it on
 * normal exit, and reports an unexpected token with NoViableAltException. block_vars builds a flat
 * list of the matched nodes next to a separate PARAMETERS tree of VARIABLE_DEF entries, and
 * is_in_lambda decides which of the two it returns.
 */
using System.Runtime.CompilerServices;

public partial class RubyParserBase : antlr.LLkParser
{
	/// <summary>
	/// Matches exactly one token from a fixed set of reserved words, plus token type 211, and makes
	/// that token's node the whole result. Any other token raises NoViableAltException before
	/// returnAST is set, so it stays null.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public  void keywordAsMethodName()		
//throws RecognitionException, TokenStreamException
	{
		
		// Cleared first, so a throw from the switch leaves returnAST null instead of holding the
		// tree of whichever rule ran before.
		returnAST = null;
		// Pooled pair that tracks the root and the last child of the tree built here. It goes back
		// to the pool at the end of the method, but not when an exception escapes.
		antlr.ASTPair currentAST = antlr.ASTPair.GetInstance();
		antlr.collections.AST keywordAsMethodName_AST = null;
		
		// Every case does the same four steps: make a node from the lookahead token, append it to
		// currentAST, consume the token, and take currentAST.root as the result. The pair starts
		// empty, so the one appended node becomes the root; for LITERAL_class the result is a lone
		// class node.
		switch ( LA(1) )
		{
		case LITERAL_end	:
		{
			antlr.collections.AST tmp2_AST = null;
			// The node must be created before match, because match consumes the token and LT(1)
			// would then be the token after it.
			tmp2_AST = astFactory.create(LT(1));
			astFactory.addASTChild(currentAST, tmp2_AST);
			match(LITERAL_end);
			keywordAsMethodName_AST = (antlr.collections.AST)currentAST.root;
			break;
		}
		case LITERAL_unless	:
		{
			antlr.collections.AST tmp3_AST = null;
			tmp3_AST = astFactory.create(LT(1));
			astFactory.addASTChild(currentAST, tmp3_AST);
			match(LITERAL_unless);
			keywordAsMethodName_AST = (antlr.collections.AST)currentAST.root;
			break;
		}
		case LITERAL_if	:
		{
			antlr.collections.AST tmp4_AST = null;
			tmp4_AST = astFactory.create(LT(1));
			astFactory.addASTChild(currentAST, tmp4_AST);
			match(LITERAL_if);
			keywordAsMethodName_AST = (antlr.collections.AST)currentAST.root;
			break;
		}
		case LITERAL_do	:
		{
			antlr.collections.AST tmp6_AST = null;
			tmp6_AST = astFactory.create(LT(1));
			astFactory.addASTChild(currentAST, tmp6_AST);
			match(LITERAL_do);
			keywordAsMethodName_AST = (antlr.collections.AST)currentAST.root;
			break;
		}
		case LITERAL_retry	:
		{
			antlr.collections.AST tmp7_AST = null;
			tmp7_AST = astFactory.create(LT(1));
			astFactory.addASTChild(currentAST, tmp7_AST);
			match(LITERAL_retry);
			keywordAsMethodName_AST = (antlr.collections.AST)currentAST.root;
			break;
		}
		case LITERAL_while	:
		{
			antlr.collections.AST tmp8_AST = null;
			tmp8_AST = astFactory.create(LT(1));
			astFactory.addASTChild(currentAST, tmp8_AST);
			match(LITERAL_while);
			keywordAsMethodName_AST = (antlr.collections.AST)currentAST.root;
			break;
		}
		case LITERAL_alias	:
		{
			antlr.collections.AST tmp9_AST = null;
			tmp9_AST = astFactory.create(LT(1));
			astFactory.addASTChild(currentAST, tmp9_AST);
			match(LITERAL_alias);
			keywordAsMethodName_AST = (antlr.collections.AST)currentAST.root;
			break;
		}
		case LITERAL_class	:
		{
			antlr.collections.AST tmp10_AST = null;
			tmp10_AST = astFactory.create(LT(1));
			astFactory.addASTChild(currentAST, tmp10_AST);
			match(LITERAL_class);
			keywordAsMethodName_AST = (antlr.collections.AST)currentAST.root;
			break;
		}
		case LITERAL_elsif	:
		{
			antlr.collections.AST tmp11_AST = null;
			tmp11_AST = astFactory.create(LT(1));
			astFactory.addASTChild(currentAST, tmp11_AST);
			match(LITERAL_elsif);
			keywordAsMethodName_AST = (antlr.collections.AST)currentAST.root;
			break;
		}
		case LITERAL_undef	:
		{
			antlr.collections.AST tmp12_AST = null;
			tmp12_AST = astFactory.create(LT(1));
			astFactory.addASTChild(currentAST, tmp12_AST);
			match(LITERAL_undef);
			keywordAsMethodName_AST = (antlr.collections.AST)currentAST.root;
			break;
		}
		case LITERAL_not	:
		{
			antlr.collections.AST tmp13_AST = null;
			tmp13_AST = astFactory.create(LT(1));
			astFactory.addASTChild(currentAST, tmp13_AST);
			match(LITERAL_not);
			keywordAsMethodName_AST = (antlr.collections.AST)currentAST.root;
			break;
		}
		case LITERAL_return	:
		{
			antlr.collections.AST tmp14_AST = null;
			tmp14_AST = astFactory.create(LT(1));
			astFactory.addASTChild(currentAST, tmp14_AST);
			match(LITERAL_return);
			keywordAsMethodName_AST = (antlr.collections.AST)currentAST.root;
			break;
		}
		case LITERAL_yield	:
		{
			antlr.collections.AST tmp15_AST = null;
			tmp15_AST = astFactory.create(LT(1));
			astFactory.addASTChild(currentAST, tmp15_AST);
			match(LITERAL_yield);
			keywordAsMethodName_AST = (antlr.collections.AST)currentAST.root;
			break;
		}
		case LITERAL_redo	:
		{
			antlr.collections.AST tmp16_AST = null;
			tmp16_AST = astFactory.create(LT(1));
			astFactory.addASTChild(currentAST, tmp16_AST);
			match(LITERAL_redo);
			keywordAsMethodName_AST = (antlr.collections.AST)currentAST.root;
			break;
		}
		case LITERAL_super	:
		{
			antlr.collections.AST tmp17_AST = null;
			tmp17_AST = astFactory.create(LT(1));
			astFactory.addASTChild(currentAST, tmp17_AST);
			match(LITERAL_super);
			keywordAsMethodName_AST = (antlr.collections.AST)currentAST.root;
			break;
		}
		case LITERAL_until	:
		{
			antlr.collections.AST tmp18_AST = null;
			tmp18_AST = astFactory.create(LT(1));
			astFactory.addASTChild(currentAST, tmp18_AST);
			match(LITERAL_until);
			keywordAsMethodName_AST = (antlr.collections.AST)currentAST.root;
			break;
		}
		case LITERAL_BEGIN	:
		{
			antlr.collections.AST tmp19_AST = null;
			tmp19_AST = astFactory.create(LT(1));
			astFactory.addASTChild(currentAST, tmp19_AST);
			match(LITERAL_BEGIN);
			keywordAsMethodName_AST = (antlr.collections.AST)currentAST.root;
			break;
		}
		case LITERAL_break	:
		{
			antlr.collections.AST tmp20_AST = null;
			tmp20_AST = astFactory.create(LT(1));
			astFactory.addASTChild(currentAST, tmp20_AST);
			match(LITERAL_break);
			keywordAsMethodName_AST = (antlr.collections.AST)currentAST.root;
			break;
		}
		case LITERAL_def	:
		{
			antlr.collections.AST tmp21_AST = null;
			tmp21_AST = astFactory.create(LT(1));
			astFactory.addASTChild(currentAST, tmp21_AST);
			match(LITERAL_def);
			keywordAsMethodName_AST = (antlr.collections.AST)currentAST.root;
			break;
		}
		case LITERAL_next	:
		{
			antlr.collections.AST tmp22_AST = null;
			tmp22_AST = astFactory.create(LT(1));
			astFactory.addASTChild(currentAST, tmp22_AST);
			match(LITERAL_next);
			keywordAsMethodName_AST = (antlr.collections.AST)currentAST.root;
			break;
		}
		case LITERAL_rescue	:
		{
			antlr.collections.AST tmp23_AST = null;
			tmp23_AST = astFactory.create(LT(1));
			astFactory.addASTChild(currentAST, tmp23_AST);
			match(LITERAL_rescue);
			keywordAsMethodName_AST = (antlr.collections.AST)currentAST.root;
			break;
		}
		case LITERAL_then	:
		{
			antlr.collections.AST tmp24_AST = null;
			tmp24_AST = astFactory.create(LT(1));
			astFactory.addASTChild(currentAST, tmp24_AST);
			match(LITERAL_then);
			keywordAsMethodName_AST = (antlr.collections.AST)currentAST.root;
			break;
		}
		case LITERAL_when	:
		{
			antlr.collections.AST tmp25_AST = null;
			tmp25_AST = astFactory.create(LT(1));
			astFactory.addASTChild(currentAST, tmp25_AST);
			match(LITERAL_when);
			keywordAsMethodName_AST = (antlr.collections.AST)currentAST.root;
			break;
		}
		case LITERAL_END	:
		{
			antlr.collections.AST tmp26_AST = null;
			tmp26_AST = astFactory.create(LT(1));
			astFactory.addASTChild(currentAST, tmp26_AST);
			match(LITERAL_END);
			keywordAsMethodName_AST = (antlr.collections.AST)currentAST.root;
			break;
		}
		case LITERAL_case	:
		{
			antlr.collections.AST tmp27_AST = null;
			tmp27_AST = astFactory.create(LT(1));
			astFactory.addASTChild(currentAST, tmp27_AST);
			match(LITERAL_case);
			keywordAsMethodName_AST = (antlr.collections.AST)currentAST.root;
			break;
		}
		case LITERAL_else	:
		{
			antlr.collections.AST tmp29_AST = null;
			tmp29_AST = astFactory.create(LT(1));
			astFactory.addASTChild(currentAST, tmp29_AST);
			match(LITERAL_else);
			keywordAsMethodName_AST = (antlr.collections.AST)currentAST.root;
			break;
		}
		// Token type 211 has no named constant here, but it is handled exactly like the named
		// keywords.
		case 211	:
		{
			antlr.collections.AST tmp30_AST = null;
			tmp30_AST = astFactory.create(LT(1));
			astFactory.addASTChild(currentAST, tmp30_AST);
			match(211);
			keywordAsMethodName_AST = (antlr.collections.AST)currentAST.root;
			break;
		}
		case LITERAL_ensure	:
		{
			antlr.collections.AST tmp31_AST = null;
			tmp31_AST = astFactory.create(LT(1));
			astFactory.addASTChild(currentAST, tmp31_AST);
			match(LITERAL_ensure);
			keywordAsMethodName_AST = (antlr.collections.AST)currentAST.root;
			break;
		}
		case LITERAL_begin	:
		{
			antlr.collections.AST tmp32_AST = null;
			tmp32_AST = astFactory.create(LT(1));
			astFactory.addASTChild(currentAST, tmp32_AST);
			match(LITERAL_begin);
			keywordAsMethodName_AST = (antlr.collections.AST)currentAST.root;
			break;
		}
		case LITERAL_module	:
		{
			antlr.collections.AST tmp33_AST = null;
			tmp33_AST = astFactory.create(LT(1));
			astFactory.addASTChild(currentAST, tmp33_AST);
			match(LITERAL_module);
			keywordAsMethodName_AST = (antlr.collections.AST)currentAST.root;
			break;
		}
		case LITERAL_for	:
		{
			antlr.collections.AST tmp35_AST = null;
			tmp35_AST = astFactory.create(LT(1));
			astFactory.addASTChild(currentAST, tmp35_AST);
			match(LITERAL_for);
			keywordAsMethodName_AST = (antlr.collections.AST)currentAST.root;
			break;
		}
		case LITERAL_in	:
		{
			antlr.collections.AST tmp36_AST = null;
			tmp36_AST = astFactory.create(LT(1));
			astFactory.addASTChild(currentAST, tmp36_AST);
			match(LITERAL_in);
			keywordAsMethodName_AST = (antlr.collections.AST)currentAST.root;
			break;
		}
		case LITERAL_or	:
		{
			antlr.collections.AST tmp37_AST = null;
			tmp37_AST = astFactory.create(LT(1));
			astFactory.addASTChild(currentAST, tmp37_AST);
			match(LITERAL_or);
			keywordAsMethodName_AST = (antlr.collections.AST)currentAST.root;
			break;
		}
		case LITERAL_and	:
		{
			antlr.collections.AST tmp38_AST = null;
			tmp38_AST = astFactory.create(LT(1));
			astFactory.addASTChild(currentAST, tmp38_AST);
			match(LITERAL_and);
			keywordAsMethodName_AST = (antlr.collections.AST)currentAST.root;
			break;
		}
		// A token outside the list fails here, before match runs, so the token is not consumed.
		default:
			{
				throw new antlr.NoViableAltException(LT(1), getFilename());
			}
		}
		// The caller picks up the result from the shared returnAST field after the call returns.
		returnAST = keywordAsMethodName_AST;
		// Returns the pair to the pool; currentAST must not be touched after this.
		antlr.ASTPair.PutInstance(currentAST);	}

	/// <summary>
	/// Matches one operator token and returns its node the same way keywordAsMethodName does for
	/// reserved words. Only the bracket tokens EMPTY_ARRAY and EMPTY_ARRAY_ACCESS can consume a
	/// second token, an ASSIGN_WITH_NO_LEADING_SPACE.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public  void operatorAsMethodname()		
//throws RecognitionException, TokenStreamException
	{
		
		returnAST = null;
		antlr.ASTPair currentAST = antlr.ASTPair.GetInstance();
		antlr.collections.AST operatorAsMethodname_AST = null;
		
		switch ( LA(1) )
		{
		// Single-token alternatives: the node is created from LT(1) before match consumes it, and
		// that lone node becomes the root.
		case POWER	:
		{
			antlr.collections.AST tmp39_AST = null;
			tmp39_AST = astFactory.create(LT(1));
			astFactory.addASTChild(currentAST, tmp39_AST);
			match(POWER);
			operatorAsMethodname_AST = (antlr.collections.AST)currentAST.root;
			break;
		}
		case RIGHT_SHIFT	:
		{
			antlr.collections.AST tmp40_AST = null;
			tmp40_AST = astFactory.create(LT(1));
			astFactory.addASTChild(currentAST, tmp40_AST);
			match(RIGHT_SHIFT);
			operatorAsMethodname_AST = (antlr.collections.AST)currentAST.root;
			break;
		}
		case LEFT_SHIFT	:
		{
			antlr.collections.AST tmp41_AST = null;
			tmp41_AST = astFactory.create(LT(1));
			astFactory.addASTChild(currentAST, tmp41_AST);
			match(LEFT_SHIFT);
			operatorAsMethodname_AST = (antlr.collections.AST)currentAST.root;
			break;
		}
		case BNOT	:
		{
			antlr.collections.AST tmp42_AST = null;
			tmp42_AST = astFactory.create(LT(1));
			astFactory.addASTChild(currentAST, tmp42_AST);
			match(BNOT);
			operatorAsMethodname_AST = (antlr.collections.AST)currentAST.root;
			break;
		}
		case STAR	:
		{
			antlr.collections.AST tmp44_AST = null;
			tmp44_AST = astFactory.create(LT(1));
			astFactory.addASTChild(currentAST, tmp44_AST);
			match(STAR);
			operatorAsMethodname_AST = (antlr.collections.AST)currentAST.root;
			break;
		}
		case DIV	:
		{
			antlr.collections.AST tmp45_AST = null;
			tmp45_AST = astFactory.create(LT(1));
			astFactory.addASTChild(currentAST, tmp45_AST);
			match(DIV);
			operatorAsMethodname_AST = (antlr.collections.AST)currentAST.root;
			break;
		}
		case MOD	:
		{
			antlr.collections.AST tmp46_AST = null;
			tmp46_AST = astFactory.create(LT(1));
			astFactory.addASTChild(currentAST, tmp46_AST);
			match(MOD);
			operatorAsMethodname_AST = (antlr.collections.AST)currentAST.root;
			break;
		}
		case PLUS	:
		{
			antlr.collections.AST tmp47_AST = null;
			tmp47_AST = astFactory.create(LT(1));
			astFactory.addASTChild(currentAST, tmp47_AST);
			match(PLUS);
			operatorAsMethodname_AST = (antlr.collections.AST)currentAST.root;
			break;
		}
		case MINUS	:
		{
			antlr.collections.AST tmp48_AST = null;
			tmp48_AST = astFactory.create(LT(1));
			astFactory.addASTChild(currentAST, tmp48_AST);
			match(MINUS);
			operatorAsMethodname_AST = (antlr.collections.AST)currentAST.root;
			break;
		}
		case EQUAL	:
		{
			antlr.collections.AST tmp50_AST = null;
			tmp50_AST = astFactory.create(LT(1));
			astFactory.addASTChild(currentAST, tmp50_AST);
			match(EQUAL);
			operatorAsMethodname_AST = (antlr.collections.AST)currentAST.root;
			break;
		}
		case CASE_EQUAL	:
		{
			antlr.collections.AST tmp51_AST = null;
			tmp51_AST = astFactory.create(LT(1));
			astFactory.addASTChild(currentAST, tmp51_AST);
			match(CASE_EQUAL);
			operatorAsMethodname_AST = (antlr.collections.AST)currentAST.root;
			break;
		}
		case REGEX_MATCH	:
		{
			antlr.collections.AST tmp52_AST = null;
			tmp52_AST = astFactory.create(LT(1));
			astFactory.addASTChild(currentAST, tmp52_AST);
			match(REGEX_MATCH);
			operatorAsMethodname_AST = (antlr.collections.AST)currentAST.root;
			break;
		}
		case COMPARE	:
		{
			antlr.collections.AST tmp53_AST = null;
			tmp53_AST = astFactory.create(LT(1));
			astFactory.addASTChild(currentAST, tmp53_AST);
			match(COMPARE);
			operatorAsMethodname_AST = (antlr.collections.AST)currentAST.root;
			break;
		}
		case GT	:
		{
			antlr.collections.AST tmp54_AST = null;
			tmp54_AST = astFactory.create(LT(1));
			astFactory.addASTChild(currentAST, tmp54_AST);
			match(GT);
			operatorAsMethodname_AST = (antlr.collections.AST)currentAST.root;
			break;
		}
		case GE	:
		{
			antlr.collections.AST tmp55_AST = null;
			tmp55_AST = astFactory.create(LT(1));
			astFactory.addASTChild(currentAST, tmp55_AST);
			match(GE);
			operatorAsMethodname_AST = (antlr.collections.AST)currentAST.root;
			break;
		}
		case LTT	:
		{
			antlr.collections.AST tmp56_AST = null;
			tmp56_AST = astFactory.create(LT(1));
			astFactory.addASTChild(currentAST, tmp56_AST);
			match(LTT);
			operatorAsMethodname_AST = (antlr.collections.AST)currentAST.root;
			break;
		}
		case LE	:
		{
			antlr.collections.AST tmp57_AST = null;
			tmp57_AST = astFactory.create(LT(1));
			astFactory.addASTChild(currentAST, tmp57_AST);
			match(LE);
			operatorAsMethodname_AST = (antlr.collections.AST)currentAST.root;
			break;
		}
		case BXOR	:
		{
			antlr.collections.AST tmp58_AST = null;
			tmp58_AST = astFactory.create(LT(1));
			astFactory.addASTChild(currentAST, tmp58_AST);
			match(BXOR);
			operatorAsMethodname_AST = (antlr.collections.AST)currentAST.root;
			break;
		}
		case BAND	:
		{
			antlr.collections.AST tmp59_AST = null;
			tmp59_AST = astFactory.create(LT(1));
			astFactory.addASTChild(currentAST, tmp59_AST);
			match(BAND);
			operatorAsMethodname_AST = (antlr.collections.AST)currentAST.root;
			break;
		}
		case BOR	:
		{
			antlr.collections.AST tmp60_AST = null;
			tmp60_AST = astFactory.create(LT(1));
			astFactory.addASTChild(currentAST, tmp60_AST);
			match(BOR);
			operatorAsMethodname_AST = (antlr.collections.AST)currentAST.root;
			break;
		}
		// Both bracket tokens share this case. The outer case already limits LA(1) to these two,
		// so the inner switch only chooses which one to match.
		case EMPTY_ARRAY:
		case EMPTY_ARRAY_ACCESS:
		{
			switch ( LA(1) )
			{
			case EMPTY_ARRAY	:
			{
				antlr.collections.AST tmp61_AST = null;
				tmp61_AST = astFactory.create(LT(1));
				astFactory.addASTChild(currentAST, tmp61_AST);
				match(EMPTY_ARRAY);
				break;
			}
			case EMPTY_ARRAY_ACCESS	:
			{
				antlr.collections.AST tmp62_AST = null;
				tmp62_AST = astFactory.create(LT(1));
				astFactory.addASTChild(currentAST, tmp62_AST);
				match(EMPTY_ARRAY_ACCESS);
				break;
			}
			default:
			{
				throw new antlr.NoViableAltException(LT(1), getFilename());
			}
			}
			// Optional trailing assignment token. When it is present, addASTChild links it as the
			// next sibling of the bracket node. For EMPTY_ARRAY_ACCESS followed by
			// ASSIGN_WITH_NO_LEADING_SPACE, the root is the bracket node with the assignment node
			// as its one sibling.
			if ((LA(1)==ASSIGN_WITH_NO_LEADING_SPACE))
			{
				antlr.collections.AST tmp63_AST = null;
				tmp63_AST = astFactory.create(LT(1));
				astFactory.addASTChild(currentAST, tmp63_AST);
				match(ASSIGN_WITH_NO_LEADING_SPACE);
			}
			else
			{
				// Without the assignment token, the next token is checked against the tokens
				// allowed to follow but is not consumed. A token outside this set raises
				// NoViableAltException even though the bracket token was already matched.
				switch ( LA(1) )
				{
				case antlr.Token.EOF_TYPE:
				case CONSTANT:
				case DOT:
				case LAMBDA:
				case EMPTY_ARRAY:
				case SEMI:
				case LINE_BREAK:
				case IF_MODIFIER:
				case UNLESS_MODIFIER:
				case WHILE_MODIFIER:
				case UNTIL_MODIFIER:
				case RESCUE_MODIFIER:
				case LCURLY_BLOCK:
				case RCURLY:
				case COMMA:
				case REST_ARG_PREFIX:
				case ASSIGN:
				case ASSIGN_WITH_NO_LEADING_SPACE:
				case LPAREN_WITH_NO_LEADING_SPACE:
				case LPAREN:
				case RPAREN:
				case IDENTIFIER:
				case FUNCTION:
				case LITERAL_undef:
				case LITERAL_alias:
				case GLOBAL_VARIABLE:
				case LITERAL_do:
				case LITERAL_end:
				case BOR:
				case LOGICAL_OR:
				case COLON_WITH_NO_FOLLOWING_SPACE:
				case INSTANCE_VARIABLE:
				case CLASS_VARIABLE:
				case UNARY_PLUS_MINUS_METHOD_NAME:
				case LITERAL_and:
				case LITERAL_or:
				case LITERAL_not:
				case QUESTION:
				case COLON:
				case PLUS_ASSIGN:
				case MINUS_ASSIGN:
				case STAR_ASSIGN:
				case DIV_ASSIGN:
				case MOD_ASSIGN:
				case POWER_ASSIGN:
				case BAND_ASSIGN:
				case BXOR_ASSIGN:
				case BOR_ASSIGN:
				case LEFT_SHIFT_ASSIGN:
				case RIGHT_SHIFT_ASSIGN:
				case LOGICAL_AND_ASSIGN:
				case LOGICAL_OR_ASSIGN:
				case INCLUSIVE_RANGE:
				case EXCLUSIVE_RANGE:
				case LOGICAL_AND:
				case COMPARE:
				case EQUAL:
				case CASE_EQUAL:
				case NOT_EQUAL:
				case REGEX_MATCH:
				case REGEX_NOMATCH:
				case LTT:
				case GT:
				case LE:
				case GE:
				case BXOR:
				case BAND:
				case LEFT_SHIFT:
				case RIGHT_SHIFT:
				case PLUS:
				case MINUS:
				case STAR:
				case DIV:
				case MOD:
				case POWER:
				case BNOT:
				case NOT:
				case LITERAL_return:
				case LITERAL_break:
				case LITERAL_next:
				case COLON2:
				case LBRACK_ARRAY_ACCESS:
				case RBRACK:
				case EMPTY_ARRAY_ACCESS:
				case UNARY_PLUS:
				case UNARY_MINUS:
				case ASSOC:
				case BLOCK_ARG_PREFIX:
				case LITERAL_nil:
				case LITERAL_true:
				case LITERAL_false:
				case LITERAL___FILE__:
				case LITERAL___LINE__:
				case DOUBLE_QUOTE_STRING:
				case SINGLE_QUOTE_STRING:
				case STRING_BEFORE_EXPRESSION_SUBSTITUTION:
				case REGEX:
				case REGEX_BEFORE_EXPRESSION_SUBSTITUTION:
				case COMMAND_OUTPUT:
				case COMMAND_OUTPUT_BEFORE_EXPRESSION_SUBSTITUTION:
				case W_ARRAY:
				case INTEGER:
				case HEX:
				case BINARY:
				case OCTAL:
				case FLOAT:
				case ASCII_VALUE:
				case LITERAL_self:
				case LITERAL_super:
				case LEADING_COLON2:
				case LITERAL_retry:
				case LITERAL_yield:
				case LITERAL_redo:
				case LAMBDA_OPER:
				case LBRACK:
				case LCURLY_HASH:
				case LITERAL_rescue:
				case LITERAL_else:
				case LITERAL_ensure:
				case LITERAL_begin:
				case LITERAL_if:
				case LITERAL_elsif:
				case LITERAL_unless:
				case LITERAL_case:
				case LITERAL_for:
				case LITERAL_in:
				case LITERAL_while:
				case LITERAL_until:
				case LITERAL_module:
				case LITERAL_class:
				case LITERAL_def:
				case SINGLE_QUOTE:
				case 211:
				case LITERAL_BEGIN:
				case LITERAL_then:
				case LITERAL_when:
				case LITERAL_END:
				case DO_IN_CONDITION:
				{
					break;
				}
				default:
				{
					throw new antlr.NoViableAltException(LT(1), getFilename());
				}
				}
			}
			
			// Taken from the pair, so it covers the bracket node together with any assignment
			// sibling.
			operatorAsMethodname_AST = (antlr.collections.AST)currentAST.root;
			break;
		}
		// SINGLE_QUOTE is accepted on its own, with no check of the token after it.
		case SINGLE_QUOTE	:
		{
			antlr.collections.AST tmp65_AST = null;
			tmp65_AST = astFactory.create(LT(1));
			astFactory.addASTChild(currentAST, tmp65_AST);
			match(SINGLE_QUOTE);
			operatorAsMethodname_AST = (antlr.collections.AST)currentAST.root;
			break;
		}
		default:
		{
			throw new antlr.NoViableAltException(LT(1), getFilename());
		}
		}
		// As in keywordAsMethodName, the result reaches the caller only through returnAST.
		returnAST = operatorAsMethodname_AST;
		antlr.ASTPair.PutInstance(currentAST);	}

	/// <summary>
	/// Parses the comma-separated variables of a block or lambda header. It stops before the first
	/// token that does not continue the list, such as the closing BOR or in, and leaves that token
	/// for the caller. Two trees are kept in step. currentAST collects nodes as they are matched:
	/// the first item is the root, later items and any splat token become its siblings, and commas
	/// add no node. params_section gets one VARIABLE_DEF(MODIFIERS, TYPE, value) per variable.
	/// Example: a, *b yields the list a, *, b and the tree PARAMETERS(VARIABLE_DEF(..a),
	/// VARIABLE_DEF(..REF(b))).
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public  void block_vars(
		bool is_in_lambda
	)		
//throws RecognitionException, TokenStreamException
	{
		
		returnAST = null;
		antlr.ASTPair currentAST = antlr.ASTPair.GetInstance();
		antlr.collections.AST block_vars_AST = null;
		// Holds the first item's node as returned by mlhs_item. The node stays in currentAST and
		// is copied with dupTree for the PARAMETERS tree.
		antlr.collections.AST varname_ast_start = null;
		// Set when a REST_ARG_PREFIX is matched after a comma. It makes that variable's value a
		// REF wrapper and ends the loop.
		antlr.IToken  splat = null;
		antlr.collections.AST splat_ast = null;
		// The item node after the current comma. It is reset after each VARIABLE_DEF, so a pass
		// with no item does not reuse the previous one.
		antlr.collections.AST value_ast = null;
		antlr.collections.AST value_ast_start = null;
		
		// A PARAMETERS root with no children. It is created even during trial parsing but is only
		// filled while inputState.guessing is 0.
		antlr.collections.AST params_section = (antlr.collections.AST)(astFactory.make( (new antlr.collections.ASTArray(1)).add(astFactory.create(PARAMETERS,"PARAMETERS"))));
		antlr.collections.AST value_ast_end = null;
		
		// The first token chooses between a list that starts with an ordinary item and one that
		// starts with a splat.
		switch ( LA(1) )
		{
		case CONSTANT:
		case LAMBDA:
		case EMPTY_ARRAY:
		case LPAREN_WITH_NO_LEADING_SPACE:
		case LPAREN:
		case IDENTIFIER:
		case FUNCTION:
		case GLOBAL_VARIABLE:
		case COLON_WITH_NO_FOLLOWING_SPACE:
		case INSTANCE_VARIABLE:
		case CLASS_VARIABLE:
		case UNARY_PLUS_MINUS_METHOD_NAME:
		case EMPTY_ARRAY_ACCESS:
		case UNARY_PLUS:
		case UNARY_MINUS:
		case LITERAL_nil:
		case LITERAL_true:
		case LITERAL_false:
		case LITERAL___FILE__:
		case LITERAL___LINE__:
		case DOUBLE_QUOTE_STRING:
		case SINGLE_QUOTE_STRING:
		case STRING_BEFORE_EXPRESSION_SUBSTITUTION:
		case REGEX:
		case REGEX_BEFORE_EXPRESSION_SUBSTITUTION:
		case COMMAND_OUTPUT:
		case COMMAND_OUTPUT_BEFORE_EXPRESSION_SUBSTITUTION:
		case W_ARRAY:
		case INTEGER:
		case HEX:
		case BINARY:
		case OCTAL:
		case FLOAT:
		case ASCII_VALUE:
		case LITERAL_self:
		case LITERAL_super:
		case LEADING_COLON2:
		case LITERAL_retry:
		case LITERAL_yield:
		case LITERAL_redo:
		case LAMBDA_OPER:
		case LBRACK:
		case LCURLY_HASH:
		case LITERAL_begin:
		case LITERAL_if:
		case LITERAL_unless:
		case LITERAL_case:
		case LITERAL_for:
		case LITERAL_while:
		case LITERAL_until:
		case LITERAL_module:
		case LITERAL_class:
		case LITERAL_def:
		case 211:
		{
			// The first item is parsed by mlhs_item and read back from returnAST. While
			// inputState.guessing is nonzero (ANTLR's trial-parse mode), the guarded blocks below
			// are skipped and no VARIABLE_DEF is built.
			mlhs_item();
			if (0 == inputState.guessing)
			{
				varname_ast_start = returnAST;
				astFactory.addASTChild(currentAST, returnAST);
			}
			if (0 == inputState.guessing)
			{
				
					// Builds a VARIABLE_DEF whose children are bare MODIFIERS and TYPE nodes; the
					// variable is added as a third child. dupTree copies the item without its
					// siblings. Sharing the original node would make later siblings added to
					// currentAST show up as extra children of VARIABLE_DEF.
					antlr.collections.AST varname_def = (antlr.collections.AST)(astFactory.make( (new antlr.collections.ASTArray(3)).add(astFactory.create(VARIABLE_DEF,"VARIABLE_DEF")).add(astFactory.make( (new antlr.collections.ASTArray(1)).add(astFactory.create(MODIFIERS,"MODIFIERS")))).add(astFactory.make( (new antlr.collections.ASTArray(1)).add(astFactory.create(TYPE,"TYPE"))))));
					varname_def.addChild(astFactory.dupTree(varname_ast_start));
					params_section.addChild(varname_def);
				
			}
			{ // ( ... )*
				// Each pass consumes one comma, at most one splat token and at most one item, and
				// adds one VARIABLE_DEF. The loop ends when the next token is not a comma, right
				// after a splat variable, or when a comma is followed by BOR or in.
				for (;;)
				{
					if ((LA(1)==COMMA))
					{
						// The comma is consumed without creating a node, so commas never appear in
						// either tree.
						match(COMMA);
						if (0 == inputState.guessing)
						{
							// A trailing comma before the closing token, as in a, followed by BOR,
							// ends the list without adding an entry. This check runs only outside
							// trial parsing.
							if (BOR == LA(1) || LITERAL_in == LA(1))
							{
								break;
							}
							
						}
						{
							// Optional splat marker. The other listed tokens may come next without
							// one and are left for the following switch; anything else fails.
							switch ( LA(1) )
							{
							case REST_ARG_PREFIX	:
							{
								// The token is kept both as a node in the flat list and in splat,
								// which later decides whether the value gets the REF wrapper.
								splat = LT(1);
								splat_ast = astFactory.create(splat);
								astFactory.addASTChild(currentAST, splat_ast);
								match(REST_ARG_PREFIX);
								break;
							}
							case CONSTANT:
							case LAMBDA:
							case EMPTY_ARRAY:
							case COMMA:
							case LPAREN_WITH_NO_LEADING_SPACE:
							case LPAREN:
							case IDENTIFIER:
							case FUNCTION:
							case GLOBAL_VARIABLE:
							case BOR:
							case COLON_WITH_NO_FOLLOWING_SPACE:
							case INSTANCE_VARIABLE:
							case CLASS_VARIABLE:
							case UNARY_PLUS_MINUS_METHOD_NAME:
							case EMPTY_ARRAY_ACCESS:
							case UNARY_PLUS:
							case UNARY_MINUS:
							case LITERAL_nil:
							case LITERAL_true:
							case LITERAL_false:
							case LITERAL___FILE__:
							case LITERAL___LINE__:
							case DOUBLE_QUOTE_STRING:
							case SINGLE_QUOTE_STRING:
							case STRING_BEFORE_EXPRESSION_SUBSTITUTION:
							case REGEX:
							case REGEX_BEFORE_EXPRESSION_SUBSTITUTION:
							case COMMAND_OUTPUT:
							case COMMAND_OUTPUT_BEFORE_EXPRESSION_SUBSTITUTION:
							case W_ARRAY:
							case INTEGER:
							case HEX:
							case BINARY:
							case OCTAL:
							case FLOAT:
							case ASCII_VALUE:
							case LITERAL_self:
							case LITERAL_super:
							case LEADING_COLON2:
							case LITERAL_retry:
							case LITERAL_yield:
							case LITERAL_redo:
							case LAMBDA_OPER:
							case LBRACK:
							case LCURLY_HASH:
							case LITERAL_begin:
							case LITERAL_if:
							case LITERAL_unless:
							case LITERAL_case:
							case LITERAL_for:
							case LITERAL_in:
							case LITERAL_while:
							case LITERAL_until:
							case LITERAL_module:
							case LITERAL_class:
							case LITERAL_def:
							case 211:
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
							// Optional item. COMMA, BOR or in means the slot is empty and
							// value_ast stays null, as with a, * or a doubled comma.
							switch ( LA(1) )
							{
							case CONSTANT:
							case LAMBDA:
							case EMPTY_ARRAY:
							case LPAREN_WITH_NO_LEADING_SPACE:
							case LPAREN:
							case IDENTIFIER:
							case FUNCTION:
							case GLOBAL_VARIABLE:
							case COLON_WITH_NO_FOLLOWING_SPACE:
							case INSTANCE_VARIABLE:
							case CLASS_VARIABLE:
							case UNARY_PLUS_MINUS_METHOD_NAME:
							case EMPTY_ARRAY_ACCESS:
							case UNARY_PLUS:
							case UNARY_MINUS:
							case LITERAL_nil:
							case LITERAL_true:
							case LITERAL_false:
							case LITERAL___FILE__:
							case LITERAL___LINE__:
							case DOUBLE_QUOTE_STRING:
							case SINGLE_QUOTE_STRING:
							case STRING_BEFORE_EXPRESSION_SUBSTITUTION:
							case REGEX:
							case REGEX_BEFORE_EXPRESSION_SUBSTITUTION:
							case COMMAND_OUTPUT:
							case COMMAND_OUTPUT_BEFORE_EXPRESSION_SUBSTITUTION:
							case W_ARRAY:
							case INTEGER:
							case HEX:
							case BINARY:
							case OCTAL:
							case FLOAT:
							case ASCII_VALUE:
							case LITERAL_self:
							case LITERAL_super:
							case LEADING_COLON2:
							case LITERAL_retry:
							case LITERAL_yield:
							case LITERAL_redo:
							case LAMBDA_OPER:
							case LBRACK:
							case LCURLY_HASH:
							case LITERAL_begin:
							case LITERAL_if:
							case LITERAL_unless:
							case LITERAL_case:
							case LITERAL_for:
							case LITERAL_while:
							case LITERAL_until:
							case LITERAL_module:
							case LITERAL_class:
							case LITERAL_def:
							case 211:
							{
								// Items after a comma go through the same mlhs_item rule as the
								// first item.
								mlhs_item();
								if (0 == inputState.guessing)
								{
									value_ast_start = returnAST;
									astFactory.addASTChild(currentAST, returnAST);
								}
								if (0 == inputState.guessing)
								{
									value_ast = value_ast_start;
								}
								break;
							}
							case COMMA:
							case BOR:
							case LITERAL_in:
							{
								break;
							}
							default:
							{
								throw new antlr.NoViableAltException(LT(1), getFilename());
							}
							 }
						}
						if (0 == inputState.guessing)
						{
							
										// Builds the same VARIABLE_DEF shape as for the first
										// item. For a splat variable the value is wrapped as
										// REF(value), so after a, *b the second entry is
										// VARIABLE_DEF(MODIFIERS, TYPE, REF(b)). The value is
										// copied with dupTree so that value_ast's node stays owned
										// by currentAST.
										antlr.collections.AST blockarg_def = (antlr.collections.AST)(astFactory.make( (new antlr.collections.ASTArray(3)).add(astFactory.create(VARIABLE_DEF,"VARIABLE_DEF")).add(astFactory.make( (new antlr.collections.ASTArray(1)).add(astFactory.create(MODIFIERS,"MODIFIERS")))).add(astFactory.make( (new antlr.collections.ASTArray(1)).add(astFactory.create(TYPE,"TYPE"))))));
										antlr.collections.AST blockarg_var_value = (antlr.collections.AST)(null != splat
												// If this var receives the splat value then
												// the value_ast is a reference to the rest of the
												// block args.
												? (antlr.collections.AST)(astFactory.dupTree(astFactory.make( (new antlr.collections.ASTArray(2)).add(astFactory.make( (new antlr.collections.ASTArray(1)).add(astFactory.create(REF,"REF")))).add(value_ast))))
												: (antlr.collections.AST)(astFactory.dupTree(value_ast)));
									blockarg_def.addChild(blockarg_var_value);
									params_section.addChild(blockarg_def);
									// Cleared so the next pass starts without a value. splat is
									// not cleared, but outside trial parsing the break below stops
									// the loop as soon as it is set.
									value_ast = null;
							
						}
						if (0 == inputState.guessing)
						{
							// Nothing after a splat variable is read here; a following comma stays
							// in the input for the caller.
							if (null != splat) break;
						}
					}
					else
					{
						break;
					}
					
				}
			} // ( ... )*
			// Chooses the result only outside trial parsing; during a trial currentAST keeps
			// whatever it collected.
			if (0 == inputState.guessing)
			{
				// The default result is the flat list of matched nodes, rooted at the first item.
				block_vars_AST = (antlr.collections.AST)currentAST.root;
				
					// Inside a lambda, the PARAMETERS tree takes the place of the flat list as the
					// result.
					if (is_in_lambda)
					{
						block_vars_AST = params_section;
					}
					
					currentAST.root = block_vars_AST;
				// Points the pair's child at the first child of the new root, or at the root
				// itself if it has none. advanceChildToEnd then moves it to the last sibling, so
				// any later addASTChild appends after the final entry.
				if ( (null != block_vars_AST) && (null != block_vars_AST.getFirstChild()) )
					currentAST.child = block_vars_AST.getFirstChild();
				else
					currentAST.child = block_vars_AST;
				currentAST.advanceChildToEnd();
			}
			break;
		}
		// A list that starts with a splat holds only that one variable: the star token, an
		// optional name, and one VARIABLE_DEF whose value is REF(name).
		case REST_ARG_PREFIX	:
		{
			antlr.collections.AST tmp66_AST = null;
			tmp66_AST = astFactory.create(LT(1));
			astFactory.addASTChild(currentAST, tmp66_AST);
			match(REST_ARG_PREFIX);
			{
				switch ( LA(1) )
				{
				case CONSTANT:
				case LAMBDA:
				case EMPTY_ARRAY:
				case LPAREN_WITH_NO_LEADING_SPACE:
				case LPAREN:
				case IDENTIFIER:
				case FUNCTION:
				case GLOBAL_VARIABLE:
				case COLON_WITH_NO_FOLLOWING_SPACE:
				case INSTANCE_VARIABLE:
				case CLASS_VARIABLE:
				case UNARY_PLUS_MINUS_METHOD_NAME:
				case EMPTY_ARRAY_ACCESS:
				case UNARY_PLUS:
				case UNARY_MINUS:
				case LITERAL_nil:
				case LITERAL_true:
				case LITERAL_false:
				case LITERAL___FILE__:
				case LITERAL___LINE__:
				case DOUBLE_QUOTE_STRING:
				case SINGLE_QUOTE_STRING:
				case STRING_BEFORE_EXPRESSION_SUBSTITUTION:
				case REGEX:
				case REGEX_BEFORE_EXPRESSION_SUBSTITUTION:
				case COMMAND_OUTPUT:
				case COMMAND_OUTPUT_BEFORE_EXPRESSION_SUBSTITUTION:
				case W_ARRAY:
				case INTEGER:
				case HEX:
				case BINARY:
				case OCTAL:
				case FLOAT:
				case ASCII_VALUE:
				case LITERAL_self:
				case LITERAL_super:
				case LEADING_COLON2:
				case LITERAL_retry:
				case LITERAL_yield:
				case LITERAL_redo:
				case LAMBDA_OPER:
				case LBRACK:
				case LCURLY_HASH:
				case LITERAL_begin:
				case LITERAL_if:
				case LITERAL_unless:
				case LITERAL_case:
				case LITERAL_for:
				case LITERAL_while:
				case LITERAL_until:
				case LITERAL_module:
				case LITERAL_class:
				case LITERAL_def:
				case 211:
				{
					// A name after a leading splat is read by dotColonOrArrayAccess, not
					// mlhs_item.
					dotColonOrArrayAccess();
					if (0 == inputState.guessing)
					{
						value_ast_end = returnAST;
						astFactory.addASTChild(currentAST, returnAST);
					}
					if (0 == inputState.guessing)
					{
						value_ast = value_ast_end;
					}
					break;
				}
				// A bare splat with no name, followed directly by BOR or in, leaves value_ast
				// null.
				case BOR:
				case LITERAL_in:
				{
					break;
				}
				default:
				{
					throw new antlr.NoViableAltException(LT(1), getFilename());
				}
				 }
			}
			if (0 == inputState.guessing)
			{
				
						
								// Only value_ast is copied here, and the REF wrapper is always
								// added because this branch always has a splat. With is_in_lambda
								// set, the root switches to the PARAMETERS tree.
								antlr.collections.AST blockarg_def = (antlr.collections.AST)(astFactory.make( (new antlr.collections.ASTArray(3)).add(astFactory.create(VARIABLE_DEF,"VARIABLE_DEF")).add(astFactory.make( (new antlr.collections.ASTArray(1)).add(astFactory.create(MODIFIERS,"MODIFIERS")))).add(astFactory.make( (new antlr.collections.ASTArray(1)).add(astFactory.create(TYPE,"TYPE"))))));
								antlr.collections.AST blockarg_var_value = (antlr.collections.AST)(astFactory.make( (new antlr.collections.ASTArray(2)).add(astFactory.make( (new antlr.collections.ASTArray(1)).add(astFactory.create(REF,"REF")))).add(astFactory.dupTree(value_ast))));
								blockarg_def.addChild(blockarg_var_value);
								params_section.addChild(blockarg_def);
								if (is_in_lambda)
								{
									currentAST.root = params_section;
								}
							
			}
			break;
		}
		// Any first token outside both sets raises NoViableAltException before anything is
		// consumed.
		default:
		{
			throw new antlr.NoViableAltException(LT(1), getFilename());
		}
		}
		// Outside a lambda, the leading-splat branch returns the matched tokens: the REST_ARG_PREFIX
		// node with the name as its child. Both branches have already replaced currentAST.root
		// above when a lambda is being read.
		block_vars_AST = (antlr.collections.AST)currentAST.root;
		// The caller reads the result from returnAST; if an exception escapes, returnAST stays
		// null.
		returnAST = block_vars_AST;
		// Returns the pair to the pool. This line is reached only on normal exit.
		antlr.ASTPair.PutInstance(currentAST);	}
}
