/*
 * Parses the model-rule, iteration, ordering, FOR UPDATE and windowing parts of PL/SQL DML as
 * recursive-descent rules on the shared parser. Each rule consumes tokens directly with match or
 * through subrules. It borrows a pooled ASTPair, appends token nodes and the subtree each subrule
 * leaves in the shared returnAST field, then publishes its own root through returnAST, so a caller
 * must read returnAST right after each subrule call. While inputState.guessing is above zero,
 * which marks a trial parse, subrule trees are not attached and errors are rethrown instead of
 * reported, so the attempt can fail and be rewound. Outside guessing, a recognition error is
 * reported and tokens are skipped to a rule-specific recovery set, and that rule's returnAST is
 * null.
 */
namespace  GARVILIO.CSharp.Parse.PLSQL 
{
using System.Runtime.CompilerServices;
using TokenBuffer               = antlr.TokenBuffer;
using TokenStreamException      = antlr.TokenStreamException;
using TokenStreamIOException    = antlr.TokenStreamIOException;
using TokenStreamRecognitionException = antlr.TokenStreamRecognitionException;
using ANTLRException            = antlr.ANTLRException;
using LLkParser                 = antlr.LLkParser;
using Token                     = antlr.Token;
using IToken                    = antlr.IToken;
using TokenStream               = antlr.TokenStream;
using RecognitionException      = antlr.RecognitionException;
using NoViableAltException      = antlr.NoViableAltException;
using MismatchedTokenException  = antlr.MismatchedTokenException;
using SemanticException         = antlr.SemanticException;
using ParserSharedInputState    = antlr.ParserSharedInputState;
using BitSet                    = antlr.collections.impl.BitSet;
using AST                       = antlr.collections.AST;
using ASTPair                   = antlr.ASTPair;
using ASTFactory                = antlr.ASTFactory;
using ASTArray                  = antlr.collections.impl.ASTArray;

public partial class PLSQL_DMLParser : LLkParser
{
#region " Rules "
	// 1112: model_rules_element : ( ( UPDATE | UPSERT | UPSERT ALL )? cell_assignment ( order_by_clause )? EQUALS expression ) 
	// line 1118:    model_rules_element_AST = (AST)currentAST.root;
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void  model_rules_element() //throws RecognitionException, TokenStreamException
	{
		// When the profiler hook reports that this rule is to be skipped, the method returns
		// before touching returnAST or the input, so no tokens are consumed and the caller sees
		// whatever returnAST held before.
		if (HookProfiler.ShouldSkipCalledMethod(6428)) { return; };


		// Cleared first, so if an error is rethrown during a trial parse the caller finds null
		// rather than an earlier rule's tree.
		returnAST = null;
		// Borrowed from the ASTPair pool; it accumulates this rule's root and children and goes
		// back through PutInstance at the end, on both the success and the recovered-error paths.
		ASTPair currentAST = ASTPair.GetInstance();
		PLSQL_DMLParser.LinePragmaCommonAST model_rules_element_AST = null;
		
		try {      // for error handling
			{
				// Chooses the optional prefix from the next token. UPDATE or UPSERT adds a keyword
				// node, a token that can start the cell assignment directly takes the empty
				// alternative, and anything else is a syntax error.
				switch ( LA(1) )
				{
				case UPDATE:
				{
					PLSQL_DMLParser.LinePragmaCommonAST tmp69_AST = null;
					// The node is built from LT(1) before match checks it, so it carries the token
					// about to be consumed.
					tmp69_AST = (LinePragmaCommonAST)astFactory.create(LT(1));
					astFactory.addASTChild(ref currentAST, (AST) tmp69_AST);
					match(UPDATE);
					break;
				}
				case LITERAL_upsert:
				{
					PLSQL_DMLParser.LinePragmaCommonAST tmp70_AST = null;
					tmp70_AST = (LinePragmaCommonAST)astFactory.create(LT(1));
					astFactory.addASTChild(ref currentAST, (AST) tmp70_AST);
					match(LITERAL_upsert);
					// Trial parse that decides whether UPSERT is followed by ALL. The position is
					// marked and guessing is raised so nothing is reported. ALL is tried, and the
					// input is rewound in either case, so the real match below starts from the
					// same token.
					bool synPredMatched39 = false;
					if (((LA(1) == ALL))) {
						int _m39 = mark();
						synPredMatched39 = true;
						inputState.guessing++;
						try {
							{
								match(ALL);
							}
						}
						catch (RecognitionException)
						{
							synPredMatched39 = false;
						}
						rewind(_m39);
	inputState.guessing--;
					}
					// Example: for UPSERT ALL s[1] = 0 the trial succeeds and an ALL node follows
					// the UPSERT node; for UPSERT s[1] = 0 the next token must be in tokenSet_40_
					// to go on with no ALL.
					if ( synPredMatched39 )
					{
						PLSQL_DMLParser.LinePragmaCommonAST tmp71_AST = null;
						tmp71_AST = (LinePragmaCommonAST)astFactory.create(LT(1));
						astFactory.addASTChild(ref currentAST, (AST) tmp71_AST);
						match(ALL);
					}
					else if ((tokenSet_40_.member(LA(1)))) {
					}
					else
					{
						throw new NoViableAltException(LT(1), getFilename());
					}
					
					break;
				}
				// These tokens start the cell assignment with no UPDATE or UPSERT prefix. ALL is
				// among them, but right after UPSERT an ALL is always consumed as the keyword by
				// the trial parse above.
				case LPAREN:
				case ALL:
				case 30:
				case DISTINCT:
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
					break;
				}
				default:
				{
					throw new NoViableAltException(LT(1), getFilename());
				}
				}
			}
			// The subtree left in returnAST is attached only outside a trial parse; the same guard
			// follows every subrule call in this file.
			cell_assignment();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			{
				// Token type 7 starts the optional ordering part, and EQUALS means it is absent.
				// Any other token fails here rather than later at match(EQUALS).
				switch ( LA(1) )
				{
				case 7:
				{
					order_by_clause();
					if (0 == inputState.guessing)
					{
						astFactory.addASTChild(ref currentAST, returnAST);
					}
					break;
				}
				case EQUALS:
				{
					break;
				}
				default:
				{
					throw new NoViableAltException(LT(1), getFilename());
				}
				}
			}
			{
				PLSQL_DMLParser.LinePragmaCommonAST tmp72_AST = null;
				tmp72_AST = (LinePragmaCommonAST)astFactory.create(LT(1));
				astFactory.addASTChild(ref currentAST, (AST) tmp72_AST);
				match(EQUALS);
			}
			expression();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			// Reached only if every step matched; on a recovered error this stays null and the
			// rule publishes no tree.
			model_rules_element_AST = (PLSQL_DMLParser.LinePragmaCommonAST)currentAST.root;
		}
		catch (RecognitionException ex) {
			// Outside guessing, the error is reported and tokens are skipped up to one in
			// tokenSet_30_ so parsing can continue. Inside a trial parse it is rethrown so the
			// enclosing predicate sees the failure.
			if (0 == inputState.guessing)
			{
				reportError(ex);
				recover(ex, tokenSet_30_);
			}
			else
			{
				throw ex;
			}
		}
		// Published for the caller, who reads it straight after this call; the pair is then
		// returned to the pool and must not be used again here.
		returnAST = model_rules_element_AST;
		ASTPair.PutInstance(currentAST);
	}
	
