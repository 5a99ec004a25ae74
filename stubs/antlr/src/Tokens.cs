// Stand-in for the ANTLR 2.7 C# runtime: tokens, token streams and the lookahead buffer.
using System.Collections.Generic;

namespace antlr
{
	public interface IToken
	{
		int Type { get; set; }
		int getLine();
		void setLine(int l);
		int getColumn();
		void setColumn(int c);
		string getFilename();
		void setFilename(string name);
		string getText();
		void setText(string t);
	}

	/// <summary>A token that knows only its type; CommonToken adds text and position.</summary>
	public class Token : IToken
	{
		public const int NULL_TREE_LOOKAHEAD = 3;
		public const int INVALID_TYPE = 0;
		public const int EOF_TYPE = 1;
		public const int SKIP = -1;

		protected int type_ = INVALID_TYPE;

		public Token() { }
		public Token(int t) { type_ = t; }
		public Token(int t, string txt) { type_ = t; setText(txt); }

		public virtual int Type { get { return type_; } set { type_ = value; } }
		public virtual int getLine() { return 0; }
		public virtual void setLine(int l) { }
		public virtual int getColumn() { return 0; }
		public virtual void setColumn(int c) { }
		public virtual string getFilename() { return null; }
		public virtual void setFilename(string name) { }
		public virtual string getText() { return "<no text>"; }
		public virtual void setText(string t) { }

		public override string ToString()
		{
			return "[\"" + getText() + "\",<" + type_ + ">]";
		}
	}

	public class CommonToken : Token
	{
		protected int line;
		protected int col;
		protected string text;
		protected string filename;

		public CommonToken() { }
		public CommonToken(int t, string txt) { type_ = t; text = txt; }
		public CommonToken(string s) { text = s; }

		public override int getLine() { return line; }
		public override void setLine(int l) { line = l; }
		public override int getColumn() { return col; }
		public override void setColumn(int c) { col = c; }
		public override string getFilename() { return filename; }
		public override void setFilename(string name) { filename = name; }
		public override string getText() { return text; }
		public override void setText(string s) { text = s; }

		public override string ToString()
		{
			return "[\"" + getText() + "\",<" + type_ + ">,line=" + line + ",col=" + col + "]";
		}
	}

	/// <summary>Anything that hands out tokens one by one (a lexer).</summary>
	public interface TokenStream
	{
		IToken nextToken();
	}

	/// <summary>
	/// Lookahead over a token stream: LT(1) is the next token, LA(i) its type. Tokens are pulled
	/// from the stream on demand and kept, so mark/rewind can go back to any earlier position.
	/// </summary>
	public class TokenBuffer
	{
		protected internal TokenStream input;
		private readonly List<IToken> tokens = new List<IToken>();
		private int p = 0;

		public TokenBuffer(TokenStream input_)
		{
			input = input_;
		}

		private void fill(int amount)
		{
			while (tokens.Count < p + amount)
			{
				tokens.Add(input.nextToken());
			}
		}

		public IToken LT(int i)
		{
			fill(i);
			return tokens[p + i - 1];
		}

		public int LA(int i)
		{
			return LT(i).Type;
		}

		public void consume()
		{
			fill(1);
			p++;
		}

		public int mark()
		{
			return p;
		}

		public void rewind(int mark)
		{
			p = mark;
		}

		public TokenStream getInput()
		{
			return input;
		}
	}
}
