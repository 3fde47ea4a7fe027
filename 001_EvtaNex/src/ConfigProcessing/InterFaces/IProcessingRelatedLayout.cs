/*
 * A related layout is identified by name and lists field pairs, each matching a field of this
 * layout to a field of the related one.
 */
using System.Collections.Generic;

namespace EvtaNex.ConfigProcessing.InterFaces
{
    public interface IProcessingRelatedLayout
    {
        string Name { get; set; }

        IList<IRelatedField> RelatedFields { get; set; }
    }

    public interface IRelatedField
    {
        string ThisFieldName { get; set; }
        string RelatedFieldName { get; set; }
    }

}
