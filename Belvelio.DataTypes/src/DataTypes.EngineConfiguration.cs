/*
 * Holds the engine settings as one serializable object, each setting with a default, and turns
 * them into text in two ways. The Id setter and every setting's setter store the value and then
 * set the inherited Status to Updated. The constructors set Status to New, so the object counts as
 * changed once any such property is assigned after construction. GetContent passes each property
 * through the GetContent(name, value) overloads. XMLContent builds a key/value XML document by
 * calling BuildConfigurationSection once per setting.
 */
using System;
using System.Linq;
using System.Text;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using Microsoft.Practices.EnterpriseLibrary.Validation;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;

namespace Belvelio.DataTypes
{
  /// <summary>
  /// XmlRoot with IsNullable false and DataContract let both XmlSerializer and
  /// DataContractSerializer write this object. XmlSerializer picks up every public read/write
  /// property, while the data contract carries only members marked DataMember, so a new setting
  /// needs DataMember to travel that way; XmlElement only fixes its XML element name.
  /// </summary>
  [XmlRoot(Namespace = "http://DT", IsNullable = false), DataContract]
  public class EngineConfiguration : GeneralData
  {

    /// <summary>
    /// These fields have no initializer, so a new object starts with Id 0 and these six flags
    /// false; every other Boolean setting defaults to true.
    /// </summary>
    private long _Id;
    private Boolean _ALL_MEMBERS;
    private Boolean _PROCESS_UNCOMPILED_FILES;
    private Boolean _LOAD_CDG_GRAPHS;
    private Boolean _START_PATH_FROM_MEMBERS;
    private Boolean _SKIP_DEAD_END;
    private Boolean _MAX_PATH_ALGORITHM;

    /// <summary>
    /// File_Name and Content start as empty strings rather than null; their setters and Name's are
    /// the only ones here that leave Status alone.
    /// </summary>
    private string _file_Name = String.Empty;
    private string _content = String.Empty;

    private Boolean _PROCESS_ASPX = true;
    private Boolean _PROCESS_ASCX = true;
    private Boolean _LOAD_NODE_TO_GRAPH = true;
    private Boolean _LOAD_NODE2GRAPH_ADDITIONAL_MEMBERS = true;
    /// <summary>
    /// The numeric limits keep these defaults until a setter or deserialization replaces them.
    /// Nothing in this class checks their range, so zero or negative values pass through unchanged
    /// to GetContent and XMLContent.
    /// </summary>
    private long _MEMORY_LIMIT = 250;
    private Boolean _JAVA_ENUM_ENABLED = true;
    private long _MAX_METHODS_TO_PROCESS = 9999999;
    private long _MAX_DOM_METHODS_TO_PROCESS = 9999999;
    private Boolean _PROCESS_RESOLVE = true;
    private Boolean _LOAD_DFG_GRAPHS = true;
    private Boolean _LOAD_CFG_GRAPHS = true;
    private long _MAX_PATH_LENGTH = 125;
    /// <summary>
    /// The default ends right after "Data Source=" with no source named.
    /// </summary>
    private string _ACCESS_CONNECTION_STRING = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=";
    private long _MAXIMUM_PROCESSING_TIME = 2880;
    /// <summary>
    /// This is the only negative default among the settings.
    /// </summary>
    private long _MINIMUM_AVAILABLE_MEMORY = -1;
    private long _MAXIMUM_VIRTUAL_MEMORY = 375;
    private long _MAX_PERSISTENT_OBJECTS = 150;
    private long _MAX_QUERY_TIME = 60;
    /// <summary>
    /// This field, FLOW_CACHE_LEVEL and MAX_NUMBER_OF_QUERIES are the only int settings; every
    /// other numeric setting is long, and changing a type changes the serialized form.
    /// </summary>
    private int _FLOW_CACHE_CLEAR_FREQUENCY = 4;
    private string _REFLECTOR_PATH = "C:\\Program Files\\Refl\\Reflector.exe";
    private int _FLOW_CACHE_LEVEL = 1;
    private Boolean _IS_JAVA_SCRIPT_ENABLED = true;
    private long _MAX_BAD_LINES = 50;
    private long _MAX_LINES_IN_A_ROW = 30;
    /// <summary>
    /// ENCODING is stored as a name string and only reported as a setting; XMLContent's own header
    /// declares windows-1252 whatever this holds.
    /// </summary>
    private string _ENCODING = "utf-8";
    private Boolean _GLOBAL_VARIABLES = true;
    private long _DFGTimeout = 40000000;
    private long _BULK_SIZE = 8;
    private int _MAX_NUMBER_OF_QUERIES = 4;
    private long _MAX_QUERY_TIME_PER_100K = 30;
    private long _MAX_CFG_SIZE = 20000;

