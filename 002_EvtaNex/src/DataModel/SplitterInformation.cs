/*
 * Describes one splitter between a control and its sibling: which side it sits on, how it is drawn
 * and whether it shows. Visible and AdjustControlMargin share the margin state: once adjustment is
 * enabled, the control's margin is the recorded original plus the adjustment while visible and
 * minus it while hidden, and each Visible change reruns the parent's layout.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace EvtaNex.DataModel
{
    public class SplitterInformation
    {
        private bool splitterAfterControl;
        private Control control;
        private Control siblingControl;
        private Padding splitterPadding;
        private Padding marginAdjustment;
        private Padding originalControlMargin;
        private bool allowAdjustMargin;
        /// <summary>
        /// Flags tested bit by bit by the Draw* properties below; the field starts at All.
        /// </summary>
        private Descriptor.SplitterDrawOptions drawOptions = Descriptor.SplitterDrawOptions.All;
        private bool visible = false;
        /// <summary>
        /// A new GUID string for each instance, so two splitters over the same controls still have
        /// distinct identifiers.
        /// </summary>
        private string identifier = Guid.NewGuid().ToString();
        private Size overridePreferredSizeOnReset;

        public Control Control
        {
            get
            {
                return control;
            }
        }

        public bool DrawBackground
        {
            get
            {
                return (drawOptions & EvtaNex.Descriptor.SplitterDrawOptions.DrawBackground) == EvtaNex.Descriptor.SplitterDrawOptions.DrawBackground;
            }
        }

        public bool DrawBorder
        {
            get
            {
                return (drawOptions & EvtaNex.Descriptor.SplitterDrawOptions.DrawBorder) == EvtaNex.Descriptor.SplitterDrawOptions.DrawBorder;
            }
        }

        public bool DrawGripper
        {
            get
            {
                return (drawOptions & EvtaNex.Descriptor.SplitterDrawOptions.DrawGripper) == EvtaNex.Descriptor.SplitterDrawOptions.DrawGripper;
            }
        }

        public string Identifier
        {
            get
            {
                return identifier;
            }
        }

        /// <summary>
        /// With the splitter after the control, the control is on the left and the sibling on the
        /// right; otherwise the roles swap, and RightControl mirrors this.
        /// </summary>
        public Control LeftControl
        {
            get
            {
                if (SplitterAfterControl)
                {
                    return Control;
                }
                else
                {
                    return SiblingControl;
                }
            }
        }

        public Size OverridePreferredSizeOnReset
        {
            get
            {
                return overridePreferredSizeOnReset;
            }
            set
            {
                overridePreferredSizeOnReset = value;
            }
        }

        public Control RightControl
        {
            get
            {
                if (SplitterAfterControl)
                {
                    return SiblingControl;
                }
                else
                {
                    return Control;
                }
            }
        }

        public Control SiblingControl
        {
            get
            {
                return siblingControl;
            }
        }

        public bool SplitterAfterControl
        {
            get
            {
                return splitterAfterControl;
            }
        }

        public Padding SplitterPadding
        {
            get
            {
                return splitterPadding;
            }
        }

        public bool Visible
        {
            get
            {
                return visible;
            }
            set
            {
                if (visible != value)
                {
                    visible = value;

                    // Automatically adjust margin if enabled
                    if (allowAdjustMargin)
                    {
                        if (!visible)
                        {
                            // Padding operators work per side: with an original margin of Left 10
                            // and an adjustment of Left 4, hiding gives Left 6 and showing gives
                            // Left 14.
                            Control.Margin = originalControlMargin - marginAdjustment;
                        }
                        else
                        {
                            Control.Margin = originalControlMargin + marginAdjustment;
                        }

                        // Control must have a Parent here, or this throws a
                        // NullReferenceException; layout is rerun so the new margin takes effect.
                        Control.Parent.PerformLayout();
                    }
                }
            }
        }

        public void AdjustControlMargin(bool enable, Padding adjustValue)
        {
            if (Visible)
            {
                // Undoes any adjustment already applied while visible, so the margin recorded
                // below is the plain one rather than one with the adjustment added twice.
                if (allowAdjustMargin)
                {
                    Control.Margin = originalControlMargin;
                }
            }

            allowAdjustMargin = enable;

            if (enable)
            {
                marginAdjustment = adjustValue;
                // Takes the control's current margin as the new baseline; unlike the Visible
                // setter, this method does not call PerformLayout.
                originalControlMargin = Control.Margin;

                if (Visible)
                {
                    Control.Margin = originalControlMargin + marginAdjustment;
                }
            }
        }
    }
}
