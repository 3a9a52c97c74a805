/*
 * Extends the DevExpress grid control with one read-only GridView and helper methods that build
 * columns and repository editors in code. Every column helper draws its position from the shared
 * VisibleIndex counter, so visible columns appear left to right in the order they are added. The
 * view's handlers are attached in GridEx_Load, and each returns at once when its Is... flag is
 * false. Mouse movement sets HotTrackRow, which RowCellStyle then paints; CustomDrawCell colours
 * text by a date column, PopupMenuShowing adds the shared menuItems, and the tooltip controller
 * builds a SuperToolTip from InfoList. GetSelectRow stores the selected DataRow in row and its
 * handle in SelectedIndex.
 */
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.Utils.Menu;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Menu;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using SR300.Functions;
using SR300.Properties;
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Text;
using System.Windows.Forms;

namespace SR300.Controls
{
    /// <summary>
    /// ToolboxItem(true) lets the designer list this control in its toolbox.
    /// </summary>
    [ToolboxItem(true)]
    public class GridEx : GridControl
    {
        /// <summary>
        /// Backing field for row; GetSelectRow sets it to null first and then to the selected row
        /// when one exists.
        /// </summary>
        private DataRow _row;

        public DataRow row
        {
            get { return _row; }
            set { _row = value; }
        }

        /// <summary>
        /// InitializeComponent must run first, because it creates gridView and the appearance lines
        /// below write into it. The three day fields are taken once, here, as today, tomorrow and
        /// the day after, and nothing later refreshes them.
        /// </summary>
        public GridEx()
        {
            InitializeComponent();
            InfoList = new System.Collections.Generic.Dictionary<string, string>();
            ColorGrid = new Color();
            // A light grey that is applied to the empty area, the ordinary rows and a selected row
            // when the grid lacks focus, so these areas look alike.
            ColorGrid = Color.FromArgb(246, 246, 246);
            ColorRowSelectGrid = new Color();
            // The focused row and the hot-tracked row both use this colour, so hover and focus
            // look the same.
            ColorRowSelectGrid = Color.Gainsboro;
            IsRowCellStyle = true;
            IsPopupMenuShowing = true;
            IsCustomDrawCell = true;
            IsMouseMove = true;
            IsToolTipController = true;
            // The view's handlers are hooked when Load fires, not here, so none of them run before
            // the control has loaded.
            this.Load += new EventHandler(GridEx_Load);
            _day1 = System.DateTime.Now;
            _day2 = System.DateTime.Now.AddDays(1);
            _day3 = System.DateTime.Now.AddDays(2);
            this.gridView.Appearance.Empty.BackColor = ColorGrid;
            this.gridView.Appearance.Row.BackColor = ColorGrid;
            this.gridView.Appearance.HideSelectionRow.BackColor = ColorGrid;
            this.gridView.Appearance.FocusedRow.BackColor = ColorRowSelectGrid;
            // Starts from an empty column set, so the Add* helpers alone decide the columns and
            // VisibleIndex begins at 0.
            this.gridView.Columns.Clear();
            // Assigning the controller to ToolTipController makes the grid raise
            // GetActiveObjectInfo while the pointer hovers, and the tooltip handler fills the tip
            // there.
            this.tooltipController = new DevExpress.Utils.ToolTipController();
            this.tooltipController.GetActiveObjectInfo += new DevExpress.Utils.ToolTipControllerGetActiveObjectInfoEventHandler(this.tooltipController_GetActiveObjectInfo);
            ToolTipController = tooltipController;
        }

        /// <summary>
        /// Attaches the view handlers in one place; the tooltip handler is hooked separately in the
        /// constructor because it belongs to the controller, not to the view.
        /// </summary>
        private void GridEx_Load(object sender, EventArgs e)
        {
            this.gridView.MouseMove += new MouseEventHandler(gridView_MouseMove);
            gridView.PopupMenuShowing += new PopupMenuShowingEventHandler(gridView_PopupMenuShowing);
            gridView.RowCellStyle += new RowCellStyleEventHandler(gridView_RowCellStyle);
            gridView.CustomDrawCell += new RowCellCustomDrawEventHandler(gridView_CustomDrawCell);
            gridView.GridMenuItemClick += new GridMenuItemClickEventHandler(gridView_GridMenuItemClick); 
        }

        /// <summary>
        /// Handle of the focused row, recorded only when GetSelectRow finds a row; other code does
        /// not update it.
        /// </summary>
        public int SelectedIndex;
        /// <summary>
        /// Shared counter for column positions: each visible column takes the current value and
        /// then increments it, and hidden columns get -1 without using a slot. For example
        /// AddColumn("a"), AddColumn("b", visible: false), AddDateColumn("c") gives positions 0, -1
        /// and 1.
        /// </summary>
        private int VisibleIndex;
        /// <summary>
        /// int.MinValue serves as the "no row under the pointer" value, so RowCellStyle matches no
        /// row.
        /// </summary>
        private int hotTrackRow = int.MinValue;

        /// <summary>
        /// Row handle under the mouse pointer. The setter redraws the old row first and then the
        /// new one, so the old loses its highlight and the new gains it through RowCellStyle;
        /// moving from row 3 to row 4 refreshes 3, then 4. Setting the same value again does
        /// nothing, which avoids a redraw on every mouse move within one row.
        /// </summary>
        public int HotTrackRow
        {
            get { return this.hotTrackRow; }
            set
            {
                if (this.hotTrackRow != value)
                {
                    int prevTrackRow = hotTrackRow;
                    this.hotTrackRow = value;
                    this.gridView.RefreshRow(prevTrackRow);
                    this.gridView.RefreshRow(hotTrackRow);
                }
            }
        }

