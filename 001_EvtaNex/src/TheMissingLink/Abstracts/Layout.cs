/*
 * Abstract, XML-serializable description of one field in a row layout: its name, data type,
 * position, length, key status, value and attached calculations. Constructors chain down to the
 * parameterless one, so each longer overload adds validation and values on top of its defaults.
 * ShallowCopy gives derived types a cheap copy, and ToString gives a text form of the properties.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using EvtaNex.Common.Descriptor;
using EvtaNex.ConfigProcessing.InterFaces;
using EvtaNex.InterFaces;
using EvtaNex.Shared;

namespace EvtaNex.TheMissingLink.Abstracts
{
    /// <summary>
    /// Helper class to read information from current row
    /// </summary>
    [Serializable]
    [XmlType(Namespace = "abstract")]
    public abstract class Layout : ILayout
    {
        #region Public Properties

        public List<ICalculation> Calculations { get; set; }
        public Type DataType { get; set; }
        public string EconField { get; set; }
        public int FieldLength { get; set; }
        public string FieldName { get; set; }
        public FieldTypes FieldType { get; set; }
        public bool KeyField { get; set; }
        public int KeyFieldOrder { get; set; }
        public string MappingField { get; set; }
        public IList<IProcessingRelatedLayout> RelatedLayouts { get; set; }
        public string SourceSet { get; set; }
        public int StartPos { get; set; }
        public bool UpdateGpObject { get; set; }
        public object Value { get; set; }

        public string XmlPath { get; set; }
        #endregion

        #region Public Methods
        /// <summary>
        /// Defaults that every chained constructor inherits: UpdateGpObject starts true and
        /// Calculations is an empty, non-null list.
        /// </summary>
        public Layout()
        {
            UpdateGpObject = true;
            Calculations = new List<ICalculation>();
        }

        public Layout(string fieldName, Type dataType, bool keyField = false) : this()
        {
            // Both null and "" are rejected with ArgumentNullException.
            if (string.IsNullOrEmpty(fieldName))
                throw new ArgumentNullException(nameof(fieldName));

            FieldName = fieldName;
            DataType = dataType;
            KeyField = keyField;
        }

        public Layout(string fieldName, Type dataType, object value, bool keyField = false) : this(fieldName, dataType, keyField)
        {
            // A null value throws here, while the shorter overload leaves Value null.
            if (value == null)
                throw new ArgumentNullException(nameof(value));

            Value = value;
        }

        public Layout(string fieldName, Type dataType, object value, IList<ICalculation> calculations, FieldTypes fieldType, bool keyField = false) : this(fieldName, dataType, value, keyField)
        {
            if (calculations == null)
                throw new ArgumentNullException(nameof(calculations));

            // The cast needs a List<ICalculation>; an array or other IList throws
            // InvalidCastException. The caller's list is stored by reference, not copied.
            Calculations = (List<ICalculation>)calculations;
            FieldType = fieldType;
        }

        public virtual ILayout ShallowCopy()
        {
            // MemberwiseClone copies references, so the copy shares Calculations, RelatedLayouts
            // and Value with the original.
            return (ILayout)this.MemberwiseClone();
        }

        public override string ToString()
        {
            return Shared.Common.PropertiesToString(this);
        }
        #endregion
    }
}
