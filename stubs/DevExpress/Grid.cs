// Stand-in for DevExpress (not served by any registry here): XtraGrid. A GridControl shows its
// DataSource in a DataGridView through the GridView's columns (FieldName, Caption, Visible,
// VisibleIndex, Width, OptionsColumn.AllowEdit, a check, lookup or spin editor). Only the members the
// program calls exist; the view's events are raised at the DataGridView's matching moments.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.Utils.Menu;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Menu;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace DevExpress.XtraGrid
{
    public enum ColumnSortMode { Default, Value, DisplayText, Custom }
    public enum ColumnGroupInterval { Default, Value, Date, DateMonth, DateYear, DateRange, Alphabetical, DisplayText }

    public class GridControl : UserControl, ISupportInitialize
    {
        internal readonly DataGridView Table = new DataGridView
        {
            Dock = DockStyle.Fill, AutoGenerateColumns = false, AllowUserToAddRows = false, AllowUserToDeleteRows = false,
            RowHeadersWidth = 24, SelectionMode = DataGridViewSelectionMode.FullRowSelect, MultiSelect = false,
            BackgroundColor = SystemColors.Window, BorderStyle = BorderStyle.None
        };
        private object dataSource;
        private BaseView mainView;

        public GridControl()
        {
            Controls.Add(Table);
            Table.DataError += (s, e) => e.ThrowException = false;
            Table.MouseMove += (s, e) => ToolTipController?.Query(this, e.Location);
        }

        public List<BaseView> ViewCollection { get; } = new List<BaseView>();
        public ToolTipController ToolTipController { get; set; }

        public BaseView MainView
        {
            get { return mainView; }
            set { mainView = value; if (value != null) value.GridControl = this; }
        }

        public object DataSource
        {
            get { return dataSource; }
            set { dataSource = value; RefreshDataSource(); }
        }

        /// <summary>Rebuilds the table's columns from the view and binds the data source again.</summary>
        public void RefreshDataSource()
        {
            var view = MainView as GridView;
            Table.DataSource = null;
            Table.Columns.Clear();
            if (view != null)
            {
                // A column is taken whenever Visible is true and is placed by VisibleIndex, so a
                // visible column left at the default index of -1 comes first. In DevExpress,
                // Visible and VisibleIndex change together, and an index of -1 hides the column.
                foreach (GridColumn c in view.Columns.Where(c => c.Visible).OrderBy(c => c.VisibleIndex))
                    Table.Columns.Add(c.CreateTableColumn(view.OptionsBehavior.Editable));
            }
            Table.DataSource = dataSource;
        }

        /// <summary>
        /// Both calls do nothing in this stub. In DevExpress, changes made between BeginInit and
        /// EndInit are held back and applied at EndInit.
        /// </summary>
        public void BeginInit() { }
        public void EndInit() { }
    }
}

namespace DevExpress.XtraGrid.Columns
{
    public class OptionsColumn { public bool AllowEdit { get; set; } = true; }

    public class GridColumn
    {
        public bool Visible { get; set; } = true;
        public int VisibleIndex { get; set; } = -1;
        public string FieldName { get; set; } = "";
        public string Caption { get; set; } = "";
        public int Width { get; set; } = 75;
        public AppearanceObject AppearanceHeader { get; } = new AppearanceObject();
        public AppearanceObject AppearanceCell { get; } = new AppearanceObject();
        public RepositoryItem ColumnEdit { get; set; }
        public FormatInfo DisplayFormat { get; } = new FormatInfo();
        public OptionsColumn OptionsColumn { get; } = new OptionsColumn();
        public int GroupIndex { get; set; } = -1;
        public ColumnGroupInterval GroupInterval { get; set; }
        public ColumnSortMode SortMode { get; set; }
        public ColumnSortOrder SortOrder { get; set; }
        public int SortIndex { get; set; } = -1;
        public string UnboundExpression { get; set; } = "";
        public UnboundColumnType UnboundType { get; set; }

