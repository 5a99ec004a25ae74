/*
 * Declares the state fields of the partial RubyAST class. The static fields belong to the type, so
 * every RubyAST instance in the process shares them. The instance fields hold per-object state.
 */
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

		public static bool firstLoad = true;

		public static int nsNum = 0;
		/// <summary>
		/// SortedList keeps entries ordered by key and rejects null or duplicate keys. The 10 only
		/// sets the initial capacity, and the list grows past it.
		/// </summary>
		protected static SortedList namespaceLocations = new SortedList(10);
		protected static ArrayList requireList = new ArrayList();
		protected static SortedList viewFolders = new SortedList();
		protected static SortedList controllerViewMethods = new SortedList();

		/// <summary>
		/// These lists are not initialized here, so they stay null until assigned.
		/// </summary>
		private SortedList VisitedClassesInst;
		private SortedList VisitedClassesDefs;

		protected bool isDirty;

		public static string fileContent;
		public static string[] fileLines;
		
		/// <summary>
		/// Shared static lists, so entries added through one instance remain visible to all others.
		/// </summary>
		public static ArrayList vars = new ArrayList();
		public static ArrayList declVars = new ArrayList();
		private string bi = null;
	}
}
