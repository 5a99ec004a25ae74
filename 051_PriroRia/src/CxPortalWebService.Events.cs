// Declarations the proxy pieces use and no piece declares: the Completed events of the
// operations and, under the short names the completion methods raise them by, their
// delegate fields.
namespace PriroRia {
    
    
    public partial class CxPortalWebService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        public event ResetPasswordByEmailCompletedEventHandler ResetPasswordByEmailCompleted;
        
        public event CheckChangePasswordTokenCompletedEventHandler CheckChangePasswordTokenCompleted;
        
        public event ChangePasswordWithTokenCompletedEventHandler ChangePasswordWithTokenCompleted;
        
        public event ChangePasswordCompletedEventHandler ChangePasswordCompleted;
        
        public event GetCompaniesCompletedEventHandler GetCompaniesCompleted;
        
        public event RegisterPendingUserCompletedEventHandler RegisterPendingUserCompleted;
        
        public event GetPendingUsersListCompletedEventHandler GetPendingUsersListCompleted;
        
        public event DeletePendingUsersCompletedEventHandler DeletePendingUsersCompleted;
        
        public event ApprovePendingUsersCompletedEventHandler ApprovePendingUsersCompleted;
        
        public event GetUserProfileDataCompletedEventHandler GetUserProfileDataCompleted;
        
        public event UpdateUserProfileDataCompletedEventHandler UpdateUserProfileDataCompleted;
        
        public event GetAllUsersCompletedEventHandler GetAllUsersCompleted;
        
        public event GetAllUsersInGroupCompletedEventHandler GetAllUsersInGroupCompleted;
        
        public event DeleteUserCompletedEventHandler DeleteUserCompleted;
        
        private GetQueryCollectionCompletedEventHandler a;
        
        private GetPresetDetailsCompletedEventHandler b;
        
        private CreateNewPresetCompletedEventHandler c;
        
        private UpdatePresetCompletedEventHandler d;
        
        private DeletePresetCompletedEventHandler f;
        
        private IsValidPresetNameCompletedEventHandler g;
        
        private GetQueriesForScanCompletedEventHandler h;
        
        private GetQueriesForScanByRunIdCompletedEventHandler i;
        
        private GetResultsForQueryCompletedEventHandler j;
        
        private GetResultsForQueryQroupCompletedEventHandler k;
        
        private GetResultsForScanCompletedEventHandler l;
        
        public event SavePredefinedCommandsCompletedEventHandler SavePredefinedCommandsCompleted;
        
        public event GetPredefinedCommandsCompletedEventHandler GetPredefinedCommandsCompleted;
        
        public event GetExecutableListCompletedEventHandler GetExecutableListCompleted;
        
        public event UpdatePermissionCompletedEventHandler UpdatePermissionCompleted;
        
        public event GetProjectAssignUsersCompletedEventHandler GetProjectAssignUsersCompleted;
        
        public event IsAllowAutoSignInCompletedEventHandler IsAllowAutoSignInCompleted;
        
        public event GetPivotDataCompletedEventHandler GetPivotDataCompleted;
        
        public event GetPivotLayoutsCompletedEventHandler GetPivotLayoutsCompleted;
        
        public event SavePivotLayoutCompletedEventHandler SavePivotLayoutCompleted;
        
        public event DeletePivotLayoutCompletedEventHandler DeletePivotLayoutCompleted;
        
        public event GetQueryShortDescriptionCompletedEventHandler GetQueryShortDescriptionCompleted;
        
        public event RegisterSaasPendingUserCompletedEventHandler RegisterSaasPendingUserCompleted;
        
        public event ActivateSaasUserCompletedEventHandler ActivateSaasUserCompleted;
        
        public event GetSaasPackagesCompletedEventHandler GetSaasPackagesCompleted;
        
        public event GetTeamSaaSPackageCompletedEventHandler GetTeamSaaSPackageCompleted;
        
        public event SaasLoginCompletedEventHandler SaasLoginCompleted;
        
        public event GetEngineServersCompletedEventHandler GetEngineServersCompleted;
        
        public event UpdateEngineServerCompletedEventHandler UpdateEngineServerCompleted;
        
        public event CreateEngineServerCompletedEventHandler CreateEngineServerCompleted;
        
