using System.ComponentModel;

namespace EzBankRec.Common.Descriptor
{
    /// <summary>
    /// Which list view a selection belongs to.
    /// </summary>
    public enum ListViewSelectionType
    {
        BKView = 0,
        GPView,
        Both
    }
}
