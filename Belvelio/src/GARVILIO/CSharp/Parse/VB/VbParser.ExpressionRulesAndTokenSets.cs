/*
 * Parses the innermost layer of VB expressions into ANTLR trees of LinePragmaCommonAST nodes:
 * literals, identifiers, parenthesized subexpressions, New, point pairs and index lists, retyping
 * some keywords on the way. Each rule reads tokens through LA, LT and match and builds its subtree
 * in a pooled ASTPair. It leaves the result in the shared returnAST field, so a caller must take
 * that value right after the call, before the next rule overwrites it. Tree building and side
 * effects such as setting lastId run only while inputState.guessing is 0, so a trial parse during
 * a syntactic predicate consumes tokens but builds no tree. The factory setup and the token-set
 * bitmaps at the end support the parser's other rules.
 */
using antlr;
using antlr.collections;

namespace GARVILIO.CSharp.Parse.VB {
public partial class VbParser : antlr.LLkParser
{
	/// <summary>
	/// One token of lookahead picks the alternative, and most alternatives turn that token into a
	/// single leaf node. If LA(1) matches no case, NoViableAltException is thrown and returnAST
	/// stays null, because it is cleared first.
	/// </summary>
	public  void primaryExpression() //throws RecognitionException,TokenStreamException
	{
		returnAST = null;
		ASTPair currentAST = ASTPair.GetInstance();
		LinePragmaCommonAST primaryExpression_AST = null;
		IToken  id = null;
		LinePragmaCommonAST id_AST = null;
		IToken  lit = null;
		LinePragmaCommonAST lit_AST = null;
		IToken  nfe = null;
		LinePragmaCommonAST nfe_AST = null;
		IToken  nie = null;
		LinePragmaCommonAST nie_AST = null;
		IToken  nse = null;
		LinePragmaCommonAST nse_AST = null;
		IToken  ns = null;
		LinePragmaCommonAST ns_AST = null;
		IToken  ss = null;
		LinePragmaCommonAST ss_AST = null;
		IToken  dtor = null;
		LinePragmaCommonAST dtor_AST = null;
		IToken  ddor = null;
		LinePragmaCommonAST ddor_AST = null;
		
		// The switch is keyed on the token type only, so each case must begin with the token it
		// lists. Adding a case here does not widen the lookahead sets of rules that call
		// primaryExpression.
		switch ( LA(1) )
		{
		case NUM_INT:
		{
			LinePragmaCommonAST tmp58_AST = null;
			tmp58_AST = (LinePragmaCommonAST)astFactory.create(LT(1));
			astFactory.addASTChild(currentAST, tmp58_AST);
			match(NUM_INT);
			primaryExpression_AST = (LinePragmaCommonAST)currentAST.root;
			break;
		}
		
		case NUM_FLOAT:
		{
			LinePragmaCommonAST tmp59_AST = null;
			tmp59_AST = (LinePragmaCommonAST)astFactory.create(LT(1));
			astFactory.addASTChild(currentAST, tmp59_AST);
			match(NUM_FLOAT);
			primaryExpression_AST = (LinePragmaCommonAST)currentAST.root;
			break;
		}
		
		case IDENT:
		{
			// The identifier becomes a leaf node. Its text is also kept in lastId for later rules
			// to read.
			id = LT(1);
			id_AST = (LinePragmaCommonAST)astFactory.create(id);
			astFactory.addASTChild(currentAST, id_AST);
			match(IDENT);
			// lastId changes only outside guessing, so a predicate that backtracks leaves it as it
			// was.
			if (0 == inputState.guessing)
			{
				
				  lastId = id_AST.getText();
				
			}
			primaryExpression_AST = (LinePragmaCommonAST)currentAST.root;
			break;
		}
		
		case STRING_LITERAL:
		{
			lit = LT(1);
			lit_AST = (LinePragmaCommonAST)astFactory.create(lit);
			astFactory.addASTChild(currentAST, lit_AST);
			match(STRING_LITERAL);
			primaryExpression_AST = (LinePragmaCommonAST)currentAST.root;
			break;
		}
		
		// Consumes New followed by one identifier and builds a tree rooted at the New token, with
		// the identifier and an empty ELIST node as children. For example, "New Foo" gives (NEW
		// Foo ELIST). Nothing here reads constructor arguments.
		case NEW:
		{
			nfe = LT(1);
			nfe_AST = (LinePragmaCommonAST)astFactory.create(nfe);
			match(NEW);
			id = LT(1);
			id_AST = (LinePragmaCommonAST)astFactory.create(id);
			match(IDENT);
			if ( inputState.guessing==0 )
			{
				primaryExpression_AST = (LinePragmaCommonAST)currentAST.root;
				// Replaces whatever currentAST held with the new tree, then points child at its
				// last child, so any sibling added later goes after ELIST. While guessing,
				// primaryExpression_AST stays null.
				primaryExpression_AST = (LinePragmaCommonAST)astFactory.make( (new ASTArray(3)).add(nfe_AST).add(id_AST).add((LinePragmaCommonAST)astFactory.create(ELIST,"ELIST")));
				currentAST.root = primaryExpression_AST;
				if ( (null != primaryExpression_AST) && (null != primaryExpression_AST.getFirstChild()) )
					currentAST.child = primaryExpression_AST.getFirstChild();
				else
					currentAST.child = primaryExpression_AST;
				currentAST.advanceChildToEnd();
			}
			break;
		}
		
		// The parentheses are matched but no node is made for them, so "(a + b)" yields the tree
		// of a + b with no grouping node. Precedence is kept by the tree's shape alone.
		case LPAREN:
		{
			match(LPAREN);
			relationalImpExpression();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(currentAST, returnAST);
			}
			match(RPAREN);
			primaryExpression_AST = (LinePragmaCommonAST)currentAST.root;
			break;
		}
		
		// This case and the ones after it turn the type keyword into a leaf node that keeps its
		// own token type and text.
		case LITERAL_integer:
		{
			nie = null;
			nie_AST = (LinePragmaCommonAST)astFactory.create(LT(1));
			astFactory.addASTChild(currentAST, nie_AST);
			match(LITERAL_integer);
			primaryExpression_AST = (LinePragmaCommonAST)currentAST.root;
			break;
		}
		
		case LITERAL_boolean:
		{
			nse = null;
			nse_AST = (LinePragmaCommonAST)astFactory.create(LT(1));
			astFactory.addASTChild(currentAST, nse_AST);
			match(LITERAL_boolean);
			primaryExpression_AST = (LinePragmaCommonAST)currentAST.root;
			break;
		}
		
		case LITERAL_byte:
		{
			ns = null;
			ns_AST = (LinePragmaCommonAST)astFactory.create(LT(1));
			astFactory.addASTChild(currentAST, ns_AST);
			match(LITERAL_byte);
			primaryExpression_AST = (LinePragmaCommonAST)currentAST.root;
			break;
		}
		
		case LITERAL_date:
		{
			ss = null;
			ss_AST = (LinePragmaCommonAST)astFactory.create(LT(1));
			astFactory.addASTChild(currentAST, ss_AST);
			match(LITERAL_date);
			primaryExpression_AST = (LinePragmaCommonAST)currentAST.root;
			break;
		}
		
		case LITERAL_double:
		{
			dtor = null;
			dtor_AST = (LinePragmaCommonAST)astFactory.create(LT(1));
			astFactory.addASTChild(currentAST, dtor_AST);
			match(LITERAL_double);
			primaryExpression_AST = (LinePragmaCommonAST)currentAST.root;
			break;
		}
		
		case LITERAL_long:
		{
			ddor = null;
			ddor_AST = (LinePragmaCommonAST)astFactory.create(LT(1));
			astFactory.addASTChild(currentAST, ddor_AST);
			match(LITERAL_long);
			primaryExpression_AST = (LinePragmaCommonAST)currentAST.root;
			break;
		}
		
		case LITERAL_object:
		{
			LinePragmaCommonAST tmp68_AST = null;
			tmp68_AST = (LinePragmaCommonAST)astFactory.create(LT(1));
			astFactory.addASTChild(currentAST, tmp68_AST);
			match(LITERAL_object);
			primaryExpression_AST = (LinePragmaCommonAST)currentAST.root;
			break;
		}
		
		case LITERAL_single:
		{
			LinePragmaCommonAST tmp69_AST = null;
			tmp69_AST = (LinePragmaCommonAST)astFactory.create(LT(1));
			astFactory.addASTChild(currentAST, tmp69_AST);
			match(LITERAL_single);
			primaryExpression_AST = (LinePragmaCommonAST)currentAST.root;
			break;
		}
		
		case LITERAL_string:
		{
			LinePragmaCommonAST tmp70_AST = null;
			tmp70_AST = (LinePragmaCommonAST)astFactory.create(LT(1));
			astFactory.addASTChild(currentAST, tmp70_AST);
			match(LITERAL_string);
			primaryExpression_AST = (LinePragmaCommonAST)currentAST.root;
			break;
		}
		
		case LITERAL_variant:
		{
			LinePragmaCommonAST tmp71_AST = null;
			tmp71_AST = (LinePragmaCommonAST)astFactory.create(LT(1));
			astFactory.addASTChild(currentAST, tmp71_AST);
			match(LITERAL_variant);
			primaryExpression_AST = (LinePragmaCommonAST)currentAST.root;
			break;
		}
		
		case LINE:
		{
			LinePragmaCommonAST tmp72_AST = null;
			tmp72_AST = (LinePragmaCommonAST)astFactory.create(LT(1));
			astFactory.addASTChild(currentAST, tmp72_AST);
			match(LINE);
			primaryExpression_AST = (LinePragmaCommonAST)currentAST.root;
			break;
		}
		
		case FORM:
		{
			LinePragmaCommonAST tmp73_AST = null;
			tmp73_AST = (LinePragmaCommonAST)astFactory.create(LT(1));
			astFactory.addASTChild(currentAST, tmp73_AST);
			match(FORM);
			primaryExpression_AST = (LinePragmaCommonAST)currentAST.root;
			break;
		}
		
		// A date token is retyped as STRING_LITERAL and its text is wrapped in double quotes. For
		// token text X the node becomes "X" including the quotes, so later stages treat it as a
		// string. While guessing, the node keeps its original type.
		case DDATE:
		{
			nfe = LT(1);
			nfe_AST = (LinePragmaCommonAST)astFactory.create(nfe);
			astFactory.addASTChild(currentAST, nfe_AST);
			match(DDATE);
			if ( inputState.guessing==0 )
			{
				nfe_AST.setText("\"" + nfe_AST.getText() + "\""); nfe_AST.setType(STRING_LITERAL);
			}
			primaryExpression_AST = (LinePragmaCommonAST)currentAST.root;
			break;
		}
		
		case TRUE:
		{
			nie = null;
			nie_AST = (LinePragmaCommonAST)astFactory.create(LT(1));
			astFactory.addASTChild(currentAST, nie_AST);
			match(TRUE);
			primaryExpression_AST = (LinePragmaCommonAST)currentAST.root;
			break;
		}
		
		case FALSE:
		{
			nse_AST = null;
			nse_AST = (LinePragmaCommonAST)astFactory.create(LT(1));
			astFactory.addASTChild(currentAST, nse_AST);
			match(FALSE);
			primaryExpression_AST = (LinePragmaCommonAST)currentAST.root;
			break;
		}
		
		// Empty keeps its text but is retyped as IDENT, so later stages handle it as a name.
		case EMPTY:
		{
			id = LT(1);
			id_AST = (LinePragmaCommonAST)astFactory.create(id);
			astFactory.addASTChild(currentAST, id_AST);
			match(EMPTY);
			if ( inputState.guessing==0 )
			{
				id_AST.setType(IDENT);
			}
			primaryExpression_AST = (LinePragmaCommonAST)currentAST.root;
			break;
		}
		
		case NULL:
		{
			LinePragmaCommonAST tmp74_AST = null;
			tmp74_AST = (LinePragmaCommonAST)astFactory.create(LT(1));
			astFactory.addASTChild(currentAST, tmp74_AST);
			match(NULL);
			primaryExpression_AST = (LinePragmaCommonAST)currentAST.root;
			break;
		}
		
		// Nothing is retyped as IDENT in the same way as Empty, keeping its text.
		case NOTHING:
		{
			id = LT(1);
			id_AST = (LinePragmaCommonAST)astFactory.create(id);
			astFactory.addASTChild(currentAST, id_AST);
			match(NOTHING);
			if ( inputState.guessing==0 )
			{
				id_AST.setType(IDENT);
			}
			primaryExpression_AST = (LinePragmaCommonAST)currentAST.root;
			break;
		}
		
		// Is stays as a leaf node of its own type, with no retyping.
		case IS:
		{
			dtor = LT(1);
			dtor_AST = (LinePragmaCommonAST)astFactory.create(dtor);
			astFactory.addASTChild(currentAST, dtor_AST);
			match(IS);
			primaryExpression_AST = (LinePragmaCommonAST)currentAST.root;
			break;
		}
		
		// Default is retyped as IDENT, keeping its text.
		case DEFAULT:
		{
			ddor = LT(1);
			ddor_AST = (LinePragmaCommonAST)astFactory.create(ddor);
			astFactory.addASTChild(currentAST, ddor_AST);
			match(DEFAULT);
			if ( inputState.guessing==0 )
			{
				ddor_AST.setType(IDENT);
			}
			primaryExpression_AST = (LinePragmaCommonAST)currentAST.root;
			break;
		}
		
		// Me becomes a node of type THIS with the text "this". Both the type and the text change
		// only outside guessing.
		case ME:
		{
			LinePragmaCommonAST tmp75_AST = null;
			tmp75_AST = (LinePragmaCommonAST)astFactory.create(LT(1));
			astFactory.addASTChild(currentAST, tmp75_AST);
			match(ME);
			if ( inputState.guessing==0 )
			{
				tmp75_AST.setType(THIS); tmp75_AST.setText("this");
			}
			primaryExpression_AST = (LinePragmaCommonAST)currentAST.root;
			break;
		}
		default:
		{
			// The exception carries the offending token and the file name, so the error can report
			// where parsing failed.
			throw new antlr.NoViableAltException(LT(1), getFilename());
		}
		}
		// Outside guessing this is the node built by the chosen case; while guessing it is null
		// for New, and otherwise whatever currentAST.root holds.
		returnAST = primaryExpression_AST;
		ASTPair.PutInstance(currentAST);
	}
	
