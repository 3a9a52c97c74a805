// Stand-in for DevExpress (not served by any registry here): the XtraEditors controls, each a
// Windows Forms control around a native editor, with only the members the program calls.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Mask;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    /// <summary>A control that hosts one native editor and keeps the edited value in EditValue.</summary>
    public abstract class BaseEdit : Control
    {
        protected readonly Control Editor;
        private object editValue;
        private bool syncing;

        protected BaseEdit()
        {
            Editor = CreateEditor();
            Editor.Dock = DockStyle.Fill;
            Controls.Add(Editor);
            Height = EditorHeight;
            Editor.GotFocus += (s, e) => OnGotFocus(e);
            Editor.LostFocus += (s, e) => OnLostFocus(e);
            Editor.KeyDown += (s, e) => OnKeyDown(e);
            Editor.TextChanged += (s, e) => OnTextChanged(e);
        }

        protected abstract Control CreateEditor();

        private int EditorHeight { get { return Math.Max(Editor.PreferredSize.Height, Editor.Height); } }

        public override Size GetPreferredSize(Size proposedSize)
        {
            return new Size(Width, EditorHeight);
        }

        /// <summary>Shows editValue in the native editor.</summary>
        protected abstract void ShowValue(object value);

        /// <summary>Called by a subclass when the user changed the native editor.</summary>
        protected void EditorChanged(object value)
        {
            if (syncing) return;
            SetEditValue(value, false);
        }

        private void SetEditValue(object value, bool show)
        {
            bool changed = !Equals(editValue, value);
            editValue = value;
            if (show)
            {
                syncing = true;
                try { ShowValue(value); } finally { syncing = false; }
            }
            if (changed) EditValueChanged?.Invoke(this, EventArgs.Empty);
        }

        [Browsable(false)]
        public virtual object EditValue { get { return editValue; } set { SetEditValue(value, true); } }

        public event EventHandler EditValueChanged;

        public override string Text { get { return Editor.Text; } set { Editor.Text = value; } }

        /// <summary>
        /// Only stores the tip; nothing shows it, unlike DevExpress, which displays the
        /// SuperToolTip on hover.
        /// </summary>
        public SuperToolTip SuperTip { get; set; }

        protected override void OnBackColorChanged(EventArgs e)
        {
            base.OnBackColorChanged(e);
            Editor.BackColor = BackColor;
        }

        protected override void OnEnabledChanged(EventArgs e)
        {
            base.OnEnabledChanged(e);
            Editor.Enabled = Enabled;
        }

        protected void Resync()
        {
            syncing = true;
            try { ShowValue(editValue); } finally { syncing = false; }
        }
    }

    public class TextEdit : BaseEdit
    {
        private RepositoryItemTextEdit properties;

        public TextEdit()
        {
            if (!(Editor is TextBox box)) return;
            box.TextChanged += (s, e) => EditorChanged(box.Text);
            // The mask: a Numeric one lets only digits be typed; a RegEx one keeps the focus while the
            // text is not empty and does not match the whole EditMask.
            box.KeyPress += (s, e) => e.Handled = Properties.Mask.MaskType == MaskType.Numeric && !char.IsDigit(e.KeyChar) && !char.IsControl(e.KeyChar);
            // Unlike DevExpress, which blocks keys that cannot fit a RegEx mask while typing, this
            // stub only checks the text when the focus leaves.
            box.Validating += (s, e) => e.Cancel = Properties.Mask.MaskType == MaskType.RegEx && box.TextLength > 0
                && !Regex.IsMatch(box.Text, "^(?:" + Properties.Mask.EditMask + ")$");
        }

        protected override Control CreateEditor() { return new TextBox(); }

        protected override void ShowValue(object value) { Editor.Text = value == null ? "" : Convert.ToString(value); }

        public RepositoryItemTextEdit Properties
        {
            get
            {
                if (properties == null)
                {
                    properties = CreateProperties();
                    properties.Changed += (s, e) => ApplyProperties();
                }
                return properties;
            }
        }

        protected virtual RepositoryItemTextEdit CreateProperties() { return new RepositoryItemTextEdit(); }

        protected virtual void ApplyProperties()
        {
            if (Editor is TextBox box)
            {
                box.CharacterCasing = properties.CharacterCasing;
                box.PasswordChar = properties.PasswordChar;
                box.MaxLength = properties.MaxLength > 0 ? properties.MaxLength : 32767;
            }
        }

        /// <summary>
        /// These values are only stored and never move the caret or selection, unlike DevExpress
        /// TextEdit, where they set the text selection.
        /// </summary>
        public int SelectionStart { get; set; }
        public int SelectionLength { get; set; }
    }

    public class MemoEdit : TextEdit
    {
        protected override Control CreateEditor() { return new TextBox { Multiline = true, ScrollBars = ScrollBars.Vertical }; }
        // Mono gives a text box its first height back when its handle is made, after the docking;
        // a second layout makes it fill the control, as tall as the caller made it.
        protected override void OnCreateControl() { base.OnCreateControl(); PerformLayout(); }
        public new RepositoryItemMemoEdit Properties { get { return (RepositoryItemMemoEdit)base.Properties; } }
        protected override RepositoryItemTextEdit CreateProperties() { return new RepositoryItemMemoEdit(); }
    }

    public class ButtonEdit : TextEdit
    {
        public new RepositoryItemButtonEdit Properties { get { return (RepositoryItemButtonEdit)base.Properties; } }
        protected override RepositoryItemTextEdit CreateProperties() { return new RepositoryItemButtonEdit(); }
        public event ButtonPressedEventHandler ButtonClick;
        protected void OnButtonClick(EditorButton button) { ButtonClick?.Invoke(this, new ButtonPressedEventArgs(button)); }
    }

    /// <summary>A number editor on NumericUpDown; EditValue is a decimal.</summary>
    public class SpinEdit : ButtonEdit
    {
        public SpinEdit()
        {
            Spinner.ValueChanged += (s, e) => EditorChanged(Spinner.Value);
            base.EditValue = 0m;
        }

        protected override Control CreateEditor() { return new NumericUpDown { Maximum = 100 }; }
        private NumericUpDown Spinner { get { return (NumericUpDown)Editor; } }
        public new RepositoryItemSpinEdit Properties { get { return (RepositoryItemSpinEdit)base.Properties; } }
        protected override RepositoryItemTextEdit CreateProperties() { return new RepositoryItemSpinEdit(); }

        protected override void ApplyProperties()
        {
            Spinner.Minimum = Properties.MinValue;
            // Equal MinValue and MaxValue, including both 0, give a fixed range of that single
            // value here. DevExpress treats equal limits as no limit at all.
            Spinner.Maximum = Math.Max(Properties.MaxValue, Properties.MinValue);
            Spinner.Increment = Properties.Increment;
            Spinner.DecimalPlaces = Properties.IsFloatValue && Properties.Increment < 1 ? 2 : 0;
            Resync();
        }

        protected override void ShowValue(object value)
        {
            decimal v = value == null || value == DBNull.Value ? 0 : Convert.ToDecimal(value);
            Spinner.Value = Math.Min(Spinner.Maximum, Math.Max(Spinner.Minimum, v));
        }

        public decimal Value { get { return Convert.ToDecimal(EditValue ?? 0m); } set { EditValue = value; } }
    }

    /// <summary>A date editor on DateTimePicker; EditValue is a DateTime.</summary>
    public class DateEdit : ButtonEdit
    {
        public DateEdit()
        {
            Picker.ValueChanged += (s, e) => { ApplyFormat(); EditorChanged(Picker.Value); };
        }

        protected override Control CreateEditor() { return new DateTimePicker { Format = DateTimePickerFormat.Short }; }

        private void ApplyFormat()
        {
            Picker.Format = string.IsNullOrEmpty(Properties.DisplayFormat.FormatString) ? DateTimePickerFormat.Short : DateTimePickerFormat.Custom;
            Picker.CustomFormat = Properties.DisplayFormat.FormatString;
        }

        /// <summary>Setting an empty text shows the editor blank until a date is chosen.</summary>
        public override string Text
        {
            get { return base.Text; }
            set
            {
                if (!string.IsNullOrEmpty(value)) { base.Text = value; return; }
                Picker.Format = DateTimePickerFormat.Custom;
                Picker.CustomFormat = " ";
            }
        }
        protected DateTimePicker Picker { get { return (DateTimePicker)Editor; } }
        public new RepositoryItemDateEdit Properties { get { return (RepositoryItemDateEdit)base.Properties; } }
        protected override RepositoryItemTextEdit CreateProperties() { return new RepositoryItemDateEdit(); }

        protected override void ShowValue(object value)
        {
            ApplyFormat();
            if (value is DateTime d && d >= DateTimePicker.MinimumDateTime && d <= DateTimePicker.MaximumDateTime) Picker.Value = d;
        }

        public DateTime DateTime { get { return EditValue is DateTime d ? d : DateTime.MinValue; } set { EditValue = value; } }
    }

    /// <summary>A time editor on DateTimePicker with up/down buttons; Up and Down keys raise Spin.</summary>
    public class TimeEdit : BaseEdit
    {
        private RepositoryItemTimeEdit properties;

        public TimeEdit()
        {
            Picker.ValueChanged += (s, e) => EditorChanged(Picker.Value);
            Picker.KeyDown += Picker_KeyDown;
        }

        protected override Control CreateEditor() { return new DateTimePicker { Format = DateTimePickerFormat.Custom, CustomFormat = "HH:mm", ShowUpDown = true }; }
        private DateTimePicker Picker { get { return (DateTimePicker)Editor; } }

        public RepositoryItemTimeEdit Properties { get { return properties ?? (properties = new RepositoryItemTimeEdit()); } }

        protected override void ShowValue(object value)
        {
            if (value is DateTime d && d >= DateTimePicker.MinimumDateTime) Picker.Value = d;
            if (!string.IsNullOrEmpty(Properties.Mask.EditMask)) Picker.CustomFormat = Properties.Mask.EditMask;
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            Resync();
        }

        public DateTime Time { get { return EditValue is DateTime d ? d : DateTime.MinValue; } set { EditValue = value; } }

        /// <summary>
        /// Spin is raised here only by the Up and Down keys. DevExpress also raises it for the spin
        /// buttons and the mouse wheel.
        /// </summary>
        public event SpinEventHandler Spin;

        private void Picker_KeyDown(object sender, KeyEventArgs e)
        {
            if (Spin == null || (e.KeyCode != Keys.Up && e.KeyCode != Keys.Down)) return;
            var args = new SpinEventArgs(e.KeyCode == Keys.Up);
            Spin(this, args);
            e.Handled = e.SuppressKeyPress = args.Handled;
        }

        /// <summary>
        /// As in TextEdit, these are stored values only and do not change the picker's selection,
        /// unlike DevExpress.
        /// </summary>
        public int SelectionStart { get; set; }
        public int SelectionLength { get; set; }
    }

    /// <summary>A drop-down list bound to Properties.DataSource; EditValue is the ValueMember value.</summary>
    public class LookUpEdit : ButtonEdit
    {
        public LookUpEdit()
        {
            Combo.SelectedIndexChanged += (s, e) => { if (!binding) EditorChanged(Combo.SelectedValue); };
            Combo.Format += (s, e) => { if (e.ListItem == null) e.Value = Properties.NullText; };
        }

        private bool binding;

        protected override Control CreateEditor() { return new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList }; }
        private ComboBox Combo { get { return (ComboBox)Editor; } }
        public new RepositoryItemLookUpEdit Properties { get { return (RepositoryItemLookUpEdit)base.Properties; } }
        protected override RepositoryItemTextEdit CreateProperties() { return new RepositoryItemLookUpEdit(); }

        protected override void ApplyProperties()
        {
            var p = Properties;
            if (p.DataSource == null || string.IsNullOrEmpty(p.ValueMember) || string.IsNullOrEmpty(p.DisplayMember)) return;
            if (Combo.DataSource != p.DataSource)
            {
                binding = true;
                Combo.DataSource = null;
                Combo.DisplayMember = p.DisplayMember;
                Combo.ValueMember = p.ValueMember;
                Combo.DataSource = p.DataSource;
                binding = false;
            }
            Combo.MaxDropDownItems = Math.Max(1, p.DropDownRows);
            Resync();
        }

        protected override void OnBindingContextChanged(EventArgs e)
        {
            binding = true;
            base.OnBindingContextChanged(e);
            binding = false;
            Resync();
        }

        protected override void ShowValue(object value)
        {
            if (Combo.DataSource == null) return;
            int index = -1;
            for (int i = 0; i < Combo.Items.Count; i++)
                if (Equals(GetValue(Combo.Items[i]), value)) { index = i; break; }
            Combo.SelectedIndex = index;
        }

        private object GetValue(object item)
        {
            var prop = TypeDescriptor.GetProperties(item)[Properties.ValueMember];
            return prop == null ? null : prop.GetValue(item);
        }

        public void CancelPopup() { Combo.DroppedDown = false; }
        public void ShowPopup() { Combo.DroppedDown = true; }
    }

    /// <summary>A check box; EditValue is a bool.</summary>
    public class CheckEdit : BaseEdit
    {
        private RepositoryItemCheckEdit properties;

        public CheckEdit()
        {
            Box.CheckedChanged += (s, e) => { EditorChanged(Box.Checked); CheckedChanged?.Invoke(this, EventArgs.Empty); };
            base.EditValue = false;
        }

        protected override Control CreateEditor() { return new CheckBox(); }
        private CheckBox Box { get { return (CheckBox)Editor; } }
        protected override void ShowValue(object value) { Box.Checked = value is bool b && b; }
        public RepositoryItemCheckEdit Properties { get { return properties ?? (properties = new RepositoryItemCheckEdit()); } }
        public bool Checked { get { return EditValue is bool b && b; } set { EditValue = value; } }
        public event EventHandler CheckedChanged;
    }

    public class ListBoxControl : ListBox { }

    public static class XtraMessageBox
    {
        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons)
        {
            return MessageBox.Show(text, caption, buttons);
        }

        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            return MessageBox.Show(text, caption, buttons, icon);
        }
    }
}

namespace DevExpress.XtraEditors.DXErrorProvider
{
    /// <summary>An ErrorProvider that remembers which controls have an error.</summary>
    public class DXErrorProvider : Component
    {
        private readonly ErrorProvider provider = new ErrorProvider();
        private readonly Dictionary<Control, string> errors = new Dictionary<Control, string>();

        public void SetError(Control control, string text)
        {
            errors[control] = text ?? "";
            provider.SetError(control, text);
        }

        public string GetError(Control control) { return errors.TryGetValue(control, out var t) ? t : ""; }

        public bool HasErrors { get { return errors.Values.Any(t => t.Length > 0); } }
    }
}
