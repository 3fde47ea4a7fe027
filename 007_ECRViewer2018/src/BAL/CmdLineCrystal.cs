/*
 * Exports a loaded Crystal report to a disk file and then delivers that file, for callers that run
 * without user interaction. The constructors fill the export settings (output type, destination
 * type, file name, document data) from a report master record or from command-line style
 * arguments, and the third constructor also loads the report. ExportReport turns the stored output
 * type into a Crystal export format and writes the file only when the report has records. It
 * rewrites tab-separated output without field quotes, then passes the file to HandleReport, which
 * sends it by SMTP or Outlook or hands it to the viewer. The methods share state through
 * base-class members such as ReportDocument, FileName, DestinationType, EmailOptions and viewer;
 * most methods log failures and rethrow, while RunReport and LoadReport turn them into ErrHandler
 * results.
 */
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using Microsoft.Office.Interop.Outlook;
using Microsoft.VisualBasic.FileIO;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Mail;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using EvtaNex.Authentication;
using ECR.Common.Descriptor;
using ECR.DataModel;
using ECR.DataModel.Models;
using EvtaNex.Common.Descriptor;
using EvtaNex.ErrHandler;
using EvtaNex.Shared;
using EvtaNex.Logging;
using EvtaNex.SMTP;
using Attachment = System.Net.Mail.Attachment;
using Exception = System.Exception;
using Messages = ECR.Common.Descriptor.Messages;
using EvtaNex;

namespace ECRViewer2018.BAL
{
    /// <summary>
    /// Builds on CRViewer2018 but sets RunReportMode to DontRunViewerMode in every constructor, so
    /// export and mail delivery run without the viewer window unless a caller changes that mode
    /// later.
    /// </summary>
    public class CmdLineCrystal: CRViewer2018,IDisposable
    {
        /// <summary>
        /// Minimal constructor that only passes email options to the base; export settings such as
        /// OutputType and FileName must be set by the caller before ExportReport is used.
        /// </summary>
        public CmdLineCrystal(EmailOptions emailOptions = null) : base(emailOptions)
        {
            Logger.WriteLine($"Starting {MethodBase.GetCurrentMethod().Name} {MethodBase.GetCurrentMethod().DeclaringType}");
            try
            {
					// ShowViewer checks RunReportMode for the RunViewerMode flag and returns early
					// without it, so this setting keeps HandleReport from opening a window.
					RunReportMode = RunReportModeTypes.DontRunViewerMode;
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex);
                throw;
            }
        }

        /// <summary>
        /// Takes its export settings from the report master record, while the base constructor
        /// receives the connection, report, company and parameters. The smtp argument is not stored
        /// here, so it must be passed again to RunReport or ExportReport.
        /// </summary>
        public CmdLineCrystal(IConnection connClass, ReportDocument reportDocument, CompanyClass company, Dictionary<string, object> parms, Smtp smtp,
            TWO04905 cryReportMaster, bool logOnToReport, DestinationTypes destinationType, bool deleteFileOnExit, EmailOptions emailOptions = null) :
            base(connClass, reportDocument, company, parms, logOnToReport, emailOptions)
        {
            Logger.WriteLine(
                $"Starting - {MethodBase.GetCurrentMethod().Name} Class {MethodBase.GetCurrentMethod().DeclaringType}");
			// The base constructor has already run with the other arguments by the time this check
			// can reject a null master record.
			if (cryReportMaster == null)
			{
				throw new ArgumentNullException(nameof(cryReportMaster));
			}
			
            RunReportMode = RunReportModeTypes.DontRunViewerMode;
            // The short format code is converted to CrystalOutputTypes and kept as the enum's
            // string form; the public ExportReport converts that string back before choosing the
            // export format.
            OutputType = cryReportMaster.EmailDocumentFormat.ToEnumValue<CrystalOutputTypes, short>().ToString();
			
            // A missing destination file becomes an empty string rather than null, so the later
            // Path and File calls on FileName get a string.
            FileName = cryReportMaster.Crystal_Destination_File == null ? string.Empty : cryReportMaster.Crystal_Destination_File.Trim();
            DestinationType = (int) destinationType;
            // Writes into the EmailOptions object held by the base class, so the flag travels with
            // the rest of the email settings.
            EmailOptions.DeleteFileOnExit = deleteFileOnExit;
        }

