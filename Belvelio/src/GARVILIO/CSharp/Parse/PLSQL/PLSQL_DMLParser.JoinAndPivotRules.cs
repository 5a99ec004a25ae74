/*
 * Recognizes the join, pivot and unpivot pieces of a PL/SQL DML statement, along with dotted
 * names, SEED, PARTITION and parenthesised expression lists, and builds an ANTLR 2 syntax tree for
 * each. Each public rule follows one shape. It clears returnAST, borrows an ASTPair to collect
 * children, consumes tokens with match under LA lookahead, and calls sub-rules whose tree arrives
 * in returnAST and is attached only when inputState.guessing is zero. Ambiguous choices are
 * settled by speculative parses bracketed by mark, guessing++, rewind and guessing--, so a probe
 * consumes no input and builds no nodes. On a syntax error outside a guess a rule reports it,
 * skips to a follow set and leaves returnAST null; inside a guess it rethrows so the enclosing
 * prediction fails.
 */
using Common;

using antlr;

using TokenBuffer              = antlr.TokenBuffer;
using TokenStreamException     = antlr.TokenStreamException;
using TokenStreamIOException   = antlr.TokenStreamIOException;
using ANTLRException           = antlr.ANTLRException;
using LLkParser       = antlr.LLkParser;
using Token                    = antlr.Token;
using IToken                   = antlr.IToken;
using TokenStream              = antlr.TokenStream;
using RecognitionException     = antlr.RecognitionException;
using NoViableAltException     = antlr.NoViableAltException;
using MismatchedTokenException = antlr.MismatchedTokenException;
using SemanticException        = antlr.SemanticException;
using ParserSharedInputState   = antlr.ParserSharedInputState;
using BitSet                   = antlr.collections.impl.BitSet;
using AST                      = antlr.collections.AST;
using ASTPair                  = antlr.ASTPair;
using ASTFactory               = antlr.ASTFactory;
using ASTArray                 = antlr.collections.impl.ASTArray;

namespace GARVILIO.CSharp.Parse.PLSQL{
	public 	partial class PLSQL_DMLParser : LLkParser
	{
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void constraint_name() //throws RecognitionException, TokenStreamException
		{
			 // The rule body runs only when the gate for 6296 reports active; otherwise no token
			 // is consumed and returnAST keeps whatever value it already had.
			 if (RuntimeGuard.Gate.IsActive(6296)){
			
			returnAST = null;
			// Borrowed with GetInstance and handed back by PutInstance at the end, after its root
			// has been read, so it must not be used after that call.
			ASTPair currentAST = ASTPair.GetInstance();
			AST constraint_name_AST = null;
			
			try {      // for error handling
				id();
				// While guessing is above zero, sub-rule trees are not attached, so a rejected
				// speculative parse adds no nodes.
				if (0==inputState.guessing)
				{
					astFactory.addASTChild(currentAST, returnAST);
				}
				{    // ( ... )*
					for (;;) {
						// The loop continues only if DOT followed by a complete id_expression
						// parses speculatively. In 'a.' the trailing DOT ends the loop and then
						// reaches the default case of the switch below, which throws.
						bool synPredMatched616 = false;
						if ((LA(1)==DOT)) {
							int _m616 = mark();
							synPredMatched616 = true;
							inputState.guessing++;
							try {
								{
									match(DOT);
									id_expression();
								}
							}
							catch (RecognitionException) {
								synPredMatched616 = false;
							}
							// The rewind runs whether the probe matched or threw, returning the
							// input to the mark; decrementing guessing afterwards lets the real
							// parse below build nodes again.
							rewind(_m616);
							inputState.guessing--;
						}
						if ( synPredMatched616 ) {
							AST tmp239_AST = null;
							tmp239_AST = astFactory.create(LT(1));
							astFactory.addASTChild(currentAST, tmp239_AST);
							match(DOT);
							id_expression();
							if (0==inputState.guessing)
							{
								astFactory.addASTChild(currentAST, returnAST);
							}
						}
						else
						{
							goto _loop618;
						}
						
					}
					_loop618:;
				} // ( ... )*
				// After the name, only '@' with a link name or a closing ')' may come next; RPAREN
				// is tested but not consumed, so the enclosing rule still has to match it.
				switch ( LA(1) )
				{
				case AT_SIGN:
				{
					AST tmp240_AST = null;
					tmp240_AST = astFactory.create(LT(1));
					astFactory.addASTChild(currentAST, tmp240_AST);
					match(AT_SIGN);
					link_name();
					if (0==inputState.guessing)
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
					throw new NoViableAltException(LT(1), getFilename());
				}
				 }
				// Reached only when every token matched; after an error constraint_name_AST stays
				// null.
				constraint_name_AST = (AST)currentAST.root;
			}
			catch (RecognitionException ex) {
				// Outside a guess the error is reported and tokens are skipped until one in
				// tokenSet_25_ appears. Inside a guess the exception is rethrown so the caller's
				// predicate catch marks its alternative as failed.
				if (0==inputState.guessing)
				{
					reportError(ex);
					recover(ex,tokenSet_25_);
				}
				else
				{
					throw ex;
				}
			}
			// Callers read this rule's tree from returnAST, exactly as this rule reads id and
			// link_name above.
			returnAST = constraint_name_AST;
			ASTPair.PutInstance(currentAST);
			
		}
		}
		
