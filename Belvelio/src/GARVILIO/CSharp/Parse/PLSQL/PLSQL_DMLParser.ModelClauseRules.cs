/*
 * Recursive-descent rules of an ANTLR 2 style parser that recognise grouping-set elements and the
 * parts of a MODEL clause: reference and main models, their PARTITION, DIMENSION and MEASURES
 * column lists, cell reference options, RETURN ... ROWS and the RULES clause. Each rule reads
 * tokens by lookahead type with LA and match, and builds its tree in a pooled ASTPair. It leaves
 * the result in the shared returnAST field, which the caller must attach right after the call,
 * before the next rule call overwrites it. Subrule trees are attached only when
 * inputState.guessing is zero, so during a syntactic-predicate trial the rules only check the
 * input. On a RecognitionException outside guessing, a rule reports it, skips to its own follow
 * set and yields a null tree; while guessing it rethrows, so the trial fails.
 */
namespace GARVILIO.CSharp.Parse.PLSQL
{
    using IToken = antlr.IToken;
    using AST = antlr.collections.AST;
    using ASTPair = antlr.ASTPair;
    using NoViableAltException = antlr.NoViableAltException;
    using RecognitionException = antlr.RecognitionException;
    using MismatchedTokenException = antlr.MismatchedTokenException;
    using SemanticException = antlr.SemanticException;
    using Token = antlr.Token;
    using TokenBuffer = antlr.TokenBuffer;
    using TokenStreamException = antlr.TokenStreamException;
    using TokenStreamIOException = antlr.TokenStreamIOException;
    using TokenStreamRecognitionException = antlr.TokenStreamRecognitionException;
    using ANTLRException = antlr.ANTLRException;
    using LLkParser = antlr.LLkParser;
    using TokenStream = antlr.TokenStream;
    using Parser = antlr.Parser;
    using BitSet = antlr.collections.impl.BitSet;


    using QWhale.Common;
    
    
    public partial class PLSQL_DMLParser : LLkParser
    {
    	/// <summary>
    	/// Parses one grouping element: a ROLLUP or CUBE clause, a parenthesised expression list,
    	/// or a single expression, tried in that order. For example, '(a, b)' goes to
    	/// expression_list and 'a' goes to expression. No root node is made here, so the result is
    	/// the chosen subrule's tree passed through unchanged.
    	/// </summary>
    	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    	public void grouping_sets_elements() //throws RecognitionException, TokenStreamException
    {
		if (LongParserStack.EnterA(6380)) return;
        	returnAST = null;
        	// Borrowed from ASTPair's pool and handed back by PutInstance at the end, after its
        	// root has been copied out. It must not be used after that.
        	ASTPair currentAST = ASTPair.GetInstance();
        	LinePragmaCommonAST grouping_sets_elements_AST = null;
        try {      // for error handling
        	// The flag starts false, so when the first token is neither ROLLUP nor CUBE the trial
        	// is skipped and the other alternatives are tried.
        	bool synPredMatched672 = false;
        	if (((LA(1) == LITERAL_rollup || LA(1) == LITERAL_cube)))
        	{
        		// mark() records the stream position and guessing is raised. The match below then
        		// consumes tokens only tentatively, and a mismatch surfaces as an exception
        		// instead of being reported.
        		int _m672 = mark();
        		synPredMatched672 = true;
        		inputState.guessing++;
        		try {
        			{
        				switch ( LA(1) )
        				{
        				case LITERAL_rollup:
        				{
        					match(LITERAL_rollup);
        					break;
        				}
        				case LITERAL_cube:
        				{
        					match(LITERAL_cube);
        					break;
        				}
        				default:
        				{
        					throw new NoViableAltException(LT(1), getFilename());
        				}
        				}
        			}
        		}
        		catch (RecognitionException)
        		{
        			// A failed trial only clears the flag. The rewind below runs in both cases, so
        			// the real parse starts from the same token.
        			synPredMatched672 = false;
        		}
        		// Rewinding and lowering guessing must happen on success and on failure alike.
        		// Otherwise the tokens consumed by the trial would be missing when
        		// rollup_cube_clause parses them for real.
        		rewind(_m672);
        		inputState.guessing--;
        	}
        	if ( synPredMatched672 )
        	{
        		rollup_cube_clause();
        		// Inside an outer trial the subrule tree is not added, so this rule's result stays
        		// null while guessing.
        		if (0 == inputState.guessing)
        		{
        			astFactory.addASTChild(currentAST, returnAST);
        		}
        		grouping_sets_elements_AST = (LinePragmaCommonAST)currentAST.root;
        	}
        	else
        	{
        		bool synPredMatched675 = false;
        		// A leading '(' is taken as an expression list, and this check comes before the
        		// plain expression branch. A parenthesised single expression such as '(a + b)'
        		// therefore also goes to expression_list.
        		if (((LA(1) == LPAREN)))
        		{
        			int _m675 = mark();
        			synPredMatched675 = true;
        			inputState.guessing++;
        			try {
        				{
        					match(LPAREN);
        				}
        			}
        			catch (RecognitionException)
        			{
        				synPredMatched675 = false;
        			}
        			rewind(_m675);
        			inputState.guessing--;
        		}
        		if ( synPredMatched675 )
        		{
        			expression_list();
        			if (0 == inputState.guessing)
        			{
        				astFactory.addASTChild(currentAST, returnAST);
        			}
        			grouping_sets_elements_AST = (LinePragmaCommonAST)currentAST.root;
        		}
        		else if ((tokenSet_17_.member(LA(1))))
        		{
        			// Any other token in tokenSet_17_ starts a single expression.
        			expression();
        			if (0 == inputState.guessing)
        			{
        				astFactory.addASTChild(currentAST, returnAST);
        			}
        			grouping_sets_elements_AST = (LinePragmaCommonAST)currentAST.root;
        		}
        		else
        		{
        			// Reached when the token fits none of the three starts. The catch below then
        			// reports the error and resynchronises.
        			throw new NoViableAltException(LT(1), getFilename());
        		}
        		
        	}
        	
        }
        catch (RecognitionException ex)
        {
        	// Outside guessing, the error is reported and tokens are skipped until one in
        	// tokenSet_30_, leaving the result null. Inside a trial it is rethrown, so the
        	// predicate that started the trial fails.
        	if (inputState.guessing == 0)
        	{
        		reportError(ex);
        		recover(ex, tokenSet_30_);
        	}
        	else
        	{
        		throw ex;
        	}
        }
        // This is null when an error was recovered from before the tree was captured, so the
        // caller then receives null.
        returnAST = grouping_sets_elements_AST;
        ASTPair.PutInstance(currentAST);
    	}
    	
