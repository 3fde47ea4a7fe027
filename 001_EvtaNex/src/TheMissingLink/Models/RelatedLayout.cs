namespace EvtaNex.TheMissingLink.Models
{
    using System;
    using System.Collections.Generic;
    using System.Reflection;
    using System.Xml;
    using System.Xml.Linq;
    using System.Xml.Schema;
    using EvtaNex.Attributes;
    using Exceptions;
    using EvtaNex.Exceptions;

    using Logging.SeriLog;

    using Serialization;

    using Shared;

    using TheMissingLink.InterFaces;

    using Common.Descriptor;

    /// <summary>
    /// Contains Related Table Layout Names and Fields
    /// </summary>
    public class RelatedLayout : IRelatedLayout
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="RelatedLayout"/> class.
        /// </summary>
        public RelatedLayout()
        {
            // The list is created here so Clone can add into the new instance's RelatedFields
            // without a null check.
            this.RelatedFields = new List<IRelatedField>();
        }

        #region IRelatedLayout
        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        /// <value>The name.</value>
        [XDravonixSerialize("Name")]
        public string Name
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the related fields.
        /// </summary>
        /// <value>The related fields.</value>
        [XDravonixSerialize(CollectionTypes.List, typeof(IRelatedField), "RelatedFields")]
        public IList<IRelatedField> RelatedFields
        {
            get;
            set;
        }
        #endregion

        #region ICloneable
        /// <summary>
        /// Clones this instance.
        /// </summary>
        /// <returns>A copy of this instance.</returns>
        public object Clone()
        {
            try
            {
                //Create an instance of the desired object.
                Type objType = this.GetType();
                // The runtime type is used so a derived layout clones as its own type; this relies
                // on the constructor having created RelatedFields.
                IRelatedLayout dstObj = (IRelatedLayout)Shared.Common.GetInstance(objType);

                //Shallow copy the layout.
                dstObj.Name = this.Name;

                //Copy the RelatedFields.
                Shared.Common.ForEach<IRelatedField>(this.RelatedFields, r => dstObj.RelatedFields.Add(r));

                return dstObj;
            }
            catch (Exception e)
            {
                // The original exception is logged here because the CloneException thrown next
                // carries no inner exception.
                SeriLogLogging.WriteLineException(e);

                throw new CloneException();
            }
        }
        #endregion

        #region IXmlSerializable
        /// <summary>
        /// Gets the schema.
        /// </summary>
        /// <returns>XmlSchema.</returns>
        public XmlSchema GetSchema()
        {
            return null;
        }

        /// <summary>
        /// Reads the XML.
        /// </summary>
        /// <param name="reader">Type: System xml xml reader<br />
        /// The reader.</param>
        public void ReadXml(XmlReader reader)
        {

            // Logs entry with the method and declaring type names, taken through reflection at
            // each call.
            SeriLogLogging.WriteLine($"{Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");

            try
            {
                // Property values are filled in on this instance as typed through IRelatedLayout.
                Serialization.Common.ReadXml<IRelatedLayout>(this, reader);
            }
            catch (Exception e)
            {
                SeriLogLogging.WriteLineException(e);

                // Rethrown after logging so the caller still sees the original failure and stack.
                throw;
            }
        }

        /// <summary>
        /// Writes the XML.
        /// </summary>
        /// <param name="writer">Type: System xml xml writer<br />
        /// The writer.</param>
        public void WriteXml(XmlWriter writer)
        {
            SeriLogLogging.WriteLine($"{Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");

            try
            {

                XDocument xDoc = Serialization.Common.SerializeDravonixSerilizableObject(this);

                // The root is written raw, so the XmlWriter does not escape or check it; the
                // serializer's output must already be well-formed XML.
                writer.WriteRaw(xDoc.Root.ToString());
            }
            catch (Exception e)
            {
                SeriLogLogging.WriteLineException(e);

                throw;
            }
        }
        #endregion

        /// <summary>
        /// Creates a new object that is a copy of the current instance.
        /// </summary>
        /// <returns>A new object that is a copy of this instance.</returns>
        public IRelatedLayout ShallowCopy()
        {
            // The clone shares the same RelatedFields list, so adding or removing a field on
            // either object affects both.
            return (IRelatedLayout)this.MemberwiseClone();
        }

        /// <summary>
        /// Returns a string that represents the current object.
        /// </summary>
        /// <returns>A string that represents the current object.</returns>
        public override string ToString()
        {
            // The text is built from the property values, so it changes whenever a property is
            // added or renamed.
            return Shared.Common.PropertiesToString(this);
        }
    }
}
