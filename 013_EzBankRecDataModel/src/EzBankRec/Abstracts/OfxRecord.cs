using EzBankRec.DataModel.Models;
using EzBankRec.Extensions;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Xml.Linq;
using EvtaNex.Common.Descriptor;
using EvtaNex.Logging;
using EvtaNex.Shared;
using EvtaNex.Xml;
using static EzBankRec.Common.Descriptor.Messages;

namespace EzBankRec.Abstracts
{
  using Common = EvtaNex.Shared.Common;

  /// <summary>
  /// Abstract base for one bank statement transaction. It can be built from loose values or from an
  /// OFX STMTTRN element, and it converts to and from FormatDestinationRecord for the
  /// reconciliation import.
  /// </summary>
  public abstract class OfxRecord
  {
    #region Properties

    /// <summary>
    /// Reference to the File Id.
    /// </summary>
    public Guid Processid { get; set; }

    /// <summary>
    /// Gets or sets the check book identifier.
    /// </summary>
    /// <value>
    /// The check book identifier.
    /// </value>
    public string CheckBookID { get; set; }

    /// <summary>
    /// Gets or sets the check number.
    /// </summary>
    /// <value>
    /// The check number.
    /// </value>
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
    /// <value>
    /// The description.
    /// </value>
    public string Description { get; set; }

	/// <summary>
	/// Gets or sets the filename.
	/// </summary>
	/// <value>
	/// The filename.
	/// </value>
	public string Filename { get; set; }

	/// <summary>
	/// Gets or sets the sequence number.
	/// </summary>
	/// <value>
	/// The sequence number.
	/// </value>
	public int SequenceNumber { get; set; }

	/// <summary>
	/// Gets or sets the date of the transaction.
	/// </summary>
	/// <value>
	/// The date of the transaction.
	/// </value>
	public DateTime TransactionDate { get; set; }

	/// <summary>
	/// Gets or sets the type of the trans.
	/// </summary>
	/// <value>
	/// The type of the trans.
	/// </value>
  [Description("The GP TrxType, CMTrxTypes")]
	public string TransType { get; set; }
    #endregion

    #region Constructor(s)

    /// <summary>
    /// Initializes a new instance of the <see cref="OfxRecord"/> class.
    /// </summary>
    public OfxRecord() {}

	/// <summary>
	/// Initializes a new instance of the <see cref="OfxRecord"/> class.
	/// </summary>
	/// <param name="processID">The process identifier.</param>
	/// <param name="checkBookID">The check book identifier.</param>
	/// <param name="checkNumber">The check number.</param>
	/// <param name="transactionAmount">The transaction amount.</param>
	/// <param name="description">The description.</param>
	/// <param name="sequenceNumber">The sequence number.</param>
	/// <param name="dateString">The date string.</param>
	/// <param name="trxTypeString">The TRX type string.</param>
	/// <param name="fileName">Name of the file.</param>
	/// <param name="ofxSettings">The configuration mappings.</param>
	/// <exception cref="ArgumentNullException">
	/// checkBookID
	/// or
	/// dateString
	/// or
	/// trxTypeString
	/// </exception>
	public OfxRecord(Guid processID, string checkBookID, string checkNumber, decimal transactionAmount, 
		string description, int sequenceNumber, string dateString, string trxTypeString, string fileName, OfxSettings ofxSettings)
    {
      Logger.WriteLine($"{Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");

      try
      {
        // An empty string is rejected here as well as null, both with ArgumentNullException.
        if (string.IsNullOrEmpty(checkBookID)) { throw new ArgumentNullException(nameof(checkBookID)); }
        if (string.IsNullOrEmpty(dateString)) { throw new ArgumentNullException(nameof(dateString)); }
        if (string.IsNullOrEmpty(trxTypeString)) { throw new ArgumentNullException(nameof(trxTypeString)); }

        var typeMappings = ofxSettings.OfxTypeMappings;
        // Null inputs become empty strings so the Trim calls below do not throw.
        description = Common.IsNullOEmpty(description, "");
        checkNumber = Common.IsNullOEmpty(checkNumber, "");
        Processid = processID;
        // The checkbook ID is stored upper-cased and trimmed, so " abc " and "ABC" become the same
        // ID.
        CheckBookID = checkBookID.ToUpper().Trim();
        CheckNumber = checkNumber.Trim();
        // The sign of the amount decides the side. A positive amount becomes DebitAmount and
        // CreditAmount stays 0. Zero or negative becomes CreditAmount as an absolute value. For
        // example, 125.50 gives Debit 125.50 and Credit 0, -40 gives Debit 0 and Credit 40, and 0
        // leaves both at 0.
        DebitAmount = transactionAmount > 0 ? Math.Abs(transactionAmount) : 0;
        CreditAmount = transactionAmount <= 0 ? Math.Abs(transactionAmount) : 0;
        // The description is trimmed and cut to at most 30 characters. A 45-character name keeps
        // its first 30, and a 10-character name is kept whole.
        Description = description.Trim().Substring(0, Math.Min(description.Trim().Length, 30));
        Filename = fileName.Trim();
        SequenceNumber = sequenceNumber;
        TransactionDate = dateString.OfxToDate();
        // The ledger type depends on both the OFX type text and the amount, so the sign can affect
        // which type is chosen.
        TransType = Common.GetEnumDescription(typeMappings.ToGPTrxType(trxTypeString, transactionAmount));
      }
      catch(Exception ex)
      {
        Logger.WriteLineException(ex);
        // A bare throw rethrows after logging and keeps the original stack trace for the caller.
        throw;
      }
    }

