/*
 * Shows a dialog with one deduction-formula option, tagged 21, and reports that key through
 * OKHandler when OK is pressed. On Load the scroll bar is styled and the option is added. The item
 * whose Tag matches selectedMethod is then marked; if none matches, the first item is marked.
 * Clicking keeps one item marked. OK passes the selected Tag as sender and closes the form, and
 * Back just closes it.
 */
using DSkin;
using DSkin.Controls;
using DSkin.DirectUI;
using TalreNex.Controls;
using TorveRex.BLL;
using TorveRex.Pro.Tools;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace TorveRex.UI.IxriRen.ProForm.Component
{
    public partial class frmSelecter_Deduct : TorveRex.BaseForm
    {
        public int selectedMethod = 0;

        public frmSelecter_Deduct()
        {
            InitializeComponent();
        }

        public void frmSelecter_Deduct_Load(object sender, EventArgs e)
        {
            SetListBoxView();
            // Scroll-bar styling runs before the item is added, as in the other selector form.
            InitData();
        }
        /// <summary>
        /// Adds the single option item, then applies the preselection and falls back to the first
        /// item when nothing matches.
        /// </summary>
        private void InitData()
        {
			BlockListItem listItem = new BlockListItem();
			listItem.Info = new List<string>() { "扣分公式:if([A1],[A2])", "公式说明：投标报价与基准价相比的偏差率，每高1%扣[A2]分，每低1%扣[A1]分。" };
			// 21 is the key compared with selectedMethod and passed to OKHandler.
			listItem.Tag = 21;
			listItem.MouseClick += LstItem_MouseClick;
			listItem.Margin = new Padding(15, 15, 0, 0);
			lstContent.Items.Add(listItem);

            //对应方法设置选中状态
            bool firstSelect = false;
            foreach (BlockListItem SelectMethod in lstContent.Items)
            {
                SelectMethod.IsSelected = selectedMethod == Convert.ToInt32(SelectMethod.Tag);
                if (SelectMethod.IsSelected)
                {
                    firstSelect = true;
                }
            }
            // Fallback when no Tag matches: for example, selectedMethod 0 matches nothing, so item
            // 0 (the option tagged 21) is selected. The Count check keeps the index valid if the
            // list is empty.
            if (!firstSelect && lstContent.Items.Count>0)
            {
                lstContent.Items[0].IsSelected = true;
            }
        }
        private void LstItem_MouseClick(object sender, EventArgs e)
        {
            foreach (BlockListItem listItem in lstContent.Items)
            {
                listItem.IsSelected = false;
            }

            (sender as BlockListItem).IsSelected = true;
        }
        public event EventHandler OKHandler;
        private void btnOK_Click(object sender, EventArgs e)
        {
            object model = this.lstContent.SelectedItem.Tag;
            // The key goes out as the sender argument, so subscribers receive 21 as a boxed int.
            OKHandler?.Invoke(model, e);

            this.Close();
        }
        private void btnBack_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        private void SetListBoxView()
        {
            this.lstContent.InnerScrollBar.Fillet = true;
            this.lstContent.InnerScrollBar.Width = 7;
            this.lstContent.InnerScrollBar.ArrowScrollBarGap = 3;
            this.lstContent.InnerScrollBar.ShowArrow = false;
            this.lstContent.InnerScrollBar.Margin = new Padding(2);
            this.lstContent.InnerScrollBar.ScrollBarNormalColor = Color.FromArgb(204, 204, 204);
            this.lstContent.InnerScrollBar.ScrollBarHoverColor = Color.FromArgb(46, 108, 249);
            this.lstContent.InnerScrollBar.ScrollBarPressColor = Color.FromArgb(46, 108, 249);
        }
    }
}
