using System.ComponentModel;

namespace EzBankRec.Common.Descriptor
{
    /// <summary>
    /// Checkbook transaction types. The values 1-7 and 101-104 are the checkbook's own type numbers;
    /// the description is the short type code written to the bank rows. Bank reconciliation type
    /// names (BankRecTypes) are the names or descriptions of the deposit and payment side types;
    /// the slip and misc deposits are the checkbook's deposit and receipt.
    /// </summary>
    public enum CMTrxTypes
    {
        [Description("UNKNOWN")] UNKNOWN = -1,
        [Description("UNDEFINED")] Undefined = 0,
        [Description("DEP")] Deposit = 1,
        [Description("REC")] Receipt = 2,
        [Description("CHK")] Check = 3,
        [Description("WDL")] Payment = 4,
        [Description("INC")] PositiveAdjustments = 5,
        [Description("DEC")] NegativeAdjustments = 6,
        [Description("XFR")] Transfer = 7,
        [Description("INT")] InterestType = 101,
        [Description("OINC")] DividendType = 102,
        [Description("OEXP")] TaxType = 103,
        [Description("SVC")] ServiceChargeAdjustments = 104,
        [Description("EVAL")] Eval = 999,

        // Deposit side
        [Description("DEP")] SlipDeposit = Deposit,
        [Description("REC")] MiscDeposit = Receipt,
        [Description("Increase")] ReceiptCorrection = 203,
        [Description("CheckReversal")] CheckReversal = 204,
        [Description("PaymentCreditCard")] PaymentCreditCard = 205,
        [Description("PaymentCorrection")] PaymentCorrection = 206,

        // Payment side
        [Description("Check")] PurchaseCreditCard = 301,
        [Description("Decrease")] DepositCorrection = 302,
        [Description("Withdrawl")] EFT = 303,
        [Description("Returns")] Returns = 304,

        // The adjustments a rule's account makes (101 and up, as posting takes them): other income, other expense.
        [Description("OINC")] MISCDEPOSIT = DividendType,
        [Description("OEXP")] SALES = TaxType,
        [Description("SalesReceipt")] SalesReceipt = 403,
        [Description("SalesReceiptVoid")] SalesReceiptVoid = 404,
        [Description("ReceiptVoid")] ReceiptVoid = 405,
        [Description("PaymentVoid")] PaymentVoid = 406,
        [Description("ReturnedCheck")] ReturnedCheck = 407,
        [Description("Adjustment")] Adjustment = 408,
        [Description("Payables")] Payables = 409,
        [Description("Receivables")] Receivables = 410,
        [Description("Reversal")] Reversal = 411,
        [Description("ReverseSaleDeposit")] ReverseSaleDeposit = 412,
        [Description("ReverseSettlement")] ReverseSettlement = 413,
        [Description("ReverseVoid")] ReverseVoid = 414,
        [Description("SaleDeposit")] SaleDeposit = 415,
        [Description("Settlement")] Settlement = 416,
        [Description("Void")] Void = 417,
        [Description("CheckType")] CheckType = 418,
        [Description("CheckTypeCleared")] CheckTypeCleared = 419,
        [Description("CorrectingReceiptType")] CorrectingReceiptType = 420,
        [Description("DepositType")] DepositType = 421,
        [Description("DepositTypeCleared")] DepositTypeCleared = 422,
        [Description("ReversingReceiptType")] ReversingReceiptType = 423,
        [Description("SalesType")] SalesType = 424,
        [Description("StubType")] StubType = 425,
        [Description("TransfFromType")] TransfFromType = 426,
        [Description("WithdrawType")] WithdrawType = 427
    }
}
