/*
 * Extends DelimitedWriter with pass-through constructors only, plus a ToString whose text comes
 * from EvtaNex.Shared.Common.PropertiesToString(this).
 */
using EvtaNex;
using EzBankRec.Abstracts;
using EvtaNex.Shared;
namespace EzBankRec.FileReader.BAL
{
    public class TextFormatter : DelimitedWriter    {

        public TextFormatter() : base()
        {

        }

        public TextFormatter(IConnection connClass, string checkbookID) : base(connClass, checkbookID)
        {
        }

        #region to string

        public override string ToString()
        {
            return EvtaNex.Shared.Common.PropertiesToString(this);
        }

        #endregion to string
    }
}
