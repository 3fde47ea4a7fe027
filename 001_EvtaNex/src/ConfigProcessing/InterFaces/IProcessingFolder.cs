/*
 * A processing-config folder setting reduced to one read-write location string.
 */
using System.Xml.Schema;
using System.Xml.Serialization;
using EvtaNex.Attributes;
using EvtaNex.Common.Descriptor;

namespace EvtaNex.ConfigProcessing.InterFaces
{
    public interface IProcessingFolder
    {
        string FolderLocation { get; set; }
    }
}
