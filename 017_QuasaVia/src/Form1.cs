/*
 * Collects a reporting year, quarter, state, employee rate and flags from the user and writes a
 * comma-delimited quarterly report file from database data. Construction first gets a database
 * connection, either through the PAL.Login dialog, whose LoginHandled event fills ConnClass via
 * LoginHandler, or from constructor arguments. It then runs Initialize, which does the
 * registration and evaluation check and sets control defaults. Check-box and validation handlers
 * keep OverrideWeeksWorked, AmmendedReport and the state text in step with the controls, and
 * pbProcess_Click passes them, with a clone of the connection, to the data collection and output
 * classes. A failure during construction sets ExitNow and ends or hides the form.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace QuasaVia
{
    public partial class Form1 : Form
    {
        #region FormOpenedEventHandler Event
        /// <summary>
        /// Signature of FormOpened, which is raised with null event data when construction fails,
        /// after ExitNow is set.
        /// </summary>
        public delegate void FormOpenedEventHandler(object sender, System.EventArgs e);
        #endregion

        #region FormOpenedEventHandler() Event
        public event FormOpenedEventHandler FormOpened;
        #endregion

        /// <summary>
        /// Connection that worker objects receive clones of; the parameterless constructor fills it
        /// from the login dialog and the other constructor from its arguments.
        /// </summary>
        private EvtaNex.Connection _connection = new EvtaNex.Connection();

        #region ConnClass Property
        public EvtaNex.Connection ConnClass
        {
            get
            {
                return this._connection;
            }
            set
            {
                this._connection = value;
            }
        }
        #endregion

        private const string OutputFileName = "FILEUPLOAD_UC2-2A_EAN.CSV";

        #region ExitNow Property
        /// <summary>
        /// Set when construction fails; the parameterless constructor then ends the process, and
        /// the other constructor minimizes and hides the form.
        /// </summary>
        public bool ExitNow { get; set; }
        #endregion

        #region Connected Logic
        /// <summary>
        /// Written only by LoginHandler; the parameterless constructor reads it after the login
        /// dialog closes to choose between Initialize and exit.
        /// </summary>
        public bool Connected { get; set; }
        #endregion

        #region OverrideWeeksWorked Property
        public bool OverrideWeeksWorked { get; set; }
        #endregion

        #region SutaState Property
        public string SutaState { get; set; }
        #endregion

        #region EmployeeWithholdingRate
        public decimal EmployeeWithholdingRate { get; set; }
        #endregion

        #region AmmendedReport Logic
        public bool AmmendedReport { get; set; }
        #endregion

        #region Constructor(s)
        public Form1()
        {
            InitializeComponent();

            #region Validate Database Login
            // The login dialog is shown only when ConnClass has no database set yet.
            if (ConnClass.Database == null)
            {
                PAL.Login fLogin = new PAL.Login();
                fLogin.LoginHandled += new PAL.Login.LoginHandledEventHandler(LoginHandler);

                try
                {
                    // ShowDialog blocks until the dialog closes; LoginHandler runs during it and
                    // sets Connected, so the check below sees the result. Cancelling leaves
                    // Connected false, which leads to the Login Failed path.
                    fLogin.ShowDialog();

                    if (Connected)
                    {
                        this.Initialize();
                    }
                    else
                    {
                        MessageBox.Show("Login Failed", "Error Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

                        this.ExitNow = true;

                        if (this.FormOpened != null)
                        {
                            this.FormOpened(this, null);
                        }
                    }
                }
                catch (MyHandlerException myEx)
                {
                    MessageBox.Show(myEx.Message, "Error Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

                    this.ExitNow = true;

                    if (this.FormOpened != null)
                    {
                        this.FormOpened(this, null);
                    }
                }
                catch (Exception Ex)
                {
                    // This also catches the ApplicationException thrown by Initialize, so a failed
                    // registration check or an expired evaluation shows its message and ends the
                    // process.
                    MessageBox.Show(Ex.Message, "Error Message", MessageBoxButtons.OK, MessageBoxIcon.Hand);

                    this.ExitNow = true;

                    if (this.FormOpened != null)
                    {
                        this.FormOpened(this, null);
                    }
                }
                finally
                {
                    // Environment.Exit ends the whole process with code 0, so the form never
                    // appears after a failure; on success the handler is detached from the dialog.
                    if (ExitNow)
                    {
                        Environment.Exit(0);
                    }
                    else
                    {
                        fLogin.LoginHandled -= new PAL.Login.LoginHandledEventHandler(LoginHandler);
                    }
                }
            }
            #endregion
        }

        /// <summary>
        /// Skips the login dialog: the connection comes from the arguments, with the password
        /// converted to a secure string before it is stored.
        /// </summary>
        public Form1(string user, string password, string dsn, string catelog)
        {
            try
            {
                InitializeComponent();

                // Setup connection properties
                this.ConnClass.User = user;
                this.ConnClass.Password = EvtaNex.Authentication.Security.ConvertToSecureString(password);
                this.ConnClass.Server = dsn;
                this.ConnClass.Database = catelog;

                this.Initialize();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error Message", MessageBoxButtons.OK, MessageBoxIcon.Hand);

                this.ExitNow = true;

                if (this.FormOpened != null)
                {
                    this.FormOpened(this, null);
                }
            }
            finally
            {
                // Here a failed setup leaves the form minimized and hidden instead of ending the
                // process, and ExitNow stays true for the caller.
                if (ExitNow)
                {
                    this.WindowState = FormWindowState.Minimized;
                    this.Hide();
                }
            }
        }
        #endregion

        #region Initialize() Method
        /// <summary>
        /// Runs the registration check on a clone of ConnClass, then sets control defaults. A
        /// failed check is thrown as ApplicationException for the constructor to report, and
        /// bolReg.Dispose is reached only when no check throws.
        /// </summary>
        public void Initialize()
        {
            // Registration
            BAL.Registration bolReg = new BAL.Registration();
            bolReg.ConnClass = (EvtaNex.Connection)ConnClass.Clone();

            // A missing tickler table is repaired by adding the encrypted date field; if that also
            // fails, setup stops.
            if (!(bolReg.CheckTicklerTable()))
            {
                if (!(bolReg.AddTicklerEncryptedDateField()))
                {
                    throw (new System.ApplicationException("Error during registration check.  Table is of non-standard nature or missing."));
                }
            }
            // Without valid keys the install is in evaluation. The cutoff is the current time
            // minus 30 days: with an original date 40 days back, the cutoff lies after it and the
            // evaluation has expired; with one 20 days back, it has not.
            if (!(bolReg.CheckTicklerKeys()))
            {
                DateTime OriginalDate = bolReg.CheckTicklerDate();
                DateTime thirtyDaysLater = Microsoft.VisualBasic.DateAndTime.DateAdd(Microsoft.VisualBasic.DateInterval.Day, -30, DateTime.Now);

                if (thirtyDaysLater > OriginalDate)
                {
                    throw (new System.ApplicationException("Your product evaluation period has expired.  Please contact your reseller to continue using or un-install this product."));
                }
            }

            bolReg.Dispose();

            // Defaults are the current year, a weeks-worked value of 4 that stays disabled until
            // override is checked, and the current quarter. Subtracting one maps the quarter
            // number to the zero-based index of the four Qtr items.
            intYear.Text = Microsoft.VisualBasic.DateAndTime.Year(Microsoft.VisualBasic.DateAndTime.Now).ToString();
            intWeeksWorked.Text = "4";
            intWeeksWorked.Enabled = false;
            ddlQuarter.SelectedIndex = BAL.MiscRoutines.GetQuarter(System.DateTime.Now) - 1;
        }
        #endregion

        #region Form Load Event
        private void Form1_Load(object sender, EventArgs e)
        {

        }
        #endregion

        #region Process Method
        /// <summary>
        /// Reads the inputs, asks for the output path, gathers the quarter's data and writes the
        /// file. Any exception is shown in a message box and ends the run.
        /// </summary>
        private void pbProcess_Click(object sender, EventArgs e)
        {
            string strFileName = string.Empty;

            try
            {
                SutaState = txtSutaState.Text;
                // The rate and state are read only here, so the properties hold the values from
                // the last Process click.
                EmployeeWithholdingRate = EvtaNex.Shared.Common.ToDecimal(txtEmployeeSutaRate.Text);

                BAL.FileInfo objFile = new BAL.FileInfo();

                objFile.FileName = OutputFileName;
                // The dialog starts with the default name; objFile.FileName afterwards holds the
                // path that is written.
                openFileDialog1.FileName = OutputFileName;
                objFile.GetFilename(openFileDialog1);
                strFileName = objFile.FileName;

                BAL.PennStateDataCollection objPenn = new BAL.PennStateDataCollection();
                objPenn.ConnClass = (EvtaNex.Connection)ConnClass.Clone();

                // SelectedIndex plus one is the quarter number, so index 2 gives quarter 3. The
                // same quarter and year yield StartDate with true and EndDate with false.
                objPenn.StartDate = BAL.MiscRoutines.CalculateDateRanges(true, BAL.MiscRoutines.ConvertToQuarter(Convert.ToInt16(ddlQuarter.SelectedIndex + 1)), EvtaNex.Shared.Common.ToInt(intYear.Text));
                objPenn.EndDate = BAL.MiscRoutines.CalculateDateRanges(false, BAL.MiscRoutines.ConvertToQuarter(Convert.ToInt16(ddlQuarter.SelectedIndex + 1)), EvtaNex.Shared.Common.ToInt(intYear.Text));
                objPenn.OverrideWeeksWorked = this.OverrideWeeksWorked;
                // The weeks value is passed whether or not override is checked.
                objPenn.WeeksWorkedOverride = (short)EvtaNex.Shared.Common.ToInt(intWeeksWorked.Text);
                objPenn.SutaState = this.SutaState;
                objPenn.EmployeeWithholdingRate = EmployeeWithholdingRate;
                objPenn.AmmendedReport = AmmendedReport;

                // Init runs first, then header, employee and employer data are gathered;
                // objPenn.OutputDS is then handed to the writer.
                objPenn.Init();
                objPenn.GetEmployerHeader();
                objPenn.GetEmployeeData();
                objPenn.GetEmployerData();

                BAL.OutputData objOutput = new BAL.OutputData();
                objOutput.FileName = strFileName;
                objOutput.OutputDS = objPenn.OutputDS;
                // Chr(44) is a comma, so fields are comma-separated to match the .CSV name.
                objOutput.Delimiter = Convert.ToString(Microsoft.VisualBasic.Strings.Chr(44));
                objOutput.OutputARecord();
                objOutput.OutputERecord();
                objOutput.OutputSRecords();

                // The message names OutputFileName, not strFileName, so it can differ from the
                // path the user chose.
                MessageBox.Show(OutputFileName + " has been created.", "Process Completed", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error Message", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }
        #endregion

        #region Login Handling
        /// <summary>
        /// Raised by the login dialog. On success the connection details are copied into ConnClass
        /// and Init is run; on failure the thrown MyHandlerException is caught inside Login, so
        /// Connected stays false and the constructor reports the failure.
        /// </summary>
        private void LoginHandler(PAL.Login sender, EvtaNex.CustomControls.LoginEventArgs e)
        {
            if (e.Connected)
            {
                ConnClass.User = e.Connection.User;
                ConnClass.Password = e.Connection.Password;
                ConnClass.Database = e.Connection.Database;
                ConnClass.Server = e.Connection.Server;
                ConnClass.SysDatabase = e.Connection.SysDatabase;
                ConnClass.Init();
                this.Connected = true;
            }
            else
            {
                this.Connected = false;
                throw (new MyHandlerException("Unable to Login"));
            }
        }
        #endregion

        #region cbWeeksWorked_CheckedChanged()
        /// <summary>
        /// The weeks-worked box can be edited only while this is checked; focus moves to that box,
        /// or back to the year.
        /// </summary>
        private void cbWeeksWorked_CheckedChanged(object sender, EventArgs e)
        {
            if (((CheckBox)sender).CheckState == CheckState.Checked)
            {
                intWeeksWorked.Enabled = true;
                intWeeksWorked.Focus();
                OverrideWeeksWorked = true;
            }
            else
            {
                intWeeksWorked.Enabled = false;
                intYear.Focus();
                OverrideWeeksWorked = false;
            }
        }
        #endregion

        #region txtSutaState_Validated()
        /// <summary>
        /// Upper-cases the state code once validation passes, so pa is stored as PA.
        /// </summary>
        private void txtSutaState_Validated(object sender, EventArgs e)
        {
            txtSutaState.Text = txtSutaState.Text.ToUpper();
        }
        #endregion

        #region cbAmmendedReport_CheckedChanged()
        private void cbAmmendedReport_CheckedChanged(object sender, EventArgs e)
        {
            if (((CheckBox)sender).CheckState == CheckState.Checked)
            {
                AmmendedReport = true;
            }
            else
            {
                AmmendedReport = false;
            }
        }
        #endregion
    }
}
