/*
 * Fills the inherited m_DataTable with pivot data from m_DataGate and caches the finished
 * DataTable in the ASP.NET cache. Each cache key joins the session ID, the full type name of
 * CxPivotLayout and the view name. GetData parses the view name, tries the cache, and on a miss
 * fetches the pivot table, builds the columns, copies the rows and stores the result. ClearCache
 * removes every entry under a given ID prefix. Pivot layouts are listed, saved and deleted through
 * the data gate. A static check for the configured Unicode font caches both its answer and a Font
 * object.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Data;

using PriroRia;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Text;
using System.Drawing;


public class CxPivotHelper : CxBaseDataHelper
{
    #region Fields

    /// <summary>
    /// Joins a column's name and its .NET type name into one DataColumn name, so a reader can split
    /// them apart again.
    /// </summary>
    public static readonly string ColumnTypeSeparator = "|";


    /// <summary>
    /// Null means the font has not been checked yet; IsUnicodeFontInstalled sets it on its first
    /// call.
    /// </summary>
    private static bool? m_UnicodeFontInstalled = null;

    /// <summary>
    /// Stays null until IsUnicodeFontInstalled has run.
    /// </summary>
    private static Font m_UnicodeFont = null;
  

    #endregion Fields

    #region Constructors

    public CxPivotHelper()
	{

	}

    #endregion Constructors



    #region Methods



    /// <summary>
    /// Removes entries whose key starts with "{id}_{CxPivotLayout full type name}_", which are the
    /// keys written by setCachedData when the ID passed is the same ApplicationSessionID.
    /// </summary>
    public static void ClearCache(string i_ApplicationID)
    {
        if (HttpContext.Current != null && HttpContext.Current.Cache != null)
        {
            var queryCacheKeys = from dict in HttpContext.Current.Cache.Cast<DictionaryEntry>()
                                 select new { key = dict.Key.ToString() };

            // ToList copies the keys first, so the cache is not changed while it is being
            // enumerated.
            var keysToDelete = (from cachekey in queryCacheKeys
                                     where cachekey.key.StartsWith(String.Format("{0}_{1}_", i_ApplicationID, typeof(CxPivotLayout)))
                                     select cachekey.key).ToList();

            if (keysToDelete != null)
            {
                foreach (var cachedItemKey in keysToDelete)
                {
                    HttpContext.Current.Cache.Remove(cachedItemKey);
                }
            }

        }
    }

    /// <summary>
    /// retrieve a table according to the selected view
    /// </summary>
    public Object GetData(String ViewName)
	{

        try
        {
            PivotViewClientType aViewOption;

            try
            {
                // Enum.Parse is case-sensitive here; a null name or one with no matching member
                // lands in the catch.
                aViewOption = (PivotViewClientType)Enum.Parse(typeof(PivotViewClientType), ViewName);
            }
            catch (Exception)
            {
                CxLogger.LogError("Failed to parse PivotViewClientType " );
                // An unparsable view name falls back to AllResults instead of failing.
                aViewOption = PivotViewClientType.AllResults;
            }

            // A cache hit returns before any call to the data gate.
            DataTable cachedData = getCachedData(aViewOption);


            if (cachedData != null)
            {
                return cachedData;
            }

            CxWSResponsePivotTable response = m_DataGate.GetPivotData(ApplicationSessionID, aViewOption);

            if (response.IsSuccesfull && response.PivotTable != null)
            {
                if (response.PivotTable.Columns != null && response.PivotTable.Columns.Length > 0)
                {
                    // Adds the response's columns to m_DataTable, so the positional indexes used
                    // below follow the response's column order.
                    buildDataTableSchema(response.PivotTable);

                    if (response.PivotTable.Rows != null && response.PivotTable.Rows.Length > 0)
                    {
                        foreach (CxPivotRow cxPivotRow in response.PivotTable.Rows)
                        {
                            DataRow aRow = m_DataTable.NewRow();

                            // Reads one Data entry for each response column, so each row's Data
                            // must hold at least that many values.
                            for (int j = 0; j < response.PivotTable.Columns.Length; j++)
                            {
                                if (cxPivotRow.Data[j] is DateTime)
                                {
                                    DateTime dateValue = (DateTime)cxPivotRow.Data[j];
                                    // Keeps only the date: a value at 14:35 on some day becomes
                                    // midnight of that day, with DateTimeKind Unspecified.
                                    aRow[j] = new DateTime(dateValue.Year, dateValue.Month, dateValue.Day);
                                }
                                else
                                {
                                    aRow[j] = cxPivotRow.Data[j];
                                }
                            }

                            m_DataTable.Rows.Add(aRow);
                        }
                    }
                    else
                        if (response.PivotTable.Rows == null)
                        {
                            CxLogger.LogError("Can't retrieve pivot table rows");
                            // Setting m_DataTable to null means nothing is cached and null is
                            // returned; the same happens in each failure branch below.
                            m_DataTable = null;
                        }
                        else
                            if (response.PivotTable.Rows.Length == 0)
                            {
                                CxLogger.LogError("No data in pivot table rows");
                                m_DataTable = null;
                            }

                }
                else
                    if (response.PivotTable.Columns == null)
                    {
                        CxLogger.LogError("Can't retrieve pivot table columns");
                        m_DataTable = null;
                    }
                    else
                        if (response.PivotTable.Columns.Length == 0)
                        {
                            CxLogger.LogError("No data in pivot table cols");
                            m_DataTable = null;
                        }
            }
            else
            {
                CxLogger.LogError("Failed to retrieve pivot table");
                m_DataTable = null;
            }

            // Only a filled table is cached, so a failed fetch is retried on the next call.
            if (m_DataTable != null)
            {
                setCachedData(aViewOption, m_DataTable);
            }
        }
        catch (Exception exc)
        {
            // After an exception, the method returns whatever m_DataTable holds when the exception
            // occurred.
            CxLogger.LogError("ERROR in CxPivotHelper.GetData");
            CxLogger.LogError(exc);
        }

		return m_DataTable;
    }


    /// <summary>
    /// Never returns null: a failed call is logged and gives an empty list, while a successful
    /// response with null Layouts gives an empty list and no log.
    /// </summary>
    public List<CxPivotLayout> GetAvailableLayouts()
    {
        List<CxPivotLayout> aResult = new List<CxPivotLayout>();

        CxWSResponsePivotLayouts response = m_DataGate.GetPivotLayouts(ApplicationSessionID);

        if (response.IsSuccesfull && response.Layouts != null)
        {
            aResult.AddRange(response.Layouts);
        }
        else
            if (!response.IsSuccesfull)
                CxLogger.LogError(String.Format("ERROR. Failed to retrieve user layouts : {0}", response.ErrorMessage));


        return aResult;
    }

    /// <summary>
    /// Returns only the success flag; the response's error message is neither logged nor passed on.
    /// </summary>
    public bool SaveLayout(CxPivotLayout i_Layout)
    {
        CxWSBasicRepsonse response = m_DataGate.SavePivotLayout(ApplicationSessionID, i_Layout);

        return response.IsSuccesfull;
    }

    public bool DeleteLayout(long i_LayoutID)
    {
        CxWSBasicRepsonse response = m_DataGate.DeletePivotLayout(ApplicationSessionID, i_LayoutID);

        return response.IsSuccesfull;
    }




    /// <summary>
    /// The first call checks the installed font families for the configured name, ignoring case,
    /// and caches the answer. The Font is built from the configured name even when it is not
    /// installed. On an exception the answer is false and the font is Arial; both are 8.25 points.
    /// </summary>
    public static bool IsUnicodeFontInstalled()
    {
        if (!m_UnicodeFontInstalled.HasValue)
        {
            try
            {
                InstalledFontCollection fonts = new InstalledFontCollection();
                m_UnicodeFontInstalled = fonts.Families.Where(f => f.Name.Equals(CxPortalSettings.Default.CxUnicodeFont, StringComparison.OrdinalIgnoreCase)).Any();
                m_UnicodeFont = new Font(CxPortalSettings.Default.CxUnicodeFont, 8.25f);
            }
            catch (Exception exc)
            {
                m_UnicodeFontInstalled = false;
                m_UnicodeFont = new Font("Arial", 8.25f);
                CxLogger.LogError(exc);
            }
        }

        return m_UnicodeFontInstalled.Value;
    }

    /// <summary>
    /// Returns null unless IsUnicodeFontInstalled has already been called.
    /// </summary>
    public static Font GetUnicodeFont()
    {
        return m_UnicodeFont;
    }

    protected override void buildDataTable()
    {
    }

    /// <summary>
    /// Build data table schema
    /// </summary>
    private void buildDataTableSchema(PriroRia.CxPivotTable i_CxPivotTable)
    {
        // A null or empty column array leaves m_DataTable without columns.
        if (i_CxPivotTable.Columns != null && i_CxPivotTable.Columns.Length > 0)
        {
            // Add columns to the DataTable
            foreach (PriroRia.CxPivotColumn pivotCol in i_CxPivotTable.Columns)
            {
                // A column named Severity with type System.String is stored as
                // "Severity|System.String"; Type.GetType resolves the type from that same type
                // name.
                DataColumn col = new DataColumn(String.Format("{0}{1}{2}",pivotCol.Name, ColumnTypeSeparator, pivotCol.DataTypeName), 
                    Type.GetType(pivotCol.DataTypeName));

                // The caption shown to users is the localized term looked up from the column's
                // display name.
                col.Caption = CxPortalResourceManager.Instance.GetTermFromResource(pivotCol.DisplayName);

                m_DataTable.Columns.Add(col);
            }
        }
    }


    /// <summary>
    /// Reads the cache only during a postback of a Page. A first GET, or a postback whose form
    /// field hdnAction is "miRefresh", returns null and forces a fresh fetch.
    /// </summary>
    private DataTable getCachedData(PivotViewClientType i_View)
    {
        if (HttpContext.Current != null && HttpContext.Current.Cache != null
            && HttpContext.Current.Handler is System.Web.UI.Page
            && (HttpContext.Current.Handler as System.Web.UI.Page).IsPostBack)
        {
            if ((HttpContext.Current.Handler as System.Web.UI.Page).Request.Form["ctl00$cpmain$hdnAction"] == "miRefresh")
            {
                return null;
            }

            // The key format must match setCachedData; the as cast gives null when the entry is
            // missing or has expired.
            return HttpContext.Current.Cache[String.Format("{0}_{1}_{2}", ApplicationSessionID, typeof(CxPivotLayout), i_View.ToString())] as DataTable;
        }

        return null;
    }

    /// <summary>
    /// Writes under the same key format that getCachedData reads and that ClearCache removes by
    /// prefix.
    /// </summary>
    private void setCachedData(PivotViewClientType i_View, DataTable i_DataTable)
    {

        if (HttpContext.Current != null && HttpContext.Current.Cache != null)
        {
            // The entry expires at an absolute time, PivotCacheDurationMinutes from now, with no
            // sliding renewal. Cache.Insert replaces an existing entry under the same key.
            HttpContext.Current.Cache.Insert(String.Format("{0}_{1}_{2}", ApplicationSessionID, typeof(CxPivotLayout), i_View.ToString()),
            i_DataTable, null, DateTime.Now.AddMinutes(CxPortalSettings.Default.PivotCacheDurationMinutes),
            System.Web.Caching.Cache.NoSlidingExpiration, System.Web.Caching.CacheItemPriority.Normal, null);
        }
    }


    #endregion Methods
}
