// Stand-in for DevExpress XtraEditors (no registry serves DevExpress): the editors the module uses, built over System.Windows.Forms.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace DevExpress.XtraEditors.Controls
{
    public enum BorderStyles { Default, NoBorder }
    public enum ButtonPredefines { Combo }

    public class RadioGroupItem
    {
        public RadioGroupItem(object value, string description) { Value = value; Description = description; }
        public object Value { get; set; }
        public string Description { get; set; }
    }

    public class EditorButton
    {
        public EditorButton(ButtonPredefines kind) { Kind = kind; }
        public ButtonPredefines Kind { get; set; }
        public bool Visible { get; set; } = true;
    }

    public class EditorButtonCollection : List<EditorButton> { }
}

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItem : Component, ISupportInitialize
    {
        public string Name { get; set; }
        public bool AutoHeight { get; set; } = true;
        public virtual void BeginInit() { }
        public virtual void EndInit() { }
    }

    public class RepositoryItemCheckEdit : RepositoryItem
    {
        public object ValueChecked { get; set; } = true;
        public object ValueUnchecked { get; set; } = false;
    }

    public class RepositoryItemTextEdit : RepositoryItem
    {
        private readonly TextBoxBase _owner;
        public RepositoryItemTextEdit(TextBoxBase owner) { _owner = owner; }
        public bool ReadOnly { get { return _owner.ReadOnly; } set { _owner.ReadOnly = value; } }
    }

    public class RepositoryItemDateEdit : RepositoryItemTextEdit
    {
        public RepositoryItemDateEdit(TextBoxBase owner) : base(owner) { }
        /// <summary>
        /// Only a list: nothing is drawn from it, while DevExpress shows these buttons on the
        /// editor.
        /// </summary>
        public DevExpress.XtraEditors.Controls.EditorButtonCollection Buttons { get; } = new DevExpress.XtraEditors.Controls.EditorButtonCollection();
        public RepositoryItemDateEdit CalendarTimeProperties { get { return this; } }
    }

    public class RepositoryItemRadioGroup : RepositoryItem
    {
        private readonly RadioGroup _owner;
        public RepositoryItemRadioGroup(RadioGroup owner) { _owner = owner; }
        public List<DevExpress.XtraEditors.Controls.RadioGroupItem> Items { get; } = new List<DevExpress.XtraEditors.Controls.RadioGroupItem>();
        public int Columns { get; set; }
        public DevExpress.XtraEditors.Controls.BorderStyles BorderStyle { get; set; }
        /// <summary>
        /// The buttons are built only here, so items added after EndInit stay unseen until it runs
        /// again. DevExpress's RadioGroup shows items as they are added.
        /// </summary>
        public override void EndInit() { _owner.CreateButtons(); }
    }
}

namespace DevExpress.XtraEditors
{
    using DevExpress.XtraEditors.Repository;

    public class PanelControl : Panel, ISupportInitialize
    {
        public void BeginInit() { }
        public void EndInit() { }
    }

    public class SimpleButton : Button { }

    public class XtraUserControl : UserControl
    {
        public bool EnableIXtraResizeableControlInterfaceProxy { get; set; }
    }

    public enum SplitFixedPanel { None, Panel1, Panel2 }
    public enum SplitPanelVisibility { Both, Panel1, Panel2 }

    public class SplitContainerControl : SplitContainer
    {
        public new SplitFixedPanel FixedPanel { get { return (SplitFixedPanel)base.FixedPanel; } set { base.FixedPanel = (FixedPanel)value; } }
        public bool Horizontal { get { return Orientation == Orientation.Vertical; } set { Orientation = value ? Orientation.Vertical : Orientation.Horizontal; } }
        public SplitPanelVisibility PanelVisibility
        {
            get { return Panel2Collapsed ? SplitPanelVisibility.Panel1 : Panel1Collapsed ? SplitPanelVisibility.Panel2 : SplitPanelVisibility.Both; }
            set { Panel1Collapsed = value == SplitPanelVisibility.Panel2; Panel2Collapsed = value == SplitPanelVisibility.Panel1; }
        }
        public int SplitterPosition { get { return SplitterDistance; } set { SplitterDistance = value; } }
    }

