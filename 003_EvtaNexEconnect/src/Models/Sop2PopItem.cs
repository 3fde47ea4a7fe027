/*
 * Represents one line item with its number, vendor, drop-ship flag and descriptions. Item number,
 * vendor and drop-ship are fixed at construction, while Descriptions stays settable.
 */
using System;
using EvtaNex.Shared;

namespace EvtaNex.Econnect.Models
{
    public class Sop2PopItem
    {
        /// <summary>
        /// May be null or empty. Neither the constructor nor the setter checks it.
        /// </summary>
        private string[] descriptions;
        public string[] Descriptions
        {
            get => descriptions;
            set => descriptions = value;
        }

        /// <summary>
        /// Readonly, so after the constructor has validated it, it can never become null or empty.
        /// </summary>
        private readonly string vendorid;
        public string Vendorid => vendorid;

        private readonly bool dropShip;
        public bool DropShip => dropShip;

        private readonly string itemNumber;
        public string ItemNumber => itemNumber;

        public Sop2PopItem(string itemNumber, string[] descriptions, string vendorid, bool dropShip)
        {
            // Item number is validated before vendor, so a call with both missing reports
            // itemNumber. Empty strings also raise ArgumentNullException.
            if (string.IsNullOrEmpty(itemNumber))
            {
                throw new ArgumentNullException(nameof(itemNumber));
            }

            if (string.IsNullOrEmpty(vendorid))
            {
                throw new ArgumentNullException(nameof(vendorid));
            }

            this.itemNumber = itemNumber;
            this.Descriptions = descriptions;
            this.vendorid = vendorid;
            this.dropShip = dropShip;
        }
        public override string ToString()
        {
            return Shared.Common.PropertiesToString(this);
        }
    }
}
