/*
 * Pairs an IFormula with the name of the field whose value its result sets.
 */
using System.ComponentModel;
using EvtaNex.Attributes;
using EvtaNex.Common.Descriptor;

namespace EvtaNex.InterFaces
{
    public interface ICalculation
    {
        IFormula Formula { get; set; }
        
        [Description("Used to set the value of a field in the current data row")]
        string MappingField { get; set; }
    }
}
