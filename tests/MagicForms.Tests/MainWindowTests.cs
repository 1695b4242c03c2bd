/*
 * Drives the main window through the Ui helper the way a user would. Each test chooses a form from
 * the list, clicks its buttons and answers the dialog each click opens with a callback queued
 * beforehand through Ui.Answer. It then checks the combo boxes, grids and private tables the form
 * keeps. The static constructor adds group G700 to the "Vmp" database once before any test of the
 * class runs, next to fixtures the tests take as already present, such as group G001 and agent
 * A001. Picker tests follow one order: queue the answer, click, then assert on what the dialog
 * listed and on what came back into the main form.
 */
using System.Data;
using System.IO;
using System.Linq;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinGrid;
using Xunit;

namespace MagicForms.Tests
{
    /// <summary>The main window and its pickers, driven as the user drives them.</summary>
    public class MainWindowTests
    {
        /// <summary>
        /// The rows are shaped for the agent and plan filters. Policies 700000001 to 700000006 are
        /// A001's and 700000007 is A700's. The two proposals differ in both agent and plan (814
        /// under A001, 905 under A700). Members 700 to 730 make 31 rows, one more than the largest
        /// member maximum of 30 tested below.
        /// </summary>
        static MainWindowTests()
        {
            // group G700: Vikram Desai (700) and 30 more members; his six policies of agent A001 and one of an
            // agent A700 that Visual LIC lists no more; proposals of another plan and of that agent
            VisualLic.Sql("Vmp", @"INSERT INTO UCGrouMast (GrouID, GrouCode, GrouName, HeadMembID) VALUES (700, 'G700', 'Vikram Desai', 700);
                WITH RECURSIVE n(i) AS (SELECT 700 UNION ALL SELECT i + 1 FROM n WHERE i < 730)
                INSERT INTO UCGrouDeta (MembID, GrouID, FullName, Gender, BirtDate, IsDead)
                SELECT i, 700, CASE i WHEN 700 THEN 'Vikram Desai' ELSE 'Desai Member ' || i END, 'M', '1980-04-12', 0 FROM n;
                WITH RECURSIVE n(i) AS (SELECT 1 UNION ALL SELECT i + 1 FROM n WHERE i < 7)
                INSERT INTO Policies (PolicyNo, MembID, FamilyCode, AgencyCd, BranchNo, Plan, Term, PremTerm, Sum, ComDate, Status)
                SELECT '70000000' || i, 700, 'G700', CASE i WHEN 7 THEN 'A700' ELSE 'A001' END, '89A', 814, 21, 21, 100000 * i, '2016-01-0' || i, 'I' FROM n;
                INSERT INTO Proposals (ProposalNo, MembID, AgencyCd, BranchNo, Plan, Term, Sum) VALUES
                 ('PR7000001', 700, 'A001', '89A', 814, 21, 500000), ('PR7000002', 700, 'A700', '89A', 905, 25, 500000);");
        }

        /// <summary>
        /// Every combo assertion goes through this lookup of a named UltraComboEditor on the form.
        /// </summary>
        private static UltraComboEditor Box(MagicForms form, string name)
        {
            return Ui.Get<UltraComboEditor>(form, name);
        }

        [Fact]
        public void StartListsTheShippedFormsSortedByFormNumber()
        {
            // Ui.Start opens the window without choosing a form, so only the form list is filled.
            MagicForms form = Ui.Start();

            DataTable forms = (DataTable)Box(form, "ucmbPDF").DataSource;
            // Besides the count of 45, the SortOrder column is compared with a sorted copy of
            // itself, so the list must already come in ascending order.
            Assert.Equal(45, forms.Rows.Count);
            int[] order = forms.AsEnumerable().Select(r => (int)r["SortOrder"]).ToArray();
            Assert.Equal(order.OrderBy(n => n), order);
            Assert.Equal("CLAIM FORM - CIRB2", forms.Rows[0]["Description"]);
            Assert.Contains(forms.AsEnumerable(), r => (string)r["Description"] == "Aadhaar-PAN Link (Individual)");
        }

        [Fact]
        public void ChoosingAFormShowsItsBoxesAndFillsTheAgentAndMemberLists()
        {
            // The description is matched as written, trailing space included.
            MagicForms form = Ui.Choose("Form 300-Proposal Form ");

            Assert.True(Ui.Get<System.Windows.Forms.Control>(form, "uGrpAgent").Visible);
            Assert.True(Ui.Get<System.Windows.Forms.Control>(form, "GrpLifeAssured").Visible);
            // Form 300 shows the agent and life-assured groups but keeps the proposer group
            // hidden.
            Assert.False(Ui.Get<System.Windows.Forms.Control>(form, "uGrpProposer").Visible);
            DataTable agents = (DataTable)Box(form, "ucmbAgent").DataSource;
            // Single throws unless exactly one agent is listed.
            Assert.Equal("Prakash Joshi", agents.Rows.Cast<DataRow>().Single()["Description"]);
            DataTable members = (DataTable)Box(form, "ucmbLifeAssured").DataSource;
            // Only Values below 5 are counted, so G700's members (IDs 700 and up) cannot change
            // this count.
            Assert.Equal(4, members.AsEnumerable().Count(r => System.Convert.ToInt32(r["Value"]) < 5));
        }

        [Fact]
        public void ProcessWithoutAnAgentMarksTheBoxAndFillsNothing()
        {
            MagicForms form = Ui.Choose("Form 680-DGH");
            // A policy number is typed but no agent is chosen, so Process must stop at validation.
            Box(form, "ucmbCustPoli").Text = "951234567";

            Ui.Click(form, "ubtnProcess");

            // The private isValid flag being false, together with an empty temp folder, shows that
            // no PDF was written.
            Assert.False(Ui.Get<bool>(form, "isValid"));
            Assert.Empty(Directory.GetFiles(VisualLic.Temp));
        }

        [Fact]
        public void AgentPickerReturnsTheChosenAgent()
        {
            MagicForms form = Ui.Choose("Form 680-DGH");
            // The answer is queued before the click that opens the modal popup; it picks grid row
            // 0.
            Ui.Answer<PopUp>(p => Ui.Pick(p, "ugridPoli", 0));

            Ui.Click(form, "uBtnAgentPopup");

            // Row 0 of the agent popup is expected to be A001.
            Assert.Equal("A001", Box(form, "ucmbAgent").Value);
        }

        private static string[] Column(System.Windows.Forms.Form dialog, string column)
        {
            // Reads one column of the dialog's ugridPoli as strings, in the grid's current row
            // order; a null cell would throw on ToString.
            return Ui.Get<UltraGrid>(dialog, "ugridPoli").Rows.Select(r => r.Cells[column].Value.ToString()).ToArray();
        }

        private static int RowOf(System.Windows.Forms.Form dialog, string column, string value)
        {
            // Gives -1 when the value is absent, which makes the later Rows indexer throw instead
            // of selecting a wrong row.
            return System.Array.IndexOf(Column(dialog, column), value);
        }

        [Fact]
        public void PolicyPickerListsTheAgentsPoliciesAndReturnsTheChosenOne()
        {
            MagicForms form = Ui.Choose("Form 680-DGH");
            // Choosing the agent first narrows the picker to that agent's policies.
            Box(form, "ucmbAgent").Value = "A001";
            string[] listed = null;
            // The list is captured inside the callback because the dialog has closed by the time
            // Click returns.
            Ui.Answer<PopUp>(p => { listed = Column(p, "PolicyNo"); Ui.Pick(p, "PolicyNo", "700000003"); });

            Ui.Click(form, "ultraButton1");

            // 951234567 is an existing A001 policy, while 700000007 belongs to A700 and must be
            // left out.
            Assert.Contains("951234567", listed);
            Assert.DoesNotContain("700000007", listed);
            Assert.Equal("700000003", Box(form, "ucmbCustPoli").Text);
        }

        [Fact]
        public void ProposalPickerOfForm905ListsTheAgentsPlan905Proposals()
        {
            // The first open comes before any agent is chosen and is cancelled; only its listing
            // is kept.
            MagicForms form = Ui.Choose("Form 905-Proposal Form");
            string[] ofAnyAgent = null;
            Ui.Answer<PopUp>(p => { ofAnyAgent = Column(p, "ProposalNo"); Ui.Press(p, "ubtnCancel"); });
            Ui.Click(form, "uBtnProposal");
            // After A001 is chosen, the second open is expected to filter by agent as well as by
            // plan.
            Box(form, "ucmbAgent").Value = "A001";
            string[] listed = null;
            Ui.Answer<PopUp>(p =>
            {
                listed = Column(p, "ProposalNo");
                UltraGrid grid = Ui.Get<UltraGrid>(p, "ugridPoli");
                // The row is chosen by setting ActiveRow and calling the double-click handler
                // directly with null event args, rather than through Ui.Pick.
                grid.ActiveRow = grid.Rows[RowOf(p, "ProposalNo", "PR2025001")];
                Ui.Call(p, "ugridPoli_DoubleClickRow", grid, null);
            });

            Ui.Click(form, "uBtnProposal");

            // With no agent, both plan-905 proposals are listed, A700's included, while PR7000001
            // of plan 814 is not. The list is sorted first because grid order is not asserted.
            Assert.Equal(new[] { "PR2025001", "PR7000002" }, ofAnyAgent.OrderBy(p => p));
            // PR7000001 drops out on plan and PR7000002 on agent.
            Assert.DoesNotContain("PR7000001", listed);
            Assert.DoesNotContain("PR7000002", listed);
            Assert.Equal("PR2025001", Box(form, "ucmbProposer").Text);
        }

        [Fact]
        public void GroupCodePickerReturnsTheChosenGroup()
        {
            MagicForms form = Ui.Choose("Form 340-Proposal For Insurance of Another Person");
            // Picks the row whose GrouCode is G700.
            Ui.Answer<PopUp>(p => Ui.Pick(p, "GrouCode", "G700"));

            Ui.Click(form, "uBtnGroupPopup");

            Assert.Equal("G700", Box(form, "ucmbGroupCode").Text);
        }

        [Fact]
        public void MemberPickersListTheGroupsMembersForLifeAssuredAndPolicyHolder()
        {
            MagicForms form = Ui.Choose("Form 340-Proposal For Insurance of Another Person");
            Box(form, "ucmbAgent").Value = "A001";
            // G001 is preset so both member pickers list that group.
            Box(form, "ucmbGroupCode").Value = "G001";
            string[] listed = null;
            Ui.Answer<PopUp>(p =>
            {
                listed = Column(p, "FullName");
                UltraGrid grid = Ui.Get<UltraGrid>(p, "ugridPoli");
                grid.ActiveRow = grid.Rows[RowOf(p, "FullName", "Aarav Sharma")];
                Ui.Call(p, "ugridPoli_DoubleClickRow", grid, null);
            });
            Ui.Click(form, "uBtnLifeAssured");
            Ui.Answer<PopUp>(p => Ui.Pick(p, "FullName", "Ramesh Kumar Sharma"));

            Ui.Click(form, "uBtnPolicyHolder");

            // The order is the grid's own row order, so the picker must keep the group's member
            // order.
            Assert.Equal(new[] { "Ramesh Kumar Sharma", "Sunita Sharma", "Aarav Sharma", "Mohan Lal Sharma" }, listed);
            // Value holds the member ID: 3 for the life assured and 1 for the policy holder. It is
            // compared as text so the boxed type does not matter.
            Assert.Equal("3", Box(form, "ucmbLifeAssured").Value.ToString());
            Assert.Equal("1", Box(form, "ucmbPolicyHolder").Value.ToString());
        }

        [Fact]
        public void FilterButtonShowsTheFilterRowAndPressedAgainClearsTheFilter()
        {
            MagicForms form = Ui.Choose("Form 680-DGH");
            Box(form, "ucmbAgent").Value = "A001";
            bool shown = false, hiddenAgain = false;
            int kept = 0, shownAgain = 0, all = 0;
            Ui.Answer<PopUp>(p =>
            {
                UltraGrid grid = Ui.Get<UltraGrid>(p, "ugridPoli");
                // The first press must show the filter row.
                Ui.Press(p, "ubtnFilter");
                shown = !grid.Rows.FilterRow.Hidden;
                // With the text 70000000 only policy numbers matching it stay visible.
                grid.Rows.FilterRow.SetFilterText("PolicyNo", "70000000");
                kept = grid.Rows.Count(r => !r.IsFilteredOut);
                // The second press must hide the row again and drop the filter, so every row is
                // visible once more.
                Ui.Press(p, "ubtnFilter");
                hiddenAgain = grid.Rows.FilterRow.Hidden;
                shownAgain = grid.Rows.Count(r => !r.IsFilteredOut);
                all = grid.Rows.Count;
                Ui.Press(p, "ubtnCancel");
            });

            Ui.Click(form, "ultraButton1");

            Assert.True(shown);
            // Six stay: A001's 700000001 to 700000006, since 700000007 of A700 is not listed for
            // this agent.
            Assert.Equal(6, kept);
            Assert.True(hiddenAgain);
            Assert.Equal(all, shownAgain);
            // all being larger than kept proves that the filter really hid rows before the second
            // press.
            Assert.True(all > kept);
        }

        /// <summary>
        /// Checking the header checkbox of band 0's Select column ticks every row before OK is
        /// pressed.
        /// </summary>
        private static void TickAll(System.Windows.Forms.Form dialog)
        {
            Ui.Get<UltraGrid>(dialog, "ugridPoli").DisplayLayout.Bands[0].Columns["Select"].Header.SetCheckBoxChecked(true);
            Ui.Press(dialog, "ubtnOk");
        }

        [Fact]
        public void Form5194SelectionsOfAgenciesGroupsAndPoliciesComeBack()
        {
            MagicForms form = Ui.Choose("Form 5194 - LIC Successive Nomination");
            // The agency dialog comes first, so the group and member dialogs open with an agency
            // already chosen.
            Ui.Answer<MultiplePolicySelction>(TickAll);
            Ui.Click(form, "uBtnAgentPopup");
            // Ticks the rows whose Group Code is G001 or G700.
            Ui.Answer<MultiplePolicySelction>(d => PolicyFormsTests.Tick(d, "ugridPoli", "Group Code", "G001", "G700"));
            Ui.Click(form, "uBtnGroupPopup");
            // Member 1 of G001 and member 700 of G700 are ticked.
            Ui.Answer<MultipleMembersSelection>(d => PolicyFormsTests.Tick(d, "ugridMember", "MembID", "1", "700"));
            Ui.Click(form, "uBtnMembSelect");
            Ui.Answer<MultiplePolicySelction>(TickAll);

            Ui.Click(form, "uBtnSelect");

            Assert.Equal("A001", Box(form, "ucmbAgent").Text);
            Assert.Equal("G001,G700", Box(form, "ucmbGroupCode").Text);
            // The ticked policies land in the private dtSelectedPolicies table.
            string[] policies = Ui.Get<DataTable>(form, "dtSelectedPolicies").AsEnumerable().Select(r => (string)r["PolicyNo"]).ToArray();
            Assert.Contains("951234567", policies);
            // Of G700 only the six A001 policies come back; 700000007 of agent A700 is absent.
            Assert.Equal(Enumerable.Range(1, 6).Select(i => "70000000" + i), policies.Where(p => p.StartsWith("7")).OrderBy(p => p));
        }

        [Theory]
        [InlineData("JEEVAN RAKSHAK-PROPOSAL FORM", 2)]
        [InlineData("Form 360-Proposal For Insurance of Another Life", 5)]
        public void PolicySelectionWarnsPastTheFormsMaximumAndUndoesTheTick(string description, int maximum)
        {
            MagicForms form = Ui.Choose(description);
            Box(form, "ucmbAgent").Value = "A001";
            Box(form, "ucmbGroupCode").Value = "G700";
            Box(form, "ucmbLifeAssured").Value = 700;
            // One tick more than allowed; with maximum 2 this is 700000001 to 700000003.
            string[] ticked = Enumerable.Range(1, maximum + 1).Select(i => "70000000" + i).ToArray();
            Ui.Answer<MultiplePolicySelction>(d => PolicyFormsTests.Tick(d, "ugridPoli", "PolicyNo", ticked));

            Ui.Click(form, "uBtnSelect");

            // Exactly one warning is raised, and only the extra tick is undone, so maximum rows
            // remain.
            Assert.Equal(new[] { "Maximum " + maximum + " Policies can be select." }, Ui.Messages);
            Assert.Equal(maximum, Ui.Get<DataTable>(form, "dtSelectedPolicies").Rows.Count);
        }

        [Theory]
        [InlineData("Form 503 - LIC Jeevan Shanti", 6)]
        [InlineData("NEFT", 30)]
        [InlineData("Form 5194 - LIC Successive Nomination", 30)]
        [InlineData("Form 842 - pradhan-mantri-vaya-vandana", 30)]
        public void MemberSelectionReadsTheTickedMembersUpToTheFormsMaximum(string description, int maximum)
        {
            MagicForms form = Ui.Choose(description);
            Box(form, "ucmbGroupCode").Value = "G700";
            // With maximum 30 this ticks 700 to 730, all 31 G700 members; with 6 it ticks 700 to
            // 706.
            string[] ticked = Enumerable.Range(700, maximum + 1).Select(i => i.ToString()).ToArray();
            Ui.Answer<MultipleMembersSelection>(d => PolicyFormsTests.Tick(d, "ugridMember", "MembID", ticked));

            Ui.Click(form, "uBtnMembSelect");

            Assert.Equal(new[] { "Maximum " + maximum + " Policies can be select." }, Ui.Messages);
            // Rows are ordered by numeric MembID because the table's own order is not asserted.
            DataRow[] members = Ui.Get<DataTable>(form, "dtMembers").AsEnumerable().OrderBy(r => System.Convert.ToInt32(r["MembID"])).ToArray();
            // The first maximum IDs in tick order are kept and the last one is dropped.
            Assert.Equal(ticked.Take(maximum), members.Select(r => r["MembID"].ToString()));
            Assert.Equal("Vikram Desai", members[0]["FullName"]);
            // BirtDate comes back as day/month/year text, not as a DateTime.
            Assert.Equal(new System.DateTime(1980, 4, 12).ToString("dd/MM/yyyy"), members[0]["BirtDate"]);
        }
    }
}
