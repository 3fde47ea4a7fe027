/*
 * A WinForms text box that limits entry to numbers of a set shape and formats them to a fixed
 * number of decimal places. Keystrokes pass three filters: PreProcessMessage drops disallowed keys
 * at key-down, OnKeyPress checks each digit, separator or sign against the Format regex as applied
 * to the text the keystroke would produce, and WndProc does the same for pasted text. Assignments
 * through Text run FormatText and then raise OnChange. Format builds its default pattern from
 * HasNegatives and NumberOfDecimalPlaces at the moment it is assigned, so set those two first, and
 * set Format before any validation or formatting runs.
 */
using System;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using System.ComponentModel;
using System.Drawing;

using EvtaNex.Logging;

using System.Reflection;

namespace EvtaNex.CustomControls
{
    public class NumericTextBox : TextBox
    {
        /// <summary>
        /// Both delegates take only the control that raised them; D serves OnChange and E serves
        /// ControlOnEnter.
        /// </summary>
        public delegate void D(NumericTextBox sender);
        public delegate void E(NumericTextBox sender);

        /// <summary>
        /// Standard Windows message IDs for a key press and for a paste request.
        /// </summary>
        const int WM_KEYDOWN = 0x0100;
        const int WM_PASTE = 0x0302;
        private short numberOfDecimalPlaces;
        private Boolean hasNegatives = false;
        private String format;

        private Color negativeForeColor;
        private Color positiveForeColor;

        /// <summary>
        /// Starting as an empty lambda lets the event be invoked without a null check when nothing
        /// has subscribed; onControlEnter works the same way.
        /// </summary>
        private D onChange = sender => { };

        private E onControlEnter = sender => { };

        public Object TextOverride
        {
            set
            {
                // Unlike the Text setter, this writes base.Text directly, so the value is
                // formatted but OnChange is not raised.
                base.Text = FormatText(value);
            }
        }

        public Color PositiveForeColor
        {
            get
            {
                return positiveForeColor;
            }
            set
            {
                positiveForeColor = value;
            }
        }

        public Color NegativeForeColor
        {
            get
            {
                return negativeForeColor;
            }
            set
            {
                negativeForeColor = value;
            }
        }

        public event D OnChange
        {
            add => onChange += value;
            remove => onChange -= value;
        }

        public event E ControlOnEnter
        {
            add => onControlEnter += value;
            remove => onControlEnter -= value;
        }

        private void NumericTextBox_Enter(Object sender, EventArgs e)
        {
            onControlEnter(this);
        }

        private void NumericTextBox_Validating(Object sender, CancelEventArgs e)
        {
            Logger.WriteLine(String.Format("{0}.{1}", MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType));

            var input = sender as TextBox;

            // A failed parse leaves value at 0, so unparseable text such as a lone "-" becomes
            // "0.00" when two places are set.
            decimal value;
            decimal.TryParse(input.Text, out value);   //makes the value properly formatted if value.Text does not leave digit before decimal.
            this.Text = FormatText(value);
        }

        public short NumberOfDecimalPlaces
        {
            get
            {
                return numberOfDecimalPlaces;
            }
            set
            {
                numberOfDecimalPlaces = value > 0 ? value : (short)0; //If value is less than zero, then make the value 0. Otherwise, assign value to field.
            }
        }

        public decimal DecimalText
        {
            get
            {
                // Convert.ToDecimal parses with the current culture; empty text reads as 0, while
                // non-numeric text throws.
                return String.IsNullOrEmpty(this.Text) ? 0 : Convert.ToDecimal(this.Text);
            }
            set
            {
                // The value goes through the Text setter, so it is reformatted to
                // NumberOfDecimalPlaces and OnChange fires.
                this.Text = value.ToString();
            }
        }

        public override String Text
        {
            get
            {
                return base.Text;
            }
            set
            {
                // Input that does not match Format or does not parse becomes 0, so null, empty and
                // "abc" all become "0.00" with two places. The assignment made in OnTextChanged
                // also lands here and re-enters OnTextChanged.
                base.Text = FormatText(value ?? String.Empty);
                onChange(this);
            }
        }

