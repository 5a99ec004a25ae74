/*
 * Checks LineCounter.CountLines on a temporary tree. a.cs counts 3 lines, the blank and comment
 * lines included. sub/b.js counts 2, although its last line has no newline. That gives 5, and
 * notes.txt adds nothing. A folder that does not exist yields 0 and no exception.
 */
using System;
using System.IO;
using CommonUtils;
using Xunit;

namespace CommonUtils.Tests
{
    public class LineCounterTests
    {
        [Fact]
        public void CountsEveryLineOfSourceFilesInAllSubfolders()
        {
            string dir = Path.Combine(Path.GetTempPath(), "lines-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(dir, "sub"));
            try
            {
                File.WriteAllText(Path.Combine(dir, "a.cs"), "class A\n\n// end\n");
                File.WriteAllText(Path.Combine(dir, "sub", "b.js"), "var b;\nb = 1;");
                File.WriteAllText(Path.Combine(dir, "notes.txt"), "not\nsource\n");
                Assert.Equal(5, LineCounter.CountLines(dir));
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }

        [Fact]
        public void MissingFolderCountsNothing()
        {
            Assert.Equal(0, LineCounter.CountLines(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"))));
        }
    }
}
