/*
 * A plain data holder for one application between a source document and a target document, each
 * identified by voucher number, document number and a short type code, together with the applied
 * amount, currency and vendor. It has no validation or logic, and ToString renders its property
 * values through the shared PropertiesToString helper.
 */
using System;
using System.ComponentModel;
using EvtaNex.Shared;

namespace EvtaNex.Econnect.Models
{
    public class PMAppliedItem
    {
        public DateTime ApplyDate { get; set; }

        public string AppFromVchrNumber { get; set; }
        public string AppToVchrNumber { get; set; }

        public string AppFromDocNumber { get; set; }
        public short AppFromDocType { get; set; }

        public string AppToDocNumber { get; set; }
        public short AppToDocType { get; set; }

        [Description("Not Required.  The Custom Econnect proc takces care of this")]
        public decimal AppFromDocAmount { get; set; }

        [Description("Not Required.  The Custom Econnect proc takces care of this")]
        public decimal AppToDocAmount { get; set; }

        [Description("Not Required.  The Custom Econnect proc takces care of this")]
        public DateTime AppToDueDate { get; set; }

        [Description("Not Required.  The Custom Econnect proc takces care of this")]
        public DateTime AppFromDueDate { get; set; }

        /// <summary>
        /// This is the amount moved between the two documents, and nothing here checks it against
        /// either document amount.
        /// </summary>
        public decimal AppliedAmount { get; set; }

        public string CurrencyID { get; set; }

        public int CurrencyIndex { get; set; }

        public string VendorID { get; set; }


        public override string ToString()
        {
            return Shared.Common.PropertiesToString(this);
        }
    }
}
