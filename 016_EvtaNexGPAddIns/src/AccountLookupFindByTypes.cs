#region Using Directives

using System.ComponentModel;

using EvtaNex.CustomControls.Descriptor;

#endregion

namespace EvtaNex.GPAddIns
{
	/// <summary>
	/// Valid search field values to use when looking up an Account Number.
	/// </summary>
	public enum AccountLookupFindByTypes
	{

		/// <summary>
		/// The Account Number (ACTINDX)
		/// </summary>
		[Description( "Account Number" )]
		AccountNumber,

		/// <summary>
		/// The Account Description (ACTDESCR)
		/// </summary>
		[Description( "Account Description" )]
		Description

	}

}
