using System;
using EvtaNex.Shared;

namespace EzBankRec.DataModel.Models
{
	/// <summary>
	/// Implements a class which is composted with standard fields supported by EZBR
	/// </summary>
	[Serializable()]
	public class FormatDestinationRecord : ICloneable
	{
		/// <value>
		/// Property representing the field TrxType
		/// </value>
		public string TrxType { get; set; }
		/// <value>
		/// Property representing the field DocumentNumber
		/// </value>
		public string DocumentNumber { get; set; }
		/// <value>
		/// Property representing the field TrxDate
		/// </value>
		public string TrxDate { get; set; }
		/// <value>
		/// Property representing the field DepositAmount
		/// </value>
		public string DepositAmount { get; set; }
		/// <value>
		/// Property representing the field PaymentAmount
		/// </value>
		public string PaymentAmount { get; set; }
		/// <value>
		/// Property representing the field Description
		/// </value>
		public string Description { get; set; }
		/// <value>
		/// Property representing the field PaidToRcvdFrom
		/// </value>
		public string PaidToRcvdFrom { get; set; }


		/// <summary>
		/// Override to string
		/// </summary>
		public override string ToString()
		{
			// The text comes from the object's public properties, so adding a property changes the
			// output.
			return EvtaNex.Shared.Common.PropertiesToString(this);
		} // End of ToString

		/// <summary>
		/// Creates a shallow copy of this record
		/// </summary>
		public object Clone()
		{
			// Every field is a string, and strings are immutable, so this shallow copy behaves
			// like an independent record.
			return this.MemberwiseClone();
		} // End of Clone
	}
}