        public event DeleteEngineServerCompletedEventHandler DeleteEngineServerCompleted;
        
        public event ScanCompletedEventHandler ScanCompleted;
        
        public event ExportQueriesCompletedEventHandler ExportQueriesCompleted;
        
        public event ExportPresetCompletedEventHandler ExportPresetCompleted;
        
        public event ImportQueriesCompletedEventHandler ImportQueriesCompleted;
        
        public event GetExistingQueriesCompletedEventHandler GetExistingQueriesCompleted;
        
        public event GetExistingPresetQueriesCompletedEventHandler GetExistingPresetQueriesCompleted;
        
        public event ImportPresetCompletedEventHandler ImportPresetCompleted;
        
        public event GetScanXMLReportStatusCompletedEventHandler GetScanXMLReportStatusCompleted;
        
        public event GetScanXMLReportCompletedEventHandler GetScanXMLReportCompleted;
        
        public event GetScanXMLReportByRunIdCompletedEventHandler GetScanXMLReportByRunIdCompleted;
        
        public event GetScanPDFReportByRunIdCompletedEventHandler GetScanPDFReportByRunIdCompleted;
        
        public event CreateScanRTFReportCompletedEventHandler CreateScanRTFReportCompleted;
        
        public event GetScanRTFReportStatusCompletedEventHandler GetScanRTFReportStatusCompleted;
        
        public event GetScanRTFReportCompletedEventHandler GetScanRTFReportCompleted;
        
        public event GetQueryDescriptionCompletedEventHandler GetQueryDescriptionCompleted;
        
        public event GetSourceByScanIDCompletedEventHandler GetSourceByScanIDCompleted;
        
        public event GetResultStateListCompletedEventHandler GetResultStateListCompleted;
        
        public event ForgotPasswordCompletedEventHandler ForgotPasswordCompleted;
        
        public event GetHierarchyGroupTreeCompletedEventHandler GetHierarchyGroupTreeCompleted;
        
        public event SetUserActivationStateCompletedEventHandler SetUserActivationStateCompleted;
        
        public event AddNewUserCompletedEventHandler AddNewUserCompleted;
        
        public event UpdateUserDataCompletedEventHandler UpdateUserDataCompleted;
        
        public event GetServerLicenseDataCompletedEventHandler GetServerLicenseDataCompleted;
        
        public event GetUsersLicenseDataCompletedEventHandler GetUsersLicenseDataCompleted;
        
        public event GetCompaniesLicenseDataCompletedEventHandler GetCompaniesLicenseDataCompleted;
        
        public event GetSPLicenseDataCompletedEventHandler GetSPLicenseDataCompleted;
        
        public event UpdateUserGroupsCompletedEventHandler UpdateUserGroupsCompleted;
        
        public event GetCompaniesListCompletedEventHandler GetCompaniesListCompleted;
        
        public event IsValidUserNameCompletedEventHandler IsValidUserNameCompleted;
        
        public event GetAvailbleDomainNamesCompletedEventHandler GetAvailbleDomainNamesCompleted;
        
        public event GetAllUsersFromDomainCompletedEventHandler GetAllUsersFromDomainCompleted;
        
        public event CreateNewTeamCompletedEventHandler CreateNewTeamCompleted;
        
        public event RenameTeamCompletedEventHandler RenameTeamCompleted;
        
        public event GetAllTeamsCompletedEventHandler GetAllTeamsCompleted;
        
        public event DeleteTeamCompletedEventHandler DeleteTeamCompleted;
        
        public event CreateNewCompanyCompletedEventHandler CreateNewCompanyCompleted;
        
        public event CreateNewServiceProviderCompletedEventHandler CreateNewServiceProviderCompleted;
        
        public event RenameCompanyCompletedEventHandler RenameCompanyCompleted;
        
        public event GetAllCompaniesCompletedEventHandler GetAllCompaniesCompleted;
        
        public event GetAllSPsCompletedEventHandler GetAllSPsCompleted;
        
        public event DeleteCompanyCompletedEventHandler DeleteCompanyCompleted;
        
        public event DeleteSPCompletedEventHandler DeleteSPCompleted;
        
        public event IsValidCompanyNameCompletedEventHandler IsValidCompanyNameCompleted;
        
