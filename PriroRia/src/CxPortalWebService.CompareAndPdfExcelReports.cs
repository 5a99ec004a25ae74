/*
 * Client-side SOAP calls to a remote scan service: comparing two scans by id, and creating,
 * polling and downloading per-scan reports as PDF, Excel, scanned-files and XML. Each operation
 * has three calling styles, all routed through the base protocol class: a blocking method over
 * Invoke, a Begin/End pair over BeginInvoke and EndInvoke, and an event-based pair over
 * InvokeAsync whose completion callback raises a typed event. The event-based style keeps
 * per-operation state on the instance: a lazily built SendOrPostCallback and an event delegate
 * field. The code enforces no order among create, status and fetch calls; each is an independent
 * request carrying the session id it is given.
 */
namespace PriroRia {
    using System.Web.Services;
    using System.ComponentModel;
    using System.Web.Services.Protocols;
    using System;
    using System.Xml.Serialization;

    public partial class CxPortalWebService : System.Web.Services.Protocols.SoapHttpClientProtocol {

        /// <summary>
        /// The attribute fixes the SOAP action and the request and response namespaces sent on the
        /// wire. It also selects literal, wrapped document style, so the arguments travel as child
        /// elements of one element named after the operation. Editing these strings changes what
        /// the service receives, not just local naming.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://Belvelio.com/GetScanCompareReport", RequestNamespace="http://Belvelio.com/", ResponseNamespace="http://Belvelio.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public CxWSResponseScanCompareReport GetScanCompareReport(string sessionId, long oldScanId, long newScanId) {
            // Invoke serializes the array by position against this method's parameters, so the
            // order sessionId, oldScanId, newScanId must match the signature. It blocks the
            // calling thread until the reply is parsed, and a SOAP fault from the server surfaces
            // here as a SoapException rather than as a return value.
            object[] results = this.Invoke("GetScanCompareReport", new object[] {
                        sessionId,
                        oldScanId,
                        newScanId});
            // The return value is always at index 0 of the results array; the cast assumes the
            // deserializer produced this response type, and a null return from the service passes
            // through as null.
            return ((CxWSResponseScanCompareReport)(results[0]));
        }
        
