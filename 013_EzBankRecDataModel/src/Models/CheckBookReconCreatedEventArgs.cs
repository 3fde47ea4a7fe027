using System;

namespace EzBankRec.DataModel.Models
{
	/// <summary>
	/// The event args used when the CheckBook Recon is created
	/// </summary>
	public class CheckBookReconCreatedEventArgs : EventArgs
	{
		/// <summary>
		/// Gets or sets the check book ID.
		/// </summary>
		/// <value>
		/// The check book ID.
		/// </value>
		public string CheckBookID { get; set; }
		/// <summary>
		/// Gets or sets the recon info.
		/// </summary>
		/// <value>
		/// The recon info.
		/// </value>
		public Reconciliation ReconInfo { get; set; }
	}
}
