/*
 * Recognizes the table-expression parts of PL/SQL DML text (UNPIVOT, a DML table expression,
 * flashback queries, TABLE/THE collection expressions, WITH READ ONLY or CHECK OPTION restrictions
 * and SAMPLE clauses) and builds a LinePragmaCommonAST tree for each. Every rule method takes a
 * pooled ASTPair, appends a node for each matched token plus the returnAST of each sub-rule it
 * calls, then leaves its own result in the shared returnAST field for the caller to attach.
 * dml_table_expression_clause dispatches to table_collection_expression,
 * subquery_restriction_clause or sample_clause. All rules check inputState.guessing, which is
 * nonzero during predicate lookahead: outside guessing an error is reported and input is skipped,
 * while inside guessing it is rethrown.
 */
namespace GARVILIO.CSharp.Parse.PLSQL
{
#pragma warning disable 1591
using AST = antlr.collections.AST;
using ASTPair = antlr.ASTPair;

public 	partial class PLSQL_DMLParser : antlr.LLkParser
	{
			/*****************************
UNPIVOT Clause
*****************************/

	public void unpivot_clause()
	{
			// Cleared first so a tree left over from an earlier rule can never be mistaken for
			// this one's; the end of the method overwrites it with this rule's root, which stays
			// null if recognition failed.
			returnAST = null;
			// Taken from a shared pool and handed back with PutInstance at the end, so currentAST
			// must not be kept or used after the method returns.
			ASTPair currentAST = ASTPair.GetInstance();
			LinePragmaCommonAST unpivot_clause_AST = null;
			
			try {      // for error handling
				LinePragmaCommonAST tmp46_AST = null;
				// The node is created from LT(1) before match consumes the token, so it carries
				// the current token's text and position; match then throws if the token is not
				// UNPIVOT.
				tmp46_AST = (LinePragmaCommonAST)astFactory.create(LT(1));
				astFactory.addASTChild(currentAST, tmp46_AST);
				match(LITERAL_unpivot);
				{
				// Optional INCLUDE or EXCLUDE NULLS part; an LPAREN here means the part is absent,
				// and any other token is a syntax error.
				switch ( LA(1) )
				{
				case LITERAL_include:
				case LITERAL_exclude:
				{
					{
					switch ( LA(1) )
					{
					case LITERAL_include:
					{
						LinePragmaCommonAST tmp47_AST = null;
						tmp47_AST = (LinePragmaCommonAST)astFactory.create(LT(1));
						astFactory.addASTChild(currentAST, tmp47_AST);
						match(LITERAL_include);
						break;
					}
					case LITERAL_exclude:
					{
						LinePragmaCommonAST tmp48_AST = null;
						tmp48_AST = (LinePragmaCommonAST)astFactory.create(LT(1));
						astFactory.addASTChild(currentAST, tmp48_AST);
						match(LITERAL_exclude);
						break;
					}
					default:
					{
						throw new antlr.NoViableAltException(LT(1), getFilename());
					}
					 }
					}
					// NULLS is required after either keyword, so "UNPIVOT INCLUDE (" fails here.
					LinePragmaCommonAST tmp49_AST = null;
					tmp49_AST = (LinePragmaCommonAST)astFactory.create(LT(1));
					astFactory.addASTChild(currentAST, tmp49_AST);
					match(NULLS);
					break;
				}
				case LPAREN:
				{
					break;
				}
				default:
				{
					throw new antlr.NoViableAltException(LT(1), getFilename());
				}
				 }
				}
				LinePragmaCommonAST tmp50_AST = null;
				tmp50_AST = (LinePragmaCommonAST)astFactory.create(LT(1));
				astFactory.addASTChild(currentAST, tmp50_AST);
				match(LPAREN);
				{
				// The value column is either one column name (token types 160, 161 or 162 start
				// column_name) or a parenthesized, comma-separated list; for "(a, b)" the nodes
				// LPAREN, a, COMMA, b, RPAREN are appended in that order.
				switch ( LA(1) )
				{
				case 160:
				case 161:
				case 162:
				{
					column_name();
					// Sub-rule trees are attached only when not guessing; during predicate
					// lookahead the tree is discarded anyway.
					if (0 == inputState.guessing)
					{
						astFactory.addASTChild(currentAST, returnAST);
					}
					break;
				}
				case LPAREN:
				{
					LinePragmaCommonAST tmp51_AST = null;
					tmp51_AST = (LinePragmaCommonAST)astFactory.create(LT(1));
					astFactory.addASTChild(currentAST, tmp51_AST);
					match(LPAREN);
					column_name();
					if (0 == inputState.guessing)
					{
						astFactory.addASTChild(currentAST, returnAST);
					}
					{    // ( ... )*
						// Repeats while the next token is a comma, so at least one name is
						// required and a trailing comma makes column_name fail.
						for (;;)
						{
							if ((LA(1) == COMMA))
							{
								LinePragmaCommonAST tmp52_AST = null;
								tmp52_AST = (LinePragmaCommonAST)astFactory.create(LT(1));
								astFactory.addASTChild(currentAST, tmp52_AST);
								match(COMMA);
								column_name();
								if (0 == inputState.guessing)
								{
									astFactory.addASTChild(currentAST, returnAST);
								}
							}
							else
							{
								break;
							}
							
						}
					}    // ( ... )*
					LinePragmaCommonAST tmp53_AST = null;
					tmp53_AST = (LinePragmaCommonAST)astFactory.create(LT(1));
					astFactory.addASTChild(currentAST, tmp53_AST);
					match(RPAREN);
					break;
				}
				default:
				{
					throw new antlr.NoViableAltException(LT(1), getFilename());
				}
				 }
				}
				// The FOR part must come before the IN part; both subtrees are appended after the
				// column list in that order.
				pivot_for_clause();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(currentAST, returnAST);
				}
				unpivot_in_clause();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(currentAST, returnAST);
				}
				LinePragmaCommonAST tmp54_AST = null;
				tmp54_AST = (LinePragmaCommonAST)astFactory.create(LT(1));
				astFactory.addASTChild(currentAST, tmp54_AST);
				match(RPAREN);
				// With no root set explicitly, the first added node (the UNPIVOT token) becomes
				// the root and every later node is chained after it as a sibling.
				unpivot_clause_AST = (LinePragmaCommonAST)currentAST.root;
			}
			catch (antlr.RecognitionException ex) 
			{
				if (0 == inputState.guessing)
				{
					reportError(ex);
					// recover skips tokens until one in tokenSet_12_ appears, so the calling rule
					// can resume; returnAST stays null for this rule.
					recover(ex,tokenSet_12_);
				}
				else
				{
					// Rethrown while guessing so the enclosing syntactic predicate sees the
					// failure instead of a reported error.
					throw ex;
				}
			}
			returnAST = unpivot_clause_AST;
			// Returns the pair to the pool; returnAST already holds the finished tree.
			ASTPair.PutInstance(currentAST);
	}
	
	/// <summary>
	/// Recognizes one of three table sources: a TABLE/THE collection expression, a parenthesized
	/// SELECT with an optional restriction, or a table/view name with an optional SAMPLE clause.
	/// </summary>
	public void dml_table_expression_clause()
	{
			returnAST = null;
			ASTPair currentAST = ASTPair.GetInstance();
			LinePragmaCommonAST dml_table_expression_clause_AST = null;
			
			try {      // for error handling
				// One token of lookahead chooses the form: TABLE or THE, LPAREN, or token types
				// 160 to 162, which start tableview_name.
				switch ( LA(1) )
				{
				case TABLE:
				case THE:
				{
					table_collection_expression();
					if (0 == inputState.guessing)
					{
						astFactory.addASTChild(currentAST, returnAST);
					}
					dml_table_expression_clause_AST = (LinePragmaCommonAST)currentAST.root;
					break;
				}
				case LPAREN:
				{
					LinePragmaCommonAST tmp55_AST = null;
					tmp55_AST = (LinePragmaCommonAST)astFactory.create(LT(1));
					astFactory.addASTChild(currentAST, tmp55_AST);
					match(LPAREN);
					select_statement();
					if (0 == inputState.guessing)
					{
						astFactory.addASTChild(currentAST, returnAST);
					}
					{
					// WITH starts a subquery restriction; RPAREN means none, and any other token
					// after the SELECT is an error.
					switch ( LA(1) )
					{
					case WITH:
					{
						subquery_restriction_clause();
						if (0 == inputState.guessing)
						{
							astFactory.addASTChild(currentAST, returnAST);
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
					LinePragmaCommonAST tmp56_AST = null;
					tmp56_AST = (LinePragmaCommonAST)astFactory.create(LT(1));
					astFactory.addASTChild(currentAST, tmp56_AST);
					match(RPAREN);
					dml_table_expression_clause_AST = (LinePragmaCommonAST)currentAST.root;
					break;
				}
				case 160:
				case 161:
				case 162:
				{
					tableview_name();
					if (0 == inputState.guessing)
					{
						astFactory.addASTChild(currentAST, returnAST);
					}
					{
					// SAMPLE triggers sample_clause; the long list below holds the tokens allowed
					// to follow a table name that has no sample, and any token outside it is
					// rejected here instead of by the caller.
					switch ( LA(1) )
					{
					case SAMPLE:
					{
						sample_clause();
						if (0 == inputState.guessing)
						{
							astFactory.addASTChild(currentAST, returnAST);
						}
						break;
					}
					case 1:
					case 7:
					case WITH:
					case COMMA:
					case LPAREN:
					case RPAREN:
					case AS:
					case 19:
					case 20:
					case NULLS:
					case 23:
					case 25:
					case 26:
					case 27:
					case 29:
					case 30:
					case SELECT:
					case 34:
					case 35:
					case 47:
					case 48:
					case 49:
					case 50:
					case 51:
					case 52:
					case 53:
					case 54:
					case 55:
					case 57:
					case LITERAL_versions:
					case 66:
					case 68:
					case 69:
					case LITERAL_unpivot:
					case 74:
					case 76:
					case 77:
					case 78:
					case LITERAL_model:
					case 91:
					case 97:
					case 101:
					case 108:
					case 109:
					case 110:
					case 111:
					case 113:
					case 116:
					case 117:
					case 118:
					case 119:
					case 120:
					case 121:
					case 124:
					case 125:
					case 126:
					case 134:
					case 135:
					case 136:
					case 137:
					case 138:
					case 139:
					case 140:
					case 141:
					case 142:
					case 143:
					case 144:
					case 145:
					case 146:
					case 147:
					case 148:
					case 152:
					case 154:
					case 158:
					case 160:
					case 161:
					case 162:
					case 179:
					case 180:
					case 181:
					case 182:
					case 183:
					case 246:
					case 248:
					case 249:
					case 250:
					case 251:
					case 252:
					case 253:
					case 255:
					{
						break;
					}
					default:
					{
						throw new antlr.NoViableAltException(LT(1), getFilename());
					}
					 }
					}
					dml_table_expression_clause_AST = (LinePragmaCommonAST)currentAST.root;
					break;
				}
				default:
				{
					throw new antlr.NoViableAltException(LT(1), getFilename());
				}
				 }
			}
			catch (antlr.RecognitionException ex) 
			{
				if (0 == inputState.guessing)
				{
					reportError(ex);
					// tokenSet_24_ is the recovery set shared with table_collection_expression and
					// sample_clause.
					recover(ex,tokenSet_24_);
				}
				else
				{
					throw ex;
				}
			}
			returnAST = dml_table_expression_clause_AST;
			ASTPair.PutInstance(currentAST);
	}
	
	/// <summary>
	/// Matches either VERSIONS BETWEEN SCN|TIMESTAMP followed by an expression, or AS OF
	/// SCN|TIMESTAMP|SNAPSHOT followed by an expression.
	/// </summary>
	public void flashback_query_clause()
	{
			returnAST = null;
			ASTPair currentAST = ASTPair.GetInstance();
			LinePragmaCommonAST flashback_query_clause_AST = null;
			
			try {      // for error handling
				switch ( LA(1) )
				{
				// VERSIONS must be followed by BETWEEN; only SCN and TIMESTAMP are accepted after
				// it, while the AS OF form also accepts SNAPSHOT.
				case LITERAL_versions:
				{
					LinePragmaCommonAST tmp75_AST = null;
					tmp75_AST = (LinePragmaCommonAST)astFactory.create(LT(1));
					astFactory.addASTChild(currentAST, tmp75_AST);
					match(LITERAL_versions);
					LinePragmaCommonAST tmp76_AST = null;
					tmp76_AST = (LinePragmaCommonAST)astFactory.create(LT(1));
					astFactory.addASTChild(currentAST, tmp76_AST);
					match(LITERAL_between);
					{
					switch ( LA(1) )
					{
					case LITERAL_scn:
					{
						LinePragmaCommonAST tmp77_AST = null;
						tmp77_AST = (LinePragmaCommonAST)astFactory.create(LT(1));
						astFactory.addASTChild(currentAST, tmp77_AST);
						match(LITERAL_scn);
						break;
					}
					case LITERAL_timestamp:
					{
						LinePragmaCommonAST tmp78_AST = null;
						tmp78_AST = (LinePragmaCommonAST)astFactory.create(LT(1));
						astFactory.addASTChild(currentAST, tmp78_AST);
						match(LITERAL_timestamp);
						break;
					}
					default:
					{
						throw new antlr.NoViableAltException(LT(1), getFilename());
					}
					 }
					}
					// The expression subtree becomes the last node, after the keyword nodes.
					expression();
					if (0 == inputState.guessing)
					{
						astFactory.addASTChild(currentAST, returnAST);
					}
					flashback_query_clause_AST = (LinePragmaCommonAST)currentAST.root;
					break;
				}
				// AS must be followed directly by OF, so "AS x" is not accepted by this rule.
				case AS:
				{
					LinePragmaCommonAST tmp79_AST = null;
					tmp79_AST = (LinePragmaCommonAST)astFactory.create(LT(1));
					astFactory.addASTChild(currentAST, tmp79_AST);
					match(AS);
					LinePragmaCommonAST tmp80_AST = null;
					tmp80_AST = (LinePragmaCommonAST)astFactory.create(LT(1));
					astFactory.addASTChild(currentAST, tmp80_AST);
					match(OF);
					{
					switch ( LA(1) )
					{
					case LITERAL_scn:
					{
						LinePragmaCommonAST tmp81_AST = null;
						tmp81_AST = (LinePragmaCommonAST)astFactory.create(LT(1));
						astFactory.addASTChild(currentAST, tmp81_AST);
						match(LITERAL_scn);
						break;
					}
					case LITERAL_timestamp:
					{
						LinePragmaCommonAST tmp82_AST = null;
						tmp82_AST = (LinePragmaCommonAST)astFactory.create(LT(1));
						astFactory.addASTChild(currentAST, tmp82_AST);
						match(LITERAL_timestamp);
						break;
					}
					case LITERAL_snapshot:
					{
						LinePragmaCommonAST tmp83_AST = null;
						tmp83_AST = (LinePragmaCommonAST)astFactory.create(LT(1));
						astFactory.addASTChild(currentAST, tmp83_AST);
						match(LITERAL_snapshot);
						break;
					}
					default:
					{
						throw new antlr.NoViableAltException(LT(1), getFilename());
					}
					 }
					}
					expression();
					if (0 == inputState.guessing)
					{
						astFactory.addASTChild(currentAST, returnAST);
					}
					flashback_query_clause_AST = (LinePragmaCommonAST)currentAST.root;
					break;
				}
				default:
				{
					throw new antlr.NoViableAltException(LT(1), getFilename());
				}
				 }
			}
			catch (antlr.RecognitionException ex) 
			{
				if (0 == inputState.guessing)
				{
					reportError(ex);
					recover(ex,tokenSet_12_);
				}
				else
				{
					throw ex;
				}
			}
			returnAST = flashback_query_clause_AST;
			ASTPair.PutInstance(currentAST);
	}
	
	/// <summary>
	/// Matches TABLE or THE followed by a parenthesized subquery or expression, choosing between
	/// the two with a syntactic predicate.
	/// </summary>
	public void table_collection_expression()
	{
			returnAST = null;
			ASTPair currentAST = ASTPair.GetInstance();
			LinePragmaCommonAST table_collection_expression_AST = null;
			
			try {      // for error handling
				// The leading keyword is required; any other token throws before the parenthesis
				// is examined.
				switch ( LA(1) )
				{
				case TABLE:
				{
					LinePragmaCommonAST tmp84_AST = null;
					tmp84_AST = (LinePragmaCommonAST)astFactory.create(LT(1));
					astFactory.addASTChild(currentAST, tmp84_AST);
					match(TABLE);
					break;
				}
				case THE:
				{
					LinePragmaCommonAST tmp85_AST = null;
					tmp85_AST = (LinePragmaCommonAST)astFactory.create(LT(1));
					astFactory.addASTChild(currentAST, tmp85_AST);
					match(THE);
					break;
				}
				default:
				{
					throw new antlr.NoViableAltException(LT(1), getFilename());
				}
				 }
				{
				// One token cannot tell "(SELECT ...)" from "(expr)", so the parser marks the
				// input, raises guessing and tries LPAREN followed by WITH or SELECT; for
				// "TABLE(SELECT x FROM t)" the guess succeeds, and for "TABLE(v)" it fails on v.
				bool synPredMatched701 = false;
				if (((LA(1) == LPAREN)))
				{
					int _m701 = mark();
					synPredMatched701 = true;
					// While guessing is nonzero, match failures throw instead of being reported;
					// the catch below turns that into a false predicate.
					inputState.guessing++;
					try {
						{
							match(LPAREN);
							{
							switch ( LA(1) )
							{
							case WITH:
							{
								match(WITH);
								break;
							}
							case SELECT:
							{
								match(SELECT);
								break;
							}
							default:
							{
								throw new antlr.NoViableAltException(LT(1), getFilename());
							}
							 }
							}
						}
					}
					catch (antlr.RecognitionException)
					{
						synPredMatched701 = false;
					}
					// Rewinding to the mark restores LPAREN as the next token, so the chosen
					// branch reads it again; guessing is lowered only after the rewind.
					rewind(_m701);
inputState.guessing--;
				}
				if ( synPredMatched701 )
				{
					LinePragmaCommonAST tmp88_AST = null;
					tmp88_AST = (LinePragmaCommonAST)astFactory.create(LT(1));
					astFactory.addASTChild(currentAST, tmp88_AST);
					match(LPAREN);
					subquery();
					if (0 == inputState.guessing)
					{
						astFactory.addASTChild(currentAST, returnAST);
					}
					LinePragmaCommonAST tmp89_AST = null;
					tmp89_AST = (LinePragmaCommonAST)astFactory.create(LT(1));
					astFactory.addASTChild(currentAST, tmp89_AST);
					match(RPAREN);
				}
				else if ((LA(1) == LPAREN)) {
					LinePragmaCommonAST tmp90_AST = null;
					tmp90_AST = (LinePragmaCommonAST)astFactory.create(LT(1));
					astFactory.addASTChild(currentAST, tmp90_AST);
					match(LPAREN);
					expression();
					if (0 == inputState.guessing)
					{
						astFactory.addASTChild(currentAST, returnAST);
					}
					LinePragmaCommonAST tmp91_AST = null;
					tmp91_AST = (LinePragmaCommonAST)astFactory.create(LT(1));
					astFactory.addASTChild(currentAST, tmp91_AST);
					match(RPAREN);
				}
				else
				{
					// Reached only when the token after TABLE or THE is not LPAREN.
					throw new antlr.NoViableAltException(LT(1), getFilename());
				}
				 }
				table_collection_expression_AST = (LinePragmaCommonAST)currentAST.root;
			}
			catch (antlr.RecognitionException ex) 
			{
				if (0 == inputState.guessing)
				{
					reportError(ex);
					recover(ex,tokenSet_24_);
				}
				else
				{
					throw ex;
				}
			}
			returnAST = table_collection_expression_AST;
			ASTPair.PutInstance(currentAST);
	}
	
	/// <summary>
	/// Matches WITH READ ONLY or WITH CHECK OPTION, optionally followed by CONSTRAINT and a name.
	/// </summary>
	public void subquery_restriction_clause()
	{
			returnAST = null;
			ASTPair currentAST = ASTPair.GetInstance();
			LinePragmaCommonAST subquery_restriction_clause_AST = null;
			
			try {      // for error handling
				LinePragmaCommonAST tmp92_AST = null;
				tmp92_AST = (LinePragmaCommonAST)astFactory.create(LT(1));
				astFactory.addASTChild(currentAST, tmp92_AST);
				match(WITH);
				{
				switch ( LA(1) )
				{
				case READ:
				{
					LinePragmaCommonAST tmp93_AST = null;
					tmp93_AST = (LinePragmaCommonAST)astFactory.create(LT(1));
					astFactory.addASTChild(currentAST, tmp93_AST);
					match(READ);
					LinePragmaCommonAST tmp94_AST = null;
					tmp94_AST = (LinePragmaCommonAST)astFactory.create(LT(1));
					astFactory.addASTChild(currentAST, tmp94_AST);
					match(ONLY);
					break;
				}
				case CHECK:
				{
					LinePragmaCommonAST tmp95_AST = null;
					tmp95_AST = (LinePragmaCommonAST)astFactory.create(LT(1));
					astFactory.addASTChild(currentAST, tmp95_AST);
					match(CHECK);
					LinePragmaCommonAST tmp96_AST = null;
					tmp96_AST = (LinePragmaCommonAST)astFactory.create(LT(1));
					astFactory.addASTChild(currentAST, tmp96_AST);
					match(OPTION);
					{
					// CONSTRAINT is optional; RPAREN is the only other token accepted, so the
					// clause must be followed by a closing parenthesis.
					switch ( LA(1) )
					{
					case CONSTRAINT:
					{
						LinePragmaCommonAST tmp97_AST = null;
						tmp97_AST = (LinePragmaCommonAST)astFactory.create(LT(1));
						astFactory.addASTChild(currentAST, tmp97_AST);
						match(CONSTRAINT);
						constraint_name();
						if (0 == inputState.guessing)
						{
							astFactory.addASTChild(currentAST, returnAST);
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
					break;
				}
				default:
				{
					throw new antlr.NoViableAltException(LT(1), getFilename());
				}
				 }
				}
				subquery_restriction_clause_AST = (LinePragmaCommonAST)currentAST.root;
			}
			catch (antlr.RecognitionException ex) 
			{
				if (0 == inputState.guessing)
				{
					reportError(ex);
					// On failure, tokens are skipped to tokenSet_25_, a different recovery set
					// from the other rules here.
					recover(ex,tokenSet_25_);
				}
				else
				{
					throw ex;
				}
			}
			returnAST = subquery_restriction_clause_AST;
			ASTPair.PutInstance(currentAST);
	}
	
	/// <summary>
	/// Matches SAMPLE [BLOCK] ( expression [, expression] ) with an optional seed part after the
	/// closing parenthesis.
	/// </summary>
	public void sample_clause()
	{
			returnAST = null;
			ASTPair currentAST = ASTPair.GetInstance();
			LinePragmaCommonAST sample_clause_AST = null;
			
			try {      // for error handling
				LinePragmaCommonAST tmp104_AST = null;
				tmp104_AST = (LinePragmaCommonAST)astFactory.create(LT(1));
				astFactory.addASTChild(currentAST, tmp104_AST);
				match(SAMPLE);
				{
				// BLOCK is optional; LPAREN means it is absent and anything else is an error.
				switch ( LA(1) )
				{
				case LPAREN:
				{
					break;
				}
				case BLOCK:
				{
					LinePragmaCommonAST tmp105_AST = null;
					tmp105_AST = (LinePragmaCommonAST)astFactory.create(LT(1));
					astFactory.addASTChild(currentAST, tmp105_AST);
					match(BLOCK);
					break;
				}
				default:
				{
					throw new antlr.NoViableAltException(LT(1), getFilename());
				}
				 }
				}
				LinePragmaCommonAST tmp106_AST = null;
				tmp106_AST = (LinePragmaCommonAST)astFactory.create(LT(1));
				astFactory.addASTChild(currentAST, tmp106_AST);
				match(LPAREN);
				expression();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(currentAST, returnAST);
				}
				{
				// At most one extra expression may follow a comma; "(10, 2, 3)" fails at the
				// second comma because only RPAREN is accepted next.
				switch ( LA(1) )
				{
				case COMMA:
				{
					LinePragmaCommonAST tmp107_AST = null;
					tmp107_AST = (LinePragmaCommonAST)astFactory.create(LT(1));
					astFactory.addASTChild(currentAST, tmp107_AST);
					match(COMMA);
					expression();
					if (0 == inputState.guessing)
					{
						astFactory.addASTChild(currentAST, returnAST);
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
				LinePragmaCommonAST tmp108_AST = null;
				tmp108_AST = (LinePragmaCommonAST)astFactory.create(LT(1));
				astFactory.addASTChild(currentAST, tmp108_AST);
				match(RPAREN);
				{
				// Token type 46 starts seed_part; the other listed tokens, the same set that
				// dml_table_expression_clause accepts after a table name, end the clause with no
				// seed part.
				switch ( LA(1) )
				{
				case 1:
				case 7:
				case WITH:
				case COMMA:
				case LPAREN:
				case RPAREN:
				case AS:
				case 19:
				case 20:
				case NULLS:
				case 23:
				case 25:
				case 26:
				case 27:
				case 29:
				case 30:
				case SELECT:
				case 34:
				case 35:
				case 47:
				case 48:
				case 49:
				case 50:
				case 51:
				case 52:
				case 53:
				case 54:
				case 55:
				case 57:
				case LITERAL_versions:
				case 66:
				case 68:
				case 69:
				case LITERAL_unpivot:
				case 74:
				case 76:
				case 77:
				case 78:
				case LITERAL_model:
				case 91:
				case 97:
				case 101:
				case 108:
				case 109:
				case 110:
				case 111:
				case 113:
				case 116:
				case 117:
				case 118:
				case 119:
				case 120:
				case 121:
				case 124:
				case 125:
				case 126:
				case 134:
				case 135:
				case 136:
				case 137:
				case 138:
				case 139:
				case 140:
				case 141:
				case 142:
				case 143:
				case 144:
				case 145:
				case 146:
				case 147:
				case 148:
				case 152:
				case 154:
				case 158:
				case 160:
				case 161:
				case 162:
				case 179:
				case 180:
				case 181:
				case 182:
				case 183:
				case 246:
				case 248:
				case 249:
				case 250:
				case 251:
				case 252:
				case 253:
				case 255:
				{
					break;
				}
				case 46:
				{
					seed_part();
					if (0 == inputState.guessing)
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
				// The SAMPLE node is the root, with the remaining nodes chained after it.
				sample_clause_AST = (LinePragmaCommonAST)currentAST.root;
			}
			catch (antlr.RecognitionException ex) 
			{
				if (0 == inputState.guessing)
				{
					reportError(ex);
					recover(ex,tokenSet_24_);
				}
				else
				{
					throw ex;
				}
			}
			returnAST = sample_clause_AST;
			ASTPair.PutInstance(currentAST);
	}
	}
}
#pragma warning restore 1591