        internal DataGridViewColumn CreateTableColumn(bool editable)
        {
            DataGridViewColumn column;
            if (ColumnEdit is RepositoryItemCheckEdit)
                column = new DataGridViewCheckBoxColumn();
            else if (ColumnEdit is RepositoryItemLookUpEditBase lookUp)
                column = new DataGridViewComboBoxColumn
                {
                    DataSource = lookUp.DataSource, ValueMember = lookUp.ValueMember, DisplayMember = lookUp.DisplayMember,
                    DisplayStyle = DataGridViewComboBoxDisplayStyle.Nothing, FlatStyle = FlatStyle.Flat
                };
            else if (ColumnEdit is RepositoryItemSpinEdit)
                column = new DataGridViewTextBoxColumn { CellTemplate = new SpinCell(), Tag = ColumnEdit };
            else
                column = new DataGridViewTextBoxColumn();
            column.Name = FieldName;
            // The table cell is bound straight to FieldName and UnboundExpression is never read,
            // so an unbound column stays empty here. DevExpress computes such a column's values
            // from its expression.
            column.DataPropertyName = FieldName;
            column.HeaderText = Caption;
            column.Width = Width > 0 ? Width : 75;
            column.ReadOnly = !(editable && OptionsColumn.AllowEdit);
            // Header clicks never sort, and SortOrder, SortIndex, GroupIndex and GroupInterval are
            // never read, so rows keep the data source's order and are never grouped. DevExpress,
            // by contrast, sorts and groups by these settings.
            column.SortMode = DataGridViewColumnSortMode.NotSortable;
            if (!string.IsNullOrEmpty(DisplayFormat.FormatString)) column.DefaultCellStyle.Format = DisplayFormat.FormatString;
            switch (AppearanceCell.TextOptions.HAlignment)
            {
                case HorzAlignment.Center: column.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter; break;
                case HorzAlignment.Far: column.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight; break;
            }
            if (column.ReadOnly) column.DefaultCellStyle.BackColor = SystemColors.Control;
            return column;
        }
    }

    /// <summary>A spin column's cell: a number typed into it goes to the nearest of MinValue and MaxValue
    /// when it is outside them, and to a whole number unless IsFloatValue.</summary>
    internal class SpinCell : DataGridViewTextBoxCell
    {
        public override object ParseFormattedValue(object formattedValue, DataGridViewCellStyle cellStyle, TypeConverter formattedValueTypeConverter, TypeConverter valueTypeConverter)
        {
            var spin = (RepositoryItemSpinEdit)OwningColumn.Tag;
            if (!decimal.TryParse(Convert.ToString(formattedValue), NumberStyles.Number, cellStyle.FormatProvider, out decimal value))
                return base.ParseFormattedValue(formattedValue, cellStyle, formattedValueTypeConverter, valueTypeConverter);
            if (!spin.IsFloatValue) value = Math.Round(value);
            // A spin editor whose MinValue and MaxValue are both zero clamps every entry to 0
            // here. In DevExpress, that pair means the value has no limits.
            return Convert.ChangeType(Math.Min(spin.MaxValue, Math.Max(spin.MinValue, value)), ValueType);
        }
    }

    public class GridColumnCollection : List<GridColumn>
    {
        private readonly GridView view;
        internal GridColumnCollection(GridView view) { this.view = view; }
        public GridColumn this[string fieldName] { get { return Find(c => c.FieldName == fieldName); } }
        public new void Add(GridColumn column) { base.Add(column); view.Changed(); }
        public new void Clear() { base.Clear(); view.Changed(); }
    }

    public class GridColumnSortInfo
    {
        public GridColumnSortInfo(GridColumn column, ColumnSortOrder sortOrder) { Column = column; SortOrder = sortOrder; }
        public GridColumn Column { get; }
        public ColumnSortOrder SortOrder { get; }
    }
}

namespace DevExpress.XtraGrid.Menu
{
    public class GridViewMenu : DXPopupMenu
    {
        public GridViewMenu(GridView view) { View = view; }
        public GridView View { get; }
    }
}

namespace DevExpress.XtraGrid.Views.Base
{
    public enum ShowButtonModeEnum { Default, ShowAlways, ShowForFocusedRow, ShowForFocusedCell, ShowOnlyInEditor }

    public class BaseView : Component, ISupportInitialize
    {
        public virtual GridControl GridControl { get; set; }
        public string Name { get; set; }
        public void BeginInit() { }
        public void EndInit() { }
    }

    public class RowCellCustomDrawEventArgs : EventArgs
    {
        public RowCellCustomDrawEventArgs(int rowHandle, GridColumn column, AppearanceObject appearance) { RowHandle = rowHandle; Column = column; Appearance = appearance; }
        public int RowHandle { get; }
        public GridColumn Column { get; }
        public AppearanceObject Appearance { get; }
    }
    public delegate void RowCellCustomDrawEventHandler(object sender, RowCellCustomDrawEventArgs e);