	// 1162: model_iterate_clause : LITERAL_iterate LPAREN expression RPAREN ( until_part )? 
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void  model_iterate_clause() //throws RecognitionException, TokenStreamException
	{
		if (HookProfiler.ShouldSkipCalledMethod(6432)) { return; };

		
		
		returnAST = null;
		ASTPair currentAST = ASTPair.GetInstance();
		PLSQL_DMLParser.LinePragmaCommonAST model_iterate_clause_AST = null;
		
		try {      // for error handling
			{
				// The keyword and both parentheses are kept as sibling nodes, so ITERATE (10)
				// yields ITERATE, (, the expression subtree and ) in that order.
				PLSQL_DMLParser.LinePragmaCommonAST tmp73_AST = null;
				tmp73_AST = (LinePragmaCommonAST)astFactory.create(LT(1));
				astFactory.addASTChild(ref currentAST, (AST) tmp73_AST);
				match(LITERAL_iterate);
				PLSQL_DMLParser.LinePragmaCommonAST tmp74_AST = null;
				tmp74_AST = (LinePragmaCommonAST)astFactory.create(LT(1));
				astFactory.addASTChild(ref currentAST, (AST) tmp74_AST);
				match(LPAREN);
				expression();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				PLSQL_DMLParser.LinePragmaCommonAST tmp75_AST = null;
				tmp75_AST = (LinePragmaCommonAST)astFactory.create(LT(1));
				astFactory.addASTChild(ref currentAST, (AST) tmp75_AST);
				match(RPAREN);
				{
					// After the closing parenthesis, UNTIL starts the optional until_part and
					// LPAREN means it is absent; any other next token raises NoViableAltException.
					switch ( LA(1) )
					{
					case LITERAL_until:
					{
						until_part();
						if (0 == inputState.guessing)
						{
							astFactory.addASTChild(ref currentAST, returnAST);
						}
						break;
					}
					case LPAREN:
					{
						break;
					}
					default:
					{
						throw new NoViableAltException(LT(1), getFilename());
					}
					}
				}
			}
			model_iterate_clause_AST = (PLSQL_DMLParser.LinePragmaCommonAST)currentAST.root;
		}
		catch (RecognitionException ex) {
			if (0 == inputState.guessing)
			{
				reportError(ex);
				recover(ex, tokenSet_29_);
			}
			else
			{
				throw ex;
			}
		}
		returnAST = model_iterate_clause_AST;
		ASTPair.PutInstance(currentAST);
	}
	
