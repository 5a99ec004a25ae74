/*
 * Exercises the user, preset and team data-access actions against the test database set up by
 * DbTest, with Sql running raw statements for setup. Most tests save a user through User or an
 * entity and then read it back by name, id or company. Login refusals depend on SystemMessages
 * rows being inserted first, because Authenticate fills its message from that table.
 */
using System;
using System.Globalization;
using System.Linq;
using Belvelio.DataTypes;
using Xunit;

namespace Belvelio.RalraTia.Tests
{
    public class UserTests : DbTest
    {
        /// <summary>
        /// Every user gets the same password and language, and is active unless told otherwise. The
        /// expiry date is passed in, so a test can put it in the past.
        /// </summary>
        private static AppUser User(string name, DateTime expires, bool active = true)
        {
            return new AppUser { UserName = name, Password = "secret", FirstName = "Ann", LastName = "Lee", Email = "ann@example.com",
                                 IsActive = active, CreationDate = DateTime.Now, ExpirationDate = expires, Language = 1033 };
        }

        [Fact]
        public void SavedUserReadsBackAndLogsIn()
        {
            DAL_AppUserActions.SaveNewUser(User("Ann", DateTime.Now.AddYears(1)));

            // The user was saved as "Ann" but is read as "ann" here and authenticated as "ANN"
            // below, so these lookups must not depend on the case of the name.
            AppUser read = DAL_AppUserActions.GetUserProfileData("ann");
            Assert.Equal("Ann", read.FirstName);
            Assert.Equal("ann@example.com", read.Email);
            Assert.True(DAL_AppUserActions.GetUserId("ann") > 0);
            string message = null;
            Assert.True(DAL_AppUserActions.Authenticate("ANN", "secret", CultureInfo.GetCultureInfo(1033), ref message));
        }

        [Theory]
        [InlineData("wrong", 1, true, 12502)]
        [InlineData("secret", -1, true, 12504)]
        [InlineData("secret", 1, false, 12505)]
        public void LoginIsRefused(string password, int years, bool active, int messageId)
        {
            // The messages are inserted before the login attempt because the refusal text is read
            // from this table by id and language. Each inserted text is "message " followed by its
            // id.
            foreach (int id in new[] { 12502, 12504, 12505 })
                Sql("INSERT INTO SystemMessages ([Id], [Language], [Message]) VALUES (@p0, 1033, @p1)", id, "message " + id);
            // A years value of -1 puts the expiry date one year in the past, and active = false
            // saves an inactive user.
            DAL_AppUserActions.SaveNewUser(User("ann", DateTime.Now.AddYears(years), active));

            string message = null;
            Assert.False(DAL_AppUserActions.Authenticate("ann", password, CultureInfo.GetCultureInfo(1033), ref message));
            Assert.Equal("message " + messageId, message);
        }

        [Fact]
        public void SecondUserOfTheSameNameIsRefused()
        {
            var first = new UserEntity { Name = "bob", IsActive = true };
            DAL_AppUserActions.SaveNewUser(first);
            var again = new UserEntity { Name = "bob", IsActive = true };
            // Assert.Throws matches the exact type, so a subclass of Exception would fail this
            // test.
            Assert.Throws<Exception>(() => DAL_AppUserActions.SaveNewUser(again));
            Assert.Equal(first.Id, DAL_AppUserActions.GetUserId("bob"));
            // The refused entity keeps an Id of 0, and the first user's id stays the one stored
            // under the name.
            Assert.Equal(0, again.Id);
        }

        [Fact]
        public void UserWithoutANameIsNotSaved()
        {
            // A missing name makes the save return false rather than throw.
            Assert.False(DAL_AppUserActions.SaveNewUser(User(null, DateTime.Now.AddYears(1))));
        }

        [Fact]
        public void PasswordChangeTakesEffect()
        {
            DAL_AppUserActions.SaveNewUser(User("ann", DateTime.Now.AddYears(1)));
            Assert.True(DAL_AppUserActions.UpdatePassword("ann", "changed"));
            Assert.True(DAL_AppUserActions.IsPasswordMatch("ann", "changed"));
            Assert.False(DAL_AppUserActions.IsPasswordMatch("ann", "secret"));
        }

        [Fact]
        public void DeletedUserHandsOverWhatHeOwned()
        {
            // Called first so the preset read at the end does not start from an earlier test's
            // cache.
            DAL_PresetActions.ResetPresetCache();
            DAL_AppUserActions.SaveNewUser(User("ann", DateTime.Now.AddYears(1)));
            DAL_AppUserActions.SaveNewUser(User("bob", DateTime.Now.AddYears(1)));
            DAL_PresetActions.SavePreset(new Preset { Name = "Mine", OwningUser = "ann" });

            // The first id is the user being deleted and the second is the user who receives what
            // the first one owned. Afterwards GetUserId reports -1 for the missing name.
            Assert.True(DAL_AppUserActions.DeleteUser((int)DAL_AppUserActions.GetUserId("ann"), (int)DAL_AppUserActions.GetUserId("bob")));
            Assert.Equal(-1, DAL_AppUserActions.GetUserId("ann"));
            Assert.Equal("bob", DAL_PresetActions.GetPresetByName("Mine", true).OwningUser);
        }

        [Fact]
        public void PendingUserWaitsForApproval()
        {
            // The team id comes back as a string and is parsed as a Guid later to filter pending
            // users.
            string company = DAL_TeamActions.CreateNewTeam(Guid.NewGuid().ToString(), "Acme");
            AppUser pending = User("carl", DateTime.Now.AddYears(1));
            pending.Company = company;
            // The optional contact fields are set to empty strings here; the next test leaves
            // phone, cell phone and Skype unset.
            pending.JobTitle = pending.Phone = pending.CellPhone = pending.Skype = pending.Country = "";
            Assert.True(DAL_AppUserActions.SavePendingUser(pending));

            Assert.True(DAL_AppUserActions.IsUserPending("carl"));
            // Single ensures that only this user is listed under the new team.
            PendingUserData read = DAL_AppUserActions.GetPendingUsers(new Guid(company)).Single();
            Assert.Equal("carl", DAL_AppUserActions.GetPendingUser((int)read.ID).UserName);
            DAL_AppUserActions.DeletePendingUsers(new[] { (int)read.ID });
            Assert.False(DAL_AppUserActions.IsUserPending("carl"));
        }

        [Fact]
        public void PendingUserWithoutPhoneCellphoneOrSkypeIsListed()
        {
            string company = DAL_TeamActions.CreateNewTeam(Guid.NewGuid().ToString(), "Acme");
            AppUser pending = User("dana", DateTime.Now.AddYears(1));
            pending.Company = company;
            pending.JobTitle = pending.Country = "";
            Assert.True(DAL_AppUserActions.SavePendingUser(pending));

            PendingUserData read = Assert.Single(DAL_AppUserActions.GetPendingUsers(new Guid(company)));
            Assert.Null(read.Skype);
            Assert.Equal("dana", DAL_AppUserActions.GetPendingUser((int)read.ID).UserName);
        }

        [Fact]
        public void LegacyTeamTreeIsBackedUpAndCleared()
        {
            Sql("INSERT INTO Teams ([TeamsTree]) VALUES ('<Teams/>')");
            Assert.Equal("<Teams/>", DAL_TeamActions.LoadTeamsHierarchyXML());
            Assert.True(DAL_TeamActions.BackupXMLData());
            // After the backup, the load returns an empty string, not null.
            Assert.Equal("", DAL_TeamActions.LoadTeamsHierarchyXML());
        }
    }
}
