// Stand-in for the ANTLR 2.7 C# runtime: Parser, LLkParser and CharScanner with their shared input states.
using System;
using System.Collections;
using System.IO;
using System.Text;
using antlr.collections;
using antlr.collections.impl;

namespace antlr
{
	public class ParserSharedInputState
	{
		protected internal TokenBuffer input;
		public int guessing = 0;
		protected internal string filename;

		/// <summary>
		/// Unlike ANTLR, which also resets the token buffer, this stub clears only the guessing
		/// level and the file name.
		/// </summary>
		public virtual void reset()
		{
			guessing = 0;
			filename = null;
		}
	}

	/// <summary>Base of the generated parsers: matching, error reporting/recovery and the tree factory.</summary>
	public abstract class Parser
	{
		protected internal ParserSharedInputState inputState;
		protected internal string[] tokenNames;
		protected internal AST returnAST;
		protected internal ASTFactory astFactory;

		protected Parser() : this(new ParserSharedInputState()) { }

		protected Parser(ParserSharedInputState state)
		{
			inputState = state;
		}

		public abstract int LA(int i);
		public abstract IToken LT(int i);
		public abstract void consume();

		public virtual AST getAST() { return returnAST; }
		public virtual ASTFactory getASTFactory() { return astFactory; }
		public virtual void setASTFactory(ASTFactory f) { astFactory = f; }
		public virtual void setASTNodeClass(string cl) { astFactory.setASTNodeType(cl); }
		public virtual void setASTNodeType(string nodeType) { setASTNodeClass(nodeType); }

		public virtual string getFilename() { return inputState.filename; }
		public virtual void setFilename(string f) { inputState.filename = f; }
		public virtual ParserSharedInputState getInputState() { return inputState; }
		public virtual void setTokenBuffer(TokenBuffer t) { inputState.input = t; }

		public virtual int mark() { return inputState.input.mark(); }
		public virtual void rewind(int pos) { inputState.input.rewind(pos); }

		public virtual void match(int t)
		{
			if (LA(1) != t)
				throw new MismatchedTokenException(tokenNames, LT(1), t, false, getFilename());
			consume();
		}

		public virtual void match(BitSet b)
		{
			if (!b.member(LA(1)))
				throw new MismatchedTokenException(tokenNames, LT(1), b, false, getFilename());
			consume();
		}

		public virtual void matchNot(int t)
		{
			if (LA(1) == t)
				throw new MismatchedTokenException(tokenNames, LT(1), t, true, getFilename());
			consume();
		}

		public virtual void consumeUntil(int tokenType)
		{
			while (LA(1) != Token.EOF_TYPE && LA(1) != tokenType) consume();
		}

		public virtual void consumeUntil(BitSet set)
		{
			while (LA(1) != Token.EOF_TYPE && !set.member(LA(1))) consume();
		}

		/// <summary>Skips the offending token and then everything up to a token of the follow set.</summary>
		public virtual void recover(RecognitionException ex, BitSet tokenSet)
		{
			consume();
			consumeUntil(tokenSet);
		}

		public virtual void reportError(RecognitionException ex) { Console.Error.WriteLine(ex); }
		public virtual void reportError(string s) { Console.Error.WriteLine((getFilename() == null ? "" : getFilename() + ": ") + "error: " + s); }
	}

	/// <summary>A parser with k tokens of lookahead taken from a TokenBuffer.</summary>
	public class LLkParser : Parser
	{
		internal int k;

		public LLkParser(int k_)
		{
			k = k_;
		}

		public LLkParser(ParserSharedInputState state, int k_) : base(state)
		{
			k = k_;
		}

		public LLkParser(TokenBuffer tokenBuf, int k_)
		{
			k = k_;
			setTokenBuffer(tokenBuf);
		}

		public LLkParser(TokenStream lexer, int k_) : this(new TokenBuffer(lexer), k_) { }

		public override int LA(int i) { return inputState.input.LA(i); }
		public override IToken LT(int i) { return inputState.input.LT(i); }
		public override void consume() { inputState.input.consume(); }
	}

	/// <summary>Characters of a reader with lookahead and mark/rewind; EOF_CHAR past the end.</summary>
	public class InputBuffer
	{
		private readonly TextReader reader;
		private readonly StringBuilder chars = new StringBuilder();
		private bool eof;
		private int p = 0;

		public InputBuffer(TextReader r)
		{
			reader = r;
		}

		public char LA(int i)
		{
			while (!eof && chars.Length < p + i)
			{
				int c = reader.Read();
				if (c < 0) eof = true; else chars.Append((char)c);
			}
			return p + i - 1 < chars.Length ? chars[p + i - 1] : CharScanner.EOF_CHAR;
		}

		public void consume() { if (LA(1) != CharScanner.EOF_CHAR) p++; }
		public int mark() { return p; }
		public void rewind(int mark) { p = mark; }
	}

	public class CharBuffer : InputBuffer
	{
		public CharBuffer(TextReader r) : base(r) { }
	}

