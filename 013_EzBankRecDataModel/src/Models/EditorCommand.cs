using System;
using EzBankRec.Common.Descriptor;
using EvtaNex.Shared;

namespace EzBankRec.DataModel.Models
{
	/// <summary>
	/// Implements a DataModel which holds the command changes to be performed as a result
	/// of the change processed
	/// </summary>
	public class EditorCommand
	{
        /// <value>
		/// Property representing the ID of the entry in sPreconversions table
		/// </value>
		public Guid PreProcessID { get; set; }
		/// <value>
		/// Property representing the source Id which can be a field from sPreProcess2 or the TransactionID
		/// </value>
		/// <remarks>
		/// If its PreprocessID it is the ID of the transaction
		/// </remarks>
		public Guid SourceStringID { get; set; }
        /// <value>
		/// Property representing the sequence number that must be applied to processes order number
		/// </value>
		public int Sequence { get; set; }
        /// <value>
		/// Property representing the type of command that will be performed
		/// </value>
		public DataCommandSelectTypes SelectOption { get; set; }

		/// <summary>
		/// Default Constructor
		/// </summary>
		public EditorCommand()
		{

		} // End of EditorCommand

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