        /// <summary>
        /// Same request as the blocking call, started without waiting. The caller must later hand
        /// the returned IAsyncResult to EndGetScanCompareReport to get the response, and callback,
        /// if not null, runs when the reply is ready.
        /// </summary>
        public System.IAsyncResult BeginGetScanCompareReport(string sessionId, long oldScanId, long newScanId, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetScanCompareReport", new object[] {
                        sessionId,
                        oldScanId,
                        newScanId}, callback, asyncState);
        }
        
        /// <summary>
        /// EndInvoke waits if the request is still running and rethrows any transport error or
        /// fault from it, so exceptions from a Begin call appear here, not in
        /// BeginGetScanCompareReport.
        /// </summary>
        public CxWSResponseScanCompareReport EndGetScanCompareReport(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((CxWSResponseScanCompareReport)(results[0]));
        }
        
        /// <summary>
        /// Shorthand that passes a null userState into the four-argument overload below, so the
        /// completed event cannot tell several concurrent calls of this operation apart.
        /// </summary>
        public void GetScanCompareReportAsync(string sessionId, long oldScanId, long newScanId) {
            this.GetScanCompareReportAsync(sessionId, oldScanId, newScanId, null);
        }
        
        /// <summary>
        /// Event-based variant: it returns at once, and the result later arrives through the
        /// getScanCompareReportCompleted event with userState echoed back for matching requests to
        /// replies.
        /// </summary>
        public void GetScanCompareReportAsync(string sessionId, long oldScanId, long newScanId, object userState) {
            // The callback delegate is built once per instance and then reused by every later call
            // of this operation, so repeated calls do not allocate a new delegate.
            if ((this.GetScanCompareReportOperationCompleted == null)) {
                this.GetScanCompareReportOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetScanCompareReportOperationCompleted);
            }
            // InvokeAsync captures the caller's synchronization context, so the completion
            // callback is posted back to it; in a UI app the event then fires on the thread that
            // started the call.
            this.InvokeAsync("GetScanCompareReport", new object[] {
                        sessionId,
                        oldScanId,
                        newScanId}, this.GetScanCompareReportOperationCompleted, userState);
        }
        
        /// <summary>
        /// Receives the framework's completion notice and rewraps it as the operation-specific
        /// event args. With no subscriber the check skips the call, so the result and any error are
        /// dropped silently.
        /// </summary>
        private void OnGetScanCompareReportOperationCompleted(object arg) {
            if ((this.getScanCompareReportCompleted != null)) {
                // The argument arrives as object because SendOrPostCallback is untyped; the
                // framework passes InvokeCompletedEventArgs to callbacks given to InvokeAsync,
                // which makes this cast hold.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Results, Error, Cancelled and UserState are copied across unchanged, so a failed
                // or cancelled call still raises the event and the handler must check Error and
                // Cancelled first.
                this.getScanCompareReportCompleted(this, new GetScanCompareReportCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Second comparison call with the same two scan ids as GetScanCompareReport; it differs
        /// only in the SOAP action and in the response type deserialized.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://Belvelio.com/GetCompareScanResults", RequestNamespace="http://Belvelio.com/", ResponseNamespace="http://Belvelio.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public CxWSResponceScanCompareResults GetCompareScanResults(string sessionId, long oldScanId, long newScanId) {
            // oldScanId is sent before newScanId; swapping the arguments at a call site swaps
            // which scan the service treats as the baseline, since nothing here checks them.
            object[] results = this.Invoke("GetCompareScanResults", new object[] {
                        sessionId,
                        oldScanId,
                        newScanId});
            // Index 0 again holds the single return value, cast to this operation's response type.
            return ((CxWSResponceScanCompareResults)(results[0]));
        }
        
        /// <summary>
        /// Non-blocking start; pair every call with EndGetCompareScanResults on the returned
        /// handle.
        /// </summary>
        public System.IAsyncResult BeginGetCompareScanResults(string sessionId, long oldScanId, long newScanId, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetCompareScanResults", new object[] {
                        sessionId,
                        oldScanId,
                        newScanId}, callback, asyncState);
        }
        
        /// <summary>
        /// Blocks until completion if needed and rethrows errors raised during the asynchronous
        /// request.
        /// </summary>
        public CxWSResponceScanCompareResults EndGetCompareScanResults(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((CxWSResponceScanCompareResults)(results[0]));
        }
        
        /// <summary>
        /// Null userState overload delegating to the full event-based form.
        /// </summary>
        public void GetCompareScanResultsAsync(string sessionId, long oldScanId, long newScanId) {
            this.GetCompareScanResultsAsync(sessionId, oldScanId, newScanId, null);
        }
        
        /// <summary>
        /// Shares no state with the scan-compare-report calls: it has its own callback field and
        /// its own completed event.
        /// </summary>
        public void GetCompareScanResultsAsync(string sessionId, long oldScanId, long newScanId, object userState) {
            // Created on first use and kept for the lifetime of the instance.
            if ((this.GetCompareScanResultsOperationCompleted == null)) {
                this.GetCompareScanResultsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetCompareScanResultsOperationCompleted);
            }
            // Queued through InvokeAsync; completion returns via the callback on the captured
            // context.
            this.InvokeAsync("GetCompareScanResults", new object[] {
                        sessionId,
                        oldScanId,
                        newScanId}, this.GetCompareScanResultsOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises getCompareScanResultsCompleted only when something has subscribed to it.
        /// </summary>
        private void OnGetCompareScanResultsOperationCompleted(object arg) {
            if ((this.getCompareScanResultsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The typed args carry the raw results array; the handler reads the response from
                // them.
                this.getCompareScanResultsCompleted(this, new GetCompareScanResultsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }


        /// <summary>
        /// Requests that the service start building a PDF report for one scan; the reply is only a
        /// basic response, not the report itself. The status and fetch calls for this format are
        /// separate requests taking the same sessionID and scanID.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://Belvelio.com/CreateScanPDFReport", RequestNamespace="http://Belvelio.com/", ResponseNamespace="http://Belvelio.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public CxWSBasicRepsonse CreateScanPDFReport(string sessionID, long scanID) {
            // Two arguments, sessionID then scanID, in the order the parameters are declared.
            object[] results = this.Invoke("CreateScanPDFReport", new object[] {
                        sessionID,
                        scanID});
            // The reply is cast to the basic response type shared by all create calls here.
            return ((CxWSBasicRepsonse)(results[0]));
        }
        
        /// <summary>
        /// Asynchronous start of the PDF create request; complete it with EndCreateScanPDFReport.
        /// </summary>
        public System.IAsyncResult BeginCreateScanPDFReport(string sessionID, long scanID, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("CreateScanPDFReport", new object[] {
                        sessionID,
                        scanID}, callback, asyncState);
        }
        
        /// <summary>
        /// Rethrows any failure of the create request and returns its basic response.
        /// </summary>
        public CxWSBasicRepsonse EndCreateScanPDFReport(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((CxWSBasicRepsonse)(results[0]));
        }
        
        /// <summary>
        /// Forwards with a null userState.
        /// </summary>
        public void CreateScanPDFReportAsync(string sessionID, long scanID) {
            this.CreateScanPDFReportAsync(sessionID, scanID, null);
        }
        
        /// <summary>
        /// The completion delegate for PDF creation is built on the first call and reused
        /// afterwards.
        /// </summary>
        public void CreateScanPDFReportAsync(string sessionID, long scanID, object userState) {
            if ((this.CreateScanPDFReportOperationCompleted == null)) {
                this.CreateScanPDFReportOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCreateScanPDFReportOperationCompleted);
            }
            // Returns immediately; the create request runs in the background.
            this.InvokeAsync("CreateScanPDFReport", new object[] {
                        sessionID,
                        scanID}, this.CreateScanPDFReportOperationCompleted, userState);
        }
        
        /// <summary>
        /// Forwards the outcome to createScanPDFReportCompleted subscribers, if any.
        /// </summary>
        private void OnCreateScanPDFReportOperationCompleted(object arg) {
            if ((this.createScanPDFReportCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.createScanPDFReportCompleted(this, new CreateScanPDFReportCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Create request for the scanned-files report, shaped like the PDF one: same arguments,
        /// same basic response type, different SOAP action.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://Belvelio.com/CreateScannedFilesReport", RequestNamespace="http://Belvelio.com/", ResponseNamespace="http://Belvelio.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public CxWSBasicRepsonse CreateScannedFilesReport(string sessionID, long scanID) {
            // sessionID and scanID are passed positionally, matching the parameter order.
            object[] results = this.Invoke("CreateScannedFilesReport", new object[] {
                        sessionID,
                        scanID});
            // Returns the basic response at index 0.
            return ((CxWSBasicRepsonse)(results[0]));
        }
        
        /// <summary>
        /// Begins the scanned-files create request; finish it with the matching End method.
        /// </summary>
        public System.IAsyncResult BeginCreateScannedFilesReport(string sessionID, long scanID, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("CreateScannedFilesReport", new object[] {
                        sessionID,
                        scanID}, callback, asyncState);
        }
        
        /// <summary>
        /// Returns the basic response or rethrows the request's error.
        /// </summary>
        public CxWSBasicRepsonse EndCreateScannedFilesReport(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((CxWSBasicRepsonse)(results[0]));
        }
        
        /// <summary>
        /// Null userState shorthand.
        /// </summary>
        public void CreateScannedFilesReportAsync(string sessionID, long scanID) {
            this.CreateScannedFilesReportAsync(sessionID, scanID, null);
        }
        
        /// <summary>
        /// Event-based create call with its own lazily made callback.
        /// </summary>
        public void CreateScannedFilesReportAsync(string sessionID, long scanID, object userState) {
            if ((this.CreateScannedFilesReportOperationCompleted == null)) {
                this.CreateScannedFilesReportOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCreateScannedFilesReportOperationCompleted);
            }
            // Non-blocking dispatch of the scanned-files create request.
            this.InvokeAsync("CreateScannedFilesReport", new object[] {
                        sessionID,
                        scanID}, this.CreateScannedFilesReportOperationCompleted, userState);
        }
        
        /// <summary>
        /// Skips raising the event when no handler is attached.
        /// </summary>
        private void OnCreateScannedFilesReportOperationCompleted(object arg) {
            if ((this.createScannedFilesReportCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.createScannedFilesReportCompleted(this, new CreateScannedFilesReportCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Status query for a PDF report. It returns a report-status response and can be called
        /// repeatedly; this client adds no waiting or retry between calls, so any polling interval
        /// is up to the caller.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://Belvelio.com/GetScanPDFReportStatus", RequestNamespace="http://Belvelio.com/", ResponseNamespace="http://Belvelio.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public CXWSResponseScanReportStatus GetScanPDFReportStatus(string sessionID, long scanID) {
            // Same two positional arguments as the create call for this report.
            object[] results = this.Invoke("GetScanPDFReportStatus", new object[] {
                        sessionID,
                        scanID});
            // Cast to the status response type, which the scanned-files and Excel status calls
            // share.
            return ((CXWSResponseScanReportStatus)(results[0]));
        }
        
        /// <summary>
        /// Non-blocking status query; useful for polling without tying up the calling thread.
        /// </summary>
        public System.IAsyncResult BeginGetScanPDFReportStatus(string sessionID, long scanID, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetScanPDFReportStatus", new object[] {
                        sessionID,
                        scanID}, callback, asyncState);
        }
        
        /// <summary>
        /// Rethrows errors from the status request and returns its status response.
        /// </summary>
        public CXWSResponseScanReportStatus EndGetScanPDFReportStatus(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((CXWSResponseScanReportStatus)(results[0]));
        }
        
        /// <summary>
        /// Null userState shorthand for the status query.
        /// </summary>
        public void GetScanPDFReportStatusAsync(string sessionID, long scanID) {
            this.GetScanPDFReportStatusAsync(sessionID, scanID, null);
        }
        
        /// <summary>
        /// Event-based status query; concurrent polls can be told apart only through userState.
        /// </summary>
        public void GetScanPDFReportStatusAsync(string sessionID, long scanID, object userState) {
            if ((this.GetScanPDFReportStatusOperationCompleted == null)) {
                this.GetScanPDFReportStatusOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetScanPDFReportStatusOperationCompleted);
            }
            // Dispatches the status request and returns at once.
            this.InvokeAsync("GetScanPDFReportStatus", new object[] {
                        sessionID,
                        scanID}, this.GetScanPDFReportStatusOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises getScanPDFReportStatusCompleted when a handler is attached.
        /// </summary>
        private void OnGetScanPDFReportStatusOperationCompleted(object arg) {
            if ((this.getScanPDFReportStatusCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getScanPDFReportStatusCompleted(this, new GetScanPDFReportStatusCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Status query for the scanned-files report, returning the same status response type as
        /// the PDF status call.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://Belvelio.com/GetScannedFilesReportStatus", RequestNamespace="http://Belvelio.com/", ResponseNamespace="http://Belvelio.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public CXWSResponseScanReportStatus GetScannedFilesReportStatus(string sessionID, long scanID) {
            // sessionID, then scanID.
            object[] results = this.Invoke("GetScannedFilesReportStatus", new object[] {
                        sessionID,
                        scanID});
            // Cast to the shared status response type.
            return ((CXWSResponseScanReportStatus)(results[0]));
        }
        
        /// <summary>
        /// Asynchronous start of the scanned-files status query.
        /// </summary>
        public System.IAsyncResult BeginGetScannedFilesReportStatus(string sessionID, long scanID, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetScannedFilesReportStatus", new object[] {
                        sessionID,
                        scanID}, callback, asyncState);
        }
        
        /// <summary>
        /// Returns the status response or rethrows.
        /// </summary>
        public CXWSResponseScanReportStatus EndGetScannedFilesReportStatus(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((CXWSResponseScanReportStatus)(results[0]));
        }
        
        /// <summary>
        /// Forwards with a null userState.
        /// </summary>
        public void GetScannedFilesReportStatusAsync(string sessionID, long scanID) {
            this.GetScannedFilesReportStatusAsync(sessionID, scanID, null);
        }
        
        /// <summary>
        /// Lazily wires the completion delegate, then dispatches.
        /// </summary>
        public void GetScannedFilesReportStatusAsync(string sessionID, long scanID, object userState) {
            if ((this.GetScannedFilesReportStatusOperationCompleted == null)) {
                this.GetScannedFilesReportStatusOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetScannedFilesReportStatusOperationCompleted);
            }
            // Background dispatch of the scanned-files status request.
            this.InvokeAsync("GetScannedFilesReportStatus", new object[] {
                        sessionID,
                        scanID}, this.GetScannedFilesReportStatusOperationCompleted, userState);
        }
        
        /// <summary>
        /// Rewraps the completion data for getScannedFilesReportStatusCompleted subscribers.
        /// </summary>
        private void OnGetScannedFilesReportStatusOperationCompleted(object arg) {
            if ((this.getScannedFilesReportStatusCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getScannedFilesReportStatusCompleted(this, new GetScannedFilesReportStatusCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Fetches the PDF report for a scan as a scan-results response. Nothing in this client
        /// checks first that a create call was made or that the status query succeeded.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://Belvelio.com/GetScanPDFReport", RequestNamespace="http://Belvelio.com/", ResponseNamespace="http://Belvelio.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public CxWSResponseScanResults GetScanPDFReport(string sessionID, long scanID) {
            // Positional arguments sessionID and scanID.
            object[] results = this.Invoke("GetScanPDFReport", new object[] {
                        sessionID,
                        scanID});
            // Fetch calls in this file all deserialize to the same scan-results response type,
            // whatever the report format.
            return ((CxWSResponseScanResults)(results[0]));
        }
        
        /// <summary>
        /// Non-blocking fetch; the report can be large, so this keeps the caller responsive while
        /// the reply downloads.
        /// </summary>
        public System.IAsyncResult BeginGetScanPDFReport(string sessionID, long scanID, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetScanPDFReport", new object[] {
                        sessionID,
                        scanID}, callback, asyncState);
        }
        
        /// <summary>
        /// Blocks until the whole reply is received and parsed, then returns it or rethrows.
        /// </summary>
        public CxWSResponseScanResults EndGetScanPDFReport(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((CxWSResponseScanResults)(results[0]));
        }
        
        /// <summary>
        /// Null userState shorthand for the fetch.
        /// </summary>
        public void GetScanPDFReportAsync(string sessionID, long scanID) {
            this.GetScanPDFReportAsync(sessionID, scanID, null);
        }
        
        /// <summary>
        /// Event-based fetch with its own reusable completion delegate.
        /// </summary>
        public void GetScanPDFReportAsync(string sessionID, long scanID, object userState) {
            if ((this.GetScanPDFReportOperationCompleted == null)) {
                this.GetScanPDFReportOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetScanPDFReportOperationCompleted);
            }
            // Returns immediately; the report is delivered through the completed event.
            this.InvokeAsync("GetScanPDFReport", new object[] {
                        sessionID,
                        scanID}, this.GetScanPDFReportOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises getScanPDFReportCompleted only with a subscriber present.
        /// </summary>
        private void OnGetScanPDFReportOperationCompleted(object arg) {
            if ((this.getScanPDFReportCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getScanPDFReportCompleted(this, new GetScanPDFReportCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Fetch for the scanned-files report, with the same arguments and response type as the PDF
        /// fetch.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://Belvelio.com/GetScannedFilesReport", RequestNamespace="http://Belvelio.com/", ResponseNamespace="http://Belvelio.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public CxWSResponseScanResults GetScannedFilesReport(string sessionID, long scanID) {
            // sessionID and scanID in declared order.
            object[] results = this.Invoke("GetScannedFilesReport", new object[] {
                        sessionID,
                        scanID});
            // Cast to the shared scan-results type.
            return ((CxWSResponseScanResults)(results[0]));
        }
        
        /// <summary>
        /// Starts the scanned-files fetch without blocking.
        /// </summary>
        public System.IAsyncResult BeginGetScannedFilesReport(string sessionID, long scanID, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetScannedFilesReport", new object[] {
                        sessionID,
                        scanID}, callback, asyncState);
        }
        
        /// <summary>
        /// Completes the fetch, rethrowing any error.
        /// </summary>
        public CxWSResponseScanResults EndGetScannedFilesReport(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((CxWSResponseScanResults)(results[0]));
        }
        
        /// <summary>
        /// Forwards with a null userState.
        /// </summary>
        public void GetScannedFilesReportAsync(string sessionID, long scanID) {
            this.GetScannedFilesReportAsync(sessionID, scanID, null);
        }
        
        /// <summary>
        /// Builds the callback on first use, then dispatches.
        /// </summary>
        public void GetScannedFilesReportAsync(string sessionID, long scanID, object userState) {
            if ((this.GetScannedFilesReportOperationCompleted == null)) {
                this.GetScannedFilesReportOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetScannedFilesReportOperationCompleted);
            }
            // Background dispatch of the scanned-files fetch.
            this.InvokeAsync("GetScannedFilesReport", new object[] {
                        sessionID,
                        scanID}, this.GetScannedFilesReportOperationCompleted, userState);
        }
        
        /// <summary>
        /// Delivers the outcome to getScannedFilesReportCompleted handlers, if any.
        /// </summary>
        private void OnGetScannedFilesReportOperationCompleted(object arg) {
            if ((this.getScannedFilesReportCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getScannedFilesReportCompleted(this, new GetScannedFilesReportCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Create request for the Excel report, mirroring the PDF create call apart from its SOAP
        /// action.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://Belvelio.com/CreateScanExcelReport", RequestNamespace="http://Belvelio.com/", ResponseNamespace="http://Belvelio.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public CxWSBasicRepsonse CreateScanExcelReport(string sessionID, long scanID) {
            // The two arguments go out in parameter order.
            object[] results = this.Invoke("CreateScanExcelReport", new object[] {
                        sessionID,
                        scanID});
            // Basic response, as for the other create calls.
            return ((CxWSBasicRepsonse)(results[0]));
        }
        
        /// <summary>
        /// Asynchronous start of the Excel create request.
        /// </summary>
        public System.IAsyncResult BeginCreateScanExcelReport(string sessionID, long scanID, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("CreateScanExcelReport", new object[] {
                        sessionID,
                        scanID}, callback, asyncState);
        }
        
        /// <summary>
        /// Returns the basic response or rethrows.
        /// </summary>
        public CxWSBasicRepsonse EndCreateScanExcelReport(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((CxWSBasicRepsonse)(results[0]));
        }
        
        /// <summary>
        /// Null userState shorthand.
        /// </summary>
        public void CreateScanExcelReportAsync(string sessionID, long scanID) {
            this.CreateScanExcelReportAsync(sessionID, scanID, null);
        }
        
        /// <summary>
        /// Event-based Excel create with its own lazily built callback.
        /// </summary>
        public void CreateScanExcelReportAsync(string sessionID, long scanID, object userState) {
            if ((this.CreateScanExcelReportOperationCompleted == null)) {
                this.CreateScanExcelReportOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCreateScanExcelReportOperationCompleted);
            }
            // Non-blocking dispatch.
            this.InvokeAsync("CreateScanExcelReport", new object[] {
                        sessionID,
                        scanID}, this.CreateScanExcelReportOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises createScanExcelReportCompleted when handled.
        /// </summary>
        private void OnCreateScanExcelReportOperationCompleted(object arg) {
            if ((this.createScanExcelReportCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.createScanExcelReportCompleted(this, new CreateScanExcelReportCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Status query for the Excel report, returning the shared status response type.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://Belvelio.com/GetScanExcelReportStatus", RequestNamespace="http://Belvelio.com/", ResponseNamespace="http://Belvelio.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public CXWSResponseScanReportStatus GetScanExcelReportStatus(string sessionID, long scanID) {
            // sessionID, then scanID.
            object[] results = this.Invoke("GetScanExcelReportStatus", new object[] {
                        sessionID,
                        scanID});
            // Cast to the status response type.
            return ((CXWSResponseScanReportStatus)(results[0]));
        }
        
        /// <summary>
        /// Non-blocking Excel status query.
        /// </summary>
        public System.IAsyncResult BeginGetScanExcelReportStatus(string sessionID, long scanID, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetScanExcelReportStatus", new object[] {
                        sessionID,
                        scanID}, callback, asyncState);
        }
        
        /// <summary>
        /// Returns the status response or rethrows.
        /// </summary>
        public CXWSResponseScanReportStatus EndGetScanExcelReportStatus(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((CXWSResponseScanReportStatus)(results[0]));
        }
        
        /// <summary>
        /// Forwards with a null userState.
        /// </summary>
        public void GetScanExcelReportStatusAsync(string sessionID, long scanID) {
            this.GetScanExcelReportStatusAsync(sessionID, scanID, null);
        }
        
        /// <summary>
        /// Lazily wires the delegate before dispatch.
        /// </summary>
        public void GetScanExcelReportStatusAsync(string sessionID, long scanID, object userState) {
            if ((this.GetScanExcelReportStatusOperationCompleted == null)) {
                this.GetScanExcelReportStatusOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetScanExcelReportStatusOperationCompleted);
            }
            // Dispatches the Excel status request in the background.
            this.InvokeAsync("GetScanExcelReportStatus", new object[] {
                        sessionID,
                        scanID}, this.GetScanExcelReportStatusOperationCompleted, userState);
        }
        
        /// <summary>
        /// Notifies getScanExcelReportStatusCompleted subscribers, if any.
        /// </summary>
        private void OnGetScanExcelReportStatusOperationCompleted(object arg) {
            if ((this.getScanExcelReportStatusCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getScanExcelReportStatusCompleted(this, new GetScanExcelReportStatusCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Fetch for the Excel report, returning the same scan-results type as the other fetch
        /// calls.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://Belvelio.com/GetScanExcelReport", RequestNamespace="http://Belvelio.com/", ResponseNamespace="http://Belvelio.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public CxWSResponseScanResults GetScanExcelReport(string sessionID, long scanID) {
            // Positional sessionID and scanID.
            object[] results = this.Invoke("GetScanExcelReport", new object[] {
                        sessionID,
                        scanID});
            // Cast to the scan-results response type.
            return ((CxWSResponseScanResults)(results[0]));
        }
        
        /// <summary>
        /// Starts the Excel fetch without blocking.
        /// </summary>
        public System.IAsyncResult BeginGetScanExcelReport(string sessionID, long scanID, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetScanExcelReport", new object[] {
                        sessionID,
                        scanID}, callback, asyncState);
        }
        
        /// <summary>
        /// Completes the fetch or rethrows its error.
        /// </summary>
        public CxWSResponseScanResults EndGetScanExcelReport(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((CxWSResponseScanResults)(results[0]));
        }
        
        /// <summary>
        /// Null userState shorthand.
        /// </summary>
        public void GetScanExcelReportAsync(string sessionID, long scanID) {
            this.GetScanExcelReportAsync(sessionID, scanID, null);
        }
        
        /// <summary>
        /// Event-based Excel fetch with a reusable callback.
        /// </summary>
        public void GetScanExcelReportAsync(string sessionID, long scanID, object userState) {
            if ((this.GetScanExcelReportOperationCompleted == null)) {
                this.GetScanExcelReportOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetScanExcelReportOperationCompleted);
            }
            // Returns at once; the reply comes through the completed event.
            this.InvokeAsync("GetScanExcelReport", new object[] {
                        sessionID,
                        scanID}, this.GetScanExcelReportOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises getScanExcelReportCompleted only when subscribed.
        /// </summary>
        private void OnGetScanExcelReportOperationCompleted(object arg) {
            if ((this.getScanExcelReportCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getScanExcelReportCompleted(this, new GetScanExcelReportCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <summary>
        /// Create request for an XML report. Unlike the PDF, scanned-files and Excel formats, this
        /// client has no status or fetch call for the XML format.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://Belvelio.com/CreateScanXMLReport", RequestNamespace="http://Belvelio.com/", ResponseNamespace="http://Belvelio.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public CxWSBasicRepsonse CreateScanXMLReport(string sessionID, long scanID) {
            // sessionID, then scanID, matching the parameters.
            object[] results = this.Invoke("CreateScanXMLReport", new object[] {
                        sessionID,
                        scanID});
            // Basic response, as for the other create calls.
            return ((CxWSBasicRepsonse)(results[0]));
        }
        
        /// <summary>
        /// Asynchronous start of the XML create request.
        /// </summary>
        public System.IAsyncResult BeginCreateScanXMLReport(string sessionID, long scanID, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("CreateScanXMLReport", new object[] {
                        sessionID,
                        scanID}, callback, asyncState);
        }
        
        /// <summary>
        /// Returns the basic response or rethrows.
        /// </summary>
        public CxWSBasicRepsonse EndCreateScanXMLReport(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((CxWSBasicRepsonse)(results[0]));
        }
        
        /// <summary>
        /// Forwards with a null userState.
        /// </summary>
        public void CreateScanXMLReportAsync(string sessionID, long scanID) {
            this.CreateScanXMLReportAsync(sessionID, scanID, null);
        }
        
        /// <summary>
        /// Lazily creates the XML create callback, then dispatches.
        /// </summary>
        public void CreateScanXMLReportAsync(string sessionID, long scanID, object userState) {
            if ((this.CreateScanXMLReportOperationCompleted == null)) {
                this.CreateScanXMLReportOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCreateScanXMLReportOperationCompleted);
            }
            // Non-blocking dispatch of the XML create request.
            this.InvokeAsync("CreateScanXMLReport", new object[] {
                        sessionID,
                        scanID}, this.CreateScanXMLReportOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises createScanXMLReportCompleted when a handler exists.
        /// </summary>
        private void OnCreateScanXMLReportOperationCompleted(object arg) {
            if ((this.createScanXMLReportCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.createScanXMLReportCompleted(this, new CreateScanXMLReportCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Hides the base method with new and forwards to it unchanged. It cancels the pending
        /// event-based call started with this userState, and that call's completed event then fires
        /// with Cancelled set. Calls made through a Begin method are not tracked by userState.
        /// </summary>
        public new void CancelAsync(object userState) {
            base.CancelAsync(userState);
        }
    }
}
