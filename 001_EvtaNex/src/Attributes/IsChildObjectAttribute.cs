using System;

namespace EvtaNex.Attributes
{
    /// <summary>
    /// Decorate a class with this atribute is you want to serialize it as a embeded object to another object
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, Inherited = false, AllowMultiple = true)]
    public sealed class IsChildObjectAttribute : Attribute
    {
        readonly bool _isChildObject;
        readonly Type _parentObjectType;
        public bool IsChildObject
        {
            get { return _isChildObject; }
        }
        /// <summary>
        /// If you have encoded the property in a [xxx(IsChildOject)] attribute, then 
        /// the object is of type ParentObject.
        /// </summary>
        public Type ParentObject
        {
            get { return _parentObjectType; }
        }

        /// <summary>
        /// parentObject is required even when isChildObject is false, yet is then discarded, so
        /// ParentObject is null unless isChildObject is true.
        /// </summary>
        public IsChildObjectAttribute(bool isChildObject, Type parentObject)
        {
            if (parentObject == null)
                throw new ArgumentNullException("parentObject");

            _isChildObject = isChildObject;
            if (_isChildObject == true)
                _parentObjectType = parentObject;
            else
                _parentObjectType = null;
        }

    }
}
