/*
 * Serves portal data through ASP.NET state. A singleton cache manager fetches result states,
 * presets, server languages and domain names from a CxDataGate and keeps them in the application
 * cache, keyed per session (result states also per UI culture) or under one global key. InitCache
 * fills the global domain and language entries on background threads. ClearPresetCache deletes a
 * temp file that every cached preset list depends on. The other classes turn backend responses and
 * generic lists into DataTables and keep scan entries and user messages in session state.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Data;
using System.Web;
using System.Threading;
using System.Web.Caching;
using System.Collections;
using System.ComponentModel;

using PriroRia;


/// <summary>
/// This class is in charge of caching
/// data. Should be fed with cachable data (e.g.
/// relatively non changing)
/// </summary>
public class CxPortalCacheManager
{
    #region Members

    /// <summary>
    /// Path of the temp file that cached preset lists depend on. It stays empty until the first
    /// GetPresetList cache miss sets it, so a ClearPresetCache call before then finds no file to
    /// delete.
    /// </summary>
    private string m_PresetCacheFile = string.Empty;
    private CxDataGate m_DataGate    = new CxDataGate();

    /// <summary>
    /// Each of GetResultStateList, GetAvailableDomains and GetServerLanguageList takes its own lock
    /// object, so a fetch of one list does not wait on a fetch of another.
    /// </summary>
    private readonly object m_StatesLock    = new object();
    private readonly object m_DomainsLock   = new object();
    private readonly object m_LanguagesLock = new object();

    const string k_QueriesListCacheKey  = "k_QueriesListCacheKey";
    /// <summary>
    /// The preset key gets the session ID appended, so each session has its own entry. The language
    /// and domain keys are used as they are, so one entry serves all sessions.
    /// </summary>
    const string k_PreSetListCacheKey   = "k_PreSetListCacheKey";
    const string k_LanguageListCacheKey = "k_LanguageListCacheKey";

    const string k_DomainsCacheKey      = "k_DomainsCacheKey";

    #endregion

    #region Singleton
    /// <summary>
    /// Singleton
    /// </summary>
    private CxPortalCacheManager()
    {
    }

    /// <summary>
    /// The static constructor runs once per application domain, so every caller of Default shares
    /// this one instance, its data gate and its preset file path.
    /// </summary>
    private static readonly CxPortalCacheManager m_Instance;

    static CxPortalCacheManager()
    {
        m_Instance = new CxPortalCacheManager();
    }

    public static CxPortalCacheManager Default
    {
        get 
        {
            return m_Instance;
        }
    }

    /// <summary>
    /// Returns null when there is no HttpContext (as on the threads InitCache starts), no session,
    /// or no "cxSessionId" entry. That null is passed to the data gate, and String.Format and
    /// string concatenation turn it into an empty part of cache keys.
    /// </summary>
    private string m_ApplicationSessionID
    {
        get 
        {
            if (HttpContext.Current != null && HttpContext.Current.Session != null &&
                HttpContext.Current.Session["cxSessionId"] != null)
            {
                return HttpContext.Current.Session["cxSessionId"].ToString();
            }
            return null;
        }
    }

    #endregion

    #region BusinessPropertyParameters

    /// <summary>
    /// Returns a list of result states.
    /// As a fail safe, an empty list is returned.
    /// </summary>
    public List<ResultState> GetResultStateList()
    {
        List<ResultState> states = new List<ResultState>();

        if (HttpContext.Current == null || HttpContext.Current.Cache == null)
            return states;

        // A cache hit returns the cached list itself, so changes a caller makes to it are seen by
        // later callers in the same session and culture. A hit does not take the lock.
        if (HttpContext.Current.Cache[this.m_ResultStateCacheKey] != null)
        {
            states = HttpContext.Current.Cache[this.m_ResultStateCacheKey] as List<ResultState>;
            return states;
        }

        // Misses are fetched under m_StatesLock, so concurrent misses reach the data gate one at a
        // time.
        lock (this.m_StatesLock)
        {            
            CxWSResponseResultStateList response = this.m_DataGate.GetResultStateList(this.m_ApplicationSessionID);
            // A failed or empty response is not cached, so the next call asks the backend again,
            // and this call returns the empty list created above.
            if (response.IsSuccesfull && response.ResultStateList != null && response.ResultStateList.Length > 0)
            {
                // Cache.Add leaves an existing entry under the same key in place. The entry
                // expires at the absolute time from the portal settings.
                HttpContext.Current.Cache.Add(this.m_ResultStateCacheKey,
                                              response.ResultStateList.Select(item => item).ToList(),
                                              null,
                                              CxPortalSettings.Default.DefaultCacheExpiration,
                                              Cache.NoSlidingExpiration,
                                              CacheItemPriority.Normal,
                                              null);
                // A second ToList builds a separate copy, so the list returned on a miss is not
                // the instance held in the cache.
                states = response.ResultStateList.Select(item => item).ToList();
            }
            else
            {
                CxLogger.LogCriticalError("CxPortalCacheManager.GetResultStateList - no result states found");
            }
        }

        return states;
    }

    /// <summary>
    /// Gets list of all presets existing in the
    /// server.
    /// </summary>
    public List<CxWSQueryGroup> GetAllQueries()
    {
        // Not cached: every call goes to the data gate with the current session ID.
        return m_DataGate.GetQueryCollection(this.m_ApplicationSessionID);
    }

    #endregion

    /// <summary>
    /// Deleting the file triggers the CacheDependency of every preset entry created against it, in
    /// all sessions, not just the current one. Any exception is logged and not rethrown.
    /// </summary>
    public void ClearPresetCache()
    {
        try
        {
            if (File.Exists(m_PresetCacheFile))
            {
                File.Delete(m_PresetCacheFile);
            }
            // The file's change reaches the cache later, on the watcher's thread: this session's list is dropped at once,
            // so the request that changed the presets lists them as they now are.
            if (HttpContext.Current != null && HttpContext.Current.Cache != null)
            {
                HttpContext.Current.Cache.Remove(k_PreSetListCacheKey + m_ApplicationSessionID);
            }
        }
        catch (Exception e)
        {
            CxLogger.LogError(e);
        }
    }

    public CxWSResponsePresetList GetPresetList()
    {
        // With session "abc" the key is "k_PreSetListCacheKeyabc". Without a session it is the
        // bare constant, so all such callers share one entry.
        string _lstCacheKey = string.Format(@"{0}{1}",k_PreSetListCacheKey, this.m_ApplicationSessionID);
            CxWSResponsePresetList list = null;

            try
            {
                if (HttpContext.Current != null && 
                    HttpContext.Current.Cache != null)
                {
                    if (HttpContext.Current.Cache[_lstCacheKey] == null)
                    {
                            list = m_DataGate.GetPresetList(this.m_ApplicationSessionID);

                            // One file in the temp directory is shared by all sessions. It is
                            // created empty if missing, so the dependency below watches a file
                            // that ClearPresetCache can delete.
                            m_PresetCacheFile = Path.Combine(Path.GetTempPath(), "presetcache.tmp");
                            if (File.Exists(m_PresetCacheFile) == false)
                            {
                                File.CreateText(m_PresetCacheFile).Dispose();
                            }

                            // Only a successful response is cached. A failed one is fetched again
                            // on the next call.
                            if (list.IsSuccesfull == true)
                            {
                                HttpContext.Current.Cache.Add(_lstCacheKey, list,
                                                                new CacheDependency(m_PresetCacheFile),
                                                                CxPortalSettings.Default.DefaultCacheExpiration,
                                                                Cache.NoSlidingExpiration,
                                                                CacheItemPriority.Default,
                                                                null);
                            }
                    }
                    // The result is read back from the cache instead of using the fetched list.
                    // When the fetch failed, nothing was added, so the caller gets null. When
                    // another request stored the key first, that entry is returned. An exception
                    // also leaves null.
                    list = HttpContext.Current.Cache[_lstCacheKey] as CxWSResponsePresetList;
                }
            }
            catch (Exception e)
            {
                CxLogger.LogError(e);
            }
            return list;
    }
    /// <summary>
    /// This method returns the system languages to
    /// build the UI
    /// </summary>
    public SystemLanguage[] GetServerLanguageList()
    {
        SystemLanguage[] list = null;

        try
        {
            // The check, the fetch and the final read all happen under one lock. Only one thread
            // fetches, and the threads waiting on the lock find the entry once it is added.
            lock (this.m_LanguagesLock)
            {
                //Check if Resource exist - will get it from the server
                if (HttpRuntime.Cache[k_LanguageListCacheKey] == null)
                {
                    // When InitCache runs this on its own thread, HttpContext.Current is not set
                    // there, so the session ID passed is null.
                    CxWSResponseSystemLanguages _resp = m_DataGate.GetServerLanguageList(this.m_ApplicationSessionID);

                    if (_resp.IsSuccesfull && _resp.list != null && _resp.list.Length > 0)
                    {
                        // HttpRuntime.Cache works without a request, which lets InitCache's thread
                        // fill it. The entry is global, so every session gets the list that
                        // whichever session fetched first received.
                        HttpRuntime.Cache.Add(k_LanguageListCacheKey, _resp.list, null,
                                             CxPortalSettings.Default.DefaultCacheExpiration,
                                             Cache.NoSlidingExpiration,
                                             CacheItemPriority.Default,
                                             null);
                    }
                    else
                    {
                        CxLogger.LogCriticalError("CxPortalCacheManager.GetServerLanguageList - no Language found");
                    }
                }
                // Null when the fetch failed and nothing was cached.
                list = HttpRuntime.Cache[k_LanguageListCacheKey] as SystemLanguage[];
            }
        }
        catch (Exception _ex)
        {
            CxLogger.LogError(_ex);
        }

        return list;
    }

    /// <summary>
    /// This method clear the language cache object
    /// </summary>
    public void ClearServerLanguageListCache()
    {
        // HttpContext.Cache and HttpRuntime.Cache are the same application cache, so this removes
        // the entry GetServerLanguageList reads. A current HttpContext is needed here.
        HttpContext.Current.Cache.Remove(k_LanguageListCacheKey);
    }

    /// <summary>
    /// Gets the available LDAP Domains
    /// </summary>
    public List<string> GetAvailableDomains()
    {
        // On a miss the list built here is both cached and returned, so the first caller and the
        // cache share one instance. A failed or empty response leaves it empty and uncached.
        List<string> _avaDomainList = new List<string>();

        try
        {
            lock (this.m_DomainsLock)
            {
                if (HttpRuntime.Cache[k_DomainsCacheKey] == null)
                {
                    // Called with an empty session ID rather than the current one, so it does not
                    // depend on a session existing.
                    CxWSResponseNameList _domainsResp = m_DataGate.GetAvailbleDomainNames(string.Empty);

                    if (_domainsResp.IsSuccesfull && _domainsResp.NameList != null &&
                        _domainsResp.NameList.Length > 0)
                    {
                        foreach (string _domain in _domainsResp.NameList)
                        {
                            _avaDomainList.Add(_domain);
                        }
                        HttpRuntime.Cache.Add(k_DomainsCacheKey, _avaDomainList, null,
                                                                  CxPortalSettings.Default.DefaultCacheExpiration,
                                                                  Cache.NoSlidingExpiration,
                                                                  CacheItemPriority.Normal,
                                                                  null);
                    }
                }
                else
                {
                    _avaDomainList = HttpRuntime.Cache[k_DomainsCacheKey] as List<string>;
                }
            }
        }
        catch (Exception _ex)
        {
            // Only the exception message is logged, and the list built so far is returned.
            CxLogger.LogError(String.Format("CxPortalCacheManager.GetAvailableDomains {0}", _ex.Message));
        }

        return _avaDomainList;
    }

    /// <summary>
    /// Both threads are started and not joined, so InitCache returns at once. Exceptions inside the
    /// two methods are caught there, so the rethrow here only covers failures to create or start a
    /// thread.
    /// </summary>
    public void InitCache()
    {
        try
        {
            //Spawn a thread to get the available Domains
            ThreadStart _threadStartDomains = () => GetAvailableDomains();
            Thread _threadDomains = new Thread(_threadStartDomains);
            _threadDomains.Start();

            //Spawn a thread to load the different languages
            ThreadStart _threadStartLang = () => GetServerLanguageList();
            Thread _threadLang = new Thread(_threadStartLang);
            _threadLang.Start();			
        }
        catch (Exception ex)
        {
           CxLogger.LogError(ex);
           throw;
        }
    }

    private string m_ResultStateCacheKey
    {
        get
        {
            // Built from the type's full name, the session ID and the current culture's LCID, for
            // example "..._abc_1033". Switching culture or session therefore misses the cache and
            // fetches a separate list.
            return String.Format("{0}_{1}_{2}", typeof(ResultState), this.m_ApplicationSessionID, CxPortalResourceManager.Instance.CurrentCulture.LCID);
        }
    }
}

#region class CxCompaniesScreenDataHelper

/// <summary>
/// This class is used to mange the data retreived for "Company Selection" UI page
/// </summary>
public class CxCompaniesScreenDataHelper : CxBaseDataHelper
{
    /// <summary>
    /// These tables and the base table live as long as the helper instance. GetCompanyUsers and
    /// GetCompanyTeams fill a new copy of their table on each call; GetAllCompanies appends rows.
    /// </summary>
    private DataTable m_CompanyUsers = new DataTable();
    private DataTable m_CompanyTeams = new DataTable();

    /// <summary>
    /// The methods below write columns through literal strings that match these constants. Renaming
    /// a constant does not rename the column built in buildDataTable.
    /// </summary>
    public static class CompaniesTableSchema
    {
        public const string ServiceProviderColumn     = "ServiceProvider";
        public const string CompanyNameColumn         = "CompanyName";
        public const string CompanyIDColumn            = "CompanyID";
        public const string CurrentReviewersColumn    = "CurrentReviewers";
        public const string CurrentScannersColumn     = "CurrentScanners";
        public const string CurrentCompanyManagersColumn = "CurrentManagers";
        public const string MaxReviewersColumn            = "MaxReviewers";
        public const string MaxScannersColumn            = "MaxScanners";
        public const string MaxCompanyManagersColumn    = "MaxManagers";
        public const string ReviewersColumn            = "Reviewers";
        public const string ScannersColumn            = "Scanners";
        public const string CompanyManagersColumn        = "Managers";
        public const string AvailReviewersColumn    = "AvailReviewers";
        public const string AvailScannersColumn        = "AvailScanners";
        public const string AvailCompanyManagersColumn    = "AvailManagers";
    }

	public static class CompanyTeamsTableSchema
	{
		public const string TeamIDColumn		= "TeamID";
		public const string TeamNameColumn		= "TeamName";	
	}

    public static class CompanyUsersTableSchema
    {
	    public const string UserIDColumn		    = "UserID";
	    public const string FullnameColumn		    = "Fullname";
	    public const string EmailColumn			    = "Email";
	    public const string RoleColumn			    = "Role";	
        public const string RoleIDColumn		    = "RoleID";	
    }

    /// <summary>
    /// default Constructor
    /// </summary>
    public CxCompaniesScreenDataHelper()
    {

    }

    /// <summary>
    /// This method returns the server response object from the backend
    /// </summary>
    public DataTable GetAllCompanies()
    {
        CxWSResponseTeamData sr = this.m_DataGate.GetAllCompanies(this.ApplicationSessionID);
        if (sr.IsSuccesfull == true && sr.TeamDataList != null)
        {
            int _dummyCounter = -100;
            foreach (TeamData _teamData in sr.TeamDataList)
            {
                DataRow dr = m_DataTable.NewRow();
                dr["CompanyName"] = _teamData.Company.GroupName;
                dr["CompanyID"] = _teamData.Company.Guid;
                dr["ServiceProvider"] = _teamData.ServiceProvider.GroupName;
                //temp code for dummy data
                dr["CurrentReviewers"] = 12 + _dummyCounter++; 
                dr["CurrentScanners"] = 15 + _dummyCounter++; 
                dr["CurrentManagers"] = 7 + _dummyCounter++; 

                dr["MaxReviewers"] = 100 + _dummyCounter++;
                dr["MaxScanners"] = 50 + _dummyCounter++;
                dr["MaxManagers"] = 20 + _dummyCounter++;
                // Available equals maximum minus current. The (int) casts work because
                // buildDataTable gives these columns type int.
                dr["AvailReviewers"] = (int)dr["MaxReviewers"] - (int)dr["CurrentReviewers"];
                dr["AvailScanners"] = (int)dr["MaxScanners"] - (int)dr["CurrentScanners"];
                dr["AvailManagers"] = (int)dr["MaxManagers"] - (int)dr["CurrentManagers"];
                // For current 12, maximum 100 and available 88 this gives "12 of 100  (Avail 88)",
                // with two spaces before the parenthesis.
                dr["Reviewers"] = String.Format("{0} of {1}  (Avail {2})", dr["CurrentReviewers"], dr["MaxReviewers"], dr["AvailReviewers"]);
                dr["Scanners"] = String.Format("{0} of {1}  (Avail {2})", dr["CurrentScanners"], dr["MaxScanners"], dr["AvailScanners"]);
                dr["Managers"] = String.Format("{0} of {1}  (Avail {2})", dr["CurrentManagers"], dr["MaxManagers"], dr["AvailManagers"]);
                m_DataTable.Rows.Add(dr);
                _dummyCounter += 1;
            }
        }

        // Returns the member table itself, not a copy.
        return m_DataTable;
    }

    public DataTable GetCompanyUsers(string i_CompanyID)
    {
        CxWSResponseUserData _responseData = m_DataGate.GetAllUsersInGroup(ApplicationSessionID,
                                                                           i_CompanyID, true);
        // When the call fails or returns no users, the table is returned empty.
        m_CompanyUsers = m_CompanyUsers.Clone();
        if (_responseData.IsSuccesfull == true && _responseData.UserDataList != null &&
            _responseData.UserDataList.Length>0 )
        {
            foreach (UserData _userData in _responseData.UserDataList)
            {
                DataRow _newRow = m_CompanyUsers.NewRow();

                _newRow["UserID"]=_userData.ID;
                // First and last name are joined by a single space.
                _newRow["Fullname"] = String.Format("{0} {1}",_userData.FirstName,
                                                              _userData.LastName);
                _newRow["Email"] = _userData.Email;
                _newRow["Role"] = _userData.RoleData.Name;
				_newRow["RoleID"] = _userData.RoleData.ID;
                m_CompanyUsers.Rows.Add(_newRow);
            }
        }

        return m_CompanyUsers;
    }

	
	public object GetCompanyTeams(string i_CompanyID)
	{
        CxWSResponseTeamData _responseData = m_DataGate.GetCompanyTeams(ApplicationSessionID, i_CompanyID);
        // As in GetCompanyUsers, Clone starts an empty table with the columns from
        // buildTeamsTable.
        m_CompanyTeams = m_CompanyTeams.Clone();
        if (_responseData.IsSuccesfull == true && _responseData.TeamDataList != null &&
            _responseData.TeamDataList.Length > 0)
        {
            foreach (TeamData _teamData in _responseData.TeamDataList)
            {
                DataRow _newRow = m_CompanyTeams.NewRow();

                _newRow["TeamID"] = _teamData.Team.Guid;
                _newRow["TeamName"] = _teamData.Team.GroupName;    
                m_CompanyTeams.Rows.Add(_newRow);
            }
        }

		return m_CompanyTeams;
	}

    public TeamData GetTeamData(string i_TeamID)
    {
        // Fetches every team on each call and searches them in order. Null is returned when the
        // call fails, returns no teams, or no team's Guid equals i_TeamID exactly (ordinal,
        // case-sensitive string comparison).
        CxWSResponseTeamData _responseData = m_DataGate.GetAllTeams(ApplicationSessionID);
        if (_responseData.IsSuccesfull == true && _responseData.TeamDataList != null &&
            _responseData.TeamDataList.Length > 0)
        {
            List<TeamData> _teamList = _responseData.TeamDataList.ToList();
            return _teamList.Find(delegate(TeamData i_TeamData) 
            { return i_TeamData.Team.Guid == i_TeamID; });
        }
        return null;
    }
    #region CxBaseDataHelper Members

    /// <summary>
    /// Builds fifteen columns for the companies table; the int count columns allow the casts in
    /// GetAllCompanies. It then builds the user and team tables, which must have their columns
    /// before GetCompanyUsers or GetCompanyTeams runs, because Clone copies only the schema already
    /// present.
    /// </summary>
    protected override void buildDataTable()
    {
        #region CompaniesData
        
        // Create Company ID column.
        DataColumn column; 
        column = new DataColumn("CompanyID", typeof(string));
        m_DataTable.Columns.Add(column);

        // Create Company Name column.
        column = new DataColumn("CompanyName", typeof(string));
        m_DataTable.Columns.Add(column);

        // Create ServiceProvider column.
        column = new DataColumn("ServiceProvider", typeof(string));
        m_DataTable.Columns.Add(column);

        // Create currentReviewers column.
        column = new DataColumn("CurrentReviewers", typeof(int));
        m_DataTable.Columns.Add(column);

        // Create currentScanners column.
        column = new DataColumn("CurrentScanners", typeof(int));
        m_DataTable.Columns.Add(column);

        // Create currentManagers column.
        column = new DataColumn("CurrentManagers", typeof(int));
        m_DataTable.Columns.Add(column);

        // Create maxReviewers column.
        column = new DataColumn("MaxReviewers", typeof(int));
        m_DataTable.Columns.Add(column);

        // Create maxScanners column.
        column = new DataColumn("MaxScanners", typeof(int));
        m_DataTable.Columns.Add(column);

        // Create maxManagers column.
        column = new DataColumn("MaxManagers", typeof(int));
        m_DataTable.Columns.Add(column);

        // Create availReviewers column.
        column = new DataColumn("AvailReviewers", typeof(int));
        m_DataTable.Columns.Add(column);

        // Create availScanners column.
        column = new DataColumn("AvailScanners", typeof(int));
        m_DataTable.Columns.Add(column);

        // Create availManager column.
        column = new DataColumn("AvailManagers", typeof(int));
        m_DataTable.Columns.Add(column);

        // Create reviewers column.
        column = new DataColumn("Reviewers", typeof(string));
        m_DataTable.Columns.Add(column);

        // Create scanners column.
        column = new DataColumn("Scanners", typeof(string));
        m_DataTable.Columns.Add(column);

        // Create managers column.
        column = new DataColumn("Managers", typeof(string));
        m_DataTable.Columns.Add(column);

        #endregion
      
        buildUsersTabkle();
        buildTeamsTable(); 
    }

    /// <summary>
    /// build sub table to construct a tree in the first Grid
    /// </summary>
    private void buildTeamsTable()
    {
        DataColumn column ;
        column = new DataColumn("TeamID", typeof(string));
		m_CompanyTeams.Columns.Add(column);

		// Create TeamName column.
		column = new DataColumn("TeamName", typeof(string));
		m_CompanyTeams.Columns.Add(column);
    }

    private void buildUsersTabkle()
    {
        DataColumn column;
        // UserID holds Int64 values while RoleID is a string column, so role IDs are stored as
        // strings.
        column = new DataColumn("UserID", typeof(Int64));
        m_CompanyUsers.Columns.Add(column);

        // Create Full Name column.
        column = new DataColumn("Fullname", typeof(string));
        m_CompanyUsers.Columns.Add(column);

        // Create Email column
        column = new DataColumn("Email", typeof(string));
        m_CompanyUsers.Columns.Add(column);

        // Create Role Name column.
        column = new DataColumn("Role", typeof(string));
        m_CompanyUsers.Columns.Add(column);

		// Create Role ID column.
		column = new DataColumn("RoleID", typeof(string));
		m_CompanyUsers.Columns.Add(column); 
    }

    #endregion    
}
#endregion // CxCompaniesScreenDataHelper

#region class CxScanQueueGridDataHelper
/// <summary>
/// Generic TO DataTable 
/// </summary>
public class GenericToDataTable
{

    /// <summary>
    /// The private constructor leaves only the static methods usable.
    /// </summary>
    private GenericToDataTable()
    { 
    
    
    }
    /// <summary>
    /// Yields one row per item in list order and one column per public instance property. An empty
    /// list gives a table with columns and no rows. A null list throws NullReferenceException in
    /// the foreach.
    /// </summary>
    public static DataTable ConvertTo<T>(IList<T> lst)
    {
        //create DataTable Structure
        DataTable tb = CreateTable<T>();
        Type type = typeof(T);
        PropertyDescriptorCollection properties = TypeDescriptor.GetProperties(type);
        
        // Now insert the data

        DataRow tr;
        foreach (T obj in lst)
        {
            tr = tb.NewRow();
            foreach (PropertyDescriptor prop in properties)
            {
                // Columns come from the same property set in CreateTable, so every property name
                // has a matching column.
                tr[prop.Name] = prop.GetValue(obj);
            }
            tb.Rows.Add(tr);
        }
        return tb;
    }  
 
 /// <summary>
 /// Create DataTable stracture from generic
 /// </summary>
 /// <typeparam name="T"></typeparam>
    public static DataTable CreateTable<T>()
    {
        //T is any generic type
        Type type = typeof(T);
        // The table is named after the type's short name, for example "CxScanEntity".
        DataTable table = new DataTable(type.Name);

        //get all the properties
        PropertyDescriptorCollection properties =
           TypeDescriptor.GetProperties(type);
        // Columns follow the order of the descriptor collection and take each property's type.
        // Static members such as SessionScans are not instance properties and get no column.
        foreach (PropertyDescriptor prop in properties)
        {
            //add property as column
            table.Columns.Add(prop.Name, prop.PropertyType);
        }
        return table;
    }


}

/// <summary>
/// Support a queue based on scans
/// </summary>
public class CxScanEntity
{
    public long ScanID { get; set; }
    public long ProjectID { get; set; }
    public DateTime ScanDate { get; set; }
    public int RiskLevel { get; set; }
    public string ScanName { get; set; }
    public CxScanStatus ScanStatus { get; set; }
    public string ScanStatusAsString { get; set; }
    public string RunID { get; set; }

    /// <summary>
    /// Lazily creates one list per session, stored under the list type's name. Every call in that
    /// session returns the same instance, so added scans persist across requests. A current
    /// HttpContext with a session is required.
    /// </summary>
    public static List<CxScanEntity> SessionScans
    {
        get
        {
            if (HttpContext.Current.Session[typeof(List<CxScanEntity>).ToString()] == null)
            { 
                HttpContext.Current.Session[typeof(List<CxScanEntity>).ToString()] = new List<CxScanEntity>();
            }
            return HttpContext.Current.Session[typeof(List<CxScanEntity>).ToString()] as List<CxScanEntity>;
        }
    }
}
#endregion // CxScanQueueGridDataHelper

/// <summary>
/// Holds uploaded file data
/// </summary>
public class CxUploadedFile
{
    public string FileName { get; set; }
    public byte[] FileData { get; set; }
}


// An entity for pending projett
public class PendingProjectData
{
    public long     ProjectId { get; set; }
    public string   ProjectName { get; set; }
    public DateTime Started { get; set; }
}

public class CxPortalSystemMessageManager
{
    #region Members
    /// <summary>
    /// The key is prefixed with the class name and is private, so within this file only the two
    /// methods below read or write it.
    /// </summary>
    private const string k_UserMessagesKey  = "CxPortalSystemMessageManager.k_UserMessagesKey";
    #endregion


    #region Singleton
    /// <summary>
    /// Singleton
    /// </summary>
    private CxPortalSystemMessageManager()
    {        
    }

    private static readonly CxPortalSystemMessageManager m_Instance;

    static CxPortalSystemMessageManager()
    {
        m_Instance = new CxPortalSystemMessageManager();
    }

    public static CxPortalSystemMessageManager Instance
    {
        get 
        {
            return m_Instance;
        }
    }
    #endregion

    /// <summary>
    /// This method adds a single user message to a message list
    /// </summary>
    /// <param name="i_Message"></param>
    public void AddUserMessage(string i_Message)
    {
        // Without a current session the message is silently dropped.
        if (HttpContext.Current != null && HttpContext.Current.Session != null)
        {
            // Any non-list value already under the key is replaced, and that value is discarded.
            if (HttpContext.Current.Session[k_UserMessagesKey] == null ||
                !(HttpContext.Current.Session[k_UserMessagesKey] is List<string>))
            {
                HttpContext.Current.Session[k_UserMessagesKey] = new List<string>();
            }

            (HttpContext.Current.Session[k_UserMessagesKey] as List<string>).Add(i_Message);
        }
    }

    /// <summary>
    /// This method retrieves the user's last messag from the user's message collection
    /// </summary>
    public string GetUserLastMessage()
    {
        // Returns an empty string when there is no session or no message list.
        string _lastMessage = string.Empty;
        if (HttpContext.Current != null && HttpContext.Current.Session != null &&
            HttpContext.Current.Session[k_UserMessagesKey] != null &&
            HttpContext.Current.Session[k_UserMessagesKey] is List<string>)
        {
            // AddUserMessage adds a message right after creating the list, so a list stored
            // through this class holds at least one entry. Reading does not remove the message, so
            // repeated calls return the same message until a new one is added.
            _lastMessage = (HttpContext.Current.Session[k_UserMessagesKey] as List<string>).Last();
        }
        return _lastMessage;
    }
}
