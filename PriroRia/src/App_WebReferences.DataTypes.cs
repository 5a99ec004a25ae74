/*
 * Declares plain data classes and enums that XmlSerializer maps to and from the service's XML
 * messages, each carrying the same XML type namespace so element names line up with the contract.
 * Every response class extends CxWSBasicRepsonse, directly or through a chain of subclasses, and
 * adds public members that become child elements after the inherited ones. Entity classes such as
 * UserData, Group, CxWSResultPath and SystemSettings travel nested inside those responses as
 * single elements or arrays, and enums travel as their member names. No class here holds
 * behaviour, so the wire format is fixed only by member names, types and inheritance. Renaming any
 * of these changes what the other side must send.
 */
namespace PriroRia {
    using System;
    using System.Xml.Serialization;
    
    // The data classes of the service contract that App_WebReferences.QueryAndScanData.cs does not
    // hold: the response classes of its XmlInclude list and the entity and enum classes they carry.

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://Belvelio.com/")]
    public partial class CxWSResponseSessionID : CxWSBasicRepsonse {
        /// <summary>
        /// A null value is left out of the XML, and a missing element reads back as null. Callers
        /// should check it before use. CxWSResponseLoginData and CxWSResponseSaasLoginData inherit
        /// this field, so one login reply carries the session id together with the user details.
        /// </summary>
        public string SessionId;
    }
    
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://Belvelio.com/")]
    public partial class CxWSResponseLoginData : CxWSResponseSessionID {
        /// <summary>
        /// These fields are written after the inherited SessionId element, because XmlSerializer
        /// emits base-class members before derived ones. The bool flags below are value types with
        /// no null state, so a flag missing from incoming XML reads as false.
        /// </summary>
        public string FirstName;
        public string FamilyName;
        /// <summary>
        /// An int that reads as 0 when the element is absent, so code that turns it into a culture
        /// has to cope with 0.
        /// </summary>
        public int UserPreferedLanguageLCID;
        public bool IsScanner;
        public bool IsAllowedToCreateProject;
        public bool IsAllowedToChangeProject;
        public bool IsAllowedToManageCompanies;
        public bool IsAllowedToManagePostScanAction;
        /// <summary>
        /// The lowercase first letter is part of the element name, and XmlSerializer matches names
        /// case-sensitively. Renaming it to look like its neighbours would stop it binding to the
        /// incoming element.
        /// </summary>
        public bool isAllowedToManagePredefinedCommand;
        public bool IsAllowedToManagePresets;
        public bool IsAllowedToManageServer;
        public bool IsAllowedToManageUsers;
        public bool IsAllowedToViewCompanies;
        public bool IsAllowedToViewInstallationData;
        public bool IsAllowedToViewSp;
    }
    
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://Belvelio.com/")]
    public partial class CxWSResponseSaasLoginData : CxWSResponseLoginData {
    }
    
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://Belvelio.com/")]
    public partial class CXWSResponseScanReportStatus : CxWSBasicRepsonse {
        /// <summary>
        /// A plain bool, so a reply without this element reads as false rather than failing.
        /// </summary>
        public bool scanReportReady;
    }
    
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://Belvelio.com/")]
    public partial class CxWSResponceFileNames : CxWSBasicRepsonse {
        /// <summary>
        /// An absent element gives null, while an empty wrapper element gives a zero-length array,
        /// so callers need to handle both cases before iterating.
        /// </summary>
        public string[] fileNames;
    }
    
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://Belvelio.com/")]
    public partial class CxWSResponceQuerisForScan : CxWSBasicRepsonse {
        /// <summary>
        /// CxWSResponceQuerisForScanAndId, declared next, adds no members. Its instances therefore
        /// carry exactly this one array.
        /// </summary>
        public CxWSQueryVulnerabilityData[] Queries;
    }
    
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://Belvelio.com/")]
    public partial class CxWSResponceQuerisForScanAndId : CxWSResponceQuerisForScan {
    }
    
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://Belvelio.com/")]
    public partial class CxWSResponceResultPath : CxWSBasicRepsonse {
        /// <summary>
        /// Holds a single path, unlike CxWSResponseResultPaths, which carries an array of the same
        /// CxWSResultPath type.
        /// </summary>
        public CxWSResultPath Path;
    }
    
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://Belvelio.com/")]
    public partial class CxWSResponceScanCompareResults : CxWSBasicRepsonse {
        /// <summary>
        /// Each item is a CxWSSingleResultCompareData. Through its base class it carries every
        /// CxWSSingleResultData field, followed by QueryName, ScanID and ResultStatus.
        /// </summary>
        public CxWSSingleResultCompareData[] Results;
    }
    
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://Belvelio.com/")]
    public partial class CxWSResponceScanResults : CxWSBasicRepsonse {
        /// <summary>
        /// Items of the base result type only, with no compare status. A null array means the
        /// element was absent.
        /// </summary>
        public CxWSSingleResultData[] Results;
    }
    
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://Belvelio.com/")]
    public partial class CxWSResponseUsersLicenseData : CxWSBasicRepsonse {
        /// <summary>
        /// This class is the root of the license chain. CxWSResponseCompaniesLicenseData,
        /// CxWSResponseSPLicenseData, CxWSResponseServerManagersLicenseData and
        /// CxWSResponseServerLicenseData each add fields on top. A server license reply therefore
        /// carries 4 + 4 + 2 + 4 + 4 = 18 int counters, these four first. Nothing in these classes
        /// relates a Max value to its Current value.
        /// </summary>
        public int MaxScanners;
        public int CurrentScanners;
        public int MaxReviewers;
        public int CurrentReviewers;
    }
    
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://Belvelio.com/")]
    public partial class CxWSResponseCompaniesLicenseData : CxWSResponseUsersLicenseData {
        /// <summary>
        /// Both CxWsResponseCompanyProperties and CxWSResponseSPLicenseData extend this class. Each
        /// of them shares these eight ints, but neither gets the other's added fields.
        /// </summary>
        public int MaxCompanyManagers;
        public int CurrentCompanyManagers;
        public int MaxCompanyManagersWithAudit;
        public int CurrentCompanyManagersWithAudit;
    }
    
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://Belvelio.com/")]
    public partial class CxWsResponseCompanyProperties : CxWSResponseCompaniesLicenseData {
        /// <summary>
        /// A nested element with two bools. If the reply omits it, the field is null, so read its
        /// flags only after a null check.
        /// </summary>
        public CxPermission permission;
    }
    
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://Belvelio.com/")]
    public partial class CxWSResponseSPLicenseData : CxWSResponseCompaniesLicenseData {
        /// <summary>
        /// Only the SP branch and the classes below it carry these two counters. Company-properties
        /// replies do not.
        /// </summary>
        public int MaxSPManagers;
        public int CurrentSPManagers;
    }
    
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://Belvelio.com/")]
    public partial class CxWSResponseServerManagersLicenseData : CxWSResponseSPLicenseData {
        /// <summary>
        /// These four counters sit between the SP counters and the server-level ones in the
        /// serialized order.
        /// </summary>
        public int MaxServerManagers;
        public int CurrentServerManagers;
        public int MaxServerManagersWithAudit;
        public int CurrentServerManagersWithAudit;
    }
    
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://Belvelio.com/")]
    public partial class CxWSResponseServerLicenseData : CxWSResponseServerManagersLicenseData {
        /// <summary>
        /// This is the last class of the chain. Its four ints follow the fourteen inherited
        /// counters.
        /// </summary>
        public int MaxCompanies;
        public int CurrentCompanies;
        public int MaxSPs;
        public int CurrentSPs;
        /// <summary>
        /// Carried as text rather than as an int like the counters above. Numeric use needs
        /// parsing, and the value is null when the element is absent.
        /// </summary>
        public string MaxConcurrentScans;
        public string MaxLOC;
        public string HID;
        /// <summary>
        /// A string here, whereas WebClientApprovedUser.ExpirationDate is a System.DateTime. The
        /// two are formatted and parsed differently.
        /// </summary>
        public string ExpirationDate;
        /// <summary>
        /// Each entry pairs a language string with its own isSupported flag. The array can
        /// therefore list languages whose flag is false, and callers filter on the flag.
        /// </summary>
        public CxWSLicenseLanguage[] SupportedLanguages;
    }
    
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://Belvelio.com/")]
    public partial class CxWSResponseDomainUserList : CxWSBasicRepsonse {
        /// <summary>
        /// Items are CxDomainUser entries, which carry names, an email and a UPN but no id.
        /// </summary>
        public CxDomainUser[] UserList;
    }
    
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://Belvelio.com/")]
    public partial class CxWSResponseEngineServers : CxWSBasicRepsonse {
        /// <summary>
        /// The element name is lowercase "list". CxWSResponseSystemLanguages uses the same field
        /// name for SystemLanguage items, so only the enclosing response type tells the two apart.
        /// </summary>
        public CxEngineServer[] list;
    }
    
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://Belvelio.com/")]
    public partial class CxWSResponseEngineServerId : CxWSBasicRepsonse {
        /// <summary>
        /// A long that reads as 0 when missing. It matches the long type of CxEngineServer.id.
        /// </summary>
        public long id;
    }
    
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://Belvelio.com/")]
    public partial class CxWSResponseTransportedQueries : CxWSBasicRepsonse {
        /// <summary>
        /// CxWSResponseExistsingTransportedPresetQueries extends this class and adds PresetName and
        /// PresetNameExists after this array.
        /// </summary>
        public CxWSQuery[] Queries;
    }
    
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://Belvelio.com/")]
    public partial class CxWSResponseExistsingTransportedPresetQueries : CxWSResponseTransportedQueries {
        /// <summary>
        /// A null name is omitted from the XML, while PresetNameExists, as a bool, reads as false
        /// when absent.
        /// </summary>
        public string PresetName;
        public bool PresetNameExists;
    }
    
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://Belvelio.com/")]
    public partial class CxWSResponseFileSystemLayer : CxWSBasicRepsonse {
        /// <summary>
        /// Folder names come as a flat string array with no nesting. An absent element gives null
        /// rather than an empty array.
        /// </summary>
        public string[] FolderList;
    }
    
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://Belvelio.com/")]
    public partial class CxWSResponseGroupList : CxWSBasicRepsonse {
        /// <summary>
        /// A flat list of Group entries. CxWSResponseHierarchyGroupNodes carries the same group
        /// fields arranged as a tree instead.
        /// </summary>
        public Group[] GroupList;
    }
    
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://Belvelio.com/")]
    public partial class CxWSResponseHierarchyGroupNodes : CxWSBasicRepsonse {
        /// <summary>
        /// Top-level nodes only. Deeper levels sit in each node's Childs array.
        /// </summary>
        public HierarchyGroupNode[] HierarchyGroupNodes;
    }
    
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://Belvelio.com/")]
    public partial class CxWSResponseInstallationSettings : CxWSBasicRepsonse {
        /// <summary>
        /// InstallationSetting uses public auto-properties, which XmlSerializer maps to elements
        /// just as it maps fields.
        /// </summary>
        public InstallationSetting[] InstallationSettingsList;
    }
    
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://Belvelio.com/")]
    public partial class CxWSResponseNameList : CxWSBasicRepsonse {
        public string[] NameList;
    }
    
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://Belvelio.com/")]
    public partial class CxWSResponsePendingUsersList : CxWSBasicRepsonse {
        /// <summary>
        /// Pending users carry their groups in a field named Groups, not GroupList as in UserData.
        /// </summary>
        public WebClientPendingUser[] pendingUsersList;
    }
    
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://Belvelio.com/")]
    public partial class CxWSResponsePivotLayouts : CxWSBasicRepsonse {
        /// <summary>
        /// Layout items expose get/set properties, and XmlSerializer needs both accessors to
        /// round-trip them.
        /// </summary>
        public CxPivotLayout[] Layouts;
    }
    
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://Belvelio.com/")]
    public partial class CxWSResponsePivotTable : CxWSBasicRepsonse {
        /// <summary>
        /// A single nested table whose columns and rows come as separate arrays.
        /// </summary>
        public CxPivotTable PivotTable;
    }
    
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://Belvelio.com/")]
    public partial class CxWSResponsePredefinedCommands : CxWSBasicRepsonse {
        /// <summary>
        /// The same CxPredefinedCommand type also appears in SystemSettings.commands.
        /// </summary>
        public CxPredefinedCommand[] commands;
    }
    
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://Belvelio.com/")]
    public partial class CxWSResponsePreset : CxWSBasicRepsonse {
        /// <summary>
        /// A byte array, which XmlSerializer writes as base64 text. The field name matches the
        /// Preset class, but inside this class the name refers to the field.
        /// </summary>
        public byte[] Preset;
    }
    
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://Belvelio.com/")]
    public partial class CxWSResponsePresetDetails : CxWSBasicRepsonse {
        /// <summary>
        /// A single detail object. Its queryIds array lists query ids as longs.
        /// </summary>
        public CxPresetDetails preset;
    }
    
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://Belvelio.com/")]
    public partial class CxWSResponsePresetList : CxWSBasicRepsonse {
        /// <summary>
        /// Summary entries only. Query ids come from CxWSResponsePresetDetails instead.
        /// </summary>
        public Preset[] PresetList;
    }
    
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://Belvelio.com/")]
    public partial class CxWSResponseProfileData : CxWSBasicRepsonse {
        /// <summary>
        /// The field shares its type's name, which C# permits. The element name is therefore
        /// ProfileData.
        /// </summary>
        public ProfileData ProfileData;
    }
    
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://Belvelio.com/")]
    public partial class CxWSResponseProjectsData : CxWSBasicRepsonse {
        /// <summary>
        /// CxProjectData items carry a SourceType enum, which reads as Local when the element is
        /// missing.
        /// </summary>
        public CxProjectData[] ProjectsList;
    }
    
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://Belvelio.com/")]
    public partial class CxWSResponseProjectsDisplayData : CxWSBasicRepsonse {
        /// <summary>
        /// The element name starts lowercase, unlike ProjectsList in the class above.
        /// </summary>
        public ProjectDisplayData[] projectList;
    }
    
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://Belvelio.com/")]
    public partial class CxWSResponseQueries : CxWSBasicRepsonse {
        /// <summary>
        /// Base64 bytes in the XML. A missing element gives null, not an empty array.
        /// </summary>
        public byte[] Queries;
    }
    
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://Belvelio.com/")]
    public partial class CxWSResponseQueryDescription : CxWSBasicRepsonse {
        public string QueryDescription;
    }
    
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://Belvelio.com/")]
    public partial class CxWSResponseResultPaths : CxWSBasicRepsonse {
        /// <summary>
        /// An array of the same path type that CxWSResponceResultPath holds singly.
        /// </summary>
        public CxWSResultPath[] Paths;
    }
    
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://Belvelio.com/")]
    public partial class CxWSResponseResultStateList : CxWSBasicRepsonse {
        /// <summary>
        /// Each entry pairs an int ResultID with a display name.
        /// </summary>
        public ResultState[] ResultStateList;
    }
    
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://Belvelio.com/")]
    public partial class CxWSResponseScanProperties : CxWSBasicRepsonse {
        /// <summary>
        /// Comment is a string that is null when absent. Top5Vulnes is an ordinary array whose
        /// length its type does not fix.
        /// </summary>
        public string Comment;
        public ScanRiskLevel ScanRiskParams;
        public Vulerability[] Top5Vulnes;
    }
    
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://Belvelio.com/")]
    public partial class CxWSResponseScanResults : CxWSBasicRepsonse {
        /// <summary>
        /// Raw bytes sent as base64. Decoding them is left to the caller.
        /// </summary>
        public byte[] ScanResults;
    }
    
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://Belvelio.com/")]
    public partial class CxWSResponseSourceActionList : CxWSBasicRepsonse {
        /// <summary>
        /// Action here resolves to the class declared in this namespace, not System.Action. Types
        /// of the enclosing namespace are looked up before the using System directive inside it.
        /// </summary>
        public Action[] ActionList;
    }
    
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://Belvelio.com/")]
    public partial class CxWSResponseSourceContent : CxWSBasicRepsonse {
        /// <summary>
        /// A single string. A missing element leaves it null.
        /// </summary>
        public string Source;
    }
    
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://Belvelio.com/")]
    public partial class CxWSResponseSystemLanguages : CxWSBasicRepsonse {
        /// <summary>
        /// Each SystemLanguage pairs an int LCID with an isDefault flag. Nothing in the type limits
        /// how many entries have the flag set.
        /// </summary>
        public SystemLanguage[] list;
    }
    
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://Belvelio.com/")]
    public partial class CxWSResponseTeamData : CxWSBasicRepsonse {
        /// <summary>
        /// Each TeamData bundles three Group elements.
        /// </summary>
        public TeamData[] TeamDataList;
    }
    
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://Belvelio.com/")]
    public partial class CxWSResponseUserData : CxWSBasicRepsonse {
        /// <summary>
        /// Items are UserData, so each carries a nested RoleData and a GroupList.
        /// </summary>
        public UserData[] UserDataList;
    }
    
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://Belvelio.com/")]
    public partial class CxWsResponseSystemSettings : CxWSBasicRepsonse {
        /// <summary>
        /// A single nested settings object, null when the element is absent.
        /// </summary>
        public SystemSettings SysSettings;
    }
    
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://Belvelio.com/")]
    public partial class CxWSResponseBool : CxWSBasicRepsonse {
    }
    
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://Belvelio.com/")]
    public partial class CxWSResponseRunID : CxWSBasicRepsonse {
    }
    
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://Belvelio.com/")]
    public partial class CxWSResponseProjectID : CxWSBasicRepsonse {
        /// <summary>
        /// A long id that reads as 0 when the element is missing.
        /// </summary>
        public long ProjectID;
    }
    
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://Belvelio.com/")]
    public partial class CxWSResponseQueueRunID : CxWSBasicRepsonse {
        /// <summary>
        /// A string run id, the same type as CxWSResponseScanStatus.RunId.
        /// </summary>
        public string RunId;
    }
    
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://Belvelio.com/")]
    public partial class CxWSResponseCountLines : CxWSBasicRepsonse {
    }
    
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://Belvelio.com/")]
    public partial class CxWSResponseScanStatus : CxWSBasicRepsonse {
        /// <summary>
        /// RunId, ProjectName and TimeScheduled are reference types and are left out of the XML
        /// when null. The long ids read as 0 when missing.
        /// </summary>
        public string RunId;
        public long ProjectId;
        public string ProjectName;
        public long ScanId;
        /// <summary>
        /// An enum field reads as its first member, Queued, when the element is missing, because
        /// that member has the value 0.
        /// </summary>
        public CurrentStatusEnum CurrentStatus;
        public CxDateTime TimeScheduled;
    }
    
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://Belvelio.com/")]
    public partial class CxWSResponseScanStatusArray : CxWSBasicRepsonse {
        /// <summary>
        /// Each item is a full CxWSResponseScanStatus. It therefore repeats the base response
        /// members as well as the status fields.
        /// </summary>
        public CxWSResponseScanStatus[] StatusArr;
    }
    
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://Belvelio.com/")]
    public partial class CxWSResponseScansDisplayData : CxWSBasicRepsonse {
        
