using System;
using EzBankRec.Common.Descriptor;

namespace EzBankRec.DataModel.Models
{
	/// <summary>
	/// Implements a class to transfer the user selection
	/// </summary>
	public class DescriptionTypeSelectedEventArgs : EventArgs
	{
		/// <value>
		/// Property representing the ID
		/// </value>
		public string ID { get; set; }

		/// <value>
		/// Property representing the value selected byg the user
		/// </value>
		public string Value { get; set; }

		/// <value>
		/// Value representing the transaction type of the entry
		/// </value>
		public RulesTrxTypes TransactionType { get; set; }
	}
}
