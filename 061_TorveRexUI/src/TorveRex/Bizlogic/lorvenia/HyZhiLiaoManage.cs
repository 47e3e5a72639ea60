/*
 * Maps enterprise credit-library material codes (CLBM values such as A0 or A5) to the tables that
 * hold their records. It builds the matching read-only DataGridView layouts, and follows the
 * chosen records to report or collect their attachment rows. InitGrid goes from a code to a table
 * and column set, and InitGrid2 goes from a table back to a code; both append columns to the grid
 * they are given. GetZhiliaoUpInfo chains GetTableNameByCLBM into GetMainInfoField to find each
 * code's table and label column, then walks that table's rows by IsNode level (0, 1, 2), joined on
 * Guid and Type. GetAllScanFileID follows the same level chain across fifteen tables in one SQL
 * query, and several layouts change with the current project's AreaName, XMType or UseZBTempCode.
 */
using TorveRex.Bizlogic.@global;
using System;
using System.Data;
using System.Windows.Forms;

namespace TorveRex.Bizlogic.lorvenia
{
    /// <summary>
    /// Derives from the class of the same name in the parent namespace and overrides its
    /// GetAllScanFileID. InitGrid and InitGrid2 are virtual, so a further subclass can replace
    /// either layout without touching the code-to-table maps.
    /// </summary>
    public class HyZhiLiaoManage : TorveRex.Bizlogic.HyZhiLiaoManage
    {

        /// <summary>
        /// Returns the column whose value labels one top-level record in the messages built by
        /// GetZhiliaoUpInfo: a person's name, a year, a project name or an item name. The switch is
        /// exact and case-sensitive, so "qypmlist" falls to the default. A null name also matches
        /// no case and yields "".
        /// </summary>
        public string GetMainInfoField(string tableName)
        {
            switch (tableName)
            {
                case "QyAQSCList":
                    return "RYName";

                // Financial rows are labelled by their year, so a message line reads as the year
                // followed by 的 and the names of the categories that lack attachments.
                case "QyCaiWuList":
                    return "Year";

                case "QyPMList":
                    return "PMName";

                case "QyQiTaList":
                    return "ZhengName";

                case "QyQtTBCLZMList":
                    return "MC";

                // The litigation table is labelled by its remark text, so the whole remark becomes
                // the label in front of 的 in a report line.
                case "QySuSongList":
                    return "Remark";

                // Several tables share the MC column as their label. For them the select in
                // GetZhiliaoUpInfo names MC twice, once as the child category name and once as the
                // record label.
                case "QyXinYongList":
                    return "MC";

                case "QyXinYuList":
                    return "MC";

                case "QyXMManageList":
                    return "Name";

                case "QyYeJiList":
                    return "XmName";

                case "QyZaiJianXMList":
                    return "XMMC";

                case "QyZCZJSList":
                    return "Name";

                case "QyZJLGCSList":
                    return "Name";

                case "QyZiZhiList":
                    return "MC";
                case "QyRenYuanZiZhiList":
                    return "MC";
                // Each table name GetTableNameByCLBM can return has a case above, so
                // GetZhiliaoUpInfo reaches this empty default only if the two maps drift apart.
                // Add a case here whenever a table is added there.
                default:
                    return "";
            }



        }

        /// <summary>
        /// Translates a material code into its storage table by exact, case-sensitive comparison,
        /// and the first match wins. The map is many-to-one: A1, A15 and A16 all give QyPMList.
        /// A13, A14, any other code and null give "", because == against a null string is simply
        /// false.
        /// </summary>
        public string GetTableNameByCLBM(string CLBM)
        {
            // A0 is the bidder's basic information and is stored in the same table that
            // GetMainInfoField labels by MC.
            if (CLBM == "A0")
            {
                return "QyXinYongList";
            }
            if (CLBM == "A1")
            {
                return "QyPMList";
            }
            if (CLBM == "A2")
            {
                return "QyAQSCList";
            }
            if (CLBM == "A3")
            {
                return "QyXMManageList";
            }
            if (CLBM == "A4")
            {
                return "QyZCZJSList";
            }
            if (CLBM == "A5")
            {
                return "QyYeJiList";
            }
            if (CLBM == "A6")
            {
                return "QyCaiWuList";
            }
            if (CLBM == "A7")
            {
                return "QyXinYuList";
            }
            if (CLBM == "A8")
            {
                return "QySuSongList";
            }
            if (CLBM == "A9")
            {
                return "QyZaiJianXMList";
            }
            if (CLBM == "A10")
            {
                return "QyQiTaList";
            }
            if (CLBM == "A11")
            {
                return "QyZJLGCSList";
            }
            if (CLBM == "A12")
            {
                return "QyQtTBCLZMList";
            }
            // A15 and A16 share the project-manager table with A1. The reverse lookup in InitGrid2
            // can therefore only ever return A1 for QyPMList.
            if (CLBM == "A16")
                return "QyPMList";
            if (CLBM == "A15")
                return "QyPMList";
            if (CLBM == "A17")
                return "QyZiZhiList";
            if (CLBM == "A18")
                return "QyRenYuanZiZhiList";
            // An empty result is the signal GetZhiliaoUpInfo checks to skip a code entirely. A
            // code listed in NetZiLiao but absent here produces no report lines.
            return "";
        }

