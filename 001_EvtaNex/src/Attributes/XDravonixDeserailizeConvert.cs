/*
 * Attribute for classes or properties that names a deserialization conversion method. The
 * constructor rejects a missing name, though the public setter can still change MethodName later.
 */
using System;
using System.ComponentModel;
using EvtaNex.Common;

namespace EvtaNex.Attributes
{
    /// <summary>
    /// Decorates an object to use a conversion method when applicable
    /// </summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Property, Inherited = true, AllowMultiple = true)]
    [Description("Allows you to decorate a property with a deserialization conversion method for the property")]
    public sealed class XDravonixDeserailizeConvert : Attribute
    {
        public XDravonixDeserailizeConvert(string methodName)
        {
            // Empty strings are rejected as well as null, both with ArgumentNullException.
            if (String.IsNullOrEmpty(methodName))
                throw new ArgumentNullException("methodName");

            MethodName = methodName;
        }
        public string MethodName { get; set; }
    }
}
