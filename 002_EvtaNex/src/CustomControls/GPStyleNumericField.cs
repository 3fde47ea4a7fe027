/*
 * A Windows Forms user control that wraps one NumericTextBox filling its whole area. Property
 * setters store the value in a private field and raise PropertyChanged. The constructor subscribes
 * the control to its own event, and that handler pushes the stored value into the inner box, so a
 * setter has effect only through the handler. On Enter the control records the box's value; on
 * Validated it compares that with the new parsed text and raises ValueChanged if they differ.
 * Exceptions in handlers are logged and shown in a message box instead of being rethrown.
 */
using System;
using System.Drawing;
using System.Drawing.Design;
using System.Linq;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Data;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Reflection;
using System.Runtime.CompilerServices;

using EvtaNex.Attributes;
using EvtaNex.Common;
using EvtaNex.Descriptor;

namespace EvtaNex.CustomControls
{
	public class GPStyleNumericField : UserControl, INotifyPropertyChanged
	{

		private NumericTextBox NumericTextBox1;

		public event PropertyChangedEventHandler PropertyChanged;
		public event EventHandler<ValueChangedEventArgs> ValueChanged;

		/// <summary>
		/// Builds the inner box, then subscribes to its events and to this control's own
		/// PropertyChanged, which pushes the stored values into the box.
		/// </summary>
		public GPStyleNumericField()
		{
			InitializeComponent();
			// The self-subscription must come after InitializeComponent, because the handler
			// writes to NumericTextBox1 and would fail on a null box.
			PropertyChanged += NumericField_PropertyChanged;
			NumericTextBox1.Enter += NumericTextBox_Enter;
			NumericTextBox1.Validated += NumericTextBox_Validated;
			NumericTextBox1.TextChanged += NumericTextBox_TextChanged;
		}

		#region Public Properties

		public string TextTest
		{
			get
			{
				// The getter reads back the box's formatted text, not _textField, so after a set
				// the result is whatever the box produced from the override.
				return FormatText(NumericTextBox1.Text);
			}
			set
			{
				_textField = value;
				NotifyPropertyChanged();
			}
		}

		[Description("The control's Text representation.")]
		[Category("Dexterity")]
		public override string Text
		{
			get
			{
				return FormatText(NumericTextBox1.Text);
			}
			set
			{
				_textField = value;
				NotifyPropertyChanged();
			}
		}

		[Description("Changed is set to true if the field value changes.")]
		[Category("Dexterity")]
		public bool Changed
		{
			get
			{
				// Any TextChanged sets this to true, including programmatic changes made through
				// the setters. The control never resets it, so callers must clear it themselves.
				return _IsChanged;
			}

			set
			{
				_IsChanged = value;
			}
		}

		[Category("Dexterity")]
		[Description("The control's value with out the prompts and literals.  A true decimal type.")]
		public decimal Value
		{
			get
			{
				// The getter reads the box's DecimalText, not _Value, so a set value appears here
				// only after the handler has passed it to TextOverride.
				return NumericTextBox1.DecimalText;
			}
			set
			{
				_Value = value;
				NotifyPropertyChanged();
			}
		}

		[Category("Dexterity")]
		[Description("The control's value prior to the last change.  Returned without prompts and literals.")]
		public decimal OldValue
		{
			get
			{
				// Overwritten on every Enter of the inner box, so it holds the value from the
				// start of the latest edit.
				return _OldValue;
			}
			set
			{
				_OldValue = value;
			}
		}

		[Category("Dexterity")]
		[DefaultValue("EvtaNex.Descriptor.Format.Numeric")]
		[Description("Sets the type of numeric and controls the format indicator: Decimal, Currency, Percent")]
		public string Format
		{
			get
			{
				return _formatString;
			}
			set
			{
				// The PropertyChanged handler has no branch for Format, so setting it only updates
				// the stored string.
				_formatString = value;
				NotifyPropertyChanged();
			}
		}

		[Obsolete("Not Implemented yet.")]
		[Category("Dexterity")]
		[DefaultValue("EvtaNex.Descriptor.Format.Numeric")]
		[Description("Sets the type of numeric and controls the format indicator: Decimal, Currency, Percent")]
		public Format FieldFormat
		{
			get
			{
				return _dataFormat;
			}
			set
			{
				_dataFormat = value;
				NotifyPropertyChanged();
			}
		}

