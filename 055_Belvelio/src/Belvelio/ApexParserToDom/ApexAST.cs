namespace Belvelio.ApexParserToDom
{
    using System.Collections;
    using System.Windows.Forms;
    using CxGeneral.FileFolder;
    using CxGeneral.Interfaces;
    using Belvelio.ParserToDom;
    using GARVILIO.CSharp.Expr;
    using GARVILIO.CSharp.SymbolTable;
    using Belvelio.Dom;
    using antlr;
    using antlr.collections;

    public partial class ApexAST : IAST
    {

        /// <summary>
        /// Static, so every ApexAST instance reads and adds to the same symbol table; definitions
        /// from one conversion stay visible to the next.
        /// </summary>
        static private DefinitionCollection p_symtab = new DefinitionCollection();
        private bool AllMembers;
        public static int startDefId = 0;
        public static bool firstLoad = true;

        public static DefinitionCollection SymbolTable
        {
            // The JIT must not inline this getter, so each read of SymbolTable stays a real method
            // call.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return p_symtab; }
        }

        private SortedList FullNames = new SortedList();
        private Hashtable FullNamesHashTable = new Hashtable();
        private SortedList FullNamesArray = new SortedList();
        private SortedList VisitedClassesInst = new SortedList();
        private SortedList VisitedClassesDefs = new SortedList();
        private int Go2ChildrenLevelCounter = 0;

        private SortedList cached = new SortedList();
        private int ttype = 0;
        protected string p_text = "";
        protected bool isDirty = false;
        protected TypeDecl curType;

        public CommonAST _tok;
        /// <summary>
        /// This static name is shared by all instances, unlike the per-instance p_filename below.
        /// </summary>
        public static string filename;
        private string p_filename;

        private LinePragma p_linePragma;
        private static int mno = 0;

        /// <summary>
        /// Static and null until a compile unit is set; code reading it must handle null.
        /// </summary>
        public static CompileUnit currentCompileUnit = null;
        private static Scope p_currentScope = new Scope();

        private SortedList namespaceList = new SortedList();

        internal static ExpressionRootCollection rootExprs;
    }
}