	/// <summary>
	/// Parses "(expr, expr)". The parentheses and comma build no nodes; the two expression trees
	/// are added as siblings with no common root. returnAST is therefore the first expression with
	/// the second linked as its sibling, and it is null while guessing.
	/// </summary>
	public  void point() //throws RecognitionException,TokenStreamException
	{
		returnAST = null;
		ASTPair currentAST = ASTPair.GetInstance();
		LinePragmaCommonAST point_AST = null;
		
		match(LPAREN);
		expression();
		if ( inputState.guessing==0 )
			astFactory.addASTChild(currentAST, returnAST);
		match(COMMA);
		expression();
		if ( inputState.guessing==0 )
			astFactory.addASTChild(currentAST, returnAST);
		match(RPAREN);
		point_AST = (LinePragmaCommonAST)currentAST.root;
		returnAST = point_AST;
		ASTPair.PutInstance(currentAST);
	}
	
	/// <summary>
	/// Builds nested index nodes over the array tree arr from one or more comma-separated indices.
	/// Each index is wrapped in an EXPR node. The first index yields a node of type 6 with text "["
	/// and children arr and EXPR; each further index wraps the tree so far. For example, a(i, j)
	/// gives ([ ([ a (EXPR i)) (EXPR j)).
	/// </summary>
	public  void indexList(
		LinePragmaCommonAST arr
	) //throws RecognitionException,TokenStreamException
	{
		returnAST = null;
		ASTPair currentAST = ASTPair.GetInstance();
		LinePragmaCommonAST indexList_AST = null;
		LinePragmaCommonAST ex_AST = null;
		LinePragmaCommonAST ex1_AST = null;
		LinePragmaCommonAST e_ast=null;
		LinePragmaCommonAST dims=null;
		
		e_ast=null;
		// The first index is required, so an empty list fails inside relationalImpExpression
		// rather than here.
		relationalImpExpression();
		if (0 == inputState.guessing)
		{
			ex_AST = (LinePragmaCommonAST)returnAST;
		}
		if ( inputState.guessing==0 )
		{
			// dupTree copies the index subtree before wrapping it, so the EXPR node has its own
			// copy rather than sharing nodes with another tree.
			ex_AST = (LinePragmaCommonAST)astFactory.make( (new ASTArray(2)).add((LinePragmaCommonAST)astFactory.create(EXPR,"EXPR")).add(astFactory.dupTree(ex_AST)));
			e_ast=(LinePragmaCommonAST)astFactory.make( (new ASTArray(3)).add((LinePragmaCommonAST)astFactory.create(6,"[")).add(arr).add(ex_AST));
			dims=e_ast;
		}
		{
			// The loop runs once per leading comma and stops at the first other token. It leaves
			// that token, such as a closing parenthesis, for the caller to match.
			for (;;)
			{
				if ((LA(1)==COMMA))
				{
					match(COMMA);
					relationalImpExpression();
					if (0 == inputState.guessing)
					{
						ex1_AST = (LinePragmaCommonAST)returnAST;
					}
					if ( inputState.guessing==0 )
					{
						ex1_AST = (LinePragmaCommonAST)astFactory.make( (new ASTArray(2)).add((LinePragmaCommonAST)astFactory.create(EXPR,"EXPR")).add(astFactory.dupTree(ex1_AST)));
						// The previous dims tree is copied before nesting, so each level owns
						// distinct nodes. Each extra index therefore copies every level built
						// before it.
						dims = (LinePragmaCommonAST)astFactory.make( (new ASTArray(3)).add((LinePragmaCommonAST)astFactory.create(6,"[")).add(astFactory.dupTree(dims)).add(ex1_AST));
					}
				}
				else
				{
					break;
				}
				
			}
		}    // ( ... )*
		// The folded dims tree replaces anything currentAST had collected. While guessing, dims is
		// null and so is the returned tree.
		if ( inputState.guessing==0 )
		{
			indexList_AST = (LinePragmaCommonAST)currentAST.root;
			indexList_AST = dims;
			currentAST.root = indexList_AST;
			if ( (null != indexList_AST) && (null != indexList_AST.getFirstChild()) )
				currentAST.child = indexList_AST.getFirstChild();
			else
				currentAST.child = indexList_AST;
			currentAST.advanceChildToEnd();
		}
		returnAST = indexList_AST;
		ASTPair.PutInstance(currentAST);
	}
	
