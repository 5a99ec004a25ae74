/*
 * Builds a per-task source folder path from SOURCE_PATH, read once: task 7 and source "ab" give
 * SOURCE_PATH\7_ab.
 */
using Belvelio.SolviNix;

namespace CommonUtils
{
  public class SourceCodeHelper
  {
    private static readonly string SOURCES_PATH = CxConfiguration.GetValue("SOURCE_PATH");

    public static string GetSourceDirectoryPath(long pTaskId, string pSourceId)
    {
        return SOURCES_PATH + "\\" + pTaskId+"_"+pSourceId;
    }
  }
}
