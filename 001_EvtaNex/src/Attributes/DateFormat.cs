/*
 * Attribute for properties or fields that carries a format string, stored exactly as passed to the
 * constructor.
 */
using System;

namespace EvtaNex.Attributes
{
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
    public class DateFormat : Attribute
    {
        public string Format { get; set; }

        public DateFormat(string value)
        {
            Format = value;
        }
    }
}
