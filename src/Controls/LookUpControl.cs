/*
 * Wraps a DevExpress LookUpEdit as a pick-list whose rows come from a BindingSource, and uses an
 * error provider to flag an empty choice. One of the three Init overloads must run before use.
 * Each builds a hidden value column and a visible display column, hides the header, footer and
 * text editor, binds the data source and attaches the Delete-key, focus-colour and value-change
 * handlers. After that, EditValueChanged copies each nonzero selected value into ID and the shown
 * text into ValueText, and the Delete key resets both to 0. Validation reports a missing choice
 * through the provider, and a value of 0 stands for no selection throughout.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraEditors.Repository;
using System.Linq;


namespace SR300.Controls
{
    /// <summary>
    /// Lets the control appear in the Windows Forms designer toolbox.
    /// </summary>
    [System.ComponentModel.ToolboxItem(true)] 
    public class LookUpControl : DevExpress.XtraEditors.LookUpEdit
    {
        /// <summary>
        /// The provider of this control's form, the one passed to its last Init.
        /// </summary>
        private DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider errProvider;
        /// <summary>
        /// Message that Validation puts on the error provider when nothing is chosen; each Init
        /// overload sets it.
        /// </summary>
        private string _errorText;
        /// <summary>
        /// Display text of the last nonzero selection, copied from Text by the EditValueChanged
        /// handler.
        /// </summary>
        private string _ValueText;
        /// <summary>
        /// Rows shown in the popup. The first Init overload reads this without assigning it, so it
        /// must be set before that call; the other two overloads assign it themselves.
        /// </summary>
        private BindingSource _BindingSource;
        private int _TypID;
        /// <summary>
        /// Key of the current selection, with 0 meaning none. The change handler skips 0, so ID
        /// keeps its previous value when EditValue becomes 0 other than through the Delete key.
        /// </summary>
        public int ID = 0;
        /// <summary>
        /// Chooses the branch in AddButtonClick, FillDataSet and GetFirst; only the first Init
        /// overload sets it.
        /// </summary>
        private TypeLUE.Type Type;
        private bool SelectLast;
        private bool SelectFirst;
        private System.ComponentModel.IContainer components;
        public LookUpControl()
            : base()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Adding the control to the container means it is disposed along with the other components
        /// that container owns.
        /// </summary>
        public LookUpControl(IContainer container)
        {
            container.Add(this);
            InitializeComponent();
        }
        #region Properties
        public string errorText
        {
            set { _errorText = value; }
            get { return _errorText; }
        }
        public string ValueText
        {
            set { _ValueText = value; }
            get { return _ValueText; }
        }
        public BindingSource BindingSource
        {
            set { _BindingSource = value; }
            get { return _BindingSource; }
        }
        public int TypID
        {
            set { _TypID = value; }
            get { return _TypID; }
        }
        #endregion
        #region Init
        /// <summary>
        /// Configures a list identified by a TypeLUE.Type. BindingSource must already be set, since
        /// its filter is cleared and it is bound here. FillDataSet runs before the popup row count
        /// is taken from BindingSource.Count, and the popup minimum width uses Width as it is at
        /// call time.
        /// </summary>
        public void Init(TypeLUE.Type _Type,
            String _ValueMember, String _DisplayMember, String _ErrorText,
            DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider _errProvider,
            string _HelpText = "", Boolean _Focus = true, Boolean _AddButton = true,
            Boolean _SelectLast = true, Boolean _SelectFirst = true,
            Boolean _Disabled = true, Boolean _Enabled = true, string _NullText = "",
            Boolean _PracownikZlecnie = false, int _TypID = 0, bool keyDelete = true, bool _BestFitMode = false,
            int _SortColumnIndex = -1, DevExpress.Data.ColumnSortOrder _SortOrder = DevExpress.Data.ColumnSortOrder.Ascending
            )
        {
            // When no provider is passed, a new one is created so that the later SetError and
            // HasErrors calls always have a target.
            errProvider = (_errProvider != null ? _errProvider : new DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider());
            if (keyDelete)
            {
                // Handlers are added, not replaced, so every further Init call attaches another
                // copy.
                KeyDown += new KeyEventHandler(LookUpControl_KeyDown);
            }
            errorText = _ErrorText;
            Type = _Type;
            SelectFirst = _SelectFirst;
            SelectLast = _SelectLast;
            TypID = _TypID;
            Enabled = _Enabled;
            // Clears any error left on this control from an earlier validation.
            if (errProvider != null) errProvider.SetError(this, "");
            // The value column is narrow and not visible, so with the header hidden the popup
            // looks like a plain list of display texts.
            Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
                new LookUpColumnInfo(_ValueMember, _ValueMember, 10, FormatType.Numeric, "", false, DevExpress.Utils.HorzAlignment.Far),
                new LookUpColumnInfo(_DisplayMember, _DisplayMember, 100, FormatType.None, "", true, DevExpress.Utils.HorzAlignment.Near)
            });
            // Here the default buttons are replaced by Combo, Plus and Minus; otherwise Plus is
            // appended after the default dropdown button. In both layouts Plus ends up at index 1,
            // which the Buttons[1] line below relies on.
            if (_PracownikZlecnie)
            {
                Properties.Buttons.Clear();
                Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo),
                new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Plus),
                new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Minus)});
            }
            else
            {
                Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Plus)});
            }
            Properties.HighlightedItemStyle = DevExpress.XtraEditors.HighlightStyle.Skinned;
            // With the text editor hidden the user cannot type, so the value changes only through
            // the popup, code or the Delete key.
            Properties.TextEditStyle = TextEditStyles.HideTextEditor;
            Properties.NullText = _NullText;
            Properties.ShowFooter = false;
            Properties.ShowHeader = false;
            // Clearing the filter makes every row of the source appear, whatever filter was set on
            // it before.
            BindingSource.Filter = string.Empty;
            Properties.DataSource = BindingSource;
            Properties.DisplayMember = _DisplayMember;
            Properties.ValueMember = _ValueMember;
            Properties.Buttons[1].Visible = _AddButton;
            if (_Focus)
            {
                GotFocus += new EventHandler(LookUpControl_GotFocus);
                LostFocus += new EventHandler(LookUpControl_LostFocus);
            }
            if (_HelpText.Length > 0)
            {
                SuperTip = new DevExpress.Utils.SuperToolTip();
                SuperTip.Items.Add(_HelpText);
            }
            if (_Disabled)
            {
                Properties.AppearanceDisabled.BackColor = Color.White;
                Properties.AppearanceDisabled.ForeColor = Color.Black;
            }
            ButtonClick += new ButtonPressedEventHandler(LookUpControl_ButtonClick);
            EditValueChanged += new EventHandler(LookUpControl_EditValueChanged);
            FillDataSet();
            // The number of popup rows is derived from the source's row count by
            // _Program.GetDropDownRows.
            Properties.DropDownRows = _Program.GetDropDownRows(BindingSource.Count);
            if (_BestFitMode)
            {
                Properties.BestFitMode = BestFitMode.BestFitResizePopup;
            }
            else
            {
                Properties.BestFitMode = BestFitMode.None;
                // Keeps the popup at least 20 pixels narrower than the control; for example, a
                // 200-pixel-wide control gets a 180-pixel minimum popup width.
                Properties.PopupFormMinSize = new Size(Width - 20, 0);
            }
            // -1 means no sort. The index counts all columns in Properties.Columns, so with only
            // the two added above, 0 sorts by value and 1 by display text.
            if (_SortColumnIndex != -1)
            {
                Properties.SortColumnIndex = _SortColumnIndex;
                Properties.Columns[_SortColumnIndex].SortOrder = _SortOrder;
            }
        }
        /// <summary>
        /// Binds to the given BindingSource, replacing whatever was set before. Unlike the first
        /// overload it adds no Plus button, attaches no ButtonClick handler, does not call
        /// FillDataSet and leaves Type unchanged.
        /// </summary>
        public void Init(BindingSource _BindingSource,
            String _ValueMember, String _DisplayMember, String _ErrorText,
            DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider _errProvider,
            string _HelpText = "", Boolean _Focus = true,
            Boolean _SelectLast = true, Boolean _SelectFirst = true,
            Boolean _Disabled = true, Boolean _Enabled = true, string _NullText = "", bool keyDelete = true)
        {
            errProvider = (_errProvider != null ? _errProvider : new DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider());
            if (keyDelete)
            {
                KeyDown += new KeyEventHandler(LookUpControl_KeyDown);
            }
            errorText = _ErrorText;
            SelectFirst = _SelectFirst;
            SelectLast = _SelectLast;
            TypID = _TypID;
            Enabled = _Enabled;
            if (errProvider != null) errProvider.SetError(this, "");
            Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
                new LookUpColumnInfo(_ValueMember, _ValueMember, 10, FormatType.Numeric, "", false, DevExpress.Utils.HorzAlignment.Far),
                new LookUpColumnInfo(_DisplayMember, _DisplayMember, 100, FormatType.None, "", true, DevExpress.Utils.HorzAlignment.Near)
            });
            Properties.HighlightedItemStyle = DevExpress.XtraEditors.HighlightStyle.Skinned;
            Properties.TextEditStyle = TextEditStyles.HideTextEditor;
            Properties.NullText = _NullText;
            Properties.ShowFooter = false;
            Properties.ShowHeader = false;
            // The source is assigned before its filter is cleared, so the argument must not be
            // null.
            BindingSource = _BindingSource;
            BindingSource.Filter = string.Empty;
            Properties.DataSource = BindingSource;
            Properties.DisplayMember = _DisplayMember;
            Properties.ValueMember = _ValueMember;
            if (_Focus)
            {
                GotFocus += new EventHandler(LookUpControl_GotFocus);
                LostFocus += new EventHandler(LookUpControl_LostFocus);
            }
            if (_HelpText.Length > 0)
            {
                SuperTip = new DevExpress.Utils.SuperToolTip();
                SuperTip.Items.Add(_HelpText);
            }
            if (_Disabled)
            {
                Properties.AppearanceDisabled.BackColor = Color.White;
                Properties.AppearanceDisabled.ForeColor = Color.Black;
            }

            EditValueChanged += new EventHandler(LookUpControl_EditValueChanged);
            Properties.DropDownRows = _Program.GetDropDownRows(BindingSource.Count);
            Properties.PopupFormMinSize = new Size(Width - 20, 0);
        }
        /// <summary>
        /// Builds its own DataTable with an int ID column and a string Nazwa column from the
        /// dictionary. The value member is therefore always ID and the display member Nazwa, and a
        /// key of 0 would look like no selection.
        /// </summary>
        public void Init(Dictionary<int, string> list,
            String _ErrorText,  DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider _errProvider,
            string _HelpText = "", Boolean _Focus = true,
            Boolean _Disabled = true, Boolean _Enabled = true, Boolean _SelectFirst = true, int _TypID = 0, bool keyDelete = true, bool _AddButton = false)
        {
            errProvider = (_errProvider != null ? _errProvider : new DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider());
            if (keyDelete)
            {
                KeyDown += new KeyEventHandler(LookUpControl_KeyDown);
            }
            errorText = _ErrorText;
            TypID = _TypID;

            Enabled = _Enabled;

            DataTable dt = new DataTable();
            dt.Columns.Add("ID", typeof(int));
            dt.Columns.Add("Nazwa", typeof(string));

            // Rows follow the dictionary's enumeration order, which becomes the popup order
            // because no sort column is set.
            foreach (KeyValuePair<int, string> item in list)
            {
                dt.Rows.Add(item.Key, item.Value);
            }


            if (errProvider != null) errProvider.SetError(this, "");
            Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
                new LookUpColumnInfo("ID", "ID", 10, FormatType.Numeric, "", false, DevExpress.Utils.HorzAlignment.Far),
                new LookUpColumnInfo("Nazwa", SR300.Properties.translations.Name, 100, FormatType.None, "", true, DevExpress.Utils.HorzAlignment.Near)
            });

            Properties.HighlightedItemStyle = DevExpress.XtraEditors.HighlightStyle.Skinned;
            Properties.TextEditStyle = TextEditStyles.HideTextEditor;
            Properties.NullText = "";
            Properties.ShowFooter = false;
            Properties.ShowHeader = false;
            // A new BindingSource replaces any previous one, so this list belongs to this control
            // alone.
            BindingSource = new BindingSource();
            BindingSource.DataSource = dt;
            Properties.DataSource = BindingSource;
            Properties.DisplayMember = "Nazwa";
            Properties.ValueMember = "ID";
            if (_Focus)
            {
                GotFocus += new EventHandler(LookUpControl_GotFocus);
                LostFocus += new EventHandler(LookUpControl_LostFocus);
            }
            if (_HelpText.Length > 0)
            {
                SuperTip = new DevExpress.Utils.SuperToolTip();
                SuperTip.Items.Add(_HelpText);
            }
            if (_Disabled)
            {
                Properties.AppearanceDisabled.BackColor = Color.White;
                Properties.AppearanceDisabled.ForeColor = Color.Black;
            }

            // Appearance and tooltip for the optional Delete button; the tooltip title comes from
            // the translations resource.
            DevExpress.Utils.SerializableAppearanceObject appearanceObject1 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SuperToolTip superToolTip1 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem1 = new DevExpress.Utils.ToolTipTitleItem();
            toolTipTitleItem1.Text = SR300.Properties.translations.DELETE;
            superToolTip1.Items.Add(toolTipTitleItem1);

            if (_AddButton)
            {
                Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Delete, "", -1, true, true, false, DevExpress.XtraEditors.ImageLocation.MiddleCenter, null, new KeyShortcut(Keys.None), appearanceObject1, "", null, superToolTip1, false)});
            }

            EditValueChanged += new EventHandler(LookUpControl_EditValueChanged);
            // The row count is taken straight from the DataTable; a five-entry dictionary, for
            // example, passes 5.
            Properties.DropDownRows = _Program.GetDropDownRows(dt.Rows.Count);
            Properties.PopupFormMinSize = new Size(Width - 20, 0);
            // Since & binds tighter than ?:, the condition is (Rows.Count > 0 & _SelectFirst). For
            // {3:"A", 7:"B"} with _SelectFirst true, 3 is selected; with no rows or _SelectFirst
            // false, EditValue becomes 0. Setting it raises EditValueChanged, which fills ID and
            // ValueText for a nonzero value.
            this.EditValue = dt.Rows.Count > 0 & _SelectFirst ? dt.Rows[0][0] : 0;
        }
        #endregion
        #region public
        /// <summary>
        /// Recomputes the popup row count from the current source first, so rows added after Init
        /// are counted. Setting EditValue fires the change handler, which updates ID and ValueText
        /// for a nonzero id.
        /// </summary>
        public void SelectID(int id)
        {
            DropDownRows();
            EditValue = id;
        }
        /// <summary>
        /// Selects whatever GetFirst returns; a result of 0 counts as no selection.
        /// </summary>
        public void SelectFirstID()
        {
            DropDownRows();
            EditValue = GetFirst();
        }
        public void DropDownRows()
        {
            Properties.DropDownRows = _Program.GetDropDownRows(BindingSource.Count);
        }
        /// <summary>
        /// Appends a column after those Init added, so indexes used for sorting shift accordingly;
        /// alignment defaults to right.
        /// </summary>
        public void AddColumn(string _fieldName, string _Caption, int _Width, Boolean _Visible = true,
            DevExpress.Utils.HorzAlignment _Alignment = DevExpress.Utils.HorzAlignment.Far,
            DevExpress.Utils.FormatType _FormatType = FormatType.None, string _FormatString = "",
            DevExpress.Data.ColumnSortOrder _SortOrder = DevExpress.Data.ColumnSortOrder.None)
        {
            LookUpColumnInfo info = new LookUpColumnInfo();
            info.FieldName = _fieldName;
            info.Caption = _Caption;
            info.Width = _Width;
            info.Alignment = _Alignment;
            info.Visible = _Visible;
            info.FormatType = _FormatType;
            info.FormatString = _FormatString;
            info.SortOrder = _SortOrder;
            this.Properties.Columns.Add(info);
        }
        //wybór elementu
        private void LookUpControl_EditValueChanged(object sender, EventArgs e)
        {
            // The cast requires the value member to hold int values. A value of 0 is ignored, so
            // ID and ValueText keep their previous contents.
            if ((((int)EditValue) != 0))
            {
                // A real choice clears the error that Validation may have set on this control.
                errProvider.SetError(this, "");
                ID = (int)EditValue;
                // Text is the display member of the chosen row.
                ValueText = (this.Text);
            }
        }
        //przycisk
        private void LookUpControl_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
        }
        //lost focus
        private void LookUpControl_LostFocus(object sender, EventArgs e)
        {
            // Restores the plain background after the focus colour set in GotFocus.
            this.BackColor = Color.White;
        }
        //got focus
        private void LookUpControl_GotFocus(object sender, EventArgs e)
        {
            BackColor = _Program.ColorFocus;
        }
        //usuń
        private void LookUpControl_KeyDown(object sender, KeyEventArgs e)
        {
            // Closes the dropdown if it is open, then resets the selection. ID is cleared here
            // explicitly because the change handler ignores 0.
            if (e.KeyCode == Keys.Delete)
            {
                CancelPopup();
                EditValue = 0;
                ID = 0;
            }
        }
        /// <summary>
        /// Shorter variant in which the caption equals the field name and the column is hidden and
        /// right-aligned.
        /// </summary>
        public void AddColumn(string _ValueMember,int _Width, DevExpress.Utils.FormatType _FormatType = FormatType.None)
        {
            Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
                new LookUpColumnInfo(_ValueMember, _ValueMember, _Width, _FormatType, "", false, DevExpress.Utils.HorzAlignment.Far)
            });
        }
        public Boolean Validation()
        {
            // HasErrors covers every control on the form's provider, so an error set on another
            // control also makes this method return false. Nothing is chosen while EditValue is
            // null or 0.
            if ((EditValue == null || ((int)EditValue) == 0) && errProvider != null)
            {
                // The error stays on the control until a nonzero value is picked, when
                // EditValueChanged clears it, or until Init clears it again.
                errProvider.SetError(this, errorText);
            }
            return (!errProvider.HasErrors);
        }
        #endregion
        #region private
        private void AddButtonClick()
        {
            switch (Type)
            {
                default:
                    break;
            }
        }//dodawanie elementu
        /// <summary>
        /// Called by the first Init overload before the popup row count is computed; it branches on
        /// Type.
        /// </summary>
        public void FillDataSet()
        {
            switch (Type)
            {
                default:
                    break;
            }
        }
        /// <summary>
        /// Supplies the value SelectFirstID selects; with only a default branch in the switch, the
        /// result is 0.
        /// </summary>
        public int GetFirst() 
        {
            switch (Type)
            {
                default:
                    break;
            }
            return 0;
        }
        #endregion
        /// <summary>
        /// Releases the component container before the base editor disposes itself.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Creates the container that the Dispose override releases.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }

    }
    /// <summary>
    /// Holds the enum that names lookup sources for the first Init overload and the Type field.
    /// </summary>
    public class TypeLUE
    {
        public TypeLUE() { }
        /// <summary>
        /// USC = 1 is the only member, so an unset Type field holds 0, which matches no member
        /// until Init assigns one.
        /// </summary>
        public enum Type { USC = 1 };
    }
}
