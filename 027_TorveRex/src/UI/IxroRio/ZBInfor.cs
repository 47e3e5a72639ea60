/*
 * Replaces the base load handler to fill the grid with five label and value rows taken from the
 * first ProjectInfor row. The first three labels depend on the project type XMType, and for type 4
 * also on IsZGYS. The template name and code labels are fixed. Nothing is loaded when TBContext is
 * null.
 */
using TorveRex.Bizlogic;
using TorveRex.UI.Common;
using System;
using System.Data;
using System.Windows.Forms;
using LorroLin.ViewZBFile;

namespace TorveRex.UI.IxroRio
{
    public class ZBInfor : LorroLin.ViewZBFile.ZBInfor
    {
        public override void ZBInfor_Load(object sender, EventArgs e)
        {
            if (this.TBContext == null)
            {
                return;
            }

            // With auto-generation off, binding adds no columns, so only the grid's existing
            // columns show the Name and Content data.
            this.dgvList.AutoGenerateColumns = false;

            this.dgvList.Rows.Clear();

            DataTable dataTable = new DataTable();
            dataTable.Columns.Add("Name");
            dataTable.Columns.Add("Content");
            DataView dataView;

            // Only the first row is read, so the code expects ProjectInfor to hold at least one
            // row.
            dataView = TBContext.ProjectFileInfo.ExecuteDataView("select * from ProjectInfor");

            DataRow dr = dataTable.NewRow();
            string treeName = "";
            string projectName = "";
            string developmentName = "";
            string zbTempName = "范本名称";
            string zbTempCode = "范本编号";

            //项目类型(XMType):0:施工总承包,1:工程总承包,2:施工和监理一体化,3:工程总承包和全过程咨询 4：政府采购
            switch (dataView[0]["XMType"].ToString())
            {
                // Type 4 picks one of two label sets by IsZGYS. Types 1 and 0, and any unknown
                // value, share the default labels.
                case "4":
                    if (TBContext.ProjectFileInfo.CurrentProject.IsZGYS == 1)
                    {
                        treeName = "标段编号";
                        projectName = "标段名称";
                        developmentName = "建设单位";
                    }
                    else
                    {
                        treeName = "分包编号";
                        projectName = "分包名称";
                        developmentName = "采购人";
                    }
                    break;
                case "2":
                    treeName = "合同段";
                    projectName = "合同名称";
                    developmentName = "招标人";
                    break;
                case "3":
                    treeName = "合同编号";
                    projectName = "合同名称";
                    developmentName = "建设单位";
                    break;
                case "1":
                    treeName = "标段编号";
                    projectName = "标段名称";
                    developmentName = "建设单位";
                    break;
                default:
                    treeName = "标段编号";
                    projectName = "标段名称";
                    developmentName = "建设单位";
                    break;
            }

            // The rows come in a fixed order: number (GCBH), name (GCMC), unit (JSDW), template
            // name and template code.
            dr[0] = treeName;
            dr[1] = dataView[0]["GCBH"];
            dataTable.Rows.Add(dr);

            dr = dataTable.NewRow();
            dr[0] = projectName;
            dr[1] = dataView[0]["GCMC"];
            dataTable.Rows.Add(dr);

            dr = dataTable.NewRow();

            dr[0] = developmentName;
            dr[1] = dataView[0]["JSDW"];
            dataTable.Rows.Add(dr);

            dr = dataTable.NewRow();
            dr[0] = zbTempName;
            dr[1] = dataView[0]["UseZBTempName"];
            dataTable.Rows.Add(dr);

            dr = dataTable.NewRow();
            dr[0] = zbTempCode;
            dr[1] = dataView[0]["UseZBTempCode"];
            dataTable.Rows.Add(dr);

            this.dgvList.DataSource = dataTable;
        }
    }
}