        public event GetCompanyTeamsCompletedEventHandler GetCompanyTeamsCompleted;
        
        private GetServiceProviderTeamsCompletedEventHandler cs;
        
        public event GetServiceProviderTeamsCompletedEventHandler GetServiceProviderTeamsCompleted { add { this.cs += value; } remove { this.cs -= value; } }
        
        private GetServiceProviderCompaniesCompletedEventHandler ct;
        
        public event GetServiceProviderCompaniesCompletedEventHandler GetServiceProviderCompaniesCompleted { add { this.ct += value; } remove { this.ct -= value; } }
        
        private GetCompanyPropertiesCompletedEventHandler cu;
        
        public event GetCompanyPropertiesCompletedEventHandler GetCompanyPropertiesCompleted { add { this.cu += value; } remove { this.cu -= value; } }
        
        private SetUserAsCompanyManagerCompletedEventHandler cv;
        
        public event SetUserAsCompanyManagerCompletedEventHandler SetUserAsCompanyManagerCompleted { add { this.cv += value; } remove { this.cv -= value; } }
        
        private SetUserAsServiceProviderManagerCompletedEventHandler cw;
        
        public event SetUserAsServiceProviderManagerCompletedEventHandler SetUserAsServiceProviderManagerCompleted { add { this.cw += value; } remove { this.cw -= value; } }
        
        private IsValidServiceProviderNameCompletedEventHandler cx;
        
        public event IsValidServiceProviderNameCompletedEventHandler IsValidServiceProviderNameCompleted { add { this.cx += value; } remove { this.cx -= value; } }
        
        private UpdateCompanyPropertiesCompletedEventHandler cy;
        
        public event UpdateCompanyPropertiesCompletedEventHandler UpdateCompanyPropertiesCompleted { add { this.cy += value; } remove { this.cy -= value; } }
        
        private SetSystemSettingsCompletedEventHandler cz;
        
        public event SetSystemSettingsCompletedEventHandler SetSystemSettingsCompleted { add { this.cz += value; } remove { this.cz -= value; } }
        
        private GetServerLanguageListCompletedEventHandler da;
        
        public event GetServerLanguageListCompletedEventHandler GetServerLanguageListCompleted { add { this.da += value; } remove { this.da -= value; } }
        
        private GetSystemSettingsCompletedEventHandler db;
        
        public event GetSystemSettingsCompletedEventHandler GetSystemSettingsCompleted { add { this.db += value; } remove { this.db -= value; } }
        
        private VerifySupportedVersionCompletedEventHandler dc;
        
        public event VerifySupportedVersionCompletedEventHandler VerifySupportedVersionCompleted { add { this.dc += value; } remove { this.dc -= value; } }
        
        private GetInstallationSettingsCompletedEventHandler dd;
        
        public event GetInstallationSettingsCompletedEventHandler GetInstallationSettingsCompleted { add { this.dd += value; } remove { this.dd -= value; } }
        
        private GetPresetListCompletedEventHandler de;
        
        public event GetPresetListCompletedEventHandler GetPresetListCompleted { add { this.de += value; } remove { this.de -= value; } }
        
        public event GetProjectsWithScansCompletedEventHandler GetProjectsWithScansCompleted;
        
        public event UploadProjectWithDefaultSettingsCompletedEventHandler UploadProjectWithDefaultSettingsCompleted;
        
        public event GetSourceCodeForScanCompletedEventHandler GetSourceCodeForScanCompleted;
        
        public event GetQueryCollectionForLanguageCompletedEventHandler GetQueryCollectionForLanguageCompleted;
        
        public event UploadQueriesCompletedEventHandler UploadQueriesCompleted;
        
        public event AddScanResultsToProjectCompletedEventHandler AddScanResultsToProjectCompleted;
        
        public event GetResultsCompletedEventHandler GetResultsCompleted;
        
        public event GetResultSummaryCompletedEventHandler GetResultSummaryCompleted;
        
        public event GetCacheCompletedEventHandler GetCacheCompleted;
        
        public event LoginCompletedEventHandler LoginCompleted;
        
        public event SsoLoginCompletedEventHandler SsoLoginCompleted;
        
