namespace Belvelio.JavaParserToDom
{
	/// <summary>
	/// The guard the obfuscator put at the head of SolveAll/Solve (JavaAST.SolveAll.cs). Declared only so those lines
	/// compile: no flag is set.
	/// </summary>
	internal static class RuntimeGuard
	{
		internal static class Flags
		{
			internal static bool IsSet(int id)
			{
				return false;
			}
		}
	}
}
