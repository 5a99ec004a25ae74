/*
 * Serves a popup form that creates a service provider, company or team, chosen by the "type" query
 * value, under the parent given by the "parent" query value. Both values are parsed on every read
 * by properties that return null when the value is missing or can't be parsed. Page load checks
 * both values and the user's permission for that type. On failure, showError hides the form panel
 * and shows the error panel instead. bindlabels sets the texts for the chosen type.
 * btnCreate_Click, wired in customInitPage, checks permission again, calls the data gate and, on
 * success, registers a script that closes the window.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using PriroRia;

/// <summary>
/// "Create new group" modal popup window
/// </summary>
public partial class popCreateNewGroup : CxPortalPage
{
	#region Consts

	private const string k_QueryStringTypeParamName = "type";
	private const string k_QueryStringParentIDParamName = "parent";

	#endregion

	#region Properties

	/// <summary>
	/// Gets the global.asax instance
	/// </summary>
	protected global_asax ApplicationInstance
	{
		get
		{
			return (global_asax)this.Context.ApplicationInstance;
		}
	}

	/// <summary>
	/// Gets user profile
	/// </summary>
	protected System.Web.Profile.DefaultProfile Profile
	{
		get
		{
			return (System.Web.Profile.DefaultProfile)(this.Context.Profile);
		}
	}

	/// <summary>
	/// Gets the group type
	/// </summary>
	private GroupType? m_GroupType
	{
		// The query value is parsed again on every read, so each failed read logs another error.
		// Enum.Parse is case-sensitive here and also accepts a numeric string, which gives a value
		// that none of the switch cases below match.
		get
		{
			string strGroupType = Request.QueryString[k_QueryStringTypeParamName];

			if (!string.IsNullOrEmpty(strGroupType))
			{
				try
				{
					return (GroupType)Enum.Parse(typeof(GroupType), Request.QueryString[k_QueryStringTypeParamName]);
				}
				catch (Exception ex)
				{
					CxLogger.LogError(ex);
				}
			}

			return null;
		}
	}

	/// <summary>
	/// Gets the parent group id
	/// </summary>
	private Guid? m_ParentID
	{
		// The value is parsed again on every read. Any text the Guid constructor rejects is logged
		// and gives null; for example, "abc" gives null, while 32 hex digits give a Guid.
		get
		{
			string strParentID = Request.QueryString[k_QueryStringParentIDParamName];

			if (!string.IsNullOrEmpty(strParentID))
			{
				try
				{
					return new Guid(Request.QueryString[k_QueryStringParentIDParamName]);
				}
				catch (Exception ex)
				{
					CxLogger.LogError(ex);
				}
			}

			return null;
		}
	}

	#endregion

	#region Page_Load

	/// <summary>
	/// Called on page load
	/// </summary>
	protected void Page_Load(object sender, EventArgs e)
	{
		if (m_GroupType != null && m_ParentID != null)
		{
			// checkPermissions only swaps the panels to show an error; it does not stop the page,
			// so the form still renders hidden and btnCreate_Click repeats the permission check.
			checkPermissions();
		}
		else
		{
			this.showError(this.GetTermFromResource("INVALID_DATA"));
		}
	}

	#endregion

	#region Methods

	/// <summary>
	/// Bind the term of the labels
	/// </summary>
	protected override void bindlabels()
	{
		this.btnCreate.Text = GetTermFromResource("OK");
		this.btnCancel.Text = GetTermFromResource("CANCEL");
		this.btnOk.Text = GetTermFromResource("Ok");
		rqfName.ErrorMessage = GetTermFromResource("REQUIRED_FIELD");

		// For a type that matches no case, no labels are set. chkAllowActions is made visible only
		// for a company, the one type whose create call takes its value.
		if (m_GroupType != null)
		{
			switch (m_GroupType.Value)
			{

				case GroupType.SP:
					this.lblTitle.InnerText = this.GetTermFromResource("CREATE_NEW_SP");
					this.lblName.InnerText = this.GetTermFromResource("REQUIRED_FIELD_LABEL_PREFIX") + " " +
											this.GetTermFromResource("SP_NAME");
					revName.ErrorMessage = GetTermFromResource("INVALID_SP_NAME");
					break;

				case GroupType.Company:
					this.lblTitle.InnerText = this.GetTermFromResource("CREATE_NEW_COMPANY");
					this.lblName.InnerText = this.GetTermFromResource("REQUIRED_FIELD_LABEL_PREFIX") + " " +
											 this.GetTermFromResource("COMPANY_NAME");
					revName.ErrorMessage = GetTermFromResource("INVALID_COMPANY_NAME");
					this.chkAllowActions.Visible = true;
					this.chkAllowActions.Text = " " + this.GetTermFromResource("ALLOW_PRE_POST_SCAN_ACTIONS");
					break;

				case GroupType.Team:
					this.lblTitle.InnerText = this.GetTermFromResource("CREATE_NEW_TEAM");
					this.lblName.InnerText = this.GetTermFromResource("REQUIRED_FIELD_LABEL_PREFIX") + " " +
											 this.GetTermFromResource("TEAM_NAME");
					revName.ErrorMessage = this.GetTermFromResource("INVALID_TEAM_NAME");
					break;
			}
		}
	}

	/// <summary>
	/// Custome control init
	/// </summary>
	protected override void customInitPage()
	{
		this.btnCreate.Click += new EventHandler(btnCreate_Click);
		// The error panel starts hidden; showError later shows it and hides pnlMain.
		pnlError.Style["display"] = "none";
	}

	/// <summary>
	/// Checks the permissions for viewing the page
	/// </summary>
	private void checkPermissions()
	{

		if (m_GroupType != null && m_ParentID != null)
		{
			switch (m_GroupType.Value)
			{

				case GroupType.SP:

					if (!PortalUser.IsAllowed2ManageSPs)
					{
						this.showError(GetTermFromResource("NOT_ALLOWED_TO_MANAGE_SPs"));
					}
					break;

				case GroupType.Company:
					if (!PortalUser.IsAllowed2ManageCompanies)
					{
						this.showError(GetTermFromResource("NOT_ALLOWED_TO_MANAGE_COMPANIES"));
					}
					break;

				case GroupType.Team:
					if (!PortalUser.IsAllowed2ManageUsers)
					{
						this.showError(GetTermFromResource("NOT_ALLOWED_TO_MANAGE_TEAMS"));
					}
					break;
			}
		}

	}
	#endregion

	#region Events

	private void btnCreate_Click(object sender, EventArgs e)
	{
		// IsValid reflects rqfName and revName; when the name is invalid, nothing is created and
		// the form stays as it is.
		if (this.Page.IsValid)
		{
			PriroRia.CxWSBasicRepsonse dataGateResult = null;

			if (m_ParentID != null && m_GroupType != null)
			{
				switch (m_GroupType.Value)
				{

					case GroupType.SP:
						// When this permission check fails, the method returns with no error
						// shown. A service provider is created without the parent id, which only
						// the company and team calls pass.
						if (!PortalUser.IsAllowed2ManageSPs) return;
						dataGateResult = m_DataGate.CreateNewServiceProvider(this.ApplicationSessionID, this.txtName.Text, 0, 0, 0, 0);
						break;

					case GroupType.Company:
						if (!PortalUser.IsAllowed2ManageCompanies) return;
						dataGateResult = m_DataGate.CreateNewCompany(this.ApplicationSessionID, m_ParentID.Value.ToString(), this.txtName.Text, 0, 0, 0, this.chkAllowActions.Checked);
						break;

					case GroupType.Team:
						if (!PortalUser.IsAllowed2ManageUsers) return;
						dataGateResult = m_DataGate.CreateNewTeam(this.ApplicationSessionID, m_ParentID.Value.ToString(), this.txtName.Text);
						break;

				}

				if (dataGateResult != null && dataGateResult.IsSuccesfull)
				{
					// A fresh GUID key keeps this startup script from being merged with another
					// script registered under the same key.
					ScriptManager.RegisterStartupScript(this, this.GetType(), Guid.NewGuid().ToString(), "CloseWin(false);", true);
				}
				else
				{
					this.showError(dataGateResult.ErrorMessage);
				}
			}
		}
	}

	/// <summary>
	/// Show error
	/// </summary>
	private void showError(string i_ErrorMsg)
	{
		this.pnlMain.Style["display"] = "none";
		this.pnlError.Style["display"] = "";
		this.lblError.InnerText = i_ErrorMsg;

	}
	#endregion
}