    /// <summary>
    /// INCLUDE_LEVEL and INCREMENTAL_DEPTH are declared apart from the other settings but serialize
    /// the same way and appear near the end of both GetContent and XMLContent.
    /// </summary>
    private long _INCLUDE_LEVEL = 1;

    private long _INCREMENTAL_DEPTH = 3;
    
    /// <summary>
    /// Field initializers run before this body, so the defaults are already in place and setting
    /// them never went through the Status-changing setters.
    /// </summary>
    public EngineConfiguration()
		{
			Status = DataStatus.New;
		}

    /// <summary>
    /// Chains to the parameterless constructor, then sets File_Name and Content, whose setters
    /// leave Status alone; the object therefore still reads New, which is then set once more.
    /// </summary>
    public EngineConfiguration(string fn, string c)
      : this()
    {
      File_Name = fn;
      Content = c;
      Status = DataStatus.New;
    }

    /// <summary>
    /// Name has no XmlElement attribute, so XmlSerializer writes it under its property name;
    /// neither GetContent nor XMLContent includes it.
    /// </summary>
    [DataMember]
		public string Name { get; set; }
		
    [DataMember]
    public string File_Name { get { return _file_Name; } set { _file_Name = value; } }

    /// <summary>
    /// IsNullable = false means XmlSerializer omits a null Content instead of writing a nil
    /// element; the same holds for the string settings below.
    /// </summary>
    [DataMember, XmlElement(ElementName = "Content", IsNullable = false)]
    public string Content
    {
      get
      {
        return _content;
      }
      set { _content = value; }
    }

    /// <summary>
    /// Assigning Id also marks the object Updated, so setting an identifier after creating or
    /// loading the object counts as a change.
    /// </summary>
    [DataMember, XmlElement(ElementName = "Id", IsNullable = false)]
    public long Id { get { return _Id; } set { _Id = value; Status = DataStatus.Updated; } }

    /// <summary>
    /// Each setting from here on uses one pattern: the setter stores the value, then sets Status to
    /// Updated even if the value did not change. XmlSerializer and DataContractSerializer assign
    /// these properties through their setters, so a deserialized object ends Updated whenever any
    /// of them is present in the input.
    /// </summary>
    [XmlElement(ElementName = "ALL_MEMBERS", IsNullable = false), DataMember]
    public Boolean ALL_MEMBERS { get { return _ALL_MEMBERS; } set { _ALL_MEMBERS = value; Status = DataStatus.Updated; } }

    [XmlElement(ElementName = "PROCESS_ASPX", IsNullable = false), DataMember]
    public Boolean PROCESS_ASPX { get { return _PROCESS_ASPX; } set { _PROCESS_ASPX = value; Status = DataStatus.Updated; } }

    [DataMember, XmlElement(ElementName = "PROCESS_ASCX", IsNullable = false)]
    public Boolean PROCESS_ASCX { get { return _PROCESS_ASCX; } set { _PROCESS_ASCX = value; Status = DataStatus.Updated; } }