	// 1150: cell_assignment : model_expression ; 
	// line 1152:    cell_assignment_AST = (AST)currentAST.root;
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void  cell_assignment() //throws RecognitionException, TokenStreamException
	{
		
		
		returnAST = null;
		ASTPair currentAST = ASTPair.GetInstance();
		PLSQL_DMLParser.LinePragmaCommonAST cell_assignment_AST = null;
		
		try {      // for error handling
			// No tokens are matched here directly; the rule's tree is just the model_expression
			// subtree, and errors recover to tokenSet_41_ instead of model_expression's own set.
			model_expression();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			cell_assignment_AST = (PLSQL_DMLParser.LinePragmaCommonAST)currentAST.root;
		}
		catch (RecognitionException ex) {
			if (0 == inputState.guessing)
			{
				reportError(ex);
				recover(ex, tokenSet_41_);
			}
			else
			{
				throw ex;
			}
		}
		returnAST = cell_assignment_AST;
		ASTPair.PutInstance(currentAST);
	}
	
	// 1161: model_expression : unary_expression ( LEFT_BRACKET model_expression_element RIGHT_BRACKET )? ; 
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void  model_expression() //throws RecognitionException, TokenStreamException
	{
		if (HookProfiler.ShouldSkipCalledMethod(6436)) { return; };

		
		
		returnAST = null;
		ASTPair currentAST = ASTPair.GetInstance();
		PLSQL_DMLParser.LinePragmaCommonAST model_expression_AST = null;
		
		try {      // for error handling
			unary_expression();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			{
				// An opening bracket adds a subscript: [, the model_expression_element subtree and
				// ] become siblings after the unary expression, so s[1] gives the subtree for s,
				// then [, 1 and ]. Without a bracket the next token must be in tokenSet_12_, the
				// same set used for error recovery below.
				if ((LA(1) == LEFT_BRACKET))
				{
					PLSQL_DMLParser.LinePragmaCommonAST tmp76_AST = null;
					tmp76_AST = (LinePragmaCommonAST)astFactory.create(LT(1));
					astFactory.addASTChild(ref currentAST, (AST) tmp76_AST);
					match(LEFT_BRACKET);
					model_expression_element();
					if (0 == inputState.guessing)
					{
						astFactory.addASTChild(ref currentAST, returnAST);
					}
					PLSQL_DMLParser.LinePragmaCommonAST tmp77_AST = null;
					tmp77_AST = (LinePragmaCommonAST)astFactory.create(LT(1));
					astFactory.addASTChild(ref currentAST, (AST) tmp77_AST);
					match(RIGHT_BRACKET);
				}
				else if ((tokenSet_12_.member(LA(1)))) {
				}
				else
				{
					throw new NoViableAltException(LT(1), getFilename());
				}
			}
			model_expression_AST = (PLSQL_DMLParser.LinePragmaCommonAST)currentAST.root;
		}
		catch (RecognitionException ex) {
			if (0 == inputState.guessing)
			{
				reportError(ex);
				recover(ex, tokenSet_12_);
			}
			else
			{
				throw ex;
			}
		}
		returnAST = model_expression_AST;
		ASTPair.PutInstance(currentAST);
	}
	
