namespace EzBankRec.DataModel.Models
{
    using System;
    using System.Collections.Generic;

    using EvtaNex.Shared;

    /// <summary>
    /// Column widths keyed by column number from 1, where -1 means no width has been set.
    /// </summary>
    public class ColumnSettings
    {
        /// <summary>
        /// GPColumn#/Width
        /// </summary>
        public Dictionary<short, short> GPColumnSizes { get; set; }

        /// <summary>
        /// ColumnSize
        /// </summary>
        public Dictionary<short, short> BankColumnSizes { get; set; }

        /// <summary>
        /// Ctor
        /// </summary>
        /// <param name="gpColumns">How many GP columns do we have</param>
        /// <param name="bankColumns">How many Bnk columns do we have</param>
        public ColumnSettings(short gpColumns, short bankColumns)
        {
            // build out our sizes lists
            this.GPColumnSizes = new Dictionary<short, short>();

            // Keys run from 1 through gpColumns; zero or a negative count leaves the map empty.
            // For 3 it gives {1:-1, 2:-1, 3:-1}.
            for (short i = 1; i <= gpColumns; i++)
            {
                this.GPColumnSizes.Add(i, -1);
            }

            this.BankColumnSizes = new Dictionary<short, short>();
            // Bank columns are numbered the same way as GP columns.
            for (short i = 1; i <= bankColumns; i++)
            {
                this.BankColumnSizes.Add(i, -1);
            }
        }

        /// <summary>
        /// Returns a <see cref="System.String"/> that represents this instance.
        /// </summary>
        /// <returns>A <see cref="System.String"/> that represents this instance.</returns>
        public override string ToString()
        {
            return Common.PropertiesToString(this);
        }
    }
}