		/// <summary>
		/// Matches SEED ( expression ) and keeps every token, both parentheses included, as flat
		/// children in source order.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public void seed_part() //throws RecognitionException, TokenStreamException
{
			 // The body runs only when the gate for 6300 reports active.
			 if (RuntimeGuard.Gate.IsActive(6300)){
			
			returnAST = null;
			ASTPair currentAST = ASTPair.GetInstance();
			AST seed_part_AST = null;
			
			try {      // for error handling
				AST tmp241_AST = null;
				tmp241_AST = astFactory.create(LT(1));
				astFactory.addASTChild(currentAST, tmp241_AST);
				match(SEED);
				AST tmp242_AST = null;
				tmp242_AST = astFactory.create(LT(1));
				astFactory.addASTChild(currentAST, tmp242_AST);
				match(LPAREN);
				expression();
				if (0==inputState.guessing)
				{
					astFactory.addASTChild(currentAST, returnAST);
				}
				AST tmp244_AST = null;
				tmp244_AST = astFactory.create(LT(1));
				astFactory.addASTChild(currentAST, tmp244_AST);
				match(RPAREN);
				seed_part_AST = (AST)currentAST.root;
			}
			catch (RecognitionException ex) {
				if (0==inputState.guessing)
				{
					reportError(ex);
					// On failure the parser resynchronizes at a token in tokenSet_24_, which is a
					// different follow set from the one the name rules use.
					recover(ex,tokenSet_24_);
				}
				else
				{
					throw ex;
				}
			}
			returnAST = seed_part_AST;
			ASTPair.PutInstance(currentAST);
			
		}
		}
		
		/// <summary>
		/// Parses PARTITION and token type 9, then one of three forms: a parenthesised subquery, a
		/// parenthesised expression_list, or a bare comma-separated run of expressions.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public void query_partition_clause() //throws RecognitionException, TokenStreamException
{
			 if (RuntimeGuard.Gate.IsActive(6304)){
			
			returnAST = null;
			ASTPair currentAST = ASTPair.GetInstance();
			AST query_partition_clause_AST = null;
			
			try {      // for error handling
				AST tmp245_AST = null;
				tmp245_AST = astFactory.create(LT(1));
				astFactory.addASTChild(currentAST, tmp245_AST);
				match(LITERAL_partition);
				AST tmp246_AST = null;
				tmp246_AST = astFactory.create(LT(1));
				astFactory.addASTChild(currentAST, tmp246_AST);
				// Token type 9 is matched by its number and still gets its own node.
				match(9);
				{
					
						// The subquery form is chosen only when '(' is immediately followed by
						// SELECT or WITH. For example, '(SELECT ...)' takes this branch, while
						// '(a, b)' fails the probe at 'a' and falls to the next test.
						bool synPredMatched648 = false;
						if ((LA(1)==LPAREN)) {
							int _m648 = mark();
							synPredMatched648 = true;
							inputState.guessing++;
							try {
								{
									match(LPAREN);
									{
										switch ( LA(1) )
										{
										case SELECT:
										  match(SELECT);
										  break;
										case LITERAL_with:
										  match(LITERAL_with);
										  break;
                    default:
										  throw new NoViableAltException(LT(1), getFilename());
                  }
									}
								}
							}
							catch (RecognitionException) {
								synPredMatched648 = false;
							}
							rewind(_m648);
							inputState.guessing--;
						}
					if ( synPredMatched648 ) {
						AST tmp248_AST = null;
						tmp248_AST = astFactory.create(LT(1));
						astFactory.addASTChild(currentAST, tmp248_AST);
						match(LPAREN);
						subquery();
						if (0==inputState.guessing)
						{
							astFactory.addASTChild(currentAST, returnAST);
						}
						AST tmp250_AST = null;
						tmp250_AST = astFactory.create(LT(1));
						astFactory.addASTChild(currentAST, tmp250_AST);
						match(RPAREN);
					}
					else {
						// This probe needs only '(' to match, so it succeeds whenever LA(1) is
						// LPAREN and acts as a plain one-token test.
						bool synPredMatched651 = false;
						if ((LA(1)==LPAREN)) {
							int _m651 = mark();
							synPredMatched651 = true;
							inputState.guessing++;
							try {
								{
									match(LPAREN);
								}
							}
							catch (RecognitionException) {
								synPredMatched651 = false;
							}
							rewind(_m651);
							inputState.guessing--;
						}
						if ( synPredMatched651 ) {
							// expression_list matches its own parentheses and returns them inside
							// its subtree, so no parenthesis nodes are created here.
							expression_list();
							if (0==inputState.guessing)
							{
								astFactory.addASTChild(currentAST, returnAST);
							}
						}
						else if (tokenSet_17_.member(LA(1))) {
							expression();
							if (0==inputState.guessing)
							{
								astFactory.addASTChild(currentAST, returnAST);
							}
							{    // ( ... )*
								for (;;) {
									if ((LA(1)==COMMA)) {
										AST tmp252_AST = null;
										tmp252_AST = astFactory.create(LT(1));
										astFactory.addASTChild(currentAST, tmp252_AST);
										match(COMMA);
										expression();
										if (0==inputState.guessing)
										{
											astFactory.addASTChild(currentAST, returnAST);
										}
									}
									else
									{
										goto _loop656;
									}
									
								}
								_loop656:;
							} // ( ... )*
						}
						else {
							// Anything that is neither '(' nor in tokenSet_17_ cannot start any of
							// the three forms.
							throw new NoViableAltException(LT(1), getFilename());
						}
						}}
				query_partition_clause_AST = (AST)currentAST.root;
			}
			catch (RecognitionException ex) {
				if (0==inputState.guessing)
				{
					reportError(ex);
					// Recovery for this rule, join_on_part, join_using_part and expression_list
					// skips to tokenSet_12_.
					recover(ex,tokenSet_12_);
				}
				else
				{
					throw ex;
				}
			}
			returnAST = query_partition_clause_AST;
			ASTPair.PutInstance(currentAST);
			
		}
		}
		
