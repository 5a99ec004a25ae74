namespace Belvelio.CSParserToDom
{
	/// <summary>
	/// The guard the obfuscator put at the head of SolveAll/Solve (CSAST.SolveAll.cs). Declared only so those lines
	/// compile: nothing is blocked.
	/// </summary>
	internal static class ExecutionGuard
	{
		internal static bool IsBlocked(int id)
		{
			return false;
		}
	}
}