    public class CellValueChangedEventArgs : EventArgs
    {
        public CellValueChangedEventArgs(int rowHandle, GridColumn column, object value) { RowHandle = rowHandle; Column = column; Value = value; }
        public int RowHandle { get; }
        public GridColumn Column { get; }
        public object Value { get; }
    }
    public delegate void CellValueChangedEventHandler(object sender, CellValueChangedEventArgs e);
}

namespace DevExpress.XtraGrid.Views.Grid
{
    public enum GridMenuType { User, Column, Group, Row, Summary }
    public enum DrawFocusRectStyle { None, CellFocus, RowFocus, RowFullFocus }

    public class GridViewAppearances
    {
        public AppearanceObject Empty { get; } = new AppearanceObject();
        public AppearanceObject Row { get; } = new AppearanceObject();
        public AppearanceObject HideSelectionRow { get; } = new AppearanceObject();
        public AppearanceObject FocusedRow { get; } = new AppearanceObject();
    }

    public class GridOptionsBehavior
    {
        private readonly GridView view;
        private bool editable = true;
        internal GridOptionsBehavior(GridView view) { this.view = view; }
        public bool Editable { get { return editable; } set { editable = value; view.Changed(); } }
    }

    public class GridOptionsCustomization { public bool AllowColumnMoving { get; set; } public bool AllowFilter { get; set; } public bool AllowGroup { get; set; } }
    public class GridOptionsMenu { public bool EnableColumnMenu { get; set; } public bool EnableFooterMenu { get; set; } public bool EnableGroupPanelMenu { get; set; } }
    public class GridOptionsSelection { public bool EnableAppearanceFocusedCell { get; set; } }

    public class GridOptionsView
    {
        public ShowButtonModeEnum ShowButtonMode { get; set; }
        public bool ShowDetailButtons { get; set; }
        public bool ShowGroupExpandCollapseButtons { get; set; }
        public bool ShowGroupPanel { get; set; }
        public bool ShowPreview { get; set; }
    }

    public class RowCellStyleEventArgs : EventArgs
    {
        public RowCellStyleEventArgs(int rowHandle, GridColumn column, AppearanceObject appearance) { RowHandle = rowHandle; Column = column; Appearance = appearance; }
        public int RowHandle { get; }
        public GridColumn Column { get; }
        public AppearanceObject Appearance { get; }
    }
    public delegate void RowCellStyleEventHandler(object sender, RowCellStyleEventArgs e);

    public class PopupMenuShowingEventArgs : EventArgs
    {
        public PopupMenuShowingEventArgs(GridHitInfo hitInfo, GridMenuType menuType, GridViewMenu menu) { HitInfo = hitInfo; MenuType = menuType; Menu = menu; }
        public GridHitInfo HitInfo { get; }
        public GridMenuType MenuType { get; }
        public GridViewMenu Menu { get; set; }
    }
    public delegate void PopupMenuShowingEventHandler(object sender, PopupMenuShowingEventArgs e);

    public class GridMenuItemClickEventArgs : EventArgs
    {
        public GridMenuItemClickEventArgs(DXMenuItem item) { DXMenuItem = item; }
        public DXMenuItem DXMenuItem { get; }
    }
    public delegate void GridMenuItemClickEventHandler(object sender, GridMenuItemClickEventArgs e);

    public class GridView : BaseView
    {
        private GridControl grid;

        public GridView()
        {
            Columns = new GridColumnCollection(this);
            OptionsBehavior = new GridOptionsBehavior(this);
        }

        public GridColumnCollection Columns { get; }
        public GridViewAppearances Appearance { get; } = new GridViewAppearances();
        public GridOptionsBehavior OptionsBehavior { get; }
        public GridOptionsCustomization OptionsCustomization { get; } = new GridOptionsCustomization();
        public GridOptionsMenu OptionsMenu { get; } = new GridOptionsMenu();
        public GridOptionsSelection OptionsSelection { get; } = new GridOptionsSelection();
        public GridOptionsView OptionsView { get; } = new GridOptionsView();
        public List<GridColumnSortInfo> SortInfo { get; } = new List<GridColumnSortInfo>();
        public int GroupCount { get; set; }
        public DrawFocusRectStyle FocusRectStyle { get; set; }

