/*
 * Saves a query collection holding one Java group into a fresh temp folder and reads it back
 * through the same proxy. It checks that the read filters groups by language.
 */
using System;
using System.IO;
using System.Linq;
using Belvelio.CxSourceAnalyzerManager;
using Belvelio.DataTypes;
using Belvelio.SolviNix;
using Xunit;

public class CxAuditManagerProxyTests
{
    private readonly CxAuditManagerProxy proxy = new CxAuditManagerProxy("1");

    private static string NewFolder()
    {
        return Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "h12-" + Guid.NewGuid().ToString("N"))).FullName;
    }

    [Fact]
    public void Query_environment_saved_is_read_back_for_its_language_only()
    {
        string dir = NewFolder();
        SimpleQueryGroup group = new SimpleQueryGroup { Name = "General", Language = (int)ProjectTypeEnum.Java,
            Query_Array = new[] { new SimpleQuery { Name = "SQL_Injection", Source = "result = All;" } } };

        Assert.True(proxy.SaveQueryEnvironment(new QueryCollection { Group_Array = new[] { group } }, dir));

        // The Java|CPP mask still returns the Java group, while CSharp alone returns nothing, so a
        // group comes back when its language is one of the mask's flags.
        SimpleQueryGroup read = proxy.GetQueryEnvironment((int)(ProjectTypeEnum.Java | ProjectTypeEnum.CPP), dir).Single();
        Assert.Equal("General", read.Name);
        Assert.Equal("result = All;", read.Single(q => q.Name == "SQL_Injection").Source);
        Assert.Empty(proxy.GetQueryEnvironment((int)ProjectTypeEnum.CSharp, dir));
    }
}
