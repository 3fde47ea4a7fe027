/*
 * Holds shared text as public static mutable strings: dialog captions, email and exception message
 * templates, SQL and Crystal selection fragments, and database column names. Templates are filled
 * with string.Format, so a caller must pass one argument per placeholder index up to the highest
 * one, or Format throws. Most SQL fragments take two table names in {0} and {1}, and they fit
 * together as a select, a join, a where clause and a group by.
 */
using System;
using ECR.Common.Descriptor;

namespace ECR.Common.Descriptor {
  public static class Messages {

    /// <summary>
    /// This property has no initializer, so it is null until a caller assigns it.
    /// </summary>
    public static string ExceptionReconReserveFailed { get; set; }

    // --- Captions
    public static string CaptionEmailSent = "Email sent";
    public static string CaptionError = "Error";

    // --- Email
    public static string ReportMailSentParm2 = "=== Mail Sent ===  Email Sent to {0} for report {1}.\r\n";
    /// <summary>
    /// Unlike the other three email templates, this one ends without a CRLF, so text written after
    /// it continues on the same line.
    /// </summary>
    public static string ReportFileSavedToParm2 = "File saved to {0} for report: {1}.";
    public static string ReportSendFailureParm2 = "eMail for {0} failed to be sent to: {1}.\r\n";
    public static string SendMailMessageParm2 = "eMail sent for # {0} was sent to: {1}.\r\n";

    // --- Exceptions
    public static string ExceptionGeneralParm2 = "Error: {0} in method: {1}";
    public static string ExceptionExistingAlreadyParm1 = "Error moving record from FA01100 to sbs_fa_import_master.  FA_Post_Index {0} already exists in the destination table.";
    public static string ExceptionCopyToErrorParm1 = "Error in CopyTo from object to object: {0}";
    public static string ExceptionMissingData = "This would result in an empty data set.";
    public static string ExceptionLookupHandlerNull = "Lookup handler was called, but LookupHandler ReturnValues was null.";
    public static string ExceptionInvalidEntryParm1 = "{0} is an invalid entry.  Please try again.";
    public static string ExceptionEconnect = "Error processing xml document in eConnect: \r\n{0}";
    public static string ExceptionEconnectTwoParms = "+++ Error processing document {0}.  Error Message: {1}";
    public static string ExceptionHandleReportParm1 = "Error determining where to output report: {0}";
    public static string ExceptionValidationFailure = "Validation failure.  Please correct the errored items.";
    public static string ExceptionValidationFailureParm2 = "Validation failure: You have {0} records that do not meet validation. \r\n{1}";
    public static string ExceptionTempSaveError = "An attempt was made to save to the sbs_fa_import_temp table but the existing record was not there as expected.";
    public static string ExceptionCloseLookupWindow = "The lookup window is already open.  Please close and try again.";
    public static string ExceptionCopyToAccountMissingSegments = "The Copy To account number is missing values";
    public static string ExceptionAccountMissing = "The interest account number is missing values";
    public static string ExceptionSelectedExistingNonAllocAccount = "The Account you selected from copy to is an existing non-allocation account.  You cannot proceed.";
    public static string ExceptionInvalidCopyFromAccount = "The copy from account is invalid.";
    public static string ExceptionEmptyChildren = "There are no allocation distribution children.  Process aborted.";
    public static string ExceptionSameAccount = "You have indicated the same account for copy from and copy to.  Process aborted.";
    public static string ExceptionInvalidCheckbookIDValue = "Invalid Checkbook ID";
    public static string ExceptionOutputTypeInvalidParm1 = "File output type is invalid: {0}";
    public static string CommandLineInvalidAccess = "The report source is set but the report document is not loaded.";
    public static string ExceptionOutOfRangeInParm2 = "Out of Range in switch statment: {0} in {1}";
    public static string ExceptionCrViewerParm2 = "Error printing report {0} with error: {1}";
    public static string ExceptionLog = "Error: {0}\r\nStack Trace: {1} \r\nInnerException {2}";
    public static string ExceptionInvalidReconNumber = "Invalid Recon Number";
    public static string ExceptionReconInProgress = "There is a Dynamics GP Reconciliation already in progress." +
                                                    "You must either complete the Dynamics GP Reconciliation or delete it.";

    public static string EDocumentComments = "TWO_eDocuments_Comments";

    public static string RGeInvoiceSource = "RG_eInvoiceSource";