        /// <summary>
        /// Display rows for scans, carried as one array.
        /// </summary>
        public ScanDisplayData[] ScanList;
    }
    
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://Belvelio.com/")]
    public partial class CxWSResponseScanSummary : CxWSBasicRepsonse {
    }
    
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://Belvelio.com/")]
    public partial class CxWSResponseScanCompareSummary : CxWSBasicRepsonse {
    }
    
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://Belvelio.com/")]
    public partial class CxWSResponseScanCompareReport : CxWSBasicRepsonse {
    }
    
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://Belvelio.com/")]
    public partial class CxWSResponseConfigSetList : CxWSBasicRepsonse {
    }
    
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://Belvelio.com/")]
    public partial class CxWSResponseProjectConfig : CxWSBasicRepsonse {
    }
    
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://Belvelio.com/")]
    public partial class CxWSResponsProjectProperties : CxWSBasicRepsonse {
    }
    
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://Belvelio.com/")]
    public partial class CxWSResponsProjectChartData : CxWSBasicRepsonse {
    }
    
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://Belvelio.com/")]
    public partial class CxWSResponseProjectsScansList : CxWSBasicRepsonse {
    }
    
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://Belvelio.com/")]
    public partial class CxWSResponseShortQueryDescription : CxWSBasicRepsonse {
    }
    
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://Belvelio.com/")]
    public partial class CxWSResponseSaasPackage : CxWSBasicRepsonse {
    }
    
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://Belvelio.com/")]
    public partial class CxWSResponseBasicScanData : CxWSBasicRepsonse {
    }
    
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://Belvelio.com/")]
    public partial class CxWSResponseResultCollection : CxWSBasicRepsonse {
    }
    
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://Belvelio.com/")]
    public partial class CxWSResponseSourceContainer : CxWSBasicRepsonse {
    }
    
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://Belvelio.com/")]
    public partial class CxWSResponseSourceID : CxWSBasicRepsonse {
    }
    
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://Belvelio.com/")]
    public partial class CxWSResponseCache : CxWSBasicRepsonse {
    }
    
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://Belvelio.com/")]
    public partial class CXWSResponseResultSummary : CxWSBasicRepsonse {
    }
    
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://Belvelio.com/")]
    public partial class Credentials {
        /// <summary>
        /// This credential pair is embedded in both SourceControlSettings and SourceCodeSettings
        /// through fields named UserCredentials.
        /// </summary>
        public string User;
        public string Pass;
    }
    
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://Belvelio.com/")]
    public partial class UserData {
        /// <summary>
        /// An int id, while Group.ID and Role.ID are strings. WebClientUser extends this class
        /// without adding members, so it serializes the same fields.
        /// </summary>
        public int ID;
        public string UserName;
        public string FirstName;
        public string LastName;
        public string Email;
        public string Password;
        public string Phone;
        public string CellPhone;
        public string JobTitle;
        public string Skype;
        public string UPN;
        /// <summary>
        /// The element name is lowercase "country", while WebClientPendingUser uses "Country". The
        /// two classes do not share an element name for this value.
        /// </summary>
        public string country;
        public string CompanyName;
        public bool IsActive;
        public int UserPreferedLanguageLCID;
        /// <summary>
        /// Held as text, so any day arithmetic needs parsing first.
        /// </summary>
        public string willExpireAfterDays;
        /// <summary>
        /// A nested Role with string ID and Name. It is null when the element is absent.
        /// </summary>
        public Role RoleData;
        public Group[] GroupList;
    }
    
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://Belvelio.com/")]
    public partial class WebClientUser : UserData {
    }
    
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://Belvelio.com/")]
    public partial class WebClientPendingUser {
        /// <summary>
        /// The id is an int as in UserData, but CompanyID here is a string.
        /// </summary>
        public int ID;
        public string UserName;
        public string FirstName;
        public string LastName;
        public string Password;
        public string Email;
        public string Phone;
        public string CellPhone;
        public string JobTitle;
        public string Skype;
        public string Country;
        public string CompanyID;
        public string CompanyName;
        /// <summary>
        /// A reference type, so it is null when the element is absent.
        /// </summary>
        public CxDateTime CreatedDate;
        public Group[] Groups;
    }
    
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://Belvelio.com/")]
    public partial class WebClientApprovedUser {
        /// <summary>
        /// ExpirationDate is a System.DateTime value. An unset field holds DateTime.MinValue rather
        /// than null.
        /// </summary>
        public int ID;
        public Role RoleData;
        public System.DateTime ExpirationDate;
    }
    
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://Belvelio.com/")]
    public partial class SaasPendingUser {
    }
    
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://Belvelio.com/")]
    public partial class ProfileData {
        /// <summary>
        /// Uses the same field names as UserData but without an id, user name, password or groups.
        /// </summary>
        public string FirstName;
        public string LastName;
        public string Email;
        public string Phone;
        public string CellPhone;
        public string JobTitle;
        public string Skype;
        public int UserPreferedLanguageLCID;
    }
    
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://Belvelio.com/")]
    public partial class Group {
        /// <summary>
        /// ID and Guid are both strings. ProjectSettings.AssociatedGroupID is also a string, so it
        /// can hold either value without conversion.
        /// </summary>
        public string ID;
        public string Guid;
        public string GroupName;
        /// <summary>
        /// Reads as Undefined, the first GroupType member, when the element is missing.
        /// </summary>
        public GroupType Type;
    }
    
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://Belvelio.com/")]
    public partial class Role {
        /// <summary>
        /// The id is a string, unlike the int ids of users.
        /// </summary>
        public string ID;
        public string Name;
    }
    
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://Belvelio.com/")]
    public partial class TeamData {
        /// <summary>
        /// Three Group elements of the same type. Each level is told apart by its own Type value.
        /// </summary>
        public Group Team;
        public Group Company;
        public Group ServiceProvider;
    }
    
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://Belvelio.com/")]
    public partial class HierarchyGroupNode {
        /// <summary>
        /// Has the same four fields as Group, plus Childs, which makes the type recursive.
        /// </summary>
        public string ID;
        public string Guid;
        public string GroupName;
        public GroupType Type;
        /// <summary>
        /// Leaves can come as null or as an empty array. Code that walks the tree should treat both
        /// as having no children.
        /// </summary>
        public HierarchyGroupNode[] Childs;
    }
    
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://Belvelio.com/")]
    public partial class CxDomainUser {
        /// <summary>
        /// UPN here matches the UPN field of UserData by name and type.
        /// </summary>
        public string Username;
        public string FirstName;
        public string LastName;
        public string Email;
        public string UPN;
    }
    
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://Belvelio.com/")]
    public partial class CxPermission {
        /// <summary>
        /// Two bools that read as false when the element is missing.
        /// </summary>
        public bool ViewPreScanActions;
        public bool ViewPostScanActions;
    }
    
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://Belvelio.com/")]
    public partial class SystemSettings {
        /// <summary>
        /// The int settings read as 0 when their elements are missing, and the string settings read
        /// as null.
        /// </summary>
        public int MaxScans;
        public string ExecutablesFolder;
        public string ReportFolder;
        public string ResultFolder;
        public int CompletedScanShowTimeInMin;
        public string SMTPHost;
        /// <summary>
        /// An int port, so 0 results when the element is absent.
        /// </summary>
        public int SMTPPort;
        public string SMTPUserName;
        public string SMTPPassword;
        /// <summary>
        /// The encryption setting is a free string, not an enum, so no set of allowed values is
        /// enforced here.
        /// </summary>
        public string SMTPEncryption;
        public bool SMTPUseDefaultCredentials;
        public string WebServer;
        public bool AllowAutoSignIn;
        public int DefaultLanguage;
        /// <summary>
        /// Shares the CxPredefinedCommand type with CxWSResponsePredefinedCommands.commands.
        /// </summary>
        public CxPredefinedCommand[] commands;
    }
    
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://Belvelio.com/")]
    public partial class SystemLanguage {
        /// <summary>
        /// The LCID is an int and reads as 0 when missing.
        /// </summary>
        public int languageLCID;
        public bool isDefault;
    }
    
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://Belvelio.com/")]
    public partial class CxWSLicenseLanguage {
        /// <summary>
        /// The language is a string name here, unlike the int LCID in SystemLanguage.
        /// </summary>
        public string language;
        public bool isSupported;
    }
    
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://Belvelio.com/")]
    public partial class CxEngineServer {
        /// <summary>
        /// A long id, matching CxWSResponseEngineServerId.id. maxScans is an int.
        /// </summary>
        public long id;
        public string serverName;
        public string uri;
        public int maxScans;
    }
    
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://Belvelio.com/")]
    public partial class CxPredefinedCommand {
        public string Name;
        public string Command;
        /// <summary>
        /// Reads as SourceControlBeforeScan, the first member, when the element is missing.
        /// </summary>
        public CxPredefinedCommandType CommandType;
    }
    
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://Belvelio.com/")]
    public partial class Preset {
        /// <summary>
        /// A long id, the same type as ProjectSettings.PresetID and CxPresetDetails.id.
        /// </summary>
        public long ID;
        public string PresetName;
        public string owningUser;
        public bool isUserAllowToDelete;
        public bool isUserAllowToUpdate;
    }
    
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://Belvelio.com/")]
    public partial class CxPresetDetails {
        public long id;
        public string name;
        public string owningteam;
        public bool isPublic;
        public bool isUserAllowToUpdate;
        /// <summary>
        /// Long ids, the same type as QueryId in the result and vulnerability classes.
        /// </summary>
        public long[] queryIds;
    }
    
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://Belvelio.com/")]
    public partial class Action {
        /// <summary>
        /// The only field is ActionName, so an action travels as one string element.
        /// </summary>
        public string ActionName;
    }
    
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://Belvelio.com/")]
    public partial class CxPivotLayout {
        /// <summary>
        /// Public get/set auto-properties. XmlSerializer writes them as elements named after each
        /// property.
        /// </summary>
        public long Id { get; set; }
        public string Name { get; set; }
        public long ViewId { get; set; }
        public string ChartType { get; set; }
        /// <summary>
        /// Carried as one opaque string. XmlSerializer does not inspect its contents.
        /// </summary>
        public string SerializedData { get; set; }
    }
    
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://Belvelio.com/")]
    public partial class CxPivotTable {
        /// <summary>
        /// Columns and rows travel as two separate arrays.
        /// </summary>
        public CxPivotColumn[] Columns;
        public CxPivotRow[] Rows;
    }
    
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://Belvelio.com/")]
    public partial class CxPivotRow {
        /// <summary>
        /// An object array. XmlSerializer writes each item with an xsi:type naming its runtime
        /// type, so only types the serializer knows round-trip.
        /// </summary>
        public object[] Data;
    }
    
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://Belvelio.com/")]
    public partial class CxPivotColumn {
        /// <summary>
        /// Three strings. DataTypeName is text, not a System.Type.
        /// </summary>
        public string Name;
        public string DisplayName;
        public string DataTypeName;
    }
    
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://Belvelio.com/")]
    public partial class ScanPath {
        /// <summary>
        /// One path per entry. SourceCodeSettings.PathList holds a list of these.
        /// </summary>
        public string Path;
    }
    
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://Belvelio.com/")]
    public partial class SourceControlSettings {
        /// <summary>
        /// Port reads as 0 and each enum reads as its first member when missing: TFS, SSL and
        /// HEADS.
        /// </summary>
        public string ServerName;
        public int Port;
        public RepositoryType Repository;
        public string RepositoryName;
        public string ProtocolParameters;
        public SourceControlProtocolType Protocol;
        public Credentials UserCredentials;
        public bool UseSSH;
        public bool UseSSL;
        public string SSHPublicKey;
        public string SSHPrivateKey;
        /// <summary>
        /// The enum is written by member name, so only HEADS, TAGS or BRANCHTAGSANDHEADS are
        /// accepted on read.
        /// </summary>
        public GitLsRemoteViewType GitLsViewType;
    }
    
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://Belvelio.com/")]
    public partial class CxWSPathNode {
        /// <summary>
        /// Line, Column, Length, DOM_Id and MethodLine are ints that read as 0 when missing. The
        /// underscore in DOM_Id is part of the element name.
        /// </summary>
        public string FileName;
        public int Line;
        public int Column;
        public int Length;
        public string Name;
        public string FullName;
        public int DOM_Id;
        public int MethodLine;
    }
    
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://Belvelio.com/")]
    public partial class CxWSResultPath {
        /// <summary>
        /// State is a plain int rather than an enum. Any number round-trips unchecked.
        /// </summary>
        public long PathId;
        public string Comment;
        public int State;
        public CxWSPathNode[] Nodes;
    }
    
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://Belvelio.com/")]
    public partial class CxWSSingleResultData {
        public long QueryId;
        public long PathId;
        public string SourceFolder;
        public string SourceFile;
        public int SourceLine;
        public string SourceObject;
        public string DestFolder;
        public string DestFile;
        public int DestLine;
        public string DestObject;
        /// <summary>
        /// Severity and State are ints, so the XML carries numbers rather than CxWSResultSeverity
        /// names.
        /// </summary>
        public int Severity;
        public int State;
        public string AssignedUser;
        public string Comment;
    }
    
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://Belvelio.com/")]
    public partial class CxWSSingleResultCompareData : CxWSSingleResultData {
        /// <summary>
        /// These fields follow all inherited CxWSSingleResultData fields in the serialized order.
        /// </summary>
        public string QueryName;
        public long ScanID;
        /// <summary>
        /// Reads as Fixed, the first CompareStatusType member, when the element is missing.
        /// </summary>
        public CompareStatusType ResultStatus;
    }
    
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://Belvelio.com/")]
    public partial class CxWSQueryVulnerabilityData {
        public long QueryId;
        public string QueryName;
        public long GroupId;
        public int Severity;
        /// <summary>
        /// CWE and AmountOfResults are longs that read as 0 when absent.
        /// </summary>
        public long CWE;
        public long AmountOfResults;
    }
    
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://Belvelio.com/")]
    public partial class ResultState {
        /// <summary>
        /// An int id paired with a display name.
        /// </summary>
        public int ResultID;
        public string ResultName;
    }
    
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://Belvelio.com/")]
    public partial class ProjectDisplayData {
        /// <summary>
        /// The lowercase projectID gives a different element name from ProjectID in CxProjectData.
        /// </summary>
        public long projectID;
        public string ProjectName;
        public string Preset;
        public string Owner;
        public string Group;
        public string Company;
        public string ServiceProvider;
        public CxDateTime LastScanDate;
        /// <summary>
        /// An int that reads as 0 when missing.
        /// </summary>
        public int TotalScans;
        public UserPermission Permission;
    }
    
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://Belvelio.com/")]
    public partial class CxProjectData {
        public long ProjectID;
        public string ProjectName;
        public string Owner;
        public string Group;
        /// <summary>
        /// A CxProjectSourceType enum. It defaults to Local.
        /// </summary>
        public CxProjectSourceType SourceType;
    }
    
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://Belvelio.com/")]
    public partial class InstallationSetting {
        /// <summary>
        /// Public auto-properties, so each property maps to an element of the same name.
        /// </summary>
        public string Name { get; set; }
        public string Version { get; set; }
        public string Hotfix { get; set; }
        /// <summary>
        /// The element name is this property name character for character. Any rename changes which
        /// XML element binds to it.
        /// </summary>
        public string InstllationPath { get; set; }
        public bool IsInstalled { get; set; }
    }
    
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://Belvelio.com/")]
    public partial class ProjectSettings {
        public string ProjectName;
        public long PresetID;
        /// <summary>
        /// A string, the same type as Group.ID.
        /// </summary>
        public string AssociatedGroupID;
    }
    
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://Belvelio.com/")]
    public partial class ProjectConfiguration {
        /// <summary>
        /// Pairs the two settings objects. Either one is null when its element is absent.
        /// </summary>
        public ProjectSettings ProjectSettings;
        public SourceCodeSettings SourceCodeSettings;
    }
    
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://Belvelio.com/")]
    public partial class SourceCodeSettings {
        /// <summary>
        /// PathList is an array and SourcePullingAction is a string. UserCredentials and
        /// SourceControlSetting are nested objects.
        /// </summary>
        public ScanPath[] PathList;
        public Credentials UserCredentials;
        public SourceControlSettings SourceControlSetting;
        public string SourcePullingAction;
    }
    
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://Belvelio.com/")]
    public partial class LocalCodeContainer {
    }
    
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://Belvelio.com/")]
    public partial class CliScanArgs {
    }
    
