/*
 * Holds one row of account-format data as short and string fields, and renders all its properties
 * as text through the shared PropertiesToString helper.
 */
namespace EzBankRec.DataModel.Models
{
    using EvtaNex.Shared;

    public class AccountFormatResults
    {
        public short CMPANYID { get; set; }

        public string ACSEGSEP { get; set; }

        public short SGMTNUMB { get; set; }

        public string SGMTNAME { get; set; }

        public short LOFSGMNT { get; set; }

        public override string ToString()
        {
            return Common.PropertiesToString(this);
        }
    }
}
