/*
 * Declares enumerations shared across the program: ASCII control codes, scripting and scheduling
 * options, eConnect import kinds, date and ID tokens, comparison options, and FTP and email
 * settings. Many members carry a Description whose text is a token or label that differs from the
 * member name. Several enums give one value two names, so ToString on such a value may return
 * either name. Only AuthenticationTypes and CompareMethodTypes are [Flags]; in every other enum a
 * value holds exactly one member.
 */
using System;
using System.ComponentModel;
using EvtaNex.Attributes;

namespace EvtaNex.Common.Descriptor
{
    /// <summary>
    /// Values are ASCII character codes, so an explicit cast to char gives the character, e.g.
    /// (char)AsciiTypes.Pipe is '|'. Tab, Comma and Pipe equal the DelimiterTypes values. Members
    /// are not in numeric order: LineFeed (10) is listed among the separators.
    /// </summary>
    public enum AsciiTypes
    {
        Null = 0,
        StartOfHeader = 1,
        StartOfText = 2,
        EndOfText = 3,
        EndOfTransmission = 4,
        Acknowledgement = 6,
        CarriageReturn = 13,
        FileSeparator = 28,
        GroupSeparator = 29,
        LineFeed = 10,
        RecordSeparator = 30,
        Space = 32,
        UnitSeparator = 31,
        DoubleQuote = 34,
        SingleQuote = 39,
        Tab = 9,
        Comma = 44,
        Pipe = 124,
    }

    /// <summary>
    /// Complex code is expected to contain its own namespace, class and entry method, with exactly
    /// the names the Description gives; Simple code has none of these wrappers.
    /// </summary>
    [Description("Simple = just VB or C# without class or namespace.  " +
                    "Complex = Entire programming model." +
                    "  Must include [Dynam] as the wrapping namespace, " +
                    "[DynamicCode] as the wrapping class and " +
"[ExecuteCode(params object[] prmParameters)] as the starting method in the [Dynam.DynamicCode] class.")]
    public enum SourceCodeTypes
    {
        Simple = 0,
        Complex = 1,
    }

    [Description("Used with TheMissingLink.Service")]
    public enum RelationTypes
    {
        Distributions = 0,
        Taxes = 1,
    }

    /// <summary>
    /// None is 0, the value an unassigned field of this type holds. The other four pair a pre stage
    /// and a post stage, one pair for the import and one for each field.
    /// </summary>
    public enum ScriptTypes
    {
        None = 0,
        ImportPreScript = 1,
        ImportPostScript = 2,
        FieldPreScript = 3,
        FieldPostScript = 4,
    }
    /// <summary>
    /// NoScriptSkippingExecution is a value separate from None, so a test for None alone does not
    /// catch a skipped script.
    /// </summary>
    public enum ScriptingErrorTypes
    {
        None = 0,
        CriticleFailure = 1,
        SyntaxFailure = 2,
        UnKnownFailure = 3,
        NoScriptSkippingExecution = 4,
    }

    /// <summary>
    /// Values are implicit, 0 to 2, in declaration order.
    /// </summary>
    public enum StreamReaderPositionTypes
    {
        BeginOfStream,
        CurrentPosition,
        EndOfStream
    }
    /// <summary>
    /// Capitalization, Justification and TrimTypes all define None as 0, so a setting that is never
    /// assigned reads as None.
    /// </summary>
    public enum Capitalization
    {
        None = 0,
        Lower = 1,
        Upper = 2,
        Proper = 3
    }
    public enum Justification
    {
        None = 0,
        Left = 1,
        Right = 2
    }
    public enum TrimTypes
    {
        None = 0,
        Both = 1,
        Left = 2,
        Right = 3
    }

    /// <summary>
    /// The Description holds the settings key. For EzBankRecLastDsn the key "EzBankRecLastDSN"
    /// differs from the member name in case, so ToString does not give the key text.
    /// </summary>
    public enum AppSettingsTypes
    {
        [Description("EzBankRecLastDSN")]
        EzBankRecLastDsn,
        [Description("SYSDB")]
        SYSDB,
    }

