/*
 * Defines a 94 by 90 pixel list-item template with an icon button above a centred caption. The
 * constructor builds both controls with default layout, then hooks Load to restyle them for the
 * theme string in Entities.ThemeEntity.ThemeType.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using TalreNex;
using DSkin.Controls;
using DSkin.DirectUI;
using DSkin;

namespace TalreNex.Template
{
    public partial class AdvToolBarLItemTemplate : DSkinListItemTemplate
    {
        public AdvToolBarLItemTemplate()
        {
            // Default icon is centred horizontally: x 30 plus half its 34-pixel width gives 47,
            // half the 94-pixel item width.
            InitializeComponent();
            // Styling waits for Load, so the theme is read when the item loads and overrides the
            // defaults just set.
            this.Load += new EventHandler(AccordionItemTemplate_Load);
        }

        private void AccordionItemTemplate_Load(object sender, EventArgs e)
        {
            // Theme names match by exact string, and there is no default case, so an unlisted
            // theme keeps the default layout. Each case keeps the icon near centre, e.g. 18 plus
            // half of 58 is 47.
            switch (Entities.ThemeEntity.ThemeType)
            {
                case "蓝色":
                    this.Icon.Location = new Point(22, 10);
                    this.Icon.Size = new Size(50, 42);
                    this.Caption.ForeColor = Color.Black;
                    break;
                case "浅蓝":
                    this.Icon.Location = new Point(22, 5);
                    // Only this theme stretches the background image; the others keep the Center
                    // layout.
                    this.Icon.BackgroundImageLayout = ImageLayout.Stretch;
                    this.Icon.Size = new Size(50, 51);
                    this.Caption.ForeColor = Color.FromArgb(43, 71, 100);
                    break;
                case "墨绿":
                    this.Icon.Location = new Point(18, 3);
                    this.Icon.Size = new Size(58, 58);
                    this.Caption.ForeColor = Color.FromArgb(233, 211, 179);
                    break;
                case "古铜":
                    this.Icon.Location = new Point(18, 3);
                    this.Icon.Size = new Size(58, 58);
                    this.Caption.ForeColor = Color.FromArgb(34, 34, 34);
                    break;
                case "工人红":
                    this.Icon.Location = new Point(18, 3);
                    this.Icon.Size = new Size(58, 58);
                    this.Caption.ForeColor = Color.FromArgb(233, 211, 179);
                    break;
                case "科技蓝":
                    this.Icon.Location = new Point(18, 3);
                    this.Icon.Size = new Size(58, 58);
                    this.Caption.ForeColor = Color.FromArgb(232, 245, 255);
                    break;
                case "云蓝":
                    this.Icon.Location = new Point(24, 3);
                    this.Icon.Size = new Size(45, 48);
                    this.Caption.ForeColor = Color.FromArgb(255, 240, 200);
                    // Only this theme replaces the default 14-pixel regular caption font.
                    this.Caption.Font = new Font("微软雅黑", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
                    break;
            }
        }        
    }

    #region 代码生成区

    partial class AdvToolBarLItemTemplate
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        public DuiButton Icon;
        /// <summary>
        /// Caption starts at y 59 and spans the full item width, so its centred text sits under the
        /// icon.
        /// </summary>
        public DuiLabel Caption;
        

        /// <summary>
        /// 初始化控件
        /// </summary>
        private void InitializeComponent()
        {
            this.Icon=new DuiButton();
            this.Caption=new DuiLabel();
            
            this.Icon.BackgroundImageLayout=ImageLayout.Center;
            this.Icon.BaseColor=Color.Transparent;
            this.Icon.ButtonBorderColor=Color.Transparent;
            this.Icon.ButtonBorderWidth=0;
            this.Icon.Cursor=Cursors.Hand;
            this.Icon.Font=new Font("微软雅黑",9F,FontStyle.Regular,GraphicsUnit.Point,((byte)(134)));
            this.Icon.HoverColor=Color.Empty;
            this.Icon.Location=new Point(30, 19);
            this.Icon.Name="btnIcon";
            this.Icon.PressColor=Color.Empty;
            this.Icon.Radius=0;
            this.Icon.ShowBorder=false;
            this.Icon.Size=new Size(34, 34);
            this.Icon.TextAlign=ContentAlignment.MiddleCenter;
            
            this.Caption.Cursor=Cursors.Hand;
            this.Caption.Font=new Font("微软雅黑",14F,FontStyle.Regular,GraphicsUnit.Pixel);
            this.Caption.ForeColor=Color.White;
            this.Caption.Location=new Point(0, 59);
            this.Caption.Name="Label1";
            this.Caption.Size=new Size(94, 25);
            this.Caption.TextAlign=ContentAlignment.MiddleCenter;
            this.Caption.TextInnerPadding=new System.Windows.Forms.Padding(-2, 0, 0, 0);

            this.Controls.Add(Icon);
            this.Controls.Add(Caption);
            
            this.Cursor=Cursors.Hand;
            this.Size=new Size(94, 90);
        }


    }
    #endregion
}
