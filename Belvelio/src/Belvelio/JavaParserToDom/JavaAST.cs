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
        public  static bool   firstLoad    = true;

        private bool AllMembers = false;
        public bool PROCESS_ASPX = false;    

        private SortedList VisitedClassesInst = new SortedList();
        private SortedList VisitedClassesDefs = new SortedList();
        private bool isBigProject = false;

        protected bool isDirty = false;           // if true:  a new type node has been added to the AST
                                                  //           after myStart we still did not reset the flag
                                                  //           after we finished the coversion of the new sub-tree
    }

    #endregion
}