		/// <summary>
		/// Parses FULL, LEFT or RIGHT followed by an optional OUTER. For example, 'LEFT OUTER JOIN'
		/// yields the children LEFT and OUTER, and 'RIGHT JOIN' yields RIGHT only.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public void outer_join_type() //throws RecognitionException, TokenStreamException
{
			 // The body runs only when the gate for 6308 reports active.
			 if (RuntimeGuard.Gate.IsActive(6308)){
			
			returnAST = null;
			ASTPair currentAST = ASTPair.GetInstance();
			AST outer_join_type_AST = null;
			
			try {      // for error handling
				switch ( LA(1) )
				{
				case LITERAL_full:
				{
					AST tmp253_AST = null;
					tmp253_AST = astFactory.create(LT(1));
					astFactory.addASTChild(currentAST, tmp253_AST);
					match(LITERAL_full);
					break;
				}
				case LITERAL_left:
				{
					AST tmp254_AST = null;
					tmp254_AST = astFactory.create(LT(1));
					astFactory.addASTChild(currentAST, tmp254_AST);
					match(LITERAL_left);
					break;
				}
				case LITERAL_right:
				{
					AST tmp255_AST = null;
					tmp255_AST = astFactory.create(LT(1));
					astFactory.addASTChild(currentAST, tmp255_AST);
					match(LITERAL_right);
					break;
				}
				default:
				{
					throw new NoViableAltException(LT(1), getFilename());
				}
				 }
				// When JOIN comes right after the side keyword it is left unconsumed. OUTER is
				// consumed, and the token after OUTER is not checked here. Any other token throws.
				switch ( LA(1) )
				{
				case LITERAL_join:
				{
					break;
				}
				case LITERAL_outer:
				{
					AST tmp256_AST = null;
					tmp256_AST = astFactory.create(LT(1));
					astFactory.addASTChild(currentAST, tmp256_AST);
					match(LITERAL_outer);
					break;
				}
				default:
				{
					throw new NoViableAltException(LT(1), getFilename());
				}
				 }
				outer_join_type_AST = (AST)currentAST.root;
			}
			catch (RecognitionException ex) {
				if (0==inputState.guessing)
				{
					reportError(ex);
					recover(ex,tokenSet_26_);
				}
				else
				{
					throw ex;
				}
			}
			returnAST = outer_join_type_AST;
			ASTPair.PutInstance(currentAST);
			
		}
		}
		
