/*
 * Shows an organization hierarchy, fetched from a web service, as a tree beside a grid of the
 * users in the selected group, for users allowed to manage users. Page_Load checks that permission
 * and builds the whole tree on the first request only. Expand and refresh events then add any
 * missing child nodes from a fresh fetch. A node click rebinds the grid, whose data source is read
 * from the selected node's value. Before rendering, the grid's rows get tooltips and detail links,
 * and the add-user button's label and value are set from the selected node's group type. Deletes
 * of groups and users go straight to the data gate.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Xml.Linq;
using Telerik.Web.UI;
using System.Linq;
using System.Collections.Generic;
using PriroRia;
using CxControls;
using System.Web.Profile;

/// <summary>
/// Page code bahind for organizational managment .
/// </summary>
public partial class OrganizationManagement : CxPortalPage
{
	#region Constants
	private const String k_NodesSessionKey = "_OrganizationManagementTree";
	private const String k_NodeImageUrl = "~/Images/Icons/team.png";
	/// <summary>
	/// Name of the node attribute that holds the group's GroupType as a string. deleteGroup,
	/// refreshTree and UsersGrid_PreRender read it back, and the first and last parse it with
	/// Enum.Parse.
	/// </summary>
	protected const String k_TreeNodeTypeAttribute = "nodeType";
	protected const String k_DeleteValue = "DELETE";
	protected const String k_CreateSPValue = "SP";
	protected const String k_CreateCompanyValue = "COMPANY";
	protected const String k_CreateTeamValue = "TEAM";
	protected const String k_CreateSPManageValue = "SPMNGR";
	protected const String k_CreateCompanyManagerValue = "COMPANYMNGR";
	protected const String k_CreateServerManagerValue = "SERVERMNGR";
	protected const String k_CreateUserValue = "USER";
	#endregion

	#region Properties

	/// <summary>
	/// Hides the base Profile with a typed view. The 'as' cast yields null if the context profile
	/// is not a DefaultProfile.
	/// </summary>
	protected new DefaultProfile Profile
	{
		get { return Context.Profile as DefaultProfile; }
	}

	/// <summary>
	/// Unlike Profile, this uses a direct cast, so a different application type throws
	/// InvalidCastException.
	/// </summary>
	protected new global_asax ApplicationInstance
	{
		get { return (global_asax)Context.ApplicationInstance; }
	}

	/// <summary>
	/// get the primaitive nodes of the organization. 
	/// </summary>
	HierarchyGroupNode[] m_GroupNodes
	{
		// Calls the web service on every read and returns no nodes on failure, so callers that loop
		// over the result add nothing.
		get
		{
			CxWSResponseHierarchyGroupNodes result =
			m_DataGate.GetHierarchyGroupTree(base.ApplicationSessionID);

			if (result.IsSuccesfull)
			{
				return result.HierarchyGroupNodes;
			}

			return new HierarchyGroupNode[0];
		}
	}

    /// <summary>
    /// Client ID of the grid's toolbar. It is protected so the .aspx markup, which derives from
    /// this class, can reach it.
    /// </summary>
    protected String gridToolbarClientID
    {
        get { return UsersGrid.Toolbar.ClientID; }
    }
	#endregion

	#region Page Init + Bind

	protected void Page_Load(object sender, EventArgs e)
	{
		// if user has no permission to add users - throw execption.
		if (!base.PortalUser.IsAllowed2ManageUsers)
		{
			// Throwing ends the request before any tree or grid data is fetched.
			throw new Exception(GetTermFromResource("ACCESS_DENIED"));
		}

		// fill the tree only on the first request.
		if (!IsPostBack)
		{

			// fill the tree root.
			this.fillTree(this.m_GroupNodes, null);
		}
	}

	/// <summary>
	/// Wires all grid and tree handlers. The tree NodeClick rebind makes NeedDataSource run again,
	/// so the grid follows the new selection.
	/// </summary>
	protected override void customInitPage()
	{
		// rebind user grid after change at the tree
		UsersGrid.NeedDataSource += new GridNeedDataSourceEventHandler(sPUsers_NeedDataSource);
		rdtrOrganization.NodeClick += delegate { UsersGrid.Rebind(); };
		UsersGrid.ItemCommand += new GridCommandEventHandler(UsersGrid_ItemCommand);
		UsersGrid.PreRender += new EventHandler(UsersGrid_PreRender);
		UsersGrid.Toolbar.OnClientButtonClicking = "onClientButtonClicking";

		// The button is built in code rather than markup and is placed first on the grid's
		// toolbar.
		UsersGrid.AddToobarItemAt(m_rtbAddUser, 0);

       
		toolBar.ButtonClick += new RadToolBarEventHandler(toolBar_ButtonClick);
		
	}


	/// <summary>
	/// The toolbar items are addressed by index, so these labels depend on the markup order: item 0
	/// creates an SP and item 1 deletes. The company and team constants double as resource keys for
	/// the column headers.
	/// </summary>
	protected override void bindlabels()
	{
		lblPageTitle.InnerText = GetTermFromResource("TREE_VIEW");
		lblOrganizationTree.InnerText = GetTermFromResource("ORGANIZATIONAL_TREE");
		lblUsers.InnerText = GetTermFromResource("USERS");

		// create SP 
		toolBar.Items[0].ToolTip = toolBar.Items[0].Text = GetTermFromResource("CREATE_NEW_SP");

		
		// add user
		m_rtbAddUser.ToolTip = m_rtbAddUser.Text = GetTermFromResource("CREATE_NEW_USER");
		m_rtbAddUser.ImageUrl = "Images/ico/add.png";
		
		//delete team.
		toolBar.Items[1].ToolTip = toolBar.Items[1].Text = GetTermFromResource(k_DeleteValue);


		UsersGrid.Columns.FindByUniqueName("Email").HeaderText = GetTermFromResource("EMAIL");
		UsersGrid.Columns.FindByUniqueName("FullName").HeaderText = GetTermFromResource("FULL_NAME");
		UsersGrid.Columns.FindByUniqueName("CompanyName").HeaderText = GetTermFromResource(k_CreateCompanyValue); 
		UsersGrid.Columns.FindByUniqueName("Group").HeaderText = GetTermFromResource(k_CreateTeamValue);
		UsersGrid.Columns.FindByUniqueName("Role").HeaderText = GetTermFromResource("ROLE");
	}
	#endregion

	protected void btnTreeRefresh_Click(object sender, EventArgs e)
	{
		// With no node selected there is nothing to expand.
		if (this.rdtrOrganization.SelectedNode == null)
		{
			return;
		}
		// Adds the selected node's children from a fresh service fetch; expandTree skips children
		// already present.
		this.rdtrOrganization.SelectedNode.Expanded = true;
		this.expandTree(this.rdtrOrganization.SelectedNode, this.m_GroupNodes);
	}

	#region Event methods

	/// <summary>
	/// Each loop pass calls expandTree with the same arguments and a new fetch. Repeat passes add
	/// nothing new, because expandTree checks for existing children before adding.
	/// </summary>
	protected void groupsTree_NodeExpand(object sender, RadTreeNodeEventArgs e)
	{
		RadTreeNode expandedNode = e.Node;

		foreach (HierarchyGroupNode node in this.m_GroupNodes)
		{
			expandTree(expandedNode, this.m_GroupNodes);
		}
	}

	/// <summary>
	/// Toolbar related events.
	/// </summary>
	/// <param name="sender">calling object</param>
	/// <param name="e">event argument</param>
	void toolBar_ButtonClick(object sender, RadToolBarEventArgs e)
	{
		if (e.Item.Value.Equals(k_DeleteValue, StringComparison.OrdinalIgnoreCase))
		{
			this.deleteGroup();
		}
	}

	/// <summary>
	/// deletes the selected group
	/// </summary>
	void deleteGroup()
	{
		if (this.rdtrOrganization.SelectedNode != null)
		{
			String selectedGroupGuid = this.rdtrOrganization.SelectedNode.Value;
			// The type comes from the attribute set when the node was created; fillTree and
			// expandTree store GroupType.ToString(), so the parse round-trips.
			GroupType groupType =
			(GroupType)Enum.Parse(typeof(GroupType),
			this.rdtrOrganization.SelectedNode.Attributes[k_TreeNodeTypeAttribute]);

			CxWSBasicRepsonse result = null;

			// call delete method 
			if (groupType == GroupType.Team)
			{
				result = this.m_DataGate.DeleteTeam(base.ApplicationSessionID, selectedGroupGuid);
			}
			else if (groupType == GroupType.Company)
			{
				result = this.m_DataGate.DeleteCompany(base.ApplicationSessionID, selectedGroupGuid);
			}
			else if (groupType == GroupType.SP)
			{
				result = this.m_DataGate.DeleteSP(base.ApplicationSessionID, selectedGroupGuid);
			}

			// The server has no delete call: nothing is deleted and the tree stays.
			if (result == null)
			{
				return;
			}

			// fill tree again after delete TEAM
			if (result.IsSuccesfull)
			{
				this.refreshTree();
				return;
			}
			else
			{
				// On failure the node stays in the tree and only the service's error message is
				// logged.
				CxLogger.LogError(string.Format("DELETE GROUP FAILED {0}", result.ErrorMessage));
			}
		}

	}

	/// <summary>
	/// recreates the tree after delete 
	/// </summary>
	void refreshTree()
	{
		// The value must be captured before the parent is selected, since SelectedNode changes to
		// the parent on the next line.
		String deletenodevalue = this.rdtrOrganization.SelectedNode.Value;
		this.rdtrOrganization.SelectedNode.ParentNode.Selected = true;
		// Tells the client script the parent's type and guid, so its toolbar matches the new
		// selection.
		ScriptManager.RegisterStartupScript(this, GetType(), "setToolBar"
			, string.Format("setToolBar('{0}');selectedGuid='{1}';"
				, this.rdtrOrganization.SelectedNode.Attributes[k_TreeNodeTypeAttribute], this.rdtrOrganization.SelectedNode.Value), true);
		// Finds the deleted node anywhere in the tree by exact value match and removes it.
		this.rdtrOrganization
		.GetAllNodes()
		.FirstOrDefault(k => k.Value.Equals(deletenodevalue))
		.Remove();
	}

	void UsersGrid_PreRender(object sender, EventArgs e)
	{
		foreach (GridDataItem item in (sender as CxGrid).Items)
		{
			HtmlImage deleteUserImg = item.FindControl("imgDelete") as HtmlImage;
			if (deleteUserImg != null)
			{
				deleteUserImg.Attributes["title"] = this.GetTermFromResource("DELETE_USER_TOOLTIP");

			}

			HtmlAnchor userAnchor = item.FindControl("_lnkUser") as HtmlAnchor;
			if (userAnchor != null)
			{
				(item.FindControl("_imgUser") as HtmlImage).Attributes["title"] = this.GetTermFromResource("GOTO_USER_DETAILS_TOOLTIP");

				// Appends the user ID from the grid's data keys to the link target set in markup; a row
				// the grid kept from view state already has it.
				string userId = (item.GetDataKeyValue("ID")).ToString();
				// Example: markup HRef "…?id=" with ID 42 becomes "…?id=42"; on a later render it
				// already ends with "=42" and is left as is.
				if (!userAnchor.HRef.EndsWith("=" + userId))
					userAnchor.HRef += userId;
			}
		}

		// when no group selected, disable the add user button
		this.m_rtbAddUser.Enabled = this.rdtrOrganization.SelectedNode != null;
		// Sets the button's label and command value from the node type; a type that matches no
		// case keeps the text from bindlabels.
		if (this.rdtrOrganization.SelectedNode != null)
		{
			GroupType nodeType =
			(GroupType)Enum.Parse(typeof(GroupType),
			this.rdtrOrganization.SelectedNode.Attributes[k_TreeNodeTypeAttribute]);

			switch (nodeType)
			{
				case GroupType.Company:
					m_rtbAddUser.Text = m_rtbAddUser.ToolTip = GetTermFromResource("ADD_COMPANY_MANAGER");
					m_rtbAddUser.Value = k_CreateCompanyManagerValue;
					break;

				case GroupType.SP:
					m_rtbAddUser.Text = m_rtbAddUser.ToolTip = GetTermFromResource("ADD_SP_MANAGER");
					m_rtbAddUser.Value = k_CreateSPManageValue;
					break;

				case GroupType.Server:
					m_rtbAddUser.Text = m_rtbAddUser.ToolTip = GetTermFromResource("ADD_SERVER_MANAGER");
					m_rtbAddUser.Value = k_CreateServerManagerValue;
					break;
			
				case GroupType.Team:
					m_rtbAddUser.Text = m_rtbAddUser.ToolTip = GetTermFromResource("ADD_USER");
					m_rtbAddUser.Value = k_CreateUserValue;

					break;
			}
		}
	}

	void UsersGrid_ItemCommand(object sender, GridCommandEventArgs e)
	{
		if (e.CommandName == "Delete")
		{
			// The ID data key is parsed as an int, so a non-numeric key throws FormatException.
			// The grid is not rebound here.
			int userId = int.Parse((e.Item as GridDataItem).GetDataKeyValue("ID").ToString());

			CxWSBasicRepsonse result = this.m_DataGate.DeleteUser(base.ApplicationSessionID, userId);

			if (!result.IsSuccesfull)
			{
				CxLogger.LogError(string.Format("DeleteUser failed :{0}", result.ErrorMessage));
			}
		}
	}


	/// <summary>
	/// With no node selected, an empty group id is passed to the users helper.
	/// </summary>
	void sPUsers_NeedDataSource(object sender, GridNeedDataSourceEventArgs e)
	{
		CxUsersScreenDataHelper usersHelper = new CxUsersScreenDataHelper();

		(sender as CxGrid).DataSource = usersHelper.GetUsersInGroup(this.rdtrOrganization.SelectedNode == null ? String.Empty : this.rdtrOrganization.SelectedNode.Value);
	}
	#endregion

	#region Tree implementation
	/// <summary>
	/// Recursive method which fill in the tree.
	/// </summary>
	void fillTree(HierarchyGroupNode[] i_Groups, RadTreeNode i_Node)
	{
		// Runs only on the first request; on postbacks the tree persists through the control's own
		// state and grows through expandTree.
		if (IsPostBack == false && i_Groups != null && i_Groups.Length > 0)
		{
			RadTreeNode radTreeNode;
			foreach (HierarchyGroupNode sPGroup in i_Groups)
			{
				radTreeNode = new RadTreeNode(sPGroup.GroupName, sPGroup.Guid);
				radTreeNode.ImageUrl = k_NodeImageUrl;
				// Children are loaded by server callbacks on expand, even though the whole
				// hierarchy is already added here.
				radTreeNode.ExpandMode = TreeNodeExpandMode.ServerSideCallBack;
				radTreeNode.Attributes.Add(k_TreeNodeTypeAttribute, sPGroup.Type.ToString());
				radTreeNode.ToolTip = this.getTreeNodeTooltip(sPGroup.Type);

				if (sPGroup.Childs != null && sPGroup.Childs.Length > 0)
				{
					// Children are built into the new node before it joins its parent or the tree
					// root.
					this.fillTree(sPGroup.Childs, radTreeNode);
				}
				radTreeNode.Expanded = true;

				if (i_Node != null)
				{
					i_Node.Nodes.Add(radTreeNode);
				}
				else
				{
					this.rdtrOrganization.Nodes.Add(radTreeNode);
				}
			}
		}
	}

	/// <summary>
	/// Recursive method which expend the organizational tree.
	/// </summary>
	void expandTree(RadTreeNode i_Node, HierarchyGroupNode[] i_Groups)
	{
		// Searches the hierarchy depth-first for the group whose Guid matches the node's value,
		// ignoring case, then adds its direct children. Example: node "A", groups [X{A{B}}]. X
		// does not match, so it recurses into X's children, finds A and adds B if absent. Groups
		// with null children are skipped, including their subtrees.
		RadTreeNode newRadTreeNode;
		foreach (HierarchyGroupNode sPGroup in i_Groups)
		{
			if (sPGroup.Childs == null)
			{
				continue;
			}

			if (sPGroup.Guid.Equals(i_Node.Value, StringComparison.OrdinalIgnoreCase))
			{
				foreach (HierarchyGroupNode child in sPGroup.Childs)
				{
					newRadTreeNode = new RadTreeNode(child.GroupName, child.Guid);

					// dosent exsists under selected node.
					if (i_Node.Nodes.FindNode(i_ChildNode => i_ChildNode.Value.Equals(child.Guid, StringComparison.OrdinalIgnoreCase) && i_ChildNode.Text.Equals(child.GroupName, StringComparison.OrdinalIgnoreCase)) == null)
					{
						newRadTreeNode.ImageUrl = k_NodeImageUrl;
						newRadTreeNode.Attributes.Add(k_TreeNodeTypeAttribute, child.Type.ToString());
						newRadTreeNode.ExpandMode = TreeNodeExpandMode.ServerSideCallBack;
						newRadTreeNode.ToolTip = this.getTreeNodeTooltip(child.Type);
						i_Node.Nodes.Add(newRadTreeNode);
					}
				}
			}
			else
			{
				expandTree(i_Node, sPGroup.Childs);
			}
		}
	}

	/// <summary>
	/// Example: Team gives the "SELECT" term, a space, then the TEAM term. Any other type gives
	/// just the "SELECT" term.
	/// </summary>
	string getTreeNodeTooltip(GroupType i_Type)
	{
		if (i_Type == GroupType.Company)
		{
			return GetTermFromResource("SELECT") + " " + GetTermFromResource(k_CreateCompanyValue); 
		}
		else if (i_Type == GroupType.Server)
		{
			return GetTermFromResource("SELECT") + " " + GetTermFromResource("SERVER");
		}
		else if (i_Type == GroupType.Team)
		{
			return GetTermFromResource("SELECT") + " " + GetTermFromResource(k_CreateTeamValue);
		}
		else if (i_Type == GroupType.SP)
		{
			return GetTermFromResource("SELECT") + " " + GetTermFromResource("SERVICE_PROVIDER");
		}
		else
		{
			return GetTermFromResource("SELECT");
		}
	}

	/// <summary>
	/// The add-user button. Its text, tooltip, image and value are set in bindlabels and then
	/// overwritten per node type in UsersGrid_PreRender.
	/// </summary>
	RadToolBarButton m_rtbAddUser = new RadToolBarButton();
   
	#endregion
}
