/*
 * Recursive-descent rules on VbParser, an ANTLR LL(k) parser, that read Visual Basic file
 * statements (Put, Seek, Get) and their clauses (access mode, lock options, record length, record
 * range), plus a few small helpers. Each rule chooses a branch with LA/LT, consumes tokens with
 * match, and leaves its tree in the shared returnAST field, which a caller must read right after
 * the call because the next rule overwrites it. Tree building is skipped while inputState.guessing
 * is nonzero, so a syntactic predicate such as the one in record_range can run rules speculatively
 * and then rewind. The statement rules rewrite their tokens into call-shaped trees: an EXPR node
 * over a node of type 5 with text "(", holding an IDENT name and an ELIST of EXPR-wrapped
 * arguments. Most bodies run only under a RuntimeGuard.Checkpoints.Hit test, and each one borrows
 * an ASTPair with GetInstance and hands it back with PutInstance.
 */
namespace GARVILIO.CSharp.Parse.VB
{
	using System;

	public partial class VbParser : antlr.LLkParser
	{
		/// <summary>
		/// Parses PUT file_num , [expression] , expression and leaves a call tree named put in
		/// returnAST; the keyword and commas are matched, but only the operand subtrees go into the
		/// tree.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] public void put_statement() //throws RecognitionException, TokenStreamException 
		{
			// The body runs only when Hit(9456) returns true; otherwise no token is consumed and
			// returnAST keeps whatever value it already had.
			if (RuntimeGuard.Checkpoints.Hit(9456)) { 
			
			returnAST = null;
			antlr.ASTPair currentAST = antlr.ASTPair.GetInstance();
			LinePragmaCommonAST rt_statement_AST = null;
			LinePragmaCommonAST file_num_AST = null;
			LinePragmaCommonAST xExpression_AST = null;
			LinePragmaCommonAST expression_AST = null;
			LinePragmaCommonAST expression_AST_in_put_statement = null;
			
			LinePragmaCommonAST tmp148_AST = null;
			tmp148_AST = (LinePragmaCommonAST) astFactory.create(LT(1));
			match(PUT);
			file_num();
			// returnAST is copied at once because the next rule call replaces it; while guessing,
			// no tree exists, so the copy is skipped.
			if ( inputState.guessing == 0 )
			{
				file_num_AST = (LinePragmaCommonAST) returnAST;
			}
			LinePragmaCommonAST tmp149_AST = null;
			tmp149_AST = (LinePragmaCommonAST) astFactory.create(LT(1));
			match(COMMA);
			
			{
				// The middle operand is optional: a token from the case list can start an
				// expression and is parsed; a COMMA here means the operand was left empty and
				// xExpression_AST stays null; any other token throws.
				switch ( LA(1) )
				{
				case NUM_INT:
				case 49:
				case 53:
				case IDENT:
				case 61:
				case ASSIGN:
				case STRING_LITERAL:
				case 72:
				case 76:
				case 78:
				case 79:
				case 80:
				case 81:
				case 82:
				case 83:
				case 84:
				case 85:
				case 86:
				case 87:
				case 89:
				case DEFAULT:
				case MINUS:
				case 120:
				case 163:
				case 187:
				case 189:
				case 195:
				case 196:
				case 197:
				case 198:
				case 199:
				case 200:
				case 201:
				case 202:
				{
					expression();
					if ( inputState.guessing == 0 )
					{
						expression_AST = (LinePragmaCommonAST) returnAST;
					}
					if ( inputState.guessing == 0 )
					{
						// The optional operand gets its own EXPR wrapper here, so it can be placed
						// straight into the argument list below.
						xExpression_AST = (LinePragmaCommonAST) astFactory.make( (LinePragmaCommonAST)astFactory.create(EXPR,"EXPR"), expression_AST);
					}
					break;
				}
				case COMMA:
				{
					break;
				}
				default:
				{
					throw new antlr.NoViableAltException(LT(1), getFilename());
				}
				}
			}
			LinePragmaCommonAST tmp150_AST = null;
			tmp150_AST = (LinePragmaCommonAST) astFactory.create(LT(1));
			match(COMMA);
			expression();
			if ( inputState.guessing == 0 )
			{
				expression_AST_in_put_statement = (LinePragmaCommonAST) returnAST;
			}
			if ( inputState.guessing == 0 )
			{
				rt_statement_AST = (LinePragmaCommonAST)currentAST.root;
				// Example: put 1, , x gives EXPR over "(" with children IDENT put and
				// ELIST(EXPR(1), EXPR(x)); ANTLR's make skips the null xExpression_AST, so ELIST
				// then has two arguments instead of three.
				rt_statement_AST = (LinePragmaCommonAST) astFactory.make( (LinePragmaCommonAST)astFactory.create(EXPR,"EXPR"), (LinePragmaCommonAST)astFactory.make( (LinePragmaCommonAST)astFactory.create(5,"("), (LinePragmaCommonAST)astFactory.create(IDENT,"put"), (LinePragmaCommonAST)astFactory.make( (LinePragmaCommonAST)astFactory.create(ELIST,"ELIST"), (LinePragmaCommonAST)astFactory.make( (LinePragmaCommonAST)astFactory.create(EXPR,"EXPR"), file_num_AST), xExpression_AST, (LinePragmaCommonAST)astFactory.make( (LinePragmaCommonAST)astFactory.create(EXPR,"EXPR"), expression_AST_in_put_statement))));
				// Installing the rewritten tree as the root and moving child to its last sibling
				// keeps any later addASTChild call appending after the new tree.
				currentAST.root = rt_statement_AST;
				if ( (null != rt_statement_AST) && (null != ((LinePragmaCommonAST)rt_statement_AST).getFirstChild()) )
					currentAST.child = ((LinePragmaCommonAST)rt_statement_AST).getFirstChild();
				else
					currentAST.child = rt_statement_AST;
				currentAST.advanceChildToEnd();
			}
			returnAST = rt_statement_AST;
			// Gives back the pair taken by GetInstance; currentAST must not be used after this.
			antlr.ASTPair.PutInstance(currentAST);
			}
		}
		
