/*
 * Plain record describing a package. It holds limits on users, languages, lines of code and scans
 * displayed, a list of preset ids, and switches for source control, PDF creation, online viewer
 * and plugins.
 */
using System.Xml.Serialization;

namespace Belvelio.DataTypes
{
    public class SaasPackageData
    {
        #region Properties

        public long Id { get; set; }
        public string Name { get; set; }
        public long Users { get; set; }
        public int Languages { get; set; }
        public long LOC { get; set; }
        /// <summary>
        /// PresetsNumber and PresetsIds are set independently, and nothing here keeps the count
        /// equal to the array length.
        /// </summary>
        public int PresetsNumber { get; set; }
        public long[] PresetsIds { get; set; }
        public bool Free { get; set; }
        public bool SourceControlEnabled { get; set; }
        public bool CreatePDFEnabled { get; set; }
        public bool OnlineViewerEnabled { get; set; }
        public bool PluginsEnabled { get; set; }
        public bool System { get; set; }
        public int ScansToDisplay { get; set; }
        public bool Is_Deprecated { get; set; }
        #endregion

        #region Public Methods

        #endregion
    }
}
