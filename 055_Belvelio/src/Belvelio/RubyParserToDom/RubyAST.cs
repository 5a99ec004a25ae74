using System.Collections;
using System.Collections.Generic;
using QWhale.Syntax.Parsers.Ruby;
using antlr;
using Belvelio.Dom;
using Belvelio.Analysis;
using Belvelio.Analysis.Common;
using NamespaceDef = GARVILIO.CSharp.SymbolTable.NamespaceDef;
using TypeDef = GARVILIO.CSharp.SymbolTable.TypeDef;
using Belvelio.AST;
using GARVILIO.CSharp.SymbolTable;
using GARVILIO.CSharp.Parser.Csx;
using Belvelio.Common;
using Belvelio.Utils;
using Belvelio.ParserToDom;

namespace Belvelio.RubyParserToDom
{
	public partial class RubyAST: IAST
	{
		private bool AllMembers;

		/// <summary>
		/// Static, and the property has no setter, so all RubyAST instances read one shared symbol
		/// table.
		/// </summary>
		private static DefinitionCollection p_symtab;
		/// <summary>
		/// A GARVILIO.CSharp.SymbolTable.DefinitionCollection that contains all the type's first level symbol tables.  
		/// Essentially, this is the root node of the symbol table tree.
		/// </summary>
		public static DefinitionCollection SymbolTable
		{
			// The JIT never inlines this getter, so every read of SymbolTable is a real call.
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

			get {return p_symtab;}
		}

		public static int startDefId;
		public static bool firstLoad = true;

		public static int nsNum = 0;
		/// <summary>
		/// Keys stay sorted and must be mutually comparable; adding a key already present throws
		/// ArgumentException. Capacity 10 is only a starting size.
		/// </summary>
		protected static SortedList namespaceLocations = new SortedList(10);
		protected static ArrayList requireList = new ArrayList();
		protected static SortedList viewFolders = new SortedList();
		protected static SortedList controllerViewMethods = new SortedList();

		private SortedList FullNames = null;
		private Hashtable FullNamesHashTable = null;
		private SortedList FullNamesArray = null;

		private SortedList VisitedClassesInst;
		private SortedList VisitedClassesDefs;
		private int Go2ChildrenLevelCounter;

		private SortedList cached = null;

		private int ttype; // token type
		
		protected string p_text;
		protected bool isDirty;
		protected TypeDecl curType;

		public CommonAST _tok;

		private string p_filename;
		/// <summary>
		/// Static, so every instance shares the current file's text and lines, unlike the
		/// per-instance p_filename.
		/// </summary>
		public static string fileContent;
		public static string[] fileLines;
		public static string filename;
		private LinePragma p_linePragma;
		
		protected static int mno = 1;
		
		/// <summary>
		/// A Belvelio.Dom.CompileUnit that represents the AST nodes for the current file.
		/// </summary>
		public static CompileUnit currentCompileUnit;

		private static Scope p_currentScope;
		private SortedList namespaceList;

		internal static ExpressionRootCollection rootExprs;
		public static ArrayList vars = new ArrayList();
		public static ArrayList declVars = new ArrayList();
		private string bi = null;
	}
}
