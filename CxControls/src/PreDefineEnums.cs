/*
 * Enumerations for import kinds, result labels and states, scan status and browse tree types.
 */
using System.Web;

public enum Import
{
    Query,
    Preset
}

public enum ResultLabelTypeEnum
{
    IgnorePath,
    Remark,
    Severity,
    State,
    Assign

}

public enum ResultStateEnum
{
    Enabled,
    Disabled

}

public enum CxScanStatus
{
    Queued = 0, 
    Working, 
    Finished, 
    Failed, 
    Canceled, 
    Deleted, 
    Unknown,
    Unzipping,
    WaitingToProcess,
    /// <summary>
    /// The values before this count up from 0, so WaitingToProcess is 8; these last two jump to 100
    /// and 101.
    /// </summary>
    Uploading = 100,
    Pending = 101
}

public enum BrowseTreeType
{
    SourceControl = 0,
    Network = 1,
    Uknown = 2
}
