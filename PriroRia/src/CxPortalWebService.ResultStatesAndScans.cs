#pragma warning disable 1591

namespace PriroRia {
    using System;
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    using System.ComponentModel;
    
    
    public partial class CxPortalWebService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <remarks/>
        public void ResetIgnorePathAsync(string sessionID, long ProjectId, object userState) {
            // The callback delegate is built on first use and kept in the field, so later
            // ResetIgnorePath calls reuse the same instance instead of allocating a new delegate
            // every time.
            if ((this.ResetIgnorePathOperationCompleted == null)) {
                this.ResetIgnorePathOperationCompleted = new System.Threading.SendOrPostCallback(this.OnResetIgnorePathOperationCompleted);
            }
            // InvokeAsync returns at once and runs the request in the background. It later posts
            // OnResetIgnorePathOperationCompleted through the SynchronizationContext that was
            // current at this call, so a call started on a UI thread completes back on that
            // thread. userState is the key CancelAsync uses to cancel this particular call.
            this.InvokeAsync("ResetIgnorePath", new object[] {
                        sessionID,
                        ProjectId}, this.ResetIgnorePathOperationCompleted, userState);
        }
        
        /// <summary>
        /// Runs on the posted context when a ResetIgnorePath call ends, whether it succeeded,
        /// failed or was cancelled. The cast below expects the base to pass an
        /// InvokeCompletedEventArgs and would throw InvalidCastException for anything else.
        /// </summary>
        private void OnResetIgnorePathOperationCompleted(object arg) {
            // With no handler attached the outcome is dropped, including any Error, so a failed
            // asynchronous call raises nothing unless a handler is subscribed before the call
            // finishes.
            if ((this.resetIgnorePathCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Results, Error, Cancelled and UserState pass through unchanged, so the
                // subscriber sees the same userState object that was given to
                // ResetIgnorePathAsync.
                this.resetIgnorePathCompleted(this, new ResetIgnorePathCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://Belvelio.com/SetFalsePositiveFlag", RequestNamespace="http://Belvelio.com/", ResponseNamespace="http://Belvelio.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public CxWSBasicRepsonse SetFalsePositiveFlag(string sessionID, long ResultId, long PathId, long projectId, bool falsePositiveFlag) {
            // Invoke looks up this method's SOAP metadata by the name string, so the string must
            // match the method name exactly, and the array order must match the parameter order.
            // In wrapped literal style each parameter becomes a child element named after the
            // parameter, so renaming one changes the request. A SOAP fault from the server
            // surfaces here as a SoapException.
            object[] results = this.Invoke("SetFalsePositiveFlag", new object[] {
                        sessionID,
                        ResultId,
                        PathId,
                        projectId,
                        falsePositiveFlag});
            // Element zero of the result array is the operation's return value. If the
            // deserializer left it null, the cast yields null rather than throwing.
            return ((CxWSBasicRepsonse)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginSetFalsePositiveFlag(string sessionID, long ResultId, long PathId, long projectId, bool falsePositiveFlag, System.AsyncCallback callback, object asyncState) {
            // Starts the same request as SetFalsePositiveFlag without blocking. callback is called
            // on completion without being marshaled back to the caller's context, and asyncState
            // comes back unchanged as the IAsyncResult's AsyncState.
            return this.BeginInvoke("SetFalsePositiveFlag", new object[] {
                        sessionID,
                        ResultId,
                        PathId,
                        projectId,
                        falsePositiveFlag}, callback, asyncState);
        }
        
        /// <remarks/>
        public CxWSBasicRepsonse EndSetFalsePositiveFlag(System.IAsyncResult asyncResult) {
            // EndInvoke waits if the request has not finished yet, and rethrows any failure from
            // it, so errors from the Begin form appear here rather than in
            // BeginSetFalsePositiveFlag.
            object[] results = this.EndInvoke(asyncResult);
            // The result array has the same shape as in the blocking form, so the same
            // element-zero cast applies whichever call style produced it.
            return ((CxWSBasicRepsonse)(results[0]));
        }
        
        /// <remarks/>
        public void SetFalsePositiveFlagAsync(string sessionID, long ResultId, long PathId, long projectId, bool falsePositiveFlag) {
            // This overload passes null as userState, so every call started through it shares the
            // same state and their completion events cannot be told apart by UserState.
            this.SetFalsePositiveFlagAsync(sessionID, ResultId, PathId, projectId, falsePositiveFlag, null);
        }
        
        /// <remarks/>
        public void SetFalsePositiveFlagAsync(string sessionID, long ResultId, long PathId, long projectId, bool falsePositiveFlag, object userState) {
            // This is the only link between InvokeAsync finishing and
            // OnSetFalsePositiveFlagOperationCompleted running; without the assignment the
            // completion would have no callback to post.
            if ((this.SetFalsePositiveFlagOperationCompleted == null)) {
                this.SetFalsePositiveFlagOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSetFalsePositiveFlagOperationCompleted);
            }
            // The argument order must stay identical to the blocking and Begin forms because all
            // three resolve the same method metadata by name; adding a parameter means changing
            // all three arrays in step.
            this.InvokeAsync("SetFalsePositiveFlag", new object[] {
                        sessionID,
                        ResultId,
                        PathId,
                        projectId,
                        falsePositiveFlag}, this.SetFalsePositiveFlagOperationCompleted, userState);
        }
        
        private void OnSetFalsePositiveFlagOperationCompleted(object arg) {
            // A subscriber attached after the call has finished is never told about it, because
            // the check happens only once, at completion time.
            if ((this.setFalsePositiveFlagCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The wrapped Results array carries the CxWSBasicRepsonse at element zero, exactly
                // as Invoke returns it in the blocking form.
                this.setFalsePositiveFlagCompleted(this, new SetFalsePositiveFlagCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://Belvelio.com/UpdateResultComment", RequestNamespace="http://Belvelio.com/", ResponseNamespace="http://Belvelio.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public CxWSBasicRepsonse UpdateResultComment(string sessionID, long ResultId, long PathId, long projectId, string comment) {
            // No argument is checked on the client side. Zero or negative identifiers and an empty
            // or null comment are sent to the server as given, and the outcome arrives in the
            // returned object or as a SoapException.
            object[] results = this.Invoke("UpdateResultComment", new object[] {
                        sessionID,
                        ResultId,
                        PathId,
                        projectId,
                        comment});
            // Only a transport error or SOAP fault throws; any other server response is returned
            // as the cast object for the caller to inspect.
            return ((CxWSBasicRepsonse)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginUpdateResultComment(string sessionID, long ResultId, long PathId, long projectId, string comment, System.AsyncCallback callback, object asyncState) {
            // Same five arguments in the same order as UpdateResultComment; the returned
            // IAsyncResult must be handed to EndUpdateResultComment to collect the response or the
            // error.
            return this.BeginInvoke("UpdateResultComment", new object[] {
                        sessionID,
                        ResultId,
                        PathId,
                        projectId,
                        comment}, callback, asyncState);
        }
        
        /// <remarks/>
        public CxWSBasicRepsonse EndUpdateResultComment(System.IAsyncResult asyncResult) {
            // Call once per Begin; it blocks until completion if needed and rethrows a failure
            // from the request.
            object[] results = this.EndInvoke(asyncResult);
            return ((CxWSBasicRepsonse)(results[0]));
        }
        
        /// <remarks/>
        public void UpdateResultCommentAsync(string sessionID, long ResultId, long PathId, long projectId, string comment) {
            // Delegates with a null userState, so overlapping comment updates started this way are
            // indistinguishable in their completion events.
            this.UpdateResultCommentAsync(sessionID, ResultId, PathId, projectId, comment, null);
        }
        
        /// <remarks/>
        public void UpdateResultCommentAsync(string sessionID, long ResultId, long PathId, long projectId, string comment, object userState) {
            // Built once and reused, like the callbacks of the other operations, so repeated
            // UpdateResultCommentAsync calls share a single delegate.
            if ((this.UpdateResultCommentOperationCompleted == null)) {
                this.UpdateResultCommentOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateResultCommentOperationCompleted);
            }
            // The comment string is carried in the same position as in the blocking form, last of
            // the five arguments.
            this.InvokeAsync("UpdateResultComment", new object[] {
                        sessionID,
                        ResultId,
                        PathId,
                        projectId,
                        comment}, this.UpdateResultCommentOperationCompleted, userState);
        }
        
        private void OnUpdateResultCommentOperationCompleted(object arg) {
            // The check makes subscribing optional; fire-and-forget callers that attach nothing
            // simply lose the response and any error.
            if ((this.updateResultCommentCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // UpdateResultCommentCompletedEventArgs receives the raw results array, with the
                // response at element zero.
                this.updateResultCommentCompleted(this, new UpdateResultCommentCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://Belvelio.com/UpdateResultState", RequestNamespace="http://Belvelio.com/", ResponseNamespace="http://Belvelio.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public CxWSBasicRepsonse UpdateResultState(string sessionID, long scanId, long PathId, long projectId, string Remarks, int ResultLabelType, string data) {
            // The second argument is a scan identifier here, while the comment and false-positive
            // calls take a result identifier in that position. ResultLabelType goes out as a plain
            // int and data as a string, and neither is validated before sending.
            object[] results = this.Invoke("UpdateResultState", new object[] {
                        sessionID,
                        scanId,
                        PathId,
                        projectId,
                        Remarks,
                        ResultLabelType,
                        data});
            // Returns the same response type as the single-field update calls, so callers can
            // handle all of them the same way.
            return ((CxWSBasicRepsonse)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginUpdateResultState(string sessionID, long scanId, long PathId, long projectId, string Remarks, int ResultLabelType, string data, System.AsyncCallback callback, object asyncState) {
            // Seven arguments plus callback and asyncState; their order must match
            // UpdateResultState because BeginInvoke resolves the same metadata by name.
            return this.BeginInvoke("UpdateResultState", new object[] {
                        sessionID,
                        scanId,
                        PathId,
                        projectId,
                        Remarks,
                        ResultLabelType,
                        data}, callback, asyncState);
        }
        
        /// <remarks/>
        public CxWSBasicRepsonse EndUpdateResultState(System.IAsyncResult asyncResult) {
            // Rethrows any failure from the request, including a SOAP fault, at the point of End
            // rather than at Begin.
            object[] results = this.EndInvoke(asyncResult);
            return ((CxWSBasicRepsonse)(results[0]));
        }
        
        /// <remarks/>
        public void UpdateResultStateAsync(string sessionID, long scanId, long PathId, long projectId, string Remarks, int ResultLabelType, string data) {
            // Passes null as userState; use the longer overload when several state updates may be
            // pending at once.
            this.UpdateResultStateAsync(sessionID, scanId, PathId, projectId, Remarks, ResultLabelType, data, null);
        }
        
        /// <remarks/>
        public void UpdateResultStateAsync(string sessionID, long scanId, long PathId, long projectId, string Remarks, int ResultLabelType, string data, object userState) {
            // The field is shared by all UpdateResultStateAsync calls on this instance, so it is
            // set only while it is still null.
            if ((this.UpdateResultStateOperationCompleted == null)) {
                this.UpdateResultStateOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateResultStateOperationCompleted);
            }
            // All seven values are boxed into the array, so ResultLabelType travels as a boxed int
            // and is written as an integer element.
            this.InvokeAsync("UpdateResultState", new object[] {
                        sessionID,
                        scanId,
                        PathId,
                        projectId,
                        Remarks,
                        ResultLabelType,
                        data}, this.UpdateResultStateOperationCompleted, userState);
        }
        
        private void OnUpdateResultStateOperationCompleted(object arg) {
            // Without a subscriber the response and any error from the state update are discarded.
            if ((this.updateResultStateCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The args object receives the same userState that was given to
                // UpdateResultStateAsync, so a handler can match the completion to its request.
                this.updateResultStateCompleted(this, new UpdateResultStateCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://Belvelio.com/UpdateSetOfResultState", RequestNamespace="http://Belvelio.com/", ResponseNamespace="http://Belvelio.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public CxWSBasicRepsonse UpdateSetOfResultState(string sessionID, ResultStateData[] resultsStates) {
            // The whole ResultStateData array goes in one request as a single element holding one
            // child per entry, so a batch of updates costs one round trip. An empty array is still
            // sent, and a null one is passed to the serializer as is.
            object[] results = this.Invoke("UpdateSetOfResultState", new object[] {
                        sessionID,
                        resultsStates});
            // One CxWSBasicRepsonse covers the whole batch rather than one per entry.
            return ((CxWSBasicRepsonse)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginUpdateSetOfResultState(string sessionID, ResultStateData[] resultsStates, System.AsyncCallback callback, object asyncState) {
            // Begin form of the batch call; the array reference is captured in the argument array,
            // so changing its entries before the request is serialized can alter what is sent.
            return this.BeginInvoke("UpdateSetOfResultState", new object[] {
                        sessionID,
                        resultsStates}, callback, asyncState);
        }
        
        /// <remarks/>
        public CxWSBasicRepsonse EndUpdateSetOfResultState(System.IAsyncResult asyncResult) {
            // Waits for the batch request and rethrows its failure here.
            object[] results = this.EndInvoke(asyncResult);
            return ((CxWSBasicRepsonse)(results[0]));
        }
        
        /// <remarks/>
        public void UpdateSetOfResultStateAsync(string sessionID, ResultStateData[] resultsStates) {
            // Passes null as userState, sharing it with every other batch started through this
            // overload.
            this.UpdateSetOfResultStateAsync(sessionID, resultsStates, null);
        }
        
        /// <remarks/>
        public void UpdateSetOfResultStateAsync(string sessionID, ResultStateData[] resultsStates, object userState) {
            // Lazily created and then reused for every later batch call on this instance.
            if ((this.UpdateSetOfResultStateOperationCompleted == null)) {
                this.UpdateSetOfResultStateOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateSetOfResultStateOperationCompleted);
            }
            // Only two arguments cross the wire here: the session string and the batch array.
            this.InvokeAsync("UpdateSetOfResultState", new object[] {
                        sessionID,
                        resultsStates}, this.UpdateSetOfResultStateOperationCompleted, userState);
        }
        
        private void OnUpdateSetOfResultStateOperationCompleted(object arg) {
            // Nothing is raised when no handler is attached, so the batch outcome is then not
            // observable by the caller.
            if ((this.updateSetOfResultStateCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // UpdateSetOfResultStateCompletedEventArgs gets the raw results, with the single
                // batch response at element zero.
                this.updateSetOfResultStateCompleted(this, new UpdateSetOfResultStateCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://Belvelio.com/RunScanWithExistingProject", RequestNamespace="http://Belvelio.com/", ResponseNamespace="http://Belvelio.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public CxWSResponseRunID RunScanWithExistingProject(string sessionId, string projectName) {
            // The project is named by a string rather than a numeric id, and the session parameter
            // is spelled sessionId. Because parameter names become element names in wrapped style,
            // it must not be renamed to match the sessionID spelling of the other calls.
            object[] results = this.Invoke("RunScanWithExistingProject", new object[] {
                        sessionId,
                        projectName});
            // Unlike the update calls, this returns CxWSResponseRunID, the one response type in
            // this group specific to starting a scan.
            return ((CxWSResponseRunID)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginRunScanWithExistingProject(string sessionId, string projectName, System.AsyncCallback callback, object asyncState) {
            // The name string must stay identical to the method name for BeginInvoke to find the
            // matching metadata.
            return this.BeginInvoke("RunScanWithExistingProject", new object[] {
                        sessionId,
                        projectName}, callback, asyncState);
        }
        
        /// <remarks/>
        public CxWSResponseRunID EndRunScanWithExistingProject(System.IAsyncResult asyncResult) {
            // Completion or failure of the scan request is observed here; EndInvoke rethrows
            // errors from the call.
            object[] results = this.EndInvoke(asyncResult);
            return ((CxWSResponseRunID)(results[0]));
        }
        
        /// <remarks/>
        public void RunScanWithExistingProjectAsync(string sessionId, string projectName) {
            // Passes null as userState, so concurrent scan requests started this way share the
            // same state in their completion events.
            this.RunScanWithExistingProjectAsync(sessionId, projectName, null);
        }
        
        /// <remarks/>
        public void RunScanWithExistingProjectAsync(string sessionId, string projectName, object userState) {
            // Built on first use and shared by every later RunScanWithExistingProjectAsync call on
            // this instance.
            if ((this.RunScanWithExistingProjectOperationCompleted == null)) {
                this.RunScanWithExistingProjectOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRunScanWithExistingProjectOperationCompleted);
            }
            // Argument order matches the blocking form: session first, then the project name.
            this.InvokeAsync("RunScanWithExistingProject", new object[] {
                        sessionId,
                        projectName}, this.RunScanWithExistingProjectOperationCompleted, userState);
        }
        
        private void OnRunScanWithExistingProjectOperationCompleted(object arg) {
            // Without a subscriber the CxWSResponseRunID is never delivered to the caller.
            if ((this.runScanWithExistingProjectCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // RunScanWithExistingProjectCompletedEventArgs receives the raw array, with the
                // run-id response at element zero.
                this.runScanWithExistingProjectCompleted(this, new RunScanWithExistingProjectCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://Belvelio.com/GetScansDisplayData", RequestNamespace="http://Belvelio.com/", ResponseNamespace="http://Belvelio.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public CxWSResponseScansDisplayData GetScansDisplayData(string sessionID, long projectID) {
            // Scoped to one project by projectID; GetScansDisplayDataForAllProjects returns the
            // same CxWSResponseScansDisplayData type without that filter, so the two calls can
            // share handling code.
            object[] results = this.Invoke("GetScansDisplayData", new object[] {
                        sessionID,
                        projectID});
            // The cast expects the deserializer to have built a CxWSResponseScansDisplayData for
            // element zero.
            return ((CxWSResponseScansDisplayData)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetScansDisplayData(string sessionID, long projectID, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetScansDisplayData", new object[] {
                        sessionID,
                        projectID}, callback, asyncState);
        }
        
        /// <remarks/>
        public CxWSResponseScansDisplayData EndGetScansDisplayData(System.IAsyncResult asyncResult) {
            // Waits for the per-project request and rethrows any failure from it.
            object[] results = this.EndInvoke(asyncResult);
            return ((CxWSResponseScansDisplayData)(results[0]));
        }
        
        /// <remarks/>
        public void GetScansDisplayDataAsync(string sessionID, long projectID) {
            this.GetScansDisplayDataAsync(sessionID, projectID, null);
        }
        
        /// <remarks/>
        public void GetScansDisplayDataAsync(string sessionID, long projectID, object userState) {
            // Created once per instance and reused by later GetScansDisplayDataAsync calls.
            if ((this.GetScansDisplayDataOperationCompleted == null)) {
                this.GetScansDisplayDataOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetScansDisplayDataOperationCompleted);
            }
            this.InvokeAsync("GetScansDisplayData", new object[] {
                        sessionID,
                        projectID}, this.GetScansDisplayDataOperationCompleted, userState);
        }
        
        private void OnGetScansDisplayDataOperationCompleted(object arg) {
            if ((this.getScansDisplayDataCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Completion args keep the userState, which lets a handler tell which project's
                // request has finished.
                this.getScansDisplayDataCompleted(this, new GetScansDisplayDataCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://Belvelio.com/DeleteScan", RequestNamespace="http://Belvelio.com/", ResponseNamespace="http://Belvelio.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public CxWSBasicRepsonse DeleteScan(string sessionID, long ScanID) {
            // The scan is identified only by ScanID; the capitalized parameter name is what the
            // request element will be called.
            object[] results = this.Invoke("DeleteScan", new object[] {
                        sessionID,
                        ScanID});
            return ((CxWSBasicRepsonse)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginDeleteScan(string sessionID, long ScanID, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("DeleteScan", new object[] {
                        sessionID,
                        ScanID}, callback, asyncState);
        }
        
        /// <remarks/>
        public CxWSBasicRepsonse EndDeleteScan(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((CxWSBasicRepsonse)(results[0]));
        }
        
        /// <remarks/>
        public void DeleteScanAsync(string sessionID, long ScanID) {
            this.DeleteScanAsync(sessionID, ScanID, null);
        }
        
        /// <remarks/>
        public void DeleteScanAsync(string sessionID, long ScanID, object userState) {
            if ((this.DeleteScanOperationCompleted == null)) {
                this.DeleteScanOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDeleteScanOperationCompleted);
            }
            // Session and scan identifier go in the same order as in the blocking DeleteScan.
            this.InvokeAsync("DeleteScan", new object[] {
                        sessionID,
                        ScanID}, this.DeleteScanOperationCompleted, userState);
        }
        
        private void OnDeleteScanOperationCompleted(object arg) {
            if ((this.deleteScanCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The deletion response reaches the caller only through this event in the Async
                // form.
                this.deleteScanCompleted(this, new DeleteScanCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://Belvelio.com/GetScanProperties", RequestNamespace="http://Belvelio.com/", ResponseNamespace="http://Belvelio.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public CxWSResponseScanProperties GetScanProperties(string sessionID, long ScanID) {
            // Returns CxWSResponseScanProperties instead of the basic response type used by the
            // update and delete calls.
            object[] results = this.Invoke("GetScanProperties", new object[] {
                        sessionID,
                        ScanID});
            return ((CxWSResponseScanProperties)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetScanProperties(string sessionID, long ScanID, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetScanProperties", new object[] {
                        sessionID,
                        ScanID}, callback, asyncState);
        }
        
        /// <remarks/>
        public CxWSResponseScanProperties EndGetScanProperties(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((CxWSResponseScanProperties)(results[0]));
        }
        
        /// <remarks/>
        public void GetScanPropertiesAsync(string sessionID, long ScanID) {
            this.GetScanPropertiesAsync(sessionID, ScanID, null);
        }
        
        /// <remarks/>
        public void GetScanPropertiesAsync(string sessionID, long ScanID, object userState) {
            if ((this.GetScanPropertiesOperationCompleted == null)) {
                this.GetScanPropertiesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetScanPropertiesOperationCompleted);
            }
            // The argument array must match the blocking form, since both resolve the same
            // metadata by name.
            this.InvokeAsync("GetScanProperties", new object[] {
                        sessionID,
                        ScanID}, this.GetScanPropertiesOperationCompleted, userState);
        }
        
        private void OnGetScanPropertiesOperationCompleted(object arg) {
            if ((this.getScanPropertiesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getScanPropertiesCompleted(this, new GetScanPropertiesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://Belvelio.com/UpdateScanComment", RequestNamespace="http://Belvelio.com/", ResponseNamespace="http://Belvelio.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public CxWSBasicRepsonse UpdateScanComment(string sessionID, long ScanID, string Comment) {
            // Comment is sent under its own capitalized name, which differs from the lowercase
            // comment parameter of UpdateResultComment; each keeps its own element name.
            object[] results = this.Invoke("UpdateScanComment", new object[] {
                        sessionID,
                        ScanID,
                        Comment});
            return ((CxWSBasicRepsonse)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginUpdateScanComment(string sessionID, long ScanID, string Comment, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("UpdateScanComment", new object[] {
                        sessionID,
                        ScanID,
                        Comment}, callback, asyncState);
        }
        
        /// <remarks/>
        public CxWSBasicRepsonse EndUpdateScanComment(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((CxWSBasicRepsonse)(results[0]));
        }
        
        /// <remarks/>
        public void UpdateScanCommentAsync(string sessionID, long ScanID, string Comment) {
            this.UpdateScanCommentAsync(sessionID, ScanID, Comment, null);
        }
        
        /// <remarks/>
        public void UpdateScanCommentAsync(string sessionID, long ScanID, string Comment, object userState) {
            if ((this.UpdateScanCommentOperationCompleted == null)) {
                this.UpdateScanCommentOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateScanCommentOperationCompleted);
            }
            // The comment string is the third argument, after session and scan identifier, as in
            // the blocking form.
            this.InvokeAsync("UpdateScanComment", new object[] {
                        sessionID,
                        ScanID,
                        Comment}, this.UpdateScanCommentOperationCompleted, userState);
        }
        
        private void OnUpdateScanCommentOperationCompleted(object arg) {
            if ((this.updateScanCommentCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.updateScanCommentCompleted(this, new UpdateScanCommentCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://Belvelio.com/GetScansDisplayDataForAllProjects", RequestNamespace="http://Belvelio.com/", ResponseNamespace="http://Belvelio.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public CxWSResponseScansDisplayData GetScansDisplayDataForAllProjects(string sessionID) {
            // The array has one element, the session string, because this call is not scoped to a
            // project.
            object[] results = this.Invoke("GetScansDisplayDataForAllProjects", new object[] {
                        sessionID});
            return ((CxWSResponseScansDisplayData)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetScansDisplayDataForAllProjects(string sessionID, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetScansDisplayDataForAllProjects", new object[] {
                        sessionID}, callback, asyncState);
        }
        
        /// <remarks/>
        public CxWSResponseScansDisplayData EndGetScansDisplayDataForAllProjects(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((CxWSResponseScansDisplayData)(results[0]));
        }
        
        /// <remarks/>
        public void GetScansDisplayDataForAllProjectsAsync(string sessionID) {
            this.GetScansDisplayDataForAllProjectsAsync(sessionID, null);
        }
        
        /// <remarks/>
        public void GetScansDisplayDataForAllProjectsAsync(string sessionID, object userState) {
            if ((this.GetScansDisplayDataForAllProjectsOperationCompleted == null)) {
                this.GetScansDisplayDataForAllProjectsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetScansDisplayDataForAllProjectsOperationCompleted);
            }
            // Same single-argument array as the blocking form, plus the shared callback and the
            // caller's userState.
            this.InvokeAsync("GetScansDisplayDataForAllProjects", new object[] {
                        sessionID}, this.GetScansDisplayDataForAllProjectsOperationCompleted, userState);
        }
        
        private void OnGetScansDisplayDataForAllProjectsOperationCompleted(object arg) {
            if ((this.getScansDisplayDataForAllProjectsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getScansDisplayDataForAllProjectsCompleted(this, new GetScansDisplayDataForAllProjectsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://Belvelio.com/GetScanSummary", RequestNamespace="http://Belvelio.com/", ResponseNamespace="http://Belvelio.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public CxWSResponseScanSummary GetScanSummary(string i_SessionID, long i_ScanID) {
            // The i_ prefixed parameter names are written as the element names in the request, so
            // renaming them changes the wire format.
            object[] results = this.Invoke("GetScanSummary", new object[] {
                        i_SessionID,
                        i_ScanID});
            return ((CxWSResponseScanSummary)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetScanSummary(string i_SessionID, long i_ScanID, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetScanSummary", new object[] {
                        i_SessionID,
                        i_ScanID}, callback, asyncState);
        }
        
        /// <remarks/>
        public CxWSResponseScanSummary EndGetScanSummary(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((CxWSResponseScanSummary)(results[0]));
        }
        
        /// <remarks/>
        public void GetScanSummaryAsync(string i_SessionID, long i_ScanID) {
            this.GetScanSummaryAsync(i_SessionID, i_ScanID, null);
        }
        
        /// <remarks/>
        public void GetScanSummaryAsync(string i_SessionID, long i_ScanID, object userState) {
            if ((this.GetScanSummaryOperationCompleted == null)) {
                this.GetScanSummaryOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetScanSummaryOperationCompleted);
            }
            // Arguments keep the i_ prefixed order of the blocking form: session first, then scan
            // identifier.
            this.InvokeAsync("GetScanSummary", new object[] {
                        i_SessionID,
                        i_ScanID}, this.GetScanSummaryOperationCompleted, userState);
        }
        
        private void OnGetScanSummaryOperationCompleted(object arg) {
            if ((this.getScanSummaryCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getScanSummaryCompleted(this, new GetScanSummaryCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://Belvelio.com/GetScanCompareSummary", RequestNamespace="http://Belvelio.com/", ResponseNamespace="http://Belvelio.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public CxWSResponseScanCompareSummary GetScanCompareSummary(string sessionId, long oldScanId, long newScanId) {
            // Both scan identifiers are plain longs, so swapping them at the call site is not
            // caught. For example, passing 12 and 15 asks for 12 as the old scan and 15 as the new
            // one, and reversing them sends the reverse comparison.
            object[] results = this.Invoke("GetScanCompareSummary", new object[] {
                        sessionId,
                        oldScanId,
                        newScanId});
            // Returns CxWSResponseScanCompareSummary, distinct from the single-scan
            // CxWSResponseScanSummary of GetScanSummary.
            return ((CxWSResponseScanCompareSummary)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetScanCompareSummary(string sessionId, long oldScanId, long newScanId, System.AsyncCallback callback, object asyncState) {
            // oldScanId precedes newScanId here too; the order must match the blocking form for
            // BeginInvoke to map them correctly.
            return this.BeginInvoke("GetScanCompareSummary", new object[] {
                        sessionId,
                        oldScanId,
                        newScanId}, callback, asyncState);
        }
        
        /// <remarks/>
        public CxWSResponseScanCompareSummary EndGetScanCompareSummary(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((CxWSResponseScanCompareSummary)(results[0]));
        }
        
        /// <remarks/>
        public void GetScanCompareSummaryAsync(string sessionId, long oldScanId, long newScanId) {
            this.GetScanCompareSummaryAsync(sessionId, oldScanId, newScanId, null);
        }
        
        /// <remarks/>
        public void GetScanCompareSummaryAsync(string sessionId, long oldScanId, long newScanId, object userState) {
            if ((this.GetScanCompareSummaryOperationCompleted == null)) {
                this.GetScanCompareSummaryOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetScanCompareSummaryOperationCompleted);
            }
            // The same old-then-new ordering applies in the Async form; userState is kept apart
            // from the arguments and comes back only in the completion args.
            this.InvokeAsync("GetScanCompareSummary", new object[] {
                        sessionId,
                        oldScanId,
                        newScanId}, this.GetScanCompareSummaryOperationCompleted, userState);
        }
        
        private void OnGetScanCompareSummaryOperationCompleted(object arg) {
            if ((this.getScanCompareSummaryCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The comparison response sits at element zero of the results handed to
                // GetScanCompareSummaryCompletedEventArgs.
                this.getScanCompareSummaryCompleted(this, new GetScanCompareSummaryCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
    }
}

#pragma warning restore 1591
