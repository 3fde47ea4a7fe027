using System;

namespace EvtaNex.Attributes
{
    /// <summary>
    /// This attribute is to specify that a value type should be ignored.  
    /// We might use it for serialization, or we might use for validation.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class Ignore : Attribute
    {
        public bool IsIgnored { get; set; }

        /// <summary>
        /// Defaults to true, so a bare [Ignore] marks the property as ignored; [Ignore(false)]
        /// keeps the marker but switches it off.
        /// </summary>
        public Ignore(bool isIgnored = true)
        {
            IsIgnored = isIgnored;
        }
    }
}
