/*
 * Holds a layout name with its layout type; the constructor rejects null or empty names, though
 * the public setters can still change either value later.
 */
using System;
using EvtaNex.Common.Descriptor;

namespace EvtaNex.TheMissingLink.Models
{
    public class LayoutsInImportType
    {
        public LayoutTypes LayoutType { get; set; }
        public string Name { get; set; }

        public LayoutsInImportType(string name, LayoutTypes layoutTypes)
        {
            if (string.IsNullOrEmpty(name))
            {
                throw new ArgumentNullException(nameof(name));
            }
            Name = name;
            LayoutType = layoutTypes;
        }
    }
}
