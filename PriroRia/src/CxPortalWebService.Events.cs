// Declarations the proxy pieces use and no piece declares: the Completed events of the
// operations and, under the names the completion methods raise them by, their
// delegate fields.
namespace PriroRia {
    
    
    public partial class CxPortalWebService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <summary>
        /// A field-like event: the compiler adds a private delegate field with this same name plus
        /// add and remove accessors. Code outside the class can only subscribe with += and
        /// unsubscribe with -=, while code inside the class reads and invokes the field directly.
        /// The field starts null and stays null until the first handler is added.
        /// </summary>
        public event ResetPasswordByEmailCompletedEventHandler ResetPasswordByEmailCompleted;
        
        /// <summary>
        /// Adding the same handler twice puts it in the invocation list twice, so it runs twice
        /// each time the event is raised. One removal takes out only the last occurrence of that
        /// handler.
        /// </summary>
        public event CheckChangePasswordTokenCompletedEventHandler CheckChangePasswordTokenCompleted;
        
        public event ChangePasswordWithTokenCompletedEventHandler ChangePasswordWithTokenCompleted;
        
        /// <summary>
        /// Handlers run in the order they were added, one after another, on the thread that raises
        /// the event. If one of them throws, the handlers after it do not run for that raise.
        /// </summary>
        public event ChangePasswordCompletedEventHandler ChangePasswordCompleted;
        
        public event GetCompaniesCompletedEventHandler GetCompaniesCompleted;
        
        public event RegisterPendingUserCompletedEventHandler RegisterPendingUserCompleted;
        
        /// <summary>
        /// Removing a handler that was never added leaves the list unchanged and raises no error.
        /// Removing the last remaining handler sets the backing field back to null, which is the
        /// state that raising code tests for.
        /// </summary>
        public event GetPendingUsersListCompletedEventHandler GetPendingUsersListCompleted;
        
        public event DeletePendingUsersCompletedEventHandler DeletePendingUsersCompleted;
        
        public event ApprovePendingUsersCompletedEventHandler ApprovePendingUsersCompleted;
        
        /// <summary>
        /// Each of these events is its own delegate field. A handler added to this one never runs
        /// when a different operation finishes, even one whose name differs only slightly, such as
        /// the update counterpart two lines below.
        /// </summary>
        public event GetUserProfileDataCompletedEventHandler GetUserProfileDataCompleted;
        
        public event UpdateUserProfileDataCompletedEventHandler UpdateUserProfileDataCompleted;
        
        public event GetAllUsersCompletedEventHandler GetAllUsersCompleted;
        
        public event GetAllUsersInGroupCompletedEventHandler GetAllUsersInGroupCompleted;
        
        public event DeleteUserCompletedEventHandler DeleteUserCompleted;
        
        /// <summary>
        /// A plain private delegate field with no event over it in this declaration. Only code of
        /// this class can assign to it or combine handlers into it, and it holds null until that
        /// code does so. Any code that invokes it must first test it against null, because an empty
        /// handler list is represented by null.
        /// </summary>
        private GetQueryCollectionCompletedEventHandler getQueryCollectionCompleted;
        
        private GetPresetDetailsCompletedEventHandler getPresetDetailsCompleted;
        
        private CreateNewPresetCompletedEventHandler createNewPresetCompleted;
        
        private UpdatePresetCompletedEventHandler updatePresetCompleted;
        
        /// <summary>
        /// Because this is a field and not an event, class code may assign it with =, which
        /// replaces every handler it already holds; += would add to them instead.
        /// </summary>
        private DeletePresetCompletedEventHandler deletePresetCompleted;
        
        private IsValidPresetNameCompletedEventHandler isValidPresetNameCompleted;
        
        private GetQueriesForScanCompletedEventHandler getQueriesForScanCompleted;
        
        private GetQueriesForScanByRunIdCompletedEventHandler getQueriesForScanByRunIdCompleted;
        
        private GetResultsForQueryCompletedEventHandler getResultsForQueryCompleted;
        
        /// <summary>
        /// The name is used exactly as spelled. Any code that fills or raises this field must use
        /// the same spelling, because the compiler binds by name.
        /// </summary>
        private GetResultsForQueryQroupCompletedEventHandler getResultsForQueryQroupCompleted;
        
