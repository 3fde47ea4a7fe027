namespace EvtaNex.InterFaces
{
    /// <summary>
    /// Marker for classes the attribute-driven serializer (EvtaNex.Xml.Serialization.Common) may read and write.
    /// </summary>
    public interface IXDravonixSerializable
    {
    }
}
