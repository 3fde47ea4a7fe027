/*
 * Describes one field of an import record: its name, type, fixed-width start position and length,
 * mapped target fields, key-field role and order, an XML path, and any attached calculations and
 * related layouts. The constructors chain from the parameterless one. Every instance therefore
 * starts with UpdateGpObject true and an empty Calculations list. Each richer overload adds one
 * more null check before it assigns its values.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

using EvtaNex.Common.Descriptor;
using EvtaNex.ConfigProcessing.InterFaces;
using EvtaNex.InterFaces;

namespace EvtaNex.Abstracts
{
   [Serializable]
   [XmlType(Namespace = "abstract")]
   public abstract class Layout : ILayout
   {
      #region Public Properties

      public string FieldName { get; set; }
      public Type DataType { get; set; }
      public int StartPos { get; set; }
      public int FieldLength { get; set; }
      public object Value { get; set; }
      public string EconField { get; set; }
      public string MappingField { get; set; }
      public string SourceSet { get; set; }
      public bool UpdateGpObject { get; set; }
      public bool KeyField { get; set; }
      public int KeyFieldOrder { get; set; }
      public string XmlPath { get; set; }
      public FieldTypes FieldType { get; set; }
      public List<ICalculation> Calculations { get; set; }
      public IList<IProcessingRelatedLayout> RelatedLayouts { get; set; }
      #endregion Public Properties

      #region Constructors

      public Layout()
      {
         UpdateGpObject = true;
         Calculations = new List<ICalculation>();
      }

      /// <param name="fieldName">Field Name</param>
      /// <param name="dataType">Field Type</param>
      /// <param name="keyField">Is this a key field</param>
      public Layout(string fieldName, Type dataType, bool keyField = false)
         : this()
      {
         // A null or empty name throws; dataType is not checked and may be null.
         if (string.IsNullOrEmpty(fieldName)) throw new ArgumentNullException(nameof(fieldName));

         FieldName = fieldName;
         DataType = dataType;
         KeyField = keyField;
      }

      public Layout(string fieldName, Type dataType, object value, bool keyField = false)
         : this(fieldName, dataType, keyField)
      {
         // Only the value is checked here; the chained constructor has already checked the name.
         if (value == null) throw new ArgumentNullException(nameof(value));

         Value = value;
      }

      public Layout(string fieldName, Type dataType, object value, IList<ICalculation> calculations, FieldTypes fieldType, bool keyField = false)
         : this(fieldName, dataType, value, keyField)
      {
         if (calculations == null) throw new ArgumentNullException(nameof(calculations));

         // The cast requires an actual List<ICalculation> instance; any other IList implementation
         // throws InvalidCastException. The list is stored as passed, not copied.
         Calculations = (List<ICalculation>)calculations;
         FieldType = fieldType;
      }
      #endregion Constructors

      #region Public Methods

      public virtual ILayout ShallowCopy()
      {
         // MemberwiseClone copies field references only, so the copy shares the same Calculations
         // list, RelatedLayouts list and Value object with the original.
         return (ILayout)MemberwiseClone();
      }

      public override string ToString()
      {
         return Shared.Common.PropertiesToString(this);
      }
      #endregion Public Methods
   }
}
