/*
 * Shows a checkbox grid of policies, agencies or group codes read from an OLE DB database and
 * hands the ticked rows back to the caller. When the form loads, the category, agentCode and
 * GroupCode passed to the constructor pick one SQL text. Its membership and agency filters are
 * bound as positional parameters, and the filled DataTable becomes the grid's data source. One of
 * two column-setup methods then hides, renames and locks columns by the aliases that query
 * produced. While the user ticks rows, AfterCellUpdate enforces MaxPoliciesNo, and the OK click
 * copies the ticked rows into one of SelectedAgency, SelectedGroupCode or SelectedPolicies before
 * closing the form.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;
using Bralerio.Windows.Forms.InfragisticsExtended;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using ColumnStyle = Infragistics.Win.UltraWinGrid.ColumnStyle;
using Infragistics.Win.Misc;
using System.Data.OleDb;
using System.Linq;    


#endregion

namespace MagicForms
{

		/// <summary>
		/// This Form is use for Selection of Policies, Agencies or Group Codes.
		/// </summary>
    public partial class MultiplePolicySelction : Form
    {
        #region Variable Declaration
        public Boolean blnAadhaarPan { get; set; }
        /// <summary>
        /// Connection that every grid query in Load runs on. The data adapter receives it as given,
        /// so it must point at the database that holds Policies, UCGrouDeta, Agmast and the other
        /// tables named in the queries.
        /// </summary>
        OleDbConnection con = null;
        /// <summary>
        /// Only its DataSource is read. Load appends it to appPath to name a second database file,
        /// which some queries reach through the bracketed [path; Pwd=...].SLPlanMast syntax.
        /// </summary>
        OleDbConnection CnnVmpsys = null;
        /// <summary>
        /// Element 1 is spliced into that bracketed path as the password. Any category that joins
        /// SLPlanMast (ClaimForm3816, SB5180, AnnuityExistingCert, JeevanShanti, Form5194)
        /// therefore needs an array with at least two elements.
        /// </summary>
        string[] Vmppass = null;
        /// <summary>
        /// Prefix of the second database's path. Load appends CnnVmpsys.DataSource to this field in
        /// place rather than to a local copy, so after such a load the field holds the full path.
        /// </summary>
        string appPath = string.Empty;
        /// <summary>
        /// Source of the membership filter values that InList turns into SQL text. For
        /// AadharPANLink and ClaimForm3816, Load overwrites it with GroupCode, so their FamilyCode
        /// filter uses the group codes instead of member IDs.
        /// </summary>
        string membID = string.Empty;
        /// <summary>
        /// Whether this is empty decides which list Load shows for many categories: agencies, group
        /// codes or policies. When it is set, most policy queries also get an agency filter
        /// appended.
        /// </summary>
        string agentCode = string.Empty;
        /// <summary>
        /// Compared with fixed strings throughout the form. It picks the SQL text, the column
        /// layout, the result table filled by OK and the behaviour when too many rows are ticked.
        /// </summary>
        string category = string.Empty;
        /// <summary>
        /// Together with agentCode, an empty value makes most of the listed categories show the
        /// group-code list instead of policies. AadharPANLink and ClaimForm3816 copy it into membID
        /// as their FamilyCode filter.
        /// </summary>
        string GroupCode = string.Empty;
        /// <summary>
        /// Only the value "NEFT (Bulk)" changes anything here: in the default column layout it adds
        /// a checkbox to the Select header.
        /// </summary>
        string pdfname = string.Empty;
        /// <summary>
        /// Inserted verbatim between the parentheses of IN(...) by the DeathClaim,
        /// AnnuityExistingCert, JeevanShanti, MemberBankDetails, Form5194, Form842 and
        /// Form506/507/508 queries. It must therefore already be text that is valid inside such a
        /// list.
        /// </summary>
        string PolMembID = string.Empty;
        /// <summary>
        /// Largest number of ticked rows that AfterCellUpdate lets stand. With 0, every tick is
        /// reverted for as long as that handler stays attached.
        /// </summary>
        int MaxPoliciesNo = 0;
        /// <summary>
        /// The OK click fills at most one of these three tables, each time with a fresh copy of the
        /// ticked rows. Which one it fills depends on category, agentCode and GroupCode; a table
        /// the click does not fill stays null.
        /// </summary>
        DataTable dtPolicies = null;
        /// <summary>
        /// Receives the ticked Select, AgencyCd, ActualCd and Name rows when the grid listed
        /// AgMast.
        /// </summary>
        DataTable dtAgency = null;
        /// <summary>
        /// Receives ticked rows carrying the Group Code and Group Head Name columns.
        /// </summary>
        DataTable dtGroupCode = null;
        #endregion

        #region Properties
        /// <summary>
        /// Ticked policy rows, with the Select column and whatever aliases the category's query
        /// produced. It stays null until OK copies at least one row into it.
        /// </summary>
        public DataTable SelectedPolicies
        {
            get
            {
                return dtPolicies;
            }
        }
        /// <summary>
        /// Ticked agency rows, or null when OK did not route the selection here.
        /// </summary>
        public DataTable SelectedAgency
        {
            get
            {
                return dtAgency;
            }
        }
        /// <summary>
        /// Ticked group-code rows, or null when OK did not route the selection here.
        /// </summary>
        public DataTable SelectedGroupCode
        {
            get
            {
                return dtGroupCode;
            }
        }
        #endregion

        #region Constructors
        /// <summary>
        /// Only stores its arguments; no database work happens until the Load event fires. Con
        /// becomes the query connection, mcmbpdf becomes pdfname and PolMembId becomes PolMembID.
        /// </summary>
        public MultiplePolicySelction(OleDbConnection Con, OleDbConnection CnnVmpsys, string[] Vmppass
               , string appPath, string membID, string agentcode, int MaxPoliciesNo, string category, string GroupCode, string mcmbpdf, string PolMembId)
        {
            // Must run first so the grid and buttons exist, and their event hookups are in place,
            // before anything else touches them.
            InitializeComponent();
            con = Con;
            this.CnnVmpsys = CnnVmpsys;
            this.Vmppass = Vmppass;
            this.appPath = appPath;
            this.membID = membID;
            this.agentCode = agentcode;
            this.MaxPoliciesNo = MaxPoliciesNo;
            this.category = category;
            this.GroupCode = GroupCode;
            this.pdfname = mcmbpdf;
            this.PolMembID = PolMembId;
            
        }
        #endregion

        #region Events
        //loads all the policies accprding to membID
        private void MultiplePolicySelction_Load(object sender, EventArgs e)
        {
            OleDbDataAdapter adapter = null;
            // Filled by the chosen query and bound to the grid. ubtnOk_Click and
            // ugridPoli_AfterCellUpdate later read this same table back through
            // ugridPoli.DataSource.
            DataTable dt = null;
            string agentQuery=string.Empty;
            string query = string.Empty;
            // values collects the parameters in the order their markers appear in the final SQL
            // text. agentValues holds the agency filter's values until they are appended after the
            // membership values.
            List<object> values = new List<object>();
            List<object> agentValues = new List<object>();
            // Branches that build their membership filter inline set this to false, so the later
            // string.Format step leaves their SQL text alone.
            bool formatQuery = true;
            try
            {
                dt = new DataTable();
                // Row filtering starts off. ubtnFilter_Click switches the filter row on and off
                // from here.
                this.ugridPoli.DisplayLayout.Override.AllowRowFiltering = DefaultableBoolean.False;
                if (agentCode != string.Empty)
                {
                    // Default agency filter, compared against Agmast. The text InList returns is
                    // placed in the SQL, and agentValues is the list given to it for the values
                    // that will be bound.
                    agentQuery = " AND Agmast.AgencyCd=" + MagicFormDAL.InList(agentCode, agentValues);
                }
                // && binds tighter than ||, so each line is one category-and-agent test. For these
                // categories a set agentCode replaces the default agency filter with an IN list on
                // the policy's own AgencyCd column.
                if (category == "AadharPANLink" && agentCode != "" ||
                    category == "DeathClaim" && agentCode != "" ||
                    category == "LoanForm5196" && agentCode != "" ||
                    category == "ClaimForm3816" && agentCode != "" ||
                    category == "DeathClaim3783" && agentCode != "" ||
                    category == "MaturityClaim3825" && agentCode != "" ||
                    category == "DeathClaim" && agentCode != "" ||
                    category == "AnnuityExistingCert" && agentCode != "" ||
                    category == "Form3762" && agentCode != "" ||
                    category == "JeevanShanti" && agentCode != "" ||
                    category == "MemberBankDetails" && agentCode != "" ||
                    category == "Form5194" && agentCode != "" ||
                    category == "Form842" && agentCode != "" ||
                    category == "Form506" && agentCode != "" ||
                    category == "Form507" && agentCode != "" ||
                    category == "Form508" && agentCode != ""
                    
                    )
                
                {
                    // For most of these categories an empty GroupCode leads Load to the group-code
                    // list, and a set GroupCode leads to policies, so the window title follows
                    // that choice.
                    if (GroupCode != "")
                    {
                        this.Text = "Select Policies";
                    }
                    else
                    {
                        this.Text = "Select Group Code";
                    }
                    agentQuery = "";
                    // Clearing first stops the values collected by the earlier InList call from
                    // being bound twice when InList is called again.
                    agentValues.Clear();
                    // The new filter refers to alias P. It lands only in queries that alias
                    // Policies as P or p, and those queries append agentQuery at their end.
                    agentQuery = "AND P.AgencyCd in (" + MagicFormDAL.InList(agentCode, agentValues) + ")";
                    // Removing a newly created delegate works because delegates compare equal by
                    // target and method. With the handler detached, MaxPoliciesNo is not enforced
                    // for these categories when agentCode is set.
                    this.ugridPoli.AfterCellUpdate -= new CellEventHandler(ugridPoli_AfterCellUpdate);
                }
                if (category == "A-EC")
                {
                    // A-EC lists the member's policies with a positive Annuity. The member filter
                    // comes through {0}, and the agency filter, if any, follows.
                    query = "SELECT DISTINCT false As [Select],p.PolicyNo, UCGrouDeta.FullName AS [PolicyHolderName],Agmast.ActualCd AS ActualCode,Agmast.Name,b.BranchNo ,b.BranName,p.Plan,p.Term,p.Sum,r.TermRider,r.DAB,\r\n                        r.CI,YEAR(p.ComDate) AS [ComYear],p.ComDate AS [CommDate] \r\n                        FROM ((((UCGrouMast RIGHT JOIN (UCGrouDeta RIGHT JOIN policies p ON UCGrouDeta.MembID = p.MembID) ON UCGrouMast.GrouID = UCGrouDeta.GrouID) \r\n                        LEFT JOIN Agmast ON Agmast.AgencyCd = p.AgencyCd)LEFT JOIN BrnMast AS b ON b.BranchNo=Agmast.BranchNo)\r\n                        LEFT JOIN vwPolicyRiders r ON p.PolicyNo=r.PolicyNo)\r\n                        WHERE p.MembID = {0} and p.Annuity > 0" + agentQuery;
                }
                else if (category == "AadharPANLink" && agentCode == "" ||
                    category == "AadharPANLink" && GroupCode == "" ||
                    category == "DeathClaim" && agentCode == "" ||
                    category == "DeathClaim" && GroupCode == "" ||
                    category == "ClaimForm3816" && agentCode == "" ||
                    category == "ClaimForm3816" && GroupCode == "" ||
                    category == "DeathClaim3783" && GroupCode == "" ||
                    category == "AnnuityExistingCert" && agentCode == "" ||
                    category == "AnnuityExistingCert" && GroupCode == "" ||
                    category == "JeevanShanti" && agentCode == "" ||
                    category == "JeevanShanti" && GroupCode == "" ||
                    category == "MemberBankDetails" && agentCode == "" ||
                    category == "MemberBankDetails" && GroupCode == "" ||
                    category == "Form5194" && agentCode == "" ||
                    category == "Form5194" && GroupCode == "" ||
                    category == "Form842" && agentCode == "" ||
                    category == "Form842" && GroupCode == "" ||
                    category == "Form506" && agentCode == "" ||
                    category == "Form506" && GroupCode == "" ||
                    category == "Form507" && agentCode == "" ||
                    category == "Form507" && GroupCode == "" ||
                    category == "Form508" && agentCode == "" ||
                    category == "Form508" && GroupCode == ""   
                    )
                    {
                        // Reached for the listed categories when agentCode or GroupCode is empty;
                        // DeathClaim3783 qualifies only when GroupCode is empty. An empty
                        // agentCode lists every agency, otherwise every group code. With both
                        // filled, these categories fall through to their own policy queries below.
                        if (agentCode == "")
                    {
                        // These column aliases are exactly the keys that
                        // SetGridPropertiesForAgency locks and that the OK click copies into
                        // dtAgency.
                        query = "SELECT false As[Select],AgencyCd,ActualCd,Name FROM AgMast";
                        this.Text = "Select Agencies";
                    }
                    else
                    {
                        // The window title for this case was already chosen above from GroupCode.
                        // No agency or membership value is bound for this text.
                        query = "SELECT false As[Select],GrouCode as [Group Code], GrouName as [Group Head Name] FROM UCGrouMast";
                    }
                }
                else if (category == "AadharPANLink" && agentCode != "")
                {
                    // The group codes become the membership values and are matched against
                    // p.FamilyCode through {0}.
                    membID = GroupCode;
                    DateTime today = System.DateTime.Today;
                    // Keeps policies outside statuses S, R, M and D whose MatDate is after today,
                    // whose Plan is 149, or whose MatDate equals the fixed literal. Today is
                    // written as dd-MMM-yyyy between # marks, the date-literal form this SQL uses.
                    // Rows come ordered by family code, then member.
                    query = "SELECT DISTINCT false As [Select],p.PolicyNo as [Policy No], UCGrouDeta.FullName AS [PolicyHolderName],Agmast.ActualCd AS [Actual Code],Agmast.Name,b.BranchNo as [Branch No] ,b.BranName as [BranchName],p.Plan,p.Term,p.Sum,r.TermRider,r.DAB,\r\n                        r.CI,YEAR(p.ComDate) AS [ComYear],p.ComDate AS [Comm Date],UCGrouDeta.PAN AS [PolicyHoldPANNo],ul.AdhaarCardNo AS [PolicyHoldAadharNo],P.MembID,P.FamilyCode, UCGrouDeta.PersMobi AS [MobileNo],UCGrouDeta.PersEmai AS [E-Mail]\r\n                        FROM (((((UCGrouMast RIGHT JOIN (UCGrouDeta RIGHT JOIN policies p ON UCGrouDeta.MembID = p.MembID) ON UCGrouMast.GrouID = UCGrouDeta.GrouID)\r\n                        LEFT JOIN ULGrouDeta ul ON  P.MembID = ul.MembID)LEFT JOIN BrnMast AS b ON b.BranchNo=P.BranchNo)\r\n                        LEFT JOIN Agmast ON Agmast.AgencyCd = p.AgencyCd)\r\n                        LEFT JOIN vwPolicyRiders r ON p.PolicyNo=r.PolicyNo)\r\n                        WHERE (p.FamilyCode in ({0}) " + agentQuery + " and P.Status not in('S','R','M','D')) and((#" + today.ToString("dd-MMM-yyyy") + "# < P.MatDate) or (P.Plan = 149) or (P.MatDate = #11/11/1111#)) Order by p.FamilyCode,P.MembID";
                }
                else if (category == "AadharPAN")
                {
                    // Same columns as AadharPANLink under different captions, but filtered by
                    // member ID through {0}, with no status or date test.
                    query = "SELECT DISTINCT false As [Select],p.PolicyNo as [Policy No], UCGrouDeta.FullName AS [PolicyHolderName],Agmast.ActualCd AS [Actual Code],Agmast.Name,b.BranchNo as [Branch No] ,b.BranName as [BranchName],p.Plan,p.Term,p.Sum,r.TermRider,r.DAB,\r\n                        r.CI,YEAR(p.ComDate) AS [ComYear],p.ComDate AS [Comm Date],UCGrouDeta.PAN AS [PAN No],ul.AdhaarCardNo AS [AadharCard No],P.MembID,P.FamilyCode, UCGrouDeta.PersMobi AS [Mobile No],UCGrouDeta.PersEmai AS [E-Mail]\r\n                        FROM (((((UCGrouMast RIGHT JOIN (UCGrouDeta RIGHT JOIN policies p ON UCGrouDeta.MembID = p.MembID) ON UCGrouMast.GrouID = UCGrouDeta.GrouID)\r\n                        LEFT JOIN ULGrouDeta ul ON  P.MembID = ul.MembID)LEFT JOIN BrnMast AS b ON b.BranchNo=P.BranchNo)\r\n                        LEFT JOIN Agmast ON Agmast.AgencyCd = p.AgencyCd)\r\n                        LEFT JOIN vwPolicyRiders r ON p.PolicyNo=r.PolicyNo)\r\n                        WHERE p.MembID = {0} " + agentQuery;
                }
                else if (category == "Policies")
                {
                    // No WHERE clause and no agency filter, so every policy is listed. Neither
                    // membID nor agentValues is bound, because the text has no markers for them.
                    query = "SELECT DISTINCT false As [Select],p.PolicyNo,P.FamilyCode as [Group Code], UCGrouDeta.FullName AS [PolicyHolderName],Agmast.ActualCd AS ActualCode,Agmast.Name,b.BranchNo ,b.BranName,p.Plan,p.Term,p.Sum,r.TermRider,r.DAB,\r\n                        r.CI,YEAR(p.ComDate) AS [ComYear],p.ComDate AS [CommDate] \r\n                        FROM ((((UCGrouMast RIGHT JOIN (UCGrouDeta RIGHT JOIN policies p ON UCGrouDeta.MembID = p.MembID) ON UCGrouMast.GrouID = UCGrouDeta.GrouID) \r\n                        LEFT JOIN Agmast ON Agmast.AgencyCd = p.AgencyCd)LEFT JOIN BrnMast AS b ON b.BranchNo=Agmast.BranchNo)\r\n                        LEFT JOIN vwPolicyRiders r ON p.PolicyNo=r.PolicyNo)";
                }
                else if (category == "CIRB2")
                {
                    // The agency filter is written straight into values here. agentQuery is absent
                    // from this text, so the later agency step adds nothing, and with no {0} the
                    // format step leaves the text unchanged.
                    query = "SELECT DISTINCT false As [Select],p.PolicyNo,P.FamilyCode as [Group Code], UCGrouDeta.FullName AS [PolicyHolderName],Agmast.ActualCd AS ActualCode,Agmast.Name,b.BranchNo ,b.BranName,p.Plan,p.Term,p.Sum,r.TermRider,r.DAB,\r\n                        r.CI,YEAR(p.ComDate) AS [ComYear],p.ComDate AS [CommDate] \r\n                        FROM ((((UCGrouMast RIGHT JOIN (UCGrouDeta RIGHT JOIN policies p ON UCGrouDeta.MembID = p.MembID) ON UCGrouMast.GrouID = UCGrouDeta.GrouID) \r\n                        LEFT JOIN Agmast ON Agmast.AgencyCd = p.AgencyCd)LEFT JOIN BrnMast AS b ON b.BranchNo=Agmast.BranchNo)\r\n                        LEFT JOIN vwPolicyRiders r ON p.PolicyNo=r.PolicyNo)\r\n                        Where Agmast.AgencyCd= "+MagicFormDAL.InList(agentCode, values);
                }
                else if (category == "DeathClaim")
                {
                    // Lists only dead members' policies in status D, for the member IDs inlined
                    // from PolMembID. No agency filter is appended to this text.
                    query = "SELECT DISTINCT false As [Select],b.MembID,a.policyno AS[PolicyNo], b.FullName as [PolicyHolderName],iif(a.status = 'D', 'Death Claim') As[Status],(a.Plan & '/' & a.Term & '/' & a.PremTerm) AS PPT, a.ComDate as [Comm Date],a.FUPDate as [FUP Date],b.DeatDate,c.BranName as [BranchName],a.Nominee as [NomiName]\r\n                              from((policies a  inner join ucgroudeta b on  a.MembID = b.MembID)\r\n                              inner join BrnMast c on c.BranchNo = a.BranchNo)\r\n                              where a.Status = 'D' and b.IsDead = True and b.MembID In(" + PolMembID + ")";
                }
                else if (category == "LoanForm5196")
                    {
                        // Member's policies with their loan amount and the city from the residence
                        // address. LoanForm5196 is not routed to the agency or group-code lists
                        // above, so it always lists policies.
                        query = "SELECT DISTINCT false As[Select],p.PolicyNo AS [PolicyNo], UCGrouDeta.FullName AS[PolicyHolderName],Agmast.Name,b.BranchNo As [Branch No], b.BranName As [BranchName],p.Plan,p.Term,Agmast.ActualCd AS [Actual Code],\r\n                               p.ComDate AS[Comm Date], p.Loan AS[LoanAmount], d.city as [Place],p.Plan,p.Term,p.Sum,r.TermRider,r.DAB,p.MembId,r.CI,YEAR(p.ComDate) AS [ComYear]\r\n                               FROM(((((UCGrouMast RIGHT JOIN(UCGrouDeta RIGHT JOIN policies p ON UCGrouDeta.MembID = p.MembID) ON UCGrouMast.GrouID = UCGrouDeta.GrouID)\r\n                               LEFT JOIN Agmast ON Agmast.AgencyCd = p.AgencyCd)\r\n                               LEFT JOIN BrnMast AS b ON b.BranchNo = Agmast.BranchNo)\r\n                               LEFT join UCAddrMast d on d.AddrID = UCGrouDeta.ResiAddrID)\r\n                               LEFT JOIN vwPolicyRiders r ON p.PolicyNo=r.PolicyNo)\r\n                               WHERE p.MembID = {0} " + agentQuery;
                    }
                    else if (category == "ClaimForm3816")
                    {
                        // As with AadharPANLink, the group codes stand in for member IDs and drive
                        // the FamilyCode filter.
                        membID = GroupCode;
                        // Appends the second database's file name to the prefix. The bracketed
                        // [path; Pwd=...].SLPlanMast then names a table inside that file.
                        appPath = appPath + CnnVmpsys.DataSource;
                        query = @"SELECT DISTINCT false As[Select],P.policyno AS[PolicyNo], C.FullName as [PolicyHolderName],P.FamilyCode As GroupCode,P.Plan,P.Term,(P.Plan & '/' & P.Term & '/' & P.PremTerm) AS PPT,P.MembID
                            From (((((((Policies P Inner Join UCGrouDeta C On P.MembID = C.MembID)Inner Join UCGrouMast U On U.GrouID = C.GrouId)
                            Inner Join Client1 A On A.MembId  = C.MembId)Inner Join BrnMast B On B.BranchNo = P.BranchNo)
                            Inner JOIN Agmast ON Agmast.AgencyCd = p.AgencyCd)Inner JOIN [" + appPath + "; Pwd=" + Vmppass[1] + @"].SLPlanMast S ON S.PlanNumb = Cstr(P.Plan))Left JOIN UCGrouMediHist hist ON p.MembID = hist.MembID) Where S.PlanType in ('H','UH') And P.status = 'I' And P.FamilyCode in(" + MagicFormDAL.InList(membID, values) + ") " + agentQuery;
                        // The membership filter is already inline with its values collected, so
                        // the string.Format step is skipped.
                        formatQuery = false;
                    }
                    else if (category == "SB5180")
                    {
                        appPath = appPath + CnnVmpsys.DataSource;
                        query = @"SELECT DISTINCT false As[Select],P.policyno AS[PolicyNo], C.FullName as [PolicyHolderName],P.FamilyCode As GroupCode,P.Plan,P.Term,(P.Plan & '/' & P.Term & '/' & P.PremTerm) AS PPT,P.MembID,B.BranName As [BranchName]
                            From (((((((Policies P Inner Join UCGrouDeta C On P.MembID = C.MembID)Inner Join UCGrouMast U On U.GrouID = C.GrouId)
                            Inner Join Client1 A On A.MembId  = C.MembId)Inner Join BrnMast B On B.BranchNo = P.BranchNo)
                            Inner JOIN Agmast ON Agmast.AgencyCd = p.AgencyCd)Inner JOIN [" + appPath + "; Pwd=" + Vmppass[1] + @"].SLPlanMast S ON S.PlanNumb = Cstr(P.Plan))Left JOIN UCGrouMediHist hist ON p.MembID = hist.MembID) Where S.SBRateTabl<>0 And P.status In ('I','F') And p.MembID = " + MagicFormDAL.InList(membID, values) + " " + agentQuery;
                        // Skips formatting for the same reason as ClaimForm3816: the member filter
                        // and its values are already in place.
                        formatQuery = false;
                    }
                    else if (category == "DeathClaim3783")
                    {
                        // Lists dead members' policies in status D whose NomineeType matches an
                        // sdCombdet row with CombID 16, for the members in {0}. The joins on
                        // nominee name only add rows, and DISTINCT folds repeats.
                        query = "SELECT DISTINCT false As[Select],P.policyno AS[PolicyNo], b.FullName as [PolicyHolderName],P.FamilyCode As GroupCode,P.Plan,P.Term,(P.Plan & '/' & P.Term & '/' & P.PremTerm) AS PPT,P.MembID\r\n                            from(((((((((policies P  Left join ucgroudeta b on  P.MembID = b.MembID)\r\n                            Left join BrnMast c on c.BranchNo = P.BranchNo)\r\n                            Left Join Client1 cN On cN.Name = P.Nominee)\r\n                            Left Join Client1 cP On cP.MembID = P.MembID)\r\n                            Left Join UCGrouDeta U On U.FullName = P.Nominee)\r\n                            Left Join ULGrouDeta UL On UL.MembID = P.MembID)\r\n                            Left Join sdCombdet sd On sd.BounCoTe = P.NomineeType)\r\n                            Left JOIN vwOccupation o ON o.OccuID = b.OccuCode)\r\n                            Left JOIN Agmast ON Agmast.AgencyCd = P.AgencyCd)\r\n                            where P.Status = 'D' and b.IsDead = True and sd.CombID = 16 and P.MembID ={0}" + agentQuery;
                    }
                    else if (category == "MaturityClaim3825")
                    {
                        // Lists policies with status M, together with bank name and maturity date,
                        // for the members in {0}.
                        query = "SELECT DISTINCT false As[Select],b.FullName AS[PolicyHolderName], p.policyno, iif(p.status = 'F', 'Fully paid-up') As[Status],P.MatDate as [MaturityDate],P.ComDate as [CommDate],P.Sum, C.BranchNo As[BranchNo], C.BranName As[BranName],\r\n                            Ucbank.BankName,p.Plan,p.Term,p.Sum,r.TermRider,r.DAB,r.CI,YEAR(p.ComDate) AS[ComYear],b.MembID,\r\n                            UCGrouMast.GrouCode as FamilyCode,Agmast.ActualCd AS ActualCode,Agmast.Name\r\n                            from(((((UCGrouMast RIGHT JOIN (UCGrouDeta b inner JOIN policies p ON b.MembID = p.MembID) ON UCGrouMast.GrouID = b.GrouID)\r\n                            Left join UCMembBankAcco Ucbank on Ucbank.MembId = b.MembId)\r\n                            Left join BrnMast C on C.BranchNo = p.BranchNo)\r\n                            Left JOIN Agmast ON Agmast.AgencyCd = p.AgencyCd)\r\n                            Left JOIN vwPolicyRiders r ON p.PolicyNo = r.PolicyNo)\r\n                            where p.status = 'M' and P.MembID ={0} " + agentQuery;
                    }
                    else if (category == "AnnuityExistingCert")
                    {
                        appPath = appPath + CnnVmpsys.DataSource;
                        // Keeps plans whose SLPlanMast PlanType is 'A' for the member IDs inlined
                        // from PolMembID.
                        query = @"SELECT DISTINCT false As[Select],P.policyno AS[PolicyNo], UCGrouDeta.FullName as [PolicyHolderName],P.FamilyCode As GroupCode,P.Plan,P.Term,(P.Plan & '/' & P.Term & '/' & P.PremTerm) AS PPT,P.MembID
                            FROM(((((((UCGrouMast RIGHT JOIN(UCGrouDeta RIGHT JOIN policies p ON UCGrouDeta.MembID = p.MembID) ON UCGrouMast.GrouID = UCGrouDeta.GrouID)
                            LEFT JOIN Agmast ON Agmast.AgencyCd = p.AgencyCd)LEFT JOIN BrnMast AS b ON b.BranchNo = Agmast.BranchNo) LEFT JOIN POLICIES P1 ON b.BranchNo = P1.BranchNo)
                            LEFT JOIN vwPolicyRiders r ON p.PolicyNo = r.PolicyNo)
                            LEFT JOIN SLPoliExistCert s ON p.PolicyNo = s.PolicyNo)
                            LEFT JOIN [" + appPath + "; Pwd=" + Vmppass[1] + @"].SLPlanMast SLPlan ON SLPlan.PlanNumb = Cstr(P.Plan)) WHERE SLPlan.PlanType='A' And p.MembID In(" + PolMembID + ") " + agentQuery;
                        // There is no {0} in this text, so formatting is turned off.
                        formatQuery = false;
                    }
                    else if (category == "Form3762")
                    {
                        query = "SELECT DISTINCT false As[Select],P.policyno AS[PolicyNo], b.FullName as [PolicyHolderName],P.FamilyCode As GroupCode,P.Plan,P.Term,(P.Plan & '/' & P.Term & '/' & P.PremTerm) AS PPT,P.MembID\r\n                            from(((((UCGrouMast RIGHT JOIN (UCGrouDeta b inner JOIN policies p ON b.MembID = p.MembID) ON UCGrouMast.GrouID = b.GrouID)\r\n                            Left join UCMembBankAcco Ucbank on Ucbank.MembId = b.MembId)\r\n                            Left join BrnMast C on C.BranchNo = p.BranchNo)\r\n                            Left JOIN Agmast ON Agmast.AgencyCd = p.AgencyCd)\r\n                            Left JOIN vwPolicyRiders r ON p.PolicyNo = r.PolicyNo)\r\n                            where p.status in ('F','I','L','P','R','C') and P.MembID ={0}" + agentQuery;
                    }
                    else if (category == "JeevanShanti")
                    {
                        appPath = appPath + CnnVmpsys.DataSource;
                        // Same shape as AnnuityExistingCert, but it tests SLPlan.PlanCate rather
                        // than PlanType.
                        query = @"SELECT DISTINCT false As[Select],P.policyno AS[PolicyNo], UCGrouDeta.FullName as [PolicyHolderName],P.FamilyCode As GroupCode,P.Plan,P.Term,(P.Plan & '/' & P.Term & '/' & P.PremTerm) AS PPT,P.MembID
                        FROM(((((((UCGrouMast RIGHT JOIN(UCGrouDeta RIGHT JOIN policies p ON UCGrouDeta.MembID = p.MembID) ON UCGrouMast.GrouID = UCGrouDeta.GrouID)
                        LEFT JOIN Agmast ON Agmast.AgencyCd = p.AgencyCd)LEFT JOIN BrnMast AS b ON b.BranchNo = Agmast.BranchNo) LEFT JOIN POLICIES P1 ON b.BranchNo = P1.BranchNo)
                        LEFT JOIN vwPolicyRiders r ON p.PolicyNo = r.PolicyNo)
                        LEFT JOIN SLPoliExistCert s ON p.PolicyNo = s.PolicyNo)
                        LEFT JOIN [" + appPath + "; Pwd=" + Vmppass[1] + @"].SLPlanMast SLPlan ON SLPlan.PlanNumb = Cstr(P.Plan)) WHERE SLPlan.PlanCate='A' And p.MembID In(" + PolMembID + ") " + agentQuery;
                        // The member IDs are inline, so formatting is turned off.
                        formatQuery = false;
                    }
                    else if (category == "MemberAgentDetails")
                    {
                        // Adds nominee name, relation and date of birth; the birth date comes from
                        // matching Client1.Name against the policy's Nominee text.
                        query = "SELECT DISTINCT false As[Select],p.PolicyNo, UCGrouDeta.FullName AS[PolicyHolderName], Agmast.ActualCd AS ActualCode,Agmast.Name,b.BranchNo As BranchNo,b.BranName,p.Plan,p.Term,p.Sum,r.TermRider,r.DAB,\r\n                        r.CI,YEAR(p.ComDate) AS[ComYear],p.ComDate AS[CommDate], UCGrouDeta.MembID,UCGrouMast.GrouCode as FamilyCode,b.BranName,P.Nominee as [NomineeName],cN.DOBR As[NomineeDOB],P.Relation as[NomineeRela]\r\n                        FROM((((((UCGrouMast RIGHT JOIN(UCGrouDeta RIGHT JOIN policies p ON UCGrouDeta.MembID = p.MembID) ON UCGrouMast.GrouID = UCGrouDeta.GrouID)\r\n                        LEFT JOIN Agmast ON Agmast.AgencyCd = p.AgencyCd)LEFT JOIN BrnMast AS b ON b.BranchNo = Agmast.BranchNo) LEFT JOIN POLICIES P1 ON b.BranchNo = P1.BranchNo)\r\n                        LEFT JOIN vwPolicyRiders r ON p.PolicyNo = r.PolicyNo)\r\n                        Left Join Client1 cN On cN.Name = P.Nominee)\r\n                        WHERE p.MembID = {0}"+agentQuery;
                    }
                    else if (category == "Form440")
                    {
                        // Same columns as MemberAgentDetails, limited to plan 857.
                        query = "SELECT DISTINCT false As[Select],p.PolicyNo, UCGrouDeta.FullName AS[PolicyHolderName], Agmast.ActualCd AS ActualCode,Agmast.Name,b.BranchNo As BranchNo,b.BranName,p.Plan,p.Term,p.Sum,r.TermRider,r.DAB,\r\n                        r.CI,YEAR(p.ComDate) AS[ComYear],p.ComDate AS[CommDate], UCGrouDeta.MembID,UCGrouMast.GrouCode as FamilyCode,b.BranName,P.Nominee as [NomineeName],cN.DOBR As[NomineeDOB],P.Relation as[NomineeRela]\r\n                        FROM((((((UCGrouMast RIGHT JOIN(UCGrouDeta RIGHT JOIN policies p ON UCGrouDeta.MembID = p.MembID) ON UCGrouMast.GrouID = UCGrouDeta.GrouID)\r\n                        LEFT JOIN Agmast ON Agmast.AgencyCd = p.AgencyCd)LEFT JOIN BrnMast AS b ON b.BranchNo = Agmast.BranchNo) LEFT JOIN POLICIES P1 ON b.BranchNo = P1.BranchNo)\r\n                        LEFT JOIN vwPolicyRiders r ON p.PolicyNo = r.PolicyNo)\r\n                        Left Join Client1 cN On cN.Name = P.Nominee)\r\n                        WHERE p.plan=857 And p.MembID = {0}"+agentQuery;
                    }
                    else if (category == "MemberBankDetails")
                    {
                        // Excludes statuses M, D and L for the IDs inlined from PolMembID.
                        // formatQuery stays true, but the text has no {0}, so string.Format
                        // returns it unchanged.
                        query = "SELECT DISTINCT false As[Select],p.PolicyNo, UCGrouDeta.FullName AS[PolicyHolderName],UCGrouMast.GrouCode As [Group Code], Agmast.ActualCd AS [Agency Code],Agmast.Name As [Agency Name],\r\n                         p.Plan,p.Term,p.Sum,r.TermRider,r.DAB,r.CI,YEAR(p.ComDate) AS[ComYear],p.ComDate AS[CommDate], UCGrouDeta.MembID,UCGrouMast.GrouCode as FamilyCode,P.FamilyCode As GroupCode,(P.Plan & '/' & P.Term & '/' & P.PremTerm) AS PPT,b.BranchNo as [Branch No]\r\n                        FROM((((UCGrouMast RIGHT JOIN(UCGrouDeta RIGHT JOIN policies p ON UCGrouDeta.MembID = p.MembID) ON UCGrouMast.GrouID = UCGrouDeta.GrouID)\r\n                        LEFT JOIN Agmast ON Agmast.AgencyCd = p.AgencyCd)LEFT JOIN BrnMast AS b ON b.BranchNo = P.BranchNo) \r\n                        LEFT JOIN vwPolicyRiders r ON p.PolicyNo = r.PolicyNo)\r\n                        WHERE p.status<>'M' And p.status<>'D' And p.status<>'L' And p.MembID In(" + PolMembID + ") " + agentQuery;
                    }
                    else if (category == "Form5194")
                    {
                        appPath = appPath + CnnVmpsys.DataSource;
                        // Keeps plans whose SLPlanMast PlanType is not 'J'. The join uses the path
                        // built just above.
                        query = "SELECT DISTINCT false As[Select],P.policyno AS[PolicyNo], b.FullName as [PolicyHolderName],P.FamilyCode As GroupCode,P.Plan,P.Term,(P.Plan & '/' & P.Term & '/' & P.PremTerm) AS PPT,P.MembID\r\n                            from(((((((((policies P  Left join ucgroudeta b on  P.MembID = b.MembID)\r\n                            Left join BrnMast c on c.BranchNo = P.BranchNo)\r\n                            Left Join Client1 cN On cN.Name = P.Nominee)\r\n                            Left Join Client1 cP On cP.MembID = P.MembID)\r\n                            Left Join UCGrouDeta U On U.FullName = P.Nominee)\r\n                            Left Join ULGrouDeta UL On UL.MembID = P.MembID)\r\n                            Left Join sdCombdet sd On sd.BounCoTe = P.NomineeType)\r\n                            Left JOIN vwOccupation o ON o.OccuID = b.OccuCode)\r\n                            Left JOIN Agmast ON Agmast.AgencyCd = P.AgencyCd)\r\n                            LEFT JOIN [" + appPath + "; Pwd=" + Vmppass[1] + @"].SLPlanMast SLPlan ON SLPlan.PlanNumb = Cstr(P.Plan) WHERE SLPlan.PlanType<>'J' And p.MembID In(" + PolMembID + ") " + agentQuery;
                        formatQuery = false;
                    }
                    else if (category == "Form842")
                    {
                        // Same joins as Form5194 without SLPlanMast, limited to plan 842.
                        query = "SELECT DISTINCT false As[Select],P.policyno AS[PolicyNo], b.FullName as [PolicyHolderName],P.FamilyCode As GroupCode,P.Plan,P.Term,(P.Plan & '/' & P.Term & '/' & P.PremTerm) AS PPT,P.MembID\r\n                            from(((((((((policies P  Left join ucgroudeta b on  P.MembID = b.MembID)\r\n                            Left join BrnMast c on c.BranchNo = P.BranchNo)\r\n                            Left Join Client1 cN On cN.Name = P.Nominee)\r\n                            Left Join Client1 cP On cP.MembID = P.MembID)\r\n                            Left Join UCGrouDeta U On U.FullName = P.Nominee)\r\n                            Left Join ULGrouDeta UL On UL.MembID = P.MembID)\r\n                            Left Join sdCombdet sd On sd.BounCoTe = P.NomineeType)\r\n                            Left JOIN vwOccupation o ON o.OccuID = b.OccuCode)\r\n                            Left JOIN Agmast ON Agmast.AgencyCd = P.AgencyCd)\r\n                            WHERE p.plan=842 And p.MembID In(" + PolMembID + ") " + agentQuery;
                        formatQuery = false;
                    }
                    else if (category == "Form506" || category == "Form507" || category == "Form508")
                    {
                        // One query serves Form506, Form507 and Form508, limited to plan 853.
                        query = "SELECT DISTINCT false As[Select],P.policyno AS[PolicyNo], b.FullName as [PolicyHolderName],P.FamilyCode As GroupCode,P.Plan,P.Term,(P.Plan & '/' & P.Term & '/' & P.PremTerm) AS PPT,P.MembID\r\n                            from((((((((((policies P  Left join ucgroudeta b on  P.MembID = b.MembID)\r\n                            Left join BrnMast c on c.BranchNo = P.BranchNo)\r\n                            Left Join Client1 cN On cN.Name = P.Nominee)\r\n                            Left Join Client1 cP On cP.MembID = P.MembID)\r\n                            Left Join UCGrouDeta U On U.FullName = P.Nominee)\r\n                            Left Join ULGrouDeta UL On UL.MembID = P.MembID)\r\n                            Left Join sdCombdet sd On sd.BounCoTe = P.NomineeType)\r\n                            Left JOIN vwOccupation o ON o.OccuID = b.OccuCode)\r\n                            Left JOIN Agmast ON Agmast.AgencyCd = P.AgencyCd)\r\n                            LEFT JOIN vwPolicyRiders r ON p.PolicyNo=r.PolicyNo)\r\n                            WHERE p.plan=853 And p.MembID In(" + PolMembID + ") " + agentQuery;
                        formatQuery = false;
                    }
                    else
                    {
                        // Any category not matched above, including MemberAgentDetails-like cases,
                        // gets the member's policies with agent and branch columns through {0}.
                        query = "SELECT DISTINCT false As[Select],p.PolicyNo, UCGrouDeta.FullName AS[PolicyHolderName], Agmast.ActualCd AS ActualCode,Agmast.Name,b.BranchNo As BranchNo,b.BranName,p.Plan,p.Term,p.Sum,r.TermRider,r.DAB,\r\n                        r.CI,YEAR(p.ComDate) AS[ComYear],p.ComDate AS[CommDate], UCGrouDeta.MembID,UCGrouMast.GrouCode as FamilyCode,b.BranName\r\n                        FROM(((((UCGrouMast RIGHT JOIN(UCGrouDeta RIGHT JOIN policies p ON UCGrouDeta.MembID = p.MembID) ON UCGrouMast.GrouID = UCGrouDeta.GrouID)\r\n                        LEFT JOIN Agmast ON Agmast.AgencyCd = p.AgencyCd)LEFT JOIN BrnMast AS b ON b.BranchNo = Agmast.BranchNo) LEFT JOIN POLICIES P1 ON b.BranchNo = P1.BranchNo)\r\n                        LEFT JOIN vwPolicyRiders r ON p.PolicyNo = r.PolicyNo)\r\n                        WHERE p.MembID = {0}" + agentQuery;
                    }

                if (formatQuery)
                {
                    // Replaces {0} with the text InList returns and collects membID's values into
                    // values. A text without {0} gets membID as an unused argument and comes back
                    // unchanged. The default query ends in "p.MembID = {0}" plus agentQuery, so
                    // the member values land in values before the agency values.
                    query = string.Format(query, query.Contains("{0}") ? MagicFormDAL.InList(membID, values) : membID);
                }
                // Agency values are bound only when the agency filter text really occurs in the
                // query; Policies, CIRB2, DeathClaim and the agency and group-code lists leave it
                // out. OleDb binds markers by position, so two member values and one agency value
                // bind as member, member, agency.
                if (agentQuery != "" && query.Contains(agentQuery)) values.AddRange(agentValues);

                // The using block disposes the adapter. Fill opens con if it is closed and closes
                // it again afterwards.
                using (adapter = new OleDbDataAdapter(query, con))
                {
                    foreach (object value in values)
                    {
                        // OleDb ignores parameter names, so each one is called "?" and only the
                        // order of the list counts.
                        adapter.SelectCommand.Parameters.AddWithValue("?", value);
                    }
                    adapter.Fill(dt);
                }
                // Binding creates grid columns from the query's aliases. The layout methods below
                // look these columns up by those keys.
                this.ugridPoli.DataSource = dt;
                // Repeats the test that chose the agency or group-code query, so the matching
                // layout method runs. The two tests must change together, or the layout will look
                // up columns the query never produced.
                if (category == "AadharPANLink" && agentCode == "" ||
                    category == "AadharPANLink" && GroupCode == "" ||
                    category == "DeathClaim" && agentCode == "" ||
                    category == "DeathClaim" && GroupCode == "" ||
                    category == "ClaimForm3816" && agentCode == "" ||
                    category == "ClaimForm3816" && GroupCode == "" ||
                    category == "DeathClaim3783" && GroupCode == "" ||
                    category == "AnnuityExistingCert" && agentCode == "" ||
                    category == "AnnuityExistingCert" && GroupCode == "" ||
                    category == "JeevanShanti" && agentCode == "" ||
                    category == "JeevanShanti" && GroupCode == "" ||
                    category == "MemberBankDetails" && agentCode == "" ||
                    category == "MemberBankDetails" && GroupCode == "" ||
                    category == "Form5194" && agentCode == "" ||
                    category == "Form5194" && GroupCode == "" ||
                    category == "Form842" && agentCode == "" ||
                    category == "Form842" && GroupCode == "" ||
                    category == "Form506" && agentCode == "" ||
                    category == "Form506" && GroupCode == "" ||
                    category == "Form507" && agentCode == "" ||
                    category == "Form507" && GroupCode == "" ||
                    category == "Form508" && agentCode == "" ||
                    category == "Form508" && GroupCode == "" 
                    )
                
                {
                    SetGridPropertiesForAgency();
                }
                else
                {
                    SetGridProperties(pdfname);
                }
                // With no rows there is nothing to tick, so OK is disabled and the form can only
                // be left through Cancel or the close box.
                this.ubtnOk.Enabled = dt.Rows.Count > 0 ? true : false;
                
            }
            catch (Exception ex)
            {
                // Passes any query or layout failure on to whatever raised Load.
                throw ex;
            }
        }
        #endregion

        #region Methods

        /// <summary>
        /// SetGridProperties - Use to set Grid Properties.
        /// </summary>
        private void SetGridProperties(string pdfname)
        {
            // Every column key used below must be an alias produced by the query Load chose for
            // the same category. Adding a category or renaming an alias needs matching edits here.
            try
            {
                // Select is the boolean column the user ticks. It becomes a narrow, captionless,
                // unsortable checkbox column placed first.
                ugridPoli.DisplayLayout.Bands[0].Columns["Select"].Style = ColumnStyle.CheckBox;
                ugridPoli.DisplayLayout.Bands[0].Columns["Select"].DefaultCellValue = false;
                ugridPoli.DisplayLayout.Bands[0].Columns["Select"].Header.VisiblePosition = 0;
                ugridPoli.DisplayLayout.Bands[0].Columns["Select"].Header.Caption = "";
                ugridPoli.DisplayLayout.Bands[0].Columns["Select"].Width = 20;
                ugridPoli.DisplayLayout.Bands[0].Columns["Select"].SortIndicator = SortIndicator.Disabled;

                // These categories' queries share the PolicyNo, PolicyHolderName, GroupCode, Plan,
                // Term, PPT and MembID aliases, so they share one layout.
                if (category == "ClaimForm3816" || category == "SB5180" || category == "AnnuityExistingCert" || category == "Form3762" || category == "JeevanShanti" || category == "MemberBankDetails" || category == "DeathClaim3783" || category == "Form5194" || category == "Form842" || category == "Form506" || category == "Form507" || category == "Form508")
                {
                    ugridPoli.DisplayLayout.Bands[0].Columns["Select"].SortIndicator = SortIndicator.Disabled;
                    // Shows a checkbox in the Select header. With band synchronization, it ticks
                    // or clears every row in the band at once and reflects their combined state.
                    ugridPoli.DisplayLayout.Bands[0].Columns["Select"].Header.CheckBoxVisibility = HeaderCheckBoxVisibility.WhenUsingCheckEditor;
                    ugridPoli.DisplayLayout.Bands[0].Columns["Select"].Header.CheckBoxAlignment = HeaderCheckBoxAlignment.Right;
                    ugridPoli.DisplayLayout.Bands[0].Columns["Select"].Header.CheckBoxSynchronization = HeaderCheckBoxSynchronization.Band;
                    if (category == "DeathClaim3783" || category == "Form3762" || category == "ClaimForm3816" || category == "SB5180" || category == "AnnuityExistingCert" || category == "JeevanShanti" || category == "MemberBankDetails" || category == "Form5194" || category == "Form842" || category == "Form506" || category == "Form507" || category == "Form508")
                    {
                        // MembID is hidden, and the shared policy columns are made read-only, so
                        // Select is the only editable cell in these rows.
                        ugridPoli.DisplayLayout.Bands[0].Columns["MembId"].Hidden = true;
                        ugridPoli.DisplayLayout.Bands[0].Columns["PolicyNo"].CellActivation = Activation.NoEdit;
                        ugridPoli.DisplayLayout.Bands[0].Columns["PolicyHolderName"].CellActivation = Activation.NoEdit;
                        ugridPoli.DisplayLayout.Bands[0].Columns["GroupCode"].CellActivation = Activation.NoEdit;
                        ugridPoli.DisplayLayout.Bands[0].Columns["Plan"].CellActivation = Activation.NoEdit;
                        ugridPoli.DisplayLayout.Bands[0].Columns["Term"].CellActivation = Activation.NoEdit;
                        ugridPoli.DisplayLayout.Bands[0].Columns["PPT"].CellActivation = Activation.NoEdit;
                    }
                    // The MemberBankDetails query returns extra agent, rider and date columns,
                    // which this layout hides. Branch No stays visible but read-only.
                    if (category == "MemberBankDetails")
                    {
                        ugridPoli.DisplayLayout.Bands[0].Columns["Sum"].Hidden = true;
                        ugridPoli.DisplayLayout.Bands[0].Columns["TermRider"].Hidden = true;
                        ugridPoli.DisplayLayout.Bands[0].Columns["DAB"].Hidden = true;
                        ugridPoli.DisplayLayout.Bands[0].Columns["CI"].Hidden = true;
                        ugridPoli.DisplayLayout.Bands[0].Columns["ComYear"].Hidden = true;
                        ugridPoli.DisplayLayout.Bands[0].Columns["CommDate"].Hidden = true;
                        ugridPoli.DisplayLayout.Bands[0].Columns["MembID"].Hidden = true;
                        ugridPoli.DisplayLayout.Bands[0].Columns["ComYear"].Hidden = true;
                        ugridPoli.DisplayLayout.Bands[0].Columns["FamilyCode"].Hidden = true;
                        ugridPoli.DisplayLayout.Bands[0].Columns["Agency Code"].Hidden = true;
                        ugridPoli.DisplayLayout.Bands[0].Columns["Agency Name"].Hidden = true;
                        ugridPoli.DisplayLayout.Bands[0].Columns["GroupCode"].Hidden = true;
                        ugridPoli.DisplayLayout.Bands[0].Columns["Branch No"].CellActivation = Activation.NoEdit;
                    }
                }
                else
                {
                    // The AadharPANLink, AadharPAN and LoanForm5196 queries use spaced aliases
                    // such as Branch No, Actual Code and Comm Date, so they get this layout with a
                    // select-all header.
                    if(category == "AadharPANLink" || category == "AadharPAN" || category=="LoanForm5196")
                    {
                        ugridPoli.DisplayLayout.Bands[0].Columns["Select"].SortIndicator = SortIndicator.Disabled;
                        ugridPoli.DisplayLayout.Bands[0].Columns["Select"].Header.CheckBoxVisibility = HeaderCheckBoxVisibility.WhenUsingCheckEditor;
                        ugridPoli.DisplayLayout.Bands[0].Columns["Select"].Header.CheckBoxAlignment = HeaderCheckBoxAlignment.Right;
                        ugridPoli.DisplayLayout.Bands[0].Columns["Select"].Header.CheckBoxSynchronization = HeaderCheckBoxSynchronization.Band;
                        ugridPoli.DisplayLayout.Bands[0].Columns["PolicyHolderName"].CellActivation = Activation.NoEdit;
                        // LoanForm5196 aliases the policy number as PolicyNo, while AadharPANLink
                        // and AadharPAN use Policy No, hence the two keys.
                        if (category == "LoanForm5196" || category == "ClaimForm3816")
                        {
                            ugridPoli.DisplayLayout.Bands[0].Columns["PolicyNo"].CellActivation = Activation.NoEdit;
                            ugridPoli.DisplayLayout.Bands[0].Columns["PolicyNo"].Width = 70;
                        }
                        else
                        {
                            ugridPoli.DisplayLayout.Bands[0].Columns["Policy No"].CellActivation = Activation.NoEdit;
                            ugridPoli.DisplayLayout.Bands[0].Columns["Policy No"].Width = 70;
                        }
                        ugridPoli.DisplayLayout.Bands[0].Columns["BranchName"].CellActivation = Activation.NoEdit;
                        ugridPoli.DisplayLayout.Bands[0].Columns["BranchName"].Header.Caption = "Branch Name";
                        ugridPoli.DisplayLayout.Bands[0].Columns["BranchName"].Width = 70;
                        ugridPoli.DisplayLayout.Bands[0].Columns["Actual Code"].CellActivation = Activation.NoEdit;
                        ugridPoli.DisplayLayout.Bands[0].Columns["Branch No"].Header.Caption = "Branch No.";
                        ugridPoli.DisplayLayout.Bands[0].Columns["Actual Code"].Header.Caption = "Agent Code";
                        ugridPoli.DisplayLayout.Bands[0].Columns["Name"].Header.Caption = "Agent Name";
                        ugridPoli.DisplayLayout.Bands[0].Columns["Actual Code"].Width = 65;
                        ugridPoli.DisplayLayout.Bands[0].Columns["Branch No"].Width = 45;
                        ugridPoli.DisplayLayout.Bands[0].Columns["Comm Date"].Hidden = true;
                        ugridPoli.DisplayLayout.Bands[0].Columns["MembId"].Hidden = true;
                    }
                    else if(category == "DeathClaim")
                    {
                        // The DeathClaim query has its own column set (PPT, Comm Date, FUP Date,
                        // DeatDate, Status, BranchName), so each of these columns is locked and
                        // sized here.
                        ugridPoli.DisplayLayout.Bands[0].Columns["Select"].SortIndicator = SortIndicator.Disabled;
                        ugridPoli.DisplayLayout.Bands[0].Columns["Select"].Header.CheckBoxVisibility = HeaderCheckBoxVisibility.WhenUsingCheckEditor;
                        ugridPoli.DisplayLayout.Bands[0].Columns["Select"].Header.CheckBoxAlignment = HeaderCheckBoxAlignment.Right;
                        ugridPoli.DisplayLayout.Bands[0].Columns["Select"].Header.CheckBoxSynchronization = HeaderCheckBoxSynchronization.Band;
                        ugridPoli.DisplayLayout.Bands[0].Columns["PolicyNo"].CellActivation = Activation.NoEdit;
                        ugridPoli.DisplayLayout.Bands[0].Columns["PolicyNo"].Width = 70;
                        ugridPoli.DisplayLayout.Bands[0].Columns["PolicyHolderName"].CellActivation = Activation.NoEdit;
                        ugridPoli.DisplayLayout.Bands[0].Columns["PPT"].CellActivation = Activation.NoEdit;
                        ugridPoli.DisplayLayout.Bands[0].Columns["PPT"].Width = 80;
                        ugridPoli.DisplayLayout.Bands[0].Columns["Comm Date"].CellActivation = Activation.NoEdit;
                        ugridPoli.DisplayLayout.Bands[0].Columns["Comm Date"].Width = 80;
                        ugridPoli.DisplayLayout.Bands[0].Columns["FUP Date"].CellActivation = Activation.NoEdit;
                        ugridPoli.DisplayLayout.Bands[0].Columns["FUP Date"].Width = 80;
                        ugridPoli.DisplayLayout.Bands[0].Columns["DeatDate"].CellActivation = Activation.NoEdit;
                        ugridPoli.DisplayLayout.Bands[0].Columns["DeatDate"].Width = 80;
                        ugridPoli.DisplayLayout.Bands[0].Columns["Status"].CellActivation = Activation.NoEdit;
                        ugridPoli.DisplayLayout.Bands[0].Columns["Status"].Width = 80;
                        ugridPoli.DisplayLayout.Bands[0].Columns["BranchName"].CellActivation = Activation.NoEdit;
                        ugridPoli.DisplayLayout.Bands[0].Columns["BranchName"].Width = 80;
                        ugridPoli.DisplayLayout.Bands[0].Columns["MembId"].Hidden = true;
                    }
                    else
                    {
                        // Remaining categories, whose queries use the ActualCode, BranchNo,
                        // BranName and CommDate aliases, get readable captions, fixed widths and a
                        // hidden commencement date.
                        ugridPoli.DisplayLayout.Bands[0].Columns["PolicyHolderName"].CellActivation = Activation.NoEdit;
                        ugridPoli.DisplayLayout.Bands[0].Columns["BranName"].CellActivation = Activation.NoEdit;
                        ugridPoli.DisplayLayout.Bands[0].Columns["BranName"].Header.Caption = "Branch Name";
                        ugridPoli.DisplayLayout.Bands[0].Columns["PolicyHolderName"].Header.Caption = "Policy Holder Name";
                        ugridPoli.DisplayLayout.Bands[0].Columns["BranName"].Width = 70;
                        ugridPoli.DisplayLayout.Bands[0].Columns["ActualCode"].CellActivation = Activation.NoEdit;
                        ugridPoli.DisplayLayout.Bands[0].Columns["BranchNo"].Header.Caption = "Branch No.";
                        ugridPoli.DisplayLayout.Bands[0].Columns["ActualCode"].Header.Caption = "Agent Code";
                        ugridPoli.DisplayLayout.Bands[0].Columns["Name"].Header.Caption = "Agent Name";
                        ugridPoli.DisplayLayout.Bands[0].Columns["ActualCode"].Width = 65;
                        ugridPoli.DisplayLayout.Bands[0].Columns["BranchNo"].Width = 45;
                        ugridPoli.DisplayLayout.Bands[0].Columns["CommDate"].Hidden = true;
                        ugridPoli.DisplayLayout.Bands[0].Columns["CommDate"].Header.Caption = "Comm Date";
                        ugridPoli.DisplayLayout.Bands[0].Columns["PolicyNo"].Width = 70;
                        ugridPoli.DisplayLayout.Bands[0].Columns["PolicyNo"].Header.Caption = "Policy No";
                        // For NEFT (Bulk) only, the Select header also shows a checkbox.
                        if (pdfname == "NEFT (Bulk)")
                        {
                            ugridPoli.DisplayLayout.Bands[0].Columns["Select"].SortIndicator = SortIndicator.Disabled;
                            ugridPoli.DisplayLayout.Bands[0].Columns["Select"].Header.CheckBoxVisibility = HeaderCheckBoxVisibility.WhenUsingCheckEditor;
                            ugridPoli.DisplayLayout.Bands[0].Columns["Select"].Header.CheckBoxAlignment = HeaderCheckBoxAlignment.Right;
                        }
                    }
                    // The DeathClaim query has no Name, Plan, Term, Sum, rider or ComYear columns,
                    // so this step is skipped for it.
                    if (category != "DeathClaim")
                    {
                        ugridPoli.DisplayLayout.Bands[0].Columns["Name"].CellActivation = Activation.NoEdit;
                        ugridPoli.DisplayLayout.Bands[0].Columns["DAB"].CellActivation = Activation.NoEdit;                
                        ugridPoli.DisplayLayout.Bands[0].Columns["Plan"].Hidden = true;
                        ugridPoli.DisplayLayout.Bands[0].Columns["Term"].Hidden = true;
                        ugridPoli.DisplayLayout.Bands[0].Columns["Sum"].Hidden = true;
                        ugridPoli.DisplayLayout.Bands[0].Columns["TermRider"].Hidden = true;
                        ugridPoli.DisplayLayout.Bands[0].Columns["CI"].Hidden = true;
                        ugridPoli.DisplayLayout.Bands[0].Columns["DAB"].Hidden = true;
                        ugridPoli.DisplayLayout.Bands[0].Columns["ComYear"].Hidden = true;
                    }
                }
                // Lets long captions such as Policy Holder Name wrap onto a second line.
                ugridPoli.DisplayLayout.Override.WrapHeaderText = DefaultableBoolean.True;
                
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        private void SetGridPropertiesForAgency()
        {
            try
            {
                // Same Select checkbox setup as SetGridProperties, applied to the AgMast or
                // UCGrouMast list.
                ugridPoli.DisplayLayout.Bands[0].Columns["Select"].Style = ColumnStyle.CheckBox;
                ugridPoli.DisplayLayout.Bands[0].Columns["Select"].DefaultCellValue = false;
                ugridPoli.DisplayLayout.Bands[0].Columns["Select"].Header.VisiblePosition = 0;
                ugridPoli.DisplayLayout.Bands[0].Columns["Select"].SortIndicator = SortIndicator.Disabled;
                ugridPoli.DisplayLayout.Bands[0].Columns["Select"].Header.Caption = "";
                ugridPoli.DisplayLayout.Bands[0].Columns["Select"].Width = 20;
                // For these categories the Select header also gets a checkbox that ticks every
                // listed agency or group at once.
                if (category == "AadharPANLink" || category == "DeathClaim" || category == "LoanForm5196" || category == "ClaimForm3816" || category == "DeathClaim3783" || category == "AnnuityExistingCert" || category == "JeevanShanti" || category == "MemberBankDetails" || category == "Form5194" || category == "Form842" || category == "Form506" || category == "Form507" || category == "Form508")
                {
                    ugridPoli.DisplayLayout.Bands[0].Columns["Select"].Header.CheckBoxVisibility = HeaderCheckBoxVisibility.WhenUsingCheckEditor;
                    ugridPoli.DisplayLayout.Bands[0].Columns["Select"].Header.CheckBoxAlignment = HeaderCheckBoxAlignment.Right;
                    ugridPoli.DisplayLayout.Bands[0].Columns["Select"].Header.CheckBoxSynchronization = HeaderCheckBoxSynchronization.Band;
                }
                // An empty agentCode means Load listed AgMast, so its AgencyCd, ActualCd and Name
                // columns are made read-only.
                if (agentCode == "")
                {
                    ugridPoli.DisplayLayout.Bands[0].Columns["AgencyCd"].CellActivation = Activation.NoEdit;
                    ugridPoli.DisplayLayout.Bands[0].Columns["ActualCd"].CellActivation = Activation.NoEdit;
                    ugridPoli.DisplayLayout.Bands[0].Columns["Name"].CellActivation = Activation.NoEdit;
                }
                else
                {
                    // With agentCode set and GroupCode empty, Load listed UCGrouMast, whose two
                    // columns are locked here.
                    if (GroupCode == "")
                    {
                        ugridPoli.DisplayLayout.Bands[0].Columns["Group Code"].CellActivation = Activation.NoEdit;
                        ugridPoli.DisplayLayout.Bands[0].Columns["Group Head Name"].CellActivation = Activation.NoEdit;
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        private void ubtnCancel_Click(object sender, EventArgs e)
        {
            // Closes without touching the result tables, so all three keep their current value,
            // null unless OK filled one earlier.
            this.Close();
        }

        private void ubtnOk_Click(object sender, EventArgs e)
        {
                // dr is a deferred LINQ query over the bound DataTable, in which a DBNull Select
                // counts as unticked. It is evaluated only when CopyToDataTable runs.
                var dr = ((DataTable)ugridPoli.DataSource).AsEnumerable().Where(x => x["Select"] != System.DBNull.Value ? Convert.ToBoolean(x["Select"]) : false);
                // Counts the ticks with the same test. With none ticked, nothing is copied and the
                // form simply closes.
                var CheckedCount = ((DataTable)ugridPoli.DataSource).AsEnumerable().Where(x => x["Select"] != System.DBNull.Value ? Convert.ToBoolean(x["Select"]) : false).Count();
                if (CheckedCount > 0)
                {
                    // An empty agentCode means the grid held agencies for these categories.
                    // DeathClaim3783 is the exception: it held agencies only if GroupCode was also
                    // empty.
                    if (category == "AadharPANLink" && agentCode == "" ||
                    category == "DeathClaim" && agentCode == "" ||
                    category == "ClaimForm3816" && agentCode == "" ||
                    category == "DeathClaim3783" && agentCode == "" && GroupCode == "" ||
                    category == "AnnuityExistingCert" && agentCode == "" ||
                    category == "JeevanShanti" && agentCode == "" ||
                    category == "MemberBankDetails" && agentCode == "" ||
                    category == "Form5194" && agentCode == "" ||
                    category == "Form842" && agentCode == "" ||
                    category == "Form506" && agentCode == "" ||
                    category == "Form507" && agentCode == "" ||
                    category == "Form508" && agentCode == "" 
                    )

                    {
                        // CopyToDataTable builds a new table with the grid table's columns, Select
                        // included, holding only the ticked rows.
                        dtAgency = dr.CopyToDataTable();
                    }
                    else if (category == "AadharPANLink" && GroupCode == "" ||
                    category == "DeathClaim" && GroupCode == "" ||
                    category == "LoanForm5196" && GroupCode == "" ||
                    category == "ClaimForm3816" && GroupCode == "" ||
                    category == "DeathClaim3783" && GroupCode == "" ||
                    category == "AnnuityExistingCert" && GroupCode == "" ||
                    category == "Form842" && GroupCode == "" ||
                    category == "JeevanShanti" && GroupCode == "" ||
                    category == "MemberBankDetails" && GroupCode == "" ||                        
                    category == "Form5194" && GroupCode == "" ||
                    category == "Form506" && GroupCode == "" ||
                    category == "Form507" && GroupCode == "" ||
                    category == "Form508" && GroupCode == "" )
                    {
                        // Reached when agentCode was set and GroupCode was empty. For the
                        // categories Load routes to UCGrouMast, this holds Select, Group Code and
                        // Group Head Name.
                        dtGroupCode = dr.CopyToDataTable();
                    }
                    else
                    {
                        // Any other combination returns policy rows with the columns of the
                        // category's query.
                        dtPolicies = dr.CopyToDataTable();
                    }
                }
            // Runs whether or not anything was ticked or copied.
            this.Close();
        }

        private void ubtnFilter_Click(object sender, EventArgs e)
        {            
            // The filter row is hidden while filtering is off, so its state tells which way to
            // toggle.
            if (this.ugridPoli.Rows.FilterRow.Hidden)
            {
                // Shows the filter row and switches the button image to the filter_cross resource.
                this.ugridPoli.DisplayLayout.Override.AllowRowFiltering = DefaultableBoolean.True;
                this.ubtnFilter.Appearance.Image = global::MagicForms.Properties.Resources.filter_cross;
            }
            else
            {
                // Clears every column filter before hiding the filter row, so all rows are shown
                // again.
                this.ugridPoli.DisplayLayout.Bands[0].ColumnFilters.ClearAllFilters();
                this.ugridPoli.DisplayLayout.Override.AllowRowFiltering = DefaultableBoolean.False;
                this.ubtnFilter.Appearance.Image = global::MagicForms.Properties.Resources.filter;

            }
        }

        //Use to check the multiple selected records equal to maxno.
        private void ugridPoli_AfterCellUpdate(object sender, CellEventArgs e)
        {
            try
            {
                // Recounts ticks across the whole DataTable after each cell edit, with DBNull
                // counting as unticked. Rows hidden by a filter are counted as well.
                var CheckedCount = ((DataTable)ugridPoli.DataSource).AsEnumerable().Where(x => x["Select"] != System.DBNull.Value ? Convert.ToBoolean(x["Select"]) : false).Count();

                // For example, with MaxPoliciesNo 3, a fourth tick gives 4 > 3, and the cell just
                // edited is set back to false.
                if (CheckedCount > MaxPoliciesNo)
                {
                    // AadharPANLink and SB5180 revert silently, and every other category first
                    // shows the limit message. For AadharPANLink this runs only when agentCode is
                    // empty, because Load detaches the handler otherwise.
                    if (category == "AadharPANLink" || category == "SB5180")
                    {
                        e.Cell.Value = false;
                    }
                    else{
                    UltraMessageBox.Show(string.Format("Maximum {0} Policies can be select.", MaxPoliciesNo), "Magic Form", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    // Reverting the edited cell brings the count back to the limit.
                    e.Cell.Value = false;
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Hooked up in the designer but left empty. Column setup happens in SetGridProperties or
        /// SetGridPropertiesForAgency after Load binds the data.
        /// </summary>
        private void ugridPoli_InitializeLayout(object sender, InitializeLayoutEventArgs e)
        {
        }
        #endregion
    }
}
