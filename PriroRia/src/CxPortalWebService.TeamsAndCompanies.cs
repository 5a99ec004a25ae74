/*
 * Client proxy calls for creating, renaming, listing, deleting and checking teams, companies and
 * service providers, each sent as a SOAP request through the SoapHttpClientProtocol base class.
 * Most operations come in three forms. The blocking form uses Invoke. The Begin/End pair uses
 * BeginInvoke and EndInvoke. The event form uses InvokeAsync. Every form packs its arguments into
 * an object array in signature order, and the blocking and End forms cast element 0 of the reply
 * to the response type. The event form keeps one lazily created SendOrPostCallback field per
 * operation, which routes each finished call to a private handler that raises that operation's
 * Completed event.
 */
using System.Xml.Serialization;
using System;
using System.Web.Services.Protocols;
using System.Web.Services;
using System.Xml.Schema;
using System.ComponentModel;

namespace PriroRia
{
    public partial class CxPortalWebService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <summary>
        /// Starts the CreateNewTeam request without blocking and returns the IAsyncResult that must
        /// later go to EndCreateNewTeam. The callback, if given, runs when the reply arrives, and
        /// asyncState comes back as the result's AsyncState. The operation name string selects the
        /// SOAP metadata used to build the request, so it must stay identical to the operation's
        /// method name.
        /// </summary>
        public System.IAsyncResult BeginCreateNewTeam(string sessionID, string parentTeamID, string newTeamName, System.AsyncCallback callback, object asyncState) {
            // The values are serialized by position against the operation's declared parameters,
            // so the order sessionID, parentTeamID, newTeamName must not change.
            return this.BeginInvoke("CreateNewTeam", new object[] {
                        sessionID,
                        parentTeamID,
                        newTeamName}, callback, asyncState);
        }
        
        /// <remarks/>
        public CxWSBasicRepsonse EndCreateNewTeam(System.IAsyncResult asyncResult) {
            // EndInvoke waits until the request started by BeginCreateNewTeam finishes, and any
            // error from that call is thrown here rather than at the Begin call.
            object[] results = this.EndInvoke(asyncResult);
            // The reply carries a single return value, so index 0 holds it; a value of another
            // type fails this cast with InvalidCastException, and a null element passes through as
            // null.
            return ((CxWSBasicRepsonse)(results[0]));
        }
        
        /// <remarks/>
        public void CreateNewTeamAsync(string sessionID, string parentTeamID, string newTeamName) {
            // A null userState gives the completion event no token to tell this call apart from
            // other pending calls started the same way.
            this.CreateNewTeamAsync(sessionID, parentTeamID, newTeamName, null);
        }
        
