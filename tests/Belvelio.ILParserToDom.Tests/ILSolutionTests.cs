using System.IO;
using Belvelio;
using Belvelio.Dom;
using Belvelio.ILParserToDom;
using Xunit;

public class ILSolutionTests
{
    // Without a working decompiler the solution is empty and the output folder explains why.
    [Theory]
    [InlineData("", "Reflector is not found")]
    [InlineData("/bin/false", "There is a problem with Reflector")]
    public void WithoutDecompiledSourcesTheSolutionIsEmptyAndTheReasonIsWritten(string reflector, string reason)
    {
        string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName(), "ILSource") + Path.DirectorySeparatorChar;
        Configuration.REFLECTOR_PATH = reflector;
        Configuration.SourceDir = dir;
        string assembly = Path.GetTempFileName();

        // The typed overload runs behind the licence-gated GetGraph(CSharpGraph).
        Solution s = new ILSolution(new[] { assembly }).GetGraph(null, null);

        Assert.Empty(s.Projects);
        Assert.Contains(reason, File.ReadAllText(dir + "output.cs"));
    }
}
