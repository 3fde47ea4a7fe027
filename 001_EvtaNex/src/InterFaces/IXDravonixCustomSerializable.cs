/*
 * Custom serialization pair: Serialize returns an XElement, and DeSerialize takes one and sets the
 * out flag invoked.
 */
using System;
using System.ComponentModel;
using System.Xml.Linq;
using EvtaNex.Common.Descriptor;
namespace EvtaNex.InterFaces
{
    [Description("Make sure you decorate the Class with the [IXDravonixCustomSerialize] Attribute for refelection to know the class has custom Serialization methods.")]
    public interface  IXDravonixCustomSerializable
    {
        void DeSerialize(XElement xml, out bool invoked);
        XElement Serialize();
    }
}
