namespace EzBankRec.DataModel.Models
{
    /// <summary>
    /// One row of the applied rules grid: a rule applied in the current process run, with the
    /// grid's selection box.
    /// </summary>
    public class AppliedRulesGridViewRecord : CurrentRulesGridViewRecord
    {
        public bool Selected { get; set; }
    }
}