    /// <summary>
    /// Enums are written by member name, so renaming a member breaks messages. An unset field holds
    /// Undefined, the member with value 0.
    /// </summary>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://Belvelio.com/")]
    public enum GroupType {
        Undefined, Server, SP, Company, Team, User, Project, PRO, Agent, AgentsPool,
    }
    
    /// <summary>
    /// Members get implicit values 0 to 3. An unset field holds TFS.
    /// </summary>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://Belvelio.com/")]
    public enum RepositoryType {
        TFS, SVN, TFS_GIT, CVS,
    }
    
    /// <summary>
    /// Two members with values 0 and 1, written by name.
    /// </summary>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://Belvelio.com/")]
    public enum CxWSPackageTypeEnum {
        CxQueriesValue, Corporate,
    }
    
    /// <summary>
    /// The default value is SourceControlBeforeScan, which is 0.
    /// </summary>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://Belvelio.com/")]
    public enum CxPredefinedCommandType {
        SourceControlBeforeScan, SourceControlAfterScan,
    }
    
    /// <summary>
    /// Values run 0 to 2 in the order listed, so an unset status is Fixed.
    /// </summary>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://Belvelio.com/")]
    public enum CompareStatusType {
        Fixed, Reoccured, New,
    }
    
    /// <summary>
    /// Five members with implicit values 0 to 4. An unset field holds AllResults.
    /// </summary>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://Belvelio.com/")]
    public enum PivotViewClientType {
        AllResults, SpillReports, Exposure, SpillReportsWithDateJump, AnalysisResultsExposureAggregated,
    }
    
