using System.ComponentModel;

namespace EzBankRec.Common.Descriptor
{
    /// <summary>
    /// Slots of the child window handles.
    /// </summary>
    public enum ChildHandles
    {
        ChildDescriptions = 0,
        ChildPassword,
        ChildPreprocessor
    }
}
