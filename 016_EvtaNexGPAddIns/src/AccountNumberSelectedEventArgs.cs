/*
 * Carries one EvtaNex.Models.AccountNumber to handlers of an account-selection event; it stays
 * null until the setter is called.
 */
using EvtaNex.AccountNumber;

namespace EvtaNex.GPAddIns
{
    public class AccountNumberSelectedEventArgs : System.EventArgs
    {

        EvtaNex.Models.AccountNumber accountNumber;

        public EvtaNex.Models.AccountNumber AccountNumber 
        {
            get
            {
                return accountNumber;
            }
            set
            {
                accountNumber = value;
            }
        }
       
    }
}
