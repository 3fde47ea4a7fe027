/*
 * GPStyleNumericField subtype whose constructor applies designer-set size and scaling.
 */
namespace EvtaNex.CustomControls
{
    public partial class GPNumericField : GPStyleNumericField
    {
        public GPNumericField()
        {
            InitializeComponent();
        }
    }
}
