/*
 * Xunit tests for the data types. GeneralData's status setter is checked by applying steps in
 * order; XmlRoundTrip checks settings, status, team, post scan action and message objects through
 * XmlSerializer; TeamsHierarchy is checked by rebuilding a tree from its serialized form; and a
 * user's roles and CxQueue's merging of a run's entries are checked. Each test builds its own
 * objects and reads back only what the code under test returns.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using Belvelio.DataTypes;
using Xunit;

public class DataTypesTests
{
    /// <summary>
    /// Each row applies its steps in order to a fresh GeneralData. Row one: a new object set to
    /// Updated still reads New. Row four: Original, then Deprecated, then Updated ends at
    /// Deprecated, so a later Updated does not replace it.
    /// </summary>
    [Theory]
    [InlineData(new[] { DataStatus.Updated }, DataStatus.New)]
    [InlineData(new[] { DataStatus.Original, DataStatus.Updated }, DataStatus.Updated)]
    [InlineData(new[] { DataStatus.Deleted, DataStatus.Original }, DataStatus.Deleted)]
    [InlineData(new[] { DataStatus.Original, DataStatus.Deprecated, DataStatus.Updated }, DataStatus.Deprecated)]
    public void GeneralData_Status_keeps_New_against_Updated_and_ends_at_Deleted_or_Deprecated(DataStatus[] steps, DataStatus expected)
    {
        GeneralData data = new GeneralData();
        foreach (DataStatus step in steps)
        {
            data.Status = step;
        }
        Assert.Equal(expected, data.Status);
    }

    [Fact]
    public void TeamsHierarchy_round_trips_the_team_tree_through_xml()
    {
        TeamsHierarchy hierarchy = new TeamsHierarchy();
        // The tree is root, then Corp (a team with a fresh TeamId) holding ann (a user), then
        // Other beside Corp. The root itself carries no data, as the later Null check on Corp's
        // parent shows.
        INode<TeamTreeNode> team = hierarchy.Hierarchy.Root.InsertChild(new TeamTreeNode(new TeamEntity { Name = "Corp", Class = "Team", TeamId = Guid.NewGuid() }));
        team.InsertChild(new TeamTreeNode(new UserEntity { Name = "ann", Class = "User", FirstName = "Ann" }));
        hierarchy.Hierarchy.Root.InsertChild(new TeamTreeNode(new TeamEntity { Name = "Other", Class = "Team" }));

        TeamsHierarchy loaded = new TeamsHierarchy();
        // The tree is loaded into a separate instance, so every assertion below checks what was
        // rebuilt rather than the nodes built above.
        loaded.SetHierarchy(hierarchy.GetSerializedHierarchy());

        // The expected order Corp, ann, Other means the enumeration gives a node's children before
        // that node's next sibling.
        INode<TeamTreeNode>[] nodes = ((IEnumerableCollectionPair<TeamTreeNode>)loaded.Hierarchy.Root).Nodes.ToArray();
        Assert.Equal(new[] { "Corp", "ann", "Other" }, nodes.Select(n => n.Data.Data.Name));
        Assert.Equal(team.Data.Data.TeamId, nodes[0].Data.Data.TeamId);
        Assert.Equal("Ann", ((UserEntity)nodes[1].Data.Data).FirstName);
        Assert.Same(nodes[0], nodes[1].Parent);
        Assert.Null(nodes[0].Parent.Data);
        // The path joins the names below the root with a backslash, and the data-less root adds
        // nothing to it.
        Assert.Equal(@"Corp\ann", nodes[1].ToStringFullPath());
    }

    /// <summary>
    /// The object is written to a string and read back with the same serializer, so callers compare
    /// values from a newly built object.
    /// </summary>
    private static T XmlRoundTrip<T>(T value)
    {
        XmlSerializer serializer = new XmlSerializer(typeof(T));
        StringWriter writer = new StringWriter();
        serializer.Serialize(writer, value);
        return (T)serializer.Deserialize(new StringReader(writer.ToString()));
    }

    [Fact]
    public void Settings_status_and_unsaved_team_round_trip_through_xml()
    {
        Assert.Equal(25, XmlRoundTrip(new SystemSettings { SMTPPort = 25 }).SMTPPort);
        Assert.Equal(TimeSpan.FromSeconds(90), XmlRoundTrip(new Status { ElapsedTime = TimeSpan.FromSeconds(90) }).ElapsedTime);
        Assert.Equal("Corp", XmlRoundTrip(new Team { Name = "Corp" }).Name);
    }

    [Fact]
    public void Unsaved_post_scan_action_round_trips_through_xml()
    {
        Assert.Equal("a@example.com", XmlRoundTrip(new PostScanAction { Data = "a@example.com" }).Data);
    }

    [Fact]
    public void CompilationResultMessage_is_built_filled_and_round_trips_through_xml()
    {
        // CompilationMessages can be added to straight after construction, with no collection
        // assigned first.
        var message = new Belvelio.DataTypes.Messages.CompilationResultMessage { Flag = true };
        message.CompilationMessages.Add("line 3: ; expected");
        var read = XmlRoundTrip(message);
        Assert.True(read.Flag);
        Assert.Equal(new object[] { "line 3: ; expected" }, read.CompilationMessages.ToArray());
    }

    [Fact]
    public void Revoking_the_last_role_of_a_loaded_user_marks_it_Updated()
    {
        // SerializedRoles "3," holds the single role id 3. Status is set to Original after the
        // initializer because, as the first test shows, a New object stays New when set to
        // Updated.
        UserEntity user = new UserEntity { Id = 4, Class = "User", SerializedRoles = "3," };
        user.Status = DataStatus.Original;
        user.RevokeRoleId(3);
        Assert.False(user.HasRoles);
        Assert.Equal(DataStatus.Updated, user.Status);
    }

    [Fact]
    public void TeamsHierarchy_gives_an_empty_tree_for_bad_xml()
    {
        // Malformed XML yields a tree with an empty root instead of an exception.
        ITree<TeamTreeNode> tree = TeamsHierarchy.GetHierarhyFromXML("<not a tree");
        Assert.Empty(((IEnumerableCollectionPair<TeamTreeNode>)tree.Root).Nodes);
    }

    /// <summary>
    /// Only the run id, request, status and percent vary. The source, session and active flag are
    /// fixed so that entries differ only in those four fields.
    /// </summary>
    private static QueueEntry Entry(string runId, RequestEnum request, CurrentStatusEnum status, int percent)
    {
        return new QueueEntry { RunId = runId, Request = request, CurrentStatus = status, FinishPercent = percent, SourceId = "s", SessionId = "x", IsActive = true };
    }

    [Fact]
    public void CxQueue_merges_the_entries_of_a_run_into_one_status()
    {
        // r1: building finished at 40 and querying working at 70. r2: building failed at 50 and
        // querying working at 60.
        CxQueue queue = new CxQueue();
        queue.AddQueueEntry(Entry("r1", RequestEnum.BeginBuilding, CurrentStatusEnum.Finished, 40));
        queue.AddQueueEntry(Entry("r1", RequestEnum.BeginQuerying, CurrentStatusEnum.Working, 70));
        queue.AddQueueEntry(Entry("r2", RequestEnum.BeginBuilding, CurrentStatusEnum.Failed, 50));
        queue.AddQueueEntry(Entry("r2", RequestEnum.BeginQuerying, CurrentStatusEnum.Working, 60));

        // r2's entries take r1's scheduler keys, so r1 is no longer queued.
        Assert.Null(queue.GetStatus("r1"));
        Status failed = queue.GetStatus("r2");
        // One failed entry in the run is enough for the merged status to report an error, and the
        // total percent is then 0 rather than a mix of 50 and 60.
        Assert.True(failed.IsErrorOccured);
        Assert.Equal(0, failed.TotalPercent);
        Assert.Null(queue.GetStatus("r3"));
        // Lookups by run id and request still return an entry whose owner is "N/A". That holds
        // even for SaveResults, which was never added.
        Assert.Equal("N/A", queue.GetQueueByRunIdAndRequest("r1", RequestEnum.BeginQuerying).OwningUser);
        Assert.Equal("N/A", queue.GetQueueByRunIdAndRequest("r1", RequestEnum.SaveResults).OwningUser);
    }
}
