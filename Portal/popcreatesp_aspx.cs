    /// <summary>
    ///popCreateSP class.
    ///</summary>
    public partial class popCreateSP : CxPortalPage, System.Web.SessionState.IRequiresSessionState {
        /// <summary>
        /// Wraps page script so that it is re-run after Telerik AJAX partial updates.
        /// </summary>
        protected global::Telerik.Web.UI.RadScriptBlock radScrBlck1;
    
        protected global::Telerik.Web.UI.RadFormDecorator PageFormDecorator;
    
        protected global::Telerik.Web.UI.RadScriptManager RadScriptManager1;
    
        protected global::Telerik.Web.UI.RadAjaxLoadingPanel pnlLoading;
    
        /// <summary>
        /// Drives AJAX partial updates of the page, showing pnlLoading while a request is in
        /// progress.
        /// </summary>
        protected global::Telerik.Web.UI.RadAjaxManager PageAjaxManager;
    
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl lblTitle;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl lblInstruction;

        protected global::System.Web.UI.WebControls.Label ltOrgTree;

        /// <summary>
        /// Read through SelectedNode by both server validators. It is filled once by
        /// fillTreeRootLevel and then restored from view state on postback.
        /// </summary>
        protected global::Telerik.Web.UI.RadTreeView groupsTree;

        /// <summary>
        /// Fails the page when no tree node is selected, so btnCreateSP_Click does nothing.
        /// </summary>
        protected global::System.Web.UI.WebControls.CustomValidator cvSelectSP;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl lblSPName;

        /// <summary>
        /// The entered name is checked by both reSPName and cvSPName, and then passed as the new
        /// service provider's name.
        /// </summary>
        protected global::System.Web.UI.WebControls.TextBox txtSPName;

        protected global::System.Web.UI.WebControls.RegularExpressionValidator reSPName;

        /// <summary>
        /// Rejects an empty name, or a name already used by a child of the selected node.
        /// </summary>
        protected global::System.Web.UI.WebControls.CustomValidator cvSPName;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl lblSPManagers;

        /// <summary>
        /// The four numeric boxes supply the counts read by getSelectedLicenses; an empty box there
        /// raises an exception.
        /// </summary>
        protected global::Telerik.Web.UI.RadNumericTextBox txtSPManagersNum;

        /// <summary>
        /// The four "avail" elements show the counts that fillTreeRootLevel writes into the label
        /// text.
        /// </summary>
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl availSPManagers;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl lblAvail;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl lblCompanyManagers;

        protected global::Telerik.Web.UI.RadNumericTextBox txtCompanyManagers;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl availCompanyManagers;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl lblAvail3;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl lblReviewers;

        protected global::Telerik.Web.UI.RadNumericTextBox txtReviewersNum;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl availReviewers;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl lblAvail2;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl lblScanners;

        protected global::Telerik.Web.UI.RadNumericTextBox txtScannersNum;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl availScanners;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl lblAvail1;

        /// <summary>
        /// Its click handler runs the validators and calls CreateNewServiceProvider.
        /// </summary>
        protected global::Telerik.Web.UI.RadButton btnCreateSP;

        protected global::Telerik.Web.UI.RadButton btnCancel;

        protected global::System.Web.UI.WebControls.Panel pnlMain;

        /// <summary>
        ///Profile property.
        ///</summary>
        protected new global::System.Web.Profile.DefaultProfile Profile {
            get {
                // The cast throws InvalidCastException if the context profile is not a
                // DefaultProfile; "new" hides the base member of the same name.
                return ((global::System.Web.Profile.DefaultProfile)(this.Context.Profile));
            }
        }
        
        /// <summary>
        ///ApplicationInstance property.
        ///</summary>
        protected new global::global_asax ApplicationInstance {
            get {
                // Gives typed access to the application class. The cast throws if the running
                // application instance is of another type.
                return ((global::global_asax)(this.Context.ApplicationInstance));
            }
        }
    }
