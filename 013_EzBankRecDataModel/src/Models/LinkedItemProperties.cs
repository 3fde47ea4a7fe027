/*
 * Records the list view an item belongs to, its index there, its link ID, sequence number and
 * transaction type, and ToString lists all of them through the shared property formatter.
 */
using EzBankRec.Common.Descriptor;
using System;
using EvtaNex.Shared;

namespace EzBankRec.DataModel.Models
{
    public class LinkedItemProperties
    {
        public LinkedItemProperties()
            : base()
        {
        }

        public ListViewSelectionType GridViewID { get; set; }
        public Int32 ItemIndex { get; set; }
        public Int32 LinkID { get; set; }
        public decimal SequenceNumber { get; set; }
        public string TrxType { get; set; }

        public override string ToString()
        {
            return EvtaNex.Shared.Common.PropertiesToString(this);
        }
    }
}
