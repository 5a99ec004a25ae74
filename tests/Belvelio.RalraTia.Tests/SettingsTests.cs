/*
 * Checks the settings side of the data-access layer by round trips: system settings, default
 * language, password-reset tokens, roles and privileges, engine configurations, CWE texts, engine
 * servers, pivot layouts, SaaS packages, the login audit, and incremental query and auxiliary file
 * lists kept per project and source. Rows are written through DAL_ methods or through the
 * inherited Sql helper, then read back through other DAL_ methods and compared; caches are reset
 * where a method reads through one.
 */
using System;
using System.Collections;
using System.Data;
using System.Linq;
using Belvelio.DataTypes;
using Xunit;

namespace Belvelio.RalraTia.Tests
{
    public class SettingsTests : DbTest
    {
        [Fact]
        public void InitialSystemSettingsAreStored()
        {
            // The cache is reset after creation so Get reads the stored row rather than a value
            // cached before it existed.
            DAL_SystemSettings.CreateInitialValues();
            DAL_SystemSettings.ResetSystemSettingsCache();
            SystemSettings settings = DAL_SystemSettings.Get();
            Assert.Equal(1, settings.MaxScans);
            Assert.Equal(25, settings.SMTPPort);
        }

        [Fact]
        public void DefaultLanguageMoves()
        {
            // Language 1033 starts as the default; setting 1036 moves the flag, while 1049, which
            // has no row, is expected to throw a plain Exception rather than return false.
            Sql("INSERT INTO Languages ([Id], [IsDefault]) VALUES (1033, 1)");
            Sql("INSERT INTO Languages ([Id], [IsDefault]) VALUES (1036, 0)");
            Assert.True(DAL_LanguageSupport.SetDefaultLanguage(1036));
            Assert.Equal(1036, DAL_LanguageSupport.GetDefaultLanguage());
            Assert.Throws<Exception>(() => DAL_LanguageSupport.SetDefaultLanguage(1049));
        }

        [Fact]
        public void PasswordTokenHoldsForADay()
        {
            // A token saved now checks valid while one dated two days back does not; once deleted,
            // the fresh token fails too, and an empty token throws ArgumentException.
            Assert.True(DAL_ForgotPasswords.SaveTokenForUserID(5, "fresh"));
            Sql("INSERT INTO ForgotPasswords ([UserID], [Date], [Token], [Is_Deprecated]) VALUES (6, @p0, 'old', 0)", DateTime.Now.AddDays(-2));

            Assert.True(DAL_ForgotPasswords.CheckChangePasswordToken("fresh"));
            Assert.Equal(5, DAL_ForgotPasswords.GetUseridByToken("fresh"));
            Assert.False(DAL_ForgotPasswords.CheckChangePasswordToken("old"));
            Assert.True(DAL_ForgotPasswords.DeleteToken("fresh"));
            Assert.False(DAL_ForgotPasswords.CheckChangePasswordToken("fresh"));
            Assert.Throws<ArgumentException>(() => DAL_ForgotPasswords.CheckChangePasswordToken(""));
        }

        [Fact]
        public void RoleKeepsItsPrivileges()
        {
            var role = new Role("Reviewer") { Code = "REV", RolePriviledge_Array = new[] { new RolePriviledge { Item = ItemTypeEnum.Project, View = PrivilegesEnum.Personal } } };
            long id = DAL_RoleActions.SaveRole(role).Id;

            Role read = DAL_RoleActions.GetAllRoles(true).Role_Array.Single(r => r.Id == id);
            Assert.Equal("REV", read.Code);
            Assert.Equal(PrivilegesEnum.Personal, read.RolePriviledge_Array.Single().View);
        }

        [Fact]
        public void PrivilegeMarkedDeletedLeavesTheRole()
        {
            // The privilege marked Deleted is dropped both from the role's own array after saving
            // and from the stored role, leaving only the Project privilege.
            var gone = new RolePriviledge { Item = ItemTypeEnum.Preset, View = PrivilegesEnum.Personal };
            gone.Status = DataStatus.Deleted;
            var role = new Role("Reviewer") { Code = "REV", RolePriviledge_Array = new[] { new RolePriviledge { Item = ItemTypeEnum.Project, View = PrivilegesEnum.Personal }, gone } };
            long id = DAL_RoleActions.SaveRole(role).Id;

            Assert.Equal(ItemTypeEnum.Project, role.RolePriviledge_Array.Single().Item);
            Assert.Equal(ItemTypeEnum.Project, DAL_RoleActions.GetAllRoles(true).Role_Array.Single(r => r.Id == id).RolePriviledge_Array.Single().Item);
        }

        [Fact]
        public void ConfigurationIsFoundByName()
        {
            DAL_ConfigurationActions.ResetConfigurationCache();
            long id = DAL_ConfigurationActions.SaveConfiguration(new EngineConfiguration { Name = "Deep", OwningUser = "ann" }).Id;
            Assert.Equal(id, DAL_ConfigurationActions.GetConfigurationByName("Deep").Id);
            Assert.Equal("Deep", DAL_ConfigurationActions.GetConfiguration(id, true).Name);
        }

