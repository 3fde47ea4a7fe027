/*
 * Maps an OFX transaction type to the CM transaction types to use for negative and positive
 * amounts, plus an absolute type whose description says it overrides both when populated. The
 * four-string constructor converts each type name to CMTrxTypes by its enum Description through
 * the shared helper.
 */
using EzBankRec.Common.Descriptor;
using System;
using System.Linq;
using EvtaNex.Shared;

namespace EzBankRec.DataModel.Models
{
    public class OfxMappingType
    {
        [System.ComponentModel.Description("The Ofx Type from the ofx file")]
        public string OfxType { get; set; }

        [System.ComponentModel.Description("The CmTrxType to use if the amount field is Negative.")]
        public CMTrxTypes NegativeType { get; set; }

        [System.ComponentModel.Description("The CmTrxType to use if the amount field is Positive.")]
        public CMTrxTypes PositiveType { get; set; }

        [System.ComponentModel.Description("The CmTrxType to use if the type is populated.  Overrides Negative or Positive if populated.")]
        public CMTrxTypes AbsoluteType { get; set; }

        /// <summary>
        /// Leaves OfxType null and all three enum properties at their default value.
        /// </summary>
        public OfxMappingType()
            : base()
        {
        }

        /// <summary>
        /// The three type strings are checked before ofxType, so when several are missing the
        /// exception names negativeType first. ofxType is checked only for null, so an empty string
        /// is accepted.
        /// </summary>
        public OfxMappingType(string ofxType, string negativeType, string positiveType, string absolutetype)
        {
            if (string.IsNullOrEmpty(negativeType))
            {
                throw new ArgumentNullException("negativeType");
            }

            if (String.IsNullOrEmpty(positiveType))
            {
                throw new ArgumentNullException("positiveType");
            }

            if (String.IsNullOrEmpty(absolutetype))
            {
                throw new ArgumentNullException("absolutetype");
            }
            this.OfxType = ofxType ?? throw new ArgumentNullException("ofxType");
            this.NegativeType = EvtaNex.Shared.Common.GetEnumFromDescription<CMTrxTypes>(negativeType);
            this.PositiveType = EvtaNex.Shared.Common.GetEnumFromDescription<CMTrxTypes>(positiveType);
            this.AbsoluteType = EvtaNex.Shared.Common.GetEnumFromDescription<CMTrxTypes>(absolutetype);
        }

        public override string ToString()
        {
            return EvtaNex.Shared.Common.PropertiesToString(this);
        }

    }
}
