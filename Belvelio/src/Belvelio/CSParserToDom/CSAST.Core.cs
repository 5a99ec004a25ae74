using System.Collections;
using Belvelio.Dom;
using Belvelio.ParserToDom;
using GARVILIO.CSharp.SymbolTable;

namespace Belvelio.CSParserToDom
{
	/// <summary>
	/// The core of the C# tree walker: wraps one node of the C#-shaped parse tree and hands out its
	/// children through Factory. Wrapping the node, and the scope, symbol and resolve helpers the node
	/// classes and resolve passes use, come from ParserToDomAST (ParserToDomCore/ParserToDomAST.cs).
	/// </summary>
	public partial class CSAST : ParserToDomAST<CSAST>
	{
		static CSAST()
		{
			// The base starts filename as null; C#'s started as "". A file name set as CSAST.filename
			// before the first node is made (ILSolution, the tests) is kept.
			if (filename == null)
				filename = "";
		}

		public CSAST()
		{
			AllMembers = Configuration.ALL_MEMBERS;
			PROCESS_ASPX = Configuration.PROCESS_ASPX;
			VisitedClassesInst = new SortedList();
			VisitedClassesDefs = new SortedList();
			cached = new SortedList();
			isDirty = true;
		}

		public CSAST(antlr.BaseAST tok) : this()
		{
			WrapToken(tok);
			if (tok is CodeCritic.Parser.LinePragmaCommonAST)
			{
				CodeCritic.Parser.LinePragmaCommonAST lp = (CodeCritic.Parser.LinePragmaCommonAST)tok;
				p_linePragma.Line = lp.Line;
				p_linePragma.Column = lp.Column;
				p_linePragma.Length = lp.Length;
			}
		}

		public CSAST getFirstChild()
		{
			return _tok == null ? null : Factory((antlr.BaseAST)_tok.getFirstChild());
		}

		public CSAST getNextSibling()
		{
			return _tok == null ? null : Factory((antlr.BaseAST)_tok.getNextSibling());
		}

		public int getNumberOfChildren()
		{
			return _tok == null ? 0 : _tok.getNumberOfChildren();
		}

		/// <summary>Empties the symbol table and the queued root expressions of the C# walker.</summary>
		internal static void ResetTables()
		{
			if (p_symtab == null)
				p_symtab = new DefinitionCollection();
			p_symtab.Clear();
			if (rootExprs == null)
				rootExprs = new ExpressionRootCollection();
			rootExprs.Clear();
			p_currentScope = null;
			currentCompileUnit = null;
		}
	}
}