        /// <summary>
        /// Command-line style constructor: it validates the output type, the destination type and
        /// the file name before it loads the report, so an invalid argument throws before any
        /// report file is opened. Output type and destination type arrive as a numeric string and
        /// an int.
        /// </summary>
        public CmdLineCrystal(IConnection connClass, string crystalReportSource, string outputType, int destinationType,
            string fileName, string controlID, string documentID, DateTime date, EmailOptions emailOptions = null, CompanyClass companyData = null):base(emailOptions, companyData)
        {
            Logger.WriteLine(
                $"Starting - {MethodBase.GetCurrentMethod().Name} Class {MethodBase.GetCurrentMethod().DeclaringType}");
            if (connClass == null)
            {
                throw new ArgumentNullException(nameof(ConnClass));
            }
            if (string.IsNullOrEmpty(outputType))
            {
                throw new ArgumentNullException(nameof(outputType));
            }

            // The output type must be numeric text such as "4"; words or symbols are rejected here
            // before the enum conversion is tried.
            if (!outputType.IsNumeric())
            {
                throw new InvalidArgumentException(nameof(outputType), EngineExceptionErrorID.OutOfRangeValueWouldResultToTruncatedValue);
            }
            
            try
            {
                // Any failure to map the number onto CrystalOutputTypes is reported as
                // ArgumentOutOfRangeException. The message names the TIFF and CSV members as the
                // ends of the valid range.
                OutputType = outputType.ToEnumValue<CrystalOutputTypes,string>().ToString();
            }
            catch (Exception)
            {
                throw new ArgumentOutOfRangeException(nameof(outputType), outputType,
                    $"valid range is between {CrystalOutputTypes.OutputTypeTIFF} and {CrystalOutputTypes.OutputTypeCSV}");
            }

            try
            {
                // The int is mapped onto DestinationTypes, and a failed mapping becomes
                // ArgumentOutOfRangeException with the email and file members named as the range
                // limits.
                DestinationType = (int)destinationType.ToEnumValue<DestinationTypes, int>();
            }
            catch (Exception  )
            {
                throw new ArgumentOutOfRangeException(nameof(destinationType), destinationType,
                    $"valid range is between {DestinationTypes.DestinationEmail} and {DestinationTypes.DestinationFile}");
            }
            

            // Only the file destination demands a file name; email destinations may leave it null,
            // and it then becomes an empty string below.
            if (destinationType.ToEnumValue<DestinationTypes,int>() == DestinationTypes.DestinationFile && string.IsNullOrEmpty(fileName))
		     {
			    throw new ArgumentNullException(nameof(fileName));
		     }
            EmailOptions.DocumentID = documentID;
            EmailOptions.ControlID = controlID;
            DocDate = date;
            // Fixed date pattern of month, day, year, hours, minutes and seconds, stored beside
            // DocDate for use by the base class.
            DateFormat = "MMddyyyyHHmmss";
            FileName = fileName ?? string.Empty;

            // Calls the two-argument LoadReport that takes the report path, not the three-argument
            // overload below, which also exports.
            LoadReport(connClass, crystalReportSource);
        }

