// Stand-in for DevExpress (not served by any registry here): the editors' property bags
// (DevExpress.XtraEditors.Repository, Controls, Mask), with only the members the program calls.
// An editor listens to Changed and applies what it can show with Windows Forms.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Mask;

namespace DevExpress.XtraEditors.Mask
{
    public enum MaskType { None, DateTime, DateTimeAdvancingCaret, Numeric, RegEx, Regular, Simple, Custom }
    public enum AutoCompleteType { Default, None, Strong, Optimistic }

    public class MaskProperties
    {
        public string EditMask { get; set; } = "";
        public MaskType MaskType { get; set; }
        public AutoCompleteType AutoComplete { get; set; }
        public bool IgnoreMaskBlank { get; set; } = true;
        public bool SaveLiteral { get; set; } = true;
        public bool ShowPlaceHolders { get; set; } = true;
    }
}

namespace DevExpress.XtraEditors
{
    public enum HighlightStyle { Default, Standard, Skinned }
    public enum BestFitMode { None, BestFit, BestFitResizePopup }
    public enum ImageLocation { Default, MiddleCenter, MiddleLeft, MiddleRight }
}

namespace DevExpress.XtraEditors.Controls
{
    public enum TextEditStyles { Standard, DisableTextEditor, HideTextEditor }
    public enum ButtonPredefines { Glyph, Ellipsis, Combo, Plus, Minus, Delete, OK, Close }
    public enum CheckStyles { Standard, Radio, UserDefined }

    public class EditorButton
    {
        public EditorButton() { }
        public EditorButton(ButtonPredefines kind) { Kind = kind; }
        public EditorButton(ButtonPredefines kind, string caption, int width, bool enabled, bool visible, bool isLeft,
            ImageLocation imageLocation, Image image, KeyShortcut shortcut, AppearanceObject appearance, string toolTip,
            object tag, SuperToolTip superTip, bool enableImageTransparency)
        {
            // Width, isLeft, imageLocation, image, shortcut, appearance, toolTip, superTip and
            // enableImageTransparency are dropped in this stub, while DevExpress keeps each of
            // them on the button.
            Kind = kind; Caption = caption; Enabled = enabled; Visible = visible; Tag = tag;
        }
        public ButtonPredefines Kind { get; set; }
        public string Caption { get; set; } = "";
        public bool Enabled { get; set; } = true;
        public bool Visible { get; set; } = true;
        public object Tag { get; set; }
    }

    public class EditorButtonCollection : List<EditorButton> { }

    public class ButtonPressedEventArgs : EventArgs
    {
        public ButtonPressedEventArgs(EditorButton button) { Button = button; }
        public EditorButton Button { get; }
    }
    public delegate void ButtonPressedEventHandler(object sender, ButtonPressedEventArgs e);

    public class SpinEventArgs : HandledEventArgs
    {
        public SpinEventArgs(bool isSpinUp) { IsSpinUp = isSpinUp; }
        public bool IsSpinUp { get; }
    }
    public delegate void SpinEventHandler(object sender, SpinEventArgs e);

    public class LookUpColumnInfo
    {
        public LookUpColumnInfo() { }
        public LookUpColumnInfo(string fieldName, string caption, int width, FormatType formatType, string formatString, bool visible, HorzAlignment alignment)
        {
            FieldName = fieldName; Caption = caption; Width = width; FormatType = formatType; FormatString = formatString; Visible = visible; Alignment = alignment;
        }
        public string FieldName { get; set; }
        public string Caption { get; set; }
        public int Width { get; set; }
        public FormatType FormatType { get; set; }
        public string FormatString { get; set; }
        public bool Visible { get; set; } = true;
        public HorzAlignment Alignment { get; set; }
        public ColumnSortOrder SortOrder { get; set; }
    }

