/*
 * Carries one description type lookup row as plain settable properties. ToString renders all of
 * them through a shared helper.
 */
using System;
using EzBankRec.Common.Descriptor;

namespace EzBankRec.DataModel.Models
{
    /// <summary>
    /// One row of the description type lookup grid.
    /// </summary>
    public class DescriptionTypeDataGridViewRecord
    {
        public string DescrTypeCode { get; set; }
        public string Description { get; set; }
        public string AccountNumberMask { get; set; }
        /// <summary>
        /// UpdateType is a plain int rather than an enum, so any value is accepted.
        /// </summary>
        public int UpdateType { get; set; }
        public RulesTrxTypes TransactionType { get; set; }
        public int DEX_ROW_ID { get; set; }

        /// <summary>
        /// Builds the text from every property value, which gives a whole row in one string.
        /// </summary>
        public override string ToString() => EvtaNex.Shared.Common.PropertiesToString(this);
    }
}
