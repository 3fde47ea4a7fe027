namespace TWO.ErrHandler.Descriptor
{
    /// <summary>
    /// Element, attribute, table and relation names of the XML error log. DataSet.ReadXml names
    /// the generated key column "RecordType_Id" and the parent-child relation "RecordType_Error".
    /// </summary>
    public static class Messages
    {
        public const string TagRecordType = "RecordType";
        public const string TagID = "ID";
        public const string TagData = "Data";
        public const string TagError = "Error";
        public const string TagErrorCategory = "ErrorCategory";
        public const string TagErrorNumber = "ErrorNumber";
        public const string TagErrMsg = "ErrMsg";
        public const string TagDataCode = "DataCode";
        public const string TagRecordNumber = "RecordNumber";
        public const string TagRecordView = "RecordView";
        public const string TagRecordType_ID = "RecordType_Id";
        public const string TagRecordType_Error = "RecordType_Error";
        public const string TagXmlErrorDataSet = "XmlErrorDataSet";
    }
}