		/// <summary>
		/// Matches ON followed by one expression, keeping both as flat children.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public void join_on_part() //throws RecognitionException, TokenStreamException
{
			 // Here the condition is negated, so the body runs only when the gate for 6312 reports
			 // inactive.
			 if (!RuntimeGuard.Gate.IsActive(6312)){
			
			returnAST = null;
			ASTPair currentAST = ASTPair.GetInstance();
			AST join_on_part_AST = null;
			
			try {      // for error handling
				AST tmp257_AST = null;
				tmp257_AST = astFactory.create(LT(1));
				astFactory.addASTChild(currentAST, tmp257_AST);
				match(LITERAL_on);
				expression();
				if (0==inputState.guessing)
				{
					astFactory.addASTChild(currentAST, returnAST);
				}
				join_on_part_AST = (AST)currentAST.root;
			}
			catch (RecognitionException ex) {
				if (0==inputState.guessing)
				{
					reportError(ex);
					recover(ex,tokenSet_12_);
				}
				else
				{
					throw ex;
				}
			}
			returnAST = join_on_part_AST;
			ASTPair.PutInstance(currentAST);
			
		}
		}
		
		/// <summary>
		/// makeASTRoot makes USING the root of the returned tree, and each column_name becomes one
		/// of its children. The parentheses and commas are matched without nodes, so 'USING (a, b)'
		/// gives USING with children a and b.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public void join_using_part() //throws RecognitionException, TokenStreamException
{
			 // The body runs only when the gate for 6316 reports inactive.
			 if (!RuntimeGuard.Gate.IsActive(6316)){
			
			returnAST = null;
			ASTPair currentAST = ASTPair.GetInstance();
			AST join_using_part_AST = null;
			
			try {      // for error handling
				AST tmp258_AST = null;
				tmp258_AST = astFactory.create(LT(1));
				astFactory.makeASTRoot(currentAST, tmp258_AST);
				match(LITERAL_using);
				match(LPAREN);
				column_name();
				if (0==inputState.guessing)
				{
					astFactory.addASTChild(currentAST, returnAST);
				}
				{    // ( ... )*
					// Each COMMA must be followed by another column_name; a ')' ends the loop and
					// is then required by match(RPAREN).
					for (;;) {
						if ((LA(1)==COMMA)) {
							match(COMMA);
							column_name();
							if (0==inputState.guessing)
							{
								astFactory.addASTChild(currentAST, returnAST);
							}
						}
						else
						{
							goto _loop676;
						}
						
					}
					_loop676:;
				} // ( ... )*
				match(RPAREN);
				join_using_part_AST = (AST)currentAST.root;
			}
			catch (RecognitionException ex) {
				if (0==inputState.guessing)
				{
					reportError(ex);
					recover(ex,tokenSet_12_);
				}
				else
				{
					throw ex;
				}
			}
			returnAST = join_using_part_AST;
			ASTPair.PutInstance(currentAST);
			
		}
		}
		
		/// <summary>
		/// Parses a parenthesised, comma-separated list of expressions, keeping '(', each ',' and
		/// ')' as flat children.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public void expression_list() //throws RecognitionException, TokenStreamException
{
			 // The body runs only when the gate for 6320 reports active.
			 if (RuntimeGuard.Gate.IsActive(6320)){
			
			returnAST = null;
			ASTPair currentAST = ASTPair.GetInstance();
			AST expression_list_AST = null;
			
			try {      // for error handling
				AST tmp261_AST = null;
				tmp261_AST = astFactory.create(LT(1));
				astFactory.addASTChild(currentAST, tmp261_AST);
				match(LPAREN);
				// After '(', only the token types in this case list, some of which are named by
				// number, may come next; any other token throws NoViableAltException before an
				// expression is tried.
				switch ( LA(1) )
				{
				case COMMA:
				case LPAREN:
				case RPAREN:
				case 28:
				case 30:
				case 32:
				case 123:
				case 125:
				case 127:
				case 146:
				case 156:
				case 157:
				case 160:
				case 161:
				case 162:
				case 163:
				case 164:
				case 168:
				case 169:
				case 170:
				case 171:
				case 172:
				case 173:
				case 174:
				case 175:
				case 176:
				case 177:
				case 178:
				case 179:
				case 180:
				case 181:
				case 186:
				case 187:
				{
					// The first expression is skipped when the list opens with ',' or ')'. So '()'
					// yields just the two parenthesis nodes, and '(, a)' goes straight into the
					// comma loop.
					if ((LA(1)!=COMMA) && (LA(1)!=RPAREN))
					{
						expression();
						if (0==inputState.guessing)
						{
							astFactory.addASTChild(currentAST, returnAST);
						}
					}
					{ // ( ... )*
						for (;;)
						{
							if ((LA(1)==COMMA))
							{
								AST tmp263_AST = null;
								tmp263_AST = astFactory.create(LT(1));
								astFactory.addASTChild(currentAST, tmp263_AST);
								match(COMMA);
								expression();
								if (0==inputState.guessing)
								{
									astFactory.addASTChild(currentAST, returnAST);
								}
							}
							else
							{
								goto _loop686;
							}
							
						}
						_loop686:;
					} // ( ... )*
					AST tmp265_AST = null;
					tmp265_AST = astFactory.create(LT(1));
					astFactory.addASTChild(currentAST, tmp265_AST);
					match(RPAREN);
					// Assigned only inside this case; an error anywhere leaves expression_list_AST
					// null.
					expression_list_AST = (AST)currentAST.root;
					break;
				}
				default:
				{
					throw new NoViableAltException(LT(1), getFilename());
				}
				 }
			}
			catch (RecognitionException ex) {
				if (0==inputState.guessing)
				{
					reportError(ex);
					recover(ex,tokenSet_12_);
				}
				else
				{
					throw ex;
				}
			}
			returnAST = expression_list_AST;
			ASTPair.PutInstance(currentAST);
			
		}
		}
		
