// Stand-in for the product's SOAP server: scans, results viewer, result states, compare, reports and pivot, through the
// DAL's scan, result, classification, report and pivot calls. Scans and results are the rows in the database; the
// engine that produces them is not part of this server. Reports: the XML report is written here, the PDF, RTF, Excel and
// scanned-files reports from the same content in Reports.cs.
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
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
        const string NoScan = "The scan does not exist";

        /// <summary>Runs the work on a live scan of the session: the scan that no longer exists is an error.</summary>
        static T OnScan<T>(string sessionID, long scanId, Func<Session, DT.TaskScan, T> work) where T : CxWSBasicRepsonse, new()
        {
            return Run(sessionID, s =>
            {
                DT.TaskScan scan = DAL_TaskScansActions.GetTaskScan(scanId);
                return scan == null ? Fail<T>(NoScan) : work(s, scan);
            });
        }

        static string ProjectName(DT.TaskScan scan)
        {
            DT.ScanEnvironmentData env = DAL_TaskScansActions.GetScanEnvironmentDataByScanID(scan.Id);
            return env == null ? "" : env.ProjectName;
        }

        // ---- scans ----

        [WebMethod]
        public CxWSResponseScanProperties GetScanProperties(string sessionID, long ScanID)
        {
            return OnScan(sessionID, ScanID, (s, scan) =>
            {
                DT.VulnerabilityIndicator risk = DAL_Utilities.CalculateVulnerability(scan.ResultId);
                return Ok(new CxWSResponseScanProperties
                {
                    Comment = scan.Comment,
                    ScanRiskParams = new ScanRiskLevel { Severity = risk.RiskLevel, Quantity = risk.QuantityLevel },
                    Top5Vulnes = DAL_TaskScansActions.GetTop5Vulnerabilities(ScanID).Select(q => new Vulerability { Name = q.Name, Severity = q.Severity.ToString(), Count = q.Count }).ToArray()
                });
            });
        }

        [WebMethod]
        public CxWSBasicRepsonse UpdateScanComment(string sessionID, long ScanID, string Comment)
        {
            return OnScan(sessionID, ScanID, (s, scan) =>
            {
                DAL_TaskScansActions.UpdateScanComment(ScanID, Comment ?? "");
                AuditTrail.Scans.UpdateCommentScan(s.UserId, s.UserName, scan.ProjectId, ProjectName(scan), ScanID, Client);
                return Ok(new CxWSBasicRepsonse());
            });
        }

        [WebMethod]
        public CxWSBasicRepsonse DeleteScan(string sessionID, long ScanID)
        {
            return OnScan(sessionID, ScanID, (s, scan) =>
            {
                if (!MayScan(s))
                    return NoPermission<CxWSBasicRepsonse>();
                DAL_TaskScansActions.DeleteScanResult(ScanID);
                AuditTrail.Scans.DeleteScan(s.UserId, s.UserName, scan.ProjectId, ProjectName(scan), ScanID, Client);
                return Ok(new CxWSBasicRepsonse());
            });
        }

        /// <summary>The live project row (the DAL has no project reader): its owning team, or null when there is none.</summary>
        static string ProjectTeam(long projectId)
        {
            IDataBase db = DBFactory.GetDB();
            using (IDbConnection con = db.GetDBConnection())
                return db.ExecuteScalarReturnObject(con, "SELECT [Owning_Team] FROM [Projects] WHERE [Id] = @Id AND [is_deprecated] = 0",
                    db.GetDbParameter("@Id", DbType.Int64, projectId)) as string;
        }

        /// <summary>The live projects of the session's groups (the DAL has no project reader): id, name, owner and owning team.</summary>
        static List<Tuple<long, string, string, Guid>> LiveProjects(Session s, Org org)
        {
            var projects = new List<Tuple<long, string, string, Guid>>();
            IDataBase db = DBFactory.GetDB();
            using (IDbConnection con = db.GetDBConnection())
            using (var reader = db.ExecuteCommandReturnReader(con, "SELECT [Id], [Name], [Owner], [Owning_Team] FROM [Projects] WHERE [is_deprecated] = 0"))
                while (reader.Read())
                {
                    Guid team = Org.Id(Convert.ToString(reader[3]));
                    if (org.Within(team, s.TeamId))
                        projects.Add(Tuple.Create(Convert.ToInt64(reader[0]), Convert.ToString(reader[1]), Convert.ToString(reader[2]), team));
                }
            return projects;
        }

        [WebMethod]
        public CxWSResponsProjectProperties GetProjectProperties(string sessionID, long ProjectId)
        {
            return OnProject(sessionID, ProjectId, s => Ok(new CxWSResponsProjectProperties()));
        }

        /// <summary>The users who may be assigned a result of the project: those in its team or in a group above it.</summary>
        [WebMethod]
        public CxWSResponseUserData GetProjectAssignUsers(string sessionID, long projectId)
        {
            return OnProject(sessionID, projectId, s =>
            {
                var org = new Org();
                Guid team = Org.Id(ProjectTeam(projectId));
                return Ok(new CxWSResponseUserData { UserDataList = org.UsersIn(null, true).Where(u => u.GroupList.Any(g => org.Within(team, Org.Id(g.Guid)))).ToArray() });
            });
        }

        static CxDateTime Date(DateTime d)
        {
            return new CxDateTime { Year = d.Year, Month = d.Month, Day = d.Day, Hour = d.Hour, Minute = d.Minute, Second = d.Second };
        }

        /// <summary>The scans of the live projects in the session's groups, through DAL_TaskScansActions.GetProjectScansList.</summary>
        [WebMethod]
        public CxWSResponseScansDisplayData GetScansDisplayDataForAllProjects(string sessionID)
        {
            return Run(sessionID, s =>
            {
                long[] projects = LiveProjects(s, new Org()).Select(p => p.Item1).ToArray();
                return Ok(new CxWSResponseScansDisplayData { ScanList = projects.Length == 0 ? new ScanDisplayData[0]
                    : DAL_TaskScansActions.GetProjectScansList(projects).OrderByDescending(t => t.FinishTime).Select(t => new ScanDisplayData
                    {
                        ScanID = t.ScanId, IsAllowedToDelete = MayScan(s), QueuedDateTime = Date(t.StartTime), FinishedDateTime = Date(t.FinishTime),
                        RiskLevelScore = t.RiskLevel, ProjectId = t.ProjectId, ProjectName = t.ProjectName, ProjectOwner = t.ProjectOwner, TeamName = t.TeamName,
                        IsIncremental = t.IsIncremental, LOC = t.LOC, HighSeverityResults = t.High, MediumSeverityResults = t.Medium, LowSeverityResults = t.Low
                    }).ToArray() });
            });
        }

        /// <summary>The live projects of the session's groups with their preset (DAL_TaskActions), scan count and last scan (DAL_TaskScansActions).</summary>
        [WebMethod]
        public CxWSResponseProjectsDisplayData GetProjectsDisplayData(string sessionID)
        {
            return Run(sessionID, s =>
            {
                var org = new Org();
                Dictionary<long, string> presets = DAL_TaskActions.getProjectsPreset();
                return Ok(new CxWSResponseProjectsDisplayData { projectList = LiveProjects(s, org).Select(p =>
                {
                    string preset;
                    TeamData groups = org.TeamData(p.Item4);
                    var project = new ProjectDisplayData
                    {
                        projectID = p.Item1, ProjectName = p.Item2, Owner = p.Item3, Preset = presets.TryGetValue(p.Item1, out preset) ? preset : "",
                        Group = groups.Team == null ? "" : groups.Team.GroupName, Company = groups.Company == null ? "" : groups.Company.GroupName,
                        ServiceProvider = groups.ServiceProvider == null ? "" : groups.ServiceProvider.GroupName,
                        TotalScans = DAL_TaskScansActions.GetTotalScansForProject(p.Item1)
                    };
                    if (project.TotalScans > 0)
                        project.LastScanDate = Date(DAL_TaskScansActions.GetLastScanDateTime(p.Item1));
                    return project;
                }).ToArray() });
            });
        }

        // ---- results ----

        [WebMethod]
        public CxWSResponceQuerisForScan GetQueriesForScan(string sessionID, long scanId)
        {
            return OnScan(sessionID, scanId, (s, scan) => Ok(new CxWSResponceQuerisForScan
            {
                Queries = DAL_ResultActions.GetScanQueries(scan.ResultId).Select(q => new CxWSQueryVulnerabilityData
                {
                    QueryId = q.QueryId, QueryName = q.QueryName, GroupId = q.GroupId, Severity = q.Severity, CWE = q.CWE, AmountOfResults = q.AmountOfResults
                }).ToArray()
            }));
        }

        /// <summary>The latest value of each label (state, remark, assignee) on the scan's paths, its data or else its remarks (the portal sends a remark's text as remarks); the DAL has no reader for them.</summary>
        static Dictionary<Tuple<long, int>, string> Labels(long resultId)
        {
            var labels = new Dictionary<Tuple<long, int>, string>();
            IDataBase db = DBFactory.GetDB();
            using (IDbConnection con = db.GetDBConnection())
            using (var reader = db.ExecuteCommandReturnReader(con, "SELECT l.[PathID], l.[LabelType], d.[Data], d.[Remarks] FROM [Results_Labels] l JOIN [Results_Label_Details] d ON d.[ID] = l.[ID] " +
                "WHERE l.[ResultId] = @ResultId AND d.[SeqID] = (SELECT MAX([SeqID]) FROM [Results_Label_Details] WHERE [ID] = l.[ID])", db.GetDbParameter("@ResultId", DbType.Int64, resultId)))
                while (reader.Read())
                    labels[Tuple.Create(Convert.ToInt64(reader[0]), Convert.ToInt32(reader[1]))] = Convert.ToString(reader[2]) is string data && data != "" ? data : Convert.ToString(reader[3]);
            return labels;
        }

        static CxWSSingleResultData Result(DT.PathResults path, int severity, Dictionary<Tuple<long, int>, string> labels, CxWSSingleResultData r = null)
        {
            r = r ?? new CxWSSingleResultData();
            DT.NodeResults first = path.Node_Array.FirstOrDefault(), last = path.Node_Array.LastOrDefault();
            string label(DT.ResultLabelTypeEnum type) { string v; return labels.TryGetValue(Tuple.Create(path.Path_Id, (int)type), out v) ? v : null; }
            int state;
            r.QueryId = path.Query_Id;
            r.PathId = path.Path_Id;
            r.Severity = int.TryParse(label(DT.ResultLabelTypeEnum.Severity), out state) ? state : severity;
            r.State = int.TryParse(label(DT.ResultLabelTypeEnum.State), out state) ? state : 0;
            r.Comment = label(DT.ResultLabelTypeEnum.Remark);
            r.AssignedUser = label(DT.ResultLabelTypeEnum.Assign);
            if (first != null)
            {
                r.SourceFile = first.File_Name; r.SourceFolder = Path.GetDirectoryName(first.File_Name ?? ""); r.SourceLine = first.Line; r.SourceObject = first.Short_Name;
                r.DestFile = last.File_Name; r.DestFolder = Path.GetDirectoryName(last.File_Name ?? ""); r.DestLine = last.Line; r.DestObject = last.Short_Name;
            }
            return r;
        }

        /// <summary>The scan's results, the not exploitable ones too (the viewer shows them struck out).</summary>
        static IEnumerable<CxWSSingleResultData> Results(DT.TaskScan scan, Func<DT.QueryVulnerabilityData, bool> which)
        {
            var labels = Labels(scan.ResultId);
            return DAL_ResultActions.GetScanQueries(scan.ResultId).Where(which).SelectMany(q =>
                (DAL_ResultActions.GetQueryResults(scan.ResultId, q.QueryId, true).Path_Results_Array ?? new DT.PathResults[0]).Select(p => Result(p, q.Severity, labels)));
        }

        [WebMethod]
        public CxWSResponceScanResults GetResultsForQuery(string sessionID, long scanId, long queryId)
        {
            return OnScan(sessionID, scanId, (s, scan) => Ok(new CxWSResponceScanResults { Results = Results(scan, q => q.QueryId == queryId).ToArray() }));
        }

        [WebMethod]
        public CxWSResponceScanResults GetResultsForQueryQroup(string sessionID, long scanId, long queryGroupId)
        {
            return OnScan(sessionID, scanId, (s, scan) => Ok(new CxWSResponceScanResults { Results = Results(scan, q => q.GroupId == queryGroupId).ToArray() }));
        }

        [WebMethod]
        public CxWSResponceScanResults GetResultsForScan(string sessionID, long scanId)
        {
            return OnScan(sessionID, scanId, (s, scan) => Ok(new CxWSResponceScanResults { Results = Results(scan, q => true).ToArray() }));
        }

        [WebMethod]
        public CxWSResponceScanResults GetResultsBySeverity(string sessionId, long scanId, int Severity)
        {
            return OnScan(sessionId, scanId, (s, scan) =>
            {
                var labels = Labels(scan.ResultId);
                return Ok(new CxWSResponceScanResults { Results = (DAL_ResultActions.GetResultsBySeverity(scan.ResultId, Severity) ?? new DT.PathResults[0]).Select(p => Result(p, Severity, labels)).ToArray() });
            });
        }

        static CxWSResultPath ResultPath(long resultId, long pathId, Dictionary<Tuple<long, int>, string> labels)
        {
            string v;
            int state;
            return new CxWSResultPath
            {
                PathId = pathId,
                Comment = labels.TryGetValue(Tuple.Create(pathId, (int)DT.ResultLabelTypeEnum.Remark), out v) ? v : null,
                State = labels.TryGetValue(Tuple.Create(pathId, (int)DT.ResultLabelTypeEnum.State), out v) && int.TryParse(v, out state) ? state : 0,
                Nodes = (DAL_ResultActions.GetResultPath(resultId, pathId) ?? new List<DT.NodeResults>()).Select(n => new CxWSPathNode
                {
                    FileName = n.File_Name, Line = n.Line, Column = n.Column, Length = n.Length, Name = n.Short_Name, FullName = n.Full_Name, DOM_Id = (int)n.DOM_Id, MethodLine = (int)n.Method_Line
                }).ToArray()
            };
        }

        [WebMethod]
        public CxWSResponceResultPath GetResultPath(string sessionId, long scanId, long pathId)
        {
            return OnScan(sessionId, scanId, (s, scan) => Ok(new CxWSResponceResultPath { Path = ResultPath(scan.ResultId, pathId, Labels(scan.ResultId)) }));
        }

        [WebMethod]
        public CxWSResponseResultPaths GetResultPathsForQuery(string sessionId, long scanId, long queryId)
        {
            return OnScan(sessionId, scanId, (s, scan) =>
            {
                var labels = Labels(scan.ResultId);
                return Ok(new CxWSResponseResultPaths { Paths = (DAL_ResultActions.GetQueryResults(scan.ResultId, queryId).Path_Results_Array ?? new DT.PathResults[0])
                    .Select(p => ResultPath(scan.ResultId, p.Path_Id, labels)).ToArray() });
            });
        }

        [WebMethod]
        public CxWSResponceFileNames GetFileNamesForPath(string sessionId, long scanId, long pathId)
        {
            return OnScan(sessionId, scanId, (s, scan) => Ok(new CxWSResponceFileNames
            {
                fileNames = (DAL_ResultActions.GetResultPath(scan.ResultId, pathId) ?? new List<DT.NodeResults>()).Select(n => n.File_Name).Distinct().ToArray()
            }));
        }

        /// <summary>A source file of the scan, from the scan's source folder (TaskScanEnvironment.Path).</summary>
        [WebMethod]
        public CxWSResponseSourceContent GetSourceByScanID(string sessionID, long scanID, string fileToRetreive)
        {
            return OnScan(sessionID, scanID, (s, scan) =>
            {
                DT.ScanEnvironmentData env = DAL_TaskScansActions.GetScanEnvironmentDataByScanID(scanID);
                if (env == null || string.IsNullOrEmpty(env.SourcePath) || string.IsNullOrEmpty(fileToRetreive))
                    return Fail<CxWSResponseSourceContent>(ErrorMessages.SourceCodeIsUnaccessible);
                string root = Path.GetFullPath(env.SourcePath).TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar, file = Path.GetFullPath(Path.Combine(root, fileToRetreive.Replace('\\', '/').TrimStart('/')));
                if (!file.StartsWith(root, StringComparison.Ordinal) || !File.Exists(file))
                    return Fail<CxWSResponseSourceContent>(ErrorMessages.SourceCodeIsUnaccessible);
                return Ok(new CxWSResponseSourceContent { Source = File.ReadAllText(file) });
            });
        }

        // ---- result states ----

        [WebMethod]
        public CxWSResponseResultStateList GetResultStateList(string sessionID)
        {
            return Run(sessionID, s => Ok(new CxWSResponseResultStateList
            {
                ResultStateList = DAL_ResultActions.GetResultStateList(s.Lcid).Select(r => new ResultState { ResultID = (int)r.Key, ResultName = r.Value }).ToArray()
            }));
        }

        /// <summary>Labels a path of the scan (state, severity, remark or assignee: ResultLabelType) through the DAL's classifications.</summary>
        static string Label(Session s, ResultStateData r)
        {
            DT.TaskScan scan = DAL_TaskScansActions.GetTaskScan(r.scanId);
            if (scan == null)
                return NoScan;
            if (!Enum.IsDefined(typeof(DT.ResultLabelTypeEnum), r.ResultLabelType))
                return "Unknown label type " + r.ResultLabelType;
            DAL_ClassificationActions.AddClassification(r.ResultLabelType, scan.ResultId, r.PathId,
                new DT.ResultClassificationDetails { CreatedBy = s.UserName, Data = r.data, Remarks = r.Remarks });
            var type = (DT.ResultLabelTypeEnum)r.ResultLabelType;
            Action<long, string, long, string, long, string> audit = type == DT.ResultLabelTypeEnum.State ? AuditTrail.Scans.UpdateResultState
                : type == DT.ResultLabelTypeEnum.Severity ? AuditTrail.Scans.UpdateResultSeverity
                : type == DT.ResultLabelTypeEnum.Assign ? (Action<long, string, long, string, long, string>)AuditTrail.Scans.UpdateAssign : AuditTrail.Scans.UpdateResultComment;
            audit(s.UserId, s.UserName, scan.ProjectId, ProjectName(scan), scan.Id, "");
            return null;
        }

        [WebMethod]
        public CxWSBasicRepsonse UpdateResultState(string sessionID, long scanId, long PathId, long projectId, string Remarks, int ResultLabelType, string data)
        {
            return UpdateSetOfResultState(sessionID, new[] { new ResultStateData { scanId = scanId, PathId = PathId, projectId = projectId, Remarks = Remarks, ResultLabelType = ResultLabelType, data = data } });
        }

        [WebMethod]
        public CxWSBasicRepsonse UpdateSetOfResultState(string sessionID, ResultStateData[] resultsStates)
        {
            return Run<CxWSBasicRepsonse>(sessionID, s =>
            {
                string error = (resultsStates ?? new ResultStateData[0]).Select(r => Label(s, r)).FirstOrDefault(e => e != null);
                return error == null ? Ok(new CxWSBasicRepsonse()) : Fail<CxWSBasicRepsonse>(error);
            });
        }

        // ---- compare ----

        /// <summary>The results of two scans matched by similarity hash: only in the new scan New, in both Reoccured, only in the old Fixed.</summary>
        [WebMethod]
        public CxWSResponceScanCompareResults GetCompareScanResults(string sessionId, long oldScanId, long newScanId)
        {
            return OnScan(sessionId, oldScanId, (s, oldScan) =>
            {
                DT.TaskScan newScan = DAL_TaskScansActions.GetTaskScan(newScanId);
                if (newScan == null)
                    return Fail<CxWSResponceScanCompareResults>(NoScan);
                Func<DT.TaskScan, List<Tuple<DT.PathResults, DT.QueryVulnerabilityData>>> paths = scan => DAL_ResultActions.GetScanQueries(scan.ResultId).SelectMany(q =>
                    (DAL_ResultActions.GetQueryResults(scan.ResultId, q.QueryId).Path_Results_Array ?? new DT.PathResults[0]).Select(p => Tuple.Create(p, q))).ToList();
                var olds = paths(oldScan);
                var news = paths(newScan);
                var oldHashes = new HashSet<long>(olds.Select(p => p.Item1.Similarity_Hash));
                var newHashes = new HashSet<long>(news.Select(p => p.Item1.Similarity_Hash));
                Func<Tuple<DT.PathResults, DT.QueryVulnerabilityData>, DT.TaskScan, PriroRia.CompareStatusType, CxWSSingleResultCompareData> compare = (p, scan, status) =>
                    (CxWSSingleResultCompareData)Result(p.Item1, p.Item2.Severity, Labels(scan.ResultId),
                        new CxWSSingleResultCompareData { QueryName = p.Item2.QueryName, ScanID = scan.Id, ResultStatus = status });
                return Ok(new CxWSResponceScanCompareResults
                {
                    Results = news.Select(p => compare(p, newScan, oldHashes.Contains(p.Item1.Similarity_Hash) ? PriroRia.CompareStatusType.Reoccured : PriroRia.CompareStatusType.New))
                        .Concat(olds.Where(p => !newHashes.Contains(p.Item1.Similarity_Hash)).Select(p => compare(p, oldScan, PriroRia.CompareStatusType.Fixed))).ToArray()
                });
            });
        }

        // ---- reports ----

        /// <summary>The XML report, and the content of the others: the scan's results per query.</summary>
        public class ScanReport
        {
            public long ScanId;
            public string ProjectName;
            public DateTime Finished;
            public CxWSQueryVulnerabilityData[] Queries;
            public CxWSSingleResultData[] Results;
        }

        static string ReportFolder()
        {
            string folder = DAL_SystemSettings.Get().ReportFolder;
            if (string.IsNullOrEmpty(folder))
                folder = Path.Combine((string)AppDomain.CurrentDomain.GetData("DataDirectory"), "Reports");
            Directory.CreateDirectory(folder);
            return folder;
        }

        CxWSBasicRepsonse CreateReport(string sessionID, long scanID, DT.ScanReportType type)
        {
            return OnScan(sessionID, scanID, (s, scan) =>
            {
                DAL_ReportActions.InsertNewReportStatus(scanID, type, DT.ScanReportStatus.InProcess, "", true);
                AuditTrail.Reports.GetReport(s.UserId, s.UserName, scanID, (int)type, type.ToString());
                string file = Path.Combine(ReportFolder(), "Scan" + scanID + "_" + Guid.NewGuid().ToString("N") + ReportExtension(type));
                var report = new ScanReport
                {
                    ScanId = scanID, ProjectName = ProjectName(scan), Finished = scan.FinishTime,
                    Queries = GetQueriesForScan(sessionID, scanID).Queries, Results = Results(scan, q => true).ToArray()
                };
                if (type != DT.ScanReportType.XML)
                    WriteReport(report, type, file, s);
                else
                    using (var stream = File.Create(file))
                        new XmlSerializer(typeof(ScanReport)).Serialize(stream, report);
                DAL_ReportActions.UpdateReportStatus(scanID, type, DT.ScanReportStatus.Created, file, true);
                return Ok(new CxWSBasicRepsonse());
            });
        }

        CXWSResponseScanReportStatus ReportStatus(string sessionID, long scanID, DT.ScanReportType type)
        {
            return OnScan(sessionID, scanID, (s, scan) =>
            {
                DT.ScanReportStatus status = DAL_ReportActions.GetScanReportStatus(scanID, type);
                return status == DT.ScanReportStatus.Failed || status == DT.ScanReportStatus.None || status == DT.ScanReportStatus.Deleted
                    ? Fail<CXWSResponseScanReportStatus>("No " + type + " report for the scan")
                    : Ok(new CXWSResponseScanReportStatus { scanReportReady = status == DT.ScanReportStatus.Created });
            });
        }

        CxWSResponseScanResults Report(string sessionID, long scanID, DT.ScanReportType type)
        {
            return OnScan(sessionID, scanID, (s, scan) =>
            {
                string file = DAL_ReportActions.GetScanReportStatus(scanID, type) == DT.ScanReportStatus.Created ? DAL_ReportActions.GetScanReportPath(scanID, type) : null;
                return string.IsNullOrEmpty(file) || !File.Exists(file) ? Fail<CxWSResponseScanResults>("No " + type + " report for the scan")
                    : Ok(new CxWSResponseScanResults { ScanResults = File.ReadAllBytes(file) });
            });
        }

        [WebMethod] public CxWSBasicRepsonse CreateScanXMLReport(string sessionID, long scanID) { return CreateReport(sessionID, scanID, DT.ScanReportType.XML); }
        [WebMethod] public CxWSBasicRepsonse CreateScanPDFReport(string sessionID, long scanID) { return CreateReport(sessionID, scanID, DT.ScanReportType.PDF); }
        [WebMethod] public CxWSBasicRepsonse CreateScanRTFReport(string sessionID, long scanID) { return CreateReport(sessionID, scanID, DT.ScanReportType.RTF); }
        [WebMethod] public CxWSBasicRepsonse CreateScanExcelReport(string sessionID, long scanID) { return CreateReport(sessionID, scanID, DT.ScanReportType.Excel); }
        [WebMethod] public CxWSBasicRepsonse CreateScannedFilesReport(string sessionID, long scanID) { return CreateReport(sessionID, scanID, DT.ScanReportType.ScannedFilesXLS); }
        [WebMethod] public CXWSResponseScanReportStatus GetScanXMLReportStatus(string sessionID, long scanID) { return ReportStatus(sessionID, scanID, DT.ScanReportType.XML); }
        [WebMethod] public CXWSResponseScanReportStatus GetScanPDFReportStatus(string sessionID, long scanID) { return ReportStatus(sessionID, scanID, DT.ScanReportType.PDF); }
        [WebMethod] public CXWSResponseScanReportStatus GetScanRTFReportStatus(string sessionID, long scanID) { return ReportStatus(sessionID, scanID, DT.ScanReportType.RTF); }
        [WebMethod] public CXWSResponseScanReportStatus GetScanExcelReportStatus(string sessionID, long scanID) { return ReportStatus(sessionID, scanID, DT.ScanReportType.Excel); }
        [WebMethod] public CXWSResponseScanReportStatus GetScannedFilesReportStatus(string sessionID, long scanID) { return ReportStatus(sessionID, scanID, DT.ScanReportType.ScannedFilesXLS); }
        [WebMethod] public CxWSResponseScanResults GetScanXMLReport(string sessionID, long scanID) { return Report(sessionID, scanID, DT.ScanReportType.XML); }
        [WebMethod] public CxWSResponseScanResults GetScanPDFReport(string sessionID, long scanID) { return Report(sessionID, scanID, DT.ScanReportType.PDF); }
        [WebMethod] public CxWSResponseScanResults GetScanRTFReport(string sessionID, long scanID) { return Report(sessionID, scanID, DT.ScanReportType.RTF); }
        [WebMethod] public CxWSResponseScanResults GetScanExcelReport(string sessionID, long scanID) { return Report(sessionID, scanID, DT.ScanReportType.Excel); }
        [WebMethod] public CxWSResponseScanResults GetScannedFilesReport(string sessionID, long scanID) { return Report(sessionID, scanID, DT.ScanReportType.ScannedFilesXLS); }

        // ---- pivot ----

        /// <summary>The pivot view of the same number in the DAL's PivotViewType.</summary>
        [WebMethod]
        public CxWSResponsePivotTable GetPivotData(string SessionID, PivotViewClientType viewType)
        {
            return Run(SessionID, s =>
            {
                if (!Enum.IsDefined(typeof(DT.PivotViewType), (int)viewType))
                    return Fail<CxWSResponsePivotTable>("Unknown pivot view " + viewType);
                DT.CxPivotTable table = DalPivotFactory.GetPivotActionsObject((DT.PivotViewType)viewType).GetDataFromView();
                return Ok(new CxWSResponsePivotTable { PivotTable = new CxPivotTable
                {
                    Columns = (table.Columns ?? new DT.CxPivotColumn[0]).Select(c => new CxPivotColumn { Name = c.Name, DisplayName = c.DisplayName, DataTypeName = c.DataTypeName }).ToArray(),
                    Rows = (table.Rows ?? new DT.CxPivotRow[0]).Select(r => new CxPivotRow { Data = r.Data }).ToArray()
                } });
            });
        }

        [WebMethod]
        public CxWSResponsePivotLayouts GetPivotLayouts(string SessionID)
        {
            return Run(SessionID, s => Ok(new CxWSResponsePivotLayouts
            {
                Layouts = DAL_PivotLayoutActions.GetUserLayouts(s.UserId).Select(l => new CxPivotLayout { Id = l.Id, Name = l.Name, ViewId = l.ViewID, ChartType = l.ChartType, SerializedData = l.SerializedData }).ToArray()
            }));
        }

        [WebMethod]
        public CxWSBasicRepsonse SavePivotLayout(string SessionID, CxPivotLayout layout)
        {
            return Run<CxWSBasicRepsonse>(SessionID, s =>
            {
                if (layout == null || string.IsNullOrEmpty(layout.Name))
                    return Fail<CxWSBasicRepsonse>(ErrorMessages.EmptyParameter);
                bool saved = DAL_PivotLayoutActions.Save(new DT.PivotLayout
                {
                    Id = layout.Id, Name = layout.Name, ViewID = layout.ViewId, ChartType = layout.ChartType ?? "", SerializedData = layout.SerializedData ?? "", Owner = s.UserId, Owner_Team = s.TeamId
                });
                return saved ? Ok(new CxWSBasicRepsonse()) : Fail<CxWSBasicRepsonse>(ErrorMessages.ErrorProcessingRequest);
            });
        }

        [WebMethod]
        public CxWSBasicRepsonse DeletePivotLayout(string SessionID, long LayoutID)
        {
            return Run<CxWSBasicRepsonse>(SessionID, s => DAL_PivotLayoutActions.GetUserLayouts(s.UserId).All(l => l.Id != LayoutID) ? Fail<CxWSBasicRepsonse>("No such layout")
                : DAL_PivotLayoutActions.Delete(LayoutID) ? Ok(new CxWSBasicRepsonse()) : Fail<CxWSBasicRepsonse>(ErrorMessages.ErrorProcessingRequest));
        }
    }
}
