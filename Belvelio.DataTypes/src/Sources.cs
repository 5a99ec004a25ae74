using System;
using System.Xml.Serialization;

namespace Belvelio.DataTypes
{
    /// <summary>
    /// The source files of a scan, with the id (hash) of this set of sources and their encoding.
    /// </summary>
    [Serializable]
    [XmlRoot(Namespace = "http://DT", IsNullable = false)]
    public partial class Sources : GeneralData
    {
        [XmlElement(ElementName = "Source_Id", IsNullable = false)]
        public string Source_Id { get; set; }

        [XmlElement(ElementName = "Directory_Path", IsNullable = false)]
        public string Directory_Path { get; set; }

        /// <summary>
        /// Code page number of the files' encoding, as text.
        /// </summary>
        [XmlElement(ElementName = "EncodingValue", IsNullable = false)]
        public string EncodingValue { get; set; }

        [XmlElement(ElementName = "File_Array", IsNullable = false)]
        public SourceFile[] File_Array { get; set; }

        public override string GetContent()
        {
            return GetContent(GetContent("Source_Id", Source_Id), GetContent("Directory_Path", Directory_Path),
                GetContent("Files", File_Array == null ? 0 : File_Array.Length));
        }
    }

    /// <summary>
    /// One source file: its name relative to the sources folder, and its text.
    /// </summary>
    [Serializable]
    [XmlRoot(Namespace = "http://DT", IsNullable = false)]
    public partial class SourceFile : GeneralData
    {
        [XmlElement(ElementName = "File_Name", IsNullable = false)]
        public string File_Name { get; set; }

        [XmlElement(ElementName = "File_Content", IsNullable = false)]
        public string File_Content { get; set; }
    }

    /// <summary>
    /// Listing data of a source file: path, size text, change time and MD5 checksum.
    /// </summary>
    [Serializable]
    public partial class SourceFileInfo
    {
        public string PathAndName { get; set; }
        public string Size { get; set; }
        public DateTime DateModified { get; set; }
        public string CheckSum { get; set; }
    }
}
