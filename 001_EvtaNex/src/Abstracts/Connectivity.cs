using System;
using System.Reflection;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Schema;
using System.Xml.Serialization;
using EvtaNex.Attributes;
using EvtaNex.Common.Models;
using EvtaNex.InterFaces;
using EvtaNex.Logging.SeriLog;
using EvtaNex.Serialization;
using EvtaNex.Shared;

namespace EvtaNex.Abstracts
{
    /// <summary>
    /// Base for connection settings that can be deep-copied, printed and round-tripped through XML
    /// via the XDravonixSerialize attributes on its properties.
    /// </summary>
    public abstract class Connectivity :
        IConnectivity
        , ICloneable
        , IXDravonixSerializable
    {

        #region Properties

        [XDravonixSerialize("AuthenticationMethod")]
        public IAuthenticationMethod AuthenticationMethod { get; set; }

        [XDravonixSerialize("CompanyDatabase")]
        public string CompanyDatabase { get; set; }

        [XDravonixSerialize("SysDatabase")]
        public string SystemDatabase { get; set; }

        #endregion Properties

        #region Constructor

        public Connectivity()
        {
            // A new instance starts with an authentication method, so Clone can call
            // AuthenticationMethod.Clone() without a null check unless a caller later sets the
            // property to null.
            AuthenticationMethod = new AuthenticationMethod();
        }

        #endregion Constructor

        #region Public Methods

        public object Clone()
        {
            try
            {
                // The copy is created from the runtime type rather than Connectivity, so a derived
                // class clones as itself; only the three base properties below are copied onto it,
                // and any derived-class properties keep whatever the new instance starts with.
                var editor = (IConnectivity)Shared.Common.GetInstance(this.GetType());
                editor.SystemDatabase = this.SystemDatabase;
                editor.CompanyDatabase = this.CompanyDatabase;
                // The authentication method is cloned too, so changes to the copy's authentication
                // settings do not reach the original.
                editor.AuthenticationMethod = (IAuthenticationMethod)this.AuthenticationMethod.Clone();
                return editor;
            }
            catch (Exception ex)
            {
                ex.WriteLineException();
                // The bare throw rethrows after logging and keeps the original stack trace.
                throw;
            }

        }

        public XmlSchema GetSchema()
        {
            return null;
        }

        public void ReadXml(XmlReader reader)
        {
            SeriLogLogging.WriteLine($@"{Common.Descriptor.Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");
            try
            {
                // The reader's content is applied to this existing instance through the
                // IConnectivity type, filling its properties in place.
                Serialization.Common.ReadXml<IConnectivity>(this, reader);
            }
            catch (Exception ex)
            {
                ex.WriteLineException();
                throw;
            }
        }

        public override string ToString() => Shared.Common.PropertiesToString(this);

        public void WriteXml(XmlWriter writer)
        {
            SeriLogLogging.WriteLine($@"{Common.Descriptor.Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");
            try
            {
                // The attribute-marked properties are built into an XDocument first.
                XDocument res = Serialization.Common.SerializeDravonixSerilizableObject(this);
                // WriteRaw emits the root element's markup as-is, without escaping, nested inside
                // whatever element the writer currently has open.
                writer.WriteRaw(res.Root.ToString());
            }
            catch (Exception ex)
            {
                ex.WriteLineException();
                throw;
            }
        }

        #endregion Public Methods
    }
}
