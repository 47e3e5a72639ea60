/*
 * Shows the rows currently chosen (IsNode=0 and IsChoose=true) for two roles and, on confirmation,
 * writes them into ProjectInforEx as numbered keys. Which tables, filters and columns are used
 * depends on CurrentProject.UseZBTempCode. The Load handler joins names and ID numbers into the
 * four read-only boxes, and closes the form with an error when a required list is empty.
 * Btn_OK_Click reruns the same template-dependent queries, deletes the old keys and saves new
 * ones. The two handlers read the data separately, so their queries must be kept in step or the
 * saved values will differ from what was shown.
 */
using AlvorioWinLib.Common;
using System;
using System.Data;
using System.Windows.Forms;
using TorveRex.UI;

namespace TorveRex.UI.FenreVik
{
    public partial class frmChooseXMJL : BaseForm
    {
        public frmChooseXMJL()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Rebuilds the saved entries from scratch. The delete runs before any save, so keys left
        /// by an earlier confirmation that had more rows do not remain. Keys are numbered from 1;
        /// for example, two chosen rows give '项目经理1', '项目经理身份证号1', '项目经理2' and '项目经理身份证号2'.
        /// </summary>
        private void Btn_OK_Click(object sender, EventArgs e)
        {
            DataView allRow = TBContext.ProjectFileInfo.ExecuteDataView("select PMName,PMSFZH from QyPMList  where IsNode=0 and IsChoose=true");
            // For template 'JGXZJTGC2019GJY' the first result is discarded and replaced by a query
            // limited to myType = 1 rows.
            if (TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "JGXZJTGC2019GJY")
            {
                allRow = TBContext.ProjectFileInfo.ExecuteDataView("select PMName,PMSFZH from QyPMList  where myType = 1 and IsNode=0 and IsChoose=true");
            }
            // The LIKE prefixes also match the numbered keys. '项目经理%' already matches the
            // '项目经理身份证号' keys, and '安全员%' matches every key that starts with 安全员, including both
            // kinds saved below.
            TBContext.ProjectFileInfo.ExecuteNonQuery("Delete From ProjectInforEx where KeyName like '项目经理%' or KeyName like '项目经理身份证号%' or KeyName like '安全员%' or KeyName like '安全员身份证号%'");
            int i = 0;
            foreach (DataRowView dr in allRow)
            {
                i++;
                TBContext.ProjectFileInfo.SaveProjectExInfor("项目经理" + i.ToString(), dr["PMName"].ToString());
                TBContext.ProjectFileInfo.SaveProjectExInfor("项目经理身份证号" + i.ToString(), dr["PMSFZH"].ToString());
            }
            // The second list comes from a different source per template. 'JGXZJTGC2020LB' takes
            // every chosen QyAQSCList row. 'JGXZJTGC2019GJY' takes myType = 4 rows from QyPMList.
            // Any other template takes only QyAQSCList rows whose HeGeZhengType2 is 'C证'.
            if (TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "JGXZJTGC2020LB")
            {
                allRow = TBContext.ProjectFileInfo.ExecuteDataView("select RYName,RYSFZH from QyAQSCList  where IsNode=0 and IsChoose=true");
            }
            else if (TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "JGXZJTGC2019GJY")
            {
                allRow = TBContext.ProjectFileInfo.ExecuteDataView("select PMName,PMSFZH from QyPMList  where myType = 4 and IsNode=0 and IsChoose=true");
            }
            else
            {
                allRow = TBContext.ProjectFileInfo.ExecuteDataView("select RYName,RYSFZH from QyAQSCList  where IsNode=0 and IsChoose=true and HeGeZhengType2 = 'C证'");
            }
            // Reset so that the second group of keys also starts at 1.
            i = 0;
            // The column names differ by source table (PMName/PMSFZH against RYName/RYSFZH), so
            // this branch must match the query chosen above.
            if (TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "JGXZJTGC2019GJY")
            {
                foreach (DataRowView dr in allRow)
                {
                    i++;
                    TBContext.ProjectFileInfo.SaveProjectExInfor("安全员" + i.ToString(), dr["PMName"].ToString());
                    TBContext.ProjectFileInfo.SaveProjectExInfor("安全员身份号" + i.ToString(), dr["PMSFZH"].ToString());
                }
            }
            else
            {
                foreach (DataRowView dr in allRow)
                {
                    i++;
                    TBContext.ProjectFileInfo.SaveProjectExInfor("安全员" + i.ToString(), dr["RYName"].ToString());
                    TBContext.ProjectFileInfo.SaveProjectExInfor("安全员身份号" + i.ToString(), dr["RYSFZH"].ToString());
                }
            }
            // Setting DialogResult closes a modally shown form and tells the caller that the
            // entries were saved. If a list is empty, nothing is saved for it and OK is still
            // returned.
            this.DialogResult = System.Windows.Forms.DialogResult.OK;
        }

