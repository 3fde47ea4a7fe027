using System;
using System.Collections.Generic;

namespace EvtaNex.Attributes
{
    /// <summary>
    /// This is for multi-enum definitions for a property.  Say you have a property Multi_Lookup_Field
    /// then what attribute you decorate the property with is used to decide what 
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, Inherited = true, AllowMultiple = true)]
    public sealed class OptionalValues : Attribute
    {
        /// <summary>
        /// <see cref="string"/>
        /// <see cref="Type"/> pair match for a select property
        /// </summary>
        public Dictionary<string, Type> Values { get; set; }

        /// <summary>
        /// Instantiates a new <see cref="OptionalValues"/>
        /// </summary>
        /// <param name="value"></param>
        /// <param name="type"></param>
        public OptionalValues(string value, Type type = null)
        {
            // Each instance holds exactly one value and type pair; AllowMultiple lets a property
            // carry several.
            if (String.IsNullOrEmpty(value))
                throw new ArgumentNullException("value");

            // A missing type defaults to string.
            if (type == null)
                type = typeof(String);

            Values = new Dictionary<string, Type>();
            Values.Add(value, type);
        }
    }
}
