/*
 * Runs a two-step create-project page whose current step lives in view state. The chosen source
 * folders live in session, under one key per source type. The first load clears those keys and
 * fills the team and preset lists, and every request then rebuilds the path box from the session
 * choice matching the selected source type. Next moves to the location step only when validation
 * passes. Both save buttons send the trimmed name, preset and team to the backend, then redirect
 * on success or show the backend's error.
 */
using System;
using System.Linq;
using System.Web.UI.WebControls;
using PriroRia;

/// <summary>
/// The create-project wizard (header CreateProjectWizardHeader): General — name (IsValidProjectName), team and preset —
/// then Location — the source folders chosen in the source dialogs (shared folders: popCredentialsDialog and
/// popFoldersTree; source control: popSourceControlSettingsDialog and popFoldersTree; source pulling:
/// popCredentialsDialog and SourcePullingDialog), which keep their choice in the session. Save makes the project
/// (CreateNewProject) and shows the projects; save and scan asks for its first scan too (CreateAndRunProject).
/// </summary>
public class NewProject : CxPortalPage, System.Web.SessionState.IRequiresSessionState
{
    #region Members
    protected System.Web.UI.HtmlControls.HtmlGenericControl lblScreenTitle;
    protected CreateProjectWizardHeader WizardHeader;
    protected Panel pnlGeneral;
    protected Label lblName;
    protected TextBox txtName;
    protected RequiredFieldValidator rfvName;
    protected CustomValidator cvName;
    protected Label lblTeam;
    protected Telerik.Web.UI.RadComboBox ddlTeam;
    protected Label lblPreset;
    protected Telerik.Web.UI.RadComboBox ddlPreset;
    protected RequiredFieldValidator rfvPreset;
    protected Telerik.Web.UI.RadButton btnNext;
    protected Panel pnlLocation;
    protected Label lblSourceType;
    protected RadioButtonList rblSourceType;
    protected Label lblSourcePath;
    protected TextBox txtSourcePath;
    protected System.Web.UI.HtmlControls.HtmlInputButton btnChooseSource;
    protected CustomValidator cvSource;
    protected Telerik.Web.UI.RadButton btnBack;
    protected Telerik.Web.UI.RadButton btnSave;
    protected Telerik.Web.UI.RadButton btnSaveAndScan;
    protected Label lblError;
    #endregion

    /// <summary>The wizard step shown: 0 General, 1 Location.</summary>
    private int Step
    {
        // The step survives postbacks of this page only, so a fresh visit starts again at 0.
        get { return ViewState["Step"] == null ? 0 : (int)ViewState["Step"]; }
        set { ViewState["Step"] = value; }
    }

    #region override methods

    /// <summary>
    /// Indexes 0, 1 and 2 require the source type list to hold at least three items in that order;
    /// fewer throws ArgumentOutOfRangeException.
    /// </summary>
    protected override void bindlabels()
    {
        lblScreenTitle.InnerHtml = GetTermFromResource("CREATE_NEW_PROJECT");
        lblName.Text = GetTermFromResource("PROJECT_NAME");
        rfvName.ErrorMessage = GetTermFromResource("REQUIRED_FIELD");
        cvName.ErrorMessage = GetTermFromResource("PROJECT_NAME_NOT_VALID");
        lblTeam.Text = GetTermFromResource("TEAM");
        lblPreset.Text = GetTermFromResource("PRESET");
        rfvPreset.ErrorMessage = GetTermFromResource("REQUIRED_FIELD");
        btnNext.Text = GetTermFromResource("NEXT");
        lblSourceType.Text = GetTermFromResource("SOURCE_LOCATION");
        rblSourceType.Items[0].Text = GetTermFromResource("SHARED_FOLDERS");
        rblSourceType.Items[1].Text = GetTermFromResource("SOURCE_CONTROL");
        rblSourceType.Items[2].Text = GetTermFromResource("SOURCE_PULLING");
        lblSourcePath.Text = GetTermFromResource("SOURCE_FOLDERS");
        btnChooseSource.Value = GetTermFromResource("SELECT");
        cvSource.ErrorMessage = GetTermFromResource("CHOOSE_SOURCE_FOLDERS");
        btnBack.Text = GetTermFromResource("BACK");
        btnSave.Text = GetTermFromResource("SAVE");
        btnSaveAndScan.Text = GetTermFromResource("SAVE_AND_SCAN");
    }

    #endregion