    /// <summary>
    /// Joins table {0} to table {1}, aliased by its own name, matching the customer number to
    /// EmailCardID. The template has no WHERE, so a where fragment goes after it.
    /// </summary>
    public static string SqlReportSelectParm2 = "select [{1}].Crystal_Source_file from [{0}] join [{1}] [{1}] on [{0}].CUSTNMBR = [{1}].EmailCardID";
    /// <summary>
    /// Starts with a space so it can be concatenated straight after a select that names [{0}].
    /// </summary>
    public static string SqlReportJoinParm2 = " join [{1}] [{1}] on [{0}].CUSTNMBR = [{1}].EmailCardID";
    /// <summary>
    /// Begins with a space and the WHERE keyword. The template wraps {2} through {6} in single
    /// quotes, so callers pass bare values; with T, R and B1 as {0}, {1} and {2}, it starts WHERE
    /// [T].[BACHNUMB] = 'B1'.
    /// </summary>
    public static string SqlReportSelectWhereParm7 = " WHERE [{0}].[BACHNUMB] = '{2}' AND [{0}].[BCHSOURC] = '{3}' and [{1}].[default_report] = '{4}' " +
                                                     "and [{1}].[RPRTNAME] = '{5}' AND [{1}].[EmailDictionaryID] = '{6}'";
    /// <summary>
    /// These are the same conditions as the Parm7 clause, without the WHERE keyword, plus a
    /// report-type test. {7} is not quoted, so it expects a number such as 1.
    /// </summary>
    public static string SqlCustomersForReportsWhereParm8 = "[{0}].[BACHNUMB] = '{2}' AND [{0}].[BCHSOURC] = '{3}' and [{1}].[default_report] = '{4}' " +
                                                     "and [{1}].[RPRTNAME] = '{5}' AND [{1}].[EmailDictionaryID] = '{6}' AND [{1}].crystal_report_type = {7}";

    /// <summary>
    /// {0} is the table, {1} the batch number and {2} the source: T, B1 and S give [T].[BACHNUMB] =
    /// 'B1' AND [T].[BCHSOURC] = 'S'.
    /// </summary>
    public static string SqlNotCustomersForReportsWhereParm3 = "[{0}].[BACHNUMB] = '{1}' AND [{0}].[BCHSOURC] = '{2}'";

    /// <summary>
    /// Every column a select lists alongside this GROUP BY must be one of these three for the query
    /// to be valid SQL.
    /// </summary>
    public static string SqlReportSelectGroupBy1Parm2 = "GROUP BY [{0}].BACHNUMB, [{0}].BCHSOURC, [{1}].Crystal_Source_file";
    public static string SqlCustomersForReportSelectParm2 = "SELECT DISTINCT [{0}].[CUSTNMBR], [{1}].[Crystal_Source_File] from [{0}] [{0}] join [{1}] [{1}] on [{0}].CUSTNMBR = [{1}].EmailCardID";
    public static string SqlNotCustomersForReportSelectParm1 = "SELECT DISTINCT [{0}].[CUSTNMBR] from [{0}] [{0}]";
    /// <summary>
    /// Doubled braces become literal braces, so Inv and B1 give {Inv.BACHNUMB} = 'B1'. {2} is
    /// inserted as-is after "in", so the caller supplies the whole list text.
    /// </summary>
    public static string CrySqlInvoiceReportsParm5 = "{{{0}.BACHNUMB}} = '{1}' AND {{{0}.SOPTYPE}} in {2}";

    // --- Database field names.
    public static string TableFieldNamesBatchNumber = "BACHNUMB";
    /// <summary>
    /// BACHNUMB, BCHSOURC, CUSTNMBR and RPRTNAME also appear inside the SQL templates above, so
    /// renaming a column means changing both places.
    /// </summary>
    public static string TableFieldNamesBatchSource = "BCHSOURC";
    public static string TableFieldNamesCrystalReportType = "crystal_report_type";
    public static string TableFieldNamesCrystalSourceFile = "Crystal_Source_file";
    public static string TableFieldNamesCustomerNumber = "CUSTNMBR";
    public static string TableFieldNamesDataPathName = "DTAPTHNM";
    public static string TableFieldNamesDefaultReport = "Default_Report";
    public static string TableFieldNamesEmailCardID = "EmailCardID";
    public static string TableFieldNamesEmailDictID = "EmailDictionaryID";
    public static string TableFieldNamesReportName = "RPRTNAME";
    public static string TableFieldNamesSopType = "SOPTYPE";

  }
}