	// 1158: until_part : LITERAL_until LPAREN expression RPAREN ; 
	// line 1165:    until_part_AST = (AST)currentAST.root;
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void  until_part() //throws RecognitionException, TokenStreamException
	{
		if (HookProfiler.ShouldSkipCalledMethod(6440)) { return; };

		
		
		returnAST = null;
		ASTPair currentAST = ASTPair.GetInstance();
		PLSQL_DMLParser.LinePragmaCommonAST until_part_AST = null;
		
		try {      // for error handling
			PLSQL_DMLParser.LinePragmaCommonAST tmp78_AST = null;
			// Builds UNTIL, (, the condition subtree and ) as flat siblings; a missing parenthesis
			// makes match throw, which the catch below handles.
			tmp78_AST = (LinePragmaCommonAST)astFactory.create(LT(1));
			astFactory.addASTChild(ref currentAST, (AST) tmp78_AST);
			match(LITERAL_until);
			PLSQL_DMLParser.LinePragmaCommonAST tmp79_AST = null;
			tmp79_AST = (LinePragmaCommonAST)astFactory.create(LT(1));
			astFactory.addASTChild(ref currentAST, (AST) tmp79_AST);
			match(LPAREN);
			expression();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			PLSQL_DMLParser.LinePragmaCommonAST tmp80_AST = null;
			tmp80_AST = (LinePragmaCommonAST)astFactory.create(LT(1));
			astFactory.addASTChild(ref currentAST, (AST) tmp80_AST);
			match(RPAREN);
			until_part_AST = (PLSQL_DMLParser.LinePragmaCommonAST)currentAST.root;
		}
		catch (RecognitionException ex) {
			if (0 == inputState.guessing)
			{
				reportError(ex);
				recover(ex, tokenSet_29_);
			}
			else
			{
				throw ex;
			}
		}
		returnAST = until_part_AST;
		ASTPair.PutInstance(currentAST);
	}
	
