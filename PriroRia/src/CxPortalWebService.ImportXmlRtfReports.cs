/*
 * Exposes operations of a remote SOAP service as client methods, each offered in up to four forms:
 * a blocking call, a Begin/End pair, and an event-based Async call paired with a private
 * completion handler. Every form packs its arguments into an object array in parameter order and
 * passes it, with the operation's method name, to the SoapHttpClientProtocol base class, which
 * serializes the request, sends it over HTTP and deserializes the reply. The blocking and End
 * methods read the typed reply from index 0 of the returned array. Each Async method creates its
 * per-operation SendOrPostCallback field on first use and then reuses it, and the matching handler
 * raises the Completed event with the result, error, cancellation flag and user state. The methods
 * keep no state of their own between requests beyond those callback fields and what the base class
 * holds, such as Url and Timeout.
 */
namespace PriroRia {
    public partial class CxPortalWebService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        /// <summary>
        /// Starts the same call with a null user state. Because the base class tracks pending
        /// event-based calls by user state, two overlapping calls made through this overload share
        /// one key, and the library rejects the second while the first is still outstanding.
        /// </summary>
        public void GetExistingQueriesAsync(string sessionId, byte[] importedFile) {
            this.GetExistingQueriesAsync(sessionId, importedFile, null);
        }
        /// <summary>
        /// Starts the GetExistingQueries operation without blocking and returns at once. The base
        /// class finds the operation by the method name string, so that string must match a method
        /// of this class that carries the SOAP attributes, and the array must list values in that
        /// method's parameter order. The userState object identifies this call to CancelAsync and
        /// is handed back unchanged in the Completed event, so callers running several requests at
        /// once pass a distinct object for each.
        /// </summary>
        public void GetExistingQueriesAsync(string sessionId, byte[] importedFile, object userState) {
            // The delegate is built on the first Async call for this operation and kept in the
            // field, so later calls on the same proxy reuse it instead of allocating a new one
            // each time.
            if ((this.GetExistingQueriesOperationCompleted == null)) {
                this.GetExistingQueriesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetExistingQueriesOperationCompleted);
            }
            // The library captures the current synchronization context here, which decides the
            // thread on which the completion handler below will run.
            this.InvokeAsync("GetExistingQueries", new object[] {
                        sessionId,
                        importedFile}, this.GetExistingQueriesOperationCompleted, userState);
        }
        /// <summary>
        /// Runs when the base class posts completion of GetExistingQueries, on the synchronization
        /// context that was current when the call began, so a subscriber in a UI application can
        /// update controls directly. If nothing has subscribed to the Completed event, the result
        /// and any error are dropped without notice.
        /// </summary>
        private void OnGetExistingQueriesOperationCompleted(object arg) {
            if ((this.GetExistingQueriesCompleted != null)) {
                // The base class passes an InvokeCompletedEventArgs as the callback argument; its
                // Results array, Error, Cancelled flag and UserState are handed on to the typed
                // event args for subscribers to read.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetExistingQueriesCompleted(this, new GetExistingQueriesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        /// <summary>
        /// Document/literal wrapped binding: the request body is one element named after the
        /// operation in the service namespace, with one child element per parameter named exactly
        /// as the C# parameter, so renaming sessionId or importedFile changes the message the
        /// server receives. The byte array is sent as base64 text, which grows it by about a third:
        /// a 3000-byte file becomes 4000 characters in the request.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://Belvelio.com/GetExistingPresetQueries", RequestNamespace="http://Belvelio.com/", ResponseNamespace="http://Belvelio.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public CxWSResponseExistsingTransportedPresetQueries GetExistingPresetQueries(string sessionId, [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] byte[] importedFile) {
            // Blocks the calling thread until the reply arrives or the proxy's Timeout elapses;
            // SOAP faults and transport errors come out of Invoke as exceptions, never through the
            // return value.
            object[] results = this.Invoke("GetExistingPresetQueries", new object[] {
                        sessionId,
                        importedFile});
            // Index 0 holds the operation's return value; later indexes would hold out or ref
            // parameters, which this operation lacks. A null at index 0 passes through the cast as
            // null, so callers should check the result before use.
            return ((CxWSResponseExistsingTransportedPresetQueries)(results[0]));
        }
        /// <summary>
        /// Starts the same request in the Begin/End pattern. The IAsyncResult returned here must
        /// later be passed to EndGetExistingPresetQueries, which is where the reply or any error is
        /// collected; the callback may run on a thread other than the caller's.
        /// </summary>
        public System.IAsyncResult BeginGetExistingPresetQueries(string sessionId, byte[] importedFile, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetExistingPresetQueries", new object[] {
                        sessionId,
                        importedFile}, callback, asyncState);
        }
        /// <summary>
        /// Waits if the request is still running, then unpacks the reply exactly as the blocking
        /// call does. A fault or transport error raised during the request is thrown from here, not
        /// from the Begin method.
        /// </summary>
        public CxWSResponseExistsingTransportedPresetQueries EndGetExistingPresetQueries(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((CxWSResponseExistsingTransportedPresetQueries)(results[0]));
        }
        /// <summary>
        /// Passes a null user state, so overlapping calls through this overload share one tracking
        /// key in the base class.
        /// </summary>
        public void GetExistingPresetQueriesAsync(string sessionId, byte[] importedFile) {
            this.GetExistingPresetQueriesAsync(sessionId, importedFile, null);
        }
        /// <summary>
        /// Event-based form of GetExistingPresetQueries; the reply arrives through
        /// GetExistingPresetQueriesCompleted instead of a return value, and this method returns as
        /// soon as the request is queued.
        /// </summary>
        public void GetExistingPresetQueriesAsync(string sessionId, byte[] importedFile, object userState) {
            // Lazily creates the callback once per proxy instance, as the other Async methods do
            // for their own operations.
            if ((this.GetExistingPresetQueriesOperationCompleted == null)) {
                this.GetExistingPresetQueriesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetExistingPresetQueriesOperationCompleted);
            }
            this.InvokeAsync("GetExistingPresetQueries", new object[] {
                        sessionId,
                        importedFile}, this.GetExistingPresetQueriesOperationCompleted, userState);
        }
        /// <summary>
        /// Casts the library's completion args and raises the typed event only when a subscriber
        /// exists; with no subscriber the outcome, including any error, is discarded.
        /// </summary>
        private void OnGetExistingPresetQueriesOperationCompleted(object arg) {
            if ((this.GetExistingPresetQueriesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetExistingPresetQueriesCompleted(this, new GetExistingPresetQueriesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        /// <summary>
        /// Takes the same two arguments as GetExistingPresetQueries but returns the basic response
        /// type; the two methods keep no link to each other, so any sequence between them is up to
        /// the caller. The file bytes are again sent as base64 text.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://Belvelio.com/ImportPreset", RequestNamespace="http://Belvelio.com/", ResponseNamespace="http://Belvelio.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public CxWSBasicRepsonse ImportPreset(string sessionId, [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] byte[] importedFile) {
            // Values are paired with parameters by position, so the array order must follow the
            // parameter list above.
            object[] results = this.Invoke("ImportPreset", new object[] {
                        sessionId,
                        importedFile});
            // The basic response type is the whole reply; there are no out values at higher
            // indexes.
            return ((CxWSBasicRepsonse)(results[0]));
        }
        /// <summary>
        /// Begin half of ImportPreset; keep the returned IAsyncResult for EndImportPreset.
        /// </summary>
        public System.IAsyncResult BeginImportPreset(string sessionId, byte[] importedFile, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("ImportPreset", new object[] {
                        sessionId,
                        importedFile}, callback, asyncState);
        }
        /// <summary>
        /// Blocks until the upload finishes if it has not already, and throws any fault the request
        /// produced.
        /// </summary>
        public CxWSBasicRepsonse EndImportPreset(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((CxWSBasicRepsonse)(results[0]));
        }
        /// <summary>
        /// Null user state: only one such call can be outstanding at a time on this proxy.
        /// </summary>
        public void ImportPresetAsync(string sessionId, byte[] importedFile) {
            this.ImportPresetAsync(sessionId, importedFile, null);
        }
        /// <summary>
        /// Starts ImportPreset without blocking; the result is delivered through
        /// ImportPresetCompleted.
        /// </summary>
        public void ImportPresetAsync(string sessionId, byte[] importedFile, object userState) {
            if ((this.ImportPresetOperationCompleted == null)) {
                this.ImportPresetOperationCompleted = new System.Threading.SendOrPostCallback(this.OnImportPresetOperationCompleted);
            }
            this.InvokeAsync("ImportPreset", new object[] {
                        sessionId,
                        importedFile}, this.ImportPresetOperationCompleted, userState);
        }
        /// <summary>
        /// Raises ImportPresetCompleted on the context captured when the call started, or does
        /// nothing if no handler is attached.
        /// </summary>
        private void OnImportPresetOperationCompleted(object arg) {
            if ((this.ImportPresetCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ImportPresetCompleted(this, new ImportPresetCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        /// <summary>
        /// The scan identifier is a long, serialized as an XML long, so values beyond the int
        /// range, such as 3000000000, are carried intact. This group spells the parameter sessionID
        /// while the preset operations use sessionId; since parameter names become element names,
        /// each spelling has to stay as it is.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://Belvelio.com/GetScanXMLReportStatus", RequestNamespace="http://Belvelio.com/", ResponseNamespace="http://Belvelio.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public CXWSResponseScanReportStatus GetScanXMLReportStatus(string sessionID, long scanID) {
            // Sends the session and scan identifiers in that order and blocks for the status
            // reply.
            object[] results = this.Invoke("GetScanXMLReportStatus", new object[] {
                        sessionID,
                        scanID});
            // The status response type is also returned by GetScanRTFReportStatus, so one handler
            // can read either.
            return ((CXWSResponseScanReportStatus)(results[0]));
        }
        /// <summary>
        /// Begin half of the XML report status request; the callback and asyncState are handed to
        /// the base class unchanged.
        /// </summary>
        public System.IAsyncResult BeginGetScanXMLReportStatus(string sessionID, long scanID, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetScanXMLReportStatus", new object[] {
                        sessionID,
                        scanID}, callback, asyncState);
        }
        /// <summary>
        /// Must receive the IAsyncResult produced by BeginGetScanXMLReportStatus; errors from the
        /// request are thrown here.
        /// </summary>
        public CXWSResponseScanReportStatus EndGetScanXMLReportStatus(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((CXWSResponseScanReportStatus)(results[0]));
        }
        public void GetScanXMLReportStatusAsync(string sessionID, long scanID) {
            this.GetScanXMLReportStatusAsync(sessionID, scanID, null);
        }
        /// <summary>
        /// Event-based status request; the reply arrives through GetScanXMLReportStatusCompleted.
        /// </summary>
        public void GetScanXMLReportStatusAsync(string sessionID, long scanID, object userState) {
            if ((this.GetScanXMLReportStatusOperationCompleted == null)) {
                this.GetScanXMLReportStatusOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetScanXMLReportStatusOperationCompleted);
            }
            this.InvokeAsync("GetScanXMLReportStatus", new object[] {
                        sessionID,
                        scanID}, this.GetScanXMLReportStatusOperationCompleted, userState);
        }
        /// <summary>
        /// Forwards the status result to subscribers, or drops it if there are none.
        /// </summary>
        private void OnGetScanXMLReportStatusOperationCompleted(object arg) {
            if ((this.GetScanXMLReportStatusCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetScanXMLReportStatusCompleted(this, new GetScanXMLReportStatusCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        /// <summary>
        /// Returns the same response type as the run-id and PDF operations below, so code that
        /// reads one report reply can read the others. The client enforces no order between this
        /// call and the status call above; each is a separate request.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://Belvelio.com/GetScanXMLReport", RequestNamespace="http://Belvelio.com/", ResponseNamespace="http://Belvelio.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public CxWSResponseScanResults GetScanXMLReport(string sessionID, long scanID) {
            // Blocks until the whole reply has been received and deserialized, so a large report
            // holds the calling thread for the full transfer.
            object[] results = this.Invoke("GetScanXMLReport", new object[] {
                        sessionID,
                        scanID});
            return ((CxWSResponseScanResults)(results[0]));
        }
        /// <summary>
        /// Begin half of GetScanXMLReport, useful when the report is large and the caller must not
        /// block.
        /// </summary>
        public System.IAsyncResult BeginGetScanXMLReport(string sessionID, long scanID, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetScanXMLReport", new object[] {
                        sessionID,
                        scanID}, callback, asyncState);
        }
        /// <summary>
        /// Unpacks the report reply once the request has finished; waits if it is still running.
        /// </summary>
        public CxWSResponseScanResults EndGetScanXMLReport(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((CxWSResponseScanResults)(results[0]));
        }
        public void GetScanXMLReportAsync(string sessionID, long scanID) {
            this.GetScanXMLReportAsync(sessionID, scanID, null);
        }
        /// <summary>
        /// Event-based report request; completion comes through GetScanXMLReportCompleted on the
        /// captured context.
        /// </summary>
        public void GetScanXMLReportAsync(string sessionID, long scanID, object userState) {
            if ((this.GetScanXMLReportOperationCompleted == null)) {
                this.GetScanXMLReportOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetScanXMLReportOperationCompleted);
            }
            this.InvokeAsync("GetScanXMLReport", new object[] {
                        sessionID,
                        scanID}, this.GetScanXMLReportOperationCompleted, userState);
        }
        /// <summary>
        /// Raises GetScanXMLReportCompleted with the report reply, or discards it when no handler
        /// is attached.
        /// </summary>
        private void OnGetScanXMLReportOperationCompleted(object arg) {
            if ((this.GetScanXMLReportCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetScanXMLReportCompleted(this, new GetScanXMLReportCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        /// <summary>
        /// Identifies the scan by a string runId instead of the numeric scanID, so the long range
        /// limit does not apply, and the parameter name runId is the element name the server
        /// receives.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://Belvelio.com/GetScanXMLReportByRunId", RequestNamespace="http://Belvelio.com/", ResponseNamespace="http://Belvelio.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public CxWSResponseScanResults GetScanXMLReportByRunId(string sessionID, string runId) {
            // Same positional packing as the other operations: session first, run id second.
            object[] results = this.Invoke("GetScanXMLReportByRunId", new object[] {
                        sessionID,
                        runId});
            return ((CxWSResponseScanResults)(results[0]));
        }
        /// <summary>
        /// Begin half of the run-id XML report request.
        /// </summary>
        public System.IAsyncResult BeginGetScanXMLReportByRunId(string sessionID, string runId, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetScanXMLReportByRunId", new object[] {
                        sessionID,
                        runId}, callback, asyncState);
        }
        /// <summary>
        /// Collects the reply of BeginGetScanXMLReportByRunId and throws any error it produced.
        /// </summary>
        public CxWSResponseScanResults EndGetScanXMLReportByRunId(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((CxWSResponseScanResults)(results[0]));
        }
        public void GetScanXMLReportByRunIdAsync(string sessionID, string runId) {
            this.GetScanXMLReportByRunIdAsync(sessionID, runId, null);
        }
        /// <summary>
        /// Event-based run-id request; the reply arrives through GetScanXMLReportByRunIdCompleted.
        /// </summary>
        public void GetScanXMLReportByRunIdAsync(string sessionID, string runId, object userState) {
            if ((this.GetScanXMLReportByRunIdOperationCompleted == null)) {
                this.GetScanXMLReportByRunIdOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetScanXMLReportByRunIdOperationCompleted);
            }
            this.InvokeAsync("GetScanXMLReportByRunId", new object[] {
                        sessionID,
                        runId}, this.GetScanXMLReportByRunIdOperationCompleted, userState);
        }
        /// <summary>
        /// Forwards the run-id report result to subscribers, if any are attached.
        /// </summary>
        private void OnGetScanXMLReportByRunIdOperationCompleted(object arg) {
            if ((this.GetScanXMLReportByRunIdCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetScanXMLReportByRunIdCompleted(this, new GetScanXMLReportByRunIdCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        /// <summary>
        /// Shares its argument shape and response type with GetScanXMLReportByRunId; only the
        /// operation name and SOAP action differ, so mixing up the two strings would fetch the
        /// other report silently.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://Belvelio.com/GetScanPDFReportByRunId", RequestNamespace="http://Belvelio.com/", ResponseNamespace="http://Belvelio.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public CxWSResponseScanResults GetScanPDFReportByRunId(string sessionID, string runId) {
            // The operation name here must match this method's name for the base class to find its
            // SOAP metadata.
            object[] results = this.Invoke("GetScanPDFReportByRunId", new object[] {
                        sessionID,
                        runId});
            return ((CxWSResponseScanResults)(results[0]));
        }
        /// <summary>
        /// Begin half of the run-id PDF report request.
        /// </summary>
        public System.IAsyncResult BeginGetScanPDFReportByRunId(string sessionID, string runId, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetScanPDFReportByRunId", new object[] {
                        sessionID,
                        runId}, callback, asyncState);
        }
        /// <summary>
        /// Unpacks the PDF report reply; waits for completion if needed.
        /// </summary>
        public CxWSResponseScanResults EndGetScanPDFReportByRunId(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((CxWSResponseScanResults)(results[0]));
        }
        public void GetScanPDFReportByRunIdAsync(string sessionID, string runId) {
            this.GetScanPDFReportByRunIdAsync(sessionID, runId, null);
        }
        /// <summary>
        /// Event-based PDF request; completion comes through GetScanPDFReportByRunIdCompleted.
        /// </summary>
        public void GetScanPDFReportByRunIdAsync(string sessionID, string runId, object userState) {
            if ((this.GetScanPDFReportByRunIdOperationCompleted == null)) {
                this.GetScanPDFReportByRunIdOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetScanPDFReportByRunIdOperationCompleted);
            }
            this.InvokeAsync("GetScanPDFReportByRunId", new object[] {
                        sessionID,
                        runId}, this.GetScanPDFReportByRunIdOperationCompleted, userState);
        }
        /// <summary>
        /// Raises the PDF completion event, or drops the result when no one listens.
        /// </summary>
        private void OnGetScanPDFReportByRunIdOperationCompleted(object arg) {
            if ((this.GetScanPDFReportByRunIdCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetScanPDFReportByRunIdCompleted(this, new GetScanPDFReportByRunIdCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        /// <summary>
        /// Returns only the basic response type, not report content. Creating, checking status and
        /// fetching the RTF report are three independent requests; the proxy keeps nothing between
        /// them and enforces no order, so a caller that fetches early gets whatever the server
        /// returns at that moment.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://Belvelio.com/CreateScanRTFReport", RequestNamespace="http://Belvelio.com/", ResponseNamespace="http://Belvelio.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public CxWSBasicRepsonse CreateScanRTFReport(string sessionID, long scanID) {
            // Blocks until the server answers the create request; this does not wait for any
            // report to be ready.
            object[] results = this.Invoke("CreateScanRTFReport", new object[] {
                        sessionID,
                        scanID});
            return ((CxWSBasicRepsonse)(results[0]));
        }
        /// <summary>
        /// Begin half of the RTF create request.
        /// </summary>
        public System.IAsyncResult BeginCreateScanRTFReport(string sessionID, long scanID, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("CreateScanRTFReport", new object[] {
                        sessionID,
                        scanID}, callback, asyncState);
        }
        /// <summary>
        /// Collects the create reply and throws any error from the request.
        /// </summary>
        public CxWSBasicRepsonse EndCreateScanRTFReport(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((CxWSBasicRepsonse)(results[0]));
        }
        public void CreateScanRTFReportAsync(string sessionID, long scanID) {
            this.CreateScanRTFReportAsync(sessionID, scanID, null);
        }
        /// <summary>
        /// Event-based create request; completion comes through CreateScanRTFReportCompleted.
        /// </summary>
        public void CreateScanRTFReportAsync(string sessionID, long scanID, object userState) {
            if ((this.CreateScanRTFReportOperationCompleted == null)) {
                this.CreateScanRTFReportOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCreateScanRTFReportOperationCompleted);
            }
            this.InvokeAsync("CreateScanRTFReport", new object[] {
                        sessionID,
                        scanID}, this.CreateScanRTFReportOperationCompleted, userState);
        }
        /// <summary>
        /// Raises the create completion event only when a subscriber exists.
        /// </summary>
        private void OnCreateScanRTFReportOperationCompleted(object arg) {
            if ((this.CreateScanRTFReportCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.CreateScanRTFReportCompleted(this, new CreateScanRTFReportCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        /// <summary>
        /// Returns the same status type as GetScanXMLReportStatus; callers polling this method
        /// repeat independent requests, each with its own timeout.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://Belvelio.com/GetScanRTFReportStatus", RequestNamespace="http://Belvelio.com/", ResponseNamespace="http://Belvelio.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public CXWSResponseScanReportStatus GetScanRTFReportStatus(string sessionID, long scanID) {
            // Each call is a fresh round trip; nothing is cached between polls.
            object[] results = this.Invoke("GetScanRTFReportStatus", new object[] {
                        sessionID,
                        scanID});
            return ((CXWSResponseScanReportStatus)(results[0]));
        }
        /// <summary>
        /// Begin half of the RTF status request.
        /// </summary>
        public System.IAsyncResult BeginGetScanRTFReportStatus(string sessionID, long scanID, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetScanRTFReportStatus", new object[] {
                        sessionID,
                        scanID}, callback, asyncState);
        }
        /// <summary>
        /// Collects the RTF status reply once the request has finished.
        /// </summary>
        public CXWSResponseScanReportStatus EndGetScanRTFReportStatus(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((CXWSResponseScanReportStatus)(results[0]));
        }
        public void GetScanRTFReportStatusAsync(string sessionID, long scanID) {
            this.GetScanRTFReportStatusAsync(sessionID, scanID, null);
        }
        /// <summary>
        /// Event-based RTF status request; completion comes through
        /// GetScanRTFReportStatusCompleted.
        /// </summary>
        public void GetScanRTFReportStatusAsync(string sessionID, long scanID, object userState) {
            if ((this.GetScanRTFReportStatusOperationCompleted == null)) {
                this.GetScanRTFReportStatusOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetScanRTFReportStatusOperationCompleted);
            }
            this.InvokeAsync("GetScanRTFReportStatus", new object[] {
                        sessionID,
                        scanID}, this.GetScanRTFReportStatusOperationCompleted, userState);
        }
        /// <summary>
        /// Forwards the RTF status to subscribers, if any.
        /// </summary>
        private void OnGetScanRTFReportStatusOperationCompleted(object arg) {
            if ((this.GetScanRTFReportStatusCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetScanRTFReportStatusCompleted(this, new GetScanRTFReportStatusCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        /// <summary>
        /// Fetches the RTF report with the same response type as the XML and PDF report operations.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://Belvelio.com/GetScanRTFReport", RequestNamespace="http://Belvelio.com/", ResponseNamespace="http://Belvelio.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public CxWSResponseScanResults GetScanRTFReport(string sessionID, long scanID) {
            // Blocks for the full report transfer, like the other report fetches.
            object[] results = this.Invoke("GetScanRTFReport", new object[] {
                        sessionID,
                        scanID});
            return ((CxWSResponseScanResults)(results[0]));
        }
        /// <summary>
        /// Begin half of the RTF report fetch.
        /// </summary>
        public System.IAsyncResult BeginGetScanRTFReport(string sessionID, long scanID, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetScanRTFReport", new object[] {
                        sessionID,
                        scanID}, callback, asyncState);
        }
        /// <summary>
        /// Unpacks the RTF report reply; throws any error from the request.
        /// </summary>
        public CxWSResponseScanResults EndGetScanRTFReport(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((CxWSResponseScanResults)(results[0]));
        }
        public void GetScanRTFReportAsync(string sessionID, long scanID) {
            this.GetScanRTFReportAsync(sessionID, scanID, null);
        }
        /// <summary>
        /// Event-based RTF report fetch; completion comes through GetScanRTFReportCompleted.
        /// </summary>
        public void GetScanRTFReportAsync(string sessionID, long scanID, object userState) {
            if ((this.GetScanRTFReportOperationCompleted == null)) {
                this.GetScanRTFReportOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetScanRTFReportOperationCompleted);
            }
            this.InvokeAsync("GetScanRTFReport", new object[] {
                        sessionID,
                        scanID}, this.GetScanRTFReportOperationCompleted, userState);
        }
        /// <summary>
        /// Raises the RTF report completion event when a handler is attached.
        /// </summary>
        private void OnGetScanRTFReportOperationCompleted(object arg) {
            if ((this.GetScanRTFReportCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetScanRTFReportCompleted(this, new GetScanRTFReportCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        /// <summary>
        /// cweId is an int, serialized as an XML int, so only 32-bit values can be sent; the name
        /// cweId is also the request element name.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://Belvelio.com/GetQueryDescription", RequestNamespace="http://Belvelio.com/", ResponseNamespace="http://Belvelio.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public CxWSResponseQueryDescription GetQueryDescription(string sessionId, int cweId) {
            // Session first, id second, matching the parameter order the base class expects.
            object[] results = this.Invoke("GetQueryDescription", new object[] {
                        sessionId,
                        cweId});
            return ((CxWSResponseQueryDescription)(results[0]));
        }
        /// <summary>
        /// Begin half of the query description request.
        /// </summary>
        public System.IAsyncResult BeginGetQueryDescription(string sessionId, int cweId, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetQueryDescription", new object[] {
                        sessionId,
                        cweId}, callback, asyncState);
        }
        /// <summary>
        /// Collects the description reply once the request has finished.
        /// </summary>
        public CxWSResponseQueryDescription EndGetQueryDescription(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((CxWSResponseQueryDescription)(results[0]));
        }
        public void GetQueryDescriptionAsync(string sessionId, int cweId) {
            this.GetQueryDescriptionAsync(sessionId, cweId, null);
        }
        /// <summary>
        /// Event-based description request; completion comes through GetQueryDescriptionCompleted.
        /// </summary>
        public void GetQueryDescriptionAsync(string sessionId, int cweId, object userState) {
            if ((this.GetQueryDescriptionOperationCompleted == null)) {
                this.GetQueryDescriptionOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetQueryDescriptionOperationCompleted);
            }
            this.InvokeAsync("GetQueryDescription", new object[] {
                        sessionId,
                        cweId}, this.GetQueryDescriptionOperationCompleted, userState);
        }
        /// <summary>
        /// Forwards the description result to subscribers, or drops it if there are none.
        /// </summary>
        private void OnGetQueryDescriptionOperationCompleted(object arg) {
            if ((this.GetQueryDescriptionCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetQueryDescriptionCompleted(this, new GetQueryDescriptionCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        /// <summary>
        /// Sends three arguments; fileToRetreive keeps its spelling because it is also the element
        /// name in the request, and the array below must keep session, scan, file order.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://Belvelio.com/GetSourceByScanID", RequestNamespace="http://Belvelio.com/", ResponseNamespace="http://Belvelio.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public CxWSResponseSourceContent GetSourceByScanID(string sessionID, long scanID, string fileToRetreive) {
            // Blocks until the source content reply is received.
            object[] results = this.Invoke("GetSourceByScanID", new object[] {
                        sessionID,
                        scanID,
                        fileToRetreive});
            return ((CxWSResponseSourceContent)(results[0]));
        }
        /// <summary>
        /// Begin half of the source request; the file name travels between the scan id and the
        /// callback.
        /// </summary>
        public System.IAsyncResult BeginGetSourceByScanID(string sessionID, long scanID, string fileToRetreive, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetSourceByScanID", new object[] {
                        sessionID,
                        scanID,
                        fileToRetreive}, callback, asyncState);
        }
        /// <summary>
        /// Unpacks the source content reply and throws any error from the request.
        /// </summary>
        public CxWSResponseSourceContent EndGetSourceByScanID(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((CxWSResponseSourceContent)(results[0]));
        }
        /// <summary>
        /// Null user state, as in the other short overloads.
        /// </summary>
        public void GetSourceByScanIDAsync(string sessionID, long scanID, string fileToRetreive) {
            this.GetSourceByScanIDAsync(sessionID, scanID, fileToRetreive, null);
        }
        /// <summary>
        /// Event-based source request; completion comes through GetSourceByScanIDCompleted.
        /// </summary>
        public void GetSourceByScanIDAsync(string sessionID, long scanID, string fileToRetreive, object userState) {
            if ((this.GetSourceByScanIDOperationCompleted == null)) {
                this.GetSourceByScanIDOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetSourceByScanIDOperationCompleted);
            }
            this.InvokeAsync("GetSourceByScanID", new object[] {
                        sessionID,
                        scanID,
                        fileToRetreive}, this.GetSourceByScanIDOperationCompleted, userState);
        }
        /// <summary>
        /// Raises the source completion event when a handler is attached.
        /// </summary>
        private void OnGetSourceByScanIDOperationCompleted(object arg) {
            if ((this.GetSourceByScanIDCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetSourceByScanIDCompleted(this, new GetSourceByScanIDCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        /// <summary>
        /// Sends the session identifier alone; the reply is a result state list.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://Belvelio.com/GetResultStateList", RequestNamespace="http://Belvelio.com/", ResponseNamespace="http://Belvelio.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public CxWSResponseResultStateList GetResultStateList(string sessionID) {
            // A single-element array, since this operation has only one parameter.
            object[] results = this.Invoke("GetResultStateList", new object[] {
                        sessionID});
            return ((CxWSResponseResultStateList)(results[0]));
        }
        /// <summary>
        /// Begin half of the result state list request.
        /// </summary>
        public System.IAsyncResult BeginGetResultStateList(string sessionID, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetResultStateList", new object[] {
                        sessionID}, callback, asyncState);
        }
        /// <summary>
        /// Collects the state list reply once the request has finished.
        /// </summary>
        public CxWSResponseResultStateList EndGetResultStateList(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((CxWSResponseResultStateList)(results[0]));
        }
        public void GetResultStateListAsync(string sessionID) {
            this.GetResultStateListAsync(sessionID, null);
        }
        /// <summary>
        /// Event-based state list request; completion comes through GetResultStateListCompleted.
        /// </summary>
        public void GetResultStateListAsync(string sessionID, object userState) {
            if ((this.GetResultStateListOperationCompleted == null)) {
                this.GetResultStateListOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetResultStateListOperationCompleted);
            }
            this.InvokeAsync("GetResultStateList", new object[] {
                        sessionID}, this.GetResultStateListOperationCompleted, userState);
        }
        /// <summary>
        /// Forwards the state list result to subscribers, if any.
        /// </summary>
        private void OnGetResultStateListOperationCompleted(object arg) {
            if ((this.GetResultStateListCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetResultStateListCompleted(this, new GetResultStateListCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        /// <summary>
        /// Sends a login URL and an email address with no session identifier, so it can be called
        /// before any session exists. The parameter names loginUrl and email are the request
        /// element names.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://Belvelio.com/ForgotPassword", RequestNamespace="http://Belvelio.com/", ResponseNamespace="http://Belvelio.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public CxWSBasicRepsonse ForgotPassword(string loginUrl, string email) {
            // The URL goes first and the email second, matching the parameter order.
            object[] results = this.Invoke("ForgotPassword", new object[] {
                        loginUrl,
                        email});
            return ((CxWSBasicRepsonse)(results[0]));
        }
        /// <summary>
        /// Begin half of the ForgotPassword request.
        /// </summary>
        public System.IAsyncResult BeginForgotPassword(string loginUrl, string email, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("ForgotPassword", new object[] {
                        loginUrl,
                        email}, callback, asyncState);
        }
        /// <summary>
        /// Collects the basic reply and throws any fault the request produced.
        /// </summary>
        public CxWSBasicRepsonse EndForgotPassword(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((CxWSBasicRepsonse)(results[0]));
        }
        public void ForgotPasswordAsync(string loginUrl, string email) {
            this.ForgotPasswordAsync(loginUrl, email, null);
        }
        /// <summary>
        /// Event-based ForgotPassword request; completion comes through ForgotPasswordCompleted on
        /// the captured context.
        /// </summary>
        public void ForgotPasswordAsync(string loginUrl, string email, object userState) {
            if ((this.ForgotPasswordOperationCompleted == null)) {
                this.ForgotPasswordOperationCompleted = new System.Threading.SendOrPostCallback(this.OnForgotPasswordOperationCompleted);
            }
            this.InvokeAsync("ForgotPassword", new object[] {
                        loginUrl,
                        email}, this.ForgotPasswordOperationCompleted, userState);
        }
        /// <summary>
        /// Raises ForgotPasswordCompleted, or discards the outcome, including any error, when
        /// nothing is subscribed.
        /// </summary>
        private void OnForgotPasswordOperationCompleted(object arg) {
            if ((this.ForgotPasswordCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ForgotPasswordCompleted(this, new ForgotPasswordCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
    }
}
