/*
 * Server side of a popup page that creates a company under a parent chosen in an organizational
 * tree. Each load first checks that the user may manage companies. On the first request it fetches
 * the group hierarchy into session state and fills a Telerik tree with the top-level groups and
 * their direct children, and selects and locks the parent named in the query string. Deeper levels
 * load on demand through server callbacks that search the cached hierarchy. On submit, validators
 * require a selected parent and a name that is new among its children; then the name, license
 * counts and action flag go to m_DataGate and the window closes on success.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;

using Telerik.Web.UI;
using PriroRia;

public partial class popCreateCompany : CxPortalPage
{
    // Sub Object
    private class CompanyLicenses
    {
        public Int32 Reviewers { get; set; }
        public Int32 Scanners { get; set; }
        public Int32 Managers { get; set; }
    }

    #region Consts
    /// <summary>
    /// The session key is a constant, so every open copy of this page in one session shares the
    /// same cached hierarchy.
    /// </summary>
    private const string k_NodesSessionKey = "_groups_session_key_createcompanies";
    private const string k_NodeImageUrl = "~/Images/Icons/team.png";
    /// <summary>
    /// Attribute keys stored on tree nodes; btnCreateCompany_Click reads the guid attribute back
    /// from the selected node.
    /// </summary>
    private const string k_CompanyNodeGuidAttribute = "guid";
    private const string k_CompanyNodeAvailScannersAttribute = "scanners";
    private const string k_CompanyNodeAvailReviewersAttribute = "reviewers";
    private const string k_CompanyNodeAvailManagersAttribute = "managers";
    private const string k_CloseScriptKey = "_closeCreateCompany";

    private const string k_ParentNodeQueryStringParamName = "parent";
    #endregion

    #region Properties
    /// <summary>
    /// Returns an empty string when the parameter is missing or empty, so callers only need an
    /// IsNullOrEmpty test.
    /// </summary>
    private string m_ParentID
    {
        get 
        {
            if (string.IsNullOrEmpty(Request.QueryString[k_ParentNodeQueryStringParamName]))
            {
                return string.Empty;
            }

            return Request.QueryString[k_ParentNodeQueryStringParamName];
        }
    }
    /// <summary>
    /// The hierarchy is fetched again on every first request and whenever the session holds none;
    /// postbacks reuse the cached array. If the fetch fails and nothing is cached, the property
    /// returns null.
    /// </summary>
    private PriroRia.HierarchyGroupNode[] m_GroupNodes
    {
        get
        {
            // If it's not post back or there is no nodes data in session get them from the data gate.
            if (!IsPostBack || Session[k_NodesSessionKey] == null)
            {
                CxWSResponseHierarchyGroupNodes response = m_DataGate.GetHierarchyGroupTree(base.ApplicationSessionID);
                if (response.IsSuccesfull)
                {
                    Session[k_NodesSessionKey] = response.HierarchyGroupNodes;
                }
            }

            return Session[k_NodesSessionKey] as PriroRia.HierarchyGroupNode[];
        }
    }
    #endregion

    #region Events Handlers
    protected void Page_Load(object sender, EventArgs e)
    {
        // This check runs on every request, including postbacks and tree callbacks, before any
        // tree or button work.
        if (!PortalUser.IsAllowed2ManageCompanies)
        {
            throw new Exception(GetTermFromResource("NOT_ALLOWED_TO_MANAGE_COMPANIES"));
        }

        // fillTreeRootLevel only builds nodes when the request is not a postback, so a postback
        // with view state off reaches this call but adds no nodes.
        if (!IsPostBack || !Page.EnableViewState)
        {
            fillDefaults();
        }
    } 

    protected void btnCreateCompany_Click(object sender, EventArgs e)
    {
        // cvSelectCompany_ServerValidate requires a selected node before Page.IsValid can be true,
        // so SelectedNode is set here. Every node this page creates carries the guid attribute.
        if (Page.IsValid)
        {
            string companyGUID = ((WebControl)groupsTree.SelectedNode).Attributes[k_CompanyNodeGuidAttribute];
            CompanyLicenses licenses = getSelectedLicenses();
            // The counts are passed in the order managers, scanners, reviewers, which differs from
            // the order of the CompanyLicenses properties.
            CxWSBasicRepsonse response = m_DataGate.CreateNewCompany(this.ApplicationSessionID, companyGUID, txtCompanyName.Text, licenses.Managers, licenses.Scanners, licenses.Reviewers, chkViewActions.Checked);

            if (!response.IsSuccesfull)
            {
                ShowClientError(response.ErrorMessage, response.ErrorMessage);
            }
            else
            {
                // On success a startup script named by k_CloseScriptKey calls CloseWin(false) in
                // the browser. The fixed key stops a second registration in the same response.
                ScriptManager.RegisterStartupScript(this, GetType(), k_CloseScriptKey, "CloseWin(false);", true);
            }
        }
    }

    protected void groupsTree_NodeExpand(object sender, RadTreeNodeEventArgs e)
    {
        RadTreeNode expandedNode = e.Node;
        foreach (PriroRia.HierarchyGroupNode groupNode in m_GroupNodes)
        {
            // Each pass searches the whole cached hierarchy for the expanded node's ID. Children
            // that are already present are skipped, so repeated passes add nothing new.
            expandTree(expandedNode, m_GroupNodes);
        }
    }

    protected override void bindlabels()
    {
        // Title 
        lblTitle.InnerText = GetTermFromResource("CREATE_NEW_COMPANY");
        lblCompanyManagers.InnerText = GetTermFromResource("COMPANY_MANAGERS");
        lblReviewers.InnerText = GetTermFromResource("REVIEWERS");
        lblScanners.InnerText = GetTermFromResource("SCANNERS");
        // InnerHtml is used here, unlike the other labels, so the &nbsp; between the required
        // prefix and the name is rendered as markup.
        lblCompanyName.InnerHtml = GetTermFromResource("REQUIRED_FIELD_LABEL_PREFIX") + "&nbsp;" + GetTermFromResource("COMPANY_NAME") + GetTermFromResource("FIELD_LABEL_SUFFIX");

        ltOrgTree.Text = GetTermFromResource("ORGANIZATIONAL_TREE");
        btnCancel.Text = GetTermFromResource("CANCEL");
        btnCreateCompany.Text = GetTermFromResource("CREATE");
        lblInstruction.InnerText = GetTermFromResource("CREATE_COMPANY_INSTRUCTION");

        reCompanyName.ErrorMessage = GetTermFromResource("INVALID_COMPANY_NAME");

        cvSelectCompany.ErrorMessage = GetTermFromResource("SELECT_PARENT_COMPANY_ON_THE_TREE");

        lblAvail2.InnerText = lblAvail1.InnerText = lblAvail.InnerText = GetTermFromResource("AVAILABLE");
        chkViewActions.Text = " " + GetTermFromResource("ALLOW_PRE_POST_SCAN_ACTIONS");
    }

    protected void cvCompanyName_ServerValidate(object source, ServerValidateEventArgs args)
    {
        // A name is rejected if it is empty, or if it equals the text of any child of the selected
        // node, ignoring case; for example, with a child "Acme" the entry "ACME" is rejected.
        args.IsValid = !txtCompanyName.Text.Equals(String.Empty);

        if (args.IsValid && groupsTree.SelectedNode != null)
        {
            foreach (RadTreeNode node in groupsTree.SelectedNode.Nodes)
            {
                args.IsValid = !node.Text.Equals(txtCompanyName.Text, StringComparison.OrdinalIgnoreCase);

                if (!args.IsValid)
                {
                    break;
                }
            }
        }
    }

    protected void cvSelectCompany_ServerValidate(object source, ServerValidateEventArgs args)
    {
        args.IsValid = (groupsTree.SelectedNode != null);
    }
    #endregion
    #region Private Methods
    private CompanyLicenses getCompanyAvailLicenses(string i_CompanyID)
    {
        CompanyLicenses licenses = new CompanyLicenses();

        licenses.Reviewers = 12;
        licenses.Managers = 5;
        licenses.Scanners = 10;

        return licenses;
    }

    private void fillDefaults()
    {
        // A parent is preselected only when the query string names one.
        fillTreeRootLevel(!string.IsNullOrEmpty(m_ParentID));
    }

    private void fillTreeRootLevel(bool i_SelectSP)
    {
        if (!IsPostBack)
        {
            PriroRia.HierarchyGroupNode[] groups = m_GroupNodes;
            if (groups.Length > 0)
            {
                for (int i = 0; i < groups.Length; i++)
                {
                    RadTreeNode groupNode = new RadTreeNode(groups[i].GroupName, groups[i].ID);
                    groupNode.Attributes.Add(k_CompanyNodeGuidAttribute, groups[i].Guid);
                    groupNode.ImageUrl = k_NodeImageUrl;
                    // ServerSideCallBack makes an expand raise groupsTree_NodeExpand, which adds
                    // the next level from the cached hierarchy.
                    groupNode.ExpandMode = TreeNodeExpandMode.ServerSideCallBack;

                    for (int j = 0; j < groups[i].Childs.Length; j++)
                    {
                        RadTreeNode innerNode = new RadTreeNode(groups[i].Childs[j].GroupName, groups[i].Childs[j].ID);
                        innerNode.Attributes.Add(k_CompanyNodeGuidAttribute, groups[i].Childs[j].Guid);
                        innerNode.ImageUrl = k_NodeImageUrl;
                        innerNode.ExpandMode = TreeNodeExpandMode.ServerSideCallBack;


                        // The child whose Guid matches the query string parent, ignoring case, is
                        // selected, and the whole tree is disabled so the parent cannot be
                        // changed; for example, parent=ab12 selects a child with Guid "AB12". Only
                        // second-level nodes can be preselected this way.
                        if (i_SelectSP && groups[i].Childs[j].Guid.Equals(m_ParentID, StringComparison.OrdinalIgnoreCase))
                        {
                            innerNode.Selected = true;
                            groupsTree.Enabled = false;
                        }

                        CompanyLicenses availLicenses = getCompanyAvailLicenses(groups[i].Childs[j].Guid);

                        innerNode.Attributes.Add(k_CompanyNodeAvailManagersAttribute, availLicenses.Managers.ToString());
                        innerNode.Attributes.Add(k_CompanyNodeAvailReviewersAttribute, availLicenses.Reviewers.ToString());
                        innerNode.Attributes.Add(k_CompanyNodeAvailScannersAttribute, availLicenses.Scanners.ToString());

                        groupNode.Nodes.Add(innerNode);
                    }

                    // Top-level nodes start expanded because their children are already added.
                    groupNode.Expanded = true;
                    groupsTree.Nodes.Add(groupNode);
                }
            }
        }
    }

    /// <summary>
    /// Depth-first search for the group whose ID matches the node's Value, ignoring case. Groups of
    /// type PRO are skipped together with their subtrees.
    /// </summary>
    private void expandTree(RadTreeNode i_Node, PriroRia.HierarchyGroupNode[] i_Groups)
    {
        foreach (PriroRia.HierarchyGroupNode group in i_Groups)
        {
            if (group.Type != GroupType.PRO)
            {
                if (group.ID.Equals(i_Node.Value, StringComparison.OrdinalIgnoreCase))
                {
                    foreach (PriroRia.HierarchyGroupNode childGroup in group.Childs)
                    {
                        if (childGroup.Type != GroupType.PRO)
                        {
                            RadTreeNode childNode = new RadTreeNode(childGroup.GroupName, childGroup.ID);

                            // A child is added only if no existing child has both the same value
                            // and the same text, ignoring case, so repeated expands or searches do
                            // not duplicate nodes.
                            if (i_Node.Nodes.FindNode(delegate(RadTreeNode i_ChildNode)
                                                      {
                                                          return (i_ChildNode.Value.Equals(childGroup.ID, StringComparison.OrdinalIgnoreCase) &&
                                                                 i_ChildNode.Text.Equals(childGroup.GroupName, StringComparison.OrdinalIgnoreCase));
                                                      }) == null)
                            {
                                // Get the licences.
                                CompanyLicenses licenses = getCompanyAvailLicenses(childGroup.Guid);

                                childNode.Attributes.Add(k_CompanyNodeAvailManagersAttribute, licenses.Managers.ToString());
                                childNode.Attributes.Add(k_CompanyNodeAvailReviewersAttribute, licenses.Reviewers.ToString());
                                childNode.Attributes.Add(k_CompanyNodeAvailScannersAttribute, licenses.Scanners.ToString());

                                childNode.Attributes.Add(k_CompanyNodeGuidAttribute, childGroup.Guid);

                                childNode.ImageUrl = k_NodeImageUrl;
                                childNode.ExpandMode = TreeNodeExpandMode.ServerSideCallBack;
                                i_Node.Nodes.Add(childNode);
                            }
                        }
                    }

                    // This return ends only the current level of recursion. The caller's loop
                    // continues over the remaining sibling subtrees.
                    return;
                }
                else
                {
                    expandTree(i_Node, group.Childs);
                }
            }
        }
    }

    private CompanyLicenses getSelectedLicenses()
    {
        // Each nullable numeric value is unwrapped and cast to int, which truncates toward zero;
        // for example, 3.9 becomes 3.
        return new CompanyLicenses()
        {
            Managers = (int)txtManagersNum.Value.Value,
            Reviewers = (int)txtReviewersNum.Value.Value,
            Scanners = (int)txtScannersNum.Value.Value
        };
    }
    #endregion
}
