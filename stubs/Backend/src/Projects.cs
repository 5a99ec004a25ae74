// Stand-in for the product's SOAP server: projects (the portal's NewProject and Projects pages) and the scan queue
// (UserQueue), through the DAL's task, scan and queue calls; own SQL for the project row and its source location, which
// the DAL does not write. This server has no licence and allows no concurrent scan, so every scan request is refused.
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Web.Services;
using Belvelio.RalraTia;
using Common;
using CxSourceAnalayzerManager.Auditrail;
using PriroRia;
using DT = Belvelio.DataTypes;

namespace Backend
{
    public partial class CxWebService
    {
        const string NoProject = "The project does not exist", NotQueued = "The scan is not in the queue";

        static bool MayScan(Session s) { return IsManager(s) || s.RoleId == Scanner; }

        /// <summary>Whether the project is live and in one of the session's groups; any other project does not exist for the session.</summary>
        static bool Sees(Session s, long projectId, Org org)
        {
            string team = ProjectTeam(projectId);
            return team != null && org.Within(Org.Id(team), s.TeamId);
        }

        /// <summary>Runs the work on a live project of the session's groups.</summary>
        static T OnProject<T>(string sessionID, long projectId, Func<Session, T> work) where T : CxWSBasicRepsonse, new()
        {
            return Run(sessionID, s => Sees(s, projectId, new Org()) ? work(s) : Fail<T>(NoProject));
        }

        /// <summary>Why the name cannot be a new project's in the group (one of the session's), or null.</summary>
        static string ProjectNameError(Session s, string name, string groupId)
        {
            if (string.IsNullOrWhiteSpace(name) || string.IsNullOrEmpty(groupId))
                return ErrorMessages.EmptyParameter;
            Guid team = Org.Id(groupId);
            var org = new Org();
            if (!org.Exists(team) || !org.Within(team, s.TeamId))
                return "No such group";
            IDataBase db = DBFactory.GetDB();
            using (IDbConnection con = db.GetDBConnection())
                return Convert.ToInt64(db.ExecuteScalarReturnObject(con, "SELECT COUNT(*) FROM [Projects] WHERE [is_deprecated] = 0 AND [Owning_Team] = @Team AND LOWER([Name]) = LOWER(@Name)",
                    db.GetDbParameter("@Team", DbType.String, team.ToString()), db.GetDbParameter("@Name", DbType.String, name.Trim()))) > 0
                    ? "The project name " + name.Trim() + " is already taken" : null;
        }

        [WebMethod]
        public CxWSBasicRepsonse IsValidProjectName(string SessionID, string ProjectName, string GroupId)
        {
            return Run<CxWSBasicRepsonse>(SessionID, s =>
            {
                string error = ProjectNameError(s, ProjectName, GroupId);
                return error == null ? Ok(new CxWSBasicRepsonse()) : Fail<CxWSBasicRepsonse>(error);
            });
        }

