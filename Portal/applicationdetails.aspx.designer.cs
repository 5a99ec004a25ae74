// Control fields of the markup that the code-behind uses (declared nowhere else).
public partial class ApplicationDetails {
    protected global::CxControls.CxGrid AppGrid;

    protected global::CxControls.CxGrid EniginesGrid;

    protected global::System.Web.UI.WebControls.HiddenField hdnId;

    protected global::System.Web.UI.HtmlControls.HtmlGenericControl lblPageTitle;

    protected global::System.Web.UI.WebControls.Literal ltEngines;

    protected global::System.Web.UI.WebControls.Literal ltGeneral;
}
