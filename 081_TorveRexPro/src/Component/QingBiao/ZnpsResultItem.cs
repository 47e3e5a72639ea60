/*
 * A rounded result row showing a title, a detail line and a pass/fail picture, outlined in blue
 * while hovered or selected. The parameterized constructor fills the texts, tooltips and picture
 * after the designer layout is built, and the selection property and the mouse handlers both write
 * the same border colour on DuiBackgroundRender.
 */
using DSkin.Controls;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace TorveRex.Pro.Component.QingBiao
{
    public partial class ZnpsResultItem : DSkinUserControl
    {

        //选择状态
        private bool isItemSelected;

        public bool IsItemSelected
        { 
        
            get
            {
                return isItemSelected;
            }
            set 
            {
                isItemSelected = value;
                if(isItemSelected)
                {
                    DuiBackgroundRender.BorderColor = System.Drawing.Color.FromArgb(46, 108, 249);
                    return;
                }
                DuiBackgroundRender.BorderColor = Color.Transparent;
            }
        }
        public ZnpsResultItem()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 状态渲染
        /// </summary>
        /// <param name="width"></param>
        /// <param name="msgTitle"></param>
        /// <param name="msgDetail"></param>
        /// <param name="result"></param>
        public ZnpsResultItem(int width, string msgTitle, string msgDetail, bool result)
        {
            InitializeComponent();
            // The designer width is 764; because both labels and the picture are anchored right,
            // they stretch or shift with this new width.
            this.Width = width;
            lblMsgTitle.Text = msgTitle;
            // The labels truncate with an ellipsis, so the tooltip carries the full text.
            this.dSkinToolTip1.SetToolTip(this.lblMsgTitle, msgTitle);
            lblMsgDetail.Text = msgDetail;
            this.dSkinToolTip1.SetToolTip(this.lblMsgDetail, msgDetail);
            picResult.BackgroundImage = result ? Properties.Resources.znpsItemRight : Properties.Resources.znpsItemError;
        }

        private void ZnpsResultItem_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Wired to the control and every child, so hovering any part draws the border.
        /// </summary>
        private void ZnpsResultItem_MouseEnter(object sender, EventArgs e)
        {
            DuiBackgroundRender.BorderColor = System.Drawing.Color.FromArgb(46, 108, 249);
        }

        private void ZnpsResultItem_MouseLeave(object sender, EventArgs e)
        {
            DuiBackgroundRender.BorderColor = Color.Transparent; ;
        }
    }
}
