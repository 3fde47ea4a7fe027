/*
 * Adds no behaviour over TextFormatter: both constructors defer to the base class, and ToString
 * renders the instance's properties through a shared helper.
 */
using EvtaNex;

namespace EzBankRec.FileReader.BAL
{
    public class DelimitedFileController : TextFormatter
    {
        #region Constructors

        public DelimitedFileController()
        {
        }

        public DelimitedFileController(IConnection connClass, string checkbookID) : base(connClass, checkbookID)
        {
        }

        #endregion

        public override string ToString() => EvtaNex.Shared.Common.PropertiesToString(this);
    }
}
