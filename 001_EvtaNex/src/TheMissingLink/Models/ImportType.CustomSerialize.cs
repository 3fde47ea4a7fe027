/*
 * Logs the start of each direction and any exception, then rethrows the exception unchanged. The
 * actual mapping is done in Serialization.Common.
 */
using System;
using System.Reflection;
using System.Xml.Linq;
using EvtaNex.InterFaces;
using EvtaNex.Logging.SeriLog;
using Messages = EvtaNex.Common.Descriptor.Messages;

namespace EvtaNex.TheMissingLink.Models
{
    /// <summary>
    /// IXDravonixCustomSerializable half of ImportType: both directions go through the shared
    /// attribute-driven serializer.
    /// </summary>
    public partial class ImportType
    {
        public void DeSerialize(XElement xml, out bool invoked)
        {
            SeriLogLogging.WriteLine($@"{Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");
            try
            {
                Serialization.Common.Deserialize<IXDravonixSerializable>(this, xml, false, true);
                // This line is reached only when Deserialize returns normally. On an exception the
                // method leaves through the rethrow, so invoked is never reported for a failed
                // read.
                invoked = true;
            }
            catch (Exception ex)
            {
                SeriLogLogging.WriteLineException(ex);
                throw;
            }
        }

        public XElement Serialize()
        {
            SeriLogLogging.WriteLine($@"{Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");
            try
            {
                // The root of the built document is returned while still owned by that document.
                // Adding it to another tree therefore copies it.
                return Serialization.Common.SerializeDravonixSerilizableObject(this).Root;
            }
            catch (Exception ex)
            {
                SeriLogLogging.WriteLineException(ex);
                throw;
            }
        }
    }
}
