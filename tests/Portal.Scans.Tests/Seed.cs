using System;
using System.IO;
using System.Linq;
using Belvelio.RalraTia;
using DT = Belvelio.DataTypes;

/// <summary>Scans and results written through the DAL into the database of the site's backend (its App_Data).</summary>
static class Seed
{
    static string s_Folder, s_Team;

    /// <summary>
    /// A finished scan of project 9 "Shop" (team "Scanners") with one SQL_Injection result (query 100, CWE 89) from src/a.cs
    /// line 3 to line 5 (or as many as given, of similarities counting up), its source in a folder of its own. Results of equal
    /// similarity are one finding: its state holds in every scan of the project. The first call also writes the query library,
    /// the CWE text and the project the pages read.
    /// </summary>
    public static long Scan(PortalSite site, long similarity = 42, int results = 1)
    {
        if (s_Folder != site.Folder)
        {
            site.UseDatabase();
            PortalSite.Sql("INSERT INTO QueryGroup ([PackageId], [Name], [Language], [LanguageName], [PackageType], [PackageTypeName], [FileName], [Description], [Severity]) " +
                "VALUES (1, 'CSharp_High_Risk', 1, 'CSharp', 0, 'Cx', 'a.xml', '', 3)");
            PortalSite.Sql("INSERT INTO Query ([QueryId], [Name], [Source], [Cwe], [Comments], [Severity], [PackageId]) VALUES (100, 'SQL_Injection', 'result = All;', 89, '', 3, 1)");
            PortalSite.Sql("INSERT INTO Cwe ([CweId], [Description]) VALUES (89, '<h1>Improper Neutralization of Special Elements used in an SQL Command</h1>')");
            s_Team = DAL_TeamActions.CreateNewTeam("", "Scanners");
            PortalSite.Sql("INSERT INTO Projects ([Id], [Name], [Owner], [Owning_Team]) VALUES (9, 'Shop', 'admin', @p0)", s_Team);
            s_Folder = site.Folder;
        }
        var paths = Enumerable.Range(0, results).Select(k => new DT.PathResults { Result_Hash = 7 + k, Similarity_Hash = similarity + k,
            Node_Array = new[] { 3, 5 }.Select((line, i) => new DT.NodeResults { Node_Id = i + 1, File_Name = "src/a.cs", Full_Name = "q" + i, Short_Name = "q" + i, Remarks = "", Line = line, Column = 5, Length = 2 }).ToArray() }).ToArray();
        var perQuery = new DT.ResultsPerQuery { Query = new DT.SimpleQuery { QueryId = 100, Name = "SQL_Injection", Source = "result = All;" }, Path_Results_Array = paths };
        long resultId = DAL_ResultActions.SaveResultCollection(new DT.ResultCollection { ProjectId = 9, RunId = Guid.NewGuid().ToString(), SourceId = "src", Date = DateTime.Now, ResultsPerQuery_Array = new[] { perQuery } }).Id;
        long scan = DAL_TaskScansActions.SaveTaskScan(new DT.TaskScan { Vulnerability = new DT.VulnerabilityIndicator { High = results, RiskLevel = 57 }, ProjectId = 9, TaskId = 1, ResultId = resultId, SourceId = "src",
            OwningUser = "admin", OwningTeamId = new Guid(s_Team), VersionDate = DateTime.Now, StartTime = DateTime.Now.AddMinutes(-5), FinishTime = DateTime.Now }).Id;
        DAL_TaskScansActions.SaveTopQueries(scan, new System.Collections.Generic.List<DT.QuerySumaryDetails> { new DT.QuerySumaryDetails { Name = "SQL_Injection", Count = 1, Severity = 3 } });
        string source = Path.Combine(site.Folder, "source" + scan);
        Directory.CreateDirectory(Path.Combine(source, "src"));
        File.WriteAllText(Path.Combine(source, "src", "a.cs"), "class A { string q = Request[\"q\"]; }");
        DAL_TaskScansActions.SetScanEnvironmentData(Guid.NewGuid().ToString(), scan, "Shop", "All", source, "Scanners", 1, 1, "1", false, 1);
        return scan;
    }

    /// <summary>The scan deleted, as another user's delete leaves it.</summary>
    public static void Delete(long scan) { DAL_TaskScansActions.DeleteScanResult(scan); }
}
