/*
 * Wraps password, pending-registration, profile and user-listing operations of a remote SOAP
 * service as client methods on the partial CxPortalWebService proxy. Each operation comes in three
 * shapes, and all of them go through the SoapHttpClientProtocol base class: a blocking call
 * through Invoke, a Begin/End pair through BeginInvoke and EndInvoke, and an event-driven Async
 * method through InvokeAsync. The blocking and Begin/End shapes return the first element of the
 * result array, cast to the operation's response type. For the event-driven shape, each operation
 * keeps one lazily built SendOrPostCallback in a private field, and the base class calls it when
 * the request ends. That callback then turns the raw InvokeCompletedEventArgs into the operation's
 * typed Completed event.
 */
namespace PriroRia {
    using System.Web.Services;
    using System.ComponentModel;
    using System.Web.Services.Protocols;
    using System;
    using System.Xml.Serialization;

    public partial class CxPortalWebService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <summary>
        /// Cached completion delegate for ResetPasswordByEmailAsync. It stays null until the first
        /// asynchronous call of that operation, which binds it to
        /// OnResetPasswordByEmailOperationCompleted. Every later call on this proxy instance reuses
        /// it. The fields below follow the same scheme, one per operation.
        /// </summary>
        private System.Threading.SendOrPostCallback ResetPasswordByEmailOperationCompleted;
        
        /// <summary>
        /// Lazy completion delegate for CheckChangePasswordTokenAsync, bound to
        /// OnCheckChangePasswordTokenOperationCompleted on first use.
        /// </summary>
        private System.Threading.SendOrPostCallback CheckChangePasswordTokenOperationCompleted;
        
        /// <summary>
        /// Lazy completion delegate for ChangePasswordWithTokenAsync, bound on first use.
        /// </summary>
        private System.Threading.SendOrPostCallback ChangePasswordWithTokenOperationCompleted;
        
        /// <summary>
        /// Lazy completion delegate for ChangePasswordAsync, bound on first use.
        /// </summary>
        private System.Threading.SendOrPostCallback ChangePasswordOperationCompleted;
        
        /// <summary>
        /// Lazy completion delegate for GetCompaniesAsync, bound on first use.
        /// </summary>
        private System.Threading.SendOrPostCallback GetCompaniesOperationCompleted;
        
        /// <summary>
        /// Lazy completion delegate for RegisterPendingUserAsync, bound on first use.
        /// </summary>
        private System.Threading.SendOrPostCallback RegisterPendingUserOperationCompleted;
        
        /// <summary>
        /// Lazy completion delegate for GetPendingUsersListAsync, bound on first use.
        /// </summary>
        private System.Threading.SendOrPostCallback GetPendingUsersListOperationCompleted;
        
        /// <summary>
        /// Lazy completion delegate for DeletePendingUsersAsync, bound on first use.
        /// </summary>
        private System.Threading.SendOrPostCallback DeletePendingUsersOperationCompleted;
        
        /// <summary>
        /// Lazy completion delegate for ApprovePendingUsersAsync, bound on first use.
        /// </summary>
        private System.Threading.SendOrPostCallback ApprovePendingUsersOperationCompleted;
        
        /// <summary>
        /// Lazy completion delegate for GetUserProfileDataAsync, bound on first use.
        /// </summary>
        private System.Threading.SendOrPostCallback GetUserProfileDataOperationCompleted;
        
        /// <summary>
        /// Lazy completion delegate for UpdateUserProfileDataAsync, bound on first use.
        /// </summary>
        private System.Threading.SendOrPostCallback UpdateUserProfileDataOperationCompleted;
        
        /// <summary>
        /// Lazy completion delegate for GetAllUsersAsync, bound on first use.
        /// </summary>
        private System.Threading.SendOrPostCallback GetAllUsersOperationCompleted;
        
        /// <summary>
        /// Lazy completion delegate for GetAllUsersInGroupAsync, bound on first use.
        /// </summary>
        private System.Threading.SendOrPostCallback GetAllUsersInGroupOperationCompleted;
        