        /// <summary>
        /// Last of this run of bare delegate fields. Like the others, it is null until code of this
        /// class assigns it.
        /// </summary>
        private GetResultsForScanCompletedEventHandler getResultsForScanCompleted;
        
        /// <summary>
        /// These are field-like events again. Inside the class each name refers to its own backing
        /// field, so a completion method raises one by calling the name after a null check.
        /// OnCancelScanOperationCompleted does exactly this for CancelScanCompleted.
        /// </summary>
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
        
        /// <summary>
        /// GetSaasPackagesCompleted and GetTeamSaaSPackageCompleted are separate fields with
        /// separate delegate types. A handler for one cannot be added to the other unless the two
        /// delegate types happen to be compatible.
        /// </summary>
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
        
        /// <summary>
        /// A handler attached here runs only for ImportPresetCompleted. It does not run for
        /// ImportQueriesCompleted or the export events above, since each name is a distinct field.
        /// </summary>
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
        
        /// <summary>
        /// Subscribers of these field-like events all share the same rules: registration order
        /// decides call order, and duplicates repeat.
        /// </summary>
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
        
        /// <summary>
        /// Last field-like event before the explicitly declared ones below; it behaves like those
        /// above it.
        /// </summary>
        public event GetCompanyTeamsCompletedEventHandler GetCompanyTeamsCompleted;
        
        /// <summary>
        /// Backing field for the event on the next line. That event has explicit accessors, so the
        /// compiler creates no field for it. Code in the class must therefore raise the handlers
        /// through this lower-case field, because an event declared with accessors cannot be
        /// invoked by its own name.
        /// </summary>
        private GetServiceProviderTeamsCompletedEventHandler getServiceProviderTeamsCompleted;
        
        /// <summary>
        /// The accessors use += and -= on the field. Each of these builds a new delegate through
        /// Delegate.Combine or Delegate.Remove, so a delegate already read out of the field does
        /// not change when handlers are added later. For subscribers the outcome matches the
        /// field-like events: duplicates run twice, and removing a handler that is not present does
        /// nothing.
        /// </summary>
        public event GetServiceProviderTeamsCompletedEventHandler GetServiceProviderTeamsCompleted { add { this.getServiceProviderTeamsCompleted += value; } remove { this.getServiceProviderTeamsCompleted -= value; } }
        
        /// <summary>
        /// Each explicit event is paired with the field just above it. Renaming the field means
        /// changing both of its accessors and every place that raises it, or the class no longer
        /// compiles.
        /// </summary>
        private GetServiceProviderCompaniesCompletedEventHandler getServiceProviderCompaniesCompleted;
        
        public event GetServiceProviderCompaniesCompletedEventHandler GetServiceProviderCompaniesCompleted { add { this.getServiceProviderCompaniesCompleted += value; } remove { this.getServiceProviderCompaniesCompleted -= value; } }
        
        private GetCompanyPropertiesCompletedEventHandler getCompanyPropertiesCompleted;
        
        public event GetCompanyPropertiesCompletedEventHandler GetCompanyPropertiesCompleted { add { this.getCompanyPropertiesCompleted += value; } remove { this.getCompanyPropertiesCompleted -= value; } }
        
        private SetUserAsCompanyManagerCompletedEventHandler setUserAsCompanyManagerCompleted;
        
        /// <summary>
        /// The company-manager and service-provider-manager events have separate fields. Completion
        /// of one operation reaches only the handlers added to its own event.
        /// </summary>
        public event SetUserAsCompanyManagerCompletedEventHandler SetUserAsCompanyManagerCompleted { add { this.setUserAsCompanyManagerCompleted += value; } remove { this.setUserAsCompanyManagerCompleted -= value; } }
        
        private SetUserAsServiceProviderManagerCompletedEventHandler setUserAsServiceProviderManagerCompleted;
        
        public event SetUserAsServiceProviderManagerCompletedEventHandler SetUserAsServiceProviderManagerCompleted { add { this.setUserAsServiceProviderManagerCompleted += value; } remove { this.setUserAsServiceProviderManagerCompleted -= value; } }
        
        private IsValidServiceProviderNameCompletedEventHandler isValidServiceProviderNameCompleted;
        
        public event IsValidServiceProviderNameCompletedEventHandler IsValidServiceProviderNameCompleted { add { this.isValidServiceProviderNameCompleted += value; } remove { this.isValidServiceProviderNameCompleted -= value; } }
        