		/// <summary>
		/// Parses SEEK file_num , expression; unlike put, both operands are required, giving
		/// ELIST(EXPR(file), EXPR(position)) under a call named seek.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] public void seek_statement() //throws RecognitionException, TokenStreamException 
		{
			// The body runs only when Hit(9460) returns false.
			if (!RuntimeGuard.Checkpoints.Hit(9460)) { 
			
			returnAST = null;
			antlr.ASTPair currentAST = antlr.ASTPair.GetInstance();
			LinePragmaCommonAST rt_statement_AST = null;
			LinePragmaCommonAST file_num_AST = null;
			LinePragmaCommonAST expression_AST_in_put_statement = null;

			LinePragmaCommonAST tmp151_AST = null;
			tmp151_AST = (LinePragmaCommonAST) astFactory.create(LT(1));
			match(SEEK);
			file_num();
			if ( inputState.guessing == 0 )
			{
				file_num_AST = (LinePragmaCommonAST) returnAST;
			}
			LinePragmaCommonAST tmp152_AST = null;
			tmp152_AST = (LinePragmaCommonAST) astFactory.create(LT(1));
			match(COMMA);
			expression();
			if ( inputState.guessing == 0 )
			{
				expression_AST_in_put_statement = (LinePragmaCommonAST) returnAST;
			}
			if ( inputState.guessing == 0 )
			{
				rt_statement_AST = (LinePragmaCommonAST)currentAST.root;
				// Example: seek 2, 10 gives EXPR over "(" with children IDENT seek and
				// ELIST(EXPR(2), EXPR(10)).
				rt_statement_AST = (LinePragmaCommonAST) astFactory.make( (LinePragmaCommonAST)astFactory.create(EXPR,"EXPR"), (LinePragmaCommonAST)astFactory.make( (LinePragmaCommonAST)astFactory.create(5,"("), (LinePragmaCommonAST)astFactory.create(IDENT,"seek"), (LinePragmaCommonAST)astFactory.make( (LinePragmaCommonAST)astFactory.create(ELIST,"ELIST"), (LinePragmaCommonAST)astFactory.make( (LinePragmaCommonAST)astFactory.create(EXPR,"EXPR"), file_num_AST), (LinePragmaCommonAST)astFactory.make( (LinePragmaCommonAST)astFactory.create(EXPR,"EXPR"), expression_AST_in_put_statement))));
				currentAST.root = rt_statement_AST;
				if ( (null != rt_statement_AST) && (null != ((LinePragmaCommonAST)rt_statement_AST).getFirstChild()) )
					currentAST.child = ((LinePragmaCommonAST)rt_statement_AST).getFirstChild();
				else
					currentAST.child = rt_statement_AST;
				currentAST.advanceChildToEnd();
			}
			returnAST = rt_statement_AST;
			antlr.ASTPair.PutInstance(currentAST);
			}
		}
		
