/*
 * Abstract base for configuration data: the source file info, a connection object, and debug
 * settings, with properties marked for XDravonix serialization. The parameterless constructor
 * always creates a Connection, and the other constructor chains to it, so construction never
 * leaves ConnClass null. Clone creates a fresh instance of the runtime type and copies each
 * property, cloning ConfigFileInfo and ConnClass rather than sharing them.
 */
#region Imports

using System;
using System.Xml.Serialization;

using Serilog;

using EvtaNex.Attributes;
using EvtaNex.ConfigProcessing.InterFaces;

#endregion Imports

namespace EvtaNex.ConfigProcessing
{
    [Serializable]
    [XmlType(Namespace = "EvtaNex")]    // Must be Here!!
    public abstract class ConfigData : IConfigData, IDebugMode, ICloneable
    {
        #region Construction

        protected ConfigData() 
        {
            ConnClass = new Connection();
        }

        protected ConfigData(ConfigFileInfo configFileInfo) : this()
        {
            ConfigFileInfo = configFileInfo;
        }

        #endregion Construction

        #region Public Methods
        #region XmlSerialization

        [XDravonixSerialize("ConfigFileInfo")]
        public ConfigFileInfo ConfigFileInfo { get; set; }

        [XDravonixSerialize("ConnClass")]
        public IConnection ConnClass { get; set; }

        [XDravonixSerialize("Debug")]
        public bool Debug { get; set; }

        /// <summary>
        /// This default path applies until DebugFileName is assigned.
        /// </summary>
        private string _debugFileName = @"c:\temp\ProcessLogger.Log";
        [XDravonixSerialize("DebugFileName")]
        public string DebugFileName 
        {
            get => _debugFileName; 
            set => _debugFileName = value; 
        }

        [XDravonixSerialize("ExtendedDebug")]
        public bool ExtendedDebug { get; set; }

        #endregion XmlSerialization

        #region IClonable

        public virtual object Clone()
        {
            try
            {
                // Using GetType means a derived class is cloned as its own type, not as
                // ConfigData.
                ConfigData cloned = (ConfigData)Shared.Common.GetInstance(GetType());

                // An instance built with the parameterless constructor has a null ConfigFileInfo.
                // Cloning it throws here; the exception is logged and rethrown below.
                cloned.ConfigFileInfo = (ConfigFileInfo)ConfigFileInfo.Clone();
                
                cloned.ConnClass = (IConnection)ConnClass.Clone();
                cloned.Debug = Debug;
                cloned.DebugFileName = DebugFileName;
                cloned.ExtendedDebug = ExtendedDebug;

                return cloned;
            }
            catch(Exception ex)
            {
                Logging.SeriLog.SeriLogLogging.WriteLineException(ex, "Clone");
                throw;
            }
        }

        #endregion IClonable

        #endregion Public Methods
    }
}
