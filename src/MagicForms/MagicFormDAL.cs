/*
 * Reads member, policy, proposal, agent and claim rows from an OLE DB database into DataSet and
 * DataTable objects whose column names come from the query aliases. GetData picks one Jet SQL
 * query by the Type entry of a parameter dictionary, gathers the values for its positional ?
 * markers in a list, binds them in that order and fills a table named Result, adding an Agent
 * table for some types. InList turns comma separated codes into ? markers while appending the
 * codes to that list, so the order in which query text is built fixes the binding order. Every
 * query runs on the constructor's main connection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.OleDb;
using System.Data;
using System.Data.SqlClient;

namespace MagicForms
{
    /// <summary>
    /// Holds the connections and settings given once to the constructor and builds, runs and
    /// returns the queries. The adapter field is replaced by each query method, so an instance
    /// keeps only the adapter of its last query.
    /// </summary>
    class MagicFormDAL
    {
        /// <summary>
        /// Main connection, passed to every adapter this class creates; tables named without a
        /// bracketed external path are read through it.
        /// </summary>
        private OleDbConnection con = null;
        /// <summary>
        /// Adapter of the most recent query. GetData, GetMemberDetails and GetFamilyHistory each
        /// overwrite it before filling, so its SelectCommand and parameters belong to whichever
        /// call ran last.
        /// </summary>
        private OleDbDataAdapter da = null;
        /// <summary>
        /// Second connection whose DataSource is only read, never opened here: the file name it
        /// holds is joined to appPath to form the bracketed external database that several GetData
        /// cases join for SLPlanMast.
        /// </summary>
        private OleDbConnection cnnVmpsys = null;
        /// <summary>
        /// Prefix placed directly before cnnVmpsys.DataSource with no separator, so it must end
        /// with a path separator when DataSource is a bare file name: an appPath of C:\App\ and a
        /// DataSource of sys.mdb give C:\App\sys.mdb, while C:\App would give C:\Appsys.mdb.
        /// </summary>
        private string appPath = string.Empty;
        /// <summary>
        /// Only element 1 is read, as the Pwd value inside the bracketed external database
        /// reference, so the cases that join SLPlanMast need an array of at least two elements; a
        /// shorter array makes them throw IndexOutOfRangeException while the query text is being
        /// built.
        /// </summary>
        private string[] Vmppass = null;


        /// <summary>
        /// Stores the given objects as they are, without checks; a null connection or array only
        /// fails later, when a query that needs it is built or run.
        /// </summary>
        public MagicFormDAL(OleDbConnection Con, OleDbConnection CnnVmpsys,string AppPath,string[] vmppass)
        {
            con = Con;
            cnnVmpsys = CnnVmpsys;
            appPath = AppPath;
            Vmppass = vmppass;
        }

       

        /// <summary>
        /// Builds and runs the query for one form or listing. Parameters must be a
        /// Dictionary&lt;string, object&gt; holding Type plus whatever keys that type reads:
        /// Criteria, AgentCode, PolicyHolder or SelectedGroupCode, and SubType for the types not
        /// named in the exclusion test after the switch. A missing key throws KeyNotFoundException,
        /// and any exception, including a database error from Fill, leaves through the catch
        /// unchanged. The returned DataSet holds a Result table and, when SubType is Agent for a
        /// type outside that list, an Agent table.
        /// </summary>
        internal DataSet GetData(object Parameters)
        {
            string sqlQuery = string.Empty;
            // Set by several cases to appPath plus the DataSource of cnnVmpsys just before they
            // build a bracketed external database reference into their query text.
            string vmpsysPath = string.Empty;
            // Values for the ? markers in the order the markers appear in the query text. OLE DB
            // binds parameters by position, not by name, so each case must add to this list in
            // exactly the order its markers occur; InList also adds to it as a side effect of
            // building the text.
            List<object> values = new List<object>();

            Dictionary<string, object> parameters = null;
            DataTable dt = null;
            DataSet ds = null;
            
            try
            {
                dt = new DataTable();
                
                ds = new DataSet();
                // The cast throws InvalidCastException when something other than a
                // Dictionary<string, object> is passed; a null argument casts to a null dictionary
                // that fails at the first lookup below.
                parameters = (Dictionary<string, object>)Parameters;

                // Type selects one case; the comparison is case sensitive and must match the label
                // exactly, including spaces and hyphens as in Health Plan or MHR-A. A Type that
                // matches no case leaves sqlQuery and values empty.
                switch (parameters["Type"].ToString())
                {
                    case "Customer":

                        break;

                    case "Policies":

                        // Lists every policy with no WHERE clause and no parameters. Addr12 and
                        // Addr34 join two address lines with a comma using the & operator, which
                        // treats Null as empty text: an Addr1 of A and a Null Addr2 give A, with
                        // the comma kept. Jet accepts several joins only when each earlier join is
                        // wrapped in brackets, hence the nesting in the FROM clause.
                        sqlQuery = "SELECT P.PolicyNo, FORMAT(P.ComDate,'dd/MM/yyyy') AS CommDate, P.Nominee, P.Relation, P.Sum, P.Appointee, P.Loan, " +
                                    "ucd.FullName, uca.Addr1 &','& uca.Addr2 AS Addr12, uca.Addr3 &','& uca.Addr4 AS Addr34, B.BranName" +
                                "\r\n                                FROM ((Policies P LEFT JOIN UCGrouDeta ucd ON P.MembID = ucd.MembID) LEFT JOIN BrnMast B ON P.BranchNo = B.BranchNo) LEFT JOIN UCAddrMast uca ON ucd.CommAddrID = uca.AddrID ";
                        break;

                    case "PolicyAgentDetails":

                        // Finds one policy of one agent: Criteria must hold the policy number and
                        // AgentCode the agency code, bound in that order. Testing a.AgencyCd in
                        // the WHERE clause drops rows with no matching AgMast record, because Null
                        // never equals the bound code, so a policy of another agent returns no
                        // rows. UCASE upper-cases the holder's full name and vwOccupation supplies
                        // the occupation through the member's OccuCode.
                        sqlQuery = "SELECT P.PolicyNo, FORMAT(P.ComDate,'dd/MM/yyyy') AS CommDate, P.Nominee, P.Relation, P.Sum, P.Appointee, P.Loan,UCASE(ucd.FullName) AS FullName, ul.Empl," +
                                    "\r\n                                uca.Addr1 &','& uca.Addr2 AS Addr12, uca.Addr3 &','& uca.Addr4 AS Addr34, B.BranName,a.AgencyCd,a.ActualCd,a.Name,a.AgentSince,a.LicenceNo,o.Occupation" +
                                    "\r\n                                FROM ((((((Policies P LEFT JOIN UCGrouDeta ucd ON P.MembID = ucd.MembID) LEFT JOIN BrnMast B ON P.BranchNo = B.BranchNo) " +
                                    "\r\n                                LEFT JOIN UCAddrMast uca ON ucd.CommAddrID = uca.AddrID)LEFT JOIN AgMast a ON a.AgencyCd = P.AgencyCd)LEFT JOIN vwOccupation o ON o.OccuID=ucd.OccuCode)" +
                                    "\r\n                                LEFT JOIN ULGrouDeta ul ON  P.MembID = ul.MembID)" +
                                    "\r\n                                WHERE P.PolicyNo = ? AND a.AgencyCd=?";
                        // Order matches the markers: PolicyNo first, AgencyCd second; swapping the
                        // two would compare the policy number with the agency code and the agency
                        // code with the policy number.
                        values.AddRange(new[] { parameters["Criteria"], parameters["AgentCode"] });
                        break;

                    case "ProposalAgentDetails":

                        // Same shape as the policy query above but read from Proposals and matched
                        // on ProposalNo, so here Criteria must hold a proposal number; the extra
                        // ProposalNo, BOCNo and RegDate columns come from the proposal row itself.
                        sqlQuery = "SELECT P.PolicyNo, FORMAT(P.ComDate,'dd/MM/yyyy') AS CommDate, P.Nominee, P.Relation, P.Sum, P.Appointee,UCASE(ucd.FullName) AS FullName,P.ProposalNo,P.BOCNo,P.RegDate, " +
                                    "\r\n                                uca.Addr1 &','& uca.Addr2 AS Addr12, uca.Addr3 &','& uca.Addr4 AS Addr34, B.BranName,a.AgencyCd,a.ActualCd,a.Name,a.AgentSince,a.LicenceNo,o.Occupation" +
                                    "\r\n                                FROM (((((Proposals P LEFT JOIN UCGrouDeta ucd ON P.MembID = ucd.MembID) LEFT JOIN BrnMast B ON P.BranchNo = B.BranchNo) " +
                                    "\r\n                                LEFT JOIN UCAddrMast uca ON ucd.CommAddrID = uca.AddrID)LEFT JOIN AgMast a ON a.AgencyCd = P.AgencyCd)LEFT JOIN vwOccupation o ON o.OccuID=ucd.OccuCode)" +
                                    "\r\n                                WHERE P.ProposalNo = ? AND a.AgencyCd=?";
                        // Criteria binds ProposalNo and AgentCode binds AgencyCd, in marker order.
                        values.AddRange(new[] { parameters["Criteria"], parameters["AgentCode"] });
                        break;

                    case "MemberBankDetails":
                        // Lists policies of the selected families and agents with each holder's
                        // bank and contact data, skipping policies whose status is M, D or L. Both
                        // IN lists come from InList; C# evaluates the concatenation left to right,
                        // so the family codes are added to values before the agent codes, matching
                        // the order of their markers. Right(m.PersMobi,10) keeps the last ten
                        // characters, so 0012345678901 becomes 2345678901. The Address column adds
                        // a comma only after parts that are present: A, Null, C and D give A,C,D.
                        sqlQuery = "SELECT DISTINCT false As[Select],p.policyno AS[PolicyNo],UC.GrouCode as FamilyCode,m.MembId,m.FullName,Right(m.PersMobi,10)  AS [PersMobi],m.PersEmai,b.BankBran,b.BankName,b.BankAccoType,b.BankAccoNumb,b.MICRNumb,b.NEFTNumb,\r\n                                b.AcctHoldName,b.NEFTNumb AS[IFSCCode],IIF(ISNULL(a.Addr1),'',a.Addr1 &',')& IIF(ISNULL(a.Addr2),'',a.Addr2 &',')& IIF(ISNULL(a.Addr3),'',a.Addr3 &',')& a.Addr4 AS [Address],m.PAN,UL.AdhaarCardNo " +
                                    "\r\n                                FROM ((((((Policies P LEFT JOIN UCGrouDeta m ON P.MembID = m.MembID)\r\n                                LEFT JOIN UCMembBankAcco b ON m.MembId=b.MembID)" +
                                    "\r\n                                LEFT JOIN UCAddrMast a ON b.BankAddrID=a.AddrID)\r\n                                LEFT JOIN ULGrouDeta ul ON  m.MembID = ul.MembID) " +
                                    "\r\n                                LEFT JOIN UCGROUMAST UC ON m.GrouID =UC.GrouID)  " +
                                    "\r\n                                LEFT JOIN Agmast ON Agmast.AgencyCd = p.AgencyCd)" +
                                    "\r\n                                Where p.status<>'M' And p.status<>'D' And p.status<>'L' And P.FamilyCode in  (" + InList(parameters["SelectedGroupCode"], values) + ")AND P.AgencyCd in (" + InList(parameters["AgentCode"], values) + ")";
                        break;

                    case "MemberAgentDetails":

                        // Reads one member, bound from Criteria as MembId, with two addresses from
                        // UCAddrMast: B through CommAddrID and C through ResiAddrID, each with its
                        // state name from vwStates. SpecifiedName joins the three name parts with
                        // spaces using &, so a Null middle name leaves two spaces between first
                        // and last name. EducCode & '' turns the code into text so it can equal
                        // BounColuText, and the CombID test keeps only entries with CombID 73.
                        // One-to-many joins such as bank accounts or medical history give one row
                        // per matching record.
                        sqlQuery = "SELECT A.FirsName,A.MiddName,A.LastName,A.FullName,A.FirsName &' ' & A.MiddName &' ' & A.LastName AS [SpecifiedName],A.Spouse AS [LifeInsuredSpouseName],\r\n                                UCASE(LEFT(A.FirsName,1)) AS [LifeInsuredInitial],A.Gender,FORMAT(A.BirtDate,'dd/MM/yyyy') AS [BirtDate],A.BusiMobi,A.Nationality AS [LifeInsuredCommuCountry],\r\n                                A.ShorName,A.Nationality,A.PersEmai,A.AnnuInco,A.Salutation AS [LifeInsuredTitle],F.ListFielText AS[Description],A.Nationality AS [LifeInsuredPermaCountry],\r\n                                B.Addr1 &','& B.Addr2 AS Addr12, B.Addr3 &','& B.Addr4 AS Addr34,B.PinCode,C.Addr1 &','& C.Addr2 AS Addr56, C.Addr3 &','& c.Addr4 AS Addr78,E.EmplPeri as [ProposerServicePeriod]," +
                                "\r\n                                C.PinCode AS [Pincode1],D.Occupation,E.Empl,E.MName AS [LifeInsuredMotherName],E.FName AS [LifeInsuredFatherName],E.PlacBirt AS [LifeInsuredPlaceOfBirth],H.BOCNo,FORMAT(H.BOCDate,'dd/MM/yyyy') AS BOCDate,I.Weight AS [LifeInsuredWeight],I.Height AS[LifeInsuredHeight],\r\n                                0 AS [LifeInsuredAge],bnk.BankBran As [BankBranch],bnk.BankName,bnk.BankAccoType As [AccoType],bnk.BankAccoNumb As [AccountNo],bnk.MICRNumb As [MICRCode],bnk.AcctHoldName,bnk.NEFTNumb AS[IFSCCode],IIF(ISNULL(addr1.Addr1),'',addr1.Addr1 &',')& IIF(ISNULL(addr1.Addr2),'',addr1.Addr2 &',') AS [BankBranAddress],\r\n                                IIF(ISNULL(addr1.Addr3),'',addr1.Addr3 &',')& addr1.Addr4 AS [Text140],B.City as [LifeInsuredCommuCity],GCommu.StatName as [LifeInsuredCommuState],C.City as [LifeInsuredPermaCity],GResi.StatName as [LifeInsuredPermaState],E.AdhaarCardNo as [LifeInsuredAADHARNo],A.PAN as [LifeInsuredPANNo],A.PersMobi AS [LifeInsuredMobileNo]," +
                                "\r\n                                C.city as [Place],A.FullName As [ProposerName],N.Occupation &','& T.Description AS [ProposerOccup],N.Occupation &','& T.Description AS [Annuitant1Occup],E.PlacBirt AS [LifeInsuredPOB],E.Duti as [Text42]," +
                                "\r\n                                A.FullName AS[Text202],C.Addr1 &','& C.Addr2 &','& C.Addr3 &','& c.Addr4 AS [Text203],E.Sour as [LifeInsuredSourceOfIncome],A.AnnuInco as [LifeInsuredAnnuInc],A.FullName AS[Text206],C.Addr1 &','& C.Addr2 &','& C.Addr3 &','& c.Addr4 AS [Text207],A.PersEmai AS [LifeInsuredEmail],A.PersMobi as [ProposeMobileNo]" +
                                "\r\n                                FROM ((((((((((((((UCGrouDeta A LEFT JOIN UCAddrMast B ON A.CommAddrID = B.AddrID)" +
                                "\r\n                                LEFT JOIN UCAddrMast C ON A.ResiAddrID = C.AddrID) " +
                                "\r\n                                LEFT JOIN vwOccupation D ON D.OccuID=A.OccuCode)" +
                                "\r\n                                LEFT JOIN ULGrouDeta E ON  A.MembID = E.MembID) " +
                                "\r\n                                LEFT JOIN SCCombDeta F ON (F.BounColuText=A.EducCode & '' AND F.CombID=73))" +
                                "\r\n                                LEFT JOIN ULNBBOCDeta H ON H.MembID=A.MembID)" +
                                "\r\n                                LEFT JOIN UCGrouMediHist I ON A.MembID=I.MembID)" +
                                "\r\n                                LEFT JOIN UCMembBankAcco bnk ON A.MembId=bnk.MembId)" +
                                "\r\n                                LEFT JOIN UCAddrMast addr1 ON bnk.BankAddrID=addr1.AddrID)" +
                                "\r\n                                LEFT JOIN vwStates GCommu ON  GCommu.StatID = B.StatID)           " +
                                "\r\n                                LEFT JOIN vwStates GResi ON  GResi.StatID = C.StatID)" +
                                "\r\n                                LEFT JOIN vwOccupation N ON N.OccuID=A.OccuCode)" +
                                "\r\n                                LEFT JOIN vwOccupationType T ON T.OccuTypeID=A.OccuType)" +
                                "\r\n                                LEFT JOIN SCCombDeta sdc ON (sdc.BounColuText=E.AgeProo & '' AND sdc.CombID=74))" +
                                "\r\n                                WHERE A.MembId= ? ";
                        // Criteria is a member ID here, bound to the single A.MembId marker.
                        values.Add(parameters["Criteria"]);
                        break;

                    case "Form440":

                        // Builds annuity rows per policy of the selected families and agent: the
                        // nested RIGHT JOINs keep every policy even without a member or group
                        // record, U1 is the second person found through p.SpouseMembID with its
                        // own details, address, occupation, medical and relation rows, and
                        // SLPlanMast is read from the external database. The WHERE test on
                        // SLPlan.PlanCate drops policies whose plan has no SLPlanMast match, since
                        // Null fails the comparison. iif(p.term > 0, ...) labels a term of 10
                        // Deferred Annuity and a term of 0 Immediate Annuity, and a Null MarrDate
                        // gives Single.
                        sqlQuery = "SELECT DISTINCT false As[Select],UCGrouDeta.PersEmai As [ProposerEmail],UCGrouDeta.PersEmai As [Annuitant1Email],div.Dvno as [Division],UCGrouDeta.FirsName AS[ProposerFirsName],UCGrouDeta.MiddName AS[ProposerMiddName],UCGrouDeta.LastName AS[ProposerLastName],UCGrouDeta.FullName AS[Annuitant1Name],E.FName AS [ProposersFathName],E.MName AS [ProposersMothName],p.PolicyNo,iif(IsNull(UCGrouDeta.MarrDate),'Single','Married') As[ProposerMaritalStatus], Agmast.ActualCd as ActualCode,Agmast.Name,b.BranName,p.Plan,p.Term,p.Sum,r.TermRider,r.DAB,r.CI,YEAR(p.ComDate) AS[ComYear],p.ComDate AS[CommDate],p.Annuity AS[Annuity], UCGrouDeta.MembID,UCGrouMast.GrouCode as FamilyCode,FORMAT(s.RenewalDate,'dd/MM/yyyy') as [PolicyDueDate],P.MembID,\r\n                            d.Cadd1 &','& d.Cadd2 &','& d.Cadd3 &','& d.Cadd4 As [PermanentHouseNo],d.Cpin as [PermanentPIN],addr.city as [PermanentCity],\r\n                            UCGrouDeta.BusiMobi as [ProposerMobileNo],UCGrouDeta.BusiMobi as [Annuitant1MobileNo],UCGrouDeta.PersMobi as [PermanentTele],UCGrouDeta.PersMobi as [Annuitant1TelephoneNo],E.FName as [FatherName],\r\n                            UCGrouDeta.Salutation,UcGrouDeta.Nationality As [ProposerNationality],UcGrouDeta.Nationality As [Annuitant1Nationality],addr.Addr1 &','& addr.Addr2 AS [ProposerCommuAddress12], addr.Addr3 &','& addr.Addr4 AS [ProposerCommuAddress34],addr.PinCode AS [ProposerPIN],addr.Addr1&','& addr.Addr2&','& addr.Addr3&','& addr.Addr4 As [AnnutantAdress],UCGrouDeta.PersMobi as [ProposerTelephoneNo],\r\n                            UCGrouDeta.BusiMobi as [ProposerOffiTelephoneNo],UCGrouDeta.BusiMobi as [Annuitant1OffiTelephoneNo],UCGrouDeta.PersMobi as [Text156],FORMAT(UcGrouDeta.BirtDate,'dd/MM/yyyy') AS [ProposerDOB],FORMAT(UcGrouDeta.BirtDate,'dd/MM/yyyy') AS [Annuitant1DOB],N.Occupation &','& T.Description AS [ProposerOccup],N.Occupation &','& T.Description AS [Annuitant1Occup],UCGrouDeta.AnnuInco As [ProposerAnnuInc],UCGrouDeta.AnnuInco As [Annuitant1Annuinc],UCGrouDeta.Pan As [ProposerPANNo],UCGrouDeta.Pan As [Annuitant1PANNo],UCGrouDeta.Pan As [Text157],E.AdhaarCardNo As [ProposeAADHARNo],E.AdhaarCardNo As [Annuitant1AADHARNo],E.AdhaarCardNo As [Text159],U1.FullName as [Annuitant2Name]," +
                            "\r\n                            E.FName As [Annuitant1sFathName],E1.FName As [Annuitant2sFathName],u1.Nationality As [Annuitant2Nationality],addr1.Addr1 &','& addr1.Addr2 &','& addr1.Addr3 &','& addr1.Addr4 AS [Annuitant2Adress],addr1.PinCode AS [SecondaryPincode],"+
                            "\r\n                            U1.PersMobi as [Annuitant2TelephoneNo],U1.PersMobi as [Annuitant2MobileNo],U1.BusiMobi as [Annuitant2OffiTelephoneNo],U1.PersEmai AS [Annuitant2Email],FORMAT(U1.BirtDate,'dd/MM/yyyy') AS [Annuitant2DOB],N1.Occupation &','& T1.Description AS [Annuitant2Occup],U1.AnnuInco As [Annuitant2Annuinc],\r\n                            U1.Pan As [Annuitant2PANNo],E1.AdhaarCardNo As [Annuitant2AADHARNo],iif(p.term > 0, 'Deferred Annuity','Immediate Annuity') As[Text69],p.AnnuOpti as [AnnuityOption],p.AnnuMode as [AnnuityMde],p.NCO as [Purchaseprice],p.Term as [DefermentPeriod],P.Nominee as [Nomi1Name],I.Weight AS [Annuitant1Weight],I.Height AS[Annuitant1Height], " +
                            "\r\n                            I1.Weight AS [Annuitant2Weight],I1.Height AS[Annuitant2Height],bnk.BankBran As [BankBranch],bnk.BankName,bnk.BankAccoType As [AccoType],bnk.BankAccoNumb As [AccountNo],bnk.MICRNumb,bnk.NEFTNumb,"+
                            "\r\n                            bnk.AcctHoldName,bnk.NEFTNumb AS[IFSCCode],IIF(ISNULL(addr3.Addr1),'',addr3.Addr1 &',')& IIF(ISNULL(addr3.Addr2),'',addr3.Addr2 &',') AS [BankBranAddress],IIF(ISNULL(addr3.Addr3),'',addr3.Addr3 &',')& addr3.Addr4 AS [Text140],E.Duti as [ProposerNatureOfDuty],E.Duti as [Annuitant1NatureOfDuty],E1.Duti as [Annuitant2NatureOfDuty],"+
                            "\r\n                            iif(IsNull(UCGrouDeta.MarrDate),'Single','Married') As[Annutant1MaritalStatus],iif(IsNull(U1.MarrDate),'Single','Married') As[Annutant2MaritalStatus],E.Sour as [ProposerSourceOfIncome],E.Sour as [Annuitant1SourceOfIncome],E1.Sour as [Annuitant2SourceOfIncome],CRelate.Relation As [RelaWith2ndAnnui],CRelate1.Relation As [RelaWith1stAnnui],CRelate.Relation As [ProposerrelaWithAnnu1],CRelate1.Relation As [ProposerrelaWithAnnu2],CRelate1.Relation As [Nomi1Rela],addr2.Addr1 &','& addr2.Addr2 AS [ProposerPermaAddress12], addr2.Addr3 &','& addr2.Addr4 AS [ProposerPermaAddress34],addr4.Addr1 &','& addr4.Addr2 &','& addr4.Addr3 &','& addr4.Addr4 AS [Annuitant2PermanentHouseNo],addr2.Addr1 &','& addr2.Addr2 &','& addr2.Addr3 &','& addr2.Addr4 AS [Annuitant1PermanentHouseNo],Format(cN.DOBR,'dd/mm/yyyy') As [NomineeDOB],cN.CAdd1 & ',' & cN.CAdd2 & ',' & cN.CAdd3 & ',' & cN.CAdd4 As[Nomi1Addr],E.PlacBirt AS [ProposerPOB],E.PlacBirt AS [Annuitant1POB],E1.PlacBirt AS [Annuitant2POB],sdc.ListFielText AS [ProposerAgeProof],sdc.ListFielText AS [Annuitant1AgeProof],sdc1.ListFielText AS [Annuitant2AgeProof]" +
                            "\r\n                            FROM(((((((((((((((((((((((((((((UCGrouMast RIGHT JOIN(UCGrouDeta RIGHT JOIN policies p ON UCGrouDeta.MembID = p.MembID) ON UCGrouMast.GrouID =UCGrouDeta.GrouID)" +
                                "\r\n                                LEFT JOIN Agmast ON Agmast.AgencyCd = p.AgencyCd)LEFT JOIN BrnMast AS b ON b.BranchNo = P.BranchNo)" +
                                "\r\n                                LEFT JOIN POLICIES P1 ON b.BranchNo = P1.BranchNo)" +
                                "\r\n                                LEFT JOIN vwPolicyRiders r ON p.PolicyNo = r.PolicyNo)" +
                                "\r\n                                LEFT JOIN SLPoliExistCert s ON p.PolicyNo = s.PolicyNo)" +
                                "\r\n                                LEFT Join Client1 d On d.MembId  = UCGrouDeta.MembId)" +
                                "\r\n                                LEFT JOIN UCAddrMast addr ON addr.AddrID=UCGrouDeta.CommAddrID)" +
                                "\r\n                                LEFT join ULDiviMast Div on Div.Dvno = b.division)" +
                                "\r\n                                 LEFT JOIN ULGrouDeta E ON  UcGrouDeta.MembID = E.MembID) " +
                                "\r\n                                LEFT JOIN vwOccupation N ON N.OccuID=UCGrouDeta.OccuCode)" +
                                "\r\n                                LEFT JOIN vwOccupationType T ON T.OccuTypeID=UCGrouDeta.OccuType)" +
                                "\r\n                                LEFT JOIN UCGrouDeta U1 ON U1.MembID=p.SpouseMembID)" +
                                "\r\n                                LEFT JOIN ULGrouDeta E1 ON U1.MembID=E1.MembID)" +
                                "\r\n                                LEFT JOIN UCAddrMast addr1 ON addr1.AddrID=U1.CommAddrID)" +
                                "\r\n                                LEFT JOIN vwOccupation N1 ON N1.OccuID=U1.OccuCode)" +
                                "\r\n                                LEFT JOIN vwOccupationType T1 ON T1.OccuTypeID=U1.OccuType)" +
                                "\r\n                                LEFT JOIN UCGrouMediHist I ON UCGrouDeta.MembID=I.MembID)" +
                                "\r\n                                LEFT JOIN UCGrouMediHist I1 ON U1.MembID=I1.MembID)" +
                                "\r\n                                Left Join UCMembBankAcco bnk ON UCGrouDeta.MembId=bnk.MembId)" +
                                "\r\n                                LEFT JOIN UCAddrMast addr3 ON bnk.BankAddrID=addr3.AddrID)" +
                                "\r\n                                LEFT JOIN vwRelations CRelate ON CRelate.RelaID=UCGrouDeta.RelaCode)" +
                                "\r\n                                LEFT JOIN vwRelations CRelate1 ON CRelate1.RelaID=U1.RelaCode)" +
                                "\r\n                                LEFT JOIN UCAddrMast addr2 ON Ucgroudeta.ResiAddrID = addr2.AddrID)" +
                                "\r\n                                LEFT JOIN UCAddrMast addr4 ON U1.ResiAddrID = addr4.AddrID)" +
                                "\r\n                                Left Join Client1 cN On cN.Name = P.Nominee)" +
                                "\r\n                                LEFT JOIN SCCombDeta sdc ON (sdc.BounColuText=E.AgeProo & '' AND sdc.CombID=74))" +
                                "\r\n                                LEFT JOIN SCCombDeta sdc1 ON (sdc1.BounColuText=E1.AgeProo & '' AND sdc1.CombID=74))" +
                                "\r\n                                LEFT JOIN [" + appPath + cnnVmpsys.DataSource + "; Pwd=" + Vmppass[1] + "].SLPlanMast SLPlan ON SLPlan.PlanNumb = Cstr(P.Plan)) WHERE SLPlan.PlanCate='A' And p.FamilyCode in (" + InList(parameters["SelectedGroupCode"], values) + ") AND p.AgencyCd =(" + InList(parameters["AgentCode"], values) + ") Order by P.MembID";

                        break;

                    case "Form340":
                        // Pairs two members of the same group: u is the proposer, bound from
                        // PolicyHolder, and d the life insured, bound from Criteria, joined on
                        // equal GrouID. Most columns come in proposer and life insured pairs read
                        // from u and d with their own ULGrouDeta, education, address and state
                        // rows. IIF(ISNULL(x),'',x & ',') puts a comma after a line only when it
                        // exists, so a Null Addr1 and an Addr2 of B give B, while A and B give
                        // A,B.
                        sqlQuery = "SELECT UCASE(u.FirsName)& ' '& UCASE(u.MiddName) & ' ' & UCASE(u.LastName) AS [ProposerName], FORMAT(u.BirtDate,'dd/MM/yyyy') AS [ProposerDOB], u.BusiMobi, u.PersMobi,u.PersMobi as [ProposerMobileNo],d.PersMobi as [LifeInsuredMobileNo], u.ShorName AS [ProposerShortName], u.PersEmai,d.PersEmai as [LifeInsuredEmail], u.AnnuInco,u.Salutation AS [ipr_L_name_title],u.Spouse AS [ProposerSpouseName],e.ListFielText AS[ProposerEduQual],e1.ListFielText AS[LifeInsuredEduQual],ul1.Duti as [ProposerNatureOfDuty],ul.Duti as [LifeInsuredNatureOfDuty]," +
                    "\r\n                                e.ListFielText AS[Description], u.Nationality AS [ProposerNationality], o.Occupation AS [ProposerOccup],IIF(ISNULL(uca.Addr1),'', uca.Addr1 &',')& uca.Addr2 AS [ProposerCommuHouseNo],ul1.FName AS [ProposersFathName],ul1.MName AS [ProposersMothName],ul1.PlacBirt AS [ProposerPOB],ul1.Sour as [ProposerSourceOfIncome],u.AnnuInco as [ProposerAnnuInc],ul.Sour as [LifeInsuredSourceOfIncome],d.AnnuInco as [LifeInsuredAnnuInc]," +
                    "\r\n                                IIF(ISNULL(uca.Addr3),'',uca.Addr3 &',') & uca.Addr4 AS [ProposerCommuAddress34],uca.PinCode AS [ProposerCommuPIN],uca.City AS [ProposerCommuCity],G.statName AS [ProposerPermaState],G1.statName AS [LifeInsuredCommuState] ,IIF(ISNULL(a.Addr1),'', a.Addr1 &',')& a.Addr2 AS [ProposerPermaHouseNo],iif(IsNull(u.MarrDate),'Single','Married') As[ProposerMaritalStatus] ," +
                    "\r\n                                IIF(ISNULL(a.Addr3),'', a.Addr3 &',') & a.Addr4 AS [ProposerPermaAddress34], a.PinCode AS [ProposerPermaPIN],a.City AS [ProposerPermaCity], d.FullName AS [LifeInsuredFullName],iif(IsNull(d.MarrDate),'Single','Married') As[LifeInsuredMaritalStatus] ,d.Spouse AS [LifeInsuredSpouseName],ul.PlacBirt AS [LifeInsuredPOB]," +
                    "\r\n                                d.Nationality AS [LifeInsuredNationality], UCASE(d.FirsName) AS [LifeInsuredFirsName], UCASE(d.MiddName) AS [LifeInsuredMiddName], UCASE(d.LastName) AS [LifeInsuredLastName], Ul.EmplPeri as [LifeInsuredLengthOfService], Ul1.EmplPeri as [ProposerLengthOfService]," +
                    "\r\n                                d.ShorName AS [LifeInsuredShortName],FORMAT(d.BirtDate,'dd/MM/yyyy') AS [LifeInsuredDOB], ul.Empl, ul.FName AS [LifeInsuredFatherName],ul.MName AS [LifeInsuredMothName], b.BOCNo, FORMAT(b.BOCDate,'dd/MM/yyyy') AS [BOCDate], d.Gender,bank.BankAccoNumb,bank.MICRNumb,bank.IFSCCode as[IFSCCode],bank.BankName as[BankName],bank.BankAccoType as [AccoType]," +
                    "\r\n                                IIF(ISNULL(bankAdd.Addr1),'',bankAdd.Addr1 &',')& bankAdd.Addr2 AS [BankAdd12], IIF(ISNULL(bankAdd.Addr3),'', bankAdd.Addr3 &',')& bankAdd.Addr4 AS [BankAdd34],bankAdd.PinCode AS [BankAddPIN],ul.Empl as [LifeInsuredEmployerName],ul1.Empl as [ProposerEmployerName]," +
                    "\r\n                                I.Weight AS [LifeInsuredWeight],I.Height AS[LifeInsuredHeight] ,0 AS [LifeInsuredAge],0 AS [ProposerAge],IIF(ISNULL(uca1.Addr1),'', uca1.Addr1 &',')& uca1.Addr2 AS [LifeInsuredCommuHouseNo],uca1.City AS [LifeInsuredCommuCity],Uca1.PinCode AS [LifeInsuredCommuPIN],IIF(ISNULL(Ucap1.Addr1),'', Ucap1.Addr1 &',')& Ucap1.Addr2 AS [LifeInsuredPermaHouseNo] ,N.Occupation &','& T.Description AS [LifeInsuredOccup]" +
                    "\r\n                                FROM ((((((((((((((((((UCGrouDeta u LEFT JOIN UCAddrMast uca ON u.CommAddrID = uca.AddrID)" +
                                    "\r\n                                LEFT JOIN ULGrouDeta ul1 ON  u.MembID = ul1.MembID)"+
                                    "\r\n                                LEFT JOIN UCAddrMast a ON u.ResiAddrID = a.AddrID) " +
                                    "\r\n                                LEFT JOIN vwStates G ON  G.StatID = a.StatID) " +
                                    "\r\n                                LEFT JOIN vwOccupation o ON o.OccuID=u.OccuCode) " +
                                    "\r\n                                LEFT JOIN SCCombDeta e ON (e.BounColuText=u.EducCode & '' AND e.CombID=73))                                " +
                                    "\r\n                                LEFT JOIN ULNBBOCDeta b ON b.MembID=u.MembID) " +
                                    "\r\n                                LEFT JOIN UCGrouDeta d ON u.GrouID=d.GrouID) " +
                                    "\r\n                                LEFT JOIN SCCombDeta e1 ON (e1.BounColuText=d.EducCode & '' AND e1.CombID=73))" +
                                    "\r\n                                LEFT JOIN ULGrouDeta ul ON  d.MembID = ul.MembID)" +
                                    "\r\n                                LEFT JOIN UCMembBankAcco AS bank ON  bank.MembID=u.MembID)" +
                                    "\r\n                                LEFT JOIN UCAddrMast bankAdd ON bank.BankAddrID = bankAdd.AddrID)" +
                                    "\r\n                                LEFT JOIN UCAddrMast Ucap1 ON d.ResiAddrID = Ucap1.AddrID)" +
                                    "\r\n                                LEFT JOIN UCAddrMast Uca1 ON d.CommAddrID = Uca1.AddrID)" +
                                    "\r\n                                LEFT JOIN vwStates G1 ON  G1.StatID = Uca1.StatID) " +
                                    "\r\n                                LEFT JOIN UCGrouMediHist I ON d.MembID=I.MembID)" +
                                    "\r\n                                LEFT JOIN vwOccupationType T ON T.OccuTypeID=D.OccuType)" +
                                    "\r\n                                LEFT JOIN vwOccupation N ON N.OccuID=D.OccuCode)" +
                                    "\r\n                                WHERE u.MembId=? AND d.MembID=?";
                        // PolicyHolder first for u.MembId, Criteria second for d.MembID, matching
                        // the marker order; passing the same member ID in both returns that member
                        // as both proposer and life insured.
                        values.AddRange(new[] { parameters["PolicyHolder"], parameters["Criteria"] });
                        break;
                    case "Health Plan":

                        // Fills the proposer columns for the one member in Criteria: contact data,
                        // communication address B with its state, residence address C, occupation,
                        // education text, bank account H with its branch address I, and BOC
                        // details from ULNBBOCDeta J. A member with two bank accounts or two
                        // ULNBBOCDeta rows yields one result row per combination.
                        sqlQuery = "SELECT A.ShorName AS [ProposerShortName],A.FullName AS [ProposerName],A.Gender AS [ProposerGender],A.PersMobi AS [ProposerMobileNo],A.Salutation AS [ipr_L_name_title],\r\n" +
                                    "                                FORMAT(A.BirtDate,'dd/MM/yyyy') AS [ProposerDOB],A.PersEmai AS [ProposerEmail],A.Nationality,A.AnnuInco AS [ProposerAnnuInc],A.PAN AS [ProposerPANNo],\r\n" +
                                    "                                B.Addr1 &','& B.Addr2 AS [ProposerCommuAddress12], B.Addr3 &','& B.Addr4 AS [ProposerCommuAddress34],B.PinCode AS [ProposerCommuPIN],\r\n" +
                                    "                                b.City AS[ProposerCity],G.statName AS [ProposerState],C.Addr1 &','& C.Addr2 AS Addr56, C.Addr3 &','& c.Addr4 AS Addr78,C.PinCode AS [Pincode1],\r\n" +
                                    "                                D.Occupation AS [ProposerOccup],E.Empl AS [ProposerEmployerName],E.FName AS [ProposersFathName],F.ListFielText AS[ProposerEduQual],\r\n" +
                                    "                                H.BankAccoNumb AS [AccountNo],H.MICRNumb AS [MICRCode],H.BankBran AS [BankBranch],H.BankName As[BankName], H.NEFTNumb AS[IFSCCode],\r\n" +
                                    "                                H.BankAccoType AS [AccoType],IIF(ISNULL(I.Addr1),'',I.Addr1 &',')& I.Addr2 AS [BankAdd12], IIF(ISNULL(I.Addr3),'', I.Addr3 &',')& I.Addr4 AS [BankAdd34],\r\n" +
                                    "                                I.PinCode AS [BankAddPIN]  ,J.BOCNo AS [BOC1No],FORMAT(J.BOCDate,'dd/MM/yyyy') AS [BOC1Date],0 AS [ProposerAge]\r\n" +
                                    "                                FROM (((((((((UCGrouDeta A LEFT JOIN UCAddrMast B ON A.CommAddrID = B.AddrID)" +
                                    "\r\n                                LEFT JOIN UCAddrMast C ON A.ResiAddrID = C.AddrID) " +
                                    "\r\n                                LEFT JOIN vwOccupation D ON D.OccuID=A.OccuCode)" +
                                    "\r\n                                LEFT JOIN ULGrouDeta E ON  A.MembID = E.MembID) " +
                                    "\r\n                                LEFT JOIN SCCombDeta F ON (F.BounColuText=A.EducCode & '' AND F.CombID=73))" +
                                    "\r\n                                LEFT JOIN vwStates G ON  G.StatID = B.StatID) " +
                                    "\r\n                                LEFT JOIN UCMembBankAcco AS H ON  H.MembID=A.MembID)" +
                                    "\r\n                                LEFT JOIN UCAddrMast I ON H.BankAddrID = I.AddrID)" +
                                    "\r\n                                LEFT JOIN ULNBBOCDeta J ON J.MembID=A.MembID)" +
                                    "\r\n                                WHERE A.MembId=?";

                        // Criteria is the member ID for the single A.MembId marker.
                        values.Add(parameters["Criteria"]);

                        break;

                    case "MHR-A":

                        // Returns the proposer, bound from PolicyHolder, with a four-line
                        // communication address, and the life insured, bound from Criteria, found
                        // through the same GrouID. BirtDate is selected without FORMAT here, so
                        // the column keeps the date type instead of dd/MM/yyyy text. A Null
                        // address line leaves an empty slot because & keeps the commas: A, Null, C
                        // and D give A,,C,D.
                        sqlQuery = "SELECT A.FullName AS [ProposerName],A.BirtDate AS [ProposerDOB], B.Addr1 &','& B.Addr2 &','& B.Addr3 &','& B.Addr4 AS [ProposerPermaAddress1234], " +
                                   "\r\n                                C.FullName AS [LifeInsuredFullName],C.BirtDate AS [LifeInsuredDOB],D.Occupation AS [LifeInsuredOccup]" +
                                   "\r\n                                FROM (((UCGrouDeta A LEFT JOIN UCAddrMast B ON A.CommAddrID = B.AddrID)" +
                                   "\r\n                                LEFT JOIN UCGrouDeta C ON A.GrouID = C.GrouID)" +
                                   "\r\n                                LEFT JOIN vwOccupation D ON D.OccuID=C.OccuCode)" +
                                   "\r\n                                WHERE A.MembID = ? AND C.MembID = ?";

                        // Same order as the Form340 case: PolicyHolder for A.MembID, then Criteria
                        // for C.MembID.
                        values.AddRange(new[] { parameters["PolicyHolder"], parameters["Criteria"] });
                        break;

                    case "Form360":

                        // Proposer A and life insured G of the same group, each with ULGrouDeta
                        // details, occupation, communication and residence addresses; the state
                        // text comes from the address row's own StatDesc rather than vwStates.
                        // ProposerCitizenship repeats the Nationality value, and the bank columns
                        // from L belong to the proposer, not the life insured.
                        sqlQuery = "SELECT (A.FullName) AS [ProposerName], FORMAT(A.BirtDate,'dd/MM/yyyy') AS [ProposerDOB], A.BusiMobi AS [ProposerOffiTelephoneNo], " +
                                    "\r\n                                A.PersMobi AS [ProposerMobileNo], A.PersEmai AS [ProposerEmail], A.Nationality AS [ProposerNationality], A.Nationality AS [ProposerCitizenship],A.AnnuInco AS [ProposerAnnuInc],A.Spouse AS [ProposerSpouseName]," +
                                    "\r\n                                A.PAN AS [ProposerPANNo],B.PlacBirt AS [ProposerPOB],B.Empl AS [ProposerEmployerName],B.FName AS [ProposersFathName],B.MName AS [ProposerMotherName],B.Duti as [ProposerNatureOfDuty],B.Sour as [ProposerSourceOfIncome],B.EmplPeri as [ProposerServicePeriod]," +
                                    "\r\n                                B.AdhaarCardNo AS [ProposeAADHARNo],C.Occupation AS [ProposerOccup],D.ListFielText AS[ProposerEduQual]," +
                                    "\r\n                                IIF(ISNULL(E.Addr1),'', E.Addr1 &',')& E.Addr2 AS [ProposerCommuHouseNo], " +
                                    "\r\n                                IIF(ISNULL(E.Addr3),'',E.Addr3 &',') & E.Addr4 AS [ProposerCommuAddress34],E.PinCode AS [ProposerCommuPIN] ," +
                                    "\r\n                                E.CIty AS [ProposerCommuCity],E.StatDesc AS [ProposerCommuState]," +
                                    "\r\n                                IIF(ISNULL(F.Addr1),'', F.Addr1 &',')& F.Addr2 AS [ProposerPermaHouseNo], " +
                                    "\r\n                                IIF(ISNULL(F.Addr3),'', F.Addr3 &',') & F.Addr4 AS [ProposerPermaAddress34], F.PinCode AS [ProposerPermaPIN],F.CIty AS [ProposerPermaCity]," +
                                    "\r\n                                F.StatDesc AS [ProposerPermaState],iif(IsNull(A.MarrDate),'Single','Married') As[ProposerMaritalStatus],(G.FullName) AS [LifeInsuredName], FORMAT(G.BirtDate,'dd/MM/yyyy') AS [LifeInsuredDOB], " +
                                    "\r\n                                G.BusiMobi AS [LifeInsuredOffTele], G.PersMobi AS [LifeInsuredMobileNo], G.PersEmai AS [LifeInsuredEmail], " +
                                    "\r\n                                G.Nationality AS [LifeInsuredNationality],G.PAN AS [LifeInsuredPANNo],H.PlacBirt AS [LifeInsuredPOB]," +
                                    "\r\n                                H.Empl AS [LifeInsuredEmployerName],H.FName AS [LifeInsuredFatherName],H.MName AS [LifeInsuredMotherName],H.AdhaarCardNo AS [LifeInsuredAADHARNo]," +
                                    "\r\n                                I.Occupation AS [LifeInsuredOccup],IIF(ISNULL(J.Addr1),'', J.Addr1 &',')& J.Addr2 AS [LifeInsuredCommuHouseNo], " +
                                    "\r\n                                IIF(ISNULL(J.Addr3),'',J.Addr3 &',') & J.Addr4 AS [LifeInsuredCommuAddress34],J.PinCode AS [LifeInsuredCommuPIN] , " +
                                    "\r\n                                J.CIty AS [LifeInsuredCommuCity],J.StatDesc AS [LifeInsuredCommuState]," +
                                    "\r\n                                IIF(ISNULL(K.Addr1),'', K.Addr1 &',')& K.Addr2 AS [LifeInsuredPermaHouseNo], " +
                                    "\r\n                                IIF(ISNULL(K.Addr3),'', K.Addr3 &',') & K.Addr4 AS [LifeInsuredPermaAddress34], K.PinCode AS [LifeInsuredPermaPIN]," +
                                    "\r\n                                K.CIty AS [LifeInsuredPermaCity],K.StatDesc AS [LifeInsuredPermaState],iif(IsNull(G.MarrDate),'Single','Married') As[LifeInsuredMaritalStatus]," +
                                    "\r\n                                L.BankAccoNumb AS [AccountNo],L.MICRNumb AS [MICRCode],L.BankName AS [BankName],L.IFSCCode AS [IFSCCode],L.BankAccoType AS [AccoType]" +
                                    "\r\n                                FROM ((((((((((((UCGrouDeta A LEFT JOIN ULGrouDeta B ON A.MembID=B.MembID)" +
                                    "\r\n                                LEFT JOIN vwOccupation C ON C.OccuID=A.OccuCode)" +
                                    "\r\n                                LEFT JOIN SCCombDeta D ON (D.BounColuText=A.EducCode & '' AND D.CombID=73))" +
                                    "\r\n                                LEFT JOIN UCAddrMast E ON A.CommAddrID = E.AddrID)" +
                                    "\r\n                                LEFT JOIN UCAddrMast F ON A.ResiAddrID = F.AddrID) " +
                                    "\r\n                                LEFT JOIN UCGrouDeta G ON A.GrouID=G.GrouID) " +
                                    "\r\n                                LEFT JOIN ULGrouDeta H ON G.MembID=H.MembID)" +
                                    "\r\n                                LEFT JOIN vwOccupation I ON I.OccuID=G.OccuCode)" +
                                    "\r\n                                LEFT JOIN UCAddrMast J ON G.CommAddrID = J.AddrID)" +
                                    "\r\n                                LEFT JOIN UCAddrMast K ON G.ResiAddrID = K.AddrID) " +
                                    "\r\n                                LEFT JOIN UCMembBankAcco AS L ON  L.MembID=A.MembID)" +
                                    "\r\n                                LEFT JOIN SCCombDeta sdc ON (sdc.BounColuText=B.AgeProo & '' AND sdc.CombID=74))                               " +
                                    "\r\n                                WHERE A.MembId=? AND G.MembID=?";
                        // PolicyHolder binds A.MembId and Criteria binds G.MembID, in that order.
                        values.AddRange(new[] { parameters["PolicyHolder"], parameters["Criteria"] });
                        break;

                    case "MHR-B":
                        // One member from Criteria with the four communication address lines
                        // joined by commas, so Null lines leave empty slots such as A,,C,D. With a
                        // single join Jet needs no bracket nesting in the FROM clause.
                        sqlQuery = "SELECT A.FullName AS [LifeInsuredFullName],A.AnnuInco AS [LifeInsuredAnnuInc],A.PAN AS [LifeInsuredPANNo], B.Addr1 &','& B.Addr2 &','& B.Addr3 &','& B.Addr4 AS [LifeInsuredCommuAddress1234] " +
                                    "\r\n                                FROM UCGrouDeta A LEFT JOIN UCAddrMast B ON A.CommAddrID = B.AddrID" +
                                    "\r\n                                WHERE A.MembID = ?";
                        values.Add(parameters["Criteria"]);
                        break;
                    case "JEEVAN RAKSHAK":
                        // Proposer data for the member in Criteria, upper-casing the full name.
                        // The telephone comes from the residence address through UCAddrTeleMapp
                        // and UCTeleMast, so a residence with two mapped numbers gives two rows
                        // differing only in ProposerTelephoneNo. Medical history H supplies
                        // weight, height, identification mark and the MensDate and DeliDate values
                        // formatted as dd/MM/yyyy.
                        sqlQuery = "SELECT UCASE(A.FullName) AS [ProposerName], FORMAT(A.BirtDate,'dd/MM/yyyy') AS [ProposerDOB], A.BusiMobi AS [ProposerOffiTelephoneNo], " +
                                    "\r\n                                A.PersMobi AS [ProposerMobileNo], A.PersEmai AS [ProposerEmail], A.Nationality AS [ProposerNation],A.AnnuInco AS [ProposerAnnuInc],B.Duti as [ProposerNatureOfDuty]," +
                                    "\r\n                                A.PAN AS [ProposerPANNo],A.Gender AS [ProposerGender],B.PlacBirt AS [ProposerPOB],B.Empl AS [ProposerEmployerName],B.FName AS [ProposersFathName]," +
                                    "\r\n                                B.AdhaarCardNo AS [ProposeAADHARNo],C.Occupation AS [ProposerOccup],D.ListFielText AS[ProposerEduQual]," +
                                    "\r\n                                IIF(ISNULL(E.Addr1),'', E.Addr1 &',')& E.Addr2 AS [ProposerCommuAddress12], " +
                                    "\r\n                                IIF(ISNULL(E.Addr3),'',E.Addr3 &',') & E.Addr4 AS [ProposerCommuAddress34],E.PinCode AS [ProposerCommuPIN]," +
                                    "\r\n                                E.CIty AS [ProposerCommuCity],E.StatDesc AS [ProposerCommuState]," +
                                    "\r\n                                IIF(ISNULL(F.Addr1),'', F.Addr1 &',')& F.Addr2 AS [ProposerPermaAddress12], " +
                                    "\r\n                                IIF(ISNULL(F.Addr3),'', F.Addr3 &',') & F.Addr4 AS [ProposerPermaAddress34], F.PinCode AS [ProposerPermaPIN],F.CIty AS [ProposerCity]," +
                                    "\r\n                                F.StatDesc AS [ProposerState], G.BankAccoNumb AS [AccountNo],G.MICRNumb AS [MICRCode],G.BankName AS [BankName],G.NEFTNumb AS [IFSCCode]," +
                                    "\r\n                                G.BankAccoType AS [AccoType],G.BankBran AS [BankBranch], H.Weight AS [ProposerWeight],H.Height AS[ProposerHeight],FORMAT(H.MensDate,'dd/MM/yyyy') as [LifeInsuredLastMensDate],FORMAT(H.DeliDate,'dd/MM/yyyy') as [LifeInsuredLastDeliveryDate],H.IdenMark as [ProposerIdentificationMark],uct.TeleNo AS [ProposerTelephoneNo]" +
                                    "\r\n                                FROM (((((((((UCGrouDeta A LEFT JOIN ULGrouDeta B ON A.MembID=B.MembID)" +
                                    "\r\n                                LEFT JOIN vwOccupation C ON C.OccuID=A.OccuCode)" +
                                    "\r\n                                LEFT JOIN SCCombDeta D ON (D.BounColuText=A.EducCode & '' AND D.CombID=73))" +
                                    "\r\n                                LEFT JOIN UCAddrMast E ON A.CommAddrID = E.AddrID)" +
                                    "\r\n                                LEFT JOIN UCAddrMast F ON A.ResiAddrID = F.AddrID)" +
                                    "\r\n                                LEFT JOIN UCAddrTeleMapp uat ON uat.AddrID=F.AddrID) " +
                                    "\r\n                                LEFT JOIN UCTeleMast uct ON uct.TeleID=uat.TeleID) " +
                                    "\r\n                                LEFT JOIN UCMembBankAcco AS G ON  G.MembID=A.MembID)" +
                                    "\r\n                                LEFT JOIN UCGrouMediHist H ON A.MembID=H.MembID)" +
                                    "\r\n                                WHERE A.MembId=?";
                        // Criteria is the member ID bound to A.MembId.
                        values.Add(parameters["Criteria"]);
                        break;

                    case "CIRB2":
                        // Looks up one policy by the number in Criteria and returns the holder's
                        // name, birth date and the whole communication address in one column, with
                        // commas only after lines that are present: Null, B, C and D give B,C,D.
                        sqlQuery = "SELECT ucd.FullName AS [LifeInsuredFullName], FORMAT(ucd.BirtDate,'dd/MM/yyyy') AS [LifeInsuredDOB], P.PolicyNo as [PolicyNo]," +
                                    "\r\n                                IIF(ISNULL(uca.Addr1),'',uca.Addr1 &',')& IIF(ISNULL(uca.Addr2),'',uca.Addr2 &',')& IIF(ISNULL(uca.Addr3),'',uca.Addr3 &',')& uca.Addr4 AS [LifeInsuredCommuAddress12]" +
                                    "\r\n                                FROM (Policies P LEFT JOIN UCGrouDeta ucd ON P.MembID = ucd.MembID) LEFT JOIN UCAddrMast uca ON ucd.CommAddrID = uca.AddrID WHERE P.PolicyNo = ?";
                        values.Add(parameters["Criteria"]);
                        break;

                    case "A-EC":
                        // Uses + between address lines; in Jet, + with a Null operand yields Null,
                        // so a missing line empties the whole pair rather than just its part,
                        // unlike the & joins elsewhere. The address is the residence one, and the
                        // phone number comes through the address-to-phone mapping, giving one row
                        // per mapped number.
                        sqlQuery = "SELECT ucd.FullName AS [PolicyHoldName], uca.Addr1 +' '+  uca.Addr2 as [PolicyHoldAddress12], uca.Addr3 +' '+ uca.Addr4 AS [PolicyHoldAddress34],ucd.PersMobi AS [MobileNo],ucd.PersEmai as [E-Mail],uct.TeleNo as [TeleResi]" +
                                    "\r\n                                FROM (((UCGrouDeta as ucd LEFT JOIN UCAddrMast uca ON ucd.ResiAddrID = uca.AddrID)LEFT JOIN UCAddrTeleMapp uat ON uat.AddrID=uca.AddrID) LEFT JOIN UCTeleMast uct ON uct.TeleID=uat.TeleID) " +
                                    "\r\n                                WHERE ucd.MembId= ? ";
                        values.Add(parameters["Criteria"]);
                        break;

                    case "Form3179":

                        // Proposal summary for the proposal number in Criteria and the agency code
                        // in AgentCode. Dates come back as dd/MM/yyyy text, Sum as SumAssured and
                        // Plan and Term as PlanName and PolyTerm; the AgencyCd test in WHERE drops
                        // proposals whose agent has no AgMast row.
                        sqlQuery = "SELECT FORMAT(P.ComDate,'dd/MM/yyyy') AS CommDate, P.Sum as SumAssured,P.ProposalNo,FORMAT(P.RegDate,'dd/MM/yyyy') AS ProposalDate,P.Plan as PlanName,P.Term as PolyTerm,B.BranName" +
                                    "\r\n                                FROM (((((Proposals P LEFT JOIN UCGrouDeta ucd ON P.MembID = ucd.MembID) LEFT JOIN BrnMast B ON P.BranchNo = B.BranchNo) " +
                                    "\r\n                                LEFT JOIN UCAddrMast uca ON ucd.CommAddrID = uca.AddrID)LEFT JOIN AgMast a ON a.AgencyCd = P.AgencyCd)LEFT JOIN vwOccupation o ON o.OccuID=ucd.OccuCode)" +
                                    "\r\n                                WHERE P.ProposalNo = ? AND a.AgencyCd=?";
                        // Criteria binds ProposalNo, AgentCode binds AgencyCd.
                        values.AddRange(new[] { parameters["Criteria"], parameters["AgentCode"] });
                        break;

                    case "Form905":
                        // Proposal form data read through SDCombDet, whose BounCoTe and ListFiTe
                        // columns are matched here in place of the SCCombDeta columns used by
                        // other cases: CombID 74 for the age proof text, 5 for the two state names
                        // and 73 for education. uca follows OffiAddrID yet fills the Commu
                        // columns, while uca1 follows ResiAddrID for the Perma columns. The +
                        // joins return Null when either address line is Null, and the bracketed
                        // alias Do sCode is needed because it holds a space.
                        sqlQuery = "SELECT P.Nominee as [NomiName], P.others,P.Relation as [NomiRela],P.Appointee,ucd.FullName AS ProposerName,ucd.Nationality as [ProposerNationality]," +
                                    "\r\n                                P.ProposalNo,P.BOCNo,FORMAT(ucd.BirtDate,'dd/MM/yyyy') as [ProposerDOB], uca.Addr1 +' '+  uca.Addr2 as [ProposerCommuAddress12], uca.Addr3 +' '+ uca.Addr4 AS [ProposerCommuAddress34]," +
                                    "\r\n                                Right(ucd.PersMobi,10) AS [ProposerMobileNo], ucd.PersEmai as [ProposerEmail]," +
                                    "\r\n                                uca.Addr1 &','& uca.Addr2 AS Addr12, uca.Addr3 &','& uca.Addr4 AS Addr34," +
                                    "\r\n                                a.ActualCd AS [Do sCode] ,a.Address1 as [AgentAddress], a.TelNo1 as [AgentMobiNo],ul.FName as [ProposersFathName],ul.Duti as [ProposerNatureOfDuty], sdc.ListFiTe AS [Text7], ul.PlacBirt as [Text5],Qual.ListFiTe as [ProposerEduQual]," +
                                    "\r\n                                ul.AdhaarCardNo as [ProposeAADHARNo], ucd.PAN as [ProposerPANNo], o.Occupation as [ProposerOccup], ul.Empl as [ProposerEmployerName], ucd.AnnuInco as [ProposerAnnuInc]," +
                                    "\r\n                                uca.City as [ProposerCommuAddressCity],uca1.City as [ProposerCity],sta.ListFiTe as [ProposerCommustate], sta1.ListFiTe as [ProposerState]," +
                                    "\r\n                                uca1.Addr1 +' '+  uca1.Addr2 as [ProposerPermaAddress12], uca1.Addr3 +' '+ uca1.Addr4 AS [ProposerPermaAddress34],uca.PinCode as [ProposerCommuPIN],uca1.PinCode as [ProposerPermaPIN],\r\n                                br.BankAccoNumb AS [AccountNo],br.MICRNumb AS [MICRCode],br.BankName AS [BankName],br.NEFTNumb AS [IFSCCode],br.BankBran as [BankBranch], br.BankAccoType as [AccoType],Med.Weight AS [ProposerWeight],Med.Height AS[ProposerHeight],Med.Chest as [ProposerChest],Med.Abdomen as [ProposerAbdomen],Med.IdenMark as [ProposerIdentificationMark]," +
                                    "\r\n                                P.BOCNo as [BOC1No], FORMAT(P.RegDate,'dd/MM/yyyy') as BOC1Date, P.AmtDeposited as Text39, P.appointee as [AppointeeName]" +
                                    "\r\n                                FROM ((((((((((((((Proposals P LEFT JOIN UCGrouDeta ucd ON P.MembID = ucd.MembID) LEFT JOIN BrnMast B ON P.BranchNo = B.BranchNo)" +
                                    "\r\n                                LEFT JOIN ULGrouDeta ul ON  P.MembID = ul.MembID)" +
                                    "\r\n                                LEFT JOIN UCMembBankAcco br ON br.MembId=P.MembID)" +
                                    "\r\n                                LEFT JOIN UCGrouMediHist Med ON Med.MembID=P.MembID)" +
                                    "\r\n                                LEFT JOIN ULNBBOCDeta BOC ON BOC.MembID=P.MembID)" +
                                    "\r\n                                LEFT JOIN SDCombDet sdc ON (sdc.BounCoTe=ul.AgeProo & '' AND sdc.CombID=74))" +
                                    "\r\n                                LEFT JOIN UCAddrMast uca ON ucd.OffiAddrID = uca.AddrID)" +
                                    "\r\n                                LEFT JOIN UCAddrMast uca1 ON ucd.ResiAddrID = uca1.AddrID)" +
                                    "\r\n                                LEFT JOIN AgMast a ON a.AgencyCd = P.AgencyCd)" +
                                    "\r\n                                LEFT JOIN vwOccupation o ON o.OccuID=ucd.OccuCode)" +
                                    "\r\n                                LEFT JOIN SDCombDet sta ON (sta.BounCoTe=uca.StatID & '' AND sta.CombID=5))" +
                                    "\r\n                                LEFT JOIN SDCombDet sta1 ON (sta1.BounCoTe=uca1.StatID & '' AND sta1.CombID=5))" +
                                    "\r\n                                LEFT JOIN SDCombDet Qual ON (Qual.BounCoTe=ucd.EducCode & '' AND Qual.CombID=73)) " +
                                    "\r\n                                WHERE P.ProposalNo = ? AND a.AgencyCd=?";
                        // Proposal number first, agency code second, in marker order.
                        values.AddRange(new[] { parameters["Criteria"], parameters["AgentCode"] });
                        break;

                    case "AadharPANLink":

                        // Lists each policy of the selected families and agents with the holder's
                        // PAN, AdhaarCardNo, contact data and branch, leaving out statuses S, D, M
                        // and R. The {0} and {1} slots are filled by string.Format below, so any
                        // literal brace added to this text must be doubled to survive Format.
                        sqlQuery = "SELECT P.PolicyNo,ucd.PAN AS [PolicyHoldPANNo],ul.AdhaarCardNo AS [PolicyHoldAadharNo],ucd.PersMobi AS [MobileNo],ucd.PersEmai AS [E-Mail],P.MembID,ucd.FullName as [PolicyHolderName],P.FamilyCode,b.BranName as [BranchName]" +
                                    "\r\n                                FROM ((((Policies P LEFT JOIN UCGrouDeta ucd ON P.MembID = ucd.MembID)" +
                                    "\r\n                                LEFT JOIN AgMast a ON a.AgencyCd = P.AgencyCd) LEFT JOIN BrnMast AS b ON b.BranchNo=P.BranchNo)" +
                                    "\r\n                                LEFT JOIN ULGrouDeta ul ON  P.MembID = ul.MembID)" +
                                    "\r\n                                WHERE P.FamilyCode in ({0}) AND P.Status Not in('S','D','M','R') AND P.AgencyCd in ({1}) Order by P.MembID";
                        // Format evaluates its arguments left to right, so InList adds the family
                        // codes to values before the agent codes, matching {0} before {1} in the
                        // text. With SelectedGroupCode F1,F2 and AgentCode A9 the clauses become
                        // in (?,?) and in (?) and values receives F1, F2, A9.
                        sqlQuery = string.Format(sqlQuery, InList(parameters["SelectedGroupCode"], values), InList(parameters["AgentCode"], values));
                        break;

                    case "AadharPAN":

                        // Same columns as the AadharPANLink case but for the single member in
                        // Criteria, with no status or agent filter, so every policy of that member
                        // is returned.
                        sqlQuery = "SELECT P.PolicyNo,ucd.PAN AS [PolicyHoldPANNo],ul.AdhaarCardNo AS [PolicyHoldAadharNo],\r\n" +
                                    "                                ucd.PersMobi AS [MobileNo],ucd.PersEmai AS [E-Mail],P.MembID,ucd.FullName as [PolicyHolderName],\r\n" +
                                    "                                P.FamilyCode,b.BranName as [BranchName]\r\n" +
                                    "                                FROM ((((Policies P LEFT JOIN UCGrouDeta ucd ON P.MembID = ucd.MembID)" +
                                    "\r\n                                LEFT JOIN AgMast a ON a.AgencyCd = P.AgencyCd) LEFT JOIN BrnMast AS b ON b.BranchNo=P.BranchNo)" +
                                    "\r\n                                LEFT JOIN ULGrouDeta ul ON  P.MembID = ul.MembID)" +
                                    "\r\n                                WHERE ucd.MembId= ?";
                        values.Add(parameters["Criteria"]);
                        break;

                    case "Revised_300":

                        // Nominee and holder details for the proposal number in Criteria and the
                        // agency code in AgentCode; the address pair uses the office address
                        // through OffiAddrID and + joins, so a Null line yields a Null column.
                        sqlQuery = "SELECT P.ProposalNo,P.Nominee as [NomiName], P.others,P.Relation as [NomiRela],P.Appointee,ucd.FullName AS ProposerName, uca.Addr1 +' '+  uca.Addr2 as [PolicyHoldAddress12], uca.Addr3 +' '+ uca.Addr4 AS [PolicyHoldAddress34],ucd.PersMobi AS [MobileNo],ucd.PersEmai as [E-Mail]" +
                                    "\r\n                                FROM (((((Proposals P LEFT JOIN UCGrouDeta ucd ON P.MembID = ucd.MembID) " +
                                    "\r\n                                      LEFT JOIN ULGrouDeta ul ON  P.MembID = ul.MembID)" +
                                    "\r\n                                      LEFT JOIN UCAddrMast uca1 ON ucd.ResiAddrID = uca1.AddrID)" +
                                    "\r\n                                      LEFT JOIN UCAddrMast uca ON ucd.OffiAddrID = uca.AddrID) " +
                                    "\r\n                                      LEFT JOIN AgMast a ON a.AgencyCd = P.AgencyCd)" +
                                    "\r\n                                WHERE P.ProposalNo = ? AND a.AgencyCd=?";
                        // Bound in marker order: ProposalNo, then AgencyCd.
                        values.AddRange(new[] { parameters["Criteria"], parameters["AgentCode"] });
                        break;

                    case "Revised_340":
                        // Fills proposer and life insured columns from the same proposal member,
                        // so each pair carries identical values, with education read from
                        // ucd.Education and occupation from vwOccupation under the alias Text16.
                        sqlQuery = "SELECT ucd.Education AS [ProposerEduQual], ucd.Education As [LifeInsuredEduQual],C.Occupation As [Text16],UL.Empl AS [ProposerEmployerName],UL.Empl AS [LifeInsuredEmployerName],UL.Duti As [ProposerNatureOfDuty],UL.Duti As [LifeInsuredNatureOfDuty],ucd.AnnuInco As [ProposerAnnuInc],ucd.AnnuInco As [LifeInsuredAnnuInc]" +
                                    "\r\n                             FROM (((((Proposals P LEFT JOIN UCGrouDeta ucd ON P.MembID = ucd.MembID)" +
                                    "\r\n                                    LEFT JOIN ULGrouDeta ul ON  P.MembID = ul.MembID)" +
                                    "\r\n\t                                LEFT JOIN vwOccupation C ON C.OccuID=ucd.OccuCode)" +
                                    "\r\n                                    LEFT JOIN AgMast a ON a.AgencyCd = P.AgencyCd)" +
                                    "\r\n                                    LEFT JOIN SDCombDet Qual ON (Qual.BounCoTe=ucd.EducCode & '' AND Qual.CombID=73)) " +
                                    "\r\n                                    WHERE P.ProposalNo = ? AND a.AgencyCd=?";
                        // Criteria then AgentCode, matching ProposalNo and AgencyCd.
                        values.AddRange(new[] { parameters["Criteria"], parameters["AgentCode"] });
                        break;

                    case "DeathClaim":
                        // Lists death claims of the selected families and agents: policies with
                        // status D whose holder has IsDead set. DISTINCT removes identical rows,
                        // and false As [Select] adds a Boolean column that is false on every row.
                        // PPT joins plan, term and premium term with slashes, so Plan 100, Term 20
                        // and PremTerm 16 give 100/20/16.
                        sqlQuery = "SELECT DISTINCT false As[Select],b.MembID,a.policyno AS[PolicyNo], b.FullName as [LifeInsuredFullName],iif(a.status = 'D', 'Death Claim') As[Status],(a.Plan & '/' & a.Term & '/' & a.PremTerm) AS PPT, " +
                                    "\r\n                                a.ComDate as [Comm Date],a.FUPDate as [FUP Date],b.DeatDate,c.BranName as [BranchName],d.city as [Place],a.Nominee as [NomiName],div.dvno as [Division]" +
                                    "\r\n                                from((((policies a  left join ucgroudeta b on  a.MembID = b.MembID)" +
                                    "\r\n                                left join BrnMast c on c.BranchNo = a.BranchNo)" +
                                    "\r\n                                left join ULDiviMast Div on Div.Dvno = C.division)" +
                                    "\r\n                                left join UCAddrMast d on d.AddrID=b.ResiAddrID)" +
                                    "\r\n                                where a.Status = 'D' and b.IsDead = True and a.FamilyCode in ({0}) and a.AgencyCd in ({1})";
                        // Same left-to-right Format rule as the AadharPANLink case: family codes
                        // enter values before agent codes.
                        sqlQuery = string.Format(sqlQuery, InList(parameters["SelectedGroupCode"], values), InList(parameters["AgentCode"], values));

                        break;
                    case "Form60-61":
                        // Like the MHR-B case but with the residence address through ResiAddrID
                        // and its city returned as Place.
                        sqlQuery = "SELECT A.FullName AS [LifeInsuredFullName],A.AnnuInco AS [LifeInsuredAnnuInc],A.PAN AS [LifeInsuredPANNo], B.Addr1 &','& B.Addr2 &','& B.Addr3 &','& B.Addr4 AS [LifeInsuredCommuAddress1234],B.city as [Place]" +
                                    "\r\n                                FROM UCGrouDeta A LEFT JOIN UCAddrMast B ON A.ResiAddrID = B.AddrID" +
                                    "\r\n                                WHERE A.MembID = ?";
                        values.Add(parameters["Criteria"]);
                        break;

                    case "LoanForm5196":

                        // Lists the policies of the member in Criteria with loan amount, agent and
                        // riders. The branch is joined through the agent's Agmast.BranchNo, not
                        // the policy's own BranchNo, and each matching vwPolicyRiders row gives a
                        // separate result row.
                        sqlQuery = "SELECT DISTINCT false As[Select],p.PolicyNo AS [PolicyNo], UCGrouDeta.FullName AS[PolicyHolderName],Agmast.Name,b.BranchNo As [Branch No], b.BranName As [BranchName],p.Plan,p.Term,Agmast.ActualCd AS [Actual Code]," +
                                    "\r\n                               p.ComDate AS[Comm Date], p.Loan AS[LoanAmount], d.city as [Place],p.Plan,p.Term,p.Sum,r.TermRider,r.DAB,p.MembId,r.CI,YEAR(p.ComDate) AS [ComYear],p.PolicyNo AS [against the Policy No]" +
                                    "\r\n                               FROM(((((UCGrouMast RIGHT JOIN(UCGrouDeta RIGHT JOIN policies p ON UCGrouDeta.MembID = p.MembID) ON UCGrouMast.GrouID = UCGrouDeta.GrouID)" +
                                    "\r\n                               LEFT JOIN Agmast ON Agmast.AgencyCd = p.AgencyCd)" +
                                    "\r\n                               LEFT JOIN BrnMast AS b ON b.BranchNo = Agmast.BranchNo)" +
                                    "\r\n                               LEFT join UCAddrMast d on d.AddrID = UCGrouDeta.ResiAddrID)" +
                                    "\r\n                               LEFT JOIN vwPolicyRiders r ON p.PolicyNo=r.PolicyNo)" +
                                    "\r\n                               WHERE p.MembID =?";
                        values.Add(parameters["Criteria"]);
                        break;

                    case "ClaimForm3816":
                        // Built before the query text because the bracketed external reference
                        // below embeds it.
                        vmpsysPath = appPath + cnnVmpsys.DataSource;
                        sqlQuery = "SELECT DISTINCT false As [Select],p.PolicyNo AS [PolicyNo],UCGrouDeta.FullName AS [LifeInsuredFullName],Agmast.ActualCd AS [Actual Code],Agmast.Name,b.BranchNo As [Text4],b.BranName as [BranchName],p.Plan,p.Term,p.Sum," +
                                    "\r\n                                YEAR(P.ComDate) AS [ComYear],p.ComDate AS [Comm Date] ,UCGrouDeta.MembID,UCGrouMast.GrouCode as FamilyCode,hist.IdenMark as [LifeInsuredIdentificationMark],d.Cadd1 As [LifeInsuredAddress12],d.Cadd2 As [LifeInsuredAddress3],d.Cadd3 as [LifeInsuredAddress4],d.CPin As [LifeInsuredPin],FORMAT(UCGrouDeta.BirtDate,'dd/MM/yyyy') AS [LifeInsuredDOB],0 AS [LifeInsuredAge],N.Occupation &','& T.Description AS [LifeInsuredOccup]" +
                                    "\r\n                                From (((((((((Policies P Left Join UCGrouDeta  On P.MembID = UCGrouDeta.MembID)Left Join UCGrouMast On UCGrouMast.GrouID = UCGrouDeta.GrouId)" +
                                    "\r\n                                Left Join Client1 d On d.MembId  = UCGrouDeta.MembId)Inner Join BrnMast b On B.BranchNo = P.BranchNo)" +
                                    "\r\n                                Left JOIN vwOccupation N ON N.OccuID=UCGrouDeta.OccuCode)" +
                                    "\r\n                                Left JOIN vwOccupationType T ON T.OccuTypeID=UCGrouDeta.OccuType)" +
                                    "\r\n                                Left JOIN Agmast ON Agmast.AgencyCd = p.AgencyCd)Left JOIN [" + vmpsysPath + "; Pwd=" + Vmppass[1] + "].SLPlanMast S ON S.PlanNumb = Cstr(P.Plan))Left JOIN UCGrouMediHist hist ON p.MembID = hist.MembID) Where S.PlanType in ('H','UH') And P.status = 'I' And P.FamilyCode in  (" + InList(parameters["SelectedGroupCode"], values) + ") AND P.Status='I' AND P.AgencyCd in (" + InList(parameters["AgentCode"], values) + ")";
                        break;

                    case "SB5180":
                        // Built first for the external SLPlanMast reference in the query below.
                        vmpsysPath = appPath + cnnVmpsys.DataSource;
                        // Added before the query text is built because the MembId marker precedes
                        // the AgencyCd list that InList generates inside the concatenation below;
                        // moving this line after it would bind the member ID to an agent marker.
                        values.Add(parameters["Criteria"]);
                        sqlQuery = "SELECT DISTINCT false As [Select],p.PolicyNo AS [PolicyNo],C.FullName AS [LifeInsuredFullName],C.FullName As [ProposerName],Agmast.ActualCd AS [Actual Code],Agmast.Name,b.BranchNo As [Branch No],B.BranName as [BranchName],P.Plan,P.Term,P.Sum As [SumAssured]," +
                                    "\r\n                            YEAR(P.ComDate) AS [ComYear],p.ComDate AS [Comm Date] ,C.MembID,U.GrouCode as FamilyCode,hist.IdenMark as histIdenMark,A.Cadd1,A.Cadd2,A.Cadd3,A.CPin,bk.BankName,addr.city as [Place],p.sum as [SumAmount]" +
                                    "\r\n                            From (((((((((Policies P Left Join UCGrouDeta C On P.MembID = C.MembID)Left Join UCGrouMast U On U.GrouID = C.GrouId)" +
                                    "\r\n                            Left Join Client1 A On A.MembId  = C.MembId)Inner Join BrnMast B On B.BranchNo = P.BranchNo)" +
                                    "\r\n                            Left Join UCMembBankAcco Bk On Bk.MembID=C.MembId)" +
                                    "\r\n                            Left join UCAddrMast addr on addr.AddrID=C.ResiAddrID)" +
                                    "\r\n                            Left JOIN Agmast ON Agmast.AgencyCd = p.AgencyCd)Left JOIN [" + vmpsysPath + "; Pwd=" + Vmppass[1] + "].SLPlanMast S ON S.PlanNumb = Cstr(P.Plan))Left JOIN UCGrouMediHist hist ON p.MembID = hist.MembID) Where S.SBRateTabl<>0 And P.status In ('I','F') And p.MembId =? AND Agmast.AgencyCd= (" + InList(parameters["AgentCode"], values) + ")";
                        break;

                    case "DeathClaim3783":

                        // Death claim data for the member in Criteria: status D, IsDead true and
                        // only sdCombdet rows with CombID 16 matched on NomineeType, which drops
                        // the row when no such entry exists. Nominee details come from Client1
                        // matched on the text of P.Nominee, so a name written differently finds no
                        // address. ClaimantTelephoneNo joins the residence and office numbers with
                        // a comma, and each address with several mapped numbers multiplies the
                        // rows.
                        sqlQuery = "SELECT DISTINCT false As[Select],b.MembID,P.policyno AS[PolicyNo], b.FullName as [PolicyHolderName],iif(P.status = 'D', 'Death Claim') As [Status],(P.Plan & '/' & P.Term & '/' & P.PremTerm) AS PPT, P.ComDate as [Comm Date],P.FUPDate as [FUP Date],b.DeatDate,c.BranName as [Branch Office]," +
                                    "\r\n                                P.Nominee as [NameOfClaimant],cN.DOBR As[NomineeDOB], cN.CAdd1 & ',' & cN.CAdd2 & ',' & cN.CAdd3 & ',' & cN.CAdd4 As[ClaimantAddress],sd.ListFiTe As[Text10], b.BirtDate as [PolicyHolderDOB],FORMAT(b.DeatDate,'dd/MM/yyyy') As [DateOfDeath]," +
                                    "\r\n                                o.Occupation As[DeceasedOccu], cP.CAdd1 & ',' & cP.CAdd2 & ',' & cP.CAdd3 & ',' & cP.CAdd4 As[DeceasedAddress],UL.FName As[NameOfDeceasedFather],P.Sum As [SumAssured],uct.TeleNo  & ',' & uct1.TeleNo as [ClaimantTelephoneNo]" +
                                    "\r\n                                from(((((((((((((((policies P  Left join ucgroudeta b on  P.MembID = b.MembID)" +
                                    "\r\n                                Left join BrnMast c on c.BranchNo = P.BranchNo)" +
                                    "\r\n                                Left Join Client1 cN On cN.Name = P.Nominee)" +
                                    "\r\n                                Left Join Client1 cP On cP.MembID = P.MembID)" +
                                    "\r\n                                Left Join UCGrouDeta U On U.FullName = P.Nominee)" +
                                    "\r\n                                Left Join ULGrouDeta UL On UL.MembID = P.MembID)" +
                                    "\r\n                                Left Join sdCombdet sd On sd.BounCoTe = P.NomineeType)" +
                                    "\r\n                                Left JOIN vwOccupation o ON o.OccuID = b.OccuCode)" +
                                    "\r\n                                Left JOIN Agmast ON Agmast.AgencyCd = P.AgencyCd)" +
                                    "\r\n                                LEFT JOIN UCAddrMast F ON b.ResiAddrID = F.AddrID)" +
                                    "\r\n                                LEFT JOIN UCAddrTeleMapp uat ON uat.AddrID=F.AddrID) " +
                                    "\r\n                                LEFT JOIN UCTeleMast uct ON uct.TeleID=uat.TeleID) " +
                                    "\r\n                                 LEFT JOIN UCAddrMast F1 ON b.OffiAddrID = F1.AddrID)" +
                                    "\r\n                                LEFT JOIN UCAddrTeleMapp uat1 ON uat1.AddrID=F1.AddrID) " +
                                    "\r\n                                LEFT JOIN UCTeleMast uct1 ON uct1.TeleID=uat1.TeleID)" +
                                    "\r\n                                where P.Status = 'D' and b.IsDead = True and sd.CombID = 16 and P.MembID = ? AND P.AgencyCd in ({0})";
                        // Criteria is added first because P.MembID = ? comes before the agent
                        // list; the Format call then appends the agent codes. AgentCode A1,A2
                        // gives in (?,?), binding member, A1, A2 in that order.
                        values.Add(parameters["Criteria"]);
                        sqlQuery = string.Format(sqlQuery, InList(parameters["AgentCode"], values));
                        break;
                        case "MaturityClaim3825":

                        // Starts from UCGrouMast and left-joins members and their policies, but
                        // the WHERE tests on p keep only status M policies of the member in
                        // Criteria and the single agency code in AgentCode, so groups without such
                        // policies produce nothing. Zone comes from ULZoneMast through the
                        // branch's division.
                        sqlQuery = "SELECT DISTINCT false As[Select],b.FullName AS[LifeInsuredFullName], p.policyno as [PolicyNo], iif(p.status = 'F', 'Fully paid-up') As[Status],p.MatDate as [MaturityDt],p.ComDate as [CommDate],P.Sum As [SumAmount], C.BranchNo As[Branch No], C.BranName As[BranchName], " +
                                    "\r\n                                Ucbank.BankName,p.Plan,p.Term,p.Sum,b.MembID,UCGrouMast.GrouCode as FamilyCode," +
                                    "\r\n                                Agmast.ActualCd AS ActualCode,Z.Zoneno as [Zone],Div.Dvno as [Division],d.city as [Place]" +
                                    "\r\n                                from((((((((UCGrouMast Left JOIN UCGrouDeta b On UCGrouMast.GrouID = b.GrouID)" +
                                    "\r\n                                Left JOIN policies p ON b.MembID = p.MembID) " +
                                    "\r\n                                Left join UCMembBankAcco Ucbank on Ucbank.MembId = p.MembId)" +
                                    "\r\n                                Left join BrnMast C on C.BranchNo = p.BranchNo)" +
                                    "\r\n                                Left join ULDiviMast Div on Div.Dvno = C.division)" +
                                    "\r\n                                Left join ULZoneMast Z on Z.Zoneno = div.Zoneno)" +
                                    "\r\n                                Left JOIN Agmast ON Agmast.AgencyCd = p.AgencyCd)" +
                                    "\r\n                                Left join UCAddrMast d on d.AddrID=b.ResiAddrID)" +
                                    "\r\n                                where p.status = 'M' and p.MembID = ? AND p.AgencyCd =?";
                        // Criteria binds p.MembID and AgentCode binds p.AgencyCd.
                        values.AddRange(new[] { parameters["Criteria"], parameters["AgentCode"] });

                        break;

                    case "AnnuityExistingCert":
                        // Built first for the external SLPlanMast reference at the end of the
                        // query.
                        vmpsysPath = appPath + cnnVmpsys.DataSource;
                        // Lists policies of the selected families and agent whose SLPlanMast
                        // PlanType is A, with the renewal date from SLPoliExistCert and address
                        // lines from Client1. The join to POLICIES P1 on the branch repeats each
                        // row once per policy in that branch; DISTINCT collapses the copies
                        // because no P1 column is selected. The branch comes through the agent's
                        // BranchNo.
                        sqlQuery = "SELECT DISTINCT false As[Select],p.PolicyNo, UCGrouDeta.FullName AS[PolicyHolderName], Agmast.ActualCd AS ActualCode,Agmast.Name,b.BranchNo As BranchNo,b.BranName,p.Plan,p.Term,p.Sum,r.TermRider,r.DAB,\r\n                        r.CI,YEAR(p.ComDate) AS[ComYear],p.ComDate AS[CommDate], UCGrouDeta.MembID,UCGrouMast.GrouCode as FamilyCode,b.BranName,FORMAT(s.RenewalDate,'dd/MM/yyyy') as [PolicyDueDate],P.MembID,\r\n                        d.Cadd1 &','& d.Cadd2 As [LifeInsuredCommuAddress12],d.Cadd3 &','& d.Cadd4 As [LifeInsuredCommuAddress34],addr.city as [Place],UCGrouDeta.PersEmai AS [LifeInsuredEmail],\r\n                        UCGrouDeta.BusiMobi as [LifeInsuredMobileNo],UCGrouDeta.PersMobi as [LifeInsuredResiTele]\r\n                        FROM(((((((((UCGrouMast RIGHT JOIN(UCGrouDeta RIGHT JOIN policies p ON UCGrouDeta.MembID = p.MembID) ON UCGrouMast.GrouID = UCGrouDeta.GrouID)\r\n                        LEFT JOIN Agmast ON Agmast.AgencyCd = p.AgencyCd)LEFT JOIN BrnMast AS b ON b.BranchNo = Agmast.BranchNo) LEFT JOIN POLICIES P1 ON b.BranchNo = P1.BranchNo)\r\n                        LEFT JOIN vwPolicyRiders r ON p.PolicyNo = r.PolicyNo)\r\n                        LEFT JOIN SLPoliExistCert s ON p.PolicyNo = s.PolicyNo)\r\n                        LEFT Join Client1 d On d.MembId  = UCGrouDeta.MembId)\r\n                        LEFT JOIN UCAddrMast addr ON addr.AddrID=UCGrouDeta.CommAddrID)\r\n                        LEFT JOIN [" + vmpsysPath + "; Pwd=" + Vmppass[1] + "].SLPlanMast SLPlan ON SLPlan.PlanNumb = Cstr(P.Plan)) WHERE SLPlan.PlanType='A' And p.FamilyCode in (" + InList(parameters["SelectedGroupCode"], values) + ") AND p.AgencyCd =(" + InList(parameters["AgentCode"], values) + ") Order by P.MembID";
                        break;

                    case "Form3762":

                        // Lists policies of one member and agency code with status F, I, L, P, R
                        // or C; the holder's name is repeated under three aliases and the Client1
                        // address is split into columns named 1 and 2.
                        sqlQuery = "SELECT DISTINCT false As[Select],b.FullName AS[LifeInsuredFullName],b.FullName AS[NameofPolicyholder],b.FullName as [Name of Policyholder,Assignee and Surety], p.policyno as [PolicyNo], iif(p.status = 'M', 'Matured') As[Status],p.MatDate as [MaturityDt],p.ComDate as [CommDate],P.Sum As [SumAmount], C.BranchNo As[Branch No], C.BranName As[BranchName], " +
                                    "\r\n                                Ucbank.BankName,p.Plan,p.Term,p.Sum,b.MembID,UCGrouMast.GrouCode as FamilyCode,cP.CAdd1 & ',' & cP.CAdd2 As [1],cP.CAdd3 & ',' & cP.CAdd4 As[2]," +
                                    "\r\n                                Agmast.ActualCd AS ActualCode,Z.Zoneno as [Zone],Div.Dvno as [Division],d.city as [Place]" +
                                    "\r\n                                from(((((((((UCGrouMast Left JOIN UCGrouDeta b On UCGrouMast.GrouID = b.GrouID)" +
                                    "\r\n                                Left JOIN policies p ON b.MembID = p.MembID) " +
                                    "\r\n                                Left join UCMembBankAcco Ucbank on Ucbank.MembId = p.MembId)" +
                                    "\r\n                                Left join BrnMast C on C.BranchNo = p.BranchNo)" +
                                    "\r\n                                Left join ULDiviMast Div on Div.Dvno = C.division)" +
                                    "\r\n                                Left join ULZoneMast Z on Z.Zoneno = div.Zoneno)" +
                                    "\r\n                                Left JOIN Agmast ON Agmast.AgencyCd = p.AgencyCd)" +
                                    "\r\n                                Left join UCAddrMast d on d.AddrID=b.ResiAddrID)" +
                                    "\r\n                                Left Join Client1 cP On cP.MembID = P.MembID)" +
                                    "\r\n                                where p.status in ('F','I','L','P','R','C') and p.MembID = ? AND p.AgencyCd =?";
                        // Criteria binds p.MembID and AgentCode binds p.AgencyCd, in marker order.
                        values.AddRange(new[] { parameters["Criteria"], parameters["AgentCode"] });
                        break;

                    case "JeevanShanti":
                        // Built first for the external SLPlanMast reference at the end of the
                        // query.
                        vmpsysPath = appPath + cnnVmpsys.DataSource;

                        // Same joins and filters as the Form440 case, PlanCate A, selected
                        // families and an agency code compared with =, under a different set of
                        // column aliases, several of which repeat values already selected under
                        // other names. Nominee address and birth date come from Client1 matched on
                        // the nominee's name text. Family codes enter values before the agent
                        // code, following the concatenation order.
                        sqlQuery = "SELECT DISTINCT false As[Select],UCGrouDeta.PersEmai AS [E-Mail],UCGrouDeta.PersEmai As [ProposerEmail],UCGrouDeta.PersEmai As [Annuitant1Email],b.BranName as [BranchName],div.Dvno as [Division],UCGrouDeta.FullName AS[ProposerName],UCGrouDeta.FullName AS[Annuitant1Name],E.FName AS [ProposersFathName],E.FName AS [Annuitant1sFathName],p.PolicyNo, Agmast.ActualCd AS ActualCode,Agmast.Name,b.BranchNo As BranchNo,b.BranName,p.Plan,p.Term,p.Sum,r.TermRider,r.DAB,\r\n                                r.CI,YEAR(p.ComDate) AS[ComYear],p.ComDate AS[CommDate],p.Annuity AS[Annuity], UCGrouDeta.MembID,UCGrouMast.GrouCode as FamilyCode,b.BranName,FORMAT(s.RenewalDate,'dd/MM/yyyy') as [PolicyDueDate],P.MembID,\r\n                                d.Cadd1 &','& d.Cadd2 As [LifeInsuredCommuAddress12],d.Cadd3 &','& d.Cadd4 As [LifeInsuredCommuAddress34],addr.city as [Place],\r\n                                UCGrouDeta.BusiMobi as [LifeInsuredMobileNo],UCGrouDeta.BusiMobi as [Annuitant1MobileNo],UCGrouDeta.PersMobi as [LifeInsuredResiTele],UCGrouDeta.PersMobi as [Annuitant1TelephoneNo],E.FName as [FatherName],\r\n                                UCGrouDeta.Salutation,UcGrouDeta.Nationality As [ProposerNationality],UcGrouDeta.Nationality As [Annutant1Nationality],addr.Addr1 &','& addr.Addr2 AS [ProposerCommuAddress12], addr.Addr3 &','& addr.Addr4 AS [ProposerCommuAddress34],addr.PinCode AS [Pincode1],addr.Addr1&','& addr.Addr2&','& addr.Addr3&','& addr.Addr4 As [AnnutantAdress],UCGrouDeta.PersMobi as [ProposerTelephoneNo],\r\n                                UCGrouDeta.BusiMobi as [ProposerOffiTelephoneNo],UCGrouDeta.BusiMobi as [Annuitant1OffiTelephoneNo],UCGrouDeta.PersMobi as [ProposerMobileNo],UCGrouDeta.PersMobi as [Text156],FORMAT(UcGrouDeta.BirtDate,'dd/MM/yyyy') AS [ProposerDOB],FORMAT(UcGrouDeta.BirtDate,'dd/MM/yyyy') AS [Annuitant1DOB],N.Occupation &','& T.Description AS [ProposerOccup],N.Occupation &','& T.Description AS [Annuitant1Occup],UCGrouDeta.AnnuInco As [ProposerAnnuInc],UCGrouDeta.AnnuInco As [Annuitant1Annuinc],UCGrouDeta.Pan As [ProposerPANNo],UCGrouDeta.Pan As [Annuitant1PANNo],UCGrouDeta.Pan As [Text157],E.AdhaarCardNo As [ProposeAADHARNo],E.AdhaarCardNo As [Annuitant1AADHARNo],E.AdhaarCardNo As [Text159],U1.FullName as [Annuitant2Name]," +
                                    "\r\n                                E.FName As [PrimaryAnnuitantFatherNam],E1.FName As [Annuitant2sFathName],u1.Nationality As [Annuitant2Nationality],addr1.Addr1 &','& addr1.Addr2 &','& addr1.Addr3 &','& addr1.Addr4 AS [Annuitant2Adress],addr1.PinCode AS [SecondaryPincode],\r\n                                U1.PersMobi as [Annuitant2TelephoneNo],U1.PersMobi as [Annuitant2MobileNo],U1.BusiMobi as [Annuitant2OffiTelephoneNo],U1.PersEmai AS [Annuitant2Email],FORMAT(U1.BirtDate,'dd/MM/yyyy') AS [Annuitant2DOB],N1.Occupation &','& T1.Description AS [Annuitant2Occup],U1.AnnuInco As [Annuitant2Annuinc],\r\n                                U1.Pan As [Annuitant2PANNo],E1.AdhaarCardNo As [Annuitant2AADHARNo],iif(p.term > 0, 'Deferred Annuity','Immediate Annuity') As[Text69],p.AnnuOpti as [AnnuityOption],p.AnnuMode as [AnnuityMde],p.NCO as [Purchaseprice],p.Term as [DefermentPeriod],P.Nominee as [Nomi1Name],I.Weight AS [Annuitant1Weight],I.Height AS[Annuitant1Height], \r\n                                I1.Weight AS [Annuitant2Weight],I1.Height AS[Annuitant2Height],bnk.BankBran As [BankBranch],bnk.BankName,bnk.BankAccoType As [AccoType],bnk.BankAccoNumb As [AccountNo],bnk.MICRNumb,bnk.NEFTNumb,\r\n                                bnk.AcctHoldName,bnk.NEFTNumb AS[IFSCCode],IIF(ISNULL(addr3.Addr1),'',addr3.Addr1 &',')& IIF(ISNULL(addr3.Addr2),'',addr3.Addr2 &',') AS [BankBranAddress],IIF(ISNULL(addr3.Addr3),'',addr3.Addr3 &',')& addr3.Addr4 AS [Text140],E.Duti as [ProposerNatureOfDuty],E.Duti as [Annuitant1NatureOfDuty],E1.Duti as [Annuitant2NatureOfDuty],\r\n                                iif(IsNull(UCGrouDeta.MarrDate),'Single','Married') As[ProposerMaritalStatus],iif(IsNull(UCGrouDeta.MarrDate),'Single','Married') As[Text49],iif(IsNull(U1.MarrDate),'Single','Married') As[Text50],E.Sour as [ProposerSourceOfIncome],E.Sour as [Annuitant1SourceOfIncome],E1.Sour as [Annuitant2SourceOfIncome],CRelate.Relation As [RelaWith2ndAnnui],CRelate1.Relation As [RelaWith1stAnnui],CRelate.Relation As [ProposerrelaWithAnnu1],CRelate1.Relation As [ProposerrelaWithAnnu2],addr2.Addr1 &','& addr2.Addr2 AS [ProposerPermaAddress12], addr2.Addr3 &','& addr2.Addr4 AS [ProposerPermaAddress34],\r\n                                addr4.Addr1 &','& addr4.Addr2 &','& addr4.Addr3 &','& addr4.Addr4 AS [Annuitant2CommuAddress],addr2.Addr1 &','& addr2.Addr2 &','& addr2.Addr3 &','& addr2.Addr4 AS [Annuitant1CommuAddress],Format(cN.DOBR,'dd/mm/yyyy') As [NomineeDOB],cN.CAdd1 & ',' & cN.CAdd2 & ',' & cN.CAdd3 & ',' & cN.CAdd4 As[Nomi1Addr],E.PlacBirt AS [ProposerPOB],E.PlacBirt AS [Annutant1POB],E1.PlacBirt AS [Annutant2POB],sdc.ListFielText AS [Text26],sdc.ListFielText AS [Text45],sdc1.ListFielText AS [fdsd]\r\n                                FROM(((((((((((((((((((((((((((((UCGrouMast RIGHT JOIN(UCGrouDeta RIGHT JOIN policies p ON UCGrouDeta.MembID = p.MembID) ON UCGrouMast.GrouID = UCGrouDeta.GrouID)\r\n                                LEFT JOIN Agmast ON Agmast.AgencyCd = p.AgencyCd)\r\n                                LEFT JOIN BrnMast AS b ON b.BranchNo = P.BranchNo)\r\n                                LEFT JOIN POLICIES P1 ON b.BranchNo = P1.BranchNo)\r\n                                LEFT JOIN vwPolicyRiders r ON p.PolicyNo = r.PolicyNo)\r\n                                LEFT JOIN SLPoliExistCert s ON p.PolicyNo = s.PolicyNo)\r\n                                LEFT Join Client1 d On d.MembId  = UCGrouDeta.MembId)\r\n                                LEFT JOIN UCAddrMast addr ON addr.AddrID=UCGrouDeta.CommAddrID)\r\n                                LEFT join ULDiviMast Div on Div.Dvno = b.division)\r\n                                LEFT JOIN ULGrouDeta E ON  UcGrouDeta.MembID = E.MembID) \r\n                                LEFT JOIN vwOccupation N ON N.OccuID=UCGrouDeta.OccuCode)\r\n                                LEFT JOIN vwOccupationType T ON T.OccuTypeID=UCGrouDeta.OccuType)\r\n                                LEFT JOIN UCGrouDeta U1 ON U1.MembID=p.SpouseMembID)\r\n                                LEFT JOIN ULGrouDeta E1 ON U1.MembID=E1.MembID)\r\n                                LEFT JOIN UCAddrMast addr1 ON addr1.AddrID=U1.CommAddrID)\r\n                                LEFT JOIN vwOccupation N1 ON N1.OccuID=U1.OccuCode)\r\n                                LEFT JOIN vwOccupationType T1 ON T1.OccuTypeID=U1.OccuType)\r\n                                LEFT JOIN UCGrouMediHist I ON UCGrouDeta.MembID=I.MembID)\r\n                                LEFT JOIN UCGrouMediHist I1 ON U1.MembID=I1.MembID)\r\n                                Left Join UCMembBankAcco bnk ON UCGrouDeta.MembId=bnk.MembId)\r\n                                LEFT JOIN UCAddrMast addr3 ON bnk.BankAddrID=addr3.AddrID)\r\n                                LEFT JOIN vwRelations CRelate ON CRelate.RelaID=UCGrouDeta.RelaCode)\r\n                                LEFT JOIN vwRelations CRelate1 ON CRelate1.RelaID=U1.RelaCode)\r\n                                LEFT JOIN UCAddrMast addr2 ON Ucgroudeta.ResiAddrID = addr2.AddrID)\r\n                                LEFT JOIN UCAddrMast addr4 ON U1.ResiAddrID = addr4.AddrID)\r\n                                Left Join Client1 cN On cN.Name = P.Nominee)\r\n                                LEFT JOIN SCCombDeta sdc ON (sdc.BounColuText=E.AgeProo & '' AND sdc.CombID=74))\r\n                                LEFT JOIN SCCombDeta sdc1 ON (sdc1.BounColuText=E1.AgeProo & '' AND sdc1.CombID=74))\r\n                                LEFT JOIN [" + vmpsysPath + "; Pwd=" + Vmppass[1] + "].SLPlanMast SLPlan ON SLPlan.PlanNumb = Cstr(P.Plan)) WHERE SLPlan.PlanCate='A' And p.FamilyCode in (" + InList(parameters["SelectedGroupCode"], values) + ") AND p.AgencyCd =(" + InList(parameters["AgentCode"], values) + ") Order by P.MembID";

                        break;

                    case "Form5194":
                        // Built first for the external SLPlanMast reference at the end of the
                        // query.
                        vmpsysPath = appPath + cnnVmpsys.DataSource;
                        // Death claim style rows for the selected families and agents whose
                        // SLPlanMast PlanType is not J, with no status test; a policy without a
                        // plan match is dropped since Null fails <>. The external join is the last
                        // and outermost one, so it needs no closing bracket of its own. Rows are
                        // ordered by member ID.
                        sqlQuery = "SELECT DISTINCT false As[Select],b.MembID,P.policyno AS[PolicyNo], b.FullName as [PolicyHolderName],iif(P.status = 'D', 'Death Claim') As [Status],(P.Plan & '/' & P.Term & '/' & P.PremTerm) AS PPT, P.ComDate as [Comm Date],P.FUPDate as [FUP Date],b.DeatDate,c.BranName as [Branch Office],\r\n                                P.Nominee as [NomiName],cN.DOBR As[NomineeDOB], cN.CAdd1 & ',' & cN.CAdd2 & ',' & cN.CAdd3 & ',' & cN.CAdd4 As[NomiAddr],sd.ListFiTe As[Text10], b.BirtDate as [PolicyHolderDOB],\r\n                                cP.CAdd1 & ',' & cP.CAdd2 & ',' & cP.CAdd3 & ',' & cP.CAdd4 As[DeceasedAddress],P.Sum As [SumAssured],uct.TeleNo  & ',' & uct1.TeleNo as [ClaimantTelephoneNo],Div.Dvno as [Division],C.BranchNo as [BranchNo]" +
                                    "\r\n                                from(((((((((((((((policies P  Left join ucgroudeta b on  P.MembID = b.MembID)" +
                                    "\r\n                                Left join BrnMast c on c.BranchNo = P.BranchNo)" +
                                    "\r\n                                Left join ULDiviMast Div on Div.Dvno = C.division)" +
                                    "\r\n                                Left Join Client1 cN On cN.Name = P.Nominee)" +
                                    "\r\n                                Left Join Client1 cP On cP.MembID = P.MembID)" +
                                    "\r\n                                Left Join UCGrouDeta U On U.FullName = P.Nominee)" +
                                    "\r\n                                Left Join ULGrouDeta UL On UL.MembID = P.MembID)" +
                                    "\r\n                                Left Join sdCombdet sd On sd.BounCoTe = P.NomineeType)" +
                                    "\r\n                                Left JOIN Agmast ON Agmast.AgencyCd = P.AgencyCd)" +
                                    "\r\n                                LEFT JOIN UCAddrMast F ON b.ResiAddrID = F.AddrID)" +
                                    "\r\n                                LEFT JOIN UCAddrTeleMapp uat ON uat.AddrID=F.AddrID) " +
                                    "\r\n                                LEFT JOIN UCTeleMast uct ON uct.TeleID=uat.TeleID) " +
                                    "\r\n                                 LEFT JOIN UCAddrMast F1 ON b.OffiAddrID = F1.AddrID)" +
                                    "\r\n                                LEFT JOIN UCAddrTeleMapp uat1 ON uat1.AddrID=F1.AddrID) " +
                                    "\r\n                                LEFT JOIN UCTeleMast uct1 ON uct1.TeleID=uat1.TeleID)" +
                                    "\r\n                                LEFT JOIN [" + vmpsysPath + "; Pwd=" + Vmppass[1] + "].SLPlanMast SLPlan ON SLPlan.PlanNumb = Cstr(P.Plan) WHERE SLPlan.PlanType<>'J' And p.FamilyCode in (" + InList(parameters["SelectedGroupCode"], values) + ") AND p.AgencyCd in(" + InList(parameters["AgentCode"], values) + ") Order by b.MembID";
                        break;

                    case "Form842":
                        // Annuity proposal rows for policies with plan 842 of the selected
                        // families and agents. Residence and office telephone numbers come through
                        // two separate mapping joins, so each extra mapped number adds rows.
                        // bankFN turns the account's BankShorName into the full BankName, and
                        // aliases holding spaces and brackets, such as iii) DOB, become column
                        // names exactly as written.
                        sqlQuery = "SELECT P.Annuity,P.PolicyNo,P.MembID,UCASE(u.FirsName)& ' '& UCASE(u.MiddName) & ' ' & UCASE(u.LastName) AS [ProposerName], FORMAT(u.BirtDate,'dd/MM/yyyy') AS [ProposerDOB], u.BusiMobi, u.PersMobi as [ProposerMobileNo], u.ShorName AS [ProposerShortName], u.PersEmai as [ProposerEmail], u.AnnuInco,u.Salutation AS [ipr_L_name_title],\r\n                                e.ListFielText AS[Description], u.Nationality AS [ProposerNationality], o.Occupation AS [ProposerOccup],IIF(ISNULL(uca.Addr1),'', uca.Addr1 &',')& uca.Addr2 AS [ProposerCommuAddress12], " +
                                    "\r\n                                IIF(ISNULL(uca.Addr3),'',uca.Addr3 &',') & uca.Addr4 AS [ProposerCommuAddress34],uca.PinCode AS [ProposerCommuPIN] ,IIF(ISNULL(a.Addr1),'', a.Addr1 &',')& a.Addr2 AS [ProposerPermaAddress12], " +
                                    "\r\n                                IIF(ISNULL(a.Addr3),'', a.Addr3 &',') & a.Addr4 AS [ProposerPermaAddress34], a.PinCode AS [ProposerPermaPIN]," +
                                    "\r\n\t\t\t\t                ul.Empl, ul.FName AS [ProposersFathName], b.BOCNo, FORMAT(b.BOCDate,'dd/MM/yyyy') AS [BOCDate],bank.BankAccoNumb as [AccountNo],bank.MICRNumb," +
                                    "\r\n                                IIF(ISNULL(bankAdd.Addr1),'',bankAdd.Addr1 &',')& bankAdd.Addr2 AS [BankAddress1], IIF(ISNULL(bankAdd.Addr3),'', bankAdd.Addr3 &',')& bankAdd.Addr4 AS [BankAddress2],bankAdd.PinCode AS [BankAddPIN]," +
                                    "\r\n\t\t\t\t                bank.BankBran as [BankBranch],bank.BankAccoType as [AccoType],bank.NEFTNumb as [IFSCCode],ul.PlacBirt as [ProposerPOB]," +
                                    "\r\n                                uctTelMast1.TeleNo as [ProposerTelephoneNo],uctTelMast2.TeleNo AS [ProposerOffiTelephoneNo],P.Sum as [PurchasePrice],u.PAN as [ProposerPANNo]," +
                                    "\r\n                                P.Nominee as [NomiName],CN.DOBA as [iii) DOB],cN.CAdd1 & ',' & cN.CAdd2 As [iv) Address],cN.CAdd3 & ',' & cN.CAdd4 As[ClaimantAddress2],ul.AdhaarCardNo as [ProposeAADHARNo],sdc.ListFielText AS [iv What proof of age is being furnished with the proposal],P.Relation as [NomiRela],bankFN.BankName as [BankName]" +
                                    "\r\n                                FROM ((((((((((((((((((Policies P Left JOIN UCGrouDeta u ON P.MembID = u.MembID)" +
                                    "\r\n                                LEFT JOIN UCAddrMast uca ON u.CommAddrID = uca.AddrID)" +
                                    "\r\n                                LEFT JOIN UCAddrMast a ON u.ResiAddrID = a.AddrID) " +
                                    "\r\n                                LEFT JOIN vwOccupation o ON o.OccuID=u.OccuCode) " +
                                    "\r\n                                LEFT JOIN SCCombDeta e ON (e.BounColuText=u.EducCode & '' AND e.CombID=73))" +
                                    "\r\n                                LEFT JOIN ULNBBOCDeta b ON b.MembID=u.MembID) " +
                                    "\r\n                                LEFT JOIN ULGrouDeta ul ON  u.MembID = ul.MembID)" +
                                    "\r\n                                LEFT JOIN UCMembBankAcco AS bank ON  bank.MembID=u.MembID)" +
                                    "\r\n                                LEFT JOIN UCAddrMast bankAdd ON bank.BankAddrID = bankAdd.AddrID)" +
                                    "\r\n                                LEFT JOIN UCGrouMediHist I ON u.MembID=I.MembID)" +
                                    "\r\n                                LEFT JOIN UCAddrMast F1 ON u.OffiAddrID = F1.AddrID)" +
                                    "\r\n                                LEFT JOIN UCAddrTeleMapp uct1 ON uct1.AddrID=u.ResiAddrID)" +
                                    "\r\n                                LEFT JOIN UCAddrTeleMapp uct2 ON uct2.AddrID=u.OffiAddrID)" +
                                    "\r\n                                LEFT JOIN UCTeleMast uctTelMast1 ON uctTelMast1.TeleID=uct1.TeleID)" +
                                    "\r\n                                LEFT JOIN UCTeleMast uctTelMast2 ON uctTelMast2.TeleID=uct2.TeleID)" +
                                    "\r\n                                Left Join Client1 cN On cN.Name = P.Nominee)" +
                                    "\r\n                                LEFT JOIN SCCombDeta sdc ON (sdc.BounColuText=ul.AgeProo & '' AND sdc.CombID=74))" +
                                    "\r\n                                LEFT JOIN UCBankMast bankFN On bankFN.BankShorName = bank.BankShorName)" +
                                    "\r\n                                Where p.plan= 842 And p.FamilyCode in (" + InList(parameters["SelectedGroupCode"], values) + ") AND p.AgencyCd in(" + InList(parameters["AgentCode"], values) + ") Order by b.MembID";
                        break;

                    case "Form506":
                        vmpsysPath = appPath + cnnVmpsys.DataSource;
                        sqlQuery = "SELECT P.Annuity,P.PolicyNo,P.MembID,UCASE(u.FirsName)& ' '& UCASE(u.MiddName) & ' ' & UCASE(u.LastName) AS [LifeInsuredName], FORMAT(u.BirtDate,'dd/MM/yyyy') AS [LifeInsuredDOB],FORMAT(u.BirtDate,'dd/MM/yyyy') AS [BirtDate], u.BusiMobi, u.PersMobi as [LifeInsuredMobileNo], u.ShorName AS [LifeInsuredShortName], u.PersEmai as [LifeInsuredEmail], u.AnnuInco,u.Salutation AS [ipr_L_name_title]," +
                                    "\r\n                                e.ListFielText AS[Description], u.Nationality AS [LifeInsuredNationality], o.Occupation AS [Text49],IIF(ISNULL(uca.Addr1),'', uca.Addr1 &',')& uca.Addr2 & ' ' & IIF(ISNULL(uca.Addr3),'',uca.Addr3 &',') & uca.Addr4 AS [LifeInsuredCommuAddress],uca.PinCode AS [LifeInsuredCommuPIN] ," +
                                    "\r\n                                IIF(ISNULL(a.Addr1),'', a.Addr1 &',')& a.Addr2 & ' ' & IIF(ISNULL(a.Addr3),'', a.Addr3 &',') & a.Addr4 AS [LifeInsuredResidentialAddress], a.PinCode AS [LifeInsuredResidentialPIN]," +
                                    "\r\n\t\t\t\t                ul.Empl, ul.FName AS [LifeInsuredFatherName], b.BOCNo, FORMAT(b.BOCDate,'dd/MM/yyyy') AS [BOCDate],bank.BankAccoNumb as [AccountNo],bank.MICRNumb as [MICRCode]," +
                                    "\r\n                                IIF(ISNULL(bankAdd.Addr1),'',bankAdd.Addr1 &',')& bankAdd.Addr2 AS [BankAddress1], IIF(ISNULL(bankAdd.Addr3),'', bankAdd.Addr3 &',')& bankAdd.Addr4 AS [BankAddress2],bankAdd.PinCode AS [BankAddPIN]," +
                                    "\r\n\t\t\t\t                bank.BankBran as [BankBranch],bank.BankAccoType as [AccoType],bank.NEFTNumb as [IFSCCode],ul.PlacBirt as [LifeInsuredPOB],ul.Duti as [Text50]," +
                                    "\r\n                                uctTelMast1.TeleNo as [LifeInsuredResiTele],uctTelMast2.TeleNo AS [LifeInsuredOffTele],P.Sum,u.PAN as [LifeInsuredPANNo]," +
                                    "\r\n                                P.Nominee as [NomineeName1],CN.DOBA as [NomineeDOB],cN.CAdd1 & ',' & cN.CAdd2 As [iv) Address],cN.CAdd3 & ',' & cN.CAdd4 As[ClaimantAddress2],ul.AdhaarCardNo as [ProposeAADHARNo],sdc.ListFielText AS [iv What proof of age is being furnished with the proposal],P.Relation as [NomineeRela1]," +
                                    "\r\n                                bankFN.BankName as [BankName],P.Plan as [PlanName],P.Term as [PolyTerm],P.Sum as [SumAssured],sdc.ListFielText AS [Text19],I.IdenMark as [Text119],I.IdenMark as [Text120],I.Weight AS[ProposerWeight],I.Height AS[ProposerHeight]" +
                                    "\r\n                                FROM ((((((((((((((((((Policies P Left JOIN UCGrouDeta u ON P.MembID = u.MembID)" +
                                    "\r\n                                LEFT JOIN UCAddrMast uca ON u.CommAddrID = uca.AddrID)" +
                                    "\r\n                                LEFT JOIN UCAddrMast a ON u.ResiAddrID = a.AddrID) " +
                                    "\r\n                                LEFT JOIN vwOccupation o ON o.OccuID=u.OccuCode) " +
                                    "\r\n                                LEFT JOIN SCCombDeta e ON (e.BounColuText=u.EducCode & '' AND e.CombID=73))" +
                                    "\r\n                                LEFT JOIN ULNBBOCDeta b ON b.MembID=u.MembID) " +
                                    "\r\n                                LEFT JOIN ULGrouDeta ul ON  u.MembID = ul.MembID)" +
                                    "\r\n                                LEFT JOIN UCMembBankAcco AS bank ON  bank.MembID=u.MembID)" +
                                    "\r\n                                LEFT JOIN UCAddrMast bankAdd ON bank.BankAddrID = bankAdd.AddrID)" +
                                    "\r\n                                LEFT JOIN UCGrouMediHist I ON u.MembID=I.MembID)" +
                                    "\r\n                                LEFT JOIN UCAddrMast F1 ON u.OffiAddrID = F1.AddrID)" +
                                    "\r\n                                LEFT JOIN UCAddrTeleMapp uct1 ON uct1.AddrID=u.ResiAddrID)" +
                                    "\r\n                                LEFT JOIN UCAddrTeleMapp uct2 ON uct2.AddrID=u.OffiAddrID)" +
                                    "\r\n                                LEFT JOIN UCTeleMast uctTelMast1 ON uctTelMast1.TeleID=uct1.TeleID)" +
                                    "\r\n                                LEFT JOIN UCTeleMast uctTelMast2 ON uctTelMast2.TeleID=uct2.TeleID)" +
                                    "\r\n                                Left Join Client1 cN On cN.Name = P.Nominee)" +
                                    "\r\n                                LEFT JOIN SCCombDeta sdc ON (sdc.BounColuText=ul.AgeProo & '' AND sdc.CombID=74))" +
                                    "\r\n                                LEFT JOIN UCBankMast bankFN On bankFN.BankShorName = bank.BankShorName)" +
                                    "\r\n                                Where p.plan= 853 And p.FamilyCode in (" + InList(parameters["SelectedGroupCode"], values) + ") AND p.AgencyCd in(" + InList(parameters["AgentCode"], values) + ") Order by b.MembID";
                        break;

                    case "Form507":
                        vmpsysPath = appPath + cnnVmpsys.DataSource;
                        // Same query as the Form506 case, plan 853 included, differing in some
                        // aliases such as LifeInsuredResiAddress and LifeInsuredNatureOfDuty and
                        // in the added LifeInsuredSourceOfIncome column.
                        sqlQuery = "SELECT P.Annuity,P.PolicyNo,P.MembID,UCASE(u.FirsName)& ' '& UCASE(u.MiddName) & ' ' & UCASE(u.LastName) AS [LifeInsuredName], FORMAT(u.BirtDate,'dd/MM/yyyy') AS [LifeInsuredDOB],FORMAT(u.BirtDate,'dd/MM/yyyy') AS [BirtDate], u.BusiMobi, u.PersMobi as [LifeInsuredMobileNo], u.ShorName AS [LifeInsuredShortName], u.PersEmai as [LifeInsuredEmail], u.AnnuInco,u.Salutation AS [ipr_L_name_title]," +
                                        "\r\n                                e.ListFielText AS[Description], u.Nationality AS [LifeInsuredNationality], o.Occupation AS [Text49],IIF(ISNULL(uca.Addr1),'', uca.Addr1 &',')& uca.Addr2 & ' ' & IIF(ISNULL(uca.Addr3),'',uca.Addr3 &',') & uca.Addr4 AS [LifeInsuredCommuAddress],uca.PinCode AS [LifeInsuredCommuPIN] ," +
                                        "\r\n                                IIF(ISNULL(a.Addr1),'', a.Addr1 &',')& a.Addr2 & ' ' & IIF(ISNULL(a.Addr3),'', a.Addr3 &',') & a.Addr4 AS [LifeInsuredResiAddress], a.PinCode AS [LifeInsuredResidentialPIN]," +
                                        "\r\n\t\t\t\t                ul.Empl, ul.FName AS [LifeInsuredFatherName], b.BOCNo, FORMAT(b.BOCDate,'dd/MM/yyyy') AS [BOCDate],bank.BankAccoNumb as [AccountNo],bank.MICRNumb as [MICRCode]," +
                                        "\r\n                                IIF(ISNULL(bankAdd.Addr1),'',bankAdd.Addr1 &',')& bankAdd.Addr2 AS [BankAddress1], IIF(ISNULL(bankAdd.Addr3),'', bankAdd.Addr3 &',')& bankAdd.Addr4 AS [BankAddress2],bankAdd.PinCode AS [BankAddPIN]," +
                                        "\r\n\t\t\t\t                bank.BankBran as [BankBranch],bank.BankAccoType as [AccoType],bank.NEFTNumb as [IFSCCode],ul.PlacBirt as [LifeInsuredPOB],ul.Duti as [LifeInsuredNatureOfDuty]," +
                                        "\r\n                                uctTelMast1.TeleNo as [LifeInsuredResiTele],uctTelMast2.TeleNo AS [LifeInsuredOffTele],P.Sum,u.PAN as [LifeInsuredPANNo]," +
                                        "\r\n                                P.Nominee as [NomineeName1],CN.DOBA as [NomineeDOB],cN.CAdd1 & ',' & cN.CAdd2 As [iv) Address],cN.CAdd3 & ',' & cN.CAdd4 As[ClaimantAddress2],ul.AdhaarCardNo as [ProposeAADHARNo],sdc.ListFielText AS [iv What proof of age is being furnished with the proposal],P.Relation as [NomineeRela1]," +
                                        "\r\n                                bankFN.BankName as [BankName],P.Plan as [PlanName],P.Term as [PolyTerm],P.Sum as [SumAssured],sdc.ListFielText AS [LifeInsuredAgeProof],I.IdenMark as [a Marks of Identification],I.IdenMark as [Text120],I.Weight AS[ProposerWeight],I.Height AS[ProposerHeight],ul.Sour as [LifeInsuredSourceOfIncome]" +
                                        "\r\n                                FROM ((((((((((((((((((Policies P Left JOIN UCGrouDeta u ON P.MembID = u.MembID)" +
                                        "\r\n                                LEFT JOIN UCAddrMast uca ON u.CommAddrID = uca.AddrID)" +
                                        "\r\n                                LEFT JOIN UCAddrMast a ON u.ResiAddrID = a.AddrID) " +
                                        "\r\n                                LEFT JOIN vwOccupation o ON o.OccuID=u.OccuCode) " +
                                        "\r\n                                LEFT JOIN SCCombDeta e ON (e.BounColuText=u.EducCode & '' AND e.CombID=73))" +
                                        "\r\n                                LEFT JOIN ULNBBOCDeta b ON b.MembID=u.MembID) " +
                                        "\r\n                                LEFT JOIN ULGrouDeta ul ON  u.MembID = ul.MembID)" +
                                        "\r\n                                LEFT JOIN UCMembBankAcco AS bank ON  bank.MembID=u.MembID)" +
                                        "\r\n                                LEFT JOIN UCAddrMast bankAdd ON bank.BankAddrID = bankAdd.AddrID)" +
                                        "\r\n                                LEFT JOIN UCGrouMediHist I ON u.MembID=I.MembID)" +
                                        "\r\n                                LEFT JOIN UCAddrMast F1 ON u.OffiAddrID = F1.AddrID)" +
                                        "\r\n                                LEFT JOIN UCAddrTeleMapp uct1 ON uct1.AddrID=u.ResiAddrID)" +
                                        "\r\n                                LEFT JOIN UCAddrTeleMapp uct2 ON uct2.AddrID=u.OffiAddrID)" +
                                        "\r\n                                LEFT JOIN UCTeleMast uctTelMast1 ON uctTelMast1.TeleID=uct1.TeleID)" +
                                        "\r\n                                LEFT JOIN UCTeleMast uctTelMast2 ON uctTelMast2.TeleID=uct2.TeleID)" +
                                        "\r\n                                Left Join Client1 cN On cN.Name = P.Nominee)" +
                                        "\r\n                                LEFT JOIN SCCombDeta sdc ON (sdc.BounColuText=ul.AgeProo & '' AND sdc.CombID=74))" +
                                        "\r\n                                LEFT JOIN UCBankMast bankFN On bankFN.BankShorName = bank.BankShorName)" +
                                        "\r\n                                Where p.plan= 853 And p.FamilyCode in (" + InList(parameters["SelectedGroupCode"], values) + ") AND p.AgencyCd in(" + InList(parameters["AgentCode"], values) + ") Order by b.MembID";
                        break;

                    case "Form508":
                        vmpsysPath = appPath + cnnVmpsys.DataSource;
                        // Same as the Form507 case except that P.Sum appears under the alias
                        // SumProposed.
                        sqlQuery = "SELECT P.Annuity,P.PolicyNo,P.MembID,UCASE(u.FirsName)& ' '& UCASE(u.MiddName) & ' ' & UCASE(u.LastName) AS [LifeInsuredName], FORMAT(u.BirtDate,'dd/MM/yyyy') AS [LifeInsuredDOB],FORMAT(u.BirtDate,'dd/MM/yyyy') AS [BirtDate], u.BusiMobi, u.PersMobi as [LifeInsuredMobileNo], u.ShorName AS [LifeInsuredShortName], u.PersEmai as [LifeInsuredEmail], u.AnnuInco,u.Salutation AS [ipr_L_name_title]," +
                                    "\r\n                                e.ListFielText AS[Description], u.Nationality AS [LifeInsuredNationality], o.Occupation AS [Text49],IIF(ISNULL(uca.Addr1),'', uca.Addr1 &',')& uca.Addr2 & ' ' & IIF(ISNULL(uca.Addr3),'',uca.Addr3 &',') & uca.Addr4 AS [LifeInsuredCommuAddress],uca.PinCode AS [LifeInsuredCommuPIN] ," +
                                    "\r\n                                IIF(ISNULL(a.Addr1),'', a.Addr1 &',')& a.Addr2 & ' ' & IIF(ISNULL(a.Addr3),'', a.Addr3 &',') & a.Addr4 AS [LifeInsuredResiAddress], a.PinCode AS [LifeInsuredResidentialPIN]," +
                                    "\r\n\t\t\t\t                ul.Empl, ul.FName AS [LifeInsuredFatherName], b.BOCNo, FORMAT(b.BOCDate,'dd/MM/yyyy') AS [BOCDate],bank.BankAccoNumb as [AccountNo],bank.MICRNumb as [MICRCode]," +
                                    "\r\n                                IIF(ISNULL(bankAdd.Addr1),'',bankAdd.Addr1 &',')& bankAdd.Addr2 AS [BankAddress1], IIF(ISNULL(bankAdd.Addr3),'', bankAdd.Addr3 &',')& bankAdd.Addr4 AS [BankAddress2],bankAdd.PinCode AS [BankAddPIN]," +
                                    "\r\n\t\t\t\t                bank.BankBran as [BankBranch],bank.BankAccoType as [AccoType],bank.NEFTNumb as [IFSCCode],ul.PlacBirt as [LifeInsuredPOB],ul.Duti as [LifeInsuredNatureOfDuty]," +
                                    "\r\n                                uctTelMast1.TeleNo as [LifeInsuredResiTele],uctTelMast2.TeleNo AS [LifeInsuredOffTele],P.Sum as [SumProposed],u.PAN as [LifeInsuredPANNo]," +
                                    "\r\n                                P.Nominee as [NomineeName1],CN.DOBA as [NomineeDOB],cN.CAdd1 & ',' & cN.CAdd2 As [iv) Address],cN.CAdd3 & ',' & cN.CAdd4 As[ClaimantAddress2],ul.AdhaarCardNo as [ProposeAADHARNo],sdc.ListFielText AS [iv What proof of age is being furnished with the proposal],P.Relation as [NomineeRela1]," +
                                    "\r\n                                bankFN.BankName as [BankName],P.Plan as [PlanName],P.Term as [PolyTerm],P.Sum as [SumAssured],sdc.ListFielText AS [LifeInsuredAgeProof],I.IdenMark as [a Marks of Identification],I.IdenMark as [Text120],I.Weight AS[ProposerWeight],I.Height AS[ProposerHeight],ul.Sour as [LifeInsuredSourceOfIncome]" +
                                    "\r\n                                FROM ((((((((((((((((((Policies P Left JOIN UCGrouDeta u ON P.MembID = u.MembID)" +
                                    "\r\n                                LEFT JOIN UCAddrMast uca ON u.CommAddrID = uca.AddrID)" +
                                    "\r\n                                LEFT JOIN UCAddrMast a ON u.ResiAddrID = a.AddrID) " +
                                    "\r\n                                LEFT JOIN vwOccupation o ON o.OccuID=u.OccuCode) " +
                                    "\r\n                                LEFT JOIN SCCombDeta e ON (e.BounColuText=u.EducCode & '' AND e.CombID=73))" +
                                    "\r\n                                LEFT JOIN ULNBBOCDeta b ON b.MembID=u.MembID) " +
                                    "\r\n                                LEFT JOIN ULGrouDeta ul ON  u.MembID = ul.MembID)" +
                                    "\r\n                                LEFT JOIN UCMembBankAcco AS bank ON  bank.MembID=u.MembID)" +
                                    "\r\n                                LEFT JOIN UCAddrMast bankAdd ON bank.BankAddrID = bankAdd.AddrID)" +
                                    "\r\n                                LEFT JOIN UCGrouMediHist I ON u.MembID=I.MembID)" +
                                    "\r\n                                LEFT JOIN UCAddrMast F1 ON u.OffiAddrID = F1.AddrID)" +
                                    "\r\n                                LEFT JOIN UCAddrTeleMapp uct1 ON uct1.AddrID=u.ResiAddrID)" +
                                    "\r\n                                LEFT JOIN UCAddrTeleMapp uct2 ON uct2.AddrID=u.OffiAddrID)" +
                                    "\r\n                                LEFT JOIN UCTeleMast uctTelMast1 ON uctTelMast1.TeleID=uct1.TeleID)" +
                                    "\r\n                                LEFT JOIN UCTeleMast uctTelMast2 ON uctTelMast2.TeleID=uct2.TeleID)" +
                                    "\r\n                                Left Join Client1 cN On cN.Name = P.Nominee)" +
                                    "\r\n                                LEFT JOIN SCCombDeta sdc ON (sdc.BounColuText=ul.AgeProo & '' AND sdc.CombID=74))" +
                                    "\r\n                                LEFT JOIN UCBankMast bankFN On bankFN.BankShorName = bank.BankShorName)" +
                                    "\r\n                                Where p.plan= 853 And p.FamilyCode in (" + InList(parameters["SelectedGroupCode"], values) + ") AND p.AgencyCd in(" + InList(parameters["AgentCode"], values) + ") Order by b.MembID";
                        break;


                }
                // The adapter is built on the main connection with the chosen text; Fill opens the
                // connection when it is closed and closes it again afterwards, and leaves an
                // already open connection open.
                da = new OleDbDataAdapter(sqlQuery,con);
                foreach (object value in values)
                {
                    // The name ? is ignored by the OLE DB provider; only the order of addition
                    // matters. Each value's type is inferred from its runtime value, so codes from
                    // InList always bind as strings.
                    da.SelectCommand.Parameters.AddWithValue("?", value);
                }
                // Fill creates one column per alias in the SELECT list and one row per result row;
                // an alias such as [Select] becomes the column name Select, so renaming an alias
                // renames the column readers see.
                da.Fill(dt);
                
                // Named so the main table can be found by name next to the Agent table added
                // below.
                dt.TableName = "Result";
                ds.Tables.Add(dt);

                // The 17 types listed here never get an Agent table and never read SubType; every
                // other type, including Form440, must carry a SubType entry. Form440 with SubType
                // Agent thus returns two tables, while Form3762 returns only Result whatever
                // SubType says.
                if (parameters["Type"].ToString() != "AadharPANLink" && parameters["Type"].ToString() != "AadharPAN" && parameters["Type"].ToString() != "DeathClaim" &&
                    parameters["Type"].ToString() != "LoanForm5196" && parameters["Type"].ToString() != "ClaimForm3816" && parameters["Type"].ToString() != "SB5180" &&
                    parameters["Type"].ToString() != "DeathClaim3783" && parameters["Type"].ToString() != "MaturityClaim3825" && parameters["Type"].ToString() != "AnnuityExistingCert" &&
                    parameters["Type"].ToString() != "Form3762" && parameters["Type"].ToString() != "JeevanShanti" && parameters["Type"].ToString() != "MemberBankDetails" &&
                    parameters["Type"].ToString() != "Form5194" && parameters["Type"].ToString() != "Form842" && parameters["Type"].ToString() != "Form506" &&
                    parameters["Type"].ToString() != "Form507" && parameters["Type"].ToString() != "Form508")
                {
                    // Any SubType other than Agent, compared case sensitively, leaves the DataSet
                    // with only the Result table; a null SubType value throws
                    // NullReferenceException.
                    if (parameters["SubType"].ToString() == "Agent")
                    {
                        // A new table is needed because the first one is already in ds; filling it
                        // again would append agent rows to Result.
                        dt = new DataTable();
                        sqlQuery = GetAgentQuery();
                        da = new OleDbDataAdapter(sqlQuery, con);
                        // The whole AgentCode text is bound to the single marker of GetAgentQuery,
                        // so a comma separated list such as A1,A2 is matched as one code rather
                        // than split as InList would.
                        da.SelectCommand.Parameters.AddWithValue("?", parameters["AgentCode"].ToString());
                        da.Fill(dt);
                        dt.TableName = "Agent";
                        ds.Tables.Add(dt);
                    }

                }

               
                // The set holds Result first and, when added, Agent second.
                return ds;
            }
            catch 
            {
                // Rethrows the original exception with its stack trace; the finally block still
                // runs.
                throw;
            }
            finally
            {
                // Clearing the locals removes nothing from ds: the tables already added stay in
                // the returned DataSet.
                parameters = null;
                dt = null;
            }
        }

        /// <summary>
        /// Returns the fixed agent query with one ? marker for Agmast.AgencyCd; GetData binds the
        /// code and runs it.
        /// </summary>
        private string GetAgentQuery()
        {
            string result = string.Empty;

            try
            {
                // RenDate is formatted as dd/MM/yyyy text and the branch name comes from BrnMast
                // through the agent's BranchNo; an agency code with no Agmast row gives an empty
                // Agent table.
                result = "SELECT ActualCd,Name,LicenceNo,DOCode,Format([RenDate],'dd/MM/yyyy') AS RenDate,b.BranName,DiviCode,Agmast.BranchNo" +
                                    "\r\n                                      FROM Agmast LEFT JOIN BrnMast b ON Agmast.BranchNo=b.BranchNo" +
                                    "\r\n                                      WHERE Agmast.AgencyCd=?";
            }
            catch (Exception exp)
            {
                throw exp;
            }

            return result;
        }

        /// <summary>
        /// Fills and returns an unnamed DataTable with personal, occupation, education and
        /// measurement columns for the listed members; it binds no parameters and replaces the
        /// shared adapter field.
        /// </summary>
        internal DataTable GetMemberDetails(string MembId)
        {
            string sqlQuery = string.Empty;
            DataTable dt = null;

            try
            {
                dt = new DataTable();
                // The IN list body is put straight into the text, so MembId must already be a
                // comma separated list of values that compare with MembID.
                sqlQuery = "SELECT A.ShorName, A.FullName, A.Gender, FORMAT(A.BirtDate,'dd/MM/yyyy') AS [BirtDate], A.Nationality, A.AnnuInco, A.PAN, B.Occupation, C.Empl,A.MembID, " +
                            "\r\n                        D.ListFielText AS[Description],E.Weight AS [LifeInsuredWeight],E.Height AS[LifeInsuredHeight] " +
                            "\r\n                        FROM ((((UCGrouDeta A LEFT JOIN vwOccupation B ON B.OccuID = A.OccuCode) " +
                            "\r\n                        LEFT JOIN ULGrouDeta C ON A.MembID = C.MembID)" +
                            "\r\n                        LEFT JOIN SCCombDeta D ON (D.BounColuText=A.EducCode & '' AND D.CombID=73))" +
                            "\r\n                        LEFT JOIN UCGrouMediHist E ON A.MembID=E.MembID)" +
                            "\r\n                        WHERE A.MembID IN ({0})";
                // string.Format inserts MembId as given: 12,15 yields WHERE A.MembID IN (12,15).
                // Braces inside MembId are not interpreted, since only the format string is
                // parsed.
                sqlQuery = string.Format(sqlQuery, MembId);
                da = new OleDbDataAdapter(sqlQuery, con);
                // Each medical history row of a member adds a row, so a member with two
                // UCGrouMediHist records appears twice.
                da.Fill(dt);
            }
            catch (Exception exp)
            {
                throw exp;
            }

            return dt;
        }

        /// <summary>
        /// Returns Relation, PresAge, Health, DeatAge and DeatCase rows for one member or, for the
        /// Form506, Form507 and Form508 categories, for a comma separated list of members. Values
        /// are bound through InList, and the shared adapter field is replaced.
        /// </summary>
        internal DataTable GetFamilyHistory(string MembId, string Category)
        {
            string sqlQuery = string.Empty;
            List<object> values = new List<object>();
            DataTable dt = null;

            try
            {
                dt = new DataTable();
                // The default form compares B.MembID with one marker; InList turns a single ID
                // such as 42 into exactly that one ?.
                sqlQuery = "SELECT C.Relation,A.PresAge,A.Health,A.DeatAge,A.DeatCase\r\n                      FROM ((UCGrouFamiHistDeta A LEFT JOIN UCGrouFamiHist B ON A.FamiHistID=B.FamiHistID) " +
                            "\r\n                      LEFT JOIN vwRelations C ON C.RelaID=A.RelaCode)" +
                            "\r\n                      WHERE B.MembID={0}";

                // Only these three categories get the IN form, where 42,43 becomes in (?,?) with
                // 42 and 43 bound as strings; the category comparison is case sensitive.
                if (Category == "Form506" || Category == "Form507" || Category == "Form508")
                {
                    sqlQuery = "SELECT C.Relation,A.PresAge,A.Health,A.DeatAge,A.DeatCase\r\n                      FROM ((UCGrouFamiHistDeta A LEFT JOIN UCGrouFamiHist B ON A.FamiHistID=B.FamiHistID) " +
                                "\r\n                      LEFT JOIN vwRelations C ON C.RelaID=A.RelaCode)" +
                                "\r\n                      WHERE B.MembID in ({0})";
                }


                // The {0} slot receives the markers while values receives the IDs, in the same
                // order.
                sqlQuery = string.Format(sqlQuery, InList(MembId, values));
                da = new OleDbDataAdapter(sqlQuery, con);
                // Bound by position, as in GetData.
                foreach (object value in values)
                {
                    da.SelectCommand.Parameters.AddWithValue("?", value);
                }
                // The WHERE test on B keeps only members that have a UCGrouFamiHist header row,
                // since a missing header leaves B.MembID Null.
                da.Fill(dt);

            }
            catch (Exception exp)
            {
                throw exp;
            }

            return dt;
        }

        /// <summary>
        /// The ? marks of an IN list for the comma separated codes, whose values are added to the query's values in order.
        /// </summary>
        internal static string InList(object codes, List<object> values)
        {
            // Built up with a trailing comma that is cut off at the end.
            string marks = string.Empty;
            // Each piece of the split becomes one marker and one value, with surrounding spaces
            // kept: A1, A2 yields the values A1 and A2 with a leading space. A null codes argument
            // throws NullReferenceException at ToString.
            foreach (string code in codes.ToString().Split(','))
            {
                marks += "?,";
                // Appended in split order after whatever the caller added earlier, which is why
                // each caller must build its query text in marker order.
                values.Add(code);
            }
            // Removes the final comma: three codes give ?,?,?. Split returns at least one piece,
            // so marks is never empty here.
            return marks.Substring(0, marks.Length - 1);
        }
    }
}
