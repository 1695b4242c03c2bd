/*
 * xUnit tests that drive the MagicForms window through its agency, group, member and policy
 * selection dialogs, press Process and check the PDFs written under VisualLic.Temp. The static
 * constructor adds this class's database rows once, after the rows of the other test classes. Each
 * test queues an answer with Ui.Answer and then clicks the button whose dialog that answer
 * handles, so the answer is ready when the dialog appears. Results are read back with FilledPdf,
 * which lists files sorted by full path and drops empty fields, and with the messages collected in
 * Ui.Messages.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Bralerio.Shared;
using Infragistics.Win.UltraWinGrid;
using Xunit;

namespace MagicForms.Tests
{
    /// <summary>Forms filled for agencies, group codes, members and policies chosen in the selection dialogs.</summary>
    public class GroupFormsTests
    {
        /// <summary>
        /// Runs before any test in this class uses the window, so every test here sees the same
        /// seeded groups D'SOUZA, G899, G900 and G901 alongside the G001 records.
        /// </summary>
        static GroupFormsTests()
        {
            // the other classes' records first, so that Asha Patil is the last member to hold a policy: a bulk run ends on her
            foreach (Type other in new[] { typeof(PolicyFormsTests), typeof(MemberFormsTests), typeof(MainWindowTests) })
            {
                // RunClassConstructor runs a type's static constructor at most once, so calling it
                // here only fixes the order of the inserts and never inserts a class's rows twice.
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(other.TypeHandle);
            }
            // Vijay Rao died in 2025, Prakash Naik too, with no birth date on record; group D'SOUZA's code holds an apostrophe
            var sql = new System.Text.StringBuilder(
                "INSERT INTO BrnMast (BranchNo, BranName, Division) VALUES ('90B', 'Nashik Branch 90B', 'PUN');"
                + "INSERT INTO UCGrouMast (GrouID, GrouCode, GrouName, HeadMembID) VALUES (900, 'G900', 'Vijay Rao', 900), (901, 'G901', 'Kiran Patil', 902), (899, 'G899', 'Prakash Naik', 899), (961, 'D''SOUZA', 'Maria D''Souza', 961);"
                + "INSERT INTO UCGrouDeta (MembID, GrouID, FullName, ShorName, Gender, BirtDate, Nationality, OccuCode, ResiAddrID, IsDead, DeatDate) VALUES"
                + " (900, 900, 'Vijay Rao', 'V Rao', 'M', '1960-04-10', 'Indian', 1, 1, 1, '2025-01-20'),"
                + " (901, 900, 'Meena Rao', 'M Rao', 'F', '1965-07-05', 'Indian', 2, 1, 0, NULL),"
                + " (902, 901, 'Kiran Patil', 'K Patil', 'M', '1970-01-01', 'Indian', 1, 1, 0, NULL),"
                + " (903, 901, 'Asha Patil', 'A Patil', 'F', '1972-01-01', 'Indian', 2, 1, 0, NULL),"
                + " (899, 899, 'Prakash Naik', 'P Naik', 'M', NULL, 'Indian', 1, 1, 1, '2025-03-02'),"
                + " (961, 961, 'Maria D''Souza', 'M D''Souza', 'F', '1980-01-01', 'Indian', 2, 1, 0, NULL);"
                + "INSERT INTO UCMembBankAcco (MembID, BankName, BankAccoType, BankAccoNumb, NEFTNumb, BankAddrID) VALUES (961, 'State Bank of India', 'Savings', '00999888777', 'SBIN0001234', 3);"
                + "INSERT INTO ULGrouDeta (MembID, FName) VALUES (900, 'Gopal Rao');"
                + "INSERT INTO Client1 (MembID, Name, CAdd1, CAdd2, CAdd3, CAdd4, DOBR) VALUES (900, 'Vijay Rao', '9 MG Road', 'Camp', 'Pune', 'MH', '1960-04-10'),"
                + " (901, 'Meena Rao', '9 MG Road', 'Camp', 'Pune', 'MH', '1965-07-05');"
                + "INSERT INTO RiderDetails (PolicyNo, RideShorName) VALUES ('900000002', 'DAB');"
                + "INSERT INTO Policies (PolicyNo, MembID, FamilyCode, AgencyCd, BranchNo, Plan, Term, PremTerm, Sum, ComDate, MatDate, Status, Nominee, NomineeType) VALUES"
                + " ('900000001', 900, 'G900', 'A001', '89A', 814, 20, 20, 250000, '2010-01-15', '2030-01-15', 'D', 'Meena Rao', '1'),"
                + " ('900000002', 900, 'G900', 'A001', '89A', 820, 20, 15, 150000, '2012-03-01', '2032-03-01', 'D', 'Meena Rao', '1'),"
                + " ('899000001', 899, 'G899', 'A001', '89A', 814, 20, 20, 100000, '2015-01-01', '2035-01-01', 'D', 'Meena Rao', '1'),"
                + " ('961000001', 961, 'D''SOUZA', 'A001', '89A', 814, 20, 20, 300000, '2016-01-01', '2036-01-01', 'I', NULL, NULL)");
            // Kiran Patil holds 15 policies in branch 89A, Asha Patil 29 in branch 90B
            for (int i = 1; i <= 44; i++)
            {
                // The fixed INSERT into Policies ends on a row with no semicolon, so each appended
                // row starts with a comma and joins that same statement. For example, i = 7 gives
                // policy 901000007 for member 902 in 89A, and i = 44 gives 901000044 for member
                // 903 in 90B. The {0:00} pad keeps every number nine digits long, so sorting them
                // as strings matches their numeric order.
                sql.AppendFormat(",('9010000{0:00}', {1}, 'G901', 'A001', '{2}', 814, 20, 20, 100000, '2015-01-01', '2040-01-01', 'I', NULL, NULL)",
                    i, i <= 15 ? 902 : 903, i <= 15 ? "89A" : "90B");
            }
            // The whole batch goes out in one call once the StringBuilder holds all 44 generated
            // rows.
            VisualLic.Sql("Vmp", sql.ToString());
        }

        /// <summary>
        /// Every policy or agency dialog reached through this helper is ticked in its grid named
        /// ugridPoli; the member dialog uses another grid and calls PolicyFormsTests.Tick directly.
        /// </summary>
        private static void Tick(Form dialog, string column, params string[] values)
        {
            PolicyFormsTests.Tick(dialog, "ugridPoli", column, values);
        }

        /// <summary>Chooses the form, ticks agency A001 and the group codes in the selection dialogs.</summary>
        private static MagicForms ChooseGroups(string description, params string[] groups)
        {
            // The agency dialog is answered before the group dialog, and each answer is queued
            // just before the click that brings up its dialog.
            MagicForms form = Ui.Choose(description);
            Ui.Answer<MultiplePolicySelction>(d => Tick(d, "AgencyCd", "A001"));
            Ui.Click(form, "uBtnAgentPopup");
            Ui.Answer<MultiplePolicySelction>(d => Tick(d, "Group Code", groups));
            Ui.Click(form, "uBtnGroupPopup");
            return form;
        }

        /// <summary>Chooses the form, the agent in the agent picker and the life assured in the member picker.</summary>
        private static MagicForms ChooseLifeAssured(string description, string member)
        {
            MagicForms form = Ui.Choose(description);
            Ui.Answer<PopUp>(p => Ui.Pick(p, "AgencyCd", "A001"));
            Ui.Click(form, "uBtnAgentPopup");
            Ui.Answer<PopUp>(p => Ui.Pick(p, "FullName", member));
            Ui.Click(form, "uBtnLifeAssured");
            return form;
        }

        private static void SelectMembers(MagicForms form, params string[] names)
        {
            // The member dialog's grid is ugridMember, keyed by the Member Name column, unlike the
            // policy grids.
            Ui.Answer<MultipleMembersSelection>(d => PolicyFormsTests.Tick(d, "ugridMember", "Member Name", names));
            Ui.Click(form, "uBtnMembSelect");
        }

        private static void SelectPolicies(MagicForms form, string column, params string[] policies)
        {
            Ui.Answer<MultiplePolicySelction>(d => Tick(d, column, policies));
            Ui.Click(form, "uBtnSelect");
        }

        private static string Bulk(params string[] path)
        {
            // Path.Combine takes a single array, so Temp is put in front of the parts. For
            // example, Bulk("NEFT", "G001", "89A", "951234567_1.Pdf") gives
            // Temp\NEFT\G001\89A\951234567_1.Pdf.
            return Path.Combine(new[] { VisualLic.Temp }.Concat(path).ToArray());
        }

        [Fact]
        public void NeftFillsBankDetailsAndTheMembersPoliciesInOnePdf()
        {
            MagicForms form = ChooseGroups("NEFT", "G001");
            SelectMembers(form, "Ramesh Kumar Sharma");
            SelectPolicies(form, "PolicyNo", "951234567", "951234568");

            Ui.Click(form, "ubtnProcess");

            // A single NEFT run writes one file straight into Temp, named after the first ticked
            // policy.
            Assert.Equal(new[] { Bulk("NEFT_951234567.Pdf") }, FilledPdf.Files());
            Dictionary<string, string> fields = FilledPdf.Single();
            Assert.Equal("Ramesh Kumar Sharma", fields["PolicyHoldName"]);
            Assert.Equal("00112233445", fields["AccountNo"]);
            Assert.Equal("SBIN0001234", fields["IFSCCode"]);
            Assert.Equal("SBI Kothrud Branch,Paud Road,Pune", fields["BankBranAddress"]);
            Assert.Equal("951234567", fields["Policy1No"]);
            Assert.Equal("951234568", fields["Policy2No"]);
            Assert.Equal(FilledPdf.Date(1975, 6, 15), fields["LifeInsuredDOB"]);
            Assert.Equal(FilledPdf.Age(1975, 6, 15), fields["LifeInsuredAge"]);

            // in the same window, a form of a life assured: the member ticked for NEFT is not carried into it
            Ui.Choose(form, "MHR Form-Annexture A");
            // The NEFT file is still in Temp, so the second form's PDF is found below by the MHR
            // in its name instead of through FilledPdf.Single.
            PolicyFormsTests.Members(form, "Aarav Sharma", "Ramesh Kumar Sharma");

            Ui.Click(form, "ubtnProcess");

            fields = FilledPdf.Read(FilledPdf.Files().Single(f => f.Contains("MHR")));
            Assert.Equal("Aarav Sharma", fields["LifeInsuredFullName"]);
        }

        [Fact]
        public void NeftAndAadhaarPanLinkBulkOfAGroupCodeWithAnApostropheFillTheMembersPolicy()
        {
            // The group code D'SOUZA holds an apostrophe (written as two quotes in the seed SQL);
            // this test checks the member, bank account and policy still come through for such a
            // code.
            MagicForms form = ChooseGroups("NEFT", "D'SOUZA");
            SelectMembers(form, "Maria D'Souza");
            SelectPolicies(form, "PolicyNo", "961000001");
            Ui.Click(form, "ubtnProcess");

            Dictionary<string, string> fields = FilledPdf.Single();
            Assert.Equal("Maria D'Souza", fields["PolicyHoldName"]);
            Assert.Equal("00999888777", fields["AccountNo"]);
            Assert.Equal("961000001", fields["Policy1No"]);

            // This runs in a new window after the NEFT file, and FilledPdf.Single on the next
            // check still expects exactly one file.
            form = ChooseGroups("Aadhaar-PAN Link (Bulk)", "D'SOUZA");
            SelectPolicies(form, "Policy No", "961000001");
            Ui.Click(form, "ubtnProcess");

            Assert.Equal("Maria D'Souza", FilledPdf.Single()["PolicyHolderName"]);
        }

        [Fact]
        public void NeftBulkFillsOnePdfPerMemberInTheGroupAndBranchFolder()
        {
            MagicForms form = ChooseGroups("NEFT (Bulk)", "G001");
            SelectMembers(form, "Ramesh Kumar Sharma", "Sunita Sharma");
            SelectPolicies(form, "PolicyNo", "951234567", "951234570", "951234572");

            Ui.Click(form, "ubtnProcess");

            // Two members each get their own PDF, even though Sunita Sharma has two ticked
            // policies. Both files land in NEFT\G001\89A: the group code, then the branch of the
            // policy.
            Assert.Equal(new[] { Bulk("NEFT", "G001", "89A", "951234567_1.Pdf"), Bulk("NEFT", "G001", "89A", "951234570_1.Pdf") }, FilledPdf.Files());
            Dictionary<string, string> fields = FilledPdf.Read(FilledPdf.Files()[1]);
            Assert.Equal("Sunita Sharma", fields["PolicyHolderName"]);
            Assert.Equal("951234570", fields["Policy1No"]);
            Assert.Equal("951234572", fields["Policy2No"]);
            // Sunita Sharma's PDF is the second in path order. It lists both of her ticked
            // policies, 951234570 and 951234572.
            Assert.Equal("2", fields["Text52"]);
            Assert.Equal("89A", fields["BranchName"]);
            // The shown message names the folder layout with placeholders rather than the actual
            // group and branch.
            Assert.Contains(@"\<GroupCode>\<<BranchName>>\", Assert.Single(Ui.Messages));
            Assert.True(form.Enabled);
        }

        [Fact]
        public void AadhaarPanLinkBulkFillsOnePdfPerMemberInTheGroupFolder()
        {
            MagicForms form = ChooseGroups("Aadhaar-PAN Link (Bulk)", "G001");
            SelectPolicies(form, "Policy No", "951234567", "951234570", "951234572");

            Ui.Click(form, "ubtnProcess");

            string folder = Bulk("Aadhaar-PAN Link", "G001");
            // Aadhaar-PAN Link bulk files stop at the group folder, with no branch level, unlike
            // NEFT bulk.
            Assert.Equal(new[] { Path.Combine(folder, "951234567_1.Pdf"), Path.Combine(folder, "951234570_1.Pdf") }, FilledPdf.Files());
            Dictionary<string, string> fields = FilledPdf.Read(FilledPdf.Files()[1]);
            Assert.Equal("Sunita Sharma", fields["PolicyHolderName"]);
            Assert.Equal("BCDPS2345L", fields["PolicyHoldPANNo"]);
            Assert.Equal("234523452345", fields["PolicyHoldAadharNo"]);
            Assert.Equal("Pune City Branch 9A", fields["BranchName"]);
            Assert.Equal("951234572", fields["Policy2No"]);
            // The application date is today's date in dd/MMM/yyyy, not the dd/MM/yyyy format that
            // FilledPdf.Date produces.
            Assert.Equal(DateTime.Now.ToString("dd/MMM/yyyy"), fields["ApplDate"]);
            Assert.Contains(Path.Combine(VisualLic.Folder, "MagicForms", "PDF", "Temp", "Aadhaar-PAN Link"), Assert.Single(Ui.Messages));
        }

        [Fact]
        public void AadhaarPanLinkBulkWithNoPolicySelectedAsksForOneAndWritesNothing()
        {
            MagicForms form = ChooseGroups("Aadhaar-PAN Link (Bulk)", "G001");

            Ui.Click(form, "ubtnProcess");

            // With no policy ticked, Process shows this as its only message and creates no file at
            // all.
            Assert.Equal(new[] { "Please select atleast one policy." }, Ui.Messages);
            Assert.Empty(FilledPdf.Files());
        }

        [Fact]
        public void AadhaarPanLinkBulkThatFailsSaysWhyInsteadOfSayingPdfsWereSaved()
        {
            MagicForms form = ChooseGroups("Aadhaar-PAN Link (Bulk)", "G001");
            SelectPolicies(form, "Policy No", "951234567");
            string pdf = Path.Combine(VisualLic.Folder, "MagicForms", "PDF", "Policies", "Aadhaar-PAN Link.pdf");
            // Moving the blank form away makes Process fail while it reads the form. The finally
            // block puts it back so that later tests still find it.
            File.Move(pdf, pdf + ".away"); // the form's file is gone from Policies when Process runs
            try
            {
                Ui.Click(form, "ubtnProcess");
            }
            finally
            {
                File.Move(pdf + ".away", pdf);
            }

            Assert.Empty(FilledPdf.Files());
            // The one message names the missing form's path, and no PDF claims to be saved; the
            // window is enabled again afterwards.
            Assert.Contains(pdf, Assert.Single(Ui.Messages));
            Assert.True(form.Enabled);
        }

        [Fact]
        public void DeathClaim3801FillsTheDeceasedAndHisPolicies()
        {
            MagicForms form = ChooseGroups("Form 3801 - Discharge form Death Claim", "G900");
            SelectMembers(form, "Vijay Rao");
            SelectPolicies(form, "PolicyNo", "900000001", "900000002");

            Ui.Click(form, "ubtnProcess");

            // Two files are written for the two ticked policies. The one named after 900000001
            // lists the other policy, 900000002, as Policy2.
            Assert.Equal(2, FilledPdf.Files().Length);
            Dictionary<string, string> fields = FilledPdf.Read(Bulk("Form 3801 - Discharge form Death Claim_900000001.Pdf"));
            Assert.Equal("Vijay Rao", fields["LifeInsuredFullName"]);
            Assert.Equal("Meena Rao", fields["NomiName"]);
            Assert.Equal("Pune City Branch 9A", fields["BranchName"]);
            Assert.Equal("PUN", fields["Division"]);
            Assert.Equal("900000002", fields["Policy2No"]);
            Assert.Equal("Vijay Rao", fields["Policy2Branch"]);
            // The birth date comes from the UCGrouDeta row for member 900, seeded as 1960-04-10.
            Assert.Equal(FilledPdf.Date(1960, 4, 10), fields["LifeInsuredDOB"]);
        }

        [Fact]
        public void LoanForm5196FillsTheLoanInWordsAndThePolicyRow()
        {
            MagicForms form = ChooseLifeAssured("Loan Form 5196", "Ramesh Kumar Sharma");
            SelectPolicies(form, "PolicyNo", "951234567");

            Ui.Click(form, "ubtnProcess");

            Dictionary<string, string> fields = FilledPdf.Single();
            // The loan amount appears in words; the policy row combines plan and term as
            // Plan/Term, here 814/21.
            Assert.Equal("Twenty Thousand", fields["LoanAmountInWord"]);
            Assert.Equal("Ramesh Kumar Sharma", fields["PolicyHolderName"]);
            Assert.Equal("Pune City Branch 9A", fields["BranchName"]);
            Assert.Equal("Pune", fields["Place"]);
            Assert.Equal("814/21", fields["Policy1PlanTerm"]);
            Assert.Equal("500000", fields["Policy1SumAssured"]);
            Assert.Equal("2015", fields["Policy1YearOfIssue"]);
        }

        [Fact]
        public void ClaimForm3816FillsTheHealthPolicyHolder()
        {
            MagicForms form = ChooseGroups("Form 3816 - Claim Form B1 Certificate of Hospital Treatment", "G001");
            SelectPolicies(form, "PolicyNo", "951234572");

            Ui.Click(form, "ubtnProcess");

            Dictionary<string, string> fields = FilledPdf.Single();
            Assert.Equal("Sunita Sharma", fields["LifeInsuredFullName"]);
            Assert.Equal(FilledPdf.Date(1978, 9, 2), fields["LifeInsuredDOB"]);
            Assert.Equal(FilledPdf.Age(1978, 9, 2), fields["LifeInsuredAge"]);
            Assert.Equal("Housewife,Non-earning", fields["LifeInsuredOccup"]);
            Assert.Equal("Scar on right hand", fields["LifeInsuredIdentificationMark"]);
            Assert.Equal("951234572", fields["Policy1No"]);
            Assert.Equal("904/30", fields["Policy1PlanTerm"]);
        }

        [Fact]
        public void SurvivalBenefit5180FillsTheSumInWordsAndBranch()
        {
            MagicForms form = ChooseLifeAssured("Form 5180 - Discharge form Survival benefit", "Sunita Sharma");
            SelectPolicies(form, "PolicyNo", "951234574");

            Ui.Click(form, "ubtnProcess");

            Dictionary<string, string> fields = FilledPdf.Single();
            Assert.Equal("Sunita Sharma", fields["LifeInsuredFullName"]);
            Assert.Equal("400000", fields["SumAssured"]);
            // Words follow Indian numbering: 400000 is four lakh, so the text reads Four Lakh.
            Assert.Equal("Four Lakh", fields["SumAssuredInWord"]);
            Assert.Equal("Pune City Branch 9A", fields["BranchName"]);
            Assert.Equal("State Bank of India", fields["BankName"]);
            Assert.Equal("820/20", fields["Policy1PlanTerm"]);
        }

        /// <summary>Fills Form 3783 for agency A001, the deceased and his ticked policy, and reads the PDF.</summary>
        private static Dictionary<string, string> ClaimantStatement(string deceased, string policy)
        {
            // Form 3783 takes the agency from a multi-select dialog but the deceased from the
            // single-pick PopUp.
            MagicForms form = Ui.Choose("Form 3783 -Claim Form A Claimant Statement");
            Ui.Answer<MultiplePolicySelction>(d => Tick(d, "AgencyCd", "A001"));
            Ui.Click(form, "uBtnAgentPopup");
            Ui.Answer<PopUp>(p => Ui.Pick(p, "FullName", deceased));
            Ui.Click(form, "uBtnLifeAssured");
            SelectPolicies(form, "PolicyNo", policy);

            Ui.Click(form, "ubtnProcess");

            return FilledPdf.Single();
        }

        [Fact]
        public void ClaimantStatement3783FillsClaimantDeathAndTheOtherPolicies()
        {
            Dictionary<string, string> fields = ClaimantStatement("Vijay Rao", "900000001");

            Assert.Equal("Meena Rao", fields["NameOfClaimant"]);
            Assert.Equal("Spouse", fields["Text10"]);
            Assert.Equal(FilledPdf.Date(2025, 1, 20), fields["DateOfDeath"]);
            // Vijay Rao was born on 1960-04-10 and died on 2025-01-20. 2025 - 1960 = 65, but his
            // April birthday had not yet come, so his age at death is 64.
            Assert.Equal("64", fields["AgeAtDeath"]);
            Assert.Equal(FilledPdf.Age(1965, 7, 5), fields["AgeOfClaimant"]);
            Assert.Equal("Gopal Rao", fields["NameOfDeceasedFather"]);
            // The ticked policy is 900000001, so the row lists his other policy, 900000002. The
            // seed puts rider DAB on that policy, and the form marks its accident benefit as Yes.
            Assert.Equal("900000002", fields["Policy1No"]);
            Assert.Equal("150000", fields["Policy1SumAssured"]);
            Assert.Equal(FilledPdf.Date(2012, 3, 1), fields["Policy1CommencementDate"]);
            Assert.Equal("Yes", fields["Policy1NoAcciBen"]);
        }

        [Fact]
        public void ClaimantStatement3783OfADeceasedWithoutBirthDateLeavesTheAgeAtDeathEmpty()
        {
            Dictionary<string, string> fields = ClaimantStatement("Prakash Naik", "899000001");

            Assert.Equal(FilledPdf.Date(2025, 3, 2), fields["DateOfDeath"]);
            // Prakash Naik's BirtDate is NULL, so the field is left empty. FilledPdf.Read drops
            // empty fields, so the key is absent rather than holding an empty string.
            Assert.False(fields.ContainsKey("AgeAtDeath"));
        }

        [Fact]
        public void MaturityClaim3825FillsMaturityDateAndSumInWords()
        {
            MagicForms form = ChooseLifeAssured("Form 3825 - Discharge form Maturity Claim", "Ramesh Kumar Sharma");
            // This form's policy dialog names the column policyno in lower case; the column key
            // passed must match each dialog's grid.
            SelectPolicies(form, "policyno", "951234573");

            Ui.Click(form, "ubtnProcess");

            Dictionary<string, string> fields = FilledPdf.Single();
            Assert.Equal("Ramesh Kumar Sharma", fields["LifeInsuredFullName"]);
            Assert.Equal(FilledPdf.Date(2024, 1, 10), fields["MaturityDate"]);
            Assert.Equal("Three Lakh", fields["SumAssuredInWord"]);
            Assert.Equal("Pune City Branch 9A", fields["BranchName"]);
            Assert.Equal("WZ", fields["Zone"]);
            Assert.Equal("951234573", fields["Policy1No"]);
            Assert.Equal(FilledPdf.Date(2008, 1, 10), fields["Policy1CommencementDate"]);
        }

        [Theory]
        [InlineData("Form 3825 - Discharge form Maturity Claim", "Ramesh Kumar Sharma", "policyno", "951234573")]
        [InlineData("Form 5180 - Discharge form Survival benefit", "Sunita Sharma", "PolicyNo", "951234574")]
        [InlineData("Form 3783 -Claim Form A Claimant Statement", "Vijay Rao", "PolicyNo", "900000001")]
        public void PolicySelectionWithNoAgentListsTheLifeAssuredsPolicies(string description, string member, string column, string policy)
        {
            // the life-assured picker that the Loan form's agent opened stays open when the window turns to this form, with no agent
            MagicForms form = ChooseLifeAssured("Loan Form 5196", "Ramesh Kumar Sharma");
            // The window switches forms while the life-assured picker opened for the Loan form is
            // still in place, and no agent is picked for the new form.
            Ui.Choose(form, description);
            Ui.Answer<PopUp>(p => Ui.Pick(p, "FullName", member));
            Ui.Click(form, "uBtnLifeAssured");
            // The answer only checks that the life assured's policy is listed and then cancels.
            // The click on uBtnSelect below is what opens the dialog.
            Ui.Answer<MultiplePolicySelction>(d =>
            {
                Assert.Contains(policy, Ui.Get<UltraGrid>(d, "ugridPoli").Rows.Select(r => Convert.ToString(r.Cells[column].Value)));
                Ui.Press(d, "ubtnCancel");
            });

            Ui.Click(form, "uBtnSelect");
        }

        [Theory]
        [InlineData("Aadhaar-PAN Link (Bulk)", "Policy No")]
        [InlineData("NEFT (Bulk)", "PolicyNo")]
        public void BulkFormsPutEachMembersPoliciesFourteenToAPdf(string description, string column)
        {
            // This gives 901000001 to 901000044, the 44 policies seeded for G901. Kiran Patil
            // holds the first 15 and Asha Patil the other 29.
            string[] policies = Enumerable.Range(1, 44).Select(i => "9010000" + i.ToString("00")).ToArray();
            MagicForms form = ChooseGroups(description, "G901");
            // Only NEFT bulk asks for members; Aadhaar-PAN Link bulk goes straight from groups to
            // policies.
            if (description == "NEFT (Bulk)") SelectMembers(form, "Kiran Patil", "Asha Patil");
            SelectPolicies(form, column, policies);

            Ui.Click(form, "ubtnProcess");

            string[] files = FilledPdf.Files();
            // At fourteen policies per PDF, Kiran's 15 make two files, 14 + 1, and Asha's 29 make
            // three, 14 + 14 + 1. Every file takes the member's first policy, 901000001 or
            // 901000016, plus a running number.
            Assert.Equal(new[] { "901000001_1.Pdf", "901000001_2.Pdf", "901000016_1.Pdf", "901000016_2.Pdf", "901000016_3.Pdf" }, files.Select(Path.GetFileName));
            // Gathers every PolicyNNo value from all five files. Matching the sorted list proves
            // that each of the 44 policies is printed exactly once, with none lost or repeated
            // across files.
            Assert.Equal(policies, files.SelectMany(f => FilledPdf.Read(f).Where(x => System.Text.RegularExpressions.Regex.IsMatch(x.Key, @"^Policy\d+No$")).Select(x => x.Value)).OrderBy(p => p));
        }

        [Fact]
        public void NeftBulkFoldersFollowEachMembersGroupAndBranch()
        {
            // Two groups are ticked at once, so each member's file must go under that member's own
            // group.
            MagicForms form = ChooseGroups("NEFT (Bulk)", "G001", "G901");
            SelectMembers(form, "Sunita Sharma", "Asha Patil");
            SelectPolicies(form, "PolicyNo", "951234570", "901000016");

            Ui.Click(form, "ubtnProcess");

            // Sunita Sharma's policy is filed under G001\89A and Asha Patil's under G901\90B, from
            // the branch on each policy.
            Assert.Equal(new[] { Bulk("NEFT", "G001", "89A", "951234570_1.Pdf"), Bulk("NEFT", "G901", "90B", "901000016_1.Pdf") }, FilledPdf.Files());

            // in the same window, a form of a proposal: the bulk selection is not carried into it
            Ui.Choose(form, "Form 905-Proposal Form");
            PolicyFormsTests.Pick(form, "uBtnAgentPopup", "AgencyCd", "A001");
            PolicyFormsTests.Pick(form, "uBtnProposal", "ProposalNo", "PR2025001");

            Ui.Click(form, "ubtnProcess");

            // Switching to the proposal form after a bulk run must still produce a non-empty Form
            // 905 file among the Temp files.
            Assert.Contains(FilledPdf.Files(), f => Path.GetFileName(f).StartsWith("Form 905") && new FileInfo(f).Length > 0);
        }
    }
}
