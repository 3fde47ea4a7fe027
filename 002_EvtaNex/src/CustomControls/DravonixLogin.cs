/*
 * Provides a WinForms login panel where the user picks an ODBC data source, enters a user ID,
 * password and system database, and chooses a company before accepting. Picking a data source or
 * leaving the password box runs Company.FillCompanyList with this control. The Connected flag read
 * back afterwards decides whether Accept builds a Connection and raises LoginButton_Clicked.
 * Remembered values (system database, user ID, encrypted password, data source, active-only choice
 * and last reset time) sit in properties that raise PropertyChanged, so a host can bind them to
 * stored settings, and Load reads them back into the fields. The constructor fills the data source
 * list, Load restores remembered input and may try to connect at once, and IsOpen turns true only
 * at the end of Load, which gates saving LastDsn.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Odbc;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using EvtaNex.Logging;
using EvtaNex.Authentication;
using EvtaNex.Properties;

namespace EvtaNex.CustomControls
{
    /// <summary>
    /// A UserControl that reports Accept, Cancel and field changes to its host through its own
    /// events, including Form_Closed, and does not close any window itself.
    /// </summary>
    public class DravonixLogin : UserControl, System.ComponentModel.INotifyPropertyChanged
    {
        #region local variables

        /// <summary>
        /// Created fresh in Load; DataBind ties DefaultDatabase to its LastSystemDatabase when the
        /// host has not already bound that property.
        /// </summary>
        private MyUserSettings myUserSettings;
        private string _sDefaultDatabase;
        private string _sLastDsn;
        private string _sLastUserID;
        private string _sLastPassword;
        private bool _showActiveOnly;
        /// <summary>
        /// Time the remembered password was last counted as reset; GetLastPassword measures the
        /// 90-day limit from it.
        /// </summary>
        private DateTime _lastReset;
        /// <summary>
        /// Set true only by DravonixLogin_Enter; until then, DSN selections do not overwrite
        /// LastDsn.
        /// </summary>
        private bool _bIsOpen;
        [System.ComponentModel.Description("Value of the last field changed.  Currently only monitoring Password")]
        private object _oOldValue;
        [System.ComponentModel.Description("Did the last field get changed.  Currently only monitoring Password")]
        private bool _bChanged;
        [System.ComponentModel.Description("Used to see if we need to reset the LastReset Date.")]
        private System.Security.SecureString _securePassword;
        /// <summary>
        /// Cleared before each company fetch in ValidateCompany and in the DSN handler; Accept
        /// refuses to log in while it is false.
        /// </summary>
        private bool _bConnected;
        private ComboBox _ddlDSNs;
        private System.Security.SecureString _sspassword;
        private string sUser;
        private Company _company;
        private Connection _connClass;
        /// <summary>
        /// Company objects that DdlCompanies_SelectedIndexChanged searches by name, since the
        /// company combo itself is bound only to the names.
        /// </summary>
        private List<Company> _companies;
        /// <summary>
        /// Width of the system database label, its text box and the Accept button plus a 50-pixel
        /// margin, set in DrawWindow.
        /// </summary>
        private int _iControlWidthTotal;
        private int _iControlHeightTotal;

        /// <summary>
        /// Raised by ButtonLogin_Click with the newly built Connection; Form_Closed follows once
        /// its handlers return.
        /// </summary>
        public event EventHandler<LoginEventArgs> LoginButton_Clicked;
        public event EventHandler CancelButton_Clicked;
        public event EventHandler UserIDText_Changed;
        public event EventHandler UserIDText_Validated;
        public event EventHandler PasswordText_Changed;
        public event EventHandler PasswordText_Validated;
        public event EventHandler<DropDownListEventArgs> DSN_DropDown_SelectedIndex_Changed;
        public event EventHandler Company_DropDown_SelectedIndex_Changed;
        /// <summary>
        /// Raised by the control with CloseReason.UserClosing after every Cancel, and after Accept
        /// only when LoginButton_Clicked was reached.
        /// </summary>
        public event FormClosedEventHandler Form_Closed;
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        public event EventHandler OldValueChanged;
        public bool Connected
        {
            get { return _bConnected; }
            set { _bConnected = value; }
        }

        public ComboBox DSNList
        {
            get { return _ddlDSNs; }
            set { _ddlDSNs = value; }
        }

        public System.Security.SecureString Password
        {
            get { return _sspassword; }
            set { _sspassword = value; }
        }

        public string UserID
        {
            get { return sUser; }
            set { sUser = value; }
        }

        public Company SelectedCompany
        {
            get { return _company; }
            set { _company = value; }
        }

        public Connection ConnClass
        {
            get { return _connClass; }
            set { _connClass = value; }
        }

        public List<Company> Companies
        {
            get { return _companies; }
            set { _companies = value; }
        }

        public int ControlWidthTotal
        {
            get { return _iControlWidthTotal; }
            set { _iControlWidthTotal = value; }
        }
        public int ControlHeightTotal
        {
            get { return _iControlHeightTotal; }
            set { _iControlHeightTotal = value; }
        }

        #region MyUserSettings props
        /// <summary>
        /// Each of these setters stores the value and then raises PropertyChanged with the property
        /// name, which lets bindings pick up the change.
        /// </summary>
        public string DefaultDatabase
        {
            get { return _sDefaultDatabase; }
            set { _sDefaultDatabase = value;
                if (PropertyChanged != null) PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs("DefaultDatabase")); }
        }
        public string LastUserID
        {
            get { return _sLastUserID; }
            set { _sLastUserID = value;
                if (PropertyChanged != null) PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs("LastUserID")); }
        }
        /// <summary>
        /// Only the encrypted form is kept in _sLastPassword: the setter wraps the text in a
        /// SecureString and encrypts it through the Security helpers, and every read decrypts it
        /// back to plain text.
        /// </summary>
        public string LastPassword
        {
            get { return Security.ConvertToUnsecureString(Security.ReturnDecryptedPassword(_sLastPassword)); }
            set
            {
                _sLastPassword = Security.ReturnEncryptedPassword(Security.ConvertToSecureString(value));
                if (PropertyChanged != null) PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs("LastPassword"));
            }
        }
        public string LastDsn
        {
            get { return _sLastDsn; }
            set { _sLastDsn = value;
                if (PropertyChanged != null) PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs("LastDsn")); }
        }
        /// <summary>
        /// Mirrors cbActiveOnly, but it is saved only when the box is toggled while Connected.
        /// </summary>
        public bool ShowActiveOnly
        {
            get { return _showActiveOnly; }
            set {
                _showActiveOnly = value;
                if (PropertyChanged != null) PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs("ShowActiveOnly")); }
        }
        public DateTime LastReset
        {
            get { return _lastReset; }
            set { _lastReset = value;
                if (PropertyChanged != null) PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs("LastReset")); }
        }

        /// <summary>
        /// Age limit in days for a remembered password, checked in GetLastPassword.
        /// </summary>
        public double PASSWORD_DAYSLIMIT { get { return 90d; } }
        #endregion

        /// <summary>
        /// Set by DravonixLogin_Enter, which Load calls as its last step.
        /// </summary>
        public bool IsOpen { get { return _bIsOpen; } }

        /// <summary>
        /// Setting true raises OldValueChanged every time, even when the flag was already true;
        /// setting false raises nothing.
        /// </summary>
        [System.ComponentModel.Description("Did the last field get changed.  Currently only monitoring Password")]
        public bool Changed { get { return _bChanged; } set { _bChanged = value; if (value) { if (OldValueChanged != null) { OldValueChanged(this, new System.EventArgs()); } } } }

        [System.ComponentModel.Description("Last Value of the field entered or exited.  Currently only monitoring Password")]
        public object OldValue
        {
            get { return _oOldValue; }
            // A null replacing a value counts as a change; SecureString values compare through
            // Shared.Common.Equals and others through Equals. Two nulls in a row leave Changed
            // alone, the flag is never cleared here, and the new value is stored in every case.
            set {
                if (value == null && _oOldValue != null) { Changed = true; }
                else if (value != null || _oOldValue != null)
                {
                    // Here value cannot be null, because the null-after-value case is taken above
                    // and two nulls skip this block.
                    if (value is System.Security.SecureString) { if (!Shared.Common.Equals((System.Security.SecureString)value, (System.Security.SecureString)_oOldValue)) { Changed = true; } }
                    else if (!value.Equals(_oOldValue)) { Changed = true; } }
                _oOldValue = value; }
        }
        #endregion

        #region Constructors

        /// <summary>
        /// Builds the child controls, then lays them out and loads the data source list.
        /// </summary>
        public DravonixLogin()
        {
            InitializeComponent();
            // Must follow InitializeComponent, because it reads the sizes of the child controls
            // and fills ddlOdbcDrivers, which only exist afterwards.
            InitComponent();
        }

        #endregion

        /// <summary>
        /// Any exception from layout or from loading data sources is shown in a message box instead
        /// of escaping the constructor.
        /// </summary>
        internal void InitComponent()
        {
            try
            {
                DrawWindow(this);

                // Assigning the data source and changing SelectedIndex can raise
                // DdlOdbcDrivers_SelectedIndexChanged, which runs a company fetch with whatever
                // the user ID and password boxes hold.
                ddlOdbcDrivers.DataSource = Company.GetDataSources();

                if (ddlOdbcDrivers.Items.Count > 0) { ddlOdbcDrivers.SelectedIndex = 0; }
                // From the constructor, nothing has set LastDsn yet, so the first entry stays
                // selected. FindString is a case-insensitive prefix match, so a saved name that
                // begins another entry selects the first such entry.
                if (!string.IsNullOrEmpty(LastDsn) && ddlOdbcDrivers.Items.Count > 0 && ddlOdbcDrivers.FindString(LastDsn) != -1)
                { ddlOdbcDrivers.SelectedIndex = ddlOdbcDrivers.FindString(LastDsn); }
            }
            catch (Exception ex) { MessageBox.Show(string.Format("{0} {1}", Descriptor.Messages.InitializationError, ex.Message), Descriptor.Messages.ErrorMessage, MessageBoxButtons.OK, MessageBoxIcon.Error); }
        }
        /// <summary>
        /// Widens the control so the system database label, its text box and the Accept button fit,
        /// then places both buttons 20 pixels right of the text box and DSN list. With the designer
        /// values 106, 178 and 86 the total is 370 and ControlWidthTotal becomes 420. The client
        /// width is then max(513, 470) = 513 and the height max(218, 169 + 50) = 219, and Accept
        /// moves to x = 124 + 178 + 20 = 322, with Cancel at the same x.
        /// </summary>
        internal void DrawWindow(DravonixLogin frm)
        {
            //Draw the whole control

            int iScreenWidthMid = Screen.PrimaryScreen.WorkingArea.Width / 2,
                iScreenHeightMid = Screen.PrimaryScreen.WorkingArea.Height / 2,
                iScreenTopMid = (Screen.PrimaryScreen.WorkingArea.Top + iScreenHeightMid) / 4,
                iScreenBottomMid = (Screen.PrimaryScreen.WorkingArea.Bottom + iScreenWidthMid) / 4;

            Size size = frm.Size;
            // Convert.ToInt16 throws OverflowException for any width above 32767.
            int iTotalWidth = (Convert.ToInt16(frm.lblSysDatabase.Width) + Convert.ToInt16(frm.txtSystemDatabase.Width) + Convert.ToInt16(frm.pbLogin.Width));
            frm.ControlWidthTotal = iTotalWidth + 50;
            frm.ControlHeightTotal = ControlWidthTotal;

            frm.ClientSize = new Size(Math.Max(size.Width, iTotalWidth + 50 + 50), Math.Max(size.Height, frm.ddlCompanies.Location.Y + 50));
            frm.Size = frm.ClientSize;

            size = frm.panel1.Size;
            // panel1 fills the control and has a MaximumSize of 515 by 216, so the assigned size
            // is clamped to that; a height of 219 becomes 216.
            frm.panel1.Size = frm.ClientSize;
            Point pLogin = frm.pbLogin.Location;
            frm.pbLogin.Location = new Point(Convert.ToInt16(frm.txtSystemDatabase.Location.X) + Convert.ToInt16(frm.txtSystemDatabase.Size.Width) + 20, pLogin.Y);
            Point pCancel = frm.pbCancel.Location;
            frm.pbCancel.Location = new System.Drawing.Point(Convert.ToInt16(frm.ddlOdbcDrivers.Location.X) + Convert.ToInt16(frm.ddlOdbcDrivers.Size.Width) + 20, pCancel.Y);
        }

        #region control events

        /// <summary>
        /// LOGIN BUTTON CLICK 
        /// </summary>
        /// <param name="sender">Control Calling</param>
        /// <param name="e">Empty</param>
        void ButtonLogin_Click(object sender, EventArgs e)
        {
            // Set only after LoginButton_Clicked has been raised, so Form_Closed fires for a
            // completed login but not for a refusal or an exception.
            bool bLoginRaised = false;
            try
            {
                // Not connected: focus returns to the password, the company list is emptied, and
                // the thrown message is shown by the catch below.
                if (Connected == false)
                {
                    txtPassword.Focus();
                    txtPassword.SelectAll();
                    ddlCompanies.Items.Clear();
                    throw new Exception(Descriptor.Messages.NotLoggedInYet);
                }
                else
                {
                    // Remember Me decides whether the typed credentials are saved or the saved
                    // ones cleared, and this happens before the connection is built.
                    if (cbRememberMe.Checked) { LastUserID = txtUserID.Text; LastPassword = txtPassword.Text; }
                    else { LastUserID = string.Empty; LastPassword = string.Empty; }

                    // A null SelectedCompany or an empty DSN selection throws here; the catch
                    // reports it and no event is raised.
                    Connection connection = new Connection
                                           {
                                               Database = SelectedCompany.InterID.Trim(),
                                               User = txtUserID.Text,
                                               Password = Security.ConvertToSecureString(txtPassword.Text),
                                               Server = ddlOdbcDrivers.SelectedItem.ToString(),
                                               SysDatabase = txtSystemDatabase.Text.Trim()
                                           };

                    connection.Init("DravonixLogin.ButtonLogin_Click");
                    Debug.WriteLine(string.Format("{0}", connection));

                    var data = new LoginEventArgs
                                   {
                                       Connection = connection,
                                       Connected = Connected
                                   };

                    if (LoginButton_Clicked != null) LoginButton_Clicked(sender, data);
                    bLoginRaised = true;
                }
            }
            catch (Exception ex) { MessageBox.Show(string.Format("{0}", ex.Message), Descriptor.Messages.ErrorMessage, MessageBoxButtons.OK, MessageBoxIcon.Error); }
            finally { if (bLoginRaised && Form_Closed != null) Form_Closed(this, new FormClosedEventArgs(CloseReason.UserClosing)); }
        }


        void ButtonCancel_Click(object sender, EventArgs e)
        {
            try
            {
                // Passes ConnClass with Connected false. Form_Closed is raised in the finally
                // block even if a handler throws.
                var args = new LoginEventArgs { Connection = ConnClass, Connected = false };
                if (CancelButton_Clicked != null) CancelButton_Clicked(sender, args);
            }
            catch (Exception ex) { MessageBox.Show(string.Format("{0}", ex.Message), Descriptor.Messages.ErrorMessage, MessageBoxButtons.OK, MessageBoxIcon.Error); }
            finally { if (Form_Closed != null) Form_Closed(this, new FormClosedEventArgs(CloseReason.UserClosing)); }
        }

        /// <summary>
        /// ODBC Dropdown box SelectedIndexChanged (DATA SOURCE NAME)
        /// </summary>
        /// <param name="sender">Control Calling</param>
        /// <param name="e">Empty</param>
        void DdlOdbcDrivers_SelectedIndexChanged(object sender, EventArgs e)
        {
            var combo = sender as ComboBox;
            var args = new DropDownListEventArgs
                           {
                               DropDownList = combo,
                               SelectedIndex = combo.SelectedIndex,
                               SelectedItem = combo.SelectedItem
                           };

            try
            {
                //Check to see if the password and userid are filled in
                if (string.IsNullOrEmpty(txtPassword.Text) || string.IsNullOrEmpty(txtUserID.Text))
                { Company.FillCompanyList(this); }
                else //wuth the password and userid filled in try to see if we get any information back from working DSN.
                { Connected = false; ddlCompanies.DataSource = Company.FillCompanyList(this).Select(c => c.CompanyName).ToList(); }
                
                if (DSN_DropDown_SelectedIndex_Changed != null) DSN_DropDown_SelectedIndex_Changed(sender, args);

                //set LastDsn last after the connection was tested because LastDsn is reset when connection fails
                if (ddlOdbcDrivers.SelectedIndex != -1 && IsOpen) LastDsn = ddlOdbcDrivers.SelectedValue.ToString();
            }
            catch (Exception ex) { MessageBox.Show(string.Format("{0}", ex.Message), Descriptor.Messages.ErrorMessage, MessageBoxButtons.OK, MessageBoxIcon.Error); }
        }

        /// <summary>
        /// Database Combobox SelectedIndexChanged (COMPANIES)
        /// </summary>
        /// <param name="sender">Control Calling</param>
        /// <param name="e">Empty</param>
        void DdlCompanies_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                var combo = sender as ComboBox;
                var args = new DropDownListEventArgs
                               {
                                   DropDownList = combo,
                                   SelectedIndex = combo.SelectedIndex,
                                   SelectedItem = combo.SelectedItem
                               };

                // Matches by exact CompanyName, and no match leaves SelectedCompany null. Two
                // companies with the same name make SingleOrDefault throw; the catch shows that
                // and SelectedCompany keeps its old value.
                if (Companies != null && Companies.Count() > 0) SelectedCompany = Companies.Where(c => c.CompanyName == ((ComboBox)sender).SelectedItem.ToString()).Select(c => c).SingleOrDefault();
                if (Company_DropDown_SelectedIndex_Changed != null) Company_DropDown_SelectedIndex_Changed(sender, args);
            }
            catch (Exception ex) { MessageBox.Show(string.Format("{0}", ex.Message), Descriptor.Messages.ErrorMessage, MessageBoxButtons.OK, MessageBoxIcon.Error); }
        }
        
        void TxtSystemDatabase_Validated(object sender, EventArgs e)
        {
            Logger.WriteLine(Common.Descriptor.Messages.LogStartMethod, new object[] { System.Reflection.MethodBase.GetCurrentMethod().Name, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType });

            try
            {
                var txt = sender as TextBox;
                // An empty box leaves DefaultDatabase as it was, so clearing the field does not
                // erase the remembered name.
                if (string.IsNullOrEmpty(txt.Text)) { return; }
                DefaultDatabase = txt.Text;
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex, "DdlOdbcDrivers_SelectedIndexChanged");
                MessageBox.Show(ex.Message, "Error Message", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }


        /// <summary>
        /// UserID Textbox Text Changed event
        /// </summary>
        /// <param name="sender">Control Calling</param>
        /// <param name="e">Empty</param>
        void TxtUserID_TextChanged(object sender, EventArgs e)
        {
            try { if (UserIDText_Changed != null) UserIDText_Changed(sender, e); }
            catch (Exception ex) { MessageBox.Show(string.Format("{0}", ex.Message), Descriptor.Messages.ErrorMessage, MessageBoxButtons.OK, MessageBoxIcon.Error); }
        }

        /// <summary>
        /// UserID Textbox Text Validating (LEAVE EVENT)
        /// </summary>
        void TxtUserID_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            try
            {
                var txt = sender as TextBox;
                // Saves the user ID only when Remember Me is checked and clears it otherwise. If
                // no password is remembered, or it has just expired, the password box is emptied.
                // e.Cancel is never set, so focus can always leave the box.
                if (!string.IsNullOrEmpty(txt.Text) && cbRememberMe.Checked) LastUserID = txt.Text;
                if (cbRememberMe.Checked == false) LastUserID = string.Empty;
                if (string.IsNullOrEmpty(LastPassword)) txtPassword.Text = string.Empty;

                if (UserIDText_Validated != null) UserIDText_Validated(sender, e);
            }
            catch (Exception ex) { MessageBox.Show(string.Format("{0}", ex.Message), Descriptor.Messages.ErrorMessage, MessageBoxButtons.OK, MessageBoxIcon.Error); }
        }

        /// <summary>
        /// Password Textbox Text Changed
        /// </summary>
        /// <param name="sender">Control Calling</param>
        /// <param name="e">Empty</param>
        void TxtPassword_TextChanged(object sender, EventArgs e)
        {
            // Forwards only while Changed is true; Changed is set through OldValue and is not
            // cleared here.
            try { if (Changed && PasswordText_Changed != null) PasswordText_Changed(sender, e); }
            catch (Exception ex) { MessageBox.Show(string.Format("{0}", ex.Message), Descriptor.Messages.ErrorMessage, MessageBoxButtons.OK, MessageBoxIcon.Error); }
        }

        /// <summary>
        /// Password Textbox Text Leave
        /// </summary>
        void TxtPassword_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            //check and see if the password has been change if yes only then then reset the last reset flag.
            if (!Shared.Common.Equals(_securePassword, (System.Security.SecureString)OldValue))
            {
                // Runs before the empty check, so leaving an empty password box can still bump
                // LastReset.
                LastReset = DateTime.Now;
            }

            // An empty password ends validation without a connection attempt. e.Cancel is never
            // set, so focus leaves the box either way.
            if (string.IsNullOrEmpty(txtPassword.Text))
            {
                return;
            }
            
            try
            {
                var txt = sender as TextBox;

                //Get companies based off passed max companies, userID, password
                if (!ValidateCompany()) return;

                // Reached only when ValidateCompany reports Connected. A failed login returns
                // before this point, leaving the event unraised and the saved password untouched,
                // and a ConnectionException is shown by the catch.
                if (PasswordText_Validated != null) PasswordText_Validated(sender, e);
                if (!string.IsNullOrEmpty(txt.Text) && cbRememberMe.Checked) LastPassword = txt.Text;
                if (cbRememberMe.Checked == false) LastPassword = string.Empty;

            }
            catch (Exception ex) { MessageBox.Show(string.Format("{0}", ex.Message), Descriptor.Messages.ErrorMessage, MessageBoxButtons.OK, MessageBoxIcon.Error); }
        }

        /// <summary>
        /// Load Event of form
        /// Loads settings from the stored database and 
        /// sets default information for logging in.
        /// </summary>
        /// <param name="sender">Control Calling</param>
        /// <param name="e">Empty</param>
        void DravonixLogin_Load(object sender, EventArgs e)
        {
            Logger.WriteLine(Common.Descriptor.Messages.LogStartMethod, new object[] { System.Reflection.MethodBase.GetCurrentMethod().Name, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType });

            try
            {
                myUserSettings = new MyUserSettings();
                // Preset to the same name the system database box shows from the designer, so an
                // unbound control starts with that default.
                myUserSettings.LastSystemDatabase = "DBEvtaNex";

                // An existing DefaultDatabase binding means the host supplies the settings;
                // otherwise DataBind ties the property to myUserSettings.
                if (DataBindings != null && DataBindings.Count > 0)
                {
                    if (this.DataBindings.Cast<Binding>().Where(r => r.PropertyName == "DefaultDatabase").Count() > 0)
                    {
                        // Pushes each change of a bound property to its data source immediately,
                        // rather than waiting for validation.
                        DataBindings.DefaultDataSourceUpdateMode = DataSourceUpdateMode.OnPropertyChanged;

                        //set this for new
                        txtSystemDatabase.Text = DefaultDatabase;
                        // GetLastPassword may clear an expired password and reset LastReset before
                        // the box is filled.
                        txtPassword.Text = GetLastPassword();
                        txtUserID.Text = LastUserID;
                        cbActiveOnly.Checked = ShowActiveOnly;

                        // Re-selecting the saved DSN runs the DSN handler, which fetches companies
                        // with the user ID and password just filled in.
                        if (ddlOdbcDrivers.SelectedIndex != -1) {
                            if (!string.IsNullOrEmpty(LastDsn) && ddlOdbcDrivers.FindString(LastDsn) != -1) { ddlOdbcDrivers.SelectedIndex = ddlOdbcDrivers.FindString(LastDsn); } }

                        // With all four remembered values present, it tries to connect at once.
                        // Focus goes to the company list on success with a selection, to the user
                        // ID if nothing is selected or an exception is thrown, and to the selected
                        // password after a failed login.
                        if (!string.IsNullOrEmpty(DefaultDatabase) && !string.IsNullOrEmpty(LastDsn) && !string.IsNullOrEmpty(LastUserID) && !string.IsNullOrEmpty(LastPassword))
                        {
                            try
                            {
                                if (ValidateCompany()) { if (ddlCompanies.SelectedIndex != -1) ddlCompanies.Focus(); else txtUserID.Focus(); }
                                else { txtPassword.Focus(); txtPassword.SelectAll(); }
                            }
                            catch (Exception)
                            { txtUserID.Focus(); }
                        }
                    }
                    else
                    {
                        DataBind();
                    }
                }
                else
                {
                    DataBind();
                }

                //Backup as may not get this far.
                txtSystemDatabase.Text = DefaultDatabase;
                // These run on every path, so both branches end with the same field values; the
                // second GetLastPassword call sees any reset the first one made.
                txtUserID.Text = LastUserID;
                txtPassword.Text = GetLastPassword();
                // A remembered user ID re-checks Remember Me; nothing here unchecks it.
                if (!string.IsNullOrEmpty(LastUserID)) cbRememberMe.Checked = true;

                // Called directly because InitializeComponent does not attach it to Enter; IsOpen
                // turns true here, after all the restored selections above.
                DravonixLogin_Enter(this, new EventArgs());
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex, "DravonixLogin_Load");
                MessageBox.Show(ex.Message, "Error Message", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Marks the control as open
        /// </summary>
        /// <param name="sender">Control Calling</param>
        /// <param name="e">Empty</param>
        void DravonixLogin_Enter(object sender, EventArgs e)
        {
            Logger.WriteLine(string.Format("{0}, {1}, {2}", Common.Descriptor.Messages.LogStartMethod, System.Reflection.MethodBase.GetCurrentMethod().Name, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType));

            try { _bIsOpen = true; }
            catch (Exception ex) { Logger.WriteLineException(ex, "DravonixLogin_Validated");
                Shared.Common.StandardErrorMessage(ex, false); } }

        private void cbActiveOnly_CheckedChanged(object sender, EventArgs e)
        {
            // Ignored while not connected: the list is not refreshed and the choice is not saved.
            // ShowActiveOnly is stored only after the refetch succeeds.
            if (Connected)
            {
                try // Get all DB's from the System dbo.DataBaseList
                {
                    ddlCompanies.DataSource = Company.FillCompanyList(this).Select(c => c.CompanyName).ToList();
                    ShowActiveOnly = cbActiveOnly.Checked;
                }
                catch (Exception ex) { MessageBox.Show(string.Format("{0} {1}", Descriptor.Messages.InitializationError, ex.Message), Descriptor.Messages.ErrorMessage, MessageBoxButtons.OK, MessageBoxIcon.Error); }
            }
        }

        void remember_check_changed(object sender, EventArgs e)
        {
            // Only logs; the Remember Me state takes effect when the user ID or password box is
            // validated and when Accept is clicked.
            Logger.WriteLine(string.Format("{0}, {1}, {2}", Common.Descriptor.Messages.LogStartMethod, System.Reflection.MethodBase.GetCurrentMethod().Name, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType));
        }
        #endregion


        /// <summary>
        /// Clears Connected, binds the fetched company names to the list and returns Connected as
        /// it stands afterwards, so the result is true only if something during FillCompanyList set
        /// it. Any exception is logged and rethrown as ConnectionException, with the original as
        /// the inner exception; Load and TxtPassword_Validating catch it.
        /// </summary>
        bool ValidateCompany()
        {
            try
            {
                Connected = false;
                //Connection to DB to make sure that password and userid are correct
                ddlCompanies.DataSource = Company.FillCompanyList(this).Select(c => c.CompanyName).ToList();
                return Connected;
            }
            catch (Exception ex) { Logger.WriteLineException(ex, "ConnectionAttempt"); throw new ConnectionException(ex.Message, ex); }
        }

        /// <summary>
        /// The control takes its initial DefaultDatabase from LastSystemDatabase, which Load
        /// presets just before this is called.
        /// </summary>
        void DataBind()
        {
            //bind the user prefs
            this.DataBindings.Add(new Binding("DefaultDatabase", myUserSettings, "LastSystemDatabase"));
        }

        String GetLastPassword()
        {
            // Comparing against today's midnight counts part-days: a LastReset 91 days ago at
            // 18:00 gives 90.25, which exceeds 90 and clears the password, while 90 days ago at
            // 18:00 gives 89.25 and keeps it. A LastReset that was never set is DateTime.MinValue,
            // so the password always expires and LastReset becomes now.
            DateTime date = DateTime.Now; date = date.Date;
            if (date.Subtract(LastReset).TotalDays > PASSWORD_DAYSLIMIT) { LastPassword = string.Empty; LastReset = DateTime.Now; }
            return LastPassword;
        }
        
        #region Object Deconstruction
        protected override void Dispose(bool disposing) {
            // components holds the tooltip; the base class disposes the child controls.
            if (disposing && (components != null)) { components.Dispose(); } base.Dispose(disposing); }
        #endregion

        #region TwoLogin Layout

        /// <summary>
        /// Container for non-visual parts; toolTipInfo is the only one added to it.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private Label lblDefaultDatabase;
        private Label lblLastUserID;
        private Label lblLastPassword;
        public ComboBox ddlOdbcDrivers;
        public TextBox txtUserID;
        public TextBox txtPassword;
        public TextBox txtSystemDatabase;
        public CheckBox cbActiveOnly;
        public Panel panel1;
        internal Label label4;
        /// <summary>
        /// Holds company names only; ValidateCompany, the DSN handler and
        /// cbActiveOnly_CheckedChanged rebind it.
        /// </summary>
        internal ComboBox ddlCompanies;
        public Button pbLogin;
        public Button pbCancel;
        internal Label lblSysDatabase;
        private CheckBox cbRememberMe;
        public ToolTip toolTipInfo;

        /// <summary>
        /// Creates the child controls and wires the handlers: SelectedIndexChanged on both lists,
        /// TextChanged and Validating on the user and password boxes, Validated on the system
        /// database box, CheckedChanged on both checkboxes, Click on both buttons and Load on the
        /// control.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.lblDefaultDatabase = new System.Windows.Forms.Label();
            this.lblLastUserID = new System.Windows.Forms.Label();
            this.lblLastPassword = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.ddlOdbcDrivers = new System.Windows.Forms.ComboBox();
            this.txtUserID = new System.Windows.Forms.TextBox();
            this.txtPassword = new System.Windows.Forms.TextBox();
            this.ddlCompanies = new System.Windows.Forms.ComboBox();
            this.pbLogin = new System.Windows.Forms.Button();
            this.pbCancel = new System.Windows.Forms.Button();
            this.lblSysDatabase = new System.Windows.Forms.Label();
            this.txtSystemDatabase = new System.Windows.Forms.TextBox();
            this.cbActiveOnly = new System.Windows.Forms.CheckBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.cbRememberMe = new System.Windows.Forms.CheckBox();
            this.toolTipInfo = new System.Windows.Forms.ToolTip(this.components);
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblDefaultDatabase
            // 
            this.lblDefaultDatabase.AutoSize = true;
            this.lblDefaultDatabase.Location = new System.Drawing.Point(14, 61);
            this.lblDefaultDatabase.Name = "lblDefaultDatabase";
            this.lblDefaultDatabase.Size = new System.Drawing.Size(78, 15);
            this.lblDefaultDatabase.TabIndex = 0;
            this.lblDefaultDatabase.Text = "Database Host";
            // 
            // lblLastUserID
            // 
            this.lblLastUserID.AutoSize = true;
            this.lblLastUserID.Location = new System.Drawing.Point(14, 90);
            this.lblLastUserID.Name = "lblLastUserID";
            this.lblLastUserID.Size = new System.Drawing.Size(51, 15);
            this.lblLastUserID.TabIndex = 1;
            this.lblLastUserID.Text = "UserID";
            // 
            // lblLastPassword
            // 
            this.lblLastPassword.AutoSize = true;
            this.lblLastPassword.Location = new System.Drawing.Point(14, 115);
            this.lblLastPassword.Name = "lblLastPassword";
            this.lblLastPassword.Size = new System.Drawing.Size(64, 15);
            this.lblLastPassword.TabIndex = 2;
            this.lblLastPassword.Text = "Password";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(14, 172);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(99, 15);
            this.label4.TabIndex = 3;
            this.label4.Text = "Database Company";
            // 
            // ddlOdbcDrivers
            // 
            this.ddlOdbcDrivers.BackColor = System.Drawing.SystemColors.Window;
            this.ddlOdbcDrivers.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ddlOdbcDrivers.FormattingEnabled = true;
            this.ddlOdbcDrivers.Location = new System.Drawing.Point(124, 61);
            this.ddlOdbcDrivers.Name = "ddlOdbcDrivers";
            this.ddlOdbcDrivers.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.ddlOdbcDrivers.Size = new System.Drawing.Size(178, 21);
            this.ddlOdbcDrivers.TabIndex = 4;
            this.ddlOdbcDrivers.SelectedIndexChanged += new System.EventHandler(this.DdlOdbcDrivers_SelectedIndexChanged);
            // 
            // txtUserID
            // 
            this.txtUserID.Location = new System.Drawing.Point(124, 87);
            this.txtUserID.Name = "txtUserID";
            this.txtUserID.Size = new System.Drawing.Size(178, 20);
            this.txtUserID.TabIndex = 5;
            this.txtUserID.TextChanged += new System.EventHandler(this.TxtUserID_TextChanged);
            this.txtUserID.Validating += new System.ComponentModel.CancelEventHandler(this.TxtUserID_Validating);
            // 
            // txtPassword
            // 
            this.txtPassword.Location = new System.Drawing.Point(124, 112);
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.PasswordChar = '*';
            this.txtPassword.Size = new System.Drawing.Size(178, 20);
            this.txtPassword.TabIndex = 6;
            this.txtPassword.TextChanged += new System.EventHandler(this.TxtPassword_TextChanged);
            this.txtPassword.Validating += new System.ComponentModel.CancelEventHandler(this.TxtPassword_Validating);
            // 
            // ddlCompanies
            // 
            this.ddlCompanies.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.ddlCompanies.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.ddlCompanies.BackColor = System.Drawing.SystemColors.Window;
            this.ddlCompanies.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ddlCompanies.FormattingEnabled = true;
            this.ddlCompanies.Location = new System.Drawing.Point(124, 169);
            this.ddlCompanies.Name = "ddlCompanies";
            this.ddlCompanies.Size = new System.Drawing.Size(266, 21);
            this.ddlCompanies.TabIndex = 7;
            this.ddlCompanies.SelectedIndexChanged += new System.EventHandler(this.DdlCompanies_SelectedIndexChanged);
            // 
            // pbLogin
            // 
            this.pbLogin.Image = global::EvtaNex.Properties.Resources.ok_icon_16x16;
            this.pbLogin.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.pbLogin.Location = new System.Drawing.Point(393, 31);
            this.pbLogin.Name = "btnLogin";
            this.pbLogin.Size = new System.Drawing.Size(86, 25);
            this.pbLogin.TabIndex = 8;
            this.pbLogin.Text = "Accept";
            this.pbLogin.UseVisualStyleBackColor = true;
            this.pbLogin.Click += new System.EventHandler(this.ButtonLogin_Click);
            // 
            // pbCancel
            // 
            this.pbCancel.Image = global::EvtaNex.Properties.Resources.Actions_window_close_icon16x16;
            this.pbCancel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.pbCancel.Location = new System.Drawing.Point(393, 57);
            this.pbCancel.Name = "btnCancel";
            this.pbCancel.Size = new System.Drawing.Size(86, 25);
            this.pbCancel.TabIndex = 9;
            this.pbCancel.Text = "Cancel";
            this.pbCancel.UseVisualStyleBackColor = true;
            this.pbCancel.Click += new System.EventHandler(this.ButtonCancel_Click);
            // 
            // lblSysDatabase
            // 
            this.lblSysDatabase.AutoSize = true;
            this.lblSysDatabase.Location = new System.Drawing.Point(14, 32);
            this.lblSysDatabase.Name = "lblSysDatabase";
            this.lblSysDatabase.Size = new System.Drawing.Size(106, 15);
            this.lblSysDatabase.TabIndex = 10;
            this.lblSysDatabase.Text = "System Database";
            // 
            // txtSystemDatabase
            // 
            this.txtSystemDatabase.Location = new System.Drawing.Point(124, 31);
            this.txtSystemDatabase.Name = "txtSystemDatabase";
            this.txtSystemDatabase.Size = new System.Drawing.Size(178, 20);
            this.txtSystemDatabase.TabIndex = 11;
            this.txtSystemDatabase.Text = "DBEvtaNex";
            this.txtSystemDatabase.Validated += new System.EventHandler(this.TxtSystemDatabase_Validated);
            // 
            // cbActiveOnly
            // 
            this.cbActiveOnly.AutoSize = true;
            this.cbActiveOnly.Checked = true;
            this.cbActiveOnly.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbActiveOnly.Location = new System.Drawing.Point(17, 140);
            this.cbActiveOnly.Name = "cbActiveOnly";
            this.cbActiveOnly.Size = new System.Drawing.Size(87, 19);
            this.cbActiveOnly.TabIndex = 12;
            this.cbActiveOnly.Text = "Active Only";
            this.toolTipInfo.SetToolTip(this.cbActiveOnly, "This checkbox will only show active companies in the list if an active 3rd column " +
        "is added\r\n---> (StatusNumber = True).");
            this.cbActiveOnly.UseVisualStyleBackColor = true;
            this.cbActiveOnly.CheckedChanged += new System.EventHandler(this.cbActiveOnly_CheckedChanged);
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.cbRememberMe);
            this.panel1.Controls.Add(this.cbActiveOnly);
            this.panel1.Controls.Add(this.txtSystemDatabase);
            this.panel1.Controls.Add(this.lblSysDatabase);
            this.panel1.Controls.Add(this.pbCancel);
            this.panel1.Controls.Add(this.pbLogin);
            this.panel1.Controls.Add(this.ddlCompanies);
            this.panel1.Controls.Add(this.txtPassword);
            this.panel1.Controls.Add(this.txtUserID);
            this.panel1.Controls.Add(this.ddlOdbcDrivers);
            this.panel1.Controls.Add(this.label4);
            this.panel1.Controls.Add(this.lblLastPassword);
            this.panel1.Controls.Add(this.lblLastUserID);
            this.panel1.Controls.Add(this.lblDefaultDatabase);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.MaximumSize = new System.Drawing.Size(515, 216);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(513, 216);
            this.panel1.TabIndex = 0;
            // 
            // cbRememberMe
            // 
            this.cbRememberMe.AutoSize = true;
            this.cbRememberMe.Location = new System.Drawing.Point(306, 112);
            this.cbRememberMe.Margin = new System.Windows.Forms.Padding(2);
            this.cbRememberMe.Name = "cbRememberMe";
            this.cbRememberMe.Size = new System.Drawing.Size(120, 19);
            this.cbRememberMe.TabIndex = 13;
            this.cbRememberMe.Text = "Remember Me?";
            this.cbRememberMe.UseVisualStyleBackColor = true;
            this.cbRememberMe.CheckedChanged += new System.EventHandler(this.remember_check_changed);
            // 
            // toolTipInfo
            // 
            this.toolTipInfo.IsBalloon = true;
            this.toolTipInfo.ToolTipIcon = System.Windows.Forms.ToolTipIcon.Info;
            this.toolTipInfo.ToolTipTitle = "Quick Tips";
            // 
            // DravonixLogin
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel1);
            this.Name = "DravonixLogin";
            this.Size = new System.Drawing.Size(513, 218);
            this.Load += new System.EventHandler(this.DravonixLogin_Load);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
