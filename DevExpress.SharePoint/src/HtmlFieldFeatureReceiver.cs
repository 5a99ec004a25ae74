/*
 * Returns SPxHtmlField.ascx as the template name the inherited feature receiver asks for.
 */
namespace DevExpress.SharePoint {
	public class HtmlFieldFeatureReceiver : HtmlEditorFeatureReceiver {
		protected override string GetTemplateName() {
			return "SPxHtmlField.ascx";
		}
	}
}
