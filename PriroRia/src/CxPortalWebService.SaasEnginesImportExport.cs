#pragma warning disable 1591

namespace PriroRia {
    using System;
    using System.Web.Services;
    using System.Diagnostics;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    using System.ComponentModel;
    
    
    /// <remarks/>
    public partial class CxPortalWebService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <remarks/>
        public System.IAsyncResult BeginGetQueryShortDescription(string sessionId, long queryId, System.AsyncCallback callback, object asyncState) {
            // BeginInvoke starts the request and returns at once. The array follows the same name
            // and order rule as the synchronous call, because the operation description comes from
            // that method.
            return this.BeginInvoke("GetQueryShortDescription", new object[] {
                        sessionId,
                        queryId}, callback, asyncState);
        }
        
        /// <remarks/>
        public CxWSResponseShortQueryDescription EndGetQueryShortDescription(System.IAsyncResult asyncResult) {
            // EndInvoke blocks until the reply arrives, and it accepts only the IAsyncResult from
            // the matching BeginInvoke. If the server answered with a SOAP fault or the transport
            // failed, the exception is thrown here rather than in the Begin call.
            object[] results = this.EndInvoke(asyncResult);
            // The result is cast the same way as in the synchronous call, so a changed contract
            // shows up here as an InvalidCastException.
            return ((CxWSResponseShortQueryDescription)(results[0]));
        }
        
        /// <remarks/>
        public void GetQueryShortDescriptionAsync(string sessionId, long queryId) {
            // A null userState means the call has no token that a later CancelAsync could target.
            this.GetQueryShortDescriptionAsync(sessionId, queryId, null);
        }
        