        public Boolean HasNegatives
        {
            get
            {
                return hasNegatives;
            }
            set
            {
                hasNegatives = value;
            }
        }

        public String Format
        {
            get
            {
                return format;
            }
            set
            {
                if (String.IsNullOrEmpty(value))
                {
                    // With negatives allowed, two places and a "-" and "." culture, the built
                    // pattern is ^[-]?\d*[.]?[0-9]?[0-9]?$; every part is optional, so the empty
                    // string matches too.
                    format = "^";
                    format += this.HasNegatives ? "[" + this.GetNegativeSign() + "]?" : "";
                    format += @"\d*";
                    if (this.NumberOfDecimalPlaces > 0)
                    {
                        format += @"[" + this.GetDecimalSeparator() + "]?";
                        for (int i = 1; i <= this.NumberOfDecimalPlaces; i++)
                            format += "[0-9]?";
                    }
                    format += "$";
                }
                else { format = value; }
            }
        }

        /// <summary>
        /// Returning true marks the key-down as handled so the edit control never sees it, and
        /// returning false lets it through. Shifted digits and dots are refused. The dot, comma and
        /// numpad decimal keys pass only when decimals are allowed, and the minus keys only when
        /// HasNegatives is set. Tab gets base handling so focus can still move, and every other key
        /// is swallowed.
        /// </summary>
        public override bool PreProcessMessage(ref Message msg)
        {
            if (msg.Msg == WM_KEYDOWN)
            {
                Keys key = (Keys)(int)msg.WParam;
                bool isNumberKey = ((ModifierKeys != Keys.Shift) && ((key >= Keys.D0 && key <= Keys.D9) || (key >= Keys.NumPad0 && key <= Keys.NumPad9)));
                bool isDotKey = (ModifierKeys != Keys.Shift && (key == Keys.Decimal || key == Keys.OemPeriod || key == Keys.Oemcomma));
                bool isMinus = (key == Keys.OemMinus && ModifierKeys != Keys.Shift || key == Keys.Subtract);
                bool isHomeKey = key == Keys.Home;
                bool isEndKey = key == Keys.End;
                bool isControlZ = key == Keys.Z && ModifierKeys == Keys.Control;
                bool isControlX = key == Keys.X && ModifierKeys == Keys.Control;
                bool isControlC = key == Keys.C && ModifierKeys == Keys.Control;
                bool isControlV = key == Keys.V && ModifierKeys == Keys.Control;
                bool isDel = key == Keys.Delete;
                bool isBackSpace = key == Keys.Back;
                bool isTab = key == Keys.Tab;
                bool isArrow = (key == Keys.Up || key == Keys.Down || key == Keys.Left || key == Keys.Right);

                if (isNumberKey || isDel || isBackSpace || isArrow || isHomeKey || isEndKey || isControlC || isControlX || isControlV || isControlZ)
                    return false;

                if (isDotKey)
                    return this.NumberOfDecimalPlaces > 0 ? false : true;

                if (isMinus)
                    return (!this.HasNegatives) ? true : false;

                return (isTab) ? base.PreProcessMessage(ref msg) : true;
            }
            return base.PreProcessMessage(ref msg);
        }

        protected override void WndProc(ref Message m)
        {
            if (m.Msg == WM_PASTE)
            {
                //Get the clipboard text
                String text = System.Windows.Forms.Clipboard.GetDataObject().GetData(typeof(string)) as string;
                // The clipboard text is spliced over the current selection so the regex sees the
                // full resulting text; on failure base.WndProc is skipped and the paste never
                // happens.
                string validationText = GetTextToValidate(text);
                if (!IsTextValid(validationText))
                {
                    m.Result = (IntPtr)0;
                    return;
                }
            }
            base.WndProc(ref m);
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            base.OnKeyPress(e);
            String keyInput = e.KeyChar.ToString();
            string validationText = GetTextToValidate(keyInput);

            // Only digits, the culture's separator and its negative sign are checked against
            // Format. Backspace, tab and the Ctrl+Z/X/C/V control characters pass, and any other
            // character is rejected by setting Handled.
            if (Char.IsDigit(e.KeyChar) || keyInput.Equals(GetDecimalSeparator()) || keyInput.Equals(GetNegativeSign()))
            {
                e.Handled = !IsTextValid(validationText);
            }
            else if (e.KeyChar != (char)Keys.Back && e.KeyChar != (char)Keys.Tab &&
                    !keyInput.Equals(Keys.Delete.ToString()) &&
                    !keyInput.Equals(Keys.Home.ToString()) && //if Home key been pressed.
                    !keyInput.Equals(Keys.End.ToString()) && //if End key been pressed.
                    e.KeyChar != '\u001A' && //Ctrl+Z
                    e.KeyChar != '\u0018' && //Ctrl+X
                    e.KeyChar != '\u0003' && //Ctrl+C
                    e.KeyChar != '\u0016')   //Ctrl+V
            {
                e.Handled = true;
            }
        }

