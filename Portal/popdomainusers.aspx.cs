/*
 * A popup page that lets the user pick a domain, type part of a user name and list the matching
 * domain users in a Telerik RadGrid. On the first request it fills the domain combo, the two
 * search-mode items and an empty grid source. The Find click and the grid's NeedDataSource event
 * both go through fillDomainUsers. That method builds a wildcard pattern, asks m_DataGate for the
 * chosen domain's users and sets the mapped rows as the grid's data source. Before the grid
 * renders, its filter menu is trimmed to four functions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Telerik.Web.UI;
using PriroRia;


public partial class popDomainUsers : CxPortalPage
{
    /// <summary>
    /// One grid row, built from a CxDomainUser; Domain comes from the selected combo value, not
    /// from the service reply.
    /// </summary>
    private class DomainUser
    {
        public string UserID { get; set; }
        /// <summary>
        /// Joins the names with one space, so a null part gives empty text, e.g. "Ann" and null
        /// give "Ann ".
        /// </summary>
        public string FullName { get { return string.Format("{0} {1}", FName, LName); }}
        public string FName { get; set; }
        public string LName { get; set; }
        public string Email { get; set; }
        public string Domain { get; set; }
        public string UPN { get; set; }
    }
    /// <summary>
    /// Values of the two ddlFindBy items; fillDomainUsers compares SelectedValue with them to place
    /// the wildcards.
    /// </summary>
    private const string k_StartsWithValue = "0";
    private const string k_ContainsValue = "1";

    #region PageProperties
    /// <summary>
    /// Get the user profile
    /// </summary>
    protected new System.Web.Profile.DefaultProfile Profile
    {
        get
        {
            return (System.Web.Profile.DefaultProfile)Context.Profile;
        }
    }

    /// <summary>
    /// Get the application instance
    /// </summary>
    protected new global_asax ApplicationInstance
    {
        get
        {
            return (global_asax)Context.ApplicationInstance;
        }
    }

    #endregion

    #region PageEvents

    /// <summary>
    /// Page Load Event handler
    /// Execute all the code that neccesary when the page is loads
    /// for the first time
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        // Filling only on the first request keeps the combo items from being added again on each
        // postback.
        if (!IsPostBack)
        {
            fillDomains();
            fillSearchOption();
            fillDomainUsers();
        }
    }
    private void fillSearchOption()
    {
        // Adds the two items only while the combo is empty, so a repeat call does not duplicate
        // them.
        if (ddlFindBy.Items.Count == 0)
        {
            RadComboBoxItem item = new RadComboBoxItem(GetTermFromResource("STARTS_WITH"), k_StartsWithValue);
            ddlFindBy.Items.Add(item);
            item = new RadComboBoxItem(GetTermFromResource("CONTAINS"), k_ContainsValue);
            ddlFindBy.Items.Add(item);
        }
    }
    /// <summary>
    /// Bind labels/Texts to the fields  and colums headers
    /// </summary>
    protected override void bindlabels()
    {
        #region Grid Column Headers
        DomainUsersGrid.Columns.FindByUniqueName("UserID").HeaderText = GetTermFromResource("DOMAIN_USER");
        DomainUsersGrid.Columns.FindByUniqueName("FullName").HeaderText = GetTermFromResource("FULLNAME");
        #endregion
        lblUserName.InnerText = GetTermFromResource("USERNAME");
        lblDomains.InnerText = GetTermFromResource("DOMAIN");
        btnFind.Text = GetTermFromResource("FIND");
        ddlDomains.ToolTip = GetTermFromResource("SELECT_DOMAIN_FROM_LIST");
        btnFind.ToolTip = GetTermFromResource("FIND_USER");
        btnCancel.Text = GetTermFromResource("CANCEL");
    }

    /// <summary>
    /// Initial the controls propered on the page
    /// </summary>
    protected override void customInitPage()
    {
        // The grid gets its rows through NeedDataSource, so the handler must be attached before
        // the grid asks for data.
        this.DomainUsersGrid.PreRender += new EventHandler(DomainUsersGrid_PreRender);
        this.DomainUsersGrid.NeedDataSource += new GridNeedDataSourceEventHandler(DomainUsersGrid_NeedDataSource);
    }
    
    /// <summary>
    /// Param the data source for the rad grid
    /// </summary>    
    private void DomainUsersGrid_NeedDataSource(object sender, GridNeedDataSourceEventArgs e)
    {
        fillDomainUsers();
    }
    private void DomainUsersGrid_PreRender(object sender, EventArgs e)
    {
        reduceFiltersOptions();
    }
    private void reduceFiltersOptions()
    {
        int itemIndex = 0;
        GridFilterMenu menu = DomainUsersGrid.FilterMenu;
        // The index moves on only when an item is kept, because RemoveAt shifts the next item into
        // the same index and a step would skip it.
        while (itemIndex < menu.Items.Count)
        {
            // Matches menu items by their Text against the enum names, keeping Contains, NoFilter,
            // StartsWith and EqualTo.
            if (menu.Items[itemIndex].Text == GridKnownFunction.Contains.ToString() ||
                menu.Items[itemIndex].Text == GridKnownFunction.NoFilter.ToString() ||
                menu.Items[itemIndex].Text == GridKnownFunction.StartsWith.ToString() ||
                menu.Items[itemIndex].Text == GridKnownFunction.EqualTo.ToString())
            {
                itemIndex++;
            }
            else
            {
                menu.Items.RemoveAt(itemIndex);
            }
        }
    }

    #endregion

    #region Radcombobox Events handlers
    /// <summary>
    /// handle a selected index change event for the Domains rad combobox
    /// </summary>
    protected void ddlDomains_SelectedIndexChanged(object sender, EventArgs e)
    {
    }
    #endregion

    #region private functions
    /// <summary>
    /// fills the domain uses grid accordeing to the selected criteria
    /// </summary>
    private void fillDomainUsers()
    {
        List<DomainUser> domainUserList = new List<DomainUser>();
        // An empty value means the placeholder item is selected, so the grid gets an empty list
        // and the service is not called.
        if (!string.IsNullOrEmpty(ddlDomains.SelectedValue))
        {
            string findString = string.Empty;
            // With the text "jo", starts-with gives "jo*" and contains gives "*jo*"; with neither
            // value selected the pattern stays empty.
            if (ddlFindBy.SelectedValue == k_StartsWithValue)
            {
                findString = txtUserName.Text + "*";
            }
            else if (ddlFindBy.SelectedValue == k_ContainsValue)
            {
                findString = "*" + txtUserName.Text + "*";
            }
            CxWSResponseDomainUserList allDomainUsers = m_DataGate.GetAllUsersFromDomain(
                ApplicationSessionID, ddlDomains.SelectedValue, findString);
            // A failed, null or empty reply leaves the list empty, and no message is shown.
            if (allDomainUsers.IsSuccesfull && allDomainUsers.UserList != null && allDomainUsers.UserList.Length > 0)
            {
                foreach (CxDomainUser user in allDomainUsers.UserList)
                {
                    domainUserList.Add(new DomainUser {FName = user.FirstName, 
                            LName = user.LastName, 
                            Email = user.Email,
                            UserID = user.Username,
                            Domain = ddlDomains.SelectedValue,
                            UPN = user.UPN});
                }
            }
        }
        // A list is assigned even when it is empty, so the grid binds to zero rows rather than to
        // nothing.
        DomainUsersGrid.DataSource = domainUserList;
    }
    /// <summary>
    /// fills the domain rad combobox
    /// </summary>
    private void fillDomains()
    {
        // The placeholder goes first with an empty value, which fillDomainUsers reads as no domain
        // chosen.
        ddlDomains.Items.Add(new RadComboBoxItem(GetTermFromResource("SELECT_ONE_DDL"), String.Empty));
        CxWSResponseNameList domainLists = m_DataGate.GetAvailbleDomainNames(
            ApplicationSessionID);
        if (domainLists.IsSuccesfull && domainLists.NameList != null && domainLists.NameList.Length > 0)
        {
            foreach (string domain in domainLists.NameList)
            {
                ddlDomains.Items.Add(new RadComboBoxItem(domain, domain));
            }
        }
        
    }
    #endregion
    /// <summary>
    /// handle a click event for the find a buuton
    /// </summary>
    protected void btnFind_Click(object sender, EventArgs e)
    {
        // Rebind raises NeedDataSource, which runs fillDomainUsers again and binds its result.
        fillDomainUsers();
        DomainUsersGrid.Rebind();
    }
}
