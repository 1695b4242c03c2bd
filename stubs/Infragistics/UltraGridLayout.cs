// Stand-in for the layout objects of Infragistics' UltraGrid (DisplayLayout, Override, bands, columns,
// headers) and the grid's enumerations and event arguments. The grid itself is in UltraGrid.cs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinGrid
{
    public enum AutoFitStyle { None, ExtendLastColumn }

    public enum AllowColMoving { Default, NotAllowed, WithinBand }

    public enum AllowColSizing { Default, None }

    public enum CellClickAction { Default, CellSelect, EditAndSelectText, RowSelect }

    public enum FilterOperatorDefaultValue { Default, Contains }

    public enum FilterOperatorLocation { Default, Hidden }

    public enum FilterUIType { Default, FilterRow }

    public enum FixedRowSortOrder { Default, FixOrder }

    public enum HeaderClickAction { Default, Select, SortSingle }

    public enum SelectType { Default, None }

    public enum ScrollBounds { Default, ScrollToFill }

    public enum ScrollStyle { Default, Immediate }

    public enum ViewStyleBand { Default, OutlookGroupBy }

    public enum ColumnStyle { Default, CheckBox }

    public enum SortIndicator { Default, Disabled }

    public enum HeaderCheckBoxVisibility { Default, Always, WhenUsingCheckEditor }

    public enum HeaderCheckBoxAlignment { Default, Center, Right }

    public enum HeaderCheckBoxSynchronization { Default, Band }

    public enum Activation { AllowEdit, NoEdit }

    public delegate void InitializeLayoutEventHandler(object sender, InitializeLayoutEventArgs e);

    public delegate void DoubleClickRowEventHandler(object sender, DoubleClickRowEventArgs e);

    public delegate void CellEventHandler(object sender, CellEventArgs e);

    public class InitializeLayoutEventArgs : EventArgs
    {
        public InitializeLayoutEventArgs(UltraGridLayout layout)
        {
            Layout = layout;
        }

        public UltraGridLayout Layout { get; }
    }

    public class DoubleClickRowEventArgs : EventArgs
    {
        public DoubleClickRowEventArgs(UltraGridRow row)
        {
            Row = row;
        }

        public UltraGridRow Row { get; }
    }

    public class CellEventArgs : EventArgs
    {
        public CellEventArgs(UltraGridCell cell)
        {
            Cell = cell;
        }

        public UltraGridCell Cell { get; }
    }

    /// <summary>The grid's layout: its band and the settings the designers give.</summary>
    public class UltraGridLayout
    {
        internal UltraGridLayout(UltraGrid grid)
        {
            Bands = new BandsCollection(grid);
            Override = new UltraGridOverride(grid);
        }

        public BandsCollection Bands { get; }

        /// <summary>The designers add their saved band here; it becomes the grid's band.</summary>
        public BandsCollection BandsSerializer => Bands;

        public UltraGridOverride Override { get; }

        public GroupByBox GroupByBox { get; } = new GroupByBox();

        /// <summary>BackColor is the colour behind the rows.</summary>
        public Appearance Appearance { get; set; } = new Appearance();

        /// <summary>ExtendLastColumn widens the last visible column to the grid's width.</summary>
        public AutoFitStyle AutoFitStyle { get; set; }

        public UIElementBorderStyle BorderStyle { get; set; }

        public DefaultableBoolean CaptionVisible { get; set; }

        public int MaxColScrollRegions { get; set; }

        public int MaxRowScrollRegions { get; set; }

        public ScrollBounds ScrollBounds { get; set; }

        public ScrollStyle ScrollStyle { get; set; }

        public ViewStyleBand ViewStyleBand { get; set; }
    }

    /// <summary>Kept; the stand-in has no group-by box.</summary>
    public class GroupByBox
    {
        public Appearance Appearance { get; set; } = new Appearance();

        public Appearance BandLabelAppearance { get; set; } = new Appearance();

        public Appearance PromptAppearance { get; set; } = new Appearance();

        public UIElementBorderStyle BorderStyle { get; set; }

        public bool Hidden { get; set; }
    }

    /// <summary>Settings for the rows, cells and headers of the grid (or of a band).</summary>
    public class UltraGridOverride
    {
        private readonly UltraGrid grid;
        private DefaultableBoolean allowRowFiltering;
        private DefaultableBoolean wrapHeaderText;

        public UltraGridOverride()
        {
        }

        internal UltraGridOverride(UltraGrid grid)
        {
            this.grid = grid;
        }

        /// <summary>True shows the filter row; anything else hides it.</summary>
        public DefaultableBoolean AllowRowFiltering
        {
            get { return allowRowFiltering; }
            set { allowRowFiltering = value; grid?.ApplyLayout(); }
        }

        public DefaultableBoolean WrapHeaderText
        {
            get { return wrapHeaderText; }
            set { wrapHeaderText = value; grid?.ApplyLayout(); }
        }

        /// <summary>Colours of the selected row.</summary>
        public Appearance ActiveRowAppearance { get; set; } = new Appearance();

        /// <summary>Colours of the column headers.</summary>
        public Appearance HeaderAppearance { get; set; } = new Appearance();

        /// <summary>Colours of the rows.</summary>
        public Appearance RowAppearance { get; set; } = new Appearance();

        public Appearance ActiveCellAppearance { get; set; } = new Appearance();

        public Appearance CardAreaAppearance { get; set; } = new Appearance();

        public Appearance CellAppearance { get; set; } = new Appearance();

        public Appearance GroupByRowAppearance { get; set; } = new Appearance();

        public Appearance TemplateAddRowAppearance { get; set; } = new Appearance();

        /// <summary>WithinBand lets the user drag columns to another place.</summary>
        public AllowColMoving AllowColMoving { get; set; }

        /// <summary>None stops the user resizing columns.</summary>
        public AllowColSizing AllowColSizing { get; set; }

        /// <summary>SortSingle sorts the rows by a column when its header is clicked.</summary>
        public HeaderClickAction HeaderClickAction { get; set; }

        /// <summary>False hides the row headers.</summary>
        public DefaultableBoolean RowSelectors { get; set; }

        public UIElementBorderStyle BorderStyleCell { get; set; }

        public UIElementBorderStyle BorderStyleRow { get; set; }

        public CellClickAction CellClickAction { get; set; }

        public int CellPadding { get; set; }

        /// <summary>The filter row keeps the rows whose cell contains the typed text (the only operator).</summary>
        public FilterOperatorDefaultValue FilterOperatorDefaultValue { get; set; }

        public FilterOperatorLocation FilterOperatorLocation { get; set; }

        public FilterUIType FilterUIType { get; set; }

        public FixedRowSortOrder FixedRowSortOrder { get; set; }

        public HeaderStyle HeaderStyle { get; set; }

        public SelectType SelectTypeCol { get; set; }
    }

    /// <summary>The band of the grid: one; the designer's saved band takes the place of the first.</summary>
    public class BandsCollection
    {
        private readonly UltraGrid grid;
        private UltraGridBand band;

        internal BandsCollection(UltraGrid grid)
        {
            this.grid = grid;
            band = new UltraGridBand(string.Empty, -1);
            band.Attach(grid);
        }

        public UltraGridBand this[int index]
        {
            get
            {
                if (index != 0)
                    throw new ArgumentOutOfRangeException(nameof(index), "The grid has one band.");
                return band;
            }
        }

        public void Add(UltraGridBand savedBand)
        {
            savedBand.Attach(grid);
            band = savedBand;
        }
    }

    public class UltraGridBand
    {
        public UltraGridBand(string key, int parentIndex)
        {
            Key = key;
        }

        public string Key { get; }

        public UltraGridOverride Override { get; } = new UltraGridOverride();

        /// <summary>The columns of the bound table; empty until the grid has a data source.</summary>
        public ColumnsCollection Columns { get; private set; } = new ColumnsCollection(new List<UltraGridColumn>());

        public ColumnFiltersCollection ColumnFilters { get; private set; }

        internal void Attach(UltraGrid grid)
        {
            ColumnFilters = new ColumnFiltersCollection(grid);
        }

        internal void SetColumns(List<UltraGridColumn> columns)
        {
            Columns = new ColumnsCollection(columns);
        }
    }

    /// <summary>The columns of a band, by position or by key (the column name, any case).</summary>
    public class ColumnsCollection : IEnumerable<UltraGridColumn>
    {
        private readonly List<UltraGridColumn> columns;

        internal ColumnsCollection(List<UltraGridColumn> columns)
        {
            this.columns = columns;
        }

        public int Count => columns.Count;

        public UltraGridColumn this[int index] => columns[index];

        public UltraGridColumn this[string key]
        {
            get
            {
                UltraGridColumn column = columns.FirstOrDefault(c => string.Equals(c.Key, key, StringComparison.OrdinalIgnoreCase));
                if (column == null)
                    throw new ArgumentException("The grid has no column '" + key + "'.", nameof(key));
                return column;
            }
        }

        public IEnumerator<UltraGridColumn> GetEnumerator()
        {
            return columns.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    /// <summary>Removes the filters typed in the filter row.</summary>
    public class ColumnFiltersCollection
    {
        private readonly UltraGrid grid;

        internal ColumnFiltersCollection(UltraGrid grid)
        {
            this.grid = grid;
        }

        /// <summary>Empties every filter and shows all rows again.</summary>
        public void ClearAllFilters()
        {
            grid?.ClearFilters();
        }
    }

    /// <summary>A column of the grid, standing for a column of the bound DataTable.</summary>
    public class UltraGridColumn
    {
        private readonly UltraGrid grid;
        private bool hidden;
        private int width;
        private Activation cellActivation;
        private ColumnStyle style;
        private SortIndicator sortIndicator;

        internal UltraGridColumn(UltraGrid grid, System.Data.DataColumn dataColumn, DataGridViewColumn gridColumn)
        {
            this.grid = grid;
            DataColumn = dataColumn;
            GridColumn = gridColumn;
            width = gridColumn.Width;
            Header = new ColumnHeader(grid, this);
        }

        /// <summary>The name of the DataTable column.</summary>
        public string Key => DataColumn.ColumnName;

        internal int Index => DataColumn.Ordinal;

        public ColumnHeader Header { get; }

        public bool Hidden
        {
            get { return hidden; }
            set { hidden = value; grid.ApplyColumns(); }
        }

        public int Width
        {
            get { return width; }
            set { width = value; grid.ApplyColumns(); }
        }

        /// <summary>NoEdit makes the cells read-only.</summary>
        public Activation CellActivation
        {
            get { return cellActivation; }
            set { cellActivation = value; grid.ApplyColumns(); }
        }

        /// <summary>CheckBox shows the cells as check boxes that the user ticks.</summary>
        public ColumnStyle Style
        {
            get { return style; }
            set { style = value; grid.RebuildColumn(this); }
        }

        /// <summary>Disabled stops sorting by this column.</summary>
        public SortIndicator SortIndicator
        {
            get { return sortIndicator; }
            set { sortIndicator = value; grid.ApplyColumns(); }
        }

        /// <summary>Kept; the grid adds no rows.</summary>
        public object DefaultCellValue { get; set; }

        internal System.Data.DataColumn DataColumn { get; }

        internal DataGridViewColumn GridColumn { get; set; }
    }

    /// <summary>The header of a column: its caption, position and (for a check-box column) its check box.</summary>
    public class ColumnHeader
    {
        private readonly UltraGrid grid;
        private readonly UltraGridColumn column;
        private string caption;
        private HeaderCheckBoxVisibility checkBoxVisibility;
        private int visiblePosition = -1;

        internal ColumnHeader(UltraGrid grid, UltraGridColumn column)
        {
            this.grid = grid;
            this.column = column;
        }

        public string Caption
        {
            get { return caption ?? column.Key; }
            set { caption = value; grid.ApplyColumns(); }
        }

        /// <summary>Place of the column among the others, from 0 at the left.</summary>
        public int VisiblePosition
        {
            get { return visiblePosition < 0 ? column.GridColumn.DisplayIndex : visiblePosition; }
            set { visiblePosition = value; grid.ApplyColumns(); }
        }

        /// <summary>Always, or WhenUsingCheckEditor on a CheckBox column, shows a check box that ticks or clears every row.</summary>
        public HeaderCheckBoxVisibility CheckBoxVisibility
        {
            get { return checkBoxVisibility; }
            set { checkBoxVisibility = value; grid.Invalidate(true); }
        }

        /// <summary>Kept; the check box is drawn in the middle of the header.</summary>
        public HeaderCheckBoxAlignment CheckBoxAlignment { get; set; }

        /// <summary>Kept; the header check box always acts on every row of the band.</summary>
        public HeaderCheckBoxSynchronization CheckBoxSynchronization { get; set; }

        /// <summary>Ticks (or clears) the cell of this column in every row, as a click on the header check box does.</summary>
        public void SetCheckBoxChecked(bool isChecked)
        {
            grid.SetAllCells(column, isChecked);
        }

        internal bool ShowsCheckBox =>
            checkBoxVisibility == HeaderCheckBoxVisibility.Always ||
            (checkBoxVisibility == HeaderCheckBoxVisibility.WhenUsingCheckEditor && column.Style == ColumnStyle.CheckBox);
    }
}
