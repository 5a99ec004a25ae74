// The piece of the proxy between CxPortalWebService.ProjectCreationScanQueue.cs and
// CxPortalWebService.ResultStatesAndScans.cs: the rest of CancelScan, the operations from
// UpdateProjectUserCredentials to GetProjectCharts and the first forms of ResetIgnorePath.
namespace PriroRia {
    
    
    public partial class CxPortalWebService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <summary>
        /// Starts CancelScan without blocking and returns at once. The outcome arrives later
        /// through OnCancelScanOperationCompleted. The userState passed here comes back unchanged
        /// as the UserState of the completion arguments, which lets a caller with several calls in
        /// flight tell them apart.
        /// </summary>
        public void CancelScanAsync(string sessionID, string RunId, object userState) {
            // The callback is built only on the first call and stored in
            // CancelScanOperationCompleted. Later calls find it non-null and hand the same
            // delegate to InvokeAsync.
            if ((this.CancelScanOperationCompleted == null)) {
                this.CancelScanOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCancelScanOperationCompleted);
            }
            // The string selects the proxy method whose SOAP metadata drives serialization. The
            // array must therefore list the arguments in that method's parameter order: sessionID
            // first, then RunId.
            this.InvokeAsync("CancelScan", new object[] {
                        sessionID,
                        RunId}, this.CancelScanOperationCompleted, userState);
        }
        
        /// <summary>
        /// Runs when the asynchronous call finishes, after InvokeAsync posts back through the
        /// synchronization context that was current when CancelScanAsync was called. In a UI
        /// application this is usually the UI thread.
        /// </summary>
        private void OnCancelScanOperationCompleted(object arg) {
            // With no subscriber to CancelScanCompleted, the completion is ignored: the result and
            // any error the call produced go nowhere, and nothing is thrown.
            if ((this.CancelScanCompleted != null)) {
                // The cast holds because InvokeAsync hands its callback an
                // InvokeCompletedEventArgs. Its Results is the same response array that the
                // synchronous form would index.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The proxy itself is passed as the sender. Results, Error, Cancelled and
                // UserState are forwarded in that order to the typed arguments, which are the only
                // place a handler can see whether the call failed or was cancelled.
                this.CancelScanCompleted(this, new CancelScanCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// The attribute fixes the SOAPAction value and the XML namespace of both request and
        /// response. With Literal use and Wrapped style, the three arguments are written as child
        /// elements of a single wrapper element named after the operation, and the reply is read
        /// back in the same shape.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://Belvelio.com/UpdateProjectUserCredentials", RequestNamespace="http://Belvelio.com/", ResponseNamespace="http://Belvelio.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public CxWSBasicRepsonse UpdateProjectUserCredentials(string sessionID, long ProjectId, Credentials credentials) {
            // Invoke blocks until the reply arrives. If the server returns a SOAP fault or the
            // transport fails it throws, so no response object is returned in those cases.
            object[] results = this.Invoke("UpdateProjectUserCredentials", new object[] {
                        sessionID,
                        ProjectId,
                        credentials});
            // Invoke returns the return value first, followed by any out or ref values. None are
            // declared here, so the response is the only element and sits at index 0.
            return ((CxWSBasicRepsonse)(results[0]));
        }
        
        /// <summary>
        /// First half of the Begin/End pattern. The request carries the same argument order as the
        /// synchronous form. The IAsyncResult returned here must later be passed to
        /// EndUpdateProjectUserCredentials, either from the callback or after waiting on its
        /// handle.
        /// </summary>
        public System.IAsyncResult BeginUpdateProjectUserCredentials(string sessionID, long ProjectId, Credentials credentials, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("UpdateProjectUserCredentials", new object[] {
                        sessionID,
                        ProjectId,
                        credentials}, callback, asyncState);
        }
        
        /// <summary>
        /// EndInvoke waits if the call is still running and rethrows any failure of the call at
        /// this point. Errors therefore surface on the thread that calls End, not inside the
        /// callback.
        /// </summary>
        public CxWSBasicRepsonse EndUpdateProjectUserCredentials(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((CxWSBasicRepsonse)(results[0]));
        }
        
        /// <summary>
        /// Forwards with a null userState, so completion handlers receive UserState null for calls
        /// made through this overload.
        /// </summary>
        public void UpdateProjectUserCredentialsAsync(string sessionID, long ProjectId, Credentials credentials) {
            this.UpdateProjectUserCredentialsAsync(sessionID, ProjectId, credentials, null);
        }
        
        /// <summary>
        /// Event-based form: unlike Begin/End, the result reaches callers only through
        /// UpdateProjectUserCredentialsCompleted. That event needs a handler by the time the call
        /// finishes, or the outcome is lost.
        /// </summary>
        public void UpdateProjectUserCredentialsAsync(string sessionID, long ProjectId, Credentials credentials, object userState) {
            if ((this.UpdateProjectUserCredentialsOperationCompleted == null)) {
                this.UpdateProjectUserCredentialsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateProjectUserCredentialsOperationCompleted);
            }
            // ProjectId is boxed as a long. The order sessionID, ProjectId, credentials must match
            // the parameter order of UpdateProjectUserCredentials, whose metadata the name
            // selects.
            this.InvokeAsync("UpdateProjectUserCredentials", new object[] {
                        sessionID,
                        ProjectId,
                        credentials}, this.UpdateProjectUserCredentialsOperationCompleted, userState);
        }
        
        /// <summary>
        /// Same dispatch as the other completion methods: a null check on the event, then the
        /// invoke arguments wrapped in UpdateProjectUserCredentialsCompletedEventArgs.
        /// </summary>
        private void OnUpdateProjectUserCredentialsOperationCompleted(object arg) {
            if ((this.UpdateProjectUserCredentialsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UpdateProjectUserCredentialsCompleted(this, new UpdateProjectUserCredentialsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Takes two strings, a session and a username, and returns the project data in one
        /// CxWSResponseProjectsData.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://Belvelio.com/GetProjectsWithUserCredentials", RequestNamespace="http://Belvelio.com/", ResponseNamespace="http://Belvelio.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public CxWSResponseProjectsData GetProjectsWithUserCredentials(string sessionID, string username) {
            // Both strings go into the request as given. Swapping sessionID and username here
            // would send each value under the other element name.
            object[] results = this.Invoke("GetProjectsWithUserCredentials", new object[] {
                        sessionID,
                        username});
            return ((CxWSResponseProjectsData)(results[0]));
        }
        
        /// <summary>
        /// Started without blocking. The callback, if one is given, is invoked when the reply
        /// arrives, and asyncState is returned to it through the IAsyncResult.
        /// </summary>
        public System.IAsyncResult BeginGetProjectsWithUserCredentials(string sessionID, string username, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetProjectsWithUserCredentials", new object[] {
                        sessionID,
                        username}, callback, asyncState);
        }
        
        /// <summary>
        /// Must receive the IAsyncResult from BeginGetProjectsWithUserCredentials. Any failure of
        /// the call is thrown here, not returned.
        /// </summary>
        public CxWSResponseProjectsData EndGetProjectsWithUserCredentials(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((CxWSResponseProjectsData)(results[0]));
        }
        
        public void GetProjectsWithUserCredentialsAsync(string sessionID, string username) {
            this.GetProjectsWithUserCredentialsAsync(sessionID, username, null);
        }
        
        /// <summary>
        /// The callback delegate is created lazily and cached in
        /// GetProjectsWithUserCredentialsOperationCompleted. InvokeAsync receives that same
        /// delegate on every call after the first.
        /// </summary>
        public void GetProjectsWithUserCredentialsAsync(string sessionID, string username, object userState) {
            if ((this.GetProjectsWithUserCredentialsOperationCompleted == null)) {
                this.GetProjectsWithUserCredentialsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetProjectsWithUserCredentialsOperationCompleted);
            }
            this.InvokeAsync("GetProjectsWithUserCredentials", new object[] {
                        sessionID,
                        username}, this.GetProjectsWithUserCredentialsOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises GetProjectsWithUserCredentialsCompleted only if someone subscribed. Handlers read
        /// the outcome, or the error, from the typed arguments.
        /// </summary>
        private void OnGetProjectsWithUserCredentialsOperationCompleted(object arg) {
            if ((this.GetProjectsWithUserCredentialsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetProjectsWithUserCredentialsCompleted(this, new GetProjectsWithUserCredentialsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Single-argument operation: the request array holds only sessionID, so the wrapper
        /// element has one child.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://Belvelio.com/GetProjectsCredentialUsers", RequestNamespace="http://Belvelio.com/", ResponseNamespace="http://Belvelio.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public CxWSResponseNameList GetProjectsCredentialUsers(string sessionID) {
            object[] results = this.Invoke("GetProjectsCredentialUsers", new object[] {
                        sessionID});
            // With one input and no out values, the response array still has just one element, the
            // CxWSResponseNameList.
            return ((CxWSResponseNameList)(results[0]));
        }
        
        public System.IAsyncResult BeginGetProjectsCredentialUsers(string sessionID, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetProjectsCredentialUsers", new object[] {
                        sessionID}, callback, asyncState);
        }
        
        public CxWSResponseNameList EndGetProjectsCredentialUsers(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((CxWSResponseNameList)(results[0]));
        }
        
        public void GetProjectsCredentialUsersAsync(string sessionID) {
            this.GetProjectsCredentialUsersAsync(sessionID, null);
        }
        
        /// <summary>
        /// userState is passed through untouched. The shorter overload just above supplies null for
        /// it.
        /// </summary>
        public void GetProjectsCredentialUsersAsync(string sessionID, object userState) {
            if ((this.GetProjectsCredentialUsersOperationCompleted == null)) {
                this.GetProjectsCredentialUsersOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetProjectsCredentialUsersOperationCompleted);
            }
            this.InvokeAsync("GetProjectsCredentialUsers", new object[] {
                        sessionID}, this.GetProjectsCredentialUsersOperationCompleted, userState);
        }
        
        /// <summary>
        /// Runs once per finished call of this operation and forwards the four invoke fields
        /// unchanged.
        /// </summary>
        private void OnGetProjectsCredentialUsersOperationCompleted(object arg) {
            if ((this.GetProjectsCredentialUsersCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetProjectsCredentialUsersCompleted(this, new GetProjectsCredentialUsersCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Also keyed only by session. Calls with different session strings are independent
        /// requests to the same operation.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://Belvelio.com/GetProjectsDisplayData", RequestNamespace="http://Belvelio.com/", ResponseNamespace="http://Belvelio.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public CxWSResponseProjectsDisplayData GetProjectsDisplayData(string sessionID) {
            object[] results = this.Invoke("GetProjectsDisplayData", new object[] {
                        sessionID});
            return ((CxWSResponseProjectsDisplayData)(results[0]));
        }
        
        public System.IAsyncResult BeginGetProjectsDisplayData(string sessionID, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetProjectsDisplayData", new object[] {
                        sessionID}, callback, asyncState);
        }
        
        public CxWSResponseProjectsDisplayData EndGetProjectsDisplayData(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((CxWSResponseProjectsDisplayData)(results[0]));
        }
        
        public void GetProjectsDisplayDataAsync(string sessionID) {
            this.GetProjectsDisplayDataAsync(sessionID, null);
        }
        
        /// <summary>
        /// Same lazy callback pattern: the delegate is created once, then reused for every later
        /// GetProjectsDisplayDataAsync call.
        /// </summary>
        public void GetProjectsDisplayDataAsync(string sessionID, object userState) {
            if ((this.GetProjectsDisplayDataOperationCompleted == null)) {
                this.GetProjectsDisplayDataOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetProjectsDisplayDataOperationCompleted);
            }
            this.InvokeAsync("GetProjectsDisplayData", new object[] {
                        sessionID}, this.GetProjectsDisplayDataOperationCompleted, userState);
        }
        
        private void OnGetProjectsDisplayDataOperationCompleted(object arg) {
            if ((this.GetProjectsDisplayDataCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetProjectsDisplayDataCompleted(this, new GetProjectsDisplayDataCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// RunProjectImmediately and RunProjectIncrementally below differ only in their operation
        /// name and action URI. Invoke looks up this method's metadata by the name string, so the
        /// string must stay equal to the method's own name.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://Belvelio.com/RunProjectImmediately", RequestNamespace="http://Belvelio.com/", ResponseNamespace="http://Belvelio.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public CxWSBasicRepsonse RunProjectImmediately(string sessionID, long ProjectId) {
            // The example call RunProjectImmediately(s, 42) sends the array {s, 42L}. The int
            // argument is widened to long by the parameter before it is boxed.
            object[] results = this.Invoke("RunProjectImmediately", new object[] {
                        sessionID,
                        ProjectId});
            return ((CxWSBasicRepsonse)(results[0]));
        }
        
        public System.IAsyncResult BeginRunProjectImmediately(string sessionID, long ProjectId, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("RunProjectImmediately", new object[] {
                        sessionID,
                        ProjectId}, callback, asyncState);
        }
        
        /// <summary>
        /// Returns the CxWSBasicRepsonse that sits at index 0 of the reply array, once EndInvoke
        /// has completed the call.
        /// </summary>
        public CxWSBasicRepsonse EndRunProjectImmediately(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((CxWSBasicRepsonse)(results[0]));
        }
        
        public void RunProjectImmediatelyAsync(string sessionID, long ProjectId) {
            this.RunProjectImmediatelyAsync(sessionID, ProjectId, null);
        }
        
        public void RunProjectImmediatelyAsync(string sessionID, long ProjectId, object userState) {
            if ((this.RunProjectImmediatelyOperationCompleted == null)) {
                this.RunProjectImmediatelyOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRunProjectImmediatelyOperationCompleted);
            }
            this.InvokeAsync("RunProjectImmediately", new object[] {
                        sessionID,
                        ProjectId}, this.RunProjectImmediatelyOperationCompleted, userState);
        }
        
        private void OnRunProjectImmediatelyOperationCompleted(object arg) {
            if ((this.RunProjectImmediatelyCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.RunProjectImmediatelyCompleted(this, new RunProjectImmediatelyCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Same shape as RunProjectImmediately: session plus project id in, CxWSBasicRepsonse out,
        /// but sent under its own operation name.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://Belvelio.com/RunProjectIncrementally", RequestNamespace="http://Belvelio.com/", ResponseNamespace="http://Belvelio.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public CxWSBasicRepsonse RunProjectIncrementally(string sessionID, long ProjectId) {
            object[] results = this.Invoke("RunProjectIncrementally", new object[] {
                        sessionID,
                        ProjectId});
            return ((CxWSBasicRepsonse)(results[0]));
        }
        
        public System.IAsyncResult BeginRunProjectIncrementally(string sessionID, long ProjectId, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("RunProjectIncrementally", new object[] {
                        sessionID,
                        ProjectId}, callback, asyncState);
        }
        
        public CxWSBasicRepsonse EndRunProjectIncrementally(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((CxWSBasicRepsonse)(results[0]));
        }
        
        public void RunProjectIncrementallyAsync(string sessionID, long ProjectId) {
            this.RunProjectIncrementallyAsync(sessionID, ProjectId, null);
        }
        
        /// <summary>
        /// Completion is reported through RunProjectIncrementallyCompleted, never through the
        /// immediate-run event, even when both calls are outstanding at once.
        /// </summary>
        public void RunProjectIncrementallyAsync(string sessionID, long ProjectId, object userState) {
            if ((this.RunProjectIncrementallyOperationCompleted == null)) {
                this.RunProjectIncrementallyOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRunProjectIncrementallyOperationCompleted);
            }
            this.InvokeAsync("RunProjectIncrementally", new object[] {
                        sessionID,
                        ProjectId}, this.RunProjectIncrementallyOperationCompleted, userState);
        }
        
        private void OnRunProjectIncrementallyOperationCompleted(object arg) {
            if ((this.RunProjectIncrementallyCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.RunProjectIncrementallyCompleted(this, new RunProjectIncrementallyCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Uses the same session and project-id pair as the run operations. Only the operation name
        /// decides that this call deletes the project.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://Belvelio.com/DeleteProject", RequestNamespace="http://Belvelio.com/", ResponseNamespace="http://Belvelio.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public CxWSBasicRepsonse DeleteProject(string sessionID, long ProjectId) {
            object[] results = this.Invoke("DeleteProject", new object[] {
                        sessionID,
                        ProjectId});
            return ((CxWSBasicRepsonse)(results[0]));
        }
        
        public System.IAsyncResult BeginDeleteProject(string sessionID, long ProjectId, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("DeleteProject", new object[] {
                        sessionID,
                        ProjectId}, callback, asyncState);
        }
        
        public CxWSBasicRepsonse EndDeleteProject(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((CxWSBasicRepsonse)(results[0]));
        }
        
        public void DeleteProjectAsync(string sessionID, long ProjectId) {
            this.DeleteProjectAsync(sessionID, ProjectId, null);
        }
        
        public void DeleteProjectAsync(string sessionID, long ProjectId, object userState) {
            if ((this.DeleteProjectOperationCompleted == null)) {
                this.DeleteProjectOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDeleteProjectOperationCompleted);
            }
            this.InvokeAsync("DeleteProject", new object[] {
                        sessionID,
                        ProjectId}, this.DeleteProjectOperationCompleted, userState);
        }
        
        /// <summary>
        /// Forwards the outcome to DeleteProjectCompleted. If that event has no handler, a failed
        /// delete raises nothing on the async path.
        /// </summary>
        private void OnDeleteProjectOperationCompleted(object arg) {
            if ((this.DeleteProjectCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.DeleteProjectCompleted(this, new DeleteProjectCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Returns the configuration as a CxWSResponseProjectConfig. UpdateProjectConfiguration
        /// below takes a ProjectConfiguration back as its input.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://Belvelio.com/GetProjectConfiguration", RequestNamespace="http://Belvelio.com/", ResponseNamespace="http://Belvelio.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public CxWSResponseProjectConfig GetProjectConfiguration(string sessionID, long ProjectId) {
            object[] results = this.Invoke("GetProjectConfiguration", new object[] {
                        sessionID,
                        ProjectId});
            return ((CxWSResponseProjectConfig)(results[0]));
        }
        
        public System.IAsyncResult BeginGetProjectConfiguration(string sessionID, long ProjectId, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetProjectConfiguration", new object[] {
                        sessionID,
                        ProjectId}, callback, asyncState);
        }
        
        public CxWSResponseProjectConfig EndGetProjectConfiguration(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((CxWSResponseProjectConfig)(results[0]));
        }
        
        public void GetProjectConfigurationAsync(string sessionID, long ProjectId) {
            this.GetProjectConfigurationAsync(sessionID, ProjectId, null);
        }
        
        /// <summary>
        /// userState lets handlers of GetProjectConfigurationCompleted match a reply to the call
        /// that started it when several calls are in flight.
        /// </summary>
        public void GetProjectConfigurationAsync(string sessionID, long ProjectId, object userState) {
            if ((this.GetProjectConfigurationOperationCompleted == null)) {
                this.GetProjectConfigurationOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetProjectConfigurationOperationCompleted);
            }
            this.InvokeAsync("GetProjectConfiguration", new object[] {
                        sessionID,
                        ProjectId}, this.GetProjectConfigurationOperationCompleted, userState);
        }
        
        private void OnGetProjectConfigurationOperationCompleted(object arg) {
            if ((this.GetProjectConfigurationCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetProjectConfigurationCompleted(this, new GetProjectConfigurationCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Same inputs as GetProjectConfiguration but a different operation and return type,
        /// CxWSResponsProjectProperties, as the type is named.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://Belvelio.com/GetProjectProperties", RequestNamespace="http://Belvelio.com/", ResponseNamespace="http://Belvelio.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public CxWSResponsProjectProperties GetProjectProperties(string sessionID, long ProjectId) {
            object[] results = this.Invoke("GetProjectProperties", new object[] {
                        sessionID,
                        ProjectId});
            return ((CxWSResponsProjectProperties)(results[0]));
        }
        
        public System.IAsyncResult BeginGetProjectProperties(string sessionID, long ProjectId, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetProjectProperties", new object[] {
                        sessionID,
                        ProjectId}, callback, asyncState);
        }
        
        public CxWSResponsProjectProperties EndGetProjectProperties(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((CxWSResponsProjectProperties)(results[0]));
        }
        
        public void GetProjectPropertiesAsync(string sessionID, long ProjectId) {
            this.GetProjectPropertiesAsync(sessionID, ProjectId, null);
        }
        
        public void GetProjectPropertiesAsync(string sessionID, long ProjectId, object userState) {
            if ((this.GetProjectPropertiesOperationCompleted == null)) {
                this.GetProjectPropertiesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetProjectPropertiesOperationCompleted);
            }
            this.InvokeAsync("GetProjectProperties", new object[] {
                        sessionID,
                        ProjectId}, this.GetProjectPropertiesOperationCompleted, userState);
        }
        
        /// <summary>
        /// Wraps the invoke fields in GetProjectPropertiesCompletedEventArgs before raising.
        /// Handlers never see the raw InvokeCompletedEventArgs.
        /// </summary>
        private void OnGetProjectPropertiesOperationCompleted(object arg) {
            if ((this.GetProjectPropertiesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetProjectPropertiesCompleted(this, new GetProjectPropertiesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// The parameter shares its name with its type ProjectConfiguration. Inside the method the
        /// name refers to the parameter, and the parameter is what goes into the request array as
        /// the third element.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://Belvelio.com/UpdateProjectConfiguration", RequestNamespace="http://Belvelio.com/", ResponseNamespace="http://Belvelio.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public CxWSBasicRepsonse UpdateProjectConfiguration(string sessionID, long ProjectId, ProjectConfiguration ProjectConfiguration) {
            // The argument order is sessionID, ProjectId, ProjectConfiguration. The incremental
            // variant below uses the same order under another operation name.
            object[] results = this.Invoke("UpdateProjectConfiguration", new object[] {
                        sessionID,
                        ProjectId,
                        ProjectConfiguration});
            return ((CxWSBasicRepsonse)(results[0]));
        }
        
        public System.IAsyncResult BeginUpdateProjectConfiguration(string sessionID, long ProjectId, ProjectConfiguration ProjectConfiguration, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("UpdateProjectConfiguration", new object[] {
                        sessionID,
                        ProjectId,
                        ProjectConfiguration}, callback, asyncState);
        }
        
        public CxWSBasicRepsonse EndUpdateProjectConfiguration(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((CxWSBasicRepsonse)(results[0]));
        }
        
        public void UpdateProjectConfigurationAsync(string sessionID, long ProjectId, ProjectConfiguration ProjectConfiguration) {
            this.UpdateProjectConfigurationAsync(sessionID, ProjectId, ProjectConfiguration, null);
        }
        
        public void UpdateProjectConfigurationAsync(string sessionID, long ProjectId, ProjectConfiguration ProjectConfiguration, object userState) {
            if ((this.UpdateProjectConfigurationOperationCompleted == null)) {
                this.UpdateProjectConfigurationOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateProjectConfigurationOperationCompleted);
            }
            this.InvokeAsync("UpdateProjectConfiguration", new object[] {
                        sessionID,
                        ProjectId,
                        ProjectConfiguration}, this.UpdateProjectConfigurationOperationCompleted, userState);
        }
        
        private void OnUpdateProjectConfigurationOperationCompleted(object arg) {
            if ((this.UpdateProjectConfigurationCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UpdateProjectConfigurationCompleted(this, new UpdateProjectConfigurationCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Same signature and body shape as UpdateProjectConfiguration. Only the operation name and
        /// action URI differ, and they select the server operation the request goes to.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://Belvelio.com/UpdateProjectIncrementalConfiguration", RequestNamespace="http://Belvelio.com/", ResponseNamespace="http://Belvelio.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public CxWSBasicRepsonse UpdateProjectIncrementalConfiguration(string sessionID, long ProjectId, ProjectConfiguration ProjectConfiguration) {
            object[] results = this.Invoke("UpdateProjectIncrementalConfiguration", new object[] {
                        sessionID,
                        ProjectId,
                        ProjectConfiguration});
            return ((CxWSBasicRepsonse)(results[0]));
        }
        
        public System.IAsyncResult BeginUpdateProjectIncrementalConfiguration(string sessionID, long ProjectId, ProjectConfiguration ProjectConfiguration, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("UpdateProjectIncrementalConfiguration", new object[] {
                        sessionID,
                        ProjectId,
                        ProjectConfiguration}, callback, asyncState);
        }
        
        public CxWSBasicRepsonse EndUpdateProjectIncrementalConfiguration(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((CxWSBasicRepsonse)(results[0]));
        }
        
        public void UpdateProjectIncrementalConfigurationAsync(string sessionID, long ProjectId, ProjectConfiguration ProjectConfiguration) {
            this.UpdateProjectIncrementalConfigurationAsync(sessionID, ProjectId, ProjectConfiguration, null);
        }
        
        /// <summary>
        /// Completion goes to UpdateProjectIncrementalConfigurationCompleted, whose handlers are
        /// separate from those of the non-incremental update.
        /// </summary>
        public void UpdateProjectIncrementalConfigurationAsync(string sessionID, long ProjectId, ProjectConfiguration ProjectConfiguration, object userState) {
            if ((this.UpdateProjectIncrementalConfigurationOperationCompleted == null)) {
                this.UpdateProjectIncrementalConfigurationOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateProjectIncrementalConfigurationOperationCompleted);
            }
            this.InvokeAsync("UpdateProjectIncrementalConfiguration", new object[] {
                        sessionID,
                        ProjectId,
                        ProjectConfiguration}, this.UpdateProjectIncrementalConfigurationOperationCompleted, userState);
        }
        
        private void OnUpdateProjectIncrementalConfigurationOperationCompleted(object arg) {
            if ((this.UpdateProjectIncrementalConfigurationCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UpdateProjectIncrementalConfigurationCompleted(this, new UpdateProjectIncrementalConfigurationCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// GetProjectCharts(s, 7) sends {s, 7L} and casts the single reply element to
        /// CxWSResponsProjectChartData.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://Belvelio.com/GetProjectCharts", RequestNamespace="http://Belvelio.com/", ResponseNamespace="http://Belvelio.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public CxWSResponsProjectChartData GetProjectCharts(string sessionID, long ProjectId) {
            object[] results = this.Invoke("GetProjectCharts", new object[] {
                        sessionID,
                        ProjectId});
            return ((CxWSResponsProjectChartData)(results[0]));
        }
        
        public System.IAsyncResult BeginGetProjectCharts(string sessionID, long ProjectId, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetProjectCharts", new object[] {
                        sessionID,
                        ProjectId}, callback, asyncState);
        }
        
        public CxWSResponsProjectChartData EndGetProjectCharts(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((CxWSResponsProjectChartData)(results[0]));
        }
        
        public void GetProjectChartsAsync(string sessionID, long ProjectId) {
            this.GetProjectChartsAsync(sessionID, ProjectId, null);
        }
        
        /// <summary>
        /// As with every Async method in this file, the callback delegate is created on first use
        /// and then kept.
        /// </summary>
        public void GetProjectChartsAsync(string sessionID, long ProjectId, object userState) {
            if ((this.GetProjectChartsOperationCompleted == null)) {
                this.GetProjectChartsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetProjectChartsOperationCompleted);
            }
            this.InvokeAsync("GetProjectCharts", new object[] {
                        sessionID,
                        ProjectId}, this.GetProjectChartsOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises GetProjectChartsCompleted with the proxy as sender. With no handler attached, the
        /// chart data is discarded.
        /// </summary>
        private void OnGetProjectChartsOperationCompleted(object arg) {
            if ((this.GetProjectChartsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetProjectChartsCompleted(this, new GetProjectChartsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Session plus project id again. The reply is a CxWSBasicRepsonse, like the other
        /// operations that change project state here.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://Belvelio.com/ResetIgnorePath", RequestNamespace="http://Belvelio.com/", ResponseNamespace="http://Belvelio.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public CxWSBasicRepsonse ResetIgnorePath(string sessionID, long ProjectId) {
            object[] results = this.Invoke("ResetIgnorePath", new object[] {
                        sessionID,
                        ProjectId});
            return ((CxWSBasicRepsonse)(results[0]));
        }
        
        /// <summary>
        /// The IAsyncResult returned here is what EndResetIgnorePath expects. asyncState is handed
        /// back to the callback unchanged.
        /// </summary>
        public System.IAsyncResult BeginResetIgnorePath(string sessionID, long ProjectId, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("ResetIgnorePath", new object[] {
                        sessionID,
                        ProjectId}, callback, asyncState);
        }
        
        /// <summary>
        /// Blocks until the call is done if it has not finished yet, then returns index 0 of the
        /// reply or throws the call's failure.
        /// </summary>
        public CxWSBasicRepsonse EndResetIgnorePath(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((CxWSBasicRepsonse)(results[0]));
        }
        
        /// <summary>
        /// Forwards with userState null, so handlers of ResetIgnorePathCompleted cannot tell
        /// overlapping calls made through this overload apart by their state.
        /// </summary>
        public void ResetIgnorePathAsync(string sessionID, long ProjectId) {
            this.ResetIgnorePathAsync(sessionID, ProjectId, null);
        }
    }
}
