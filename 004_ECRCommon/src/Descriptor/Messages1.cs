/*
 * Declares the enumerations shared across the reporting code: company data fields, export formats,
 * report kinds, destinations, mail clients, parameter kinds, run modes and a product code. Several
 * enums add alias members that reuse an earlier member's value, so an alias and its original are
 * the same value.
 */
using System;
using ECR.Common.Descriptor;

namespace ECR.Common.Descriptor {
  public enum CompanyFieldTypes {
    CompanyName = 0,
    CompanyID = 1,
    CompanyDatabaseName = 2,
    CompanyUserDefined1 = 3,
    CompanyUserDefined2 = 4,
    CompanyPhone1 = 5,
    CompanyPhone2 = 6,
    CompanyPhone3 = 7,
    CompanyFax = 8,
    CompanyAddress1 = 9,
    CompanyAddress2 = 10,
    CompanyAddress3 = 11,
    CompanyCity = 12,
    CompanyState = 13,
    CompanyZip = 14
  }

  public enum CrystalOutputTypes {
    Crystal = 1,
    Excel = 2,
    ExcelData = 3,
    PDF = 4,
    RTF = 5,
    Text = 6,
    Word = 7,
    XML = 8,
    Tab = 9,
    Comma = 10,
    // Names the callers use for the same codes.
    CrystalReport = Crystal,
    ExcelRecords = ExcelData,
    Pdf = PDF,
    Rtf = RTF,
    Xml = XML,
    Text_Tab_Separated = Tab,
    CSV = Comma,
    OutputTypeTIFF = Crystal,
    OutputTypeCSV = Comma
  }

  public enum CrystalReportTypes {
    None = 0,
    SopInvoice = 1,
    SopHistInvoice = 2,
    ReceivablesStatement = 3,
    PurchaseOrder = 4,
    BankReconciliation = 5,
    AdjustmentsReport = 6,
    MarkedTransactions = 7,
    OutstandingTransactions = 8,
    LinkedTransactions = 9,
    BankTransactions = 10,
    BankMiscReport1 = 11,
    BankMiscReport2 = 12,
    ReconciliationReport = BankReconciliation,
    LinkedItemsReport = LinkedTransactions
  }

  public enum DestinationTypes {
    Screen = 0,
    eMail = 1,
    File = 2,
    Printer = 3,
    Preview = Screen,
    Email = eMail,
    DestinationEmail = eMail,
    DestinationFile = File
  }

  public enum EmailClientTypes {
    SMTP = 0,
    Outlook = 1,
    Smtp = SMTP,
    UseSMTP = SMTP,
    SmtpClient = SMTP
  }

  /// <summary>
  /// The values are explicit and non-contiguous, so declaration order says nothing about numeric
  /// order.
  /// </summary>
  public enum ParmTypes {
    DateField = 9,
    DateTimeField = 15,
    NumberField = 6,
    TimeField = 10,
    BooleanField = 8,
    CurrencyField = 7,
    StringField = 11
  }

  /// <summary>
  /// These members are bit flags: ExportEmail is 2 | 4 = 6, so HasFlag(Export) and HasFlag(Email)
  /// are both true for it. HasFlag(None) is true for any value.
  /// </summary>
  [Flags]
  public enum RunReportModeTypes {
    None = 0,
    View = 1,
    Export = 2,
    Email = 4,
    Preview = 8,
    SelectPrinter = 16,
    ParameterizedStringData = 32,
    DontRunViewerMode = None,
    RunViewerMode = View,
    ExportEmail = Export | Email
  }

  public enum ProductNameTypes {
    ezBankReconcilation = 7096,
    EzBankRec = ezBankReconcilation
  }


}
