/*
 * Identifies a config file by path plus the client and version it must declare; VerifyConfig
 * checks these against the file's contents. The constructor requires a non-empty client and
 * version and starts the path empty. A caller must set ConfigFile before verification, or
 * VerifyConfig throws.
 */
#region Imports

using System;

using EvtaNex.Attributes;
using EvtaNex.Shared;

#endregion Imports

namespace EvtaNex.ConfigProcessing
{
    [Serializable]
    public sealed class ConfigFileInfo : ICloneable
    {
        public ConfigFileInfo(string client, string version)
        {
            if(string.IsNullOrEmpty(client))
            {
                throw new ArgumentNullException("client");
            }
            if(string.IsNullOrEmpty(version))
            {
                throw new ArgumentNullException("version");
            }

            ConfigFile = string.Empty;
            Client = client;
            Version = version;
        }

        #region Interfaces
        #region IClonable

        public object Clone()
        {
            // A memberwise copy is independent here, since every member is an immutable string.
            return MemberwiseClone();
        }

        #endregion IClonable
        #endregion Interfaces
        #region Getter/s and Setter/s

        [XDravonixSerialize("Client")]
        public string Client { get; set; }

        /// <summary>
        /// Unlike Client and Version, the path carries no serialization attribute.
        /// </summary>
        public string ConfigFile { get; set; }

        [XDravonixSerialize("Version")]
        public string Version { get; set; }

        #endregion

        public override string ToString()
        {
            return Shared.Common.PropertiesToString(this);
        }
    }
}
