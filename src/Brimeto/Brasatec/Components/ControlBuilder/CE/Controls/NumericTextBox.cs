/*
 * A TextBox for non-negative numbers held as a double. Key presses are limited to digits, one
 * decimal separator and backspace. When focus is lost or Value, DecimalPlaces, Minimum or Maximum
 * changes, the text is reparsed, clamped and reformatted. _previousValue holds the last accepted
 * number, which empty or unparsable text reverts to, and _validating stops validation from
 * re-entering itself.
 */
using System;
using System.Globalization;
using System.Windows.Forms;

namespace Brimeto.Brasatec.Components.ControlBuilder.CE.Controls
{
    internal class NumericTextBox : TextBox
    {
        #region Fields

        private double _previousValue;
        /// <summary>
        /// Set while ValidateValue runs; the Value setter it calls would otherwise start validation
        /// again without end.
        /// </summary>
        private bool _validating;
        private double _decimalPlaces;
        private double _minimum;
        private double _maximum;
        private double _value;

        #endregion

        #region Properties

        public double Value
        {
            get { return _value; }
            set
            {
                if (value < 0)
                    throw new ArgumentOutOfRangeException("Negative values are not allowed.");
                _value = value;
                // Text is rewritten before validating so that ValidateValue parses the new number,
                // not stale text.
                Text = _value.ToString(CultureInfo.CurrentCulture);
                ValidateValue();
            }
        }

        public double DecimalPlaces
        {
            get { return _decimalPlaces; }
            set
            {
                _decimalPlaces = value;
                ValidateValue();
            }
        }

        public double Minimum
        {
            get { return _minimum; }
            set
            {
                _minimum = value;
                ValidateValue();
            }
        }

        public double Maximum
        {
            get { return _maximum; }
            set
            {
                _maximum = value;
                ValidateValue();
            }
        }
        #endregion

        #region Event delegates

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            var numberFormat = CultureInfo.CurrentCulture.NumberFormat;
            string decimalSeparator = numberFormat.NumberDecimalSeparator;
            string keyValue =
                e.KeyChar.ToString(CultureInfo.CurrentCulture);


            if (!char.IsDigit(e.KeyChar))
            {
                // A non-digit passes only if it is the culture's decimal separator and none is
                // present yet; with '.' as separator, typing '.' into "3.5" is blocked.
                if (!(keyValue == decimalSeparator && !Text.Contains(decimalSeparator)))
                {
                    // backspace doesnt show as digit
                    if (!(e.KeyChar == 8))
                        e.Handled = true;
                }
            }
            base.OnKeyPress(e);
        }


        protected override void OnLostFocus(EventArgs e)
        {
            ValidateValue();
            base.OnLostFocus(e);
        }
        #endregion

        #region Other supporting methods


        void ValidateValue()
        {
            if (_validating)
                return;

            try
            {
                _validating = true;
                try
                {
                    Value = string.IsNullOrEmpty(Text)
                                ? _previousValue
                                : double.Parse(Text, CultureInfo.CurrentCulture);
                }
                catch (FormatException)
                {
                    Value = _previousValue;
                }
                // Clamping applies only when a bound is nonzero; with both at 0 any non-negative
                // value is kept.
                if (Minimum != 0 || Maximum != 0)
                {
                    if (Value < this.Minimum)
                        Value = this.Minimum;
                    else if (Value > this.Maximum)
                        Value = this.Maximum;
                }
                // Rounds through the F format and parses the text back, so Value matches what is
                // shown: 3.14159 with 2 places shows and stores 3.14.
                Text = Value.ToString(string.Format("F{0}", this.DecimalPlaces), CultureInfo.CurrentCulture);
                Value = double.Parse(Text);
                _previousValue = Value;
            }
            finally
            {
                _validating = false;
            }
        }

        #endregion
    }
}
