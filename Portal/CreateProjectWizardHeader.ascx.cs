/*
 * Fills the four step captions of a project-creation wizard header with localized terms, looked up
 * by resource key whenever the page loads.
 */
using System;
using System.Web.UI;
using System.Web.UI.HtmlControls;

public class CreateProjectWizardHeader : UserControl
{
    protected HtmlGenericControl GeneralDiv;
    protected HtmlGenericControl LocationDiv;
    protected HtmlGenericControl SchedulingDiv;
    protected HtmlGenericControl AdvancedActionsDiv;

    protected void Page_Load(object sender, EventArgs e)
    {
        // Runs on every request, postbacks included, because there is no IsPostBack check.
        BindControl();
    }

    private void BindControl()
    {
        // InnerHtml inserts the returned term as markup without HTML-encoding it.
        GeneralDiv.InnerHtml = CxPortalResourceManager.Instance.GetTermFromResource("GENERAL");
        LocationDiv.InnerHtml = CxPortalResourceManager.Instance.GetTermFromResource("LOCATION");
        SchedulingDiv.InnerHtml = CxPortalResourceManager.Instance.GetTermFromResource("SCHEDULING");
        AdvancedActionsDiv.InnerHtml = CxPortalResourceManager.Instance.GetTermFromResource("ADVANCEDACTIONS");
    }

    public int Code { get; set; }
}
