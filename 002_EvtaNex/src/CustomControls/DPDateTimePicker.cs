using System.Windows.Forms;

namespace EvtaNex.CustomControls
{
    /// <summary>
    /// Date picker used by the GP-style date field and the editor windows.
    /// </summary>
    public class DPDateTimePicker : DateTimePicker
    {
    }
}
