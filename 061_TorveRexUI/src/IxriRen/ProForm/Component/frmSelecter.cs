/*
 * Shows a dialog that lists six scoring formulas as clickable blocks and reports the key of the
 * chosen one. On Load the list's scroll bar is styled first. Then one BlockListItem is built for
 * each OptionList entry, with the int key as its Tag and the text lines as its Info, and the item
 * whose key equals selectedMethod is marked. Clicking an item clears every mark and marks that
 * item. OK raises OKHandler with the selected item's Tag and closes the form, while Back only
 * closes it. selectedMethod and OptionList take effect only if they are set before the form loads.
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
    public partial class frmSelecter : TorveRex.BaseForm
    {
        /// <summary>
        /// Key of the option to preselect. With the default 0, no key in OptionList matches, so no
        /// item starts selected.
        /// </summary>
        public int selectedMethod = 0;
        /// <summary>
        /// Maps option keys 1 to 6 to their display lines: the formula, its explanation and the
        /// value-range notes. The key becomes the item's Tag and is the value OKHandler receives.
        /// </summary>
        public Dictionary<int, List<string>> OptionList = new Dictionary<int, List<string>>()
        {
           { 1, new List<string>(){ "得分公式:max([A1]-50*[B1],[C1])*[D1]","公式说明：最高得[A1]分，与评标基准价相比的偏差率每高1%扣[B1]分，最低分为[C1]分。","取值说明：1、[B1]可取值范围为0.01 至0.05。2、[D1]权重，可取值0.1~1.0之间，覆盖默认值"} },
           { 2, new List<string>(){ "得分公式:max([A1]-100*[B1],[C1])*[D1]","公式说明：最高得[A1]分，与评标基准价相比的偏差率每高1%扣[B1]分，最低分为[C1]分。","取值说明：1、[B1]可取值范围为0.01 至0.05。2、[D1]权重，可取值0.1~1.0之间，覆盖默认值"} },
           { 3, new List<string>(){ "得分公式:max([A1]-50*|[B1]|^[C1],[D1])*[E1]","公式说明：最高得[A1]分，与评标基准价相比的偏差率每高1%扣[B1]分，最低分为[C1]分。","取值说明：1、[B1]可取值范围为 0.01 至 0.05。2、[C1]取值为：2、3、5 3、[E1]权重，可取值0.1~1.0之间，覆盖默认值"} },
           { 4, new List<string>(){ "得分公式:max([A1]-100*|[B1]|^[C1],[D1])*[E1]","公式说明：最高得[A1]分，与评标基准价相比的偏差率每高1%扣[B1]分，最低分为[C1]分。","取值说明：1、[B1]可取值范围为 0.01 至 0.05。2、[C1]取值为：2、3、5 3、[E1]权重，可取值0.1~1.0之间，覆盖默认值"} },
           { 5, new List<string>(){ "得分公式:max(min([A1]-50*|[B1]|^[C1],[A1]-10)-50*|[D1]|^[E1],[F1])*[G1]","公式说明：最高得[A1]分，与评标基准价相比的偏差率每高1%扣[B1]分，最低分为[C1]分。","取值说明：1、[B1]可取值范围为 0.01 至 0.05。2、[C1]取值为：2、3、5 3、[E1]权重，可取值0.1~1.0之间，覆盖默认值"} },
           { 6, new List<string>(){ "得分公式:max(min([A1]-100*|[B1]|^[C1],[A1]-10)-100*|[D1]|^[E1],[F1])*[G1]","公式说明：最高得[A1]分，与评标基准价相比的偏差率每高1%扣[B1]分，最低分为[C1]分。","取值说明：1、[B1]可取值范围为 0.01 至 0.05。2、[C1]取值为：2、3、5 3、[E1]权重，可取值0.1~1.0之间，覆盖默认值"} },
        };
        public frmSelecter()
        {
            InitializeComponent();
        }

        public void frmSelecter_Load(object sender, EventArgs e)
        {
            SetListBoxView();
            InitData();
        }
        private void InitData()
        {
            foreach (KeyValuePair<int, List<string>> item in this.OptionList)
            {
                BlockListItem listItem = new BlockListItem();
                // The boxed int key is stored here and read back with Convert.ToInt32 when the
                // preselection is matched.
                listItem.Tag = item.Key;
                listItem.Info = item.Value;
                // Every item shares one handler, so clicking any block goes through the same
                // single-selection logic.
                listItem.MouseClick += LstItem_MouseClick;
                listItem.Margin = new Padding(15, 15, 0, 0);
                lstContent.Items.Add(listItem);
            }

            //对应方法设置选中状态
            foreach (BlockListItem listItem in lstContent.Items)
            {
                // Sets each item's mark from a comparison, which also clears any other mark; for
                // example, selectedMethod = 3 marks only the item tagged 3.
                listItem.IsSelected = selectedMethod == Convert.ToInt32(listItem.Tag);
            }
        }
        /// <summary>
        /// Clears every item before marking the clicked one, so exactly one item is marked after
        /// each click.
        /// </summary>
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
            // With no selected item, OK does nothing and the dialog stays open.
            if (this.lstContent.SelectedItem == null)
            {
                return;
            }
            object model = this.lstContent.SelectedItem.Tag;
            // The option key is passed as the sender argument instead of the form, so handlers
            // must cast sender to int.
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
