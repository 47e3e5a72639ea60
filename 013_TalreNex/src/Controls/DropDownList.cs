using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DSkin.Controls;
using DSkin.DirectUI;

namespace TalreNex.Controls
{
    /// <summary>
    /// Drop-down list of the forms (written from its callers): a skinned button
    /// showing the chosen item's text; a click opens InnerListBox, whose items are DirectUI labels.
    /// Items come from InitByList*, DataSource (with DisplayMember and ValueMember) or Items.Add.
    /// </summary>
    public class DropDownList : DSkinButton
    {
        private readonly DSkinListBox inner = new DSkinListBox();
        private readonly DSkinToolStripDropDown dropDown = new DSkinToolStripDropDown();
        private readonly List<object> values = new List<object>();
        private int selectedIndex = -1;
        private object dataSource;

        public event EventHandler SelectedIndexChanged;
        public event EventHandler SelectedValueChanged;

        public DropDownList()
        {
            BaseColor = Color.White;
            HoverColor = Color.White;
            PressColor = Color.White;
            ForeColor = Color.Black;
            TextAlign = ContentAlignment.MiddleLeft;
            inner.BackColor = Color.White;
            inner.ItemSelectedChanged += Inner_ItemSelectedChanged;
        }

        public DSkinListBox InnerListBox { get { return inner; } }
        public DSkinToolStripDropDown ToolStripDropDown { get { return dropDown; } }
        public DuiControlCollection Items { get { return inner.Items; } }
        public string DisplayMember { get; set; }
        public string ValueMember { get; set; }
        public bool AutoDrawSelecedItem { get; set; }
        public int PaddingLeft { get; set; }
        public bool ShowArrow { get; set; } = true;
        public bool IsDrawText { get; set; } = true;
        public Color ItemHoverBackColor { get; set; }

        /// <summary>Index of the chosen item, -1 for none; setting it shows the item's text and raises SelectedIndexChanged.</summary>
        public int SelectedIndex
        {
            get { return selectedIndex; }
            set
            {
                if (value < -1 || value >= Items.Count) throw new ArgumentOutOfRangeException("value");
                selectedIndex = value;
                inner.SelectedItem = value < 0 ? null : Items[value];
                Text = value < 0 ? "" : Items[value].Text;
                SelectedIndexChanged?.Invoke(this, EventArgs.Empty);
                SelectedValueChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        /// <summary>The value of the chosen item (its ValueMember, or its text).</summary>
        public object SelectedValue
        {
            get { return selectedIndex < 0 ? null : (selectedIndex < values.Count ? values[selectedIndex] : Items[selectedIndex].Text); }
            set
            {
                for (int i = 0; i < Items.Count; i++)
                    if (object.Equals(i < values.Count ? values[i] : Items[i].Text, value) || (value != null && Convert.ToString(i < values.Count ? values[i] : Items[i].Text) == value.ToString())) { SelectedIndex = i; return; }
            }
        }

        public object SelectedItem { get { return selectedIndex < 0 ? null : Items[selectedIndex]; } }

        /// <summary>A list or DataTable; each entry becomes an item showing DisplayMember.</summary>
        public object DataSource
        {
            get { return dataSource; }
            set
            {
                dataSource = value;
                Clear();
                IEnumerable list = value is System.Data.DataTable ? ((System.Data.DataTable)value).DefaultView : value as IEnumerable;
                if (list == null) return;
                foreach (object o in list) AddItem(Convert.ToString(Member(o, DisplayMember)), Member(o, ValueMember));
                if (Items.Count > 0) SelectedIndex = 0;
            }
        }

        private static object Member(object o, string name)
        {
            if (string.IsNullOrEmpty(name)) return o;
            PropertyDescriptor p = TypeDescriptor.GetProperties(o).Find(name, true);
            return p == null ? o : p.GetValue(o);
        }

        private void Clear()
        {
            Items.Clear();
            values.Clear();
            selectedIndex = -1;
        }

        private void AddItem(string text, object value)
        {
            DropDownItem item = new DropDownItem();
            item.Text = text;
            item.Width = Width;
            item.Height = 30;
            Items.Add(item);
            values.Add(value);
        }

        /// <summary>Fills the list with the texts (each text is also its value).</summary>
        public void InitByList(List<string> list)
        {
            Clear();
            foreach (string s in list) AddItem(s, s);
        }

        public void InitByList2(List<string> list)
        {
            InitByList(list);
        }

        public void InitByList3(List<string> list)
        {
            InitByList(list);
        }

        private void Inner_ItemSelectedChanged(object sender, DuiControlEventArgs e)
        {
            dropDown.Close();
            int i = e.Control == null ? -1 : Items.IndexOf(e.Control);
            if (i != selectedIndex) SelectedIndex = i;
        }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            if (Items.Count == 0) return;
            int h = 0;
            foreach (DuiBaseControl item in Items) { item.Width = Width; h += item.Height; }
            inner.Size = new Size(Width, Math.Min(h, 300));
            // The list is put into the drop-down when it is first opened.
            if (dropDown.Items.Count == 0) dropDown.Items.Add(new ToolStripControlHost(inner) { Margin = Padding.Empty, Padding = Padding.Empty, AutoSize = false });
            dropDown.Items[0].Size = inner.Size;
            dropDown.Show(this, new Point(0, Height));
        }
    }
}
