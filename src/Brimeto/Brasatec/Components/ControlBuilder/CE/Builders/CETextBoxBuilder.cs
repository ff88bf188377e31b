/*
 * Builds a TextBox preset with Text, where ReadOnly both sets the box's own ReadOnly flag and
 * disables it. When a data source and member are both given, Text is bound to that member.
 */
using System;
using System.Windows.Forms;
using Brimeto.Brasatec.Components.ControlBuilder.Builders;

namespace Brimeto.Brasatec.Components.ControlBuilder.CE.Builders
{
    internal class CETextBoxBuilder : ITextBoxBuilder
    {
        public bool ReadOnly { get; set; }

        public object DataSource { get; set; }

        public string DataMember { get; set; }

        public string Text { get; set; }

        public object BuildControl()
        {
            var textBox = new TextBox
                {
                    Text = Text,
                    ReadOnly = ReadOnly,
                    Enabled = !ReadOnly
                };

            // If either check fails, the box keeps only the preset Text with no binding.
            if (this.DataSource != null && !String.IsNullOrEmpty(this.DataMember))
            {
                textBox.DataBindings.Add("Text", DataSource, DataMember);
            }

            return textBox;
        }
    }
}
