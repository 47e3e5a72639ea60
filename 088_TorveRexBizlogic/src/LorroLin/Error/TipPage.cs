/*
 * User control that keeps its middle panel centred and shows a hint with a link. On load it
 * subscribes to size changes and centres the panel. It stores in the link's Tag the configured
 * Word-to-PDF URL, or the B068 message URL when that setting is empty. When T_SHOW_QUrl is "0",
 * the hint text changes and the link is hidden. Clicking the link opens the stored URL through
 * ComFunction.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using TorveRex.Bizlogic;
using TorveRex.Bizlogic.@global;
namespace LorroLin.Error
{
    /// <summary>
    /// 缺少文档提示
    /// </summary>
	public partial class TipPage : UserControl
    {
        #region 成员变量
        private string m_InfoType = null;
        #endregion                                

        #region 构造函数
        public TipPage()
        {
            InitializeComponent();
        }
        #endregion

        #region 属性
        public string InfoType
        {
            get
            {
                return m_InfoType;
            }
            set
            {
                m_InfoType = value;
            }
        }
        #endregion

        #region 方法
        private void TipPage_Load(object sender, EventArgs e)
        {
            //在设计模式下避免访问DB                                                        
            if (DesignMode)
            {
                return;
            }
            // Subscribed after the DesignMode return, so resizing in the designer never triggers
            // re-centring.
            this.ClientSizeChanged += TipPage_ClientSizeChanged;
            InitFrm();
            // Tag holds the URL that the click handler reads later; a null or empty WordToPdfUrl
            // falls back to the B068 entry.
            linkDetail.Tag = !string.IsNullOrEmpty(BasicDB.Instance.WordToPdfUrl) ? BasicDB.Instance.WordToPdfUrl : TBContext.MsgCodeList["B068"].MsgUrl;
            if (BasicDB.Instance.T_SHOW_QUrl == "0")
            {
                this.lblTipInfoImport.Text = "建议导入已完成Array类型文档";
                this.linkDetail.Visible = false;
            }
        }

        private void TipPage_ClientSizeChanged(object sender, EventArgs e)
        {
            // A zero width is skipped; otherwise a 256-wide panel would be placed at X = (0 - 256)
            // / 2 = -128.
            if (this.Width == 0)
            {
                return;
            }
            InitFrm();
        }

        private void InitFrm()
        {
            // Integer division centres the panel, e.g. a 729x454 control with a 256x220 panel
            // gives (236, 117).
            this.pnlMiddle.Location = new Point((this.Width - this.pnlMiddle.Width) / 2, (this.Height - this.pnlMiddle.Height) / 2);
        }

        #endregion

        private void linkDetail_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Tag is only assigned in TipPage_Load, so the click relies on Load having run.
            ComFunction.CallWebBrowserRun(this.linkDetail.Tag.ToString());
        }
    }
}
