/*
 * FlipSpecialCharsResult carries a flip call's output text and whether anything changed.
 * Replacement pairs a VariableTypes name with the Value or OptionalValue that substitutes for it.
 */
using EvtaNex.Common.Descriptor;
using EvtaNex.Shared;

namespace EvtaNex.Formatting
{
    public struct FlipSpecialCharsResult
    {
        public bool Flipped { get; set; }
        public string Result { get; set; }
    }
    public struct Replacement
    {
        public VariableTypes Name;
        public string OptionalValue;
        public string Value;
        public override string ToString()
        {
            return Shared.Common.PropertiesToString(this);
        }
    }
}
