/*
 * Exercises the static helpers of Belvelio.DataActions on objects built in memory. The areas
 * covered are task rescheduling, saving, loading and merging result collections, preset and
 * query-environment change tracking, writing source trees to disk, message validation, the
 * exception policy, engine configuration files and source-position lookups. Tests that touch disk
 * get their own folder from NewFolder. Results builds the result collections that several tests
 * share.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using Belvelio.DataActions;
using Belvelio.DataTypes;
using Belvelio.DataTypes.Messages;
using Xunit;

public class DataActionsTests
{
    /// <summary>
    /// Each call creates and returns a new, uniquely named temp folder, so tests never see each
    /// other's files.
    /// </summary>
    private static string NewFolder()
    {
        string folder = Path.Combine(Path.GetTempPath(), "DataActions-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(folder);
        return folder;
    }

    /// <summary>
    /// The task is scheduled for Monday 2024-01-01 08:00 and "now" is Wednesday 2024-01-03 09:00.
    /// Daily moves to the next 08:00 after now (Thursday). Weekly with Thursday and Saturday also
    /// lands on Thursday. Weekly with no days, and OneTimeOnly, keep the original time.
    /// </summary>
    [Theory]
    [InlineData(TaskType.Daily, "", "2024-01-04 08:00")]
    [InlineData(TaskType.Weekly, "Thursday,Saturday", "2024-01-04 08:00")]
    [InlineData(TaskType.Weekly, "", "2024-01-01 08:00")]
    [InlineData(TaskType.OneTimeOnly, "", "2024-01-01 08:00")]
    public void UpdateNextRunningTime_moves_the_task_past_now(TaskType type, string days, string expected)
    {
        Task task = new Task { TaskType = type, TimeScheduled = new DateTime(2024, 1, 1, 8, 0, 0) };
        foreach (string day in days.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
        {
            // Day names are set as bool properties by reflection, so each name must match a Task
            // property exactly.
            typeof(Task).GetProperty(day).SetValue(task, true, null);
        }

        TaskActions.UpdateNextRunningTime(task, new DateTime(2024, 1, 3, 9, 0, 0));

        Assert.Equal(DateTime.Parse(expected), task.TimeScheduled);
    }

    private static ResultCollection Results(long id, params int[] nodesPerPath)
    {
        ResultsPerQuery perQuery = new ResultsPerQuery { Query = new SimpleQuery { Name = "SQL_Injection", QueryId = 7 } };
        foreach (int nodes in nodesPerPath)
        {
            // AddResultPath hands back the query result, so the path just appended is read back as
            // the last array entry and the nodes are added to it.
            PathResults path = ResultCollectionActions.AddResultPath(perQuery, new PathResults { Path_Id = 1 }).Path_Results_Array.Last();
            for (int n = 0; n < nodes; n++)
            {
                ResultCollectionActions.AddNode(path, new NodeResults { File_Name = "a.cs", Line = n + 1 });
            }
        }
        return ResultCollectionActions.AddQueryResults(new ResultCollection { Id = id, RunId = "run" + id }, perQuery);
    }

    [Fact]
    public void ResultCollection_is_saved_to_and_loaded_from_an_xml_file()
    {
        // The "sub" folder does not exist yet, so the save succeeds only if missing directories
        // are created.
        string file = Path.Combine(NewFolder(), "sub", "results.xml");

        Assert.True(ResultCollectionActions.SaveSimpleResultCollection(Results(5, 2), file));
        ResultCollection loaded = ResultCollectionActions.GetSimpleResultCollection(file);

        Assert.Equal("run5", loaded.RunId);
        Assert.Equal("SQL_Injection", loaded.ResultsPerQuery_Array[0].Query.Name);
        Assert.Equal(new[] { 1, 2 }, loaded.ResultsPerQuery_Array[0].Path_Results_Array[0].Node_Array.Select(n => n.Line));
        // A missing file surfaces as exactly System.Exception, because Assert.Throws matches the
        // exact type.
        Assert.Throws<Exception>(() => ResultCollectionActions.GetSimpleResultCollection(file + ".missing"));
    }

    [Fact]
    public void SaveSimpleResultCollection_reports_a_file_it_could_not_write()
    {
        // The target is a folder, so all ten attempts (1 s apart) fail.
        Assert.False(ResultCollectionActions.SaveSimpleResultCollection(Results(5, 1), NewFolder()));
    }

    [Fact]
    public void AddNewResultsToOldResults_appends_renumbered_paths_and_marks_old_ones()
    {
        ResultCollection oldResults = Results(1, 1);
        ResultCollection newResults = Results(2, 1, 2);

        // The new results are appended after the old ones and renumbered from 100. The merged
        // collection keeps the new Id 2, and the old path at index 0 is marked STATUS_NOT_EXIST.
        ResultCollection merged = ResultCollectionActions.AddNewResultsToOldResults(oldResults, newResults, 100);

        Assert.Equal(2, merged.Id);
        Assert.Equal(DataStatus.STATUS_NOT_EXIST, merged.ResultsPerQuery_Array[0].Path_Results_Array[0].Status);
        PathResults[] added = merged.ResultsPerQuery_Array[1].Path_Results_Array;
        Assert.Equal(new long[] { 100, 101 }, added.Select(p => p.Path_Id));
        // Renumbering reaches the nodes too: every node of the second added path carries its new
        // Path_Id, 101.
        Assert.All(added[1].Node_Array, n => Assert.Equal(101, n.Path_Id));
    }

    [Fact]
    public void Preset_changes_and_deletions_are_picked_out()
    {
        Preset unchanged = new Preset { Id = 1, Status = DataStatus.Original };
        PresetEnvironmentActions.AddQueryToPreset(unchanged, new PresetQuery { QueryId = 10, Status = DataStatus.Original });
        // Status is set back to Original after queries are added, so only the query statuses
        // decide whether the preset counts as changed.
        unchanged.Status = DataStatus.Original;
        Preset edited = new Preset { Id = 2, Status = DataStatus.Original };
        PresetEnvironmentActions.AddQueryToPreset(edited, new PresetQuery { QueryId = 20, Status = DataStatus.Original });
        PresetEnvironmentActions.AddQueryToPreset(edited, new PresetQuery { QueryId = 21, Status = DataStatus.Deleted });
        edited.Status = DataStatus.Original;
        PresetCollection presets = new PresetCollection();
        PresetEnvironmentActions.AddPreset(presets, unchanged);
        PresetEnvironmentActions.AddPreset(presets, edited);
        PresetEnvironmentActions.AddPreset(presets, new Preset { Id = 3, Status = DataStatus.Deleted });

        // Preset 1 has nothing changed and is left out. Preset 2 is listed holding only its
        // deleted query 21, and the deleted preset 3 is listed as well.
        PresetCollection changes = PresetEnvironmentActions.GetChanges(presets);
        Assert.Equal(new long[] { 2, 3 }, changes.Select(p => p.Id));
        Assert.Equal(new long[] { 21 }, changes.First().Select(q => q.QueryId));

        // Deleted presets and deleted queries are dropped from the collection itself, leaving
        // presets 1 and 2, with query 20 only.
        PresetEnvironmentActions.RemoveDeletedItems(presets);
        Assert.Equal(new long[] { 1, 2 }, presets.Select(p => p.Id));
        Assert.Equal(new long[] { 20 }, presets.Last().Select(q => q.QueryId));
    }

    [Fact]
    public void Sources_are_saved_to_and_loaded_from_a_folder()
    {
        string folder = Path.Combine(NewFolder(), "src");
        // The .txt file and the name climbing out with ".." are there to check what saving writes
        // and what loading reads back.
        Sources sources = new Sources
        {
            Source_Id = "0000000002_1_2",
            EncodingValue = "65001",
            File_Array = new[]
            {
                new SourceFile { File_Name = "/b.java", File_Content = "class B {}" },
                new SourceFile { File_Name = "/a.cs", File_Content = "class A {}" },
                new SourceFile { File_Name = "/notes.txt", File_Content = "skipped" },
                new SourceFile { File_Name = "/../evil.cs", File_Content = "outside" },
            }
        };

        Assert.True(SourcesActions.SaveToDirectory(sources, folder));
        Sources loaded = SourcesActions.LoadFromDirectory(folder, true, Encoding.UTF8, 0);

        // Nothing is written beside the target folder, so the "/../evil.cs" entry never escapes
        // it.
        Assert.False(File.Exists(Path.Combine(Path.GetDirectoryName(folder), "evil.cs")));
        // Only the .cs and .java files come back, sorted by name and with backslash separators.
        // The .txt file is not among them.
        Assert.Equal(new[] { "\\a.cs", "\\b.java" }, loaded.File_Array.Select(f => f.File_Name));
        Assert.Equal("class A {}", loaded.File_Array[0].File_Content);
        Assert.Equal("0000000002_1_2", loaded.Source_Id);
        // The hash id keeps the leading numeric part of Source_Id before the underscore.
        Assert.StartsWith("0000000002_", SourcesActions.GetHashId(loaded));
    }

    [Fact]
    public void ValidateMessage_refuses_a_message_breaking_its_rules()
    {
        string error;
        // A valid message returns true with an empty error. Failures name the offending property
        // in quotes: the SourceId here, and a Utilization of 150.
        Assert.True(CxValidator.ValidateMessage<ResultMessage>(new ResultMessage { SourceId = "abc_1" }, out error));
        Assert.Equal("", error);

        Assert.False(CxValidator.ValidateMessage<ResultMessage>(new ResultMessage { SourceId = "!!" }, out error));
        Assert.Contains("'SourceId'", error);
        Assert.False(CxValidator.ValidateMessage<CPUUtilizationMessage>(new CPUUtilizationMessage { Utilization = 150f }, out error));
        Assert.Contains("'Utilization'", error);
    }

    [Fact]
    public void TreatException_rethrows_through_the_exception_policy()
    {
        // An ordinary exception is rethrown as a new Exception whose message is " at " followed by
        // the original message. One with the message "ReConnect" is rethrown as the very same
        // instance.
        Exception rethrown = Assert.Throws<Exception>(() => CxExceptionActions.TreatException(new InvalidOperationException("disk full")));
        Assert.Equal(" at disk full", rethrown.Message);
        Exception reconnect = new Exception("ReConnect");
        Assert.Same(reconnect, Assert.Throws<Exception>(() => CxExceptionActions.TreatException(reconnect)));
    }

    [Fact]
    public void EngineConfiguration_is_written_as_xml_and_loaded_back()
    {
        string file = Path.Combine(NewFolder(), "cfg", "engine.config");
        // A default configuration is saved into a "cfg" folder that does not yet exist. Loading it
        // returns the path in File_Name and XML content whose root element is Root_Element.
        EngineConfigurationActions.SaveToFile(new EngineConfiguration(), file);

        EngineConfiguration loaded = EngineConfigurationActions.Load(file);

        Assert.Equal(file, loaded.File_Name);
        Assert.Equal("Root_Element", System.Xml.Linq.XDocument.Parse(loaded.Content).Root.Name.LocalName);
    }

    [Fact]
    public void FindGraphFromSourcePosition_prefers_the_symbol_under_the_cursor()
    {
        SourceToDOMMapping mapping = new SourceToDOMMapping();
        SourceToDOMMappingActions.AddToCache(mapping, @"c:\src\a.cs", 3, 5, 4, "N.C.m", "m", "m", 1);
        SourceToDOMMappingActions.AddToCache(mapping, @"c:\src\a.cs", 3, 20, 2, "N.C.x", "x", "m", 2);

        Assert.Equal("x", SourceToDOMMappingActions.FindGraphFromSourcePosition(mapping, "a.cs", 3, 21).Short_Name);
        Assert.Equal("m", SourceToDOMMappingActions.FindGraphFromSourcePosition(mapping, "a.cs", 3, 12).Short_Name);
        Assert.Null(SourceToDOMMappingActions.FindGraphFromSourcePosition(mapping, "a.cs", 4, 5));
    }
    [Fact]
    public void Query_environments_merge_filter_and_follow_a_preset()
    {
        SimpleQueryGroup first = new SimpleQueryGroup { PackageId = 4 };
        SimpleQuery kept = QueryEnvironmentActions.AddQuery(first, "XSS", "src", true, 79);
        // Setting QueryId to 1 lets the preset built below, which holds query 1, select this
        // query.
        kept.QueryId = 1;
        QueryEnvironmentActions.AddQuery(first, "Old", "src", true, 0).Status = DataStatus.Deleted;
        QueryCollection one = new QueryCollection();
        QueryEnvironmentActions.AddGroup(one, first);
        QueryCollection two = new QueryCollection();
        QueryEnvironmentActions.AddGroup(two, new SimpleQueryGroup { PackageId = 5 }).Status = DataStatus.Deleted;

        // Merging keeps the first collection's group instance. Removing deleted items then drops
        // the "Old" query and the whole package-5 group.
        QueryCollection merged = QueryEnvironmentActions.RemoveDeletedItems(QueryEnvironmentActions.Merge(one, two));

        Assert.Same(first, merged.Group_Array.Single());
        Assert.Equal(new[] { "XSS" }, first.Query_Array.Select(q => q.Name));
        // AddQuery gave the query its group's PackageId of 4.
        Assert.Equal(4, kept.PackageId);
        Preset preset = new Preset();
        PresetEnvironmentActions.AddQueryToPreset(preset, 1);
        QueryEnvironmentActions.GetQueryEnvironmentFromPreset(merged, preset);
        Assert.True(kept.WillBeExecuted);
    }
}
