// Stand-in for the vendor's XtraEditors (Windows Forms editors): only the types and members the setup
// wizard calls, as thin wrappers over the System.Windows.Forms controls.
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Collections.ObjectModel;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.Utils
{
    public class AppearanceOptions
    {
        internal Action Changed;
        bool useFont, useBackColor;
        public bool UseFont { get { return useFont; } set { useFont = value; Changed?.Invoke(); } }
        public bool UseBackColor { get { return useBackColor; } set { useBackColor = value; Changed?.Invoke(); } }
    }

    /// <summary>Font and back colour that reach the owner control once their Use* option is set.</summary>
    public class AppearanceObject
    {
        readonly Control owner;
        Font font;
        Color backColor;
        public AppearanceObject(Control owner) { this.owner = owner; Options.Changed = Apply; }
        public AppearanceOptions Options { get; } = new AppearanceOptions();
        public Font Font { get { return font; } set { font = value; Apply(); } }
        public Color BackColor { get { return backColor; } set { backColor = value; Apply(); } }

        void Apply()
        {
            if (Options.UseFont && font != null) owner.Font = font;
            // Plain controls cannot take a see-through colour; they keep the parent's look instead.
            if (Options.UseBackColor && backColor.A == 255) owner.BackColor = backColor;
        }
    }
}

namespace DevExpress.XtraEditors.Controls
{
    /// <summary>
    /// This enum has only Default and NoBorder, unlike DevExpress, which also defines Simple, Flat,
    /// Style3D and other styles. Here NoBorder gives the text box BorderStyle.None and anything
    /// else gives Fixed3D.
    /// </summary>
    public enum BorderStyles { Default, NoBorder }

    public class RadioGroupItem
    {
        public RadioGroupItem(object value, string description) { Value = value; Description = description; }
        public object Value { get; set; }
        public string Description { get; set; }
    }

    public class RadioGroupItemCollection : Collection<RadioGroupItem>
    {
        internal Action Changed;
        public void AddRange(RadioGroupItem[] items) { foreach (var i in items) Add(i); }
        protected override void InsertItem(int index, RadioGroupItem item) { base.InsertItem(index, item); Changed?.Invoke(); }
    }
}

namespace DevExpress.XtraEditors.Repository
{
    /// <summary>The editor settings object behind each editor's Properties.</summary>
    public class RepositoryItem : ISupportInitialize
    {
        internal Action Changed;
        string caption;
        bool stopped;
        ScrollBars scrollBars = ScrollBars.Vertical;
        /// <summary>
        /// This constructor takes the owner control, which the DevExpress class has no constructor
        /// for. This single class also carries Caption, Items, ScrollBars and Stopped, which
        /// DevExpress spreads over separate editor-specific repository item classes.
        /// </summary>
        public RepositoryItem(Control owner) { Appearance = new DevExpress.Utils.AppearanceObject(owner); Items.Changed = () => Changed?.Invoke(); }
        public DevExpress.Utils.AppearanceObject Appearance { get; }
        public BorderStyles BorderStyle { get; set; }
        public string Caption { get { return caption; } set { caption = value; Changed?.Invoke(); } }
        public RadioGroupItemCollection Items { get; } = new RadioGroupItemCollection();
        public ScrollBars ScrollBars { get { return scrollBars; } set { scrollBars = value; Changed?.Invoke(); } }
        public bool ShowTitle { get; set; }
        public bool Stopped { get { return stopped; } set { stopped = value; Changed?.Invoke(); } }
        public void BeginInit() { }
        public void EndInit() { Changed?.Invoke(); }
    }
}

namespace DevExpress.XtraEditors
{
    public class XtraForm : Form { }

    public class GroupControl : GroupBox, ISupportInitialize
    {
        public void BeginInit() { }
        public void EndInit() { }
    }

    public class LabelControl : Label
    {
        public LabelControl() { AutoSize = true; Appearance = new DevExpress.Utils.AppearanceObject(this); }
        public DevExpress.Utils.AppearanceObject Appearance { get; }
    }

    public class SimpleButton : Button { }

