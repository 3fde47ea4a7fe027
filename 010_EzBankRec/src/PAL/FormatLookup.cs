/*
 * Lets the user pick one format from a dictionary of choices shown in a drop-down list. The
 * constructor rejects an empty message or an empty dictionary, turns each entry into a
 * DataContainer and opens on the first one. Ok raises Selected with the chosen ID and value and
 * then closes. Cancel sets Data to null and closes without raising Selected. Data follows the
 * current selection through ddlFormats_SelectedIndexChanged, and closing the form frees slot 2 of
 * the parent's child window handle array.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using EvtaNex;
using EvtaNex.Exceptions;
using EvtaNex.Logging;

using DataLookup_Stuff = EzBankRec.DataModel.Models;
using Global_Descriptor = EzBankRec.Common.Descriptor;

namespace EzBankRec.PAL
{
    public class FormatLookup : System.Windows.Forms.Form
    {
        #region Event and Delegate Registrations region.

        /// <summary>
        /// Optional; when it is set and has a handle array, FormatLookup_FormClosed clears slot 2
        /// of that array.
        /// </summary>
        public ICallingForm ParentFormObject { get; set; }
        /// <summary>
        /// Raised only from pbOk_Click, once for each successful Ok, before the form closes.
        /// </summary>
        public event EventHandler<DataLookup_Stuff.FormatSelectedEventArgs> Selected;

        #endregion

        /// <summary>
        /// Holds the current selection, or null after Cancel; callers can read it after the form
        /// has closed.
        /// </summary>
        public DataLookup_Stuff.DataContainer Data { get; set; }

        #region Constructor(s) region.
        public FormatLookup(string message, Dictionary<String, String> availableFormats)
        {
            Logger.WriteLine(Global_Descriptor.Messages.LogStartMethod,
                System.Reflection.MethodBase.GetCurrentMethod().Name,
                System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

            try
            {
                // Controls are built before validation so that lblMessage and ddlFormats exist; an
                // invalid argument still throws out of the constructor.
                InitializeComponent();

                // A message that is an empty string is also rejected, with ArgumentNullException.
                if (String.IsNullOrEmpty(message))
                    throw new ArgumentNullException("message");

                if (availableFormats == null)
                    throw new ArgumentNullException("availableFormats");

                if (availableFormats.Count() == 0)
                    throw new OutOfRangeException("availableFormats.Count()");

                lblMessage.Text = message.Trim();

                // Centres the form on the primary screen: for a 1920 by 1040 working area and the
                // 489 by 125 form size, Location is (1431/2, 915/2) = (715, 457).
                this.Location = new System.Drawing.Point(
                    (System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Width - this.Width) / 2,
                    (System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Height - this.Height) / 2);

                ddlFormats.Items.Clear();
                // Each key becomes ID and each value becomes Value; for example, the entry ("A",
                // "Alpha") becomes DataContainer { ID = "A", Value = "Alpha" }, and the list keeps
                // the dictionary's enumeration order.
                ddlFormats.DataSource = availableFormats.Select(r => new DataLookup_Stuff.DataContainer { ID = r.Key, Value = r.Value }).ToList();

                // These two descriptor constants choose which DataContainer property is displayed
                // and which one serves as the selected value.
                ddlFormats.DisplayMember = Global_Descriptor.Messages.ID;
                ddlFormats.ValueMember = Global_Descriptor.Messages.Value;

                // The earlier count check guarantees at least one item, so the list opens on the
                // first format and Data is set through ddlFormats_SelectedIndexChanged.
                if (ddlFormats.Items.Count > 0)
                    ddlFormats.SelectedIndex = 0;
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex);
                throw;
            }
        }
        #endregion Constructor(s) region.

        #region Events procedures region
        private void FormatLookup_FormClosed(object sender, FormClosedEventArgs e)
        {
            Logger.WriteLine(Global_Descriptor.Messages.LogStartMethod,
                System.Reflection.MethodBase.GetCurrentMethod().Name,
                System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

            try
            {
                // Resetting slot 2, this form's entry in the parent's array, to IntPtr.Zero marks
                // the child as gone.
                if ((ParentFormObject != null) && (ParentFormObject.ChildFormWindowHandle != null))
                    ParentFormObject.ChildFormWindowHandle[2] = new IntPtr();
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex);
                System.Windows.Forms.MessageBox.Show(
                    ex.Message,
                    Global_Descriptor.Messages.CaptionError,
                    System.Windows.Forms.MessageBoxButtons.OK,
                    System.Windows.Forms.MessageBoxIcon.Error);
            }
        }

        private void pbOk_Click(object sender, EventArgs e)
        {
            Logger.WriteLine(Global_Descriptor.Messages.LogStartMethod,
                System.Reflection.MethodBase.GetCurrentMethod().Name,
                System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

            try
            {
                // With no selection, the exception goes to the catch below, which shows the
                // message and leaves the form open.
                if (this.ddlFormats.SelectedIndex == -1)
                    throw new OutOfRangeException(Global_Descriptor.Messages.ExceptionSelectionNotValid);

                var sender1 = this.ddlFormats.SelectedItem as DataLookup_Stuff.DataContainer;

                var selEvArgs = new DataLookup_Stuff.FormatSelectedEventArgs
                {
                    ID = sender1.ID,
                    Value = sender1.Value.ToString()
                };

                // An exception from a Selected handler is also caught below, so the form stays
                // open and shows the error.
                if (Selected != null)
                    Selected(this, selEvArgs);

                Close();
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex);
                System.Windows.Forms.MessageBox.Show(
                    ex.Message,
                    Global_Descriptor.Messages.CaptionError,
                    System.Windows.Forms.MessageBoxButtons.OK,
                    System.Windows.Forms.MessageBoxIcon.Error);
            }
        }

        private void pbCancel_Click(object sender, EventArgs e)
        {
            Logger.WriteLine(Global_Descriptor.Messages.LogStartMethod,
                System.Reflection.MethodBase.GetCurrentMethod().Name,
                System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

            try
            {
                // Null tells anyone who reads Data after the close that nothing was chosen;
                // Selected is not raised.
                this.Data = null;
                this.Close();
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex);
                System.Windows.Forms.MessageBox.Show(
                    ex.Message,
                    Global_Descriptor.Messages.CaptionError,
                    System.Windows.Forms.MessageBoxButtons.OK,
                    System.Windows.Forms.MessageBoxIcon.Error);
            }
        }

        private void ddlFormats_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            Logger.WriteLine(Global_Descriptor.Messages.LogStartMethod,
                System.Reflection.MethodBase.GetCurrentMethod().Name,
                System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

            try
            {
                var sender1 = sender as ComboBox;

                // A cleared selection (-1) keeps the previous Data.
                if (sender1.SelectedIndex != -1)
                    this.Data = sender1.SelectedItem as DataLookup_Stuff.DataContainer;
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex);
                System.Windows.Forms.MessageBox.Show(
                    ex.Message,
                    Global_Descriptor.Messages.CaptionError,
                    System.Windows.Forms.MessageBoxButtons.OK,
                    System.Windows.Forms.MessageBoxIcon.Error);
            }
        }
        #endregion Events procedures region

        #region designer region.
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label lblMessage;
        private System.Windows.Forms.ComboBox ddlFormats;
        private System.Windows.Forms.Button pbOk;
        private System.Windows.Forms.Button pbCancel;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();

            base.Dispose(disposing);
        }

        /// <summary>
        /// DropDownList blocks typed entries, and FixedSingle with equal minimum and maximum sizes
        /// keeps the window at 489 by 125; lblMessage wraps within 452 by 30.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormatLookup));
            this.lblMessage = new System.Windows.Forms.Label();
            this.ddlFormats = new System.Windows.Forms.ComboBox();
            this.pbCancel = new System.Windows.Forms.Button();
            this.pbOk = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblMessage
            // 
            this.lblMessage.AutoSize = true;
            this.lblMessage.Location = new System.Drawing.Point(9, 18);
            this.lblMessage.MaximumSize = new System.Drawing.Size(452, 30);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new System.Drawing.Size(35, 13);
            this.lblMessage.TabIndex = 0;
            this.lblMessage.Text = "label1";
            // 
            // ddlFormats
            // 
            this.ddlFormats.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ddlFormats.FormattingEnabled = true;
            this.ddlFormats.Location = new System.Drawing.Point(34, 54);
            this.ddlFormats.Name = "ddlFormats";
            this.ddlFormats.Size = new System.Drawing.Size(249, 21);
            this.ddlFormats.TabIndex = 1;
            this.ddlFormats.SelectedIndexChanged += new System.EventHandler(this.ddlFormats_SelectedIndexChanged);
            // 
            // pbCancel
            // 
            this.pbCancel.Image = global::EzBankRec.Properties.Resources.Toolbar_Cancel;
            this.pbCancel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.pbCancel.Location = new System.Drawing.Point(387, 51);
            this.pbCancel.Name = "pbCancel";
            this.pbCancel.Size = new System.Drawing.Size(75, 26);
            this.pbCancel.TabIndex = 3;
            this.pbCancel.Text = "Cancel";
            this.pbCancel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.pbCancel.UseVisualStyleBackColor = true;
            this.pbCancel.Click += new System.EventHandler(this.pbCancel_Click);
            // 
            // pbOk
            // 
            this.pbOk.Image = global::EzBankRec.Properties.Resources.ok_icon_16x16;
            this.pbOk.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.pbOk.Location = new System.Drawing.Point(306, 51);
            this.pbOk.Name = "pbOk";
            this.pbOk.Size = new System.Drawing.Size(75, 26);
            this.pbOk.TabIndex = 2;
            this.pbOk.Text = "Ok";
            this.pbOk.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.pbOk.UseVisualStyleBackColor = true;
            this.pbOk.Click += new System.EventHandler(this.pbOk_Click);
            // 
            // FormatLookup
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.NavajoWhite;
            this.ClientSize = new System.Drawing.Size(473, 86);
            this.Controls.Add(this.pbCancel);
            this.Controls.Add(this.pbOk);
            this.Controls.Add(this.ddlFormats);
            this.Controls.Add(this.lblMessage);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(489, 125);
            this.MinimumSize = new System.Drawing.Size(489, 125);
            this.Name = "FormatLookup";
            this.Text = "Format Lookup";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FormatLookup_FormClosed);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion designer region.
    }
}
