/*
 * Holds one int, one string, one double and one bool side by side; each setVal overload, chosen by
 * argument type, writes its own field, and the matching getVal overload returns it through an out
 * parameter.
 */
#pragma warning disable 1591

using System.Security.Cryptography.X509Certificates;
using System.Runtime.CompilerServices;

namespace Belvelio
{
	public class ParamValue
	{
		/// <summary>
		/// Fields are independent, so setVal(5) leaves strVal unchanged; a field never set reads
		/// back as its default (0, null, 0.0 or false).
		/// </summary>
		private int intVal;
		private string strVal;
		private double dblVal;
		private bool boolVal;
		#region methods
		/// <summary>
		/// NoInlining stops the JIT from inlining this accessor, as on every method here.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void setVal(int val)
		{
			intVal = val;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void getVal(out int val)
		{
			val = intVal;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void setVal(string val)
		{
			strVal = val;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void getVal(out string val)
		{
			val = strVal;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void setVal(double val)
		{
			dblVal = val;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void getVal(out double val)
		{
			val = dblVal;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void setVal(bool val)
		{
			boolVal = val;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void getVal(out bool val)
		{
			val = boolVal;
		}
		#endregion
	}
}