    /// <summary>
    /// Members without explicit values number upward from 0 in declaration order, from
    /// AATrxDimCodeMaintType = 0 to UPRManualTrxType = 150. Inserting a member shifts every later
    /// value, and the short-name aliases move with it, so any integer saved earlier would then name
    /// a different member.
    /// </summary>
    [Description("Currently Supported Import Document types.  To Keep people from trying to run ragged with the utility.")]
    public enum EconnectImportTypes
    {
        AATrxDimCodeMaintType,
        BRBankDepositsType,
        BRBankTransactionType,
        BRBankTransactionVoidType,
        BRDeleteBankDepositsType,
        BRPostBankDepositsType,
        CMPCreateBankType,
        CMPCreateCountryType,
        CMPCreditCardType,
        CMPInternetAddressType,
        CMPShippingMethodType,
        FSEquipmentType,
        FSRMAType,
        FSRTVType,
        FSServiceCallType,
        FACreateAccountGroupType,
        FACreateAssetBookIDType,
        FACreateAssetBookITCType,
        FACreateAssetClassIDType,
        FACreateAssetIDType,
        FACreateAssetInsuranceType,
        FACreateAssetLeaseType,
        FACreateAssetPurchaseType,
        FACreateAssetUserDataType,
        FACreateBookClassType,
        FACreateBookIDType,
        FACreateInsuranceClassIDType,
        FACreateLeaseCompanyType,
        FACreateLocationIDType,
        FACreatePhysicalLocationIDType,
        FACreateRetirementCodeType,
        FACreateStructureType,
        GLAccountType,
        GLCheckbookMasterType,
        GLCreateAccountCategoryType,
        GLCreateAccountCurrenciesType,
        GLFixedAllocationAccount,
        GLTransactionType,
        GLVariableAllocationAccountType,
        LBCreateLockboxBankDetailsType,
        LBCreateLockboxType,
        HRApplicantEducationType,
        HRApplicantInterviewType,
        HRApplicantReferenceType,
        HRApplicantSkillType,
        HRApplicantTestType,
        HRApplicantType,
        HRApplicantWorkHistoryType,
        HRCreateSkillSetType,
        HRCreateTestType,
        HRDeleteApplicantApplicationType,
        HRDeleteApplicantEducationLineType,
        HRDeleteApplicantEducationType,
        HRDeleteApplicantInterviewType,
        HRDeleteApplicantReferenceLineType,
        HRDeleteApplicantReferenceType,
        HRDeleteApplicantRequisitionType,
        HRDeleteApplicantTestLineType,
        HRDeleteApplicantTestType,
        HRDeleteApplicantType,
        HRDeleteApplicantWorkHistoryLineType,
        HRDeleteApplicantWorkHistoryType,
        HRDeleteRequistionType,
        HRDeleteSkillSetLineType,
        HRDeleteSkillSetType,
        HRDeleteSkillType,
        HRDeleteTestType,
        HRRequisitionType,
        HRSkillType,
        IVCreateItemCurrencyType,
        IVCreateItemPriceListType,
        IVCreateIVItemClassType,
        IVCreatePlannerType,
        IVCreatePriceGroupType,
        IVCreatePriceLevelType,
        IVCreateSiteBinType,
        IVCreateUOFMScheduleType,
        IVInventoryItemSiteType,
        IVInventorySiteType,
        IVInventoryTransactionType,
        IVInventoryTransferType,
        IVItemMasterType,
        IVLotCategoryType,
        IVMultibinBinToBinTransferType,
        IVVendorItemType,
        PMCreateBuyerType,
        PMDeleteVendorAddressType,
        PMManualCheckType,
        PMScheduledPaymentsType,
        PMTransactionType,
        PMVendorAddressType,
        PMVendorMasterType,
        POPDocumentDeleteType,
        POPDocumentVoidType,
        POPEnterMatchInvoiceType,
        POPMapSitesType,
        POPReceivingsType,
        POPtoSOPLinkRemoveType,
        POPTransactionType,
        RMApplyType,
        RMCashReceiptsType,
        RMCreateCustomerItemsType,
        RMCreateParentIDType,
        RMCustomerAddressType,
        RMCustomerClassType,
        RMCustomerMasterType,
        RMDeleteCustomerType,
        RMDeleteCustomerAddressType,
        RMDeleteSalespersonType,
        RMParentIDChildType,
        RMProspectMasterType,
        RMSalespersonMasterType,
        RMScheduledPaymentsType,
        RMTerritoryMasterType,
        RMTransactionType,
        RMUnapplyTransactionType,
        RMVoidTransactionType,
        SOPDeleteDocumentType,
        SOPDeleteLineType,
        SOPDistributionsType,
        SOPLineComponentType,
        SOPProcessHoldType,
        SOPProcessHoldMasterType,
        SOPSerialType,
        SOPtoPOPTransactionType,
        SOPTransactionType,
        SOPVoidDocumentType,
        UPRComputerTrxType,
        UPRCreateBenefitType,
        UPRCreateDeductionType,
        UPRCreateDepartmentType,
        UPRCreateEmployeeType,
        UPRCreateEmployeeAddressType,
        UPRCreateEmployeeBenefitType,
        UPRCreateEmployeeClassType,
        UPRCreateEmployeeDeductionType,
        UPRCreateEmployeeLocalTaxType,
        UPRCreateEmployeePayCodeType,
        UPRCreateEmployeeStateTaxType,
        UPRCreateEmployeeTaxType,
        UPRCreateLocalTaxType,
        UPRCreateLocationType,
        UPRCreatePayCodeType,
        UPRCreatePositionType,
        UPRCreateShiftCodeType,
        UPRCreateSupervisorType,
        UPRCreateWorkersCompensationType,
        UPRDeleteEmployeeAddressType,
        UPRDeleteEmployeePayCodeType,
        UPRDeleteEmployeeType,
        UPRManualTrxType,

