/*
 * Wraps a borderless multiline TextBox in a UserControl and tracks whether its trimmed text
 * changed between gaining focus and being validated. Entering the box stores the trimmed text as a
 * baseline. On validation, the trimmed current text is compared with that baseline to set Changed,
 * and GPTextField_Validated is invoked with both values. Key presses and key-down shortcuts are
 * passed to Shared.Common helpers along with MaxNumberOfChars, a "." pattern and UpperCase.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using EvtaNex.Shared;
namespace EvtaNex.CustomControls
{
    public class GPTextField : UserControl
    {
        /// <summary>
        /// A public delegate field rather than an event; it is invoked after every validation of
        /// the inner box, with both values trimmed.
        /// </summary>
        public EventHandler<TextChangedEventArgs> GPTextField_Validated;
        [Description("Message to display for this error")]
        public class StringFieldEventArgs : EventArgs
        {
            string message;
            public string Message { get => message; set => message = value; }
        }
        [Description("Shows the old value and new value of a changed textbox")]
        public class TextChangedEventArgs : EventArgs
        {
            string oldValue;
            string newValue;

            public string OldValue { get => oldValue; set => oldValue = value; }
            public string NewValue { get => newValue; set => newValue = value; }
        }
        TextBox xTextField;
        private bool bWordWrap;
        private IContainer components;
        /// <summary>
        /// Trimmed text captured when the inner box is entered; it is the baseline for Changed and
        /// for OldValue.
        /// </summary>
        private string oldValue { get; set; }

        /// <summary>
        /// Recomputed on each validation, so it reflects only the latest enter-to-validate span.
        /// </summary>
        public bool Changed { get; set; }
        /// <summary>
        /// Set to 500 during construction and handed to the Shared.Common key and paste helpers as
        /// the length limit.
        /// </summary>
        public int MaxNumberOfChars { get; set; }

        [Description("Data entry should be upper case.")]
        [DefaultValue(false)]
        [Category("Behavior")]
        public bool UpperCase { get; set; }

        [Description("Indicates if words will automatically wrap.")]
        [DefaultValue(true)]
        [Category("Behavior")]
        public bool WordWrap
        {
            get => bWordWrap;
            set
            {
                bWordWrap = value;
                OnPropertyChanged("WordWrap");
            }
        }
        /// <summary>
        /// Both Text and Value pass the untrimmed text through, while the change tracking compares
        /// trimmed text.
        /// </summary>
        public override string Text { get => xTextField.Text; set => xTextField.Text = value; }
        public string Value { get => xTextField.Text; set => xTextField.Text = value; }

        public event EventHandler GPTextField_KeyPress;
        private void OnKeyPress(object sender, EventArgs e)
        {
            StringFieldEventArgs eventArgs = new StringFieldEventArgs()
            {
                Message = "GPTextField KeyPress Event"
            };
            EventHandler keyPress = GPTextField_KeyPress;

            if (keyPress != null)
            {
                keyPress(this, eventArgs);
            }
        }
        private void OnTextFieldValidated(object sender, EventArgs e)
        {
            TextBox v = sender as TextBox;
            TextChangedEventArgs eventArgs = new TextChangedEventArgs()
            {
                NewValue = v.Text.Trim(),
                OldValue = oldValue
            };

            // Copying the delegate first means a handler removed between the null check and the
            // call cannot cause a null invocation.
            EventHandler<TextChangedEventArgs> validated = GPTextField_Validated;

            if (validated != null)
            {
                validated(this, eventArgs);
            }
        }
        public GPTextField()
        {
            InitComponent();
        }
        internal void InitComponent()
        {
            try
            {
                MaxNumberOfChars = 500;
                // The designer method sizes the control to 350x27; the size set later in this
                // method replaces that.
                InitializeComponent();
                xTextField = new TextBox();
                // Layout is suspended while the child is configured and resumed with PerformLayout
                // once it has been added.
                this.SuspendLayout();
                // 
                // xTextField
                // 
                this.xTextField.BackColor = System.Drawing.SystemColors.Window;
                this.xTextField.BorderStyle = System.Windows.Forms.BorderStyle.None;
                this.xTextField.Location = new System.Drawing.Point(0, 0);
                this.xTextField.Name = "xTextField";
                this.xTextField.Size = new System.Drawing.Size(317, 100);
                this.xTextField.TabIndex = 0;
                this.xTextField.Multiline = true;
                this.xTextField.AcceptsReturn = true;
                this.xTextField.AcceptsTab = true;
                // At construction, WordWrap returns the field default false, so the else branch
                // sets both scroll bars.
                this.xTextField.WordWrap = WordWrap;
                if (WordWrap)
                    this.xTextField.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
                else
                    this.xTextField.ScrollBars = System.Windows.Forms.ScrollBars.Both;
                // Filling the parent makes the control's size, not the 317x100 given above, decide
                // the box's size.
                this.xTextField.Dock = DockStyle.Fill;
                // Enter must fire before Validated so that oldValue holds the baseline used by
                // TextField_Validated.
                this.xTextField.Enter += new EventHandler(xTextField_Enter);
                this.xTextField.KeyDown += new KeyEventHandler(xTextField_KeyDown);
                this.xTextField.KeyPress += new KeyPressEventHandler(xTextField_KeyPress);
                this.xTextField.Validated += TextField_Validated;
                // 
                // GPTextField
                this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
                this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
                this.Controls.Add(this.xTextField);
                this.Name = "GPTextField";
                this.Size = new System.Drawing.Size(371, 100);
                this.ResumeLayout(false);
                this.PerformLayout();

            }
            catch (Exception)
            {
                // A bare throw rethrows the exception with its original stack trace.
                throw;
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;
        protected void OnPropertyChanged(PropertyChangedEventArgs e)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, e);
            }
        }
        protected void OnPropertyChanged(string propertyName)
        {
            OnPropertyChanged(new PropertyChangedEventArgs(propertyName));
        }

        private void xTextField_Enter(object sender, EventArgs e)
        {
            TextBox v = sender as TextBox;
            // Trimming here matches the trimming at validation, so leading or trailing spaces
            // alone never count as a change.
            oldValue = v.Text.Trim();
        }

        private void TextField_Validated(object sender, EventArgs e)
        {
            // For example, a baseline of "abc" and current text of " abc " trim to the same
            // string, so Changed becomes false.
            if ((sender as TextBox).Text.Trim() != oldValue.Trim())
            {
                Changed = true;
            }
            else
            {
                Changed = false;
            }
            OnTextFieldValidated(sender, e);
        }
        private void xTextField_KeyPress(object sender, KeyPressEventArgs e)
        {
            // "." matches any single character except a newline, so this pattern accepts any
            // ordinary character.
            Regex validator = new Regex(".");
            Shared.Common.HandleGPTextField(sender, e, MaxNumberOfChars, validator, UpperCase);
        }
        private void xTextField_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            try
            {
                Regex validator = new Regex(".");
                // Paste handling runs before select-all, and both receive the same key event.
                Shared.Common.HandleCopyPaste(sender, e, validator, UpperCase, MaxNumberOfChars);
                Shared.Common.HandleSelectAll(sender, e);
            }
            catch (Exception x)
            {
                // Errors are reported through the shared message routine instead of propagating
                // out of the key handler.
                Shared.Common.StandardErrorMessage(x, false);
            }
        }

        protected override void Dispose(bool disposing)
        {
            // The designer container is released only on an explicit dispose, before the base
            // class cleans up.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // GPTextField
            //
            this.Name = "GPTextField";
            this.Size = new System.Drawing.Size(350, 27);
            this.ResumeLayout(false);
        }

    }
}
