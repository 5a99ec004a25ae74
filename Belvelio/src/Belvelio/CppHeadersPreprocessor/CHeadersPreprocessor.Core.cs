using System.Collections;

namespace Belvelio.CppHeadersPreprocessor
{
    /// <summary>
    /// The state the include resolution shares across files: the include names already found
    /// missing (reset by CPPProject for each run), so each is searched for and reported once.
    /// </summary>
    public class CHeadersPreprocessor
    {
        public static SortedList headersNotFound = new SortedList();
    }

    /// <summary>
    /// Where CResolveIncludes looks for an include: the including file's folder and the system paths,
    /// or (eFull) the project's folders as well.
    /// </summary>
    public enum SearchOption
    {
        eIncludePaths,
        eFull
    }
}
