/*
 * Carries a TemplateID, Description, AccountNumber and ACTINDX as plain settable properties
 * without behavior.
 */
#region Using Directives


#pragma warning disable z014

#endregion

namespace EvtaNex.GPAddIns
{
	public class CustomDataResult
	{
		public string TemplateID { get; set; }
		public string Description { get; set; }
		public string AccountNumber { get; set; }
		public int ACTINDX { get; set; }
	}
}
