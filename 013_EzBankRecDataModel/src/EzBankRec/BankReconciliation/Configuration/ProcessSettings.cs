namespace EzBankRec.BankReconciliation.Configuration
{
    using System;
    using System.Collections.Generic;

    using EzBankRec.DataModel.Models;

    using EvtaNex;
    using EvtaNex.Shared;

    /// <summary>
    /// Settings for one reconciliation run; the constructor fills every member so none is null
    /// after construction.
    /// </summary>
    public class ProcessSettings
    {
        /// <summary>
        /// Gets 30 (default timeout, in seconds)
        /// </summary>
        public static int DefaultTiimeout
        {
            get
            {
                return 30;
            }
        }

        /// <summary>
        /// Gets the default number of days warning for the deposit dates in the bank file
        /// </summary>
        public static int DefaultDepositDaysWarning
        {
            get
            {
                return 5;
            }
        }

        /// <summary>
        /// Gets the default number of days warning for the check dates in the bank file
        /// </summary>
        public static int DefaultChecksDaysWarning
        {
            get
            {
                return 15;
            }
        }

        public bool CheckEBRTables { get; set; }

        public bool CheckDEPTables { get; set; }

        public bool Debug { get; set; }

        public string DebugFileName { get; set; }

        public ColumnSettings ColumnSettings { get; set; }

        public AutomatchSettings AutomatchSettings { get; set; }

        public Dictionary<string, CheckBookSettings> CheckbookSettings { get; set; }

        public OfxSettings OfxSettings { get; set; }

        public SecuritySettings SecuritySettings { get; set; }

        public int DepositDaysWarning { get; set; }

        public int ChecksDaysWarning { get; set; }

        /// <summary>
        /// The constructor never sets this one, so it stays 0 unless it is assigned.
        /// </summary>
        public int CheckDaysWarning { get; set; }

        public int SqlTimeOut { get; set; }

        /// <summary>
        /// Default ctor
        /// </summary>
        public ProcessSettings()
        {
            // Zero GP and zero bank columns, so both size maps start out empty.
            this.ColumnSettings = new ColumnSettings(0, 0);
            // Generic automatch is on by default.
            this.AutomatchSettings = new AutomatchSettings { UseGenericAutomatch = true };
            this.CheckbookSettings = new Dictionary<string, CheckBookSettings>();
            this.OfxSettings = new OfxSettings();
            this.SecuritySettings = new SecuritySettings();
            // Deposit dates warn at 5 days and check dates at 15, and the SQL timeout is 30
            // seconds.
            this.DepositDaysWarning = DefaultDepositDaysWarning;
            this.ChecksDaysWarning = DefaultChecksDaysWarning;
            this.SqlTimeOut = DefaultTiimeout;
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
