/*
 * Concrete OFX reader that adds only a ToString listing the instance's properties to the base
 * reader's behaviour.
 */
using EvtaNex.Shared;

namespace EzBankRec.FileReader.BAL
{
    public class OfxReader : Abstracts.OfxReader
    {
        #region Constructors

        public OfxReader()
            : base()
        {
        }

        #endregion

        #region Methods

        public override string ToString()
        {
            return EvtaNex.Shared.Common.PropertiesToString(this);
        }

        #endregion
    }
}
