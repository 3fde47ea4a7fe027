#region Using Directives

using System.ComponentModel;

#endregion

namespace EvtaNex.GPAddIns
{
	/// <summary>
	/// SQL field names that correspond to the <see cref="AccountLookupFindByTypes"/>.
	/// </summary>
	public enum AccountLookupSqlFieldNamesTypes
	{

		/// <summary>
		/// ACTINDX
		/// </summary>
		[Description( "ACTINDX" )]
		AccountIndex,

		/// <summary>
		/// ACTDESCR
		/// </summary>
		[Description( "ACTDESCR" )]
		AccountDescription,

		/// <summary>
		/// ACTNUMST
		/// </summary>
		[Description( "ACTNUMST" )]
		AccountNumberString

	}

}
