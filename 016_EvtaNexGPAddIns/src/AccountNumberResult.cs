/*
 * Holds a single integer ACTINDX value as a settable property.
 */
#region Using Directives


#pragma warning disable z014

#endregion

namespace EvtaNex.GPAddIns
{
	public class AccountNumberResult
	{
		public int ACTINDX { get; set; }
	}
}
