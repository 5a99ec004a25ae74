/*
 * Parses the comparison layer of PL/SQL expressions by recursive descent, each rule calling the
 * next tighter one: equality_expression wraps multiset_expression, which wraps
 * relational_expression, then compound_expression, then concatenation, which reaches
 * additive_expression. Every rule borrows an ASTPair from a pool, builds its tree through
 * astFactory, sets the shared returnAST field and gives the pair back. A caller must therefore
 * read returnAST right after each sub-rule call, before the next call overwrites it. While
 * inputState.guessing is above zero, as inside the syntactic predicate of in_elements, most tree
 * attachment is skipped and a RecognitionException is rethrown so the predicate can fail. At
 * guessing zero the error is reported and recover skips input up to a token in the rule's
 * tokenSet. equality_expression is the only rule that builds its tree by hand, turning IS tests
 * into "==" or "!=" nodes.
 */
namespace GARVILIO.CSharp.Parse.PLSQL {
using IToken = antlr.IToken;
using IAST = antlr.collections.AST;
using ASTPair = antlr.ASTPair;
using ASTFactory = antlr.ASTFactory;
using ASTArray =antlr.collections.impl.ASTArray;

public partial class PLSQL_DMLParser : antlr.LLkParser       
 {
	/// <summary>
	/// Parses a multiset expression followed by any number of IS tests and returns a left-nested
	/// tree. Each IS becomes an EQUAL node labelled "==" or a NOT_EQUAL node labelled "!=", whose
	/// children are a copy of the tree so far and the tested operand. For example, x IS NULL IS NOT
	/// EMPTY gives != over (== x NULL) and EMPTY.
	/// </summary>
	public void equality_expression() {
		returnAST = null;
		ASTPair currentAST = ASTPair.GetInstance();
		// Holds the tree built so far; each IS clause replaces it with a new root that takes a
		// copy of it as its left child.
		LinePragmaCommonAST equality_expression_AST = null;
		LinePragmaCommonAST n1_AST = null;
		IToken  n7 = null;
		LinePragmaCommonAST n7_AST = null;
		IToken  n3 = null;
		LinePragmaCommonAST n3_AST = null;
		IToken  n9 = null;
		LinePragmaCommonAST n9_AST = null;
		IToken  n5 = null;
		LinePragmaCommonAST n5_AST = null;
		IToken  n6 = null;
		LinePragmaCommonAST n6_AST = null;
		IToken  n8 = null;
		LinePragmaCommonAST n8_AST = null;
		IToken  n4 = null;
		LinePragmaCommonAST n4_AST = null;
		IToken  n2 = null;
		LinePragmaCommonAST n2_AST = null;
		LinePragmaCommonAST is_operand_AST = null;
		LinePragmaCommonAST multiset_expression25_AST = null;
		LinePragmaCommonAST oftype26_AST = null;
		// Final result, also installed as currentAST.root. It stays null while guessing, or if an
		// exception is thrown before the loop finishes.
		LinePragmaCommonAST n_AST_in = null;
		
		try {      // for error handling
			// The left operand comes back through returnAST, and dupTree copies it into
			// equality_expression_AST as the starting tree.
			multiset_expression();
			if (0 == inputState.guessing)
			{
				multiset_expression25_AST = (LinePragmaCommonAST)returnAST;
			}
			if ( inputState.guessing == 0 ) {
				equality_expression_AST = (LinePragmaCommonAST)astFactory.dupTree( multiset_expression25_AST );
			}
			{ // ( ... )*
				// Loops while the next token is IS. Any other token ends the loop with the tree
				// unchanged, so a plain multiset expression passes through as it came.
				for (;;) {
					if ((LA(1) == IS)) {
						n1_AST = (LinePragmaCommonAST)astFactory.create(LT(1));
						match(IS);
						// NOT is optional, but without it the next token must be one of the listed
						// operand starters; anything else raises NoViableAltException.
						switch ( LA(1) )
						{
						case NOT:
						{
							n7 = LT(1);
							n7_AST = (LinePragmaCommonAST)astFactory.create(n7);
							match(NOT);
							break;
						}
						case OF:
						case NULL:
						case NAN:
						case PRESENT:
						case INFINITE:
						case A:
						case EMPTY:
						{
							break;
						}
						default:
						{
							throw new antlr.NoViableAltException(LT(1), getFilename());
						}
						 }
						// Picks the tested operand; each single-token operand becomes a node on
						// its own.
						switch ( LA(1) )
						{
						case NULL:
						{
							n9 = LT(1);
							n9_AST = (LinePragmaCommonAST)astFactory.create(n9);
							match(NULL);
							if ( inputState.guessing == 0 ) {
								is_operand_AST = n9_AST;
							}
							break;
						}
						case NAN:
						{
							n5 = LT(1);
							n5_AST = (LinePragmaCommonAST)astFactory.create(n5);
							match(NAN);
							if ( inputState.guessing == 0 ) {
								is_operand_AST = n5_AST;
							}
							break;
						}
						case PRESENT:
						{
							n6 = LT(1);
							n6_AST = (LinePragmaCommonAST)astFactory.create(n6);
							match(PRESENT);
							if ( inputState.guessing == 0 ) {
								is_operand_AST = n6_AST;
							}
							break;
						}
						case INFINITE:
						{
							n8 = LT(1);
							n8_AST = (LinePragmaCommonAST)astFactory.create(n8);
							match(INFINITE);
							if ( inputState.guessing == 0 ) {
								is_operand_AST = n8_AST;
							}
							break;
						}
						case A:
						{
							// A SET is kept as one subtree: astFactory.make treats the first array
							// element as root, so A becomes the root with SET as its child.
							n4 = LT(1);
							n4_AST = (LinePragmaCommonAST)astFactory.create(n4);
							match(A);
							n3 = LT(1);
							n3_AST = (LinePragmaCommonAST)astFactory.create(n3);
							match(SET);
							if ( inputState.guessing == 0 ) {
								is_operand_AST = (LinePragmaCommonAST)astFactory.make( new ASTArray(2).add(n4_AST).add(n3_AST));
							}
							break;
						}
						case EMPTY:
						{
							n2 = LT(1);
							n2_AST = (LinePragmaCommonAST)astFactory.create(n2);
							match(EMPTY);
							if ( inputState.guessing == 0 ) {
								is_operand_AST = n2_AST;
							}
							break;
						}
						case OF:
						{
							// OF starts a type list parsed by oftype, and that tree becomes the
							// operand.
							oftype();
							if (0 == inputState.guessing)
							{
								oftype26_AST = (LinePragmaCommonAST)returnAST;
							}
							if ( inputState.guessing == 0 ) {
								is_operand_AST = oftype26_AST;
							}
							break;
						}
						default:
						{
							throw new antlr.NoViableAltException(LT(1), getFilename());
						}
						 }
						// The new root is built only outside guessing; while guessing, tokens are
						// matched and the tree is left as it was.
						if ( inputState.guessing == 0 ) {
							
							// Chooses NOT_EQUAL when n7 holds a matched NOT token, otherwise
							// EQUAL. The previous tree is copied again with dupTree so the new
							// root gets its own left child.
							if(n7==null) {
							equality_expression_AST = (LinePragmaCommonAST)astFactory.make( new ASTArray(3).add(astFactory.create(EQUAL, "==")).add((LinePragmaCommonAST)astFactory.dupTree(equality_expression_AST)).add(is_operand_AST));
							}
							else {
							equality_expression_AST = (LinePragmaCommonAST)astFactory.make( new ASTArray(3).add(astFactory.create(NOT_EQUAL, "!=")).add((LinePragmaCommonAST)astFactory.dupTree(equality_expression_AST)).add(is_operand_AST));
							}
							
						}
					}
					else {
						goto _loop878;
					}
					
				}
				_loop878:;
			} // ( ... )*
			if ( inputState.guessing == 0 ) {
				// Installs the finished tree as the pair's root and sets child to its first child.
				// advanceChildToEnd then moves the cursor to the last sibling.
				n_AST_in = (LinePragmaCommonAST)currentAST.root;
				n_AST_in = equality_expression_AST;
				currentAST.root = n_AST_in;
				if ( n_AST_in != null && n_AST_in.getFirstChild() != null )
					currentAST.child = n_AST_in.getFirstChild();
				else
					currentAST.child = n_AST_in;
				currentAST.advanceChildToEnd();
			}
		}
		catch (antlr.RecognitionException ex) {
			// Outside guessing, the error is reported and recover skips tokens up to one in
			// tokenSet_12_ so parsing can go on. Inside a predicate it is rethrown so the
			// predicate fails.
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
		// Set even after recovery, where it is null.
		returnAST = n_AST_in;
		ASTPair.PutInstance(currentAST);
	}
	
	/// <summary>
	/// Parses a relational expression, optionally followed by MEMBER or SUBMULTISET, an optional OF
	/// and a concatenation. No node is made root here, so the pieces are added in order after the
	/// relational tree: a MEMBER OF b gives a, MEMBER, OF and b in sequence. Without MEMBER or
	/// SUBMULTISET, the relational tree is returned as it is.
	/// </summary>
	public void multiset_expression() {
		returnAST = null;
		ASTPair currentAST = ASTPair.GetInstance();
		LinePragmaCommonAST multiset_expression_AST = null;
		
		try {      // for error handling
			relational_expression();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(currentAST, returnAST);
			}
			{
				// MEMBER or SUBMULTISET opens the multiset test. A token in tokenSet_12_ means
				// there is none, and any other token is a syntax error.
				if ((LA(1) == MEMBER || LA(1) == SUBMULTISET)) {
					multiset_type();
					if (0 == inputState.guessing)
					{
						astFactory.addASTChild(currentAST, returnAST);
					}
					switch ( LA(1) )
					{
					// OF is optional; after matching it, control jumps into the LPAREN case so
					// both forms parse the right operand the same way.
					case OF:
					{
						LinePragmaCommonAST tmp173_AST = null;
						tmp173_AST = (LinePragmaCommonAST)astFactory.create(LT(1));
						astFactory.addASTChild(currentAST, tmp173_AST);
						match(OF);
						goto case LPAREN;
					}
					// The listed tokens lead to concatenation; any other token after MEMBER,
					// SUBMULTISET or OF raises NoViableAltException.
					case LPAREN:
					case 28:
					case 30:
					case DISTINCT:
					case NULL:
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
						concatenation();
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
				else if ((tokenSet_12_.member(LA(1)))) {
				}
				else {
					throw new antlr.NoViableAltException(LT(1), getFilename());
				}
				
			}
			// Read after all pieces are added; the root heads the whole sequence.
			multiset_expression_AST = (LinePragmaCommonAST)currentAST.root;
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
		returnAST = multiset_expression_AST;
		ASTPair.PutInstance(currentAST);
	}
	
	/// <summary>
	/// Parses OF, an optional TYPE, then a parenthesised list of type specs with an optional
	/// leading ONLY. OF becomes the root, and TYPE, ONLY and each type spec's nodes become its
	/// children. The parentheses and commas are matched but left out of the tree, so OF TYPE (ONLY
	/// t, u) gives OF over TYPE, ONLY, t and u.
	/// </summary>
	public void oftype() {
		returnAST = null;
		ASTPair currentAST = ASTPair.GetInstance();
		LinePragmaCommonAST oftype_AST = null;
		
		try {      // for error handling
			LinePragmaCommonAST tmp174_AST = null;
			tmp174_AST = (LinePragmaCommonAST)astFactory.create(LT(1));
			astFactory.makeASTRoot(currentAST, tmp174_AST);
			match(OF);
			{
				// Only LPAREN or TYPE may follow OF. The LPAREN case matches nothing here because
				// the parenthesis is matched just below.
				switch ( LA(1) )
				{
				case LPAREN:
				{
					break;
				}
				case TYPE:
				{
					LinePragmaCommonAST tmp175_AST = null;
					tmp175_AST = (LinePragmaCommonAST)astFactory.create(LT(1));
					astFactory.addASTChild(currentAST, tmp175_AST);
					match(TYPE);
					break;
				}
				default:
				{
					throw new antlr.NoViableAltException(LT(1), getFilename());
				}
				 }
			}
			match(LPAREN);
			// ONLY is optional; once it is matched, control goes to the case 48 block so the list
			// is parsed the same way as without it. The listed token kinds are exactly those that
			// type_spec accepts as a first token.
			switch ( LA(1) )
			{
			case ONLY:
			{
				LinePragmaCommonAST tmp177_AST = null;
				tmp177_AST = (LinePragmaCommonAST)astFactory.create(LT(1));
				astFactory.addASTChild(currentAST, tmp177_AST);
				match(ONLY);
				goto case 48;
			}
			case 48:
			case 63:
			case 152:
			case 153:
			case 154:
			case 155:
			case 161:
			case 162:
			case 164:
			case 165:
			case 166:
			case REF:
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
				type_spec();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(currentAST, returnAST);
				}
				{ // ( ... )*
					// Each COMMA is dropped and followed by another type spec. The loop ends at
					// the first token that is not COMMA, which must then be RPAREN.
					for (;;) {
						if ((LA(1) == COMMA)) {
							match(COMMA);
							type_spec();
							if (0 == inputState.guessing)
							{
								astFactory.addASTChild(currentAST, returnAST);
							}
						}
						else {
							goto _loop888;
						}
						
					}
					_loop888:;
				} // ( ... )*
				match(RPAREN);
				oftype_AST = (LinePragmaCommonAST)currentAST.root;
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
				// Same recovery as the expression rules, skipping to a token in tokenSet_12_.
				recover(ex,tokenSet_12_);
			}
			else
			{
				throw ex;
			}
		}
		returnAST = oftype_AST;
		ASTPair.PutInstance(currentAST);
	}
	
	/// <summary>
	/// Parses one type in an OF list: either a datatype chosen by its first token, or an optional
	/// REF, a type_name and an optional PERCENTAGE followed by TYPE or ROWTYPE. Nodes are added
	/// without a root, so t PERCENTAGE ROWTYPE yields t, PERCENTAGE and ROWTYPE in sequence, and
	/// REF t yields REF then t.
	/// </summary>
	public void type_spec() {
		returnAST = null;
		ASTPair currentAST = ASTPair.GetInstance();
		LinePragmaCommonAST type_spec_AST = null;
		IToken  n0 = null;
		LinePragmaCommonAST n0_AST = null;
		
		try {      // for error handling
			switch ( LA(1) )
			{
			case 48:
			case 63:
			case 152:
			case 153:
			case 154:
			case 155:
			case 164:
			case 165:
			case 166:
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
				datatype();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(currentAST, returnAST);
				}
				type_spec_AST = (LinePragmaCommonAST)currentAST.root;
				break;
			}
			// Tokens 161 and 162 go straight to type_name, while REF is matched first and kept as
			// a node.
			case 161:
			case 162:
			case REF:
			{
				{
					switch ( LA(1) )
					{
					case 161:
					case 162:
					{
						break;
					}
					case REF:
					{
						LinePragmaCommonAST tmp187_AST = null;
						tmp187_AST = (LinePragmaCommonAST)astFactory.create(LT(1));
						astFactory.addASTChild(currentAST, tmp187_AST);
						match(REF);
						break;
					}
					default:
					{
						throw new antlr.NoViableAltException(LT(1), getFilename());
					}
					 }
				}
				type_name();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(currentAST, returnAST);
				}
				{
					// COMMA and RPAREN end the spec without being consumed, leaving them for the
					// caller. PERCENTAGE continues it, and any other token is a syntax error.
					switch ( LA(1) )
					{
					case COMMA:
					case RPAREN:
					{
						break;
					}
					case PERCENTAGE:
					{
						n0 = LT(1);
						n0_AST = (LinePragmaCommonAST)astFactory.create(n0);
						astFactory.addASTChild(currentAST, n0_AST);
						match(PERCENTAGE);
						{
							// PERCENTAGE must be followed by TYPE or ROWTYPE; each is kept as a
							// node after PERCENTAGE.
							switch ( LA(1) )
							{
							case TYPE:
							{
								LinePragmaCommonAST tmp189_AST = null;
								tmp189_AST = (LinePragmaCommonAST)astFactory.create(LT(1));
								astFactory.addASTChild(currentAST, tmp189_AST);
								match(TYPE);
								break;
							}
							case ROWTYPE:
							{
								LinePragmaCommonAST tmp190_AST = null;
								tmp190_AST = (LinePragmaCommonAST)astFactory.create(LT(1));
								astFactory.addASTChild(currentAST, tmp190_AST);
								match(ROWTYPE);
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
				type_spec_AST = (LinePragmaCommonAST)currentAST.root;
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
				// Recovery here skips to a token in tokenSet_30_ instead of tokenSet_12_.
				recover(ex,tokenSet_30_);
			}
			else
			{
				throw ex;
			}
		}
		returnAST = type_spec_AST;
		ASTPair.PutInstance(currentAST);
	}
	
	/// <summary>
	/// Parses compound expressions joined by comparison operators while the next token is in
	/// tokenSet_50_, grouping to the left. Each operator becomes the new root with the tree so far
	/// as its first child. For example, a EQUALS b GT c first gives EQUALS over a and b, then GT
	/// over that tree and c.
	/// </summary>
	public void relational_expression() {
		returnAST = null;
		ASTPair currentAST = ASTPair.GetInstance();
		LinePragmaCommonAST relational_expression_AST = null;
		
		try {      // for error handling
			compound_expression();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(currentAST, returnAST);
			}
			{ // ( ... )*
				for (;;) {
					if ((tokenSet_50_.member(LA(1)))) {
						switch ( LA(1) )
						{
						// Only these six operators have a case; a token in tokenSet_50_ without
						// one raises NoViableAltException.
						case EQUALS:
						{
							LinePragmaCommonAST tmp193_AST = null;
							tmp193_AST = (LinePragmaCommonAST)astFactory.create(LT(1));
							astFactory.makeASTRoot(currentAST, tmp193_AST);
							match(EQUALS);
							break;
						}
						case NOT_EQUAL:
						{
							LinePragmaCommonAST tmp194_AST = null;
							tmp194_AST = (LinePragmaCommonAST)astFactory.create(LT(1));
							astFactory.makeASTRoot(currentAST, tmp194_AST);
							match(NOT_EQUAL);
							break;
						}
						case LTT:
						{
							LinePragmaCommonAST tmp195_AST = null;
							tmp195_AST = (LinePragmaCommonAST)astFactory.create(LT(1));
							astFactory.makeASTRoot(currentAST, tmp195_AST);
							match(LTT);
							// LTT may be followed by GT, which is added as a child of the LTT node
							// before the right operand, giving LTT over left, GT and right.
							// Otherwise the next token must be one of the listed tokens that start
							// the right operand.
							switch ( LA(1) )
							{
							case LPAREN:
							case 28:
							case 30:
							case DISTINCT:
							case NULL:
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
							case GT:
							{
								LinePragmaCommonAST tmp197_AST = null;
								tmp197_AST = (LinePragmaCommonAST)astFactory.create(LT(1));
								astFactory.addASTChild(currentAST, tmp197_AST);
								match(GT);
								break;
							}
							default:
							{
								throw new antlr.NoViableAltException(LT(1), getFilename());
							}
							 }
							break;
						}
						case GT:
						{
							LinePragmaCommonAST tmp198_AST = null;
							tmp198_AST = (LinePragmaCommonAST)astFactory.create(LT(1));
							astFactory.makeASTRoot(currentAST, tmp198_AST);
							match(GT);
							break;
						}
						case GE:
						{
							LinePragmaCommonAST tmp199_AST = null;
							tmp199_AST = (LinePragmaCommonAST)astFactory.create(LT(1));
							astFactory.makeASTRoot(currentAST, tmp199_AST);
							match(GE);
							break;
						}
						case LE:
						{
							LinePragmaCommonAST tmp200_AST = null;
							tmp200_AST = (LinePragmaCommonAST)astFactory.create(LT(1));
							astFactory.makeASTRoot(currentAST, tmp200_AST);
							match(LE);
							break;
						}
						default:
						{
							throw new antlr.NoViableAltException(LT(1), getFilename());
						}
						 }
						// The right operand is appended after the operator's existing children.
						compound_expression();
						if (0 == inputState.guessing)
						{
							astFactory.addASTChild(currentAST, returnAST);
						}
					}
					else {
						goto _loop898;
					}
					
				}
				_loop898:;
			} // ( ... )*
			relational_expression_AST = (LinePragmaCommonAST)currentAST.root;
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
		returnAST = relational_expression_AST;
		ASTPair.PutInstance(currentAST);
	}
	
	/// <summary>
	/// Returns a single MEMBER or SUBMULTISET node; on error, recovery skips to a token in
	/// tokenSet_51_.
	/// </summary>
	public void multiset_type() {
		returnAST = null;
		ASTPair currentAST = ASTPair.GetInstance();
		LinePragmaCommonAST multiset_type_AST = null;
		
		try {      // for error handling
			switch ( LA(1) )
			{
			case MEMBER:
			{
				LinePragmaCommonAST tmp201_AST = null;
				tmp201_AST = (LinePragmaCommonAST)astFactory.create(LT(1));
				astFactory.addASTChild(currentAST, tmp201_AST);
				match(MEMBER);
				multiset_type_AST = (LinePragmaCommonAST)currentAST.root;
				break;
			}
			case SUBMULTISET:
			{
				LinePragmaCommonAST tmp202_AST = null;
				tmp202_AST = (LinePragmaCommonAST)astFactory.create(LT(1));
				astFactory.addASTChild(currentAST, tmp202_AST);
				match(SUBMULTISET);
				multiset_type_AST = (LinePragmaCommonAST)currentAST.root;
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
				recover(ex,tokenSet_51_);
			}
			else
			{
				throw ex;
			}
		}
		returnAST = multiset_type_AST;
		ASTPair.PutInstance(currentAST);
	}
	
	/// <summary>
	/// Parses additive expressions joined by LOR, grouping to the left. For a LOR b LOR c, the loop
	/// first makes LOR over a and b, then a new LOR root over that tree and c.
	/// </summary>
	public void concatenation() {
		returnAST = null;
		ASTPair currentAST = ASTPair.GetInstance();
		LinePragmaCommonAST concatenation_AST = null;
		
		try {      // for error handling
			additive_expression();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(currentAST, returnAST);
			}
			{ // ( ... )*
				for (;;) {
					if ((LA(1) == LOR)) {
						LinePragmaCommonAST tmp203_AST = null;
						tmp203_AST = (LinePragmaCommonAST)astFactory.create(LT(1));
						astFactory.makeASTRoot(currentAST, tmp203_AST);
						match(LOR);
						additive_expression();
						if (0 == inputState.guessing)
						{
							astFactory.addASTChild(currentAST, returnAST);
						}
					}
					else {
						goto _loop905;
					}
					
				}
				_loop905:;
			} // ( ... )*
			concatenation_AST = (LinePragmaCommonAST)currentAST.root;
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
		returnAST = concatenation_AST;
		ASTPair.PutInstance(currentAST);
	}
	
	/// <summary>
	/// Parses a concatenation optionally followed by one predicate: an optional NOT, then IN with
	/// its element list, BETWEEN with its bounds, or a like_type operator with a pattern and an
	/// optional escape part. All parts are appended in order after the left operand with no new
	/// root, so x NOT BETWEEN 1 AND 5 yields x, NOT, BETWEEN and the AND tree from
	/// between_elements.
	/// </summary>
	public void compound_expression() {
		returnAST = null;
		ASTPair currentAST = ASTPair.GetInstance();
		LinePragmaCommonAST compound_expression_AST = null;
		
		try {      // for error handling
			concatenation();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(currentAST, returnAST);
			}
			{
				// A token in tokenSet_52_ starts a predicate, a token in tokenSet_12_ means none
				// follows, and any other token is a syntax error.
				if ((tokenSet_52_.member(LA(1)))) {
					{
						switch ( LA(1) )
						{
						case NOT:
						{
							LinePragmaCommonAST tmp204_AST = null;
							tmp204_AST = (LinePragmaCommonAST)astFactory.create(LT(1));
							astFactory.addASTChild(currentAST, tmp204_AST);
							match(NOT);
							break;
						}
						// Without NOT, the next token must already be IN, BETWEEN or one of the
						// token kinds that lead to like_type.
						case IN:
						case BETWEEN:
						case 117:
						case 141:
						case 142:
						case 143:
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
						switch ( LA(1) )
						{
						case IN:
						{
							LinePragmaCommonAST tmp205_AST = null;
							tmp205_AST = (LinePragmaCommonAST)astFactory.create(LT(1));
							astFactory.addASTChild(currentAST, tmp205_AST);
							match(IN);
							in_elements();
							if (0 == inputState.guessing)
							{
								astFactory.addASTChild(currentAST, returnAST);
							}
							break;
						}
						case BETWEEN:
						{
							LinePragmaCommonAST tmp206_AST = null;
							tmp206_AST = (LinePragmaCommonAST)astFactory.create(LT(1));
							astFactory.addASTChild(currentAST, tmp206_AST);
							match(BETWEEN);
							between_elements();
							if (0 == inputState.guessing)
							{
								astFactory.addASTChild(currentAST, returnAST);
							}
							break;
						}
						case 117:
						case 141:
						case 142:
						case 143:
						{
							like_type();
							if (0 == inputState.guessing)
							{
								astFactory.addASTChild(currentAST, returnAST);
							}
							// The pattern is a full concatenation appended after the like_type
							// node.
							concatenation();
							if (0 == inputState.guessing)
							{
								astFactory.addASTChild(currentAST, returnAST);
							}
							{
								// ESCAPE adds an escape part; otherwise the next token must be in
								// tokenSet_12_.
								if ((LA(1) == ESCAPE)) {
									like_escape_part();
									if (0 == inputState.guessing)
									{
										astFactory.addASTChild(currentAST, returnAST);
									}
								}
								else if ((tokenSet_12_.member(LA(1)))) {
								}
								else {
									throw new antlr.NoViableAltException(LT(1), getFilename());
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
				else if ((tokenSet_12_.member(LA(1)))) {
				}
				else {
					throw new antlr.NoViableAltException(LT(1), getFilename());
				}
				
			}
			compound_expression_AST = (LinePragmaCommonAST)currentAST.root;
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
		returnAST = compound_expression_AST;
		ASTPair.PutInstance(currentAST);
	}
	
	/// <summary>
	/// Parses an IN subquery or an IN list. The predicate below looks for one or more "(" and then
	/// WITH or SELECT, with nodes disabled by guessing.
	/// </summary>
	public void in_elements() {
		returnAST = null;
		ASTPair currentAST = ASTPair.GetInstance();
		LinePragmaCommonAST in_elements_AST = null;
		
		try {      // for error handling
			bool synPredMatched908 = false;
			if (((LA(1) == LPAREN))) {
				// mark() saves the stream position, and rewind below returns to it on both
				// outcomes, so the real parse starts again at the first "(".
				int _m908 = mark();
				synPredMatched908 = true;
				// The counter is incremented rather than set, so a predicate nested in another one
				// restores the outer level when it decrements.
				inputState.guessing++;
				try {
					{
						{
							// _cnt907 counts matched LPAREN tokens; a non-LPAREN before the first
							// one raises NoViableAltException, though the enclosing check already
							// ensures one.
							int _cnt907 = 0;
							for (;;) {
								if ((LA(1) == LPAREN)) {
									match(LPAREN);
								}
								else {
									if (_cnt907 >= 1) { goto _loop907; } else {throw new antlr.NoViableAltException(LT(1), getFilename());}
								}
								
								_cnt907++;
							}
							_loop907:;
						}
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
				catch (antlr.RecognitionException) {
					// Any mismatch only marks the predicate as failed; the exception is neither
					// reported nor rethrown.
					synPredMatched908 = false;
				}
				// Rewinding and decrementing restore both the position and the guessing level
				// before a branch is chosen.
				rewind(_m908);
				inputState.guessing--;
			}
			if ( synPredMatched908 ) {
				// When a subquery start is seen, this branch matches "(", the subquery and ")".
				LinePragmaCommonAST tmp209_AST = null;
				// Both parentheses are kept as nodes around the subquery tree. For ((SELECT, the
				// predicate matches two "(" and then SELECT, but this branch consumes only the
				// first "(" and leaves the rest to subquery.
				tmp209_AST = (LinePragmaCommonAST)astFactory.create(LT(1));
				astFactory.addASTChild(currentAST, tmp209_AST);
				match(LPAREN);
				subquery();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(currentAST, returnAST);
				}
				LinePragmaCommonAST tmp210_AST = null;
				tmp210_AST = (LinePragmaCommonAST)astFactory.create(LT(1));
				astFactory.addASTChild(currentAST, tmp210_AST);
				match(RPAREN);
				in_elements_AST = (LinePragmaCommonAST)currentAST.root;
			}
			else if ((LA(1) == LPAREN)) {
				// Value list: each element is parsed by concatenation_wrapper, and the parentheses
				// and commas are all kept as nodes, so (1, 2) yields LPAREN, 1, COMMA, 2 and
				// RPAREN in sequence. For example, (x) fails the predicate at x and lands here.
				LinePragmaCommonAST tmp211_AST = null;
				tmp211_AST = (LinePragmaCommonAST)astFactory.create(LT(1));
				astFactory.addASTChild(currentAST, tmp211_AST);
				match(LPAREN);
				concatenation_wrapper();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(currentAST, returnAST);
				}
				{ // ( ... )*
					for (;;) {
						if ((LA(1) == COMMA)) {
							LinePragmaCommonAST tmp212_AST = null;
							tmp212_AST = (LinePragmaCommonAST)astFactory.create(LT(1));
							astFactory.addASTChild(currentAST, tmp212_AST);
							match(COMMA);
							concatenation_wrapper();
							if (0 == inputState.guessing)
							{
								astFactory.addASTChild(currentAST, returnAST);
							}
						}
						else {
							goto _loop910;
						}
						
					}
					_loop910:;
				} // ( ... )*
				LinePragmaCommonAST tmp213_AST = null;
				tmp213_AST = (LinePragmaCommonAST)astFactory.create(LT(1));
				astFactory.addASTChild(currentAST, tmp213_AST);
				match(RPAREN);
				in_elements_AST = (LinePragmaCommonAST)currentAST.root;
			}
			else {
				// Reached only when the next token is not LPAREN.
				throw new antlr.NoViableAltException(LT(1), getFilename());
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
		returnAST = in_elements_AST;
		ASTPair.PutInstance(currentAST);
	}
	
	/// <summary>
	/// Parses the two BETWEEN bounds with AND made root, so 1 AND 5 gives AND over 1 and 5. The
	/// BETWEEN keyword itself is matched by compound_expression.
	/// </summary>
	public void between_elements() {
		returnAST = null;
		ASTPair currentAST = ASTPair.GetInstance();
		LinePragmaCommonAST between_elements_AST = null;
		
		try {      // for error handling
			concatenation();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(currentAST, returnAST);
			}
			LinePragmaCommonAST tmp214_AST = null;
			tmp214_AST = (LinePragmaCommonAST)astFactory.create(LT(1));
			astFactory.makeASTRoot(currentAST, tmp214_AST);
			// AND is required between the bounds; any other token makes match throw, which is
			// handled below.
			match(AND);
			concatenation();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(currentAST, returnAST);
			}
			between_elements_AST = (LinePragmaCommonAST)currentAST.root;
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
		returnAST = between_elements_AST;
		ASTPair.PutInstance(currentAST);
	}
}
}
