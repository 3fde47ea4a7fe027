/*
 * Abstract base for a formula held as text plus its kind. The two-argument constructor refuses
 * null or empty text, while the parameterless one leaves both values unset for later assignment
 * through the setters.
 */
using System;
using EvtaNex.Common;
using Descriptor = EvtaNex.Common.Descriptor;
using EvtaNex.InterFaces;
using EvtaNex.Shared;

namespace EvtaNex.Abstracts
{
    [Serializable]
    public abstract class Formula
        : IFormula
    {
        public string Value { get; set; }
        public Descriptor.FormulaTypes FormulaType { get; set; }

        public Formula()
        {
        }

        public Formula(string formula, Descriptor.FormulaTypes formulaType)
            : this()
        {
            if (String.IsNullOrEmpty(formula))
            {
                throw new ArgumentNullException("formula");
            }
            Value = formula;
            FormulaType = formulaType;
        }

        public override string ToString()
        {
            return Shared.Common.PropertiesToString(this);
        }
    }
}
