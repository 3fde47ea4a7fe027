namespace EvtaNex.Common
{
    /// <summary>
    /// Concrete RequiredProperties that forms create for each control they validate.
    /// </summary>
    public class RequiredProperties : Validations.RequiredProperties
    {
    }
}
