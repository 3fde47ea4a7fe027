/*
 * Shows a read-only window that compares one bank grid record's original string with its filtered
 * string. The constructor checks its inputs and centres the form. GetDataRecords then opens one
 * SQL connection and loads the filter cache entry and both string records through it.
 * PopulateWindow checks that all three loaded and fills the four text boxes from clones of the
 * grid record's strings. Closing the form by any route runs HandleClose, which frees slot 4 of the
 * parent form's child window handle array.
 */
using EzBankRec.DataModel.Controllers;
using EzBankRec.DataModel.Models;
using System;
using System.Data.SqlClient;
using EvtaNex;
using EvtaNex.ConfigProcessing;
using EvtaNex.Logging;
using EvtaNex.Shared;
using EvtaNex.Sql;
using Shared = EvtaNex.Shared;

namespace EzBankRec.PAL
{
    public class FilterInquiryForm : System.Windows.Forms.Form, ICallableForm
    {
        /// <summary>
        /// Both come from the config passed to the constructor and stay fixed for the form's life;
        /// the connection settings supply the SQL connection and the target database.
        /// </summary>
        readonly IConnection _connClass;
        readonly IConfigData _configData;

        /// <summary>
        /// Copies made by Shared.Common.Clone in PopulateWindow; the text boxes are filled from
        /// these and not from the loaded records.
        /// </summary>
        SourceString _originalString;
        SourceString _newString;
        BankDataGridViewRecord _bankDataGridViewRecord;
        /// <summary>
        /// Set by the three Get methods during GetDataRecords; each stays null if its lookup fails
        /// or returns nothing, and PopulateWindow then throws.
        /// </summary>
        SelreRioFilterCache _ebrFilterCache;
        selreRioViewStringsMaster _originalStringRecord;
        selreRioViewStringsMaster _newStringRecord;

        #region ICallableForm
        public IntPtr[] ChildFormWindowHandle { get; set; }
        /// <summary>
        /// Set by the caller after construction; HandleClose uses it to free the parent's slot and
        /// skips that step while it is null.
        /// </summary>
        public ICallingForm ParentFormObject { get; set; }
        #endregion ICallableForm

        #region ctor region.
        /// <summary>
        /// Creates the default constructor
        /// </summary>
        public FilterInquiryForm()
        {
            // Builds the controls; the main constructor chains here first, so the text boxes exist
            // before PopulateWindow writes to them.
            InitializeComponent();
        }
        #endregion ctor region.

        #region ctor region.

        /// <summary>
        /// Both arguments are required, and the whole load runs inside the constructor, so any load
        /// failure comes out of the new expression as an exception.
        /// </summary>
        public FilterInquiryForm(IConfigData configData, BankDataGridViewRecord bankDataGridViewRecord)
                            : this()
        {
            Logger.WriteLine(String.Format("{0}, {1}, {2}", EvtaNex.Common.Descriptor.Messages.LogStartMethod,
                                                            System.Reflection.MethodBase.GetCurrentMethod().Name,
                                                            System.Reflection.MethodBase.GetCurrentMethod().DeclaringType));
            try
            {
                if (configData == null)
                    throw new ArgumentNullException("configData");

                if (bankDataGridViewRecord == null)
                    throw new ArgumentNullException("bankDataGridViewRecord");

                _configData = configData;
                _bankDataGridViewRecord = bankDataGridViewRecord;
                // The connection settings must be read before InitComponent, because
                // GetDataRecords needs them to open the connection.
                _connClass = configData.ConnClass;
                InitComponent();
            }
            catch (Exception e)
            {
                // Logged and rethrown so the caller sees the original exception and gets no form
                // back.
                Logger.WriteLineException(e);
                throw;
            }
        }

        private void InitComponent()
        {
            Logger.WriteLine(String.Format("{0}, {1}, {2}", EvtaNex.Common.Descriptor.Messages.LogStartMethod,
                                                System.Reflection.MethodBase.GetCurrentMethod().Name,
                                                System.Reflection.MethodBase.GetCurrentMethod().DeclaringType));
            try
            {
                // Centres the form on the screen that holds it: with a 1920 by 1040 working area
                // and the 1735 by 263 form size, Location is ((1920-1735)/2, (1040-263)/2) = (92,
                // 388), with integer division dropping the half.
                Location = new System.Drawing.Point((System.Windows.Forms.Screen.FromControl(this).WorkingArea.Width - Width) / 2, (System.Windows.Forms.Screen.FromControl(this).WorkingArea.Height - Height) / 2);

                // Loading has to come first, because PopulateWindow throws if any of the three
                // records is still null.
                GetDataRecords();

                PopulateWindow();
            }
            catch (Exception e)
            {
                Logger.WriteLineException(e);
                throw;
            }
        }
        #endregion ctor region.

