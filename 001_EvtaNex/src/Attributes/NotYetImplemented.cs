using System;

namespace EvtaNex.Attributes
{
    /// <summary>
    /// This attribute is used to decorate a class or property or method.<br />
    /// It indicates that the item is not yet implemented. This 
    /// allows us to create a way of tagging them easier.
    /// </summary>
    [AttributeUsage(AttributeTargets.All)]
    public class NotYetImplemented : Attribute
    {

        public string Message { get; set; }

        public NotYetImplemented()
        {
        }

        /// <summary>
        /// A null or empty message is rejected; use the parameterless constructor when there is no
        /// message.
        /// </summary>
        public NotYetImplemented(string message)
        {
            if (string.IsNullOrEmpty(message))
                throw new ArgumentNullException("message");
            Message = message;
        }

    }

}
