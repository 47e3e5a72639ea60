/*
 * Shows and, on confirmation, saves the chosen chief supervising engineer rows (IsNode=0 and
 * IsChoose=true). The source table, columns and key names all depend on
 * CurrentProject.UseZBTempCode. The Load handler joins names, ID numbers and, for
 * 'JGXZJTJL2017GG', the JLYZGZSBH column into read-only boxes. Btn_OK_Click repeats the query,
 * clears the matching ProjectInforEx keys and saves numbered entries. A template that matches none
 * of the checks falls back to all chosen QyZJLGCSList rows.
 */
using AlvorioWinLib.Common;
using System;
using System.Data;
using System.Windows.Forms;
using TorveRex.UI;

namespace TorveRex.UI.FenreVik
{
    public partial class frmChooseXMZJ : BaseForm
    {
        public frmChooseXMZJ()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Query choice: 'JGXZJTJL2020' and 'JGXZJTJL2017GG' limit QyZJLGCSList to mytype = 0.
        /// 'JGXZJTJL2020GJY' reads mytype = 1 rows of QyPMList instead. Any other template keeps
        /// the first, unfiltered query.
        /// </summary>
        private void Btn_OK_Click(object sender, EventArgs e)
        {
            DataView allRow = TBContext.ProjectFileInfo.ExecuteDataView("select Name,SFZH,JLYZGZSBH from QyZJLGCSList  where IsNode=0 and IsChoose=true");
            if (TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode=="JGXZJTJL2020")
            {
                allRow = TBContext.ProjectFileInfo.ExecuteDataView("select Name,SFZH from QyZJLGCSList  where IsNode=0 and mytype = 0 and IsChoose=true");
            }
            else if (TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "JGXZJTJL2017GG")
            {
                allRow = TBContext.ProjectFileInfo.ExecuteDataView("select Name,JLYZGZSBH,SFZH from QyZJLGCSList  where IsNode=0 and mytype = 0 and IsChoose=true");
            }
            else if (TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "JGXZJTJL2020GJY")
            {
                allRow = TBContext.ProjectFileInfo.ExecuteDataView("select PMName,PMSFZH from QyPMList  where IsNode=0 and mytype = 1 and IsChoose=true");
            }
            // The delete covers all four key families written below, so switching templates does
            // not leave keys with the old names behind. '总监理工程师%' also matches the '总监理工程师身份证号'
            // keys.
            TBContext.ProjectFileInfo.ExecuteNonQuery("Delete From ProjectInforEx where KeyName like '总监理工程师%' or KeyName like '总监理工程师身份证号%' or KeyName like '注册监理工程师注册证书号%' or KeyName like '项目总监理工程师%'");
            int i = 0;
            // Keys are numbered from 1, one number per row. For example, under 'JGXZJTJL2017GG'
            // two rows write three keys each, ending with '注册监理工程师注册证书号2'.
            foreach (DataRowView dr in allRow)
            {
                i++;
                // Only 'JGXZJTJL2020' uses the '项目总监理工程师' prefix. 'JGXZJTJL2020GJY' must read
                // PMName/PMSFZH because only its QyPMList query returns those columns.
                if (TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "JGXZJTJL2020")
                {
                    TBContext.ProjectFileInfo.SaveProjectExInfor("项目总监理工程师" + i.ToString(), dr["Name"].ToString());
                    TBContext.ProjectFileInfo.SaveProjectExInfor("项目总监理工程师身份证号" + i.ToString(), dr["SFZH"].ToString());
                }
                else if (TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "JGXZJTJL2020GJY")
                {
                    TBContext.ProjectFileInfo.SaveProjectExInfor("总监理工程师" + i.ToString(), dr["PMName"].ToString());
                    TBContext.ProjectFileInfo.SaveProjectExInfor("总监理工程师身份证号" + i.ToString(), dr["PMSFZH"].ToString());
                }
                else if (TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "JGXZJTJL2017GG")
                {
                    TBContext.ProjectFileInfo.SaveProjectExInfor("总监理工程师" + i.ToString(), dr["Name"].ToString());
                    TBContext.ProjectFileInfo.SaveProjectExInfor("总监理工程师身份证号" + i.ToString(), dr["SFZH"].ToString());
                    TBContext.ProjectFileInfo.SaveProjectExInfor("注册监理工程师注册证书号" + i.ToString(), dr["JLYZGZSBH"].ToString());
                }
                else
                {
                    TBContext.ProjectFileInfo.SaveProjectExInfor("总监理工程师" + i.ToString(), dr["Name"].ToString());
                    TBContext.ProjectFileInfo.SaveProjectExInfor("总监理工程师身份证号" + i.ToString(), dr["SFZH"].ToString());
                }
            }
            // DialogResult.OK closes a modally shown form and tells the caller that saving
            // finished.
            this.DialogResult = System.Windows.Forms.DialogResult.OK;
        }

        private void button2_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Every row appends its value plus ';' to the boxes, so they are cleared first. For
        /// example, two rows 'A' and 'B' give 'A;B;'.
        /// </summary>
        private void frmChooseXMJL_Load(object sender, EventArgs e)
        {
            textxmjl.Text = "";
            textxmjlid.Text = "";
            DataView allRow = TBContext.ProjectFileInfo.ExecuteDataView("select Name,SFZH,JLYZGZSBH from QyZJLGCSList  where IsNode=0 and IsChoose=true");
            if (TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "JGXZJTJL2020")
            {
                allRow = TBContext.ProjectFileInfo.ExecuteDataView("select Name,SFZH from QyZJLGCSList  where IsNode=0 and mytype = 0 and IsChoose=true");
            }
            // The certificate label and box start hidden in the designer; they are shown only for
            // this template, whose query selects JLYZGZSBH.
            if (TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "JGXZJTJL2017GG")
            {
                allRow = TBContext.ProjectFileInfo.ExecuteDataView("select Name,JLYZGZSBH,SFZH from QyZJLGCSList  where IsNode=0 and mytype = 0 and IsChoose=true");
                textxmjlzs.Visible = true;
                xmjlzs.Visible = true;
            }
            if (TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "JGXZJTJL2020GJY")
            {
                allRow = TBContext.ProjectFileInfo.ExecuteDataView("select PMName,PMSFZH from QyPMList  where IsNode=0 and mytype = 1 and IsChoose=true");
            }
            // An empty result shows an error and requests that the form close.
            if (allRow.Count == 0)
            {
                MsgBox.ShowError("项目总监未挑选，请返回总监理工程师页面挑选！");
                this.Close();
            }
            // The columns read must match the query chosen above: PMName/PMSFZH for the QyPMList
            // source, Name/SFZH for the others.
            if (TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "JGXZJTJL2020GJY")
            {
                foreach (DataRowView dr in allRow)
                {
                    textxmjl.Text = textxmjl.Text + dr["PMName"].ToString() + ";";
                    textxmjlid.Text = textxmjlid.Text + dr["PMSFZH"].ToString() + ";";
                }
            }
            else
            {
                foreach (DataRowView dr in allRow)
                {
                    textxmjl.Text = textxmjl.Text + dr["Name"].ToString() + ";";
                    // JLYZGZSBH is read only under 'JGXZJTJL2017GG'. The 'JGXZJTJL2020' query does
                    // not return that column.
                    if (TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "JGXZJTJL2017GG")
                    {
                        textxmjlzs.Text = textxmjlzs.Text + dr["JLYZGZSBH"].ToString() + ";";
                    }
                    textxmjlid.Text = textxmjlid.Text + dr["SFZH"].ToString() + ";";
                }
            }
        }
    }
}