	// 193: order_by_elements   : expression   (ASC | DESC)? (NULLS (FIRST|LAST))?       ; //

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void  order_by_elements() //throws RecognitionException, TokenStreamException
		{
		if (HookProfiler.ShouldSkipCalledMethod(6444)) { return; };

		
		
		returnAST = null;
		ASTPair currentAST = ASTPair.GetInstance();
		PLSQL_DMLParser.LinePragmaCommonAST order_by_elements_AST = null;
		
		try {      // for error handling
			expression();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			{
				// Optional direction: ASC or DESC adds a node, while the listed tokens, NULLS
				// among them, leave the direction out with nothing added. The list names the
				// tokens allowed to follow, so any other token is rejected here.
				switch ( LA(1) )
				{
				case ASC:
				{
					PLSQL_DMLParser.LinePragmaCommonAST tmp81_AST = null;
					tmp81_AST = (LinePragmaCommonAST)astFactory.create(LT(1));
					astFactory.addASTChild(ref currentAST, (AST) tmp81_AST);
					match(ASC);
					break;
				}
				case DESC:
				{
					PLSQL_DMLParser.LinePragmaCommonAST tmp82_AST = null;
					tmp82_AST = (LinePragmaCommonAST)astFactory.create(LT(1));
					astFactory.addASTChild(ref currentAST, (AST) tmp82_AST);
					match(DESC);
					break;
				}
				case 1:
				case 7:
				case 10:
				case COMMA:
				case LPAREN:
				case RPAREN:
				case NULLS:
				case 31:
				case FOR_:
				case UPDATE:
				case EQUALS:
				case ROWS:
				case RANGE:
				case 246:
				case 253:
				{
					break;
				}
				default:
				{
					throw new NoViableAltException(LT(1), getFilename());
				}
				}
			}
			{
				// Optional null ordering, which must be NULLS followed by FIRST or LAST; NULLS
				// followed by anything else throws. Example: x DESC NULLS LAST yields x, DESC,
				// NULLS and LAST as siblings.
				switch ( LA(1) )
				{
				case NULLS:
				{
					PLSQL_DMLParser.LinePragmaCommonAST tmp83_AST = null;
					tmp83_AST = (LinePragmaCommonAST)astFactory.create(LT(1));
					astFactory.addASTChild(ref currentAST, (AST) tmp83_AST);
					match(NULLS);
					{
						switch ( LA(1) )
						{
						case FIRST:
						{
							PLSQL_DMLParser.LinePragmaCommonAST tmp84_AST = null;
							tmp84_AST = (LinePragmaCommonAST)astFactory.create(LT(1));
							astFactory.addASTChild(ref currentAST, (AST) tmp84_AST);
							match(FIRST);
							break;
						}
						case LAST:
						{
							PLSQL_DMLParser.LinePragmaCommonAST tmp85_AST = null;
							tmp85_AST = (LinePragmaCommonAST)astFactory.create(LT(1));
							astFactory.addASTChild(ref currentAST, (AST) tmp85_AST);
							match(LAST);
							break;
						}
						default:
						{
							throw new NoViableAltException(LT(1), getFilename());
						}
						}
					}
					break;
				}
				case 1:
				case 7:
				case 10:
				case COMMA:
				case LPAREN:
				case RPAREN:
				case 31:
				case FOR_:
				case UPDATE:
				case EQUALS:
				case ROWS:
				case RANGE:
				case 246:
				case 253:
				{
					break;
				}
				default:
				{
					throw new NoViableAltException(LT(1), getFilename());
				}
				}
			}
			order_by_elements_AST = (PLSQL_DMLParser.LinePragmaCommonAST)currentAST.root;
		}
		catch (RecognitionException ex) {
			if (0 == inputState.guessing)
			{
				reportError(ex);
				recover(ex, tokenSet_42_);
			}
			else
			{
				throw ex;
			}
		}
		returnAST = order_by_elements_AST;
		ASTPair.PutInstance(currentAST);
	}

