
/// <summary>
/// File types the import dialog accepts.
/// </summary>
public enum ExportFileTypes
{
    XML
}