	/// <summary>
	/// Returns the tree left by the most recent rule call. It is null if that call ran while
	/// guessing or failed before assigning a result.
	/// </summary>
	public LinePragmaCommonAST getAST()
	{
		return (LinePragmaCommonAST) returnAST;
	}
	
	/// <summary>
	/// Creates a factory that makes LinePragmaCommonAST nodes only when none was set, so a factory
	/// supplied beforehand is kept. Both paths then size it by the same call.
	/// </summary>
	private void initializeFactory()
	{
		{
			if (astFactory == null) {
				astFactory = new antlr.ASTFactory("LinePragmaCommonAST");
			}
			initializeASTFactory( astFactory );
		}
	}
	/// <summary>
	/// Sets the factory's highest node type to IGNORED, so its per-type node class lookup covers
	/// every token type up to that value.
	/// </summary>
	public static void initializeASTFactory( ASTFactory factory )
	{
		factory.setMaxNodeType(IGNORED);
	}
	
	/// <summary>
	/// Each mk_tokenSet_N_ returns a token-type bitmap in ANTLR BitSet layout: bit k of element i
	/// stands for token type 64*i + k. A negative element means its top bit is set.
	/// </summary>
	private static long[] mk_tokenSet_0_()
	{
		long[] data = { -2204793492574175232L, -9429411736596138L, 2882314941359423311L, 4088L, 0L, 0L, 0L, 0L};
		return data;
	}
	private static long[] mk_tokenSet_1_()
	{
		long[] data = { -2168764678371147774L, -422212465077250L, -281493771387057L, 4095L, 0L, 0L, 0L, 0L};
		return data;
	}
	private static long[] mk_tokenSet_2_()
	{
		long[] data = { -869476203054628862L, -9429411736595978L, 2882321334552461135L, 4088L, 0L, 0L, 0L, 0L};
		return data;
	}
	private static long[] mk_tokenSet_3_()
	{
		// This array has six elements instead of eight. Trailing zero elements add no members, so
		// the shorter length does not change which types the set holds.
		long[] data = { 72057594037927936L, 603979776L, 16793600L, 0L, 0L, 0L};
		return data;
	}
	private static long[] mk_tokenSet_4_()
	{
		long[] data = { -2277976986518945792L, 4601552928912691472L, 2882303795876888399L, 2040L, 0L, 0L, 0L, 0L};
		return data;
	}
	private static long[] mk_tokenSet_5_()
	{
		long[] data = { -2168764678371147774L, -422212465077258L, -281494127378609L, 4095L, 0L, 0L, 0L, 0L};
		return data;
	}
	private static long[] mk_tokenSet_6_()
	{
		long[] data = { 1125899907235840L, -4610982340246634490L, 11141178720256L, 0L, 0L, 0L};
		return data;
	}
	private static long[] mk_tokenSet_7_()
	{
		long[] data = { -2276851086608302080L, 72690929697280392L, 2882303800540921856L, 4088L, 0L, 0L, 0L, 0L};
		return data;
	}
	private static long[] mk_tokenSet_8_()
	{
		long[] data = { -2277976986519339008L, 72057603215054080L, 2882303795876855808L, 2040L, 0L, 0L, 0L, 0L};
		return data;
	}
	private static long[] mk_tokenSet_9_()
	{
		long[] data = { -2168764695551016958L, -9429411736593546L, 2882321334552461135L, 4088L, 0L, 0L, 0L, 0L};
		return data;
	}
	private static long[] mk_tokenSet_10_()
	{
		long[] data = { -6889663004946726912L, 72057603215053056L, 2882303795876855808L, 2040L, 0L, 0L, 0L, 0L};
		return data;
	}
	private static long[] mk_tokenSet_11_()
	{
		long[] data = { -6889663004946726912L, 72057603231831808L, -1729382222550532096L, 2047L, 0L, 0L, 0L, 0L};
		return data;
	}
	private static long[] mk_tokenSet_12_()
	{
		long[] data = { -16L, -1537L, -1L, 268435455L, 0L, 0L, 0L, 0L};
		return data;
	}
	private static long[] mk_tokenSet_13_()
	{
		long[] data = { -281474976710672L, -1L, -1L, 268435455L, 0L, 0L, 0L, 0L};
		return data;
	}
	private static long[] mk_tokenSet_14_()
	{
		long[] data = { -2277976986519339008L, 72057603215053056L, 2882303795876855808L, 2040L, 0L, 0L, 0L, 0L};
		return data;
	}
	private static long[] mk_tokenSet_15_()
	{
		long[] data = { -2277976969339469824L, 72057603231840000L, -562915593682944L, 2047L, 0L, 0L, 0L, 0L};
		return data;
	}
	private static long[] mk_tokenSet_16_()
	{
		long[] data = { -2168764695551016958L, -9429411736594570L, 2882321334552461135L, 4088L, 0L, 0L, 0L, 0L};
		return data;
	}
	private static long[] mk_tokenSet_17_()
	{
		long[] data = { -2168764678371147774L, -422212465074178L, -18794676401L, 4095L, 0L, 0L, 0L, 0L};
		return data;
	}
	private static long[] mk_tokenSet_18_()
	{
		long[] data = { -2277976986519339008L, 72057603215053568L, 2882567678667522048L, 2040L, 0L, 0L, 0L, 0L};
		return data;
	}
	private static long[] mk_tokenSet_19_()
	{
		long[] data = { -2168764678371147774L, -9429411719818378L, -281494127411377L, 4095L, 0L, 0L, 0L, 0L};
		return data;
	}
	private static long[] mk_tokenSet_20_()
	{
		long[] data = { -2168764695551016958L, -9429411736595594L, 2882321334552461135L, 4088L, 0L, 0L, 0L, 0L};
		return data;
	}
	private static long[] mk_tokenSet_21_()
	{
		long[] data = { -2168764695551016958L, -9429411736594570L, 2882585217343127375L, 4088L, 0L, 0L, 0L, 0L};
		return data;
	}
	private static long[] mk_tokenSet_22_()
	{
		long[] data = { -2277976986519339008L, 72057603215053056L, 2882567678667522048L, 2040L, 0L, 0L, 0L, 0L};
		return data;
	}
	private static long[] mk_tokenSet_23_()
	{
		long[] data = { -2168764678371147774L, -9429411719817354L, -299086313455793L, 4095L, 0L, 0L, 0L, 0L};
		return data;
	}
	private static long[] mk_tokenSet_24_()
	{
		long[] data = { -2168764678371147774L, -422212465065986L, -281475517776049L, 4095L, 0L, 0L, 0L, 0L};
		return data;
	}
	private static long[] mk_tokenSet_25_()
	{
		long[] data = { 18014398509481984L, 536872448L, 545357767376896L, 0L, 0L, 0L};
		return data;
	}
	private static long[] mk_tokenSet_26_()
	{
		long[] data = { -2168764695555211264L, -9429411736596138L, 2882314941359423311L, 4088L, 0L, 0L, 0L, 0L};
		return data;
	}
	private static long[] mk_tokenSet_27_()
	{
		long[] data = { -2168764678371147776L, -422212465077250L, -287886964424881L, 4095L, 0L, 0L, 0L, 0L};
		return data;
	}
	private static long[] mk_tokenSet_28_()
	{
		long[] data = { -2168764695555211264L, -9429411736594090L, 2882314941359423311L, 4088L, 0L, 0L, 0L, 0L};
		return data;
	}
	private static long[] mk_tokenSet_29_()
	{
		// This array has only four elements; as with the other sets, its trailing zeros mark no
		// token types.
		long[] data = { 393216L, 402653184L, 0L, 0L};
		return data;
	}
	private static long[] mk_tokenSet_30_()
	{
		long[] data = { 393216L, 633318697598976L, 0L, 0L};
		return data;
	}
	private static long[] mk_tokenSet_31_()
	{
		long[] data = { 18014398509481984L, 633319234469888L, 0L, 0L};
		return data;
	}
	private static long[] mk_tokenSet_32_()
	{
		long[] data = { -2168764695551016958L, -9429411736596106L, 2882321334552461135L, 4088L, 0L, 0L, 0L, 0L};
		return data;
	}
	private static long[] mk_tokenSet_33_()
	{
		long[] data = { -2168764695551016958L, -9429411736594058L, 2882321334552461135L, 4088L, 0L, 0L, 0L, 0L};
		return data;
	}
	private static long[] mk_tokenSet_34_()
	{
		long[] data = { -2204793475390242816L, -4529987889391479832L, -299025970970616L, 4095L, 0L, 0L, 0L, 0L};
		return data;
	}
	private static long[] mk_tokenSet_35_()
	{
		// Each call allocates a new array, so changing one returned array does not alter what
		// later calls to the same method return.
		long[] data = { -2168764695555211264L, -9429411736596138L, 2882315012226383695L, 4088L, 0L, 0L, 0L, 0L};
		return data;
	}
}
}
