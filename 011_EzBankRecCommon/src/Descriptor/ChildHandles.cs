using System.ComponentModel;

namespace EzBankRec.Common.Descriptor
{
    /// <summary>
    /// Slots of the data editor's child window handles, as DataEditorWindowHandleTypes numbers them.
    /// </summary>
    public enum ChildHandles
    {
        ChildPreprocessor = 0,
        ChildDescriptions = 1,
        ChildPassword = 6
    }
}