        /// <summary>
        /// Closes the form without changing ProjectInforEx.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// The boxes are cleared first because every row is appended with a trailing ';'. For
        /// example, rows A and B give 'A;B;'.
        /// </summary>
        private void frmChooseXMJL_Load(object sender, EventArgs e)
        {
            textxmjl.Text = "";
            textxmjlid.Text = "";
            textaqy.Text = "";
            textaqyid.Text = "";
            DataView allRow = TBContext.ProjectFileInfo.ExecuteDataView("select PMName,PMSFZH from QyPMList  where IsNode=0 and IsChoose=true");
            if (TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "JGXZJTGC2019GJY")
            {
                allRow = TBContext.ProjectFileInfo.ExecuteDataView("select PMName,PMSFZH from QyPMList  where myType = 1 and IsNode=0 and IsChoose=true");
            }
            // If no project manager is chosen, the form reports an error and closes; the return
            // skips the rest of the load.
            if (allRow.Count == 0)
            {
                MsgBox.ShowError("项目经理未挑选，请返回项目经理简历表页面挑选！");
                this.Close();
                return;
            }
            foreach (DataRowView dr in allRow)
            {
                textxmjl.Text = textxmjl.Text + dr["PMName"].ToString() + ";";
                textxmjlid.Text = textxmjlid.Text + dr["PMSFZH"].ToString() + ";";
            }
            if (TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "JGXZJTGC2020LB")
            {
                allRow = TBContext.ProjectFileInfo.ExecuteDataView("select RYName,RYSFZH from QyAQSCList  where IsNode=0 and IsChoose=true");
            }
            else if (TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "JGXZJTGC2019GJY")
            {
                allRow = TBContext.ProjectFileInfo.ExecuteDataView("select PMName,PMSFZH from QyPMList  where myType = 4 and IsNode=0 and IsChoose=true");
            }
            else
            {
                allRow = TBContext.ProjectFileInfo.ExecuteDataView("select RYName,RYSFZH from QyAQSCList  where IsNode=0 and IsChoose=true and HeGeZhengType2 = 'C证'");
            }
            // An empty second list stops the form only for the default 'C证' query. For
            // 'JGXZJTGC2020LB' and 'JGXZJTGC2019GJY' the safety boxes stay empty and the form
            // stays open.
            if (allRow.Count == 0 && TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode != "JGXZJTGC2020LB" && TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode != "JGXZJTGC2019GJY")
            {
                MsgBox.ShowError("含有C证的安全员未挑选，请返回安全生产考核合格证页面挑选！");
                this.Close();
                return;
            }
            if (TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "JGXZJTGC2019GJY")
            {
                foreach (DataRowView dr in allRow)
                {
                    textaqy.Text = textaqy.Text + dr["PMName"].ToString() + ";";
                    textaqyid.Text = textaqyid.Text + dr["PMSFZH"].ToString() + ";";
                }
            }
            else
            {
                foreach (DataRowView dr in allRow)
                {
                    textaqy.Text = textaqy.Text + dr["RYName"].ToString() + ";";
                    textaqyid.Text = textaqyid.Text + dr["RYSFZH"].ToString() + ";";
                }
            }
        }
    }
}
