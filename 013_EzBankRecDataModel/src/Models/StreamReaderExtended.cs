using System.IO;
using EvtaNex.Common;
using EvtaNex.Shared;

namespace EzBankRec.DataModel.Models
{
    /// <summary>
    /// Reads a stream and returns strings.
    /// </summary>
    public class StreamReaderExtended : EvtaNex.Abstracts.StreamReaderPlus
    {
        /// <summary>
        /// Default ctor.
        /// </summary>
        public StreamReaderExtended(string path) : base(path)
        { }

        /// <summary>
        /// Default ctor.
        /// </summary>
        public StreamReaderExtended(Stream stream) : base(stream)
        { }

        /// <summary>
        /// Prints all the properties by calling into the shared files helper object
        /// </summary>
        /// <returns>A string containing the class's properties and values</returns>
        public override string ToString()
        {
            // The only addition to the base reader is this override. Both constructors pass the
            // path or stream straight to the base.
            return EvtaNex.Shared.Common.PropertiesToString(this);
        }
    }
}