    [XmlElement(ElementName = "LOAD_NODE_TO_GRAPH", IsNullable = false), DataMember]
    public Boolean LOAD_NODE_TO_GRAPH { get { return _LOAD_NODE_TO_GRAPH; } set { _LOAD_NODE_TO_GRAPH = value; Status = DataStatus.Updated; } }

    [DataMember, XmlElement(ElementName = "LOAD_NODE2GRAPH_ADDITIONAL_MEMBERS", IsNullable = false)]
    public Boolean LOAD_NODE2GRAPH_ADDITIONAL_MEMBERS { get { return _LOAD_NODE2GRAPH_ADDITIONAL_MEMBERS; } set { _LOAD_NODE2GRAPH_ADDITIONAL_MEMBERS = value; Status = DataStatus.Updated; } }

    [XmlElement(ElementName = "MEMORY_LIMIT", IsNullable = false), DataMember]
    public long MEMORY_LIMIT { get { return _MEMORY_LIMIT; } set { _MEMORY_LIMIT = value; Status = DataStatus.Updated; } }

    [DataMember, XmlElement(ElementName = "PROCESS_UNCOMPILED_FILES", IsNullable = false)]
    public Boolean PROCESS_UNCOMPILED_FILES { get { return _PROCESS_UNCOMPILED_FILES; } set { _PROCESS_UNCOMPILED_FILES = value; Status = DataStatus.Updated; } }

    [DataMember, XmlElement(ElementName = "JAVA_ENUM_ENABLED", IsNullable = false)]
    public Boolean JAVA_ENUM_ENABLED { get { return _JAVA_ENUM_ENABLED; } set { _JAVA_ENUM_ENABLED = value; Status = DataStatus.Updated; } }

    [XmlElement(ElementName = "MAX_METHODS_TO_PROCESS", IsNullable = false), DataMember]
    public long MAX_METHODS_TO_PROCESS { get { return _MAX_METHODS_TO_PROCESS; } set { _MAX_METHODS_TO_PROCESS = value; Status = DataStatus.Updated; } }

    [XmlElement(ElementName = "MAX_DOM_METHODS_TO_PROCESS", IsNullable = false), DataMember]
    public long MAX_DOM_METHODS_TO_PROCESS { get { return _MAX_DOM_METHODS_TO_PROCESS; } set { _MAX_DOM_METHODS_TO_PROCESS = value; Status = DataStatus.Updated; } }

    [DataMember, XmlElement(ElementName = "PROCESS_RESOLVE", IsNullable = false)]
    public Boolean PROCESS_RESOLVE { get { return _PROCESS_RESOLVE; } set { _PROCESS_RESOLVE = value; Status = DataStatus.Updated; } }

    [DataMember, XmlElement(ElementName = "LOAD_CDG_GRAPHS", IsNullable = false)]
    public Boolean LOAD_CDG_GRAPHS { get { return _LOAD_CDG_GRAPHS; } set { _LOAD_CDG_GRAPHS = value; Status = DataStatus.Updated; } }

    [DataMember, XmlElement(ElementName = "LOAD_DFG_GRAPHS", IsNullable = false)]
    public Boolean LOAD_DFG_GRAPHS { get { return _LOAD_DFG_GRAPHS; } set { _LOAD_DFG_GRAPHS = value; Status = DataStatus.Updated; } }

    [DataMember, XmlElement(ElementName = "LOAD_CFG_GRAPHS", IsNullable = false)]
    public Boolean LOAD_CFG_GRAPHS { get { return _LOAD_CFG_GRAPHS; } set { _LOAD_CFG_GRAPHS = value; Status = DataStatus.Updated; } }

    [XmlElement(ElementName = "MAX_PATH_LENGTH", IsNullable = false), DataMember]
    public long MAX_PATH_LENGTH { get { return _MAX_PATH_LENGTH; } set { _MAX_PATH_LENGTH = value; Status = DataStatus.Updated; } }

