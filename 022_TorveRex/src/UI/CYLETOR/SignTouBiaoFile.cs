/*
 * Replaces the batch-signing button of the shared signing page, working from the project's list
 * data. It will not start while no certificate mode is selected, conversions are pending or Check1
 * fails. It then narrows the list to marked PDFs that need a stamp and opens them in a maximized
 * signing viewer. The grid is refreshed when the viewer closes.
 */
using TorveRex.UI.GenBiaoShu;
using System;
using System.Windows.Forms;
using TorveRex.Bizlogic;
using TorveRex.Bizlogic.Common;
using AlvorioWinLib.Common;
using TorveRex.Bizlogic.@global;
using System.Data;
using TorveRex.UI.Options.UOC_WebClient;
using static TorveRex.Bizlogic.Golobal;
using TorveRex.UI.PFManage;
using System.Security.AccessControl;
using TorveRex.Bizlogic.CallOa;
using TorveRex.UI.BSManage;
using System.Runtime.Remoting;

namespace TorveRex.UI.CYLETOR
{
    [TBUI("-203",true)]
	class SignTouBiaoFile : TorveRex.UI.GenBiaoShu.SignTouBiaoFile
	{
        protected override void pQZ_Click(object sender, EventArgs e)
        {
            if (TorveRex.Bizlogic.@global.TBContext.Instance.IsSelectedEntity == BasicDB.CAModeSelected.noCheck)
            {
                MsgBox.ShowInformation("请先选择证书认证方式！");
                return;
            }
            //获取列表数据，使用列表数据中的信息，不再获取。
            DataView dvLstData = TBContext.ProjectFileInfo.GetListData();
            if (StepConvert(dvLstData))
            {
                MsgBox.ShowInformation("请先完成全部文档转换！");
                return;
            }

            //判断当前是否仍有文件未加章【pdf文件、blob列值值、法人章/单位章是未读】
            if (!Check1(dvLstData))
                return;

            // Setting RowFilter replaces the previous filter rather than adding to it, so the
            // later filter repeats IsNeedQianZhang<>0 next to isPDFMarked=1.
            dvLstData.RowFilter ="IsNeedQianZhang<>0";

            if (dvLstData.Count.Equals(0))
            {
                MsgBox.ShowInformation("如需签章，可在文件预览中可加盖电了签章或上传签字、盖章扫描件！");
                return;
            }


            dvLstData.RowFilter = "isPDFMarked=1 and IsNeedQianZhang<>0";
            if (dvLstData.Count.Equals(0))
            {
                MsgBox.ShowInformation("文档未转换，请先转换需要签章的文件！");
                return;
            }

            var frm = TBContext.GetExtType<TorveRex.UI.GenBiaoShu.SignfrmViewPDF>(new object[] { dvLstData, TBContext });
            frm.frmHomeBase = this.frmHomeBase;
            frm.IsQianZhang = true;
            frm.Text = "批量签章";
            frm.WindowState = FormWindowState.Maximized;
            // ShowSignCheckNode is on only when the sender's ToString() is exactly
            // "ShowSignCheckNode". A null sender leaves it off.
            frm.ShowSignCheckNode = sender != null && sender.ToString().Equals("ShowSignCheckNode");
            frm.ShowDialog();
            ShowGridData();
        }
        
	}
}
