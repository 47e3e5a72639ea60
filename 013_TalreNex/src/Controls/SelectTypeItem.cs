/*
 * A clickable tile that shows a caption and an icon picked from a type code, keeps that code in
 * Tag, and turns mouse clicks anywhere on it into one ItemClick event. Only the two-argument
 * constructor sets the caption, Tag and icon and hooks the click handlers and the extra hover
 * handlers; the parameterless one keeps the designer placeholder text and default icon, and its
 * ItemClick is never raised. Hovering the background panel, label or icon base swaps in
 * highlighted images and white text, and leaving them restores the designer look.
 */
using DSkin.Controls;
using DSkin.DirectUI;
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace TalreNex.Controls
{
    /// <summary>
    /// 选择项
    /// </summary>
    public class SelectTypeItem : DSkinUserControl
    {
        /// <summary>
        /// 设计器组件容器
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 选项背景面板
        /// </summary>
        private DSkin.Controls.DSkinPanel panel1;

        /// <summary>
        /// 选项名称
        /// </summary>
        private DSkin.Controls.DSkinLabel hydesc;

        /// <summary>
        /// 图标底板面板
        /// </summary>
        private DSkin.Controls.DSkinPanel panel2;

        /// <summary>
        /// 分类图标面板
        /// </summary>
        private DSkin.Controls.DSkinPanel panel3;

        /// <summary>
        /// 选项点击事件
        /// </summary>
        public event EventHandler ItemClick;

        /// <summary>
        /// 无参数构造方法，设置控件样式
        /// </summary>
        public SelectTypeItem()
        {
            // Leaves the designer caption "partyTop", no Tag and the default icon.
            this.InitializeComponent();
        }

        /// <summary>
        /// 有参数构造方法，设置控件样式
        /// </summary>
        /// <param name="hyDesc">具体名称内容</param>
        /// <param name="hyType">选项类型</param>
        public SelectTypeItem(string hyDesc, string hyType)
        {
            this.InitializeComponent();

            this.hydesc.Text = hyDesc;
            // The raw type code is kept in Tag so an ItemClick handler can read it from the
            // sender, which is always this tile.
            this.Tag = hyType;
            // panel1 already has these handlers from the designer; adding them to the label and
            // icon base makes hovering over those children show the same highlight.
            this.hydesc.MouseEnter += new System.EventHandler(this.panel1_MouseEnter);
            this.panel2.MouseEnter += new System.EventHandler(this.panel1_MouseEnter);
            this.hydesc.MouseLeave += new System.EventHandler(this.panel1_MouseLeave);
            this.panel2.MouseLeave += new System.EventHandler(this.panel1_MouseLeave);
            // Clicks on any of the four surfaces are raised as one ItemClick with this tile as
            // sender, whichever child was hit.
            this.panel1.MouseClick += new System.Windows.Forms.MouseEventHandler(this.TypeItem_MouseClick);
            this.panel2.MouseClick += new System.Windows.Forms.MouseEventHandler(this.TypeItem_MouseClick);
            this.hydesc.MouseClick += new System.Windows.Forms.MouseEventHandler(this.TypeItem_MouseClick);
            this.panel3.MouseClick += new System.Windows.Forms.MouseEventHandler(this.TypeItem_MouseClick);

            // Done last; codes without a matching branch keep the designer's default icon.
            this.SetImage(hyType);
        }

        /// <summary>
        /// 设置对应的选项分类图标
        /// </summary>
        /// <param name="b">选项类型</param>
        private void SetImage(string b)
        {
            // Exact, case-sensitive string matches: "10" shows dwtype_jl, while "5", "" or null
            // match nothing and panel3 keeps dwtype_gys from InitializeComponent, the same image
            // as "13".
            if (b == "2")
            {
                this.panel3.BackgroundImage = global::TalreNex.Properties.Resources.dwtype_sg;
            }
            else if (b == "3")
            {
                this.panel3.BackgroundImage = global::TalreNex.Properties.Resources.dwtype_js;
            }
            else if (b == "10")
            {
                this.panel3.BackgroundImage = global::TalreNex.Properties.Resources.dwtype_jl;
            }
            else if (b == "11")
            {
                this.panel3.BackgroundImage = global::TalreNex.Properties.Resources.dwtype_kc;
            }
            else if (b == "12")
            {
                this.panel3.BackgroundImage = global::TalreNex.Properties.Resources.dwtype_sj;
            }
            else if (b == "13")
            {
                this.panel3.BackgroundImage = global::TalreNex.Properties.Resources.dwtype_gys;
            }
        }

        /// <summary>
        /// 载入对应选项时事件
        /// </summary>
        /// <param name="sender">事件来源</param>
        /// <param name="e">事件参数</param>
        private void TypeItem_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// 点击对应选项，并修改对应的项目样式
        /// </summary>
        /// <param name="sender">事件来源</param>
        /// <param name="e">事件参数</param>
        private void TypeItem_MouseClick(object sender, MouseEventArgs e)
        {
            // e is forwarded unchanged, so its Location is relative to whichever of the four
            // surfaces was clicked, not necessarily to the tile.
            ItemClick?.Invoke(this, e);
        }

        /// <summary>
        /// 鼠标悬浮事件
        /// </summary>
        /// <param name="sender">事件来源</param>
        /// <param name="e">事件参数</param>
        private void panel1_MouseEnter(object sender, EventArgs e)
        {
            // Shared by every hovered part; it sets all three visuals at once, so which child
            // triggered it does not matter.
            this.panel1.BackgroundImage = global::TalreNex.Properties.Resources.folderbutton_hover;
            this.panel2.BackgroundImage = global::TalreNex.Properties.Resources.dwtypebase_hover;
            this.hydesc.ForeColor = System.Drawing.Color.White;
        }

        /// <summary>
        /// 鼠标离开事件
        /// </summary>
        /// <param name="sender">事件来源</param>
        /// <param name="e">事件参数</param>
        private void panel1_MouseLeave(object sender, EventArgs e)
        {
            // Restores exactly the images and text color that InitializeComponent sets, so the
            // tile returns to its initial look.
            this.panel1.BackgroundImage = global::TalreNex.Properties.Resources.folderbutton;
            this.panel2.BackgroundImage = global::TalreNex.Properties.Resources.dwtypebase;
            this.hydesc.ForeColor = System.Drawing.Color.FromArgb(29, 31, 36);
        }

        /// <summary>
        /// 释放资源
        /// </summary>
        /// <param name="disposing">bool类型：是否释放</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
                this.components.Dispose();
            base.Dispose(disposing);
        }

        #region SelectTypeItem/Designer代码

        /// <summary>
        /// 设置控件属性
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SelectTypeItem));
            this.panel1 = new DSkin.Controls.DSkinPanel();
            this.panel2 = new DSkin.Controls.DSkinPanel();
            this.panel3 = new DSkin.Controls.DSkinPanel();
            this.hydesc = new DSkin.Controls.DSkinLabel();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.Transparent;
            this.panel1.BackgroundImage = global::TalreNex.Properties.Resources.folderbutton;
            this.panel1.Controls.Add(this.panel2);
            this.panel1.Controls.Add(this.hydesc);
            this.panel1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.RightBottom = ((System.Drawing.Image)(resources.GetObject("panel1.RightBottom")));
            this.panel1.Size = new System.Drawing.Size(312, 231);
            this.panel1.TabIndex = 0;
            this.panel1.Text = "panel1";
            this.panel1.MouseEnter += new System.EventHandler(this.panel1_MouseEnter);
            this.panel1.MouseLeave += new System.EventHandler(this.panel1_MouseLeave);
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.Transparent;
            this.panel2.BackgroundImage = global::TalreNex.Properties.Resources.dwtypebase;
            this.panel2.Controls.Add(this.panel3);
            this.panel2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.panel2.Location = new System.Drawing.Point(105, 53);
            this.panel2.Name = "panel2";
            this.panel2.RightBottom = ((System.Drawing.Image)(resources.GetObject("panel2.RightBottom")));
            this.panel2.Size = new System.Drawing.Size(99, 92);
            this.panel2.TabIndex = 1;
            // 
            // panel3
            // 
            this.panel3.BackColor = System.Drawing.Color.Transparent;
            this.panel3.BackgroundImage = global::TalreNex.Properties.Resources.dwtype_gys;
            this.panel3.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.panel3.Cursor = System.Windows.Forms.Cursors.Hand;
            this.panel3.Location = new System.Drawing.Point(22, 36);
            this.panel3.Name = "panel3";
            this.panel3.RightBottom = ((System.Drawing.Image)(resources.GetObject("panel3.RightBottom")));
            this.panel3.Size = new System.Drawing.Size(36, 36);
            this.panel3.TabIndex = 2;
            // 
            // hydesc
            // 
            this.hydesc.AutoEllipsis = true;
            this.hydesc.AutoSize = false;
            this.hydesc.Cursor = System.Windows.Forms.Cursors.Hand;
            this.hydesc.Font = new System.Drawing.Font("微软雅黑", 20F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.hydesc.ForeColor = System.Drawing.Color.FromArgb(29, 31, 36);
            this.hydesc.Location = new System.Drawing.Point(55, 157);
            this.hydesc.Name = "hydesc";
            this.hydesc.Size = new System.Drawing.Size(201, 29);
            this.hydesc.TabIndex = 0;
            this.hydesc.Text = "partyTop";
            this.hydesc.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // SelectTypeItem
            // 
            this.Controls.Add(this.panel1);
            this.Name = "SelectTypeItem";
            this.Size = new System.Drawing.Size(312, 231);
            this.Load += new System.EventHandler(this.TypeItem_Load);
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