        // Short names of the import kinds the eConnect processor switches on; each shares the
        // value of the document class it builds (ToString may give either name, so the processor
        // maps each kind to its class).
        GL = GLTransactionType,
        PM = PMTransactionType,
        IV = IVInventoryTransactionType,
        POPPO = POPTransactionType,
        POPReceipt = POPReceivingsType,
        RMApply = RMApplyType,
        RMOpenCashReceipt = RMCashReceiptsType,
        RMCreditMemo = RMTransactionType,
        SOPInvoice = SOPTransactionType,
        CustomerMaster = RMCustomerMasterType,
        VendorMaster = PMVendorMasterType,
        VendorAddressMaster = PMVendorAddressType,
        InventoryItemMSTR = IVItemMasterType,
        // These share their document class with one above, so they get values of their own.
        RMDebitMemo = 1000,
        /// <summary>
        /// Like RMDebitMemo, these start at 1000, well above the last sequential value 150, so
        /// sequential members appended up to value 999 cannot collide with them.
        /// </summary>
        SOPOrder = 1001,
        BMATrans = 1002
    }

    /// <summary>
    /// IntegratedSecurity is 0, the empty flag set. It adds nothing when combined with other flags,
    /// and HasFlag cannot detect it, because HasFlag returns true for 0 on any value. The other
    /// members are single bits, e.g. SqlAuthentication | MFA = 5.
    /// </summary>
    [Flags]
    public enum AuthenticationTypes
    {
        IntegratedSecurity = 0,
        SqlAuthentication = 1,
        OAuth = 2,
        MFA = 4,
        TFA = 8,
    }

    /// <summary>
    /// File kinds are 0 and 1; database kinds are 2 and 3.
    /// </summary>
    public enum ConnectorTypes
    {
        FileDelimited = 0,
        FileFixed = 1,
        Odbc = 2,
        Sql = 3,        
    }

    /// <summary>
    /// SingleFile is the only member and also the default value 0.
    /// </summary>
    [Description("Used with TheMissingLinke.Service")]
    public enum FileTypes
    {
        SingleFile = 0,
    }

    public enum ScriptModelTypes
    {
        TextModel = 0,
        FileModel = 1,
    }

    /// <summary>
    /// Only Daily lacks the NotYetImplemented attribute; the other four carry it, and Weekly also
    /// has a Design category.
    /// </summary>
    public enum IntervalTypes
    {
        [Description("Allows you to run once every day at a set time of day.")]
        Daily = 0,
        [Description("Allows you to run once a week on a set day of the week.")]
        [Category("Design"), NotYetImplemented]
        Weekly = 1,
        [Description("Allows you to run once a month on a set day of month.  EOM will adjust if EOM is set day of month")]
        [NotYetImplemented]
        Monthly = 2,
        [Description("Allows you to run once and then destroys timer.")]
        [NotYetImplemented]
        OneTime = 3,
        [Description("Allows you to run every X milliseconds")]
        [NotYetImplemented]
        Interval = 4
    }

    /// <summary>
    /// Every4Week is a value of its own (3), not a combination of other members, because this enum
    /// is not [Flags].
    /// </summary>
    public enum ScheduleInterval
    {
        EveryDay = 0,
        EveryWeek = 1,
        EveryMonth = 2,
        Every4Week = 3
    }

    public enum ModuleTypes
    {
        AP,
        AR,
        GL,
        IV,
    }

    public enum LayoutTypes
    {
        Parent,
        Related,
        RelatedChild
    }

