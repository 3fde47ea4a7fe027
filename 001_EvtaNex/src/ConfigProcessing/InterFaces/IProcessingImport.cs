/*
 * One configured import, described by its name, an active flag and the EconnectImportTypes value
 * it runs.
 */
using EvtaNex.Attributes;
using EvtaNex.Common.Descriptor;

namespace EvtaNex.ConfigProcessing.InterFaces
{
    public interface IProcessingImport
    {
        string Name { get; set; }
        
        bool Active { get; set; }
        
        EconnectImportTypes ImportType { get; set; }
    }
}
