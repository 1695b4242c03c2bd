/*
 * Shows a dialog that loads the members of one or more group codes from an OleDb database into a
 * grid with a check-box "Select" column, lets the user tick rows up to a limit set by category,
 * and hands the ticked rows back through SelectedMember. The constructor only stores the
 * connection, group code text and category. The Load handler uses them to build and run a query,
 * binds the result and then styles the columns. AfterCellUpdate enforces the limit on each edit,
 * and Ok copies the ticked rows into dtMember. Callers read SelectedMember after the dialog
 * closes.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Data.OleDb;
using System.Data.SqlClient;
using Bralerio.Windows.Forms.InfragisticsExtended;
using System.Linq;
using Infragistics.Win;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinGrid;
using ColumnStyle = Infragistics.Win.UltraWinGrid.ColumnStyle;

namespace MagicForms
{
    public partial class MultipleMembersSelection : Form
    {
        #region Private and Protected Variables ...

        /// <summary>
        /// Passed in by the caller and never opened or closed here; OleDbDataAdapter.Fill opens a
        /// closed connection for the call and closes it again.
        /// </summary>
        private OleDbConnection Con = null;
        /// <summary>
        /// Either a single group code or a comma-separated list; only some categories split it on
        /// commas.
        /// </summary>
        private string grouCode = string.Empty;
        /// <summary>
        /// Chooses both the query shape in the Load handler and the selection limit in
        /// AfterCellUpdate.
        /// </summary>
        private string category = string.Empty;
        /// <summary>
        /// Stays null until Ok is pressed with at least one row ticked.
        /// </summary>
        private DataTable dtMember = null;

        #endregion

        #region Public Properties ...
        /// <summary>
        /// Get property of the selected members
        /// </summary>
        public DataTable SelectedMember
        {
            // Null after Cancel, after closing the window, or after Ok with nothing ticked, so
            // callers must check for null.
            get { return dtMember; }
        }
        #endregion


        #region Public Methods ...

        #region Constructor ...

        /// <summary>
        /// Initializes a new instance of the Class  MultipleMembersSelection.
        /// </summary>
        public MultipleMembersSelection(OleDbConnection Con, string grouCode, string category)
        {
            InitializeComponent();
            // Load runs only when the form is shown, so these fields are already set when the
            // query is built.
            this.Con = Con;
            this.grouCode = grouCode;
            this.category = category;
        }

        #endregion

        #endregion

        #region Event Handler ...

        /// <summary>
        /// Show or Hide Filters
        /// </summary>
        private void ubtnFilter_Click(object sender, EventArgs e)
        {
            // The designer sets FilterUIType to FilterRow, so the filter row appears or hides with
            // AllowRowFiltering, and its Hidden state tells which way to toggle.
            if (ugridMember.Rows.FilterRow.Hidden)
            {
                ugridMember.DisplayLayout.Override.AllowRowFiltering = DefaultableBoolean.True;
                this.ubtnFilter.Appearance.Image = global::MagicForms.Properties.Resources.filter_cross;
            }
            else
            {
                // Filters are cleared before the row is hidden, so no rows stay filtered out with
                // no visible way to clear them.
                ugridMember.DisplayLayout.Bands[0].ColumnFilters.ClearAllFilters();
                ugridMember.DisplayLayout.Override.AllowRowFiltering = DefaultableBoolean.False;
                this.ubtnFilter.Appearance.Image = global::MagicForms.Properties.Resources.filter;
            }
        }

        /// <summary>
        /// Event Handler for ubtnCancel Button Click.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ubtnCancel_Click(object sender, EventArgs e)
        {
            // dtMember is left as it is, so SelectedMember keeps any earlier value.
            Close();
        }

        /// <summary>
        /// Event Handler for ubtnOk Button Click.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ubtnOk_Click(object sender, EventArgs e)
        {
            // This is a deferred query; a DBNull Select value counts as unticked.
            var dtResult = (ugridMember.DataSource as DataTable).AsEnumerable().Where(x => x["Select"] != DBNull.Value ? Convert.ToBoolean(x["Select"]) == true : false);
            
            // The separate count guards the copy below, because CopyToDataTable throws on an empty
            // sequence.
            int recordCount = (from x in (ugridMember.DataSource as DataTable).AsEnumerable()
                               where x["Select"] != DBNull.Value && Convert.ToBoolean(x["Select"]) == true
                               select x).Count();
            if (recordCount > 0)
                dtMember = dtResult.CopyToDataTable();
            Close();
        }

        #endregion

        #region Grid Events ...

        /// <summary>
        /// Event Handler for ugridMember AfterCellUpdate Event.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ugridMember_AfterCellUpdate(object sender, CellEventArgs e)
        {
            try
            {
                // AfterCellUpdate fires after the new value is stored, so this count already
                // includes the cell just ticked.
                int count = (from x in (ugridMember.DataSource as DataTable).AsEnumerable()
                             where x["Select"] != DBNull.Value && Convert.ToBoolean(x["Select"]) == true
                             select x).Count();

                // These three categories allow up to 30 ticked rows and all others allow 6. For
                // example, ticking a seventh row in another category gives a count of 7, which is
                // over 6, so the message appears.
                if (category == "MemberBankDetails" || category == "Form5194" || category == "Form842")
                {
                    if (count > 30)
                    {
                        UltraMessageBox.Show(string.Format("Maximum {0} Policies can be select.", "30"), "Magic Form", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        // Unticks only the cell that was just changed, which brings the count back
                        // to the limit.
                        e.Cell.Value = false;
                    }
                }
                else
                {
                    if (count > 6)
                    {
                        UltraMessageBox.Show(string.Format("Maximum {0} Policies can be select.", "6"), "Magic Form", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        e.Cell.Value = false;
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        #endregion


        #region Methods ...

        #region Public ...
        #endregion

        #region Private ...

        /// <summary>
        /// Member Search
        /// </summary>
        private void MultipleMembersSelection_Load(object sender, EventArgs e)
        {
            OleDbDataAdapter sqlDaSearch = null;
            DataTable dtMemberFiltered = null;
            string sqlQuery = string.Empty;
            string inClause = string.Empty;
            List<string> parameterValues = new List<string>();
            try
            {
                dtMemberFiltered = new DataTable();
                this.ugridMember.DisplayLayout.Override.AllowRowFiltering = DefaultableBoolean.False;
                this.Text = "Select Members";
                // An empty group code skips the query and leaves the grid unbound.
                if (grouCode != string.Empty)
                {
                    // Death-claim categories return only dead members and add the DeatDate column.
                    // Each comma-separated code gets its own placeholder. For example, "G1,G2"
                    // builds "?,?," and adds G1 and G2 as parameter values.
                    if (category == "DeathClaim" || category == "DeathClaim3783")
                    {
                        foreach (string member in grouCode.Split(','))
                        {
                            inClause = inClause + "?,";
                            parameterValues.Add(member);
                        }
                        // Drops the trailing comma, so "?,?," becomes "?,?". grouCode is known to
                        // be non-empty here, so Split yields at least one code and the string is
                        // never empty.
                        inClause = inClause.Substring(0, inClause.Length - 1);

                        sqlQuery = string.Format(@"SELECT false As [Select],UCGrouMast.GrouCode As [Group Code], FullName AS [Member Name],UCGrouMast.GrouName As [Group Head Name],DeatDate,MembID
                                        FROM (UCGrouDeta INNER JOIN UCGrouMast ON  UCGrouDeta.GrouID = UCGrouMast.GrouID) 
                                        WHERE IsDead=True and UCGrouMast.GrouCode In ({0})", inClause);

                    }
                    else if (category == "AnnuityExistingCert" || category == "JeevanShanti" || category == "MemberBankDetails" || category == "Form5194" || category == "Form842" || category == "Form506" || category == "Form507" || category == "Form508")
                    {
                        foreach (string member in grouCode.Split(','))
                        {
                            inClause = inClause + "?,";
                            parameterValues.Add(member);
                        }
                        inClause = inClause.Substring(0, inClause.Length - 1);

                        // Same IN-list approach without the IsDead filter, ordered by MembID.
                        sqlQuery = string.Format(@"SELECT false As [Select],UCGrouMast.GrouCode As [Group Code], FullName AS [Member Name],UCGrouMast.GrouName As [Group Head Name],MembID
                                        FROM (UCGrouDeta INNER JOIN UCGrouMast ON  UCGrouDeta.GrouID = UCGrouMast.GrouID) 
                                        WHERE UCGrouMast.GrouCode In ({0}) order by MembID", inClause);
                    }
                    else
                    {
                        // Here the whole grouCode string is matched with equality as one value, so
                        // a comma-separated list would not be split.
                        sqlQuery = @"SELECT false As [Select],UCGrouMast.GrouCode As [Group Code],FullName AS [Member Name],UCGrouMast.GrouName As [Group Head Name],MembID
                                        FROM (UCGrouDeta INNER JOIN UCGrouMast ON  UCGrouDeta.GrouID = UCGrouMast.GrouID) 
                                        WHERE UCGrouMast.GrouCode=?";
                        parameterValues.Add(grouCode);
                    }

                    using (sqlDaSearch = new OleDbDataAdapter(sqlQuery, Con))
                    {
                        foreach (string parameterValue in parameterValues)
                        {
                            // OleDb binds ? placeholders by position, not by name, so
                            // parameterValues must stay in the same order as the placeholders.
                            sqlDaSearch.SelectCommand.Parameters.AddWithValue("?", parameterValue);
                        }
                        sqlDaSearch.Fill(dtMemberFiltered);
                    }

                    ugridMember.DataSource = dtMemberFiltered;
                }
                else
                {
                    ugridMember.DataSource = null;
                }
                SetGridProperties();
                // dtMemberFiltered is still the empty table created above when no query ran, so Ok
                // is disabled whenever no member rows came back.
                this.ubtnOk.Enabled = dtMemberFiltered.Rows.Count > 0 ? true : false;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Set Properties of Grid.
        /// </summary>
        private void SetGridProperties()
        {
            try
            {
                #region Set Properties ...
                // These column names must match the aliases in the Load queries. Select is shown
                // as a narrow, unlabeled check box placed first.
                this.ugridMember.DisplayLayout.Bands[0].Columns["Select"].Style = ColumnStyle.CheckBox;
                this.ugridMember.DisplayLayout.Bands[0].Columns["Select"].DefaultCellValue = false;
                this.ugridMember.DisplayLayout.Bands[0].Columns["Select"].Header.VisiblePosition = 0;
                this.ugridMember.DisplayLayout.Bands[0].Columns["Select"].Header.Caption = "";
                this.ugridMember.DisplayLayout.Bands[0].Columns["Select"].Width = 20;
                // The named text columns are made read-only so the user cannot edit them.
                this.ugridMember.DisplayLayout.Bands[0].Columns["Group Code"].CellActivation = Activation.NoEdit;
                this.ugridMember.DisplayLayout.Bands[0].Columns["Member Name"].CellActivation = Activation.NoEdit;
                this.ugridMember.DisplayLayout.Bands[0].Columns["Group Head Name"].CellActivation = Activation.NoEdit;
                // MembID is hidden from view but stays in each row, so it is carried into
                // SelectedMember.
                this.ugridMember.DisplayLayout.Bands[0].Columns["MembID"].Hidden = true;
                #endregion
            }
            catch(Exception ex)
            {
                throw ex;
            }
        }

        #endregion

        #region Protected ...
        #endregion

        #endregion

        /// <summary>
        /// The designer subscribes this handler, but it does nothing; column setup is done in
        /// SetGridProperties after binding.
        /// </summary>
        private void ugridMember_InitializeLayout(object sender, InitializeLayoutEventArgs e)
        {

        }
    }
}
