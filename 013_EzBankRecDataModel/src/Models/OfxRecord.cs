/*
 * Extends the base OFX record with a deleted flag and a process status. Each constructor passes
 * its remaining arguments to the matching base constructor, which is built either from separate
 * values or from an OFX transaction XML element, and then sets the two added properties.
 */
using EzBankRec.Common.Descriptor;
using System;
using System.ComponentModel;
using System.Xml.Linq;
using EvtaNex.Shared;

namespace EzBankRec.DataModel.Models
{
    public class OfxRecord : EzBankRec.Abstracts.OfxRecord
    {
        [Description("Indicates the record has been deleted")]
        public Boolean Deleted { get; set; }

        [Description("Indicates the position in the process for the transaction.")]
        public ProcessStatusTypes ProcessStatus { get; set; }

        /// <summary>
        /// Leaves Deleted false and ProcessStatus at its enum default value.
        /// </summary>
        public OfxRecord()
        {
        }

        public OfxRecord(Guid processID, string checkBookID, string checkNumber, decimal transactionAmount
             , string description, int sequenceNumber, string dateString, string trxTypeString, string fileName
             , OfxSettings ofxSettings, bool deleted, ProcessStatusTypes processStatus)
             : base(processID, checkBookID, checkNumber, transactionAmount, description, sequenceNumber, dateString, trxTypeString, fileName, ofxSettings)
        {
            // These assignments run after the base constructor returns, so nothing inside the base
            // constructor sees the values passed in here.
            this.Deleted = deleted;
            this.ProcessStatus = processStatus;
        }

        public OfxRecord(XElement ofxStmtTran, Guid processID, String checkBookID, string fileName, OfxSettings ofxSettings
            , int sequenceNumber, bool deleted, ProcessStatusTypes processStatus)
            : base(ofxStmtTran, processID, checkBookID, fileName, ofxSettings, sequenceNumber)
        {
            this.Deleted = deleted;
            this.ProcessStatus = processStatus;
        }

        public override string ToString()
        {
            return EvtaNex.Shared.Common.PropertiesToString(this);
        }
    }
}
