/*
 * Wraps a short-format DPDateTimePicker in a user control and docks it to fill the host, and the
 * Value property reads and writes straight through to that inner picker. The constructor runs the
 * empty InitializeComponent and then InitControl, which builds the inner picker, so Value works
 * only once InitControl has run.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace EvtaNex.CustomControls
{
    public class GPDateTimePicker : UserControl
    {
        private DPDateTimePicker dateTimePicker = null;
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// No value is stored here. The field behind it stays null until InitControl creates the
        /// picker.
        /// </summary>
        public DateTime Value
        {
            get
            {
                return dateTimePicker.Value;
            }
            set
            {
                this.dateTimePicker.Value = value;
            }
        }
        public GPDateTimePicker()
        {
            InitializeComponent();
            InitControl();
        }
        public void InitControl()
        {
            this.dateTimePicker = new DPDateTimePicker();
            // Layout is held off while the child is set up and added, and then resumed without
            // forcing a layout pass.
            this.SuspendLayout();
            // 
            // dateTimePicker
            // 
            this.dateTimePicker.Format = DateTimePickerFormat.Short;
            this.dateTimePicker.Location = new System.Drawing.Point(0, 0);
            this.dateTimePicker.Name = "dateTimePicker";
            // Fill docking makes the child follow the host's size.
            this.dateTimePicker.Dock = DockStyle.Fill;
            this.dateTimePicker.Size = new System.Drawing.Size(100, 20);
            this.dateTimePicker.TabIndex = 0;
            // 
            // DateTimePicker
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.dateTimePicker);
            this.Name = "DateTimePicker";
            this.Size = new System.Drawing.Size(100, 20);
            this.ResumeLayout(false);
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
