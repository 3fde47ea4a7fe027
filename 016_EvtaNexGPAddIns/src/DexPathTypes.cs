/*
 * Numbers its members from 1, so DynamicsExe is 1 and GlobalDexIni is 6.
 */
#region Using Directives

using EvtaNex.CustomControls.Descriptor;
using EvtaNex.Common.Descriptor;
#endregion

namespace EvtaNex.GPAddIns
{
	public enum DexPathTypes
	{
		DynamicsExe = 1,

		LaunchFileApp,

		DataFolder,

		UserSpecificDexIni,

		CurrentSetFileInUse,

		GlobalDexIni
	}
}
