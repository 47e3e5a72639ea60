/*
 * Extends the selector dialog's OK and Load handlers. On OK it saves the chosen rows, warns about
 * materials not yet submitted without stopping, and for some codes opens a performance-selection
 * dialog when chosen leaf rows exist. It then sets DialogResult to OK, which closes the modal form
 * so the caller goes on to build its page. If any step throws, the error is logged and shown and
 * no result is set, so the dialog stays open. On load it adds a red warning label for codes A1 and
 * A3.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using TorveRex.Bizlogic;
using TorveRex.Bizlogic.Comm.Comon;
using TorveRex.Bizlogic.BLL.Entity;
using AlvorioWinLib.Common;
using Microsoft.Practices.EnterpriseLibrary.Data;
using Alvorio.Data;
using TorveRex.Bizlogic.Comm.Data;
using TorveRex.UI.HyZhiLiao;
using System.Web.UI;
using System.Data.Common;

namespace TorveRex.UI.DQSytaVik
{
    public class ZhiLiaoSelector2 : TorveRex.UI.HyZhiLiao.ZhiLiaoSelector2
    {

        protected override void bnOK_Click(object sender, EventArgs e)
        {
            try
            {
                // The save runs first, so the count query below reads TableName as it stands after
                // this save.
                TBContext.ProjectFileInfo.SaveZhiShengSelectInfo(dt,TableName);
                string tishiinfo = new HyZhiLiaoManage().GetZhiliaoUpInfo(TBContext,CLBM,tbwhere);
                // This is only a notice: the dialog still goes on to close with OK.
                if (!string.IsNullOrEmpty(tishiinfo))
                {
                    MsgBox.ShowWarning("还有以下资料未在会员库中提交，请上传后再挑选：\r\n" + tishiinfo);
                }

                // A3 matches none of the named branches below and reaches only the MyType check:
                // with tbwhere containing "MyType=2", the title becomes 项目管理机构人员业绩挑选, and with
                // neither MyType it gets no dialog.
                if (CLBM == "A1" || CLBM == "A11" || CLBM == "A3" || CLBM == "A15" || CLBM == "A16")
                {
                    // This counts chosen rows that are not nodes; TableName is put straight into
                    // the SQL, and a count of zero skips the follow-up dialog.
                    if (TBContext.ProjectFileInfo.ExecuteToInt("select count(*) from " + TableName + " where isNode=0 and ischoose=true") > 0)
                    {
                        // The ShowDialog results below are ignored, so the outer dialog closes
                        // with OK whatever happens in this one.
                        PMYeJiSelector yjfrm = new PMYeJiSelector();
                        yjfrm.tbWhere = tbwhere;
                        if (CLBM == "A1")
                        {
                            yjfrm.Text = "项目经理业绩挑选";
                            yjfrm.CLBM = CLBM;
                            yjfrm.TBContext = TBContext;
                            yjfrm.ShowDialog();
                        }
                        else if (CLBM == "A11")
                        {
                            yjfrm.Text = "监理工程师业绩挑选";
                            yjfrm.CLBM = CLBM;
                            yjfrm.TBContext = TBContext;
                            yjfrm.ShowDialog();
                        }
                        else if (CLBM == "A15")
                        {
                            yjfrm.Text = "勘察人员业绩挑选";
                            yjfrm.CLBM = CLBM;
                            yjfrm.TBContext = TBContext;
                            yjfrm.ShowDialog();
                        }
                        else if (CLBM == "A16")
                        {
                            yjfrm.Text = "设计人员业绩挑选";
                            yjfrm.CLBM = CLBM;
                            yjfrm.TBContext = TBContext;
                            yjfrm.ShowDialog();
                        }
                        else if (!string.IsNullOrEmpty(tbwhere))
                        {
                            if (tbwhere.Contains("MyType=2") || tbwhere.Contains("MyType=3"))
                            {
                                yjfrm.Text = "项目管理机构人员业绩挑选";
                                yjfrm.CLBM = CLBM;
                                yjfrm.TBContext = TBContext;
                                yjfrm.ShowDialog();
                            }
                        }
                    }
                }

                DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                // DialogResult stays unset here, so the user can retry or cancel.
                TorveRex.Bizlogic.Golobal.Log.Error("保存选择的会员资料失败", ex);
                MsgBox.ShowError("保存失败：" + ex.Message);
            }
        }

        protected override void ZhiShengSelector2_Load(object sender, EventArgs e)
        {
            base.ZhiShengSelector2_Load(sender, e);
            // The label sits at fixed coordinates inside mainPanel and is added after the base
            // load has run.
            System.Windows.Forms.Label lblwarning = new System.Windows.Forms.Label
            {
                AutoSize = true,
                Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134))),
                ForeColor = System.Drawing.Color.Red,
                Location = new System.Drawing.Point(23, 508),
                Margin = new System.Windows.Forms.Padding(4, 0, 4, 0),
                Name = "lblwarning",
                Size = new System.Drawing.Size(559, 18),
                TabIndex = 9,
                Visible = true,
                Text = "如挑选不到拟使用的项目经理，请到诚信库检查是否有在建工程！"
            };
            if (CLBM == "A1" || CLBM == "A3")
            {
                if (!this.mainPanel.Controls.Contains(lblwarning))
                {
                    this.mainPanel.Controls.Add(lblwarning);
                }
            }
            
        }
    }
}
