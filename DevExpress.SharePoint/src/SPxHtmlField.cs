/*
 * Swaps a page's native RichHtmlField editor for this editor when a given SharePoint feature is
 * enabled, and otherwise hides itself. On load it finds the native editor and its container among
 * the parent's controls and hides that container. It then copies content, size and source-editing
 * settings from the native editor and registers a submit script. That script copies this editor's
 * HTML back into the native editor's input before the form posts, so the native field still
 * receives the value.
 */
using System;
using System.Collections.Generic;
using DevExpress.SharePoint.Internal;
using Microsoft.SharePoint.Publishing.WebControls;
namespace DevExpress.SharePoint {
	public class SPxHtmlField : SPxHtmlEditor {
		private const string FeatureID = "71E15DCB-094E-4610-B6D2-A845B0C215A7";
		private const string OnSubmitFunctionString = "function aspxSPxHESubmit(dxEditorID,nativeEditorID){var dxEditor=ASPxClientControl.GetControlCollection().Get(dxEditorID);var nativeEditorInput=_aspxGetElementById(nativeEditorID);if(_aspxIsExists(nativeEditorInput)){nativeEditorInput.value=dxEditor.GetHtml();}}";
		/// <summary>
		/// Filled with this control's ClientID and the native editor's UniqueID, which is the
		/// element id the submit function looks up.
		/// </summary>
		private const string OnSubmitHandlerString = "aspxSPxHESubmit('{0}', '{1}');";
		private const string NativeHtmlEditorID = "RichHtmlField";
		private const string NativeHtmlEditorContainerID = "nativeHtmlEditorContainer";
		private HtmlEditor nativeHtmlEditor;
		private System.Web.UI.HtmlControls.HtmlControl nativeHtmlEditorContainer;
		protected HtmlEditor NativeHtmlEditor { get { return nativeHtmlEditor; } }
		protected System.Web.UI.HtmlControls.HtmlControl NativeHtmlEditorContainer { get { return nativeHtmlEditorContainer; } }
		protected override void OnLoad(EventArgs e) {
			base.OnLoad(e);
			if(SharePointHelper.IsFeatureEnabled(FeatureID, Context)) {
				nativeHtmlEditor = Parent.FindControl(NativeHtmlEditorID) as HtmlEditor;
				nativeHtmlEditorContainer = Parent.FindControl(NativeHtmlEditorContainerID) as System.Web.UI.HtmlControls.HtmlControl;
				if(NativeHtmlEditorContainer != null)
					NativeHtmlEditorContainer.Style.Add(System.Web.UI.HtmlTextWriterStyle.Display, "none");
				InitializeProperties();
				RegisterOnSubmitScript();
			}
			else Visible = false;
		}
		protected override void FillCssFilePaths(List<string> cssFilePaths) {
			// The LCID in each path selects a per-language layouts folder.
			cssFilePaths.Add(string.Format("/_layouts/{0}/styles/HtmlEditorTableFormats.css", LCID));
			cssFilePaths.Add(string.Format("/_layouts/{0}/styles/HtmlEditorCustomStyles.css", LCID));
		}
		protected void InitializeProperties() {
			Html = NativeHtmlEditor.Html;
			Width = NativeHtmlEditor.Width;
			Height = NativeHtmlEditor.Height;
			AllowHtmlSourceEditing = NativeHtmlEditor.AllowHtmlSourceEditing;
		}
		void RegisterOnSubmitScript() {
			// The function is emitted once per page, while each instance adds its own submit
			// statement keyed by its ClientID.
			if(!Page.ClientScript.IsClientScriptBlockRegistered(typeof(SPxHtmlField), "SPxHtmlField"))
				Page.ClientScript.RegisterClientScriptBlock(typeof(SPxHtmlField), "SPxHtmlField", OnSubmitFunctionString, true);
			Page.ClientScript.RegisterOnSubmitStatement(typeof(SPxHtmlField), ClientID, string.Format(OnSubmitHandlerString, ClientID, NativeHtmlEditor.UniqueID));
		}
	}
}
