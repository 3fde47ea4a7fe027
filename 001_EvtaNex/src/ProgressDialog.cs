using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using EvtaNex.InterFaces;

namespace EvtaNex
{
    /// <summary>
    /// Small progress window: a status line and a progress bar. Every member may be called from a
    /// worker thread; the calls are marshalled to the window's thread.
    /// </summary>
    public class ProgressDialog : Form, IProgressDialog
    {
        private readonly Label _lblStatus;
        private readonly Label _lblCopyright;
        private readonly ProgressBar _progressBar;

        /// <summary>
        /// The assembly's title names the window until ApplicationTitle is set.
        /// </summary>
        public ProgressDialog(Assembly assm = null)
        {
            // With no control box the user cannot close the window; Quit closes it.
            FormBorderStyle = FormBorderStyle.FixedDialog;
            ControlBox = false;
            StartPosition = FormStartPosition.CenterScreen;
            ShowInTaskbar = false;
            ClientSize = new Size(400, 90);

            _lblStatus = new Label { Location = new Point(12, 9), Size = new Size(376, 20) };
            _progressBar = new ProgressBar { Location = new Point(12, 32), Size = new Size(376, 23), Minimum = 0, Maximum = 100 };
            _lblCopyright = new Label { Location = new Point(12, 62), Size = new Size(376, 20) };
            Controls.AddRange(new Control[] { _lblStatus, _progressBar, _lblCopyright });

            // Without an assembly the title stays blank until ApplicationTitle is set.
            if (assm != null)
            {
                Text = new AssemblyInfoHelper(assm).Title;
            }
        }

        public string ApplicationTitle
        {
            set => OnUiThread(() => Text = value);
        }

        public string CopyrightDate
        {
            set => OnUiThread(() => _lblCopyright.Text = value);
        }

        public void PercentCompleted(string value, int percentComplete)
        {
            OnUiThread(() =>
            {
                _lblStatus.Text = value;
                // The value is clamped because ProgressBar.Value throws outside Minimum..Maximum;
                // for example, 130 shows 100 and -5 shows 0.
                _progressBar.Value = Math.Max(_progressBar.Minimum, Math.Min(_progressBar.Maximum, percentComplete));
            });
        }

        public void Quit()
        {
            // Closing a modal form ends its ShowDialog loop, so the thread blocked in ShowDialog
            // returns.
            OnUiThread(Close);
        }

        public void SetIndeterminate(bool isIndeterminate)
        {
            OnUiThread(() => _progressBar.Style = isIndeterminate ? ProgressBarStyle.Marquee : ProgressBarStyle.Blocks);
        }

        /// <summary>
        /// This maps the interface's void ShowDialog to Form.ShowDialog and drops its DialogResult.
        /// The call blocks until Quit closes the form.
        /// </summary>
        void IProgressDialog.ShowDialog()
        {
            ShowDialog();
        }

        private void OnUiThread(Action action)
        {
            // Calls made after the form is disposed are dropped instead of throwing.
            if (IsDisposed) return;

            // Invoke is synchronous, so the worker waits until the window's thread has made the
            // change.
            if (InvokeRequired)
            {
                Invoke(action);
            }
            else
            {
                action();
            }
        }
    }
}