    [XmlElement(ElementName = "ACCESS_CONNECTION_STRING", IsNullable = false), DataMember]
    public string ACCESS_CONNECTION_STRING { get { return _ACCESS_CONNECTION_STRING; } set { _ACCESS_CONNECTION_STRING = value; Status = DataStatus.Updated; } }

    [XmlElement(ElementName = "MAXIMUM_PROCESSING_TIME", IsNullable = false), DataMember]
    public long MAXIMUM_PROCESSING_TIME { get { return _MAXIMUM_PROCESSING_TIME; } set { _MAXIMUM_PROCESSING_TIME = value; Status = DataStatus.Updated; } }

    [DataMember, XmlElement(ElementName = "MINIMUM_AVAILABLE_MEMORY", IsNullable = false)]
    public long MINIMUM_AVAILABLE_MEMORY { get { return _MINIMUM_AVAILABLE_MEMORY; } set { _MINIMUM_AVAILABLE_MEMORY = value; Status = DataStatus.Updated; } }

    [XmlElement(ElementName = "MAXIMUM_VIRTUAL_MEMORY", IsNullable = false), DataMember]
    public long MAXIMUM_VIRTUAL_MEMORY { get { return _MAXIMUM_VIRTUAL_MEMORY; } set { _MAXIMUM_VIRTUAL_MEMORY = value; Status = DataStatus.Updated; } }

    [DataMember, XmlElement(ElementName = "MAX_PERSISTENT_OBJECTS", IsNullable = false)]
    public long MAX_PERSISTENT_OBJECTS { get { return _MAX_PERSISTENT_OBJECTS; } set { _MAX_PERSISTENT_OBJECTS = value; Status = DataStatus.Updated; } }

    [XmlElement(ElementName = "MAX_QUERY_TIME", IsNullable = false), DataMember]
    public long MAX_QUERY_TIME { get { return _MAX_QUERY_TIME; } set { _MAX_QUERY_TIME = value; Status = DataStatus.Updated; } }

    [DataMember, XmlElement(ElementName = "FLOW_CACHE_CLEAR_FREQUENCY", IsNullable = false)]
    public int FLOW_CACHE_CLEAR_FREQUENCY { get { return _FLOW_CACHE_CLEAR_FREQUENCY; } set { _FLOW_CACHE_CLEAR_FREQUENCY = value; Status = DataStatus.Updated; } }

    [DataMember, XmlElement(ElementName = "START_PATH_FROM_MEMBERS", IsNullable = false)]
    public Boolean START_PATH_FROM_MEMBERS { get { return _START_PATH_FROM_MEMBERS; } set { _START_PATH_FROM_MEMBERS = value; Status = DataStatus.Updated; } }

    /// <summary>
    /// The setter accepts any string, including null, which XMLContent then writes as an empty
    /// Value.
    /// </summary>
    [XmlElement(ElementName = "REFLECTOR_PATH", IsNullable = false), DataMember]
    public string REFLECTOR_PATH { get { return _REFLECTOR_PATH; } set { _REFLECTOR_PATH = value; Status = DataStatus.Updated; } }

    [DataMember, XmlElement(ElementName = "FLOW_CACHE_LEVEL", IsNullable = false)]
    public int FLOW_CACHE_LEVEL { get { return _FLOW_CACHE_LEVEL; } set { _FLOW_CACHE_LEVEL = value; Status = DataStatus.Updated; } }

    [DataMember, XmlElement(ElementName = "IS_JAVA_SCRIPT_ENABLED", IsNullable = false)]
    public Boolean IS_JAVA_SCRIPT_ENABLED { get { return _IS_JAVA_SCRIPT_ENABLED; } set { _IS_JAVA_SCRIPT_ENABLED = value; Status = DataStatus.Updated; } }

    [DataMember, XmlElement(ElementName = "MAX_BAD_LINES", IsNullable = false)]
    public long MAX_BAD_LINES { get { return _MAX_BAD_LINES; } set { _MAX_BAD_LINES = value; Status = DataStatus.Updated; } }

