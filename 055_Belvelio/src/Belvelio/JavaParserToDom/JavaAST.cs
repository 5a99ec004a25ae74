namespace Belvelio.JavaParserToDom
{
    #region Using Directives
    using System.Collections;

    using GARVILIO.CSharp;
    using GARVILIO.CSharp.Configuration;
    using GARVILIO.CSharp.Emit;
    using GARVILIO.CSharp.Errors;
    using GARVILIO.CSharp.Parser;
    using GARVILIO.CSharp.StatementEvaluator;
    using GARVILIO.CSharp.SymbolTable;
    using GARVILIO.CSharp.Tree;
    using GARVILIO.Collections;
    using Belvelio.Dom;
    using Belvelio.Parser.ParserConfig;
    using System.Runtime.CompilerServices;
    using Belvelio.Dom.Generated;
    using Belvelio.ParserToDom;
    using QWhale.Syntax;
    using QWhale.Common;
    using GraphAnalysis;
    using Hashtable = System.Collections.Hashtable;
    using Belvelio.Common;
    #endregion

    #region namespace Belvelio.JavaParserToDom

    public partial class JavaAST : JavaFrameworksHelper, IAST
    {
        /// <summary>
        /// Static and public, so the counter value carries over between conversions unless code
        /// resets it.
        /// </summary>
        public  static int    startDefId   = 0;
        public  static bool   firstLoad    = true;
        private static DefinitionCollection p_symtab = new DefinitionCollection();

        /// <summary>
        /// The symbol table is one static instance shared by every JavaAST, so definitions from all
        /// converted files accumulate in it until something replaces or clears p_symtab.
        /// </summary>
        public static DefinitionCollection SymbolTable
        {
            // NoInlining keeps this getter a real call rather than letting the JIT fold it into
            // the caller.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return p_symtab; }
        }

        private bool AllMembers = false;
        public bool PROCESS_ASPX = false;    
        private SortedList FullNames = new SortedList();
        private Hashtable FullNamesHashTable = new Hashtable();
        private SortedList FullNamesArray = new SortedList();

        private SortedList VisitedClassesInst = new SortedList();
        private SortedList VisitedClassesDefs = new SortedList();
        private bool isBigProject = false;

        private int Go2ChildrenLevelCounter = 0;
        private SortedList cached = new SortedList();

        /// <summary> The token type </summary>

        private int ttype = JavaParserTokenTypes.NULL_TREE_LOOKAHEAD;

        /// <summary> The string or textual content of the AST</summary>

        protected string p_text;

        protected bool isDirty = false;           // if true:  a new type node has been added to the AST
                                                  //           after myStart we still did not reset the flag
                                                  //           after we finished the coversion of the new sub-tree

        protected TypeDecl curType=null;          // current type

        public antlr.CommonAST _tok = null;

        /// <summary>
        /// The public static field is shared by all instances, while p_filename holds a value per
        /// instance, so the two can differ.
        /// </summary>
        public static string filename = null;
        private string p_filename = null;

        private   LinePragma      p_linePragma;
        private   static int      mno   = 0;

        /// <summary>
        /// Static, so only one compile unit is current at a time across all instances; converting
        /// files concurrently would overwrite it.
        /// </summary>
        public static CompileUnit currentCompileUnit = null;
        /// <summary>
        /// The root scope has a null parent, which marks the outermost level of the scope chain.
        /// </summary>
        private static Scope      p_currentScope     = new Scope(null);


        private SortedList namespaceList;
        internal static ExpressionRootCollection rootExprs;
    }

    #endregion
}
