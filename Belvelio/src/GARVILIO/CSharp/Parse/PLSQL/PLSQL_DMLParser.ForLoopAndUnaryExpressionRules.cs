/*
 * Recursive-descent rules on ANTLR's LLkParser that read window frame bounds, FOR loop clauses,
 * model expression elements, unary prefixes, AND chains, NOT prefixes and CURSOR(subquery) forms,
 * building a LinePragmaCommonAST tree for each. Every rule looks at LA(1) to choose an
 * alternative, consumes tokens with match, and calls other rules for nested parts. A called rule
 * leaves its tree in the shared returnAST field, and the caller attaches it at once. The
 * expression rules chain downward: logical_and_expression calls negated_expression, which calls
 * equality_expression, and unary_expression recurses into itself and ends in atom. On a syntax
 * error each rule either reports and resynchronises or rethrows, depending on whether the parser
 * is guessing.
 */
namespace GARVILIO.CSharp.Parse.PLSQL
{
	// Generate header specific to target language
	
	using antlr;


	public partial class PLSQL_DMLParser : antlr.LLkParser
	{

	/// <summary>
	/// Parses one bound of a window frame, either UNBOUNDED PRECEDING, CURRENT ROW, or an
	/// expression followed by PRECEDING or FOLLOWING. In each case a keyword token becomes the root
	/// of the tree, so the bound's kind can be read from the root node's type.
	/// </summary>
	public void windowing_elements() //throws RecognitionException, TokenStreamException
					{
						
						returnAST = null;
						// The pair comes from a pool and tracks the root and last child of the
						// tree under construction. It is handed back with PutInstance at the end
						// of the rule.
						antlr.ASTPair currentAST = antlr.ASTPair.GetInstance();
						LinePragmaCommonAST windowing_elements_AST = null;
						
						try {      // for error handling
							switch ( LA(1) )
							{
							// UNBOUNDED is made root and PRECEDING is attached as its single
							// child, giving UNBOUNDED(PRECEDING). Any token other than PRECEDING
							// after UNBOUNDED makes match throw, and the handler below catches it.
							case UNBOUNDED:
							{
								LinePragmaCommonAST unbounded_AST = null;
								unbounded_AST = (LinePragmaCommonAST)astFactory.create(LT(1));
								astFactory.makeASTRoot(currentAST, unbounded_AST);
								match(UNBOUNDED);
								LinePragmaCommonAST preceding_AST = null;
								preceding_AST = (LinePragmaCommonAST)astFactory.create(LT(1));
								astFactory.addASTChild(currentAST, preceding_AST);
								match(PRECEDING);
								windowing_elements_AST = (LinePragmaCommonAST)currentAST.root;
								break;
							}
							// Same shape as the UNBOUNDED case, giving CURRENT(ROW).
							case CURRENT:
							{
								LinePragmaCommonAST current_AST = null;
								current_AST = (LinePragmaCommonAST)astFactory.create(LT(1));
								astFactory.makeASTRoot(currentAST, current_AST);
								match(CURRENT);
								LinePragmaCommonAST row_AST = null;
								row_AST = (LinePragmaCommonAST)astFactory.create(LT(1));
								astFactory.addASTChild(currentAST, row_AST);
								match(ROW);
								windowing_elements_AST = (LinePragmaCommonAST)currentAST.root;
								break;
							}
							// These are the tokens that can start an expression, which are the
							// same set unary_expression accepts. The named and numbered token
							// types must stay in step with that rule, or a valid expression bound
							// is rejected with NoViableAltException.
							case LPAREN:
							case ALL:
							case MINUS:
							case DISTINCT:
							case 127:
							case PLUS:
							case PRIOR:
							case CONNECT_BY_ROOT:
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
								concatenation_wrapper();
								// The subrule's tree is attached only when not guessing. Inside a
								// syntactic predicate the returned tree is ignored.
								if ( 0==inputState.guessing )
								{
									astFactory.addASTChild( currentAST, returnAST );
								}
								// The trailing keyword is made root over the expression already in
								// currentAST. For example, an expression e followed by FOLLOWING
								// yields FOLLOWING(e). Any other token here is an error, so a bare
								// expression is never a valid bound.
								switch ( LA(1) )
								{
								case PRECEDING:
								{
									LinePragmaCommonAST preceding_AST = null;
									preceding_AST = (LinePragmaCommonAST)astFactory.create(LT(1));
									astFactory.makeASTRoot(currentAST, preceding_AST);
									match(PRECEDING);
									break;
								}
								case FOLLOWING:
								{
									LinePragmaCommonAST following_AST = null;
									following_AST = (LinePragmaCommonAST)astFactory.create(LT(1));
									astFactory.makeASTRoot(currentAST, following_AST);
									match(FOLLOWING);
									break;
								}
								default:
								{
									throw new antlr.NoViableAltException(LT(1), getFilename());
								}
								}
								windowing_elements_AST = (LinePragmaCommonAST)currentAST.root;
								break;
							}
							default:
							{
								throw new antlr.NoViableAltException(LT(1), getFilename());
							}
							}
						}
						catch (antlr.RecognitionException ex) {
							// While guessing, which means inside a syntactic predicate, the
							// exception is rethrown so the predicate fails and another alternative
							// can be tried. Otherwise the error is reported, tokens are consumed
							// until one in tokenSet_45_ is next, and the rule's tree stays null.
							if (0 == inputState.guessing)
							{
								reportError(ex);
								recover(ex,tokenSet_45_);
							}
							else
							{
								throw ex;
							}
						}
						// returnAST is one field shared by every rule, and each rule resets it to
						// null on entry. A caller must therefore read it right after the call,
						// before invoking any other rule.
						returnAST = windowing_elements_AST;
						antlr.ASTPair.PutInstance(currentAST);
					}
		
		
		
		
		
