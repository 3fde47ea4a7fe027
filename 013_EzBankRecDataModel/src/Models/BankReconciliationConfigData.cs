namespace EzBankRec.DataModel.Models
{
    using System;

    using EzBankRec.BankReconciliation.Configuration;

    using EvtaNex.ConfigProcessing;
    using EvtaNex.ConfigProcessing.InterFaces;
    using EvtaNex.Logging;
    using EvtaNex.Models;
    using EvtaNex.Shared;

    /// <summary>
    /// configuration information that we will pass around for the 
    /// bank reconciliation based upon a config file
    /// </summary>
    public class BankReconciliationConfigData : ConfigData, IConfigData, IDebugMode, ICloneable
    {
        /// <summary>
        /// Set to defaults on construction, so reading ProcessSettings never gives null.
        /// </summary>
        public ProcessSettings ProcessSettings { get; set; }

        public BankReconciliationConfigData(ConfigFileInfo configFileInfo)
            : base(configFileInfo)
        {
            this.ProcessSettings = new ProcessSettings();
        }

        public override string ToString()
        {
            return EvtaNex.Shared.Common.PropertiesToString(this);
        }
    }
}
