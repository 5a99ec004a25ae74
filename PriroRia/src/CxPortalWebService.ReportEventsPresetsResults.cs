/*
 * Wraps remote SOAP operations as methods on a SoapHttpClientProtocol proxy: query catalogues,
 * preset CRUD and name checks, query lists for a scan, result sets and result paths. It also
 * exposes thread-safe completion events for several more operations. Each wrapped operation comes
 * in up to three forms that share one route: a blocking call through Invoke, a Begin/End pair over
 * BeginInvoke and EndInvoke, and an event-based form that calls InvokeAsync and later raises a
 * per-operation completion delegate. Every form sends its arguments as a positional object array
 * and casts element 0 of the reply array to the operation's response type. The event-based form
 * depends on two pieces of per-instance state for each operation: a SendOrPostCallback created on
 * first use, and a private delegate field that holds the subscribers.
 */
namespace PriroRia {
    using System.Web.Services;
    using System.ComponentModel;
    using System.Web.Services.Protocols;
    using System;
    using System.Xml.Serialization;
    
    
    public partial class CxPortalWebService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <summary>
        /// Both accessors carry MethodImplOptions.Synchronized, which on an instance member locks
        /// the proxy object itself. Two threads attaching handlers at the same moment therefore
        /// cannot lose one while the multicast delegate in createScanPDFReportCompleted is rebuilt.
        /// </summary>
        public event CreateScanPDFReportCompletedEventHandler CreateScanPDFReportCompleted {
            // The lock is taken on this instance, so any outside code that locks the same proxy
            // object also holds up subscription and unsubscription here.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                // += builds a new combined delegate and writes it back to the field; the instance
                // lock keeps that read-combine-write step from interleaving with another add or
                // remove.
                this.createScanPDFReportCompleted += value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                // Delegate subtraction takes out the last matching entry only; removing a handler
                // that was never added leaves the field as it was.
                this.createScanPDFReportCompleted -= value;
            }
        }
        
        /// <summary>
        /// Same locked accessor pattern, storing subscribers in createScannedFilesReportCompleted;
        /// the handler type fixes which event-args class a handler receives.
        /// </summary>
        public event CreateScannedFilesReportCompletedEventHandler CreateScannedFilesReportCompleted {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                this.createScannedFilesReportCompleted += value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                // Once the last handler is removed, subtraction yields null and the field is null
                // again, which is the state the completion methods below test for before raising.
                this.createScannedFilesReportCompleted -= value;
            }
        }
        
        /// <summary>
        /// Subscribers are kept in getScanPDFReportStatusCompleted; attaching the same handler
        /// twice stores it twice, so it then runs twice for each completion.
        /// </summary>
        public event GetScanPDFReportStatusCompletedEventHandler GetScanPDFReportStatusCompleted {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                this.getScanPDFReportStatusCompleted += value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                // One remove takes out only one copy of a handler that was attached more than
                // once.
                this.getScanPDFReportStatusCompleted -= value;
            }
        }
        
        /// <summary>
        /// Locked add and remove over getScannedFilesReportStatusCompleted, following the same
        /// rules for duplicates and for null after the last removal.
        /// </summary>
        public event GetScannedFilesReportStatusCompletedEventHandler GetScannedFilesReportStatusCompleted {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                this.getScannedFilesReportStatusCompleted += value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                this.getScannedFilesReportStatusCompleted -= value;
            }
        }
        
        /// <summary>
        /// Subscribers go into getScanPDFReportCompleted under the instance lock.
        /// </summary>
        public event GetScanPDFReportCompletedEventHandler GetScanPDFReportCompleted {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                this.getScanPDFReportCompleted += value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                this.getScanPDFReportCompleted -= value;
            }
        }
        
        /// <summary>
        /// Subscribers go into getScannedFilesReportCompleted under the instance lock.
        /// </summary>
        public event GetScannedFilesReportCompletedEventHandler GetScannedFilesReportCompleted {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                this.getScannedFilesReportCompleted += value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                this.getScannedFilesReportCompleted -= value;
            }
        }
        
        /// <summary>
        /// Subscribers go into createScanExcelReportCompleted under the instance lock.
        /// </summary>
        public event CreateScanExcelReportCompletedEventHandler CreateScanExcelReportCompleted {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                this.createScanExcelReportCompleted += value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                this.createScanExcelReportCompleted -= value;
            }
        }
        
        /// <summary>
        /// Subscribers go into getScanExcelReportStatusCompleted under the instance lock.
        /// </summary>
        public event GetScanExcelReportStatusCompletedEventHandler GetScanExcelReportStatusCompleted {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                this.getScanExcelReportStatusCompleted += value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                this.getScanExcelReportStatusCompleted -= value;
            }
        }
        
        /// <summary>
        /// Subscribers go into getScanExcelReportCompleted under the instance lock.
        /// </summary>
        public event GetScanExcelReportCompletedEventHandler GetScanExcelReportCompleted {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                this.getScanExcelReportCompleted += value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                this.getScanExcelReportCompleted -= value;
            }
        }
        
        /// <summary>
        /// Subscribers go into createScanXMLReportCompleted, the last of the locked event pairs;
        /// the operations from here on pair a public method with a private completion method
        /// instead.
        /// </summary>
        public event CreateScanXMLReportCompletedEventHandler CreateScanXMLReportCompleted {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                this.createScanXMLReportCompleted += value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                this.createScanXMLReportCompleted -= value;
            }
        }
        
        /// <summary>
        /// The attribute supplies the SOAPAction header and the request and response namespaces.
        /// With Literal use and the Wrapped style, the body is one element named after this method,
        /// holding one child per parameter. The method name and parameter names are therefore part
        /// of the wire contract, and renaming either changes the message the server receives.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://Belvelio.com/GetQueryCollection", RequestNamespace="http://Belvelio.com/", ResponseNamespace="http://Belvelio.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public CxQueryCollectionResponse GetQueryCollection(string sessionId) {
            // Invoke finds this method's SOAP metadata by the string name, so the string must
            // equal the C# method name. It serializes the array by position against the parameter
            // list, sends the request and blocks until the reply arrives. A SOAP fault surfaces
            // here as a SoapException, and transport failures as a WebException.
            object[] results = this.Invoke("GetQueryCollection", new object[] {
                        sessionId});
            // Element 0 holds the return value; later elements would carry out or ref parameters,
            // and this operation has none. A reply that deserializes to another type makes the
            // cast throw InvalidCastException.
            return ((CxQueryCollectionResponse)(results[0]));
        }
        
        /// <summary>
        /// Starts the same request without blocking. When it finishes or fails, callback is called
        /// with the returned IAsyncResult, and asyncState comes back through that result's
        /// AsyncState.
        /// </summary>
        public System.IAsyncResult BeginGetQueryCollection(string sessionId, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetQueryCollection", new object[] {
                        sessionId}, callback, asyncState);
        }
        
        /// <summary>
        /// Must receive the IAsyncResult from BeginGetQueryCollection on this proxy. It blocks if
        /// the call is still running and rethrows any fault or transport error that occurred during
        /// it.
        /// </summary>
        public CxQueryCollectionResponse EndGetQueryCollection(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((CxQueryCollectionResponse)(results[0]));
        }
        
        /// <summary>
        /// Forwards with a null userState, so the completion args carry null as UserState.
        /// </summary>
        public void GetQueryCollectionAsync(string sessionId) {
            this.GetQueryCollectionAsync(sessionId, null);
        }
        
        /// <summary>
        /// userState is handed back unchanged in the completion args, which lets a caller tell
        /// apart several GetQueryCollection calls in flight.
        /// </summary>
        public void GetQueryCollectionAsync(string sessionId, object userState) {
            // The callback delegate is built on the first event-based call and kept in a field, so
            // later calls reuse the same instance instead of allocating a new one.
            if ((this.GetQueryCollectionOperationCompleted == null)) {
                this.GetQueryCollectionOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetQueryCollectionOperationCompleted);
            }
            // InvokeAsync captures the caller's synchronization context. The completion callback
            // is posted back to it, for example the UI thread of a Windows Forms app; without one,
            // it runs on a thread-pool thread.
            this.InvokeAsync("GetQueryCollection", new object[] {
                        sessionId}, this.GetQueryCollectionOperationCompleted, userState);
        }
        
        /// <summary>
        /// arg is the InvokeCompletedEventArgs that InvokeAsync produces, carrying the reply array,
        /// any exception, the cancellation flag and the caller's userState.
        /// </summary>
        private void OnGetQueryCollectionOperationCompleted(object arg) {
            // With no subscriber, the outcome, including any error, is dropped without a trace; a
            // handler must be attached by the time the call completes to see it.
            if ((this.getQueryCollectionCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The raw Results array, Error, Cancelled and UserState pass straight into the
                // typed args, and the handler receives this proxy as sender.
                this.getQueryCollectionCompleted(this, new GetQueryCollectionCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Wrapped literal binding again: the request element takes this method's name, with
        /// children named sessionId and id.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://Belvelio.com/GetPresetDetails", RequestNamespace="http://Belvelio.com/", ResponseNamespace="http://Belvelio.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public CxWSResponsePresetDetails GetPresetDetails(string sessionId, long id) {
            // Values are matched to parameters by position, so sessionId must stay first and id
            // second; the long is boxed into the object array and written by the XML serializer as
            // an integer element.
            object[] results = this.Invoke("GetPresetDetails", new object[] {
                        sessionId,
                        id});
            // A reply of another type than CxWSResponsePresetDetails fails at this cast rather
            // than inside Invoke.
            return ((CxWSResponsePresetDetails)(results[0]));
        }
        
        /// <summary>
        /// Asynchronous start of GetPresetDetails; the array must keep the same order as in the
        /// blocking form.
        /// </summary>
        public System.IAsyncResult BeginGetPresetDetails(string sessionId, long id, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetPresetDetails", new object[] {
                        sessionId,
                        id}, callback, asyncState);
        }
        
        /// <summary>
        /// Pairs only with BeginGetPresetDetails; an IAsyncResult from another Begin method would
        /// be cast to the wrong response type here.
        /// </summary>
        public CxWSResponsePresetDetails EndGetPresetDetails(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((CxWSResponsePresetDetails)(results[0]));
        }
        
        /// <summary>
        /// Forwards with a null userState.
        /// </summary>
        public void GetPresetDetailsAsync(string sessionId, long id) {
            this.GetPresetDetailsAsync(sessionId, id, null);
        }
        
        public void GetPresetDetailsAsync(string sessionId, long id, object userState) {
            // Lazy creation of the shared callback, as for the other operations; the field is per
            // proxy instance.
            if ((this.GetPresetDetailsOperationCompleted == null)) {
                this.GetPresetDetailsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetPresetDetailsOperationCompleted);
            }
            // The posted callback is OnGetPresetDetailsOperationCompleted, which raises
            // getPresetDetailsCompleted if anything is subscribed.
            this.InvokeAsync("GetPresetDetails", new object[] {
                        sessionId,
                        id}, this.GetPresetDetailsOperationCompleted, userState);
        }
        
        private void OnGetPresetDetailsOperationCompleted(object arg) {
            // No subscriber means the result and any error are discarded.
            if ((this.getPresetDetailsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getPresetDetailsCompleted(this, new GetPresetDetailsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// The preset object is serialized by XmlSerializer under an element named presrt, the
        /// parameter name as it stands, so that name is what the server sees.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://Belvelio.com/CreateNewPreset", RequestNamespace="http://Belvelio.com/", ResponseNamespace="http://Belvelio.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public CxWSResponsePresetDetails CreateNewPreset(string sessionId, CxPresetDetails presrt) {
            // CreateNewPreset and UpdatePreset take and return the same types and differ only in
            // the operation string and SOAPAction. Because Invoke picks metadata by that string,
            // passing the other name here would quietly send the other operation.
            object[] results = this.Invoke("CreateNewPreset", new object[] {
                        sessionId,
                        presrt});
            return ((CxWSResponsePresetDetails)(results[0]));
        }
        
        /// <summary>
        /// Non-blocking start of CreateNewPreset; sessionId and presrt keep their positional order.
        /// </summary>
        public System.IAsyncResult BeginCreateNewPreset(string sessionId, CxPresetDetails presrt, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("CreateNewPreset", new object[] {
                        sessionId,
                        presrt}, callback, asyncState);
        }
        
        /// <summary>
        /// Returns the same CxWSResponsePresetDetails type as GetPresetDetails, cast from element
        /// 0.
        /// </summary>
        public CxWSResponsePresetDetails EndCreateNewPreset(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((CxWSResponsePresetDetails)(results[0]));
        }
        
        public void CreateNewPresetAsync(string sessionId, CxPresetDetails presrt) {
            this.CreateNewPresetAsync(sessionId, presrt, null);
        }
        
        /// <summary>
        /// userState travels unchanged to the CreateNewPresetCompletedEventArgs built in the
        /// completion method.
        /// </summary>
        public void CreateNewPresetAsync(string sessionId, CxPresetDetails presrt, object userState) {
            if ((this.CreateNewPresetOperationCompleted == null)) {
                this.CreateNewPresetOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCreateNewPresetOperationCompleted);
            }
            this.InvokeAsync("CreateNewPreset", new object[] {
                        sessionId,
                        presrt}, this.CreateNewPresetOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises createNewPresetCompleted on the captured context; skipped entirely when no
        /// handler is attached.
        /// </summary>
        private void OnCreateNewPresetOperationCompleted(object arg) {
            if ((this.createNewPresetCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.createNewPresetCompleted(this, new CreateNewPresetCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// UpdatePreset sends the whole CxPresetDetails object, with the same request shape as
        /// CreateNewPreset under a different element name and action.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://Belvelio.com/UpdatePreset", RequestNamespace="http://Belvelio.com/", ResponseNamespace="http://Belvelio.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public CxWSResponsePresetDetails UpdatePreset(string sessionId, CxPresetDetails presrt) {
            // Operation name string and argument order must match the UpdatePreset signature for
            // Invoke to bind them.
            object[] results = this.Invoke("UpdatePreset", new object[] {
                        sessionId,
                        presrt});
            return ((CxWSResponsePresetDetails)(results[0]));
        }
        
        /// <summary>
        /// Begin form of UpdatePreset; exceptions are not raised here but at EndUpdatePreset.
        /// </summary>
        public System.IAsyncResult BeginUpdatePreset(string sessionId, CxPresetDetails presrt, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("UpdatePreset", new object[] {
                        sessionId,
                        presrt}, callback, asyncState);
        }
        
        public CxWSResponsePresetDetails EndUpdatePreset(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((CxWSResponsePresetDetails)(results[0]));
        }
        
        public void UpdatePresetAsync(string sessionId, CxPresetDetails presrt) {
            this.UpdatePresetAsync(sessionId, presrt, null);
        }
        
        /// <summary>
        /// The three-argument overload is the one that does the work; the two-argument form only
        /// adds null userState.
        /// </summary>
        public void UpdatePresetAsync(string sessionId, CxPresetDetails presrt, object userState) {
            if ((this.UpdatePresetOperationCompleted == null)) {
                this.UpdatePresetOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdatePresetOperationCompleted);
            }
            this.InvokeAsync("UpdatePreset", new object[] {
                        sessionId,
                        presrt}, this.UpdatePresetOperationCompleted, userState);
        }
        
        /// <summary>
        /// Builds UpdatePresetCompletedEventArgs from the raw reply only when updatePresetCompleted
        /// has subscribers.
        /// </summary>
        private void OnUpdatePresetOperationCompleted(object arg) {
            if ((this.updatePresetCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.updatePresetCompleted(this, new UpdatePresetCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Deletion by numeric id returns only a CxWSBasicRepsonse, not the preset details, so
        /// success has to be read from that response.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://Belvelio.com/DeletePreset", RequestNamespace="http://Belvelio.com/", ResponseNamespace="http://Belvelio.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public CxWSBasicRepsonse DeletePreset(string sessionId, long id) {
            // The boxed long id fills the second position after sessionId.
            object[] results = this.Invoke("DeletePreset", new object[] {
                        sessionId,
                        id});
            return ((CxWSBasicRepsonse)(results[0]));
        }
        
        public System.IAsyncResult BeginDeletePreset(string sessionId, long id, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("DeletePreset", new object[] {
                        sessionId,
                        id}, callback, asyncState);
        }
        
        /// <summary>
        /// Casts element 0 to CxWSBasicRepsonse, the same type IsValidPresetName returns.
        /// </summary>
        public CxWSBasicRepsonse EndDeletePreset(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((CxWSBasicRepsonse)(results[0]));
        }
        
        public void DeletePresetAsync(string sessionId, long id) {
            this.DeletePresetAsync(sessionId, id, null);
        }
        
        /// <summary>
        /// Reuses the DeletePreset callback after its first creation and passes userState through.
        /// </summary>
        public void DeletePresetAsync(string sessionId, long id, object userState) {
            if ((this.DeletePresetOperationCompleted == null)) {
                this.DeletePresetOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDeletePresetOperationCompleted);
            }
            this.InvokeAsync("DeletePreset", new object[] {
                        sessionId,
                        id}, this.DeletePresetOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises deletePresetCompleted, or does nothing when it is null.
        /// </summary>
        private void OnDeletePresetOperationCompleted(object arg) {
            if ((this.deletePresetCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.deletePresetCompleted(this, new DeletePresetCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// The first parameter here is spelled sessionID rather than sessionId. Under wrapped
        /// literal binding the child element takes the parameter name, so this request carries a
        /// differently named session element than the preset operations above.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://Belvelio.com/IsValidPresetName", RequestNamespace="http://Belvelio.com/", ResponseNamespace="http://Belvelio.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public CxWSBasicRepsonse IsValidPresetName(string sessionID, string presetName) {
            // sessionID first, presetName second; both are strings, so swapping them would compile
            // and send each value in the other's element.
            object[] results = this.Invoke("IsValidPresetName", new object[] {
                        sessionID,
                        presetName});
            return ((CxWSBasicRepsonse)(results[0]));
        }
        
        /// <summary>
        /// Begin form; the callback receives the IAsyncResult to pass to EndIsValidPresetName.
        /// </summary>
        public System.IAsyncResult BeginIsValidPresetName(string sessionID, string presetName, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("IsValidPresetName", new object[] {
                        sessionID,
                        presetName}, callback, asyncState);
        }
        
        /// <summary>
        /// Any fault from the name check surfaces here, not in the Begin call.
        /// </summary>
        public CxWSBasicRepsonse EndIsValidPresetName(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((CxWSBasicRepsonse)(results[0]));
        }
        
        public void IsValidPresetNameAsync(string sessionID, string presetName) {
            this.IsValidPresetNameAsync(sessionID, presetName, null);
        }
        
        /// <summary>
        /// userState is handed back in IsValidPresetNameCompletedEventArgs.
        /// </summary>
        public void IsValidPresetNameAsync(string sessionID, string presetName, object userState) {
            if ((this.IsValidPresetNameOperationCompleted == null)) {
                this.IsValidPresetNameOperationCompleted = new System.Threading.SendOrPostCallback(this.OnIsValidPresetNameOperationCompleted);
            }
            this.InvokeAsync("IsValidPresetName", new object[] {
                        sessionID,
                        presetName}, this.IsValidPresetNameOperationCompleted, userState);
        }
        
        /// <summary>
        /// Without a handler on isValidPresetNameCompleted, the answer is thrown away.
        /// </summary>
        private void OnIsValidPresetNameOperationCompleted(object arg) {
            if ((this.isValidPresetNameCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.isValidPresetNameCompleted(this, new IsValidPresetNameCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Looks up queries for a scan by its numeric scanId and returns CxWSResponceQuerisForScan.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://Belvelio.com/GetQueriesForScan", RequestNamespace="http://Belvelio.com/", ResponseNamespace="http://Belvelio.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public CxWSResponceQuerisForScan GetQueriesForScan(string sessionID, long scanId) {
            // The order is sessionID then scanId; Invoke maps by position.
            object[] results = this.Invoke("GetQueriesForScan", new object[] {
                        sessionID,
                        scanId});
            return ((CxWSResponceQuerisForScan)(results[0]));
        }
        
        /// <summary>
        /// Non-blocking start with the same two arguments.
        /// </summary>
        public System.IAsyncResult BeginGetQueriesForScan(string sessionID, long scanId, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetQueriesForScan", new object[] {
                        sessionID,
                        scanId}, callback, asyncState);
        }
        
        public CxWSResponceQuerisForScan EndGetQueriesForScan(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((CxWSResponceQuerisForScan)(results[0]));
        }
        
        public void GetQueriesForScanAsync(string sessionID, long scanId) {
            this.GetQueriesForScanAsync(sessionID, scanId, null);
        }
        
        /// <summary>
        /// The callback is created once per proxy and then reused.
        /// </summary>
        public void GetQueriesForScanAsync(string sessionID, long scanId, object userState) {
            if ((this.GetQueriesForScanOperationCompleted == null)) {
                this.GetQueriesForScanOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetQueriesForScanOperationCompleted);
            }
            this.InvokeAsync("GetQueriesForScan", new object[] {
                        sessionID,
                        scanId}, this.GetQueriesForScanOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises getQueriesForScanCompleted with the raw results, error, cancel flag and
        /// userState.
        /// </summary>
        private void OnGetQueriesForScanOperationCompleted(object arg) {
            if ((this.getQueriesForScanCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getQueriesForScanCompleted(this, new GetQueriesForScanCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// The by-run variant takes runId as a string rather than a long and returns a different
        /// type, CxWSResponceQuerisForScanAndId, so it cannot share code paths with
        /// GetQueriesForScan.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://Belvelio.com/GetQueriesForScanByRunId", RequestNamespace="http://Belvelio.com/", ResponseNamespace="http://Belvelio.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public CxWSResponceQuerisForScanAndId GetQueriesForScanByRunId(string sessionID, string runId) {
            // runId is serialized as a string element; a null runId is still placed in the second
            // slot.
            object[] results = this.Invoke("GetQueriesForScanByRunId", new object[] {
                        sessionID,
                        runId});
            return ((CxWSResponceQuerisForScanAndId)(results[0]));
        }
        
        public System.IAsyncResult BeginGetQueriesForScanByRunId(string sessionID, string runId, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetQueriesForScanByRunId", new object[] {
                        sessionID,
                        runId}, callback, asyncState);
        }
        
        /// <summary>
        /// Casts to CxWSResponceQuerisForScanAndId; an IAsyncResult from BeginGetQueriesForScan
        /// would fail this cast.
        /// </summary>
        public CxWSResponceQuerisForScanAndId EndGetQueriesForScanByRunId(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((CxWSResponceQuerisForScanAndId)(results[0]));
        }
        
        public void GetQueriesForScanByRunIdAsync(string sessionID, string runId) {
            this.GetQueriesForScanByRunIdAsync(sessionID, runId, null);
        }
        
        /// <summary>
        /// userState flows through to GetQueriesForScanByRunIdCompletedEventArgs.
        /// </summary>
        public void GetQueriesForScanByRunIdAsync(string sessionID, string runId, object userState) {
            if ((this.GetQueriesForScanByRunIdOperationCompleted == null)) {
                this.GetQueriesForScanByRunIdOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetQueriesForScanByRunIdOperationCompleted);
            }
            this.InvokeAsync("GetQueriesForScanByRunId", new object[] {
                        sessionID,
                        runId}, this.GetQueriesForScanByRunIdOperationCompleted, userState);
        }
        
        /// <summary>
        /// Fires only when getQueriesForScanByRunIdCompleted has subscribers.
        /// </summary>
        private void OnGetQueriesForScanByRunIdOperationCompleted(object arg) {
            if ((this.getQueriesForScanByRunIdCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getQueriesForScanByRunIdCompleted(this, new GetQueriesForScanByRunIdCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Three positional arguments: sessionID, scanId, queryId. Both ids are long, so mixing
        /// them up is not caught by the compiler.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://Belvelio.com/GetResultsForQuery", RequestNamespace="http://Belvelio.com/", ResponseNamespace="http://Belvelio.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public CxWSResponceScanResults GetResultsForQuery(string sessionID, long scanId, long queryId) {
            // Swapping scanId and queryId in this array would still compile and type-check, but
            // each value would be sent in the other's element; for example scanId 12 and queryId 7
            // would reach the server as scan 7, query 7 becoming 12.
            object[] results = this.Invoke("GetResultsForQuery", new object[] {
                        sessionID,
                        scanId,
                        queryId});
            return ((CxWSResponceScanResults)(results[0]));
        }
        
        /// <summary>
        /// The Begin form must use the same three-value order as the blocking form.
        /// </summary>
        public System.IAsyncResult BeginGetResultsForQuery(string sessionID, long scanId, long queryId, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetResultsForQuery", new object[] {
                        sessionID,
                        scanId,
                        queryId}, callback, asyncState);
        }
        
        /// <summary>
        /// Result type is CxWSResponceScanResults, shared with GetResultsForQueryQroup and
        /// GetResultsForScan.
        /// </summary>
        public CxWSResponceScanResults EndGetResultsForQuery(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((CxWSResponceScanResults)(results[0]));
        }
        
        public void GetResultsForQueryAsync(string sessionID, long scanId, long queryId) {
            this.GetResultsForQueryAsync(sessionID, scanId, queryId, null);
        }
        
        /// <summary>
        /// The four-argument overload lazily builds the callback and forwards all three values plus
        /// userState.
        /// </summary>
        public void GetResultsForQueryAsync(string sessionID, long scanId, long queryId, object userState) {
            if ((this.GetResultsForQueryOperationCompleted == null)) {
                this.GetResultsForQueryOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetResultsForQueryOperationCompleted);
            }
            this.InvokeAsync("GetResultsForQuery", new object[] {
                        sessionID,
                        scanId,
                        queryId}, this.GetResultsForQueryOperationCompleted, userState);
        }
        
        /// <summary>
        /// The completion args receive the raw reply array unchanged.
        /// </summary>
        private void OnGetResultsForQueryOperationCompleted(object arg) {
            if ((this.getResultsForQueryCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getResultsForQueryCompleted(this, new GetResultsForQueryCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Same request shape as GetResultsForQuery, with queryGroupId in the third slot. The name
        /// is used exactly as written, because the action string and wrapper element both depend on
        /// it.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://Belvelio.com/GetResultsForQueryQroup", RequestNamespace="http://Belvelio.com/", ResponseNamespace="http://Belvelio.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public CxWSResponceScanResults GetResultsForQueryQroup(string sessionID, long scanId, long queryGroupId) {
            // The string must match the method name character for character, or Invoke cannot find
            // the method's metadata.
            object[] results = this.Invoke("GetResultsForQueryQroup", new object[] {
                        sessionID,
                        scanId,
                        queryGroupId});
            return ((CxWSResponceScanResults)(results[0]));
        }
        
        /// <summary>
        /// Begin form with sessionID, scanId and queryGroupId in that order.
        /// </summary>
        public System.IAsyncResult BeginGetResultsForQueryQroup(string sessionID, long scanId, long queryGroupId, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetResultsForQueryQroup", new object[] {
                        sessionID,
                        scanId,
                        queryGroupId}, callback, asyncState);
        }
        
        /// <summary>
        /// Casts element 0 to CxWSResponceScanResults.
        /// </summary>
        public CxWSResponceScanResults EndGetResultsForQueryQroup(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((CxWSResponceScanResults)(results[0]));
        }
        
        public void GetResultsForQueryQroupAsync(string sessionID, long scanId, long queryGroupId) {
            this.GetResultsForQueryQroupAsync(sessionID, scanId, queryGroupId, null);
        }
        
        /// <summary>
        /// Creates the callback on first use and passes userState through InvokeAsync.
        /// </summary>
        public void GetResultsForQueryQroupAsync(string sessionID, long scanId, long queryGroupId, object userState) {
            if ((this.GetResultsForQueryQroupOperationCompleted == null)) {
                this.GetResultsForQueryQroupOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetResultsForQueryQroupOperationCompleted);
            }
            this.InvokeAsync("GetResultsForQueryQroup", new object[] {
                        sessionID,
                        scanId,
                        queryGroupId}, this.GetResultsForQueryQroupOperationCompleted, userState);
        }
        
        /// <summary>
        /// No handler on getResultsForQueryQroupCompleted means the result is lost.
        /// </summary>
        private void OnGetResultsForQueryQroupOperationCompleted(object arg) {
            if ((this.getResultsForQueryQroupCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getResultsForQueryQroupCompleted(this, new GetResultsForQueryQroupCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Fetches results for a whole scan with only sessionID and scanId, returning the same
        /// response type as the per-query and per-group calls.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://Belvelio.com/GetResultsForScan", RequestNamespace="http://Belvelio.com/", ResponseNamespace="http://Belvelio.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public CxWSResponceScanResults GetResultsForScan(string sessionID, long scanId) {
            // Two-value array: sessionID first, scanId second.
            object[] results = this.Invoke("GetResultsForScan", new object[] {
                        sessionID,
                        scanId});
            return ((CxWSResponceScanResults)(results[0]));
        }
        
        /// <summary>
        /// Begin form of GetResultsForScan.
        /// </summary>
        public System.IAsyncResult BeginGetResultsForScan(string sessionID, long scanId, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetResultsForScan", new object[] {
                        sessionID,
                        scanId}, callback, asyncState);
        }
        
        /// <summary>
        /// Errors from the call are rethrown here.
        /// </summary>
        public CxWSResponceScanResults EndGetResultsForScan(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((CxWSResponceScanResults)(results[0]));
        }
        
        public void GetResultsForScanAsync(string sessionID, long scanId) {
            this.GetResultsForScanAsync(sessionID, scanId, null);
        }
        
        /// <summary>
        /// Lazy callback creation, then InvokeAsync with the caller's userState.
        /// </summary>
        public void GetResultsForScanAsync(string sessionID, long scanId, object userState) {
            if ((this.GetResultsForScanOperationCompleted == null)) {
                this.GetResultsForScanOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetResultsForScanOperationCompleted);
            }
            this.InvokeAsync("GetResultsForScan", new object[] {
                        sessionID,
                        scanId}, this.GetResultsForScanOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises getResultsForScanCompleted on the captured context only when subscribed.
        /// </summary>
        private void OnGetResultsForScanOperationCompleted(object arg) {
            if ((this.getResultsForScanCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getResultsForScanCompleted(this, new GetResultsForScanCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// The session parameter is spelled sessionId here, unlike the sessionID of the preceding
        /// result calls, and the wire element follows that spelling. pathId comes third, after
        /// scanId.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://Belvelio.com/GetResultPath", RequestNamespace="http://Belvelio.com/", ResponseNamespace="http://Belvelio.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public CxWSResponceResultPath GetResultPath(string sessionId, long scanId, long pathId) {
            // Both ids are long, so the scanId and pathId positions must not be swapped.
            object[] results = this.Invoke("GetResultPath", new object[] {
                        sessionId,
                        scanId,
                        pathId});
            return ((CxWSResponceResultPath)(results[0]));
        }
        
        /// <summary>
        /// Begin form with the same three values in the same order.
        /// </summary>
        public System.IAsyncResult BeginGetResultPath(string sessionId, long scanId, long pathId, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetResultPath", new object[] {
                        sessionId,
                        scanId,
                        pathId}, callback, asyncState);
        }
        
        /// <summary>
        /// Casts element 0 to CxWSResponceResultPath.
        /// </summary>
        public CxWSResponceResultPath EndGetResultPath(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((CxWSResponceResultPath)(results[0]));
        }
        
        /// <summary>
        /// Forwards to the four-argument overload with a null userState.
        /// </summary>
        public void GetResultPathAsync(string sessionId, long scanId, long pathId) {
            this.GetResultPathAsync(sessionId, scanId, pathId, null);
        }
    }
}
