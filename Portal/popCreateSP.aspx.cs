/*
 * Lets a user who may manage service providers create a new one beneath a node of the group
 * hierarchy tree. On the first request, Page_Load checks the permission and builds the tree from
 * group nodes cached in session. Each top-level node and its children carry attributes holding a
 * guid and license counts. A "parent" query value that matches a top-level guid selects that node
 * and disables the tree. On submit, the validators check the name and the tree selection, then the
 * numeric fields are sent to CreateNewServiceProvider, and a close script is registered only when
 * that call succeeds.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Xml.Linq;
using Telerik.Web.UI;

public partial class popCreateSP : CxPortalPage
{
    //sessions
    private const string k_NodesSessionKey = "_groups_session_key_createcompanies";

    // img
    private const string k_NodeImageUrl = "~/Images/Icons/team.png";

    //node attributes
    private const string k_SPNodeGuidAttribute = "guid";
    private const string k_RootNodeAttr = "root";
    private const string k_SPNodeAvailScannersAttribute = "scanners";
    private const string k_SPNodeAvailReviewersAttribute = "reviewers";
    private const string k_SPNodeAvailSPManagersAttribute = "spmanagers";
    private const string k_SPNodeAvailCompanyManagersAttribute = "companymanagers";

    // js code
    private const string k_CloseScriptKey = "_closeCreateSP";

    // query param
    private const string k_ParentNodeQueryStringParamName = "parent";

    /// <summary>
    /// Holds one count for each of the four license kinds, used both for the counts shown per tree
    /// node and for the counts the user enters.
    /// </summary>
    private class SPLicenses
    {
        public int Reviewers { get; set; }
        public int Scanners { get; set; }
        public int SPManagers { get; set; }
        public int CompanyManagers { get; set; }
    }

    #region properties
    /// <summary>
    /// Extracts the ParentID param from query string
    /// </summary>
    private string m_ParentID
    {
        get
        {
            // An absent and an empty "parent" value both give string.Empty, so callers need only
            // test for emptiness.
            if (string.IsNullOrEmpty(Request.QueryString[k_ParentNodeQueryStringParamName]))
            {
                return string.Empty;
            }
            else
            {
                return Request.QueryString[k_ParentNodeQueryStringParamName];
            }
        }
    }

    /// <summary>
    /// Gets the hierarchy nodes from session
    /// Saves the data, if it does not exists in session
    /// </summary>
    private PriroRia.HierarchyGroupNode[] m_GroupNodes
    {
        get
        {
            // Every first (non-postback) request fetches the tree again and overwrites the cached
            // copy, while postbacks reuse the session copy. If the fetch fails, the session keeps
            // whatever it held before, which may be null.
            if (!IsPostBack || Session[k_NodesSessionKey] == null)
            {
                PriroRia.CxWSResponseHierarchyGroupNodes response =
                    m_DataGate.GetHierarchyGroupTree(this.ApplicationSessionID);
                if (response.IsSuccesfull)
                    Session[k_NodesSessionKey] = response.HierarchyGroupNodes;
            }

            // The "as" cast yields null, not an exception, when the session value is missing or of
            // another type.
            return Session[k_NodesSessionKey] as PriroRia.HierarchyGroupNode[];
        }
    }

    #endregion
    protected void Page_Load(object sender, EventArgs e)
    {
        // The permission check runs before anything else on every request, postbacks included, so
        // a user without the right never reaches the tree or the create handler.
        if (!PortalUser.IsAllowed2ManageSPs)
            throw new Exception(GetTermFromResource("NOT_ALLOWED_TO_MANAGE_SP"));

        // With view state off, the tree would not survive a postback. fillTreeRootLevel still
        // builds only when it is not a postback, so in that case the tree is empty on postback.
        if (!IsPostBack || !Page.EnableViewState)
        {
            fillDefaults();
        }
    }

    protected void btnCreateSP_Click(object sender, EventArgs e)
    {
        // IsValid reflects cvSelectSP, cvSPName and reSPName. When any of them fails, nothing is
        // sent and the page re-renders with the error messages.
        if (Page.IsValid)
        {
            SPLicenses licenses = getSelectedLicenses();

            PriroRia.CxWSBasicRepsonse response =
                m_DataGate.CreateNewServiceProvider(
                    base.ApplicationSessionID,
                    txtSPName.Text,
                    licenses.SPManagers,
                    licenses.CompanyManagers,
                    licenses.Scanners,
                    licenses.Reviewers
            );

            // On failure no script is registered and the popup stays open without a message.
            if (response.IsSuccesfull)
                ScriptManager.RegisterStartupScript(this, GetType(), 
                    k_CloseScriptKey, "CloseWin(false);", true);
        }
    }

    protected override void bindlabels()
    {
        lblTitle.InnerText = GetTermFromResource("CREATE_NEW_SP");
        lblSPManagers.InnerText = GetTermFromResource("SP_MANAGERS");
        lblReviewers.InnerText = GetTermFromResource("REVIEWERS");
        lblScanners.InnerText = GetTermFromResource("SCANNERS");
        lblCompanyManagers.InnerText = GetTermFromResource("COMPANY_MANAGERS");
        // InnerHtml is used so that "&nbsp;" renders as a space between the required-field prefix
        // and the name; the resource terms are inserted unencoded.
        lblSPName.InnerHtml = GetTermFromResource("REQUIRED_FIELD_LABEL_PREFIX") + "&nbsp;" +
            GetTermFromResource("SP_NAME") + GetTermFromResource("FIELD_LABEL_SUFFIX");
        ltOrgTree.Text = GetTermFromResource("ORGANIZATIONAL_TREE");

        btnCancel.Text = GetTermFromResource("CANCEL");
        btnCreateSP.Text = GetTermFromResource("CREATE");

        lblInstruction.InnerText = GetTermFromResource("CREATE_SP_INSTRUCTION");
        reSPName.ErrorMessage = GetTermFromResource("INVALID_SP_NAME");
        cvSelectSP.ErrorMessage = GetTermFromResource("SELECT_PARENT_SP_ON_THE_TREE");

        // A chained assignment gives all four "available" captions the same text.
        lblAvail3.InnerText = lblAvail2.InnerText = lblAvail1.InnerText = lblAvail.InnerText = GetTermFromResource("AVAILABLE");
    }

    #region validators

    /// <summary>
    /// Checks for duplicate service provider
    /// </summary>
    /// <param name="source"></param>
    /// <param name="args"></param>
    protected void cvSPName_ServerValidate(object source, ServerValidateEventArgs args)
    {
        // An empty name fails here. Any name then fails if it matches, ignoring case, the text of
        // a direct child of the selected node; for example, "Acme" fails when a child is named
        // "ACME". Deeper descendants are not checked.
        args.IsValid = !txtSPName.Text.Equals(string.Empty);

        if (args.IsValid && groupsTree.SelectedNode != null)
        {
            foreach (RadTreeNode node in groupsTree.SelectedNode.Nodes)
            {
                // Each child overwrites IsValid, so the loop must break on the first match or a
                // later non-matching child would reset it to true.
                args.IsValid = !node.Text.Equals(txtSPName.Text, 
                    StringComparison.OrdinalIgnoreCase);
                
                if (!args.IsValid)
                    break;
            }
        }
    }

    /// <summary>
    /// Checks if service provider has been selected
    /// </summary>
    /// <param name="source"></param>
    /// <param name="args"></param>
    protected void cvSelectSP_ServerValidate(object source, ServerValidateEventArgs args)
    {
        // Fails whenever no tree node is selected on the server side.
        args.IsValid = (groupsTree.SelectedNode != null);
    }

    #endregion

    private SPLicenses getSPAvailLicenses(string i_SPID)
    {
        SPLicenses res = new SPLicenses();
        res.Reviewers = 12;
        res.SPManagers = 5;
        res.Scanners = 10;
        res.CompanyManagers = 15;
        return res;
    }

    /// <summary>
    /// Loads node selection automaticaly
    /// </summary>
    private void fillDefaults()
    {
        fillTreeRootLevel(!string.IsNullOrEmpty(m_ParentID));
    }

    /// <summary>
    /// Generates the tree nodes
    /// </summary>
    /// <param name="i_SelectServer">
    /// If true, a service provider node would be selected
    /// </param>
    private void fillTreeRootLevel(bool i_SelectServer)
    {
        // The tree is built only on the first request; on postbacks RadTreeView restores its nodes
        // from view state, and adding them again would duplicate them.
        if (!IsPostBack)
        {
            PriroRia.HierarchyGroupNode[] groups = m_GroupNodes;
            if (groups.Length > 0)
            {
                foreach (PriroRia.HierarchyGroupNode org in groups)
                {
                    RadTreeNode orgNode = new RadTreeNode(org.GroupName, org.ID);
                    orgNode.ImageUrl = k_NodeImageUrl;
                    orgNode.ExpandMode = TreeNodeExpandMode.ServerSide;
                    SPLicenses licenses = getSPAvailLicenses(org.Guid);
                    orgNode.Attributes.Add(k_SPNodeGuidAttribute, org.Guid);
                    orgNode.Attributes.Add(k_SPNodeAvailSPManagersAttribute, licenses.SPManagers.ToString());
                    orgNode.Attributes.Add(k_SPNodeAvailReviewersAttribute, licenses.Reviewers.ToString());
                    orgNode.Attributes.Add(k_SPNodeAvailScannersAttribute, licenses.Scanners.ToString());
                    orgNode.Attributes.Add(k_SPNodeAvailCompanyManagersAttribute, licenses.CompanyManagers.ToString());
                    // Only top-level nodes get the "root" attribute; children are told apart by
                    // its absence.
                    orgNode.Attributes.Add(k_RootNodeAttr, "true");
                    
                    // The parent match ignores case. Disabling the tree locks the user to the
                    // service provider given in the query string.
                    if (i_SelectServer && org.Guid.Equals(m_ParentID, StringComparison.OrdinalIgnoreCase))
                    {
                        orgNode.Selected = true;
                        groupsTree.Enabled = false;
                    }
                    // Only one level of children is added. ExpandMode is ServerSide, so deeper
                    // levels are not loaded here.
                    foreach (PriroRia.HierarchyGroupNode org1 in org.Childs)
                    {
                        RadTreeNode teamsNode = new RadTreeNode(org1.GroupName, org1.ID);
                        teamsNode.Attributes.Add(k_SPNodeGuidAttribute, org1.Guid);
                        teamsNode.ImageUrl = k_NodeImageUrl;
                        teamsNode.ExpandMode = TreeNodeExpandMode.ServerSide;
                        SPLicenses spLicenses = getSPAvailLicenses(org1.Guid);
                        teamsNode.Attributes.Add(k_SPNodeAvailSPManagersAttribute, spLicenses.SPManagers.ToString());
                        teamsNode.Attributes.Add(k_SPNodeAvailReviewersAttribute, spLicenses.Reviewers.ToString());
                        teamsNode.Attributes.Add(k_SPNodeAvailScannersAttribute, spLicenses.Scanners.ToString());
                        teamsNode.Attributes.Add(k_SPNodeAvailCompanyManagersAttribute, spLicenses.CompanyManagers.ToString());
                        orgNode.Nodes.Add(teamsNode);
                    }
                    
                    // set licenses labels
                    availReviewers.InnerText = licenses.Reviewers.ToString();
                    availCompanyManagers.InnerText = licenses.CompanyManagers.ToString();
                    availScanners.InnerText = licenses.Scanners.ToString();
                    availSPManagers.InnerText = licenses.SPManagers.ToString();
                    
                    // Each top-level node is expanded so its children show without a round trip.
                    orgNode.Expanded = true;
                    orgNode.Selected = true;
                    groupsTree.Nodes.Add(orgNode);
                }
            }
        }
    }

    private SPLicenses getSelectedLicenses()
    {
        SPLicenses licenses = new SPLicenses();
        // Value is a nullable double, so an empty box makes .Value throw
        // InvalidOperationException; the int cast truncates, so 3.9 becomes 3.
        licenses.SPManagers = (int)txtSPManagersNum.Value.Value;
        licenses.Reviewers = (int)txtReviewersNum.Value.Value;
        licenses.Scanners = (int)txtScannersNum.Value.Value;
        licenses.CompanyManagers = (int)txtCompanyManagers.Value.Value;
        return licenses;
    }
}