		/// <summary>
		/// Parses an aggregate call with an optional column alias, for example SUM(x) AS s. A
		/// following COMMA or FOR_ means there is no alias and is left unconsumed for the caller.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public void pivot_element() //throws RecognitionException, TokenStreamException
{
			 // The body runs only when the gate for 6324 reports inactive.
			 if (!RuntimeGuard.Gate.IsActive(6324)){
			
			returnAST = null;
			ASTPair currentAST = ASTPair.GetInstance();
			AST pivot_element_AST = null;
			
			try {      // for error handling
				aggregate_function_name();
				if (0==inputState.guessing)
				{
					astFactory.addASTChild(currentAST, returnAST);
				}
				AST tmp266_AST = null;
				tmp266_AST = astFactory.create(LT(1));
				astFactory.addASTChild(currentAST, tmp266_AST);
				match(LPAREN);
				expression();
				if (0==inputState.guessing)
				{
					astFactory.addASTChild(currentAST, returnAST);
				}
				AST tmp268_AST = null;
				tmp268_AST = astFactory.create(LT(1));
				astFactory.addASTChild(currentAST, tmp268_AST);
				match(RPAREN);
				{
				// Whether an alias follows is decided from one token: AS or one of the numbered
				// types starts column_alias, and COMMA or FOR_ ends the element.
				switch ( LA(1) )
				{
				case COMMA:
				case FOR_:
				{
					break;
				}
				case AS:
				case 160:
				case 161:
				case 162:
				case 179:
				case 180:
				case 181:
				{
					column_alias();
					if (0==inputState.guessing)
					{
						astFactory.addASTChild(currentAST, returnAST);
					}
					break;
				}
				default:
				{
					throw new NoViableAltException(LT(1), getFilename());
				}
				 }
				}
				pivot_element_AST = (AST)currentAST.root;
			}
			catch (RecognitionException ex) {
				if (0==inputState.guessing)
				{
					reportError(ex);
					recover(ex,tokenSet_27_);
				}
				else
				{
					throw ex;
				}
			}
			returnAST = pivot_element_AST;
			ASTPair.PutInstance(currentAST);
			
		}
		}
		
		/// <summary>
		/// Matches FOR_, then either a single column_name, when LA(1) is 160, 161 or 162, or a
		/// parenthesised comma list of column names. Every token is kept as a node.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public void pivot_for_clause() //throws RecognitionException, TokenStreamException
{
			 // The body runs only when the gate for 6328 reports inactive.
			 if (!RuntimeGuard.Gate.IsActive(6328)){
			
			returnAST = null;
			ASTPair currentAST = ASTPair.GetInstance();
			AST pivot_for_clause_AST = null;
			
			try {      // for error handling
				AST tmp269_AST = null;
				tmp269_AST = astFactory.create(LT(1));
				astFactory.addASTChild(currentAST, tmp269_AST);
				match(FOR_);
				switch ( LA(1) )
				{
				case 160:
				case 161:
				case 162:
				{
					column_name();
					if (0==inputState.guessing)
					{
						astFactory.addASTChild(currentAST, returnAST);
					}
					break;
				}
				case LPAREN:
				{
					AST tmp271_AST = null;
					tmp271_AST = astFactory.create(LT(1));
					astFactory.addASTChild(currentAST, tmp271_AST);
					match(LPAREN);
					column_name();
					if (0==inputState.guessing)
					{
						astFactory.addASTChild(currentAST, returnAST);
					}
					{    // ( ... )*
						for (;;) {
							if ((LA(1)==COMMA)) {
								AST tmp272_AST = null;
								tmp272_AST = astFactory.create(LT(1));
								astFactory.addASTChild(currentAST, tmp272_AST);
								match(COMMA);
								column_name();
								if (0==inputState.guessing)
								{
									astFactory.addASTChild(currentAST, returnAST);
								}
							}
							else
							{
								goto _loop701;
							}
							
						}
						_loop701:;
					} // ( ... )*
					AST tmp274_AST = null;
					tmp274_AST = astFactory.create(LT(1));
					astFactory.addASTChild(currentAST, tmp274_AST);
					match(RPAREN);
					break;
				}
				default:
				{
					throw new NoViableAltException(LT(1), getFilename());
				}
				 }
				pivot_for_clause_AST = (AST)currentAST.root;
			}
			catch (RecognitionException ex) {
				if (0==inputState.guessing)
				{
					reportError(ex);
					recover(ex,tokenSet_28_);
				}
				else
				{
					throw ex;
				}
			}
			returnAST = pivot_for_clause_AST;
			ASTPair.PutInstance(currentAST);
			
		}
		}
		
