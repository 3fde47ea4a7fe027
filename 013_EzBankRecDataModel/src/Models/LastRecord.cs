/*
 * Carries the control code, description and rule transaction type taken from a rules-type setup
 * row by Load.
 */
using EzBankRec.Common.Descriptor;
using System;
using EvtaNex.Shared;

namespace EzBankRec.DataModel.Models
{
    public class LastRecord
    {
        public string ControlCode { get; set; }
        public string ControlDesc { get; set; }

        public RulesTrxTypes TrxType { get; set; }

        /// <summary>
        /// Only a SelreRioRulesTypeSetup row is loaded; any other type leaves every property
        /// unchanged.
        /// </summary>
        public void Load<T>(T table)
        {
            if (table is DataModel.Controllers.SelreRioRulesTypeSetup)
            {

                DataModel.Controllers.SelreRioRulesTypeSetup item = table as DataModel.Controllers.SelreRioRulesTypeSetup;
                // DescrTypeCode and Description must be non-null because Trim is called on them,
                // and the values are stored with leading and trailing whitespace removed.
                this.ControlCode = item.DescrTypeCode.Trim();
                this.ControlDesc = item.Description.Trim();
                // TransactionType is converted to RulesTrxTypes through its byte value.
                this.TrxType = EvtaNex.Shared.Common.ToEnumValue<RulesTrxTypes, byte>(item.TransactionType);
            }
        }

        public override string ToString()
        {
            return EvtaNex.Shared.Common.PropertiesToString(this);
        }
    }
}