        #region HandleClose region.
        /// <summary>
        /// Frees this form's slot, index 4, in the parent's handle array by setting it back to
        /// IntPtr.Zero, so the parent can treat the child as gone; called from FormClosed.
        /// </summary>
        public void HandleClose()
        {
            Logger.WriteLine(String.Format("{0}, {1}, {2}", EvtaNex.Common.Descriptor.Messages.LogStartMethod,
                                                System.Reflection.MethodBase.GetCurrentMethod().Name,
                                                System.Reflection.MethodBase.GetCurrentMethod().DeclaringType));
            try
            {
                // Free up the window handle
                if ((this.ParentFormObject != null) && (this.ParentFormObject.ChildFormWindowHandle[4] != IntPtr.Zero))
                    this.ParentFormObject.ChildFormWindowHandle[4] = new System.IntPtr();
            }
            catch (Exception e)
            {
                Logger.WriteLineException(e);
                throw;
            }
        }
        #endregion

        #region ToString region.
        /// <summary>
        /// ToString() override.
        /// </summary>
        public override string ToString()
        {
            return Shared.Common.PropertiesToString(this);
        }
        #endregion ToString region.

        #region event handlers region.
        /// <summary>
        /// Errors here are logged and shown, not rethrown, because the form has already closed.
        /// </summary>
        private void FilterInquiryForm_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
        {
            Logger.WriteLine(String.Format("{0}, {1}, {2}", EvtaNex.Common.Descriptor.Messages.LogStartMethod,
                                                            System.Reflection.MethodBase.GetCurrentMethod().Name,
                                                            System.Reflection.MethodBase.GetCurrentMethod().DeclaringType));
            try
            {
                HandleClose();
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex);
                Shared.Common.StandardErrorMessage(ex, false);
            }
        }

        private void pbClose_Click(object sender, EventArgs e)
        {
            Logger.WriteLine(String.Format("{0}, {1}, {2}", EvtaNex.Common.Descriptor.Messages.LogStartMethod,
                                                            System.Reflection.MethodBase.GetCurrentMethod().Name,
                                                            System.Reflection.MethodBase.GetCurrentMethod().DeclaringType));
            try
            {
                // Close raises FormClosed, which runs HandleClose; the designer also gives this
                // button DialogResult.Cancel for when the form is shown modally.
                Close();
            }
            catch (Exception exc)
            {
                Logger.WriteLineException(exc);
                Shared.Common.StandardErrorMessage(exc, false);
            }
        }
        #endregion event handlers region.

        /// <summary>
        /// Requires that GetDataRecords has set all three record fields; each missing one raises
        /// ArgumentNullException with the field's name, and InitComponent rethrows it.
        /// </summary>
        private void PopulateWindow()
        {
            Logger.WriteLine(String.Format("{0}, {1}, {2}", EvtaNex.Common.Descriptor.Messages.LogStartMethod,
                                                                System.Reflection.MethodBase.GetCurrentMethod().Name,
                                                                System.Reflection.MethodBase.GetCurrentMethod().DeclaringType));
            try
            {
                if (this._ebrFilterCache == null)
                    throw new ArgumentNullException("_ebrFilterCache");

                if (this._originalStringRecord == null)
                    throw new ArgumentNullException("_originalStringRecord");

                if (this._newStringRecord == null)
                    throw new ArgumentNullException("_newStringRecord");

                // The loaded records above only decide whether the window gets filled; the IDs and
                // values shown come from these clones of the grid record's strings.
                _newString = Shared.Common.Clone<SourceString>(_bankDataGridViewRecord.NewString);
                _originalString = Shared.Common.Clone<SourceString>(_bankDataGridViewRecord.OriginalString);

                txtFilteredStringID.Text = _newString.ID.ToString();
                txtFilteredStringValue.Text = _newString.Value;

                txtOriginalStringID.Text = _originalString.ID.ToString();
                txtOriginalStringValue.Text = _originalString.Value;
            }
            catch (Exception exception)
            {
                Logger.WriteLineException(exception);
                throw;
            }
        }