		[DefaultValue("True")]
		[Category("Dexterity")]
		[Description("Indicates if the control allows for negative numbers.")]
		public bool AllowNegatives
		{
			get
			{
				return _allowNegatives;
			}
			set
			{
				// When set to false, the handler also replaces the box's current value with its
				// absolute value; for example, -3.5 becomes 3.5.
				_allowNegatives = value;
				NotifyPropertyChanged();
			}
		}

		[DefaultValue("Color.Red")]
		[Category("Dexterity")]
		[Description("Color for Negative Numbers.")]
		public Color PositiveForeColor
		{
			get
			{
				return _PositiveColor;
			}
			set
			{
				_PositiveColor = value;
				// The handler also applies this color to the box's ForeColor straight away,
				// whatever the sign of the current value; the same happens for NegativeForeColor.
				NotifyPropertyChanged();
			}
		}

		[Category("Dexterity")]
		[DefaultValue("Color.Blace")]
		[Description("Color for Positive Numbers.")]
		public Color NegativeForeColor
		{
			get
			{
				return _NegativeColor;
			}
			set
			{
				_NegativeColor = value;
				NotifyPropertyChanged();
			}
		}

		[Description("Number of Decimal Places Allowed.")]
		[Range(0, 5)]
		[Category("Dexterity")]
		[DefaultValue("5")]
		public short NumberOfDecimalPlaces
		{
			get
			{
				return _NumberOfDecimalPlaces;
			}
			set
			{
				// The field is stored before the range check. Setting 7 keeps 7 here, but the
				// handler throws, then logs and shows the error, and the box keeps its previous
				// places.
				_NumberOfDecimalPlaces = value;
				NotifyPropertyChanged();
			}
		}
		#endregion

		#region private Methods
		private void NumericTextBox_Enter(object sender, EventArgs e)
		{
			try
			{
				decimal oldValue;
				// Text that decimal.TryParse rejects under default number styles counts as 0. For
				// example, the initial "(0.00000)" has parentheses, which those styles do not
				// accept.
				if (!decimal.TryParse(NumericTextBox1.Text, out oldValue))
				{
					_OldValue = 0;
				}
				else
					_OldValue = oldValue;
			}
			catch (Exception x)
			{
				EvtaNex.Logging.Logger.WriteLineException(x, "NumericTextBox_Enter");
				System.Windows.Forms.MessageBox.Show(x.Message);
			}
		}

		private void NumericTextBox_Validated(object sender, EventArgs e)
		{
			try
			{
				decimal newValue;
				// On parse failure newValue stays 0. Entering at 12 and leaving at 15 raises the
				// event with Old 12 and New 15; leaving at 12 raises nothing.
				decimal.TryParse(NumericTextBox1.Text, out newValue);
				if (_OldValue != newValue)
				{
					ValueChangedEventArgs args = new ValueChangedEventArgs()
					{
						OldValue = _OldValue,
						NewValue = newValue
					};
					ValueChanged?.Invoke(this, args);
				}
			}
			catch (Exception x)
			{
				EvtaNex.Logging.Logger.WriteLineException(x, "NumericTextBox_Validated");
				System.Windows.Forms.MessageBox.Show(x.Message);
			}
		}

		private void NumericTextBox_TextChanged(object sender, EventArgs e)
		{
			try
			{
				_IsChanged = true;
			}
			catch (Exception x)
			{
				EvtaNex.Logging.Logger.WriteLineException(x, "NumericTextBox_TextChanged");
				System.Windows.Forms.MessageBox.Show(x.Message);
			}
		}

