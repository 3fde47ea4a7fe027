/*
 * Holds one row of the reconciliation preview grid: the checkbook, date, check number,
 * description, transaction type, debit and credit amounts, row identifiers, flag, rule and
 * selection state. Read-only aliases give the same values under other column names, and ToString
 * hands the whole object to a shared formatter.
 */
using EzBankRec.Common.Descriptor;
using System;
using EvtaNex.Shared;

namespace EzBankRec.DataModel.Models
{
    public class PreviewDataGridViewRecord : System.ComponentModel.INotifyPropertyChanged
    {
        #region Construction & Destruction...

        #endregion



        #region Events...
        /// <summary>
        /// Raised only through NotifyPropertyChanged; the auto-property setters below do not call
        /// it.
        /// </summary>
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        #endregion


        #region Properties...

        public string CheckBookID { get; set; }

        public DateTime TransactionDate { get; set; }

        public string CheckNumber { get; set; }

        public string Description { get; set; }

        public string TransType { get; set; }

        public decimal DebitAmount { get; set; }

        public decimal CreditAmount { get; set; }

        public int SEQNUMBR { get; set; }
        
        public GridViewFlagTypes FlagType { get; set; }
        
        public int DEX_ROW_ID { get; set; }
        
        public Guid RuleID { get; set; }
        /// <summary>
        /// Settable selection state for the row, separate from FlagType.
        /// </summary>
        public bool Selected { get; set; }

        // The preview grid's columns (Criteria.InitPreviewDataGridViewCells) bind to these names.
        public DateTime YearTrxDate => TransactionDate;
        /// <summary>
        /// Computed on each read, so changing Description or CheckNumber changes the alias too.
        /// </summary>
        public string BankDescription => Description;
        public string GPDocumentNbr => CheckNumber;
        // The rule's account (the applied rules view's RuleAccountNumber).
        public string AccountNumber { get; set; }

        #endregion


        #region Methods...
        /// <summary>
        /// The null-conditional call makes this a no-op when nothing has subscribed to
        /// PropertyChanged.
        /// </summary>
        private void NotifyPropertyChanged(string p)
        {
            PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(p));
        }

        public override string ToString()
        {
            // Output comes entirely from the shared helper, which receives this record.
            return EvtaNex.Shared.Common.PropertiesToString(this);
        }

        #endregion
    }
}
