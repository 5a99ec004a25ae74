/*
 * Exposes the remote SOAP service's user, group, license, domain and team operations as client
 * calls. Each operation comes in up to three styles that share the base protocol class's transport
 * and serialization. The blocking form packs its arguments into an object array in parameter
 * order, calls Invoke with the operation name, and casts element zero of the result. The Begin/End
 * pair does the same through an IAsyncResult, so each End call needs the handle returned by its
 * own Begin call. The event-based form lazily builds one SendOrPostCallback per operation and
 * hands it to InvokeAsync; that callback turns the completion into the operation's typed Completed
 * event.
 */
namespace PriroRia {
    public partial class CxPortalWebService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <summary>
        /// Runs when an InvokeAsync call for DeleteUser finishes. InvokeAsync captures the
        /// SynchronizationContext current at call time and posts this callback through it, so under
        /// a UI context the handlers run on that thread. If nothing is subscribed to
        /// DeleteUserCompleted, the outcome is dropped, including any Error.
        /// </summary>
        private void OnDeleteUserOperationCompleted(object arg) {
            if ((this.DeleteUserCompleted != null)) {
                // The base class posts an InvokeCompletedEventArgs as the callback state, which is
                // why this cast holds.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Results, Error, Cancelled and UserState are handed to the operation-specific
                // args type. Handlers should check Error and Cancelled before they read any
                // result.
                this.DeleteUserCompleted(this, new DeleteUserCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// The first argument becomes the SOAPAction header. With Literal and Wrapped, all
        /// parameters go inside one element named after the operation, in the request namespace.
        /// Each parameter becomes a child element named after its C# parameter, so renaming
        /// sessionID here changes the XML the server receives.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://Belvelio.com/GetHierarchyGroupTree", RequestNamespace="http://Belvelio.com/", ResponseNamespace="http://Belvelio.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public CxWSResponseHierarchyGroupNodes GetHierarchyGroupTree(string sessionID) {
            // Invoke looks up this method's SOAP metadata by the name string, so the string must
            // match the method name exactly. The call blocks until the response arrives and
            // throws, for example a SoapException, when the server returns a fault.
            object[] results = this.Invoke("GetHierarchyGroupTree", new object[] {
                        sessionID});
            // Element zero holds the return value, and it is the only element because the
            // operation has no out or ref parameters.
            return ((CxWSResponseHierarchyGroupNodes)(results[0]));
        }
        
        /// <summary>
        /// Starts the same request without blocking the caller. The callback fires when the request
        /// completes. asyncState comes back as the handle's AsyncState, so the caller can tell
        /// concurrent calls apart.
        /// </summary>
        public System.IAsyncResult BeginGetHierarchyGroupTree(string sessionID, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetHierarchyGroupTree", new object[] {
                        sessionID}, callback, asyncState);
        }
        
        /// <summary>
        /// EndInvoke waits if the request is still running. It rethrows transport errors and SOAP
        /// faults here, not in the Begin call, so exception handling belongs around this call.
        /// </summary>
        public CxWSResponseHierarchyGroupNodes EndGetHierarchyGroupTree(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((CxWSResponseHierarchyGroupNodes)(results[0]));
        }
        
        /// <summary>
        /// Passes a null userState. Calls made this way can all run at once, but CancelAsync cannot
        /// single one of them out.
        /// </summary>
        public void GetHierarchyGroupTreeAsync(string sessionID) {
            this.GetHierarchyGroupTreeAsync(sessionID, null);
        }
        