        public event LogoutCompletedEventHandler LogoutCompleted;
        
        public event GetAssociatedGroupsListCompletedEventHandler GetAssociatedGroupsListCompleted;
        
        public event GetConfigurationSetListCompletedEventHandler GetConfigurationSetListCompleted;
        
        private IsValidProjectNameCompletedEventHandler du;
        
        public event IsValidProjectNameCompletedEventHandler IsValidProjectNameCompleted { add { this.du += value; } remove { this.du -= value; } }
        
        private GetSharedFileSystemLayerCompletedEventHandler dv;
        
        public event GetSharedFileSystemLayerCompletedEventHandler GetSharedFileSystemLayerCompleted { add { this.dv += value; } remove { this.dv -= value; } }
        
        private GetRepositoryFileSystemLayerCompletedEventHandler dw;
        
        public event GetRepositoryFileSystemLayerCompletedEventHandler GetRepositoryFileSystemLayerCompleted { add { this.dw += value; } remove { this.dw -= value; } }
        
        private GetSourceControlActionListCompletedEventHandler dx;
        
        public event GetSourceControlActionListCompletedEventHandler GetSourceControlActionListCompleted { add { this.dx += value; } remove { this.dx -= value; } }
        
        private GetPostScanActionListCompletedEventHandler dy;
        
        public event GetPostScanActionListCompletedEventHandler GetPostScanActionListCompleted { add { this.dy += value; } remove { this.dy -= value; } }
        
        private CreateNewProjectCompletedEventHandler dz;
        
        public event CreateNewProjectCompletedEventHandler CreateNewProjectCompleted { add { this.dz += value; } remove { this.dz -= value; } }
        
        private CreateAndRunProjectCompletedEventHandler ea;
        
        public event CreateAndRunProjectCompletedEventHandler CreateAndRunProjectCompleted { add { this.ea += value; } remove { this.ea -= value; } }
        
        private RunScanAndAddToProjectCompletedEventHandler eb;
        
        public event RunScanAndAddToProjectCompletedEventHandler RunScanAndAddToProjectCompleted { add { this.eb += value; } remove { this.eb -= value; } }
        
        private CountLinesCompletedEventHandler ec;
        
        public event CountLinesCompletedEventHandler CountLinesCompleted { add { this.ec += value; } remove { this.ec -= value; } }
        
        private GetScansStatusesCompletedEventHandler ed;
        
        public event GetScansStatusesCompletedEventHandler GetScansStatusesCompleted { add { this.ed += value; } remove { this.ed -= value; } }
        
        private GetStatusOfSingleScanCompletedEventHandler ee;
        
        public event GetStatusOfSingleScanCompletedEventHandler GetStatusOfSingleScanCompleted { add { this.ee += value; } remove { this.ee -= value; } }
        
        private PostponeScanCompletedEventHandler ef;
        
        public event PostponeScanCompletedEventHandler PostponeScanCompleted { add { this.ef += value; } remove { this.ef -= value; } }
        
        public event CancelScanCompletedEventHandler CancelScanCompleted;
        
        public event UpdateProjectUserCredentialsCompletedEventHandler UpdateProjectUserCredentialsCompleted;
        
        public event GetProjectsWithUserCredentialsCompletedEventHandler GetProjectsWithUserCredentialsCompleted;
        
        public event GetProjectsCredentialUsersCompletedEventHandler GetProjectsCredentialUsersCompleted;
        
        public event GetProjectsDisplayDataCompletedEventHandler GetProjectsDisplayDataCompleted;
        
        public event RunProjectImmediatelyCompletedEventHandler RunProjectImmediatelyCompleted;
        
        public event RunProjectIncrementallyCompletedEventHandler RunProjectIncrementallyCompleted;
        
        public event DeleteProjectCompletedEventHandler DeleteProjectCompleted;
        
        public event GetProjectConfigurationCompletedEventHandler GetProjectConfigurationCompleted;
        
        public event GetProjectPropertiesCompletedEventHandler GetProjectPropertiesCompleted;
        
        public event UpdateProjectConfigurationCompletedEventHandler UpdateProjectConfigurationCompleted;
        
        public event UpdateProjectIncrementalConfigurationCompletedEventHandler UpdateProjectIncrementalConfigurationCompleted;
        