    [DataMember, XmlElement(ElementName = "MAX_LINES_IN_A_ROW", IsNullable = false)]
    public long MAX_LINES_IN_A_ROW { get { return _MAX_LINES_IN_A_ROW; } set { _MAX_LINES_IN_A_ROW = value; Status = DataStatus.Updated; } }

    [XmlElement(ElementName = "ENCODING", IsNullable = false), DataMember]
    public string ENCODING { get { return _ENCODING; } set { _ENCODING = value; Status = DataStatus.Updated; } }

    [DataMember, XmlElement(ElementName = "GLOBAL_VARIABLES", IsNullable = false)]
    public Boolean GLOBAL_VARIABLES { get { return _GLOBAL_VARIABLES; } set { _GLOBAL_VARIABLES = value; Status = DataStatus.Updated; } }

    /// <summary>
    /// The serialized XML element keeps the mixed-case name DFGTimeout, while GetContent and
    /// XMLContent use the key DFGTIMEOUT, so readers of those outputs must look for the upper-case
    /// spelling.
    /// </summary>
    [XmlElement(ElementName = "DFGTimeout", IsNullable = false), DataMember]
    public long DFGTimeout { get { return _DFGTimeout; } set { _DFGTimeout = value; Status = DataStatus.Updated; } }

    [DataMember, XmlElement(ElementName = "BULK_SIZE", IsNullable = false)]
    public long BULK_SIZE { get { return _BULK_SIZE; } set { _BULK_SIZE = value; Status = DataStatus.Updated; } }

    [XmlElement(ElementName = "MAX_NUMBER_OF_QUERIES", IsNullable = false), DataMember]
    public int MAX_NUMBER_OF_QUERIES { get { return _MAX_NUMBER_OF_QUERIES; } set { _MAX_NUMBER_OF_QUERIES = value; Status = DataStatus.Updated; } }

    [XmlElement(ElementName = "MAX_QUERY_TIME_PER_100K", IsNullable = false), DataMember]
    public long MAX_QUERY_TIME_PER_100K { get { return _MAX_QUERY_TIME_PER_100K; } set { _MAX_QUERY_TIME_PER_100K = value; Status = DataStatus.Updated; } }

    [DataMember, XmlElement(ElementName = "SKIP_DEAD_END", IsNullable = false)]
    public Boolean SKIP_DEAD_END { get { return _SKIP_DEAD_END; } set { _SKIP_DEAD_END = value; Status = DataStatus.Updated; } }

    [XmlElement(ElementName = "MAX_PATH_ALGORITHM", IsNullable = false), DataMember]
    public Boolean MAX_PATH_ALGORITHM { get { return _MAX_PATH_ALGORITHM; } set { _MAX_PATH_ALGORITHM = value; Status = DataStatus.Updated; } }

    [XmlElement(ElementName = "MAX_CFG_SIZE", IsNullable = false), DataMember]
    public long MAX_CFG_SIZE { get { return _MAX_CFG_SIZE; } set { _MAX_CFG_SIZE = value; Status = DataStatus.Updated; } }

    [XmlElement(ElementName = "INCLUDE_LEVEL", IsNullable = false), DataMember]
    public long INCLUDE_LEVEL { get { return _INCLUDE_LEVEL; } set { _INCLUDE_LEVEL = value; Status = DataStatus.Updated; } }

    [DataMember, XmlElement(ElementName = "INCREMENTAL_DEPTH", IsNullable = false)]
    public long INCREMENTAL_DEPTH { get { return _INCREMENTAL_DEPTH; } set { _INCREMENTAL_DEPTH = value; Status = DataStatus.Updated; } }

