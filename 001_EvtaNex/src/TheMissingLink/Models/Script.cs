namespace EvtaNex.TheMissingLink.Models
{
    using System;
    using System.Reflection;
    using System.Xml;
    using System.Xml.Linq;
    using System.Xml.Schema;

    using EvtaNex.Attributes;
    using Exceptions;
    using EvtaNex.Exceptions;
    using Shared;
    using InterFaces;
    using Xml;
    using Logging.SeriLog;
    using Serialization;
    using Common.Descriptor;

    /// <summary>
    /// Defines the <see cref="Script" />
    /// </summary>
    [XDravonixCustomSerialize("ConvertDelimiterSet", "ConvertDelimiterGet", true, AttributeTargets.Enum)]
    [XDravonixCustomSerialize("")]
    public class Script : IScript, EvtaNex.InterFaces.IXDravonixCustomSerializable
    {
        #region IScript
        /// <summary>
        /// Gets or sets a value indicating whether Active.
        /// </summary>
        [XDravonixSerialize("Active")]
        public bool Active { get; set; }

        /// <summary>
        /// Gets or sets the CodeType.
        /// </summary>
        [XDravonixSerialize("CodeType")]
        public FormulaTypes CodeType { get; set; }

        /// <summary>
        /// Gets or sets the DomCode.
        /// </summary>
        [XDravonixSerialize("DomCode")]
        public IDomCode DomCode { get; set; }

        /// <summary>
        /// Gets or sets the MappingField.
        /// </summary>
        [XDravonixSerialize("MappingField")]
        public string MappingField { get; set; }

        /// <summary>
        /// Gets or sets the script model type.
        /// </summary>
        [XDravonixSerialize("ScriptModelType")]
        public ScriptModelTypes ScriptModelType { get; set; }

        /// <summary>
        /// Gets or sets the SourceCode.
        /// </summary>
        [XDravonixSerialize("SourceCode")]
        public ISourceCode SourceCode { get; set; }

        #endregion

        #region Property constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="Script" /> class.
        /// </summary>
        public Script()
        {
            // New scripts default to C#, active, with empty DomCode and SourceCode objects so
            // deserialization can fill their members without null checks.
            this.CodeType = FormulaTypes.CSharp;
            this.DomCode = new DomCode();
            this.SourceCode = new SourceCodeModel();

            this.Active = true;
        }
        #endregion

        #region ICloneable
        /// <summary>
        /// The Clone.
        /// </summary>
        /// <returns>The <see cref="object" />.</returns>
        public object Clone()
        {
            try
            {
                //Create an instance of the desired object.
                IScript dstObj = (IScript)Shared.Common.GetInstance(this.GetType());

                //Shallow copy the object properties.
                dstObj.CodeType = this.CodeType;
                dstObj.ScriptModelType = this.ScriptModelType;

                // DomCode is cloned, so parameter or include changes on the clone stay separate
                // from the original.
                dstObj.DomCode = (IDomCode)this.DomCode.Clone();
                dstObj.MappingField = this.MappingField;

                // SourceCode is cloned, so edits to the copy's source text stay separate from the
                // original.
                dstObj.SourceCode = (ISourceCode)this.SourceCode.Clone();
                dstObj.Active = Active;

                return dstObj;

            }
            catch (Exception e)
            {
                SeriLogLogging.WriteLineException(e);

                // The original exception is logged above because the CloneException thrown here
                // carries no inner exception.
                throw new CloneException();
            }
        }
        #endregion

        #region IXDravonixCustomSerializable
        /// <summary>
        /// Gets the convert delimited string for a converted enum.
        /// </summary>
        /// <returns>The string.</returns>
        public string ConvertDelimiterGet()
        {
            // CodeType is written as its enum description text, so ConvertDelimiterSet must accept
            // that same text to read it back.
            return this.CodeType.GetEnumDescription();
        }

        /// <summary>
        /// Sets the convert delimited string to a converted enum.
        /// </summary>
        /// <param name="value">The string value.</param>
        public void ConvertDelimiterSet(string value)
        {
            // The TryParse result is ignored, so text that does not parse leaves codeType at its
            // default, and that default overwrites CodeType.
            value.TryParse(out FormulaTypes codeType);
            this.CodeType = codeType;
        }
        #endregion

        #region ICustomSerializable
        /// <summary>
        /// Deserialize XML to an object.
        /// </summary>
        /// <param name="xml">Type: System Xml Linq X element<br />
        /// The XML.</param>
        /// <param name="invoked">Type: bool<br />
        /// The invoked.</param>
        [ExtendedDebug]
        public void DeSerialize(XElement xml, out bool invoked)
        {
            SeriLogLogging.WriteLine($"{Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");

            try
            {
                // Each tag is applied only when present, so values missing from the XML keep their
                // constructor defaults, for example Active stays true.
                if (!xml.IsNull(Messages.TagsMappingField))
                {
                    this.MappingField = xml.Element(Messages.TagsMappingField).Value;
                }

                // Active and CodeType are read from attributes, while MappingField and the model
                // blocks are read from child elements.
                if (!xml.IsNull(Messages.TagsActive, TagTypes.Attribute))
                {
                    this.Active = xml.Attribute(Messages.TagsActive).Value.ToBool();
                }

                if (!xml.IsNull(Messages.TagsCodeType, TagTypes.Attribute))
                {
                    // CodeType is matched by enum description, the same text ConvertDelimiterGet
                    // writes.
                    this.CodeType = xml.Attribute(Messages.TagsCodeType).Value.GetEnumFromDescription<FormulaTypes>();
                }

                // The file model wins when both blocks are present; with neither, ScriptModelType
                // and the model contents are left unchanged.
                if (!xml.IsNull(Messages.TagsUseFileModel))
                {
                    this.ScriptModelType = ScriptModelTypes.FileModel;
                    this.DeserializeFileModel(xml.Element(Messages.TagsUseFileModel));
                }
                else if (!xml.IsNull(Messages.TagsUseTextModel))
                {
                    this.ScriptModelType = ScriptModelTypes.TextModel;
                    this.DeserializeTextModel(xml.Element(Messages.TagsUseTextModel));
                }

                // invoked is set only after every step succeeds; on an exception the method
                // rethrows and the caller gets no value.
                invoked = true;
            }
            catch (Exception e)
            {
                SeriLogLogging.WriteLineException(e);

                throw;
            }
        }

        /// <summary>
        /// Serialize the object to XML through the shared attribute-driven serializer.
        /// </summary>
        /// <returns>Type: System Xml Linq X element<br />
        /// The XML.</returns>
        public XElement Serialize()
        {
            SeriLogLogging.WriteLine($"{Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");

            try
            {
                return Serialization.Common.SerializeDravonixSerilizableObject(this).Root;
            }
            catch (Exception e)
            {
                SeriLogLogging.WriteLineException(e);

                throw;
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
            SeriLogLogging.WriteLine($"{Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");

            try
            {
                Serialization.Common.ReadXml<IScript>(this, reader);
            }
            catch (Exception e)
            {
                SeriLogLogging.WriteLineException(e);

                throw;
            }
        }

        /// <summary>
        /// Writes the XML.
        /// </summary>
        /// <param name="writer">Type: System xml xml writer<br />
        /// The writer.</param>
        [ExtendedDebug]
        public void WriteXml(XmlWriter writer)
        {
            SeriLogLogging.WriteLine($"{Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");

            try
            {
                XDocument xDoc = Serialization.Common.SerializeDravonixSerilizableObject(this);

                writer.WriteRaw(xDoc.Root.ToString());

            }
            catch (Exception e)
            {
                SeriLogLogging.WriteLineException(e);

                throw;
            }
        }
        #endregion

        #region ICloneable
        /// <summary>
        /// Creates a new object that is a copy of the current instance.
        /// </summary>
        /// <returns>A new object that is a copy of this instance.</returns>
        public IScript ShallowCopy()
        {
            // The copy shares DomCode and SourceCode with this script, so changes through either
            // object are seen by both.
            return (IScript)this.MemberwiseClone();
        }

        /// <summary>
        /// Returns a string that represents the current object.
        /// </summary>
        /// <returns>A string that represents the current object.</returns>
        public override string ToString()
        {
            return Shared.Common.PropertiesToString(this);
        }
        #endregion

        #region Methods
        /// <summary>
        /// Deserialize a FileModel.
        /// </summary>
        /// <param name="xml">Type: Xml Element for FileModel content to deserialize.<br />
        /// The xml.</param>
        [ExtendedDebug]
        private void DeserializeFileModel(XElement xml)
        {
            // Get filename, method name and parameters
            if (!xml.IsNull(Messages.TagsFileName))
            {
                this.DomCode.FileName = xml.Element(Messages.TagsFileName).Value;
            }

            if (!xml.IsNull(Messages.TagsMethodName))
            {
                this.DomCode.MethodName = xml.Element(Messages.TagsMethodName).Value;
            }

            // Parms
            if (!xml.IsNull(Messages.TagsParms))
            {
                // Each child of the Parms element becomes one parameter; a missing name or value
                // stays unset but the entry is still added.
                foreach (XElement el in xml.Elements(Messages.TagsParms).Elements())
                {
                    IParm parm = new Parm();

                    if (!el.IsNull(Messages.TagsParmName))
                    {
                        parm.Name = el.Element(Messages.TagsParmName).Value;
                    }

                    if (!el.IsNull(Messages.TagsValue))
                    {
                        parm.Value = el.Element(Messages.TagsValue).Value;
                    }

                    // Parameters are appended to any already present, so deserializing into the
                    // same DomCode twice adds them twice.
                    this.DomCode.Parms.Add(parm);
                }
            }

            // Includes
            if (!xml.IsNull(Messages.TagsIncludes))
            {
                foreach (XElement el in xml.Elements(Messages.TagsIncludes).Elements())
                {
                    // Each include is the text of the child element itself, and empty ones are
                    // skipped.
                    if (!string.IsNullOrEmpty(el.Value))
                    {
                        this.DomCode.Includes.Add(el.Value);
                    }
                }
            }
        }

        /// <summary>
        /// Deserialize a TextModel.
        /// </summary>
        /// <param name="xml">Type: Xml Element for TextModel to deserialize.<br />
        /// The XML.</param>
        [ExtendedDebug]
        private void DeserializeTextModel(XElement xml)
        {
            if (!xml.IsNull(Messages.TagsType, TagTypes.Attribute))
            {
                // The source type is matched by enum description.
                this.SourceCode.SourceCodeType = xml.Attribute(Messages.TagsType).Value.GetEnumFromDescription<SourceCodeTypes>();
            }

            if (!xml.IsNull(Messages.TagsSourceCode))
            {
                this.SourceCode.SourceCode = xml.Element(Messages.TagsSourceCode).Value;
            }

            if (!xml.IsNull(Messages.TagsParms))
            {
                foreach (XElement el in xml.Elements(Messages.TagsParms).Elements())
                {
                    IParm parm = new Parm();

                    if (!el.IsNull(Messages.TagsParmName))
                    {
                        parm.Name = el.Element(Messages.TagsParmName).Value;
                    }

                    if (!el.IsNull(Messages.TagsValue))
                    {
                        parm.Value = el.Element(Messages.TagsValue).Value;
                    }

                    // The text model stores its parameters on DomCode, not on SourceCode.
                    this.DomCode.Parms.Add(parm);
                }
            }

            // Includes
            if (!xml.IsNull(Messages.TagsIncludes))
            {
                foreach (XElement el in xml.Elements(Messages.TagsIncludes).Elements())
                {
                    if (!el.IsNull(Messages.TagsInclude))
                    {
                        // Here each include is read from a nested Include element within each
                        // child, unlike the file model, which takes the child's own text.
                        this.DomCode.Includes.Add(el.Element(Messages.TagsInclude).Value);
                    }
                }
            }
        }
        #endregion
    }
}