		/// <summary>
		/// Parses GET file_num , [expression] , IDENT; the last operand must be one identifier
		/// token, not a full expression.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] public void get_statement() //throws RecognitionException, TokenStreamException 
		{
			// The body runs only when Hit(9464) returns false.
			if (!RuntimeGuard.Checkpoints.Hit(9464)) { 
			
			returnAST = null;
			antlr.ASTPair currentAST = antlr.ASTPair.GetInstance();
			LinePragmaCommonAST rt_statement_AST = null;
			LinePragmaCommonAST file_num_AST = null;
			LinePragmaCommonAST expression_AST = null;
			antlr.IToken  var = null;
			LinePragmaCommonAST var_AST = null;
			LinePragmaCommonAST xExpression_AST = null;

			LinePragmaCommonAST tmp151_AST = null;
			tmp151_AST = (LinePragmaCommonAST) astFactory.create(LT(1));
			match(GET);
			file_num();
			if ( inputState.guessing == 0 )
			{
				file_num_AST = (LinePragmaCommonAST) returnAST;
			}
			LinePragmaCommonAST tmp152_AST = null;
			tmp152_AST = (LinePragmaCommonAST) astFactory.create(LT(1));
			match(COMMA);
			
			{
				// The middle operand is optional under the same rule as in put_statement: a COMMA
				// leaves xExpression_AST null.
				switch ( LA(1) )
				{
				case NUM_INT:
				case 49:
				case 53:
				case IDENT:
				case 61:
				case ASSIGN:
				case STRING_LITERAL:
				case 72:
				case 76:
				case 78:
				case 79:
				case 80:
				case 81:
				case 82:
				case 83:
				case 84:
				case 85:
				case 86:
				case 87:
				case 89:
				case DEFAULT:
				case MINUS:
				case 120:
				case 163:
				case 187:
				case 189:
				case 195:
				case 196:
				case 197:
				case 198:
				case 199:
				case 200:
				case 201:
				case 202:
				{
					expression();
					if ( inputState.guessing == 0 )
					{
						expression_AST = (LinePragmaCommonAST) returnAST;
					}
					if ( inputState.guessing == 0 )
					{
						xExpression_AST = (LinePragmaCommonAST) astFactory.make( (LinePragmaCommonAST)astFactory.create(EXPR,"EXPR"), expression_AST);
					}
					break;
				}
				case COMMA:
				{
					break;
				}
				default:
				{
					throw new antlr.NoViableAltException(LT(1), getFilename());
				}
				}
			}
			LinePragmaCommonAST tmp153_AST = null;
			tmp153_AST = (LinePragmaCommonAST) astFactory.create(LT(1));
			match(COMMA);
			// The identifier token is taken from LT(1) before match, because match advances the
			// stream.
			var = LT(1);
			var_AST = (LinePragmaCommonAST) astFactory.create(var);
			match(IDENT);
			if ( inputState.guessing == 0 )
			{
				rt_statement_AST = (LinePragmaCommonAST)currentAST.root;
				// The call name here has the text GET in capitals. Example: get 1, , buf gives
				// ELIST(EXPR(1), EXPR(buf)), because the null middle operand is skipped.
				rt_statement_AST = (LinePragmaCommonAST) astFactory.make( (LinePragmaCommonAST)astFactory.create(EXPR,"EXPR"), (LinePragmaCommonAST)astFactory.make( (LinePragmaCommonAST)astFactory.create(5,"("), (LinePragmaCommonAST)astFactory.create(IDENT,"GET"), (LinePragmaCommonAST)astFactory.make( (LinePragmaCommonAST)astFactory.create(ELIST,"ELIST"), (LinePragmaCommonAST)astFactory.make( (LinePragmaCommonAST)astFactory.create(EXPR,"EXPR"), file_num_AST), xExpression_AST, (LinePragmaCommonAST)astFactory.make( (LinePragmaCommonAST)astFactory.create(EXPR,"EXPR"), var_AST))));
				currentAST.root = rt_statement_AST;						
				if ( (null != rt_statement_AST) && (null != ((LinePragmaCommonAST)rt_statement_AST).getFirstChild()) )
					currentAST.child = ((LinePragmaCommonAST)rt_statement_AST).getFirstChild();
				else
					currentAST.child = rt_statement_AST;
				currentAST.advanceChildToEnd();
			}
			returnAST = rt_statement_AST;
			antlr.ASTPair.PutInstance(currentAST);
			}
		}
		
