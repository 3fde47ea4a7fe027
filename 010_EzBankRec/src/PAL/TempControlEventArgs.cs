/*
 * Event data carrying a setup form, a control field name and a transaction type.
 */
using EzBankRec.Common.Descriptor;
using System;
namespace EzBankRec.PAL
{
    public class TempControlEventArgs : EventArgs
    {
        public DescriptionTypeSetupForm Form { get; set; }
        public string ControlField { get; set; }
        public RulesTrxTypes TrxType { get; set; }
    }
}
