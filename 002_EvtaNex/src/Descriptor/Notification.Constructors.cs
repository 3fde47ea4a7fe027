namespace EvtaNex.Descriptor
{
	public partial class Notification
	{
		/// <summary>
		/// A notification in the given state; its image, message and tip stay unset.
		/// </summary>
		public Notification(State state)
		{
			State = state;
		}
	}
}
