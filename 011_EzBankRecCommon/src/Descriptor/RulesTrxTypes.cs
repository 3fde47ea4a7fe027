/*
 * Rule transaction codes, with 101 to 104 outside the 1 to 6 range; All, AllTransactions, Any,
 * None and Calculated all equal ALL, 0.
 */
namespace EzBankRec.Common.Descriptor
{
    public enum RulesTrxTypes
    {
        ALL = 0,
        DEP = 1,
        CHK = 3,
        REC = 2,
        WDL = 4,
        INC = 5,
        DEC = 6,
        SVC = 104,
        INT = 101,
        OEXP = 103,
        OINC = 102,
        All = ALL,
        AllTransactions = ALL,
        Any = ALL,
        None = ALL,
        Calculated = ALL
    }
}
