/*
 * Carries one integer and two string fields for an account selection, printed as text by the
 * shared PropertiesToString helper.
 */
namespace EzBankRec.DataModel.Models
{
    using System;

    using EvtaNex.Shared;

    public class AccountSelectResults
    {
        public Int32 ACTINDX { get; set; }

        public string ACTDESCR { get; set; }

        public string ACTNUMST { get; set; }

        public override string ToString()
        {
            return Common.PropertiesToString(this);
        }
    }
}
