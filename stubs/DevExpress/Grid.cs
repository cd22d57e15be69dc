// Stand-in for DevExpress (DevExpress.XtraGrid): GridControl hosts the WinForms DataGridView of its
// main view. GridView binds a DataTable or a List<T>: one column per table column, or per public
// property of T in declaration order (read-only ones included); List<> properties of T are detail
// rows, whose view is shown under the master grid while a master row is expanded.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

namespace DevExpress.LookAndFeel
{
    public class UserLookAndFeel
    {
        public bool UseDefaultLookAndFeel { get; set; }
    }
}

namespace DevExpress.XtraGrid
{
    public class GridControl : Panel, ISupportInitialize
    {
        private BaseView mainView;
        private object dataSource;
        private Control detail;

        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();
        public object MenuManager { get; set; }
        public List<RepositoryItem> RepositoryItems { get; } = new List<RepositoryItem>();
        public List<BaseView> ViewCollection { get; } = new List<BaseView>();

        public BaseView MainView
        {
            get { return mainView; }
            set
            {
                if (mainView != null) Controls.Remove(mainView.Control);
                mainView = value;
                value.Control.Dock = DockStyle.Fill;
                Controls.Add(value.Control);
                value.Control.BringToFront();
            }
        }

        public object DataSource
        {
            get { return dataSource; }
            set { dataSource = value; mainView?.SetDataSource(value); }
        }

        /// <summary>Reads the rows of the same data source again.</summary>
        public void RefreshDataSource() { mainView?.SetDataSource(dataSource); }

        /// <summary>Shows a detail view's grid under the master grid; null removes it.</summary>
        internal void ShowDetail(Control control)
        {
            if (detail != null) Controls.Remove(detail);
            detail = control;
            if (control == null) return;
            control.Dock = DockStyle.Bottom;
            control.Height = Math.Max(120, Height * 2 / 5);
            Controls.Add(control);
            control.SendToBack();
        }

        /// <summary>
        /// These do nothing in this stub. In DevExpress, changes made between BeginInit and EndInit
        /// are held back until EndInit.
        /// </summary>
        public void BeginInit() { }
        public void EndInit() { }
    }
}

namespace DevExpress.XtraGrid.Views.Base
{
    public abstract class BaseView
    {
        internal abstract Control Control { get; }
        internal abstract void SetDataSource(object source);
    }

    public delegate void CellValueChangedEventHandler(object sender, CellValueChangedEventArgs e);

    public class CellValueChangedEventArgs : EventArgs
    {
        internal CellValueChangedEventArgs(int rowHandle, GridColumn column, object value)
        {
            RowHandle = rowHandle;
            Column = column;
            Value = value;
        }

        public int RowHandle { get; }
        public GridColumn Column { get; }
        public object Value { get; }
    }
}

namespace DevExpress.XtraGrid.Columns
{
    public class GridColumn
    {
        private string caption;
        private int maxWidth;
        internal bool visible;
        internal GridView View;
        internal DataGridViewColumn Shown;

        public GridColumn() { OptionsColumn = new OptionsColumn(this); }

        public string Caption { get { return caption ?? FieldName; } set { caption = value; View?.SyncColumns(); } }
        public string FieldName { get; set; }
        public UnboundColumnType UnboundType { get; set; }
        public RepositoryItem ColumnEdit { get; set; }
        public FormatInfo DisplayFormat { get; } = new FormatInfo();
        public AppearanceObject AppearanceCell { get; } = new AppearanceObject();
        public OptionsColumn OptionsColumn { get; }
        public GridColumnSummaryItemCollection Summary { get; } = new GridColumnSummaryItemCollection();

        public bool Visible
        {
            get { return visible; }
            set
            {
                if (value == visible) return;
                if (View == null) visible = value;
                else View.MoveColumn(this, value ? int.MaxValue : -1);
            }
        }

        /// <summary>Position among the visible columns; -1 hides the column.</summary>
        public int VisibleIndex
        {
            get { return View?.VisibleIndexOf(this) ?? (visible ? 0 : -1); }
            set { if (View == null) visible = value >= 0; else View.MoveColumn(this, value); }
        }

