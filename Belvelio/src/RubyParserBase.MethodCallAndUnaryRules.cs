/*
 * Parses Ruby call syntax into ANTLR trees: argument lists written without parentheses, chains of
 * unary plus and minus, and method calls with optional parenthesized arguments and blocks.
 * unaryExpression consumes any leading signs and then hands the operand either to methodCall or to
 * primaryExpressionThatCanNotBeMethodName. methodCall parses a primary that can be a method name,
 * then optional parenthesized arguments and an optional code block, and finally rewrites some
 * names into special nodes. The methods pass trees back through the shared returnAST field and
 * share the can_be_command_, isInExpr and current_modifier fields. Trees are built and fields
 * changed only when inputState.guessing is zero, so a syntactic predicate can run these rules to
 * test a path without touching the tree.
 */
using System;

using antlr;
using antlr.collections;

public partial class RubyParserBase : antlr.LLkParser       {
	/// <summary>
	/// Parses one or more comma-separated arguments of a call without parentheses and leaves them
	/// in returnAST, normally as children of a new ELIST node. should_ignore_line_break is passed
	/// unchanged to every normalMethodInvocationArgument call. is_return only decides whether a
	/// lone argument keeps its ELIST wrapper.
	/// </summary>
	public void methodInvocationArgumentWithoutParen(bool should_ignore_line_break,
		bool is_return
	) {
		returnAST = null;
		// GetInstance hands out a pooled pair and PutInstance returns it at the end, so the pair
		// must not be used once the method has returned.
		ASTPair currentAST = ASTPair.GetInstance();
		antlr.collections.AST	methodInvocationArgumentWithoutParen_AST = null;
		// Set when a comma is followed by a rest or block prefix token. That ends the loop of
		// plain arguments, and the matching branch below then parses the rest or block argument.
		bool method_invocation_argument_without_paren_80 = false;
		// Saved here and cleared while the arguments are parsed, then restored once the
		// arguments end, also during a syntactic predicate or when parsing throws.
		bool    tmp71_AST = isInExpr;
		isInExpr = false;
		
		try {
		// The first token picks one of three forms: plain arguments with optional rest or block
		// arguments after them, a lone rest argument, or a lone block argument. Any other token
		// raises NoViableAltException.
		switch ( LA(1) )
		{
		case 40: case 63: case 75: case 95: case 96: case 98: case 99:
		case 102: case 107: case 108: case 109: case 110: case 113:
		case 152: case 153: case 154: case 155: case 156: case 160:
		case UNARY_PLUS:
		case UNARY_MINUS:
		case 165: case 166: case 167: case 168: case 169: case 170:
		case 171: case 172: case 175: case 176: case 177: case 178:
		case 179: case 180: case 181: case 182: case 183: case 184:
		case 185: case 186: case 187: case 188: case 189: case 190:
		case 191: case 192: case 193: case 194: case 198: case 199:
		case 201: case 202: case 203: case 205: case 206: case 207:
		case 208: case 209: case 211: {
			normalMethodInvocationArgument( should_ignore_line_break );
			
			// Children are attached only outside a syntactic predicate. While guessing, the rule
			// only consumes tokens to test whether this path matches.
			if ( 0 == inputState.guessing ) {
				astFactory.addASTChild(currentAST, returnAST);
			}
			{  // ( ... )*
				for (;;) {
					if ((LA(1) == COMMA)) {
						match(COMMA);
						
						// A comma directly before RPAREN ends the list without another argument,
						// so a trailing comma is accepted. This check is made only when not
						// guessing.
						if ( 0 == inputState.guessing && LA(1) == RPAREN ) {
							break;
						}
						
						{
							// The prefix token is left unconsumed so that
							// restMethodInvocationArgument or blockMethodInvocationArgument below
							// can match it.
							if(REST_ARG_PREFIX == LA(1) || BLOCK_ARG_PREFIX == LA(1)) {
								method_invocation_argument_without_paren_80 = true;
								break;
							}
						}
						normalMethodInvocationArgument( should_ignore_line_break );
						
						if ( 0 == inputState.guessing ) {
							astFactory.addASTChild(currentAST, returnAST);
						}
					}
					else {
						break;
					}
					
				}
			} // ( ... )*
			// These branches run only when a comma set the flag, and at most one of them runs. A
			// rest prefix with no comma before it is not parsed here; the follow-set test below
			// accepts it and leaves it for the caller.
			if ((LA(1)==REST_ARG_PREFIX) 
 && method_invocation_argument_without_paren_80 != false
 ) {
				restMethodInvocationArgument();
				
				if ( 0 == inputState.guessing ) {
					astFactory.addASTChild(currentAST, returnAST);
				}
			}
			else {
				// If a rest argument was parsed in the branch above, this block branch is not
				// tried, even when a block prefix comes next.
				if ((LA(1)==BLOCK_ARG_PREFIX) 
 && method_invocation_argument_without_paren_80 != false
 ) {
					blockMethodInvocationArgument();
					
					if ( 0 == inputState.guessing ) {
						astFactory.addASTChild(currentAST, returnAST);
					}
				}
				else if ((LA(1)==Token.EOF_TYPE || LA(1)==CONSTANT || LA(1)==LAMBDA || LA(1)==EMPTY_ARRAY ||
					LA(1)==SEMI || LA(1)==LINE_BREAK || LA(1)==IF_MODIFIER || LA(1)==UNLESS_MODIFIER ||
					LA(1)==WHILE_MODIFIER || LA(1)==UNTIL_MODIFIER || LA(1)==RESCUE_MODIFIER || LA(1)==LCURLY_BLOCK ||
					LA(1)==RCURLY || LA(1)==COMMA || LA(1)==REST_ARG_PREFIX || LA(1)==ASSIGN ||
					LA(1)==ASSIGN_WITH_NO_LEADING_SPACE || LA(1)==LPAREN_WITH_NO_LEADING_SPACE || LA(1)==LPAREN || LA(1)==RPAREN ||
					LA(1)==IDENTIFIER || LA(1)==FUNCTION || LA(1)==GLOBAL_VARIABLE || LA(1)==LITERAL_do ||
					LA(1)==LITERAL_end || LA(1)==BOR || LA(1)==LOGICAL_OR || LA(1)==COLON_WITH_NO_FOLLOWING_SPACE ||
					LA(1)==INSTANCE_VARIABLE || LA(1)==CLASS_VARIABLE || LA(1)==UNARY_PLUS_MINUS_METHOD_NAME || LA(1)==LITERAL_and ||
					LA(1)==LITERAL_or || LA(1)==LITERAL_not || LA(1)==QUESTION || LA(1)==COLON ||
					LA(1)==PLUS_ASSIGN || LA(1)==MINUS_ASSIGN || LA(1)==STAR_ASSIGN || LA(1)==DIV_ASSIGN ||
					LA(1)==MOD_ASSIGN || LA(1)==POWER_ASSIGN || LA(1)==BAND_ASSIGN || LA(1)==BXOR_ASSIGN ||
					LA(1)==BOR_ASSIGN || LA(1)==LEFT_SHIFT_ASSIGN || LA(1)==RIGHT_SHIFT_ASSIGN || LA(1)==LOGICAL_AND_ASSIGN ||
					LA(1)==LOGICAL_OR_ASSIGN || LA(1)==INCLUSIVE_RANGE || LA(1)==EXCLUSIVE_RANGE || LA(1)==LOGICAL_AND ||
					LA(1)==COMPARE || LA(1)==EQUAL || LA(1)==CASE_EQUAL || LA(1)==NOT_EQUAL ||
					LA(1)==REGEX_MATCH || LA(1)==REGEX_NOMATCH || LA(1)==LTT || LA(1)==GT ||
					LA(1)==LE || LA(1)==GE || LA(1)==BXOR || LA(1)==BAND ||
					LA(1)==LEFT_SHIFT || LA(1)==RIGHT_SHIFT || LA(1)==PLUS || LA(1)==MINUS ||
					LA(1)==STAR || LA(1)==DIV || LA(1)==MOD || LA(1)==POWER ||
					LA(1)==BNOT || LA(1)==NOT || LA(1)==LITERAL_return || LA(1)==LITERAL_break ||
					LA(1)==LITERAL_next || LA(1)==RBRACK || LA(1)==EMPTY_ARRAY_ACCESS || LA(1)==UNARY_PLUS ||
					LA(1)==UNARY_MINUS || LA(1)==ASSOC || LA(1)==BLOCK_ARG_PREFIX || LA(1)==LITERAL_nil ||
					LA(1)==LITERAL_true || LA(1)==LITERAL_false || LA(1)==LITERAL___FILE__ || LA(1)==LITERAL___LINE__ ||
					LA(1)==DOUBLE_QUOTE_STRING || LA(1)==SINGLE_QUOTE_STRING || LA(1)==STRING_BEFORE_EXPRESSION_SUBSTITUTION || LA(1)==REGEX ||
					LA(1)==REGEX_BEFORE_EXPRESSION_SUBSTITUTION || LA(1)==COMMAND_OUTPUT || LA(1)==COMMAND_OUTPUT_BEFORE_EXPRESSION_SUBSTITUTION || LA(1)==W_ARRAY ||
					LA(1)==INTEGER || LA(1)==HEX || LA(1)==BINARY || LA(1)==OCTAL ||
					LA(1)==FLOAT || LA(1)==ASCII_VALUE || LA(1)==LITERAL_self || LA(1)==LITERAL_super ||
					LA(1)==LEADING_COLON2 || LA(1)==LITERAL_retry || LA(1)==LITERAL_yield || LA(1)==LITERAL_redo ||
					LA(1)==LAMBDA_OPER || LA(1)==LBRACK || LA(1)==LCURLY_HASH || LA(1)==LITERAL_rescue ||
					LA(1)==LITERAL_else || LA(1)==LITERAL_ensure || LA(1)==LITERAL_begin || LA(1)==LITERAL_if ||
					LA(1)==LITERAL_elsif || LA(1)==LITERAL_unless || LA(1)==LITERAL_case || LA(1)==LITERAL_for ||
					LA(1)==LITERAL_while || LA(1)==LITERAL_until || LA(1)==LITERAL_module || LA(1)==LITERAL_class ||
					LA(1)==LITERAL_def || LA(1)==211 || LA(1)==LITERAL_then || LA(1)==LITERAL_when ||
					LA(1)==DO_IN_CONDITION)) {
				}
				else {
					// Reached when the token after the arguments is neither a flagged rest or
					// block argument nor any token that may follow an argument list.
					throw new antlr.NoViableAltException(LT(1), getFilename());
				}
			}
			break;
		}
		// A call whose only argument is a rest argument, with no plain arguments before it.
		case REST_ARG_PREFIX: {
			restMethodInvocationArgument();
			
			if ( 0 == inputState.guessing ) {
				astFactory.addASTChild(currentAST, returnAST);
			}
			break;
		}
		case BLOCK_ARG_PREFIX: {
			blockMethodInvocationArgument();
			
			if ( 0 == inputState.guessing ) {
				astFactory.addASTChild(currentAST, returnAST);
			}
			break;
		}
		default: {
			// Any token outside the three forms above means this is not an argument list.
			throw new antlr.NoViableAltException(LT(1), getFilename());
		}
		}
		} finally {
			isInExpr = tmp71_AST;
		}
		if ( 0 == inputState.guessing ) {
			methodInvocationArgumentWithoutParen_AST = currentAST.root;
			// ELIST becomes the root and currentAST.root becomes its first child. Because that
			// root is the head of a sibling list holding all the arguments, the new node gets one
			// child per argument.
			antlr.collections.AST result = astFactory.make(new AST[] {astFactory.create(ELIST,"ELIST"), methodInvocationArgumentWithoutParen_AST});
			
			// Example: with is_return true, a single argument x has one child under ELIST, so the
			// bare x tree is kept. With x, y there are two children, so ELIST(x, y) is used. When
			// is_return is false, the ELIST form is always used.
			if (!is_return || result.getNumberOfChildren() > 1) {
				methodInvocationArgumentWithoutParen_AST = result;
			}
			
			isInExpr = tmp71_AST;
			// Makes the chosen tree the rule's root and moves the child pointer to its last child,
			// so any later addASTChild would append after the existing arguments.
			currentAST.root = methodInvocationArgumentWithoutParen_AST;
			
			if ( methodInvocationArgumentWithoutParen_AST!=null &&
				methodInvocationArgumentWithoutParen_AST.getFirstChild()!=null )
				currentAST.child = methodInvocationArgumentWithoutParen_AST.getFirstChild();
			else
				currentAST.child = methodInvocationArgumentWithoutParen_AST;
			currentAST.advanceChildToEnd();
		}
		// While guessing, nothing was added to currentAST, so the root holds no argument tree.
		methodInvocationArgumentWithoutParen_AST = currentAST.root;
		returnAST = methodInvocationArgumentWithoutParen_AST;
		ASTPair.PutInstance(currentAST);
	}
	