		/// <summary>
		/// Matches IN ( ... ) holding one of three contents: a subquery, one or more ANY separated
		/// by commas, or a comma list of pivot_in_clause_element items.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public void pivot_in_clause() //throws RecognitionException, TokenStreamException
{
			 // The body runs only when the gate for 6332 reports active.
			 if (RuntimeGuard.Gate.IsActive(6332)){
			
			returnAST = null;
			ASTPair currentAST = ASTPair.GetInstance();
			AST pivot_in_clause_AST = null;
			
			try {      // for error handling
				AST tmp275_AST = null;
				tmp275_AST = astFactory.create(LT(1));
				astFactory.addASTChild(currentAST, tmp275_AST);
				match(IN);
				AST tmp276_AST = null;
				tmp276_AST = astFactory.create(LT(1));
				astFactory.addASTChild(currentAST, tmp276_AST);
				match(LPAREN);
				{
					
						bool synPredMatched709 = false;
						// The outer test admits LPAREN or SELECT, but the probe itself requires
						// SELECT. So the subquery branch is taken only when SELECT comes first,
						// and a leading '(' goes on to the later tests.
						if (((LA(1)==LPAREN) || (LA(1)==SELECT))) {
							int _m709 = mark();
							synPredMatched709 = true;
							inputState.guessing++;
							try {
								{
									match(SELECT);
								}
							}
							catch (RecognitionException) {
								synPredMatched709 = false;
							}
							rewind(_m709);
							inputState.guessing--;
						}
					if ( synPredMatched709 ) {
						// The IN clause's own '(' was already matched above, so the subquery
						// starts right at SELECT.
						subquery();
						if (0==inputState.guessing)
						{
							astFactory.addASTChild(currentAST, returnAST);
						}
					}
					else {
						bool synPredMatched711 = false;
						// ANY is probed on its own; in the loop below, each COMMA must be followed
						// by another ANY.
						if ((LA(1)==LITERAL_any)) {
							int _m711 = mark();
							synPredMatched711 = true;
							inputState.guessing++;
							try {
								{
									match(LITERAL_any);
								}
							}
							catch (RecognitionException) {
								synPredMatched711 = false;
							}
							rewind(_m711);
							inputState.guessing--;
						}
					if ( synPredMatched711 ) {
						AST tmp278_AST = null;
						tmp278_AST = astFactory.create(LT(1));
						astFactory.addASTChild(currentAST, tmp278_AST);
						match(LITERAL_any);
						{    // ( ... )*
							for (;;) {
								if ((LA(1)==COMMA)) {
									AST tmp280_AST = null;
									tmp280_AST = astFactory.create(LT(1));
									astFactory.addASTChild(currentAST, tmp280_AST);
									match(COMMA);
									AST tmp281_AST = null;
									tmp281_AST = astFactory.create(LT(1));
									astFactory.addASTChild(currentAST, tmp281_AST);
									match(LITERAL_any);
								}
								else
								{
									goto _loop714;
								}
								
							}
							_loop714:;
						} // ( ... )*
					}
					else if (tokenSet_17_.member(LA(1))) {
						pivot_in_clause_element();
						if (0==inputState.guessing)
						{
							astFactory.addASTChild(currentAST, returnAST);
						}
						{    // ( ... )*
							for (;;) {
								if ((LA(1)==COMMA)) {
									AST tmp283_AST = null;
									tmp283_AST = astFactory.create(LT(1));
									astFactory.addASTChild(currentAST, tmp283_AST);
									match(COMMA);
									pivot_in_clause_element();
									if (0==inputState.guessing)
									{
										astFactory.addASTChild(currentAST, returnAST);
									}
								}
								else
								{
									goto _loop716;
								}
								
							}
							_loop716:;
						} // ( ... )*
					}
					else {
						throw new NoViableAltException(LT(1), getFilename());
					}
					}}
				AST tmp285_AST = null;
				tmp285_AST = astFactory.create(LT(1));
				astFactory.addASTChild(currentAST, tmp285_AST);
				// The closing ')' is required for all three branches.
				match(RPAREN);
				pivot_in_clause_AST = (AST)currentAST.root;
			}
			catch (RecognitionException ex) {
				if (0==inputState.guessing)
				{
					reportError(ex);
					recover(ex,tokenSet_25_);
				}
				else
				{
					throw ex;
				}
			}
			returnAST = pivot_in_clause_AST;
			ASTPair.PutInstance(currentAST);
			
		}
		}
		