		/// <summary>
		/// Initializes a new instance of the <see cref="OfxRecord"/> class.
		/// </summary>
		/// <param name="ofxStmtTran">The OFX statement tran.</param>
		/// <param name="processID">The process identifier.</param>
		/// <param name="checkBookID">The check book identifier.</param>
		/// <param name="fileName">Name of the file.</param>
		/// <param name="ofxSettings">The configuration mappings.</param>
		/// <param name="sequenceNumber">The sequence number.</param>
		/// <exception cref="ArgumentNullException">
		/// ofxStmtTran
		/// or
		/// checkBookID
		/// </exception>
		public OfxRecord(XElement ofxStmtTran, Guid processID, string checkBookID, string fileName, OfxSettings ofxSettings,
			int sequenceNumber)
    {
      Logger.WriteLine($"{Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");

      try
      {
        if (ofxStmtTran == null) { throw new ArgumentNullException(nameof(ofxStmtTran)); }
        if (string.IsNullOrEmpty(checkBookID)) { throw new ArgumentNullException(nameof(checkBookID)); }

        var typeMappings = ofxSettings.OfxTypeMappings;
        // The cast requires the settings to hold a concrete List<OfxColumnMapping>. Any other
        // collection type throws InvalidCastException.
        var ofxMappings = (List<OfxColumnMapping>)ofxSettings.OfxColumnMappings;

		// Note that the currentValue passed to GetOfxMappingsResult needs to be a string representation
		//	of the current value.
		decimal transactionAmount = !ofxStmtTran.IsNull(TagsOfxTRNAMT, TagTypes.Element) ? GetOfxMappingsResult(FieldTrxAmount,
		  ofxStmtTran.Element(TagsOfxTRNAMT).Value, ofxStmtTran, ofxMappings).ToDecimal() : GetOfxMappingsResult(FieldTrxAmount, 
		    "0", ofxStmtTran, ofxMappings).ToDecimal();

		// When DTPOSTED is absent, "01/01/1900" is passed in as the raw value, and a configured
		// mapping can still replace it.
		string dateString = !ofxStmtTran.IsNull(TagsOfxDTPOSTED, TagTypes.Element) ? GetOfxMappingsResult(FieldTransactionDate,
		  ofxStmtTran.Element(TagsOfxDTPOSTED).Value, ofxStmtTran, ofxMappings).Trim() : GetOfxMappingsResult(FieldTransactionDate,
		    "01/01/1900", ofxStmtTran, ofxMappings).Trim();

		string trxTypeString = !ofxStmtTran.IsNull(TagsOfxTRNTYPE, TagTypes.Element) ? GetOfxMappingsResult(FieldTransType,
		  ofxStmtTran.Element(TagsOfxTRNTYPE).Value, ofxStmtTran, ofxMappings).Trim() : GetOfxMappingsResult(FieldTransType,
		    string.Empty, ofxStmtTran, ofxMappings).Trim();

		// Hard-coded values
		Processid = processID;
        CheckBookID = checkBookID.ToUpper().Trim();
				// Mapped values
				CheckNumber = !ofxStmtTran.IsNull(TagsOfxCHECKNUM, TagTypes.Element) ? GetOfxMappingsResult(FieldCheckNumber, 
		  ofxStmtTran.Element(TagsOfxCHECKNUM).Value, ofxStmtTran, ofxMappings).Trim() : GetOfxMappingsResult(FieldCheckNumber, 
		    string.Empty, ofxStmtTran, ofxMappings).Trim();
        // Same sign split as the value-based constructor, so both construction paths put a given
        // amount on the same side.
        DebitAmount = transactionAmount > 0 ? Math.Abs(transactionAmount) : 0;
        CreditAmount = transactionAmount <= 0 ? Math.Abs(transactionAmount) : 0;
        Description = !ofxStmtTran.IsNull(TagsOfxNAME, TagTypes.Element) ? GetOfxMappingsResult(FieldDescription, 
		  ofxStmtTran.Element(TagsOfxNAME).Value, ofxStmtTran, ofxMappings) : GetOfxMappingsResult(FieldDescription, 
		    string.Empty, ofxStmtTran, ofxMappings);
        Filename = fileName.Trim();
        SequenceNumber = sequenceNumber;
        TransactionDate = dateString.OfxToDate();
        // Mapping uses the amount before the sign split, not the split Debit and Credit values.
        TransType = Common.GetEnumDescription(typeMappings.ToGPTrxType(trxTypeString, transactionAmount));
      }
      catch (Exception ex)
      {
        Logger.WriteLineException(ex);
        throw;
      }
    }