        public event MouseEventHandler MouseMove;
        public event PopupMenuShowingEventHandler PopupMenuShowing;
        public event RowCellStyleEventHandler RowCellStyle;
        public event RowCellCustomDrawEventHandler CustomDrawCell;
        public event GridMenuItemClickEventHandler GridMenuItemClick;
        public event CellValueChangedEventHandler CellValueChanged;

        private DataGridView Table { get { return grid?.Table; } }

        public override GridControl GridControl
        {
            get { return grid; }
            set
            {
                if (grid == value || value == null) return;
                grid = value;
                var t = value.Table;
                t.MouseMove += (s, e) => MouseMove?.Invoke(this, e);
                t.CellFormatting += Table_CellFormatting;
                t.MouseUp += Table_MouseUp;
                // Edits are written to the bound row here, and CellValueChanged raised, for each kind
                // of cell: a click on a check box, a choice in a lookup list, the end of a text edit.
                t.CellContentClick += (s, e) =>
                {
                    if (e.RowIndex < 0 || e.ColumnIndex < 0) return;
                    var column = t.Columns[e.ColumnIndex];
                    if (!(column is DataGridViewCheckBoxColumn) || column.ReadOnly) return;
                    t.CancelEdit();
                    SetValue(e.RowIndex, column.Name, !(GetDataRow(e.RowIndex)?[column.Name] is bool b && b));
                };
                t.EditingControlShowing += (s, e) =>
                {
                    if (!(e.Control is ComboBox combo)) return;
                    combo.SelectionChangeCommitted -= Combo_SelectionChangeCommitted;
                    combo.SelectionChangeCommitted += Combo_SelectionChangeCommitted;
                };
                t.CellEndEdit += (s, e) =>
                {
                    var column = t.Columns[e.ColumnIndex];
                    if (column is DataGridViewTextBoxColumn && GetDataRow(e.RowIndex) is DataRow row)
                    {
                        row.EndEdit();
                        CellValueChanged?.Invoke(this, new CellValueChangedEventArgs(e.RowIndex, Columns[column.Name], row[column.Name]));
                    }
                };
            }
        }

        private void Combo_SelectionChangeCommitted(object sender, EventArgs e)
        {
            var cell = Table.CurrentCell;
            if (cell == null) return;
            object value = ((ComboBox)sender).SelectedValue;
            Table.CancelEdit();
            Table.EndEdit();
            SetValue(cell.RowIndex, cell.OwningColumn.Name, value);
        }

        private void SetValue(int rowHandle, string fieldName, object value)
        {
            DataRow row = GetDataRow(rowHandle);
            if (row == null) return;
            row[fieldName] = value;
            row.EndEdit();
            Table.InvalidateRow(rowHandle);
            CellValueChanged?.Invoke(this, new CellValueChangedEventArgs(rowHandle, Columns[fieldName], value));
        }

        internal void Changed() { grid?.RefreshDataSource(); }

        private void Table_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (e.RowIndex < 0 || e.ColumnIndex < 0) return;
            var column = Columns[Table.Columns[e.ColumnIndex].Name];
            var appearance = new AppearanceObject();
            RowCellStyle?.Invoke(this, new RowCellStyleEventArgs(e.RowIndex, column, appearance));
            CustomDrawCell?.Invoke(this, new RowCellCustomDrawEventArgs(e.RowIndex, column, appearance));
            // Only the appearance's back and fore colors reach the cell, so font and alignment set
            // in RowCellStyle or CustomDrawCell are ignored here. DevExpress applies them.
            // CustomDrawCell is raised during formatting, not painting.
            if (!appearance.BackColor.IsEmpty) e.CellStyle.BackColor = appearance.BackColor;
            if (!appearance.ForeColor.IsEmpty) e.CellStyle.ForeColor = appearance.ForeColor;
            if (column?.ColumnEdit is RepositoryItemLookUpEditBase lookUp)
            {
                e.Value = lookUp.GetDisplayText(e.Value);
                e.FormattingApplied = true;
            }
        }

