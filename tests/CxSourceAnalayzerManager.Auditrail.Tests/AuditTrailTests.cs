/*
 * Checks that each AuditTrail call writes one row, with the expected event name and fields, into
 * its audit table. The constructor points DataDirectory at a new folder before any AuditTrail
 * call, so every test starts with an empty audit database, and Dispose deletes it. Rows reads
 * chosen columns back through the same database factory. The tests compare that list with their
 * calls in order. Parallel execution is turned off for the assembly because DataDirectory is set
 * for the whole app domain.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.IO;
using Belvelio.RalraTia;
using CxSourceAnalayzerManager.Auditrail;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test writes to a new, empty audit database in its own directory.</summary>
public class AuditTrailTests : IDisposable
{
    readonly string dir = Path.Combine(Path.GetTempPath(), "audit-" + Guid.NewGuid().ToString("N"));

    public AuditTrailTests()
    {
        Directory.CreateDirectory(dir);
        AppDomain.CurrentDomain.SetData("DataDirectory", dir);
    }

    public void Dispose()
    {
        Directory.Delete(dir, true);
    }

    /// <summary>The given columns of each row of an audit table, joined with '|', in insert order (a table scan of the stand-in).</summary>
    static List<string> Rows(string table, string columns)
    {
        // Uses the same factory as the code under test, so it reads the database that
        // DataDirectory points at.
        IDataBase db = DBFactory.GetDB();
        var rows = new List<string>();
        using (IDbConnection con = db.GetAuditrailDBConnection())
        using (DbDataReader reader = db.ExecuteCommandReturnReader(con, "SELECT " + columns + " FROM " + table))
            while (reader.Read())
            {
                // GetValues fills the array in column order; a DBNull joins as an empty string,
                // which gives "Logout|True|".
                var values = new object[reader.FieldCount];
                reader.GetValues(values);
                rows.Add(string.Join("|", values));
            }
        return rows;
    }

    [Fact]
    public void LoginsAreRecordedWithTheirOutcome()
    {
        AuditTrail.Logins.Login(1, "ann", "web", false, "bad password");
        AuditTrail.Logins.Logout(1, "ann", "web");
        // A logout is stored as successful with an empty message, although Logout takes no outcome
        // arguments.
        Assert.Equal(new[] { "Login|False|bad password", "Logout|True|" },
            Rows("Audit_Logins", "[Event], [IsSuccessfull], [ErrorMessage]"));
    }

    [Fact]
    public void UserProjectAndPresetChangesAreRecorded()
    {
        AuditTrail.Users.CreateUser(1, "admin", 7, "bob");
        AuditTrail.Users.UpdateUser(1, "admin", 7, "bob");
        AuditTrail.Users.DeleteUser(1, "admin", 7, "bob");
        AuditTrail.Projects.CreateProject(1, "admin", 3, "Shop", "web");
        AuditTrail.Projects.UpdateProject(1, "admin", 3, "Shop", "web");
        AuditTrail.Projects.DeleteProject(1, "admin", 3, "Shop", "web");
        AuditTrail.Presets.CreatePreset(1, "admin", 4, "Top");
        AuditTrail.Presets.UpdatePreset(1, "admin", 4, "Top");
        AuditTrail.Presets.DeletePreset(1, "admin", 4, "Top");

        // Each event name is the action plus the entity, and the id and name come from the third
        // and fourth arguments: CreateUser(1, "admin", 7, "bob") gives "Create_user|7|bob".
        Assert.Equal(new[] { "Create_user|7|bob", "Update_user|7|bob", "Delete_user|7|bob" }, Rows("Audit_Users", "[Event], [UserId], [UserName]"));
        Assert.Equal(new[] { "Create_project|3|Shop", "Update_project|3|Shop", "Delete_project|3|Shop" }, Rows("Audit_Projects", "[Event], [ProjectId], [ProjectName]"));
        Assert.Equal(new[] { "Create_preset|4|Top", "Update_preset|4|Top", "Delete_preset|4|Top" }, Rows("Audit_Presets", "[Event], [PresetId], [PresetName]"));
    }

    [Fact]
    public void ScanEventsCarryTheirUpdateType()
    {
        AuditTrail.Scans.RunScan(1, "ann", 3, "Shop", 9, "web");
        AuditTrail.Scans.UpdateCommentScan(1, "ann", 3, "Shop", 9, "web");
        AuditTrail.Scans.UpdateResultState(1, "ann", 3, "Shop", 9, "web");
        AuditTrail.Scans.UpdateResultSeverity(1, "ann", 3, "Shop", 9, "web");
        AuditTrail.Scans.UpdateResultComment(1, "ann", 3, "Shop", 9, "web");
        AuditTrail.Scans.UpdateAssign(1, "ann", 3, "Shop", 9, "web");
        AuditTrail.Scans.DeleteScan(1, "ann", 3, "Shop", 9, "web");

        // Run and Delete leave UpdateType empty, while each Update method stores its own type
        // under the shared Update_scan event. The scan id comes from the fifth argument, 9.
        Assert.Equal(new[] { "Run_scan|9|", "Update_scan|9|SCAN_COMMENT", "Update_scan|9|RESULT_STATE", "Update_scan|9|RESULT_SEVERITY",
                             "Update_scan|9|RESULT_COMMENT", "Update_scan|9|ASSIGN", "Delete_scan|9|" },
            Rows("Audit_Scans", "[Event], [ScanID], [UpdateType]"));
    }

    [Fact]
    public void ReportRequestIsRecorded()
    {
        AuditTrail.Reports.GetReport(1, "ann", 9, 2, "PDF");
        // 9, 2 and "PDF" are the scan id, report type id and report type passed as the last three
        // arguments.
        Assert.Equal(new[] { "9|2|PDF" }, Rows("Audit_Reports", "[ScanID], [ReportTypeID], [ReportType]"));
    }
}