    /// <summary>
    /// Regular is 0, the value an unset field holds.
    /// </summary>
    public enum FieldTypes
    {
        [Description("The actual fields in the file.")]
        Regular,
        [Description("Used to handle operations like MAX, Count, SUM, etc.")]
        Summary,
        [Description("Used for creating fields on the fly.  Can have data updated with calculations from any field processed prior to the virtual field.")]
        Virtual,
    }

    /// <summary>
    /// The Description is the token text, and it is not unique: Day and DD share "DD", Month and MM
    /// share "MM", and Year and YYYY share "YYYY", each pair holding different values. A token
    /// alone therefore does not identify a single member.
    /// </summary>
    public enum VariableTypes
    {
        [Description("NONE")]
        None = 0,
        [Description("BATCHNUMBER")]
        BatchNumber = 1,
        [Description("DOCID")]
        DOCID = 2,
        [Description("DATE")]
        Date = 3,
        [Description("DATETIME")]
        DateTime = 4,
        [Description("DD")]
        Day = 5,
        [Description("DD")]
        DD = 6,
        [Description("DDMMYYYY")]
        DDMMYYYY = 7,
        [Description("DD-MM-YYYY")]
        DDMMYYYYDashSeparated = 8,
        [Description("DD/MM/YYYY")]
        DDMMYYYYSlashSeparated = 9,
        [Description("GUID")]
        Guid = 10,
        [Description("ID")]
        ID = 11,
        [Description("MM")]
        Month = 12,
        [Description("MM")]
        MM = 13,
        [Description("MMDDYYYY")]
        MMDDYYYY = 14,
        [Description("MM-DD-YYYY")]
        MMDDYYYYDashSeparated = 15,
        [Description("MM/DD/YYYY")]
        MMDDYYYYSlashSeparated = 16,
        [Description("YYYY")]
        Year = 17,
        [Description("YY")]
        YY = 18,
        [Description("YYYY")]
        YYYY = 19,
        [Description("YYYYDDMM")]
        YYYYDDMM = 20,
        [Description("YYYY-DD-MM")]
        YYYYDDMMDashSeparated = 21,
        [Description("YYYY/DD/MM")]
        YYYYDDMMSlashSeparated = 22,
        [Description("YYYYMMDD")]
        YYYYMMDD = 23,
        [Description("YYYY-MM-DD")]
        YYYYMMDDDashSeparated = 24,
        [Description("YYYY/MM/DD")]
        YYYYMMDDSlashSeparated = 25,
        // Names the report callers use for the same tokens.
        [Description("DOCID")]
        DocumentID = DOCID,
        [Description("ID")]
        ControlID = ID,
        // Names the bank reconciliation report callers use (CheckBookId is its own token).
        [Description("CHECKBOOKID")]
        CheckBookId = 26,
        /// <summary>
        /// Each alias below takes its original's value and Description, e.g. YearShort = YY = 18
        /// and YearLong = YYYY = 19, so ToString on those values may return either name.
        /// CheckBookId above is the only new value, 26, one past the last distinct value 25.
        /// </summary>
        [Description("YY")]
        YearShort = YY,
        [Description("YYYY")]
        YearLong = YYYY,
        [Description("MMDDYYYY")]
        MonthDayYearShort = MMDDYYYY,
        [Description("DDMMYYYY")]
        DayMonthYearShort = DDMMYYYY,
        [Description("YYYYDDMM")]
        YearDayMonthShort = YYYYDDMM,
        [Description("YYYYMMDD")]
        YearMonthDayShort = YYYYMMDD,
        [Description("MM-DD-YYYY")]
        MonthDashDayDashYearShort = MMDDYYYYDashSeparated,
        [Description("MM/DD/YYYY")]
        MonthSlashDaySlashYearShort = MMDDYYYYSlashSeparated,
        [Description("DD-MM-YYYY")]
        DayDashMonthDashYearShort = DDMMYYYYDashSeparated,
        [Description("DD/MM/YYYY")]
        DaySlashMonthSlashYearShort = DDMMYYYYSlashSeparated,
        [Description("YYYY-DD-MM")]
        YearDashDayDashMonthShort = YYYYDDMMDashSeparated,
        [Description("YYYY/DD/MM")]
        YearSlashDaySlashMonthShort = YYYYDDMMSlashSeparated,
        [Description("YYYY-MM-DD")]
        YearDashMonthDashDayShort = YYYYMMDDDashSeparated,
        [Description("YYYY/MM/DD")]
        YearSlashMonthSlashDayShort = YYYYMMDDSlashSeparated,
    }

