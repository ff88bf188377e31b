/*
 * Builds a numeric input control and picks its kind by DecimalPlaces. Above zero it builds a
 * NumericTextBox that keeps fractional doubles. Otherwise it builds a standard NumericUpDown from
 * decimal casts of the double settings. Either kind gets its Value bound to the member when a data
 * source and member are given.
 */
using System;
using System.Windows.Forms;
using Brimeto.Brasatec.Components.ControlBuilder.Builders;
using Brimeto.Brasatec.Components.ControlBuilder.CE.Controls;

namespace Brimeto.Brasatec.Components.ControlBuilder.CE.Builders
{
    internal class CENumericUpDownBuilder : INumericUpDownBuilder
    {
        public bool ReadOnly { get; set; }

        public object DataSource { get; set; }

        public string DataMember { get; set; }

        public double Value { get; set; }

        public double MinValue { get; set; }

        public double MaxValue { get; set; }

        public int DecimalPlaces { get; set; }

        public double Increment { get; set; }

        public object BuildControl()
        {
            Control value;

            // DecimalPlaces 2 gives a NumericTextBox, and 0 or less gives a NumericUpDown;
            // Increment is used only in the NumericUpDown branch.
            if (this.DecimalPlaces > 0)
            {
                // Each of these setters revalidates the box, so Value comes last and is clamped
                // and rounded against the final range and decimal places.
                var ctlTextBox = new NumericTextBox()
                {
                    Minimum = this.MinValue,
                    Maximum = this.MaxValue,
                    DecimalPlaces = this.DecimalPlaces,
                    ReadOnly = this.ReadOnly,
                    Value = this.Value
                };

                value = ctlTextBox;
            }
            else
            {
                // NumericUpDown throws on a Value outside Minimum to Maximum, so the range is
                // assigned before Value; here ReadOnly maps to Enabled only.
                var ctlNumeric = new NumericUpDown()
                {
                    Minimum = (decimal)this.MinValue,
                    Maximum = (decimal)this.MaxValue,
                    Value = (decimal)this.Value,
                    Increment = (decimal)this.Increment,
                    Enabled = !this.ReadOnly
                };

                value = ctlNumeric;
            }

            if (DataSource != null && !String.IsNullOrEmpty(DataMember))
            {
                value.DataBindings.Add("Value", DataSource, DataMember);
            }

            return value;
        }
    }
}
