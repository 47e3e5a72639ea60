// Own code no part holds: the radio-button list of the Alvorio controls (Alvorio.Controls.EpRadioButtonList),
// written from its callers (030's and 061's evaluation-method views): items of text and value, one radio
// button each, the checked item's Value (the first item is checked when added), and ValueChanged.
using System;
using System.Collections.ObjectModel;
using System.Windows.Forms;

namespace Alvorio.Controls.EpRadioButtonList
{
    /// <summary>One choice of the list: the text shown and the value it stands for.</summary>
    public class RadioItem
    {
        public RadioItem(string text, string value)
        {
            Text = text;
            Value = value;
        }

        public string Text { get; set; }
        public string Value { get; set; }

        public override string ToString()
        {
            return Text;
        }
    }

    /// <summary>A row of radio buttons, one per item.</summary>
    public class EpRadioButtonList : FlowLayoutPanel
    {
        private readonly ObservableCollection<RadioItem> items = new ObservableCollection<RadioItem>();

        public EpRadioButtonList()
        {
            items.CollectionChanged += (s, e) => Rebuild();
        }

        public Collection<RadioItem> Items
        {
            get { return items; }
        }

        /// <summary>The value of the checked item ("" when none is checked).</summary>
        public string Value
        {
            get
            {
                foreach (Control c in Controls)
                {
                    RadioButton rb = c as RadioButton;
                    if (rb != null && rb.Checked)
                    {
                        return ((RadioItem)rb.Tag).Value;
                    }
                }
                return "";
            }
            set
            {
                foreach (Control c in Controls)
                {
                    RadioButton rb = c as RadioButton;
                    if (rb != null)
                    {
                        rb.Checked = ((RadioItem)rb.Tag).Value == value;
                    }
                }
            }
        }

        /// <summary>Another item was checked.</summary>
        public event EventHandler ValueChanged;

        private void Rebuild()
        {
            Controls.Clear();
            foreach (RadioItem item in items)
            {
                RadioButton rb = new RadioButton { Text = item.Text, Tag = item, AutoSize = true, Checked = Controls.Count == 0 };
                rb.CheckedChanged += (s, e) =>
                {
                    if (((RadioButton)s).Checked && ValueChanged != null)
                    {
                        ValueChanged(this, EventArgs.Empty);
                    }
                };
                Controls.Add(rb);
            }
        }
    }
}
