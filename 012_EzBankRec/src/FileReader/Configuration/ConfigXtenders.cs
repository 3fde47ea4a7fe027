namespace EzBankRec.FileReader.Configuration
{
    using System.Xml.Linq;
    using EzBankRec.Common.Descriptor;
    using EvtaNex.Shared;
    using EvtaNex.Xml;
    using Common = EvtaNex.Xml.Common;

    /// <summary>
    /// Reads of the formatter config's elements.
    /// </summary>
    public static class ConfigXtenders
    {
        /// <summary>
        /// True when the single-column amount element carries an Enabled attribute that reads as
        /// true; a missing attribute counts as disabled.
        /// </summary>
        public static bool IsSingleColumnAmountEnabled(this XElement trxAmountColumn)
        {
            return !Common.IsNull(trxAmountColumn, Messages.TagsEnabled, TagTypes.Attribute) &&
                   trxAmountColumn.Attribute(Messages.TagsEnabled).Value.ToBool();
        }
    }
}
