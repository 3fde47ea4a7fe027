using System;
using EzBankRec.Common.Descriptor;

namespace EzBankRec.DataModel.Models
{
    /// <summary>
    /// One row of the bank data grid: a bank string, the string a rule makes of it and the rule's
    /// settings.
    /// </summary>
    public class BankDataGridViewRecord
    {
        public bool Selected { get; set; }
        public AccountNumber AccountNumber { get; set; }
        public string CheckBookID { get; set; }
        public string DescrTypeCode { get; set; }
        public GridViewFlagTypes FlagType { get; set; }
        public SourceString NativeString { get; set; }
        public SourceString NewString { get; set; }
        public SourceString OriginalString { get; set; }
        public Guid RuleID { get; set; }
        public int BankRowID { get; set; }
        public RulesTrxTypes TransactionType { get; set; }
        public bool SwapValues { get; set; }
        public int DEX_ROW_ID { get; set; }

        // The bank grid's columns (Criteria.InitBankDataGridViewCells) bind to these names.
        public GridViewFlagTypes GridViewFlagType => FlagType;
        public SourceString BankDescription => OriginalString;
        public SourceString DisplayName => NewString;
        public RulesTrxTypes RuleTrxType => TransactionType;

        public override string ToString() => EvtaNex.Shared.Common.PropertiesToString(this);
    }
}
