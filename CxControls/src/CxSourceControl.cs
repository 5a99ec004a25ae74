/*
 * Pairs source-control settings with an array of scan paths, with no logic.
 */
using System.Web;
using System.Xml.Serialization;
using PriroRia;
    public class CxSourceControl
    {
        public SourceControlSettings Settings { get; set; }
        public ScanPath[] PathList { get; set; }
      
    }
