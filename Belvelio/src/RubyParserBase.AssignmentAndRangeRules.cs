	/*
	 * Parses two precedence levels of expressions and builds their syntax trees with the antlr 2
	 * runtime: assignments (plain and compound) above ranges, and ranges above logical-or
	 * expressions. assignmentExpression calls rangeExpression for its left side. Then, for each
	 * assignment operator it meets, it makes that operator the new root over everything parsed so
	 * far and attaches a right side parsed by ternaryIfThenElseExpression. rangeExpression does
	 * the same with range operators between logicalOrExpression operands, but through the ASTPair
	 * helpers rather than direct addChild calls. Both methods hand their tree to the caller
	 * through the shared returnAST field.
	 */
	using IToken                 = antlr.IToken;
	using ASTPair                = antlr.ASTPair;
	using NoViableAltException   = antlr.NoViableAltException;
	using AST                    = antlr.collections.AST;

	public partial class RubyParserBase : antlr.LLkParser
	{
/// <summary>
/// Parses a range expression followed by zero or more assignment operators, each with a right-hand
/// side, and leaves the resulting tree in returnAST. While inputState.guessing is non-zero, during
/// an antlr syntactic-predicate trial, it only consumes tokens: it builds no tree, leaves isInExpr
/// alone, returns null, and skips the call to tellLexerWeHaveFinishedTernaryExpression. Any token
/// that cannot follow an operator raises NoViableAltException.
/// </summary>
public void assignmentExpression() //throws RecognitionException, TokenStreamException
	
{
	
	// returnAST is the field every rule uses to hand its tree to the caller. It is cleared here so
	// a stale value from an earlier rule cannot leak out if this rule builds nothing.
	returnAST = null;
	// The pair is taken from ASTPair.GetInstance and given back through PutInstance at the end. An
	// exception thrown in between skips the PutInstance call.
	ASTPair currentAST = ASTPair.GetInstance();
	AST assignmentExpression_AST = null;
	AST tmp_AST = null;
	// Each operator gets its own token and node variable. The tree does not use these nodes: the
	// root is made by a separate astFactory.create call on the same token. The one exception is
	// the no-space assignment, whose node is used directly.
	IToken  eq = null;
	AST eq_AST = null;
	IToken  eqNoSpace = null;
	AST eqNoSpace_AST = null;
	IToken  nls = null;
	AST nls_AST = null;
	IToken  play = null;
	AST play_AST = null;
	IToken  msub = null;
	AST msub_AST = null;
	IToken  mult = null;
	AST mult_AST = null;
	IToken  div = null;
	AST div_AST = null;
	IToken  mod = null;
	AST mod_AST = null;
	IToken  pow = null;
	AST pow_AST = null;
	IToken  band = null;
	AST band_AST = null;
	IToken  bxor = null;
	AST bxor_AST = null;
	IToken  bor = null;
	AST bor_AST = null;
	IToken  left = null;
	AST left_AST = null;
	IToken  right = null;
	AST right_AST = null;
	IToken  and = null;
	AST and_AST = null;
	IToken  or = null;
	AST or_AST = null;
	// Despite its name, this holds the whole tree built so far, starting with the left operand.
	// Each operator in the loop replaces it with a new root that has the old value as its first
	// child.
	AST ternaryIfThenElseExpression_AST = null;
	// Temporary that keeps the previous tree while a new operator node takes its place as root.
	AST saveAST_0;
	// Records that this call set isInExpr, so that only this call resets it at the end. A call
	// that sees no operator leaves isInExpr as it found it.
	bool dc = false;
	
		// The left operand is a full range expression. A range such as 1..2 therefore ends up as
		// one child of the assignment node.
		rangeExpression();
		// Both copies are guarded because returnAST is meaningless while guessing. In that case
		// the tree variables stay null.
		if (0 == inputState.guessing)
		{
			tmp_AST = returnAST;
		}
		if (0 == inputState.guessing)
		{
			ternaryIfThenElseExpression_AST = tmp_AST;
		}
		{ // ( ... )*
			// Each pass consumes one operator, an optional line break and one right-hand side. The
			// loop ends at the first token that is not an assignment operator.
			for (;;)
			{
				// The range test assumes the compound-assignment token types are numbered
				// contiguously from PLUS_ASSIGN to LOGICAL_OR_ASSIGN. When the token after the
				// operator is REST_ARG_PREFIX, the loop stops and leaves the operator unconsumed
				// for the caller.
				if ((LA(1) == ASSIGN || LA(1) == ASSIGN_WITH_NO_LEADING_SPACE || (LA(1) >= PLUS_ASSIGN && LA(1) <= LOGICAL_OR_ASSIGN)) && (REST_ARG_PREFIX != LA(2)))
				{
				{
					// isInExpr is set before the operator is matched, on every pass, and only
					// outside guessing.
					if (inputState.guessing == 0)
					{
						isInExpr = true;
						dc = true;
					}
					// Thirteen compound cases follow the two plain ones. A type inside the tested
					// range with no case of its own reaches the default at the bottom and throws.
					switch ( LA(1) )
					{
					case ASSIGN:
					{
						eq = LT(1);
						eq_AST = astFactory.create(eq);
						match(ASSIGN);
						{
						// This lookahead consumes at most one LINE_BREAK, and that line break
						// leaves no node in the tree. Every other allowed token is only checked
						// here and left for ternaryIfThenElseExpression to consume.
						switch ( LA(1) )
						{
						case LINE_BREAK:
						{
							nls = LT(1);
							nls_AST = astFactory.create(nls);
							match(LINE_BREAK);
							break;
						}
						// These numbered token types are the ones allowed to start a right-hand
						// side. The same list is repeated after every operator and in
						// rangeExpression, so a change to one copy must be made in all of them.
						case 40:
						case 63:
						case 75:
						case 95:
						case 96:
						case 98:
						case 99:
						case 102:
						case 107:
						case 108:
						case 109:
						case 110:
						case 152:
						case 153:
						case 154:
						case 155:
						case 156:
						case 160:
						case 161:
						case 162:
						case 165:
						case 166:
						case 167:
						case 168:
						case 169:
						case 170:
						case 171:
						case 172:
						case 175:
						case 176:
						case 177:
						case 178:
						case 179:
						case 180:
						case 181:
						case 182:
						case 183:
						case 184:
						case 185:
						case 186:
						case 187:
						case 188:
						case 189:
						case 190:
						case 191:
						case 192:
						case 193:
						case 194:
						case 198:
						case 199:
						case 201:
						case 202:
						case 203:
						case 205:
						case 206:
						case 207:
						case 208:
						case 209:
						case 211:
						{
							break;
						}
						default:
						{
							// Reached when the operator is followed by neither a line break nor an
							// allowed starting token, for example end of input.
							throw new NoViableAltException(LT(1), getFilename());
						}
						}
						}
						// Rotation example for a = 1: the tree so far is the node a. The new =
						// node becomes root with a as first child, giving (= a). The right side is
						// added below as the second child, giving (= a 1).
						if ( inputState.guessing==0 )
						{
							saveAST_0 = ternaryIfThenElseExpression_AST;
							ternaryIfThenElseExpression_AST = astFactory.create(eq);
							ternaryIfThenElseExpression_AST.addChild(saveAST_0);
						}
						break;
					}
					case ASSIGN_WITH_NO_LEADING_SPACE:
					{
						{
						// This form is matched as its own token type, yet the tree ends up with an
						// ordinary ASSIGN node. Later passes cannot tell the two apart by node
						// type.
						eqNoSpace = LT(1);
						eqNoSpace_AST = astFactory.create(eqNoSpace);
						match(ASSIGN_WITH_NO_LEADING_SPACE);
						if ( inputState.guessing==0 )
						{
							// The retype applies to eqNoSpace_AST. The node that enters the tree
							// below is that same node.
							eqNoSpace_AST.setType(ASSIGN);
						}
						}
						{
						// Same line-break and starting-token check as for ASSIGN.
						switch ( LA(1) )
						{
						case LINE_BREAK:
						{
							nls = LT(1);
							nls_AST = astFactory.create(nls);
							match(LINE_BREAK);
							break;
						}
						case 40:
						case 63:
						case 75:
						case 95:
						case 96:
						case 98:
						case 99:
						case 102:
						case 107:
						case 108:
						case 109:
						case 110:
						case 152:
						case 153:
						case 154:
						case 155:
						case 156:
						case 160:
						case 161:
						case 162:
						case 165:
						case 166:
						case 167:
						case 168:
						case 169:
						case 170:
						case 171:
						case 172:
						case 175:
						case 176:
						case 177:
						case 178:
						case 179:
						case 180:
						case 181:
						case 182:
						case 183:
						case 184:
						case 185:
						case 186:
						case 187:
						case 188:
						case 189:
						case 190:
						case 191:
						case 192:
						case 193:
						case 194:
						case 198:
						case 199:
						case 201:
						case 202:
						case 203:
						case 205:
						case 206:
						case 207:
						case 208:
						case 209:
						case 211:
						{
							break;
						}
						default:
						{
							throw new NoViableAltException(LT(1), getFilename());
						}
						}
						}
						if ( inputState.guessing==0 )
						{
							// Unlike the other cases, the root here is the matched node itself, so
							// the retype made above is the type the tree sees.
							saveAST_0 = ternaryIfThenElseExpression_AST;
							ternaryIfThenElseExpression_AST = eqNoSpace_AST;
							ternaryIfThenElseExpression_AST.addChild(saveAST_0);
						}
						break;
					}
					// From here on, every compound operator repeats the ASSIGN steps with its own
					// token. The root node keeps the compound token type, such as PLUS_ASSIGN, so
					// later passes can tell x += 1 from x = 1.
					case PLUS_ASSIGN:
					{
						play = LT(1);
						play_AST = astFactory.create(play);
						match(PLUS_ASSIGN);
						{
						switch ( LA(1) )
						{
						case LINE_BREAK:
						{
							nls = LT(1);
							nls_AST = astFactory.create(nls);
							match(LINE_BREAK);
							break;
						}
						case 40:
						case 63:
						case 75:
						case 95:
						case 96:
						case 98:
						case 99:
						case 102:
						case 107:
						case 108:
						case 109:
						case 110:
						case 152:
						case 153:
						case 154:
						case 155:
						case 156:
						case 160:
						case 161:
						case 162:
						case 165:
						case 166:
						case 167:
						case 168:
						case 169:
						case 170:
						case 171:
						case 172:
						case 175:
						case 176:
						case 177:
						case 178:
						case 179:
						case 180:
						case 181:
						case 182:
						case 183:
						case 184:
						case 185:
						case 186:
						case 187:
						case 188:
						case 189:
						case 190:
						case 191:
						case 192:
						case 193:
						case 194:
						case 198:
						case 199:
						case 201:
						case 202:
						case 203:
						case 205:
						case 206:
						case 207:
						case 208:
						case 209:
						case 211:
						{
							break;
						}
						default:
						{
							throw new NoViableAltException(LT(1), getFilename());
						}
						}
						}
						if ( inputState.guessing==0 )
						{
							// Gives (+= x 1) for x += 1 once the right side is attached.
							saveAST_0 = ternaryIfThenElseExpression_AST;
							ternaryIfThenElseExpression_AST = astFactory.create(play);
							ternaryIfThenElseExpression_AST.addChild(saveAST_0);
						}
						break;
					}
					// MINUS_ASSIGN: same steps as PLUS_ASSIGN.
					case MINUS_ASSIGN:
					{
						msub = LT(1);
						msub_AST = astFactory.create(msub);
						match(MINUS_ASSIGN);
						{
						switch ( LA(1) )
						{
						case LINE_BREAK:
						{
							nls = LT(1);
							nls_AST = astFactory.create(nls);
							match(LINE_BREAK);
							break;
						}
						case 40:
						case 63:
						case 75:
						case 95:
						case 96:
						case 98:
						case 99:
						case 102:
						case 107:
						case 108:
						case 109:
						case 110:
						case 152:
						case 153:
						case 154:
						case 155:
						case 156:
						case 160:
						case 161:
						case 162:
						case 165:
						case 166:
						case 167:
						case 168:
						case 169:
						case 170:
						case 171:
						case 172:
						case 175:
						case 176:
						case 177:
						case 178:
						case 179:
						case 180:
						case 181:
						case 182:
						case 183:
						case 184:
						case 185:
						case 186:
						case 187:
						case 188:
						case 189:
						case 190:
						case 191:
						case 192:
						case 193:
						case 194:
						case 198:
						case 199:
						case 201:
						case 202:
						case 203:
						case 205:
						case 206:
						case 207:
						case 208:
						case 209:
						case 211:
						{
							break;
						}
						default:
						{
							throw new NoViableAltException(LT(1), getFilename());
						}
						}
						}
						if ( inputState.guessing==0 )
						{
							saveAST_0 = ternaryIfThenElseExpression_AST;
							ternaryIfThenElseExpression_AST = astFactory.create(msub);
							ternaryIfThenElseExpression_AST.addChild(saveAST_0);
						}
						break;
					}
					// STAR_ASSIGN: same steps as PLUS_ASSIGN.
					case STAR_ASSIGN:
					{
						mult = LT(1);
						mult_AST = astFactory.create(mult);
						match(STAR_ASSIGN);
						{
						switch ( LA(1) )
						{
						case LINE_BREAK:
						{
							nls = LT(1);
							nls_AST = astFactory.create(nls);
							match(LINE_BREAK);
							break;
						}
						case 40:
						case 63:
						case 75:
						case 95:
						case 96:
						case 98:
						case 99:
						case 102:
						case 107:
						case 108:
						case 109:
						case 110:
						case 152:
						case 153:
						case 154:
						case 155:
						case 156:
						case 160:
						case 161:
						case 162:
						case 165:
						case 166:
						case 167:
						case 168:
						case 169:
						case 170:
						case 171:
						case 172:
						case 175:
						case 176:
						case 177:
						case 178:
						case 179:
						case 180:
						case 181:
						case 182:
						case 183:
						case 184:
						case 185:
						case 186:
						case 187:
						case 188:
						case 189:
						case 190:
						case 191:
						case 192:
						case 193:
						case 194:
						case 198:
						case 199:
						case 201:
						case 202:
						case 203:
						case 205:
						case 206:
						case 207:
						case 208:
						case 209:
						case 211:
						{
							break;
						}
						default:
						{
							throw new NoViableAltException(LT(1), getFilename());
						}
						}
						}
						if ( inputState.guessing==0 )
						{
							saveAST_0 = ternaryIfThenElseExpression_AST;
							ternaryIfThenElseExpression_AST = astFactory.create(mult);
							ternaryIfThenElseExpression_AST.addChild(saveAST_0);
						}
						break;
					}
					// DIV_ASSIGN: same steps as PLUS_ASSIGN.
					case DIV_ASSIGN:
					{
						div = LT(1);
						div_AST = astFactory.create(div);
						match(DIV_ASSIGN);
						{
						switch ( LA(1) )
						{
						case LINE_BREAK:
						{
							nls = LT(1);
							nls_AST = astFactory.create(nls);
							match(LINE_BREAK);
							break;
						}
						case 40:
						case 63:
						case 75:
						case 95:
						case 96:
						case 98:
						case 99:
						case 102:
						case 107:
						case 108:
						case 109:
						case 110:
						case 152:
						case 153:
						case 154:
						case 155:
						case 156:
						case 160:
						case 161:
						case 162:
						case 165:
						case 166:
						case 167:
						case 168:
						case 169:
						case 170:
						case 171:
						case 172:
						case 175:
						case 176:
						case 177:
						case 178:
						case 179:
						case 180:
						case 181:
						case 182:
						case 183:
						case 184:
						case 185:
						case 186:
						case 187:
						case 188:
						case 189:
						case 190:
						case 191:
						case 192:
						case 193:
						case 194:
						case 198:
						case 199:
						case 201:
						case 202:
						case 203:
						case 205:
						case 206:
						case 207:
						case 208:
						case 209:
						case 211:
						{
							break;
						}
						default:
						{
							throw new NoViableAltException(LT(1), getFilename());
						}
						}
						}
						if ( inputState.guessing==0 )
						{
							saveAST_0 = ternaryIfThenElseExpression_AST;
							ternaryIfThenElseExpression_AST = astFactory.create(div);
							ternaryIfThenElseExpression_AST.addChild(saveAST_0);
						}
						break;
					}
					// MOD_ASSIGN: same steps as PLUS_ASSIGN.
					case MOD_ASSIGN:
					{
						mod = LT(1);
						mod_AST = astFactory.create(mod);
						match(MOD_ASSIGN);
						{
						switch ( LA(1) )
						{
						case LINE_BREAK:
						{
							nls = LT(1);
							nls_AST = astFactory.create(nls);
							match(LINE_BREAK);
							break;
						}
						case 40:
						case 63:
						case 75:
						case 95:
						case 96:
						case 98:
						case 99:
						case 102:
						case 107:
						case 108:
						case 109:
						case 110:
						case 152:
						case 153:
						case 154:
						case 155:
						case 156:
						case 160:
						case 161:
						case 162:
						case 165:
						case 166:
						case 167:
						case 168:
						case 169:
						case 170:
						case 171:
						case 172:
						case 175:
						case 176:
						case 177:
						case 178:
						case 179:
						case 180:
						case 181:
						case 182:
						case 183:
						case 184:
						case 185:
						case 186:
						case 187:
						case 188:
						case 189:
						case 190:
						case 191:
						case 192:
						case 193:
						case 194:
						case 198:
						case 199:
						case 201:
						case 202:
						case 203:
						case 205:
						case 206:
						case 207:
						case 208:
						case 209:
						case 211:
						{
							break;
						}
						default:
						{
							throw new NoViableAltException(LT(1), getFilename());
						}
						}
						}
						if ( inputState.guessing==0 )
						{
							saveAST_0 = ternaryIfThenElseExpression_AST;
							ternaryIfThenElseExpression_AST = astFactory.create(mod);
							ternaryIfThenElseExpression_AST.addChild(saveAST_0);
						}
						break;
					}
					// POWER_ASSIGN: same steps as PLUS_ASSIGN.
					case POWER_ASSIGN:
					{
						pow = LT(1);
						pow_AST = astFactory.create(pow);
						match(POWER_ASSIGN);
						{
						switch ( LA(1) )
						{
						case LINE_BREAK:
						{
							nls = LT(1);
							nls_AST = astFactory.create(nls);
							match(LINE_BREAK);
							break;
						}
						case 40:
						case 63:
						case 75:
						case 95:
						case 96:
						case 98:
						case 99:
						case 102:
						case 107:
						case 108:
						case 109:
						case 110:
						case 152:
						case 153:
						case 154:
						case 155:
						case 156:
						case 160:
						case 161:
						case 162:
						case 165:
						case 166:
						case 167:
						case 168:
						case 169:
						case 170:
						case 171:
						case 172:
						case 175:
						case 176:
						case 177:
						case 178:
						case 179:
						case 180:
						case 181:
						case 182:
						case 183:
						case 184:
						case 185:
						case 186:
						case 187:
						case 188:
						case 189:
						case 190:
						case 191:
						case 192:
						case 193:
						case 194:
						case 198:
						case 199:
						case 201:
						case 202:
						case 203:
						case 205:
						case 206:
						case 207:
						case 208:
						case 209:
						case 211:
						{
							break;
						}
						default:
						{
							throw new NoViableAltException(LT(1), getFilename());
						}
						}
						}
						if ( inputState.guessing==0 )
						{
							saveAST_0 = ternaryIfThenElseExpression_AST;
							ternaryIfThenElseExpression_AST = astFactory.create(pow);
							ternaryIfThenElseExpression_AST.addChild(saveAST_0);
						}
						break;
					}
					// The three bitwise compound operators below follow the same steps as
					// PLUS_ASSIGN.
					case BAND_ASSIGN:
					{
						band = LT(1);
						band_AST = astFactory.create(band);
						match(BAND_ASSIGN);
						{
						switch ( LA(1) )
						{
						case LINE_BREAK:
						{
							nls = LT(1);
							nls_AST = astFactory.create(nls);
							match(LINE_BREAK);
							break;
						}
						case 40:
						case 63:
						case 75:
						case 95:
						case 96:
						case 98:
						case 99:
						case 102:
						case 107:
						case 108:
						case 109:
						case 110:
						case 152:
						case 153:
						case 154:
						case 155:
						case 156:
						case 160:
						case 161:
						case 162:
						case 165:
						case 166:
						case 167:
						case 168:
						case 169:
						case 170:
						case 171:
						case 172:
						case 175:
						case 176:
						case 177:
						case 178:
						case 179:
						case 180:
						case 181:
						case 182:
						case 183:
						case 184:
						case 185:
						case 186:
						case 187:
						case 188:
						case 189:
						case 190:
						case 191:
						case 192:
						case 193:
						case 194:
						case 198:
						case 199:
						case 201:
						case 202:
						case 203:
						case 205:
						case 206:
						case 207:
						case 208:
						case 209:
						case 211:
						{
							break;
						}
						default:
						{
							throw new NoViableAltException(LT(1), getFilename());
						}
						}
						}
						if ( inputState.guessing==0 )
						{
							saveAST_0 = ternaryIfThenElseExpression_AST;
							ternaryIfThenElseExpression_AST = astFactory.create(band);
							ternaryIfThenElseExpression_AST.addChild(saveAST_0);
						}
						break;
					}
					case BXOR_ASSIGN:
					{
						bxor = LT(1);
						bxor_AST = astFactory.create(bxor);
						match(BXOR_ASSIGN);
						{
						switch ( LA(1) )
						{
						case LINE_BREAK:
						{
							nls = LT(1);
							nls_AST = astFactory.create(nls);
							match(LINE_BREAK);
							break;
						}
						case 40:
						case 63:
						case 75:
						case 95:
						case 96:
						case 98:
						case 99:
						case 102:
						case 107:
						case 108:
						case 109:
						case 110:
						case 152:
						case 153:
						case 154:
						case 155:
						case 156:
						case 160:
						case 161:
						case 162:
						case 165:
						case 166:
						case 167:
						case 168:
						case 169:
						case 170:
						case 171:
						case 172:
						case 175:
						case 176:
						case 177:
						case 178:
						case 179:
						case 180:
						case 181:
						case 182:
						case 183:
						case 184:
						case 185:
						case 186:
						case 187:
						case 188:
						case 189:
						case 190:
						case 191:
						case 192:
						case 193:
						case 194:
						case 198:
						case 199:
						case 201:
						case 202:
						case 203:
						case 205:
						case 206:
						case 207:
						case 208:
						case 209:
						case 211:
						{
							break;
						}
						default:
						{
							throw new NoViableAltException(LT(1), getFilename());
						}
						}
						}
						if ( inputState.guessing==0 )
						{
							saveAST_0 = ternaryIfThenElseExpression_AST;
							ternaryIfThenElseExpression_AST = astFactory.create(bxor);
							ternaryIfThenElseExpression_AST.addChild(saveAST_0);
						}
						break;
					}
					case BOR_ASSIGN:
					{
						bor = LT(1);
						bor_AST = astFactory.create(bor);
						match(BOR_ASSIGN);
						{
						switch ( LA(1) )
						{
						case LINE_BREAK:
						{
							nls = LT(1);
							nls_AST = astFactory.create(nls);
							match(LINE_BREAK);
							break;
						}
						case 40:
						case 63:
						case 75:
						case 95:
						case 96:
						case 98:
						case 99:
						case 102:
						case 107:
						case 108:
						case 109:
						case 110:
						case 152:
						case 153:
						case 154:
						case 155:
						case 156:
						case 160:
						case 161:
						case 162:
						case 165:
						case 166:
						case 167:
						case 168:
						case 169:
						case 170:
						case 171:
						case 172:
						case 175:
						case 176:
						case 177:
						case 178:
						case 179:
						case 180:
						case 181:
						case 182:
						case 183:
						case 184:
						case 185:
						case 186:
						case 187:
						case 188:
						case 189:
						case 190:
						case 191:
						case 192:
						case 193:
						case 194:
						case 198:
						case 199:
						case 201:
						case 202:
						case 203:
						case 205:
						case 206:
						case 207:
						case 208:
						case 209:
						case 211:
						{
							break;
						}
						default:
						{
							throw new NoViableAltException(LT(1), getFilename());
						}
						}
						}
						if ( inputState.guessing==0 )
						{
							saveAST_0 = ternaryIfThenElseExpression_AST;
							ternaryIfThenElseExpression_AST = astFactory.create(bor);
							ternaryIfThenElseExpression_AST.addChild(saveAST_0);
						}
						break;
					}
					// The two shift compound operators follow the same pattern.
					case LEFT_SHIFT_ASSIGN:
					{
						left = LT(1);
						left_AST = astFactory.create(left);
						match(LEFT_SHIFT_ASSIGN);
						{
						switch ( LA(1) )
						{
						case LINE_BREAK:
						{
							nls = LT(1);
							nls_AST = astFactory.create(nls);
							match(LINE_BREAK);
							break;
						}
						case 40:
						case 63:
						case 75:
						case 95:
						case 96:
						case 98:
						case 99:
						case 102:
						case 107:
						case 108:
						case 109:
						case 110:
						case 152:
						case 153:
						case 154:
						case 155:
						case 156:
						case 160:
						case 161:
						case 162:
						case 165:
						case 166:
						case 167:
						case 168:
						case 169:
						case 170:
						case 171:
						case 172:
						case 175:
						case 176:
						case 177:
						case 178:
						case 179:
						case 180:
						case 181:
						case 182:
						case 183:
						case 184:
						case 185:
						case 186:
						case 187:
						case 188:
						case 189:
						case 190:
						case 191:
						case 192:
						case 193:
						case 194:
						case 198:
						case 199:
						case 201:
						case 202:
						case 203:
						case 205:
						case 206:
						case 207:
						case 208:
						case 209:
						case 211:
						{
							break;
						}
						default:
						{
							throw new NoViableAltException(LT(1), getFilename());
						}
						}
						}
						if ( inputState.guessing==0 )
						{
							saveAST_0 = ternaryIfThenElseExpression_AST;
							ternaryIfThenElseExpression_AST = astFactory.create(left);
							ternaryIfThenElseExpression_AST.addChild(saveAST_0);
						}
						break;
					}
					case RIGHT_SHIFT_ASSIGN:
					{
						right = LT(1);
						right_AST = astFactory.create(right);
						match(RIGHT_SHIFT_ASSIGN);
						{
						switch ( LA(1) )
						{
						case LINE_BREAK:
						{
							nls = LT(1);
							nls_AST = astFactory.create(nls);
							match(LINE_BREAK);
							break;
						}
						case 40:
						case 63:
						case 75:
						case 95:
						case 96:
						case 98:
						case 99:
						case 102:
						case 107:
						case 108:
						case 109:
						case 110:
						case 152:
						case 153:
						case 154:
						case 155:
						case 156:
						case 160:
						case 161:
						case 162:
						case 165:
						case 166:
						case 167:
						case 168:
						case 169:
						case 170:
						case 171:
						case 172:
						case 175:
						case 176:
						case 177:
						case 178:
						case 179:
						case 180:
						case 181:
						case 182:
						case 183:
						case 184:
						case 185:
						case 186:
						case 187:
						case 188:
						case 189:
						case 190:
						case 191:
						case 192:
						case 193:
						case 194:
						case 198:
						case 199:
						case 201:
						case 202:
						case 203:
						case 205:
						case 206:
						case 207:
						case 208:
						case 209:
						case 211:
						{
							break;
						}
						default:
						{
							throw new NoViableAltException(LT(1), getFilename());
						}
						}
						}
						if ( inputState.guessing==0 )
						{
							saveAST_0 = ternaryIfThenElseExpression_AST;
							ternaryIfThenElseExpression_AST = astFactory.create(right);
							ternaryIfThenElseExpression_AST.addChild(saveAST_0);
						}
						break;
					}
					// The logical compound operators build the same two-child shape. Nothing in
					// this method treats their short-circuit meaning differently.
					case LOGICAL_AND_ASSIGN:
					{
						and = LT(1);
						and_AST = astFactory.create(and);
						match(LOGICAL_AND_ASSIGN);
						{
						switch ( LA(1) )
						{
						case LINE_BREAK:
						{
							nls = LT(1);
							nls_AST = astFactory.create(nls);
							match(LINE_BREAK);
							break;
						}
						case 40:
						case 63:
						case 75:
						case 95:
						case 96:
						case 98:
						case 99:
						case 102:
						case 107:
						case 108:
						case 109:
						case 110:
						case 152:
						case 153:
						case 154:
						case 155:
						case 156:
						case 160:
						case 161:
						case 162:
						case 165:
						case 166:
						case 167:
						case 168:
						case 169:
						case 170:
						case 171:
						case 172:
						case 175:
						case 176:
						case 177:
						case 178:
						case 179:
						case 180:
						case 181:
						case 182:
						case 183:
						case 184:
						case 185:
						case 186:
						case 187:
						case 188:
						case 189:
						case 190:
						case 191:
						case 192:
						case 193:
						case 194:
						case 198:
						case 199:
						case 201:
						case 202:
						case 203:
						case 205:
						case 206:
						case 207:
						case 208:
						case 209:
						case 211:
						{
							break;
						}
						default:
						{
							throw new NoViableAltException(LT(1), getFilename());
						}
						}
						}
						if ( inputState.guessing==0 )
						{
							saveAST_0 = ternaryIfThenElseExpression_AST;
							ternaryIfThenElseExpression_AST = astFactory.create(and);
							ternaryIfThenElseExpression_AST.addChild(saveAST_0);
						}
						break;
					}
					case LOGICAL_OR_ASSIGN:
					{
						or = LT(1);
						or_AST = astFactory.create(or);
						match(LOGICAL_OR_ASSIGN);
						{
						switch ( LA(1) )
						{
						case LINE_BREAK:
						{
							nls = LT(1);
							nls_AST = astFactory.create(nls);
							match(LINE_BREAK);
							break;
						}
						case 40:
						case 63:
						case 75:
						case 95:
						case 96:
						case 98:
						case 99:
						case 102:
						case 107:
						case 108:
						case 109:
						case 110:
						case 152:
						case 153:
						case 154:
						case 155:
						case 156:
						case 160:
						case 161:
						case 162:
						case 165:
						case 166:
						case 167:
						case 168:
						case 169:
						case 170:
						case 171:
						case 172:
						case 175:
						case 176:
						case 177:
						case 178:
						case 179:
						case 180:
						case 181:
						case 182:
						case 183:
						case 184:
						case 185:
						case 186:
						case 187:
						case 188:
						case 189:
						case 190:
						case 191:
						case 192:
						case 193:
						case 194:
						case 198:
						case 199:
						case 201:
						case 202:
						case 203:
						case 205:
						case 206:
						case 207:
						case 208:
						case 209:
						case 211:
						{
							break;
						}
						default:
						{
							throw new NoViableAltException(LT(1), getFilename());
						}
						}
						}
						if ( inputState.guessing==0 )
						{
							saveAST_0 = ternaryIfThenElseExpression_AST;
							ternaryIfThenElseExpression_AST = astFactory.create(or);
							ternaryIfThenElseExpression_AST.addChild(saveAST_0);
						}
						break;
					}
					// Reached only by a token type that passed the loop's range test but has no
					// case above.
					default:
					{
						throw new NoViableAltException(LT(1), getFilename());
					}
					}
					}
					// The right side is parsed one precedence level differently from the left
					// side: by ternaryIfThenElseExpression, not by rangeExpression.
					ternaryIfThenElseExpression();
					if ( inputState.guessing==0 )
					{
						
						// The right side becomes the second child. If the tokens were a = b = c
						// and ternaryIfThenElseExpression stopped before each =, two passes would
						// give (= (= a b) c), with the earlier assignment nested as the first
						// child.
						tmp_AST = returnAST;
						ternaryIfThenElseExpression_AST.addChild(tmp_AST);
						// Called once per operator, after its right side is attached, and only
						// outside guessing.
						tellLexerWeHaveFinishedTernaryExpression();
						
					}
				}
				else
				{
					// No further operator, or the token after it is REST_ARG_PREFIX. The tree
					// built so far is the result.
					break;
				}
				
			}
		}    // ( ... )*
		if ( inputState.guessing==0 )
		{
			assignmentExpression_AST = currentAST.root;
			// The manually built tree, not currentAST.root, is the value that is returned.
			assignmentExpression_AST = ternaryIfThenElseExpression_AST;
			
			
			// This reset runs only on normal completion. An exception from inside the loop leaves
			// isInExpr true.
			if( dc )
			{
			isInExpr = false;
			}
			
			// Puts currentAST into the same root-and-last-child state that addASTChild-based rules
			// leave behind. For (= a 1), the child cursor starts at a and advanceChildToEnd moves
			// it to 1.
			currentAST.root = assignmentExpression_AST;
			if ( (null != assignmentExpression_AST) && (null != assignmentExpression_AST.getFirstChild()) )
				currentAST.child = assignmentExpression_AST.getFirstChild();
			else
				currentAST.child = assignmentExpression_AST;
			currentAST.advanceChildToEnd();
		}
	// Null while guessing, because assignmentExpression_AST is set only in the block above.
	returnAST = assignmentExpression_AST;
	ASTPair.PutInstance(currentAST);
}

/// <summary>
/// Parses logical-or operands joined by inclusive or exclusive range operators and leaves the
/// left-nested tree in returnAST. For example, 1..2...3 gives (... (.. 1 2) 3). Each operator may
/// be followed by one line break before the next operand.
/// </summary>
public void rangeExpression() //throws RecognitionException, TokenStreamException
	
{
	
	// Cleared for the same reason as in assignmentExpression: callers read returnAST after this
	// call.
	returnAST = null;
	// Here the tree is built through currentAST with addASTChild and makeASTRoot, rather than
	// through a separate tree variable.
	ASTPair currentAST = ASTPair.GetInstance();
	AST rangeExpression_AST = null;
	AST tmp_AST = null;
	
		// With no range operator following, the result is simply this operand's tree.
		logicalOrExpression();
		if (inputState.guessing == 0)
		{
			// Guarded because returnAST from the operand call carries no tree while guessing.
			astFactory.addASTChild(currentAST, returnAST);
		}
		{ // ( ... )*
			for (;;)
			{
				// Both range token types share one loop, so they can be mixed and chained in any
				// order.
				if ((LA(1) == INCLUSIVE_RANGE || LA(1) == EXCLUSIVE_RANGE))
				{
					switch ( LA(1) )
					{
					case INCLUSIVE_RANGE:
					{
						// Unlike the operand calls, this node creation and re-rooting run even
						// while guessing.
						tmp_AST = null;
						tmp_AST = astFactory.create(LT(1));
						// makeASTRoot puts the new range node above the current root. With 1
						// parsed, the tree becomes (.. 1), and the next operand is then added as
						// its second child.
						astFactory.makeASTRoot(currentAST, tmp_AST);
						// The node is made from LT(1) before match consumes that token. A failed
						// match throws after the tree has already been re-rooted.
						match(INCLUSIVE_RANGE);
						{
						// Only checks that a valid operand start follows. Unlike
						// assignmentExpression, the LINE_BREAK case here is matched without
						// creating any node.
						switch ( LA(1) )
						{
						case 40:
						case 63:
						case 75:
						case 95:
						case 96:
						case 98:
						case 99:
						case 102:
						case 107:
						case 108:
						case 109:
						case 110:
						case 152:
						case 153:
						case 154:
						case 155:
						case 156:
						case 160:
						case 161:
						case 162:
						case 165:
						case 166:
						case 167:
						case 168:
						case 169:
						case 170:
						case 171:
						case 172:
						case 175:
						case 176:
						case 177:
						case 178:
						case 179:
						case 180:
						case 181:
						case 182:
						case 183:
						case 184:
						case 185:
						case 186:
						case 187:
						case 188:
						case 189:
						case 190:
						case 191:
						case 192:
						case 193:
						case 194:
						case 198:
						case 199:
						case 201:
						case 202:
						case 203:
						case 205:
						case 206:
						case 207:
						case 208:
						case 209:
						case 211:
						{
							break;
						}
						// Only one line break is consumed. A second one falls through to
						// logicalOrExpression, which must handle it or fail.
						case LINE_BREAK:
						{
							match(LINE_BREAK);
							break;
						}
						// Reached for a range operator followed by neither an allowed starting
						// token nor a line break.
						default:
						{
							throw new NoViableAltException(LT(1), getFilename());
						}
						}
						}
						break;
					}
					// Same steps as the inclusive case. The two differ in the tree only by the
					// root node's token type.
					case EXCLUSIVE_RANGE:
					{
						tmp_AST = null;
						tmp_AST = astFactory.create(LT(1));
						astFactory.makeASTRoot(currentAST, tmp_AST);
						match(EXCLUSIVE_RANGE);
						{
						switch ( LA(1) )
						{
						case 40:
						case 63:
						case 75:
						case 95:
						case 96:
						case 98:
						case 99:
						case 102:
						case 107:
						case 108:
						case 109:
						case 110:
						case 152:
						case 153:
						case 154:
						case 155:
						case 156:
						case 160:
						case 161:
						case 162:
						case 165:
						case 166:
						case 167:
						case 168:
						case 169:
						case 170:
						case 171:
						case 172:
						case 175:
						case 176:
						case 177:
						case 178:
						case 179:
						case 180:
						case 181:
						case 182:
						case 183:
						case 184:
						case 185:
						case 186:
						case 187:
						case 188:
						case 189:
						case 190:
						case 191:
						case 192:
						case 193:
						case 194:
						case 198:
						case 199:
						case 201:
						case 202:
						case 203:
						case 205:
						case 206:
						case 207:
						case 208:
						case 209:
						case 211:
						{
							break;
						}
						case LINE_BREAK:
						{
							match(LINE_BREAK);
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
					default:
					{
						throw new NoViableAltException(LT(1), getFilename());
					}
					}
					// Each right operand is a full logical-or expression, so a..b || c groups the
					// || expression under the range node.
					logicalOrExpression();
					if (inputState.guessing == 0)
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
		// Read outside any guessing check, so during a guess this may still hold range nodes
		// created above.
		rangeExpression_AST = currentAST.root;
	returnAST = rangeExpression_AST;
	// Returns the pooled pair. It is skipped if any match or operand call above throws.
	ASTPair.PutInstance(currentAST);
}
	}
