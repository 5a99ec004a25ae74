/*
 * Parses four PL/SQL grammar rules into ANTLR 2 syntax trees: a KEEP (DENSE_RANK FIRST|LAST ORDER
 * BY ...) clause, a link name, a datatype and a dotted type name. Each rule reads ahead with
 * LA(1), consumes tokens with match and builds its subtree through astFactory into a pooled
 * ASTPair. It then leaves the result in the shared returnAST field, which the caller must read
 * right after the call, before another rule overwrites it. Subtrees returned by called rules are
 * attached only while inputState.guessing is zero, so trial parses for syntactic predicates add
 * nothing to the tree. On a recognition error, each rule reports the error and skips to its own
 * follow token set, but while guessing it rethrows.
 */
namespace GARVILIO.CSharp.Parse.PLSQL
{
    public partial class PLSQL_DMLParser : antlr.LLkParser
    {
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void keep_clause() {
			// The body runs only when IsActive returns true for this number; otherwise returnAST
			// is not reset and keeps whatever the previous rule left there.
			if (RuntimeGuard.Checks.IsActive(6636)) {
			returnAST = null;
			antlr.ASTPair currentAST = antlr.ASTPair.GetInstance();
			LinePragmaCommonAST keep_clause_AST = null;
			try {      // for error handling
				LinePragmaCommonAST tmp12_AST = null;
				tmp12_AST = (LinePragmaCommonAST)astFactory.create(LT(1));
				// KEEP becomes the root and every later node is added as its child, so "KEEP
				// (DENSE_RANK FIRST ORDER BY sal)" yields KEEP over (, DENSE_RANK, FIRST, the
				// order_by_clause tree and ).
				astFactory.makeASTRoot(currentAST, tmp12_AST);
				match(LITERAL_keep);
				LinePragmaCommonAST tmp13_AST = null;
				tmp13_AST = (LinePragmaCommonAST)astFactory.create(LT(1));
				astFactory.addASTChild(currentAST, tmp13_AST);
				match(LPAREN);
				LinePragmaCommonAST tmp14_AST = null;
				tmp14_AST = (LinePragmaCommonAST)astFactory.create(LT(1));
				astFactory.addASTChild(currentAST, tmp14_AST);
				match(LITERAL_dense_rank);
				// Exactly one of FIRST or LAST must follow DENSE_RANK; any other token throws, and
				// the catch below handles it.
				switch ( LA(1) ) {
				case FIRST:
				{
					LinePragmaCommonAST tmp15_AST = null;
					tmp15_AST = (LinePragmaCommonAST)astFactory.create(LT(1));
					astFactory.addASTChild(currentAST, tmp15_AST);
					match(FIRST);
					break;
				}
				case LAST:
				{
					LinePragmaCommonAST tmp16_AST = null;
					tmp16_AST = (LinePragmaCommonAST)astFactory.create(LT(1));
					astFactory.addASTChild(currentAST, tmp16_AST);
					match(LAST);
					break;
				}
				default:
				{
					throw new antlr.NoViableAltException(LT(1), getFilename());
				}
				}
				order_by_clause();
				// order_by_clause leaves its tree in returnAST, and it is attached only outside
				// guessing.
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(currentAST, returnAST);
				}
				LinePragmaCommonAST tmp17_AST = null;
				tmp17_AST = (LinePragmaCommonAST)astFactory.create(LT(1));
				astFactory.addASTChild(currentAST, tmp17_AST);
				match(RPAREN);
				// The over_clause is optional: token 243 starts it, while each listed token ends
				// the rule without it, and anything else is an error.
				switch ( LA(1) ) {
				case 243:
				{
					over_clause();
					if (0 == inputState.guessing)
					{
						astFactory.addASTChild(currentAST, returnAST);
					}
					break;
				}
				case 1:
				case 7:
				case WITH:
				case 11:
				case LPAREN:
				case RPAREN:
				case 14:
				case 19:
				case 20:
				case 21:
				case TO:
				case 26:
				case 27:
				case 29:
				case 30:
				case 31:
				case 34:
				case 35:
				case DOT:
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
				case 60:
				case 66:
				case 68:
				case 69:
				case 71:
				case 74:
				case 76:
				case 77:
				case LITERAL_having:
				case 83:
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
				case DAY:
				case SECOND:
				case YEAR:
				case 158:
				case 160:
				case 161:
				case 162:
				case 165:
				case MINUTE:
				case 179:
				case 180:
				case 181:
				case 182:
				case 183:
				case 246:
				case 248:
				case 249:
				case 250:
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
				// The root is the KEEP node made at the start of the rule.
				keep_clause_AST = (LinePragmaCommonAST)currentAST.root;
			}
			catch (antlr.RecognitionException ex) {
				// Outside guessing, tokens are discarded until one in tokenSet_58_; if the error
				// came before the root was read back, keep_clause_AST is still null and the caller
				// receives null. While guessing, the rethrow makes the predicate fail.
				if (0 == inputState.guessing)
				{
					reportError(ex);
					recover(ex,tokenSet_58_);
				}
				else
				{
					throw ex;
				}
			}
			returnAST = keep_clause_AST;
			// The pooled pair is handed back only after its root has been copied out, so it must
			// not be touched afterwards.
			antlr.ASTPair.PutInstance(currentAST);
			}
		}
		
