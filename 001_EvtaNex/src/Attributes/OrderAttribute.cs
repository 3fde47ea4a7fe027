using System;
using System.Runtime.CompilerServices;
using System.Xml.Serialization;

namespace EvtaNex.Attributes
{
    /// <summary>
    /// Gives a property a defined position in the serialized output, so that the order follows the 
    /// decorations rather than the property names or inheritance.
    /// When no order is given, the line number of the decorated property is used.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false, Inherited = false)]
    public sealed class OrderAttribute : Attribute
    {
        #region Constructors

        /// <summary>
        /// With no argument, CallerLineNumber stores the source line of the decorated property, so
        /// order follows declaration order within one file. Lines from different files can
        /// interleave.
        /// </summary>
        public OrderAttribute([CallerLineNumber] int order = 0)
        {
            order_ = order;
        }

        #endregion

        #region Read Only
        readonly int order_;
        #endregion

        #region Public Properties
        public int Order => order_;
        #endregion
    }
}
