public partial class windowControl : System.Web.UI.UserControl {
    /// <summary>
    /// On every load, each button's text and tooltip are set to the same string returned for its
    /// resource key.
    /// </summary>
    protected void Page_Load(object sender, System.EventArgs e) {
        btnCancel.ToolTip = btnCancel.Text = CxPortalResourceManager.Instance.GetTermFromResource("CANCEL");
        btnOk.ToolTip = btnOk.Text = CxPortalResourceManager.Instance.GetTermFromResource("OK");
    }
    public windowControl() {
    }
}
