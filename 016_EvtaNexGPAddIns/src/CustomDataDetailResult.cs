/*
 * Carries a TemplateID, AccountNumber, PRCNTAGE and ACTINDX as plain settable properties without
 * behavior.
 */
#region Using Directives


#pragma warning disable z014

#endregion

namespace EvtaNex.GPAddIns
{
	public class CustomDataDetailResult
	{
		public string TemplateID { get; set; }
		public string AccountNumber { get; set; }
		public decimal PRCNTAGE { get; set; }
		public int ACTINDX { get; set; }
	}

}
