/*
 * Records audit-trail events for logins, users, projects, scans, presets and reports by forwarding
 * each call's arguments unchanged to the matching DAL_Auditrail method. The nested static classes
 * only group the entry points by area and hold no state, so calls need no set-up and can come in
 * any order. Scans is the one area with an extra layer: its five update methods each pass through
 * the private UpdateScan with a fixed event-type string, so every such change goes to a single
 * DAL_Auditrail.UpdateScan call.
 */
using Belvelio.RalraTia;

namespace CxSourceAnalayzerManager.Auditrail
{
    public static class AuditTrail
    {
        public static class Logins
        {
            /// <summary>
            /// The outcome of the attempt travels as isSuccessfull plus errorMessage, so failed
            /// logins are recorded through the same call as successful ones.
            /// </summary>
            public static void Login(long ownerId, string userName, string client, bool isSuccessfull, string errorMessage)
            {
                DAL_Auditrail.Login(ownerId, userName, client, isSuccessfull, errorMessage);
            }
            public static void Logout(long ownerId, string userName, string client)
            {
                // Logout takes no outcome parameters and passes a constant true in the fourth
                // position, where Login's call carries isSuccessfull.
                DAL_Auditrail.Logout(ownerId, userName, client, true);
            }
        }
        /// <summary>
        /// Unlike Projects and Scans, user events carry no client string, only the acting owner and
        /// the affected user's id and name.
        /// </summary>
        public static class Users
        {
            public static void CreateUser(long ownerId, string owner, long userId, string userName)
            {
                DAL_Auditrail.CreateUser(ownerId, owner, userId, userName);
            }
            public static void DeleteUser(long ownerId, string owner, long userId, string userName)
            {
                DAL_Auditrail.DeleteUser(ownerId, owner, userId, userName);
            }
            public static void UpdateUser(long ownerId, string owner, long userId, string userName)
            {
                DAL_Auditrail.UpdateUser(ownerId, owner, userId, userName);
            }
        }
        public static class Projects
        {
            public static void CreateProject(long ownerId, string owner, long projectId, string projectName, string client)
            {
                DAL_Auditrail.CreateProject(ownerId, owner, projectId, projectName, client);
            }
            public static void UpdateProject(long ownerId, string owner, long projectId, string projectName, string client)
            {
                DAL_Auditrail.UpdateProject(ownerId, owner, projectId, projectName, client);
            }
            public static void DeleteProject(long ownerId, string owner, long projectId, string projectName, string client)
            {
                DAL_Auditrail.DeleteProject(ownerId, owner, projectId, projectName, client);
            }
        }
        public static class Scans
        {
            /// <summary>
            /// RunScan and DeleteScan go to their own DAL_Auditrail methods rather than through
            /// UpdateScan, so they carry no event-type string.
            /// </summary>
            public static void RunScan(long ownerId, string owner, long ProjectId, string projectName, long scanID, string client)
            {
                DAL_Auditrail.RunScan(ownerId, owner, ProjectId, projectName, scanID, client);
            }
            public static void DeleteScan(long ownerId, string owner, long ProjectId, string projectName, long scanID, string client)
            {
                DAL_Auditrail.DeleteScan(ownerId, owner, ProjectId, projectName, scanID, client);
            }
            /// <summary>
            /// With no access modifier this is private to Scans, so code outside can only record
            /// one of the five event types fixed by the wrappers below, never an arbitrary string.
            /// </summary>
            static void UpdateScan(long ownerId, string owner, long ProjectId, string projectName, long scanID, string client, string eventType)
            {
                DAL_Auditrail.UpdateScan(ownerId, owner, ProjectId, projectName, scanID, client, eventType);
            }
            /// <summary>
            /// Each wrapper differs only in the literal it adds; for example UpdateResultState(1,
            /// "a", 2, "p", 3, "c") becomes DAL_Auditrail.UpdateScan(1, "a", 2, "p", 3, "c",
            /// "RESULT_STATE").
            /// </summary>
            public static void UpdateCommentScan(long ownerId, string owner, long ProjectId, string projectName, long scanID, string client)
            {
                UpdateScan(ownerId, owner, ProjectId, projectName, scanID, client, "SCAN_COMMENT");
            }
            public static void UpdateResultState(long ownerId, string owner, long ProjectId, string projectName, long scanID, string client)
            {
                UpdateScan(ownerId, owner, ProjectId, projectName, scanID, client, "RESULT_STATE");
            }
            public static void UpdateResultSeverity(long ownerId, string owner, long ProjectId, string projectName, long scanID, string client)
            {
                UpdateScan(ownerId, owner, ProjectId, projectName, scanID, client, "RESULT_SEVERITY");
            }
            public static void UpdateResultComment(long ownerId, string owner, long ProjectId, string projectName, long scanID, string client)
            {
                UpdateScan(ownerId, owner, ProjectId, projectName, scanID, client, "RESULT_COMMENT");
            }

            public static void UpdateAssign(long ownerId, string owner, long ProjectId, string projectName, long scanID, string client)
            {
                UpdateScan(ownerId, owner, ProjectId, projectName, scanID, client, "ASSIGN");
            }
            
        }
        /// <summary>
        /// Preset events, like user events, take no client argument.
        /// </summary>
        public static class Presets
        {
            public static void DeletePreset(long ownerId, string owner, long PresetId, string presetName)
            {
                DAL_Auditrail.DeletePreset(ownerId, owner, PresetId, presetName);
            }
            public static void UpdatePreset(long ownerId, string owner, long PresetId, string presetName)
            {
                DAL_Auditrail.UpdatePreset(ownerId, owner, PresetId, presetName);
            }
            public static void CreatePreset(long ownerId, string owner, long PresetId, string presetName)
            {
                DAL_Auditrail.CreatePreset(ownerId, owner, PresetId, presetName);
            }
        }
        public static class Reports
        {
            /// <summary>
            /// Both the numeric report type id and its name are recorded, so the caller supplies
            /// them side by side and this method does not check that they agree.
            /// </summary>
            public static void GetReport(long ownerId, string owner, long scanId, int reportTypeid, string reportTypeName)
            {
                DAL_Auditrail.GetReport(ownerId, owner, scanId, reportTypeid,reportTypeName);
            }
        }
        
        
    }
}
