/*
 * Pairs a GP entry's sequence number and amount with a bank entry's sequence number and amount,
 * and ToString lists all four through the shared property formatter.
 */
using System;
using System.CodeDom;
using System.Dynamic;
using System.Windows.Forms;
using EvtaNex.Shared;

namespace EzBankRec.DataModel.Models
{
    public class MatchingResult
    {
        public Int32 GPSeqNumber { get; set; }
        public Decimal GPAmount { get; set; }
        public Int32 BKSeqNumber { get; set; }
        public Decimal BKAmount { get; set; }

        public override string ToString()
        {
            return EvtaNex.Shared.Common.PropertiesToString(this);
        }
    }
}