        /// <remarks/>
        public void GetQueryShortDescriptionAsync(string sessionId, long queryId, object userState) {
            // The completion delegate is built on the first event-based call and then reused by
            // every later call. Each operation keeps its own field, so handlers for different
            // operations never mix.
            if ((this.GetQueryShortDescriptionOperationCompleted == null)) {
                // The bound method turns the raw completion object into the typed event. Without
                // it, InvokeAsync would have nowhere to report the outcome.
                this.GetQueryShortDescriptionOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetQueryShortDescriptionOperationCompleted);
            }
            // InvokeAsync captures the current synchronization context. The completion callback is
            // posted back to it, so on a UI thread the event is raised on that thread.
            this.InvokeAsync("GetQueryShortDescription", new object[] {
                        sessionId,
                        queryId}, this.GetQueryShortDescriptionOperationCompleted, userState);
        }
        
        /// <summary>
        /// This runs on the captured context once the request finishes, whether it succeeded,
        /// failed or was cancelled.
        /// </summary>
        private void OnGetQueryShortDescriptionOperationCompleted(object arg) {
            // With no subscriber the outcome is dropped, and so is any error, because nothing here
            // rethrows it.
            if ((this.GetQueryShortDescriptionCompleted != null)) {
                // InvokeAsync always passes an InvokeCompletedEventArgs, so this cast holds for
                // every callback this client posts.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Results, Error, Cancelled and UserState are copied unchanged into the typed
                // arguments. A subscriber must check Error and Cancelled before using the result.
                this.GetQueryShortDescriptionCompleted(this, new GetQueryShortDescriptionCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://Belvelio.com/RegisterSaasPendingUser", RequestNamespace="http://Belvelio.com/", ResponseNamespace="http://Belvelio.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public CxWSBasicRepsonse RegisterSaasPendingUser(SaasPendingUser pendingUser, string activationPageUrl) {
            // Invoke finds this operation by the name string and reads the SOAP attributes from
            // the synchronous method of that name. The string must stay equal to the method name,
            // and the array must list the arguments in that method's parameter order. A mismatch
            // is only found at run time.
            object[] results = this.Invoke("RegisterSaasPendingUser", new object[] {
                        pendingUser,
                        activationPageUrl});
            // Invoke returns the SOAP return value at index 0; any out or ref values would follow
            // it. A response of another type makes this cast throw InvalidCastException instead of
            // yielding null.
            return ((CxWSBasicRepsonse)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginRegisterSaasPendingUser(SaasPendingUser pendingUser, string activationPageUrl, System.AsyncCallback callback, object asyncState) {
            // The pending user and the activation page URL go in that order, matching the
            // synchronous RegisterSaasPendingUser signature.
            return this.BeginInvoke("RegisterSaasPendingUser", new object[] {
                        pendingUser,
                        activationPageUrl}, callback, asyncState);
        }
        
        /// <remarks/>
        public CxWSBasicRepsonse EndRegisterSaasPendingUser(System.IAsyncResult asyncResult) {
            // The reply is only the basic response type, so success or failure has to be read from
            // its fields. A fault still throws here.
            object[] results = this.EndInvoke(asyncResult);
            return ((CxWSBasicRepsonse)(results[0]));
        }
        
        /// <remarks/>
        public void RegisterSaasPendingUserAsync(SaasPendingUser pendingUser, string activationPageUrl) {
            this.RegisterSaasPendingUserAsync(pendingUser, activationPageUrl, null);
        }
        
        /// <remarks/>
        public void RegisterSaasPendingUserAsync(SaasPendingUser pendingUser, string activationPageUrl, object userState) {
            // The delegate is built once, the same way as for the other operations.
            if ((this.RegisterSaasPendingUserOperationCompleted == null)) {
                this.RegisterSaasPendingUserOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRegisterSaasPendingUserOperationCompleted);
            }
            // The userState passed here comes back unchanged in the event arguments. It is also
            // the key CancelAsync uses to stop this call.
            this.InvokeAsync("RegisterSaasPendingUser", new object[] {
                        pendingUser,
                        activationPageUrl}, this.RegisterSaasPendingUserOperationCompleted, userState);
        }
        
        /// <summary>
        /// This relays the completion for the pending user registration, under the same rules as
        /// the other completion handlers.
        /// </summary>
        private void OnRegisterSaasPendingUserOperationCompleted(object arg) {
            if ((this.RegisterSaasPendingUserCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.RegisterSaasPendingUserCompleted(this, new RegisterSaasPendingUserCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://Belvelio.com/ActivateSaasUser", RequestNamespace="http://Belvelio.com/", ResponseNamespace="http://Belvelio.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public CxWSResponseSaasLoginData ActivateSaasUser(string userToken) {
            // A single token is the only argument; it is serialized as a plain string element.
            object[] results = this.Invoke("ActivateSaasUser", new object[] {
                        userToken});
            return ((CxWSResponseSaasLoginData)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginActivateSaasUser(string userToken, System.AsyncCallback callback, object asyncState) {
            // The argument array has one element, in line with ActivateSaasUser.
            return this.BeginInvoke("ActivateSaasUser", new object[] {
                        userToken}, callback, asyncState);
        }
        
        /// <remarks/>
        public CxWSResponseSaasLoginData EndActivateSaasUser(System.IAsyncResult asyncResult) {
            // This returns the same login data type as SaasLogin, so both calls can feed the same
            // code path.
            object[] results = this.EndInvoke(asyncResult);
            return ((CxWSResponseSaasLoginData)(results[0]));
        }
        
        /// <remarks/>
        public void ActivateSaasUserAsync(string userToken) {
            // This forwards with a null user state, so CancelAsync cannot single out this call.
            this.ActivateSaasUserAsync(userToken, null);
        }
        
        /// <remarks/>
        public void ActivateSaasUserAsync(string userToken, object userState) {
            // The delegate is built on first use and kept for later activation calls.
            if ((this.ActivateSaasUserOperationCompleted == null)) {
                this.ActivateSaasUserOperationCompleted = new System.Threading.SendOrPostCallback(this.OnActivateSaasUserOperationCompleted);
            }
            this.InvokeAsync("ActivateSaasUser", new object[] {
                        userToken}, this.ActivateSaasUserOperationCompleted, userState);
        }
        
        private void OnActivateSaasUserOperationCompleted(object arg) {
            if ((this.ActivateSaasUserCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ActivateSaasUserCompleted(this, new ActivateSaasUserCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://Belvelio.com/GetSaasPackages", RequestNamespace="http://Belvelio.com/", ResponseNamespace="http://Belvelio.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public CxWSResponseSaasPackage GetSaasPackages() {
            // The operation takes no parameters, so an empty array is passed. Passing null in its
            // place would not match the parameterless method.
            object[] results = this.Invoke("GetSaasPackages", new object[0]);
            return ((CxWSResponseSaasPackage)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetSaasPackages(System.AsyncCallback callback, object asyncState) {
            // The empty array must still match the parameterless GetSaasPackages signature.
            return this.BeginInvoke("GetSaasPackages", new object[0], callback, asyncState);
        }
        
        /// <remarks/>
        public CxWSResponseSaasPackage EndGetSaasPackages(System.IAsyncResult asyncResult) {
            // This blocks until the package list arrives and rethrows any fault from the call.
            object[] results = this.EndInvoke(asyncResult);
            return ((CxWSResponseSaasPackage)(results[0]));
        }
        
        /// <remarks/>
        public void GetSaasPackagesAsync() {
            // This forwards with a null user state, so the result cannot be told apart from other
            // package requests except by the order of completion.
            this.GetSaasPackagesAsync(null);
        }
        
        /// <remarks/>
        public void GetSaasPackagesAsync(object userState) {
            if ((this.GetSaasPackagesOperationCompleted == null)) {
                this.GetSaasPackagesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetSaasPackagesOperationCompleted);
            }
            // The empty argument array follows the same rule as the synchronous call.
            this.InvokeAsync("GetSaasPackages", new object[0], this.GetSaasPackagesOperationCompleted, userState);
        }
        
        /// <summary>
        /// This relays the package list completion on the captured synchronization context.
        /// </summary>
        private void OnGetSaasPackagesOperationCompleted(object arg) {
            if ((this.GetSaasPackagesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetSaasPackagesCompleted(this, new GetSaasPackagesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://Belvelio.com/GetTeamSaaSPackage", RequestNamespace="http://Belvelio.com/", ResponseNamespace="http://Belvelio.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public CxWSResponseSaasPackage GetTeamSaaSPackage(string teamId) {
            // The team id travels as a string, so no numeric range check happens on this side.
            object[] results = this.Invoke("GetTeamSaaSPackage", new object[] {
                        teamId});
            return ((CxWSResponseSaasPackage)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetTeamSaaSPackage(string teamId, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetTeamSaaSPackage", new object[] {
                        teamId}, callback, asyncState);
        }
        
        /// <remarks/>
        public CxWSResponseSaasPackage EndGetTeamSaaSPackage(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((CxWSResponseSaasPackage)(results[0]));
        }
        
        /// <remarks/>
        public void GetTeamSaaSPackageAsync(string teamId) {
            this.GetTeamSaaSPackageAsync(teamId, null);
        }
        
        /// <remarks/>
        public void GetTeamSaaSPackageAsync(string teamId, object userState) {
            // The delegate is shared by every GetTeamSaaSPackage call, while the event arguments
            // carry each call's own userState.
            if ((this.GetTeamSaaSPackageOperationCompleted == null)) {
                this.GetTeamSaaSPackageOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetTeamSaaSPackageOperationCompleted);
            }
            this.InvokeAsync("GetTeamSaaSPackage", new object[] {
                        teamId}, this.GetTeamSaaSPackageOperationCompleted, userState);
        }
        
        private void OnGetTeamSaaSPackageOperationCompleted(object arg) {
            if ((this.GetTeamSaaSPackageCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetTeamSaaSPackageCompleted(this, new GetTeamSaaSPackageCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://Belvelio.com/SaasLogin", RequestNamespace="http://Belvelio.com/", ResponseNamespace="http://Belvelio.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public CxWSResponseSaasLoginData SaasLogin(Credentials applicationCredentials, int lcid) {
            // The credentials object and the lcid go in that order, matching the SaasLogin
            // parameter list. The lcid is sent as a plain int with no validation here.
            object[] results = this.Invoke("SaasLogin", new object[] {
                        applicationCredentials,
                        lcid});
            // A rejected login normally arrives as a response object rather than an exception, but
            // a SOAP fault still throws from Invoke.
            return ((CxWSResponseSaasLoginData)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginSaasLogin(Credentials applicationCredentials, int lcid, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("SaasLogin", new object[] {
                        applicationCredentials,
                        lcid}, callback, asyncState);
        }
        
        /// <remarks/>
        public CxWSResponseSaasLoginData EndSaasLogin(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((CxWSResponseSaasLoginData)(results[0]));
        }
        
        /// <remarks/>
        public void SaasLoginAsync(Credentials applicationCredentials, int lcid) {
            this.SaasLoginAsync(applicationCredentials, lcid, null);
        }
        
        /// <remarks/>
        public void SaasLoginAsync(Credentials applicationCredentials, int lcid, object userState) {
            if ((this.SaasLoginOperationCompleted == null)) {
                this.SaasLoginOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSaasLoginOperationCompleted);
            }
            // The credentials are passed as an object reference into the argument array. Changing
            // them after this call may affect what gets sent.
            this.InvokeAsync("SaasLogin", new object[] {
                        applicationCredentials,
                        lcid}, this.SaasLoginOperationCompleted, userState);
        }
        
        /// <summary>
        /// This relays the login completion. Error is set when the request itself failed.
        /// </summary>
        private void OnSaasLoginOperationCompleted(object arg) {
            if ((this.SaasLoginCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SaasLoginCompleted(this, new SaasLoginCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://Belvelio.com/GetEngineServers", RequestNamespace="http://Belvelio.com/", ResponseNamespace="http://Belvelio.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public CxWSResponseEngineServers GetEngineServers(string sessionID) {
            // The session id is the only argument. An expired session is reported by the server,
            // not checked here.
            object[] results = this.Invoke("GetEngineServers", new object[] {
                        sessionID});
            return ((CxWSResponseEngineServers)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetEngineServers(string sessionID, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetEngineServers", new object[] {
                        sessionID}, callback, asyncState);
        }
        
        /// <remarks/>
        public CxWSResponseEngineServers EndGetEngineServers(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((CxWSResponseEngineServers)(results[0]));
        }
        
        /// <remarks/>
        public void GetEngineServersAsync(string sessionID) {
            this.GetEngineServersAsync(sessionID, null);
        }
        
        /// <remarks/>
        public void GetEngineServersAsync(string sessionID, object userState) {
            if ((this.GetEngineServersOperationCompleted == null)) {
                this.GetEngineServersOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetEngineServersOperationCompleted);
            }
            this.InvokeAsync("GetEngineServers", new object[] {
                        sessionID}, this.GetEngineServersOperationCompleted, userState);
        }
        
        private void OnGetEngineServersOperationCompleted(object arg) {
            if ((this.GetEngineServersCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetEngineServersCompleted(this, new GetEngineServersCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://Belvelio.com/UpdateEngineServer", RequestNamespace="http://Belvelio.com/", ResponseNamespace="http://Belvelio.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public CxWSBasicRepsonse UpdateEngineServer(string sessionID, CxEngineServer engine) {
            // The session id comes first and the engine second, mirroring the UpdateEngineServer
            // parameter list.
            object[] results = this.Invoke("UpdateEngineServer", new object[] {
                        sessionID,
                        engine});
            return ((CxWSBasicRepsonse)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginUpdateEngineServer(string sessionID, CxEngineServer engine, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("UpdateEngineServer", new object[] {
                        sessionID,
                        engine}, callback, asyncState);
        }
        
        /// <remarks/>
        public CxWSBasicRepsonse EndUpdateEngineServer(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((CxWSBasicRepsonse)(results[0]));
        }
        
        /// <remarks/>
        public void UpdateEngineServerAsync(string sessionID, CxEngineServer engine) {
            this.UpdateEngineServerAsync(sessionID, engine, null);
        }
        
        /// <remarks/>
        public void UpdateEngineServerAsync(string sessionID, CxEngineServer engine, object userState) {
            if ((this.UpdateEngineServerOperationCompleted == null)) {
                this.UpdateEngineServerOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateEngineServerOperationCompleted);
            }
            this.InvokeAsync("UpdateEngineServer", new object[] {
                        sessionID,
                        engine}, this.UpdateEngineServerOperationCompleted, userState);
        }
        
        private void OnUpdateEngineServerOperationCompleted(object arg) {
            if ((this.UpdateEngineServerCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UpdateEngineServerCompleted(this, new UpdateEngineServerCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://Belvelio.com/CreateEngineServer", RequestNamespace="http://Belvelio.com/", ResponseNamespace="http://Belvelio.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public CxWSResponseEngineServerId CreateEngineServer(string sessionID, CxEngineServer engine) {
            // The same argument order as UpdateEngineServer is used, but the reply carries the id
            // of the new server.
            object[] results = this.Invoke("CreateEngineServer", new object[] {
                        sessionID,
                        engine});
            // The id response type differs from the basic response used by update and delete. Keep
            // this cast in step with the method's return type.
            return ((CxWSResponseEngineServerId)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginCreateEngineServer(string sessionID, CxEngineServer engine, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("CreateEngineServer", new object[] {
                        sessionID,
                        engine}, callback, asyncState);
        }
        
        /// <remarks/>
        public CxWSResponseEngineServerId EndCreateEngineServer(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((CxWSResponseEngineServerId)(results[0]));
        }
        
        /// <remarks/>
        public void CreateEngineServerAsync(string sessionID, CxEngineServer engine) {
            this.CreateEngineServerAsync(sessionID, engine, null);
        }
        
        /// <remarks/>
        public void CreateEngineServerAsync(string sessionID, CxEngineServer engine, object userState) {
            if ((this.CreateEngineServerOperationCompleted == null)) {
                this.CreateEngineServerOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCreateEngineServerOperationCompleted);
            }
            this.InvokeAsync("CreateEngineServer", new object[] {
                        sessionID,
                        engine}, this.CreateEngineServerOperationCompleted, userState);
        }
        
        private void OnCreateEngineServerOperationCompleted(object arg) {
            if ((this.CreateEngineServerCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.CreateEngineServerCompleted(this, new CreateEngineServerCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://Belvelio.com/DeleteEngineServer", RequestNamespace="http://Belvelio.com/", ResponseNamespace="http://Belvelio.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public CxWSBasicRepsonse DeleteEngineServer(string sessionID, long id) {
            // The engine id is sent as a long, so no range check is made on the client.
            object[] results = this.Invoke("DeleteEngineServer", new object[] {
                        sessionID,
                        id});
            return ((CxWSBasicRepsonse)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginDeleteEngineServer(string sessionID, long id, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("DeleteEngineServer", new object[] {
                        sessionID,
                        id}, callback, asyncState);
        }
        
        /// <remarks/>
        public CxWSBasicRepsonse EndDeleteEngineServer(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((CxWSBasicRepsonse)(results[0]));
        }
        
        /// <remarks/>
        public void DeleteEngineServerAsync(string sessionID, long id) {
            this.DeleteEngineServerAsync(sessionID, id, null);
        }
        
        /// <remarks/>
        public void DeleteEngineServerAsync(string sessionID, long id, object userState) {
            if ((this.DeleteEngineServerOperationCompleted == null)) {
                this.DeleteEngineServerOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDeleteEngineServerOperationCompleted);
            }
            this.InvokeAsync("DeleteEngineServer", new object[] {
                        sessionID,
                        id}, this.DeleteEngineServerOperationCompleted, userState);
        }
        
        private void OnDeleteEngineServerOperationCompleted(object arg) {
            if ((this.DeleteEngineServerCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.DeleteEngineServerCompleted(this, new DeleteEngineServerCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://Belvelio.com/Scan", RequestNamespace="http://Belvelio.com/", ResponseNamespace="http://Belvelio.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public CxWSResponseRunID Scan(string sessionId, CliScanArgs args) {
            // The scan arguments object is serialized whole into the request. Its members must be
            // XML-serializable, or the call fails before anything is sent.
            object[] results = this.Invoke("Scan", new object[] {
                        sessionId,
                        args});
            return ((CxWSResponseRunID)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginScan(string sessionId, CliScanArgs args, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("Scan", new object[] {
                        sessionId,
                        args}, callback, asyncState);
        }
        
        /// <remarks/>
        public CxWSResponseRunID EndScan(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((CxWSResponseRunID)(results[0]));
        }
        
        /// <remarks/>
        public void ScanAsync(string sessionId, CliScanArgs args) {
            this.ScanAsync(sessionId, args, null);
        }
        
        /// <remarks/>
        public void ScanAsync(string sessionId, CliScanArgs args, object userState) {
            if ((this.ScanOperationCompleted == null)) {
                this.ScanOperationCompleted = new System.Threading.SendOrPostCallback(this.OnScanOperationCompleted);
            }
            this.InvokeAsync("Scan", new object[] {
                        sessionId,
                        args}, this.ScanOperationCompleted, userState);
        }
        
        private void OnScanOperationCompleted(object arg) {
            if ((this.ScanCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ScanCompleted(this, new ScanCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://Belvelio.com/ExportQueries", RequestNamespace="http://Belvelio.com/", ResponseNamespace="http://Belvelio.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public CxWSResponseQueries ExportQueries(string sessionId, long[] queryIds) {
            // The id array is serialized as repeated elements. An empty array sends no ids, and
            // the reply depends on the server.
            object[] results = this.Invoke("ExportQueries", new object[] {
                        sessionId,
                        queryIds});
            return ((CxWSResponseQueries)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginExportQueries(string sessionId, long[] queryIds, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("ExportQueries", new object[] {
                        sessionId,
                        queryIds}, callback, asyncState);
        }
        
        /// <remarks/>
        public CxWSResponseQueries EndExportQueries(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((CxWSResponseQueries)(results[0]));
        }
        
        /// <remarks/>
        public void ExportQueriesAsync(string sessionId, long[] queryIds) {
            this.ExportQueriesAsync(sessionId, queryIds, null);
        }
        
        /// <remarks/>
        public void ExportQueriesAsync(string sessionId, long[] queryIds, object userState) {
            if ((this.ExportQueriesOperationCompleted == null)) {
                this.ExportQueriesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnExportQueriesOperationCompleted);
            }
            this.InvokeAsync("ExportQueries", new object[] {
                        sessionId,
                        queryIds}, this.ExportQueriesOperationCompleted, userState);
        }
        
        private void OnExportQueriesOperationCompleted(object arg) {
            if ((this.ExportQueriesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ExportQueriesCompleted(this, new ExportQueriesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://Belvelio.com/ExportPreset", RequestNamespace="http://Belvelio.com/", ResponseNamespace="http://Belvelio.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public CxWSResponsePreset ExportPreset(string sessionId, long presetId) {
            // The preset is picked by a long id; its lookup happens entirely on the server.
            object[] results = this.Invoke("ExportPreset", new object[] {
                        sessionId,
                        presetId});
            return ((CxWSResponsePreset)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginExportPreset(string sessionId, long presetId, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("ExportPreset", new object[] {
                        sessionId,
                        presetId}, callback, asyncState);
        }
        
        /// <remarks/>
        public CxWSResponsePreset EndExportPreset(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((CxWSResponsePreset)(results[0]));
        }
        
        /// <remarks/>
        public void ExportPresetAsync(string sessionId, long presetId) {
            this.ExportPresetAsync(sessionId, presetId, null);
        }
        
        /// <remarks/>
        public void ExportPresetAsync(string sessionId, long presetId, object userState) {
            if ((this.ExportPresetOperationCompleted == null)) {
                this.ExportPresetOperationCompleted = new System.Threading.SendOrPostCallback(this.OnExportPresetOperationCompleted);
            }
            this.InvokeAsync("ExportPreset", new object[] {
                        sessionId,
                        presetId}, this.ExportPresetOperationCompleted, userState);
        }
        
        private void OnExportPresetOperationCompleted(object arg) {
            if ((this.ExportPresetCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ExportPresetCompleted(this, new ExportPresetCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://Belvelio.com/ImportQueries", RequestNamespace="http://Belvelio.com/", ResponseNamespace="http://Belvelio.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public CxWSBasicRepsonse ImportQueries(string sessionId, [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] byte[] importedFile) {
            // The base64Binary data type makes the serializer write the file bytes as one base64
            // text element. The request grows by about a third, so 3 bytes become 4 characters.
            object[] results = this.Invoke("ImportQueries", new object[] {
                        sessionId,
                        importedFile});
            return ((CxWSBasicRepsonse)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginImportQueries(string sessionId, byte[] importedFile, System.AsyncCallback callback, object asyncState) {
            // The bytes go through the same argument array. The encoding comes from the
            // synchronous ImportQueries parameter, which BeginInvoke reads by name.
            return this.BeginInvoke("ImportQueries", new object[] {
                        sessionId,
                        importedFile}, callback, asyncState);
        }
        
        /// <remarks/>
        public CxWSBasicRepsonse EndImportQueries(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((CxWSBasicRepsonse)(results[0]));
        }
        
        /// <remarks/>
        public void ImportQueriesAsync(string sessionId, byte[] importedFile) {
            this.ImportQueriesAsync(sessionId, importedFile, null);
        }
        
        /// <remarks/>
        public void ImportQueriesAsync(string sessionId, byte[] importedFile, object userState) {
            if ((this.ImportQueriesOperationCompleted == null)) {
                this.ImportQueriesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnImportQueriesOperationCompleted);
            }
            // A large file is fully encoded before sending, so the whole file stays in memory
            // during the request.
            this.InvokeAsync("ImportQueries", new object[] {
                        sessionId,
                        importedFile}, this.ImportQueriesOperationCompleted, userState);
        }
        
        /// <summary>
        /// This relays the import completion; as with every other operation, an error is lost if
        /// nobody subscribes.
        /// </summary>
        private void OnImportQueriesOperationCompleted(object arg) {
            if ((this.ImportQueriesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ImportQueriesCompleted(this, new ImportQueriesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://Belvelio.com/GetExistingQueries", RequestNamespace="http://Belvelio.com/", ResponseNamespace="http://Belvelio.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public CxWSResponseTransportedQueries GetExistingQueries(string sessionId, [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] byte[] importedFile) {
            // The same base64 encoding applies as in ImportQueries. The file is sent here to get
            // back the matching existing queries, not to import them.
            object[] results = this.Invoke("GetExistingQueries", new object[] {
                        sessionId,
                        importedFile});
            // The reply type here is the transported-queries response, which differs from the
            // basic response ImportQueries returns.
            return ((CxWSResponseTransportedQueries)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetExistingQueries(string sessionId, byte[] importedFile, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetExistingQueries", new object[] {
                        sessionId,
                        importedFile}, callback, asyncState);
        }
        
        /// <remarks/>
        public CxWSResponseTransportedQueries EndGetExistingQueries(System.IAsyncResult asyncResult) {
            // This blocks until the comparison reply arrives and rethrows any fault raised during
            // the call.
            object[] results = this.EndInvoke(asyncResult);
            return ((CxWSResponseTransportedQueries)(results[0]));
        }
    }
}

#pragma warning restore 1591
