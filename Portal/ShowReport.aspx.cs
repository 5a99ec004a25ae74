/*
 * Streams a scan report to the browser as a file download, choosing the format from the query
 * string. Three read-only properties parse and validate the query values each time they are read.
 * Page_Load uses them to pick a branch, which sets the content type and attachment header and
 * fetches the report bytes for the scan and the session. The shared tail writes those bytes, or a
 * short text when they are empty. Failures write an alert script that closes the hosting window
 * and then end the response.
 */
using System;
using System.Web;
using System.Web.SessionState;
using PriroRia;

public partial class ShowReport : CxPortalPage, IRequiresSessionState
{
    /// <summary>
    /// Scan id from the "scanId" query value, or -1 when it is missing or not a valid 64-bit
    /// integer; for example "scanId=abc" yields -1.
    /// </summary>
    long m_ScanID
    {
        get
        {
            // see if the sceanID is valid:
            long scanID = -1;
            if (this.Request.QueryString["scanId"] == null || !Int64.TryParse(this.Request.QueryString["scanId"], out scanID))
            {
                // TryParse leaves 0 on failure, so this reset keeps -1 as the single failure
                // value.
                scanID = -1; // failure
            }

            return scanID;
        }
    }

    /// <summary>
    /// Lower-cased "type" query value, kept only if it is one of the five supported formats.
    /// Otherwise it is the empty string, which makes Page_Load do nothing; for example "PDF"
    /// becomes "pdf", and "csv" becomes empty.
    /// </summary>
    string m_ReportTypeID
    {
        get
        {
            //return the report type:
            string reportType = string.Empty;

            if(this.Request.QueryString["type"] != null)
            {
                reportType = this.Request.QueryString["type"].ToLower();
                if (!"xml".Equals(reportType) && !"pdf".Equals(reportType) && !"excel".Equals(reportType) && !"scannedfiles".Equals(reportType) && !"rtf".Equals(reportType))
                {
                    reportType = string.Empty;
                }
            }

            return reportType;
        }
    }

