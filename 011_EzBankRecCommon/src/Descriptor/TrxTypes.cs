namespace EzBankRec.Common.Descriptor
{
    public enum TrxTypes
    {
        Deposits = 0,
        Checks,
        Deposit = Deposits,
        Check = Checks
    }

    /// <summary>
    /// Values skip 8 to 100 and jump to 101 through 104; do not renumber, since RulesTrxTypes and
    /// DravonixBankTrxTypes use the same codes.
    /// </summary>
    public enum TrxTypesGPListViewTypes
    {
        Dep = 1,
        Rec = 2,
        Chk = 3,
        Wdl = 4,
        Inc = 5,
        Dec = 6,
        Xfer = 7,
        Int = 101,
        Svc = 104,
        OInc = 102,
        ODec = 103
    }

    /// <summary>
    /// A subset of the list view codes, lacking Xfer, OInc and ODec.
    /// </summary>
    public enum DravonixBankTrxTypes
    {
        DEP = 1,
        CHK = 3,
        REC = 2,
        WDL = 4,
        INC = 5,
        DEC = 6,
        SVC = 104,
        INT = 101
    }
}
