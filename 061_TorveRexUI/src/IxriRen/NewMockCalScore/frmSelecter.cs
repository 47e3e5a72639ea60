/*
 * A dialog that lists calculation methods and reports the chosen one: on load it builds one list
 * item per entry of OptionList and marks the item whose formula matches selectedMethod, and OK
 * raises OKHandler with the selected item's formula before closing.
 */
using DSkin.DirectUI;
using TalreNex.Controls;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace TorveRex.UI.IxriRen.NewMockCalScore
{
    public partial class frmSelecter : TorveRex.BaseForm
    {
        public string selectedMethod;
        /// <summary>
        /// Must be assigned before the form loads, because InitData enumerates it without a null
        /// check.
        /// </summary>
        public List<BaseCalMethod> OptionList;

        public frmSelecter()
        {
            InitializeComponent();
        }

        public void frmSelecter_Load(object sender, EventArgs e)
        {
            this.SetListBoxView();
            this.InitData();

        }
        private void InitData()
        {
            foreach (var item in OptionList)
            {
                BlockListItem listItem = new BlockListItem();
                listItem.Tag = item.Formula;
                listItem.Info = item.MethodDescription;
                listItem.MouseClick += LstItem_MouseClick;
                listItem.Margin = new Padding(15, 15, 0, 0);
                lstContent.Items.Add(listItem);
            }
            foreach (BlockListItem listItem in lstContent.Items)
            {
                // Tag holds the formula, so this preselects the entry matching selectedMethod;
                // Convert.ToString turns a null Tag into an empty string.
                listItem.IsSelected = selectedMethod == Convert.ToString(listItem.Tag);
            }
        }
        private void LstItem_MouseClick(object sender, EventArgs e)
        {
            // Clearing every item first keeps at most one item marked as selected.
            foreach (BlockListItem item in lstContent.Items)
            {
                item.IsSelected = false;
            }
            (sender as BlockListItem).IsSelected = true;
        }
        public event EventHandler OKHandler;
        private void btnOK_Click(object sender, EventArgs e)
        {
            // The formula is passed as the event's sender argument and is null when the list box
            // has no SelectedItem.
            object tag = this.lstContent.SelectedItem?.Tag;
            this.OKHandler?.Invoke(tag, e);
            Close();
        }

        private void btnBack_Click(object sender, EventArgs e)
        {
            // Closes without raising OKHandler.
            Close();
        }
        /// <summary>
        /// Styles the list's scroll bar as a thin 7-pixel bar with no arrows, grey at rest and blue
        /// on hover or press.
        /// </summary>
        private void SetListBoxView()
        {
            this.lstContent.InnerScrollBar.Fillet = true;
            this.lstContent.InnerScrollBar.Width = 7;
            this.lstContent.InnerScrollBar.ArrowScrollBarGap = 3;
            this.lstContent.InnerScrollBar.ShowArrow = false;
            this.lstContent.InnerScrollBar.Margin = new System.Windows.Forms.Padding(2);
            this.lstContent.InnerScrollBar.ScrollBarNormalColor = System.Drawing.Color.FromArgb(204, 204, 204);
            this.lstContent.InnerScrollBar.ScrollBarHoverColor = System.Drawing.Color.FromArgb(46, 108, 249);
            this.lstContent.InnerScrollBar.ScrollBarPressColor = System.Drawing.Color.FromArgb(46, 108, 249);
        }
    }
}
