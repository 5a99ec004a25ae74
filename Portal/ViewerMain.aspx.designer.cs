// Control fields of the markup that the code-behind uses (declared nowhere else).
public partial class ViewerMain {
    protected global::Telerik.Web.UI.RadSplitter mainSplitter;
}
