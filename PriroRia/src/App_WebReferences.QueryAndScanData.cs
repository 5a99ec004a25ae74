namespace PriroRia {
    using System.Xml.Serialization;
    using System;
    using System.Web.Services.Protocols;
    using System.Diagnostics;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.5420")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CxWSResponsePendingUsersList))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CxWSResponseGroupList))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CxWSResponseResultStateList))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CxWSResponseSourceContent))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CxWSResponseQueryDescription))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CxWSResponseScanResults))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CxWSResponseNameList))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CXWSResponseScanReportStatus))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CxWSResponseScanStatusArray))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CxWSResponseTransportedQueries))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CxWSResponseExistsingTransportedPresetQueries))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CxWSResponseScanCompareReport))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CxWSResponsePreset))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CxWSResponseQueries))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CxWSResponseRunID))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CxWSResponseEngineServerId))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CxWSResponseEngineServers))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CxWSResponseSaasPackage))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CxWSResponseSessionID))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CxWSResponseLoginData))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CxWSResponseSaasLoginData))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CxWSResponseScanSummary))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CxWSResponseShortQueryDescription))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CxWSResponsePivotLayouts))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CxWSResponseScanStatus))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CxWSResponsePivotTable))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CxWSResponseBool))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CxWSResponseUserData))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CxWSResponseProjectsData))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CxWSResponsePredefinedCommands))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CxWSResponseResultPaths))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CxWSResponseProjectsScansList))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CxWSResponsePresetList))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CxWSResponceFileNames))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CxWSResponseInstallationSettings))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CxWsResponseSystemSettings))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CxWSResponseSystemLanguages))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CxWSResponceResultPath))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CxWSResponseProjectConfig))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CxWSResponseProjectsDisplayData))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CxWSResponseTeamData))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CxWSResponceScanResults))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CxWSResponceQuerisForScanAndId))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CxWSResponseScansDisplayData))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CxWSResponseDomainUserList))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CxWSResponseUsersLicenseData))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CxWSResponseCompaniesLicenseData))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CxWsResponseCompanyProperties))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CxWSResponseSPLicenseData))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CxWSResponseServerManagersLicenseData))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CxWSResponseServerLicenseData))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CxWSResponseHierarchyGroupNodes))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CxWSResponseProfileData))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CxWSResponceQuerisForScan))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CxWSResponseProjectID))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CxWSResponseSourceActionList))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CxWSResponseFileSystemLayer))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CxWSResponseConfigSetList))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CxWSResponceScanCompareResults))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CxWSResponseScanProperties))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CxWSResponsProjectChartData))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CxWSResponsProjectProperties))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CxWSResponseCache))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CxWSResponseSourceContainer))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CxWSResponseSourceID))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CXWSResponseResultSummary))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CxWSResponseResultCollection))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CxWSResponseBasicScanData))]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://Belvelio.com/")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CxWSResponseQueueRunID))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CxWSResponseCountLines))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CxWSResponseScanCompareSummary))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CxWSResponsePresetDetails))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CxQueryCollectionResponse))]
    public partial class CxWSBasicRepsonse {
        
        private bool isSuccesfullField;
        
        private string errorMessageField;
        
        /// <remarks/>
        public bool IsSuccesfull {
            get {
                return this.isSuccesfullField;
            }
            set {
                this.isSuccesfullField = value;
            }
        }
        
        /// <remarks/>
        public string ErrorMessage {
            get {
                return this.errorMessageField;
            }
            set {
                this.errorMessageField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.5420")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://Belvelio.com/")]
    public partial class CxQueryCollectionResponse : CxWSBasicRepsonse {
        
        private CxWSQueryGroup[] queryGroupsField;
        
        /// <remarks/>
        public CxWSQueryGroup[] QueryGroups {
            get {
                return this.queryGroupsField;
            }
            set {
                this.queryGroupsField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.5420")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://Belvelio.com/")]
    public partial class CxWSQueryGroup {
        
        private string nameField;
        
        private int[] impactsField;
        
        private long packageIdField;
        
        private CxWSQuery[] queriesField;
        
        private bool isReadOnlyField;
        
        private bool isEncryptedField;
        
        private string descriptionField;
        
        private int languageField;
        
        private string languageNameField;
        
        private string packageTypeNameField;
        
        private long projectIdField;
        
        private CxWSPackageTypeEnum packageTypeField;
        
        private string packageFullNameField;
        
        private QueryStatus statusField;
        
        /// <remarks/>
        public string Name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        /// <remarks/>
        public int[] Impacts {
            get {
                return this.impactsField;
            }
            set {
                this.impactsField = value;
            }
        }
        
        /// <remarks/>
        public long PackageId {
            get {
                return this.packageIdField;
            }
            set {
                this.packageIdField = value;
            }
        }
        
        /// <remarks/>
        public CxWSQuery[] Queries {
            get {
                return this.queriesField;
            }
            set {
                this.queriesField = value;
            }
        }
        
        /// <remarks/>
        public bool IsReadOnly {
            get {
                return this.isReadOnlyField;
            }
            set {
                this.isReadOnlyField = value;
            }
        }
        
        /// <remarks/>
        public bool IsEncrypted {
            get {
                return this.isEncryptedField;
            }
            set {
                this.isEncryptedField = value;
            }
        }
        
        /// <remarks/>
        public string Description {
            get {
                return this.descriptionField;
            }
            set {
                this.descriptionField = value;
            }
        }
        
        /// <remarks/>
        public int Language {
            get {
                return this.languageField;
            }
            set {
                this.languageField = value;
            }
        }
        
        /// <remarks/>
        public string LanguageName {
            get {
                return this.languageNameField;
            }
            set {
                this.languageNameField = value;
            }
        }
        
        /// <remarks/>
        public string PackageTypeName {
            get {
                return this.packageTypeNameField;
            }
            set {
                this.packageTypeNameField = value;
            }
        }
        
        /// <remarks/>
        public long ProjectId {
            get {
                return this.projectIdField;
            }
            set {
                this.projectIdField = value;
            }
        }
        
        /// <remarks/>
        public CxWSPackageTypeEnum PackageType {
            get {
                return this.packageTypeField;
            }
            set {
                this.packageTypeField = value;
            }
        }
        
        /// <remarks/>
        public string PackageFullName {
            get {
                return this.packageFullNameField;
            }
            set {
                this.packageFullNameField = value;
            }
        }
        
        /// <remarks/>
        public QueryStatus Status {
            get {
                return this.statusField;
            }
            set {
                this.statusField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.5420")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://Belvelio.com/")]
    public partial class CxWSQuery {
        
        private string nameField;
        
        private long queryIdField;
        
        private string sourceField;
        
        private long cweField;
        
        private bool isExecutableField;
        
        private bool isEncryptedField;
        
        private int severityField;
        
        private long packageIdField;
        
        private QueryStatus statusField;
        
        private CxWSQueryType typeField;
        
        /// <remarks/>
        public string Name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        /// <remarks/>
        public long QueryId {
            get {
                return this.queryIdField;
            }
            set {
                this.queryIdField = value;
            }
        }
        
        /// <remarks/>
        public string Source {
            get {
                return this.sourceField;
            }
            set {
                this.sourceField = value;
            }
        }
        
        /// <remarks/>
        public long Cwe {
            get {
                return this.cweField;
            }
            set {
                this.cweField = value;
            }
        }
        
        /// <remarks/>
        public bool IsExecutable {
            get {
                return this.isExecutableField;
            }
            set {
                this.isExecutableField = value;
            }
        }
        
        /// <remarks/>
        public bool IsEncrypted {
            get {
                return this.isEncryptedField;
            }
            set {
                this.isEncryptedField = value;
            }
        }
        
        /// <remarks/>
        public int Severity {
            get {
                return this.severityField;
            }
            set {
                this.severityField = value;
            }
        }
        
        /// <remarks/>
        public long PackageId {
            get {
                return this.packageIdField;
            }
            set {
                this.packageIdField = value;
            }
        }
        
        /// <remarks/>
        public QueryStatus Status {
            get {
                return this.statusField;
            }
            set {
                this.statusField = value;
            }
        }
        
        /// <remarks/>
        public CxWSQueryType Type {
            get {
                return this.typeField;
            }
            set {
                this.typeField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.5420")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://Belvelio.com/")]
    public partial class CxWsScanCompareCount {
        
        private int newField;
        
        private int fixedField;
        
        private int reOccuredField;
        
        /// <remarks/>
        public int New {
            get {
                return this.newField;
            }
            set {
                this.newField = value;
            }
        }
        
        /// <remarks/>
        public int Fixed {
            get {
                return this.fixedField;
            }
            set {
                this.fixedField = value;
            }
        }
        
        /// <remarks/>
        public int ReOccured {
            get {
                return this.reOccuredField;
            }
            set {
                this.reOccuredField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.5420")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://Belvelio.com/")]
    public partial class Vulerability {
        
        private string nameField;
        
        private string severityField;
        
        private long countField;
        
        /// <remarks/>
        public string Name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        /// <remarks/>
        public string Severity {
            get {
                return this.severityField;
            }
            set {
                this.severityField = value;
            }
        }
        
        /// <remarks/>
        public long Count {
            get {
                return this.countField;
            }
            set {
                this.countField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.5420")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://Belvelio.com/")]
    public partial class ScanDisplayData {
        
        private long scanIDField;
        
        private bool isAllowedToDeleteField;
        
        private CxDateTime queuedDateTimeField;
        
        private int riskLevelScoreField;
        
        private CxDateTime finishedDateTimeField;
        
        private long projectIdField;
        
        private string projectNameField;
        
        private string projectOwnerField;
        
        private string teamNameField;
        
        private bool isIncrementalField;
        
        private long lOCField;
        
        private int highSeverityResultsField;
        
        private int mediumSeverityResultsField;
        
        private int lowSeverityResultsField;
        
        /// <remarks/>
        public long ScanID {
            get {
                return this.scanIDField;
            }
            set {
                this.scanIDField = value;
            }
        }
        
        /// <remarks/>
        public bool IsAllowedToDelete {
            get {
                return this.isAllowedToDeleteField;
            }
            set {
                this.isAllowedToDeleteField = value;
            }
        }
        
        /// <remarks/>
        public CxDateTime QueuedDateTime {
            get {
                return this.queuedDateTimeField;
            }
            set {
                this.queuedDateTimeField = value;
            }
        }
        
        /// <remarks/>
        public int RiskLevelScore {
            get {
                return this.riskLevelScoreField;
            }
            set {
                this.riskLevelScoreField = value;
            }
        }
        
        /// <remarks/>
        public CxDateTime FinishedDateTime {
            get {
                return this.finishedDateTimeField;
            }
            set {
                this.finishedDateTimeField = value;
            }
        }
        
        /// <remarks/>
        public long ProjectId {
            get {
                return this.projectIdField;
            }
            set {
                this.projectIdField = value;
            }
        }
        
        /// <remarks/>
        public string ProjectName {
            get {
                return this.projectNameField;
            }
            set {
                this.projectNameField = value;
            }
        }
        
        /// <remarks/>
        public string ProjectOwner {
            get {
                return this.projectOwnerField;
            }
            set {
                this.projectOwnerField = value;
            }
        }
        
        /// <remarks/>
        public string TeamName {
            get {
                return this.teamNameField;
            }
            set {
                this.teamNameField = value;
            }
        }
        
        /// <remarks/>
        public bool IsIncremental {
            get {
                return this.isIncrementalField;
            }
            set {
                this.isIncrementalField = value;
            }
        }
        
        /// <remarks/>
        public long LOC {
            get {
                return this.lOCField;
            }
            set {
                this.lOCField = value;
            }
        }
        
        /// <remarks/>
        public int HighSeverityResults {
            get {
                return this.highSeverityResultsField;
            }
            set {
                this.highSeverityResultsField = value;
            }
        }
        
        /// <remarks/>
        public int MediumSeverityResults {
            get {
                return this.mediumSeverityResultsField;
            }
            set {
                this.mediumSeverityResultsField = value;
            }
        }
        
        /// <remarks/>
        public int LowSeverityResults {
            get {
                return this.lowSeverityResultsField;
            }
            set {
                this.lowSeverityResultsField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.5420")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://Belvelio.com/")]
    public partial class CxDateTime {
        
        private int hourField;
        
        private int minuteField;
        
        private int secondField;
        
        private int dayField;
        
        private int monthField;
        
        private int yearField;
        
        /// <remarks/>
        public int Hour {
            get {
                return this.hourField;
            }
            set {
                this.hourField = value;
            }
        }
        
        /// <remarks/>
        public int Minute {
            get {
                return this.minuteField;
            }
            set {
                this.minuteField = value;
            }
        }
        
        /// <remarks/>
        public int Second {
            get {
                return this.secondField;
            }
            set {
                this.secondField = value;
            }
        }
        
        /// <remarks/>
        public int Day {
            get {
                return this.dayField;
            }
            set {
                this.dayField = value;
            }
        }
        
        /// <remarks/>
        public int Month {
            get {
                return this.monthField;
            }
            set {
                this.monthField = value;
            }
        }
        
        /// <remarks/>
        public int Year {
            get {
                return this.yearField;
            }
            set {
                this.yearField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.5420")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://Belvelio.com/")]
    public partial class ResultStateData {
        
        private long scanIdField;
        
        private long pathIdField;
        
        private long projectIdField;
        
        private string remarksField;
        
        private int resultLabelTypeField;
        
        private string dataField;

        /// <remarks/>
        public long scanId {
            get {
                return this.scanIdField;
            }
            set {
                this.scanIdField = value;
            }
        }
        
        /// <remarks/>
        public long PathId {
            get {
                return this.pathIdField;
            }
            set {
                this.pathIdField = value;
            }
        }
        
        /// <remarks/>
        public long projectId {
            get {
                return this.projectIdField;
            }
            set {
                this.projectIdField = value;
            }
        }
        
        /// <remarks/>
        public string Remarks {
            get {
                return this.remarksField;
            }
            set {
                this.remarksField = value;
            }
        }
        
        /// <remarks/>
        public int ResultLabelType {
            get {
                return this.resultLabelTypeField;
            }
            set {
                this.resultLabelTypeField = value;
            }
        }
        
        /// <remarks/>
        public string data {
            get {
                return this.dataField;
            }
            set {
                this.dataField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.5420")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://Belvelio.com/")]
    public partial class ScanRiskLevel {
        
        private int quantityField;
        
        private int severityField;
        
        /// <remarks/>
        public int Quantity {
            get {
                return this.quantityField;
            }
            set {
                this.quantityField = value;
            }
        }
        
        /// <remarks/>
        public int Severity {
            get {
                return this.severityField;
            }
            set {
                this.severityField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.5420")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://Belvelio.com/")]
    public partial class ProjectScansRiskLevel {
        
        private string labelField;
        
        private ScanRiskLevel scanRiskParamsField;
        
        /// <remarks/>
        public string Label {
            get {
                return this.labelField;
            }
            set {
                this.labelField = value;
            }
        }
        
        /// <remarks/>
        public ScanRiskLevel ScanRiskParams {
            get {
                return this.scanRiskParamsField;
            }
            set {
                this.scanRiskParamsField = value;
            }
        }
    }
}
