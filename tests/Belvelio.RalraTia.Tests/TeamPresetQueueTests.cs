/*
 * Checks the data-access classes for teams, users, presets and the scan queue against the
 * database. Each test writes through one static DAL call and reads the stored state back through
 * another. Team ids come back as strings and are parsed into Guids for the calls that take one.
 * Preset tests clear the preset cache before saving.
 */
using System;
using System.Linq;
using Belvelio.DataTypes;
using Xunit;

namespace Belvelio.RalraTia.Tests
{
    public class TeamPresetQueueTests : DbTest
    {
        [Fact]
        public void TeamHoldsSubTeamsAndUsersUntilDeleted()
        {
            // A fresh Guid string serves as the parent of Dev; no team is created for it.
            string root = Guid.NewGuid().ToString();
            string dev = DAL_TeamActions.CreateNewTeam(root, "Dev");
            string web = DAL_TeamActions.CreateNewTeam(dev, "Web", true);
            var user = new UserEntity { Name = "bob", FirstName = "Bob", IsActive = true };
            DAL_AppUserActions.SaveNewUser(user);
            // AddUserToTeam takes a Guid, so the string id of Web is parsed.
            DAL_AppUserActions.AddUserToTeam(user, new Guid(web));

            Assert.Equal("Dev", DAL_TeamActions.GetTeamName(new Guid(dev)));
            // Only the child Web comes back, as a string id; Dev itself is not part of the result.
            Assert.Equal(new[] { web }, DAL_TeamActions.GetAllSubTeams(dev));
            Assert.Equal(new[] { new Guid(web) }, DAL_AppUserActions.GetDirectUserTeams((int)user.Id));

            // Deleting Dev also removes Web beneath it and the user's membership in Web, which the
            // two empty results confirm.
            Assert.True(DAL_TeamActions.DeleteTeamAndSubTree(dev));
            Assert.Empty(DAL_TeamActions.GetAllSubTeams(dev));
            Assert.Empty(DAL_AppUserActions.GetDirectUserTeams((int)user.Id));
        }

        [Fact]
        public void UserSavedAsNewInASecondTeamJoinsIt()
        {
            // Neither Guid is created as a team; the test relies on membership records alone.
            Guid dev = Guid.NewGuid(), web = Guid.NewGuid();
            var user = new UserEntity { Name = "bob", FirstName = "Bob", IsActive = true };
            DAL_AppUserActions.SaveNewUser(user);
            DAL_AppUserActions.AddUserToTeam(user, dev);

            // The entity reuses the saved user's Id but carries Web as its team.
            var placed = new UserEntity { Id = user.Id, Name = "bob", FirstName = "Bob", IsActive = true, ParentTeamId = web, TeamId = web };
            // Marked New after the initializer runs, so the save treats it as an added membership:
            // the user ends up in both Dev and Web rather than having Dev replaced.
            placed.Status = DataStatus.New;
            Assert.True(DAL_AppUserActions.SaveAllUsers(new System.Collections.Generic.List<UserEntity> { placed }));
            // Both sides are sorted because the order of teams is not part of the result being
            // checked.
            Assert.Equal(new[] { dev, web }.OrderBy(t => t), DAL_AppUserActions.GetDirectUserTeams((int)user.Id).OrderBy(t => t));
        }

        [Fact]
        public void UserWithoutANameFailsTheBatch()
        {
            var user = new UserEntity { Name = "bob", FirstName = "Bob", IsActive = true };
            DAL_AppUserActions.SaveNewUser(user);
            // Saving fails both for a new user without a name and for an existing Id sent without
            // a name.
            Assert.False(DAL_AppUserActions.SaveAllUsers(new System.Collections.Generic.List<UserEntity> { new UserEntity { IsActive = true } }));
            Assert.False(DAL_AppUserActions.SaveAllUsers(new System.Collections.Generic.List<UserEntity> { new UserEntity { Id = user.Id, IsActive = true } }));
        }

        [Fact]
        public void TeamAddedAndDeletedBeforeTheSaveIsLeftOut()
        {
            var hierarchy = new TeamsHierarchy();
            var kept = new TeamEntity { Name = "Kept", TeamId = Guid.NewGuid(), Class = "Team", IsTeam = true };
            var gone = new TeamEntity { Name = "Gone", TeamId = Guid.NewGuid(), Class = "Team", IsTeam = true };
            hierarchy.Hierarchy.Root.InsertChild(new TeamTreeNode(kept));
            hierarchy.Hierarchy.Root.InsertChild(new TeamTreeNode(gone));
            // Gone is marked Deleted before any save, so SaveTeamsHierarchy writes only Kept;
            // GetTeamName returns an empty string for an id it does not know.
            gone.Status = DataStatus.Deleted;

            Assert.True(DAL_TeamActions.SaveTeamsHierarchy(hierarchy));
            Assert.Equal("Kept", DAL_TeamActions.GetTeamName(kept.TeamId));
            Assert.Equal("", DAL_TeamActions.GetTeamName(gone.TeamId));
        }

