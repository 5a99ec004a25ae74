using System;
using System.Collections;
using System.Reflection;
using System.Runtime.CompilerServices;
using Belvelio.Dom;
using Belvelio.ParserToDom;
using GARVILIO.CSharp.Parse;
using GARVILIO.CSharp.SymbolTable;

namespace Belvelio.PLSQLParserToDom
{
	/// <summary>
	/// Core of PLSqlAST: wrapping a parse-tree node, navigation through Factory, and the
	/// scope and definition bookkeeping the node classes use while they build the DOM.
	/// </summary>
	public partial class PLSqlAST : IAST
	{
		private static DefinitionCollection p_symtab;
		public static int startDefId;
		private SortedList FullNames;
		private Hashtable FullNamesHashTable;
		private SortedList FullNamesArray;
		private int Go2ChildrenLevelCounter;
		private SortedList cached;
		private int ttype;
		protected string p_text;
		protected TypeDecl curType;
		public antlr.CommonAST _tok;
		public static string filename;
		private string p_filename;
		private LinePragma p_linePragma;
		private static int mno;
		public static CompileUnit currentCompileUnit;
		private static Scope p_currentScope;
		private SortedList namespaceList;
		private Hashtable nsIds = new Hashtable();
		internal static ExpressionRootCollection rootExprs;

		public static DefinitionCollection SymbolTable
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return p_symtab; }
		}

		static PLSqlAST()
		{
			p_symtab = new DefinitionCollection();
			rootExprs = new ExpressionRootCollection();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public PLSqlAST()
		{
			FullNames = new SortedList();
			FullNamesHashTable = new Hashtable();
			FullNamesArray = new SortedList();
			p_filename = "";
			p_linePragma = new LinePragma();
			namespaceList = new SortedList();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public PLSqlAST(antlr.BaseAST tok)
			: this()
		{
			if (tok == null)
				return;
			_tok = tok as antlr.CommonAST;
			p_text = tok.getText();
			ttype = tok.Type;
			p_filename = filename;
			p_linePragma.FileName = filename;
			LinePragmaCommonAST lp = tok as LinePragmaCommonAST;
			if (lp != null)
			{
				p_linePragma.Line = lp.Line;
				p_linePragma.Column = lp.Column;
				p_linePragma.Length = lp.Length;
			}
		}

		public string FileName
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return p_filename; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { p_filename = value; }
		}

		public int Type
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return ttype; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { ttype = value; }
		}

		public LinePragma LinePragma
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return p_linePragma; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { p_linePragma = value; }
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual IGraph GetGraph(CSharpGraph father)
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual IGraph GetGraph(IGraph graph, CSharpGraph father)
		{
			try
			{
				graph._father = father;
				graph._no = ++mno;
				graph.LinePragma = LinePragma;
			}
			catch (Exception e)
			{
				Log.Write(MethodBase.GetCurrentMethod().Name + ": " + e);
			}
			return graph;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override string ToString()
		{
			return p_text + " (" + GetType().Name + ")";
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public string getText() { return p_text; }
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void setText(string text_) { p_text = text_; }
	
		public static ScopeCollection ScopeTable
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return currentCompileUnit.ScopeTable; }
		}

		public static Scope CurrentScope
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return p_currentScope; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { p_currentScope = value; }
		}
	}
}
