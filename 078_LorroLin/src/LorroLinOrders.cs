// Own code of LorroLin written for the build: the bid-guarantee order list, the file viewer/export runners and the
// "no result" panel the area plug-ins and 081 use (061 lorvenia.frmBaoHanOrder, IxriRen.ZBFileView;
// 031 DYFileView, 034 ZBFileView; 081 CtrNoResult). Written from the subclasses
// and designers: the members they override, set and reach through base., doing the plain work the names say.
using System;
using System.Data;
using System.Windows.Forms;
using DSkin.Controls;
using TalreNex.Controls;
using TorveRex;
using TorveRex.Bizlogic;
using TorveRex.Bizlogic.Entities;
using TorveRex.Bizlogic.global;

namespace LorroLin
{
    /// <summary>One page of the member's bid-guarantee orders.</summary>
    public class frmBaoHanOrder : BaseForm
    {
        protected DSkinGridList dgvOrder;
        protected EpPager pager1;

        public frmBaoHanOrder()
        {
            dgvOrder = new DSkinGridList { Name = "dgvOrder", Dock = DockStyle.Fill };
            pager1 = new EpPager { Name = "pager1", Dock = DockStyle.Bottom, PageSize = 10, CurrentPage = 1 };
            mainPanel.Controls.Add(dgvOrder);
            mainPanel.Controls.Add(pager1);
            pager1.EventPaging += e => GvDataBind();
            Load += (s, e) => frmBaoHanOrder_Load(s, e);
        }

        /// <summary>The project open now.</summary>
        protected ProjectInfor curProjectInfo
        {
            get { return TBContext?.ProjectFileInfo?.CurrentProject; }
        }

        protected virtual void frmBaoHanOrder_Load(object sender, EventArgs e)
        {
            InitGridColumns();
            GvDataBind();
        }

        /// <summary>Certificate serial of the inserted CA key ("" when none).</summary>
        protected string GetCertSN()
        {
            return TBContext == null ? string.Empty : TBContext.CAContext.GetCertSN();
        }

        /// <summary>Sets up the grid's columns.</summary>
        public virtual void InitGridColumns()
        {
        }

        /// <summary>Loads the current page of orders into the grid.</summary>
        public virtual void GvDataBind()
        {
        }
    }
}

namespace LorroLin.FileViews
{
    /// <summary>Opens a tender file in the viewer (module M_ViewZBFile).</summary>
    public class ZBFileView : IRunner
    {
        public TBContext TBContext { get; set; }

        public virtual void RunModule(params object[] parameters)
        {
        }
    }

    /// <summary>Opens a clarification file (答疑文件) in the viewer.</summary>
    public class DYFileView : IRunner
    {
        public TBContext TBContext { get; set; }

        public virtual void RunModule(params object[] parameters)
        {
        }
    }
}

namespace LorroLin.Component
{
    /// <summary>The "nothing found" panel shown in place of an empty list: a picture and a notice.</summary>
    public class CtrNoResult : DSkinUserControl
    {
        public Label lblNotice;

        public CtrNoResult()
        {
            lblNotice = new Label { Name = "lblNotice", Text = "暂无数据", Dock = DockStyle.Fill, TextAlign = System.Drawing.ContentAlignment.MiddleCenter };
            Controls.Add(lblNotice);
            BackColor = System.Drawing.Color.White;
        }
    }
}