        [Fact]
        public void PresetKeepsItsQueries()
        {
            // The cache is cleared so reads by id and by name start from an empty cache.
            DAL_PresetActions.ResetPresetCache();
            var preset = new Preset { Name = "Top", PresetQuery_Array = new[] { new PresetQuery { QueryId = 11 }, new PresetQuery { QueryId = 12 } } };
            long id = DAL_PresetActions.SavePreset(preset).Id;

            Preset read = DAL_PresetActions.GetPreset(id, true);
            Assert.Equal("Top", read.Name);
            // Query ids are sorted before comparing, since the read order is not fixed here.
            Assert.Equal(new long[] { 11, 12 }, read.PresetQuery_Array.Select(q => q.QueryId).OrderBy(q => q));
            Assert.Equal(id, DAL_PresetActions.GetPresetByName("Top", true).Id);
        }

        [Fact]
        public void HolderGivesBackTheStatusOfUnsavedPresetQueries()
        {
            var added = new PresetQuery { QueryId = 11 };
            var changed = new PresetQuery { QueryId = 12 };
            // The status is set to Original and then Updated, so this query counts as a changed
            // existing record; added keeps the default status, which is read back as New.
            changed.Status = DataStatus.Original;
            changed.Status = DataStatus.Updated;
            var preset = new Preset { Name = "Top", PresetQuery_Array = new[] { added, changed } };
            preset.Status = DataStatus.Original;

            // GetHolder is looked up by reflection in the DAL assembly and invoked as a static
            // method with the preset; it returns an IDisposable.
            var getHolder = typeof(DAL_PresetActions).Assembly.GetType("Belvelio.RalraTia.HolderFactory").GetMethod("GetHolder");
            ((IDisposable)getHolder.Invoke(null, new object[] { preset })).Dispose();
            // After Dispose the preset is back at Original, and each query, enumerated through the
            // preset itself, is back at New and Updated in order.
            Assert.Equal(DataStatus.Original, preset.Status);
            Assert.Equal(new[] { DataStatus.New, DataStatus.Updated }, preset.Select(q => q.Status).ToArray());
        }

        [Fact]
        public void QueuedScanMovesOn()
        {
            DateTime now = DateTime.Now;
            var queue = new CxQueue();
            // Id 0 makes this a new entry; the assertions below read back the status, the project
            // name "Proj" and the scan id 42 passed here.
            queue.AddQueueEntry(0, "s1", "src", "run1", 7, CurrentStatusEnum.Queued, RequestEnum.BeginBuilding, now, now, now, now, 0, "queued",
                                0, 1, 1, 3, "Proj", "Task", false, "", true, 42, "ann", false);
            DAL_QueueActions.SaveQueue(queue);
            QueueEntry entry = DAL_QueueActions.GetQueueEntryByRunId("run1");
            Assert.Equal(CurrentStatusEnum.Queued, entry.CurrentStatus);
            Assert.Equal("Proj", entry.ProjectName);
            Assert.Equal(42, entry.ScanId);

            var update = new CxQueue();
            // Passing the Id that was read back makes SaveQueue update the same entry, now
            // Working, instead of adding a second one.
            update.AddQueueEntry(entry.Id, "s1", "src", "run1", 7, CurrentStatusEnum.Working, RequestEnum.BeginBuilding, now, now, now, now, 0, "working",
                                 0, 1, 1, 3, "Proj", "Task", false, "", true, 0, "ann", false);
            DAL_QueueActions.SaveQueue(update);
            Assert.Equal(CurrentStatusEnum.Working, DAL_QueueActions.GetQueueEntryByRunId("run1").CurrentStatus);
            // A single entry after the second save confirms the update did not insert a row.
            Assert.Single(DAL_QueueActions.GetQueue(-1).GetClonedQueueCollection());
            Assert.True(DAL_QueueActions.DeleteAll());
            Assert.Empty(DAL_QueueActions.GetQueue(-1).GetClonedQueueCollection());
        }
    }
}
