/*
 * Client-side calls to a SOAP web service for company, service-provider and system-settings
 * operations, built on the base SoapHttpClientProtocol. Most operations come in three call styles:
 * a blocking call through Invoke, a Begin/End pair through BeginInvoke and EndInvoke, and
 * event-based overloads through InvokeAsync. Each style passes the operation name, which picks the
 * method whose SOAP attribute sets the wire format, plus an argument array in that method's
 * parameter order. The event-based calls cache one completion delegate per operation and raise a
 * typed completed handler when the call ends.
 */
#pragma warning disable 1591

namespace PriroRia {
    using System;
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    using System.ComponentModel;
    
    
    public partial class CxPortalWebService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <summary>
        /// Forwards to the overload below with a null userState. The completion then carries no
        /// token of its own, so concurrent calls of this operation can't be told apart in the
        /// handler.
        /// </summary>
        public void GetServiceProviderTeamsAsync(string sessionID, string spID) {
            this.GetServiceProviderTeamsAsync(sessionID, spID, null);
        }
        
        /// <summary>
        /// InvokeAsync returns at once. When the call ends, the cached callback is posted through
        /// the synchronization context that was current when this method was called, so a UI caller
        /// gets its completion on the UI thread.
        /// </summary>
        public void GetServiceProviderTeamsAsync(string sessionID, string spID, object userState) {
            // The completion delegate is created on the first call only and then reused. All later
            // calls of this operation share the same SendOrPostCallback instance.
            if ((this.GetServiceProviderTeamsOperationCompleted == null)) {
                this.GetServiceProviderTeamsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetServiceProviderTeamsOperationCompleted);
            }
            // The string must match the name of the method in this class that carries this
            // operation's SOAP attribute, because the base class looks the operation up by that
            // name. The array must list sessionID and spID in that method's parameter order.
            this.InvokeAsync("GetServiceProviderTeams", new object[] {
                        sessionID,
                        spID}, this.GetServiceProviderTeamsOperationCompleted, userState);
        }
        
        /// <summary>
        /// Runs once for each finished call, whether it succeeded, failed or was cancelled. If
        /// getServiceProviderTeamsCompleted has no subscriber, the result and any error are dropped
        /// without notice.
        /// </summary>
        private void OnGetServiceProviderTeamsOperationCompleted(object arg) {
            if ((this.getServiceProviderTeamsCompleted != null)) {
                // InvokeAsync always hands its callback an InvokeCompletedEventArgs, so this cast
                // is how the code reaches Results, Error, Cancelled and UserState.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The raw Results array goes on unchanged with the error, cancel flag and caller
                // token. The subscriber must check Error and Cancelled before trusting the
                // results.
                this.getServiceProviderTeamsCompleted(this, new GetServiceProviderTeamsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Document/literal wrapped style: the request body is one element named after the
        /// operation, in the given namespace, and its children are named after the C# parameters,
        /// here sessionID and spID. Renaming a parameter therefore changes the XML the server
        /// receives. The Begin, End and Async variants below reuse this attribute through the
        /// operation name.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://Belvelio.com/GetServiceProviderCompanies", RequestNamespace="http://Belvelio.com/", ResponseNamespace="http://Belvelio.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public CxWSResponseTeamData GetServiceProviderCompanies(string sessionID, string spID) {
            // Invoke blocks until the response arrives. A SOAP fault from the server is thrown as
            // a SoapException, and a network or HTTP failure as a WebException. Both propagate to
            // the caller.
            object[] results = this.Invoke("GetServiceProviderCompanies", new object[] {
                        sessionID,
                        spID});
            // Element 0 of the results holds the deserialized return value. The operation has no
            // out or ref parameters, so nothing else in the array needs reading.
            return ((CxWSResponseTeamData)(results[0]));
        }
        
        /// <summary>
        /// Starts the same request without blocking. The returned IAsyncResult must later be passed
        /// to EndGetServiceProviderCompanies, which is the only place the result or an error of the
        /// call is obtained.
        /// </summary>
        public System.IAsyncResult BeginGetServiceProviderCompanies(string sessionID, string spID, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetServiceProviderCompanies", new object[] {
                        sessionID,
                        spID}, callback, asyncState);
        }
        
        /// <summary>
        /// EndInvoke waits if the request is still running and rethrows errors raised while it ran.
        /// Each IAsyncResult from BeginGetServiceProviderCompanies should be ended exactly once.
        /// </summary>
        public CxWSResponseTeamData EndGetServiceProviderCompanies(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((CxWSResponseTeamData)(results[0]));
        }
        
        /// <summary>
        /// Forwards with a null userState. Use the overload below when several company lookups run
        /// at once and the handler must know which one finished.
        /// </summary>
        public void GetServiceProviderCompaniesAsync(string sessionID, string spID) {
            this.GetServiceProviderCompaniesAsync(sessionID, spID, null);
        }
        
        /// <summary>
        /// The userState given here comes back unchanged as UserState on
        /// GetServiceProviderCompaniesCompletedEventArgs. It is also the token CancelAsync uses to
        /// pick this call.
        /// </summary>
        public void GetServiceProviderCompaniesAsync(string sessionID, string spID, object userState) {
            // Creates the callback once, on the first event-based call of this operation.
            if ((this.GetServiceProviderCompaniesOperationCompleted == null)) {
                this.GetServiceProviderCompaniesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetServiceProviderCompaniesOperationCompleted);
            }
            // The operation name and argument order must stay in step with
            // GetServiceProviderCompanies above, or the base class sends the wrong operation or
            // mismatched elements.
            this.InvokeAsync("GetServiceProviderCompanies", new object[] {
                        sessionID,
                        spID}, this.GetServiceProviderCompaniesOperationCompleted, userState);
        }
        
        /// <summary>
        /// Called through the synchronization context captured when the call started, not directly
        /// on a network thread.
        /// </summary>
        private void OnGetServiceProviderCompaniesOperationCompleted(object arg) {
            if ((this.getServiceProviderCompaniesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The typed args wrap the same four values for every outcome. A failed call still
                // raises the handler, with Error set, if someone subscribed.
                this.getServiceProviderCompaniesCompleted(this, new GetServiceProviderCompaniesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// The method takes a companyID rather than a service-provider ID. Because of the wrapped
        /// style, the request carries child elements named sessionID and companyID.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://Belvelio.com/GetCompanyProperties", RequestNamespace="http://Belvelio.com/", ResponseNamespace="http://Belvelio.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public CxWsResponseCompanyProperties GetCompanyProperties(string sessionID, string companyID) {
            // Blocks the calling thread for the whole round trip, so calling this from a UI thread
            // freezes the UI until the server answers or the request times out.
            object[] results = this.Invoke("GetCompanyProperties", new object[] {
                        sessionID,
                        companyID});
            // The response's single return element is deserialized into
            // CxWsResponseCompanyProperties. A response of any other type would fail this cast
            // with an InvalidCastException.
            return ((CxWsResponseCompanyProperties)(results[0]));
        }
        
        /// <summary>
        /// Same request as GetCompanyProperties, but the caller gets an IAsyncResult back at once.
        /// asyncState is stored on that IAsyncResult for the callback to read.
        /// </summary>
        public System.IAsyncResult BeginGetCompanyProperties(string sessionID, string companyID, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetCompanyProperties", new object[] {
                        sessionID,
                        companyID}, callback, asyncState);
        }
        
        /// <summary>
        /// The caller receives the same typed response as from the blocking GetCompanyProperties,
        /// once the request is over.
        /// </summary>
        public CxWsResponseCompanyProperties EndGetCompanyProperties(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((CxWsResponseCompanyProperties)(results[0]));
        }
        
        /// <summary>
        /// Forwards with a null userState to the overload below.
        /// </summary>
        public void GetCompanyPropertiesAsync(string sessionID, string companyID) {
            this.GetCompanyPropertiesAsync(sessionID, companyID, null);
        }
        
        /// <summary>
        /// The event-based pair for GetCompanyProperties. Results reach
        /// getCompanyPropertiesCompleted wrapped in GetCompanyPropertiesCompletedEventArgs.
        /// </summary>
        public void GetCompanyPropertiesAsync(string sessionID, string companyID, object userState) {
            if ((this.GetCompanyPropertiesOperationCompleted == null)) {
                this.GetCompanyPropertiesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetCompanyPropertiesOperationCompleted);
            }
            // sessionID and companyID are sent in this order, matching the parameters of
            // GetCompanyProperties.
            this.InvokeAsync("GetCompanyProperties", new object[] {
                        sessionID,
                        companyID}, this.GetCompanyPropertiesOperationCompleted, userState);
        }
        
        /// <summary>
        /// Completion for the event-based call. Without a subscriber the fetched properties are
        /// discarded.
        /// </summary>
        private void OnGetCompanyPropertiesOperationCompleted(object arg) {
            if ((this.getCompanyPropertiesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getCompanyPropertiesCompleted(this, new GetCompanyPropertiesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Sends three arguments. userID is a long, so it is written as a 64-bit integer element,
        /// while companyID stays a string.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://Belvelio.com/SetUserAsCompanyManager", RequestNamespace="http://Belvelio.com/", ResponseNamespace="http://Belvelio.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public CxWSBasicRepsonse SetUserAsCompanyManager(string sessionID, string companyID, long userID) {
            // The array order sessionID, companyID, userID must match the method's parameters. The
            // base class pairs values with parameters by position, not by name.
            object[] results = this.Invoke("SetUserAsCompanyManager", new object[] {
                        sessionID,
                        companyID,
                        userID});
            // The outcome comes back as a CxWSBasicRepsonse, the same response type used by the
            // other update and validation calls here.
            return ((CxWSBasicRepsonse)(results[0]));
        }
        
        /// <summary>
        /// Non-blocking start of the same three-argument request. The callback, if given, receives
        /// the IAsyncResult that must be handed to EndSetUserAsCompanyManager.
        /// </summary>
        public System.IAsyncResult BeginSetUserAsCompanyManager(string sessionID, string companyID, long userID, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("SetUserAsCompanyManager", new object[] {
                        sessionID,
                        companyID,
                        userID}, callback, asyncState);
        }
        
        /// <summary>
        /// Any fault or transport error from the begin call surfaces here, when the result is
        /// collected.
        /// </summary>
        public CxWSBasicRepsonse EndSetUserAsCompanyManager(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((CxWSBasicRepsonse)(results[0]));
        }
        
        /// <summary>
        /// Forwards with a null userState.
        /// </summary>
        public void SetUserAsCompanyManagerAsync(string sessionID, string companyID, long userID) {
            this.SetUserAsCompanyManagerAsync(sessionID, companyID, userID, null);
        }
        
        /// <summary>
        /// A caller token can be attached here, so the completion handler can tell which user or
        /// company the result belongs to.
        /// </summary>
        public void SetUserAsCompanyManagerAsync(string sessionID, string companyID, long userID, object userState) {
            if ((this.SetUserAsCompanyManagerOperationCompleted == null)) {
                this.SetUserAsCompanyManagerOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSetUserAsCompanyManagerOperationCompleted);
            }
            // Same three values in the same order as the blocking SetUserAsCompanyManager.
            this.InvokeAsync("SetUserAsCompanyManager", new object[] {
                        sessionID,
                        companyID,
                        userID}, this.SetUserAsCompanyManagerOperationCompleted, userState);
        }
        
        /// <summary>
        /// Wraps the raw completion into SetUserAsCompanyManagerCompletedEventArgs and raises
        /// setUserAsCompanyManagerCompleted, if it has subscribers.
        /// </summary>
        private void OnSetUserAsCompanyManagerOperationCompleted(object arg) {
            if ((this.setUserAsCompanyManagerCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.setUserAsCompanyManagerCompleted(this, new SetUserAsCompanyManagerCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Mirrors SetUserAsCompanyManager, but targets a service provider through spID. The wire
        /// element names follow these parameter names: sessionID, spID and userID.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://Belvelio.com/SetUserAsServiceProviderManager", RequestNamespace="http://Belvelio.com/", ResponseNamespace="http://Belvelio.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public CxWSBasicRepsonse SetUserAsServiceProviderManager(string sessionID, string spID, long userID) {
            // A blocking round trip; a SOAP fault is thrown here as an exception rather than
            // returned inside the response object.
            object[] results = this.Invoke("SetUserAsServiceProviderManager", new object[] {
                        sessionID,
                        spID,
                        userID});
            // Element 0 is the only return value the operation declares.
            return ((CxWSBasicRepsonse)(results[0]));
        }
        
        /// <summary>
        /// Starts SetUserAsServiceProviderManager without waiting. asyncState travels with the
        /// IAsyncResult and is not sent to the server.
        /// </summary>
        public System.IAsyncResult BeginSetUserAsServiceProviderManager(string sessionID, string spID, long userID, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("SetUserAsServiceProviderManager", new object[] {
                        sessionID,
                        spID,
                        userID}, callback, asyncState);
        }
        
        /// <summary>
        /// Completes the Begin call above and returns its typed response.
        /// </summary>
        public CxWSBasicRepsonse EndSetUserAsServiceProviderManager(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((CxWSBasicRepsonse)(results[0]));
        }
        
        /// <summary>
        /// Forwards with a null userState.
        /// </summary>
        public void SetUserAsServiceProviderManagerAsync(string sessionID, string spID, long userID) {
            this.SetUserAsServiceProviderManagerAsync(sessionID, spID, userID, null);
        }
        
        /// <summary>
        /// The event-based variant. Its completion is raised through
        /// setUserAsServiceProviderManagerCompleted.
        /// </summary>
        public void SetUserAsServiceProviderManagerAsync(string sessionID, string spID, long userID, object userState) {
            if ((this.SetUserAsServiceProviderManagerOperationCompleted == null)) {
                this.SetUserAsServiceProviderManagerOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSetUserAsServiceProviderManagerOperationCompleted);
            }
            // Argument order is spID before userID, the same as in the blocking method.
            this.InvokeAsync("SetUserAsServiceProviderManager", new object[] {
                        sessionID,
                        spID,
                        userID}, this.SetUserAsServiceProviderManagerOperationCompleted, userState);
        }
        
        /// <summary>
        /// Does nothing when no handler is attached, so errors of this call go unseen in that case.
        /// </summary>
        private void OnSetUserAsServiceProviderManagerOperationCompleted(object arg) {
            if ((this.setUserAsServiceProviderManagerCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.setUserAsServiceProviderManagerCompleted(this, new SetUserAsServiceProviderManagerCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Takes a free-text name instead of an ID. The value is sent as the string element
        /// serviceProviderName, and the outcome comes back in a CxWSBasicRepsonse.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://Belvelio.com/IsValidServiceProviderName", RequestNamespace="http://Belvelio.com/", ResponseNamespace="http://Belvelio.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public CxWSBasicRepsonse IsValidServiceProviderName(string sessionID, string serviceProviderName) {
            // No check is made on the client. An empty or null name is passed to the serializer
            // exactly as given.
            object[] results = this.Invoke("IsValidServiceProviderName", new object[] {
                        sessionID,
                        serviceProviderName});
            // Returns the deserialized response object. Any fault has already been thrown by
            // Invoke before this line runs.
            return ((CxWSBasicRepsonse)(results[0]));
        }
        
        /// <summary>
        /// Non-blocking variant of IsValidServiceProviderName.
        /// </summary>
        public System.IAsyncResult BeginIsValidServiceProviderName(string sessionID, string serviceProviderName, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("IsValidServiceProviderName", new object[] {
                        sessionID,
                        serviceProviderName}, callback, asyncState);
        }
        
        /// <summary>
        /// Ends the Begin call above and returns the same response type as the blocking call.
        /// </summary>
        public CxWSBasicRepsonse EndIsValidServiceProviderName(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((CxWSBasicRepsonse)(results[0]));
        }
        
        /// <summary>
        /// Forwards with a null userState.
        /// </summary>
        public void IsValidServiceProviderNameAsync(string sessionID, string serviceProviderName) {
            this.IsValidServiceProviderNameAsync(sessionID, serviceProviderName, null);
        }
        
        /// <summary>
        /// When several names are checked at once, passing each name as its userState lets the
        /// handler tell which check finished.
        /// </summary>
        public void IsValidServiceProviderNameAsync(string sessionID, string serviceProviderName, object userState) {
            if ((this.IsValidServiceProviderNameOperationCompleted == null)) {
                this.IsValidServiceProviderNameOperationCompleted = new System.Threading.SendOrPostCallback(this.OnIsValidServiceProviderNameOperationCompleted);
            }
            // Sends sessionID and serviceProviderName in parameter order.
            this.InvokeAsync("IsValidServiceProviderName", new object[] {
                        sessionID,
                        serviceProviderName}, this.IsValidServiceProviderNameOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises isValidServiceProviderNameCompleted with the raw results, error, cancel flag and
        /// caller token.
        /// </summary>
        private void OnIsValidServiceProviderNameOperationCompleted(object arg) {
            if ((this.isValidServiceProviderNameCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.isValidServiceProviderNameCompleted(this, new IsValidServiceProviderNameCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// The widest call in this class, with six parameters. The three int limits are written as
        /// integer elements named maxReviewers, maxScanners and maxManagers.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://Belvelio.com/UpdateCompanyProperties", RequestNamespace="http://Belvelio.com/", ResponseNamespace="http://Belvelio.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public CxWSBasicRepsonse UpdateCompanyProperties(string sessionID, string companyID, string companyName, int maxReviewers, int maxScanners, int maxManagers) {
            // The int limits are boxed into the object array. No range check is done on the
            // client, so zero or negative values are sent exactly as passed.
            object[] results = this.Invoke("UpdateCompanyProperties", new object[] {
                        sessionID,
                        companyID,
                        companyName,
                        maxReviewers,
                        maxScanners,
                        maxManagers});
            // The update's outcome is returned as a CxWSBasicRepsonse.
            return ((CxWSBasicRepsonse)(results[0]));
        }
        
        /// <summary>
        /// All six values plus callback and asyncState. Only the first six are sent to the server.
        /// </summary>
        public System.IAsyncResult BeginUpdateCompanyProperties(string sessionID, string companyID, string companyName, int maxReviewers, int maxScanners, int maxManagers, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("UpdateCompanyProperties", new object[] {
                        sessionID,
                        companyID,
                        companyName,
                        maxReviewers,
                        maxScanners,
                        maxManagers}, callback, asyncState);
        }
        
        /// <summary>
        /// Returns the CxWSBasicRepsonse once the update started by BeginUpdateCompanyProperties is
        /// over.
        /// </summary>
        public CxWSBasicRepsonse EndUpdateCompanyProperties(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((CxWSBasicRepsonse)(results[0]));
        }
        
        /// <summary>
        /// Forwards all six values with a null userState.
        /// </summary>
        public void UpdateCompanyPropertiesAsync(string sessionID, string companyID, string companyName, int maxReviewers, int maxScanners, int maxManagers) {
            this.UpdateCompanyPropertiesAsync(sessionID, companyID, companyName, maxReviewers, maxScanners, maxManagers, null);
        }
        
        /// <summary>
        /// Event-based update. The cached callback routes the outcome to
        /// updateCompanyPropertiesCompleted.
        /// </summary>
        public void UpdateCompanyPropertiesAsync(string sessionID, string companyID, string companyName, int maxReviewers, int maxScanners, int maxManagers, object userState) {
            if ((this.UpdateCompanyPropertiesOperationCompleted == null)) {
                this.UpdateCompanyPropertiesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateCompanyPropertiesOperationCompleted);
            }
            // The order companyID, companyName, then the three limits must match
            // UpdateCompanyProperties exactly. Swapping two int values would still compile but
            // send the limits to the wrong elements.
            this.InvokeAsync("UpdateCompanyProperties", new object[] {
                        sessionID,
                        companyID,
                        companyName,
                        maxReviewers,
                        maxScanners,
                        maxManagers}, this.UpdateCompanyPropertiesOperationCompleted, userState);
        }
        
        /// <summary>
        /// Wraps the finished update in UpdateCompanyPropertiesCompletedEventArgs before raising
        /// the handler.
        /// </summary>
        private void OnUpdateCompanyPropertiesOperationCompleted(object arg) {
            if ((this.updateCompanyPropertiesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.updateCompanyPropertiesCompleted(this, new UpdateCompanyPropertiesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Sends a whole SystemSettings object, not single fields. Its public state is written by
        /// the XML serializer as the settings element of the request.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://Belvelio.com/SetSystemSettings", RequestNamespace="http://Belvelio.com/", ResponseNamespace="http://Belvelio.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public CxWSBasicRepsonse SetSystemSettings(string sessionID, SystemSettings settings) {
            // The settings object is serialized when the request is sent, so changes made to it
            // after this call returns have no effect on that request.
            object[] results = this.Invoke("SetSystemSettings", new object[] {
                        sessionID,
                        settings});
            // Returns the server's CxWSBasicRepsonse for the settings change.
            return ((CxWSBasicRepsonse)(results[0]));
        }
        
        /// <summary>
        /// Starts the settings update without waiting for the server.
        /// </summary>
        public System.IAsyncResult BeginSetSystemSettings(string sessionID, SystemSettings settings, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("SetSystemSettings", new object[] {
                        sessionID,
                        settings}, callback, asyncState);
        }
        
        /// <summary>
        /// Ends the settings update and surfaces any fault raised during it.
        /// </summary>
        public CxWSBasicRepsonse EndSetSystemSettings(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((CxWSBasicRepsonse)(results[0]));
        }
        
        /// <summary>
        /// Forwards with a null userState.
        /// </summary>
        public void SetSystemSettingsAsync(string sessionID, SystemSettings settings) {
            this.SetSystemSettingsAsync(sessionID, settings, null);
        }
        
        /// <summary>
        /// Event-based settings update. Until the completion arrives, the caller should not assume
        /// the new settings are in force.
        /// </summary>
        public void SetSystemSettingsAsync(string sessionID, SystemSettings settings, object userState) {
            if ((this.SetSystemSettingsOperationCompleted == null)) {
                this.SetSystemSettingsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSetSystemSettingsOperationCompleted);
            }
            // Sends sessionID and settings, in that order.
            this.InvokeAsync("SetSystemSettings", new object[] {
                        sessionID,
                        settings}, this.SetSystemSettingsOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises setSystemSettingsCompleted, if anyone subscribed, with the outcome of the
        /// settings update.
        /// </summary>
        private void OnSetSystemSettingsOperationCompleted(object arg) {
            if ((this.setSystemSettingsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.setSystemSettingsCompleted(this, new SetSystemSettingsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Takes only the session ID; the request body carries a single sessionID element.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://Belvelio.com/GetServerLanguageList", RequestNamespace="http://Belvelio.com/", ResponseNamespace="http://Belvelio.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public CxWSResponseSystemLanguages GetServerLanguageList(string sessionID) {
            // A one-element argument array, because the operation has one parameter.
            object[] results = this.Invoke("GetServerLanguageList", new object[] {
                        sessionID});
            // The language list arrives as CxWSResponseSystemLanguages in element 0.
            return ((CxWSResponseSystemLanguages)(results[0]));
        }
        
        /// <summary>
        /// Non-blocking form of GetServerLanguageList.
        /// </summary>
        public System.IAsyncResult BeginGetServerLanguageList(string sessionID, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetServerLanguageList", new object[] {
                        sessionID}, callback, asyncState);
        }
        
        /// <summary>
        /// Collects the language list started by BeginGetServerLanguageList.
        /// </summary>
        public CxWSResponseSystemLanguages EndGetServerLanguageList(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((CxWSResponseSystemLanguages)(results[0]));
        }
        
        /// <summary>
        /// Forwards with a null userState.
        /// </summary>
        public void GetServerLanguageListAsync(string sessionID) {
            this.GetServerLanguageListAsync(sessionID, null);
        }
        
        /// <summary>
        /// Event-based language-list request, completed through getServerLanguageListCompleted.
        /// </summary>
        public void GetServerLanguageListAsync(string sessionID, object userState) {
            if ((this.GetServerLanguageListOperationCompleted == null)) {
                this.GetServerLanguageListOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetServerLanguageListOperationCompleted);
            }
            // Only the session ID is sent.
            this.InvokeAsync("GetServerLanguageList", new object[] {
                        sessionID}, this.GetServerLanguageListOperationCompleted, userState);
        }
        
        /// <summary>
        /// Wraps the result in GetServerLanguageListCompletedEventArgs and raises the handler.
        /// </summary>
        private void OnGetServerLanguageListOperationCompleted(object arg) {
            if ((this.getServerLanguageListCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getServerLanguageListCompleted(this, new GetServerLanguageListCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// The read counterpart of SetSystemSettings. It returns the settings wrapped in
        /// CxWsResponseSystemSettings rather than a bare SystemSettings object.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://Belvelio.com/GetSystemSettings", RequestNamespace="http://Belvelio.com/", ResponseNamespace="http://Belvelio.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public CxWsResponseSystemSettings GetSystemSettings(string sessionID) {
            // Blocks until the settings arrive or the call fails.
            object[] results = this.Invoke("GetSystemSettings", new object[] {
                        sessionID});
            // Element 0 is the deserialized settings response.
            return ((CxWsResponseSystemSettings)(results[0]));
        }
        
        /// <summary>
        /// Non-blocking form of GetSystemSettings.
        /// </summary>
        public System.IAsyncResult BeginGetSystemSettings(string sessionID, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetSystemSettings", new object[] {
                        sessionID}, callback, asyncState);
        }
        
        /// <summary>
        /// Ends the call started by BeginGetSystemSettings.
        /// </summary>
        public CxWsResponseSystemSettings EndGetSystemSettings(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((CxWsResponseSystemSettings)(results[0]));
        }
        
        /// <summary>
        /// Forwards with a null userState.
        /// </summary>
        public void GetSystemSettingsAsync(string sessionID) {
            this.GetSystemSettingsAsync(sessionID, null);
        }
        
        /// <summary>
        /// Event-based settings read. Its own cached callback keeps its completion apart from the
        /// SetSystemSettings one.
        /// </summary>
        public void GetSystemSettingsAsync(string sessionID, object userState) {
            if ((this.GetSystemSettingsOperationCompleted == null)) {
                this.GetSystemSettingsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetSystemSettingsOperationCompleted);
            }
            // Sends only sessionID.
            this.InvokeAsync("GetSystemSettings", new object[] {
                        sessionID}, this.GetSystemSettingsOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises getSystemSettingsCompleted, if subscribed, with the raw results, error, cancel
        /// flag and caller token.
        /// </summary>
        private void OnGetSystemSettingsOperationCompleted(object arg) {
            if ((this.getSystemSettingsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getSystemSettingsCompleted(this, new GetSystemSettingsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// The only operation here that sends no session ID, just a client type and two version
        /// strings. The enum clientType is written by the XML serializer as its name or XmlEnum
        /// text, not as a number.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://Belvelio.com/VerifySupportedVersion", RequestNamespace="http://Belvelio.com/", ResponseNamespace="http://Belvelio.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public CxWSBasicRepsonse VerifySupportedVersion(CxClientType clientType, string clientVersion, string APIVersion) {
            // Sends clientType, clientVersion and APIVersion in that order. The element name
            // APIVersion keeps this exact casing on the wire.
            object[] results = this.Invoke("VerifySupportedVersion", new object[] {
                        clientType,
                        clientVersion,
                        APIVersion});
            // The answer comes back as a CxWSBasicRepsonse.
            return ((CxWSBasicRepsonse)(results[0]));
        }
        
        /// <summary>
        /// Non-blocking form of VerifySupportedVersion.
        /// </summary>
        public System.IAsyncResult BeginVerifySupportedVersion(CxClientType clientType, string clientVersion, string APIVersion, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("VerifySupportedVersion", new object[] {
                        clientType,
                        clientVersion,
                        APIVersion}, callback, asyncState);
        }
        
        /// <summary>
        /// Collects the result of the version check started by BeginVerifySupportedVersion.
        /// </summary>
        public CxWSBasicRepsonse EndVerifySupportedVersion(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((CxWSBasicRepsonse)(results[0]));
        }
        
        /// <summary>
        /// Forwards with a null userState.
        /// </summary>
        public void VerifySupportedVersionAsync(CxClientType clientType, string clientVersion, string APIVersion) {
            this.VerifySupportedVersionAsync(clientType, clientVersion, APIVersion, null);
        }
        
        /// <summary>
        /// Event-based version check, completed through verifySupportedVersionCompleted.
        /// </summary>
        public void VerifySupportedVersionAsync(CxClientType clientType, string clientVersion, string APIVersion, object userState) {
            if ((this.VerifySupportedVersionOperationCompleted == null)) {
                this.VerifySupportedVersionOperationCompleted = new System.Threading.SendOrPostCallback(this.OnVerifySupportedVersionOperationCompleted);
            }
            // Same three values, in the same order, as the blocking call.
            this.InvokeAsync("VerifySupportedVersion", new object[] {
                        clientType,
                        clientVersion,
                        APIVersion}, this.VerifySupportedVersionOperationCompleted, userState);
        }
        
        /// <summary>
        /// Wraps the finished version check in VerifySupportedVersionCompletedEventArgs.
        /// </summary>
        private void OnVerifySupportedVersionOperationCompleted(object arg) {
            if ((this.verifySupportedVersionCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.verifySupportedVersionCompleted(this, new VerifySupportedVersionCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Reads installation settings with only a session ID. The result type
        /// CxWSResponseInstallationSettings differs from the system-settings response.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://Belvelio.com/GetInstallationSettings", RequestNamespace="http://Belvelio.com/", ResponseNamespace="http://Belvelio.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public CxWSResponseInstallationSettings GetInstallationSettings(string sessionID) {
            // A blocking call with a one-element argument array.
            object[] results = this.Invoke("GetInstallationSettings", new object[] {
                        sessionID});
            // Casts element 0 to the installation-settings response.
            return ((CxWSResponseInstallationSettings)(results[0]));
        }
        
        /// <summary>
        /// Non-blocking form of GetInstallationSettings.
        /// </summary>
        public System.IAsyncResult BeginGetInstallationSettings(string sessionID, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetInstallationSettings", new object[] {
                        sessionID}, callback, asyncState);
        }
        
        /// <summary>
        /// Ends the call started by BeginGetInstallationSettings.
        /// </summary>
        public CxWSResponseInstallationSettings EndGetInstallationSettings(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((CxWSResponseInstallationSettings)(results[0]));
        }
        
        /// <summary>
        /// Forwards with a null userState.
        /// </summary>
        public void GetInstallationSettingsAsync(string sessionID) {
            this.GetInstallationSettingsAsync(sessionID, null);
        }
        
        /// <summary>
        /// Event-based installation-settings read, completed through
        /// getInstallationSettingsCompleted.
        /// </summary>
        public void GetInstallationSettingsAsync(string sessionID, object userState) {
            if ((this.GetInstallationSettingsOperationCompleted == null)) {
                this.GetInstallationSettingsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetInstallationSettingsOperationCompleted);
            }
            // Sends only sessionID.
            this.InvokeAsync("GetInstallationSettings", new object[] {
                        sessionID}, this.GetInstallationSettingsOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises the handler only when one is attached.
        /// </summary>
        private void OnGetInstallationSettingsOperationCompleted(object arg) {
            if ((this.getInstallationSettingsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getInstallationSettingsCompleted(this, new GetInstallationSettingsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// The parameter is named SessionID with a capital S. Because parameter names become
        /// element names in this style, this request's element differs in casing from the sessionID
        /// sent by the other operations.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://Belvelio.com/GetPresetList", RequestNamespace="http://Belvelio.com/", ResponseNamespace="http://Belvelio.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public CxWSResponsePresetList GetPresetList(string SessionID) {
            // Passes the single SessionID value.
            object[] results = this.Invoke("GetPresetList", new object[] {
                        SessionID});
            // Element 0 is the preset list response.
            return ((CxWSResponsePresetList)(results[0]));
        }
        
        /// <summary>
        /// Non-blocking form of GetPresetList. It keeps the SessionID parameter name of the
        /// blocking call.
        /// </summary>
        public System.IAsyncResult BeginGetPresetList(string SessionID, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetPresetList", new object[] {
                        SessionID}, callback, asyncState);
        }
        
        /// <summary>
        /// Collects the preset list started by BeginGetPresetList.
        /// </summary>
        public CxWSResponsePresetList EndGetPresetList(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((CxWSResponsePresetList)(results[0]));
        }
        
        /// <summary>
        /// Forwards with a null userState.
        /// </summary>
        public void GetPresetListAsync(string SessionID) {
            this.GetPresetListAsync(SessionID, null);
        }
        
        /// <summary>
        /// Event-based preset-list request, completed through getPresetListCompleted.
        /// </summary>
        public void GetPresetListAsync(string SessionID, object userState) {
            if ((this.GetPresetListOperationCompleted == null)) {
                this.GetPresetListOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetPresetListOperationCompleted);
            }
            // Sends only SessionID.
            this.InvokeAsync("GetPresetList", new object[] {
                        SessionID}, this.GetPresetListOperationCompleted, userState);
        }
        
        /// <summary>
        /// Wraps the finished preset-list call in GetPresetListCompletedEventArgs.
        /// </summary>
        private void OnGetPresetListOperationCompleted(object arg) {
            if ((this.getPresetListCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getPresetListCompleted(this, new GetPresetListCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Uses yet another casing, sessionId, which becomes the element name sent for this
        /// operation.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://Belvelio.com/GetProjectsWithScans", RequestNamespace="http://Belvelio.com/", ResponseNamespace="http://Belvelio.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public CxWSResponseProjectsScansList GetProjectsWithScans(string sessionId) {
            // Passes the single sessionId value.
            object[] results = this.Invoke("GetProjectsWithScans", new object[] {
                        sessionId});
            // Element 0 is the project-and-scan list response.
            return ((CxWSResponseProjectsScansList)(results[0]));
        }
        
        /// <summary>
        /// Non-blocking form of GetProjectsWithScans.
        /// </summary>
        public System.IAsyncResult BeginGetProjectsWithScans(string sessionId, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetProjectsWithScans", new object[] {
                        sessionId}, callback, asyncState);
        }
        
        /// <summary>
        /// Ends the call started by BeginGetProjectsWithScans and returns the typed list.
        /// </summary>
        public CxWSResponseProjectsScansList EndGetProjectsWithScans(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((CxWSResponseProjectsScansList)(results[0]));
        }
        
        /// <summary>
        /// Forwards to the overload that takes a userState, passing null.
        /// </summary>
        public void GetProjectsWithScansAsync(string sessionId) {
            this.GetProjectsWithScansAsync(sessionId, null);
        }
    }
}

#pragma warning restore 1591
