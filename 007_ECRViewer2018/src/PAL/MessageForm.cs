/*
 * Shows a mail for editing: the constructor builds the controls, then fills them from its
 * arguments. Only the Send button sets Cancelled to false, so closing the window any other way
 * keeps the caller's value.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using EvtaNex.Logging;

namespace ECRViewer2018.PAL
{
    /// <summary>
    /// Edits the recipients, copy list, subject and body of the mail. Cancelled stays as the
    /// caller set it unless the user presses Send.
    /// </summary>
    public class MessageForm : Form
    {
        internal TextBox txtSendTo;
        internal TextBox txtCarbonCopy;
        internal TextBox txtSubject;
        internal WebBrowser txtMessageBody;

        public bool Cancelled { get; set; }

        public MessageForm(string sendTo, string carbonCopy, string subject, string messageBody)
        {
            Logger.WriteLine($"Starting - {MethodBase.GetCurrentMethod().Name} Class {MethodBase.GetCurrentMethod().DeclaringType}");
            try
            {
                // This must run first, because the text boxes and browser are null until it
                // creates them.
                InitializeComponent();
                txtSendTo.Text = sendTo;
                txtCarbonCopy.Text = carbonCopy;
                txtSubject.Text = subject;
                txtMessageBody.DocumentText = messageBody ?? string.Empty;
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex);
                throw;
            }
        }

        /// <summary>
        /// WinForms docks the last-added control first, so Send takes the bottom, the address box
        /// the top, and the body fills what remains.
        /// </summary>
        private void InitializeComponent()
        {
            txtSendTo = new TextBox { Dock = DockStyle.Top };
            txtCarbonCopy = new TextBox { Dock = DockStyle.Top };
            txtSubject = new TextBox { Dock = DockStyle.Top };
            txtMessageBody = new WebBrowser { Dock = DockStyle.Fill };
            var btnSend = new Button { Text = "Send", Dock = DockStyle.Bottom };
            btnSend.Click += (s, e) => { Cancelled = false; Close(); };
            Controls.Add(txtMessageBody);
            Controls.Add(txtSubject);
            Controls.Add(txtCarbonCopy);
            Controls.Add(txtSendTo);
            Controls.Add(btnSend);
            Text = "Message";
        }
    }
}
