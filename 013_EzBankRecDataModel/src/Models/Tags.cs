using EvtaNex.Common;
using EvtaNex.Shared;

namespace EzBankRec.DataModel.Models
{
    /// <summary>
    /// Container for line level tags, such as header/footer/detail for a full document,
    /// or just a report header.
    /// </summary>
    public class Tags : EvtaNex.Abstracts.Tags
    {
        /// <summary>
        /// Ctor
        /// </summary>
        public Tags()
        {
            // The base constructor runs before this line, so Required is false on every new
            // instance whatever the base set. A caller must set it explicitly to make the tags
            // mandatory.
            base.RequiredObj = new EvtaNex.Common.RequiredProperties { Required = false };
        }

        /// <summary>
        /// Prints all the properties by calling into the shared files helper object
        /// </summary>
        /// <returns>A string containing the class's properties and values</returns>
        public override string ToString()
        {
            return EvtaNex.Shared.Common.PropertiesToString(this);
        }
    }
}
