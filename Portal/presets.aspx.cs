/*
 * Backs a page that lists presets in a grid and, for the selected preset, shows a tree of
 * executable queries grouped by language, package type and group, with that preset's queries
 * checked. The selected preset travels between requests in the hidden field hdnSelectedPresetID.
 * On postbacks, PresetGrid_PreRender reselects that grid row and fillTreewithePresetData reloads
 * the preset and checks the matching query nodes. The tree comes from QueriesList, which lazily
 * merges Cx package groups with corporate groups whose query names are not already present. Saving
 * turns the checked query nodes back into query ids, and the toolbar can download the selected
 * preset as XML.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Telerik.Web.UI;
using System.Data;
using CxControls;
using System.Web.Profile;
using PriroRia;
using System.Collections;
using System.Web.Services;


public partial class Presets : CxPortalPage, IRequiresSessionState
{
	#region Constants
	protected const string k_ExportPreset = "EXPORT_PRESET";
	protected const string k_ImportPreset = "IMPORT_PRESET";
	protected const string k_AddPreset = "ADD_PRESET";
	/// <summary>
	/// Attribute name stamped on every tree node; its value is one of the node-type markers L, P, G
	/// or Q. GetAllSelectedQueries keeps only Q nodes.
	/// </summary>
	protected const string k_NodeTypeAttribute = "nodetype";
	protected const string k_QueryNode = "Q";
	protected const string k_QueryNodeCWEAttribute = "cwe";
	protected const string k_QueryNodeIdAttribute = "qid";

	private const string k_CreateNewPresetImage = "Images/ico/add.png";
	private const string k_ExportPresetImage = "Images/Icons/export16x16.png";
	private const string k_ImportPresetImage = "Images/Icons/import16x16.png";
	private const string k_CxOwnerIconUrl = "images/Icons/cx16.png";
	private const string k_GroupIconUrl = "images/Icons/list16x16.png";
	private const string k_GroupNode = "G";
	private const string k_LanguageIconUrl = "images/Icons/language16x16.png";
	private const string k_LanguageNode = "L";
	private const string k_PackageNode = "P";
	private const string k_QueryHighIconUrl = "images/Icons/critical16x16.png";
	private const string k_QueryInfoIconUrl = "images/icons/information16x16.png";
	private const string k_QueryLowIconUrl = "images/icons/warning16x16.png";
	private const string k_QueryMediumIconUrl = "images/icons/serious16x16.png";
	private const string QUERIESNODESE = "QueriesNodes";
    #endregion

    #region Data Members
	/// <summary>
	/// A new helper is created for each page instance; every preset read, update and delete goes
	/// through it.
	/// </summary>
	private CxPresetsDataHelper m_Helper = new CxPresetsDataHelper();
	/// <summary>
	/// Stays null until QueriesList is first read, then holds the Cx groups followed by the
	/// filtered corporate groups.
	/// </summary>
	private List<CxWSQueryGroup> m_QueriesList;
	private RadToolBarButton m_rtbNewPreset;
    private RadToolBarButton m_rtbExportPreset;
    private RadToolBarButton m_rtbImportPreset;
    #endregion

    #region Properties
    protected new DefaultProfile Profile
    {
        get { return (DefaultProfile)Context.Profile; }
    }

    protected new global_asax ApplicationInstance 
    {
        get { return (global_asax)Context.ApplicationInstance; }
    }  

    private List<CxWSQueryGroup> QueriesList
	{
		get
		{
			if (m_QueriesList == null)
			{
				var cachedQueriesList = CxPortalCacheManager.Default.GetAllQueries();
				
				// The order is required: AddCxQueries assigns m_QueriesList, and
				// AddNewCorporateQueries reads it to find the names to exclude, so swapping them
				// would dereference null.
				AddCxQueries(cachedQueriesList);
				AddNewCorporateQueries(cachedQueriesList);
			}

			return m_QueriesList;
		}
    }
    #endregion

    #region Web Methods

    /// <summary>
    /// Returns an empty string when the session has no cxSessionId or no cached query has the id.
    /// Groups are scanned in cache order, so the first match wins; unlike the tree, corporate
    /// duplicates are not filtered here.
    /// </summary>
    [WebMethod]
    public static string GetQuerySource(long i_QueryID)
    {
        if (HttpContext.Current.Session["cxSessionId"] == null)
        {
            return string.Empty;
        }
        
        var queriesList = CxPortalCacheManager.Default.GetAllQueries();

		foreach (var queryGroup in queriesList)
		{
			if (queryGroup.Queries != null && queryGroup.Queries.Length > 0)
			{
				var query = queryGroup.Queries.FirstOrDefault(q => q.QueryId == i_QueryID);
				if (query != null)
				{
					return query.Source;
				}
			}
		}

		return string.Empty;
    }

    /// <summary>
    /// Returns false without a cxSessionId in the session. A name that equals the current name,
    /// ignoring case, is accepted without asking the helper; for example, renaming "Default" to
    /// "DEFAULT" passes at once.
    /// </summary>
    [WebMethod]
    public static bool IsPresetNameValid(string presetName, string cuurenName)
    {
        if (HttpContext.Current.Session["cxSessionId"] == null)
        {
            return false;
        }

        if (presetName.Equals(cuurenName, StringComparison.OrdinalIgnoreCase))
        {
            return true;
        }

        var helper = new CxPresetsDataHelper();
        CxWSBasicRepsonse response = helper.IsValidPresetName(presetName);
        if (!response.IsSuccesfull)
        {
            return false;
        }
        return true;
    } 
    #endregion

    /// <summary>
    /// Dereferences the three toolbar buttons, which are only assigned in customInitPage, so it
    /// relies on that method having run first.
    /// </summary>
    protected override void bindlabels()
	{
		lblPageTitle.InnerText									= GetTermFromResource("PRESETS");
        m_rtbNewPreset.Text	= m_rtbNewPreset.ToolTip			= GetTermFromResource("CREATE_NEW_PRESET");
        m_rtbExportPreset.Text = m_rtbExportPreset.ToolTip = GetTermFromResource(k_ExportPreset);
        m_rtbImportPreset.Text = m_rtbImportPreset.ToolTip = GetTermFromResource(k_ImportPreset);
        btnUpdate.Text											= GetTermFromResource("EDIT");
        btnCancel.Text											= GetTermFromResource("CANCEL");
        btnSync.Text											= GetTermFromResource("SYNCHRONIZE");
        btnSync.ToolTip											= GetTermFromResource("SYNCHRONIZE_TOOLTIP");
        rqfFName.ErrorMessage									= GetTermFromResource("REQUIRED_FIELD");
		casName.ErrorMessage									= GetTermFromResource("PRESET_NAME_NOT_VALID");
	}

	/// <summary>
	/// Does nothing if no preset is selected or a validator failed. It re-reads the stored details
	/// so that only the name and query ids change and every other field is sent back unchanged.
	/// </summary>
	protected void btnUpdate_Click(object sender, EventArgs e)
	{
		if (string.IsNullOrEmpty(hdnSelectedPresetID.Value))
		{
			return;
		}
		if (Page.IsValid)
		{
			var details = m_Helper.GetPresetDetails(Convert.ToInt64(hdnSelectedPresetID.Value));
			details.name = txtName.Text;
			details.queryIds = GetAllSelectedQueries();
			// On failure it shows the general error and returns before the rebind, so the grid
			// keeps its previous data.
			if (!m_Helper.UpdatePreset(details))
			{
				ShowInfoMessage(GetTermFromResource("GENERAL_ERROR"));
				return;
			}
			PresetGrid.Rebind();
		}
	}

	/// <summary>
	/// Inserts the new, export and import buttons at positions 0, 1 and 2, ahead of any existing
	/// toolbar items, and wires the grid, refresh button and toolbar events.
	/// </summary>
	protected override void customInitPage()
	{
        PresetGrid.Toolbar.OnClientButtonClicking = "onClientButtonClicking";
        m_rtbNewPreset = new RadToolBarButton
        {
            ImageUrl = k_CreateNewPresetImage,
            Value = k_AddPreset
        };
        m_rtbExportPreset = new RadToolBarButton
        {
            ImageUrl = k_ExportPresetImage,
            Value = k_ExportPreset
        };
        m_rtbImportPreset = new RadToolBarButton
        {
            ImageUrl = k_ImportPresetImage,
            Value = k_ImportPreset
        };
        
        PresetGrid.AddToobarItemAt(m_rtbNewPreset, 0);
        PresetGrid.AddToobarItemAt(m_rtbExportPreset, 1);
        PresetGrid.AddToobarItemAt(m_rtbImportPreset, 2);
        

        PresetGrid.NeedDataSource += new GridNeedDataSourceEventHandler(ActionGrid_NeedDataSource);
		btnRefreshTree.Click += new EventHandler(btnRefreshTree_Click);
		PresetGrid.PreRender += new EventHandler(PresetGrid_PreRender);
        PresetGrid.Toolbar.ButtonClick += Toolbar_ButtonClick;
	}

	/// <summary>
	/// Handles only Delete commands from data rows, and throws for users who may not manage
	/// presets. The grid is rebound whether or not the delete succeeds.
	/// </summary>
	protected void Grid_ItemCommand(object sender, GridCommandEventArgs e)
	{
		if (e.Item is GridDataItem && e.CommandName == "Delete")
		{
			if (!PortalUser.IsAllowedToManagePresets)
			{
				throw new Exception(GetTermFromResource("NOT_ALLOWED_TO_MANAGE_PRESET"));
			}
			var presetId = Int64.Parse((e.Item as GridDataItem).GetDataKeyValue("Id").ToString());
			if (!m_Helper.DeletePreset(presetId))
			{
				ShowInfoMessage(GetTermFromResource("GENERAL_ERROR"));
			}
			else
			{
				ScriptManager.RegisterClientScriptBlock(this, GetType(), "Alert", "initPage();", true);
                // Clearing the selection means PreRender selects no row and
                // fillTreewithePresetData hides the tree and disables the update button.
                hdnSelectedPresetID.Value = null;
			}
			PresetGrid.Rebind();
		}
	}

    /// <summary>
    /// Server validator for the name field. It compares against the stored name of the selected
    /// preset, so keeping that name passes, and it inherits the session check from
    /// IsPresetNameValid.
    /// </summary>
    protected void IsValidPresetName(object source, ServerValidateEventArgs args)
	{
        var details = m_Helper.GetPresetDetails(Convert.ToInt64(hdnSelectedPresetID.Value));
        args.IsValid = IsPresetNameValid(args.Value, details.name);
	}

	protected void Page_Load(object sender, EventArgs e)
	{
		txtName.Attributes["readonly"] = "readonly";
		if (!IsPostBack)
		{
			// Tree nodes are added only on the first request. Until a preset is selected, the tree
			// stays hidden and the update button stays disabled.
			fillLanguagesLevel();
			queriesTree.Visible = false;
			btnUpdate.Enabled = false;
		}

		// Runs on every request, so the new-preset button stays hidden on postbacks as well.
		if (!PortalUser.IsAllowedToManagePresets)
		{
			m_rtbNewPreset.Visible = false;
		}
    }

	#region Private Methods
	private void PresetGrid_PreRender(object sender, EventArgs e)
	{
		var isRowSelected = false;
		foreach (GridDataItem row in (sender as CxGrid).Items)
		{
            var imgDelete = row.FindControl("imgDelete") as HtmlImage;
            var imgDuplicate = row.FindControl("imgDuplicate") as HtmlImage;
            // Only rows whose DataItem is a DataRowView get the delete and duplicate wiring, read
            // from its Name, Id and IsUserAllowToDelete columns.
            if (imgDelete != null && row.DataItem != null && (row.DataItem is DataRowView))
            {
                var linkButton = row.FindControl("lbDelete") as LinkButton;
                linkButton.OnClientClick = getDeleteMessage((row.DataItem as DataRowView).Row["Name"].ToString());
                imgDelete.Attributes["title"] = GetTermFromResource("DELETE_PRESET_TOOLTIP");
                if (!(bool)(row.DataItem as DataRowView).Row["IsUserAllowToDelete"])
                {
                    imgDelete.Visible = false;
				}
				imgDuplicate.Attributes["onclick"] = getDuplicateMessage((row.DataItem as DataRowView).Row["Id"].ToString());
				imgDuplicate.Attributes["title"] = GetTermFromResource("DUPLICATE_PRESET_TOOLTIP");
				if (!PortalUser.IsAllowedToManagePresets)
				{
					imgDuplicate.Visible = false;
				}
			}
			// isRowSelected limits selection to the first row whose Id matches the hidden field.
			if (!string.IsNullOrEmpty(hdnSelectedPresetID.Value) && !isRowSelected && (long)row.GetDataKeyValue("Id") == Convert.ToInt64(hdnSelectedPresetID.Value))
			{
				row.Selected = true;
				isRowSelected = true;
			}
		}
		// The tree is refreshed from the selected preset only on postbacks; the first request
		// leaves it hidden.
		if (IsPostBack)
		{
			fillTreewithePresetData();
		}
	}

	/// <summary>
	/// For id "12" this yields "openDuplicateWindow(event,12);".
	/// </summary>
	private string getDuplicateMessage(string id)
	{
		return string.Format("{0}(event,{1});",
						 "openDuplicateWindow", id);
	}

	private string getDeleteMessage(string presetName)
	{
		// The format's {1} inserts \' around the name, so for a preset named Main it yields return
		// ConfirmWindow('<message> \'Main\'?',event?event:null); and the name is
		// JavaScript-encoded first so it cannot end the literal.
		return String.Format("return ConfirmWindow('{0} {1}{2}{1}?',event?event:null);",
							GetTermFromResource("DELETE_PRESET_CONFIRMATION_MESSAGE"), "\\'", HttpUtility.JavaScriptStringEncode(presetName));
	}

	private void btnRefreshTree_Click(object sender, EventArgs e)
	{
	}

	/// <summary>
	/// Builds four levels: language, package type, group, query. Groups with null Queries are
	/// dropped, and languages and package types are sorted by name. Groups are sorted by Name and
	/// skipped when they have no executable query. Queries are ordered by descending severity, then
	/// by name.
	/// </summary>
	private void fillLanguagesLevel()
	{
		var groupedByLanguage = QueriesList.Where(language => language.Queries != null)
										   .GroupBy(language => language.LanguageName);
		foreach (var language in groupedByLanguage.OrderBy(q => q.Key))
		{

			var languageNode = new RadTreeNode(language.First().LanguageName, language.First().LanguageName);
			languageNode.ExpandMode = TreeNodeExpandMode.ClientSide;
			languageNode.Attributes[k_NodeTypeAttribute] = k_LanguageNode;
			queriesTree.Nodes.Add(languageNode);
			var groupedByPackageType = language.GroupBy(package => package.PackageTypeName);
			foreach (var packageType in groupedByPackageType.OrderBy(q => q.Key))
			{
				var packageNode = new RadTreeNode(packageType.First().PackageTypeName, packageType.First().PackageTypeName); 
				packageNode.ImageUrl = k_LanguageIconUrl;
				packageNode.ExpandMode = TreeNodeExpandMode.ClientSide;
				packageNode.Attributes[k_NodeTypeAttribute] = k_PackageNode; 
				// The Cx package node swaps the language icon for the Cx icon; other package types
				// keep the language icon.
				if (packageType.First().PackageType == CxWSPackageTypeEnum.CxQueriesValue)
				{
					packageNode.ImageUrl = k_CxOwnerIconUrl;
				}
				languageNode.Nodes.Add(packageNode);
				foreach (var group in packageType.OrderBy(q => q.Name))
				{
					var queries = group.Queries.Where(q => q.IsExecutable).ToList();
					if (queries.Count == 0)
					{
						continue;
					}
					RadTreeNode groupNode = new RadTreeNode(group.Name, group.Name);
					groupNode.ImageUrl = k_GroupIconUrl;
					groupNode.ExpandMode = TreeNodeExpandMode.ClientSide;
					groupNode.Attributes[k_NodeTypeAttribute] = k_GroupNode;

					packageNode.Nodes.Add(groupNode);

					foreach (var query in group.Queries.OrderByDescending(q => q.Severity).ThenBy(q=> q.Name))
					{
						if (query.IsExecutable)
						{
							// The node value is the query id as text; fillTreewithePresetData
							// finds nodes by this value and GetAllSelectedQueries parses it back.
							RadTreeNode queryNode = new RadTreeNode(query.Name, query.QueryId.ToString());

							// Severities 3 through 0 map to the high, medium, low and info icons;
							// any other value leaves the node without an image.
							switch (query.Severity)
							{
								case 3:
									queryNode.ImageUrl = k_QueryHighIconUrl;
									break;

								case 2:
									queryNode.ImageUrl = k_QueryMediumIconUrl;
									break;

								case 1:
									queryNode.ImageUrl = k_QueryLowIconUrl;
									break;
                                case 0:
									queryNode.ImageUrl = k_QueryInfoIconUrl;
									break;
							}
							
							queryNode.ExpandMode = TreeNodeExpandMode.ClientSide;
							queryNode.Attributes[k_NodeTypeAttribute] = k_QueryNode;
							// Stores the CWE number and query id as node attributes alongside the
							// node type.
							queryNode.Attributes[k_QueryNodeCWEAttribute] = query.Cwe.ToString();
							queryNode.Attributes[k_QueryNodeIdAttribute] = query.QueryId.ToString();
							groupNode.Nodes.Add(queryNode);
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// Makes the pane and wrapper visible, then hides the tree again if no preset is selected.
	/// Otherwise it loads the preset details and checks its query nodes.
	/// </summary>
	private void fillTreewithePresetData()
	{
		if (!treePane.Visible)
		{
			treePane.Visible = true;
		}
		querieWrapper.Style["display"] = "block";
		if (!queriesTree.Visible) 
		{
			queriesTree.Visible = true;
		}
		if (string.IsNullOrEmpty(hdnSelectedPresetID.Value))
		{
			queriesTree.Visible = false;
			btnUpdate.Enabled = false;
		}
		else
		{
            // A non-empty hdnIsNew marks a just-created preset. The button switches to Save and
            // Cancel and Sync are shown, and the flag is cleared so this happens only once.
            if (!string.IsNullOrEmpty(hdnIsNew.Value))
            {
                hdnIsNew.Value = null;
                btnUpdate.Text = GetTermFromResource("SAVE");
                btnCancel.Style["display"] = string.Empty;
                btnSync.Style["display"] = string.Empty;
            }
			var details = m_Helper.GetPresetDetails(Convert.ToInt64(hdnSelectedPresetID.Value));
			if (!details.isUserAllowToUpdate)
			{
				btnUpdate.Enabled = false;
			}
			txtName.Text = details.name;
			// Unchecking first stops checks from a previously shown preset from carrying over.
			queriesTree.UncheckAllNodes();
			if (details != null && details.queryIds != null)
			{
				foreach (long queryId in details.queryIds)
				{
					// Ids with no node in the tree, such as non-executable queries or corporate
					// duplicates that were filtered out, are skipped.
					var query = queriesTree.FindNodeByValue(queryId.ToString(), true);
					if (query != null)
					{
						query.Checked = true;
					}
				}
			}
			queriesTree.CollapseAllNodes();
		}
	}

	private void ActionGrid_NeedDataSource(object sender, GridNeedDataSourceEventArgs e)
	{
		(sender as CxGrid).DataSource = m_Helper.GetAllPresets();
	}

	/// <summary>
	/// Checked language, package or group nodes have names as values, so they are filtered out by
	/// node type before the values are parsed as longs.
	/// </summary>
	private long[] GetAllSelectedQueries()
	{
		var allCheckedNodes = queriesTree.CheckedNodes;
		var queries = allCheckedNodes.Where(query => query.Attributes[k_NodeTypeAttribute] == k_QueryNode).
															 Select(query => Convert.ToInt64(query.Value));
		return queries.ToArray();
	}
	#endregion

    private void Toolbar_ButtonClick(object sender, RadToolBarEventArgs e)
    {
        // Only the export button is handled on the server.
        if (e.Item.Value.Equals(k_ExportPreset))
        {
            exportPreset();
        }
    }

    /// <summary>
    /// Uses "Preset" as the file name when the preset has no name; a preset named Default downloads
    /// as attachment;filename=Default.xml;. Response.End stops the page, so nothing renders after
    /// the XML.
    /// </summary>
    private void exportPreset()
    {
        CxWSResponsePreset presetResponse = m_DataGate.ExportPreset(ApplicationSessionID, Int64.Parse(hdnSelectedPresetID.Value));
        var details = m_Helper.GetPresetDetails(Convert.ToInt64(hdnSelectedPresetID.Value));
        if (presetResponse.IsSuccesfull && details != null)
        {
            string fileName = "Preset";
            if (!string.IsNullOrEmpty(details.name))
            {
                fileName = details.name;
            }
            Response.ContentType = "text/xml";
            Response.AppendHeader("Content-Disposition", CxPortalHttpSanitizer.Instance.SanitizeResponseSplitting(string.Format("attachment;filename={0}.{1};", fileName, "xml")));
            Response.Charset = string.Empty;
            Response.BinaryWrite(presetResponse.Preset);
            Response.End();
        }
        else
        {
            ShowClientError(presetResponse.ErrorMessage, presetResponse.ErrorMessage);
        }
    }

	private void AddCxQueries(IEnumerable<CxWSQueryGroup> allQueriesGroups)
	{
		// Replaces m_QueriesList with only the groups whose package type is Cx queries.
		m_QueriesList = FilterQueriesGroupsAccordingToType(allQueriesGroups, CxWSPackageTypeEnum.CxQueriesValue).ToList();
	}

	/// <summary>
	/// Add corporate queries to the queries list with a condition
	/// If corporate queries have exactly the same name of CxQueries, we would like to remove them
	/// </summary>
	/// <param name="allQueriesGroups"></param>
	private void AddNewCorporateQueries(IEnumerable<CxWSQueryGroup> allQueriesGroups)
	{
		// This query is lazy and is re-evaluated on each Contains call, and the comparison is
		// case-sensitive. Because corporate groups are appended inside the loop, each later group
		// is also checked against earlier corporate groups. For example, if corporate groups A and
		// B both hold X, A keeps X and B loses it.
		var ExistingQueriesNames = m_QueriesList.Where(qg => qg.Queries != null).SelectMany(qg => qg.Queries).Select(q => q.Name);
		var corporateQueriesGroups = FilterQueriesGroupsAccordingToType(allQueriesGroups, CxWSPackageTypeEnum.Corporate);

		foreach (var queryGroup in corporateQueriesGroups)
		{
			// Reassigns Queries on the group object itself and keeps groups whose Queries is null.
			queryGroup.Queries = queryGroup.Queries == null ? null : queryGroup.Queries.Where(q => !ExistingQueriesNames.Contains(q.Name)).ToArray();
			m_QueriesList.Add(queryGroup);
		}
	}
	
	/// <summary>
	/// The filter is lazy; it runs when the result is enumerated.
	/// </summary>
	private IEnumerable<CxWSQueryGroup> FilterQueriesGroupsAccordingToType(IEnumerable<CxWSQueryGroup> groups, CxWSPackageTypeEnum type)
	{
		return groups.Where(qg => qg.PackageType == type);
	}
}
