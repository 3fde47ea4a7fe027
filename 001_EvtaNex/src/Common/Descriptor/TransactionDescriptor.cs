/*
 * Transaction, document and distribution type codes for receivables, payables and bank
 * transactions, with a Description label or short code where one is given. Several enums use the
 * same small numbers for different meanings, so a value converts between two enums only where the
 * names line up.
 */
using System.ComponentModel;

namespace EvtaNex.Common.Descriptor
{
    /// <summary>
    /// Value 2 is not used here; every other value matches the RMDocumentTypes member of the same
    /// name.
    /// </summary>
    public enum ARTrxTypes
    {
        SalesInvoice = 1,
        DebitMemo = 3,
        FinanceCharge = 4,
        ServiceRepair = 5,
        Warranty = 6,
        CreditMemo = 7,
        Return = 8,
        Payment = 9,
    }

    /// <summary>
    /// The Description is the short code. Transfer is 7 even though it is declared after the 100s,
    /// and the custom and evaluated kinds sit at 201, 202 and 999, apart from the standard range 0
    /// to 7.
    /// </summary>
    public enum CMTrxTypes
    {
        [Description("NULL")]
        None = 0,
        [Description("DEP")]
        Deposit = 1,
        [Description("REC")]
        Receipt = 2,
        [Description("CHK")]
        Check = 3,
        [Description("WDL")]
        Withdrawal = 4,
        [Description("INC")]
        IncreaseAdjustment = 5,
        [Description("DEC")]
        DecreaseAdjustment = 6,
        [Description("INT")]
        InterestIncome = 101,
        [Description("OINC")]
        OtherIncome = 102,
        [Description("OEXP")]
        OtherExpense = 103,
        [Description("SVC")]
        ServiceCharge = 104,
        [Description("XFR")]
        Transfer = 7,
        [Description("CINC")]
        CustomAdjustmentIncrease = 201,
        [Description("CDEP")]
        CustomAdjustmentDecrease = 202,
        [Description("EVAL")]
        CustomMustEvaluateBySinage = 999,
    }

    /// <summary>
    /// Numbering differs from RMDistributionTypes for names the two share, e.g. Taken is 4 here but
    /// 2 there, so convert between the two by name, not by value.
    /// </summary>
    public enum PMDistributionTypes
    {
        Cash = 1,
        Pay = 2,
        Avail = 3,
        Taken = 4,
        Fnchg = 5,
        Purch = 6,
        Trade = 7,
        Misc = 8,
        Freight = 9,
        Taxes = 10,
        Write = 11,
        Other = 12,
        Gst = 13,
        Wh = 14,
        Unit = 15,
        Round = 16,
    }

    /// <summary>
    /// Values are implicit, so inserting a member shifts every later value and leaves the trailing
    /// value notes wrong.
    /// </summary>
    public enum PMTransactionTypes
    {
        [Description("Do Not Use")]
        DoNotUse, // = 0
        [Description("Invoice")]
        Invoice, // = 1
        [Description("Finance Charge")]
        FinanceCharge, // = 2
        [Description("Miscellaneous")]
        Miscellaneous, // = 3
        [Description("Return")]
        Return, // = 4
        [Description("Credit Memo")]
        CreditMemo, // = 5
        [Description("Payment")]
        Payment // = 6
    }

    public enum RMDistributionTypes
    {
        Cash = 1,
        Taken = 2,
        Recv = 3,
        Write = 4,
        Avail = 5,
        Gst = 6,
        Wh = 7,
        Other = 8,
        Sales = 9,
        Trade = 10,
        Freight = 11,
        Misc = 12,
        Taxes = 13,
        Cogs = 14,
        Inv = 15,
        Fnchg = 16,
        Returns = 17,
        DrMemo = 18,
        CrMemo = 19,
        Service = 20,
        Warrexp = 21,
        Warrsls = 22,
        Commexp = 23,
        Commpay = 24,
    }

    /// <summary>
    /// Invoice is an alias of SalesInvoice (1), so ToString on 1 may return either name. None and
    /// Recurring share the "Do Not Use" label but hold different values.
    /// </summary>
    public enum RMDocumentTypes
    {
        [Description("Do Not Use")]
        None = 0,
        [Description("Sales/Invoice")]
        SalesInvoice = 1,
        [Description("Do Not Use")]
        Recurring = 2,
        [Description("Debit Memo")]
        DebitMemo = 3,
        [Description("Finance Charge")]
        FinanceCharge = 4,
        [Description("Service/Repair")]
        ServiceRepair = 5,
        [Description("Warranty")]
        Warranty = 6,
        [Description("Credit Memo")]
        CreditMemo = 7,
        [Description("Return")]
        Return = 8,
        [Description("Payment")]
        Payment = 9,
        [Description("Invoice")]
        Invoice = 1
    }
}
