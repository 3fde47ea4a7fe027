/*
 * Describes, for each decorated property, how its value goes to the serializer: an element or
 * attribute name, whether it is an attribute, whether it is a collection and of what kind, and the
 * item type. Every constructor but the single-string one ends its chain in that one, which sets
 * the defaults; each then overrides only the fields its own arguments cover. Interface item types
 * are swapped for a concrete class found by name in the assembly holding this attribute. XmlName
 * falls back to that type's name when no name was stored.
 */
using System;
using System.Runtime.CompilerServices;
using System.ComponentModel;
using System.Reflection;

using EvtaNex.Common.Descriptor;
using EvtaNex.InterFaces;


namespace EvtaNex.Attributes
{
    /// <summary>
    /// This & similar attributes allow the decorating of classes with additional information about how they should be 
    /// serialized. 
    /// 
    /// a property with the XDravonixSerialize has its value handed to the serializer for serialization.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, Inherited = true, AllowMultiple = true)]
    public sealed class XDravonixSerialize : Attribute, IXDravonixSerialize
    {

        #region Constant
        //
        // Variable Definitions & Initialization
        //
        public const string CustomDeSerilizationMethod = "DeSerialize";
        public const string CustomSerilizationMethod = "Serialize";
        #endregion

        #region Read Only
        private readonly CollectionTypes _collectionType;
        private readonly string _convertMethodName;
        private readonly Type _dataType;
        /// <summary>
        /// Normally derived from the collection type, but the two-bool constructor sets it directly
        /// while CollectionType stays None.
        /// </summary>
        private readonly bool _isACollection;
        private readonly bool _isAttribute;
        private readonly bool _useCustomerSerialization;
        /// <summary>
        /// Stays null when a null name is passed explicitly, which makes XmlName fall back to the
        /// data type's name.
        /// </summary>
        private readonly string _xmlName;
        #endregion

        #region Public Properties

        public CollectionTypes CollectionType => _collectionType;
        public string ConvertMethodName => _convertMethodName;
        public Type DataType => _dataType;
        public bool IsACollection => _isACollection;

        [Description("Indicates if the Serialized value is an attribute or element")]
        public bool IsAttribute => _isAttribute;
        /// <summary>
        /// Computed on every read rather than stored.
        /// </summary>
        public string XmlName => GetXmlName();

        #endregion

        #region Constructors

        /// <summary>
        /// When the attribute is applied without arguments, the compiler fills memberName with the
        /// decorated property's name. An explicit null argument bypasses that default, and null is
        /// stored.
        /// </summary>
        public XDravonixSerialize([CallerMemberName] string memberName = "")
        {
            _collectionType = CollectionTypes.None;
            _isACollection = false;
            _dataType = null;
            _xmlName = memberName;
        }

        /// <summary>
        /// A single string argument selects the single-string constructor, so an omitted xmlName
        /// stores null. For example, (CollectionTypes.None, typeof(int)) gives XmlName "Int32" and
        /// IsACollection false.
        /// </summary>
        public XDravonixSerialize(CollectionTypes collectionType, Type dataType, string xmlName = null) : this(xmlName)
        {
            _collectionType = collectionType;
            _dataType = ToType(dataType);
            if (collectionType != CollectionTypes.None)
            {
                _isACollection = true;
            }
        }

        public XDravonixSerialize(CollectionTypes collectionType, Type dataType, bool isAttribute,
            string xmlName = null) : this(xmlName)
        {
            _collectionType = collectionType;
            _dataType = ToType(dataType);
            _isAttribute = isAttribute;
            if (collectionType != CollectionTypes.None)
            {
                _isACollection = true;
            }
        }

        public XDravonixSerialize(CollectionTypes collectionType, Type dataType, bool isAttribute,
            string xmlName = null, bool useCustomSerialization = false) : this(xmlName)
        {
            _collectionType = collectionType;
            _dataType = ToType(dataType);
            _isAttribute = isAttribute;
            // Only this constructor sets the custom-serialization flag; on every other path it
            // stays false.
            _useCustomerSerialization = useCustomSerialization;
            if (collectionType != CollectionTypes.None)
            {
                _isACollection = true;
            }
        }

        public XDravonixSerialize(Type dataType, string xmlName = null) : this(dataType)
        {
            if (xmlName != null)
            {
                _xmlName = xmlName;
                return;
            }

            // Unlike the constructors that leave the name null, this one fixes a name now. An
            // interface with no matching model class gives DataType null and the name "noname".
            _xmlName = DataType?.Name ?? "noname";
        }

        /// <summary>
        /// The chained call leaves _xmlName null; the Type-plus-name constructor overwrites it,
        /// and used alone this constructor lets XmlName fall back to the data type's name.
        /// </summary>
        public XDravonixSerialize(Type dataType) : this((string)null)
        {
            _dataType = ToType(dataType);
        }

        /// <summary>
        /// The chain has already stored memberName, so a null xmlName keeps it and a non-null one
        /// replaces it.
        /// </summary>
        public XDravonixSerialize(string xmlName, bool isAttribute = false, [CallerMemberName] string memberName = "")
            : this(isAttribute, memberName)
        {
            if (xmlName != null)
            {
                _xmlName = xmlName;
                return;
            }

            _xmlName = memberName;
        }

        public XDravonixSerialize(bool isAttribute, [CallerMemberName] string memberName = "") : this(memberName)
        {
            _isAttribute = isAttribute;
        }

        public XDravonixSerialize(bool isCollection, bool isAttribute, [CallerMemberName] string memberName = "")
            : this(isAttribute, memberName)
        {
            // Only the flag changes; CollectionType stays None and DataType stays null.
            _isACollection = isCollection;
        }

        #endregion

        #region Utilities

        private string GetXmlName()
        {
            // An empty name is not null and is returned unchanged. A null name with no data type
            // returns null.
            return _xmlName == null ? DataType?.Name : _xmlName;
        }

        /// <summary>
        /// Interface types are mapped to a class whose name drops the leading "I" and whose
        /// namespace has "InterFaces" replaced by "Models", e.g. EvtaNex.InterFaces.IWidget
        /// becomes EvtaNex.Models.Widget.
        /// </summary>
        private Type ToType(Type dataType)
        {
            //handle error
            if (dataType == null) return null;

            //convert interfaces to property class names
            if (dataType.IsInterface)
            {
                // Only the assembly containing this attribute is searched, so model classes
                // defined elsewhere are not found.
                Assembly assembly = Assembly.GetExecutingAssembly();

                // Substring(1) drops the first character, whatever it is. The Replace below
                // shortens every occurrence of the interface name within the full name, not just
                // the last segment.
                var interfaceName = dataType.Name;
                //remove the I
                var fullTypeName = dataType.FullName.Replace(interfaceName, interfaceName.Substring(1, dataType.Name.Length - 1));
                //finally it should be in models
                fullTypeName = fullTypeName.Replace("InterFaces", "Models");
                // Assembly.GetType returns null instead of throwing when no type has the rebuilt
                // name, leaving DataType null.
                var type = assembly.GetType(fullTypeName);
                return type;
            }
            // Non-interface types, abstract classes included, are returned unchanged.
            return dataType;
        }

        #endregion
    }
}
