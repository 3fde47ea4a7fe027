/*
 * A char delimiter and a list of header field layouts, with Init and a ShallowCopy that returns
 * the schema type.
 */
using System.Collections.Generic;
using EvtaNex.Attributes;

namespace EvtaNex.InterFaces
{
    public interface ILayoutSchema
    {
        char Delimiter { get; set; }
        List<ILayout> HeaderLayouts { get; set; }

        void Init();

        ILayoutSchema ShallowCopy();
    }
}