        public int MaxWidth
        {
            get { return maxWidth; }
            set { maxWidth = value; if (Shown != null && value > 0 && Shown.Width > value) Shown.Width = value; }
        }
    }

    public class GridColumnCollection : IEnumerable<GridColumn>
    {
        private readonly List<GridColumn> items = new List<GridColumn>();
        private readonly GridView view;
        internal GridColumnCollection(GridView view) { this.view = view; }

        public GridColumn this[int index] => items[index];
        public int Count => items.Count;
        public void Add(GridColumn column) { items.Add(column); view.Attach(column); }

        public IEnumerator<GridColumn> GetEnumerator() => items.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public class OptionsColumn
    {
        private readonly GridColumn column;
        private bool allowEdit = true, readOnly;
        internal OptionsColumn(GridColumn column) { this.column = column; }

        public bool AllowEdit { get { return allowEdit; } set { allowEdit = value; column.View?.SyncColumns(); } }
        public bool ReadOnly { get { return readOnly; } set { readOnly = value; column.View?.SyncColumns(); } }
    }

    /// <summary>The column's footer summaries; kept, not drawn.</summary>
    public class GridColumnSummaryItemCollection
    {
        private readonly List<Tuple<SummaryItemType, string, string>> items = new List<Tuple<SummaryItemType, string, string>>();
        public void Clear() { items.Clear(); }
        public void Add(SummaryItemType summaryType, string fieldName, string displayFormat) { items.Add(Tuple.Create(summaryType, fieldName, displayFormat)); }
    }
}

namespace DevExpress.XtraGrid.Views.Grid
{
    public enum DrawFocusRectStyle { CellFocus, RowFocus }

    public delegate void CustomMasterRowEventHandler(object sender, CustomMasterRowEventArgs e);

    public class CustomMasterRowEventArgs : EventArgs
    {
        internal CustomMasterRowEventArgs(int rowHandle, int relationIndex) { RowHandle = rowHandle; RelationIndex = relationIndex; }
        public int RowHandle { get; }
        public int RelationIndex { get; }
    }

    public delegate void RowCellStyleEventHandler(object sender, RowCellStyleEventArgs e);

    public class RowCellStyleEventArgs : EventArgs
    {
        internal RowCellStyleEventArgs(int rowHandle) { RowHandle = rowHandle; }
        public int RowHandle { get; }
        public AppearanceObject Appearance { get; } = new AppearanceObject();
    }

    public class GridOptionsView
    {
        public bool ShowGroupPanel { get; set; } = true;
        public bool ShowFooter { get; set; }
        public bool ColumnAutoWidth { get; set; } = true;
    }

    public class GridOptionsBehavior
    {
        private readonly GridView view;
        private bool editable = true, readOnly;
        internal GridOptionsBehavior(GridView view) { this.view = view; }

        public bool Editable { get { return editable; } set { editable = value; view.SyncColumns(); } }
        public bool ReadOnly { get { return readOnly; } set { readOnly = value; view.SyncColumns(); } }
    }

    public class GridViewAppearances
    {
        internal GridViewAppearances(Action changed)
        {
            HeaderPanel = new AppearanceObject(changed);
            Row = new AppearanceObject(changed);
        }

        /// <summary>
        /// Unlike DevExpress, this stub only applies HeaderPanel and Row. FocusedRow, FooterPanel
        /// and SelectedRow are kept but never drawn.
        /// </summary>
        public AppearanceObject FocusedRow { get; } = new AppearanceObject();
        public AppearanceObject FooterPanel { get; } = new AppearanceObject();
        public AppearanceObject HeaderPanel { get; }
        public AppearanceObject Row { get; }
        public AppearanceObject SelectedRow { get; } = new AppearanceObject();
    }