    /// <summary>A text box whose value is EditValue; data bindings follow EditValueChanged.</summary>
    public class TextEdit : TextBox
    {
        public TextEdit()
        {
            Properties = CreateProperties();
            // The editor's value reaches its data source as soon as it changes.
            DataBindings.CollectionChanged += (s, e) => { if (e.Element is Binding) ((Binding)e.Element).DataSourceUpdateMode = DataSourceUpdateMode.OnPropertyChanged; };
        }
        internal virtual RepositoryItemTextEdit CreateProperties() { return new RepositoryItemTextEdit(this); }
        public RepositoryItemTextEdit Properties { get; }
        public bool EnterMoveNextControl { get; set; }
        public event EventHandler EditValueChanged;
        public virtual object EditValue
        {
            get { return Text; }
            // Null and DBNull become the empty string, and the getter returns Text, so a read
            // gives a string. DevExpress's TextEdit returns the object last assigned.
            set { Text = value == null || value is DBNull ? "" : value.ToString(); }
        }
        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            EditValueChanged?.Invoke(this, e);
        }
        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (EnterMoveNextControl && e.KeyCode == Keys.Enter) { Parent.SelectNextControl(this, true, true, true, true); e.Handled = true; }
            base.OnKeyDown(e);
        }
    }

    public class MemoEdit : TextEdit
    {
        public MemoEdit() { Multiline = true; }
    }

    public class DateEdit : TextEdit
    {
        internal override RepositoryItemTextEdit CreateProperties() { return new RepositoryItemDateEdit(this); }
        public new RepositoryItemDateEdit Properties { get { return (RepositoryItemDateEdit)base.Properties; } }
        public override object EditValue
        {
            get { DateTime d; return DateTime.TryParse(Text, out d) ? (object)d : DBNull.Value; }
            // Only the date survives, because the value is kept in the text as yyyy-MM-dd.
            // DevExpress's DateEdit keeps the whole DateTime in EditValue.
            set { base.EditValue = value is DateTime ? ((DateTime)value).ToString("yyyy-MM-dd") : value; }
        }
        public DateTime DateTime
        {
            get { object v = EditValue; return v is DateTime ? (DateTime)v : DateTime.MinValue; }
            set { EditValue = value; }
        }
    }

    /// <summary>Radio buttons laid out in Properties.Columns columns; SelectedIndex is the checked item.</summary>
    public class RadioGroup : TableLayoutPanel
    {
        private int _selectedIndex = -1;
        public RadioGroup() { Properties = new RepositoryItemRadioGroup(this); }
        public RepositoryItemRadioGroup Properties { get; }
        public event EventHandler SelectedIndexChanged;

        internal void CreateButtons()
        {
            Controls.Clear();
            ColumnCount = Math.Max(1, Properties.Columns);
            for (int i = 0; i < Properties.Items.Count; i++)
            {
                int index = i;
                RadioButton button = new RadioButton { Text = Properties.Items[i].Description, AutoSize = true };
                button.CheckedChanged += (s, e) => { if (button.Checked) SelectedIndex = index; };
                Controls.Add(button);
            }
        }

        public int SelectedIndex
        {
            get { return _selectedIndex; }
            set
            {
                if (_selectedIndex == value) return;
                _selectedIndex = value;
                for (int i = 0; i < Controls.Count; i++) ((RadioButton)Controls[i]).Checked = i == value;
                SelectedIndexChanged?.Invoke(this, EventArgs.Empty);
            }
        }
    }

    public static class XtraMessageBox
    {
        /// <summary>Set by tests only: answers a message box (text, caption) instead of showing it.</summary>
        public static Func<string, string, DialogResult> TestAnswer;

        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton)
        {
            // When TestAnswer is set, nothing is shown and its answer is returned. DevExpress's
            // XtraMessageBox has no such hook.
            if (TestAnswer != null) return TestAnswer(text, caption);
            return MessageBox.Show(text, caption, buttons, icon, defaultButton);
        }
    }
}
