/*
 * Recognizes pieces of PL/SQL DML as part of an ANTLR LL(k) parser: a column or parenthesized
 * column list optionally followed by [AS] a constant or constant list, literal constants including
 * TIMESTAMP and INTERVAL forms, start WITH, having, GROUP BY elements, grouping sets and
 * rollup/cube. Each rule reads lookahead with LA(1)/LT(1), consumes tokens with match, and builds
 * its subtree in a pooled ASTPair. A sub-rule hands its tree back through the shared returnAST
 * field, which the caller must read right after the call, before another rule overwrites it.
 * group_by_elements dispatches to expression, rollup_cube_clause or grouping_sets_clause, and
 * unpivot_in_elements calls constant for its value part. While inputState.guessing is nonzero,
 * errors propagate so a speculative parse can back out; otherwise they are reported and the parser
 * resyncs to a follow set.
 */
namespace GARVILIO.CSharp.Parse.PLSQL{
	// $ANTLR 2.7.2: "1dmlparser.g" -> "PLSQL_DMLParser.cs"$
	
	
	using TokenBuffer              = antlr.TokenBuffer;
	using TokenStreamException     = antlr.TokenStreamException;
	using TokenStreamIOException   = antlr.TokenStreamIOException;
	using ANTLRException           = antlr.ANTLRException;
	using LLkParser = antlr.LLkParser;
	using Token                    = antlr.Token;
	using IToken                   = antlr.IToken;
	using TokenStream              = antlr.TokenStream;
	using LexerSharedInputState    = antlr.LexerSharedInputState;
	using BitSet                   = antlr.collections.impl.BitSet;
	using AST                      = antlr.collections.AST;
	using ASTPair                  = antlr.ASTPair;
	using ASTFactory               = antlr.ASTFactory;
	using ASTArray                 = antlr.collections.impl.ASTArray;
	

public 	partial class PLSQL_DMLParser : LLkParser
	{
		/// <summary>
		/// Parses one element: a single column_name or a parenthesized, comma-separated column_name
		/// list, then optionally AS and a constant or a parenthesized constant list. No node is
		/// made root, so every matched token and every sub-rule tree is laid out flat in input
		/// order; for (a, b) AS ('x', 'y') that is LPAREN, a, COMMA, b, RPAREN, AS, LPAREN, 'x',
		/// COMMA, 'y', RPAREN, eleven nodes. The element ends before a COMMA or RPAREN, which it
		/// leaves for the caller.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public  void unpivot_in_elements() {if (!Protection.RuntimeGuard.Check(6352)) return ;
			
			// Reset only after the guard call on the declaration line; when that call makes the
			// method return early, returnAST keeps the tree left by the previous rule and no token
			// is consumed.
			returnAST = null;
			// Pooled builder for this rule's tree; it goes back to the pool with PutInstance on
			// normal exit and after a reported error, so no reference to it may be kept past the
			// method.
			ASTPair currentAST = ASTPair.GetInstance();
			LinePragmaCommonAST unpivot_in_elements_AST = null;
			