        /// <summary>
        /// Returns at once, and the outcome arrives through GetHierarchyGroupTreeCompleted. A
        /// non-null userState must be unique among this proxy's pending calls, because the base
        /// class uses it as the key for tracking and cancelling the operation. A duplicate makes it
        /// throw.
        /// </summary>
        public void GetHierarchyGroupTreeAsync(string sessionID, object userState) {
            // The delegate is built on the first event-based call and reused by every later call
            // of this operation.
            if ((this.GetHierarchyGroupTreeOperationCompleted == null)) {
                this.GetHierarchyGroupTreeOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetHierarchyGroupTreeOperationCompleted);
            }
            // The cached callback passed here is what routes completion back into
            // OnGetHierarchyGroupTreeOperationCompleted.
            this.InvokeAsync("GetHierarchyGroupTree", new object[] {
                        sessionID}, this.GetHierarchyGroupTreeOperationCompleted, userState);
        }
        
        /// <summary>
        /// Same completion path as the other operations. The response object reaches subscribers
        /// through GetHierarchyGroupTreeCompletedEventArgs, built from the raw Results array.
        /// </summary>
        private void OnGetHierarchyGroupTreeOperationCompleted(object arg) {
            // With no subscriber, a finished tree request leaves no trace, so failures go
            // unnoticed unless something is attached before the call.
            if ((this.GetHierarchyGroupTreeCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetHierarchyGroupTreeCompleted(this, new GetHierarchyGroupTreeCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// userID goes out as an XML int and activationState as an XML boolean, inside the wrapper
        /// element for this operation.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://Belvelio.com/SetUserActivationState", RequestNamespace="http://Belvelio.com/", ResponseNamespace="http://Belvelio.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public CxWSBasicRepsonse SetUserActivationState(string sessionID, int userID, bool activationState) {
            // Serialization pairs array entries with parameters by position. Keeping sessionID,
            // userID and activationState in declaration order is what puts each value under the
            // right element.
            object[] results = this.Invoke("SetUserActivationState", new object[] {
                        sessionID,
                        userID,
                        activationState});
            // Only a SOAP fault or transport error throws. Any outcome the server reports inside
            // the response body must be read from the returned object.
            return ((CxWSBasicRepsonse)(results[0]));
        }
        
        /// <summary>
        /// The argument order matches the blocking call, with callback and asyncState appended, so
        /// the same positional packing applies.
        /// </summary>
        public System.IAsyncResult BeginSetUserActivationState(string sessionID, int userID, bool activationState, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("SetUserActivationState", new object[] {
                        sessionID,
                        userID,
                        activationState}, callback, asyncState);
        }
        
        /// <summary>
        /// The handle must come from BeginSetUserActivationState. A handle from another Begin call
        /// would unpack a different operation's results and fail the cast.
        /// </summary>
        public CxWSBasicRepsonse EndSetUserActivationState(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((CxWSBasicRepsonse)(results[0]));
        }
        
        /// <summary>
        /// Shorthand that supplies a null userState. The completion still arrives on
        /// SetUserActivationStateCompleted.
        /// </summary>
        public void SetUserActivationStateAsync(string sessionID, int userID, bool activationState) {
            this.SetUserActivationStateAsync(sessionID, userID, activationState, null);
        }
        
        /// <summary>
        /// Event-based form. Completion is posted back through the caller's SynchronizationContext,
        /// and userState reappears in the completed args for correlation.
        /// </summary>
        public void SetUserActivationStateAsync(string sessionID, int userID, bool activationState, object userState) {
            // Lazy creation keeps one delegate per proxy for this operation rather than one per
            // call.
            if ((this.SetUserActivationStateOperationCompleted == null)) {
                this.SetUserActivationStateOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSetUserActivationStateOperationCompleted);
            }
            this.InvokeAsync("SetUserActivationState", new object[] {
                        sessionID,
                        userID,
                        activationState}, this.SetUserActivationStateOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises SetUserActivationStateCompleted only when a handler is attached. Otherwise the
        /// result and any error are discarded.
        /// </summary>
        private void OnSetUserActivationStateOperationCompleted(object arg) {
            if ((this.SetUserActivationStateCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Cancelled is true only when the call was stopped through CancelAsync with this
                // call's userState.
                this.SetUserActivationStateCompleted(this, new SetUserActivationStateCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// The UserData argument is written into the request by XML serialization of its public
        /// members, so that type's shape defines the nested element structure under the wrapper.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://Belvelio.com/AddNewUser", RequestNamespace="http://Belvelio.com/", ResponseNamespace="http://Belvelio.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public CxWSBasicRepsonse AddNewUser(string sessionID, UserData userData) {
            // sessionID comes first and userData second, matching the parameter order that the
            // positional serializer expects.
            object[] results = this.Invoke("AddNewUser", new object[] {
                        sessionID,
                        userData});
            // The basic response type is shared with the other update-style calls in this class,
            // so callers read the outcome from the same fields.
            return ((CxWSBasicRepsonse)(results[0]));
        }
        
        /// <summary>
        /// Non-blocking start for AddNewUser. Pair it with EndAddNewUser using the returned handle.
        /// </summary>
        public System.IAsyncResult BeginAddNewUser(string sessionID, UserData userData, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("AddNewUser", new object[] {
                        sessionID,
                        userData}, callback, asyncState);
        }
        
        /// <summary>
        /// Any fault raised while adding the user surfaces here when the handle is ended, not when
        /// the request begins.
        /// </summary>
        public CxWSBasicRepsonse EndAddNewUser(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((CxWSBasicRepsonse)(results[0]));
        }
        
        /// <summary>
        /// Uses a null userState, which leaves this call outside per-call cancellation.
        /// </summary>
        public void AddNewUserAsync(string sessionID, UserData userData) {
            this.AddNewUserAsync(sessionID, userData, null);
        }
        
        /// <summary>
        /// Completion is delivered through AddNewUserCompleted on the captured context. Reusing a
        /// still-pending non-null userState throws.
        /// </summary>
        public void AddNewUserAsync(string sessionID, UserData userData, object userState) {
            // Built once per proxy on first use, then shared by all later AddNewUserAsync calls.
            if ((this.AddNewUserOperationCompleted == null)) {
                this.AddNewUserOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAddNewUserOperationCompleted);
            }
            this.InvokeAsync("AddNewUser", new object[] {
                        sessionID,
                        userData}, this.AddNewUserOperationCompleted, userState);
        }
        
        /// <summary>
        /// Posted by the base class after the async request ends. It forwards to
        /// AddNewUserCompleted only when someone listens.
        /// </summary>
        private void OnAddNewUserOperationCompleted(object arg) {
            if ((this.AddNewUserCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.AddNewUserCompleted(this, new AddNewUserCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Takes the same two arguments as AddNewUser with the same wire mapping. Only the
        /// operation name and SOAPAction differ, so the server tells create and update apart by
        /// these.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://Belvelio.com/UpdateUserData", RequestNamespace="http://Belvelio.com/", ResponseNamespace="http://Belvelio.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public CxWSBasicRepsonse UpdateUserData(string sessionID, UserData userData) {
            // The operation name string selects both the SOAP metadata and the response
            // deserialization, so copying this block for a new operation requires changing it.
            object[] results = this.Invoke("UpdateUserData", new object[] {
                        sessionID,
                        userData});
            return ((CxWSBasicRepsonse)(results[0]));
        }
        
        /// <summary>
        /// Starts UpdateUserData asynchronously. asyncState is returned unchanged on the
        /// IAsyncResult.
        /// </summary>
        public System.IAsyncResult BeginUpdateUserData(string sessionID, UserData userData, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("UpdateUserData", new object[] {
                        sessionID,
                        userData}, callback, asyncState);
        }
        
        /// <summary>
        /// Blocks until the update response is in, if it is not already, and rethrows any failure
        /// from the request.
        /// </summary>
        public CxWSBasicRepsonse EndUpdateUserData(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((CxWSBasicRepsonse)(results[0]));
        }
        
        public void UpdateUserDataAsync(string sessionID, UserData userData) {
            this.UpdateUserDataAsync(sessionID, userData, null);
        }
        
        /// <summary>
        /// Result and any error arrive through UpdateUserDataCompleted. A repeated non-null
        /// userState is rejected while its earlier call is pending.
        /// </summary>
        public void UpdateUserDataAsync(string sessionID, UserData userData, object userState) {
            if ((this.UpdateUserDataOperationCompleted == null)) {
                this.UpdateUserDataOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateUserDataOperationCompleted);
            }
            this.InvokeAsync("UpdateUserData", new object[] {
                        sessionID,
                        userData}, this.UpdateUserDataOperationCompleted, userState);
        }
        
        /// <summary>
        /// Translates the generic completion into UpdateUserDataCompletedEventArgs for typed access
        /// by subscribers.
        /// </summary>
        private void OnUpdateUserDataOperationCompleted(object arg) {
            if ((this.UpdateUserDataCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UpdateUserDataCompleted(this, new UpdateUserDataCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Takes only the session identifier and returns a license-data response type specific to
        /// this operation.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://Belvelio.com/GetServerLicenseData", RequestNamespace="http://Belvelio.com/", ResponseNamespace="http://Belvelio.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public CxWSResponseServerLicenseData GetServerLicenseData(string sessionID) {
            // The one-element array still has to be built, because Invoke always takes parameters
            // as an object array.
            object[] results = this.Invoke("GetServerLicenseData", new object[] {
                        sessionID});
            return ((CxWSResponseServerLicenseData)(results[0]));
        }
        
        /// <summary>
        /// Asynchronous start of the server license query, finished by EndGetServerLicenseData.
        /// </summary>
        public System.IAsyncResult BeginGetServerLicenseData(string sessionID, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetServerLicenseData", new object[] {
                        sessionID}, callback, asyncState);
        }
        
        /// <summary>
        /// The cast to CxWSResponseServerLicenseData holds because the response was deserialized
        /// using this operation's metadata.
        /// </summary>
        public CxWSResponseServerLicenseData EndGetServerLicenseData(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((CxWSResponseServerLicenseData)(results[0]));
        }
        
        public void GetServerLicenseDataAsync(string sessionID) {
            this.GetServerLicenseDataAsync(sessionID, null);
        }
        
        /// <summary>
        /// Event-based license query. Subscribe to GetServerLicenseDataCompleted before calling,
        /// since a completion with no handler is dropped.
        /// </summary>
        public void GetServerLicenseDataAsync(string sessionID, object userState) {
            if ((this.GetServerLicenseDataOperationCompleted == null)) {
                this.GetServerLicenseDataOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetServerLicenseDataOperationCompleted);
            }
            this.InvokeAsync("GetServerLicenseData", new object[] {
                        sessionID}, this.GetServerLicenseDataOperationCompleted, userState);
        }
        
        /// <summary>
        /// Checks for subscribers and wraps the completion in
        /// GetServerLicenseDataCompletedEventArgs.
        /// </summary>
        private void OnGetServerLicenseDataOperationCompleted(object arg) {
            if ((this.GetServerLicenseDataCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetServerLicenseDataCompleted(this, new GetServerLicenseDataCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// groupID is sent as a string here, while user identifiers in other operations go out as
        /// int or long. Callers must pass the group identifier in the server's textual form.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://Belvelio.com/GetUsersLicenseData", RequestNamespace="http://Belvelio.com/", ResponseNamespace="http://Belvelio.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public CxWSResponseUsersLicenseData GetUsersLicenseData(string sessionID, string groupID) {
            // sessionID, then groupID, in parameter order for the positional serializer.
            object[] results = this.Invoke("GetUsersLicenseData", new object[] {
                        sessionID,
                        groupID});
            return ((CxWSResponseUsersLicenseData)(results[0]));
        }
        
        /// <summary>
        /// Non-blocking form of the per-group user license query.
        /// </summary>
        public System.IAsyncResult BeginGetUsersLicenseData(string sessionID, string groupID, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetUsersLicenseData", new object[] {
                        sessionID,
                        groupID}, callback, asyncState);
        }
        
        /// <summary>
        /// Ends the per-group query. Server faults for an unknown group or session would be raised
        /// here.
        /// </summary>
        public CxWSResponseUsersLicenseData EndGetUsersLicenseData(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((CxWSResponseUsersLicenseData)(results[0]));
        }
        
        public void GetUsersLicenseDataAsync(string sessionID, string groupID) {
            this.GetUsersLicenseDataAsync(sessionID, groupID, null);
        }
        
        /// <summary>
        /// userState is optional correlation data, unique among pending calls when non-null. The
        /// result comes back via GetUsersLicenseDataCompleted.
        /// </summary>
        public void GetUsersLicenseDataAsync(string sessionID, string groupID, object userState) {
            if ((this.GetUsersLicenseDataOperationCompleted == null)) {
                this.GetUsersLicenseDataOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetUsersLicenseDataOperationCompleted);
            }
            this.InvokeAsync("GetUsersLicenseData", new object[] {
                        sessionID,
                        groupID}, this.GetUsersLicenseDataOperationCompleted, userState);
        }
        
        /// <summary>
        /// Delivers the per-group user license result to subscribers, or does nothing if none are
        /// attached.
        /// </summary>
        private void OnGetUsersLicenseDataOperationCompleted(object arg) {
            if ((this.GetUsersLicenseDataCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetUsersLicenseDataCompleted(this, new GetUsersLicenseDataCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Same signature shape as GetUsersLicenseData but a different operation and response type.
        /// The server picks the operation from the wrapper element name and SOAPAction.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://Belvelio.com/GetCompaniesLicenseData", RequestNamespace="http://Belvelio.com/", ResponseNamespace="http://Belvelio.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public CxWSResponseCompaniesLicenseData GetCompaniesLicenseData(string sessionID, string groupID) {
            // A mismatch between this string and the method name would make Invoke fail to find
            // the method's metadata.
            object[] results = this.Invoke("GetCompaniesLicenseData", new object[] {
                        sessionID,
                        groupID});
            return ((CxWSResponseCompaniesLicenseData)(results[0]));
        }
        
        /// <summary>
        /// Starts the companies license query for the given group without blocking.
        /// </summary>
        public System.IAsyncResult BeginGetCompaniesLicenseData(string sessionID, string groupID, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetCompaniesLicenseData", new object[] {
                        sessionID,
                        groupID}, callback, asyncState);
        }
        
        /// <summary>
        /// Returns the companies license response once the request ends, or rethrows its failure.
        /// </summary>
        public CxWSResponseCompaniesLicenseData EndGetCompaniesLicenseData(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((CxWSResponseCompaniesLicenseData)(results[0]));
        }
        
        public void GetCompaniesLicenseDataAsync(string sessionID, string groupID) {
            this.GetCompaniesLicenseDataAsync(sessionID, groupID, null);
        }
        
        /// <summary>
        /// Event-based companies license query, reported on GetCompaniesLicenseDataCompleted.
        /// </summary>
        public void GetCompaniesLicenseDataAsync(string sessionID, string groupID, object userState) {
            if ((this.GetCompaniesLicenseDataOperationCompleted == null)) {
                this.GetCompaniesLicenseDataOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetCompaniesLicenseDataOperationCompleted);
            }
            this.InvokeAsync("GetCompaniesLicenseData", new object[] {
                        sessionID,
                        groupID}, this.GetCompaniesLicenseDataOperationCompleted, userState);
        }
        
        /// <summary>
        /// Converts the base completion into GetCompaniesLicenseDataCompletedEventArgs and raises
        /// the event when subscribed.
        /// </summary>
        private void OnGetCompaniesLicenseDataOperationCompleted(object arg) {
            if ((this.GetCompaniesLicenseDataCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetCompaniesLicenseDataCompleted(this, new GetCompaniesLicenseDataCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Takes the session and a group identifier string and returns a response type specific to
        /// this operation.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://Belvelio.com/GetSPLicenseData", RequestNamespace="http://Belvelio.com/", ResponseNamespace="http://Belvelio.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public CxWSResponseSPLicenseData GetSPLicenseData(string sessionID, string groupID) {
            // The two values are packed in declaration order, which the wrapped literal serializer
            // relies on.
            object[] results = this.Invoke("GetSPLicenseData", new object[] {
                        sessionID,
                        groupID});
            return ((CxWSResponseSPLicenseData)(results[0]));
        }
        
        public System.IAsyncResult BeginGetSPLicenseData(string sessionID, string groupID, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetSPLicenseData", new object[] {
                        sessionID,
                        groupID}, callback, asyncState);
        }
        
        /// <summary>
        /// Ends the request started by BeginGetSPLicenseData and casts its single result.
        /// </summary>
        public CxWSResponseSPLicenseData EndGetSPLicenseData(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((CxWSResponseSPLicenseData)(results[0]));
        }
        
        public void GetSPLicenseDataAsync(string sessionID, string groupID) {
            this.GetSPLicenseDataAsync(sessionID, groupID, null);
        }
        
        /// <summary>
        /// Completion arrives through GetSPLicenseDataCompleted on the context captured at this
        /// call.
        /// </summary>
        public void GetSPLicenseDataAsync(string sessionID, string groupID, object userState) {
            if ((this.GetSPLicenseDataOperationCompleted == null)) {
                this.GetSPLicenseDataOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetSPLicenseDataOperationCompleted);
            }
            this.InvokeAsync("GetSPLicenseData", new object[] {
                        sessionID,
                        groupID}, this.GetSPLicenseDataOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises GetSPLicenseDataCompleted with the full completion state, including Error and
        /// Cancelled.
        /// </summary>
        private void OnGetSPLicenseDataOperationCompleted(object arg) {
            if ((this.GetSPLicenseDataCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetSPLicenseDataCompleted(this, new GetSPLicenseDataCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Sends two Group arrays plus a Role. Each array becomes an element holding one child per
        /// entry, so an empty array sends an empty list. userID is a long here while
        /// SetUserActivationState takes an int, so callers may need to widen the value.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://Belvelio.com/UpdateUserGroups", RequestNamespace="http://Belvelio.com/", ResponseNamespace="http://Belvelio.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public CxWSBasicRepsonse UpdateUserGroups(string sessionID, long userID, Group[] unsubscribedGroups, Group[] subscribedGroups, Role role) {
            // Five values in declaration order. Swapping the two group arrays would still
            // serialize, because both are Group[], but would send each list under the other's
            // element.
            object[] results = this.Invoke("UpdateUserGroups", new object[] {
                        sessionID,
                        userID,
                        unsubscribedGroups,
                        subscribedGroups,
                        role});
            return ((CxWSBasicRepsonse)(results[0]));
        }
        
        /// <summary>
        /// Asynchronous form with the same five arguments, followed by callback and asyncState.
        /// </summary>
        public System.IAsyncResult BeginUpdateUserGroups(string sessionID, long userID, Group[] unsubscribedGroups, Group[] subscribedGroups, Role role, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("UpdateUserGroups", new object[] {
                        sessionID,
                        userID,
                        unsubscribedGroups,
                        subscribedGroups,
                        role}, callback, asyncState);
        }
        
        /// <summary>
        /// Collects the group update response or rethrows the failure raised during the request.
        /// </summary>
        public CxWSBasicRepsonse EndUpdateUserGroups(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((CxWSBasicRepsonse)(results[0]));
        }
        
        public void UpdateUserGroupsAsync(string sessionID, long userID, Group[] unsubscribedGroups, Group[] subscribedGroups, Role role) {
            this.UpdateUserGroupsAsync(sessionID, userID, unsubscribedGroups, subscribedGroups, role, null);
        }
        
        /// <summary>
        /// Event-based group update. Its result is raised on UpdateUserGroupsCompleted, and a
        /// duplicate pending non-null userState throws.
        /// </summary>
        public void UpdateUserGroupsAsync(string sessionID, long userID, Group[] unsubscribedGroups, Group[] subscribedGroups, Role role, object userState) {
            if ((this.UpdateUserGroupsOperationCompleted == null)) {
                this.UpdateUserGroupsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateUserGroupsOperationCompleted);
            }
            this.InvokeAsync("UpdateUserGroups", new object[] {
                        sessionID,
                        userID,
                        unsubscribedGroups,
                        subscribedGroups,
                        role}, this.UpdateUserGroupsOperationCompleted, userState);
        }
        
        /// <summary>
        /// Wraps the completion in UpdateUserGroupsCompletedEventArgs for subscribers. With no
        /// handler, an error from the update is silently dropped.
        /// </summary>
        private void OnUpdateUserGroupsOperationCompleted(object arg) {
            if ((this.UpdateUserGroupsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UpdateUserGroupsCompleted(this, new UpdateUserGroupsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Unlike the other operations here, this one takes no session identifier, so it can be
        /// called before a session exists.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://Belvelio.com/GetCompaniesList", RequestNamespace="http://Belvelio.com/", ResponseNamespace="http://Belvelio.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public CxWSResponseGroupList GetCompaniesList() {
            // An empty array sends just the empty wrapper element for the operation.
            object[] results = this.Invoke("GetCompaniesList", new object[0]);
            return ((CxWSResponseGroupList)(results[0]));
        }
        
        /// <summary>
        /// Begin form with no operation arguments, only callback and asyncState.
        /// </summary>
        public System.IAsyncResult BeginGetCompaniesList(System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetCompaniesList", new object[0], callback, asyncState);
        }
        
        /// <summary>
        /// Returns the group list response for the matching Begin call.
        /// </summary>
        public CxWSResponseGroupList EndGetCompaniesList(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((CxWSResponseGroupList)(results[0]));
        }
        
        public void GetCompaniesListAsync() {
            this.GetCompaniesListAsync(null);
        }
        
        /// <summary>
        /// The only parameter is userState, and the completion is raised on
        /// GetCompaniesListCompleted.
        /// </summary>
        public void GetCompaniesListAsync(object userState) {
            if ((this.GetCompaniesListOperationCompleted == null)) {
                this.GetCompaniesListOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetCompaniesListOperationCompleted);
            }
            // Passes an empty argument array, as the blocking form does.
            this.InvokeAsync("GetCompaniesList", new object[0], this.GetCompaniesListOperationCompleted, userState);
        }
        
        /// <summary>
        /// Forwards the company list completion to GetCompaniesListCompleted when there are
        /// subscribers.
        /// </summary>
        private void OnGetCompaniesListOperationCompleted(object arg) {
            if ((this.GetCompaniesListCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetCompaniesListCompleted(this, new GetCompaniesListCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Returns the basic response type, so whatever verdict the server gives on the name must
        /// be read from that object; this call throws only for faults.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://Belvelio.com/IsValidUserName", RequestNamespace="http://Belvelio.com/", ResponseNamespace="http://Belvelio.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public CxWSBasicRepsonse IsValidUserName(string sessionID, string username) {
            // The username is passed through unchanged and unvalidated on this side.
            object[] results = this.Invoke("IsValidUserName", new object[] {
                        sessionID,
                        username});
            return ((CxWSBasicRepsonse)(results[0]));
        }
        
        /// <summary>
        /// Non-blocking name check, finished by EndIsValidUserName.
        /// </summary>
        public System.IAsyncResult BeginIsValidUserName(string sessionID, string username, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("IsValidUserName", new object[] {
                        sessionID,
                        username}, callback, asyncState);
        }
        
        /// <summary>
        /// Ends the name check and casts the single result element.
        /// </summary>
        public CxWSBasicRepsonse EndIsValidUserName(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((CxWSBasicRepsonse)(results[0]));
        }
        
        public void IsValidUserNameAsync(string sessionID, string username) {
            this.IsValidUserNameAsync(sessionID, username, null);
        }
        
        /// <summary>
        /// Event-based name check. Concurrent checks need distinct non-null userState values, or
        /// null ones if per-call cancellation is not needed.
        /// </summary>
        public void IsValidUserNameAsync(string sessionID, string username, object userState) {
            if ((this.IsValidUserNameOperationCompleted == null)) {
                this.IsValidUserNameOperationCompleted = new System.Threading.SendOrPostCallback(this.OnIsValidUserNameOperationCompleted);
            }
            this.InvokeAsync("IsValidUserName", new object[] {
                        sessionID,
                        username}, this.IsValidUserNameOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises IsValidUserNameCompleted when it has subscribers. With none, nothing runs.
        /// </summary>
        private void OnIsValidUserNameOperationCompleted(object arg) {
            if ((this.IsValidUserNameCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.IsValidUserNameCompleted(this, new IsValidUserNameCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Returns a name list response. The operation name is spelled as it stands, and that
        /// spelling must match on both the method and the Invoke string.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://Belvelio.com/GetAvailbleDomainNames", RequestNamespace="http://Belvelio.com/", ResponseNamespace="http://Belvelio.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public CxWSResponseNameList GetAvailbleDomainNames(string sessionID) {
            // The operation name string must stay identical to the method name for the metadata
            // lookup.
            object[] results = this.Invoke("GetAvailbleDomainNames", new object[] {
                        sessionID});
            return ((CxWSResponseNameList)(results[0]));
        }
        
        /// <summary>
        /// Asynchronous domain name query, ended by EndGetAvailbleDomainNames.
        /// </summary>
        public System.IAsyncResult BeginGetAvailbleDomainNames(string sessionID, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetAvailbleDomainNames", new object[] {
                        sessionID}, callback, asyncState);
        }
        
        /// <summary>
        /// Returns the name list once the request finishes, or rethrows its error.
        /// </summary>
        public CxWSResponseNameList EndGetAvailbleDomainNames(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((CxWSResponseNameList)(results[0]));
        }
        
        public void GetAvailbleDomainNamesAsync(string sessionID) {
            this.GetAvailbleDomainNamesAsync(sessionID, null);
        }
        
        /// <summary>
        /// Result arrives via GetAvailbleDomainNamesCompleted on the captured context.
        /// </summary>
        public void GetAvailbleDomainNamesAsync(string sessionID, object userState) {
            if ((this.GetAvailbleDomainNamesOperationCompleted == null)) {
                this.GetAvailbleDomainNamesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetAvailbleDomainNamesOperationCompleted);
            }
            this.InvokeAsync("GetAvailbleDomainNames", new object[] {
                        sessionID}, this.GetAvailbleDomainNamesOperationCompleted, userState);
        }
        
        /// <summary>
        /// Builds GetAvailbleDomainNamesCompletedEventArgs from the base completion and raises the
        /// event if subscribed.
        /// </summary>
        private void OnGetAvailbleDomainNamesOperationCompleted(object arg) {
            if ((this.GetAvailbleDomainNamesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetAvailbleDomainNamesCompleted(this, new GetAvailbleDomainNamesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// i_SearchPattern is sent as-is under an element with that exact name. How the server
        /// interprets the pattern is up to the service.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://Belvelio.com/GetAllUsersFromDomain", RequestNamespace="http://Belvelio.com/", ResponseNamespace="http://Belvelio.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public CxWSResponseDomainUserList GetAllUsersFromDomain(string sessionID, string domain, string i_SearchPattern) {
            // Three values in order: session, domain, then search pattern.
            object[] results = this.Invoke("GetAllUsersFromDomain", new object[] {
                        sessionID,
                        domain,
                        i_SearchPattern});
            return ((CxWSResponseDomainUserList)(results[0]));
        }
        
        /// <summary>
        /// Non-blocking domain user search with the same three arguments ahead of callback and
        /// asyncState.
        /// </summary>
        public System.IAsyncResult BeginGetAllUsersFromDomain(string sessionID, string domain, string i_SearchPattern, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetAllUsersFromDomain", new object[] {
                        sessionID,
                        domain,
                        i_SearchPattern}, callback, asyncState);
        }
        
        /// <summary>
        /// Ends the search and returns the domain user list response.
        /// </summary>
        public CxWSResponseDomainUserList EndGetAllUsersFromDomain(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((CxWSResponseDomainUserList)(results[0]));
        }
        
        public void GetAllUsersFromDomainAsync(string sessionID, string domain, string i_SearchPattern) {
            this.GetAllUsersFromDomainAsync(sessionID, domain, i_SearchPattern, null);
        }
        
        /// <summary>
        /// Event-based search, reported on GetAllUsersFromDomainCompleted. A non-null userState
        /// must not repeat while an earlier search is pending.
        /// </summary>
        public void GetAllUsersFromDomainAsync(string sessionID, string domain, string i_SearchPattern, object userState) {
            if ((this.GetAllUsersFromDomainOperationCompleted == null)) {
                this.GetAllUsersFromDomainOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetAllUsersFromDomainOperationCompleted);
            }
            this.InvokeAsync("GetAllUsersFromDomain", new object[] {
                        sessionID,
                        domain,
                        i_SearchPattern}, this.GetAllUsersFromDomainOperationCompleted, userState);
        }
        
        /// <summary>
        /// Passes the finished search to GetAllUsersFromDomainCompleted subscribers, or drops it
        /// when there are none.
        /// </summary>
        private void OnGetAllUsersFromDomainOperationCompleted(object arg) {
            if ((this.GetAllUsersFromDomainCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetAllUsersFromDomainCompleted(this, new GetAllUsersFromDomainCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Team identifiers travel as strings. parentTeamID names the existing team under which
        /// newTeamName is to be created.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://Belvelio.com/CreateNewTeam", RequestNamespace="http://Belvelio.com/", ResponseNamespace="http://Belvelio.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public CxWSBasicRepsonse CreateNewTeam(string sessionID, string parentTeamID, string newTeamName) {
            // Blocking call with values in parameter order. Faults from the server surface as
            // exceptions from Invoke.
            object[] results = this.Invoke("CreateNewTeam", new object[] {
                        sessionID,
                        parentTeamID,
                        newTeamName});
            // The basic response object is where the server reports the outcome of team creation,
            // alongside the other update-style calls.
            return ((CxWSBasicRepsonse)(results[0]));
        }
    }
}