        /// <summary>
        /// Lazy completion delegate for DeleteUserAsync, bound to OnDeleteUserOperationCompleted on
        /// first use.
        /// </summary>
        private System.Threading.SendOrPostCallback DeleteUserOperationCompleted;
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://Belvelio.com/ResetPasswordByEmail", RequestNamespace="http://Belvelio.com/", ResponseNamespace="http://Belvelio.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public CxWSBasicRepsonse ResetPasswordByEmail(string passwordChangePageUrl, string email) {
            // Invoke blocks until the response arrives. The string names this very method, and the
            // base class uses it to look up the SOAP action and the wrapped element names from the
            // attribute above. Renaming the method without changing the string therefore breaks
            // the call. The array must follow the parameter list order: passwordChangePageUrl
            // first, then email.
            object[] results = this.Invoke("ResetPasswordByEmail", new object[] {
                        passwordChangePageUrl,
                        email});
            // The deserialized return value is always element 0 of the results; any later elements
            // would carry out or ref parameters, and this operation has none. A SOAP fault is
            // thrown as an exception from Invoke, so this line runs only for a normal response.
            return ((CxWSBasicRepsonse)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginResetPasswordByEmail(string passwordChangePageUrl, string email, System.AsyncCallback callback, object asyncState) {
            // Starts the same request without blocking and returns the IAsyncResult that must
            // later be passed to EndResetPasswordByEmail. The callback runs once the response is
            // in, and asyncState comes back on the IAsyncResult unchanged. No attribute is needed
            // here because the metadata is read from the synchronous method named by the string.
            return this.BeginInvoke("ResetPasswordByEmail", new object[] {
                        passwordChangePageUrl,
                        email}, callback, asyncState);
        }
        
        /// <remarks/>
        public CxWSBasicRepsonse EndResetPasswordByEmail(System.IAsyncResult asyncResult) {
            // EndInvoke waits if the call has not finished yet. It also rethrows any transport
            // error or SOAP fault from the call, so failures surface here rather than in the Begin
            // method.
            object[] results = this.EndInvoke(asyncResult);
            // Same extraction as the blocking call: element 0 is the operation's return value.
            return ((CxWSBasicRepsonse)(results[0]));
        }
        
        /// <remarks/>
        public void ResetPasswordByEmailAsync(string passwordChangePageUrl, string email) {
            // Convenience overload that passes a null userState. A handler of
            // ResetPasswordByEmailCompleted then cannot tell which of several overlapping calls
            // has just finished.
            this.ResetPasswordByEmailAsync(passwordChangePageUrl, email, null);
        }
        
        /// <remarks/>
        public void ResetPasswordByEmailAsync(string passwordChangePageUrl, string email, object userState) {
            // Builds the completion delegate only once and reuses it afterwards. InvokeAsync needs
            // a SendOrPostCallback, and caching it avoids allocating a new delegate on every call.
            if ((this.ResetPasswordByEmailOperationCompleted == null)) {
                this.ResetPasswordByEmailOperationCompleted = new System.Threading.SendOrPostCallback(this.OnResetPasswordByEmailOperationCompleted);
            }
            // InvokeAsync captures the caller's synchronization context when the call starts. The
            // completion delegate is later posted back to that context, for example a UI thread,
            // instead of running on a network thread. userState is carried unchanged into the
            // completion arguments.
            this.InvokeAsync("ResetPasswordByEmail", new object[] {
                        passwordChangePageUrl,
                        email}, this.ResetPasswordByEmailOperationCompleted, userState);
        }
        
        /// <summary>
        /// Runs once per finished ResetPasswordByEmailAsync call and receives the base class's
        /// InvokeCompletedEventArgs typed as object.
        /// </summary>
        private void OnResetPasswordByEmailOperationCompleted(object arg) {
            // If nobody has subscribed to ResetPasswordByEmailCompleted, the outcome of the call,
            // including any error, is dropped without notice.
            if ((this.ResetPasswordByEmailCompleted != null)) {
                // The cast holds because InvokeAsync hands this callback its
                // InvokeCompletedEventArgs.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Copies the results, error, cancelled flag and userState into the
                // operation-specific args type, so subscribers get a typed event with this proxy
                // as the sender.
                this.ResetPasswordByEmailCompleted(this, new ResetPasswordByEmailCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://Belvelio.com/CheckChangePasswordToken", RequestNamespace="http://Belvelio.com/", ResponseNamespace="http://Belvelio.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public CxWSBasicRepsonse CheckChangePasswordToken(string token) {
            // The token is the only child of the wrapped request element. As with every operation
            // here, the string must equal this method's name.
            object[] results = this.Invoke("CheckChangePasswordToken", new object[] {
                        token});
            // Element 0 holds the CxWSBasicRepsonse return value, the same response type the
            // password reset call uses.
            return ((CxWSBasicRepsonse)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginCheckChangePasswordToken(string token, System.AsyncCallback callback, object asyncState) {
            // Begin half of the token check. Pair each call with exactly one
            // EndCheckChangePasswordToken that receives the IAsyncResult returned here.
            return this.BeginInvoke("CheckChangePasswordToken", new object[] {
                        token}, callback, asyncState);
        }
        
        /// <remarks/>
        public CxWSBasicRepsonse EndCheckChangePasswordToken(System.IAsyncResult asyncResult) {
            // Blocks if the request is still running, and rethrows any error the request hit.
            object[] results = this.EndInvoke(asyncResult);
            return ((CxWSBasicRepsonse)(results[0]));
        }
        
        /// <remarks/>
        public void CheckChangePasswordTokenAsync(string token) {
            // Delegates with a null userState, so completions of overlapping calls are
            // indistinguishable in the event handler.
            this.CheckChangePasswordTokenAsync(token, null);
        }
        
        /// <remarks/>
        public void CheckChangePasswordTokenAsync(string token, object userState) {
            // First asynchronous token check on this instance: bind and cache the completion
            // delegate.
            if ((this.CheckChangePasswordTokenOperationCompleted == null)) {
                this.CheckChangePasswordTokenOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCheckChangePasswordTokenOperationCompleted);
            }
            // Sends the single token parameter. The cached delegate is posted back on the captured
            // synchronization context when the call ends.
            this.InvokeAsync("CheckChangePasswordToken", new object[] {
                        token}, this.CheckChangePasswordTokenOperationCompleted, userState);
        }
        
        /// <summary>
        /// Completion bridge for CheckChangePasswordTokenAsync, run once per finished call.
        /// </summary>
        private void OnCheckChangePasswordTokenOperationCompleted(object arg) {
            // Without a subscriber the result or error is discarded.
            if ((this.CheckChangePasswordTokenCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Wraps the raw results in CheckChangePasswordTokenCompletedEventArgs before
                // raising the event.
                this.CheckChangePasswordTokenCompleted(this, new CheckChangePasswordTokenCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://Belvelio.com/ChangePasswordWithToken", RequestNamespace="http://Belvelio.com/", ResponseNamespace="http://Belvelio.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public CxWSBasicRepsonse ChangePasswordWithToken(string token, string password) {
            // The order token, then password, matters. Swapping the two array entries would send
            // each value under the other parameter's element name, and the server would read the
            // password as the token.
            object[] results = this.Invoke("ChangePasswordWithToken", new object[] {
                        token,
                        password});
            // Element 0 is the CxWSBasicRepsonse. A fault never reaches this line because Invoke
            // throws first.
            return ((CxWSBasicRepsonse)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginChangePasswordWithToken(string token, string password, System.AsyncCallback callback, object asyncState) {
            // Non-blocking start of the token-based password change. Keep the returned
            // IAsyncResult for EndChangePasswordWithToken.
            return this.BeginInvoke("ChangePasswordWithToken", new object[] {
                        token,
                        password}, callback, asyncState);
        }
        
        /// <remarks/>
        public CxWSBasicRepsonse EndChangePasswordWithToken(System.IAsyncResult asyncResult) {
            // Waits for and completes the Begin call, rethrowing any failure from it.
            object[] results = this.EndInvoke(asyncResult);
            return ((CxWSBasicRepsonse)(results[0]));
        }
        
        /// <remarks/>
        public void ChangePasswordWithTokenAsync(string token, string password) {
            // Null userState overload of the event-driven call.
            this.ChangePasswordWithTokenAsync(token, password, null);
        }
        
        /// <remarks/>
        public void ChangePasswordWithTokenAsync(string token, string password, object userState) {
            // Lazily binds the completion delegate the first time this operation runs
            // asynchronously.
            if ((this.ChangePasswordWithTokenOperationCompleted == null)) {
                this.ChangePasswordWithTokenOperationCompleted = new System.Threading.SendOrPostCallback(this.OnChangePasswordWithTokenOperationCompleted);
            }
            // Queues the request with token and password in declaration order.
            this.InvokeAsync("ChangePasswordWithToken", new object[] {
                        token,
                        password}, this.ChangePasswordWithTokenOperationCompleted, userState);
        }
        
        /// <summary>
        /// Turns the finished ChangePasswordWithTokenAsync call into a
        /// ChangePasswordWithTokenCompleted event.
        /// </summary>
        private void OnChangePasswordWithTokenOperationCompleted(object arg) {
            // No subscriber means the outcome is lost.
            if ((this.ChangePasswordWithTokenCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ChangePasswordWithTokenCompleted(this, new ChangePasswordWithTokenCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://Belvelio.com/ChangePassword", RequestNamespace="http://Belvelio.com/", ResponseNamespace="http://Belvelio.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public CxWSBasicRepsonse ChangePassword(string sessionID, string oldPsw, string newPsw) {
            // Three strings in declaration order: sessionID, oldPsw, newPsw. The session
            // identifier travels as an ordinary body parameter, not a SOAP header, so every call
            // must supply it explicitly.
            object[] results = this.Invoke("ChangePassword", new object[] {
                        sessionID,
                        oldPsw,
                        newPsw});
            // Element 0 is the CxWSBasicRepsonse returned for the password change.
            return ((CxWSBasicRepsonse)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginChangePassword(string sessionID, string oldPsw, string newPsw, System.AsyncCallback callback, object asyncState) {
            // Begin half of the session-based password change. Its IAsyncResult belongs to
            // EndChangePassword.
            return this.BeginInvoke("ChangePassword", new object[] {
                        sessionID,
                        oldPsw,
                        newPsw}, callback, asyncState);
        }
        
        /// <remarks/>
        public CxWSBasicRepsonse EndChangePassword(System.IAsyncResult asyncResult) {
            // Completes the Begin call and rethrows any transport error or fault.
            object[] results = this.EndInvoke(asyncResult);
            return ((CxWSBasicRepsonse)(results[0]));
        }
        
        /// <remarks/>
        public void ChangePasswordAsync(string sessionID, string oldPsw, string newPsw) {
            // Null userState overload.
            this.ChangePasswordAsync(sessionID, oldPsw, newPsw, null);
        }
        
        /// <remarks/>
        public void ChangePasswordAsync(string sessionID, string oldPsw, string newPsw, object userState) {
            // Cache the completion delegate on first asynchronous use.
            if ((this.ChangePasswordOperationCompleted == null)) {
                this.ChangePasswordOperationCompleted = new System.Threading.SendOrPostCallback(this.OnChangePasswordOperationCompleted);
            }
            // Sends the same three-parameter array as the blocking call. The result comes back
            // through the cached delegate.
            this.InvokeAsync("ChangePassword", new object[] {
                        sessionID,
                        oldPsw,
                        newPsw}, this.ChangePasswordOperationCompleted, userState);
        }
        
        /// <summary>
        /// Completion bridge for ChangePasswordAsync.
        /// </summary>
        private void OnChangePasswordOperationCompleted(object arg) {
            // Dropped silently when ChangePasswordCompleted has no subscriber.
            if ((this.ChangePasswordCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Raises ChangePasswordCompleted with typed arguments built from the raw
                // InvokeCompletedEventArgs.
                this.ChangePasswordCompleted(this, new ChangePasswordCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://Belvelio.com/GetCompanies", RequestNamespace="http://Belvelio.com/", ResponseNamespace="http://Belvelio.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public CxWSResponseGroupList GetCompanies() {
            // The operation takes no parameters, but Invoke still needs an argument array, so an
            // empty one is passed. A non-empty array would not match the method's empty parameter
            // list.
            object[] results = this.Invoke("GetCompanies", new object[0]);
            // Unlike the password calls, the return value here is a CxWSResponseGroupList.
            return ((CxWSResponseGroupList)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetCompanies(System.AsyncCallback callback, object asyncState) {
            // Begin half of GetCompanies, again with an empty argument array.
            return this.BeginInvoke("GetCompanies", new object[0], callback, asyncState);
        }
        
        /// <remarks/>
        public CxWSResponseGroupList EndGetCompanies(System.IAsyncResult asyncResult) {
            // Finishes the Begin call; failures are rethrown here.
            object[] results = this.EndInvoke(asyncResult);
            // Element 0 cast to CxWSResponseGroupList.
            return ((CxWSResponseGroupList)(results[0]));
        }
        
        /// <remarks/>
        public void GetCompaniesAsync() {
            // Here the one-argument overload carries only the userState, because the operation has
            // no other inputs.
            this.GetCompaniesAsync(null);
        }
        
        /// <remarks/>
        public void GetCompaniesAsync(object userState) {
            // Cache the completion delegate on first asynchronous use.
            if ((this.GetCompaniesOperationCompleted == null)) {
                this.GetCompaniesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetCompaniesOperationCompleted);
            }
            // Event-driven request with no parameters. The completion is posted through the cached
            // delegate.
            this.InvokeAsync("GetCompanies", new object[0], this.GetCompaniesOperationCompleted, userState);
        }
        
        /// <summary>
        /// Completion bridge for GetCompaniesAsync.
        /// </summary>
        private void OnGetCompaniesOperationCompleted(object arg) {
            if ((this.GetCompaniesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Raises GetCompaniesCompleted with GetCompaniesCompletedEventArgs built from the
                // raw results.
                this.GetCompaniesCompleted(this, new GetCompaniesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://Belvelio.com/RegisterPendingUser", RequestNamespace="http://Belvelio.com/", ResponseNamespace="http://Belvelio.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public CxWSBasicRepsonse RegisterPendingUser(WebClientPendingUser pendingUser, string pendingUsersTableUrl) {
            // The WebClientPendingUser object is serialized by the XML serializer into child
            // elements of the wrapped request, followed by the pendingUsersTableUrl string. The
            // order must match the parameter list.
            object[] results = this.Invoke("RegisterPendingUser", new object[] {
                        pendingUser,
                        pendingUsersTableUrl});
            // Element 0 is the CxWSBasicRepsonse for the registration.
            return ((CxWSBasicRepsonse)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginRegisterPendingUser(WebClientPendingUser pendingUser, string pendingUsersTableUrl, System.AsyncCallback callback, object asyncState) {
            // Begin half of the registration. Keep the IAsyncResult for EndRegisterPendingUser.
            return this.BeginInvoke("RegisterPendingUser", new object[] {
                        pendingUser,
                        pendingUsersTableUrl}, callback, asyncState);
        }
        
        /// <remarks/>
        public CxWSBasicRepsonse EndRegisterPendingUser(System.IAsyncResult asyncResult) {
            // Completes the Begin call and rethrows any failure.
            object[] results = this.EndInvoke(asyncResult);
            return ((CxWSBasicRepsonse)(results[0]));
        }
        
        /// <remarks/>
        public void RegisterPendingUserAsync(WebClientPendingUser pendingUser, string pendingUsersTableUrl) {
            // Null userState overload.
            this.RegisterPendingUserAsync(pendingUser, pendingUsersTableUrl, null);
        }
        
        /// <remarks/>
        public void RegisterPendingUserAsync(WebClientPendingUser pendingUser, string pendingUsersTableUrl, object userState) {
            // Lazily creates the completion delegate for this operation.
            if ((this.RegisterPendingUserOperationCompleted == null)) {
                this.RegisterPendingUserOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRegisterPendingUserOperationCompleted);
            }
            // The pending user object and table URL go out in the same order as in the blocking
            // call.
            this.InvokeAsync("RegisterPendingUser", new object[] {
                        pendingUser,
                        pendingUsersTableUrl}, this.RegisterPendingUserOperationCompleted, userState);
        }
        
        /// <summary>
        /// Completion bridge for RegisterPendingUserAsync. Its outcome is lost if no handler is
        /// attached.
        /// </summary>
        private void OnRegisterPendingUserOperationCompleted(object arg) {
            if ((this.RegisterPendingUserCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.RegisterPendingUserCompleted(this, new RegisterPendingUserCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://Belvelio.com/GetPendingUsersList", RequestNamespace="http://Belvelio.com/", ResponseNamespace="http://Belvelio.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public CxWSResponsePendingUsersList GetPendingUsersList(string sessionID) {
            // Sends only the session identifier. The return type differs from the basic response
            // used by the update calls.
            object[] results = this.Invoke("GetPendingUsersList", new object[] {
                        sessionID});
            // Element 0 cast to CxWSResponsePendingUsersList.
            return ((CxWSResponsePendingUsersList)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetPendingUsersList(string sessionID, System.AsyncCallback callback, object asyncState) {
            // Begin half of the pending users query.
            return this.BeginInvoke("GetPendingUsersList", new object[] {
                        sessionID}, callback, asyncState);
        }
        
        /// <remarks/>
        public CxWSResponsePendingUsersList EndGetPendingUsersList(System.IAsyncResult asyncResult) {
            // Completes the query started by BeginGetPendingUsersList and rethrows errors.
            object[] results = this.EndInvoke(asyncResult);
            return ((CxWSResponsePendingUsersList)(results[0]));
        }
        
        /// <remarks/>
        public void GetPendingUsersListAsync(string sessionID) {
            // Null userState overload.
            this.GetPendingUsersListAsync(sessionID, null);
        }
        
        /// <remarks/>
        public void GetPendingUsersListAsync(string sessionID, object userState) {
            // Cache the completion delegate on first asynchronous use.
            if ((this.GetPendingUsersListOperationCompleted == null)) {
                this.GetPendingUsersListOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetPendingUsersListOperationCompleted);
            }
            // Event-driven form of the same single-parameter request.
            this.InvokeAsync("GetPendingUsersList", new object[] {
                        sessionID}, this.GetPendingUsersListOperationCompleted, userState);
        }
        
        /// <summary>
        /// Completion bridge for GetPendingUsersListAsync. Results reach callers only through
        /// GetPendingUsersListCompleted.
        /// </summary>
        private void OnGetPendingUsersListOperationCompleted(object arg) {
            if ((this.GetPendingUsersListCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetPendingUsersListCompleted(this, new GetPendingUsersListCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://Belvelio.com/DeletePendingUsers", RequestNamespace="http://Belvelio.com/", ResponseNamespace="http://Belvelio.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public CxWSBasicRepsonse DeletePendingUsers(string sessionID, int[] userIdList) {
            // The int array is serialized as one child element per entry under userIdList. For
            // example, {3, 7} sends two entries, and an empty array sends the list element with no
            // entries.
            object[] results = this.Invoke("DeletePendingUsers", new object[] {
                        sessionID,
                        userIdList});
            // Element 0 is the CxWSBasicRepsonse for the deletion.
            return ((CxWSBasicRepsonse)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginDeletePendingUsers(string sessionID, int[] userIdList, System.AsyncCallback callback, object asyncState) {
            // Begin half of the batch deletion, with the same session identifier and id array.
            return this.BeginInvoke("DeletePendingUsers", new object[] {
                        sessionID,
                        userIdList}, callback, asyncState);
        }
        
        /// <remarks/>
        public CxWSBasicRepsonse EndDeletePendingUsers(System.IAsyncResult asyncResult) {
            // Completes the batch deletion and rethrows any failure.
            object[] results = this.EndInvoke(asyncResult);
            return ((CxWSBasicRepsonse)(results[0]));
        }
        
        /// <remarks/>
        public void DeletePendingUsersAsync(string sessionID, int[] userIdList) {
            // Null userState overload.
            this.DeletePendingUsersAsync(sessionID, userIdList, null);
        }
        
        /// <remarks/>
        public void DeletePendingUsersAsync(string sessionID, int[] userIdList, object userState) {
            // Cache the completion delegate on first asynchronous use.
            if ((this.DeletePendingUsersOperationCompleted == null)) {
                this.DeletePendingUsersOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDeletePendingUsersOperationCompleted);
            }
            // Queues the deletion. The session identifier must stay first and the id array second.
            this.InvokeAsync("DeletePendingUsers", new object[] {
                        sessionID,
                        userIdList}, this.DeletePendingUsersOperationCompleted, userState);
        }
        
        /// <summary>
        /// Completion bridge for DeletePendingUsersAsync.
        /// </summary>
        private void OnDeletePendingUsersOperationCompleted(object arg) {
            if ((this.DeletePendingUsersCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.DeletePendingUsersCompleted(this, new DeletePendingUsersCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://Belvelio.com/ApprovePendingUsers", RequestNamespace="http://Belvelio.com/", ResponseNamespace="http://Belvelio.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public CxWSBasicRepsonse ApprovePendingUsers(string sessionID, WebClientApprovedUser[] userList) {
            // Each WebClientApprovedUser in the array becomes its own serialized element under
            // userList, after the session identifier.
            object[] results = this.Invoke("ApprovePendingUsers", new object[] {
                        sessionID,
                        userList});
            // Element 0 is the CxWSBasicRepsonse for the approval batch.
            return ((CxWSBasicRepsonse)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginApprovePendingUsers(string sessionID, WebClientApprovedUser[] userList, System.AsyncCallback callback, object asyncState) {
            // Begin half of the approval.
            return this.BeginInvoke("ApprovePendingUsers", new object[] {
                        sessionID,
                        userList}, callback, asyncState);
        }
        
        /// <remarks/>
        public CxWSBasicRepsonse EndApprovePendingUsers(System.IAsyncResult asyncResult) {
            // Completes the approval and surfaces any error from it.
            object[] results = this.EndInvoke(asyncResult);
            return ((CxWSBasicRepsonse)(results[0]));
        }
        
        /// <remarks/>
        public void ApprovePendingUsersAsync(string sessionID, WebClientApprovedUser[] userList) {
            // Null userState overload.
            this.ApprovePendingUsersAsync(sessionID, userList, null);
        }
        
        /// <remarks/>
        public void ApprovePendingUsersAsync(string sessionID, WebClientApprovedUser[] userList, object userState) {
            // Cache the completion delegate on first asynchronous use.
            if ((this.ApprovePendingUsersOperationCompleted == null)) {
                this.ApprovePendingUsersOperationCompleted = new System.Threading.SendOrPostCallback(this.OnApprovePendingUsersOperationCompleted);
            }
            // Event-driven approval with the same two-entry argument array.
            this.InvokeAsync("ApprovePendingUsers", new object[] {
                        sessionID,
                        userList}, this.ApprovePendingUsersOperationCompleted, userState);
        }
        
        /// <summary>
        /// Completion bridge for ApprovePendingUsersAsync. Without a subscriber the result is
        /// discarded.
        /// </summary>
        private void OnApprovePendingUsersOperationCompleted(object arg) {
            if ((this.ApprovePendingUsersCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ApprovePendingUsersCompleted(this, new ApprovePendingUsersCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://Belvelio.com/GetUserProfileData", RequestNamespace="http://Belvelio.com/", ResponseNamespace="http://Belvelio.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public CxWSResponseProfileData GetUserProfileData(string sessionID) {
            // Reads the profile for the given session identifier. Only that one value is sent.
            object[] results = this.Invoke("GetUserProfileData", new object[] {
                        sessionID});
            // Element 0 cast to CxWSResponseProfileData.
            return ((CxWSResponseProfileData)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetUserProfileData(string sessionID, System.AsyncCallback callback, object asyncState) {
            // Begin half of the profile read.
            return this.BeginInvoke("GetUserProfileData", new object[] {
                        sessionID}, callback, asyncState);
        }
        
        /// <remarks/>
        public CxWSResponseProfileData EndGetUserProfileData(System.IAsyncResult asyncResult) {
            // Finishes the profile read and rethrows any error.
            object[] results = this.EndInvoke(asyncResult);
            return ((CxWSResponseProfileData)(results[0]));
        }
        
        /// <remarks/>
        public void GetUserProfileDataAsync(string sessionID) {
            // Null userState overload.
            this.GetUserProfileDataAsync(sessionID, null);
        }
        
        /// <remarks/>
        public void GetUserProfileDataAsync(string sessionID, object userState) {
            // Cache the completion delegate on first asynchronous use.
            if ((this.GetUserProfileDataOperationCompleted == null)) {
                this.GetUserProfileDataOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetUserProfileDataOperationCompleted);
            }
            // Event-driven profile read.
            this.InvokeAsync("GetUserProfileData", new object[] {
                        sessionID}, this.GetUserProfileDataOperationCompleted, userState);
        }
        
        /// <summary>
        /// Completion bridge that raises GetUserProfileDataCompleted.
        /// </summary>
        private void OnGetUserProfileDataOperationCompleted(object arg) {
            if ((this.GetUserProfileDataCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetUserProfileDataCompleted(this, new GetUserProfileDataCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://Belvelio.com/UpdateUserProfileData", RequestNamespace="http://Belvelio.com/", ResponseNamespace="http://Belvelio.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public CxWSBasicRepsonse UpdateUserProfileData(string sessionID, ProfileData userProfileData) {
            // The ProfileData object is serialized into child elements after the session
            // identifier, so the server receives the full object as sent.
            object[] results = this.Invoke("UpdateUserProfileData", new object[] {
                        sessionID,
                        userProfileData});
            // Element 0 is the CxWSBasicRepsonse for the update.
            return ((CxWSBasicRepsonse)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginUpdateUserProfileData(string sessionID, ProfileData userProfileData, System.AsyncCallback callback, object asyncState) {
            // Begin half of the profile update.
            return this.BeginInvoke("UpdateUserProfileData", new object[] {
                        sessionID,
                        userProfileData}, callback, asyncState);
        }
        
        /// <remarks/>
        public CxWSBasicRepsonse EndUpdateUserProfileData(System.IAsyncResult asyncResult) {
            // Completes the update and rethrows any failure.
            object[] results = this.EndInvoke(asyncResult);
            return ((CxWSBasicRepsonse)(results[0]));
        }
        
        /// <remarks/>
        public void UpdateUserProfileDataAsync(string sessionID, ProfileData userProfileData) {
            // Null userState overload.
            this.UpdateUserProfileDataAsync(sessionID, userProfileData, null);
        }
        
        /// <remarks/>
        public void UpdateUserProfileDataAsync(string sessionID, ProfileData userProfileData, object userState) {
            // Cache the completion delegate on first asynchronous use.
            if ((this.UpdateUserProfileDataOperationCompleted == null)) {
                this.UpdateUserProfileDataOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateUserProfileDataOperationCompleted);
            }
            // Event-driven update with session identifier and profile data in declaration order.
            this.InvokeAsync("UpdateUserProfileData", new object[] {
                        sessionID,
                        userProfileData}, this.UpdateUserProfileDataOperationCompleted, userState);
        }
        
        /// <summary>
        /// Completion bridge for UpdateUserProfileDataAsync.
        /// </summary>
        private void OnUpdateUserProfileDataOperationCompleted(object arg) {
            if ((this.UpdateUserProfileDataCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UpdateUserProfileDataCompleted(this, new UpdateUserProfileDataCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://Belvelio.com/GetAllUsers", RequestNamespace="http://Belvelio.com/", ResponseNamespace="http://Belvelio.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public CxWSResponseUserData GetAllUsers(string sessionID) {
            // Only the session identifier is sent. GetAllUsersInGroup returns the same response
            // type with a narrower query.
            object[] results = this.Invoke("GetAllUsers", new object[] {
                        sessionID});
            // Element 0 cast to CxWSResponseUserData.
            return ((CxWSResponseUserData)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetAllUsers(string sessionID, System.AsyncCallback callback, object asyncState) {
            // Begin half of the user listing.
            return this.BeginInvoke("GetAllUsers", new object[] {
                        sessionID}, callback, asyncState);
        }
        
        /// <remarks/>
        public CxWSResponseUserData EndGetAllUsers(System.IAsyncResult asyncResult) {
            // Completes the listing and rethrows any error.
            object[] results = this.EndInvoke(asyncResult);
            return ((CxWSResponseUserData)(results[0]));
        }
        
        /// <remarks/>
        public void GetAllUsersAsync(string sessionID) {
            // Null userState overload.
            this.GetAllUsersAsync(sessionID, null);
        }
        
        /// <remarks/>
        public void GetAllUsersAsync(string sessionID, object userState) {
            // Cache the completion delegate on first asynchronous use.
            if ((this.GetAllUsersOperationCompleted == null)) {
                this.GetAllUsersOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetAllUsersOperationCompleted);
            }
            // Event-driven form of the user listing.
            this.InvokeAsync("GetAllUsers", new object[] {
                        sessionID}, this.GetAllUsersOperationCompleted, userState);
        }
        
        /// <summary>
        /// Completion bridge that raises GetAllUsersCompleted.
        /// </summary>
        private void OnGetAllUsersOperationCompleted(object arg) {
            if ((this.GetAllUsersCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetAllUsersCompleted(this, new GetAllUsersCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://Belvelio.com/GetAllUsersInGroup", RequestNamespace="http://Belvelio.com/", ResponseNamespace="http://Belvelio.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public CxWSResponseUserData GetAllUsersInGroup(string sessionID, string groupID, bool isRecursive) {
            // Three values in declaration order. groupID is sent as a string, and the boxed
            // isRecursive is written as the XML boolean text true or false.
            object[] results = this.Invoke("GetAllUsersInGroup", new object[] {
                        sessionID,
                        groupID,
                        isRecursive});
            // Element 0 cast to CxWSResponseUserData, the same type GetAllUsers returns.
            return ((CxWSResponseUserData)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetAllUsersInGroup(string sessionID, string groupID, bool isRecursive, System.AsyncCallback callback, object asyncState) {
            // Begin half of the group listing, with the same three-value array.
            return this.BeginInvoke("GetAllUsersInGroup", new object[] {
                        sessionID,
                        groupID,
                        isRecursive}, callback, asyncState);
        }
        
        /// <remarks/>
        public CxWSResponseUserData EndGetAllUsersInGroup(System.IAsyncResult asyncResult) {
            // Completes the group listing and rethrows any error.
            object[] results = this.EndInvoke(asyncResult);
            return ((CxWSResponseUserData)(results[0]));
        }
        
        /// <remarks/>
        public void GetAllUsersInGroupAsync(string sessionID, string groupID, bool isRecursive) {
            // Null userState overload that keeps the isRecursive flag.
            this.GetAllUsersInGroupAsync(sessionID, groupID, isRecursive, null);
        }
        
        /// <remarks/>
        public void GetAllUsersInGroupAsync(string sessionID, string groupID, bool isRecursive, object userState) {
            // Cache the completion delegate on first asynchronous use.
            if ((this.GetAllUsersInGroupOperationCompleted == null)) {
                this.GetAllUsersInGroupOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetAllUsersInGroupOperationCompleted);
            }
            // Event-driven group listing. The array order must stay sessionID, groupID,
            // isRecursive.
            this.InvokeAsync("GetAllUsersInGroup", new object[] {
                        sessionID,
                        groupID,
                        isRecursive}, this.GetAllUsersInGroupOperationCompleted, userState);
        }
        
        /// <summary>
        /// Completion bridge for GetAllUsersInGroupAsync. It is ignored if no handler is attached.
        /// </summary>
        private void OnGetAllUsersInGroupOperationCompleted(object arg) {
            if ((this.GetAllUsersInGroupCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetAllUsersInGroupCompleted(this, new GetAllUsersInGroupCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://Belvelio.com/DeleteUser", RequestNamespace="http://Belvelio.com/", ResponseNamespace="http://Belvelio.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public CxWSBasicRepsonse DeleteUser(string sessionID, int userID) {
            // userID is boxed into the array and written as XML integer text, so 42 is sent as
            // "42", after the session identifier.
            object[] results = this.Invoke("DeleteUser", new object[] {
                        sessionID,
                        userID});
            // Element 0 is the CxWSBasicRepsonse for the single-user deletion.
            return ((CxWSBasicRepsonse)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginDeleteUser(string sessionID, int userID, System.AsyncCallback callback, object asyncState) {
            // Begin half of the deletion. The IAsyncResult belongs to EndDeleteUser.
            return this.BeginInvoke("DeleteUser", new object[] {
                        sessionID,
                        userID}, callback, asyncState);
        }
        
        /// <remarks/>
        public CxWSBasicRepsonse EndDeleteUser(System.IAsyncResult asyncResult) {
            // Completes the deletion and rethrows any transport error or fault.
            object[] results = this.EndInvoke(asyncResult);
            return ((CxWSBasicRepsonse)(results[0]));
        }
        
        /// <remarks/>
        public void DeleteUserAsync(string sessionID, int userID) {
            // Null userState overload.
            this.DeleteUserAsync(sessionID, userID, null);
        }
        
        /// <remarks/>
        public void DeleteUserAsync(string sessionID, int userID, object userState) {
            // The first asynchronous deletion binds the cached delegate to
            // OnDeleteUserOperationCompleted.
            if ((this.DeleteUserOperationCompleted == null)) {
                this.DeleteUserOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDeleteUserOperationCompleted);
            }
            // Queues the deletion request. The cached delegate is posted back on the captured
            // synchronization context when it finishes.
            this.InvokeAsync("DeleteUser", new object[] {
                        sessionID,
                        userID}, this.DeleteUserOperationCompleted, userState);
        }
    }
}