        private void Table_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Right) return;
            var hit = CalcHitInfo(e.Location);
            // A right-click on a column header gives the User menu type with no menu. In
            // DevExpress, it gives the Column type with the column menu.
            var args = new PopupMenuShowingEventArgs(hit, hit.InRow ? GridMenuType.Row : GridMenuType.User, hit.InRow ? new GridViewMenu(this) : null);
            PopupMenuShowing?.Invoke(this, args);
            if (args.Menu == null || args.Menu.Items.Count == 0) return;
            var strip = new ContextMenuStrip();
            foreach (var item in args.Menu.Items)
            {
                var menuItem = item;
                strip.Items.Add(new ToolStripMenuItem(item.Caption, null, (s, a) =>
                {
                    menuItem.OnClick();
                    GridMenuItemClick?.Invoke(this, new GridMenuItemClickEventArgs(menuItem));
                }) { Enabled = item.Enabled });
            }
            strip.Show(Table, e.Location);
        }

        public GridHitInfo CalcHitInfo(Point point)
        {
            var info = new GridHitInfo();
            if (Table == null) return info;
            var hit = Table.HitTest(point.X, point.Y);
            info.RowHandle = hit.RowIndex;
            switch (hit.Type)
            {
                case DataGridViewHitTestType.Cell: info.InRow = info.InRowCell = true; info.HitTest = GridHitTest.RowCell; break;
                case DataGridViewHitTestType.RowHeader: info.InRow = true; info.HitTest = GridHitTest.RowIndicator; break;
                case DataGridViewHitTestType.ColumnHeader: info.HitTest = GridHitTest.Column; break;
                default: info.HitTest = GridHitTest.EmptyRow; break;
            }
            return info;
        }

        public int RowCount { get { return Table == null ? 0 : Table.Rows.Count; } }

        public int FocusedRowHandle
        {
            get { return Table?.CurrentRow?.Index ?? -1; }
            set
            {
                if (Table == null || value < 0 || value >= Table.Rows.Count) return;
                var cell = Table.Rows[value].Cells.Cast<DataGridViewCell>().FirstOrDefault(c => c.Visible);
                if (cell != null) Table.CurrentCell = cell;
                Table.Rows[value].Selected = true;
            }
        }

        public int[] GetSelectedRows()
        {
            if (Table == null) return new int[0];
            var rows = Table.SelectedRows.Cast<DataGridViewRow>().Select(r => r.Index).OrderBy(i => i).ToArray();
            return rows.Length > 0 || Table.CurrentRow == null ? rows : new[] { Table.CurrentRow.Index };
        }

        public DataRow GetDataRow(int rowHandle)
        {
            if (Table == null || rowHandle < 0 || rowHandle >= Table.Rows.Count) return null;
            return (Table.Rows[rowHandle].DataBoundItem as DataRowView)?.Row;
        }

        public string GetRowCellDisplayText(int rowHandle, GridColumn column)
        {
            if (Table == null || column == null || rowHandle < 0 || rowHandle >= Table.Rows.Count || !Table.Columns.Contains(column.FieldName)) return "";
            return Convert.ToString(Table.Rows[rowHandle].Cells[column.FieldName].FormattedValue);
        }

        public void RefreshRow(int rowHandle)
        {
            if (Table != null && rowHandle >= 0 && rowHandle < Table.Rows.Count) Table.InvalidateRow(rowHandle);
        }

        /// <summary>
        /// Only the table is repainted, and the data source is not read again. DevExpress's
        /// RefreshData reloads the rows from the source.
        /// </summary>
        public void RefreshData() { Table?.Refresh(); }
        /// <summary>
        /// Only the SortInfo list is emptied, and each column's SortOrder is left as it was. In
        /// DevExpress, ClearSorting removes sorting from every column and restores the unsorted
        /// order.
        /// </summary>
        public void ClearSorting() { SortInfo.Clear(); }
        /// <summary>
        /// Both calls do nothing in this stub. In DevExpress, they suspend the view's data updates
        /// and refresh it once at EndDataUpdate.
        /// </summary>
        public void BeginDataUpdate() { }
        public void EndDataUpdate() { }
    }
}

namespace DevExpress.XtraGrid.Views.Grid.ViewInfo
{
    public enum GridHitTest { None, EmptyRow, RowCell, Row, RowIndicator, Column }

    public class GridHitInfo
    {
        public bool InRow { get; set; }
        public bool InRowCell { get; set; }
        public int RowHandle { get; set; } = -1;
        public GridHitTest HitTest { get; set; }
    }
}
