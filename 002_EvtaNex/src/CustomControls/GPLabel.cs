/*
 * Hosts a fill-docked Label in a user control and draws a one-pixel solid line along the control's
 * bottom edge in BorderColor. The constructor creates the Label, and InitComponent copies
 * LabelText, LabelColor, LabelWidth and LabelHeight into it once. After that, the property setters
 * only store their backing fields, so those values reach the Label only when InitComponent runs.
 * PaintObject is called from InitComponent and on every OnPaint, and it draws through a Graphics
 * taken from the window handle.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace EvtaNex.CustomControls
{
    public class GPLabel : UserControl
    {
        private System.Windows.Forms.Label label = null;
        private Int32 nLabelWidth;
        private String strLabel;
        private Int32 nLabelHeight;
        private Color cLabelColor;
        private Color cBorderColor;
        private System.ComponentModel.IContainer components;

        public Int32 LabelWidth
        {
            get
            {
                return nLabelWidth;
            }
            set
            {
                this.nLabelWidth = value;
            }
        }
        public String LabelText
        {
            get
            {
                return strLabel;
            }
            set
            {
                this.strLabel = value;
            }
        }
        public Int32 LabelHeight
        {
            get
            {
                return nLabelHeight;
            }
            set
            {
                this.nLabelHeight = value;
            }
        }
        public Color LabelColor
        {
            get
            {
                return cLabelColor;
            }
            set
            {
                this.cLabelColor = value;
            }
        }
        public Color BorderColor
        {
            get
            {
                return cBorderColor;
            }
            set
            {
                this.cBorderColor = value;
            }
        }
        public GPLabel()
        {
            InitializeComponent();
            label = new System.Windows.Forms.Label();
            InitComponent();
        }
        protected void InitComponent()
        {
            this.SuspendLayout();

            // Label            
            this.label.Name = "textBox";
            this.label.ForeColor = LabelColor;
            this.label.AutoSize = true;
            this.label.Dock = DockStyle.Fill;
            this.label.Location = new System.Drawing.Point(0, 3);
            this.label.Text = LabelText;
            this.label.Size = new System.Drawing.Size(LabelWidth, LabelHeight);
            this.label.TabIndex = 0;

            // Style
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            // The host is one pixel wider and five pixels taller than the label values. With both
            // values at their default of zero, it is 1 by 5 pixels.
            this.Size = new System.Drawing.Size(this.LabelWidth + 1, this.LabelHeight + 5);
            this.Controls.Add(this.label);
            this.Name = "GPLabel";
            PaintObject();

            this.ResumeLayout(false);
            this.PerformLayout();
        }
        /// <summary>
        /// The left, top and right sides get width 0, so only the bottom side is drawn, solid and
        /// one pixel wide in BorderColor.
        /// </summary>
        internal void PaintObject()
        {
            // Reading Handle creates the window handle if none exists yet, so the call made from
            // the constructor creates it. The Graphics is disposed when the block ends.
            using (Graphics g = Graphics.FromHwnd(this.Handle))
            {
                ControlPaint.DrawBorder(g, this.ClientRectangle, Color.Black, 0, ButtonBorderStyle.Inset, Color.Black, 0, ButtonBorderStyle.Inset, Color.Black, 0, ButtonBorderStyle.Inset,
                    this.BorderColor, 1, ButtonBorderStyle.Solid);
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            // This runs after the base paint, so the bottom line is drawn over whatever the base
            // drew.
            PaintObject();
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
        }
    }
}
