/*
 * Client-side calls for the SOAP operations that check project names, browse shared and repository
 * file layers, list source-control and post-scan actions, create projects, start scans, and query,
 * postpone or cancel scans. Each operation reaches the SoapHttpClientProtocol base in up to three
 * ways. The synchronous method calls Invoke and casts element zero of the returned array. The
 * Begin/End pair wraps BeginInvoke and EndInvoke. The Async overloads call InvokeAsync with a
 * SendOrPostCallback stored in a per-operation field, and that callback later raises the matching
 * completed event. The operation name string passed to the base must equal the name of the
 * attributed synchronous method, because the base looks up that method's SOAP metadata by name, so
 * the Begin and Async forms reuse its attribute and parameter list.
 */
namespace PriroRia {
    using System.Web.Services;
    using System;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    
    
    public partial class CxPortalWebService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://Belvelio.com/IsValidProjectName", RequestNamespace="http://Belvelio.com/", ResponseNamespace="http://Belvelio.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public CxWSBasicRepsonse IsValidProjectName(string SessionID, string ProjectName, string GroupId) {
            // Invoke matches the array to this method's parameters by position, blocks until the
            // reply arrives, and returns the return value first, followed by any out values. A
            // SOAP fault surfaces as a SoapException and a transport failure as a WebException,
            // not as a response object.
            object[] results = this.Invoke("IsValidProjectName", new object[] {
                        SessionID,
                        ProjectName,
                        GroupId});
            // Only element zero is read because the operation has no out parameters. A refusal
            // from the server that is not a fault arrives inside the CxWSBasicRepsonse, so callers
            // look at the response, not just for exceptions.
            return ((CxWSBasicRepsonse)(results[0]));
        }
        
        /// <summary>
        /// Older asynchronous pattern: the request runs without blocking the caller, callback fires
        /// once the reply is in, and asyncState comes back as the IAsyncResult's AsyncState. Each
        /// Begin call is meant to be paired with one EndIsValidProjectName call.
        /// </summary>
        public System.IAsyncResult BeginIsValidProjectName(string SessionID, string ProjectName, string GroupId, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("IsValidProjectName", new object[] {
                        SessionID,
                        ProjectName,
                        GroupId}, callback, asyncState);
        }
        
        /// <summary>
        /// EndInvoke waits if the call has not finished, and any fault or transport error of the
        /// request is thrown here rather than from BeginIsValidProjectName. The cast assumes the
        /// IAsyncResult came from BeginIsValidProjectName; a result from another operation of this
        /// proxy holds a different response type and the cast would throw.
        /// </summary>
        public CxWSBasicRepsonse EndIsValidProjectName(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((CxWSBasicRepsonse)(results[0]));
        }
        
        /// <summary>
        /// Shorthand with a null userState. The completed event then carries null in UserState, so
        /// concurrent calls started this way cannot be told apart inside the handler.
        /// </summary>
        public void IsValidProjectNameAsync(string SessionID, string ProjectName, string GroupId) {
            this.IsValidProjectNameAsync(SessionID, ProjectName, GroupId, null);
        }
        
        public void IsValidProjectNameAsync(string SessionID, string ProjectName, string GroupId, object userState) {
            // The callback is built on first use and kept in the field, so later calls reuse one
            // delegate instead of allocating a new one each time.
            if ((this.IsValidProjectNameOperationCompleted == null)) {
                this.IsValidProjectNameOperationCompleted = new System.Threading.SendOrPostCallback(this.OnIsValidProjectNameOperationCompleted);
            }
            // InvokeAsync captures the caller's synchronization context, sends the request and,
            // when done, posts the stored callback back to that context, so a handler subscribed
            // from a UI thread runs on that thread. The base class keys outstanding calls by
            // userState, which is also what CancelAsync(userState) uses to find one.
            this.InvokeAsync("IsValidProjectName", new object[] {
                        SessionID,
                        ProjectName,
                        GroupId}, this.IsValidProjectNameOperationCompleted, userState);
        }
        
        /// <summary>
        /// Runs on the context captured by InvokeAsync. With no handler subscribed, the outcome,
        /// including any Error, is dropped, so the handler has to be attached before the call
        /// completes to see the result.
        /// </summary>
        private void OnIsValidProjectNameOperationCompleted(object arg) {
            if ((this.isValidProjectNameCompleted != null)) {
                // The posted argument is the InvokeCompletedEventArgs built by the base. Its
                // Results hold the same array Invoke would return, with the response at index
                // zero, and Results, Error, Cancelled and UserState are handed unchanged to the
                // typed event arguments.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.isValidProjectNameCompleted(this, new IsValidProjectNameCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Same wire rules as IsValidProjectName. Here the third child element is named
        /// UserCredentials, and XmlSerializer writes the Credentials object's public read-write
        /// members inside it as part of the SOAP body.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://Belvelio.com/GetSharedFileSystemLayer", RequestNamespace="http://Belvelio.com/", ResponseNamespace="http://Belvelio.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public CxWSResponseFileSystemLayer GetSharedFileSystemLayer(string SessionID, string Path, Credentials UserCredentials) {
            // Path is sent as the caller's string; the client does nothing else to it before
            // serializing.
            object[] results = this.Invoke("GetSharedFileSystemLayer", new object[] {
                        SessionID,
                        Path,
                        UserCredentials});
            // Same response type as GetRepositoryFileSystemLayer; the two differ in what
            // accompanies the path, Credentials here versus SourceControlSettings there.
            return ((CxWSResponseFileSystemLayer)(results[0]));
        }
        
        /// <summary>
        /// Same argument order as the synchronous call, followed by the callback and state that the
        /// base stores in the returned IAsyncResult.
        /// </summary>
        public System.IAsyncResult BeginGetSharedFileSystemLayer(string SessionID, string Path, Credentials UserCredentials, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetSharedFileSystemLayer", new object[] {
                        SessionID,
                        Path,
                        UserCredentials}, callback, asyncState);
        }
        
        /// <summary>
        /// Must receive the IAsyncResult from BeginGetSharedFileSystemLayer for the cast to
        /// CxWSResponseFileSystemLayer to hold.
        /// </summary>
        public CxWSResponseFileSystemLayer EndGetSharedFileSystemLayer(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((CxWSResponseFileSystemLayer)(results[0]));
        }
        
        public void GetSharedFileSystemLayerAsync(string SessionID, string Path, Credentials UserCredentials) {
            this.GetSharedFileSystemLayerAsync(SessionID, Path, UserCredentials, null);
        }
        
        public void GetSharedFileSystemLayerAsync(string SessionID, string Path, Credentials UserCredentials, object userState) {
            // Each operation has its own callback field, so completions of different operations
            // never share a delegate and each reaches only its own event.
            if ((this.GetSharedFileSystemLayerOperationCompleted == null)) {
                this.GetSharedFileSystemLayerOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetSharedFileSystemLayerOperationCompleted);
            }
            this.InvokeAsync("GetSharedFileSystemLayer", new object[] {
                        SessionID,
                        Path,
                        UserCredentials}, this.GetSharedFileSystemLayerOperationCompleted, userState);
        }
        
        private void OnGetSharedFileSystemLayerOperationCompleted(object arg) {
            if ((this.getSharedFileSystemLayerCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getSharedFileSystemLayerCompleted(this, new GetSharedFileSystemLayerCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// The third child element is named SourceControlSettings after the parameter, which here
        /// also matches the type name. Renaming the parameter changes the element name, while
        /// changing the type changes what is written inside it.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://Belvelio.com/GetRepositoryFileSystemLayer", RequestNamespace="http://Belvelio.com/", ResponseNamespace="http://Belvelio.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public CxWSResponseFileSystemLayer GetRepositoryFileSystemLayer(string SessionID, string Path, SourceControlSettings SourceControlSettings) {
            // The SourceControlSettings object goes into the body exactly as XmlSerializer renders
            // it; members that are not public and read-write are not sent.
            object[] results = this.Invoke("GetRepositoryFileSystemLayer", new object[] {
                        SessionID,
                        Path,
                        SourceControlSettings});
            return ((CxWSResponseFileSystemLayer)(results[0]));
        }
        
        public System.IAsyncResult BeginGetRepositoryFileSystemLayer(string SessionID, string Path, SourceControlSettings SourceControlSettings, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetRepositoryFileSystemLayer", new object[] {
                        SessionID,
                        Path,
                        SourceControlSettings}, callback, asyncState);
        }
        
        public CxWSResponseFileSystemLayer EndGetRepositoryFileSystemLayer(System.IAsyncResult asyncResult) {
            // Rethrows any error of the asynchronous request, just as the synchronous
            // GetRepositoryFileSystemLayer would have thrown it.
            object[] results = this.EndInvoke(asyncResult);
            return ((CxWSResponseFileSystemLayer)(results[0]));
        }
        
        public void GetRepositoryFileSystemLayerAsync(string SessionID, string Path, SourceControlSettings SourceControlSettings) {
            this.GetRepositoryFileSystemLayerAsync(SessionID, Path, SourceControlSettings, null);
        }
        
        public void GetRepositoryFileSystemLayerAsync(string SessionID, string Path, SourceControlSettings SourceControlSettings, object userState) {
            if ((this.GetRepositoryFileSystemLayerOperationCompleted == null)) {
                this.GetRepositoryFileSystemLayerOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetRepositoryFileSystemLayerOperationCompleted);
            }
            // The same operation name as the synchronous call, so the asynchronous request carries
            // the same SOAPAction and element layout.
            this.InvokeAsync("GetRepositoryFileSystemLayer", new object[] {
                        SessionID,
                        Path,
                        SourceControlSettings}, this.GetRepositoryFileSystemLayerOperationCompleted, userState);
        }
        
        private void OnGetRepositoryFileSystemLayerOperationCompleted(object arg) {
            if ((this.getRepositoryFileSystemLayerCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getRepositoryFileSystemLayerCompleted(this, new GetRepositoryFileSystemLayerCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <summary>
        /// teamId is lower camel case unlike SessionID, and in wrapped style it travels as an
        /// element literally named teamId, so the server's parameter must use that spelling.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://Belvelio.com/GetSourceControlActionList", RequestNamespace="http://Belvelio.com/", ResponseNamespace="http://Belvelio.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public CxWSResponseSourceActionList GetSourceControlActionList(string SessionID, string teamId) {
            object[] results = this.Invoke("GetSourceControlActionList", new object[] {
                        SessionID,
                        teamId});
            // Shares CxWSResponseSourceActionList with GetPostScanActionList. Only the operation
            // name and SOAPAction separate the two, so swapping the name strings would call the
            // other list without any compile error.
            return ((CxWSResponseSourceActionList)(results[0]));
        }
        
        public System.IAsyncResult BeginGetSourceControlActionList(string SessionID, string teamId, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetSourceControlActionList", new object[] {
                        SessionID,
                        teamId}, callback, asyncState);
        }
        
        public CxWSResponseSourceActionList EndGetSourceControlActionList(System.IAsyncResult asyncResult) {
            // The IAsyncResult must come from BeginGetSourceControlActionList; EndInvoke throws
            // here any error the request met.
            object[] results = this.EndInvoke(asyncResult);
            return ((CxWSResponseSourceActionList)(results[0]));
        }
        
        public void GetSourceControlActionListAsync(string SessionID, string teamId) {
            this.GetSourceControlActionListAsync(SessionID, teamId, null);
        }
        
        public void GetSourceControlActionListAsync(string SessionID, string teamId, object userState) {
            // Created once per proxy instance, then reused by every later
            // GetSourceControlActionListAsync call.
            if ((this.GetSourceControlActionListOperationCompleted == null)) {
                this.GetSourceControlActionListOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetSourceControlActionListOperationCompleted);
            }
            this.InvokeAsync("GetSourceControlActionList", new object[] {
                        SessionID,
                        teamId}, this.GetSourceControlActionListOperationCompleted, userState);
        }
        
        private void OnGetSourceControlActionListOperationCompleted(object arg) {
            if ((this.getSourceControlActionListCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getSourceControlActionListCompleted(this, new GetSourceControlActionListCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Same parameters and response type as GetSourceControlActionList; only the action URI and
        /// wrapper element name differ.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://Belvelio.com/GetPostScanActionList", RequestNamespace="http://Belvelio.com/", ResponseNamespace="http://Belvelio.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public CxWSResponseSourceActionList GetPostScanActionList(string SessionID, string teamId) {
            object[] results = this.Invoke("GetPostScanActionList", new object[] {
                        SessionID,
                        teamId});
            return ((CxWSResponseSourceActionList)(results[0]));
        }
        
        public System.IAsyncResult BeginGetPostScanActionList(string SessionID, string teamId, System.AsyncCallback callback, object asyncState) {
            // The name string here must stay GetPostScanActionList, because the base finds the
            // SOAP metadata of the attributed synchronous method by that name.
            return this.BeginInvoke("GetPostScanActionList", new object[] {
                        SessionID,
                        teamId}, callback, asyncState);
        }
        
        public CxWSResponseSourceActionList EndGetPostScanActionList(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((CxWSResponseSourceActionList)(results[0]));
        }
        
        public void GetPostScanActionListAsync(string SessionID, string teamId) {
            this.GetPostScanActionListAsync(SessionID, teamId, null);
        }
        
        public void GetPostScanActionListAsync(string SessionID, string teamId, object userState) {
            if ((this.GetPostScanActionListOperationCompleted == null)) {
                this.GetPostScanActionListOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetPostScanActionListOperationCompleted);
            }
            this.InvokeAsync("GetPostScanActionList", new object[] {
                        SessionID,
                        teamId}, this.GetPostScanActionListOperationCompleted, userState);
        }
        
        private void OnGetPostScanActionListOperationCompleted(object arg) {
            // Without a subscriber to this event, the result of GetPostScanActionListAsync is
            // discarded.
            if ((this.getPostScanActionListCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getPostScanActionListCompleted(this, new GetPostScanActionListCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Only the session id and one ProjectConfiguration travel. Everything about the new
        /// project is inside that object, so a member added to ProjectConfiguration reaches the
        /// server only if XmlSerializer can serialize it, which means public and read-write.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://Belvelio.com/CreateNewProject", RequestNamespace="http://Belvelio.com/", ResponseNamespace="http://Belvelio.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public CxWSResponseProjectID CreateNewProject(string SessionID, ProjectConfiguration Project) {
            object[] results = this.Invoke("CreateNewProject", new object[] {
                        SessionID,
                        Project});
            // Answers with CxWSResponseProjectID, while CreateAndRunProject and
            // RunScanAndAddToProject answer with CxWSResponseRunID.
            return ((CxWSResponseProjectID)(results[0]));
        }
        
        public System.IAsyncResult BeginCreateNewProject(string SessionID, ProjectConfiguration Project, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("CreateNewProject", new object[] {
                        SessionID,
                        Project}, callback, asyncState);
        }
        
        public CxWSResponseProjectID EndCreateNewProject(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((CxWSResponseProjectID)(results[0]));
        }
        
        public void CreateNewProjectAsync(string SessionID, ProjectConfiguration Project) {
            this.CreateNewProjectAsync(SessionID, Project, null);
        }
        
        public void CreateNewProjectAsync(string SessionID, ProjectConfiguration Project, object userState) {
            // Lazy creation as for the other operations; the field is shared by every
            // CreateNewProjectAsync call on this instance.
            if ((this.CreateNewProjectOperationCompleted == null)) {
                this.CreateNewProjectOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCreateNewProjectOperationCompleted);
            }
            this.InvokeAsync("CreateNewProject", new object[] {
                        SessionID,
                        Project}, this.CreateNewProjectOperationCompleted, userState);
        }
        
        private void OnCreateNewProjectOperationCompleted(object arg) {
            if ((this.createNewProjectCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.createNewProjectCompleted(this, new CreateNewProjectCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Four parameters are sent as four child elements in this order. visibleToOtherUsers is a
        /// bool, so XmlSerializer always writes it, as true or false, even when the caller leaves
        /// it false.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://Belvelio.com/CreateAndRunProject", RequestNamespace="http://Belvelio.com/", ResponseNamespace="http://Belvelio.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public CxWSResponseRunID CreateAndRunProject(string SessionID, ProjectSettings ProjectSettings, LocalCodeContainer LocalCodeContainer, bool visibleToOtherUsers) {
            // The array order must follow the parameter list; a swapped pair would serialize each
            // value under the wrong element or fail on type.
            object[] results = this.Invoke("CreateAndRunProject", new object[] {
                        SessionID,
                        ProjectSettings,
                        LocalCodeContainer,
                        visibleToOtherUsers});
            return ((CxWSResponseRunID)(results[0]));
        }
        
        public System.IAsyncResult BeginCreateAndRunProject(string SessionID, ProjectSettings ProjectSettings, LocalCodeContainer LocalCodeContainer, bool visibleToOtherUsers, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("CreateAndRunProject", new object[] {
                        SessionID,
                        ProjectSettings,
                        LocalCodeContainer,
                        visibleToOtherUsers}, callback, asyncState);
        }
        
        /// <summary>
        /// Waits if the request is still running and rethrows its error; the cast needs the
        /// IAsyncResult from BeginCreateAndRunProject.
        /// </summary>
        public CxWSResponseRunID EndCreateAndRunProject(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((CxWSResponseRunID)(results[0]));
        }
        
        public void CreateAndRunProjectAsync(string SessionID, ProjectSettings ProjectSettings, LocalCodeContainer LocalCodeContainer, bool visibleToOtherUsers) {
            this.CreateAndRunProjectAsync(SessionID, ProjectSettings, LocalCodeContainer, visibleToOtherUsers, null);
        }
        
        public void CreateAndRunProjectAsync(string SessionID, ProjectSettings ProjectSettings, LocalCodeContainer LocalCodeContainer, bool visibleToOtherUsers, object userState) {
            if ((this.CreateAndRunProjectOperationCompleted == null)) {
                this.CreateAndRunProjectOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCreateAndRunProjectOperationCompleted);
            }
            // Both objects are captured in the array at this moment and serialized later. A caller
            // that changes ProjectSettings or LocalCodeContainer before the request is written
            // risks sending the changed values.
            this.InvokeAsync("CreateAndRunProject", new object[] {
                        SessionID,
                        ProjectSettings,
                        LocalCodeContainer,
                        visibleToOtherUsers}, this.CreateAndRunProjectOperationCompleted, userState);
        }
        
        private void OnCreateAndRunProjectOperationCompleted(object arg) {
            if ((this.createAndRunProjectCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.createAndRunProjectCompleted(this, new CreateAndRunProjectCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Same parameter types and order as CreateAndRunProject but different names. In wrapped
        /// style the names become the child elements, so this request sends sessionId,
        /// projectSettings, localCodeContainer and visibleToUtherUsers, while CreateAndRunProject
        /// sends SessionID, ProjectSettings, LocalCodeContainer and visibleToOtherUsers. Renaming
        /// any of them here changes what the server must accept.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://Belvelio.com/RunScanAndAddToProject", RequestNamespace="http://Belvelio.com/", ResponseNamespace="http://Belvelio.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public CxWSResponseRunID RunScanAndAddToProject(string sessionId, ProjectSettings projectSettings, LocalCodeContainer localCodeContainer, bool visibleToUtherUsers) {
            object[] results = this.Invoke("RunScanAndAddToProject", new object[] {
                        sessionId,
                        projectSettings,
                        localCodeContainer,
                        visibleToUtherUsers});
            // Same CxWSResponseRunID response type as CreateAndRunProject, read from element zero.
            return ((CxWSResponseRunID)(results[0]));
        }
        
        public System.IAsyncResult BeginRunScanAndAddToProject(string sessionId, ProjectSettings projectSettings, LocalCodeContainer localCodeContainer, bool visibleToUtherUsers, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("RunScanAndAddToProject", new object[] {
                        sessionId,
                        projectSettings,
                        localCodeContainer,
                        visibleToUtherUsers}, callback, asyncState);
        }
        
        public CxWSResponseRunID EndRunScanAndAddToProject(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((CxWSResponseRunID)(results[0]));
        }
        
        public void RunScanAndAddToProjectAsync(string sessionId, ProjectSettings projectSettings, LocalCodeContainer localCodeContainer, bool visibleToUtherUsers) {
            this.RunScanAndAddToProjectAsync(sessionId, projectSettings, localCodeContainer, visibleToUtherUsers, null);
        }
        
        public void RunScanAndAddToProjectAsync(string sessionId, ProjectSettings projectSettings, LocalCodeContainer localCodeContainer, bool visibleToUtherUsers, object userState) {
            if ((this.RunScanAndAddToProjectOperationCompleted == null)) {
                this.RunScanAndAddToProjectOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRunScanAndAddToProjectOperationCompleted);
            }
            // The parameter names in this array play no part on the wire; the element names come
            // from the attributed synchronous method's parameters.
            this.InvokeAsync("RunScanAndAddToProject", new object[] {
                        sessionId,
                        projectSettings,
                        localCodeContainer,
                        visibleToUtherUsers}, this.RunScanAndAddToProjectOperationCompleted, userState);
        }
        
        private void OnRunScanAndAddToProjectOperationCompleted(object arg) {
            if ((this.runScanAndAddToProjectCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.runScanAndAddToProjectCompleted(this, new RunScanAndAddToProjectCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Takes the same LocalCodeContainer type as the two run operations, so one container
        /// object can be sent here and then passed to CreateAndRunProject or
        /// RunScanAndAddToProject.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://Belvelio.com/CountLines", RequestNamespace="http://Belvelio.com/", ResponseNamespace="http://Belvelio.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public CxWSResponseCountLines CountLines(string sessionId, LocalCodeContainer localCodeContainer) {
            object[] results = this.Invoke("CountLines", new object[] {
                        sessionId,
                        localCodeContainer});
            // The counts come back in CxWSResponseCountLines; no other method here reads that
            // type.
            return ((CxWSResponseCountLines)(results[0]));
        }
        
        public System.IAsyncResult BeginCountLines(string sessionId, LocalCodeContainer localCodeContainer, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("CountLines", new object[] {
                        sessionId,
                        localCodeContainer}, callback, asyncState);
        }
        
        public CxWSResponseCountLines EndCountLines(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((CxWSResponseCountLines)(results[0]));
        }
        
        public void CountLinesAsync(string sessionId, LocalCodeContainer localCodeContainer) {
            this.CountLinesAsync(sessionId, localCodeContainer, null);
        }
        
        public void CountLinesAsync(string sessionId, LocalCodeContainer localCodeContainer, object userState) {
            // One callback per operation, created on first use.
            if ((this.CountLinesOperationCompleted == null)) {
                this.CountLinesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCountLinesOperationCompleted);
            }
            this.InvokeAsync("CountLines", new object[] {
                        sessionId,
                        localCodeContainer}, this.CountLinesOperationCompleted, userState);
        }
        
        private void OnCountLinesOperationCompleted(object arg) {
            if ((this.countLinesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.countLinesCompleted(this, new CountLinesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// The only operation here that takes nothing but the session. Its element is sessionID
        /// with a capital D, unlike sessionId in RunScanAndAddToProject and CountLines, and the
        /// casing on the wire follows each method's own parameter.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://Belvelio.com/GetScansStatuses", RequestNamespace="http://Belvelio.com/", ResponseNamespace="http://Belvelio.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public CxWSResponseScanStatusArray GetScansStatuses(string sessionID) {
            object[] results = this.Invoke("GetScansStatuses", new object[] {
                        sessionID});
            // Answers with an array response, while GetStatusOfSingleScan takes a run id and
            // returns the singular CxWSResponseScanStatus.
            return ((CxWSResponseScanStatusArray)(results[0]));
        }
        
        public System.IAsyncResult BeginGetScansStatuses(string sessionID, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetScansStatuses", new object[] {
                        sessionID}, callback, asyncState);
        }
        
        public CxWSResponseScanStatusArray EndGetScansStatuses(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((CxWSResponseScanStatusArray)(results[0]));
        }
        
        public void GetScansStatusesAsync(string sessionID) {
            this.GetScansStatusesAsync(sessionID, null);
        }
        
        public void GetScansStatusesAsync(string sessionID, object userState) {
            // Polling through GetScansStatusesAsync reuses this single delegate on every call.
            if ((this.GetScansStatusesOperationCompleted == null)) {
                this.GetScansStatusesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetScansStatusesOperationCompleted);
            }
            this.InvokeAsync("GetScansStatuses", new object[] {
                        sessionID}, this.GetScansStatusesOperationCompleted, userState);
        }
        
        private void OnGetScansStatusesOperationCompleted(object arg) {
            if ((this.getScansStatusesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getScansStatusesCompleted(this, new GetScansStatusesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <summary>
        /// runId here is lower camel case, while PostponeScan and CancelScan name the same kind of
        /// value RunId, and each request element carries its method's spelling.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://Belvelio.com/GetStatusOfSingleScan", RequestNamespace="http://Belvelio.com/", ResponseNamespace="http://Belvelio.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public CxWSResponseScanStatus GetStatusOfSingleScan(string sessionID, string runId) {
            object[] results = this.Invoke("GetStatusOfSingleScan", new object[] {
                        sessionID,
                        runId});
            // Only element zero is read; the operation has no out parameters.
            return ((CxWSResponseScanStatus)(results[0]));
        }
        
        public System.IAsyncResult BeginGetStatusOfSingleScan(string sessionID, string runId, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetStatusOfSingleScan", new object[] {
                        sessionID,
                        runId}, callback, asyncState);
        }
        
        public CxWSResponseScanStatus EndGetStatusOfSingleScan(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((CxWSResponseScanStatus)(results[0]));
        }
        
        public void GetStatusOfSingleScanAsync(string sessionID, string runId) {
            this.GetStatusOfSingleScanAsync(sessionID, runId, null);
        }
        
        public void GetStatusOfSingleScanAsync(string sessionID, string runId, object userState) {
            // Created on first use and then shared by all GetStatusOfSingleScanAsync calls on this
            // proxy.
            if ((this.GetStatusOfSingleScanOperationCompleted == null)) {
                this.GetStatusOfSingleScanOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetStatusOfSingleScanOperationCompleted);
            }
            this.InvokeAsync("GetStatusOfSingleScan", new object[] {
                        sessionID,
                        runId}, this.GetStatusOfSingleScanOperationCompleted, userState);
        }
        
        private void OnGetStatusOfSingleScanOperationCompleted(object arg) {
            // Handlers of this event receive Error and Cancelled as the base reported them.
            if ((this.getStatusOfSingleScanCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getStatusOfSingleScanCompleted(this, new GetStatusOfSingleScanCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Answers with CxWSResponseQueueRunID, a different type from the CxWSBasicRepsonse that
        /// CancelScan returns for the same two inputs.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://Belvelio.com/PostponeScan", RequestNamespace="http://Belvelio.com/", ResponseNamespace="http://Belvelio.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public CxWSResponseQueueRunID PostponeScan(string sessionID, string RunId) {
            object[] results = this.Invoke("PostponeScan", new object[] {
                        sessionID,
                        RunId});
            return ((CxWSResponseQueueRunID)(results[0]));
        }
        
        public System.IAsyncResult BeginPostponeScan(string sessionID, string RunId, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("PostponeScan", new object[] {
                        sessionID,
                        RunId}, callback, asyncState);
        }
        
        /// <summary>
        /// The cast needs the IAsyncResult from BeginPostponeScan; EndInvoke throws any error of
        /// that request.
        /// </summary>
        public CxWSResponseQueueRunID EndPostponeScan(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((CxWSResponseQueueRunID)(results[0]));
        }
        
        public void PostponeScanAsync(string sessionID, string RunId) {
            this.PostponeScanAsync(sessionID, RunId, null);
        }
        
        public void PostponeScanAsync(string sessionID, string RunId, object userState) {
            // Lazily created, as for the other operations.
            if ((this.PostponeScanOperationCompleted == null)) {
                this.PostponeScanOperationCompleted = new System.Threading.SendOrPostCallback(this.OnPostponeScanOperationCompleted);
            }
            this.InvokeAsync("PostponeScan", new object[] {
                        sessionID,
                        RunId}, this.PostponeScanOperationCompleted, userState);
        }
        
        private void OnPostponeScanOperationCompleted(object arg) {
            // With no handler subscribed, the PostponeScan result is dropped.
            if ((this.postponeScanCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.postponeScanCompleted(this, new PostponeScanCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// If the call is served by Backend's CxWebService through its Run helper, a session that
        /// is unknown, or idle for longer than Backend.SessionTimeoutMinutes (20 when the setting
        /// is missing or not a number), is removed on lookup. The reply then has IsSuccesfull false
        /// and the ReConnect text rather than a fault. For example, a 25-minute pause under the
        /// default gives that reply, while any call within 20 minutes resets the idle clock.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://Belvelio.com/CancelScan", RequestNamespace="http://Belvelio.com/", ResponseNamespace="http://Belvelio.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public CxWSBasicRepsonse CancelScan(string sessionID, string RunId) {
            object[] results = this.Invoke("CancelScan", new object[] {
                        sessionID,
                        RunId});
            // Success or refusal is read from the CxWSBasicRepsonse itself; an exception here
            // means a fault or transport failure.
            return ((CxWSBasicRepsonse)(results[0]));
        }
        
        public System.IAsyncResult BeginCancelScan(string sessionID, string RunId, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("CancelScan", new object[] {
                        sessionID,
                        RunId}, callback, asyncState);
        }
        
        /// <summary>
        /// Rethrows any error of the request started by BeginCancelScan.
        /// </summary>
        public CxWSBasicRepsonse EndCancelScan(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((CxWSBasicRepsonse)(results[0]));
        }
        
        /// <summary>
        /// Shorthand with a null userState, so the completed event's UserState is null for calls
        /// started this way.
        /// </summary>
        public void CancelScanAsync(string sessionID, string RunId) {
            this.CancelScanAsync(sessionID, RunId, null);
        }
    }
}
