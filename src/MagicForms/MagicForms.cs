/*
 * Lets the user pick a PDF form template, collect the people and policies it needs, and write
 * database values into the template's AcroForm fields with iTextSharp, then open the filled copy.
 * Load opens two OleDb connections and lists the templates. Choosing a template resets the
 * selections, and SetFlowLayoutProperty turns the template's Category into the internal category
 * string, shows the matching filter groups and resizes the form. Popup buttons fill the combos and
 * the shared tables dtSelectedPolicies, dtMembers and dtFamilyHistory. Process runs CheckValid,
 * then PopulateResult, which asks MagicFormBL.GetData for data and either calls FillPDF once per
 * form or runs a BackgroundWorker whose ProcessPDF writes bulk files through FillPDFForAadhaarPAN
 * or FillPDFForNeft.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration;
using System.Data.OleDb;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Infragistics.Win.Misc;
using iTextSharp.text.pdf;
using MagicForms.Properties;
using System.IO;
using System.Diagnostics;
using System.Data;
using Bralerio.Shared;
using System.Linq.Expressions;



namespace MagicForms
{
    public partial class MagicForms : System.Windows.Forms.Form
    {
        #region Users Variables

        /// <summary>
        /// Internal form key assigned only by SetFlowLayoutProperty, from the template row's
        /// Category column (for example "A/P" becomes "PolicyAgentDetails"). PopulateResult,
        /// FillPDF, the popup handlers and uBtnSelect_Click all branch on this string, so it must
        /// match exactly in every comparison.
        /// </summary>
        private string category = string.Empty;
        /// <summary>
        /// Stays string.Empty in this class; uBtnGroupPopup_Click passes it to
        /// MultiplePolicySelction as the group-code argument.
        /// </summary>
        private string GroupCode = string.Empty;
        /// <summary>
        /// Output folder chosen by FillPDFForAadhaarPAN or FillPDFForNeft on the worker thread.
        /// PopulateResult reads it after the loading dialog closes, to build its summary message
        /// and to open the folder.
        /// </summary>
        private string subPath = string.Empty;
        /// <summary>
        /// Install folder read from the registry "Path" value, or C:\VMPRO\ when that is missing or
        /// empty; passed on to MagicFormBL and MultiplePolicySelction.
        /// </summary>
        private string appPath = string.Empty;
        /// <summary>
        /// Folder whose Data subfolder holds Vmp.accdb, which is the database behind con.
        /// </summary>
        private string appPathVmp = string.Empty;
        /// <summary>
        /// Parts of the decrypted credential string after splitting on '~': index 0 fills the
        /// password slot of con's connection string, index 1 that of cnnVmpsys. The whole array
        /// also goes to MagicFormBL and the selection screens.
        /// </summary>
        string[] vmpPass = null;
        /// <summary>
        /// Main data connection, built in CreateConnection but not opened there; every
        /// OleDbDataAdapter in this class and the LookUp, PopUp and selection screens use it.
        /// </summary>
        private OleDbConnection con = null;
        /// <summary>
        /// Second connection, built from the same connection-string template with the second
        /// password part, and passed alongside con to LookUp, MagicFormBL and
        /// MultiplePolicySelction.
        /// </summary>
        private OleDbConnection cnnVmpsys=null;
        /// <summary>
        /// Result of the last validation pass: CheckValid sets it to true, and
        /// ultraValidator1_ValidationError clears it while Validate runs, so ubtnProcess_Click can
        /// read it right afterwards.
        /// </summary>
        private bool isValid = true;
        /// <summary>
        /// The DataSource of ucmbPDF, one row per template with at least Value and Category
        /// columns; stays null when the templates folder does not exist.
        /// </summary>
        private DataTable dtFormDetails = null;
        /// <summary>
        /// Policies picked in MultiplePolicySelction. It becomes an empty table on every template
        /// change, ProcessPDF swaps in per-member subsets while it works, and FillPDF may replace
        /// it with a copy sorted by FamilyCode.
        /// </summary>
        private DataTable dtSelectedPolicies = null;
        /// <summary>
        /// Agency rows from the multi-select agent screen; their AgencyCd values are shown
        /// comma-joined in ucmbAgent and the table goes to GetData as "SelectedAgency".
        /// </summary>
        private DataTable dtSelectedAgency = null;
        /// <summary>
        /// Group rows returned by the multi-select group screen; only their codes are copied into
        /// ucmbGroupCode's text.
        /// </summary>
        private DataTable dtSelectedGroupCode = null;
        /// <summary>
        /// Member detail rows from MagicFormBL.GetMemberDetails. FillPDF writes one set of
        /// LifeInsured fields per row, and uBtnSelect_Click and GetFamilyHistory join their MembID
        /// values into comma lists.
        /// </summary>
        private DataTable dtMembers = null;
        /// <summary>
        /// Family history rows from MagicFormBL.GetFamilyHistory, with Relation, PresAge, DeatAge,
        /// Health and DeatCase columns that FillPDF reorders and writes to FamilyMember fields.
        /// </summary>
        private DataTable dtFamilyHistory = null;
        /// <summary>
        /// Modal progress dialog shown while backgroundWorker1 runs;
        /// backgroundWorker1_RunWorkerCompleted closes it.
        /// </summary>
        Loading loadingForm = null;
        /// <summary>
        /// Text of the last member chosen in GroupMembersPopup; once it is non-null, picking a life
        /// assured also loads the family history.
        /// </summary>
        string plifeassured = null;
        /// <summary>
        /// FamilyCode of the first policy of the current NEFT batch; FillPDF keeps adding policies
        /// while the sorted rows share this code.
        /// </summary>
        private string familyCode = null;
        /// <summary>
        /// Cursor into the FamilyCode-sorted dtSelectedPolicies for MemberBankDetails.
        /// ubtnProcess_Click resets it to 0, and FillPDF moves it forward by the number of policies
        /// it placed on each form, so the next form starts at the first policy not yet written.
        /// </summary>
        private int rowNo = 0;

        #endregion

        #region Constructor

        public MagicForms()
        {
            InitializeComponent();
        }
        #endregion

        #region Events

        /// <summary>
        /// Runs once when the form opens, and the order matters: the connections must exist before
        /// FillCombo, because LookUp is built from them.
        /// </summary>
        private void MagicForms_Load(object sender, EventArgs e)
        {
            this.Icon = Resources.MagicFormsicon2;
            CreateConnection();
            // Empty tables rather than null, so later checks such as dtMembers.Rows.Count work
            // before the user selects anything.
            dtSelectedPolicies = new DataTable();
            dtSelectedAgency = new DataTable();
            dtSelectedGroupCode = new DataTable();
            dtMembers = new DataTable();
            // Lists the templates and sets dtFormDetails, which SetFlowLayoutProperty needs in
            // order to read a template's Category.
            FillCombo(LookUpType.Pdf);
            // Hides every filter group until a template is chosen, leaving only the PDF Options
            // box.
            SetVisibleProperty(false, false, false, false, false, false, false, false);
            // A 100-pixel panel shows just the PDF Options group, which is 54 pixels high at y =
            // 3; each template branch enlarges it later.
            setControlsSize(100, 140);
            StartPosition = FormStartPosition.CenterScreen;
        }



        /// <summary>
        /// Sets the visible property of the group box.
        /// </summary>
        /// <param name="forGrpPolicy">Visible property of the Policy group box.</param>
        /// <param name="forGrpMember">Visible property of the Member group box.</param>
        /// <param name="forAgent">Visible property of the Agent group box.</param>
        /// <param name="forProposal">Visible property of the Proposal group box.</param>
        /// <param name="forGrpMembers">Visible property of the Members group box.</param>
        /// <param name="forGrpExistingPoli">Visible property of the Existing policies group box.</param>
        private void SetVisibleProperty(bool forGrpPolicy, bool forGrpMember, bool forAgent, bool forProposal,
                                        bool forGrpMembers, bool forGrpExistingPoli, bool forGrpPolicyHolder,bool forGrpLifeAssured)
        {
            // Parameters map to group boxes by position, not by name: forGrpMember shows uGrpGroup
            // (the group code box), forGrpMembers shows uGrpMembers (the member Select button),
            // and the last two show the policy holder and life assured rows.
            this.uGrpPolicy.Visible = forGrpPolicy;
            this.uGrpGroup.Visible = forGrpMember;
            this.uGrpProposer.Visible = forProposal;
            this.uGrpAgent.Visible = forAgent;
            this.uGrpExistingPolicies.Visible = forGrpExistingPoli;
            this.uGrpMembers.Visible = forGrpMembers;
            this.uGrpPolicyHolder.Visible = forGrpPolicyHolder;
            this.GrpLifeAssured.Visible = forGrpLifeAssured;
        }

        /// <summary>
        /// Sets the width and height of the panel. 
        /// </summary>
        /// <param name="panelHeight"></param>
        /// <param name="formHeight"></param>
        private void setControlsSize(int panelHeight, int formHeight)
        {
            // Only the heights vary; the width stays at 444. Groups that the flow panel cannot fit
            // inside the shorter panel are clipped from view rather than rearranged.
            ultraPanel1.Height = panelHeight;
            this.Size = new System.Drawing.Size(444, formHeight);
        }

        /// <summary>
        /// Shows Appropriate groupbox based on the selected pdf file.
        /// </summary>
        private void SetFlowLayoutProperty()
        {
            // Looks up the chosen template's Category and sets up the form for it: every branch
            // sets category, loads the combos that the visible groups need, picks the visible
            // groups, and sizes the panel and form.
            DataRow[] dr = null;
            try
            {
                // Finds the template row whose Value equals the combo's Value; FillPDF later opens
                // that same Value with PdfReader, so it is the template's file path.
                dr = dtFormDetails.Select(string.Format("Value='{0}'", ucmbPDF.Value.ToString()));
                // When no row matches, the form keeps its previous layout and category.
                if (dr.Length > 0)
                {
                    // Bulk Aadhaar-PAN linking: shows the group, agent and existing-policies
                    // boxes, and its Process run goes through the background worker in
                    // PopulateResult.
                    if (dr[0]["Category"].ToString() == "AadharPANLink")
                    {
                        this.ultraValidator1.ValidationError += new ValidationErrorHandler(ultraValidator1_ValidationError);
                        // Clears all six criteria combos again, even though ucmbPDF_ValueChanged
                        // already cleared them before calling here.
                        RefreshControls();
                        FillCombo(LookUpType.Agent);
                        category = "AadharPANLink";
                        // Argument order is policy, group, agent, proposal, members, existing
                        // policies, policy holder, life assured; here the group, agent and
                        // existing-policies boxes are shown.
                        SetVisibleProperty(false, true, true, false, false, true, false,false);
                        setControlsSize(350, 290);
                    }
                    else if (dr[0]["Category"].ToString() == "AadharPAN")
                    {
                        this.ultraValidator1.ValidationError += new ValidationErrorHandler(ultraValidator1_ValidationError);
                        FillCombo(LookUpType.Agent);
                        category = "AadharPAN";
                        FillCombo(LookUpType.Member);
                        SetVisibleProperty(false, false, true, false, false, true, false, true);
                        setControlsSize(250, 290);
                    }
                    else if (dr[0]["Category"].ToString() == "P")
                    {
                        this.ultraValidator1.ValidationError -= new ValidationErrorHandler(ultraValidator1_ValidationError);
                        category = "Policies";
                        SetVisibleProperty(false, false, false, false, false, true, false,false);
                        this.uBtnSelect.Enabled = true;
                        setControlsSize(250, 290);
                    }
                    else if (dr[0]["Category"].ToString() == "A/P")
                    {
                        this.ultraValidator1.ValidationError += new ValidationErrorHandler(ultraValidator1_ValidationError);
                        FillCombo(LookUpType.Agent);
                        category = "PolicyAgentDetails";
                        SetVisibleProperty(true, false, true, false, false, false, false,false);
                        setControlsSize(220, 260);
                    }
                    else if (dr[0]["Category"].ToString() == "A/Pro")
                    {
                        this.ultraValidator1.ValidationError += new ValidationErrorHandler(ultraValidator1_ValidationError);
                        FillCombo(LookUpType.Agent);
                        category = "ProposalAgentDetails";
                        SetVisibleProperty(false, false, true, true, false, false, false,false);
                        setControlsSize(220, 260);
                    }
                    else if (dr[0]["Category"].ToString() == "M")
                    {
                        this.ultraValidator1.ValidationError += new ValidationErrorHandler(ultraValidator1_ValidationError);
                        category = "MemberBankDetails";
                        FillCombo(LookUpType.Member);
                        SetVisibleProperty(false, true, true, false, true, true, false,false);
                        setControlsSize(290, 330);
                    }
                    else if (dr[0]["Category"].ToString() == "A/M" || dr[0]["Category"].ToString() == "Form440")
                    {
                        this.ultraValidator1.ValidationError += new ValidationErrorHandler(ultraValidator1_ValidationError);
                        FillCombo(LookUpType.Agent);
                        if (dr[0]["Category"].ToString() == "A/M")
                        {
                            category = "MemberAgentDetails";
                        }
                        else
                        {
                            category = "Form440";
                        }
                        FillCombo(LookUpType.Member);
                        SetVisibleProperty(false, true, true, false, false, true, false, true);
                        setControlsSize(290, 330);
                    }
                    else if (dr[0]["Category"].ToString() == "PolicyHolder/Proposer")
                    {
                        this.ultraValidator1.ValidationError += new ValidationErrorHandler(ultraValidator1_ValidationError);
                        FillCombo(LookUpType.Agent);
                        category = "Form340";
                        FillCombo(LookUpType.Member);
                        SetVisibleProperty(false, true, true, false, false, true, true, true);
                        setControlsSize(320, 360);
                    }
                    else if (dr[0]["Category"].ToString() == "Health Plan")
                    {
                        this.ultraValidator1.ValidationError += new ValidationErrorHandler(ultraValidator1_ValidationError);
                        FillCombo(LookUpType.Agent);
                        category = "Health Plan";
                        FillCombo(LookUpType.Member);
                        SetVisibleProperty(false, true, true, false, true, false, false,true);
                        setControlsSize(280, 320);
                    }
                    else if (dr[0]["Category"].ToString() == "MHR-A")
                    {
                        this.ultraValidator1.ValidationError += new ValidationErrorHandler(ultraValidator1_ValidationError);
                        FillCombo(LookUpType.Agent);
                        category = "MHR-A";
                        FillCombo(LookUpType.Member);
                        SetVisibleProperty(false, true, false, false, false, false, true, true);
                        setControlsSize(215, 255);
                    }
                    else if (dr[0]["Category"].ToString() == "Form 360")
                    {
                        this.ultraValidator1.ValidationError += new ValidationErrorHandler(ultraValidator1_ValidationError);
                        FillCombo(LookUpType.Agent);
                        category = "Form360";
                        FillCombo(LookUpType.Member);
                        SetVisibleProperty(false, true, true, false, false, true,true,true);
                        setControlsSize(315, 355);
                    }
                    else if (dr[0]["Category"].ToString() == "MHR-B")
                    {
                        this.ultraValidator1.ValidationError += new ValidationErrorHandler(ultraValidator1_ValidationError);
                        FillCombo(LookUpType.Agent);
                        category = "MHR-B";
                        FillCombo(LookUpType.Member);
                        SetVisibleProperty(false, true, false, false, false, false, false, true);
                        setControlsSize(185, 225);
                    }
                    else if (dr[0]["Category"].ToString() == "JEEVAN RAKSHAK")
                    {
                        this.ultraValidator1.ValidationError += new ValidationErrorHandler(ultraValidator1_ValidationError);
                        FillCombo(LookUpType.Agent);
                        category = "JEEVAN RAKSHAK";
                        FillCombo(LookUpType.Member);
                        SetVisibleProperty(false, true, true, false, false, true, false,true);
                        setControlsSize(280, 320);
                    }
                    else if (dr[0]["Category"].ToString() == "CIRB2")
                    {
                        this.ultraValidator1.ValidationError += new ValidationErrorHandler(ultraValidator1_ValidationError);
                        FillCombo(LookUpType.Agent);
                        category = "CIRB2";
                        FillCombo(LookUpType.Member);
                        SetVisibleProperty(false,false,true,false,false,true,false,false);
                        setControlsSize(220, 260);
                    }
                    else if (dr[0]["Category"].ToString() == "A-EC")
                    {
                        this.ultraValidator1.ValidationError += new ValidationErrorHandler(ultraValidator1_ValidationError);
                        FillCombo(LookUpType.Agent);
                        category = "A-EC";
                        FillCombo(LookUpType.Member);
                        SetVisibleProperty(false, true, true, false, false, true,false,true);
                        setControlsSize(285, 325);
                    }
                    else if (dr[0]["Category"].ToString() == "Form3179")
                    {
                        this.ultraValidator1.ValidationError += new ValidationErrorHandler(ultraValidator1_ValidationError);
                        FillCombo(LookUpType.Agent);
                        category = "Form3179";
                        SetVisibleProperty(false,false,true,true,false,false,false,false);
                        setControlsSize(220, 260);
                    }
                    else if (dr[0]["Category"].ToString() == "Form 905")
                    {
                        this.ultraValidator1.ValidationError += new ValidationErrorHandler(ultraValidator1_ValidationError);
                        FillCombo(LookUpType.Agent);
                        category = "Form905";
                        FillCombo(LookUpType.Member);
                        SetVisibleProperty(false, false, true, true, false, false, false, false);
                        setControlsSize(220, 260);
                    }
                    else if (dr[0]["Category"].ToString() == "Revised_300")
                    {
                        this.ultraValidator1.ValidationError += new ValidationErrorHandler(ultraValidator1_ValidationError);
                        FillCombo(LookUpType.Agent);
                        category = "Revised_300";
                        SetVisibleProperty(false, false, true, true, false, false, false, false);
                        setControlsSize(220, 260);
                    }
                    else if (dr[0]["Category"].ToString() == "Revised_340")
                    {
                        this.ultraValidator1.ValidationError += new ValidationErrorHandler(ultraValidator1_ValidationError);
                        FillCombo(LookUpType.Agent);
                        category = "Revised_340";
                        SetVisibleProperty(false, false, true, true, false, false, false, false);
                        setControlsSize(220, 260);
                    }
                    else if (dr[0]["Category"].ToString() == "DeathClaim")
                    {
                        this.ultraValidator1.ValidationError += new ValidationErrorHandler(ultraValidator1_ValidationError);
                        RefreshControls();
                        FillCombo(LookUpType.Agent);
                        category = "DeathClaim";
                        SetVisibleProperty(false, true, true, false, true, true, false, false);
                        setControlsSize(290, 330);
                    }
                    else if (dr[0]["Category"].ToString() == "Form60-61")
                    {
                        this.ultraValidator1.ValidationError += new ValidationErrorHandler(ultraValidator1_ValidationError);
                        FillCombo(LookUpType.Agent);
                        category = "Form60-61";
                        FillCombo(LookUpType.Member);
                        SetVisibleProperty(false, true, false, false, false, false, false, true);
                        setControlsSize(185, 225);
                    }
                    else if (dr[0]["Category"].ToString() == "LoanForm5196")
                    {
                        this.ultraValidator1.ValidationError += new ValidationErrorHandler(ultraValidator1_ValidationError);
                        FillCombo(LookUpType.Agent);
                        category = "LoanForm5196";
                        FillCombo(LookUpType.Member);
                        SetVisibleProperty(false, false, true, false, false, true, false, true);
                        setControlsSize(250, 290);
                    }
                    else if (dr[0]["Category"].ToString() == "ClaimForm3816")
                    {
                        this.ultraValidator1.ValidationError += new ValidationErrorHandler(ultraValidator1_ValidationError);
                        RefreshControls();
                        FillCombo(LookUpType.Agent);
                        category = "ClaimForm3816";
                        SetVisibleProperty(false,true,true,false,false,true,false,false);
                        setControlsSize(350,290);
                    }
                    else if (dr[0]["Category"].ToString() == "SB5180")
                    {
                        this.ultraValidator1.ValidationError += new ValidationErrorHandler(ultraValidator1_ValidationError);
                        FillCombo(LookUpType.Agent);
                        category = "SB5180";
                        FillCombo(LookUpType.Member);
                        SetVisibleProperty(false, false, true, false, false, true, false, true);
                        setControlsSize(250, 290);
                    }
                    else if (dr[0]["Category"].ToString() == "DeathClaim3783")
                    {
                        this.ultraValidator1.ValidationError += new ValidationErrorHandler(ultraValidator1_ValidationError);
                        FillCombo(LookUpType.Agent);
                        category = "DeathClaim3783";
                        FillCombo(LookUpType.Member);
                        SetVisibleProperty(false, false, true, false, false, true, false, true);
                        setControlsSize(250, 290);
                    }
                    else if (dr[0]["Category"].ToString() == "MaturityClaim3825")
                    {
                        this.ultraValidator1.ValidationError += new ValidationErrorHandler(ultraValidator1_ValidationError);
                        FillCombo(LookUpType.Agent);
                        category = "MaturityClaim3825";
                        FillCombo(LookUpType.Member);
                        SetVisibleProperty(false, false, true, false, false, true, false, true);
                        setControlsSize(250, 290);
                    }
                    else if (dr[0]["Category"].ToString() == "AnnuityExistingCert")
                    {
                        this.ultraValidator1.ValidationError += new ValidationErrorHandler(ultraValidator1_ValidationError);
                        RefreshControls();
                        FillCombo(LookUpType.Agent);
                        category = "AnnuityExistingCert";
                        SetVisibleProperty(false, true, true, false, true, true, false, false);
                        setControlsSize(290, 330);
                    }
                    else if (dr[0]["Category"].ToString() == "Form3762")
                    {
                        this.ultraValidator1.ValidationError += new ValidationErrorHandler(ultraValidator1_ValidationError);
                        FillCombo(LookUpType.Agent);
                        category = "Form3762";
                        FillCombo(LookUpType.Member);
                        SetVisibleProperty(false, false, true, false, false, true, false, true);
                        setControlsSize(250, 290);
                    }
                    else if (dr[0]["Category"].ToString() == "JeevanShanti")
                    {
                        this.ultraValidator1.ValidationError += new ValidationErrorHandler(ultraValidator1_ValidationError);
                        RefreshControls();
                        FillCombo(LookUpType.Agent);
                        category = "JeevanShanti";
                        SetVisibleProperty(false, true, true, false, true, true, false, false);
                        setControlsSize(290, 330);
                    }
                    else if (dr[0]["Category"].ToString() == "Form5194")
                    {
                        this.ultraValidator1.ValidationError += new ValidationErrorHandler(ultraValidator1_ValidationError);
                        RefreshControls();
                        FillCombo(LookUpType.Agent);
                        category = "Form5194";
                        SetVisibleProperty(false, true, true, false, true, true, false, false);
                        setControlsSize(290, 330);
                    }
                    else if (dr[0]["Category"].ToString() == "Form842")
                    {
                        this.ultraValidator1.ValidationError += new ValidationErrorHandler(ultraValidator1_ValidationError);
                        RefreshControls();
                        FillCombo(LookUpType.Agent);
                        category = "Form842";
                        SetVisibleProperty(false, true, true, false, true, true, false, false);
                        setControlsSize(290, 330);
                    }
                    else if (dr[0]["Category"].ToString() == "Form506")
                    {
                        this.ultraValidator1.ValidationError += new ValidationErrorHandler(ultraValidator1_ValidationError);
                        RefreshControls();
                        FillCombo(LookUpType.Agent);
                        category = "Form506";
                        SetVisibleProperty(false, true, true, false, true, true, false, false);
                        setControlsSize(290, 330);
                    }
                    else if (dr[0]["Category"].ToString() == "Form507")
                    {
                        this.ultraValidator1.ValidationError += new ValidationErrorHandler(ultraValidator1_ValidationError);
                        RefreshControls();
                        FillCombo(LookUpType.Agent);
                        category = "Form507";
                        SetVisibleProperty(false, true, true, false, true, true, false, false);
                        setControlsSize(290, 330);
                    }
                    else if (dr[0]["Category"].ToString() == "Form508")
                    {
                        this.ultraValidator1.ValidationError += new ValidationErrorHandler(ultraValidator1_ValidationError);
                        RefreshControls();
                        FillCombo(LookUpType.Agent);
                        category = "Form508";
                        SetVisibleProperty(false, true, true, false, true, true, false, false);
                        setControlsSize(290, 330);
                    }
                }
            }
            catch (Exception)
            {
                // Rethrows the exception with its original stack, so the error reaches the calling
                // event handler unchanged.
                throw;
            }
        }

        /// <summary>
        /// Creates Connection Object and Sets the Connection String for the connection object.
        /// </summary>
        private void CreateConnection()
        {
            // Builds both connection strings from one configuration template, using the decrypted
            // credential parts and database paths taken from the registry.
            string source = string.Empty;
            string sourceMaster = string.Empty;
            string strProtect = string.Empty;
            string vmppath = string.Empty;
            string vmpPath_Sys = string.Empty;


            CYRAVANEncryption.clsProtect objProtect = null;
            CyravanMagicPlan.clsMagicPlan objLicPlan = null;
            try
            {
                objLicPlan = new CyravanMagicPlan.clsMagicPlan();
                objProtect = new CYRAVANEncryption.clsProtect();
                // The key may be absent; regkey is then null and the path lookups below fall back
                // to C:\VMPRO\.
                Microsoft.Win32.RegistryKey regkey =
                   Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Bralerio\Visual LIC");

                // The key must be set before DecryptURL runs, because the decryption below depends
                // on it.
                objProtect.SecretKey = "<SECRET_KEY>";
                strProtect = objProtect.DecryptURL(objLicPlan.getPlanName("<PLAN_KEY>"));
                // At least two '~'-separated parts are needed: index 0 goes into the main
                // connection string and index 1 into the system one, and fewer parts makes the
                // second string.Format index out of range.
                vmpPass = strProtect.Split('~');
                
                #region Registry For Vmp

                if (regkey != null)
                {
                    // Passing string.Empty as the default means a missing "Path" value gives an
                    // empty string rather than null, so ToString cannot fail.
                    appPathVmp = regkey.GetValue("Path", string.Empty).ToString();
                    if (appPathVmp == "")
                    {
                        appPathVmp = "C:\\VMPRO\\";
                    }
                }

                // Also covers a null regkey, since the block above is then skipped.
                if (appPathVmp == "")
                {
                    appPathVmp = @"C:\VMPRO\";
                }

                #endregion
                
                // With the default folder this gives C:\VMPRO\Data\Vmp.accdb.
                vmppath = appPathVmp + @"Data\Vmp.accdb";
                vmpPath_Sys = appPath + @"Data\Vmpsys.accdb";

                // The "VMP-ConnStr" entry is a format string: {0} takes the database file path and
                // {1} the password.
                source = ConfigurationManager.ConnectionStrings["VMP-ConnStr"].ToString();
                source = string.Format(source, vmppath, vmpPass[0]);

                sourceMaster = ConfigurationManager.ConnectionStrings["VMP-ConnStr"].ToString();
                sourceMaster = string.Format(sourceMaster, vmpPath_Sys, vmpPass[1]);

                // The connections are only constructed here; OleDbDataAdapter.Fill opens a closed
                // connection and closes it again, so the rest of the class never opens them
                // explicitly.
                con = new OleDbConnection(source);
                cnnVmpsys = new OleDbConnection(sourceMaster);

                 #region Registry For magicforms
               

                if (regkey != null)
                {
                    // Repeats the same registry read, this time for appPath, which MagicFormBL and
                    // the selection screens receive.
                    appPath = regkey.GetValue("Path", string.Empty).ToString();
                    if (appPath == "")
                    {
                        appPath = "C:\\VMPRO\\";
                    }
                }

                if (appPath == "")
                {
                    appPath = @"C:\VMPRO\";
                }

                #endregion
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Fills the Combo box with Specfied details
        /// </summary>
        /// <param name="lookUpType">Type of lookup to be performed</param>
        private void FillCombo(LookUpType lookUpType)
        {
            // Fills one or two combos through a new LookUp built on both connections; the lookup
            // type decides which combos and what source.
            StringBuilder strPath = null;
            LookUp look_Up = null;
            try
            {
                look_Up = new LookUp(con, cnnVmpsys);
                switch (lookUpType)
                {
                    case LookUpType.Pdf:
                        strPath = new StringBuilder();
                        strPath.Append(System.Configuration.ConfigurationManager.AppSettings["SourcePath"]);
                        // For example, a SourcePath of D:\Forms gives D:\Forms\Policies as the
                        // template folder.
                        strPath = new StringBuilder(Path.Combine(strPath.ToString(), "Policies"));
                        // When the folder is missing, ucmbPDF stays empty and dtFormDetails stays
                        // null.
                        if (System.IO.Directory.Exists(strPath.ToString()))
                        {
                            look_Up.FillCombo(ucmbPDF, lookUpType, strPath.ToString());
                            // LookUp binds a DataTable to ucmbPDF, and it is kept so template rows
                            // can be found by Value later.
                            dtFormDetails = (DataTable)ucmbPDF.DataSource;
                        }
                        break;
                    // Customer names and policies share the same combo, ucmbCustPoli.
                    case LookUpType.CustomerName:
                    case LookUpType.Policies:
                        look_Up.FillCombo(ucmbCustPoli, lookUpType,"");
                        break;
                    // One member lookup fills both the life assured and the policy holder combos,
                    // so both offer the same list.
                    case LookUpType.Member:
                        look_Up.FillCombo(ucmbLifeAssured, lookUpType,"");
                        look_Up.FillCombo(ucmbPolicyHolder, lookUpType,"");
                        break;
                    case LookUpType.Agent:
                        look_Up.FillCombo(ucmbAgent, lookUpType,"");
                        break;
                }
            }
            catch
            {
                throw;
            }
            finally
            {
                strPath = null;
            }

            
        }

        /// <summary>
        /// Performs Validations and Populate the result in Textboxes / Variables.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ubtnProcess_Click(object sender, EventArgs e)
        {
            try
            {
                // CheckValid runs the validator; any failure raises ValidationError, which clears
                // isValid before this check reads it.
                CheckValid();
                if (!isValid) return;
                // Restarts the NEFT batch cursor, so FillPDF begins again with the first sorted
                // policy on every Process click.
                rowNo = 0;
                PopulateResult();
            }
            catch (Exception)
            {
                throw;
            }
        }
        /// <summary>
        /// Perfoms the validations.
        /// </summary>
        private void CheckValid()
        {
            try
            {
                // Must be set before Validate, because the error handler is the only code that
                // clears it.
                isValid = true;
                // A template must always be chosen, whatever the category.
                SetNullValidation(ucmbPDF, "Please select a pdf file.");

                // Only visible groups are made required, so leftover values or blanks in hidden
                // combos do not count for the current template.
                if (uGrpAgent.Visible)
                {
                    SetNullValidation(ucmbAgent, "Please select Agent.");
                }
                if (uGrpGroup.Visible)
                {
                    SetNullValidation(ucmbGroupCode, "Please select a Group Code");
                }
                if (this.GrpLifeAssured.Visible)
                {
                    SetNullValidation(ucmbLifeAssured, "Please select a Life Assured");
                }
                if (uGrpPolicy.Visible)
                {
                    SetNullValidation(ucmbCustPoli, "Please select a Policy No.");
                }
                if (uGrpPolicyHolder.Visible)
                {
                    SetNullValidation(ucmbPolicyHolder, "Please select a Policy Holder.");
                }
                if (uGrpProposer.Visible)
                {
                    SetNullValidation(ucmbProposer, "Please select a Proposer.");
                }

                // Runs every configured check; each failure raises ValidationError and shows the
                // error-provider icon beside the control.
                ultraValidator1.Validate(true, false);
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Sets the Null Validation 
        /// </summary>
        /// <param name="control">Control on which validation to be applied.</param>
        /// <param name="Message">Message to be shown when Validation fails.</param>
        private void SetNullValidation(System.Windows.Forms.Control control, string Message)
        {
            // Takes the control's existing settings object, changes it to a required, non-null
            // check shown as an error icon with the given message, then stores it back.
            Infragistics.Win.Misc.ValidationSettings vSettings = ultraValidator1.GetValidationSettings(control);
            vSettings.NotificationSettings.Action = Infragistics.Win.Misc.NotificationAction.ErrorProvider;
            vSettings.NotificationSettings.Image = Resources.error;
            vSettings.NotificationSettings.Caption = "Invalid Data.";
            vSettings.NotificationSettings.Text = Message;
            vSettings.EmptyValueCriteria = Infragistics.Win.Misc.EmptyValueCriteria.NullNotAllowed;
            vSettings.IsRequired = true;
            // Clearing Condition leaves emptiness as the only test for this control.
            vSettings.Condition = null;
            ultraValidator1.SetValidationSettings(control, vSettings);
        }

        /// <summary>
        /// Retrives Data and populates the data in textbox.
        /// </summary>
        private void PopulateResult()
        {
            // Collects the criteria for the chosen category, fetches the data through MagicFormBL,
            // checks that the required selections exist, then writes a single PDF, one PDF per
            // selected policy, or bulk files on the background worker.
            MagicFormBL objMFBL = null;
            DataTable dtResult = null;
            Dictionary<string, object> dictMagicForm = null;
            object policyNo = null;
            try
            {
                objMFBL = new MagicFormBL(con,cnnVmpsys, appPath, vmpPass);
                // Proposal-based categories use the proposal combo, policy-based ones the policy
                // combo, and member-based ones the life assured combo; any other category leaves
                // Criteria null.
                if (category == "ProposalAgentDetails" || category == "Form3179" || category=="Form905" || category == "Revised_300" || category == "Revised_340")
                {
                    policyNo = ucmbProposer.Value;
                }
                else if (category == "Policies" || category == "PolicyAgentDetails"|| category=="CIRB2")
                {
                    policyNo = ucmbCustPoli.Value;
                    // For CIRB2, the first policy picked in the selection screen takes the place
                    // of the combo value when any were picked.
                    if (category == "CIRB2" && dtSelectedPolicies != null && dtSelectedPolicies.Rows.Count > 0) policyNo = dtSelectedPolicies.Rows[0]["PolicyNo"];
                }
                else if (category == "MemberBankDetails" || category == "MemberAgentDetails" || category == "Form340" || category == "Health Plan" || category == "MHR-A" || category == "Form360" || category == "MHR-B" || category == "JEEVAN RAKSHAK" || category == "A-EC" || category == "AadharPANLink" || category == "AadharPAN" || category == "DeathClaim" || category == "Form60-61" || category == "LoanForm5196" || category == "ClaimForm3816" || category =="SB5180" || category == "DeathClaim3783" || category == "MaturityClaim3825" || category == "AnnuityExistingCert" || category == "Form3762" || category == "JeevanShanti" || category == "Form5194" || category == "Form842" || category == "Form506" || category == "Form507" || category == "Form508" || category == "Form440")
                {
                    policyNo = ucmbLifeAssured.Value;
                }

                // These keys are what MagicFormBL.GetData reads; SubType is "Agent" only while the
                // agent box is visible, and the group code is taken from the combo's Value.
                dictMagicForm = new Dictionary<string, object>
                                            {
                                                {"Type",category},
                                                {"Criteria",policyNo},
                                                {"AgentCode",ucmbAgent.Value},
                                                {"SelectedPolicies",dtSelectedPolicies},
                                                {"PolicyHolder", ucmbPolicyHolder.Value},
                                                {"SubType", uGrpAgent.Visible?"Agent":string.Empty},
                                                {"SelectedAgency", dtSelectedAgency},
                                                {"SelectedGroupCode", ucmbGroupCode.Value}
                                            };

                // The data is fetched before the selection checks below, so it is loaded even when
                // one of them then returns.
                dtResult = objMFBL.GetData(dictMagicForm);

                // Multi-member and multi-policy categories need chosen members and chosen policies
                // before any file is written.
                if (category == "DeathClaim" || category == "LoanForm5196" || category == "DeathClaim3783" || category == "AnnuityExistingCert" || category == "JeevanShanti" || category == "MemberBankDetails" || category == "Form3762" || category == "Form5194" || category == "Form842" || category == "Form506" || category == "Form507" || category == "Form508")
                {
                    // A child control reports Visible false while its group box is hidden, so the
                    // member check applies only when the Members box is shown.
                    if (uBtnMembSelect.Visible)
                    {
                        if (dtMembers.Rows.Count == 0)
                        {
                            MessageBox.Show("Please select atleast one member.", ConfigurationManager.AppSettings["ApplicationMsg"], MessageBoxButtons.OK, MessageBoxIcon.Information);
                            return;
                        }
                    }
                    // JeevanShanti may continue with no selected policies; every other category in
                    // this list needs at least one.
                    if (category != "JeevanShanti")
                    {
                        if ((dtSelectedPolicies == null) || (dtSelectedPolicies.Rows.Count == 0))
                        {
                            MessageBox.Show("Please select atleast one policy.", ConfigurationManager.AppSettings["ApplicationMsg"], MessageBoxButtons.OK, MessageBoxIcon.Information);
                            return;
                        }
                    }

                }
                
                // Bulk path: Aadhaar-PAN linking, or the member bank category when the template
                // text is "NEFT (Bulk)"; these write many files from a worker thread.
                if (category == "AadharPANLink" || ((ucmbPDF.Text == "NEFT (Bulk)") && (category == "MemberBankDetails")))
                {
                    setControlsSize(260,300);
                    if ((dtSelectedPolicies == null) || (dtSelectedPolicies.Rows.Count == 0))
                    {
                        MessageBox.Show("Please select atleast one policy.", ConfigurationManager.AppSettings["ApplicationMsg"], MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return;
                    }
                    // The worker starts before the dialog opens. ShowDialog then blocks this
                    // handler until RunWorkerCompleted, which runs back on the UI thread, closes
                    // the dialog.
                    loadingForm = new Loading();
                    this.backgroundWorker1.RunWorkerAsync();

                    // Abort is set by the completion handler when ProcessPDF threw; in that case
                    // no summary is shown and the folder is not opened.
                    if (loadingForm.ShowDialog() == DialogResult.Abort) return;
                    if (category == "AadharPANLink")
                    {
                        // The angle-bracket parts are literal placeholders shown to the user to
                        // describe how the files are laid out under subPath.
                        MessageBox.Show("The selected records has been processed and PDF files has been saved in the path :- " + subPath + @"\<GroupCode>\<FileName>.pdf", ConfigurationManager.AppSettings["ApplicationMsg"], MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    else
                    {
                        MessageBox.Show("The selected records has been processed and PDF files has been saved in the path :- " + subPath + @"\<GroupCode>\<<BranchName>>\<FileName>.pdf", ConfigurationManager.AppSettings["ApplicationMsg"], MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                
                    Program.OpenPath(subPath);
                
                }
                else
                {
                    // Only a null table stops AadharPAN here; the template change replaces the
                    // table with an empty one.
                    if (category == "AadharPAN" && dtSelectedPolicies == null)
                    {
                        MessageBox.Show("Please select atleast one policy.", ConfigurationManager.AppSettings["ApplicationMsg"], MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return;
                    }
                    // Categories in this list get one PDF built from the whole result; all others
                    // loop over the selected policies and write one PDF per policy.
                    if (category != "Form360" && category != "Form340" && category != "Revised_300"
                        && category != "Revised_340" && category != "Health Plan" && category != "MHR-B"
                        && category != "MHR-A" && category != "JEEVAN RAKSHAK" && category != "Form905"
                        && category != "PolicyAgentDetails" && category != "ProposalAgentDetails"
                        && category != "Form3179" && category != "CIRB2" && category != "AadharPAN"
                        && category != "MemberAgentDetails" && category != "A-EC" && category != "Form60-61" && category!="Form440")
                    {
                        // dv keeps pointing at the view of the original result even after dtResult
                        // is replaced below, so each pass filters the full data again.
                        DataView dv = dtResult.DefaultView;
                        if (dtSelectedPolicies != null)
                        {
                            for (int rowcount = 0; rowcount <= dtSelectedPolicies.Rows.Count - 1; rowcount++)
                            {
                                // The member bank form filters on rowNo, which FillPDF moves ahead
                                // by the number of policies it placed. For example, with 8
                                // policies of one family the first call fills six slots and sets
                                // rowNo to 6, so the next pass filters on the seventh policy.
                                if (category == "MemberBankDetails")
                                {
                                    // Once rowNo passes the last policy, no filter is applied and
                                    // the FillPDF call below is skipped as well.
                                    if (rowNo < dtSelectedPolicies.Rows.Count)
                                    {
                                        dv.RowFilter = "PolicyNo = '" + dtSelectedPolicies.Rows[rowNo]["PolicyNo"].ToString() + "'";
                                    }
                                }
                                else
                                {
                                    dv.RowFilter = "PolicyNo = '" + dtSelectedPolicies.Rows[rowcount]["PolicyNo"].ToString() + "'";
                                }

                                 // Copies only the matching rows, so FillPDF's generic field
                                 // mapping reads that policy's row as row 0.
                                 dtResult = dv.ToTable();

                                if (category == "MemberBankDetails")
                                {
                                    if (rowNo < dtSelectedPolicies.Rows.Count)
                                    {
                                        // The member bank form always gets index 0, because its
                                        // own rows come through rowNo rather than this index.
                                        FillPDF(dtResult, dtSelectedPolicies.Rows[rowcount]["PolicyNo"].ToString(), 0);
                                    }

                                }
                                else
                                {
                                    // Passes the loop index so Forms 506 to 508 and 842 can read
                                    // MembID and GroupCode from the same selected row.
                                    FillPDF(dtResult, dtSelectedPolicies.Rows[rowcount]["PolicyNo"].ToString(), rowcount);
                                }

                                // Clears the filter before the next policy sets its own.
                                dv.RowFilter = "";
                            }
                        }
                        else
                        {
                            MessageBox.Show("Please select atleast one policy.", ConfigurationManager.AppSettings["ApplicationMsg"], MessageBoxButtons.OK, MessageBoxIcon.Information);
                            return;
                        }
                    }
                    else
                    {
                        // An empty policy number makes FillPDF name the output after the policy
                        // combo's text instead.
                        FillPDF(dtResult, "", 0);
                    }
                }
                
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Processes the Linking of Aadhar PAN Data
        /// </summary>
        private void ProcessPDF()
        {
            // Runs on the worker thread. It splits the selected policies by member and writes that
            // member's files, so each output holds one member's policies.
            OleDbDataAdapter dap = null;
            string sql = string.Empty;
            DataTable dtPolicyNo = null;
            DataView dv = null;
            try
            {
                dtPolicyNo = new DataTable();
                if (dtSelectedPolicies == null) return;
                dv = dtSelectedPolicies.DefaultView;
                // Gets every member ID that owns any policy; members with nothing selected are
                // skipped in the loop.
                sql = @"SELECT DISTINCT MembID FROM policies";
                using (dap = new OleDbDataAdapter(sql, con))
                {
                    dap.Fill(dtPolicyNo);
                }

                if (dtSelectedPolicies.Rows.Count == 0) return;
                for (int count = 0; count <= dtPolicyNo.Rows.Count - 1; count++)
                {
                    // The filter quotes the ID, so MembID is compared as text.
                    dv.RowFilter = "MembID = '" + dtPolicyNo.Rows[count]["MembID"].ToString() + "'";
                    // The field itself is replaced by this member's subset, because
                    // FillPDFForAadhaarPAN and FillPDFForNeft read dtSelectedPolicies directly.
                    dtSelectedPolicies = dv.ToTable();
                    if (dtSelectedPolicies.Rows.Count < 1) continue;

                    // Member bank templates go to the NEFT writer; the other bulk case goes to the
                    // Aadhaar-PAN writer.
                    if (category !="MemberBankDetails")
                    {
                        FillPDFForAadhaarPAN(dtSelectedPolicies);
                    }
                    else
                    {
                        FillPDFForNeft(dtSelectedPolicies, "");
                    }
                    dv.RowFilter = "";
                }
            }
            catch (Exception ex)
            {

                throw ex;
            }
            finally
            {
                // dv.Table is the table the view was created from, which ToTable copied from
                // without changing it, so the full selection is restored even after an exception.
                if (dv != null) dtSelectedPolicies = dv.Table;
            }
        }

        /// <summary>
        /// Sets the PDF Fields with Result Set.
        /// </summary>
        /// <param name="dtResult">Result Set contains Members and Policy Data object.</param>
        private void FillPDF(DataTable dtResult, string policyno, int rowCountSelectedPolicies)
        {
            // Makes one filled copy of the template: matching column names are copied first, then
            // category-specific blocks add policy, rider, age, member and family fields, and the
            // finished file is opened.
            PdfReader reader = null;
            PdfStamper stamper;
            string sql = string.Empty;
            StringBuilder filePath = null;
            string fildname = string.Empty;
            OleDbDataAdapter sqlAdap;
            int age = 0;
            int count = 0;
            DateTime dateBirt = DateTime.MinValue;
            DataTable dtTemp = null;
            DataTable dt= null;
            string[] relation = null;
            string strFamilyCode = null;

            
            try
            {
                filePath = new StringBuilder();

                // When there are no result rows, nothing is written and nothing is shown.
                if (dtResult.Rows.Count > 0)
                {
                    filePath.Append(System.Configuration.ConfigurationManager.AppSettings["SourcePath"]);
                    if (policyno != "")
                    {
                        // For example, template text "Form 340" and policy 123 give
                        // SourcePath\Temp\Form 340_123.Pdf.
                        filePath = new StringBuilder(Path.Combine(filePath.ToString(), "Temp", string.Format("{0}_{1}{2}", ucmbPDF.Text, policyno, ".Pdf")));
                    }
                    else
                    {
                        filePath = new StringBuilder(Path.Combine(filePath.ToString(), "Temp", string.Format("{0}_{1}{2}", ucmbPDF.Text, ucmbCustPoli.Text, ".Pdf")));
                    }
                     
                    try
                    {
                        // The old copy is deleted first; if it cannot be deleted, for example
                        // because it is open in a viewer, the user is told and no file is
                        // produced.
                        if (File.Exists(filePath.ToString())) File.Delete(filePath.ToString());
                    }
                    catch
                    {
                        string file = filePath.ToString();
                        // Only the file name, the part after the last backslash, is shown in the
                        // message.
                        file = file.Substring(file.LastIndexOf('\\') + 1);
                        file = string.Format("{0} is being used by another process. Please close and process again.", file);
                        MessageBox.Show(file, ConfigurationManager.AppSettings["ApplicationMsg"], MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return;
                    }

                    // The combo's Value is the template's file path, so each call reads the
                    // original template.
                    reader = new PdfReader(ucmbPDF.Value.ToString());
                    // The '\0' keeps the template's PDF version, and append mode writes the filled
                    // values as an incremental update after the original bytes. OpenOrCreate on
                    // the freshly deleted path creates a new file.
                    stamper = new PdfStamper(reader, new FileStream(filePath.ToString(), FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.ReadWrite), '\0', true);
                    // Generic mapping: every template field named like a dtResult column gets that
                    // column's value from row 0, so renaming either side silently breaks the link.
                    foreach (var field in reader.AcroFields.Fields)
                    {
                        if (dtResult.Columns.Contains(field.Key))
                            stamper.AcroFields.SetField(field.Key, dtResult.Rows[0][field.Key].ToString());

                    }
                    
                    if (dtSelectedPolicies != null)
                    {
                        // Joins all selected policy numbers into one PolicyNo field; rows 111, 222
                        // and 333 give "111, 222, 333".
                        if (category == "A-EC")
                        {
                            for (int ecpolicy = 0; ecpolicy <= dtSelectedPolicies.Rows.Count - 1; ecpolicy++)
                            {
                                if (dtSelectedPolicies.Rows.Count == 1 || ecpolicy == 0)
                                {
                                    strFamilyCode = dtSelectedPolicies.Rows[0]["PolicyNo"].ToString();
                                }
                                else
                                {
                                    strFamilyCode = strFamilyCode + ", " + dtSelectedPolicies.Rows[ecpolicy]["PolicyNo"].ToString();
                                }
                            }
                            stamper.AcroFields.SetField("PolicyNo", strFamilyCode);
                        }
                    }
                    
                    // Lists the first selected member's other policies, with sum, commencement
                    // date and accident-benefit flag, in numbered slots and leaves out the policy
                    // this file is for.
                    if (category == "DeathClaim3783")
                    {
                        int col = 1;
                        sql = string.Empty;
                        dtTemp = new DataTable();

                        // The flag is 'Yes' only when the joined rider's short name is DAB; the
                        // left join keeps policies that have no rider rows.
                        sql = @"select p.PolicyNo,p.Sum,p.ComDate,iif(R.RideShorName <> 'DAB', 'No', 'Yes') as PolicyNoAcciBen from policies p left join RiderDetails R  on p.PolicyNo = R.PolicyNo where MembID= ?";
                        sqlAdap = new OleDbDataAdapter(sql, con);
                        // OleDb parameters are matched by position, not by name, so they must be
                        // added in the order the question marks appear.
                        sqlAdap.SelectCommand.Parameters.AddWithValue("@MembID", dtSelectedPolicies.Rows[0]["MembID"]);
                        sqlAdap.Fill(dtTemp);
                        for (int DBRecord = 0; DBRecord <= dtTemp.Rows.Count - 1; DBRecord++)
                        {
                            // For example, if the member holds A, B and C and this file is for B,
                            // A fills slot 1 and C fills slot 2, because col only advances on
                            // written rows.
                            if (policyno == dtTemp.Rows[DBRecord]["PolicyNo"].ToString())
                            {
                                continue;
                            }
                            else
                            {
                                fildname = string.Format("Policy{0}No", col);
                                if (stamper.AcroFields.Fields.ContainsKey(fildname))
                                {
                                    stamper.AcroFields.SetField(fildname, dtTemp.Rows[DBRecord]["PolicyNo"].ToString());
                                }

                                fildname = string.Format("Policy{0}SumAssured", col);
                                if (stamper.AcroFields.Fields.ContainsKey(fildname))
                                {
                                    stamper.AcroFields.SetField(fildname, dtTemp.Rows[DBRecord]["Sum"].ToString());
                                }

                                fildname = string.Format("Policy{0}CommencementDate", col);
                                if (stamper.AcroFields.Fields.ContainsKey(fildname))
                                {
                                    stamper.AcroFields.SetField(fildname, Convert.ToDateTime(dtTemp.Rows[DBRecord]["ComDate"]).ToString("dd/MM/yyyy"));
                                }
                                fildname = string.Format("Policy{0}NoAcciBen", col);
                                if (stamper.AcroFields.Fields.ContainsKey(fildname))
                                {
                                    stamper.AcroFields.SetField(fildname, dtTemp.Rows[DBRecord]["PolicyNoAcciBen"].ToString());
                                }

                                col++;
                            }

                            count = 0;
                        }
                        
                    }

                    // Forms 506 to 508: one slot per policy that the selected row's member holds
                    // in that group, with rider sums from vwPolicyRiders.
                    if (category == "Form506" || category == "Form507" || category == "Form508")
                    {
                        int col = 1;
                        sql = string.Empty;
                        dtTemp = new DataTable();
                        // PPT is Plan and Term joined by '/'; plan 914 with term 20 gives
                        // "914/20".
                        sql = @"Select DISTINCT P.policyno AS[PolicyNo],P.FamilyCode As GroupCode,P.ComDate as [CommencementDate],
                                P.Plan,P.Term,(P.Plan & '/' & P.Term) AS PPT,P.MembID,P.Sum,P.Payment,r.DAB,r.TermRider,r.CI,r.PWB,r.AcciRider
                                from (Policies P Inner join vwPolicyRiders r On P.PolicyNo = r.PolicyNo) 
                                Where P.MembID= ? And   P.FamilyCode =  ?";

                        sqlAdap = new OleDbDataAdapter(sql, con);
                        sqlAdap.SelectCommand.Parameters.AddWithValue("@MembID", dtSelectedPolicies.Rows[rowCountSelectedPolicies]["MembID"]);
                        sqlAdap.SelectCommand.Parameters.AddWithValue("@FamilyCode", dtSelectedPolicies.Rows[rowCountSelectedPolicies]["GroupCode"].ToString());
                        dtTemp.Clear();
                        sqlAdap.Fill(dtTemp);
                        for (int relationcheck = 0; relationcheck <= dtTemp.Rows.Count - 1; relationcheck++)
                        {
                            fildname = string.Format("Policy{0}No", col);
                            if (stamper.AcroFields.Fields.ContainsKey(fildname))
                            {
                                stamper.AcroFields.SetField(fildname, dtTemp.Rows[relationcheck]["PolicyNo"].ToString());
                            }

                            // Only Form 508 has PlanTerm fields; the Plan slot gets the same PPT
                            // text for all three forms.
                            if (category == "Form508")
                            {
                                fildname = string.Format("Policy{0}PlanTerm", col);
                                if (stamper.AcroFields.Fields.ContainsKey(fildname))
                                {
                                    stamper.AcroFields.SetField(fildname, dtTemp.Rows[relationcheck]["PPT"].ToString());
                                }
                            }

                            fildname = string.Format("Policy{0}Plan", col);
                            if (stamper.AcroFields.Fields.ContainsKey(fildname))
                            {
                                stamper.AcroFields.SetField(fildname, dtTemp.Rows[relationcheck]["PPT"].ToString());
                            }
                            fildname = string.Format("Policy{0}SumAssured", col);
                            if (stamper.AcroFields.Fields.ContainsKey(fildname))
                            {
                                stamper.AcroFields.SetField(fildname, dtTemp.Rows[relationcheck]["Sum"].ToString());
                            }
                            fildname = string.Format("Policy{0}TermAssuRiderSumAssured", col);
                            if (stamper.AcroFields.Fields.ContainsKey(fildname))
                            {
                                stamper.AcroFields.SetField(fildname, dtTemp.Rows[relationcheck]["TermRider"].ToString());
                            }
                            fildname = string.Format("Policy{0}CriticalIllnRidSumAss", col);
                            if (stamper.AcroFields.Fields.ContainsKey(fildname))
                            {
                                stamper.AcroFields.SetField(fildname, dtTemp.Rows[relationcheck]["CI"].ToString());
                            }
                            fildname = string.Format("Policy{0}ABRider", col);
                            if (stamper.AcroFields.Fields.ContainsKey(fildname))
                            {
                                stamper.AcroFields.SetField(fildname, dtTemp.Rows[relationcheck]["AcciRider"].ToString());
                            }

                            fildname = string.Format("Policy{0}CommencementDate", col);
                            if (stamper.AcroFields.Fields.ContainsKey(fildname))
                            {
                                stamper.AcroFields.SetField(fildname, Convert.ToDateTime(dtTemp.Rows[relationcheck]["CommencementDate"]).ToString("dd/MM/yyyy"));
                            }

                            // The format string has no placeholder, so this is the single field
                            // PremPayMode, and each policy's mode replaces the previous one.
                            fildname = string.Format("PremPayMode", col);
                            if (stamper.AcroFields.Fields.ContainsKey(fildname))
                            {
                                // Codes Y, H, Q, M, E and O become readable modes; any other code
                                // leaves the field as it was.
                                switch (dtTemp.Rows[relationcheck]["Payment"].ToString())
                                {
                                    case "Y": stamper.AcroFields.SetField(fildname, "Yearly"); break;
                                    case "H": stamper.AcroFields.SetField(fildname, "Half Yearly"); break;
                                    case "Q": stamper.AcroFields.SetField(fildname, "Quarterly"); break;
                                    case "M": stamper.AcroFields.SetField(fildname, "Monthly"); break;
                                    case "E": stamper.AcroFields.SetField(fildname, "NACH"); break;
                                    case "O": stamper.AcroFields.SetField(fildname, "Single"); break;
                                }
                            }
                            col++;
                        }
                        // Reloads dtFamilyHistory for the chosen members so the family section
                        // below has data for these forms.
                        GetFamilyHistory();
                    }

                    // Form842 lists the group's annuity policies; if this file's member is not the
                    // group head, the list is narrowed to that member's own policies.
                    if (category == "Form842")
                    {
                        int col = 1;
                        sql = string.Empty;
                        dtTemp = new DataTable();
                        sql = @"Select H.HeadMembID,P.MembID,* from ((Policies P Inner join UCGrouMast H On P.FamilyCode = H.GrouCode) Inner Join UCGrouDeta D On D.GrouId =H.GrouId And P.Perscode = D.MembInde and P.Membid = D.MembId) Where P.FamilyCode = ?";
                        
                        sqlAdap = new OleDbDataAdapter(sql, con);
                        sqlAdap.SelectCommand.Parameters.AddWithValue("@FamilyCode", dtSelectedPolicies.Rows[rowCountSelectedPolicies]["GroupCode"].ToString());
                        sqlAdap.Fill(dtTemp);
                        // Compares the member in the fetched data with the group head from the
                        // first group row; only the head's form keeps every policy in the group.
                        if (dtResult.Rows[0]["MembID"].ToString() != dtTemp.Rows[0]["HeadMembID"].ToString())
                        {
                            sql = @"Select H.HeadMembID,P.MembID,* from ((Policies P Inner join UCGrouMast H On P.FamilyCode = H.GrouCode) Inner Join UCGrouDeta D On D.GrouId =H.GrouId And P.Perscode = D.MembInde and P.Membid = D.MembId) Where P.MembID= ? And   P.FamilyCode =  ?";

                            sqlAdap = new OleDbDataAdapter(sql, con);
                            sqlAdap.SelectCommand.Parameters.AddWithValue("@MembID", dtSelectedPolicies.Rows[rowCountSelectedPolicies]["MembID"]);
                            sqlAdap.SelectCommand.Parameters.AddWithValue("@FamilyCode", dtSelectedPolicies.Rows[rowCountSelectedPolicies]["GroupCode"].ToString());
                            dtTemp.Clear();
                            sqlAdap.Fill(dtTemp);
                        }
                        for (int relationcheck = 0; relationcheck <= dtTemp.Rows.Count - 1; relationcheck++)
                        {
                            fildname = string.Format("Policy{0}No", col);
                            if (stamper.AcroFields.Fields.ContainsKey(fildname))
                            {
                                stamper.AcroFields.SetField(fildname, dtTemp.Rows[relationcheck]["PolicyNo"].ToString());
                            }

                            fildname = string.Format("PolicyHoldName{0}", col);
                            if (stamper.AcroFields.Fields.ContainsKey(fildname))
                            {
                                stamper.AcroFields.SetField(fildname, dtTemp.Rows[relationcheck]["FullName"].ToString());
                                
                            }

                            fildname = string.Format("PurchasePrice{0}", col);
                            if (stamper.AcroFields.Fields.ContainsKey(fildname))
                            {
                                stamper.AcroFields.SetField(fildname, dtTemp.Rows[relationcheck]["Sum"].ToString());
                            }
                            fildname = string.Format("AmountofPension{0}", col);
                            if (stamper.AcroFields.Fields.ContainsKey(fildname))
                            {
                                stamper.AcroFields.SetField(fildname, dtTemp.Rows[relationcheck]["Annuity"].ToString());
                            }
                            fildname = string.Format("ModeOfPensionPayment{0}", col);
                            if (stamper.AcroFields.Fields.ContainsKey(fildname))
                            {
                                switch (dtTemp.Rows[relationcheck]["Payment"].ToString())
                                {
                                    case "Y": stamper.AcroFields.SetField(fildname, "Yearly"); break;
                                    case "H": stamper.AcroFields.SetField(fildname, "Half Yearly"); break;
                                    case "Q": stamper.AcroFields.SetField(fildname, "Quarterly"); break;
                                    case "M": stamper.AcroFields.SetField(fildname, "Monthly"); break;
                                    case "E": stamper.AcroFields.SetField(fildname, "NACH"); break;
                                    case "O": stamper.AcroFields.SetField(fildname, "Single"); break;
                                }
                            }

                           
                            col++;
                        }
                    }

                    // Form440: the proposer's age comes from the birth date of the policy's
                    // member, and annuitant 2's age from the spouse member, when those dates
                    // exist.
                    if (category =="Form440")
                    {
                        sql = string.Empty;
                        string strProAge = string.Empty;

                        sql = @"Select D.BirtDate as ProposerBirtDate from Policies P Inner join UCGrouDeta D  On P.MembID = D.MembID 
                            Where P.PolicyNo = ?";

                        DataTable dTbl = new DataTable();
                        sqlAdap = new OleDbDataAdapter(sql, con);
                        sqlAdap.SelectCommand.Parameters.AddWithValue("@PolicyNo", dtResult.Rows[0]["PolicyNo"]);
                        sqlAdap.Fill(dTbl);

                        // age stays at its initial 0 when there is no birth date, so the age
                        // fields then show 0.
                        if (dTbl.Rows.Count > 0 && dTbl.Rows[0]["ProposerBirtDate"] != DBNull.Value && dTbl.Rows[0]["ProposerBirtDate"] != null && dTbl.Rows[0]["ProposerBirtDate"].ToString() != "")
                        age = Bralerio.Shared.DateLibrary.CalculateAge(false, Convert.ToDateTime(dTbl.Rows[0]["ProposerBirtDate"]), DateTime.Now);

                        strProAge = "ProposerAge";
                        if (stamper.AcroFields.Fields.ContainsKey(strProAge))
                        {
                            // The proposer and the first annuitant receive the same age.
                            stamper.AcroFields.SetField(strProAge, age.ToString());
                        }

                        strProAge = "Annuitant1Age";
                        if (stamper.AcroFields.Fields.ContainsKey(strProAge))
                        {
                            stamper.AcroFields.SetField(strProAge, age.ToString());
                        }

                            //Annuitant2Details
                            sql = "Select U1.BirtDate as Annuitant2BirtDate from Policies P Inner JOIN UCGrouDeta U1 ON         U1.MembID=P.SpouseMembID Where P.PolicyNo = ?";
                            
                            dTbl = new DataTable();
                            sqlAdap = new OleDbDataAdapter(sql, con);
                            sqlAdap.SelectCommand.Parameters.AddWithValue("@PolicyNo", dtResult.Rows[0]["PolicyNo"]);
                            sqlAdap.Fill(dTbl);

                            // The annuitant 2 field is written only when a spouse birth date is
                            // found; otherwise it is left as the template had it.
                            if (dTbl.Rows.Count > 0 && dTbl.Rows[0]["Annuitant2BirtDate"] != DBNull.Value && dTbl.Rows[0]["Annuitant2BirtDate"] != null && dTbl.Rows[0]["Annuitant2BirtDate"].ToString() != "")
                            {
                                age = Bralerio.Shared.DateLibrary.CalculateAge(false, Convert.ToDateTime(dTbl.Rows[0]["Annuitant2BirtDate"]), DateTime.Now);

                                strProAge = "Annuitant2Age";
                                if (stamper.AcroFields.Fields.ContainsKey(strProAge))
                                {
                                    stamper.AcroFields.SetField(strProAge, age.ToString());
                                }
                            }
                    }
                    
                    // Writes the selected policies' branch and per-row details; A-EC is left out
                    // because it already wrote its joined PolicyNo above.
                    if (category != "A-EC")
                    {
                        if (dtSelectedPolicies != null)
                        {
                            if (dtSelectedPolicies.Rows.Count > 0)
                            {
                                if (stamper.AcroFields.Fields.ContainsKey("BranchName"))
                                {
                                    // The column holding the branch differs by category
                                    // ("BranchName", "Branch No" or "BranName"), and some
                                    // categories leave BranchName unset here.
                                    if (category == "AadharPAN" || category == "DeathClaim" || category == "SB5180" || category == "DeathClaim3783")
                                    {
                                        stamper.AcroFields.SetField("BranchName", dtSelectedPolicies.Rows[0]["BranchName"].ToString());
                                    }
                                    else if (category != "Form508" && category != "Form507" && category != "Form506" && category != "LoanForm5196" && category != "JeevanShanti")
                                    {
                                        if ( category == "MemberBankDetails")
                                        {
                                            stamper.AcroFields.SetField("BranchName", dtSelectedPolicies.Rows[0]["Branch No"].ToString());
                                        }
                                        else
                                        {
                                            stamper.AcroFields.SetField("BranchName", dtSelectedPolicies.Rows[0]["BranName"].ToString());

                                        }
                                       
                                    }
                                }
                                // NEFT batching: policies are sorted by FamilyCode, and from rowNo
                                // on, up to six policies of the same family fill Policy1No to
                                // Policy6No. With sorted families F1, F1, F2 and rowNo 0, slots 1
                                // and 2 get the F1 policies and rowNo becomes 2, so the next call
                                // starts with F2.
                                if (category == "MemberBankDetails")
                                {
                                    dtSelectedPolicies.DefaultView.Sort = "FamilyCode";
                                    // The sorted copy replaces the field, so PopulateResult's
                                    // rowNo indexing reads the same order as this loop.
                                    dtSelectedPolicies = dtSelectedPolicies.DefaultView.ToTable();
                                    familyCode = dtSelectedPolicies.Rows[rowNo]["FamilyCode"].ToString();

                                    for (int rowcount = rowNo; rowcount <= dtSelectedPolicies.Rows.Count - 1; rowcount++)
                                    {

                                        if (familyCode == dtSelectedPolicies.Rows[rowNo]["FamilyCode"].ToString())
                                        {
                                             // count starts at 0 in this call, so at most six
                                             // policies (count 0 to 5) go on one form.
                                             if (count <= 5)
                                            {
                                                //Getting Policies for the same Policyholder
                                                fildname = string.Format("Policy{0}No", count + 1);
                                                if (stamper.AcroFields.Fields.ContainsKey(fildname))
                                                {
                                                    stamper.AcroFields.SetField(fildname, dtSelectedPolicies.Rows[rowNo]["PolicyNo"].ToString());
                                                    stamper.AcroFields.SetField("PolicyHoldName", dtSelectedPolicies.Rows[rowNo]["PolicyHolderName"].ToString());
                                                    // rowNo and count only advance when the template has
                                                    // the slot field.
                                                    rowNo++;
                                                    count++;
                                                }
                                            }
                                            else
                                            {
                                                break;
                                            }
                                          
                                        }
                                        else
                                        {
                                            break;
                                        }
                                    }
                                }
                                // Generic per-policy slots for the remaining categories; row index
                                // n fills fields numbered n+1, such as Text51 and Policy1No for
                                // the first row.
                                if (category != "MemberBankDetails" && category!="Form842" && category != "Form506" && category != "Form507" && category != "Form508")
                                {
                                    for (int rowcount = 0; rowcount <= dtSelectedPolicies.Rows.Count - 1; rowcount++)
                                    {
                                        // The number is appended after "Text5", so the tenth row
                                        // writes Text510.
                                        fildname = string.Format("Text5{0}", rowcount + 1);
                                        if (category != "MemberAgentDetails" || category == "Form440")
                                        {
                                            if (stamper.AcroFields.Fields.ContainsKey(fildname))
                                            {
                                                stamper.AcroFields.SetField(fildname, (rowcount + 1).ToString());
                                            }
                                        }
                                       
                                        fildname = string.Format("Policy{0}No", rowcount + 1);
                                        if (stamper.AcroFields.Fields.ContainsKey(fildname))
                                        {
                                            if (category != "DeathClaim3783")
                                            { 
                                                // AadharPAN selections use column names with spaces
                                                // ("Policy No", "Comm Date"); the other selection
                                                // screens return them without spaces.
                                                if (category == "AadharPAN")
                                                {
                                                    stamper.AcroFields.SetField(fildname, dtSelectedPolicies.Rows[rowcount]["Policy No"].ToString());
                                                }
                                                else
                                                {
                                                    stamper.AcroFields.SetField(fildname, dtSelectedPolicies.Rows[rowcount]["PolicyNo"].ToString());
                                                }
                                            }
                                        }

                                        fildname = string.Format("ipr_L_prev_pol_name_{0}", rowcount + 1);
                                        if (stamper.AcroFields.Fields.ContainsKey(fildname))
                                        {
                                            if (category == "AadharPAN" || category != "Form506")
                                            {
                                                stamper.AcroFields.SetField(fildname, dtSelectedPolicies.Rows[rowcount]["BranchName"].ToString());
                                            }
                                            else
                                            {
                                                stamper.AcroFields.SetField(fildname, dtSelectedPolicies.Rows[rowcount]["BranName"].ToString());

                                            }
                                        }

                                        if (category == "MemberBankDetails" || category == "MemberAgentDetails")
                                        {
                                            fildname = string.Format("NameOfInsurer{0}", rowcount + 1);
                                        }
                                        else
                                        {

                                            fildname = string.Format("Policy{0}Branch", rowcount + 1);
                                        }
                                        if (stamper.AcroFields.Fields.ContainsKey(fildname))
                                        {
                                            stamper.AcroFields.SetField(fildname, dtSelectedPolicies.Rows[rowcount]["PolicyHolderName"].ToString());
                                        }
                                        fildname = string.Format("Policy{0}Table", rowcount + 1);
                                        if (stamper.AcroFields.Fields.ContainsKey(fildname))
                                        {
                                            stamper.AcroFields.SetField(fildname, dtSelectedPolicies.Rows[rowcount]["Plan"].ToString());
                                        }
                                        if (category == "MemberAgentDetails")
                                        {
                                            fildname = string.Format("Policy{0}Plan", rowcount + 1);
                                        }
                                        else
                                        {
                                            fildname = string.Format("Policy{0}PlanTerm", rowcount + 1);
                                        }
                                        if (stamper.AcroFields.Fields.ContainsKey(fildname))
                                        {
                                            // Plan and term are joined with '/', the same layout
                                            // as PPT above.
                                            stamper.AcroFields.SetField(fildname, dtSelectedPolicies.Rows[rowcount]["Plan"].ToString() + "/" + dtSelectedPolicies.Rows[rowcount]["Term"].ToString());
                                        }
                                        fildname = string.Format("Policy{0}Term", rowcount + 1);
                                        if (stamper.AcroFields.Fields.ContainsKey(fildname))
                                        {
                                            stamper.AcroFields.SetField(fildname, dtSelectedPolicies.Rows[rowcount]["Term"].ToString());
                                        }

                                        fildname = string.Format("Policy{0}SumAssured", rowcount + 1);
                                        // DeathClaim3783 already wrote its sum assured slots from
                                        // its own query, so they are not overwritten here.
                                        if (category != "DeathClaim3783" && category != "Form506" && category != "Form507" && category != "Form508")
                                        {
                                            if (stamper.AcroFields.Fields.ContainsKey(fildname))
                                            {
                                                stamper.AcroFields.SetField(fildname, dtSelectedPolicies.Rows[rowcount]["Sum"].ToString());
                                            }
                                        }

                                        fildname = string.Format("Policy{0}TermAssuRiderSumAssured", rowcount + 1);
                                        if (stamper.AcroFields.Fields.ContainsKey(fildname))
                                        {
                                            stamper.AcroFields.SetField(fildname, dtSelectedPolicies.Rows[rowcount]["TermRider"].ToString());
                                        }
                                        fildname = string.Format("Policy{0}CriticalIllnSumAssured", rowcount + 1);
                                        if (stamper.AcroFields.Fields.ContainsKey(fildname))
                                        {
                                            stamper.AcroFields.SetField(fildname, dtSelectedPolicies.Rows[rowcount]["CI"].ToString());
                                        }
                                        fildname = string.Format("Policy{0}ABRider", rowcount + 1);
                                        if (stamper.AcroFields.Fields.ContainsKey(fildname))
                                        {
                                            stamper.AcroFields.SetField(fildname, dtSelectedPolicies.Rows[rowcount]["DAB"].ToString());
                                        }
                                        fildname = string.Format("Policy{0}YearOfIssue", rowcount + 1);
                                        if (stamper.AcroFields.Fields.ContainsKey(fildname))
                                        {
                                            stamper.AcroFields.SetField(fildname, dtSelectedPolicies.Rows[rowcount]["ComYear"].ToString());
                                        }
                                        fildname = string.Format("Policy{0}CommencementDate", rowcount + 1);
                                        
                                        if(stamper.AcroFields.Fields.ContainsKey(fildname))
                                        {
                                            // DeathClaim3783 commencement dates also come from its
                                            // own query, so this block skips it; the others are
                                            // written as dd/MM/yyyy.
                                            if (category != "DeathClaim3783")
                                            { 
                                                if (category == "AadharPAN")
                                                {
                                                    stamper.AcroFields.SetField(fildname, Convert.ToDateTime(dtSelectedPolicies.Rows[rowcount]["Comm Date"]).ToString("dd/MM/yyyy"));
                                                }
                                                else
                                                {
                                                    stamper.AcroFields.SetField(fildname, Convert.ToDateTime(dtSelectedPolicies.Rows[rowcount]["CommDate"]).ToString("dd/MM/yyyy"));
                                                }
                                            }
                                        }
                                    }
                                }
                            }

                        }
                    }

                    if (dtMembers != null || dtMembers.Rows.Count > 0)
                    {
                        for (int memberCount = 0; memberCount <= dtMembers.Rows.Count - 1; memberCount++)
                        {
                            // Each member's fields get an ordinal prefix: the first has none, then
                            // Seco, Thir, Four, Fift and Sixt, so the second member's name goes to
                            // SecoLifeInsuredFullName. From the seventh member on, the Sixt prefix
                            // carries over.
                            if (memberCount == 0)
                            {
                                strFamilyCode = string.Empty;
                            }
                            if (memberCount == 1)
                            {
                                strFamilyCode = "Seco";
                            }
                            else if (memberCount == 2)
                            {
                                strFamilyCode = "Thir";
                            }
                            else if (memberCount == 3)
                            {
                                strFamilyCode = "Four";
                            }
                            else if(memberCount == 4)
                            {
                                strFamilyCode = "Fift";
                            }
                            else if (memberCount == 5)
                            {
                                strFamilyCode = "Sixt";
                            }

                            age = 0;
                            // Age is 0 unless a birth date exists; otherwise
                            // DateLibrary.CalculateAge works it out from that date to today.
                            if (dtMembers.Rows[memberCount]["BirtDate"] != DBNull.Value && dtMembers.Rows[memberCount]["BirtDate"] != null && dtMembers.Rows[memberCount]["BirtDate"].ToString() != "")
                            age = Bralerio.Shared.DateLibrary.CalculateAge(false, Convert.ToDateTime(dtMembers.Rows[memberCount]["BirtDate"]), DateTime.Now);

                            // Death claim forms do not receive the full name field.
                            if (category != "DeathClaim")
                            {
                                fildname = strFamilyCode + "LifeInsuredFullName";
                                if (stamper.AcroFields.Fields.ContainsKey(fildname))
                                {
                                    stamper.AcroFields.SetField(fildname, dtMembers.Rows[memberCount]["FullName"].ToString());
                                }
                            }
                            fildname = strFamilyCode + "LifeInsuredShortName";
                            if (stamper.AcroFields.Fields.ContainsKey(fildname))
                            {
                                stamper.AcroFields.SetField(fildname, dtMembers.Rows[memberCount]["ShorName"].ToString());
                            } 
                            fildname = strFamilyCode + "LifeInsuredDOB";
                            if (stamper.AcroFields.Fields.ContainsKey(fildname))
                            {
                                // The birth date is written with the value's default ToString, so
                                // its format follows the current culture.
                                stamper.AcroFields.SetField(fildname, dtMembers.Rows[memberCount]["BirtDate"].ToString());
                            } 
                            fildname = strFamilyCode + "LifeInsuredOccup";
                            if (stamper.AcroFields.Fields.ContainsKey(fildname))
                            {
                                stamper.AcroFields.SetField(fildname, dtMembers.Rows[memberCount]["Occupation"].ToString());
                            } 
                            fildname = strFamilyCode + "LifeInsuredEduQual";
                            if (stamper.AcroFields.Fields.ContainsKey(fildname))
                            {
                                stamper.AcroFields.SetField(fildname, dtMembers.Rows[memberCount]["Description"].ToString());
                            } 
                            fildname = strFamilyCode + "LifeInsuredNationality";
                            if (stamper.AcroFields.Fields.ContainsKey(fildname))
                            {
                                stamper.AcroFields.SetField(fildname, dtMembers.Rows[memberCount]["Nationality"].ToString());
                            } 
                            fildname = strFamilyCode + "LifeInsuredGender";
                            if (stamper.AcroFields.Fields.ContainsKey(fildname))
                            {
                                stamper.AcroFields.SetField(fildname, dtMembers.Rows[memberCount]["Gender"].ToString());
                            } 
                            fildname = strFamilyCode + "LifeInsuredEmployerName";
                            if (stamper.AcroFields.Fields.ContainsKey(fildname))
                            {
                                stamper.AcroFields.SetField(fildname, dtMembers.Rows[memberCount]["Empl"].ToString());
                            } 
                            fildname = strFamilyCode + "LifeInsuredAnnuInc";
                            if (stamper.AcroFields.Fields.ContainsKey(fildname))
                            {
                                stamper.AcroFields.SetField(fildname, dtMembers.Rows[memberCount]["AnnuInco"].ToString());
                            }
                            fildname = strFamilyCode + "LifeInsuredHeight";
                            if (stamper.AcroFields.Fields.ContainsKey(fildname))
                            {
                                stamper.AcroFields.SetField(fildname, dtMembers.Rows[memberCount]["LifeInsuredHeight"].ToString());
                            } 
                            fildname = strFamilyCode + "LifeInsuredWeight";
                            if (stamper.AcroFields.Fields.ContainsKey(fildname))
                            {
                                stamper.AcroFields.SetField(fildname, dtMembers.Rows[memberCount]["LifeInsuredWeight"].ToString());
                            }
                            fildname = strFamilyCode + "LifeInsuredAge";
                            if (stamper.AcroFields.Fields.ContainsKey(fildname))
                            {
                                stamper.AcroFields.SetField(fildname, age.ToString());
                            } 
                        }
                    }
                    if (dtFamilyHistory != null && dtFamilyHistory.Rows.Count > 0)
                    {

                        // These forms have fixed family rows: Father, Mother, Brother, Sister,
                        // then Spouse or Wife or Husband, then Son or Daughter. j jumps over the
                        // grouped names (4 to 6, then 7 to 8), so six rows result.
                        if (category == "Form340" || category == "Form506" || category == "Form507" || category == "Form508")
                        {
                            dt = dtFamilyHistory.Clone();
                            relation = new string[] { "Father", "Mother", "Brother", "Sister", "Spouse", "Wife", "Husband", "Son", "Daughter" };

                            for (int j = 0; j <= relation.Length - 1; j++)
                            {
                                
                                DataRow[] dr = null;
                                if (relation[j] == "Spouse")
                                {
                                    dr = dtFamilyHistory.Select("Relation IN ('" + relation[j] + "','" + relation[j + 1] + "','" + relation[j + 2] + "')");
                                    j = j + 2;
                                }
                                else if (relation[j] == "Son")
                                {
                                    dr = dtFamilyHistory.Select("Relation IN ('" + relation[j] + "','" + relation[j + 1] + "')");
                                    j = j + 1;
                                }
                                else
                                {
                                    dr = dtFamilyHistory.Select("Relation='" + relation[j] + "'");
                                }
                                if(dr.Length > 0)
                                {
                                    // Only the first match in each bucket is kept; ItemArray
                                    // copies it into the clone, which has the same columns.
                                    dt.Rows.Add(dr[0].ItemArray);
                                }
                                else
                                {
                                    // An empty row keeps the later relations in their fixed slot
                                    // positions when a relation is missing.
                                    dt.Rows.Add();
                                }
                            }
                            dtFamilyHistory = dt;
                        }
                        else if (category == "Form360")
                        {
                            // The inner join keeps only the Father, Mother, Brother and Sister
                            // rows, ordered by SrNo. If none match, CopyToDataTable throws because
                            // the sequence is empty.
                            DataTable sortOrder = FillSortOrderTable();

                            dtFamilyHistory = (from dtFamily in dtFamilyHistory.AsEnumerable()
                                               join dtOrder in sortOrder.AsEnumerable() on dtFamily.Field<string>("Relation") equals dtOrder.Field<string>("Relation")
                                               orderby dtOrder.Field<int>("SrNo")
                                               select dtFamily).CopyToDataTable();
                        }
                        for (int counter = 0; counter <= dtFamilyHistory.Rows.Count - 1; counter++)
                        {

                            if (dtFamilyHistory.Rows[counter]["PresAge"] != DBNull.Value)
                            {
                                // Going back PresAge years and taking the difference in years
                                // gives PresAge again; for example, PresAge 45 gives age 45.
                                dateBirt = DateTime.Now.AddYears(-Convert.ToInt32(dtFamilyHistory.Rows[counter]["PresAge"]));
                                age = DateTime.Now.Year - dateBirt.Year;
                            }
                            else
                            {
                                age = 0;
                            }
                            fildname = string.Format("FamilyMember{0}", counter + 1);
                            if (stamper.AcroFields.Fields.ContainsKey(fildname))
                            {
                                stamper.AcroFields.SetField(fildname, dtFamilyHistory.Rows[counter]["Relation"].ToString());
                            }
                            fildname = string.Format("FamilyMember{0}Age", counter + 1);
                            if (stamper.AcroFields.Fields.ContainsKey(fildname))
                            {
                                // The age is left blank for a dead relative (DeatAge above 0) and
                                // when the age is 0.
                                stamper.AcroFields.SetField(fildname, (dtFamilyHistory.Rows[counter]["DeatAge"] == DBNull.Value ? 0 : Convert.ToInt32(dtFamilyHistory.Rows[counter]["DeatAge"])) > 0 ? "" : age==0? "":age.ToString());
                            }
                            fildname = string.Format("FamilyMember{0}LivDead", counter + 1);
                            if (stamper.AcroFields.Fields.ContainsKey(fildname))
                            {
                                // Any DeatAge above 0 counts as dead; a null or 0 DeatAge counts
                                // as living.
                                stamper.AcroFields.SetField(fildname, (dtFamilyHistory.Rows[counter]["DeatAge"] == DBNull.Value ? 0 : Convert.ToInt32(dtFamilyHistory.Rows[counter]["DeatAge"])) > 0 ? "Dead" : "Living");
                            }
                            fildname = string.Format("FamilyMember{0}StateOfHealth", counter + 1);
                            if (stamper.AcroFields.Fields.ContainsKey(fildname))
                            {
                                stamper.AcroFields.SetField(fildname, dtFamilyHistory.Rows[counter]["Health"].ToString());
                            }
                            fildname = string.Format("FamilyMember{0}AgeDead", counter + 1);
                            if (stamper.AcroFields.Fields.ContainsKey(fildname))
                            {
                                // A stored death age of "0" shows as blank.
                                stamper.AcroFields.SetField(fildname, dtFamilyHistory.Rows[counter]["DeatAge"].ToString()=="0"?"":dtFamilyHistory.Rows[counter]["DeatAge"].ToString());
                            }
                            fildname = string.Format("FamilyMember{0}CauseOfDeath", counter + 1);
                            if (stamper.AcroFields.Fields.ContainsKey(fildname))
                            {
                                stamper.AcroFields.SetField(fildname, dtFamilyHistory.Rows[counter]["DeatCase"].ToString());
                            }
                        }
                    }
                    // The fields stay editable; the stamper is closed before the reader, which
                    // writes and closes the output file, and then the file is opened.
                    stamper.FormFlattening = false;
                    stamper.Close();
                    reader.Close();
                    Program.OpenPath(filePath.ToString());
                }
            }
            catch
            {
                throw;
            }
            finally
            {
                reader = null;
                stamper = null;
            }
        }

        /// <summary>
        /// Sets the PDF Fields with Result Set.
        /// </summary>
        /// <param name="dtResult">Result Set contains Members and Policy Data object.</param>
        private void FillPDFForAadhaarPAN(DataTable dtResult)
        {

            // Writes one member's Aadhaar-PAN link files into a per-group folder, fourteen policy
            // numbers per file. Each pass of the while loop writes one file named after the first
            // policy plus a running number (_1, _2, ...), and continue starts the next page.
            int count = 1;
            // Index of the next selected policy for the following page; 0 means the first page is
            // still being written.
            int selectedPoliciesRowCount = 0;
            bool isGreater = false;
            // Last row index written on the previous page, used to work out where the next page
            // starts.
            int totalPolicy = 0;
            while(true)
            {
                PdfReader reader = null;
                PdfStamper stamper;
                StringBuilder filePath = null;
                string fildname = string.Empty;
                string firstPolicyNo = string.Empty;
                string familyCode = string.Empty;
                string file = string.Empty;
                bool skipBranchDetails = false;
                try
                {
                    filePath = new StringBuilder();

                    if (dtResult.Rows.Count > 0)
                    {
                        if (category == "AadharPANLink")
                        {
                            // Output goes under Program.DBPath\MagicForms\PDF\Temp\Aadhaar-PAN
                            // Link, created if missing.
                            subPath = Path.Combine(Program.DBPath, "MagicForms", "PDF", "Temp", "Aadhaar-PAN Link");
                            
                            bool exists = System.IO.Directory.Exists(subPath);

                            if (!exists)
                                System.IO.Directory.CreateDirectory(subPath);


                            // Slashes in the group code become dashes so it can be used as a
                            // folder name.
                            familyCode = dtSelectedPolicies.Rows[0]["FamilyCode"].ToString().Replace("/", "-");
                            string folderGroupPath = Path.Combine(subPath, familyCode);

                            bool GroupFolderExists = System.IO.Directory.Exists(folderGroupPath);

                            if (!GroupFolderExists)
                                System.IO.Directory.CreateDirectory(folderGroupPath);

                            // For example, policy 12/34 on the first page gives "12-34_1" followed
                            // by the policy combo's text, then ".Pdf".
                            firstPolicyNo = dtSelectedPolicies.Rows[0]["Policy No"].ToString().Replace("/", "-");
                            filePath.Append(Path.Combine(folderGroupPath, string.Format("{0}{1}{2}", firstPolicyNo + "_" + count.ToString(), ucmbCustPoli.Text, ".Pdf")));

                            try
                            {
                                // count only advances after the delete succeeds, so the next page
                                // gets the next number.
                                if (File.Exists(filePath.ToString())) File.Delete(filePath.ToString());
                                count++;
                            }
                            catch
                            {
                                file = filePath.ToString();
                                file = file.Substring(file.LastIndexOf('\\') + 1);
                                file = string.Format("{0} is being used by another process. Please close and process again.", file);
                                MessageBox.Show(file, ConfigurationManager.AppSettings["ApplicationMsg"], MessageBoxButtons.OK, MessageBoxIcon.Information);
                                // A locked file ends the loop for this member after telling the
                                // user; ProcessPDF then continues with the next member.
                                break;
                            }
                        }

                        reader = new PdfReader(ucmbPDF.Value.ToString());
                        stamper = new PdfStamper(reader, new FileStream(filePath.ToString(), FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.ReadWrite), '\0', true);
                        foreach (var field in reader.AcroFields.Fields)
                        {
                            if (dtResult.Columns.Contains(field.Key))
                                stamper.AcroFields.SetField(field.Key, dtResult.Rows[0][field.Key].ToString());
                        }

                        if (dtSelectedPolicies != null)
                        {
                            if (category == "AadharPANLink")
                            {
                                 // Paging applies only above 14 policies. With 20 policies, page 1
                                 // takes rows 0 to 13, then row 14 sets isGreater and the start to
                                 // 14; page 2 takes rows 14 to 19 and stops when the start reaches
                                 // 20.
                                 if (dtSelectedPolicies.Rows.Count > 14)
                                {
                            
                                for (int rowcount = 0; rowcount <= dtSelectedPolicies.Rows.Count - 1; rowcount++)
                                {
                                    fildname = string.Format("Policy{0}No", rowcount + 1);

                                   
                                    // A fifteenth slot ends the page; the next page starts one
                                    // after the last row written, or at 14 after the first page.
                                    if (rowcount > 13)
                                    {
                                        isGreater = true;
                                        if (totalPolicy > rowcount)
                                        {
                                            selectedPoliciesRowCount = totalPolicy + 1;
                                        }
                                        else
                                        {
                                            selectedPoliciesRowCount = rowcount;
                                        }
                                        // Paged files skip the branch section below, so it does
                                        // not rewrite the first fourteen policies over this page's
                                        // slots.
                                        skipBranchDetails = true;
                                        break;
                                    }
                                    else
                                    {
                                        if (selectedPoliciesRowCount != 0)
                                        {
                                            // All rows have been placed; the page is closed with
                                            // whatever slots are filled.
                                            if (selectedPoliciesRowCount > dtSelectedPolicies.Rows.Count - 1)
                                            {
                                                skipBranchDetails = true;
                                                break;
                                            }
                                            if (reader.AcroFields.Fields.ContainsKey(fildname))
                                            {
                                                stamper.AcroFields.SetField(fildname, dtSelectedPolicies.Rows[selectedPoliciesRowCount]["Policy No"].ToString());
                                                totalPolicy = selectedPoliciesRowCount;
                                                selectedPoliciesRowCount++;
                                            }
                                        }
                                        else
                                        {
                                            if (reader.AcroFields.Fields.ContainsKey(fildname))
                                            {
                                                stamper.AcroFields.SetField(fildname, dtSelectedPolicies.Rows[rowcount]["Policy No"].ToString());
                                            }
                                        }
                                    }
                                }
                                 }
                            }
                        }

                        // Runs when there are 14 policies or fewer: writes the branch, today's
                        // date as dd/MMM/yyyy, and numbered policy slots.
                        if (category == "AadharPANLink" && !skipBranchDetails)
                        {
                            if (dtSelectedPolicies != null)
                            {
                                if (dtSelectedPolicies.Rows.Count > 0)
                                {
                                    if (reader.AcroFields.Fields.ContainsKey("BranchName"))
                                    {
                                        stamper.AcroFields.SetField("BranchName", dtSelectedPolicies.Rows[0]["BranchName"].ToString());
                                    }
                                    if (reader.AcroFields.Fields.ContainsKey("ApplDate"))
                                    {
                                        stamper.AcroFields.SetField("ApplDate", System.DateTime.Now.ToString("dd/MMM/yyyy"));

                                    }

                                    for (int rowcount = 0; rowcount <= dtSelectedPolicies.Rows.Count - 1; rowcount++)
                                    {
                                        fildname = string.Format("Text5{0}", rowcount + 1);
                                        if (reader.AcroFields.Fields.ContainsKey(fildname))
                                        {
                                            stamper.AcroFields.SetField(fildname, (rowcount + 1).ToString());
                                        }

                                        fildname = string.Format("Policy{0}No", rowcount + 1);
                                        if (reader.AcroFields.Fields.ContainsKey(fildname))
                                        {
                                            stamper.AcroFields.SetField(fildname, dtSelectedPolicies.Rows[rowcount]["Policy No"].ToString());
                                        }
                                    }
                                }

                            }
                        }
                        

                        stamper.FormFlattening = false;
                        stamper.Close();
                        reader.Close();
                        // A paged run either starts the next file or, once every row has been
                        // placed, ends the loop.
                        if (isGreater)
                        {
                            if (selectedPoliciesRowCount > dtSelectedPolicies.Rows.Count - 1)
                            {
                                break;
                            }
                            continue;
                        }
                    }
                }
                catch
                {
                    throw;
                }


                finally
                {
                    reader = null;
                    stamper = null;
                }
                // Without paging, one pass writes one file and ends the loop.
                break;
            }
        }

        /// <summary>
        /// Sets the PDF Fields with Result Set.
        /// </summary>
        /// <param name="dtResult">Result Set contains Members and Policy Data object.</param>
        private void FillPDFForNeft(DataTable dtResult, string PolicyNo)
        {

            // Same paging scheme as the Aadhaar-PAN writer, but for the member bank form: files go
            // under a group and branch folder and use the PolicyNo and "Branch No" columns.
            int count = 1;
            int selectedPoliciesRowCount = 0;
            bool isGreater = false;
            int totalPolicy = 0;
            while (true)
            {
                PdfReader reader = null;
                PdfStamper stamper;
                StringBuilder filePath = null;
                string fildname = string.Empty;
                string firstPolicyNo = string.Empty;
                string groupName = string.Empty;
                string branchNo = string.Empty;
                string file = string.Empty;
                bool skipBranchDetails = false;
                try
                {
                    filePath = new StringBuilder();

                    if (dtResult.Rows.Count > 0)
                    {
                        if (category == "MemberBankDetails")
                        {
                            // Output goes under
                            // Program.DBPath\MagicForms\PDF\Temp\NEFT\<group>\<branch>, with
                            // slashes in both names changed to dashes.
                            subPath = Path.Combine(Program.DBPath, "MagicForms", "PDF", "Temp", "NEFT");

                            bool exists = System.IO.Directory.Exists(subPath);

                            if (!exists)
                                System.IO.Directory.CreateDirectory(subPath);

                            // The group folder name comes from the result data, while the branch
                            // folder comes from the first selected policy.
                            groupName = dtResult.Rows[0]["FamilyCode"].ToString().Replace("/", "-");
                            branchNo = dtSelectedPolicies.Rows[0]["Branch No"].ToString().Replace("/", "-");
                            string folderGroupPath = Path.Combine(subPath, groupName, branchNo);

                            bool GroupFolderExists = System.IO.Directory.Exists(folderGroupPath);

                            if (!GroupFolderExists)
                                System.IO.Directory.CreateDirectory(folderGroupPath);

                            firstPolicyNo = dtSelectedPolicies.Rows[0]["PolicyNo"].ToString().Replace("/", "-");
                            filePath.Append(Path.Combine(folderGroupPath, string.Format("{0}{1}{2}", firstPolicyNo + "_" + count.ToString(), ucmbCustPoli.Text, ".Pdf")));

                            try
                            {
                                if (File.Exists(filePath.ToString())) File.Delete(filePath.ToString());
                                count++;
                            }
                            catch
                            {
                                file = filePath.ToString();
                                file = file.Substring(file.LastIndexOf('\\') + 1);
                                file = string.Format("{0} is being used by another process. Please close and process again.", file);
                                MessageBox.Show(file, ConfigurationManager.AppSettings["ApplicationMsg"], MessageBoxButtons.OK, MessageBoxIcon.Information);
                                break;
                            }
                        }

                        reader = new PdfReader(ucmbPDF.Value.ToString());
                        stamper = new PdfStamper(reader, new FileStream(filePath.ToString(), FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.ReadWrite), '\0', true);
                        foreach (var field in reader.AcroFields.Fields)
                        {
                            if (dtResult.Columns.Contains(field.Key))
                                stamper.AcroFields.SetField(field.Key, dtResult.Rows[0][field.Key].ToString());
                        }

                        if (dtSelectedPolicies != null)
                        {
                            if (category == "MemberBankDetails")
                            {
                                // The paging block runs above six policies, but the page break is
                                // still at the fifteenth slot; with 7 to 14 policies every slot is
                                // written here and again by the section below.
                                if (dtSelectedPolicies.Rows.Count > 6)
                                {

                                    for (int rowcount = 0; rowcount <= dtSelectedPolicies.Rows.Count - 1; rowcount++)
                                    {
                                        fildname = string.Format("Policy{0}No", rowcount + 1);


                                        // Same page break as the Aadhaar-PAN writer: row 14 starts
                                        // a new file, and later pages continue from the row after
                                        // the last one written.
                                        if (rowcount > 13)
                                        {
                                            isGreater = true;
                                            if (totalPolicy > rowcount)
                                            {
                                                selectedPoliciesRowCount = totalPolicy + 1;
                                            }
                                            else
                                            {
                                                selectedPoliciesRowCount = rowcount;
                                            }
                                            skipBranchDetails = true;
                                            break;
                                        }
                                        else
                                        {
                                            if (selectedPoliciesRowCount != 0)
                                            {
                                                if (selectedPoliciesRowCount > dtSelectedPolicies.Rows.Count - 1)
                                                {
                                                    skipBranchDetails = true;
                                                    break;
                                                }
                                                if (reader.AcroFields.Fields.ContainsKey(fildname))
                                                {
                                                    stamper.AcroFields.SetField(fildname, dtSelectedPolicies.Rows[selectedPoliciesRowCount]["PolicyNo"].ToString());
                                                    totalPolicy = selectedPoliciesRowCount;
                                                    selectedPoliciesRowCount++;
                                                }
                                            }
                                            else
                                            {
                                                if (reader.AcroFields.Fields.ContainsKey(fildname))
                                                {
                                                    stamper.AcroFields.SetField(fildname, dtSelectedPolicies.Rows[rowcount]["PolicyNo"].ToString());
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }

                        // Fills the branch name from the "Branch No" column, today's date, and the
                        // policy slots when no later page follows.
                        if (category == "MemberBankDetails" && !skipBranchDetails)
                        {
                            if (dtSelectedPolicies != null)
                            {
                                if (dtSelectedPolicies.Rows.Count > 0)
                                {
                                    if (reader.AcroFields.Fields.ContainsKey("BranchName"))
                                    {
                                        stamper.AcroFields.SetField("BranchName", dtSelectedPolicies.Rows[0]["Branch No"].ToString());
                                    }
                                    if (reader.AcroFields.Fields.ContainsKey("ApplDate"))
                                    {
                                        stamper.AcroFields.SetField("ApplDate", System.DateTime.Now.ToString("dd/MMM/yyyy"));

                                    }

                                    for (int rowcount = 0; rowcount <= dtSelectedPolicies.Rows.Count - 1; rowcount++)
                                    {
                                        fildname = string.Format("Text5{0}", rowcount + 1);
                                        if (reader.AcroFields.Fields.ContainsKey(fildname))
                                        {
                                            stamper.AcroFields.SetField(fildname, (rowcount + 1).ToString());
                                        }

                                        fildname = string.Format("Policy{0}No", rowcount + 1);
                                        if (reader.AcroFields.Fields.ContainsKey(fildname))
                                        {
                                            stamper.AcroFields.SetField(fildname, dtSelectedPolicies.Rows[rowcount]["PolicyNo"].ToString());
                                        }
                                    }
                                }

                            }
                        }


                        stamper.FormFlattening = false;
                        stamper.Close();
                        reader.Close();
                        // Paged runs keep going until the next start index passes the last
                        // selected row.
                        if (isGreater)
                        {
                            if (selectedPoliciesRowCount > dtSelectedPolicies.Rows.Count - 1)
                            {
                                break;
                            }
                            continue;
                        }
                    }
                }
                catch
                {
                    throw;
                }


                finally
                {
                    reader = null;
                    stamper = null;
                }
                break;
            }
        }

        /// <summary>
        /// Fills Sort Order List.
        /// </summary>
        private DataTable FillSortOrderTable()
        {
            // Builds the ranking table for the Form360 family list: SrNo 1 to 4 for Father,
            // Mother, Brother and Sister, used as both the join key and the sort order.
            DataTable dt = null;
            try
            {
                dt = new DataTable();
                dt.Columns.AddRange(new DataColumn[] { new DataColumn("SrNo", typeof(int)), new DataColumn("Relation") });
                dt.Rows.Add(1, "Father");
                dt.Rows.Add(2, "Mother");
                dt.Rows.Add(3, "Brother");
                dt.Rows.Add(4, "Sister");
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return dt;
        }

        /// <summary>
        /// Sets the Boolean variable to True if validation fails.
        /// </summary>
        /// <param name="sender">Control Object on which the validation was performed.</param>
        /// <param name="e">Event object contains Control reference and Boolean status of the Validation.</param>
        private void ultraValidator1_ValidationError(object sender, ValidationErrorEventArgs e)
        {
            // Raised once for each control that fails during Validate; this is the only code that
            // marks the input as invalid.
            isValid = false;
        }

        /// <summary>
        /// Fills the PolicyNo combo box.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ubtnPopUp_Click(object sender, EventArgs e)
        {
            PopUp p = null;
            try
            {
                // Opens the policy picker limited to the chosen agent; an empty PolicyNo means
                // nothing was chosen, and the combo keeps its text.
                p = new PopUp(con,"Policies", this.ucmbAgent.Value != null ? this.ucmbAgent.Value.ToString() : string.Empty,string.Empty,string.Empty);
                p.ShowDialog();
                if (p.PolicyNo != "")
                {
                    this.ucmbCustPoli.Text = p.PolicyNo;
                    this.ultraValidator1.Dispose();
                }
                p = null;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Performs events when PDF ComboBox Value Changed.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ucmbPDF_ValueChanged(object sender, EventArgs e)
        {
            // Order matters: the criteria combos and the policy and member tables are cleared
            // before SetFlowLayoutProperty sets up the new template, so nothing from the previous
            // template is carried over.
            RefreshControls();
            dtSelectedPolicies = new DataTable();
            dtMembers = new DataTable();
            SetFlowLayoutProperty();
        }
        
        /// <summary>
        /// Fills the Agent combo box.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void uBtnAgentPopup_Click(object sender, EventArgs e)
        {
            PopUp p = null;
            try
            {
                // For bulk and multi-policy categories, several agencies are picked in
                // MultiplePolicySelction (limit 100) and their codes joined with commas, for
                // example "AG1,AG2".
                if (ucmbPDF.Text == "Aadhaar-PAN Link (Bulk)" || category == "DeathClaim" || category == "ClaimForm3816" || category == "MemberBankDetails" || category=="DeathClaim3783" || category == "Form5194" || category == "Form842" || category == "Form506" || category == "Form507" || category == "Form508")
                {
                    MultiplePolicySelction policyScreen = new MultiplePolicySelction(con,cnnVmpsys,vmpPass,appPath, string.Empty, string.Empty, 100, category,string.Empty,ucmbPDF.Text, string.Empty);
                    policyScreen.ShowDialog();
                    dtSelectedAgency = policyScreen.SelectedAgency;
                    // A null result means the screen returned no agencies, and the combo keeps its
                    // old text.
                    if (dtSelectedAgency == null) return;
                    for (int rowcount = 0; rowcount <= dtSelectedAgency.Rows.Count - 1; rowcount++)
                    {
                        if (dtSelectedAgency.Rows.Count == 1 || rowcount == 0)
                        {
                            ucmbAgent.Text = dtSelectedAgency.Rows[rowcount]["AgencyCd"].ToString();
                        }
                        else
                        {
                            ucmbAgent.Text = ucmbAgent.Text + "," + dtSelectedAgency.Rows[rowcount]["AgencyCd"].ToString();
                        }
                    }
                }
                else
                {
                    // CIRB2 needs only an agent before policies can be selected, so Select is
                    // enabled here.
                    if (ucmbPDF.Text == "CLAIM FORM - CIRB2")
                    {
                        this.uBtnSelect.Enabled = true;
                    }
                    // Single-agent picker; the template text tells the popup which form it serves.
                    p = new PopUp(con,"Agent", string.Empty,string.Empty,string.Empty);
                    p.FormName = ucmbPDF.Text;
                    p.ShowDialog();
                    if (p.AgencyCode != "")
                    {
                        this.ucmbAgent.Text = p.AgencyCode;
                        this.ultraValidator1.Dispose();
                    }
                }
                p = null;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Refreshes Control values
        /// </summary>
        private void RefreshControls()
        {
            // Clears the text of the six criteria combos; the template combo is left alone.
            ucmbAgent.Text = string.Empty;
            ucmbCustPoli.Text = string.Empty;
            ucmbGroupCode.Text = string.Empty;
            ucmbLifeAssured.Text = string.Empty;
            ucmbProposer.Text = string.Empty;
            ucmbPolicyHolder.Text = string.Empty;
        }

        /// <summary>
        /// PopsUp The Proposal Screen.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void uBtnProposal_Click(object sender, EventArgs e)
        {
            PopUp p = null;
            try
            {

                // Opens the proposal picker limited to the chosen agent.
                p = new PopUp(con,"Proposal", this.ucmbAgent.Value != null ? this.ucmbAgent.Value.ToString() : string.Empty, string.Empty, string.Empty);
                p.FormName = ucmbPDF.Text;
                p.ShowDialog();
                if (p.ProposalNo != "")
                {
                    this.ucmbProposer.Text = p.ProposalNo;
                    this.ultraValidator1.Dispose();
                }
                p = null;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Populates the GroupCode to the Combox.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void uBtnGroupPopup_Click(object sender, EventArgs e)
        {
            PopUp p = null;
            try
            {
                // Multi-select categories pick group codes in MultiplePolicySelction (limit
                // 200000) and join them with commas into the combo text.
                if (ucmbPDF.Text == "Aadhaar-PAN Link (Bulk)" || category == "DeathClaim" || category == "ClaimForm3816" || category == "DeathClaim3783" || category == "AnnuityExistingCert" || category == "JeevanShanti" || category == "MemberBankDetails" || category == "Form5194" || category == "Form842" || category == "Form506" || category == "Form507" || category=="Form508")
                {
                    MultiplePolicySelction policyScreen = new MultiplePolicySelction(con,cnnVmpsys,vmpPass,appPath, string.Empty, this.ucmbAgent.Text, 200000, category, GroupCode,ucmbPDF.Text, string.Empty);
                    policyScreen.ShowDialog();
                    dtSelectedGroupCode = policyScreen.SelectedGroupCode;
                    if (dtSelectedGroupCode == null) return;
                    for (int rowcount = 0; rowcount <= dtSelectedGroupCode.Rows.Count - 1; rowcount++)
                    {
                        if (dtSelectedGroupCode.Rows.Count == 1 || rowcount == 0)
                        {
                            // The selection screen names the code column "Group Code" for these
                            // categories and "GrouCode" for the others, so the column name must
                            // match the category.
                            if (category == "MemberBankDetails" || category == "ClaimForm3816" || category == "DeathClaim" || category == "AadharPANLink" || category == "AnnuityExistingCert" || category == "JeevanShanti" || category == "Form5194" || category == "Form842" || category == "Form506" || category == "Form507" || category == "Form508")
                            {
                                ucmbGroupCode.Text = dtSelectedGroupCode.Rows[rowcount]["Group Code"].ToString();
                            }
                            else
                            {
                                ucmbGroupCode.Text = dtSelectedGroupCode.Rows[rowcount]["GrouCode"].ToString();
                            }
                        }
                        else
                        {
                            if (category == "MemberBankDetails" || category == "ClaimForm3816" || category == "DeathClaim" || category == "AadharPANLink" || category == "AnnuityExistingCert" || category == "JeevanShanti" || category == "Form5194" || category == "Form842" || category == "Form506" || category == "Form507" || category == "Form508")
                            {
                                ucmbGroupCode.Text = ucmbGroupCode.Text + "," + dtSelectedGroupCode.Rows[rowcount]["Group Code"].ToString();
                            }
                            else
                            {
                                ucmbGroupCode.Text = ucmbGroupCode.Text + "," + dtSelectedGroupCode.Rows[rowcount]["GrouCode"].ToString();
                            }
                        }
                    }
                }
                else
                {
                    // Single-group picker limited to the chosen agent.
                    p = new PopUp(con,"GroupCode", this.ucmbAgent.Value != null ? this.ucmbAgent.Value.ToString() : string.Empty,string.Empty,string.Empty);
                    p.FormName = ucmbPDF.Text;
                    p.ShowDialog();
                    if (p.GroupCode != "")
                    {
                        this.ucmbGroupCode.Text = p.GroupCode;
                        this.ultraValidator1.Dispose();
                    }
                }
                p = null;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Group Code Objects Value Changed Event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ucmbGroupCode_ValueChanged(object sender, EventArgs e)
        {
                // A new group clears the life assured, since that choice belongs to the old group,
                // and enables the next step that this category needs.
                ucmbLifeAssured.Value = null;
                if(ucmbPDF.Text == "Aadhaar-PAN Link (Bulk)" || category == "ClaimForm3816")
                {
                    // Bulk Aadhaar and claim 3816 go straight to policy selection after the group.
                    this.uBtnSelect.Enabled = true;
                }
                else if (category == "DeathClaim" || category == "LoanForm5196" || category == "AnnuityExistingCert" ||  category == "JeevanShanti" || category == "MemberBankDetails" || category == "Form5194" || category == "Form842" || category == "Form506" || category == "Form507" || category == "Form508")
                {
                    // Member-based categories need members picked before policies, so only the
                    // member Select is enabled.
                    this.uBtnMembSelect.Enabled = true;
                }
                else
                {
                    // Other categories unlock the life assured picker only while a group is
                    // chosen.
                    if ((ucmbGroupCode.Value != null))
                    {
                        this.uBtnLifeAssured.Enabled = true;
                    }
                    else
                    {
                        this.uBtnLifeAssured.Enabled = false;
                    }
                }
        }

        /// <summary>
        /// Fills the life assured comboxbox.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void uBtnMembPopup_Click(object sender, EventArgs e)
        {
            // GroupMembersPopup stores the choice in plifeassured, so the family history is
            // fetched only once a member has been picked.
            GroupMembersPopup(this.ucmbLifeAssured, plifeassured);
            if(plifeassured!= null)
            {
                GetFamilyHistory();
            }
        }

        private void GetFamilyHistory()
        {
            // Loads dtFamilyHistory for the category: Forms 506 to 508 use every selected member,
            // the others use the chosen life assured.
            MagicFormBL objMFBL = null;
            try
            {
                objMFBL = new MagicFormBL(con, cnnVmpsys, appPath, vmpPass);
                if (ucmbLifeAssured.Text != null|| ucmbLifeAssured.Text=="")
                {
                    if(category == "Form506" || category == "Form507" || category == "Form508")
                    {
                        string memberId = string.Empty;
                        // Member IDs are joined with commas and the last comma removed, so IDs 5
                        // and 9 give "5,9"; with no members an empty string is passed.
                        if (dtMembers != null && dtMembers.Rows.Count > 0)
                        {
                            foreach (DataRow dr in dtMembers.Rows)
                            {
                                memberId = memberId + dr["MembId"]?.ToString() + ",";
                            }
                            memberId = memberId.Substring(0, memberId.Length - 1);
                        }
                        dtFamilyHistory = objMFBL.GetFamilyHistory(memberId, category);

                    }
                    else if (ucmbLifeAssured.Value != null)
                    {
                        // Other categories load history only when a life assured value exists;
                        // otherwise dtFamilyHistory keeps its previous contents.
                        dtFamilyHistory = objMFBL.GetFamilyHistory(ucmbLifeAssured.Value.ToString(), category);
                    }
                    
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        private void ucmbMember_ValueChanged(object sender, EventArgs e)
        {
            // Choosing a life assured unlocks policy selection, the policy holder picker and
            // member selection; clearing it locks all three again.
            if (ucmbLifeAssured.Value != null)
            {
                this.uBtnSelect.Enabled = true;
                this.uBtnPolicyHolder.Enabled= true;
                this.uBtnMembSelect.Enabled = true;
            }
            else
            {
                this.uBtnSelect.Enabled = false;
                this.uBtnPolicyHolder.Enabled = false;
                this.uBtnMembSelect.Enabled = false;
            }
        }

        /// <summary>
        /// Fills the selected records in DataTable.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void uBtnSelect_Click(object sender, EventArgs e)
        {
            // Sets the selection limit for the category and opens MultiplePolicySelction with that
            // category's filters, storing what the user picks in dtSelectedPolicies.
            int maxRecords = 0;
            string MemberId = string.Empty;
            try
            {
                // The limits match the number of policy rows each form holds, for example 10 for
                // Form440, 5 for Form360 and 14 for AadharPAN; categories not listed keep 0 unless
                // their branch below sets a limit.
                if (category == "MemberAgentDetails" || category == "Form440")
                {
                    maxRecords = 10;
                }
                else if (category == "Form340")
                {
                    maxRecords = 9;
                }
                else if (category == "MemberBankDetails" && ucmbPDF.Text == "NEFT")
                {
                    maxRecords = 2000000;
                }

                else if (category == "Form360")
                {
                    maxRecords = 5;
                }
                else if (category == "JEEVAN RAKSHAK")
                {
                    maxRecords = 2;
                }
                else if (category == "A-EC")
                {
                    maxRecords = 8;
                }
                else if (category == "AadharPANLink")
                {
                    maxRecords = 200000;
                }
                else if (category == "AadharPAN")
                {
                    maxRecords = 14;
                }
                else if (category == "Form5194")
                {
                    maxRecords = 200000;
                }
               else if (ucmbPDF.Text == "NEFT (Bulk)")
                {
                    maxRecords = 200000;
                }
                
                if (category == "AadharPANLink")
                {
                    // Bulk linking filters by group and agent; ucmbGroupCode must have a value,
                    // which ucmbGroupCode_ValueChanged requires before enabling Select.
                    MultiplePolicySelction policyScreen = new MultiplePolicySelction(con,cnnVmpsys,vmpPass,appPath, this.ucmbGroupCode.Value.ToString(), this.ucmbAgent.Value != null ? this.ucmbAgent.Value.ToString() : string.Empty, maxRecords, category, this.ucmbGroupCode.Value.ToString(), ucmbPDF.Text, String.Empty);
                    policyScreen.ShowDialog();
                    dtSelectedPolicies = policyScreen.SelectedPolicies;
                   
                }
                else if (category == "DeathClaim")
                {
                    // Member IDs are joined with commas so the screen only offers policies of the
                    // chosen members; at least one row in dtMembers is needed here.
                    for (int j = 0; j < dtMembers.Rows.Count; j++)
                    {
                        string dMemberId = dtMembers.Rows[j]["MembID"].ToString();
                        MemberId = MemberId + dMemberId + ",";
                    }
                    MemberId = MemberId.Substring(0, MemberId.Length - 1);
                    MultiplePolicySelction policyScreen = new MultiplePolicySelction(con,cnnVmpsys,vmpPass,appPath, this.ucmbGroupCode.Value.ToString(), this.ucmbAgent.Value != null ? this.ucmbAgent.Value.ToString() : string.Empty, maxRecords, category, this.ucmbGroupCode.Value.ToString(), ucmbPDF.Text, MemberId);
                    policyScreen.ShowDialog();
                    dtSelectedPolicies = policyScreen.SelectedPolicies;
                }
                else if (category == "LoanForm5196")
                {
                    // Loan form policies are filtered by the life assured instead of a group.
                    MultiplePolicySelction policyScreen = new MultiplePolicySelction(con,cnnVmpsys,vmpPass,appPath, this.ucmbLifeAssured.Value.ToString(), this.ucmbAgent.Value != null ? this.ucmbAgent.Value.ToString() : string.Empty, maxRecords, category, null, ucmbPDF.Text, string.Empty);
                    policyScreen.ShowDialog();
                    dtSelectedPolicies = policyScreen.SelectedPolicies;
                }
                else if (category == "ClaimForm3816")
                {
                    MultiplePolicySelction policyScreen = new MultiplePolicySelction(con,cnnVmpsys, vmpPass,appPath,this.ucmbGroupCode.Value.ToString(), this.ucmbAgent.Value != null ? this.ucmbAgent.Value.ToString() : string.Empty, maxRecords, category, this.ucmbGroupCode.Value.ToString(), ucmbPDF.Text, String.Empty);
                    policyScreen.ShowDialog();
                    dtSelectedPolicies = policyScreen.SelectedPolicies;
                }
                else if (category == "SB5180")
                {
                    // SB5180 is given its own high limit here, because the chain above sets none
                    // for it.
                    maxRecords = 200000;
                    MultiplePolicySelction policyScreen = new MultiplePolicySelction(con, cnnVmpsys, vmpPass, appPath, this.ucmbLifeAssured.Value.ToString(), this.ucmbAgent.Value != null ? this.ucmbAgent.Value.ToString() : string.Empty, maxRecords, category, null, ucmbPDF.Text, String.Empty);
                    policyScreen.ShowDialog();
                    dtSelectedPolicies = policyScreen.SelectedPolicies;
                }
                else if (category == "Policies" || category == "CIRB2")
                {
                    // Plain policy and CIRB2 selections allow 10 policies and are filtered only by
                    // agent.
                    maxRecords = 10;
                    MultiplePolicySelction policyScreen = new MultiplePolicySelction(con,cnnVmpsys,vmpPass,appPath,  String.Empty, this.ucmbAgent.Value != null ? this.ucmbAgent.Value.ToString() : string.Empty, maxRecords,category, String.Empty,ucmbPDF.Text, String.Empty);
                    policyScreen.ShowDialog();
                    dtSelectedPolicies = policyScreen.SelectedPolicies;
                }
                else if (category =="AadharPAN")
                {
                    // AadharPAN uses the life assured and the limit of 14 set above.
                    MultiplePolicySelction policyScreen = new MultiplePolicySelction(con,cnnVmpsys,vmpPass,appPath,  this.ucmbLifeAssured.Value.ToString(), this.ucmbAgent.Value != null ? this.ucmbAgent.Value.ToString() : string.Empty, maxRecords,category,null,ucmbPDF.Text, String.Empty);
                    policyScreen.ShowDialog();
                    dtSelectedPolicies = policyScreen.SelectedPolicies;
                }
                else if (category == "DeathClaim3783")
                {
                    MultiplePolicySelction policyScreen = new MultiplePolicySelction(con,cnnVmpsys,vmpPass,appPath,  this.ucmbLifeAssured.Value.ToString(), this.ucmbAgent.Value != null ? this.ucmbAgent.Value.ToString() : string.Empty, maxRecords,category,null,ucmbPDF.Text, String.Empty);
                    policyScreen.ShowDialog();
                    dtSelectedPolicies = policyScreen.SelectedPolicies;
                }
                else if (category == "MaturityClaim3825")
                {
                    MultiplePolicySelction policyScreen = new MultiplePolicySelction(con,cnnVmpsys,vmpPass,appPath,  this.ucmbLifeAssured.Value.ToString(), this.ucmbAgent.Value != null ? this.ucmbAgent.Value.ToString() : string.Empty, maxRecords,category,null,ucmbPDF.Text, String.Empty);
                    policyScreen.ShowDialog();
                    dtSelectedPolicies = policyScreen.SelectedPolicies;
                }
                else if (category == "AnnuityExistingCert")
                {
                    for (int j = 0; j < dtMembers.Rows.Count; j++)
                    {
                        string  dMemberId = dtMembers.Rows[j]["MembID"].ToString();
                        MemberId = MemberId + dMemberId + ",";
                    }
                    MemberId = MemberId.Substring(0, MemberId.Length - 1);
                    MultiplePolicySelction policyScreen = new MultiplePolicySelction(con,cnnVmpsys,vmpPass,appPath,  this.ucmbGroupCode.Value.ToString(), this.ucmbAgent.Value != null ? this.ucmbAgent.Value.ToString() : string.Empty, maxRecords, category, this.ucmbGroupCode.Value.ToString(), ucmbPDF.Text, MemberId);
                    policyScreen.ShowDialog();
                    dtSelectedPolicies = policyScreen.SelectedPolicies;
                    
                }
                else if (category == "Form3762")
                {
                    MultiplePolicySelction policyScreen = new MultiplePolicySelction(con, cnnVmpsys,vmpPass,appPath, this.ucmbLifeAssured.Value.ToString(), this.ucmbAgent.Value != null ? this.ucmbAgent.Value.ToString() : string.Empty, maxRecords, category, null,ucmbPDF.Text, String.Empty);
                    policyScreen.ShowDialog();
                    dtSelectedPolicies = policyScreen.SelectedPolicies;
                }
                else if (category  == "JeevanShanti")
                {
                    for (int j = 0; j < dtMembers.Rows.Count; j++)
                    {
                        string dMemberId = dtMembers.Rows[j]["MembID"].ToString();
                        MemberId = MemberId + dMemberId + ",";
                    }
                    MemberId = MemberId.Substring(0, MemberId.Length - 1);
                    MultiplePolicySelction policyScreen = new MultiplePolicySelction(con,cnnVmpsys,vmpPass,appPath,  this.ucmbGroupCode.Value.ToString(), this.ucmbAgent.Value != null ? this.ucmbAgent.Value.ToString() : string.Empty, maxRecords, category, this.ucmbGroupCode.Value.ToString(), ucmbPDF.Text, MemberId);
                    policyScreen.ShowDialog();
                    dtSelectedPolicies = policyScreen.SelectedPolicies;
                }
                else if (category == "MemberBankDetails")
                {
                    for (int j = 0; j < dtMembers.Rows.Count; j++)
                    {
                        string dMemberId = dtMembers.Rows[j]["MembID"].ToString();
                        MemberId = MemberId + dMemberId + ",";
                    }
                    MemberId = MemberId.Substring(0, MemberId.Length - 1);
                    MultiplePolicySelction policyScreen = new MultiplePolicySelction(con,cnnVmpsys,vmpPass,appPath,  this.ucmbGroupCode.Value.ToString(), this.ucmbAgent.Value != null ? this.ucmbAgent.Value.ToString() : string.Empty, maxRecords, category, this.ucmbGroupCode.Value.ToString(), ucmbPDF.Text, MemberId);
                    policyScreen.ShowDialog();
                    dtSelectedPolicies = policyScreen.SelectedPolicies;
                }
                else if (category == "Form5194")
                {
                    for (int j = 0; j < dtMembers.Rows.Count; j++)
                    {
                        string dMemberId = dtMembers.Rows[j]["MembID"].ToString();
                        
                        MemberId = MemberId + dMemberId + ",";
                    }
                    MemberId = MemberId.Substring(0, MemberId.Length - 1);
                    MultiplePolicySelction policyScreen = new MultiplePolicySelction(con, cnnVmpsys, vmpPass, appPath, this.ucmbGroupCode.Value.ToString(), this.ucmbAgent.Value != null ? this.ucmbAgent.Value.ToString() : string.Empty, maxRecords, category, this.ucmbGroupCode.Value.ToString(), ucmbPDF.Text, MemberId);
                    policyScreen.ShowDialog();
                    dtSelectedPolicies = policyScreen.SelectedPolicies;
                }
                else if (category == "Form842")
                {
                    // Form842 raises the limit so a whole group's annuities can be picked.
                    maxRecords = 200000;
                    for (int j = 0; j < dtMembers.Rows.Count; j++)
                    {
                        string dMemberId = dtMembers.Rows[j]["MembID"].ToString();
                        MemberId = MemberId + dMemberId + ",";
                    }
                    MemberId = MemberId.Substring(0, MemberId.Length - 1);
                    MultiplePolicySelction policyScreen = new MultiplePolicySelction(con, cnnVmpsys, vmpPass, appPath, this.ucmbGroupCode.Value.ToString(), this.ucmbAgent.Value != null ? this.ucmbAgent.Value.ToString() : string.Empty, maxRecords, category, this.ucmbGroupCode.Value.ToString(), ucmbPDF.Text, MemberId);
                    policyScreen.ShowDialog();
                    dtSelectedPolicies = policyScreen.SelectedPolicies;
                }
                else if (category == "Form506")
                {
                    for (int j = 0; j < dtMembers.Rows.Count; j++)
                    {
                        string dMemberId = dtMembers.Rows[j]["MembID"].ToString();
                        MemberId = MemberId + dMemberId + ",";
                    }
                    MemberId = MemberId.Substring(0, MemberId.Length - 1);
                    MultiplePolicySelction policyScreen = new MultiplePolicySelction(con, cnnVmpsys, vmpPass, appPath, this.ucmbGroupCode.Value.ToString(), this.ucmbAgent.Value != null ? this.ucmbAgent.Value.ToString() : string.Empty, maxRecords, category, this.ucmbGroupCode.Value.ToString(),ucmbPDF.Text,MemberId);
                    policyScreen.ShowDialog();
                    dtSelectedPolicies = policyScreen.SelectedPolicies;
                }
                else if (category == "Form507")
                {
                    for (int j = 0; j < dtMembers.Rows.Count; j++)
                    {
                        string dMemberId = dtMembers.Rows[j]["MembID"].ToString();
                        MemberId = MemberId + dMemberId + ",";
                    }
                    MemberId = MemberId.Substring(0, MemberId.Length - 1);
                    MultiplePolicySelction policyScreen = new MultiplePolicySelction(con, cnnVmpsys, vmpPass, appPath, this.ucmbGroupCode.Value.ToString(), this.ucmbAgent.Value != null ? this.ucmbAgent.Value.ToString() : string.Empty, maxRecords, category, this.ucmbGroupCode.Value.ToString(), ucmbPDF.Text, MemberId);
                    policyScreen.ShowDialog();
                    dtSelectedPolicies = policyScreen.SelectedPolicies;
                }
                else if (category == "Form508")
                {
                    for (int j = 0; j < dtMembers.Rows.Count; j++)
                    {
                        string dMemberId = dtMembers.Rows[j]["MembID"].ToString();
                        MemberId = MemberId + dMemberId + ",";
                    }
                    MemberId = MemberId.Substring(0, MemberId.Length - 1);
                    MultiplePolicySelction policyScreen = new MultiplePolicySelction(con, cnnVmpsys, vmpPass, appPath, this.ucmbGroupCode.Value.ToString(), this.ucmbAgent.Value != null ? this.ucmbAgent.Value.ToString() : string.Empty, maxRecords, category, this.ucmbGroupCode.Value.ToString(), ucmbPDF.Text, MemberId);
                    policyScreen.ShowDialog();
                    dtSelectedPolicies = policyScreen.SelectedPolicies;
                }

                else
                {
                    // Any other category filters by both life assured and group, so both combos
                    // must have a value.
                    MultiplePolicySelction policyScreen = new MultiplePolicySelction(con,cnnVmpsys,vmpPass,appPath, this.ucmbLifeAssured.Value.ToString(), this.ucmbAgent.Value != null ? this.ucmbAgent.Value.ToString() : string.Empty, maxRecords, category, this.ucmbGroupCode.Value.ToString(), ucmbPDF.Text, String.Empty);
                    policyScreen.ShowDialog();
                    dtSelectedPolicies = policyScreen.SelectedPolicies;
                }

            }
            catch (Exception E1)
            {
                throw E1;
            }
        }

        /// <summary>
        /// Group Member popup screen filler.
        /// </summary>
        /// <param name="ucmb">Which Combo box we need set the value</param>
        /// <param name="pLifeAssured">Pass Life Insurred Details</param>
        private void GroupMembersPopup(Infragistics.Win.UltraWinEditors.UltraComboEditor ucmb, string pLifeAssured)
        {
            // Opens the group member picker for the given combo and writes the chosen member's
            // text into it.
            PopUp p = null;
            string Category = string.Empty;
            try
            {
                // The combo's Name tells the popup which role is being chosen: life assured,
                // policy holder or plain members.
                if (ucmb.Name == "ucmbLifeAssured")
                {
                    Category = "LifeAssured";
                }
                else if(ucmb.Name == "ucmbPolicyHolder")
                {
                    Category = "PolicyHolder";
                }
                else
                {
                    Category = "Members";
                }
                // Choices are limited to the chosen agent and group, with an empty string passed
                // when either is unset.
                p = new PopUp(con,"GroupMember", this.ucmbAgent.Value != null ? this.ucmbAgent.Value.ToString() : string.Empty, this.ucmbGroupCode.Value != null ? this.ucmbGroupCode.Value.ToString() : string.Empty, Category);
                p.FormName = ucmbPDF.Text;
                p.ShowDialog();
                if (p.GroupMember != "")
                {
                    ucmb.Text = p.GroupMember;
                    // The parameter is a copy, so the field assignment below is what makes the
                    // choice visible to uBtnMembPopup_Click.
                    pLifeAssured = p.GroupMember;
                    plifeassured = pLifeAssured;
                    this.ultraValidator1.Dispose();
                }
                p = null;
            }
            catch (Exception)
            {
                throw;
            }
        }

        private void uBtnPolicyHolder_Click(object sender, EventArgs e)
        {
            // Same picker as the life assured, filling the policy holder combo instead.
            GroupMembersPopup(this.ucmbPolicyHolder, plifeassured);
        }

        private void uBtnMembSelect_Click(object sender, EventArgs e)
        {
            DataTable dtSelectedMFBL = null;
            MagicFormBL objMFBL = null;
            string memberid = string.Empty;
            try
            {
                objMFBL = new MagicFormBL(con, cnnVmpsys, appPath, vmpPass);
                // Lists the chosen group's members; the group combo must have a value.
                MultipleMembersSelection memberScreen = new MultipleMembersSelection(con, this.ucmbGroupCode.Value.ToString(), category);
                memberScreen.ShowDialog();
                dtSelectedMFBL = memberScreen.SelectedMember;
                // Leaves dtMembers unchanged when the user picks no one.
                if (dtSelectedMFBL != null && dtSelectedMFBL.Rows.Count >0)
                {
                    foreach (DataRow dr in dtSelectedMFBL.Rows)
                    {
                        memberid = memberid + dr["MembId"] + ",";
                    }
                    memberid = memberid.Substring(0, memberid.Length - 1);
                    // The comma-joined IDs, for example "5,9", fetch the member details that
                    // FillPDF writes as LifeInsured fields.
                    dtMembers = objMFBL.GetMemberDetails(memberid);
                    
                    // Once members are chosen, these categories can go on to policy selection.
                    if (category == "DeathClaim" || category == "LoanForm5196" || category == "DeathClaim3783" || category == "AnnuityExistingCert" ||  category == "JeevanShanti" || category == "MemberBankDetails" || category == "Form5194" || category == "Form842" || category == "Form506" || category == "Form507" ||category == "Form508")
                    {
                        this.uBtnSelect.Enabled = true;
                    }
                }
            }
            catch (Exception E1)
            {
                throw E1;
            }
        }

        private void ucmbPolicyHolder_ValueChanged(object sender, EventArgs e)
        {
            
        }

        private void ultraPanel1_PaintClient(object sender, PaintEventArgs e)
        {
            
        }

        private void flowLayoutPanel1_Paint(object sender, PaintEventArgs e)
        {

        }

        private void ultraLabel4_Click(object sender, EventArgs e)
        {

        }

        private void uBtnLifeAssured_Click(object sender, EventArgs e)
        {

        }

        private void backgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Runs on the UI thread once ProcessPDF ends; closing the dialog lets ShowDialog in
            // PopulateResult return.
            loadingForm.Close();
            if (e.Error != null)
            {
                // e.Error holds the exception from DoWork; Abort makes PopulateResult skip the
                // summary and the folder opening.
                loadingForm.DialogResult = DialogResult.Abort;
                MessageBox.Show(e.Error.Message, ConfigurationManager.AppSettings["ApplicationMsg"], MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        private void backgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                // Runs on a thread-pool thread; an exception thrown here reaches
                // RunWorkerCompleted as e.Error rather than crashing the form.
                ProcessPDF();
                backgroundWorker1.Dispose();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        private void ucmbAgent_ValueChanged(object sender, EventArgs e)
        {
            // A new agent clears the life assured, which belonged to the previous agent's members.
            ucmbLifeAssured.Value = null;

            // These categories hide the group box, so the agent is the only thing needed before a
            // life assured can be picked.
            if (ucmbPDF.Text == "Aadhaar-PAN Link (Individual)" || category == "LoanForm5196" || category == "SB5180" || category == "DeathClaim3783" || category == "MaturityClaim3825" || category == "Form3762" || category == "Form842")
            {
                this.uBtnLifeAssured.Enabled = true;
            }
        }

        private void GrpLifeAssured_Click(object sender, EventArgs e)
        {

        }
        
        #endregion
    }
}