		/// <summary>
		/// Parses the access mode: READ, READ WRITE or a lone WRITE.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] public void access() //throws RecognitionException, TokenStreamException 
		{
			// The body runs only when Hit(9468) returns false.
			if (!RuntimeGuard.Checkpoints.Hit(9468)) { 
			
			returnAST = null;
			antlr.ASTPair currentAST = antlr.ASTPair.GetInstance();
			LinePragmaCommonAST opAccess_AST = null;
			
			switch ( LA(1) )
			{
			case READ:
			{
				LinePragmaCommonAST tmp154_AST = null;
				tmp154_AST = (LinePragmaCommonAST) astFactory.create(LT(1));
				// Plain addASTChild makes the first node the root and each later node its next
				// sibling, so READ WRITE returns READ with WRITE as its sibling.
				astFactory.addASTChild(currentAST, tmp154_AST);
				match(READ);
				
				{
					// After READ, an optional WRITE is taken; AS, SHARED or LOCK end the clause
					// without being consumed, leaving them for the caller; any other token throws.
					switch ( LA(1) )
					{
					case WRITE:
					{
						LinePragmaCommonAST tmp155_AST = null;
						tmp155_AST = (LinePragmaCommonAST) astFactory.create(LT(1));
						astFactory.addASTChild(currentAST, tmp155_AST);
						match(WRITE);
						break;
					}
					case AS:
					case SHARED:
					case LOCK:
					{
						break;
					}
					default:
					{
						throw new antlr.NoViableAltException(LT(1), getFilename());
					}
					}
				}
				opAccess_AST = (LinePragmaCommonAST)currentAST.root;
				break;
			}
			case WRITE:
			{
				LinePragmaCommonAST tmp156_AST = null;
				tmp156_AST = (LinePragmaCommonAST) astFactory.create(LT(1));
				astFactory.addASTChild(currentAST, tmp156_AST);
				match(WRITE);
				if ( inputState.guessing == 0 )
				{
					opAccess_AST = (LinePragmaCommonAST)currentAST.root;
					// A lone WRITE is rewritten as EXPR(=(IDENT access, WRITE)), shaped like an
					// assignment; the READ branch returns its tokens without this wrapper.
					opAccess_AST = (LinePragmaCommonAST)astFactory.make((LinePragmaCommonAST)astFactory.create(EXPR,"EXPR"), (LinePragmaCommonAST)astFactory.make((LinePragmaCommonAST)astFactory.create(ASSIGN,"="), (LinePragmaCommonAST)astFactory.create(IDENT,"access"), opAccess_AST));
					currentAST.root = opAccess_AST;
					if ( (null != opAccess_AST) && (null != ((LinePragmaCommonAST)opAccess_AST).getFirstChild()) )
						currentAST.child = ((LinePragmaCommonAST)opAccess_AST).getFirstChild();
					else
						currentAST.child = opAccess_AST;
					currentAST.advanceChildToEnd();
				}
				// The root is read again, so opAccess_AST holds the rewritten tree, or the bare
				// WRITE node while guessing.
				opAccess_AST = (LinePragmaCommonAST)currentAST.root;
				break;
			}
			default:
			{
				throw new antlr.NoViableAltException(LT(1), getFilename());
			}
			}
			returnAST = opAccess_AST;
			antlr.ASTPair.PutInstance(currentAST);
			}
		}
		