        [Fact]
        public void CweFallsBackToEnglish()
        {
            // Only CWE 79 is saved; asking for it in language 1036 still returns the saved text,
            // while the unsaved 80 comes back with its id as its description.
            DAL_CweActions.SaveCwe(new CweCollection { Cwe_Array = new[] { new Cwe { CweId = 79, Description = "XSS" } } });
            Assert.Contains("XSS", DAL_CweActions.GetCwe(79, 1036).Cwe_Array.Single().Description);
            Assert.Equal("80", DAL_CweActions.GetCwe(80, 1033).Cwe_Array.Single().Description);
        }

        [Fact]
        public void EngineServerIsListedAndTakesSessions()
        {
            // The id returned by creation is the key sessions are saved against; GetSessionToURI
            // with a cutoff a day back maps the session name to that id.
            long id = DAL_EngineServerList.CreateEngineServer(new EnginServerConfiguration { ServerName = "e1", URI = "http://127.0.0.1/engine", Max_Scans = 2 });
            Assert.Equal("e1", DAL_EngineServerList.GetServers().Single(s => s.Id == id).ServerName);
            Assert.True(DAL_EngineServerList.SaveSessionToServer(new System.Collections.Generic.KeyValuePair<string, long>("sess", id)));
            Assert.Equal(id, DAL_EngineServerList.GetSessionToURI(DateTime.Now.AddDays(-1))["sess"]);
        }

        [Fact]
        public void PivotLayoutIsListedForItsOwner()
        {
            // Owner 4 sees the saved layout as the only non-system one, while owner 5, who saved
            // nothing, sees only system layouts.
            Assert.True(DAL_PivotLayoutActions.Save(new PivotLayout { Name = "mine", SerializedData = "<x/>", Owner = 4, ChartType = "Bar", ViewID = 1, Owner_Team = Guid.NewGuid() }));
            Assert.Equal("mine", DAL_PivotLayoutActions.GetUserLayouts(4).Single(l => !l.Is_System).Name);
            Assert.All(DAL_PivotLayoutActions.GetUserLayouts(5), l => Assert.True(l.Is_System));
        }

        [Fact]
        public void CompanyGetsItsSaasPackage()
        {
            // Package 2 and its preset link are inserted directly; the new company is then
            // attached to it and the package read back by the company id.
            Sql("INSERT INTO SaasPackages ([Id], [Name], [Users], [Languages], [LOC], [Presets], [Free], [SourceControlEnabled], [CreatePDFEnabled], " +
                "[OnlineViewerEnabled], [PluginsEnabled], [System], [ScansToDisplay]) VALUES (2, 'Basic', 5, 1, 1000, 1, 1, 0, 0, 0, 0, 0, 3)");
            Sql("INSERT INTO SaasPackagesPresetes ([PackageId], [PresetId]) VALUES (2, 1)");
            string company = Guid.NewGuid().ToString();
            Assert.True(DAL_SaasPackages.AddCompanyToSaasPackage(company, 2, 1));
            Assert.Equal("Basic", DAL_SaasPackages.GetTeamSaaSPackage(company).Name);
        }

        [Fact]
        public void LoginIsAudited()
        {
            DAL_Auditrail.Login(3, "ann", "web", false, "bad password");
            IDataBase db = DBFactory.GetDB();
            // The audit rows live behind their own connection, so the error message is read
            // through GetAuditrailDBConnection rather than the main one.
            using (IDbConnection con = db.GetAuditrailDBConnection())
                Assert.Equal("bad password", db.ExecuteScalarReturnObject(con, "SELECT ErrorMessage FROM Audit_Logins WHERE OwnerName = 'ann'"));
        }

        [Fact]
        public void IncrementalQueriesAreKeptPerSource()
        {
            DAL_IncrementalScanActions.SaveQueries(1, "src", new ArrayList { 3, 4 });
            // The ids are saved as int and are expected back as long values.
            Assert.Equal(new ArrayList { 3L, 4L }, DAL_IncrementalScanActions.GetQueries(1, "src"));
        }

        [Fact]
        public void IncrementalQueriesOfTheLastScanAreRead()
        {
            DAL_IncrementalScanActions.SaveQueries(1, "src", new ArrayList { 3, 4 });
            // A second save for the same project and source replaces what GetQueries returns with
            // the newest list only.
            DAL_IncrementalScanActions.SaveQueries(1, "src", new ArrayList { 5 });
            Assert.Equal(new ArrayList { 5L }, DAL_IncrementalScanActions.GetQueries(1, "src"));
        }

        [Fact]
        public void AuxiliaryFilesAreKeptPerSource()
        {
            var files = new AuxiliaryFiles();
            files.AuxiliaryFile_Array.Add(new AuxiliaryFile { FileName = "a.cs", FileType = AuxiliaryFileTypeEnum.Changed });
            DAL_Auxiliary_Files.SaveAuxiliaryFiles(1, "src", files);
            Assert.Equal("a.cs", DAL_Auxiliary_Files.GetAuxiliaryFiles(1, "src").AuxiliaryFile_Array.Single().FileName);
        }
    }
}