    /// <summary>
    /// A virtual-mode DataGridView over the bound rows. Row handles are row positions (the grid
    /// does not sort); a cell edit raises CellValueChanging and then writes into the row object.
    /// </summary>
    public class GridView : BaseView, ISupportInitialize
    {
        private readonly DataGridView grid = new DataGridView
        {
            VirtualMode = true,
            AllowUserToAddRows = false,
            AllowUserToDeleteRows = false,
            AllowUserToResizeRows = false,
            RowHeadersVisible = false,
            MultiSelect = false,
            SelectionMode = DataGridViewSelectionMode.FullRowSelect,
            ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize,
            BackgroundColor = SystemColors.Window,
            BorderStyle = BorderStyle.None,
        };
        private readonly List<GridColumn> visibleColumns = new List<GridColumn>();
        private IList rows = new object[0];
        private DataTable table;
        private Type itemType;
        private List<PropertyInfo> properties;  // null when bound to a DataTable or to whole items (List<string>)
        private List<PropertyInfo> relations = new List<PropertyInfo>();
        private int focusedRow = int.MinValue;
        private bool pushing;
        private GridView detailView;
        private int detailRow = -1;

        public GridView()
        {
            Columns = new GridColumnCollection(this);
            OptionsBehavior = new GridOptionsBehavior(this);
            Appearance = new GridViewAppearances(ApplyAppearance);
            grid.CellValueNeeded += (s, e) => e.Value = GetRowCellValue(e.RowIndex, ColumnAt(e.ColumnIndex));
            grid.CellValuePushed += (s, e) => PushValue(e.RowIndex, ColumnAt(e.ColumnIndex), e.Value);
            grid.CellFormatting += OnCellFormatting;
            grid.CellPainting += OnCellPainting;
            grid.CellClick += OnCellClick;
            // Raised only for a double click on a data cell in this stub. DevExpress also raises
            // DoubleClick for other parts of the view, such as headers.
            grid.CellDoubleClick += (s, e) => { if (e.RowIndex >= 0) DoubleClick?.Invoke(this, EventArgs.Empty); };
            grid.CurrentCellChanged += (s, e) => { if (grid.CurrentCell != null) focusedRow = grid.CurrentCell.RowIndex; };
        }

        public string Name { get; set; }
        public GridControl GridControl { get; set; }
        public GridColumnCollection Columns { get; }
        public GridOptionsView OptionsView { get; } = new GridOptionsView();
        public GridOptionsBehavior OptionsBehavior { get; }
        public GridViewAppearances Appearance { get; }
        /// <summary>
        /// Kept but not applied. The focus is always shown as a selected full row, whatever style
        /// is set.
        /// </summary>
        public DrawFocusRectStyle FocusRectStyle { get; set; }
        public int RowCount => rows.Count;

        public event EventHandler DoubleClick;
        public event RowCellStyleEventHandler RowCellStyle;
        public event CellValueChangedEventHandler CellValueChanging;
        public event CustomMasterRowEventHandler MasterRowExpanded;

        public int FocusedRowHandle
        {
            get { return focusedRow; }
            set
            {
                focusedRow = value;
                // A handler may move the focus while the grid is still committing an edit; the grid
                // follows once that is over.
                if (pushing) grid.BeginInvoke((Action)ShowFocus);
                else ShowFocus();
            }
        }

        public object GetRowCellValue(int rowHandle, GridColumn column)
        {
            if (rowHandle < 0 || rowHandle >= rows.Count || FieldType(column.FieldName) == null) return null;
            object row = rows[rowHandle];
            if (row is DataRowView view) return view[column.FieldName];
            return properties == null ? row : Property(column.FieldName).GetValue(row);
        }

        /// <summary>
        /// No event is raised for a value set in code in this stub. DevExpress raises
        /// CellValueChanged from SetRowCellValue.
        /// </summary>
        public void SetRowCellValue(int rowHandle, GridColumn column, object value)
        {
            if (rowHandle < 0 || rowHandle >= rows.Count || !Writable(column.FieldName)) return;
            Type type = FieldType(column.FieldName);
            type = Nullable.GetUnderlyingType(type) ?? type;
            if (value is DBNull) value = null;
            if (value != null && !type.IsInstanceOfType(value)) value = Convert.ChangeType(value, type);
            if (rows[rowHandle] is DataRowView view) view.Row[column.FieldName] = value ?? DBNull.Value;
            else Property(column.FieldName).SetValue(rows[rowHandle], value);
            grid.InvalidateRow(rowHandle);
        }