        protected override void OnTextChanged(EventArgs e)
        {
            //Negative values use the negative colour.
            if (this.getFloatValue() < 0)
            {
                // getFloatValue returns 0 for unparseable text, so empty or partial input such as
                // "-" takes the positive colour.
                ForeColor = this.NegativeForeColor;
            }
            //All other values use the positive colour.
            else
            {
                ForeColor = this.PositiveForeColor;
            }

            //If the value begins with the negative sign directly followed by the decimal separator, a "0" is inserted between them.
            if (Text.StartsWith(GetNegativeSign() + GetDecimalSeparator()))
            {
                // With two places, "-.5" becomes "-0.5", which the Text setter turns into "-0.50"
                // while raising OnChange. The re-entered OnTextChanged no longer sees "-." and
                // stops. Select(3, 0) puts the caret just after "-0.".
                Text = GetNegativeSign() + "0" + Text.Substring(1);
                this.Select(3, 0);
            }

            base.OnTextChanged(e);
        }

        private Boolean IsTextValid(String text)
        {
            CleanUpText(text);
            // Characters other than digits, ".", the separator and the sign are stripped before
            // matching, so a pasted "1 234" is tested as "1234".
            return Regex.IsMatch(CleanUpText(text), this.Format);
        }

        private String GetDecimalSeparator()
        {
            return System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;
        }

        private String GetNegativeSign()
        {
            return System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NegativeSign;
        }

        private String GetTextToValidate(String text)
        {
            // For text "12.3" with the caret at 2 and no selection, typing "5" gives "125.3".
            return Text.Substring(0, this.SelectionStart) + text + Text.Substring(this.SelectionStart + this.SelectionLength);
        }

        public int getIntValue()
        {
            // The cast truncates toward zero, so 2.9 gives 2 and -2.9 gives -2.
            try { return (int)(getFloatValue()); } catch { return 0; }
        }

        public int getIntRoundValue()
        {
            // Math.Round defaults to round-half-to-even, so 2.5 gives 2 and 3.5 gives 4.
            try { return (int)(Math.Round(getFloatValue(), 0)); } catch { return 0; }
        }

        public float getFloatValue()
        {
            // float.Parse uses the current culture; any failure, including empty text or a lone
            // sign, yields 0.
            try { return (float.Parse(Text)); } catch { return 0; }
        }

        public string FormatText(object value)
        {
            Regex regex = new Regex(Format);
            Match match = regex.Match(value.ToString());
            // On a match the whole matched text replaces value; otherwise value is kept as is, and
            // the TryParse below turns it into 0.
            if (match.Success) value = match.Groups[0].Value;

            decimal number;
            decimal.TryParse(value.ToString(), out number);
            // The F specifier pads or rounds to numberOfDecimalPlaces in the current culture, so
            // 1.5 becomes "1.50" with two places and 7 stays "7" with none.
            return String.Format("{0:F" + numberOfDecimalPlaces + "}", number);
        }

        public string CleanUpText(string value)
        {
            if (String.IsNullOrEmpty(value)) return value;
            // Null or empty input is returned unchanged. With "." and "-" the pattern is [^\d..-],
            // so "$1,234.5" cleans to "1234.5".
            return Regex.Replace(value, @"[^\d." + this.GetDecimalSeparator() + this.GetNegativeSign() + "]", "");
        }
    }
}
