// Stand-in for the product's SOAP server: server set-up — system settings, languages, installation, engine servers,
// predefined commands and actions, folders, presets and queries — through the DAL's settings, engine, preset, query
// and CWE calls; own SQL only for what the DAL does not read or write (query groups, imported queries).
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Web.Services;
using System.Xml.Serialization;
using Belvelio.RalraTia;
using Common;
using CxSourceAnalayzerManager.Auditrail;
using PriroRia;
using DT = Belvelio.DataTypes;

namespace Backend
{
    public partial class CxWebService
    {
        // ---- system settings, languages, installation ----

        [WebMethod]
        public CxWsResponseSystemSettings GetSystemSettings(string sessionID)
        {
            return Run(sessionID, s =>
            {
                DT.SystemSettings d = DAL_SystemSettings.Get();
                return Ok(new CxWsResponseSystemSettings { SysSettings = new SystemSettings
                {
                    MaxScans = d.MaxScans, ExecutablesFolder = d.ExecutablesFolder, ReportFolder = d.ReportFolder, ResultFolder = d.ResultFolder,
                    CompletedScanShowTimeInMin = d.CompletedScanShowTimeInMin, SMTPHost = d.SMTPHost, SMTPPort = d.SMTPPort ?? 0,
                    SMTPUserName = d.SMTPUserName, SMTPPassword = d.SMTPPassword, SMTPEncryption = d.SMTPEncryption,
                    SMTPUseDefaultCredentials = d.SMTPUseDefaultCredentials, WebServer = d.WebServer, AllowAutoSignIn = d.AllowAutoSignIn,
                    DefaultLanguage = d.DefaultLanguage, commands = Commands(d).ToArray()
                } });
            });
        }

        [WebMethod]
        public CxWSBasicRepsonse SetSystemSettings(string sessionID, SystemSettings settings)
        {
            return Run<CxWSBasicRepsonse>(sessionID, s =>
            {
                if (!IsServerManager(s))
                    return NoPermission<CxWSBasicRepsonse>();
                if (settings == null)
                    return Fail<CxWSBasicRepsonse>(ErrorMessages.EmptyParameter);
                DT.SystemSettings d = DAL_SystemSettings.Get();
                d.MaxScans = settings.MaxScans;
                d.ExecutablesFolder = settings.ExecutablesFolder;
                d.ReportFolder = settings.ReportFolder;
                d.ResultFolder = settings.ResultFolder;
                d.CompletedScanShowTimeInMin = settings.CompletedScanShowTimeInMin;
                d.SMTPHost = settings.SMTPHost;
                d.SMTPPort = settings.SMTPPort;
                d.SMTPUserName = settings.SMTPUserName;
                d.SMTPPassword = settings.SMTPPassword;
                d.SMTPEncryption = settings.SMTPEncryption;
                d.SMTPUseDefaultCredentials = settings.SMTPUseDefaultCredentials;
                d.WebServer = settings.WebServer;
                d.AllowAutoSignIn = settings.AllowAutoSignIn;
                d.DefaultLanguage = settings.DefaultLanguage;
                DAL_SystemSettings.Set(d);
                if (DAL_LanguageSupport.GetServerLanguageList().Any(l => l.Key.LCID == settings.DefaultLanguage && !l.Value))
                    DAL_LanguageSupport.SetDefaultLanguage(settings.DefaultLanguage);
                return Ok(new CxWSBasicRepsonse());
            });
        }

        /// <summary>Answered without a session too: the sign-in, registration and forgot-password pages need it before sign-in.</summary>
        [WebMethod]
        public CxWSResponseSystemLanguages GetServerLanguageList(string sessionID)
        {
            return Ok(new CxWSResponseSystemLanguages
            {
                list = DAL_LanguageSupport.GetServerLanguageList().Select(l => new SystemLanguage { languageLCID = l.Key.LCID, isDefault = l.Value }).ToArray()
            });
        }