	public class LexerSharedInputState
	{
		protected internal int column = 1;
		protected internal int line = 1;
		protected internal int tokenStartColumn = 1;
		protected internal int tokenStartLine = 1;
		protected internal InputBuffer input;
		protected internal string filename;
		public int guessing = 0;

		public LexerSharedInputState(InputBuffer inbuf) { input = inbuf; }
		public LexerSharedInputState(TextReader inr) : this(new CharBuffer(inr)) { }
		public LexerSharedInputState(Stream s) : this(new StreamReader(s)) { }

		public virtual InputBuffer getInput() { return input; }
	}

	/// <summary>
	/// Base of the lexers: character lookahead, matching, the text of the token being scanned,
	/// line/column tracking and token creation. Subclasses implement nextToken.
	/// </summary>
	public abstract class CharScanner : TokenStream
	{
		public const char EOF_CHAR = (char)0xFFFF;

		protected internal StringBuilder text = new StringBuilder();
		protected bool saveConsumedInput = true;
		protected bool caseSensitive = true;
		protected bool caseSensitiveLiterals = true;
		protected Hashtable literals = new Hashtable();
		protected internal int tabsize = 8;
		protected internal IToken returnToken_;
		protected internal LexerSharedInputState inputState;

		protected CharScanner(InputBuffer cb) : this(new LexerSharedInputState(cb)) { }

		protected CharScanner(LexerSharedInputState sharedState)
		{
			inputState = sharedState;
		}

		public abstract IToken nextToken();

		public virtual char LA(int i)
		{
			char c = inputState.input.LA(i);
			return caseSensitive || c == EOF_CHAR ? c : char.ToLower(c);
		}

		public virtual void consume()
		{
			if (inputState.guessing == 0)
			{
				char c = LA(1);
				if (saveConsumedInput && c != EOF_CHAR) text.Append(caseSensitive ? c : inputState.input.LA(1));
				if (c == '\t') tab(); else inputState.column++;
			}
			inputState.input.consume();
		}

		public virtual void consumeUntil(int c)
		{
			while (LA(1) != EOF_CHAR && LA(1) != c) consume();
		}

		public virtual void consumeUntil(BitSet set)
		{
			while (LA(1) != EOF_CHAR && !set.member(LA(1))) consume();
		}

		public virtual void match(char c)
		{
			if (LA(1) != c) throw new MismatchedCharException(LA(1), c, false, this);
			consume();
		}

		public virtual void match(string s)
		{
			foreach (char c in s) match(c);
		}

		/// <summary>
		/// A character outside the set raises NoViableAltForCharException in this stub, where ANTLR
		/// raises MismatchedCharException carrying the set.
		/// </summary>
		public virtual void match(BitSet b)
		{
			if (!b.member(LA(1))) throw new NoViableAltForCharException(LA(1), getFilename(), getLine(), getColumn());
			consume();
		}

		public virtual void matchNot(char c)
		{
			if (LA(1) == c) throw new MismatchedCharException(LA(1), c, true, this);
			consume();
		}

		public virtual void newline()
		{
			inputState.line++;
			inputState.column = 1;
		}

		public virtual void tab()
		{
			int c = getColumn();
			setColumn(((c - 1) / tabsize + 1) * tabsize + 1);
		}

		/// <summary>Starts a new token: clears the text and records where the token begins.</summary>
		public virtual void resetText()
		{
			text.Length = 0;
			inputState.tokenStartColumn = inputState.column;
			inputState.tokenStartLine = inputState.line;
		}

		/// <summary>
		/// This stub always builds a CommonToken, where ANTLR builds an instance of the token class
		/// chosen with setTokenObjectClass.
		/// </summary>
		public virtual IToken makeToken(int t)
		{
			IToken tok = new CommonToken();
			tok.Type = t;
			tok.setColumn(inputState.tokenStartColumn);
			tok.setLine(inputState.tokenStartLine);
			tok.setFilename(inputState.filename);
			return tok;
		}

		public virtual int testLiteralsTable(int ttype)
		{
			return testLiteralsTable(text.ToString(), ttype);
		}

		public virtual int testLiteralsTable(string someText, int ttype)
		{
			object literalsIndex = literals[caseSensitiveLiterals ? someText : someText.ToLower()];
			return literalsIndex == null ? ttype : (int)literalsIndex;
		}

		public virtual string getText() { return text.ToString(); }
		public virtual void setText(string s) { resetText(); text.Append(s); }
		public virtual int getLine() { return inputState.line; }
		public virtual void setLine(int line) { inputState.line = line; }
		public virtual int getColumn() { return inputState.column; }
		public virtual void setColumn(int c) { inputState.column = c; }
		public virtual string getFilename() { return inputState.filename; }
		public virtual void setFilename(string f) { inputState.filename = f; }
		public virtual LexerSharedInputState getInputState() { return inputState; }
		public virtual int mark() { return inputState.input.mark(); }
		public virtual void rewind(int pos) { inputState.input.rewind(pos); }
		public virtual void reportError(RecognitionException ex) { Console.Error.WriteLine(ex); }
		public virtual void reportError(string s) { Console.Error.WriteLine((getFilename() == null ? "" : getFilename() + ": ") + "error: " + s); }
	}
}
