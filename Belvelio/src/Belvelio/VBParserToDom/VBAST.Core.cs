using System.Collections;
using Belvelio.Dom;
using Belvelio.ParserToDom;
using GARVILIO.CSharp.SymbolTable;

namespace Belvelio.VBParserToDom
{
	/// <summary>
	/// The core of the VB tree walker: wraps one node of the VB parse tree and hands out its children
	/// through Factory. Wrapping the node, and the scope, symbol and resolve helpers the node classes
	/// and resolve passes use, come from ParserToDomAST (ParserToDomCore/ParserToDomAST.cs), through
	/// which GeneralAST's id counter and AddSymbol(id, definition) stay reachable unqualified. VB's
	/// setText and setType also pass the value on to the wrapped token.
	/// </summary>
	public partial class VBAST : ParserToDomAST<VBAST>
	{
		public static bool firstLoad = true; //this should be initialized when new program is loaded in GUI

		static VBAST()
		{
			// The base starts filename as null; VB's started as "", the file name of nodes made before one is set.
			filename = "";
		}

		public VBAST()
		{
			cached = new SortedList();
		}

		public VBAST(antlr.BaseAST tok) : base(tok)
		{
			cached = new SortedList();
		}

		public override void setText(string text_) { p_text = text_; if (_tok != null) _tok.setText(text_); }
		public override void setType(int ttype_) { ttype = ttype_; if (_tok != null) _tok.setType(ttype_); }

		public VBAST getFirstChild()
		{
			return _tok == null ? null : Factory((antlr.BaseAST)_tok.getFirstChild());
		}

		public VBAST getNextSibling()
		{
			return _tok == null ? null : Factory((antlr.BaseAST)_tok.getNextSibling());
		}

		public int getNumberOfChildren()
		{
			return _tok == null ? 0 : _tok.getNumberOfChildren();
		}
	}
}
