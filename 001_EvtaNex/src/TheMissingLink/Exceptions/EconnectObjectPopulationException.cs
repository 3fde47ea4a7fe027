/*
 * Defines an aggregate exception that records the failing object's type, whether that object is
 * custom, and the layout involved.
 */
using System;
using System.ComponentModel;

// ReSharper disable once CheckNamespace
using EvtaNex.TheMissingLink.InterFaces;

namespace EvtaNex.TheMissingLink.Exceptions
{
    [Serializable]
    public class EconnectObjectPopulationException : AggregateException
    {
        [Description("The econnectType that threw the message.")]
        public Type ObjectType { get; set; }

        [Description("True if the econnect object is a custom object")]
        public bool CustomObject { get; set; }

        [Description("The layout that called the custom type.")]
        public ILayout Layout { get; set; }

        public EconnectObjectPopulationException() { }

        public EconnectObjectPopulationException(string message) : base(message) { }

        /// <summary>
        /// Chains to the message-only constructor, so the base gets the message first, then stores
        /// the three context values without null checks.
        /// </summary>
        public EconnectObjectPopulationException(string message, Type objectType, bool custom, ILayout layout)
            : this(message)
        {
            ObjectType = objectType;
            CustomObject = custom;
            Layout = layout;
        }

        /// <summary>
        /// AggregateException also lists the inner exception in InnerExceptions, while ObjectType,
        /// CustomObject and Layout stay unset.
        /// </summary>
        public EconnectObjectPopulationException(string message, Exception inner) : base(message, inner) { }

    }
}