			try {      // for error handling
				
				// Only token types 160–162 start a bare column_name here and LPAREN starts a
				// column list; any other token is a syntax error before anything is consumed.
				switch ( LA(1) )
				{
				case 160:
				case 161:
				case 162:
				{
					column_name();
					// A sub-rule's tree is attached only when not guessing; during a syntactic
					// predicate only the token nodes made in this method are added.
					if (0 == inputState.guessing)
					{
						astFactory.addASTChild(currentAST, returnAST);
					}
					break;
				}
				case LPAREN:
				{
					LinePragmaCommonAST tmp32_AST = null;
					tmp32_AST = (LinePragmaCommonAST)astFactory.create(LT(1));
					astFactory.addASTChild(currentAST, tmp32_AST);
					match(LPAREN);
					column_name();
					if (0 == inputState.guessing)
					{
						astFactory.addASTChild(currentAST, returnAST);
					}
					{    // ( ... )*
						// Zero or more ", column_name" repeats; the loop ends at the first token
						// that is not COMMA, and that token must then be RPAREN or match throws.
						for (;;)
						{
							if ((LA(1) == COMMA))
							{
								LinePragmaCommonAST tmp33_AST = null;
								tmp33_AST = (LinePragmaCommonAST)astFactory.create(LT(1));
								astFactory.addASTChild(currentAST, tmp33_AST);
								match(COMMA);
								column_name();
								if (0 == inputState.guessing)
								{
									astFactory.addASTChild(currentAST, returnAST);
								}
							}
							else {
								break;
							}
							
						}
					}    // ( ... )*
					LinePragmaCommonAST tmp34_AST = null;
					tmp34_AST = (LinePragmaCommonAST)astFactory.create(LT(1));
					astFactory.addASTChild(currentAST, tmp34_AST);
					match(RPAREN);
					break;
				}
				default:
				{
					throw new antlr.NoViableAltException(LT(1), getFilename());
				}
				 }
				{
					// The optional value part is entered when LA(1) is AS, LPAREN or a
					// constant-start token; COMMA or RPAREN mean it is absent, and any other token
					// is an error rather than being left for the caller.
					switch ( LA(1) )
					{
					// LPAREN at this point opens a constant list, since the column part has
					// already been consumed.
					case LPAREN:
					case AS:
					case NULL:
					case TIMESTAMP:
					case INTERVAL:
					case NUM_INT:
					case DATA:
					case TRUE:
					case FALSE:
					case DBTIMEZONE:
					case SESSIONTIMEZONE:
					case MINVALUE:
					case MAXVALUE:
					case DEFAULT:
					case NUM_FLOAT:
					case NUM_DOUBLE:
					case 179:
					case 180:
					case 181:
					{
						{
							// AS is optional, but the value must still follow: after AS the next
							// switch demands a constant start or LPAREN, so AS directly before
							// COMMA is rejected.
							switch ( LA(1) )
							{
							case AS:
							{
								LinePragmaCommonAST tmp35_AST = null;
								tmp35_AST = (LinePragmaCommonAST)astFactory.create(LT(1));
								astFactory.addASTChild(currentAST, tmp35_AST);
								match(AS);
								break;
							}
							case LPAREN:
							case NULL:
							case TIMESTAMP:
							case INTERVAL:
							case NUM_INT:
							case DATA:
							case TRUE:
							case FALSE:
							case DBTIMEZONE:
							case SESSIONTIMEZONE:
							case MINVALUE:
							case MAXVALUE:
							case DEFAULT:
							case NUM_FLOAT:
							case NUM_DOUBLE:
							case 179:
							case 180:
							case 181:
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
							// A single constant or a parenthesized list of constants, mirroring
							// the column part; ('x', 'y') adds LPAREN, the two string trees, the
							// COMMA and RPAREN as five siblings.
							switch ( LA(1) )
							{
							case NULL:
							case TIMESTAMP:
							case INTERVAL:
							case NUM_INT:
							case DATA:
							case TRUE:
							case FALSE:
							case DBTIMEZONE:
							case SESSIONTIMEZONE:
							case MINVALUE:
							case MAXVALUE:
							case DEFAULT:
							case NUM_FLOAT:
							case NUM_DOUBLE:
							case 179:
							case 180:
							case 181:
							{
								constant();
								if (0 == inputState.guessing)
								{
									astFactory.addASTChild(currentAST, returnAST);
								}
								break;
							}
							case LPAREN:
							{
								LinePragmaCommonAST tmp38_AST = null;
								tmp38_AST = (LinePragmaCommonAST)astFactory.create(LT(1));
								astFactory.addASTChild(currentAST, tmp38_AST);
								match(LPAREN);
								constant();
								if (0 == inputState.guessing)
								{
									astFactory.addASTChild(currentAST, returnAST);
								}
								{    // ( ... )*
									for (;;)
									{
										if ((LA(1) == COMMA))
										{
											LinePragmaCommonAST tmp39_AST = null;
											tmp39_AST = (LinePragmaCommonAST)astFactory.create(LT(1));
											astFactory.addASTChild(currentAST, tmp39_AST);
											match(COMMA);
											constant();
											if (0 == inputState.guessing)
											{
												astFactory.addASTChild(currentAST, returnAST);
											}
										}
										else {
											break;
										}
										
									}
								}    // ( ... )*
								LinePragmaCommonAST tmp40_AST = null;
								tmp40_AST = (LinePragmaCommonAST)astFactory.create(LT(1));
								astFactory.addASTChild(currentAST, tmp40_AST);
								match(RPAREN);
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
					case COMMA:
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
				// The first node added becomes the root and later ones follow it as siblings,
				// because this rule never calls makeASTRoot.
				unpivot_in_elements_AST = (LinePragmaCommonAST)currentAST.root;
			}
			catch (antlr.RecognitionException ex) {
				if (0 == inputState.guessing)
				{
					reportError(ex);
					recover(ex,tokenSet_30_);
				}
				else
				{
					throw ex;
				}
			}
			// Publishes the result for the caller, which reads returnAST immediately after this
			// method returns.
			returnAST = unpivot_in_elements_AST;
			ASTPair.PutInstance(currentAST);
			return ;}
		
		/// <summary>
		/// Parses one literal: a TIMESTAMP or INTERVAL form with its own sub-syntax, DATA followed
		/// by a quoted string, a bare quoted string (types 179–181), or one of the single-token
		/// literals NULL, TRUE, FALSE, DBTIMEZONE, SESSIONTIMEZONE, MINVALUE, MAXVALUE, DEFAULT and
		/// the three numeric token kinds. No node is made root, so the tree is the flat run of
		/// matched tokens and sub-rule trees.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public  void constant() {if (Protection.RuntimeGuard.Check(6356)) return ;
			
			returnAST = null;
			ASTPair currentAST = ASTPair.GetInstance();
			LinePragmaCommonAST constant_AST = null;
			
			try {      // for error handling
				// One token of lookahead picks the form; each case assigns constant_AST itself,
				// and the default throws, so an unknown start leaves constant_AST null.
				switch ( LA(1) )
				{
				case TIMESTAMP:
				{
					LinePragmaCommonAST tmp41_AST = null;
					tmp41_AST = (LinePragmaCommonAST)astFactory.create(LT(1));
					astFactory.addASTChild(currentAST, tmp41_AST);
					match(TIMESTAMP);
					{
						// The TIMESTAMP value comes from a quoted string or from a bind_variable
						// (types 186–187); nothing else is accepted.
						switch ( LA(1) )
						{
						case 179:
						case 180:
						case 181:
						{
							quoted_string();
							if (0 == inputState.guessing)
							{
								astFactory.addASTChild(currentAST, returnAST);
							}
							break;
						}
						case 186:
						case 187:
						{
							bind_variable();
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
					{
						// Optional AT TIME ZONE suffix, whose zone must be a quoted string. When
						// it is absent the next token must be in tokenSet_12_, the same set this
						// rule resyncs to, otherwise NoViableAltException is thrown. With the
						// suffix, TIMESTAMP '...' AT TIME ZONE '...' yields TIMESTAMP, string, AT,
						// TIME, ZONE, string as six siblings.
						if ((LA(1) == AT))
						{
							{
								LinePragmaCommonAST tmp43_AST = null;
								tmp43_AST = (LinePragmaCommonAST)astFactory.create(LT(1));
								astFactory.addASTChild(currentAST, tmp43_AST);
								match(AT);
								LinePragmaCommonAST tmp44_AST = null;
								tmp44_AST = (LinePragmaCommonAST)astFactory.create(LT(1));
								astFactory.addASTChild(currentAST, tmp44_AST);
								match(TIME);
								LinePragmaCommonAST tmp45_AST = null;
								tmp45_AST = (LinePragmaCommonAST)astFactory.create(LT(1));
								astFactory.addASTChild(currentAST, tmp45_AST);
								match(ZONE);
								quoted_string();
								if (0 == inputState.guessing)
								{
									astFactory.addASTChild(currentAST, returnAST);
								}
							}
						}
						else if (!(tokenSet_12_.member(LA(1)))) {
							throw new antlr.NoViableAltException(LT(1), getFilename());
						}
						
					}
					constant_AST = (LinePragmaCommonAST)currentAST.root;
					break;
				}
				case INTERVAL:
				{
					LinePragmaCommonAST tmp46_AST = null;
					tmp46_AST = (LinePragmaCommonAST)astFactory.create(LT(1));
					astFactory.addASTChild(currentAST, tmp46_AST);
					match(INTERVAL);
					{
						// Unlike TIMESTAMP, the INTERVAL value may also be a general_element_part
						// (types 160–162).
						switch ( LA(1) )
						{
						case 179:
						case 180:
						case 181:
						{
							quoted_string();
							if (0 == inputState.guessing)
							{
								astFactory.addASTChild(currentAST, returnAST);
							}
							break;
						}
						case 186:
						case 187:
						{
							bind_variable();
							if (0 == inputState.guessing)
							{
								astFactory.addASTChild(currentAST, returnAST);
							}
							break;
						}
						case 160:
						case 161:
						case 162:
						{
							general_element_part();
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
					{
						// A leading unit is required: exactly one of DAY, HOUR, MINUTE or SECOND,
						// so INTERVAL '5' with no unit fails here.
						switch ( LA(1) )
						{
						case DAY:
						{
							{
								LinePragmaCommonAST tmp48_AST = null;
								tmp48_AST = (LinePragmaCommonAST)astFactory.create(LT(1));
								astFactory.addASTChild(currentAST, tmp48_AST);
								match(DAY);
							}
							break;
						}
						case HOUR:
						{
							{
								LinePragmaCommonAST tmp49_AST = null;
								tmp49_AST = (LinePragmaCommonAST)astFactory.create(LT(1));
								astFactory.addASTChild(currentAST, tmp49_AST);
								match(HOUR);
							}
							break;
						}
						case MINUTE:
						{
							{
								LinePragmaCommonAST tmp50_AST = null;
								tmp50_AST = (LinePragmaCommonAST)astFactory.create(LT(1));
								astFactory.addASTChild(currentAST, tmp50_AST);
								match(MINUTE);
							}
							break;
						}
						case SECOND:
						{
							{
								LinePragmaCommonAST tmp51_AST = null;
								tmp51_AST = (LinePragmaCommonAST)astFactory.create(LT(1));
								astFactory.addASTChild(currentAST, tmp51_AST);
								match(SECOND);
							}
							break;
						}
						default:
						{
							throw new antlr.NoViableAltException(LT(1), getFilename());
						}
						 }
					}
					{
						// Optional precision after the leading unit: (p) or (p, s), each an
						// UNSIGNED_INTEGER or a bind_variable. Only one comma is taken, so (1, 2,
						// 3) fails when match(RPAREN) meets the second COMMA.
						if ((LA(1) == LPAREN))
						{
							{
								LinePragmaCommonAST tmp52_AST = null;
								tmp52_AST = (LinePragmaCommonAST)astFactory.create(LT(1));
								astFactory.addASTChild(currentAST, tmp52_AST);
								match(LPAREN);
								{
									switch ( LA(1) )
									{
									case UNSIGNED_INTEGER:
									{
										LinePragmaCommonAST tmp53_AST = null;
										tmp53_AST = (LinePragmaCommonAST)astFactory.create(LT(1));
										astFactory.addASTChild(currentAST, tmp53_AST);
										match(UNSIGNED_INTEGER);
										break;
									}
									case 186:
									case 187:
									{
										bind_variable();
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
								{
									// COMMA brings in the second value; RPAREN means there is only
									// one; any other token is an error before the closing
									// parenthesis is matched.
									switch ( LA(1) )
									{
									case COMMA:
									{
										{
											LinePragmaCommonAST tmp55_AST = null;
											tmp55_AST = (LinePragmaCommonAST)astFactory.create(LT(1));
											astFactory.addASTChild(currentAST, tmp55_AST);
											match(COMMA);
											{
												switch ( LA(1) )
												{
												case UNSIGNED_INTEGER:
												{
													LinePragmaCommonAST tmp56_AST = null;
													tmp56_AST = (LinePragmaCommonAST)astFactory.create(LT(1));
													astFactory.addASTChild(currentAST, tmp56_AST);
													match(UNSIGNED_INTEGER);
													break;
												}
												case 186:
												case 187:
												{
													bind_variable();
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
								LinePragmaCommonAST tmp58_AST = null;
								tmp58_AST = (LinePragmaCommonAST)astFactory.create(LT(1));
								astFactory.addASTChild(currentAST, tmp58_AST);
								match(RPAREN);
							}
						}
						else if (!(tokenSet_12_.member(LA(1)))) {
							throw new antlr.NoViableAltException(LT(1), getFilename());
						}
						
					}
					{
						// Optional TO and a trailing unit, as in INTERVAL '4 5:12' DAY TO MINUTE.
						// After TO, only SECOND may carry its own parenthesized precision, and
						// that takes a single value, not two.
						if ((LA(1) == TO))
						{
							{
								LinePragmaCommonAST tmp59_AST = null;
								tmp59_AST = (LinePragmaCommonAST)astFactory.create(LT(1));
								astFactory.addASTChild(currentAST, tmp59_AST);
								match(TO);
								{
									switch ( LA(1) )
									{
									case DAY:
									{
										{
											LinePragmaCommonAST tmp60_AST = null;
											tmp60_AST = (LinePragmaCommonAST)astFactory.create(LT(1));
											astFactory.addASTChild(currentAST, tmp60_AST);
											match(DAY);
										}
										break;
									}
									case HOUR:
									{
										{
											LinePragmaCommonAST tmp61_AST = null;
											tmp61_AST = (LinePragmaCommonAST)astFactory.create(LT(1));
											astFactory.addASTChild(currentAST, tmp61_AST);
											match(HOUR);
										}
										break;
									}
									case MINUTE:
									{
										{
											LinePragmaCommonAST tmp62_AST = null;
											tmp62_AST = (LinePragmaCommonAST)astFactory.create(LT(1));
											astFactory.addASTChild(currentAST, tmp62_AST);
											match(MINUTE);
										}
										break;
									}
									case SECOND:
									{
										{
											LinePragmaCommonAST tmp63_AST = null;
											tmp63_AST = (LinePragmaCommonAST)astFactory.create(LT(1));
											astFactory.addASTChild(currentAST, tmp63_AST);
											match(SECOND);
											{
												if ((LA(1) == LPAREN))
												{
													{
														LinePragmaCommonAST tmp64_AST = null;
														tmp64_AST = (LinePragmaCommonAST)astFactory.create(LT(1));
														astFactory.addASTChild(currentAST, tmp64_AST);
														match(LPAREN);
														{
															switch ( LA(1) )
															{
															case UNSIGNED_INTEGER:
															{
																LinePragmaCommonAST tmp65_AST = null;
																tmp65_AST = (LinePragmaCommonAST)astFactory.create(LT(1));
																astFactory.addASTChild(currentAST, tmp65_AST);
																match(UNSIGNED_INTEGER);
																break;
															}
															case 186:
															case 187:
															{
																bind_variable();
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
														LinePragmaCommonAST tmp67_AST = null;
														tmp67_AST = (LinePragmaCommonAST)astFactory.create(LT(1));
														astFactory.addASTChild(currentAST, tmp67_AST);
														match(RPAREN);
													}
												}
												else if (!(tokenSet_12_.member(LA(1)))) {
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
							}
						}
						else if (!(tokenSet_12_.member(LA(1)))) {
							throw new antlr.NoViableAltException(LT(1), getFilename());
						}
						
					}
					constant_AST = (LinePragmaCommonAST)currentAST.root;
					break;
				}
				case NUM_INT:
				{
					LinePragmaCommonAST tmp69_AST = null;
					tmp69_AST = (LinePragmaCommonAST)astFactory.create(LT(1));
					astFactory.addASTChild(currentAST, tmp69_AST);
					match(NUM_INT);
					constant_AST = (LinePragmaCommonAST)currentAST.root;
					break;
				}
				case DATA:
				{
					LinePragmaCommonAST tmp70_AST = null;
					tmp70_AST = (LinePragmaCommonAST)astFactory.create(LT(1));
					astFactory.addASTChild(currentAST, tmp70_AST);
					match(DATA);
					// DATA is never accepted on its own here: quoted_string is called
					// unconditionally after it.
					quoted_string();
					if (0 == inputState.guessing)
					{
						astFactory.addASTChild(currentAST, returnAST);
					}
					constant_AST = (LinePragmaCommonAST)currentAST.root;
					break;
				}
				// A bare quoted string contributes only the sub-rule's tree, added when not
				// guessing.
				case 179:
				case 180:
				case 181:
				{
					quoted_string();
					if (0 == inputState.guessing)
					{
						astFactory.addASTChild(currentAST, returnAST);
					}
					constant_AST = (LinePragmaCommonAST)currentAST.root;
					break;
				}
				case NULL:
				{
					LinePragmaCommonAST tmp71_AST = null;
					tmp71_AST = (LinePragmaCommonAST)astFactory.create(LT(1));
					astFactory.addASTChild(currentAST, tmp71_AST);
					match(NULL);
					constant_AST = (LinePragmaCommonAST)currentAST.root;
					break;
				}
				case TRUE:
				{
					LinePragmaCommonAST tmp72_AST = null;
					tmp72_AST = (LinePragmaCommonAST)astFactory.create(LT(1));
					astFactory.addASTChild(currentAST, tmp72_AST);
					match(TRUE);
					constant_AST = (LinePragmaCommonAST)currentAST.root;
					break;
				}
				case FALSE:
				{
					LinePragmaCommonAST tmp73_AST = null;
					tmp73_AST = (LinePragmaCommonAST)astFactory.create(LT(1));
					astFactory.addASTChild(currentAST, tmp73_AST);
					match(FALSE);
					constant_AST = (LinePragmaCommonAST)currentAST.root;
					break;
				}
				case DBTIMEZONE:
				{
					LinePragmaCommonAST tmp74_AST = null;
					tmp74_AST = (LinePragmaCommonAST)astFactory.create(LT(1));
					astFactory.addASTChild(currentAST, tmp74_AST);
					match(DBTIMEZONE);
					constant_AST = (LinePragmaCommonAST)currentAST.root;
					break;
				}
				case SESSIONTIMEZONE:
				{
					LinePragmaCommonAST tmp75_AST = null;
					tmp75_AST = (LinePragmaCommonAST)astFactory.create(LT(1));
					astFactory.addASTChild(currentAST, tmp75_AST);
					match(SESSIONTIMEZONE);
					constant_AST = (LinePragmaCommonAST)currentAST.root;
					break;
				}
				case MINVALUE:
				{
					LinePragmaCommonAST tmp76_AST = null;
					tmp76_AST = (LinePragmaCommonAST)astFactory.create(LT(1));
					astFactory.addASTChild(currentAST, tmp76_AST);
					match(MINVALUE);
					constant_AST = (LinePragmaCommonAST)currentAST.root;
					break;
				}
				case MAXVALUE:
				{
					LinePragmaCommonAST tmp77_AST = null;
					tmp77_AST = (LinePragmaCommonAST)astFactory.create(LT(1));
					astFactory.addASTChild(currentAST, tmp77_AST);
					match(MAXVALUE);
					constant_AST = (LinePragmaCommonAST)currentAST.root;
					break;
				}
				case DEFAULT:
				{
					LinePragmaCommonAST tmp78_AST = null;
					tmp78_AST = (LinePragmaCommonAST)astFactory.create(LT(1));
					astFactory.addASTChild(currentAST, tmp78_AST);
					match(DEFAULT);
					constant_AST = (LinePragmaCommonAST)currentAST.root;
					break;
				}
				case NUM_FLOAT:
				{
					LinePragmaCommonAST tmp79_AST = null;
					tmp79_AST = (LinePragmaCommonAST)astFactory.create(LT(1));
					astFactory.addASTChild(currentAST, tmp79_AST);
					match(NUM_FLOAT);
					constant_AST = (LinePragmaCommonAST)currentAST.root;
					break;
				}
				case NUM_DOUBLE:
				{
					LinePragmaCommonAST tmp80_AST = null;
					tmp80_AST = (LinePragmaCommonAST)astFactory.create(LT(1));
					astFactory.addASTChild(currentAST, tmp80_AST);
					match(NUM_DOUBLE);
					constant_AST = (LinePragmaCommonAST)currentAST.root;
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
					// Resyncs to tokenSet_12_, the same set used above to confirm that optional
					// suffixes are absent.
					recover(ex,tokenSet_12_);
				}
				else
				{
					throw ex;
				}
			}
			// Null after an error in any branch, because constant_AST is only assigned at the end
			// of a successful case.
			returnAST = constant_AST;
			ASTPair.PutInstance(currentAST);
			return ;}
		
		/// <summary>
		/// Parses the keyword start, then WITH, then one expression, giving start, WITH and the
		/// expression tree as siblings. The first match runs with no lookahead test, so the caller
		/// must enter this rule only when LA(1) is the start token; otherwise the mismatch is
		/// reported and the parser resyncs to tokenSet_12_.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public  void start_part() {if (Protection.RuntimeGuard.Check(6360)) return ;
			
			returnAST = null;
			ASTPair currentAST = ASTPair.GetInstance();
			LinePragmaCommonAST start_part_AST = null;
			
			try {      // for error handling
				LinePragmaCommonAST tmp81_AST = null;
				tmp81_AST = (LinePragmaCommonAST)astFactory.create(LT(1));
				astFactory.addASTChild(currentAST, tmp81_AST);
				match(LITERAL_start);
				LinePragmaCommonAST tmp82_AST = null;
				tmp82_AST = (LinePragmaCommonAST)astFactory.create(LT(1));
				astFactory.addASTChild(currentAST, tmp82_AST);
				match(WITH);
				expression();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(currentAST, returnAST);
				}
				start_part_AST = (LinePragmaCommonAST)currentAST.root;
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
			returnAST = start_part_AST;
			ASTPair.PutInstance(currentAST);
			return ;}
		
		/// <summary>
		/// Chooses among three forms on one token: the listed expression-start tokens go to
		/// expression, rollup or cube go to rollup_cube_clause, and grouping goes to
		/// grouping_sets_clause. The chosen sub-rule's tree is this rule's whole result; it is not
		/// wrapped in a node of its own.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public  void group_by_elements() {if (!Protection.RuntimeGuard.Check(6364)) return ;
			
			returnAST = null;
			ASTPair currentAST = ASTPair.GetInstance();
			LinePragmaCommonAST group_by_elements_AST = null;
			
			try {      // for error handling
				// The expression-start list includes LPAREN, DISTINCT, every token that can start
				// a constant and the bind variable types 186–187; any token outside the three
				// sets, such as a lone COMMA, raises NoViableAltException.
				switch ( LA(1) )
				{
				case LPAREN:
				case 28:
				case 30:
				case DISTINCT:
				case 123:
				case 125:
				case NULL:
				case 146:
				case 156:
				case 157:
				case 160:
				case 161:
				case 162:
				case TIMESTAMP:
				case INTERVAL:
				case NUM_INT:
				case DATA:
				case TRUE:
				case FALSE:
				case DBTIMEZONE:
				case SESSIONTIMEZONE:
				case MINVALUE:
				case MAXVALUE:
				case DEFAULT:
				case NUM_FLOAT:
				case NUM_DOUBLE:
				case 179:
				case 180:
				case 181:
				case 186:
				case 187:
				{
					expression();
					if (0 == inputState.guessing)
					{
						astFactory.addASTChild(currentAST, returnAST);
					}
					group_by_elements_AST = (LinePragmaCommonAST)currentAST.root;
					break;
				}
				case LITERAL_rollup:
				case LITERAL_cube:
				{
					rollup_cube_clause();
					if (0 == inputState.guessing)
					{
						astFactory.addASTChild(currentAST, returnAST);
					}
					group_by_elements_AST = (LinePragmaCommonAST)currentAST.root;
					break;
				}
				case LITERAL_grouping:
				{
					grouping_sets_clause();
					if (0 == inputState.guessing)
					{
						astFactory.addASTChild(currentAST, returnAST);
					}
					group_by_elements_AST = (LinePragmaCommonAST)currentAST.root;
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
			// Null after a recovered error, since group_by_elements_AST is set only inside a
			// successful case.
			returnAST = group_by_elements_AST;
			ASTPair.PutInstance(currentAST);
			return ;}
		
		/// <summary>
		/// Parses having followed by exactly one expression; the keyword node comes first with the
		/// expression tree as its sibling. This rule adds no check on the condition beyond what
		/// expression accepts.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public  void having_clause() {if (Protection.RuntimeGuard.Check(6368)) return ;
			
			returnAST = null;
			ASTPair currentAST = ASTPair.GetInstance();
			LinePragmaCommonAST having_clause_AST = null;
			
			try {      // for error handling
				LinePragmaCommonAST tmp89_AST = null;
				tmp89_AST = (LinePragmaCommonAST)astFactory.create(LT(1));
				astFactory.addASTChild(currentAST, tmp89_AST);
				match(LITERAL_having);
				expression();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(currentAST, returnAST);
				}
				having_clause_AST = (LinePragmaCommonAST)currentAST.root;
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
			returnAST = having_clause_AST;
			ASTPair.PutInstance(currentAST);
			return ;}
		
		/// <summary>
		/// Parses grouping sets ( e1, e2, ... ) with at least one grouping_sets_elements. Every
		/// token, parentheses and commas included, is kept as a node, so two elements give the flat
		/// run grouping, sets, LPAREN, e1, COMMA, e2, RPAREN, seven nodes.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public  void grouping_sets_clause() {if (Protection.RuntimeGuard.Check(6372)) return ;
			
			returnAST = null;
			ASTPair currentAST = ASTPair.GetInstance();
			LinePragmaCommonAST grouping_sets_clause_AST = null;
			
			try {      // for error handling
				LinePragmaCommonAST tmp90_AST = null;
				tmp90_AST = (LinePragmaCommonAST)astFactory.create(LT(1));
				astFactory.addASTChild(currentAST, tmp90_AST);
				match(LITERAL_grouping);
				LinePragmaCommonAST tmp91_AST = null;
				tmp91_AST = (LinePragmaCommonAST)astFactory.create(LT(1));
				astFactory.addASTChild(currentAST, tmp91_AST);
				match(LITERAL_sets);
				LinePragmaCommonAST tmp92_AST = null;
				tmp92_AST = (LinePragmaCommonAST)astFactory.create(LT(1));
				astFactory.addASTChild(currentAST, tmp92_AST);
				match(LPAREN);
				grouping_sets_elements();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(currentAST, returnAST);
				}
				{    // ( ... )*
					// Repeats while LA(1) is COMMA; the first other token must be RPAREN or match
					// throws.
					for (;;)
					{
						if ((LA(1) == COMMA))
						{
							LinePragmaCommonAST tmp93_AST = null;
							tmp93_AST = (LinePragmaCommonAST)astFactory.create(LT(1));
							astFactory.addASTChild(currentAST, tmp93_AST);
							match(COMMA);
							grouping_sets_elements();
							if (0 == inputState.guessing)
							{
								astFactory.addASTChild(currentAST, returnAST);
							}
						}
						else {
							break;
						}
						
					}
				}    // ( ... )*
				LinePragmaCommonAST tmp94_AST = null;
				tmp94_AST = (LinePragmaCommonAST)astFactory.create(LT(1));
				astFactory.addASTChild(currentAST, tmp94_AST);
				match(RPAREN);
				grouping_sets_clause_AST = (LinePragmaCommonAST)currentAST.root;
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
			returnAST = grouping_sets_clause_AST;
			ASTPair.PutInstance(currentAST);
			return ;}
		
		/// <summary>
		/// Parses rollup ( ... ) or cube ( ... ) with one or more comma-separated
		/// grouping_sets_elements. Unlike grouping_sets_clause, the keyword becomes the root and
		/// the punctuation makes no nodes, so rollup (a, b) yields a rollup node whose two children
		/// are the element trees.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public  void rollup_cube_clause() {if (!Protection.RuntimeGuard.Check(6376)) return ;
			
			returnAST = null;
			ASTPair currentAST = ASTPair.GetInstance();
			LinePragmaCommonAST rollup_cube_clause_AST = null;
			
			try {      // for error handling
				// Any token other than rollup or cube is rejected before LPAREN is read.
				switch ( LA(1) )
				{
				case LITERAL_rollup:
				{
					LinePragmaCommonAST tmp97_AST = null;
					tmp97_AST = (LinePragmaCommonAST)astFactory.create(LT(1));
					// makeASTRoot puts the keyword at the top, so the element trees added below
					// become its children rather than its siblings.
					astFactory.makeASTRoot(currentAST, tmp97_AST);
					match(LITERAL_rollup);
					break;
				}
				case LITERAL_cube:
				{
					LinePragmaCommonAST tmp98_AST = null;
					tmp98_AST = (LinePragmaCommonAST)astFactory.create(LT(1));
					astFactory.makeASTRoot(currentAST, tmp98_AST);
					match(LITERAL_cube);
					break;
				}
				default:
				{
					throw new antlr.NoViableAltException(LT(1), getFilename());
				}
				 }
				// LPAREN, COMMA and RPAREN are matched without creating nodes, so the tree carries
				// only the keyword and the elements.
				match(LPAREN);
				grouping_sets_elements();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(currentAST, returnAST);
				}
				{    // ( ... )*
					for (;;)
					{
						if ((LA(1) == COMMA))
						{
							match(COMMA);
							grouping_sets_elements();
							if (0 == inputState.guessing)
							{
								astFactory.addASTChild(currentAST, returnAST);
							}
						}
						else {
							break;
						}
						
					}
				}    // ( ... )*
				match(RPAREN);
				rollup_cube_clause_AST = (LinePragmaCommonAST)currentAST.root;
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
			// Null after a recovered error; otherwise the keyword-rooted tree built above.
			returnAST = rollup_cube_clause_AST;
			ASTPair.PutInstance(currentAST);
			return ;}
    }
}