    /// <summary>
    /// Produces the content text by passing the type tag "EngineConfiguration" plus one
    /// GetContent(name, value) result per property to the multi-argument GetContent overload.
    /// Unlike XMLContent it also includes Id, File_Name and Content. Its argument order differs
    /// from XMLContent's: MAX_QUERY_TIME_PER_100K follows MEMORY_LIMIT here but MAX_QUERY_TIME
    /// there.
    /// </summary>
    public override string GetContent()
    {
      return GetContent("EngineConfiguration", // Type 
                        GetContent("Id", Id),
                        GetContent("File_Name", File_Name),
                        GetContent("Content", Content), 

                        GetContent("ACCESS_CONNECTION_STRING", ACCESS_CONNECTION_STRING),
                        GetContent("ALL_MEMBERS", ALL_MEMBERS),
                        GetContent("ENCODING", ENCODING),
                        GetContent("GLOBAL_VARIABLES", GLOBAL_VARIABLES),

                        GetContent("DFGTIMEOUT", DFGTimeout),
                        GetContent("BULK_SIZE", BULK_SIZE),
                        GetContent("MAX_NUMBER_OF_QUERIES", MAX_NUMBER_OF_QUERIES),
                        GetContent("FLOW_CACHE_LEVEL", FLOW_CACHE_LEVEL),
                        GetContent("IS_JAVA_SCRIPT_ENABLED", IS_JAVA_SCRIPT_ENABLED),
                        GetContent("JAVA_ENUM_ENABLED", JAVA_ENUM_ENABLED),
                        GetContent("LOAD_CDG_GRAPHS", LOAD_CDG_GRAPHS),
                        GetContent("LOAD_CFG_GRAPHS", LOAD_CFG_GRAPHS),
                        GetContent("LOAD_DFG_GRAPHS", LOAD_DFG_GRAPHS),
                        GetContent("LOAD_NODE_TO_GRAPH", LOAD_NODE_TO_GRAPH),
                        GetContent("LOAD_NODE2GRAPH_ADDITIONAL_MEMBERS", LOAD_NODE2GRAPH_ADDITIONAL_MEMBERS),
                        GetContent("MAX_BAD_LINES", MAX_BAD_LINES),
                        GetContent("MAX_DOM_METHODS_TO_PROCESS", MAX_DOM_METHODS_TO_PROCESS),
                        GetContent("MAX_LINES_IN_A_ROW", MAX_LINES_IN_A_ROW),
                        GetContent("MAX_METHODS_TO_PROCESS", MAX_METHODS_TO_PROCESS),
                        GetContent("MAX_PATH_LENGTH", MAX_PATH_LENGTH),
                        GetContent("MAX_PERSISTENT_OBJECTS", MAX_PERSISTENT_OBJECTS),
                        GetContent("MAX_QUERY_TIME", MAX_QUERY_TIME),
                        GetContent("MAXIMUM_PROCESSING_TIME", MAXIMUM_PROCESSING_TIME),
                        GetContent("MAXIMUM_VIRTUAL_MEMORY", MAXIMUM_VIRTUAL_MEMORY),
                        GetContent("MEMORY_LIMIT", MEMORY_LIMIT),
                        GetContent("MAX_QUERY_TIME_PER_100K", MAX_QUERY_TIME_PER_100K),
                        GetContent("MINIMUM_AVAILABLE_MEMORY", MINIMUM_AVAILABLE_MEMORY),
                        GetContent("PROCESS_ASCX", PROCESS_ASCX),
                        GetContent("PROCESS_ASPX", PROCESS_ASPX),
                        GetContent("PROCESS_RESOLVE", PROCESS_RESOLVE),
                        GetContent("PROCESS_UNCOMPILED_FILES", PROCESS_UNCOMPILED_FILES),
                        GetContent("REFLECTOR_PATH", REFLECTOR_PATH),
                        GetContent("START_PATH_FROM_MEMBERS", START_PATH_FROM_MEMBERS),
                        GetContent("FLOW_CACHE_CLEAR_FREQUENCY", FLOW_CACHE_CLEAR_FREQUENCY),
                        GetContent("SKIP_DEAD_END", SKIP_DEAD_END),
                        GetContent("MAX_CFG_SIZE", MAX_CFG_SIZE),
                        GetContent("INCLUDE_LEVEL", INCLUDE_LEVEL),
                        GetContent("INCREMENTAL_DEPTH", INCREMENTAL_DEPTH),
                        GetContent("MAX_PATH_ALGORITHM", MAX_PATH_ALGORITHM));
    }

