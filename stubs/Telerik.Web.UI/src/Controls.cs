// Stand-in for the vendor's Telerik.Web.UI input, navigation and layout controls, built on
// System.Web's own controls: they render plain HTML and post back. Only the members the portal calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Telerik.Web.UI
{
    internal static class Html
    {
        public static string A(string s) { return HttpUtility.HtmlAttributeEncode(s ?? ""); }
        public static string T(string s) { return HttpUtility.HtmlEncode(s ?? ""); }
        public static string Js(string s) { return HttpUtility.JavaScriptStringEncode(s ?? ""); }
        public static string Attrs(WebControl c)
        {
            var sb = new System.Text.StringBuilder();
            foreach (string k in c.Attributes.Keys) sb.Append(" " + k + "=\"" + A(c.Attributes[k]) + "\"");
            string style = c.Style.Value;
            if (!c.ForeColor.IsEmpty) style += ";color:" + System.Drawing.ColorTranslator.ToHtml(c.ForeColor);
            if (c.Font.Bold) style += ";font-weight:bold";
            if (!string.IsNullOrEmpty(style)) sb.Append(" style=\"" + A(style) + "\"");
            if (!string.IsNullOrEmpty(c.CssClass)) sb.Append(" class=\"" + A(c.CssClass) + "\"");
            if (!string.IsNullOrEmpty(c.ToolTip)) sb.Append(" title=\"" + A(c.ToolTip) + "\"");
            return sb.ToString();
        }
        public static Hashtable SaveAttrs(WebControl c)
        {
            var h = new Hashtable();
            foreach (string k in c.Attributes.Keys) h[k] = c.Attributes[k];
            return h;
        }
        public static void LoadAttrs(WebControl c, Hashtable h) { foreach (DictionaryEntry e in h) c.Attributes[(string)e.Key] = (string)e.Value; }
        // The vendor's client core: $telerik.$, its jQuery, with the calls the portal's scripts make (hide, trigger, scrollTop).
        public static void RegisterCore(Page page)
        {
            if (page != null) page.ClientScript.RegisterClientScriptBlock(typeof(Html), "core", "var $telerik=window.$telerik||{$:function(s){var e=typeof s=='string'?document.querySelector(s):s;" +
                "return {hide:function(){if(e)e.style.display='none';return this;},trigger:function(t){if(e)e[t]();return this;},scrollTop:function(v){if(e)e.scrollTo(0,v);return this;}};}};", true);
        }
    }

    // ---- combo box ---------------------------------------------------------------------------
    public delegate void RadComboBoxSelectedIndexChangedEventHandler(object sender, RadComboBoxSelectedIndexChangedEventArgs e);
    public class RadComboBoxSelectedIndexChangedEventArgs : EventArgs
    {
        public RadComboBoxSelectedIndexChangedEventArgs(string text, string oldText, string value, string oldValue) { Text = text; OldText = oldText; Value = value; OldValue = oldValue; }
        public string Text { get; private set; }
        public string OldText { get; private set; }
        public string Value { get; private set; }
        public string OldValue { get; private set; }
    }

    public class RadComboBoxItem : WebControl
    {
        public RadComboBoxItem() { }
        public RadComboBoxItem(string text) { Text = text; }
        public RadComboBoxItem(string text, string value) { Text = text; Value = value; }
        public string Text { get; set; }
        public string Value { get { return m_Value ?? Text; } set { m_Value = value; } }
        private string m_Value;
        public string ImageUrl { get; set; }
        public bool Selected { get; set; }
        public object DataItem { get; set; }
    }

    public class RadComboBoxItemCollection : Collection<RadComboBoxItem>
    {
        public RadComboBoxItem FindItemByValue(string value) { return this.FirstOrDefault(i => i.Value == value); }
        public RadComboBoxItem FindItemByText(string text) { return this.FirstOrDefault(i => i.Text == text); }
        public void AddRange(IEnumerable<RadComboBoxItem> items) { foreach (var i in items) Add(i); }
    }

    [ParseChildren(true), PersistChildren(false), ValidationProperty("SelectedValue")]
    public class RadComboBox : WebControl, IPostBackDataHandler, INamingContainer
    {
        private string m_Text;
        public RadComboBox() : base(HtmlTextWriterTag.Select) { }
        [PersistenceMode(PersistenceMode.InnerProperty)] public RadComboBoxItemCollection Items { get; } = new RadComboBoxItemCollection();
        public bool AutoPostBack { get; set; }
        public bool AllowCustomText { get; set; }
        public string Skin { get; set; }
        public string EmptyMessage { get; set; }
        public string OnClientSelectedIndexChanged { get; set; }
        public object DataSource { get; set; }
        public string DataTextField { get; set; }
        public string DataValueField { get; set; }
        public event RadComboBoxSelectedIndexChangedEventHandler SelectedIndexChanged;

        public int SelectedIndex
        {
            get { for (int i = 0; i < Items.Count; i++) if (Items[i].Selected) return i; return Items.Count > 0 && !AllowCustomText ? 0 : -1; }
            set { for (int i = 0; i < Items.Count; i++) Items[i].Selected = i == value; m_Text = null; }
        }
        public RadComboBoxItem SelectedItem { get { int i = SelectedIndex; return i < 0 ? null : Items[i]; } }
        public string SelectedValue
        {
            get { var i = SelectedItem; return i == null ? "" : i.Value; }
            set { var i = Items.FindItemByValue(value); if (i != null) SelectedIndex = Items.IndexOf(i); }
        }
        public string Text
        {
            get { if (m_Text != null) return m_Text; var i = SelectedItem; return i == null ? "" : i.Text; }
            set { m_Text = value; var i = Items.FindItemByText(value); if (i != null) { SelectedIndex = Items.IndexOf(i); m_Text = null; } }
        }
        public RadComboBoxItem FindItemByValue(string value) { return Items.FindItemByValue(value); }
        public RadComboBoxItem FindItemByText(string text) { return Items.FindItemByText(text); }
        public void ClearSelection() { foreach (var i in Items) i.Selected = false; }

        public override void DataBind()
        {
            base.OnDataBinding(EventArgs.Empty);
            if (DataSource == null) return;
            Items.Clear();
            foreach (object o in (IEnumerable)DataSource)
            {
                string t = string.IsNullOrEmpty(DataTextField) ? Convert.ToString(o) : Convert.ToString(DataBinder.Eval(o, DataTextField));
                string v = string.IsNullOrEmpty(DataValueField) ? t : Convert.ToString(DataBinder.Eval(o, DataValueField));
                Items.Add(new RadComboBoxItem(t, v) { DataItem = o });
            }
        }

        protected override object SaveViewState()
        {
            return new Triplet(base.SaveViewState(), Items.Select(i => new object[] { i.Text, i.Value, i.Selected, i.Enabled, Html.SaveAttrs(i) }).ToArray(), m_Text);
        }
        protected override void LoadViewState(object state)
        {
            var t = (Triplet)state;
            base.LoadViewState(t.First);
            Items.Clear();
            foreach (object[] o in (object[])t.Second)
            {
                var i = new RadComboBoxItem((string)o[0], (string)o[1]) { Selected = (bool)o[2], Enabled = (bool)o[3] };
                Html.LoadAttrs(i, (Hashtable)o[4]);
                Items.Add(i);
            }
            m_Text = (string)t.Third;
        }

        bool IPostBackDataHandler.LoadPostData(string key, NameValueCollection post)
        {
            string v = post[key];
            if (v == null) return false;
            string oldValue = SelectedValue, oldText = Text;
            var item = Items.FindItemByValue(v);
            if (item != null) SelectedIndex = Items.IndexOf(item);
            else if (AllowCustomText) { ClearSelection(); m_Text = v; }
            if (SelectedValue == oldValue && Text == oldText) return false;
            m_Old = new[] { oldText, oldValue };
            return true;
        }
        private string[] m_Old;
        void IPostBackDataHandler.RaisePostDataChangedEvent()
        {
            OnSelectedIndexChanged(new RadComboBoxSelectedIndexChangedEventArgs(Text, m_Old[0], SelectedValue, m_Old[1]));
        }
        protected virtual void OnSelectedIndexChanged(RadComboBoxSelectedIndexChangedEventArgs e) { SelectedIndexChanged?.Invoke(this, e); }

        protected override void OnPreRender(EventArgs e)
        {
            base.OnPreRender(e);
            if (Page != null && AutoPostBack) Page.ClientScript.GetPostBackEventReference(this, "");
        }

        protected override void AddAttributesToRender(HtmlTextWriter writer)
        {
            writer.AddAttribute(HtmlTextWriterAttribute.Name, UniqueID);
            string change = "";
            if (!string.IsNullOrEmpty(OnClientSelectedIndexChanged)) change += "if(window." + OnClientSelectedIndexChanged + ")" + OnClientSelectedIndexChanged + "(this,{get_item:function(){return {get_value:function(){return this.value;}};}});";
            if (AutoPostBack) change += "setTimeout(function(){__doPostBack('" + UniqueID + "','')},0);";
            if (change != "") writer.AddAttribute("onchange", change);
            if (!IsEnabled) writer.AddAttribute(HtmlTextWriterAttribute.Disabled, "disabled");
            Enabled = true;
            base.AddAttributesToRender(writer);
        }

        protected override void RenderContents(HtmlTextWriter writer)
        {
            int sel = SelectedIndex;
            if (AllowCustomText && sel < 0)
                writer.Write("<option value=\"" + Html.A(m_Text) + "\" selected=\"selected\">" + Html.T(string.IsNullOrEmpty(m_Text) ? EmptyMessage : m_Text) + "</option>");
            for (int i = 0; i < Items.Count; i++)
            {
                RadComboBoxItem it = Items[i];
                if (!it.Visible) continue;
                writer.Write("<option value=\"" + Html.A(it.Value) + "\"" + (i == sel ? " selected=\"selected\"" : "") + (it.Enabled ? "" : " disabled=\"disabled\"") + Html.Attrs(it) + ">" + Html.T(it.Text) + "</option>");
            }
        }
    }

    // ---- button ------------------------------------------------------------------------------
    public class RadButton : Button
    {
        public bool AutoPostBack { get; set; } = true;
        public string OnClientClicking { get; set; }
        public string OnClientClicked { get; set; }
        public string Skin { get; set; }
        protected override void AddAttributesToRender(HtmlTextWriter writer)
        {
            string own = OnClientClick;
            string s = "";
            if (!string.IsNullOrEmpty(OnClientClicking))
                s += "var a={_c:false,set_cancel:function(c){this._c=c;},get_cancel:function(){return this._c;}};if(window." + OnClientClicking + ")" + OnClientClicking + "({get_id:function(){return '" + ClientID + "';}},a);if(a._c)return false;";
            if (!string.IsNullOrEmpty(OnClientClicked)) s += "if(window." + OnClientClicked + ")" + OnClientClicked + "(this,null);";
            s += own;
            if (!AutoPostBack) s += ";return false;";
            OnClientClick = s;
            base.AddAttributesToRender(writer);
            OnClientClick = own;
        }
        protected override void OnPreRender(EventArgs e) { base.OnPreRender(e); Html.RegisterCore(Page); }
        // As on .NET (not Mono), a click without a validation group runs the page's Validate(), which pages override,
        // when all the page's validators are in no group.
        protected override void RaisePostBackEvent(string eventArgument)
        {
            if (!CausesValidation || !string.IsNullOrEmpty(ValidationGroup) || Page.GetValidators("").Count != Page.Validators.Count) { base.RaisePostBackEvent(eventArgument); return; }
            Page.Validate();
            CausesValidation = false;
            base.RaisePostBackEvent(eventArgument);
            CausesValidation = true;
        }
    }

    // ---- tool bar ----------------------------------------------------------------------------
    public delegate void RadToolBarEventHandler(object sender, RadToolBarEventArgs e);
    public class RadToolBarEventArgs : EventArgs
    {
        public RadToolBarEventArgs(RadToolBarItem item) { Item = item; }
        public RadToolBarItem Item { get; private set; }
    }

    public class RadToolBarItem : WebControl, INamingContainer
    {
        [PersistenceMode(PersistenceMode.InnerProperty), TemplateContainer(typeof(RadToolBarItem))] public ITemplate ItemTemplate { get; set; }
        public string Text { get; set; }
        public string Value { get; set; }
        public string ImageUrl { get; set; }
        public string NavigateUrl { get; set; }
        public bool PostBack { get; set; } = true;
        public bool IsSeparator { get; set; }
    }
    public class RadToolBarButton : RadToolBarItem, IButtonControl
    {
        public RadToolBarButton() { }
        public RadToolBarButton(string text) { Text = text; }
        public string CommandName { get; set; }
        public string CommandArgument { get; set; }
        public bool CausesValidation { get; set; }
        public string ValidationGroup { get; set; }
        public string PostBackUrl { get; set; }
        public bool CheckOnClick { get; set; }
        public bool Checked { get; set; }
        public string Group { get; set; }
        event EventHandler IButtonControl.Click { add { } remove { } }
        event CommandEventHandler IButtonControl.Command { add { } remove { } }
    }
    public class RadToolBarDropDown : RadToolBarItem
    {
        public RadToolBarDropDown() { }
        public RadToolBarDropDown(string text) { Text = text; }
        [PersistenceMode(PersistenceMode.InnerProperty)] public RadToolBarButtonCollection Buttons { get; } = new RadToolBarButtonCollection();
    }
    public class RadToolBarButtonCollection : Collection<RadToolBarButton> { }
    public class RadToolBarItemCollection : Collection<RadToolBarItem>
    {
        public RadToolBarItem FindItemByValue(string v) { return this.FirstOrDefault(i => i.Value == v); }
        public RadToolBarItem FindItemByText(string t) { return this.FirstOrDefault(i => i.Text == t); }
    }

    [ParseChildren(true), PersistChildren(false)]
    public class RadToolBar : WebControl, IPostBackEventHandler, INamingContainer
    {
        public RadToolBar() : base(HtmlTextWriterTag.Div) { }
        [PersistenceMode(PersistenceMode.InnerProperty)] public RadToolBarItemCollection Items { get; } = new RadToolBarItemCollection();
        public string OnClientButtonClicking { get; set; }
        public string OnClientButtonClicked { get; set; }
        public string Skin { get; set; }
        public event RadToolBarEventHandler ButtonClick;

        protected virtual void OnButtonClick(RadToolBarEventArgs e) { ButtonClick?.Invoke(this, e); }

        void IPostBackEventHandler.RaisePostBackEvent(string arg)
        {
            string[] p = arg.Split('.');
            int i, j;
            if (!int.TryParse(p[0], out i) || i < 0 || i >= Items.Count) return;
            RadToolBarItem item = Items[i];
            if (p.Length > 1 && item is RadToolBarDropDown && int.TryParse(p[1], out j) && j < ((RadToolBarDropDown)item).Buttons.Count) item = ((RadToolBarDropDown)item).Buttons[j];
            var b = item as RadToolBarButton;
            if (b != null && b.CausesValidation && Page != null) Page.Validate(b.ValidationGroup);
            OnButtonClick(new RadToolBarEventArgs(item));
            if (b != null && !string.IsNullOrEmpty(b.CommandName)) RaiseBubbleEvent(this, new CommandEventArgs(b.CommandName, b.CommandArgument));
        }

        protected override void OnPreRender(EventArgs e)
        {
            base.OnPreRender(e);
            if (Page == null) return;
            Page.ClientScript.GetPostBackEventReference(this, "");
            Page.ClientScript.RegisterClientScriptBlock(typeof(RadToolBar), "tb", ClientScript.ToolBar, true);
        }

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            for (int i = 0; i < Items.Count; i++)
                if (Items[i].ItemTemplate != null) { Items[i].ID = "i" + i; Items[i].ItemTemplate.InstantiateIn(Items[i]); Controls.Add(Items[i]); }
        }

        private void RenderButton(HtmlTextWriter w, RadToolBarItem it, string index)
        {
            if (!it.Visible) return;
            if (it.ItemTemplate != null) { it.RenderControl(w); return; }
            if (it.IsSeparator) { w.Write("<span class=\"rtbSeparator\">|</span>"); return; }
            var b = it as RadToolBarButton;
            string click = it.Attributes["onclick"];
            string href = string.IsNullOrEmpty(it.NavigateUrl) ? "#" : it.NavigateUrl;
            if (click == null && it.Enabled && it.PostBack && href == "#")
                click = "return RadToolBar_click('" + UniqueID + "','" + Html.Js(OnClientButtonClicking) + "','" + Html.Js(it.Value) + "','" + Html.Js(it.Text) + "','" + Html.Js(b?.CommandName) + "','" + index + "');";
            it.Attributes.Remove("onclick");
            w.Write("<a href=\"" + Html.A(href) + "\" class=\"rtbItem" + (it.Enabled ? "" : " rtbDisabled") + "\"" + (click != null ? " onclick=\"" + Html.A(click) + "\"" : "") + Html.Attrs(it) + ">");
            if (!string.IsNullOrEmpty(it.ImageUrl)) w.Write("<img src=\"" + Html.A(ResolveUrl(it.ImageUrl)) + "\" alt=\"\" />");
            if (!string.IsNullOrEmpty(it.Text)) w.Write("<span class=\"rtbText\">" + Html.T(it.Text) + "</span>");
            w.Write("</a> ");
        }

        protected override void RenderContents(HtmlTextWriter w)
        {
            for (int i = 0; i < Items.Count; i++)
            {
                var d = Items[i] as RadToolBarDropDown;
                if (d == null) { RenderButton(w, Items[i], i.ToString()); continue; }
                if (!d.Visible) continue;
                w.Write("<span class=\"rtbDropDown\"" + Html.Attrs(d) + ">");
                if (!string.IsNullOrEmpty(d.ImageUrl)) w.Write("<img src=\"" + Html.A(ResolveUrl(d.ImageUrl)) + "\" alt=\"\" />");
                w.Write(Html.T(d.Text) + " ");
                for (int j = 0; j < d.Buttons.Count; j++)
                {
                    if (!d.Enabled) d.Buttons[j].Enabled = false;
                    RenderButton(w, d.Buttons[j], i + "." + j);
                }
                w.Write("</span>");
            }
        }
    }

    // ---- tree view ---------------------------------------------------------------------------
    public enum TreeNodeCheckState { Unchecked, Checked, Indeterminate }
    public enum TreeNodeExpandMode { ClientSide, ServerSide, ServerSideCallBack, WebService }
    public delegate void RadTreeViewEventHandler(object sender, RadTreeNodeEventArgs e);
    public class RadTreeNodeEventArgs : EventArgs
    {
        public RadTreeNodeEventArgs(RadTreeNode node) { Node = node; }
        public RadTreeNode Node { get; private set; }
    }

    public class RadTreeNodeData
    {
        public string Text { get; set; }
        public string Value { get; set; }
        public string ImageUrl { get; set; }
        public string ExpandedImageUrl { get; set; }
        public string NavigateUrl { get; set; }
        public string ToolTip { get; set; }
        public TreeNodeExpandMode ExpandMode { get; set; }
        public IDictionary<string, object> Attributes { get; } = new Dictionary<string, object>();
    }

    public class RadTreeNodeCollection : Collection<RadTreeNode>
    {
        private readonly RadTreeNode m_Parent;
        internal RadTreeView m_Tree;
        public RadTreeNodeCollection(RadTreeNode parent) { m_Parent = parent; }
        public RadTreeNodeCollection() { }
        protected override void InsertItem(int index, RadTreeNode item)
        {
            item.ParentNode = m_Parent;
            item.TreeViewInternal = m_Tree ?? m_Parent?.TreeViewInternal;
            base.InsertItem(index, item);
        }
        public RadTreeNode FindNode(Predicate<RadTreeNode> match)
        {
            foreach (RadTreeNode n in this)
            {
                if (match(n)) return n;
                RadTreeNode c = n.Nodes.FindNode(match);
                if (c != null) return c;
            }
            return null;
        }
        public RadTreeNode FindNodeByValue(string value) { return FindNode(n => n.Value == value); }
        public RadTreeNode FindNodeByText(string text) { return FindNode(n => n.Text == text); }
    }

    [ParseChildren(true)]
    public class RadTreeNode : WebControl
    {
        public RadTreeNode() { Nodes = new RadTreeNodeCollection(this); }
        public RadTreeNode(string text) : this() { Text = text; }
        public RadTreeNode(string text, string value) : this() { Text = text; Value = value; }
        public RadTreeNode(string text, string value, string navigateUrl) : this(text, value) { NavigateUrl = navigateUrl; }
        public string Text { get; set; }
        public string Value { get { return m_Value ?? Text; } set { m_Value = value; } }
        private string m_Value;
        public string ImageUrl { get; set; }
        public string ExpandedImageUrl { get; set; }
        public string NavigateUrl { get; set; }
        public string Target { get; set; }
        public bool Expanded { get; set; }
        public bool Selected { get; set; }
        public bool Checked { get; set; }
        public bool Checkable { get; set; } = true;
        public TreeNodeExpandMode ExpandMode { get; set; }
        [PersistenceMode(PersistenceMode.InnerProperty)] public RadTreeNodeCollection Nodes { get; private set; }
        public RadTreeNode ParentNode { get; internal set; }
        internal RadTreeView TreeViewInternal;
        public RadTreeView TreeView { get { return TreeViewInternal; } }
        public int Level { get { return ParentNode == null ? 0 : ParentNode.Level + 1; } }
        public int Index { get { return ParentNode == null ? (TreeView == null ? 0 : TreeView.Nodes.IndexOf(this)) : ParentNode.Nodes.IndexOf(this); } }
        public string FullPath { get { return ParentNode == null ? Text : ParentNode.FullPath + "/" + Text; } }
        public TreeNodeCheckState CheckState
        {
            get
            {
                if (Nodes.Count == 0) return Checked ? TreeNodeCheckState.Checked : TreeNodeCheckState.Unchecked;
                var all = GetAllNodes();
                int n = all.Count(x => x.Checked);
                if (Checked && n == all.Count) return TreeNodeCheckState.Checked;
                return n > 0 || Checked ? TreeNodeCheckState.Indeterminate : TreeNodeCheckState.Unchecked;
            }
        }
        public IList<RadTreeNode> GetAllNodes()
        {
            var all = new List<RadTreeNode>();
            foreach (RadTreeNode n in Nodes) { all.Add(n); all.AddRange(n.GetAllNodes()); }
            return all;
        }
        /// <summary>Takes the node out of its parent node or tree.</summary>
        public void Remove()
        {
            if (ParentNode != null) ParentNode.Nodes.Remove(this);
            else if (TreeView != null) TreeView.Nodes.Remove(this);
        }
        internal string Path { get { return (ParentNode == null ? "" : ParentNode.Path + "_") + Index; } }

        internal object Save()
        {
            return new object[] { Text, m_Value, ImageUrl, ExpandedImageUrl, NavigateUrl, Expanded, Selected, Checked, Checkable, (int)ExpandMode, ToolTip, Enabled, Html.SaveAttrs(this), Nodes.Select(n => n.Save()).ToArray() };
        }
        internal static RadTreeNode Load(object state)
        {
            var o = (object[])state;
            var n = new RadTreeNode { Text = (string)o[0], m_Value = (string)o[1], ImageUrl = (string)o[2], ExpandedImageUrl = (string)o[3], NavigateUrl = (string)o[4], Expanded = (bool)o[5], Selected = (bool)o[6], Checked = (bool)o[7], Checkable = (bool)o[8], ExpandMode = (TreeNodeExpandMode)o[9], ToolTip = (string)o[10], Enabled = (bool)o[11] };
            Html.LoadAttrs(n, (Hashtable)o[12]);
            foreach (object c in (object[])o[13]) n.Nodes.Add(Load(c));
            return n;
        }
    }

    public class TreeViewWebServiceSettings { public string Path { get; set; } public string Method { get; set; } }

    [ParseChildren(true), PersistChildren(false)]
    public class RadTreeView : WebControl, IPostBackEventHandler, IPostBackDataHandler, INamingContainer
    {
        public RadTreeView() : base(HtmlTextWriterTag.Div) { Nodes = new RadTreeNodeCollection { m_Tree = this }; }
        [PersistenceMode(PersistenceMode.InnerProperty)] public RadTreeNodeCollection Nodes { get; private set; }
        public bool CheckBoxes { get; set; }
        public bool MultipleSelect { get; set; }
        public string Skin { get; set; }
        public string OnClientNodeClicked { get; set; }
        public string OnClientNodeChecked { get; set; }
        public string OnClientNodePopulating { get; set; }
        [PersistenceMode(PersistenceMode.InnerProperty)] public TreeViewWebServiceSettings WebServiceSettings { get; } = new TreeViewWebServiceSettings();
        public event RadTreeViewEventHandler NodeExpand;
        public event RadTreeViewEventHandler NodeClick;
        public event RadTreeViewEventHandler NodeCheck;

        public IList<RadTreeNode> GetAllNodes()
        {
            var all = new List<RadTreeNode>();
            foreach (RadTreeNode n in Nodes) { all.Add(n); all.AddRange(n.GetAllNodes()); }
            return all;
        }
        public IList<RadTreeNode> CheckedNodes { get { return GetAllNodes().Where(n => n.Checked).ToList(); } }
        public IList<RadTreeNode> SelectedNodes { get { return GetAllNodes().Where(n => n.Selected).ToList(); } }
        public RadTreeNode SelectedNode { get { return GetAllNodes().FirstOrDefault(n => n.Selected); } }
        public string SelectedValue { get { var n = SelectedNode; return n == null ? "" : n.Value; } }
        public RadTreeNode FindNodeByValue(string value) { return Nodes.FindNodeByValue(value); }
        public RadTreeNode FindNodeByValue(string value, bool ignoreCase) { return Nodes.FindNode(n => string.Equals(n.Value, value, ignoreCase ? StringComparison.OrdinalIgnoreCase : StringComparison.Ordinal)); }
        public RadTreeNode FindNodeByText(string text) { return Nodes.FindNodeByText(text); }
        public void CollapseAllNodes() { foreach (var n in GetAllNodes()) n.Expanded = false; }
        public void UncheckAllNodes() { foreach (var n in GetAllNodes()) n.Checked = false; }
        public void ClearSelectedNodes() { foreach (var n in GetAllNodes()) n.Selected = false; }

        private RadTreeNode ByPath(string path)
        {
            RadTreeNodeCollection nodes = Nodes;
            RadTreeNode n = null;
            foreach (string p in path.Split('_'))
            {
                int i;
                if (!int.TryParse(p, out i) || i < 0 || i >= nodes.Count) return null;
                n = nodes[i]; nodes = n.Nodes;
            }
            return n;
        }

        protected override object SaveViewState() { return new Pair(base.SaveViewState(), Nodes.Select(n => n.Save()).ToArray()); }
        protected override void LoadViewState(object state)
        {
            var p = (Pair)state;
            base.LoadViewState(p.First);
            Nodes.Clear();
            foreach (object n in (object[])p.Second) Nodes.Add(RadTreeNode.Load(n));
        }

        bool IPostBackDataHandler.LoadPostData(string key, NameValueCollection post)
        {
            // A node clicked on the client is selected before Load, as Telerik's posted client state has it.
            string arg = post["__EVENTTARGET"] == UniqueID ? post["__EVENTARGUMENT"] ?? "" : "";
            RadTreeNode clicked = arg.StartsWith("click:") ? ByPath(arg.Substring(6)) : null;
            if (clicked != null) { if (!MultipleSelect) ClearSelectedNodes(); clicked.Selected = true; }
            if (!CheckBoxes || post[key] == null) return false;
            var paths = new HashSet<string>(post[key].Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries));
            foreach (var n in GetAllNodes()) n.Checked = paths.Contains(n.Path);
            return false;
        }
        void IPostBackDataHandler.RaisePostDataChangedEvent() { }

        protected virtual void OnNodeExpand(RadTreeNodeEventArgs e) { NodeExpand?.Invoke(this, e); }
        void IPostBackEventHandler.RaisePostBackEvent(string arg)
        {
            int p = arg.IndexOf(':');
            if (p < 0) return;
            RadTreeNode n = ByPath(arg.Substring(p + 1));
            if (n == null) return;
            switch (arg.Substring(0, p))
            {
                case "expand":
                    if (n.Expanded) { n.Expanded = false; break; }
                    n.Expanded = true;
                    if (n.Nodes.Count == 0 && NodeExpand != null) OnNodeExpand(new RadTreeNodeEventArgs(n));
                    break;
                case "click":
                    if (!MultipleSelect) ClearSelectedNodes();
                    n.Selected = true;
                    NodeClick?.Invoke(this, new RadTreeNodeEventArgs(n));
                    break;
                case "check":
                    NodeCheck?.Invoke(this, new RadTreeNodeEventArgs(n));
                    break;
            }
        }

        protected override void OnPreRender(EventArgs e)
        {
            base.OnPreRender(e);
            if (Page == null) return;
            Page.ClientScript.GetPostBackEventReference(this, "");
            Page.RegisterRequiresPostBack(this);
            // WebService expand mode: the children come from WebServiceSettings' page or web method, with the context that
            // the OnClientNodePopulating function fills.
            Page.ClientScript.RegisterClientScriptBlock(typeof(RadTreeView), "ws",
                "function RadTreeView_ws(a,url,text,value,name,pop){var li=a.parentNode;if(li.getElementsByTagName('ul').length){var u=li.getElementsByTagName('ul')[0];u.style.display=u.style.display=='none'?'':'none';return false;}" +
                "var x=new XMLHttpRequest();x.open('POST',url,true);x.setRequestHeader('Content-Type','application/json; charset=utf-8');x.onreadystatechange=function(){if(x.readyState!=4||x.status!=200)return;" +
                "var d=JSON.parse(x.responseText);d=d.d||d;var u=document.createElement('ul');u.className='rtUL';for(var i=0;i<d.length;i++){var n=d[i],c=document.createElement('li');c.className='rtLI';var h='';" +
                "if(n.ExpandMode==3)h+='<a href=\"#\" class=\"rtPlus\">+</a> ';if(name)h+='<input type=\"checkbox\" name=\"'+name+'\" value=\"\" /> ';if(n.ImageUrl)h+='<img src=\"'+n.ImageUrl+'\" alt=\"\" /> ';c.innerHTML=h+'<span class=\"rtIn\"></span>';" +
                "c.lastChild.appendChild(document.createTextNode(n.Text));c.setAttribute('data-value',n.Value);if(n.ExpandMode==3){(function(nn){c.firstChild.onclick=function(){return RadTreeView_ws(this,url,nn.Text,nn.Value,name,pop);};})(n);}u.appendChild(c);}li.appendChild(u);a.innerHTML='-';};" +
                "var ctx={};if(pop&&window[pop])window[pop](null,{get_context:function(){return ctx;}});x.send(JSON.stringify({node:{Text:text,Value:value,ExpandMode:3},context:ctx}));return false;}", true);
        }

        private void RenderNodes(HtmlTextWriter w, RadTreeNodeCollection nodes, bool show)
        {
            if (nodes.Count == 0) return;
            w.Write("<ul class=\"rtUL\"" + (show ? "" : " style=\"display:none\"") + ">");
            foreach (RadTreeNode n in nodes)
            {
                if (!n.Visible) continue;
                string path = n.Path;
                bool canExpand = n.Nodes.Count > 0 || n.ExpandMode != TreeNodeExpandMode.ClientSide;
                w.Write("<li class=\"rtLI\" data-value=\"" + Html.A(n.Value) + "\"" + Html.Attrs(n) + ">");
                if (canExpand)
                {
                    string url = string.IsNullOrEmpty(WebServiceSettings.Method) ? null : ResolveUrl(WebServiceSettings.Path ?? "") + "/" + WebServiceSettings.Method;
                    string toggle = n.Nodes.Count == 0 && n.ExpandMode == TreeNodeExpandMode.WebService && url != null
                        ? "return RadTreeView_ws(this,'" + Html.Js(url) + "','" + Html.Js(n.Text) + "','" + Html.Js(n.Value) + "','" + (CheckBoxes ? UniqueID : "") + "','" + Html.Js(OnClientNodePopulating ?? "") + "');"
                        : n.Nodes.Count > 0
                        ? "var u=this.parentNode.getElementsByTagName('ul')[0];if(u){u.style.display=u.style.display=='none'?'':'none';this.innerHTML=u.style.display=='none'?'+':'-';}return false;"
                        : Page.ClientScript.GetPostBackEventReference(this, "expand:" + path) + ";return false;";
                    w.Write("<a href=\"#\" class=\"rtPlus\" onclick=\"" + Html.A(toggle) + "\">" + (n.Expanded && n.Nodes.Count > 0 ? "-" : "+") + "</a> ");
                }
                if (CheckBoxes && n.Checkable)
                {
                    string check = NodeCheck != null ? " onclick=\"" + Html.A(Page.ClientScript.GetPostBackEventReference(this, "check:" + path)) + "\"" : "";
                    w.Write("<input type=\"checkbox\" name=\"" + UniqueID + "\" value=\"" + path + "\"" + (n.Checked ? " checked=\"checked\"" : "") + (n.Enabled && Enabled ? "" : " disabled=\"disabled\"") + check + " /> ");
                }
                string img = n.Expanded && !string.IsNullOrEmpty(n.ExpandedImageUrl) ? n.ExpandedImageUrl : n.ImageUrl;
                if (!string.IsNullOrEmpty(img)) w.Write("<img src=\"" + Html.A(ResolveUrl(img)) + "\" alt=\"\" /> ");
                string href = !string.IsNullOrEmpty(n.NavigateUrl) ? n.NavigateUrl : "javascript:" + Page.ClientScript.GetPostBackEventReference(this, "click:" + path);
                w.Write("<a class=\"rtIn" + (n.Selected ? " rtSelected" : "") + "\" href=\"" + Html.A(href) + "\"" + (n.Target != null ? " target=\"" + Html.A(n.Target) + "\"" : "") + ">" + n.Text + "</a>"); // node text is markup, as in Telerik's tree
                RenderNodes(w, n.Nodes, n.Expanded);
                w.Write("</li>");
            }
            w.Write("</ul>");
        }

        protected override void RenderContents(HtmlTextWriter w)
        {
            if (CheckBoxes) w.Write("<input type=\"hidden\" name=\"" + UniqueID + "\" value=\"\" />");
            RenderNodes(w, Nodes, true);
        }
    }

    // ---- panel bar (menu) --------------------------------------------------------------------
    public class RadPanelItemCollection : Collection<RadPanelItem>
    {
        public RadPanelItem FindItemByValue(string v) { return this.FirstOrDefault(i => i.Value == v); }
    }
    [ParseChildren(true)]
    public class RadPanelItem : WebControl
    {
        public RadPanelItem() { }
        public RadPanelItem(string text) { Text = text; }
        public RadPanelItem(string text, string navigateUrl) { Text = text; NavigateUrl = navigateUrl; }
        public string Text { get; set; }
        public string Value { get; set; }
        public string NavigateUrl { get; set; }
        public string ImageUrl { get; set; }
        public string Target { get; set; }
        public bool Expanded { get; set; }
        public bool Selected { get; set; }
        public bool IsSeparator { get; set; }
        public string ClickedCssClass { get; set; }
        public string SelectedCssClass { get; set; }
        [PersistenceMode(PersistenceMode.InnerProperty)] public RadPanelItemCollection Items { get; } = new RadPanelItemCollection();
    }
    [ParseChildren(true), PersistChildren(false)]
    public class RadPanelBar : WebControl
    {
        public RadPanelBar() : base(HtmlTextWriterTag.Div) { }
        [PersistenceMode(PersistenceMode.InnerProperty)] public RadPanelItemCollection Items { get; } = new RadPanelItemCollection();
        public string Skin { get; set; }
        public string ExpandMode { get; set; }
        private void RenderItems(HtmlTextWriter w, RadPanelItemCollection items, bool show)
        {
            if (items.Count == 0) return;
            w.Write("<ul class=\"rpGroup\"" + (show ? "" : " style=\"display:none\"") + ">");
            foreach (RadPanelItem it in items)
            {
                if (!it.Visible) continue;
                if (it.IsSeparator) { w.Write("<li class=\"rpSeparator\"></li>"); continue; }
                string css = (it.CssClass + " " + (it.Selected ? it.SelectedCssClass : "")).Trim();
                string click = it.Items.Count > 0 ? " onclick=\"var u=this.parentNode.getElementsByTagName('ul')[0];if(u)u.style.display=u.style.display=='none'?'':'none';return false;\"" : "";
                w.Write("<li" + (css != "" ? " class=\"" + Html.A(css) + "\"" : "") + "><a href=\"" + Html.A(string.IsNullOrEmpty(it.NavigateUrl) ? "#" : ResolveUrl(it.NavigateUrl)) + "\"" + (string.IsNullOrEmpty(it.ToolTip) ? "" : " title=\"" + Html.A(it.ToolTip) + "\"") + (it.Target != null ? " target=\"" + Html.A(it.Target) + "\"" : "") + click + ">");
                if (!string.IsNullOrEmpty(it.ImageUrl)) w.Write("<img src=\"" + Html.A(ResolveUrl(it.ImageUrl)) + "\" alt=\"\" /> ");
                w.Write(Html.T(it.Text) + "</a>");
                RenderItems(w, it.Items, it.Expanded || it.Items.Any(c => c.Selected));
                w.Write("</li>");
            }
            w.Write("</ul>");
        }
        protected override void RenderContents(HtmlTextWriter w) { RenderItems(w, Items, true); }
    }

    // ---- tabs and pages ----------------------------------------------------------------------
    public class RadTab : WebControl
    {
        public RadTab() { }
        public RadTab(string text) { Text = text; }
        public string Text { get; set; }
        public string Value { get; set; }
        public string PageViewID { get; set; }
        public string NavigateUrl { get; set; }
        public bool Selected { get; set; }
    }
    public class RadTabCollection : Collection<RadTab>
    {
    }

    [ParseChildren(true), PersistChildren(false)]
    public class RadTabStrip : WebControl, IPostBackDataHandler
    {
        public RadTabStrip() : base(HtmlTextWriterTag.Div) { }
        [PersistenceMode(PersistenceMode.InnerProperty)] public RadTabCollection Tabs { get; } = new RadTabCollection();
        public string MultiPageID { get; set; }
        public string Skin { get; set; }
        public string OnClientTabSelected { get; set; }
        public int SelectedIndex
        {
            get { object o = ViewState["si"]; if (o != null) return (int)o; for (int i = 0; i < Tabs.Count; i++) if (Tabs[i].Selected) return i; return Tabs.Count > 0 ? 0 : -1; }
            set { ViewState["si"] = value; }
        }
        private RadMultiPage MultiPage { get { return string.IsNullOrEmpty(MultiPageID) ? null : NamingContainer.FindControl(MultiPageID) as RadMultiPage; } }
        bool IPostBackDataHandler.LoadPostData(string key, NameValueCollection post)
        {
            int i;
            if (int.TryParse(post[key], out i)) SelectedIndex = i;
            return false;
        }
        void IPostBackDataHandler.RaisePostDataChangedEvent() { }
        protected override void OnPreRender(EventArgs e)
        {
            base.OnPreRender(e);
            var mp = MultiPage;
            if (mp != null) mp.SelectedIndex = SelectedIndex;
            if (Page != null) Page.ClientScript.RegisterClientScriptBlock(typeof(RadTabStrip), "tabs",
                "function RadTabStrip_select(a,id,mp,i){var h=document.getElementById(id+'_si');h.value=i;var t=a.parentNode.getElementsByTagName('a');for(var j=0;j<t.length;j++)t[j].className=j==i?'rtsLink rtsSelected':'rtsLink';" +
                "var m=document.getElementById(mp);if(m){var v=0;for(var k=0;k<m.childNodes.length;k++){var c=m.childNodes[k];if(c.nodeType==1){c.style.display=v==i?'':'none';v++;}}}return false;}", true);
        }
        protected override void RenderContents(HtmlTextWriter w)
        {
            var mp = MultiPage;
            int sel = SelectedIndex;
            w.Write("<input type=\"hidden\" id=\"" + ClientID + "_si\" name=\"" + UniqueID + "\" value=\"" + sel + "\" />");
            for (int i = 0; i < Tabs.Count; i++)
            {
                RadTab t = Tabs[i];
                if (!t.Visible) continue;
                string click = string.IsNullOrEmpty(t.NavigateUrl) ? " onclick=\"return RadTabStrip_select(this,'" + ClientID + "','" + (mp == null ? "" : mp.ClientID) + "'," + i + ");\"" : "";
                w.Write("<a href=\"" + Html.A(string.IsNullOrEmpty(t.NavigateUrl) ? "#" : t.NavigateUrl) + "\" class=\"rtsLink" + (i == sel ? " rtsSelected" : "") + "\"" + click + ">" + Html.T(t.Text) + "</a> ");
            }
        }
    }

    [ParseChildren(false), PersistChildren(true)]
    public class RadMultiPage : WebControl
    {
        public RadMultiPage() : base(HtmlTextWriterTag.Div) { }
        public int SelectedIndex { get { object o = ViewState["si"]; return o == null ? 0 : (int)o; } set { ViewState["si"] = value; } }
        public IList<RadPageView> PageViews { get { return Controls.OfType<RadPageView>().ToList(); } }
        protected override void RenderContents(HtmlTextWriter w)
        {
            var views = PageViews;
            for (int i = 0; i < views.Count; i++) { if (i == SelectedIndex) views[i].Style.Remove("display"); else views[i].Style["display"] = "none"; }
            foreach (Control c in Controls) if (c is RadPageView) c.RenderControl(w);
        }
    }
    public class RadPageView : Panel { public bool Selected { get; set; } }

    // ---- layout ------------------------------------------------------------------------------
    public enum Orientation { Vertical, Horizontal }
    public class RadSplitter : Panel
    {
        public Orientation Orientation { get; set; }
        public string Skin { get; set; }
        protected override void AddAttributesToRender(HtmlTextWriter writer)
        {
            Style["display"] = "flex";
            Style["flex-direction"] = Orientation == Orientation.Horizontal ? "column" : "row";
            base.AddAttributesToRender(writer);
        }
    }
    public class RadPane : Panel
    {
        public string ContentUrl { get; set; }
        public string Scrolling { get; set; }
        public bool Collapsed { get; set; }
        public Unit MinWidth { get; set; }
        public Unit MinHeight { get; set; }
        protected override void AddAttributesToRender(HtmlTextWriter writer)
        {
            Style["overflow"] = "auto";
            if (Width.IsEmpty && Height.IsEmpty) Style["flex"] = "1";
            base.AddAttributesToRender(writer);
        }
        protected override void RenderContents(HtmlTextWriter writer)
        {
            if (!string.IsNullOrEmpty(ContentUrl))
                writer.Write("<iframe name=\"" + ID + "\" id=\"RAD_SPLITTER_PANE_EXT_CONTENT_" + ClientID + "\" src=\"" + Html.A(ResolveUrl(ContentUrl)) + "\" style=\"border:0;width:100%;height:100%\"></iframe>");
            base.RenderContents(writer);
        }
    }
    public class RadSplitBar : WebControl
    {
        public RadSplitBar() : base(HtmlTextWriterTag.Div) { }
        public string CollapseMode { get; set; }
    }

    // ---- inputs ------------------------------------------------------------------------------
    public class RadNumericTextBox : TextBox
    {
        // Kept in view state (as Telerik does), so the bounds hold on postback too.
        public double MaxValue { get { object o = ViewState["max"]; return o == null ? double.MaxValue : (double)o; } set { ViewState["max"] = value; } }
        public double MinValue { get { object o = ViewState["min"]; return o == null ? double.MinValue : (double)o; } set { ViewState["min"] = value; } }
        public string Skin { get; set; }
        public double? Value
        {
            get { double d; return double.TryParse(Text, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.CurrentCulture, out d) ? Math.Max(MinValue, Math.Min(MaxValue, d)) : (double?)null; }
            set { Text = value.HasValue ? value.Value.ToString(System.Globalization.CultureInfo.CurrentCulture) : ""; }
        }
    }

    public class RadDatePicker : TextBox
    {
        public DateTime MinDate { get; set; } = new DateTime(1980, 1, 1);
        public DateTime MaxDate { get; set; } = new DateTime(2099, 12, 31);
        public string Skin { get; set; }
        public DateTime? SelectedDate
        {
            get
            {
                DateTime d;
                if (!DateTime.TryParse(Text, System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out d)) return null;
                return d < MinDate ? MinDate : d > MaxDate ? MaxDate : d;
            }
            set { Text = value.HasValue ? value.Value.ToString("yyyy-MM-dd") : ""; }
        }
    }

    /// <summary>A challenge code kept in session and typed back by the user.</summary>
    public class RadCaptcha : WebControl, IValidator
    {
        private static readonly Random s_Random = new Random();
        private bool m_Valid = true;
        public RadCaptcha() : base(HtmlTextWriterTag.Div) { }
        public string CaptchaLinkButtonText { get; set; }
        public string CaptchaTextBoxLabel { get; set; }
        public string ErrorMessage { get; set; }
        public string ValidationGroup { get; set; }
        public bool IsValid { get { return m_Valid; } set { m_Valid = value; } }
        private string Key { get { return "RadCaptcha_" + UniqueID; } }
        protected override void OnInit(EventArgs e) { base.OnInit(e); if (Page != null) Page.Validators.Add(this); }
        public void Validate()
        {
            if (!Visible || !Enabled) { m_Valid = true; return; }
            string expected = Page.Session[Key] as string;
            string typed = (Page.Request.Form[UniqueID] ?? "").Trim();
            m_Valid = expected != null && string.Equals(expected, typed, StringComparison.OrdinalIgnoreCase);
        }
        protected override void RenderContents(HtmlTextWriter w)
        {
            const string chars = "ABCDEFGHJKLMNPQRSTUVWXYZ23456789";
            char[] code = new char[5];
            lock (s_Random) for (int i = 0; i < code.Length; i++) code[i] = chars[s_Random.Next(chars.Length)];
            Page.Session[Key] = new string(code);
            w.Write("<span class=\"rcCaptchaCode\" style=\"font-family:monospace;letter-spacing:4px\">" + new string(code) + "</span><br />");
            w.Write("<label for=\"" + ClientID + "_t\">" + Html.T(CaptchaTextBoxLabel) + "</label> <input type=\"text\" id=\"" + ClientID + "_t\" name=\"" + UniqueID + "\" autocomplete=\"off\" />");
            if (!m_Valid) w.Write(" <span class=\"rcError\" style=\"color:red\">" + Html.T(ErrorMessage) + "</span>");
        }
    }

    public class RadListBoxItem : WebControl
    {
        public RadListBoxItem() { }
        public RadListBoxItem(string text) { Text = text; }
        public RadListBoxItem(string text, string value) { Text = text; Value = value; }
        public string Text { get; set; }
        public string Value { get { return m_Value ?? Text; } set { m_Value = value; } }
        private string m_Value;
        public bool Selected { get; set; }
    }
    public class RadListBoxItemCollection : Collection<RadListBoxItem>
    {
        public RadListBoxItem FindItemByValue(string v) { return this.FirstOrDefault(i => i.Value == v); }
    }
    [ParseChildren(true), PersistChildren(false)]
    public class RadListBox : WebControl, IPostBackDataHandler
    {
        public RadListBox() : base(HtmlTextWriterTag.Select) { }
        [PersistenceMode(PersistenceMode.InnerProperty)] public RadListBoxItemCollection Items { get; } = new RadListBoxItemCollection();
        public string Skin { get; set; }
        public IList<RadListBoxItem> SelectedItems { get { return Items.Where(i => i.Selected).ToList(); } }
        protected override object SaveViewState() { return new Pair(base.SaveViewState(), Items.Select(i => new object[] { i.Text, i.Value, i.Selected }).ToArray()); }
        protected override void LoadViewState(object state)
        {
            var p = (Pair)state;
            base.LoadViewState(p.First);
            Items.Clear();
            foreach (object[] o in (object[])p.Second) Items.Add(new RadListBoxItem((string)o[0], (string)o[1]) { Selected = (bool)o[2] });
        }
        bool IPostBackDataHandler.LoadPostData(string key, NameValueCollection post)
        {
            var v = post.GetValues(key) ?? new string[0];
            foreach (var i in Items) i.Selected = v.Contains(i.Value);
            return false;
        }
        void IPostBackDataHandler.RaisePostDataChangedEvent() { }
        protected override void AddAttributesToRender(HtmlTextWriter writer)
        {
            writer.AddAttribute(HtmlTextWriterAttribute.Name, UniqueID);
            writer.AddAttribute("multiple", "multiple");
            writer.AddAttribute("size", Math.Max(4, Items.Count).ToString());
            base.AddAttributesToRender(writer);
        }
        protected override void RenderContents(HtmlTextWriter w)
        {
            foreach (var i in Items) w.Write("<option value=\"" + Html.A(i.Value) + "\"" + (i.Selected ? " selected=\"selected\"" : "") + ">" + Html.T(i.Text) + "</option>");
        }
    }

    public class UploadedFile
    {
        private readonly HttpPostedFile m_File;
        public UploadedFile(HttpPostedFile file) { m_File = file; }
        public string FileName { get { return m_File.FileName; } }
        public int ContentLength { get { return m_File.ContentLength; } }
        public string ContentType { get { return m_File.ContentType; } }
        public Stream InputStream { get { return m_File.InputStream; } }
        public string GetName() { return Path.GetFileName(m_File.FileName); }
        public string GetExtension() { return Path.GetExtension(m_File.FileName); }
        public void SaveAs(string fileName) { m_File.SaveAs(fileName); }
    }
    public class UploadedFileCollection : ReadOnlyCollection<UploadedFile>
    {
        public UploadedFileCollection(IList<UploadedFile> files) : base(files) { }
    }
    public class RadAsyncUpload : WebControl
    {
        public RadAsyncUpload() : base(HtmlTextWriterTag.Input) { }
        [TypeConverter(typeof(StringArrayConverter))] public string[] AllowedFileExtensions { get; set; } = new string[0];
        public string Skin { get; set; }
        public UploadedFileCollection UploadedFiles
        {
            get
            {
                var list = new List<UploadedFile>();
                HttpFileCollection files = Page?.Request.Files;
                if (files != null)
                    for (int i = 0; i < files.Count; i++)
                        if (files.AllKeys[i] == UniqueID && files[i].ContentLength > 0)
                        {
                            var f = new UploadedFile(files[i]);
                            if (AllowedFileExtensions.Length == 0 || AllowedFileExtensions.Any(x => string.Equals(x, f.GetExtension(), StringComparison.OrdinalIgnoreCase)))
                                list.Add(f);
                        }
                return new UploadedFileCollection(list);
            }
        }
        protected override void OnPreRender(EventArgs e)
        {
            base.OnPreRender(e);
            if (Page != null && Page.Form != null) Page.Form.Enctype = "multipart/form-data";
        }
        protected override void AddAttributesToRender(HtmlTextWriter writer)
        {
            writer.AddAttribute(HtmlTextWriterAttribute.Type, "file");
            writer.AddAttribute(HtmlTextWriterAttribute.Name, UniqueID);
            if (AllowedFileExtensions.Length > 0) writer.AddAttribute("accept", string.Join(",", AllowedFileExtensions));
            base.AddAttributesToRender(writer);
        }
    }

    // ---- page-level pieces -------------------------------------------------------------------
    [Flags]
    public enum FormDecoratorDecoratedControls { None = 0, Buttons = 1, CheckBoxes = 2, RadioButtons = 4, Scrollbars = 8, Textbox = 16, Textarea = 32, Fieldset = 64, Label = 128, H4H5H6 = 256, Select = 512, Zone = 1024, GridFormDetailsViews = 2048, ValidationSummary = 4096, LoginControls = 8192, Default = 31, All = 16383 }
    public class RadFormDecorator : Control
    {
        public FormDecoratorDecoratedControls DecoratedControls { get; set; } = FormDecoratorDecoratedControls.Default;
        public string Skin { get; set; }
        public string DecorationZoneID { get; set; }
        public FormDecoratorDecoratedControls ControlsToSkip { get; set; }
    }

    public class RadScriptManager : ScriptManager
    {
        protected override void OnPreRender(EventArgs e) { base.OnPreRender(e); Html.RegisterCore(Page); }
    }

    public class RadScriptBlock : Control { }

    public class AjaxUpdatedControl
    {
        public AjaxUpdatedControl() { }
        public AjaxUpdatedControl(string controlId, string loadingPanelId) { ControlID = controlId; LoadingPanelID = loadingPanelId; }
        public string ControlID { get; set; }
        public string LoadingPanelID { get; set; }
    }
    public class AjaxUpdatedControlsCollection : Collection<AjaxUpdatedControl> { }
    public class AjaxSetting
    {
        public string AjaxControlID { get; set; }
        [PersistenceMode(PersistenceMode.InnerProperty)] public AjaxUpdatedControlsCollection UpdatedControls { get; } = new AjaxUpdatedControlsCollection();
    }
    public class AjaxSettingsCollection : Collection<AjaxSetting> { }
    public class AjaxClientEvents { public string OnRequestStart { get; set; } public string OnResponseEnd { get; set; } }

    /// <summary>Stands for the AJAX manager: requests are ordinary full postbacks here.</summary>
    [ParseChildren(true), PersistChildren(false)]
    public class RadAjaxManager : Control
    {
        [PersistenceMode(PersistenceMode.InnerProperty)] public AjaxSettingsCollection AjaxSettings { get; } = new AjaxSettingsCollection();
        [PersistenceMode(PersistenceMode.InnerProperty)] public AjaxClientEvents ClientEvents { get; } = new AjaxClientEvents();
        public string DefaultLoadingPanelID { get; set; }
        public bool EnableAJAX { get; set; }
    }
    public class RadAjaxPanel : Panel
    {
        public string LoadingPanelID { get; set; }
        public bool EnableAJAX { get; set; }
        public string ClientEvents { get; set; }
    }
    public class RadAjaxLoadingPanel : Panel
    {
        public string Skin { get; set; }
        public bool IsSticky { get; set; }
        protected override void AddAttributesToRender(HtmlTextWriter writer)
        {
            Style["display"] = "none";
            base.AddAttributesToRender(writer);
        }
    }

    // ---- windows ----------------------------------------------------------------------------
    /// <summary>A dialog window: an iframe on NavigateUrl, shown by radopen or VisibleOnPageLoad.</summary>
    public class RadWindow : WebControl
    {
        public RadWindow() : base(HtmlTextWriterTag.Div) { }
        public string NavigateUrl { get; set; }
        public string Title { get; set; }
        public bool Modal { get; set; }
        public bool VisibleOnPageLoad { get; set; }
        public string Behaviors { get; set; }
        public string OnClientClose { get; set; }
        protected override void AddAttributesToRender(HtmlTextWriter writer)
        {
            if (!VisibleOnPageLoad) Style["display"] = "none";
            base.AddAttributesToRender(writer);
        }
        protected override void RenderContents(HtmlTextWriter w)
        {
            w.Write("<div class=\"rwTitle\">" + Html.T(Title) + " <a href=\"#\" onclick=\"this.parentNode.parentNode.style.display='none';return false;\">x</a></div>");
            w.Write("<iframe name=\"" + Html.A(ID) + "\" src=\"" + Html.A(string.IsNullOrEmpty(NavigateUrl) ? "about:blank" : ResolveUrl(NavigateUrl)) + "\" style=\"border:0;width:100%;height:100%\"></iframe>");
        }
    }
    public class RadWindowCollection : Collection<RadWindow> { }

    /// <summary>Holds the page's windows and gives the client radopen, radalert and radconfirm.</summary>
    [ParseChildren(true), PersistChildren(false)]
    public class RadWindowManager : WebControl
    {
        public RadWindowManager() : base(HtmlTextWriterTag.Div) { }
        [PersistenceMode(PersistenceMode.InnerProperty)] public RadWindowCollection Windows { get; } = new RadWindowCollection();
        public string Skin { get; set; }
        protected override void CreateChildControls() { Controls.Clear(); foreach (RadWindow w in Windows) Controls.Add(w); }
        protected override void OnPreRender(EventArgs e)
        {
            EnsureChildControls();
            base.OnPreRender(e);
            if (Page != null) Page.ClientScript.RegisterClientScriptBlock(typeof(RadWindowManager), "wnd",
                "function radopen(url,name){var f=name&&document.getElementsByName(name)[0];if(f&&f.tagName=='IFRAME'){if(url)f.src=url;f.parentNode.style.display='';return {close:function(){f.parentNode.style.display='none';}};}" +
                "var w=window.open(url||'about:blank',name||'_blank');return {close:function(){w.close();}};}" +
                "function radalert(m){alert(m);}function radconfirm(m,cb){var r=confirm(m);if(cb)cb(r);return r;}", true);
        }
    }

    /// <summary>Keeps page state in the ordinary hidden field (named by the browser file of 072).</summary>
    public class RadHiddenFieldPageStateCompression : System.Web.UI.Adapters.PageAdapter { }
}
