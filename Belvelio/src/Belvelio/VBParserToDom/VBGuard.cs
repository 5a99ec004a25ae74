namespace Belvelio.VBParserToDom
{
	/// <summary>
	/// The guard the obfuscator put at the head of PostResolve2 (VBAST.PostResolve2.cs). Declared only so that line
	/// compiles: no test is enabled, so the pass runs.
	/// </summary>
	internal static class UnitTestMode
	{
		internal static class TestManager
		{
			internal static bool TestIsEnabled(int id)
			{
				return false;
			}
		}
	}
}
