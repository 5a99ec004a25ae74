// Control fields of the markup that the code-behind uses (declared nowhere else).
public partial class windowControl {
    protected global::Telerik.Web.UI.RadButton btnCancel;

    protected global::Telerik.Web.UI.RadButton btnOk;
}
