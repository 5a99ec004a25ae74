#pragma warning disable 1591

namespace PriroRia {
    using System.Web.Services;
    using System.Diagnostics;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    using System.ComponentModel;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.5420")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="CxPortalWebServiceSoap", Namespace="http://Belvelio.com/")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(object[]))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(WebClientUser))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CxPivotRow[]))]
    public partial class CxPortalWebService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        private System.Threading.SendOrPostCallback GetQueryCollectionOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetPresetDetailsOperationCompleted;
        
        private System.Threading.SendOrPostCallback CreateNewPresetOperationCompleted;
        
        private System.Threading.SendOrPostCallback UpdatePresetOperationCompleted;
        
        private System.Threading.SendOrPostCallback DeletePresetOperationCompleted;
        
        private System.Threading.SendOrPostCallback IsValidPresetNameOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetQueriesForScanOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetQueriesForScanByRunIdOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetResultsForQueryOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetResultsForQueryQroupOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetResultsForScanOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetResultPathOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetFileNamesForPathOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetResultPathsForQueryOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetResultsBySeverityOperationCompleted;
        
        private System.Threading.SendOrPostCallback SavePredefinedCommandsOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetPredefinedCommandsOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetExecutableListOperationCompleted;
        
        private System.Threading.SendOrPostCallback UpdatePermissionOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetProjectAssignUsersOperationCompleted;
        
        private System.Threading.SendOrPostCallback IsAllowAutoSignInOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetPivotDataOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetPivotLayoutsOperationCompleted;
        
        private System.Threading.SendOrPostCallback SavePivotLayoutOperationCompleted;
        
        private System.Threading.SendOrPostCallback DeletePivotLayoutOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetQueryShortDescriptionOperationCompleted;
        
        private System.Threading.SendOrPostCallback RegisterSaasPendingUserOperationCompleted;
        
        private System.Threading.SendOrPostCallback ActivateSaasUserOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetSaasPackagesOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetTeamSaaSPackageOperationCompleted;
        
        private System.Threading.SendOrPostCallback SaasLoginOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetEngineServersOperationCompleted;
        
        private System.Threading.SendOrPostCallback UpdateEngineServerOperationCompleted;
        
        private System.Threading.SendOrPostCallback CreateEngineServerOperationCompleted;
        
        private System.Threading.SendOrPostCallback DeleteEngineServerOperationCompleted;
        
        private System.Threading.SendOrPostCallback ScanOperationCompleted;
        
        private System.Threading.SendOrPostCallback ExportQueriesOperationCompleted;
        
        private System.Threading.SendOrPostCallback ExportPresetOperationCompleted;
        
        private System.Threading.SendOrPostCallback ImportQueriesOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetExistingQueriesOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetExistingPresetQueriesOperationCompleted;
        
        private System.Threading.SendOrPostCallback ImportPresetOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetScanXMLReportStatusOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetScanXMLReportOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetScanXMLReportByRunIdOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetScanPDFReportByRunIdOperationCompleted;
        
        private System.Threading.SendOrPostCallback CreateScanRTFReportOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetScanRTFReportStatusOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetScanRTFReportOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetQueryDescriptionOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetSourceByScanIDOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetResultStateListOperationCompleted;
        
        private System.Threading.SendOrPostCallback ForgotPasswordOperationCompleted;
        
        
        
        
        
        
        
        
        
        
        
        
        
        
        
        private System.Threading.SendOrPostCallback GetHierarchyGroupTreeOperationCompleted;
        
        private System.Threading.SendOrPostCallback SetUserActivationStateOperationCompleted;
        
        private System.Threading.SendOrPostCallback AddNewUserOperationCompleted;
        
        private System.Threading.SendOrPostCallback UpdateUserDataOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetServerLicenseDataOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetUsersLicenseDataOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetCompaniesLicenseDataOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetSPLicenseDataOperationCompleted;
        
        private System.Threading.SendOrPostCallback UpdateUserGroupsOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetCompaniesListOperationCompleted;
        
        private System.Threading.SendOrPostCallback IsValidUserNameOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetAvailbleDomainNamesOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetAllUsersFromDomainOperationCompleted;
        
        private System.Threading.SendOrPostCallback CreateNewTeamOperationCompleted;
        
        private System.Threading.SendOrPostCallback RenameTeamOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetAllTeamsOperationCompleted;
        
        private System.Threading.SendOrPostCallback DeleteTeamOperationCompleted;
        
