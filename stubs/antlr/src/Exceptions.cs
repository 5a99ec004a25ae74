// Stand-in for the ANTLR 2.7 C# runtime: the recognition and token-stream exceptions.
using System;
using System.IO;
using antlr.collections;
using antlr.collections.impl;

namespace antlr
{
	[Serializable]
	public class ANTLRException : Exception
	{
		public ANTLRException() { }
		public ANTLRException(string s) : base(s) { }
		public ANTLRException(string s, Exception inner) : base(s, inner) { }
	}

	/// <summary>A parse error at a place of a file; ToString gives "file:line:col: message".</summary>
	[Serializable]
	public class RecognitionException : ANTLRException
	{
		public string fileName;
		public int line = -1;
		public int column = -1;

		public RecognitionException() : base("parsing error") { }
		public RecognitionException(string s) : base(s) { }
		public RecognitionException(string s, string fileName_, int line_, int column_) : base(s)
		{
			fileName = fileName_;
			line = line_;
			column = column_;
		}

		public virtual string getFilename() { return fileName; }
		public virtual int getLine() { return line; }
		public virtual int getColumn() { return column; }

		public override string ToString()
		{
			string where = fileName == null ? "" : fileName + ":";
			if (line != -1)
			{
				where += line + ":";
				if (column != -1) where += column + ":";
			}
			return (where.Length > 0 ? where + " " : "") + Message;
		}
	}

	[Serializable]
	public class NoViableAltException : RecognitionException
	{
		public IToken token;
		public AST node;

		public NoViableAltException(IToken t, string fileName_)
			: base("NoViableAlt", fileName_, t == null ? -1 : t.getLine(), t == null ? -1 : t.getColumn())
		{
			token = t;
		}

		public NoViableAltException(AST t) : base("NoViableAlt", "<AST>", -1, -1)
		{
			node = t;
		}

		public override string Message
		{
			get
			{
				if (token != null) return "unexpected token: " + token;
				if (node == null) return "unexpected end of subtree";
				return "unexpected AST node: " + node;
			}
		}
	}

	[Serializable]
	public class MismatchedTokenException : RecognitionException
	{
		public IToken token;
		public int expecting;
		public BitSet set;
		public bool matchNot;
		internal string[] tokenNames;

		public MismatchedTokenException(string[] tokenNames_, IToken token_, int expecting_, bool matchNot_, string fileName_)
			: base("Mismatched Token", fileName_, token_ == null ? -1 : token_.getLine(), token_ == null ? -1 : token_.getColumn())
		{
			tokenNames = tokenNames_;
			token = token_;
			expecting = expecting_;
			matchNot = matchNot_;
		}

		public MismatchedTokenException(string[] tokenNames_, IToken token_, BitSet set_, bool matchNot_, string fileName_)
			: this(tokenNames_, token_, 0, matchNot_, fileName_)
		{
			set = set_;
		}

		private string name(int t)
		{
			return tokenNames != null && t >= 0 && t < tokenNames.Length ? tokenNames[t] : "<" + t + ">";
		}

		/// <summary>
		/// The wording differs from ANTLR's, which reads "expecting X, found 'text'" and names each
		/// member of a set by its token name; here a set prints through BitSet's own ToString.
		/// </summary>
		public override string Message
		{
			get
			{
				string found = token == null ? "<EOF>" : "\"" + token.getText() + "\"";
				if (set != null) return "unexpected token " + found + (matchNot ? ", expecting anything but " : ", expecting one of ") + set;
				return "unexpected token " + found + (matchNot ? ", expecting anything but " : ", expecting ") + name(expecting);
			}
		}
	}

	[Serializable]
	public class SemanticException : RecognitionException
	{
		public SemanticException(string s) : base(s) { }
		public SemanticException(string s, string fileName_, int line_, int column_) : base(s, fileName_, line_, column_) { }
	}

	[Serializable]
	public class MismatchedCharException : RecognitionException
	{
		public char foundChar;
		public int expecting;
		public bool matchNot;

		public MismatchedCharException(char c, char expecting_, bool matchNot_, CharScanner scanner)
			: base("Mismatched char", scanner.getFilename(), scanner.getLine(), scanner.getColumn())
		{
			foundChar = c;
			expecting = expecting_;
			matchNot = matchNot_;
		}

		/// <summary>
		/// ANTLR writes end of input as '&lt;EOF&gt;' and escapes newline, carriage return and tab;
		/// here the found character, EOF_CHAR included, is printed as it is.
		/// </summary>
		public override string Message
		{
			get
			{
				return "expecting " + (matchNot ? "anything but " : "") + "'" + (char)expecting + "', found '" + foundChar + "'";
			}
		}
	}

	[Serializable]
	public class NoViableAltForCharException : RecognitionException
	{
		public char foundChar;

		public NoViableAltForCharException(char c, string fileName_, int line_, int column_)
			: base("NoViableAlt", fileName_, line_, column_)
		{
			foundChar = c;
		}

		/// <summary>
		/// ANTLR prints a character outside printable ASCII as a hexadecimal code; this stub prints
		/// it as it is.
		/// </summary>
		public override string Message
		{
			get { return "unexpected char: '" + foundChar + "'"; }
		}
	}

	[Serializable]
	public class TokenStreamException : ANTLRException
	{
		public TokenStreamException() { }
		public TokenStreamException(string s) : base(s) { }
		public TokenStreamException(string s, Exception inner) : base(s, inner) { }
	}

	[Serializable]
	public class TokenStreamIOException : TokenStreamException
	{
		public IOException io;

		public TokenStreamIOException(IOException io_) : base(io_.Message, io_)
		{
			io = io_;
		}
	}

	/// <summary>A lexer error handed up through the token stream; recog holds the cause.</summary>
	[Serializable]
	public class TokenStreamRecognitionException : TokenStreamException
	{
		public RecognitionException recog;

		public TokenStreamRecognitionException(RecognitionException re) : base(re.Message, re)
		{
			recog = re;
		}

		public override string ToString()
		{
			return recog.ToString();
		}
	}
}
