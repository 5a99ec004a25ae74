/*
 * Exercises the data-access layer for scans: tasks with presets and post-scan actions, task scans,
 * report statuses, stored results and their classifications, pivot views and incremental-scan
 * lookups. Each test writes through the DAL_ classes or through raw inserts made with the
 * inherited Sql helper, then reads the rows back through other DAL_ methods. SaveResult seeds a
 * query group, query 100 and a result collection of one path with one node for project 9, and
 * several tests build on the ids it leaves. Tests that read presets or configurations reset those
 * caches first.
 */
using System;
using System.Linq;
using Belvelio.DataTypes;
using Xunit;

namespace Belvelio.RalraTia.Tests
{
    public class ScanTests : DbTest
    {
        [Fact]
        public void TaskKeepsItsPresetAndPostScanActions()
        {
            // Both caches are cleared first so the preset and configuration saved below are not
            // shadowed by entries another test left cached.
            DAL_PresetActions.ResetPresetCache();
            DAL_ConfigurationActions.ResetConfigurationCache();
            Preset preset = DAL_PresetActions.SavePreset(new Preset { Name = "P" });
            EngineConfiguration configuration = DAL_ConfigurationActions.SaveConfiguration(new EngineConfiguration { Name = "C", OwningUser = "ann" });
            var task = new Task { ProjectId = 9, Preset = preset, EngineConfiguration = configuration, TaskName = "Nightly", SessionId = "s", SourceId = "src",
                                  OpenedBy = "ann", OwningUser = "ann", TimeScheduled = DateTime.Now, TaskType = TaskType.Daily,
                                  PostScanAction = new PostScanActionCollection { PostScanAction_Array = new[] { new PostScanAction { Action = ActionType.SendEmail, Condition = ActionConditionType.ScanSuccess, Data = "a@example.com" } } } };
            long id = DAL_TaskActions.SaveTask(task).Id;

            // The second argument, true, is expected to bring back the nested preset and post-scan
            // action along with the task row itself.
            Task read = DAL_TaskActions.GetTask(id, true);
            Assert.Equal("Nightly", read.TaskName);
            Assert.Equal(TaskType.Daily, read.TaskType);
            Assert.Equal(preset.Id, read.Preset.Id);
            Assert.Equal("a@example.com", read.PostScanAction.Single().Data);
        }

        [Fact]
        public void ScanIsStoredAndFoundByResult()
        {
            // Start and finish differ by a day; GetLastScanDateTime for project 9 is expected to
            // report the start time, not the finish.
            var scan = new TaskScan { Vulnerability = new VulnerabilityIndicator(), ProjectId = 9, TaskId = 1, ResultId = 5, SourceId = "src", OwningUser = "ann", VersionDate = DateTime.Now,
                                      StartTime = new DateTime(2020, 5, 1), FinishTime = new DateTime(2020, 5, 2) };
            long id = DAL_TaskScansActions.SaveTaskScan(scan).Id;
            DAL_TaskScansActions.UpdateScanComment(id, "checked");

            Assert.Equal("checked", DAL_TaskScansActions.GetTaskScan(id).Comment);
            // ResultId 5 set on the scan maps back to the scan's id, and with this one scan saved
            // the project total is 1.
            Assert.Equal(id, DAL_TaskScansActions.GetScanIdByResultId(5));
            Assert.Equal(1, DAL_TaskScansActions.GetTotalScansForProject(9));
            Assert.Equal(new DateTime(2020, 5, 1), DAL_TaskScansActions.GetLastScanDateTime(9));
        }

        [Fact]
        public void ReportStatusMovesOn()
        {
            // Only the PDF report of scan 4 gets a status row, so the XML type, never inserted,
            // reads back as None.
            DAL_ReportActions.InsertNewReportStatus(4, ScanReportType.PDF, ScanReportStatus.InProcess, "", false);
            Assert.Equal(ScanReportStatus.InProcess, DAL_ReportActions.GetScanReportStatus(4, ScanReportType.PDF));
            Assert.Equal(ScanReportStatus.None, DAL_ReportActions.GetScanReportStatus(4, ScanReportType.XML));

            // The update moves the status on and also sets the path and the all-results flag, the
            // last argument, which DoesContainAllResults reads back.
            DAL_ReportActions.UpdateReportStatus(4, ScanReportType.PDF, ScanReportStatus.Created, "/r/4.pdf", true);
            Assert.Equal("/r/4.pdf", DAL_ReportActions.GetScanReportPath(4, ScanReportType.PDF));
            Assert.True(DAL_ReportActions.DoesContainAllResults(4, ScanReportType.PDF));
        }

