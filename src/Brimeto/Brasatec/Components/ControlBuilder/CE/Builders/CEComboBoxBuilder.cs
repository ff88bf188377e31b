/*
 * Builds a drop-down-list ComboBox whose choices come from Items and are shown through
 * DisplayMember, starting on SelectedItem, with ReadOnly disabling it. When a data source and
 * member are both given, SelectedItem is bound to that member.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Brimeto.Brasatec.Components.ControlBuilder.Builders;

namespace Brimeto.Brasatec.Components.ControlBuilder.CE.Builders
{
    internal class CEComboBoxBuilder : IComboBoxBuilder
    {
        public bool ReadOnly { get; set; }

        public object DataSource { get; set; }

        public string DataMember { get; set; }

        public IList<Object> Items { get; set; }

        public Object SelectedItem { get; set; }

        public string DisplayMember { get; set; }

        public object BuildControl()
        {
            var comboBox = new ComboBox
                    {
                        DropDownStyle = ComboBoxStyle.DropDownList,
                        DataSource = Items,
                        DisplayMember = this.DisplayMember,
                        SelectedItem = SelectedItem,
                        Enabled = !ReadOnly
                    };

            if ((DataSource != null) && !String.IsNullOrEmpty(DataMember))
            {
                // The trailing true turns on formatting, so values pass through the binding's
                // format and parse steps on their way between the member and SelectedItem.
                comboBox.DataBindings.Add("SelectedItem", DataSource, DataMember, true);
            }

            return comboBox;
        }
    }
}