        /// <summary>The components of this server: the assemblies in its bin folder.</summary>
        [WebMethod]
        public CxWSResponseInstallationSettings GetInstallationSettings(string sessionID)
        {
            return Run(sessionID, s =>
            {
                string bin = Path.GetDirectoryName(new Uri(typeof(CxWebService).Assembly.CodeBase).LocalPath);
                return Ok(new CxWSResponseInstallationSettings { InstallationSettingsList = Directory.GetFiles(bin, "*.dll")
                    .Select(f => { try { return AssemblyName.GetAssemblyName(f); } catch (BadImageFormatException) { return null; } })
                    .Where(a => a != null).Select(a => new InstallationSetting { Name = a.Name, Version = a.Version.ToString(), Hotfix = "", InstllationPath = bin, IsInstalled = true })
                    .ToArray() });
            });
        }

        // ---- engine servers ----

        [WebMethod]
        public CxWSResponseEngineServers GetEngineServers(string sessionID)
        {
            return Run(sessionID, s => Ok(new CxWSResponseEngineServers
            {
                list = DAL_EngineServerList.GetServers().Select(e => new CxEngineServer { id = e.Id, serverName = e.ServerName, uri = e.URI, maxScans = e.Max_Scans }).ToArray()
            }));
        }

        static string CheckEngine(CxEngineServer engine)
        {
            Uri uri;
            if (engine == null || string.IsNullOrEmpty(engine.serverName) || string.IsNullOrEmpty(engine.uri))
                return ErrorMessages.EmptyParameter;
            if (!Uri.TryCreate(engine.uri, UriKind.Absolute, out uri))
                return "Invalid engine server URI";
            if (DAL_EngineServerList.GetServers().Any(e => e.Id != engine.id && string.Equals(e.ServerName, engine.serverName, StringComparison.OrdinalIgnoreCase)))
                return "The name " + engine.serverName + " is already taken";
            return null;
        }

        static DT.EnginServerConfiguration Engine(CxEngineServer e)
        {
            return new DT.EnginServerConfiguration { Id = e.id, ServerName = e.serverName, URI = e.uri, Max_Scans = e.maxScans };
        }

        [WebMethod]
        public CxWSResponseEngineServerId CreateEngineServer(string sessionID, CxEngineServer engine)
        {
            return Run(sessionID, s =>
            {
                string error = IsServerManager(s) ? CheckEngine(engine) : ErrorMessages.ErrorNoPermissions;
                long id = error == null ? DAL_EngineServerList.CreateEngineServer(Engine(engine)) : -1;
                if (error == null && id <= 0)
                    error = ErrorMessages.ErrorProcessingRequest;
                if (error == null)
                    return Ok(new CxWSResponseEngineServerId { id = id });
                var failed = Fail<CxWSResponseEngineServerId>(error);
                failed.id = -1; // no id: the portal takes -1 as a failed create
                return failed;
            });
        }

        [WebMethod]
        public CxWSBasicRepsonse UpdateEngineServer(string sessionID, CxEngineServer engine)
        {
            return Run<CxWSBasicRepsonse>(sessionID, s =>
            {
                string error = IsServerManager(s) ? CheckEngine(engine) : ErrorMessages.ErrorNoPermissions;
                if (error == null && DAL_EngineServerList.GetServers().All(e => e.Id != engine.id))
                    error = "No such engine server";
                if (error != null)
                    return Fail<CxWSBasicRepsonse>(error);
                return DAL_EngineServerList.UpdateEngineServer(Engine(engine)) ? Ok(new CxWSBasicRepsonse()) : Fail<CxWSBasicRepsonse>(ErrorMessages.ErrorProcessingRequest);
            });
        }

        [WebMethod]
        public CxWSBasicRepsonse DeleteEngineServer(string sessionID, long id)
        {
            return Run(sessionID, s => IsServerManager(s) && DAL_EngineServerList.DeleteEngineServer(id), ErrorMessages.ErrorNoPermissions);
        }

        // ---- predefined commands, actions, executables, folders ----

