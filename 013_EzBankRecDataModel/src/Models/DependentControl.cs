namespace EzBankRec.DataModel.Models
{

    /// <summary>
    /// Subclasses the EvtaNex type without adding anything, so this model namespace can refer to
    /// it.
    /// </summary>
    public class DependentControl : EvtaNex.Validations.DependentControl
    {
    }

}
