using System;


/// <summary>
/// One row of the results viewer grid.
/// </summary>
public class CxResult
{
    public long ResultID { get; set; }
    public long PathID { get; set; }
    public long QueryID { get; set; }
    public string QueryName { get; set; }
    public string SourceFolder { get; set; }
    public string SourceFilename { get; set; }
    public int SourceLine { get; set; }
    public string SourceObject { get; set; }
    public string DestinationFolder { get; set; }
    public string DestinationFilename { get; set; }
    public int DestinationLine { get; set; }
    public string DestinationObject { get; set; }
    public string Comment { get; set; }
    public int State { get; set; }
    public string StateDescription { get; set; }
    public int Severity { get; set; }
    public string SeverityDescription { get; set; }
    public string AssignedUser { get; set; }
}

/// <summary>
/// One row of the scan compare grid: a result with its compare status and scan.
/// </summary>
public class CxCompareResult : CxResult
{
    public int ResultStatus { get; set; }
    public string ResultStatusString { get; set; }
    public long ScanID { get; set; }
}
