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
		private bool AllMembers;
		public bool PROCESS_ASPX = false;
		public bool PROCESS_ASCX = false;
		/// <summary>
		/// Static flags like this one survive between programs, so they must be reset by whoever
		/// loads a new program.
		/// </summary>
		public static bool firstLoad = true; //this should be initialized when new program is loaded in GUI
		public static int MAX_INHERITANCE_DEPTH = 10;
		private SortedList VisitedClassesInst;
		private SortedList VisitedClassesDefs;
		protected bool isDirty;
	}
}