        /// <summary>
        /// Appends columns for one material code to dgBasicInfo and returns, through the out
        /// parameters, the table to load plus two caption strings. Existing columns are not
        /// cleared, so calling it twice on the same grid doubles the layout. Every text column is
        /// read-only and binds by DataPropertyName to a field of the same name in the bound data.
        /// Each known code ends in its own return, and unknown codes end at the fallback that
        /// blanks all three outputs.
        /// </summary>
        public virtual void InitGrid(string CLBM, out string TableName,
            DataGridView dgBasicInfo, out string Title, out string DetailTitle)
        {
            //选择
            DataGridViewCheckBoxColumn CheckColumn = new DataGridViewCheckBoxColumn();
            // The checkbox reads and writes each row's IsChoose field, the same flag
            // GetZhiliaoUpInfo and GetAllScanFileID filter on to decide which records count as
            // chosen. It is the only column here not marked ReadOnly.
            CheckColumn.DataPropertyName = "IsChoose";
            CheckColumn.HeaderText = "选择";
            CheckColumn.Width = 50;
            // Added before any code test, so the checkbox is always column 0, even for an unknown
            // code whose layout otherwise stays empty.
            dgBasicInfo.Columns.Add(CheckColumn);
            //投标人基本信息
            if (CLBM == "A0")
            {
                // The three out values are assigned first in every branch. C# requires each out
                // parameter to be set before any return.
                TableName = "QyXinYongList";
                Title = "投标人基本信息";
                DetailTitle = "您已提交到企业诚信库的【投标人基本信息明细】如下";
                DataGridViewTextBoxColumn DWNameColumn = new DataGridViewTextBoxColumn();
                DWNameColumn.DataPropertyName = "DWName";
                DWNameColumn.HeaderText = "单位名称";
                DWNameColumn.ReadOnly = true;
                DWNameColumn.Width = 250;
                // Fill makes this column absorb whatever grid width the fixed-width columns leave,
                // so the company name widens with the window while the other columns keep their
                // set widths.
                DWNameColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                dgBasicInfo.Columns.Add(DWNameColumn);

                DataGridViewTextBoxColumn FaDingDBRColumn = new DataGridViewTextBoxColumn();
                FaDingDBRColumn.DataPropertyName = "FaDingDBR";
                FaDingDBRColumn.HeaderText = "法定代表人";
                FaDingDBRColumn.ReadOnly = true;
                FaDingDBRColumn.Width = 100;
                dgBasicInfo.Columns.Add(FaDingDBRColumn);

                // The technical-lead column is left out only when the current project's area is
                // DQYiXingX. Every other area gets five text columns here instead of four.
                // InitGrid2 adds this column without the area test.
                if (TBContext.ProjectFileInfo.CurrentProject.AreaName != "DQYiXingX")
                {
                    DataGridViewTextBoxColumn JiShuFuZeRenColumn = new DataGridViewTextBoxColumn();
                    JiShuFuZeRenColumn.DataPropertyName = "JiShuFuZeRen";
                    JiShuFuZeRenColumn.HeaderText = "技术负责人";
                    JiShuFuZeRenColumn.ReadOnly = true;
                    JiShuFuZeRenColumn.Width = 100;
                    dgBasicInfo.Columns.Add(JiShuFuZeRenColumn);
                }


                // Binds the YingYeZHiZHaoHao field; the variable name spells it differently, but
                // only DataPropertyName matters for binding.
                DataGridViewTextBoxColumn YinYeZHiZHaoHaoColumn = new DataGridViewTextBoxColumn();
                YinYeZHiZHaoHaoColumn.DataPropertyName = "YingYeZHiZHaoHao";
                YinYeZHiZHaoHaoColumn.HeaderText = "营业证号";
                YinYeZHiZHaoHaoColumn.ReadOnly = true;
                YinYeZHiZHaoHaoColumn.Width = 100;
                dgBasicInfo.Columns.Add(YinYeZHiZHaoHaoColumn);


                DataGridViewTextBoxColumn shdateCommc = new DataGridViewTextBoxColumn();
                // shdate is the only column in any layout that is given a Name, so callers can
                // reach it as Columns["shdate"]. Every other column can only be found by index or
                // DataPropertyName.
                shdateCommc.Name = "shdate";
                shdateCommc.DataPropertyName = "shdate";
                shdateCommc.HeaderText = "审核通过时间";
                shdateCommc.ReadOnly = true;
                shdateCommc.Width = 100;
                dgBasicInfo.Columns.Add(shdateCommc);
                // Returning here keeps execution away from the fallback at the end of the method,
                // which would overwrite TableName, Title and DetailTitle with empty strings.
                return;
            }

            // Project-manager layout. A15 and A16 later reuse the same table and the same five
            // text fields under different captions.
            if (CLBM == "A1")
            {
             
                TableName = "QyPMList";
                Title = "项目经理资料表";
                DetailTitle = "您已提交到企业诚信库的【项目经理资料表明细】如下";
                DataGridViewTextBoxColumn nameColumn = new DataGridViewTextBoxColumn();
                nameColumn.DataPropertyName = "PMName";
                nameColumn.HeaderText = "姓名";
                nameColumn.ReadOnly = true;
                nameColumn.Width = 100;
                // The name column is the Fill column for A1. In the A15 and A16 copies of this
                // layout no column fills.
                nameColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                dgBasicInfo.Columns.Add(nameColumn);

                // Despite its variable name, this column shows the PmAge field under the age
                // header.
                DataGridViewTextBoxColumn zhiWuColumn1 = new DataGridViewTextBoxColumn();
                zhiWuColumn1.DataPropertyName = "PmAge";
                zhiWuColumn1.HeaderText = "年龄";
                zhiWuColumn1.ReadOnly = true;
                zhiWuColumn1.Width = 90;
                dgBasicInfo.Columns.Add(zhiWuColumn1);

                DataGridViewTextBoxColumn zhiWuColumn = new DataGridViewTextBoxColumn();
                zhiWuColumn.DataPropertyName = "PMZhiWu";
                zhiWuColumn.HeaderText = "职务";
                zhiWuColumn.ReadOnly = true;
                zhiWuColumn.Width = 100;
                dgBasicInfo.Columns.Add(zhiWuColumn);

                DataGridViewTextBoxColumn PMZhiChenColumn = new DataGridViewTextBoxColumn();
                PMZhiChenColumn.DataPropertyName = "PMZhiChen";
                PMZhiChenColumn.HeaderText = "职称";
                PMZhiChenColumn.ReadOnly = true;
                PMZhiChenColumn.Width = 100;
                dgBasicInfo.Columns.Add(PMZhiChenColumn);

                DataGridViewTextBoxColumn DanWeiNameColumn = new DataGridViewTextBoxColumn();
                DanWeiNameColumn.DataPropertyName = "DanWeiName";
                DanWeiNameColumn.HeaderText = "所在单位";
                DanWeiNameColumn.ReadOnly = true;
                // The unit-name column is 143 wide in every layout that has one, and sits just
                // before the approval-time column when that column exists.
                DanWeiNameColumn.Width = 143;
                dgBasicInfo.Columns.Add(DanWeiNameColumn);
                DataGridViewTextBoxColumn shdateCommc = new DataGridViewTextBoxColumn();
                shdateCommc.Name = "shdate";
                shdateCommc.DataPropertyName = "shdate";
                shdateCommc.HeaderText = "审核通过时间";
                shdateCommc.ReadOnly = true;
                shdateCommc.Width = 100;
                dgBasicInfo.Columns.Add(shdateCommc);
                return;
            }

            // Safety-production certificate layout. Its fields carry an RY prefix (RYName, RYAge,
            // RYZhiWu, RYZhiChen), and its detail caption omits the credit-library wording used by
            // the other codes.
            if (CLBM == "A2")
            {
                TableName = "QyAQSCList";
                Title = "安全生产考核合格证";
                DetailTitle = "您已提交的【安全生产考核合格证明细】如下";
                DataGridViewTextBoxColumn RYNameColumn = new DataGridViewTextBoxColumn();
                RYNameColumn.DataPropertyName = "RYName";
                RYNameColumn.HeaderText = "姓名";
                RYNameColumn.ReadOnly = true;
                RYNameColumn.Width = 100;
                // RYName is both the fill column here and the label column GetMainInfoField
                // returns for QyAQSCList.
                RYNameColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                dgBasicInfo.Columns.Add(RYNameColumn);

                DataGridViewTextBoxColumn RYAgeColumn = new DataGridViewTextBoxColumn();
                RYAgeColumn.DataPropertyName = "RYAge";
                RYAgeColumn.HeaderText = "年龄";
                RYAgeColumn.ReadOnly = true;
                RYAgeColumn.Width = 90;
                dgBasicInfo.Columns.Add(RYAgeColumn);

                DataGridViewTextBoxColumn zhiWuColumn = new DataGridViewTextBoxColumn();
                zhiWuColumn.DataPropertyName = "RYZhiWu";
                zhiWuColumn.HeaderText = "职务";
                zhiWuColumn.ReadOnly = true;
                zhiWuColumn.Width = 100;
                dgBasicInfo.Columns.Add(zhiWuColumn);

                DataGridViewTextBoxColumn zhiWuCColumn = new DataGridViewTextBoxColumn();
                zhiWuCColumn.DataPropertyName = "RYZhiChen";
                zhiWuCColumn.HeaderText = "职称";
                zhiWuCColumn.ReadOnly = true;
                zhiWuCColumn.Width = 100;
                dgBasicInfo.Columns.Add(zhiWuCColumn);

                DataGridViewTextBoxColumn DanWeiNameColumn = new DataGridViewTextBoxColumn();
                DanWeiNameColumn.DataPropertyName = "DanWeiName";
                DanWeiNameColumn.HeaderText = "所在单位";
                DanWeiNameColumn.ReadOnly = true;
                DanWeiNameColumn.Width = 143;
                dgBasicInfo.Columns.Add(DanWeiNameColumn);
                DataGridViewTextBoxColumn shdateCommc = new DataGridViewTextBoxColumn();
                shdateCommc.Name = "shdate";
                shdateCommc.DataPropertyName = "shdate";
                shdateCommc.HeaderText = "审核通过时间";
                shdateCommc.ReadOnly = true;
                shdateCommc.Width = 100;
                dgBasicInfo.Columns.Add(shdateCommc);
                return;
            }

            // Project-management-team layout: name, ID number, title, certificate name, unit and
            // approval time. InitGrid2 builds a different column set for the same table.
            if (CLBM == "A3")
            {
                TableName = "QyXMManageList";
                Title = "项目管理机构组成表";
                DetailTitle = "您已提交到企业诚信库的【项目管理机构组成表明细】如下";

                DataGridViewTextBoxColumn NameColumn = new DataGridViewTextBoxColumn();
                NameColumn.DataPropertyName = "Name";
                NameColumn.HeaderText = "姓名";
                NameColumn.ReadOnly = true;
                // Unlike most first columns, the name here has a fixed width of 90 and no Fill.
                // The slack goes to the certificate-name column further right.
                NameColumn.Width = 90;
                dgBasicInfo.Columns.Add(NameColumn);

                DataGridViewTextBoxColumn SFZHColumn = new DataGridViewTextBoxColumn();
                SFZHColumn.DataPropertyName = "SFZH";
                SFZHColumn.HeaderText = "身份证号";
                SFZHColumn.ReadOnly = true;
                SFZHColumn.Width = 130;
                dgBasicInfo.Columns.Add(SFZHColumn);

                DataGridViewTextBoxColumn ZhiWuColumn = new DataGridViewTextBoxColumn();
                // The variable is named ZhiWuColumn, but it binds ZhiChen under the title header.
                // This layout has no ZhiWu field at all.
                ZhiWuColumn.DataPropertyName = "ZhiChen";
                ZhiWuColumn.HeaderText = "职称";
                ZhiWuColumn.ReadOnly = true;
                ZhiWuColumn.Width = 90;
                dgBasicInfo.Columns.Add(ZhiWuColumn);

                DataGridViewTextBoxColumn ZhengShuMingChengColumn = new DataGridViewTextBoxColumn();
                ZhengShuMingChengColumn.DataPropertyName = "ZhengShuMingCheng";
                ZhengShuMingChengColumn.HeaderText = "证书名称";
                ZhengShuMingChengColumn.ReadOnly = true;
                ZhengShuMingChengColumn.Width = 100;
                // The certificate-name column is the fill column for A3, so it widens while the
                // ID-number column keeps its width of 130.
                ZhengShuMingChengColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                dgBasicInfo.Columns.Add(ZhengShuMingChengColumn);

                DataGridViewTextBoxColumn shdateCommc = new DataGridViewTextBoxColumn();
                shdateCommc.Name = "shdate";
                shdateCommc.DataPropertyName = "shdate";
                shdateCommc.HeaderText = "审核通过时间";
                shdateCommc.ReadOnly = true;
                shdateCommc.Width = 100;
                dgBasicInfo.Columns.Add(shdateCommc);
                return;
            }
            //注册造价师
            if (CLBM == "A4")
            {
                // Registered cost-engineer layout. Name fills, and qualification, issuing
                // authority, practising body and unit follow at fixed widths.
                TableName = "QyZCZJSList";
                Title = "注册造价师证书信息";
                DetailTitle = "您已提交到企业诚信库的【注册造价师证书信息明细】如下";

                DataGridViewTextBoxColumn NameColumn = new DataGridViewTextBoxColumn();
                NameColumn.DataPropertyName = "Name";
                NameColumn.HeaderText = "姓名";
                NameColumn.ReadOnly = true;
                NameColumn.Width = 100;
                NameColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                dgBasicInfo.Columns.Add(NameColumn);

                DataGridViewTextBoxColumn ZhiYeZiGeColumn = new DataGridViewTextBoxColumn();
                ZhiYeZiGeColumn.DataPropertyName = "ZhiYeZiGe";
                ZhiYeZiGeColumn.HeaderText = "执业资格";
                ZhiYeZiGeColumn.ReadOnly = true;
                ZhiYeZiGeColumn.Width = 90;
                dgBasicInfo.Columns.Add(ZhiYeZiGeColumn);

                DataGridViewTextBoxColumn FaZhengJiGuanColumn = new DataGridViewTextBoxColumn();
                FaZhengJiGuanColumn.DataPropertyName = "FaZhengJiGuan";
                FaZhengJiGuanColumn.HeaderText = "发证机关";
                FaZhengJiGuanColumn.ReadOnly = true;
                FaZhengJiGuanColumn.Width = 100;
                dgBasicInfo.Columns.Add(FaZhengJiGuanColumn);

                DataGridViewTextBoxColumn ZhiYeJiGouColumn = new DataGridViewTextBoxColumn();
                ZhiYeJiGouColumn.DataPropertyName = "ZhiYeJiGou";
                ZhiYeJiGouColumn.HeaderText = "执业机构";
                ZhiYeJiGouColumn.ReadOnly = true;
                ZhiYeJiGouColumn.Width = 100;
                dgBasicInfo.Columns.Add(ZhiYeJiGouColumn);

                DataGridViewTextBoxColumn DanWeiNameColumn = new DataGridViewTextBoxColumn();
                DanWeiNameColumn.DataPropertyName = "DanWeiName";
                DanWeiNameColumn.HeaderText = "所在单位";
                DanWeiNameColumn.ReadOnly = true;
                DanWeiNameColumn.Width = 143;
                dgBasicInfo.Columns.Add(DanWeiNameColumn);

                DataGridViewTextBoxColumn shdateCommc = new DataGridViewTextBoxColumn();
                shdateCommc.Name = "shdate";
                shdateCommc.DataPropertyName = "shdate";
                shdateCommc.HeaderText = "审核通过时间";
                shdateCommc.ReadOnly = true;
                shdateCommc.Width = 100;
                dgBasicInfo.Columns.Add(shdateCommc);
                return;
            }
            //业绩 : 货物类存在"采购单位"一项
            if (CLBM == "A5")
            {
                // Performance-record layout. Its middle columns depend on the current project's
                // XMType, and the price header depends on its AreaName.
                TableName = "QyYeJiList";
                Title = "业绩资料";
                DetailTitle = "您已提交到企业诚信库的【业绩资料明细】如下";

                DataGridViewTextBoxColumn XmNameColumn = new DataGridViewTextBoxColumn();
                XmNameColumn.DataPropertyName = "XmName";
                XmNameColumn.HeaderText = "项目名称";
                XmNameColumn.ReadOnly = true;
                XmNameColumn.Width = 100;
                XmNameColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                dgBasicInfo.Columns.Add(XmNameColumn);

                 // XMType "4" shows JianSheDW under a purchasing-unit header and nothing else. Any
                 // other type shows the same JianSheDW field under a construction-unit header,
                 // plus the project manager. Traced through the whole branch, type "4" yields 5
                 // columns (checkbox, name, JianSheDW, price, approval time), and any other type
                 // yields 7, because the unit-name column is added too.
                 if (TBContext.ProjectFileInfo.CurrentProject.XMType == "4")
                 {
                        DataGridViewTextBoxColumn CGUnitColumn = new DataGridViewTextBoxColumn();
                        CGUnitColumn.DataPropertyName = "JianSheDW";
                        CGUnitColumn.HeaderText = "采购单位";
                        CGUnitColumn.ReadOnly = true;
                        CGUnitColumn.Width = 90;
                        dgBasicInfo.Columns.Add(CGUnitColumn);
                  }
                 else
                    {
                        // KaiGongDateColumn and JunGongDateColumn bind JianSheDW and Pname; their
                        // variable names do not describe the fields they show.
                        DataGridViewTextBoxColumn KaiGongDateColumn = new DataGridViewTextBoxColumn();
                        KaiGongDateColumn.DataPropertyName = "JianSheDW";
                        KaiGongDateColumn.HeaderText = "建设单位";
                        KaiGongDateColumn.ReadOnly = true;
                        KaiGongDateColumn.Width = 90;
                        dgBasicInfo.Columns.Add(KaiGongDateColumn);

                        DataGridViewTextBoxColumn JunGongDateColumn = new DataGridViewTextBoxColumn();
                        JunGongDateColumn.DataPropertyName = "Pname";
                        JunGongDateColumn.HeaderText = "项目经理";
                        JunGongDateColumn.ReadOnly = true;
                        JunGongDateColumn.Width = 100;
                        dgBasicInfo.Columns.Add(JunGongDateColumn);
                }

                  // The price column always binds ZhongBiaoJia. Only its header text changes: the
                  // area DQYiXingX calls it a winning-bid price, and every other area calls it a
                  // contract price.
                  DataGridViewTextBoxColumn TotalPriceColumn = new DataGridViewTextBoxColumn();
                  TotalPriceColumn.DataPropertyName = "ZhongBiaoJia";
                   if (TBContext.ProjectFileInfo.CurrentProject.AreaName == "DQYiXingX")
                        TotalPriceColumn.HeaderText = "中标价" ;
                    else
                        TotalPriceColumn.HeaderText = "合同价";
                    TotalPriceColumn.ReadOnly = true;
                    TotalPriceColumn.Width = 100;
                    dgBasicInfo.Columns.Add(TotalPriceColumn);

                // The unit-name column is added only when XMType is not "4", the same condition
                // that added the project-manager column above.
                if (TBContext.ProjectFileInfo.CurrentProject.XMType != "4")
                {
                    DataGridViewTextBoxColumn DanWeiNameColumn = new DataGridViewTextBoxColumn();
                    DanWeiNameColumn.DataPropertyName = "DanWeiName";
                    DanWeiNameColumn.HeaderText = "所在单位";
                    DanWeiNameColumn.ReadOnly = true;
                    DanWeiNameColumn.Width = 143;
                    dgBasicInfo.Columns.Add(DanWeiNameColumn);
                }

                DataGridViewTextBoxColumn shdateCommc = new DataGridViewTextBoxColumn();
                shdateCommc.Name = "shdate";
                shdateCommc.DataPropertyName = "shdate";
                shdateCommc.HeaderText = "审核通过时间";
                shdateCommc.ReadOnly = true;
                // The approval-time column is 90 wide in this layout and 100 in every other layout
                // that has one.
                shdateCommc.Width = 90;
                dgBasicInfo.Columns.Add(shdateCommc);
                return;
            }
            //近年财务状况表
            if (CLBM == "A6")
            {
                // Financial-status layout. Year fills, and a 240-wide remark column follows.
                // GetMainInfoField labels these rows by Year as well.
                TableName = "QyCaiWuList";
                Title = "近年财务状况表";
                DetailTitle = "您已提交到企业诚信库的【近年财务状况表明细】如下";

                DataGridViewTextBoxColumn MCColumn = new DataGridViewTextBoxColumn();
                MCColumn.DataPropertyName = "Year";
                MCColumn.HeaderText = "年度";
                MCColumn.ReadOnly = true;
                MCColumn.Width = 150;
                MCColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                dgBasicInfo.Columns.Add(MCColumn);

                DataGridViewTextBoxColumn TimeColumn = new DataGridViewTextBoxColumn();
                // Binds ReMark. Field lookups in DataTable bindings fall back to case-insensitive
                // matching when no exact-case column exists, so this finds a Remark column too.
                TimeColumn.DataPropertyName = "ReMark";
                TimeColumn.HeaderText = "说明";
                TimeColumn.ReadOnly = true;
                TimeColumn.Width = 240;
                dgBasicInfo.Columns.Add(TimeColumn);

                DataGridViewTextBoxColumn DanWeiNameColumn = new DataGridViewTextBoxColumn();
                DanWeiNameColumn.DataPropertyName = "DanWeiName";
                DanWeiNameColumn.HeaderText = "所在单位";
                DanWeiNameColumn.ReadOnly = true;
                DanWeiNameColumn.Width = 143;
                dgBasicInfo.Columns.Add(DanWeiNameColumn);

                DataGridViewTextBoxColumn shdateCommc = new DataGridViewTextBoxColumn();
                shdateCommc.Name = "shdate";
                shdateCommc.DataPropertyName = "shdate";
                shdateCommc.HeaderText = "审核通过时间";
                shdateCommc.ReadOnly = true;
                shdateCommc.Width = 100;
                dgBasicInfo.Columns.Add(shdateCommc);
                return;
            }

            //企业信誉
            if (CLBM == "A7")
            {
                // Enterprise-reputation layout: certificate name (MC) fills, then unit and
                // approval time.
                TableName = "QyXinYuList";
                Title = "企业信誉";
                DetailTitle = "您已提交到企业诚信库的【企业信誉明细】如下";

                DataGridViewTextBoxColumn MCColumn = new DataGridViewTextBoxColumn();
                MCColumn.DataPropertyName = "MC";
                MCColumn.HeaderText = "证书名称";
                MCColumn.ReadOnly = true;
                MCColumn.Width = 390;
                MCColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                dgBasicInfo.Columns.Add(MCColumn);

                DataGridViewTextBoxColumn DanWeiNameColumn = new DataGridViewTextBoxColumn();
                DanWeiNameColumn.DataPropertyName = "DanWeiName";
                DanWeiNameColumn.HeaderText = "所在单位";
                DanWeiNameColumn.ReadOnly = true;
                DanWeiNameColumn.Width = 143;
                dgBasicInfo.Columns.Add(DanWeiNameColumn);

                DataGridViewTextBoxColumn shdateCommc = new DataGridViewTextBoxColumn();
                shdateCommc.Name = "shdate";
                shdateCommc.DataPropertyName = "shdate";
                shdateCommc.HeaderText = "审核通过时间";
                shdateCommc.ReadOnly = true;
                shdateCommc.Width = 100;
                dgBasicInfo.Columns.Add(shdateCommc);
                return;
            }

            //诉讼及仲裁情况
            if (CLBM == "A8")
            {
                // Litigation and arbitration layout. The remark text is the main, filling column,
                // so long descriptions get the spare width.
                TableName = "QySuSongList";
                Title = "诉讼及仲裁情况";
                DetailTitle = "您已提交到企业诚信库的【诉讼及仲裁情况明细】如下";

                DataGridViewTextBoxColumn MCColumn = new DataGridViewTextBoxColumn();
                MCColumn.DataPropertyName = "ReMark";
                MCColumn.HeaderText = "诉讼及仲裁说明";
                MCColumn.ReadOnly = true;
                MCColumn.Width = 390;
                MCColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                dgBasicInfo.Columns.Add(MCColumn);

                DataGridViewTextBoxColumn DanWeiNameColumn = new DataGridViewTextBoxColumn();
                DanWeiNameColumn.DataPropertyName = "DanWeiName";
                DanWeiNameColumn.HeaderText = "所在单位";
                DanWeiNameColumn.ReadOnly = true;
                DanWeiNameColumn.Width = 143;
                dgBasicInfo.Columns.Add(DanWeiNameColumn);

                DataGridViewTextBoxColumn shdateCommc = new DataGridViewTextBoxColumn();
                shdateCommc.Name = "shdate";
                shdateCommc.DataPropertyName = "shdate";
                shdateCommc.HeaderText = "审核通过时间";
                shdateCommc.ReadOnly = true;
                shdateCommc.Width = 100;
                dgBasicInfo.Columns.Add(shdateCommc);
                return;
            }
            //在建项目和新承接项目情况
            if (CLBM == "A9")
            {
                // Projects-under-construction layout. XMMC fills, and the contract price binds
                // Hetongjia, a different field from the ZhongBiaoJia used by the performance
                // layout.
                TableName = "QyZaiJianXMList";
                Title = "在建项目和新承接项目信息";
                DetailTitle = "您已提交到企业诚信库的【在建项目和新承接项目信息明细】如下";

                DataGridViewTextBoxColumn MCColumn = new DataGridViewTextBoxColumn();
                MCColumn.DataPropertyName = "XMMC";
                MCColumn.HeaderText = "项目名称";
                MCColumn.ReadOnly = true;
                MCColumn.Width = 290;
                MCColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                dgBasicInfo.Columns.Add(MCColumn);

                DataGridViewTextBoxColumn TotalPriceColumn = new DataGridViewTextBoxColumn();
                TotalPriceColumn.DataPropertyName = "Hetongjia";
                TotalPriceColumn.HeaderText = "合同价";
                TotalPriceColumn.ReadOnly = true;
                TotalPriceColumn.Width = 100;
                dgBasicInfo.Columns.Add(TotalPriceColumn);

                DataGridViewTextBoxColumn DanWeiNameColumn = new DataGridViewTextBoxColumn();
                DanWeiNameColumn.DataPropertyName = "DanWeiName";
                DanWeiNameColumn.HeaderText = "所在单位";
                DanWeiNameColumn.ReadOnly = true;
                DanWeiNameColumn.Width = 143;
                dgBasicInfo.Columns.Add(DanWeiNameColumn);

                DataGridViewTextBoxColumn shdateCommc = new DataGridViewTextBoxColumn();
                shdateCommc.Name = "shdate";
                shdateCommc.DataPropertyName = "shdate";
                shdateCommc.HeaderText = "审核通过时间";
                shdateCommc.ReadOnly = true;
                shdateCommc.Width = 100;
                dgBasicInfo.Columns.Add(shdateCommc);
                return;
            }
            //其他资料(各类证书)
            if (CLBM == "A10")
            {
                // Certificates layout. ZhengName is the fill column and also the label
                // GetMainInfoField returns for QyQiTaList.
                TableName = "QyQiTaList";
                Title = "各类证书";
                DetailTitle = "您已提交到企业诚信库的【各类证书明细】如下";

                DataGridViewTextBoxColumn MCColumn = new DataGridViewTextBoxColumn();
                MCColumn.DataPropertyName = "ZhengName";
                MCColumn.HeaderText = "证书名称";
                MCColumn.ReadOnly = true;
                MCColumn.Width = 390;
                MCColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                dgBasicInfo.Columns.Add(MCColumn);

                DataGridViewTextBoxColumn DanWeiNameColumn = new DataGridViewTextBoxColumn();
                DanWeiNameColumn.DataPropertyName = "DanWeiName";
                DanWeiNameColumn.HeaderText = "所在单位";
                DanWeiNameColumn.ReadOnly = true;
                DanWeiNameColumn.Width = 143;
                dgBasicInfo.Columns.Add(DanWeiNameColumn);

                DataGridViewTextBoxColumn shdateCommc = new DataGridViewTextBoxColumn();
                shdateCommc.Name = "shdate";
                shdateCommc.DataPropertyName = "shdate";
                shdateCommc.HeaderText = "审核通过时间";
                shdateCommc.ReadOnly = true;
                shdateCommc.Width = 100;
                dgBasicInfo.Columns.Add(shdateCommc);
                return;
            }
            if (CLBM == "A11")
            {
                // Chief-supervising-engineer layout with name, age, post, title and unit. Age,
                // post and title bind Age, ZhiWu and ZhiChen without the PM or RY prefixes used
                // elsewhere.
                TableName = "QyZJLGCSList";
                Title = "总监理工程师资格";
                DetailTitle = "您已提交到企业诚信库的【总监理工程师资格明细】如下";

                DataGridViewTextBoxColumn NameColumn = new DataGridViewTextBoxColumn();
                NameColumn.DataPropertyName = "Name";
                NameColumn.HeaderText = "姓名";
                NameColumn.ReadOnly = true;
                NameColumn.Width = 100;
                NameColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                dgBasicInfo.Columns.Add(NameColumn);

                DataGridViewTextBoxColumn AgeColumn = new DataGridViewTextBoxColumn();
                AgeColumn.DataPropertyName = "Age";
                AgeColumn.HeaderText = "年龄";
                AgeColumn.ReadOnly = true;
                AgeColumn.Width = 90;
                dgBasicInfo.Columns.Add(AgeColumn);


                DataGridViewTextBoxColumn ZhiWuColumn = new DataGridViewTextBoxColumn();
                ZhiWuColumn.DataPropertyName = "ZhiWu";
                ZhiWuColumn.HeaderText = "职务";
                ZhiWuColumn.ReadOnly = true;
                ZhiWuColumn.Width = 100;
                dgBasicInfo.Columns.Add(ZhiWuColumn);

                DataGridViewTextBoxColumn ZhiWu1Column = new DataGridViewTextBoxColumn();
                ZhiWu1Column.DataPropertyName = "ZhiChen";
                ZhiWu1Column.HeaderText = "职称";
                ZhiWu1Column.ReadOnly = true;
                ZhiWu1Column.Width = 100;
                dgBasicInfo.Columns.Add(ZhiWu1Column);

                DataGridViewTextBoxColumn DanWeiNameColumn = new DataGridViewTextBoxColumn();
                DanWeiNameColumn.DataPropertyName = "DanWeiName";
                DanWeiNameColumn.HeaderText = "所在单位";
                DanWeiNameColumn.ReadOnly = true;
                DanWeiNameColumn.Width = 143;
                dgBasicInfo.Columns.Add(DanWeiNameColumn);

                DataGridViewTextBoxColumn shdateCommc = new DataGridViewTextBoxColumn();
                shdateCommc.Name = "shdate";
                shdateCommc.DataPropertyName = "shdate";
                shdateCommc.HeaderText = "审核通过时间";
                shdateCommc.ReadOnly = true;
                shdateCommc.Width = 100;
                dgBasicInfo.Columns.Add(shdateCommc);
                return;
            }
            //其他材料
            if (CLBM == "A12")
            {
                // Other-bid-materials layout. Its first text column depends on the template code
                // of the current project.
                TableName = "QyQtTBCLZMList";
                Title = "投标需要说明的其它材料";
                DetailTitle = "您已提交到企业诚信库的【投标需要说明的其它材料明细】如下";

                // When the project's UseZBTempCode is SQGCZCB, the grid shows a credit score
                // (filling) and a credit level, each 150 wide. Otherwise it shows the material
                // name MC. InitGrid2 always uses the MC form for this table.
                if (TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "SQGCZCB")
                { 
                        DataGridViewTextBoxColumn ScoreColumn = new DataGridViewTextBoxColumn();
                        ScoreColumn.DataPropertyName = "Score";
                        ScoreColumn.HeaderText = "信用得分";
                        ScoreColumn.ReadOnly = true;
                        ScoreColumn.Width = 150;
                        ScoreColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                        dgBasicInfo.Columns.Add(ScoreColumn);

                        DataGridViewTextBoxColumn CreditLevelColumn = new DataGridViewTextBoxColumn();
                        CreditLevelColumn.DataPropertyName = "CreditLevel";
                        CreditLevelColumn.HeaderText = "信用等级";
                        CreditLevelColumn.ReadOnly = true;
                        CreditLevelColumn.Width = 150;
                        dgBasicInfo.Columns.Add(CreditLevelColumn);
                }
                else
                {
                        DataGridViewTextBoxColumn MCColumn = new DataGridViewTextBoxColumn();
                        MCColumn.DataPropertyName = "MC";
                        MCColumn.HeaderText = "材料名称";
                        MCColumn.ReadOnly = true;
                        MCColumn.Width = 390;
                        MCColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                        dgBasicInfo.Columns.Add(MCColumn);
                }

                // The unit and approval-time columns are added after the template split, so both
                // template forms end with the same two columns.
                DataGridViewTextBoxColumn DanWeiNameColumn = new DataGridViewTextBoxColumn();
                DanWeiNameColumn.DataPropertyName = "DanWeiName";
                DanWeiNameColumn.HeaderText = "所在单位";
                DanWeiNameColumn.ReadOnly = true;
                DanWeiNameColumn.Width = 143;
                dgBasicInfo.Columns.Add(DanWeiNameColumn);

                DataGridViewTextBoxColumn shdateCommc = new DataGridViewTextBoxColumn();
                shdateCommc.Name = "shdate";
                shdateCommc.DataPropertyName = "shdate";
                shdateCommc.HeaderText = "审核通过时间";
                shdateCommc.ReadOnly = true;
                shdateCommc.Width = 100;
                dgBasicInfo.Columns.Add(shdateCommc);
                return;
            }

            if (CLBM == "A15")
            {
                // A15 loads the project-manager table with the same fields as A1, but under a
                // design-staff title and a survey-staff detail caption, and without a fill column.
                TableName = "QyPMList";
                Title = "设计人员资料表";
                DetailTitle = "您已提交到企业诚信库的【勘察人员资料表明细】如下";
                DataGridViewTextBoxColumn nameColumn = new DataGridViewTextBoxColumn();
                nameColumn.DataPropertyName = "PMName";
                nameColumn.HeaderText = "姓名";
                nameColumn.ReadOnly = true;
                nameColumn.Width = 100;
                dgBasicInfo.Columns.Add(nameColumn);

                DataGridViewTextBoxColumn zhiWuColumn1 = new DataGridViewTextBoxColumn();
                zhiWuColumn1.DataPropertyName = "PmAge";
                zhiWuColumn1.HeaderText = "年龄";
                zhiWuColumn1.ReadOnly = true;
                zhiWuColumn1.Width = 90;
                dgBasicInfo.Columns.Add(zhiWuColumn1);

                DataGridViewTextBoxColumn zhiWuColumn = new DataGridViewTextBoxColumn();
                zhiWuColumn.DataPropertyName = "PMZhiWu";
                zhiWuColumn.HeaderText = "职务";
                zhiWuColumn.ReadOnly = true;
                zhiWuColumn.Width = 100;
                dgBasicInfo.Columns.Add(zhiWuColumn);

                DataGridViewTextBoxColumn PMZhiChenColumn = new DataGridViewTextBoxColumn();
                PMZhiChenColumn.DataPropertyName = "PMZhiChen";
                PMZhiChenColumn.HeaderText = "职称";
                PMZhiChenColumn.ReadOnly = true;
                PMZhiChenColumn.Width = 100;
                dgBasicInfo.Columns.Add(PMZhiChenColumn);

                DataGridViewTextBoxColumn DanWeiNameColumn = new DataGridViewTextBoxColumn();
                DanWeiNameColumn.DataPropertyName = "DanWeiName";
                DanWeiNameColumn.HeaderText = "所在单位";
                DanWeiNameColumn.ReadOnly = true;
                DanWeiNameColumn.Width = 143;
                dgBasicInfo.Columns.Add(DanWeiNameColumn);
                DataGridViewTextBoxColumn shdateCommc = new DataGridViewTextBoxColumn();
                shdateCommc.Name = "shdate";
                shdateCommc.DataPropertyName = "shdate";
                shdateCommc.HeaderText = "审核通过时间";
                shdateCommc.ReadOnly = true;
                shdateCommc.Width = 100;
                dgBasicInfo.Columns.Add(shdateCommc);
                return;
            }
            

            // A16 repeats the A15 branch field for field, so the two codes give identical tables,
            // captions and columns.
            if (CLBM == "A16")
            {
                TableName = "QyPMList";
                Title = "设计人员资料表";
                DetailTitle = "您已提交到企业诚信库的【勘察人员资料表明细】如下";
                DataGridViewTextBoxColumn nameColumn = new DataGridViewTextBoxColumn();
                nameColumn.DataPropertyName = "PMName";
                nameColumn.HeaderText = "姓名";
                nameColumn.ReadOnly = true;
                nameColumn.Width = 100;
                dgBasicInfo.Columns.Add(nameColumn);

                DataGridViewTextBoxColumn zhiWuColumn1 = new DataGridViewTextBoxColumn();
                zhiWuColumn1.DataPropertyName = "PmAge";
                zhiWuColumn1.HeaderText = "年龄";
                zhiWuColumn1.ReadOnly = true;
                zhiWuColumn1.Width = 90;
                dgBasicInfo.Columns.Add(zhiWuColumn1);

                DataGridViewTextBoxColumn zhiWuColumn = new DataGridViewTextBoxColumn();
                zhiWuColumn.DataPropertyName = "PMZhiWu";
                zhiWuColumn.HeaderText = "职务";
                zhiWuColumn.ReadOnly = true;
                zhiWuColumn.Width = 100;
                dgBasicInfo.Columns.Add(zhiWuColumn);

                DataGridViewTextBoxColumn PMZhiChenColumn = new DataGridViewTextBoxColumn();
                PMZhiChenColumn.DataPropertyName = "PMZhiChen";
                PMZhiChenColumn.HeaderText = "职称";
                PMZhiChenColumn.ReadOnly = true;
                PMZhiChenColumn.Width = 100;
                dgBasicInfo.Columns.Add(PMZhiChenColumn);

                DataGridViewTextBoxColumn DanWeiNameColumn = new DataGridViewTextBoxColumn();
                DanWeiNameColumn.DataPropertyName = "DanWeiName";
                DanWeiNameColumn.HeaderText = "所在单位";
                DanWeiNameColumn.ReadOnly = true;
                DanWeiNameColumn.Width = 143;
                dgBasicInfo.Columns.Add(DanWeiNameColumn);
                DataGridViewTextBoxColumn shdateCommc = new DataGridViewTextBoxColumn();
                shdateCommc.Name = "shdate";
                shdateCommc.DataPropertyName = "shdate";
                shdateCommc.HeaderText = "审核通过时间";
                shdateCommc.ReadOnly = true;
                shdateCommc.Width = 100;
                dgBasicInfo.Columns.Add(shdateCommc);
                return;
            }

            if (CLBM == "A17")
            {
                // Enterprise-qualification layout. It has no approval-time column, so a caller
                // looking up Columns["shdate"] will not find one for A17.
                TableName = "QyZiZhiList";
                Title = "企业资质表";
                DetailTitle = "您已提交到企业诚信库的【企业资质】如下";

                DataGridViewTextBoxColumn MCColumn = new DataGridViewTextBoxColumn();
                MCColumn.DataPropertyName = "MC";
                MCColumn.HeaderText = "资质名称";
                MCColumn.ReadOnly = true;
                MCColumn.Width = 390;
                // MC fills at a starting width of 390, leaving the unit name as the only other
                // text column.
                MCColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                dgBasicInfo.Columns.Add(MCColumn);

                DataGridViewTextBoxColumn DanWeiNameColumn = new DataGridViewTextBoxColumn();
                DanWeiNameColumn.DataPropertyName = "DanWeiName";
                DanWeiNameColumn.HeaderText = "所在单位";
                DanWeiNameColumn.ReadOnly = true;
                DanWeiNameColumn.Width = 143;
                dgBasicInfo.Columns.Add(DanWeiNameColumn);
                return;
            }

            if (CLBM == "A18")
            {
                // Personnel-qualification layout: qualification name (filling), person's name from
                // PMName, ID number from PMIDCard and unit. Like A17, it adds no approval-time
                // column.
                TableName = "QyRenYuanZiZhiList";
                Title = "人员资质表";
                DetailTitle = "您已提交到企业诚信库的【人员资质】如下";

                DataGridViewTextBoxColumn MCColumn = new DataGridViewTextBoxColumn();
                MCColumn.DataPropertyName = "MC";
                MCColumn.HeaderText = "人员资质名称";
                MCColumn.ReadOnly = true;
                MCColumn.Width = 190;
                MCColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                dgBasicInfo.Columns.Add(MCColumn);

                DataGridViewTextBoxColumn NameColumn = new DataGridViewTextBoxColumn();
                NameColumn.DataPropertyName = "PMName";
                NameColumn.HeaderText = "姓名";
                NameColumn.ReadOnly = true;
                NameColumn.Width = 100;
                dgBasicInfo.Columns.Add(NameColumn);
                
                DataGridViewTextBoxColumn SFZHColumn = new DataGridViewTextBoxColumn();
                SFZHColumn.DataPropertyName = "PMIDCard";
                SFZHColumn.HeaderText = "身份证号";
                SFZHColumn.ReadOnly = true;
                SFZHColumn.Width = 100;
                dgBasicInfo.Columns.Add(SFZHColumn);
                
                DataGridViewTextBoxColumn DanWeiNameColumn = new DataGridViewTextBoxColumn();
                DanWeiNameColumn.DataPropertyName = "DanWeiName";
                DanWeiNameColumn.HeaderText = "所在单位";
                DanWeiNameColumn.ReadOnly = true;
                DanWeiNameColumn.Width = 143;
                dgBasicInfo.Columns.Add(DanWeiNameColumn);
                return;
            }
            // Reached only for codes with no branch above, for example A13 or A14. The caller then
            // gets empty strings, and the grid holds just the checkbox column.
            TableName = "";
            Title = "";
            DetailTitle = "";
        }

