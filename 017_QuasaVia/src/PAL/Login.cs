/*
 * Dialog that wraps a DravonixLogin control and reports the outcome of a login attempt through
 * LoginHandled. The constructor wires the control's cancel and login buttons. A successful login
 * builds ConnClass from the control's connection, raises LoginHandled with a separately built
 * copy, and closes the dialog. A failed login raises the event with the control's own event data
 * and also closes. Cancel only closes the dialog.
 */
using System;
using System.Windows.Forms;

using EvtaNex.Authentication;
using EvtaNex.CustomControls;
using EvtaNex;

namespace QuasaVia.PAL
{
    public partial class Login : Form
    {
        #region LoginHandledEventHandler() Event
        public delegate void LoginHandledEventHandler(Login sender, LoginEventArgs e);
        public event LoginHandledEventHandler LoginHandled;
        #endregion

        #region ConnClass Property
        /// <summary>
        /// Set only after a successful login.
        /// </summary>
        public EvtaNex.Connection ConnClass { get; set; }
        #endregion

        #region Connected Logic
        public bool Connected { get; set; }
        #endregion

        #region Constructor(s)
        public Login()
        {
            InitializeComponent();

            dravonixLogin1.CancelButton_Clicked += new EventHandler(Login1_CancelButton_Clicked);
            dravonixLogin1.LoginButton_Clicked += new EventHandler<LoginEventArgs>(Login1_LoginButton_Clicked);
        }
        #endregion

        #region Form Load Event
        private void Login_Load(object sender, EventArgs e)
        {
            AcceptButton = dravonixLogin1.pbLogin;
            CancelButton = dravonixLogin1.pbCancel;
        }
        #endregion

        #region Form Login Events
        private void Login1_CancelButton_Clicked(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// LoginHandled is invoked without a null check, so a subscriber must be attached before
        /// the login button is used.
        /// </summary>
        private void Login1_LoginButton_Clicked(object sender, LoginEventArgs e)
        {
            try
            {
                if (e.Connected)
                {
                    ConnClass = new EvtaNex.Connection();
                    ConnClass.User = e.Connection.User;
                    ConnClass.Password = e.Connection.Password;
                    ConnClass.Server = e.Connection.Server;
                    ConnClass.Database = e.Connection.Database;
                    // The system database name is upper-cased here only.
                    ConnClass.SysDatabase = e.Connection.SysDatabase.ToUpper();
                    ConnClass.Init();

                    Connected = e.Connected;

                    // Subscribers get a new Connection holding the same values, not ConnClass
                    // itself.
                    LoginEventArgs myEvent = new LoginEventArgs();
                    myEvent.Connected = e.Connected;
                    myEvent.Connection = new Connection();
                    myEvent.Connection.User = ConnClass.User;
                    myEvent.Connection.Database = ConnClass.Database;
                    myEvent.Connection.SysDatabase = ConnClass.SysDatabase;
                    myEvent.Connection.Password = ConnClass.Password;
                    myEvent.Connection.Server = ConnClass.Server;
                    myEvent.Connection.Init();
                    this.LoginHandled(this, myEvent);

                    // Closing ends ShowDialog in the caller after the handler has run.
                    this.Close();
                }
                else
                {
                    LoginEventArgs myLoginEventArgs = new LoginEventArgs();
                    myLoginEventArgs.Connected = e.Connected;
                    myLoginEventArgs.Connection = null;

                    // A MyHandlerException from the subscriber marks a failed login and is
                    // dropped; any other exception propagates. The dialog closes either way.
                    try
                    {
                        this.LoginHandled(this, e);
                    }
                    catch (MyHandlerException)
                    {
                    }
                    catch (Exception Ex)
                    {
                        throw (Ex);
                    }
                    finally
                    {
                        this.Close();
                    }
                }
            }
            catch (MyHandlerException myEx)
            {
                throw (myEx);
            }
            catch (Exception Ex)
            {
                throw (Ex);
            }
        }
        #endregion
        
        #region Login Form Activated
        private void Login_Shown(object sender, EventArgs e)
        {
            dravonixLogin1.ddlOdbcDrivers.Focus();
        }
        #endregion
    }
}
