/*
 * Two abstract data holders describe a receivables cash receipt. ARCashReceiptHeader carries the
 * receipt's identifying, customer, currency, payment-method and amount values, and ARCashReceipt
 * groups one header with sequences of distributions and applied sales documents. Every property is
 * a plain get/set over a private field with no checks, so nulls, empty strings and any numeric
 * value pass through unchanged. Both types describe themselves through
 * Shared.Common.PropertiesToString.
 */
using System;
using System.Collections.Generic;
using EvtaNex.Shared;

namespace EvtaNex.Econnect.Abstracts
{
    /// <summary>
    /// Abstract, so a derived type supplies the concrete header. All values, including DocumentDate
    /// and TransactionAmount, are stored as given with no range or sign checks.
    /// </summary>
    public abstract class ARCashReceiptHeader
    {
        private string docnumbr;
        public string DocumentNumber
        {
            get => docnumbr;
            set => docnumbr = value;
        }
        private string batchNum;
        public string BatchNumber
        {
            get => batchNum;
            set => batchNum = value;
        }
        private string customerNum;
        public string CustomerNumber
        {
            get => customerNum;
            set => customerNum = value;
        }
        private DateTime docDate;
        public DateTime DocumentDate
        {
            get => docDate;
            set => docDate = value;
        }
        private string currencyID;
        public string CurrencyID
        {
            get => currencyID;
            set => currencyID = value;
        }
        /// <summary>
        /// Stored as a short with no check against a set of allowed values.
        /// </summary>
        private short cashReceipType;
        public short CashReceiptType
        {
            get => cashReceipType;
            set => cashReceipType = value;
        }
        private decimal transationAmt;
        public decimal TransactionAmount
        {
            get => transationAmt;
            set => transationAmt = value;
        }
        private string cheBookID;
        public string CheckbookID
        {
            get => cheBookID;
            set => cheBookID = value;
        }
        private string creCardID;
        public string CreditCardID
        {
            get => creCardID;
            set => creCardID = value;
        }
        private string checkCardNum;
        public string CheckCardNumber
        {
            get => checkCardNum;
            set => checkCardNum = value;
        }
        private string comment;
        public string Comment
        {
            get => comment;
            set => comment = value;
        }

        /// <summary>
        /// Returns text built by Shared.Common.PropertiesToString from this header's properties.
        /// </summary>
        public override string ToString()
        {
            return Shared.Common.PropertiesToString(this);
        }
    }

    /// <summary>
    /// Groups one header with two sequences. It never checks that the applied amounts or
    /// distributions agree with the header's TransactionAmount.
    /// </summary>
    public abstract class ARCashReceipt
    {
        private ARCashReceiptHeader header;
        public ARCashReceiptHeader Header
        {
            get => header;
            set => header = value;
        }

        /// <summary>
        /// Held as an IEnumerable, so a caller may assign a lazily evaluated sequence. The setter
        /// stores the reference it is given.
        /// </summary>
        private IEnumerable<ARInvoiceDistribution> distributions;
        public IEnumerable<ARInvoiceDistribution> Distributions
        {
            get => distributions;
            set => distributions = value;
        }

        /// <summary>
        /// Like Distributions, this is null until assigned, and the setter stores the given
        /// reference.
        /// </summary>
        private IEnumerable<AppliedSalesDocument> appliedSalesDocuments;
        public IEnumerable<AppliedSalesDocument> AppliedSalesDocuments
        {
            get => appliedSalesDocuments;
            set => appliedSalesDocuments = value;
        }

        public override string ToString()
        {
            return Shared.Common.PropertiesToString(this);
        }
    }
}