        public event GetProjectChartsCompletedEventHandler GetProjectChartsCompleted;
        
        private ResetIgnorePathCompletedEventHandler et;
        
        public event ResetIgnorePathCompletedEventHandler ResetIgnorePathCompleted { add { this.et += value; } remove { this.et -= value; } }
        
        private SetFalsePositiveFlagCompletedEventHandler eu;
        
        public event SetFalsePositiveFlagCompletedEventHandler SetFalsePositiveFlagCompleted { add { this.eu += value; } remove { this.eu -= value; } }
        
        private UpdateResultCommentCompletedEventHandler ev;
        
        public event UpdateResultCommentCompletedEventHandler UpdateResultCommentCompleted { add { this.ev += value; } remove { this.ev -= value; } }
        
        private UpdateResultStateCompletedEventHandler ew;
        
        public event UpdateResultStateCompletedEventHandler UpdateResultStateCompleted { add { this.ew += value; } remove { this.ew -= value; } }
        
        private UpdateSetOfResultStateCompletedEventHandler ex;
        
        public event UpdateSetOfResultStateCompletedEventHandler UpdateSetOfResultStateCompleted { add { this.ex += value; } remove { this.ex -= value; } }
        
        private RunScanWithExistingProjectCompletedEventHandler ey;
        
        public event RunScanWithExistingProjectCompletedEventHandler RunScanWithExistingProjectCompleted { add { this.ey += value; } remove { this.ey -= value; } }
        
        private GetScansDisplayDataCompletedEventHandler ez;
        
        public event GetScansDisplayDataCompletedEventHandler GetScansDisplayDataCompleted { add { this.ez += value; } remove { this.ez -= value; } }
        
        private DeleteScanCompletedEventHandler fa;
        
        public event DeleteScanCompletedEventHandler DeleteScanCompleted { add { this.fa += value; } remove { this.fa -= value; } }
        
        private GetScanPropertiesCompletedEventHandler fb;
        
        public event GetScanPropertiesCompletedEventHandler GetScanPropertiesCompleted { add { this.fb += value; } remove { this.fb -= value; } }
        
        private UpdateScanCommentCompletedEventHandler fc;
        
        public event UpdateScanCommentCompletedEventHandler UpdateScanCommentCompleted { add { this.fc += value; } remove { this.fc -= value; } }
        
        private GetScansDisplayDataForAllProjectsCompletedEventHandler fd;
        
        public event GetScansDisplayDataForAllProjectsCompletedEventHandler GetScansDisplayDataForAllProjectsCompleted { add { this.fd += value; } remove { this.fd -= value; } }
        
        private GetScanSummaryCompletedEventHandler fe;
        
        public event GetScanSummaryCompletedEventHandler GetScanSummaryCompleted { add { this.fe += value; } remove { this.fe -= value; } }
        
        private GetScanCompareSummaryCompletedEventHandler ff;
        
        public event GetScanCompareSummaryCompletedEventHandler GetScanCompareSummaryCompleted { add { this.ff += value; } remove { this.ff -= value; } }
        
        private GetScanCompareReportCompletedEventHandler fg;
        
        public event GetScanCompareReportCompletedEventHandler GetScanCompareReportCompleted { add { this.fg += value; } remove { this.fg -= value; } }
        
        private GetCompareScanResultsCompletedEventHandler fh;
        
        public event GetCompareScanResultsCompletedEventHandler GetCompareScanResultsCompleted { add { this.fh += value; } remove { this.fh -= value; } }
        
        private CreateScanPDFReportCompletedEventHandler fi;
        
        private CreateScannedFilesReportCompletedEventHandler fj;
        
        private GetScanPDFReportStatusCompletedEventHandler fk;
        
        private GetScannedFilesReportStatusCompletedEventHandler fl;
        
        private GetScanPDFReportCompletedEventHandler fm;
        
        private GetScannedFilesReportCompletedEventHandler fn;
        
        private CreateScanExcelReportCompletedEventHandler fo;
        
        private GetScanExcelReportStatusCompletedEventHandler fp;
        
        private GetScanExcelReportCompletedEventHandler fq;
        
        private CreateScanXMLReportCompletedEventHandler fr;
    }
}
