/*
 * Holds the settings for one record field (source position and length, data type, mapping names,
 * key flags, a value or constant) together with lists of calculations, translations and pre- and
 * post-scripts. Field can be deep-copied with Clone, shallow-copied with ShallowCopy, and compared
 * against another field of the same DataType. XML reading and writing go through the shared
 * attribute-driven serializer, which picks up the XDravonixSerialize tags on the properties. Key
 * data is not tagged directly; it reaches XML only through the derived KeyFieldField property.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using EvtaNex.Attributes;
using EvtaNex.Common.Descriptor;
using EvtaNex.Common.Models.TheMissingLink;
using EvtaNex.Exceptions;
using EvtaNex.Logging.SeriLog;
using EvtaNex.Serialization;
using EvtaNex.Shared;
using EvtaNex.TheMissingLink.InterFaces;

namespace EvtaNex.TheMissingLink.Models
{
    /// <summary>
    ///      Fields are the building blocks of the ETL processes.
    /// </summary>
    public class Field : IField
    {
        #region Properties

        /// <summary>
        /// Each list property is tagged with its element interface and element name, so the shared
        /// reader and writer handle it as a list of that interface.
        /// </summary>
        [XDravonixSerialize(CollectionTypes.List, typeof(ICalculation), "Calculations")]
        public IList<ICalculation> Calculations { get; set; }

        [XDravonixSerialize("Constant")]
        public string Constant { get; set; }

        [XDravonixSerialize("DataType")]
        public Type DataType { get; set; }

        [XDravonixSerialize("EconField")]
        public string EconField { get; set; }

        [XDravonixSerialize("FieldLength")]
        public int FieldLength { get; set; }

        [XDravonixSerialize("FieldName")]
        public string FieldName { get; set; }

        [XDravonixSerialize("FieldType")]
        public FieldTypes FieldType { get; set; }

        /// <inheritdoc />
        [Description("If the value of Increment is >0 then the field will be incremented by the value on each record of the data set.")]
        [XDravonixSerialize("Increment")]
        public int Increment { get; set; }

        /// <summary>
        ///     True: Field is part of a composite key, False: Field is not a key
        /// </summary>
        public bool KeyField { get; set; }

        /// <summary>
        ///     Model was built with KeyField and is fairly elaborate.  So Using this property for serialization only.
        /// </summary>
        [Description("Model was built with KeyField and is fairly elaborate.  So Using this property for serialization only.")]
        [XDravonixSerialize("KeyField", false, "KeyFieldField")]
        public IKeyFieldField KeyFieldField
        {
            // A new object is built from KeyField and KeyFieldOrder on every read, so editing the
            // returned object changes nothing here unless it is assigned back.
            get { return GetKeyFieldProperties(); }
            // A null value is ignored, leaving KeyField and KeyFieldOrder as they were.
            set { SetKeyFieldProperties(value); }
        }

        /// <summary>
        ///     Sequence number for multiple sorts on key fields
        /// </summary>
        public int KeyFieldOrder { get; set; }

        [XDravonixSerialize("MappingField")]
        public string MappingField { get; set; }

        /// <summary>
        ///     Repurposed: Normally the parent data object is copied to the children.
        ///     If you don't want a value overriden by the parent copy process, set this to true
        /// </summary>
        [Description("Repurposed: Normally the parent data object is copied to the children.  If you don't want a value overriden by the parent copy process, set this to true")]
        [DefaultValue(false)]
        [XDravonixSerialize("ParentCannotOverrideValue")]
        public bool ParentCannotOverrideValue { get; set; }

        [XDravonixSerialize(CollectionTypes.List, typeof(IScript), "PostScripts")]
        public IList<IScript> PostScripts { get; set; }

        [XDravonixSerialize(CollectionTypes.List, typeof(IScript), "PreScripts")]
        public IList<IScript> PreScripts { get; set; }

        [XDravonixSerialize("SourceSet")]
        public string SourceSet { get; set; }

        [XDravonixSerialize("StartPos")]
        public int StartPos { get; set; }

        [XDravonixSerialize(CollectionTypes.List, typeof(ITranslation), "Translations")]
        public IList<ITranslation> Translations { get; set; }

        [XDravonixSerialize("Value")]
        public object Value { get; set; }

        [XDravonixSerialize("XmlPath")]
        public string XmlPath { get; set; }

        #endregion

        #region Constructors

        /// <summary>
        ///     Default Constructor
        /// </summary>
        public Field()
        {
            // The four lists start empty rather than null, because Clone adds items into a new
            // instance's lists and callers can add items without a null check.
            Translations = new List<ITranslation>();
            Calculations = new List<ICalculation>();
            PreScripts = new List<IScript>();
            PostScripts = new List<IScript>();
            ParentCannotOverrideValue = false;
        }

        #endregion

        #region General Methods


        /// <summary>
        /// Makes a deep copy: scalar properties are assigned, and each item of the four lists is
        /// cloned into the new object's lists, so the copy can be edited without touching this
        /// field. Value is assigned, not cloned, so a reference-type value stays shared.
        /// KeyFieldField needs no copy because it is derived from KeyField and KeyFieldOrder.
        /// </summary>
        public object Clone()
        {
            try
            {
                var toType = GetType();
                // The new object is created from the runtime type, so a subclass clones to its own
                // type. The Add calls below need that instance's lists to exist, and Field's
                // constructor creates them.
                var dstObj = (IField)Shared.Common.GetInstance(toType);
                dstObj.Constant = this.Constant;
                dstObj.DataType = this.DataType;
                dstObj.EconField = this.EconField;
                dstObj.FieldLength = this.FieldLength;
                dstObj.FieldName = this.FieldName;
                dstObj.FieldType = this.FieldType;
                dstObj.KeyField = this.KeyField;
                dstObj.KeyFieldOrder = this.KeyFieldOrder;
                dstObj.MappingField = this.MappingField;
                dstObj.SourceSet = this.SourceSet;
                dstObj.StartPos = this.StartPos;
                dstObj.ParentCannotOverrideValue = this.ParentCannotOverrideValue;
                dstObj.Value = this.Value;
                dstObj.XmlPath = this.XmlPath;
                dstObj.Increment = this.Increment;
                Shared.Common.ForEach(this.Calculations, r => { dstObj.Calculations.Add((ICalculation)r.Clone()); });
                Shared.Common.ForEach(this.PreScripts, r => { dstObj.PreScripts.Add((IScript)r.Clone()); });
                Shared.Common.ForEach(this.PostScripts, r => { dstObj.PostScripts.Add((IScript)r.Clone()); });
                Shared.Common.ForEach(this.Translations, r => { dstObj.Translations.Add((ITranslation)r.Clone()); });
                return dstObj;
            }
            catch (Exception exc)
            {
                // Any failure, including one from an item's Clone, is logged and replaced by a
                // CloneException that carries no inner exception, so the detail is only in the
                // log.
                SeriLogLogging.WriteLineException(exc);
                throw new CloneException();
            }
        }

        private IKeyFieldField GetKeyFieldProperties()
        {
            return new KeyFieldField { IsKey = this.KeyField, Order = KeyFieldOrder };
        }

        private void SetKeyFieldProperties(IKeyFieldField value)
        {
            if (value != null)
            {
                this.KeyField = value.IsKey;
                this.KeyFieldOrder = value.Order;
            }
        }

        #endregion

        #region IComparable

        /// <summary>
        /// other must not be null. Fields whose DataType differs are refused with
        /// DataCompareException before the shared comparison runs; for example, an Int32 field
        /// compared with a String field throws instead of returning an order.
        /// </summary>
        public int CompareTo(IField other)
        {
            if (this.DataType != other.DataType)
            {
                throw new DataCompareException("Data Type mismatch for IField Comparison");
            }

            return Shared.Common.Compare(this, other);
        }

        #endregion

        #region IXmlSerializale

        /// <summary>
        /// Returns null, following the IXmlSerializable convention of having no inline schema.
        /// </summary>
        public XmlSchema GetSchema()
        {
            return null;
        }

        [ExtendedDebug(true)]
        public void ReadXml(XmlReader reader)
        {
            SeriLogLogging.WriteLine(string.Format("{0}, {1}, {2}", Messages.LogStartMethod, MethodBase.GetCurrentMethod().Name,
                                                   MethodBase.GetCurrentMethod().DeclaringType));
            try
            {
                // The shared attribute-driven reader fills property values in place on this
                // instance. The bare throw below keeps the original stack trace.
                Serialization.Common.ReadXml<IField>(this, reader);
            }
            catch (Exception exc)
            {
                SeriLogLogging.WriteLineException(exc);
                throw;
            }
        }

        #endregion

        public IField ShallowCopy()
        {
            // Unlike Clone, the copy shares the same list instances, so a calculation added to one
            // field also shows up in the other.
            return (IField)MemberwiseClone();
        }

        public override string ToString()
        {
            return Shared.Common.PropertiesToString(this);
        }

        public void WriteXml(XmlWriter writer)
        {
            SeriLogLogging.WriteLine(string.Format("{0}, {1}, {2}", Messages.LogStartMethod, MethodBase.GetCurrentMethod().Name,
                                                   MethodBase.GetCurrentMethod().DeclaringType));
            try
            {
                // The object is turned into an XDocument from its serialize attributes. The root's
                // text is written raw, so the writer outputs it unchanged and does not escape it
                // again.
                var doc = Serialization.Common.SerializeDravonixSerilizableObject(this);
                writer.WriteRaw(doc.Root.ToString());
            }
            catch (Exception exc)
            {
                SeriLogLogging.WriteLineException(exc);
                throw;
            }
        }
    }
}
