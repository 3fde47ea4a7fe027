namespace EvtaNex.TheMissingLink.Service.Descriptor
{
    /// <summary>
    /// Names and message texts of the import service: config file names, mail subjects, error log
    /// tags and the eConnect field names the document numbering fills.
    /// </summary>
    public static class Messages
    {
        #region Config
        /// <summary>Name (suffix) of the service's config file, searched beside the program when no path is given.</summary>
        public const string ConfigFileName = "TheMissingLink.Config.xml";
        /// <summary>Schema the config file is validated against, in the config file's folder.</summary>
        public const string ConfigSchema = "TheMissingLink.Config.xsd";
        /// <summary>Client attribute of the config root.</summary>
        public const string ConfigClient = "TheMissingLink";
        /// <summary>Version attribute of the config root.</summary>
        public const string ConfigVersion = "1.0";
        /// <summary>Lock file held in the Data folder while an import runs.</summary>
        public const string ActivityLockFileName = "Activity.Lck";
        #endregion

        #region Notifications
        public const string ProcessingFileEmailSubjectSuccess = "Import processed";
        public const string ProcessingFileEmailSubjectFailure = "Import failed";
        /// <summary>{0}: the files; {1}: the error.</summary>
        public const string ProcessingFileFailureParm2 = "Processing of the following file(s) failed:\r\n\t{0}\r\n\r\nError:\r\n{1}";
        #endregion

        #region Exceptions
        public const string ExceptionFileExistsParm1 = "The file {0} already exists in the working folder.";
        public const string ExceptionTempFileCreateParm1 = "Could not create a temporary folder in {0}.";
        public const string ExceptionFolderValidate = "The import type folders could not be validated.";
        /// <summary>{0}: the eConnect node type.</summary>
        public const string ExceptionEconnectNodeType = "The eConnect node type {0} could not be set.";
        /// <summary>{0}: the eConnect document type.</summary>
        public const string ExceptionEconnectDocType = "The eConnect document type {0} could not be set.";
        #endregion

        #region Error log
        public const string TagsErrorLog = "ErrorLog";
        public const string TagsClient = "Client";
        public const string TagsVersion = "Version";
        public const string ErrorLogClient = "TheMissingLink";
        public const string ErrorLogVersion = "1.0";
        public const string xmlnsXsi = "http://www.w3.org/2001/XMLSchema-instance";
        public const string xmlSchema = "ErrorLog.xsd";
        #endregion

        #region eConnect fields
        public const string EconnSOPNumber = "SOPNUMBE";
        public const string EconnSOPDocID = "DOCID";
        public const string EconnSOPType = "SOPTYPE";
        public const string EconnDocNumber = "DOCNUMBR";
        public const string EconnRMDtypeAll = "RMDTYPAL";
        public const string EconnPOPReceiptNumber = "POPRCTNM";
        public const string EconnPOPNumber = "PONUMBER";
        public const string EconnJournalEntry = "JRNENTRY";
        public const string EconnIVDocNumber = "IVDOCNBR";
        public const string EconnIVDocType = "IVDOCTYP";
        public const string EconnVoucherWork = "VCHNUMWK";
        public const string EconnVoucherNumber = "VCHRNMBR";
        #endregion
    }

    /// <summary>Kinds of processing errors.</summary>
    public enum ProcessingErrorTypes
    {
        Validation,
        NoDataForField
    }

    /// <summary>Kinds of reports listed under SSRSReports.</summary>
    public enum ReportTypes
    {
    }
}