        /// <summary>
        /// Runs the export with the current settings and turns the outcome into an ErrHandler:
        /// ErrNumber 0 on success, or CouldNotRunReport with the report file name and exception
        /// message. Failures from ExportReport do not propagate past this method.
        /// </summary>
        public virtual ErrHandler RunReport(Smtp smtp)
        {
            Logger.WriteLine(string.Format("{0}, {1}, {2}", EvtaNex.Common.Descriptor.Messages.LogStartMethod, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType));
            try
            {
                ExportReport(smtp);

                return new ErrHandler {ErrNumber = 0};
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex);
                return new ErrHandler(ErrorNumbers.CouldNotRunReport, "Report: " + ReportDocument.FileName + "\r\n" + ex.Message);
            }
        }

        /// <summary>
        /// Loads the report, connects it to the database, fills company data and parameters, then
        /// exports and delivers it. Any failure after the argument checks comes back as ErrNumber
        /// -1 with the exception message instead of being thrown.
        /// </summary>
        public virtual ErrHandler LoadReport(IConnection connClass, ReportDocument reportDocument, Smtp smtp)
        {
            if (connClass == null)
            {
                throw new ArgumentException(nameof(connClass));
            }
            if (reportDocument == null)
            {
                throw new ArgumentNullException(nameof(reportDocument));
            }
            Logger.WriteLine(
                $"Starting - {MethodBase.GetCurrentMethod().Name} Class {MethodBase.GetCurrentMethod().DeclaringType}");
            try
            {
                // Only the file name of the passed ReportDocument is used; the report itself is
                // reloaded into this instance's own ReportDocument.
                CrystalReportSource = reportDocument.FileName;
                ConnClass = connClass;
                LogOnToDb = true;
                // The report must be loaded before the connection, company data and parameters are
                // applied, since those steps act on the loaded document.
                ReportDocument.Load(CrystalReportSource);
                SetConnectionForReport(ConnClass);
                PopulateCompanyData();
                LoadParms();
                // Export runs last so that the file is produced from the report with its
                // connection and parameters in place.
                ExportReport(smtp);

                return new ErrHandler { ErrNumber = 0 };
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex);
                return new ErrHandler { ErrNumber = -1, ErrMsg = ex.Message };
            }
        }

        /// <summary>
        /// Exports using the stored OutputType and returns FileName, the path the file was written
        /// to. When the report has no records, nothing is written, but the same path is still
        /// returned.
        /// </summary>
        public virtual string ExportReport(Smtp smtp)
        {
            Logger.WriteLine(
                $"Starting - {MethodBase.GetCurrentMethod().Name} Class {MethodBase.GetCurrentMethod().DeclaringType}");
            try
            {
				ExportReport(smtp, OutputType.ToEnumValue<CrystalOutputTypes,string>());
				return FileName;
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex);
                 throw;
            } 
        }

        /// <summary>
        /// Chooses the Crystal export format for the numeric output type, exports to FileName when
        /// the report has records, then hands the file to HandleReport. A report without records
        /// produces no file, no mail and no exception.
        /// </summary>
        private void ExportReport(Smtp smtp, CrystalOutputTypes outpType)
        {
            Logger.WriteLine(
                $"Starting - {MethodBase.GetCurrentMethod().Name} Class {MethodBase.GetCurrentMethod().DeclaringType}");
            try
            {
                var sendMailOptions = new SendMailOptions();
                // With no switch case matched (values outside 1 to 10), the export uses PDF with
                // null format options.
                var exportFormatType = ExportFormatType.PortableDocFormat;
                var exportDestinationOptions = new ExportOptions();
                var reportDocument = ReportDocument;
                var printOptions = reportDocument.PrintOptions;
				// Shared text settings: case 6 uses them as they are, and case 9 changes
				// LinesPerPage before using them.
				var textFormatOptions = new TextFormatOptions
				{
					CharactersPerInch = 12,
					LinesPerPage = 0
				};
                var exportFormatOptions = null as ExportFormatOptions;
                switch ((int)outpType)
                {
                    // Type 1 writes a native Crystal report file, using the PDF, RTF and Word
                    // option object as its format options.
                    case 1:
						 ExportOptions.CreateDiskFileDestinationOptions();
                        exportFormatOptions = ExportOptions.CreatePdfRtfWordFormatOptions();
                        exportFormatType = ExportFormatType.CrystalReport;
                        break;

                    case 2:
                        ExportOptions.CreateExcelFormatOptions();
                        exportFormatOptions = ExportOptions.CreateExcelFormatOptions();
                        exportFormatType = ExportFormatType.Excel;
                        break;

                    case 3:
                        ExportOptions.CreateExcelFormatOptions();
                        exportFormatOptions = ExportOptions.CreateExcelFormatOptions();
                        exportFormatType = ExportFormatType.ExcelRecord;
                        break;

                    case 4:
                        ExportOptions.CreatePdfFormatOptions();
                        exportFormatOptions = ExportOptions.CreatePdfRtfWordFormatOptions();
                        exportFormatType = ExportFormatType.PortableDocFormat;
                        break;

                    case 5:
                        ExportOptions.CreateEditableRTFExportFormatOptions();
                        exportFormatOptions = ExportOptions.CreateEditableRTFExportFormatOptions();
                        exportFormatType = ExportFormatType.EditableRTF;
                        break;

					case 6:
                        ExportOptions.CreateTextFormatOptions();
                        exportFormatOptions = textFormatOptions;
                        exportFormatType = ExportFormatType.Text;
                        break;

                    case 7:
                        ExportOptions.CreatePdfRtfWordFormatOptions();
                        exportFormatOptions = ExportOptions.CreatePdfRtfWordFormatOptions();
                        exportFormatType = ExportFormatType.WordForWindows;
                        break;

                    case 8:
                        ExportOptions.CreateXmlExportFormatOptions();
                        exportFormatOptions = ExportOptions.CreateXmlExportFormatOptions();
                        exportFormatType = ExportFormatType.Xml;
                        break;

                    // Type 9 writes tab-separated text, which StripQuotes rewrites after export to
                    // remove field quotes.
                    case 9:
                        ExportOptions.CreateTextFormatOptions();
                        textFormatOptions.LinesPerPage = -1;
                        exportFormatOptions = textFormatOptions;
                        exportFormatType = ExportFormatType.TabSeperatedText;
                        break;

                    case 10:
                        ExportOptions.CreateCharacterSeparatedValuesFormatOptions();
                        exportFormatOptions = ExportOptions.CreateCharacterSeparatedValuesFormatOptions();
                        exportFormatType = ExportFormatType.CharacterSeparatedValues;
                        break;
                }
                var exportOptions = new DiskFileDestinationOptions();
                // The mail options come from the base class's UpdateSendMailOptions, replacing the
                // empty object created above.
                sendMailOptions = UpdateSendMailOptions();
                exportOptions.DiskFileName = FileName;
                if (!string.IsNullOrEmpty(SelectionFormula))
                {
                    reportDocument.DataDefinition.RecordSelectionFormula = SelectionFormula;
                }
                // An email destination (1) with no recipients is switched to destination 2, so
                // HandleReport goes to ShowViewer instead of trying to send mail.
                if (string.IsNullOrEmpty(sendMailOptions.RecipientList) && DestinationType == 1)
                {
                    DestinationType = 2;
                }
                var hasRecords = reportDocument.HasRecords;
                // A bare file name such as "out.pdf" has no directory part, so it counts as an
                // existing folder and nothing is created.
                var folderExists = string.IsNullOrEmpty(Path.GetDirectoryName(FileName)) || Directory.Exists(Path.GetDirectoryName(FileName));
                // The folder is created only when there is data to write, so empty reports leave
                // the file system unchanged.
                if (!folderExists && hasRecords)
                {
                    Directory.CreateDirectory(Path.GetDirectoryName(FileName));
                }
                if (hasRecords)
                {
                    // Any older file at the target path is deleted before the export writes the
                    // new one.
                    if (File.Exists(exportOptions.DiskFileName))
                    {
                        File.Delete(exportOptions.DiskFileName);
                    }
                    sendMailOptions.ExportFormat = (short)exportFormatType;
                    sendMailOptions.DiskOptions = exportOptions;
                    // The report's own ExportOptions object receives the disk destination, the
                    // format options and the format type before Export runs.
                    exportDestinationOptions = ReportDocument.ExportOptions;
                    exportDestinationOptions.ExportDestinationOptions = exportOptions;
                    exportDestinationOptions.ExportFormatOptions = exportFormatOptions;
                    exportDestinationOptions.ExportFormatType = exportFormatType;
                    exportDestinationOptions.ExportDestinationType = ExportDestinationType.DiskFile;
                    reportDocument.Export(exportDestinationOptions);
                    // Only tab-separated output gets post-processed; the other formats are
                    // delivered as Crystal wrote them.
                    if ((int)outpType == 9)
                    {
                        StripQuotes(exportOptions.DiskFileName);
                    }
                    Console.WriteLine(string.Format(Messages.ReportFileSavedToParm2, FileName, CrystalReportSource));
                    Logger.WriteLine(Messages.ReportFileSavedToParm2, FileName, CrystalReportSource);
                    // HandleReport returns true or throws, so this branch turns an unexpected
                    // false into an exception that names the report.
                    if (!HandleReport(sendMailOptions, reportDocument, smtp))
                    {
                        throw new Exception(string.Format(Messages.ExceptionHandleReportParm1, CrystalReportSource));
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex);
                throw;
            }
        }

        /// <summary>
        /// Rewrites a tab-delimited file so that quoted fields lose their quotes and surrounding
        /// spaces. For example, the line "Smith, J" TAB " 12 " becomes Smith, J TAB 12. The result
        /// is built in a temporary file, which is then copied over the original and deleted.
        /// </summary>
        private void StripQuotes(string diskFileName)
        {
            try
            {
                Logger.WriteLine($"Starting - {MethodBase.GetCurrentMethod().Name} Class {MethodBase.GetCurrentMethod().DeclaringType}");
                var isFirstPrinted = true;
                var file = Path.GetTempFileName();
                using (var streamWriter = new StreamWriter(new FileStream(file, FileMode.Create, FileAccess.Write, FileShare.Delete)))
                {
                    using (var textFieldParser = new TextFieldParser(new FileStream(diskFileName, FileMode.Open, FileAccess.Read, FileShare.Read)))
                    {
                        // The tab is the only delimiter, and HasFieldsEnclosedInQuotes lets the
                        // parser strip quotes around fields that contain separators.
                        textFieldParser.SetDelimiters(new[] { '\t'.ToString() });
                        textFieldParser.TextFieldType = FieldType.Delimited;
                        textFieldParser.TrimWhiteSpace = true;
                        textFieldParser.HasFieldsEnclosedInQuotes = true;
                        var sb = new StringBuilder();
                        while (!textFieldParser.EndOfData)
                        {
                            sb.Clear();
                            // Reset for each record, so that every rebuilt line starts without a
                            // leading tab.
                            isFirstPrinted = true;
                            var fieldList = textFieldParser.ReadFields();
                            foreach (var fieldActual in fieldList)
                            {
                                if (isFirstPrinted)
                                {
                                    sb.Append(fieldActual);
                                    isFirstPrinted = false;
                                }
                                else
                                {
                                    sb.Append('\t');
                                    sb.Append(fieldActual);
                                }
                            }
                            streamWriter.WriteLine(sb.ToString());
                        }
                    }
                    // The writer is closed before the copy so that all rewritten lines are flushed
                    // to the temporary file.
                    streamWriter.Close();
                }
                // Overwriting with a copy keeps the original path and name, so the file later
                // attached to mail is the cleaned version.
                File.Copy(file, diskFileName, true);
                File.Delete(file);
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex);
                throw;
            }
        }

        /// <summary>
        /// Routes the exported file by destination. For destination 1 with the SMTP client, it
        /// sends at once when AutoSendEmail is set and otherwise goes to the viewer; any other
        /// email client goes through Outlook. Every other destination goes to ShowViewer, which
        /// does nothing in DontRunViewerMode. It returns true or throws.
        /// </summary>
        private bool HandleReport(SendMailOptions sendMailOptions, ReportDocument reportSource, Smtp smtp)
        {
            Logger.WriteLine($"Starting - {MethodBase.GetCurrentMethod().Name} Class {MethodBase.GetCurrentMethod().DeclaringType}");
            try
            {
                viewer.DiskFileDestinationOptions = sendMailOptions.DiskOptions;
                // The viewer is told to delete the exported file unless the mail options ask to
                // keep it on disk.
                viewer.DeleteDestinationFile = (!sendMailOptions.SaveToFile);
                if (DestinationType == 1)
                {
                    if (EmailOptions.EmailClient == EmailClientTypes.UseSMTP)
                    {
                        if (sendMailOptions.AutoSendEmail)
                        {
                            // Passing false for silentMode lets the SMTP sender show message boxes
                            // on success and on failure.
                            SendMailOutSMTP(sendMailOptions, smtp,false);
                            reportSource.Clone();
                            // The report is disposed after an automatic SMTP send, so this
                            // instance's ReportDocument cannot be exported again afterwards.
                            reportSource.Dispose();
                        }
                        else
                        {
                            ShowViewer(sendMailOptions, smtp);
                        }
                    }
                    else
                    {
                        // Outlook is used for any email client other than SMTP, whatever the
                        // AutoSendEmail setting; SendMailOutOutLook itself decides whether to
                        // send, save a draft or display the item.
                        SendMailOutOutLook(sendMailOptions,false);
                    }
                }
                else
                {
                    ShowViewer(sendMailOptions, smtp);
                }

                return true;
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex);
                throw;
            }
        }

        /// <summary>
        /// Opens the viewer window on the current report, and only when RunReportMode has the
        /// RunViewerMode flag. Before showing the report, it applies the selection formula and
        /// title, and it refreshes saved data when DiscardSavedData is set.
        /// </summary>
        public virtual void ShowViewer( SendMailOptions sendMailOptions, Smtp smtp)
        {
            Logger.WriteLine(
                $"Starting - {MethodBase.GetCurrentMethod().Name} Class {MethodBase.GetCurrentMethod().DeclaringType}");
			try
			{
				if (!RunReportMode.HasFlag(RunReportModeTypes.RunViewerMode))
				{
					return;
				}
				if (!string.IsNullOrEmpty(SelectionFormula))
				{
					ReportDocument.DataDefinition.RecordSelectionFormula = SelectionFormula;
				}
				if (!string.IsNullOrEmpty(ReportTitle))
				{
					ReportDocument.SummaryInfo.ReportTitle = ReportTitle;
				}
				// The refresh happens only when the report carries saved data and the caller asked
				// to discard it, so the viewer queries fresh records.
				if (DiscardSavedData && ReportDocument.HasSavedData)
				{
					ReportDocument.Refresh();
				}
				viewer.SendMailOptions = sendMailOptions;
				viewer.SMTP = smtp;
				// The viewer gets its own clone of the connection, which must be a Connection
				// instance or the cast throws.
				viewer.ConnClass = (Connection)ConnClass.Clone();
				viewer.ReportSource = ReportDocument;
				// Parameter values are reused on refresh, so the user is not asked for them again
				// when the viewer reloads the report.
				viewer.crystalReportViewer1.ReuseParameterValuesOnRefresh = true;
				viewer.Show();
				viewer.Refresh();

			}
			catch (Exception e)
			{
				Logger.WriteLineException(e);
				throw;
			}
        }

        /// <summary>
        /// Delivers the exported file through a new Outlook mail item over COM. With AutoSendEmail
        /// it sends (unless DebugFakeSend) and deletes the file unless SaveToFile is set; otherwise
        /// it saves a draft or displays the item. Every attempt appends a success or failure line
        /// to EmailSendLogLocation, and errors are rethrown after logging.
        /// </summary>
        public static void SendMailOutOutLook(SendMailOptions sendMailOptions, bool silentMode = true)
        {
            Logger.WriteLine(
                $"Starting - {MethodBase.GetCurrentMethod().Name} Class {MethodBase.GetCurrentMethod().DeclaringType}");
            try
            {
                        var Obj_Outlook = new Microsoft.Office.Interop.Outlook.Application();
                        var oItem = (MailItem)Obj_Outlook.CreateItem(OlItemType.olMailItem);

                oItem.Subject = sendMailOptions.Subject;
                oItem.To = sendMailOptions.RecipientList;
                oItem.CC = sendMailOptions.CarbonCopyList;
                oItem.BCC = sendMailOptions.BlindCarbonCopyList;
                // The body text is wrapped in minimal HTML tags without escaping, so any markup in
                // MailBodyMessage is rendered.
                oItem.HTMLBody = string.Format("<HTML><BODY>{0}</BODY></HTML>", sendMailOptions.MailBodyMessage);
                // The file is attached by value, and its display name is the bare file name
                // without the folder.
                oItem.Attachments.Add(sendMailOptions.DiskOptions.DiskFileName.Trim(), OlAttachmentType.olByValue, 1 ,Path.GetFileName(sendMailOptions.DiskOptions.DiskFileName));

                if (sendMailOptions.AutoSendEmail)
                {
                    if (!sendMailOptions.DebugFakeSend)
                    {
                        oItem.Send();
                    }
                    if (!sendMailOptions.SaveToFile)
                    {
                        File.Delete(sendMailOptions.DiskOptions.DiskFileName);
                    }
                }
                else if (sendMailOptions.SaveEmailAsDraft)
                {
                    oItem.Save();
                }
                else
                {
                    oItem.Display();
                }
                // The success line is also written when the item was only saved as a draft or
                // displayed, not sent.
                File.AppendAllText(sendMailOptions.EmailSendLogLocation, string.Format(Messages.ReportMailSentParm2, sendMailOptions.ControlID, sendMailOptions.RecipientList));
            }

            catch (Exception ex)
            {
                File.AppendAllText(sendMailOptions.EmailSendLogLocation, string.Format(Messages.ReportSendFailureParm2, sendMailOptions.ControlID, sendMailOptions.RecipientList));

                Logger.WriteLineException(ex);
                if (!silentMode)
                {
                 // Only non-silent callers get a message box; the exception is rethrown either
                 // way.
                 MessageBox.Show(string.Format(Messages.ExceptionGeneralParm2, ex.Message, MethodBase.GetCurrentMethod().Name));   
                }
                throw;
            }

        }

        public static void SendMailOutSMTP(SendMailOptions sendMailOptions, Smtp smtp, bool silentMode = true)
        {
            Logger.WriteLine(
                $"Starting - {MethodBase.GetCurrentMethod().Name} Class {MethodBase.GetCurrentMethod().DeclaringType}");
            try
            {
                if (smtp.Server == null)
                {
                    throw new ArgumentNullException("smtp server");
                }
				using(var mail = new MailMessage())
				{
	                mail.Subject = sendMailOptions.Subject;
	                // Count() here counts the characters of the string, so a list is processed
	                // only when it is non-empty.
	                if (sendMailOptions.RecipientList.Count() != 0)
	                {
	                    foreach (var address in sendMailOptions.RecipientList.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
	                    {
	                        mail.To.Add(address);
	                    }
	                }
	                if (sendMailOptions.BlindCarbonCopyList.Count() != 0)
	                {
	                    foreach (var address in sendMailOptions.BlindCarbonCopyList.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
	                    {
	                        mail.Bcc.Add(address);
	                    }
	                }
	                if (sendMailOptions.CarbonCopyList.Count() != 0)
	                {
	                    foreach (var address in sendMailOptions.CarbonCopyList.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
	                    {
	                        mail.CC.Add(address);
	                    }
	                }
	                // The sender address comes from the SMTP settings, not from the mail options.
	                mail.From = new MailAddress(smtp.SentFrom);
	                mail.IsBodyHtml = true;
	                mail.Body = sendMailOptions.MailBodyMessage;
	                mail.Attachments.Add(new Attachment(sendMailOptions.DiskOptions.DiskFileName));
	                var client = new SmtpClient(smtp.Server)
	                {
	                    EnableSsl = smtp.EnableSSL,
	                    Credentials = new System.Net.NetworkCredential(smtp.User, smtp.Password.ConvertToUnsecureString()),
	                    Port = smtp.Port
	                };
	                // DebugFakeSend skips only the network send; the message is still built and
	                // the send is still logged as successful.
	                if (!sendMailOptions.DebugFakeSend)
	                {
	                    client.Send(mail);
	                }
					// Disposing the attachments releases the handle on the exported file, so later
					// code can delete or overwrite it.
					mail.Attachments.Dispose();
				}
                File.AppendAllText(sendMailOptions.EmailSendLogLocation, string.Format(Messages.SendMailMessageParm2, sendMailOptions.ControlID, sendMailOptions.RecipientList));
                // The success message box appears only for non-silent callers, such as
                // HandleReport, which passes false.
                if (!silentMode)
                    MessageBox.Show(string.Format(Messages.ReportMailSentParm2, sendMailOptions.RecipientList, sendMailOptions.DiskOptions.DiskFileName), Messages.CaptionEmailSent,
                        MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                // The failure line is appended before the exception is logged and rethrown, so the
                // send log records every failed attempt.
                File.AppendAllText(sendMailOptions.EmailSendLogLocation, string.Format(Messages.ReportSendFailureParm2, sendMailOptions.ControlID, sendMailOptions.RecipientList));

                Logger.WriteLineException(ex);
                if (!silentMode)
                {
                    MessageBox.Show(string.Format(Messages.ExceptionGeneralParm2, ex.Message, MethodBase.GetCurrentMethod().Name));
                }
                throw;
            }
        }
    }
}
