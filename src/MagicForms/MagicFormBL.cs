/*
 * Reshapes raw query results into one DataTable laid out for a chosen form type. GetData builds a
 * MagicFormDAL from the connection and path values saved by the constructor and takes its "Result"
 * table. When the returned set holds exactly two tables, GetAgentDetails adds agent columns and
 * fills the first result row from the "Agent" table. FillDatatable then renames columns according
 * to the "Type" key, works out ages from birth dates, and, for types without "MHR" in the name,
 * merges template columns from GetTableStructure and stamps the current date and amounts in words.
 * The parameter dictionary is shared and changed along the way, since GetAgentDetails writes
 * "SubType" into it, while GetMemberDetails and GetFamilyHistory pass straight through to the data
 * layer.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using Bralerio.Shared;

namespace MagicForms
{
    //***************************************************************************************************
    // It is a Business Layer.
    //***************************************************************************************************

    #region class MagicFormBL

    /// <summary>
    /// MagicFormBL BusinessLayer
    /// </summary>
    internal class MagicFormBL
    {
        #region Variables

        /// <summary>
        /// These four values are only handed on to a new MagicFormDAL on each call; this class
        /// never opens, closes or otherwise uses the connections itself.
        /// </summary>
        private System.Data.OleDb.OleDbConnection con = null;
        private System.Data.OleDb.OleDbConnection cnnVmpsys = null;
        private string appPath = string.Empty;
        private string[] Vmppass = null;

        #endregion

        #region Constructor

        /// <summary>
        /// References are stored as given, without checks, so a null argument only shows up when
        /// the data layer later uses it.
        /// </summary>
        internal MagicFormBL(System.Data.OleDb.OleDbConnection Con, System.Data.OleDb.OleDbConnection CnnVmpsys, string AppPath, string[] vmppass)
        {
            con = Con;
            cnnVmpsys = CnnVmpsys;
            appPath = AppPath;
            Vmppass = vmppass;
        }

        #endregion

        /// <summary>
        /// Getdata
        /// </summary>
        /// <returns></returns>
        internal DataTable GetData(Object Parameters)
        {
            MagicFormDAL objMFDAL = null;

            DataSet result = null;
            System.Data.DataTable dtResult = null;
            System.Data.DataTable dtTemp = null;
            System.Data.DataTable dtAgent = null;
            Dictionary<string, object> Parameter = null;

            try
            {
                // Parameters must really be a Dictionary<string, object>, or this cast throws
                // InvalidCastException; it must also contain a "Type" key, which is read below and
                // in FillDatatable.
                Parameter = (Dictionary<string, object>)Parameters;

                dtResult = new DataTable();
                 
                objMFDAL = new MagicFormDAL(con, cnnVmpsys, appPath, Vmppass);
                // A fresh data-layer object is created on every call, so no state carries over
                // between calls other than the stored connections.
                result = objMFDAL.GetData(Parameter);

                // The data set must contain a table named "Result"; if it is missing, the indexer
                // gives null and the later Rows access fails.
                dtResult = result.Tables["Result"];

                // Exactly two tables is taken to mean the agent table came back; a set of one or
                // three tables skips the agent step altogether, and any type that later renames
                // agent columns then fails.
                if (result.Tables.Count == 2)
                {
                    dtAgent = result.Tables["Agent"];
                    // Besides adding the agent columns, this call writes Parameter["SubType"] =
                    // "Agent" into the caller's own dictionary.
                    dtResult = GetAgentDetails(dtResult, Parameter, dtAgent);
                }

                // Any type whose name contains "MHR" anywhere, such as "MHR-A" or "MHR-B", gets no
                // template, so dtTemp stays null, which FillDatatable then never touches. Every
                // other type passed in must be listed in GetTableStructure, because an unlisted
                // type returns an empty set and Tables[0] throws.
                if (!Parameter["Type"].ToString().Contains("MHR"))
                {
                    dtTemp = GetTableStructure(Parameter["Type"].ToString()).Tables[0].Copy();
                }

                // This check comes after the agent columns and the template lookup, so those run
                // even for an empty result; it must come before FillDatatable, which reads Rows[0]
                // unconditionally.
                if (dtResult.Rows.Count == 0)
                {
                    return dtResult;
                }

                // FillDatatable changes dtResult in place, so the same table returned below
                // already holds the renamed columns and computed values.
                FillDatatable(dtTemp, dtResult, Parameter);

                return dtResult;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Format the DataTable
        /// </summary>
        /// <param name="dtTemp"></param>
        /// <param name="dtResult"></param>
        /// <param name="Parameters"></param>
        private void FillDatatable(System.Data.DataTable dtTemp, System.Data.DataTable dtResult, Object Parameters)
        {
            // Same cast and "Type" key requirement as in GetData; the dictionary is the one
            // GetData received.
            Dictionary<string, object> Parameter = (Dictionary<string, object>)Parameters;

            System.Data.DataRow customerRow = null;
            // customerRow starts as the first row; for "Customer" a new blank row is appended and
            // used instead, so single-row amounts in words written later land in that appended
            // row, while their source values are still read from row 0.
            customerRow = dtResult.Rows[0];
            // Each case renames columns by setting ColumnName. A source column that the data layer
            // did not supply gives null from the indexer and the rename throws, so the query
            // behind each type must return every column named in its case. Types with no case here
            // skip straight to the common block.
            switch (Parameter["Type"].ToString())
            {
                case "Customer":
                    customerRow = dtResult.Rows.Add();
                    break;
                case "Policies":
                    // Renaming a column to its own name, as with PolicyNo, leaves it unchanged but
                    // still requires the column to exist.
                    dtResult.Columns["PolicyNo"].ColumnName = "PolicyNo";
                    dtResult.Columns["CommDate"].ColumnName = "CommencementDate";
                    dtResult.Columns["FullName"].ColumnName = "PolicyHoldName";
                    dtResult.Columns["Relation"].ColumnName = "NomiRela";
                    dtResult.Columns["Nominee"].ColumnName = "NomiName";
                    dtResult.Columns["Appointee"].ColumnName = "AppointeeName";
                    dtResult.Columns["Loan"].ColumnName = "LoanAmount";
                    dtResult.Columns["Sum"].ColumnName = "SumAssured";
                    dtResult.Columns["Addr12"].ColumnName = "PolicyHoldAddress12";
                    dtResult.Columns["Addr34"].ColumnName = "PolicyHoldAddress34";
                    dtResult.Columns["BranName"].ColumnName = "BranchName";
                    break;
                case "PolicyAgentDetails":
                    dtResult.Columns["PolicyNo"].ColumnName = "PolicyNo";
                    dtResult.Columns["CommDate"].ColumnName = "CommencementDate";
                    dtResult.Columns["FullName"].ColumnName = "LifeInsuredFullName";
                    dtResult.Columns["Addr12"].ColumnName = "LifeInsuredCommuAddress12";
                    dtResult.Columns["Addr34"].ColumnName = "LifeInsuredCommuAddress34";
                    dtResult.Columns["LicenceNo"].ColumnName = "LicenceNo";
                    dtResult.Columns["Occupation"].ColumnName = "LifeInsuredOccup";
                    dtResult.Columns["Empl"].ColumnName = "LifeInsuredEmployerName";

                    break;
                case "ProposalAgentDetails":
                    dtResult.Columns["PolicyNo"].ColumnName = "PolicyNo";
                    dtResult.Columns["CommDate"].ColumnName = "CommDate";
                    dtResult.Columns["FullName"].ColumnName = "LifeInsuredFullName";
                    dtResult.Columns["Addr12"].ColumnName = "LifeInsuredCommuAddress12";
                    dtResult.Columns["Addr34"].ColumnName = "LifeInsuredCommuAddress34";
                    // After renaming, consumers of the returned table look up values by these new
                    // names, so ProposalNo is only reachable as Text3 for this type.
                    dtResult.Columns["ProposalNo"].ColumnName = "Text3";
                    dtResult.Columns["BOCNo"].ColumnName = "BOCNo";
                    dtResult.Columns["RegDate"].ColumnName = "RegDate";
                    dtResult.Columns["LicenceNo"].ColumnName = "LicenceNo";
                    dtResult.Columns["Occupation"].ColumnName = "LifeInsuredOccup";

                    break;
                case "MemberBankDetails":
                    dtResult.Columns["MembId"].ColumnName = "MembId";
                    dtResult.Columns["FullName"].ColumnName = "PolicyHoldName";
                    dtResult.Columns["PersMobi"].ColumnName = "MobileNo";
                    dtResult.Columns["PersEmai"].ColumnName = "E-Mail";
                    dtResult.Columns["BankBran"].ColumnName = "BankBran";
                    dtResult.Columns["BankName"].ColumnName = "BankName";
                    dtResult.Columns["BankAccoType"].ColumnName = "AccoType";
                    dtResult.Columns["BankAccoNumb"].ColumnName = "AccountNo";
                    dtResult.Columns["Address"].ColumnName = "BankBranAddress";
                    dtResult.Columns["IFSCCode"].ColumnName = "IFSCCode";
                    dtResult.Columns["PAN"].ColumnName = "PolicyHoldPanNo";
                    dtResult.Columns["AdhaarCardNo"].ColumnName = "PolicyHoldAadharNo";
                    break;
                case "MemberAgentDetails":
                    // Text10 is added untyped (string) to hold the computed age, and only the
                    // first row gets a value.
                    dtResult.Columns.Add("Text10");
                    dtResult.Columns["FirsName"].ColumnName = "LifeInsuredFirstName";
                    dtResult.Columns["MiddName"].ColumnName = "LifeInsuredMiddleName";
                    dtResult.Columns["LastName"].ColumnName = "LifeInsuredLastName";
                    dtResult.Columns["SpecifiedName"].ColumnName = "LifeInsuredFullName";
                    dtResult.Columns["Gender"].ColumnName = "LifeInsuredGender";
                    dtResult.Columns["BirtDate"].ColumnName = "LifeInsuredDOB";
                    dtResult.Columns["BusiMobi"].ColumnName = "LifeInsuredOffTele";
                    dtResult.Columns["ShorName"].ColumnName = "LifeInsuredShortName";
                    dtResult.Columns["Nationality"].ColumnName = "LifeInsuredNationality";
                    dtResult.Columns["Addr34"].ColumnName = "LifeInsuredCommuAddress34";
                    dtResult.Columns["Addr12"].ColumnName = "LifeInsuredCommuAddress12";
                    dtResult.Columns["PinCode"].ColumnName = "LifeInsuredCommuPIN";
                    dtResult.Columns["Addr56"].ColumnName = "LifeInsuredPermaAddress12";
                    dtResult.Columns["Addr78"].ColumnName = "LifeInsuredPermaAddress34";
                    dtResult.Columns["Pincode1"].ColumnName = "LifeInsuredPermaPIN";
                    dtResult.Columns["Description"].ColumnName = "LifeInsuredEduQual";
                    dtResult.Columns["Occupation"].ColumnName = "LifeInsuredOccup";
                    dtResult.Columns["Empl"].ColumnName = "LifeInsuredEmployerName";
                    dtResult.Columns["BOCNo"].ColumnName = "BOC1No";
                    dtResult.Columns["BOCDate"].ColumnName = "BOC1Date";

                    // This branch skips both DBNull and an empty string; a non-empty value that is
                    // not a date makes Convert.ToDateTime throw FormatException.
                    if(dtResult.Rows[0]["LifeInsuredDOB"] != DBNull.Value && dtResult.Rows[0]["LifeInsuredDOB"].ToString() != "")
                        dtResult.Rows[0]["Text10"] = DateLibrary.CalculateAge(false, Convert.ToDateTime(dtResult.Rows[0]["LifeInsuredDOB"]), DateTime.Now).ToString();

                    break;
                case "Form340":
                    // Gender and the bank columns come from the query, while AgentCode,
                    // ipr_license_no and BOC columns must exist too; AgentCode and ipr_license_no
                    // are added by GetAgentDetails, so this type needs the two-table result.
                    dtResult.Columns["Gender"].ColumnName = "LifeInsuredGender";
                    dtResult.Columns["BankAccoNumb"].ColumnName = "AccountNo";
                    dtResult.Columns["MICRNumb"].ColumnName = "MICRCode";
                    dtResult.Columns["BankAddPIN"].ColumnName = "BankPIN";
                    dtResult.Columns["PersEmai"].ColumnName = "ProposerEmail";
                    dtResult.Columns["BusiMobi"].ColumnName = "ProposerOffiTelephoneNo";
                    dtResult.Columns["PersMobi"].ColumnName = "ProposerTelephoneNo";
                    dtResult.Columns["AgentCode"].ColumnName = "AgentCode";
                    dtResult.Columns["ipr_license_no"].ColumnName = "LicenseNo";
                    dtResult.Columns["BOCNo"].ColumnName = "BOC1No";
                    dtResult.Columns["BOCDate"].ColumnName = "BOC1Date";

                    // Form340 does not add LifeInsuredAge or ProposerAge, so the query must
                    // already return those columns for the computed ages to be stored.
                    if (dtResult.Rows[0]["LifeInsuredDOB"] != DBNull.Value)
                        dtResult.Rows[0]["LifeInsuredAge"] = DateLibrary.CalculateAge(false, Convert.ToDateTime(dtResult.Rows[0]["LifeInsuredDOB"]), DateTime.Now).ToString();

                    if (dtResult.Rows[0]["ProposerDOB"] != DBNull.Value)
                        dtResult.Rows[0]["ProposerAge"] = DateLibrary.CalculateAge(false, Convert.ToDateTime(dtResult.Rows[0]["ProposerDOB"]), DateTime.Now).ToString();

                    break;
                case "Health Plan":
                    // ipr_license_no exists only after GetAgentDetails, so Health Plan also
                    // depends on the agent table being returned.
                    dtResult.Columns["ipr_license_no"].ColumnName = "LicenseNo";
                    if (dtResult.Rows[0]["ProposerDOB"] != DBNull.Value)
                        dtResult.Rows[0]["ProposerAge"] = DateLibrary.CalculateAge(false, Convert.ToDateTime(dtResult.Rows[0]["ProposerDOB"]), DateTime.Now).ToString();
                    break;
                case "MHR-A":
                    // MHR types add ApplDate themselves because they skip the template merge that
                    // supplies it for other types.
                    dtResult.Columns.Add("ApplDate");
                    // The ages are added as int columns; the string from CalculateAge is converted
                    // to the column type when assigned.
                    dtResult.Columns.Add("LifeInsuredAge", typeof(int));
                    dtResult.Columns.Add("ProposerAge", typeof(int));

                    // In the custom format "/" stands for the culture's date separator and MMM for
                    // the abbreviated month name, so the text varies with the current culture.
                    dtResult.Rows[0]["ApplDate"] = DateTime.Now.ToString("dd/MMM/yyyy");
                    if (dtResult.Rows[0]["LifeInsuredDOB"] != DBNull.Value)
                        dtResult.Rows[0]["LifeInsuredAge"] = DateLibrary.CalculateAge(false, Convert.ToDateTime(dtResult.Rows[0]["LifeInsuredDOB"]), DateTime.Now).ToString();

                    if (dtResult.Rows[0]["ProposerDOB"] != DBNull.Value)
                        dtResult.Rows[0]["ProposerAge"] = DateLibrary.CalculateAge(false, Convert.ToDateTime(dtResult.Rows[0]["ProposerDOB"]), DateTime.Now).ToString();

                    break;
                case "MHR-B":
                    dtResult.Columns.Add("ApplDate");
                    // MHR-B only gets the application date; no ages are computed for it.
                    dtResult.Rows[0]["ApplDate"] = DateTime.Now.ToString("dd/MMM/yyyy");

                    break;
                case "Form360":
                    // These four source columns (AgentCode, DiviCode, ipr_license_no, RenDate) are
                    // all created by GetAgentDetails, so Form360 requires the agent table.
                    dtResult.Columns["AgentCode"].ColumnName = "AgentMobiNo";
                    dtResult.Columns["DiviCode"].ColumnName = "Division";
                    dtResult.Columns["ipr_license_no"].ColumnName = "LicenseNo";
                    dtResult.Columns["RenDate"].ColumnName = "LiceExpiryDate";

                    break;
                case "JEEVAN RAKSHAK":
                    // BranchNo, DiviCode, ipr_license_no and RenDate are all agent columns, so
                    // this type also depends on the two-table result; the age is computed before
                    // the last two renames, which is fine because they touch different columns.
                    dtResult.Columns["BranchNo"].ColumnName = "BranchCode";
                    dtResult.Columns["DiviCode"].ColumnName = "Division";
                    dtResult.Columns.Add("ProposerAge", typeof(int));
                    if (dtResult.Rows[0]["ProposerDOB"] != DBNull.Value)
                        dtResult.Rows[0]["ProposerAge"] = DateLibrary.CalculateAge(false, Convert.ToDateTime(dtResult.Rows[0]["ProposerDOB"]), DateTime.Now).ToString();
                    dtResult.Columns["ipr_license_no"].ColumnName = "LicenseNo";
                    dtResult.Columns["RenDate"].ColumnName = "LiceExpiryDate";
                    break;

                case "CIRB2":
                    dtResult.Columns["DiviCode"].ColumnName = "Division";
                    break;
                case "ClaimForm3816":
                    // The counter j advances in step with the foreach, so Rows[j] is always the
                    // current row; LifeInsuredAge must already come from the query.
                    int j = 0;
                    foreach (DataRow row in dtResult.Rows)
                    {
                        if (dtResult.Rows[j]["LifeInsuredDOB"] != DBNull.Value)
                            dtResult.Rows[j]["LifeInsuredAge"] = DateLibrary.CalculateAge(false, Convert.ToDateTime(dtResult.Rows[j]["LifeInsuredDOB"]), DateTime.Now).ToString();
                        j++;
                    }
                    break;

                case "DeathClaim3783":
                    // All three age columns are int and start as DBNull; each one stays DBNull
                    // when its birth date is missing.
                    dtResult.Columns.Add("AgeOfClaimant", typeof(int));
                    dtResult.Columns.Add("PolicyHolderAge", typeof(int));
                    dtResult.Columns.Add("AgeAtDeath", typeof(int));

                    if (dtResult.Rows[0]["NomineeDOB"] != DBNull.Value)
                        dtResult.Rows[0]["AgeOfClaimant"] = DateLibrary.CalculateAge(false, Convert.ToDateTime(dtResult.Rows[0]["NomineeDOB"]), DateTime.Now).ToString();

                    if (dtResult.Rows[0]["PolicyHolderDOB"] != DBNull.Value)
                        dtResult.Rows[0]["PolicyHolderAge"] = DateLibrary.CalculateAge(false, Convert.ToDateTime(dtResult.Rows[0]["PolicyHolderDOB"]), DateTime.Now).ToString();

                    // Age at death uses the date of death as the end point instead of now, and
                    // needs both dates present.
                    if (dtResult.Rows[0]["DateOfDeath"] != DBNull.Value && dtResult.Rows[0]["PolicyHolderDOB"] != DBNull.Value)
                        dtResult.Rows[0]["AgeAtDeath"] = DateLibrary.CalculateAge(false, Convert.ToDateTime(dtResult.Rows[0]["PolicyHolderDOB"]), Convert.ToDateTime(dtResult.Rows[0]["DateOfDeath"])).ToString();
                    break;
                case "MaturityClaim3825":
                    // SumAssuredInWord is only created here; the common block below fills it for
                    // every row when SumAmount exists.
                    dtResult.Columns.Add("SumAssuredInWord");
                    dtResult.Columns.Add("MaturityDate");
                    int k = 0;
                    foreach (DataRow row in dtResult.Rows)
                    {
                        // No null check is made, so every row must have a MaturityDt;
                        // Convert.ToDateTime on DBNull throws InvalidCastException. The output
                        // format is day/month/year with numeric month.
                        row["MaturityDate"] = Convert.ToDateTime(dtResult.Rows[k]["MaturityDt"]).ToString("dd/MM/yyyy");
                        k++;
                    }
                    break;
                case "Form3762":
                    // The column is filled later in the SumAmount block for every row, just as for
                    // MaturityClaim3825.
                    dtResult.Columns.Add("SumAssuredInWord");
                    break;
                case "SB5180":
                    // SB5180 gets the column too, but the later block takes the else path, so only
                    // customerRow (the first row) receives the words.
                    dtResult.Columns.Add("SumAssuredInWord");
                    break;
                case "JeevanShanti":
                    // Check Box20 and Check Box21 are mutually exclusive per row: exactly one of
                    // them is set to "1" based on the salutation.
                    dtResult.Columns.Add("Check Box20");
                    dtResult.Columns.Add("Check Box21");
                    dtResult.Columns.Add("ProposerAge");
                    dtResult.Columns.Add("Annuitant1Age");
                    dtResult.Columns.Add("Annuitant2Age");
                    dtResult.Columns.Add("Nomi1Age");
                    int m = 0;
                    foreach (DataRow row in dtResult.Rows)
                    {
                        // The comparison is exact and case sensitive: "Ms.", "Mrs", "Smt." and
                        // "Kum." set Check Box21; any other value, including "Mrs." with a dot,
                        // sets Check Box20.
                        if (dtResult.Rows[m]["Salutation"].ToString() == "Ms." || dtResult.Rows[m]["Salutation"].ToString() == "Mrs" || dtResult.Rows[m]["Salutation"].ToString() == "Smt." || dtResult.Rows[m]["Salutation"].ToString() == "Kum.")
                        {
                            row["Check Box21"] = "1";
                        }
                        else { row["Check Box20"] = "1"; }

                        // Testing ToString().Length covers both DBNull and an empty string, since
                        // DBNull converts to an empty string.
                        if (dtResult.Rows[m]["ProposerDOB"].ToString().Length > 0)
                        {
                            dtResult.Rows[m]["ProposerAge"] = DateLibrary.CalculateAge(false, Convert.ToDateTime(dtResult.Rows[m]["ProposerDOB"]), DateTime.Now).ToString();
                        }
                        if (dtResult.Rows[m]["Annuitant1DOB"].ToString().Length > 0)
                        {
                            dtResult.Rows[m]["Annuitant1Age"] = DateLibrary.CalculateAge(false, Convert.ToDateTime(dtResult.Rows[m]["Annuitant1DOB"]), DateTime.Now).ToString();
                        }
                        if (dtResult.Rows[m]["Annuitant2DOB"].ToString().Length > 0)
                        {
                            dtResult.Rows[m]["Annuitant2Age"] = DateLibrary.CalculateAge(false, Convert.ToDateTime(dtResult.Rows[m]["Annuitant2DOB"]), DateTime.Now).ToString();
                        }
                        if (dtResult.Rows[m]["NomineeDOB"].ToString().Length > 0)
                        {
                            dtResult.Rows[m]["Nomi1Age"] = DateLibrary.CalculateAge(false, Convert.ToDateTime(dtResult.Rows[m]["NomineeDOB"]), DateTime.Now).ToString();
                        }                       
                        m++;
                    }
                    break;
                case "Form5194":
                    int i = 0;
                    // Both age columns are int; each row is handled independently, and a missing
                    // date leaves that row's age DBNull.
                    dtResult.Columns.Add("NomiAge", typeof(int));
                    dtResult.Columns.Add("PolicyHolderAge", typeof(int));
                    foreach (DataRow row in dtResult.Rows)
                    {
                        if (dtResult.Rows[i]["NomineeDOB"] != DBNull.Value)
                            row["NomiAge"] = DateLibrary.CalculateAge(false, Convert.ToDateTime(dtResult.Rows[i]["NomineeDOB"]), DateTime.Now).ToString();

                        if (dtResult.Rows[i]["PolicyHolderDOB"] != DBNull.Value)
                            row["PolicyHolderAge"] = DateLibrary.CalculateAge(false, Convert.ToDateTime(dtResult.Rows[i]["PolicyHolderDOB"]), DateTime.Now).ToString();

                        i++;
                    }
                    break;
                case "Form842":
                    dtResult.Columns.Add("ProposerAge");
                    // The source column "iii) DOB" must come from the query exactly as named,
                    // including the parenthesis and space.
                    dtResult.Columns.Add("iii) Age");
                    int n = 0;
                    foreach (DataRow row in dtResult.Rows)
                    {
                        if (dtResult.Rows[n]["ProposerDOB"].ToString().Length > 0)
                        {
                            dtResult.Rows[n]["ProposerAge"] = DateLibrary.CalculateAge(false, Convert.ToDateTime(dtResult.Rows[n]["ProposerDOB"]), DateTime.Now).ToString();
                        }
                        if (dtResult.Rows[n]["iii) DOB"].ToString().Length > 0)
                        {
                            dtResult.Rows[n]["iii) Age"] = DateLibrary.CalculateAge(false, Convert.ToDateTime(dtResult.Rows[n]["iii) DOB"]), DateTime.Now).ToString();
                        }                        
                        n++;
                    }
                    break;
                case "Form506":
                    // Ages here go into untyped string columns, one pair per row.
                    dtResult.Columns.Add("LifeInsuredAge");
                    dtResult.Columns.Add("NomineeAge1");
                    int o = 0;
                    foreach (DataRow row in dtResult.Rows)
                    {
                        if (dtResult.Rows[o]["LifeInsuredDOB"].ToString().Length > 0)
                        {
                            dtResult.Rows[o]["LifeInsuredAge"] = DateLibrary.CalculateAge(false, Convert.ToDateTime(dtResult.Rows[o]["LifeInsuredDOB"]), DateTime.Now).ToString();
                        }
                        if (dtResult.Rows[o]["NomineeDOB"].ToString().Length > 0)
                        {
                            dtResult.Rows[o]["NomineeAge1"] = DateLibrary.CalculateAge(false, Convert.ToDateTime(dtResult.Rows[o]["NomineeDOB"]), DateTime.Now).ToString();
                        }                        
                        o++;
                    }
                    break;
            }

            // The common block runs for every non-MHR type. With the default
            // MissingSchemaAction.Add, Merge copies template columns that dtResult lacks; the
            // template has no rows, so only the schema is added.
            if (!Parameter["Type"].ToString().Contains("MHR"))
            {
                dtResult.Merge(dtTemp);

                // Every row gets the same stamps. Day and Year are stored unpadded, while Month
                // uses "d2", so March becomes "03". Endorsement and the others must exist, either
                // from the template or from the query.
                foreach (DataRow row in dtResult.Rows)
                {
                    row["Endorsement"] = DateTime.Now.ToString("dd/MMM/yyyy");
                    row["ApplDate"] = DateTime.Now.ToString("dd/MMM/yyyy");
                    row["Day"] = DateTime.Now.Day;
                    row["Month"] = DateTime.Now.Month.ToString("d2");
                    row["Year"] = DateTime.Now.Year;
                }

                // The else below binds to the inner Type test, so it runs only when SumAmount
                // exists. MaturityClaim3825 and Form3762 convert every row; any other type
                // converts only row 0 into customerRow, which then needs a SumAssuredInWord
                // column.
                if (dtResult.Columns.Contains("SumAmount"))
                    if (Parameter["Type"].ToString() == "MaturityClaim3825" || Parameter["Type"].ToString() == "Form3762")
                    {
                        int i = 0;
                        foreach (DataRow row in dtResult.Rows)
                        {
                            // A DBNull amount becomes an empty string; any other value must
                            // convert to double for NumberEx.ToWord.
                            row["SumAssuredInWord"] = dtResult.Rows[i]["SumAmount"] == DBNull.Value ? "" : NumberEx.ToWord(Convert.ToDouble(dtResult.Rows[i]["SumAmount"]));
                            i++;
                        }
                    }
                    else
                    {
                        customerRow["SumAssuredInWord"] = dtResult.Rows[0]["SumAmount"] == DBNull.Value ? "" : NumberEx.ToWord(Convert.ToDouble(dtResult.Rows[0]["SumAmount"]));
                    }

                // For Policies the renamed "Loan" column makes this condition true. The else again
                // pairs with the Type test and runs only when LoanAmount exists.
                if (dtResult.Columns.Contains("LoanAmount"))
                    if (Parameter["Type"].ToString() == "LoanForm5196")
                    {
                        int i = 0;
                        foreach (DataRow row in dtResult.Rows)
                        {
                            // LoanForm5196 fills LoanAmountInWord on every row, matching the
                            // column its template adds in GetTableStructure.
                            row["LoanAmountInWord"] = dtResult.Rows[i]["LoanAmount"] == DBNull.Value ? "" : NumberEx.ToWord(Convert.ToDouble(dtResult.Rows[i]["LoanAmount"]));
                            i++;
                        }
                    }
                    else
                    {
                        // Other types write LoanAmountWord, the template's column for them, and
                        // only into customerRow.
                        customerRow["LoanAmountWord"] = dtResult.Rows[0]["LoanAmount"] == DBNull.Value ? "" : NumberEx.ToWord(Convert.ToDouble(dtResult.Rows[0]["LoanAmount"]));
                    }
            }
        }
        /// <summary>
        /// Add the columns and add the result by loop
        /// </summary>
        /// <param name="result"></param>
        /// <param name="Parameters"></param>
        /// <param name="dtAgent"></param>
        /// <returns></returns>
        private System.Data.DataTable GetAgentDetails(System.Data.DataTable result, Object Parameters, System.Data.DataTable dtAgent)
        {
            try
            {
                Dictionary<string, object> Parameter = (Dictionary<string, object>)Parameters;
                // This writes into the dictionary the caller passed in, so the change is visible
                // after GetData returns.
                Parameter["SubType"] = "Agent";
                // The eight columns are added even when the agent table is empty, so later renames
                // still find them, holding DBNull. Adding a name the result already has throws
                // DuplicateNameException, so the query must not return these names itself.
                result.Columns.AddRange(new DataColumn[] { new DataColumn("BranchName"), new DataColumn("AgentName"), new DataColumn("AgentCode"), new DataColumn("ipr_license_no"), new DataColumn("DOsCode"), new DataColumn("RenDate"), new DataColumn("DiviCode"), new DataColumn("BranchNo") });
                // Only the first agent row is read, and only into the first result row; further
                // result rows keep DBNull in these columns.
                if (dtAgent != null && dtAgent.Rows.Count > 0)
                {
                    result.Rows[0]["BranchName"] = dtAgent.Rows[0]["BranName"];
                    result.Rows[0]["AgentName"] = dtAgent.Rows[0]["Name"];
                    result.Rows[0]["AgentCode"] = dtAgent.Rows[0]["ActualCd"];
                    result.Rows[0]["ipr_license_no"] = dtAgent.Rows[0]["LicenceNo"];
                    result.Rows[0]["DOsCode"] = dtAgent.Rows[0]["DOCode"];
                    result.Rows[0]["RenDate"] = dtAgent.Rows[0]["RenDate"];
                    result.Rows[0]["DiviCode"] = dtAgent.Rows[0]["DiviCode"];
                    result.Rows[0]["BranchNo"] = dtAgent.Rows[0]["BranchNo"];
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return result;
        }

        private DataSet GetTableStructure(string type)
        {
            // Returns a set holding one empty template table for listed types and an empty set for
            // all others, which GetData indexes with Tables[0].
            DataSet ds = new DataSet();

            switch (type)
            {
                case "Customer":
                    using (DataTable dtTemp = new DataTable())
                    {
                        // The Customer template has no columns, so merging it adds nothing to the
                        // result's schema.
                        dtTemp.TableName = "Customer";

                        ds.Tables.Add(dtTemp);
                    }
                    break;

                case "PolicyAgentDetails":
                case "Form340":
                case "ProposalAgentDetails":
                case "MemberAgentDetails":
                case "MemberBankDetails":
                case "Health Plan":
                case "Policies":
                case "Form360":
                case "CIRB2":
                case "A-EC":
                case "Form3179":
                case "Form905":
                case "AadharPANLink":
                case "JEEVAN RAKSHAK":
                case "AadharPAN":
                case "Revised_300":
                case "Revised_340":
                case "DeathClaim":
                case "Form60-61":
                case "LoanForm5196":
                case "ClaimForm3816":
                case "SB5180":
                case "DeathClaim3783":
                case "MaturityClaim3825":
                case "AnnuityExistingCert":
                case "Form3762":
                case "JeevanShanti":
                case "Form5194":
                case "Form842":
                case "Form506":
                case "Form507":
                case "Form508":
                case "Form440":
                    {
                        using (DataTable dtTemp = new DataTable())
                        {
                            // The template has columns only and no rows; GetData copies it and
                            // FillDatatable merges it purely to add these columns.
                            dtTemp.TableName = "Policies";
                            dtTemp.Columns.Add("Endorsement");
                            dtTemp.Columns.Add("ApplDate");
                            dtTemp.Columns.Add("Day");
                            dtTemp.Columns.Add("Month");
                            dtTemp.Columns.Add("Year");

                            // The word column name depends on type and must match the name
                            // FillDatatable writes for the same type.
                            if (type == "LoanForm5196")
                            {
                                dtTemp.Columns.Add("LoanAmountInWord");
                            }
                            else
                            {
                                dtTemp.Columns.Add("LoanAmountWord");
                            }

                            ds.Tables.Add(dtTemp);
                        }

                        break;
                    }

                default:
                    break;
            }

            return ds;
        }

        /// <summary>
        /// To get the Member details.
        /// </summary>
        /// <param name="MembId"></param>
        /// <returns></returns>
        internal DataTable GetMemberDetails(string MembId)
        {
            MagicFormDAL objMFDAL = null;

            // No shaping is done here; the table from the data layer is returned unchanged.
            objMFDAL = new MagicFormDAL(con, cnnVmpsys, appPath, Vmppass);

            return objMFDAL.GetMemberDetails(MembId);
        }

        /// <summary>
        /// To get the Family history.
        /// </summary>
        /// <param name="MembId"></param>
        /// <returns></returns>
        internal DataTable GetFamilyHistory(string MembId, string Category = null)
        {
            DataTable datatable = null;
            MagicFormDAL objMFDAL = null;

            try
            {
                objMFDAL = new MagicFormDAL(con, cnnVmpsys, appPath, Vmppass);
                // Category defaults to null and is passed through as is, so the data layer decides
                // what a null category means.
                datatable = objMFDAL.GetFamilyHistory(MembId, Category);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return datatable;
        }
    }

    #endregion

}
