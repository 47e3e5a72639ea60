/*
 * Shows a page asking the user to insert a certificate. On load it names the current trading
 * platform from TBContext, downloads each certificate picture listed for the platform's area codes
 * into the flow panel, then restores a per-certificate ini file if one exists. Button and label
 * clicks are only forwarded to the three public events, so the host decides what inserting,
 * skipping or switching does. TBContext must be assigned before the control loads, since InitData
 * reads it without a check.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DSkin.Controls;
using TorveRex.Bizlogic.Entities;
using TorveRex.Bizlogic.global;
using TorveRex.Bizlogic.Service;
using TorveRex.Bizlogic.Util;
using TorveRex.Detection.Properties;
using TalreNex.Controls;
using TorveRex.Detection.Common;

namespace TorveRex.Detection.Component
{
    public partial class CAInsertPage : DSkin.Controls.DSkinUserControl
    {
        private PrefectureCert prefectureInfo_;

        /// <summary>
        /// 当前所选得地市信息
        /// </summary>
        public PrefectureCert prefectureInfo
        {
            get { return prefectureInfo_; }
            set { prefectureInfo_ = value; }
        }
        private TBContext TBContext_;
        public TBContext TBContext
        {
            get { return TBContext_; }
            set { TBContext_ = value; }
        }
        /// <summary>
        /// Each event is raised with the clicked control's sender and arguments; with no subscriber
        /// the click does nothing.
        /// </summary>
        public event EventHandler InsertCAHandler;
        public event EventHandler SkipHandler;
        public event EventHandler SwitchHandler;
        public CAInsertPage()
        {
            InitializeComponent();
        }

        private void CAInsertPage_Load(object sender, EventArgs e)
        {
            InitData();
        }

        public void InitData()
        {
            SetScrollBar();
            lblCheckPlatform.Text = "您当前登录的交易系统为" + TBContext.PrefecturePlatformInfo.platformname;
            // The label ellipsizes long names, so the tooltip carries the full text.
            dSkinToolTip.SetToolTip(lblCheckPlatform, lblCheckPlatform.Text);
            List<Dictionary<string, string>> listPicture = new Service_Platform(new Dictionary<string, object>
            {
                {"cadriverareacodes", TBContext.PrefecturePlatformInfo.cadriverareacodes }
            }).GetCertPicList();
            // Clearing first keeps repeated InitData calls from stacking duplicate pictures.
            panCAPicture.Controls.Clear();
            foreach (Dictionary<string, string> certPicDict in listPicture)
            {
                Image image = Function.GetHttpImage(certPicDict["picurl"]);
                DSkinPictureBox picbox = new DSkinPictureBox();
                // Sizing the box to the image's own pixels makes StretchImage draw it unscaled;
                // the flow panel scrolls when pictures overflow it.
                picbox.Size = new Size(image.Width, image.Height);
                picbox.Image = image;
                picbox.SizeMode = PictureBoxSizeMode.StretchImage;
                panCAPicture.Controls.Add(picbox);
            }
            ResetConfigini();
        }

        private void ResetConfigini()
        {
            // With no selected prefecture, no file is copied.
            if (prefectureInfo == null)
            {
                return;
            }

            // For example, area A and certguid G give
            // StartupPath\Attachment\A\Detection\WZBFN001_G.ini.
            var oldfile = Application.StartupPath + "\\Attachment\\" + TBContext.BasicDB.SoftWareArea +
                          "\\Detection\\WZBFN001_" + prefectureInfo.certguid+".ini";
            if (File.Exists(oldfile))
            {
                // The target is the startup path with ".ini" appended, so C:\App becomes
                // C:\App.ini; an existing file there is overwritten.
                File.Copy(oldfile, Application.StartupPath + ".ini", true);
            }
        }

        private void btnInsertCA_Click(object sender, EventArgs e)
        {
            InsertCAHandler?.Invoke(sender, e);
        }

        private void lblSkip_Click(object sender, EventArgs e)
        {
            SkipHandler?.Invoke(sender, e);
        }

        private void lblSwitchPlatform_Click(object sender, EventArgs e)
        {
            SwitchHandler?.Invoke(sender, e);
        }
        /// <summary>
        /// 配置滚动条
        /// </summary>
        private void SetScrollBar()
        {
            //垂直滚动条的上下的箭头高度
            panCAPicture.VScrollBar.ArrowHeight = 8;
            //垂直滚动条的长度
            panCAPicture.VScrollBar.Width = 8;
            //垂直滚动条是否是圆弧
            panCAPicture.VScrollBar.Fillet = true;
            //垂直滚动条箭头和slider块之间的间距
            panCAPicture.VScrollBar.ArrowScrollBarGap = 3;
            //是否显示滚动条的箭头
            panCAPicture.VScrollBar.ShowArrow = false;
            //垂直滚动条的Margin值
            panCAPicture.VScrollBar.Margin = new Padding(2);
            //滚动条Slider块的颜色
            panCAPicture.VScrollBar.ScrollBarNormalColor = Color.FromArgb(214, 214, 214);
            panCAPicture.VScrollBar.ScrollBarHoverColor = Color.FromArgb(184, 186, 189);
        }
    }
}
