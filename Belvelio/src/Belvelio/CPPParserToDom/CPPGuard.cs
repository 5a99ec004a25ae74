namespace Belvelio.CPPParserToDom
{
	/// <summary>
	/// Declared only so the obfuscator's guard call in PostResolve2 compiles: every id answers true,
	/// so the pass runs as written.
	/// </summary>
	internal static class FSharpQueriesInvoker
	{
		internal static bool InvokeFSharpQuery(int id)
		{
			return true;
		}
	}
}