    /// <summary>
    /// Implicit values run from cxInfo = 0 to cxHigh = 3, so numeric comparisons order them by
    /// position. For example, cxHigh (3) is greater than cxLow (1).
    /// </summary>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://Belvelio.com/")]
    public enum CxWSResultSeverity {
        cxInfo, cxLow, cxMedium, cxHigh,
    }
    
    /// <summary>
    /// The values start at 1. An unset field holds 0, which names no member, and XmlSerializer
    /// rejects values with no member name when writing.
    /// </summary>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://Belvelio.com/")]
    public enum CxWSResultLabelType {
        RemarkMask = 1, Severity = 2, State = 3, AssignedUser = 4,
    }
    
    /// <summary>
    /// The default is HEADS, which is 0.
    /// </summary>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://Belvelio.com/")]
    public enum GitLsRemoteViewType {
        HEADS, TAGS, BRANCHTAGSANDHEADS,
    }
    
    /// <summary>
    /// Four members with values 0 to 3. An unset field holds SSL.
    /// </summary>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://Belvelio.com/")]
    public enum SourceControlProtocolType {
        SSL, SSH, SSPI, PServer,
    }
    
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://Belvelio.com/")]
    public partial class CxClientType {
    }
    
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://Belvelio.com/")]
    public partial class QueryStatus {
    }
    
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://Belvelio.com/")]
    public partial class CxWSQueryType {
    }
    
    /// <summary>
    /// The default is Local, which is 0. The names go over the wire.
    /// </summary>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://Belvelio.com/")]
    public enum CxProjectSourceType {
        Local, TFS, Perforce, Dynamic,
    }
    
    /// <summary>
    /// Queued is 0 and Unknown is 6. A missing element reads as Queued.
    /// </summary>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://Belvelio.com/")]
    public enum CurrentStatusEnum {
        Queued, Working, Finished, Failed, Canceled, Deleted, Unknown,
    }
    
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://Belvelio.com/")]
    public partial class UserPermission {
    }
}