        /// <summary>
        /// Builds the same kind of layout as InitGrid, but keyed by table name, and returns the
        /// material code through CLBM. Only the QyXinYongList test ignores case. The other table
        /// names must match exactly, and a null TableName throws at the first ToLower call. Layouts
        /// here ignore AreaName for the basic-information table and UseZBTempCode for the
        /// other-materials table, and always add the unit-name column for performance records.
        /// </summary>
        public virtual void InitGrid2(out string CLBM, string TableName,
             DataGridView dgBasicInfo, out string Title, out string DetailTitle)
        {
            //选择
            DataGridViewCheckBoxColumn CheckColumn = new DataGridViewCheckBoxColumn();
            CheckColumn.DataPropertyName = "IsChoose";
            CheckColumn.HeaderText = "选择";
            CheckColumn.Width = 50;
            dgBasicInfo.Columns.Add(CheckColumn);
            //投标人基本信息
            if (TableName.ToLower() == ("QyXinYongList").ToLower())
            {
                CLBM = "A0";
                Title = "投标人基本信息";
                DetailTitle = "您已提交到企业诚信库的【投标人基本信息明细】如下";
                DataGridViewTextBoxColumn DWNameColumn = new DataGridViewTextBoxColumn();
                DWNameColumn.DataPropertyName = "DWName";
                DWNameColumn.HeaderText = "单位名称";
                DWNameColumn.ReadOnly = true;
                DWNameColumn.Width = 250;
                DWNameColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                dgBasicInfo.Columns.Add(DWNameColumn);
                DataGridViewTextBoxColumn FaDingDBRColumn = new DataGridViewTextBoxColumn();
                FaDingDBRColumn.DataPropertyName = "FaDingDBR";
                FaDingDBRColumn.HeaderText = "法定代表人";
                FaDingDBRColumn.ReadOnly = true;
                FaDingDBRColumn.Width = 100;
                dgBasicInfo.Columns.Add(FaDingDBRColumn);
                // The technical-lead column is added for every area here, so this layout always
                // has four text columns before the approval time.
                DataGridViewTextBoxColumn JiShuFuZeRenColumn = new DataGridViewTextBoxColumn();
                JiShuFuZeRenColumn.DataPropertyName = "JiShuFuZeRen";
                JiShuFuZeRenColumn.HeaderText = "技术负责人";
                JiShuFuZeRenColumn.ReadOnly = true;
                JiShuFuZeRenColumn.Width = 100;
                dgBasicInfo.Columns.Add(JiShuFuZeRenColumn);
                DataGridViewTextBoxColumn YinYeZHiZHaoHaoColumn = new DataGridViewTextBoxColumn();
                YinYeZHiZHaoHaoColumn.DataPropertyName = "YingYeZHiZHaoHao";
                YinYeZHiZHaoHaoColumn.HeaderText = "营业证号";
                YinYeZHiZHaoHaoColumn.ReadOnly = true;
                YinYeZHiZHaoHaoColumn.Width = 100;
                dgBasicInfo.Columns.Add(YinYeZHiZHaoHaoColumn);


                DataGridViewTextBoxColumn shdateCommc = new DataGridViewTextBoxColumn();
                shdateCommc.Name = "shdate";
                shdateCommc.DataPropertyName = "shdate";
                shdateCommc.HeaderText = "审核通过时间";
                shdateCommc.ReadOnly = true;
                shdateCommc.Width = 100;
                dgBasicInfo.Columns.Add(shdateCommc);
                return;
            }

            // QyPMList always comes back as A1 with the project-manager captions, even when the
            // data was first opened as A15 or A16 through InitGrid.
            if (TableName == "QyPMList")
            {
                CLBM = "A1";
                Title = "项目经理资料表";
                DetailTitle = "您已提交到企业诚信库的【项目经理资料表明细】如下";
                DataGridViewTextBoxColumn nameColumn = new DataGridViewTextBoxColumn();
                nameColumn.DataPropertyName = "PMName";
                nameColumn.HeaderText = "姓名";
                nameColumn.ReadOnly = true;
                nameColumn.Width = 100;
                nameColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                dgBasicInfo.Columns.Add(nameColumn);

                DataGridViewTextBoxColumn zhiWuColumn1 = new DataGridViewTextBoxColumn();
                zhiWuColumn1.DataPropertyName = "PmAge";
                zhiWuColumn1.HeaderText = "年龄";
                zhiWuColumn1.ReadOnly = true;
                zhiWuColumn1.Width = 90;
                dgBasicInfo.Columns.Add(zhiWuColumn1);

                DataGridViewTextBoxColumn zhiWuColumn = new DataGridViewTextBoxColumn();
                zhiWuColumn.DataPropertyName = "PMZhiWu";
                zhiWuColumn.HeaderText = "职务";
                zhiWuColumn.ReadOnly = true;
                zhiWuColumn.Width = 100;
                dgBasicInfo.Columns.Add(zhiWuColumn);

                DataGridViewTextBoxColumn PMZhiChenColumn = new DataGridViewTextBoxColumn();
                PMZhiChenColumn.DataPropertyName = "PMZhiChen";
                PMZhiChenColumn.HeaderText = "职称";
                PMZhiChenColumn.ReadOnly = true;
                PMZhiChenColumn.Width = 100;
                dgBasicInfo.Columns.Add(PMZhiChenColumn);

                DataGridViewTextBoxColumn DanWeiNameColumn = new DataGridViewTextBoxColumn();
                DanWeiNameColumn.DataPropertyName = "DanWeiName";
                DanWeiNameColumn.HeaderText = "所在单位";
                DanWeiNameColumn.ReadOnly = true;
                DanWeiNameColumn.Width = 143;
                dgBasicInfo.Columns.Add(DanWeiNameColumn);

                DataGridViewTextBoxColumn shdateCommc = new DataGridViewTextBoxColumn();
                shdateCommc.Name = "shdate";
                shdateCommc.DataPropertyName = "shdate";
                shdateCommc.HeaderText = "审核通过时间";
                shdateCommc.ReadOnly = true;
                shdateCommc.Width = 100;
                dgBasicInfo.Columns.Add(shdateCommc);
                return;
            }

            // Safety-production layout, matching the A2 branch of InitGrid column for column.
            if (TableName == "QyAQSCList")
            {
                CLBM = "A2";
                Title = "安全生产考核合格证";
                DetailTitle = "您已提交的【安全生产考核合格证明细】如下";
                DataGridViewTextBoxColumn RYNameColumn = new DataGridViewTextBoxColumn();
                RYNameColumn.DataPropertyName = "RYName";
                RYNameColumn.HeaderText = "姓名";
                RYNameColumn.ReadOnly = true;
                RYNameColumn.Width = 100;
                RYNameColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                dgBasicInfo.Columns.Add(RYNameColumn);

                DataGridViewTextBoxColumn RYAgeColumn = new DataGridViewTextBoxColumn();
                RYAgeColumn.DataPropertyName = "RYAge";
                RYAgeColumn.HeaderText = "年龄";
                RYAgeColumn.ReadOnly = true;
                RYAgeColumn.Width = 90;
                dgBasicInfo.Columns.Add(RYAgeColumn);

                DataGridViewTextBoxColumn zhiWuColumn = new DataGridViewTextBoxColumn();
                zhiWuColumn.DataPropertyName = "RYZhiWu";
                zhiWuColumn.HeaderText = "职务";
                zhiWuColumn.ReadOnly = true;
                zhiWuColumn.Width = 100;
                dgBasicInfo.Columns.Add(zhiWuColumn);

                DataGridViewTextBoxColumn zhiWuCColumn = new DataGridViewTextBoxColumn();
                zhiWuCColumn.DataPropertyName = "RYZhiChen";
                zhiWuCColumn.HeaderText = "职称";
                zhiWuCColumn.ReadOnly = true;
                zhiWuCColumn.Width = 100;
                dgBasicInfo.Columns.Add(zhiWuCColumn);

                DataGridViewTextBoxColumn DanWeiNameColumn = new DataGridViewTextBoxColumn();
                DanWeiNameColumn.DataPropertyName = "DanWeiName";
                DanWeiNameColumn.HeaderText = "所在单位";
                DanWeiNameColumn.ReadOnly = true;
                DanWeiNameColumn.Width = 143;
                dgBasicInfo.Columns.Add(DanWeiNameColumn);
                DataGridViewTextBoxColumn shdateCommc = new DataGridViewTextBoxColumn();
                shdateCommc.Name = "shdate";
                shdateCommc.DataPropertyName = "shdate";
                shdateCommc.HeaderText = "审核通过时间";
                shdateCommc.ReadOnly = true;
                shdateCommc.Width = 100;
                dgBasicInfo.Columns.Add(shdateCommc);
                return;
            }

            // This team layout has name, post, title, a hidden certificate name, and a filling
            // unit name. It has no ID-number column, unlike the A3 branch of InitGrid.
            if (TableName == "QyXMManageList")
            {
                CLBM = "A3";
                Title = "项目管理机构组成表";
                DetailTitle = "您已提交到企业诚信库的【项目管理机构组成表明细】如下";

                DataGridViewTextBoxColumn NameColumn = new DataGridViewTextBoxColumn();
                NameColumn.DataPropertyName = "Name";
                NameColumn.HeaderText = "姓名";
                NameColumn.ReadOnly = true;
                NameColumn.Width = 100;
                dgBasicInfo.Columns.Add(NameColumn);

                DataGridViewTextBoxColumn ZhiWuColumn = new DataGridViewTextBoxColumn();
                ZhiWuColumn.DataPropertyName = "ZhiWu";
                ZhiWuColumn.HeaderText = "职务";
                ZhiWuColumn.ReadOnly = true;
                ZhiWuColumn.Width = 90;
                dgBasicInfo.Columns.Add(ZhiWuColumn);

                DataGridViewTextBoxColumn ZhiChenColumn = new DataGridViewTextBoxColumn();
                ZhiChenColumn.DataPropertyName = "ZhiChen";
                ZhiChenColumn.HeaderText = "职称";
                ZhiChenColumn.ReadOnly = true;
                ZhiChenColumn.Width = 100;
                dgBasicInfo.Columns.Add(ZhiChenColumn);

                DataGridViewTextBoxColumn ZhengShuMingChengColumn = new DataGridViewTextBoxColumn();
                ZhengShuMingChengColumn.DataPropertyName = "ZhengShuMingCheng";
                ZhengShuMingChengColumn.HeaderText = "证书名称";
                ZhengShuMingChengColumn.ReadOnly = true;
                ZhengShuMingChengColumn.Width = 100;
                // The hidden certificate column stays bound, so its values are still in each row
                // for code that reads the cells. It just takes no screen space, which leaves the
                // unit-name Fill column to absorb the slack.
                ZhengShuMingChengColumn.Visible = false;
                ZhengShuMingChengColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                dgBasicInfo.Columns.Add(ZhengShuMingChengColumn);

                DataGridViewTextBoxColumn DanWeiNameColumn = new DataGridViewTextBoxColumn();
                DanWeiNameColumn.DataPropertyName = "DanWeiName";
                DanWeiNameColumn.HeaderText = "所在单位";
                DanWeiNameColumn.ReadOnly = true;
                DanWeiNameColumn.Width = 143;
                // The unit name fills only in this table's layout; everywhere else it keeps its
                // width of 143.
                DanWeiNameColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                dgBasicInfo.Columns.Add(DanWeiNameColumn);

                DataGridViewTextBoxColumn shdateCommc = new DataGridViewTextBoxColumn();
                shdateCommc.Name = "shdate";
                shdateCommc.DataPropertyName = "shdate";
                shdateCommc.HeaderText = "审核通过时间";
                shdateCommc.ReadOnly = true;
                shdateCommc.Width = 100;
                dgBasicInfo.Columns.Add(shdateCommc);
                return;
            }

            // Cost-engineer layout, matching the A4 branch of InitGrid.
            if (TableName == "QyZCZJSList")
            {
                CLBM = "A4";
                Title = "注册造价师证书信息";
                DetailTitle = "您已提交到企业诚信库的【注册造价师证书信息明细】如下";

                DataGridViewTextBoxColumn NameColumn = new DataGridViewTextBoxColumn();
                NameColumn.DataPropertyName = "Name";
                NameColumn.HeaderText = "姓名";
                NameColumn.ReadOnly = true;
                NameColumn.Width = 100;
                NameColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                dgBasicInfo.Columns.Add(NameColumn);

                DataGridViewTextBoxColumn ZhiYeZiGeColumn = new DataGridViewTextBoxColumn();
                ZhiYeZiGeColumn.DataPropertyName = "ZhiYeZiGe";
                ZhiYeZiGeColumn.HeaderText = "执业资格";
                ZhiYeZiGeColumn.ReadOnly = true;
                ZhiYeZiGeColumn.Width = 90;
                dgBasicInfo.Columns.Add(ZhiYeZiGeColumn);

                DataGridViewTextBoxColumn FaZhengJiGuanColumn = new DataGridViewTextBoxColumn();
                FaZhengJiGuanColumn.DataPropertyName = "FaZhengJiGuan";
                FaZhengJiGuanColumn.HeaderText = "发证机关";
                FaZhengJiGuanColumn.ReadOnly = true;
                FaZhengJiGuanColumn.Width = 100;
                dgBasicInfo.Columns.Add(FaZhengJiGuanColumn);

                DataGridViewTextBoxColumn ZhiYeJiGouColumn = new DataGridViewTextBoxColumn();
                ZhiYeJiGouColumn.DataPropertyName = "ZhiYeJiGou";
                ZhiYeJiGouColumn.HeaderText = "执业机构";
                ZhiYeJiGouColumn.ReadOnly = true;
                ZhiYeJiGouColumn.Width = 100;
                dgBasicInfo.Columns.Add(ZhiYeJiGouColumn);

                DataGridViewTextBoxColumn DanWeiNameColumn = new DataGridViewTextBoxColumn();
                DanWeiNameColumn.DataPropertyName = "DanWeiName";
                DanWeiNameColumn.HeaderText = "所在单位";
                DanWeiNameColumn.ReadOnly = true;
                DanWeiNameColumn.Width = 143;
                dgBasicInfo.Columns.Add(DanWeiNameColumn);

                DataGridViewTextBoxColumn shdateCommc = new DataGridViewTextBoxColumn();
                shdateCommc.Name = "shdate";
                shdateCommc.DataPropertyName = "shdate";
                shdateCommc.HeaderText = "审核通过时间";
                shdateCommc.ReadOnly = true;
                shdateCommc.Width = 100;
                dgBasicInfo.Columns.Add(shdateCommc);
                return;
            }

            if (TableName == "QyYeJiList")
            {
                CLBM = "A5";
                Title = "业绩资料";
                DetailTitle = "您已提交到企业诚信库的【业绩资料明细】如下";

                DataGridViewTextBoxColumn XmNameColumn = new DataGridViewTextBoxColumn();
                XmNameColumn.DataPropertyName = "XmName";
                XmNameColumn.HeaderText = "项目名称";
                XmNameColumn.ReadOnly = true;
                XmNameColumn.Width = 100;
                XmNameColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                dgBasicInfo.Columns.Add(XmNameColumn);

                 // Same XMType split as in InitGrid. Type "4" relabels JianSheDW as the purchasing
                 // unit and drops the project-manager column.
                 if (TBContext.ProjectFileInfo.CurrentProject.XMType == "4")
                 {
                        DataGridViewTextBoxColumn CGUnitColumn = new DataGridViewTextBoxColumn();
                        CGUnitColumn.DataPropertyName = "JianSheDW";
                        CGUnitColumn.HeaderText = "采购单位";
                        CGUnitColumn.ReadOnly = true;
                        CGUnitColumn.Width = 90;
                        dgBasicInfo.Columns.Add(CGUnitColumn);
                 }
                    else
                    {
                        DataGridViewTextBoxColumn KaiGongDateColumn = new DataGridViewTextBoxColumn();
                        KaiGongDateColumn.DataPropertyName = "JianSheDW";
                        KaiGongDateColumn.HeaderText = "建设单位";
                        KaiGongDateColumn.ReadOnly = true;
                        KaiGongDateColumn.Width = 90;
                        dgBasicInfo.Columns.Add(KaiGongDateColumn);

                        DataGridViewTextBoxColumn JunGongDateColumn = new DataGridViewTextBoxColumn();
                        JunGongDateColumn.DataPropertyName = "Pname";
                        JunGongDateColumn.HeaderText = "项目经理";
                        JunGongDateColumn.ReadOnly = true;
                        JunGongDateColumn.Width = 100;
                        dgBasicInfo.Columns.Add(JunGongDateColumn);
                }
              
                    DataGridViewTextBoxColumn TotalPriceColumn = new DataGridViewTextBoxColumn();
                    TotalPriceColumn.DataPropertyName = "ZhongBiaoJia";
                    // The price header again follows AreaName, while the bound field stays
                    // ZhongBiaoJia in both cases.
                    if (TBContext.ProjectFileInfo.CurrentProject.AreaName == "DQYiXingX")
                        TotalPriceColumn.HeaderText = "中标价";
                    else
                        TotalPriceColumn.HeaderText = "合同价";
                    TotalPriceColumn.ReadOnly = true;
                    TotalPriceColumn.Width = 100;
                    dgBasicInfo.Columns.Add(TotalPriceColumn);


                // The unit-name column is added whatever the XMType. For type "4" this layout
                // therefore has 6 columns where InitGrid builds 5.
                DataGridViewTextBoxColumn DanWeiNameColumn = new DataGridViewTextBoxColumn();
                DanWeiNameColumn.DataPropertyName = "DanWeiName";
                DanWeiNameColumn.HeaderText = "所在单位";
                DanWeiNameColumn.ReadOnly = true;
                DanWeiNameColumn.Width = 143;
                dgBasicInfo.Columns.Add(DanWeiNameColumn);

                DataGridViewTextBoxColumn shdateCommc = new DataGridViewTextBoxColumn();
                shdateCommc.Name = "shdate";
                shdateCommc.DataPropertyName = "shdate";
                shdateCommc.HeaderText = "审核通过时间";
                shdateCommc.ReadOnly = true;
                shdateCommc.Width = 90;
                dgBasicInfo.Columns.Add(shdateCommc);
                return;
            }

            // Financial-status layout, the same as A6 in InitGrid.
            if (TableName == "QyCaiWuList")
            {
                CLBM = "A6";
                Title = "近年财务状况表";
                DetailTitle = "您已提交到企业诚信库的【近年财务状况表明细】如下";

                DataGridViewTextBoxColumn MCColumn = new DataGridViewTextBoxColumn();
                MCColumn.DataPropertyName = "Year";
                MCColumn.HeaderText = "年度";
                MCColumn.ReadOnly = true;
                MCColumn.Width = 150;
                MCColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                dgBasicInfo.Columns.Add(MCColumn);

                DataGridViewTextBoxColumn TimeColumn = new DataGridViewTextBoxColumn();
                TimeColumn.DataPropertyName = "ReMark";
                TimeColumn.HeaderText = "说明";
                TimeColumn.ReadOnly = true;
                TimeColumn.Width = 240;
                dgBasicInfo.Columns.Add(TimeColumn);

                DataGridViewTextBoxColumn DanWeiNameColumn = new DataGridViewTextBoxColumn();
                DanWeiNameColumn.DataPropertyName = "DanWeiName";
                DanWeiNameColumn.HeaderText = "所在单位";
                DanWeiNameColumn.ReadOnly = true;
                DanWeiNameColumn.Width = 143;
                dgBasicInfo.Columns.Add(DanWeiNameColumn);

                DataGridViewTextBoxColumn shdateCommc = new DataGridViewTextBoxColumn();
                shdateCommc.Name = "shdate";
                shdateCommc.DataPropertyName = "shdate";
                shdateCommc.HeaderText = "审核通过时间";
                shdateCommc.ReadOnly = true;
                shdateCommc.Width = 100;
                dgBasicInfo.Columns.Add(shdateCommc);
                return;
            }

            // Reputation layout, the same as A7 in InitGrid.
            if (TableName == "QyXinYuList")
            {
                CLBM = "A7";
                Title = "企业信誉";
                DetailTitle = "您已提交到企业诚信库的【企业信誉明细】如下";

                DataGridViewTextBoxColumn MCColumn = new DataGridViewTextBoxColumn();
                MCColumn.DataPropertyName = "MC";
                MCColumn.HeaderText = "证书名称";
                MCColumn.ReadOnly = true;
                MCColumn.Width = 390;
                MCColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                dgBasicInfo.Columns.Add(MCColumn);
                DataGridViewTextBoxColumn DanWeiNameColumn = new DataGridViewTextBoxColumn();
                DanWeiNameColumn.DataPropertyName = "DanWeiName";
                DanWeiNameColumn.HeaderText = "所在单位";
                DanWeiNameColumn.ReadOnly = true;
                DanWeiNameColumn.Width = 143;
                dgBasicInfo.Columns.Add(DanWeiNameColumn);

                DataGridViewTextBoxColumn shdateCommc = new DataGridViewTextBoxColumn();
                shdateCommc.Name = "shdate";
                shdateCommc.DataPropertyName = "shdate";
                shdateCommc.HeaderText = "审核通过时间";
                shdateCommc.ReadOnly = true;
                shdateCommc.Width = 100;
                dgBasicInfo.Columns.Add(shdateCommc);
                return;
            }

            // Litigation layout, the same as A8 in InitGrid.
            if (TableName == "QySuSongList")
            {
                CLBM = "A8";
                Title = "诉讼及仲裁情况";
                DetailTitle = "您已提交到企业诚信库的【诉讼及仲裁情况明细】如下";

                DataGridViewTextBoxColumn MCColumn = new DataGridViewTextBoxColumn();
                MCColumn.DataPropertyName = "ReMark";
                MCColumn.HeaderText = "诉讼及仲裁说明";
                MCColumn.ReadOnly = true;
                MCColumn.Width = 390;
                MCColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                dgBasicInfo.Columns.Add(MCColumn);
                DataGridViewTextBoxColumn DanWeiNameColumn = new DataGridViewTextBoxColumn();
                DanWeiNameColumn.DataPropertyName = "DanWeiName";
                DanWeiNameColumn.HeaderText = "所在单位";
                DanWeiNameColumn.ReadOnly = true;
                DanWeiNameColumn.Width = 143;
                dgBasicInfo.Columns.Add(DanWeiNameColumn);

                DataGridViewTextBoxColumn shdateCommc = new DataGridViewTextBoxColumn();
                shdateCommc.Name = "shdate";
                shdateCommc.DataPropertyName = "shdate";
                shdateCommc.HeaderText = "审核通过时间";
                shdateCommc.ReadOnly = true;
                shdateCommc.Width = 100;
                dgBasicInfo.Columns.Add(shdateCommc);
                return;
            }

            // Projects-under-construction layout, the same as A9 in InitGrid.
            if (TableName == "QyZaiJianXMList")
            {
                CLBM = "A9";
                Title = "在建项目和新承接项目信息";
                DetailTitle = "您已提交到企业诚信库的【在建项目和新承接项目信息明细】如下";

                DataGridViewTextBoxColumn MCColumn = new DataGridViewTextBoxColumn();
                MCColumn.DataPropertyName = "XMMC";
                MCColumn.HeaderText = "项目名称";
                MCColumn.ReadOnly = true;
                MCColumn.Width = 290;
                MCColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                dgBasicInfo.Columns.Add(MCColumn);

                DataGridViewTextBoxColumn TotalPriceColumn = new DataGridViewTextBoxColumn();
                TotalPriceColumn.DataPropertyName = "Hetongjia";
                TotalPriceColumn.HeaderText = "合同价";
                TotalPriceColumn.ReadOnly = true;
                TotalPriceColumn.Width = 100;
                dgBasicInfo.Columns.Add(TotalPriceColumn);

                DataGridViewTextBoxColumn DanWeiNameColumn = new DataGridViewTextBoxColumn();
                DanWeiNameColumn.DataPropertyName = "DanWeiName";
                DanWeiNameColumn.HeaderText = "所在单位";
                DanWeiNameColumn.ReadOnly = true;
                DanWeiNameColumn.Width = 143;
                dgBasicInfo.Columns.Add(DanWeiNameColumn);

                DataGridViewTextBoxColumn shdateCommc = new DataGridViewTextBoxColumn();
                shdateCommc.Name = "shdate";
                shdateCommc.DataPropertyName = "shdate";
                shdateCommc.HeaderText = "审核通过时间";
                shdateCommc.ReadOnly = true;
                shdateCommc.Width = 100;
                dgBasicInfo.Columns.Add(shdateCommc);
                return;
            }

            // Certificates layout, the same as A10 in InitGrid.
            if (TableName == "QyQiTaList")
            {
                CLBM = "A10";
                Title = "各类证书";
                DetailTitle = "您已提交到企业诚信库的【各类证书明细】如下";

                DataGridViewTextBoxColumn MCColumn = new DataGridViewTextBoxColumn();
                MCColumn.DataPropertyName = "ZhengName";
                MCColumn.HeaderText = "证书名称";
                MCColumn.ReadOnly = true;
                MCColumn.Width = 390;
                MCColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                dgBasicInfo.Columns.Add(MCColumn);

                DataGridViewTextBoxColumn DanWeiNameColumn = new DataGridViewTextBoxColumn();
                DanWeiNameColumn.DataPropertyName = "DanWeiName";
                DanWeiNameColumn.HeaderText = "所在单位";
                DanWeiNameColumn.ReadOnly = true;
                DanWeiNameColumn.Width = 143;
                dgBasicInfo.Columns.Add(DanWeiNameColumn);

                DataGridViewTextBoxColumn shdateCommc = new DataGridViewTextBoxColumn();
                shdateCommc.Name = "shdate";
                shdateCommc.DataPropertyName = "shdate";
                shdateCommc.HeaderText = "审核通过时间";
                shdateCommc.ReadOnly = true;
                shdateCommc.Width = 100;
                dgBasicInfo.Columns.Add(shdateCommc);
                return;
            }

            // Chief-supervising-engineer layout, the same as A11 in InitGrid.
            if (TableName == "QyZJLGCSList")
            {
                CLBM = "A11";
                Title = "总监理工程师资格";
                DetailTitle = "您已提交到企业诚信库的【总监理工程师资格明细】如下";

                DataGridViewTextBoxColumn NameColumn = new DataGridViewTextBoxColumn();
                NameColumn.DataPropertyName = "Name";
                NameColumn.HeaderText = "姓名";
                NameColumn.ReadOnly = true;
                NameColumn.Width = 100;
                NameColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                dgBasicInfo.Columns.Add(NameColumn);

                DataGridViewTextBoxColumn AgeColumn = new DataGridViewTextBoxColumn();
                AgeColumn.DataPropertyName = "Age";
                AgeColumn.HeaderText = "年龄";
                AgeColumn.ReadOnly = true;
                AgeColumn.Width = 90;
                dgBasicInfo.Columns.Add(AgeColumn);


                DataGridViewTextBoxColumn ZhiWuColumn = new DataGridViewTextBoxColumn();
                ZhiWuColumn.DataPropertyName = "ZhiWu";
                ZhiWuColumn.HeaderText = "职务";
                ZhiWuColumn.ReadOnly = true;
                ZhiWuColumn.Width = 100;
                dgBasicInfo.Columns.Add(ZhiWuColumn);



                DataGridViewTextBoxColumn ZhiWu1Column = new DataGridViewTextBoxColumn();
                ZhiWu1Column.DataPropertyName = "ZhiChen";
                ZhiWu1Column.HeaderText = "职称";
                ZhiWu1Column.ReadOnly = true;
                ZhiWu1Column.Width = 100;
                dgBasicInfo.Columns.Add(ZhiWu1Column);



                DataGridViewTextBoxColumn DanWeiNameColumn = new DataGridViewTextBoxColumn();
                DanWeiNameColumn.DataPropertyName = "DanWeiName";
                DanWeiNameColumn.HeaderText = "所在单位";
                DanWeiNameColumn.ReadOnly = true;
                DanWeiNameColumn.Width = 143;
                dgBasicInfo.Columns.Add(DanWeiNameColumn);

                DataGridViewTextBoxColumn shdateCommc = new DataGridViewTextBoxColumn();
                shdateCommc.Name = "shdate";
                shdateCommc.DataPropertyName = "shdate";
                shdateCommc.HeaderText = "审核通过时间";
                shdateCommc.ReadOnly = true;
                shdateCommc.Width = 100;
                dgBasicInfo.Columns.Add(shdateCommc);
                return;
            }

            // The other-materials table always gets the MC column here. The score and credit-level
            // form that InitGrid picks by template code never appears from this method.
            if (TableName == "QyQtTBCLZMList")
            {
                CLBM = "A12";
                Title = "投标需要说明的其它材料";
                DetailTitle = "您已提交到企业诚信库的【投标需要说明的其它材料明细】如下";

                DataGridViewTextBoxColumn MCColumn = new DataGridViewTextBoxColumn();
                MCColumn.DataPropertyName = "MC";
                MCColumn.HeaderText = "材料名称";
                MCColumn.ReadOnly = true;
                MCColumn.Width = 390;
                MCColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                dgBasicInfo.Columns.Add(MCColumn);
            
                DataGridViewTextBoxColumn DanWeiNameColumn = new DataGridViewTextBoxColumn();
                DanWeiNameColumn.DataPropertyName = "DanWeiName";
                DanWeiNameColumn.HeaderText = "所在单位";
                DanWeiNameColumn.ReadOnly = true;
                DanWeiNameColumn.Width = 143;
                dgBasicInfo.Columns.Add(DanWeiNameColumn);

                DataGridViewTextBoxColumn shdateCommc = new DataGridViewTextBoxColumn();
                shdateCommc.Name = "shdate";
                shdateCommc.DataPropertyName = "shdate";
                shdateCommc.HeaderText = "审核通过时间";
                shdateCommc.ReadOnly = true;
                shdateCommc.Width = 100;
                dgBasicInfo.Columns.Add(shdateCommc);
                return;
            }

            // Enterprise-qualification layout. As in InitGrid, it has no approval-time column.
            if (TableName == "QyZiZhiList")
            {
                CLBM = "A17";
                Title = "企业资质表";
                DetailTitle = "您已提交到企业诚信库的【企业资质】如下";

                DataGridViewTextBoxColumn MCColumn = new DataGridViewTextBoxColumn();
                MCColumn.DataPropertyName = "MC";
                MCColumn.HeaderText = "资质名称";
                MCColumn.ReadOnly = true;
                MCColumn.Width = 390;
                MCColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                dgBasicInfo.Columns.Add(MCColumn);

                DataGridViewTextBoxColumn DanWeiNameColumn = new DataGridViewTextBoxColumn();
                DanWeiNameColumn.DataPropertyName = "DanWeiName";
                DanWeiNameColumn.HeaderText = "所在单位";
                DanWeiNameColumn.ReadOnly = true;
                DanWeiNameColumn.Width = 143;
                dgBasicInfo.Columns.Add(DanWeiNameColumn);
                return;
            }

            // Personnel-qualification layout. As in InitGrid, it has no approval-time column.
            if (TableName == "QyRenYuanZiZhiList")
            {
                CLBM = "A18";
                Title = "人员资质表";
                DetailTitle = "您已提交到企业诚信库的【人员资质】如下";

                DataGridViewTextBoxColumn MCColumn = new DataGridViewTextBoxColumn();
                MCColumn.DataPropertyName = "MC";
                MCColumn.HeaderText = "人员资质名称";
                MCColumn.ReadOnly = true;
                MCColumn.Width = 190;
                MCColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                dgBasicInfo.Columns.Add(MCColumn);

                DataGridViewTextBoxColumn NameColumn = new DataGridViewTextBoxColumn();
                NameColumn.DataPropertyName = "PMName";
                NameColumn.HeaderText = "姓名";
                NameColumn.ReadOnly = true;
                NameColumn.Width = 100;
                dgBasicInfo.Columns.Add(NameColumn);

                DataGridViewTextBoxColumn SFZHColumn = new DataGridViewTextBoxColumn();
                SFZHColumn.DataPropertyName = "PMIDCard";
                SFZHColumn.HeaderText = "身份证号";
                SFZHColumn.ReadOnly = true;
                SFZHColumn.Width = 100;
                dgBasicInfo.Columns.Add(SFZHColumn);

                DataGridViewTextBoxColumn DanWeiNameColumn = new DataGridViewTextBoxColumn();
                DanWeiNameColumn.DataPropertyName = "DanWeiName";
                DanWeiNameColumn.HeaderText = "所在单位";
                DanWeiNameColumn.ReadOnly = true;
                DanWeiNameColumn.Width = 143;
                dgBasicInfo.Columns.Add(DanWeiNameColumn);
                return;
            }
            // Unknown or differently-cased table names end here with empty CLBM, Title and
            // DetailTitle. Only the checkbox column has been added.
            CLBM = "";
            Title = "";
            DetailTitle = "";
        }

