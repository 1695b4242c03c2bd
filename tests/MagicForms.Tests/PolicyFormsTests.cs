/*
 * These tests drive the program's main window through Ui. Each test chooses a form by its
 * description, answers the agent, group, member, proposal or policy pickers, ticks existing
 * policies in selection dialogs, presses Process, and then checks fields of the filled PDF read
 * back through FilledPdf. Every dialog's answer must be queued with Ui.Answer before the click
 * that opens it, because Ui.Click asserts afterwards that the queue is empty. The static
 * constructor adds group G440 for the cases that G001 cannot cover. The closing theory builds
 * MagicFormBL by reflection from the main window's fields and calls GetData directly.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Reflection;
using Bralerio.Shared;
using Infragistics.Win.UltraWinGrid;
using Xunit;

namespace MagicForms.Tests
{
    /// <summary>Forms filled for one agent and one policy, proposal or member.</summary>
    public class PolicyFormsTests
    {
        /// <summary>
        /// Runs once, before the first test of the class. Member 440 keeps CommAddrID 1, while
        /// member 441 points to address row 440 inserted here, so the two live at different
        /// addresses. No SpouseMembID is set. The policy carries agent code A001 and family code
        /// G440, so WithAgent's sample agent and the G440 pickers can reach it.
        /// </summary>
        static PolicyFormsTests()
        {
            // group G440: Anil Kulkarni in Pune, annuitant of a single-life Jeevan Akshay policy (no SpouseMembID); his daughter Priya in Bengaluru
            VisualLic.Sql("Vmp", @"INSERT INTO UCGrouMast (GrouID, GrouCode, GrouName, HeadMembID) VALUES (440, 'G440', 'Anil Kulkarni', 440);
                INSERT INTO UCAddrMast (AddrID, Addr1, City, PinCode, StatID) VALUES (440, '5 MG Road', 'Bengaluru', '560001', 11);
                INSERT INTO UCGrouDeta (MembID, GrouID, FullName, Gender, BirtDate, CommAddrID, IsDead) VALUES (440, 440, 'Anil Kulkarni', 'M', '1958-02-20', 1, 0),
                 (441, 440, 'Priya Kulkarni', 'F', '1990-08-12', 440, 0);
                INSERT INTO Policies (PolicyNo, MembID, FamilyCode, AgencyCd, BranchNo, Plan, Term, PremTerm, Sum, ComDate, Status) VALUES
                 ('440000001', 440, 'G440', 'A001', '89A', 857, 0, 1, 800000, '2024-02-01', 'I');");
        }

        /// <summary>Ticks the rows of a selection dialog's grid whose column holds one of the values, then presses OK.</summary>
        internal static void Tick(System.Windows.Forms.Form dialog, string grid, string column, params string[] values)
        {
            // Only exact matches are ticked: each cell goes through Convert.ToString before the
            // comparison. A value with no matching row is ignored rather than reported.
            foreach (UltraGridRow row in Ui.Get<UltraGrid>(dialog, grid).Rows)
            {
                if (Array.IndexOf(values, Convert.ToString(row.Cells[column].Value)) >= 0)
                {
                    // Ticking sets the grid's Select column; it does not change the active row.
                    row.Cells["Select"].Value = true;
                }
            }
            // OK is pressed only after every row is visited, so the dialog reads the whole
            // selection at once.
            Ui.Press(dialog, "ubtnOk");
        }

        /// <summary>Opens a picker with the button and chooses the row whose column holds the value.</summary>
        internal static void Pick(MagicForms form, string button, string column, string value)
        {
            // The picker is modal, so the click below blocks inside the dialog's own loop. Ui's
            // timer then runs this queued answer there. Ui.Pick searches the grid ugridPoli with
            // First, so a value that is missing throws; Click rethrows that failure.
            Ui.Answer<PopUp>(p => Ui.Pick(p, column, value));
            // Click fails the test if the picker never opened, because the answer queued above
            // would still be waiting.
            Ui.Click(form, button);
        }

        /// <summary>Chooses the form and picks the sample agent.</summary>
        private static MagicForms WithAgent(string description)
        {
            // Ui.Choose starts a fresh main window, which clears the temp folder, the message list
            // and any queued answers, and then sets the Select PDF combo text.
            MagicForms form = Ui.Choose(description);
            Pick(form, "uBtnAgentPopup", "AgencyCd", "A001");
            return form;
        }

        /// <summary>Picks group G001 and the life assured (and the policy holder) by name.</summary>
        internal static MagicForms Members(MagicForms form, string lifeAssured, string policyHolder = null)
        {
            // G001 is the sample group for every test that uses this helper. Tests on G440 call
            // Pick directly.
            Pick(form, "uBtnGroupPopup", "GrouCode", "G001");
            Pick(form, "uBtnLifeAssured", "FullName", lifeAssured);
            // Without a policy holder, no third answer is queued, so Click's empty-queue check
            // still holds.
            if (policyHolder != null) Pick(form, "uBtnPolicyHolder", "FullName", policyHolder);
            return form;
        }

        /// <summary>Ticks existing policies in the selection dialog.</summary>
        private static void Existing(MagicForms form, string column, params string[] policies)
        {
            // The column is a parameter because grids differ: the Aadhaar-PAN form lists its
            // policies under "Policy No", with a space.
            Ui.Answer<MultiplePolicySelction>(d => Tick(d, "ugridPoli", column, policies));
            Ui.Click(form, "uBtnSelect");
        }

        /// <summary>Presses Process and reads the one filled PDF.</summary>
        private static Dictionary<string, string> Process(MagicForms form)
        {
            // Only for forms that produce one PDF; the Form 3264 test reads its two files itself.
            Ui.Click(form, "ubtnProcess");
            return FilledPdf.Single();
        }

        [Fact]
        public void Form3264FillsOnePdfPerTickedPolicy()
        {
            // No agent is picked for this form, so it is chosen directly rather than through
            // WithAgent.
            MagicForms form = Ui.Choose("Form 3264-Fresh Nomination form");
            // The answer is queued before uBtnSelect is clicked; both numbers must be rows of
            // ugridPoli, or they are silently left unticked.
            Ui.Answer<MultiplePolicySelction>(d => Tick(d, "ugridPoli", "PolicyNo", "951234567", "951234569"));
            Ui.Click(form, "uBtnSelect");

            Ui.Click(form, "ubtnProcess");

            // One PDF is expected for each ticked policy.
            string[] files = FilledPdf.Files();
            Assert.Equal(2, files.Length);
            // The file name is the form description, an underscore, the policy number and ".Pdf".
            // The check on files[0] relies on FilledPdf.Files listing the first policy first.
            Assert.EndsWith("Form 3264-Fresh Nomination form_951234567.Pdf", files[0]);
            Dictionary<string, string> fields = FilledPdf.Read(files[0]);
            Assert.Equal("951234567", fields["PolicyNo"]);
        }

        [Fact]
        public void Form680FillsThePolicyAndItsAgent()
        {
            MagicForms form = WithAgent("Form 680-DGH");
            // On this form the policy picker is the button named ultraButton1.
            Pick(form, "ultraButton1", "PolicyNo", "951234567");

            Dictionary<string, string> fields = Process(form);

            // Assert.Single checks that exactly one file was written and returns it for the name
            // check.
            Assert.EndsWith("Form 680-DGH_951234567.Pdf", Assert.Single(FilledPdf.Files()));
            // This form expects the life assured's name in capitals; other forms, such as Revised
            // Form 300, keep mixed case.
            Assert.Equal("RAMESH KUMAR SHARMA", fields["LifeInsuredFullName"]);
            // Expected dates go through FilledPdf.Date, so the test follows the format used when
            // filling rather than fixing one of its own.
            Assert.Equal(FilledPdf.Date(2015, 3, 10), fields["CommencementDate"]);
            Assert.Equal("Infosys Ltd", fields["LifeInsuredEmployerName"]);
            Assert.Equal("0123456Y", fields["AgentCode"]);
            Assert.Equal("Pune City Branch 9A", fields["BranchName"]);
        }

        [Fact]
        public void Form460FillsTheProposalAndItsAgent()
        {
            MagicForms form = WithAgent("Form 460-DGH");
            Pick(form, "uBtnProposal", "ProposalNo", "PR2025001");

            Dictionary<string, string> fields = Process(form);

            Assert.Equal("PR2025001", fields["Text3"]);
            Assert.Equal(FilledPdf.Date(2025, 5, 15), fields["CommDate"]);
            Assert.Equal("BOC-7781", fields["BOCNo"]);
            Assert.Equal("Service", fields["LifeInsuredOccup"]);
            Assert.Equal("Prakash Joshi", fields["AgentName"]);
        }

        [Fact]
        public void AFormProcessedAfterAnotherWithOtherBoxesIsFilled()
        {
            // The first form is processed on a fresh window.
            MagicForms form = WithAgent("Form 460-DGH");
            Pick(form, "uBtnProposal", "ProposalNo", "PR2025001");
            Process(form);
            // The second form is chosen on the same running window without Start, so the boxes
            // left from Form 460 stay set when Form 680 is processed.
            Ui.Choose(form, "Form 680-DGH");
            Pick(form, "uBtnAgentPopup", "AgencyCd", "A001");
            Pick(form, "ultraButton1", "PolicyNo", "951234567");

            Ui.Click(form, "ubtnProcess");

            // The temp folder still holds the Form 460 PDF, so the test looks for the Form 680
            // file among all files instead of using Single.
            Assert.Contains(FilledPdf.Files(), f => f.EndsWith("Form 680-DGH_951234567.Pdf"));
        }

        [Fact]
        public void Form3179FillsTheProposal()
        {
            // The trailing space is part of the description that the combo is set to.
            MagicForms form = WithAgent("Form 3179-Proposal Form ");
            Pick(form, "uBtnProposal", "ProposalNo", "PR2025001");

            Dictionary<string, string> fields = Process(form);

            Assert.Equal("PR2025001", fields["ProposalNo"]);
            // Each test checks only a sample of the form's fields, not all of them.
            Assert.Equal(FilledPdf.Date(2025, 5, 10), fields["ProposalDate"]);
            Assert.Equal("1000000", fields["SumAssured"]);
            Assert.Equal("905", fields["PlanName"]);
            Assert.Equal("LIC/PUN/4455", fields["ipr_license_no"]);
        }

        [Fact]
        public void Form905FillsTheProposerOfAHealthProposal()
        {
            MagicForms form = WithAgent("Form 905-Proposal Form");
            Pick(form, "uBtnProposal", "ProposalNo", "PR2025001");

            Dictionary<string, string> fields = Process(form);

            Assert.Equal("Ramesh Kumar Sharma", fields["ProposerName"]);
            Assert.Equal(FilledPdf.Date(1975, 6, 15), fields["ProposerDOB"]);
            Assert.Equal("411057", fields["ProposerCommuPIN"]);
            Assert.Equal("72", fields["ProposerWeight"]);
            // Odd field names such as Text39 and Text3 are the PDF's own field keys.
            Assert.Equal("25000", fields["Text39"]);
            Assert.Equal("9822012345", fields["AgentMobiNo"]);
        }

        [Fact]
        public void RevisedForm300FillsTheProposerAndNominee()
        {
            MagicForms form = WithAgent("Revised Form 300");
            Pick(form, "uBtnProposal", "ProposalNo", "PR2025001");

            Dictionary<string, string> fields = Process(form);

            Assert.Equal("Ramesh Kumar Sharma", fields["ProposerName"]);
            Assert.Equal("Sunita Sharma", fields["NomiName"]);
            Assert.Equal("Wife", fields["NomiRela"]);
            Assert.Equal("0123456Y", fields["AgentCode"]);
        }

        [Fact]
        public void RevisedForm340FillsTheProposersWork()
        {
            MagicForms form = WithAgent("Revised Form 340");
            Pick(form, "uBtnProposal", "ProposalNo", "PR2025001");

            Dictionary<string, string> fields = Process(form);

            Assert.Equal("Graduate", fields["ProposerEduQual"]);
            Assert.Equal("Infosys Ltd", fields["ProposerEmployerName"]);
            Assert.Equal("1200000", fields["ProposerAnnuInc"]);
            Assert.Equal("Prakash Joshi", fields["AgentName"]);
        }

        [Fact]
        public void ClaimFormCirb2FillsTheTickedPolicy()
        {
            MagicForms form = WithAgent("CLAIM FORM - CIRB2");
            Existing(form, "PolicyNo", "951234572");

            Dictionary<string, string> fields = Process(form);

            Assert.Equal("951234572", fields["Policy1No"]);
            Assert.Equal("951234572", fields["PolicyNo"]);
            Assert.Equal("Sunita Sharma", fields["LifeInsuredFullName"]);
            Assert.Equal("1000000", fields["Policy1SumAssured"]);
            Assert.Equal(FilledPdf.Date(2020, 8, 20), fields["Policy1CommencementDate"]);
            Assert.Equal("PUN", fields["Division"]);
        }

        [Fact]
        public void HealthProposalFillsTheProposerAndTheTickedMembers()
        {
            // The life assured picked here fills the proposer fields of the health proposal.
            MagicForms form = Members(WithAgent("PROPOSAL FORM FOR HEALTH INSURANCE POLICY"), "Sunita Sharma");
            // In ugridMember, members are matched by the "Member Name" column. The two ticked
            // members fill the first and second life-insured slots.
            Ui.Answer<MultipleMembersSelection>(d => Tick(d, "ugridMember", "Member Name", "Ramesh Kumar Sharma", "Aarav Sharma"));
            // The members dialog opens from uBtnMembSelect, not from the uBtnSelect used for
            // policies.
            Ui.Click(form, "uBtnMembSelect");

            Dictionary<string, string> fields = Process(form);

            Assert.Equal("Sunita Sharma", fields["ProposerName"]);
            // FilledPdf.Age derives the expected age from the birth date at run time, so the
            // assertion does not go stale as years pass.
            Assert.Equal(FilledPdf.Age(1978, 9, 2), fields["ProposerAge"]);
            Assert.Equal("LIC/PUN/4455", fields["LicenseNo"]);
            Assert.Equal("Ramesh Kumar Sharma", fields["LifeInsuredFullName"]);
            Assert.Equal(FilledPdf.Age(1975, 6, 15), fields["LifeInsuredAge"]);
            Assert.Equal("Aarav Sharma", fields["SecoLifeInsuredFullName"]);
            Assert.Equal(FilledPdf.Date(2012, 1, 25), fields["SecoLifeInsuredDOB"]);
            Assert.Equal("140", fields["SecoLifeInsuredHeight"]);
        }

        [Fact]
        public void MhrAnnexureAFillsLifeAssuredProposerAndFamily()
        {
            // No agent is needed for this annexure, so Members wraps a plain Ui.Choose.
            MagicForms form = Members(Ui.Choose("MHR Form-Annexture A"), "Aarav Sharma", "Ramesh Kumar Sharma");

            Dictionary<string, string> fields = Process(form);

            Assert.Equal("Aarav Sharma", fields["LifeInsuredFullName"]);
            Assert.Equal(FilledPdf.Age(2012, 1, 25), fields["LifeInsuredAge"]);
            Assert.Equal("Student", fields["LifeInsuredOccup"]);
            Assert.Equal("Ramesh Kumar Sharma", fields["ProposerName"]);
            Assert.Equal(FilledPdf.Age(1975, 6, 15), fields["ProposerAge"]);
            // Family slots hold a relation and an age, compared as the literal text written to the
            // PDF.
            Assert.Equal("Father", fields["FamilyMember1"]);
            Assert.Equal("50", fields["FamilyMember1Age"]);
        }

        [Fact]
        public void MhrAnnexureBFillsTheLifeAssured()
        {
            MagicForms form = Members(Ui.Choose("MHR Form-Annexture B"), "Sunita Sharma");

            Dictionary<string, string> fields = Process(form);

            Assert.Equal("Sunita Sharma", fields["LifeInsuredFullName"]);
            Assert.Equal("BCDPS2345L", fields["LifeInsuredPANNo"]);
            Assert.Equal("Flat 4, Shanti Apts,Karve Road,Kothrud,Pune", fields["LifeInsuredCommuAddress1234"]);
            // ApplDate is filled with the day the test runs, in dd/MMM/yyyy format.
            Assert.Equal(DateTime.Now.ToString("dd/MMM/yyyy"), fields["ApplDate"]);
        }

        [Fact]
        public void Form360FillsProposerLifeAssuredPoliciesAndFamily()
        {
            MagicForms form = Members(WithAgent("Form 360-Proposal For Insurance of Another Life"), "Aarav Sharma", "Ramesh Kumar Sharma");
            // The one ticked policy fills the Policy1 slot.
            Existing(form, "PolicyNo", "951234569");

            Dictionary<string, string> fields = Process(form);

            Assert.Equal("Ramesh Kumar Sharma", fields["ProposerName"]);
            Assert.Equal("Aarav Sharma", fields["LifeInsuredName"]);
            Assert.Equal(FilledPdf.Date(2026, 3, 31), fields["LiceExpiryDate"]);
            Assert.Equal("951234569", fields["Policy1No"]);
            // Plan and term are joined with a slash in one field.
            Assert.Equal("853/20", fields["Policy1PlanTerm"]);
            Assert.Equal("Mother", fields["FamilyMember2"]);
            Assert.Equal("47", fields["FamilyMember2Age"]);
        }

        [Fact]
        public void Form340FillsProposerLifeAssuredPoliciesAndFamilyInItsSlots()
        {
            MagicForms form = Members(WithAgent("Form 340-Proposal For Insurance of Another Person"), "Aarav Sharma", "Ramesh Kumar Sharma");
            Existing(form, "PolicyNo", "951234569");

            Dictionary<string, string> fields = Process(form);

            // On Form 340 the proposer's name is written in capitals.
            Assert.Equal("RAMESH KUMAR SHARMA", fields["ProposerName"]);
            Assert.Equal(FilledPdf.Age(1975, 6, 15), fields["ProposerAge"]);
            Assert.Equal("Aarav Sharma", fields["LifeInsuredFullName"]);
            Assert.Equal(FilledPdf.Age(2012, 1, 25), fields["LifeInsuredAge"]);
            Assert.Equal("140", fields["LifeInsuredHeight"]);
            Assert.Equal("LIC/PUN/4455", fields["LicenseNo"]);
            Assert.Equal("951234569", fields["Policy1No"]);
            Assert.Equal("Mother", fields["FamilyMember2"]);
            // Slot 3 has no FamilyMember3 key in the result, yet its living status is filled.
            Assert.False(fields.ContainsKey("FamilyMember3"));
            Assert.Equal("Living", fields["FamilyMember3LivDead"]);

            // the life assured lives elsewhere than the policy holder
            form = WithAgent("Form 340-Proposal For Insurance of Another Person");
            // The window is restarted and group G440 is picked directly, because Members always
            // uses G001.
            Pick(form, "uBtnGroupPopup", "GrouCode", "G440");
            Pick(form, "uBtnLifeAssured", "FullName", "Priya Kulkarni");
            Pick(form, "uBtnPolicyHolder", "FullName", "Anil Kulkarni");

            fields = Process(form);

            // The life assured's PIN and state must come from her own communication address, not
            // from the policy holder's.
            Assert.Equal("560001", fields["LifeInsuredCommuPIN"]);
            Assert.Equal("Karnataka", fields["LifeInsuredCommuState"]);
        }

        [Fact]
        public void Form340LifeAssuredPickerCancelledAfterAnotherGroupLeavesTheBoxEmpty()
        {
            // A life assured is first picked in G001, then the group changes to G440.
            MagicForms form = Members(WithAgent("Form 340-Proposal For Insurance of Another Person"), "Aarav Sharma");
            Pick(form, "uBtnGroupPopup", "GrouCode", "G440");
            // The queued answer cancels the next picker instead of choosing a row.
            Ui.Answer<PopUp>(p => Ui.Press(p, "ubtnCancel"));

            Ui.Click(form, "uBtnLifeAssured");

            // The combo must be empty after the cancel: the G001 pick does not survive the group
            // change.
            Assert.Null(Ui.Get<Infragistics.Win.UltraWinEditors.UltraComboEditor>(form, "ucmbLifeAssured").Value);
        }

        [Fact]
        public void JeevanRakshakFillsProposerPoliciesAndFamily()
        {
            MagicForms form = Members(WithAgent("JEEVAN RAKSHAK-PROPOSAL FORM"), "Ramesh Kumar Sharma");
            // Policies fill the numbered slots in the order they are ticked, so the second ticked
            // policy lands in Policy2.
            Existing(form, "PolicyNo", "951234567", "951234568");

            Dictionary<string, string> fields = Process(form);

            Assert.Equal("RAMESH KUMAR SHARMA", fields["ProposerName"]);
            Assert.Equal(FilledPdf.Age(1975, 6, 15), fields["ProposerAge"]);
            Assert.Equal("89A", fields["BranchCode"]);
            Assert.Equal("500000", fields["Policy1ABRider"]);
            Assert.Equal("951234568", fields["Policy2No"]);
            // A dead family member gets the age at death in the AgeDead field.
            Assert.Equal("Dead", fields["FamilyMember1LivDead"]);
            Assert.Equal("78", fields["FamilyMember1AgeDead"]);
        }

        [Fact]
        public void Form60FillsTheMember()
        {
            MagicForms form = Members(Ui.Choose("Form 60-61"), "Sunita Sharma");

            Dictionary<string, string> fields = Process(form);

            Assert.Equal("Sunita Sharma", fields["LifeInsuredFullName"]);
            Assert.Equal("300000", fields["LifeInsuredAnnuInc"]);
            Assert.Equal("Pune", fields["Place"]);
        }

        [Fact]
        public void Form300FillsTheMemberAgentAndExistingPolicies()
        {
            // This description also ends with a space, as the combo entry does.
            MagicForms form = Members(WithAgent("Form 300-Proposal Form "), "Ramesh Kumar Sharma");
            Existing(form, "PolicyNo", "951234567", "951234568");

            Dictionary<string, string> fields = Process(form);

            Assert.Equal("Ramesh", fields["LifeInsuredFirstName"]);
            Assert.Equal(FilledPdf.Date(1975, 6, 15), fields["LifeInsuredDOB"]);
            // The age lands in a field named Text10, next to the date of birth.
            Assert.Equal(FilledPdf.Age(1975, 6, 15), fields["Text10"]);
            Assert.Equal(FilledPdf.Date(2025, 5, 10), fields["BOC1Date"]);
            Assert.Equal("0123456Y", fields["AgentCode"]);
            Assert.Equal("Ramesh Kumar Sharma", fields["NameOfInsurer2"]);
            // Plan and term are joined with a slash, even when the term is 0.
            Assert.Equal("857/0", fields["Policy2Plan"]);
            Assert.Equal(FilledPdf.Date(2023, 7, 1), fields["Policy2CommencementDate"]);
            Assert.Equal("Brother", fields["FamilyMember3"]);
        }

        [Fact]
        public void Form440FillsProposerAnnuitantsAndAges()
        {
            // With the G001 member, a second annuitant is expected.
            MagicForms form = Members(WithAgent("Form 440 - Jeevan Akshay VII Proposal"), "Ramesh Kumar Sharma");
            Existing(form, "PolicyNo", "951234568");

            Dictionary<string, string> fields = Process(form);

            Assert.Equal("951234568", fields["PolicyNo"]);
            Assert.Equal(FilledPdf.Age(1975, 6, 15), fields["ProposerAge"]);
            Assert.Equal("Sunita Sharma", fields["Annuitant2Name"]);
            Assert.Equal(FilledPdf.Age(1978, 9, 2), fields["Annuitant2Age"]);
            Assert.Equal("Prakash Joshi", fields["AgentName"]);
            Assert.Equal("951234568", fields["Policy1No"]);

            // a single-life annuity: no second annuitant
            form = WithAgent("Form 440 - Jeevan Akshay VII Proposal");
            // Group G440 is picked directly; its member row has no SpouseMembID.
            Pick(form, "uBtnGroupPopup", "GrouCode", "G440");
            Pick(form, "uBtnLifeAssured", "FullName", "Anil Kulkarni");
            // Policy 440000001 is the one inserted by the static constructor.
            Existing(form, "PolicyNo", "440000001");

            fields = Process(form);

            Assert.Equal("440000001", fields["PolicyNo"]);
            Assert.Equal(FilledPdf.Age(1958, 2, 20), fields["ProposerAge"]);
            // With no spouse, the second annuitant's keys are absent from the result, not filled
            // with empty text.
            Assert.False(fields.ContainsKey("Annuitant2Name"));
            Assert.False(fields.ContainsKey("Annuitant2Age"));
        }

        [Fact]
        public void AadhaarPanIndividualFillsTheMembersPolicies()
        {
            MagicForms form = WithAgent("Aadhaar-PAN Link (Individual)");
            // The life assured is picked without first picking a group.
            Pick(form, "uBtnLifeAssured", "FullName", "Ramesh Kumar Sharma");
            // This form's grid names the column "Policy No", with a space.
            Existing(form, "Policy No", "951234567", "951234568");

            Dictionary<string, string> fields = Process(form);

            Assert.Equal("ABCPS1234K", fields["PolicyHoldPANNo"]);
            Assert.Equal("123412341234", fields["PolicyHoldAadharNo"]);
            Assert.Equal("Pune City Branch 9A", fields["BranchName"]);
            // The branch name is also written into the prev_pol_name_1 field.
            Assert.Equal("Pune City Branch 9A", fields["ipr_L_prev_pol_name_1"]);
            Assert.Equal(FilledPdf.Date(2015, 3, 10), fields["Policy1CommencementDate"]);
            // Text52 is expected to read 2, with two policies ticked.
            Assert.Equal("2", fields["Text52"]);
            Assert.Equal("951234568", fields["Policy2No"]);
        }

        /// <summary>MagicFormBL.GetData as PopulateResult calls it, on the main window's connections.</summary>
        private static DataTable GetData(string type, object criteria, string agent, string subType)
        {
            // A running main window is needed only for its private connection, path and password
            // fields, which Ui.Get reads by reflection.
            MagicForms form = Ui.Start();
            // MagicFormBL's constructor is non-public, so Activator.CreateInstance is used with
            // NonPublic binding flags. Its four arguments are passed in the order the fields are
            // read.
            var bl = (MagicFormBL)Activator.CreateInstance(typeof(MagicFormBL), BindingFlags.Instance | BindingFlags.NonPublic, null,
                new[] { Ui.Get<object>(form, "con"), Ui.Get<object>(form, "cnnVmpsys"), Ui.Get<object>(form, "appPath"), Ui.Get<object>(form, "vmpPass") }, null);
            // The selections come as empty tables, and the policy holder and group code as null,
            // so only the type, criteria, agent and subtype drive the result.
            return bl.GetData(new Dictionary<string, object>
            {
                { "Type", type }, { "Criteria", criteria }, { "AgentCode", agent }, { "SelectedPolicies", new DataTable() },
                { "PolicyHolder", null }, { "SubType", subType }, { "SelectedAgency", new DataTable() }, { "SelectedGroupCode", null }
            });
        }

        [Theory]
        [InlineData("MemberAgentDetails", "Z999", "Agent", 1, "")]              // agent not in AgMast: the agent columns stay empty
        [InlineData("PolicyAgentDetails", "Z999", "Agent", 0, "")]              // policy of another agent: no row, nothing to fill
        [InlineData("Form60-61", "A001", "", 1, null)]                          // agent box hidden: no agent columns
        [InlineData("AadharPAN", "A001", "Agent", 3, null)]                     // one row per policy, the branch from the selection: no agent query
        public void AgentColumnsComeOnlyWithTheAgentBoxAndItsAgent(string type, string agent, string subType, int rows, string agentName)
        {
            // PolicyAgentDetails takes a policy number as its criteria; every other case passes
            // the integer 1.
            object criteria = type == "PolicyAgentDetails" ? (object)"951234567" : 1;

            DataTable result = GetData(type, criteria, agent, subType);

            Assert.Equal(rows, result.Rows.Count);
            // Whether an AgentName column exists at all is the main check. Null in the data row
            // means the column must be missing, while an empty string means the column is there
            // but blank.
            Assert.Equal(agentName != null, result.Columns.Contains("AgentName"));
            // For Z999, an agent missing from AgMast, MemberAgentDetails still returns one row,
            // with AgentName blank.
            if (rows > 0 && agentName != null) Assert.Equal(agentName, Convert.ToString(result.Rows[0]["AgentName"]));
            // Month holds the current month as two digits; for March, ToString("d2") gives "03".
            if (rows > 0) Assert.Equal(DateTime.Now.Month.ToString("d2"), result.Rows[0]["Month"]);
        }
    }
}
