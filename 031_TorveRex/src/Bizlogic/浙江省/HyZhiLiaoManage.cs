/*
 * Builds the columns and titles of a selection grid for one area and template. When the current
 * project's area name and template code both match, it sets up a fixed column layout for the
 * QyXMManageList table (material code A3) and assigns the titles itself. In every other case it
 * hands the work to the base class. InitGrid starts from the material code and yields the table
 * name, while InitGrid2 starts from the table name and yields the code. Columns are appended to
 * the grid passed in and never cleared, so calling either method twice on one grid adds the
 * columns twice.
 */
using TorveRex.Bizlogic.浙江省.BIZLogic.Upload;
using TorveRex.Bizlogic.浙江省.BIZLogic.Views;
using System;
using System.Data.SqlClient;
using System.Windows.Forms;
using AlvorioWinLib.Common;
using Alvorio.Controls;
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using CBSPMWeb.Common;
using CBSPMWeb.Service.Business.MarkDataAcceptService;

using Alvorio.ZTB.Core;
using TorveRex.Bizlogic.浙江省.BIZLogic;
using TorveRex.UI.MiriRix;

using Alvorio.Data;
using Microsoft.Win32;
using System.Net.Sockets;
using TorveRex.PlugIn.Windows;

namespace TorveRex.Bizlogic.浙江省
{
    internal class HyZhiLiaoManage : TorveRex.Bizlogic.HyZhiLiaoManage
    {
        /// <summary>
        /// CLBM selects the material. TableName, Title and DetailTitle are out parameters, which C#
        /// requires to be assigned on every path, so this branch must set all three before it
        /// returns.
        /// </summary>
        public override void InitGrid(string CLBM, out string TableName, DataGridView dgBasicInfo, out string Title, out string DetailTitle)
        {
            // All three conditions must hold. The comparisons are exact and case-sensitive, so the
            // template code must match character for character, including its full-width
            // parentheses.
            if (this.TBContext.ProjectFileInfo.CurrentProject.AreaName == "DQAnJiNew" && this.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "ANBZSHFB（S）" && CLBM == "A3")
            {
                // The checkbox column is added first and is the only column not marked read-only.
                // It is bound to IsChoose so the user can tick rows.
                DataGridViewCheckBoxColumn checkbox = new DataGridViewCheckBoxColumn();
                checkbox.DataPropertyName = "IsChoose";
                checkbox.HeaderText = "选择";
                checkbox.Width = 50;
                dgBasicInfo.Columns.Add(checkbox);

                TableName = "QyXMManageList";
                Title = "项目管理机构组成表";
                DetailTitle = "您已提交到企业诚信库的【项目管理机构组成表明细】如下";

                DataGridViewTextBoxColumn Name = new DataGridViewTextBoxColumn();
                Name.DataPropertyName = "Name";
                Name.HeaderText = "姓名";
                Name.ReadOnly = true;
                Name.Width = 100;
                // Fill lets the name column take up any spare grid width, while the other columns
                // keep their fixed widths.
                Name.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                dgBasicInfo.Columns.Add(Name);

                // The RYType column appears only in this grid; InitGrid2 leaves it out.
                DataGridViewTextBoxColumn Type = new DataGridViewTextBoxColumn();
                Type.DataPropertyName = "RYType";
                Type.HeaderText = "资格序列";
                Type.ReadOnly = true;
                Type.Width = 80;
                dgBasicInfo.Columns.Add(Type);

                DataGridViewTextBoxColumn ZhiWu = new DataGridViewTextBoxColumn();
                ZhiWu.DataPropertyName = "ZhiWu";
                ZhiWu.HeaderText = "职务";
                ZhiWu.ReadOnly = true;
                ZhiWu.Width = 80;
                dgBasicInfo.Columns.Add(ZhiWu);

                DataGridViewTextBoxColumn ZhiChen = new DataGridViewTextBoxColumn();
                ZhiChen.DataPropertyName = "ZhiChen";
                ZhiChen.HeaderText = "职称";
                ZhiChen.ReadOnly = true;
                ZhiChen.Width = 100;
                dgBasicInfo.Columns.Add(ZhiChen);

                DataGridViewTextBoxColumn ZhengShuMingCheng = new DataGridViewTextBoxColumn();
                ZhengShuMingCheng.DataPropertyName = "ZhengShuMingCheng";
                ZhengShuMingCheng.HeaderText = "证书名称";
                ZhengShuMingCheng.ReadOnly = true;
                ZhengShuMingCheng.Width = 100;
                // The column is bound but hidden, so its value stays in the row data without being
                // shown.
                ZhengShuMingCheng.Visible = false;
                dgBasicInfo.Columns.Add(ZhengShuMingCheng);

                DataGridViewTextBoxColumn DanWei = new DataGridViewTextBoxColumn();
                DanWei.DataPropertyName = "DanWeiName";
                DanWei.HeaderText = "所在单位";
                DanWei.ReadOnly = true;
                DanWei.Width = 143;
                dgBasicInfo.Columns.Add(DanWei);

                DataGridViewTextBoxColumn Date1 = new DataGridViewTextBoxColumn();
                // This is the only column given a Name as well as a DataPropertyName, so it can be
                // found by name in the Columns collection, unlike the others.
                Date1.Name = "shdate";
                Date1.DataPropertyName = "shdate";
                Date1.HeaderText = "审核通过时间";
                Date1.ReadOnly = true;
                Date1.Width = 100;
                dgBasicInfo.Columns.Add(Date1);


            }


            else
                base.InitGrid(CLBM, out TableName, dgBasicInfo, out Title, out DetailTitle);
        }
        /// <summary>
        /// Mirrors InitGrid in the other direction: the table name is the input and CLBM is the
        /// output, set to A3 for QyXMManageList. The column set differs from InitGrid: there is no
        /// RYType column and no Fill sizing, ZhiWu is 90 wide instead of 80, and DanWei is 250 wide
        /// instead of 143.
        /// </summary>
        public override void InitGrid2(out string CLBM, string TableName, DataGridView dgBasicInfo, out string Title, out string DetailTitle)
        {
            // The area and template conditions are the same as in InitGrid, but the third test
            // here is on the table name rather than the code.
            if (this.TBContext.ProjectFileInfo.CurrentProject.AreaName == "DQAnJiNew" && this.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "ANBZSHFB（S）" && TableName == "QyXMManageList")
            {
                DataGridViewCheckBoxColumn checkbox = new DataGridViewCheckBoxColumn();
                checkbox.DataPropertyName = "IsChoose";
                checkbox.HeaderText = "选择";
                checkbox.Width = 50;
                dgBasicInfo.Columns.Add(checkbox);

                CLBM = "A3";
                Title = "项目管理机构组成表";
                DetailTitle = "您已提交到企业诚信库的【项目管理机构组成表明细】如下";

                DataGridViewTextBoxColumn Name = new DataGridViewTextBoxColumn();
                Name.DataPropertyName = "Name";
                Name.HeaderText = "姓名";
                Name.ReadOnly = true;
                Name.Width = 100;
                dgBasicInfo.Columns.Add(Name);

                DataGridViewTextBoxColumn ZhiWu = new DataGridViewTextBoxColumn();
                ZhiWu.DataPropertyName = "ZhiWu";
                ZhiWu.HeaderText = "职务";
                ZhiWu.ReadOnly = true;
                ZhiWu.Width = 90;
                dgBasicInfo.Columns.Add(ZhiWu);

                DataGridViewTextBoxColumn ZhiChen = new DataGridViewTextBoxColumn();
                ZhiChen.DataPropertyName = "ZhiChen";
                ZhiChen.HeaderText = "职称";
                ZhiChen.ReadOnly = true;
                ZhiChen.Width = 100;
                dgBasicInfo.Columns.Add(ZhiChen);

                DataGridViewTextBoxColumn ZhengShuMingCheng = new DataGridViewTextBoxColumn();
                ZhengShuMingCheng.DataPropertyName = "ZhengShuMingCheng";
                ZhengShuMingCheng.HeaderText = "证书名称";
                ZhengShuMingCheng.ReadOnly = true;
                ZhengShuMingCheng.Width = 100;
                ZhengShuMingCheng.Visible = false;
                dgBasicInfo.Columns.Add(ZhengShuMingCheng);

                DataGridViewTextBoxColumn DanWei = new DataGridViewTextBoxColumn();
                DanWei.DataPropertyName = "DanWeiName";
                DanWei.HeaderText = "所在单位";
                DanWei.ReadOnly = true;
                DanWei.Width = 250;
                dgBasicInfo.Columns.Add(DanWei);

                DataGridViewTextBoxColumn Date1 = new DataGridViewTextBoxColumn();
                Date1.Name = "shdate";
                Date1.DataPropertyName = "shdate";
                Date1.HeaderText = "审核通过时间";
                Date1.ReadOnly = true;
                Date1.Width = 100;
                dgBasicInfo.Columns.Add(Date1);


            }
            else
                base.InitGrid2(out CLBM, TableName, dgBasicInfo, out Title, out DetailTitle);
        }
    }
}