        static IEnumerable<CxPredefinedCommand> Commands(DT.SystemSettings d)
        {
            return (d.PredefinedCommands ?? new List<DT.PredefinedCommand>()).Select(c => new CxPredefinedCommand
            {
                Name = c.Name, Command = c.Command,
                CommandType = c.CommandType == DT.PredefinedCommandTypeEnum.SourceControl ? CxPredefinedCommandType.SourceControlBeforeScan : CxPredefinedCommandType.SourceControlAfterScan
            });
        }

        [WebMethod]
        public CxWSResponsePredefinedCommands GetPredefinedCommands(string sessionId)
        {
            return Run(sessionId, s => Ok(new CxWSResponsePredefinedCommands { commands = Commands(DAL_SystemSettings.Get()).ToArray() }));
        }

        [WebMethod]
        public CxWSBasicRepsonse SavePredefinedCommands(string sessionID, CxPredefinedCommand[] predefinedCommands)
        {
            return Run<CxWSBasicRepsonse>(sessionID, s =>
            {
                if (!IsServerManager(s))
                    return NoPermission<CxWSBasicRepsonse>();
                if ((predefinedCommands ?? new CxPredefinedCommand[0]).Any(c => string.IsNullOrEmpty(c.Name) || string.IsNullOrEmpty(c.Command)))
                    return Fail<CxWSBasicRepsonse>(ErrorMessages.EmptyParameter);
                var list = (predefinedCommands ?? new CxPredefinedCommand[0]).Select(c => new DT.PredefinedCommand
                {
                    Name = c.Name, Command = c.Command,
                    CommandType = c.CommandType == CxPredefinedCommandType.SourceControlBeforeScan ? DT.PredefinedCommandTypeEnum.SourceControl : DT.PredefinedCommandTypeEnum.PostScan
                }).ToList();
                bool saved = DAL_SystemSettings.SavePredefinedCommands(list);
                DAL_SystemSettings.ResetSystemSettingsCache();
                return saved ? Ok(new CxWSBasicRepsonse()) : Fail<CxWSBasicRepsonse>(ErrorMessages.ErrorProcessingRequest);
            });
        }

        [WebMethod]
        public CxWSResponseSourceActionList GetSourceControlActionList(string SessionID, string teamId)
        {
            return Run(SessionID, s => Ok(new CxWSResponseSourceActionList
            {
                ActionList = Commands(DAL_SystemSettings.Get()).Where(c => c.CommandType == CxPredefinedCommandType.SourceControlBeforeScan)
                    .Select(c => new PriroRia.Action { ActionName = c.Name }).ToArray()
            }));
        }

        /// <summary>The files of the executables folder (system settings).</summary>
        [WebMethod]
        public CxWSResponseNameList GetExecutableList(string sessionId)
        {
            return Run(sessionId, s =>
            {
                string folder = DAL_SystemSettings.Get().ExecutablesFolder;
                return Ok(new CxWSResponseNameList { NameList = string.IsNullOrEmpty(folder) || !Directory.Exists(folder) ? new string[0]
                    : Directory.GetFiles(folder).Select(Path.GetFileName).OrderBy(n => n).ToArray() });
            });
        }

        /// <summary>The sub-folders of a folder or share this server can read (\\share\folder, on a Unix server /share/folder); the empty path is this server's root.</summary>
        [WebMethod]
        public CxWSResponseFileSystemLayer GetSharedFileSystemLayer(string SessionID, string Path, Credentials UserCredentials)
        {
            string dir = string.IsNullOrEmpty(Path) ? System.IO.Path.GetPathRoot(Environment.CurrentDirectory)
                : System.IO.Path.DirectorySeparatorChar == '/' ? "/" + Path.Replace('\\', '/').TrimStart('/') : Path;
            return Run(SessionID, s => !Directory.Exists(dir) ? Fail<CxWSResponseFileSystemLayer>(ErrorMessages.SourceCodeIsUnaccessible)
                : Ok(new CxWSResponseFileSystemLayer { FolderList = Directory.GetDirectories(dir).Select(System.IO.Path.GetFileName).OrderBy(n => n).ToArray() }));
        }

