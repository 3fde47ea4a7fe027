/*
 * Exposes the add-in account lookup form under this project's namespace without adding behavior;
 * each constructor hands all of its arguments to the matching base constructor.
 */
using System;
using EvtaNex;
using EvtaNex.GPAddIns;

namespace EzBankRec.BankReconciliation.PAL
{
    //  This class is merely a wrapper required by the assembly
    public class AccountLookupForm : EvtaNex.GPAddIns.AccountLookupForm
    {
        public AccountLookupForm(Connection connClass, ICallingForm parentFormObject,
            string accountNumberFormat, Enum windowHandleType)
            : base(connClass, parentFormObject, accountNumberFormat, windowHandleType)
        {
        }

        /// <summary>
        /// Same as the first constructor, plus a SearchMechanics value passed through to the base.
        /// </summary>
        public AccountLookupForm(Connection connClass, ICallingForm parentFormObject,
            string accountNumberFormat, Enum windowHandleType, SearchMechanics searchMechanics)
            : base(connClass, parentFormObject, accountNumberFormat, windowHandleType, searchMechanics)
        {
        }
    }
}