		/// <summary>
		/// Parses a concatenation and passes its tree through unchanged. Adding a tree to an empty
		/// pair makes that tree the root. On error it resynchronises on tokenSet_12_, unlike
		/// windowing_elements, which uses tokenSet_45_.
		/// </summary>
		public void concatenation_wrapper() //throws RecognitionException, TokenStreamException
					{
						
						returnAST = null;
						antlr.ASTPair currentAST = antlr.ASTPair.GetInstance();
						LinePragmaCommonAST concatenation_wrapper_AST = null;
						
						try {      // for error handling
							concatenation();
							if ( 0==inputState.guessing )
							{
								astFactory.addASTChild( currentAST, returnAST );
							}
							concatenation_wrapper_AST = (LinePragmaCommonAST)currentAST.root;
						}
						catch (antlr.RecognitionException ex) {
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
						returnAST = concatenation_wrapper_AST;
						antlr.ASTPair.PutInstance(currentAST);
					}
		
		/// <summary>
		/// Parses FOR_ column_name followed by either IN expression_list or [LIKE expr] FROM expr
		/// TO expr INCREMENT|DECREMENT expr. Every token and subtree is added as a child and none
		/// is made root. The result is therefore a flat sibling sequence headed by the FOR_ node,
		/// with keyword nodes kept between the parts.
		/// </summary>
		public void single_column_for_loop() //throws RecognitionException, TokenStreamException
					{
						
						returnAST = null;
						antlr.ASTPair currentAST = antlr.ASTPair.GetInstance();
						LinePragmaCommonAST single_column_for_loop_AST = null;
						
						try {      // for error handling
							LinePragmaCommonAST for_AST = null;
							for_AST = (LinePragmaCommonAST)astFactory.create(LT(1));
							astFactory.addASTChild(currentAST, for_AST);
							match(FOR_);
							column_name();
							if ( 0==inputState.guessing )
							{
								astFactory.addASTChild( currentAST, returnAST );
							}
							// The token after the column name chooses the form: IN selects a value
							// list, while FROM or LIKE selects a range. Any other token throws
							// NoViableAltException.
							switch ( LA(1) )
							{
							case IN:
							{
								LinePragmaCommonAST in_AST = null;
								in_AST = (LinePragmaCommonAST)astFactory.create(LT(1));
								astFactory.addASTChild(currentAST, in_AST);
								match(IN);
								expression_list();
								if ( 0==inputState.guessing )
								{
									astFactory.addASTChild( currentAST, returnAST );
								}
								break;
							}
							case FROM:
							case LIKE:
							{
								// The LIKE part is optional and, when present, comes before FROM.
								// When the next token is FROM, nothing is added here.
								switch ( LA(1) )
								{
								case LIKE:
								{
									for_like_part();
									if ( 0==inputState.guessing )
									{
										astFactory.addASTChild( currentAST, returnAST );
									}
									break;
								}
								case FROM:
								{
									break;
								}
								default:
								{
									throw new antlr.NoViableAltException(LT(1), getFilename());
								}
								}
								LinePragmaCommonAST from_AST = null;
								from_AST = (LinePragmaCommonAST)astFactory.create(LT(1));
								astFactory.addASTChild(currentAST, from_AST);
								match(FROM);
								expression();
								if ( 0==inputState.guessing )
								{
									astFactory.addASTChild( currentAST, returnAST );
								}
								// For FOR c FROM a TO b INCREMENT s, the sequence built is FOR_,
								// c, FROM, a, TO, b, INCREMENT, s, where a, b and s stand for the
								// expression subtrees.
								LinePragmaCommonAST to_AST = null;
								to_AST = (LinePragmaCommonAST)astFactory.create(LT(1));
								astFactory.addASTChild(currentAST, to_AST);
								match(TO);
								expression();
								if ( 0==inputState.guessing )
								{
									astFactory.addASTChild( currentAST, returnAST );
								}
								// The step keyword is required, so a range without INCREMENT or
								// DECREMENT and a step expression fails at this point.
								for_increment_decrement_type();
								if ( 0==inputState.guessing )
								{
									astFactory.addASTChild( currentAST, returnAST );
								}
								expression();
								if ( 0==inputState.guessing )
								{
									astFactory.addASTChild( currentAST, returnAST );
								}
								break;
							}
							default:
							{
								throw new antlr.NoViableAltException(LT(1), getFilename());
							}
							}
							single_column_for_loop_AST = (LinePragmaCommonAST)currentAST.root;
						}
						catch (antlr.RecognitionException ex) {
							if (0 == inputState.guessing)
							{
								reportError(ex);
								recover(ex,tokenSet_46_);
							}
							else
							{
								throw ex;
							}
						}
						returnAST = single_column_for_loop_AST;
						antlr.ASTPair.PutInstance(currentAST);
					}
		
		/// <summary>
		/// Parses LIKE followed by an expression, giving the LIKE node followed by the expression
		/// tree as its sibling. single_column_for_loop calls it only when LA(1) is LIKE.
		/// </summary>
		public void for_like_part() //throws RecognitionException, TokenStreamException
					{
						
						returnAST = null;
						antlr.ASTPair currentAST = antlr.ASTPair.GetInstance();
						LinePragmaCommonAST for_like_part_AST = null;
						
						try {      // for error handling
							LinePragmaCommonAST like_AST = null;
							like_AST = (LinePragmaCommonAST)astFactory.create(LT(1));
							astFactory.addASTChild(currentAST, like_AST);
							match(LIKE);
							expression();
							if ( 0==inputState.guessing )
							{
								astFactory.addASTChild( currentAST, returnAST );
							}
							for_like_part_AST = (LinePragmaCommonAST)currentAST.root;
						}
						catch (antlr.RecognitionException ex) {
							if (0 == inputState.guessing)
							{
								reportError(ex);
								recover(ex,tokenSet_47_);
							}
							else
							{
								throw ex;
							}
						}
						returnAST = for_like_part_AST;
						antlr.ASTPair.PutInstance(currentAST);
					}

		
		
		
		
		/// <summary>
		/// Matches exactly one INCREMENT or DECREMENT token and returns it as a single node. On
		/// error it resynchronises on tokenSet_17_.
		/// </summary>
		public void for_increment_decrement_type() //throws RecognitionException, TokenStreamException
					{
						
						returnAST = null;
						antlr.ASTPair currentAST = antlr.ASTPair.GetInstance();
						LinePragmaCommonAST for_increment_decrement_type_AST = null;
						
						try {      // for error handling
							switch ( LA(1) )
							{
							case INCREMENT:
							{
								{
								// The inner braces only scope the temporary node variable.
								LinePragmaCommonAST tmp89_AST = null;
								tmp89_AST = (LinePragmaCommonAST)astFactory.create(LT(1));
								astFactory.addASTChild(currentAST, tmp89_AST);
								match(INCREMENT);
								}
								for_increment_decrement_type_AST = (LinePragmaCommonAST)currentAST.root;
								break;
							}
							case DECREMENT:
							{
								{
								LinePragmaCommonAST tmp90_AST = null;
								tmp90_AST = (LinePragmaCommonAST)astFactory.create(LT(1));
								astFactory.addASTChild(currentAST, tmp90_AST);
								match(DECREMENT);
								}
								for_increment_decrement_type_AST = (LinePragmaCommonAST)currentAST.root;
								break;
							}
							default:
							{
								throw new antlr.NoViableAltException(LT(1), getFilename());
							}
							}
						}
						catch (antlr.RecognitionException ex) {
							if (0 == inputState.guessing)
							{
								reportError(ex);
								recover(ex,tokenSet_17_);
							}
							else
							{
								throw ex;
							}
						}
						returnAST = for_increment_decrement_type_AST;
						antlr.ASTPair.PutInstance(currentAST);
					}
		
		/// <summary>
		/// Parses FOR_ ( column {, column} ) IN ( ). All tokens, including the commas and
		/// parentheses, are kept as flat sibling nodes. After IN, a left parenthesis must be
		/// followed directly by a right parenthesis, because nothing is parsed between them.
		/// </summary>
		public void multi_column_for_loop() //throws RecognitionException, TokenStreamException
					{
						
						returnAST = null;
						antlr.ASTPair currentAST = antlr.ASTPair.GetInstance();
						LinePragmaCommonAST multi_column_for_loop_AST = null;
						
						try {      // for error handling
							LinePragmaCommonAST tmp92_AST = null;
							tmp92_AST = (LinePragmaCommonAST)astFactory.create(LT(1));
							astFactory.addASTChild(currentAST, tmp92_AST);
							match(FOR_);
							LinePragmaCommonAST tmp93_AST = null;
							tmp93_AST = (LinePragmaCommonAST)astFactory.create(LT(1));
							astFactory.addASTChild(currentAST, tmp93_AST);
							match(LPAREN);
							column_name();
							if ( 0==inputState.guessing )
							{
								astFactory.addASTChild( currentAST, returnAST );
							}
							{    // ( ... )*
								// Reads zero or more further columns. Each one is kept only when a
								// COMMA comes first, so the loop stops at the first token that is
								// not a comma, which should be the RPAREN.
								for (;;)
								{
									if ((LA(1) == COMMA))
									{
										LinePragmaCommonAST tmp95_AST = null;
										tmp95_AST = (LinePragmaCommonAST)astFactory.create(LT(1));
										astFactory.addASTChild(currentAST, tmp95_AST);
										match(COMMA);
										column_name();
										if ( 0==inputState.guessing )
										{
											astFactory.addASTChild( currentAST, returnAST );
										}
									}
									else
									{
										break;
									}
									
								}
							}    // ( ... )*
							LinePragmaCommonAST tmp96_AST = null;
							tmp96_AST = (LinePragmaCommonAST)astFactory.create(LT(1));
							astFactory.addASTChild(currentAST, tmp96_AST);
							match(RPAREN);
							LinePragmaCommonAST tmp97_AST = null;
							tmp97_AST = (LinePragmaCommonAST)astFactory.create(LT(1));
							astFactory.addASTChild(currentAST, tmp97_AST);
							match(IN);
							LinePragmaCommonAST tmp98_AST = null;
							tmp98_AST = (LinePragmaCommonAST)astFactory.create(LT(1));
							astFactory.addASTChild(currentAST, tmp98_AST);
							match(LPAREN);
							LinePragmaCommonAST tmp99_AST = null;
							tmp99_AST = (LinePragmaCommonAST)astFactory.create(LT(1));
							astFactory.addASTChild(currentAST, tmp99_AST);
							match(RPAREN);
							multi_column_for_loop_AST = (LinePragmaCommonAST)currentAST.root;
						}
						catch (antlr.RecognitionException ex) {
							if (0 == inputState.guessing)
							{
								reportError(ex);
								recover(ex,tokenSet_48_);
							}
							else
							{
								throw ex;
							}
						}
						returnAST = multi_column_for_loop_AST;
						antlr.ASTPair.PutInstance(currentAST);
					}
		
		/// <summary>
		/// Parses prefix operators recursively down to an atom. MINUS and PLUS are made roots, so
		/// they nest around their operand. PRIOR, CONNECT_BY_ROOT, DISTINCT and ALL are added as
		/// plain siblings in front of their operand. Any other starting token that cannot begin an
		/// atom throws NoViableAltException.
		/// </summary>
		public void unary_expression() //throws RecognitionException, TokenStreamException
					{
						
						returnAST = null;
						antlr.ASTPair currentAST = antlr.ASTPair.GetInstance();
						LinePragmaCommonAST unary_expression_AST = null;
						antlr.IToken  m = null;
						LinePragmaCommonAST m_AST = null;
						antlr.IToken  p = null;
						LinePragmaCommonAST p_AST = null;
						
						try {      // for error handling
							switch ( LA(1) )
							{
							case MINUS:
							{
								m = LT(1);
								m_AST = (LinePragmaCommonAST)astFactory.create(m);
								astFactory.makeASTRoot(currentAST, m_AST);
								match(MINUS);
								// The node keeps the token's text but its type is changed from
								// MINUS to UNARY_MINUS. This only happens when not guessing,
								// because no tree is kept during a predicate.
								if (0 == inputState.guessing)
								{
									m_AST.setType(UNARY_MINUS);
								}
								// The operand is parsed by recursion, so - - x yields
								// UNARY_MINUS(UNARY_MINUS(x)), with each sign owning the tree that
								// follows it.
								unary_expression();
								if ( 0==inputState.guessing )
								{
									astFactory.addASTChild( currentAST, returnAST );
								}
								unary_expression_AST = (LinePragmaCommonAST)currentAST.root;
								break;
							}
							case PLUS:
							{
								p = LT(1);
								p_AST = (LinePragmaCommonAST)astFactory.create(p);
								astFactory.makeASTRoot(currentAST, p_AST);
								match(PLUS);
								// Like the MINUS case, the node's type becomes UNARY_PLUS while
								// its text stays the same.
								if (0 == inputState.guessing)
								{
									p_AST.setType(UNARY_PLUS);
								}
								unary_expression();
								if ( 0==inputState.guessing )
								{
									astFactory.addASTChild( currentAST, returnAST );
								}
								unary_expression_AST = (LinePragmaCommonAST)currentAST.root;
								break;
							}
							// PRIOR is not made root. The recursive operand is appended after it,
							// so PRIOR x yields the siblings PRIOR, x instead of a PRIOR node with
							// a child.
							case PRIOR:
							{
								{
								LinePragmaCommonAST tmp101_AST = null;
								tmp101_AST = (LinePragmaCommonAST)astFactory.create(LT(1));
								astFactory.addASTChild(currentAST, tmp101_AST);
								match(PRIOR);
								unary_expression();
								if ( 0==inputState.guessing )
								{
									astFactory.addASTChild( currentAST, returnAST );
								}
								}
								unary_expression_AST = (LinePragmaCommonAST)currentAST.root;
								break;
							}
							case CONNECT_BY_ROOT:
							{
								{
								LinePragmaCommonAST tmp103_AST = null;
								tmp103_AST = (LinePragmaCommonAST)astFactory.create(LT(1));
								astFactory.addASTChild(currentAST, tmp103_AST);
								match(CONNECT_BY_ROOT);
								unary_expression();
								if ( 0==inputState.guessing )
								{
									astFactory.addASTChild( currentAST, returnAST );
								}
								}
								unary_expression_AST = (LinePragmaCommonAST)currentAST.root;
								break;
							}
							case DISTINCT:
							{
								{
								LinePragmaCommonAST tmp105_AST = null;
								tmp105_AST = (LinePragmaCommonAST)astFactory.create(LT(1));
								astFactory.addASTChild(currentAST, tmp105_AST);
								match(DISTINCT);
								unary_expression();
								if ( 0==inputState.guessing )
								{
									astFactory.addASTChild( currentAST, returnAST );
								}
								}
								unary_expression_AST = (LinePragmaCommonAST)currentAST.root;
								break;
							}
							case ALL:
							{
								{
								LinePragmaCommonAST tmp107_AST = null;
								tmp107_AST = (LinePragmaCommonAST)astFactory.create(LT(1));
								astFactory.addASTChild(currentAST, tmp107_AST);
								match(ALL);
								unary_expression();
								if ( 0==inputState.guessing )
								{
									astFactory.addASTChild( currentAST, returnAST );
								}
								}
								unary_expression_AST = (LinePragmaCommonAST)currentAST.root;
								break;
							}
							// Tokens that cannot start with a prefix operator go straight to atom,
							// and the atom's tree is passed through unchanged.
							case LPAREN:
							case 127:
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
								atom();
								if ( 0==inputState.guessing )
								{
									astFactory.addASTChild( currentAST, returnAST );
								}
								unary_expression_AST = (LinePragmaCommonAST)currentAST.root;
								break;
							}
							default:
							{
								throw new antlr.NoViableAltException(LT(1), getFilename());
							}
							}
						}
						catch (antlr.RecognitionException ex) {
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
						returnAST = unary_expression_AST;
						antlr.ASTPair.PutInstance(currentAST);
					}
		
		/// <summary>
		/// Parses a comma-separated list in one of two forms. The first form is a list of items
		/// that are each ANY or a condition, with ANY matched as a bare keyword. The second form,
		/// taken when the list starts with FOR_, is a list of single-column FOR loops. The commas
		/// are kept as nodes between the items.
		/// </summary>
		public void model_expression_element() //throws RecognitionException, TokenStreamException
					{
						
						returnAST = null;
						antlr.ASTPair currentAST = antlr.ASTPair.GetInstance();
						LinePragmaCommonAST model_expression_element_AST = null;
						
						try {      // for error handling
							// Membership of the next token in tokenSet_49_ selects the condition
							// list. A token in that set but not named in the switch below still
							// fails with NoViableAltException.
							if ((tokenSet_49_.member(LA(1))))
							{
								{
								switch ( LA(1) )
								{
								case ANY:
								{
									{
									LinePragmaCommonAST tmp114_AST = null;
									tmp114_AST = (LinePragmaCommonAST)astFactory.create(LT(1));
									astFactory.addASTChild(currentAST, tmp114_AST);
									match(ANY);
									}
									break;
								}
								case LPAREN:
								case ALL:
								case MINUS:
								case DISTINCT:
								case CURSOR:
								case NOT:
								case 127:
								case PLUS:
								case PRIOR:
								case CONNECT_BY_ROOT:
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
									condition_wrapper();
									if ( 0==inputState.guessing )
									{
										astFactory.addASTChild( currentAST, returnAST );
									}
									break;
								}
								default:
								{
									throw new antlr.NoViableAltException(LT(1), getFilename());
								}
								}
								}
								{    // ( ... )*
									// Every further item must follow a COMMA, and each item may
									// again be ANY or a condition, so ANY, a, ANY is accepted.
									for (;;)
									{
										if ((LA(1) == COMMA))
										{
											LinePragmaCommonAST tmp116_AST = null;
											tmp116_AST = (LinePragmaCommonAST)astFactory.create(LT(1));
											astFactory.addASTChild(currentAST, tmp116_AST);
											match(COMMA);
											{
											switch ( LA(1) )
											{
											case ANY:
											{
												{
												LinePragmaCommonAST tmp117_AST = null;
												tmp117_AST = (LinePragmaCommonAST)astFactory.create(LT(1));
												astFactory.addASTChild(currentAST, tmp117_AST);
												match(ANY);
												}
												break;
											}
											case LPAREN:
											case ALL:
											case MINUS:
											case DISTINCT:
											case CURSOR:
											case NOT:
											case 127:
											case PLUS:
											case PRIOR:
											case CONNECT_BY_ROOT:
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
												condition_wrapper();
												if ( 0==inputState.guessing )
												{
													astFactory.addASTChild( currentAST, returnAST );
												}
												break;
											}
											default:
											{
												throw new antlr.NoViableAltException(LT(1), getFilename());
											}
											}
											}
										}
										else
										{
											break;
										}
										
									}
								}    // ( ... )*
								model_expression_element_AST = (LinePragmaCommonAST)currentAST.root;
							}
							else if ((LA(1) == FOR_) && (true) && (true)) {
								single_column_for_loop();
								if ( 0==inputState.guessing )
								{
									astFactory.addASTChild( currentAST, returnAST );
								}
								{    // ( ... )*
									for (;;)
									{
										if ((LA(1) == COMMA))
										{
											LinePragmaCommonAST tmp118_AST = null;
											tmp118_AST = (LinePragmaCommonAST)astFactory.create(LT(1));
											astFactory.addASTChild(currentAST, tmp118_AST);
											match(COMMA);
											single_column_for_loop();
											if ( 0==inputState.guessing )
											{
												astFactory.addASTChild( currentAST, returnAST );
											}
										}
										else
										{
											break;
										}
										
									}
								}    // ( ... )*
								model_expression_element_AST = (LinePragmaCommonAST)currentAST.root;
							}
							else if ((LA(1) == FOR_)) {
								multi_column_for_loop();
								if ( 0==inputState.guessing )
								{
									astFactory.addASTChild( currentAST, returnAST );
								}
								model_expression_element_AST = (LinePragmaCommonAST)currentAST.root;
							}
							else
							{
								throw new antlr.NoViableAltException(LT(1), getFilename());
							}
						}
						catch (antlr.RecognitionException ex) {
							if (0 == inputState.guessing)
							{
								reportError(ex);
								recover(ex,tokenSet_48_);
							}
							else
							{
								throw ex;
							}
						}
						returnAST = model_expression_element_AST;
						antlr.ASTPair.PutInstance(currentAST);
					}
		
		/// <summary>
		/// Parses an expression and passes its tree through. It resynchronises on tokenSet_12_ on
		/// error.
		/// </summary>
		public void condition_wrapper() //throws RecognitionException, TokenStreamException
					{
						
						returnAST = null;
						antlr.ASTPair currentAST = antlr.ASTPair.GetInstance();
						LinePragmaCommonAST condition_wrapper_AST = null;
						
						try {      // for error handling
							expression();
							if ( 0==inputState.guessing )
							{
								astFactory.addASTChild( currentAST, returnAST );
							}
							condition_wrapper_AST = (LinePragmaCommonAST)currentAST.root;
						}
						catch (antlr.RecognitionException ex) {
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
						returnAST = condition_wrapper_AST;
						antlr.ASTPair.PutInstance(currentAST);
					}
		
		/// <summary>
		/// Parses one or more negated expressions joined by AND and builds a left-associative tree.
		/// </summary>
		public void logical_and_expression() //throws RecognitionException, TokenStreamException
					{
						
						returnAST = null;
						antlr.ASTPair currentAST = antlr.ASTPair.GetInstance();
						LinePragmaCommonAST logical_and_expression_AST = null;
						
						try {      // for error handling
							negated_expression();
							if ( 0==inputState.guessing )
							{
								astFactory.addASTChild( currentAST, returnAST );
							}
							{    // ( ... )*
								for (;;)
								{
									if ((LA(1) == AND))
									{
										LinePragmaCommonAST and_AST = null;
										and_AST = (LinePragmaCommonAST)astFactory.create(LT(1));
										// Each AND becomes root over everything built so far, so a
										// AND b AND c becomes AND(AND(a, b), c).
										astFactory.makeASTRoot(currentAST, and_AST);
										match(AND);
										negated_expression();
										if ( 0==inputState.guessing )
										{
											astFactory.addASTChild( currentAST, returnAST );
										}
									}
									else
									{
										break;
									}
									
								}
							}    // ( ... )*
							logical_and_expression_AST = (LinePragmaCommonAST)currentAST.root;
						}
						catch (antlr.RecognitionException ex) {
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
						returnAST = logical_and_expression_AST;
						antlr.ASTPair.PutInstance(currentAST);
					}
		
		
		/// <summary>
		/// Parses CURSOR ( subquery ). The CURSOR node, both parenthesis nodes and the subquery
		/// tree are kept as flat siblings in that order. On error it resynchronises on tokenSet_1_.
		/// </summary>
		public void cursor_expression() //throws RecognitionException, TokenStreamException
					{
						
						returnAST = null;
						antlr.ASTPair currentAST = antlr.ASTPair.GetInstance();
						LinePragmaCommonAST cursor_expression_AST = null;
						
						try {      // for error handling
							LinePragmaCommonAST cursor_AST = null;
							cursor_AST = (LinePragmaCommonAST)astFactory.create(LT(1));
							astFactory.addASTChild(currentAST, cursor_AST);
							match(CURSOR);
							LinePragmaCommonAST lparen_AST = null;
							lparen_AST = (LinePragmaCommonAST)astFactory.create(LT(1));
							astFactory.addASTChild(currentAST, lparen_AST);
							match(LPAREN);
							subquery();
							if ( 0==inputState.guessing )
							{
								astFactory.addASTChild( currentAST, returnAST );
							}
							LinePragmaCommonAST rparen_AST = null;
							rparen_AST = (LinePragmaCommonAST)astFactory.create(LT(1));
							astFactory.addASTChild(currentAST, rparen_AST);
							match(RPAREN);
							cursor_expression_AST = (LinePragmaCommonAST)currentAST.root;
						}
						catch (antlr.RecognitionException ex) {
							if (0 == inputState.guessing)
							{
								reportError(ex);
								recover(ex,tokenSet_1_);
							}
							else
							{
								throw ex;
							}
						}
						returnAST = cursor_expression_AST;
						antlr.ASTPair.PutInstance(currentAST);
					}


		
		/// <summary>
		/// Parses any number of NOT prefixes in front of an equality expression. Unlike AND, NOT is
		/// added as a sibling and not as a root.
		/// </summary>
		public void negated_expression() //throws RecognitionException, TokenStreamException
					{
						
						returnAST = null;
						antlr.ASTPair currentAST = antlr.ASTPair.GetInstance();
						LinePragmaCommonAST negated_expression_AST = null;
						
						try {      // for error handling
							switch ( LA(1) )
							{
							case NOT:
							{
								LinePragmaCommonAST not_AST = null;
								not_AST = (LinePragmaCommonAST)astFactory.create(LT(1));
								astFactory.addASTChild(currentAST, not_AST);
								match(NOT);
								// The recursive result is appended after the NOT node, so NOT NOT
								// x yields the flat siblings NOT, NOT, x and no nested tree.
								negated_expression();
								if ( 0==inputState.guessing )
								{
									astFactory.addASTChild( currentAST, returnAST );
								}
								negated_expression_AST = (LinePragmaCommonAST)currentAST.root;
								break;
							}
							case LPAREN:
							case ALL:
							case MINUS:
							case DISTINCT:
							case 127:
							case PLUS:
							case PRIOR:
							case CONNECT_BY_ROOT:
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
								// Without a NOT prefix, the equality expression's tree is returned
								// unchanged.
								equality_expression();
								if ( 0==inputState.guessing )
								{
									astFactory.addASTChild( currentAST, returnAST );
								}
								negated_expression_AST = (LinePragmaCommonAST)currentAST.root;
								break;
							}
							default:
							{
								throw new antlr.NoViableAltException(LT(1), getFilename());
							}
							}
						}
						catch (antlr.RecognitionException ex) {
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
						returnAST = negated_expression_AST;
						antlr.ASTPair.PutInstance(currentAST);
					}
	}
}
