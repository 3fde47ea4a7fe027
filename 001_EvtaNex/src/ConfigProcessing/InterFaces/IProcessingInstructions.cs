/*
 * Holds the list of import entries that make up the processing instructions; the setter can
 * replace the whole list.
 */
using System.Collections.Generic;
using EvtaNex.Attributes;

namespace EvtaNex.ConfigProcessing.InterFaces
{
    public interface IProcessingInstructions
    {
        IList<IProcessingImport> ImportInstructions { get; set; }
    }

}