        public object GetFocusedRowCellValue(GridColumn column) => GetRowCellValue(focusedRow, column);
        public string GetFocusedRowCellDisplayText(GridColumn column) => column.DisplayFormat.Format(GetFocusedRowCellValue(column));
        public void SetFocusedRowCellValue(GridColumn column, object value) => SetRowCellValue(focusedRow, column, value);
        public object GetFocusedRow() => focusedRow >= 0 && focusedRow < rows.Count ? rows[focusedRow] : null;

        public void MoveFirst() { if (rows.Count > 0) FocusedRowHandle = 0; }
        public void MoveNext() { if (focusedRow >= 0 && focusedRow + 1 < rows.Count) FocusedRowHandle = focusedRow + 1; }

        public void BestFitColumns()
        {
            grid.AutoResizeColumns(DataGridViewAutoSizeColumnsMode.AllCells);
            foreach (GridColumn column in visibleColumns)
                if (column.MaxWidth > 0 && column.Shown.Width > column.MaxWidth) column.Shown.Width = column.MaxWidth;
        }

        /// <summary>Shows the row's first List&lt;&gt; property under the master grid.</summary>
        public void ExpandMasterRow(int rowHandle)
        {
            if (relations.Count == 0 || rowHandle < 0 || rowHandle >= rows.Count) return;
            CollapseDetail();
            detailView = new GridView();
            detailView.Bind(relations[0].GetValue(rows[rowHandle]), relations[0].PropertyType.GetGenericArguments()[0]);
            detailRow = rowHandle;
            GridControl?.ShowDetail(detailView.grid);
            MasterRowExpanded?.Invoke(this, new CustomMasterRowEventArgs(rowHandle, 0));
        }

        public void CollapseMasterRow(int rowHandle) { if (rowHandle == detailRow) CollapseDetail(); }
        /// <summary>
        /// Only one master row can be expanded at a time in this stub, and expanding another
        /// collapses the first. DevExpress allows several unless it is set to allow only one.
        /// </summary>
        public bool GetMasterRowExpanded(int rowHandle) => rowHandle >= 0 && rowHandle == detailRow;

        public BaseView GetDetailView(int rowHandle, int relationIndex) => rowHandle == detailRow && relationIndex == 0 ? detailView : null;

        private void CollapseDetail()
        {
            if (detailView == null) return;
            GridControl?.ShowDetail(null);
            detailView = null;
            detailRow = -1;
        }

        public void BeginInit() { }
        public void EndInit() { }

        internal override Control Control => grid;

        internal override void SetDataSource(object source)
        {
            if (grid.IsCurrentCellInEditMode) grid.CancelEdit();
            Type type = source?.GetType();
            Bind(source, type != null && type.IsGenericType ? type.GetGenericArguments()[0] : null);
        }

        private void Bind(object source, Type listItemType)
        {
            CollapseDetail();
            int oldFocus = focusedRow;
            table = source as DataTable;
            rows = table != null ? table.DefaultView : source as IList ?? new object[0];
            itemType = listItemType;
            bool whole = table != null || itemType == null || itemType == typeof(string) || itemType.IsPrimitive;
            IEnumerable<PropertyInfo> all = whole ? Enumerable.Empty<PropertyInfo>() : itemType.GetProperties(BindingFlags.Public | BindingFlags.Instance)
                .Where(p => p.GetIndexParameters().Length == 0).OrderBy(p => p.MetadataToken);
            relations = all.Where(p => p.PropertyType.IsGenericType && p.PropertyType.GetGenericTypeDefinition() == typeof(List<>)).ToList();
            properties = whole ? null : all.Except(relations).ToList();
            if (Columns.Count == 0)
            {
                IEnumerable<string> fields = table != null ? table.Columns.Cast<DataColumn>().Select(c => c.ColumnName)
                    : properties != null ? properties.Select(p => p.Name) : new[] { "Column" };
                foreach (string field in fields) Columns.Add(new GridColumn { FieldName = field, Visible = true });
            }
            SyncColumns();
            grid.RowCount = 0;
            if (grid.ColumnCount > 0) grid.RowCount = rows.Count;
            FocusedRowHandle = rows.Count == 0 ? int.MinValue : Math.Min(Math.Max(oldFocus, 0), rows.Count - 1);
        }