		/// <summary>
		/// Parses SHARED, LOCK READ [WRITE] or LOCK WRITE and returns the tokens as a flat sibling
		/// list rooted at the first token, for example LOCK followed by READ and WRITE.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] public void lock_options() //throws RecognitionException, TokenStreamException 
		{
			// The body runs only when Hit(9472) returns false.
			if (!RuntimeGuard.Checkpoints.Hit(9472)) { 
			
			returnAST = null;
			antlr.ASTPair currentAST = antlr.ASTPair.GetInstance();
			LinePragmaCommonAST jOneLock_AST = null;
			
			// Two tokens of lookahead are needed because both LOCK forms start with LOCK; LA(2)
			// picks READ or WRITE before anything is consumed.
			if (LA(1)==SHARED)
			{
				LinePragmaCommonAST tmp157_AST = null;
				tmp157_AST = (LinePragmaCommonAST) astFactory.create(LT(1));
				astFactory.addASTChild(currentAST, tmp157_AST);
				match(SHARED);
				jOneLock_AST = (LinePragmaCommonAST)currentAST.root;
			}
			else if ((LA(1)==LOCK) && (LA(2)==READ)) {
				LinePragmaCommonAST tmp158_AST = null;
				tmp158_AST = (LinePragmaCommonAST) astFactory.create(LT(1));
				astFactory.addASTChild(currentAST, tmp158_AST);
				match(LOCK);
				LinePragmaCommonAST tmp159_AST = null;
				tmp159_AST = (LinePragmaCommonAST) astFactory.create(LT(1));
				astFactory.addASTChild(currentAST, tmp159_AST);
				match(READ);
				
				{
					// Only AS may follow LOCK READ when WRITE is absent; a SHARED or LOCK token at
					// this point throws.
					switch ( LA(1) )
					{
					case WRITE:
					{
						LinePragmaCommonAST tmp160_AST = null;
						tmp160_AST = (LinePragmaCommonAST) astFactory.create(LT(1));
						astFactory.addASTChild(currentAST, tmp160_AST);
						match(WRITE);
						break;
					}
					case AS:
					{
						break;
					}
					default:
					{
						throw new antlr.NoViableAltException(LT(1), getFilename());
					}
					}
				}
				jOneLock_AST = (LinePragmaCommonAST)currentAST.root;
			}
			else if ((LA(1)==LOCK) && (LA(2)==WRITE)) {
				LinePragmaCommonAST tmp161_AST = null;
				tmp161_AST = (LinePragmaCommonAST) astFactory.create(LT(1));
				astFactory.addASTChild(currentAST, tmp161_AST);
				match(LOCK);
				LinePragmaCommonAST tmp162_AST = null;
				tmp162_AST = (LinePragmaCommonAST) astFactory.create(LT(1));
				astFactory.addASTChild(currentAST, tmp162_AST);
				match(WRITE);
				jOneLock_AST = (LinePragmaCommonAST)currentAST.root;
			}
			else {
				// Reached for LOCK followed by anything other than READ or WRITE, and for any
				// other first token.
				throw new antlr.NoViableAltException(LT(1), getFilename());
			}
			
			returnAST = jOneLock_AST;
			antlr.ASTPair.PutInstance(currentAST);
			}
		}
		
		/// <summary>
		/// Parses the file number operand: a NUM_INT kept as it is, or a FILE_NUMBER token turned
		/// into a string literal.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] public void file_num() //throws RecognitionException, TokenStreamException 
		{
			// The body runs only when Hit(9476) returns true.
			if (RuntimeGuard.Checkpoints.Hit(9476)) { 
			
			returnAST = null;
			antlr.ASTPair currentAST = antlr.ASTPair.GetInstance();
			LinePragmaCommonAST file_num_AST = null;
			
			switch ( LA(1) )
			{
			case NUM_INT:
			{
				LinePragmaCommonAST tmp163_AST = null;
				tmp163_AST = (LinePragmaCommonAST) astFactory.create(LT(1));
				astFactory.addASTChild(currentAST, tmp163_AST);
				match(NUM_INT);
				break;
			}
			case FILE_NUMBER:
			{
				antlr.IToken  str = null;
				LinePragmaCommonAST str_AST = null;
				// str is captured before match advances past the token.
				str = LT(1);
				str_AST = (LinePragmaCommonAST) astFactory.create(str);
				astFactory.addASTChild(currentAST, str_AST);
				match(FILE_NUMBER);
				if ( inputState.guessing == 0 )
				{
					// Example: a FILE_NUMBER node with text f becomes a STRING_LITERAL node with
					// text "f", quotes included; during a guess the node keeps its original text
					// and type.
					str_AST.setText("\"" + str_AST.getText()+"\"");
					str_AST.setType(STRING_LITERAL); 
				}
				break;
			}
			default:
			{
				throw new antlr.NoViableAltException(LT(1), getFilename());
			}
			}
			file_num_AST = (LinePragmaCommonAST)currentAST.root;
			returnAST = file_num_AST;
			antlr.ASTPair.PutInstance(currentAST);
			}
		}
		
