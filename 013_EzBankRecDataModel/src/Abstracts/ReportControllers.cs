/*
 * Produces one bank-reconciliation Crystal report and sends it to a viewer, a printer, a file or
 * an email. InitClass must run first because it stores the connection, reconciliation, report name
 * and report type that every later step reads. Run opens one SQL connection and uses it to build a
 * one-row reconciliation DataSet, company details, SMTP setup and the report master record. It
 * then loads the report file, applies parameters and formulas, resolves the destination file name,
 * and picks an output path from RunReportMode and the master's flags. _reportDocument and _parmDic
 * are shared state that Run fills and the helper methods read, and every step is virtual so a
 * derived class can replace it.
 */
using ECR.Common.Descriptor;
using ECR.DataModel;
using ECR.DataModel.Models;
using ECRViewer2018.BAL;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Reflection;
using EnumsNET;
using EzBankRec.Common.Descriptor;
using EzBankRec.DataModel.Controllers;
using EzBankRec.DataModel.Models;
using EvtaNex;
using EvtaNex.Authentication;
using EvtaNex.Exceptions;
using EvtaNex.Common.Descriptor;
using EvtaNex.Formatting;
using EvtaNex.Logging;
using EvtaNex.Shared;
using CrystalDecisions.CrystalReports.Engine;
using EvtaNex.SMTP;
using EvtaNex.Sql;

namespace EzBankRec.DataModel.Abstracts
{
    public abstract class ReportControllers
    {
        #region Parameters
        /// <summary>
        /// Connection used by every data lookup and handed to the export and viewer objects;
        /// InitClass replaces this default.
        /// </summary>
        public IConnection _connClass = new Connection();
        /// <summary>
        /// Report parameters keyed by the exact parameter name, passed on to the export or viewer
        /// object. SetParmeters adds its four keys with Add, so calling it twice on one instance
        /// throws ArgumentException for the duplicate keys.
        /// </summary>
        public Dictionary<string, Object> _parmDic = new Dictionary<string, Object>();
        /// <summary>
        /// Name used with the checkbook ID and report type to find the report master record.
        /// </summary>
        public string _reportName = String.Empty;
        public Reconciliation _reconInfo = new Reconciliation();
        #endregion Parameters

        #region Private Members
        private decimal _checkbookBalance;
        private CrystalReportTypes _crystalReportType;
        /// <summary>
        /// Null until Run loads it; SetParmeters and SetFormulas dereference it, so they throw
        /// NullReferenceException if called before Run reaches them.
        /// </summary>
        private ReportDocument _reportDocument;
        #endregion Private Members

        #region Public Methods

        /// <summary>
        /// Preview and SelectPrinter force that output; any other value lets the report master's
        /// email and auto-export flags decide in Run.
        /// </summary>
        public RunReportModeTypes RunReportMode { get; set; }

        /// <summary>
        /// Validates and stores the inputs that Run needs. A null reconInfo or connClass, or a null
        /// or empty reportName, throws ArgumentNullException, which is logged and rethrown.
        /// </summary>
        public virtual void InitClass(IConnection connClass, Reconciliation reconInfo, String reportName, CrystalReportTypes crystalReportType)
        {
            Logger.WriteLine(String.Format("Starting {0} in Class {1}", MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType));
            try
            {
                if (reconInfo == null) throw new ArgumentNullException(nameof(reconInfo));
                if (connClass == null) throw new ArgumentNullException(nameof(connClass));

                if (String.IsNullOrEmpty(reportName)) throw new ArgumentNullException("reportName");

                // Fields are assigned only after all checks pass, so a rejected call leaves the
                // previous state untouched.
                _connClass = connClass;
                _checkbookBalance = reconInfo.CheckBookBalance;
                _reconInfo = reconInfo;
                _reportName = reportName;
                _crystalReportType = crystalReportType;
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex, "InitClass");
                throw;
            }
        }