    public class TextEdit : TextBox
    {
        public TextEdit() { Properties = new RepositoryItem(this); Properties.Changed = OnPropertiesChanged; }
        public RepositoryItem Properties { get; }
        public object EditValue { get { return Text; } set { Text = value == null ? "" : value.ToString(); } }
        public event EventHandler EditValueChanged;
        protected override void OnTextChanged(EventArgs e) { base.OnTextChanged(e); EditValueChanged?.Invoke(this, e); }
        protected virtual void OnPropertiesChanged() { BorderStyle = Properties.BorderStyle == BorderStyles.NoBorder ? BorderStyle.None : BorderStyle.Fixed3D; }
    }

    public class MemoEdit : TextEdit
    {
        public MemoEdit() { Multiline = true; ScrollBars = Properties.ScrollBars; }
        protected override void OnPropertiesChanged() { base.OnPropertiesChanged(); ScrollBars = Properties.ScrollBars; }
    }

    public class CheckEdit : CheckBox
    {
        public CheckEdit() { Properties = new RepositoryItem(this); Properties.Changed = () => Text = Properties.Caption; }
        public RepositoryItem Properties { get; }
        public object EditValue { get { return Checked; } set { Checked = Convert.ToBoolean(value); } }
    }

    /// <summary>A column of radio buttons, one per item; EditValue is the selected item's value.</summary>
    public class RadioGroup : Panel
    {
        int selectedIndex = -1;
        object editValue;
        public RadioGroup() { Properties = new RepositoryItem(this); Properties.Changed = Build; }
        public RepositoryItem Properties { get; }

        public object EditValue
        {
            get { return selectedIndex < 0 ? editValue : Properties.Items[selectedIndex].Value; }
            set { editValue = value; SelectedIndex = IndexOf(value); }
        }

        public int SelectedIndex
        {
            get { return selectedIndex; }
            set
            {
                selectedIndex = value >= 0 && value < Properties.Items.Count ? value : -1;
                for (int i = 0; i < Controls.Count; i++) ((RadioButton)Controls[i]).Checked = i == selectedIndex;
            }
        }

        int IndexOf(object value)
        {
            for (int i = 0; i < Properties.Items.Count; i++)
                if (Equals(Properties.Items[i].Value, value)) return i;
            return -1;
        }

        void Build()
        {
            if (Controls.Count == Properties.Items.Count) return;
            Controls.Clear();
            for (int i = 0; i < Properties.Items.Count; i++)
            {
                var rb = new RadioButton { Text = Properties.Items[i].Description, AutoCheck = false, AutoSize = true, Location = new Point(4, 6 + i * 30) };
                int index = i;
                rb.Click += (s, e) => SelectedIndex = index;
                Controls.Add(rb);
            }
            SelectedIndex = selectedIndex >= 0 ? selectedIndex : IndexOf(editValue);
        }
    }

    /// <summary>A link whose caption opens the address held in EditValue.</summary>
    public class HyperLinkEdit : LinkLabel
    {
        public HyperLinkEdit() { Properties = new RepositoryItem(this); Properties.Changed = () => Text = Properties.Caption; }
        public RepositoryItem Properties { get; }
        public object EditValue { get; set; }
        protected override void OnLinkClicked(LinkLabelLinkClickedEventArgs e)
        {
            base.OnLinkClicked(e);
            try { Process.Start(Convert.ToString(EditValue)); }
            catch (Exception ex) { MessageBox.Show(ex.Message); }
        }
    }

    public class ProgressBarControl : ProgressBar
    {
        public ProgressBarControl() { Properties = new RepositoryItem(this); }
        public RepositoryItem Properties { get; }
        public int Position { get { return Value; } set { Value = Math.Max(Minimum, Math.Min(Maximum, value)); } }
    }

    /// <summary>A running marquee bar; Properties.Stopped halts it.</summary>
    public class MarqueeProgressBarControl : ProgressBar
    {
        public MarqueeProgressBarControl()
        {
            Style = ProgressBarStyle.Marquee;
            Properties = new RepositoryItem(this);
            Properties.Changed = () => MarqueeAnimationSpeed = Properties.Stopped ? 0 : 100;
        }
        public RepositoryItem Properties { get; }
        public object EditValue { get; set; }
    }
}
