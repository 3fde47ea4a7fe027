/*
 * Clips the button to an ellipse that fills its client area by rebuilding Region on every paint,
 * so drawing and clicks outside the ellipse are cut off.
 */
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace EvtaNex.PAL
{
    public class RoundButton : Button
    {
        protected override void OnPaint(PaintEventArgs e)
        {
            GraphicsPath grPath = new GraphicsPath();
            grPath.AddEllipse(0, 0, ClientSize.Width, ClientSize.Height);
            this.Region = new System.Drawing.Region(grPath);
            base.OnPaint(e);
        }
    }
}
