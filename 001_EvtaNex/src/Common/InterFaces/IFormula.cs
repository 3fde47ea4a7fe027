/*
 * Declares a settable formula contract made of a FormulaTypes selector and a string Value.
 */
using System.ComponentModel;
using EvtaNex.Common.Descriptor;

namespace EvtaNex.Common.InterFaces
{
    public interface IFormula
    {
        [Description("Used to indicate if the compiler for the forumula")]
        FormulaTypes FormulaType { get; set; }

        string Value { get; set; }
    }
}
