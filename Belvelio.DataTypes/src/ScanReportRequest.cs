/*
 * Describes a report request for one scan, with its type, status, LCID, output path and an
 * all-results flag.
 */
using System;
namespace Belvelio.DataTypes;

public class ScanReportRequest
{
    /// <summary>
    /// Defaults to a PDF report and leaves ScanId and LCID at zero.
    /// </summary>
    public ScanReportRequest()
    {
        ScanReportType = ScanReportType.PDF;
        ScanReportStatus = ScanReportStatus.None;
        ContainsAllResults = false;
    }

    public ScanReportRequest(long scanId, ScanReportType reportType, int lcid)
    {
        ScanId = scanId;
        ScanReportType = reportType;
        LCID = lcid;
        // Both constructors start with status None and ContainsAllResults false.
        ScanReportStatus = ScanReportStatus.None;
        ContainsAllResults = false;
    }

    public long Id { get; set; }

    public long ScanId { get; set; }

    public DateTime Date { get; set; }

    public ScanReportType ScanReportType { get; set; }

    public ScanReportStatus ScanReportStatus { get; set; }

    public string ReportPath { get; set; }

    public bool ContainsAllResults { get; set; }

    public int LCID { get; set; }
}