    /// <summary>
    /// Being read-only, this is skipped by XmlSerializer despite its XmlElement attribute, and it
    /// has no DataMember. The text is rebuilt from the current property values on every read and
    /// lists every setting but not Id, File_Name, Content or Name.
    /// </summary>
    [XmlElement(ElementName = "XMLContent", IsNullable = false)]
    public string XMLContent
    {
      get
      {
        string xmlConfigurationXMLContent = string.Empty;
        StringBuilder sb = new StringBuilder();
        // The declaration is fixed to windows-1252 and does not follow the ENCODING setting, so
        // bytes written from this string must use that encoding to match it.
        xmlConfigurationXMLContent = "<?xml version=\"1.0\" encoding=\"windows-1252\" ?>";
        sb.Append(xmlConfigurationXMLContent);

        // All Configuration entries sit under one Root_Element in the order of the Append calls
        // below; Boolean settings come out as True or False through ToString.
        sb.Append("<Root_Element>");
        sb.Append(BuildConfigurationSection("ACCESS_CONNECTION_STRING", ACCESS_CONNECTION_STRING));
        sb.Append(BuildConfigurationSection("ALL_MEMBERS", ALL_MEMBERS));
        sb.Append(BuildConfigurationSection("ENCODING", ENCODING));
        sb.Append(BuildConfigurationSection("GLOBAL_VARIABLES", GLOBAL_VARIABLES));
        sb.Append(BuildConfigurationSection("DFGTIMEOUT", DFGTimeout));
        sb.Append(BuildConfigurationSection("BULK_SIZE", BULK_SIZE));
        sb.Append(BuildConfigurationSection("MAX_NUMBER_OF_QUERIES", MAX_NUMBER_OF_QUERIES));
        sb.Append(BuildConfigurationSection("FLOW_CACHE_LEVEL", FLOW_CACHE_LEVEL));
        sb.Append(BuildConfigurationSection("IS_JAVA_SCRIPT_ENABLED", IS_JAVA_SCRIPT_ENABLED));
        sb.Append(BuildConfigurationSection("JAVA_ENUM_ENABLED", JAVA_ENUM_ENABLED));
        sb.Append(BuildConfigurationSection("LOAD_CDG_GRAPHS", LOAD_CDG_GRAPHS));
        sb.Append(BuildConfigurationSection("LOAD_CFG_GRAPHS", LOAD_CFG_GRAPHS));
        sb.Append(BuildConfigurationSection("LOAD_DFG_GRAPHS", LOAD_DFG_GRAPHS));
        sb.Append(BuildConfigurationSection("LOAD_NODE_TO_GRAPH", LOAD_NODE_TO_GRAPH));
        sb.Append(BuildConfigurationSection("LOAD_NODE2GRAPH_ADDITIONAL_MEMBERS", LOAD_NODE2GRAPH_ADDITIONAL_MEMBERS));
        sb.Append(BuildConfigurationSection("MAX_BAD_LINES", MAX_BAD_LINES));
        sb.Append(BuildConfigurationSection("MAX_DOM_METHODS_TO_PROCESS", MAX_DOM_METHODS_TO_PROCESS));
        sb.Append(BuildConfigurationSection("MAX_LINES_IN_A_ROW", MAX_LINES_IN_A_ROW));
        sb.Append(BuildConfigurationSection("MAX_METHODS_TO_PROCESS", MAX_METHODS_TO_PROCESS));
        sb.Append(BuildConfigurationSection("MAX_PATH_LENGTH", MAX_PATH_LENGTH));
        sb.Append(BuildConfigurationSection("MAX_PERSISTENT_OBJECTS", MAX_PERSISTENT_OBJECTS));
        sb.Append(BuildConfigurationSection("MAX_QUERY_TIME", MAX_QUERY_TIME));
        sb.Append(BuildConfigurationSection("MAX_QUERY_TIME_PER_100K", MAX_QUERY_TIME_PER_100K));
        sb.Append(BuildConfigurationSection("MAXIMUM_PROCESSING_TIME", MAXIMUM_PROCESSING_TIME));
        sb.Append(BuildConfigurationSection("MAXIMUM_VIRTUAL_MEMORY", MAXIMUM_VIRTUAL_MEMORY));
        sb.Append(BuildConfigurationSection("MEMORY_LIMIT", MEMORY_LIMIT));
        sb.Append(BuildConfigurationSection("MINIMUM_AVAILABLE_MEMORY", MINIMUM_AVAILABLE_MEMORY));
        sb.Append(BuildConfigurationSection("PROCESS_ASCX", PROCESS_ASCX));
        sb.Append(BuildConfigurationSection("PROCESS_ASPX", PROCESS_ASPX));
        sb.Append(BuildConfigurationSection("PROCESS_RESOLVE", PROCESS_RESOLVE));
        sb.Append(BuildConfigurationSection("PROCESS_UNCOMPILED_FILES", PROCESS_UNCOMPILED_FILES));
        sb.Append(BuildConfigurationSection("REFLECTOR_PATH", REFLECTOR_PATH));
        sb.Append(BuildConfigurationSection("START_PATH_FROM_MEMBERS", START_PATH_FROM_MEMBERS));
        sb.Append(BuildConfigurationSection("FLOW_CACHE_CLEAR_FREQUENCY", FLOW_CACHE_CLEAR_FREQUENCY));
        sb.Append(BuildConfigurationSection("SKIP_DEAD_END", SKIP_DEAD_END));
        sb.Append(BuildConfigurationSection("MAX_PATH_ALGORITHM", MAX_PATH_ALGORITHM));
        sb.Append(BuildConfigurationSection("MAX_CFG_SIZE", MAX_CFG_SIZE));
        sb.Append(BuildConfigurationSection("INCLUDE_LEVEL", INCLUDE_LEVEL));
        sb.Append(BuildConfigurationSection("INCREMENTAL_DEPTH", INCREMENTAL_DEPTH));
        sb.Append("</Root_Element>");

        return sb.ToString();
      }
    }