        private UpdateCompanyPropertiesCompletedEventHandler updateCompanyPropertiesCompleted;
        
        public event UpdateCompanyPropertiesCompletedEventHandler UpdateCompanyPropertiesCompleted { add { this.updateCompanyPropertiesCompleted += value; } remove { this.updateCompanyPropertiesCompleted -= value; } }
        
        private SetSystemSettingsCompletedEventHandler setSystemSettingsCompleted;
        
        /// <summary>
        /// SetSystemSettingsCompleted and GetSystemSettingsCompleted are separate pairs of field
        /// and event. A handler added to the setter's event does not run when the getter finishes.
        /// </summary>
        public event SetSystemSettingsCompletedEventHandler SetSystemSettingsCompleted { add { this.setSystemSettingsCompleted += value; } remove { this.setSystemSettingsCompleted -= value; } }
        
        private GetServerLanguageListCompletedEventHandler getServerLanguageListCompleted;
        
        public event GetServerLanguageListCompletedEventHandler GetServerLanguageListCompleted { add { this.getServerLanguageListCompleted += value; } remove { this.getServerLanguageListCompleted -= value; } }
        
        private GetSystemSettingsCompletedEventHandler getSystemSettingsCompleted;
        
        public event GetSystemSettingsCompletedEventHandler GetSystemSettingsCompleted { add { this.getSystemSettingsCompleted += value; } remove { this.getSystemSettingsCompleted -= value; } }
        
        private VerifySupportedVersionCompletedEventHandler verifySupportedVersionCompleted;
        
        public event VerifySupportedVersionCompletedEventHandler VerifySupportedVersionCompleted { add { this.verifySupportedVersionCompleted += value; } remove { this.verifySupportedVersionCompleted -= value; } }
        
        private GetInstallationSettingsCompletedEventHandler getInstallationSettingsCompleted;
        
        public event GetInstallationSettingsCompletedEventHandler GetInstallationSettingsCompleted { add { this.getInstallationSettingsCompleted += value; } remove { this.getInstallationSettingsCompleted -= value; } }
        
        private GetPresetListCompletedEventHandler getPresetListCompleted;
        
        public event GetPresetListCompletedEventHandler GetPresetListCompleted { add { this.getPresetListCompleted += value; } remove { this.getPresetListCompleted -= value; } }
        
        /// <summary>
        /// Here the public event name once more doubles as the backing field inside the class. Code
        /// raising it therefore tests and calls GetProjectsWithScansCompleted itself.
        /// </summary>
        public event GetProjectsWithScansCompletedEventHandler GetProjectsWithScansCompleted;
        
        public event UploadProjectWithDefaultSettingsCompletedEventHandler UploadProjectWithDefaultSettingsCompleted;
        
        public event GetSourceCodeForScanCompletedEventHandler GetSourceCodeForScanCompleted;
        
        public event GetQueryCollectionForLanguageCompletedEventHandler GetQueryCollectionForLanguageCompleted;
        
        public event UploadQueriesCompletedEventHandler UploadQueriesCompleted;
        
        public event AddScanResultsToProjectCompletedEventHandler AddScanResultsToProjectCompleted;
        
        public event GetResultsCompletedEventHandler GetResultsCompleted;
        
        public event GetResultSummaryCompletedEventHandler GetResultSummaryCompleted;
        
        public event GetCacheCompletedEventHandler GetCacheCompleted;
        
        /// <summary>
        /// LoginCompleted, SsoLoginCompleted and LogoutCompleted are three independent fields. Each
        /// holds only the handlers added through its own name.
        /// </summary>
        public event LoginCompletedEventHandler LoginCompleted;
        
        public event SsoLoginCompletedEventHandler SsoLoginCompleted;
        
        public event LogoutCompletedEventHandler LogoutCompleted;
        
        public event GetAssociatedGroupsListCompletedEventHandler GetAssociatedGroupsListCompleted;
        
        public event GetConfigurationSetListCompletedEventHandler GetConfigurationSetListCompleted;
        
        /// <summary>
        /// Another private field paired with an explicit event. Its handlers can only be reached
        /// through this field, never by calling the event.
        /// </summary>
        private IsValidProjectNameCompletedEventHandler isValidProjectNameCompleted;
        
        public event IsValidProjectNameCompletedEventHandler IsValidProjectNameCompleted { add { this.isValidProjectNameCompleted += value; } remove { this.isValidProjectNameCompleted -= value; } }
        