        /// <remarks/>
        public void CreateNewTeamAsync(string sessionID, string parentTeamID, string newTeamName, object userState) {
            // The delegate is built on the first event-style call and kept in the field, so later
            // calls reuse one instance bound to this proxy's handler.
            if ((this.CreateNewTeamOperationCompleted == null)) {
                this.CreateNewTeamOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCreateNewTeamOperationCompleted);
            }
            // InvokeAsync returns at once and captures the caller's synchronization context, so
            // the completion delegate, and with it CreateNewTeamCompleted, runs on that context,
            // for example a UI thread.
            this.InvokeAsync("CreateNewTeam", new object[] {
                        sessionID,
                        parentTeamID,
                        newTeamName}, this.CreateNewTeamOperationCompleted, userState);
        }
        
        /// <summary>
        /// Turns the untyped outcome handed over by InvokeAsync into typed event args; with no
        /// subscriber attached, the reply is dropped without being read.
        /// </summary>
        private void OnCreateNewTeamOperationCompleted(object arg) {
            if ((this.CreateNewTeamCompleted != null)) {
                // The base class passes an InvokeCompletedEventArgs holding the result array, any
                // error, the cancel flag and the caller's userState.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // All four values pass through unchanged, so a failed or cancelled call still
                // raises the event, and a subscriber must check Error and Cancelled before using
                // the result.
                this.CreateNewTeamCompleted(this, new CreateNewTeamCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://Belvelio.com/RenameTeam", RequestNamespace="http://Belvelio.com/", ResponseNamespace="http://Belvelio.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public CxWSBasicRepsonse RenameTeam(string sessionID, string teamID, string newTeamName) {
            // Invoke serializes the three strings into one request and blocks the calling thread
            // until the reply arrives, throwing if the server returns a SOAP fault or the
            // transport fails.
            object[] results = this.Invoke("RenameTeam", new object[] {
                        sessionID,
                        teamID,
                        newTeamName});
            // Only element 0 is read. RenameTeam returns the same basic response type as the
            // create and delete operations.
            return ((CxWSBasicRepsonse)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginRenameTeam(string sessionID, string teamID, string newTeamName, System.AsyncCallback callback, object asyncState) {
            // This uses the same operation name and argument order as the blocking RenameTeam, so
            // both forms send an identical request.
            return this.BeginInvoke("RenameTeam", new object[] {
                        sessionID,
                        teamID,
                        newTeamName}, callback, asyncState);
        }
        
        /// <remarks/>
        public CxWSBasicRepsonse EndRenameTeam(System.IAsyncResult asyncResult) {
            // Expects the IAsyncResult returned by BeginRenameTeam, and blocks if that call has
            // not finished yet.
            object[] results = this.EndInvoke(asyncResult);
            return ((CxWSBasicRepsonse)(results[0]));
        }
        
        /// <remarks/>
        public void RenameTeamAsync(string sessionID, string teamID, string newTeamName) {
            // Forwards to the full overload with a null userState.
            this.RenameTeamAsync(sessionID, teamID, newTeamName, null);
        }
        
        /// <remarks/>
        public void RenameTeamAsync(string sessionID, string teamID, string newTeamName, object userState) {
            // Without this null check, each call would build a fresh delegate; once the field is
            // set, all later RenameTeam calls on this proxy share it.
            if ((this.RenameTeamOperationCompleted == null)) {
                this.RenameTeamOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRenameTeamOperationCompleted);
            }
            // The result and any error reach the caller only through RenameTeamCompleted, so a
            // handler attached after the call completes misses them.
            this.InvokeAsync("RenameTeam", new object[] {
                        sessionID,
                        teamID,
                        newTeamName}, this.RenameTeamOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises RenameTeamCompleted for every finished, failed or cancelled RenameTeamAsync call,
        /// but only when a handler is attached.
        /// </summary>
        private void OnRenameTeamOperationCompleted(object arg) {
            if ((this.RenameTeamCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The typed RenameTeamCompletedEventArgs is built from the same four values the
                // base class reported.
                this.RenameTeamCompleted(this, new RenameTeamCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://Belvelio.com/GetAllTeams", RequestNamespace="http://Belvelio.com/", ResponseNamespace="http://Belvelio.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public CxWSResponseTeamData GetAllTeams(string sessionID) {
            // Only the session identifier is sent. The team data response type is shared with the
            // company, GetAllSPs, company-team and service-provider-team queries here.
            object[] results = this.Invoke("GetAllTeams", new object[] {
                        sessionID});
            // The cast checks only the type, not what the team data contains.
            return ((CxWSResponseTeamData)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetAllTeams(string sessionID, System.AsyncCallback callback, object asyncState) {
            // A single-element array, because GetAllTeams takes nothing beyond the session.
            return this.BeginInvoke("GetAllTeams", new object[] {
                        sessionID}, callback, asyncState);
        }
        
        /// <remarks/>
        public CxWSResponseTeamData EndGetAllTeams(System.IAsyncResult asyncResult) {
            // Any fault or transport error from the GetAllTeams call surfaces here when EndInvoke
            // runs.
            object[] results = this.EndInvoke(asyncResult);
            return ((CxWSResponseTeamData)(results[0]));
        }
        
        /// <remarks/>
        public void GetAllTeamsAsync(string sessionID) {
            // With a null userState, overlapping GetAllTeamsAsync calls cannot be told apart in
            // the event.
            this.GetAllTeamsAsync(sessionID, null);
        }
        
        /// <remarks/>
        public void GetAllTeamsAsync(string sessionID, object userState) {
            // Lazy, one-time creation of the completion delegate for GetAllTeams, shared by all
            // later event-style calls on this instance.
            if ((this.GetAllTeamsOperationCompleted == null)) {
                this.GetAllTeamsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetAllTeamsOperationCompleted);
            }
            // Completion is reported through OnGetAllTeamsOperationCompleted on the captured
            // context, not by a return value.
            this.InvokeAsync("GetAllTeams", new object[] {
                        sessionID}, this.GetAllTeamsOperationCompleted, userState);
        }
        
        /// <summary>
        /// Wraps the finished GetAllTeams call in GetAllTeamsCompletedEventArgs for subscribers.
        /// </summary>
        private void OnGetAllTeamsOperationCompleted(object arg) {
            if ((this.GetAllTeamsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The sender passed to handlers is this proxy, so one handler can serve several
                // proxy instances.
                this.GetAllTeamsCompleted(this, new GetAllTeamsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://Belvelio.com/DeleteTeam", RequestNamespace="http://Belvelio.com/", ResponseNamespace="http://Belvelio.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public CxWSBasicRepsonse DeleteTeam(string sessionID, string teamID) {
            // teamID is sent as given with no client-side check, so an unknown or empty identifier
            // is left to the server to report in the response or as a fault.
            object[] results = this.Invoke("DeleteTeam", new object[] {
                        sessionID,
                        teamID});
            // The delete outcome comes back in the basic response type; a failed delete the server
            // reports as a fault throws from Invoke instead of reaching this line.
            return ((CxWSBasicRepsonse)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginDeleteTeam(string sessionID, string teamID, System.AsyncCallback callback, object asyncState) {
            // Both identifiers go out in the same order as in the blocking DeleteTeam.
            return this.BeginInvoke("DeleteTeam", new object[] {
                        sessionID,
                        teamID}, callback, asyncState);
        }
        
        /// <remarks/>
        public CxWSBasicRepsonse EndDeleteTeam(System.IAsyncResult asyncResult) {
            // Must receive the IAsyncResult from BeginDeleteTeam on this same proxy.
            object[] results = this.EndInvoke(asyncResult);
            return ((CxWSBasicRepsonse)(results[0]));
        }
        
        /// <remarks/>
        public void DeleteTeamAsync(string sessionID, string teamID) {
            // Forwards with a null userState.
            this.DeleteTeamAsync(sessionID, teamID, null);
        }
        
        /// <remarks/>
        public void DeleteTeamAsync(string sessionID, string teamID, object userState) {
            // The delegate field is filled once and reused.
            if ((this.DeleteTeamOperationCompleted == null)) {
                this.DeleteTeamOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDeleteTeamOperationCompleted);
            }
            // Returns before the server acts; whether the team was deleted is known only when
            // DeleteTeamCompleted fires.
            this.InvokeAsync("DeleteTeam", new object[] {
                        sessionID,
                        teamID}, this.DeleteTeamOperationCompleted, userState);
        }
        
        private void OnDeleteTeamOperationCompleted(object arg) {
            if ((this.DeleteTeamCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Error and Cancelled are passed along, so handlers see failed deletes too.
                this.DeleteTeamCompleted(this, new DeleteTeamCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://Belvelio.com/CreateNewCompany", RequestNamespace="http://Belvelio.com/", ResponseNamespace="http://Belvelio.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public CxWSBasicRepsonse CreateNewCompany(string sessionID, string ParentSP, string newTCompanyName, int companyManagers, int scanners, int reviewers, bool allowActions) {
            // The seven values go out in declared order. For example, CreateNewCompany(s, p,
            // "North", 2, 10, 4, true) sends [s, p, "North", 2, 10, 4, true]. The integers have no
            // range check here, so zero or negative counts reach the server unchanged.
            object[] results = this.Invoke("CreateNewCompany", new object[] {
                        sessionID,
                        ParentSP,
                        newTCompanyName,
                        companyManagers,
                        scanners,
                        reviewers,
                        allowActions});
            // The reply to a company creation uses the same basic response type as team creation.
            return ((CxWSBasicRepsonse)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginCreateNewCompany(string sessionID, string ParentSP, string newTCompanyName, int companyManagers, int scanners, int reviewers, bool allowActions, System.AsyncCallback callback, object asyncState) {
            // This array repeats the one in the blocking form and the one in
            // CreateNewCompanyAsync; adding or reordering a parameter means changing all three, or
            // the forms send different requests.
            return this.BeginInvoke("CreateNewCompany", new object[] {
                        sessionID,
                        ParentSP,
                        newTCompanyName,
                        companyManagers,
                        scanners,
                        reviewers,
                        allowActions}, callback, asyncState);
        }
        
        /// <remarks/>
        public CxWSBasicRepsonse EndCreateNewCompany(System.IAsyncResult asyncResult) {
            // Waits for the BeginCreateNewCompany call and rethrows its failure, if any.
            object[] results = this.EndInvoke(asyncResult);
            return ((CxWSBasicRepsonse)(results[0]));
        }
        
        /// <remarks/>
        public void CreateNewCompanyAsync(string sessionID, string ParentSP, string newTCompanyName, int companyManagers, int scanners, int reviewers, bool allowActions) {
            // Forwards all seven arguments with a null userState.
            this.CreateNewCompanyAsync(sessionID, ParentSP, newTCompanyName, companyManagers, scanners, reviewers, allowActions, null);
        }
        
        /// <remarks/>
        public void CreateNewCompanyAsync(string sessionID, string ParentSP, string newTCompanyName, int companyManagers, int scanners, int reviewers, bool allowActions, object userState) {
            // Created once and shared by every later CreateNewCompanyAsync call on this instance.
            if ((this.CreateNewCompanyOperationCompleted == null)) {
                this.CreateNewCompanyOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCreateNewCompanyOperationCompleted);
            }
            // allowActions travels as a boxed bool and the three counts as boxed ints in the same
            // array as the strings.
            this.InvokeAsync("CreateNewCompany", new object[] {
                        sessionID,
                        ParentSP,
                        newTCompanyName,
                        companyManagers,
                        scanners,
                        reviewers,
                        allowActions}, this.CreateNewCompanyOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises CreateNewCompanyCompleted when a handler is attached; otherwise the outcome is
        /// discarded.
        /// </summary>
        private void OnCreateNewCompanyOperationCompleted(object arg) {
            if ((this.CreateNewCompanyCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // CreateNewCompanyCompletedEventArgs receives the untouched result array, error,
                // cancel flag and userState.
                this.CreateNewCompanyCompleted(this, new CreateNewCompanyCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://Belvelio.com/CreateNewServiceProvider", RequestNamespace="http://Belvelio.com/", ResponseNamespace="http://Belvelio.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public CxWSBasicRepsonse CreateNewServiceProvider(string sessionID, string newSpName, int spManagersint, int companyManagers, int scanners, int reviewers) {
            // Six values are sent: the session, newSpName, and the four integer counts
            // spManagersint, companyManagers, scanners and reviewers in that order. Swapping two
            // of the ints still compiles but sends each value under the other's element.
            object[] results = this.Invoke("CreateNewServiceProvider", new object[] {
                        sessionID,
                        newSpName,
                        spManagersint,
                        companyManagers,
                        scanners,
                        reviewers});
            // The basic response holds the server's reply to the creation; no identifier is
            // extracted here.
            return ((CxWSBasicRepsonse)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginCreateNewServiceProvider(string sessionID, string newSpName, int spManagersint, int companyManagers, int scanners, int reviewers, System.AsyncCallback callback, object asyncState) {
            // Same six values, in the same order as the blocking call.
            return this.BeginInvoke("CreateNewServiceProvider", new object[] {
                        sessionID,
                        newSpName,
                        spManagersint,
                        companyManagers,
                        scanners,
                        reviewers}, callback, asyncState);
        }
        
        /// <remarks/>
        public CxWSBasicRepsonse EndCreateNewServiceProvider(System.IAsyncResult asyncResult) {
            // Blocks until the BeginCreateNewServiceProvider request completes.
            object[] results = this.EndInvoke(asyncResult);
            return ((CxWSBasicRepsonse)(results[0]));
        }
        
        /// <remarks/>
        public void CreateNewServiceProviderAsync(string sessionID, string newSpName, int spManagersint, int companyManagers, int scanners, int reviewers) {
            // Forwards with a null userState.
            this.CreateNewServiceProviderAsync(sessionID, newSpName, spManagersint, companyManagers, scanners, reviewers, null);
        }
        
        /// <remarks/>
        public void CreateNewServiceProviderAsync(string sessionID, string newSpName, int spManagersint, int companyManagers, int scanners, int reviewers, object userState) {
            // One delegate per proxy instance, built on first use.
            if ((this.CreateNewServiceProviderOperationCompleted == null)) {
                this.CreateNewServiceProviderOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCreateNewServiceProviderOperationCompleted);
            }
            // The counts are sent as given, so a value such as 0 is not replaced by any default on
            // the client.
            this.InvokeAsync("CreateNewServiceProvider", new object[] {
                        sessionID,
                        newSpName,
                        spManagersint,
                        companyManagers,
                        scanners,
                        reviewers}, this.CreateNewServiceProviderOperationCompleted, userState);
        }
        
        private void OnCreateNewServiceProviderOperationCompleted(object arg) {
            if ((this.CreateNewServiceProviderCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The handler receives CreateNewServiceProviderCompletedEventArgs with the same
                // four values the base class reported.
                this.CreateNewServiceProviderCompleted(this, new CreateNewServiceProviderCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://Belvelio.com/RenameCompany", RequestNamespace="http://Belvelio.com/", ResponseNamespace="http://Belvelio.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public CxWSBasicRepsonse RenameCompany(string sessionID, string teamID, string newTeamName) {
            // These values go to the RenameCompany operation. In the wrapped literal style, the
            // parameter names teamID and newTeamName become the request's XML element names, so
            // renaming them changes what is sent.
            object[] results = this.Invoke("RenameCompany", new object[] {
                        sessionID,
                        teamID,
                        newTeamName});
            // Same single-value reply as RenameTeam.
            return ((CxWSBasicRepsonse)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginRenameCompany(string sessionID, string teamID, string newTeamName, System.AsyncCallback callback, object asyncState) {
            // Uses the same operation name and argument order as the blocking RenameCompany.
            return this.BeginInvoke("RenameCompany", new object[] {
                        sessionID,
                        teamID,
                        newTeamName}, callback, asyncState);
        }
        
        /// <remarks/>
        public CxWSBasicRepsonse EndRenameCompany(System.IAsyncResult asyncResult) {
            // Any fault from the rename is thrown here.
            object[] results = this.EndInvoke(asyncResult);
            return ((CxWSBasicRepsonse)(results[0]));
        }
        
        /// <remarks/>
        public void RenameCompanyAsync(string sessionID, string teamID, string newTeamName) {
            // Forwards with a null userState.
            this.RenameCompanyAsync(sessionID, teamID, newTeamName, null);
        }
        
        /// <remarks/>
        public void RenameCompanyAsync(string sessionID, string teamID, string newTeamName, object userState) {
            // Lazily creates the delegate that later routes to OnRenameCompanyOperationCompleted.
            if ((this.RenameCompanyOperationCompleted == null)) {
                this.RenameCompanyOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRenameCompanyOperationCompleted);
            }
            // The call is queued and the method returns; the outcome arrives through
            // RenameCompanyCompleted.
            this.InvokeAsync("RenameCompany", new object[] {
                        sessionID,
                        teamID,
                        newTeamName}, this.RenameCompanyOperationCompleted, userState);
        }
        
        private void OnRenameCompanyOperationCompleted(object arg) {
            if ((this.RenameCompanyCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Cancelled is true when the call was cancelled through the base class's
                // CancelAsync with the matching userState.
                this.RenameCompanyCompleted(this, new RenameCompanyCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://Belvelio.com/GetAllCompanies", RequestNamespace="http://Belvelio.com/", ResponseNamespace="http://Belvelio.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public CxWSResponseTeamData GetAllCompanies(string sessionID) {
            // Lists companies with only the session identifier, returning the same team data type
            // as GetAllTeams.
            object[] results = this.Invoke("GetAllCompanies", new object[] {
                        sessionID});
            // A null element 0 yields a null response rather than an exception.
            return ((CxWSResponseTeamData)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetAllCompanies(string sessionID, System.AsyncCallback callback, object asyncState) {
            // The Begin form of GetAllCompanies carries the same single session value.
            return this.BeginInvoke("GetAllCompanies", new object[] {
                        sessionID}, callback, asyncState);
        }
        
        /// <remarks/>
        public CxWSResponseTeamData EndGetAllCompanies(System.IAsyncResult asyncResult) {
            // Rethrows any error from the GetAllCompanies call started by the Begin form.
            object[] results = this.EndInvoke(asyncResult);
            return ((CxWSResponseTeamData)(results[0]));
        }
        
        /// <remarks/>
        public void GetAllCompaniesAsync(string sessionID) {
            // Forwards with a null userState.
            this.GetAllCompaniesAsync(sessionID, null);
        }
        
        /// <remarks/>
        public void GetAllCompaniesAsync(string sessionID, object userState) {
            // Filled once, then reused for every GetAllCompaniesAsync call.
            if ((this.GetAllCompaniesOperationCompleted == null)) {
                this.GetAllCompaniesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetAllCompaniesOperationCompleted);
            }
            // The reply is delivered later on the captured context through
            // GetAllCompaniesCompleted.
            this.InvokeAsync("GetAllCompanies", new object[] {
                        sessionID}, this.GetAllCompaniesOperationCompleted, userState);
        }
        
        private void OnGetAllCompaniesOperationCompleted(object arg) {
            if ((this.GetAllCompaniesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The event args expose the reply only after the call has finished.
                this.GetAllCompaniesCompleted(this, new GetAllCompaniesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://Belvelio.com/GetAllSPs", RequestNamespace="http://Belvelio.com/", ResponseNamespace="http://Belvelio.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public CxWSResponseTeamData GetAllSPs(string sessionID) {
            // GetAllSPs sends only the session and returns the shared team data type.
            object[] results = this.Invoke("GetAllSPs", new object[] {
                        sessionID});
            // Cast of the single return value; a differing reply type throws InvalidCastException.
            return ((CxWSResponseTeamData)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetAllSPs(string sessionID, System.AsyncCallback callback, object asyncState) {
            // The array holds only sessionID, matching the blocking form.
            return this.BeginInvoke("GetAllSPs", new object[] {
                        sessionID}, callback, asyncState);
        }
        
        /// <remarks/>
        public CxWSResponseTeamData EndGetAllSPs(System.IAsyncResult asyncResult) {
            // Must be given the IAsyncResult from BeginGetAllSPs.
            object[] results = this.EndInvoke(asyncResult);
            return ((CxWSResponseTeamData)(results[0]));
        }
        
        /// <remarks/>
        public void GetAllSPsAsync(string sessionID) {
            // Forwards with a null userState.
            this.GetAllSPsAsync(sessionID, null);
        }
        
        /// <remarks/>
        public void GetAllSPsAsync(string sessionID, object userState) {
            // Built on first use and shared by later calls.
            if ((this.GetAllSPsOperationCompleted == null)) {
                this.GetAllSPsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetAllSPsOperationCompleted);
            }
            // Returns immediately; subscribe to GetAllSPsCompleted beforehand to receive the
            // reply.
            this.InvokeAsync("GetAllSPs", new object[] {
                        sessionID}, this.GetAllSPsOperationCompleted, userState);
        }
        
        private void OnGetAllSPsOperationCompleted(object arg) {
            if ((this.GetAllSPsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // GetAllSPsCompletedEventArgs wraps the untouched values from the base class.
                this.GetAllSPsCompleted(this, new GetAllSPsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://Belvelio.com/DeleteCompany", RequestNamespace="http://Belvelio.com/", ResponseNamespace="http://Belvelio.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public CxWSBasicRepsonse DeleteCompany(string sessionID, string teamID) {
            // companyID travels in a parameter named teamID; the element name in the request
            // follows that parameter name.
            object[] results = this.Invoke("DeleteCompany", new object[] {
                        sessionID,
                        teamID});
            // The outcome of the company delete is read from index 0 only.
            return ((CxWSBasicRepsonse)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginDeleteCompany(string sessionID, string teamID, System.AsyncCallback callback, object asyncState) {
            // Same identifiers and order as the blocking DeleteCompany.
            return this.BeginInvoke("DeleteCompany", new object[] {
                        sessionID,
                        teamID}, callback, asyncState);
        }
        
        /// <remarks/>
        public CxWSBasicRepsonse EndDeleteCompany(System.IAsyncResult asyncResult) {
            // Waits for the delete and rethrows its failure, if any.
            object[] results = this.EndInvoke(asyncResult);
            return ((CxWSBasicRepsonse)(results[0]));
        }
        
        /// <remarks/>
        public void DeleteCompanyAsync(string sessionID, string teamID) {
            // Forwards with a null userState.
            this.DeleteCompanyAsync(sessionID, teamID, null);
        }
        
        /// <remarks/>
        public void DeleteCompanyAsync(string sessionID, string teamID, object userState) {
            // One shared delegate per instance, created lazily.
            if ((this.DeleteCompanyOperationCompleted == null)) {
                this.DeleteCompanyOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDeleteCompanyOperationCompleted);
            }
            // The delete is only requested here; its outcome is reported by
            // DeleteCompanyCompleted.
            this.InvokeAsync("DeleteCompany", new object[] {
                        sessionID,
                        teamID}, this.DeleteCompanyOperationCompleted, userState);
        }
        
        private void OnDeleteCompanyOperationCompleted(object arg) {
            if ((this.DeleteCompanyCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Handlers get the result array, error, cancel flag and userState through
                // DeleteCompanyCompletedEventArgs.
                this.DeleteCompanyCompleted(this, new DeleteCompanyCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://Belvelio.com/DeleteSP", RequestNamespace="http://Belvelio.com/", ResponseNamespace="http://Belvelio.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public CxWSBasicRepsonse DeleteSP(string sessionID, string teamID) {
            // DeleteSP sends the session and an identifier passed as teamID, using the same
            // two-value layout as DeleteTeam and DeleteCompany.
            object[] results = this.Invoke("DeleteSP", new object[] {
                        sessionID,
                        teamID});
            // The result uses the basic response type shared by all three delete operations.
            return ((CxWSBasicRepsonse)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginDeleteSP(string sessionID, string teamID, System.AsyncCallback callback, object asyncState) {
            // Begin form with the identical two-element array.
            return this.BeginInvoke("DeleteSP", new object[] {
                        sessionID,
                        teamID}, callback, asyncState);
        }
        
        /// <remarks/>
        public CxWSBasicRepsonse EndDeleteSP(System.IAsyncResult asyncResult) {
            // Rethrows any failure of the BeginDeleteSP call.
            object[] results = this.EndInvoke(asyncResult);
            return ((CxWSBasicRepsonse)(results[0]));
        }
        
        /// <remarks/>
        public void DeleteSPAsync(string sessionID, string teamID) {
            // Forwards with a null userState.
            this.DeleteSPAsync(sessionID, teamID, null);
        }
        
        /// <remarks/>
        public void DeleteSPAsync(string sessionID, string teamID, object userState) {
            // The delegate is created once and reused for every later DeleteSPAsync call.
            if ((this.DeleteSPOperationCompleted == null)) {
                this.DeleteSPOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDeleteSPOperationCompleted);
            }
            // Queues the request; the outcome is reported through DeleteSPCompleted.
            this.InvokeAsync("DeleteSP", new object[] {
                        sessionID,
                        teamID}, this.DeleteSPOperationCompleted, userState);
        }
        
        private void OnDeleteSPOperationCompleted(object arg) {
            if ((this.DeleteSPCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Error and Cancelled flow through, so a handler must check them before reading
                // the result.
                this.DeleteSPCompleted(this, new DeleteSPCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://Belvelio.com/IsValidCompanyName", RequestNamespace="http://Belvelio.com/", ResponseNamespace="http://Belvelio.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public CxWSBasicRepsonse IsValidCompanyName(string sessionID, string companyName, string serviceProviderID) {
            // The three strings go out as session, companyName, serviceProviderID. The answer
            // comes back in the basic response type rather than as a bool, so validity must be
            // read from that object.
            object[] results = this.Invoke("IsValidCompanyName", new object[] {
                        sessionID,
                        companyName,
                        serviceProviderID});
            // The cast does not interpret the answer; the caller reads the validity from the
            // returned object.
            return ((CxWSBasicRepsonse)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginIsValidCompanyName(string sessionID, string companyName, string serviceProviderID, System.AsyncCallback callback, object asyncState) {
            // Same three-value layout as the blocking name check.
            return this.BeginInvoke("IsValidCompanyName", new object[] {
                        sessionID,
                        companyName,
                        serviceProviderID}, callback, asyncState);
        }
        
        /// <remarks/>
        public CxWSBasicRepsonse EndIsValidCompanyName(System.IAsyncResult asyncResult) {
            // Waits for the name check and rethrows any error from it.
            object[] results = this.EndInvoke(asyncResult);
            return ((CxWSBasicRepsonse)(results[0]));
        }
        
        /// <remarks/>
        public void IsValidCompanyNameAsync(string sessionID, string companyName, string serviceProviderID) {
            // Forwards with a null userState.
            this.IsValidCompanyNameAsync(sessionID, companyName, serviceProviderID, null);
        }
        
        /// <remarks/>
        public void IsValidCompanyNameAsync(string sessionID, string companyName, string serviceProviderID, object userState) {
            // Lazily creates the shared completion delegate for IsValidCompanyName.
            if ((this.IsValidCompanyNameOperationCompleted == null)) {
                this.IsValidCompanyNameOperationCompleted = new System.Threading.SendOrPostCallback(this.OnIsValidCompanyNameOperationCompleted);
            }
            // Returns before the check runs; the answer arrives through
            // IsValidCompanyNameCompleted.
            this.InvokeAsync("IsValidCompanyName", new object[] {
                        sessionID,
                        companyName,
                        serviceProviderID}, this.IsValidCompanyNameOperationCompleted, userState);
        }
        
        private void OnIsValidCompanyNameOperationCompleted(object arg) {
            if ((this.IsValidCompanyNameCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // IsValidCompanyNameCompletedEventArgs wraps the untouched values from the base
                // class.
                this.IsValidCompanyNameCompleted(this, new IsValidCompanyNameCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://Belvelio.com/GetCompanyTeams", RequestNamespace="http://Belvelio.com/", ResponseNamespace="http://Belvelio.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public CxWSResponseTeamData GetCompanyTeams(string sessionID, string companyID) {
            // Sends the session and companyID and returns the shared team data type.
            object[] results = this.Invoke("GetCompanyTeams", new object[] {
                        sessionID,
                        companyID});
            // A null reply element becomes a null response here.
            return ((CxWSResponseTeamData)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetCompanyTeams(string sessionID, string companyID, System.AsyncCallback callback, object asyncState) {
            // Begin form with the same session and company identifier.
            return this.BeginInvoke("GetCompanyTeams", new object[] {
                        sessionID,
                        companyID}, callback, asyncState);
        }
        
        /// <remarks/>
        public CxWSResponseTeamData EndGetCompanyTeams(System.IAsyncResult asyncResult) {
            // Rethrows any error from the GetCompanyTeams call.
            object[] results = this.EndInvoke(asyncResult);
            return ((CxWSResponseTeamData)(results[0]));
        }
        
        /// <remarks/>
        public void GetCompanyTeamsAsync(string sessionID, string companyID) {
            // Forwards with a null userState.
            this.GetCompanyTeamsAsync(sessionID, companyID, null);
        }
        
        /// <remarks/>
        public void GetCompanyTeamsAsync(string sessionID, string companyID, object userState) {
            // Built once per instance and reused by later calls.
            if ((this.GetCompanyTeamsOperationCompleted == null)) {
                this.GetCompanyTeamsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetCompanyTeamsOperationCompleted);
            }
            // The team list arrives only through GetCompanyTeamsCompleted.
            this.InvokeAsync("GetCompanyTeams", new object[] {
                        sessionID,
                        companyID}, this.GetCompanyTeamsOperationCompleted, userState);
        }
        
        private void OnGetCompanyTeamsOperationCompleted(object arg) {
            if ((this.GetCompanyTeamsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // GetCompanyTeamsCompletedEventArgs carries the four values from the base class.
                this.GetCompanyTeamsCompleted(this, new GetCompanyTeamsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://Belvelio.com/GetServiceProviderTeams", RequestNamespace="http://Belvelio.com/", ResponseNamespace="http://Belvelio.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public CxWSResponseTeamData GetServiceProviderTeams(string sessionID, string spID) {
            // Sends the session and spID and returns the same team data type as GetCompanyTeams.
            object[] results = this.Invoke("GetServiceProviderTeams", new object[] {
                        sessionID,
                        spID});
            // Only element 0 of the reply is used.
            return ((CxWSResponseTeamData)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetServiceProviderTeams(string sessionID, string spID, System.AsyncCallback callback, object asyncState) {
            // Same two values as the blocking form; no event-style variant of this operation
            // exists in this class, so the Begin/End pair is its only non-blocking path.
            return this.BeginInvoke("GetServiceProviderTeams", new object[] {
                        sessionID,
                        spID}, callback, asyncState);
        }
        
        /// <remarks/>
        public CxWSResponseTeamData EndGetServiceProviderTeams(System.IAsyncResult asyncResult) {
            // Must receive the IAsyncResult from BeginGetServiceProviderTeams, and blocks until
            // that call finishes.
            object[] results = this.EndInvoke(asyncResult);
            // Rethrown errors aside, the reply is returned exactly as cast, including a null if
            // the server sent none.
            return ((CxWSResponseTeamData)(results[0]));
        }
    }
}