    /// <summary>
    /// Formats one setting as a Configuration element with Key and Value children, each on its own
    /// CRLF-ended line with tab indentation. For example, ("BULK_SIZE", 8L) gives a leading CRLF,
    /// then &lt;Configuration&gt;, &lt;Key&gt;BULK_SIZE&lt;/Key&gt;, &lt;Value&gt;8&lt;/Value&gt;
    /// and &lt;/Configuration&gt; on successive lines.
    /// </summary>
    private string BuildConfigurationSection(string pName, object pValue)
    {

      // Starting with CRLF puts each entry on a new line after the previous text, including the
      // first entry after <Root_Element>.
      string xmlConfigurationSection = "\r\n";
      xmlConfigurationSection = xmlConfigurationSection + "	<Configuration>\r\n";
      xmlConfigurationSection = xmlConfigurationSection + "		<Key>" + pName + "</Key>\r\n";
      // A null value, such as a string setting assigned null, becomes an empty Value element
      // instead of causing a null dereference.
      xmlConfigurationSection = xmlConfigurationSection + "		<Value>" + (pValue == null ? string.Empty : pValue.ToString()) + "</Value>\r\n";
      xmlConfigurationSection = xmlConfigurationSection + "	</Configuration>\r\n";
      return xmlConfigurationSection;
    }

  }

}