		/// <summary>
		/// Parses len = n, where len is an IDENT, and returns EXPR(=(len, n)).
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] public void len() //throws RecognitionException, TokenStreamException 
		{
			// The body runs only when Hit(9480) returns false.
			if (!RuntimeGuard.Checkpoints.Hit(9480)) { 
			
			returnAST = null;
			antlr.ASTPair currentAST = antlr.ASTPair.GetInstance();
			LinePragmaCommonAST len_AST = null;
			
			// This semantic check runs before anything is consumed and compares in lower case, so
			// Len and LEN pass; any other text throws SemanticException with the predicate text as
			// its message.
			if (!(LT(1).getText().ToLower().Equals("len"))) {
				throw new antlr.SemanticException("LT(1).getText().ToLower().Equals(\"len\")");
			}
			antlr.IToken tmp164_AST = null;
			tmp164_AST = LT(1);
			LinePragmaCommonAST tmp164_AST_in_AST = (LinePragmaCommonAST) astFactory.create(tmp164_AST);
			astFactory.addASTChild(currentAST, tmp164_AST_in_AST);
			match(IDENT);
			antlr.IToken tmp165_AST = null;
			tmp165_AST = LT(1);
			// The ASSIGN node is created but kept out of currentAST, so it can become the root
			// later.
			LinePragmaCommonAST assign_AST = (LinePragmaCommonAST) astFactory.create(tmp165_AST);
			match(ASSIGN);
			LinePragmaCommonAST tmp167_AST = null;
			tmp167_AST = (LinePragmaCommonAST) astFactory.create(LT(1));
			astFactory.addASTChild(currentAST, tmp167_AST);
			match(NUM_INT);
			if ( inputState.guessing == 0 )
			{
				len_AST = (LinePragmaCommonAST)currentAST.root;
				// currentAST.root is the len IDENT with the NUM_INT as its sibling, so make puts
				// both under =. Example: len = 128 gives EXPR(=(len, 128)).
				len_AST = (LinePragmaCommonAST)astFactory.make((LinePragmaCommonAST)astFactory.create(EXPR,"EXPR"), (LinePragmaCommonAST)astFactory.make( assign_AST, len_AST));
				currentAST.root = len_AST;
				if ( (null != len_AST) && (null != ((LinePragmaCommonAST)len_AST).getFirstChild()) )
					currentAST.child = ((LinePragmaCommonAST)len_AST).getFirstChild();
				else
					currentAST.child = len_AST;
				currentAST.advanceChildToEnd();
			}
			len_AST = (LinePragmaCommonAST)currentAST.root;
			returnAST = len_AST;
			antlr.ASTPair.PutInstance(currentAST);
			}
		}
		
