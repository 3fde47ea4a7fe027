/*
 * Holds a formula's text in Value, with FormulaType telling which kind of formula it is and how it
 * is compiled.
 */
using System.ComponentModel;
using EvtaNex.Attributes;
using EvtaNex.Common.Descriptor;

namespace EvtaNex.InterFaces
{
    public interface IFormula
    {
        [Description("Used to indicate if the compiler for the forumula")]
        FormulaTypes FormulaType { get; set; }
        
        string Value { get; set; }
    }
}