        private void GetDataRecords()
        {
            Logger.WriteLine(String.Format("{0}, {1}, {2}", EvtaNex.Common.Descriptor.Messages.LogStartMethod,
                                                                System.Reflection.MethodBase.GetCurrentMethod().Name,
                                                                System.Reflection.MethodBase.GetCurrentMethod().DeclaringType));
            try
            {
                // One connection serves all three lookups and is disposed when the block ends,
                // even if a lookup throws.
                using (SqlConnection sqlConn = EvtaNex.Sql.SqlHelper.CreateSqlConnection(_connClass, true, false))
                {
                    // The connection is opened here and then switched to the configured database
                    // before any lookup runs against it.
                    sqlConn.Open();

                    // Set database
                    sqlConn.ChangeDatabase(_connClass.Database);

                    // Each Get method catches and reports its own errors, so a failed lookup does
                    // not stop the next one; PopulateWindow's null checks catch the missing record
                    // later.
                    GetFilterCache(sqlConn);

                    GetOriginalString(sqlConn);

                    GetNewString(sqlConn);
                }
            }
            catch (Exception exception)
            {
                Logger.WriteLineException(exception);
                throw;
            }
        }

        /// <summary>
        /// Loads the view string row for the grid record's checkbook and original string ID; each
        /// returned record is assigned in turn, so the last one is kept.
        /// </summary>
        private void GetOriginalString(SqlConnection sqlConn)
        {
            Logger.WriteLine(String.Format("{0}, {1}, {2}", EvtaNex.Common.Descriptor.Messages.LogStartMethod,
                                                                System.Reflection.MethodBase.GetCurrentMethod().Name,
                                                                System.Reflection.MethodBase.GetCurrentMethod().DeclaringType));
            try
            {
                (EbrViewStringsMaster.Get(_connClass, sqlConn, _bankDataGridViewRecord.CheckBookID, _bankDataGridViewRecord.OriginalString.ID)
                    .IsEmpty(String.Format("Original String ID:{0}", _bankDataGridViewRecord.OriginalString.ID)))
                    .ForEach(r => { _originalStringRecord = r; });
            }
            catch (Exception exception)
            {
                // The error is shown to the user and swallowed, which leaves _originalStringRecord
                // null.
                Logger.WriteLineException(exception);
                Shared.Common.StandardErrorMessage(exception, false);
            }
        }

        /// <summary>
        /// Same lookup as GetOriginalString, but keyed by the new string's ID, and it fills
        /// _newStringRecord.
        /// </summary>
        private void GetNewString(SqlConnection sqlConn)
        {
            Logger.WriteLine(String.Format("{0}, {1}, {2}", EvtaNex.Common.Descriptor.Messages.LogStartMethod,
                                                                System.Reflection.MethodBase.GetCurrentMethod().Name,
                                                                System.Reflection.MethodBase.GetCurrentMethod().DeclaringType));
            try
            {
                (EbrViewStringsMaster.Get(_connClass, sqlConn, _bankDataGridViewRecord.CheckBookID, _bankDataGridViewRecord.NewString.ID)
                    .IsEmpty(String.Format("New String ID:{0}", _bankDataGridViewRecord.NewString.ID)))
                    .ForEach(r => { _newStringRecord = r; });
            }
            catch (Exception exception)
            {
                Logger.WriteLineException(exception);
                Shared.Common.StandardErrorMessage(exception, false);
            }
        }

        /// <summary>
        /// Looks up the filter cache entry for the pair of strings, passing the new string's ID
        /// before the original's; the last record returned is kept.
        /// </summary>
        private void GetFilterCache(SqlConnection sqlConn)
        {
            Logger.WriteLine(String.Format("{0}, {1}, {2}", EvtaNex.Common.Descriptor.Messages.LogStartMethod,
                                                                System.Reflection.MethodBase.GetCurrentMethod().Name,
                                                                System.Reflection.MethodBase.GetCurrentMethod().DeclaringType));
            try
            {
                (EbrFilterCacheMaster.Get(_connClass, sqlConn, _bankDataGridViewRecord.NewString.ID, _bankDataGridViewRecord.OriginalString.ID)
                    .IsEmpty(String.Format("Original String ID: {0} New String ID:{1}", _bankDataGridViewRecord.OriginalString.ID, _bankDataGridViewRecord.NewString.ID)))
                    .ForEach(r => { _ebrFilterCache = r; });
            }
            catch (Exception exception)
            {
                Logger.WriteLineException(exception);
                Shared.Common.StandardErrorMessage(exception, false);
            }
        }