    #region Event handlers

    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            // A choice left in the session by an earlier wizard is not this project's.
            Session.Remove(CxPortalConsts.SELECTED_SHARED_SOURCE);
            Session.Remove(CxPortalConsts.SELECTED_SOURCE_CONTROL);
            Session.Remove(CxPortalConsts.SELECTED_PULLING_SOURCE);
            // This is set only on the first load because a TextBox keeps MaxLength in view state
            // across postbacks.
            txtName.MaxLength = CxPortalSettings.Default.ProjectNameMaxLength;
            // A missing or failed list leaves its combo box empty rather than failing the page.
            CxWSResponseGroupList groups = m_StaticDataManager.GetAssociatedGroupsList();
            if (groups != null && groups.IsSuccesfull && groups.GroupList != null)
            {
                foreach (Group group in groups.GroupList)
                {
                    // The team's ID becomes the item value, which cvName and settings both pass on
                    // as the team.
                    ddlTeam.Items.Add(new Telerik.Web.UI.RadComboBoxItem(group.GroupName, group.ID));
                }
            }
            CxWSResponsePresetList presets = CxPortalCacheManager.Default.GetPresetList();
            if (presets != null && presets.PresetList != null)
            {
                foreach (Preset preset in presets.PresetList)
                {
                    // Preset ids are stored as strings, and settings parses them back to long.
                    ddlPreset.Items.Add(new Telerik.Web.UI.RadComboBoxItem(preset.PresetName, preset.ID.ToString()));
                }
            }
        }
        // This runs on every request, so once a source dialog stores its choice in session, the
        // next postback shows it. Two chosen paths a and b show as a;b. Null entries are left out,
        // and no stored choice gives an empty box.
        SourceCodeSettings chosen = chosenSource();
        txtSourcePath.Text = chosen == null || chosen.PathList == null ? string.Empty : string.Join(";", chosen.PathList.Where(p => p != null).Select(p => p.Path).ToArray());
    }

    protected void Page_PreRender(object sender, EventArgs e)
    {
        // Both steps stay in the form (the source dialogs read the team); the other step is hidden.
        pnlGeneral.Style["display"] = Step == 0 ? string.Empty : "none";
        pnlLocation.Style["display"] = Step == 1 ? string.Empty : "none";
        // The wizard has no scheduling or advanced actions step; the step shown is in bold.
        WizardHeader.FindControl("SchedulingDiv").Visible = WizardHeader.FindControl("AdvancedActionsDiv").Visible = false;
        ((System.Web.UI.HtmlControls.HtmlGenericControl)WizardHeader.FindControl("GeneralDiv")).Style["font-weight"] = Step == 0 ? "bold" : "normal";
        ((System.Web.UI.HtmlControls.HtmlGenericControl)WizardHeader.FindControl("LocationDiv")).Style["font-weight"] = Step == 1 ? "bold" : "normal";
    }

    protected void cvName_ServerValidate(object source, ServerValidateEventArgs args)
    {
        // Checks the trimmed name against the selected team, the same pair that settings sends on
        // save. Any unsuccessful reply counts as invalid, whatever its reason.
        args.IsValid = m_DataGate.IsValidProjectName(ApplicationSessionID, txtName.Text.Trim(), ddlTeam.SelectedValue).IsSuccesfull;
    }

    protected void cvSource_ServerValidate(object source, ServerValidateEventArgs args)
    {
        // The box mirrors the session choice, not typing, so this passes only when the stored
        // choice yields some path text.
        args.IsValid = txtSourcePath.Text.Length > 0;
    }

    protected void btnNext_Click(object sender, EventArgs e)
    {
        if (IsValid)
        {
            // Moving to step 1 only changes which panel PreRender shows; nothing is sent to the
            // backend yet.
            Step = 1;
        }
    }

    protected void btnBack_Click(object sender, EventArgs e)
    {
        // Going back skips validation. Both panels stay in the form, so the values entered on
        // either step are kept.
        Step = 0;
    }

    protected void btnSave_Click(object sender, EventArgs e)
    {
        if (IsValid)
        {
            // chosenSource reads the session at click time, so the choice saved is the one last
            // stored by a dialog.
            CxWSResponseProjectID response = m_DataGate.CreateNewProject(ApplicationSessionID,
                new ProjectConfiguration { ProjectSettings = settings(), SourceCodeSettings = chosenSource() });
            showResult(response, "Projects.aspx");
        }
    }

    protected void btnSaveAndScan_Click(object sender, EventArgs e)
    {
        if (IsValid)
        {
            showResult(m_DataGate.CreateAndRunProject(ApplicationSessionID, settings(), null, true), "UserQueue.aspx");
        }
    }

    #endregion

    #region Private methods

    private ProjectSettings settings()
    {
        long presetId;
        // An empty or non-numeric value leaves presetId at 0, for example when no preset is
        // selected.
        long.TryParse(ddlPreset.SelectedValue, out presetId);
        return new ProjectSettings { ProjectName = txtName.Text.Trim(), PresetID = presetId, AssociatedGroupID = ddlTeam.SelectedValue };
    }

    /// <summary>The folders chosen in the source dialogs of the location type selected, or null.</summary>
    private SourceCodeSettings chosenSource()
    {
        // Any value other than SourceControl or Pulling, including an empty selection, falls to
        // the shared-folder choice.
        switch (rblSourceType.SelectedValue)
        {
            case "SourceControl":
                // The as-cast gives null both when nothing is stored and when the key holds
                // another type, and either case yields a null result.
                CxSourceControl control = Session[CxPortalConsts.SELECTED_SOURCE_CONTROL] as CxSourceControl;
                return control == null ? null : new SourceCodeSettings { PathList = control.PathList, SourceControlSetting = control.Settings };
            case "Pulling":
                CxSourcePulling pulling = Session[CxPortalConsts.SELECTED_PULLING_SOURCE] as CxSourcePulling;
                return pulling == null ? null : new SourceCodeSettings { PathList = pulling.PathList, UserCredentials = pulling.Credentials, SourcePullingAction = pulling.Action };
            default:
                CxSharedSource shared = Session[CxPortalConsts.SELECTED_SHARED_SOURCE] as CxSharedSource;
                return shared == null ? null : new SourceCodeSettings { PathList = shared.PathList, UserCredentials = shared.Credentials };
        }
    }

    private void showResult(CxWSBasicRepsonse i_Response, string i_NextPage)
    {
        if (i_Response.IsSuccesfull)
        {
            // Response.Redirect with one argument ends the request, so the error line below runs
            // only when the reply failed.
            Response.Redirect(i_NextPage);
        }
        lblError.Text = i_Response.ErrorMessage;
    }

    #endregion
}
