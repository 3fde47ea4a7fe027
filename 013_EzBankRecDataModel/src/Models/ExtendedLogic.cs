using EzBankRec.Common.Descriptor;
using EvtaNex.Shared;

namespace EzBankRec.DataModel.Models
{
	/// <summary>
	/// Implements a DataModel which holds the policies or rules that define how the LogicTypes should
	/// process the command. Operators and how sub rules relate to each other
	/// </summary>
	public class ExtendedLogic
	{
		/// <value>
		/// Property representing the string that should be check against the sourceString
		/// </value>
		public string Logic { get; set; }
        /// <value>
		/// Property representing how this logic holds in the list of rules compared to other ones
		/// </value>
		public short RankingValue { get; set; }
        /// <value>
		/// Property representing the sequence number that must be applied to processes order number
		/// </value>
		public int Sequence { get; set; }

        /// <summary>
		/// Override to string
		/// </summary>
		public override string ToString()
		{
			// The text comes from the object's public properties, so adding a property changes the
			// output.
			return EvtaNex.Shared.Common.PropertiesToString(this);
		} // End of ToString
    }
}
