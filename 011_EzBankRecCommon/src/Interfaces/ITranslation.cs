/*
 * Defines a contract holding seven settable ITranslationType entries, one per named kind, plus
 * enumeration over ITranslationType values.
 */
using System.Collections.Generic;

namespace EzBankRec.Common.Interfaces
{
    public interface ITranslation
    {
        ITranslationType Increase { get; set; }
        ITranslationType Deposit { get; set; }
        ITranslationType Receipt { get; set; }
        ITranslationType Check { get; set; }
        ITranslationType Decrease { get; set; }
        ITranslationType Withdrawl { get; set; }
        ITranslationType Transfer { get; set; }
        /// <summary>
        /// With this method, C# foreach can loop over an implementation directly, even though the
        /// interface doesn't extend IEnumerable.
        /// </summary>
        IEnumerator<ITranslationType> GetEnumerator();
    }
}
