/*
 * Builds a WinForms CheckBox from its properties: Text and the starting Checked state are copied
 * in, and ReadOnly disables the box. When a data source and member are both given, Checked is
 * bound to that member.
 */
using System;
using System.Windows.Forms;
using Brimeto.Brasatec.Components.ControlBuilder.Builders;

namespace Brimeto.Brasatec.Components.ControlBuilder.CE.Builders
{
    internal class CECheckBoxBuilder : ICheckBoxBuilder
    {
        public bool ReadOnly { get; set; }

        public object DataSource { get; set; }

        public string DataMember { get; set; }

        public bool Checked { get; set; }

        public string Text { get; set; }

        #region IControlBuilder Members

        public object BuildControl()
        {
            var checkBox = new CheckBox
                {
                    Text = this.Text,
                    Checked = Checked,
                    Enabled = !ReadOnly
                };

            // Binding needs both values; a source with a null or empty member leaves the box
            // unbound.
            if (DataSource != null && !String.IsNullOrEmpty(DataMember))
            {
                checkBox.DataBindings.Add("Checked", DataSource, DataMember);
            }

            return checkBox;
        }

        #endregion
    }
}
