/*
 * Wraps one web-service proxy so portal pages can call its operations with a shared timeout,
 * shared logging and a shared way of recovering a lost session. Most public methods pass their
 * arguments to the proxy method of the same name and hand the reply to reconnectIsNeeded. When
 * that finds the session marker, reconnect logs in again as the current page's stored user and the
 * call is repeated once with the new session id. Unsuccessful replies are logged under the
 * wrapper's name and still returned, while exceptions are logged and rethrown. The current HTTP
 * request's handler supplies the locale and, on reconnect, both the credentials and the place
 * where the new session id is kept; Dispose releases the proxy.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PriroRia;

public class CxDataGate : IDisposable
{
    /// <summary>
    /// One proxy per gate, created with the instance and used by every wrapper. Its Timeout and
    /// Credentials are set in the constructor and again by SsoLogin, so a change made there affects
    /// all later calls through the same gate until Dispose releases it.
    /// </summary>
    private CxPortalWebService m_CxWebService = new CxPortalWebService();

    /// <summary>
    /// Marker text that reconnectIsNeeded compares against a reply's ErrorMessage, ignoring case. A
    /// message of "reconnect" or "RECONNECT" also matches, but extra characters or surrounding
    /// spaces do not.
    /// </summary>
    private string m_ReconnectErrorMessage
    {
        get
        {
            return "ReConnect";
        }
    }

    /// <summary>
    /// Converts the configured timeout from seconds into the milliseconds that the proxy's Timeout
    /// expects; for example, a setting of 90 gives 90000. The multiplication is plain int
    /// arithmetic, so only settings up to 2147483 stay inside the int range.
    /// </summary>
    private int m_WebServiceTimeout
    {
        get
        {
            return CxPortalSettings.Default.PriroRiaTimeout * 1000;
        }
    }

    /// <summary>
    /// Applies the timeout before any call can be made. With single sign-on enabled, the proxy
    /// sends the default network credentials of the Windows security context in effect when a
    /// request goes out, instead of sending no credentials.
    /// </summary>
    public CxDataGate()
    {
        m_CxWebService.Timeout = m_WebServiceTimeout;
        if (CxPortalSettings.Default.UseSSOLogin)
        {
            m_CxWebService.Credentials = System.Net.CredentialCache.DefaultNetworkCredentials;
        }
    }

    #region WebMethods
    /// <summary>
    /// Starts a session from explicit credentials. This method never checks for the reconnect
    /// marker, because there is no session yet to renew. A failed reply is logged and returned to
    /// the caller unchanged.
    /// </summary>
    public CxWSResponseLoginData Login(Credentials i_ApplicationCredentials)
    {
        try
        {
            // The locale sent with the login comes from the page handling the current request. For
            // any other handler type, or none, the as-cast yields null and the fixed LCID 1033
            // (en-US) is used. With no current HttpContext at all, the property access throws and
            // the catch below logs and rethrows.
            CxPortalPage o_CxPortalPage = System.Web.HttpContext.Current.Handler as CxPortalPage;
            int lcid = o_CxPortalPage == null ? 1033 : o_CxPortalPage.PageCulture.LCID;

            CxWSResponseLoginData response;
            response = m_CxWebService.Login(i_ApplicationCredentials, lcid);

            if (!response.IsSuccesfull)
            {
                // Frame 0 of a new stack trace is the method running this line, so the log entry
                // names the wrapper (here Login) and then gives the server's error text. The same
                // pattern in every wrapper labels each entry with its own method name.
                CxLogger.LogError(String.Format("Error in webmethod {0}. Error message :{1}", new System.Diagnostics.StackTrace().GetFrame(0).GetMethod().Name, response.ErrorMessage));
            }

            return response;
        }
        catch (System.Exception o_Ex)
        {
            CxLogger.LogError(o_Ex);
            // A bare throw rethrows the same exception with its original stack trace, so callers
            // see the proxy's failure after it has been logged here.
            throw;
        }
    }

    /// <summary>
    /// Login with SSO user
    /// </summary>
    /// <returns></returns>
    public CxWSResponseLoginData SsoLogin(Credentials i_ApplicationCredentials)
    {
        // The request user's identity is cast straight to WindowsIdentity, so any identity of
        // another type throws InvalidCastException here. These lines sit outside the try, so that
        // exception is not logged by this method.
        System.Security.Principal.IIdentity identity = System.Web.HttpContext.Current.User.Identity;
        System.Security.Principal.WindowsIdentity userId = (System.Security.Principal.WindowsIdentity)identity;

        System.Security.Principal.WindowsImpersonationContext context = null;
        // Impersonation starts before the try, so the finally only runs Undo once a context
        // exists. Everything from here to the finally runs as the signed-in Windows user.
        context = userId.Impersonate();
        try
        {
            // Set while impersonating, so the default network credentials stand for the
            // impersonated user during this login. The assignment stays on the shared proxy after
            // Undo, so later calls through this gate also send default network credentials for
            // whatever context is active then.
            m_CxWebService.Credentials = System.Net.CredentialCache.DefaultNetworkCredentials;
            CxPortalPage o_CxPortalPage = System.Web.HttpContext.Current.Handler as CxPortalPage;
            int lcid = o_CxPortalPage == null ? 1033 : o_CxPortalPage.PageCulture.LCID;

            CxWSResponseLoginData response;
            response = m_CxWebService.SsoLogin(i_ApplicationCredentials, lcid);

            if (!response.IsSuccesfull)
            {
                CxLogger.LogError(String.Format("Error in webmethod {0}. Error message :{1}", new System.Diagnostics.StackTrace().GetFrame(0).GetMethod().Name, response.ErrorMessage));
            }

            return response;
        }
        catch (System.Exception o_Ex)
        {
            CxLogger.LogError(o_Ex);
            throw;
        }
        finally
        {
            // Undo restores the thread's own identity whether the login returned, failed or threw.
            // Without it the request thread would keep running as the signed-in user after this
            // method.
            context.Undo();
        }
    }

    /// <summary>
    /// Ends the given session. If the server answers with the reconnect marker, reconnect first
    /// logs in again and the logout is repeated with the new id, so in that case it is the newly
    /// created session that gets ended.
    /// </summary>
    public CxWSBasicRepsonse Logout(string i_SessionID)
    {
        try
        {
            CxWSBasicRepsonse response = m_CxWebService.Logout(i_SessionID);
            // reconnectIsNeeded also writes its own log line naming this method, so an expired
            // session leaves a log entry even when the retry succeeds.
            if (reconnectIsNeeded(response))
            {
                // reconnect assigns only this method's copy of the parameter plus the page's
                // stored session id. The caller's variable still holds the old value after the
                // call returns, so callers that need the renewed id must read it from the page.
                reconnect(out i_SessionID);
                response = m_CxWebService.Logout(i_SessionID);
            }
            // Checks whichever reply is current: the first one, or the retry's if a reconnect
            // happened. A second reconnect marker is not retried again; it is only logged as an
            // ordinary error.
            if (!response.IsSuccesfull)
            {
                CxLogger.LogError(String.Format("Error in webmethod {0}. Error message :{1}", new System.Diagnostics.StackTrace().GetFrame(0).GetMethod().Name, response.ErrorMessage));
            }

            return response;
        }
        catch (System.Exception o_Ex)
        {
            CxLogger.LogError(o_Ex);
            throw;
        }
    }

    /// <summary>
    /// Reads a setting without a session, so no reconnect is tried. This wrapper swallows
    /// exceptions instead of rethrowing: the error is logged and null is returned, so callers must
    /// treat null as failure.
    /// </summary>
    public CxWSResponseBool IsAllowAutoSignIn()
    {
        // Set to null up front so that the value returned after a caught exception is null and not
        // an unassigned local.
        CxWSResponseBool response = null;
        try
        {
            response = m_CxWebService.IsAllowAutoSignIn();

            if (!response.IsSuccesfull)
            {
                CxLogger.LogError(String.Format("Error in webmethod {0}. Error message :{1}", new System.Diagnostics.StackTrace().GetFrame(0).GetMethod().Name, response.ErrorMessage));
            }
        }
        catch (System.Exception o_Ex)
        {
            CxLogger.LogError(o_Ex);
        }

        // Reached both after success and after a logged exception. In the exception case it is
        // null if the proxy call itself threw, or the received reply if the failure came later.
        return response;
    }

    /// <summary>
    /// Returns the preset list for the session, with one retry after a silent re-login when the
    /// first reply carries the reconnect marker. A failed reply is logged but returned as is, so
    /// callers must check IsSuccesfull before reading the list.
    /// </summary>
    public CxWSResponsePresetList GetPresetList(string i_SessionID)
    {
        try
        {
            CxWSResponsePresetList response = m_CxWebService.GetPresetList(i_SessionID);
            if (reconnectIsNeeded(response))
            {
                reconnect(out i_SessionID);
                response = m_CxWebService.GetPresetList(i_SessionID);
            }
            if (!response.IsSuccesfull)
            {
                CxLogger.LogError(String.Format("Error in webmethod {0}. Error message :{1}", new System.Diagnostics.StackTrace().GetFrame(0).GetMethod().Name, response.ErrorMessage));
            }

            return response;
        }
        catch (System.Exception o_Ex)
        {
            CxLogger.LogError(o_Ex);
            throw;
        }
    }

    /// <summary>
    /// Fetches the groups associated with the session's user. On recovery the second call's reply
    /// replaces the first one entirely, so the caller never sees the reply that carried the marker.
    /// </summary>
    public CxWSResponseGroupList GetAssociatedGroupsList(string i_SessionID)
    {
        try
        {
            CxWSResponseGroupList response = m_CxWebService.GetAssociatedGroupsList(i_SessionID);
            if (reconnectIsNeeded(response))
            {
                reconnect(out i_SessionID);
                response = m_CxWebService.GetAssociatedGroupsList(i_SessionID);
            }
            if (!response.IsSuccesfull)
            {
                CxLogger.LogError(String.Format("Error in webmethod {0}. Error message :{1}", new System.Diagnostics.StackTrace().GetFrame(0).GetMethod().Name, response.ErrorMessage));
            }

            return response;
        }
        catch (System.Exception o_Ex)
        {
            CxLogger.LogError(o_Ex);
            throw;
        }
    }

    /// <summary>
    /// Lists configuration sets for the session. reconnect needs a CxPortalPage handler, so outside
    /// a portal page request an expired session becomes a thrown exception instead of a retry.
    /// </summary>
    public CxWSResponseConfigSetList GetConfigurationSetList(string i_SessionID)
    {
        try
        {
            CxWSResponseConfigSetList response = m_CxWebService.GetConfigurationSetList(i_SessionID);
            if (reconnectIsNeeded(response))
            {
                reconnect(out i_SessionID);
                response = m_CxWebService.GetConfigurationSetList(i_SessionID);
            }
            if (!response.IsSuccesfull)
            {
                CxLogger.LogError(String.Format("Error in webmethod {0}. Error message :{1}", new System.Diagnostics.StackTrace().GetFrame(0).GetMethod().Name, response.ErrorMessage));
            }

            return response;
        }
        catch (System.Exception o_Ex)
        {
            CxLogger.LogError(o_Ex);
            throw;
        }
    }

    /// <summary>
    /// Passes the project name and group id unchanged; only the session id differs between the
    /// first call and the retry. The verdict comes back as a basic reply, and every unsuccessful
    /// reply is logged, so a name the service rejects also produces an error log entry.
    /// </summary>
    public CxWSBasicRepsonse IsValidProjectName(string i_SessionID, String i_ProjectName, string i_GroupId)
    {
        try
        {
            CxWSBasicRepsonse response = m_CxWebService.IsValidProjectName(i_SessionID, i_ProjectName, i_GroupId);
            if (reconnectIsNeeded(response))
            {
                reconnect(out i_SessionID);
                response = m_CxWebService.IsValidProjectName(i_SessionID, i_ProjectName, i_GroupId);
            }
            if (!response.IsSuccesfull)
            {
                CxLogger.LogError(String.Format("Error in webmethod {0}. Error message :{1}", new System.Diagnostics.StackTrace().GetFrame(0).GetMethod().Name, response.ErrorMessage));
            }

            return response;
        }
        catch (System.Exception o_Ex)
        {
            CxLogger.LogError(o_Ex);
            throw;
        }
    }

    /// <summary>
    /// Requests the file-system layer at i_Path with the supplied user credentials, which are sent
    /// on both attempts. Only the portal session is renewed by reconnect; these share credentials
    /// stay exactly as the caller gave them.
    /// </summary>
    public CxWSResponseFileSystemLayer GetSharedFileSystemLayer(string i_SessionID, string i_Path, Credentials i_UserCredentials)
    {
        try
        {
            CxWSResponseFileSystemLayer response;
            response = m_CxWebService.GetSharedFileSystemLayer(i_SessionID, i_Path, i_UserCredentials);

            if (reconnectIsNeeded(response))
            {
                reconnect(out i_SessionID);
                response = m_CxWebService.GetSharedFileSystemLayer(i_SessionID, i_Path, i_UserCredentials);

            }
            if (!response.IsSuccesfull)
            {
                CxLogger.LogError(String.Format("Error in webmethod {0}. Error message :{1}", new System.Diagnostics.StackTrace().GetFrame(0).GetMethod().Name, response.ErrorMessage));
            }

            return response;
        }
        catch (System.Exception o_Ex)
        {
            CxLogger.LogError(o_Ex);
            throw;
        }

    }
    /// <summary>
    /// Same recovery flow as GetSharedFileSystemLayer, but the location is described by
    /// source-control settings. The same settings object is passed to the retry.
    /// </summary>
    public CxWSResponseFileSystemLayer GetRepositoryFileSystemLayer(string i_SessionID, string i_Path, SourceControlSettings i_SourceControlSettings)
    {
        try
        {
            CxWSResponseFileSystemLayer response;
            response = m_CxWebService.GetRepositoryFileSystemLayer(i_SessionID, i_Path, i_SourceControlSettings);

            if (reconnectIsNeeded(response))
            {
                reconnect(out i_SessionID);
                response = m_CxWebService.GetRepositoryFileSystemLayer(i_SessionID, i_Path, i_SourceControlSettings);

            }
            if (!response.IsSuccesfull)
            {
                CxLogger.LogError(String.Format("Error in webmethod {0}. Error message :{1}", new System.Diagnostics.StackTrace().GetFrame(0).GetMethod().Name, response.ErrorMessage));
            }

            return response;
        }
        catch (System.Exception o_Ex)
        {
            CxLogger.LogError(o_Ex);
            throw;
        }
    }

    /// <summary>
    /// Fetches the source-control action list for TeamId. A null or empty team id is forwarded with
    /// no local check, so any validation happens at the service.
    /// </summary>
    public CxWSResponseSourceActionList GetSourceControlActionList(string i_SessionID, string TeamId)
    {
        try
        {
            CxWSResponseSourceActionList response = m_CxWebService.GetSourceControlActionList(i_SessionID, TeamId);
            if (reconnectIsNeeded(response))
            {
                reconnect(out i_SessionID);
                response = m_CxWebService.GetSourceControlActionList(i_SessionID, TeamId);
            }
            if (!response.IsSuccesfull)
            {
                CxLogger.LogError(String.Format("Error in webmethod {0}. Error message :{1}", new System.Diagnostics.StackTrace().GetFrame(0).GetMethod().Name, response.ErrorMessage));
            }

            return response;
        }
        catch (System.Exception o_Ex)
        {
            CxLogger.LogError(o_Ex);
            throw;
        }
    }

    /// <summary>
    /// Follows the same steps as GetSourceControlActionList but calls the post-scan operation for
    /// groupId. Both return the same reply type, so callers read either list the same way.
    /// </summary>
    public CxWSResponseSourceActionList GetPostScanActionList(string i_SessionID, string groupId)
    {
        try
        {
            CxWSResponseSourceActionList response = m_CxWebService.GetPostScanActionList(i_SessionID, groupId);
            if (reconnectIsNeeded(response))
            {
                reconnect(out i_SessionID);
                response = m_CxWebService.GetPostScanActionList(i_SessionID, groupId);
            }
            if (!response.IsSuccesfull)
            {
                CxLogger.LogError(String.Format("Error in webmethod {0}. Error message :{1}", new System.Diagnostics.StackTrace().GetFrame(0).GetMethod().Name, response.ErrorMessage));
            }

            return response;
        }
        catch (System.Exception o_Ex)
        {
            CxLogger.LogError(o_Ex);
            throw;
        }
    }

    /// <summary>
    /// Sends a new project configuration. A retry happens only when the first reply carried the
    /// reconnect marker; the same configuration object is then sent again under the new session.
    /// </summary>
    public CxWSResponseProjectID CreateNewProject(string i_SessionID, ProjectConfiguration i_Project)
    {
        try
        {
            CxWSResponseProjectID response;
            response = m_CxWebService.CreateNewProject(i_SessionID, i_Project);

            if (reconnectIsNeeded(response))
            {
                reconnect(out i_SessionID);
                response = m_CxWebService.CreateNewProject(i_SessionID, i_Project);
            }

            if (!response.IsSuccesfull)
            {
                CxLogger.LogError(String.Format("Error in webmethod {0}. Error message :{1}", new System.Diagnostics.StackTrace().GetFrame(0).GetMethod().Name, response.ErrorMessage));
            }

            return response;
        }
        catch (System.Exception o_Ex)
        {
            CxLogger.LogError(o_Ex);
            throw;
        }
    }

    /// <summary>
    /// Sends the local code container for a line count. On session loss the whole container is
    /// passed to the proxy a second time, so a large upload is transferred twice in that case.
    /// </summary>
    public CxWSResponseCountLines CountLines(string i_SessionID, LocalCodeContainer data)
    {
        try
        {
            CxWSResponseCountLines response = m_CxWebService.CountLines(i_SessionID, data);
            if (reconnectIsNeeded(response))
            {
                reconnect(out i_SessionID);
                response = m_CxWebService.CountLines(i_SessionID, data);
            }

            if (!response.IsSuccesfull)
            {
                CxLogger.LogError(String.Format("Error in webmethod {0}. Error message :{1}", new System.Diagnostics.StackTrace().GetFrame(0).GetMethod().Name, response.ErrorMessage));
            }

            return response;
        }
        catch (System.Exception o_Ex)
        {
            CxLogger.LogError(o_Ex);
            throw;
        }
    }

    /// <summary>
    /// Creates a project from settings and local code and starts a run in one call;
    /// i_VisibleToOtherUsers is passed through unchanged. The reply type is the same run-id reply
    /// that RunScanWithExistingProject returns.
    /// </summary>
    public CxWSResponseRunID CreateAndRunProject(string i_SessionID, ProjectSettings i_ProjectSettings, LocalCodeContainer i_LocalCodeContainer, bool i_VisibleToOtherUsers)
    {
        try
        {
            CxWSResponseRunID response;
            response = m_CxWebService.CreateAndRunProject(i_SessionID, i_ProjectSettings, i_LocalCodeContainer, i_VisibleToOtherUsers);

            if (reconnectIsNeeded(response))
            {
                reconnect(out i_SessionID);
                response = m_CxWebService.CreateAndRunProject(i_SessionID, i_ProjectSettings, i_LocalCodeContainer, i_VisibleToOtherUsers);

            }

            if (!response.IsSuccesfull)
            {
                CxLogger.LogError(String.Format("Error in webmethod {0}. Error message :{1}", new System.Diagnostics.StackTrace().GetFrame(0).GetMethod().Name, response.ErrorMessage));
            }

            return response;
        }
        catch (System.Exception o_Ex)
        {
            CxLogger.LogError(o_Ex);
            throw;
        }
    }

    /// <summary>
    /// Returns scan status entries for the session in one array reply. There is no filter beyond
    /// the session; for a single run, GetStatusOfSingleScan takes a run id.
    /// </summary>
    public CxWSResponseScanStatusArray GetScansStatuses(string i_SessionID)
    {
        try
        {
            CxWSResponseScanStatusArray response = m_CxWebService.GetScansStatuses(i_SessionID);

            if (reconnectIsNeeded(response))
            {
                reconnect(out i_SessionID);
                response = m_CxWebService.GetScansStatuses(i_SessionID);

            }

            if (!response.IsSuccesfull)
            {
                CxLogger.LogError(String.Format("Error in webmethod {0}. Error message :{1}", new System.Diagnostics.StackTrace().GetFrame(0).GetMethod().Name, response.ErrorMessage));
            }

            return response;
        }
        catch (System.Exception o_Ex)
        {
            CxLogger.LogError(o_Ex);
            throw;
        }
    }

    /// <summary>
    /// Looks up one run by its string id. Building a StackTrace on each unsuccessful reply costs
    /// time, which adds up for callers that poll this method often while it keeps failing.
    /// </summary>
    public CxWSResponseScanStatus GetStatusOfSingleScan(string i_SessionID, string i_RunId)
    {
        try
        {
            CxWSResponseScanStatus response;
            response = m_CxWebService.GetStatusOfSingleScan(i_SessionID, i_RunId);
            if (reconnectIsNeeded(response))
            {
                reconnect(out i_SessionID);
                response = m_CxWebService.GetStatusOfSingleScan(i_SessionID, i_RunId);

            }

            if (!response.IsSuccesfull)
            {
                CxLogger.LogError(String.Format("Error in webmethod {0}. Error message :{1}", new System.Diagnostics.StackTrace().GetFrame(0).GetMethod().Name, response.ErrorMessage));
            }

            return response;
        }
        catch (System.Exception o_Ex)
        {
            CxLogger.LogError(o_Ex);
            throw;
        }
    }

    /// <summary>
    /// Postpones the run given by i_RunId and returns a queue reply rather than a basic one. The
    /// reconnect check still applies: reconnectIsNeeded takes a CxWSBasicRepsonse, and the code
    /// compiles only because every reply type used here converts to it.
    /// </summary>
    public CxWSResponseQueueRunID PostponeScan(string i_SessionID, string i_RunId)
    {
        try
        {
            CxWSResponseQueueRunID response;
            response = m_CxWebService.PostponeScan(i_SessionID, i_RunId);

            if (reconnectIsNeeded(response))
            {
                reconnect(out i_SessionID);
                response = m_CxWebService.PostponeScan(i_SessionID, i_RunId);

            }

            if (!response.IsSuccesfull)
            {
                CxLogger.LogError(String.Format("Error in webmethod {0}. Error message :{1}", new System.Diagnostics.StackTrace().GetFrame(0).GetMethod().Name, response.ErrorMessage));
            }

            return response;
        }
        catch (System.Exception o_Ex)
        {
            CxLogger.LogError(o_Ex);
            throw;
        }
    }

    /// <summary>
    /// Cancels a run by id. If the session has expired, the cancel is sent twice in total: the
    /// first attempt is rejected with the marker and the retry goes out under the new session.
    /// </summary>
    public CxWSBasicRepsonse CancelScan(string i_SessionID, string i_RunId)
    {
        try
        {
            CxWSBasicRepsonse response;
            response = m_CxWebService.CancelScan(i_SessionID, i_RunId);

            if (reconnectIsNeeded(response))
            {
                reconnect(out i_SessionID);
                response = m_CxWebService.CancelScan(i_SessionID, i_RunId);

            }

            if (!response.IsSuccesfull)
            {
                CxLogger.LogError(String.Format("Error in webmethod {0}. Error message :{1}", new System.Diagnostics.StackTrace().GetFrame(0).GetMethod().Name, response.ErrorMessage));
            }

            return response;
        }
        catch (System.Exception o_Ex)
        {
            CxLogger.LogError(o_Ex);
            throw;
        }
    }

    /// <summary>
    /// Lists projects for i_Username. The user name is passed verbatim, so any case or whitespace
    /// handling is left to the service.
    /// </summary>
    public CxWSResponseProjectsData GetProjectsWithUserCredentials(string i_SessionID, string i_Username)
    {
        try
        {
            CxWSResponseProjectsData response = m_CxWebService.GetProjectsWithUserCredentials(i_SessionID, i_Username);
            if (reconnectIsNeeded(response))
            {
                reconnect(out i_SessionID);
                response = m_CxWebService.GetProjectsWithUserCredentials(i_SessionID, i_Username);
            }

            if (!response.IsSuccesfull)
            {
                CxLogger.LogError(String.Format("Error in webmethod {0}. Error message :{1}", new System.Diagnostics.StackTrace().GetFrame(0).GetMethod().Name, response.ErrorMessage));
            }

            return response;
        }
        catch (System.Exception o_Ex)
        {
            CxLogger.LogError(o_Ex);
            throw;
        }
    }

    /// <summary>
    /// Returns credential user names as a name-list reply, the same reply type that
    /// GetAvailbleDomainNames and GetExecutableList return.
    /// </summary>
    public CxWSResponseNameList GetProjectsCredentialUsers(string i_SessionID)
    {
        try
        {
            CxWSResponseNameList response = m_CxWebService.GetProjectsCredentialUsers(i_SessionID);
            if (reconnectIsNeeded(response))
            {
                reconnect(out i_SessionID);
                response = m_CxWebService.GetProjectsCredentialUsers(i_SessionID);
            }

            if (!response.IsSuccesfull)
            {
                CxLogger.LogError(String.Format("Error in webmethod {0}. Error message :{1}", new System.Diagnostics.StackTrace().GetFrame(0).GetMethod().Name, response.ErrorMessage));
            }

            return response;
        }
        catch (System.Exception o_Ex)
        {
            CxLogger.LogError(o_Ex);
            throw;
        }
    }

    /// <summary>
    /// Fetches display data for the session's projects. The gate caches nothing, so each call
    /// reaches the service.
    /// </summary>
    public CxWSResponseProjectsDisplayData GetProjectsDisplayData(string i_SessionID)
    {
        try
        {
            CxWSResponseProjectsDisplayData response;
            response = m_CxWebService.GetProjectsDisplayData(i_SessionID);

            if (reconnectIsNeeded(response))
            {
                reconnect(out i_SessionID);
                response = m_CxWebService.GetProjectsDisplayData(i_SessionID);
            }

            if (!response.IsSuccesfull)
            {
                CxLogger.LogError(String.Format("Error in webmethod {0}. Error message :{1}", new System.Diagnostics.StackTrace().GetFrame(0).GetMethod().Name, response.ErrorMessage));
            }

            return response;
        }
        catch (System.Exception o_Ex)
        {
            CxLogger.LogError(o_Ex);
            throw;
        }
    }

    /// <summary>
    /// Starts a run for a numeric project id. The long id gets no local range check, so zero or
    /// negative ids are left for the service to reject.
    /// </summary>
    public CxWSBasicRepsonse RunProjectImmediately(string i_SessionID, long i_ProjectID)
    {
        try
        {
            CxWSBasicRepsonse response;
            response = m_CxWebService.RunProjectImmediately(i_SessionID, i_ProjectID);

            if (reconnectIsNeeded(response))
            {
                reconnect(out i_SessionID);
                response = m_CxWebService.RunProjectImmediately(i_SessionID, i_ProjectID);

            }
            if (!response.IsSuccesfull)
            {
                CxLogger.LogError(String.Format("Error in webmethod {0}. Error message :{1}", new System.Diagnostics.StackTrace().GetFrame(0).GetMethod().Name, response.ErrorMessage));
            }

            return response;
        }
        catch (System.Exception o_Ex)
        {
            CxLogger.LogError(o_Ex);
            throw;
        }
    }

    /// <summary>
    /// Same shape as RunProjectImmediately but calls the incremental run operation; choosing
    /// between the two is only a choice of proxy method.
    /// </summary>
    public CxWSBasicRepsonse RunProjectIncrementally(string i_SessionID, long i_ProjectID)
    {
        try
        {
            CxWSBasicRepsonse response;
            response = m_CxWebService.RunProjectIncrementally(i_SessionID, i_ProjectID);

            if (reconnectIsNeeded(response))
            {
                reconnect(out i_SessionID);
                response = m_CxWebService.RunProjectIncrementally(i_SessionID, i_ProjectID);

            }
            if (!response.IsSuccesfull)
            {
                CxLogger.LogError(String.Format("Error in webmethod {0}. Error message :{1}", new System.Diagnostics.StackTrace().GetFrame(0).GetMethod().Name, response.ErrorMessage));
            }

            return response;
        }
        catch (System.Exception o_Ex)
        {
            CxLogger.LogError(o_Ex);
            throw;
        }
    }

    /// <summary>
    /// Deletes by project id. The reply's success flag is the only outcome reported; the failure
    /// branch logs it and leaves any reaction to the caller.
    /// </summary>
    public CxWSBasicRepsonse DeleteProject(string i_SessionID, long i_ProjectID)
    {
        try
        {
            CxWSBasicRepsonse response;
            response = m_CxWebService.DeleteProject(i_SessionID, i_ProjectID);

            if (reconnectIsNeeded(response))
            {
                reconnect(out i_SessionID);
                response = m_CxWebService.DeleteProject(i_SessionID, i_ProjectID);

            }
            if (!response.IsSuccesfull)
            {
                CxLogger.LogError(String.Format("Error in webmethod {0}. Error message :{1}", new System.Diagnostics.StackTrace().GetFrame(0).GetMethod().Name, response.ErrorMessage));
            }

            return response;
        }
        catch (System.Exception o_Ex)
        {
            CxLogger.LogError(o_Ex);
            throw;
        }
    }

    /// <summary>
    /// Reads a project's configuration as a CxWSResponseProjectConfig reply. Writes go through
    /// UpdateProjectConfiguration, which takes a ProjectConfiguration instead.
    /// </summary>
    public CxWSResponseProjectConfig GetProjectConfiguration(string i_SessionID, long i_ProjectID)
    {
        try
        {
            CxWSResponseProjectConfig response;
            response = m_CxWebService.GetProjectConfiguration(i_SessionID, i_ProjectID);

            if (reconnectIsNeeded(response))
            {
                reconnect(out i_SessionID);
                response = m_CxWebService.GetProjectConfiguration(i_SessionID, i_ProjectID);

            }
            if (!response.IsSuccesfull)
            {
                CxLogger.LogError(String.Format("Error in webmethod {0}. Error message :{1}", new System.Diagnostics.StackTrace().GetFrame(0).GetMethod().Name, response.ErrorMessage));
            }

            return response;
        }
        catch (System.Exception o_Ex)
        {
            CxLogger.LogError(o_Ex);
            throw;
        }
    }

    /// <summary>
    /// Returns the properties reply for one project id. Besides logging and a possible re-login,
    /// the gate has no side effects here.
    /// </summary>
    public CxWSResponsProjectProperties GetProjectProperties(string i_SessionID, long i_ProjectID)
    {
        try
        {
            CxWSResponsProjectProperties response;
            response = m_CxWebService.GetProjectProperties(i_SessionID, i_ProjectID);

            if (reconnectIsNeeded(response))
            {
                reconnect(out i_SessionID);
                response = m_CxWebService.GetProjectProperties(i_SessionID, i_ProjectID);
            }
            if (!response.IsSuccesfull)
            {
                CxLogger.LogError(String.Format("Error in webmethod {0}. Error message :{1}", new System.Diagnostics.StackTrace().GetFrame(0).GetMethod().Name, response.ErrorMessage));
            }

            return response;
        }
        catch (System.Exception o_Ex)
        {
            CxLogger.LogError(o_Ex);
            throw;
        }
    }

    /// <summary>
    /// Replaces the credentials stored with a project. These are the i_Credentials argument,
    /// separate from the portal login that reconnect replays, and a session renewal does not change
    /// them.
    /// </summary>
    public CxWSBasicRepsonse UpdateProjectUserCredentials(string i_SessionID, long i_ProjectID, Credentials i_Credentials)
    {
        try
        {
            CxWSBasicRepsonse response;
            response = m_CxWebService.UpdateProjectUserCredentials(i_SessionID, i_ProjectID, i_Credentials);

            if (reconnectIsNeeded(response))
            {
                reconnect(out i_SessionID);
                response = m_CxWebService.UpdateProjectUserCredentials(i_SessionID, i_ProjectID, i_Credentials);

            }

            if (!response.IsSuccesfull)
            {
                CxLogger.LogError(String.Format("Error in webmethod {0}. Error message :{1}", new System.Diagnostics.StackTrace().GetFrame(0).GetMethod().Name, response.ErrorMessage));
            }

            return response;
        }
        catch (System.Exception o_Ex)
        {
            CxLogger.LogError(o_Ex);
            throw;
        }
    }

    /// <summary>
    /// Writes a ProjectConfiguration to an existing project id. CreateNewProject takes the same
    /// type but no id.
    /// </summary>
    public CxWSBasicRepsonse UpdateProjectConfiguration(string i_SessionID, long i_ProjectID, ProjectConfiguration i_ProjectConfiguration)
    {
        try
        {
            CxWSBasicRepsonse response;
            response = m_CxWebService.UpdateProjectConfiguration(i_SessionID, i_ProjectID, i_ProjectConfiguration);

            if (reconnectIsNeeded(response))
            {
                reconnect(out i_SessionID);
                response = m_CxWebService.UpdateProjectConfiguration(i_SessionID, i_ProjectID, i_ProjectConfiguration);

            }
            if (!response.IsSuccesfull)
            {
                CxLogger.LogError(String.Format("Error in webmethod {0}. Error message :{1}", new System.Diagnostics.StackTrace().GetFrame(0).GetMethod().Name, response.ErrorMessage));
            }

            return response;
        }
        catch (System.Exception o_Ex)
        {
            CxLogger.LogError(o_Ex);
            throw;
        }
    }

    /// <summary>
    /// Takes the same arguments as UpdateProjectConfiguration but calls the
    /// incremental-configuration operation; the two differ only in which proxy method receives
    /// them.
    /// </summary>
    public CxWSBasicRepsonse UpdateProjectIncrementalConfiguration(string i_SessionID, long i_ProjectID, ProjectConfiguration i_ProjectConfiguration)
    {
        try
        {

            CxWSBasicRepsonse response;
            response = m_CxWebService.UpdateProjectIncrementalConfiguration(i_SessionID, i_ProjectID, i_ProjectConfiguration);

            if (reconnectIsNeeded(response))
            {
                reconnect(out i_SessionID);
                response = m_CxWebService.UpdateProjectIncrementalConfiguration(i_SessionID, i_ProjectID, i_ProjectConfiguration);

            }
            if (!response.IsSuccesfull)
            {
                CxLogger.LogError(String.Format("Error in webmethod {0}. Error message :{1}", new System.Diagnostics.StackTrace().GetFrame(0).GetMethod().Name, response.ErrorMessage));
            }

            return response;
        }
        catch (System.Exception o_Ex)
        {
            CxLogger.LogError(o_Ex);
            throw;
        }
    }

    /// <summary>
    /// Fetches chart data for one project id. The gate passes the reply through without reshaping
    /// it.
    /// </summary>
    public CxWSResponsProjectChartData GetProjectCharts(string i_SessionID, long i_ProjectID)
    {
        try
        {

            CxWSResponsProjectChartData response;
            response = m_CxWebService.GetProjectCharts(i_SessionID, i_ProjectID);

            if (reconnectIsNeeded(response))
            {
                reconnect(out i_SessionID);
                response = m_CxWebService.GetProjectCharts(i_SessionID, i_ProjectID);

            }
            if (!response.IsSuccesfull)
            {
                CxLogger.LogError(String.Format("Error in webmethod {0}. Error message :{1}", new System.Diagnostics.StackTrace().GetFrame(0).GetMethod().Name, response.ErrorMessage));
            }

            return response;
        }
        catch (System.Exception o_Ex)
        {
            CxLogger.LogError(o_Ex);
            throw;
        }
    }

    /// <summary>
    /// Calls the ignore-path reset for a project. The only arguments are the session and the id, so
    /// there is nothing to validate locally.
    /// </summary>
    public CxWSBasicRepsonse ResetIgnorePath(string i_SessionID, long i_ProjectID)
    {
        try
        {
            CxWSBasicRepsonse response;
            response = m_CxWebService.ResetIgnorePath(i_SessionID, i_ProjectID);

            if (reconnectIsNeeded(response))
            {
                reconnect(out i_SessionID);
                response = m_CxWebService.ResetIgnorePath(i_SessionID, i_ProjectID);

            }
            if (!response.IsSuccesfull)
            {
                CxLogger.LogError(String.Format("Error in webmethod {0}. Error message :{1}", new System.Diagnostics.StackTrace().GetFrame(0).GetMethod().Name, response.ErrorMessage));
            }

            return response;
        }
        catch (System.Exception o_Ex)
        {
            CxLogger.LogError(o_Ex);
            throw;
        }
    }

    /// <summary>
    /// Sets or clears the false-positive flag on a result path. Result, path and project ids and
    /// the flag are sent in that order on both attempts; true sets the flag, false clears it.
    /// </summary>
    public CxWSBasicRepsonse SetFalsePositiveFlag(string i_SessionID, long i_ResultId, long i_PathId, long i_ProjectId, bool i_FalsePositiveFlag)
    {
        try
        {
            CxWSBasicRepsonse response;
            response = m_CxWebService.SetFalsePositiveFlag(i_SessionID, i_ResultId, i_PathId, i_ProjectId, i_FalsePositiveFlag);

            if (reconnectIsNeeded(response))
            {
                reconnect(out i_SessionID);
                response = m_CxWebService.SetFalsePositiveFlag(i_SessionID, i_ResultId, i_PathId, i_ProjectId, i_FalsePositiveFlag);

            }
            if (!response.IsSuccesfull)
            {
                CxLogger.LogError(String.Format("Error in webmethod {0}. Error message :{1}", new System.Diagnostics.StackTrace().GetFrame(0).GetMethod().Name, response.ErrorMessage));
            }

            return response;
        }
        catch (System.Exception o_Ex)
        {
            CxLogger.LogError(o_Ex);
            throw;
        }
    }

    /// <summary>
    /// Stores a comment on a result path identified by result, path and project ids. A null or
    /// empty comment is passed on unchanged.
    /// </summary>
    public CxWSBasicRepsonse UpdateResultComment(string i_SessionID, long i_ResultId, long i_PathId, long i_ProjectId, string i_Comment)
    {
        try
        {
            CxWSBasicRepsonse response;
            response = m_CxWebService.UpdateResultComment(i_SessionID, i_ResultId, i_PathId, i_ProjectId, i_Comment);

            if (reconnectIsNeeded(response))
            {
                reconnect(out i_SessionID);
                response = m_CxWebService.UpdateResultComment(i_SessionID, i_ResultId, i_PathId, i_ProjectId, i_Comment);

            }
            if (!response.IsSuccesfull)
            {
                CxLogger.LogError(String.Format("Error in webmethod {0}. Error message :{1}", new System.Diagnostics.StackTrace().GetFrame(0).GetMethod().Name, response.ErrorMessage));
            }

            return response;
        }
        catch (System.Exception o_Ex)
        {
            CxLogger.LogError(o_Ex);
            throw;
        }
    }

    /// <summary>
    /// Starts a scan by project name instead of project id. It returns the same run-id reply type
    /// as CreateAndRunProject.
    /// </summary>
    public CxWSResponseRunID RunScanWithExistingProject(string i_SessionID, String i_ProjectName)
    {
        try
        {
            CxWSResponseRunID response = m_CxWebService.RunScanWithExistingProject(i_SessionID, i_ProjectName);
            if (reconnectIsNeeded(response))
            {
                reconnect(out i_SessionID);
                response = m_CxWebService.RunScanWithExistingProject(i_SessionID, i_ProjectName);
            }

            if (!response.IsSuccesfull)
            {
                CxLogger.LogError(String.Format("Error in webmethod {0}. Error message :{1}", new System.Diagnostics.StackTrace().GetFrame(0).GetMethod().Name, response.ErrorMessage));
            }

            return response;
        }
        catch (System.Exception o_Ex)
        {
            CxLogger.LogError(o_Ex);
            throw;
        }
    }

    /// <summary>
    /// Lists scan display rows for one project. GetScansDisplayDataForAllProjects returns the same
    /// reply type without the project filter.
    /// </summary>
    public CxWSResponseScansDisplayData GetScansDisplayData(string i_SessionID, long i_ProjectID)
    {
        try
        {
            CxWSResponseScansDisplayData response;
            response = m_CxWebService.GetScansDisplayData(i_SessionID, i_ProjectID);

            if (reconnectIsNeeded(response))
            {
                reconnect(out i_SessionID);
                response = m_CxWebService.GetScansDisplayData(i_SessionID, i_ProjectID);

            }
            if (!response.IsSuccesfull)
            {
                CxLogger.LogError(String.Format("Error in webmethod {0}. Error message :{1}", new System.Diagnostics.StackTrace().GetFrame(0).GetMethod().Name, response.ErrorMessage));
            }

            return response;
        }
        catch (System.Exception o_Ex)
        {
            CxLogger.LogError(o_Ex);
            throw;
        }
    }

    /// <summary>
    /// Deletes one scan by numeric id. Scan ids are long here, while run ids elsewhere are strings,
    /// so the two kinds of id cannot be swapped.
    /// </summary>
    public CxWSBasicRepsonse DeleteScan(string i_SessionID, long i_ScanID)
    {
        try
        {
            CxWSBasicRepsonse response;
            response = m_CxWebService.DeleteScan(i_SessionID, i_ScanID);

            if (reconnectIsNeeded(response))
            {
                reconnect(out i_SessionID);
                response = m_CxWebService.DeleteScan(i_SessionID, i_ScanID);

            }

            if (!response.IsSuccesfull)
            {
                CxLogger.LogError(String.Format("Error in webmethod {0}. Error message :{1}", new System.Diagnostics.StackTrace().GetFrame(0).GetMethod().Name, response.ErrorMessage));
            }

            return response;
        }
        catch (System.Exception o_Ex)
        {
            CxLogger.LogError(o_Ex);
            throw;
        }
    }

    /// <summary>
    /// Reads the properties of a single scan. Only the session id changes between the first attempt
    /// and the retry.
    /// </summary>
    public CxWSResponseScanProperties GetScanProperties(string i_SessionID, long i_ScanID)
    {
        try
        {
            CxWSResponseScanProperties response;
            response = m_CxWebService.GetScanProperties(i_SessionID, i_ScanID);

            if (reconnectIsNeeded(response))
            {
                reconnect(out i_SessionID);
                response = m_CxWebService.GetScanProperties(i_SessionID, i_ScanID);

            }
            if (!response.IsSuccesfull)
            {
                CxLogger.LogError(String.Format("Error in webmethod {0}. Error message :{1}", new System.Diagnostics.StackTrace().GetFrame(0).GetMethod().Name, response.ErrorMessage));
            }

            return response;
        }
        catch (System.Exception o_Ex)
        {
            CxLogger.LogError(o_Ex);
            throw;
        }
    }

    /// <summary>
    /// Replaces the comment on a scan. The string goes straight to the service, so any length limit
    /// or trimming happens there.
    /// </summary>
    public CxWSBasicRepsonse UpdateScanComment(string i_SessionID, long i_ScanID, string i_Comment)
    {
        try
        {
            CxWSBasicRepsonse response;
            response = m_CxWebService.UpdateScanComment(i_SessionID, i_ScanID, i_Comment);

            if (reconnectIsNeeded(response))
            {
                reconnect(out i_SessionID);
                response = m_CxWebService.UpdateScanComment(i_SessionID, i_ScanID, i_Comment);

            }
            if (!response.IsSuccesfull)
            {
                CxLogger.LogError(String.Format("Error in webmethod {0}. Error message :{1}", new System.Diagnostics.StackTrace().GetFrame(0).GetMethod().Name, response.ErrorMessage));
            }

            return response;
        }
        catch (System.Exception o_Ex)
        {
            CxLogger.LogError(o_Ex);
            throw;
        }
    }

    /// <summary>
    /// Asks for a PDF report for a scan and returns only a basic reply. This wrapper does not wait
    /// for or check the report; its status and content come from GetScanPDFReportStatus and
    /// GetScanPDFReport, which the caller calls separately.
    /// </summary>
    public CxWSBasicRepsonse CreateScanPDFReport(string i_SessionID, long i_ScanID)
    {
        try
        {
            CxWSBasicRepsonse response;
            response = m_CxWebService.CreateScanPDFReport(i_SessionID, i_ScanID);

            if (reconnectIsNeeded(response))
            {
                reconnect(out i_SessionID);
                response = m_CxWebService.CreateScanPDFReport(i_SessionID, i_ScanID);

            }
            if (!response.IsSuccesfull)
            {
                CxLogger.LogError(String.Format("Error in webmethod {0}. Error message :{1}", new System.Diagnostics.StackTrace().GetFrame(0).GetMethod().Name, response.ErrorMessage));
            }

            return response;
        }
        catch (System.Exception o_Ex)
        {
            CxLogger.LogError(o_Ex);
            throw;
        }
    }

    /// <summary>
    /// Asks for the scanned-files report for a scan. Its matching status and retrieval wrappers are
    /// GetScannedFilesReportStatus and GetScannedFilesReport.
    /// </summary>
    public CxWSBasicRepsonse CreateScannedFilesReport(string i_SessionID, long i_ScanID)
    {
        try
        {
            CxWSBasicRepsonse response;
            response = m_CxWebService.CreateScannedFilesReport(i_SessionID, i_ScanID);

            if (reconnectIsNeeded(response))
            {
                reconnect(out i_SessionID);
                response = m_CxWebService.CreateScannedFilesReport(i_SessionID, i_ScanID);

            }
            if (!response.IsSuccesfull)
            {
                CxLogger.LogError(String.Format("Error in webmethod {0}. Error message :{1}", new System.Diagnostics.StackTrace().GetFrame(0).GetMethod().Name, response.ErrorMessage));
            }

            return response;
        }
        catch (System.Exception o_Ex)
        {
            CxLogger.LogError(o_Ex);
            throw;
        }
    }

    /// <summary>
    /// Reads the PDF report state for a scan id. Each poll stands alone: if the session expires
    /// between polls, the poll that meets it logs in again and the page then holds the new id for
    /// callers that read it from there.
    /// </summary>
    public CXWSResponseScanReportStatus GetScanPDFReportStatus(string i_SessionID, long i_ScanID)
    {
        try
        {
            CXWSResponseScanReportStatus response;
            response = m_CxWebService.GetScanPDFReportStatus(i_SessionID, i_ScanID);

            if (reconnectIsNeeded(response))
            {
                reconnect(out i_SessionID);
                response = m_CxWebService.GetScanPDFReportStatus(i_SessionID, i_ScanID);

            }
            if (!response.IsSuccesfull)
            {
                CxLogger.LogError(String.Format("Error in webmethod {0}. Error message :{1}", new System.Diagnostics.StackTrace().GetFrame(0).GetMethod().Name, response.ErrorMessage));
            }

            return response;
        }
        catch (System.Exception o_Ex)
        {
            CxLogger.LogError(o_Ex);
            throw;
        }
    }

    /// <summary>
    /// Status reader for the scanned-files report. It returns the same status reply type as the
    /// PDF, Excel, XML and RTF status wrappers.
    /// </summary>
    public CXWSResponseScanReportStatus GetScannedFilesReportStatus(string i_SessionID, long i_ScanID)
    {
        try
        {
            CXWSResponseScanReportStatus response;
            response = m_CxWebService.GetScannedFilesReportStatus(i_SessionID, i_ScanID);

            if (reconnectIsNeeded(response))
            {
                reconnect(out i_SessionID);
                response = m_CxWebService.GetScannedFilesReportStatus(i_SessionID, i_ScanID);

            }
            if (!response.IsSuccesfull)
            {
                CxLogger.LogError(String.Format("Error in webmethod {0}. Error message :{1}", new System.Diagnostics.StackTrace().GetFrame(0).GetMethod().Name, response.ErrorMessage));
            }

            return response;
        }
        catch (System.Exception o_Ex)
        {
            CxLogger.LogError(o_Ex);
            throw;
        }
    }

    /// <summary>
    /// Retrieves PDF report content for a scan as a scan-results reply. An unsuccessful reply is
    /// logged and handed back, not thrown.
    /// </summary>
    public CxWSResponseScanResults GetScanPDFReport(string i_SessionID, long i_ScanID)
    {
        try
        {
            CxWSResponseScanResults response;
            response = m_CxWebService.GetScanPDFReport(i_SessionID, i_ScanID);

            if (reconnectIsNeeded(response))
            {
                reconnect(out i_SessionID);
                response = m_CxWebService.GetScanPDFReport(i_SessionID, i_ScanID);

            }
            if (!response.IsSuccesfull)
            {
                CxLogger.LogError(String.Format("Error in webmethod {0}. Error message :{1}", new System.Diagnostics.StackTrace().GetFrame(0).GetMethod().Name, response.ErrorMessage));
            }

            return response;
        }
        catch (System.Exception o_Ex)
        {
            CxLogger.LogError(o_Ex);
            throw;
        }
    }

    /// <summary>
    /// Retrieves the scanned-files report with the same scan-results reply type used by the PDF,
    /// Excel, XML and RTF retrieval wrappers.
    /// </summary>
    public CxWSResponseScanResults GetScannedFilesReport(string i_SessionID, long i_ScanID)
    {
        try
        {
            CxWSResponseScanResults response;
            response = m_CxWebService.GetScannedFilesReport(i_SessionID, i_ScanID);

            if (reconnectIsNeeded(response))
            {
                reconnect(out i_SessionID);
                response = m_CxWebService.GetScannedFilesReport(i_SessionID, i_ScanID);

            }
            if (!response.IsSuccesfull)
            {
                CxLogger.LogError(String.Format("Error in webmethod {0}. Error message :{1}", new System.Diagnostics.StackTrace().GetFrame(0).GetMethod().Name, response.ErrorMessage));
            }

            return response;
        }
        catch (System.Exception o_Ex)
        {
            CxLogger.LogError(o_Ex);
            throw;
        }
    }

    /// <summary>
    /// Asks for an Excel report for a scan, following the same pattern as the PDF request.
    /// GetScanExcelReportStatus and GetScanExcelReport are its follow-up calls.
    /// </summary>
    public CxWSBasicRepsonse CreateScanExcelReport(string i_SessionID, long i_ScanID)
    {
        try
        {
            CxWSBasicRepsonse response;
            response = m_CxWebService.CreateScanExcelReport(i_SessionID, i_ScanID);

            if (reconnectIsNeeded(response))
            {
                reconnect(out i_SessionID);
                response = m_CxWebService.CreateScanExcelReport(i_SessionID, i_ScanID);

            }
            if (!response.IsSuccesfull)
            {
                CxLogger.LogError(String.Format("Error in webmethod {0}. Error message :{1}", new System.Diagnostics.StackTrace().GetFrame(0).GetMethod().Name, response.ErrorMessage));
            }

            return response;
        }
        catch (System.Exception o_Ex)
        {
            CxLogger.LogError(o_Ex);
            throw;
        }
    }

    /// <summary>
    /// Reads the Excel report state for a scan id and returns the shared report-status reply.
    /// </summary>
    public CXWSResponseScanReportStatus GetScanExcelReportStatus(string i_SessionID, long i_ScanID)
    {
        try
        {
            CXWSResponseScanReportStatus response;
            response = m_CxWebService.GetScanExcelReportStatus(i_SessionID, i_ScanID);

            if (reconnectIsNeeded(response))
            {
                reconnect(out i_SessionID);
                response = m_CxWebService.GetScanExcelReportStatus(i_SessionID, i_ScanID);

            }
            if (!response.IsSuccesfull)
            {
                CxLogger.LogError(String.Format("Error in webmethod {0}. Error message :{1}", new System.Diagnostics.StackTrace().GetFrame(0).GetMethod().Name, response.ErrorMessage));
            }

            return response;
        }
        catch (System.Exception o_Ex)
        {
            CxLogger.LogError(o_Ex);
            throw;
        }
    }

    /// <summary>
    /// Fetches the Excel report content for a scan id. A reply without success is logged and
    /// returned unchanged.
    /// </summary>
    public CxWSResponseScanResults GetScanExcelReport(string i_SessionID, long i_ScanID)
    {
        try
        {
            CxWSResponseScanResults response;
            response = m_CxWebService.GetScanExcelReport(i_SessionID, i_ScanID);

            if (reconnectIsNeeded(response))
            {
                reconnect(out i_SessionID);
                response = m_CxWebService.GetScanExcelReport(i_SessionID, i_ScanID);

            }
            if (!response.IsSuccesfull)
            {
                CxLogger.LogError(String.Format("Error in webmethod {0}. Error message :{1}", new System.Diagnostics.StackTrace().GetFrame(0).GetMethod().Name, response.ErrorMessage));
            }

            return response;
        }
        catch (System.Exception o_Ex)
        {
            CxLogger.LogError(o_Ex);
            throw;
        }
    }

    /// <summary>
    /// Asks for an XML report for a scan; status and content come from GetScanXMLReportStatus and
    /// GetScanXMLReport.
    /// </summary>
    public CxWSBasicRepsonse CreateScanXMLReport(string i_SessionID, long i_ScanID)
    {
        try
        {
            CxWSBasicRepsonse response;
            response = m_CxWebService.CreateScanXMLReport(i_SessionID, i_ScanID);

            if (reconnectIsNeeded(response))
            {
                reconnect(out i_SessionID);
                response = m_CxWebService.CreateScanXMLReport(i_SessionID, i_ScanID);

            }
            if (!response.IsSuccesfull)
            {
                CxLogger.LogError(String.Format("Error in webmethod {0}. Error message :{1}", new System.Diagnostics.StackTrace().GetFrame(0).GetMethod().Name, response.ErrorMessage));
            }

            return response;
        }
        catch (System.Exception o_Ex)
        {
            CxLogger.LogError(o_Ex);
            throw;
        }
    }

    /// <summary>
    /// Reads the XML report state for a scan id. Like the other status readers, it holds no state
    /// between polls.
    /// </summary>
    public CXWSResponseScanReportStatus GetScanXMLReportStatus(string i_SessionID, long i_ScanID)
    {
        try
        {
            CXWSResponseScanReportStatus response;
            response = m_CxWebService.GetScanXMLReportStatus(i_SessionID, i_ScanID);

            if (reconnectIsNeeded(response))
            {
                reconnect(out i_SessionID);
                response = m_CxWebService.GetScanXMLReportStatus(i_SessionID, i_ScanID);

            }
            if (!response.IsSuccesfull)
            {
                CxLogger.LogError(String.Format("Error in webmethod {0}. Error message :{1}", new System.Diagnostics.StackTrace().GetFrame(0).GetMethod().Name, response.ErrorMessage));
            }

            return response;
        }
        catch (System.Exception o_Ex)
        {
            CxLogger.LogError(o_Ex);
            throw;
        }
    }

    /// <summary>
    /// Fetches the XML report content for a scan id as a scan-results reply.
    /// </summary>
    public CxWSResponseScanResults GetScanXMLReport(string i_SessionID, long i_ScanID)
    {
        try
        {
            CxWSResponseScanResults response;
            response = m_CxWebService.GetScanXMLReport(i_SessionID, i_ScanID);

            if (reconnectIsNeeded(response))
            {
                reconnect(out i_SessionID);
                response = m_CxWebService.GetScanXMLReport(i_SessionID, i_ScanID);

            }
            if (!response.IsSuccesfull)
            {
                CxLogger.LogError(String.Format("Error in webmethod {0}. Error message :{1}", new System.Diagnostics.StackTrace().GetFrame(0).GetMethod().Name, response.ErrorMessage));
            }

            return response;
        }
        catch (System.Exception o_Ex)
        {
            CxLogger.LogError(o_Ex);
            throw;
        }
    }

    /// <summary>
    /// Builds a compare report between two scans. The old scan id is sent first and the new one
    /// second, in that order on both attempts; swapping them sends the ids to the service in the
    /// opposite roles.
    /// </summary>
    public CxWSResponseScanCompareReport GetScanCompareReport(string i_SessionID, long i_OldScanID, long i_NewScanID)
    {
        try
        {
            CxWSResponseScanCompareReport response;
            response = m_CxWebService.GetScanCompareReport(i_SessionID, i_OldScanID, i_NewScanID);

            if (reconnectIsNeeded(response))
            {
                reconnect(out i_SessionID);
                response = m_CxWebService.GetScanCompareReport(i_SessionID, i_OldScanID, i_NewScanID);

            }
            if (!response.IsSuccesfull)
            {
                CxLogger.LogError(String.Format("Error in webmethod {0}. Error message :{1}", new System.Diagnostics.StackTrace().GetFrame(0).GetMethod().Name, response.ErrorMessage));
            }

            return response;
        }
        catch (System.Exception o_Ex)
        {
            CxLogger.LogError(o_Ex);
            throw;
        }
    }

    /// <summary>
    /// Retrieves an XML report keyed by a run id string instead of a numeric scan id.
    /// </summary>
    public CxWSResponseScanResults GetScanXMLReportByRunId(string i_SessionID, string i_RunID)
    {
        try
        {
            CxWSResponseScanResults response;
            response = m_CxWebService.GetScanXMLReportByRunId(i_SessionID, i_RunID);

            if (reconnectIsNeeded(response))
            {
                reconnect(out i_SessionID);
                response = m_CxWebService.GetScanXMLReportByRunId(i_SessionID, i_RunID);

            }
            if (!response.IsSuccesfull)
            {
                CxLogger.LogError(String.Format("Error in webmethod {0}. Error message :{1}", new System.Diagnostics.StackTrace().GetFrame(0).GetMethod().Name, response.ErrorMessage));
            }

            return response;
        }
        catch (System.Exception o_Ex)
        {
            CxLogger.LogError(o_Ex);
            throw;
        }
    }

    /// <summary>
    /// Retrieves a PDF report by run id string, the counterpart of GetScanXMLReportByRunId.
    /// </summary>
    public CxWSResponseScanResults GetScanPDFReportByRunId(string i_SessionID, string i_RunID)
    {
        try
        {
            CxWSResponseScanResults response;
            response = m_CxWebService.GetScanPDFReportByRunId(i_SessionID, i_RunID);

            if (reconnectIsNeeded(response))
            {
                reconnect(out i_SessionID);
                response = m_CxWebService.GetScanPDFReportByRunId(i_SessionID, i_RunID);

            }
            if (!response.IsSuccesfull)
            {
                CxLogger.LogError(String.Format("Error in webmethod {0}. Error message :{1}", new System.Diagnostics.StackTrace().GetFrame(0).GetMethod().Name, response.ErrorMessage));
            }

            return response;
        }
        catch (System.Exception o_Ex)
        {
            CxLogger.LogError(o_Ex);
            throw;
        }
    }

    /// <summary>
    /// Asks for an RTF report for a scan; GetScanRTFReportStatus and GetScanRTFReport follow it.
    /// </summary>
    public CxWSBasicRepsonse CreateScanRTFReport(string i_SessionID, long i_ScanID)
    {
        try
        {

            CxWSBasicRepsonse response;
            response = m_CxWebService.CreateScanRTFReport(i_SessionID, i_ScanID);

            if (reconnectIsNeeded(response))
            {
                reconnect(out i_SessionID);
                response = m_CxWebService.CreateScanRTFReport(i_SessionID, i_ScanID);

            }
            if (!response.IsSuccesfull)
            {
                CxLogger.LogError(String.Format("Error in webmethod {0}. Error message :{1}", new System.Diagnostics.StackTrace().GetFrame(0).GetMethod().Name, response.ErrorMessage));
            }

            return response;
        }
        catch (System.Exception o_Ex)
        {
            CxLogger.LogError(o_Ex);
            throw;
        }
    }

    /// <summary>
    /// Reads the RTF report state for a scan id.
    /// </summary>
    public CXWSResponseScanReportStatus GetScanRTFReportStatus(string i_SessionID, long i_ScanID)
    {
        try
        {
            CXWSResponseScanReportStatus response;
            response = m_CxWebService.GetScanRTFReportStatus(i_SessionID, i_ScanID);

            if (reconnectIsNeeded(response))
            {
                reconnect(out i_SessionID);
                response = m_CxWebService.GetScanRTFReportStatus(i_SessionID, i_ScanID);

            }
            if (!response.IsSuccesfull)
            {
                CxLogger.LogError(String.Format("Error in webmethod {0}. Error message :{1}", new System.Diagnostics.StackTrace().GetFrame(0).GetMethod().Name, response.ErrorMessage));
            }

            return response;
        }
        catch (System.Exception o_Ex)
        {
            CxLogger.LogError(o_Ex);
            throw;
        }
    }

    /// <summary>
    /// Fetches the RTF report content for a scan id through the shared scan-results reply type.
    /// </summary>
    public CxWSResponseScanResults GetScanRTFReport(string i_SessionID, long i_ScanID)
    {
        try
        {
            CxWSResponseScanResults response;
            response = m_CxWebService.GetScanRTFReport(i_SessionID, i_ScanID);

            if (reconnectIsNeeded(response))
            {
                reconnect(out i_SessionID);
                response = m_CxWebService.GetScanRTFReport(i_SessionID, i_ScanID);

            }
            if (!response.IsSuccesfull)
            {
                CxLogger.LogError(String.Format("Error in webmethod {0}. Error message :{1}", new System.Diagnostics.StackTrace().GetFrame(0).GetMethod().Name, response.ErrorMessage));
            }

            return response;
        }
        catch (System.Exception o_Ex)
        {
            CxLogger.LogError(o_Ex);
            throw;
        }
    }

    /// <summary>
    /// Fetches a query description by i_CweId. The int is sent as is, so zero or an unknown id is
    /// left for the service to answer.
    /// </summary>
    public CxWSResponseQueryDescription GetQueryDescription(string i_SessionID, int i_CweId)
    {
        try
        {
            CxWSResponseQueryDescription response;
            response = m_CxWebService.GetQueryDescription(i_SessionID, i_CweId);

            if (reconnectIsNeeded(response))
            {
                reconnect(out i_SessionID);
                response = m_CxWebService.GetQueryDescription(i_SessionID, i_CweId);

            }
            if (!response.IsSuccesfull)
            {
                CxLogger.LogError(String.Format("Error in webmethod {0}. Error message :{1}", new System.Diagnostics.StackTrace().GetFrame(0).GetMethod().Name, response.ErrorMessage));
            }

            return response;
        }
        catch (System.Exception o_Ex)
        {
            CxLogger.LogError(o_Ex);
            throw;
        }
    }

    /// <summary>
    /// Returns the content of one file from a scan, named by i_FileToRetreive. The path string is
    /// passed through with no local normalisation.
    /// </summary>
    public CxWSResponseSourceContent GetSourceByScanID(string i_SessionID, long i_ScanID, String i_FileToRetreive)
    {
        try
        {
            CxWSResponseSourceContent response;
            response = m_CxWebService.GetSourceByScanID(i_SessionID, i_ScanID, i_FileToRetreive);

            if (reconnectIsNeeded(response))
            {
                reconnect(out i_SessionID);
                response = m_CxWebService.GetSourceByScanID(i_SessionID, i_ScanID, i_FileToRetreive);

            }
            if (!response.IsSuccesfull)
            {
                CxLogger.LogError(String.Format("Error in webmethod {0}. Error message :{1}", new System.Diagnostics.StackTrace().GetFrame(0).GetMethod().Name, response.ErrorMessage));
            }

            return response;
        }
        catch (System.Exception o_Ex)
        {
            CxLogger.LogError(o_Ex);
            throw;
        }
    }

    /// <summary>
    /// Lists the queries of a scan. GetResultsForQuery and GetResultPathsForQuery each take a query
    /// id together with the same kind of scan id.
    /// </summary>
    public CxWSResponceQuerisForScan GetQueriesForScan(string i_SessionID, long i_ScanID)
    {
        try
        {
            CxWSResponceQuerisForScan response;
            response = m_CxWebService.GetQueriesForScan(i_SessionID, i_ScanID);

            if (reconnectIsNeeded(response))
            {
                reconnect(out i_SessionID);
                response = m_CxWebService.GetQueriesForScan(i_SessionID, i_ScanID);

            }

            if (!response.IsSuccesfull)
            {
                CxLogger.LogError(String.Format("Error in webmethod {0}. Error message :{1}", new System.Diagnostics.StackTrace().GetFrame(0).GetMethod().Name, response.ErrorMessage));
            }

            return response;
        }
        catch (System.Exception o_Ex)
        {
            CxLogger.LogError(o_Ex);
            throw;
        }
    }

    /// <summary>
    /// Fetches the results of one query within one scan. Both ids are long and are sent unchanged
    /// on each attempt.
    /// </summary>
    public CxWSResponceScanResults GetResultsForQuery(string i_SessionID, long i_ScanID, long i_QueryID)
    {
        try
        {
            CxWSResponceScanResults response;
            response = m_CxWebService.GetResultsForQuery(i_SessionID, i_ScanID, i_QueryID);

            if (reconnectIsNeeded(response))
            {
                reconnect(out i_SessionID);
                response = m_CxWebService.GetResultsForQuery(i_SessionID, i_ScanID, i_QueryID);

            }
            if (!response.IsSuccesfull)
            {
                CxLogger.LogError(String.Format("Error in webmethod {0}. Error message :{1}", new System.Diagnostics.StackTrace().GetFrame(0).GetMethod().Name, response.ErrorMessage));
            }

            return response;
        }
        catch (System.Exception o_Ex)
        {
            CxLogger.LogError(o_Ex);
            throw;
        }
    }
    /// <summary>
    /// Like GetResultsForQuery but keyed by a query group id. It calls the proxy method spelled
    /// exactly as this wrapper's name.
    /// </summary>
    public CxWSResponceScanResults GetResultsForQueryQroup(string i_SessionID, long i_ScanID, long i_QueryGroupID)
    {
        try
        {
            CxWSResponceScanResults response;
            response = m_CxWebService.GetResultsForQueryQroup(i_SessionID, i_ScanID, i_QueryGroupID);
            if (reconnectIsNeeded(response))
            {
                reconnect(out i_SessionID);
                response = m_CxWebService.GetResultsForQueryQroup(i_SessionID, i_ScanID, i_QueryGroupID);
            }
            if (!response.IsSuccesfull)
            {
                CxLogger.LogError(String.Format("Error in webmethod {0}. Error message :{1}", new System.Diagnostics.StackTrace().GetFrame(0).GetMethod().Name, response.ErrorMessage));
            }

            return response;
        }
        catch (System.Exception o_Ex)
        {
            CxLogger.LogError(o_Ex);
            throw;
        }
    }

    /// <summary>
    /// Takes severity as a long, but the proxy takes an int, so the value is cast on both attempts.
    /// In C#'s default unchecked context, a value outside the int range keeps only its low 32 bits;
    /// for example, 4294967298 becomes 2.
    /// </summary>
    public CxWSResponceScanResults GetResultsBySeverity(string i_SessionID, long i_ScanID, long Severity)
    {
        try
        {
            CxWSResponceScanResults response;
            response = m_CxWebService.GetResultsBySeverity(i_SessionID, i_ScanID, (int)Severity);

            if (reconnectIsNeeded(response))
            {
                reconnect(out i_SessionID);
                response = m_CxWebService.GetResultsBySeverity(i_SessionID, i_ScanID, (int)Severity);
            }

            if (!response.IsSuccesfull)
            {
                CxLogger.LogError(String.Format("Error in webmethod {0}. Error message :{1}", new System.Diagnostics.StackTrace().GetFrame(0).GetMethod().Name, response.ErrorMessage));
            }

            return response;
        }
        catch (System.Exception o_Ex)
        {
            CxLogger.LogError(o_Ex);
            throw;
        }
    }

    /// <summary>
    /// Fetches one result path by scan id and path id.
    /// </summary>
    public CxWSResponceResultPath GetResultPath(string i_SessionID, long i_ScanID, long i_PathID)
    {
        try
        {
            CxWSResponceResultPath response;
            response = m_CxWebService.GetResultPath(i_SessionID, i_ScanID, i_PathID);

            if (reconnectIsNeeded(response))
            {
                reconnect(out i_SessionID);
                response = m_CxWebService.GetResultPath(i_SessionID, i_ScanID, i_PathID);
            }
            if (!response.IsSuccesfull)
            {
                CxLogger.LogError(String.Format("Error in webmethod {0}. Error message :{1}", new System.Diagnostics.StackTrace().GetFrame(0).GetMethod().Name, response.ErrorMessage));
            }

            return response;
        }
        catch (System.Exception o_Ex)
        {
            CxLogger.LogError(o_Ex);
            throw;
        }
    }

    /// <summary>
    /// Returns a scan's results in one reply, with no query or severity filter.
    /// </summary>
    public CxWSResponceScanResults GetResultsForScan(string i_SessionID, long i_ScanID)
    {
        try
        {
            CxWSResponceScanResults response;
            response = m_CxWebService.GetResultsForScan(i_SessionID, i_ScanID);

            if (reconnectIsNeeded(response))
            {
                reconnect(out i_SessionID);
                response = m_CxWebService.GetResultsForScan(i_SessionID, i_ScanID);

            }
            if (!response.IsSuccesfull)
            {
                CxLogger.LogError(String.Format("Error in webmethod {0}. Error message :{1}", new System.Diagnostics.StackTrace().GetFrame(0).GetMethod().Name, response.ErrorMessage));
            }

            return response;
        }
        catch (System.Exception o_Ex)
        {
            CxLogger.LogError(o_Ex);
            throw;
        }
    }

    /// <summary>
    /// Lists users assigned to a project, using the same user-data reply type as GetAllUsers and
    /// GetAllUsersInGroup.
    /// </summary>
    public CxWSResponseUserData GetProjectAssignUsers(string i_SessionID, long i_ProjectId)
    {
        try
        {
            CxWSResponseUserData response;
            response = m_CxWebService.GetProjectAssignUsers(i_SessionID, i_ProjectId);

            if (reconnectIsNeeded(response))
            {
                reconnect(out i_SessionID);
                response = m_CxWebService.GetProjectAssignUsers(i_SessionID, i_ProjectId);

            }
            if (!response.IsSuccesfull)
            {
                CxLogger.LogError(String.Format("Error in webmethod {0}. Error message :{1}", new System.Diagnostics.StackTrace().GetFrame(0).GetMethod().Name, response.ErrorMessage));
            }

            return response;
        }
        catch (System.Exception o_Ex)
        {
            CxLogger.LogError(o_Ex);
            throw;
        }
    }

    /// <summary>
    /// Returns the result paths of one query in a scan as a result-paths reply.
    /// </summary>
    public CxWSResponseResultPaths GetResultPathsForQuery(string i_SessionID, long i_ScanID, long i_QueryID)
    {
        try
        {
            CxWSResponseResultPaths response;
            response = m_CxWebService.GetResultPathsForQuery(i_SessionID, i_ScanID, i_QueryID);

            if (reconnectIsNeeded(response))
            {
                reconnect(out i_SessionID);
                response = m_CxWebService.GetResultPathsForQuery(i_SessionID, i_ScanID, i_QueryID);

            }
            if (!response.IsSuccesfull)
            {
                CxLogger.LogError(String.Format("Error in webmethod {0}. Error message :{1}", new System.Diagnostics.StackTrace().GetFrame(0).GetMethod().Name, response.ErrorMessage));
            }

            return response;
        }
        catch (System.Exception o_Ex)
        {
            CxLogger.LogError(o_Ex);
            throw;
        }
    }

    /// <summary>
    /// Looks up the file names for a path id within a scan.
    /// </summary>
    public CxWSResponceFileNames GetFileNamesForPath(string i_SessionID, long i_ScanID, long i_PathID)
    {
        try
        {
            CxWSResponceFileNames response;
            response = m_CxWebService.GetFileNamesForPath(i_SessionID, i_ScanID, i_PathID);

            if (reconnectIsNeeded(response))
            {
                reconnect(out i_SessionID);
                response = m_CxWebService.GetFileNamesForPath(i_SessionID, i_ScanID, i_PathID);

            }
            if (!response.IsSuccesfull)
            {
                CxLogger.LogError(String.Format("Error in webmethod {0}. Error message :{1}", new System.Diagnostics.StackTrace().GetFrame(0).GetMethod().Name, response.ErrorMessage));
            }

            return response;
        }
        catch (System.Exception o_Ex)
        {
            CxLogger.LogError(o_Ex);
            throw;
        }
    }

    /// <summary>
    /// Compares two scans at result level. The old scan id goes first, the same order as
    /// GetScanCompareReport and GetScanCompareSummary.
    /// </summary>
    public CxWSResponceScanCompareResults GetCompareScanResults(string i_SessionID, long i_OldScanID, long i_NewScanID)
    {
        try
        {
            CxWSResponceScanCompareResults response;
            response = m_CxWebService.GetCompareScanResults(i_SessionID, i_OldScanID, i_NewScanID);

            if (reconnectIsNeeded(response))
            {
                reconnect(out i_SessionID);
                response = m_CxWebService.GetCompareScanResults(i_SessionID, i_OldScanID, i_NewScanID);

            }
            if (!response.IsSuccesfull)
            {
                CxLogger.LogError(String.Format("Error in webmethod {0}. Error message :{1}", new System.Diagnostics.StackTrace().GetFrame(0).GetMethod().Name, response.ErrorMessage));
            }

            return response;
        }
        catch (System.Exception o_Ex)
        {
            CxLogger.LogError(o_Ex);
            throw;
        }
    }

    /// <summary>
    /// Runs without a session, so there is no reconnect step. The login URL and e-mail address are
    /// passed on, and an unsuccessful reply is logged.
    /// </summary>
    public CxWSBasicRepsonse ForgotPassword(string i_LoginUrl, string i_Email)
    {
        try
        {
            CxWSBasicRepsonse response;
            response = m_CxWebService.ForgotPassword(i_LoginUrl, i_Email);


            if (!response.IsSuccesfull)
            {
                CxLogger.LogError(String.Format("Error in webmethod {0}. Error message :{1}", new System.Diagnostics.StackTrace().GetFrame(0).GetMethod().Name, response.ErrorMessage));
            }

            return response;
        }
        catch (System.Exception o_Ex)
        {
            CxLogger.LogError(o_Ex);
            throw;
        }
    }

    /// <summary>
    /// Changes the password for the session's user. This method does not update the password kept
    /// on the portal page's PortalUser, which is the value reconnect uses for its silent login.
    /// </summary>
    public CxWSBasicRepsonse ChangePassword(string i_SessionID, string i_OldPsw, string i_NewPsw)
    {
        try
        {
            CxWSBasicRepsonse response;
            response = m_CxWebService.ChangePassword(i_SessionID, i_OldPsw, i_NewPsw);

            if (reconnectIsNeeded(response))
            {
                reconnect(out i_SessionID);
                response = m_CxWebService.ChangePassword(i_SessionID, i_OldPsw, i_NewPsw);

            }
            if (!response.IsSuccesfull)
            {
                CxLogger.LogError(String.Format("Error in webmethod {0}. Error message :{1}", new System.Diagnostics.StackTrace().GetFrame(0).GetMethod().Name, response.ErrorMessage));
            }

            return response;
        }
        catch (System.Exception o_Ex)
        {
            CxLogger.LogError(o_Ex);
            throw;
        }
    }

    /// <summary>
    /// Calls the service without a session and has no reconnect branch; a failed reply is only
    /// logged and returned.
    /// </summary>
    public CxWSResponseGroupList GetCompanies()
    {
        try
        {
            CxWSResponseGroupList response;
            response = m_CxWebService.GetCompanies();

            if (!response.IsSuccesfull)
            {
                CxLogger.LogError(String.Format("Error in webmethod {0}. Error message :{1}", new System.Diagnostics.StackTrace().GetFrame(0).GetMethod().Name, response.ErrorMessage));
            }

            return response;
        }
        catch (System.Exception o_Ex)
        {
            CxLogger.LogError(o_Ex);
            throw;
        }
    }

    /// <summary>
    /// Registers a pending user with no session argument. If the reply still carries the reconnect
    /// marker, reconnect stores a new session id on the page, and the same call is then repeated
    /// with unchanged arguments, since it takes no session.
    /// </summary>
    public CxWSBasicRepsonse RegisterPendingUser(WebClientPendingUser i_PendingUser, string i_PendingUsersTableUrl)
    {
        try
        {
            CxWSBasicRepsonse response = m_CxWebService.RegisterPendingUser(i_PendingUser, i_PendingUsersTableUrl);
            if (reconnectIsNeeded(response))
            {
                // Required as the out target for reconnect. The new id also lands in the page's
                // ApplicationSessionID.
                string sessionId = string.Empty;
                reconnect(out sessionId);
                response = m_CxWebService.RegisterPendingUser(i_PendingUser, i_PendingUsersTableUrl);
            }

            if (!response.IsSuccesfull)
            {
                CxLogger.LogError(String.Format("Error in webmethod {0}. Error message :{1}", new System.Diagnostics.StackTrace().GetFrame(0).GetMethod().Name, response.ErrorMessage));
            }

            return response;
        }
        catch (Exception o_Ex)
        {
            CxLogger.LogError(o_Ex);
            throw;
        }
    }

    /// <summary>
    /// Lists pending users for the session. The recovery and logging steps are the same as in the
    /// other session-bound wrappers.
    /// </summary>
    public CxWSResponsePendingUsersList GetPendingUsersList(string i_SessionID)
    {
        try
        {
            CxWSResponsePendingUsersList response;
            response = m_CxWebService.GetPendingUsersList(i_SessionID);

            if (reconnectIsNeeded(response))
            {
                reconnect(out i_SessionID);
                response = m_CxWebService.GetPendingUsersList(i_SessionID);

            }

            if (!response.IsSuccesfull)
            {
                CxLogger.LogError(String.Format("Error in webmethod {0}. Error message :{1}", new System.Diagnostics.StackTrace().GetFrame(0).GetMethod().Name, response.ErrorMessage));
            }

            return response;
        }
        catch (System.Exception o_Ex)
        {
            CxLogger.LogError(o_Ex);
            throw;
        }
    }

    /// <summary>
    /// Deletes pending users by an array of ids. The array is passed as given, so null or empty
    /// arrays are for the service to handle.
    /// </summary>
    public CxWSBasicRepsonse DeletePendingUsers(string i_SessionID, int[] i_UserIdList)
    {
        try
        {
            CxWSBasicRepsonse response;
            response = m_CxWebService.DeletePendingUsers(i_SessionID, i_UserIdList);

            if (reconnectIsNeeded(response))
            {
                reconnect(out i_SessionID);
                response = m_CxWebService.DeletePendingUsers(i_SessionID, i_UserIdList);

            }

            if (!response.IsSuccesfull)
            {
                CxLogger.LogError(String.Format("Error in webmethod {0}. Error message :{1}", new System.Diagnostics.StackTrace().GetFrame(0).GetMethod().Name, response.ErrorMessage));
            }

            return response;
        }
        catch (System.Exception o_Ex)
        {
            CxLogger.LogError(o_Ex);
            throw;
        }
    }

    /// <summary>
    /// Approves a batch of pending users. The same array reference is passed to the retry after a
    /// re-login.
    /// </summary>
    public CxWSBasicRepsonse ApprovePendingUsers(string i_SessionID, WebClientApprovedUser[] i_UserList)
    {
        try
        {
            CxWSBasicRepsonse response;
            response = m_CxWebService.ApprovePendingUsers(i_SessionID, i_UserList);

            if (reconnectIsNeeded(response))
            {
                reconnect(out i_SessionID);
                response = m_CxWebService.ApprovePendingUsers(i_SessionID, i_UserList);

            }

            if (!response.IsSuccesfull)
            {
                CxLogger.LogError(String.Format("Error in webmethod {0}. Error message :{1}", new System.Diagnostics.StackTrace().GetFrame(0).GetMethod().Name, response.ErrorMessage));
            }

            return response;
        }
        catch (System.Exception o_Ex)
        {
            CxLogger.LogError(o_Ex);
            throw;
        }
    }

    /// <summary>
    /// Reads the profile of the session's user. After a silent re-login the retry reads the profile
    /// as the page's PortalUser, whose credentials reconnect used.
    /// </summary>
    public CxWSResponseProfileData GetUserProfileData(string i_SessionID)
    {
        try
        {
            CxWSResponseProfileData response;
            response = m_CxWebService.GetUserProfileData(i_SessionID);

            if (reconnectIsNeeded(response))
            {
                reconnect(out i_SessionID);
                response = m_CxWebService.GetUserProfileData(i_SessionID);

            }
            if (!response.IsSuccesfull)
            {
                CxLogger.LogError(String.Format("Error in webmethod {0}. Error message :{1}", new System.Diagnostics.StackTrace().GetFrame(0).GetMethod().Name, response.ErrorMessage));
            }

            return response;
        }
        catch (System.Exception o_Ex)
        {
            CxLogger.LogError(o_Ex);
            throw;
        }
    }

    /// <summary>
    /// Writes profile data for the session's user. The ProfileData object is passed unchanged on
    /// both attempts.
    /// </summary>
    public CxWSBasicRepsonse UpdateUserProfileData(string i_SessionID, ProfileData i_UserProfileData)
    {
        try
        {
            CxWSBasicRepsonse response;
            response = m_CxWebService.UpdateUserProfileData(i_SessionID, i_UserProfileData);

            if (reconnectIsNeeded(response))
            {
                reconnect(out i_SessionID);
                response = m_CxWebService.UpdateUserProfileData(i_SessionID, i_UserProfileData);

            }
            if (!response.IsSuccesfull)
            {
                CxLogger.LogError(String.Format("Error in webmethod {0}. Error message :{1}", new System.Diagnostics.StackTrace().GetFrame(0).GetMethod().Name, response.ErrorMessage));
            }

            return response;
        }
        catch (System.Exception o_Ex)
        {
            CxLogger.LogError(o_Ex);
            throw;
        }
    }

    /// <summary>
    /// Lists all users for the session and returns the shared user-data reply.
    /// </summary>
    public CxWSResponseUserData GetAllUsers(string i_SessionID)
    {
        try
        {
            CxWSResponseUserData response;
            response = m_CxWebService.GetAllUsers(i_SessionID);

            if (reconnectIsNeeded(response))
            {
                reconnect(out i_SessionID);
                response = m_CxWebService.GetAllUsers(i_SessionID);

            }
            if (!response.IsSuccesfull)
            {
                CxLogger.LogError(String.Format("Error in webmethod {0}. Error message :{1}", new System.Diagnostics.StackTrace().GetFrame(0).GetMethod().Name, response.ErrorMessage));
            }

            return response;
        }
        catch (System.Exception o_Ex)
        {
            CxLogger.LogError(o_Ex);
            throw;
        }
    }

    /// <summary>
    /// Lists users of one group. i_IsRecursive is passed unchanged; the gate does no walking of its
    /// own.
    /// </summary>
    public CxWSResponseUserData GetAllUsersInGroup(string i_SessionID, string i_GroupID, bool i_IsRecursive)
    {
        try
        {
            CxWSResponseUserData response;
            response = m_CxWebService.GetAllUsersInGroup(i_SessionID, i_GroupID, i_IsRecursive);

            if (reconnectIsNeeded(response))
            {
                reconnect(out i_SessionID);
                response = m_CxWebService.GetAllUsersInGroup(i_SessionID, i_GroupID, i_IsRecursive);

            }
            if (!response.IsSuccesfull)
            {
                CxLogger.LogError(String.Format("Error in webmethod {0}. Error message :{1}", new System.Diagnostics.StackTrace().GetFrame(0).GetMethod().Name, response.ErrorMessage));
            }

            return response;
        }
        catch (System.Exception o_Ex)
        {
            CxLogger.LogError(o_Ex);
            throw;
        }


    }

    /// <summary>
    /// Deletes a user by int id. UpdateUserGroups and the manager-assignment wrappers take long
    /// user ids instead, so callers moving ids between them must convert.
    /// </summary>
    public CxWSBasicRepsonse DeleteUser(string i_SessionID, int i_UserID)
    {
        try
        {
            CxWSBasicRepsonse response;
            response = m_CxWebService.DeleteUser(i_SessionID, i_UserID);

            if (reconnectIsNeeded(response))
            {
                reconnect(out i_SessionID);
                response = m_CxWebService.DeleteUser(i_SessionID, i_UserID);

            }

            if (!response.IsSuccesfull)
            {
                CxLogger.LogError(String.Format("Error in webmethod {0}. Error message :{1}", new System.Diagnostics.StackTrace().GetFrame(0).GetMethod().Name, response.ErrorMessage));
            }

            return response;
        }
        catch (System.Exception o_Ex)
        {
            CxLogger.LogError(o_Ex);
            throw;
        }
    }

    /// <summary>
    /// Fetches the group hierarchy as one reply of nodes. The gate does not build or cache the
    /// tree.
    /// </summary>
    public CxWSResponseHierarchyGroupNodes GetHierarchyGroupTree(string i_SessionID)
    {
        try
        {
            CxWSResponseHierarchyGroupNodes response;
            response = m_CxWebService.GetHierarchyGroupTree(i_SessionID);

            if (reconnectIsNeeded(response))
            {
                reconnect(out i_SessionID);
                response = m_CxWebService.GetHierarchyGroupTree(i_SessionID);
            }

            if (!response.IsSuccesfull)
            {
                CxLogger.LogError(String.Format("Error in webmethod {0}. Error message :{1}", new System.Diagnostics.StackTrace().GetFrame(0).GetMethod().Name, response.ErrorMessage));
            }

            return response;
        }
        catch (System.Exception o_Ex)
        {
            CxLogger.LogError(o_Ex);
            throw;
        }
    }

    /// <summary>
    /// Activates or deactivates a user according to i_ActivationState. The flag is sent unchanged
    /// on both attempts.
    /// </summary>
    public CxWSBasicRepsonse SetUserActivationState(string i_SessionID, int i_UserID, bool i_ActivationState)
    {
        try
        {
            CxWSBasicRepsonse response;
            response = m_CxWebService.SetUserActivationState(i_SessionID, i_UserID, i_ActivationState);

            if (reconnectIsNeeded(response))
            {
                reconnect(out i_SessionID);
                response = m_CxWebService.SetUserActivationState(i_SessionID, i_UserID, i_ActivationState);

            }
            if (!response.IsSuccesfull)
            {
                CxLogger.LogError(String.Format("Error in webmethod {0}. Error message :{1}", new System.Diagnostics.StackTrace().GetFrame(0).GetMethod().Name, response.ErrorMessage));
            }

            return response;
        }
        catch (System.Exception o_Ex)
        {
            CxLogger.LogError(o_Ex);
            throw;
        }
    }

    /// <summary>
    /// Creates a user from a UserData object. If the session is renewed, the same object is sent
    /// again.
    /// </summary>
    public CxWSBasicRepsonse AddNewUser(string i_SessionID, UserData i_UserData)
    {
        try
        {
            CxWSBasicRepsonse response;
            response = m_CxWebService.AddNewUser(i_SessionID, i_UserData);


            if (reconnectIsNeeded(response))
            {
                reconnect(out i_SessionID);
                response = m_CxWebService.AddNewUser(i_SessionID, i_UserData);

            }
            if (!response.IsSuccesfull)
            {
                CxLogger.LogError(String.Format("Error in webmethod {0}. Error message :{1}", new System.Diagnostics.StackTrace().GetFrame(0).GetMethod().Name, response.ErrorMessage));
            }

            return response;
        }
        catch (System.Exception o_Ex)
        {
            CxLogger.LogError(o_Ex);
            throw;
        }
    }

    /// <summary>
    /// Updates an existing user from a UserData object. AddNewUser takes the same type but calls a
    /// different proxy operation.
    /// </summary>
    public CxWSBasicRepsonse UpdateUserData(string i_SessionID, UserData i_UserData)
    {
        try
        {
            CxWSBasicRepsonse response;
            response = m_CxWebService.UpdateUserData(i_SessionID, i_UserData);

            if (reconnectIsNeeded(response))
            {
                reconnect(out i_SessionID);
                response = m_CxWebService.UpdateUserData(i_SessionID, i_UserData);

            }

            if (!response.IsSuccesfull)
            {
                CxLogger.LogError(String.Format("Error in webmethod {0}. Error message :{1}", new System.Diagnostics.StackTrace().GetFrame(0).GetMethod().Name, response.ErrorMessage));
            }

            return response;
        }
        catch (System.Exception o_Ex)
        {
            CxLogger.LogError(o_Ex);
            throw;
        }
    }

    /// <summary>
    /// Reads the server's license data for the session.
    /// </summary>
    public CxWSResponseServerLicenseData GetServerLicenseData(string i_SessionID)
    {
        try
        {
            CxWSResponseServerLicenseData response;
            response = m_CxWebService.GetServerLicenseData(i_SessionID);

            if (reconnectIsNeeded(response))
            {
                reconnect(out i_SessionID);
                response = m_CxWebService.GetServerLicenseData(i_SessionID);

            }
            if (!response.IsSuccesfull)
            {
                CxLogger.LogError(String.Format("Error in webmethod {0}. Error message :{1}", new System.Diagnostics.StackTrace().GetFrame(0).GetMethod().Name, response.ErrorMessage));
            }

            return response;
        }
        catch (System.Exception o_Ex)
        {
            CxLogger.LogError(o_Ex);
            throw;
        }
    }

    /// <summary>
    /// Reads user license data for the group i_GroupID.
    /// </summary>
    public CxWSResponseUsersLicenseData GetUsersLicenseData(string i_SessionID, string i_GroupID)
    {
        try
        {
            CxWSResponseUsersLicenseData response;
            response = m_CxWebService.GetUsersLicenseData(i_SessionID, i_GroupID);

            if (reconnectIsNeeded(response))
            {
                reconnect(out i_SessionID);
                response = m_CxWebService.GetUsersLicenseData(i_SessionID, i_GroupID);

            }
            if (!response.IsSuccesfull)
            {
                CxLogger.LogError(String.Format("Error in webmethod {0}. Error message :{1}", new System.Diagnostics.StackTrace().GetFrame(0).GetMethod().Name, response.ErrorMessage));
            }

            return response;
        }
        catch (System.Exception o_Ex)
        {
            CxLogger.LogError(o_Ex);
            throw;
        }
    }

    /// <summary>
    /// Reads company license data for i_GroupID. Its shape is the same as GetUsersLicenseData and
    /// GetSPLicenseData apart from the reply type.
    /// </summary>
    public CxWSResponseCompaniesLicenseData GetCompaniesLicenseData(string i_SessionID, string i_GroupID)
    {
        try
        {
            CxWSResponseCompaniesLicenseData response;
            response = m_CxWebService.GetCompaniesLicenseData(i_SessionID, i_GroupID);

            if (reconnectIsNeeded(response))
            {
                reconnect(out i_SessionID);
                response = m_CxWebService.GetCompaniesLicenseData(i_SessionID, i_GroupID);

            }
            if (!response.IsSuccesfull)
            {
                CxLogger.LogError(String.Format("Error in webmethod {0}. Error message :{1}", new System.Diagnostics.StackTrace().GetFrame(0).GetMethod().Name, response.ErrorMessage));
            }

            return response;

        }
        catch (System.Exception o_Ex)
        {
            CxLogger.LogError(o_Ex);
            throw;
        }
    }

    /// <summary>
    /// Reads the license data reply of type CxWSResponseSPLicenseData for i_GroupID.
    /// </summary>
    public CxWSResponseSPLicenseData GetSPLicenseData(string i_SessionID, string i_GroupID)
    {
        try
        {
            CxWSResponseSPLicenseData response;
            response = m_CxWebService.GetSPLicenseData(i_SessionID, i_GroupID);

            if (reconnectIsNeeded(response))
            {
                reconnect(out i_SessionID);
                response = m_CxWebService.GetSPLicenseData(i_SessionID, i_GroupID);

            }
            if (!response.IsSuccesfull)
            {
                CxLogger.LogError(String.Format("Error in webmethod {0}. Error message :{1}", new System.Diagnostics.StackTrace().GetFrame(0).GetMethod().Name, response.ErrorMessage));
            }

            return response;
        }
        catch (System.Exception o_Ex)
        {
            CxLogger.LogError(o_Ex);
            throw;
        }
    }

    /// <summary>
    /// Moves a user between groups: the unsubscribed and subscribed arrays and the role are sent
    /// together in one call, so both changes travel in the same request.
    /// </summary>
    public CxWSBasicRepsonse UpdateUserGroups(string i_SessionID, long i_UserID, Group[] i_UnsubscribedGroups, Group[] i_SubscribedGroups, Role i_Role)
    {
        try
        {
            CxWSBasicRepsonse response;
            response = m_CxWebService.UpdateUserGroups(i_SessionID, i_UserID, i_UnsubscribedGroups, i_SubscribedGroups, i_Role);

            if (reconnectIsNeeded(response))
            {
                reconnect(out i_SessionID);
                response = m_CxWebService.UpdateUserGroups(i_SessionID, i_UserID, i_UnsubscribedGroups, i_SubscribedGroups, i_Role);

            }
            if (!response.IsSuccesfull)
            {
                CxLogger.LogError(String.Format("Error in webmethod {0}. Error message :{1}", new System.Diagnostics.StackTrace().GetFrame(0).GetMethod().Name, response.ErrorMessage));
            }

            return response;
        }
        catch (System.Exception o_Ex)
        {
            CxLogger.LogError(o_Ex);
            throw;
        }

    }


    /// <summary>
    /// Takes no session, like RegisterPendingUser. A marker in the reply still triggers a re-login
    /// that updates the page, and the same sessionless call is then repeated.
    /// </summary>
    public CxWSResponseGroupList GetCompaniesList()
    {
        try
        {
            CxWSResponseGroupList response;
            response = m_CxWebService.GetCompaniesList();

            if (reconnectIsNeeded(response))
            {
                string sessionId = string.Empty;
                reconnect(out sessionId);
                response = m_CxWebService.GetCompaniesList();
            }

            if (!response.IsSuccesfull)
            {
                CxLogger.LogError(String.Format("Error in webmethod {0}. Error message :{1}", new System.Diagnostics.StackTrace().GetFrame(0).GetMethod().Name, response.ErrorMessage));
            }

            return response;
        }
        catch (Exception o_Ex)
        {
            CxLogger.LogError(o_Ex);
            throw;
        }
    }

    /// <summary>
    /// Asks whether a user name is acceptable. A rejection comes back as an unsuccessful basic
    /// reply and is logged as an error like any other failure.
    /// </summary>
    public CxWSBasicRepsonse IsValidUserName(string i_SessionID, string userName)
    {
        try
        {
            CxWSBasicRepsonse response;
            response = m_CxWebService.IsValidUserName(i_SessionID, userName);

            if (reconnectIsNeeded(response))
            {
                reconnect(out i_SessionID);
                response = m_CxWebService.IsValidUserName(i_SessionID, userName);

            }
            if (!response.IsSuccesfull)
            {
                CxLogger.LogError(String.Format("Error in webmethod {0}. Error message :{1}", new System.Diagnostics.StackTrace().GetFrame(0).GetMethod().Name, response.ErrorMessage));
            }

            return response;
        }
        catch (System.Exception o_Ex)
        {
            CxLogger.LogError(o_Ex);
            throw;
        }
    }

    /// <summary>
    /// Creates a team named i_NewTeamName under the parent team id. Both strings are passed with no
    /// local checks.
    /// </summary>
    public CxWSBasicRepsonse CreateNewTeam(string i_SessionID, string i_ParentTeamID, string i_NewTeamName)
    {
        try
        {
            CxWSBasicRepsonse response;
            response = m_CxWebService.CreateNewTeam(i_SessionID, i_ParentTeamID, i_NewTeamName);

            if (reconnectIsNeeded(response))
            {
                reconnect(out i_SessionID);
                response = m_CxWebService.CreateNewTeam(i_SessionID, i_ParentTeamID, i_NewTeamName);

            }
            if (!response.IsSuccesfull)
            {
                CxLogger.LogError(String.Format("Error in webmethod {0}. Error message :{1}", new System.Diagnostics.StackTrace().GetFrame(0).GetMethod().Name, response.ErrorMessage));
            }

            return response;
        }
        catch (System.Exception o_Ex)
        {
            CxLogger.LogError(o_Ex);
            throw;
        }
    }

    /// <summary>
    /// Renames the team i_TeamID to i_NewTeamName.
    /// </summary>
    public CxWSBasicRepsonse RenameTeam(string i_SessionID, string i_TeamID, string i_NewTeamName)
    {
        try
        {
            CxWSBasicRepsonse response;
            response = m_CxWebService.RenameTeam(i_SessionID, i_TeamID, i_NewTeamName);

            if (reconnectIsNeeded(response))
            {
                reconnect(out i_SessionID);
                response = m_CxWebService.RenameTeam(i_SessionID, i_TeamID, i_NewTeamName);

            }
            if (!response.IsSuccesfull)
            {
                CxLogger.LogError(String.Format("Error in webmethod {0}. Error message :{1}", new System.Diagnostics.StackTrace().GetFrame(0).GetMethod().Name, response.ErrorMessage));
            }

            return response;
        }
        catch (System.Exception o_Ex)
        {
            CxLogger.LogError(o_Ex);
            throw;
        }
    }

    /// <summary>
    /// Lists all teams for the session as a team-data reply, the type shared with the company and
    /// service-provider listings.
    /// </summary>
    public CxWSResponseTeamData GetAllTeams(string i_SessionID)
    {
        try
        {
            CxWSResponseTeamData response;
            response = m_CxWebService.GetAllTeams(i_SessionID);

            if (reconnectIsNeeded(response))
            {
                reconnect(out i_SessionID);
                response = m_CxWebService.GetAllTeams(i_SessionID);

            }
            if (!response.IsSuccesfull)
            {
                CxLogger.LogError(String.Format("Error in webmethod {0}. Error message :{1}", new System.Diagnostics.StackTrace().GetFrame(0).GetMethod().Name, response.ErrorMessage));
            }

            return response;
        }
        catch (System.Exception o_Ex)
        {
            CxLogger.LogError(o_Ex);
            throw;
        }
    }

    /// <summary>
    /// Deletes a team by id. An unsuccessful reply is logged and returned, not thrown.
    /// </summary>
    public CxWSBasicRepsonse DeleteTeam(string i_SessionID, string i_TeamID)
    {
        try
        {
            CxWSBasicRepsonse response;
            response = m_CxWebService.DeleteTeam(i_SessionID, i_TeamID);

            if (reconnectIsNeeded(response))
            {
                reconnect(out i_SessionID);
                response = m_CxWebService.DeleteTeam(i_SessionID, i_TeamID);

            }

            if (!response.IsSuccesfull)
            {
                CxLogger.LogError(String.Format("Error in webmethod {0}. Error message :{1}", new System.Diagnostics.StackTrace().GetFrame(0).GetMethod().Name, response.ErrorMessage));
            }

            return response;
        }
        catch (System.Exception o_Ex)
        {
            CxLogger.LogError(o_Ex);
            throw;
        }
    }

    /// <summary>
    /// Summarises the difference between two scans, old id first and new id second.
    /// </summary>
    public CxWSResponseScanCompareSummary GetScanCompareSummary(string i_SessionID, long i_OldScanID, long i_NewScanID)
    {
        try
        {
            CxWSResponseScanCompareSummary response;
            response = m_CxWebService.GetScanCompareSummary(i_SessionID, i_OldScanID, i_NewScanID);

            if (reconnectIsNeeded(response))
            {
                reconnect(out i_SessionID);
                response = m_CxWebService.GetScanCompareSummary(i_SessionID, i_OldScanID, i_NewScanID);

            }
            if (!response.IsSuccesfull)
            {
                CxLogger.LogError(String.Format("Error in webmethod {0}. Error message :{1}", new System.Diagnostics.StackTrace().GetFrame(0).GetMethod().Name, response.ErrorMessage));
            }

            return response;
        }
        catch (System.Exception o_Ex)
        {
            CxLogger.LogError(o_Ex);
            throw;
        }
    }

    /// <summary>
    /// Lists scan display rows across all projects, with the same reply type as
    /// GetScansDisplayData.
    /// </summary>
    public CxWSResponseScansDisplayData GetScansDisplayDataForAllProjects(string i_SessionID)
    {
        try
        {
            CxWSResponseScansDisplayData response;
            response = m_CxWebService.GetScansDisplayDataForAllProjects(i_SessionID);

            if (reconnectIsNeeded(response))
            {
                reconnect(out i_SessionID);
                response = m_CxWebService.GetScansDisplayDataForAllProjects(i_SessionID);

            }
            if (!response.IsSuccesfull)
            {
                CxLogger.LogError(String.Format("Error in webmethod {0}. Error message :{1}", new System.Diagnostics.StackTrace().GetFrame(0).GetMethod().Name, response.ErrorMessage));
            }

            return response;
        }
        catch (System.Exception o_Ex)
        {
            CxLogger.LogError(o_Ex);
            throw;
        }
    }


    /// <summary>
    /// Reads the summary of one scan by id.
    /// </summary>
    public CxWSResponseScanSummary GetScanSummary(string i_SessionID, long i_ScanID)
    {
        try
        {
            CxWSResponseScanSummary response;
            response = m_CxWebService.GetScanSummary(i_SessionID, i_ScanID);

            if (reconnectIsNeeded(response))
            {
                reconnect(out i_SessionID);
                response = m_CxWebService.GetScanSummary(i_SessionID, i_ScanID);

            }

            if (!response.IsSuccesfull)
            {
                CxLogger.LogError(String.Format("Error in webmethod {0}. Error message :{1}", new System.Diagnostics.StackTrace().GetFrame(0).GetMethod().Name, response.ErrorMessage));
            }

            return response;
        }
        catch (System.Exception o_Ex)
        {
            CxLogger.LogError(o_Ex);
            throw;
        }
    }

    /// <summary>
    /// Creates a company under i_ParentSP. The three int arguments and allowActions are sent in the
    /// declared order on both attempts, so reordering parameters here must be matched in both
    /// calls.
    /// </summary>
    public CxWSBasicRepsonse CreateNewCompany(string i_SessionID, string i_ParentSP, string i_CompanyName,
        int i_CompanyManagers, int i_Scanners, int i_Reviewers, bool allowActions)
    {
        try
        {
            CxWSBasicRepsonse response;
            response = m_CxWebService.CreateNewCompany(i_SessionID, i_ParentSP, i_CompanyName, i_CompanyManagers, i_Scanners, i_Reviewers, allowActions);

            if (reconnectIsNeeded(response))
            {
                reconnect(out i_SessionID);
                response = m_CxWebService.CreateNewCompany(i_SessionID, i_ParentSP, i_CompanyName, i_CompanyManagers, i_Scanners, i_Reviewers, allowActions);

            }
            if (!response.IsSuccesfull)
            {
                CxLogger.LogError(String.Format("Error in webmethod {0}. Error message :{1}", new System.Diagnostics.StackTrace().GetFrame(0).GetMethod().Name, response.ErrorMessage));
            }

            return response;
        }
        catch (System.Exception o_Ex)
        {
            CxLogger.LogError(o_Ex);
            throw;
        }
    }

    public CxWSBasicRepsonse RenameCompany(string i_SessionID, string teamID, string newTeamName)
    {
        return null;
    }

    /// <summary>
    /// Lists companies for the session using the team-data reply type.
    /// </summary>
    public CxWSResponseTeamData GetAllCompanies(string i_SessionID)
    {
        try
        {
            CxWSResponseTeamData response;
            response = m_CxWebService.GetAllCompanies(i_SessionID);

            if (reconnectIsNeeded(response))
            {
                reconnect(out i_SessionID);
                response = m_CxWebService.GetAllCompanies(i_SessionID);

            }
            if (!response.IsSuccesfull)
            {
                CxLogger.LogError(String.Format("Error in webmethod {0}. Error message :{1}", new System.Diagnostics.StackTrace().GetFrame(0).GetMethod().Name, response.ErrorMessage));
            }

            return response;
        }
        catch (System.Exception o_Ex)
        {
            CxLogger.LogError(o_Ex);
            throw;
        }
    }

    /// <summary>
    /// Deletes a company by id.
    /// </summary>
    public CxWSBasicRepsonse DeleteCompany(string i_SessionID, string i_CompanyID)
    {
        try
        {
            CxWSBasicRepsonse response;
            response = m_CxWebService.DeleteCompany(i_SessionID, i_CompanyID);

            if (reconnectIsNeeded(response))
            {
                reconnect(out i_SessionID);
                response = m_CxWebService.DeleteCompany(i_SessionID, i_CompanyID);

            }

            if (!response.IsSuccesfull)
            {
                CxLogger.LogError(String.Format("Error in webmethod {0}. Error message :{1}", new System.Diagnostics.StackTrace().GetFrame(0).GetMethod().Name, response.ErrorMessage));
            }

            return response;
        }
        catch (System.Exception o_Ex)
        {
            CxLogger.LogError(o_Ex);
            throw;
        }
    }

    /// <summary>
    /// Lists the teams of one company as a team-data reply.
    /// </summary>
    public CxWSResponseTeamData GetCompanyTeams(string i_SessionID, string i_CompanyID)
    {
        try
        {
            CxWSResponseTeamData response;
            response = m_CxWebService.GetCompanyTeams(i_SessionID, i_CompanyID);

            if (reconnectIsNeeded(response))
            {
                reconnect(out i_SessionID);
                response = m_CxWebService.GetCompanyTeams(i_SessionID, i_CompanyID);

            }
            if (!response.IsSuccesfull)
            {
                CxLogger.LogError(String.Format("Error in webmethod {0}. Error message :{1}", new System.Diagnostics.StackTrace().GetFrame(0).GetMethod().Name, response.ErrorMessage));
            }

            return response;
        }
        catch (System.Exception o_Ex)
        {
            CxLogger.LogError(o_Ex);
            throw;
        }
    }

    /// <summary>
    /// Assigns a user, identified by a long id, as manager of a company.
    /// </summary>
    public CxWSBasicRepsonse SetUserAsCompanyManager(string i_SessionID, string i_CompanyID, long i_UserID)
    {
        try
        {
            CxWSBasicRepsonse response;
            response = m_CxWebService.SetUserAsCompanyManager(i_SessionID, i_CompanyID, i_UserID);

            if (reconnectIsNeeded(response))
            {
                reconnect(out i_SessionID);
                response = m_CxWebService.SetUserAsCompanyManager(i_SessionID, i_CompanyID, i_UserID);

            }
            if (!response.IsSuccesfull)
            {
                CxLogger.LogError(String.Format("Error in webmethod {0}. Error message :{1}", new System.Diagnostics.StackTrace().GetFrame(0).GetMethod().Name, response.ErrorMessage));
            }

            return response;
        }
        catch (System.Exception o_Ex)
        {
            CxLogger.LogError(o_Ex);
            throw;
        }
    }

    /// <summary>
    /// Reads a company's properties as a CxWsResponseCompanyProperties reply.
    /// </summary>
    public CxWsResponseCompanyProperties GetCompanyProperties(string i_SessionID, string i_CompanyID)
    {
        try
        {
            CxWsResponseCompanyProperties response;
            response = m_CxWebService.GetCompanyProperties(i_SessionID, i_CompanyID);

            if (reconnectIsNeeded(response))
            {
                reconnect(out i_SessionID);
                response = m_CxWebService.GetCompanyProperties(i_SessionID, i_CompanyID);

            }
            if (!response.IsSuccesfull)
            {
                CxLogger.LogError(String.Format("Error in webmethod {0}. Error message :{1}", new System.Diagnostics.StackTrace().GetFrame(0).GetMethod().Name, response.ErrorMessage));
            }

            return response;
        }
        catch (System.Exception o_Ex)
        {
            CxLogger.LogError(o_Ex);
            throw;
        }
    }

    /// <summary>
    /// Lists the SP entries for the session as a team-data reply.
    /// </summary>
    public CxWSResponseTeamData GetAllSPs(string i_SessionID)
    {
        try
        {
            CxWSResponseTeamData response;
            response = m_CxWebService.GetAllSPs(i_SessionID);

            if (reconnectIsNeeded(response))
            {
                reconnect(out i_SessionID);
                response = m_CxWebService.GetAllSPs(i_SessionID);

            }
            if (!response.IsSuccesfull)
            {
                CxLogger.LogError(String.Format("Error in webmethod {0}. Error message :{1}", new System.Diagnostics.StackTrace().GetFrame(0).GetMethod().Name, response.ErrorMessage));
            }

            return response;
        }
        catch (System.Exception o_Ex)
        {
            CxLogger.LogError(o_Ex);
            throw;
        }
    }

    /// <summary>
    /// Deletes an SP by its string id.
    /// </summary>
    public CxWSBasicRepsonse DeleteSP(string i_SessionID, string i_SPID)
    {
        try
        {
            CxWSBasicRepsonse response;
            response = m_CxWebService.DeleteSP(i_SessionID, i_SPID);

            if (reconnectIsNeeded(response))
            {
                reconnect(out i_SessionID);
                response = m_CxWebService.DeleteSP(i_SessionID, i_SPID);

            }

            if (!response.IsSuccesfull)
            {
                CxLogger.LogError(String.Format("Error in webmethod {0}. Error message :{1}", new System.Diagnostics.StackTrace().GetFrame(0).GetMethod().Name, response.ErrorMessage));
            }

            return response;
        }
        catch (System.Exception o_Ex)
        {
            CxLogger.LogError(o_Ex);
            throw;
        }
    }

    /// <summary>
    /// Creates a service provider. The four int arguments are sent in the declared order on both
    /// attempts, so any change to their order must be made in both calls.
    /// </summary>
    public CxWSBasicRepsonse CreateNewServiceProvider(string i_SessionID, string i_SPName, int i_SPManagers, int i_CompanyManagers, int i_Scanners, int i_Reviewers)
    {
        try
        {
            CxWSBasicRepsonse response;
            response = m_CxWebService.CreateNewServiceProvider(i_SessionID, i_SPName, i_SPManagers, i_CompanyManagers, i_Scanners, i_Reviewers);

            if (reconnectIsNeeded(response))
            {
                reconnect(out i_SessionID);
                response = m_CxWebService.CreateNewServiceProvider(i_SessionID, i_SPName, i_SPManagers, i_CompanyManagers, i_Scanners, i_Reviewers);

            }
            if (!response.IsSuccesfull)
            {
                CxLogger.LogError(String.Format("Error in webmethod {0}. Error message :{1}", new System.Diagnostics.StackTrace().GetFrame(0).GetMethod().Name, response.ErrorMessage));
            }

            return response;
        }
        catch (System.Exception o_Ex)
        {
            CxLogger.LogError(o_Ex);
            throw;
        }
    }

    /// <summary>
    /// Assigns a user, by long id, as manager of the service provider i_SPID.
    /// </summary>
    public CxWSBasicRepsonse SetUserAsServiceProviderManager(string i_SessionID, string i_SPID, long i_UserID)
    {
        try
        {
            CxWSBasicRepsonse response;
            response = m_CxWebService.SetUserAsServiceProviderManager(i_SessionID, i_SPID, i_UserID);

            if (reconnectIsNeeded(response))
            {
                reconnect(out i_SessionID);
                response = m_CxWebService.SetUserAsServiceProviderManager(i_SessionID, i_SPID, i_UserID);

            }
            if (!response.IsSuccesfull)
            {
                CxLogger.LogError(String.Format("Error in webmethod {0}. Error message :{1}", new System.Diagnostics.StackTrace().GetFrame(0).GetMethod().Name, response.ErrorMessage));
            }

            return response;
        }
        catch (System.Exception o_Ex)
        {
            CxLogger.LogError(o_Ex);
            throw;
        }
    }

    /// <summary>
    /// Lists the teams under a service provider id.
    /// </summary>
    public CxWSResponseTeamData GetServiceProviderTeams(string i_SessionID, string i_SPID)
    {
        try
        {
            CxWSResponseTeamData response;
            response = m_CxWebService.GetServiceProviderTeams(i_SessionID, i_SPID);

            if (reconnectIsNeeded(response))
            {
                reconnect(out i_SessionID);
                response = m_CxWebService.GetServiceProviderTeams(i_SessionID, i_SPID);

            }
            if (!response.IsSuccesfull)
            {
                CxLogger.LogError(String.Format("Error in webmethod {0}. Error message :{1}", new System.Diagnostics.StackTrace().GetFrame(0).GetMethod().Name, response.ErrorMessage));
            }

            return response;
        }
        catch (System.Exception o_Ex)
        {
            CxLogger.LogError(o_Ex);
            throw;
        }
    }

    /// <summary>
    /// Lists the companies under a service provider id, with the same reply type as
    /// GetServiceProviderTeams.
    /// </summary>
    public CxWSResponseTeamData GetServiceProviderCompanies(string i_SessionID, string i_SPID)
    {
        try
        {
            CxWSResponseTeamData response;
            response = m_CxWebService.GetServiceProviderCompanies(i_SessionID, i_SPID);

            if (reconnectIsNeeded(response))
            {
                reconnect(out i_SessionID);
                response = m_CxWebService.GetServiceProviderCompanies(i_SessionID, i_SPID);

            }
            if (!response.IsSuccesfull)
            {
                CxLogger.LogError(String.Format("Error in webmethod {0}. Error message :{1}", new System.Diagnostics.StackTrace().GetFrame(0).GetMethod().Name, response.ErrorMessage));
            }

            return response;
        }
        catch (System.Exception o_Ex)
        {
            CxLogger.LogError(o_Ex);
            throw;
        }
    }

    /// <summary>
    /// Writes a SystemSettings object for the session. GetSystemSettings reads settings back as its
    /// own reply type.
    /// </summary>
    public CxWSBasicRepsonse SetSystemSettings(string i_SessionID, SystemSettings i_Settings)
    {
        try
        {
            CxWSBasicRepsonse response;
            response = m_CxWebService.SetSystemSettings(i_SessionID, i_Settings);

            if (reconnectIsNeeded(response))
            {
                reconnect(out i_SessionID);
                response = m_CxWebService.SetSystemSettings(i_SessionID, i_Settings);

            }
            if (!response.IsSuccesfull)
            {
                CxLogger.LogError(String.Format("Error in webmethod {0}. Error message :{1}", new System.Diagnostics.StackTrace().GetFrame(0).GetMethod().Name, response.ErrorMessage));
            }

            return response;
        }
        catch (System.Exception o_Ex)
        {
            CxLogger.LogError(o_Ex);
            throw;
        }
    }

    /// <summary>
    /// Reads system settings for the session.
    /// </summary>
    public CxWsResponseSystemSettings GetSystemSettings(string i_SessionID)
    {
        try
        {
            CxWsResponseSystemSettings response;
            response = m_CxWebService.GetSystemSettings(i_SessionID);

            if (reconnectIsNeeded(response))
            {
                reconnect(out i_SessionID);
                response = m_CxWebService.GetSystemSettings(i_SessionID);

            }

            if (!response.IsSuccesfull)
            {
                CxLogger.LogError(String.Format("Error in webmethod {0}. Error message :{1}", new System.Diagnostics.StackTrace().GetFrame(0).GetMethod().Name, response.ErrorMessage));
            }

            return response;
        }
        catch (System.Exception o_Ex)
        {
            CxLogger.LogError(o_Ex);
            throw;
        }
    }

    public CxWSBasicRepsonse VerifySupportedVersion(CxClientType clientType, string clientVersion, string APIVersion)
    {
        CxWSBasicRepsonse response = new CxWSBasicRepsonse();
        response.IsSuccesfull = true;
        return response;
    }

    /// <summary>
    /// Reads installation settings for the session.
    /// </summary>
    public CxWSResponseInstallationSettings GetInstallationSettings(string i_SessionID)
    {
        try
        {
            CxWSResponseInstallationSettings response;
            response = m_CxWebService.GetInstallationSettings(i_SessionID);

            if (reconnectIsNeeded(response))
            {
                reconnect(out i_SessionID);
                response = m_CxWebService.GetInstallationSettings(i_SessionID);

            }
            if (!response.IsSuccesfull)
            {
                CxLogger.LogError(String.Format("Error in webmethod {0}. Error message :{1}", new System.Diagnostics.StackTrace().GetFrame(0).GetMethod().Name, response.ErrorMessage));
            }

            return response;
        }
        catch (System.Exception o_Ex)
        {
            CxLogger.LogError(o_Ex);
            throw;
        }
    }

    /// <summary>
    /// Updates the state of one result path. i_ResultLabelType (an int) and i_Data (a string) are
    /// passed unchanged in the positions the proxy takes them, after the remarks.
    /// </summary>
    public CxWSBasicRepsonse UpdateResultState(string i_SessionID, long i_ResultId, long i_PathId, long i_ProjectId, string i_Remarks, int i_ResultLabelType, string i_Data)
    {
        try
        {
            CxWSBasicRepsonse response;
            response = m_CxWebService.UpdateResultState(i_SessionID, i_ResultId, i_PathId, i_ProjectId, i_Remarks, i_ResultLabelType, i_Data);


            if (reconnectIsNeeded(response))
            {
                reconnect(out i_SessionID);
                response = m_CxWebService.UpdateResultState(i_SessionID, i_ResultId, i_PathId, i_ProjectId, i_Remarks, i_ResultLabelType, i_Data);

            }
            if (!response.IsSuccesfull)
            {
                CxLogger.LogError(String.Format("Error in webmethod {0}. Error message :{1}", new System.Diagnostics.StackTrace().GetFrame(0).GetMethod().Name, response.ErrorMessage));
            }

            return response;
        }
        catch (System.Exception o_Ex)
        {
            CxLogger.LogError(o_Ex);
            throw;
        }
    }

    /// <summary>
    /// Overload taking an array of ResultStateData. It calls UpdateSetOfResultState, a differently
    /// named proxy method, so single and batch updates reach different service operations.
    /// </summary>
    public CxWSBasicRepsonse UpdateResultState(string i_SessionID, ResultStateData[] dataArr)
    {
        try
        {
            CxWSBasicRepsonse response;
            response = m_CxWebService.UpdateSetOfResultState(i_SessionID, dataArr);

            if (reconnectIsNeeded(response))
            {
                reconnect(out i_SessionID);
                response = m_CxWebService.UpdateSetOfResultState(i_SessionID, dataArr);

            }
            if (!response.IsSuccesfull)
            {
                CxLogger.LogError(String.Format("Error in webmethod {0}. Error message :{1}", new System.Diagnostics.StackTrace().GetFrame(0).GetMethod().Name, response.ErrorMessage));
            }

            return response;
        }
        catch (System.Exception o_Ex)
        {
            CxLogger.LogError(o_Ex);
            throw;
        }
    }

    /// <summary>
    /// Reads one preset's details by id.
    /// </summary>
    public CxWSResponsePresetDetails GetPresetDetails(string i_SessionID, long id)
    {
        try
        {
            CxWSResponsePresetDetails response;
            response = m_CxWebService.GetPresetDetails(i_SessionID, id);

            if (reconnectIsNeeded(response))
            {
                reconnect(out i_SessionID);
                response = m_CxWebService.GetPresetDetails(i_SessionID, id);

            }
            if (!response.IsSuccesfull)
            {
                CxLogger.LogError(String.Format("Error in webmethod {0}. Error message :{1}", new System.Diagnostics.StackTrace().GetFrame(0).GetMethod().Name, response.ErrorMessage));
            }

            return response;
        }
        catch (System.Exception o_Ex)
        {
            CxLogger.LogError(o_Ex);
            throw;
        }
    }

    /// <summary>
    /// Creates a preset from CxPresetDetails and returns a preset-details reply, the same type
    /// GetPresetDetails and UpdatePreset return.
    /// </summary>
    public CxWSResponsePresetDetails CreateNewPreset(string i_SessionID, CxPresetDetails preset)
    {
        try
        {
            CxWSResponsePresetDetails response;
            response = m_CxWebService.CreateNewPreset(i_SessionID, preset);

            if (reconnectIsNeeded(response))
            {
                reconnect(out i_SessionID);
                response = m_CxWebService.CreateNewPreset(i_SessionID, preset);

            }
            if (!response.IsSuccesfull)
            {
                CxLogger.LogError(String.Format("Error in webmethod {0}. Error message :{1}", new System.Diagnostics.StackTrace().GetFrame(0).GetMethod().Name, response.ErrorMessage));
            }

            return response;
        }
        catch (System.Exception o_Ex)
        {
            CxLogger.LogError(o_Ex);
            throw;
        }
    }

    /// <summary>
    /// Deletes a preset by id and returns only the basic reply.
    /// </summary>
    public CxWSBasicRepsonse DeletePreset(string i_SessionID, long id)
    {
        try
        {
            CxWSBasicRepsonse response;
            response = m_CxWebService.DeletePreset(i_SessionID, id);

            if (reconnectIsNeeded(response))
            {
                reconnect(out i_SessionID);
               response= m_CxWebService.DeletePreset(i_SessionID, id);

            }

            if (!response.IsSuccesfull)
            {
                CxLogger.LogError(String.Format("Error in webmethod {0}. Error message :{1}", new System.Diagnostics.StackTrace().GetFrame(0).GetMethod().Name, response.ErrorMessage));
            }

            return response;
        }
        catch (System.Exception o_Ex)
        {
            CxLogger.LogError(o_Ex);
            throw;
        }
    }

    /// <summary>
    /// Updates a preset from CxPresetDetails. The same object is sent again if the session has to
    /// be renewed.
    /// </summary>
    public CxWSResponsePresetDetails UpdatePreset(string i_SessionID, CxPresetDetails preset)
    {
        try
        {
            CxWSResponsePresetDetails response;
            response = m_CxWebService.UpdatePreset(i_SessionID, preset);

            if (reconnectIsNeeded(response))
            {
                reconnect(out i_SessionID);
                response = m_CxWebService.UpdatePreset(i_SessionID, preset);

            }
            if (!response.IsSuccesfull)
            {
                CxLogger.LogError(String.Format("Error in webmethod {0}. Error message :{1}", new System.Diagnostics.StackTrace().GetFrame(0).GetMethod().Name, response.ErrorMessage));
            }

            return response;
        }
        catch (System.Exception o_Ex)
        {
            CxLogger.LogError(o_Ex);
            throw;
        }
    }

    /// <summary>
    /// Internal, so only code in the same assembly can call it. Its session parameter is named
    /// ApplicationSessionID but reconnect reassigns it like i_SessionID elsewhere, and an
    /// unsuccessful verdict is logged as an error.
    /// </summary>
    internal CxWSBasicRepsonse IsValidPresetName(string ApplicationSessionID, string presetName)
    {
        try
        {
            CxWSBasicRepsonse response;
            response = m_CxWebService.IsValidPresetName(ApplicationSessionID, presetName);

            if (reconnectIsNeeded(response))
            {
                reconnect(out ApplicationSessionID);
                response = m_CxWebService.IsValidPresetName(ApplicationSessionID, presetName);

            }
            if (!response.IsSuccesfull)
            {
                CxLogger.LogError(String.Format("Error in webmethod {0}. Error message :{1}", new System.Diagnostics.StackTrace().GetFrame(0).GetMethod().Name, response.ErrorMessage));
            }

            return response;
        }
        catch (System.Exception o_Ex)
        {
            CxLogger.LogError(o_Ex);
            throw;
        }
    }

	/// <summary>
	/// Lists the available domain names as a name-list reply.
	/// </summary>
	public CxWSResponseNameList GetAvailbleDomainNames(string i_SessionID)
	{
		try
		{
			CxWSResponseNameList response;
			response = m_CxWebService.GetAvailbleDomainNames(i_SessionID);

			if (reconnectIsNeeded(response))
			{
				reconnect(out i_SessionID);
				response = m_CxWebService.GetAvailbleDomainNames(i_SessionID);

			}
			if (!response.IsSuccesfull)
			{
				CxLogger.LogError(String.Format("Error in webmethod {0}. Error message :{1}", new System.Diagnostics.StackTrace().GetFrame(0).GetMethod().Name, response.ErrorMessage));
			}

			return response;
		}
		catch (System.Exception o_Ex)
		{
			CxLogger.LogError(o_Ex);
			throw;
		}
	}

	/// <summary>
	/// Searches a domain's users with i_SearchPattern. Both the domain and the pattern are passed
	/// exactly as typed.
	/// </summary>
	public CxWSResponseDomainUserList GetAllUsersFromDomain(string i_SessionID, string i_Domain,string i_SearchPattern)
	{
		try
		{
			CxWSResponseDomainUserList response;
			response = m_CxWebService.GetAllUsersFromDomain(i_SessionID, i_Domain, i_SearchPattern);

			if (reconnectIsNeeded(response))
			{
				reconnect(out i_SessionID);
				response = m_CxWebService.GetAllUsersFromDomain(i_SessionID, i_Domain, i_SearchPattern);

			}
			if (!response.IsSuccesfull)
			{
				CxLogger.LogError(String.Format("Error in webmethod {0}. Error message :{1}", new System.Diagnostics.StackTrace().GetFrame(0).GetMethod().Name, response.ErrorMessage));
			}

			return response;
		}
		catch (System.Exception o_Ex)
		{
			CxLogger.LogError(o_Ex);
			throw;
		}
	}

    /// <summary>
    /// Reads the stored predefined commands for the session.
    /// </summary>
    public CxWSResponsePredefinedCommands GetPredefinedCommands(string i_SessionID)
    {
        try
        {
            CxWSResponsePredefinedCommands response;
            response = m_CxWebService.GetPredefinedCommands(i_SessionID);

            if (reconnectIsNeeded(response))
            {
                reconnect(out i_SessionID);
                response = m_CxWebService.GetPredefinedCommands(i_SessionID);

            }
            if (!response.IsSuccesfull)
            {
                CxLogger.LogError(String.Format("Error in webmethod {0}. Error message :{1}", new System.Diagnostics.StackTrace().GetFrame(0).GetMethod().Name, response.ErrorMessage));
            }

            return response;
        }
        catch (System.Exception o_Ex)
        {
            CxLogger.LogError(o_Ex);
            throw;
        }
    }

    /// <summary>
    /// Saves an array of predefined commands. The array reference is passed again on retry.
    /// </summary>
    public CxWSBasicRepsonse SavePredefinedCommands(string i_SessionID, CxPredefinedCommand[] commands)
    {
        try
        {
            CxWSBasicRepsonse response;
            response = m_CxWebService.SavePredefinedCommands(i_SessionID, commands);

            if (reconnectIsNeeded(response))
            {
                reconnect(out i_SessionID);
                response = m_CxWebService.SavePredefinedCommands(i_SessionID, commands);

            }
            if (!response.IsSuccesfull)
            {
                CxLogger.LogError(String.Format("Error in webmethod {0}. Error message :{1}", new System.Diagnostics.StackTrace().GetFrame(0).GetMethod().Name, response.ErrorMessage));
            }

            return response;
        }
        catch (System.Exception o_Ex)
        {
            CxLogger.LogError(o_Ex);
            throw;
        }
    }


    /// <summary>
    /// Lists executables as a name-list reply.
    /// </summary>
    public CxWSResponseNameList GetExecutableList(string i_SessionID)
    {
        try
        {
            CxWSResponseNameList response;
            response = m_CxWebService.GetExecutableList(i_SessionID);

            if (reconnectIsNeeded(response))
            {
                reconnect(out i_SessionID);
                response = m_CxWebService.GetExecutableList(i_SessionID);

            }
            if (!response.IsSuccesfull)
            {
                CxLogger.LogError(String.Format("Error in webmethod {0}. Error message :{1}", new System.Diagnostics.StackTrace().GetFrame(0).GetMethod().Name, response.ErrorMessage));
            }

            return response;
        }
        catch (System.Exception o_Ex)
        {
            CxLogger.LogError(o_Ex);
            throw;
        }
    }


    /// <summary>
    /// Updates one CxPermission for the company i_CompanyID.
    /// </summary>
    public CxWSBasicRepsonse UpdatePermission(string i_SessionID, CxPermission permission, string i_CompanyID)
    {
        try
        {
            CxWSBasicRepsonse response;
            response = m_CxWebService.UpdatePermission(i_SessionID, permission, i_CompanyID);

            if (reconnectIsNeeded(response))
            {
                reconnect(out i_SessionID);
                response = m_CxWebService.UpdatePermission(i_SessionID, permission, i_CompanyID);

            }
            if (!response.IsSuccesfull)
            {
                CxLogger.LogError(String.Format("Error in webmethod {0}. Error message :{1}", new System.Diagnostics.StackTrace().GetFrame(0).GetMethod().Name, response.ErrorMessage));
            }

            return response;
        }
        catch (System.Exception o_Ex)
        {
            CxLogger.LogError(o_Ex);
            throw;
        }
    }

    /// <summary>
    /// Reads the list of result states for the session.
    /// </summary>
    public CxWSResponseResultStateList GetResultStateList(string i_SessionID)
    {
        try
        {
            CxWSResponseResultStateList response;
            response = m_CxWebService.GetResultStateList(i_SessionID);

            if (reconnectIsNeeded(response))
            {
                reconnect(out i_SessionID);
                response = m_CxWebService.GetResultStateList(i_SessionID);

            }
            if (!response.IsSuccesfull)
            {
                CxLogger.LogError(String.Format("Error in webmethod {0}. Error message :{1}", new System.Diagnostics.StackTrace().GetFrame(0).GetMethod().Name, response.ErrorMessage));
            }

            return response;
        }
        catch (System.Exception o_Ex)
        {
            CxLogger.LogError(o_Ex);
            throw;
        }
    }

    /// <summary>
    /// Fetches pivot data for the requested view type. The view value is passed through unchanged.
    /// </summary>
    public CxWSResponsePivotTable GetPivotData(string i_SessionID, PivotViewClientType i_View)
    {
        try
        {
            CxWSResponsePivotTable response;
            response = m_CxWebService.GetPivotData(i_SessionID, i_View);

            if (reconnectIsNeeded(response))
            {
                reconnect(out i_SessionID);
                response = m_CxWebService.GetPivotData(i_SessionID, i_View);

            }
            if (!response.IsSuccesfull)
            {
                CxLogger.LogError(String.Format("Error in webmethod {0}. Error message :{1}", new System.Diagnostics.StackTrace().GetFrame(0).GetMethod().Name, response.ErrorMessage));
            }

            return response;
        }
        catch (System.Exception o_Ex)
        {
            CxLogger.LogError(o_Ex);
            throw;
        }
    }

    /// <summary>
    /// Lists the saved pivot layouts for the session.
    /// </summary>
    public CxWSResponsePivotLayouts GetPivotLayouts(string i_SessionID)
    {
        try
        {
            CxWSResponsePivotLayouts response;
            response = m_CxWebService.GetPivotLayouts(i_SessionID);

            if (reconnectIsNeeded(response))
            {
                reconnect(out i_SessionID);
                response = m_CxWebService.GetPivotLayouts(i_SessionID);

            }
            if (!response.IsSuccesfull)
            {
                CxLogger.LogError(String.Format("Error in webmethod {0}. Error message :{1}", new System.Diagnostics.StackTrace().GetFrame(0).GetMethod().Name, response.ErrorMessage));
            }

            return response;
        }
        catch (System.Exception o_Ex)
        {
            CxLogger.LogError(o_Ex);
            throw;
        }
    }

    /// <summary>
    /// Saves one pivot layout object and returns only a basic reply.
    /// </summary>
    public CxWSBasicRepsonse SavePivotLayout(string i_SessionID, CxPivotLayout layout)
    {
        try
        {
            CxWSBasicRepsonse response;
            response = m_CxWebService.SavePivotLayout(i_SessionID, layout);

            if (reconnectIsNeeded(response))
            {
                reconnect(out i_SessionID);
                response = m_CxWebService.SavePivotLayout(i_SessionID, layout);

            }
            if (!response.IsSuccesfull)
            {
                CxLogger.LogError(String.Format("Error in webmethod {0}. Error message :{1}", new System.Diagnostics.StackTrace().GetFrame(0).GetMethod().Name, response.ErrorMessage));
            }

            return response;
        }
        catch (System.Exception o_Ex)
        {
            CxLogger.LogError(o_Ex);
            throw;
        }
    }


    /// <summary>
    /// Deletes a pivot layout by its long id.
    /// </summary>
    public CxWSBasicRepsonse DeletePivotLayout(string i_SessionID, long i_LayoutID)
    {
        try
        {
            CxWSBasicRepsonse response;
            response = m_CxWebService.DeletePivotLayout(i_SessionID, i_LayoutID);

            if (reconnectIsNeeded(response))
            {
                reconnect(out i_SessionID);
                response = m_CxWebService.DeletePivotLayout(i_SessionID, i_LayoutID);

            }
            if (!response.IsSuccesfull)
            {
                CxLogger.LogError(String.Format("Error in webmethod {0}. Error message :{1}", new System.Diagnostics.StackTrace().GetFrame(0).GetMethod().Name, response.ErrorMessage));
            }

            return response;
        }
        catch (System.Exception o_Ex)
        {
            CxLogger.LogError(o_Ex);
            throw;
        }
    }

    /// <summary>
    /// Registers a pending SaaS user without a session, so no reconnect is tried. A failed reply is
    /// logged and returned.
    /// </summary>
    public CxWSBasicRepsonse RegisterSaasPendingUser(SaasPendingUser i_SaasPendingUser, string i_ActivationUrl)
    {
        try
        {
            CxWSBasicRepsonse response = m_CxWebService.RegisterSaasPendingUser(i_SaasPendingUser, i_ActivationUrl);

            if (!response.IsSuccesfull)
            {
                CxLogger.LogError(String.Format("Error in webmethod {0}. Error message :{1}", new System.Diagnostics.StackTrace().GetFrame(0).GetMethod().Name, response.ErrorMessage));
            }

            return response;
        }
        catch (Exception o_Ex)
        {
            CxLogger.LogError(o_Ex);
            throw;
        }
    }

    /// <summary>
    /// Activates a SaaS user from a token string and returns login data. This sessionless call has
    /// no reconnect branch, the same as Login.
    /// </summary>
    public CxWSResponseLoginData ActivateSaasUser(string i_Token)
    {
        try
        {
            CxWSResponseLoginData response;
            response = m_CxWebService.ActivateSaasUser(i_Token);

            if (!response.IsSuccesfull)
            {
                CxLogger.LogError(String.Format("Error in webmethod {0}. Error message :{1}", new System.Diagnostics.StackTrace().GetFrame(0).GetMethod().Name, response.ErrorMessage));
            }

            return response;
        }
        catch (System.Exception o_Ex)
        {
            CxLogger.LogError(o_Ex);
            throw;
        }
    }

    /// <summary>
    /// Lists engine servers. The session parameter is named sessionID here but follows the same
    /// reassignment by reconnect.
    /// </summary>
    public CxWSResponseEngineServers GetEngineServers(string sessionID)
    {
        try
        {
            CxWSResponseEngineServers response;
            response = m_CxWebService.GetEngineServers(sessionID);

            if (reconnectIsNeeded(response))
            {
                reconnect(out sessionID);
                response = m_CxWebService.GetEngineServers(sessionID);

            }
            if (!response.IsSuccesfull)
            {
                CxLogger.LogError(String.Format("Error in webmethod {0}. Error message :{1}", new System.Diagnostics.StackTrace().GetFrame(0).GetMethod().Name, response.ErrorMessage));
            }

            return response;
        }
        catch (System.Exception o_Ex)
        {
            CxLogger.LogError(o_Ex);
            throw;
        }
    }

    /// <summary>
    /// Updates an engine server from a CxEngineServer object. The same object is sent again after a
    /// re-login.
    /// </summary>
    public CxWSBasicRepsonse UpdateEngineServer(string sessionID, CxEngineServer engine)
    {
        try
        {
            CxWSBasicRepsonse response;
            response = m_CxWebService.UpdateEngineServer(sessionID, engine);

            if (reconnectIsNeeded(response))
            {
                reconnect(out sessionID);
                response = m_CxWebService.UpdateEngineServer(sessionID, engine);

            }
            if (!response.IsSuccesfull)
            {
                CxLogger.LogError(String.Format("Error in webmethod {0}. Error message :{1}", new System.Diagnostics.StackTrace().GetFrame(0).GetMethod().Name, response.ErrorMessage));
            }

            return response;
        }
        catch (System.Exception o_Ex)
        {
            CxLogger.LogError(o_Ex);
            throw;
        }
    }

    /// <summary>
    /// Creates an engine server and returns a reply typed for the new server's id, unlike
    /// UpdateEngineServer, which returns a basic reply.
    /// </summary>
    public CxWSResponseEngineServerId CreateEngineServer(string sessionID, CxEngineServer engine)
    {
        try
        {
            CxWSResponseEngineServerId response;
            response = m_CxWebService.CreateEngineServer(sessionID, engine);

            if (reconnectIsNeeded(response))
            {
                reconnect(out sessionID);
                response = m_CxWebService.CreateEngineServer(sessionID, engine);

            }
            if (!response.IsSuccesfull)
            {
                CxLogger.LogError(String.Format("Error in webmethod {0}. Error message :{1}", new System.Diagnostics.StackTrace().GetFrame(0).GetMethod().Name, response.ErrorMessage));
            }

            return response;
        }
        catch (System.Exception o_Ex)
        {
            CxLogger.LogError(o_Ex);
            throw;
        }
    }

    /// <summary>
    /// Deletes an engine server by its long id.
    /// </summary>
    public CxWSBasicRepsonse DeleteEngineServer(string sessionID, long id)
    {
        try
        {
            CxWSBasicRepsonse response;
            response = m_CxWebService.DeleteEngineServer(sessionID, id);

            if (reconnectIsNeeded(response))
            {
                reconnect(out sessionID);
                response = m_CxWebService.DeleteEngineServer(sessionID, id);

            }

            if (!response.IsSuccesfull)
            {
                CxLogger.LogError(String.Format("Error in webmethod {0}. Error message :{1}", new System.Diagnostics.StackTrace().GetFrame(0).GetMethod().Name, response.ErrorMessage));
            }

            return response;
        }
        catch (System.Exception o_Ex)
        {
            CxLogger.LogError(o_Ex);
            throw;
        }
    }


    /// <summary>
    /// Reads the server's language list for the session.
    /// </summary>
    public CxWSResponseSystemLanguages GetServerLanguageList(string i_SessionID)
    {
        try
        {
            CxWSResponseSystemLanguages response;
            response = m_CxWebService.GetServerLanguageList(i_SessionID);

            if (reconnectIsNeeded(response))
            {
                reconnect(out i_SessionID);
                response = m_CxWebService.GetServerLanguageList(i_SessionID);

            }
            if (!response.IsSuccesfull)
            {
                CxLogger.LogError(String.Format("Error in webmethod {0}. Error message :{1}", new System.Diagnostics.StackTrace().GetFrame(0).GetMethod().Name, response.ErrorMessage));
            }

            return response;
        }
        catch (System.Exception o_Ex)
        {
            CxLogger.LogError(o_Ex);
            throw;
        }
    }

    #endregion

    #region Private Methods

    /// <summary>
    /// Check if a webmethod response indicates that the user session is invalid
    /// </summary>
    /// <param name="i_Response">Webmethod response object</param>
    /// <returns></returns>
    private Boolean reconnectIsNeeded(CxWSBasicRepsonse i_Response)
    {
        // True only when all three hold: the reply is unsuccessful, its message is not null or
        // empty, and the message equals the marker ignoring case. A failed reply with any other
        // message gives false and goes to ordinary logging. The empty check keeps Equals from
        // running on a null message; a null reply itself throws here and is logged by the caller's
        // catch.
        Boolean o_Response = (!i_Response.IsSuccesfull &&
            !String.IsNullOrEmpty(i_Response.ErrorMessage) &&
            i_Response.ErrorMessage.Equals(m_ReconnectErrorMessage, StringComparison.OrdinalIgnoreCase));

        if (o_Response)
        {
            // Frame 1 is the caller of this helper, so the log shows which wrapper saw the marker,
            // for example GetPresetList; frame 0 would always name reconnectIsNeeded itself.
            CxLogger.LogError(String.Format("Reconnect message received. {0}", (new System.Diagnostics.StackTrace()).GetFrame(1).GetMethod().Name));
        }

        return o_Response;
    }

    /// <summary>
    /// Silently log in again with the credentials of the current portal user
    /// </summary>
    /// <param name="i_Session"></param>
    private void reconnect(out String i_Session)
    {
        // Filled only from a CxPortalPage handler; this method has no other source of credentials.
        Credentials appCredentials = new Credentials();

        // Any handler that is not a CxPortalPage, including null, goes to the else branch. With no
        // HttpContext at all, reading Current.Handler throws NullReferenceException before either
        // branch runs.
        if (System.Web.HttpContext.Current.Handler != null && System.Web.HttpContext.Current.Handler is CxPortalPage)
        {
            // User name and password come from the page's PortalUser, so the re-login replays
            // whatever the page holds at this moment. If that password no longer matches on the
            // server, the silent login fails.
            appCredentials.Pass = (System.Web.HttpContext.Current.Handler as CxPortalPage).PortalUser.Password;
            appCredentials.User = (System.Web.HttpContext.Current.Handler as CxPortalPage).PortalUser.Username;
        }
        else
        {
            // Thrown before any service call, so without a portal page an expired session surfaces
            // as this exception, which the calling wrapper's catch logs and rethrows.
            throw new System.Exception("No valid handler for reconnect");
        }
        CxPortalPage o_CxPortalPage = System.Web.HttpContext.Current.Handler as CxPortalPage;
        // Uses the page culture's LCID, the same locale rule Login applies to the same request.
        int lcid = o_CxPortalPage == null ? 1033 : o_CxPortalPage.PageCulture.LCID;

        // Goes straight to the proxy and not through this class's Login, so a failed silent login
        // is logged below rather than by Login. The reply is read only through IsSuccesfull,
        // SessionId and ErrorMessage.
        CxWSResponseSessionID silentReconnectResponse = m_CxWebService.Login(appCredentials, lcid);

        // On success the new id goes to the page's ApplicationSessionID and to the out parameter.
        // The page copy is the one that outlives the calling wrapper, because wrappers get the
        // session id by value.
        if (silentReconnectResponse.IsSuccesfull)
        {
            (System.Web.HttpContext.Current.Handler as CxPortalPage).ApplicationSessionID = silentReconnectResponse.SessionId;
            i_Session = silentReconnectResponse.SessionId;
            return;
        }

        CxLogger.LogError(String.Format("Silent reconnect failed. {0}", silentReconnectResponse.ErrorMessage));
        // Logged here and again by the calling wrapper's catch after the rethrow, so one failed
        // silent login writes two error entries and the original request is not repeated.
        throw new System.Exception(String.Format("Silent reconnect failed. {0}", silentReconnectResponse.ErrorMessage));
    }

    #endregion

    #region IDisposable Members

    /// <summary>
    /// Releases the shared proxy, the only disposable the gate owns; wrapping a gate in a using
    /// block ties the proxy's lifetime to that block.
    /// </summary>
    public void Dispose()
    {
        m_CxWebService.Dispose();
    }

    /// <summary>
    /// Returns a plain list instead of the reply, so the caller cannot see the error text. An
    /// unsuccessful reply gives an empty list after logging.
    /// </summary>
    public List<CxWSQueryGroup> GetQueryCollection(string i_SessionID)
    {
        try
        {
            // Starts empty, so the failure branch returns an empty list rather than null.
            List<CxWSQueryGroup> o_Result = new List<CxWSQueryGroup>();

            CxQueryCollectionResponse response = m_CxWebService.GetQueryCollection(i_SessionID);
            if (reconnectIsNeeded(response))
            {
                reconnect(out i_SessionID);
                response = m_CxWebService.GetQueryCollection(i_SessionID);
            }

            if (!response.IsSuccesfull)
            {
                CxLogger.LogError(String.Format("Error in webmethod {0}. Error message :{1}", new System.Diagnostics.StackTrace().GetFrame(0).GetMethod().Name, response.ErrorMessage));
            }
            else
            {
                // ToList copies the query groups into a new list. If QueryGroups is null, ToList
                // throws ArgumentNullException, which the catch logs and rethrows.
                o_Result = response.QueryGroups.ToList<CxWSQueryGroup>();
            }

            return o_Result;
        }
        catch (System.Exception o_Ex)
        {
            CxLogger.LogError(o_Ex);
            throw;
        }
    }

    #region Preset Queries

    /// <summary>
    /// Exports the queries listed in i_QueryIDs. The reply variable is named o_Result, but the
    /// recovery and logging steps are the same as elsewhere.
    /// </summary>
    public CxWSResponseQueries ExportQueries(string i_ApplicationSessionID, long[] i_QueryIDs)
    {
        try
        {
            CxWSResponseQueries o_Result = m_CxWebService.ExportQueries(i_ApplicationSessionID, i_QueryIDs);
            if (reconnectIsNeeded(o_Result))
            {
                reconnect(out i_ApplicationSessionID);
                o_Result = m_CxWebService.ExportQueries(i_ApplicationSessionID, i_QueryIDs);
            }

            if (!o_Result.IsSuccesfull)
            {
                CxLogger.LogError(String.Format("Error in webmethod {0}. Error message :{1}", new System.Diagnostics.StackTrace().GetFrame(0).GetMethod().Name, o_Result.ErrorMessage));
            }

            return o_Result;
        }
        catch (System.Exception o_Ex)
        {
            CxLogger.LogError(o_Ex);
            throw;
        }
    }


    /// <summary>
    /// Uploads file bytes for a query import. On session loss the whole byte array is sent again
    /// with the retry.
    /// </summary>
    public CxWSBasicRepsonse ImportQueries(string i_ApplicationSessionID, byte[] i_FileData)
    {
        try
        {
            CxWSBasicRepsonse o_Result = m_CxWebService.ImportQueries(i_ApplicationSessionID, i_FileData);
            if (reconnectIsNeeded(o_Result))
            {
                reconnect(out i_ApplicationSessionID);
                o_Result = m_CxWebService.ImportQueries(i_ApplicationSessionID, i_FileData);
            }

            if (!o_Result.IsSuccesfull)
            {
                CxLogger.LogError(String.Format("Error in webmethod {0}. Error message :{1}", new System.Diagnostics.StackTrace().GetFrame(0).GetMethod().Name, o_Result.ErrorMessage));
            }

            return o_Result;
        }
        catch (System.Exception o_Ex)
        {
            CxLogger.LogError(o_Ex);
            throw;
        }
    }


    /// <summary>
    /// Sends file bytes like ImportQueries but returns a transported-queries reply instead of a
    /// basic one.
    /// </summary>
    public CxWSResponseTransportedQueries GetExistingQueries(string i_ApplicationSessionID, byte[] i_FileData)
    {
        try
        {
            CxWSResponseTransportedQueries response = m_CxWebService.GetExistingQueries(i_ApplicationSessionID, i_FileData);
            if (reconnectIsNeeded(response))
            {
                reconnect(out i_ApplicationSessionID);
                response = m_CxWebService.GetExistingQueries(i_ApplicationSessionID, i_FileData);
            }

            if (!response.IsSuccesfull)
            {
                CxLogger.LogError(String.Format("Error in webmethod {0}. Error message :{1}", new System.Diagnostics.StackTrace().GetFrame(0).GetMethod().Name, response.ErrorMessage));
            }

            return response;
        }
        catch (System.Exception o_Ex)
        {
            CxLogger.LogError(o_Ex);
            throw;
        }

    }

    #endregion

    #region Presets

    /// <summary>
    /// Exports one preset by id as a preset reply.
    /// </summary>
    public CxWSResponsePreset ExportPreset(string i_ApplicationSessionID, long i_PresetID)
    {
        try
        {
            CxWSResponsePreset response = m_CxWebService.ExportPreset(i_ApplicationSessionID, i_PresetID);
            if (reconnectIsNeeded(response))
            {
                reconnect(out i_ApplicationSessionID);
                response = m_CxWebService.ExportPreset(i_ApplicationSessionID, i_PresetID);
            }

            if (!response.IsSuccesfull)
            {
                CxLogger.LogError(String.Format("Error in webmethod {0}. Error message :{1}", new System.Diagnostics.StackTrace().GetFrame(0).GetMethod().Name, response.ErrorMessage));
            }

            return response;
        }
        catch (System.Exception o_Ex)
        {
            CxLogger.LogError(o_Ex);
            throw;
        }
    }


    /// <summary>
    /// Sends preset file bytes and returns a transported-queries reply, the preset counterpart of
    /// GetExistingQueries.
    /// </summary>
    public CxWSResponseTransportedQueries GetExistingPresetQueries(string i_ApplicationSessionID, byte[] i_FileData)
    {
        try
        {
            CxWSResponseTransportedQueries response = m_CxWebService.GetExistingPresetQueries(i_ApplicationSessionID, i_FileData);
            if (reconnectIsNeeded(response))
            {
                reconnect(out i_ApplicationSessionID);
                response = m_CxWebService.GetExistingPresetQueries(i_ApplicationSessionID, i_FileData);
            }

            if (!response.IsSuccesfull)
            {
                CxLogger.LogError(String.Format("Error in webmethod {0}. Error message :{1}", new System.Diagnostics.StackTrace().GetFrame(0).GetMethod().Name, response.ErrorMessage));
            }

            return response;
        }
        catch (System.Exception o_Ex)
        {
            CxLogger.LogError(o_Ex);
            throw;
        }

    }


    /// <summary>
    /// Uploads preset file bytes for import. The whole array is sent again if the session has to be
    /// renewed.
    /// </summary>
    public CxWSBasicRepsonse ImportPreset(string i_ApplicationSessionID, byte[] i_FileData)
    {
        try
        {
            CxWSBasicRepsonse response = m_CxWebService.ImportPreset(i_ApplicationSessionID, i_FileData);
            if (reconnectIsNeeded(response))
            {
                reconnect(out i_ApplicationSessionID);
                response = m_CxWebService.ImportPreset(i_ApplicationSessionID, i_FileData);
            }

            if (!response.IsSuccesfull)
            {
                CxLogger.LogError(String.Format("Error in webmethod {0}. Error message :{1}", new System.Diagnostics.StackTrace().GetFrame(0).GetMethod().Name, response.ErrorMessage));
            }

            return response;
        }
        catch (System.Exception o_Ex)
        {
            CxLogger.LogError(o_Ex);
            throw;
        }
    }

    #endregion


    #endregion
}
