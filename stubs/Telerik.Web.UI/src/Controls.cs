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
    /// <summary>
    /// Carries only Value, where the vendor's arguments also give Text, OldText and OldValue.
    /// </summary>
    public class RadComboBoxSelectedIndexChangedEventArgs : EventArgs
    {
        public RadComboBoxSelectedIndexChangedEventArgs(string value) { Value = value; }
        public string Value { get; private set; }
    }

    public class RadComboBoxItem : WebControl
    {
        public RadComboBoxItem() { }
        public RadComboBoxItem(string text, string value) { Text = text; Value = value; }
        public string Text { get; set; }
        public string Value { get { return m_Value ?? Text; } set { m_Value = value; } }
        private string m_Value;
        public string ImageUrl { get; set; }
        public bool Selected { get; set; }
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
        /// <summary>
        /// Renders as a native select element rather than the vendor's input box with an item list,
        /// so item images (ImageUrl) are not shown.
        /// </summary>
        public RadComboBox() : base(HtmlTextWriterTag.Select) { }
        [PersistenceMode(PersistenceMode.InnerProperty)] public RadComboBoxItemCollection Items { get; } = new RadComboBoxItemCollection();
        public bool AutoPostBack { get; set; }
        public object DataSource { get; set; }
        public string DataTextField { get; set; }
        public string DataValueField { get; set; }
        public event RadComboBoxSelectedIndexChangedEventHandler SelectedIndexChanged;

        public int SelectedIndex
        {
            get { for (int i = 0; i < Items.Count; i++) if (Items[i].Selected) return i; return Items.Count > 0 ? 0 : -1; }
            set { for (int i = 0; i < Items.Count; i++) Items[i].Selected = i == value; }
        }
        public RadComboBoxItem SelectedItem { get { int i = SelectedIndex; return i < 0 ? null : Items[i]; } }
        public string SelectedValue
        {
            get { var i = SelectedItem; return i == null ? "" : i.Value; }
            set { var i = Items.FindItemByValue(value); if (i != null) SelectedIndex = Items.IndexOf(i); }
        }
        public string Text
        {
            get { var i = SelectedItem; return i == null ? "" : i.Text; }
            set { var i = Items.FindItemByText(value); if (i != null) SelectedIndex = Items.IndexOf(i); }
        }
        public RadComboBoxItem FindItemByValue(string value) { return Items.FindItemByValue(value); }

        public override void DataBind()
        {
            base.OnDataBinding(EventArgs.Empty);
            if (DataSource == null) return;
            Items.Clear();
            foreach (object o in (IEnumerable)DataSource)
            {
                string t = string.IsNullOrEmpty(DataTextField) ? Convert.ToString(o) : Convert.ToString(DataBinder.Eval(o, DataTextField));
                string v = string.IsNullOrEmpty(DataValueField) ? t : Convert.ToString(DataBinder.Eval(o, DataValueField));
                Items.Add(new RadComboBoxItem(t, v));
            }
        }

        protected override object SaveViewState()
        {
            return new Pair(base.SaveViewState(), Items.Select(i => new object[] { i.Text, i.Value, i.Selected, i.Enabled, Html.SaveAttrs(i) }).ToArray());
        }
        protected override void LoadViewState(object state)
        {
            var p = (Pair)state;
            base.LoadViewState(p.First);
            Items.Clear();
            foreach (object[] o in (object[])p.Second)
            {
                var i = new RadComboBoxItem((string)o[0], (string)o[1]) { Selected = (bool)o[2], Enabled = (bool)o[3] };
                Html.LoadAttrs(i, (Hashtable)o[4]);
                Items.Add(i);
            }
        }

        bool IPostBackDataHandler.LoadPostData(string key, NameValueCollection post)
        {
            var item = post[key] == null ? null : Items.FindItemByValue(post[key]);
            if (item == null || Items.IndexOf(item) == SelectedIndex) return false;
            SelectedIndex = Items.IndexOf(item);
            return true;
        }
        void IPostBackDataHandler.RaisePostDataChangedEvent()
        {
            OnSelectedIndexChanged(new RadComboBoxSelectedIndexChangedEventArgs(SelectedValue));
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
            if (AutoPostBack) writer.AddAttribute("onchange", "setTimeout(function(){__doPostBack('" + UniqueID + "','')},0);");
            if (!IsEnabled) writer.AddAttribute(HtmlTextWriterAttribute.Disabled, "disabled");
            Enabled = true;
            base.AddAttributesToRender(writer);
        }

        protected override void RenderContents(HtmlTextWriter writer)
        {
            int sel = SelectedIndex;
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
        /// <summary>
        /// The OnClientClicking handler gets a sender with only get_id and arguments with only
        /// set_cancel and get_cancel, and OnClientClicked gets the DOM button and null, where the
        /// vendor passes its full client button object and event arguments.
        /// </summary>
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
        public bool PostBack { get; set; } = true;
        public bool IsSeparator { get; set; }
    }
    public class RadToolBarButton : RadToolBarItem
    {
        public RadToolBarButton() { }
        public RadToolBarButton(string text) { Text = text; }
        public string CommandName { get; set; }
    }
    public class RadToolBarDropDown : RadToolBarItem
    {
        public RadToolBarDropDown(string text) { Text = text; }
        [PersistenceMode(PersistenceMode.InnerProperty)] public RadToolBarButtonCollection Buttons { get; } = new RadToolBarButtonCollection();
    }
    public class RadToolBarButtonCollection : Collection<RadToolBarButton> { }
    public class RadToolBarItemCollection : Collection<RadToolBarItem> { }

    [ParseChildren(true), PersistChildren(false)]
    public class RadToolBar : WebControl, IPostBackEventHandler, INamingContainer
    {
        public RadToolBar() : base(HtmlTextWriterTag.Div) { }
        [PersistenceMode(PersistenceMode.InnerProperty)] public RadToolBarItemCollection Items { get; } = new RadToolBarItemCollection();
        public string OnClientButtonClicking { get; set; }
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
            OnButtonClick(new RadToolBarEventArgs(item));
            if (b != null && !string.IsNullOrEmpty(b.CommandName)) RaiseBubbleEvent(this, new CommandEventArgs(b.CommandName, null));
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
            if (click == null && it.Enabled && it.PostBack)
                click = "return RadToolBar_click('" + UniqueID + "','" + Html.Js(OnClientButtonClicking) + "','" + Html.Js(it.Value) + "','" + Html.Js(it.Text) + "','" + Html.Js(b?.CommandName) + "','" + index + "');";
            it.Attributes.Remove("onclick");
            w.Write("<a href=\"#\" class=\"rtbItem" + (it.Enabled ? "" : " rtbDisabled") + "\"" + (click != null ? " onclick=\"" + Html.A(click) + "\"" : "") + Html.Attrs(it) + ">");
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
                // A drop-down's buttons are written inline after its text and are always shown,
                // not in the pop-up list that the vendor's toolbar opens. When the drop-down is
                // disabled, each of its buttons is set disabled, and each button posts back as
                // index dot button index.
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
        public TreeNodeExpandMode ExpandMode { get; set; }
    }

    public class RadTreeNodeCollection : Collection<RadTreeNode>
    {
        private readonly RadTreeNode m_Parent;
        internal RadTreeView m_Tree;
        public RadTreeNodeCollection(RadTreeNode parent) { m_Parent = parent; }
        public RadTreeNodeCollection() { }
        /// <summary>
        /// Parent and tree are set once, at insertion, from this collection. Children added to a
        /// node before that node joins a tree keep a null TreeView, and Load builds every restored
        /// subtree that way, so after a postback only top-level nodes know their tree; the vendor's
        /// node finds its tree through its parents.
        /// </summary>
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
        internal IList<RadTreeNode> AllNodes()
        {
            var all = new List<RadTreeNode>();
            foreach (RadTreeNode n in this) { all.Add(n); all.AddRange(n.Nodes.AllNodes()); }
            return all;
        }
    }

    [ParseChildren(true)]
    public class RadTreeNode : WebControl
    {
        public RadTreeNode() { Nodes = new RadTreeNodeCollection(this); }
        public RadTreeNode(string text, string value) : this() { Text = text; Value = value; }
        public string Text { get; set; }
        public string Value { get { return m_Value ?? Text; } set { m_Value = value; } }
        private string m_Value;
        public string ImageUrl { get; set; }
        public string ExpandedImageUrl { get; set; }
        public bool Expanded { get; set; }
        public bool Selected { get; set; }
        public bool Checked { get; set; }
        public bool Checkable { get; set; } = true;
        public TreeNodeExpandMode ExpandMode { get; set; }
        [PersistenceMode(PersistenceMode.InnerProperty)] public RadTreeNodeCollection Nodes { get; private set; }
        public RadTreeNode ParentNode { get; internal set; }
        internal RadTreeView TreeViewInternal;
        public RadTreeView TreeView { get { return TreeViewInternal; } }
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
        public IList<RadTreeNode> GetAllNodes() { return Nodes.AllNodes(); }
        /// <summary>Takes the node out of its parent node or tree.</summary>
        public void Remove()
        {
            if (ParentNode != null) ParentNode.Nodes.Remove(this);
            else if (TreeView != null) TreeView.Nodes.Remove(this);
        }
        internal string Path { get { return (ParentNode == null ? "" : ParentNode.Path + "_") + Index; } }

        internal object Save()
        {
            return new object[] { Text, m_Value, ImageUrl, ExpandedImageUrl, Expanded, Selected, Checked, Checkable, (int)ExpandMode, ToolTip, Enabled, Html.SaveAttrs(this), Nodes.Select(n => n.Save()).ToArray() };
        }
        internal static RadTreeNode Load(object state)
        {
            var o = (object[])state;
            var n = new RadTreeNode { Text = (string)o[0], m_Value = (string)o[1], ImageUrl = (string)o[2], ExpandedImageUrl = (string)o[3], Expanded = (bool)o[4], Selected = (bool)o[5], Checked = (bool)o[6], Checkable = (bool)o[7], ExpandMode = (TreeNodeExpandMode)o[8], ToolTip = (string)o[9], Enabled = (bool)o[10] };
            Html.LoadAttrs(n, (Hashtable)o[11]);
            foreach (object c in (object[])o[12]) n.Nodes.Add(Load(c));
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
        public string OnClientNodePopulating { get; set; }
        [PersistenceMode(PersistenceMode.InnerProperty)] public TreeViewWebServiceSettings WebServiceSettings { get; } = new TreeViewWebServiceSettings();
        public event RadTreeViewEventHandler NodeExpand;
        public event RadTreeViewEventHandler NodeClick;
        public event RadTreeViewEventHandler NodeCheck;

        public IList<RadTreeNode> GetAllNodes() { return Nodes.AllNodes(); }
        public IList<RadTreeNode> CheckedNodes { get { return GetAllNodes().Where(n => n.Checked).ToList(); } }
        public IList<RadTreeNode> SelectedNodes { get { return GetAllNodes().Where(n => n.Selected).ToList(); } }
        public RadTreeNode SelectedNode { get { return GetAllNodes().FirstOrDefault(n => n.Selected); } }
        public string SelectedValue { get { var n = SelectedNode; return n == null ? "" : n.Value; } }
        public RadTreeNode FindNodeByValue(string value) { return Nodes.FindNodeByValue(value); }
        public RadTreeNode FindNodeByValue(string value, bool ignoreCase) { return Nodes.FindNode(n => string.Equals(n.Value, value, ignoreCase ? StringComparison.OrdinalIgnoreCase : StringComparison.Ordinal)); }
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

        /// <summary>
        /// Check states come from the checked boxes, which post their node paths under the tree's
        /// UniqueID, not from the vendor's JSON client state. For example, boxes 0 and 1_2 plus the
        /// empty hidden field post ",0,1_2", which becomes the set {0, 1_2}. The hidden field keeps
        /// the key present, so unchecking every box still clears the nodes. Expanding or collapsing
        /// in the browser is not posted.
        /// </summary>
        bool IPostBackDataHandler.LoadPostData(string key, NameValueCollection post)
        {
            // A node clicked on the client is selected before Load, as Telerik's posted client state has it.
            string arg = post["__EVENTTARGET"] == UniqueID ? post["__EVENTARGUMENT"] ?? "" : "";
            RadTreeNode clicked = arg.StartsWith("click:") ? ByPath(arg.Substring(6)) : null;
            if (clicked != null) { ClearSelectedNodes(); clicked.Selected = true; }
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
                    ClearSelectedNodes();
                    n.Selected = true;
                    NodeClick?.Invoke(this, new RadTreeNodeEventArgs(n));
                    break;
                case "check":
                    NodeCheck?.Invoke(this, new RadTreeNodeEventArgs(n));
                    break;
            }
        }

        /// <summary>
        /// Children returned by the web method exist only in the page: they are not added to Nodes
        /// or view state, their check boxes post an empty value, and their text is not a link. The
        /// vendor's tree, by contrast, keeps load-on-demand nodes on the server after a postback.
        /// </summary>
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
                    // A childless node posts back "expand:path" for both ServerSide and
                    // ServerSideCallBack, so the vendor's callback mode becomes a full postback
                    // here. A WebService node does the same when WebServiceSettings has no Method,
                    // and nodes that already have children toggle only in the browser.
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
                string href = "javascript:" + Page.ClientScript.GetPostBackEventReference(this, "click:" + path);
                w.Write("<a class=\"rtIn" + (n.Selected ? " rtSelected" : "") + "\" href=\"" + Html.A(href) + "\">" + n.Text + "</a>"); // node text is markup, as in Telerik's tree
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
    public class RadPanelItemCollection : Collection<RadPanelItem> { }
    [ParseChildren(true)]
    public class RadPanelItem : WebControl
    {
        public RadPanelItem(string text) { Text = text; }
        public string Text { get; set; }
        public string NavigateUrl { get; set; }
        public string ImageUrl { get; set; }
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
        /// <summary>
        /// Items are plain links with no ItemClick event or postback, and a group opened or closed
        /// in the browser is not posted back. A group is written open when its item is Expanded or
        /// one of its direct children is Selected, and ClickedCssClass is never applied.
        /// </summary>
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
                w.Write("<li" + (css != "" ? " class=\"" + Html.A(css) + "\"" : "") + "><a href=\"" + Html.A(string.IsNullOrEmpty(it.NavigateUrl) ? "#" : ResolveUrl(it.NavigateUrl)) + "\"" + (string.IsNullOrEmpty(it.ToolTip) ? "" : " title=\"" + Html.A(it.ToolTip) + "\"") + click + ">");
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
        public string Text { get; set; }
    }
    public class RadTabCollection : Collection<RadTab> { }

    /// <summary>
    /// Tabs switch only in the browser, with no TabClick event or postback of their own. The chosen
    /// index travels in a hidden field and is read into SelectedIndex on the next postback, and
    /// OnPreRender copies it to the RadMultiPage that MultiPageID names in the same naming
    /// container.
    /// </summary>
    [ParseChildren(true), PersistChildren(false)]
    public class RadTabStrip : WebControl, IPostBackDataHandler
    {
        public RadTabStrip() : base(HtmlTextWriterTag.Div) { }
        [PersistenceMode(PersistenceMode.InnerProperty)] public RadTabCollection Tabs { get; } = new RadTabCollection();
        public string MultiPageID { get; set; }
        public int SelectedIndex
        {
            get { object o = ViewState["si"]; return o != null ? (int)o : Tabs.Count > 0 ? 0 : -1; }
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
                string click = " onclick=\"return RadTabStrip_select(this,'" + ClientID + "','" + (mp == null ? "" : mp.ClientID) + "'," + i + ");\"";
                w.Write("<a href=\"#\" class=\"rtsLink" + (i == sel ? " rtsSelected" : "") + "\"" + click + ">" + Html.T(t.Text) + "</a> ");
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
    public class RadPageView : Panel { }

    // ---- layout ------------------------------------------------------------------------------
    public enum Orientation { Vertical, Horizontal }
    /// <summary>
    /// Lays panes out with CSS flex only, with no resizing or collapsing: Horizontal stacks the
    /// panes in a column and Vertical puts them in a row. A RadSplitBar is an empty div that cannot
    /// be dragged, unlike the vendor's split bars.
    /// </summary>
    public class RadSplitter : Panel
    {
        public Orientation Orientation { get; set; }
        protected override void AddAttributesToRender(HtmlTextWriter writer)
        {
            Style["display"] = "flex";
            Style["flex-direction"] = Orientation == Orientation.Horizontal ? "column" : "row";
            base.AddAttributesToRender(writer);
        }
    }
    public class RadPane : Panel
    {
        protected override void AddAttributesToRender(HtmlTextWriter writer)
        {
            Style["overflow"] = "auto";
            if (Width.IsEmpty && Height.IsEmpty) Style["flex"] = "1";
            base.AddAttributesToRender(writer);
        }
    }
    public class RadSplitBar : WebControl
    {
        public RadSplitBar() : base(HtmlTextWriterTag.Div) { }
    }

    // ---- inputs ------------------------------------------------------------------------------
    public class RadNumericTextBox : TextBox
    {
        // Kept in view state (as Telerik does), so the bounds hold on postback too.
        public double MaxValue { get { object o = ViewState["max"]; return o == null ? double.MaxValue : (double)o; } set { ViewState["max"] = value; } }
        public double MinValue { get { object o = ViewState["min"]; return o == null ? double.MinValue : (double)o; } set { ViewState["min"] = value; } }
        /// <summary>
        /// A plain text box with no spin buttons or client-side checks. Value parses Text in the
        /// current culture and clamps it, so with MaxValue 100 the text 250 gives 100 while Text
        /// stays 250; text that does not parse gives null.
        /// </summary>
        public double? Value
        {
            get { double d; return double.TryParse(Text, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.CurrentCulture, out d) ? Math.Max(MinValue, Math.Min(MaxValue, d)) : (double?)null; }
            set { Text = value.HasValue ? value.Value.ToString(System.Globalization.CultureInfo.CurrentCulture) : ""; }
        }
    }

    public class RadDatePicker : TextBox
    {
        public DateTime MinDate { get; set; } = new DateTime(1980, 1, 1);
        /// <summary>
        /// A plain text box with no calendar pop-up. SelectedDate parses Text with the invariant
        /// culture and gives null for text that does not parse and MinDate for anything earlier;
        /// set values are written in yyyy-MM-dd form.
        /// </summary>
        public DateTime? SelectedDate
        {
            get
            {
                DateTime d;
                if (!DateTime.TryParse(Text, System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out d)) return null;
                return d < MinDate ? MinDate : d;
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
        /// <summary>
        /// Shows the code as plain text instead of the vendor's distorted image. Each render draws
        /// a new five-character code from the 32 listed characters and stores it in session, so
        /// only the code from this control's latest render passes Validate, compared after trimming
        /// and ignoring case.
        /// </summary>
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

    public class RadListBoxItem
    {
        public RadListBoxItem(string text) { Text = text; }
        public string Text { get; private set; }
    }
    public class RadListBoxItemCollection : Collection<RadListBoxItem> { }
    /// <summary>A list of texts (shown, not picked from: nothing reads a selection).</summary>
    public class RadListBox : WebControl
    {
        public RadListBox() : base(HtmlTextWriterTag.Select) { }
        public RadListBoxItemCollection Items { get; } = new RadListBoxItemCollection();
        protected override object SaveViewState() { return new Pair(base.SaveViewState(), Items.Select(i => i.Text).ToArray()); }
        protected override void LoadViewState(object state)
        {
            var p = (Pair)state;
            base.LoadViewState(p.First);
            Items.Clear();
            foreach (string t in (string[])p.Second) Items.Add(new RadListBoxItem(t));
        }
        protected override void AddAttributesToRender(HtmlTextWriter writer)
        {
            writer.AddAttribute(HtmlTextWriterAttribute.Name, UniqueID);
            writer.AddAttribute("multiple", "multiple");
            writer.AddAttribute("size", Math.Max(4, Items.Count).ToString());
            base.AddAttributesToRender(writer);
        }
        protected override void RenderContents(HtmlTextWriter w)
        {
            foreach (var i in Items) w.Write("<option>" + Html.T(i.Text) + "</option>");
        }
    }

    public class UploadedFile
    {
        private readonly HttpPostedFile m_File;
        public UploadedFile(HttpPostedFile file) { m_File = file; }
        public Stream InputStream { get { return m_File.InputStream; } }
        public string GetExtension() { return Path.GetExtension(m_File.FileName); }
    }
    public class UploadedFileCollection : ReadOnlyCollection<UploadedFile>
    {
        public UploadedFileCollection(IList<UploadedFile> files) : base(files) { }
    }
    public class RadAsyncUpload : WebControl
    {
        public RadAsyncUpload() : base(HtmlTextWriterTag.Input) { }
        [TypeConverter(typeof(StringArrayConverter))] public string[] AllowedFileExtensions { get; set; } = new string[0];
        /// <summary>
        /// Files arrive with the ordinary form postback rather than being uploaded in the
        /// background as by the vendor's control. A file is kept when it is not empty and its
        /// extension, which Path.GetExtension gives with the leading dot, equals an entry of
        /// AllowedFileExtensions ignoring case, so .PDF matches .pdf but an entry pdf matches
        /// nothing.
        /// </summary>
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
    public enum FormDecoratorDecoratedControls { Default = 31, Textbox = 16 }
    /// <summary>
    /// Does nothing, so controls keep the browser's own look, where the vendor's decorator restyles
    /// them.
    /// </summary>
    public class RadFormDecorator : Control
    {
        public FormDecoratorDecoratedControls DecoratedControls { get; set; } = FormDecoratorDecoratedControls.Default;
    }

    public class RadScriptManager : ScriptManager
    {
        protected override void OnPreRender(EventArgs e) { base.OnPreRender(e); Html.RegisterCore(Page); }
    }

    public class RadScriptBlock : Control { }

    /// <summary>Stands for the AJAX manager and panel: requests are ordinary full postbacks here.</summary>
    public class RadAjaxManager : Control { }
    public class RadAjaxPanel : Panel { }
    /// <summary>
    /// Always written hidden; with only full postbacks here, no code shows it, where the vendor
    /// shows it during AJAX requests.
    /// </summary>
    public class RadAjaxLoadingPanel : Panel
    {
        protected override void AddAttributesToRender(HtmlTextWriter writer)
        {
            Style["display"] = "none";
            base.AddAttributesToRender(writer);
        }
    }

    /// <summary>Keeps page state in the ordinary hidden field (named by the portal's browser file).</summary>
    public class RadHiddenFieldPageStateCompression : System.Web.UI.Adapters.PageAdapter { }
}
