namespace EzBankRec.DataModel.Models
{
    using EvtaNex.Shared;

    /// <summary>
    /// A container for the CM type strings
    /// </summary>
    public class CMTrxTypeDef
    {
        /// <summary>
        /// The type string for a CM transaction type.
        /// </summary>
        public string CMTrxTypeStr
        {
            get;
            set;
        }

        /// <summary>
        /// The numeric code of the CM transaction type.
        /// </summary>
        public int CMTrxType
        {
            get;
            set;
        }

        public override string ToString()
        {
            return Common.PropertiesToString(this);
        }
    }
}
