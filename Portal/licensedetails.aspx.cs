/*
 * Shows the server's license limits and usage to users who may manage the server. Page_Load checks
 * that permission and then calls loadLicenseInfo. That method fetches the license data once,
 * writes each current and maximum figure into the literals, and fills two LicenceInfo lists. Those
 * lists feed the role chart and the company/SP chart, and bars with nothing left are colored red.
 * Supported languages are laid out as disabled checkboxes, five per row. bindlabels separately
 * fills every caption from localized resource terms.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Drawing;
using System.Data;

/// <summary>
/// Displays the server license details
/// </summary>
public class LicenseDetails : CxPortalPage, System.Web.SessionState.IRequiresSessionState
{
    #region LicenseRolesList
    /// <summary>
    /// Holds one chart entry: how many of a licensed item are in use and the licensed maximum. Aval
    /// is derived from the two.
    /// </summary>
    private class LicenceInfo
    {
        public int IN_USE { set; get; }
        public int Max { set; get; }

        public int Aval
        {
            // Clamps at zero instead of going negative. For example, Max 10 and IN_USE 4 gives 6,
            // but Max 3 and IN_USE 5 gives 0, not -2. A zero here is what marks the bar red in
            // loadLicenseInfo.
            get { if (Max >= IN_USE) { return (Max - IN_USE); } else { return 0; } }
        }
    }

    /// <summary>
    /// Role entries are added only in loadLicenseInfo, in a fixed order. Entry i is assumed to
    /// match item i of RoleChart's first series when the bars are recolored.
    /// </summary>
    List<LicenceInfo> m_LicenseRolesList = new List<LicenceInfo>();
    /// <summary>
    /// Holds two entries, companies first and then SPs, which are matched by index to serverChart's
    /// first series items.
    /// </summary>
    List<LicenceInfo> m_LicenseServerList = new List<LicenceInfo>();
    #endregion LicenseRolesList

    /// <summary>
    /// Number of language checkboxes per table row; each cell is given 20% width, so five cells
    /// span the row.
    /// </summary>
    private const int k_LanguagesInRow = 5;

    protected HtmlGenericControl lblPageTitle;
    protected Literal ltGeneral;
    protected HtmlGenericControl lblExpiration;
    protected Literal txtExpirtaion;
    protected HtmlGenericControl lblConcurrentScans;
    protected Literal txtConcurrentScans;
    protected HtmlGenericControl lblLOC;
    protected Literal txtLOC;
    protected HtmlGenericControl lblHID;
    protected Literal txtHID;
    protected Literal ltLang;
    protected Table tblLang;
    protected Literal ltRoles;
    protected HtmlGenericControl lblCurrent;
    protected HtmlGenericControl lblAvail;
    protected HtmlGenericControl lblServerManagersWithAudit;
    protected Literal txtServerManagersWithAuditCurr;
    protected Literal txtServerManagersWithAuditMax;
    protected HtmlGenericControl lblServerManagers;
    protected Literal txtServerManagersCurr;
    protected Literal txtServerManagersMax;
    protected HtmlGenericControl lblSPManagers;
    protected Literal txtSPManagersCurr;
    protected Literal txtSPManagersMax;
    protected HtmlGenericControl lblCompManagersWithAud;
    protected Literal txtCompManagersWithAudCurr;
    protected Literal txtCompManagersWithAudMax;
    protected HtmlGenericControl lblCompManagers;
    protected Literal txtCompManagersCurr;
    protected Literal txtCompManagersMax;
    protected HtmlGenericControl lblScanners;
    protected Literal txtScannersCurr;
    protected Literal txtScannersMax;
    protected HtmlGenericControl lblReviewers;
    protected Literal txtReviewersCurr;
    protected Literal txtReviewersMax;
    protected Telerik.Web.UI.RadChart RoleChart;
    protected Literal ltCompanyAndSP;
    protected HtmlGenericControl lblCurrent1;
    protected HtmlGenericControl lblAvail1;
    protected HtmlGenericControl lblSPs;
    protected Literal txtSPsCurr;
    protected Literal txtSPsMax;
    protected HtmlGenericControl lblCompanies;
    protected Literal txtCompaniesCurr;
    protected Literal txtCompaniesMax;
    protected Telerik.Web.UI.RadChart serverChart;

    protected new System.Web.Profile.DefaultProfile Profile
    {
        get { return (System.Web.Profile.DefaultProfile)Context.Profile; }
    }

    protected new global_asax ApplicationInstance
    {
        get { return (global_asax)Context.ApplicationInstance; }
    }

    /// <summary>
    /// AVAILABLE and IN_USE are assigned to both header pairs, the roles table and the
    /// companies/SPs table, in one statement each.
    /// </summary>
    protected override void bindlabels()
    {
        ltGeneral.Text = GetTermFromResource("GENERAL");
        ltLang.Text = GetTermFromResource("SUPPORTED_LANGUAGES");
        ltRoles.Text = GetTermFromResource("ROLES");

        lblAvail1.InnerText = lblAvail.InnerText = GetTermFromResource("AVAILABLE");
        lblCurrent1.InnerText = lblCurrent.InnerText = GetTermFromResource("IN_USE");
        lblCompManagers.InnerText = GetTermFromResource("COMPANY_MANAGERS");
        lblCompManagersWithAud.InnerText = GetTermFromResource("COMPANY_MANAGERS_WITH_AUDIT");
        lblPageTitle.InnerText = GetTermFromResource("LICENSE_DETAILS");
        lblReviewers.InnerText = GetTermFromResource("REVIEWERS");
        lblScanners.InnerText = GetTermFromResource("SCANNERS");
        lblServerManagers.InnerText = GetTermFromResource("SERVER_MANAGERS");
        lblServerManagersWithAudit.InnerText = GetTermFromResource("SERVER_MANAGERS_WITH_AUDIT");
        lblSPManagers.InnerText = GetTermFromResource("SP_MANAGERS");
        lblExpiration.InnerText = GetTermFromResource("EXPIRATION_DATE");
        lblConcurrentScans.InnerText = GetTermFromResource("CONCURRENT_SCANS");
        lblLOC.InnerText = GetTermFromResource("LOC");
        lblHID.InnerText = GetTermFromResource("HID");
        lblCompanies.InnerText = GetTermFromResource("NUM_OF_COMPANIES");
        lblSPs.InnerText = GetTermFromResource("NUM_OF_SPS");
        ltCompanyAndSP.Text = GetTermFromResource("NUM_OF_COMPANIES_AND_SPS");
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        // The check throws before any license data is requested, so a user without server-manage
        // rights never triggers the fetch.
        if (!this.PortalUser.IsAllowed2ManageServer)
        {
            throw new Exception(GetTermFromResource("ACCESS_DENIED"));
        }

        loadLicenseInfo();
    }

    private void loadLicenseInfo()
    {
        // A single call for the session; every value shown on the page comes from this one
        // response.
        PriroRia.CxWSResponseServerLicenseData licenseData = m_DataGate.GetServerLicenseData(ApplicationSessionID);

        txtCompManagersCurr.Text = licenseData.CurrentCompanyManagers.ToString();
        txtCompManagersMax.Text = licenseData.MaxCompanyManagers.ToString();
        txtCompManagersWithAudCurr.Text = licenseData.CurrentCompanyManagersWithAudit.ToString();
        txtCompManagersWithAudMax.Text = licenseData.MaxCompanyManagersWithAudit.ToString();
        txtConcurrentScans.Text = licenseData.MaxConcurrentScans;
        txtExpirtaion.Text = licenseData.ExpirationDate;
        txtHID.Text = licenseData.HID;
        // MaxLOC is a string here. A value of "-1", compared case-insensitively, is shown as the
        // localized UNLIMITED term; anything else is shown as is.
        txtLOC.Text = licenseData.MaxLOC.Equals("-1", StringComparison.OrdinalIgnoreCase) == true ? GetTermFromResource("UNLIMITED") : licenseData.MaxLOC;


        txtReviewersCurr.Text = licenseData.CurrentReviewers.ToString();
        txtReviewersMax.Text = licenseData.MaxReviewers.ToString();
        txtScannersCurr.Text = licenseData.CurrentScanners.ToString();
        txtScannersMax.Text = licenseData.MaxScanners.ToString();
        txtServerManagersCurr.Text = licenseData.CurrentServerManagers.ToString();
        txtServerManagersMax.Text = licenseData.MaxServerManagers.ToString();
        txtServerManagersWithAuditCurr.Text = licenseData.CurrentServerManagersWithAudit.ToString();
        txtServerManagersWithAuditMax.Text = licenseData.MaxServerManagersWithAudit.ToString();
        txtSPManagersCurr.Text = licenseData.CurrentSPManagers.ToString();
        txtSPManagersMax.Text = licenseData.MaxSPManagers.ToString();
        txtCompaniesCurr.Text = licenseData.CurrentCompanies.ToString();
        txtCompaniesMax.Text = licenseData.MaxCompanies.ToString();
        txtSPsCurr.Text = licenseData.CurrentSPs.ToString();
        txtSPsMax.Text = licenseData.MaxSPs.ToString();

        // The order of these seven additions sets the order of the role chart's items.
        m_LicenseRolesList.Add(new LicenceInfo() { IN_USE = licenseData.CurrentReviewers, Max = licenseData.MaxReviewers });
        m_LicenseRolesList.Add(new LicenceInfo() { IN_USE = licenseData.CurrentScanners, Max = licenseData.MaxScanners });
        m_LicenseRolesList.Add(new LicenceInfo() { IN_USE = licenseData.CurrentCompanyManagers, Max = licenseData.MaxCompanyManagers });
        m_LicenseRolesList.Add(new LicenceInfo() { IN_USE = licenseData.CurrentCompanyManagersWithAudit, Max = licenseData.MaxCompanyManagersWithAudit });
        m_LicenseRolesList.Add(new LicenceInfo() { IN_USE = licenseData.CurrentSPManagers, Max = licenseData.MaxSPManagers });
        m_LicenseRolesList.Add(new LicenceInfo() { IN_USE = licenseData.CurrentServerManagers, Max = licenseData.MaxServerManagers });
        m_LicenseRolesList.Add(new LicenceInfo() { IN_USE = licenseData.CurrentServerManagersWithAudit, Max = licenseData.MaxServerManagersWithAudit });

        // Companies and SPs use the same current/maximum pairs that were written to the literals
        // above.
        m_LicenseServerList.Add(new LicenceInfo() { IN_USE = licenseData.CurrentCompanies, Max = licenseData.MaxCompanies });
        m_LicenseServerList.Add(new LicenceInfo() { IN_USE = licenseData.CurrentSPs, Max = licenseData.MaxSPs });

        // Binding must come first so that Series[0].Items exist for the recoloring loop to index
        // into.
        RoleChart.DataSource = m_LicenseRolesList;
        RoleChart.DataBind();
        for (int i = 0; i < m_LicenseRolesList.Count; i++)
        {
            // Roles with no remaining seats, including ones where use exceeds the maximum, are
            // repainted solid red.
            if (m_LicenseRolesList[i].Aval == 0)
            {
                RoleChart.Series[0].Items[i].Appearance.FillStyle.FillType = Telerik.Charting.Styles.FillType.Solid;
                RoleChart.Series[0].Items[i].Appearance.FillStyle.MainColor = Color.Red;
            }
        }

        // Same bind-then-recolor sequence as the role chart, applied to the companies and SPs
        // entries.
        serverChart.DataSource = m_LicenseServerList;
        serverChart.DataBind();
        for (int i = 0; i < m_LicenseServerList.Count; i++)
        {
            if (m_LicenseServerList[i].Aval == 0)
            {
                serverChart.Series[0].Items[i].Appearance.FillStyle.FillType = Telerik.Charting.Styles.FillType.Solid;
                serverChart.Series[0].Items[i].Appearance.FillStyle.MainColor = Color.Red;
            }
        }

        // Setup the supported languages
        if (licenseData.SupportedLanguages != null)
        {
            // Drops entries whose language is "Unknown" before the layout. The null check guards
            // the Where call, and the filtered array replaces the original in the response object.
            licenseData.SupportedLanguages = licenseData.SupportedLanguages.Where(val => !val.language.Equals("Unknown", StringComparison.OrdinalIgnoreCase)).ToArray();
        }
        // When nothing remains after filtering, the table gets no rows at all.
        if (licenseData.SupportedLanguages != null && licenseData.SupportedLanguages.Length > 0)
        {
            TableRow tr = null;
            TableCell tc;
            for (int i = 0; i < licenseData.SupportedLanguages.Length; i++)
            {
                // Every fifth index starts a new row. The finished previous row is added first,
                // except at index 0 where tr is still null. With 7 languages, the row holding
                // indexes 0–4 is added at i = 5.
                if (i % k_LanguagesInRow == 0)
                {
                    if (i != 0)
                    {
                        tblLang.Rows.Add(tr);
                    }
                    tr = new TableRow();
                }
                CheckBox cb = new CheckBox();
                cb.Checked = licenseData.SupportedLanguages[i].isSupported;
                // The language name is used as a resource key to get the displayed label.
                cb.Text = GetTermFromResource(licenseData.SupportedLanguages[i].language);
                // Disabled so the checkboxes only report support and cannot be toggled.
                cb.Enabled = false;
                tc = new TableCell();
                tc.Width = Unit.Percentage(20);
                tc.Controls.Add(cb);
                tr.Cells.Add(tc);
                // The last row is never flushed by a later index, so it is added here. With 7
                // languages the row for 5–6 is added at i = 6. With exactly 10, the second row is
                // added at i = 9 and no empty row follows.
                if (i == licenseData.SupportedLanguages.Length - 1) // Last Language
                {
                    tblLang.Rows.Add(tr);
                }
            }
        }
    }
}
