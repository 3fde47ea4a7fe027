using System;
using EvtaNex.Shared;

namespace EzBankRec.DataModel.Models
{
	/// <summary>
	/// Implements a class to transfer the user selection
	/// </summary>
	public class FormatSelectedEventArgs : EventArgs
	{
		/// <value>
		/// Property representing the ID
		/// </value>
		public string ID { get; set; }

		/// <value>
		/// Property representing the value selected byg the user
		/// </value>
		public string Value { get; set; }

		/// <summary>
		/// Override to string
		/// </summary>
		public override string ToString()
		{
			// The text comes from the object's public properties, so adding a property changes the
			// output.
			return EvtaNex.Shared.Common.PropertiesToString(this);
		} // End of ToString
	}
}
