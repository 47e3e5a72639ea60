// PropHelper, missing from the first commit. Written from its callers
// (ThisAddIn.SelectAlvorioBookmark/SelectAlvorioFieldSet): for the selected bookmark's control type it
// fills the task pane's Control_Panel with that control's properties (the Tag's Prop attribute) and its
// note (the Mark attribute), where the pane reads them back when a bookmark is inserted.
using System.Windows.Forms;

namespace ElteVik
{
    public class PropHelper
    {
        public void SelectTextBoxSetProp(string prop, Panel inputPanel, string nt) { SetProp("TextBox", prop, inputPanel, nt); }
        public void SelectDropDownListSetProp(string prop, Panel inputPanel, string nt) { SetProp("DropDownList", prop, inputPanel, nt); }
        public void SelectDateSetProp(string prop, Panel inputPanel, string nt) { SetProp("Date", prop, inputPanel, nt); }
        public void SelectCheckBoxListSetProp(string prop, Panel inputPanel, string nt) { SetProp("CheckBoxList", prop, inputPanel, nt); }
        public void SelectCheckBoxSetProp(string prop, Panel inputPanel, string nt) { SetProp("CheckBox", prop, inputPanel, nt); }
        public void SelectRadioButtonSetProp(string prop, Panel inputPanel, string nt) { SetProp("RadioButton", prop, inputPanel, nt); }
        public void SelectRadioButtonListSetProp(string prop, Panel inputPanel, string nt) { SetProp("RadioButtonList", prop, inputPanel, nt); }
        public void SelectLabelSetProp(string prop, Panel inputPanel, string nt) { SetProp("Label", prop, inputPanel, nt); }
        public void SelectRichTextBoxSetProp(string prop, Panel inputPanel, string nt) { SetProp("RichTextBox", prop, inputPanel, nt); }

        private void SetProp(string controlType, string prop, Panel inputPanel, string nt)
        {
            inputPanel.Controls.Clear();
            Label lbType = new Label { Name = "lbType", Text = controlType + " 属性", AutoSize = true };
            lbType.SetBounds(3, 3, 200, 12);
            TextBox txtProp = new TextBox { Name = "txtProp", Text = prop, Multiline = true, ScrollBars = ScrollBars.Vertical };
            txtProp.SetBounds(3, 20, inputPanel.Width - 6, 60);
            Label lbMark = new Label { Name = "lbMark", Text = "备注", AutoSize = true };
            lbMark.SetBounds(3, 86, 200, 12);
            TextBox txtMark = new TextBox { Name = "txtMark", Text = nt };
            txtMark.SetBounds(3, 102, inputPanel.Width - 6, 21);
            inputPanel.Controls.AddRange(new Control[] { lbType, txtProp, lbMark, txtMark });
        }
    }
}