        /// <summary>
        /// The project row, its task (preset, owner, team; no schedule) through DAL_TaskActions, and its source location
        /// (the settings the portal sent, as XML) in the ProjectSources table.
        /// </summary>
        [WebMethod]
        public CxWSResponseProjectID CreateNewProject(string SessionID, ProjectConfiguration Project)
        {
            return Run(SessionID, s =>
            {
                if (!MayScan(s))
                    return NoPermission<CxWSResponseProjectID>();
                ProjectSettings p = Project == null ? null : Project.ProjectSettings;
                SourceCodeSettings source = Project == null ? null : Project.SourceCodeSettings;
                if (p == null || source == null || source.PathList == null || !source.PathList.Any(x => x != null && !string.IsNullOrEmpty(x.Path)))
                    return Fail<CxWSResponseProjectID>(ErrorMessages.EmptyParameter);
                string error = ProjectNameError(s, p.ProjectName, p.AssociatedGroupID);
                if (error != null)
                    return Fail<CxWSResponseProjectID>(error);
                DT.Preset preset = DAL_PresetActions.GetPreset(p.PresetID, true);
                if (preset == null)
                    return Fail<CxWSResponseProjectID>("The preset does not exist");
                string name = p.ProjectName.Trim();
                Guid team = Org.Id(p.AssociatedGroupID);
                IDataBase db = DBFactory.GetDB();
                long id;
                using (IDbConnection con = db.GetDBConnection())
                    id = db.ExecuteCommandReturnIdentity(con, "INSERT INTO [Projects] ([Name], [Owner], [Owning_Team]) VALUES (@Name, @Owner, @Team)",
                        db.GetDbParameter("@Name", DbType.String, name), db.GetDbParameter("@Owner", DbType.String, s.UserName), db.GetDbParameter("@Team", DbType.String, team.ToString()));
                DAL_TaskActions.SaveTask(new DT.Task
                {
                    ProjectId = id, TaskName = name, Preset = preset, EngineConfiguration = new DT.EngineConfiguration(), Enabled = false,
                    OpenedBy = s.UserName, OwningUser = s.UserName, OwningTeamId = team
                });
                var xml = new StringWriter();
                s_SourceXml.Serialize(xml, source);
                using (IDbConnection con = db.GetDBConnection())
                    db.ExecuteCommand(con, "INSERT INTO [ProjectSources] ([ProjectId], [SourceCode]) VALUES (@Id, @Source)",
                        db.GetDbParameter("@Id", DbType.Int64, id), db.GetDbParameter("@Source", DbType.String, xml.ToString()));
                AuditTrail.Projects.CreateProject(s.UserId, s.UserName, id, name, Client);
                return Ok(new CxWSResponseProjectID { ProjectID = id });
            });
        }

        /// <summary>A new project's first scan: refused for the licence (this server allows no concurrent scan), and the project is not made.</summary>
        [WebMethod]
        public CxWSResponseRunID CreateAndRunProject(string SessionID, ProjectSettings ProjectSettings, LocalCodeContainer LocalCodeContainer, bool visibleToOtherUsers)
        {
            return Run(SessionID, s => MayScan(s) ? NoLicence<CxWSResponseRunID>() : NoPermission<CxWSResponseRunID>());
        }

        /// <summary>A scan of the project: refused for the licence; nothing is queued.</summary>
        [WebMethod]
        public CxWSBasicRepsonse RunProjectImmediately(string sessionID, long ProjectId)
        {
            return OnProject(sessionID, ProjectId, s => MayScan(s) ? NoLicence<CxWSBasicRepsonse>() : NoPermission<CxWSBasicRepsonse>());
        }

        /// <summary>The project, its tasks and its scans are marked deprecated (as the DAL deprecates tasks and scans).</summary>
        [WebMethod]
        public CxWSBasicRepsonse DeleteProject(string sessionID, long ProjectId)
        {
            return OnProject<CxWSBasicRepsonse>(sessionID, ProjectId, s =>
            {
                if (!MayScan(s))
                    return NoPermission<CxWSBasicRepsonse>();
                IDataBase db = DBFactory.GetDB();
                string name;
                using (IDbConnection con = db.GetDBConnection())
                {
                    DAL_TaskActions.DeprecateProjectTasks(ProjectId, con, null);
                    DAL_TaskScansActions.DeprecateProjectScans(ProjectId, con, null);
                    name = Convert.ToString(db.ExecuteScalarReturnObject(con, "SELECT [Name] FROM [Projects] WHERE [Id] = @Id", db.GetDbParameter("@Id", DbType.Int64, ProjectId)));
                    db.ExecuteCommand(con, "UPDATE [Projects] SET [is_deprecated] = 1 WHERE [Id] = @Id", db.GetDbParameter("@Id", DbType.Int64, ProjectId));
                }
                AuditTrail.Projects.DeleteProject(s.UserId, s.UserName, ProjectId, name, Client);
                return Ok(new CxWSBasicRepsonse());
            });
        }

