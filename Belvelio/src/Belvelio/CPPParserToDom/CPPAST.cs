/*
 * Part of the CPPAST class: it holds instance flags, sorted lists and static values, and a
 * constructor that sets up the cached list.
 */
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
        #endregion

        #region Fields
        private bool AllMembers = false;

        public bool PROCESS_ASPX = false;
        /// <summary>
        /// This field and the next two are static, so every CPPAST instance shares them.
        /// </summary>
        public static bool firstLoad = true;
        public static int nsNum = 0;
        public static String fileHashCode;
        SortedList VisitedClassesInst;
        SortedList VisitedClassesDefs;
        #endregion

        public CPPAST() {
		  // Creating the list only when it is null keeps any existing list instead of replacing
		  // it.
		  if( cached == null ) {
		    cached = new SortedList();
		  }
		}

		protected bool isDirty;
	}
}