        private PropertyInfo Property(string field) => properties.First(p => p.Name == field);

        private Type FieldType(string field)
        {
            if (string.IsNullOrEmpty(field)) return null;
            if (table != null) return table.Columns.Contains(field) ? table.Columns[field].DataType : null;
            if (properties == null) return field == "Column" ? itemType : null;
            return properties.FirstOrDefault(p => p.Name == field)?.PropertyType;
        }

        private bool Writable(string field)
        {
            if (FieldType(field) == null) return false;
            if (table != null) return !table.Columns[field].ReadOnly;
            return properties != null && Property(field).GetSetMethod() != null;
        }

        private GridColumn ColumnAt(int index) => (GridColumn)grid.Columns[index].Tag;

        /// <summary>
        /// Puts the visible columns into the grid in their order; hidden columns have no grid column.
        /// Mono's DataGridView does not reorder by DisplayIndex reliably, so a new order rebuilds them.
        /// </summary>
        internal void SyncColumns()
        {
            if (!visibleColumns.Select(c => c.Shown).SequenceEqual(grid.Columns.Cast<DataGridViewColumn>()))
            {
                int focus = focusedRow;
                grid.Columns.Clear();
                foreach (GridColumn column in Columns) if (!column.visible) column.Shown = null;
                foreach (GridColumn column in visibleColumns)
                {
                    Type type = FieldType(column.FieldName);
                    DataGridViewColumn shown = type == null && column.ColumnEdit is RepositoryItemButtonEdit ? new DataGridViewButtonColumn { UseColumnTextForButtonValue = true }
                        : type == typeof(bool) ? new DataGridViewCheckBoxColumn() : (DataGridViewColumn)new DataGridViewTextBoxColumn();
                    shown.ValueType = type;
                    shown.SortMode = DataGridViewColumnSortMode.NotSortable;
                    shown.Tag = column;
                    if (column.Shown != null) shown.Width = column.Shown.Width;
                    column.Shown = shown;
                    grid.Columns.Add(shown);
                }
                if (grid.ColumnCount > 0) grid.RowCount = rows.Count;
                focusedRow = focus;
                ShowFocus();
            }
            foreach (GridColumn column in visibleColumns)
            {
                column.Shown.HeaderText = column.Caption;
                if (column.Shown is DataGridViewButtonColumn button) button.Text = column.Caption;
                // Check boxes are toggled by OnCellClick, so the grid never edits them itself.
                column.Shown.ReadOnly = column.Shown is DataGridViewCheckBoxColumn || !CanEdit(column);
            }
        }

        internal void Attach(GridColumn column)
        {
            column.View = this;
            if (column.visible) visibleColumns.Add(column);
            SyncColumns();
        }

        internal void MoveColumn(GridColumn column, int visibleIndex)
        {
            visibleColumns.Remove(column);
            column.visible = visibleIndex >= 0;
            if (column.visible) visibleColumns.Insert(Math.Min(visibleIndex, visibleColumns.Count), column);
            SyncColumns();
        }

        internal int VisibleIndexOf(GridColumn column) => visibleColumns.IndexOf(column);

        private void ShowFocus()
        {
            if (focusedRow < 0 || focusedRow >= grid.RowCount) return;
            if (grid.ColumnCount > 0) grid.CurrentCell = grid[grid.CurrentCell?.ColumnIndex ?? 0, focusedRow];
        }

