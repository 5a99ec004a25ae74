/*
 * Recognizes the GROUP BY and HAVING clauses, the MODEL clause, select-list items, column aliases
 * and FROM-list table references of a query. Each method reads tokens from the shared token stream
 * and builds a subtree of LinePragmaCommonAST nodes. Every method follows the same protocol. It
 * clears the shared returnAST field and borrows an ASTPair from a pool. It then calls sub-rules
 * and reads each one's result back from returnAST. Finally it publishes its own tree in returnAST
 * and returns the pair to the pool. Most choices are made on one lookahead token, with mark/rewind
 * trial parses where one token is not enough; during a trial inputState.guessing is nonzero, so
 * sub-rule trees are not attached and errors propagate instead of being reported. table_ref,
 * table_ref_aux and join_clause call one another recursively for parenthesized and joined sources.
 */
namespace GARVILIO.CSharp.Parse.PLSQL {
	using antlr;

	using MethodImpl=System.Runtime.CompilerServices.MethodImplAttribute;
	using MethodImplOptions=System.Runtime.CompilerServices.MethodImplOptions;
	public partial class PLSQL_DMLParser : antlr.LLkParser {


		[MethodImpl(MethodImplOptions.NoInlining)]
		public void group_by_clause() //throws RecognitionException, TokenStreamException
{
		
		// Clearing the shared returnAST here, and assigning group_by_clause_AST to it at the end,
		// means a caller reads null when this rule fails, never a tree left over from a sub-rule.
		returnAST = null;
		// The ASTPair tracks the root and last child of the tree under construction; it comes from
		// a pool and goes back via PutInstance, so it must not be kept after the method returns.
		ASTPair currentAST = ASTPair.GetInstance();
		LinePragmaCommonAST group_by_clause_AST = null;

		try {      // for error handling
			// GROUP BY and HAVING may come in either order; each case lets the other clause follow
			// optionally, and any other first token is an error.
			switch ( LA(1) ) {
			case LITERAL_group:
			{
				LinePragmaCommonAST tmp59_AST = null;
				tmp59_AST = (LinePragmaCommonAST)astFactory.create(LT(1));
				astFactory.addASTChild(currentAST, tmp59_AST);
				match(LITERAL_group);
				LinePragmaCommonAST tmp60_AST = null;
				tmp60_AST = (LinePragmaCommonAST)astFactory.create(LT(1));
				astFactory.addASTChild(currentAST, tmp60_AST);
				// Token type 9 is matched right after the group keyword and kept as a node, like
				// the keyword itself.
				match(9);
				group_by_elements();
				// The sub-rule's tree is attached only outside trial parses; while guessing,
				// sub-rule results are discarded.
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(currentAST, returnAST);
				}
				{
					// A comma is consumed only if a full group_by_elements parse follows it;
					// otherwise the loop ends and the comma is left for the enclosing rule.
					// Example: for ', b' the trial succeeds, the stream is rewound and both tokens
					// are parsed again for real.
					do {
						bool synPredMatched550 = false;
						if (LA(1) == COMMA) {
							// mark remembers the stream position so that rewind can undo whatever
							// the trial consumed, whether it succeeded or failed.
							int _m550 = mark();
							synPredMatched550 = true;
							// Raising guessing turns off error reporting and sub-rule tree
							// attachment inside the trial; it is lowered again right after the
							// rewind.
							inputState.guessing++;
							try {
								{
								match(COMMA);
								group_by_elements();
								}
							}
							catch (RecognitionException) {
								// A failed trial only means no further element follows; the
								// exception is swallowed here rather than reported.
								synPredMatched550 = false;
							}
							rewind(_m550);
							inputState.guessing--;
						}
						if (!synPredMatched550) {
							break;
						}
						// The comma itself is kept as a child node, unlike the commas between
						// table references in table_ref_list.
						LinePragmaCommonAST tmp62_AST = null;
						tmp62_AST = (LinePragmaCommonAST)astFactory.create(LT(1));
						astFactory.addASTChild(currentAST, tmp62_AST);
						match(COMMA);
						group_by_elements();
						if (0 == inputState.guessing)
						{
							astFactory.addASTChild(currentAST, returnAST);
						}
					} while (true);
					}
				{
					// After GROUP BY comes an optional HAVING clause; otherwise the next token
					// must be in tokenSet_12_, the set of tokens allowed after this clause, or the
					// rule fails.
					if (LA(1) == LITERAL_having) {
						having_clause();
						if (0 == inputState.guessing)
						{
							astFactory.addASTChild(currentAST, returnAST);
						}
					}
					else if (!tokenSet_12_.member(LA(1))) {
						throw new NoViableAltException(LT(1), getFilename());
					}
				}
				// Because no node in this rule is made a root, the first node added becomes the
				// root and later nodes hang below it.
				group_by_clause_AST = (LinePragmaCommonAST)currentAST.root;
				break;
			}
			case LITERAL_having:
			{
				// HAVING comes first here, followed by an optional GROUP BY that is built exactly
				// as in the case above.
				having_clause();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(currentAST, returnAST);
				}
				{
					if (LA(1) == LITERAL_group) {
						LinePragmaCommonAST tmp63_AST = null;
						tmp63_AST = (LinePragmaCommonAST)astFactory.create(LT(1));
						astFactory.addASTChild(currentAST, tmp63_AST);
						match(LITERAL_group);
						LinePragmaCommonAST tmp64_AST = null;
						tmp64_AST = (LinePragmaCommonAST)astFactory.create(LT(1));
						astFactory.addASTChild(currentAST, tmp64_AST);
						match(9);
						group_by_elements();
						if (0 == inputState.guessing)
						{
							astFactory.addASTChild(currentAST, returnAST);
						}
						{
							do {
								// Same comma trial as in the GROUP BY-first case.
								bool synPredMatched555 = false;
								if (LA(1) == COMMA) {
									int _m555 = mark();
									synPredMatched555 = true;
									inputState.guessing++;
									try {
										{
										match(COMMA);
										group_by_elements();
										}
									}
									catch (RecognitionException) {
										synPredMatched555 = false;
									}
									rewind(_m555);
									inputState.guessing--;
								}
								if (!synPredMatched555) {
									break;
								}
								LinePragmaCommonAST tmp66_AST = null;
								tmp66_AST = (LinePragmaCommonAST)astFactory.create(LT(1));
								astFactory.addASTChild(currentAST, tmp66_AST);
								match(COMMA);
								group_by_elements();
								if (0 == inputState.guessing)
								{
									astFactory.addASTChild(currentAST, returnAST);
								}
							} while (true);
							}
					}
					else if (!tokenSet_12_.member(LA(1))) {
						throw new NoViableAltException(LT(1), getFilename());
					}
				}
				group_by_clause_AST = (LinePragmaCommonAST)currentAST.root;
				break;
			}
			default:
			{
				throw new NoViableAltException(LT(1), getFilename());
			}
			}
		}
		catch (RecognitionException ex) {
			// Outside a trial, the error is reported and tokens are skipped until one in
			// tokenSet_12_, so the caller can go on; inside a trial it is rethrown so that the
			// trial fails.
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
		returnAST = group_by_clause_AST;
		// The pair goes back to the pool only after its root has been read, and it is not touched
		// afterwards.
		ASTPair.PutInstance(currentAST);
		return ;
	}
	
