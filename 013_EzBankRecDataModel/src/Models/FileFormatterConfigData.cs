/*
 * Holds the file-formatter configuration: lists of FormatterCriteria and FileFormat on top of the
 * base ConfigData. Both constructors start the lists empty, and Clone copies only the base
 * settings into a fresh instance of the runtime type.
 */
namespace EzBankRec.DataModel.Models
{
    using System;
    using System.Collections.Generic;

    using EvtaNex;
    using EvtaNex.ConfigProcessing;
    using EvtaNex.ConfigProcessing.InterFaces;
    using EvtaNex.Logging;
    using EvtaNex.Models;
    using EvtaNex.Shared;

    /// <summary>
    /// configuration information that we will pass around for the 
    /// FileFormatter based upon a config file
    /// </summary>
    public class FileFormatterConfigData : ConfigData, IConfigData, IDebugMode, ICloneable
    {
        public List<FormatterCriteria> BankFormatTypes
        {
            get;
            set;
        }

        public List<FileFormat> FileFormats
        {
            get;
            set;
        }

        public FileFormatterConfigData()
            : base()
        {
            this.BankFormatTypes = new List<FormatterCriteria>();
            this.FileFormats = new List<FileFormat>();
        }

        public FileFormatterConfigData(ConfigFileInfo configFileInfo)
            : base(configFileInfo)
        {
            this.BankFormatTypes = new List<FormatterCriteria>();
            this.FileFormats = new List<FileFormat>();
        }

        public override string ToString()
        {
            return EvtaNex.Shared.Common.PropertiesToString(this);
        }

        /// <summary>
        /// The clone is built from GetType, so a subclass gets a copy of its own type.
        /// ConfigFileInfo and ConnClass are cloned, the debug fields are copied, and
        /// BankFormatTypes and FileFormats are not copied at all.
        /// </summary>
        public override object Clone()
        {
            ConfigData cloned
                = (ConfigData)this.GetType().GetInstance();

            cloned.ConfigFileInfo = (ConfigFileInfo)this.ConfigFileInfo.Clone();
            cloned.ConnClass = (IConnection)this.ConnClass.Clone();
            cloned.Debug = this.Debug;
            cloned.DebugFileName = this.DebugFileName;
            cloned.ExtendedDebug = this.ExtendedDebug;

            return cloned;
        }
    }
}