        private Color ColorGrid;
        private Color ColorRowSelectGrid;
        private DateTime _day1;
        private DateTime _day2;
        private DateTime _day3;

        /// <summary>
        /// Items shown in the context menu. The same objects are reused each time the menu opens,
        /// so Caption and Enabled changes made in PopupMenuShowing carry over. For the empty-area
        /// menu, each item's Tag must hold a bool, because it is cast to bool there.
        /// </summary>
        public DXMenuItem[] menuItems;

        /// <summary>
        /// Turns on date-based text colouring in CustomDrawCell; the field starts false.
        /// </summary>
        [DefaultValue(false)]
        private bool _IsDrawColorRow;

        public bool IsDrawColorRow
        {
            get { return _IsDrawColorRow; }
            set { _IsDrawColorRow = value; }
        }

        public ToolTipController tooltipController;
        /// <summary>
        /// Drives the tooltip: each key names a row column and each value is its label. An entry
        /// with an empty value puts that column's content in the tooltip title. For a key holding
        /// ';', only the text before the first ';' is used as the column name.
        /// </summary>
        public System.Collections.Generic.Dictionary<string, string> _InfoList;

        public System.Collections.Generic.Dictionary<string, string> InfoList
        {
            get { return _InfoList; }
            set { _InfoList = value; }
        }

        /// <summary>
        /// The attribute does not set the value; the constructor sets this flag, and the three
        /// after it, to true.
        /// </summary>
        [DefaultValue(true)]
        private bool _IsRowCellStyle;

        public bool IsRowCellStyle
        {
            get { return _IsRowCellStyle; }
            set { _IsRowCellStyle = value; }
        }

        [DefaultValue(true)]
        private bool _IsPopupMenuShowing;

        public bool IsPopupMenuShowing
        {
            get { return _IsPopupMenuShowing; }
            set { _IsPopupMenuShowing = value; }
        }

        [DefaultValue(true)]
        private bool _IsCustomDrawCell;

        public bool IsCustomDrawCell
        {
            get { return _IsCustomDrawCell; }
            set { _IsCustomDrawCell = value; }
        }

        [DefaultValue(true)]
        private bool _IsMouseMove;

        public bool IsMouseMove
        {
            get { return _IsMouseMove; }
            set { _IsMouseMove = value; }
        }

        [DefaultValue(true)]
        private bool _IsToolTipController;

        public bool IsToolTipController
        {
            get { return _IsToolTipController; }
            set { _IsToolTipController = value; }
        }

        private System.ComponentModel.IContainer components;
        /// <summary>
        /// The one view, created in InitializeComponent and made MainView; every helper and handler
        /// here works on it.
        /// </summary>
        public DevExpress.XtraGrid.Views.Grid.GridView gridView;

        #region ToolTip

        /// <summary>
        /// Builds a row tooltip when the pointer is over a data row. Each InfoList entry adds a
        /// line or sets the title. For InfoList {"A": "", "B;x": "Label"}, the title is row["A"]
        /// and the content is "Label: " followed by row["B"] and a newline. Any exception, such as
        /// a column named in InfoList missing from the row, is caught and passed to _Message.Error.
        /// </summary>
        private void tooltipController_GetActiveObjectInfo(object sender, DevExpress.Utils.ToolTipControllerGetActiveObjectInfoEventArgs e)
        {
            if (IsToolTipController == false)
            {
                return;
            }
            try
            {
                // One controller can serve several controls, so requests from other controls are
                // ignored.
                if (e.SelectedControl != this) return;
                GridHitInfo hit = gridView.CalcHitInfo(e.ControlMousePosition);
                if (hit.InRow)
                {
                    SuperToolTipSetupArgs args = new SuperToolTipSetupArgs();
                    DataRow rowX = (DataRow)gridView.GetDataRow(hit.RowHandle);
                    // GetDataRow gives null for rows with no data row behind them, such as group
                    // rows, and those rows get no tooltip.
                    if (rowX == null) return;

                    StringBuilder stringBuilder = new StringBuilder();
                    foreach (var info in InfoList)
                    {
                        // An empty label marks the title column; each such entry overwrites the
                        // title set before it.
                        if (info.Value == string.Empty)
                        {
                            args.Title.Text = rowX[info.Key].ToString();
                        }
                        else
                        {
                            // Only splitKey[0] is read, so "B;x" and "B" read the same column.
                            string[] splitKey = info.Key.Split(';');

                            stringBuilder.Append(string.Format("{0}: {1}\n", info.Value, (splitKey.Length > 1) ? string.Format("{0}", rowX[splitKey[0]]) : rowX[splitKey[0]]));
                        }
                    }
                    args.Contents.Text = stringBuilder.ToString();
                    e.Info = new ToolTipControlInfo();
                    // The controller identifies a tooltip by this object, so combining hit test
                    // and row handle makes a new tip appear when the pointer moves to another row.
                    e.Info.Object = hit.HitTest.ToString() + hit.RowHandle.ToString();
                    e.Info.ToolTipType = ToolTipType.SuperTip;

                    e.Info.SuperTip = new SuperToolTip();
                    e.Info.SuperTip.Setup(args);
                }
            }
            catch (Exception ex)
            {
                _Message.Error(ex);
            }
        }

