/*
 * Carries one settable string property, ACTNUMST, with no other behavior.
 */
#region Using Directives


#pragma warning disable z014

#endregion

namespace EvtaNex.GPAddIns
{
	public class AccountStringResult
	{
		public string ACTNUMST { get; set; }
	}
}
