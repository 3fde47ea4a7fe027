/*
 * Holds one import configuration: a Mapping per incoming field, the simple or complex model,
 * translations, excluded types, the incoming date format, OFX settings, and the deposit and
 * payment balance models. The constructor fills every reference property except
 * DateIncommingFormat with a fresh empty instance, so a new configuration can be read and edited
 * without null checks. ToString writes out all properties through the shared helper.
 */
using System.Collections.Generic;
using EvtaNex.Logging;
using EvtaNex.Shared;
using EzBankRec.Common.Descriptor;
using EzBankRec.Common.Interfaces;

namespace EzBankRec.DataModel.Models
{
    public class ImportMappings
    {
        /// <summary>
        /// Each Mapping starts with DestColumn set to NoAssignment and an empty SourceColumns, so a
        /// field that was never configured can be recognised by that value.
        /// </summary>
        public Mapping TrxType { get; set; }
        public Mapping Docnumber { get; set; }
        public Mapping TrxDate { get; set; }
        public Mapping DepositAmount { get; set; }
        public Mapping CheckAmount { get; set; }
        public Mapping Description { get; set; }
        public Mapping PaidToRcvdFrom { get; set; }
        /// <summary>
        /// Both flags start false, and the constructor builds both ComplexModel and SimpleModel
        /// whichever flag is later set.
        /// </summary>
        public bool ComplexTypeUsed { get; set; }
        public bool SimpleTypeUsed { get; set; }
        public ComplexModel ComplexModel { get; set; }
        public SimpleModel SimpleModel { get; set; }
        public Translations Translations { get; set; }
        public List<string> ExcludedTypes { get; set; }

        /// <summary>
        /// The .NET format conversion string.  There is one special case SFTOLONG.  If the time is fully embedded in the date no conversion is necessary. see Help Manual for more information
        /// (https://msdn.microsoft.com/en-us/library/1fbddcyt(v=vs.110).aspx#DateAndTime)
        /// </summary>
        public string DateIncommingFormat { get; set; }

        public OfxSettings OfxSettings { get; set; }
        public TypicalBalanceType TypicalBalanceDepositsModel { get; set; }
        public TypicalBalanceType TypicalBalancePaymentsModel { get; set; }

        public ImportMappings()
        {
            this.ExcludedTypes = new List<string>();

            this.TrxType = new Mapping();
            this.Docnumber = new Mapping();
            this.TrxDate = new Mapping();
            this.DepositAmount = new Mapping();
            this.CheckAmount = new Mapping();
            this.Description = new Mapping();
            this.PaidToRcvdFrom = new Mapping();
            ComplexModel = new ComplexModel();
            SimpleModel = new SimpleModel();
            Translations = new Translations();

            this.ExcludedTypes = new List<string>();
            OfxSettings = new OfxSettings();

            TypicalBalanceDepositsModel = new TypicalBalanceType();
            TypicalBalancePaymentsModel = new TypicalBalanceType();

        }

        public override string ToString()
        {
            return EvtaNex.Shared.Common.PropertiesToString(this);
        }

    }
}