    public class LookUpColumnInfoCollection : List<LookUpColumnInfo>
    {
        public LookUpColumnInfo this[string fieldName] { get { return Find(c => c.FieldName == fieldName); } }
    }
}

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItem
    {
        /// <summary>
        /// Only setters that call OnChanged raise this, so changes to Mask, the appearances, the
        /// formats or the plain auto-properties reach no editor in this stub, unlike DevExpress,
        /// where property changes raise PropertiesChanged.
        /// </summary>
        internal event EventHandler Changed;
        protected void OnChanged() { Changed?.Invoke(this, EventArgs.Empty); }

        public string Name { get; set; }
        public bool AutoHeight { get; set; } = true;
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public AppearanceObject AppearanceDisabled { get; } = new AppearanceObject();
        public FormatInfo DisplayFormat { get; } = new FormatInfo();
        public FormatInfo EditFormat { get; } = new FormatInfo();
        private string nullText = "";
        public string NullText { get { return nullText; } set { nullText = value; OnChanged(); } }
    }

    public class RepositoryItemTextEdit : RepositoryItem
    {
        public MaskProperties Mask { get; } = new MaskProperties();
        private CharacterCasing characterCasing;
        public CharacterCasing CharacterCasing { get { return characterCasing; } set { characterCasing = value; OnChanged(); } }
        private char passwordChar;
        public char PasswordChar { get { return passwordChar; } set { passwordChar = value; OnChanged(); } }
        private int maxLength;
        public int MaxLength { get { return maxLength; } set { maxLength = value; OnChanged(); } }
        public DefaultBoolean AllowNullInput { get; set; }
        public string NullValuePrompt { get; set; }
        public bool NullValuePromptShowForEmptyValue { get; set; }
    }

    public class RepositoryItemMemoEdit : RepositoryItemTextEdit
    {
        public bool WordWrap { get; set; } = true;
    }

    public class RepositoryItemButtonEdit : RepositoryItemTextEdit
    {
        public EditorButtonCollection Buttons { get; } = new EditorButtonCollection();
        public TextEditStyles TextEditStyle { get; set; }
    }

    public class RepositoryItemSpinEdit : RepositoryItemButtonEdit
    {
        /// <summary>
        /// MaxValue starts at 100 in this stub, while DevExpress starts both MaxValue and MinValue
        /// at 0, which there means the value has no limits.
        /// </summary>
        private decimal maxValue = 100, minValue, increment = 1;
        public decimal MaxValue { get { return maxValue; } set { maxValue = value; OnChanged(); } }
        public decimal MinValue { get { return minValue; } set { minValue = value; OnChanged(); } }
        public decimal Increment { get { return increment; } set { increment = value; OnChanged(); } }
        public bool IsFloatValue { get; set; } = true;
    }

    public class RepositoryItemDateEdit : RepositoryItemButtonEdit { }
    public class RepositoryItemTimeEdit : RepositoryItemSpinEdit { }
    public class RepositoryItemImageEdit : RepositoryItemButtonEdit { }

    public class RepositoryItemCheckEdit : RepositoryItem
    {
        public CheckStyles CheckStyle { get; set; }
        public int ImageIndexChecked { get; set; }
        public int ImageIndexGrayed { get; set; }
        public int ImageIndexUnchecked { get; set; }
        public ImageCollection Images { get; set; }
    }

    public class RepositoryItemLookUpEditBase : RepositoryItemButtonEdit
    {
        private object dataSource;
        private string displayMember = "", valueMember = "";
        public object DataSource { get { return dataSource; } set { dataSource = value; OnChanged(); } }
        public string DisplayMember { get { return displayMember; } set { displayMember = value; OnChanged(); } }
        public string ValueMember { get { return valueMember; } set { valueMember = value; OnChanged(); } }
        public HighlightStyle HighlightedItemStyle { get; set; }
        public bool ShowFooter { get; set; }
        public Size PopupFormMinSize { get; set; }
        public BestFitMode BestFitMode { get; set; }

        /// <summary>The DisplayMember of the data source item whose ValueMember equals value.</summary>
        public string GetDisplayText(object value)
        {
            var list = ListBindingHelper.GetList(DataSource) as System.Collections.IList;
            if (list == null) return Convert.ToString(value);
            var props = ListBindingHelper.GetListItemProperties(DataSource);
            PropertyDescriptor valueProp = props[ValueMember], displayProp = props[DisplayMember];
            foreach (object item in list)
                if (valueProp != null && Equals(Convert.ToString(valueProp.GetValue(item)), Convert.ToString(value)))
                    return Convert.ToString(displayProp?.GetValue(item));
            return NullText;
        }
    }

    public class RepositoryItemLookUpEdit : RepositoryItemLookUpEditBase
    {
        public LookUpColumnInfoCollection Columns { get; } = new LookUpColumnInfoCollection();
        public bool ShowHeader { get; set; } = true;
        public int DropDownRows { get; set; } = 7;
        public int SortColumnIndex { get; set; } = -1;

        /// <summary>One column for each field of the data source.</summary>
        public void PopulateColumns()
        {
            Columns.Clear();
            foreach (PropertyDescriptor p in ListBindingHelper.GetListItemProperties(DataSource))
                Columns.Add(new LookUpColumnInfo(p.Name, p.Name, 0, FormatType.None, "", true, HorzAlignment.Default));
        }
    }

    public class RepositoryItemGridLookUpEdit : RepositoryItemLookUpEditBase
    {
        public DevExpress.XtraGrid.Views.Grid.GridView View { get; set; }
    }
}
