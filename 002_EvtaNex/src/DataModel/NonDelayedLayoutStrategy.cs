using System.Windows.Forms;

namespace EvtaNex.DataModel
{
    /// <summary>
    /// Internal for AxPanel.
    /// </summary>
    public class NonDelayedLayoutStrategy : LayoutStrategyBase
    {
        public NonDelayedLayoutStrategy(Control owner, System.Action<LayoutEventArgs> doLayout) : base(owner, doLayout)
        {
        }

        /// <summary>
        /// Lays out immediately on every layout event instead of deferring.
        /// </summary>
        public override void OnLayout(LayoutEventArgs eventArgs)
        {
            // We assume that it is faster to do layout
            // than to handle all the logic that delay-layout
            // requires.
            DoLayout(eventArgs);
        }

        /// <summary>
        /// Returning false leaves the message to the caller's normal handling.
        /// </summary>
        public override bool WndProc(ref Message m)
        {
            // No delay-cacheing, nothing to do here.
            return false;
        }
    }
}
