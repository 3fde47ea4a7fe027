namespace EzBankRec.Abstracts
{
    #region using

    using DataModel.Models;
    using Extensions;
    using EvtaNex.Logging;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Reflection;
    using System.Xml.Linq;

    using Descriptor = EvtaNex.Common.Descriptor;
    using Messages = Common.Descriptor.Messages;
    using static EvtaNex.Shared.Common;
    using static EvtaNex.Xml.Common;

    #endregion using

    /// <summary>
    /// Base record for one statement transaction. The two constructors fill the same properties,
    /// from plain values or from a single transaction element.
    /// </summary>
    public abstract class OfxRecord
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="OfxRecord"/> class.
        /// </summary>
        public OfxRecord() { }

        /// <summary>
        /// Initializes a new instance of the <see cref="OfxRecord" /> class.
        /// </summary>
        /// <param name="processID">The process identifier.</param>
        /// <param name="checkBookID">The check book identifier.</param>
        /// <param name="checkNumber">The check number.</param>
        /// <param name="transactionAmount">The transaction amount.</param>
        /// <param name="description">The description.</param>
        /// <param name="dateString">The date s.</param>
        /// <param name="fileName">Name of the file.</param>
        /// <exception cref="ArgumentNullException">
        /// checkBookID
        /// or
        /// dateString
        /// or
        /// trxTypeString
        /// </exception>
        public OfxRecord(
            Guid processID,
            string checkBookID,
            string checkNumber,
            decimal transactionAmount,
            string description,
            int sequenceNumber,
            string dateString,
            string trxTypeString,
            string fileName,
            Dictionary<string, OfxMappingType> ofxMappingTypes)
        {
            Logger.WriteLine($"{Descriptor.Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");

            try
            {
                // Only the checkbook, date and type text are required. Description and check
                // number may be missing, and the file name is trimmed without a check.
                if (string.IsNullOrEmpty(checkBookID)) throw new ArgumentNullException(nameof(checkBookID));
                if (string.IsNullOrEmpty(dateString)) throw new ArgumentNullException(nameof(dateString));
                if (string.IsNullOrEmpty(trxTypeString)) throw new ArgumentNullException(nameof(trxTypeString));

                // A null or empty description or check number becomes an empty string here, so the
                // Trim calls below do not run on null.
                description = IsNullOEmpty(description, string.Empty);
                checkNumber = IsNullOEmpty(checkNumber, string.Empty);

                Processid = processID;
                CheckBookID = checkBookID.ToUpper().Trim();
                CheckNumber = checkNumber.Trim();
                // A positive amount becomes the debit and zero or a negative amount becomes the
                // credit, so exactly one of the two is non-zero, or both are zero. For example,
                // 125.50 gives debit 125.50 and credit 0, and -40 gives debit 0 and credit 40.
                DebitAmount = transactionAmount > decimal.Zero ? Math.Abs(transactionAmount) : decimal.Zero;
                CreditAmount = transactionAmount <= decimal.Zero ? Math.Abs(transactionAmount) : decimal.Zero;
                // Trims, then keeps at most the first 30 characters. A 45-character description is
                // stored as its first 30 characters, and a shorter one is kept whole.
                Description = description.Trim().Substring(0, Math.Min(description.Trim().Length, 30));
                Filename = fileName.Trim();
                SequenceNumber = sequenceNumber;
                TransactionDate = dateString.OfxToDate();
                // The type is picked from the mapping table, the statement's type text and the
                // signed amount, and then stored as the enum's description text rather than the
                // enum value.
                TransType = OfxTypes.ToGPTrxType(ofxMappingTypes, trxTypeString, transactionAmount).GetEnumDescription();
            }
            catch (Exception ex)
            {
                // The error is logged and then rethrown with its original stack, so callers still
                // see the failure and no half-built record is returned.
                Logger.WriteLineException(ex, ".ctor");
                throw;
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="OfxRecord" /> class.
        /// </summary>
        /// <param name="ofxStmtTran">The ofx STMT tran.</param>
        /// <param name="processID">The process identifier.</param>
        /// <param name="checkBookID">The check book identifier.</param>
        /// <param name="fileName">Name of the file.</param>
        /// <exception cref="ArgumentNullException">
        /// ofxStmtTran
        /// or
        /// checkBookID
        /// </exception>
        public OfxRecord(XElement ofxStmtTran, Guid processID, string checkBookID, string fileName, Dictionary<string, OfxMappingType> ofxMappingTypes, int sequenceNumber)
        {
            Logger.WriteLine($"{Descriptor.Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");

            try
            {
                // Only the element and the checkbook are checked. The tags inside the element are
                // each optional and get the defaults below.
                if (ofxStmtTran == null) throw new ArgumentNullException(nameof(ofxStmtTran));
                if (string.IsNullOrEmpty(checkBookID)) throw new ArgumentNullException(nameof(checkBookID));

                // A missing amount element counts as zero, which the split below records as a zero
                // credit and a zero debit.
                decimal ofxTRNAMT = !IsNull(ofxStmtTran, Messages.TagsOfxTRNAMT) ? ofxStmtTran.Element(Messages.TagsOfxTRNAMT).Value.ToDecimal() : decimal.Zero;
                // A missing posted date falls back to a fixed string, which still goes through the
                // same OfxToDate conversion as a real date.
                string ofxTRNDT = !IsNull(ofxStmtTran, Messages.TagsOfxDTPOSTED) ? ofxStmtTran.Element(Messages.TagsOfxDTPOSTED).Value : "01/01/1900";
                // A missing type element gives empty type text, which is passed to the type
                // mapping as it is.
                string ofxTRNTYPE = !IsNull(ofxStmtTran, Messages.TagsOfxTRNTYPE) ? ofxStmtTran.Element(Messages.TagsOfxTRNTYPE).Value.Trim() : string.Empty;

                Processid = processID;
                CheckBookID = checkBookID.ToUpper().Trim();
                // Unlike the value-based constructor, the check number from the file is not
                // trimmed.
                CheckNumber = !IsNull(ofxStmtTran, Messages.TagsOfxCHECKNUM) ? ofxStmtTran.Element(Messages.TagsOfxCHECKNUM).Value : string.Empty;
                // Same sign rule as the value-based constructor: a positive amount is a debit, and
                // zero or negative is a credit held as its absolute value.
                DebitAmount = ofxTRNAMT > decimal.Zero ? Math.Abs(ofxTRNAMT) : decimal.Zero;
                CreditAmount = ofxTRNAMT <= decimal.Zero ? Math.Abs(ofxTRNAMT) : decimal.Zero;

                // The name from the file is trimmed but not cut to 30 characters, so it can be
                // longer than a description built from values.
                Description = !IsNull(ofxStmtTran, Messages.TagsOfxNAME) ? ofxStmtTran.Element(Messages.TagsOfxNAME).Value.Trim() : string.Empty;

                Filename = fileName.Trim();
                SequenceNumber = sequenceNumber;

                TransactionDate = ofxTRNDT.OfxToDate();

                TransType = OfxTypes.ToGPTrxType(ofxMappingTypes, ofxTRNTYPE, ofxTRNAMT).GetEnumDescription();
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex, ".ctor");
                throw;
            }
        }

        #endregion Constructors

        #region Properties

        /// <summary>
        /// Gets or sets the process identifier.
        /// </summary>
        /// <value>The process identifier.</value>
        public Guid Processid { get; set; }

        /// <summary>
        /// Gets or sets the check book identifier.
        /// </summary>
        /// <value>The check book identifier.</value>
        public string CheckBookID { get; set; }

        /// <summary>
        /// Gets or sets the check number.
        /// </summary>
        /// <value>The check number.</value>
        public string CheckNumber { get; set; }

        /// <summary>
        /// Gets or sets the debit amount.
        /// </summary>
        /// <value>
        /// The debit amount.
        /// </value>
        public decimal DebitAmount { get; set; }

        /// <summary>
        /// Gets or sets the credit amount.
        /// </summary>
        /// <value>
        /// The credit amount.
        /// </value>
        public decimal CreditAmount { get; set; }

        /// <summary>
        /// Gets or sets the description.
        /// </summary>
        /// <value>The description.</value>
        public string Description { get; set; }

        /// <summary>
        /// Gets or sets the name of the file.
        /// </summary>
        /// <value>The name of the file.</value>
        public string Filename { get; set; }

        /// <summary>
        /// Gets or sets the sequence number.
        /// </summary>
        /// <value>The sequence number.</value>
        public int SequenceNumber { get; set; }

        /// <summary>
        /// Gets or sets the transaction date.
        /// </summary>
        /// <value>The transaction date.</value>
        public DateTime TransactionDate { get; set; }

        /// <summary>
        /// Gets or sets the type of the trx.
        /// </summary>
        /// <value>The type of the trx.</value>
        [Description("The GP TrxType, CMTrxTypes")]
        public string TransType { get; set; }

        #endregion Properties

        #region Methods

        /// <summary>
        /// Returns a <see cref="string" /> that represents this instance.
        /// </summary>
        /// <returns>A <see cref="string" /> that represents this instance.</returns>
        public override string ToString() => PropertiesToString(this);

        #endregion Methods
    }
}
