/*
 * Shows the people picked for a bid (construction, general-contract and design leads from
 * QyPMList, and safety officers from QyAQSCList) and saves them when confirmed. On load, each
 * read-only box gets its group's names or ID numbers joined with ";", and an empty group shows an
 * error and closes the form. OK clears the role keys in ProjectInforEx, then writes one numbered
 * key pair per person. Both handlers run their own queries, so they share no state apart from the
 * project database.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;

using AlvorioWinLib.Common;

namespace TorveRex.UI.FenreVik
{
    public partial class frmChooseZCBXMJL : BaseForm
    {
        public frmChooseZCBXMJL()
        {
            InitializeComponent();
        }

        private void Btn_OK_Click(object sender, EventArgs e)
        {
            // One query loads every chosen lead with its myType, and the RowFilter settings below
            // split that single view by role.
            DataView dvUser = TBContext.ProjectFileInfo.ExecuteDataView("select PMName,PMSFZH ,myType from QyPMList  where IsNode=0 and IsChoose=true");
            // Old role keys are removed before new ones are written. Suppose three construction
            // managers were saved before and two are chosen now: without this delete, 施工项目经理3
            // would remain beside the new keys 1 and 2.
            TBContext.ProjectFileInfo.ExecuteNonQuery("Delete From ProjectInforEx where KeyName like '施工项目经理%' or KeyName like '施工项目经理身份证号%' or KeyName like '总承包项目经理%' or KeyName like '总承包项目经理身份证号%' or KeyName like '项目设计负责人%' or KeyName like '项目设计负责人身份证号%' or KeyName like '安全员%' or KeyName like '安全员身份证号%'");
            // Each manager role is numbered from 1. For example, two construction managers get 1
            // and 2, and the first general-contract manager gets 1 again.
            int iCount = 0;
            // The RowFilter is replaced, not combined, so each loop sees only that role's rows
            // from the same view, and iCount starts from zero again for each role.
            dvUser.RowFilter = " myType = 2";
            foreach (DataRowView drvUser in dvUser)
            {
                iCount++;
                TBContext.ProjectFileInfo.SaveProjectExInfor("施工项目经理" + iCount.ToString()
                                , drvUser["PMName"].ToString());
                TBContext.ProjectFileInfo.SaveProjectExInfor("施工项目经理身份证号" + iCount.ToString()
                                , drvUser["PMSFZH"].ToString());
            }

            dvUser.RowFilter = " myType = 1";
            iCount = 0;
            foreach (DataRowView drvUser in dvUser)
            {
                iCount++;
                TBContext.ProjectFileInfo.SaveProjectExInfor("总承包项目经理" + iCount.ToString()
                                , drvUser["PMName"].ToString());
                TBContext.ProjectFileInfo.SaveProjectExInfor("总承包项目经理身份证号" + iCount.ToString()
                                , drvUser["PMSFZH"].ToString());
            }


            dvUser.RowFilter = " myType=3";
            iCount = 0;
            foreach (DataRowView drvUser in dvUser)
            {
                iCount++;
                TBContext.ProjectFileInfo.SaveProjectExInfor("项目设计负责人" + iCount.ToString()
                                , drvUser["PMName"].ToString());
                TBContext.ProjectFileInfo.SaveProjectExInfor("项目设计负责人身份证号" + iCount.ToString()
                                , drvUser["PMSFZH"].ToString());
            }

            // Safety officers come from a different table with their own name and ID columns, so
            // they need a second query.
            dvUser = TBContext.ProjectFileInfo.ExecuteDataView("select RYName,RYSFZH from QyAQSCList  where IsNode=0 and IsChoose=true");
            iCount = 0;
            foreach (DataRowView drvUser in dvUser)
            {
                iCount++;
                TBContext.ProjectFileInfo.SaveProjectExInfor("安全员" + iCount.ToString()
                                , drvUser["RYName"].ToString());
                TBContext.ProjectFileInfo.SaveProjectExInfor("安全员身份号" + iCount.ToString()
                                , drvUser["RYSFZH"].ToString());
            }

                // When the form is shown modally, setting DialogResult closes it and reports OK to
                // the caller after all keys have been saved.
                this.DialogResult = DialogResult.OK;

        }

        private void button2_Click(object sender, EventArgs e)
        {
            // Closes the form without writing anything to ProjectInforEx.
            this.Close();
        }

        private void frmChooseXMJL_Load(object sender, EventArgs e)
        {
            // The loops below append to these boxes, so they are emptied first. Each entry ends
            // with ";", so two managers A and B show as "A;B;".
            TEXTSGXMJL.Text = "";
            TEXTSGXMJLID.Text = "";
            TEXTAQY.Text = "";
            TEXTAQYID.Text = "";
            TEXTZCBXMJL.Text = "";
            TEXTZCBXMJLID.Text = "";
            TEXTSJFZR.Text = "";
            TEXTSJFZRID.Text = "";
            DataView dvUser = TBContext.ProjectFileInfo.ExecuteDataView("select PMName,PMSFZH from QyPMList  where IsNode=0 and myType=2 and IsChoose=true");
            // Each group is checked in turn, and an empty one shows a message naming the page
            // where that role is picked.
            if (dvUser.Count == 0) { MsgBox.ShowError("施工项目经理未挑选，请返回施工项目经理简历表页面挑选！"); this.Close(); }
            foreach (DataRowView drvUser in dvUser)
            {
                TEXTSGXMJL.Text = TEXTSGXMJL.Text + drvUser["PMName"].ToString() + ";";
                TEXTSGXMJLID.Text = TEXTSGXMJLID.Text + drvUser["PMSFZH"].ToString() + ";";
            }

            dvUser = TBContext.ProjectFileInfo.ExecuteDataView("select PMName,PMSFZH from QyPMList  where IsNode=0 and myType = 1 and IsChoose=true");
            if (dvUser.Count == 0) { MsgBox.ShowError("总承包项目经理未挑选，请返回总承包项目经理简历表页面挑选！"); this.Close(); }
            foreach (DataRowView drvUser in dvUser)
            {
                TEXTZCBXMJL.Text = TEXTZCBXMJL.Text + drvUser["PMName"].ToString() + ";";
                TEXTZCBXMJLID.Text = TEXTZCBXMJLID.Text + drvUser["PMSFZH"].ToString() + ";";
            }

            dvUser = TBContext.ProjectFileInfo.ExecuteDataView("select PMName,PMSFZH from QyPMList  where IsNode=0 and myType=3 and IsChoose=true");
            if (dvUser.Count == 0) { MsgBox.ShowError("设计负责人未挑选，请返回项目设计负责人简历表页面挑选！"); this.Close(); }
            foreach (DataRowView drvUser in dvUser)
            {
                TEXTSJFZR.Text = TEXTSJFZR.Text + drvUser["PMName"].ToString() + ";";
                TEXTSJFZRID.Text = TEXTSJFZRID.Text + drvUser["PMSFZH"].ToString() + ";";
            }

            dvUser = TBContext.ProjectFileInfo.ExecuteDataView("select RYName,RYSFZH from QyAQSCList  where IsNode=0 and IsChoose=true");
            if (dvUser.Count == 0) { MsgBox.ShowError("安全员未挑选，请返回项目施工专职安全员基本情况表页面挑选！"); this.Close(); }
            foreach (DataRowView drvUser in dvUser)
            {
                TEXTAQY.Text = TEXTAQY.Text + drvUser["RYName"].ToString() + ";";
                TEXTAQYID.Text = TEXTAQYID.Text + drvUser["RYSFZH"].ToString() + ";";
            }
        }
    }
}