        /// <summary>This server has no source-control clients: no repository can be listed.</summary>
        [WebMethod]
        public CxWSResponseFileSystemLayer GetRepositoryFileSystemLayer(string SessionID, string Path, SourceControlSettings SourceControlSettings)
        {
            return Run(SessionID, s => Fail<CxWSResponseFileSystemLayer>(ErrorMessages.SourceCodeIsUnaccessible));
        }

        // ---- presets ----

        static bool MayChange(Session s, DT.GeneralData item)
        {
            return IsServerManager(s) || string.Equals(item.OwningUser, s.UserName, StringComparison.OrdinalIgnoreCase);
        }

        [WebMethod]
        public CxWSResponsePresetList GetPresetList(string SessionID)
        {
            return Run(SessionID, s => Ok(new CxWSResponsePresetList
            {
                PresetList = DAL_PresetActions.GetAllPresets(true).Select(p => new Preset
                {
                    ID = p.Id, PresetName = p.Name, owningUser = p.OwningUser, isUserAllowToDelete = MayChange(s, p), isUserAllowToUpdate = MayChange(s, p)
                }).ToArray()
            }));
        }

        static CxPresetDetails Details(Session s, DT.Preset p)
        {
            return new CxPresetDetails
            {
                id = p.Id, name = p.Name, owningteam = p.OwningTeamId.ToString(), isPublic = p.IsPublic, isUserAllowToUpdate = MayChange(s, p),
                queryIds = p.Select(q => q.QueryId).ToArray()
            };
        }

        [WebMethod]
        public CxWSResponsePresetDetails GetPresetDetails(string sessionId, long id)
        {
            return Run(sessionId, s =>
            {
                DT.Preset p = DAL_PresetActions.GetPreset(id, true);
                return p == null ? Fail<CxWSResponsePresetDetails>("No such preset") : Ok(new CxWSResponsePresetDetails { preset = Details(s, p) });
            });
        }

        [WebMethod]
        public CxWSBasicRepsonse IsValidPresetName(string sessionID, string presetName)
        {
            return Run<CxWSBasicRepsonse>(sessionID, s => string.IsNullOrEmpty(presetName) ? Fail<CxWSBasicRepsonse>(ErrorMessages.EmptyParameter)
                : DAL_PresetActions.GetPresetByName(presetName, true) != null ? Fail<CxWSBasicRepsonse>("The name " + presetName + " is already taken")
                : Ok(new CxWSBasicRepsonse()));
        }

        static DT.Preset SavePreset(Session s, DT.Preset p, string name, IEnumerable<long> queryIds)
        {
            p.Name = name;
            p.PresetQuery_Array = queryIds.Distinct().Select(q => new DT.PresetQuery { QueryId = q }).ToArray();
            return DAL_PresetActions.SavePreset(p);
        }

        [WebMethod]
        public CxWSResponsePresetDetails CreateNewPreset(string sessionId, CxPresetDetails presrt)
        {
            return Run(sessionId, s =>
            {
                if (!IsManager(s))
                    return NoPermission<CxWSResponsePresetDetails>();
                if (presrt == null || string.IsNullOrEmpty(presrt.name))
                    return Fail<CxWSResponsePresetDetails>(ErrorMessages.EmptyParameter);
                if (DAL_PresetActions.GetPresetByName(presrt.name, true) != null)
                    return Fail<CxWSResponsePresetDetails>("The name " + presrt.name + " is already taken");
                DT.Preset p = SavePreset(s, new DT.Preset { OwningUser = s.UserName, OwningTeamId = s.TeamId, IsPublic = presrt.isPublic }, presrt.name, presrt.queryIds ?? new long[0]);
                AuditTrail.Presets.CreatePreset(s.UserId, s.UserName, p.Id, p.Name);
                return Ok(new CxWSResponsePresetDetails { preset = Details(s, DAL_PresetActions.GetPreset(p.Id, true)) });
            });
        }