        /// <summary>
        /// Running the report.
        /// </summary>
        public virtual String Run()
        {
            Logger.WriteLine(String.Format("Starting {0} in Class {1}", MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType));
            
            try
            {
                string sFile = string.Empty;

                // All lookups and the viewer call happen inside this using block, so the
                // connection stays open until the report has been exported or shown.
                using (var sqlConn = SqlHelper.CreateSqlConnection(_connClass, true, false))
                {
                    var rptData = GetReportData(sqlConn, _reconInfo);
                    var cmp = GetCompanyData(sqlConn);

                    Logger.WriteLine("Report Name: " + _reportName);
                    TWO04905 ecrReportMaster = null;
                    // Looks up the report master for this checkbook first and falls back to the
                    // single record stored under "*" when that query is empty. The fallback query
                    // runs even when a checkbook record exists because it is an argument, and
                    // SingleOrDefault throws if more than one "*" record matches. ForEach leaves
                    // ecrReportMaster holding the last record in the sequence.
                    EvtaNex.Shared.Common.VerifyResult(ECR.DataModel.Controllers.CrystalReportsMaster.Get(_connClass, sqlConn, _reconInfo.CheckBookID, _crystalReportType, _reportName, (int) ProductNameTypes.EzBankRec).DefaultIfEmpty(ECR.DataModel.Controllers.CrystalReportsMaster.Get(_connClass, sqlConn, "*", _crystalReportType, _reportName, (int) ProductNameTypes.EzBankRec).SingleOrDefault())).ForEach(r => { ecrReportMaster = r; });
                    var smtpSetupInfo = GetSmtpSetupInfo(sqlConn);
                    // GetSmtpSetupInfo returns null when SMTP is switched off in setup, and that
                    // null selects Outlook as the email client.
                    var useSmtpOverOutlook = smtpSetupInfo != null;
                    var emailOptions = SetupEmailOptionsObject(sqlConn, ecrReportMaster, useSmtpOverOutlook);
                    Logger.WriteLine("Loading report: " + ecrReportMaster.Crystal_Source_File.Trim());
                    _reportDocument = new ReportDocument();
                    // The source path is trimmed before loading because the stored value may carry
                    // padding.
                    _reportDocument.Load(ecrReportMaster.Crystal_Source_File.Trim());
                    // The base GetReportData always returns a DataSet, so this check matters only
                    // for an override that returns null and leaves the report's own data source in
                    // place.
                    if (rptData != null)
                    {
                        _reportDocument.SetDataSource(rptData);
                    }
                    // Parameters and formulas are read from the loaded document's definitions, so
                    // both calls must come after Load.
                    SetParmeters();
                    SetFormulas();

                    // These defaults survive only when none of the branches below matches, which
                    // means Preview output with the footer taken from Auto_Export.
                    var addFooter = ecrReportMaster.Auto_Export.ToBool();
                    var destinationType = DestinationTypes.Preview;
                    var runReportMode = RunReportModeTypes.Preview;
                    // Rewrites Crystal_Destination_File on the master record itself, so the export
                    // object below receives the resolved file name.
                    ReplaceVariablesDestinationFile(ecrReportMaster, _reconInfo);

                    // An explicit RunReportMode wins over the master flags. Otherwise
                    // Email_Document 1 with Auto_Export 1 gives ExportEmail and saves a file;
                    // Email_Document 1 with any other Auto_Export gives Email with a footer and no
                    // file. A true Auto_Export without email sends the report to the printer and
                    // saves a file. For example, with RunReportMode set to neither value,
                    // Email_Document 1 and Auto_Export 1, the result is ExportEmail, no footer and
                    // SaveToFile true.
                    if (RunReportMode == RunReportModeTypes.Preview)
                    {
                        destinationType = DestinationTypes.Preview;
                        addFooter = true;
                        emailOptions.SaveToFile= false;
                        runReportMode = RunReportModeTypes.Preview;
                    }
                    else if (RunReportMode == RunReportModeTypes.SelectPrinter)
                    {
                        destinationType = DestinationTypes.Printer;
                        addFooter = false;
                        emailOptions.SaveToFile = false;
                        runReportMode = RunReportModeTypes.SelectPrinter;
                    }
                    else if( (ecrReportMaster.Email_Document == 1 && ecrReportMaster.Auto_Export == 1))
                    {
                        destinationType = DestinationTypes.Email;
                        addFooter = false;
                        emailOptions.SaveToFile = true;
                        runReportMode = RunReportModeTypes.ExportEmail;
                    }
                    else if( (ecrReportMaster.Email_Document == 1 && ecrReportMaster.Auto_Export != 1) )
                    {
                        destinationType = DestinationTypes.Email;
                        addFooter = true;
                        emailOptions.SaveToFile = false;
                        runReportMode = RunReportModeTypes.Email;
                    }
                    else
                    {
                        if (ecrReportMaster.Auto_Export.ToBool())
                        {
                            destinationType = DestinationTypes.Printer;
                            addFooter = false;
                            emailOptions.SaveToFile = true;
                            runReportMode = RunReportModeTypes.SelectPrinter;
                        }
                    }

                    // HasAnyFlags is true when runReportMode shares any bit with ExportEmail, so
                    // which of the modes chosen above take the export path depends on how the
                    // enum's flag values overlap. Only this path sets the returned file name.
                    if (runReportMode.HasAnyFlags(RunReportModeTypes.ExportEmail))
                    {
                        var cmdLineParms = new CmdLineCrystal(
                            _connClass,
                            _reportDocument, 
                            cmp, 
                            _parmDic, 
                            smtpSetupInfo, 
                            ecrReportMaster, 
                            true, 
                            destinationType,
                            addFooter,
                            emailOptions);
                        // The export object gets the mode chosen above, not the RunReportMode
                        // property.
                        cmdLineParms.RunReportMode = runReportMode;
                       
                        sFile = cmdLineParms.ExportReport(smtpSetupInfo);
                    }
                    else
                    {
                        var crDoc = new CRViewer2018(
                            _connClass,
                            _reportDocument, 
                            cmp, 
                            _parmDic, 
                            true, 
                            emailOptions);
                        // The viewer receives the RunReportMode property rather than the local
                        // mode chosen above, and its email features are turned off.
                        crDoc.RunReportMode = RunReportMode;
                        crDoc.DisableEmailFeatures = true;

                        crDoc.Show();
                    }
                }

                // Returns an empty string unless the export path produced a file name.
                return sFile;
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex, "Run");
                throw;
            }
        }

        /// <summary>
        /// Expands variables in the master's destination file name. The checkbook ID is replaced
        /// first in bracket, bare and {% %} forms, and then the statement-date tokens are replaced
        /// in "[@ ]", bracket, bare and {% %} forms. Each date token is rendered with its own
        /// format string; for example, the YearMonthDay form uses yyyyMMdd, which gives four-digit
        /// year, two-digit month and two-digit day with no separator. The parameter _reconInfo
        /// hides the field of the same name, so only the passed reconciliation is used.
        /// </summary>
        public virtual void ReplaceVariablesDestinationFile(TWO04905 ecrReportMaster, Reconciliation _reconInfo)
        {
            var destinationPath = ecrReportMaster.Crystal_Destination_File;

            var escapes = new[] { "@", string.Empty };
            var replacements = new List<Replacement>();
            replacements.Add(new Replacement()
            { Name = VariableTypes.CheckBookId, Value = _reconInfo.CheckBookID.Trim() });
            destinationPath = destinationPath.ReplaceVariables(escapes, "[", "]", replacements);
            destinationPath = destinationPath.ReplaceVariables(escapes, string.Empty, string.Empty, replacements);
            destinationPath = destinationPath.ReplaceVariables(escapes, "{%", "%}", replacements);

            var date = _reconInfo.StatementDate;
            replacements = new List<Replacement>()
            {
                new Replacement() { Name = VariableTypes.Month, OptionalValue = date.ToString("MM") },
                new Replacement() { Name = VariableTypes.Day, OptionalValue = date.ToString("dd") },
                new Replacement() { Name = VariableTypes.YearShort, OptionalValue = date.ToString("yy") },
                new Replacement() { Name = VariableTypes.YearLong, OptionalValue = date.ToString("yyyy") },

                new Replacement() { Name = VariableTypes.MonthDayYearShort, OptionalValue = date.ToString("MMddyyyy") },
                new Replacement() { Name = VariableTypes.DayMonthYearShort, OptionalValue = date.ToString("ddMMyyyy") },
                new Replacement() { Name = VariableTypes.YearDayMonthShort, OptionalValue = date.ToString("yyyyddMM") },
                new Replacement() { Name = VariableTypes.YearMonthDayShort, OptionalValue = date.ToString("yyyyMMdd") },

                new Replacement() { Name = VariableTypes.MonthDashDayDashYearShort, OptionalValue = date.ToString("MM-dd-yyyy") },
                new Replacement() { Name = VariableTypes.MonthSlashDaySlashYearShort, OptionalValue = date.ToString("MM/dd/yyyy") },
                new Replacement() { Name = VariableTypes.DayDashMonthDashYearShort, OptionalValue = date.ToString("dd-MM-yyyy") },
                new Replacement() { Name = VariableTypes.DaySlashMonthSlashYearShort, OptionalValue = date.ToString("dd/MM/yyyy") },

                new Replacement() { Name = VariableTypes.YearDashDayDashMonthShort, OptionalValue = date.ToString("yyyy-dd-MM") },
                new Replacement() { Name = VariableTypes.YearSlashDaySlashMonthShort, OptionalValue = date.ToString("yyyy/dd/MM") },
                new Replacement() { Name = VariableTypes.YearDashMonthDashDayShort, OptionalValue = date.ToString("yyyy-MM-dd") },
                new Replacement() { Name = VariableTypes.YearSlashMonthSlashDayShort, OptionalValue = date.ToString("yyyy/MM/dd") },
            };
            destinationPath = destinationPath.ReplaceVariables(escapes, "[@", "]", replacements);
            destinationPath = destinationPath.ReplaceVariables(escapes, "[", "]", replacements);
            destinationPath = destinationPath.ReplaceVariables(escapes, string.Empty, string.Empty, replacements);
            destinationPath = destinationPath.ReplaceVariables(escapes, "{%", "%}", replacements);

            // Runs a last pass over every known suggestion with an empty string as the replacement
            // value.
            destinationPath = destinationPath.ReplaceVariablesAll(new ReplacementSuggestions().Suggestions.ToList(), "");

            // Writes back into the passed record rather than returning the path.
            ecrReportMaster.Crystal_Destination_File = destinationPath;
        }

        /// <summary>
        /// Builds email settings from the report master and, when a stored message ID resolves,
        /// from that message. The null check sits outside the try block, so a null record throws
        /// ArgumentNullException without the catch logging it.
        /// </summary>
        public virtual EmailOptions SetupEmailOptionsObject(SqlConnection sqlConn, TWO04905 ecrReportMaster, bool useSmtpOverOutlook)
        {
            Logger.WriteLine(String.Format("Starting {0} in Class {1}", MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType));
            if (ecrReportMaster == null) throw new ArgumentNullException(nameof(ecrReportMaster));

            var emailOptions = new EmailOptions();
            try
            {
                emailOptions.ControlID = _reconInfo.CheckBookID.Trim();
                emailOptions.ProductID = ProductNameTypes.EzBankRec;

                emailOptions.EmailRecipients = ecrReportMaster.EmailToAddress;
                emailOptions.EmailBCRecipients = ecrReportMaster.EmailBccAddress;
                emailOptions.EmailCCRecipients = ecrReportMaster.EmailCcAddress;
                // ToBool converts the record's numeric flag to a bool for the auto-send setting.
                emailOptions.AutoSendEmail = ecrReportMaster.Auto_Send_Email.ToBool();

                emailOptions.EmailClient = useSmtpOverOutlook ? EmailClientTypes.SmtpClient : EmailClientTypes.Outlook;
                // The send log goes to a fixed file name in the user's temp folder.
                emailOptions.EmailSendLogLocation = Path.Combine(Path.GetTempPath(), "EmailLogger.txt");

                var msgClass = new MessageClass();

                var msgHelper = new MessageHelper2018();
                msgHelper.ConnClass = _connClass;
                msgHelper.ControlID = ecrReportMaster.EmailCardID;
                msgHelper.DictID = (int) ProductNameTypes.EzBankRec;
                msgHelper.OpenDoc = true;
                // The message lookup runs only when an ID is set; any result other than
                // MessagesClassNull replaces body, subject, sender and reply-to.
                if (!String.IsNullOrEmpty(ecrReportMaster.EmailMessageID))
                {
                    if (msgHelper.GetMessage(ecrReportMaster.EmailMessageID).ErrNumber !=
                        ErrorNumbers.MessagesClassNull)
                    {
                        emailOptions.EmailMessage = msgHelper.MessageClass.Body;
                        emailOptions.EmailSubject = msgHelper.MessageClass.Subject.Trim();
                        emailOptions.EmailSentFrom = msgHelper.MessageClass.From;
                        emailOptions.EmailReplyTo = msgHelper.MessageClass.ReplyTo;
                        // A message with no To address keeps the record's recipients, and if both
                        // are null the result is an empty string, never null.
                        emailOptions.EmailRecipients = msgHelper.MessageClass.To ?? emailOptions.EmailRecipients ?? string.Empty;
                    }
                }

                return emailOptions;
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex, "SetupEmailOptionsObject");
                throw;
            }
        }

        /// <summary>
        /// Adds begin and end parameters for both the checkbook and the statement date, using the
        /// same checkbook ID for both ends and the cutoff date for both dates. It then sets only
        /// those report parameter definitions whose names exactly match a dictionary key. The
        /// default comparer makes that match case-sensitive, so "beg_Checkbook ID" would not be
        /// set. Entries placed in _parmDic before this call are applied in the same loop.
        /// </summary>
        public virtual void SetParmeters()
        {
            Logger.WriteLine(String.Format("Starting {0} in Class {1}", MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType));
            try
            {
                _parmDic.Add("Beg_Checkbook ID", _reconInfo.CheckBookID.Trim());
                _parmDic.Add("End_Checkbook ID", _reconInfo.CheckBookID.Trim());
                // MM/dd/yyyy uses the current culture's date separator in place of "/".
                _parmDic.Add("Beg_StatementDate", _reconInfo.CutOffDate.ToString("MM/dd/yyyy"));
                _parmDic.Add("End_StatementDate", _reconInfo.CutOffDate.ToString("MM/dd/yyyy"));

                ParameterFieldDefinitions parmDefs = _reportDocument.DataDefinition.ParameterFields;
                object value =null;
                for (int i=0; i<parmDefs.Count;i++)
                {
                    if (_parmDic.TryGetValue(parmDefs[i].Name, out value))
                    {
                        _reportDocument.SetParameterValue(parmDefs[i].Name, value);
                    }
                    
                }
                
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex, "SetParmeters");
                throw;
            }
        }

        /// <summary>
        /// Sets three named formulas from the reconciliation and leaves every other formula
        /// unchanged. Names are trimmed before comparison and matched case-sensitively.
        /// </summary>
        public virtual void SetFormulas()
        {
            Logger.WriteLine(String.Format("Starting {0} in Class {1}", MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType));
            try
            {

                foreach (FormulaFieldDefinition formula in _reportDocument.DataDefinition.FormulaFields)
                {
                    if (formula.Name.Trim() == "ReconNumber") SetFormula((FormulaFieldDefinition)formula, (object)_reconInfo.ReconNumber);
                    if (formula.Name.Trim() == "CheckBookID") SetFormula((FormulaFieldDefinition)formula, (object)_reconInfo.CheckBookID);
                    if (formula.Name.Trim() == "BankStatementDate") SetFormula((FormulaFieldDefinition)formula, (object)_reconInfo.CutOffDate);
                }
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex, "SetFormulas");
                throw;
            }
        }

        /// <summary>
        /// Turns a value into Crystal formula text. Strings are wrapped in single quotes, so "ABC"
        /// becomes 'ABC'. DateTime values become Date(yyyy, MM, dd) after a round trip through
        /// ToString and ToDate. Any other type uses its ToString, so an int 42 becomes 42. A null
        /// value fails at GetType with NullReferenceException, which is logged and rethrown.
        /// </summary>
        public virtual void SetFormula(FormulaFieldDefinition formula, object value)
        {
            Logger.WriteLine(String.Format("Starting {0} in Class {1}", MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType));
            try
            {
                var sdValue = String.Empty;
                if (value.GetType() == typeof(string))
                {
                    sdValue = "'" + value.ToString() + "'";
                }
                else if (value.GetType() == typeof(DateTime))
                {
                    sdValue = "Date(" + value.ToString().ToDate().ToString("yyyy") + ", " + value.ToString().ToDate().ToString("MM") + ", " + value.ToString().ToDate().ToString("dd") + ")";
                }
                else
                {
                    sdValue = value.ToString() ?? "";
                }
                formula.Text = sdValue ?? "";
                Logger.WriteLine("\t\tSet Formula " + formula.Name + " to " + sdValue);
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex, "SetFormula");
                throw;
            }
        }

        /// <summary>
        /// Reads the setup record with key 1, and if several come back the last one wins. A missing
        /// record throws DataSetEmptyException. A CB_UseSMTP of 0 returns null, which Run treats as
        /// "use Outlook". Otherwise it returns server, port, user and sender trimmed, with the
        /// stored password passed through the ECR decryption helper.
        /// </summary>
        public virtual Smtp GetSmtpSetupInfo(SqlConnection sqlConn)
        {
            Logger.WriteLine(String.Format("Starting {0} in Class {1}", MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType));
            try
            {
                Smtp outVal = new Smtp();
                TWO04900 setupRecord = null;
                ECR.DataModel.Controllers.CrystalReportsSetup.Get(_connClass, sqlConn, 1).ForEach(r => { setupRecord = r; });
                if (setupRecord == null) throw new DataSetEmptyException(typeof(TWO04900).Name, "1");

                if (setupRecord.CB_UseSMTP == 0) return null;

                // Convert.ToBoolean turns any nonzero number into true.
                outVal.EnableSSL = Convert.ToBoolean(setupRecord.SMTP_EnableSSL);
                outVal.Port = setupRecord.SMTP_PortID.ToInt();
                outVal.User = setupRecord.SMTP_UserID.Trim();
                outVal.Server = setupRecord.SMTP_ServerID.Trim();
                outVal.SentFrom = setupRecord.SMTP_eMailAddress.Trim();
                outVal.Password = Security.ReturnDecryptedECRPassword(setupRecord.SMTP_Password1);

                return outVal;
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex, "GetSmtpSetupInfo");
                throw;
            }
        }

        /// <summary>
        /// Finds company rows by the connection's database name, then looks each one up again by
        /// its company ID to read the address fields. The last match wins. When nothing matches, it
        /// returns an empty CompanyClass rather than null.
        /// </summary>
        public virtual CompanyClass GetCompanyData(SqlConnection sqlConn)
        {
            Logger.WriteLine(String.Format("Starting {0} in Class {1}", MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType));
            try
            {
                CompanyClass cmp = new CompanyClass();
                SYCompanyMaster.Get(_connClass, sqlConn, _connClass.Database).ForEach(r =>
                {
                    SYCompanyMaster.Get(_connClass, sqlConn, r.CMPANYID).ForEach(c =>
                    {
                        cmp = new CompanyClass()
                        {
                            Address1 = c.ADDRESS1.Trim(),
                            Address2 = c.ADDRESS2.Trim(),
                            Address3 = c.ADDRESS3.Trim(),
                            City = c.CITY.Trim(),
                            DatabaseName = _connClass.Database.Trim(),
                            Fax = c.FAXNUMBR.Trim(),
                            ID = r.CMPANYID,
                            Name = c.CMPNYNAM.Trim(),
                            Phone1 = c.PHONE1.Trim(),
                            Phone2 = c.PHONE2.Trim(),
                            Phone3 = c.PHONE3.Trim(),
                            State = c.STATE.Trim(),
                            UserDefined1 = c.UDCOSTR1.Trim(),
                            UserDefined2 = c.UDCOSTR2.Trim(),
                            Zip = c.ZIPCODE.Trim()
                        };
                    });
                });

                return cmp;
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex, "GetCompanyData");
                throw;
            }
        }

        /// <summary>
        /// Builds a DataSet with one table whose columns copy the names and types of
        /// ReconciliationReportsData's public properties, then fills a single row from the
        /// reconciliation and its totals. Each enum name must match a property name, because the
        /// DataRow indexer throws ArgumentException for a column that does not exist.
        /// </summary>
        public virtual DataSet GetReportData(SqlConnection sqlConn, Reconciliation _reconInfo)
        {
            Logger.WriteLine(String.Format("Starting {0} in Class {1}", MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType));

            try
            {
                DataSet ds = new DataSet(EzBankRec.Common.Descriptor.Messages.DataSetRecon);
                DataTable dt = new DataTable(EzBankRec.Common.Descriptor.Messages.DataSetTableRecon);

                foreach (PropertyInfo propInfo in typeof(ReconciliationReportsData).GetProperties())
                {
                    dt.Columns.Add(propInfo.Name, propInfo.PropertyType);
                }
                ds.Tables.Add(dt);
                dt.Rows.Clear();
                var row = dt.NewRow();

                GPTotals gpTots = new GPTotals();
                gpTots.GetTotals(_connClass, sqlConn, _reconInfo, new PaymentTypes(), new ReceiptTypes());
                BankTotals bankTots = new BankTotals();
                bankTots.GetTotals(_connClass, sqlConn, _reconInfo, new PaymentTypes(), new ReceiptTypes());
                
                // The net adjustment is increases minus decreases; for example, 500 minus 120
                // stores 380.
                row[ReconciliationFieldNameTypes.AdjustmentsAmount.ToString()] = gpTots.AdjustmentIncreases - gpTots.AdjustmentDecreases;
                row[ReconciliationFieldNameTypes.CutOffDate.ToString()] = _reconInfo.StatementDate;
                row[ReconciliationFieldNameTypes.CheckbookBalance.ToString()] = _reconInfo.CheckBookBalance;
                row[ReconciliationFieldNameTypes.CheckbookId.ToString()] = _reconInfo.CheckBookID.Trim();
                row[ReconciliationFieldNameTypes.CheckbookBalanceAsOfCutoff.ToString()] = _reconInfo.CutOffDate;
                row[ReconciliationFieldNameTypes.DepositsOutstandingAmount.ToString()] = gpTots.OutstandingDeposits;
                row[ReconciliationFieldNameTypes.PaymentsOutstandingAmount.ToString()] = gpTots.OutstandingPayments;
                row[ReconciliationFieldNameTypes.StatementBalance.ToString()] = _reconInfo.BankBalance;
                row[ReconciliationFieldNameTypes.ReconciliationNumber.ToString()] = _reconInfo.ReconNumber;
                row[ReconciliationFieldNameTypes.PaymentsClearedAmount.ToString()] = gpTots.ClearedPayments;
                row[ReconciliationFieldNameTypes.DepositsClearedAmount.ToString()] = gpTots.ClearedDeposits;
                row[ReconciliationFieldNameTypes.CheckbookIdAcctNum.ToString()] = _reconInfo.AccountNumber.Trim();
                dt.Rows.Add(row);


                return ds;
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex, "GetReportData");
                throw;
            }
        }
        #endregion Public Methods

        #region IDispose Members
        /// <summary>
        /// Runs Dispose(true) and then suppresses the finalizer, so the cleanup path runs only once
        /// per object.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        bool disposed;

        /// <summary>
        /// In this class it only records that disposal happened, and later calls return early
        /// because of the flag.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (this.disposed)
                return;
            disposed = true;
        }

        /// <summary>
        /// Runs only when Dispose was never called, and passes false to signal finalizer-time
        /// cleanup.
        /// </summary>
        ~ReportControllers()
        {
            Dispose(false);
        }
        #endregion IDispose Members
    }
}
