namespace EzBankRec.DataModel.Models
{
	/// <summary>
	/// Implements a container used to transfer information between database and other source
	/// </summary>
	public class DataContainer
	{
		/// <value>
		/// Value representing the ID
		/// </value>
		public string ID { get; set; }
		/// <value>
		/// Value representing the Value
		/// </value>
		public object Value { get; set; }
	}
}
