namespace EvtaNex.Econnect.Abstracts
{
    /// <summary>
    /// Abstract base for one distribution line of a receivables document, as ARCashReceipt holds
    /// them. It carries no members of its own yet; derived classes add theirs.
    /// </summary>
    public abstract class ARInvoiceDistribution
    {
        public override string ToString()
        {
            return Shared.Common.PropertiesToString(this);
        }
    }
}