	// 209: for_update_of_part  : OF^ column_name (COMMA! column_name)* ; //

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void  for_update_of_part() //throws RecognitionException, TokenStreamException
		{
		if (HookProfiler.ShouldSkipCalledMethod(6448)) { return; };

		
		
		returnAST = null;
		ASTPair currentAST = ASTPair.GetInstance();
		PLSQL_DMLParser.LinePragmaCommonAST for_update_of_part_AST = null;
		
		try {      // for error handling
			PLSQL_DMLParser.LinePragmaCommonAST tmp86_AST = null;
			tmp86_AST = (LinePragmaCommonAST)astFactory.create(LT(1));
			// OF is made the root, so each column name parsed after it becomes its child: OF a, b
			// gives OF with children a and b.
			astFactory.makeASTRoot(ref currentAST, tmp86_AST);
			match(OF);
			column_name();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			{    // ( ... )*
				for (;;)
				{
					if ((LA(1) == COMMA))
					{
						// Commas are matched without creating nodes, so they do not appear in the
						// tree; the loop stops at the first token that is not a comma.
						match(COMMA);
						column_name();
						if (0 == inputState.guessing)
						{
							astFactory.addASTChild(ref currentAST, returnAST);
						}
					}
					else
					{
						break;
					}
					
				}
			}    // ( ... )*
			for_update_of_part_AST = (PLSQL_DMLParser.LinePragmaCommonAST)currentAST.root;
		}
		catch (RecognitionException ex) {
			if (0 == inputState.guessing)
			{
				reportError(ex);
				recover(ex, tokenSet_43_);
			}
			else
			{
				throw ex;
			}
		}
		returnAST = for_update_of_part_AST;
		ASTPair.PutInstance(currentAST);
	}
	
	// 214: for_update_options  : LITERAL_skip LITERAL_locked | LITERAL_nowait | LITERAL_wait expression ; //
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void  for_update_options() //throws RecognitionException, TokenStreamException
		{
		if (HookProfiler.ShouldSkipCalledMethod(6452)) { return; };

		
		
		returnAST = null;
		ASTPair currentAST = ASTPair.GetInstance();
		PLSQL_DMLParser.LinePragmaCommonAST for_update_options_AST = null;
		
		try {      // for error handling
			// One of three forms is chosen by the first token: SKIP LOCKED, NOWAIT, or WAIT
			// followed by an expression. Each branch sets the result itself, and any other token
			// is a syntax error recovered with tokenSet_6_.
			switch ( LA(1) )
			{
			case LITERAL_skip:
			{
				PLSQL_DMLParser.LinePragmaCommonAST tmp87_AST = null;
				tmp87_AST = (LinePragmaCommonAST)astFactory.create(LT(1));
				astFactory.addASTChild(ref currentAST, (AST) tmp87_AST);
				match(LITERAL_skip);
				PLSQL_DMLParser.LinePragmaCommonAST tmp88_AST = null;
				tmp88_AST = (LinePragmaCommonAST)astFactory.create(LT(1));
				astFactory.addASTChild(ref currentAST, (AST) tmp88_AST);
				match(LITERAL_locked);
				for_update_options_AST = (PLSQL_DMLParser.LinePragmaCommonAST)currentAST.root;
				break;
			}
			case LITERAL_nowait:
			{
				PLSQL_DMLParser.LinePragmaCommonAST tmp89_AST = null;
				tmp89_AST = (LinePragmaCommonAST)astFactory.create(LT(1));
				astFactory.addASTChild(ref currentAST, (AST) tmp89_AST);
				match(LITERAL_nowait);
				for_update_options_AST = (PLSQL_DMLParser.LinePragmaCommonAST)currentAST.root;
				break;
			}
			case LITERAL_wait:
			{
				PLSQL_DMLParser.LinePragmaCommonAST tmp90_AST = null;
				tmp90_AST = (LinePragmaCommonAST)astFactory.create(LT(1));
				astFactory.addASTChild(ref currentAST, (AST) tmp90_AST);
				match(LITERAL_wait);
				expression();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				for_update_options_AST = (PLSQL_DMLParser.LinePragmaCommonAST)currentAST.root;
				break;
			}
			default:
			{
				throw new NoViableAltException(LT(1), getFilename());
			}
			}
		}
		catch (RecognitionException ex) {
			if (0 == inputState.guessing)
			{
				reportError(ex);
				recover(ex, tokenSet_6_);
			}
			else
			{
				throw ex;
			}
		}
		returnAST = for_update_options_AST;
		ASTPair.PutInstance(currentAST);
	}
	
