using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Belvelio.DataTypes
{
    /// <summary>
    /// This FLAT data type relates to one node object found in a result (path).
    /// It is very similar to the node, but this class, the result node, has some specific attributes.
    /// 
    /// This class is serializable for interprocess communications (IPC), and
    /// implements the GeneralData class for IPC. For communications it will be encapsulated with 
    /// a FlatMessage class that derives from GeneralMessage.
    /// 
    /// The getContent is also implemented for log and debug use.
    /// </summary>
    [XmlRoot(Namespace = "http://DT", IsNullable = false)]
    [DataContract]
    public class NodeResults : GeneralData
    {
        #region Stater members

        /// <summary>
        /// Constructor.
        /// </summary>
        public NodeResults()
        {
        }


        /// <summary>
        /// This method is implemented for log and debug use.
        /// In the future, it could also be used for the implementation of IComparable which override Equals and 
        /// operator == 
        /// <returns></returns>
        public override string GetContent()
        {

            #region get content

            // Each field is rendered by name and value and then grouped under the "NodeResults"
            // heading; a property missing from this list never shows in the log.
            var result = GetContent(
                        "NodeResults",
                        GetContent("Id", Id),
                        GetContent("Path_Id", Path_Id),
                        GetContent("Node_Id", Node_Id),
                        GetContent("Full_Name", Full_Name),
                        GetContent("Short_Name", Short_Name),
                        GetContent("File_Name", File_Name),
                        GetContent("Line", Line),
                        GetContent("Column", Column),
                        GetContent("Length", Length),
                        GetContent("DOM_Id", DOM_Id),
                        GetContent("Method_Line", Method_Line),
                        GetContent("Remarks", Remarks)
                        );

            #endregion

            return result;
        }
        #endregion

        #region Private members

        /// <summary>
        /// The string fields start empty rather than null, so a freshly built node logs and
        /// serializes without null text.
        /// </summary>
        private string _full_Name = string.Empty;
        private string _short_Name = string.Empty;
        private string _file_Name = string.Empty;
        private string _remarks = string.Empty;

        #endregion

        #region SP properties

        [DataMember]
        [XmlElement(ElementName = "Id", IsNullable = false)]
        public long Id
        {
            get { return _id; }
            // Every setter marks the object as Updated, even when the new value equals the old
            // one, so assigning during deserialization also flips the status.
            set { _id = value; Status = DataStatus.Updated; }
        }
        private long _id;

        [DataMember]
        [XmlElement(ElementName = "Path_Id", IsNullable = false)]
        public long Path_Id
        {
            get { return _path_Id; }
            set { _path_Id = value; Status = DataStatus.Updated; }
        }
        private long _path_Id;

        [DataMember]
        [XmlElement(ElementName = "Node_Id", IsNullable = false)]
        public long Node_Id
        {
            get { return _node_Id; }
            set { _node_Id = value; Status = DataStatus.Updated; }
        }
        private long _node_Id;

        [DataMember]
        [XmlElement(ElementName = "Full_Name", IsNullable = false)]
        public string Full_Name
        {
            get { return _full_Name; }
            set { _full_Name = value; Status = DataStatus.Updated; }
        }

        [DataMember]
        [XmlElement(ElementName = "Short_Name", IsNullable = false)]
        public string Short_Name
        {
            get { return _short_Name; }
            set { _short_Name = value; Status = DataStatus.Updated; }
        }

        /// <summary>
        /// The regex is not anchored, so any value containing at least one allowed character
        /// matches; it does not reject other characters elsewhere in the name.
        /// </summary>
        [DataMember]
        [XmlElement(ElementName = "File_Name", IsNullable = false)]
        [RegexValidator(@"[\s:A-Za-z0-9_\\\.-]+")]//even though path might have Chinese char's
        public string File_Name
        {
            get { return _file_Name; }
            set { _file_Name = value; Status = DataStatus.Updated; }
        }


        /// <summary>
        /// Line, Column and Length are ints and can hold negative values.
        /// </summary>
        [DataMember]
        [XmlElement(ElementName = "Line", IsNullable = false)]
        [RegexValidator(@"[0-9]+")]
        public int Line
        {
            get { return _line; }
            set { _line = value; Status = DataStatus.Updated; }
        }
        private int _line;


        [DataMember]
        [XmlElement(ElementName = "Column", IsNullable = false)]
        [RegexValidator(@"[0-9]+")]
        public int Column
        {
            get { return _column; }
            set { _column = value; Status = DataStatus.Updated; }
        }
        private int _column;

        [DataMember]
        [XmlElement(ElementName = "Length", IsNullable = false)]
        [RegexValidator(@"[0-9]+")]
        public int Length
        {
            get { return _length; }
            set { _length = value; Status = DataStatus.Updated; }
        }
        private int _length;

        [DataMember]
        [XmlElement(ElementName = "Remarks", IsNullable = false)]
        public string Remarks
        {
            get { return _remarks; }
            set { _remarks = value; Status = DataStatus.Updated; }
        }

        /// <summary>
        /// DOM_Id and Method_Line are logged after Length, in a different order from their
        /// declaration.
        /// </summary>
        [DataMember]
        [XmlElement(ElementName = "DOM_Id", IsNullable = false)]
        public long DOM_Id
        {
            get { return _DOM_Id; }
            set { _DOM_Id = value; Status = DataStatus.Updated; }
        }
        private long _DOM_Id;

        [DataMember]
        [XmlElement(ElementName = "Method_Line", IsNullable = false)]
        public long Method_Line
        {
            get { return _method_Line; }
            set { _method_Line = value; Status = DataStatus.Updated; }
        }
        private long _method_Line;

        #endregion
    }
}
