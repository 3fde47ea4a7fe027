/*
 * A concrete form of the abstract delete record that can be instantiated; it adds no members.
 */
using EvtaNex.Econnect.Abstracts;

namespace EvtaNex.Econnect
{
    public class TWODeleteFixedAllocationAccount : TWO_DeleteFixedAllocationAccount
    {
        public TWODeleteFixedAllocationAccount():base() 
        {
        }
    }
}
