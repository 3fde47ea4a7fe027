/*
 * Holds a single TemplateID string as a settable property, nothing more.
 */
#region Using Directives


#pragma warning disable z014

#endregion

namespace EvtaNex.GPAddIns
{
	public class RecordSelectionResults
	{
		public string TemplateID { get; set; }
	}
}