    	/// <summary>
    	/// Parses one cell reference option: IGNORE NAV or KEEP NAV, with the first keyword as root
    	/// and NAV as its child; or UNIQUE DIMENSION or UNIQUE SINGLE REFERENCE, with UNIQUE as
    	/// root. For example, 'UNIQUE SINGLE REFERENCE' yields unique(single, reference).
    	/// </summary>
    	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    	public void cell_reference_options() //throws RecognitionException, TokenStreamException
    {
		if (LongParserStack.EnterA(6384)) return;
        	returnAST = null;
        	ASTPair currentAST = ASTPair.GetInstance();
        	LinePragmaCommonAST cell_reference_options_AST = null;
        try {      // for error handling
        	switch ( LA(1) )
        	{
        	case LITERAL_ignore:
        	case LITERAL_keep:
        	{
        		{
        			// Picks which of the two keywords becomes the root. Both are followed by the
        			// same NAV token.
        			switch ( LA(1) )
        			{
        			case LITERAL_ignore:
        			{
        				LinePragmaCommonAST tmp162_AST = null;
        				tmp162_AST = (LinePragmaCommonAST)astFactory.create(LT(1));
        				// makeASTRoot puts this node above whatever currentAST already holds. That
        				// is nothing yet, so the node simply becomes the root and later nodes
        				// become its children.
        				astFactory.makeASTRoot(currentAST, tmp162_AST);
        				match(LITERAL_ignore);
        				break;
        			}
        			case LITERAL_keep:
        			{
        				LinePragmaCommonAST tmp163_AST = null;
        				tmp163_AST = (LinePragmaCommonAST)astFactory.create(LT(1));
        				astFactory.makeASTRoot(currentAST, tmp163_AST);
        				match(LITERAL_keep);
        				break;
        			}
        			default:
        			{
        				throw new NoViableAltException(LT(1), getFilename());
        			}
        			}
        		}
        		LinePragmaCommonAST tmp164_AST = null;
        		tmp164_AST = (LinePragmaCommonAST)astFactory.create(LT(1));
        		astFactory.addASTChild(currentAST, tmp164_AST);
        		// NAV is required after either keyword. Any other token throws
        		// MismatchedTokenException and goes to the recovery below, which uses
        		// tokenSet_32_.
        		match(LITERAL_nav);
        		cell_reference_options_AST = (LinePragmaCommonAST)currentAST.root;
        		break;
        	}
        	case LITERAL_unique:
        	{
        		LinePragmaCommonAST tmp165_AST = null;
        		tmp165_AST = (LinePragmaCommonAST)astFactory.create(LT(1));
        		astFactory.makeASTRoot(currentAST, tmp165_AST);
        		match(LITERAL_unique);
        		{
        			// After UNIQUE exactly one of DIMENSION or SINGLE REFERENCE must follow.
        			// SINGLE without REFERENCE fails at the second match.
        			switch ( LA(1) )
        			{
        			case LITERAL_dimension:
        			{
        				LinePragmaCommonAST tmp166_AST = null;
        				tmp166_AST = (LinePragmaCommonAST)astFactory.create(LT(1));
        				astFactory.addASTChild(currentAST, tmp166_AST);
        				match(LITERAL_dimension);
        				break;
        			}
        			case LITERAL_single:
        			{
        				LinePragmaCommonAST tmp167_AST = null;
        				tmp167_AST = (LinePragmaCommonAST)astFactory.create(LT(1));
        				astFactory.addASTChild(currentAST, tmp167_AST);
        				match(LITERAL_single);
        				LinePragmaCommonAST tmp168_AST = null;
        				tmp168_AST = (LinePragmaCommonAST)astFactory.create(LT(1));
        				astFactory.addASTChild(currentAST, tmp168_AST);
        				match(LITERAL_reference);
        				break;
        			}
        			default:
        			{
        				throw new NoViableAltException(LT(1), getFilename());
        			}
        			}
        		}
        		cell_reference_options_AST = (LinePragmaCommonAST)currentAST.root;
        		break;
        	}
        	default:
        	{
        		// Only IGNORE, KEEP and UNIQUE can start this rule. The option loops in
        		// reference_model and main_model call it only on those three tokens.
        		throw new NoViableAltException(LT(1), getFilename());
        	}
        	}
        }
        catch (RecognitionException ex)
        {
        	if (inputState.guessing == 0)
        	{
        		reportError(ex);
        		recover(ex, tokenSet_32_);
        	}
        	else
        	{
        		throw ex;
        	}
        }
        returnAST = cell_reference_options_AST;
        ASTPair.PutInstance(currentAST);
    	}
    	
