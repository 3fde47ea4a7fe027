/*
 * Label subclass that paints a border after the base text. The left, top and right sides share one
 * color, width and style, and the bottom side has its own set of all three. The six properties
 * only store values in fields. OnPaint reads those fields on each draw, so a change shows up on
 * the next repaint.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace EvtaNex.CustomControls
{
    public class GPStyleLabel : Label
    {
        private Color defaultBorderColor;
        private Color bottomBorderColor;
        private ButtonBorderStyle defaultBorderStyle;
        private ButtonBorderStyle bottomBorderStyle;
        private short defaultBorderWidth;
        private short bottomtBorderWidth;

        /// <summary>
        /// The attribute values are strings naming the intended defaults. The fields themselves
        /// start at their type defaults, Color.Empty, ButtonBorderStyle.None and 0, until they are
        /// set.
        /// </summary>
        [DefaultValueAttribute("SystemColors.Control"), DescriptionAttribute("Color for Left, Right and Top Borders"), CategoryAttribute("Dexterity")]
        public Color DefaultBorderColor { get { return defaultBorderColor; } set { defaultBorderColor = value; } }

        [DefaultValueAttribute("Color.Black"), DescriptionAttribute("Color for Bottom Border"), CategoryAttribute("Dexterity")]
        public Color BottomBorderColor { get { return bottomBorderColor; } set { bottomBorderColor = value; } }

        [DefaultValueAttribute("ButtonBorderStyle.None"), DescriptionAttribute("Button Style for Left, Right and Top Borders"), CategoryAttribute("Dexterity")]
        public ButtonBorderStyle DefaultBorderStyle { get { return defaultBorderStyle; } set { defaultBorderStyle = value; } }

        [DefaultValueAttribute("ButtonBorderStyle.Solid"), DescriptionAttribute("Button Style Bottom Border"), CategoryAttribute("Dexterity")]
        public ButtonBorderStyle BottomBorderStyle { get { return bottomBorderStyle; } set { bottomBorderStyle = value; } }

        [DefaultValueAttribute("1"), DescriptionAttribute("Button Width for Left, Right and Top Borders"), CategoryAttribute("Dexterity")]
        public short DefaultBorderWidth { get { return defaultBorderWidth; } set { defaultBorderWidth = value; } }

        [DefaultValueAttribute("1"), DescriptionAttribute("Button Width for Bottom Border"), CategoryAttribute("Dexterity")]
        public short BottomtBorderWidth { get { return bottomtBorderWidth; } set { bottomtBorderWidth = value; } }


        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            // Sides are passed in left, top, right, bottom order, so the fourth group of arguments
            // comes from the bottom fields. A side with width 0 or style None is not drawn.
            ControlPaint.DrawBorder(e.Graphics, this.ClientRectangle, this.defaultBorderColor, this.defaultBorderWidth, this.defaultBorderStyle,
                this.defaultBorderColor, this.defaultBorderWidth, this.defaultBorderStyle, this.defaultBorderColor, this.defaultBorderWidth,
                this.defaultBorderStyle, this.bottomBorderColor, this.bottomtBorderWidth, this.bottomBorderStyle);

        }
    }
}
