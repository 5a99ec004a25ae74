/*
 * Declares the event-argument and handler types that report the outcome of the web-service
 * client's asynchronous operations. A single generic base,
 * CxPortalWebServiceCompletedEventArgs<T>, keeps the raw results array. When Result is read, it
 * first lets AsyncCompletedEventArgs throw for a recorded error or cancellation, and only then
 * casts element zero to T. Each operation then gets a delegate taking (object sender, its own
 * args) and a thin partial subclass that fixes T to that operation's response type and forwards
 * its four constructor arguments unchanged. All constructors are internal, so outside this
 * assembly the objects can only be received and read, never built.
 */
namespace PriroRia {
    using System;
    
    
    // The event arguments of an operation's Completed event: the outcome of one ...Async call, whose
    // Result rethrows the call's error, or reports its cancellation, before giving the response.
    public class CxPortalWebServiceCompletedEventArgs<T> : System.ComponentModel.AsyncCompletedEventArgs {
        
        /// <summary>
        /// Private to a non-partial class and assigned only in the constructor, so no other code
        /// can replace it. Only element 0 is ever read, so any further elements are kept but
        /// unused.
        /// </summary>
        private object[] results;
        
        /// <summary>
        /// The exception, cancelled and userState values go straight to AsyncCompletedEventArgs,
        /// which exposes them as Error, Cancelled and UserState. The results array is not checked
        /// here, so a null or empty array is accepted and only fails later, when Result is read.
        /// </summary>
        internal CxPortalWebServiceCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            // Keeps the array reference as given, not a copy, so a later change to the caller's
            // results[0] would change what Result returns.
            this.results = results;
        }
        
