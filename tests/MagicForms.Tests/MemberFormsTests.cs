/*
 * Checks the PDFs filled for forms built on ticked members and policies. Each test chooses a form,
 * selects agent, group, members and policies through the dialogs, presses Process, and reads the
 * filled fields back through FilledPdf. Group and Process hold that shared sequence, and Process
 * also checks that each policy gets exactly one file. The static constructor seeds group G950 of
 * agent A950 and group G962 before any test runs. The last test skips the dialogs and calls
 * MagicFormBL.GetData directly, building the object through reflection from private fields of a
 * started main window.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using Bralerio.Shared;
using Infragistics.Win.UltraWinGrid;
using Xunit;

namespace MagicForms.Tests
{
    /// <summary>Forms filled for the members and policies ticked in the selection dialogs, one PDF per ticked policy.</summary>
    public class MemberFormsTests
    {
        /// <summary>
        /// In the Policies seed, odd policy numbers have the nominee born 1960-03-04 and even ones
        /// the nominee born 1990-10-11. The last test relies on that parity. These two people are
        /// the Client1 rows, whose birth dates give the expected ages.
        /// </summary>
        static MemberFormsTests()
        {
            // group G950 of agent A950: for each of plans 857, 842 and 853 one policy whose nominee is Nalini and one whose nominee is Kiran
            // group G962: a namesake of G001's Ramesh Kumar Sharma, with a policy of his own
            VisualLic.Sql("Vmp", @"INSERT INTO Client1 (MembID, Name, DOBA, DOBR) VALUES
                 (952, 'Nalini Deshpande', '1960-03-04', '1960-03-04'), (953, 'Kiran Deshpande', '1990-10-11', '1990-10-11');
                INSERT INTO Policies (PolicyNo, MembID, FamilyCode, AgencyCd, BranchNo, Plan, Term, PremTerm, Sum, ComDate, Payment, Status, Nominee, Relation) VALUES
                 ('950000001', 950, 'G950', 'A950', '89A', 857, 0, 1, 500000, '2022-04-01', 'O', 'I', 'Nalini Deshpande', 'Mother'),
                 ('950000002', 951, 'G950', 'A950', '89A', 857, 0, 1, 600000, '2022-04-01', 'O', 'I', 'Kiran Deshpande', 'Son'),
                 ('950000003', 950, 'G950', 'A950', '89A', 842, 10, 1, 700000, '2022-04-01', 'M', 'I', 'Nalini Deshpande', 'Mother'),
                 ('950000004', 951, 'G950', 'A950', '89A', 842, 10, 1, 800000, '2022-04-01', 'M', 'I', 'Kiran Deshpande', 'Son'),
                 ('950000005', 950, 'G950', 'A950', '89A', 853, 20, 15, 200000, '2022-04-01', 'Y', 'I', 'Nalini Deshpande', 'Mother'),
                 ('950000006', 951, 'G950', 'A950', '89A', 853, 20, 15, 300000, '2022-04-01', 'Y', 'I', 'Kiran Deshpande', 'Son');
                INSERT INTO UCGrouMast (GrouID, GrouCode, GrouName, HeadMembID) VALUES (962, 'G962', 'Ramesh Kumar Sharma', 962);
                INSERT INTO UCGrouDeta (MembID, GrouID, FullName, Gender, BirtDate, ResiAddrID, IsDead) VALUES (962, 962, 'Ramesh Kumar Sharma', 'M', '1969-02-11', 1, 0);
                INSERT INTO Policies (PolicyNo, MembID, FamilyCode, AgencyCd, BranchNo, Plan, Term, PremTerm, Sum, ComDate, Payment, Status) VALUES
                 ('962000001', 962, 'G962', 'A001', '89A', 814, 20, 20, 250000, '2011-05-01', 'Y', 'I');");
        }

        /// <summary>Chooses the form, picks agent A001 (in the agency list or the agent picker), ticks group G001 and the members.</summary>
        private static MagicForms Group(string description, bool agencyList, params string[] members)
        {
            MagicForms form = Ui.Choose(description);
            // The caller must know which agent dialog the form opens. true answers a multi-select
            // agency list by ticking AgencyCd A001, false picks row 0 of the single-choice picker.
            if (agencyList)
                Ui.Answer<MultiplePolicySelction>(d => PolicyFormsTests.Tick(d, "ugridPoli", "AgencyCd", "A001"));
            else
                Ui.Answer<PopUp>(p => Ui.Pick(p, "ugridPoli", 0));
            Ui.Click(form, "uBtnAgentPopup");
            // G001 is ticked in the multi-select group dialog that every form passed here opens.
            Ui.Answer<MultiplePolicySelction>(d => PolicyFormsTests.Tick(d, "ugridPoli", "Group Code", "G001"));
            Ui.Click(form, "uBtnGroupPopup");
            // With no members given, the member dialog is never opened; the no-member case below
            // depends on this.
            if (members.Length > 0)
            {
                Ui.Answer<MultipleMembersSelection>(d => PolicyFormsTests.Tick(d, "ugridMember", "MembID", members));
                Ui.Click(form, "uBtnMembSelect");
            }
            return form;
        }

        /// <summary>Ticks the policies, presses Process and reads back the filled PDFs, in policy order.</summary>
        private static List<Dictionary<string, string>> Process(MagicForms form, params string[] policies)
        {
            // Policies are ticked and confirmed through uBtnSelect before Process, which fills one
            // PDF per ticked policy.
            Ui.Answer<MultiplePolicySelction>(d => PolicyFormsTests.Tick(d, "ugridPoli", "PolicyNo", policies));
            Ui.Click(form, "uBtnSelect");
            Ui.Click(form, "ubtnProcess");
            string[] files = FilledPdf.Files();
            // One file per policy, and file i must end with "_" plus policies[i] and ".Pdf". Index
            // i of the returned list therefore belongs to the i-th policy passed in.
            Assert.Equal(policies.Length, files.Length);
            for (int i = 0; i < files.Length; i++) Assert.EndsWith("_" + policies[i] + ".Pdf", files[i]);
            // Each file becomes a map from PDF field name to its filled text.
            return files.Select(FilledPdf.Read).ToList();
        }

        [Fact]
        public void AnnuityExistingCertificateFillsEachTickedAnnuityWithTheMembers()
        {
            // Members 1 and 2 of G001 are ticked, so the first PDF's second life is member 2, and
            // each PDF takes the holder of its own policy.
            var pdfs = Process(Group("Annuity Existing Certificate", false, "1", "2"), "951234568", "951234570");

            Assert.Equal("Ramesh Kumar Sharma", pdfs[0]["PolicyHolderName"]);
            Assert.Equal(FilledPdf.Date(2026, 7, 1), pdfs[0]["PolicyDueDate"]);
            Assert.Equal("Pune City Branch 9A", pdfs[0]["BranName"]);
            Assert.Equal(FilledPdf.Date(1975, 6, 15), pdfs[0]["LifeInsuredDOB"]);
            Assert.Equal(FilledPdf.Age(1975, 6, 15), pdfs[0]["LifeInsuredAge"]);
            Assert.Equal("Sunita Sharma", pdfs[0]["SecoLifeInsuredFullName"]);
            Assert.Equal("842/10", pdfs[0]["Policy2PlanTerm"]);
            Assert.Equal("Sunita Sharma", pdfs[1]["PolicyHolderName"]);
            Assert.Equal("750000", pdfs[1]["Sum"]);
        }

        [Fact]
        public void Form3762FillsEachTickedPolicyOfTheLifeAssuredWithItsSumInWords()
        {
            MagicForms form = Ui.Choose("Form 3762 - Lost in force Policy");
            Ui.Answer<PopUp>(p => Ui.Pick(p, "ugridPoli", 0));
            Ui.Click(form, "uBtnAgentPopup");
            // The row index is looked up in the grid's DataSource table, and FindIndex returns the
            // first row with that full name. This relies on the table's order matching the grid
            // rows, and on G001's holder coming before the G962 namesake.
            Ui.Answer<PopUp>(p => Ui.Pick(p, "ugridPoli", ((DataTable)Ui.Get<UltraGrid>(p, "ugridPoli").DataSource).AsEnumerable()
                .ToList().FindIndex(r => (string)r["FullName"] == "Ramesh Kumar Sharma")));
            Ui.Click(form, "uBtnLifeAssured");

            var pdfs = Process(form, "951234567", "951234568");

            Assert.Equal("Ramesh Kumar Sharma", pdfs[0]["NameofPolicyholder"]);
            // The sum assured is spelled out in lakh: 500000 gives "Five Lakh" and 1000000 "Ten
            // Lakh".
            Assert.Equal("Five Lakh", pdfs[0]["SumAssuredInWord"]);
            Assert.Equal("89A", pdfs[0]["Branch No"]);
            Assert.Equal("WZ", pdfs[0]["Zone"]);
            Assert.Equal("857/0", pdfs[0]["Policy2PlanTerm"]);
            // A family member recorded as dead shows as "Dead" in the family-history rows.
            Assert.Equal("Dead", pdfs[0]["FamilyMember1LivDead"]);
            Assert.Equal("1000000", pdfs[1]["SumAmount"]);
            Assert.Equal("Ten Lakh", pdfs[1]["SumAssuredInWord"]);
        }

        [Fact]
        public void Form3762OfANamesakeChosenByOkFillsHisOwnPolicy()
        {
            MagicForms form = Ui.Choose("Form 3762 - Lost in force Policy");
            Ui.Answer<PopUp>(p => Ui.Pick(p, "ugridPoli", 0));
            Ui.Click(form, "uBtnAgentPopup");
            // Picking by MembID 962 selects the namesake without relying on row order.
            Ui.Answer<PopUp>(p => Ui.Pick(p, "MembID", "962"));
            Ui.Click(form, "uBtnLifeAssured");

            var pdfs = Process(form, "962000001");

            Assert.Equal("Ramesh Kumar Sharma", pdfs[0]["NameofPolicyholder"]);
            // The seeded sum of 250000 comes back as "Two Lakh Fifty Thousand", which proves
            // G962's own policy was filled rather than G001's.
            Assert.Equal("Two Lakh Fifty Thousand", pdfs[0]["SumAssuredInWord"]);
        }

        [Fact]
        public void Form503FillsProposerSecondAnnuitantAndNominee()
        {
            // Only member 1 is ticked, yet the second annuitant and nominee are still filled from
            // policy 951234568.
            var pdf = Process(Group("Form 503 - LIC Jeevan Shanti", false, "1"), "951234568")[0];

            Assert.Equal("Ramesh Kumar Sharma", pdf["ProposerName"]);
            Assert.Equal(FilledPdf.Date(1975, 6, 15), pdf["ProposerDOB"]);
            Assert.Equal(FilledPdf.Age(1975, 6, 15), pdf["ProposerAge"]);
            Assert.Equal("Sunita Sharma", pdf["Annuitant2Name"]);
            Assert.Equal(FilledPdf.Age(1978, 9, 2), pdf["Annuitant2Age"]);
            Assert.Equal("Sunita Sharma", pdf["Nomi1Name"]);
            Assert.Equal(FilledPdf.Age(1978, 9, 2), pdf["Nomi1Age"]);
            Assert.Equal("Pune City Branch 9A", pdf["BranchName"]);
            Assert.Equal("Immediate Annuity", pdf["Text69"]);
            Assert.Equal("1000000", pdf["Purchaseprice"]);
        }

        [Fact]
        public void Form503GroupButtonBeforeTheAgentListsAgenciesAndTakesNoneAsAGroup()
        {
            // No agent is chosen, so the group button is expected to open the agency list instead.
            MagicForms form = Ui.Choose("Form 503 - LIC Jeevan Shanti");
            Ui.Answer<MultiplePolicySelction>(d => PolicyFormsTests.Tick(d, "ugridPoli", "AgencyCd", "A001"));

            Ui.Click(form, "uBtnGroupPopup");

            // Ticking an agency in that list must not put anything into the group code box.
            Assert.Equal("", Ui.Get<Infragistics.Win.UltraWinEditors.UltraComboEditor>(form, "ucmbGroupCode").Text);
        }

        [Fact]
        public void Form5194FillsEachTickedPolicyWithItsNominee()
        {
            // Here the agency list is used (agencyList true). The second policy has member 2 as
            // holder and member 1 as nominee, the reverse of the first.
            var pdfs = Process(Group("Form 5194 - LIC Successive Nomination", true, "1", "2"), "951234567", "951234572");

            Assert.Equal("Sunita Sharma", pdfs[0]["NomiName"]);
            Assert.Equal("Spouse", pdfs[0]["Text10"]);
            Assert.Equal("Pune City Branch 9A", pdfs[0]["Branch Office"]);
            Assert.Equal("Sunita Sharma", pdfs[1]["PolicyHolderName"]);
            Assert.Equal(FilledPdf.Age(1978, 9, 2), pdfs[1]["PolicyHolderAge"]);
            Assert.Equal("Ramesh Kumar Sharma", pdfs[1]["NomiName"]);
            Assert.Equal(FilledPdf.Age(1975, 6, 15), pdfs[1]["NomiAge"]);
            Assert.Equal("1000000", pdfs[1]["SumAssured"]);
        }

        [Fact]
        public void Form842FillsProposerNomineeAndPensionRows()
        {
            // Member 2 is both proposer and holder of 951234570; the pension rows are indexed from
            // 1.
            var pdf = Process(Group("Form 842 - pradhan-mantri-vaya-vandana", true, "2"), "951234570")[0];

            Assert.Equal(FilledPdf.Date(1978, 9, 2), pdf["ProposerDOB"]);
            Assert.Equal(FilledPdf.Age(1978, 9, 2), pdf["ProposerAge"]);
            Assert.Equal("Ramesh Kumar Sharma", pdf["NomiName"]);
            Assert.Equal(FilledPdf.Age(1975, 6, 15), pdf["iii) Age"]);
            Assert.Equal("750000", pdf["PurchasePrice"]);
            Assert.Equal("951234570", pdf["Policy1No"]);
            Assert.Equal("Sunita Sharma", pdf["PolicyHoldName1"]);
            Assert.Equal("6000", pdf["AmountofPension1"]);
            Assert.Equal("Monthly", pdf["ModeOfPensionPayment1"]);
        }

        [Fact]
        public void Form506FillsLifeInsuredNomineePolicyRowsAndFamilyHistory()
        {
            // Member 3's DOB drives LifeInsuredAge, while the nominee and family rows come from
            // other G001 members.
            var pdf = Process(Group("Form 506 - This form is not to be used for insurance on the lives of minors[Plan 853]", true, "3"), "951234569")[0];

            Assert.Equal(FilledPdf.Age(2012, 1, 25), pdf["LifeInsuredAge"]);
            Assert.Equal("Sunita Sharma", pdf["NomineeName1"]);
            Assert.Equal(FilledPdf.Age(1978, 9, 2), pdf["NomineeAge1"]);
            Assert.Equal("853/20", pdf["Policy1Plan"]);
            Assert.Equal(FilledPdf.Date(2018, 2, 1), pdf["Policy1CommencementDate"]);
            // The mode is filled as words, here "Half Yearly".
            Assert.Equal("Half Yearly", pdf["PremPayMode"]);
            Assert.Equal("Father", pdf["FamilyMember1"]);
            Assert.Equal("50", pdf["FamilyMember1Age"]);
        }

        [Fact]
        public void Form507FillsLifeInsuredPolicyRowsAndFamilyHistory()
        {
            var pdf = Process(Group("Form 507 - This form is used for insurance on the lives of minors and adult[Plan 853]", true, "3"), "951234569")[0];

            Assert.Equal("Aarav Sharma", pdf["LifeInsuredFullName"]);
            Assert.Equal(FilledPdf.Age(2012, 1, 25), pdf["LifeInsuredAge"]);
            Assert.Equal("Birth Certificate", pdf["LifeInsuredAgeProof"]);
            Assert.Equal("200000", pdf["Policy1SumAssured"]);
            Assert.Equal("Mother", pdf["FamilyMember2"]);
            Assert.Equal("Good", pdf["FamilyMember2StateOfHealth"]);
        }

        [Fact]
        public void Form508FillsPlanTermRowsAndFamilyHistory()
        {
            var pdf = Process(Group("Form 508 - This form is to be used for insurance on Minor Lives Without Medical[Plan 853]", true, "3"), "951234569")[0];

            Assert.Equal("853/20", pdf["Policy1PlanTerm"]);
            Assert.Equal("200000", pdf["SumProposed"]);
            Assert.Equal(FilledPdf.Date(2012, 1, 25), pdf["LifeInsuredDOB"]);
            Assert.Equal("Living", pdf["FamilyMember1LivDead"]);
            Assert.Equal("47", pdf["FamilyMember2Age"]);
        }

        [Theory]
        [InlineData("Form 5194 - LIC Successive Nomination", "", "Please select atleast one member.")]
        [InlineData("Form 842 - pradhan-mantri-vaya-vandana", "2", "Please select atleast one policy.")]
        public void ProcessWithoutATickedMemberOrPolicySaysSoAndFillsNothing(string description, string member, string message)
        {
            // Splitting "" with RemoveEmptyEntries yields no members, so Group skips the member
            // dialog, while "2" ticks one member and no policy.
            MagicForms form = Group(description, true, member.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries));

            Ui.Click(form, "ubtnProcess");

            Assert.Contains(message, Ui.Messages);
            // Neither warning case may leave a PDF behind.
            Assert.Empty(FilledPdf.Files());
        }

        [Theory]
        [InlineData("JeevanShanti", "Nomi1Age")]
        [InlineData("Form842", "iii) Age")]
        [InlineData("Form506", "NomineeAge1")]
        public void FillDatatableGivesEachPolicyRowItsOwnNomineesAge(string category, string ageColumn)
        {
            MagicForms form = Ui.Start();
            // The non-public constructor takes the main window's private con, cnnVmpsys, appPath
            // and vmpPass fields, in that order. The order must match the constructor's parameters
            // or CreateInstance finds no match.
            var bl = (MagicFormBL)Activator.CreateInstance(typeof(MagicFormBL), BindingFlags.Instance | BindingFlags.NonPublic, null,
                new[] { Ui.Get<object>(form, "con"), Ui.Get<object>(form, "cnnVmpsys"), Ui.Get<object>(form, "appPath"), Ui.Get<object>(form, "vmpPass") }, null);

            // Agent and group are given as plain codes, with empty tables for the selected
            // policies and agencies and null for Criteria and PolicyHolder, so the rows come from
            // A950/G950 alone.
            DataTable result = bl.GetData(new Dictionary<string, object>
            {
                { "Type", category }, { "Criteria", null }, { "AgentCode", "A950" }, { "SelectedPolicies", new DataTable() }, { "PolicyHolder", null },
                { "SubType", "Agent" }, { "SelectedAgency", new DataTable() }, { "SelectedGroupCode", "G950" }
            });

            // Each category yields two of the six seeded G950 policies.
            Assert.Equal(2, result.Rows.Count);
            foreach (DataRow row in result.Rows)
            {
                // An odd policy number means the 1960 nominee. For example, 950000003 % 2 is 1, so
                // the age comes from 1960-03-04, while 950000004 takes 1990-10-11. A shared or
                // swapped age across rows fails here.
                bool nalini = int.Parse(row["PolicyNo"].ToString()) % 2 == 1;
                Assert.Equal(nalini ? FilledPdf.Age(1960, 3, 4) : FilledPdf.Age(1990, 10, 11), row[ageColumn].ToString());
            }
        }
    }
}
