using System;
using EzBankRec.Common.Descriptor;

namespace EzBankRec.DataModel.Models
{
    /// <summary>
    /// One row of the applied rules grid: a rule applied in the current process run.
    /// </summary>
    public class AppliedRulesGridViewRecord
    {
        public bool Selected { get; set; }
        public AccountNumber AccountNumber { get; set; }
        public string CheckBookID { get; set; }
        public string DescrTypeCode { get; set; }
        public SourceString NewString { get; set; }
        public SourceString OriginalString { get; set; }
        public Guid ProcessID { get; set; }
        public Guid RuleID { get; set; }
        public bool SwapValues { get; set; }
        public RulesTrxTypes TransactionType { get; set; }
        public int DEX_ROW_ID { get; set; }

        // The rules grids' columns (Criteria's rules grid cells) bind to these names.
        public SourceString Rule => OriginalString;
        public SourceString DisplayName => NewString;
        public RulesTrxTypes RuleTrxType => TransactionType;

        public override string ToString() => EvtaNex.Shared.Common.PropertiesToString(this);
    }
}
