/*
 * An abstract holder for one sales document that a receipt is applied to, with its number, type,
 * apply date and applied amount. It stores values without validation and prints them through
 * Shared.Common.PropertiesToString.
 */
using System;
using EvtaNex.Shared;

namespace EvtaNex.Econnect.Abstracts
{
    public abstract class AppliedSalesDocument
    {
        private string docnumbr;
        public string DocumentNumber
        {
            get => docnumbr;
            set => docnumbr = value;
        }

        private short docType;
        public short DocumentType
        {
            get => docType;
            set => docType = value;
        }

        private DateTime applyDate;
        public DateTime ApplyDate
        {
            get => applyDate;
            set => applyDate = value;
        }

        /// <summary>
        /// Any decimal is accepted, including zero or negative amounts.
        /// </summary>
        private decimal applyAmount;
        public decimal AppliedAmount
        {
            get => applyAmount;
            set => applyAmount = value;
        }

        public override string ToString()
        {
            return Shared.Common.PropertiesToString(this);
        }
    }
}
