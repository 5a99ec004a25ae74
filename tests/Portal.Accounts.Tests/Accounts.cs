using System;
using System.IO;
using System.Text.RegularExpressions;
using Belvelio.RalraTia;
using DT = Belvelio.DataTypes;

/// <summary>Rows the tests write into the site's database through the DAL.</summary>
static class Accounts
{
    static readonly object s_Lock = new object();
    static string s_Folder;

    /// <summary>A user already in the database (the licence has no seats for new ones), in the group given (Guid.Empty = server).</summary>
    public static long AddUser(PortalSite site, string name, string password, string role, Guid team = default(Guid))
    {
        lock (s_Lock)
        {
            Use(site);
            var user = new DT.UserEntity
            {
                Name = name, Password = password, FirstName = "Ann", LastName = "Lee", EMail = name, JobTitle = "", Phone = "555-0100", CellPhone = "",
                IsActive = true, UPN = "", FullPath = "", TeamId = team, Language = 1033, ExpirationDate = DateTime.Now.AddDays(30), SerializedRoles = role + ","
            };
            DAL_AppUserActions.SaveNewUser(user);
            DAL_AppUserActions.AddUserToTeam(user, team);
            return user.Id;
        }
    }

    /// <summary>A group (service provider, company or team) below the parent given (null = server); its id.</summary>
    public static string AddGroup(PortalSite site, string parent, string name)
    {
        lock (s_Lock)
        {
            Use(site);
            return DAL_TeamActions.CreateNewTeam(parent ?? "", name);
        }
    }

    /// <summary>
    /// Points the server's mail settings at an SMTP sink on 127.0.0.1 that takes one message; the task gives its text.
    /// </summary>
    public static System.Threading.Tasks.Task<string> MailSink(PortalSite site)
    {
        var listener = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
        listener.Start();
        lock (s_Lock)
        {
            Use(site);
            var settings = DAL_SystemSettings.Get();
            settings.SMTPHost = "127.0.0.1";
            settings.SMTPPort = ((System.Net.IPEndPoint)listener.LocalEndpoint).Port;
            settings.SMTPUseDefaultCredentials = false; // Mono's SmtpClient has no default credentials
            DAL_SystemSettings.Set(settings);
        }
        return System.Threading.Tasks.Task.Run(() =>
        {
            using (var client = listener.AcceptTcpClient())
            using (var reader = new StreamReader(client.GetStream()))
            using (var writer = new StreamWriter(client.GetStream()) { AutoFlush = true, NewLine = "\r\n" })
            {
                var text = new System.Text.StringBuilder();
                writer.WriteLine("220 sink");
                for (string line; (line = reader.ReadLine()) != null && !line.StartsWith("QUIT");)
                {
                    if (line.StartsWith("DATA"))
                    {
                        writer.WriteLine("354 go on");
                        for (string data; (data = reader.ReadLine()) != "." && data != null;)
                            text.AppendLine(data);
                    }
                    writer.WriteLine("250 ok");
                }
                writer.WriteLine("221 bye");
                listener.Stop();
                return text.ToString();
            }
        });
    }

    /// <summary>Points the DAL at the site's database; call before the first request (System.Web then reads the configuration otherwise).</summary>
    public static void Use(PortalSite site)
    {
        if (s_Folder != site.Folder)
        {
            site.UseDatabase();
            s_Folder = site.Folder;
            // The DAL classes take their database when first used: now, while the test's own configuration is read.
            foreach (Type dal in new[] { typeof(DAL_AppUserActions), typeof(DAL_TeamActions), typeof(DAL_SystemSettings) })
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(dal.TypeHandle);
        }
    }

    /// <summary>The code the captcha (RadCaptcha stand-in) shows on the page.</summary>
    public static string Captcha(string html)
    {
        return Regex.Match(html, "rcCaptchaCode[^>]*>([^<]*)<").Groups[1].Value;
    }

    /// <summary>Whether the validator (or other element) with the id ends shown: rendered without display:none.</summary>
    public static bool Shown(string html, string id)
    {
        return Regex.IsMatch(html, "<span id=\"[\\w]*" + id + "\"(?![^>]*display:none)[^>]*>");
    }
}