		private void NumericField_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			try
			{
				if (e.PropertyName == nameof(NumberOfDecimalPlaces))
				{
					PropertyInfo info = GetType().GetProperty(e.PropertyName);
					var newvalue = (short)info.GetValue(this, null);
					// The bounds come from the Range attribute on the property, 0 to 5. If that
					// attribute is removed, SingleOrDefault returns null and the next line throws,
					// which the catch below reports.
					Range range = info.GetCustomAttributes().OfType<Range>().SingleOrDefault();
					if ((range.LowValue > newvalue) || (newvalue > range.HighValue))
					{
						throw new ArgumentOutOfRangeException(e.PropertyName, newvalue, "");
					}
					NumericTextBox1.NumberOfDecimalPlaces = newvalue;
					// Clears Format, then feeds the current DecimalText back through TextOverride,
					// so the box re-renders its value with the new decimal places.
					NumericTextBox1.Format = string.Empty;
					NumericTextBox1.TextOverride = NumericTextBox1.DecimalText;
				}
				else if (e.PropertyName == nameof(PositiveForeColor))
				{
					NumericTextBox1.PositiveForeColor = PositiveForeColor;
					NumericTextBox1.ForeColor = PositiveForeColor;
				}
				else if (e.PropertyName == nameof(NegativeForeColor))
				{
					NumericTextBox1.NegativeForeColor = NegativeForeColor;
					NumericTextBox1.ForeColor = NegativeForeColor;
				}
				else if (e.PropertyName == nameof(AllowNegatives))
				{
					NumericTextBox1.HasNegatives = AllowNegatives;
					if (!AllowNegatives)
						NumericTextBox1.DecimalText = Math.Abs(NumericTextBox1.DecimalText);
				}
				else if (e.PropertyName == nameof(Value))
				{
					NumericTextBox1.TextOverride = _Value;
				}
				else if (e.PropertyName == nameof(Text))
				{
					NumericTextBox1.TextOverride = _textField;
				}
			}
			catch (Exception x)
			{
				EvtaNex.Logging.Logger.WriteLineException(x, nameof(NumericField_PropertyChanged));
				System.Windows.Forms.MessageBox.Show(x.Message);
			}
		}

		private void NotifyPropertyChanged([CallerMemberName] String propertyName = null)
		{
			try
			{
				PropertyChangedEventArgs args = new PropertyChangedEventArgs(propertyName);
				// With no subscribers this does nothing. The constructor always subscribes,
				// though, so every setter reaches NumericField_PropertyChanged synchronously.
				PropertyChanged?.Invoke(this, args);
			}
			catch (Exception x)
			{
				EvtaNex.Logging.Logger.WriteLineException(x, "NotifyPropertyChanged");
				System.Windows.Forms.MessageBox.Show(x.Message, "Property Setter");
			}
		}

		string FormatText(string unformattedText)
		{
			return NumericTextBox1.FormatText(unformattedText);
		}
		#endregion

		/// <summary> Clean up any resources being used. </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		/// <summary> Required designer variable. </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary> Required method for Designer support - do not modify the contents of this method with the code editor. </summary> 
		private void InitializeComponent()
		{
			NumericTextBox1 = new NumericTextBox();
			SuspendLayout();
			//	NumericTextBox1
			NumericTextBox1.DecimalText = new decimal(new int[] { 0, 0, 0, 327680 });
			NumericTextBox1.Dock = System.Windows.Forms.DockStyle.Fill;
			NumericTextBox1.ForeColor = System.Drawing.Color.Black;
			NumericTextBox1.Format = "";
			NumericTextBox1.HasNegatives = true;
			NumericTextBox1.Location = new System.Drawing.Point(0, 0);
			NumericTextBox1.Name = "NumericTextBox1";
			NumericTextBox1.NegativeForeColor = System.Drawing.Color.FromArgb(255, 0, 0);
			NumericTextBox1.NumberOfDecimalPlaces = 5;
			NumericTextBox1.PositiveForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
			NumericTextBox1.Size = new System.Drawing.Size(119, 20);
			NumericTextBox1.TabIndex = 0;
			NumericTextBox1.Text = "(0.00000)";
			NumericTextBox1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			//	GPStyleNumericField
			AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			Controls.Add(NumericTextBox1);
			Name = "GPStyleNumericField";
			Size = new System.Drawing.Size(119, 19);
			ResumeLayout(false);
			PerformLayout();

		}
		/// <summary>
		/// Backing fields written by the setters. Value and Text getters bypass _Value and
		/// _textField and read from the inner box instead.
		/// </summary>
		private string _formatString;
		private Format _dataFormat;
		/// <summary>
		/// Starts at 0 until set, although InitializeComponent gives the inner box 5 places.
		/// </summary>
		private short _NumberOfDecimalPlaces;
		private bool _allowNegatives;
		private Color _PositiveColor;
		private Color _NegativeColor;
		private decimal _Value;
		private string _textField;
		private bool _IsChanged;
		private decimal _OldValue;
		#endregion
	}
}
