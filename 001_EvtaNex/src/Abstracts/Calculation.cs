/*
 * Base for calculations that holds a formula and the name of the field its result maps to; the
 * formula constructors reject a null formula, and ToString lists property values through the
 * shared helper.
 */
using EvtaNex.InterFaces;
using EvtaNex.Shared;

namespace EvtaNex.Abstracts
{
    public abstract class Calculation : ICalculation
    {
        public IFormula Formula { get; set; }

        public string MappingField { get; set; }

        public Calculation()
        {
        }

        public Calculation(IFormula formula) : this()
        {
            Formula = formula ?? throw new System.ArgumentNullException(nameof(formula));
        }

        public Calculation(IFormula formula, string mappingField) : this(formula)
        {
            // A null field name is stored as an empty string.
            MappingField = mappingField ?? string.Empty;
        }

        #region Public ToString

        public override string ToString()
        {
            return EvtaNex.Shared.Common.PropertiesToString(this);
        }

        #endregion Public ToString
    }
}
