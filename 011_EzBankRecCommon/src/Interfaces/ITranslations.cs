/*
 * ITranslations groups seven transaction kinds, each an ITranslationType that pairs a list of
 * source strings with a BankRecTypes value. GetEnumerator is declared without IEnumerable, so
 * foreach still accepts it through the GetEnumerator pattern, but LINQ methods do not.
 */
using System.Collections.Generic;

using EzBankRec.Common.Descriptor;

namespace EzBankRec.Common.Interfaces
{
    public interface ITranslationType
    {
        List<string> Source { get; set; }

        BankRecTypes BankRecType { get; set; }
    }
}

namespace EzBankRec.Common.Interfaces
{
    public interface ITranslations
    {
        bool UseDefaultOverride { get; set; }
        ITranslationType Increase { get; set; }
        ITranslationType Deposit { get; set; }
        ITranslationType Receipt { get; set; }
        ITranslationType Check { get; set; }
        ITranslationType Decrease { get; set; }
        ITranslationType Withdrawl { get; set; }
        ITranslationType Transfer { get; set; }

        IEnumerator<ITranslationType> GetEnumerator();
    }
}
