using System;
using System.Data;
using Belvelio.RalraTia;
using DT = Belvelio.DataTypes;

/// <summary>A preset, projects and queue entries written through the DAL into the site's database.</summary>
static class Seed
{
    static string s_Folder;
    static long s_Preset;
    static IDataBase s_Db;

    /// <summary>The administrator's group: the server.</summary>
    public static readonly string Server = Guid.Empty.ToString();

    /// <summary>Points the DAL at the site's database (before the first request) and writes preset "Quick" once; its id.</summary>
    public static long Preset(PortalSite site)
    {
        if (s_Folder != site.Folder)
        {
            site.UseDatabase();
            // The DAL takes its database when first used: now, while the test's own configuration is read.
            s_Db = DBFactory.GetDB();
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(DAL_QueueActions).TypeHandle);
            s_Preset = DAL_PresetActions.SavePreset(new DT.Preset { Name = "Quick", OwningUser = PortalSite.Admin, PresetQuery_Array = new[] { new DT.PresetQuery { QueryId = 100 } } }).Id;
            s_Folder = site.Folder;
        }
        return s_Preset;
    }

    /// <summary>A project of the server group, as the wizard leaves it in the Projects table; its id.</summary>
    public static long Project(PortalSite site, string name)
    {
        Preset(site);
        using (IDbConnection con = s_Db.GetDBConnection())
            return s_Db.ExecuteCommandReturnIdentity(con, "INSERT INTO [Projects] ([Name], [Owner], [Owning_Team]) VALUES (@Name, 'admin', @Team)",
                s_Db.GetDbParameter("@Name", DbType.String, name), s_Db.GetDbParameter("@Team", DbType.String, Server));
    }

    /// <summary>The source location the wizard saved for the project (XML).</summary>
    public static string SavedSource(string project)
    {
        using (IDbConnection con = s_Db.GetDBConnection())
            return Convert.ToString(s_Db.ExecuteScalarReturnObject(con, "SELECT s.[SourceCode] FROM [ProjectSources] s JOIN [Projects] p ON p.[Id] = s.[ProjectId] WHERE p.[Name] = @Name",
                s_Db.GetDbParameter("@Name", DbType.String, project)));
    }

    /// <summary>A scan of the project waiting in the queue, as the engine's manager queues it, scheduled at the time given.</summary>
    public static void Queued(long project, string name, DateTime scheduled)
    {
        var queue = new DT.CxQueue();
        queue.AddQueueEntry(0, "s1", "src", Guid.NewGuid().ToString(), project, DT.CurrentStatusEnum.Queued, DT.RequestEnum.BeginBuilding,
            scheduled, scheduled, scheduled, scheduled, scheduled.Ticks, "queued", 0, s_Preset, 0, 0, name, name, false, "", true, 0, "admin", false);
        DAL_QueueActions.SaveQueue(queue);
    }
}
