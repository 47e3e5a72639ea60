/*
 * Customizes the signing page. It adds a batch-convert button and, unless the main form title
 * matches the listed one, a VIP batch-sign button. It converts one node to PDF through a form
 * created from its display type and reports failures through MsgTips dialogs. It opens single-file
 * signing in frmViewPDF and starts batch signing after a chain of checks. ConvertPDF, PDFQZ and
 * pQZ_Click each end their main path with ShowGridData. InitExtFileShowCtl creates a hidden PDF
 * viewer control once, only for the LocalHuGuo CA mode.
 */
using CefSharp.Internals;
using NorvoBex;
using TorveRex.Bizlogic;
using TorveRex.Bizlogic.@global;
using TorveRex.Bizlogic.Common;
using TorveRex.Bizlogic.Component;
using TorveRex.Bizlogic.Helper;
using TorveRex.Bizlogic.PDF;
using static TorveRex.Bizlogic.ProcessEventArgs;
using TorveRex.UI.GenBiaoShu;
using TorveRex.UI.lorvenia;
using AlvorioWinLib.Common;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using static TorveRex.Bizlogic.@global.BasicDB;

namespace TorveRex.UI.IxriRen
{
    using ComFunction = TorveRex.Bizlogic.ComFunction;
    using SignfrmViewPDF = TorveRex.UI.lorvenia.SignfrmViewPDF;