		/// <summary>
		/// Wraps id: the tree that id leaves in returnAST becomes this rule's result unchanged, and
		/// errors recover to tokenSet_21_.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void link_name() {
			returnAST = null;
			antlr.ASTPair currentAST = antlr.ASTPair.GetInstance();
			LinePragmaCommonAST link_name_AST = null;
			try {      // for error handling
				id();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(currentAST, returnAST);
				}
				link_name_AST = (LinePragmaCommonAST)currentAST.root;
			}
			catch (antlr.RecognitionException ex) {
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
			returnAST = link_name_AST;
			antlr.ASTPair.PutInstance(currentAST);
		}
		
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void datatype() {
			if (RuntimeGuard.Checks.IsActive(6640)) {
			returnAST = null;
			antlr.ASTPair currentAST = antlr.ASTPair.GetInstance();
			LinePragmaCommonAST datatype_AST = null;
			// The element and precision subtrees are kept in these two fields, not added as they
			// are parsed, so that they can be joined into one tree after the optional suffix is
			// read.
			LinePragmaCommonAST dne_AST = null;
			LinePragmaCommonAST precision_part_AST = null;
			try {      // for error handling
				// The listed tokens start a native datatype element and INTERVAL starts an
				// interval type; any other token is an error.
				switch ( LA(1) ) {
				case 48:
				case 63:
				case DAY:
				case SECOND:
				case YEAR:
				case MONTH:
				case 165:
				case MINUTE:
				case 195:
				case 196:
				case 197:
				case 198:
				case 199:
				case 200:
				case 201:
				case 202:
				case 203:
				case 204:
				case 205:
				case 206:
				case 207:
				case 208:
				case 209:
				case 210:
				case 211:
				case 212:
				case 214:
				case 215:
				case 216:
				case 217:
				case 218:
				case 219:
				case 220:
				case 221:
				case 222:
				case 223:
				case 224:
				case 225:
				case 226:
				case 227:
				case 228:
				case 229:
				case 230:
				case 231:
				case 232:
				case 233:
				case 234:
				case 235:
				case 236:
				case 237:
				case 238:
				case 239:
				case 240:
				case 241:
				{
					native_datatype_element();
					if (0 == inputState.guessing)
					{
						dne_AST = (LinePragmaCommonAST)returnAST;
					}
					// Precision is optional, and WITH, token 11 or RPAREN may follow the element
					// directly.
					switch ( LA(1) ) {
					case LPAREN:
					{
						precision_part();
						if (0 == inputState.guessing)
						{
							precision_part_AST = (LinePragmaCommonAST)returnAST;
						}
						break;
					}
					case WITH:
					case 11:
					case RPAREN:
					{
						break;
					}
					default:
					{
						throw new antlr.NoViableAltException(LT(1), getFilename());
					}
					}
					// Optional WITH [LOCAL] TIME ZONE suffix: these tokens are matched, but their
					// nodes are never added, so the resulting tree holds only the element and its
					// precision.
					switch ( LA(1) ) {
					case WITH:
					{
						LinePragmaCommonAST tmp18_AST = null;
						tmp18_AST = (LinePragmaCommonAST)astFactory.create(LT(1));
						match(WITH);
						switch ( LA(1) ) {
						case LOCAL:
						{
							LinePragmaCommonAST tmp19_AST = null;
							tmp19_AST = (LinePragmaCommonAST)astFactory.create(LT(1));
							match(LOCAL);
							break;
						}
						// Without LOCAL, TIME is left for the match that follows.
						case TIME:
						{
							break;
						}
						default:
						{
							throw new antlr.NoViableAltException(LT(1), getFilename());
						}
						}
						LinePragmaCommonAST tmp20_AST = null;
						tmp20_AST = (LinePragmaCommonAST)astFactory.create(LT(1));
						match(TIME);
						LinePragmaCommonAST tmp21_AST = null;
						tmp21_AST = (LinePragmaCommonAST)astFactory.create(LT(1));
						match(ZONE);
						break;
					}
					case 11:
					case RPAREN:
					{
						break;
					}
					default:
					{
						throw new antlr.NoViableAltException(LT(1), getFilename());
					}
					}
					// The tree is built by hand here: make uses dne_AST as the root and
					// precision_part_AST as its child, and with no precision the result is dne_AST
					// alone.
					if (0==inputState.guessing)
					{
						datatype_AST = (LinePragmaCommonAST)currentAST.root;
						datatype_AST = (LinePragmaCommonAST)astFactory.make((global::antlr.collections.AST[]) new LinePragmaCommonAST[] {dne_AST,precision_part_AST});
						currentAST.root = datatype_AST;
						// The cursor is moved to the root's first child (or to the root itself)
						// and then to the last sibling, so that later additions append at the end.
						if ( (null != datatype_AST) && (null != ((LinePragmaCommonAST)datatype_AST).getFirstChild()) )
							currentAST.child = ((LinePragmaCommonAST)datatype_AST).getFirstChild();
						else
							currentAST.child = datatype_AST;
						currentAST.advanceChildToEnd();
					}
					break;
				}
				// Tokens are added without a root, so the result is a flat sibling list headed by
				// INTERVAL, e.g. "INTERVAL DAY (2) TO SECOND (6)" gives INTERVAL DAY ( 2 ) TO
				// SECOND ( 6 ).
				case INTERVAL:
				{
					LinePragmaCommonAST tmp22_AST = null;
					tmp22_AST = (LinePragmaCommonAST)astFactory.create(LT(1));
					astFactory.addASTChild(currentAST, tmp22_AST);
					match(INTERVAL);
					switch ( LA(1) ) {
					case YEAR:
					{
						LinePragmaCommonAST tmp23_AST = null;
						tmp23_AST = (LinePragmaCommonAST)astFactory.create(LT(1));
						astFactory.addASTChild(currentAST, tmp23_AST);
						match(YEAR);
						break;
					}
					case DAY:
					{
						LinePragmaCommonAST tmp24_AST = null;
						tmp24_AST = (LinePragmaCommonAST)astFactory.create(LT(1));
						astFactory.addASTChild(currentAST, tmp24_AST);
						match(DAY);
						break;
					}
					default:
					{
						throw new antlr.NoViableAltException(LT(1), getFilename());
					}
					}
					// The leading precision is optional; without it the next token must be TO.
					switch ( LA(1) ) {
					case LPAREN:
					{
						LinePragmaCommonAST tmp25_AST = null;
						tmp25_AST = (LinePragmaCommonAST)astFactory.create(LT(1));
						astFactory.addASTChild(currentAST, tmp25_AST);
						match(LPAREN);
						expression();
						if (0 == inputState.guessing)
						{
							astFactory.addASTChild(currentAST, returnAST);
						}
						LinePragmaCommonAST tmp26_AST = null;
						tmp26_AST = (LinePragmaCommonAST)astFactory.create(LT(1));
						astFactory.addASTChild(currentAST, tmp26_AST);
						match(RPAREN);
						break;
					}
					case TO:
					{
						break;
					}
					default:
					{
						throw new antlr.NoViableAltException(LT(1), getFilename());
					}
					}
					LinePragmaCommonAST tmp27_AST = null;
					tmp27_AST = (LinePragmaCommonAST)astFactory.create(LT(1));
					astFactory.addASTChild(currentAST, tmp27_AST);
					match(TO);
					// The trailing field is read independently of the leading one: any of YEAR or
					// DAY may pair with either MONTH or SECOND.
					switch ( LA(1) ) {
					case MONTH:
					{
						LinePragmaCommonAST tmp28_AST = null;
						tmp28_AST = (LinePragmaCommonAST)astFactory.create(LT(1));
						astFactory.addASTChild(currentAST, tmp28_AST);
						match(MONTH);
						break;
					}
					case SECOND:
					{
						LinePragmaCommonAST tmp29_AST = null;
						tmp29_AST = (LinePragmaCommonAST)astFactory.create(LT(1));
						astFactory.addASTChild(currentAST, tmp29_AST);
						match(SECOND);
						break;
					}
					default:
					{
						throw new antlr.NoViableAltException(LT(1), getFilename());
					}
					}
					// The trailing precision is optional; without it only token 11 or RPAREN may
					// follow.
					switch ( LA(1) ) {
					case LPAREN:
					{
						LinePragmaCommonAST tmp30_AST = null;
						tmp30_AST = (LinePragmaCommonAST)astFactory.create(LT(1));
						astFactory.addASTChild(currentAST, tmp30_AST);
						match(LPAREN);
						expression();
						if (0 == inputState.guessing)
						{
							astFactory.addASTChild(currentAST, returnAST);
						}
						LinePragmaCommonAST tmp31_AST = null;
						tmp31_AST = (LinePragmaCommonAST)astFactory.create(LT(1));
						astFactory.addASTChild(currentAST, tmp31_AST);
						match(RPAREN);
						break;
					}
					case 11:
					case RPAREN:
					{
						break;
					}
					default:
					{
						throw new antlr.NoViableAltException(LT(1), getFilename());
					}
					}
					// Unlike the native branch, the result is read back here even while guessing.
					datatype_AST = (LinePragmaCommonAST)currentAST.root;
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
					// After an error, tokens are skipped until one in tokenSet_30_, and returnAST
					// may then be null.
					recover(ex,tokenSet_30_);
				}
				else
				{
					throw ex;
				}
			}
			returnAST = datatype_AST;
			antlr.ASTPair.PutInstance(currentAST);
			}
		}
		
		/// <summary>
		/// Parses a dotted name: "a.b.c" becomes the flat sibling list a . b . c, headed by the
		/// first id_expression tree.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void type_name() {
			if (RuntimeGuard.Checks.IsActive(6644)) {
			returnAST = null;
			antlr.ASTPair currentAST = antlr.ASTPair.GetInstance();
			LinePragmaCommonAST type_name_AST = null;
			try {      // for error handling
				id_expression();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(currentAST, returnAST);
				}
				{ // ( ... )*
					for (;;)
					{
						// The loop stops at the first token that is not DOT and leaves it for the
						// caller; a DOT must be followed by an id_expression, or the error path
						// runs.
						if ((LA(1) == DOT))
						{
							LinePragmaCommonAST tmp32_AST = null;
							tmp32_AST = (LinePragmaCommonAST)astFactory.create(LT(1));
							astFactory.addASTChild(currentAST, tmp32_AST);
							match(DOT);
							id_expression();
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
				} // ( ... )*
				type_name_AST = (LinePragmaCommonAST)currentAST.root;
			}
			catch (antlr.RecognitionException ex) {
				if (0 == inputState.guessing)
				{
					reportError(ex);
					// After an error, tokens are skipped until one in tokenSet_61_.
					recover(ex,tokenSet_61_);
				}
				else
				{
					throw ex;
				}
			}
			returnAST = type_name_AST;
			antlr.ASTPair.PutInstance(currentAST);
			}
		}
    }
}
