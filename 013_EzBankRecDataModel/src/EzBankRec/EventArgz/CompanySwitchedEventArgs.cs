namespace EzBankRec.EventArgz
{
    using System;

    /// <summary>
    /// Raised when the active company database changes, and carries both the source and the target
    /// database names.
    /// </summary>
    public class CompanySwitchedEventArgs : EventArgs
    {
        /// <summary>
        /// Gets or sets the old database.
        /// The system database from which the switch originated.
        /// </summary>
        /// <value>
        /// The old database.
        /// </value>
        public string OldDatabase { get; set; }

        /// <summary>
        /// Gets or sets the new database.
        /// The system databse to which the switch began.
        /// </summary>
        /// <value>
        /// The new database.
        /// </value>
        public string NewDatabase { get; set; }

        /// <summary>
        /// Default ctor
        /// </summary>
        public CompanySwitchedEventArgs()
        {
        }

        /// <summary>
        /// Initializes a new instance with the old and new databases.
        /// </summary>
        /// <exception cref="ArgumentNullException">The old and new databases are required.</exception>
        /// <param name="oldDB">Old database.</param>
        /// <param name="newDB">New database.</param>
        public CompanySwitchedEventArgs(string oldDB, string newDB) : this()
        {
            // Null and empty are both rejected, so an instance built this way always has both
            // names.
            if (string.IsNullOrEmpty(oldDB))
            {
                throw new ArgumentNullException("oldDB");
            }

            if (string.IsNullOrEmpty(newDB))
            {
                throw new ArgumentNullException("newDB");
            }

            this.OldDatabase = oldDB;
            this.NewDatabase = newDB;
        }
    }
}