        private GetSharedFileSystemLayerCompletedEventHandler getSharedFileSystemLayerCompleted;
        
        public event GetSharedFileSystemLayerCompletedEventHandler GetSharedFileSystemLayerCompleted { add { this.getSharedFileSystemLayerCompleted += value; } remove { this.getSharedFileSystemLayerCompleted -= value; } }
        
        private GetRepositoryFileSystemLayerCompletedEventHandler getRepositoryFileSystemLayerCompleted;
        
        public event GetRepositoryFileSystemLayerCompletedEventHandler GetRepositoryFileSystemLayerCompleted { add { this.getRepositoryFileSystemLayerCompleted += value; } remove { this.getRepositoryFileSystemLayerCompleted -= value; } }
        
        private GetSourceControlActionListCompletedEventHandler getSourceControlActionListCompleted;
        
        public event GetSourceControlActionListCompletedEventHandler GetSourceControlActionListCompleted { add { this.getSourceControlActionListCompleted += value; } remove { this.getSourceControlActionListCompleted -= value; } }
        
        private GetPostScanActionListCompletedEventHandler getPostScanActionListCompleted;
        
        public event GetPostScanActionListCompletedEventHandler GetPostScanActionListCompleted { add { this.getPostScanActionListCompleted += value; } remove { this.getPostScanActionListCompleted -= value; } }
        
        private CreateNewProjectCompletedEventHandler createNewProjectCompleted;
        
        public event CreateNewProjectCompletedEventHandler CreateNewProjectCompleted { add { this.createNewProjectCompleted += value; } remove { this.createNewProjectCompleted -= value; } }
        
        private CreateAndRunProjectCompletedEventHandler createAndRunProjectCompleted;
        
        public event CreateAndRunProjectCompletedEventHandler CreateAndRunProjectCompleted { add { this.createAndRunProjectCompleted += value; } remove { this.createAndRunProjectCompleted -= value; } }
        
        private RunScanAndAddToProjectCompletedEventHandler runScanAndAddToProjectCompleted;
        
        /// <summary>
        /// As with the pairs above, subscribing through RunScanAndAddToProjectCompleted only
        /// changes runScanAndAddToProjectCompleted. The field stays null until something
        /// subscribes.
        /// </summary>
        public event RunScanAndAddToProjectCompletedEventHandler RunScanAndAddToProjectCompleted { add { this.runScanAndAddToProjectCompleted += value; } remove { this.runScanAndAddToProjectCompleted -= value; } }
        
        private CountLinesCompletedEventHandler countLinesCompleted;
        
        public event CountLinesCompletedEventHandler CountLinesCompleted { add { this.countLinesCompleted += value; } remove { this.countLinesCompleted -= value; } }
        
        private GetScansStatusesCompletedEventHandler getScansStatusesCompleted;
        
        public event GetScansStatusesCompletedEventHandler GetScansStatusesCompleted { add { this.getScansStatusesCompleted += value; } remove { this.getScansStatusesCompleted -= value; } }
        
        private GetStatusOfSingleScanCompletedEventHandler getStatusOfSingleScanCompleted;
        
        public event GetStatusOfSingleScanCompletedEventHandler GetStatusOfSingleScanCompleted { add { this.getStatusOfSingleScanCompleted += value; } remove { this.getStatusOfSingleScanCompleted -= value; } }
        
        private PostponeScanCompletedEventHandler postponeScanCompleted;
        
        /// <summary>
        /// Last explicit event before the field-like group used by the project configuration part
        /// of the proxy.
        /// </summary>
        public event PostponeScanCompletedEventHandler PostponeScanCompleted { add { this.postponeScanCompleted += value; } remove { this.postponeScanCompleted -= value; } }
        
        /// <summary>
        /// OnCancelScanOperationCompleted reads this event. If no handler is attached when a
        /// CancelScanAsync call finishes, the result of that call and any error it produced are
        /// dropped. Handlers receive the proxy as the sender and a CancelScanCompletedEventArgs
        /// built from the call's results, error, cancel flag and user state.
        /// </summary>
        public event CancelScanCompletedEventHandler CancelScanCompleted;
        
