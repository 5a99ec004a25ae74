using PriroRia;

/// <summary>
/// Folders chosen on a network share, with the credentials that read it (kept in session).
/// </summary>
public class CxSharedSource
{
    public Credentials Credentials { get; set; }
    public ScanPath[] PathList { get; set; }
}

/// <summary>
/// Source-pulling action with the share folders it pulls from (kept in session).
/// </summary>
public class CxSourcePulling : CxSharedSource
{
    public string Action { get; set; }
}