    	/// <summary>
    	/// Parses RETURN followed by ALL or UPDATED and then ROWS. RETURN is the root and the other
    	/// two are its children, so 'RETURN UPDATED ROWS' gives RETURN(updated, rows).
    	/// </summary>
    	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    	public void return_rows_clause() //throws RecognitionException, TokenStreamException
    {
		if (!LongParserStack.EnterA(6388)) return;
        	returnAST = null;
        	ASTPair currentAST = ASTPair.GetInstance();
        	LinePragmaCommonAST return_rows_clause_AST = null;
        try {      // for error handling
        	LinePragmaCommonAST tmp169_AST = null;
        	tmp169_AST = (LinePragmaCommonAST)astFactory.create(LT(1));
        	astFactory.makeASTRoot(currentAST, tmp169_AST);
        	// The RETURN node is created from LT(1) before match checks the token type. On a
        	// mismatch that node already heads currentAST, but the rule still yields null after
        	// recovery because the result is never captured.
        	match(RETURN);
        	{
        		switch ( LA(1) )
        		{
        		case ALL:
        		{
        			LinePragmaCommonAST tmp170_AST = null;
        			tmp170_AST = (LinePragmaCommonAST)astFactory.create(LT(1));
        			astFactory.addASTChild(currentAST, tmp170_AST);
        			match(ALL);
        			break;
        		}
        		case LITERAL_updated:
        		{
        			LinePragmaCommonAST tmp171_AST = null;
        			tmp171_AST = (LinePragmaCommonAST)astFactory.create(LT(1));
        			astFactory.addASTChild(currentAST, tmp171_AST);
        			match(LITERAL_updated);
        			break;
        		}
        		default:
        		{
        			// When neither ALL nor UPDATED follows, the clause fails and recovery skips to
        			// tokenSet_33_.
        			throw new NoViableAltException(LT(1), getFilename());
        		}
        		}
        	}
        	LinePragmaCommonAST tmp172_AST = null;
        	tmp172_AST = (LinePragmaCommonAST)astFactory.create(LT(1));
        	astFactory.addASTChild(currentAST, tmp172_AST);
        	match(LITERAL_rows);
        	return_rows_clause_AST = (LinePragmaCommonAST)currentAST.root;
        }
        catch (RecognitionException ex)
        {
        	if (inputState.guessing == 0)
        	{
        		reportError(ex);
        		recover(ex, tokenSet_33_);
        	}
        	else
        	{
        		throw ex;
        	}
        }
        returnAST = return_rows_clause_AST;
        ASTPair.PutInstance(currentAST);
    	}
    	
