/*
 * Holds one row of invoice report results in six column properties, with a ToString built from
 * them by PropertiesToString.
 */
namespace ECR.DataModel.Models
{
    using EvtaNex.Shared;

    public class ReportsInvoiceResult
    {
        public string BACHNUMB { get; set; }
        public string BCHSOURC { get; set; }
        public string CUSTNMBR { get; set; }
        public string DTAPTHNM { get; set; }
        public string SOPNUMBE { get; set; }
        public short SOPTYPE { get; set; }

        public override string ToString()
        {
            return Common.PropertiesToString(this);
        }
    }
}
