/*
 * Adds a mask string to the library account number type; the three overrides just call the base
 * type.
 */
namespace EzBankRec.DataModel.Models
{
    using System;

    public class AccountNumber : EvtaNex.Models.AccountNumber
    {
        /// <summary>
        /// Gets or sets the account number mask.
        /// </summary>
        public string AccountNumberMask { get; set; }

        public override string ToString()
        {
            return base.ToString();
        }

        /// <summary>
        /// The mask is not compared here, so equality and hashing rest on the base type alone.
        /// </summary>
        public override bool Equals(object obj)
        {
            return base.Equals(obj);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }
}
