/*
 * Read-only attribute contract naming the serialize and deserialize methods, the AttributeTargets
 * and whether the custom method is used.
 */
using System;
using System.Xml.Schema;
using System.Xml.Serialization;
using EvtaNex.Common.Descriptor;

namespace EvtaNex.InterFaces
{
    public interface IXDravonixCustomSerialize
    {
        string MethodNameDeSerialize { get; }
        string MethodNameSerialize { get; }
        AttributeTargets Targets { get; }
        bool UseCustomSerilaizationMethod { get; }
    }
}
