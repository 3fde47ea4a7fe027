namespace EvtaNex.Common.Descriptor
{
    /// <summary>
    /// Shared message texts, tags and constants.
    /// </summary>
    public static partial class Messages
    {
        #region EVENT_IDS

        /// <summary>
        /// The event error email send failure
        /// </summary>
        public const int EventErrorEmailSendFailure = 1012;

        /// <summary> The event error general failure </summary>
        public const int EventErrorGeneralFailure = 1090;

        /// <summary>
        /// The event identifier econnect processing error
        /// </summary>
        public const int EventIDEconnectProcessingError = 1002;

        /// <summary>
        /// The event identifier file move failure
        /// </summary>
        public const int EventIDFileMoveFailure = 1013;

        /// <summary>
        /// The event identifier lock removal error
        /// </summary>
        public const int EventIDLockRemovalError = 1001;

        /// <summary>
        /// The event identifier notification only
        /// </summary>
        public const int EventIDNotificationOnly = 1000;

        /// <summary>
        /// The event identifier processor startup
        /// </summary>
        public const int EventIDProcessorStartup = 1010;

        /// <summary>
        /// The event identifier processor startup2
        /// </summary>
        public const int EventIDProcessorStartup2 = 1011;

        /// <summary>
        /// The event identifier read file error
        /// </summary>
        public const int EventIDReadFileError = 1003;

        /// <summary>
        /// The event identifier read nothing to process
        /// </summary>
        public const int EventIDReadNothingToProcess = 1004;

        /// <summary>
        /// The event id service controller startup
        /// </summary>
        public const int EventIDServiceControllerStartup = 1030;

        /// <summary>
        /// The event identifier authentication error
        /// </summary>
        public const int EventIDAuthenticationError = 2000;

        /// <summary>
        /// The event identifier ftp error
        /// </summary>
        public const int EventIDFtpExceptionError = 3000;

        /// <summary> The event identifier ftp folder error </summary>
        public const int EventIDFtpFolderExceptionError = 3001;

        #endregion EVENT_IDS

        /// <summary>
        /// The sequence number
        /// </summary>
        public const int SEQUENCE_NUMBER = 16384;

        /// <summary>
        ///  string Bookmark identifiers
        /// </summary>
        public const string EndVariable = "%}";

        /// <summary>
        /// The start custom variable
        /// </summary>
        public const string StartCustomVariable = "[%";

        /// <summary>
        /// The start variable
        /// </summary>
        public const string StartVariable = "{%";

        /// <summary>
        /// The batch number
        /// </summary>
        public const string VarBATCH = "@BATCHNUMBER";

        /// <summary>
        /// The date
        /// </summary>
        public const string VarDATE = "@DATE";

        /// <summary>
        /// The date time
        /// </summary>
        public const string VarDATETIME = "@DATETIME";

        /// <summary>
        /// The dd
        /// </summary>
        public const string VarDD = "@DD";

        /// <summary>
        /// The document identifier
        /// </summary>
        public const string VarDOCID = "@DOCID";

        /// <summary>
        /// The unique identifier
        /// </summary>
        public const string VarGUID = "@GUID";

        /// <summary>
        /// The identifier
        /// </summary>
        public const string VarID = "@ID";

        /// <summary>
        /// The mm
        /// </summary>
        public const string VarMM = "@MM";

        /// <summary>
        /// The yy
        /// </summary>
        public const string VarYY = "@YY";

        /// <summary>
        /// The yyyy
        /// </summary>
        public const string VarYYYY = "@YYYY";

        /// <summary>
        /// The data directory
        /// </summary>
        public const string DexDir = "data";

        /// <summary>
        /// The dexini
        /// </summary>
        public const string DexFileName = "Dex.INI";

        /// <summary>
        /// The dex pth
        /// </summary>
        public const string DexPathname = "Pathname=";

        /// <summary>
        /// The dynamics default database name
        /// </summary>
        public const string DynamicsDefaultDatabaseName = "DYNAMICS";

        /// <summary> The invalid password message </summary>
        public const string InvalidPassword = "Incorrect Password Attempt";

        /// <summary>
        /// The product
        /// </summary>
        public const string Product = "DRAVONIX";

        /// <summary>
        /// The activity lock file name
        /// </summary>
        public const string ActivityLockFileName = "Activity.Lck";

        /// <summary>
        /// The application data directory
        /// </summary>
        public const string ApplicationDataDirectory = "Data";

        /// <summary>
        /// The alpha numeric field regular expression
        /// </summary>
        public const string AlphaNumericTextFieldRegEx = @"^[a-zA-Z._!@#$&()*,<> \-]+$";

        /// <summary>
        /// The g ptextfield regex
        /// </summary>
        public const string GPTextFieldRegex = @"^[0-9a-zA-Z_\- ]+$";

        /// <summary>
        /// The non ASCII single quote or double quote regular expression
        /// </summary>
        public const string NonAsciiAndQuotesRegEx = @"[^ -~]|['`""]";

        /// <summary>
        /// The text field regular expression
        /// </summary>
        public const string TextFieldRegEx = @"\be(\w*)s\b";

        /// <summary>
        /// The URL field regular expression
        /// </summary>
        public const string URLFieldRegEx =
            @"(((f|ht){1}tp://)[-a-zA-Z0-9@:%_\+.~#?&//=]+)";

        /// <summary> The evaluation days </summary>
        public const short EVALUATION_DAYS = 30;

        /// <summary>
        /// The reg err1
        /// </summary>
        public const string REG_ERR1 =
            "You are using an un-authorized version of this software.  Please contact your reseller to continue using the product.";

        /// <summary>
        /// The reg err2
        /// </summary>
        public const string REG_ERR2 =
            "Your product evaluation period has expired.  Please contact your reseller to continue using or un-install this product.";

        /// <summary>
        /// The reg err3
        /// </summary>
        public const string REG_ERR3 =
            "Error during registration check.  Table is of non-standard nature or missing.";

        /// <summary> The tickler field count </summary>
        public const short TICKLER_FIELD_COUNT = 4;

        /// <summary>
        /// The application name
        /// </summary>
        public static string ApplicationName = "Contoso.BlackLine.Intigration";

        /// <summary>
        /// The gp conn connection failure
        /// </summary>
        public static string GPConnConnectionFailure = "Failed to Connect with Error: {0}.";

        /// <summary>
        /// The gp conn connection success
        /// </summary>
        public static string GPConnConnectionSuccess = "Connection Success";

        /// <summary>
        /// The gp conn initialize failure
        /// </summary>
        public static string GPConnInitFailure = "GP Connection Init Failure.";

        /// <summary>
        /// The gp conn startup failure
        /// </summary>
        public static string GPConnStartupFailure = "GP Connection Startup Failure.";

        /// <summary>
        /// The gp conn string
        /// </summary>
        public static string GpConnString = "DATABASE=";

        /// <summary>
        /// The exception activity lock
        /// </summary>
        public static string ExceptionActivityLock =
            "Processing skipped @ {0} due to activity lock from prior run process recorded @ {1}.  Either wait for the current process to finish, (Less than 10 Minutes normally), OR: make sure the processing service is stopped and remove the activity lock file.  Restart the service.  Lock file can be located here: {2}";

        /// <summary>
        /// The exception argument
        /// </summary>
        public static string ExceptionArgument = "Parameter values are missing or null";

        /// <summary>
        /// The exception close DEP form
        /// </summary>
        public static string ExceptionCloseDEPForm =
            "The form must be closed to continue.  Try manually closing the form and try again:";

        /// <summary>
        /// The exception collection already contains member
        /// </summary>
        public static string ExceptionCollectionAlreadyContainsMember =
            "The Collection already contains an existing member.";

        /// <summary>
        /// The exception configuration dup entry
        /// </summary>
        public static string ExceptionConfigDupEntry =
            "The Config XML {0} node already contains an entry for {1}.  You must correct this before you can continue to use the application.";

        /// <summary>
        /// The exception configuration file missing
        /// </summary>
        public static string ExceptionConfigFileMissing = "The XML config file could not be located: {0}";

        /// <summary>
        /// The exception configuration file missing tag
        /// </summary>
        public static string ExceptionConfigFileMissingTag = "Config file is missing element";

        /// <summary>
        /// The exception configuration invalid
        /// </summary>
        public static string ExceptionConfigInvalid = "The XML config file is not a valid config file.";

        /// <summary> The exception delete aborted parm1 </summary>
        public static string ExceptionDeleteAbortedParm1 = "Delete operation aborted due to {0}.";

        /// <summary>
        /// The exception XML
        /// </summary>
        public static string ExceptionDelimiterIsXml =
            "Error, you are attempting to use the XML delimiter type as a standard delimiter.  Contact Developer for resolution or change your delimiter type.";

        /// <summary>
        /// The exception econnect
        /// </summary>
        public static string ExceptionEconnect = "Error processing xml document in eConnect: \r\n{0}";

        /// <summary>
        /// The exception econnect exceptions
        /// </summary>
        public static string ExceptionEconnectExceptions = "The following {0} Exceptions were found in econnect processing:\r\n";

        /// <summary>
        /// The exception invalid translation
        /// </summary>
        public static string ExceptionInvalidTranslateParm1 = "Invalid translation or missing translation for: {0}.  Conversion Aborted.";

        /// <summary>
        /// The exception log
        /// </summary>
        public static string ExceptionLog = "Error: {0}\r\nStack Trace: {1} \r\nInnerException: {2}";

        /// <summary>
        /// The exception password confirmation
        /// </summary>
        public static object ExceptionPasswordConfirmation = "The confirm password does not match the password. Either correct or click cancel.";

        /// <summary>
        /// The root
        /// </summary>
        public static string Root = "Root";

        /// <summary>
        /// The UTF version
        /// </summary>
        public static string utfVersion = "utf-8";

        /// <summary>
        /// The XML standalone
        /// </summary>
        public static string xmlStandalone = "yes";

        /// <summary>
        /// The XML version
        /// </summary>
        public static string xmlVersion = "1.0";

        // Data Keys
        /// <summary>
        /// The data key bundles
        /// </summary>
        public static string DataKeyBundles = "BundlesData";

        /// <summary>
        /// The data key field
        /// </summary>
        public static string DataKeyField = "Field";

        /// <summary>
        /// The data key file descriptor
        /// </summary>
        public static string DataKeyFileName = "FileName";

        /// <summary>
        /// The data key folders
        /// </summary>
        public static string DataKeyProcessFolders = "ProcessFolders";

        /// <summary>
        /// The data key processing bundle
        /// </summary>
        public static string DataKeyProcessingBundle = "ProcessingBundle";

        /// <summary>
        /// The data key result
        /// </summary>
        public static string DataKeyResult = "Results";

        /// <summary>
        /// The caption error
        /// </summary>
        public static string CaptionError = "Error";

        /// <summary>
        /// The caption error occured
        /// </summary>
        public static string CaptionErrorOccured = "Error Occured!";

        /// <summary>
        /// The information
        /// </summary>
        public static string CaptionInformation = "Information.";

        /// <summary>
        /// The response required
        /// </summary>
        public static string CaptionResponseRequired = "Response Required.";

        /// <summary>
        /// The save
        /// </summary>
        public static string CaptionSave = "Save Record";

        /// <summary>
        /// The warning
        /// </summary>
        public static string CaptionWarning = "Warning.";

        //field that is required for HRIS employee barcode generation
        /// <summary>
        /// The employee identifier
        /// </summary>
        public static string EconnectFldEmployeeID = "EMPLOYID";

        /// <summary>
        /// The exception no companies found
        /// </summary>
        public static string ExceptionNoCompaniesFound = "There were no companies found to process.";

        /// <summary>
        /// The dexrowid
        /// </summary>
        public static string FieldDexRowID = "DEX_ROW_ID";

        /// <summary>
        /// The modified by user
        /// </summary>
        public static string FieldModifiedByUser = "ModifiedByUser";

        /// <summary>
        /// The modified date
        /// </summary>
        public static string FieldModifiedDate = "ModifedDate";

        /// <summary>
        /// The log exception
        /// </summary>
        public static string LogException = "Error: {0}\r\nStack Trace: {1} \r\nInnerException {2}";

        /// <summary>
        /// The log finished method
        /// </summary>
        public static string LogFinishedMethod = "Finished: ";

        /// <summary>
        /// The log start method
        /// </summary>
        public static string LogStartMethod = $"[{System.DateTime.Now.ToString("MM/dd/yyyy HH:mm:ss\t")}]: Starting: ";

        /// <summary>
        ///  The log start method
        /// </summary>
        public static string LogStartMethodNew = $"[{System.DateTime.Now.ToString("MM/dd/yyyy HH:mm:ss\t")}]: Starting: ";

        /// <summary>
        /// The cash receipt eft flag
        /// </summary>
        public static string CashReceiptEftFlag = "EFTFLAG";

        /// <summary>
        /// The cash receipt type flag
        /// </summary>
        public static string CashReceiptTypeFlag = "CSHRCTYP";

        /// <summary>
        /// The property string
        /// </summary>
        public static string PropertyTypeString = "System.String";

        // Document template Tags
        /// <summary>
        /// The template field
        /// </summary>
        public static string TemplateFld = "Template ID";

        //Email validation regular expression
        /// <summary>
        /// The email1 regex
        /// </summary>
        public static string Email1Regex = @"^[a-zA-Z][\w\.-]*[a-zA-Z0-9]@[a-zA-Z0-9][\w\.-]*[a-zA-Z0-9]\.[a-zA-Z][a-zA-Z\.]*[a-zA-Z]$";

        ///<summary>
        ///The email2 regex
        ///</summary>
        public static string Email2Regex = @"^[_a-z0-9-]+(\.[_a-z0-9-]+)*@[a-z0-9-]+(\.[a-z0-9-]+)*(\.[a-z]{2,4})$";

        //date regular expressions
        /// <summary>
        ///The g pdate reg ex
        ///</summary>
        public static string GPDateRegEx =
            @"^(((0[1-9]|[12][0-9]|3[01])[- /.](0[13578]|1[02])|(0[1-9]|[12][0-9]|30)[- /.](0[469]|11)|(0[1-9]|1\d|2[0-8])[- /.]02)[- /.]\d{4}|29[- /.]02[- /.](\d{2}(0[48]|[2468][048]|[13579][26])|([02468][048]|[1359][26])00))$";

        /// <summary>
        /// The access group dyn GRP
        /// </summary>
        public static string AccessGroupDynGrp = "DYNGRP";

        /// <summary>
        /// The access group EBR GRP
        /// </summary>
        public static string AccessGroupEbrGrp = "EBRGRP";

        /// <summary>
        /// The delete all
        /// </summary>
        public static string SqlDeleteAll = "DELETE t FROM [{0}].{1} t";

        /// <summary>
        /// The account index master
        /// </summary>
        public static string SQLTableAccountIndexMaster = "GL00105";

        /// <summary>
        /// The account master
        /// </summary>
        public static string SQLTableAccountMaster = "GL00100";

        /// <summary>
        /// The tables need permissions created
        /// </summary>
        public static string TablesNeedPermissionsCreated = "Sql objects need to have Permissions Applied.  Do you want to apply permissions to the objects at this time? The software only needs you to be a dbo user.";

        /// <summary>
        /// The tables need permission created parm1
        /// </summary>
        public static string TablesNeedPermissionsCreatedParm1 = "The following SQL objects need permissions applied.  Please log in as a dbo user so they can automatically be applied.\r\n{0}";

        /// <summary>
        /// The tables need to be converted
        /// </summary>
        public static string TablesNeedToBeConverted = "Sql objects need to be converted.  Do you want to convert the objects at this time?  The software only needs you to be a dbo user.";

        /// <summary>
        /// The tables need to be converted parm1
        /// </summary>
        public static string TablesNeedToBeConvertedParm1 = "The following tables need to be restructured.  Please log in as a dbo user so they can automatically be restructured.\r\n{0}";

        /// <summary>
        /// The tables need to be created
        /// </summary>
        public static string TablesNeedToBeCreated = "Sql objects are missing.  Do you want to create the objects at this time?  The software only needs you to be a dbo user.";

        /// <summary>
        /// The tables need to be created parm1
        /// </summary>
        public static string TablesNeedToBeCreatedParm1 = "The following tables need to be created.  Please log in as a dbo user so they can automatically be created.\r\n{0}";

        #region XML Element Tag Names

        // Main XML elements
        /// <summary>
        /// The is collection
        /// </summary>
        public static string TagIsCollection = "IsCollection";

        /// <summary>
        /// The account format
        /// </summary>
        public static string TagsAccountFormat = "AccountFormat";

        /// <summary>
        /// The active
        /// </summary>
        public static string TagsActive = "Active";

        /// <summary>
        /// The address
        /// </summary>
        public static string TagsAddress = "Address";

        /// <summary>
        /// The authentication
        /// </summary>
        public static string TagsAuth = "Auth";

        /// <summary>
        /// The authentication method
        /// </summary>
        public static string TagsAuthenticationMethod = "AuthenticationMethod";

        /// <summary>
        /// The type of the authentication
        /// </summary>
        public static string TagsAuthenticationType = "AuthenticationType";

        /// <summary>
        /// The batch mode
        /// </summary>
        public static string TagsBatchMode = "BatchMode";

        /// <summary>
        /// The calculation
        /// </summary>
        public static string TagsCalculation = "Calculation";

        /// <summary>
        /// The calculations
        /// </summary>
        public static string TagsCalculations = "Calculations";

        /// <summary>
        /// The catelog
        /// </summary>
        public static string TagsCatelog = "Catelog";

        // Field
        /// <summary>
        /// Type of the code
        /// </summary>
        public static string TagsCodeType = "CodeType";

        /// <summary>
        /// The companies
        /// </summary>
        public static string TagsCompanies = "Companies";

        /// <summary>
        /// The company
        /// </summary>
        public static string TagsCompany = "Company";

        /// <summary>
        /// The company database
        /// </summary>
        public static string TagsCompanyDatabase = "CompanyDatabase";

        /// <summary>
        /// The company folder
        /// </summary>
        public static string TagsCompanyFolder = "CompanyFolder";

        /// <summary>
        /// The configuration
        /// </summary>
        public static string TagsConfig = "Config";

        /// <summary>
        /// The connection string
        /// </summary>
        public static string TagsConnectionString = "ConnectionString";

        /// <summary>
        /// The connectivity
        /// </summary>
        public static string TagsConnectivity = "Connectivity";

        /// <summary>
        /// The constant
        /// </summary>
        public static string TagsConstant = "Constant";

        /// <summary>
        /// The contact name
        /// </summary>
        public static string TagsContactName = "CONTACTNAME";

        /// <summary>
        /// The control
        /// </summary>
        public static string TagsControl = "control";

        /// <summary>
        /// The data
        /// </summary>
        public static string TagsData = "Data";

        /// <summary>
        /// Type of the data
        /// </summary>
        public static string TagsDataType = "DataType";

        /// <summary>
        /// The database identifier
        /// </summary>
        public static string TagsDbID = "DbID";

        /// <summary>
        /// The debug
        /// </summary>
        public static string TagsDebug = "Debug";

        /// <summary>
        /// Name of the debug file
        /// </summary>
        public static string TagsDebugFileName = "DebugFileName";

        /// <summary>
        /// The debug mode
        /// </summary>
        public static string TagsDebugMode = "DebugMode";

        /// <summary>
        /// The delimiter
        /// </summary>
        public static string TagsDelimiter = "Delimiter";

        /// <summary>
        /// The econ field
        /// </summary>
        public static string TagsEconField = "EconField";

        /// <summary>
        /// Type of the econnect document
        /// </summary>
        public static string TagsEconnectDocumentType = "EconnectDocumentType";

        /// <summary>
        /// Type of the econnect node
        /// </summary>
        public static string TagsEconnectNodeType = "EconnectNodeType";

        /// <summary>
        /// Type of the econnect parent node
        /// </summary>
        public static string TagsEconnectParentNodeType = "EconnectParentNodeType";

        /// <summary>
        /// The error log folder
        /// </summary>
        public static string TagsErrorLogFolder = "ErrorLogFolder";

        /// <summary>
        /// The extended debug
        /// </summary>
        public static string TagsExtendedDebug = "ExtendedDebug";

        /// <summary>
        /// The failed folder
        /// </summary>
        public static string TagsFailedFolder = "FailedFolder";

        /// <summary>
        /// The failure
        /// </summary>
        public static string TagsFailure = "failure";

        /// <summary>
        /// The field
        /// </summary>
        public static string TagsField = "Field";

        /// <summary>
        /// The field length
        /// </summary>
        public static string TagsFieldLength = "FieldLength";

        /// <summary>
        /// Name of the field
        /// </summary>
        public static string TagsFieldName = "FieldName";

        /// <summary>
        /// The fields
        /// </summary>
        public static string TagsFields = "Fields";

        /// <summary>
        /// Type of the field
        /// </summary>
        public static string TagsFieldType = "FieldType";

        /// <summary>
        /// Name of the file
        /// </summary>
        public static string TagsFileName = "FileName";

        /// <summary>
        /// The files
        /// </summary>
        public static string TagsFiles = "Files";

        /// <summary>
        /// Type of the file
        /// </summary>
        public static string TagsFileType = "FileType";

        /// <summary>
        /// The folder
        /// </summary>
        public static string TagsFolder = "Folder";

        /// <summary>
        /// The folder location
        /// </summary>
        public static string TagsFolderLocation = "FolderLocation";

        /// <summary>
        /// The folders
        /// </summary>
        public static string TagsFolders = "Folders";

        /// <summary>
        /// The formula
        /// </summary>
        public static string TagsFormula = "Formula";

        /// <summary>
        /// The has header
        /// </summary>
        public static string TagsHasHeader = "HasHeader";

        /// <summary>
        /// The identifier
        /// </summary>
        public static string TagsID = "ID";

        /// <summary>
        /// The import
        /// </summary>
        public static string TagsImport = "Import";

        /// <summary>
        /// The imports
        /// </summary>
        public static string TagsImports = "Imports";

        /// <summary>
        /// Type of the import
        /// </summary>
        public static string TagsImportType = "ImportType";

        /// <summary>
        /// The import types
        /// </summary>
        public static string TagsImportTypes = "ImportTypes";

        /// <summary>
        /// The include
        /// </summary>
        public static string TagsInclude = "Include";

        /// <summary>
        /// The includes
        /// </summary>
        public static string TagsIncludes = "Includes";

        /// <summary>
        /// The increment
        /// </summary>
        public static string TagsIncrement = "Increment";

        /// <summary>
        /// The integrated security
        /// </summary>
        public static string TagsIntegratedSecurity = "IntegratedSecurity";

        /// <summary>
        /// The key field
        /// </summary>
        public static string TagsKeyField = "KeyField";

        /// <summary>
        /// The order
        /// </summary>
        public static string TagsKeyFieldOrder = "Order";

        /// <summary>
        /// The layout
        /// </summary>
        public static string TagsLayout = "Layout";

        /// <summary>
        /// Name of the layout
        /// </summary>
        public static string TagsLayoutName = "LayoutName";

        /// <summary>
        /// The layouts
        /// </summary>
        public static string TagsLayouts = "Layouts";

        /// <summary>
        /// The main file
        /// </summary>
        public static string TagsMainFile = "MainFile";

        /// <summary>
        /// The mapping field
        /// </summary>
        public static string TagsMappingField = "MappingField";

        /// <summary>
        /// Name of the method
        /// </summary>
        public static string TagsMethodName = "MethodName";

        /// <summary>
        /// The name
        /// </summary>
        public static string TagsName = "Name";

        /// <summary>
        /// The new value
        /// </summary>
        public static string TagsNewValue = "NewValue";

        /// <summary>
        /// The original
        /// </summary>
        public static string TagsOriginal = "Original";

        /// <summary>
        /// The output delimiter
        /// </summary>
        public static string TagsOutputDelimiter = "DelimiterAsciiValue";

        /// <summary>
        /// The output file
        /// </summary>
        public static string TagsOutputFile = "OutputFile";

        /// <summary>
        /// The output format
        /// </summary>
        public static string TagsOutputFormat = "OutputFormat";

        /// <summary>
        /// The pad character
        /// </summary>
        public static string TagsPadChar = "PadChar";

        /// <summary>
        /// The parent cannot override value
        /// </summary>
        public static string TagsParentCannotOverrideValue = "ParentCannotOverrideValue";

        /// <summary>
        /// The parm
        /// </summary>
        public static string TagsParm = "Parm";

        /// <summary>
        /// Name of the parm
        /// </summary>
        public static string TagsParmName = "ParmName";

        /// <summary>
        /// The parms
        /// </summary>
        public static string TagsParms = "Parms";

        /// <summary>
        /// The password
        /// </summary>
        public static string TagsPassword = "Password";

        /// <summary>
        /// The post scripts
        /// </summary>
        public static string TagsPostScripts = "PostScripts";

        /// <summary>
        /// The pre scripts
        /// </summary>
        public static string TagsPreScripts = "PreScripts";

        /// <summary>
        /// The processed folder
        /// </summary>
        public static string TagsProcessedFolder = "ProcessedFolder";

        /// <summary>
        /// The processed source files location
        /// </summary>
        public static string TagsProcessedSourceFilesLocation = "ProcessedSourceFilesLocation";

        /// <summary>
        /// The processing
        /// </summary>
        public static string TagsProcessing = "Processing";

        /// <summary>
        /// The processor
        /// </summary>
        public static string TagsProcessor = "Processor";

        /// <summary>
        /// The processor interval
        /// </summary>
        public static string TagsProcessorInterval = "TimerInterval";

        /// <summary>
        /// The processor static time
        /// </summary>
        public static string TagsProcessorStaticTime = "ScheduledTime";

        /// <summary>
        /// Name of the source
        /// </summary>
        public static string TagSrcName = "srcName";

        /// <summary>
        /// The Record no
        /// </summary>
        public static string TagsRecordNO = "RECORDNO";

        /// <summary>
        /// The records are unique
        /// </summary>
        public static string TagsRecordsAreUnique = "AllowDuplicates";

        /// <summary>
        /// The redirected configuration file
        /// </summary>
        public static string TagsRedirectedConfigFile = "RedirectedConfigFile";

        /// <summary>
        /// The related field
        /// </summary>
        public static string TagsRelatedField = "RelatedField";

        /// <summary>
        /// Name of the related field
        /// </summary>
        public static string TagsRelatedFieldName = "RelatedFieldName";

        /// <summary>
        /// The related fields
        /// </summary>
        public static string TagsRelatedFields = "RelatedFields";

        /// <summary>
        /// The related file
        /// </summary>
        public static string TagsRelatedFile = "RelatedFile";

        /// <summary>
        /// The related files
        /// </summary>
        public static string TagsRelatedFiles = "RelatedFiles";

        /// <summary>
        /// The related layout
        /// </summary>
        public static string TagsRelatedLayout = "RelatedLayout";

        /// <summary>
        /// The related layouts
        /// </summary>
        public static string TagsRelatedLayouts = "RelatedLayouts";

        /// <summary>
        /// Type of the relation
        /// </summary>
        public static string TagsRelationType = "RelationType";

        /// <summary>
        /// The result
        /// </summary>
        public static string TagsResult = "result";

        /// <summary>
        /// The script
        /// </summary>
        public static string TagsScript = "Script";

        /// <summary>
        /// The search patten
        /// </summary>
        public static string TagsSearchPatten = "SearchPattern";

        /// <summary>
        /// The server
        /// </summary>
        public static string TagsServer = "Server";

        ///<summary>
        /// The server public key
        ///</summary>
        public static string TagsServerPublicKey = "ServerPublicKey";

        /// <summary>
        /// The SMTP information
        /// </summary>
        public static string TagsSmtp = "SmtpConnectionInfo";

        /// <summary>
        /// The SMTP blind copy email addresses
        /// </summary>
        public static string TagsSmtpBlindCopyEmailAddresses = "BlindCopyEmailAddresses";
        /// <summary>
        /// The SMTP blind copy email address
        /// </summary>
        public static string TagsSmtpBlindCopyEmailAddress = "BCCAddress";

        /// <summary>
        /// The SMTP carbon copy email address
        /// </summary>
        public static string TagsSmtpCarbonCopyEmailAddress = "CCAddress";

        /// <summary>
        /// The SMTP carbon copy email addresses
        /// </summary>
        public static string TagsSmtpCarbonCopyEmailAddresses = "CarbonCopyEmailAddresses";

        /// <summary>
        /// The SMTP enable SSL
        /// </summary>
        public static string TagsSmtpEnableSSL = "EnableSSL";

        /// <summary>
        /// The SMTP from address
        /// </summary>
        public static string TagsSmtpFromAddress = "SentFromEmailAddress";

        /// <summary>
        /// The SMTP password
        /// </summary>
        public static string TagsSmtpPassword = "Password";

        /// <summary>
        /// The SMTP port
        /// </summary>
        public static string TagsSmtpPort = "Port";

        /// <summary>
        /// The SMTP send negative confirmation
        /// </summary>
        public static string TagsSmtpSendNegativeConfirmation = "SendNegativeConfirmation";

        /// <summary>
        /// The SMTP send positive confirmation
        /// </summary>
        public static string TagsSmtpSendPositiveConfirmation = "SendPositiveConfirmation";

        /// <summary>
        /// The SMTP send to addresses
        /// </summary>
        public static string TagsSmtpSendToAddresses = "SendToEmailAddresses";

        /// <summary>
        /// The SMTP sentto address
        /// </summary>
        public static string TagsSmtpSentToaddress = "SendToEmailAddress";

        /// <summary>
        /// The SMTP server
        /// </summary>
        public static string TagsSmtpServer = "SmtpServer";

        /// <summary>
        /// The SMTP user identifier
        /// </summary>
        public static string TagsSmtpUserID = "UserID";

        /// <summary>
        /// The sort records by key fields first
        /// </summary>
        public static string TagsSortRecordsByKeyFieldsFirst = "SortRecordsByKeyFieldsFirst";

        /// <summary>
        /// The source code
        /// </summary>
        public static string TagsSourceCode = "SourceCode";

        /// <summary>
        /// The source folder
        /// </summary>
        public static string TagsSourceFolder = "SourceFolder";

        /// <summary>
        /// The SQL authentication
        /// </summary>
        public static string TagsSqlAuthentication = "SqlAuthentication";

        /// <summary>
        /// The start post
        /// </summary>
        public static string TagsStartPos = "StartPos";

        /// <summary>
        /// The status
        /// </summary>
        public static string TagsStatus = "status";

        /// <summary>
        /// The success
        /// </summary>
        public static string TagsSuccess = "success";

        /// <summary>
        /// The systems catalog
        /// </summary>
        public static string TagsSysCatelog = "SysCatelog";

        /// <summary>
        /// The systems database
        /// </summary>
        public static string TagsSysDatabase = "SysDatabase";

        /// <summary>
        /// The tags
        /// </summary>
        public static string TagsTags = "Tags";

        /// <summary>
        /// The text
        /// </summary>
        public static string TagsText = "Text";

        /// <summary>
        /// Name of the this field
        /// </summary>
        public static string TagsThisFieldName = "ThisFieldName";

        /// <summary>
        /// The translate
        /// </summary>
        public static string TagsTranslate = "Translate";

        /// <summary>
        /// The translations
        /// </summary>
        public static string TagsTranslations = "Translations";

        /// <summary>
        /// The type
        /// </summary>
        public static string TagsType = "Type";

        /// <summary>
        /// The use file
        /// </summary>
        public static string TagsUseFile = "UseFile";

        /// <summary>
        /// The use file model
        /// </summary>
        public static string TagsUseFileModel = "UseFileModel";

        /// <summary>
        /// The use parent file
        /// </summary>
        public static string TagsUseParentFile = "UseParentFile";

        /// <summary>
        /// The user
        /// </summary>
        public static string TagsUser = "User";

        /// <summary>
        /// The use text model
        /// </summary>
        public static string TagsUseTextModel = "UseTextModel";

        /// <summary>
        /// The value
        /// </summary>
        public static string TagsValue = "Value";

        /// <summary>
        /// The vendor identifier
        /// </summary>
        public static string TagsVendorID = "VENDORID";

        /// <summary>
        /// The XML path
        /// </summary>
        public static string TagsXmlPath = "XmlPath";

        #endregion XML Element Tag Names

        #region Overview reports messages

        /// <summary> Please enter required fields to continue. </summary>
        public static string RequiredFields = "You must enter required fields to continue.";

        /// <summary>
        /// The required fields transaction type
        /// </summary>
        public static string RequiredFieldsTranType = "You must enter required fields to continue.  The selected Description Type requires an entry.";

        /// <summary>
        /// The required fields warning
        /// </summary>
        public static string RequiredFieldsWarning =
            "You have required fields that will need to be updated.  Continue with Save or Cancel?";

        /// <summary>
        /// The value not found
        /// </summary>
        public static string ValueNotFound =
            "The value in the source file is not setup in the schema file for a complex model.";

        #region Summary logic messages

        /// <summary>
        /// The are you sure delete
        /// </summary>
        public static string AreYouSureDelete = "Are you sure you want to delete the current record?";

        /// <summary>
        /// The data changed save
        /// </summary>
        public static string DataChangedSave =
            "You have modified the pickup data on the Kyck window.  Are you sure you want to update GP and Kyck Global with the changes?";

        /// <summary>
        /// The due to existing data
        /// </summary>
        public static string DueToExistingData = "Due to existing data in other tables.";

        /// <summary>
        /// The import complete
        /// </summary>
        public static string ImportComplete =
            "Your file has been imported.  Please review the dates and amounts for accuracy before proceeding.";

        /// <summary>
        /// The save record
        /// </summary>
        public static string SaveRecord = "Do you wish to save this record";

        #endregion Summary logic messages

        #endregion Overview reports messages
    }
}
