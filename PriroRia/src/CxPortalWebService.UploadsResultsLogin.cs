// The piece of the proxy between CxPortalWebService.CompanyAndSystemSettings.cs and
// CxPortalWebService.ProjectCreationScanQueue.cs: the rest of GetProjectsWithScans and the
// operations from UploadProjectWithDefaultSettings to GetConfigurationSetList.
namespace PriroRia {
    
    
    public partial class CxPortalWebService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <summary>
        /// Event-based variant of GetProjectsWithScans: it returns at once, and the outcome arrives
        /// later through the GetProjectsWithScansCompleted event instead of a return value. Errors
        /// on the wire are not thrown here; they come back in the event's Error property.
        /// </summary>
        public void GetProjectsWithScansAsync(string sessionId, object userState) {
            if ((this.GetProjectsWithScansOperationCompleted == null)) {
                // The callback delegate is built on the first asynchronous call and kept in this
                // field, so later calls on the same proxy instance reuse one delegate instead of
                // allocating a new one each time.
                this.GetProjectsWithScansOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetProjectsWithScansOperationCompleted);
            }
            // The operation name must match the synchronous GetProjectsWithScans method, because
            // the base class looks up the SOAP metadata by that name. userState is carried through
            // unchanged to the completion handler, and the base class's CancelAsync uses it to
            // pick which pending call to cancel, so concurrent calls should each pass a distinct
            // token.
            this.InvokeAsync("GetProjectsWithScans", new object[] {
                        sessionId}, this.GetProjectsWithScansOperationCompleted, userState);
        }
        
        /// <summary>
        /// The base class invokes this through the SendOrPostCallback, posted to the
        /// synchronization context captured when the call started; for example, a call started on a
        /// UI thread completes back on that thread. The arg is always an InvokeCompletedEventArgs.
        /// </summary>
        private void OnGetProjectsWithScansOperationCompleted(object arg) {
            // With no subscriber the completion is dropped silently, including any Error, so a
            // caller that needs failures must attach a handler before starting the call.
            if ((this.GetProjectsWithScansCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The untyped Results array, Error, Cancelled flag and userState are copied into
                // the operation-specific event args type so that subscribers receive a typed
                // result.
                this.GetProjectsWithScansCompleted(this, new GetProjectsWithScansCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Wrapped parameter style puts the parameters inside one element named after the
        /// operation, in the stated request namespace. Literal use means they are serialized by
        /// schema without SOAP encoding. Each C# parameter name becomes a child element name, so
        /// renaming sessionId, projectSettings or localCodeContainer changes the XML the service
        /// receives.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://Belvelio.com/UploadProjectWithDefaultSettings", RequestNamespace="http://Belvelio.com/", ResponseNamespace="http://Belvelio.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public CxWSResponseRunID UploadProjectWithDefaultSettings(string sessionId, ProjectSettings projectSettings, LocalCodeContainer localCodeContainer) {
            // Invoke blocks until the response is parsed. A SOAP fault surfaces as a
            // SoapException, and a transport failure surfaces as a WebException. The array must
            // list arguments in the same order as the method's parameters, because the serializer
            // matches them by position.
            object[] results = this.Invoke("UploadProjectWithDefaultSettings", new object[] {
                        sessionId,
                        projectSettings,
                        localCodeContainer});
            // Slot 0 of the results holds the return value; a Wrapped response with no out
            // parameters has only this one. If the response element comes back empty, the cast
            // passes null through rather than throwing, so callers should check for null.
            return ((CxWSResponseRunID)(results[0]));
        }
        
        /// <summary>
        /// Begin/End pair in the IAsyncResult pattern. The request starts on return, and callback,
        /// if not null, fires when the response is ready. asyncState is exposed as the
        /// IAsyncResult's AsyncState.
        /// </summary>
        public System.IAsyncResult BeginUploadProjectWithDefaultSettings(string sessionId, ProjectSettings projectSettings, LocalCodeContainer localCodeContainer, System.AsyncCallback callback, object asyncState) {
            // Passing the same operation name as the synchronous method lets this call reuse that
            // method's SOAP attribute and parameter metadata; the Begin method itself carries no
            // attribute.
            return this.BeginInvoke("UploadProjectWithDefaultSettings", new object[] {
                        sessionId,
                        projectSettings,
                        localCodeContainer}, callback, asyncState);
        }
        
        /// <summary>
        /// EndInvoke blocks until the call finishes if it has not already, then rethrows any fault
        /// or transport error from the request. The IAsyncResult must be the one returned by
        /// BeginUploadProjectWithDefaultSettings on this same proxy.
        /// </summary>
        public CxWSResponseRunID EndUploadProjectWithDefaultSettings(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((CxWSResponseRunID)(results[0]));
        }
        
        /// <summary>
        /// Convenience overload that passes a null userState. Only one such call should be pending
        /// at a time if it may need to be told apart or cancelled.
        /// </summary>
        public void UploadProjectWithDefaultSettingsAsync(string sessionId, ProjectSettings projectSettings, LocalCodeContainer localCodeContainer) {
            this.UploadProjectWithDefaultSettingsAsync(sessionId, projectSettings, localCodeContainer, null);
        }
        
        public void UploadProjectWithDefaultSettingsAsync(string sessionId, ProjectSettings projectSettings, LocalCodeContainer localCodeContainer, object userState) {
            // Same lazy, once-per-instance setup of the completion delegate used by every
            // asynchronous operation here.
            if ((this.UploadProjectWithDefaultSettingsOperationCompleted == null)) {
                this.UploadProjectWithDefaultSettingsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUploadProjectWithDefaultSettingsOperationCompleted);
            }
            // The three values go out in the same order and under the same operation name as the
            // synchronous call, so both paths produce the same request body.
            this.InvokeAsync("UploadProjectWithDefaultSettings", new object[] {
                        sessionId,
                        projectSettings,
                        localCodeContainer}, this.UploadProjectWithDefaultSettingsOperationCompleted, userState);
        }
        
        private void OnUploadProjectWithDefaultSettingsOperationCompleted(object arg) {
            // If no one subscribes to UploadProjectWithDefaultSettingsCompleted, the returned run
            // response and any error are discarded.
            if ((this.UploadProjectWithDefaultSettingsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UploadProjectWithDefaultSettingsCompleted(this, new UploadProjectWithDefaultSettingsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// This operation's first parameter is spelled sessionID, not sessionId. Since parameter
        /// names become element names under the Wrapped style, the two spellings must be kept as
        /// they are and not unified. scanId is a long and is sent as a 64-bit integer element.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://Belvelio.com/GetSourceCodeForScan", RequestNamespace="http://Belvelio.com/", ResponseNamespace="http://Belvelio.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public CxWSResponseSourceContainer GetSourceCodeForScan(string sessionID, long scanId) {
            // Synchronous call; the scan id is boxed into the argument array and serialized back
            // as a long from the parameter metadata.
            object[] results = this.Invoke("GetSourceCodeForScan", new object[] {
                        sessionID,
                        scanId});
            // The source container response is taken from slot 0; the same null passthrough as the
            // other operations applies.
            return ((CxWSResponseSourceContainer)(results[0]));
        }
        
        /// <summary>
        /// The Begin variant takes the same two arguments followed by the standard callback and
        /// state pair.
        /// </summary>
        public System.IAsyncResult BeginGetSourceCodeForScan(string sessionID, long scanId, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetSourceCodeForScan", new object[] {
                        sessionID,
                        scanId}, callback, asyncState);
        }
        
        /// <summary>
        /// Must be paired with BeginGetSourceCodeForScan's IAsyncResult; errors from the request
        /// are rethrown here, not in Begin.
        /// </summary>
        public CxWSResponseSourceContainer EndGetSourceCodeForScan(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((CxWSResponseSourceContainer)(results[0]));
        }
        
        public void GetSourceCodeForScanAsync(string sessionID, long scanId) {
            this.GetSourceCodeForScanAsync(sessionID, scanId, null);
        }
        
        /// <summary>
        /// Starts the call without blocking, and the result arrives through
        /// GetSourceCodeForScanCompleted.
        /// </summary>
        public void GetSourceCodeForScanAsync(string sessionID, long scanId, object userState) {
            if ((this.GetSourceCodeForScanOperationCompleted == null)) {
                this.GetSourceCodeForScanOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetSourceCodeForScanOperationCompleted);
            }
            this.InvokeAsync("GetSourceCodeForScan", new object[] {
                        sessionID,
                        scanId}, this.GetSourceCodeForScanOperationCompleted, userState);
        }
        
        private void OnGetSourceCodeForScanOperationCompleted(object arg) {
            // Completion is delivered only when a handler is attached at the moment the response
            // arrives.
            if ((this.GetSourceCodeForScanCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetSourceCodeForScanCompleted(this, new GetSourceCodeForScanCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// language is a plain int on the wire; this proxy applies no range check, so any value the
        /// caller passes is sent as it is.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://Belvelio.com/GetQueryCollectionForLanguage", RequestNamespace="http://Belvelio.com/", ResponseNamespace="http://Belvelio.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public CxQueryCollectionResponse GetQueryCollectionForLanguage(string sessionId, int language) {
            // Blocks until the query collection response is received and deserialized.
            object[] results = this.Invoke("GetQueryCollectionForLanguage", new object[] {
                        sessionId,
                        language});
            // Returns the deserialized query collection response from slot 0 of the results.
            return ((CxQueryCollectionResponse)(results[0]));
        }
        
        public System.IAsyncResult BeginGetQueryCollectionForLanguage(string sessionId, int language, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetQueryCollectionForLanguage", new object[] {
                        sessionId,
                        language}, callback, asyncState);
        }
        
        /// <summary>
        /// Retrieves the typed response for a call started with BeginGetQueryCollectionForLanguage,
        /// waiting if it is still running.
        /// </summary>
        public CxQueryCollectionResponse EndGetQueryCollectionForLanguage(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((CxQueryCollectionResponse)(results[0]));
        }
        
        public void GetQueryCollectionForLanguageAsync(string sessionId, int language) {
            this.GetQueryCollectionForLanguageAsync(sessionId, language, null);
        }
        
        /// <summary>
        /// The language value is captured in the argument array now, so changing the caller's
        /// variable after this call does not affect the request.
        /// </summary>
        public void GetQueryCollectionForLanguageAsync(string sessionId, int language, object userState) {
            if ((this.GetQueryCollectionForLanguageOperationCompleted == null)) {
                this.GetQueryCollectionForLanguageOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetQueryCollectionForLanguageOperationCompleted);
            }
            this.InvokeAsync("GetQueryCollectionForLanguage", new object[] {
                        sessionId,
                        language}, this.GetQueryCollectionForLanguageOperationCompleted, userState);
        }
        
        private void OnGetQueryCollectionForLanguageOperationCompleted(object arg) {
            // Null check guards against raising the event with no subscribers; the untyped results
            // are wrapped into GetQueryCollectionForLanguageCompletedEventArgs.
            if ((this.GetQueryCollectionForLanguageCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetQueryCollectionForLanguageCompleted(this, new GetQueryCollectionForLanguageCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// packages is serialized as a repeated sequence of query group elements inside the
        /// wrapper. A null array and an empty array may serialize differently, so callers should
        /// pick one on purpose. The response type name is used exactly as declared.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://Belvelio.com/UploadQueries", RequestNamespace="http://Belvelio.com/", ResponseNamespace="http://Belvelio.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public CxWSBasicRepsonse UploadQueries(string sessionId, CxWSQueryGroup[] packages) {
            // The array reference itself goes into the argument list, so the request is built from
            // the array's contents at the time Invoke serializes it.
            object[] results = this.Invoke("UploadQueries", new object[] {
                        sessionId,
                        packages});
            return ((CxWSBasicRepsonse)(results[0]));
        }
        
        /// <summary>
        /// Asynchronous start of UploadQueries. The caller should leave the packages array
        /// unchanged until the request has been sent.
        /// </summary>
        public System.IAsyncResult BeginUploadQueries(string sessionId, CxWSQueryGroup[] packages, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("UploadQueries", new object[] {
                        sessionId,
                        packages}, callback, asyncState);
        }
        
        /// <summary>
        /// Returns the basic response for the upload, or rethrows the fault raised by the service.
        /// </summary>
        public CxWSBasicRepsonse EndUploadQueries(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((CxWSBasicRepsonse)(results[0]));
        }
        
        public void UploadQueriesAsync(string sessionId, CxWSQueryGroup[] packages) {
            this.UploadQueriesAsync(sessionId, packages, null);
        }
        
        /// <summary>
        /// Event-based upload. The outcome, including Error when the service faults, arrives in
        /// UploadQueriesCompleted.
        /// </summary>
        public void UploadQueriesAsync(string sessionId, CxWSQueryGroup[] packages, object userState) {
            if ((this.UploadQueriesOperationCompleted == null)) {
                this.UploadQueriesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUploadQueriesOperationCompleted);
            }
            this.InvokeAsync("UploadQueries", new object[] {
                        sessionId,
                        packages}, this.UploadQueriesOperationCompleted, userState);
        }
        
        private void OnUploadQueriesOperationCompleted(object arg) {
            // A missing subscriber means a failed upload goes unnoticed, because no exception is
            // thrown from the asynchronous path.
            if ((this.UploadQueriesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UploadQueriesCompleted(this, new UploadQueriesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// The attribute on scanResults makes the serializer write the bytes as base64 text, which
        /// grows the payload by a third. For example, a 3-byte array becomes 4 characters, and 3 MB
        /// of results becomes about 4 MB of XML before any HTTP compression.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://Belvelio.com/AddScanResultsToProject", RequestNamespace="http://Belvelio.com/", ResponseNamespace="http://Belvelio.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public CxWSResponseRunID AddScanResultsToProject(string sessionId, long projectId, [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] byte[] scanResults) {
            // The whole byte array is held in memory and encoded into the request, so very large
            // results raise memory use on this side for the whole call.
            object[] results = this.Invoke("AddScanResultsToProject", new object[] {
                        sessionId,
                        projectId,
                        scanResults});
            return ((CxWSResponseRunID)(results[0]));
        }
        
        /// <summary>
        /// This signature has no base64 attribute on scanResults. It is still encoded the same way,
        /// because the operation name points the base class at the synchronous method's parameter
        /// metadata.
        /// </summary>
        public System.IAsyncResult BeginAddScanResultsToProject(string sessionId, long projectId, byte[] scanResults, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("AddScanResultsToProject", new object[] {
                        sessionId,
                        projectId,
                        scanResults}, callback, asyncState);
        }
        
        /// <summary>
        /// The returned run response comes from slot 0; faults from the upload are rethrown here.
        /// </summary>
        public CxWSResponseRunID EndAddScanResultsToProject(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((CxWSResponseRunID)(results[0]));
        }
        
        public void AddScanResultsToProjectAsync(string sessionId, long projectId, byte[] scanResults) {
            this.AddScanResultsToProjectAsync(sessionId, projectId, scanResults, null);
        }
        
        /// <summary>
        /// The byte array is placed in the request as it is; the caller should not modify it until
        /// the completion event fires.
        /// </summary>
        public void AddScanResultsToProjectAsync(string sessionId, long projectId, byte[] scanResults, object userState) {
            if ((this.AddScanResultsToProjectOperationCompleted == null)) {
                this.AddScanResultsToProjectOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAddScanResultsToProjectOperationCompleted);
            }
            this.InvokeAsync("AddScanResultsToProject", new object[] {
                        sessionId,
                        projectId,
                        scanResults}, this.AddScanResultsToProjectOperationCompleted, userState);
        }
        
        private void OnAddScanResultsToProjectOperationCompleted(object arg) {
            // If AddScanResultsToProjectCompleted has no handler, the response and any error are
            // dropped.
            if ((this.AddScanResultsToProjectCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.AddScanResultsToProjectCompleted(this, new AddScanResultsToProjectCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Fetches the result collection for one scan; the sessionID spelling matters here for the
        /// same element-name reason as GetSourceCodeForScan.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://Belvelio.com/GetResults", RequestNamespace="http://Belvelio.com/", ResponseNamespace="http://Belvelio.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public CxWSResponseResultCollection GetResults(string sessionID, long scanId) {
            // Synchronous request carrying the session string and the 64-bit scan id.
            object[] results = this.Invoke("GetResults", new object[] {
                        sessionID,
                        scanId});
            // Returns the deserialized result collection from slot 0 of the results.
            return ((CxWSResponseResultCollection)(results[0]));
        }
        
        public System.IAsyncResult BeginGetResults(string sessionID, long scanId, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetResults", new object[] {
                        sessionID,
                        scanId}, callback, asyncState);
        }
        
        /// <summary>
        /// Completes a BeginGetResults call and rethrows any error it produced.
        /// </summary>
        public CxWSResponseResultCollection EndGetResults(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((CxWSResponseResultCollection)(results[0]));
        }
        
        public void GetResultsAsync(string sessionID, long scanId) {
            this.GetResultsAsync(sessionID, scanId, null);
        }
        
        /// <summary>
        /// Event-based form; GetResultsCompleted reports the result collection or the error.
        /// </summary>
        public void GetResultsAsync(string sessionID, long scanId, object userState) {
            if ((this.GetResultsOperationCompleted == null)) {
                this.GetResultsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetResultsOperationCompleted);
            }
            this.InvokeAsync("GetResults", new object[] {
                        sessionID,
                        scanId}, this.GetResultsOperationCompleted, userState);
        }
        
        private void OnGetResultsOperationCompleted(object arg) {
            // The same guard and wrapping pattern as the other completion handlers, here producing
            // GetResultsCompletedEventArgs.
            if ((this.GetResultsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetResultsCompleted(this, new GetResultsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Same argument shape as GetResults, but it returns the summary response type, whose name
        /// is spelled with an uppercase XWS, unlike the other response types.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://Belvelio.com/GetResultSummary", RequestNamespace="http://Belvelio.com/", ResponseNamespace="http://Belvelio.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public CXWSResponseResultSummary GetResultSummary(string sessionID, long scanId) {
            // Blocks until the summary response is deserialized.
            object[] results = this.Invoke("GetResultSummary", new object[] {
                        sessionID,
                        scanId});
            return ((CXWSResponseResultSummary)(results[0]));
        }
        
        public System.IAsyncResult BeginGetResultSummary(string sessionID, long scanId, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetResultSummary", new object[] {
                        sessionID,
                        scanId}, callback, asyncState);
        }
        
        /// <summary>
        /// Returns the summary from a completed Begin call, waiting if it is still running.
        /// </summary>
        public CXWSResponseResultSummary EndGetResultSummary(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((CXWSResponseResultSummary)(results[0]));
        }
        
        public void GetResultSummaryAsync(string sessionID, long scanId) {
            this.GetResultSummaryAsync(sessionID, scanId, null);
        }
        
        /// <summary>
        /// Non-blocking summary request; its outcome is delivered to GetResultSummaryCompleted.
        /// </summary>
        public void GetResultSummaryAsync(string sessionID, long scanId, object userState) {
            if ((this.GetResultSummaryOperationCompleted == null)) {
                this.GetResultSummaryOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetResultSummaryOperationCompleted);
            }
            this.InvokeAsync("GetResultSummary", new object[] {
                        sessionID,
                        scanId}, this.GetResultSummaryOperationCompleted, userState);
        }
        
        private void OnGetResultSummaryOperationCompleted(object arg) {
            // Results for this operation reach only the handlers attached to
            // GetResultSummaryCompleted.
            if ((this.GetResultSummaryCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetResultSummaryCompleted(this, new GetResultSummaryCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Takes only the session string, so the request wrapper holds a single sessionID element.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://Belvelio.com/GetCache", RequestNamespace="http://Belvelio.com/", ResponseNamespace="http://Belvelio.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public CxWSResponseCache GetCache(string sessionID) {
            // The argument array has exactly one element, matching the single parameter.
            object[] results = this.Invoke("GetCache", new object[] {
                        sessionID});
            return ((CxWSResponseCache)(results[0]));
        }
        
        public System.IAsyncResult BeginGetCache(string sessionID, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetCache", new object[] {
                        sessionID}, callback, asyncState);
        }
        
        /// <summary>
        /// Returns the cache response from slot 0 after the call finishes.
        /// </summary>
        public CxWSResponseCache EndGetCache(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((CxWSResponseCache)(results[0]));
        }
        
        public void GetCacheAsync(string sessionID) {
            this.GetCacheAsync(sessionID, null);
        }
        
        /// <summary>
        /// Event-based cache request; the result is reported through GetCacheCompleted.
        /// </summary>
        public void GetCacheAsync(string sessionID, object userState) {
            if ((this.GetCacheOperationCompleted == null)) {
                this.GetCacheOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetCacheOperationCompleted);
            }
            this.InvokeAsync("GetCache", new object[] {
                        sessionID}, this.GetCacheOperationCompleted, userState);
        }
        
        private void OnGetCacheOperationCompleted(object arg) {
            // Without a subscriber the cache response is discarded.
            if ((this.GetCacheCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetCacheCompleted(this, new GetCacheCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Login and SsoLogin are the only operations in this part that take no session string;
        /// they send a Credentials object and an integer lcid. Because of the Wrapped style, the
        /// element names come from applicationCredentials and lcid.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://Belvelio.com/Login", RequestNamespace="http://Belvelio.com/", ResponseNamespace="http://Belvelio.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public CxWSResponseLoginData Login(Credentials applicationCredentials, int lcid) {
            // The Credentials object is serialized into the request body, so its public members
            // appear in the outgoing XML.
            object[] results = this.Invoke("Login", new object[] {
                        applicationCredentials,
                        lcid});
            // Returns the login data response from slot 0; it is null if the response element is
            // empty.
            return ((CxWSResponseLoginData)(results[0]));
        }
        
        public System.IAsyncResult BeginLogin(Credentials applicationCredentials, int lcid, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("Login", new object[] {
                        applicationCredentials,
                        lcid}, callback, asyncState);
        }
        
        /// <summary>
        /// Completes a BeginLogin call; a failed login that the service reports as a SOAP fault is
        /// rethrown here.
        /// </summary>
        public CxWSResponseLoginData EndLogin(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((CxWSResponseLoginData)(results[0]));
        }
        
        public void LoginAsync(Credentials applicationCredentials, int lcid) {
            this.LoginAsync(applicationCredentials, lcid, null);
        }
        
        /// <summary>
        /// Event-based login; the login data or error arrives through LoginCompleted on the
        /// captured context.
        /// </summary>
        public void LoginAsync(Credentials applicationCredentials, int lcid, object userState) {
            if ((this.LoginOperationCompleted == null)) {
                this.LoginOperationCompleted = new System.Threading.SendOrPostCallback(this.OnLoginOperationCompleted);
            }
            this.InvokeAsync("Login", new object[] {
                        applicationCredentials,
                        lcid}, this.LoginOperationCompleted, userState);
        }
        
        private void OnLoginOperationCompleted(object arg) {
            // The login result is delivered only to handlers attached at completion time.
            if ((this.LoginCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.LoginCompleted(this, new LoginCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Same parameters and return type as Login, but it has its own SOAP action and operation
        /// name, so the service tells the two apart only by which one is invoked.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://Belvelio.com/SsoLogin", RequestNamespace="http://Belvelio.com/", ResponseNamespace="http://Belvelio.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public CxWSResponseLoginData SsoLogin(Credentials applicationCredentials, int lcid) {
            // Synchronous request under the SsoLogin name; the argument order matches Login.
            object[] results = this.Invoke("SsoLogin", new object[] {
                        applicationCredentials,
                        lcid});
            return ((CxWSResponseLoginData)(results[0]));
        }
        
        public System.IAsyncResult BeginSsoLogin(Credentials applicationCredentials, int lcid, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("SsoLogin", new object[] {
                        applicationCredentials,
                        lcid}, callback, asyncState);
        }
        
        /// <summary>
        /// Returns the login data from a completed BeginSsoLogin call.
        /// </summary>
        public CxWSResponseLoginData EndSsoLogin(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((CxWSResponseLoginData)(results[0]));
        }
        
        public void SsoLoginAsync(Credentials applicationCredentials, int lcid) {
            this.SsoLoginAsync(applicationCredentials, lcid, null);
        }
        
        /// <summary>
        /// Event-based variant; results go to SsoLoginCompleted, not LoginCompleted, even though
        /// the payload types match.
        /// </summary>
        public void SsoLoginAsync(Credentials applicationCredentials, int lcid, object userState) {
            if ((this.SsoLoginOperationCompleted == null)) {
                this.SsoLoginOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSsoLoginOperationCompleted);
            }
            this.InvokeAsync("SsoLogin", new object[] {
                        applicationCredentials,
                        lcid}, this.SsoLoginOperationCompleted, userState);
        }
        
        private void OnSsoLoginOperationCompleted(object arg) {
            // Wraps the outcome in SsoLoginCompletedEventArgs only when a handler exists.
            if ((this.SsoLoginCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SsoLoginCompleted(this, new SsoLoginCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Sends just the session string and returns the same basic response type as UploadQueries.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://Belvelio.com/Logout", RequestNamespace="http://Belvelio.com/", ResponseNamespace="http://Belvelio.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public CxWSBasicRepsonse Logout(string sessionID) {
            // Blocks until the logout response arrives or a fault is thrown.
            object[] results = this.Invoke("Logout", new object[] {
                        sessionID});
            return ((CxWSBasicRepsonse)(results[0]));
        }
        
        public System.IAsyncResult BeginLogout(string sessionID, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("Logout", new object[] {
                        sessionID}, callback, asyncState);
        }
        
        /// <summary>
        /// Returns the basic response after a BeginLogout call completes.
        /// </summary>
        public CxWSBasicRepsonse EndLogout(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((CxWSBasicRepsonse)(results[0]));
        }
        
        public void LogoutAsync(string sessionID) {
            this.LogoutAsync(sessionID, null);
        }
        
        /// <summary>
        /// Event-based logout; its outcome reaches LogoutCompleted.
        /// </summary>
        public void LogoutAsync(string sessionID, object userState) {
            if ((this.LogoutOperationCompleted == null)) {
                this.LogoutOperationCompleted = new System.Threading.SendOrPostCallback(this.OnLogoutOperationCompleted);
            }
            this.InvokeAsync("Logout", new object[] {
                        sessionID}, this.LogoutOperationCompleted, userState);
        }
        
        private void OnLogoutOperationCompleted(object arg) {
            // If no handler is attached, a logout error is not reported anywhere.
            if ((this.LogoutCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.LogoutCompleted(this, new LogoutCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Session-only request returning the group list response type.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://Belvelio.com/GetAssociatedGroupsList", RequestNamespace="http://Belvelio.com/", ResponseNamespace="http://Belvelio.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public CxWSResponseGroupList GetAssociatedGroupsList(string sessionID) {
            // The single sessionID is the only element in the request wrapper.
            object[] results = this.Invoke("GetAssociatedGroupsList", new object[] {
                        sessionID});
            return ((CxWSResponseGroupList)(results[0]));
        }
        
        public System.IAsyncResult BeginGetAssociatedGroupsList(string sessionID, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetAssociatedGroupsList", new object[] {
                        sessionID}, callback, asyncState);
        }
        
        /// <summary>
        /// Returns the group list from slot 0 once the Begin call has finished.
        /// </summary>
        public CxWSResponseGroupList EndGetAssociatedGroupsList(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((CxWSResponseGroupList)(results[0]));
        }
        
        public void GetAssociatedGroupsListAsync(string sessionID) {
            this.GetAssociatedGroupsListAsync(sessionID, null);
        }
        
        /// <summary>
        /// Non-blocking request; the list arrives through GetAssociatedGroupsListCompleted.
        /// </summary>
        public void GetAssociatedGroupsListAsync(string sessionID, object userState) {
            if ((this.GetAssociatedGroupsListOperationCompleted == null)) {
                this.GetAssociatedGroupsListOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetAssociatedGroupsListOperationCompleted);
            }
            this.InvokeAsync("GetAssociatedGroupsList", new object[] {
                        sessionID}, this.GetAssociatedGroupsListOperationCompleted, userState);
        }
        
        private void OnGetAssociatedGroupsListOperationCompleted(object arg) {
            // The untyped results are wrapped into GetAssociatedGroupsListCompletedEventArgs when
            // a handler exists.
            if ((this.GetAssociatedGroupsListCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetAssociatedGroupsListCompleted(this, new GetAssociatedGroupsListCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Session-only request returning the configuration set list response.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://Belvelio.com/GetConfigurationSetList", RequestNamespace="http://Belvelio.com/", ResponseNamespace="http://Belvelio.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public CxWSResponseConfigSetList GetConfigurationSetList(string sessionID) {
            // Synchronous call with one argument; faults surface as exceptions.
            object[] results = this.Invoke("GetConfigurationSetList", new object[] {
                        sessionID});
            return ((CxWSResponseConfigSetList)(results[0]));
        }
        
        public System.IAsyncResult BeginGetConfigurationSetList(string sessionID, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetConfigurationSetList", new object[] {
                        sessionID}, callback, asyncState);
        }
        
        /// <summary>
        /// Waits for and returns the configuration set list from a BeginGetConfigurationSetList
        /// call.
        /// </summary>
        public CxWSResponseConfigSetList EndGetConfigurationSetList(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((CxWSResponseConfigSetList)(results[0]));
        }
        
        public void GetConfigurationSetListAsync(string sessionID) {
            this.GetConfigurationSetListAsync(sessionID, null);
        }
        
        /// <summary>
        /// Event-based form; the outcome is delivered to GetConfigurationSetListCompleted.
        /// </summary>
        public void GetConfigurationSetListAsync(string sessionID, object userState) {
            if ((this.GetConfigurationSetListOperationCompleted == null)) {
                this.GetConfigurationSetListOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetConfigurationSetListOperationCompleted);
            }
            this.InvokeAsync("GetConfigurationSetList", new object[] {
                        sessionID}, this.GetConfigurationSetListOperationCompleted, userState);
        }
        
        private void OnGetConfigurationSetListOperationCompleted(object arg) {
            // As with every operation here, the completion is dropped when no subscriber is
            // attached.
            if ((this.GetConfigurationSetListCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Converts the base class's untyped completion data into
                // GetConfigurationSetListCompletedEventArgs, keeping the userState the caller
                // supplied.
                this.GetConfigurationSetListCompleted(this, new GetConfigurationSetListCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
    }
}
