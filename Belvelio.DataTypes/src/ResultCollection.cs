/*
 * Holds a scan's results as nested data classes: a collection of per-query results, each holding
 * result paths, each holding node results. There is also a per-severity indicator and two empty
 * xsd types for the compare report. Most classes carry both DataMember and XmlElement attributes
 * on every property, so either serializer sees the same names. Their setters mark Status Updated.
 * Each GetContent writes some scalar fields, then its children through GetChildrenContent.
 */
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Belvelio.DataTypes
{
    /// <summary>
    /// The results of one scan, grouped per query.
    /// </summary>
    [Serializable]
    [DataContract]
    [XmlRoot(Namespace = "http://DT", IsNullable = false)]
    public partial class ResultCollection : GeneralData
    {
        private long _id;
        private DateTime _date;
        /// <summary>
        /// The id strings start empty rather than null.
        /// </summary>
        private string _sourceId = string.Empty;
        private string _runId = string.Empty;
        private long _projectId;
        private long _taskId;
        private int _projectType;
        /// <summary>
        /// Null until assigned, and passed as is to GetChildrenContent.
        /// </summary>
        private ResultsPerQuery[] _resultsPerQuery_Array;

        /// <summary>
        /// Each property carries both DataMember and XmlElement attributes. The setter marks Status
        /// Updated on every assignment, including those made while deserializing.
        /// </summary>
        [DataMember]
        [XmlElement(ElementName = "Id", IsNullable = false)]
        public long Id { get { return _id; } set { _id = value; Status = DataStatus.Updated; } }

        [DataMember]
        [XmlElement(ElementName = "Date", IsNullable = false)]
        public DateTime Date { get { return _date; } set { _date = value; Status = DataStatus.Updated; } }

        [DataMember]
        [XmlElement(ElementName = "SourceId", IsNullable = false)]
        public string SourceId { get { return _sourceId; } set { _sourceId = value; Status = DataStatus.Updated; } }

        [DataMember]
        [XmlElement(ElementName = "RunId", IsNullable = false)]
        public string RunId { get { return _runId; } set { _runId = value; Status = DataStatus.Updated; } }

        [DataMember]
        [XmlElement(ElementName = "ProjectId", IsNullable = false)]
        public long ProjectId { get { return _projectId; } set { _projectId = value; Status = DataStatus.Updated; } }

        [DataMember]
        [XmlElement(ElementName = "TaskId", IsNullable = false)]
        public long TaskId { get { return _taskId; } set { _taskId = value; Status = DataStatus.Updated; } }

        [DataMember]
        [XmlElement(ElementName = "ProjectType", IsNullable = false)]
        public int ProjectType { get { return _projectType; } set { _projectType = value; Status = DataStatus.Updated; } }

        [DataMember]
        [XmlElement(ElementName = "ResultsPerQuery_Array", IsNullable = false)]
        public ResultsPerQuery[] ResultsPerQuery_Array { get { return _resultsPerQuery_Array; } set { _resultsPerQuery_Array = value; Status = DataStatus.Updated; } }

        public override string GetContent()
        {
            // Date and ProjectType are left out of the text.
            return GetContent("ResultCollection", GetContent("Id", Id), GetContent("RunId", RunId), GetContent("SourceId", SourceId),
                GetContent("ProjectId", ProjectId), GetContent("TaskId", TaskId), GetChildrenContent(ResultsPerQuery_Array, "ResultsPerQuery"));
        }
    }

    /// <summary>
    /// The result paths of one query, with the query's compilation and debug messages.
    /// </summary>
    [Serializable]
    [DataContract]
    [XmlRoot(Namespace = "http://DT", IsNullable = false)]
    public partial class ResultsPerQuery : GeneralData
    {
        private long _id;
        private SimpleQuery _query;
        private PathResults[] _path_Results_Array;
        /// <summary>
        /// The message arrays start empty, so the two getters below return "" on a new object. The
        /// setters can still store null, which the getters also handle.
        /// </summary>
        private string[] _compilation_Msgs = new string[0];
        private string[] _debug_Msgs = new string[0];

        [DataMember]
        [XmlElement(ElementName = "Id", IsNullable = false)]
        public long Id { get { return _id; } set { _id = value; Status = DataStatus.Updated; } }

        [DataMember]
        [XmlElement(ElementName = "Query", IsNullable = false)]
        public SimpleQuery Query { get { return _query; } set { _query = value; Status = DataStatus.Updated; } }

        [DataMember]
        [XmlElement(ElementName = "Path_Results_Array", IsNullable = false)]
        public PathResults[] Path_Results_Array { get { return _path_Results_Array; } set { _path_Results_Array = value; Status = DataStatus.Updated; } }

        /// <summary>
        /// XmlArray rather than XmlElement, so the messages are written inside one wrapper element
        /// with one child element per string.
        /// </summary>
        [DataMember]
        [XmlArray(ElementName = "Compilation_Msgs", IsNullable = false)]
        public string[] Compilation_Msgs { get { return _compilation_Msgs; } set { _compilation_Msgs = value; Status = DataStatus.Updated; } }

        [DataMember]
        [XmlArray(ElementName = "Debug_Msgs", IsNullable = false)]
        public string[] Debug_Msgs { get { return _debug_Msgs; } set { _debug_Msgs = value; Status = DataStatus.Updated; } }

        /// <summary>
        /// The compilation messages as one text, one message a line; empty when there are none.
        /// </summary>
        public string GetCompilationMessages()
        {
            // Joins with CRLF. For example, {"a","b"} gives "a\r\nb", while an empty array and
            // null both give "". Null entries in the array join as empty lines.
            return Compilation_Msgs == null ? string.Empty : string.Join("\r\n", Compilation_Msgs);
        }

        /// <summary>
        /// The debug messages as one text, one message a line; empty when there are none.
        /// </summary>
        public string GetDebugMessages()
        {
            // Same joining as GetCompilationMessages, applied to Debug_Msgs.
            return Debug_Msgs == null ? string.Empty : string.Join("\r\n", Debug_Msgs);
        }

        public override string GetContent()
        {
            // The compilation and debug messages are not part of this text.
            return GetContent("ResultsPerQuery", GetContent("Id", Id), GetContent("Query", Query),
                GetChildrenContent(Path_Results_Array, "PathResults"));
        }
    }

    /// <summary>
    /// One result path: its nodes, hashes and messages.
    /// </summary>
    [Serializable]
    [DataContract]
    [XmlRoot(Namespace = "http://DT", IsNullable = false)]
    public partial class PathResults : GeneralData
    {
        private long _id;
        private long _path_Id;
        private long _query_Id;
        /// <summary>
        /// Both hashes are stored as given; this class neither computes nor compares them.
        /// </summary>
        private long _result_Hash;
        private long _similarity_Hash;
        /// <summary>
        /// The message strings and RunId start empty rather than null.
        /// </summary>
        private string _compilationMsgs = string.Empty;
        private string _debugMsgs = string.Empty;
        private string _runId = string.Empty;
        private DateTime _date;
        private NodeResults[] _node_Array;

        [DataMember]
        [XmlElement(ElementName = "Id", IsNullable = false)]
        public long Id { get { return _id; } set { _id = value; Status = DataStatus.Updated; } }

        [DataMember]
        [XmlElement(ElementName = "Path_Id", IsNullable = false)]
        public long Path_Id { get { return _path_Id; } set { _path_Id = value; Status = DataStatus.Updated; } }

        [DataMember]
        [XmlElement(ElementName = "Query_Id", IsNullable = false)]
        public long Query_Id { get { return _query_Id; } set { _query_Id = value; Status = DataStatus.Updated; } }

        [DataMember]
        [XmlElement(ElementName = "Result_Hash", IsNullable = false)]
        public long Result_Hash { get { return _result_Hash; } set { _result_Hash = value; Status = DataStatus.Updated; } }

        [DataMember]
        [XmlElement(ElementName = "Similarity_Hash", IsNullable = false)]
        public long Similarity_Hash { get { return _similarity_Hash; } set { _similarity_Hash = value; Status = DataStatus.Updated; } }

        [DataMember]
        [XmlElement(ElementName = "CompilationMsgs")]
        public string CompilationMsgs { get { return _compilationMsgs; } set { _compilationMsgs = value; Status = DataStatus.Updated; } }

        [DataMember]
        [XmlElement(ElementName = "DebugMsgs")]
        public string DebugMsgs { get { return _debugMsgs; } set { _debugMsgs = value; Status = DataStatus.Updated; } }

        [DataMember]
        [XmlElement(ElementName = "RunId")]
        public string RunId { get { return _runId; } set { _runId = value; Status = DataStatus.Updated; } }

        [DataMember]
        [XmlElement(ElementName = "Date", IsNullable = false)]
        public DateTime Date { get { return _date; } set { _date = value; Status = DataStatus.Updated; } }

        [DataMember]
        [XmlElement(ElementName = "Node_Array", IsNullable = false)]
        public NodeResults[] Node_Array { get { return _node_Array; } set { _node_Array = value; Status = DataStatus.Updated; } }

        public override string GetContent()
        {
            // Includes ids, hashes and the node children; the messages, RunId and Date are
            // omitted.
            return GetContent("PathResults", GetContent("Id", Id), GetContent("Path_Id", Path_Id), GetContent("Query_Id", Query_Id),
                GetContent("Result_Hash", Result_Hash), GetContent("Similarity_Hash", Similarity_Hash),
                GetChildrenContent(Node_Array, "NodeResults"));
        }
    }

    /// <summary>
    /// Result counts of a scan per severity and its risk and quantity levels (0–100).
    /// </summary>
    [Serializable]
    [XmlRoot(Namespace = "http://DT", IsNullable = false)]
    public partial class VulnerabilityIndicator : GeneralData
    {
        /// <summary>
        /// Auto-properties with no DataMember attributes, so unlike the classes above, setting them
        /// leaves Status untouched.
        /// </summary>
        public int High { get; set; }
        public int Medium { get; set; }
        public int Low { get; set; }
        public int Information { get; set; }
        public int RiskLevel { get; set; }
        public int QuantityLevel { get; set; }

        public override string GetContent()
        {
            // Like PresetQuery, the text has no leading type name.
            return GetContent(GetContent("High", High), GetContent("Medium", Medium), GetContent("Low", Low),
                GetContent("Information", Information), GetContent("RiskLevel", RiskLevel), GetContent("QuantityLevel", QuantityLevel));
        }
    }
}

/// <summary>
/// A result path in the scan compare report (xsd type).
/// </summary>
[System.SerializableAttribute()]
[System.Xml.Serialization.XmlTypeAttribute(Namespace = "CxDataTypes.xsd")]
public partial class PathData
{
}

/// <summary>
/// A query in the scan compare report (xsd type).
/// </summary>
[System.SerializableAttribute()]
[System.Xml.Serialization.XmlTypeAttribute(Namespace = "CxDataTypes.xsd")]
public partial class QueryData
{
}
