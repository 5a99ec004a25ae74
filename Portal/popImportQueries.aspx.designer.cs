// Control fields of the markup that the code-behind uses (declared nowhere else).
public partial class popImportQueries {
    protected global::System.Web.UI.WebControls.CustomValidator cvUploadFileType;

    protected global::System.Web.UI.WebControls.Wizard importWizard;

    protected global::System.Web.UI.WebControls.Label lblTitle;

    protected global::System.Web.UI.WebControls.Literal ltStep2Msg;

    protected global::System.Web.UI.WebControls.Literal ltStep3Msg;

    protected global::Telerik.Web.UI.RadAsyncUpload rdUpload;
}
