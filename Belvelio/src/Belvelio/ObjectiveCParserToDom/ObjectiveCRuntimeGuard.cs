namespace Belvelio.ObjectiveCParserToDom
{
	/// <summary>
	/// Declared only so the obfuscator's guard call in PostResolve2 compiles: every id answers
	/// enabled, so the pass runs as written.
	/// </summary>
	internal static class RuntimeGuard
	{
		internal static bool IsEnabled(int id)
		{
			return true;
		}
	}
}
