using System.Collections;
using System.Runtime.CompilerServices;
using Belvelio.Dom;
using Belvelio.ParserToDom;
using GARVILIO.CSharp.SymbolTable;

namespace Belvelio.ObjectiveCParserToDom
{
	public partial class ObjectiveCAST : IAST
	{
		/// <summary>
		/// Static, so every ObjectiveCAST instance shares this one symbol table.
		/// </summary>
		private static DefinitionCollection p_symtab;
		private bool AllMembers;
		public bool PROCESS_ASPX;
		public static int startDefId;
		public static bool firstLoad;
		private SortedList FullNames;
		private Hashtable FullNamesHashTable;
		private SortedList FullNamesArray;
		private SortedList VisitedClassesInst;
		private SortedList VisitedClassesDefs;
		private bool isBigProject;
		private int Go2ChildrenLevelCounter;
		private SortedList cached;
		private int ttype;
		protected string p_text;
		protected bool isDirty;
		protected TypeDecl curType;
		public antlr.CommonAST _tok;
		public static string filename;
		private string p_filename;
		private LinePragma p_linePragma;
		private static int mno;
		public static CompileUnit currentCompileUnit;
		/// <summary>
		/// Static like currentCompileUnit, so the current scope is shared by all instances rather
		/// than held per parse.
		/// </summary>
		private static Scope p_currentScope;
		private SortedList namespaceList;
		internal static ExpressionRootCollection rootExprs;
		private static string dg;

		public static DefinitionCollection SymbolTable
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return ObjectiveCAST.p_symtab;
			}
		}

		/// <summary>
		/// Backed by a static field, so a value set here is seen by every instance.
		/// </summary>
		public static string relativeProjectPath
		{
			// NoInlining keeps each accessor a real call that the JIT never inlines.
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return ObjectiveCAST.dg;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				ObjectiveCAST.dg = value;
			}
		}
	}
}
