/*
 * Builds the data source for an Infragistics combo editor. The source is either a list of files in
 * a folder matched against a fixed in-memory catalogue of forms, or rows read over OleDb from one
 * of four tables. FillCombo calls GetLookUpData, which picks a path by lookup type. On the file
 * path, GetTableStructure supplies the column layout and GetFormList supplies the catalogue. Each
 * file whose name matches a catalogue form number becomes a row, and the rows are sorted by a
 * number pulled from the form's description. On the database path, GetDataTable runs a fixed
 * SELECT on the connection passed to the constructor; both paths yield "Value" and "Description"
 * columns, which FillCombo binds.
 */
using System;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Data.OleDb;
using System.Data;
using Infragistics.Win.UltraWinEditors;
using System.IO;
using System.Text.RegularExpressions;

namespace MagicForms
{
    /// <summary>
    /// Holds the two connections supplied by the caller and turns a lookup type into bindable rows;
    /// only con is read by the query code shown here.
    /// </summary>
    class LookUp
    {
        /// <summary>
        /// Connection used by every GetDataTable query; the class never opens, closes or disposes
        /// it, so its lifetime belongs to the caller.
        /// </summary>
        private OleDbConnection con = null;
        private OleDbConnection cnnVmpsys = null;
        public LookUp(OleDbConnection Con, OleDbConnection CnnVmpsys) {
            con = Con;
            cnnVmpsys = CnnVmpsys;
        }
        /// <summary>
        /// Replaces the combo's data source in one step: display text comes from "Description" and
        /// the selected value from "Value". SourceFolderPath is read only for LookUpType.Pdf and
        /// must then name an existing folder, or DirectoryInfo.GetFiles throws and the exception
        /// reaches the caller.
        /// </summary>
        internal void FillCombo(UltraComboEditor UltraCombo,LookUpType lookUpType,string SourceFolderPath="") {
            DataTable dt = null;

            try
            {
                dt = GetLookUpData(lookUpType, SourceFolderPath);

                // The source is assigned before the member names, and both names must be columns
                // of the returned table; for Pdf, "Value" holds the file's full path.
                UltraCombo.DataSource = dt;
                UltraCombo.DisplayMember = "Description";
                UltraCombo.ValueMember = "Value";
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Dispatches on lookUpType. Pdf builds rows from the folder contents and the form
        /// catalogue, and the four database types delegate to GetDataTable. Any other value falls
        /// through and returns the fresh empty DataTable, which has no columns.
        /// </summary>
        private DataTable GetLookUpData(LookUpType lookUpType, string sourceFolderPath) 
        {
            DataTable dt = null;
            DataTable dtFormList = null;
            string fileNo = string.Empty;
            DataRow[] drows = null;
            try
            {
                dt = new DataTable();

                switch(lookUpType)
                {
                    case LookUpType.Pdf:
                        {
                            // Copy gives a separate table with the PDFFiles schema (SortOrder,
                            // Value, Description, Category), so rows can be added to it and it can
                            // be returned on its own.
                            dt = GetTableStructure().Tables["PDFFiles"].Copy();

                            // GetFiles lists only the folder's top level and every extension, so a
                            // non-PDF file can match too if its base name equals a form number.
                            FileInfo[] fileNames = new DirectoryInfo(sourceFolderPath).GetFiles();
                            dtFormList = GetFormList();
                            // Matches the first run of digits in a description, which becomes the
                            // row's sort key.
                            Regex r = new Regex("\\d+");
                            
                            foreach(FileInfo fC in fileNames)
                            {
                                // Matching uses the file name without its extension, compared
                                // whole with FormNo. For example, "Form 3264.pdf" gives "Form
                                // 3264" and matches the first catalogue row.
                                fileNo = Path.GetFileNameWithoutExtension(fC.FullName);
                                // Single quotes are doubled so that a file name containing an
                                // apostrophe stays a valid string literal in the Select filter
                                // expression. DataTable comparisons are case-insensitive by
                                // default, so "form 3264" also matches.
                                drows = dtFormList.Select(string.Format("FormNo='{0}'", fileNo.Replace("'", "''")));
                                // Files with no catalogue entry are skipped. When several entries
                                // match, only the first is used, and two files with the same base
                                // name but different extensions each add a row.
                                if (drows.Length != 0)
                                {
                                    DataRow dRow = dt.Rows.Add();
                                    // SortOrder is the first digit run in Desc, or 9999 when there
                                    // is none. For example, "Form 3264-Fresh Nomination form"
                                    // gives 3264, "CLAIM FORM - CIRB2" gives 2, and "NEFT" gives
                                    // 9999, so entries without digits sink to the end.
                                    // Convert.ToInt16 throws OverflowException for a run above
                                    // 32767.
                                    dRow["SortOrder"] = r.Match(Convert.ToString(drows[0]["Desc"])).Value == string.Empty ? 9999 : Convert.ToInt16(r.Match(Convert.ToString(drows[0]["Desc"])).Value);
                                    dRow["Value"] = fC.FullName;
                                    dRow["Description"] = drows[0]["Desc"];
                                    dRow["Category"] = drows[0]["Category"];
                                }
                            }
                            // Setting Sort on the view does not reorder the table itself. ToTable
                            // copies the rows in SortOrder ascending order into a new table, and
                            // that table is the one bound.
                            DataView dv = dt.DefaultView;
                            dv.Sort = "SortOrder";
                            dt = dv.ToTable();

                            break;
                        }

                        // All four database-backed types share one path; the query chosen per type
                        // lives in GetDataTable.
                        case LookUpType.CustomerName:
                        case LookUpType.Policies:
                        case LookUpType.Member:
                        case LookUpType.Agent:
                        {
                            dt = GetDataTable(lookUpType);
                            break;
                        }
                }

                // The return value is taken here, before the finally block runs.
                return dt;
            }
            catch
            {
                throw;
            }
            finally
            {
                // Clearing the local after the return value has been captured does not affect the
                // table the caller receives.
                dt = null;
            }
        }

        /// <summary>
        /// Builds the fixed catalogue used to recognise files. FormNo must equal a file's base
        /// name, Desc becomes the shown text and the source of the sort number, and Category is
        /// copied unchanged into the result. Descriptions are mostly "FormNo-title", so the form
        /// number's digits normally decide the sort position.
        /// </summary>
        private DataTable GetFormList()
        {
            DataTable dt = null;
            try
            {
                dt = new DataTable();
                dt.Columns.Add("FormNo", typeof(string));
                dt.Columns.Add("Desc", typeof(string));
                dt.Columns.Add("Category", typeof(string));
               
                DataRow dRow = dt.Rows.Add();
                
                // The indexer reads back the value just stored, so the description is built from
                // the same FormNo string and the two cannot drift apart.
                dRow["FormNo"] = "Form 3264";
                dRow["Desc"] = (dRow["FormNo"])?.ToString()+"-" + "Fresh Nomination form";
                dRow["Category"] = "P";

                dRow = dt.Rows.Add();
                dRow["FormNo"] = "Form 3265";
                dRow["Desc"] = (dRow["FormNo"])?.ToString() + "-" + "Nomination Form (Minor)";
                dRow["Category"] = "P";

                dRow = dt.Rows.Add();
                dRow["FormNo"] = "Form 3738";
                dRow["Desc"] = (dRow["FormNo"])?.ToString() + "-" + "Form of Appointee";
                dRow["Category"] = "P";

                dRow = dt.Rows.Add();
                dRow["FormNo"] = "Form 3740";
                dRow["Desc"] = (dRow["FormNo"])?.ToString() + "-" + "Form of Revocation of Appointee";
                dRow["Category"] = "P";

                dRow = dt.Rows.Add();
                dRow["FormNo"] = "Form 3741";
                dRow["Desc"] = (dRow["FormNo"])?.ToString() + "-" + "Form of Fresh Appointee";
                dRow["Category"] = "P";

                dRow = dt.Rows.Add();
                dRow["FormNo"] = "Form 3750";
                dRow["Desc"] = (dRow["FormNo"])?.ToString() + "-" + "Form of Change of Nomination";
                dRow["Category"] = "P";

                dRow = dt.Rows.Add();
                dRow["FormNo"] = "Form 3751";
                dRow["Desc"] = (dRow["FormNo"])?.ToString() + "-" + "Cancellation of Nomination";
                dRow["Category"] = "P";

                dRow = dt.Rows.Add();
                dRow["FormNo"] = "Form 3815";
                dRow["Desc"] = (dRow["FormNo"])?.ToString() + "-" + "Loss of Policy";
                dRow["Category"] = "P";

                dRow = dt.Rows.Add();
                dRow["FormNo"] = "Form 5196";
                dRow["Desc"] = (dRow["FormNo"])?.ToString() + "-" + "Loan Application forms";
                dRow["Category"] = "P";

                dRow = dt.Rows.Add();
                dRow["FormNo"] = "PFQ";
                dRow["Desc"] = (dRow["FormNo"])?.ToString() + "-" + "Personal Financial Questioneiry";
                dRow["Category"] = "P";

                dRow = dt.Rows.Add();
                dRow["FormNo"] = "Form 680";
                dRow["Desc"] = (dRow["FormNo"])?.ToString() + "-" + "DGH";
                dRow["Category"] = "A/P";

                dRow = dt.Rows.Add();
                dRow["FormNo"] = "Form 460";
                dRow["Desc"] = (dRow["FormNo"])?.ToString() + "-" + "DGH";
                dRow["Category"] = "A/Pro";

                dRow = dt.Rows.Add();
                // FormNo values are matched character for character with file names, including any
                // spaces.
                dRow["FormNo"] = "Form 5704 ";
                dRow["Desc"] = (dRow["FormNo"])?.ToString() + "-" + "Surrender Value Form";
                dRow["Category"] = "P";

                dRow = dt.Rows.Add();
                dRow["FormNo"] = "NEFT";
                // The description is simply the form number, which contains no digits, so this
                // entry sorts with SortOrder 9999.
                dRow["Desc"] = dRow["FormNo"];
                dRow["Category"] = "M";

                dRow = dt.Rows.Add();
                dRow["FormNo"] = "Form 300";
                dRow["Desc"] = (dRow["FormNo"])?.ToString() + "-" + "Proposal Form ";
                dRow["Category"] = "A/M";

                dRow = dt.Rows.Add();
                dRow["FormNo"] = "Form 340";
                dRow["Desc"] = (dRow["FormNo"])?.ToString() + "-" + "Proposal For Insurance of Another Person";
                dRow["Category"] = "PolicyHolder/Proposer";

                dRow = dt.Rows.Add();
                // Where FormNo is a full title, the file must carry that exact title as its name,
                // apart from letter case.
                dRow["FormNo"] = "PROPOSAL FORM FOR HEALTH INSURANCE POLICY";
                dRow["Desc"] = "PROPOSAL FORM FOR HEALTH INSURANCE POLICY";
                dRow["Category"] = "Health Plan";

                dRow = dt.Rows.Add();
                dRow["FormNo"] = "MHR Form-Annexture A";
                dRow["Desc"] = "MHR Form-Annexture A";
                dRow["Category"] = "MHR-A";

                dRow = dt.Rows.Add();
                dRow["FormNo"] = "Form 360";
                dRow["Desc"] = (dRow["FormNo"])?.ToString() + "-" + "Proposal For Insurance of Another Life";
                dRow["Category"] = "Form 360";

                dRow = dt.Rows.Add();
                dRow["FormNo"] = "MHR Form-Annexture B";
                dRow["Desc"] = "MHR Form-Annexture B";
                dRow["Category"] = "MHR-B";

                dRow = dt.Rows.Add();
                dRow["FormNo"] = "JEEVAN RAKSHAK";
                dRow["Desc"] = "JEEVAN RAKSHAK-PROPOSAL FORM";
                dRow["Category"] = "JEEVAN RAKSHAK";

                dRow = dt.Rows.Add();
                dRow["FormNo"] = "CIRB2";
                dRow["Desc"] = "CLAIM FORM - CIRB2";
                dRow["Category"] = "CIRB2";

                dRow = dt.Rows.Add();
                dRow["FormNo"] = "Form 3179";
                dRow["Desc"] = (dRow["FormNo"])?.ToString() + "-" + "Proposal Form ";
                dRow["Category"] = "Form3179";

                dRow = dt.Rows.Add();
                dRow["FormNo"] = "Form 905";
                dRow["Desc"] = (dRow["FormNo"])?.ToString() + "-" + "Proposal Form";
                dRow["Category"] = "Form 905";

                dRow = dt.Rows.Add();
                dRow["FormNo"] = "Aadhaar-PAN Link";
                dRow["Desc"] = "Aadhaar-PAN Link (Bulk)";
                dRow["Category"] = "AadharPANLink";

                dRow = dt.Rows.Add();
                dRow["FormNo"] = "Aadhaar-PAN";
                dRow["Desc"] = "Aadhaar-PAN Link (Individual)";
                dRow["Category"] = "AadharPAN";

                dRow = dt.Rows.Add();
                dRow["FormNo"] = "Revised Form 300";
                dRow["Desc"] = "Revised Form 300";
                dRow["Category"] = "Revised_300";

                dRow = dt.Rows.Add();
                dRow["FormNo"] = "Revised_340";
                dRow["Desc"] = "Revised Form 340";
                dRow["Category"] = "Revised_340";

                dRow = dt.Rows.Add();
                dRow["FormNo"] = "NEFT (Bulk)";
                dRow["Desc"] = dRow["FormNo"];
                dRow["Category"] = "M";

                dRow = dt.Rows.Add();
                // For these long entries the whole text serves as both the file name to match and
                // the shown description. The first digit run in the name, here 3801, sets the sort
                // position.
                dRow["FormNo"] = "Form 3801 - Discharge form Death Claim";
                dRow["Desc"] = dRow["FormNo"];
                dRow["Category"] = "DeathClaim";

                dRow = dt.Rows.Add();
                dRow["FormNo"] = "Form 60-61";
                dRow["Desc"] = dRow["FormNo"];
                dRow["Category"] = "Form60-61";

                dRow = dt.Rows.Add();
                dRow["FormNo"] = "Loan Form 5196";
                dRow["Desc"] = dRow["FormNo"];
                dRow["Category"] = "LoanForm5196";
                
                dRow = dt.Rows.Add();
                dRow["FormNo"] = "Form 3816 - Claim Form B1 Certificate of Hospital Treatment";
                dRow["Desc"] = dRow["FormNo"];
                dRow["Category"] = "ClaimForm3816";

                dRow = dt.Rows.Add();
                dRow["FormNo"] = "Form 5180 - Discharge form Survival benefit";
                dRow["Desc"] = dRow["FormNo"];
                dRow["Category"] = "SB5180";
                
                dRow = dt.Rows.Add();
                dRow["FormNo"] = "Form 3783 -Claim Form A Claimant Statement";
                dRow["Desc"] = dRow["FormNo"];
                dRow["Category"] = "DeathClaim3783";
            
                dRow = dt.Rows.Add();
                dRow["FormNo"] = "Form 3825 - Discharge form Maturity Claim";
                dRow["Desc"] = dRow["FormNo"];
                dRow["Category"] = "MaturityClaim3825";
                dRow = dt.Rows.Add();
                dRow["FormNo"] = "Annuity Existing Certificate";
                dRow["Desc"] = dRow["FormNo"];
                dRow["Category"] = "AnnuityExistingCert";
                
                dRow = dt.Rows.Add();
                dRow["FormNo"] = "Form 3762 - Lost in force Policy";
                dRow["Desc"] = dRow["FormNo"];
                dRow["Category"] = "Form3762";
                
                dRow = dt.Rows.Add();
                dRow["FormNo"] = "Form 503 - LIC Jeevan Shanti";
                dRow["Desc"] = dRow["FormNo"];
                dRow["Category"] = "JeevanShanti";
                dRow = dt.Rows.Add();
                dRow["FormNo"] = "Form 5194 - LIC Successive Nomination";
                dRow["Desc"] = dRow["FormNo"];
                dRow["Category"] = "Form5194";
                dRow = dt.Rows.Add();
                dRow["FormNo"] = "Form 842 - pradhan-mantri-vaya-vandana";
                dRow["Desc"] = dRow["FormNo"];
                dRow["Category"] = "Form842";
                dRow = dt.Rows.Add();
                // The first digit run, 506, sets the sort key; the later "853" inside the brackets
                // is ignored by the regex.
                dRow["FormNo"] = "Form 506 - This form is not to be used for insurance on the lives of minors[Plan 853]";
                dRow["Desc"] = dRow["FormNo"];
                dRow["Category"] = "Form506";
                dRow = dt.Rows.Add();
                dRow["FormNo"] = "Form 507 - This form is used for insurance on the lives of minors and adult[Plan 853]";
                dRow["Desc"] = dRow["FormNo"];
                dRow["Category"] = "Form507";
                dRow = dt.Rows.Add();
                dRow["FormNo"] = "Form 508 - This form is to be used for insurance on Minor Lives Without Medical[Plan 853]";
                dRow["Desc"] = dRow["FormNo"];
                dRow["Category"] = "Form508";
                dRow = dt.Rows.Add();
                dRow["FormNo"] = "Form 440 - Jeevan Akshay VII Proposal";
                dRow["Desc"] = dRow["FormNo"];
                dRow["Category"] = "Form440";
            }
            catch(Exception ex)
            {
                throw ex;
            }
            return dt;
        }

        /// <summary>
        /// Builds one fixed SELECT for the given type and fills a new table from con. Each query
        /// aliases its columns to "Value" and "Description" so the result binds like the PDF table.
        /// No DISTINCT or ORDER BY is applied, so duplicate rows and the database's row order pass
        /// through.
        /// </summary>
        private DataTable GetDataTable(LookUpType lookUpType) {
            OleDbDataAdapter oDa = null;
            DataTable dt = null;
            StringBuilder sb = null;

            try
            {
                sb = new StringBuilder();
                dt = new DataTable();

                switch(lookUpType)
                {
                    case LookUpType.CustomerName:
                        {
                            // Customer names serve as both key and display text, so the selected
                            // value is the name itself.
                            sb.Append("SELECT FullName AS [Value],FullName AS Description FROM UCGrouDeta");
                            break;
                        }
                    case LookUpType.Policies:
                        {
                            sb.Append("SELECT PolicyNo AS [Value],PolicyNo AS Description FROM Policies");
                            break;
                        }
                    case LookUpType.Member:
                        {
                            // Member lookups return MembID as the value and show FullName.
                            sb.Append("SELECT MembID AS [Value],FullName AS Description FROM UCGroudeta");
                            break;
                        }
                    case LookUpType.Agent:
                        {
                            // Agents are keyed by AgencyCd and shown by Name.
                            sb.Append("SELECT AgencyCd AS [Value],Name AS Description FROM AgMast");
                            break;
                        }
                }

                // Fill opens con if it is closed and closes it again afterwards, so callers can
                // pass a closed connection. Only the four types above set SQL text; GetLookUpData
                // calls this method only for those four.
                oDa = new OleDbDataAdapter(sb.ToString(), con);
                oDa.Fill(dt);
                return dt;
            }
            catch 
            {
                throw;
            }
            finally
            {
                oDa = null;
                dt = null;
                sb = null;
            }
        }

        /// <summary>
        /// Describes the PDF lookup's schema: SortOrder as int, plus Value, Description and
        /// Category as strings. The using blocks dispose the DataSet and table when the method
        /// returns, and GetLookUpData immediately takes a Copy of the table, so it builds its rows
        /// on that copy.
        /// </summary>
        private DataSet GetTableStructure()
        {
            using (DataSet ds = new DataSet())
            {
                using (DataTable table = new DataTable())
                {
                    table.TableName = "PDFFiles";
                    table.Columns.Add("SortOrder", typeof(int));
                    table.Columns.Add("Value", typeof(string));
                    table.Columns.Add("Description", typeof(string));
                    table.Columns.Add("Category", typeof(string));

                    ds.Tables.Add(table);
                }
                return ds;
            }
        }
    }
}
