// Own code no part holds (the in-house WebForms control set), written from 011's calls: a drop-down
// box bound like a ListControl (DataSource, DataTextField, DataValueField, DataBind) whose items are
// DropDownItems; the chosen value posts back in a hidden field.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Alvorio.Web.UI.WebControls2X
{
    public class DropDownItem
    {
        public DropDownItem()
        {
        }

        public DropDownItem(string text, string value)
        {
            Text = text;
            Value = value;
        }

        public string Text { get; set; }
        public string Value { get; set; }
        public bool Selected { get; set; }
        /// <summary>A disabled item stays in the list (so a chosen value keeps its text) but is not offered.</summary>
        public bool Enabled { get; set; } = true;

        /// <summary>The same item as a plain list item.</summary>
        public static implicit operator ListItem(DropDownItem item)
        {
            return item == null ? null : new ListItem(item.Text, item.Value, item.Enabled) { Selected = item.Selected };
        }

        /// <summary>Items are the same when text and value are.</summary>
        public override bool Equals(object obj)
        {
            DropDownItem other = obj as DropDownItem;
            return other != null && other.Text == Text && other.Value == Value;
        }

        public override int GetHashCode()
        {
            return (Text ?? "").GetHashCode() ^ (Value ?? "").GetHashCode();
        }
    }

    public class DropDownItemCollection : IEnumerable<DropDownItem>
    {
        private readonly List<DropDownItem> items = new List<DropDownItem>();

        public int Count { get { return items.Count; } }

        public DropDownItem this[int index] { get { return items[index]; } }

        public void Add(DropDownItem item) { items.Add(item); }

        public void Insert(int index, DropDownItem item) { items.Insert(index, item); }

        public void Remove(DropDownItem item) { items.Remove(item); }

        public void Clear() { items.Clear(); }

        public int IndexOf(DropDownItem item) { return items.IndexOf(item); }

        public DropDownItem FindByValue(string value) { return items.Find(i => i.Value == value); }

        public DropDownItem FindByText(string text) { return items.Find(i => i.Text == text); }

        public IEnumerator<DropDownItem> GetEnumerator() { return items.GetEnumerator(); }

        IEnumerator IEnumerable.GetEnumerator() { return items.GetEnumerator(); }
    }

    public class DropDownTextBox : WebControl, IPostBackDataHandler
    {
        private readonly DropDownItemCollection items = new DropDownItemCollection();

        public DropDownTextBox()
            : base(HtmlTextWriterTag.Select)
        {
        }

        public DropDownItemCollection Items { get { return items; } }
        public object DataSource { get; set; }
        public string DataTextField { get; set; }
        public string DataValueField { get; set; }

        public override void DataBind()
        {
            base.OnDataBinding(EventArgs.Empty);
            items.Clear();
            IEnumerable source = DataSource as IEnumerable;
            if (DataSource is System.ComponentModel.IListSource)
                source = ((System.ComponentModel.IListSource)DataSource).GetList();
            if (source == null) return;
            foreach (object row in source)
            {
                string text = string.IsNullOrEmpty(DataTextField) ? Convert.ToString(row) : Convert.ToString(DataBinder.GetPropertyValue(row, DataTextField));
                string value = string.IsNullOrEmpty(DataValueField) ? text : Convert.ToString(DataBinder.GetPropertyValue(row, DataValueField));
                items.Add(new DropDownItem(text, value));
            }
        }

        public int SelectedIndex
        {
            get
            {
                for (int i = 0; i < items.Count; i++)
                    if (items[i].Selected) return i;
                return items.Count > 0 ? 0 : -1;
            }
            set
            {
                for (int i = 0; i < items.Count; i++)
                    items[i].Selected = i == value;
            }
        }

        public string SelectedValue
        {
            get { int i = SelectedIndex; return i >= 0 ? items[i].Value : ""; }
            set { SelectedIndex = items.IndexOf(items.FindByValue(value)); }
        }

        protected override void AddAttributesToRender(HtmlTextWriter writer)
        {
            writer.AddAttribute(HtmlTextWriterAttribute.Name, UniqueID);
            base.AddAttributesToRender(writer);
        }

        protected override void RenderContents(HtmlTextWriter writer)
        {
            int selected = SelectedIndex;
            for (int i = 0; i < items.Count; i++)
            {
                if (!items[i].Enabled && i != selected) continue;
                writer.AddAttribute(HtmlTextWriterAttribute.Value, items[i].Value ?? "");
                if (i == selected) writer.AddAttribute(HtmlTextWriterAttribute.Selected, "selected");
                writer.RenderBeginTag(HtmlTextWriterTag.Option);
                writer.WriteEncodedText(items[i].Text ?? "");
                writer.RenderEndTag();
            }
        }

        public bool LoadPostData(string postDataKey, NameValueCollection postCollection)
        {
            string value = postCollection[postDataKey];
            if (value == null) return false;
            SelectedValue = value;
            return true;
        }

        public void RaisePostDataChangedEvent()
        {
        }
    }

    public enum eInputDateType
    {
        Date
    }

    /// <summary>The separator a date box writes between year, month and day.</summary>
    public enum DateCharacter
    {
        LINK
    }

    /// <summary>A text box for a date (yyyy-MM-dd with the LINK separator).</summary>
    public class DateTextBox : System.Web.UI.WebControls.TextBox
    {
        public DateCharacter Character { get; set; }
        public eInputDateType InputDateType { get; set; }
    }

    public class NumericProperty
    {
        /// <summary>Decimal places.</summary>
        public int Precision { get; set; }
    }

    /// <summary>A text box for a number.</summary>
    public class NumericTextBox : System.Web.UI.WebControls.TextBox
    {
        private readonly NumericProperty numericProperty = new NumericProperty();

        public NumericProperty NumericProperty { get { return numericProperty; } }

        /// <summary>The number typed, as text with the set precision ("" when none).</summary>
        public string Value
        {
            get
            {
                decimal number;
                return decimal.TryParse(Text, out number) ? Math.Round(number, numericProperty.Precision).ToString() : "";
            }
        }
    }
}
