using System.Collections;
using System.Collections.Generic;
using EzBankRec.Common.Interfaces;
using EvtaNex.Shared;

namespace EzBankRec.DataModel.Models
{
    /// <summary>
    /// Contains a collection of translation types.
    /// </summary>
    public class Translations : IEnumerable<ITranslationType>, ITranslations
    {
        /// <summary>
        /// Indicates if the default translations are used.
        /// </summary>
        public bool UseDefaultOverride { get; set; }
        /// <summary>
        /// Provides access to the Increase (positive) language types.
        /// </summary>
        public ITranslationType Increase { get; set; }

        /// <summary>
        /// Provides access to the Deposit language types.
        /// </summary>
        public ITranslationType Deposit { get; set; }

        /// <summary>
        /// Provides access to the Receipt language types.
        /// </summary>
        public ITranslationType Receipt { get; set; }

        /// <summary>
        /// Provides access to the Check language types.
        /// </summary>
        public ITranslationType Check { get; set; }

        /// <summary>
        /// Provides access to the Decrease (negative) language types.
        /// </summary>
        public ITranslationType Decrease { get; set; }

        /// <summary>
        /// Provides access to the Withdrawl language types.
        /// </summary>
        public ITranslationType Withdrawl { get; set; }

        /// <summary>
        /// Provides access to the Transfer language types.
        /// </summary>
        public ITranslationType Transfer { get; set; }

        /// <summary>
        /// Default constructor
        /// </summary>
        public Translations()
        {
            // Every slot starts with its own empty TranslationType whose BankRecType is Deposit.
            // Enumeration yields no null unless a setter assigns one. UseDefaultOverride starts
            // false.
            this.Increase = new TranslationType();
            this.Decrease = new TranslationType();
            this.Deposit = new TranslationType();
            this.Receipt = new TranslationType();
            this.Check = new TranslationType();
            this.Deposit = new TranslationType();
            this.Withdrawl = new TranslationType();
            this.Transfer = new TranslationType();
        }

        /// <summary>
        /// Enumerates thru the item collection.
        /// </summary>
        /// <returns>An enumerated item.</returns>
        public IEnumerator<ITranslationType> GetEnumerator()
        {
            // The enumeration always yields the seven slots in this fixed order, starting with
            // Deposit and then Increase, which differs from the declaration order. Code that stops
            // at the first match gets this priority.
            yield return this.Deposit;
            yield return this.Increase;
            yield return this.Receipt;
            yield return this.Check;
            yield return this.Decrease;
            yield return this.Withdrawl;
            yield return this.Transfer;
        }

        /// <summary>
        /// The non-generic enumerator delegates to the generic one, so both interfaces give the
        /// same sequence.
        /// </summary>
        IEnumerator IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }

        /// <summary>
        /// Prints all the properties by calling into the shared files helper object
        /// </summary>
        /// <returns>A string containing the class's properties and values</returns>
        public override string ToString()
        {
            return EvtaNex.Shared.Common.PropertiesToString(this);
        }
    }
}
