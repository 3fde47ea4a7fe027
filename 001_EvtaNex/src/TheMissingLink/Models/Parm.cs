/*
 * Holds one named parameter value as two strings and supports cloning, a shallow copy, and XML
 * reading and writing through the shared EvtaNex serializer, which uses the properties marked with
 * XDravonixSerialize. ReadXml hands this instance and the reader to the shared reader, while
 * WriteXml writes the serializer's root element as raw text.
 */
using System;
using System.Reflection;
using System.Xml.Serialization;
using System.Xml.Schema;
using System.Xml;

namespace EvtaNex.TheMissingLink.Models
{
    // Local using
    using EvtaNex.Attributes;
    using CommonDescriptor = EvtaNex.Common.Descriptor;
    using InterFaces = EvtaNex.InterFaces;
    using TheMissingLink = EvtaNex.TheMissingLink.InterFaces;
    using Logging = EvtaNex.Logging.SeriLog.SeriLogLogging;
    using SharedCommon = EvtaNex.Shared.Common;
    using DravonixSerialization = EvtaNex.Serialization.Common;
    using DravonixExceptions = EvtaNex.Exceptions;
    using DravonixXml = EvtaNex.Xml;

    public class Parm : TheMissingLink.IParm
    {
        #region Constructors

        public Parm() : base() { }

        /// <summary>
        /// Both arguments must be non-empty, and an empty string is rejected with
        /// ArgumentNullException just like null. The parameterless constructor applies no such rule
        /// and leaves both properties null.
        /// </summary>
        public Parm(string name, string value) : this()
        {
            if (string.IsNullOrEmpty(name))
            { throw new ArgumentNullException("name"); }

            if (string.IsNullOrEmpty(value))
            { throw new ArgumentNullException("value"); }

            Name = name;
            Value = value;
        }
        #endregion

        #region Properties
        [XDravonixSerialize("Name")]
        public string Name { get; set; }

        [XDravonixSerialize("Value")]
        public string Value { get; set; }
        #endregion //Properties

        #region Methods
        /// <summary>
        /// The new instance is made for the runtime type and given the same two strings; because
        /// strings are immutable, this is a full copy. Failures are logged and reported as a
        /// CloneException.
        /// </summary>
        public object Clone()
        {
            try
            {
                TheMissingLink.IParm dstObj =
                    (TheMissingLink.IParm)SharedCommon.GetInstance(this.GetType());

                dstObj.Name = Name;
                dstObj.Value = Value;

                return dstObj;
            }
            catch (Exception ex)
            {
                Logging.WriteLineException(ex, MethodBase.GetCurrentMethod().Name);
                throw new DravonixExceptions.CloneException();
            }
        }

        public XmlSchema GetSchema()
        { return null; }

        public void ReadXml(XmlReader reader)
        {
            Logging.WriteLine(string.Format("{0}, {1}, {2}",
                CommonDescriptor.Messages.LogStartMethod,
                MethodBase.GetCurrentMethod().Name,
                MethodBase.GetCurrentMethod().DeclaringType));

            try
            {
                DravonixSerialization.ReadXml<TheMissingLink.IParm>(this, reader);

            }
            catch (Exception ex)
            {
                Logging.WriteLineException(ex, MethodBase.GetCurrentMethod().Name);
                throw;
            }
        }

        /// <summary>
        /// MemberwiseClone copies both string references, which for immutable strings gives the
        /// same result as Clone, without the logging or exception handling.
        /// </summary>
        public TheMissingLink.IParm ShallowCopy()
        { return (TheMissingLink.IParm)this.MemberwiseClone(); }

        public override string ToString()
        { return SharedCommon.PropertiesToString(this); }

        public void WriteXml(XmlWriter writer)
        {
            Logging.WriteLine(string.Format("{0}, {1}, {2}",
                CommonDescriptor.Messages.LogStartMethod,
                MethodBase.GetCurrentMethod().Name,
                MethodBase.GetCurrentMethod().DeclaringType));

            try
            {
                var n = DravonixSerialization.SerializeDravonixSerilizableObject(this);
                // WriteRaw emits the root element text as it is, without escaping or validation by
                // the writer.
                writer.WriteRaw(n.Root.ToString());
            }
            catch (Exception ex)
            {
                Logging.WriteLineException(ex, MethodBase.GetCurrentMethod().Name);
                throw;
            }
        }
        #endregion //Methods
    }
}