        /// <summary>
        /// Produces a message naming, for each chosen record, the chosen attachment categories that
        /// have no IsNode=2 rows. Inside this method TBContext means the parameter, not the type.
        /// CLMC limits the work to one top-level code. where is appended raw after "where 1=1 ", so
        /// it must be empty or a fragment starting with and. The result is "" when no chosen
        /// category lacks rows.
        /// </summary>
        public string GetZhiliaoUpInfo(TBContext TBContext, string CLMC = "", string where = "")
        {

            // Top-level codes are the depth-1 entries of NetZiLiao. distinct keeps a code that
            // appears on several rows from being processed twice.
            string strSqlCLBM = @"select distinct CLBM 
                                    from NetZiLiao where depth=1";
            if (!string.IsNullOrEmpty(CLMC))
            {
                // Doubling single quotes keeps the code inside its SQL string literal; a value
                // such as A'1 becomes A''1.
                strSqlCLBM += " and CLBM='" + CLMC.Replace("'", "''") + "'";
            }
            // Each code returned here drives one pass of the loop below; with a CLMC filter there
            // is at most one pass.
            DataView dvCLBM = TBContext.ProjectFileInfo.ExecuteDataView(strSqlCLBM, null);
            string Content = "";
            foreach (DataRowView Row in dvCLBM)
            {
                // Loads the depth-2 entries whose code starts with the current top-level code,
                // once per pass. The inner loop then narrows this view with RowFilter instead of
                // querying again.
                DataView dv2 = TBContext.ProjectFileInfo.ExecuteDataView("select * from NetZiLiao where CLBM like '" + Row["CLBM"].ToString().Replace("'", "''") + "%' and Depth=2", null);
                if (Row["CLBM"].ToString() == "A1")
                {
                    // For A1 the query also admits A202. AND binds tighter than OR, so the
                    // condition reads as (CLBM like 'A1%' and Depth=2) or (CLBM='A202' and
                    // Depth=2).
                    dv2 = TBContext.ProjectFileInfo.ExecuteDataView("select * from NetZiLiao where CLBM like '" + Row["CLBM"].ToString().Replace("'", "''") + "%' and Depth=2 or CLBM='A202' and Depth=2", null);
                }
                // Code to table, then table to label column. Every table GetTableNameByCLBM
                // returns has a label, so MainField is never empty when TableName is not.
                string TableName = GetTableNameByCLBM(Row["CLBM"].ToString());
                string MainField = GetMainInfoField(TableName);
                // An empty table name skips the whole code. No query runs, and nothing is added to
                // the message.
                if (!string.IsNullOrEmpty(TableName))
                {
                    DataView dvss = null;
                    DataView pmComm = null;
                    if (TableName.ToLower().Equals("qyyejilist"))
                    {
                        // Performance records also fetch Pguid and myType, which the myType "1"
                        // check further down needs.
                        dvss = TBContext.ProjectFileInfo.ExecuteDataView("select Type,IsNode,[Guid],MC," + MainField + ",IsChoose,Pguid,myType from " + TableName + " where 1=1 " + where, null);
                        // Collects the Guids of chosen top-level project-manager rows. It is
                        // filled only for the performance table and read only in the branch that
                        // tests that same table.
                        pmComm = TBContext.ProjectFileInfo.ExecuteDataView("select guid from QyPMList where 1=1 and IsChoose=1 and IsNode=0 ", null);
                    }
                    else
                    {
                        dvss = TBContext.ProjectFileInfo.ExecuteDataView("select Type,IsNode,[Guid],MC," + MainField + ",IsChoose from " + TableName + " where 1=1 " + where, null);
                    }
                        // dvss now shows only chosen IsNode=0 rows, the records that get a report
                        // line. The later views are built on dvss.Table, so they see all rows,
                        // unaffected by this filter.
                        dvss.RowFilter = "IsChoose='True' and IsNode=0";
                        foreach (DataRowView rowMax in dvss)
                        {
                            // The record's label, read from the column GetMainInfoField chose,
                            // such as PMName or Year.
                            string EmpName = rowMax[MainField].ToString();
                            string Msg = "";
                            // Child rows share their parent's Guid and sit at IsNode=1. Only
                            // children whose own IsChoose is set are checked.
                            DataView dvMin = new DataView(dvss.Table);
                            dvMin.RowFilter = "IsChoose='True' and IsNode=1 and [Guid]='" + rowMax["Guid"].ToString() + "'";
                            for (int iMin = 0; iMin < dvMin.Count; iMin++)
                            {
                                // dv2 keeps a row only if the child's Type is one of the depth-2
                                // codes loaded for this top-level code. A Type outside that list
                                // is never reported.
                                dv2.RowFilter = "CLBM='" + dvMin[iMin]["Type"].ToString() + "'";
                                DataView dvMax = new DataView(dvss.Table);
                                // IsNode=2 rows with the same Guid and Type belong under this
                                // child. These are the rows GetAllScanFileID reads Fileid from,
                                // and no IsChoose test applies at this level.
                                dvMax.RowFilter = " IsNode=2 and [Guid]='" + dvMin[iMin]["Guid"].ToString() + "' and Type='" + dvMin[iMin]["Type"].ToString() + "'";
                                // A child listed in NetZiLiao with no IsNode=2 rows is reported.
                                // Its MC is appended with a trailing comma, so two such children
                                // named a and b leave Msg as "a,b,".
                                if (dv2.Count > 0 && dvMax.Count == 0)
                                {
                                    // Contains is a substring test. A name already present
                                    // anywhere in Msg, even inside a longer name, is not appended
                                    // again.
                                    if (!Msg.Contains(dvMin[iMin]["MC"].ToString()))
                                    {
                                        Msg += dvMin[iMin]["MC"].ToString() + ",";
                                    }
                                }
                                // An A202 child is reported under the same no-rows rule when the
                                // caller passed CLMC "A1". The Contains test keeps it from
                                // appearing twice.
                                if (dv2.Count > 0 && dvMin[iMin]["Type"].ToString() == "A202" && CLMC == "A1" && dvMax.Count == 0)
                                {
                                    if (!Msg.Contains(dvMin[iMin]["MC"].ToString()))
                                    {
                                        Msg += dvMin[iMin]["MC"].ToString() + ",";
                                    }
                                }
                                if (dv2.Count > 0)
                                {
                                    // Children of type A702, A703 or A799 are reported, under the
                                    // same no-rows rule, when the caller passed CLMC "A10".
                                    if (dvMin[iMin]["Type"].ToString() == "A702" || dvMin[iMin]["Type"].ToString() == "A703" || dvMin[iMin]["Type"].ToString() == "A799")
                                    {
                                        if (CLMC == "A10" && dvMax.Count == 0)
                                        {
                                            if (!Msg.Contains(dvMin[iMin]["MC"].ToString()))
                                            {
                                                Msg += dvMin[iMin]["MC"].ToString() + ",";
                                            }
                                        }
                                    }

                                }

                            }
                            // A performance row with myType "1" is reported only if its Pguid
                            // matches a chosen project manager in pmComm. Otherwise its gaps are
                            // dropped even when Msg is not empty.
                            if (TableName.ToLower().Equals("qyyejilist") && rowMax["myType"].ToString() == "1")
                            {
                                string mGuid = rowMax["Pguid"].ToString();
                                pmComm.RowFilter = "guid='" + mGuid + "'";
                                // The Contains test on Content keeps an identical label-and-list
                                // pair from being written twice, for example when two records
                                // share a label and the same gaps.
                                if (pmComm.Count > 0 && !string.IsNullOrEmpty(Msg) && !Content.Contains(EmpName + "的" + Msg.TrimEnd(',')))
                                {
                                    // Each line is label, 的, the list without its last comma, then
                                    // ";\r\n". A record labelled N missing a and b adds
                                    // "N的a,b;\r\n".
                                    Content += EmpName + "的" + Msg.TrimEnd(',') + ";" + "\r\n";
                                }
                            }
                            else
                            {
                                // Rows from every other table, and performance rows whose myType
                                // is not "1", need only a non-empty Msg.
                                if (!string.IsNullOrEmpty(Msg) && !Content.Contains(EmpName + "的" + Msg.TrimEnd(',')))
                                {
                                    Content += EmpName + "的" + Msg.TrimEnd(',') + ";" + "\r\n";
                                }
                            }
                        }
                }
            }
            // Strips the final line ending and its semicolon: "N的a;\r\nM的b;\r\n" becomes
            // "N的a;\r\nM的b". An empty Content stays "".
            Content = Content.TrimEnd('\n').TrimEnd('\r').TrimEnd(';');
            return Content;
        }