		/// <summary>
		/// Parses a dotted name: an id, then DOT id_expression pairs. A DOT is consumed only when a
		/// full id_expression parses after it speculatively. For SUM( the loop ends at once and '('
		/// is left for pivot_element to match.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public void aggregate_function_name() //throws RecognitionException, TokenStreamException
{
			 // The body runs only when the gate for 6336 reports active.
			 if (RuntimeGuard.Gate.IsActive(6336)){
			
			returnAST = null;
			ASTPair currentAST = ASTPair.GetInstance();
			AST aggregate_function_name_AST = null;
			
			try {      // for error handling
				id();
				if (0==inputState.guessing)
				{
					astFactory.addASTChild(currentAST, returnAST);
				}
				{    // ( ... )*
					for (;;) {
						bool synPredMatched745 = false;
						if ((LA(1)==DOT)) {
							int _m745 = mark();
							synPredMatched745 = true;
							inputState.guessing++;
							try {
								{
									match(DOT);
									id_expression();
								}
							}
							catch (RecognitionException) {
								synPredMatched745 = false;
							}
							rewind(_m745);
							inputState.guessing--;
						}
						if ( synPredMatched745 ) {
							AST tmp289_AST = null;
							tmp289_AST = astFactory.create(LT(1));
							astFactory.addASTChild(currentAST, tmp289_AST);
							match(DOT);
							id_expression();
							if (0==inputState.guessing)
							{
								astFactory.addASTChild(currentAST, returnAST);
							}
						}
						else
						{
							goto _loop747;
						}
						
					}
					_loop747:;
				} // ( ... )*
				aggregate_function_name_AST = (AST)currentAST.root;
			}
			catch (RecognitionException ex) {
				if (0==inputState.guessing)
				{
					reportError(ex);
					// Recovery here skips to tokenSet_29_ instead of the follow set that
					// constraint_name uses, even though the loop is the same.
					recover(ex,tokenSet_29_);
				}
				else
				{
					throw ex;
				}
			}
			returnAST = aggregate_function_name_AST;
			ASTPair.PutInstance(currentAST);
			
		}
		}
		
		/// <summary>
		/// Parses one IN-list entry with an optional column alias; COMMA or RPAREN ends the entry
		/// without an alias and is not consumed.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public void pivot_in_clause_element() //throws RecognitionException, TokenStreamException
{
			 // The body runs only when the gate for 6340 reports active.
			 if (RuntimeGuard.Gate.IsActive(6340)){
			
			returnAST = null;
			ASTPair currentAST = ASTPair.GetInstance();
			AST pivot_in_clause_element_AST = null;
			
			try {      // for error handling
				pivot_in_clause_elements();
				if (0==inputState.guessing)
				{
					astFactory.addASTChild(currentAST, returnAST);
				}
				{
				switch ( LA(1) )
				{
				case COMMA:
				case RPAREN:
				{
					break;
				}
				case AS:
				case 160:
				case 161:
				case 162:
				case 179:
				case 180:
				case 181:
				{
					column_alias();
					if (0==inputState.guessing)
					{
						astFactory.addASTChild(currentAST, returnAST);
					}
					break;
				}
				default:
				{
					throw new NoViableAltException(LT(1), getFilename());
				}
				 }
				}
				pivot_in_clause_element_AST = (AST)currentAST.root;
			}
			catch (RecognitionException ex) {
				if (0==inputState.guessing)
				{
					reportError(ex);
					recover(ex,tokenSet_30_);
				}
				else
				{
					throw ex;
				}
			}
			returnAST = pivot_in_clause_element_AST;
			ASTPair.PutInstance(currentAST);
			
		}
		}

