/*
 * Fills a recipient dialog from the semicolon-separated "emails" query string value and sets its
 * captions from resource terms. On first load only, Page_Load calls BindPage, which sets the page
 * meta tags, copies the raw value into Emails and adds one list box item per piece.
 */
using Telerik.Web.UI;
using System;
using System.Xml.XPath;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Resources;


public partial class popEmailsDialog : CxPortalPage
{
    #region Properties
    protected System.Web.Profile.DefaultProfile Profile
    {
        get { return (System.Web.Profile.DefaultProfile)this.Context.Profile; }
    }

    protected global_asax ApplicationInstance
    {
        get { return (global_asax)this.Context.ApplicationInstance; }
    }
    

    #endregion

    protected void Page_Load(object sender, EventArgs e)
    {        
        // Binding only on the first request keeps postbacks from adding the same addresses to the
        // list box again.
        if (!this.Page.IsPostBack)
        {
            BindPage();
        }
    }

    #region Bind Labels
    protected override void bindlabels()
    {
        RecipientLabel.Text = GetTermFromResource("RECIPIENT");
        AddButton.Text = GetTermFromResource("ADD");
        DeleteButton.Text = GetTermFromResource("Delete");
        OkButton.Text = GetTermFromResource("Ok");
        CancelButton.Text = GetTermFromResource("CANCEL");
        TitleLabel.Text = GetTermFromResource("ADDRECIPIENTS");

    }
    #endregion

    private void BindPage()
    {
        Common common = new Common(); 
         common.BindPageMetaTags(base.Header, PageTitle, null, null, null);         

         if (!string.IsNullOrEmpty(Request.QueryString["emails"]))
         {
             Emails.Text = Request.QueryString["emails"];
             // Split keeps empty pieces, so "a@x;b@x;" yields three items, the last one empty.
             string[] EmailCollection = Request.QueryString["emails"].Split(';');
             for (int j = 0; j < EmailCollection.Length; j++)
             {                 
                 PageListBox.Items.Add(new RadListBoxItem(EmailCollection[j]));                 
             }
         }

    }
}
