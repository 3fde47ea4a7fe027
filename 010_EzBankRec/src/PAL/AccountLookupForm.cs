/*
 * Subclasses the library's account lookup form, adding no behavior and passing constructor
 * arguments unchanged to its base.
 */
using EvtaNex;
using EvtaNex.GPAddIns;
using System;

namespace EzBankRec.PAL
{
    /// <summary>
    /// The base is fully qualified because this class shares its simple name.
    /// </summary>
    public class AccountLookupForm : EvtaNex.GPAddIns.AccountLookupForm
    {
        public AccountLookupForm(IConnection connClass, ICallingForm parentFormObject, string accountNumberFormat, Enum windowHandleType) : 
            base(connClass, parentFormObject, accountNumberFormat, windowHandleType)
        { }

    }
}