	// 680: expression_or_vector  : expression ( vector_expr )? ; //

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void  expression_or_vector() //throws RecognitionException, TokenStreamException
		{
		if (HookProfiler.ShouldSkipCalledMethod(6456)) { return; };

		
		
		returnAST = null;
		ASTPair currentAST = ASTPair.GetInstance();
		PLSQL_DMLParser.LinePragmaCommonAST expression_or_vector_AST = null;
		
		try {      // for error handling
			expression();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			// After the first expression, a comma means more values follow and vector_expr
			// consumes them, while a closing parenthesis ends the rule. The parenthesis is left
			// for the caller, because this rule does not match it.
			switch ( LA(1) )
			{
			case COMMA:
			{
				vector_expr();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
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
			expression_or_vector_AST = (PLSQL_DMLParser.LinePragmaCommonAST)currentAST.root;
		}
		catch (RecognitionException ex) {
			if (0 == inputState.guessing)
			{
				reportError(ex);
				recover(ex, tokenSet_25_);
			}
			else
			{
				throw ex;
			}
		}
		returnAST = expression_or_vector_AST;
		ASTPair.PutInstance(currentAST);
	}
	
	// 688: vector_expr : COMMA expression ( COMMA expression )... ; 
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void  vector_expr() //throws RecognitionException, TokenStreamException
		{
		if (HookProfiler.ShouldSkipCalledMethod(6460)) { return; };

		
		
		returnAST = null;
		ASTPair currentAST = ASTPair.GetInstance();
		PLSQL_DMLParser.LinePragmaCommonAST vector_expr_AST = null;
		
		try {      // for error handling
			// Unlike for_update_of_part, commas are kept as nodes here, so after a the input , b ,
			// c yields the siblings ,, b, ,, c. The first comma is required, and
			// expression_or_vector enters this rule only when it sees one.
			PLSQL_DMLParser.LinePragmaCommonAST tmp91_AST = null;
			tmp91_AST = (LinePragmaCommonAST)astFactory.create(LT(1));
			astFactory.addASTChild(ref currentAST, (AST) tmp91_AST);
			match(COMMA);
			expression();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			{    // ( ... )*
				for (;;)
				{
					if ((LA(1) == COMMA))
					{
						PLSQL_DMLParser.LinePragmaCommonAST tmp92_AST = null;
						tmp92_AST = (LinePragmaCommonAST)astFactory.create(LT(1));
						astFactory.addASTChild(ref currentAST, (AST) tmp92_AST);
						match(COMMA);
						expression();
						if (0 == inputState.guessing)
						{
							astFactory.addASTChild(ref currentAST, returnAST);
						}
					}
					else
					{
						break;
					}
					
				}
			}    // ( ... )*
			vector_expr_AST = (PLSQL_DMLParser.LinePragmaCommonAST)currentAST.root;
		}
		catch (RecognitionException ex) {
			if (0 == inputState.guessing)
			{
				reportError(ex);
				recover(ex, tokenSet_25_);
			}
			else
			{
				throw ex;
			}
		}
		returnAST = vector_expr_AST;
		ASTPair.PutInstance(currentAST);
	}
	
	// 88: windowing_clause     : windowing_type ( BETWEEN windowing_elements AND windowing_elements | windowing_elements ) ;// //

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void  windowing_clause() //throws RecognitionException, TokenStreamException
		{
		if (HookProfiler.ShouldSkipCalledMethod(6464)) { return; };

		
		
		returnAST = null;
		ASTPair currentAST = ASTPair.GetInstance();
		PLSQL_DMLParser.LinePragmaCommonAST windowing_clause_AST = null;
		
		try {      // for error handling
			windowing_type();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			{
				// BETWEEN requires two windowing_elements joined by AND, and the keyword nodes are
				// kept, as in ROWS BETWEEN x AND y. The other listed tokens start a single
				// windowing_elements bound with no BETWEEN; this list has 112 and 114, which the
				// model-rule prefix switch lacks.
				switch ( LA(1) )
				{
				case BETWEEN:
				{
					PLSQL_DMLParser.LinePragmaCommonAST tmp93_AST = null;
					tmp93_AST = (LinePragmaCommonAST)astFactory.create(LT(1));
					astFactory.addASTChild(ref currentAST, (AST) tmp93_AST);
					match(BETWEEN);
					windowing_elements();
					if (0 == inputState.guessing)
					{
						astFactory.addASTChild(ref currentAST, returnAST);
					}
					PLSQL_DMLParser.LinePragmaCommonAST tmp94_AST = null;
					tmp94_AST = (LinePragmaCommonAST)astFactory.create(LT(1));
					astFactory.addASTChild(ref currentAST, (AST) tmp94_AST);
					match(AND);
					windowing_elements();
					if (0 == inputState.guessing)
					{
						astFactory.addASTChild(ref currentAST, returnAST);
					}
					break;
				}
				case LPAREN:
				case ALL:
				case 30:
				case DISTINCT:
				case 112:
				case 114:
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
					windowing_elements();
					if (0 == inputState.guessing)
					{
						astFactory.addASTChild(ref currentAST, returnAST);
					}
					break;
				}
				default:
				{
					throw new NoViableAltException(LT(1), getFilename());
				}
				}
			}
			windowing_clause_AST = (PLSQL_DMLParser.LinePragmaCommonAST)currentAST.root;
		}
		catch (RecognitionException ex) {
			if (0 == inputState.guessing)
			{
				reportError(ex);
				recover(ex, tokenSet_25_);
			}
			else
			{
				throw ex;
			}
		}
		returnAST = windowing_clause_AST;
		ASTPair.PutInstance(currentAST);
	}
	
	// 91: windowing_type       : ROWS | RANGE ; //
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void  windowing_type() //throws RecognitionException, TokenStreamException
		{
		if (HookProfiler.ShouldSkipCalledMethod(6468)) { return; };

		
		
		returnAST = null;
		ASTPair currentAST = ASTPair.GetInstance();
		PLSQL_DMLParser.LinePragmaCommonAST windowing_type_AST = null;
		
		try {      // for error handling
			// Only ROWS or RANGE is accepted, and the chosen keyword is the rule's single node;
			// anything else is reported and skipped to tokenSet_44_.
			switch ( LA(1) )
			{
			case ROWS:
			{
				PLSQL_DMLParser.LinePragmaCommonAST tmp95_AST = null;
				tmp95_AST = (LinePragmaCommonAST)astFactory.create(LT(1));
				astFactory.addASTChild(ref currentAST, (AST) tmp95_AST);
				match(ROWS);
				windowing_type_AST = (PLSQL_DMLParser.LinePragmaCommonAST)currentAST.root;
				break;
			}
			case RANGE:
			{
				PLSQL_DMLParser.LinePragmaCommonAST tmp96_AST = null;
				tmp96_AST = (LinePragmaCommonAST)astFactory.create(LT(1));
				astFactory.addASTChild(ref currentAST, (AST) tmp96_AST);
				match(RANGE);
				windowing_type_AST = (PLSQL_DMLParser.LinePragmaCommonAST)currentAST.root;
				break;
			}
			default:
			{
				throw new NoViableAltException(LT(1), getFilename());
			}
			}
		}
		catch (RecognitionException ex) {
			if (0 == inputState.guessing)
			{
				reportError(ex);
				recover(ex, tokenSet_44_);
			}
			else
			{
				throw ex;
			}
		}
		returnAST = windowing_type_AST;
		ASTPair.PutInstance(currentAST);
	}
#endregion
}
}