    /// <summary>
    /// Gets the OFX mappings result.
    /// </summary>
    /// <param name="ebrFieldName">Name of the ebr field.</param>
    /// <param name="currentValue">The current value.</param>
    /// <param name="ofxStmtTran">The OFX statement tran.</param>
    /// <param name="ofxColumnMappings">The OFX column mappings.</param>
    /// <returns></returns>
    private static string GetOfxMappingsResult(string ebrFieldName, string currentValue, XElement ofxStmtTran,
	    List<OfxColumnMapping> ofxColumnMappings)
    {
		string returnResult = currentValue;
		StringBuilder builderResult = new StringBuilder();
	    // Only mappings for the requested ledger field take part. If none match, the raw OFX value
	    // passed in is returned unchanged.
	    foreach (var mapping in ofxColumnMappings.Where(r => r.EbrFieldName == ebrFieldName))
	    {
		    // Values of the listed OFX elements are joined in list order, and empty elements add
		    // nothing. For example, NAME "ACME" and MEMO "REF7" give "ACMEREF7".
		    foreach (var fieldName in mapping.OfxFieldNames)
		    {
				short sp = -1;
				short ep = -1;

				if (!ofxStmtTran.IsNull(fieldName.FieldName, TagTypes.Element))
				{
					var xEle = ofxStmtTran.Element(fieldName.FieldName);
					var valueString = xEle.Value.Trim();
					if (!string.IsNullOrEmpty(valueString))
					{
						sp = -1;
						ep = -1;

						// A StartPosition attribute on the element makes the value a Substring
						// starting there and ending before EndPosition when that is given.
						if (xEle.HasAttributes && xEle.Attribute(StartPosition) != null)
						{
							sp = Common.ToShort(xEle.Attribute(StartPosition).Value);
							if (xEle.Attribute(EndPosition) != null)
							{
								ep = Common.ToShort(xEle.Attribute(EndPosition).Value);
							}
						}
						builderResult.Append(sp != -1 ? (ep != -1 ? valueString.Substring(sp, ep - sp) : valueString.Substring(sp)) : valueString.Trim());
					}
				}
			}
			// Once a mapping matches, its joined text replaces the raw value, even when that text
			// is empty.
			returnResult = builderResult.ToString();
	    }
	    return returnResult;
    }


		#endregion

		#region Methods

		/// <summary>
		/// Converts to formatteddestrecord.
		/// </summary>
		/// <returns></returns>
		public FormatDestinationRecord ToFormattedDestRecord()
    {
      // DebitAmount is written as DepositAmount and CreditAmount as PaymentAmount. ToOfxRecord
      // reads them back the same way.
      return new FormatDestinationRecord
      {
	      DepositAmount = DebitAmount.ToString(),
	      Description = Description,
	      DocumentNumber = CheckNumber,
	      PaymentAmount = CreditAmount.ToString(),
	      TrxDate = TransactionDate.ToString(),
	      TrxType = TransType
      };
    }

    /// <summary>
    /// To the bank rec.
    /// </summary>
    /// <param name="record">The record.</param>
	public void ToOfxRecord(FormatDestinationRecord record)
    {
      // This is the reverse of ToFormattedDestRecord. Processid, CheckBookID, Filename and
      // SequenceNumber are left unchanged.
      DebitAmount = record.DepositAmount.ToNumeric();
      Description = record.Description;
      CheckNumber = record.DocumentNumber;
      CreditAmount = record.PaymentAmount.ToNumeric();
      TransactionDate = record.TrxDate.ToDate();
      TransType = record.TrxType;
    }

	/// <summary>
	/// Returns a <see cref="System.String" /> that represents this instance.
	/// </summary>
	/// <returns>
	/// A <see cref="System.String" /> that represents this instance.
	/// </returns>
	public override string ToString()
	{
		return Common.PropertiesToString(this);
	}

		#endregion

	}
}
