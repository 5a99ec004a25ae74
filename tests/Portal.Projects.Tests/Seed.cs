using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Belvelio.RalraTia;
using DT = Belvelio.DataTypes;

/// <summary>A preset, projects and queue entries written through the DAL into the site's database; form-field shorthands.</summary>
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
            AppDomain.CurrentDomain.SetData("DataDirectory", Path.Combine(site.Folder, "backend", "App_Data"));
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

    /// <summary>A scan of the project waiting in the queue, as the engine's manager queues it, scheduled at the time given.</summary>
    public static void Queued(long project, string name, DateTime scheduled)
    {
        var queue = new DT.CxQueue();
        queue.AddQueueEntry(0, "s1", "src", Guid.NewGuid().ToString(), project, DT.CurrentStatusEnum.Queued, DT.RequestEnum.BeginBuilding,
            scheduled, scheduled, scheduled, scheduled, scheduled.Ticks, "queued", 0, s_Preset, 0, 0, name, name, false, "", true, 0, "admin", false);
        DAL_QueueActions.SaveQueue(queue);
    }

    /// <summary>Content-page field names: "txtX" → "ctl00$cpmain$txtX".</summary>
    public static Dictionary<string, string> Main(params string[] pairs)
    {
        var d = new Dictionary<string, string>();
        for (int i = 0; i < pairs.Length; i += 2)
            d[pairs[i].StartsWith("__") ? pairs[i] : "ctl00$cpmain$" + pairs[i]] = pairs[i + 1];
        return d;
    }

    /// <summary>The post back of the grid row's link button: the row showing <paramref name="text"/>, the button's id.</summary>
    public static Dictionary<string, string> Click(string html, string text, string id)
    {
        string row = Regex.Matches(html, "<tr[^>]*>.*?</tr>", RegexOptions.Singleline).Cast<Match>().First(m => m.Value.Contains(text) && m.Value.Contains(id)).Value;
        return new Dictionary<string, string> { { "__EVENTTARGET", Regex.Match(row, "[\\w$]*\\$" + id + "\\b").Value }, { "__EVENTARGUMENT", "" } };
    }
}