        /// <summary>
        /// Seeds query group package 1 with severity 3 and query 100 in it, then saves a collection
        /// for project 9, run run1, holding one path with similarity hash 42 and one node in a.cs;
        /// returns the collection id.
        /// </summary>
        private static long SaveResult()
        {
            Sql("INSERT INTO QueryGroup ([PackageId], [Name], [Language], [LanguageName], [PackageType], [PackageTypeName], [FileName], [Description], [Severity]) " +
                "VALUES (1, 'CSharp_High_Risk', 1, 'CSharp', 0, 'Cx', 'a.xml', '', 3)");
            Sql("INSERT INTO Query ([QueryId], [Name], [Source], [Cwe], [Comments], [Severity], [PackageId]) VALUES (100, 'SQL_Injection', 'result = All;', 89, '', 3, 1)");
            var node = new NodeResults { Node_Id = 1, File_Name = "a.cs", Full_Name = "a", Short_Name = "a", Remarks = "", Line = 3, Column = 5, Length = 2 };
            var path = new PathResults { Result_Hash = 7, Similarity_Hash = 42, Node_Array = new[] { node } };
            var perQuery = new ResultsPerQuery { Query = new SimpleQuery { QueryId = 100, Name = "SQL_Injection", Source = "result = All;" }, Path_Results_Array = new[] { path } };
            var results = new ResultCollection { ProjectId = 9, RunId = "run1", SourceId = "src", Date = DateTime.Now, ResultsPerQuery_Array = new[] { perQuery } };
            return DAL_ResultActions.SaveResultCollection(results).Id;
        }

        [Fact]
        public void ResultsAreStoredPerQuery()
        {
            long id = SaveResult();

            Assert.Equal(id, DAL_ResultActions.GetResultIdByRunId("run1"));
            ResultsPerQuery read = DAL_ResultActions.GetResultCollectionById(id).ResultsPerQuery_Array.Single();
            Assert.Equal(100, read.Query.QueryId);
            Assert.Equal("a.cs", read.Path_Results_Array.Single().Node_Array.Single().File_Name);
            // The single path under query 100, in a group of severity 3, gives a query count of 1
            // and one High result.
            Assert.Equal(1, DAL_ResultActions.GetScanQueries(id).Single().AmountOfResults);
            Assert.Equal(1, DAL_Utilities.CalculateVulnerability(id).High);
            Assert.Equal("SQL_Injection", DAL_QueryActions.ReadSimpleQueryList(true)[100].Name);
        }

        [Fact]
        public void QueryThatCannotBeSavedFailsTheSave()
        {
            // Both nodes share Node_Id 1 within one path, so the save is expected to throw, and
            // the path's Status must still be New afterwards.
            var nodes = new[] { new NodeResults { Node_Id = 1, File_Name = "a.cs", Line = 3 }, new NodeResults { Node_Id = 1, File_Name = "a.cs", Line = 5 } };
            var perQuery = new ResultsPerQuery { Query = new SimpleQuery { QueryId = 100, Name = "SQL_Injection", Source = "result = All;" }, Path_Results_Array = new[] { new PathResults { Result_Hash = 7, Node_Array = nodes } } };
            var results = new ResultCollection { ProjectId = 9, RunId = "run1", SourceId = "src", Date = DateTime.Now, ResultsPerQuery_Array = new[] { perQuery } };

            Assert.ThrowsAny<Exception>(() => DAL_ResultActions.SaveResultCollection(results));
            Assert.Equal(DataStatus.New, perQuery.Path_Results_Array.Single().Status);
        }

        [Fact]
        public void FalsePositiveIsLeftOutUntilUnmarked()
        {
            long id = SaveResult();
            long pathId = DAL_ResultActions.GetResultCollectionById(id).ResultsPerQuery_Array.Single().Path_Results_Array.Single().Path_Id;

            // A State classification with data 1 on the path puts its similarity hash, 42 from
            // SaveResult, among project 9's disabled results; the collection then reads with no
            // per-query results and the query count drops to 0.
            DAL_ClassificationActions.AddClassification((int)ResultLabelTypeEnum.State, id, pathId, new ResultClassificationDetails { Data = "1", CreatedBy = "ann" });
            Assert.Equal(new object[] { 42L }, DAL_ClassificationActions.GetDisabledResults(9).ToArray());
            Assert.Null(DAL_ResultActions.GetResultCollectionById(id).ResultsPerQuery_Array);
            Assert.Equal(0, DAL_ResultActions.GetScanQueries(id).Single().AmountOfResults);

            DAL_ClassificationActions.RemoveClassification(ResultLabelTypeEnum.State, id, pathId, null, "ann", 9);
            Assert.Empty(DAL_ClassificationActions.GetDisabledResults(9));
            Assert.Single(DAL_ResultActions.GetResultCollectionById(id).ResultsPerQuery_Array);
        }

