using System;

namespace EvtaNex.Attributes
{
    /// <summary>
    /// This attribute is used to indicate that the property is required.
    /// For example if an object cannot be identified without an id, then
    /// we might indicate this on the Identifer using [Required]
    ///
    /// This will also be use for validation.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
    public class Required : Attribute
    {
        public bool IsRequired { get; set; }
        /// <summary>
        /// Defaults to true, so [Required] on its own marks the member required; Required(false)
        /// explicitly marks it optional. Unlike the other validation attributes, it can also
        /// decorate fields.
        /// </summary>
        public Required(bool isRequired=true)
        {
            IsRequired = isRequired;
        }
    }
}
