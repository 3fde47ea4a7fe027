/*
 * Shows a Crystal Reports document in a viewer window and lets the user adjust page and printer
 * settings, edit the mail message, and export the report in a chosen format and mail it. Assigning
 * ReportSource goes through SetProperty, which raises PropertyChanged. OnPropertyChanged then
 * adopts the report's record selection formula when none was set, gives the report to the viewer
 * and rebuilds the print and page dialogs. Each Email submenu item calls SendReportType with one
 * output type. That method asks for recipients if there are none, renames the destination file for
 * the format, checks the recipients, and then has CmdLineCrystal export the report and send it by
 * SMTP or Outlook, chosen by SendMailOptions.EmailClient. SendMailOptions, SMTP and ConnClass must
 * be set by the caller before the mail items are used, because the handlers read them directly.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Text;
using System.Drawing.Printing;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;
using System.Windows.Forms;

using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using CrystalDecisions.Windows.Forms;

using ECR.Common;
using ECR.Common.Descriptor;
using ECR.DataModel.Models;

using ECRViewer2018.BAL;

using EvtaNex;
using EvtaNex.Logging;
using EvtaNex.Shared;
using EvtaNex.SMTP;

namespace ECRViewer2018.PAL
{
    public partial class frmViewerEmail : Form, INotifyPropertyChanged
    {
        /// <summary>
        /// Record filter kept apart from the viewer's own formula. It is filled from the report
        /// when ReportSource is assigned and none was given, put back into the viewer on refresh,
        /// and handed to the exporter.
        /// </summary>
        private string _selectionFormula;
        private IContainer components;
        internal MenuStrip menuStrip1;
        /// <summary>
        /// Replaced whenever a new report is assigned, and shared by both setup handlers so printer
        /// and page choices carry over between them.
        /// </summary>
        internal PrintDialog printDialog1;
        internal PageSetupDialog pageSetupDialog1;
        private ToolStripMenuItem pageSetupToolStripMenuItem;
        private ToolStripMenuItem printerSetupToolStripMenuItem;
        private ToolStripMenuItem crystalReportToolStripMenuItem;
        private ToolStripMenuItem excelToolStripMenuItem;
        private ToolStripMenuItem excelDataToolStripMenuItem;
        private ToolStripMenuItem rTFToolStripMenuItem;
        private ToolStripMenuItem wordToolStripMenuItem;
        private ToolStripMenuItem textToolStripMenuItem;
        private ToolStripMenuItem tabToolStripMenuItem;
        private ToolStripMenuItem commaToolStripMenuItem;
        private ToolStripMenuItem textToolStripMenuItem1;
        private ToolStripMenuItem pDFToolStripMenuItem;
        public CrystalReportViewer crystalReportViewer1;
        internal ToolStripMenuItem emailToolStripMenuItem;
        internal ToolStripMenuItem sendNowToolStripMenuItem;
        internal ToolStripMenuItem messageToolStripMenuItem;

        /// <summary>
        /// Raised by SetProperty. The form subscribes to it itself in InitComponent, so it has a
        /// handler once construction has run that far.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Write-only switch: true hides and disables the Email, Send Now and Message menu items,
        /// and false shows and enables them.
        /// </summary>
        public bool DisableEmailFeatures
        {
            set => DisableEmail(value);
        }

        /// <summary>
        /// When true, the file named by DiskFileDestinationOptions is deleted after the form
        /// closes, if that file exists.
        /// </summary>
        public bool DeleteDestinationFile { get; set; }
        public DiskFileDestinationOptions DiskFileDestinationOptions { get; set; }
        /// <summary>
        /// Holds the recipients, carbon copies, subject, body, mail client type and
        /// DiskOptions.DiskFileName. DiskFileName is both the export destination and the file that
        /// gets mailed, and it is renamed for each format.
        /// </summary>
        public SendMailOptions SendMailOptions { get; set; }
        public Smtp SMTP { get; set; }
        /// <summary>
        /// Passed to CmdLineCrystal both in its constructor and through SetConnectionForReport
        /// before each export.
        /// </summary>
        public Connection ConnClass { get; set; }

        /// <summary>
        /// Assigning a different report raises PropertyChanged, which loads it into the viewer
        /// through OnPropertyChanged. Assigning the same instance again does nothing.
        /// </summary>
        public ReportDocument ReportSource
        {
            get => _reportSource;
            set => SetProperty(ref _reportSource, value);
        }

        /// <summary>
        /// Plain setter with no notification: a new value reaches the viewer only on its next
        /// refresh, and the exporter only on the next export.
        /// </summary>
        public string SelectionFormula
        {
            get => _selectionFormula;
            set =>
                _selectionFormula = value;
        }

        /// <summary>
        /// Builds the controls and then hooks the events. A failure is logged and shown instead of
        /// thrown, so the constructor still returns.
        /// </summary>
        public frmViewerEmail()
        {
            Logger.WriteLine($"Starting - {MethodBase.GetCurrentMethod().Name} Class {MethodBase.GetCurrentMethod().DeclaringType}");
            try
            {
                InitializeComponent();
                // Must run after InitializeComponent, because it subscribes to
                // crystalReportViewer1, which is created there.
                InitComponent();
            }
            catch (Exception err)
            {
                Logger.WriteLineException(err);
                MessageBox.Show(err.Message, Messages.CaptionError, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        private void InitComponent()
        {
            Logger.WriteLine($"Starting - {MethodBase.GetCurrentMethod().Name} Class {MethodBase.GetCurrentMethod().DeclaringType}");
            try
            {
                // Sends this form's own property notifications to OnPropertyChanged, which is what
                // makes assigning ReportSource load the viewer.
                PropertyChanged += OnPropertyChanged;
                crystalReportViewer1.ReportRefresh += CrystalReportViewer1_ReportRefresh;
                // Keeps the parameter values already entered, so refreshes started by the setup
                // handlers do not prompt for them again.
                crystalReportViewer1.ReuseParameterValuesOnRefresh = true;
            }
            catch (Exception err)
            {
                Logger.WriteLineException(err);
                throw;
            }
        }

        /// <summary>
        /// On refresh, puts the stored formula back when the viewer's own formula is empty, so the
        /// record filter survives. If the viewer already has a formula, that one is kept, and if
        /// SelectionFormula is empty nothing changes.
        /// </summary>
        private void CrystalReportViewer1_ReportRefresh(object source, ViewerEventArgs e)
        {
            Logger.WriteLine($"Starting - {MethodBase.GetCurrentMethod().Name} Class {MethodBase.GetCurrentMethod().DeclaringType}");
            try
            {
                if (string.IsNullOrEmpty(crystalReportViewer1.SelectionFormula) &&
                    !string.IsNullOrEmpty(SelectionFormula))
                {
                    crystalReportViewer1.SelectionFormula = SelectionFormula;
                }
            }
            catch (Exception err)
            {
                Logger.WriteLineException(err);
                throw;
            }
        }

        /// <summary>
        /// One flag drives both Visible and Enabled of all three mail items. Calling the method
        /// without an argument hides them.
        /// </summary>
        private void DisableEmail(bool disable = true)
        {
            Logger.WriteLine($"Starting - {MethodBase.GetCurrentMethod().Name} Class {MethodBase.GetCurrentMethod().DeclaringType}");
            try
            {
                emailToolStripMenuItem.Visible = !disable;
                emailToolStripMenuItem.Enabled = !disable;
                sendNowToolStripMenuItem.Visible = !disable;
                sendNowToolStripMenuItem.Enabled = !disable;
                messageToolStripMenuItem.Visible = !disable;
                messageToolStripMenuItem.Enabled = !disable;
            }
            catch (Exception err)
            {
                Logger.WriteLineException(err);
                throw;
            }
        }

        /// <summary>
        /// Seeds the shared dialogs from the report's current print options and shows an extended
        /// print dialog over the same PrinterSettings. On OK it writes the choice back to the
        /// report and refreshes the viewer so the pages are laid out for the new printer. On cancel
        /// the report is left as it was.
        /// </summary>
        private void PrinterSetupToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Logger.WriteLine($"Starting - {MethodBase.GetCurrentMethod().Name} Class {MethodBase.GetCurrentMethod().DeclaringType}");
            try
            {
                var po = ((ReportDocument) crystalReportViewer1.ReportSource).PrintOptions;
                // Seeding first makes the dialog open on the report's printer and paper rather
                // than on system defaults.
                po.CopyTo(printDialog1.PrinterSettings, pageSetupDialog1.PageSettings);
                var pd = new PrintDialog
                {
                    PrinterSettings = printDialog1.PrinterSettings,
                    UseEXDialog = true,
                    AllowCurrentPage = true,
                    AllowSelection = true,
                    AllowSomePages = true
                };
                if (pd.ShowDialog() == DialogResult.OK)
                {
                    // The PageSettings from pageSetupDialog1 go back with the new printer, so page
                    // choices made earlier are kept.
                    po.CopyFrom(pd.PrinterSettings, pageSetupDialog1.PageSettings);
                    // A clone is stored because pd is disposed below. Later dialogs start from
                    // this copy.
                    printDialog1.PrinterSettings = (PrinterSettings) pd.PrinterSettings.Clone();
                    printDialog1.AllowCurrentPage = true;
                    printDialog1.AllowSelection = true;
                    printDialog1.AllowSomePages = true;
                    po.PrinterName = pd.PrinterSettings.PrinterName;
                    crystalReportViewer1.ReuseParameterValuesOnRefresh = true;
                    crystalReportViewer1.RefreshReport();
                }
                pd.Dispose();
            }
            catch (Exception err)
            {
                Logger.WriteLineException(err);
                MessageBox.Show(err.Message, Messages.CaptionError, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Uses the same seeding as Printer Setup. Only OK writes the printer and page settings
        /// back to the report and refreshes the viewer.
        /// </summary>
        private void PageSetupToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Logger.WriteLine($"Starting - {MethodBase.GetCurrentMethod().Name} Class {MethodBase.GetCurrentMethod().DeclaringType}");
            try
            {
                var po = ((ReportDocument) crystalReportViewer1.ReportSource).PrintOptions;
                po.CopyTo(printDialog1.PrinterSettings, pageSetupDialog1.PageSettings);
                if (pageSetupDialog1.ShowDialog() == DialogResult.OK)
                {
                    po.CopyFrom(printDialog1.PrinterSettings, pageSetupDialog1.PageSettings);
                    crystalReportViewer1.ReuseParameterValuesOnRefresh = true;
                    crystalReportViewer1.RefreshReport();
                }
            }
            catch (Exception err)
            {
                Logger.WriteLineException(err);
                MessageBox.Show(err.Message, Messages.CaptionError, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Sends with the current SendMailOptions and does not export first. The SMTP call passes
        /// false and the Outlook call passes true as its last argument. What that flag does is
        /// decided inside CmdLineCrystal.
        /// </summary>
        private void SendNowToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Logger.WriteLine($"Starting - {MethodBase.GetCurrentMethod().Name} Class {MethodBase.GetCurrentMethod().DeclaringType}");
            try
            {
                if (SendMailOptions.EmailClient == EmailClientTypes.Smtp)
                {
                    CmdLineCrystal.SendMailOutSMTP(SendMailOptions, SMTP, false);
                }
                else
                {
                    CmdLineCrystal.SendMailOutOutLook(SendMailOptions, true);
                }
            }
            catch (Exception err)
            {
                Logger.WriteLineException(err);
                MessageBox.Show(err.Message, Messages.CaptionError, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Opens the message editor filled from SendMailOptions. Cancelled is preset to true, so
        /// the four fields are copied back only when the editor reports it was not cancelled.
        /// Otherwise the options stay untouched.
        /// </summary>
        private void MessageToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Logger.WriteLine($"Starting - {MethodBase.GetCurrentMethod().Name} Class {MethodBase.GetCurrentMethod().DeclaringType}");
            try
            {
                var frm = new MessageForm(
                    SendMailOptions.RecipientList,
                    SendMailOptions.CarbonCopyList,
                    SendMailOptions.Subject,
                    SendMailOptions.MailBodyMessage) {Cancelled = true};
                frm.ShowDialog();
                if (!frm.Cancelled)
                {
                    SendMailOptions.RecipientList = frm.txtSendTo.Text;
                    SendMailOptions.CarbonCopyList = frm.txtCarbonCopy.Text;
                    // The body is taken from DocumentText, not Text.
                    SendMailOptions.MailBodyMessage = frm.txtMessageBody.DocumentText;
                    SendMailOptions.Subject = frm.txtSubject.Text;
                }
                frm.Dispose();
                frm.Close();
            }
            catch (Exception err)
            {
                Logger.WriteLineException(err);
                MessageBox.Show(err.Message, Messages.CaptionError, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Each format item follows this pattern. It passes one CrystalOutputTypes value to
        /// SendReportType and turns any exception into a logged message box, so a failed export or
        /// send never escapes the click.
        /// </summary>
        private void CrystalReportToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Logger.WriteLine($"Starting - {MethodBase.GetCurrentMethod().Name} Class {MethodBase.GetCurrentMethod().DeclaringType}");
            try
            {
                SendReportType(CrystalOutputTypes.CrystalReport);
            }
            catch (Exception err)
            {
                Logger.WriteLineException(err);
                MessageBox.Show(err.Message, Messages.CaptionError, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        private void ExcelToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Logger.WriteLine($"Starting - {MethodBase.GetCurrentMethod().Name} Class {MethodBase.GetCurrentMethod().DeclaringType}");
            try
            {
                SendReportType(CrystalOutputTypes.Excel);
            }
            catch (Exception err)
            {
                Logger.WriteLineException(err);
                MessageBox.Show(err.Message, Messages.CaptionError, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// The Excel Data item maps to ExcelRecords. The file still gets the .xls extension, the
        /// same as Excel.
        /// </summary>
        private void ExcelRecordsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Logger.WriteLine($"Starting - {MethodBase.GetCurrentMethod().Name} Class {MethodBase.GetCurrentMethod().DeclaringType}");
            try
            {
                SendReportType(CrystalOutputTypes.ExcelRecords);
            }
            catch (Exception err)
            {
                Logger.WriteLineException(err);
                MessageBox.Show(err.Message, Messages.CaptionError, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        private void PDFToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Logger.WriteLine($"Starting - {MethodBase.GetCurrentMethod().Name} Class {MethodBase.GetCurrentMethod().DeclaringType}");
            try
            {
                SendReportType(CrystalOutputTypes.Pdf);
            }
            catch (Exception err)
            {
                Logger.WriteLineException(err);
                MessageBox.Show(err.Message, Messages.CaptionError, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        private void RTFToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Logger.WriteLine($"Starting - {MethodBase.GetCurrentMethod().Name} Class {MethodBase.GetCurrentMethod().DeclaringType}");
            try
            {
                SendReportType(CrystalOutputTypes.Rtf);
            }
            catch (Exception err)
            {
                Logger.WriteLineException(err);
                MessageBox.Show(err.Message, Messages.CaptionError, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Exports as Xml, which ChangeFileExtension pairs with .xml.
        /// </summary>
        private void XMLToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Logger.WriteLine($"Starting - {MethodBase.GetCurrentMethod().Name} Class {MethodBase.GetCurrentMethod().DeclaringType}");
            try
            {
                SendReportType(CrystalOutputTypes.Xml);
            }
            catch (Exception err)
            {
                Logger.WriteLineException(err);
                MessageBox.Show(err.Message, Messages.CaptionError, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// The Tab item gets .txt, like plain Text. Only the output type handed to the exporter
        /// differs.
        /// </summary>
        private void TabToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Logger.WriteLine($"Starting - {MethodBase.GetCurrentMethod().Name} Class {MethodBase.GetCurrentMethod().DeclaringType}");
            try
            {
                SendReportType(CrystalOutputTypes.Text_Tab_Separated);
            }
            catch (Exception err)
            {
                Logger.WriteLineException(err);
                MessageBox.Show(err.Message, Messages.CaptionError, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// The Comma item exports CSV and gets the .csv extension.
        /// </summary>
        private void CommaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Logger.WriteLine($"Starting - {MethodBase.GetCurrentMethod().Name} Class {MethodBase.GetCurrentMethod().DeclaringType}");
            try
            {
                SendReportType(CrystalOutputTypes.CSV);
            }
            catch (Exception err)
            {
                Logger.WriteLineException(err);
                MessageBox.Show(err.Message, Messages.CaptionError, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        private void TextToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Logger.WriteLine($"Starting - {MethodBase.GetCurrentMethod().Name} Class {MethodBase.GetCurrentMethod().DeclaringType}");
            try
            {
                SendReportType(CrystalOutputTypes.Text);
            }
            catch (Exception err)
            {
                Logger.WriteLineException(err);
                MessageBox.Show(err.Message, Messages.CaptionError, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        private void WordToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Logger.WriteLine($"Starting - {MethodBase.GetCurrentMethod().Name} Class {MethodBase.GetCurrentMethod().DeclaringType}");
            try
            {
                SendReportType(CrystalOutputTypes.Word);
            }
            catch (Exception err)
            {
                Logger.WriteLineException(err);
                MessageBox.Show(err.Message, Messages.CaptionError, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// An empty box passes. Otherwise the text is lowercased, split at every semicolon or
        /// comma, and each piece is checked with IsValidEmail. For a piece that fails, the user
        /// chooses: OK moves on to the next piece, and Cancel sets e.Cancel to keep focus in the
        /// box and throws, which the catch shows as an error.
        /// </summary>
        private void txtSendTo_Validating(object sender, CancelEventArgs e)
        {
            Logger.WriteLine($"Starting - {MethodBase.GetCurrentMethod().Name} Class {MethodBase.GetCurrentMethod().DeclaringType}");
            try
            {
                var txt = sender as TextBox;
                if (txt.Text == string.Empty)
                {
                    e.Cancel = false;
                    return;
                }
                // Because of ToLower, the warning quotes the lowercased piece while the rest of
                // the message repeats the original text.
                foreach (var address in Regex.Split(txt.Text.ToLower(), ";|,"))
                {
                    if (address.IsValidEmail())
                    {
                        continue;
                    }
                    if (MessageBox.Show(
                        address + " of " + txt.Text + " does not appear to be valid.  Continue?", "Warning",
                        MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != DialogResult.Cancel)
                    {
                        continue;
                    }
                    e.Cancel = true;
                    throw new Exception(txt.Text + " Is not a valid email address.");
                }
            }
            catch (Exception err)
            {
                Logger.WriteLineException(err);
                MessageBox.Show(err.Message, Messages.CaptionError, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// The path comes from DiskFileDestinationOptions, not from SendMailOptions.DiskOptions,
        /// which the exports rename. Null options or a missing file are skipped, and a failed
        /// delete is shown but not thrown.
        /// </summary>
        private void frmViewerEmail_FormClosed(object sender, FormClosedEventArgs e)
        {
            Logger.WriteLine($"Starting - {MethodBase.GetCurrentMethod().Name} Class {MethodBase.GetCurrentMethod().DeclaringType}");
            try
            {
                if (DeleteDestinationFile)
                {
                    if (DiskFileDestinationOptions != null && File.Exists(DiskFileDestinationOptions.DiskFileName))
                    {
                        File.Delete(DiskFileDestinationOptions.DiskFileName);
                    }
                }
            }
            catch (Exception err)
            {
                Logger.WriteLineException(err);
                MessageBox.Show(err.Message, Messages.CaptionError, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Acts only on ReportSource. The report's own record selection formula is taken only while
        /// SelectionFormula is empty, so a formula the caller set first wins. The dialogs are
        /// replaced so settings from a previous report do not carry over, and page orientation
        /// starts from the report's paper orientation. ReportSource must not be null, since its
        /// members are read here and the exception is rethrown to the caller of the setter.
        /// </summary>
        private void OnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            Logger.WriteLine($"Starting - {MethodBase.GetCurrentMethod().Name} Class {MethodBase.GetCurrentMethod().DeclaringType}");
            try
            {
                if (e.PropertyName == nameof(ReportSource))
                {
                    if (string.IsNullOrEmpty(SelectionFormula) &&
                        !string.IsNullOrEmpty(ReportSource.DataDefinition.RecordSelectionFormula))
                    {
                        SelectionFormula = ReportSource.DataDefinition.RecordSelectionFormula;
                    }
                    crystalReportViewer1.ReportSource = ReportSource;
                    printDialog1 = new PrintDialog();
                    pageSetupDialog1 = new PageSetupDialog
                    {
                        PageSettings = new PageSettings
                        {
                            Landscape = ReportSource.PrintOptions.PaperOrientation == PaperOrientation.Landscape
                        }
                    };
                }
            }
            catch (Exception err)
            {
                Logger.WriteLineException(err);
                throw;
            }
        }

        /// <summary>
        /// Returns false and raises nothing when Equals finds the values equal. Otherwise it stores
        /// the value and raises PropertyChanged with the caller's member name, supplied by
        /// CallerMemberName, so the ReportSource setter sends "ReportSource".
        /// </summary>
        internal bool SetProperty<T>(ref T field, T value, [CallerMemberName] string propertyName = "")
        {
            Logger.WriteLine($"Starting - {MethodBase.GetCurrentMethod().Name} Class {MethodBase.GetCurrentMethod().DeclaringType}");
            try
            {
                if (Equals(field, value)) return false;
                field = value;
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
                return true;
            }
            catch (Exception err)
            {
                Logger.WriteLineException(err);
                throw;
            }
        }

        /// <summary>
        /// The order matters. GetMessageData may fill in recipients, ChangeFileExtension sets the
        /// destination name for the format, and VerifyEmailToSend stops the send while recipients
        /// are still empty. Only then is the report exported and mailed. Exceptions are rethrown to
        /// the menu handler that shows them.
        /// </summary>
        private void SendReportType(CrystalOutputTypes outputType)
        {
            Logger.WriteLine($"Starting - {MethodBase.GetCurrentMethod().Name} Class {MethodBase.GetCurrentMethod().DeclaringType}");
            try
            {
                GetMessageData();
                // Passes the current name, so successive exports reuse one base path and differ
                // only in the extension that goes with their format.
                ChangeFileExtension(outputType, SendMailOptions.DiskOptions.DiskFileName);
                if (!VerifyEmailToSend())
                {
                    throw new ApplicationException("Could not verify email structure.  Send mail aborted.");
                }
                ExportReportData(outputType, DestinationTypes.File);
            }
            catch (Exception err)
            {
                Logger.WriteLineException(err);
                throw;
            }
        }

        /// <summary>
        /// Builds a CmdLineCrystal from the connection, the report's file name, the output type as
        /// its numeric string, the destination type as an int, the destination file name and
        /// today's date. It then sets the formula, connection and company data, exports, and mails
        /// the result. The using block disposes the exporter even when the export or the send
        /// throws.
        /// </summary>
        private void ExportReportData(CrystalOutputTypes outputType, DestinationTypes destinationType)
        {
            Logger.WriteLine($"Starting - {MethodBase.GetCurrentMethod().Name} Class {MethodBase.GetCurrentMethod().DeclaringType}");
            try
            {
                using (var crep = new CmdLineCrystal(ConnClass, ReportSource.FileName, ((int) outputType).ToString(),
                    (int) destinationType, SendMailOptions.DiskOptions.DiskFileName, string.Empty, string.Empty,
                    DateTime.Now.Date))
                {

                    // Set before ExportReport, so the exported file uses the same record filter as
                    // SelectionFormula.
                    crep.SelectionFormula = SelectionFormula;
                    crep.SetConnectionForReport(ConnClass);
                    crep.PopulateCompanyData();
                    crep.ExportReport(SMTP);
                    // This path passes false to the Outlook sender, whereas Send Now passes true.
                    if (SendMailOptions.EmailClient == EmailClientTypes.Smtp)
                    {
                        CmdLineCrystal.SendMailOutSMTP(SendMailOptions, SMTP, false);
                    }
                    else
                    {
                        CmdLineCrystal.SendMailOutOutLook(SendMailOptions, false);
                    }
                }
            }
            catch (Exception err)
            {
                Logger.WriteLineException(err);
                throw;
            }
        }

        /// <summary>
        /// Succeeds only when RecipientList is non-empty. An empty or null list throws, so the
        /// method never returns false. Carbon copies, subject and body are not checked.
        /// </summary>
        private bool VerifyEmailToSend()
        {
            Logger.WriteLine($"Starting - {MethodBase.GetCurrentMethod().Name} Class {MethodBase.GetCurrentMethod().DeclaringType}");
            try
            {
                if (string.IsNullOrEmpty(SendMailOptions.RecipientList))
                {
                    throw new ApplicationException("There are no email recipients.  Email cannot be sent");
                }
                return true;
            }
            catch (Exception err)
            {
                Logger.WriteLineException(err);
                throw;
            }
        }

        /// <summary>
        /// Prompts for message details only when there are no recipients yet. If recipients exist,
        /// the editor is skipped. If the user cancels, RecipientList stays empty and the
        /// verification that follows aborts the send. Errors from the editor are shown here and not
        /// rethrown, so the flow still reaches verification.
        /// </summary>
        private void GetMessageData()
        {
            Logger.WriteLine($"Starting - {MethodBase.GetCurrentMethod().Name} Class {MethodBase.GetCurrentMethod().DeclaringType}");
            try
            {
                //Get the recipient and message information.
                if (string.IsNullOrEmpty(SendMailOptions.RecipientList))
                {
                    try
                    {
                        var messageForm = new MessageForm(
                            SendMailOptions.RecipientList,
                            SendMailOptions.CarbonCopyList,
                            SendMailOptions.Subject,
                            SendMailOptions.MailBodyMessage) {Cancelled = true};
                        messageForm.ShowDialog();
                        if (!messageForm.Cancelled)
                        {
                            SendMailOptions.RecipientList = messageForm.txtSendTo.Text;
                            SendMailOptions.CarbonCopyList = messageForm.txtCarbonCopy.Text;
                            SendMailOptions.MailBodyMessage = messageForm.txtMessageBody.DocumentText;
                            SendMailOptions.Subject = messageForm.txtSubject.Text;
                        }
                        messageForm.Close();
                    }
                    catch (Exception err)
                    {
                        MessageBox.Show(err.Message, "Error message", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    }
                }
            }
            catch (Exception err)
            {
                Logger.WriteLineException(err);
                throw;
            }
        }

        /// <summary>
        /// With no current name, Path.GetTempFileName supplies the base path, and that call also
        /// creates an empty file on disk. An output type not listed leaves DiskFileName unchanged.
        /// Text and Text_Tab_Separated both get .txt, and Excel and ExcelRecords both get .xls.
        /// </summary>
        private void ChangeFileExtension(CrystalOutputTypes fileType, string filename)
        {
            Logger.WriteLine($"Starting - {MethodBase.GetCurrentMethod().Name} Class {MethodBase.GetCurrentMethod().DeclaringType}");
            try
            {
                if (string.IsNullOrEmpty(filename))
                {
                    filename = Path.GetTempFileName();
                }
                switch (fileType)
                {
                    case CrystalOutputTypes.CrystalReport:
                        SendMailOptions.DiskOptions.DiskFileName = ".rpt".ChangeFileExtension(filename);
                        break;
                    case CrystalOutputTypes.Excel:
                        SendMailOptions.DiskOptions.DiskFileName = ".xls".ChangeFileExtension(filename);
                        break;
                    case CrystalOutputTypes.ExcelRecords:
                        SendMailOptions.DiskOptions.DiskFileName = ".xls".ChangeFileExtension(filename);
                        break;
                    case CrystalOutputTypes.Pdf:
                        SendMailOptions.DiskOptions.DiskFileName = ".pdf".ChangeFileExtension(filename);
                        break;
                    case CrystalOutputTypes.Rtf:
                        SendMailOptions.DiskOptions.DiskFileName = ".rtf".ChangeFileExtension(filename);
                        break;
                    case CrystalOutputTypes.Text:
                        SendMailOptions.DiskOptions.DiskFileName = ".txt".ChangeFileExtension(filename);
                        break;
                    case CrystalOutputTypes.Word:
                        SendMailOptions.DiskOptions.DiskFileName = ".doc".ChangeFileExtension(filename);
                        break;
                    case CrystalOutputTypes.Xml:
                        SendMailOptions.DiskOptions.DiskFileName = ".xml".ChangeFileExtension(filename);
                        break;
                    case CrystalOutputTypes.Text_Tab_Separated:
                        SendMailOptions.DiskOptions.DiskFileName = ".txt".ChangeFileExtension(filename);
                        break;
                    case CrystalOutputTypes.CSV:
                        SendMailOptions.DiskOptions.DiskFileName = ".csv".ChangeFileExtension(filename);
                        break;
                }
            }
            catch (Exception err)
            {
                Logger.WriteLineException(err);
                throw;
            }
        }

        private void ReplaceConnection()
        {
        }

        /// <summary>
        /// Runs when the viewer control loads. Any exception from ReplaceConnection is logged and
        /// reported through StandardErrorMessage instead of escaping the event.
        /// </summary>
        private void crystalReportViewer1_Load(object sender, EventArgs e)
        {
            try
            {
                ReplaceConnection();
            }
            catch (Exception err)
            {
                Logger.WriteLineException(err);
                err.StandardErrorMessage();
            }
        }

        /// <summary>
        /// Disposes the designer container only on an explicit dispose, then lets the base form
        /// release its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the viewer, docked to fill, and a top menu with Page Setup, Printer Setup, an
        /// Email dropdown of export formats, Send Now and Message. Inside the Email dropdown, Text
        /// opens a further Tab, Comma and Text submenu. Each item's Click is wired to its handler,
        /// and FormClosed is wired to the cleanup handler.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new ComponentResourceManager(typeof(frmViewerEmail));
            crystalReportViewer1 = new CrystalReportViewer();
            menuStrip1 = new MenuStrip();
            pageSetupToolStripMenuItem = new ToolStripMenuItem();
            printerSetupToolStripMenuItem = new ToolStripMenuItem();
            emailToolStripMenuItem = new ToolStripMenuItem();
            crystalReportToolStripMenuItem = new ToolStripMenuItem();
            excelToolStripMenuItem = new ToolStripMenuItem();
            excelDataToolStripMenuItem = new ToolStripMenuItem();
            rTFToolStripMenuItem = new ToolStripMenuItem();
            wordToolStripMenuItem = new ToolStripMenuItem();
            textToolStripMenuItem = new ToolStripMenuItem();
            tabToolStripMenuItem = new ToolStripMenuItem();
            commaToolStripMenuItem = new ToolStripMenuItem();
            textToolStripMenuItem1 = new ToolStripMenuItem();
            pDFToolStripMenuItem = new ToolStripMenuItem();
            sendNowToolStripMenuItem = new ToolStripMenuItem();
            messageToolStripMenuItem = new ToolStripMenuItem();
            printDialog1 = new PrintDialog();
            pageSetupDialog1 = new PageSetupDialog();
            menuStrip1.SuspendLayout();
            SuspendLayout();
            //
            // crystalReportViewer1
            //
            crystalReportViewer1.ActiveViewIndex = -1;
            crystalReportViewer1.BorderStyle = BorderStyle.FixedSingle;
            crystalReportViewer1.Cursor = Cursors.Default;
            crystalReportViewer1.Dock = DockStyle.Fill;
            crystalReportViewer1.Location = new Point(0, 24);
            crystalReportViewer1.Name = "crystalReportViewer1";
            crystalReportViewer1.Size = new Size(1024, 678);
            crystalReportViewer1.TabIndex = 0;
            crystalReportViewer1.Load += crystalReportViewer1_Load;
            //
            // menuStrip1
            //
            menuStrip1.Items.AddRange(new ToolStripItem[]
            {
                pageSetupToolStripMenuItem,
                printerSetupToolStripMenuItem,
                emailToolStripMenuItem,
                sendNowToolStripMenuItem,
                messageToolStripMenuItem
            });
            menuStrip1.Location = new Point(0, 0);
            menuStrip1.Name = "menuStrip1";
            menuStrip1.Size = new Size(1024, 24);
            menuStrip1.TabIndex = 1;
            menuStrip1.Text = "menuStrip1";
            //
            // pageSetupToolStripMenuItem
            //
            pageSetupToolStripMenuItem.Image = Properties.Resources.Field_NotePresent;
            pageSetupToolStripMenuItem.Name = "pageSetupToolStripMenuItem";
            pageSetupToolStripMenuItem.Size = new Size(94, 20);
            pageSetupToolStripMenuItem.Text = "Page Setup";
            pageSetupToolStripMenuItem.Click += PageSetupToolStripMenuItem_Click;
            //
            // printerSetupToolStripMenuItem
            //
            printerSetupToolStripMenuItem.Image = Properties.Resources.Toolbar_Print;
            printerSetupToolStripMenuItem.Name = "printerSetupToolStripMenuItem";
            printerSetupToolStripMenuItem.Size = new Size(103, 20);
            printerSetupToolStripMenuItem.Text = "Printer Setup";
            printerSetupToolStripMenuItem.Click += PrinterSetupToolStripMenuItem_Click;
            //
            // emailToolStripMenuItem
            //
            emailToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[]
            {
                crystalReportToolStripMenuItem,
                excelToolStripMenuItem,
                excelDataToolStripMenuItem,
                rTFToolStripMenuItem,
                wordToolStripMenuItem,
                textToolStripMenuItem,
                pDFToolStripMenuItem
            });
            emailToolStripMenuItem.Image = Properties.Resources.icons8_New_Message_50;
            emailToolStripMenuItem.Name = "emailToolStripMenuItem";
            emailToolStripMenuItem.Size = new Size(64, 20);
            emailToolStripMenuItem.Text = "Email";
            //
            // crystalReportToolStripMenuItem
            //
            crystalReportToolStripMenuItem.Name = "crystalReportToolStripMenuItem";
            crystalReportToolStripMenuItem.Size = new Size(148, 22);
            crystalReportToolStripMenuItem.Text = "Crystal Report";
            crystalReportToolStripMenuItem.Click += CrystalReportToolStripMenuItem_Click;
            //
            // excelToolStripMenuItem
            //
            excelToolStripMenuItem.Name = "excelToolStripMenuItem";
            excelToolStripMenuItem.Size = new Size(148, 22);
            excelToolStripMenuItem.Text = "Excel";
            excelToolStripMenuItem.Click += ExcelToolStripMenuItem_Click;
            //
            // excelDataToolStripMenuItem
            //
            excelDataToolStripMenuItem.Name = "excelDataToolStripMenuItem";
            excelDataToolStripMenuItem.Size = new Size(148, 22);
            excelDataToolStripMenuItem.Text = "Excel Data";
            excelDataToolStripMenuItem.Click += ExcelRecordsToolStripMenuItem_Click;
            //
            // rTFToolStripMenuItem
            //
            rTFToolStripMenuItem.Name = "rTFToolStripMenuItem";
            rTFToolStripMenuItem.Size = new Size(148, 22);
            rTFToolStripMenuItem.Text = "RTF";
            rTFToolStripMenuItem.Click += RTFToolStripMenuItem_Click;
            //
            // wordToolStripMenuItem
            //
            wordToolStripMenuItem.Name = "wordToolStripMenuItem";
            wordToolStripMenuItem.Size = new Size(148, 22);
            wordToolStripMenuItem.Text = "Word";
            wordToolStripMenuItem.Click += WordToolStripMenuItem_Click;
            //
            // textToolStripMenuItem
            //
            textToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[]
            {
                tabToolStripMenuItem,
                commaToolStripMenuItem,
                textToolStripMenuItem1
            });
            textToolStripMenuItem.Name = "textToolStripMenuItem";
            textToolStripMenuItem.Size = new Size(148, 22);
            textToolStripMenuItem.Text = "Text";
            //
            // tabToolStripMenuItem
            //
            tabToolStripMenuItem.Name = "tabToolStripMenuItem";
            tabToolStripMenuItem.Size = new Size(117, 22);
            tabToolStripMenuItem.Text = "Tab";
            tabToolStripMenuItem.Click += TabToolStripMenuItem_Click;
            //
            // commaToolStripMenuItem
            //
            commaToolStripMenuItem.Name = "commaToolStripMenuItem";
            commaToolStripMenuItem.Size = new Size(117, 22);
            commaToolStripMenuItem.Text = "Comma";
            commaToolStripMenuItem.Click += CommaToolStripMenuItem_Click;
            //
            // textToolStripMenuItem1
            //
            textToolStripMenuItem1.Name = "textToolStripMenuItem1";
            textToolStripMenuItem1.Size = new Size(117, 22);
            textToolStripMenuItem1.Text = "Text";
            textToolStripMenuItem1.Click += TextToolStripMenuItem_Click;
            //
            // pDFToolStripMenuItem
            //
            pDFToolStripMenuItem.Name = "pDFToolStripMenuItem";
            pDFToolStripMenuItem.Size = new Size(148, 22);
            pDFToolStripMenuItem.Text = "PDF";
            pDFToolStripMenuItem.Click += PDFToolStripMenuItem_Click;
            //
            // sendNowToolStripMenuItem
            //
            sendNowToolStripMenuItem.Image = Properties.Resources.icons8_Send_Email_50;
            sendNowToolStripMenuItem.Name = "sendNowToolStripMenuItem";
            sendNowToolStripMenuItem.Size = new Size(89, 20);
            sendNowToolStripMenuItem.Text = "Send Now";
            sendNowToolStripMenuItem.Click += SendNowToolStripMenuItem_Click;
            //
            // messageToolStripMenuItem
            //
            messageToolStripMenuItem.Image = Properties.Resources.Toolbar_Open;
            messageToolStripMenuItem.Name = "messageToolStripMenuItem";
            messageToolStripMenuItem.Size = new Size(81, 20);
            messageToolStripMenuItem.Text = "Message";
            messageToolStripMenuItem.Click += MessageToolStripMenuItem_Click;
            //
            // printDialog1
            //
            printDialog1.UseEXDialog = true;
            //
            // frmViewerEmail
            //
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(1024, 702);
            Controls.Add(crystalReportViewer1);
            Controls.Add(menuStrip1);
            Icon = (Icon) resources.GetObject("$this.Icon");
            MainMenuStrip = menuStrip1;
            Name = "frmViewerEmail";
            Text = "Example Systems, Inc. - Crystal Report Viewer";
            FormClosed += frmViewerEmail_FormClosed;
            menuStrip1.ResumeLayout(false);
            menuStrip1.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
