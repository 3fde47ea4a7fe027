/*
 * Holds a layout's delimiter and header fields. Init takes an ILayout, and ILayoutReader.ReadLines
 * reads with the resulting schema.
 */
namespace EvtaNex.TheMissingLink.InterFaces
{
    using System;
    using System.Collections.Generic;

    public interface ILayoutSchema : IDisposable, ICloneable
    {
        [System.ComponentModel.Description("Descriptor.Enums.DelimiterTypes")]
        Enum Delimiter { get; set; }

        IList<IField> HeaderLayout { get; set; }

        void Init( ILayout layout );

        ILayoutSchema ShallowCopy();
    }
}
