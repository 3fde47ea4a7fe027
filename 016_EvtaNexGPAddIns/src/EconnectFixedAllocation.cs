#region Using Directives


using EvtaNex.Common.Descriptor;
using EvtaNex.Econnect;
using EvtaNex.Logging;

#pragma warning disable z014

#endregion

namespace EvtaNex.GPAddIns
{
    /// <summary>
    /// Specialized eConnect class for fixed allocation accounts.
    /// </summary>
    public class EconnectFixedAllocation : EconnectFixedAllocationAccounts
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public EconnectFixedAllocation()
        { }

        /// <summary>
        /// Passes the debug flag straight to the EconnectFixedAllocationAccounts base and adds no
        /// behaviour of its own.
        /// </summary>
        public EconnectFixedAllocation( bool debug ) : base( debug )
        { }
    }
}