        #endregion

        /// <summary>
        /// Sets HotTrackRow to the row under a data cell; over headers, empty space or other parts
        /// it becomes int.MinValue, which clears the highlight.
        /// </summary>
        private void gridView_MouseMove(object sender, MouseEventArgs e)
        {
            if (IsMouseMove == false)
            {
                return;
            }
            GridView view = (sender as GridView);
            GridHitInfo hitInfo = view.CalcHitInfo(new Point(e.X, e.Y));

            HotTrackRow = hitInfo.InRowCell ? hitInfo.RowHandle : int.MinValue;
        }

        /// <summary>
        /// The event fires once for each cell, so every cell of the hot row gets the highlight
        /// colour; other rows keep their normal appearance.
        /// </summary>
        private void gridView_RowCellStyle(object sender, DevExpress.XtraGrid.Views.Grid.RowCellStyleEventArgs e)
        {
            if (IsRowCellStyle == false)
            {
                return;
            }
            if (e.RowHandle == HotTrackRow)
            {
                e.Appearance.BackColor = ColorRowSelectGrid;
            }
        }

        /// <summary>
        /// Adds the shared menuItems to the context menu in two cases, and adds nothing when
        /// menuItems is null or the click hits another area such as a header.
        /// </summary>
        private void gridView_PopupMenuShowing(object sender, PopupMenuShowingEventArgs e)
        {
            if (IsPopupMenuShowing == false)
            {
                return;
            }
            GridView view = (GridView)sender;


            if (menuItems != null)
            {
                // Right-click on a row: the row is focused first, so commands read the row the
                // user clicked; every item is enabled.
                if (e.HitInfo.InRow)
                {
                    view.FocusedRowHandle = e.HitInfo.RowHandle;
                    foreach (DXMenuItem item in menuItems)
                    {
                        ShowCaption(item);
                        item.Enabled = true;
                        e.Menu.Items.Add(item);
                    }
                }
                else if (e.HitInfo.HitTest == GridHitTest.EmptyRow && e.MenuType == GridMenuType.User)
                {
                    if (e.Menu == null)
                        e.Menu = new GridViewMenu(view);
                    foreach (DXMenuItem item in menuItems)
                    {
                        ShowCaption(item);
                        item.Enabled = (bool)item.Tag;
                        e.Menu.Items.Add(item);
                    }
                }
            }
        }

        /// <summary>
        /// Switches the preview section on or off according to the clicked item's caption.
        /// </summary>
        private void gridView_GridMenuItemClick(object sender, GridMenuItemClickEventArgs e)
        {
            if (e.DXMenuItem.Caption.Contains(translations.SHOW))
            {
                gridView.OptionsView.ShowPreview = true;
            }
            else
            {
                if (e.DXMenuItem.Caption.Contains(translations.SHOW))
                {
                    gridView.OptionsView.ShowPreview = false;
                }
            }
            // Works together with ShowCaption: while preview is off the item reads with ShowSmall,
            // and clicking it turns preview on; the next time the menu opens, ShowCaption swaps
            // the text to HideSmall, and clicking again turns preview off.
            if (e.DXMenuItem.Caption.Contains(translations.ShowSmall))
            {
                gridView.OptionsView.ShowPreview = true;
            }
            else
            {
                if (e.DXMenuItem.Caption.Contains(translations.HideSmall))
                {
                    gridView.OptionsView.ShowPreview = false;
                }
            }
        }

        /// <summary>
        /// Updates a menu item's caption to match the current preview state before the item is
        /// added to the menu. The Enabled value set here is overwritten by the caller for the
        /// empty-area menu.
        /// </summary>
        private void ShowCaption(DXMenuItem item)
        {
            item.Enabled = true;
            if (item.Caption.Contains(translations.SHOW))
            {
                if (gridView.OptionsView.ShowPreview)
                {
                    item.Caption = item.Caption.Replace(translations.SHOW, translations.SHOW);
                }
            }
            else
            {
                if (item.Caption.Contains(translations.SHOW) && gridView.OptionsView.ShowPreview == false)
                {
                    item.Caption = item.Caption.Replace(translations.SHOW, translations.SHOW);
                }
            }

            // Swaps ShowSmall to HideSmall while preview is shown, and back while it is hidden, so
            // one item toggles between the two actions.
            if (item.Caption.Contains(translations.ShowSmall))
            {
                if (gridView.OptionsView.ShowPreview)
                {
                    item.Caption = item.Caption.Replace(translations.ShowSmall, translations.HideSmall);
                }
            }
            else
            {
                if (item.Caption.Contains(translations.HideSmall) && gridView.OptionsView.ShowPreview == false)
                {
                    item.Caption = item.Caption.Replace(translations.HideSmall, translations.ShowSmall);
                }
            }
        }

