// Control fields of the markup that the code-behind uses (declared nowhere else).
public partial class popEmailsDialog {
    protected global::Telerik.Web.UI.RadButton AddButton;

    protected global::Telerik.Web.UI.RadButton CancelButton;

    protected global::Telerik.Web.UI.RadButton DeleteButton;

    protected global::System.Web.UI.WebControls.TextBox Emails;

    protected global::Telerik.Web.UI.RadButton OkButton;

    protected global::Telerik.Web.UI.RadListBox PageListBox;

    protected global::System.Web.UI.HtmlControls.HtmlGenericControl PageTitle;

    protected global::System.Web.UI.WebControls.Label RecipientLabel;

    protected global::System.Web.UI.WebControls.Label TitleLabel;
}
