/*
 * Read-only property attribute that describes an econnect field: its data type, size,
 * capitalization, required flag and description. All values are fixed at construction and exposed
 * only through getters.
 */
using System;
using System.ComponentModel;
using EvtaNex.Common;
using EvtaNex.Common.Descriptor;

namespace EvtaNex.Attributes
{
    /// <summary>
    /// AllowMultiple is false, so a property can carry at most one EconnectSchema.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, Inherited = false, AllowMultiple = false)]
    [Description("Attribute to help control the elements of an econnect field")]
    public sealed class EconnectSchema : Attribute
    {        
        readonly Type _dataType;
        readonly Int32 _fieldSize;
        readonly EvtaNex.Common.Descriptor.Capitalization _caseType;
        readonly bool _required;
        readonly string _description;

        /// <summary>
        /// Instantiates a new <see cref="EconnectSchema"/> with optional fields.
        /// </summary>
        /// <param name="description"></param>
        /// <param name="datatype"></param>
        /// <param name="fieldSize"></param>
        /// <param name="required"></param>
        /// <param name="caseType"></param>
        public EconnectSchema(string description, Type datatype = null, Int32 fieldSize = 0, bool required = false, 
            EvtaNex.Common.Descriptor.Capitalization caseType = Capitalization.Upper)
        {
            // A null datatype falls back to String, so DataType never returns null.
            if(datatype == null)
                _dataType = typeof(String);
            else
            _dataType = datatype;

            // FieldSize defaults to 0 and is stored as given, with no range check.
            _fieldSize = fieldSize;
            // Capitalization defaults to Upper when the caller omits it.
            _caseType = caseType;
            // A null description becomes an empty string, so Description never returns null.
            _description = description ?? String.Empty;
            _required = required;
        }

        [Description("null default = System.String.")]
        public Type DataType
        {
            get { return _dataType; }
        }
        public string Description
        {
            get { return _description; }
        }
        public Int32 FieldSize
        {
            get { return _fieldSize; }
        }
        public EvtaNex.Common.Descriptor.Capitalization CaseType
        {
            get { return _caseType; }
        }
        public bool Required
        {
            get { return _required; }
        }
    }
}
