namespace EzBankRec.EventArgz
{
    using System;

    using EzBankRec.DataModel.Models;

    /// <summary>
    /// Tailors our Event Args for our purposes
    /// </summary>
    public class CheckBookReconCreatedEventArgs : EventArgs
    {
        /// <summary>
        /// Names the checkbook whose reconciliation was created.
        /// </summary>
        public string CheckBookID { get; set; }

        public Reconciliation ReconInfo { get; set; }
    }

    /// <summary>
    /// Tailors our Event Args for our purposes
    /// </summary>
    public class CheckBookReconDeletedEventArgs : EventArgs
    {
        /// <summary>
        /// Names the checkbook whose reconciliation was deleted.
        /// </summary>
        public string CheckBookID { get; set; }

        public Reconciliation ReconInfo { get; set; }
    }
}