        /// <summary>
        /// OnUpdateProjectUserCredentialsOperationCompleted raises this event the same way. A
        /// handler attached after UpdateProjectUserCredentialsAsync is called but before the call
        /// finishes still runs, because the field is read only at completion.
        /// </summary>
        public event UpdateProjectUserCredentialsCompletedEventHandler UpdateProjectUserCredentialsCompleted;
        
        public event GetProjectsWithUserCredentialsCompletedEventHandler GetProjectsWithUserCredentialsCompleted;
        
        public event GetProjectsCredentialUsersCompletedEventHandler GetProjectsCredentialUsersCompleted;
        
        public event GetProjectsDisplayDataCompletedEventHandler GetProjectsDisplayDataCompleted;
        
        /// <summary>
        /// RunProjectImmediatelyCompleted and RunProjectIncrementallyCompleted are separate events.
        /// A handler on one is not run when the other operation finishes, although their completion
        /// methods are otherwise identical.
        /// </summary>
        public event RunProjectImmediatelyCompletedEventHandler RunProjectImmediatelyCompleted;
        
        public event RunProjectIncrementallyCompletedEventHandler RunProjectIncrementallyCompleted;
        
        public event DeleteProjectCompletedEventHandler DeleteProjectCompleted;
        
        public event GetProjectConfigurationCompletedEventHandler GetProjectConfigurationCompleted;
        
        public event GetProjectPropertiesCompletedEventHandler GetProjectPropertiesCompleted;
        
        /// <summary>
        /// UpdateProjectConfigurationCompleted and UpdateProjectIncrementalConfigurationCompleted
        /// are separate events. Each is raised only by the completion method of its own operation.
        /// </summary>
        public event UpdateProjectConfigurationCompletedEventHandler UpdateProjectConfigurationCompleted;
        
        public event UpdateProjectIncrementalConfigurationCompletedEventHandler UpdateProjectIncrementalConfigurationCompleted;
        
        /// <summary>
        /// GetProjectChartsCompleted is raised by OnGetProjectChartsOperationCompleted only when it
        /// is non-null at the moment the call finishes.
        /// </summary>
        public event GetProjectChartsCompletedEventHandler GetProjectChartsCompleted;
        
        /// <summary>
        /// The pairs of field and explicit event start again here. Handlers for ResetIgnorePath
        /// live in this lower-case field.
        /// </summary>
        private ResetIgnorePathCompletedEventHandler resetIgnorePathCompleted;
        
        public event ResetIgnorePathCompletedEventHandler ResetIgnorePathCompleted { add { this.resetIgnorePathCompleted += value; } remove { this.resetIgnorePathCompleted -= value; } }
        
        private SetFalsePositiveFlagCompletedEventHandler setFalsePositiveFlagCompleted;
        
        public event SetFalsePositiveFlagCompletedEventHandler SetFalsePositiveFlagCompleted { add { this.setFalsePositiveFlagCompleted += value; } remove { this.setFalsePositiveFlagCompleted -= value; } }
        
        private UpdateResultCommentCompletedEventHandler updateResultCommentCompleted;
        
        public event UpdateResultCommentCompletedEventHandler UpdateResultCommentCompleted { add { this.updateResultCommentCompleted += value; } remove { this.updateResultCommentCompleted -= value; } }
        
        private UpdateResultStateCompletedEventHandler updateResultStateCompleted;
        
        /// <summary>
        /// The single-result and the set-of-results state updates have separate fields. Completion
        /// of one never reaches handlers of the other.
        /// </summary>
        public event UpdateResultStateCompletedEventHandler UpdateResultStateCompleted { add { this.updateResultStateCompleted += value; } remove { this.updateResultStateCompleted -= value; } }
        
        private UpdateSetOfResultStateCompletedEventHandler updateSetOfResultStateCompleted;
        
        public event UpdateSetOfResultStateCompletedEventHandler UpdateSetOfResultStateCompleted { add { this.updateSetOfResultStateCompleted += value; } remove { this.updateSetOfResultStateCompleted -= value; } }
        
        private RunScanWithExistingProjectCompletedEventHandler runScanWithExistingProjectCompleted;
        
        public event RunScanWithExistingProjectCompletedEventHandler RunScanWithExistingProjectCompleted { add { this.runScanWithExistingProjectCompleted += value; } remove { this.runScanWithExistingProjectCompleted -= value; } }
        
        private GetScansDisplayDataCompletedEventHandler getScansDisplayDataCompleted;
        
