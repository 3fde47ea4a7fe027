using System;

namespace EzBankRec.DataModel.Models
{
	/// <summary>
	/// Implements an object to transfer information for the CheckbookReconciled event
	/// </summary>
	public class CheckbookReconciledEventArgs : EventArgs
	{
		/// <value>
		/// Value representing the CheckbookID
		/// </value>
		public string CheckbookID { get; set; }

		/// <summary>
		/// Default Constructor
		/// </summary>
		public CheckbookReconciledEventArgs()
		{

		} // End of CheckbookReconciledEventArgs

	}

    /// <summary>
    /// Implements an object to transfer the information about the current Reconcilaition Changed
    /// </summary>
    public class CompanyChangedReconEventArgs : EventArgs
    {
        /// <value>
        /// Property representing the CheckbookID
        /// </value>
        public string CheckBookID { get; set; }

		/// <value>
		/// Property representing the Reconciliation information
		/// </value>
		public Reconciliation ReconInfo { get; set; }

		/// <summary>
		/// Default EventArgs CompanyChangedReconEventArgs
		/// </summary>
        public CompanyChangedReconEventArgs()
        { }
    }

	/// <summary>
	/// Implements an object to transfer information for the SnapShotRemoved event
	/// </summary>
	public class SnapShotRemovedEventArgs : EventArgs
	{
		/// <value>
		/// Value representing the ProcessID
		/// </value>
		public Guid ProcessID { get; set; }

		/// <summary>
		/// Default Constructor
		/// </summary>
		public SnapShotRemovedEventArgs()
		{

		} // End of SnapShotRemovedEventArgs

	}
}
