using System.Collections;

namespace ASP
{
	/// <summary>
	/// The state of the JSP page conversion that JavaSolution resets at the start of each run: the pages already
	/// converted, the package counter and the page globals (the members its callers use).
	/// </summary>
	public class JSPConverter
	{
		public static ArrayList cachedFiles;
		public static int PackageCounter;
		public static ArrayList globals;
	}
}
