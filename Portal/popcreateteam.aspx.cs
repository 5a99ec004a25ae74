/*
 * Code-behind for a popup that creates a new team under a group picked from an organizational
 * tree. The group hierarchy is fetched once per page visit through the data gate and cached in
 * session, so postbacks and on-demand node expansion reuse it. On first load the tree is built
 * from that cache; a "parent" query value preselects and locks one group. On submit, validators
 * require a selected node and a name unused by its children, and then the team is created under
 * the selected node's guid.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using Telerik.Web.UI;

using PriroRia;

public partial class popCreateTeam : CxPortalPage, System.Web.SessionState.IRequiresSessionState
{
    private const string k_NodesSessionKey = "_groups_session_key_createteam";
    private const string k_NodeImageUrl = "~/Images/Icons/team.png";
    private const string k_TreeNodeGuidAttribute = "guid";
    private const string k_CloseScript = "_closeCreateUser";
    private const bool k_AddTags = true;

    /// <summary>
    /// Returns an empty string when the query value is absent or empty, so callers only need an
    /// IsNullOrEmpty check.
    /// </summary>
    private const string k_ParentIdQueryStringParamName = "parent";
    private string m_ParentID
    {
        get
        {
            if (string.IsNullOrEmpty(Request.QueryString[k_ParentIdQueryStringParamName]))
            {
                return string.Empty;
            }

            return Request.QueryString[k_ParentIdQueryStringParamName];
        }
    }
    /// <summary>
    /// Refetches on every non-postback request or when the session entry is empty. A failed
    /// response leaves the session untouched, so the getter then returns the earlier cached array
    /// or null.
    /// </summary>
    private HierarchyGroupNode[] m_GroupNodes
    {
        get
        {
            if (!IsPostBack || Session[k_NodesSessionKey] == null)
            {
                CxWSResponseHierarchyGroupNodes response = m_DataGate.GetHierarchyGroupTree(this.ApplicationSessionID);

                if (response.IsSuccesfull)
                {
                    Session[k_NodesSessionKey] = response.HierarchyGroupNodes;
                }
            }

            return (Session[k_NodesSessionKey] as HierarchyGroupNode[]);
        }
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        if(!PortalUser.IsAllowed2ManageUsers)
        {
            throw new Exception(GetTermFromResource("NOT_ALLOWED_TO_MANAGE_TEAMS"));
        }

        // Without view state the tree would not survive postbacks, so it is rebuilt on every
        // request in that case.
        if (!IsPostBack || (!Page.EnableViewState))
        {
            fillDefaults();
        }
    }

    protected void btnCreateTeam_Click(object sender, EventArgs e)
    {
        if (!Page.IsValid)
        {
            return;
        }
        // The guid attribute comes from the tree builders; cvSelectTeam has already ensured a node
        // is selected when Page.IsValid is true.
        string nodeGUID = groupsTree.SelectedNode.Attributes[k_TreeNodeGuidAttribute];
        CxWSBasicRepsonse response = m_DataGate.CreateNewTeam(this.ApplicationSessionID, nodeGUID, txtTeamName.Text);
        if (!response.IsSuccesfull)
        {
            ShowClientError(response.ErrorMessage, string.Format("Create team failed. Team name={0}. Error {1}", txtTeamName.Text, response.ErrorMessage));
            return;
        }
        // Closes the popup and refreshes the caller's grid; the try/catch keeps missing client
        // functions from raising script errors.
        ScriptManager.RegisterStartupScript(this, GetType(), k_CloseScript, "try{Close(false);parent.RefreshGrid();}catch(e){}", true);
     }

    /// <summary>
    /// Invalid when no node is selected, or when a child already under the selected node has the
    /// same name ignoring case; for example, a child "QA" rejects "qa". Only children already
    /// loaded into the tree are compared.
    /// </summary>
    protected void cvTeamName_ServerValidate(object source, ServerValidateEventArgs args)
    {
        args.IsValid = (groupsTree.SelectedNode != null);
        if (args.IsValid)
        {
            foreach (RadTreeNode childNode in groupsTree.SelectedNode.Nodes)
            {
                args.IsValid = !childNode.Text.Equals(txtTeamName.Text, StringComparison.OrdinalIgnoreCase);
                if (!args.IsValid)
                {
                    break;
                }
            }
        }
    }

    protected void cvSelectTeam_ServerValidate(object source, ServerValidateEventArgs args)
    {
        args.IsValid = (groupsTree.SelectedNode != null);
    }

    protected void groupsTree_NodeExpand(object sender, RadTreeNodeEventArgs e)
    {
        RadTreeNode node = e.Node;
        // Node expansion happens on callbacks, so the hierarchy here is read from the session
        // cache rather than refetched.
        foreach (HierarchyGroupNode groupNode in m_GroupNodes)
        {
            expandTree(node, m_GroupNodes);
        }
    }

    protected override void bindlabels()
    {
        TitleLabel.Text = GetTermFromResource("CREATE_NEW_TEAM");
        lblTeamName.InnerHtml = GetTermFromResource("REQUIRED_FIELD_LABEL_PREFIX") + "&nbsp;"
            + GetTermFromResource("ENTER_TEAM_NAME") + GetTermFromResource("FIELD_LABEL_SUFFIX");
        ltOrgTree.Text = GetTermFromResource("ORGANIZATIONAL_TREE");
        btnCancel.ToolTip = btnCancel.Text = GetTermFromResource("CANCEL");
        btnCreateTeam.ToolTip = btnCreateTeam.Text = GetTermFromResource("CREATE");
        cvSelectTeam.ErrorMessage = GetTermFromResource("SELECT_PARENT_COMPANY_ON_THE_TREE");
        cvTeamName.ErrorMessage = GetTermFromResource("TEAMNAME_ALREADY_EXISTS");
        rqfTeamName.ErrorMessage = GetTermFromResource("REQUIRED_FIELD");
        lblInstruction.InnerText = GetTermFromResource("CREATE_TEAM_INSTRUCTION");
    }

    private void fillDefaults()
    {
        // Without a preselected parent, only two levels are built and deeper ones load on expand;
        // with one, the limit is effectively unlimited so the parent node is built at whatever
        // depth it lies.
        fillTreeRootLevel(null, m_GroupNodes, string.IsNullOrEmpty(m_ParentID) ? 2 : 1000000);
    }

    /// <summary>
    /// Builds nodes depth-first while i_Level stays positive: with level 2, top groups and their
    /// children are created, and the grandchildren call gets level 0 and adds nothing. A null
    /// i_Root places nodes at the tree's top level.
    /// </summary>
    private void fillTreeRootLevel(RadTreeNode i_Root, HierarchyGroupNode[] i_GroupNodes, int i_Level)
    {
        if (i_GroupNodes.Length > 0 && i_Level > 0)
        {
            RadTreeNode newNode;
            foreach (HierarchyGroupNode groupNode in i_GroupNodes)
            {
                newNode = new RadTreeNode(groupNode.GroupName, groupNode.Guid);
                newNode.ImageUrl = k_NodeImageUrl;
                newNode.ExpandMode = TreeNodeExpandMode.ServerSideCallBack;
                // Only team groups show a checkbox.
                newNode.Checkable = groupNode.Type == GroupType.Team;
                newNode.ToolTip = string.Format("{0} : {1}", GetTermFromResource(groupNode.Type.ToString()), groupNode.GroupName);
                if (!string.IsNullOrEmpty(m_ParentID) && groupNode.Guid.Equals(m_ParentID, StringComparison.OrdinalIgnoreCase))
                {
                    newNode.Selected = true;
                    // Locks the whole tree so the preselected parent cannot be changed.
                    groupsTree.Enabled = false;
                }
                newNode.Attributes.Add(k_TreeNodeGuidAttribute, groupNode.Guid);
                // Children are attached before the node itself is added to its parent.
                fillTreeRootLevel(newNode, groupNode.Childs, i_Level - 1);
                newNode.Expanded = true;
                if (i_Root == null)
                {
                    groupsTree.Nodes.Add(newNode);
                }
                else
                {
                    i_Root.Nodes.Add(newNode);
                }
            }
        }
    }

    /// <summary>
    /// Searches the hierarchy depth-first for the group whose guid matches the expanded node's
    /// value, ignoring case, and appends that group's children beneath it.
    /// </summary>
    private void expandTree(RadTreeNode i_Node, HierarchyGroupNode[] i_Groups)
    {
        RadTreeNode newNode;
        foreach (HierarchyGroupNode teamGroupNode in i_Groups)
        {
            if (teamGroupNode.Guid.Equals(i_Node.Value, StringComparison.OrdinalIgnoreCase))
            {
                foreach (HierarchyGroupNode child in teamGroupNode.Childs)
                {
                    newNode = new RadTreeNode(child.GroupName, child.Guid);
                    // Skips a child when a node whose value equals the child's ID and whose text
                    // equals its name, ignoring case, is already present.
                    if (i_Node.Nodes.FindNode(delegate(RadTreeNode i_ChildNode) { return (i_ChildNode.Value.Equals(child.ID, StringComparison.OrdinalIgnoreCase) && i_ChildNode.Text.Equals(child.GroupName, StringComparison.OrdinalIgnoreCase)); }) == null)
                    {
                        // Agent and agent-pool children get no guid attribute.
                        if (child.Type != GroupType.Agent && child.Type != GroupType.AgentsPool)
                        {
                            newNode.Attributes.Add(k_TreeNodeGuidAttribute, child.Guid);
                        }
                        newNode.ImageUrl = k_NodeImageUrl;
                        newNode.ExpandMode = TreeNodeExpandMode.ServerSideCallBack;
                        i_Node.Nodes.Add(newNode);
                    }
                }
                // Stops scanning this level once the match is handled; otherwise the search
                // descends into each group's children.
                break;
            }
            expandTree(i_Node, teamGroupNode.Childs);
        }
    }
}
