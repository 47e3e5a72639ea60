/*
 * Sets up the bid check form for the current project type and decides whether the checks found
 * errors. ShowLoad builds three root nodes in a fixed order: results, tender lists and bid lists.
 * It then adds report nodes under them, passing 0, 1 or 2 to match that root order, and hides or
 * moves summary labels that do not apply to the type. HasError reads the counts shown in two of
 * those labels for type "2", and defers to the base form for every other type. Both methods branch
 * on the same pair of values: XMType and BasicDB.XSDCheckArea.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using TorveRex.Bizlogic;
using static TorveRex.Bizlogic.Golobal;
using TorveRex.Bizlogic.Common;
using NorvoBex;
using Alvorio.ZTB.Core.DataXFFacade;
using Alvorio.Data;
using System.Data.OleDb;
using System.Security.Cryptography;

namespace TorveRex.UI.DorneVik
{
    [TBUIAttribute("-101", true)]
    public class CheckBSForm : TorveRex.UI.GenBiaoShu.CheckBSForm
    {
        public override void ShowLoad()
        {
            leftTree.Nodes.Clear();
            Font fontStyle2 = new Font(leftTree.Font, FontStyle.Bold);

            // For type "2" with XSDCheckArea "0", only the results root is created, and the branch
            // below adds nodes only under index 0.
            bool onlyResultsRoot = TBContext.ProjectFileInfo.CurrentProject.XMType == "2" && TBContext.BasicDB.XSDCheckArea.Equals("0");
            // The trailing spaces in the root captions are part of the text and are not trimmed.
            leftTree.Nodes.Add("清标结果查看  ").NodeFont = fontStyle2;
            if (!onlyResultsRoot)
            {
                leftTree.Nodes.Add("招标清单查看  ").NodeFont = fontStyle2;
                leftTree.Nodes.Add("投标清单查看  ").NodeFont = fontStyle2;
            }

            if (TBContext.ProjectFileInfo.CurrentProject.XMType == "1")
            {
                AddNode("清标结果汇总", "QBHZ", 0);
                AddNode("清单符合性检查", "PingBiao_Eval_QingDanAccordCheck", 0);
                AddNode("清单单价为零一览表", "PingBiao_TB_QingDanItem", 0);
                AddNode("措施项目符合性检查", "PingBiao_Eval_MeasureAccordCheck", 0);
                AddNode("其他项目符合性检查", "PingBiao_Eval_OtherAccordCheck", 0);
                AddNode("取费检查", "PingBiao_Eval_QuFeiCheck", 0);
                AddNode("计算错误检查", "PingBiao_Eval_MathErrors", 0);

                AddNode("分部分项工程清单", "PingBiao_ZB_QingDanItem", 1);
                AddNode("措施项目清单(一)", "PingBiao_ZB_MeasureItem_Main", 1);
                AddNode("措施项目清单(二)", "PingBiao_ZB_MeasureItem", 1);
                AddNode("其他项目清单", "PingBiao_ZB_OtherItem", 1);
                AddNode("暂列金额明细表", "PingBiao_ZB_ZanLieJEMX", 1);
                AddNode("材料暂估单价表", "PingBiao_ZB_CaiLiaoZGMX", 1);
                AddNode("专业工程暂估价表", "PingBiao_ZB_ZhuanYeGCZGJ", 1);
                AddNode("计日工表", "PingBiao_ZB_JiRiGMX", 1);
                AddNode("总承包服务费计价表", "PingBiao_ZB_ZongChengBFWFMX", 1);
                AddNode("发包人供应材料一览表", "PingBiao_ZB_JiaGongCL", 1);
                AddNode("规费、税金项目清单与计价表", "PingBiao_TouBiao_DetailBaoJia", 1);

                AddNode("工程项目总价表", "PingBiao_TouBiao_DetailBaoJia", 2);
                AddNode("单位工程费汇总表", "PingBiao_TB_FywjMx", 2);
                AddNode("分部分项清单计价表", "PingBiao_TB_QingDanItem", 2);
                AddNode("措施项目清单(一)", "PingBiao_TB_Csxm1Mx", 2);
                AddNode("措施项目清单(二)", "PingBiao_TB_MeasureItem", 2);
                AddNode("其他项目清单计价表", "PingBiao_TB_OtherItem", 2);
                AddNode("暂列金额明细表", "PingBiao_TB_ZanLieJEMX", 2);
                AddNode("材料暂估单价表", "PingBiao_TB_CaiLiaoZGMX", 2);
                AddNode("专业工程暂估价表", "PingBiao_TB_ZhuanYeGCZGJMX", 2);
                AddNode("计日工表", "PingBiao_TB_JiRiGMX", 2);
                AddNode("总承包服务费计价表", "PingBiao_TB_ZongChengBFWFMX", 2);
                AddNode("规费、税金项目清单与计价表", "PingBiao_TB_FeiYongWJ", 2);
            }
            else if (TBContext.ProjectFileInfo.CurrentProject.XMType == "2")
            {
                // In this mode the tree shows only the list compliance check and the calculation
                // error check, which are the two counts HasError examines.
                if (TBContext.BasicDB.XSDCheckArea.Equals("0"))
                {
                    AddNode("清单符合性检查", "PingBiao_Eval_QingDanAccordCheck", 0);
                    AddNode("计算错误检查", "PingBiao_Eval_MathErrors", 0);
                }
                else
                {
                    AddNode("清标结果汇总", "QBHZ", 0);
                    AddNode("清单符合性检查", "PingBiao_Eval_QingDanAccordCheck", 0);                    
                    AddNode("计算错误检查", "PingBiao_Eval_MathErrors", 0);

                    AddNode("工程量清单表", "PingBiao_ZB_QingDanItem", 1);
                    AddNode("计日工明细", "PingBiao_ZB_JiRiGMX", 1);
                    AddNode("甲评材料供应一览表", "PingBiao_ZB_JiaGongCL", 1);

                    AddNode("工程项目总价表", "PingBiao_TouBiao_DetailBaoJia", 2);
                    AddNode("工程量清单表", "PingBiao_TB_QingDanItem", 2);
                    AddNode("计日工明细", "PingBiao_TB_JiRiGMX", 2);
                }
                // The four label pairs for the checks this type does not run are hidden.
                label12.Visible = false;
                this.lblQDDJ.Visible = false;
                this.label14.Visible = false;
                this.lblCSXM.Visible = false;
                this.label16.Visible = false;
                this.lblQTXM.Visible = false;
                this.label18.Visible = false;
                this.lblQF.Visible = false;

                // The calculation error pair moves up into the slot of the first hidden pair so
                // the summary has no gap.
                this.label20.Top = label12.Top;
                this.lblJS.Top = lblQDDJ.Top;
            }
            else if (TBContext.ProjectFileInfo.CurrentProject.XMType == "3")
            {
                AddNode("清标结果汇总", "QBHZ", 0);
                AddNode("清单符合性检查", "PingBiao_Eval_QingDanAccordCheck", 0);

                AddNode("分部分项工程清单", "PingBiao_ZB_QingDanItem", 1);

                AddNode("工程项目总价表", "PingBiao_TouBiao_DetailBaoJia", 2);
                AddNode("单位工程费汇总表", "PingBiao_TB_FywjMx", 2);
                AddNode("分部分项清单计价表", "PingBiao_TB_QingDanItem", 2);
                label12.Visible = false;
                this.lblQDDJ.Visible = false;
                this.label14.Visible = false;
                this.lblCSXM.Visible = false;
                this.label16.Visible = false;
                this.lblQTXM.Visible = false;
                this.label18.Visible = false;
                this.lblQF.Visible = false;
                // Type "3" runs no calculation error check, so that pair is hidden as well instead
                // of being moved.
                this.label20.Visible = false;
                this.lblJS.Visible = false;
            }
            else if (TBContext.ProjectFileInfo.CurrentProject.XMType == "5")
            {
                AddNode("清标结果汇总", "QBHZ", 0);
                AddNode("清单符合性检查", "PingBiao_Eval_QingDanAccordCheck", 0);
                AddNode("计算错误检查", "PingBiao_Eval_MathErrors", 0);

                AddNode("工程量清单表", "PingBiao_ZB_QingDanItem", 1);

                AddNode("工程量清单报价表", "PingBiao_TB_QingDanItem", 2);
                label12.Visible = false;
                this.lblQDDJ.Visible = false;
                this.label14.Visible = false;
                this.lblCSXM.Visible = false;
                this.label16.Visible = false;
                this.lblQTXM.Visible = false;
                this.label18.Visible = false;
                this.lblQF.Visible = false;

                this.label20.Top = label12.Top;
                this.lblJS.Top = lblQDDJ.Top;
            }

            leftTree.ExpandAll();
            // The first root is selected before the scroll offset is reset; the selection then
            // moves to that root's first child.
            leftTree.SelectedNode = leftTree.Nodes[0];

            leftTree.AutoScrollOffset = new Point(0, 0);
            // This needs the first root to have a child. Each of types 1, 2, 3 and 5 adds at least
            // one node under index 0.
            leftTree.SelectedNode = leftTree.Nodes[0].Nodes[0];
        }

        public override bool HasError()
        {
            // For type "2" the base check is never called. With XSDCheckArea other than "0", the
            // result is always false.
            if (TBContext.ProjectFileInfo.CurrentProject.XMType.Equals("2"))
            {
                if (TBContext.BasicDB.XSDCheckArea.Equals("0"))
                {
                    // The label holds the error count as text, so any value other than "0" counts
                    // as a failure. The first failing check is logged with the project name and
                    // ends the method.
                    if (this.lblQDFHX.Text != "0")
                    {
                        Log.Info(TBContext.ProjectFileInfo.CurrentProject.XiangMuMC + "清单符合性检查出错");
                        return true;
                    }

                    if (this.lblJS.Text != "0")
                    {
                        Log.Info(TBContext.ProjectFileInfo.CurrentProject.XiangMuMC + "计算错误检查出错");
                        return true;
                    }
                }
                return false;
            }
            else
            {
                return base.HasError();
            }
        }

    }
}
