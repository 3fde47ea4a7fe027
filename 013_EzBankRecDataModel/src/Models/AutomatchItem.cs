/*
 * Names one automatch entry by CheckbookID, Reconum and SequenceNumber, printed as text through
 * the shared PropertiesToString helper.
 */
namespace EzBankRec.DataModel.Models
{
    using System;

    using EvtaNex.Shared;

    public class AutomatchItem
    {
        public string CheckbookID { get; set; }

        public Int32 Reconum { get; set; }

        public Int32 SequenceNumber { get; set; }

        public override string ToString()
        {
            return Common.PropertiesToString(this);
        }
    }
}