        #region designer region.
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtOriginalStringID;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtOriginalStringValue;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txtFilteredStringID;
        private System.Windows.Forms.TextBox txtFilteredStringValue;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Button pbClose;

        /// <summary>
        /// Disposes designer components only on explicit disposal; base.Dispose handles the form
        /// itself.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();

            base.Dispose(disposing);
        }

        /// <summary>
        /// Minimum and maximum size are both 1735 by 263, and the ID and value boxes are read-only,
        /// so the window only displays data.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FilterInquiryForm));
            this.label1 = new System.Windows.Forms.Label();
            this.txtOriginalStringID = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.txtOriginalStringValue = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.txtFilteredStringID = new System.Windows.Forms.TextBox();
            this.txtFilteredStringValue = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.pbClose = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(23, 28);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(119, 17);
            this.label1.TabIndex = 0;
            this.label1.Text = "Original String ID:";
            // 
            // txtOriginalStringID
            // 
            this.txtOriginalStringID.Location = new System.Drawing.Point(187, 23);
            this.txtOriginalStringID.Name = "txtOriginalStringID";
            this.txtOriginalStringID.ReadOnly = true;
            this.txtOriginalStringID.Size = new System.Drawing.Size(358, 22);
            this.txtOriginalStringID.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(23, 50);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(102, 17);
            this.label2.TabIndex = 2;
            this.label2.Text = "Original String:";
            // 
            // txtOriginalStringValue
            // 
            this.txtOriginalStringValue.Location = new System.Drawing.Point(187, 45);
            this.txtOriginalStringValue.Name = "txtOriginalStringValue";
            this.txtOriginalStringValue.ReadOnly = true;
            this.txtOriginalStringValue.Size = new System.Drawing.Size(1518, 22);
            this.txtOriginalStringValue.TabIndex = 3;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(23, 93);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(117, 17);
            this.label3.TabIndex = 4;
            this.label3.Text = "Filtered String ID:";
            // 
            // txtFilteredStringID
            // 
            this.txtFilteredStringID.Location = new System.Drawing.Point(187, 88);
            this.txtFilteredStringID.Name = "txtFilteredStringID";
            this.txtFilteredStringID.ReadOnly = true;
            this.txtFilteredStringID.Size = new System.Drawing.Size(358, 22);
            this.txtFilteredStringID.TabIndex = 5;
            // 
            // txtFilteredStringValue
            // 
            this.txtFilteredStringValue.Location = new System.Drawing.Point(187, 110);
            this.txtFilteredStringValue.Name = "txtFilteredStringValue";
            this.txtFilteredStringValue.ReadOnly = true;
            this.txtFilteredStringValue.Size = new System.Drawing.Size(1518, 22);
            this.txtFilteredStringValue.TabIndex = 6;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(23, 115);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(100, 17);
            this.label4.TabIndex = 7;
            this.label4.Text = "Filtered String:";
            // 
            // pbClose
            // 
            this.pbClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.pbClose.Image = global::EzBankRec.Properties.Resources.Toolbar_Cancel;
            this.pbClose.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.pbClose.Location = new System.Drawing.Point(13, 162);
            this.pbClose.Margin = new System.Windows.Forms.Padding(4);
            this.pbClose.Name = "pbClose";
            this.pbClose.Size = new System.Drawing.Size(112, 31);
            this.pbClose.TabIndex = 9;
            this.pbClose.Text = "&Close";
            this.pbClose.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.pbClose.UseVisualStyleBackColor = true;
            this.pbClose.Click += new System.EventHandler(this.pbClose_Click);
            // 
            // FilterInquiryForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1717, 216);
            this.Controls.Add(this.pbClose);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.txtFilteredStringValue);
            this.Controls.Add(this.txtFilteredStringID);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.txtOriginalStringValue);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.txtOriginalStringID);
            this.Controls.Add(this.label1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximumSize = new System.Drawing.Size(1735, 263);
            this.MinimumSize = new System.Drawing.Size(1735, 263);
            this.Name = "FilterInquiryForm";
            this.Text = "Filter Inquiry Form";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FilterInquiryForm_FormClosed);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion designer region.
    }
}
