// Stand-in for Infragistics' UltraGrid, built on the Windows Forms DataGridView.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinGrid
{
    /// <summary>
    /// Shows a DataTable as a grid. The DataGridView is filled row by row (not data-bound): each grid row
    /// stands for a DataRow, and a cell's new value is written into the DataRow. A CheckBox column shows
    /// check boxes that a click ticks; the filter row above the grid keeps the rows whose cells contain
    /// the typed texts.
    /// </summary>
    public class UltraGrid : Control, ISupportInitialize
    {
        private readonly DataGridView view = new DataGridView();
        private readonly Panel filterPanel = new Panel();
        private readonly Dictionary<UltraGridColumn, TextBox> filterBoxes = new Dictionary<UltraGridColumn, TextBox>();
        private readonly List<UltraGridRow> rows = new List<UltraGridRow>();
        private DataTable table;
        private bool syncing;
        private bool writing;

        public UltraGrid()
        {
            DisplayLayout = new UltraGridLayout(this);
            Rows = new RowsCollection(this, rows);

            view.Dock = DockStyle.Fill;
            view.AllowUserToAddRows = false;
            view.AllowUserToDeleteRows = false;
            view.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            view.MultiSelect = false;
            view.CellValueChanged += View_CellValueChanged;
            view.CellMouseClick += View_CellMouseClick;
            view.CellDoubleClick += View_CellDoubleClick;
            view.ColumnHeaderMouseClick += View_ColumnHeaderMouseClick;
            view.CellPainting += View_CellPainting;
            view.KeyDown += View_KeyDown;
            view.DataError += (sender, e) => e.ThrowException = false;
            view.ColumnWidthChanged += (sender, e) => PlaceFilterBoxes();
            view.ColumnDisplayIndexChanged += (sender, e) => PlaceFilterBoxes();
            view.Scroll += (sender, e) => PlaceFilterBoxes();
            view.SizeChanged += (sender, e) => { ExtendLastColumn(); PlaceFilterBoxes(); };

            filterPanel.Dock = DockStyle.Top;
            filterPanel.Height = 22;
            filterPanel.Visible = false;

            Controls.Add(view);
            Controls.Add(filterPanel);
        }

        /// <summary>Raised after a data source is shown, to set up its columns.</summary>
        public event InitializeLayoutEventHandler InitializeLayout;

        /// <summary>Raised when a row is double-clicked.</summary>
        public event DoubleClickRowEventHandler DoubleClickRow;

        /// <summary>Raised when a cell's new value has been written into its row (by the user or by code).</summary>
        public event CellEventHandler AfterCellUpdate;

        public UltraGridLayout DisplayLayout { get; }

        /// <summary>The rows, in the order of the DataTable.</summary>
        public RowsCollection Rows { get; }

        /// <summary>
        /// Stored but never read here, unlike Infragistics, where it switches the grid to flat
        /// drawing.
        /// </summary>
        public DefaultableBoolean UseFlatMode { get; set; }

        /// <summary>The DataTable shown (null shows nothing).</summary>
        public object DataSource
        {
            get { return table; }
            // Only a DataTable is shown here. Any other source, such as a DataSet, DataView or
            // list, is taken as null and empties the grid, whereas Infragistics binds all of
            // these.
            set { Bind(value as DataTable); }
        }

        /// <summary>The row holding the current cell, or null.</summary>
        public UltraGridRow ActiveRow
        {
            get { return view.CurrentRow?.Tag as UltraGridRow; }
            set
            {
                DataGridViewCell cell = value?.GridRow.Cells.Cast<DataGridViewCell>().FirstOrDefault(c => c.Visible);
                view.CurrentCell = cell;
            }
        }

        void ISupportInitialize.BeginInit()
        {
        }

        void ISupportInitialize.EndInit()
        {
            ApplyLayout();
        }

        private void Bind(DataTable newTable)
        {
            if (table != null)
                table.ColumnChanged -= Table_ColumnChanged;
            table = newTable;
            syncing = true;
            view.Rows.Clear();
            view.Columns.Clear();
            rows.Clear();
            syncing = false;
            filterPanel.Controls.Clear();
            filterBoxes.Clear();

            List<UltraGridColumn> columns = new List<UltraGridColumn>();
            if (table != null)
            {
                foreach (DataColumn dataColumn in table.Columns)
                {
                    UltraGridColumn column = new UltraGridColumn(this, dataColumn, CreateGridColumn(dataColumn, ColumnStyle.Default));
                    view.Columns.Add(column.GridColumn);
                    columns.Add(column);
                    TextBox box = new TextBox { Tag = column };
                    box.TextChanged += (sender, e) => ApplyFilters();
                    filterBoxes[column] = box;
                    filterPanel.Controls.Add(box);
                }
            }
            // Only one band is filled, from the table's own columns. Child relations of the table
            // give no child bands, unlike Infragistics, which shows related rows as nested bands.
            DisplayLayout.Bands[0].SetColumns(columns);

            if (table != null)
            {
                syncing = true;
                foreach (DataRow dataRow in table.Rows)
                {
                    if (dataRow.RowState == DataRowState.Deleted)
                        continue;
                    DataGridViewRow gridRow = new DataGridViewRow();
                    gridRow.CreateCells(view);
                    UltraGridRow row = new UltraGridRow(this, dataRow, gridRow, rows.Count);
                    gridRow.Tag = row;
                    rows.Add(row);
                    foreach (UltraGridColumn column in columns)
                        gridRow.Cells[column.Index].Value = DisplayValue(column, dataRow[column.DataColumn]);
                    view.Rows.Add(gridRow);
                }
                syncing = false;
                // Only ColumnChanged is followed here. Rows added to the table after binding do
                // not appear, and deleted rows do not vanish, until DataSource is set again.
                // Infragistics follows such changes through data binding.
                table.ColumnChanged += Table_ColumnChanged;
            }

            ApplyLayout();
            ApplyColumns();
            if (table != null)
                InitializeLayout?.Invoke(this, new InitializeLayoutEventArgs(DisplayLayout));
        }

        /// <summary>Copies the layout's settings to the DataGridView.</summary>
        internal void ApplyLayout()
        {
            UltraGridOverride settings = DisplayLayout.Override;
            view.RowHeadersVisible = settings.RowSelectors != DefaultableBoolean.False;
            view.AllowUserToOrderColumns = settings.AllowColMoving == AllowColMoving.WithinBand;
            view.AllowUserToResizeColumns = settings.AllowColSizing != AllowColSizing.None;
            view.ColumnHeadersDefaultCellStyle.WrapMode = settings.WrapHeaderText == DefaultableBoolean.True ? DataGridViewTriState.True : DataGridViewTriState.False;
            if (!DisplayLayout.Appearance.BackColor.IsEmpty)
                view.BackgroundColor = DisplayLayout.Appearance.BackColor;
            if (!settings.RowAppearance.BackColor.IsEmpty)
                view.DefaultCellStyle.BackColor = settings.RowAppearance.BackColor;
            if (!settings.ActiveRowAppearance.BackColor.IsEmpty)
                view.DefaultCellStyle.SelectionBackColor = settings.ActiveRowAppearance.BackColor;
            if (!settings.ActiveRowAppearance.ForeColor.IsEmpty)
                view.DefaultCellStyle.SelectionForeColor = settings.ActiveRowAppearance.ForeColor;
            if (!settings.HeaderAppearance.BackColor.IsEmpty)
            {
                view.EnableHeadersVisualStyles = false;
                view.ColumnHeadersDefaultCellStyle.BackColor = settings.HeaderAppearance.BackColor;
            }
            if (settings.HeaderAppearance.TextHAlignAsString == "Left")
                view.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;

            // Only AllowRowFiltering is checked here and FilterUIType is ignored, whereas
            // Infragistics shows the filter row only when FilterUIType is also FilterRow.
            bool showFilterRow = settings.AllowRowFiltering == DefaultableBoolean.True;
            if (filterPanel.Visible != showFilterRow)
            {
                filterPanel.Visible = showFilterRow;
                PlaceFilterBoxes();
            }
        }

        /// <summary>Copies the columns' settings (caption, width, position, ...) to the DataGridView.</summary>
        internal void ApplyColumns()
        {
            ColumnsCollection columns = DisplayLayout.Bands[0].Columns;
            bool sortable = DisplayLayout.Override.HeaderClickAction == HeaderClickAction.SortSingle;
            foreach (UltraGridColumn column in columns.OrderBy(c => c.Header.VisiblePosition))
            {
                DataGridViewColumn gridColumn = column.GridColumn;
                gridColumn.HeaderText = column.Header.Caption;
                gridColumn.Visible = !column.Hidden;
                gridColumn.Width = Math.Max(column.Width, gridColumn.MinimumWidth);
                gridColumn.ReadOnly = column.CellActivation == Activation.NoEdit || column.Style == ColumnStyle.CheckBox;
                gridColumn.SortMode = sortable && column.SortIndicator != SortIndicator.Disabled && column.Style != ColumnStyle.CheckBox
                    ? DataGridViewColumnSortMode.Automatic : DataGridViewColumnSortMode.NotSortable;
                gridColumn.DisplayIndex = Math.Min(column.Header.VisiblePosition, view.Columns.Count - 1);
            }
            ExtendLastColumn();
            PlaceFilterBoxes();
        }

        /// <summary>With AutoFitStyle ExtendLastColumn, widens the last visible column to the grid's width.</summary>
        private void ExtendLastColumn()
        {
            if (DisplayLayout.AutoFitStyle != AutoFitStyle.ExtendLastColumn)
                return;
            UltraGridColumn last = DisplayLayout.Bands[0].Columns
                .Where(c => !c.Hidden)
                .OrderBy(c => c.GridColumn.DisplayIndex)
                .LastOrDefault();
            if (last == null)
                return;
            // Worked out here: Mono's DataGridView does not apply the Fill auto-size mode.
            int others = view.Columns.Cast<DataGridViewColumn>().Where(c => c.Visible && c != last.GridColumn).Sum(c => c.Width);
            int scrollBar = view.Controls.OfType<VScrollBar>().Any(bar => bar.Visible) ? SystemInformation.VerticalScrollBarWidth : 0;
            int rowHeaders = view.RowHeadersVisible ? view.RowHeadersWidth : 0;
            int room = view.ClientSize.Width - others - scrollBar - rowHeaders - 3;
            last.GridColumn.Width = Math.Max(Math.Max(last.Width, last.GridColumn.MinimumWidth), room);
        }

        /// <summary>Replaces a column's DataGridView column when its style changes (text or check box).</summary>
        internal void RebuildColumn(UltraGridColumn column)
        {
            DataGridViewColumn old = column.GridColumn;
            DataGridViewColumn replacement = CreateGridColumn(column.DataColumn, column.Style);
            syncing = true;
            view.Columns.RemoveAt(column.Index);
            view.Columns.Insert(column.Index, replacement);
            column.GridColumn = replacement;
            foreach (UltraGridRow row in rows)
                row.GridRow.Cells[column.Index].Value = DisplayValue(column, row.DataRow[column.DataColumn]);
            syncing = false;
            old.Dispose();
            ApplyColumns();
        }

        internal object GetValue(UltraGridRow row, UltraGridColumn column)
        {
            return row.DataRow[column.DataColumn];
        }

        /// <summary>Writes a cell's value into its DataRow, shows it and raises AfterCellUpdate when it changed.</summary>
        internal void SetValue(UltraGridRow row, UltraGridColumn column, object value)
        {
            object stored = StoredValue(column, value);
            object old = row.DataRow[column.DataColumn];
            if (Equals(old, stored))
            {
                ShowCell(row, column);
                return;
            }
            writing = true;
            try
            {
                row.DataRow[column.DataColumn] = stored;
            }
            finally
            {
                writing = false;
            }
            ShowCell(row, column);
            AfterCellUpdate?.Invoke(this, new CellEventArgs(new UltraGridCell(row, column)));
        }

        /// <summary>Ticks or clears a check-box column in every row; stops when a handler undoes a tick.</summary>
        internal void SetAllCells(UltraGridColumn column, bool isChecked)
        {
            foreach (UltraGridRow row in rows.ToList())
            {
                SetValue(row, column, isChecked);
                if (isChecked && !ToBoolean(GetValue(row, column)))
                    break;
            }
            view.InvalidateColumn(column.GridColumn.Index);
        }

        internal void SetFilterText(UltraGridColumn column, string text)
        {
            filterBoxes[column].Text = text ?? string.Empty;
        }

        internal void ClearFilters()
        {
            foreach (TextBox box in filterBoxes.Values)
                box.Text = string.Empty;
            ApplyFilters();
        }

        internal bool IsCheckBoxColumn(UltraGridColumn column)
        {
            return column.Style == ColumnStyle.CheckBox;
        }

        private DataGridViewColumn CreateGridColumn(DataColumn dataColumn, ColumnStyle style)
        {
            DataGridViewColumn gridColumn;
            if (style == ColumnStyle.CheckBox)
                gridColumn = new DataGridViewCheckBoxColumn { ValueType = typeof(bool) };
            else
                gridColumn = new DataGridViewTextBoxColumn { ValueType = dataColumn.DataType };
            gridColumn.Name = dataColumn.ColumnName;
            gridColumn.HeaderText = dataColumn.ColumnName;
            return gridColumn;
        }

        private void ShowCell(UltraGridRow row, UltraGridColumn column)
        {
            syncing = true;
            row.GridRow.Cells[column.GridColumn.Index].Value = DisplayValue(column, row.DataRow[column.DataColumn]);
            syncing = false;
            view.InvalidateCell(column.GridColumn.Index, -1);
            if (filterBoxes.Values.Any(box => box.Text.Length > 0))
                ApplyFilters();
        }

        private static object DisplayValue(UltraGridColumn column, object value)
        {
            if (column.Style == ColumnStyle.CheckBox)
                return ToBoolean(value);
            return value == DBNull.Value ? null : value;
        }

        private static object StoredValue(UltraGridColumn column, object value)
        {
            Type type = column.DataColumn.DataType;
            if (value == null || value == DBNull.Value)
                return DBNull.Value;
            if (column.Style == ColumnStyle.CheckBox || type == typeof(bool))
            {
                bool ticked = ToBoolean(value);
                if (type == typeof(bool))
                    return ticked;
                if (type == typeof(string))
                    return ticked.ToString();
                return Convert.ChangeType(ticked ? 1 : 0, type, CultureInfo.InvariantCulture);
            }
            if (value is string text && type != typeof(string) && text.Length == 0)
                return DBNull.Value;
            return Convert.ChangeType(value, type, CultureInfo.CurrentCulture);
        }

        private static bool ToBoolean(object value)
        {
            if (value == null || value == DBNull.Value)
                return false;
            if (value is bool flag)
                return flag;
            if (value is string text)
                return text == "1" || string.Equals(text, "true", StringComparison.OrdinalIgnoreCase);
            return Convert.ToDecimal(value, CultureInfo.InvariantCulture) != 0;
        }

        private UltraGridColumn ColumnAt(int index)
        {
            return DisplayLayout.Bands[0].Columns.FirstOrDefault(c => c.GridColumn.Index == index);
        }

        private void ApplyFilters()
        {
            List<KeyValuePair<UltraGridColumn, string>> filters = filterBoxes
                .Where(pair => pair.Value.Text.Length > 0)
                .Select(pair => new KeyValuePair<UltraGridColumn, string>(pair.Key, pair.Value.Text))
                .ToList();
            foreach (UltraGridRow row in rows)
            {
                // Every filter is a case-insensitive contains match on the value's text.
                // FilterOperatorDefaultValue and FilterOperatorLocation are never consulted here,
                // whereas Infragistics applies the operator chosen for each column.
                bool keep = filters.All(filter =>
                    Convert.ToString(row.DataRow[filter.Key.DataColumn], CultureInfo.CurrentCulture)
                        .IndexOf(filter.Value, StringComparison.CurrentCultureIgnoreCase) >= 0);
                if (row.GridRow.Visible == keep)
                    continue;
                if (!keep && view.CurrentRow == row.GridRow)
                    view.CurrentCell = null;
                row.GridRow.Visible = keep;
            }
        }

        private void PlaceFilterBoxes()
        {
            if (!filterPanel.Visible)
                return;
            foreach (KeyValuePair<UltraGridColumn, TextBox> pair in filterBoxes)
            {
                int index = pair.Key.GridColumn.Index;
                Rectangle cell = index >= 0 && pair.Key.GridColumn.Visible ? view.GetColumnDisplayRectangle(index, false) : Rectangle.Empty;
                pair.Value.Visible = cell.Width > 0 && pair.Key.Style != ColumnStyle.CheckBox;
                pair.Value.Bounds = new Rectangle(cell.X, 0, cell.Width, filterPanel.Height);
            }
        }

        /// <summary>Shows a value that code wrote straight into the DataTable.</summary>
        private void Table_ColumnChanged(object sender, DataColumnChangeEventArgs e)
        {
            if (writing)
                return;
            UltraGridRow row = rows.FirstOrDefault(r => r.DataRow == e.Row);
            UltraGridColumn column = DisplayLayout.Bands[0].Columns.FirstOrDefault(c => c.DataColumn == e.Column);
            if (row != null && column != null)
            {
                syncing = true;
                row.GridRow.Cells[column.GridColumn.Index].Value = DisplayValue(column, e.ProposedValue);
                syncing = false;
            }
        }

        private void View_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // A value typed by the user into a text cell.
            if (syncing || e.RowIndex < 0 || !(view.Rows[e.RowIndex].Tag is UltraGridRow row))
                return;
            UltraGridColumn column = ColumnAt(e.ColumnIndex);
            if (column == null || IsCheckBoxColumn(column))
                return;
            try
            {
                SetValue(row, column, view.Rows[e.RowIndex].Cells[e.ColumnIndex].Value);
            }
            catch (FormatException)
            {
                ShowCell(row, column);
            }
            catch (InvalidCastException)
            {
                ShowCell(row, column);
            }
        }

        private void View_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left && e.RowIndex >= 0)
                ToggleCell(e.RowIndex, e.ColumnIndex);
        }

        private void View_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Space && view.CurrentCell != null && ToggleCell(view.CurrentCell.RowIndex, view.CurrentCell.ColumnIndex))
                e.Handled = true;
        }

        /// <summary>Ticks or clears a check-box cell the user clicked; false when the cell is not one.</summary>
        private bool ToggleCell(int rowIndex, int columnIndex)
        {
            UltraGridColumn column = ColumnAt(columnIndex);
            if (column == null || !IsCheckBoxColumn(column) || column.CellActivation == Activation.NoEdit)
                return false;
            if (!(view.Rows[rowIndex].Tag is UltraGridRow row))
                return false;
            SetValue(row, column, !ToBoolean(GetValue(row, column)));
            view.InvalidateColumn(columnIndex);
            return true;
        }

        private void View_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex >= 0 && view.Rows[e.RowIndex].Tag is UltraGridRow row)
            {
                ActiveRow = row;
                DoubleClickRow?.Invoke(this, new DoubleClickRowEventArgs(row));
            }
        }

        private void View_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            UltraGridColumn column = ColumnAt(e.ColumnIndex);
            if (column != null && column.Header.ShowsCheckBox && e.Button == MouseButtons.Left)
                SetAllCells(column, !AllChecked(column));
        }

        private bool AllChecked(UltraGridColumn column)
        {
            return rows.Count > 0 && rows.All(row => ToBoolean(GetValue(row, column)));
        }

        private void View_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            if (e.RowIndex != -1 || e.ColumnIndex < 0)
                return;
            UltraGridColumn column = ColumnAt(e.ColumnIndex);
            if (column == null || !column.Header.ShowsCheckBox)
                return;
            e.PaintBackground(e.ClipBounds, false);
            int size = Math.Min(13, Math.Min(e.CellBounds.Width, e.CellBounds.Height) - 2);
            Rectangle box = new Rectangle(
                e.CellBounds.X + (e.CellBounds.Width - size) / 2,
                e.CellBounds.Y + (e.CellBounds.Height - size) / 2,
                size, size);
            // The header box is drawn ticked only when every row is ticked, filtered-out rows
            // included, and clear otherwise. There is no indeterminate state for a mix, unlike the
            // header check box of Infragistics.
            ControlPaint.DrawCheckBox(e.Graphics, box, AllChecked(column) ? ButtonState.Checked | ButtonState.Flat : ButtonState.Flat);
            e.Handled = true;
        }
    }

    /// <summary>The rows of the grid (in the order of the DataTable) and its filter row.</summary>
    public class RowsCollection : IEnumerable<UltraGridRow>
    {
        private readonly List<UltraGridRow> rows;

        internal RowsCollection(UltraGrid grid, List<UltraGridRow> rows)
        {
            this.rows = rows;
            FilterRow = new UltraGridFilterRow(grid);
        }

        public UltraGridFilterRow FilterRow { get; }

        public int Count => rows.Count;

        /// <summary>
        /// Rows keep DataTable order here because a header click sorts only the DataGridView's
        /// display. After a sort, Rows[0] need not be the top row, unlike Infragistics, whose rows
        /// collection is reordered by the sort.
        /// </summary>
        public UltraGridRow this[int index] => rows[index];

        public IEnumerator<UltraGridRow> GetEnumerator()
        {
            return rows.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    /// <summary>The row of text boxes above the grid where the user types filters.</summary>
    public class UltraGridFilterRow
    {
        private readonly UltraGrid grid;

        internal UltraGridFilterRow(UltraGrid grid)
        {
            this.grid = grid;
        }

        /// <summary>True unless DisplayLayout.Override.AllowRowFiltering is True.</summary>
        public bool Hidden => grid.DisplayLayout.Override.AllowRowFiltering != DefaultableBoolean.True;

        /// <summary>Types a filter for a column, as the user does: only rows whose cell contains it (any case) stay.</summary>
        public void SetFilterText(string columnKey, string text)
        {
            grid.SetFilterText(grid.DisplayLayout.Bands[0].Columns[columnKey], text);
        }
    }

    /// <summary>A row of the grid, standing for a DataRow of the bound table.</summary>
    public class UltraGridRow
    {
        private readonly UltraGrid grid;

        internal UltraGridRow(UltraGrid grid, DataRow dataRow, DataGridViewRow gridRow, int index)
        {
            this.grid = grid;
            DataRow = dataRow;
            GridRow = gridRow;
            Index = index;
        }

        public int Index { get; }

        public CellsCollection Cells => new CellsCollection(this, grid.DisplayLayout.Bands[0].Columns);

        /// <summary>True when the filter row's texts hide this row.</summary>
        public bool IsFilteredOut => !GridRow.Visible;

        internal DataRow DataRow { get; }

        internal DataGridViewRow GridRow { get; }

        internal UltraGrid Grid => grid;
    }

    /// <summary>The cells of a row, by column position or key.</summary>
    public class CellsCollection
    {
        private readonly UltraGridRow row;
        private readonly ColumnsCollection columns;

        internal CellsCollection(UltraGridRow row, ColumnsCollection columns)
        {
            this.row = row;
            this.columns = columns;
        }

        public UltraGridCell this[int index] => new UltraGridCell(row, columns[index]);

        public UltraGridCell this[string key] => new UltraGridCell(row, columns[key]);
    }

    /// <summary>A cell: its value is the DataRow's value; setting it writes the DataRow and raises AfterCellUpdate.</summary>
    public class UltraGridCell
    {
        internal UltraGridCell(UltraGridRow row, UltraGridColumn column)
        {
            Row = row;
            Column = column;
        }

        public UltraGridRow Row { get; }

        public UltraGridColumn Column { get; }

        public object Value
        {
            get { return Row.Grid.GetValue(Row, Column); }
            set { Row.Grid.SetValue(Row, Column, value); }
        }
    }
}
