/*
 * Part of ObjectiveCAST, an IAST implementation holding flags, two sorted lists and a static
 * project path.
 */
using System.Collections;
using System.Runtime.CompilerServices;
using Belvelio.Dom;
using Belvelio.ParserToDom;
using GARVILIO.CSharp.SymbolTable;

namespace Belvelio.ObjectiveCParserToDom
{
	public partial class ObjectiveCAST : IAST
	{
		private bool AllMembers;
		public bool PROCESS_ASPX;
		public static bool firstLoad;
		private SortedList VisitedClassesInst;
		private SortedList VisitedClassesDefs;
		private bool isBigProject;
		protected bool isDirty;
		private static string relativeProjectPathValue;

		/// <summary>
		/// Static, so one value is shared by every instance and by static callers.
		/// </summary>
		public static string relativeProjectPath
		{
			// NoInlining keeps this accessor an actual call.
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return ObjectiveCAST.relativeProjectPathValue;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				ObjectiveCAST.relativeProjectPathValue = value;
			}
		}
	}
}
