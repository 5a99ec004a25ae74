/*
 * Wraps remote SOAP operations of a portal web service as typed methods on a
 * SoapHttpClientProtocol subclass. The operations cover result paths and their file names, results
 * filtered by severity, predefined commands, executable names, permissions, project users, an auto
 * sign-in flag, pivot data and layouts, and short query descriptions. Most operations come in
 * three shapes: a blocking method over Invoke, a Begin/End pair over BeginInvoke and EndInvoke,
 * and an event-based Async method over InvokeAsync. For the event-based shape, a per-operation
 * SendOrPostCallback field is created on first use and sends completion to a private
 * On...Completed handler, which repackages the base class's InvokeCompletedEventArgs into an
 * operation-specific args object and raises the matching Completed event. The operation name
 * string given to the base class must match the proxy method that carries the SOAP attribute, and
 * the object array must list arguments in that method's parameter order.
 */
namespace PriroRia {
    using System.Xml.Serialization;
    using System;
    using System.Web.Services.Protocols;
    using System.ComponentModel;
    using System.Web.Services;
    
    
    public partial class CxPortalWebService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        /// <remarks/>
        public void GetResultPathAsync(string sessionId, long scanId, long pathId, object userState) {
            // The completion delegate is built only the first time a caller starts this operation
            // asynchronously. Later calls reuse the instance stored in the field, so every
            // GetResultPath async call is routed to OnGetResultPathOperationCompleted.
            if ((this.GetResultPathOperationCompleted == null)) {
                // The delegate is bound to the private handler rather than to the public event.
                // This lets the handler turn the base class's generic completion data into
                // GetResultPathCompletedEventArgs before subscribers see it.
                this.GetResultPathOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetResultPathOperationCompleted);
            }
            // InvokeAsync returns at once and the request runs in the background. When it
            // finishes, the callback is posted through the AsyncOperation created for this call,
            // so in an application with a synchronization context the handler runs on the thread
            // that started the call. userState comes back unchanged as the event's UserState, and
            // it is the key CancelAsync uses to cancel this particular call.
            this.InvokeAsync("GetResultPath", new object[] {
                        sessionId,
                        scanId,
                        pathId}, this.GetResultPathOperationCompleted, userState);
        }

        /// <summary>
        /// Runs once for each finished GetResultPath async call. arg is the
        /// InvokeCompletedEventArgs that InvokeAsync builds, carrying the results array, any
        /// exception, the cancelled flag and the caller's userState.
        /// </summary>
        private void OnGetResultPathOperationCompleted(object arg) {
            // When nothing is subscribed to GetResultPathCompleted, the outcome is dropped
            // silently, including any exception held in Error, because nothing on this path
            // rethrows it.
            if ((this.GetResultPathCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Failures are not thrown on this path. A SOAP fault or transport error arrives in
                // invokeArgs.Error and a cancellation in Cancelled, so subscribers must check both
                // before using the result, which the args object receives as invokeArgs.Results.
                this.GetResultPathCompleted(this, new GetResultPathCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://Belvelio.com/GetFileNamesForPath", RequestNamespace="http://Belvelio.com/", ResponseNamespace="http://Belvelio.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public CxWSResponceFileNames GetFileNamesForPath(string sessionId, long scanId, long pathId) {
            // Invoke blocks until the response arrives or fails. It finds this proxy method by the
            // name string and reads its SOAP attribute: the SOAPAction, the namespaces, and the
            // wrapped literal style. Under that style the three arguments are written, in the
            // order given here, as child elements of one GetFileNamesForPath request element. A
            // SOAP fault from the server is thrown from this call as a SoapException.
            object[] results = this.Invoke("GetFileNamesForPath", new object[] {
                        sessionId,
                        scanId,
                        pathId});
            // Invoke's array holds the method's return value at index 0, followed by any out or
            // ref values. This operation has neither, so only the first element is read and cast
            // to the declared response type.
            return ((CxWSResponceFileNames)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetFileNamesForPath(string sessionId, long scanId, long pathId, System.AsyncCallback callback, object asyncState) {
            // Starts the same request without blocking and returns the IAsyncResult that the
            // caller must later pass to EndGetFileNamesForPath. If callback is non-null it is
            // invoked when the response is ready, and asyncState is exposed on the returned
            // IAsyncResult.
            return this.BeginInvoke("GetFileNamesForPath", new object[] {
                        sessionId,
                        scanId,
                        pathId}, callback, asyncState);
        }
        
        /// <remarks/>
        public CxWSResponceFileNames EndGetFileNamesForPath(System.IAsyncResult asyncResult) {
            // EndInvoke waits if the call has not finished yet. Any exception raised during the
            // request is thrown here rather than from the Begin method, so error handling belongs
            // around this call.
            object[] results = this.EndInvoke(asyncResult);
            // Unpacked the same way as in the blocking method: the server's return value is at
            // index 0.
            return ((CxWSResponceFileNames)(results[0]));
        }
        
        /// <remarks/>
        public void GetFileNamesForPathAsync(string sessionId, long scanId, long pathId) {
            // Convenience overload that passes a null userState, so handlers receive null as
            // UserState for calls started this way.
            this.GetFileNamesForPathAsync(sessionId, scanId, pathId, null);
        }
        
        /// <remarks/>
        public void GetFileNamesForPathAsync(string sessionId, long scanId, long pathId, object userState) {
            // Each operation has its own callback field, so completions of GetFileNamesForPath
            // reach only OnGetFileNamesForPathOperationCompleted and never another operation's
            // handler.
            if ((this.GetFileNamesForPathOperationCompleted == null)) {
                this.GetFileNamesForPathOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetFileNamesForPathOperationCompleted);
            }
            // userState is what tells concurrent GetFileNamesForPath calls apart in the completion
            // event. Pass a distinct object for each call when several may be in flight at the
            // same time.
            this.InvokeAsync("GetFileNamesForPath", new object[] {
                        sessionId,
                        scanId,
                        pathId}, this.GetFileNamesForPathOperationCompleted, userState);
        }
        
        private void OnGetFileNamesForPathOperationCompleted(object arg) {
            if ((this.GetFileNamesForPathCompleted != null)) {
                // The cast holds because InvokeAsync hands its callback an
                // InvokeCompletedEventArgs. The other On...Completed handlers in this class rely
                // on the same fact.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Raises the event with this proxy as sender, so a single handler shared across
                // several proxy instances can tell which one finished by inspecting sender.
                this.GetFileNamesForPathCompleted(this, new GetFileNamesForPathCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://Belvelio.com/GetResultPathsForQuery", RequestNamespace="http://Belvelio.com/", ResponseNamespace="http://Belvelio.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public CxWSResponseResultPaths GetResultPathsForQuery(string sessionId, long scanId, long queryId) {
            // The request carries the session id together with a scan identifier and a query
            // identifier. The array positions are matched to the method parameters by position, so
            // reordering the parameters without reordering this array would send values under the
            // wrong element names.
            object[] results = this.Invoke("GetResultPathsForQuery", new object[] {
                        sessionId,
                        scanId,
                        queryId});
            // The response is cast to CxWSResponseResultPaths. A reply of any other type would
            // make this cast throw an InvalidCastException in the caller's thread.
            return ((CxWSResponseResultPaths)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetResultPathsForQuery(string sessionId, long scanId, long queryId, System.AsyncCallback callback, object asyncState) {
            // Begin/End counterpart of GetResultPathsForQuery. The callback runs on a worker
            // thread, with no synchronization context involved, unlike the Async variant below.
            return this.BeginInvoke("GetResultPathsForQuery", new object[] {
                        sessionId,
                        scanId,
                        queryId}, callback, asyncState);
        }
        
        /// <remarks/>
        public CxWSResponseResultPaths EndGetResultPathsForQuery(System.IAsyncResult asyncResult) {
            // Waits if needed and rethrows any request failure, exactly as the Begin/End pairs
            // above do.
            object[] results = this.EndInvoke(asyncResult);
            return ((CxWSResponseResultPaths)(results[0]));
        }
        
        /// <remarks/>
        public void GetResultPathsForQueryAsync(string sessionId, long scanId, long queryId) {
            // Delegates to the four-argument overload with a null userState.
            this.GetResultPathsForQueryAsync(sessionId, scanId, queryId, null);
        }
        
        /// <remarks/>
        public void GetResultPathsForQueryAsync(string sessionId, long scanId, long queryId, object userState) {
            if ((this.GetResultPathsForQueryOperationCompleted == null)) {
                // Created lazily, as for the other operations, and reused for every later
                // GetResultPathsForQuery async call on this proxy instance.
                this.GetResultPathsForQueryOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetResultPathsForQueryOperationCompleted);
            }
            // Takes the same argument order as the blocking call, because both forms resolve the
            // same attributed method by name.
            this.InvokeAsync("GetResultPathsForQuery", new object[] {
                        sessionId,
                        scanId,
                        queryId}, this.GetResultPathsForQueryOperationCompleted, userState);
        }
        
        private void OnGetResultPathsForQueryOperationCompleted(object arg) {
            // When no handler is attached, the completed result and any error are discarded
            // without notice.
            if ((this.GetResultPathsForQueryCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The args object carries Error, Cancelled and UserState straight from the base
                // class, and the results array for its own typed result accessor.
                this.GetResultPathsForQueryCompleted(this, new GetResultPathsForQueryCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://Belvelio.com/GetResultsBySeverity", RequestNamespace="http://Belvelio.com/", ResponseNamespace="http://Belvelio.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public CxWSResponceScanResults GetResultsBySeverity(string sessionId, long scanId, int Severity) {
            // Severity is sent as an int while the identifiers are longs. Under wrapped literal
            // style the XML element names come from the parameter names, so renaming the Severity
            // parameter, including its capital S, changes the request element the server receives.
            object[] results = this.Invoke("GetResultsBySeverity", new object[] {
                        sessionId,
                        scanId,
                        Severity});
            // Returns the scan results response for the requested severity. No filtering happens
            // on the client side; whatever the server sends is passed through.
            return ((CxWSResponceScanResults)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetResultsBySeverity(string sessionId, long scanId, int Severity, System.AsyncCallback callback, object asyncState) {
            // Non-blocking start of GetResultsBySeverity. The int severity goes into the same
            // array position as in the blocking form.
            return this.BeginInvoke("GetResultsBySeverity", new object[] {
                        sessionId,
                        scanId,
                        Severity}, callback, asyncState);
        }
        
        /// <remarks/>
        public CxWSResponceScanResults EndGetResultsBySeverity(System.IAsyncResult asyncResult) {
            // Blocks until the request completes; a fault or transport error is thrown from here.
            object[] results = this.EndInvoke(asyncResult);
            return ((CxWSResponceScanResults)(results[0]));
        }
        
        /// <remarks/>
        public void GetResultsBySeverityAsync(string sessionId, long scanId, int Severity) {
            // Uses a null userState, so calls started through this overload all report null as
            // UserState.
            this.GetResultsBySeverityAsync(sessionId, scanId, Severity, null);
        }
        
        /// <remarks/>
        public void GetResultsBySeverityAsync(string sessionId, long scanId, int Severity, object userState) {
            if ((this.GetResultsBySeverityOperationCompleted == null)) {
                // The handler field is set only when it is still null, so one delegate serves all
                // GetResultsBySeverity async calls made through this proxy.
                this.GetResultsBySeverityOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetResultsBySeverityOperationCompleted);
            }
            // Queues the request and returns at once. The outcome arrives later through
            // GetResultsBySeverityCompleted.
            this.InvokeAsync("GetResultsBySeverity", new object[] {
                        sessionId,
                        scanId,
                        Severity}, this.GetResultsBySeverityOperationCompleted, userState);
        }
        
        private void OnGetResultsBySeverityOperationCompleted(object arg) {
            if ((this.GetResultsBySeverityCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Packages the completion for subscribers. Errors stay in the args object rather
                // than being thrown.
                this.GetResultsBySeverityCompleted(this, new GetResultsBySeverityCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://Belvelio.com/SavePredefinedCommands", RequestNamespace="http://Belvelio.com/", ResponseNamespace="http://Belvelio.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public CxWSBasicRepsonse SavePredefinedCommands(string sessionID, CxPredefinedCommand[] predefinedCommands) {
            // The whole array of commands goes out in one request. With wrapped literal style, the
            // array is written as a sequence of child elements under the predefinedCommands
            // element, in array order.
            object[] results = this.Invoke("SavePredefinedCommands", new object[] {
                        sessionID,
                        predefinedCommands});
            // Save, update and delete operations in this class share the CxWSBasicRepsonse
            // response type, so their outcome is read from that single type rather than from an
            // operation-specific one.
            return ((CxWSBasicRepsonse)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginSavePredefinedCommands(string sessionID, CxPredefinedCommand[] predefinedCommands, System.AsyncCallback callback, object asyncState) {
            // Same two arguments as the blocking save, here followed by the APM callback and
            // state.
            return this.BeginInvoke("SavePredefinedCommands", new object[] {
                        sessionID,
                        predefinedCommands}, callback, asyncState);
        }
        
        /// <remarks/>
        public CxWSBasicRepsonse EndSavePredefinedCommands(System.IAsyncResult asyncResult) {
            // The save's outcome, or its exception, becomes available only here, after the request
            // ends.
            object[] results = this.EndInvoke(asyncResult);
            return ((CxWSBasicRepsonse)(results[0]));
        }
        
        /// <remarks/>
        public void SavePredefinedCommandsAsync(string sessionID, CxPredefinedCommand[] predefinedCommands) {
            // Forwards to the overload that takes userState, passing null.
            this.SavePredefinedCommandsAsync(sessionID, predefinedCommands, null);
        }
        
        /// <remarks/>
        public void SavePredefinedCommandsAsync(string sessionID, CxPredefinedCommand[] predefinedCommands, object userState) {
            if ((this.SavePredefinedCommandsOperationCompleted == null)) {
                // Wires the save's completion to its private handler on the first asynchronous
                // save.
                this.SavePredefinedCommandsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSavePredefinedCommandsOperationCompleted);
            }
            // The commands array is held by reference until the background request serializes it,
            // so changing it right after this call may affect what is sent.
            this.InvokeAsync("SavePredefinedCommands", new object[] {
                        sessionID,
                        predefinedCommands}, this.SavePredefinedCommandsOperationCompleted, userState);
        }
        
        private void OnSavePredefinedCommandsOperationCompleted(object arg) {
            // No subscriber means the save result, and any failure, is never observed by the
            // caller.
            if ((this.SavePredefinedCommandsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Raises SavePredefinedCommandsCompleted with the repackaged results, error,
                // cancellation flag and userState.
                this.SavePredefinedCommandsCompleted(this, new SavePredefinedCommandsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://Belvelio.com/GetPredefinedCommands", RequestNamespace="http://Belvelio.com/", ResponseNamespace="http://Belvelio.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public CxWSResponsePredefinedCommands GetPredefinedCommands(string sessionId) {
            // The only argument is the session id, wrapped in a single-element array.
            object[] results = this.Invoke("GetPredefinedCommands", new object[] {
                        sessionId});
            // Returns the predefined commands response exactly as deserialized from the reply.
            return ((CxWSResponsePredefinedCommands)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetPredefinedCommands(string sessionId, System.AsyncCallback callback, object asyncState) {
            // Starts GetPredefinedCommands in the background; EndGetPredefinedCommands must be
            // called with the returned IAsyncResult to get the response.
            return this.BeginInvoke("GetPredefinedCommands", new object[] {
                        sessionId}, callback, asyncState);
        }
        
        /// <remarks/>
        public CxWSResponsePredefinedCommands EndGetPredefinedCommands(System.IAsyncResult asyncResult) {
            // Any failure of the request is thrown here.
            object[] results = this.EndInvoke(asyncResult);
            return ((CxWSResponsePredefinedCommands)(results[0]));
        }
        
        /// <remarks/>
        public void GetPredefinedCommandsAsync(string sessionId) {
            // Null userState overload, as for the other operations.
            this.GetPredefinedCommandsAsync(sessionId, null);
        }
        
        /// <remarks/>
        public void GetPredefinedCommandsAsync(string sessionId, object userState) {
            if ((this.GetPredefinedCommandsOperationCompleted == null)) {
                // Lazily creates the callback bound to OnGetPredefinedCommandsOperationCompleted.
                this.GetPredefinedCommandsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetPredefinedCommandsOperationCompleted);
            }
            // Starts the request without waiting. Completion is reported through
            // GetPredefinedCommandsCompleted on the captured synchronization context.
            this.InvokeAsync("GetPredefinedCommands", new object[] {
                        sessionId}, this.GetPredefinedCommandsOperationCompleted, userState);
        }
        
        private void OnGetPredefinedCommandsOperationCompleted(object arg) {
            if ((this.GetPredefinedCommandsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Hands subscribers a GetPredefinedCommandsCompletedEventArgs built from the base
                // class's completion data.
                this.GetPredefinedCommandsCompleted(this, new GetPredefinedCommandsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://Belvelio.com/GetExecutableList", RequestNamespace="http://Belvelio.com/", ResponseNamespace="http://Belvelio.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public CxWSResponseNameList GetExecutableList(string sessionId) {
            // Sends only the session id and expects a list of names back.
            object[] results = this.Invoke("GetExecutableList", new object[] {
                        sessionId});
            // The reply is cast to CxWSResponseNameList, the declared return type of this
            // operation.
            return ((CxWSResponseNameList)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetExecutableList(string sessionId, System.AsyncCallback callback, object asyncState) {
            // Asynchronous start of GetExecutableList using the Begin/End pattern.
            return this.BeginInvoke("GetExecutableList", new object[] {
                        sessionId}, callback, asyncState);
        }
        
        /// <remarks/>
        public CxWSResponseNameList EndGetExecutableList(System.IAsyncResult asyncResult) {
            // Blocks until the name list arrives and rethrows any request error.
            object[] results = this.EndInvoke(asyncResult);
            return ((CxWSResponseNameList)(results[0]));
        }
        
        /// <remarks/>
        public void GetExecutableListAsync(string sessionId) {
            // Starts GetExecutableList asynchronously with no user state.
            this.GetExecutableListAsync(sessionId, null);
        }
        
        /// <remarks/>
        public void GetExecutableListAsync(string sessionId, object userState) {
            if ((this.GetExecutableListOperationCompleted == null)) {
                // The first asynchronous GetExecutableList call stores this callback, and later
                // calls reuse it.
                this.GetExecutableListOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetExecutableListOperationCompleted);
            }
            // Queues the request and returns immediately.
            this.InvokeAsync("GetExecutableList", new object[] {
                        sessionId}, this.GetExecutableListOperationCompleted, userState);
        }
        
        private void OnGetExecutableListOperationCompleted(object arg) {
            if ((this.GetExecutableListCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Raises the completed event, which carries either the name list or the error.
                this.GetExecutableListCompleted(this, new GetExecutableListCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://Belvelio.com/UpdatePermission", RequestNamespace="http://Belvelio.com/", ResponseNamespace="http://Belvelio.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public CxWSBasicRepsonse UpdatePermission(string sessionID, CxPermission permission, string teamId) {
            // teamId is passed as a string while the other identifiers in this class are longs.
            // The permission object is serialized in full as the second wrapped element.
            object[] results = this.Invoke("UpdatePermission", new object[] {
                        sessionID,
                        permission,
                        teamId});
            // Returns the shared basic response type, which holds the outcome of the update.
            return ((CxWSBasicRepsonse)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginUpdatePermission(string sessionID, CxPermission permission, string teamId, System.AsyncCallback callback, object asyncState) {
            // Begin variant of UpdatePermission, taking the same three values in the same order.
            return this.BeginInvoke("UpdatePermission", new object[] {
                        sessionID,
                        permission,
                        teamId}, callback, asyncState);
        }
        
        /// <remarks/>
        public CxWSBasicRepsonse EndUpdatePermission(System.IAsyncResult asyncResult) {
            // The update's result, or the exception it raised, is obtained only through this call.
            object[] results = this.EndInvoke(asyncResult);
            return ((CxWSBasicRepsonse)(results[0]));
        }
        
        /// <remarks/>
        public void UpdatePermissionAsync(string sessionID, CxPermission permission, string teamId) {
            // Delegates with a null userState.
            this.UpdatePermissionAsync(sessionID, permission, teamId, null);
        }
        
        /// <remarks/>
        public void UpdatePermissionAsync(string sessionID, CxPermission permission, string teamId, object userState) {
            if ((this.UpdatePermissionOperationCompleted == null)) {
                // Lazily binds the completion callback for UpdatePermission.
                this.UpdatePermissionOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdatePermissionOperationCompleted);
            }
            // Argument order must match the attributed UpdatePermission method, because
            // InvokeAsync resolves it by name just as Invoke does.
            this.InvokeAsync("UpdatePermission", new object[] {
                        sessionID,
                        permission,
                        teamId}, this.UpdatePermissionOperationCompleted, userState);
        }
        
        private void OnUpdatePermissionOperationCompleted(object arg) {
            if ((this.UpdatePermissionCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Delivers UpdatePermissionCompletedEventArgs to subscribers. A failed update
                // shows up in Error, not as an exception.
                this.UpdatePermissionCompleted(this, new UpdatePermissionCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://Belvelio.com/GetProjectAssignUsers", RequestNamespace="http://Belvelio.com/", ResponseNamespace="http://Belvelio.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public CxWSResponseUserData GetProjectAssignUsers(string sessionID, long projectId) {
            // Sends the session id and a project identifier and expects a user data response.
            object[] results = this.Invoke("GetProjectAssignUsers", new object[] {
                        sessionID,
                        projectId});
            // The reply is cast to CxWSResponseUserData.
            return ((CxWSResponseUserData)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetProjectAssignUsers(string sessionID, long projectId, System.AsyncCallback callback, object asyncState) {
            // Begin variant of GetProjectAssignUsers; pair it with EndGetProjectAssignUsers.
            return this.BeginInvoke("GetProjectAssignUsers", new object[] {
                        sessionID,
                        projectId}, callback, asyncState);
        }
        
        /// <remarks/>
        public CxWSResponseUserData EndGetProjectAssignUsers(System.IAsyncResult asyncResult) {
            // Waits for and unpacks the reply. Index 0 holds the return value.
            object[] results = this.EndInvoke(asyncResult);
            return ((CxWSResponseUserData)(results[0]));
        }
        
        /// <remarks/>
        public void GetProjectAssignUsersAsync(string sessionID, long projectId) {
            // Null userState convenience overload.
            this.GetProjectAssignUsersAsync(sessionID, projectId, null);
        }
        
        /// <remarks/>
        public void GetProjectAssignUsersAsync(string sessionID, long projectId, object userState) {
            if ((this.GetProjectAssignUsersOperationCompleted == null)) {
                // Created on the first asynchronous call and kept in the field for reuse.
                this.GetProjectAssignUsersOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetProjectAssignUsersOperationCompleted);
            }
            // Returns at once; the user data arrives through GetProjectAssignUsersCompleted.
            this.InvokeAsync("GetProjectAssignUsers", new object[] {
                        sessionID,
                        projectId}, this.GetProjectAssignUsersOperationCompleted, userState);
        }
        
        private void OnGetProjectAssignUsersOperationCompleted(object arg) {
            if ((this.GetProjectAssignUsersCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Wraps the completion data in GetProjectAssignUsersCompletedEventArgs and raises
                // the event.
                this.GetProjectAssignUsersCompleted(this, new GetProjectAssignUsersCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://Belvelio.com/IsAllowAutoSignIn", RequestNamespace="http://Belvelio.com/", ResponseNamespace="http://Belvelio.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public CxWSResponseBool IsAllowAutoSignIn() {
            // Takes no arguments, so an empty array is passed and no session id is sent. The
            // request element is therefore empty apart from its wrapper.
            object[] results = this.Invoke("IsAllowAutoSignIn", new object[0]);
            // The boolean answer comes back wrapped in a CxWSResponseBool object, not as a bare
            // bool.
            return ((CxWSResponseBool)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginIsAllowAutoSignIn(System.AsyncCallback callback, object asyncState) {
            // Passes an empty argument array, matching the parameterless blocking method.
            return this.BeginInvoke("IsAllowAutoSignIn", new object[0], callback, asyncState);
        }
        
        /// <remarks/>
        public CxWSResponseBool EndIsAllowAutoSignIn(System.IAsyncResult asyncResult) {
            // Rethrows any failure of the IsAllowAutoSignIn request.
            object[] results = this.EndInvoke(asyncResult);
            return ((CxWSResponseBool)(results[0]));
        }
        
        /// <remarks/>
        public void IsAllowAutoSignInAsync() {
            // Passes null as userState to the overload below.
            this.IsAllowAutoSignInAsync(null);
        }
        
        /// <remarks/>
        public void IsAllowAutoSignInAsync(object userState) {
            if ((this.IsAllowAutoSignInOperationCompleted == null)) {
                // Lazily binds the completion handler for IsAllowAutoSignIn.
                this.IsAllowAutoSignInOperationCompleted = new System.Threading.SendOrPostCallback(this.OnIsAllowAutoSignInOperationCompleted);
            }
            // Again an empty argument array, since the operation declares no parameters.
            this.InvokeAsync("IsAllowAutoSignIn", new object[0], this.IsAllowAutoSignInOperationCompleted, userState);
        }
        
        private void OnIsAllowAutoSignInOperationCompleted(object arg) {
            if ((this.IsAllowAutoSignInCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Raises IsAllowAutoSignInCompleted with the wrapped response or the error.
                this.IsAllowAutoSignInCompleted(this, new IsAllowAutoSignInCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://Belvelio.com/GetPivotData", RequestNamespace="http://Belvelio.com/", ResponseNamespace="http://Belvelio.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public CxWSResponsePivotTable GetPivotData(string SessionID, PivotViewClientType viewType) {
            // Sends the session id and a view type. The element names come from SessionID and
            // viewType as written, so their casing is part of the wire format.
            object[] results = this.Invoke("GetPivotData", new object[] {
                        SessionID,
                        viewType});
            // The reply is cast to CxWSResponsePivotTable.
            return ((CxWSResponsePivotTable)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetPivotData(string SessionID, PivotViewClientType viewType, System.AsyncCallback callback, object asyncState) {
            // Begin variant of GetPivotData, taking the same two arguments.
            return this.BeginInvoke("GetPivotData", new object[] {
                        SessionID,
                        viewType}, callback, asyncState);
        }
        
        /// <remarks/>
        public CxWSResponsePivotTable EndGetPivotData(System.IAsyncResult asyncResult) {
            // Blocks until the pivot table arrives and rethrows any request error.
            object[] results = this.EndInvoke(asyncResult);
            return ((CxWSResponsePivotTable)(results[0]));
        }
        
        /// <remarks/>
        public void GetPivotDataAsync(string SessionID, PivotViewClientType viewType) {
            // Null userState overload.
            this.GetPivotDataAsync(SessionID, viewType, null);
        }
        
        /// <remarks/>
        public void GetPivotDataAsync(string SessionID, PivotViewClientType viewType, object userState) {
            if ((this.GetPivotDataOperationCompleted == null)) {
                // Created once and reused for all later GetPivotData async calls.
                this.GetPivotDataOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetPivotDataOperationCompleted);
            }
            // Queues the request; the result is reported through GetPivotDataCompleted.
            this.InvokeAsync("GetPivotData", new object[] {
                        SessionID,
                        viewType}, this.GetPivotDataOperationCompleted, userState);
        }
        
        private void OnGetPivotDataOperationCompleted(object arg) {
            if ((this.GetPivotDataCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Builds GetPivotDataCompletedEventArgs from the base class's completion data and
                // raises the event.
                this.GetPivotDataCompleted(this, new GetPivotDataCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://Belvelio.com/GetPivotLayouts", RequestNamespace="http://Belvelio.com/", ResponseNamespace="http://Belvelio.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public CxWSResponsePivotLayouts GetPivotLayouts(string SessionID) {
            // Requests the saved pivot layouts, sending only the session id.
            object[] results = this.Invoke("GetPivotLayouts", new object[] {
                        SessionID});
            // Returns the layouts response as deserialized.
            return ((CxWSResponsePivotLayouts)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetPivotLayouts(string SessionID, System.AsyncCallback callback, object asyncState) {
            // Asynchronous start of GetPivotLayouts.
            return this.BeginInvoke("GetPivotLayouts", new object[] {
                        SessionID}, callback, asyncState);
        }
        
        /// <remarks/>
        public CxWSResponsePivotLayouts EndGetPivotLayouts(System.IAsyncResult asyncResult) {
            // The layouts, or the request's exception, become available here.
            object[] results = this.EndInvoke(asyncResult);
            return ((CxWSResponsePivotLayouts)(results[0]));
        }
        
        /// <remarks/>
        public void GetPivotLayoutsAsync(string SessionID) {
            // Delegates with null userState.
            this.GetPivotLayoutsAsync(SessionID, null);
        }
        
        /// <remarks/>
        public void GetPivotLayoutsAsync(string SessionID, object userState) {
            if ((this.GetPivotLayoutsOperationCompleted == null)) {
                // Lazily binds the handler for GetPivotLayouts completions.
                this.GetPivotLayoutsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetPivotLayoutsOperationCompleted);
            }
            // Starts the request and returns without waiting.
            this.InvokeAsync("GetPivotLayouts", new object[] {
                        SessionID}, this.GetPivotLayoutsOperationCompleted, userState);
        }
        
        private void OnGetPivotLayoutsOperationCompleted(object arg) {
            if ((this.GetPivotLayoutsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Raises GetPivotLayoutsCompleted for subscribers.
                this.GetPivotLayoutsCompleted(this, new GetPivotLayoutsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://Belvelio.com/SavePivotLayout", RequestNamespace="http://Belvelio.com/", ResponseNamespace="http://Belvelio.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public CxWSBasicRepsonse SavePivotLayout(string SessionID, CxPivotLayout layout) {
            // Sends one CxPivotLayout object, serialized in full as the second wrapped element
            // after the session id.
            object[] results = this.Invoke("SavePivotLayout", new object[] {
                        SessionID,
                        layout});
            // Returns the shared basic response, from which the outcome of the save is read.
            return ((CxWSBasicRepsonse)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginSavePivotLayout(string SessionID, CxPivotLayout layout, System.AsyncCallback callback, object asyncState) {
            // Begin variant of SavePivotLayout.
            return this.BeginInvoke("SavePivotLayout", new object[] {
                        SessionID,
                        layout}, callback, asyncState);
        }
        
        /// <remarks/>
        public CxWSBasicRepsonse EndSavePivotLayout(System.IAsyncResult asyncResult) {
            // Rethrows any failure from the save request.
            object[] results = this.EndInvoke(asyncResult);
            return ((CxWSBasicRepsonse)(results[0]));
        }
        
        /// <remarks/>
        public void SavePivotLayoutAsync(string SessionID, CxPivotLayout layout) {
            // Null userState convenience overload.
            this.SavePivotLayoutAsync(SessionID, layout, null);
        }
        
        /// <remarks/>
        public void SavePivotLayoutAsync(string SessionID, CxPivotLayout layout, object userState) {
            if ((this.SavePivotLayoutOperationCompleted == null)) {
                // Binds the save's completion handler on first use.
                this.SavePivotLayoutOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSavePivotLayoutOperationCompleted);
            }
            // The layout object is kept by reference until the background request serializes it.
            this.InvokeAsync("SavePivotLayout", new object[] {
                        SessionID,
                        layout}, this.SavePivotLayoutOperationCompleted, userState);
        }
        
        private void OnSavePivotLayoutOperationCompleted(object arg) {
            if ((this.SavePivotLayoutCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Delivers SavePivotLayoutCompletedEventArgs; failures are carried in Error.
                this.SavePivotLayoutCompleted(this, new SavePivotLayoutCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://Belvelio.com/DeletePivotLayout", RequestNamespace="http://Belvelio.com/", ResponseNamespace="http://Belvelio.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public CxWSBasicRepsonse DeletePivotLayout(string SessionID, long LayoutID) {
            // Identifies the layout to delete by a long LayoutID. The element name follows the
            // parameter name exactly.
            object[] results = this.Invoke("DeletePivotLayout", new object[] {
                        SessionID,
                        LayoutID});
            // Returns the shared basic response describing the delete's outcome.
            return ((CxWSBasicRepsonse)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginDeletePivotLayout(string SessionID, long LayoutID, System.AsyncCallback callback, object asyncState) {
            // Begin variant of DeletePivotLayout.
            return this.BeginInvoke("DeletePivotLayout", new object[] {
                        SessionID,
                        LayoutID}, callback, asyncState);
        }
        
        /// <remarks/>
        public CxWSBasicRepsonse EndDeletePivotLayout(System.IAsyncResult asyncResult) {
            // Waits for the delete to finish and rethrows any error from it.
            object[] results = this.EndInvoke(asyncResult);
            return ((CxWSBasicRepsonse)(results[0]));
        }
        
        /// <remarks/>
        public void DeletePivotLayoutAsync(string SessionID, long LayoutID) {
            // Delegates with null userState.
            this.DeletePivotLayoutAsync(SessionID, LayoutID, null);
        }
        
        /// <remarks/>
        public void DeletePivotLayoutAsync(string SessionID, long LayoutID, object userState) {
            if ((this.DeletePivotLayoutOperationCompleted == null)) {
                // Lazily binds the delete's completion callback.
                this.DeletePivotLayoutOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDeletePivotLayoutOperationCompleted);
            }
            // Starts the delete without blocking; the outcome arrives through
            // DeletePivotLayoutCompleted.
            this.InvokeAsync("DeletePivotLayout", new object[] {
                        SessionID,
                        LayoutID}, this.DeletePivotLayoutOperationCompleted, userState);
        }
        
        private void OnDeletePivotLayoutOperationCompleted(object arg) {
            if ((this.DeletePivotLayoutCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Raises DeletePivotLayoutCompleted with the repackaged completion data.
                this.DeletePivotLayoutCompleted(this, new DeletePivotLayoutCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://Belvelio.com/GetQueryShortDescription", RequestNamespace="http://Belvelio.com/", ResponseNamespace="http://Belvelio.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public CxWSResponseShortQueryDescription GetQueryShortDescription(string sessionId, long queryId) {
            // Blocking call that sends the session id and a query identifier. It is wrapped and
            // serialized like the other operations, and a SOAP fault is thrown as an exception.
            object[] results = this.Invoke("GetQueryShortDescription", new object[] {
                        sessionId,
                        queryId});
            // The short description response is read from index 0 of the results array.
            return ((CxWSResponseShortQueryDescription)(results[0]));
        }
    }
}
