/*
 * Holds part of ApexAST's state: per-instance flags, two sorted lists, and one static flag that
 * all instances share.
 */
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

        private bool AllMembers;
        public static bool firstLoad = true;

        /// <summary>
        /// SortedList throws on a null or duplicate key in Add, so re-adding the same key needs the
        /// indexer instead.
        /// </summary>
        private SortedList VisitedClassesInst = new SortedList();
        private SortedList VisitedClassesDefs = new SortedList();

        protected bool isDirty = false;
    }
}