        [Theory]
        [InlineData(PivotViewType.AllProjectScans)]
        [InlineData(PivotViewType.LastMonthProjectScans)]
        [InlineData(PivotViewType.ProjectsLastScan)]
        [InlineData(PivotViewType.LastWeekOWASPTop10)]
        public void PivotViewCountsResultsPerQuery(PivotViewType view)
        {
            // The team, project 9 owned by it and preset 4 holding query 100 are inserted before
            // the result, so every pivot view tested yields one row joining team name, query name
            // and count.
            string team = DAL_TeamActions.CreateNewTeam(Guid.NewGuid().ToString(), "Dev");
            Sql("INSERT INTO Projects ([Id], [Name], [Owner], [Owning_Team]) VALUES (9, 'Shop', 'ann', @p0)", team);
            Sql("INSERT INTO Preset_Details ([PresetId], [QueryId]) VALUES (4, 100)");
            SaveResult();

            CxPivotTable table = DalPivotFactory.GetPivotActionsObject(view).GetDataFromView();
            object[] row = table.Rows.Single().Data;
            // Cells are found by column name since column order is not fixed here; ScanTime must
            // read as two-digit hours, minutes and seconds.
            Func<string, object> cell = name => row[Array.FindIndex(table.Columns, c => c.Name == name)];
            Assert.Equal("Dev", cell("BUName"));
            Assert.Equal("SQL_Injection", cell("QueryName"));
            Assert.Equal(1, cell("Quantity"));
            Assert.Matches(@"^\d\d:\d\d:\d\d$", (string)cell("ScanTime"));
        }

        [Fact]
        public void IncrementalScanFindsTheFilesOfAResult()
        {
            long id = SaveResult();
            Assert.Equal(new object[] { "a.cs" }, new DAL_IncrementalScanProjectBuilder().getFilesOfProjectResults(id).ToArray());
        }

        [Fact]
        public void IncrementalScanFindsTheQueriesOfAPath()
        {
            long id = SaveResult();
            long pathId = DAL_ResultActions.GetResultCollectionById(id).ResultsPerQuery_Array.Single().Path_Results_Array.Single().Path_Id;
            // Path ids go in as int inside an ArrayList; the one path of project 9 and source src
            // yields query 100.
            Assert.Equal(new object[] { 100 }, new DAL_IncrementalScanProjectBuilder().getQueriesOfPaths(9, "src", new System.Collections.ArrayList { (int)pathId }).ToArray());
        }

        [Fact]
        public void TasksOfATeamAreEnabled()
        {
            Guid team = Guid.NewGuid();
            // A disabled task owned by the team is inserted directly; EnableTasks with that team's
            // Guid is expected to set Enabled, read back with a scalar query.
            Sql("INSERT INTO Tasks ([ProjectId], [Enabled], [Owning_Team]) VALUES (9, 0, @p0)", team.ToString());
            DAL_TaskActions.EnableTasks(team);
            IDataBase db = DBFactory.GetDB();
            using (System.Data.IDbConnection con = db.GetDBConnection())
                Assert.True(Convert.ToBoolean(db.ExecuteScalarReturnObject(con, "SELECT [Enabled] FROM Tasks")));
        }

        [Fact]
        public void AuxiliaryQueriesComeWithTheirGroup()
        {
            // Auxiliary query 7 in group package 2 comes back nested under that group, and the
            // incremental builder maps its name to its id.
            Sql("INSERT INTO QueryGroup ([PackageId], [Name], [Language], [LanguageName], [PackageType], [PackageTypeName], [FileName], [Description], [Severity]) " +
                "VALUES (2, 'General', 1, 'CSharp', 0, 'Cx', 'g.xml', '', 0)");
            Sql("INSERT INTO Auxiliary_Query ([QueryId], [Name], [Source], [Cwe], [Comments], [Severity], [PackageId]) VALUES (7, 'FindInheritance', 'x', 0, '', 0, 2)");

            SimpleQueryGroup group = DAL_Auxiliary_QueryActions.GetAllQueryEnvironment(true).Group_Array.Single();
            Assert.Equal("General", group.Name);
            Assert.Equal("FindInheritance", group.Query_Array.Single().Name);
            Assert.Equal(7, new DAL_IncrementalScanProjectBuilder().getAuxiliaryQueriesIds()["FindInheritance"]);
        }
    }
}
