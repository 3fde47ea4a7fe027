/*
 * Declares a contract that pairs a formula object with the name of a target field, both readable
 * and settable.
 */
using System.ComponentModel;
using EvtaNex.Common.Descriptor;

namespace EvtaNex.Common.InterFaces
{
    public interface ICalculation
    {
        IFormula Formula { get; set; }
        
        [Description("Used to set the value of a field in the current data row")]
        string MappingField { get; set; }        
    }
}