    /// <summary>
    /// None is 0, the value of an unset field; the collection kinds number 1 to 7.
    /// </summary>
    [Description("Used to quickly identify a collecion during custom serialization using the EvtaNex.Attributes.XDravonixSerialize Attribute")]
    public enum CollectionTypes
    {
        None = 0,
        Array = 1,
        Dictionary = 2,
        Enumberable = 3,
        List = 4,
        Queue = 5,
        SortedList = 6,
        Stack = 7
    }

    /// <summary>
    /// Successes are positive (Success 1, SubmittedToSql 2), failures are their negatives (-1, -2),
    /// and NothingToProcess is 0. ProcessingSuccess and ProcessingFailure are aliases that hold the
    /// same values as Success and Failure.
    /// </summary>
    public enum ProcessingStatusTypes
    {
        NothingToProcess = 0,
        Success = 1,
        Failure = -1,
        ProcessingSuccess = Success,
        ProcessingFailure = Failure,
        SubmittedToSql = 2,
        FailedToSubmitToSql = -2
    }

    public enum XmlControlTagTypes
    {
        AddAllowed = 0,
        DeleteAllowed = 1,
        EncryptedAllowed = 2,
    }

    /// <summary>
    /// UnKnown is the only member and has the value 0.
    /// </summary>
    [Description("Defined in the custom calling application with the same name, (Usually).")]
    public enum BundleTypes
    {
        UnKnown = 0
    }

    /// <summary>
    /// The last three are aliases: Rename is 0, Overwrite is 1 and NoCopy is 2. ToString on these
    /// values may return either name, and each pair compares equal.
    /// </summary>
    public enum FileMoveOptions
    {
        IncrementFilename = 0,
        OverwriteExisting = 1,
        ThrowErrorIfExists = 2,
        Rename = IncrementFilename,
        Overwrite = OverwriteExisting,
        NoCopy = ThrowErrorIfExists
    }

    /// <summary>
    /// The Description carries the label text, which can differ from the member name, e.g. "cSharp"
    /// for CSharp.
    /// </summary>
    public enum FormulaTypes
    {
        [Description("LINQ")]
        Linq = 0,
        [Description("SQL")]
        Sql = 1,
        [Description("cSharp")]
        CSharp = 2,
        [Description("VB")]
        VisualBasic = 3,
    }

    /// <summary>
    /// Flags enum with bit values 1, 2, 4, 8, 0x10 and 0x20. Standard's description says it means trimmed and
    /// case-insensitive together.
    /// </summary>
    [Flags]
    public enum CompareMethodTypes
    {
        /// <summary>
        /// Standard is a bit of its own (0x2), not Trimmed | CaseInsensitive (0x4 | 0x20 = 0x24),
        /// so a value holding only Standard answers false to HasFlag(Trimmed) and to
        /// HasFlag(CaseInsensitive). Members are not listed in bit order: CaseInsensitive (0x20)
        /// comes before Trimmed (0x4).
        /// </summary>
        [Description("Does not trim and is case sensitive")]
        Exact = 0x1,
        [Description("Trimmed and CaseInsensitive")]
        Standard = 0x2,
        [Description("Converts value to upper case for comparison")]
        CaseInsensitive = 0x20,
        [Description("Trims the value for comparison")]
        Trimmed = 0x4,
        [Description("Ordinal (exact, case sensitive) comparison")]
        Ordinal = 0x8,
        [Description("The first value ends with the second")]
        EndWith = 0x10
    }

    /// <summary>
    /// SFTP is 0, so an unset value reads as SFTP.
    /// </summary>
    public enum FTPConnectionTypes
    {
        SFTP = 0,
        FTP = 1,
    }

    public enum FTPEncryptionTypes
    {
        PlainFTP,
        ExplicitFTPoverTSL,
        ImplicitFTPoverTSL,
    }

    /// <summary>
    /// Only LogonTypeNormal is given 0 explicitly; the rest count up from it to 4.
    /// </summary>
    public enum FTPLogonTypes
    {
        LogonTypeNormal = 0,
        LogonTypeAnonymous,
        LogonTypePasswordPrompt,
        LogonTypeInteractive,
        LogonTypeAccount,
    };

    /// <summary>
    /// SentFrom is 0, and the three recipient kinds are 1 to 3.
    /// </summary>
    public enum EmailAddressTypes
    {
        SentFrom,
        SendTo,
        CarbonCopy,
        BlindCopy,
    }
}