        private void ApplyAppearance()
        {
            if (Appearance.Row.Font != null)
            {
                grid.DefaultCellStyle.Font = Appearance.Row.Font;
                grid.RowTemplate.Height = Appearance.Row.Font.Height + 8;
            }
            if (Appearance.HeaderPanel.Font != null)
            {
                grid.ColumnHeadersDefaultCellStyle.Font = Appearance.HeaderPanel.Font;
                grid.ColumnHeadersHeight = Appearance.HeaderPanel.Font.Height + 10;
            }
        }

        private bool CanEdit(GridColumn column) => OptionsBehavior.Editable && !OptionsBehavior.ReadOnly && column.OptionsColumn.AllowEdit
            && !column.OptionsColumn.ReadOnly && Writable(column.FieldName);

        /// <summary>An edit by the user: CellValueChanging first, then the value goes into the row.</summary>
        private void PushValue(int rowHandle, GridColumn column, object value)
        {
            pushing = true;
            try
            {
                CellValueChanging?.Invoke(this, new CellValueChangedEventArgs(rowHandle, column, value));
                SetRowCellValue(rowHandle, column, value);
            }
            finally { pushing = false; }
        }

        private void OnCellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (e.RowIndex < 0) return;
            GridColumn column = ColumnAt(e.ColumnIndex);
            if (column.AppearanceCell.TextOptions.HAlignment == HorzAlignment.Center) e.CellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            if (column.DisplayFormat.FormatType != FormatType.None && e.Value != null)
            {
                e.Value = column.DisplayFormat.Format(e.Value);
                e.FormattingApplied = true;
            }
            if (RowCellStyle == null) return;
            // Only the handler's BackColor is used, and the arguments carry just the row handle.
            // DevExpress also applies fore colour, font and the other appearance settings, and
            // passes the column and cell value.
            var args = new RowCellStyleEventArgs(e.RowIndex);
            RowCellStyle(this, args);
            // Transparent, as the handlers set for ordinary rows, keeps the grid's own colour.
            if (args.Appearance.BackColor.A == 255) e.CellStyle.BackColor = args.Appearance.BackColor;
        }

        /// <summary>A button column whose button has an image shows the image instead of the caption.</summary>
        private void OnCellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            if (e.RowIndex < 0 || e.ColumnIndex < 0 || !(grid.Columns[e.ColumnIndex] is DataGridViewButtonColumn)) return;
            Image image = ((RepositoryItemButtonEdit)ColumnAt(e.ColumnIndex).ColumnEdit).Buttons[0].Image;
            if (image == null) return;
            e.Paint(e.ClipBounds, DataGridViewPaintParts.All & ~DataGridViewPaintParts.ContentForeground);
            Rectangle cell = e.CellBounds;
            e.Graphics.DrawImage(image, cell.X + (cell.Width - image.Width) / 2, cell.Y + (cell.Height - image.Height) / 2, image.Width, image.Height);
            e.Handled = true;
        }

        /// <summary>
        /// A click on a button column focuses the row and then fires the editor's ButtonClick; a click
        /// on an editable check box toggles it; a click on an editable text cell opens its editor.
        /// </summary>
        private void OnCellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0 || e.ColumnIndex < 0) return;
            GridColumn column = ColumnAt(e.ColumnIndex);
            if (grid.Columns[e.ColumnIndex] is DataGridViewButtonColumn)
            {
                if (!OptionsBehavior.Editable || !column.OptionsColumn.AllowEdit) return;
                FocusedRowHandle = e.RowIndex;
                grid.BeginInvoke((Action)((RepositoryItemButtonEdit)column.ColumnEdit).RaiseButtonClick);
            }
            else if (grid.Columns[e.ColumnIndex] is DataGridViewCheckBoxColumn && CanEdit(column))
                PushValue(e.RowIndex, column, !true.Equals(GetRowCellValue(e.RowIndex, column)));
            else if (!grid.Columns[e.ColumnIndex].ReadOnly) grid.BeginEdit(true);
        }
    }
}