	/// <summary>
	/// Parses any number of UNARY_PLUS or UNARY_MINUS tokens and then one operand. Each sign
	/// becomes the new root, with the tree built so far as its child. It returns the flag from
	/// methodCall, or false when the operand is not a method call.
	/// </summary>
	public bool  unaryExpression() {
		bool has_rescue_clause = false;
		returnAST = null;
		antlr.ASTPair currentAST = antlr.ASTPair.GetInstance();
		antlr.collections.AST unaryExpression_AST = null;
		
		for (;;) {
			if (LA(1) == UNARY_PLUS) {
				antlr.collections.AST tmp76_AST = null;
				tmp76_AST = astFactory.create(LT(1));
				astFactory.makeASTRoot(currentAST, tmp76_AST);
				match(UNARY_PLUS);
				// A line break right after a sign is consumed, so the operand may start on the
				// next line.
				if (LA(1) == LINE_BREAK) {
					match(LINE_BREAK);
				}
			}
			else if (LA(1) == UNARY_MINUS) {
				antlr.collections.AST tmp77_AST = null;
				tmp77_AST = astFactory.create(LT(1));
				astFactory.makeASTRoot(currentAST, tmp77_AST);
				match(UNARY_MINUS);
				if (LA(1) == LINE_BREAK) {
					match(LINE_BREAK);
				}
			}
			else {
				break;
			}
		}
		
		// Tokens that can begin a method name go to methodCall. The other operand starts go to
		// primaryExpressionThatCanNotBeMethodName, and anything else raises NoViableAltException.
		switch ( LA(1) ) {
		case 40: case 75: case 98: case 99: case 110:
		case 186: case 187: case 188: case 189: case 190: case 191:
		case 211:
		{
			has_rescue_clause = methodCall();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(currentAST, returnAST);
			}
			break;
		}
		case 63: case 95: case 96: case 102: case 107: case 108: case 109:
		case 160: case 165: case 166: case 167: case 168: case 169: case 170:
		case 171: case 172: case 175: case 176: case 177: case 178: case 179:
		case 180: case 181: case 182: case 183: case 184: case 185: case 192:
		case 193: case 194: case 198: case 199: case 201: case 202: case 203:
		case 205: case 206: case 207: case 208: case 209:
		{
			// On this path has_rescue_clause stays false, so the caller gets false for operands
			// that cannot be a method name.
			primaryExpressionThatCanNotBeMethodName();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(currentAST, returnAST);
			}
			if ( 0 == inputState.guessing ) {
				can_be_command_ = 1;
			}
			break;
		}
		default:
		{
			throw new antlr.NoViableAltException(LT(1), getFilename());
		}
		}
		unaryExpression_AST = currentAST.root;
		returnAST = unaryExpression_AST;
		return has_rescue_clause;
	}
	
	/// <summary>
	/// Parses a primary that may name a method, then optional parenthesized arguments or a lambda,
	/// then an optional do or curly-brace code block. It returns true when either the arguments or
	/// the block was present. Afterwards it may replace the built tree, depending on the text of
	/// the first node.
	/// </summary>
	public bool  methodCall() {
		bool has_rescue_clause;
		
		returnAST = null;
		antlr.ASTPair currentAST = antlr.ASTPair.GetInstance();
		antlr.collections.AST methodCall_AST = null;
		antlr.collections.AST m1_AST = null;
		antlr.collections.AST p_AST = null;
		antlr.collections.AST m2_AST = null;
		
		// Reset before the primary is parsed, so the equality test against 2 below depends only on
		// what primaryExpressionThatCanBeMethodName does to the field.
		this.can_be_command_ = 1;
		bool paren_ends = false;
		bool command = false;
		bool non_command = false;
		
		has_rescue_clause = false;
		
		antlr.collections.AST first_arg = null;
		antlr.collections.AST block_arg = null;
		
		primaryExpressionThatCanBeMethodName();
		
		if ( 0 == inputState.guessing ) {
			m1_AST = returnAST;
			astFactory.addASTChild(currentAST, returnAST);
		}
		
		if ( 0 == inputState.guessing ) {
			// non_command only matters when the call has neither parentheses nor a block and is
			// followed by LBRACK_ARRAY_ACCESS; in that case can_be_command_ is cleared to 0 below.
			non_command = 2 == can_be_command_;
		}
		
		// The argument tree is added to the call as usual, and a duplicate is kept in first_arg
		// for the new and visibility rewrites below.
		if ((LA(1)==LAMBDA || LA(1)==LPAREN_WITH_NO_LEADING_SPACE || LA(1)==LAMBDA_OPER)) {
			methodInvocationArgumentWithParen();
			
			if ( 0 == inputState.guessing ) {
				p_AST = returnAST;
				astFactory.addASTChild(currentAST, returnAST);
			}
			
			if ( 0 == inputState.guessing ) {
				paren_ends = true;
				first_arg = astFactory.dupTree(p_AST);
				has_rescue_clause = true;
			}
		}
		else if ((LA(1)==Token.EOF_TYPE || LA(1)==CONSTANT || LA(1)==DOT || LA(1)==LAMBDA ||
				LA(1)==EMPTY_ARRAY || LA(1)==SEMI || LA(1)==LINE_BREAK || LA(1)==IF_MODIFIER ||
				LA(1)==UNLESS_MODIFIER || LA(1)==WHILE_MODIFIER || LA(1)==UNTIL_MODIFIER || LA(1)==RESCUE_MODIFIER ||
				LA(1)==LCURLY_BLOCK || LA(1)==RCURLY || LA(1)==COMMA || LA(1)==REST_ARG_PREFIX ||
				LA(1)==ASSIGN || LA(1)==ASSIGN_WITH_NO_LEADING_SPACE || LA(1)==LPAREN_WITH_NO_LEADING_SPACE || LA(1)==LPAREN ||
				LA(1)==RPAREN || LA(1)==IDENTIFIER || LA(1)==FUNCTION || LA(1)==GLOBAL_VARIABLE ||
				LA(1)==LITERAL_do || LA(1)==LITERAL_end || LA(1)==BOR || LA(1)==LOGICAL_OR ||
				LA(1)==COLON_WITH_NO_FOLLOWING_SPACE || LA(1)==INSTANCE_VARIABLE || LA(1)==CLASS_VARIABLE || LA(1)==UNARY_PLUS_MINUS_METHOD_NAME ||
				LA(1)==LITERAL_and || LA(1)==LITERAL_or || LA(1)==LITERAL_not || LA(1)==QUESTION ||
				LA(1)==COLON || LA(1)==PLUS_ASSIGN || LA(1)==MINUS_ASSIGN || LA(1)==STAR_ASSIGN ||
				LA(1)==DIV_ASSIGN || LA(1)==MOD_ASSIGN || LA(1)==POWER_ASSIGN || LA(1)==BAND_ASSIGN ||
				LA(1)==BXOR_ASSIGN || LA(1)==BOR_ASSIGN || LA(1)==LEFT_SHIFT_ASSIGN || LA(1)==RIGHT_SHIFT_ASSIGN ||
				LA(1)==LOGICAL_AND_ASSIGN || LA(1)==LOGICAL_OR_ASSIGN || LA(1)==INCLUSIVE_RANGE || LA(1)==EXCLUSIVE_RANGE ||
				LA(1)==LOGICAL_AND || LA(1)==COMPARE || LA(1)==EQUAL || LA(1)==CASE_EQUAL ||
				LA(1)==NOT_EQUAL || LA(1)==REGEX_MATCH || LA(1)==REGEX_NOMATCH || LA(1)==LTT ||
				LA(1)==GT || LA(1)==LE || LA(1)==GE || LA(1)==BXOR ||
				LA(1)==BAND || LA(1)==LEFT_SHIFT || LA(1)==RIGHT_SHIFT || LA(1)==PLUS ||
				LA(1)==MINUS || LA(1)==STAR || LA(1)==DIV || LA(1)==MOD ||
				LA(1)==POWER || LA(1)==BNOT || LA(1)==NOT || LA(1)==LITERAL_return ||
				LA(1)==LITERAL_break || LA(1)==LITERAL_next || LA(1)==COLON2 || LA(1)==LBRACK_ARRAY_ACCESS ||
				LA(1)==RBRACK || LA(1)==EMPTY_ARRAY_ACCESS || LA(1)==UNARY_PLUS || LA(1)==UNARY_MINUS ||
				LA(1)==ASSOC || LA(1)==BLOCK_ARG_PREFIX || LA(1)==LITERAL_nil || LA(1)==LITERAL_true ||
				LA(1)==LITERAL_false || LA(1)==LITERAL___FILE__ || LA(1)==LITERAL___LINE__ || LA(1)==DOUBLE_QUOTE_STRING ||
				LA(1)==SINGLE_QUOTE_STRING || LA(1)==STRING_BEFORE_EXPRESSION_SUBSTITUTION || LA(1)==REGEX || LA(1)==REGEX_BEFORE_EXPRESSION_SUBSTITUTION ||
				LA(1)==COMMAND_OUTPUT || LA(1)==COMMAND_OUTPUT_BEFORE_EXPRESSION_SUBSTITUTION || LA(1)==W_ARRAY || LA(1)==INTEGER ||
				LA(1)==HEX || LA(1)==BINARY || LA(1)==OCTAL || LA(1)==FLOAT ||
				LA(1)==ASCII_VALUE || LA(1)==LITERAL_self || LA(1)==LITERAL_super || LA(1)==LEADING_COLON2 ||
				LA(1)==LITERAL_retry || LA(1)==LITERAL_yield || LA(1)==LITERAL_redo || LA(1)==LAMBDA_OPER ||
				LA(1)==LBRACK || LA(1)==LCURLY_HASH || LA(1)==LITERAL_rescue || LA(1)==LITERAL_else ||
				LA(1)==LITERAL_ensure || LA(1)==LITERAL_begin || LA(1)==LITERAL_if || LA(1)==LITERAL_elsif ||
				LA(1)==LITERAL_unless || LA(1)==LITERAL_case || LA(1)==LITERAL_for || LA(1)==LITERAL_in ||
				LA(1)==LITERAL_while || LA(1)==LITERAL_until || LA(1)==LITERAL_module || LA(1)==LITERAL_class ||
				LA(1)==LITERAL_def || LA(1)==211 || LA(1)==LITERAL_then || LA(1)==LITERAL_when ||
				LA(1)==DO_IN_CONDITION)) {
		}
		else {
			// The token after the primary is outside the set allowed to follow it.
			throw new antlr.NoViableAltException(LT(1), getFilename());
		}
		
		// Either kind of code block ends the call. A duplicate of the block list is kept in
		// block_arg for the new rewrite.
		if ((LA(1)==LCURLY_BLOCK || LA(1)==LITERAL_do)) {
			codeBlock();
			
			if ( 0 == inputState.guessing ) {
				m2_AST = returnAST;
				astFactory.addASTChild(currentAST, returnAST);
			}
			
			if ( 0 == inputState.guessing ) {
				command = true;
				block_arg = astFactory.dupList(m2_AST);
				has_rescue_clause = true;
			}
		}
		else if ((LA(1)==Token.EOF_TYPE || LA(1)==CONSTANT || LA(1)==DOT || LA(1)==LAMBDA ||
				LA(1)==EMPTY_ARRAY || LA(1)==SEMI || LA(1)==LINE_BREAK || LA(1)==IF_MODIFIER ||
				LA(1)==UNLESS_MODIFIER || LA(1)==WHILE_MODIFIER || LA(1)==UNTIL_MODIFIER || LA(1)==RESCUE_MODIFIER ||
				LA(1)==LCURLY_BLOCK || LA(1)==RCURLY || LA(1)==COMMA || LA(1)==REST_ARG_PREFIX ||
				LA(1)==ASSIGN || LA(1)==ASSIGN_WITH_NO_LEADING_SPACE || LA(1)==LPAREN_WITH_NO_LEADING_SPACE || LA(1)==LPAREN ||
				LA(1)==RPAREN || LA(1)==IDENTIFIER || LA(1)==FUNCTION || LA(1)==GLOBAL_VARIABLE ||
				LA(1)==LITERAL_do || LA(1)==LITERAL_end || LA(1)==BOR || LA(1)==LOGICAL_OR ||
				LA(1)==COLON_WITH_NO_FOLLOWING_SPACE || LA(1)==INSTANCE_VARIABLE || LA(1)==CLASS_VARIABLE || LA(1)==UNARY_PLUS_MINUS_METHOD_NAME ||
				LA(1)==LITERAL_and || LA(1)==LITERAL_or || LA(1)==LITERAL_not || LA(1)==QUESTION ||
				LA(1)==COLON || LA(1)==PLUS_ASSIGN || LA(1)==MINUS_ASSIGN || LA(1)==STAR_ASSIGN ||
				LA(1)==DIV_ASSIGN || LA(1)==MOD_ASSIGN || LA(1)==POWER_ASSIGN || LA(1)==BAND_ASSIGN ||
				LA(1)==BXOR_ASSIGN || LA(1)==BOR_ASSIGN || LA(1)==LEFT_SHIFT_ASSIGN || LA(1)==RIGHT_SHIFT_ASSIGN ||
				LA(1)==LOGICAL_AND_ASSIGN || LA(1)==LOGICAL_OR_ASSIGN || LA(1)==INCLUSIVE_RANGE || LA(1)==EXCLUSIVE_RANGE ||
				LA(1)==LOGICAL_AND || LA(1)==COMPARE || LA(1)==EQUAL || LA(1)==CASE_EQUAL ||
				LA(1)==NOT_EQUAL || LA(1)==REGEX_MATCH || LA(1)==REGEX_NOMATCH || LA(1)==LTT ||
				LA(1)==GT || LA(1)==LE || LA(1)==GE || LA(1)==BXOR ||
				LA(1)==BAND || LA(1)==LEFT_SHIFT || LA(1)==RIGHT_SHIFT || LA(1)==PLUS ||
				LA(1)==MINUS || LA(1)==STAR || LA(1)==DIV || LA(1)==MOD ||
				LA(1)==POWER || LA(1)==BNOT || LA(1)==NOT || LA(1)==LITERAL_return ||
				LA(1)==LITERAL_break || LA(1)==LITERAL_next || LA(1)==COLON2 || LA(1)==LBRACK_ARRAY_ACCESS ||
				LA(1)==RBRACK || LA(1)==EMPTY_ARRAY_ACCESS || LA(1)==UNARY_PLUS || LA(1)==UNARY_MINUS ||
				LA(1)==ASSOC || LA(1)==BLOCK_ARG_PREFIX || LA(1)==LITERAL_nil || LA(1)==LITERAL_true ||
				LA(1)==LITERAL_false || LA(1)==LITERAL___FILE__ || LA(1)==LITERAL___LINE__ || LA(1)==DOUBLE_QUOTE_STRING ||
				LA(1)==SINGLE_QUOTE_STRING || LA(1)==STRING_BEFORE_EXPRESSION_SUBSTITUTION || LA(1)==REGEX || LA(1)==REGEX_BEFORE_EXPRESSION_SUBSTITUTION ||
				LA(1)==COMMAND_OUTPUT || LA(1)==COMMAND_OUTPUT_BEFORE_EXPRESSION_SUBSTITUTION || LA(1)==W_ARRAY || LA(1)==INTEGER ||
				LA(1)==HEX || LA(1)==BINARY || LA(1)==OCTAL || LA(1)==FLOAT ||
				LA(1)==ASCII_VALUE || LA(1)==LITERAL_self || LA(1)==LITERAL_super || LA(1)==LEADING_COLON2 ||
				LA(1)==LITERAL_retry || LA(1)==LITERAL_yield || LA(1)==LITERAL_redo || LA(1)==LAMBDA_OPER ||
				LA(1)==LBRACK || LA(1)==LCURLY_HASH || LA(1)==LITERAL_rescue || LA(1)==LITERAL_else ||
				LA(1)==LITERAL_ensure || LA(1)==LITERAL_begin || LA(1)==LITERAL_if || LA(1)==LITERAL_elsif ||
				LA(1)==LITERAL_unless || LA(1)==LITERAL_case || LA(1)==LITERAL_for || LA(1)==LITERAL_in ||
				LA(1)==LITERAL_while || LA(1)==LITERAL_until || LA(1)==LITERAL_module || LA(1)==LITERAL_class ||
				LA(1)==LITERAL_def || LA(1)==211 || LA(1)==LITERAL_then || LA(1)==LITERAL_when ||
				LA(1)==DO_IN_CONDITION)) {
		}
		else {
			throw new antlr.NoViableAltException(LT(1), getFilename());
		}
		
		if ( 0 == inputState.guessing ) {
			methodCall_AST = currentAST.root;
			
			// Example: foo(1) sets paren_ends and foo { } sets command, so in both cases
			// can_be_command_ becomes 0. A bare foo followed by an operator keeps the value its
			// primary set.
			if (paren_ends || command || 
(non_command &&
 LA(1) == LBRACK_ARRAY_ACCESS)
) {
				can_be_command_ = 0;
				// For a first node of type 9 with the text new, the result is a NEW node. Its
				// children are the node after m1, then the argument copy, then the block copy.
				// addChild ignores null, so a missing argument list or block adds nothing.
				if (m1_AST.Type == 9 &&
m1_AST.ToString().Equals("new")
) {
					antlr.collections.AST new_name = m1_AST.getNextSibling();
					antlr.collections.AST new_node = 
						astFactory.make(new AST[] {astFactory.create(NEW,"new"), 
										 new_name});
					new_node.addChild(first_arg);
					new_node.addChild(block_arg);
					methodCall_AST = new_node;
				}
			}
			// For private, public or protected with node type 9, the text is stored in
			// current_modifier and m1 itself is returned with only the argument copy added. The
			// parenthesized argument and block children of the built tree are not part of the
			// result.
			if (m1_AST.Type == 9 &&
(m1_AST.ToString().Equals("private") ||
 m1_AST.ToString().Equals("public") ||
 m1_AST.ToString().Equals("protected"))
) {
				current_modifier = m1_AST.ToString();
				m1_AST.addChild(first_arg);
				methodCall_AST = m1_AST; 
			}
			else {
				if (m1_AST.Type == 9 &&
m1_AST.ToString().Equals("require")
) {
					// require and include with node type 9 each become a lone IMPORT node. Neither
					// the name's arguments nor its block are kept in it.
					methodCall_AST = 
						astFactory.make(new AST[] {astFactory.create(IMPORT,"require")});
				}
				else {
					if (m1_AST.Type == 9 &&
m1_AST.ToString().Equals("include")
) {
						methodCall_AST = 
							astFactory.make(new AST[] {astFactory.create(IMPORT,"include")});
					}
					
				}
				
			}
			// Installs whichever tree was chosen as the root and moves the child pointer to its
			// last child, the same bookkeeping as at the end of
			// methodInvocationArgumentWithoutParen.
			currentAST.root = methodCall_AST;
			
			if ( methodCall_AST!=null &&
				methodCall_AST.getFirstChild()!=null )
				currentAST.child = methodCall_AST.getFirstChild();
			else
				currentAST.child = methodCall_AST;
			currentAST.advanceChildToEnd();
		}
		methodCall_AST = currentAST.root;
		
		// unaryExpression reads this through returnAST and adds it as a child after any sign
		// nodes.
		returnAST = methodCall_AST;
		return has_rescue_clause;
	}
}
