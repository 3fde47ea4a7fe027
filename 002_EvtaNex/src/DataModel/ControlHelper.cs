namespace EvtaNex.DataModel
{
    #region Using

    using System;
    using System.Drawing;
    using System.Windows.Forms;

    using EvtaNex.Descriptor;

    #endregion

    /// <summary>
    /// Helper methods to deal with controls.
    /// </summary>
    
    public static class ControlHelper
    {
        /// <summary>
        /// A value indicating whether to use the AccessibleValue property of a control in the AccessibleName retrieval strategy.
        /// </summary>
        private static bool _useAccessibilityValueInNameStrategy;

        /// <summary>
        /// Gets or sets a value indicating whether to use the AccessibleValue property of a control in the AccessibleName retrieval strategy.
        /// </summary>
        public static bool UseAccessibilityValueInNameStrategy
        {
            get { return _useAccessibilityValueInNameStrategy; }
            set { _useAccessibilityValueInNameStrategy = value; }
        }

        /// <summary>
        /// Draws a "mandatory" image in the top left corner of a control and "cue text".
        /// </summary>
        /// <param name="control">
        /// The control.
        /// </param>
        /// <param name="graphics">
        /// The graphics.
        /// </param>
        /// <param name="mandatory">
        /// A value indicating whether to draw the "mandatory" image.
        /// </param>
        /// <param name="cueText">
        /// The cue text.
        /// </param>
        /// <param name="offset">
        /// The offset.
        /// </param>
        /// <param name="focused">
        /// A value indicating whether the control is focused.
        /// </param>
        public static void DrawMandatoryImageAndCueText(Control control, Graphics graphics, bool mandatory, string cueText, int offset, bool focused)
        {
            if (control == null)
            {
                throw new ArgumentNullException("control");
            }

            if (graphics == null)
            {
                throw new ArgumentNullException("graphics");
            }

            // The control is painted only when there is something to draw: the mandatory marker,
            // or cue text while the control is unfocused.
            if (mandatory || (!focused && !string.IsNullOrEmpty(cueText)))
            {
                // The whole client area is cleared to the window colour before drawing, so
                // anything painted beneath it is covered.
                graphics.FillRectangle(SystemBrushes.Window, control.ClientRectangle);

                Point pt;
                if (mandatory)
                {
                    var image = Notification.ImageMandatory;

                    // Any RightToLeft value other than No, including Inherit, mirrors the marker
                    // to the right edge.
                    if (control.RightToLeft != RightToLeft.No)
                    {
                        var clientRectangle = control.ClientRectangle;
                        graphics.DrawImageUnscaled(image, clientRectangle.Width - offset - image.Width, 1);
                    }
                    else
                    {
                        graphics.DrawImageUnscaled(image, offset, 1);
                    }

                    // The text is pushed past the marker so the two never overlap.
                    offset += image.Width;
                }

                if (!focused && !string.IsNullOrEmpty(cueText))
                {
                    // Unlike the marker check above, only RightToLeft.Yes right-aligns the text,
                    // so Inherit places the marker on the right and the text on the left.
                    if (control.RightToLeft != RightToLeft.Yes)
                    {
                        pt = new Point(offset, 1);
                    }
                    else
                    {
                        var clientRectangle = control.ClientRectangle;
                        var size = TextRenderer.MeasureText(graphics, cueText, control.Font);
                        // The x position is kept at 1 or more, so text wider than the space starts
                        // at the left edge and is trimmed instead of starting off-screen. Example:
                        // width 100, offset 20, text 90 gives max(-10, 1) = 1.
                        pt = new Point(Math.Max(clientRectangle.Width - offset - size.Width, 1), 1);
                    }

                    var rcClient = control.ClientRectangle;
                    var rcClient2 = control.ClientRectangle;
                    // The width is reduced by the offset, so WordEllipsis cuts the text before the
                    // right edge.
                    var rcText = new Rectangle(pt, new Size(rcClient.Width - offset, rcClient2.Height));

                    var flags = TextFormatFlags.TextBoxControl | TextFormatFlags.WordEllipsis;

                    TextRenderer.DrawText(graphics, cueText, control.Font, rcText, SystemColors.GrayText, flags);
                }
            }
        }

        /// <summary>
        /// Determines whether the control has a valid handle.
        /// </summary>
        /// <param name="control">
        /// The control. 
        /// </param>
        /// <returns>
        ///   <c>true</c> If the control has a valid handle; otherwise, <c>false</c>. 
        /// </returns>
        public static bool IsHandleValid(this Control control)
        {
            // A control whose handle was never created counts as invalid even if it is not
            // disposed, and null is accepted.
            if (control == null || !control.IsHandleCreated) return false;

            return !control.IsDisposed;
        } 

        /// <summary>
        /// Sets the size.
        /// </summary>
        /// <param name="control">
        /// The control.
        /// </param>
        /// <param name="width">
        /// The width.
        /// </param>
        /// <param name="height">
        /// The height.
        /// </param>
        internal static void SetSize(Control control, int width, int height)
        {
            if (control == null) return;

            var specified = BoundsSpecified.None;
            // Only the dimensions that actually changed are flagged, so SetBounds leaves the
            // others alone.
            if (width != control.Width)
            {
                specified = BoundsSpecified.Width;
            }

            if (height != control.Height)
            {
                // If width changed as well, the two flags combine into Size. Otherwise only Height
                // is set.
                specified = specified == BoundsSpecified.Width ? BoundsSpecified.Size : BoundsSpecified.Height;
            }

            // When nothing changed, SetBounds is skipped, which avoids an extra layout pass.
            if (specified != BoundsSpecified.None)
            {
                control.SetBounds(control.Left, control.Top, width, height, specified);
            }
        }
    }
}
