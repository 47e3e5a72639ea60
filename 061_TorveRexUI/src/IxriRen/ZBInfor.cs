/*
 * Fills the tender-information view with labels from the project file, and picks one of two paths
 * at load time based on the T_ShenQingDZBH setting. When the setting is "1", ZBInfor_Load builds
 * the captions itself from the first row of ProjectInfor, choosing caption keys by project type
 * and template code. It then shifts the lower labels up and may center a panel. Otherwise it lets
 * the base view load, then makes region-specific changes keyed on TBContext.DQInfo: either a
 * builder name that GetRealJSDW reads from the XML file at PbzbPath, or a tip panel built in code.
 */
using DSkin.Controls;
using TorveRex.Bizlogic;
using TorveRex.Bizlogic.Common;
using LorroLin.ViewAbstracts;
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using System.IO;
using System.Xml;
namespace TorveRex.UI.IxriRen
{
    /// <summary>
    /// Derives from the base view of the same name and reuses its designer labels and the
    /// dSkinToolTip1 component, overriding only the load handler.
    /// </summary>
    public class ZBInfor : LorroLin.ViewZBFile.ZBInfor
    {
        public override void ZBInfor_Load(object sender, EventArgs e)
        {
            if (AlvorioWinLib.Common.AppSetting.ConfigGetValue("T_ShenQingDZBH") == "1")
            {

                // Only this branch returns early when TBContext is null, which leaves every label
                // with its designer text.
                if (this.TBContext == null)
                    return;
                DataTable table = new DataTable();
                table.Columns.Add("Name");
                table.Columns.Add("Content");
                // Every value shown below comes from row 0 of this view, so the ProjectInfor table
                // is expected to hold the current project as its first row.
                DataView dt = this.TBContext.ProjectFileInfo.ExecuteDataView("select * from ProjectInfor", null);
                
                DataRow row = table.NewRow();
                // These hold resource keys, not display text. Each one is passed through
                // ResourceCulture.GetString before it is shown, and dlName stays empty unless a
                // branch below sets it.
                var hbdNo = "";
                var bdName = "";
                var dlName = "";
                var jsdwName = "";
                var fbName = "范本名称";
                var fbCode = "范本编号";
                // XMType selects the caption wording. Types 2 and 3 use the section (package)
                // keys, type 2 also uses the tenderer key for the owner, and any unlisted value
                // falls back to the same keys as type 1.
                switch (dt[0]["XMType"].ToString())
                {
                    case "1":
                        hbdNo = "标段编号";
                        bdName = "标段名称";
                        jsdwName = "建设单位";
                        break;
                    case "2":
                        hbdNo = "标段（包）编号";
                        bdName = "标段（包）名称";
                        jsdwName = "招标人";
                        break;
                    case "3":
                        hbdNo = "标段（包）编号";
                        bdName = "标段（包）名称";
                        jsdwName = "建设单位";
                        break;
                    case "4":
                        // Type 4 uses the subpackage, purchaser and agency keys unless IsZGYS
                        // equals 1. In that case it uses the plain section keys, the same as type
                        // 1.
                        if (this.TBContext.ProjectFileInfo.CurrentProject.IsZGYS != 1)
                        {
                            hbdNo = "分包编号";
                            bdName = "分包名称";
                            jsdwName = "采购人";
                            dlName = "代理机构";
                        }
                        else
                        {
                            hbdNo = "标段编号";
                            bdName = "标段名称";
                            jsdwName = "建设单位";
                        }
                        break;
                    default:
                        hbdNo = "标段编号";
                        bdName = "标段名称";
                        jsdwName = "建设单位";
                        break;

                }
                // These template-code checks run after the switch, so they override whatever it
                // chose. For example, XMType "4" with IsZGYS 0 and code "SQJTZB" first gets the
                // subpackage keys, then ends with 标段编号, 标段名称, 招标人 and 招标代理.
                if (this.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "SQJTZB" || this.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "SQJTGC")
                {
                    hbdNo = "标段编号";
                    bdName = "标段名称";
                    dlName = "招标代理";
                    jsdwName = "招标人";
                }
                // The two "WFB" codes get the same section and agent keys but keep 建设单位 as the
                // owner caption instead of 招标人.
                if (this.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "SQSLGCWFB" || this.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "SQJTGCWFB")
                {
                    hbdNo = "标段编号";
                    bdName = "标段名称";
                    jsdwName = "建设单位";
                    dlName = "招标代理";
                }

                // Each row pairs a caption label, holding the localized key plus a full-width
                // colon, with a value label taken from the data row. The tooltip is set to the
                // full value so long text can still be read.
                lblHBDNo.Text = ResourceCulture.GetString(hbdNo) + "：";
                lblBDNo.Text = dt[0]["GCBH"].ToString();
                dSkinToolTip1.SetToolTip(lblBDNo, lblBDNo.Text);

                lblHBDName.Text = ResourceCulture.GetString(bdName) + "：";
                lblBDName.Text = dt[0]["GCMC"].ToString();
                // The section name is the only tooltip passed through ComFunction.CutToolTip; the
                // other tooltips show the raw text.
                this.dSkinToolTip1.SetToolTip(lblBDName, ComFunction.CutToolTip(lblBDName.Text));
                // The agent row is filled only for the same four template codes that set dlName
                // above. For any other code, lblHZBDL and lblZBDL keep their designer text.
                if (this.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "SQJTZB" || this.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "SQJTGC" || this.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "SQSLGCWFB" || this.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "SQJTGCWFB")
                {
                    lblHZBDL.Text = ResourceCulture.GetString(dlName) + "：";
                    lblZBDL.Text = dt[0]["ZBDL"].ToString();
                    this.dSkinToolTip1.SetToolTip(lblZBDL, lblZBDL.Text);
                }


                lblHJSDW.Text = ResourceCulture.GetString(jsdwName) + "：";
                lblJSDW.Text = dt[0]["JSDW"].ToString();
                this.dSkinToolTip1.SetToolTip(lblJSDW, lblJSDW.Text);
                lblHFBName.Text = ResourceCulture.GetString(fbName) + "：";
                lblFBName.Text = dt[0]["UseZBTempName"].ToString();
                this.dSkinToolTip1.SetToolTip(lblFBName, lblFBName.Text);
                lblHFBCode.Text = ResourceCulture.GetString(fbCode) + "：";
                lblFBCode.Text = dt[0]["UseZBTempCode"].ToString();
                this.dSkinToolTip1.SetToolTip(lblFBCode, lblFBCode.Text);
                // Unlike the other captions, the path caption is a fixed string and is not looked
                // up through ResourceCulture.
                lblPrjectPathH.Text = "文件路径：";
                lblPrjectPath.Text = this.TBContext.ProjectFilePathName;
                this.dSkinToolTip1.SetToolTip(lblPrjectPath, lblPrjectPath.Text);
                //将文案向上移动了
                this.lblHJSDW.Location = new Point(this.lblHJSDW.Location.X, this.lblHJSDW.Location.Y - 50);
                // Each of these labels moves up 50 pixels from its current Location rather than to
                // a fixed coordinate, so the caption and value of a row stay aligned with each
                // other.
                this.lblJSDW.Location = new Point(this.lblJSDW.Location.X, this.lblJSDW.Location.Y - 50);
                this.lblHFBName.Location = new Point(this.lblHFBName.Location.X, this.lblHFBName.Location.Y - 50);
                this.lblFBName.Location = new Point(this.lblFBName.Location.X, this.lblFBName.Location.Y - 50);
                this.lblHFBCode.Location = new Point(this.lblHFBCode.Location.X, this.lblHFBCode.Location.Y - 50);
                this.lblFBCode.Location = new Point(this.lblFBCode.Location.X, this.lblFBCode.Location.Y - 50);

                this.lblPrjectPathH.Location = new Point(this.lblPrjectPathH.Location.X, this.lblPrjectPathH.Location.Y - 50);
                this.lblPrjectPath.Location = new Point(this.lblPrjectPath.Location.X, this.lblPrjectPath.Location.Y - 50);

                // When HandleTemplate is set, pnlZW is shown and centered horizontally while its
                // vertical position is kept. With a view 740 wide and a panel 500 wide, X becomes
                // (740 - 500) / 2 = 120.
                if (TBContext.BasicDB.HandleTemplate)
                {
                    this.pnlZW.Visible = true;
                    this.pnlZW.Location = new Point((this.Width - pnlZW.Width) / 2, this.pnlZW.Location.Y);
                }
            }
            else
            {
                // The base handler fills the labels first, and the region checks below only adjust
                // or add to what it produced.
                base.ZBInfor_Load(sender, e);
                if (TBContext.DQInfo == "DQTCGXQ")
                {

                    // For the DQTCGXQ region, the builder label is replaced by the value read from
                    // the pbzb XML, but only when one was found. An empty result keeps the base
                    // text and tooltip.
                    var jsdw = GetRealJSDW();
                    if (!string.IsNullOrEmpty(jsdw))
                    {
                        this.lblJSDW.Text = jsdw;
                        this.dSkinToolTip1.SetToolTip(lblJSDW, lblJSDW.Text);
                    }
                }
                // For DQYangZhouJava, a tip box is built in code. A transparent panel docked to
                // the top holds a rounded, bordered panel with a warning icon, a bold title and
                // three lines of text.
                if (TBContext.DQInfo == "DQYangZhouJava")
                {
                    //新增相关提示
                    DSkinPanel pnlTipTop = new DSkinPanel();
                    DSkinPanel pnlTipBorder = new DSkinPanel();
                    DSkinPictureBox picBoxTip = new DSkinPictureBox();
                    DSkinLabel label1 = new DSkinLabel();
                    DSkinLabel label2 = new DSkinLabel();
                    DSkinLabel label3 = new DSkinLabel();
                    DSkinLabel label4 = new DSkinLabel();

                    // Layout is suspended on both panels while their children and properties are
                    // set, and resumed after pnlTipTop is added to the view, so they lay out with
                    // the final settings.
                    pnlTipTop.SuspendLayout();
                    pnlTipBorder.SuspendLayout();

                    pnlTipTop.BackColor = System.Drawing.Color.Transparent;
                    pnlTipTop.Controls.Add(pnlTipBorder);
                    pnlTipTop.Dock = DockStyle.Top;
                    pnlTipTop.Location = new System.Drawing.Point(0, 0);
                    pnlTipTop.Name = "pnlTipTop";
                    pnlTipTop.Size = new System.Drawing.Size(740, 160);
                    // 
                    // pnlTipBorder
                    // 
                    pnlTipBorder.BackColor = System.Drawing.Color.FromArgb(230, 244, 255);
                    pnlTipBorder.Controls.Add(picBoxTip);
                    pnlTipBorder.Controls.Add(label1);
                    pnlTipBorder.Controls.Add(label2);
                    pnlTipBorder.Controls.Add(label3);
                    pnlTipBorder.Controls.Add(label4);
                    pnlTipBorder.DuiBackgroundRender.BorderColor = System.Drawing.Color.FromArgb(145, 202, 255);
                    pnlTipBorder.DuiBackgroundRender.Radius = 10;
                    pnlTipBorder.DuiBackgroundRender.RenderBorders = true;
                    pnlTipBorder.Location = new System.Drawing.Point(80, 9);
                    pnlTipBorder.Name = "pnlTipBorder";
                    pnlTipBorder.Size = new System.Drawing.Size(537, 145);
                    // 
                    // picBoxTip
                    // 
                    picBoxTip.BackgroundImage = Properties.Resources.warn;
                    picBoxTip.BackgroundImageLayout = ImageLayout.Stretch;
                    picBoxTip.Location = new System.Drawing.Point(25, 18);
                    picBoxTip.Name = "picBoxTip";
                    picBoxTip.Size = new System.Drawing.Size(25, 25);
                    // 
                    // label1
                    // 
                    label1.Font = new System.Drawing.Font("Segoe UI", 11.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                    label1.ForeColor = System.Drawing.Color.Black;
                    label1.Location = new System.Drawing.Point(60, 20);
                    label1.Name = "lblTitle";
                    label1.Size = new System.Drawing.Size(103, 22);
                    label1.Text = "文件制作提示";
                    // 
                    // label2
                    // 
                    label2.Font = new System.Drawing.Font("Segoe UI", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                    label2.ForeColor = System.Drawing.Color.Black;
                    label2.Location = new System.Drawing.Point(60, 52);
                    label2.Name = "lblLine1";
                    label2.Size = new System.Drawing.Size(270, 21);
                    label2.Text = "1、服务内容：咨询服务、开取发票等；";
                    // 
                    // label3
                    // 
                    label3.Font = new System.Drawing.Font("Segoe UI", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                    label3.ForeColor = System.Drawing.Color.Black;
                    label3.Location = new System.Drawing.Point(60, 79);
                    label3.Name = "lblLine2";
                    label3.Size = new System.Drawing.Size(431, 21);
                    label3.Text = "2、收费标准：100元（投标工具使用费）+5元（支付手续费）；";
                    // 
                    // label4
                    // 
                    label4.Font = new System.Drawing.Font("Segoe UI", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                    label4.ForeColor = System.Drawing.Color.Black;
                    label4.Location = new System.Drawing.Point(60, 106);
                    label4.Name = "lblLine3";
                    label4.Size = new System.Drawing.Size(330, 21);
                    label4.Text = "3、适用行业：房建市政、农业工程、文物保护。";

                    this.Controls.Add(pnlTipTop);

                    pnlTipTop.ResumeLayout(false);
                    pnlTipBorder.ResumeLayout(false);
                    pnlTipBorder.PerformLayout();

                    // The border panel keeps its height but tracks the view width minus 200
                    // pixels, so a view 740 wide gives a border 540 wide. This handler is attached
                    // each time a load takes this branch.
                    this.SizeChanged += (sender2, e2) =>
                    {
                        pnlTipBorder.Size = new Size(this.Width - 200, pnlTipBorder.Height);
                    };
                }
            }
        }

        /// <summary>
        /// Returns the MarkValue attribute of the first ZBInfoMx entry under
        /// XiangMuInfo/BiaoShu/ZBInfo whose BookMarkName is either 实际招标人 or realjianshedanwei.
        /// Returns an empty string when the file at PbzbPath does not exist or no such entry is
        /// present.
        /// </summary>
        public string GetRealJSDW()
        {
            string result = "";
            if (File.Exists(this.TBContext.ProjectFileInfo.PbzbPath))
            {
                XmlDocument doc = new XmlDocument();
                // A null resolver keeps XmlDocument from resolving external resources, such as
                // DTDs or entities, that the file references while it loads.
                doc.XmlResolver = null;
                doc.Load(this.TBContext.ProjectFileInfo.PbzbPath);
                // The or in the predicate lets either bookmark name match. If both are present,
                // SelectSingleNode returns whichever comes first in document order.
                XmlNode node = doc.SelectSingleNode("XiangMuInfo/BiaoShu/ZBInfo/ZBInfoMx[@BookMarkName='实际招标人' or @BookMarkName='realjianshedanwei']");
                // Only the MarkValue attribute of the matched node is read; its inner text is not
                // used.
                if (node != null) result = node.Attributes["MarkValue"].Value;
                return result;
            }
            else return result;
        }
    }
}
