/*
 * Declares the fields of one part of a partial AST class built on ParserToDomAST: a few
 * per-instance flags and sorted lists, and a larger set of static maps keyed by strings. Static
 * members are shared by every instance, so a value one instance stores in them is seen by all
 * others until it is replaced.
 */
using System.Collections.Generic;
using antlr;
using Belvelio.Dom;
using Belvelio.PhpParser;
using Belvelio.ParserToDom;
using GARVILIO.CSharp.SymbolTable;
using System.Collections;
using CxOptimizer;
using VariableKind = GARVILIO.CSharp.SymbolTable.VariableKind;
using System.Security.Policy;

namespace Belvelio.PhpParserToDom
{
	public partial class PhpAST : ParserToDomAST<PhpAST>, Belvelio.ParserToDom.IAST
	{
		bool AllMembers;

		public bool PROCESS_ASPX;
		/// <summary>
		/// The new modifier hides an inherited member of the same name, so code reaching it through
		/// the base type uses a different member.
		/// </summary>
		public static new bool firstLoad;
		public static string s_DirectoryName;
		
		protected ASTFactory antlrAstFactory;
		protected static ASTFactory staticAntlrAstFactory;
		
		/// <summary>
		/// None of these static maps is created in its declaration, so each is null until assigned.
		/// </summary>
		public static Dictionary<string, antlr.collections.AST> p_fileName2Ast;
        public static Dictionary<string, List<string>> p_fileName2Dependent;
		public static Dictionary<string, string> p_fileName2className;
		public static Dictionary<string, string> p_className2fileName;
		public static Dictionary<string, KeyValuePair<ClassDecl, Scope>> p_class2ClassDeclAndScope;
		public static Dictionary<string, List<string>> p_classesWhoDoIImport;
		public static Dictionary<string, List<string>> p_classesWhoImportsMe;
        public static Dictionary<string, List<KeyValuePair<string, string>>> p_variable2ClassAndTypeInTheClass;
        public static Dictionary<string, List<KeyValuePair<string, string>>> p_class2Variables;

        public static Dictionary<string, KeyValuePair<string,bool> > s_MethodUnknownReferenceNames;
        public static Dictionary<string, KeyValuePair<string, bool>> s_ClassUnknownReferenceNames;
       
        public static string _BaseObjectType;
        public static Dictionary<string, KeyValuePair<string, bool>> s_MethodUnknownReferenceGlobalUseNames;
        public static Dictionary<string, KeyValuePair<string, bool>> s_MethodUnknownReferenceGlobalUseNamesInClassesTemp;

		public static List<PhpAST> s_topLevelClasses;
		public static List<PhpAST> s_topLevelMethods;
		/// <summary>
		/// A non-generic SortedList keeps entries ordered by key and rejects duplicate keys.
		/// </summary>
		private SortedList VisitedClassesInst;
        private SortedList VisitedClassesDefs;
		protected bool isDirty;
		public static string currentClassName;

		#region line pragma support
		static KeyValuePair<int, int> linePragmaOffsets;
		#endregion
	}
}