        public event GetScansDisplayDataCompletedEventHandler GetScansDisplayDataCompleted { add { this.getScansDisplayDataCompleted += value; } remove { this.getScansDisplayDataCompleted -= value; } }
        
        private DeleteScanCompletedEventHandler deleteScanCompleted;
        
        /// <summary>
        /// deleteScanCompleted is unrelated to the DeleteProjectCompleted event. The scan and
        /// project deletions each notify only their own subscribers.
        /// </summary>
        public event DeleteScanCompletedEventHandler DeleteScanCompleted { add { this.deleteScanCompleted += value; } remove { this.deleteScanCompleted -= value; } }
        
        private GetScanPropertiesCompletedEventHandler getScanPropertiesCompleted;
        
        public event GetScanPropertiesCompletedEventHandler GetScanPropertiesCompleted { add { this.getScanPropertiesCompleted += value; } remove { this.getScanPropertiesCompleted -= value; } }
        
        private UpdateScanCommentCompletedEventHandler updateScanCommentCompleted;
        
        public event UpdateScanCommentCompletedEventHandler UpdateScanCommentCompleted { add { this.updateScanCommentCompleted += value; } remove { this.updateScanCommentCompleted -= value; } }
        
        private GetScansDisplayDataForAllProjectsCompletedEventHandler getScansDisplayDataForAllProjectsCompleted;
        
        public event GetScansDisplayDataForAllProjectsCompletedEventHandler GetScansDisplayDataForAllProjectsCompleted { add { this.getScansDisplayDataForAllProjectsCompleted += value; } remove { this.getScansDisplayDataForAllProjectsCompleted -= value; } }
        
        private GetScanSummaryCompletedEventHandler getScanSummaryCompleted;
        
        public event GetScanSummaryCompletedEventHandler GetScanSummaryCompleted { add { this.getScanSummaryCompleted += value; } remove { this.getScanSummaryCompleted -= value; } }
        
        private GetScanCompareSummaryCompletedEventHandler getScanCompareSummaryCompleted;
        
        public event GetScanCompareSummaryCompletedEventHandler GetScanCompareSummaryCompleted { add { this.getScanCompareSummaryCompleted += value; } remove { this.getScanCompareSummaryCompleted -= value; } }
        
        private GetScanCompareReportCompletedEventHandler getScanCompareReportCompleted;
        
        public event GetScanCompareReportCompletedEventHandler GetScanCompareReportCompleted { add { this.getScanCompareReportCompleted += value; } remove { this.getScanCompareReportCompleted -= value; } }
        
        private GetCompareScanResultsCompletedEventHandler getCompareScanResultsCompleted;
        
        /// <summary>
        /// Last explicit event in the class. The fields that follow have no event declared over
        /// them here.
        /// </summary>
        public event GetCompareScanResultsCompletedEventHandler GetCompareScanResultsCompleted { add { this.getCompareScanResultsCompleted += value; } remove { this.getCompareScanResultsCompleted -= value; } }
        
        /// <summary>
        /// Another run of bare private delegate fields. Each is null until class code assigns it,
        /// and each must be null-checked before it is invoked.
        /// </summary>
        private CreateScanPDFReportCompletedEventHandler createScanPDFReportCompleted;
        
        private CreateScannedFilesReportCompletedEventHandler createScannedFilesReportCompleted;
        
        private GetScanPDFReportStatusCompletedEventHandler getScanPDFReportStatusCompleted;
        
        private GetScannedFilesReportStatusCompletedEventHandler getScannedFilesReportStatusCompleted;
        
        private GetScanPDFReportCompletedEventHandler getScanPDFReportCompleted;
        
        /// <summary>
        /// Like the report fields around it, this is settable only from inside the class, so
        /// outside code has no way to add a handler to it.
        /// </summary>
        private GetScannedFilesReportCompletedEventHandler getScannedFilesReportCompleted;
        
        private CreateScanExcelReportCompletedEventHandler createScanExcelReportCompleted;
        
        private GetScanExcelReportStatusCompletedEventHandler getScanExcelReportStatusCompleted;
        
        private GetScanExcelReportCompletedEventHandler getScanExcelReportCompleted;
        
        /// <summary>
        /// Last of these fields. The rules above apply: it is null by default, and assigning with =
        /// replaces any handlers it already holds.
        /// </summary>
        private CreateScanXMLReportCompletedEventHandler createScanXMLReportCompleted;
    }
}