    	/// <summary>
    	/// Parses REFERENCE name ON ( subquery ), then the column clauses and any number of cell
    	/// reference options. REFERENCE becomes the root. The name, ON, the subquery tree, the
    	/// column clauses and each option become its children in that order.
    	/// </summary>
    	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    	public void reference_model() //throws RecognitionException, TokenStreamException
    {
		if (!LongParserStack.EnterA(6392)) return;
        	returnAST = null;
        	ASTPair currentAST = ASTPair.GetInstance();
        	LinePragmaCommonAST reference_model_AST = null;
        try {      // for error handling
        	LinePragmaCommonAST tmp173_AST = null;
        	tmp173_AST = (LinePragmaCommonAST)astFactory.create(LT(1));
        	astFactory.makeASTRoot(currentAST, tmp173_AST);
        	match(LITERAL_reference);
        	reference_model_name();
        	if (0 == inputState.guessing)
        	{
        		astFactory.addASTChild(currentAST, returnAST);
        	}
        	LinePragmaCommonAST tmp174_AST = null;
        	tmp174_AST = (LinePragmaCommonAST)astFactory.create(LT(1));
        	astFactory.addASTChild(currentAST, tmp174_AST);
        	match(LITERAL_on);
        	// The parentheses around the subquery are matched without creating nodes, so they do
        	// not appear in the tree. By contrast, model_rules_clause and model_column_list keep
        	// theirs.
        	match(LPAREN);
        	subquery();
        	if (0 == inputState.guessing)
        	{
        		astFactory.addASTChild(currentAST, returnAST);
        	}
        	// A missing ')' makes the whole reference model fail and recover to tokenSet_33_.
        	match(RPAREN);
        	model_column_clauses();
        	if (0 == inputState.guessing)
        	{
        		astFactory.addASTChild(currentAST, returnAST);
        	}
        	{    // ( ... )*
        		for (;;)
        		{
        			// Zero or more options are accepted. The loop continues while the next token
        			// is one of the three that start cell_reference_options, and it stops on
        			// anything else without an error.
        			if ((LA(1) == LITERAL_ignore || LA(1) == LITERAL_keep || LA(1) == LITERAL_unique))
        			{
        				cell_reference_options();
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
        	reference_model_AST = (LinePragmaCommonAST)currentAST.root;
        }
        catch (RecognitionException ex)
        {
        	if (inputState.guessing == 0)
        	{
        		reportError(ex);
        		recover(ex, tokenSet_33_);
        	}
        	else
        	{
        		throw ex;
        	}
        }
        returnAST = reference_model_AST;
        ASTPair.PutInstance(currentAST);
    	}
    	
    	/// <summary>
    	/// Parses an optional MAIN name, then the column clauses, any number of cell reference
    	/// options and a required rules clause. No root is made, so the first node added heads a
    	/// flat sibling list: the MAIN token when present, otherwise the column clauses' tree,
    	/// followed by the remaining parts.
    	/// </summary>
    	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    	public void main_model() //throws RecognitionException, TokenStreamException
    {
		if (LongParserStack.EnterA(6396)) return;
        	returnAST = null;
        	ASTPair currentAST = ASTPair.GetInstance();
        	LinePragmaCommonAST main_model_AST = null;
        try {      // for error handling
        	{
        		switch ( LA(1) )
        		{
        		// PARTITION or DIMENSION means MAIN was left out. Nothing is consumed, and
        		// model_column_clauses starts on that same token.
        		case LITERAL_partition:
        		case LITERAL_dimension:
        		{
        			break;
        		}
        		case LITERAL_main:
        		{
        			LinePragmaCommonAST tmp175_AST = null;
        			tmp175_AST = (LinePragmaCommonAST)astFactory.create(LT(1));
        			astFactory.addASTChild(currentAST, tmp175_AST);
        			match(LITERAL_main);
        			main_model_name();
        			if (0 == inputState.guessing)
        			{
        				astFactory.addASTChild(currentAST, returnAST);
        			}
        			break;
        		}
        		default:
        		{
        			// Any other token is an error here, so only MAIN, PARTITION or DIMENSION can
        			// open this rule.
        			throw new NoViableAltException(LT(1), getFilename());
        		}
        		}
        	}
        	model_column_clauses();
        	if (0 == inputState.guessing)
        	{
        		astFactory.addASTChild(currentAST, returnAST);
        	}
        	{    // ( ... )*
        		for (;;)
        		{
        			// Same option loop as in reference_model: zero or more options, ending
        			// silently on any other token.
        			if ((LA(1) == LITERAL_ignore || LA(1) == LITERAL_keep || LA(1) == LITERAL_unique))
        			{
        				cell_reference_options();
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
        	// The rules clause is not optional, so RULES or '(' must come next.
        	model_rules_clause();
        	if (0 == inputState.guessing)
        	{
        		astFactory.addASTChild(currentAST, returnAST);
        	}
        	main_model_AST = (LinePragmaCommonAST)currentAST.root;
        }
        catch (RecognitionException ex)
        {
        	if (inputState.guessing == 0)
        	{
        		reportError(ex);
        		// Recovery uses tokenSet_12_, the same set as model_rules_clause, which is the
        		// last part this rule parses.
        		recover(ex, tokenSet_12_);
        	}
        	else
        	{
        		throw ex;
        	}
        }
        returnAST = main_model_AST;
        ASTPair.PutInstance(currentAST);
    	}
    	
    	/// <summary>
    	/// Wraps id() so the reference model name has its own recovery set, tokenSet_34_. The
    	/// result is the id tree, or null after an error.
    	/// </summary>
    	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    	public void reference_model_name() //throws RecognitionException, TokenStreamException
{
	
		returnAST = null;
		ASTPair currentAST = ASTPair.GetInstance();
		LinePragmaCommonAST reference_model_name_AST = null;
		
	try {      // for error handling
		id();
		if (0 == inputState.guessing)
		{
			astFactory.addASTChild(currentAST, returnAST);
		}
		reference_model_name_AST = (LinePragmaCommonAST)currentAST.root;
	}
	catch (RecognitionException ex)
	{
		if (inputState.guessing == 0)
		{
			reportError(ex);
			recover(ex, tokenSet_34_);
		}
		else
		{
			throw ex;
		}
	}
	returnAST = reference_model_name_AST;
	ASTPair.PutInstance(currentAST);
	}
	
	/// <summary>
	/// Parses the column part of a model: an optional partition part, then DIMENSION, token type 9,
	/// a column list, MEASURES and a second column list. Both alternatives build the same flat
	/// sibling list, and the PARTITION branch simply begins it with the partition subtree.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public void model_column_clauses() //throws RecognitionException, TokenStreamException
{
		if (!LongParserStack.EnterA(6400)) return;
	returnAST = null;
	ASTPair currentAST = ASTPair.GetInstance();
	LinePragmaCommonAST model_column_clauses_AST = null;
	
	try {      // for error handling
		switch ( LA(1) )
		{
		case LITERAL_partition:
		{
			// The PARTITION-rooted tree returned here is the first node added, so it heads the
			// list and the DIMENSION and MEASURES nodes follow it as siblings.
			model_column_partition_part();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(currentAST, returnAST);
			}
			LinePragmaCommonAST tmp176_AST = null;
			tmp176_AST = (LinePragmaCommonAST)astFactory.create(LT(1));
			astFactory.addASTChild(currentAST, tmp176_AST);
			match(LITERAL_dimension);
			LinePragmaCommonAST tmp177_AST = null;
			tmp177_AST = (LinePragmaCommonAST)astFactory.create(LT(1));
			astFactory.addASTChild(currentAST, tmp177_AST);
			// Token type 9 is required between DIMENSION and the column list. Like the keywords,
			// it is kept as a node.
			match(9);
			model_column_list();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(currentAST, returnAST);
			}
			LinePragmaCommonAST tmp178_AST = null;
			tmp178_AST = (LinePragmaCommonAST)astFactory.create(LT(1));
			astFactory.addASTChild(currentAST, tmp178_AST);
			match(LITERAL_measures);
			// MEASURES must be followed by a second parenthesised list; a missing one fails the
			// rule and recovers to tokenSet_35_.
			model_column_list();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(currentAST, returnAST);
			}
			model_column_clauses_AST = (LinePragmaCommonAST)currentAST.root;
			break;
		}
		// Without a partition part, the list begins with the DIMENSION node itself.
		case LITERAL_dimension:
		{
			LinePragmaCommonAST tmp179_AST = null;
			tmp179_AST = (LinePragmaCommonAST)astFactory.create(LT(1));
			astFactory.addASTChild(currentAST, tmp179_AST);
			match(LITERAL_dimension);
			LinePragmaCommonAST tmp180_AST = null;
			tmp180_AST = (LinePragmaCommonAST)astFactory.create(LT(1));
			astFactory.addASTChild(currentAST, tmp180_AST);
			match(9);
			model_column_list();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(currentAST, returnAST);
			}
			LinePragmaCommonAST tmp181_AST = null;
			tmp181_AST = (LinePragmaCommonAST)astFactory.create(LT(1));
			astFactory.addASTChild(currentAST, tmp181_AST);
			match(LITERAL_measures);
			model_column_list();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(currentAST, returnAST);
			}
			model_column_clauses_AST = (LinePragmaCommonAST)currentAST.root;
			break;
		}
		default:
		{
			// Only PARTITION or DIMENSION can begin the column clauses, which is why main_model
			// skips MAIN on exactly those two tokens.
			throw new NoViableAltException(LT(1), getFilename());
		}
		}
	}
	catch (RecognitionException ex)
	{
		if (inputState.guessing == 0)
		{
			reportError(ex);
			recover(ex, tokenSet_35_);
		}
		else
		{
			throw ex;
		}
	}
	returnAST = model_column_clauses_AST;
	ASTPair.PutInstance(currentAST);
	}
	
	/// <summary>
	/// Same as reference_model_name, but an error in the main model name resynchronises on
	/// tokenSet_36_.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public void main_model_name() //throws RecognitionException, TokenStreamException
{
	
		returnAST = null;
		ASTPair currentAST = ASTPair.GetInstance();
		LinePragmaCommonAST main_model_name_AST = null;
		
	try {      // for error handling
		id();
		if (0 == inputState.guessing)
		{
			astFactory.addASTChild(currentAST, returnAST);
		}
		main_model_name_AST = (LinePragmaCommonAST)currentAST.root;
	}
	catch (RecognitionException ex)
	{
		if (inputState.guessing == 0)
		{
			reportError(ex);
			recover(ex, tokenSet_36_);
		}
		else
		{
			throw ex;
		}
	}
	returnAST = main_model_name_AST;
	ASTPair.PutInstance(currentAST);
	}
	
	/// <summary>
	/// Parses an optional RULES part, then a parenthesised, comma-separated list of one or more
	/// rule elements. The parentheses and commas are kept as nodes in a flat sibling list, so '(x,
	/// y)' without RULES yields LPAREN, x, COMMA, y, RPAREN.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public void model_rules_clause() //throws RecognitionException, TokenStreamException
{
		if (!LongParserStack.EnterA(6404)) return;
	returnAST = null;
	ASTPair currentAST = ASTPair.GetInstance();
	LinePragmaCommonAST model_rules_clause_AST = null;
	
	try {      // for error handling
		{
			// RULES starts the optional part, a bare '(' skips it, and any other token fails the
			// clause.
			switch ( LA(1) )
			{
			case LITERAL_rules:
			{
				model_rules_part();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(currentAST, returnAST);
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
		LinePragmaCommonAST tmp182_AST = null;
		tmp182_AST = (LinePragmaCommonAST)astFactory.create(LT(1));
		astFactory.addASTChild(currentAST, tmp182_AST);
		match(LPAREN);
		// At least one rule element is required, so '()' fails inside model_rules_element.
		model_rules_element();
		if (0 == inputState.guessing)
		{
			astFactory.addASTChild(currentAST, returnAST);
		}
		{    // ( ... )*
			for (;;)
			{
				// The loop stops at the first token that is not a comma, and that token must be
				// ')'. After a trailing comma, model_rules_element is called on the ')'.
				if ((LA(1) == COMMA))
				{
					LinePragmaCommonAST tmp183_AST = null;
					tmp183_AST = (LinePragmaCommonAST)astFactory.create(LT(1));
					astFactory.addASTChild(currentAST, tmp183_AST);
					match(COMMA);
					model_rules_element();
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
		LinePragmaCommonAST tmp184_AST = null;
		tmp184_AST = (LinePragmaCommonAST)astFactory.create(LT(1));
		astFactory.addASTChild(currentAST, tmp184_AST);
		match(RPAREN);
		model_rules_clause_AST = (LinePragmaCommonAST)currentAST.root;
	}
	catch (RecognitionException ex)
	{
		if (inputState.guessing == 0)
		{
			reportError(ex);
			recover(ex, tokenSet_12_);
		}
		else
		{
			throw ex;
		}
	}
	returnAST = model_rules_clause_AST;
	ASTPair.PutInstance(currentAST);
	}
	
	/// <summary>
	/// Parses PARTITION, token type 9 and a column list, with PARTITION as the root and the other
	/// two as its children.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public void model_column_partition_part() //throws RecognitionException, TokenStreamException
{
		if (!LongParserStack.EnterA(6408)) return;
	returnAST = null;
	ASTPair currentAST = ASTPair.GetInstance();
	LinePragmaCommonAST model_column_partition_part_AST = null;
	
	try {      // for error handling
		LinePragmaCommonAST tmp185_AST = null;
		tmp185_AST = (LinePragmaCommonAST)astFactory.create(LT(1));
		astFactory.makeASTRoot(currentAST, tmp185_AST);
		match(LITERAL_partition);
		LinePragmaCommonAST tmp186_AST = null;
		tmp186_AST = (LinePragmaCommonAST)astFactory.create(LT(1));
		astFactory.addASTChild(currentAST, tmp186_AST);
		match(9);
		model_column_list();
		if (0 == inputState.guessing)
		{
			astFactory.addASTChild(currentAST, returnAST);
		}
		model_column_partition_part_AST = (LinePragmaCommonAST)currentAST.root;
	}
	catch (RecognitionException ex)
	{
		if (inputState.guessing == 0)
		{
			reportError(ex);
			recover(ex, tokenSet_37_);
		}
		else
		{
			throw ex;
		}
	}
	returnAST = model_column_partition_part_AST;
	ASTPair.PutInstance(currentAST);
	}
	
	/// <summary>
	/// Parses '(' then columns separated by commas, then ')', as a flat sibling list headed by the
	/// '(' node. Because model_column accepts an empty entry, '()' is accepted: the first
	/// model_column sees ')' and adds nothing, the loop sees no comma, and ')' is matched.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public void model_column_list() //throws RecognitionException, TokenStreamException
{
		if (LongParserStack.EnterA(6412)) return;
	returnAST = null;
	ASTPair currentAST = ASTPair.GetInstance();
	LinePragmaCommonAST model_column_list_AST = null;
	
	try {      // for error handling
		LinePragmaCommonAST tmp187_AST = null;
		tmp187_AST = (LinePragmaCommonAST)astFactory.create(LT(1));
		astFactory.addASTChild(currentAST, tmp187_AST);
		match(LPAREN);
		model_column();
		if (0 == inputState.guessing)
		{
			astFactory.addASTChild(currentAST, returnAST);
		}
		{    // ( ... )*
			for (;;)
			{
				if ((LA(1) == COMMA))
				{
					LinePragmaCommonAST tmp188_AST = null;
					tmp188_AST = (LinePragmaCommonAST)astFactory.create(LT(1));
					astFactory.addASTChild(currentAST, tmp188_AST);
					match(COMMA);
					model_column();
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
		LinePragmaCommonAST tmp189_AST = null;
		tmp189_AST = (LinePragmaCommonAST)astFactory.create(LT(1));
		astFactory.addASTChild(currentAST, tmp189_AST);
		match(RPAREN);
		model_column_list_AST = (LinePragmaCommonAST)currentAST.root;
	}
	catch (RecognitionException ex)
	{
		if (inputState.guessing == 0)
		{
			reportError(ex);
			recover(ex, tokenSet_38_);
		}
		else
		{
			throw ex;
		}
	}
	returnAST = model_column_list_AST;
	ASTPair.PutInstance(currentAST);
	}
	
	/// <summary>
	/// Parses one column entry: an expression followed by a required alias, or nothing at all when
	/// the next token is ',' or ')'. A token outside the listed expression starts and outside ','
	/// and ')' is an error, recovered with tokenSet_30_.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public void model_column() //throws RecognitionException, TokenStreamException
{
		if (!LongParserStack.EnterA(6416)) return;
	returnAST = null;
	ASTPair currentAST = ASTPair.GetInstance();
	LinePragmaCommonAST model_column_AST = null;
	
	try {      // for error handling
		switch ( LA(1) )
		{
		case LPAREN:
		case ALL:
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
			expression();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(currentAST, returnAST);
			}
			// The alias is not optional. After the expression, the next token must be one that
			// table_alias accepts, or the entry fails.
			table_alias();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(currentAST, returnAST);
			}
			model_column_AST = (LinePragmaCommonAST)currentAST.root;
			break;
		}
		// For an empty entry nothing is consumed and the root stays null, so the caller adds no
		// node for it.
		case COMMA:
		case RPAREN:
		{
			model_column_AST = (LinePragmaCommonAST)currentAST.root;
			break;
		}
		default:
		{
			throw new NoViableAltException(LT(1), getFilename());
		}
		}
	}
	catch (RecognitionException ex)
	{
		if (inputState.guessing == 0)
		{
			reportError(ex);
			recover(ex, tokenSet_30_);
		}
		else
		{
			throw ex;
		}
	}
	returnAST = model_column_AST;
	ASTPair.PutInstance(currentAST);
	}
	
	/// <summary>
	/// Accepts an alias chosen by token type: types 160 to 162 go to id() and 179 to 181 go to
	/// alias_quoted_string. The result is that subrule's tree; any other type fails and recovers to
	/// tokenSet_39_.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public void table_alias() //throws RecognitionException, TokenStreamException
{
		if (!LongParserStack.EnterA(6420)) return;
	returnAST = null;
	ASTPair currentAST = ASTPair.GetInstance();
	LinePragmaCommonAST table_alias_AST = null;
	
	try {      // for error handling
		switch ( LA(1) )
		{
		case 160:
		case 161:
		case 162:
		{
			id();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(currentAST, returnAST);
			}
			table_alias_AST = (LinePragmaCommonAST)currentAST.root;
			break;
		}
		case 179:
		case 180:
		case 181:
		{
			alias_quoted_string();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(currentAST, returnAST);
			}
			table_alias_AST = (LinePragmaCommonAST)currentAST.root;
			break;
		}
		default:
		{
			throw new NoViableAltException(LT(1), getFilename());
		}
		}
	}
	catch (RecognitionException ex)
	{
		if (inputState.guessing == 0)
		{
			reportError(ex);
			recover(ex, tokenSet_39_);
		}
		else
		{
			throw ex;
		}
	}
	returnAST = table_alias_AST;
	ASTPair.PutInstance(currentAST);
	}
	
	/// <summary>
	/// Parses RULES, an optional UPDATE or UPSERT (with optional ALL after UPSERT), an optional
	/// AUTOMATIC or SEQUENTIAL followed by token type 7, and an optional iterate clause. These form
	/// a flat sibling list headed by RULES. For 'RULES UPSERT ALL SEQUENTIAL', then token 7 and
	/// '(', the list is RULES, UPSERT, ALL, SEQUENTIAL and that token, and '(' is left for
	/// model_rules_clause.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public void model_rules_part() //throws RecognitionException, TokenStreamException
{
		if (LongParserStack.EnterA(6424)) return;
	returnAST = null;
	ASTPair currentAST = ASTPair.GetInstance();
	LinePragmaCommonAST model_rules_part_AST = null;
	
	try {      // for error handling
		LinePragmaCommonAST tmp190_AST = null;
		tmp190_AST = (LinePragmaCommonAST)astFactory.create(LT(1));
		astFactory.addASTChild(currentAST, tmp190_AST);
		match(LITERAL_rules);
		{
			switch ( LA(1) )
			{
			case UPDATE:
			{
				LinePragmaCommonAST tmp191_AST = null;
				tmp191_AST = (LinePragmaCommonAST)astFactory.create(LT(1));
				astFactory.addASTChild(currentAST, tmp191_AST);
				match(UPDATE);
				break;
			}
			case LITERAL_upsert:
			{
				LinePragmaCommonAST tmp192_AST = null;
				tmp192_AST = (LinePragmaCommonAST)astFactory.create(LT(1));
				astFactory.addASTChild(currentAST, tmp192_AST);
				match(LITERAL_upsert);
				{
					// ALL is optional after UPSERT. Any token that can follow the whole option
					// means ALL was left out.
					switch ( LA(1) )
					{
					case LITERAL_iterate:
					case LPAREN:
					case LITERAL_automatic:
					case LITERAL_sequential:
					{
						break;
					}
					case ALL:
					{
						LinePragmaCommonAST tmp193_AST = null;
						tmp193_AST = (LinePragmaCommonAST)astFactory.create(LT(1));
						astFactory.addASTChild(currentAST, tmp193_AST);
						match(ALL);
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
			// No UPDATE or UPSERT: nothing is consumed and the next switch decides.
			case LITERAL_iterate:
			case LPAREN:
			case LITERAL_automatic:
			case LITERAL_sequential:
			{
				break;
			}
			default:
			{
				throw new NoViableAltException(LT(1), getFilename());
			}
			}
		}
		// Second optional part: AUTOMATIC or SEQUENTIAL must be followed by token type 7, while
		// ITERATE or '(' means this part was left out.
		switch ( LA(1) )
		{
		case LITERAL_automatic:
		case LITERAL_sequential:
		{
			{
				switch ( LA(1) )
				{
				case LITERAL_automatic:
				{
					LinePragmaCommonAST tmp194_AST = null;
					tmp194_AST = (LinePragmaCommonAST)astFactory.create(LT(1));
					astFactory.addASTChild(currentAST, tmp194_AST);
					match(LITERAL_automatic);
					break;
				}
				case LITERAL_sequential:
				{
					LinePragmaCommonAST tmp195_AST = null;
					tmp195_AST = (LinePragmaCommonAST)astFactory.create(LT(1));
					astFactory.addASTChild(currentAST, tmp195_AST);
					match(LITERAL_sequential);
					break;
				}
				default:
				{
					throw new NoViableAltException(LT(1), getFilename());
				}
				}
			}
			LinePragmaCommonAST tmp196_AST = null;
			tmp196_AST = (LinePragmaCommonAST)astFactory.create(LT(1));
			astFactory.addASTChild(currentAST, tmp196_AST);
			match(7);
			break;
		}
		case LITERAL_iterate:
		case LPAREN:
			{
				break;
			}
			default:
			{
				throw new NoViableAltException(LT(1), getFilename());
			}
			}
			// Third optional part: ITERATE hands over to model_iterate_clause, while '(' ends this
			// rule and is left for model_rules_clause to match.
			switch ( LA(1) )
			{
			case LITERAL_iterate:
			{
				model_iterate_clause();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(currentAST, returnAST);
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
			model_rules_part_AST = (LinePragmaCommonAST)currentAST.root;
		}
		catch (RecognitionException ex)
		{
			if (inputState.guessing == 0)
			{
				reportError(ex);
				// Recovery uses tokenSet_29_. The result stays null when the error came before the
				// tree was captured.
				recover(ex, tokenSet_29_);
			}
			else
			{
				throw ex;
			}
		}
		returnAST = model_rules_part_AST;
		ASTPair.PutInstance(currentAST);
	}
	
	}
}