	/// <summary>
	/// Parses the MODEL keyword, any number of cell reference options, an optional return-rows
	/// clause, any number of reference models and the required main model, in that fixed order.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void model_clause() //throws RecognitionException, TokenStreamException
{
		
		returnAST = null;
		ASTPair currentAST = ASTPair.GetInstance();
		LinePragmaCommonAST model_clause_AST = null;

		try {      // for error handling
			LinePragmaCommonAST tmp67_AST = null;
			tmp67_AST = (LinePragmaCommonAST)astFactory.create(LT(1));
			astFactory.addASTChild(currentAST, tmp67_AST);
			match(LITERAL_model);
			{
				do {
					// Options repeat while the next token is ignore, keep or unique, so zero or
					// more may appear.
					if ((LA(1)==LITERAL_ignore||LA(1)==LITERAL_keep||LA(1)==LITERAL_unique)) {
						cell_reference_options();
						if (0 == inputState.guessing)
						{
							astFactory.addASTChild(currentAST, returnAST);
						}
					}
					else {
						break;
					}
					
				} while (true);
				}
			{
				// Token type 91 starts the optional return_rows_clause. partition, reference and
				// token types 88 and 94 are accepted as what may follow without it, and anything
				// else is an error.
				switch ( LA(1) ) {
				case 91:
				{
					return_rows_clause();
					if (0 == inputState.guessing)
					{
						astFactory.addASTChild(currentAST, returnAST);
					}
					break;
				}
				case LITERAL_partition:
				case 88:
				case LITERAL_reference:
				case 94:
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
				do {
					// Each reference keyword starts one more reference_model; none is required.
					if ((LA(1)==LITERAL_reference)) {
						reference_model();
						if (0 == inputState.guessing)
						{
							astFactory.addASTChild(currentAST, returnAST);
						}
					}
					else {
						break;
					}
					
				} while (true);
				}
			// main_model is mandatory and comes last, so its absence raises an error that recovers
			// to tokenSet_12_.
			main_model();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(currentAST, returnAST);
			}
			model_clause_AST = (LinePragmaCommonAST)currentAST.root;
		}
		catch (RecognitionException ex) {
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
		returnAST = model_clause_AST;
		ASTPair.PutInstance(currentAST);
		return ;
	}
	
	/// <summary>
	/// Parses one select-list item: the element itself, then an alias only when the next token can
	/// begin one.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void selected_element() //throws RecognitionException, TokenStreamException
{
		
		returnAST = null;
		ASTPair currentAST = ASTPair.GetInstance();
		LinePragmaCommonAST selected_element_AST = null;

		try {      // for error handling
			select_list_elements();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(currentAST, returnAST);
			}
			{
				// Tokens that can begin an alias lead to column_alias; COMMA and token types 35,
				// 182 and 183 end the item with no alias; anything else is an error.
				switch ( LA(1) ) {
				case AS:
				case INTRODUCER:
				case 161:
				case DELIMITED_ID:
				case 179:
				case 180:
				case 181:
				{
					column_alias();
					if (0 == inputState.guessing)
					{
						astFactory.addASTChild(currentAST, returnAST);
					}
					break;
				}
				case COMMA:
				case 35:
				case 182:
				case 183:
				{
					break;
				}
				default:
				{
					throw new NoViableAltException(LT(1), getFilename());
				}
				}
			}
			selected_element_AST = (LinePragmaCommonAST)currentAST.root;
		}
		catch (RecognitionException ex) {
			if (0 == inputState.guessing)
			{
				reportError(ex);
				// Recovery here skips to tokenSet_16_, a different stop set from the one the
				// clause-level rules use.
				recover(ex,tokenSet_16_);
			}
			else
			{
			  throw ex;
			}
		}
		returnAST = selected_element_AST;
		ASTPair.PutInstance(currentAST);
		return ;
	}
	
