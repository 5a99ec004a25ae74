/*
 * Flat record of one result: source and destination folder, file, line and object, plus a comment
 * and integer state and severity values.
 */
namespace Belvelio.DataTypes
{
    public class SingleResultData
    {
        public string SourceFolder { get; set; }
        public string SourceFile { get; set; }
        public long SourceLine { get; set; }
        public string SourceObject { get; set; }
        public string DestFolder { get; set; }
        public string DestFile { get; set; }
        public long DestLine { get; set; }
        public string DestObject { get; set; }
        public string Comment { get; set; }
        public int State { get; set; }
        public int Severity { get; set; }


    }
}
