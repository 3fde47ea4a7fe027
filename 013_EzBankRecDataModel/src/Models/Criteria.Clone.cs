namespace EzBankRec.DataModel.Models
{
    public partial class Criteria
    {
        /// <summary>
        /// A shallow copy: the copy shares the connection, config data, reconciliation and lists.
        /// </summary>
        public object Clone() => MemberwiseClone();
    }
}
