/*
 * Holds a database connection's server, databases, schema, credentials, timeout and application
 * name, with Init, Dispose, Clone and HelpVersion as its methods.
 */
using System.Runtime.InteropServices;
using System.Security;
using System.Xml.Serialization;
using EvtaNex.Attributes;
using EvtaNex.InterFaces;

namespace EvtaNex
{
    /// <summary>
    /// COM-visible contract that is also custom serialized. Each XDravonixSerialize name is the key
    /// written out, so renaming one breaks settings that were already saved.
    /// </summary>
    [ComVisibleAttribute(true)]
    [GuidAttribute("22B4A521-8667-4AB4-A54E-F5B42C2DEFE0")]
    public interface IConnection : IXDravonixSerializable, IXDravonixCustomSerializable
    {
        /// <summary>
        /// DispIds 1 and 5 are unused, and Clone has none; a new member can take either free number
        /// without disturbing existing bindings.
        /// </summary>
        [DispId(16)]
        [XDravonixSerialize("ApplicationName")]
        string ApplicationName { get; set; }
        [DispId(8)]
        [XDravonixSerialize("ConnStr")]
        string ConnStr { get; set; }
        [DispId(9)]
        [XDravonixSerialize("Database")]
        string Database { get; set; }
        [DispId(4)]
        [XDravonixSerialize("ErrNumber")]
        int ErrNumber { get; set; }
        [DispId(15)]
        [XDravonixSerialize("IsInitialized")]
        bool IsInitialized { get; set; }
        [DispId(2)]
        [XDravonixSerialize("Password")]
        SecureString Password { get; set; }
        [DispId(14)]
        [XDravonixSerialize("Schema")]
        string Schema { get; set; }
        [DispId(6)]
        [XDravonixSerialize("SecuredConnectionString")]
        SecureString SecuredConnectionString { get; set; }
        [DispId(7)]
        [XDravonixSerialize("Server")]
        string Server { get; set; }
        [DispId(10)]
        [XDravonixSerialize("SysDatabase")]
        string SysDatabase { get; set; }
        /// <summary>
        /// TimeOut is a short, so it holds at most 32767.
        /// </summary>
        [DispId(18)]
        [XDravonixSerialize("TimeOut")]
        short TimeOut { get; set; }
        [DispId(3)]
        [XDravonixSerialize("User")]
        string User { get; set; }
        [DispId(17)]
        [XDravonixSerialize("UseSecureStringForCreds")]
        bool UseSecureStringForCreds { get; set; }
        /// <summary>
        /// Unlike the properties, the methods carry no XDravonixSerialize name.
        /// </summary>
        [DispId(11)]
        void Dispose();
        [DispId(13)]
        string HelpVersion();
        /// <summary>
        /// Both options default to false, so Init() with no arguments requests neither multiple
        /// active result sets nor secure-string credentials.
        /// </summary>
        [DispId(12)]
        void Init(bool multipleActiveResultSets = false, bool useSecureString = false);
        object Clone();
    }
}
