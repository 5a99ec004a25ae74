#region Imports

using System;
using System.Collections;
using System.IO.IsolatedStorage;
using System.Runtime.CompilerServices;
using antlr;
using antlr.collections;

using Belvelio.Dom;
using Belvelio.Dom.Base;
using Belvelio.ParserToDom;

using GARVILIO.CSharp;
using GARVILIO.CSharp.SymbolTable;
#endregion Imports

namespace Belvelio.CSParserToDom
{
	/// <summary>
	/// Summary description for CSAST
	/// </summary>
	public partial class CSAST : IAST
	{
		/// <summary>
		/// Static, so the symbol table is shared by every CSAST instance, and it is read only
		/// through the SymbolTable property.
		/// </summary>
		private static DefinitionCollection p_symtab = null;
		private bool AllMembers;
		public bool PROCESS_ASPX = false;
		public bool PROCESS_ASCX = false;
		public static int startDefId = 0;
		/// <summary>
		/// Static flags like this one survive between programs, so they must be reset by whoever
		/// loads a new program.
		/// </summary>
		public static bool firstLoad = true; //this should be initialized when new program is loaded in GUI
		public static int MAX_INHERITANCE_DEPTH = 10;
		private SortedList FullNames;
		private SortedList FullNamesArray;
		private Hashtable FullNamesHashTable;
		private SortedList VisitedClassesInst;
		private SortedList VisitedClassesDefs;
		private int Go2ChildrenLevelCounter = 0;
		/// <summary>
		/// Keyed entries; a SortedList rejects a duplicate key on Add, so existing entries must be
		/// checked first.
		/// </summary>
		private SortedList cached;  //cache storing compileunits and their details

		public static DefinitionCollection SymbolTable
		{
			// NoInlining keeps the getter a real call, so callers always read the current static
			// field.
			[MethodImpl(MethodImplOptions.NoInlining)] get { return p_symtab; }
		}

		private int ttype=0;
		
		protected string p_text; //added by us
		protected bool isDirty; //added by us
		protected Belvelio.Dom.TypeDecl curType;
		public antlr.CommonAST _tok;
		public static String filename = "";
		private string p_filename;
		private LinePragma p_linePragma = null;
		/// <summary>
		/// This is a counter that maintains a number for each method.
		/// </summary>
		private static int mno = 0;
		public static Belvelio.Dom.CompileUnit currentCompileUnit;
		/// <summary>
		/// Static, so only one current scope exists across all parsers at a time.
		/// </summary>
		private static GARVILIO.CSharp.SymbolTable.Scope p_currentScope;
		private SortedList namespaceList;
		internal static ExpressionRootCollection rootExprs = null;	
	}
}
