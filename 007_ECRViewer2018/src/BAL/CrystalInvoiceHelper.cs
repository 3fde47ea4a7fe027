/*
 * Shows or prints Crystal invoice reports for one sales batch, splitting the batch's customers by
 * whether they have a matching default report row in TWO04905. PrintBatchInvoices is the entry
 * point, and it relies on the BatchNumber, BatchSource, ReportType, ReportTitle, DictID and
 * TableName properties being set beforehand. It runs three SQL queries to get the batch's report
 * files, a customer-to-file map and the remaining customers, all over one shared connection. For
 * each report it clears TWO_SOP_CrystalBatch, refills it with the batch's document rows for the
 * matching customers, then opens a CRViewer2018 whose selection formula ties the invoice table to
 * those rows. TableName chooses whether rows come from open transactions (SOP10100) or from
 * history; the static GetReportSource separately looks up one report master row.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.SqlClient;

using EvtaNex;
using EvtaNex.ErrHandler;
using EvtaNex.Logging;
using EvtaNex.Shared;
using EvtaNex.Sql;

using ECR.DataModel;
using ECR.DataModel.Controllers;
using ECR.DataModel.Models;
using ECR.Common.Descriptor;
using Messages = ECR.Common.Descriptor.Messages;


namespace ECRViewer2018.BAL
{
    /// <summary>
    /// Inherits the viewer, so ConnClass, ReportTitle, PrintToScreen, EmailOptions and CompanyData
    /// come from the base class; every report run builds a separate CRViewer2018 from these values
    /// instead of showing this instance.
    /// </summary>
    public class CrystalInvoiceHelper : CRViewer2018
    {
        /// <summary>
        /// Batch filters used in every query and selection formula below; BatchNumber and
        /// BatchSource are trimmed and have single quotes doubled wherever they go into SQL or
        /// formula text.
        /// </summary>
        public string BatchNumber                       { get; set; }
		public string BatchSource { get; set; }        
        public int DictID { get; set; }      	
		public CrystalReportTypes ReportType { get; set; }
        public string TableName { get; set; }
        
        /// <summary>
        /// Set by PrintBatchInvoices and read by RunReportsForNonDefinedCustomers, so that method
        /// only has SOP types after PrintBatchInvoices has stored them.
        /// </summary>
        private string[] _sopTypesArray;


        /// <summary>
        /// The base receives no email options or company; later viewers are built from whatever
        /// EmailOptions and CompanyData hold when a report runs.
        /// </summary>
        public CrystalInvoiceHelper()
            : base((ECR.DataModel.Models.EmailOptions)null, (ECR.DataModel.Models.CompanyClass)null) { }

        /// <summary>
        /// return report source for email
        /// </summary>
        public static TWO04905 GetReportSource(
            Connection connClass,
            string controlID,
            int dictID,
            string reportName,
            short crystalReportType,
            bool defaultReport)
        {
            Logger.WriteLine(string.Format("Starting - {0} Class {1}",
                System.Reflection.MethodBase.GetCurrentMethod().Name,
                System.Reflection.MethodBase.GetCurrentMethod().DeclaringType), "GetReportSource");

            // Argument checks run before the try block, so they reach the caller directly instead
            // of being logged.
            if (connClass == null)
                throw new ArgumentNullException(nameof(connClass));

            if (dictID == 0)
                throw new ArgumentOutOfRangeException(nameof(dictID));

            if (string.IsNullOrEmpty(reportName))
                throw new ArgumentNullException(nameof(reportName));

            if (string.IsNullOrEmpty(controlID))
                throw new ArgumentNullException(nameof(controlID));

            // The short is mapped onto CrystalReportTypes, and a value that maps to None is
            // rejected, just as a zero dictID is.
            if (Common.ToEnumValue<CrystalReportTypes, short>(crystalReportType) == CrystalReportTypes.None)
                throw new ArgumentOutOfRangeException(nameof(crystalReportType));

            try
            {
                // The connection object is initialized lazily before its settings are used to open
                // the SQL connection.
                if (!connClass.IsInitialized)
                    connClass.Init();

                using (var sqlConn = SqlHelper.CreateSqlConnection(connClass, true))
                {
                    TWO04905 reportMaster = null;

                    // Default_Report is compared as a signed byte, so defaultReport true keeps
                    // rows flagged 1 and false keeps rows flagged 0; the callback copies the
                    // surviving row into reportMaster.
                    Common.ForEach<TWO04905>(
                        Common.IsEmpty<TWO04905>(
                            CrystalReportsMaster.Get(connClass, sqlConn,
                                controlID, Common.ToEnumValue<CrystalReportTypes, short>(crystalReportType), reportName, dictID)
                            .Where(r => r.Default_Report == Convert.ToSByte(defaultReport)), takeFirst: true),
                        r => { reportMaster = r; });

                    // Stays null when no master row matched the control ID, type, name, dictionary
                    // and default flag.
                    return reportMaster;
                }
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex, "GetReportSource");
                // Rethrown after logging so the caller still sees the original exception.
                throw;
            }
        }






		#region Print Batch Invoice



        /// <summary>
        /// Validation failures throw, while failures inside the try come back as an ErrHandler;
        /// DictID is not checked here, so zero reaches the queries unchanged.
        /// </summary>
        public ErrHandler PrintBatchInvoices(string[] sopTypesArry)
		{
            if (ConnClass == null)
                throw new ArgumentNullException(nameof(ConnClass));

            if (string.IsNullOrEmpty(ReportTitle))
                throw new ArgumentNullException(nameof(ReportTitle));

			if (string.IsNullOrEmpty(BatchNumber))
				throw new ArgumentNullException(nameof(BatchNumber));

			if (string.IsNullOrEmpty(BatchSource))
				throw new ArgumentNullException(nameof(BatchSource));

			// An empty array is rejected the same way as null.
			if (sopTypesArry == null || sopTypesArry.Count() == 0)
				throw new ArgumentNullException(nameof(sopTypesArry));

			if (ReportType == CrystalReportTypes.None)
				throw new ArgumentOutOfRangeException(nameof(ReportType));

			if (string.IsNullOrEmpty(TableName))
				throw new ArgumentNullException(nameof(TableName));
			

			try
			{
				Logger.WriteLine(string.Format("Starting {0} {1}",
					System.Reflection.MethodBase.GetCurrentMethod().Name,
					System.Reflection.MethodBase.GetCurrentMethod().DeclaringType), "PrintBatchInvoices");

				if (!ConnClass.IsInitialized)
					ConnClass.Init();

                string sopTypesInStmt = string.Empty;
                // Must be assigned before the non-defined pass below, which builds its SOP type
                // filter from this field.
                _sopTypesArray = sopTypesArry;

                // Builds a Crystal set literal for the defined-customer formulas: {"3","4"}
                // becomes "[3, 4]"; entries are not filtered here.
                sopTypesInStmt = string.Format("[{0}]", string.Join(", ", from r in sopTypesArry select r));


                List<string> sourceFiles = new List<string>();
                Dictionary<string, string> definedCustomers = new Dictionary<string, string>();

				// One connection serves all lookups, temp table deletes and inserts, and is closed
				// when the block ends.
				using (var sqlConn = SqlHelper.CreateSqlConnection(ConnClass, true))
				{
					sourceFiles = GetSourceReports(sqlConn);
					definedCustomers = GetDefinedCustomers(sqlConn);

					// Customers in the batch without a default report row; Except also removes any
					// that the defined map already holds.
					var nonDefinedCustomers =
						GetNotDefinedCustomers(sqlConn).Except(from r in definedCustomers select r.Key).ToList();

					// One report run per distinct report file; each run clears and refills the
					// temp table, so the runs must stay sequential.
					sourceFiles.ForEach(r =>
					{						
						RunReportsForDefinedCustomers(sqlConn, sopTypesInStmt, r,
							sourceFiles, definedCustomers);
					});
					


                    ///run report option for non-defined customer (default report)
                    Common.IsEmpty<TWO04905>(CrystalReportsMaster.Get(ConnClass, sqlConn,
                        "*", ReportType, ReportTitle, DictID), takeFirst: false)
						.ToList().ForEach(r =>
                    {
                        // Runs once for every master row returned for control ID "*" and the
                        // current type, title and dictionary (takeFirst: false keeps them all),
                        // each time over the full non-defined customer list.
                        RunReportsForNonDefinedCustomers(sqlConn, r, nonDefinedCustomers);
					});
                }

                // Code 0 with an empty message signals success.
                return new ErrHandler(0, string.Empty);
			}
			catch (Exception ex)
			{
				// Any failure after validation is logged and returned as CouldNotRunReport
				// carrying the exception message, so callers must check the result instead of
				// catching.
				Logger.WriteLineException(ex, "PrintBatchInvoices");
                return new ErrHandler(ErrorNumbers.CouldNotRunReport, ex.Message);
            }
		}




        /// <summary>
        /// Fills the temp table with all documents of the non-defined customers for one master
        /// row's report file, then opens that file with a formula limited to the batch, the SOP
        /// types and that file.
        /// </summary>
        private void RunReportsForNonDefinedCustomers(SqlConnection sqlConn,
            TWO04905 reportMaster, List<string> nonDefinedCustomers)
        {
            Logger.WriteLine(string.Format("Starting {0} {1}",
                System.Reflection.MethodBase.GetCurrentMethod().Name,
                System.Reflection.MethodBase.GetCurrentMethod().DeclaringType), "RunReportsForNonDefinedCustomers");

            try
            {
                // Separator between formula terms; each term after the first starts on a new
                // indented line with AND.
                var selectionTerms = "\r\n\tAND ";

                List<string> selectionList = new List<string>();
                // Single quotes are doubled inside the formula string literal: batch "AB'C"
                // becomes 'AB''C'.
                selectionList.Add("{" + TableName.Trim() + "." + Messages.TableFieldNamesBatchNumber + "} = '" + BatchNumber.Trim().Replace("'", "''") + "'");
                selectionList.Add("{" + TableName.Trim() + "." + Messages.TableFieldNamesBatchSource + "} = '" + BatchSource.Trim().Replace("'", "''") + "'");
                // Empty entries are dropped here: {"3","","4"} gives "in [3, 4]"; the values go in
                // unquoted.
                selectionList.Add("{" + TableName.Trim() + "." + Messages.TableFieldNamesSopType + "} in [" + string.Join(", ", from r in _sopTypesArray
                                                                                                                    where !string.IsNullOrEmpty(r)
                                                                                                                    select r) + "]");
                // Limits the report to temp rows whose DTAPTHNM equals this report's file, which
                // is exactly what PopulateTempCustTable writes below.
                selectionList.Add("{" + typeof(TWO_SOP_CrystalBatch).Name + "." + Messages.TableFieldNamesDataPathName + "} = '" + reportMaster.Crystal_Source_File.Trim().Replace("'", "''") + "'");

                string selectionFormula = string.Join(selectionTerms, selectionList);


                // The delete and all inserts share one transaction scope; Complete commits them,
                // and an exception before it lets disposal roll them back.
                using (var scope = SqlHelper.BuildTransactionScope(ConnClass))
				{
                    // Removes every row of the temp table, including rows left by the
                    // defined-customer runs.
                    string deleteStmt = string.Format("DELETE " + typeof(TWO_SOP_CrystalBatch).Name);
					SqlHelper.SqlExecuteNonQuery(sqlConn, sqlConn.State, ConnClass.Database, deleteStmt, 30);

					foreach (var customer in nonDefinedCustomers)
					{
						// Compared after trimming and upper-casing both sides, so "sop10100" reads
						// open transactions; any other table name reads history.
						if (TableName.ToUpper().Trim() == typeof(SOP10100).Name.Trim().ToUpper())
						{
							///run report option batch open
							Common.ForEach<SOP10100>(
								Common.IsEmpty<SOP10100>(
									SopTransactionsOpen.Get(ConnClass, sqlConn, BatchSource, BatchNumber,
										customer), false),
								r => PopulateTempCustTable(sqlConn, r.SOPNUMBE, r.SOPTYPE,
									r.BACHNUMB, r.BCHSOURC, r.CUSTNMBR, reportMaster.Crystal_Source_File));
						}
						else
						{
							///run report option batch history
							Common.ForEach<SOP30200>(
								Common.IsEmpty<SOP30200>(
									SopTransactionsHist.Get(ConnClass, sqlConn, BatchSource, BatchNumber,
										customer), false),
								r => PopulateTempCustTable(sqlConn, r.SOPNUMBE, r.SOPTYPE,
									r.BACHNUMB, r.BCHSOURC, r.CUSTNMBR, reportMaster.Crystal_Source_File));
						}
					}


					scope.Complete();
				}



				// Created after the scope is disposed, so the report reads committed temp rows.
				var rptViewer = new CRViewer2018(this.EmailOptions, this.CompanyData);

                rptViewer.LoadReport(ConnClass, reportMaster.Crystal_Source_File);
                rptViewer.SelectionFormula = selectionFormula;
                rptViewer.ReportTitle = this.ReportTitle.Trim();
                // Saved data is discarded when the report file carries any, so the report re-reads
                // the temp table just written.
                rptViewer.DiscardSavedData = rptViewer.HasSavedData ? true : false;
                rptViewer.PrintToScreen = this.PrintToScreen;

                rptViewer.Show();
            }
			catch (Exception ex)
			{
				Logger.WriteLineException(ex, "RunReportsForNonDefinedCustomers");
				throw;
			}


		}




		/// <summary>
		/// Write data to temp table
		/// </summary>
		/// <param name="sqlConn"></param>
		/// <param name="sOPNUMBE"></param>
		/// <param name="sOPTYPE"></param>
		/// <param name="bACHNUMB"></param>
		/// <param name="bCHSOURC"></param>
		/// <param name="cUSTNMBR"></param>
		/// <param name="crystal_Source_File"></param>
		private void PopulateTempCustTable(SqlConnection sqlConn,
			string sOPNUMBE, short sOPTYPE, string bACHNUMB, string bCHSOURC,
			string cUSTNMBR, string crystal_Source_File)
		{
			Logger.WriteLine(string.Format("{0}, {1}, {2}", EvtaNex.Common.Descriptor.Messages.LogStartMethod,
				System.Reflection.MethodBase.GetCurrentMethod().Name,
				System.Reflection.MethodBase.GetCurrentMethod().DeclaringType), "PopulateTempCustTable");

			try
			{
				// Every string field is trimmed before writing; a null argument throws inside the
				// try and is logged and rethrown.
				TWO_SOP_CrystalBatch recordData = new TWO_SOP_CrystalBatch()
				{
					BACHNUMB = bACHNUMB.Trim(),
					BCHSOURC = bCHSOURC.Trim(),
					CUSTNMBR = cUSTNMBR.Trim(),
					DTAPTHNM = crystal_Source_File.Trim(),
					SOPNUMBE = sOPNUMBE.Trim(),
					SOPTYPE = sOPTYPE
				};

				SopCrystalBatchTemp.Write(ConnClass, sqlConn, recordData);


			}
			catch (Exception ex)
			{
				Logger.WriteLineException(ex, "PopulateTempCustTable");
				throw;
			}
		}





		/// <param name="sqlConn"></param>
		/// <param name="sopTypes">Party With SOP Types</param>
		/// <param name="reportName"></param>
		/// <param name="sourceFiles"></param>
		/// <param name="definedCustomers"></param>
		private void RunReportsForDefinedCustomers(SqlConnection sqlConn, string sopTypes,
			string reportName, IEnumerable<string> sourceFiles, IDictionary<string, string> definedCustomers)
		{
			// Handles one report file: clears the temp table, writes rows for the defined
			// customers mapped to that file, then shows it.
			Logger.WriteLine(string.Format("Starting - {0} Class {1}",
				System.Reflection.MethodBase.GetCurrentMethod().Name,
				System.Reflection.MethodBase.GetCurrentMethod().DeclaringType), "RunReportsForDefinedCustomers");

			try
			{
                // Runs outside any transaction scope and clears every row, so each report file
                // starts with only its own customers' rows.
                string deleteStmt = string.Format("DELETE " + typeof(TWO_SOP_CrystalBatch).Name);
				SqlHelper.SqlExecuteNonQuery(sqlConn, sqlConn.State,
					ConnClass.Database, deleteStmt, 30);




				// Only customers whose default file equals reportName after trimming both sides
				// get rows; a file with no such customer leaves the temp table empty.
				Common.ForEach<string>((from c in definedCustomers
										where c.Value.Trim() == reportName.Trim()
										select c.Key),
					c => CreateTableCustomers(sqlConn, c, reportName));



				// BatchNumber and reportName are formatted through SqlHelper.SqlFormat,
				// BatchSource is quoted by hand, and sopTypes arrives already bracketed from
				// PrintBatchInvoices.
				var selection = "{" + TableName.Trim()
					+ ".BACHNUMB} = " + SqlHelper.SqlFormat(BatchNumber).Trim()
					+ "  AND {" + TableName.Trim()
					+ ".SOPTYPE} IN " + sopTypes
					+ "  AND {" + TableName.Trim()
					+ ".BCHSOURC} = '" + BatchSource.Trim().Replace("'", "''") + "'"
					+ "  AND {" + typeof(TWO_SOP_CrystalBatch).Name.Trim()
					+ ".DTAPTHNM} = " + SqlHelper.SqlFormat(reportName).Trim();


				// The using block disposes the viewer once Show returns.
				using (var rpt = new CRViewer2018(this.EmailOptions, this.CompanyData))
				{
                    rpt.LoadReport(ConnClass, reportName);
                    rpt.SelectionFormula = selection;
                    rpt.ReportTitle = this.ReportTitle.Trim();
                    // Saved data is discarded when present so the freshly written temp rows are
                    // read.
                    rpt.DiscardSavedData = rpt.HasSavedData ? true : false;
                    rpt.PrintToScreen = this.PrintToScreen;

                    rpt.Show();

                }
			}
			catch (Exception ex)
			{
                Logger.WriteLineException(ex, "RunReportsForDefinedCustomers");
                throw;
			}
		}




		/// <param name="sqlConn"></param>
		/// <param name="customer"></param>
		/// <param name="report"></param>
		private void CreateTableCustomers(SqlConnection sqlConn, string customer, string report)
		{
            Logger.WriteLine(string.Format("Starting - {0} Class {1}",
                System.Reflection.MethodBase.GetCurrentMethod().Name,
                System.Reflection.MethodBase.GetCurrentMethod().DeclaringType), "CreateTableCustomers");

            try
            {
                // Exact, case-sensitive comparison after trimming TableName only: "SOP10100" reads
                // open transactions, while "sop10100" takes the history branch here.
                if (TableName.Trim() == typeof(SOP10100).Name)
                {
                    Common.ForEach<ReportsInvoiceResult>(
                        from r in SopTransactionsOpen.Get(ConnClass,
                            sqlConn, BatchSource, BatchNumber, customer)
                        select new ReportsInvoiceResult()
                        {
                            // DTAPTHNM is set to the report name so these rows match the DTAPTHNM
                            // term of the selection formula built by the caller.
                            BACHNUMB = r.BACHNUMB,
                            BCHSOURC = r.BCHSOURC,
                            CUSTNMBR = r.CUSTNMBR,
                            DTAPTHNM = report,
                            SOPNUMBE = r.SOPNUMBE,
                            SOPTYPE = r.SOPTYPE
                        },
                        c => InsertTempTable(sqlConn, c));
                }
                else
                {
                    // Same projection over history rows; each row found is written to the temp
                    // table one at a time.
                    Common.ForEach<ReportsInvoiceResult>(
                        from r in SopTransactionsHist.Get(ConnClass,
                            sqlConn, BatchSource, BatchNumber, customer)
                        select new ReportsInvoiceResult()
                        {
                            BACHNUMB = r.BACHNUMB,
                            BCHSOURC = r.BCHSOURC,
                            CUSTNMBR = r.CUSTNMBR,
                            DTAPTHNM = report,
                            SOPNUMBE = r.SOPNUMBE,
                            SOPTYPE = r.SOPTYPE
                        },
                        c => InsertTempTable(sqlConn, c));
                }
            }
			catch (Exception ex)
			{
                Logger.WriteLineException(ex, "CreateTableCustomers");
                throw;
			}
		}



        /// <summary>
        /// Copies the fields unchanged, without the trimming that PopulateTempCustTable applies.
        /// </summary>
        private void InsertTempTable(SqlConnection sqlConn, ReportsInvoiceResult recordData)
        {
            Logger.WriteLine(string.Format("Starting - {0} Class {1}",
                System.Reflection.MethodBase.GetCurrentMethod().Name,
                System.Reflection.MethodBase.GetCurrentMethod().DeclaringType), "InsertTempTable");

            try
            {
                TWO_SOP_CrystalBatch model = new TWO_SOP_CrystalBatch()
                {
                    BACHNUMB = recordData.BACHNUMB,
                    BCHSOURC = recordData.BCHSOURC,
                    CUSTNMBR = recordData.CUSTNMBR,
                    DTAPTHNM = recordData.DTAPTHNM,
                    SOPNUMBE = recordData.SOPNUMBE,
                    SOPTYPE = recordData.SOPTYPE
                };

                SopCrystalBatchTemp.Write(ConnClass, sqlConn, model);
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex, "InsertTempTable");
                throw;
            }
        }





        /// <summary>
        /// Lists the distinct report files used by the batch's customers, taken from their TWO04905
        /// rows of the current type, title and dictionary.
        /// </summary>
        private List<string> GetSourceReports(SqlConnection sqlConn)
        {
            List<string> results = new List<string>();

            try
            {
              Logger.WriteLine(string.Format("Starting - {0} Class {1}",
                    System.Reflection.MethodBase.GetCurrentMethod().Name,
                    System.Reflection.MethodBase.GetCurrentMethod().DeclaringType), "GetSourceReports");


                // Alias a stands for the invoice table and r for TWO04905 in all clauses below.
                char[] sqlAlias = new char[2] { 'a', 'r' };
                string[] listMembers = new string[2] { TableName.Trim() ?? "",
                    typeof(TWO04905).Name ?? "" };

                // Only the invoice table name is bracket-quoted, via QuoteTableName; the TWO04905
                // name comes from the model type.
                string queryRecords = string.Format("SELECT {0}.{1} FROM {2} {3}",
                        sqlAlias[1], Messages.TableFieldNamesCrystalSourceFile,
                        QuoteTableName(listMembers[0]), sqlAlias[0]);

                string stmtJoin = string.Format("JOIN {0} {1} ON {2}.{3} = {4}.{5}",
                            listMembers[1], sqlAlias[1],
                            sqlAlias[0], Messages.TableFieldNamesCustomerNumber,
                            sqlAlias[1], Messages.TableFieldNamesEmailCardID);

                // "WHERE 1=1" lets every real condition be joined with the same AND separator.
                string stmtWhere = string.Join("\r\n\tAND ", new List<string>() {
                            "WHERE 1=1",
                            string.Format("{0}.{1} = '{2}'", sqlAlias[0], Messages.TableFieldNamesBatchNumber, BatchNumber.Trim().Replace("'", "''")),
                            string.Format("{0}.{1} = '{2}'", sqlAlias[0], Messages.TableFieldNamesBatchSource, BatchSource.Trim().Replace("'", "''")),
                            string.Format("{0}.{1} = {2}", sqlAlias[1], Messages.TableFieldNamesCrystalReportType, (short)ReportType),
                            string.Format("{0}.{1} = '{2}'", sqlAlias[1],Messages.TableFieldNamesReportName, ReportTitle.Trim().Replace("'", "''")),
                            string.Format("{0}.{1} = {2}", sqlAlias[1],Messages.TableFieldNamesEmailDictID, DictID.ToString())
                            });

                // Batch number and source are fixed by the WHERE clause, so this grouping yields
                // one row per distinct report file.
                string stmtGroup = string.Join("\r\n\t,", new List<string>() {
                            string.Format("GROUP BY {0}.{1}", sqlAlias[0],Messages.TableFieldNamesBatchNumber),
                            string.Format("{0}.{1}", sqlAlias[0],Messages.TableFieldNamesBatchSource),
                            string.Format("{0}.{1}", sqlAlias[1],Messages.TableFieldNamesCrystalSourceFile) });


                // Only the first column, the source file, is kept from each returned row.
                Common.ForEach<object[]>(SqlHelper.SqlExecuteQuery(sqlConn, sqlConn.State,
                        ConnClass.Database, queryRecords + Environment.NewLine
                            + stmtJoin + Environment.NewLine
                            + stmtWhere + Environment.NewLine
                            + stmtGroup, 30), r => { results.Add(r[0].ToString()); });

                return results;
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex, "GetSourceReports");
                throw;
            }
        }






        /// <summary>
        /// Maps each customer in the batch to the report file of its TWO04905 row, counting only
        /// rows flagged as the default report.
        /// </summary>
        private Dictionary<string, string> GetDefinedCustomers(SqlConnection sqlConn)
        {
            Dictionary<string, string> results = new Dictionary<string, string>();

            try
            {
                Logger.WriteLine(string.Format("Starting - {0} Class {1}",
                    System.Reflection.MethodBase.GetCurrentMethod().Name,
                    System.Reflection.MethodBase.GetCurrentMethod().DeclaringType), "GetDefinedCustomers");

                char[] sqlAlias = new char[2] { 'a', 'r' };
                string[] listMembers = new string[2] { TableName.Trim() ?? "",
                    typeof(TWO04905).Name ?? "" };

                string queryRecords = string.Join("\r\n\t,", new List<string>() {
                            string.Format("SELECT DISTINCT {0}.{1}", sqlAlias[0], Messages.TableFieldNamesCustomerNumber),
                            string.Format("{0}.{1}", sqlAlias[1], Messages.TableFieldNamesCrystalSourceFile) });


                string stmtFrom = string.Format("FROM {0} {1}", QuoteTableName(TableName), sqlAlias[0]);

                string stmtJoin = string.Format("JOIN {0} {1} ON {2}.{3} = {4}.{5}",
                            listMembers[1], sqlAlias[1],
                            sqlAlias[0],
                            Messages.TableFieldNamesCustomerNumber,
                            sqlAlias[1],
                            Messages.TableFieldNamesEmailCardID);

                // The first condition repeats the join's customer/card ID equality inside the
                // WHERE clause.
                string stmtWhere = string.Join("\r\n\tAND ", new List<string>() {
                            "WHERE 1=1",
                            string.Format("{0}.{1} = {2}",
                                sqlAlias[0],
                                Messages.TableFieldNamesCustomerNumber,
                                Messages.TableFieldNamesEmailCardID),
                            string.Format("{0}.{1} = '{2}'",
                                sqlAlias[0],
                                Messages.TableFieldNamesBatchNumber,
                                BatchNumber.Trim().Replace("'", "''")),
                            string.Format("{0}.{1} = '{2}'",
                                sqlAlias[0],
                                Messages.TableFieldNamesBatchSource,
                                BatchSource.Trim().Replace("'", "''")),
                            string.Format("{0}.{1} = {2}",
                                sqlAlias[1],
                                Messages.TableFieldNamesCrystalReportType,
                                (short)ReportType),
                            string.Format("{0}.{1} = '{2}'",
                                sqlAlias[1],
                                Messages.TableFieldNamesReportName,
                                ReportTitle.Trim().Replace("'", "''")),
                            string.Format("{0}.{1} = {2}",
                                sqlAlias[1],
                                Messages.TableFieldNamesEmailDictID,
                                DictID),
                            string.Format("{0}.{1} = 1",
                                sqlAlias[1],
                                Messages.TableFieldNamesDefaultReport)
                            });


                // Dictionary.Add throws ArgumentException on a repeated key, so a customer with
                // two distinct default files fails the whole run, which PrintBatchInvoices turns
                // into an ErrHandler.
                Common.ForEach<object[]>(SqlHelper.SqlExecuteQuery(sqlConn, sqlConn.State,
                        ConnClass.Database, queryRecords + Environment.NewLine
                            + stmtFrom + Environment.NewLine
                            + stmtJoin + Environment.NewLine
                            + stmtWhere, 30),
                        r => { results.Add(r[0].ToString(), r[1].ToString()); });

                return results;
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex, "GetDefinedCustomers");
                throw;
            }
        }




        /// <summary>
        /// Returns the batch's customers that have no default TWO04905 row for the current type,
        /// title and dictionary, using a NOT IN subquery.
        /// </summary>
        private List<string> GetNotDefinedCustomers(SqlConnection sqlConn)
        {
            List<string> results = new List<string>();

            try
            {
                Logger.WriteLine(string.Format("Starting - {0} Class {1}",
                    System.Reflection.MethodBase.GetCurrentMethod().Name,
                    System.Reflection.MethodBase.GetCurrentMethod().DeclaringType), "GetNotDefinedCustomers");

                char[] sqlAlias = new char[2] { 'a', 'r' };

                string[] listMembers = new string[2] { TableName.Trim() ?? "",
                    typeof(TWO04905).Name ?? "" };

                string queryRecords = string.Join("\r\n\t,", new List<string>() {
                            string.Format("SELECT DISTINCT {0}.{1}", sqlAlias[0], Messages.TableFieldNamesCustomerNumber) });

                // The subquery's customer set is built with the same joins and filters as
                // GetDefinedCustomers.
                string subQueryRecords = string.Join("\r\n\t,", new List<string>() {
                            string.Format("SELECT DISTINCT {0}.{1} FROM {2} {3}",
                                sqlAlias[0],
                                Messages.TableFieldNamesCustomerNumber,
                                QuoteTableName(TableName),
                                sqlAlias[0]) });

                string stmtJoin = string.Join("\r\n\t", new List<string>() {
                            "JOIN",
                            string.Format("{0} {1} ON {2}.{3} = {4}.{5}",
                                listMembers[1],
                                sqlAlias[1],
                                sqlAlias[0],
                                Messages.TableFieldNamesCustomerNumber,
                                sqlAlias[1],
                                Messages.TableFieldNamesEmailCardID) });

                string stmtWhere = string.Join("\r\n\tAND ", new List<string>() {
                            "WHERE 1=1",
                            string.Format("{0}.{1} = {2}",
                                sqlAlias[0],
                                Messages.TableFieldNamesCustomerNumber,
                                Messages.TableFieldNamesEmailCardID),
                            string.Format("{0}.{1} = '{2}'",
                                sqlAlias[0],
                                Messages.TableFieldNamesBatchNumber,
                                BatchNumber.Trim().Replace("'", "''")),
                            string.Format("{0}.{1} = '{2}'",
                                sqlAlias[0],
                                Messages.TableFieldNamesBatchSource,
                                BatchSource.Trim().Replace("'", "''")),
                            string.Format("{0}.{1} = {2}",
                                sqlAlias[1],
                                Messages.TableFieldNamesCrystalReportType,
                                (short)ReportType),
                            string.Format("{0}.{1} = '{2}'",
                                sqlAlias[1],
                                Messages.TableFieldNamesReportName,
                                ReportTitle.Trim().Replace("'", "''")),
                            string.Format("{0}.{1} = {2}",
                                sqlAlias[1],
                                Messages.TableFieldNamesEmailDictID, DictID),
                            string.Format("{0}.{1} = 1",
                                sqlAlias[1],
                                Messages.TableFieldNamesDefaultReport) });

                string queryCondition = string.Format("FROM {0} {1}", QuoteTableName(TableName), sqlAlias[0]);

                // The outer query reuses alias a, but the subquery declares its own a inside the
                // parentheses, so the subquery does not depend on the outer row.
                string stmtNotIn = string.Join("\r\n\tAND ", new List<string>() {
                            "WHERE 1=1",
                            string.Format("{0}.{1} = '{2}'",
                                sqlAlias[0],
                                Messages.TableFieldNamesBatchNumber,
                                BatchNumber.Trim().Replace("'", "''")),
                            string.Format("{0}.{1} = '{2}'",
                                sqlAlias[0],
                                Messages.TableFieldNamesBatchSource,
                                BatchSource.Trim().Replace("'", "''")),
                            string.Format("{0}.{1} NOT IN ({2}\r\n{3}\r\n{4})",
                                sqlAlias[0],
                                Messages.TableFieldNamesCustomerNumber, subQueryRecords, stmtJoin, stmtWhere) });


                // Only the first column, the customer number, is added to the result list.
                Common.ForEach<object[]>(SqlHelper.SqlExecuteQuery(sqlConn, sqlConn.State,
                        ConnClass.Database, queryRecords + Environment.NewLine
                            + queryCondition + Environment.NewLine
                            + stmtNotIn, 30),
                        r => { results.Add(r[0].ToString()); });

                return results;
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex, "GetNotDefinedCustomers");
                throw;
            }
        }


        /// <summary>
        /// Uses SqlCommandBuilder's bracket quoting: "SOP10100" becomes "[SOP10100]", a ']' inside
        /// the name is doubled, and null is treated as an empty name.
        /// </summary>
        private static string QuoteTableName(string tableName)
        {
            using (var builder = new SqlCommandBuilder())
            {
                return builder.QuoteIdentifier((tableName ?? "").Trim());
            }
        }


		#endregion
	}
}
