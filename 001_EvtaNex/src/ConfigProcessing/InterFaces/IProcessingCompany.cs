/*
 * A cloneable company entry with an active flag and a DbID string, each marked for XDravonix
 * serialization under its own name.
 */
using EvtaNex.Attributes;

namespace EvtaNex.ConfigProcessing.InterFaces
{
    public interface IProcessingCompany : System.ICloneable
    {
        // Properties
        [XDravonixSerialize("Active")]
        bool Active { get; set; }
        
        [XDravonixSerialize("DbID")]
        string DbID { get; set; }
    }
}