    /// <summary>
    /// Zaltadex override of the signing page, registered under UI code "-203".
    /// </summary>
    [TBUIAttribute("-203", true)]
    public class SignTouBiaoFile : GenBiaoShu.SignTouBiaoFile
    {
        protected override void InitExtFileShowCtl()
        {
            // The control is created only once: a non-null basepdf2, any CA mode other than
            // LocalHuGuo, or the DQYangZhouJava area below skips it.
            if (basepdf2 != null || BasicDB.Instance.CAModeType != EpCAModeType.LocalHuGuo)
                return;
            //扬州自带软件横版公章问题处理
            if (TBContext.DQInfo == "DQYangZhouJava")
                return;
            // If the current PdfOpenType equals OrgPdfOpenType, BZT_PdfOpenType is used instead;
            // otherwise OrgPdfOpenType is used.
            string pdfOpenType = TBContext.BasicDB.OrgPdfOpenType;
            if (TBContext.BasicDB.PdfOpenType.Equals(TBContext.BasicDB.OrgPdfOpenType))
                pdfOpenType = TBContext.BasicDB.BZT_PdfOpenType;
            basepdf2 = new FileShowCtl("1", "", pdfOpenType);
            // Placed far off-screen with zero size, so it is in mainPanel's control tree without
            // being visible.
            basepdf2.Location = new Point(0, -10000);
            basepdf2.Size = new Size(0, 0);
            mainPanel.Controls.Add(basepdf2);
        }
        public override bool OnPrepareOpen()
        {
            this.LeftFlowPanelAddControl("批量转换", this.pConvert_Click);
            // The batch-sign button is added only when the main form title differs from the listed
            // one, and it carries the VIP control type.
            if (TBContext.BasicDB.MainFormTitle != "标桥（江苏省CA互认版）")
            {
                this.LeftFlowPanelAddControl("批量签章", this.pQZ_Click, TBContext.ControlType.VIP);
            }
            return true;
        }
        protected override void ConvertPDF(string FileName, string DisplayType, string FileCatalog)
        {
            #region 通过配置文件转换模块类型

            // The display type is remapped through project config before the form type is chosen,
            // and the mapped value is also given to the instance.
            DisplayType = TBContext.ProjectFileInfo.GetDisplayTypeConfig(DisplayType);

            #endregion

            // A null entry ends the conversion silently, with no progress events and no grid
            // refresh.
            var type = TBContext.FormTypelst[DisplayType];
            if (type == null)
                return;

            // The form is created by reflection and goes through OnPrepareOpen and ShowLoad before
            // ConvertToPDF runs.
            var instance = Activator.CreateInstance(type) as TorveRex.BaseForm;
            instance.TBContext = TBContext;
            instance.IsOnGen = true;
            instance.OpenNodeName = FileName;
            instance.FileCatalog = FileCatalog;
            instance.DisplayType = DisplayType;
            instance.OnPrepareOpen();
            instance.ShowLoad();
            // flag stays true only if ConvertToPDF returns without throwing; each catch shows its
            // own MsgTips dialog and clears it.
            var flag = true;
            try
            {
                TBContext.FireInitProcessBar("转换PDF", 0, 100);
                instance.ConvertToPDF();
            }
            catch (AlvorioLackTechFileException lex)
            {
                Golobal.Log.Error("生成投标文件-技术标存在节点未导入文档", lex);
                // Only the DQXuZhou7.0 area gets the fuller message dictionary with a help link;
                // other areas pass GTech004 and the node data to MsgTips.
                if (TBContext.DQInfo == "DQXuZhou7.0")
                {
                    var dicMsg = new Dictionary<string, string>()
                    {
                        {"MsgCode", "GTech004"},
                        {"MsgTitle", "{{.Env.NodeName}}中还存在节点未导入文档！"},
                        {"NodeName", FileName},
                        {"MsgDesp", "请确认是否每个节点至少导入一份Office办公文档或Pdf文档"},
                        {"NodeList", lex.Message},
                        {"Msgcontent", "{{.Env.NodeList}}"},
                        {"MsgUrl", "https://knowledge.example/question.html?producttype=1&CategoryCode=13&QuestionGuid=39c63393-8ecd-4175-9867-82f082de1c3a"}
                    };
                    new MsgTips(dicMsg).ShowDialog();
                }
                else
                {
                    var dic = new Dictionary<string, string>
                    {
                        {"NodeName", FileName},
                        {"NodeList", lex.Message},
                        {"_solutionTitle", "节点名称："}
                    };
                    new MsgTips("GTech004", dic).ShowDialog();
                }
                flag = false;
            }
            catch (AlvorioLinkTechBookmarkException lex)
            {
                Golobal.Log.Error("生成投标文件-技术标书签未关联", lex);
                var dic = new Dictionary<string, string>
                {
                    {"NodeName", FileName},
                    {"NodeList", lex.Message},
                    {"_solutionTitle", "节点名称："}
                };
                new MsgTips("GTech003", dic).ShowDialog();
                flag = false;
            }
            catch (Exception ex)
            {
                Golobal.Log.Error("生成投标文件-转换失败", ex);
                var dic = new Dictionary<string, string>
                {
                    {"NodeList", FileName},
                    {"Message", ex.Message},
                    {"_solutionTitle", "节点名称："}
                };
                new MsgTips("GZ008", dic).ShowDialog();
                flag = false;
            }
            finally
            {
                // The 100% step and short delay happen only on success, but FireProcessEnd closes
                // the progress bar in every case.
                if (flag)
                {
                    TBContext.FireDoProcess("转换成功", 100m);
                    ComFunction.Delay(10);
                }
                TBContext.FireProcessEnd();
            }
            ShowGridData();
        }
        protected override void PDFQZ(string FileName, string DisplayType, string FileCatalog, string titleName)
        {
            // Signing needs a chosen certificate mode; with none chosen the user is told and
            // nothing opens.
            if (Bizlogic.@global.TBContext.Instance.IsSelectedEntity == BasicDB.CAModeSelected.未选择)
            {
                MsgBox.ShowInformation("请先选择证书认证方式！");
                return;
            }
            if (!TBContext.FormTypelst.ContainsKey(DisplayType))
                return;
            var type = TBContext.FormTypelst[DisplayType];
            if (type == null)
                return;

            // A bare BaseForm holding only the context, node name and catalog is used just to
            // resolve the node's PDF path; an empty path ends here.
            TorveRex.BaseForm inst = new TorveRex.BaseForm()
            {
                TBContext = TBContext,
                OpenNodeName = FileName,
                FileCatalog = FileCatalog,
            };
            string path = inst.GetPDFPath();
            if (string.IsNullOrEmpty(path))
                return;

            frmViewPDF frm = new frmViewPDF()
            {
                FilePath = path,
                OpenNodeName = FileName,
                OpenFileCatalog = FileCatalog,
                TBContext = TBContext,
                IsQianZhang = true,
                ShowInTaskbar = true,
                Text = titleName
            };
            // AfterSign and AfterDelSign handlers are attached before the modal dialog, and the
            // grid is refreshed after it closes.
            frm.AfterSign += cvrtFrm_AfterSign;
            frm.AfterDelSign += cvrtFrm_AfterDelSign;
            frm.StartPosition = FormStartPosition.CenterScreen;
            frm.ShowDialog();
            ShowGridData();
        }
        protected override void pQZ_Click(object sender,EventArgs e)
        {
            if (Bizlogic.@global.TBContext.Instance.IsSelectedEntity == BasicDB.CAModeSelected.未选择)
            {
                MsgBox.ShowInformation("请先选择证书认证方式！");
                return;
            }
            var dtSource = TBContext.ProjectFileInfo.GetListData(false);
            // Checks run in order: a CA mode is chosen, all documents are converted (StepConvert
            // returning true blocks), Check1 passes, at least one row needs a seal, at least one
            // of those is PDF-marked, and the CA type is not QGCAType.
            if (StepConvert(dtSource))
            {
                MsgBox.ShowInformation("请先完成全部文档转换！");
                return;
            }
            if (!Check1(dtSource))
            {
                return;
            }
            dtSource.RowFilter = "IsNeedQianZhang<>0";
            if (dtSource.Count == 0)
            {
                MsgBox.ShowInformation("根据招标文件要求此次投标无需签章！");
                return;
            }
            // This filter stays on dtSource, so the batch form receives only rows that are
            // PDF-marked and need a seal.
            dtSource.RowFilter = "isPDFMarked=1 and IsNeedQianZhang<>0";
            if (dtSource.Count == 0)
            {
                MsgBox.ShowInformation("文档未转换，请先转换需要签章的文件！");
                return;
            }
            if (TBContext.CAContext.GetRecognitionInfo("catype").Equals(TBContext.QGCAType))
            {
                MsgBox.ShowInformation("全国互认CA请逐个文件进行签章！");
                return;
            }
            // A sender whose ToString is "ShowSignCheckNode" turns on ShowSignCheckNode in the
            // batch form; a null sender or the normal button leaves it off.
            var showSignCheckNode= sender != null && sender.ToString().Equals("ShowSignCheckNode");
            ModuleHelper.AddFunsLogByCode(TBContext, "ZZ_001_BASIC_14");
            // The form type comes from GetExtType with the filtered view and the context; the form
            // opens maximized and modal, and the grid is refreshed once it closes.
            var frm = TBContext.GetExtType<SignfrmViewPDF>(dtSource, TBContext);
            frm.frmHomeBase = frmHomeBase;
            frm.IsQianZhang = true;
            // Smart sign is shown only when PreSmartSignType is "2".
            frm.IsShowSmartSign = TBContext.BasicDB.PreSmartSignType == "2";
            frm.IsFloatClick = false;
            frm.Text = "批量签章";
            frm.WindowState = FormWindowState.Maximized;
            frm.ShowSignCheckNode = showSignCheckNode;
            frm.ShowDialog();
            ShowGridData();
        }
    }
}