        [WebMethod]
        public CxWSResponsePresetDetails UpdatePreset(string sessionId, CxPresetDetails presrt)
        {
            return Run(sessionId, s =>
            {
                DT.Preset p = presrt == null ? null : DAL_PresetActions.GetPreset(presrt.id, true);
                if (p == null)
                    return Fail<CxWSResponsePresetDetails>("No such preset");
                if (!MayChange(s, p))
                    return NoPermission<CxWSResponsePresetDetails>();
                if (string.IsNullOrEmpty(presrt.name))
                    return Fail<CxWSResponsePresetDetails>(ErrorMessages.EmptyParameter);
                DT.Preset same = DAL_PresetActions.GetPresetByName(presrt.name, true);
                if (same != null && same.Id != p.Id)
                    return Fail<CxWSResponsePresetDetails>("The name " + presrt.name + " is already taken");
                p.Status = DT.DataStatus.Updated;
                SavePreset(s, p, presrt.name, presrt.queryIds ?? new long[0]);
                AuditTrail.Presets.UpdatePreset(s.UserId, s.UserName, p.Id, p.Name);
                return Ok(new CxWSResponsePresetDetails { preset = Details(s, DAL_PresetActions.GetPreset(p.Id, true)) });
            });
        }

        [WebMethod]
        public CxWSBasicRepsonse DeletePreset(string sessionId, long id)
        {
            return Run<CxWSBasicRepsonse>(sessionId, s =>
            {
                DT.Preset p = DAL_PresetActions.GetPreset(id, true);
                if (p == null)
                    return Fail<CxWSBasicRepsonse>("No such preset");
                if (!MayChange(s, p))
                    return NoPermission<CxWSBasicRepsonse>();
                DAL_PresetActions.DeletePreset(p);
                AuditTrail.Presets.DeletePreset(s.UserId, s.UserName, p.Id, p.Name);
                return Ok(new CxWSBasicRepsonse());
            });
        }

        // ---- queries ----

        /// <summary>The query library: the groups (QueryGroup rows, which the DAL does not read) with their queries (DAL_QueryActions).</summary>
        static List<CxWSQueryGroup> QueryGroups(bool withSource)
        {
            IDictionary<long, DT.SimpleQuery> queries = DAL_QueryActions.ReadSimpleQueryList(!withSource);
            var groups = new List<CxWSQueryGroup>();
            IDataBase db = DBFactory.GetDB();
            using (IDbConnection con = db.GetDBConnection())
            using (var reader = db.ExecuteCommandReturnReader(con, "SELECT [PackageId], [Name], [Language], [LanguageName], [PackageTypeName], [Description], [isReadOnly], [isEncrypted], [PackageType] FROM [QueryGroup] WHERE [is_deprecated] = @No ORDER BY [LanguageName], [Name]",
                db.GetDbParameter("@No", DbType.Boolean, false)))
                while (reader.Read())
                    groups.Add(new CxWSQueryGroup
                    {
                        PackageId = Convert.ToInt64(reader[0]), Name = reader[1] as string, Language = reader[2] is DBNull ? 0 : Convert.ToInt32(reader[2]),
                        LanguageName = reader[3] as string, PackageTypeName = reader[4] as string, Description = reader[5] as string,
                        IsReadOnly = Convert.ToBoolean(reader[6]), IsEncrypted = Convert.ToBoolean(reader[7]),
                        PackageType = reader[8] is DBNull ? CxWSPackageTypeEnum.CxQueriesValue : (CxWSPackageTypeEnum)Convert.ToInt32(reader[8])
                    });
            foreach (CxWSQueryGroup g in groups)
            {
                g.PackageFullName = g.LanguageName + ":" + g.Name;
                g.Queries = queries.Values.Where(q => q.PackageId == g.PackageId).OrderBy(q => q.Name).Select(q => new CxWSQuery
                {
                    Name = q.Name, QueryId = q.QueryId, Source = q.Source, Cwe = q.Cwe, IsExecutable = q.IsExecutable, IsEncrypted = q.IsEncrypted,
                    Severity = q.Severity, PackageId = q.PackageId
                }).ToArray();
            }
            return groups;
        }