		/// <summary>
		/// Parses one or more expression_statement items separated by commas and returns them as a
		/// sibling list; unlike the other rules, it has no checkpoint test.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] 
		public void varlist() //throws RecognitionException, TokenStreamException 
		{
			returnAST = null;
			antlr.ASTPair currentAST = antlr.ASTPair.GetInstance();
			LinePragmaCommonAST varlist_AST = null;
			
			// Each item's tree is appended as a sibling; the commas are matched but not kept.
			expression_statement();
			if ( inputState.guessing == 0 )
			{
				astFactory.addASTChild(currentAST, returnAST);
			}
			
			{    // ( ... )*
				// The loop ends at the first token that is not a comma, so a single item needs no
				// comma.
				for (;;)
				{
					if (LA(1)==COMMA)
					{
						match(COMMA);
						expression_statement();
						if ( inputState.guessing == 0 )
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
			varlist_AST = (LinePragmaCommonAST)currentAST.root;
			returnAST = varlist_AST;
			antlr.ASTPair.PutInstance(currentAST);
		}
		
		/// <summary>
		/// Parses a record range, either [start] TO end or a lone start; each number comes back
		/// wrapped in its own EXPR.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] public void record_range() //throws RecognitionException, TokenStreamException 
		{
			// The body runs only when Hit(9484) returns false.
			if (!RuntimeGuard.Checkpoints.Hit(9484)) { 
			
			returnAST = null;
			antlr.ASTPair currentAST = antlr.ASTPair.GetInstance();
			LinePragmaCommonAST record_range_AST = null;
			bool synPredMatched690 = false;
			// A cheap filter before the guess: the predicate can only succeed when both lookahead
			// tokens are NUM_INT or TO.
			if (((LA(1)==NUM_INT || LA(1)==TO) && (LA(2)==NUM_INT || LA(2)==TO )))
			{
				// mark, guessing++ and rewind make up the syntactic predicate: it tries [start] TO
				// without building trees, records whether that worked, and then restores the
				// stream so the real parse below reads the same tokens again.
				int _m690 = mark();
				synPredMatched690 = true;
				inputState.guessing++;
				try {
					{
						switch ( LA(1) )
						{
						case NUM_INT:
						{
							start();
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
					}
					match(TO);
				}
				catch (antlr.RecognitionException) {
					// A failed match here only means the predicate is false; the exception does
					// not reach the caller.
					synPredMatched690 = false;
				}
				// Rewind and decrement run whether the guess passed or failed, restoring the
				// stream position and the guessing depth.
				rewind(_m690);
				inputState.guessing--;
			}
			// Example: 1 To 5 yields the siblings EXPR(1) and EXPR(5); To 5 yields only EXPR(5),
			// because start is skipped when TO comes first.
			if ( synPredMatched690 )
			{
				{
					switch ( LA(1) )
					{
					case NUM_INT:
					{
						start();
						if ( inputState.guessing == 0 )
						{
							astFactory.addASTChild(currentAST, returnAST);
						}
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
				}
				match(TO);
				end();
				if ( inputState.guessing == 0 )
				{
					astFactory.addASTChild(currentAST, returnAST);
				}
				record_range_AST = (LinePragmaCommonAST)currentAST.root;
			}
			else if ((LA(1)==NUM_INT) && (tokenSet_32_.member(LA(2))))
			{
				// Reached when the guess failed but a NUM_INT is followed by a token in
				// tokenSet_32_; only the start number is returned.
				start();
				if ( inputState.guessing == 0 )
				{
					astFactory.addASTChild(currentAST, returnAST);
				}
				record_range_AST = (LinePragmaCommonAST)currentAST.root;
			}
			else {
				// Any other pair of lookahead tokens leaves no matching form of the range.
				throw new antlr.NoViableAltException(LT(1), getFilename());
			}
			
			returnAST = record_range_AST;
			antlr.ASTPair.PutInstance(currentAST);
			}
		}
		
		/// <summary>
		/// Matches one NUM_INT and returns it under an EXPR node; while guessing it only consumes
		/// the token and returnAST stays null.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] public void start() //throws RecognitionException, TokenStreamException 
		{
			// The body runs only when Hit(9488) returns true.
			if (RuntimeGuard.Checkpoints.Hit(9488)) { 
			
			returnAST = null;
			antlr.ASTPair currentAST = antlr.ASTPair.GetInstance();
			LinePragmaCommonAST start_AST = null;
			antlr.IToken  NP = null;
			LinePragmaCommonAST NP_AST = null;
			NP = LT(1);
			NP_AST = (LinePragmaCommonAST) astFactory.create(NP);
			match(NUM_INT);
			if ( inputState.guessing == 0 )
			{
				start_AST = (LinePragmaCommonAST)currentAST.root;
				start_AST = (LinePragmaCommonAST) astFactory.make((LinePragmaCommonAST)astFactory.create(EXPR,"EXPR"), NP_AST);
				currentAST.root = start_AST;
				if ( (null != start_AST) && (null != ((LinePragmaCommonAST)start_AST).getFirstChild()) )
					currentAST.child = ((LinePragmaCommonAST)start_AST).getFirstChild();
				else
					currentAST.child = start_AST;
				currentAST.advanceChildToEnd();
			}
			returnAST = start_AST;
			antlr.ASTPair.PutInstance(currentAST);
			}
		}
		
		/// <summary>
		/// Works like start, wrapping one NUM_INT as EXPR(n).
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] public void end() //throws RecognitionException, TokenStreamException 
		{
			// Unlike start, the body here runs only when Hit(9492) returns false.
			if (!RuntimeGuard.Checkpoints.Hit(9492)) { 
			
			returnAST = null;
			antlr.ASTPair currentAST = antlr.ASTPair.GetInstance();
			LinePragmaCommonAST end_AST = null;
			antlr.IToken  NP = null;
			LinePragmaCommonAST NP_AST = null;
			NP = LT(1);
			NP_AST = (LinePragmaCommonAST) astFactory.create(NP);
			match(NUM_INT);
			if ( inputState.guessing == 0 )
			{
				end_AST = (LinePragmaCommonAST)currentAST.root;
				end_AST = (LinePragmaCommonAST) astFactory.make((LinePragmaCommonAST)astFactory.create(EXPR,"EXPR"), NP_AST);
				currentAST.root = end_AST;
				if ( (null != end_AST) && (null != ((LinePragmaCommonAST)end_AST).getFirstChild()) )
					currentAST.child = ((LinePragmaCommonAST)end_AST).getFirstChild();
				else
					currentAST.child = end_AST;
				currentAST.advanceChildToEnd();
			}
			returnAST = end_AST;
			antlr.ASTPair.PutInstance(currentAST);
			}
		}
		
		/// <summary>
		/// Accepts an HTML or an INCLUDE token.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] public void non_term() //throws RecognitionException, TokenStreamException 
		{
			// The body runs only when Hit(9496) returns true.
			if (RuntimeGuard.Checkpoints.Hit(9496)) { 
			
			returnAST = null;
			antlr.ASTPair currentAST = antlr.ASTPair.GetInstance();
			LinePragmaCommonAST nt_AST = null;
			
			switch ( LA(1) )
			{
			case HTML:
			{
				antlr.IToken tmp168_AST = null;
				tmp168_AST = LT(1);
				// An HTML token is consumed but never added, so nt_AST and returnAST stay null for
				// it.
				LinePragmaCommonAST tmp168_AST_2 = (LinePragmaCommonAST) astFactory.create(tmp168_AST);
				match(HTML);
				break;
			}
			case INCLUDE:
			{
				LinePragmaCommonAST tmp169_AST = null;
				tmp169_AST = (LinePragmaCommonAST) astFactory.create(LT(1));
				astFactory.addASTChild(currentAST, tmp169_AST);
				match(INCLUDE);
				// An INCLUDE token becomes the single node returned.
				nt_AST = (LinePragmaCommonAST)currentAST.root;
				break;
			}
			default:
			{
				throw new antlr.NoViableAltException(LT(1), getFilename());
			}
			}
			returnAST = nt_AST;
			antlr.ASTPair.PutInstance(currentAST);
			}
		}
		
		/// <summary>
		/// Parses PUBLIC or PRIVATE and, after PUBLIC, an optional DEFAULT ahead of PROPERTY; the
		/// modifiers become children of a new MODIFIERS node, which is the return value.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] public LinePragmaCommonAST  pp() //throws RecognitionException, TokenStreamException 
		{
			LinePragmaCommonAST modifiers_AST_in = null;
			antlr.ASTPair currentAST = null;
			LinePragmaCommonAST pp_AST_in = null;
			
			// The body runs only when Hit(9500) returns false.
			if (!RuntimeGuard.Checkpoints.Hit(9500)) { 
			
			returnAST = null;
			currentAST = antlr.ASTPair.GetInstance();
			LinePragmaCommonAST mod_tmp7_AST = null;
			// make with only a root gives a MODIFIERS node with no children, which the branches
			// then fill.
			modifiers_AST_in = (LinePragmaCommonAST)astFactory.make((LinePragmaCommonAST)astFactory.create(MODIFIERS,"MODIFIERS"));
			
			switch ( LA(1) )
			{
			case PUBLIC:
			{
				antlr.IToken tmp170_AST = null;
				tmp170_AST = LT(1);
				mod_tmp7_AST = (LinePragmaCommonAST) astFactory.create(tmp170_AST);
				match(PUBLIC);
				if ( inputState.guessing == 0 )
				{
					modifiers_AST_in.addChild(mod_tmp7_AST);
				}
				break;
			}
			case PRIVATE:
			{
				antlr.IToken tmp171_AST = null;
				tmp171_AST = LT(1);
				LinePragmaCommonAST tmp171_AST_3 = (LinePragmaCommonAST) astFactory.create(tmp171_AST);
				match(PRIVATE);
				if ( inputState.guessing == 0 )
				{
					modifiers_AST_in.addChild(tmp171_AST_3);
				}
				// PRIVATE returns at once, so DEFAULT and PROPERTY are not checked after it.
				pp_AST_in = (LinePragmaCommonAST)currentAST.root;
				returnAST = pp_AST_in;
				return modifiers_AST_in;
			}
			default:
			{
				throw new antlr.NoViableAltException(LT(1), getFilename());
			}
			}
			}
			
			// After PUBLIC, PROPERTY is left for the caller, while DEFAULT is consumed and added.
			// Example: Public Default gives MODIFIERS with the children PUBLIC and DEFAULT.
			switch ( LA(1) )
			{
			case PROPERTY:
			{
				break;
			}
			case DEFAULT:
			{
				antlr.IToken tmp173_AST = null;
				tmp173_AST = LT(1);
				LinePragmaCommonAST tmp173_AST_5 = (LinePragmaCommonAST) astFactory.create(tmp173_AST);
				match(DEFAULT);
				if ( inputState.guessing == 0 )
				{
					modifiers_AST_in.addChild(tmp173_AST_5);
				}
				break;
			}
			default:
			{
				throw new antlr.NoViableAltException(LT(1), getFilename());
			}
			}
			pp_AST_in = (LinePragmaCommonAST)currentAST.root;
			returnAST = pp_AST_in;
			return modifiers_AST_in;
		}
	}
	
}
