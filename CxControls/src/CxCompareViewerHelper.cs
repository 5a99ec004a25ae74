/*
 * Fetches the comparison of two scans from the data gate and turns each web-service row into a
 * CxCompareResult for the compare viewer. GetCompareResults passes the inherited session ID to the
 * data gate, then runs each row through the private converter and numbers the results by position.
 * Any response that is missing, failed or empty yields null rather than an empty list.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Collections.Generic;

public class CxCompareViewerHelper: CxViewerHelper
{
    #region static fields
    /// <summary>
    /// Query string key for the newer scan of a comparison; the older scan uses "scanid1" below.
    /// </summary>
    public static readonly string NewScanIDQueryStringParameterName = "scanid";
    public static readonly string OldScanIDQueryStringParameterName = "scanid1";        
    #endregion

    public CxCompareViewerHelper()
    {
    }

    #region public methods
    /// <summary>
    /// Returns null in four cases: null response, unsuccessful response, null Results, or zero
    /// Results. An error is logged for the last three, but not for a null response.
    /// </summary>
    public List<CxCompareResult> GetCompareResults(long i_OldScanID, long i_NewScanID) 
    {
        List<CxCompareResult> results = null;
        PriroRia.CxWSResponceScanCompareResults response = this.m_DataGate.GetCompareScanResults(ApplicationSessionID, i_OldScanID, i_NewScanID);
        if (response != null)
        {
            if (response.IsSuccesfull && response.Results != null && response.Results.Length > 0)
            {
                results = new List<CxCompareResult>(response.Results.Length);

                // Converted rows all start with ResultID 0, so this counter renumbers them in
                // service order; three rows become 0, 1 and 2.
                int i = 0;
                CxCompareResult result;
                foreach (PriroRia.CxWSSingleResultCompareData wsResult in response.Results)
                {
                    result = convertWScompareResult2CxCompareResult(wsResult);
                    result.ResultID = i++;
                    
                    results.Add(result);
                }
            }
            else if (!response.IsSuccesfull)
            {
                CxLogger.LogError(String.Format("ERROR in CxCompareViewerHelper.GetCompareResults : {0}", response.ErrorMessage));
            }
            else if (response.Results == null)
            {
                CxLogger.LogError(String.Format("ERROR in CxCompareViewerHelper.GetCompareResults , response.Results = null: "));
            }
            else if (response.Results.Length == 0)
            {
                CxLogger.LogError(String.Format("ERROR in CxCompareViewerHelper.GetCompareResults , response.Results.Length = 0"));
            }
        }

        return results;
    }
    /// <summary>
    /// Copies fields one to one; ResultID is a placeholder that the caller overwrites. ResultStatus
    /// is kept twice: as its int value and as the localized term looked up by the enum member's
    /// name.
    /// </summary>
    private CxCompareResult convertWScompareResult2CxCompareResult(PriroRia.CxWSSingleResultCompareData i_Result)
    {
        return new CxCompareResult
        {
            ResultID = 0,
            PathID = i_Result.PathId,
            QueryID = i_Result.QueryId,
            SourceFolder = i_Result.SourceFolder,
            SourceFilename = i_Result.SourceFile,
            SourceLine = i_Result.SourceLine,
            SourceObject = i_Result.SourceObject,
            DestinationFolder = i_Result.DestFolder,
            DestinationFilename = i_Result.DestFile,
            DestinationLine = i_Result.DestLine,
            DestinationObject = i_Result.DestObject,
            Comment = getLatestComment(i_Result.Comment),
            State = i_Result.State,
            StateDescription = getStateDescription(i_Result.State),
            Severity = i_Result.Severity,
            SeverityDescription = getSeverityDescription(i_Result.Severity),
            AssignedUser = i_Result.AssignedUser,
            QueryName = i_Result.QueryName,
            ResultStatusString = CxPortalResourceManager.Instance.GetTermFromResource(i_Result.ResultStatus.ToString()),
            ResultStatus = (int)i_Result.ResultStatus,
            ScanID = i_Result.ScanID
        };
    }
    #endregion public methods
}