        /// <summary>
        /// Nothing is cached: every read repeats the error and cancellation checks and the cast.
        /// Handlers that read it several times pay that cost, and get the same throw, each time.
        /// </summary>
        public T Result {
            get {
                // Error is checked before Cancelled. If Error is set, a TargetInvocationException
                // wrapping it is thrown; otherwise, if Cancelled is true, an
                // InvalidOperationException is thrown. Running this before the index keeps a
                // failed call reporting its real error rather than an index or cast failure on an
                // empty or mismatched array.
                this.RaiseExceptionIfNecessary();
                // Traced cases: results = { x } with x a T returns x. A null x with T a reference
                // type returns null. An x of another type throws InvalidCastException. A null
                // array throws NullReferenceException, and an empty array throws
                // IndexOutOfRangeException.
                return ((T)(this.results[0]));
            }
        }
    }
    
    /// <summary>
    /// A handler of this delegate reads e.Result typed as CxWSBasicRepsonse. Because the base
    /// getter throws on error or cancellation, a handler should test e.Error and e.Cancelled first
    /// if it must not throw.
    /// </summary>
    public delegate void ResetPasswordByEmailCompletedEventHandler(object sender, ResetPasswordByEmailCompletedEventArgs e);
    public partial class ResetPasswordByEmailCompletedEventArgs : CxPortalWebServiceCompletedEventArgs<CxWSBasicRepsonse> {
        /// <summary>
        /// Adds no state of its own: r, e, c and s go to the base as results, exception, cancelled
        /// and userState, in that order. This class therefore differs from its siblings only by its
        /// type name and T.
        /// </summary>
        internal ResetPasswordByEmailCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
    /// <summary>
    /// Shares CxWSBasicRepsonse with the operations on either side. A method declared as (object,
    /// CxPortalWebServiceCompletedEventArgs&lt;CxWSBasicRepsonse&gt;) can be bound to this delegate
    /// and to each sibling that uses the same T, through C# parameter contravariance in method
    /// group conversion.
    /// </summary>
    public delegate void CheckChangePasswordTokenCompletedEventHandler(object sender, CheckChangePasswordTokenCompletedEventArgs e);
    public partial class CheckChangePasswordTokenCompletedEventArgs : CxPortalWebServiceCompletedEventArgs<CxWSBasicRepsonse> {
        internal CheckChangePasswordTokenCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
    /// <summary>
    /// Result is CxWSBasicRepsonse, as for the two pairs just above. Each operation still has its
    /// own args and delegate types, so the event a handler is wired to decides which of them it
    /// receives.
    /// </summary>
    public delegate void ChangePasswordWithTokenCompletedEventHandler(object sender, ChangePasswordWithTokenCompletedEventArgs e);
    public partial class ChangePasswordWithTokenCompletedEventArgs : CxPortalWebServiceCompletedEventArgs<CxWSBasicRepsonse> {
        internal ChangePasswordWithTokenCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
    /// <summary>
    /// Another CxWSBasicRepsonse outcome. The args type is partial, so another declaration could
    /// add members to it, but Result itself comes unchanged from the generic base.
    /// </summary>
    public delegate void ChangePasswordCompletedEventHandler(object sender, ChangePasswordCompletedEventArgs e);
    public partial class ChangePasswordCompletedEventArgs : CxPortalWebServiceCompletedEventArgs<CxWSBasicRepsonse> {
        internal ChangePasswordCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
    /// <summary>
    /// Result is CxWSResponseGroupList, the same T as GetCompaniesList and GetAssociatedGroupsList
    /// further down. Code reading the response can be shared among those three, while the args and
    /// delegate types stay separate.
    /// </summary>
    public delegate void GetCompaniesCompletedEventHandler(object sender, GetCompaniesCompletedEventArgs e);
    public partial class GetCompaniesCompletedEventArgs : CxPortalWebServiceCompletedEventArgs<CxWSResponseGroupList> {
        /// <summary>
        /// Passes the four values straight through. Because the constructor is internal, code
        /// outside this assembly cannot build a GetCompaniesCompletedEventArgs, for example to fake
        /// a completion in a test, without reflection.
        /// </summary>
        internal GetCompaniesCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
    /// <summary>
    /// Result is CxWSBasicRepsonse. As with every args type here, reading it after a cancelled call
    /// throws InvalidOperationException rather than returning null.
    /// </summary>
    public delegate void RegisterPendingUserCompletedEventHandler(object sender, RegisterPendingUserCompletedEventArgs e);
    public partial class RegisterPendingUserCompletedEventArgs : CxPortalWebServiceCompletedEventArgs<CxWSBasicRepsonse> {
        internal RegisterPendingUserCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
    /// <summary>
    /// Result is CxWSResponsePendingUsersList, a T no other operation in this file uses.
    /// </summary>
    public delegate void GetPendingUsersListCompletedEventHandler(object sender, GetPendingUsersListCompletedEventArgs e);
    public partial class GetPendingUsersListCompletedEventArgs : CxPortalWebServiceCompletedEventArgs<CxWSResponsePendingUsersList> {
        internal GetPendingUsersListCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
    /// <summary>
    /// DeletePendingUsers and ApprovePendingUsers both resolve Result to CxWSBasicRepsonse, unlike
    /// GetPendingUsersList above, whose T is a list type.
    /// </summary>
    public delegate void DeletePendingUsersCompletedEventHandler(object sender, DeletePendingUsersCompletedEventArgs e);
    public partial class DeletePendingUsersCompletedEventArgs : CxPortalWebServiceCompletedEventArgs<CxWSBasicRepsonse> {
        internal DeletePendingUsersCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
    public delegate void ApprovePendingUsersCompletedEventHandler(object sender, ApprovePendingUsersCompletedEventArgs e);
    public partial class ApprovePendingUsersCompletedEventArgs : CxPortalWebServiceCompletedEventArgs<CxWSBasicRepsonse> {
        internal ApprovePendingUsersCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
    /// <summary>
    /// Result is CxWSResponseProfileData, used only here. UpdateUserProfileData, next, returns only
    /// CxWSBasicRepsonse.
    /// </summary>
    public delegate void GetUserProfileDataCompletedEventHandler(object sender, GetUserProfileDataCompletedEventArgs e);
    public partial class GetUserProfileDataCompletedEventArgs : CxPortalWebServiceCompletedEventArgs<CxWSResponseProfileData> {
        internal GetUserProfileDataCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
    public delegate void UpdateUserProfileDataCompletedEventHandler(object sender, UpdateUserProfileDataCompletedEventArgs e);
    public partial class UpdateUserProfileDataCompletedEventArgs : CxPortalWebServiceCompletedEventArgs<CxWSBasicRepsonse> {
        internal UpdateUserProfileDataCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
    /// <summary>
    /// GetAllUsers, GetAllUsersInGroup and GetProjectAssignUsers share CxWSResponseUserData as T,
    /// so one method taking CxPortalWebServiceCompletedEventArgs&lt;CxWSResponseUserData&gt; can
    /// serve all three events.
    /// </summary>
    public delegate void GetAllUsersCompletedEventHandler(object sender, GetAllUsersCompletedEventArgs e);
    public partial class GetAllUsersCompletedEventArgs : CxPortalWebServiceCompletedEventArgs<CxWSResponseUserData> {
        internal GetAllUsersCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
    /// <summary>
    /// Same T as GetAllUsers above. Only the args type name differs, so distinguishing the two
    /// completions in one shared handler needs a type test on e.
    /// </summary>
    public delegate void GetAllUsersInGroupCompletedEventHandler(object sender, GetAllUsersInGroupCompletedEventArgs e);
    public partial class GetAllUsersInGroupCompletedEventArgs : CxPortalWebServiceCompletedEventArgs<CxWSResponseUserData> {
        internal GetAllUsersInGroupCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
    /// <summary>
    /// Result is CxWSBasicRepsonse. If the call failed, e.Error holds the cause, and reading Result
    /// throws it wrapped in a TargetInvocationException.
    /// </summary>
    public delegate void DeleteUserCompletedEventHandler(object sender, DeleteUserCompletedEventArgs e);
    public partial class DeleteUserCompletedEventArgs : CxPortalWebServiceCompletedEventArgs<CxWSBasicRepsonse> {
        internal DeleteUserCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
    /// <summary>
    /// Result is CxQueryCollectionResponse, also the T of GetQueryCollectionForLanguage further
    /// down. Unlike most response types here, its name does not start with CxWS.
    /// </summary>
    public delegate void GetQueryCollectionCompletedEventHandler(object sender, GetQueryCollectionCompletedEventArgs e);
    public partial class GetQueryCollectionCompletedEventArgs : CxPortalWebServiceCompletedEventArgs<CxQueryCollectionResponse> {
        internal GetQueryCollectionCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
    /// <summary>
    /// GetPresetDetails, CreateNewPreset and UpdatePreset share CxWSResponsePresetDetails as T.
    /// DeletePreset and IsValidPresetName, after them, return CxWSBasicRepsonse.
    /// </summary>
    public delegate void GetPresetDetailsCompletedEventHandler(object sender, GetPresetDetailsCompletedEventArgs e);
    public partial class GetPresetDetailsCompletedEventArgs : CxPortalWebServiceCompletedEventArgs<CxWSResponsePresetDetails> {
        internal GetPresetDetailsCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
    /// <summary>
    /// Same response type as GetPresetDetails, so a handler written against
    /// CxPortalWebServiceCompletedEventArgs&lt;CxWSResponsePresetDetails&gt; fits this delegate
    /// unchanged.
    /// </summary>
    public delegate void CreateNewPresetCompletedEventHandler(object sender, CreateNewPresetCompletedEventArgs e);
    public partial class CreateNewPresetCompletedEventArgs : CxPortalWebServiceCompletedEventArgs<CxWSResponsePresetDetails> {
        internal CreateNewPresetCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
    public delegate void UpdatePresetCompletedEventHandler(object sender, UpdatePresetCompletedEventArgs e);
    public partial class UpdatePresetCompletedEventArgs : CxPortalWebServiceCompletedEventArgs<CxWSResponsePresetDetails> {
        internal UpdatePresetCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
    /// <summary>
    /// Result is CxWSBasicRepsonse, not the preset details type used by the three preset operations
    /// before it.
    /// </summary>
    public delegate void DeletePresetCompletedEventHandler(object sender, DeletePresetCompletedEventArgs e);
    public partial class DeletePresetCompletedEventArgs : CxPortalWebServiceCompletedEventArgs<CxWSBasicRepsonse> {
        internal DeletePresetCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
    public delegate void IsValidPresetNameCompletedEventHandler(object sender, IsValidPresetNameCompletedEventArgs e);
    public partial class IsValidPresetNameCompletedEventArgs : CxPortalWebServiceCompletedEventArgs<CxWSBasicRepsonse> {
        internal IsValidPresetNameCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
    /// <summary>
    /// Result is CxWSResponceQuerisForScan. The next pair uses CxWSResponceQuerisForScanAndId, a
    /// separate type, so the two results cannot be swapped without conversion.
    /// </summary>
    public delegate void GetQueriesForScanCompletedEventHandler(object sender, GetQueriesForScanCompletedEventArgs e);
    public partial class GetQueriesForScanCompletedEventArgs : CxPortalWebServiceCompletedEventArgs<CxWSResponceQuerisForScan> {
        internal GetQueriesForScanCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
    public delegate void GetQueriesForScanByRunIdCompletedEventHandler(object sender, GetQueriesForScanByRunIdCompletedEventArgs e);
    public partial class GetQueriesForScanByRunIdCompletedEventArgs : CxPortalWebServiceCompletedEventArgs<CxWSResponceQuerisForScanAndId> {
        internal GetQueriesForScanByRunIdCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
    /// <summary>
    /// GetResultsForQuery, GetResultsForQueryQroup, GetResultsForScan and GetResultsBySeverity use
    /// CxWSResponceScanResults. The report getters below use CxWSResponseScanResults instead; the
    /// spellings differ, so these are two distinct types.
    /// </summary>
    public delegate void GetResultsForQueryCompletedEventHandler(object sender, GetResultsForQueryCompletedEventArgs e);
    public partial class GetResultsForQueryCompletedEventArgs : CxPortalWebServiceCompletedEventArgs<CxWSResponceScanResults> {
        internal GetResultsForQueryCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
    /// <summary>
    /// Same T as GetResultsForQuery. The type names are used exactly as declared; renaming either
    /// the args class or the delegate would break every reference to it.
    /// </summary>
    public delegate void GetResultsForQueryQroupCompletedEventHandler(object sender, GetResultsForQueryQroupCompletedEventArgs e);
    public partial class GetResultsForQueryQroupCompletedEventArgs : CxPortalWebServiceCompletedEventArgs<CxWSResponceScanResults> {
        internal GetResultsForQueryQroupCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
    public delegate void GetResultsForScanCompletedEventHandler(object sender, GetResultsForScanCompletedEventArgs e);
    public partial class GetResultsForScanCompletedEventArgs : CxPortalWebServiceCompletedEventArgs<CxWSResponceScanResults> {
        internal GetResultsForScanCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
    /// <summary>
    /// GetResultPath uses CxWSResponceResultPath, GetFileNamesForPath uses CxWSResponceFileNames,
    /// and GetResultPathsForQuery uses CxWSResponseResultPaths. All three T types differ, including
    /// in their Respon- spellings.
    /// </summary>
    public delegate void GetResultPathCompletedEventHandler(object sender, GetResultPathCompletedEventArgs e);
    public partial class GetResultPathCompletedEventArgs : CxPortalWebServiceCompletedEventArgs<CxWSResponceResultPath> {
        internal GetResultPathCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
    public delegate void GetFileNamesForPathCompletedEventHandler(object sender, GetFileNamesForPathCompletedEventArgs e);
    public partial class GetFileNamesForPathCompletedEventArgs : CxPortalWebServiceCompletedEventArgs<CxWSResponceFileNames> {
        internal GetFileNamesForPathCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
    public delegate void GetResultPathsForQueryCompletedEventHandler(object sender, GetResultPathsForQueryCompletedEventArgs e);
    public partial class GetResultPathsForQueryCompletedEventArgs : CxPortalWebServiceCompletedEventArgs<CxWSResponseResultPaths> {
        internal GetResultPathsForQueryCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
    /// <summary>
    /// Shares CxWSResponceScanResults with the three result queries above, not the
    /// CxWSResponseScanResults used by the report getters.
    /// </summary>
    public delegate void GetResultsBySeverityCompletedEventHandler(object sender, GetResultsBySeverityCompletedEventArgs e);
    public partial class GetResultsBySeverityCompletedEventArgs : CxPortalWebServiceCompletedEventArgs<CxWSResponceScanResults> {
        internal GetResultsBySeverityCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
    /// <summary>
    /// SavePredefinedCommands returns CxWSBasicRepsonse, while its counterpart
    /// GetPredefinedCommands, next, has the dedicated CxWSResponsePredefinedCommands.
    /// </summary>
    public delegate void SavePredefinedCommandsCompletedEventHandler(object sender, SavePredefinedCommandsCompletedEventArgs e);
    public partial class SavePredefinedCommandsCompletedEventArgs : CxPortalWebServiceCompletedEventArgs<CxWSBasicRepsonse> {
        internal SavePredefinedCommandsCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
    public delegate void GetPredefinedCommandsCompletedEventHandler(object sender, GetPredefinedCommandsCompletedEventArgs e);
    public partial class GetPredefinedCommandsCompletedEventArgs : CxPortalWebServiceCompletedEventArgs<CxWSResponsePredefinedCommands> {
        internal GetPredefinedCommandsCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
    /// <summary>
    /// Result is CxWSResponseNameList, also the T of GetAvailbleDomainNames and
    /// GetProjectsCredentialUsers further down.
    /// </summary>
    public delegate void GetExecutableListCompletedEventHandler(object sender, GetExecutableListCompletedEventArgs e);
    public partial class GetExecutableListCompletedEventArgs : CxPortalWebServiceCompletedEventArgs<CxWSResponseNameList> {
        internal GetExecutableListCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
    /// <summary>
    /// Another CxWSBasicRepsonse outcome. Each such subclass adds nothing beyond its name, so all
    /// of their behaviour lives in the generic base.
    /// </summary>
    public delegate void UpdatePermissionCompletedEventHandler(object sender, UpdatePermissionCompletedEventArgs e);
    public partial class UpdatePermissionCompletedEventArgs : CxPortalWebServiceCompletedEventArgs<CxWSBasicRepsonse> {
        internal UpdatePermissionCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
    /// <summary>
    /// Uses CxWSResponseUserData, the same T as GetAllUsers and GetAllUsersInGroup above.
    /// </summary>
    public delegate void GetProjectAssignUsersCompletedEventHandler(object sender, GetProjectAssignUsersCompletedEventArgs e);
    public partial class GetProjectAssignUsersCompletedEventArgs : CxPortalWebServiceCompletedEventArgs<CxWSResponseUserData> {
        internal GetProjectAssignUsersCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
    /// <summary>
    /// Result is CxWSResponseBool, the only operation in this file with that T.
    /// </summary>
    public delegate void IsAllowAutoSignInCompletedEventHandler(object sender, IsAllowAutoSignInCompletedEventArgs e);
    public partial class IsAllowAutoSignInCompletedEventArgs : CxPortalWebServiceCompletedEventArgs<CxWSResponseBool> {
        internal IsAllowAutoSignInCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
    /// <summary>
    /// GetPivotData uses CxWSResponsePivotTable and GetPivotLayouts uses CxWSResponsePivotLayouts.
    /// SavePivotLayout and DeletePivotLayout, after them, return CxWSBasicRepsonse.
    /// </summary>
    public delegate void GetPivotDataCompletedEventHandler(object sender, GetPivotDataCompletedEventArgs e);
    public partial class GetPivotDataCompletedEventArgs : CxPortalWebServiceCompletedEventArgs<CxWSResponsePivotTable> {
        internal GetPivotDataCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
    public delegate void GetPivotLayoutsCompletedEventHandler(object sender, GetPivotLayoutsCompletedEventArgs e);
    public partial class GetPivotLayoutsCompletedEventArgs : CxPortalWebServiceCompletedEventArgs<CxWSResponsePivotLayouts> {
        internal GetPivotLayoutsCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
    public delegate void SavePivotLayoutCompletedEventHandler(object sender, SavePivotLayoutCompletedEventArgs e);
    public partial class SavePivotLayoutCompletedEventArgs : CxPortalWebServiceCompletedEventArgs<CxWSBasicRepsonse> {
        internal SavePivotLayoutCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
    public delegate void DeletePivotLayoutCompletedEventHandler(object sender, DeletePivotLayoutCompletedEventArgs e);
    public partial class DeletePivotLayoutCompletedEventArgs : CxPortalWebServiceCompletedEventArgs<CxWSBasicRepsonse> {
        internal DeletePivotLayoutCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
    /// <summary>
    /// Result is CxWSResponseShortQueryDescription. This type is separate from the
    /// CxWSResponseQueryDescription used by GetQueryDescription further down.
    /// </summary>
    public delegate void GetQueryShortDescriptionCompletedEventHandler(object sender, GetQueryShortDescriptionCompletedEventArgs e);
    public partial class GetQueryShortDescriptionCompletedEventArgs : CxPortalWebServiceCompletedEventArgs<CxWSResponseShortQueryDescription> {
        internal GetQueryShortDescriptionCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
    /// <summary>
    /// RegisterSaasPendingUser returns CxWSBasicRepsonse. ActivateSaasUser, next, returns
    /// CxWSResponseSaasLoginData, the same T as SaasLogin.
    /// </summary>
    public delegate void RegisterSaasPendingUserCompletedEventHandler(object sender, RegisterSaasPendingUserCompletedEventArgs e);
    public partial class RegisterSaasPendingUserCompletedEventArgs : CxPortalWebServiceCompletedEventArgs<CxWSBasicRepsonse> {
        internal RegisterSaasPendingUserCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
    public delegate void ActivateSaasUserCompletedEventHandler(object sender, ActivateSaasUserCompletedEventArgs e);
    public partial class ActivateSaasUserCompletedEventArgs : CxPortalWebServiceCompletedEventArgs<CxWSResponseSaasLoginData> {
        internal ActivateSaasUserCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
    /// <summary>
    /// GetSaasPackages and GetTeamSaaSPackage share CxWSResponseSaasPackage, so their completions
    /// can be read by the same code.
    /// </summary>
    public delegate void GetSaasPackagesCompletedEventHandler(object sender, GetSaasPackagesCompletedEventArgs e);
    public partial class GetSaasPackagesCompletedEventArgs : CxPortalWebServiceCompletedEventArgs<CxWSResponseSaasPackage> {
        internal GetSaasPackagesCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
    public delegate void GetTeamSaaSPackageCompletedEventHandler(object sender, GetTeamSaaSPackageCompletedEventArgs e);
    public partial class GetTeamSaaSPackageCompletedEventArgs : CxPortalWebServiceCompletedEventArgs<CxWSResponseSaasPackage> {
        internal GetTeamSaaSPackageCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
    /// <summary>
    /// Same T as ActivateSaasUser above, so a handler for
    /// CxPortalWebServiceCompletedEventArgs&lt;CxWSResponseSaasLoginData&gt; fits both delegates.
    /// </summary>
    public delegate void SaasLoginCompletedEventHandler(object sender, SaasLoginCompletedEventArgs e);
    public partial class SaasLoginCompletedEventArgs : CxPortalWebServiceCompletedEventArgs<CxWSResponseSaasLoginData> {
        internal SaasLoginCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
    /// <summary>
    /// GetEngineServers uses CxWSResponseEngineServers, and CreateEngineServer uses
    /// CxWSResponseEngineServerId. UpdateEngineServer and DeleteEngineServer return only
    /// CxWSBasicRepsonse.
    /// </summary>
    public delegate void GetEngineServersCompletedEventHandler(object sender, GetEngineServersCompletedEventArgs e);
    public partial class GetEngineServersCompletedEventArgs : CxPortalWebServiceCompletedEventArgs<CxWSResponseEngineServers> {
        internal GetEngineServersCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
    public delegate void UpdateEngineServerCompletedEventHandler(object sender, UpdateEngineServerCompletedEventArgs e);
    public partial class UpdateEngineServerCompletedEventArgs : CxPortalWebServiceCompletedEventArgs<CxWSBasicRepsonse> {
        internal UpdateEngineServerCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
    public delegate void CreateEngineServerCompletedEventHandler(object sender, CreateEngineServerCompletedEventArgs e);
    public partial class CreateEngineServerCompletedEventArgs : CxPortalWebServiceCompletedEventArgs<CxWSResponseEngineServerId> {
        internal CreateEngineServerCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
    public delegate void DeleteEngineServerCompletedEventHandler(object sender, DeleteEngineServerCompletedEventArgs e);
    public partial class DeleteEngineServerCompletedEventArgs : CxPortalWebServiceCompletedEventArgs<CxWSBasicRepsonse> {
        internal DeleteEngineServerCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
    /// <summary>
    /// Scan is one of six operations whose Result is CxWSResponseRunID. The others are
    /// UploadProjectWithDefaultSettings, AddScanResultsToProject, CreateAndRunProject,
    /// RunScanAndAddToProject and RunScanWithExistingProject.
    /// </summary>
    public delegate void ScanCompletedEventHandler(object sender, ScanCompletedEventArgs e);
    public partial class ScanCompletedEventArgs : CxPortalWebServiceCompletedEventArgs<CxWSResponseRunID> {
        /// <summary>
        /// Forwards unchanged. A null r would not fail here; it only surfaces as a
        /// NullReferenceException when Result is read on an error-free, uncancelled completion.
        /// </summary>
        internal ScanCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
    /// <summary>
    /// ExportQueries uses CxWSResponseQueries and ExportPreset uses CxWSResponsePreset. Their
    /// import counterparts further down return CxWSBasicRepsonse.
    /// </summary>
    public delegate void ExportQueriesCompletedEventHandler(object sender, ExportQueriesCompletedEventArgs e);
    public partial class ExportQueriesCompletedEventArgs : CxPortalWebServiceCompletedEventArgs<CxWSResponseQueries> {
        internal ExportQueriesCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
    public delegate void ExportPresetCompletedEventHandler(object sender, ExportPresetCompletedEventArgs e);
    public partial class ExportPresetCompletedEventArgs : CxPortalWebServiceCompletedEventArgs<CxWSResponsePreset> {
        internal ExportPresetCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
    public delegate void ImportQueriesCompletedEventHandler(object sender, ImportQueriesCompletedEventArgs e);
    public partial class ImportQueriesCompletedEventArgs : CxPortalWebServiceCompletedEventArgs<CxWSBasicRepsonse> {
        internal ImportQueriesCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
    /// <summary>
    /// Result is CxWSResponseTransportedQueries. The next pair's T is
    /// CxWSResponseExistsingTransportedPresetQueries, spelled exactly as declared.
    /// </summary>
    public delegate void GetExistingQueriesCompletedEventHandler(object sender, GetExistingQueriesCompletedEventArgs e);
    public partial class GetExistingQueriesCompletedEventArgs : CxPortalWebServiceCompletedEventArgs<CxWSResponseTransportedQueries> {
        internal GetExistingQueriesCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
    public delegate void GetExistingPresetQueriesCompletedEventHandler(object sender, GetExistingPresetQueriesCompletedEventArgs e);
    public partial class GetExistingPresetQueriesCompletedEventArgs : CxPortalWebServiceCompletedEventArgs<CxWSResponseExistsingTransportedPresetQueries> {
        internal GetExistingPresetQueriesCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
    public delegate void ImportPresetCompletedEventHandler(object sender, ImportPresetCompletedEventArgs e);
    public partial class ImportPresetCompletedEventArgs : CxPortalWebServiceCompletedEventArgs<CxWSBasicRepsonse> {
        internal ImportPresetCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
    /// <summary>
    /// Result is CXWSResponseScanReportStatus, with the capital X kept. It is the T of five status
    /// operations: XML, RTF, PDF, scanned-files and Excel.
    /// </summary>
    public delegate void GetScanXMLReportStatusCompletedEventHandler(object sender, GetScanXMLReportStatusCompletedEventArgs e);
    public partial class GetScanXMLReportStatusCompletedEventArgs : CxPortalWebServiceCompletedEventArgs<CXWSResponseScanReportStatus> {
        internal GetScanXMLReportStatusCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
    /// <summary>
    /// GetScanXMLReport is one of seven operations typed CxWSResponseScanResults. The others are
    /// GetScanXMLReportByRunId, GetScanPDFReportByRunId, GetScanRTFReport, GetScanPDFReport,
    /// GetScannedFilesReport and GetScanExcelReport.
    /// </summary>
    public delegate void GetScanXMLReportCompletedEventHandler(object sender, GetScanXMLReportCompletedEventArgs e);
    public partial class GetScanXMLReportCompletedEventArgs : CxPortalWebServiceCompletedEventArgs<CxWSResponseScanResults> {
        internal GetScanXMLReportCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
    public delegate void GetScanXMLReportByRunIdCompletedEventHandler(object sender, GetScanXMLReportByRunIdCompletedEventArgs e);
    public partial class GetScanXMLReportByRunIdCompletedEventArgs : CxPortalWebServiceCompletedEventArgs<CxWSResponseScanResults> {
        internal GetScanXMLReportByRunIdCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
    public delegate void GetScanPDFReportByRunIdCompletedEventHandler(object sender, GetScanPDFReportByRunIdCompletedEventArgs e);
    public partial class GetScanPDFReportByRunIdCompletedEventArgs : CxPortalWebServiceCompletedEventArgs<CxWSResponseScanResults> {
        internal GetScanPDFReportByRunIdCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
    /// <summary>
    /// CreateScanRTFReport returns CxWSBasicRepsonse, as do the other four Create...Report
    /// operations in this file (PDF, scanned files, Excel and XML).
    /// </summary>
    public delegate void CreateScanRTFReportCompletedEventHandler(object sender, CreateScanRTFReportCompletedEventArgs e);
    public partial class CreateScanRTFReportCompletedEventArgs : CxPortalWebServiceCompletedEventArgs<CxWSBasicRepsonse> {
        internal CreateScanRTFReportCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
    public delegate void GetScanRTFReportStatusCompletedEventHandler(object sender, GetScanRTFReportStatusCompletedEventArgs e);
    public partial class GetScanRTFReportStatusCompletedEventArgs : CxPortalWebServiceCompletedEventArgs<CXWSResponseScanReportStatus> {
        internal GetScanRTFReportStatusCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
    public delegate void GetScanRTFReportCompletedEventHandler(object sender, GetScanRTFReportCompletedEventArgs e);
    public partial class GetScanRTFReportCompletedEventArgs : CxPortalWebServiceCompletedEventArgs<CxWSResponseScanResults> {
        internal GetScanRTFReportCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
    /// <summary>
    /// Result is CxWSResponseQueryDescription, distinct from the CxWSResponseShortQueryDescription
    /// of GetQueryShortDescription above.
    /// </summary>
    public delegate void GetQueryDescriptionCompletedEventHandler(object sender, GetQueryDescriptionCompletedEventArgs e);
    public partial class GetQueryDescriptionCompletedEventArgs : CxPortalWebServiceCompletedEventArgs<CxWSResponseQueryDescription> {
        internal GetQueryDescriptionCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
    /// <summary>
    /// GetSourceByScanID uses CxWSResponseSourceContent. GetSourceCodeForScan, further down, uses
    /// CxWSResponseSourceContainer, a different type.
    /// </summary>
    public delegate void GetSourceByScanIDCompletedEventHandler(object sender, GetSourceByScanIDCompletedEventArgs e);
    public partial class GetSourceByScanIDCompletedEventArgs : CxPortalWebServiceCompletedEventArgs<CxWSResponseSourceContent> {
        internal GetSourceByScanIDCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
    /// <summary>
    /// Result is CxWSResponseResultStateList. The operations that change result state,
    /// UpdateResultState and UpdateSetOfResultState, return CxWSBasicRepsonse.
    /// </summary>
    public delegate void GetResultStateListCompletedEventHandler(object sender, GetResultStateListCompletedEventArgs e);
    public partial class GetResultStateListCompletedEventArgs : CxPortalWebServiceCompletedEventArgs<CxWSResponseResultStateList> {
        internal GetResultStateListCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
    /// <summary>
    /// Another CxWSBasicRepsonse outcome. For a caller that never cancels, only a non-null e.Error
    /// or a missing results entry makes reading e.Result throw.
    /// </summary>
    public delegate void ForgotPasswordCompletedEventHandler(object sender, ForgotPasswordCompletedEventArgs e);
    public partial class ForgotPasswordCompletedEventArgs : CxPortalWebServiceCompletedEventArgs<CxWSBasicRepsonse> {
        internal ForgotPasswordCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
    /// <summary>
    /// Result is CxWSResponseHierarchyGroupNodes, the only operation with that T.
    /// </summary>
    public delegate void GetHierarchyGroupTreeCompletedEventHandler(object sender, GetHierarchyGroupTreeCompletedEventArgs e);
    public partial class GetHierarchyGroupTreeCompletedEventArgs : CxPortalWebServiceCompletedEventArgs<CxWSResponseHierarchyGroupNodes> {
        internal GetHierarchyGroupTreeCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
    public delegate void SetUserActivationStateCompletedEventHandler(object sender, SetUserActivationStateCompletedEventArgs e);
    public partial class SetUserActivationStateCompletedEventArgs : CxPortalWebServiceCompletedEventArgs<CxWSBasicRepsonse> {
        internal SetUserActivationStateCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
    /// <summary>
    /// AddNewUser and UpdateUserData return only CxWSBasicRepsonse. Neither uses the
    /// CxWSResponseUserData type that the user-listing operations return.
    /// </summary>
    public delegate void AddNewUserCompletedEventHandler(object sender, AddNewUserCompletedEventArgs e);
    public partial class AddNewUserCompletedEventArgs : CxPortalWebServiceCompletedEventArgs<CxWSBasicRepsonse> {
        internal AddNewUserCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
    public delegate void UpdateUserDataCompletedEventHandler(object sender, UpdateUserDataCompletedEventArgs e);
    public partial class UpdateUserDataCompletedEventArgs : CxPortalWebServiceCompletedEventArgs<CxWSBasicRepsonse> {
        internal UpdateUserDataCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
    /// <summary>
    /// Each of the four license queries has its own T: CxWSResponseServerLicenseData,
    /// CxWSResponseUsersLicenseData, CxWSResponseCompaniesLicenseData and
    /// CxWSResponseSPLicenseData. No shared handler type covers them.
    /// </summary>
    public delegate void GetServerLicenseDataCompletedEventHandler(object sender, GetServerLicenseDataCompletedEventArgs e);
    public partial class GetServerLicenseDataCompletedEventArgs : CxPortalWebServiceCompletedEventArgs<CxWSResponseServerLicenseData> {
        internal GetServerLicenseDataCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
    public delegate void GetUsersLicenseDataCompletedEventHandler(object sender, GetUsersLicenseDataCompletedEventArgs e);
    public partial class GetUsersLicenseDataCompletedEventArgs : CxPortalWebServiceCompletedEventArgs<CxWSResponseUsersLicenseData> {
        internal GetUsersLicenseDataCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
    public delegate void GetCompaniesLicenseDataCompletedEventHandler(object sender, GetCompaniesLicenseDataCompletedEventArgs e);
    public partial class GetCompaniesLicenseDataCompletedEventArgs : CxPortalWebServiceCompletedEventArgs<CxWSResponseCompaniesLicenseData> {
        internal GetCompaniesLicenseDataCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
    public delegate void GetSPLicenseDataCompletedEventHandler(object sender, GetSPLicenseDataCompletedEventArgs e);
    public partial class GetSPLicenseDataCompletedEventArgs : CxPortalWebServiceCompletedEventArgs<CxWSResponseSPLicenseData> {
        internal GetSPLicenseDataCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
    public delegate void UpdateUserGroupsCompletedEventHandler(object sender, UpdateUserGroupsCompletedEventArgs e);
    public partial class UpdateUserGroupsCompletedEventArgs : CxPortalWebServiceCompletedEventArgs<CxWSBasicRepsonse> {
        internal UpdateUserGroupsCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
    /// <summary>
    /// Same T, CxWSResponseGroupList, as GetCompanies near the top and GetAssociatedGroupsList
    /// further down.
    /// </summary>
    public delegate void GetCompaniesListCompletedEventHandler(object sender, GetCompaniesListCompletedEventArgs e);
    public partial class GetCompaniesListCompletedEventArgs : CxPortalWebServiceCompletedEventArgs<CxWSResponseGroupList> {
        internal GetCompaniesListCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
    public delegate void IsValidUserNameCompletedEventHandler(object sender, IsValidUserNameCompletedEventArgs e);
    public partial class IsValidUserNameCompletedEventArgs : CxPortalWebServiceCompletedEventArgs<CxWSBasicRepsonse> {
        internal IsValidUserNameCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
    /// <summary>
    /// Shares CxWSResponseNameList with GetExecutableList and GetProjectsCredentialUsers. The
    /// delegate name keeps the spelling Availble, which callers must match.
    /// </summary>
    public delegate void GetAvailbleDomainNamesCompletedEventHandler(object sender, GetAvailbleDomainNamesCompletedEventArgs e);
    public partial class GetAvailbleDomainNamesCompletedEventArgs : CxPortalWebServiceCompletedEventArgs<CxWSResponseNameList> {
        internal GetAvailbleDomainNamesCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
    /// <summary>
    /// Result is CxWSResponseDomainUserList, separate from the CxWSResponseUserData of the other
    /// user queries.
    /// </summary>
    public delegate void GetAllUsersFromDomainCompletedEventHandler(object sender, GetAllUsersFromDomainCompletedEventArgs e);
    public partial class GetAllUsersFromDomainCompletedEventArgs : CxPortalWebServiceCompletedEventArgs<CxWSResponseDomainUserList> {
        internal GetAllUsersFromDomainCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
    public delegate void CreateNewTeamCompletedEventHandler(object sender, CreateNewTeamCompletedEventArgs e);
    public partial class CreateNewTeamCompletedEventArgs : CxPortalWebServiceCompletedEventArgs<CxWSBasicRepsonse> {
        internal CreateNewTeamCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
    public delegate void RenameTeamCompletedEventHandler(object sender, RenameTeamCompletedEventArgs e);
    public partial class RenameTeamCompletedEventArgs : CxPortalWebServiceCompletedEventArgs<CxWSBasicRepsonse> {
        internal RenameTeamCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
    /// <summary>
    /// GetAllTeams is one of six operations typed CxWSResponseTeamData. The others are
    /// GetAllCompanies, GetAllSPs, GetCompanyTeams, GetServiceProviderTeams and
    /// GetServiceProviderCompanies.
    /// </summary>
    public delegate void GetAllTeamsCompletedEventHandler(object sender, GetAllTeamsCompletedEventArgs e);
    public partial class GetAllTeamsCompletedEventArgs : CxPortalWebServiceCompletedEventArgs<CxWSResponseTeamData> {
        internal GetAllTeamsCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
    public delegate void DeleteTeamCompletedEventHandler(object sender, DeleteTeamCompletedEventArgs e);
    public partial class DeleteTeamCompletedEventArgs : CxPortalWebServiceCompletedEventArgs<CxWSBasicRepsonse> {
        internal DeleteTeamCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
    /// <summary>
    /// CreateNewCompany, CreateNewServiceProvider, RenameCompany and the create and rename team
    /// operations above all return CxWSBasicRepsonse, not CxWSResponseTeamData.
    /// </summary>
    public delegate void CreateNewCompanyCompletedEventHandler(object sender, CreateNewCompanyCompletedEventArgs e);
    public partial class CreateNewCompanyCompletedEventArgs : CxPortalWebServiceCompletedEventArgs<CxWSBasicRepsonse> {
        internal CreateNewCompanyCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
    public delegate void CreateNewServiceProviderCompletedEventHandler(object sender, CreateNewServiceProviderCompletedEventArgs e);
    public partial class CreateNewServiceProviderCompletedEventArgs : CxPortalWebServiceCompletedEventArgs<CxWSBasicRepsonse> {
        internal CreateNewServiceProviderCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
    public delegate void RenameCompanyCompletedEventHandler(object sender, RenameCompanyCompletedEventArgs e);
    public partial class RenameCompanyCompletedEventArgs : CxPortalWebServiceCompletedEventArgs<CxWSBasicRepsonse> {
        internal RenameCompanyCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
    /// <summary>
    /// Same T as GetAllTeams. A single method over
    /// CxPortalWebServiceCompletedEventArgs&lt;CxWSResponseTeamData&gt; can be attached to this
    /// event and its five siblings.
    /// </summary>
    public delegate void GetAllCompaniesCompletedEventHandler(object sender, GetAllCompaniesCompletedEventArgs e);
    public partial class GetAllCompaniesCompletedEventArgs : CxPortalWebServiceCompletedEventArgs<CxWSResponseTeamData> {
        internal GetAllCompaniesCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
    public delegate void GetAllSPsCompletedEventHandler(object sender, GetAllSPsCompletedEventArgs e);
    public partial class GetAllSPsCompletedEventArgs : CxPortalWebServiceCompletedEventArgs<CxWSResponseTeamData> {
        internal GetAllSPsCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
    public delegate void DeleteCompanyCompletedEventHandler(object sender, DeleteCompanyCompletedEventArgs e);
    public partial class DeleteCompanyCompletedEventArgs : CxPortalWebServiceCompletedEventArgs<CxWSBasicRepsonse> {
        internal DeleteCompanyCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
    public delegate void DeleteSPCompletedEventHandler(object sender, DeleteSPCompletedEventArgs e);
    public partial class DeleteSPCompletedEventArgs : CxPortalWebServiceCompletedEventArgs<CxWSBasicRepsonse> {
        internal DeleteSPCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
    public delegate void IsValidCompanyNameCompletedEventHandler(object sender, IsValidCompanyNameCompletedEventArgs e);
    public partial class IsValidCompanyNameCompletedEventArgs : CxPortalWebServiceCompletedEventArgs<CxWSBasicRepsonse> {
        internal IsValidCompanyNameCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
    /// <summary>
    /// Also CxWSResponseTeamData, like the other team and company listings.
    /// </summary>
    public delegate void GetCompanyTeamsCompletedEventHandler(object sender, GetCompanyTeamsCompletedEventArgs e);
    public partial class GetCompanyTeamsCompletedEventArgs : CxPortalWebServiceCompletedEventArgs<CxWSResponseTeamData> {
        internal GetCompanyTeamsCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
    public delegate void GetServiceProviderTeamsCompletedEventHandler(object sender, GetServiceProviderTeamsCompletedEventArgs e);
    public partial class GetServiceProviderTeamsCompletedEventArgs : CxPortalWebServiceCompletedEventArgs<CxWSResponseTeamData> {
        internal GetServiceProviderTeamsCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
    public delegate void GetServiceProviderCompaniesCompletedEventHandler(object sender, GetServiceProviderCompaniesCompletedEventArgs e);
    public partial class GetServiceProviderCompaniesCompletedEventArgs : CxPortalWebServiceCompletedEventArgs<CxWSResponseTeamData> {
        internal GetServiceProviderCompaniesCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
    /// <summary>
    /// Result is CxWsResponseCompanyProperties, with a lower-case s in Ws, which must be kept when
    /// naming the type. UpdateCompanyProperties returns CxWSBasicRepsonse.
    /// </summary>
    public delegate void GetCompanyPropertiesCompletedEventHandler(object sender, GetCompanyPropertiesCompletedEventArgs e);
    public partial class GetCompanyPropertiesCompletedEventArgs : CxPortalWebServiceCompletedEventArgs<CxWsResponseCompanyProperties> {
        internal GetCompanyPropertiesCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
    public delegate void SetUserAsCompanyManagerCompletedEventHandler(object sender, SetUserAsCompanyManagerCompletedEventArgs e);
    public partial class SetUserAsCompanyManagerCompletedEventArgs : CxPortalWebServiceCompletedEventArgs<CxWSBasicRepsonse> {
        internal SetUserAsCompanyManagerCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
    public delegate void SetUserAsServiceProviderManagerCompletedEventHandler(object sender, SetUserAsServiceProviderManagerCompletedEventArgs e);
    public partial class SetUserAsServiceProviderManagerCompletedEventArgs : CxPortalWebServiceCompletedEventArgs<CxWSBasicRepsonse> {
        internal SetUserAsServiceProviderManagerCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
    public delegate void IsValidServiceProviderNameCompletedEventHandler(object sender, IsValidServiceProviderNameCompletedEventArgs e);
    public partial class IsValidServiceProviderNameCompletedEventArgs : CxPortalWebServiceCompletedEventArgs<CxWSBasicRepsonse> {
        internal IsValidServiceProviderNameCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
    public delegate void UpdateCompanyPropertiesCompletedEventHandler(object sender, UpdateCompanyPropertiesCompletedEventArgs e);
    public partial class UpdateCompanyPropertiesCompletedEventArgs : CxPortalWebServiceCompletedEventArgs<CxWSBasicRepsonse> {
        internal UpdateCompanyPropertiesCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
    /// <summary>
    /// SetSystemSettings returns CxWSBasicRepsonse. GetSystemSettings, two pairs on, returns
    /// CxWsResponseSystemSettings, again with a lower-case s.
    /// </summary>
    public delegate void SetSystemSettingsCompletedEventHandler(object sender, SetSystemSettingsCompletedEventArgs e);
    public partial class SetSystemSettingsCompletedEventArgs : CxPortalWebServiceCompletedEventArgs<CxWSBasicRepsonse> {
        internal SetSystemSettingsCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
    /// <summary>
    /// Result is CxWSResponseSystemLanguages, the only operation with that T.
    /// </summary>
    public delegate void GetServerLanguageListCompletedEventHandler(object sender, GetServerLanguageListCompletedEventArgs e);
    public partial class GetServerLanguageListCompletedEventArgs : CxPortalWebServiceCompletedEventArgs<CxWSResponseSystemLanguages> {
        internal GetServerLanguageListCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
    public delegate void GetSystemSettingsCompletedEventHandler(object sender, GetSystemSettingsCompletedEventArgs e);
    public partial class GetSystemSettingsCompletedEventArgs : CxPortalWebServiceCompletedEventArgs<CxWsResponseSystemSettings> {
        internal GetSystemSettingsCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
    public delegate void VerifySupportedVersionCompletedEventHandler(object sender, VerifySupportedVersionCompletedEventArgs e);
    public partial class VerifySupportedVersionCompletedEventArgs : CxPortalWebServiceCompletedEventArgs<CxWSBasicRepsonse> {
        internal VerifySupportedVersionCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
    /// <summary>
    /// GetInstallationSettings uses CxWSResponseInstallationSettings and GetPresetList uses
    /// CxWSResponsePresetList. Both types are used only by these operations.
    /// </summary>
    public delegate void GetInstallationSettingsCompletedEventHandler(object sender, GetInstallationSettingsCompletedEventArgs e);
    public partial class GetInstallationSettingsCompletedEventArgs : CxPortalWebServiceCompletedEventArgs<CxWSResponseInstallationSettings> {
        internal GetInstallationSettingsCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
    public delegate void GetPresetListCompletedEventHandler(object sender, GetPresetListCompletedEventArgs e);
    public partial class GetPresetListCompletedEventArgs : CxPortalWebServiceCompletedEventArgs<CxWSResponsePresetList> {
        internal GetPresetListCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
    /// <summary>
    /// Result is CxWSResponseProjectsScansList.
    /// </summary>
    public delegate void GetProjectsWithScansCompletedEventHandler(object sender, GetProjectsWithScansCompletedEventArgs e);
    public partial class GetProjectsWithScansCompletedEventArgs : CxPortalWebServiceCompletedEventArgs<CxWSResponseProjectsScansList> {
        internal GetProjectsWithScansCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
    /// <summary>
    /// Returns CxWSResponseRunID, like Scan above, so the completion of either can be handled by
    /// one method over CxPortalWebServiceCompletedEventArgs&lt;CxWSResponseRunID&gt;.
    /// </summary>
    public delegate void UploadProjectWithDefaultSettingsCompletedEventHandler(object sender, UploadProjectWithDefaultSettingsCompletedEventArgs e);
    public partial class UploadProjectWithDefaultSettingsCompletedEventArgs : CxPortalWebServiceCompletedEventArgs<CxWSResponseRunID> {
        internal UploadProjectWithDefaultSettingsCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
    public delegate void GetSourceCodeForScanCompletedEventHandler(object sender, GetSourceCodeForScanCompletedEventArgs e);
    public partial class GetSourceCodeForScanCompletedEventArgs : CxPortalWebServiceCompletedEventArgs<CxWSResponseSourceContainer> {
        internal GetSourceCodeForScanCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
    /// <summary>
    /// Same CxQueryCollectionResponse as GetQueryCollection, so code reading one collection
    /// response can read the other.
    /// </summary>
    public delegate void GetQueryCollectionForLanguageCompletedEventHandler(object sender, GetQueryCollectionForLanguageCompletedEventArgs e);
    public partial class GetQueryCollectionForLanguageCompletedEventArgs : CxPortalWebServiceCompletedEventArgs<CxQueryCollectionResponse> {
        internal GetQueryCollectionForLanguageCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
    public delegate void UploadQueriesCompletedEventHandler(object sender, UploadQueriesCompletedEventArgs e);
    public partial class UploadQueriesCompletedEventArgs : CxPortalWebServiceCompletedEventArgs<CxWSBasicRepsonse> {
        internal UploadQueriesCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
    /// <summary>
    /// Another of the six CxWSResponseRunID operations.
    /// </summary>
    public delegate void AddScanResultsToProjectCompletedEventHandler(object sender, AddScanResultsToProjectCompletedEventArgs e);
    public partial class AddScanResultsToProjectCompletedEventArgs : CxPortalWebServiceCompletedEventArgs<CxWSResponseRunID> {
        internal AddScanResultsToProjectCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
    /// <summary>
    /// GetResults uses CxWSResponseResultCollection, GetResultSummary uses
    /// CXWSResponseResultSummary with the capital X, and GetCache uses CxWSResponseCache.
    /// </summary>
    public delegate void GetResultsCompletedEventHandler(object sender, GetResultsCompletedEventArgs e);
    public partial class GetResultsCompletedEventArgs : CxPortalWebServiceCompletedEventArgs<CxWSResponseResultCollection> {
        internal GetResultsCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
    public delegate void GetResultSummaryCompletedEventHandler(object sender, GetResultSummaryCompletedEventArgs e);
    public partial class GetResultSummaryCompletedEventArgs : CxPortalWebServiceCompletedEventArgs<CXWSResponseResultSummary> {
        internal GetResultSummaryCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
    public delegate void GetCacheCompletedEventHandler(object sender, GetCacheCompletedEventArgs e);
    public partial class GetCacheCompletedEventArgs : CxPortalWebServiceCompletedEventArgs<CxWSResponseCache> {
        internal GetCacheCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
    /// <summary>
    /// Login and SsoLogin share CxWSResponseLoginData. That type is separate from the
    /// CxWSResponseSaasLoginData returned by SaasLogin above.
    /// </summary>
    public delegate void LoginCompletedEventHandler(object sender, LoginCompletedEventArgs e);
    public partial class LoginCompletedEventArgs : CxPortalWebServiceCompletedEventArgs<CxWSResponseLoginData> {
        internal LoginCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
    public delegate void SsoLoginCompletedEventHandler(object sender, SsoLoginCompletedEventArgs e);
    public partial class SsoLoginCompletedEventArgs : CxPortalWebServiceCompletedEventArgs<CxWSResponseLoginData> {
        internal SsoLoginCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
    /// <summary>
    /// Logout returns only CxWSBasicRepsonse.
    /// </summary>
    public delegate void LogoutCompletedEventHandler(object sender, LogoutCompletedEventArgs e);
    public partial class LogoutCompletedEventArgs : CxPortalWebServiceCompletedEventArgs<CxWSBasicRepsonse> {
        internal LogoutCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
    /// <summary>
    /// Third user of CxWSResponseGroupList, with GetCompanies and GetCompaniesList.
    /// </summary>
    public delegate void GetAssociatedGroupsListCompletedEventHandler(object sender, GetAssociatedGroupsListCompletedEventArgs e);
    public partial class GetAssociatedGroupsListCompletedEventArgs : CxPortalWebServiceCompletedEventArgs<CxWSResponseGroupList> {
        internal GetAssociatedGroupsListCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
    /// <summary>
    /// Result is CxWSResponseConfigSetList.
    /// </summary>
    public delegate void GetConfigurationSetListCompletedEventHandler(object sender, GetConfigurationSetListCompletedEventArgs e);
    public partial class GetConfigurationSetListCompletedEventArgs : CxPortalWebServiceCompletedEventArgs<CxWSResponseConfigSetList> {
        internal GetConfigurationSetListCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
    public delegate void IsValidProjectNameCompletedEventHandler(object sender, IsValidProjectNameCompletedEventArgs e);
    public partial class IsValidProjectNameCompletedEventArgs : CxPortalWebServiceCompletedEventArgs<CxWSBasicRepsonse> {
        internal IsValidProjectNameCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
    /// <summary>
    /// GetSharedFileSystemLayer and GetRepositoryFileSystemLayer share CxWSResponseFileSystemLayer.
    /// </summary>
    public delegate void GetSharedFileSystemLayerCompletedEventHandler(object sender, GetSharedFileSystemLayerCompletedEventArgs e);
    public partial class GetSharedFileSystemLayerCompletedEventArgs : CxPortalWebServiceCompletedEventArgs<CxWSResponseFileSystemLayer> {
        internal GetSharedFileSystemLayerCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
    public delegate void GetRepositoryFileSystemLayerCompletedEventHandler(object sender, GetRepositoryFileSystemLayerCompletedEventArgs e);
    public partial class GetRepositoryFileSystemLayerCompletedEventArgs : CxPortalWebServiceCompletedEventArgs<CxWSResponseFileSystemLayer> {
        internal GetRepositoryFileSystemLayerCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
    /// <summary>
    /// GetSourceControlActionList and GetPostScanActionList share CxWSResponseSourceActionList.
    /// </summary>
    public delegate void GetSourceControlActionListCompletedEventHandler(object sender, GetSourceControlActionListCompletedEventArgs e);
    public partial class GetSourceControlActionListCompletedEventArgs : CxPortalWebServiceCompletedEventArgs<CxWSResponseSourceActionList> {
        internal GetSourceControlActionListCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
    public delegate void GetPostScanActionListCompletedEventHandler(object sender, GetPostScanActionListCompletedEventArgs e);
    public partial class GetPostScanActionListCompletedEventArgs : CxPortalWebServiceCompletedEventArgs<CxWSResponseSourceActionList> {
        internal GetPostScanActionListCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
    /// <summary>
    /// CreateNewProject returns CxWSResponseProjectID. CreateAndRunProject, next, returns
    /// CxWSResponseRunID instead.
    /// </summary>
    public delegate void CreateNewProjectCompletedEventHandler(object sender, CreateNewProjectCompletedEventArgs e);
    public partial class CreateNewProjectCompletedEventArgs : CxPortalWebServiceCompletedEventArgs<CxWSResponseProjectID> {
        internal CreateNewProjectCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
    public delegate void CreateAndRunProjectCompletedEventHandler(object sender, CreateAndRunProjectCompletedEventArgs e);
    public partial class CreateAndRunProjectCompletedEventArgs : CxPortalWebServiceCompletedEventArgs<CxWSResponseRunID> {
        internal CreateAndRunProjectCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
    public delegate void RunScanAndAddToProjectCompletedEventHandler(object sender, RunScanAndAddToProjectCompletedEventArgs e);
    public partial class RunScanAndAddToProjectCompletedEventArgs : CxPortalWebServiceCompletedEventArgs<CxWSResponseRunID> {
        internal RunScanAndAddToProjectCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
    /// <summary>
    /// Result is CxWSResponseCountLines.
    /// </summary>
    public delegate void CountLinesCompletedEventHandler(object sender, CountLinesCompletedEventArgs e);
    public partial class CountLinesCompletedEventArgs : CxPortalWebServiceCompletedEventArgs<CxWSResponseCountLines> {
        internal CountLinesCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
    /// <summary>
    /// GetScansStatuses uses CxWSResponseScanStatusArray and GetStatusOfSingleScan uses
    /// CxWSResponseScanStatus; these are two separate types.
    /// </summary>
    public delegate void GetScansStatusesCompletedEventHandler(object sender, GetScansStatusesCompletedEventArgs e);
    public partial class GetScansStatusesCompletedEventArgs : CxPortalWebServiceCompletedEventArgs<CxWSResponseScanStatusArray> {
        internal GetScansStatusesCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
    public delegate void GetStatusOfSingleScanCompletedEventHandler(object sender, GetStatusOfSingleScanCompletedEventArgs e);
    public partial class GetStatusOfSingleScanCompletedEventArgs : CxPortalWebServiceCompletedEventArgs<CxWSResponseScanStatus> {
        internal GetStatusOfSingleScanCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
    /// <summary>
    /// PostponeScan is the only operation typed CxWSResponseQueueRunID, which is distinct from
    /// CxWSResponseRunID. CancelScan, next, returns CxWSBasicRepsonse.
    /// </summary>
    public delegate void PostponeScanCompletedEventHandler(object sender, PostponeScanCompletedEventArgs e);
    public partial class PostponeScanCompletedEventArgs : CxPortalWebServiceCompletedEventArgs<CxWSResponseQueueRunID> {
        internal PostponeScanCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
    public delegate void CancelScanCompletedEventHandler(object sender, CancelScanCompletedEventArgs e);
    public partial class CancelScanCompletedEventArgs : CxPortalWebServiceCompletedEventArgs<CxWSBasicRepsonse> {
        internal CancelScanCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
    public delegate void UpdateProjectUserCredentialsCompletedEventHandler(object sender, UpdateProjectUserCredentialsCompletedEventArgs e);
    public partial class UpdateProjectUserCredentialsCompletedEventArgs : CxPortalWebServiceCompletedEventArgs<CxWSBasicRepsonse> {
        internal UpdateProjectUserCredentialsCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
    /// <summary>
    /// GetProjectsWithUserCredentials uses CxWSResponseProjectsData. GetProjectsCredentialUsers,
    /// next, uses CxWSResponseNameList.
    /// </summary>
    public delegate void GetProjectsWithUserCredentialsCompletedEventHandler(object sender, GetProjectsWithUserCredentialsCompletedEventArgs e);
    public partial class GetProjectsWithUserCredentialsCompletedEventArgs : CxPortalWebServiceCompletedEventArgs<CxWSResponseProjectsData> {
        internal GetProjectsWithUserCredentialsCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
    public delegate void GetProjectsCredentialUsersCompletedEventHandler(object sender, GetProjectsCredentialUsersCompletedEventArgs e);
    public partial class GetProjectsCredentialUsersCompletedEventArgs : CxPortalWebServiceCompletedEventArgs<CxWSResponseNameList> {
        internal GetProjectsCredentialUsersCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
    /// <summary>
    /// Result is CxWSResponseProjectsDisplayData.
    /// </summary>
    public delegate void GetProjectsDisplayDataCompletedEventHandler(object sender, GetProjectsDisplayDataCompletedEventArgs e);
    public partial class GetProjectsDisplayDataCompletedEventArgs : CxPortalWebServiceCompletedEventArgs<CxWSResponseProjectsDisplayData> {
        internal GetProjectsDisplayDataCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
    /// <summary>
    /// RunProjectImmediately and RunProjectIncrementally return CxWSBasicRepsonse, unlike the
    /// scan-starting operations typed CxWSResponseRunID.
    /// </summary>
    public delegate void RunProjectImmediatelyCompletedEventHandler(object sender, RunProjectImmediatelyCompletedEventArgs e);
    public partial class RunProjectImmediatelyCompletedEventArgs : CxPortalWebServiceCompletedEventArgs<CxWSBasicRepsonse> {
        internal RunProjectImmediatelyCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
    public delegate void RunProjectIncrementallyCompletedEventHandler(object sender, RunProjectIncrementallyCompletedEventArgs e);
    public partial class RunProjectIncrementallyCompletedEventArgs : CxPortalWebServiceCompletedEventArgs<CxWSBasicRepsonse> {
        internal RunProjectIncrementallyCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
    public delegate void DeleteProjectCompletedEventHandler(object sender, DeleteProjectCompletedEventArgs e);
    public partial class DeleteProjectCompletedEventArgs : CxPortalWebServiceCompletedEventArgs<CxWSBasicRepsonse> {
        internal DeleteProjectCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
    /// <summary>
    /// GetProjectConfiguration uses CxWSResponseProjectConfig. GetProjectProperties uses
    /// CxWSResponsProjectProperties, spelled Respons without the final e.
    /// </summary>
    public delegate void GetProjectConfigurationCompletedEventHandler(object sender, GetProjectConfigurationCompletedEventArgs e);
    public partial class GetProjectConfigurationCompletedEventArgs : CxPortalWebServiceCompletedEventArgs<CxWSResponseProjectConfig> {
        internal GetProjectConfigurationCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
    public delegate void GetProjectPropertiesCompletedEventHandler(object sender, GetProjectPropertiesCompletedEventArgs e);
    public partial class GetProjectPropertiesCompletedEventArgs : CxPortalWebServiceCompletedEventArgs<CxWSResponsProjectProperties> {
        internal GetProjectPropertiesCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
    /// <summary>
    /// Both project configuration updates return CxWSBasicRepsonse.
    /// </summary>
    public delegate void UpdateProjectConfigurationCompletedEventHandler(object sender, UpdateProjectConfigurationCompletedEventArgs e);
    public partial class UpdateProjectConfigurationCompletedEventArgs : CxPortalWebServiceCompletedEventArgs<CxWSBasicRepsonse> {
        internal UpdateProjectConfigurationCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
    public delegate void UpdateProjectIncrementalConfigurationCompletedEventHandler(object sender, UpdateProjectIncrementalConfigurationCompletedEventArgs e);
    public partial class UpdateProjectIncrementalConfigurationCompletedEventArgs : CxPortalWebServiceCompletedEventArgs<CxWSBasicRepsonse> {
        internal UpdateProjectIncrementalConfigurationCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
    /// <summary>
    /// Result is CxWSResponsProjectChartData, spelled like CxWSResponsProjectProperties.
    /// </summary>
    public delegate void GetProjectChartsCompletedEventHandler(object sender, GetProjectChartsCompletedEventArgs e);
    public partial class GetProjectChartsCompletedEventArgs : CxPortalWebServiceCompletedEventArgs<CxWSResponsProjectChartData> {
        internal GetProjectChartsCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
    /// <summary>
    /// ResetIgnorePath, SetFalsePositiveFlag, UpdateResultComment, UpdateResultState and
    /// UpdateSetOfResultState all return CxWSBasicRepsonse.
    /// </summary>
    public delegate void ResetIgnorePathCompletedEventHandler(object sender, ResetIgnorePathCompletedEventArgs e);
    public partial class ResetIgnorePathCompletedEventArgs : CxPortalWebServiceCompletedEventArgs<CxWSBasicRepsonse> {
        internal ResetIgnorePathCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
    public delegate void SetFalsePositiveFlagCompletedEventHandler(object sender, SetFalsePositiveFlagCompletedEventArgs e);
    public partial class SetFalsePositiveFlagCompletedEventArgs : CxPortalWebServiceCompletedEventArgs<CxWSBasicRepsonse> {
        internal SetFalsePositiveFlagCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
    public delegate void UpdateResultCommentCompletedEventHandler(object sender, UpdateResultCommentCompletedEventArgs e);
    public partial class UpdateResultCommentCompletedEventArgs : CxPortalWebServiceCompletedEventArgs<CxWSBasicRepsonse> {
        internal UpdateResultCommentCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
    public delegate void UpdateResultStateCompletedEventHandler(object sender, UpdateResultStateCompletedEventArgs e);
    public partial class UpdateResultStateCompletedEventArgs : CxPortalWebServiceCompletedEventArgs<CxWSBasicRepsonse> {
        internal UpdateResultStateCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
    public delegate void UpdateSetOfResultStateCompletedEventHandler(object sender, UpdateSetOfResultStateCompletedEventArgs e);
    public partial class UpdateSetOfResultStateCompletedEventArgs : CxPortalWebServiceCompletedEventArgs<CxWSBasicRepsonse> {
        internal UpdateSetOfResultStateCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
    /// <summary>
    /// The sixth CxWSResponseRunID operation.
    /// </summary>
    public delegate void RunScanWithExistingProjectCompletedEventHandler(object sender, RunScanWithExistingProjectCompletedEventArgs e);
    public partial class RunScanWithExistingProjectCompletedEventArgs : CxPortalWebServiceCompletedEventArgs<CxWSResponseRunID> {
        internal RunScanWithExistingProjectCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
    /// <summary>
    /// GetScansDisplayData and GetScansDisplayDataForAllProjects share
    /// CxWSResponseScansDisplayData.
    /// </summary>
    public delegate void GetScansDisplayDataCompletedEventHandler(object sender, GetScansDisplayDataCompletedEventArgs e);
    public partial class GetScansDisplayDataCompletedEventArgs : CxPortalWebServiceCompletedEventArgs<CxWSResponseScansDisplayData> {
        internal GetScansDisplayDataCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
    public delegate void DeleteScanCompletedEventHandler(object sender, DeleteScanCompletedEventArgs e);
    public partial class DeleteScanCompletedEventArgs : CxPortalWebServiceCompletedEventArgs<CxWSBasicRepsonse> {
        internal DeleteScanCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
    /// <summary>
    /// Result is CxWSResponseScanProperties. UpdateScanComment, next, returns CxWSBasicRepsonse.
    /// </summary>
    public delegate void GetScanPropertiesCompletedEventHandler(object sender, GetScanPropertiesCompletedEventArgs e);
    public partial class GetScanPropertiesCompletedEventArgs : CxPortalWebServiceCompletedEventArgs<CxWSResponseScanProperties> {
        internal GetScanPropertiesCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
    public delegate void UpdateScanCommentCompletedEventHandler(object sender, UpdateScanCommentCompletedEventArgs e);
    public partial class UpdateScanCommentCompletedEventArgs : CxPortalWebServiceCompletedEventArgs<CxWSBasicRepsonse> {
        internal UpdateScanCommentCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
    public delegate void GetScansDisplayDataForAllProjectsCompletedEventHandler(object sender, GetScansDisplayDataForAllProjectsCompletedEventArgs e);
    public partial class GetScansDisplayDataForAllProjectsCompletedEventArgs : CxPortalWebServiceCompletedEventArgs<CxWSResponseScansDisplayData> {
        internal GetScansDisplayDataForAllProjectsCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
    /// <summary>
    /// Result is CxWSResponseScanSummary, separate from the CxWSResponseScanCompareSummary of the
    /// next pair.
    /// </summary>
    public delegate void GetScanSummaryCompletedEventHandler(object sender, GetScanSummaryCompletedEventArgs e);
    public partial class GetScanSummaryCompletedEventArgs : CxPortalWebServiceCompletedEventArgs<CxWSResponseScanSummary> {
        internal GetScanSummaryCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
    public delegate void GetScanCompareSummaryCompletedEventHandler(object sender, GetScanCompareSummaryCompletedEventArgs e);
    public partial class GetScanCompareSummaryCompletedEventArgs : CxPortalWebServiceCompletedEventArgs<CxWSResponseScanCompareSummary> {
        internal GetScanCompareSummaryCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
    /// <summary>
    /// GetScanCompareReport uses CxWSResponseScanCompareReport. GetCompareScanResults uses
    /// CxWSResponceScanCompareResults, with the Responce spelling.
    /// </summary>
    public delegate void GetScanCompareReportCompletedEventHandler(object sender, GetScanCompareReportCompletedEventArgs e);
    public partial class GetScanCompareReportCompletedEventArgs : CxPortalWebServiceCompletedEventArgs<CxWSResponseScanCompareReport> {
        internal GetScanCompareReportCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
    public delegate void GetCompareScanResultsCompletedEventHandler(object sender, GetCompareScanResultsCompletedEventArgs e);
    public partial class GetCompareScanResultsCompletedEventArgs : CxPortalWebServiceCompletedEventArgs<CxWSResponceScanCompareResults> {
        internal GetCompareScanResultsCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
    /// <summary>
    /// Another Create...Report operation returning CxWSBasicRepsonse.
    /// </summary>
    public delegate void CreateScanPDFReportCompletedEventHandler(object sender, CreateScanPDFReportCompletedEventArgs e);
    public partial class CreateScanPDFReportCompletedEventArgs : CxPortalWebServiceCompletedEventArgs<CxWSBasicRepsonse> {
        internal CreateScanPDFReportCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
    public delegate void CreateScannedFilesReportCompletedEventHandler(object sender, CreateScannedFilesReportCompletedEventArgs e);
    public partial class CreateScannedFilesReportCompletedEventArgs : CxPortalWebServiceCompletedEventArgs<CxWSBasicRepsonse> {
        internal CreateScannedFilesReportCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
    /// <summary>
    /// Shares CXWSResponseScanReportStatus with the other report status operations.
    /// GetScannedFilesReportStatus, next, uses the same T.
    /// </summary>
    public delegate void GetScanPDFReportStatusCompletedEventHandler(object sender, GetScanPDFReportStatusCompletedEventArgs e);
    public partial class GetScanPDFReportStatusCompletedEventArgs : CxPortalWebServiceCompletedEventArgs<CXWSResponseScanReportStatus> {
        internal GetScanPDFReportStatusCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
    public delegate void GetScannedFilesReportStatusCompletedEventHandler(object sender, GetScannedFilesReportStatusCompletedEventArgs e);
    public partial class GetScannedFilesReportStatusCompletedEventArgs : CxPortalWebServiceCompletedEventArgs<CXWSResponseScanReportStatus> {
        internal GetScannedFilesReportStatusCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
    /// <summary>
    /// GetScanPDFReport and GetScannedFilesReport are typed CxWSResponseScanResults, the Response
    /// spelling used by the report getters, not CxWSResponceScanResults.
    /// </summary>
    public delegate void GetScanPDFReportCompletedEventHandler(object sender, GetScanPDFReportCompletedEventArgs e);
    public partial class GetScanPDFReportCompletedEventArgs : CxPortalWebServiceCompletedEventArgs<CxWSResponseScanResults> {
        internal GetScanPDFReportCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
    public delegate void GetScannedFilesReportCompletedEventHandler(object sender, GetScannedFilesReportCompletedEventArgs e);
    public partial class GetScannedFilesReportCompletedEventArgs : CxPortalWebServiceCompletedEventArgs<CxWSResponseScanResults> {
        internal GetScannedFilesReportCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
    /// <summary>
    /// CreateScanExcelReport returns CxWSBasicRepsonse. GetScanExcelReportStatus and
    /// GetScanExcelReport follow with the status and scan-results types.
    /// </summary>
    public delegate void CreateScanExcelReportCompletedEventHandler(object sender, CreateScanExcelReportCompletedEventArgs e);
    public partial class CreateScanExcelReportCompletedEventArgs : CxPortalWebServiceCompletedEventArgs<CxWSBasicRepsonse> {
        internal CreateScanExcelReportCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
    public delegate void GetScanExcelReportStatusCompletedEventHandler(object sender, GetScanExcelReportStatusCompletedEventArgs e);
    public partial class GetScanExcelReportStatusCompletedEventArgs : CxPortalWebServiceCompletedEventArgs<CXWSResponseScanReportStatus> {
        internal GetScanExcelReportStatusCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
    /// <summary>
    /// The last of the seven operations typed CxWSResponseScanResults.
    /// </summary>
    public delegate void GetScanExcelReportCompletedEventHandler(object sender, GetScanExcelReportCompletedEventArgs e);
    public partial class GetScanExcelReportCompletedEventArgs : CxPortalWebServiceCompletedEventArgs<CxWSResponseScanResults> {
        internal GetScanExcelReportCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
    /// <summary>
    /// CreateScanXMLReport, the last pair in the file, returns CxWSBasicRepsonse like the other
    /// Create...Report operations.
    /// </summary>
    public delegate void CreateScanXMLReportCompletedEventHandler(object sender, CreateScanXMLReportCompletedEventArgs e);
    public partial class CreateScanXMLReportCompletedEventArgs : CxPortalWebServiceCompletedEventArgs<CxWSBasicRepsonse> {
        /// <summary>
        /// Forwards the four values unchanged like every sibling, so any change to result handling
        /// belongs in the generic base, not here.
        /// </summary>
        internal CreateScanXMLReportCompletedEventArgs(object[] r, Exception e, bool c, object s) : base(r, e, c, s) { } }
}