		/// <summary>
		/// Parses either a single expression or a parenthesised tuple such as (1, 2). The choice
		/// depends on the first token and, when that token is '(', on whether an expression and a
		/// comma follow it.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public void pivot_in_clause_elements() //throws RecognitionException, TokenStreamException
{
			 // The body runs only when the gate for 6344 reports inactive.
			 if (!RuntimeGuard.Gate.IsActive(6344)){
			
			returnAST = null;
			ASTPair currentAST = ASTPair.GetInstance();
			AST pivot_in_clause_elements_AST = null;
			
			try {      // for error handling
				// A plain expression is tried first, from single-token lookahead. The
				// expression-list branch is reached when the first token is outside
				// tokenSet_17_ or a parenthesised list with a comma follows.
				if ((tokenSet_17_.member(LA(1))) && !((LA(1)==LPAREN) && pivotTupleAhead())) {
					expression();
					if (0==inputState.guessing)
					{
						astFactory.addASTChild(currentAST, returnAST);
					}
					pivot_in_clause_elements_AST = (AST)currentAST.root;
				}
				else {
					bool synPredMatched732 = false;
					// Worked case: for '(1, 2)' pivotTupleAhead returns true, the first branch is
					// refused, and this probe succeeds on '(' alone, so expression_list builds '('
					// 1 ',' 2 ')'.
					if ((LA(1)==LPAREN)) {
						int _m732 = mark();
						synPredMatched732 = true;
						inputState.guessing++;
						try {
							{
								match(LPAREN);
							}
						}
						catch (RecognitionException) {
							synPredMatched732 = false;
						}
						rewind(_m732);
						inputState.guessing--;
					}
					if ( synPredMatched732 ) {
						expression_list();
						if (0==inputState.guessing)
						{
							astFactory.addASTChild(currentAST, returnAST);
						}
						pivot_in_clause_elements_AST = (AST)currentAST.root;
					}
					else {
						// Reached only when the first token is neither in tokenSet_17_ nor '('.
						throw new NoViableAltException(LT(1), getFilename());
					}
					}
			}
			catch (RecognitionException ex) {
				if (0==inputState.guessing)
				{
					reportError(ex);
					recover(ex,tokenSet_31_);
				}
				else
				{
					throw ex;
				}
			}
			returnAST = pivot_in_clause_elements_AST;
			ASTPair.PutInstance(currentAST);
			
		}
		}
		
		/// <summary>
		/// Speculatively matches '(' expression ',' and reports whether that worked. Input is
		/// rewound in either case. Raising guessing makes nested rules build no nodes and rethrow
		/// instead of recovering. For example, '(a, b)' gives true, and '(a)' gives false because
		/// ')' fails match(COMMA).
		/// </summary>
		private bool pivotTupleAhead()
		{
			// Starts true; only a RecognitionException raised during the probe clears it.
			bool matched = true;
			int _m = mark();
			inputState.guessing++;
			try {
				match(LPAREN);
				expression();
				match(COMMA);
			}
			catch (RecognitionException) {
				matched = false;
			}
			rewind(_m);
			inputState.guessing--;
			return matched;
		}
		
		/// <summary>
		/// Matches IN ( elements { , elements } ) with at least one unpivot_in_elements. The
		/// parentheses and commas are kept as flat nodes between the element subtrees.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public void unpivot_in_clause() //throws RecognitionException, TokenStreamException
{
			 // The body runs only when the gate for 6348 reports inactive.
			 if (!RuntimeGuard.Gate.IsActive(6348)){
			
			returnAST = null;
			ASTPair currentAST = ASTPair.GetInstance();
			AST unpivot_in_clause_AST = null;
			
			try {      // for error handling
				AST tmp288_AST = null;
				tmp288_AST = astFactory.create(LT(1));
				astFactory.addASTChild(currentAST, tmp288_AST);
				match(IN);
				AST tmp289_AST = null;
				tmp289_AST = astFactory.create(LT(1));
				astFactory.addASTChild(currentAST, tmp289_AST);
				match(LPAREN);
				unpivot_in_elements();
				if (0==inputState.guessing)
				{
					astFactory.addASTChild(currentAST, returnAST);
				}
				{    // ( ... )*
					for (;;) {
						if ((LA(1)==COMMA)) {
							AST tmp291_AST = null;
							tmp291_AST = astFactory.create(LT(1));
							astFactory.addASTChild(currentAST, tmp291_AST);
							match(COMMA);
							unpivot_in_elements();
							if (0==inputState.guessing)
							{
								astFactory.addASTChild(currentAST, returnAST);
							}
						}
						else
						{
							goto _loop763;
						}
						
					}
					_loop763:;
				} // ( ... )*
				AST tmp293_AST = null;
				tmp293_AST = astFactory.create(LT(1));
				astFactory.addASTChild(currentAST, tmp293_AST);
				match(RPAREN);
				unpivot_in_clause_AST = (AST)currentAST.root;
			}
			catch (RecognitionException ex) {
				if (0==inputState.guessing)
				{
					reportError(ex);
					// Recovery skips to tokenSet_25_, the same follow set that pivot_in_clause and
					// constraint_name use.
					recover(ex,tokenSet_25_);
				}
				else
				{
					throw ex;
				}
			}
			returnAST = unpivot_in_clause_AST;
			ASTPair.PutInstance(currentAST);
			
		}
		}
		
}
}