        // ---- the scan queue (DAL_QueueActions) ----

        /// <summary>The runs in the queue table (its entries merged per run by CxQueue), in scheduling order, of the session's projects; postponed runs are left out.</summary>
        [WebMethod]
        public CxWSResponseScanStatusArray GetScansStatuses(string sessionID)
        {
            return Run(sessionID, s =>
            {
                DT.CxQueue queue = DAL_QueueActions.GetQueue(-36500); // every entry: the DAL reads those scheduled from this many days back
                var org = new Org();
                var runs = new List<CxWSResponseScanStatus>();
                foreach (string run in queue.GetClonedQueueCollection().Values.Select(e => e.RunId).Distinct())
                {
                    DT.Status status = queue.GetStatus(run);
                    if (status.CurrentStatus != DT.CurrentStatusEnum.Deleted && Sees(s, status.ProjectId, org))
                        runs.Add(new CxWSResponseScanStatus
                        {
                            RunId = run, ProjectId = status.ProjectId, ProjectName = status.ProjectName, ScanId = status.ScanId,
                            CurrentStatus = (CurrentStatusEnum)status.CurrentStatus, TimeScheduled = Date(status.TimeScheduled)
                        });
                }
                return Ok(new CxWSResponseScanStatusArray { StatusArr = runs.ToArray() });
            });
        }

        /// <summary>Runs the work on the queued or working run of one of the session's projects.</summary>
        static T OnQueued<T>(string sessionID, string runId, Func<Session, DT.QueueEntry, T> work) where T : CxWSBasicRepsonse, new()
        {
            return Run(sessionID, s =>
            {
                DT.QueueEntry entry = DAL_QueueActions.GetQueueEntryByRunId(runId);
                if (entry.Id == 0 || !Sees(s, entry.ProjectId, new Org()) || entry.CurrentStatus > DT.CurrentStatusEnum.Working)
                    return Fail<T>(NotQueued);
                return MayScan(s) ? work(s, entry) : NoPermission<T>();
            });
        }

        static void Save(DT.QueueEntry entry)
        {
            var queue = new DT.CxQueue();
            queue.AddQueueEntry(entry);
            DAL_QueueActions.SaveQueue(queue);
        }

        /// <summary>The run's entries are marked canceled (the DAL updates every entry of the run).</summary>
        [WebMethod]
        public CxWSBasicRepsonse CancelScan(string sessionID, string RunId)
        {
            return OnQueued<CxWSBasicRepsonse>(sessionID, RunId, (s, entry) =>
            {
                entry.CurrentStatus = DT.CurrentStatusEnum.Canceled;
                entry.TimeFinished = DateTime.Now;
                Save(entry);
                return Ok(new CxWSBasicRepsonse());
            });
        }

        /// <summary>A queued run goes to the end of the queue: the DAL keeps an entry's schedule, so the run is marked deleted and queued again now, under a new run id.</summary>
        [WebMethod]
        public CxWSResponseQueueRunID PostponeScan(string sessionID, string RunId)
        {
            return OnQueued(sessionID, RunId, (s, entry) =>
            {
                if (entry.CurrentStatus != DT.CurrentStatusEnum.Queued)
                    return Fail<CxWSResponseQueueRunID>(NotQueued);
                entry.CurrentStatus = DT.CurrentStatusEnum.Deleted;
                Save(entry);
                DateTime now = DateTime.Now;
                entry.Id = 0;
                entry.RunId = Guid.NewGuid().ToString();
                entry.CurrentStatus = DT.CurrentStatusEnum.Queued;
                entry.TimeScheduled = entry.TimeQueued = now;
                entry.TicksScheduled = now.Ticks;
                Save(entry);
                return Ok(new CxWSResponseQueueRunID { RunId = entry.RunId });
            });
        }
    }
}
