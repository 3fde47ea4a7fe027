/*
 * Wraps a Crystal Reports ReportDocument so that a caller can load a report, point its tables at
 * one SQL connection, fill its parameters and its Company formulas, and then show it in a viewer
 * form or send it to a printer. Construction runs Init for defaults, may copy company data, and in
 * the fullest constructor clones the connection and hands the supplied document to LoadReport.
 * Both LoadReport overloads apply the logon and push each non-null CompanyData property into the
 * formula named Company plus that property's name. Failures in their main steps come back as an
 * ErrHandler instead of an exception. Show reads the state gathered this way (selection formula,
 * title, email options, connection) and passes it to the single viewer instance. Dispose releases
 * the viewer and the document only when the viewer is not visible.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using ECR.Common;
using ECR.Common.Descriptor;
using ECR.DataModel.Models;
using ECRViewer2018.PAL;
using EvtaNex;
using EvtaNex.Authentication;
using EvtaNex.Common.Descriptor;
using EvtaNex.Data;
using EvtaNex.Exceptions;
using EvtaNex.Logging;
using EvtaNex.Shared;
using ErrHandler = EvtaNex.ErrHandler;
using Messages = EvtaNex.Common.Descriptor.Messages;

namespace ECRViewer2018.BAL
{
    public partial class CRViewer2018 : IDisposable, INotifyPropertyChanged
    {
        #region Init the viewer
        /// <summary>
        /// One viewer form is created with each instance, and every Show call reuses it. Dispose
        /// checks its Visible flag to decide whether the report document may be released.
        /// </summary>
        internal frmViewerEmail viewer = new frmViewerEmail();
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Parameterless constructor: Init sets the defaults first, then EmailOptions gets a fresh
        /// instance, so the obsolete email wrappers and FileNameSet have an object to work on.
        /// </summary>
        public CRViewer2018()
        {
            Logger.WriteLine(
                $"Starting Constructor1 - {MethodInfo.GetCurrentMethod().Name} Class {MethodInfo.GetCurrentMethod().DeclaringType}");
            Init();
            EmailOptions = new EmailOptions();
        }

        /// <summary>
        /// Called directly, and also as the base of the constructor chain used by the company and
        /// report constructors. A null argument is replaced with a new EmailOptions, so
        /// EmailOptions is never null once construction finishes.
        /// </summary>
        public CRViewer2018(EmailOptions emailOptions = null)
        {
            try
            {
                Logger.WriteLine(
                    $"Starting Constructor1 - {MethodInfo.GetCurrentMethod().Name} Class {MethodInfo.GetCurrentMethod().DeclaringType}");
                Init();
                // Init has to run before this line. The FileName assignment inside Init is empty,
                // so it skips FileNameSet's use of EmailOptions, which is still unset at that
                // point.
                EmailOptions = emailOptions ?? new EmailOptions();
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex);
                throw;
            }
        }
        /// <summary>
        /// Runs the EmailOptions constructor first, so CompanyData already holds the empty instance
        /// created by Init when the copy below runs.
        /// </summary>
        public CRViewer2018(EmailOptions emailOptions = null,
            CompanyClass companyData = null)
            : this(emailOptions)
        {
            Logger.WriteLine($"{Messages.LogStartMethod}, {MethodInfo.GetCurrentMethod().Name}, {MethodInfo.GetCurrentMethod().DeclaringType}");
            try
            {

                // CopyTo copies from the caller's company object into the instance's own
                // CompanyData. The code treats any non-empty result as a failure. When it throws,
                // CopyTo is called a second time to build the CopyToObjectException, and the catch
                // below logs it and rethrows.
                if (companyData != null)
                    if (
                        EvtaNex.Data.Common.CopyTo(companyData, CompanyData)
                            .Count() !=
                        0)
                        throw new CopyToObjectException(companyData.GetType(), CompanyData.GetType(),
                            EvtaNex.Data.Common.CopyTo(companyData, CompanyData));
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex);
                throw;
            }
        }

        /// <summary>
        ///     New constructor reading from files vs. writing to DB.
        /// </summary>
        public CRViewer2018(IConnection connClass, ReportDocument reportDocument, CompanyClass company,
            Dictionary<string, object> Parms, bool logOnToReport,
            EmailOptions emailOptions = null)
            : this(emailOptions, company)
        {
            Logger.WriteLine(
                $"Starting {MethodInfo.GetCurrentMethod().Name} in Class {MethodInfo.GetCurrentMethod().DeclaringType}");
            try
            {
                // These checks run after the chained constructors. A null company has already
                // skipped the copy step by this point and is rejected only here.
                if (connClass == null) throw new ArgumentNullException(nameof(connClass));
                if (company == null) throw new ArgumentNullException(nameof(company));
                if (reportDocument == null) throw new ArgumentNullException(nameof(reportDocument));
                // The cast requires the clone to be a Connection; any other IConnection
                // implementation throws InvalidCastException. The instance then keeps its own copy
                // of the connection rather than sharing the caller's object.
                ConnClass = (Connection)connClass.Clone();
                LogOnToDb = logOnToReport;
                // Replaces the empty dictionary created by Init. The caller's dictionary object is
                // stored as given, and LoadReport below reads it through LoadParms.
                ParmDic = Parms;
                // LogOnToDb and ParmDic must be set before this call, because the ReportDocument
                // overload of LoadReport reads both: one to decide on the table logon, the other
                // to fill the parameters.
                LoadReport(ConnClass, reportDocument);
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex);
                throw;
            }
        }

        /// <summary>
        /// Sets defaults only. Any constructor, or a caller that invokes Init again, discards the
        /// current parameters, company data and report document and replaces them with new empty
        /// ones.
        /// </summary>
        internal void Init()
        {
            Logger.WriteLine(
                $"Starting - {MethodInfo.GetCurrentMethod().Name} Class {MethodInfo.GetCurrentMethod().DeclaringType}");
            try
            {
                // Created with the default comparer, so keys here are case-sensitive. LoadParms
                // finds a report parameter only when its name matches a key exactly.
                ParmDic = new Dictionary<string, object>();
                CompanyData = new CompanyClass();
                ReportDocument = new ReportDocument();
                // Email buttons start disabled, and output goes to the screen unless the caller
                // changes PrintToScreen.
                DisableEmailFeatures = true;
                RunReportMode = RunReportModeTypes.ParameterizedStringData;
                PrintToScreen = true;
                CrystalReportSource = string.Empty;
                DictionaryKeys = string.Empty;
                DictionaryValues = string.Empty;
                // Uses the FileName setter, but FileNameSet passes empty strings through
                // unchanged, so this works before EmailOptions is assigned.
                FileName = string.Empty;
                ReportTitle = string.Empty;
                SelectionFormula = string.Empty;
            }
            catch (Exception ex)
            {
                Logger.WriteLine("Error: {0}\r\nStack Trace: {1} \r\nInnerException {2}", ex.Message, ex.StackTrace,
                    ex.InnerException?.Message);
                throw;
            }
        }

        #endregion

        #region  Object definitions

        /// <summary>
        /// Init sets this to ParameterizedStringData. None of the other members here read it.
        /// </summary>
        public RunReportModeTypes RunReportMode { get; set; }

        /// <summary>
        ///     Data updated using the LoadFile and LoadReport statements.
        ///     Generic data needed for a lot of reports. Populated from the reports with
        ///     Formulas where the first 7 charaters on the formula name is "Company".
        /// </summary>
        public CompanyClass CompanyData { get; set; }

        /// <summary>
        ///     Most of the non-reproted data passed in will be options related to the company
        ///     e-mail options and so forth
        /// </summary>
        public EmailOptions EmailOptions { get; set; }

        /// <summary>
        /// Maps report parameter names to values. LoadParms reads it, and Dispose sets it to null,
        /// so the instance cannot load parameters after disposal.
        /// </summary>
        public Dictionary<string, object> ParmDic { get; set; }

        /// <summary>
        /// Used for the table logon and cloned for the viewer in Show. The fullest constructor
        /// stores its own clone, while both LoadReport overloads store the caller's object as
        /// given.
        /// </summary>
        public IConnection ConnClass { get; set; }

        #endregion

        #region Properties

        /// <summary>
        /// These wrappers read and write EmailOptions directly and throw when it is null.
        /// </summary>
        [Obsolete]
        public bool DeleteFileOnExit
        {
            get => EmailOptions.DeleteFileOnExit;
            set => EmailOptions.DeleteFileOnExit = value;
        }

        [Obsolete("Should be using the EmailOptions instead.")]
        public string EmailRecipients
        {
            get => EmailOptions.EmailRecipients;
            set => EmailOptions.EmailRecipients = value;
        }

        [Obsolete("Should be using the EmailOptions instead.")]
        public string EmailCCRecipients
        {
            get => EmailOptions.EmailCCRecipients;
            set => EmailOptions.EmailCCRecipients = value;
        }

        [Obsolete("Should be using the EmailOptions instead.")]
        public string EmailBCRecipients
        {
            get => EmailOptions.EmailBCRecipients;
            set => EmailOptions.EmailBCRecipients = value;
        }

        [Obsolete("Should be using the EmailOptions instead.")]
        public string EmailSubject
        {
            get => EmailOptions.EmailSubject;
            set => EmailOptions.EmailSubject = value;
        }

        [Obsolete("Should be using the EmailOptions instead.")]
        public string EmailMessage
        {
            get => EmailOptions.EmailMessage;
            set => EmailOptions.EmailMessage = value;
        }

        [Obsolete("Should be using the EmailOptions instead.")]
        public bool AutoSendEmail
        {
            get => EmailOptions.AutoSendEmail;
            set => EmailOptions.AutoSendEmail = value;
        }

        [Obsolete("Should be using the EmailOptions instead.")]
        public EmailClientTypes EmailClient
        {
            get => EmailOptions.EmailClient;
            set => EmailOptions.EmailClient = value;
        }

        [Obsolete("Should be using the EmailOptions instead.")]
        public string EmailLogLocation
        {
            get => EmailOptions.EmailLogLocation;
            set => EmailOptions.EmailLogLocation = value;
        }

        [Obsolete("Should be using the EmailOptions instead.")]
        public string ControlID
        {
            get => EmailOptions.ControlID;
            set => EmailOptions.ControlID = value;
        }

        [Obsolete("Should be using the EmailOptions instead.")]
        public string DocumentID
        {
            get => EmailOptions.DocumentID;
            set => EmailOptions.DocumentID = value;
        }

        [Obsolete("Should be using the EmailOptions instead.")]
        public bool SaveEmailAsDraft
        {
            get => EmailOptions.SaveEmailAsDraft;
            set => EmailOptions.SaveEmailAsDraft = value;
        }

        /// <summary>
        ///     parameters are not case sensitive - there is some logic to remove DB{} if not static and not needed.
        /// </summary>
        public string DictionaryValues { get; set; }

        /// <summary>
        ///     parameters are not case sensitive - there is some logic to remove DB{} if not static and not needed.
        /// </summary>
        public string DictionaryKeys { get; set; }

        /// <summary>
        ///     Parameterized string data to open a report file.
        ///     parameters are not case sensitive - there is some logic to remove DB{} if not static.
        /// </summary>
        /// <remarks>
        ///     DB{} is it's for the DB to pass in the connection string.
        ///     We replace this if not a static load (like an ODBC call) with the connection string this
        ///     currently logged in as.
        ///     DB{C:\temp\crystal\report.rpt;TWO05;dbo;sa;&lt;password&gt;} => C:\temp\crystal\report.rpt;TWO05;dbo;sa;&lt;password&gt;
        /// </remarks>
        public string CrystalReportSource { get; set; }

        /// <summary>
        /// Backing store for FileName. It holds the text after FileNameSet has replaced any
        /// variables, not the raw value that was set.
        /// </summary>
        private string _fileName;

        /// <summary>
        ///     Note that when this is set it is parsed through to see if there is any variable data.
        ///     If there is variable data the underlining store is set with the replaced data.
        /// </summary>
        [Description("This is the resulting destination filename for the report output.")]
        public virtual string FileName
        {
            get => _fileName;
            // Each assignment runs the variable replacement, so reading FileName back returns the
            // replaced text. For a non-empty value, EmailOptions and its BatchNumber must be
            // non-null.
            set => _fileName = FileNameSet(value);
        }

        /// <summary>
        ///     Optional paramter passed in as a selection formula
        /// </summary>
        public string SelectionFormula { get; set; }

        /// <summary>
        ///     Parameter list in a parameterized sting.
        /// </summary>
        public int DestinationType { get; set; }

        /// <summary>
        ///     Parameter list in a parameterized sting.
        /// </summary>
        public string OutputType { get; set; }

        /// <summary>
        ///     Optionally used to give the report a title.
        /// </summary>
        public string ReportTitle { get; set; }

        /// <summary>
        ///     Sent though the parameterized sting, tells Crystal that we want to save the
        ///     report to a file vs... something else.
        /// </summary>
        public bool ExportToFile { get; set; }

        /// <summary>
        ///     Boolean value to tell the report to use integrated security when logging on to the DB.
        /// </summary>
        public bool UseAthenticatedSec { get; set; }

        /// <summary>
        ///     read-only property representing the underlying Crystal report object
        /// </summary>
        public bool HasSavedData => ReportDocument.HasSavedData;

        /// <summary>
        /// Init sets this to true. When it is false, Show skips the viewer and calls
        /// PrintToPrinter.
        /// </summary>
        public bool PrintToScreen { get; set; }

        /// <summary>
        ///     Do not show the buttons at the top of the report viewer for doing e-mails.
        /// </summary>
        public bool DisableEmailFeatures { get; set; }

        /// <summary>
        ///     if you set this property to true before sending the report to the view
        ///     the viewer will not display saved data.
        /// </summary>
        public bool DiscardSavedData { get; set; }

        /// <summary>
        /// Gates SetDBLogonForReport inside SetConnectionForReport. The file-path LoadReport forces
        /// it to true, while the fullest constructor takes it from its logOnToReport argument.
        /// </summary>
        public bool LogOnToDb { get; set; }

        /// <summary>
        ///     Document date, used in the variable replacement process.
        /// </summary>
        [Description("Used for variable replacement in the filename.")]
        public DateTime DocDate { get; set; }

        /// <summary>
        ///     Date formatting string for variable replacement, used in the variable data replacement.
        ///     searching for DocDate.
        /// </summary>
        [Description("Used for formatting the date in the variable replacements in the filename.")]
        public string DateFormat { get; set; }

        #endregion
        #region Methods

        #region Public methods

        #region Report Methods

        /// <summary>
        /// Adds key/value pairs by matching array positions. Every failure, the null and count
        /// checks included, is caught and returned as ParmDicPopulateFailure with the exception
        /// text appended. A zero ErrHandler means success.
        /// </summary>
        public ErrHandler.ErrHandler PopulateParmDictionary(string[] dicKeys, string[] dicValues)
        {
            try
            {
                if (dicKeys == null) throw new ArgumentException(nameof(dicKeys));
                if (dicValues == null) throw new ArgumentNullException(nameof(dicValues));
                // Each key needs exactly one value at the same index. For example, three keys and
                // two values fail here with "# of Values: 2" before anything is added.
                if (dicValues.Count() != dicKeys.Count())
                    throw new ArgumentOutOfRangeException(nameof(dicKeys), dicKeys.Count(), $"# of Values: {dicValues.Count()}");
                // Dictionary.Add throws on a key that is already present. With keys A, B, A, the
                // pairs for A and B stay in ParmDic and the method then returns the failure code,
                // so a failed call can leave a partial dictionary.
                for (var i = 0; i < dicKeys.Length; i++) ParmDic.Add(dicKeys[i], dicValues[i]);

                return new ErrHandler.ErrHandler(0, string.Empty);
            }
            catch (Exception ex)
            {
                return new ErrHandler.ErrHandler(ErrorNumbers.ParmDicPopulateFailure, 
                    ErrorNumbers.GetErrorMessage(ErrorNumbers.ParmDicPopulateFailure) + " - " + ex.Message);
            }
        }
        #region Load Methods
        /// <summary>
        ///     You currently have the option of connecting via a file.
        /// </summary>
        public virtual ErrHandler.ErrHandler LoadReport(IConnection connClass, string crystalReportSource)
        {
            // These argument checks sit outside the try, so a null connection or an empty source
            // throws to the caller instead of coming back as an ErrHandler.
            if (connClass == null) throw new ArgumentException(nameof(connClass));
            if (string.IsNullOrEmpty(crystalReportSource)) throw new ArgumentNullException(nameof(crystalReportSource));

            Logger.WriteLine(
                $"Starting - {MethodInfo.GetCurrentMethod().Name} Class {MethodInfo.GetCurrentMethod().DeclaringType}");
            try
            {
                CrystalReportSource = crystalReportSource;
                ConnClass = connClass;
                // Set before SetConnectionForReport so that the logon is applied to the freshly
                // loaded tables. This overload does not call LoadParms, so no parameter values are
                // pushed on this path.
                LogOnToDb = true; // we need this passed to the report document.
                // The file has to be loaded first, because the logon and the company formulas work
                // on the tables and formulas that Load creates.
                LoadFile();
                SetConnectionForReport(ConnClass);

                PopulateCompanyData();
                // Runs after the logon and the formula updates, so the report is verified against
                // the connection that was just applied.
                ReportDocument.VerifyDatabase();

                // Success is reported as ErrNumber 0. Any exception from loading, logon or
                // verification is logged and returned as CouldNotOpenReportFile with the
                // exception's message.
                return new ErrHandler.ErrHandler {ErrNumber = 0};
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex);
                return new ErrHandler.ErrHandler
                {
                    ErrNumber = ErrorNumbers.CouldNotOpenReportFile,
                    ErrMsg = ex.Message
                };
            }
        }
        /// <summary>
        /// Adopts a report that is already loaded instead of a file path. LogOnToDb keeps whatever
        /// value it already has, and after logon and company formulas this overload also pushes
        /// ParmDic values into the report parameters.
        /// </summary>
        public virtual ErrHandler.ErrHandler LoadReport(IConnection connClass, ReportDocument reportDocument)
        {
            Logger.WriteLine(
                $"Starting {MethodInfo.GetCurrentMethod().Name} in Class {MethodInfo.GetCurrentMethod().DeclaringType}");
            if (connClass == null) throw new ArgumentException(nameof(connClass));
            if (reportDocument == null) throw new ArgumentNullException(nameof(reportDocument));
            try
            {
                // The document replaces the one created by Init, and all later steps and Show work
                // on the caller's document object.
                ReportDocument = reportDocument;
                ConnClass = connClass;
                SetConnectionForReport(ConnClass);

                PopulateCompanyData();

                LoadParms();

                // Copies the report's own record selection into SelectionFormula. Show writes
                // SelectionFormula back only when it is non-empty, so without this copy the
                // existing formula would simply stay in place.
                if (!string.IsNullOrEmpty(reportDocument.DataDefinition.RecordSelectionFormula))
                    SelectionFormula = reportDocument.DataDefinition.RecordSelectionFormula;

                return new ErrHandler.ErrHandler {ErrNumber = 0};
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex);
                return new ErrHandler.ErrHandler
                {
                    ErrNumber = ErrorNumbers.CouldNotOpenReportFile,
                    ErrMsg = ex.Message
                };
            }
        }

        /// <summary>
        /// Loads CrystalReportSource into the current ReportDocument. An earlier report is closed
        /// first only when a source is set and a document is currently loaded.
        /// </summary>
        internal virtual void LoadFile()
        {
            Logger.WriteLine(
                $"Starting - {MethodInfo.GetCurrentMethod().Name} Class {MethodInfo.GetCurrentMethod().DeclaringType}");
            try
            {
                if (!string.IsNullOrEmpty(CrystalReportSource))
                    if ((ReportDocument != null) && ReportDocument.IsLoaded)
                        ReportDocument.Close();

                Logger.WriteLine($"Loading Report {CrystalReportSource}");
                ReportDocument.Load(CrystalReportSource);
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex);
                throw;
            }
        }

        /// <summary>
        /// Walks the report's parameter fields and sets each one whose name is a key in ParmDic.
        /// Report parameters that have no key are left untouched.
        /// </summary>
        public virtual void LoadParms()
        {
            Logger.WriteLine(
                $"Starting - {MethodInfo.GetCurrentMethod().Name} Class {MethodInfo.GetCurrentMethod().DeclaringType}");
            try
            {
                // A separate copy of the keys, so that the matched ones can be removed while
                // ParmDic itself stays unchanged.
                var keys = ParmDic.Select(r => r.Key).ToList();
                var crystalReportParms = ReportDocument.DataDefinition.ParameterFields;
                object value = null;
                for (var x = 0; x < crystalReportParms.Count; x++)
                    if (ParmDic.TryGetValue(crystalReportParms[x].Name, out value))
                    {
                        ReportDocument.SetParameterValue(crystalReportParms[x].Name, value);
                        keys.Remove(crystalReportParms[x].Name);
                    }

                // Whatever is left over was passed in but does not exist in the report. For
                // example, with keys StartDate, EndDate and Extra against a report that has the
                // first two, only Extra is logged here; this is not treated as an error.
                if (keys.Count() != 0)
                    Logger.WriteLine(
                        $"** Attentions ** Parms not found in report but passed in :\r\n\t{string.Join("\r\n\t", keys.Select(r => r))}");
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex);
                throw;
            }
        }

        /// <summary>
        /// Builds a SQL ConnectionInfo from the connection's server, database, user and password.
        /// When LogOnToDb is set, it applies that info to the report tables. The info is returned
        /// either way.
        /// </summary>
        internal virtual ConnectionInfo SetConnectionForReport(IConnection connClass)
        {
            Logger.WriteLine(
                $"Starting - {MethodInfo.GetCurrentMethod().Name} Class {MethodInfo.GetCurrentMethod().DeclaringType}");
            try
            {
                var connInfo = new ConnectionInfo();
                connInfo.ServerName = connClass.Server;
                connInfo.DatabaseName = connClass.Database;
                connInfo.UserID = connClass.User;
                // The connection holds the password in secure form. Crystal's ConnectionInfo needs
                // plain text, so it is converted here.
                connInfo.Password = Security.ConvertToUnsecureString(connClass.Password);
                connInfo.AllowCustomConnection = true;
                // Comes from UseAthenticatedSec; when that flag is true, the user and password set
                // above are supplied along with integrated security.
                connInfo.IntegratedSecurity = UseAthenticatedSec;
                connInfo.Type = ConnectionInfoType.SQL;

                if (LogOnToDb)
                    ReportDocument = SetDBLogonForReport(connInfo, ReportDocument);

                return connInfo;
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex);
                throw;
            }
        }

        /// <summary>
        /// Applies the same ConnectionInfo to every table in the main report and then to every
        /// table in each subreport, and returns the same document object.
        /// </summary>
        internal virtual ReportDocument SetDBLogonForReport(ConnectionInfo connInfo, ReportDocument reportDocument)
        {
            Logger.WriteLine(
                $"Starting - {MethodInfo.GetCurrentMethod().Name} Class {MethodInfo.GetCurrentMethod().DeclaringType}");
            try
            {
                foreach (Table table in reportDocument.Database.Tables)
                {
                    var tableLogonInfo = table.LogOnInfo;
                    // LogOnInfo is read, changed and handed back through ApplyLogOnInfo. For main
                    // report tables the info is then assigned once more on the table's own
                    // LogOnInfo.
                    tableLogonInfo.ConnectionInfo = connInfo;
                    table.ApplyLogOnInfo(tableLogonInfo);
                    table.LogOnInfo.ConnectionInfo = connInfo;
                }

                foreach (ReportDocument subReport in reportDocument.Subreports)
                    foreach (Table table in subReport.Database.Tables)
                    {
                        var tableLogonInfo = table.LogOnInfo;
                        tableLogonInfo.ConnectionInfo = connInfo;
                        table.ApplyLogOnInfo(tableLogonInfo);
                    }

                return reportDocument;
            }
            catch (COMException ex)
            {
                Logger.WriteLineException(ex);
                throw;
            }
            catch (CrystalReportsException ex)
            {
                Logger.WriteLineException(ex);
                throw;
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex);
                throw;
            }
        }

        /// <summary>
        /// Matches each CompanyData property to a formula named Company plus the trimmed property
        /// name, first in the main report and then in every subreport. A property named City, for
        /// example, fills the formula CompanyCity.
        /// </summary>
        internal virtual void PopulateCompanyData()
        {
            Logger.WriteLine(
                $"Starting - {MethodInfo.GetCurrentMethod().Name} Class {MethodInfo.GetCurrentMethod().DeclaringType}");
            try
            {
                // With no company data there is nothing to write, so the method returns before
                // touching the report.
                if (CompanyData == null) return;
                ReportDocument.VerifyDatabase();
                foreach (var sProperty in CompanyData.GetType().GetProperties())
                {
                    Logger.WriteLine($"property {sProperty.Name} in CompanyData - main report");
                    var propertyValue = sProperty.GetValue(CompanyData, null);
                    var propertyStr = "Company" + sProperty.Name.Trim();

                    // Null property values are skipped, and the matching formula keeps the text
                    // already defined in the report.
                    if (propertyValue != null)
                    {
                        Logger.WriteLine($"\tHas value of: {propertyValue}");
                        ApplyToFormulaMatches(propertyValue, propertyStr, ReportDocument.DataDefinition.FormulaFields);
                    }
                }

                // The second pass reads the properties again and applies each non-null value to
                // every subreport's formula collection, property by property.
                foreach (var propertyInfo in CompanyData.GetType().GetProperties())
                {
                    Logger.WriteLine($"property {propertyInfo.Name} in CompanyData - sub reports");
                    var propertyValue = propertyInfo.GetValue(CompanyData, null);
                    var propertyStr = "Company" + propertyInfo.Name.Trim();


                    if (propertyValue != null)
                    {
                        Logger.WriteLine($"\tHas value of: {propertyValue}");
                        foreach (ReportDocument subreport in ReportDocument.Subreports)
                        {
                            Logger.WriteLine("\tsubreport " + subreport.Name);
                            var formulaFieldDefinitions = subreport.DataDefinition.FormulaFields;
                            ApplyToFormulaMatches(propertyValue, propertyStr, formulaFieldDefinitions);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex);
                throw;
            }
        }

        #endregion

        #region Print Methods

        /// <summary>
        ///     By the time we get here the object should be completely populated and ready to send to the report
        ///     viewer.
        /// </summary>
        public virtual void Show()
        {
            // Order matters here: the report is adjusted first, then the viewer is configured, and
            // only then is the report displayed or printed.
            Logger.WriteLine(
                $"Starting - {MethodInfo.GetCurrentMethod().Name} Class {MethodInfo.GetCurrentMethod().DeclaringType}");
            try
            {
                // Empty values leave the report's existing selection formula and title unchanged.
                if (!string.IsNullOrEmpty(SelectionFormula)) ReportDocument.DataDefinition.RecordSelectionFormula = SelectionFormula;

                if (!string.IsNullOrEmpty(ReportTitle)) ReportDocument.SummaryInfo.ReportTitle = ReportTitle;

                // Refresh runs only when the caller asked to discard saved data and the report
                // actually carries some.
                if (DiscardSavedData)
                    if (ReportDocument.HasSavedData)
                        ReportDocument.Refresh();

                // The viewer gets its own initialized clone of the connection. The clone is cast
                // with as, so it has to be a Connection for the Init call on the next line to
                // work.
                viewer.ConnClass = ConnClass.Clone() as Connection;
                viewer.ConnClass.Init();
                // Falls back to a new Smtp when SMTP is null.
                viewer.SMTP = SMTP ?? new EvtaNex.SMTP.Smtp();
                viewer.DisableEmailFeatures = DisableEmailFeatures;
                viewer.DeleteDestinationFile = EmailOptions.DeleteFileOnExit;
                // Only ReportTitle is carried over into these send options, as the subject. The
                // output file is a fresh temporary file, and the send log goes to ECRLogger.txt in
                // the temp folder.
                viewer.SendMailOptions = new SendMailOptions
                {
                    MailBodyMessage = string.Empty,
                    SaveToFile = true,
                    RecipientList = string.Empty,
                    Subject = ReportTitle,
                    DiskOptions = new DiskFileDestinationOptions
                    {
                        DiskFileName = System.IO.Path.GetTempFileName()
                    },
                    EmailSendLogLocation = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "ECRLogger.txt")
                };


                if (PrintToScreen)
                {
                    viewer.ReportSource = ReportDocument;
                    viewer.Show();
                    viewer.Refresh();
                }
                else
                {
                    var printer = new System.Drawing.Printing.PrinterSettings();
                    // Sends one copy, uncollated, with page bounds of 0 and 0 to the printer. The
                    // viewer settings made above are not used on this path.
                    ReportDocument.PrintToPrinter(1, false, 0, 0);
                }
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex);
                throw;
            }
        }

        #endregion

        #region Formula Methods

        /// <summary>
        /// Looks for a formula whose name matches formulaName exactly, including case. When one is
        /// found, its text is replaced through PopulateFormulaField; when none matches, nothing is
        /// changed.
        /// </summary>
        private void ApplyToFormulaMatches(object value, string formulaName, FormulaFieldDefinitions formulas)
        {
            Logger.WriteLine("\t\tSearching for " + formulaName + " in report formulas.");
            if (formulas.Cast<FormulaFieldDefinition>().Where(r => r.Name == formulaName).Count() != 0)
            {
                // SingleOrDefault expects at most one formula with the name; the count check above
                // guarantees that at least one exists.
                var formulaDefinition = formulas.Cast<FormulaFieldDefinition>()
                    .Where(r => r.Name == formulaName).SingleOrDefault();
                PopulateFormulaField(formulaDefinition, value);
            }
        }

        /// <summary>
        ///     Checks to see if the file name has variables in it, if not just sets it.
        /// </summary>
        /// <param name="value">
        ///     Filename from the user might have DocDate or other replaceable text ended
        ///     int the string.
        /// </param>
        private string FileNameSet(string value)
        {
            Logger.WriteLine(
                $"Starting - {MethodInfo.GetCurrentMethod().Name} Class {MethodInfo.GetCurrentMethod().DeclaringType}");
            try
            {
                // Null or empty values are returned as they are. Otherwise the batch number
                // (trimmed), document ID, control ID and DocDate are substituted, with the date
                // format falling back to MMddyyyy. DocDate is DateTime.MinValue if it was never
                // set.
                if (!string.IsNullOrEmpty(value))
                    value = value.ReplaceCodeVariables(EmailOptions.BatchNumber.Trim(), EmailOptions.DocumentID, EmailOptions.ControlID,
                        DocDate, DateFormat ?? "MMddyyyy");
                return value;
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex);
                throw;
            }
        }

        /// <summary>
        /// Logs on through the report's ReportClientDocument. It then replaces each existing
        /// connection with a new CRQE connection built from the property bags below, and does not
        /// verify the database.
        /// </summary>
        private void ReplaceConnection()
        {
            try
            {
                var connectionString = "Dynamics GP 2016";
                var username = ConnClass.User;
                var password = Security.ConvertToUnsecureString(ConnClass.Password);
                var db = "TWO05";

                // The wrapper created here is overwritten on the next line by the document's own
                // ReportClientDocument, which is the object actually used.
                var clientDoc = new CrystalDecisions.ReportAppServer.ReportClientDocumentWrapper();
                clientDoc = (CrystalDecisions.ReportAppServer.ReportClientDocumentWrapper) ReportDocument.ReportClientDocument;
                clientDoc.DatabaseController.LogonEx(connectionString, db, username, password);

                var conn_attrib = new CrystalDecisions.ReportAppServer.DataDefModel.PropertyBag();
                conn_attrib.Add("Auto Translate", -1);
                conn_attrib.Add("Connect Timeout", 15);
                conn_attrib.Add("Data Source", connectionString);
                conn_attrib.Add("General Timeout", 0);
                conn_attrib.Add("Initial Catalog", db);
                conn_attrib.Add("Integrated Security", "False");
                conn_attrib.Add("Locale Identifier", 1033);
                conn_attrib.Add("OLE DB Services", -5);
                conn_attrib.Add("Provider", "SQLNCLI");
                conn_attrib.Add("Use Encryption for Data", 0);
                conn_attrib.Add("Owner", "dbo");

                // The outer bag describes the connection and embeds the logon settings from the
                // inner bag under QE_LogonProperties.
                var conn_attribs = new CrystalDecisions.ReportAppServer.DataDefModel.PropertyBag();
                conn_attribs.Add("Database DLL", "crdb_odbc.dll");
                conn_attribs.Add("QE_DatabaseName", db);
                conn_attribs.Add("QE_DatabaseType", "ODBC (RDO)");
                conn_attribs.Add("QE_LogonProperties", conn_attrib);
                conn_attribs.Add("QE_ServerDescription", connectionString);
                conn_attribs.Add("QE_SQLDB", "True");
                conn_attribs.Add("SSO Enabled", "False");
                conn_attribs.Add("Owner", "dbo");

                var conn_info_new = new CrystalDecisions.ReportAppServer.DataDefModel.ConnectionInfo();

                CrystalDecisions.ReportAppServer.DataDefModel.ConnectionInfo conn_info_current;
                var conn_infos = clientDoc.DatabaseController.GetConnectionInfos(null);
                for (var conn_info_index = 0; conn_info_index < conn_infos.Count; conn_info_index++)
                {
                    conn_info_current = conn_infos[conn_info_index];
                    // The same new ConnectionInfo object, with the same attributes, replaces every
                    // existing connection in turn.
                    conn_info_new.Attributes = conn_attribs;
                    conn_info_new.Kind =
                        CrystalDecisions.ReportAppServer.DataDefModel.CrConnectionInfoKindEnum.crConnectionInfoKindCRQE;
                    try
                    {
                        clientDoc.DatabaseController.ReplaceConnection(conn_info_current, conn_info_new, null,
                            CrystalDecisions.ReportAppServer.DataDefModel.CrDBOptionsEnum.crDBOptionDoNotVerifyDB);
                    }
                    catch (Exception ex)
                    {
                        Logger.WriteLineException(ex);
                        throw;
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex);
                throw;
            }
        }

        #endregion

        public virtual string HelpVersion()
        {
            Logger.WriteLine(
                $"Starting - {MethodInfo.GetCurrentMethod().Name} Class {MethodInfo.GetCurrentMethod().DeclaringType}");
            try
            {
                var myVersion = Assembly.GetExecutingAssembly().GetName().Version;
                return
                    $"Dll Version {myVersion.Major}.{myVersion.Minor:00}.{myVersion.Build}.{myVersion.Revision}";
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex);
                throw;
            }
        }

        /// <summary>
        /// Sets the formula to a quoted Crystal string literal of the value's text. A null value
        /// would fail on ToString, but the callers in this class skip nulls.
        /// </summary>
        public virtual void PopulateFormulaField(FormulaFieldDefinition definition, object value)
        {
            Logger.WriteLine(
                $"{Messages.LogStartMethod}, {MethodInfo.GetCurrentMethod().Name}, {MethodInfo.GetCurrentMethod().DeclaringType}");
            try
            {
                // Embedded single quotes are doubled to keep the literal intact. For example,
                // O'Neil becomes 'O''Neil'.
                definition.Text = "'" + value.ToString().Replace("'", "''") + "'";
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex);
                throw;
            }
        }

        /// <summary>
        ///     Call this method when you know the data needed to populate the report with
        ///     is stored in the CompanyDataClass object. Most of the time you will call the
        ///     same method with the value parameter.
        /// </summary>
        /// <param name="formulaDef">
        ///     FormulaDefinition passed to us from the formulas collection whenever the
        ///     Company{bla} name is found.
        /// </param>
        /// <seealso>
        ///     PopulateFormulaField(FormulaFieldDefinition definition, object value)
        /// </seealso>
        [Obsolete("Use the same method with the value passed in", true)]
        public virtual void PopulateFormulaField(FormulaFieldDefinition formulaDef)
        {
            Logger.WriteLine(
                $"Starting - {MethodInfo.GetCurrentMethod().Name} Class {MethodInfo.GetCurrentMethod().DeclaringType} Formula; {formulaDef.Name}");
            var myProperty =
                CompanyData.GetType().GetProperty(formulaDef.Name.Replace("Company", "").Trim());
            if (myProperty != null)
            {
                formulaDef.Text = string.Format(string.Format("{0}{1}{2}", "'", myProperty.GetValue(CompanyData, null), "'"));
                Logger.WriteLine("\t\tFormula: " + formulaDef.Name + "  Value: " + formulaDef.Text);
            }
        }

        /// <summary>
        /// Builds SendMailOptions field by field from EmailOptions, replacing a null send-log
        /// location with an empty string. It then runs CopyTo from EmailOptions onto the same
        /// object.
        /// </summary>
        public virtual SendMailOptions UpdateSendMailOptions()
        {
            Logger.WriteLine(
                $"Starting - {MethodInfo.GetCurrentMethod().Name} Class {MethodInfo.GetCurrentMethod().DeclaringType}");
            try
            {
                var emailOptsFromDays = EmailOptions;
                var sendMailOptions = new SendMailOptions
                {
                    AutoSendEmail = emailOptsFromDays.AutoSendEmail,
                    BlindCarbonCopyList = emailOptsFromDays.EmailBCRecipients,
                    CarbonCopyList = emailOptsFromDays.EmailCCRecipients,
                    ControlID = emailOptsFromDays.ControlID,
                    DebugFakeSend = emailOptsFromDays.DebugFakeSend,
                    DocumentID = emailOptsFromDays.DocumentID,
                    EmailClient = emailOptsFromDays.EmailClient,
                    EmailSendLogLocation = emailOptsFromDays.EmailSendLogLocation ?? string.Empty,
                    MailBodyMessage = emailOptsFromDays.EmailMessage,
                    RecipientList = emailOptsFromDays.EmailRecipients,
                    SaveEmailAsDraft = emailOptsFromDays.SaveEmailAsDraft,
                    SaveToFile = emailOptsFromDays.SaveToFile,
                    Subject = emailOptsFromDays.EmailSubject
                };
                // A non-empty CopyTo result is treated as a failure. The exception is built from a
                // second CopyTo call, then logged and rethrown by the catch below.
                if (
                    EvtaNex.Data.Common.CopyTo(EmailOptions, sendMailOptions)
                        .Count() != 0)
                    throw new CopyToObjectException(EmailOptions.GetType(), sendMailOptions.GetType(),
                        EvtaNex.Data.Common.CopyTo(EmailOptions, sendMailOptions));

                return sendMailOptions;
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex);
                throw;
            }
        }
        #endregion

        public override string ToString()
        {
            // Produces a text dump of this instance's properties. Note that reading HasSavedData
            // goes through ReportDocument.
            return EvtaNex.Shared.Common.PropertiesToString(this);
        }

        #endregion

        #endregion

        #region IDisposable Support

        private bool disposed;

        /// <summary>
        /// Raises PropertyChanged with the given property name, and only when a handler is
        /// attached.
        /// </summary>
        private void NotifyPropertyChanged(string p)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(p));
        }

        /// <summary>
        ///     Clean up any resources being used.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Standard dispose pattern guarded by disposed, so repeated calls do nothing. The
        /// finalizer path (disposing false) only clears ParmDic and sets the flag.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposed)
                return;

            if (disposing)
            {
                // The report document and viewer are disposed here only when the viewer is not
                // open. While it is shown, the viewer holds the document as its ReportSource.
                if (viewer == null || !viewer.Visible)
                {
                    viewer?.Dispose();
                    ReportDocument?.Dispose();
                }
                // The connection is disposed in every managed dispose, whether or not the viewer
                // is still open. The viewer works on its own clone made in Show.
                ConnClass?.Dispose();
            }

            // Runs on both the Dispose and the finalizer paths, so any later LoadParms or
            // PopulateParmDictionary call on this instance fails on the null dictionary.
            ParmDic = null;

            // Note disposing has been done.
            disposed = true;
        }

        /// <summary>
        ///     Use C# destructor syntax for finalization code.
        /// </summary>
        ~CRViewer2018()
        {
            // Called by the garbage collector only if Dispose was never called, since Dispose
            // suppresses finalization.
            Dispose(false);
        }

        #endregion
    }
}
