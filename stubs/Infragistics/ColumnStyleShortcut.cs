// Stand-in for Infragistics' UltraGrid column styles: a shortcut in the global namespace.
// Files that import both System.Windows.Forms and Infragistics.Win.UltraWinGrid and write
// "ColumnStyle.CheckBox" would find two types named ColumnStyle (System.Windows.Forms.ColumnStyle is
// the TableLayoutPanel class). A type of the global namespace is found before the imported ones, so
// this class settles the name; it gives the values of Infragistics.Win.UltraWinGrid.ColumnStyle.

/// <summary>The values of <see cref="Infragistics.Win.UltraWinGrid.ColumnStyle"/> under the short name.</summary>
public static class ColumnStyle
{
    public const Infragistics.Win.UltraWinGrid.ColumnStyle Default = Infragistics.Win.UltraWinGrid.ColumnStyle.Default;

    public const Infragistics.Win.UltraWinGrid.ColumnStyle CheckBox = Infragistics.Win.UltraWinGrid.ColumnStyle.CheckBox;
}
