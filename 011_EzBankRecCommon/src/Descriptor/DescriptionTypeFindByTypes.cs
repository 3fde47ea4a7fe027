using System.ComponentModel;

namespace EzBankRec.Common.Descriptor
{
    /// <summary>
    /// How a description type is looked up.
    /// </summary>
    public enum DescriptionTypeFindByTypes
    {
        FindByID = 0,
        FindByValue,
        FindByAmount
    }
}