        private System.Threading.SendOrPostCallback CreateNewCompanyOperationCompleted;
        
        private System.Threading.SendOrPostCallback CreateNewServiceProviderOperationCompleted;
        
        private System.Threading.SendOrPostCallback RenameCompanyOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetAllCompaniesOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetAllSPsOperationCompleted;
        
        private System.Threading.SendOrPostCallback DeleteCompanyOperationCompleted;
        
        private System.Threading.SendOrPostCallback DeleteSPOperationCompleted;
        
        private System.Threading.SendOrPostCallback IsValidCompanyNameOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetCompanyTeamsOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetServiceProviderTeamsOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetServiceProviderCompaniesOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetCompanyPropertiesOperationCompleted;
        
        private System.Threading.SendOrPostCallback SetUserAsCompanyManagerOperationCompleted;
        
        private System.Threading.SendOrPostCallback SetUserAsServiceProviderManagerOperationCompleted;
        
        private System.Threading.SendOrPostCallback IsValidServiceProviderNameOperationCompleted;
        
        private System.Threading.SendOrPostCallback UpdateCompanyPropertiesOperationCompleted;
        
        private System.Threading.SendOrPostCallback SetSystemSettingsOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetServerLanguageListOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetSystemSettingsOperationCompleted;
        
        private System.Threading.SendOrPostCallback VerifySupportedVersionOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetInstallationSettingsOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetPresetListOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetProjectsWithScansOperationCompleted;
        
        private System.Threading.SendOrPostCallback UploadProjectWithDefaultSettingsOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetSourceCodeForScanOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetQueryCollectionForLanguageOperationCompleted;
        
        private System.Threading.SendOrPostCallback UploadQueriesOperationCompleted;
        
        private System.Threading.SendOrPostCallback AddScanResultsToProjectOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetResultsOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetResultSummaryOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetCacheOperationCompleted;
        
        private System.Threading.SendOrPostCallback LoginOperationCompleted;
        
        private System.Threading.SendOrPostCallback SsoLoginOperationCompleted;
        
        private System.Threading.SendOrPostCallback LogoutOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetAssociatedGroupsListOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetConfigurationSetListOperationCompleted;
        
        private System.Threading.SendOrPostCallback IsValidProjectNameOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetSharedFileSystemLayerOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetRepositoryFileSystemLayerOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetSourceControlActionListOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetPostScanActionListOperationCompleted;
        
        private System.Threading.SendOrPostCallback CreateNewProjectOperationCompleted;
        
        private System.Threading.SendOrPostCallback CreateAndRunProjectOperationCompleted;
        
        private System.Threading.SendOrPostCallback RunScanAndAddToProjectOperationCompleted;
        
        private System.Threading.SendOrPostCallback CountLinesOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetScansStatusesOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetStatusOfSingleScanOperationCompleted;
        
        private System.Threading.SendOrPostCallback PostponeScanOperationCompleted;
        
        private System.Threading.SendOrPostCallback CancelScanOperationCompleted;
        
        private System.Threading.SendOrPostCallback UpdateProjectUserCredentialsOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetProjectsWithUserCredentialsOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetProjectsCredentialUsersOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetProjectsDisplayDataOperationCompleted;
        
        private System.Threading.SendOrPostCallback RunProjectImmediatelyOperationCompleted;
        
        private System.Threading.SendOrPostCallback RunProjectIncrementallyOperationCompleted;
        
        private System.Threading.SendOrPostCallback DeleteProjectOperationCompleted;

        private System.Threading.SendOrPostCallback GetProjectConfigurationOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetProjectPropertiesOperationCompleted;
        
        private System.Threading.SendOrPostCallback UpdateProjectConfigurationOperationCompleted;
        
        private System.Threading.SendOrPostCallback UpdateProjectIncrementalConfigurationOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetProjectChartsOperationCompleted;
        
        private System.Threading.SendOrPostCallback ResetIgnorePathOperationCompleted;
        
        private System.Threading.SendOrPostCallback SetFalsePositiveFlagOperationCompleted;
        
        private System.Threading.SendOrPostCallback UpdateResultCommentOperationCompleted;
        
        private System.Threading.SendOrPostCallback UpdateResultStateOperationCompleted;
        
        private System.Threading.SendOrPostCallback UpdateSetOfResultStateOperationCompleted;
        
