/*
 * Stand-in for the DevExpress WinForms grid (DevExpress.XtraGrid and its Columns, Views.Base,
 * Views.Grid and Views.Grid.ViewInfo namespaces) as 004's ControlServerList and
 * ControlServerRegistryList call it, written from those calls only. A GridControl hosts one
 * WinForms DataGridView; its GridView fills the rows from the DataSource list by FieldName,
 * sorts (with the CustomColumnSort event), groups by one column, raises the row style, custom
 * draw, cell editor, focus, mouse and popup menu events and answers hit tests. Row handle =
 * index in the DataSource list; group rows have handles -1, -2, ...; Int32.MinValue = no row.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.Utils.Menu;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace DevExpress.XtraGrid
{
    public enum ColumnSortMode { Default, Custom }

    public class GridControl : Control, ISupportInitialize
    {
        internal readonly DataGridView Grid = new GridDataView();
        BaseView mainView;
        object dataSource;
        internal bool Initializing;

        public GridControl()
        {
            Controls.Add(Grid);
        }

        public BaseView MainView
        {
            get => mainView;
            set
            {
                mainView = value;
                if (value is GridView view && view.GridControl != this)
                    view.GridControl = this;
                RefreshDataSource();
            }
        }

        public List<BaseView> ViewCollection { get; } = new List<BaseView>();
        public List<RepositoryItem> RepositoryItems { get; } = new List<RepositoryItem>();

        public object DataSource
        {
            get => dataSource;
            set { dataSource = value; RefreshDataSource(); }
        }

        public void RefreshDataSource() => (mainView as GridView)?.RefreshData();

        public void BeginInit() => Initializing = true;
        public void EndInit() { Initializing = false; RefreshDataSource(); }

        internal void RaiseMouseLeave(EventArgs e) => OnMouseLeave(e);

        // The view handles Up/Down itself; the grid never moves a focus of its own.
        internal class GridDataView : DataGridView
        {
            internal Func<Keys, bool> KeyHandler;

            public GridDataView()
            {
                DoubleBuffered = true;
                Dock = DockStyle.Fill;
                ReadOnly = true;
                EditMode = DataGridViewEditMode.EditProgrammatically;
                SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                MultiSelect = false;
                RowHeadersVisible = false;
                AllowUserToAddRows = false;
                AllowUserToDeleteRows = false;
                AllowUserToResizeRows = false;
                AllowUserToOrderColumns = false;
                ShowCellToolTips = false;
                AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
                BackgroundColor = SystemColors.Window;
            }

            protected override void OnKeyDown(KeyEventArgs e)
            {
                if (KeyHandler != null && KeyHandler(e.KeyCode))
                    e.Handled = true;
                else
                    base.OnKeyDown(e);
            }
        }
    }
}

namespace DevExpress.XtraGrid.Columns
{
    public class OptionsColumn
    {
        public bool AllowFocus { get; set; } = true;
        public bool AllowEdit { get; set; } = true;
        public bool ReadOnly { get; set; }
        public DefaultBoolean AllowMerge { get; set; }
    }

    public class OptionsColumnFilter
    {
        public bool AllowFilter { get; set; } = true;
        public bool AllowAutoFilter { get; set; } = true;
    }

    public class GridColumn : Component
    {
        public string Caption { get; set; }
        public bool Visible { get; set; }
        public int VisibleIndex { get; set; } = -1;
        public int Width { get; set; } = 75;
        public string FieldName { get; set; }
        public string FieldNameSortGroup { get; set; }
        public string Name { get; set; }
        public ColumnSortMode SortMode { get; set; }
        public RepositoryItem ColumnEdit { get; set; }
        public OptionsColumn OptionsColumn { get; } = new OptionsColumn();
        public OptionsColumnFilter OptionsFilter { get; } = new OptionsColumnFilter();
        public AppearanceObject AppearanceCell { get; } = new AppearanceObject();

        internal string SortFieldName => string.IsNullOrEmpty(FieldNameSortGroup) ? FieldName : FieldNameSortGroup;
    }

    public class GridColumnSortInfo
    {
        public GridColumnSortInfo(GridColumn column, Data.ColumnSortOrder sortOrder)
        {
            Column = column;
            SortOrder = sortOrder;
        }
        public GridColumn Column { get; }
        public Data.ColumnSortOrder SortOrder { get; }
    }
}

namespace DevExpress.XtraGrid.Views.Base
{
    public class BaseView : Component, ISupportInitialize
    {
        internal bool Initializing;
        public virtual void BeginInit() => Initializing = true;
        public virtual void EndInit() => Initializing = false;
    }

    public class FocusedRowChangedEventArgs : EventArgs
    {
        public FocusedRowChangedEventArgs(int prevFocusedRowHandle, int focusedRowHandle)
        {
            PrevFocusedRowHandle = prevFocusedRowHandle;
            FocusedRowHandle = focusedRowHandle;
        }
        public int PrevFocusedRowHandle { get; }
        public int FocusedRowHandle { get; }
    }
    public delegate void FocusedRowChangedEventHandler(object sender, FocusedRowChangedEventArgs e);

    public class CustomColumnSortEventArgs : EventArgs
    {
        public CustomColumnSortEventArgs(GridColumn column, object value1, object value2)
        {
            Column = column;
            Value1 = value1;
            Value2 = value2;
        }
        public GridColumn Column { get; }
        public object Value1 { get; }
        public object Value2 { get; }
        public int Result { get; set; }
        public bool Handled { get; set; }
    }
    public delegate void CustomColumnSortEventHandler(object sender, CustomColumnSortEventArgs e);

    public class RowCellCustomDrawEventArgs : EventArgs
    {
        public RowCellCustomDrawEventArgs(int rowHandle, GridColumn column, Rectangle bounds, string displayText, GraphicsCache cache, AppearanceObject appearance)
        {
            RowHandle = rowHandle;
            Column = column;
            Bounds = bounds;
            DisplayText = displayText;
            Cache = cache;
            Appearance = appearance;
        }
        public int RowHandle { get; }
        public GridColumn Column { get; }
        public Rectangle Bounds { get; }
        public string DisplayText { get; set; }
        public GraphicsCache Cache { get; }
        public Graphics Graphics => Cache.Graphics;
        public AppearanceObject Appearance { get; }
        public bool Handled { get; set; }
    }
    public delegate void RowCellCustomDrawEventHandler(object sender, RowCellCustomDrawEventArgs e);
}

namespace DevExpress.XtraGrid.Views.Grid.ViewInfo
{
    public class GridHitInfo
    {
        public bool InRow { get; internal set; }
        public bool InRowCell { get; internal set; }
        public int RowHandle { get; internal set; } = int.MinValue;
        public GridColumn Column { get; internal set; }
    }

    public class GridCellInfo
    {
        internal GridCellInfo(Rectangle bounds) { Bounds = bounds; }
        public Rectangle Bounds { get; }
    }

    public class GridViewInfo
    {
        readonly GridView view;
        internal GridViewInfo(GridView view) { this.view = view; }
        public GridCellInfo GetGridCellInfo(int rowHandle, GridColumn column) => new GridCellInfo(view.GetCellBounds(rowHandle, column));
    }
}

namespace DevExpress.XtraGrid.Views.Grid
{
    public enum DrawFocusRectStyle { None }

    public class RowStyleEventArgs : EventArgs
    {
        public RowStyleEventArgs(int rowHandle, AppearanceObject appearance)
        {
            RowHandle = rowHandle;
            Appearance = appearance;
        }
        public int RowHandle { get; }
        public AppearanceObject Appearance { get; }
    }
    public delegate void RowStyleEventHandler(object sender, RowStyleEventArgs e);

    public class PopupMenuShowingEventArgs : EventArgs
    {
        public PopupMenuShowingEventArgs(GridHitInfo hitInfo, DXPopupMenu menu, Point point)
        {
            HitInfo = hitInfo;
            Menu = menu;
            Point = point;
        }
        public GridHitInfo HitInfo { get; }
        public DXPopupMenu Menu { get; set; }
        public Point Point { get; }
    }
    public delegate void PopupMenuShowingEventHandler(object sender, PopupMenuShowingEventArgs e);

    public class CustomRowCellEditEventArgs : EventArgs
    {
        public CustomRowCellEditEventArgs(int rowHandle, GridColumn column, RepositoryItem repositoryItem)
        {
            RowHandle = rowHandle;
            Column = column;
            RepositoryItem = repositoryItem;
        }
        public int RowHandle { get; }
        public GridColumn Column { get; }
        public RepositoryItem RepositoryItem { get; set; }
    }
    public delegate void CustomRowCellEditEventHandler(object sender, CustomRowCellEditEventArgs e);

    /// <summary>
    /// The Options classes only store their values, and the view here never reads them. So, unlike
    /// DevExpress, cells are never edited, no group panel or auto-filter row appears, and columns
    /// are not created from the data when Columns is empty.
    /// </summary>
    public class GridOptionsBehavior { public bool AutoPopulateColumns { get; set; } = true; public bool Editable { get; set; } = true; public bool KeepFocusedRowOnUpdate { get; set; } = true; }
    public class GridOptionsCustomization { public bool AllowColumnMoving { get; set; } = true; public bool AllowGroup { get; set; } = true; }
    public class GridOptionsDetail { public bool AllowZoomDetail { get; set; } = true; public bool EnableMasterViewMode { get; set; } = true; public bool ShowDetailTabs { get; set; } = true; public bool SmartDetailExpand { get; set; } = true; }
    public class GridOptionsFilter { public bool AllowColumnMRUFilterList { get; set; } = true; public bool AllowFilterEditor { get; set; } = true; public bool AllowMRUFilterList { get; set; } = true; public DefaultBoolean ShowCustomFunctions { get; set; } }
    public class GridOptionsMenu { public bool EnableColumnMenu { get; set; } = true; public bool EnableFooterMenu { get; set; } = true; public bool EnableGroupPanelMenu { get; set; } = true; }
    public class GridOptionsSelection { public bool EnableAppearanceFocusedCell { get; set; } = true; public bool EnableAppearanceFocusedRow { get; set; } = true; public bool EnableAppearanceHideSelection { get; set; } = true; public bool UseIndicatorForSelection { get; set; } = true; }
    public class GridOptionsView { public bool ShowAutoFilterRow { get; set; } public bool ShowDetailButtons { get; set; } = true; public bool ShowGroupPanel { get; set; } = true; public bool ShowIndicator { get; set; } = true; public DefaultBoolean ShowPreviewRowLines { get; set; } }

    public class GridView : BaseView
    {
        GridControl control;
        int focused = int.MinValue;
        int dataCount;
        readonly List<int> rowHandles = new List<int>();           // display row -> handle
        readonly Dictionary<int, string> groupTexts = new Dictionary<int, string>();
        GridColumn sortColumn;                                      // a clicked header, else SortInfo
        bool sortDescending;

        public List<GridColumn> Columns { get; } = new List<GridColumn>();
        public List<GridColumnSortInfo> SortInfo { get; } = new List<GridColumnSortInfo>();
        public string Name { get; set; }
        public DrawFocusRectStyle FocusRectStyle { get; set; }
        public int GroupCount { get; set; }
        /// <summary>
        /// Only stored: every list item still gets a row. DevExpress hides the rows that fail this
        /// filter.
        /// </summary>
        public string ActiveFilterString { get; set; } = "";
        public GridOptionsBehavior OptionsBehavior { get; } = new GridOptionsBehavior();
        public GridOptionsCustomization OptionsCustomization { get; } = new GridOptionsCustomization();
        public GridOptionsDetail OptionsDetail { get; } = new GridOptionsDetail();
        public GridOptionsFilter OptionsFilter { get; } = new GridOptionsFilter();
        public GridOptionsMenu OptionsMenu { get; } = new GridOptionsMenu();
        public GridOptionsSelection OptionsSelection { get; } = new GridOptionsSelection();
        public GridOptionsView OptionsView { get; } = new GridOptionsView();

        public event RowCellCustomDrawEventHandler CustomDrawCell;
        public event RowStyleEventHandler RowStyle;
        public event PopupMenuShowingEventHandler PopupMenuShowing;
        public event FocusedRowChangedEventHandler FocusedRowChanged;
        public event CustomColumnSortEventHandler CustomColumnSort;
        public event CustomRowCellEditEventHandler CustomRowCellEdit;
        public event MouseEventHandler MouseMove;
        public event MouseEventHandler MouseDown;
        public event MouseEventHandler MouseUp;
        public event EventHandler Click;
        public event EventHandler DoubleClick;

        public GridControl GridControl
        {
            get => control;
            set
            {
                if (control == value)
                    return;
                control = value;
                if (control.MainView != this)
                    control.MainView = this;
                DataGridView grid = control.Grid;
                ((GridControl.GridDataView)grid).KeyHandler = OnKey;
                grid.CellPainting += OnCellPainting;
                grid.ColumnHeaderMouseClick += OnHeaderClick;
                grid.MouseDown += OnMouseDown;
                grid.MouseUp += OnMouseUp;
                grid.MouseMove += (s, e) => MouseMove?.Invoke(this, ToControl(e));
                grid.Click += (s, e) => Click?.Invoke(this, e);
                grid.DoubleClick += (s, e) => DoubleClick?.Invoke(this, e);
                grid.MouseLeave += (s, e) => control.RaiseMouseLeave(e);
            }
        }

        public override void EndInit()
        {
            base.EndInit();
            RefreshData();
        }

        /// <summary>
        /// Only a DataSource that is itself an IList gives rows; anything else counts as empty. A
        /// DataTable or other IListSource, which DevExpress binds to, shows no rows here.
        /// </summary>
        IList List => control?.DataSource as IList;

        public int FocusedRowHandle
        {
            get => focused;
            set
            {
                // A group handle or any other non-data handle becomes int.MinValue, so a group row
                // can never hold the focus here. DevExpress lets group rows be focused with
                // negative handles.
                if (!IsDataRow(value))
                    value = int.MinValue;
                if (value == focused)
                    return;
                int old = focused;
                focused = value;
                control?.Grid.Invalidate();
                FocusedRowChanged?.Invoke(this, new FocusedRowChangedEventArgs(old, value));
            }
        }

        public int GetRowHandle(int listIndex) => listIndex >= 0 && listIndex < (List?.Count ?? 0) ? listIndex : int.MinValue;
        public object GetRow(int rowHandle) => IsDataRow(rowHandle) ? List[rowHandle] : null;
        public object GetFocusedRow() => GetRow(FocusedRowHandle);
        public bool IsDataRow(int rowHandle) => rowHandle >= 0 && rowHandle < dataCount && rowHandle < (List?.Count ?? 0);
        public void FocusInvalidRow() => FocusedRowHandle = int.MinValue;
        /// <summary>
        /// Does nothing: group rows never collapse here, and their data rows always follow them. In
        /// DevExpress this expands collapsed groups.
        /// </summary>
        public void ExpandAllGroups() { }
        public void LayoutChanged() => control?.Grid.Invalidate();
        public GridViewInfo GetViewInfo() => new GridViewInfo(this);

        public void RefreshRow(int rowHandle)
        {
            int row = rowHandles.IndexOf(rowHandle);
            if (row < 0 || !IsDataRow(rowHandle))
                return;
            FillRow(row);
            control.Grid.Invalidate();
        }

        public void MakeRowVisible(int rowHandle)
        {
            int row = rowHandles.IndexOf(rowHandle);
            if (row >= 0 && !control.Grid.Rows[row].Displayed)
                control.Grid.FirstDisplayedScrollingRowIndex = row;
        }

        /// <summary>
        /// At most one column is grouped here, the first SortInfo entry, whatever GroupCount is
        /// above zero. DevExpress groups by the first GroupCount entries of SortInfo.
        /// </summary>
        GridColumn GroupColumn => GroupCount > 0 && SortInfo.Count > 0 ? SortInfo[0].Column : null;
        GridColumn ActiveSortColumn => sortColumn ?? (SortInfo.Count > 0 ? SortInfo[0].Column : null);

        // Rebuilds the rows from the DataSource: sorted (stable), grouped, one grid row each.
        public void RefreshData()
        {
            if (control == null || Initializing || control.Initializing)
                return;
            DataGridView grid = control.Grid;
            if (grid.Columns.Count == 0)
                BuildColumns();

            IList list = List;
            dataCount = list?.Count ?? 0;
            IEnumerable<int> order = Enumerable.Range(0, dataCount);
            GridColumn group = GroupColumn, sort = ActiveSortColumn;
            if (group != null)
            {
                var grouped = order.OrderBy(h => h, Comparer(list, group, group == sortColumn && sortDescending));
                if (sort != null && sort != group)
                    grouped = grouped.ThenBy(h => h, Comparer(list, sort, sortDescending));
                order = grouped;
            }
            else if (sort != null)
                order = order.OrderBy(h => h, Comparer(list, sort, sortDescending));

            rowHandles.Clear();
            groupTexts.Clear();
            object groupKey = null;
            foreach (int handle in order)
            {
                if (group != null)
                {
                    object key = GetValue(list[handle], group.SortFieldName);
                    if (groupTexts.Count == 0 || !Equals(key, groupKey))
                    {
                        int groupHandle = -(groupTexts.Count + 1);
                        groupTexts[groupHandle] = GetValue(list[handle], group.FieldName)?.ToString() ?? "";
                        rowHandles.Add(groupHandle);
                        groupKey = key;
                    }
                }
                rowHandles.Add(handle);
            }

            grid.Rows.Clear();
            if (rowHandles.Count > 0)
                grid.Rows.Add(rowHandles.Count);
            for (int row = 0; row < rowHandles.Count; row++)
                FillRow(row);
            foreach (DataGridViewColumn column in grid.Columns)
                column.HeaderCell.SortGlyphDirection = column.Tag != sort || sort == group ? SortOrder.None
                    : sortDescending ? SortOrder.Descending : SortOrder.Ascending;

            if (!IsDataRow(focused))
                FocusedRowHandle = int.MinValue;
            grid.Invalidate();
        }

        /// <summary>
        /// Columns are taken once, only while the grid has none. Later changes to Columns, Visible,
        /// VisibleIndex, Caption or Width are not shown, whereas DevExpress updates its layout when
        /// they change.
        /// </summary>
        void BuildColumns()
        {
            foreach (GridColumn column in Columns.Where(c => c.Visible && c != GroupColumn).OrderBy(c => c.VisibleIndex))
                control.Grid.Columns.Add(new DataGridViewTextBoxColumn
                {
                    Name = column.Name,
                    HeaderText = column.Caption,
                    FillWeight = Math.Max(1, column.Width),
                    SortMode = DataGridViewColumnSortMode.Programmatic,
                    Tag = column,
                });
        }

        IComparer<int> Comparer(IList list, GridColumn column, bool descending)
        {
            return Comparer<int>.Create((a, b) =>
            {
                int result = CompareValues(column, GetValue(list[a], column.SortFieldName), GetValue(list[b], column.SortFieldName));
                return descending ? -result : result;
            });
        }

        int CompareValues(GridColumn column, object value1, object value2)
        {
            if (column.SortMode == ColumnSortMode.Custom)
            {
                var e = new CustomColumnSortEventArgs(column, value1, value2);
                CustomColumnSort?.Invoke(this, e);
                if (e.Handled)
                    return e.Result;
            }
            return System.Collections.Comparer.Default.Compare(value1, value2);
        }

        static object GetValue(object row, string field)
        {
            if (row == null || string.IsNullOrEmpty(field))
                return null;
            // Values are read by reflection from public properties of the row object's own type.
            // So, unlike DevExpress's property descriptors, a DataRowView column or another
            // type-descriptor property is not found and reads as null.
            return row.GetType().GetProperty(field)?.GetValue(row, null);
        }

        RepositoryItem GetEditor(int rowHandle, GridColumn column)
        {
            var e = new CustomRowCellEditEventArgs(rowHandle, column, column.ColumnEdit);
            CustomRowCellEdit?.Invoke(this, e);
            return e.RepositoryItem;
        }

        string GetDisplayText(int rowHandle, GridColumn column)
        {
            object value = GetValue(GetRow(rowHandle), column.FieldName);
            switch (GetEditor(rowHandle, column))
            {
                case RepositoryItemDateEdit date: return date.GetDisplayText(value);
                case RepositoryItemButtonEdit _: return "";
                default: return value?.ToString() ?? "";
            }
        }

        void FillRow(int row)
        {
            int handle = rowHandles[row];
            DataGridViewRow gridRow = control.Grid.Rows[row];
            for (int i = 0; i < gridRow.Cells.Count; i++)
                gridRow.Cells[i].Value = handle < 0 ? (i == 0 ? groupTexts[handle] : "")
                    : GetDisplayText(handle, (GridColumn)control.Grid.Columns[i].Tag);
        }

        internal Rectangle GetCellBounds(int rowHandle, GridColumn column)
        {
            int row = rowHandles.IndexOf(rowHandle);
            DataGridViewColumn gridColumn = control.Grid.Columns.Cast<DataGridViewColumn>().FirstOrDefault(c => c.Tag == column);
            if (row < 0 || gridColumn == null)
                return Rectangle.Empty;
            Rectangle bounds = control.Grid.GetCellDisplayRectangle(gridColumn.Index, row, false);
            bounds.Offset(control.Grid.Location);
            return bounds;
        }

        /// <summary>
        /// Only body cells are recognised: a hit on a column header or on empty space leaves every
        /// field at its default. DevExpress also reports header, group panel and other areas.
        /// </summary>
        public GridHitInfo CalcHitInfo(Point point)
        {
            var info = new GridHitInfo();
            DataGridView grid = control.Grid;
            DataGridView.HitTestInfo hit = grid.HitTest(point.X - grid.Left, point.Y - grid.Top);
            if (hit.Type == DataGridViewHitTestType.Cell && hit.RowIndex >= 0 && hit.RowIndex < rowHandles.Count)
            {
                info.InRow = true;
                info.RowHandle = rowHandles[hit.RowIndex];
                if (info.RowHandle >= 0)
                {
                    info.InRowCell = true;
                    info.Column = (GridColumn)grid.Columns[hit.ColumnIndex].Tag;
                }
            }
            return info;
        }

        DXMouseEventArgs ToControl(MouseEventArgs e)
        {
            return new DXMouseEventArgs(e.Button, e.Clicks, e.X + control.Grid.Left, e.Y + control.Grid.Top, e.Delta);
        }

        // MouseDown first; unless a handler sets Handled, a left press focuses the data row and
        // presses a button editor's first button.
        void OnMouseDown(object sender, MouseEventArgs e)
        {
            DXMouseEventArgs args = ToControl(e);
            MouseDown?.Invoke(this, args);
            if (args.Handled || e.Button != MouseButtons.Left)
                return;
            GridHitInfo hit = CalcHitInfo(args.Location);
            if (!IsDataRow(hit.RowHandle))
                return;
            FocusedRowHandle = hit.RowHandle;
            if (hit.Column != null && GetEditor(hit.RowHandle, hit.Column) is RepositoryItemButtonEdit button)
                button.RaiseButtonClick();
        }

        void OnMouseUp(object sender, MouseEventArgs e)
        {
            DXMouseEventArgs args = ToControl(e);
            MouseUp?.Invoke(this, args);
            if (e.Button != MouseButtons.Right)
                return;
            GridHitInfo hit = CalcHitInfo(args.Location);
            // Raised only for a right mouse-up over a data or group row. DevExpress also raises it
            // for column headers and other areas.
            if (hit.InRow)
                PopupMenuShowing?.Invoke(this, new PopupMenuShowingEventArgs(hit, new DXPopupMenu(control), args.Location));
        }

        void OnHeaderClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left || e.ColumnIndex < 0)
                return;
            var column = (GridColumn)control.Grid.Columns[e.ColumnIndex].Tag;
            // The chosen column is kept in a private field, and SortInfo is left unchanged. In
            // DevExpress a header click changes the column's sort order and SortInfo.
            sortDescending = column == (sortColumn ?? (GroupColumn == null ? ActiveSortColumn : null)) && !sortDescending;
            sortColumn = column;
            RefreshData();
        }

        bool OnKey(Keys key)
        {
            if (key != Keys.Up && key != Keys.Down)
                return false;
            int step = key == Keys.Down ? 1 : -1;
            for (int row = rowHandles.IndexOf(focused) + step; row >= 0 && row < rowHandles.Count; row += step)
                if (IsDataRow(rowHandles[row]))
                {
                    FocusedRowHandle = rowHandles[row];
                    MakeRowVisible(focused);
                    break;
                }
            return true;
        }

        // Paints every body cell: row style, then CustomDrawCell, else background and text or
        // the button editor's image; group rows show their text across the whole row.
        void OnCellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            if (e.RowIndex < 0 || e.ColumnIndex < 0 || e.RowIndex >= rowHandles.Count)
                return;
            DataGridView grid = control.Grid;
            Graphics g = e.Graphics;
            Rectangle bounds = e.CellBounds;
            int handle = rowHandles[e.RowIndex];
            if (handle < 0)
            {
                g.FillRectangle(SystemBrushes.Control, bounds);
                Rectangle rowBounds = grid.GetRowDisplayRectangle(e.RowIndex, false);
                Region clip = g.Clip;
                g.SetClip(bounds, System.Drawing.Drawing2D.CombineMode.Intersect);
                using (var font = new Font(grid.Font, FontStyle.Bold))
                    TextRenderer.DrawText(g, groupTexts[handle], font, rowBounds, SystemColors.ControlText,
                        TextFormatFlags.Left | TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine | TextFormatFlags.NoPrefix);
                g.Clip = clip;
            }
            else if (IsDataRow(handle))
            {
                var column = (GridColumn)grid.Columns[e.ColumnIndex].Tag;
                var appearance = new AppearanceObject { ForeColor = SystemColors.ControlText, BackColor = SystemColors.Window, Font = grid.Font };
                RowStyle?.Invoke(this, new RowStyleEventArgs(handle, appearance));
                var cache = new GraphicsCache(g);
                var args = new RowCellCustomDrawEventArgs(handle, column, bounds, GetDisplayText(handle, column), cache, appearance);
                CustomDrawCell?.Invoke(this, args);
                if (!args.Handled)
                {
                    appearance.DrawBackground(cache, bounds);
                    Image image = (GetEditor(handle, column) as RepositoryItemButtonEdit)?.Buttons.FirstOrDefault()?.ImageOptions.Image;
                    if (image != null)
                        g.DrawImage(image, bounds.X + (bounds.Width - image.Width) / 2, bounds.Y + (bounds.Height - image.Height) / 2, image.Width, image.Height);
                    else
                        appearance.DrawString(cache, args.DisplayText, bounds);
                }
            }
            using (var pen = new Pen(grid.GridColor))
            {
                g.DrawLine(pen, bounds.Left, bounds.Bottom - 1, bounds.Right - 1, bounds.Bottom - 1);
                if (handle >= 0)
                    g.DrawLine(pen, bounds.Right - 1, bounds.Top, bounds.Right - 1, bounds.Bottom - 1);
            }
            e.Handled = true;
        }
    }
}
