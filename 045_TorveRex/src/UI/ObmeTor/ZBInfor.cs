/*
 * Fills the project information grid when the view loads, overriding the base ZBInfor Load
 * handler. It reads the first ProjectInfor row, picks four of the six labels by that row's XMType,
 * pairs every label with a project field in a two-column Name/Content table, and binds the table
 * to dgvList. The number row may take its value from ProjectInforEx instead.
 */
using TorveRex.BizLogic;
using LorroLin;
using Alvorio.CtlSkin;
using System;
using System.Data;
using System.Windows.Forms;

namespace TorveRex.UI.ObmeTor
{
    public class ZBInfor:LorroLin.ViewZBFile.ZBInfor
    {
        public override void ZBInfor_Load(object sender, EventArgs e)
        {
            // Without a context there is no project file to query, so the grid is left untouched.
            if (this.TBContext == null)
            {
                return;
            }

            // With generation off, only columns already defined on the grid are shown once the
            // table is bound.
            dgvList.AutoGenerateColumns = false;
            dgvList.Rows.Clear();

            DataTable dtSource = new DataTable();
            dtSource.Columns.Add("Name");
            dtSource.Columns.Add("Content");
            
            // Only row 0 of this view is read, so ProjectInfor must hold at least one row.
            DataView dataView1 = this.TBContext.ProjectFileInfo.ExecuteDataView("select * from ProjectInfor");
            DataView dataView2 = TBContext.ProjectFileInfo.ExecuteDataView("select * from ProjectInforEx where KeyName='企业标段包编号'");

            DataRow dataRow = dtSource.NewRow();
            string name1 = "";
            string name2 = "";
            string leaderOrg = "";
            string owner = "";

            string templateName = "范本名称";
            string templateCode = "范本编号";

            // For example "2" yields the contract labels with 招标人 as owner, while an unknown value
            // falls to default, the same labels as "1".
            switch (dataView1[0]["XMType"].ToString())
            {
                case "1":
                    name1 = "企业标段(包)编号";
                    name2 = "标段名称";
                    owner = "建设单位";
                    leaderOrg = "招标代理";
                    break;
                case "2":
                    name1 = "企业合同段(包)编号";
                    name2 = "合同名称";
                    owner = "招标人";
                    leaderOrg = "招标代理";
                    break;
                case "3":
                    name1 = "企业合同(包)编号";
                    name2 = "合同名称";
                    owner = "建设单位";
                    leaderOrg = "招标代理";
                    break;

                case "4":

                    //如果是资格预审
                    if (TBContext.ProjectFileInfo.CurrentProject.IsZGYS == 1)
                    {
                        name1 = "企业标段(包)编号";
                        name2 = "标段名称";
                        owner = "建设单位";
                        leaderOrg = "招标代理";
                    }
                    else
                    {
                        name1 = "企业分包(包)编号";
                        name2 = "分包名称";
                        owner = "采购人";
                        leaderOrg = "代理机构";
                    }

                    break;
                default:
                    name1 = "企业标段(包)编号";
                    name2 = "标段名称";
                    owner = "建设单位";
                    leaderOrg = "招标代理";
                    break;
            }


            dataRow[0] = name1;
            dataRow[1] = dataView1[0]["GCBH"];
            // KeyValue replaces GCBH only when exactly one matching row exists and the column is
            // present; zero or duplicate rows keep GCBH.
            if (dataView2.ToTable().Rows.Count == 1 && dataView2.ToTable().Columns.Contains("KeyValue"))
            {
                dataRow[1] = dataView2[0]["KeyValue"];
            }
            dtSource.Rows.Add(dataRow);

            dataRow = dtSource.NewRow();
            dataRow[0] = name2;
            dataRow[1] = dataView1[0]["GCMC"];
            dtSource.Rows.Add(dataRow);

            dataRow = dtSource.NewRow();
            dataRow[0] = leaderOrg;
            dataRow[1] = dataView1[0]["ZBDL"];
            dtSource.Rows.Add(dataRow);

            dataRow = dtSource.NewRow();
            dataRow[0] = owner;
            dataRow[1] = dataView1[0]["JSDW"];
            dtSource.Rows.Add(dataRow);

            // Both template rows keep fixed labels whatever XMType is.
            dataRow = dtSource.NewRow();
            dataRow[0] = templateName;
            dataRow[1] = dataView1[0]["UseZBTempName"];
            dtSource.Rows.Add(dataRow);

            dataRow = dtSource.NewRow();
            dataRow[0] = templateCode;
            dataRow[1] = dataView1[0]["UseZBTempCode"];
            dtSource.Rows.Add(dataRow);

            this.dgvList.DataSource = dtSource;
        }

    }
}