	/// <summary>
	/// Chooses between a qualified star (a table or view name, DOT, STAR) and a general expression.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void select_list_elements() //throws RecognitionException, TokenStreamException
{
		
		returnAST = null;
		ASTPair currentAST = ASTPair.GetInstance();
		LinePragmaCommonAST select_list_elements_AST = null;

		try {      // for error handling
			bool synPredMatched1006 = false;
			// Only a token whose type lies between INTRODUCER and DELIMITED_ID inclusive triggers
			// the trial; any other token goes straight to the expression check.
			if ((LA(1) >= INTRODUCER && LA(1) <= DELIMITED_ID)) {
				// The trial parses a whole table or view name followed by DOT and STAR, then
				// rewinds. The star form is taken only if all three match, so a name followed by
				// anything else falls through to the expression test.
				int _m1006 = mark();
				synPredMatched1006 = true;
				inputState.guessing++;
				try {
					{
					tableview_name();
					match(DOT);
					match(STAR);
					}
				}
				catch (RecognitionException) {
					synPredMatched1006 = false;
				}
				rewind(_m1006);
				inputState.guessing--;
			}
			// This is a second pass over the same tokens, now building nodes: the name subtree,
			// then DOT and STAR added after it.
			if ((synPredMatched1006)) {
				tableview_name();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(currentAST, returnAST);
				}
				LinePragmaCommonAST tmp69_AST = null;
				tmp69_AST = (LinePragmaCommonAST)astFactory.create(LT(1));
				astFactory.addASTChild(currentAST, tmp69_AST);
				match(DOT);
				LinePragmaCommonAST tmp70_AST = null;
				tmp70_AST = (LinePragmaCommonAST)astFactory.create(LT(1));
				astFactory.addASTChild(currentAST, tmp70_AST);
				match(STAR);
				select_list_elements_AST = (LinePragmaCommonAST)currentAST.root;
			}
			else if ((tokenSet_17_.member(LA(1)))) {
				expression();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(currentAST, returnAST);
				}
				select_list_elements_AST = (LinePragmaCommonAST)currentAST.root;
			}
			else {
				throw new NoViableAltException(LT(1), getFilename());
			}
		}
		catch (RecognitionException ex) {
			if (0 == inputState.guessing)
			{
				reportError(ex);
				recover(ex,tokenSet_18_);
			}
			else
			{
			  throw ex;
			}
		}
		returnAST = select_list_elements_AST;
		ASTPair.PutInstance(currentAST);
		return ;
	}
	
	/// <summary>
	/// An alias is an optional AS followed by either an identifier or a quoted alias string; a lone
	/// AS is accepted by the second branch.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void column_alias() //throws RecognitionException, TokenStreamException
{
		
		returnAST = null;
		ASTPair currentAST = ASTPair.GetInstance();
		LinePragmaCommonAST column_alias_AST = null;

		try {      // for error handling
			// The first branch is taken when the token is in tokenSet_19_; the bare-AS branch
			// below is reached only when the token is AS and AS is not in that set.
			if ((tokenSet_19_.member(LA(1)))) {
				{
				switch ( LA(1) ) {
				case AS:
				{
					LinePragmaCommonAST tmp71_AST = null;
					tmp71_AST = (LinePragmaCommonAST)astFactory.create(LT(1));
					astFactory.addASTChild(currentAST, tmp71_AST);
					match(AS);
					break;
				}
				case INTRODUCER:
				case 161:
				case DELIMITED_ID:
				case 179:
				case 180:
				case 181:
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
				// INTRODUCER, DELIMITED_ID and token type 161 lead to id, and token types 179 to
				// 181 lead to alias_quoted_string. Example: for 'AS x' the first switch keeps AS
				// as a node and this switch then sends x to id.
				switch ( LA(1) ) {
				case INTRODUCER:
				case 161:
				case DELIMITED_ID:
				{
					id();
					if (0 == inputState.guessing)
					{
						astFactory.addASTChild(currentAST, returnAST);
					}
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
					break;
				}
				default:
				{
					throw new NoViableAltException(LT(1), getFilename());
				}
				}
				}
				column_alias_AST = (LinePragmaCommonAST)currentAST.root;
			}
			else if ((LA(1)==AS)) {
				LinePragmaCommonAST tmp74_AST = null;
				tmp74_AST = (LinePragmaCommonAST)astFactory.create(LT(1));
				astFactory.addASTChild(currentAST, tmp74_AST);
				match(AS);
				column_alias_AST = (LinePragmaCommonAST)currentAST.root;
			}
			else {
				throw new NoViableAltException(LT(1), getFilename());
			}
			
		}
		catch (RecognitionException ex) {
			if (0 == inputState.guessing)
			{
				reportError(ex);
				recover(ex,tokenSet_20_);
			}
			else
			{
			  throw ex;
			}
		}
		returnAST = column_alias_AST;
		ASTPair.PutInstance(currentAST);
		return ;
	}
	
	/// <summary>
	/// Parses a comma-separated list of one or more table references.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void table_ref_list() //throws RecognitionException, TokenStreamException
{
		
		returnAST = null;
		ASTPair currentAST = ASTPair.GetInstance();
		LinePragmaCommonAST table_ref_list_AST = null;

		try {      // for error handling
			table_ref();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(currentAST, returnAST);
			}
			{
				do {
					if ((LA(1)==COMMA)) {
						// The comma is consumed without creating a node, so the list tree holds
						// only the table_ref subtrees, one after another.
						match(COMMA);
						table_ref();
						if (0 == inputState.guessing)
						{
							astFactory.addASTChild(currentAST, returnAST);
						}
					}
					else {
						break;
					}
					
				} while (true);
				}
			table_ref_list_AST = (LinePragmaCommonAST)currentAST.root;
		}
		catch (RecognitionException ex) {
			if (0 == inputState.guessing)
			{
				reportError(ex);
				// On error, tokens are skipped to tokenSet_12_, the same stop set the clause rules
				// use.
				recover(ex,tokenSet_12_);
			}
			else
			{
			  throw ex;
			}
		}
		returnAST = table_ref_list_AST;
		ASTPair.PutInstance(currentAST);
		return ;
	}
	
	/// <summary>
	/// Parses a name made of an id, an optional DOT and second part, and an optional AT and link
	/// name.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void tableview_name() //throws RecognitionException, TokenStreamException
{
		
		returnAST = null;
		ASTPair currentAST = ASTPair.GetInstance();
		LinePragmaCommonAST tableview_name_AST = null;

		try {      // for error handling
			id();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(currentAST, returnAST);
			}
			{
			// The trial checks that DOT is followed by a valid id_expression before committing, so
			// a DOT that does not start one is left for the caller; this lets select_list_elements
			// match DOT and STAR itself.
			bool synPredMatched1034 = false;
			if ((LA(1)==DOT)) {
				int _m1034 = mark();
				synPredMatched1034 = true;
				inputState.guessing++;
				try {
					{
					match(DOT);
					id_expression();
					}
				}
				catch (RecognitionException) {
					synPredMatched1034 = false;
				}
				rewind(_m1034);
				inputState.guessing--;
			}
			if ((synPredMatched1034)) {
				LinePragmaCommonAST tmp77_AST = null;
				tmp77_AST = (LinePragmaCommonAST)astFactory.create(LT(1));
				// makeASTRoot puts DOT above the id already added, so 'a.b' becomes a DOT node
				// with a and b as children rather than three siblings.
				astFactory.makeASTRoot(currentAST, tmp77_AST);
				match(DOT);
				id_expression();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(currentAST, returnAST);
				}
			}
			else if (!tokenSet_21_.member(LA(1))) {
				throw new NoViableAltException(LT(1), getFilename());
			}
			
			}
			{
				// AT and link_name may follow either form of the name; otherwise the next token
				// must be in tokenSet_21_, which is also this rule's recovery set.
				if (LA(1) == AT) {
					LinePragmaCommonAST tmp78_AST = null;
					tmp78_AST = (LinePragmaCommonAST)astFactory.create(LT(1));
					astFactory.addASTChild(currentAST, tmp78_AST);
					match(AT);
					link_name();
					if (0 == inputState.guessing)
					{
						astFactory.addASTChild(currentAST, returnAST);
					}
				}
				else if (!tokenSet_21_.member(LA(1))) {
					throw new NoViableAltException(LT(1), getFilename());
				}
			}
			tableview_name_AST = (LinePragmaCommonAST)currentAST.root;
		}
		catch (RecognitionException ex) {
			if (0 == inputState.guessing)
			{
				reportError(ex);
				recover(ex,tokenSet_21_);
			}
			else
			{
			  throw ex;
			}
		}
		returnAST = tableview_name_AST;
		ASTPair.PutInstance(currentAST);
		return ;
	}
	
	/// <summary>
	/// Parses one table reference: a source, then any number of joins, then an optional pivot or
	/// unpivot.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void table_ref() //throws RecognitionException, TokenStreamException
{
		
		returnAST = null;
		ASTPair currentAST = ASTPair.GetInstance();
		LinePragmaCommonAST table_ref_AST = null;

		try {      // for error handling
			table_ref_aux();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(currentAST, returnAST);
			}
			{
				do {
					// Joins repeat while the next token is in tokenSet_22_. Each join_clause
					// parses only one right-hand source, so 'a JOIN b JOIN c' yields two join
					// subtrees added side by side under this rule.
					if ((tokenSet_22_.member(LA(1)))) {
						join_clause();
						if (0 == inputState.guessing)
						{
							astFactory.addASTChild(currentAST, returnAST);
						}
					}
					else {
						break;
					}
					
				} while (true);
				}
			{
				// A pivot or unpivot after the joins is optional; otherwise the next token must be
				// in tokenSet_12_.
				if (LA(1) == LITERAL_pivot) {
					pivot_clause();
					if (0 == inputState.guessing)
					{
						astFactory.addASTChild(currentAST, returnAST);
					}
				}
				else if (LA(1) == LITERAL_unpivot) {
					unpivot_clause();
					if (0 == inputState.guessing)
					{
						astFactory.addASTChild(currentAST, returnAST);
					}
				}
				else if (!tokenSet_12_.member(LA(1))) {
					throw new NoViableAltException(LT(1), getFilename());
				}
			}
			table_ref_AST = (LinePragmaCommonAST)currentAST.root;
		}
		catch (RecognitionException ex) {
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
		returnAST = table_ref_AST;
		ASTPair.PutInstance(currentAST);
		return ;
	}
	
	/// <summary>
	/// Parses a single source and any number of flashback clauses after it. The source is either a
	/// parenthesized table reference with optional set operations or a table expression, and either
	/// may be pivoted.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void table_ref_aux() //throws RecognitionException, TokenStreamException
{
		
		returnAST = null;
		ASTPair currentAST = ASTPair.GetInstance();
		LinePragmaCommonAST table_ref_aux_AST = null;

		try {      // for error handling
			bool synPredMatched1052 = false;
			// This trial only matches LPAREN, so it decides on the same single token the if
			// already tests: a parenthesis always takes the nested branch, even if tokenSet_23_
			// also holds LPAREN.
			if ((LA(1)==LPAREN)) {
				int _m1052 = mark();
				synPredMatched1052 = true;
				inputState.guessing++;
				try {
					{
					match(LPAREN);
					}
				}
				catch (RecognitionException) {
					synPredMatched1052 = false;
				}
				rewind(_m1052);
				inputState.guessing--;
			}
			if ((synPredMatched1052)) {
				LinePragmaCommonAST tmp80_AST = null;
				tmp80_AST = (LinePragmaCommonAST)astFactory.create(LT(1));
				astFactory.addASTChild(currentAST, tmp80_AST);
				match(LPAREN);
				// Recursing through table_ref allows nested parentheses and joins inside them, as
				// in '((a JOIN b))'.
				table_ref();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(currentAST, returnAST);
				}
				{
					do {
						// Each union, INTERSECT or MINUS adds one subquery_operation_part before
						// the closing parenthesis is required.
						if ((LA(1)==LITERAL_union||LA(1)==INTERSECT||LA(1)==MINUS)) {
							subquery_operation_part();
							if (0 == inputState.guessing)
							{
								astFactory.addASTChild(currentAST, returnAST);
							}
						}
						else {
							break;
						}
						
					} while (true);
					}
				LinePragmaCommonAST tmp81_AST = null;
				tmp81_AST = (LinePragmaCommonAST)astFactory.create(LT(1));
				astFactory.addASTChild(currentAST, tmp81_AST);
				match(RPAREN);
				{
				if (LA(1) == LITERAL_pivot) {
					pivot_clause();
					if (0 == inputState.guessing)
					{
						astFactory.addASTChild(currentAST, returnAST);
					}
				}
				else if (LA(1) == LITERAL_unpivot) {
					unpivot_clause();
					if (0 == inputState.guessing)
					{
						astFactory.addASTChild(currentAST, returnAST);
					}
				}
				else if (!tokenSet_12_.member(LA(1))) {
					throw new NoViableAltException(LT(1), getFilename());
				}
				}
			}
			else if ((tokenSet_23_.member(LA(1)))) {
				// Tokens in tokenSet_23_ start a plain table expression, which may also be
				// followed by a pivot or unpivot.
				dml_table_expression_clause();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(currentAST, returnAST);
				}
				{
					if (LA(1) == LITERAL_pivot) {
						pivot_clause();
						if (0 == inputState.guessing)
						{
							astFactory.addASTChild(currentAST, returnAST);
						}
					}
					else if (LA(1) == LITERAL_unpivot) {
						unpivot_clause();
						if (0 == inputState.guessing)
						{
							astFactory.addASTChild(currentAST, returnAST);
						}
					}
					else if (!tokenSet_12_.member(LA(1))) {
						throw new NoViableAltException(LT(1), getFilename());
					}
				}
			}
			else {
				throw new NoViableAltException(LT(1), getFilename());
			}
			
			{
			do {
				// AS or versions each start a flashback_query_clause; this loop runs zero or more
				// times after either branch.
				if ((LA(1)==AS||LA(1)==LITERAL_versions)) {
					flashback_query_clause();
					if (0 == inputState.guessing)
					{
						astFactory.addASTChild(currentAST, returnAST);
					}
				}
				else {
					break;
				}
				
			} while (true);
			}
			table_ref_aux_AST = (LinePragmaCommonAST)currentAST.root;
		}
		catch (RecognitionException ex) {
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
		returnAST = table_ref_aux_AST;
		ASTPair.PutInstance(currentAST);
		return ;
	}
	
	/// <summary>
	/// Parses a join in order: up to three optional prefixes, the required join keyword, its
	/// source, an optional partition clause and trailing conditions.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void join_clause() //throws RecognitionException, TokenStreamException
{
		
		returnAST = null;
		ASTPair currentAST = ASTPair.GetInstance();
		LinePragmaCommonAST join_clause_AST = null;

		try {      // for error handling
			// An optional leading query_partition_clause comes first. The listed join-starting
			// tokens skip it, and anything else is an error.
			switch ( LA(1) ) {
			case LITERAL_partition:
			{
				query_partition_clause();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(currentAST, returnAST);
				}
				break;
			}
			case CROSS:
			case NATURAL:
			case LITERAL_inner:
			case LITERAL_join:
			case 53:
			case 54:
			case 55:
			{
				break;
			}
			default:
			{
				throw new NoViableAltException(LT(1), getFilename());
			}
			}
			{
			// CROSS or NATURAL may come before the join type; either one is kept as a node.
			switch ( LA(1) ) {
			case CROSS:
			{
				LinePragmaCommonAST tmp83_AST = null;
				tmp83_AST = (LinePragmaCommonAST)astFactory.create(LT(1));
				astFactory.addASTChild(currentAST, tmp83_AST);
				match(CROSS);
				break;
			}
			case NATURAL:
			{
				LinePragmaCommonAST tmp84_AST = null;
				tmp84_AST = (LinePragmaCommonAST)astFactory.create(LT(1));
				astFactory.addASTChild(currentAST, tmp84_AST);
				match(NATURAL);
				break;
			}
			case LITERAL_inner:
			case LITERAL_join:
			case 53:
			case 54:
			case 55:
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
			// inner or an outer_join_type (starting at token type 53, 54 or 55) may follow; with
			// neither, the join keyword must come next. Example: for 'CROSS JOIN t', CROSS passes
			// the first switch and is matched in the second, join skips the third, and then join
			// is matched and t parsed.
			switch ( LA(1) ) {
			case LITERAL_inner:
			{
				LinePragmaCommonAST tmp85_AST = null;
				tmp85_AST = (LinePragmaCommonAST)astFactory.create(LT(1));
				astFactory.addASTChild(currentAST, tmp85_AST);
				match(LITERAL_inner);
				break;
			}
			case 53:
			case 54:
			case 55:
			{
				outer_join_type();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(currentAST, returnAST);
				}
				break;
			}
			case LITERAL_join:
			{
				break;
			}
			default:
			{
				throw new NoViableAltException(LT(1), getFilename());
			}
			}
			}
			LinePragmaCommonAST tmp87_AST = null;
			tmp87_AST = (LinePragmaCommonAST)astFactory.create(LT(1));
			astFactory.addASTChild(currentAST, tmp87_AST);
			match(LITERAL_join);
			// The right-hand side is table_ref_aux, not table_ref, so joins after it are picked up
			// by the loop in table_ref rather than nested here.
			table_ref_aux();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(currentAST, returnAST);
			}
			{
			if (LA(1) == LITERAL_partition) {
				query_partition_clause();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(currentAST, returnAST);
				}
			}
			else if (!tokenSet_12_.member(LA(1))) {
				throw new NoViableAltException(LT(1), getFilename());
			}
			}
			{
			// ON and USING parts repeat in any mix, zero or more times, until another token
			// appears.
			do {
				if ((LA(1)==LITERAL_on)) {
					join_on_part();
					if (0 == inputState.guessing)
					{
						astFactory.addASTChild(currentAST, returnAST);
					}
				}
				else if ((LA(1)==LITERAL_using)) {
					join_using_part();
					if (0 == inputState.guessing)
					{
						astFactory.addASTChild(currentAST, returnAST);
					}
				}
				else {
					break;
				}
				
			} while (true);
			}
			join_clause_AST = (LinePragmaCommonAST)currentAST.root;
		}
		catch (RecognitionException ex) {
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
		returnAST = join_clause_AST;
		ASTPair.PutInstance(currentAST);
		return ;
	}
	
	/// <summary>
	/// Parses PIVOT and an optional XML, then a parenthesized list of one or more pivot elements, a
	/// for clause and an in clause, closed by RPAREN.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void pivot_clause() //throws RecognitionException, TokenStreamException
{
		
		returnAST = null;
		ASTPair currentAST = ASTPair.GetInstance();
		LinePragmaCommonAST pivot_clause_AST = null;

		try {      // for error handling
			LinePragmaCommonAST tmp88_AST = null;
			tmp88_AST = (LinePragmaCommonAST)astFactory.create(LT(1));
			astFactory.addASTChild(currentAST, tmp88_AST);
			match(LITERAL_pivot);
			{
			switch ( LA(1) ) {
			case LITERAL_xml:
			{
				LinePragmaCommonAST tmp89_AST = null;
				tmp89_AST = (LinePragmaCommonAST)astFactory.create(LT(1));
				astFactory.addASTChild(currentAST, tmp89_AST);
				match(LITERAL_xml);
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
			LinePragmaCommonAST tmp90_AST = null;
			tmp90_AST = (LinePragmaCommonAST)astFactory.create(LT(1));
			astFactory.addASTChild(currentAST, tmp90_AST);
			match(LPAREN);
			pivot_element();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(currentAST, returnAST);
			}
			{
				// Commas between pivot elements are kept as nodes; the list ends at the first
				// token that is not a comma, where pivot_for_clause must begin.
				do {
					if ((LA(1)==COMMA)) {
						LinePragmaCommonAST tmp91_AST = null;
						tmp91_AST = (LinePragmaCommonAST)astFactory.create(LT(1));
						astFactory.addASTChild(currentAST, tmp91_AST);
						match(COMMA);
						pivot_element();
						if (0 == inputState.guessing)
						{
							astFactory.addASTChild(currentAST, returnAST);
						}
					}
					else {
						break;
					}
					
				} while (true);
				}
			pivot_for_clause();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(currentAST, returnAST);
			}
			pivot_in_clause();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(currentAST, returnAST);
			}
			LinePragmaCommonAST tmp94_AST = null;
			tmp94_AST = (LinePragmaCommonAST)astFactory.create(LT(1));
			astFactory.addASTChild(currentAST, tmp94_AST);
			match(RPAREN);
			pivot_clause_AST = (LinePragmaCommonAST)currentAST.root;
		}
		catch (RecognitionException ex) {
			if (0 == inputState.guessing)
			{
				reportError(ex);
				// On failure, tokens are skipped to tokenSet_12_ so that the enclosing table
				// reference can continue.
				recover(ex,tokenSet_12_);
			}
			else
			{
			  throw ex;
			}
		}
		returnAST = pivot_clause_AST;
		ASTPair.PutInstance(currentAST);
		return ;
	}
	}
}
