/*
 * Shows a modal picker that loads rows from an OLE DB database into a grid and records what the
 * user chooses. The constructor stores the connection and the filters. The caller sets FormName
 * before the form is shown, because PopUp_Load and every handler branch on category and FormName.
 * PopUp_Load builds one SELECT for that pair, binds the agent and group codes as positional ?
 * parameters, fills a DataTable and binds it to the grid. Binding fires
 * ugridPoli_InitializeLayout, which sets the captions and the window title. A double-click or Ok
 * copies a cell of the active row, or the checked rows, into a field that the properties expose
 * once the form has closed.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Bralerio.Windows.Forms.InfragisticsExtended;

namespace MagicForms
{
    internal partial class PopUp : Form
    {
        /// <summary>
        /// Connection supplied by the caller; PopUp_Load's adapter runs against it, and this form
        /// does not dispose it.
        /// </summary>
        OleDbConnection con;
        /// <summary>
        /// The fields from here to groupMember hold the selection results and stay empty until a
        /// row is chosen, so an empty value after the dialog closes means Cancel or the window was
        /// closed.
        /// </summary>
        string poliNo = string.Empty;
        string proposalNo = string.Empty;
        string agencyCode = string.Empty;
        string groupCode = string.Empty;
        string category = string.Empty;
        string agent = string.Empty;
        string groupMember = string.Empty;
        /// <summary>
        /// Group code filter passed to the constructor, separate from groupCode, which holds the
        /// user's pick. It is read only in the GroupMember branch of PopUp_Load, where for NEFT it
        /// is a comma-separated list.
        /// </summary>
        string grouCode = string.Empty;
        /// <summary>
        /// Only picks the window title for the GroupMember category.
        /// </summary>
        string subCategory = string.Empty;
        /// <summary>
        /// Upper bound on checked rows that ugridPoli_AfterCellUpdate compares against.
        /// </summary>
        int MaxPoliciesNo = 0;
        /// <summary>
        /// Filled by Ok in the Aadhaar-PAN Link mode with the checked rows, which are agents or
        /// group codes depending on category.
        /// </summary>
        DataTable dtPolicies = null;
        DataTable dtAgency = null;
        DataTable dtGroupCode = null;

        /// <summary>
        /// When agent is non-empty, it restricts the queries that append the Agmast.AgencyCd
        /// filter. The groupCode argument is stored in grouCode, not groupCode.
        /// </summary>
        public PopUp(OleDbConnection Con, string category, string agent, string groupCode, string subCategory)
        {
            InitializeComponent();

            con = Con;
            this.category = category;
            this.agent = agent;
            this.grouCode = groupCode;
            this.subCategory = subCategory;

        }

        #region Properties

        /// <summary>
        /// Null unless Ok was pressed in an Aadhaar-PAN Link checkbox mode with at least one row
        /// checked.
        /// </summary>
        public DataTable SelectedPolicies
        {
            get { return dtPolicies; }
        }
        public DataTable SelectedAgency
        {
            get { return dtAgency; }
        }
        public DataTable SelectedGroupCode
        {
            get { return dtGroupCode; }
        }

        internal string PolicyNo
        {
            get { return poliNo; }
        }
        internal string ProposalNo
        {
            get { return proposalNo; }
        }
        internal string AgencyCode
        {
            get { return agencyCode; }
        }
        internal string GroupCode
        {
            get { return groupCode; }
        }
        internal string GroupMember
        {
            get { return groupMember; }
        }
        public string FormName { get; set; }

        #endregion
        #region Events

        /// <summary>
        /// Builds the query text and a parameter list in step, then fills and binds. The list order
        /// must match the order of the ? marks in the SQL, because OLE DB binds parameters by
        /// position, not by name.
        /// </summary>
        private void PopUp_Load(object sender, EventArgs e)
        {

            OleDbDataAdapter da = null;
            DataTable dt = null;
            string query = string.Empty;
            string where = string.Empty;
            string subQuery = string.Empty;
            string groupC = string.Empty;
            List<string> parameters = new List<string>();
            try
            {
                dt = new DataTable();
                // Filtering starts switched off; ubtnFilter turns the designer's filter row on and
                // off.
                ugridPoli.DisplayLayout.Override.AllowRowFiltering = Infragistics.Win.DefaultableBoolean.False;
                // Every branch that appends this clause also adds agent to parameters before any
                // other value, since this ? comes before any later one in the text.
                if (agent != string.Empty)
                {
                    where = "WHERE Agmast.AgencyCd=?";
                }
                if (category == "Policies")
                {
                    // The right joins keep every policy even without a member or group row, and
                    // the left join keeps it without an agent row. PolicyNo is at index 1, which
                    // both selection handlers read.
                    query = @"SELECT UCGrouMast.GrouCode, policies.PolicyNo, UCGrouDeta.FullName
                         FROM ((UCGrouMast RIGHT JOIN (UCGrouDeta RIGHT JOIN policies ON UCGrouDeta.MembID = policies.MembID) ON UCGrouMast.GrouID = UCGrouDeta.GrouID) 
                        LEFT JOIN Agmast ON Agmast.AgencyCd = policies.AgencyCd) " + where;
                    // The Agent queries below never append where, so they list every agent
                    // whatever agent holds.
                    if (where != string.Empty) parameters.Add(agent);
                }
                else if (category == "Agent")
                {
                    if (this.FormName == "Aadhaar-PAN Link")
                    {
                        // The constant false column named Select comes first and shifts the other
                        // columns by one. That is why the handlers and InitializeLayout use
                        // different indexes in this mode.
                        query = "SELECT false As[Select],AgencyCd,ActualCd,Name FROM AgMast";
                    }
                    else
                    {
                        query = "SELECT AgencyCd,ActualCd,Name FROM AgMast";
                    }
                }
                else if (category == "Proposal")
                {
                    if (this.FormName == "Form 905-Proposal Form")
                    {
                        // With an agent, the text ends "WHERE Agmast.AgencyCd=? and
                        // Proposals.Plan=905"; without one it ends "WHERE Proposals.Plan=905".
                        query = @"SELECT ProposalNo,UCGrouDeta.FullName FROM ((Proposals INNER JOIN UCGrouDeta ON UCGrouDeta.MembID = Proposals.MembID ) 
                         LEFT JOIN Agmast ON Agmast.AgencyCd = Proposals.AgencyCd) " + (where != string.Empty ? where + " and" : "WHERE") + " Proposals.Plan=905";
                    }
                    else
                    {
                        query = @"SELECT ProposalNo,UCGrouDeta.FullName FROM ((Proposals INNER JOIN UCGrouDeta ON UCGrouDeta.MembID = Proposals.MembID ) 
                         LEFT JOIN Agmast ON Agmast.AgencyCd = Proposals.AgencyCd) " + where;
                    }
                    if (where != string.Empty) parameters.Add(agent);
                }
                else if (category == "GroupCode")
                {
                    // subQuery starts with "and", so it can only follow a WHERE clause. The "WHERE
                    // 1=1" used below gives it one when there is no agent filter.
                    switch (FormName)
                    {
                        case "Form A-EC":
                            subQuery = "and policies.Annuity > 0";
                            break;
                    }
                    if (FormName == "Form A-EC")
                    {
                        // The inner joins keep only groups that have at least one policy with a
                        // matching agent row. Distinct collapses the repeats produced by several
                        // policies in one group.
                        query = @"SELECT Distinct UCGrouMast.GrouCode, UCGrouMast.GrouName
                                 FROM ((UCGrouMast inner JOIN (UCGrouDeta inner JOIN policies ON UCGrouDeta.MembID = policies.MembID) ON UCGrouMast.GrouID = UCGrouDeta.GrouID) 
                                inner JOIN Agmast ON Agmast.AgencyCd = policies.AgencyCd)  " + (where != string.Empty ? where : "WHERE 1=1") + " " + subQuery;
                        if (where != string.Empty) parameters.Add(agent);
                    }
                    else if (FormName == "Aadhaar-PAN Link")
                    {
                        query = "SELECT false As[Select],GrouCode, GrouName FROM UCGrouMast order by GrouCode";
                        ugridPoli.AfterCellUpdate -= new Infragistics.Win.UltraWinGrid.CellEventHandler(ugridPoli_AfterCellUpdate);
                    }
                    else
                    {
                        query = "SELECT GrouCode, GrouName FROM UCGrouMast order by GrouCode";
                    }
                }
                else if (category == "GroupMember")
                {
                    switch (FormName)
                    {
                        case "Form A-EC":
                            subQuery = "and policies.Annuity > 0";
                            break;
                    }
                    // This if has no braces: the inner if/else chain is complete, so the else
                    // below pairs with it. The form-name list that follows therefore runs only
                    // when grouCode is empty.
                    if (grouCode != string.Empty)
                        if (FormName == "Form A-EC")
                        {
                            // Parameters follow the text: agent first if present, then grouCode
                            // for the trailing GrouCode=?.
                            query = @"SELECT Distinct UCGrouDeta.MembID, UCGrouDeta.FullName
                                 FROM ((UCGrouMast RIGHT JOIN (UCGrouDeta RIGHT JOIN policies ON UCGrouDeta.MembID = policies.MembID) ON UCGrouMast.GrouID = UCGrouDeta.GrouID) 
                                LEFT JOIN Agmast ON Agmast.AgencyCd = policies.AgencyCd)  " + (where != string.Empty ? where : "WHERE 1=1") + " " + subQuery + " and UCGrouMast.GrouCode=?";
                            if (where != string.Empty) parameters.Add(agent);
                            parameters.Add(grouCode);
                        }
                        else if (FormName == "NEFT")
                        {
                            // The agent ? sits in WHERE, before the IN list, so it must be added
                            // before the group codes.
                            if (where != string.Empty) parameters.Add(agent);
                            // One ? per code. For example, "G1,G2" gives groupC "?,?," with
                            // parameters G1 and G2.
                            foreach (string g in grouCode.Split(','))
                            {
                                groupC += "?,";
                                parameters.Add(g);
                            }
                            // Drops the trailing comma, so "?,?," becomes "?,?" and the clause
                            // reads "GrouCode In(?,?)".
                            groupC = groupC.Substring(0, groupC.Length - 1);
                            query = @"SELECT Distinct false As[Select],UCGrouDeta.MembID, UCGrouDeta.FullName
                                 FROM ((UCGrouMast RIGHT JOIN (UCGrouDeta RIGHT JOIN policies ON UCGrouDeta.MembID = policies.MembID) ON UCGrouMast.GrouID = UCGrouDeta.GrouID) 
                                LEFT JOIN Agmast ON Agmast.AgencyCd = policies.AgencyCd)  " + (where != string.Empty ? where : "WHERE 1=1") + " " + subQuery + " and UCGrouMast.GrouCode In(" + groupC + ")";
                        }
                        else
                        {
                            // This fallback filters by group only and ignores the agent.
                            query = "SELECT MembID, FullName FROM (UCGrouDeta INNER JOIN UCGrouMast ON  UCGrouDeta.GrouID = UCGrouMast.GrouID) WHERE UCGrouMast.GrouCode=?";
                            parameters.Add(grouCode);
                        }
                    else

                    if (this.FormName == "Aadhaar-PAN Link (Individual)")
                    {
                        // These forms share one query that lists members of all groups, with their
                        // group code, ordered by group code.
                        query = "SELECT MembID, FullName,U.GrouCode as [Group Code] FROM UCGrouDeta INNER JOIN UCGrouMast U ON  UCGrouDeta.GrouID = U.GrouID order by U.GrouCode";
                    }
                    else if (this.FormName == "Loan Form 5196")
                    {
                        query = "SELECT MembID, FullName,U.GrouCode as [Group Code] FROM UCGrouDeta INNER JOIN UCGrouMast U ON  UCGrouDeta.GrouID = U.GrouID order by U.GrouCode";
                    }
                    else if (FormName == "Form 5180 - Discharge form Survival benefit")
                    {
                        query = "SELECT MembID, FullName,U.GrouCode as [Group Code] FROM UCGrouDeta INNER JOIN UCGrouMast U ON  UCGrouDeta.GrouID = U.GrouID order by U.GrouCode";
                    }
                    else if (FormName == "Form 3783 -Claim Form A Claimant Statement")
                    {
                        query = "SELECT MembID, FullName,U.GrouCode as [Group Code] FROM UCGrouDeta INNER JOIN UCGrouMast U ON  UCGrouDeta.GrouID = U.GrouID order by U.GrouCode";
                    }
                    else if (FormName == "Form 3825 - Discharge form Maturity Claim")
                    {
                        query = "SELECT MembID, FullName,U.GrouCode as [Group Code] FROM UCGrouDeta INNER JOIN UCGrouMast U ON  UCGrouDeta.GrouID = U.GrouID order by U.GrouCode";
                    }
                    else if (FormName == "Form 3762 - Lost in force Policy")
                    {
                        query = "SELECT MembID, FullName,U.GrouCode as [Group Code] FROM UCGrouDeta INNER JOIN UCGrouMast U ON  UCGrouDeta.GrouID = U.GrouID order by U.GrouCode";
                    }
                    else
                    {
                        // Other forms run no query when no group code was given; the grid is
                        // unbound and Load stops here.
                        ugridPoli.DataSource = null;
                        return;
                    }
                }
                // Parameters are added in list order under the same name "?". The adapter is
                // disposed once Fill has loaded dt.
                using (da = new OleDbDataAdapter(query, con))
                {
                    foreach (string value in parameters)
                    {
                        da.SelectCommand.Parameters.AddWithValue("?", value);
                    }
                    da.Fill(dt);
                }
                // Assigning the source raises InitializeLayout, so the captions are already set
                // before the column tweaks below.
                ugridPoli.DataSource = dt;
                // These three modes return a Select column. It becomes a checkbox column, and its
                // header checkbox is synchronised across the band so one click checks or clears
                // every row.
                if ((FormName == "Aadhaar-PAN Link" && category == "Agent") || (FormName == "Aadhaar-PAN Link" && category == "GroupCode") || (FormName == "NEFT" && category == "GroupMember"))
                {
                    ugridPoli.DisplayLayout.Bands[0].Columns["Select"].Style = Infragistics.Win.UltraWinGrid.ColumnStyle.CheckBox;
                    ugridPoli.DisplayLayout.Bands[0].Columns["Select"].DefaultCellValue = false;
                    ugridPoli.DisplayLayout.Bands[0].Columns["Select"].Header.VisiblePosition = 0;
                    ugridPoli.DisplayLayout.Bands[0].Columns["Select"].Header.Caption = "";
                    ugridPoli.DisplayLayout.Bands[0].Columns["Select"].Width = 20;
                    ugridPoli.DisplayLayout.Bands[0].Columns["Select"].SortIndicator = Infragistics.Win.UltraWinGrid.SortIndicator.Disabled;
                    ugridPoli.DisplayLayout.Bands[0].Columns["Select"].Header.CheckBoxVisibility = Infragistics.Win.UltraWinGrid.HeaderCheckBoxVisibility.Always;
                    ugridPoli.DisplayLayout.Bands[0].Columns["Select"].Header.CheckBoxAlignment = Infragistics.Win.UltraWinGrid.HeaderCheckBoxAlignment.Center;
                    ugridPoli.DisplayLayout.Bands[0].Columns["Select"].Header.CheckBoxSynchronization = Infragistics.Win.UltraWinGrid.HeaderCheckBoxSynchronization.Band;
                }
                else if (FormName == "Aadhaar-PAN Link (Individual)" && category == "GroupMember")
                {
                    ugridPoli.DisplayLayout.Bands[0].Columns["FullName"].Width = 300;
                }

                // Ok is disabled when the query returned no rows.
                ubtnOk.Enabled = (dt.Rows.Count > 0) ? true : false;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Copies one cell of the active row into the result field for the category, then closes.
        /// For Agent, the default query has AgencyCd, ActualCd and Name, so index 2 is Name and
        /// index 0 is AgencyCd. In Aadhaar-PAN Link mode, index 3 is Name. For GroupMember, index 1
        /// is FullName in most queries but MembID in NEFT, where Select comes first. Forms 3762 and
        /// 3825 replace it with index 0, MembID.
        /// </summary>
        private void ugridPoli_DoubleClickRow(object sender, Infragistics.Win.UltraWinGrid.DoubleClickRowEventArgs e)
        {
            if (category == "Policies")
                poliNo = ugridPoli.ActiveRow.Cells[1].Value.ToString();
            else if (category == "Agent")
                if (this.FormName == "Aadhaar-PAN Link")
                {
                    agencyCode = ugridPoli.ActiveRow.Cells[3].Value.ToString();
                }
                else if (this.FormName == "NEFT")
                {
                    agencyCode = ugridPoli.ActiveRow.Cells[0].Value.ToString();
                }
                else
                {
                    agencyCode = ugridPoli.ActiveRow.Cells[2].Value.ToString();
                }
            else if (category == "Proposal") proposalNo = ugridPoli.ActiveRow.Cells["ProposalNo"].Value.ToString();
            else if (category == "GroupCode")
                if (this.FormName == "Aadhaar-PAN Link")
                {
                    groupCode = ugridPoli.ActiveRow.Cells[1].Value.ToString();
                }
                else
                {
                    groupCode = ugridPoli.ActiveRow.Cells[0].Value.ToString();
                }
            else if (category == "GroupMember")
            {
                groupMember = ugridPoli.ActiveRow.Cells[1].Value.ToString();
                if (this.FormName == "Form 3762 - Lost in force Policy" || this.FormName == "Form 3825 - Discharge form Maturity Claim")
                {
                    groupMember = ugridPoli.ActiveRow.Cells[0].Value.ToString();
                }
            }
            this.Close();
        }

        /// <summary>
        /// The filter row's Hidden flag serves as the toggle state.
        /// </summary>
        private void ubtnFilter_Click(object sender, EventArgs e)
        {
            if (ugridPoli.Rows.FilterRow.Hidden)
            {
                ugridPoli.DisplayLayout.Override.AllowRowFiltering = Infragistics.Win.DefaultableBoolean.True;
                ubtnFilter.Appearance.Image = global::MagicForms.Properties.Resources.filter_cross;
            }
            else
            {
                // Filters are cleared before filtering is switched off, so rows hidden by an
                // earlier filter show again.
                ugridPoli.DisplayLayout.Bands[0].ColumnFilters.ClearAllFilters();
                ugridPoli.DisplayLayout.Override.AllowRowFiltering = Infragistics.Win.DefaultableBoolean.False;
                ubtnFilter.Appearance.Image = global::MagicForms.Properties.Resources.filter;
            }
        }
        /// <summary>
        /// Captions are set by column position to match each query's column order. In checkbox
        /// modes index 0 is Select, whose caption Load blanks afterwards. For NEFT members, index 1
        /// is MembID, so "Member Name" lands on a column that the line hiding MembID then hides.
        /// </summary>
        private void ugridPoli_InitializeLayout(object sender, Infragistics.Win.UltraWinGrid.InitializeLayoutEventArgs e)
        {
            Infragistics.Win.UltraWinGrid.ColumnsCollection column = e.Layout.Bands[0].Columns;
            if (category == "Policies")
            {
                column[0].Header.Caption = "Group Code";
                column[1].Header.Caption = "Policy No.";
                column[2].Header.Caption = "Policy Holder Name";
                this.Text = "Select Policy No.";
            }
            else if (category == "Agent")
            {
                if (this.FormName == "Aadhaar-PAN Link")
                {
                    column[1].Header.Caption = "Agency Code";
                    column[2].Header.Caption = "Actual Code";
                    column[3].Header.Caption = "Agent Name";
                }
                else
                {
                    column[0].Header.Caption = "Agency Code";
                    column[1].Header.Caption = "Actual Code";
                    column[2].Header.Caption = "Agent Name";
                }
                this.Text = "Select Agent";
            }
            else if (category == "Proposal")
            {
                column[0].Header.Caption = "Proposal No";
                column[1].Header.Caption = "Proposer Name";
                this.Text = "Select Proposal No.";
            }
            else if (category == "GroupCode")
            {
                if (FormName == "Aadhaar-PAN Link")
                {
                    column[1].Header.Caption = "Group Code";
                    column[2].Header.Caption = "Group Head Name";
                }
                else
                {
                    column[0].Header.Caption = "Group Code";
                    column[1].Header.Caption = "Group Head Name";
                }
                this.Text = "Select Group Code";
            }
            else if (category == "GroupMember")
            {
                column[0].Header.Caption = "Member ID";
                column[1].Header.Caption = "Member Name";
                column["MembID"].Hidden = true;
                // Any other subCategory keeps the designer title, "Select Policy No.".
                if (subCategory == "PolicyHolder")
                {
                    this.Text = "Select Policy Holder";
                }
                else if (subCategory == "LifeAssured")
                {
                    this.Text = "Select Life Assured";
                }
                else if (subCategory == "Members")
                {
                    this.Text = "Select Members";
                }
            }
        }
        /// <summary>
        /// Closes without setting any result field, so the properties keep their empty values.
        /// </summary>
        private void ubtnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Follows the same column indexes as the double-click handler, except in the Aadhaar-PAN
        /// Link Agent and GroupCode modes, which collect the checked rows instead of reading the
        /// active row. Agent reads index 2 for every FormName here. GroupMember reads index 0 for
        /// forms 3762 and 3825 and index 1 otherwise.
        /// </summary>
        private void ubtnOk_Click(object sender, EventArgs e)
        {
            if (category == "Policies")
                poliNo = ugridPoli.ActiveRow.Cells[1].Value.ToString();
            else if (category == "Agent")
                if (this.FormName == "Aadhaar-PAN Link")
                {
                    // Rows whose Select is DBNull count as unchecked. The count is taken first
                    // because CopyToDataTable throws InvalidOperationException on an empty
                    // sequence; with zero checked rows dtPolicies stays null.
                    int count = ((DataTable)ugridPoli.DataSource).AsEnumerable().Where(x => x["Select"] != DBNull.Value ? Convert.ToBoolean(x["Select"]) == true : false).Count();
                    if (count > 0)
                        dtPolicies = ((DataTable)ugridPoli.DataSource).AsEnumerable().Where(x => x["Select"] != DBNull.Value ? Convert.ToBoolean(x["Select"]) == true : false).CopyToDataTable();
                }
                else
                {
                    agencyCode = ugridPoli.ActiveRow.Cells[2].Value.ToString();
                }
            else if (category == "Proposal") proposalNo = ugridPoli.ActiveRow.Cells["ProposalNo"].Value.ToString();
            else if (category == "GroupCode")
            {
                if (this.FormName == "Aadhaar-PAN Link")
                {
                    int count = ((DataTable)ugridPoli.DataSource).AsEnumerable().Where(x => x["Select"] != DBNull.Value ? Convert.ToBoolean(x["Select"]) == true : false).Count();
                    if (count > 0)
                        dtPolicies = ((DataTable)ugridPoli.DataSource).AsEnumerable().Where(x => x["Select"] != DBNull.Value ? Convert.ToBoolean(x["Select"]) == true : false).CopyToDataTable();
                }
                else
                {
                    groupCode = ugridPoli.ActiveRow.Cells[0].Value.ToString();
                }
            }
            else if (category == "GroupMember") groupMember = ugridPoli.ActiveRow.Cells[this.FormName == "Form 3762 - Lost in force Policy" || this.FormName == "Form 3825 - Discharge form Maturity Claim" ? 0 : 1].Value.ToString();
            this.Close();
        }
        /// <summary>
        /// After an edit, counts the checked rows across the whole bound table. If the count
        /// exceeds MaxPoliciesNo, it shows a message and unchecks the cell just edited.
        /// </summary>
        private void ugridPoli_AfterCellUpdate(object sender, Infragistics.Win.UltraWinGrid.CellEventArgs e)
        {
            try
            {
                int count = ((DataTable)ugridPoli.DataSource).AsEnumerable().Where(x => x["Select"] != DBNull.Value ? Convert.ToBoolean(x["Select"]) == true : false).Count();

                if (count > MaxPoliciesNo)
                {
                    UltraMessageBox.Show(string.Format("Maximum {0} Policies can be select.", MaxPoliciesNo), "Magic Form", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    e.Cell.Value = false;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion
    }
}