    /// <summary>
    /// Base name for the download file: "Report" when the query value is absent, otherwise the
    /// HTML-encoded value. For example "A&amp;B" becomes "A&amp;amp;B", giving "A&amp;amp;B.pdf".
    /// </summary>
    string m_ProjectName
    {
        get
        {
            string str = "Report";
            if (Request.QueryString["ProjectName"] != null)
            {
                str = HttpUtility.HtmlEncode(Request.QueryString["ProjectName"]);
                // An empty value encodes to an empty string, so it falls back to a lower-case
                // default here.
                if (string.IsNullOrEmpty(str))
                {
                    str = "report";
                }
            }
            return str;
        }
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        try
        {
            //make sure we have valid report type (pdf, xml, csv):
            if (m_ReportTypeID != String.Empty)
            {
                // Stays null only if no case matches, which cannot happen because the type was
                // checked against the same five names.
                CxWSResponseScanResults scanResults = null;
                switch (m_ReportTypeID)
                {
                    case "xml":
                        {
                            CxLogger.LogInformation(String.Format("Get XML report for scan {0}", m_ScanID));

                            Response.ContentType = "text/html";
                            // The file name is built before the report is fetched, so the header
                            // is set even if the fetch later fails.
                            Response.AppendHeader("Content-Disposition", CxPortalHttpSanitizer.Instance.SanitizeResponseSplitting(string.Format("attachment;filename={0}.xml;", m_ProjectName)));
                            // Clearing the charset leaves the Content-Type header without a
                            // charset parameter.
                            Response.Charset = string.Empty;
                            scanResults = m_DataGate.GetScanXMLReport(ApplicationSessionID, m_ScanID);  
                            if (!scanResults.IsSuccesfull)
                            {
                                Response.Write("Please wait while opening the report...");
                                string javascript = "<script>alert('Error has been occurred, report cannot be opened'); if (top != self) {parent.CloseLastWindow();} else {close();}</script>";
                                Response.Write(javascript);
                                // Response.End aborts the thread with ThreadAbortException, so the
                                // byte-writing tail below is skipped for a failed fetch.
                                Response.End();
                            }
                            break;
                        }
                    case "pdf":
                        {
                            CxLogger.LogInformation(String.Format("Get PDF report for scan {0}", m_ScanID));

                            Response.ContentType = "application/pdf";
                            Response.AppendHeader("Content-Disposition", CxPortalHttpSanitizer.Instance.SanitizeResponseSplitting(string .Format("attachment;filename={0}.pdf;", m_ProjectName)));
                            scanResults = m_DataGate.GetScanPDFReport(ApplicationSessionID, m_ScanID);

                            if(!scanResults.IsSuccesfull)
                            {
                                Response.Write("Please wait while opening the report...");
                                string javascript = "<script>alert('Error has been occurred, report cannot be opened'); if (top != self) {parent.CloseLastWindow();} else {close();}</script>";
                                Response.Write(javascript);
                                Response.End();
                            }

                            break;
                        }
                    case "excel":
                        {
                            CxLogger.LogInformation(String.Format("Get Excel report for scan {0}", m_ScanID));

                            Response.ContentType = "application/vnd.ms-excel";
                            Response.AppendHeader("Content-Disposition", CxPortalHttpSanitizer.Instance.SanitizeResponseSplitting(string .Format("attachment;filename={0}.csv;", m_ProjectName)));
                            Response.Charset = string.Empty;
                            scanResults = m_DataGate.GetScanExcelReport(ApplicationSessionID, m_ScanID);
                            if(!scanResults.IsSuccesfull)
                            {
                                Response.Write("Please wait while opening the report...");
                                string javascript = "<script>alert('Error has been occurred, report cannot be opened'); if (top != self) {parent.CloseLastWindow();} else {close();}</script>";
                                Response.Write(javascript);
                                Response.End();
                            }
                            break;
                        }
                    case "scannedfiles":
                        {
                            CxLogger.LogInformation(String.Format("Get scanned files report for scan {0}", m_ScanID));

                            Response.ContentType = "application/vnd.ms-excel";
                            // Scanned-files reports reuse the spreadsheet content type and the
                            // .csv extension of the excel case.
                            Response.AppendHeader("Content-Disposition", CxPortalHttpSanitizer.Instance.SanitizeResponseSplitting(string .Format("attachment;filename={0}.csv;", m_ProjectName)));
                            Response.Charset = string.Empty;                              
                            scanResults = m_DataGate.GetScannedFilesReport(ApplicationSessionID, m_ScanID);
                            if(!scanResults.IsSuccesfull)
                            {
                                Response.Write("Please wait while opening the report...");
                                string javascript = "<script>alert('Error has been occurred, report cannot be opened'); if (top != self) {parent.CloseLastWindow();} else {close();}</script>";
                                Response.Write(javascript);
                                Response.End();
                            }
                            break;
                        }
                    case "rtf":
                        {
                            CxLogger.LogInformation(String.Format("Get RTF report for scan {0}", m_ScanID));

                            Response.ContentType = "application/msword";
                            Response.AppendHeader("Content-Disposition", CxPortalHttpSanitizer.Instance.SanitizeResponseSplitting(string .Format("attachment;filename={0}.rtf;", m_ProjectName)));
                            scanResults = m_DataGate.GetScanRTFReport(ApplicationSessionID, m_ScanID);
                            if (!scanResults.IsSuccesfull)
                            {
                                Response.Write("Please wait while opening the report...");
                                string javascript = "<script>alert('Error has been occurred, report cannot be opened'); if (top != self) {parent.CloseLastWindow();} else {close();}</script>";
                                Response.Write(javascript);
                                Response.End();
                            }
                            break;
                        }
                }

                // Reached only after a successful fetch, so ScanResults holds the report bytes for
                // the chosen format.
                if(scanResults.ScanResults.Length > 0)
                {
                    Response.BinaryWrite(scanResults.ScanResults);
                }
                else
                {
                    Response.Write("Empty report");
                }
                // Tells ASP.NET to skip the remaining pipeline events for this request once the
                // report has been written.
                HttpContext.Current.ApplicationInstance.CompleteRequest();
            }
        }
        catch (System.Threading.ThreadAbortException)
        {
            // Rethrown so that the abort raised by Response.End in a failure branch is not logged
            // as a critical error below.
            throw;
        }
        catch(Exception ex)
        {
            //return error:
            Response.Write("Please wait while opening the report...");
            string javascript = "<script>alert('Error has been occurred, report cannot be opened'); if (top != self) {parent.CloseLastWindow();} else {close();}</script>";
            Response.Write(javascript);
            // The scan id is read again from the query string here, so it logs -1 if the id could
            // not be parsed.
            CxLogger.LogInformation(string.Format("Failed to create report for scan {0}", this.m_ScanID));
            CxLogger.LogCriticalError(ex);
            Response.End();
        }
    }
}