        /// <summary>
        /// Colours the text of every cell in a row according to that row's DataPogrz value: red for
        /// the constructor's day, blue for the next day, green for the day after, and the default
        /// colour for any other date. The column must exist and its display text must match
        /// "dd-MM-yyyy HH:mm", the format AddDateTimeColumn sets; otherwise ParseExact throws.
        /// </summary>
        private void gridView_CustomDrawCell(object sender, RowCellCustomDrawEventArgs e)
        {
            if (IsCustomDrawCell == false)
            {
                return;
            }
            GridView view = sender as GridView;
            // Negative handles, such as group rows, are not coloured.
            if (e.RowHandle >= 0)
            {
                if (IsDrawColorRow)
                {
                    string _day = view.GetRowCellDisplayText(e.RowHandle, view.Columns["DataPogrz"]);

                    DateTime date = DateTime.ParseExact(_day, "dd-MM-yyyy HH:mm", CultureInfo.InvariantCulture);
                    // ToShortDateString reduces both sides to the date alone, so the time of day
                    // does not matter in the comparison.
                    if (date.ToShortDateString() == _day1.ToShortDateString())
                    {
                        e.Appearance.ForeColor = Color.Red;
                    }
                    if (date.ToShortDateString() == _day2.ToShortDateString())
                    {
                        e.Appearance.ForeColor = Color.Blue;
                    }
                    if (date.ToShortDateString() == _day3.ToShortDateString())
                    {
                        e.Appearance.ForeColor = Color.Green;
                    }
                }
            }
        }

        /// <summary>
        /// Sorts by one column, dropping existing sorting first unless clear is false, which adds
        /// this column to the current sort. BeginDataUpdate and EndDataUpdate wrap both property
        /// changes, so the data is re-sorted once rather than after each.
        /// </summary>
        public void SortColumn(string columnName, ColumnSortOrder columnSortOrder = ColumnSortOrder.Ascending, ColumnSortMode columnSortMode = ColumnSortMode.Value, bool clear = true)
        {
            if (clear)
            {
                gridView.ClearSorting();
            }
            gridView.BeginDataUpdate();
            gridView.Columns[columnName].SortOrder = columnSortOrder;
            gridView.Columns[columnName].SortMode = columnSortMode;
            gridView.EndDataUpdate();
        }

        /// <summary>
        /// Adds an always-visible numeric column using the given format string. Cells are
        /// right-aligned unless cellCenter is set. When both editors are given, lue2 is assigned
        /// last and wins.
        /// </summary>
        public void AddColumnFormat(string fieldName, string caption, int width, string format, bool allowEdit = false, RepositoryItem lue = null, RepositoryItemLookUpEdit lue2 = null, bool cellCenter = false)
        {
            DevExpress.XtraGrid.Columns.GridColumn NazwaColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            NazwaColumn.Visible = true;
            NazwaColumn.VisibleIndex = VisibleIndex++;
            NazwaColumn.FieldName = fieldName;
            NazwaColumn.Caption = caption;
            NazwaColumn.Width = width;
            NazwaColumn.AppearanceHeader.Options.UseTextOptions = true;
            NazwaColumn.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
            if (cellCenter)
            {
                NazwaColumn.AppearanceCell.Options.UseTextOptions = true;
                NazwaColumn.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Center;
            }
            else
            {
                NazwaColumn.AppearanceCell.Options.UseTextOptions = true;
                NazwaColumn.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Far;
            }
            if (lue != null)
            {
                NazwaColumn.ColumnEdit = lue;
            }
            if (lue2 != null)
            {
                NazwaColumn.ColumnEdit = lue2;
            }
            NazwaColumn.DisplayFormat.FormatString = format;
            NazwaColumn.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            NazwaColumn.OptionsColumn.AllowEdit = allowEdit;
            gridView.Columns.Add(NazwaColumn);
        }

