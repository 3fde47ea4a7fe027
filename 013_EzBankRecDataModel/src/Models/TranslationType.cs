using System;
using System.Collections.Generic;
using System.ComponentModel;
using EzBankRec.Common.Descriptor;
using EzBankRec.Common.Interfaces;
using EvtaNex.Shared;

namespace EzBankRec.DataModel.Models
{
    /// <summary>
    /// Container for a single language translation type.
    /// </summary>
    public class TranslationType : ITranslationType
    {
        [Description("List of language items to translate: (Deposit, ATM, DEP SLIP)")]
        public List<String> Source { get; set; }
        [Description("What field to translate to: (Deposit, Withdrawl, Check, InterestIncome,  ServiceCharge)")]
        public BankRecTypes BankRecType { get; set; }

        /// <summary>
        /// Source starts empty and BankRecType starts as Deposit. A slot therefore matches nothing,
        /// and maps to Deposit, until it is configured.
        /// </summary>
        public TranslationType()
        {
            this.Source = new List<string>();
            this.BankRecType = BankRecTypes.Deposit;
        }

        /// <summary>
        /// Returns all the properties of the class in a formatted string.
        /// </summary>
        /// <returns>Formatted string of all the class properties.</returns>
        public override string ToString()
        {
            return EvtaNex.Shared.Common.PropertiesToString(this);
        }
    }
}
