using System;
using System.Data;
using System.Linq;
using System.Text;
using DT = Belvelio.DataTypes;
using Belvelio.RalraTia;
using PriroRia;
using Xunit;

/// <summary>Scans and results are rows the test writes through the DAL into the stand-in's database.</summary>
[Collection("backend")]
public class ScanTests
{
    readonly BackendFixture m_Backend;
    public ScanTests(BackendFixture backend) { m_Backend = backend; }

    static void Sql(string sql, params object[] values)
    {
        IDataBase db = BackendFixture.Db;
        using (IDbConnection con = db.GetDBConnection())
            Assert.True(db.ExecuteCommand(con, sql, values.Select((v, i) => db.GetDbParameter("@p" + i, DbType.Object, v)).ToArray()));
    }

    static bool s_Library;

    /// <summary>A scan of project 9 (team "Pivot") with one SQL_Injection result (query 100 in group 1).</summary>
    static long SaveScan()
    {
        System.Web.HttpContext.Current = null; // written outside a portal request
        if (!s_Library)
        {
            Sql("INSERT INTO QueryGroup ([PackageId], [Name], [Language], [LanguageName], [PackageType], [PackageTypeName], [FileName], [Description], [Severity]) " +
                "VALUES (1, 'CSharp_High_Risk', 1, 'CSharp', 0, 'Cx', 'a.xml', '', 3)");
            Sql("INSERT INTO Query ([QueryId], [Name], [Source], [Cwe], [Comments], [Severity], [PackageId]) VALUES (100, 'SQL_Injection', 'result = All;', 89, '', 3, 1)");
            Sql("INSERT INTO Projects ([Id], [Name], [Owner], [Owning_Team]) VALUES (9, 'Shop', 'admin', @p0)", DAL_TeamActions.CreateNewTeam("", "Pivot"));
            s_Library = true;
        }
        var node = new DT.NodeResults { Node_Id = 1, File_Name = "a.cs", Full_Name = "a", Short_Name = "a", Remarks = "", Line = 3, Column = 5, Length = 2 };
        var path = new DT.PathResults { Result_Hash = 7, Similarity_Hash = 42, Node_Array = new[] { node } };
        var perQuery = new DT.ResultsPerQuery { Query = new DT.SimpleQuery { QueryId = 100, Name = "SQL_Injection", Source = "result = All;" }, Path_Results_Array = new[] { path } };
        long resultId = DAL_ResultActions.SaveResultCollection(new DT.ResultCollection { ProjectId = 9, RunId = Guid.NewGuid().ToString(), SourceId = "src", Date = DateTime.Now, ResultsPerQuery_Array = new[] { perQuery } }).Id;
        return DAL_TaskScansActions.SaveTaskScan(new DT.TaskScan { Vulnerability = new DT.VulnerabilityIndicator(), ProjectId = 9, TaskId = 1, ResultId = resultId, SourceId = "src",
            OwningUser = "admin", VersionDate = DateTime.Now, StartTime = DateTime.Now.AddMinutes(-5), FinishTime = DateTime.Now }).Id;
    }

    [Fact]
    public void Viewer_ShowsQueriesResultsAndPath_AndKeepsAComment()
    {
        long scan = SaveScan();
        TestPage page = m_Backend.AsAdmin();
        CxWSQueryVulnerabilityData query = page.Gate.GetQueriesForScan(page.Sid, scan).Queries.Single();
        Assert.Equal("SQL_Injection", query.QueryName);
        Assert.Equal(1, query.AmountOfResults);
        CxWSSingleResultData result = page.Gate.GetResultsForQuery(page.Sid, scan, 100).Results.Single();
        Assert.Equal("a.cs", result.SourceFile);
        Assert.Equal(3, result.SourceLine);
        Assert.Equal("a.cs", page.Gate.GetResultPath(page.Sid, scan, result.PathId).Path.Nodes.Single().FileName);

        Assert.True(page.Gate.UpdateResultState(page.Sid, new[] { new ResultStateData { scanId = scan, PathId = result.PathId, ResultLabelType = 1, data = "looked at" } }).IsSuccesfull);
        Assert.Equal("looked at", page.Gate.GetResultsForScan(page.Sid, scan).Results.Single().Comment);
    }

    [Fact]
    public void ScansList_CommentReportCompareAndDelete()
    {
        long oldScan = SaveScan(), scan = SaveScan();
        TestPage page = m_Backend.AsAdmin();
        Assert.True(page.Gate.UpdateScanComment(page.Sid, scan, "checked").IsSuccesfull);
        Assert.Equal("checked", page.Gate.GetScanProperties(page.Sid, scan).Comment);

        Assert.Equal(PriroRia.CompareStatusType.Reoccured, page.Gate.GetCompareScanResults(page.Sid, oldScan, scan).Results.Single().ResultStatus);

        Assert.True(page.Gate.CreateScanXMLReport(page.Sid, scan).IsSuccesfull);
        Assert.True(page.Gate.GetScanXMLReportStatus(page.Sid, scan).scanReportReady);
        Assert.Contains("SQL_Injection", Encoding.UTF8.GetString(page.Gate.GetScanXMLReport(page.Sid, scan).ScanResults));

        Assert.True(page.Gate.DeleteScan(page.Sid, scan).IsSuccesfull);
        CxWSResponseScanProperties gone = page.Gate.GetScanProperties(page.Sid, scan);
        Assert.False(gone.IsSuccesfull);
        Assert.Equal("The scan does not exist", gone.ErrorMessage);
    }

    [Fact]
    public void Pivot_ShowsResultsAndKeepsLayouts()
    {
        SaveScan();
        TestPage page = m_Backend.AsAdmin();
        CxPivotTable table = page.Gate.GetPivotData(page.Sid, PivotViewClientType.AllResults).PivotTable;
        Assert.Contains(table.Columns, c => c.Name == "QueryName");
        Assert.NotEmpty(table.Rows);

        Assert.True(page.Gate.SavePivotLayout(page.Sid, new CxPivotLayout { Name = "mine", ViewId = 0, SerializedData = "<x/>" }).IsSuccesfull);
        CxPivotLayout layout = page.Gate.GetPivotLayouts(page.Sid).Layouts.Single(l => l.Name == "mine");
        Assert.True(page.Gate.DeletePivotLayout(page.Sid, layout.Id).IsSuccesfull);
        Assert.DoesNotContain(page.Gate.GetPivotLayouts(page.Sid).Layouts ?? new CxPivotLayout[0], l => l.Name == "mine");
    }
}
