using System;
using System.Collections;
using System.Windows.Forms;
using antlr;
using GARVILIO;
using GARVILIO.CSharp;
using Belvelio.Dom;
using Belvelio.Dom.Visitor;
using Belvelio.ParserToDom;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using SymbolTable = GARVILIO.CSharp.SymbolTable;

namespace Belvelio.CPPParserToDom
{
    public partial class CPPAST : IAST
    {
        #region Properties
        /// <summary>
        /// Static, so every CPPAST instance reads and writes one symbol table; it is null until
        /// p_symtab is assigned.
        /// </summary>
        public static SymbolTable.DefinitionCollection SymbolTable
        {
            // NoInlining keeps this getter a real call rather than letting the JIT fold it into
            // callers.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return CPPAST.p_symtab; }
        }
        #endregion

        #region Fields
        static SymbolTable.DefinitionCollection p_symtab;
        private bool AllMembers = false;

        public bool PROCESS_ASPX = false;
        public static int startDefId = 0;
        public static bool firstLoad = true;
        public static int nsNum = 0;
        public static String fileHashCode;
        SortedList FullNames;
        private Hashtable FullNamesHashTable;
        SortedList FullNamesArray;
        SortedList VisitedClassesInst;
        SortedList VisitedClassesDefs;
        int Go2ChildrenLevelCounter = 0;
        SortedList cached;
        #endregion

        public CPPAST() {
		  // A field initializer never runs before a constructor body, so cached is always null
		  // here and always gets a new list.
		  if( cached == null ) {
		    cached = new SortedList();
		  }
		}

		int ttype;

		protected string p_text;

		protected bool isDirty;

		protected TypeDecl curType;

        public antlr.CommonAST _tok;

        public static string filename ;
		string p_filename ;

		LinePragma p_linePragma;

		static int mno;



		/// <summary>
		/// Static fields like this and p_currentScope are shared by all instances, so two parses
		/// running at once would overwrite each other's state.
		/// </summary>
		public static CompileUnit currentCompileUnit;

		static SymbolTable.Scope p_currentScope;

		SortedList namespaceList;

		internal static SymbolTable.ExpressionRootCollection rootExprs;

	}
}