        /// <summary>
        /// General column builder. Visible columns take the next VisibleIndex slot. groupColumn
        /// groups by this column at groupIndex. Each sort flag sets the mode, order and index and
        /// adds a sort entry; with both flags set, the Value mode from the later block is what
        /// remains. A non-empty unboundExpression makes this a computed string column. Editor
        /// order: textEdit overrides lue2, which overrides lue.
        /// </summary>
        public void AddColumn(string fieldName, string caption, int width, bool visible = true, bool cellCenter = false, bool groupColumn = false, int groupIndex = -1, bool sortDisplayText = false, bool sortValue = false, int sortIndex = 0, string formatCustom = "", string unboundExpression = "", ColumnGroupInterval groupInterval = ColumnGroupInterval.Value, RepositoryItem lue = null, RepositoryItemLookUpEdit lue2 = null, bool allowEdit = false, ColumnSortOrder _SortOrder = ColumnSortOrder.Ascending, RepositoryItemTextEdit textEdit = null)
        {
            DevExpress.XtraGrid.Columns.GridColumn NazwaColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            NazwaColumn.Visible = visible;
            NazwaColumn.VisibleIndex = visible ? VisibleIndex++ : -1;
            NazwaColumn.FieldName = fieldName;
            NazwaColumn.Caption = caption;
            NazwaColumn.Width = width;
            NazwaColumn.AppearanceHeader.Options.UseTextOptions = true;
            NazwaColumn.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
            if (cellCenter)
            {
                NazwaColumn.AppearanceCell.Options.UseTextOptions = true;
                NazwaColumn.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Center;
            }
            if (groupColumn)
            {
                gridView.GroupCount = 1;
                NazwaColumn.GroupIndex = groupIndex;
                NazwaColumn.GroupInterval = groupInterval;
            }
            if (sortDisplayText)
            {
                NazwaColumn.SortMode = DevExpress.XtraGrid.ColumnSortMode.DisplayText;
                NazwaColumn.SortOrder = _SortOrder;
                NazwaColumn.SortIndex = sortIndex;
                gridView.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] { new GridColumnSortInfo(NazwaColumn, _SortOrder) });
            }
            if (sortValue)
            {
                NazwaColumn.SortMode = DevExpress.XtraGrid.ColumnSortMode.Value;
                NazwaColumn.SortOrder = _SortOrder;
                NazwaColumn.SortIndex = sortIndex;
                gridView.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] { new GridColumnSortInfo(NazwaColumn, _SortOrder) });
            }
            // An empty formatCustom leaves the column's default display format untouched.
            if (formatCustom.Length > 0)
            {
                NazwaColumn.DisplayFormat.FormatString = formatCustom;
                NazwaColumn.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
            }
            if (unboundExpression.Length > 0)
            {
                NazwaColumn.UnboundExpression = unboundExpression;
                NazwaColumn.UnboundType = DevExpress.Data.UnboundColumnType.String;
            }
            if (lue != null)
            {
                NazwaColumn.ColumnEdit = lue;
            }
            if (lue2 != null)
            {
                NazwaColumn.ColumnEdit = lue2;
            }
            if (textEdit != null)
            {
                NazwaColumn.ColumnEdit = textEdit;
            }
            NazwaColumn.OptionsColumn.AllowEdit = allowEdit;
            gridView.Columns.Add(NazwaColumn);
        }

        /// <summary>
        /// Adds a visible, centred date column shown with formatString, "dd-MM-yyyy" unless given.
        /// Here the sort flags set column properties only and do not add to SortInfo, unlike
        /// AddColumn.
        /// </summary>
        public void AddDateColumn(string fieldName, string caption, int width, string formatString = "dd-MM-yyyy", bool sortDisplayText = false, bool sortValue = false, int sortIndex = 0
            , string unboundExDateTime = "", bool allowEdit = false, ColumnSortOrder _SortOrder = ColumnSortOrder.Ascending)
        {
            DevExpress.XtraGrid.Columns.GridColumn NazwaColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            NazwaColumn.Visible = true;
            NazwaColumn.VisibleIndex = VisibleIndex++;
            NazwaColumn.FieldName = fieldName;
            NazwaColumn.Caption = caption;
            NazwaColumn.Width = width;
            NazwaColumn.AppearanceHeader.Options.UseTextOptions = true;
            NazwaColumn.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
            NazwaColumn.AppearanceCell.Options.UseTextOptions = true;
            NazwaColumn.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Center;
            NazwaColumn.DisplayFormat.FormatString = formatString;
            NazwaColumn.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            if (sortDisplayText)
            {
                NazwaColumn.SortMode = DevExpress.XtraGrid.ColumnSortMode.DisplayText;
                NazwaColumn.SortOrder = _SortOrder;
                NazwaColumn.SortIndex = sortIndex;
            }
            if (sortValue)
            {
                NazwaColumn.SortMode = DevExpress.XtraGrid.ColumnSortMode.Value;
                NazwaColumn.SortOrder = _SortOrder;
                NazwaColumn.SortIndex = sortIndex;
            }
            // Any non-empty unboundExDateTime switches the column to a fixed DateTime expression
            // that joins DataPogrz and GodzinaPogrz; the text passed in is not otherwise read.
            if (unboundExDateTime.Length > 0)
            {
                NazwaColumn.UnboundExpression = "[DataPogrz] +'  '+ [GodzinaPogrz]";
                NazwaColumn.UnboundType = DevExpress.Data.UnboundColumnType.DateTime;
            }
            NazwaColumn.OptionsColumn.AllowEdit = allowEdit;
            gridView.Columns.Add(NazwaColumn);
        }

        /// <summary>
        /// Adds a column whose value is always computed from DataPogrz and GodzinaPogrz as a
        /// DateTime. It is displayed as "dd-MM-yyyy HH:mm", the format that CustomDrawCell parses
        /// back.
        /// </summary>
        public void AddDateTimeColumn(string fieldName, string caption, int width, bool allowEdit = false, bool sortDisplayText = false, bool sortValue = false, int sortIndex = 0, ColumnSortOrder _SortOrder = ColumnSortOrder.Ascending)
        {
            DevExpress.XtraGrid.Columns.GridColumn DateTimeColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            DateTimeColumn.Visible = true;
            DateTimeColumn.VisibleIndex = VisibleIndex++;
            DateTimeColumn.FieldName = fieldName;
            DateTimeColumn.Caption = caption;
            DateTimeColumn.Width = width;
            DateTimeColumn.AppearanceHeader.Options.UseTextOptions = true;
            DateTimeColumn.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
            DateTimeColumn.AppearanceCell.Options.UseTextOptions = true;
            DateTimeColumn.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Center;
            DateTimeColumn.DisplayFormat.FormatString = "dd-MM-yyyy HH:mm";
            DateTimeColumn.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            DateTimeColumn.UnboundType = DevExpress.Data.UnboundColumnType.DateTime;
            DateTimeColumn.UnboundExpression = "[DataPogrz] +'  '+ [GodzinaPogrz]";
            DateTimeColumn.OptionsColumn.AllowEdit = allowEdit;
            if (sortDisplayText)
            {
                DateTimeColumn.SortMode = DevExpress.XtraGrid.ColumnSortMode.DisplayText;
                DateTimeColumn.SortOrder = _SortOrder;
                DateTimeColumn.SortIndex = sortIndex;
            }
            if (sortValue)
            {
                DateTimeColumn.SortMode = DevExpress.XtraGrid.ColumnSortMode.Value;
                DateTimeColumn.SortOrder = _SortOrder;
                DateTimeColumn.SortIndex = sortIndex;
            }
            gridView.Columns.Add(DateTimeColumn);
        }

        /// <summary>
        /// Builds a grid lookup editor for a column's ColumnEdit; the result can be passed as the
        /// lue argument of AddColumn or AddColumnFormat. HideTextEditor means values are picked
        /// from the popup and not typed. _Format, when non-empty, gives a numeric display format.
        /// </summary>
        public RepositoryItemGridLookUpEdit AddLUE(string name, string displayMember, string valueMember, BindingSource bindingSource, string _Format = "", string _NullText = "nie wybrano")
        {
            RepositoryItemGridLookUpEdit repLue = new RepositoryItemGridLookUpEdit();
            repLue.AutoHeight = false;
            repLue.DataSource = bindingSource;
            repLue.DisplayMember = displayMember;
            repLue.Name = name;
            repLue.ValueMember = valueMember;
            repLue.TextEditStyle = TextEditStyles.HideTextEditor;
            repLue.NullText = _NullText;
            repLue.ShowFooter = false;
            if (_Format != "")
            {
                repLue.DisplayFormat.FormatString = _Format;
                repLue.DisplayFormat.FormatType = FormatType.Numeric;
            }
            // The popup is at least as wide as the parent minus 20 pixels, so the control needs a
            // parent when this runs; a parent 800 wide gives a popup at least 780 wide.
            repLue.PopupFormMinSize = new Size(Parent.Width - 20, 0);

            // The popup lists rows in its own GridView, with no group panel and no focused-cell
            // highlight.
            GridView view = new GridView();
            view.FocusRectStyle = DrawFocusRectStyle.CellFocus;
            view.Name = name + "View";
            view.OptionsSelection.EnableAppearanceFocusedCell = false;
            view.OptionsView.ShowGroupPanel = false;
            repLue.View = view;
            return repLue;
        }

        /// <summary>
        /// Adds a check box column using the given editor; when chb is null the column keeps its
        /// default editor.
        /// </summary>
        public void AddColumnChb(string fieldName, string caption, int width, bool visible = true, bool cellCenter = false, bool allowEdit = false, RepositoryItemCheckEdit chb = null)
        {
            DevExpress.XtraGrid.Columns.GridColumn NazwaColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            NazwaColumn.Visible = visible;
            NazwaColumn.VisibleIndex = visible ? VisibleIndex++ : -1;
            NazwaColumn.FieldName = fieldName;
            NazwaColumn.Caption = caption;
            NazwaColumn.Width = width;
            NazwaColumn.AppearanceHeader.Options.UseTextOptions = true;
            NazwaColumn.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
            if (cellCenter)
            {
                NazwaColumn.AppearanceCell.Options.UseTextOptions = true;
                NazwaColumn.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Center;
            }
            NazwaColumn.OptionsColumn.AllowEdit = allowEdit;
            NazwaColumn.ColumnEdit = chb;
            gridView.Columns.Add(NazwaColumn);
        }

        /// <summary>
        /// Builds the same column as AddColumnChb; an image-based check editor from AddCheckBoxEdit
        /// is passed in as chb.
        /// </summary>
        public void AddColumnChbImage(string fieldName, string caption, int width, bool visible = true, bool cellCenter = false, bool allowEdit = false, RepositoryItemCheckEdit chb = null)
        {
            DevExpress.XtraGrid.Columns.GridColumn NazwaColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            NazwaColumn.Visible = visible;
            NazwaColumn.VisibleIndex = visible ? VisibleIndex++ : -1;
            NazwaColumn.FieldName = fieldName;
            NazwaColumn.Caption = caption;
            NazwaColumn.Width = width;
            NazwaColumn.AppearanceHeader.Options.UseTextOptions = true;
            NazwaColumn.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
            if (cellCenter)
            {
                NazwaColumn.AppearanceCell.Options.UseTextOptions = true;
                NazwaColumn.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Center;
            }
            NazwaColumn.OptionsColumn.AllowEdit = allowEdit;
            NazwaColumn.ColumnEdit = chb;
            gridView.Columns.Add(NazwaColumn);
        }

        /// <summary>
        /// Builds a plain lookup editor over bindingSource. The value column must exist in the
        /// source, because PopulateColumns creates one popup column per source field and the value
        /// column is then hidden, so the list shows display text only. The row count comes from
        /// _Program.GetDropDownRows with the number of items in the source.
        /// </summary>
        public RepositoryItemLookUpEdit AddLUE2(string name, string displayMember, string valueMember, BindingSource bindingSource, int width = 0)
        {
            RepositoryItemLookUpEdit repLue = new RepositoryItemLookUpEdit();
            repLue.AutoHeight = false;
            repLue.DataSource = bindingSource;
            repLue.DisplayMember = displayMember;
            repLue.Name = name;
            repLue.ValueMember = valueMember;
            repLue.HighlightedItemStyle = HighlightStyle.Skinned;
            repLue.TextEditStyle = TextEditStyles.HideTextEditor;
            repLue.NullText = translations.notSelected;
            repLue.ShowFooter = false;
            repLue.ShowHeader = false;
            repLue.PopulateColumns();
            repLue.Columns[valueMember].Visible = false;
            repLue.DropDownRows = _Program.GetDropDownRows(bindingSource.Count);
            repLue.PopupFormMinSize = new Size(10, 0);
            return repLue;
        }


        /// <summary>
        /// Adds a numeric column edited with the given spin editor; sort flags behave as in
        /// AddDateColumn, with Value winning when both are set.
        /// </summary>
        public void AddColumnSpin(string fieldName, string caption, int width, bool visible = true, bool allowEdit = false, bool sortDisplayText = false, bool sortValue = false, int sortIndex = 0, RepositoryItemSpinEdit spin = null, ColumnSortOrder _SortOrder = ColumnSortOrder.Ascending)
        {
            DevExpress.XtraGrid.Columns.GridColumn NazwaColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            NazwaColumn.Visible = visible;
            NazwaColumn.VisibleIndex = visible ? VisibleIndex++ : -1;
            NazwaColumn.FieldName = fieldName;
            NazwaColumn.Caption = caption;
            NazwaColumn.Width = width;
            NazwaColumn.AppearanceHeader.Options.UseTextOptions = true;
            NazwaColumn.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
            NazwaColumn.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            if (sortDisplayText)
            {
                NazwaColumn.SortMode = DevExpress.XtraGrid.ColumnSortMode.DisplayText;
                NazwaColumn.SortOrder = _SortOrder;
                NazwaColumn.SortIndex = sortIndex;
            }
            if (sortValue)
            {
                NazwaColumn.SortMode = DevExpress.XtraGrid.ColumnSortMode.Value;
                NazwaColumn.SortOrder = _SortOrder;
                NazwaColumn.SortIndex = sortIndex;
            }
            NazwaColumn.OptionsColumn.AllowEdit = allowEdit;
            NazwaColumn.ColumnEdit = spin;
            gridView.Columns.Add(NazwaColumn);
        }

        /// <summary>
        /// Builds an integer spin editor limited to minValue..maxValue, 1..999 unless given. Empty
        /// input is not allowed, and an empty cell shows "1".
        /// </summary>
        public RepositoryItemSpinEdit AddSpinEdit(string name, int minValue = 1, int maxValue = 999)
        {
            RepositoryItemSpinEdit spin = new RepositoryItemSpinEdit();
            spin.AutoHeight = false;
            spin.Name = "spin" + name;
            spin.AllowNullInput = DefaultBoolean.False;
            spin.IsFloatValue = false;
            spin.Mask.EditMask = "N00";
            // decimal(int[]) builds a decimal from four ints: low, middle and high words, then
            // flags. With the rest zero, 999 gives 999m. The low word is read as unsigned, so the
            // bounds must not be negative; -1 would become 4294967295.
            spin.MaxValue = new decimal(new int[] { maxValue, 0, 0, 0 });
            spin.MinValue = new decimal(new int[] { minValue, 0, 0, 0 });
            spin.NullText = "1";
            spin.NullValuePrompt = "1";
            spin.NullValuePromptShowForEmptyValue = true;
            return spin;
        }

        /// <summary>
        /// Adds a visible column shown as currency with two decimals in the current culture;
        /// right-aligned unless cellCenter is set.
        /// </summary>
        public void AddColumnC2(string fieldName, string caption, int width, bool allowEdit = false, bool cellCenter = false, RepositoryItemTextEdit textEdit = null)
        {
            DevExpress.XtraGrid.Columns.GridColumn NazwaColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            NazwaColumn.Visible = true;
            NazwaColumn.VisibleIndex = VisibleIndex++;
            NazwaColumn.FieldName = fieldName;
            NazwaColumn.Caption = caption;
            NazwaColumn.Width = width;
            NazwaColumn.AppearanceHeader.Options.UseTextOptions = true;
            NazwaColumn.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
            if (cellCenter)
            {
                NazwaColumn.AppearanceCell.Options.UseTextOptions = true;
                NazwaColumn.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Center;
            }
            else
            {
                NazwaColumn.AppearanceCell.Options.UseTextOptions = true;
                NazwaColumn.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Far;
            }
            NazwaColumn.DisplayFormat.FormatString = "c2";
            NazwaColumn.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;

            NazwaColumn.OptionsColumn.AllowEdit = allowEdit;
            NazwaColumn.ColumnEdit = textEdit;
            gridView.Columns.Add(NazwaColumn);
        }


        /// <summary>
        /// Text editor that shows and edits values as two-decimal currency; an empty cell shows
        /// "0".
        /// </summary>
        public RepositoryItemTextEdit AddTextEditC2(string name)
        {
            RepositoryItemTextEdit textEdit = new RepositoryItemTextEdit();
            textEdit.AutoHeight = false;
            textEdit.Name = "te" + name;
            textEdit.AllowNullInput = DefaultBoolean.False;
            textEdit.DisplayFormat.FormatString = "c2";
            textEdit.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            textEdit.EditFormat.FormatString = "c2";
            textEdit.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            textEdit.NullText = "0";
            textEdit.NullValuePrompt = "0";
            textEdit.NullValuePromptShowForEmptyValue = true;
            return textEdit;
        }

        /// <summary>
        /// Text editor that limits input to MaxLength characters and shows nothing for an empty
        /// cell.
        /// </summary>
        public RepositoryItemTextEdit AddTextEdit(string name, int MaxLength)
        {
            RepositoryItemTextEdit textEdit = new RepositoryItemTextEdit();
            textEdit.AutoHeight = false;
            textEdit.Name = "te" + name;
            textEdit.AllowNullInput = DefaultBoolean.False;
            textEdit.NullText = "";
            textEdit.NullValuePrompt = "";
            textEdit.NullValuePromptShowForEmptyValue = true;
            textEdit.MaxLength = MaxLength;
            return textEdit;
        }

        /// <summary>
        /// Adds a visible image column using the given image editor.
        /// </summary>
        public void AddColumnImage(string fieldName, string caption, int width, bool allowEdit = false, RepositoryItemImageEdit image = null)
        {
            DevExpress.XtraGrid.Columns.GridColumn NazwaColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            NazwaColumn.Visible = true;
            NazwaColumn.VisibleIndex = VisibleIndex++;
            NazwaColumn.FieldName = fieldName;
            NazwaColumn.Caption = caption;
            NazwaColumn.Width = width;
            NazwaColumn.AppearanceHeader.Options.UseTextOptions = true;
            NazwaColumn.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
            NazwaColumn.OptionsColumn.AllowEdit = allowEdit;
            NazwaColumn.ColumnEdit = image;
            gridView.Columns.Add(NazwaColumn);
        }

        public RepositoryItemImageEdit AddImageEdit(string name)
        {
            DevExpress.XtraEditors.Repository.RepositoryItemImageEdit imageEdit = new DevExpress.XtraEditors.Repository.RepositoryItemImageEdit();
            imageEdit.AutoHeight = false;
            imageEdit.Name = "image" + name;
            return imageEdit;
        }

        /// <summary>
        /// Check editor drawn from img instead of the standard box: index 1 for checked, index 0
        /// for unchecked and grayed, so the collection needs at least two images.
        /// </summary>
        public RepositoryItemCheckEdit AddCheckBoxEdit(string name, ImageCollection img)
        {
            DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit check = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            check.AutoHeight = false;
            check.Name = "chb" + name;
            check.CheckStyle = CheckStyles.UserDefined;
            check.ImageIndexChecked = 1;
            check.ImageIndexGrayed = 0;
            check.ImageIndexUnchecked = 0;
            check.Images = img;
            return check;
        }

        /// <summary>
        /// Adds a visible text column using the given memo editor, for long text.
        /// </summary>
        public void AddColumnMemo(string fieldName, string caption, int width, bool allowEdit = false, RepositoryItemMemoEdit memo = null)
        {
            DevExpress.XtraGrid.Columns.GridColumn NazwaColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            NazwaColumn.Visible = true;
            NazwaColumn.VisibleIndex = VisibleIndex++;
            NazwaColumn.FieldName = fieldName;
            NazwaColumn.Caption = caption;
            NazwaColumn.Width = width;
            NazwaColumn.AppearanceHeader.Options.UseTextOptions = true;
            NazwaColumn.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
            NazwaColumn.OptionsColumn.AllowEdit = allowEdit;
            NazwaColumn.ColumnEdit = memo;
            gridView.Columns.Add(NazwaColumn);
        }

        /// <summary>
        /// Memo editor with WordWrap, so long text wraps over several lines.
        /// </summary>
        public RepositoryItemMemoEdit AddMemoEdit(string name)
        {
            RepositoryItemMemoEdit memo = new RepositoryItemMemoEdit();
            memo.AutoHeight = true;
            memo.WordWrap = true;
            return memo;
        }

        /// <summary>
        /// Returns the first selected row and remembers it in row and its handle in SelectedIndex.
        /// It returns null when the grid has no rows. When the selected handle has no DataRow
        /// behind it, it calls _Message.Warning with the text about a row deleted from the database
        /// and also returns null, leaving SelectedIndex unchanged.
        /// </summary>
        public System.Data.DataRow GetSelectRow()
        {
            row = null;
            if (gridView.RowCount != 0)
            {
                DataRow selectedRow = (DataRow)gridView.GetDataRow(gridView.GetSelectedRows()[0]);
                if (selectedRow != null)
                {
                    this.row = selectedRow;
                    SelectedIndex = gridView.FocusedRowHandle;
                }
                else
                {
                    _Message.Warning(translations.SelectedRowWasPreviouslyDeletedFromTheDatabase);
                }
            }
            return row;
        }

        /// <summary>
        /// Disposes components when present, then lets the grid control dispose itself and its
        /// views.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the one view and makes it the main view. It is read-only, users cannot move,
        /// filter or group columns, and the column, footer and group-panel menus are off, so
        /// right-click menus come only from PopupMenuShowing. BeginInit and EndInit group the
        /// settings so the control applies them together.
        /// </summary>
        private void InitializeComponent()
        {
            this.gridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            ((System.ComponentModel.ISupportInitialize)(this.gridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            this.gridView.GridControl = this;
            this.gridView.Name = "gridView";
            this.gridView.OptionsBehavior.Editable = false;
            this.gridView.OptionsCustomization.AllowColumnMoving = false;
            this.gridView.OptionsCustomization.AllowFilter = false;
            this.gridView.OptionsCustomization.AllowGroup = false;
            this.gridView.OptionsMenu.EnableColumnMenu = false;
            this.gridView.OptionsMenu.EnableFooterMenu = false;
            this.gridView.OptionsMenu.EnableGroupPanelMenu = false;
            this.gridView.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridView.OptionsView.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowAlways;
            this.gridView.OptionsView.ShowDetailButtons = false;
            this.gridView.OptionsView.ShowGroupExpandCollapseButtons = false;
            this.gridView.OptionsView.ShowGroupPanel = false;
            this.MainView = this.gridView;
            this.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { this.gridView });
            ((System.ComponentModel.ISupportInitialize)(this.gridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