        [WebMethod]
        public CxQueryCollectionResponse GetQueryCollection(string sessionId)
        {
            return Run(sessionId, s => Ok(new CxQueryCollectionResponse { QueryGroups = QueryGroups(true).ToArray() })); // with sources: the explorer and presets show them
        }

        [WebMethod]
        public CxWSResponseQueryDescription GetQueryDescription(string sessionId, int cweId)
        {
            return Run(sessionId, s => Ok(new CxWSResponseQueryDescription { QueryDescription = DAL_CweActions.GetCwe(cweId, s.Lcid).Cwe_Array[0].Description }));
        }

        // Export files: the transported-queries response classes, serialized as XML.
        static byte[] ToXml<T>(T data)
        {
            using (var stream = new MemoryStream())
            {
                new XmlSerializer(typeof(T)).Serialize(stream, data);
                return stream.ToArray();
            }
        }

        static T FromXml<T>(byte[] file) where T : class
        {
            try
            {
                using (var stream = new MemoryStream(file ?? new byte[0]))
                    return (T)new XmlSerializer(typeof(T)).Deserialize(stream);
            }
            catch (InvalidOperationException)
            {
                return null;
            }
        }

        static CxWSQuery[] Queries(IEnumerable<long> ids)
        {
            var wanted = new HashSet<long>(ids ?? new long[0]);
            return QueryGroups(true).SelectMany(g => g.Queries).Where(q => wanted.Contains(q.QueryId)).ToArray();
        }

        [WebMethod]
        public CxWSResponseQueries ExportQueries(string sessionId, long[] queryIds)
        {
            return Run(sessionId, s => Ok(new CxWSResponseQueries { Queries = ToXml(new CxWSResponseTransportedQueries { IsSuccesfull = true, Queries = Queries(queryIds) }) }));
        }

        [WebMethod]
        public CxWSResponsePreset ExportPreset(string sessionId, long presetId)
        {
            return Run(sessionId, s =>
            {
                DT.Preset p = DAL_PresetActions.GetPreset(presetId, true);
                if (p == null)
                    return Fail<CxWSResponsePreset>("No such preset");
                return Ok(new CxWSResponsePreset { Preset = ToXml(new CxWSResponseExistsingTransportedPresetQueries
                {
                    IsSuccesfull = true, PresetName = p.Name, Queries = Queries(p.Select(q => q.QueryId))
                }) });
            });
        }

        /// <summary>The queries of an export file that the library already has (the import overwrites them).</summary>
        static CxWSQuery[] Compare(CxWSQuery[] imported)
        {
            IDictionary<long, DT.SimpleQuery> existing = DAL_QueryActions.ReadSimpleQueryList(true);
            return (imported ?? new CxWSQuery[0]).Where(q => existing.ContainsKey(q.QueryId)).ToArray();
        }

        [WebMethod]
        public CxWSResponseTransportedQueries GetExistingQueries(string sessionId, byte[] importedFile)
        {
            return Run(sessionId, s =>
            {
                var file = FromXml<CxWSResponseTransportedQueries>(importedFile);
                return file == null ? Fail<CxWSResponseTransportedQueries>("Not a queries file") : Ok(new CxWSResponseTransportedQueries { Queries = Compare(file.Queries) });
            });
        }

        [WebMethod]
        public CxWSResponseExistsingTransportedPresetQueries GetExistingPresetQueries(string sessionId, byte[] importedFile)
        {
            return Run(sessionId, s =>
            {
                var file = FromXml<CxWSResponseExistsingTransportedPresetQueries>(importedFile);
                if (file == null || string.IsNullOrEmpty(file.PresetName))
                    return Fail<CxWSResponseExistsingTransportedPresetQueries>("Not a preset file");
                return Ok(new CxWSResponseExistsingTransportedPresetQueries
                {
                    PresetName = file.PresetName, PresetNameExists = DAL_PresetActions.GetPresetByName(file.PresetName, true) != null, Queries = Compare(file.Queries)
                });
            });
        }

