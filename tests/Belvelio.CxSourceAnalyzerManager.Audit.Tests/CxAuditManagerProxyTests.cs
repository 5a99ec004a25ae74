using System;
using System.IO;
using System.Linq;
using Belvelio.CxSourceAnalyzerManager;
using Belvelio.DataActions;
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

    [Theory]
    [InlineData("a.cs;lib/b.JAVA;readme.txt", ProjectTypeEnum.CSharp | ProjectTypeEnum.Java)]
    [InlineData("readme.txt", ProjectTypeEnum.Unknown)]
    public void GetProjectType_takes_the_languages_of_the_files(string files, ProjectTypeEnum expected)
    {
        Assert.Equal((int)expected, proxy.GetProjectType(files.Split(';')));
    }

    [Fact]
    public void Query_environment_saved_is_read_back_for_its_language_only()
    {
        string dir = NewFolder();
        SimpleQueryGroup group = new SimpleQueryGroup { Name = "General", Language = (int)ProjectTypeEnum.Java,
            Query_Array = new[] { new SimpleQuery { Name = "SQL_Injection", Source = "result = All;" } } };

        Assert.True(proxy.SaveQueryEnvironment(new QueryCollection { Group_Array = new[] { group } }, dir));

        SimpleQueryGroup read = proxy.GetQueryEnvironment((int)(ProjectTypeEnum.Java | ProjectTypeEnum.CPP), dir).Single();
        Assert.Equal("General", read.Name);
        Assert.Equal("result = All;", read.Single(q => q.Name == "SQL_Injection").Source);
        Assert.Empty(proxy.GetQueryEnvironment((int)ProjectTypeEnum.CSharp, dir));
    }

    [Fact]
    public void GetSourceFromResultFile_returns_each_file_the_results_name_once()
    {
        string dir = NewFolder();
        File.WriteAllText(Path.Combine(dir, "a.cs"), "class A {}");
        PathResults path = new PathResults { Node_Array = new[] { new NodeResults { File_Name = "a.cs", Line = 1 }, new NodeResults { File_Name = "a.cs", Line = 2 } } };
        ResultCollection results = new ResultCollection { ResultsPerQuery_Array = new[] { new ResultsPerQuery { Path_Results_Array = new[] { path } } } };
        string file = Path.Combine(dir, "results.xml");
        ResultCollectionActions.SaveSimpleResultCollection(results, file);

        SourceFile source = proxy.GetSourceFromResultFile(file).File_Array.Single();

        Assert.Equal("a.cs", source.File_Name);
        Assert.Equal("class A {}", source.File_Content);
    }

    [Fact]
    public void NewCxEnvironment_creates_the_environment_it_then_opens()
    {
        string dir = Path.Combine(NewFolder(), "env");

        Assert.NotNull(proxy.NewCxEnvironment(dir));
        Assert.True(Directory.Exists(dir));
    }
}
