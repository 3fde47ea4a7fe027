using System;

namespace EvtaNex.Econnect.Models
{
    /// <summary>
    /// Error Args
    /// </summary>
    public class EconnectDocumentErrorArgs : EventArgs
    {
        /// <summary>
        /// In the batch overload this holds the journal number or the list's type name rather than
        /// a batch.
        /// </summary>
        public string ControlID { get; set; }       //Batch Identifier to view the batch in GP
        public string DocumentID { get; set; }      //String of the Transaction, either PO, VCHR, etc..
        /// <summary>
        /// Carries the transaction type taken from the entry or header, not the integration type.
        /// </summary>
        public int DocumentType { get; set; }       //Econnect Integration Tyoe
        public string Message { get; set; }         //Econet Returned Error Message
        /// <summary>
        /// Either the list of entries or the single transaction object, depending on which overload
        /// raised it.
        /// </summary>
        public object Data { get; set; }            //Data that caused the Exception
        public object[] Args { get; set; }          //Data passed from sender chain back to Econnect Caller
    }
}