        /// <summary>Writes the imported queries into the library (Query rows; the DAL has no query writer) in groups that exist.</summary>
        static string Import(CxWSQuery[] queries)
        {
            var groups = new HashSet<long>(QueryGroups(false).Select(g => g.PackageId));
            CxWSQuery stray = (queries ?? new CxWSQuery[0]).FirstOrDefault(q => !groups.Contains(q.PackageId));
            if (stray != null)
                return "No query group " + stray.PackageId + " for query " + stray.Name;
            IDataBase db = DBFactory.GetDB();
            using (IDbConnection con = db.GetDBConnection())
                foreach (CxWSQuery q in queries ?? new CxWSQuery[0])
                {
                    var p = new[]
                    {
                        db.GetDbParameter("@QueryId", DbType.Int64, q.QueryId), db.GetDbParameter("@Name", DbType.String, q.Name),
                        db.GetDbParameter("@Source", DbType.String, q.Source), db.GetDbParameter("@Cwe", DbType.Int64, q.Cwe),
                        db.GetDbParameter("@isExecutable", DbType.Boolean, q.IsExecutable), db.GetDbParameter("@isEncrypted", DbType.Boolean, q.IsEncrypted),
                        db.GetDbParameter("@Severity", DbType.Int32, q.Severity), db.GetDbParameter("@PackageId", DbType.Int64, q.PackageId)
                    };
                    db.ExecuteCommand(con, "DELETE FROM [Query] WHERE [QueryId] = @QueryId", p[0]);
                    db.ExecuteCommand(con, "INSERT INTO [Query] ([QueryId], [Name], [Source], [Cwe], [isExecutable], [isEncrypted], [Severity], [PackageId]) " +
                        "VALUES (@QueryId, @Name, @Source, @Cwe, @isExecutable, @isEncrypted, @Severity, @PackageId)", p);
                }
            return null;
        }

        [WebMethod]
        public CxWSBasicRepsonse ImportQueries(string sessionId, byte[] importedFile)
        {
            return Run<CxWSBasicRepsonse>(sessionId, s =>
            {
                if (!IsServerManager(s))
                    return NoPermission<CxWSBasicRepsonse>();
                var file = FromXml<CxWSResponseTransportedQueries>(importedFile);
                string error = file == null ? "Not a queries file" : Import(file.Queries);
                return error == null ? Ok(new CxWSBasicRepsonse()) : Fail<CxWSBasicRepsonse>(error);
            });
        }

        [WebMethod]
        public CxWSBasicRepsonse ImportPreset(string sessionId, byte[] importedFile)
        {
            return Run<CxWSBasicRepsonse>(sessionId, s =>
            {
                if (!IsManager(s))
                    return NoPermission<CxWSBasicRepsonse>();
                var file = FromXml<CxWSResponseExistsingTransportedPresetQueries>(importedFile);
                if (file == null || string.IsNullOrEmpty(file.PresetName))
                    return Fail<CxWSBasicRepsonse>("Not a preset file");
                DT.Preset existing = DAL_PresetActions.GetPresetByName(file.PresetName, true);
                if (existing != null && !MayChange(s, existing))
                    return NoPermission<CxWSBasicRepsonse>();
                string error = IsServerManager(s) ? Import(file.Queries) : null;
                if (error != null)
                    return Fail<CxWSBasicRepsonse>(error);
                var known = DAL_QueryActions.ReadSimpleQueryList(true);
                if (existing != null)
                    existing.Status = DT.DataStatus.Updated;
                DT.Preset p = SavePreset(s, existing ?? new DT.Preset { OwningUser = s.UserName, OwningTeamId = s.TeamId },
                    file.PresetName, (file.Queries ?? new CxWSQuery[0]).Select(q => q.QueryId).Where(known.ContainsKey));
                AuditTrail.Presets.CreatePreset(s.UserId, s.UserName, p.Id, p.Name);
                return Ok(new CxWSBasicRepsonse());
            });
        }
    }
}