        private System.Threading.SendOrPostCallback RunScanWithExistingProjectOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetScansDisplayDataOperationCompleted;
        
        private System.Threading.SendOrPostCallback DeleteScanOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetScanPropertiesOperationCompleted;
        
        private System.Threading.SendOrPostCallback UpdateScanCommentOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetScansDisplayDataForAllProjectsOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetScanSummaryOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetScanCompareSummaryOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetScanCompareReportOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetCompareScanResultsOperationCompleted;
        
        private System.Threading.SendOrPostCallback CreateScanPDFReportOperationCompleted;
        
        private System.Threading.SendOrPostCallback CreateScannedFilesReportOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetScanPDFReportStatusOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetScannedFilesReportStatusOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetScanPDFReportOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetScannedFilesReportOperationCompleted;
        
        private System.Threading.SendOrPostCallback CreateScanExcelReportOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetScanExcelReportStatusOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetScanExcelReportOperationCompleted;

        private System.Threading.SendOrPostCallback CreateScanXMLReportOperationCompleted;

        /// <remarks/>
        public CxPortalWebService() {
            string urlSetting = System.Configuration.ConfigurationManager.AppSettings["PriroRia.CxWebService"];
            if ((urlSetting != null)) {
                this.Url = urlSetting;
            }
            else {
                this.Url = "http://localhost:1515/Cxwebinterface/CxWebService.asmx";
            }
        }
        
        /// <remarks/>
        public event GetQueryCollectionCompletedEventHandler GetQueryCollectionCompleted { add { this.getQueryCollectionCompleted += value; } remove { this.getQueryCollectionCompleted -= value; } }
        
        /// <remarks/>
        public event GetPresetDetailsCompletedEventHandler GetPresetDetailsCompleted { add { this.getPresetDetailsCompleted += value; } remove { this.getPresetDetailsCompleted -= value; } }
        
        /// <remarks/>
        public event CreateNewPresetCompletedEventHandler CreateNewPresetCompleted { add { this.createNewPresetCompleted += value; } remove { this.createNewPresetCompleted -= value; } }
        
        /// <remarks/>
        public event UpdatePresetCompletedEventHandler UpdatePresetCompleted { add { this.updatePresetCompleted += value; } remove { this.updatePresetCompleted -= value; } }
        
        /// <remarks/>
        public event DeletePresetCompletedEventHandler DeletePresetCompleted { add { this.deletePresetCompleted += value; } remove { this.deletePresetCompleted -= value; } }
        
        /// <remarks/>
        public event IsValidPresetNameCompletedEventHandler IsValidPresetNameCompleted { add { this.isValidPresetNameCompleted += value; } remove { this.isValidPresetNameCompleted -= value; } }
        
        /// <remarks/>
        public event GetQueriesForScanCompletedEventHandler GetQueriesForScanCompleted { add { this.getQueriesForScanCompleted += value; } remove { this.getQueriesForScanCompleted -= value; } }
        
        /// <remarks/>
        public event GetQueriesForScanByRunIdCompletedEventHandler GetQueriesForScanByRunIdCompleted { add { this.getQueriesForScanByRunIdCompleted += value; } remove { this.getQueriesForScanByRunIdCompleted -= value; } }
        
        /// <remarks/>
        public event GetResultsForQueryCompletedEventHandler GetResultsForQueryCompleted { add { this.getResultsForQueryCompleted += value; } remove { this.getResultsForQueryCompleted -= value; } }
        
        /// <remarks/>
        public event GetResultsForQueryQroupCompletedEventHandler GetResultsForQueryQroupCompleted { add { this.getResultsForQueryQroupCompleted += value; } remove { this.getResultsForQueryQroupCompleted -= value; } }
        
        /// <remarks/>
        public event GetResultsForScanCompletedEventHandler GetResultsForScanCompleted { add { this.getResultsForScanCompleted += value; } remove { this.getResultsForScanCompleted -= value; } }
        
        /// <remarks/>
        public event GetResultPathCompletedEventHandler GetResultPathCompleted;
        
        /// <remarks/>
        public event GetFileNamesForPathCompletedEventHandler GetFileNamesForPathCompleted;
        
        /// <remarks/>
        public event GetResultPathsForQueryCompletedEventHandler GetResultPathsForQueryCompleted;
        
        /// <remarks/>
        public event GetResultsBySeverityCompletedEventHandler GetResultsBySeverityCompleted;
    }
}

#pragma warning restore 1591