        /// <summary>
        /// Returns Type and Fileid for every IsNode=2 row whose parent category and parent record
        /// are both chosen, across all fifteen tables, in a single query result.
        /// </summary>
        public override DataView GetAllScanFileID()
        {
            // QyQtTBCLZMList must stay last. The separator test below skips only that name, so
            // moving it would leave a trailing Union or join two selects with no Union between
            // them.
            string[] strTableName = new string[]{
                                            "QyXinYongList",
                                            "QyPMList",
                                            "QyAQSCList",
                                            "QyXMManageList",
                                            "QyZCZJSList",
                                            "QyYeJiList",
                                            "QyCaiWuList",
                                            "QyXinYuList",
                                            "QySuSongList",
                                            "QyZaiJianXMList",
                                            "QyQiTaList",
                                            "QyZJLGCSList",
                                            "QyZiZhiList",
                                            "QyRenYuanZiZhiList",
                                            "QyQtTBCLZMList"
                                            };
            string strSql = "";
            foreach (string tableName in strTableName)
            {
                // The provider check runs for each table. Under Access 2007 each output column
                // gets an explicit alias; otherwise the two selects are the same.
                if (TBContext.ProjectFileInfo.GetProjectDB().DBProviderType == Alvorio.Data.ProviderType.Access2007)
                {
                    // t is joined to b, the chosen IsNode=1 rows, on Guid and Type, and to c, the
                    // chosen IsNode=0 rows, on Guid, with t itself at IsNode=2. This is the same
                    // record, category and file chain that GetZhiliaoUpInfo walks.
                    strSql += "select t.Type Type,t.Fileid Fileid " +
                              " from " + tableName + " t, (SELECT Guid,Type from " + tableName + " where ischoose=true and isnode=1)b, " +
                              " (SELECT Guid from " + tableName + " where ischoose=true and isnode=0)c " +
                              " where t.Guid=b.Guid and b.guid=c.guid and t.Type=b.Type and t.IsNode=2";
                }
                else
                {
                    strSql += "select t.Type,t.Fileid " +
                              " from " + tableName + " t, (SELECT Guid,Type from " + tableName + " where ischoose=true and isnode=1)b, " +
                              " (SELECT Guid from " + tableName + " where ischoose=true and isnode=0)c " +
                              " where t.Guid=b.Guid and b.guid=c.guid and t.Type=b.Type and t.IsNode=2";
                }
                // Fifteen selects get fourteen separators. Plain UNION also drops any duplicate
                // Type and Fileid pairs across the combined result.
                if (tableName != "QyQtTBCLZMList")
                {
                    strSql += "\r\nUnion\r\n";
                }
            }
            // The concatenated text runs as one query with no parameters, so the caller gets one
            // DataView over every table's file rows.
            return TBContext.ProjectFileInfo.ExecuteDataView(strSql, null);
        }
    }
}
