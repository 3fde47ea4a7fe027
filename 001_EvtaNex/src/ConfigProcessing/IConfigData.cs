using EvtaNex.Attributes;
using EvtaNex.ConfigProcessing.InterFaces;

namespace EvtaNex.ConfigProcessing
{
    /// <summary>
    /// Each XDravonixSerialize name is the key used in the saved configuration. Renaming one stops
    /// existing files from loading that value.
    /// </summary>
    public interface IConfigData : IDebugMode
    {
        [XDravonixSerialize("ConfigFileInfo")]
        ConfigFileInfo ConfigFileInfo
        {
            get; set;
        }
        [XDravonixSerialize("ConnClass")]
        IConnection ConnClass
        {
            get; set;
        }
    }
}
