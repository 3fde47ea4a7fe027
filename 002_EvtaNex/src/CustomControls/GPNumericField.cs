namespace EvtaNex.CustomControls
{
    public partial class GPNumericField : GPStyleNumericField
    {
    }
}
