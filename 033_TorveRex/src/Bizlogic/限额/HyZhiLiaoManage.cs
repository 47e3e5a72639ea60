/*
 * Builds the column layout of a WinForms DataGridView for one category of enterprise material and
 * reports that category's table name, title and detail title, starting either from a category code
 * (InitGrid) or from a table name (InitGrid2). Both methods first add a checkbox column bound to
 * IsChoose, then read-only text columns whose DataPropertyName values must match fields of
 * whatever data source the caller binds afterwards. The two lookups mirror each other, so a
 * category changed in one needs the matching change in the other. GetAllScanFileID queries the
 * same fifteen tables, filters on that IsChoose field, and returns Type and Fileid pairs.
 */
using TorveRex.Bizlogic.限额;
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace TorveRex.Bizlogic.限额
{
    /// <summary>
    /// Derives from the identically named class one namespace up. The base is written with its full
    /// name because, inside this namespace, the short name resolves to this class itself. All three
    /// members below are overrides, so callers holding the base type reach these versions. The
    /// base.TBContext used by the query method comes from that base class.
    /// </summary>
    public class HyZhiLiaoManage: TorveRex.Bizlogic.HyZhiLiaoManage
    {
        /// <summary>
        /// Picks a category by exact, case-sensitive comparison of CLBM with the codes A0 to A12
        /// and A15 to A18. A null or unlisted code matches nothing and ends in the final branch.
        /// Every path assigns all three out values, as C# requires, and every path adds at least
        /// the checkbox column. Columns are appended to the grid's existing collection, so reusing
        /// a grid without clearing it leaves two sets of columns side by side. A null dgBasicInfo
        /// throws NullReferenceException at the first Add.
        /// </summary>
        public override void InitGrid(string CLBM, out string TableName, DataGridView dgBasicInfo, out string Title, out string DetailTitle, bool IsBlockChain = false)
        {
            // Created before the code is examined, so even an unknown code leaves the grid with
            // this one column. It is the only column this method does not mark read-only, which
            // makes it the one cell type in these layouts the user can edit, unless the grid
            // itself is read-only.
            DataGridViewCheckBoxColumn column = new DataGridViewCheckBoxColumn();
            // Bound to IsChoose, the same field GetAllScanFileID tests with ischoose=true in its
            // query.
            column.DataPropertyName = "IsChoose";
            column.HeaderText = "选择";
            // Its AutoSizeMode stays at the default, so the 50-pixel width holds unless the grid's
            // own AutoSizeColumnsMode resizes columns.
            column.Width = 50;
            // Added before any branch runs, so it precedes every text column; the text columns
            // then follow in the order of their Add calls, which is also their left-to-right order
            // on screen.
            dgBasicInfo.Columns.Add(column);
            // A0 is the bidder's company record. It is the only InitGrid category without a
            // DanWeiName column. Its four text columns start at 250 + 100 + 100 + 100 = 550 pixels
            // before the Fill column stretches or shrinks.
            if (CLBM == "A0")
            {
                // Of all table names assigned in this method, only this one is matched
                // case-insensitively when it comes back through InitGrid2. The others must keep
                // this exact casing to map back to their codes.
                TableName = "QyXinYongList";
                Title = "投标人基本信息";
                // DetailTitle is handed back unchanged for the caller to use; nothing in this
                // class reads it again.
                DetailTitle = "您已提交到企业诚信库的【投标人基本信息明细】如下";
                DataGridViewTextBoxColumn column2 = new DataGridViewTextBoxColumn();
                column2.DataPropertyName = "DWName";
                column2.HeaderText = "单位名称";
                column2.ReadOnly = true;
                column2.Width = 250;
                // In Fill mode the grid sizes this column from the space the fixed-width columns
                // leave, so the Width set above serves mainly as a starting value. Every InitGrid
                // branch except A15 and A16 puts its first text column in this mode, while
                // InitGrid2 does so only for A17 and A18.
                column2.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                dgBasicInfo.Columns.Add(column2);
                DataGridViewTextBoxColumn column6 = new DataGridViewTextBoxColumn();
                column6.DataPropertyName = "FaDingDBR";
                column6.HeaderText = "法定代表人";
                column6.ReadOnly = true;
                column6.Width = 100;
                dgBasicInfo.Columns.Add(column6);
                DataGridViewTextBoxColumn column7 = new DataGridViewTextBoxColumn();
                column7.DataPropertyName = "JiShuFuZeRen";
                column7.HeaderText = "技术负责人";
                column7.ReadOnly = true;
                column7.Width = 100;
                dgBasicInfo.Columns.Add(column7);
                DataGridViewTextBoxColumn column8 = new DataGridViewTextBoxColumn();
                // The data source must expose a field spelled exactly YingYeZHiZHaoHao. Renaming
                // it on one side without the other leaves this column unbound and its cells empty.
                column8.DataPropertyName = "YingYeZHiZHaoHao";
                column8.HeaderText = "营业证号";
                column8.ReadOnly = true;
                column8.Width = 100;
                dgBasicInfo.Columns.Add(column8);
            }
            else if (CLBM == "A1")
            {
                // A1 shows project managers from QyPMList and binds the PM-prefixed fields. A15
                // and A16 use the same table and the same five field names, so a change to
                // QyPMList's columns affects all three codes.
                TableName = "QyPMList";
                Title = "项目经理资料表";
                DetailTitle = "您已提交到企业诚信库的【项目经理资料表明细】如下";
                DataGridViewTextBoxColumn column11 = new DataGridViewTextBoxColumn();
                column11.DataPropertyName = "PMName";
                column11.HeaderText = "姓名";
                column11.ReadOnly = true;
                column11.Width = 100;
                column11.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                dgBasicInfo.Columns.Add(column11);
                DataGridViewTextBoxColumn column12 = new DataGridViewTextBoxColumn();
                column12.DataPropertyName = "PmAge";
                column12.HeaderText = "年龄";
                column12.ReadOnly = true;
                column12.Width = 90;
                dgBasicInfo.Columns.Add(column12);
                DataGridViewTextBoxColumn column13 = new DataGridViewTextBoxColumn();
                column13.DataPropertyName = "PMZhiWu";
                column13.HeaderText = "职务";
                column13.ReadOnly = true;
                column13.Width = 100;
                dgBasicInfo.Columns.Add(column13);
                DataGridViewTextBoxColumn column14 = new DataGridViewTextBoxColumn();
                column14.DataPropertyName = "PMZhiChen";
                column14.HeaderText = "职称";
                column14.ReadOnly = true;
                column14.Width = 100;
                dgBasicInfo.Columns.Add(column14);
                DataGridViewTextBoxColumn column15 = new DataGridViewTextBoxColumn();
                column15.DataPropertyName = "DanWeiName";
                column15.HeaderText = "所在单位";
                column15.ReadOnly = true;
                // 0x8f is 143 pixels. Every DanWeiName column InitGrid adds uses this width and is
                // the last column added, so the unit name always takes a fixed 143 pixels at the
                // right while the Fill column absorbs resizing.
                column15.Width = 0x8f;
                dgBasicInfo.Columns.Add(column15);
            }
            else if (CLBM == "A2")
            {
                // A2 lists safety certificates. It binds RYName, RYAge, RYZhiWu and RYZhiChen
                // rather than A1's PM-prefixed fields, so its data source needs those exact names
                // even though the headers match A1's.
                TableName = "QyAQSCList";
                Title = "安全生产考核合格证";
                DetailTitle = "您已提交的【安全生产考核合格证明细】如下";
                DataGridViewTextBoxColumn column16 = new DataGridViewTextBoxColumn();
                column16.DataPropertyName = "RYName";
                column16.HeaderText = "姓名";
                column16.ReadOnly = true;
                column16.Width = 100;
                column16.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                dgBasicInfo.Columns.Add(column16);
                DataGridViewTextBoxColumn column17 = new DataGridViewTextBoxColumn();
                column17.DataPropertyName = "RYAge";
                column17.HeaderText = "年龄";
                column17.ReadOnly = true;
                column17.Width = 90;
                dgBasicInfo.Columns.Add(column17);
                DataGridViewTextBoxColumn column18 = new DataGridViewTextBoxColumn();
                column18.DataPropertyName = "RYZhiWu";
                column18.HeaderText = "职务";
                column18.ReadOnly = true;
                column18.Width = 100;
                dgBasicInfo.Columns.Add(column18);
                DataGridViewTextBoxColumn column19 = new DataGridViewTextBoxColumn();
                column19.DataPropertyName = "RYZhiChen";
                column19.HeaderText = "职称";
                column19.ReadOnly = true;
                column19.Width = 100;
                dgBasicInfo.Columns.Add(column19);
                DataGridViewTextBoxColumn column20 = new DataGridViewTextBoxColumn();
                column20.DataPropertyName = "DanWeiName";
                column20.HeaderText = "所在单位";
                column20.ReadOnly = true;
                column20.Width = 0x8f;
                dgBasicInfo.Columns.Add(column20);
            }
            else if (CLBM == "A3")
            {
                // A3, the project management team, binds unprefixed Name, ZhiWu and ZhiChen, the
                // same field names A11 uses, plus a hidden certificate-name field. Its ZhiWu width
                // is 0x6b, which is 107 pixels; InitGrid2 gives the same column 90.
                TableName = "QyXMManageList";
                Title = "项目管理机构组成表";
                DetailTitle = "您已提交到企业诚信库的【项目管理机构组成表明细】如下";
                DataGridViewTextBoxColumn column21 = new DataGridViewTextBoxColumn();
                column21.DataPropertyName = "Name";
                column21.HeaderText = "姓名";
                column21.ReadOnly = true;
                column21.Width = 100;
                column21.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                dgBasicInfo.Columns.Add(column21);
                DataGridViewTextBoxColumn column22 = new DataGridViewTextBoxColumn();
                column22.DataPropertyName = "ZhiWu";
                column22.HeaderText = "职务";
                column22.ReadOnly = true;
                column22.Width = 0x6b;
                dgBasicInfo.Columns.Add(column22);
                DataGridViewTextBoxColumn column23 = new DataGridViewTextBoxColumn();
                column23.DataPropertyName = "ZhiChen";
                column23.HeaderText = "职称";
                column23.ReadOnly = true;
                column23.Width = 100;
                dgBasicInfo.Columns.Add(column23);
                DataGridViewTextBoxColumn column24 = new DataGridViewTextBoxColumn();
                column24.DataPropertyName = "ZhengShuMingCheng";
                column24.HeaderText = "证书名称";
                column24.ReadOnly = true;
                column24.Width = 100;
                // The column is hidden but still added and bound, so ZhengShuMingCheng values stay
                // in each row's cells and can be read there, while the user sees four text
                // columns. A3 is the only category with a hidden column, in both methods.
                column24.Visible = false;
                dgBasicInfo.Columns.Add(column24);
                DataGridViewTextBoxColumn column25 = new DataGridViewTextBoxColumn();
                column25.DataPropertyName = "DanWeiName";
                column25.HeaderText = "所在单位";
                column25.ReadOnly = true;
                column25.Width = 0x8f;
                dgBasicInfo.Columns.Add(column25);
            }
            else if (CLBM == "A4")
            {
                // A4 covers registered cost engineer certificates: name, qualification, issuing
                // authority and practising institution, each bound to its own field, followed by
                // the unit name.
                TableName = "QyZCZJSList";
                Title = "注册造价师证书信息";
                DetailTitle = "您已提交到企业诚信库的【注册造价师证书信息明细】如下";
                DataGridViewTextBoxColumn column26 = new DataGridViewTextBoxColumn();
                column26.DataPropertyName = "Name";
                column26.HeaderText = "姓名";
                column26.ReadOnly = true;
                column26.Width = 100;
                column26.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                dgBasicInfo.Columns.Add(column26);
                DataGridViewTextBoxColumn column27 = new DataGridViewTextBoxColumn();
                column27.DataPropertyName = "ZhiYeZiGe";
                column27.HeaderText = "执业资格";
                column27.ReadOnly = true;
                column27.Width = 90;
                dgBasicInfo.Columns.Add(column27);
                DataGridViewTextBoxColumn column28 = new DataGridViewTextBoxColumn();
                column28.DataPropertyName = "FaZhengJiGuan";
                column28.HeaderText = "发证机关";
                column28.ReadOnly = true;
                column28.Width = 100;
                dgBasicInfo.Columns.Add(column28);
                DataGridViewTextBoxColumn column29 = new DataGridViewTextBoxColumn();
                column29.DataPropertyName = "ZhiYeJiGou";
                column29.HeaderText = "执业机构";
                column29.ReadOnly = true;
                column29.Width = 100;
                dgBasicInfo.Columns.Add(column29);
                DataGridViewTextBoxColumn column30 = new DataGridViewTextBoxColumn();
                column30.DataPropertyName = "DanWeiName";
                column30.HeaderText = "所在单位";
                column30.ReadOnly = true;
                column30.Width = 0x8f;
                dgBasicInfo.Columns.Add(column30);
            }
            else if (CLBM == "A5")
            {
                // A5 lists past project performance. Its contract-price header sits over
                // ZhongBiaoJia, while A9 puts the same header over Hetongjia, so the two
                // categories need different source field names for what the user sees as one
                // heading.
                TableName = "QyYeJiList";
                Title = "业绩资料";
                DetailTitle = "您已提交到企业诚信库的【业绩资料明细】如下";
                DataGridViewTextBoxColumn column31 = new DataGridViewTextBoxColumn();
                column31.DataPropertyName = "XmName";
                column31.HeaderText = "项目名称";
                column31.ReadOnly = true;
                column31.Width = 100;
                column31.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                dgBasicInfo.Columns.Add(column31);
                DataGridViewTextBoxColumn column32 = new DataGridViewTextBoxColumn();
                column32.DataPropertyName = "JianSheDW";
                column32.HeaderText = "建设单位";
                column32.ReadOnly = true;
                column32.Width = 90;
                dgBasicInfo.Columns.Add(column32);
                DataGridViewTextBoxColumn column33 = new DataGridViewTextBoxColumn();
                column33.DataPropertyName = "Pname";
                column33.HeaderText = "项目经理";
                column33.ReadOnly = true;
                column33.Width = 100;
                dgBasicInfo.Columns.Add(column33);
                DataGridViewTextBoxColumn column34 = new DataGridViewTextBoxColumn();
                column34.DataPropertyName = "ZhongBiaoJia";
                column34.HeaderText = "合同价";
                column34.ReadOnly = true;
                column34.Width = 100;
                dgBasicInfo.Columns.Add(column34);
                DataGridViewTextBoxColumn column35 = new DataGridViewTextBoxColumn();
                column35.DataPropertyName = "DanWeiName";
                column35.HeaderText = "所在单位";
                column35.ReadOnly = true;
                column35.Width = 0x8f;
                dgBasicInfo.Columns.Add(column35);
            }
            else if (CLBM == "A6")
            {
                // A6, the recent financial status table, has only three text columns. The year
                // column is the Fill column, starting at 150 pixels, and ReMark sits under the
                // description header with a fixed 240 pixels.
                TableName = "QyCaiWuList";
                Title = "近年财务状况表";
                DetailTitle = "您已提交到企业诚信库的【近年财务状况表明细】如下";
                DataGridViewTextBoxColumn column36 = new DataGridViewTextBoxColumn();
                column36.DataPropertyName = "Year";
                column36.HeaderText = "年度";
                column36.ReadOnly = true;
                column36.Width = 150;
                column36.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                dgBasicInfo.Columns.Add(column36);
                DataGridViewTextBoxColumn column37 = new DataGridViewTextBoxColumn();
                column37.DataPropertyName = "ReMark";
                column37.HeaderText = "说明";
                column37.ReadOnly = true;
                column37.Width = 240;
                dgBasicInfo.Columns.Add(column37);
                DataGridViewTextBoxColumn column38 = new DataGridViewTextBoxColumn();
                column38.DataPropertyName = "DanWeiName";
                column38.HeaderText = "所在单位";
                column38.ReadOnly = true;
                column38.Width = 0x8f;
                dgBasicInfo.Columns.Add(column38);
            }
            else if (CLBM == "A7")
            {
                // A7, A8, A10, A12 and A17 each show one descriptive column plus the unit name. A7
                // binds MC, a field name that A12, A17 and A18 also use, each in its own table.
                TableName = "QyXinYuList";
                Title = "企业信誉";
                DetailTitle = "您已提交到企业诚信库的【企业信誉明细】如下";
                DataGridViewTextBoxColumn column39 = new DataGridViewTextBoxColumn();
                column39.DataPropertyName = "MC";
                column39.HeaderText = "证书名称";
                column39.ReadOnly = true;
                // 390 is the starting width of the single descriptive column in A7, A8, A10, A12
                // and A17; A18's equivalent starts at 190 because it shares the row with three
                // more columns.
                column39.Width = 390;
                column39.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                dgBasicInfo.Columns.Add(column39);
                DataGridViewTextBoxColumn column40 = new DataGridViewTextBoxColumn();
                column40.DataPropertyName = "DanWeiName";
                column40.HeaderText = "所在单位";
                column40.ReadOnly = true;
                column40.Width = 0x8f;
                dgBasicInfo.Columns.Add(column40);
            }
            else if (CLBM == "A8")
            {
                // A8 binds its single descriptive column to ReMark, the same field name A6 uses
                // for its description, under a header for litigation and arbitration notes.
                TableName = "QySuSongList";
                Title = "诉讼及仲裁情况";
                DetailTitle = "您已提交到企业诚信库的【诉讼及仲裁情况明细】如下";
                DataGridViewTextBoxColumn column41 = new DataGridViewTextBoxColumn();
                column41.DataPropertyName = "ReMark";
                column41.HeaderText = "诉讼及仲裁说明";
                column41.ReadOnly = true;
                column41.Width = 390;
                column41.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                dgBasicInfo.Columns.Add(column41);
                DataGridViewTextBoxColumn column42 = new DataGridViewTextBoxColumn();
                column42.DataPropertyName = "DanWeiName";
                column42.HeaderText = "所在单位";
                column42.ReadOnly = true;
                column42.Width = 0x8f;
                dgBasicInfo.Columns.Add(column42);
            }
            else if (CLBM == "A9")
            {
                // A9 covers projects under construction or newly taken on. Its 290-pixel
                // project-name column is the Fill column, and its contract price comes from
                // Hetongjia.
                TableName = "QyZaiJianXMList";
                Title = "在建项目和新承接项目信息";
                DetailTitle = "您已提交到企业诚信库的【在建项目和新承接项目信息明细】如下";
                DataGridViewTextBoxColumn column43 = new DataGridViewTextBoxColumn();
                column43.DataPropertyName = "XMMC";
                column43.HeaderText = "项目名称";
                column43.ReadOnly = true;
                column43.Width = 290;
                column43.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                dgBasicInfo.Columns.Add(column43);
                DataGridViewTextBoxColumn column44 = new DataGridViewTextBoxColumn();
                column44.DataPropertyName = "Hetongjia";
                column44.HeaderText = "合同价";
                column44.ReadOnly = true;
                column44.Width = 100;
                dgBasicInfo.Columns.Add(column44);
                DataGridViewTextBoxColumn column45 = new DataGridViewTextBoxColumn();
                column45.DataPropertyName = "DanWeiName";
                column45.HeaderText = "所在单位";
                column45.ReadOnly = true;
                column45.Width = 0x8f;
                dgBasicInfo.Columns.Add(column45);
            }
            else if (CLBM == "A10")
            {
                // A10 lists assorted certificates from QyQiTaList and binds ZhengName rather than
                // the MC field that A7, A12 and A17 use.
                TableName = "QyQiTaList";
                Title = "各类证书";
                DetailTitle = "您已提交到企业诚信库的【各类证书明细】如下";
                DataGridViewTextBoxColumn column46 = new DataGridViewTextBoxColumn();
                column46.DataPropertyName = "ZhengName";
                column46.HeaderText = "证书名称";
                column46.ReadOnly = true;
                column46.Width = 390;
                column46.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                dgBasicInfo.Columns.Add(column46);
                DataGridViewTextBoxColumn column47 = new DataGridViewTextBoxColumn();
                column47.DataPropertyName = "DanWeiName";
                column47.HeaderText = "所在单位";
                column47.ReadOnly = true;
                column47.Width = 0x8f;
                dgBasicInfo.Columns.Add(column47);
            }
            else if (CLBM == "A11")
            {
                // A11 lists chief supervising engineer qualifications. Its five text columns use
                // the same order and widths as A1 and A2 (100, 90, 100, 100 and 143 pixels) but
                // bind the unprefixed Name, Age, ZhiWu and ZhiChen.
                TableName = "QyZJLGCSList";
                Title = "总监理工程师资格";
                DetailTitle = "您已提交到企业诚信库的【总监理工程师资格明细】如下";
                DataGridViewTextBoxColumn column48 = new DataGridViewTextBoxColumn();
                column48.DataPropertyName = "Name";
                column48.HeaderText = "姓名";
                column48.ReadOnly = true;
                column48.Width = 100;
                column48.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                dgBasicInfo.Columns.Add(column48);
                DataGridViewTextBoxColumn column49 = new DataGridViewTextBoxColumn();
                column49.DataPropertyName = "Age";
                column49.HeaderText = "年龄";
                column49.ReadOnly = true;
                column49.Width = 90;
                dgBasicInfo.Columns.Add(column49);
                DataGridViewTextBoxColumn column50 = new DataGridViewTextBoxColumn();
                column50.DataPropertyName = "ZhiWu";
                column50.HeaderText = "职务";
                column50.ReadOnly = true;
                column50.Width = 100;
                dgBasicInfo.Columns.Add(column50);
                DataGridViewTextBoxColumn column51 = new DataGridViewTextBoxColumn();
                column51.DataPropertyName = "ZhiChen";
                column51.HeaderText = "职称";
                column51.ReadOnly = true;
                column51.Width = 100;
                dgBasicInfo.Columns.Add(column51);
                DataGridViewTextBoxColumn column52 = new DataGridViewTextBoxColumn();
                column52.DataPropertyName = "DanWeiName";
                column52.HeaderText = "所在单位";
                column52.ReadOnly = true;
                column52.Width = 0x8f;
                dgBasicInfo.Columns.Add(column52);
            }
            else if (CLBM == "A12")
            {
                // A12 holds other material to be explained in a bid. Its table, QyQtTBCLZMList, is
                // the last name in GetAllScanFileID's array, and that method's separator test
                // relies on it staying last.
                TableName = "QyQtTBCLZMList";
                Title = "投标需要说明的其它材料";
                DetailTitle = "您已提交到企业诚信库的【投标需要说明的其它材料明细】如下";
                DataGridViewTextBoxColumn column53 = new DataGridViewTextBoxColumn();
                column53.DataPropertyName = "MC";
                column53.HeaderText = "材料名称";
                column53.ReadOnly = true;
                column53.Width = 390;
                column53.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                dgBasicInfo.Columns.Add(column53);
                DataGridViewTextBoxColumn column54 = new DataGridViewTextBoxColumn();
                column54.DataPropertyName = "DanWeiName";
                column54.HeaderText = "所在单位";
                column54.ReadOnly = true;
                column54.Width = 0x8f;
                dgBasicInfo.Columns.Add(column54);
            }
            else if (CLBM == "A15")
            {
                // A15 and A16 produce identical results. Both reuse QyPMList with A1's five fields
                // and widths, set the same title and detail title, and leave the name column out
                // of Fill mode. Unless the grid itself resizes columns, that gives a fixed 50 +
                // 100 + 90 + 100 + 100 + 143 = 583 pixels. InitGrid2 maps QyPMList back to A1, so
                // neither of these codes can be recovered from the table name.
                TableName = "QyPMList";
                Title = "设计人员资料表";
                DetailTitle = "您已提交到企业诚信库的【勘察人员资料表明细】如下";
                DataGridViewTextBoxColumn column55 = new DataGridViewTextBoxColumn();
                column55.DataPropertyName = "PMName";
                column55.HeaderText = "姓名";
                column55.ReadOnly = true;
                column55.Width = 100;
                dgBasicInfo.Columns.Add(column55);
                DataGridViewTextBoxColumn column56 = new DataGridViewTextBoxColumn();
                column56.DataPropertyName = "PmAge";
                column56.HeaderText = "年龄";
                column56.ReadOnly = true;
                column56.Width = 90;
                dgBasicInfo.Columns.Add(column56);
                DataGridViewTextBoxColumn column57 = new DataGridViewTextBoxColumn();
                column57.DataPropertyName = "PMZhiWu";
                column57.HeaderText = "职务";
                column57.ReadOnly = true;
                column57.Width = 100;
                dgBasicInfo.Columns.Add(column57);
                DataGridViewTextBoxColumn column58 = new DataGridViewTextBoxColumn();
                column58.DataPropertyName = "PMZhiChen";
                column58.HeaderText = "职称";
                column58.ReadOnly = true;
                column58.Width = 100;
                dgBasicInfo.Columns.Add(column58);
                DataGridViewTextBoxColumn column59 = new DataGridViewTextBoxColumn();
                column59.DataPropertyName = "DanWeiName";
                column59.HeaderText = "所在单位";
                column59.ReadOnly = true;
                column59.Width = 0x8f;
                dgBasicInfo.Columns.Add(column59);
            }
            else if (CLBM == "A16")
            {
                TableName = "QyPMList";
                Title = "设计人员资料表";
                DetailTitle = "您已提交到企业诚信库的【勘察人员资料表明细】如下";
                DataGridViewTextBoxColumn column60 = new DataGridViewTextBoxColumn();
                column60.DataPropertyName = "PMName";
                column60.HeaderText = "姓名";
                column60.ReadOnly = true;
                column60.Width = 100;
                dgBasicInfo.Columns.Add(column60);
                DataGridViewTextBoxColumn column61 = new DataGridViewTextBoxColumn();
                column61.DataPropertyName = "PmAge";
                column61.HeaderText = "年龄";
                column61.ReadOnly = true;
                column61.Width = 90;
                dgBasicInfo.Columns.Add(column61);
                DataGridViewTextBoxColumn column62 = new DataGridViewTextBoxColumn();
                column62.DataPropertyName = "PMZhiWu";
                column62.HeaderText = "职务";
                column62.ReadOnly = true;
                column62.Width = 100;
                dgBasicInfo.Columns.Add(column62);
                DataGridViewTextBoxColumn column63 = new DataGridViewTextBoxColumn();
                column63.DataPropertyName = "PMZhiChen";
                column63.HeaderText = "职称";
                column63.ReadOnly = true;
                column63.Width = 100;
                dgBasicInfo.Columns.Add(column63);
                DataGridViewTextBoxColumn column64 = new DataGridViewTextBoxColumn();
                column64.DataPropertyName = "DanWeiName";
                column64.HeaderText = "所在单位";
                column64.ReadOnly = true;
                column64.Width = 0x8f;
                dgBasicInfo.Columns.Add(column64);
            }
            else if (CLBM == "A17")
            {
                // A17 lists enterprise qualifications from QyZiZhiList. InitGrid2 reproduces this
                // layout exactly, including the Fill setting.
                TableName = "QyZiZhiList";
                Title = "企业资质表";
                DetailTitle = "您已提交到企业诚信库的【企业资质】如下";
                DataGridViewTextBoxColumn column65 = new DataGridViewTextBoxColumn();
                column65.DataPropertyName = "MC";
                column65.HeaderText = "资质名称";
                column65.ReadOnly = true;
                column65.Width = 390;
                column65.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                dgBasicInfo.Columns.Add(column65);
                DataGridViewTextBoxColumn column66 = new DataGridViewTextBoxColumn();
                column66.DataPropertyName = "DanWeiName";
                column66.HeaderText = "所在单位";
                column66.ReadOnly = true;
                column66.Width = 0x8f;
                dgBasicInfo.Columns.Add(column66);
            }
            else if (CLBM == "A18")
            {
                // A18 lists personnel qualifications. The qualification name from MC fills the
                // spare width from a 190-pixel start, followed by the person's name, identity card
                // number and unit. It binds PMName as A1 does, but from QyRenYuanZiZhiList.
                TableName = "QyRenYuanZiZhiList";
                Title = "人员资质表";
                DetailTitle = "您已提交到企业诚信库的【人员资质】如下";
                DataGridViewTextBoxColumn column67 = new DataGridViewTextBoxColumn();
                column67.DataPropertyName = "MC";
                column67.HeaderText = "人员资质名称";
                column67.ReadOnly = true;
                column67.Width = 190;
                column67.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                dgBasicInfo.Columns.Add(column67);
                DataGridViewTextBoxColumn column68 = new DataGridViewTextBoxColumn();
                column68.DataPropertyName = "PMName";
                column68.HeaderText = "姓名";
                column68.ReadOnly = true;
                column68.Width = 100;
                dgBasicInfo.Columns.Add(column68);
                DataGridViewTextBoxColumn column69 = new DataGridViewTextBoxColumn();
                column69.DataPropertyName = "PMIDCard";
                column69.HeaderText = "身份证号";
                column69.ReadOnly = true;
                column69.Width = 100;
                dgBasicInfo.Columns.Add(column69);
                DataGridViewTextBoxColumn column70 = new DataGridViewTextBoxColumn();
                column70.DataPropertyName = "DanWeiName";
                column70.HeaderText = "所在单位";
                column70.ReadOnly = true;
                column70.Width = 0x8f;
                dgBasicInfo.Columns.Add(column70);
            }
            else
            {
                // Null, empty and unlisted codes all reach this branch, for example "A13" or a
                // lowercase "a0". The empty strings assigned here are the only sign of an
                // unmatched code, so callers need to test TableName before using it. The grid
                // still holds the checkbox column added at the top.
                TableName = "";
                Title = "";
                DetailTitle = "";
            }
        }

        /// <summary>
        /// Reverse lookup of InitGrid: matches TableName against fifteen table names to set the
        /// category code and titles, then appends the same kind of columns. Only the first
        /// comparison ignores case; the rest are exact. A null TableName throws
        /// NullReferenceException at the first ToLower call, after the checkbox column has already
        /// been added. Apart from A17 and A18, no text column here is put in Fill mode.
        /// </summary>
        public override void InitGrid2(out string CLBM, string TableName, DataGridView dgBasicInfo, out string Title, out string DetailTitle)
        {
            // As in InitGrid, the checkbox column bound to IsChoose goes in first and
            // unconditionally, so an unmatched table name still leaves it in the grid.
            DataGridViewCheckBoxColumn column = new DataGridViewCheckBoxColumn();
            column.DataPropertyName = "IsChoose";
            column.HeaderText = "选择";
            column.Width = 50;
            dgBasicInfo.Columns.Add(column);
            // Lowering both sides makes this the one case-insensitive match. "qyxinyonglist" and
            // "QYXINYONGLIST" both yield A0, whereas "qypmlist" fails the exact test below and
            // ends in the empty-string branch.
            if (TableName.ToLower() == "QyXinYongList".ToLower())
            {
                CLBM = "A0";
                Title = "投标人基本信息";
                DetailTitle = "您已提交到企业诚信库的【投标人基本信息明细】如下";
                DataGridViewTextBoxColumn column2 = new DataGridViewTextBoxColumn();
                column2.DataPropertyName = "DWName";
                column2.HeaderText = "单位名称";
                column2.ReadOnly = true;
                column2.Width = 250;
                // With no Fill column, and unless the grid's own AutoSizeColumnsMode resizes
                // columns, the A0 layout here spans a fixed 50 + 250 + 100 + 100 + 100 = 600
                // pixels.
                dgBasicInfo.Columns.Add(column2);
                DataGridViewTextBoxColumn column6 = new DataGridViewTextBoxColumn();
                column6.DataPropertyName = "FaDingDBR";
                column6.HeaderText = "法定代表人";
                column6.ReadOnly = true;
                column6.Width = 100;
                dgBasicInfo.Columns.Add(column6);
                DataGridViewTextBoxColumn column7 = new DataGridViewTextBoxColumn();
                column7.DataPropertyName = "JiShuFuZeRen";
                column7.HeaderText = "技术负责人";
                column7.ReadOnly = true;
                column7.Width = 100;
                dgBasicInfo.Columns.Add(column7);
                DataGridViewTextBoxColumn column8 = new DataGridViewTextBoxColumn();
                column8.DataPropertyName = "YingYeZHiZHaoHao";
                column8.HeaderText = "营业证号";
                column8.ReadOnly = true;
                column8.Width = 100;
                dgBasicInfo.Columns.Add(column8);
            }
            else if (TableName == "QyPMList")
            {
                // QyPMList always maps to A1, the first code InitGrid pairs with that table. A15
                // and A16, which InitGrid also pairs with it, are never returned.
                CLBM = "A1";
                Title = "项目经理资料表";
                DetailTitle = "您已提交到企业诚信库的【项目经理资料表明细】如下";
                DataGridViewTextBoxColumn column11 = new DataGridViewTextBoxColumn();
                column11.DataPropertyName = "PMName";
                column11.HeaderText = "姓名";
                column11.ReadOnly = true;
                column11.Width = 100;
                dgBasicInfo.Columns.Add(column11);
                DataGridViewTextBoxColumn column12 = new DataGridViewTextBoxColumn();
                column12.DataPropertyName = "PmAge";
                column12.HeaderText = "年龄";
                column12.ReadOnly = true;
                column12.Width = 90;
                dgBasicInfo.Columns.Add(column12);
                DataGridViewTextBoxColumn column13 = new DataGridViewTextBoxColumn();
                column13.DataPropertyName = "PMZhiWu";
                column13.HeaderText = "职务";
                column13.ReadOnly = true;
                column13.Width = 100;
                dgBasicInfo.Columns.Add(column13);
                DataGridViewTextBoxColumn column14 = new DataGridViewTextBoxColumn();
                column14.DataPropertyName = "PMZhiChen";
                column14.HeaderText = "职称";
                column14.ReadOnly = true;
                column14.Width = 100;
                dgBasicInfo.Columns.Add(column14);
                DataGridViewTextBoxColumn column15 = new DataGridViewTextBoxColumn();
                column15.DataPropertyName = "DanWeiName";
                column15.HeaderText = "所在单位";
                column15.ReadOnly = true;
                column15.Width = 0x8f;
                dgBasicInfo.Columns.Add(column15);
            }
            else if (TableName == "QyAQSCList")
            {
                CLBM = "A2";
                Title = "安全生产考核合格证";
                DetailTitle = "您已提交的【安全生产考核合格证明细】如下";
                DataGridViewTextBoxColumn column16 = new DataGridViewTextBoxColumn();
                column16.DataPropertyName = "RYName";
                column16.HeaderText = "姓名";
                column16.ReadOnly = true;
                column16.Width = 100;
                dgBasicInfo.Columns.Add(column16);
                DataGridViewTextBoxColumn column17 = new DataGridViewTextBoxColumn();
                column17.DataPropertyName = "RYAge";
                column17.HeaderText = "年龄";
                column17.ReadOnly = true;
                column17.Width = 90;
                dgBasicInfo.Columns.Add(column17);
                DataGridViewTextBoxColumn column18 = new DataGridViewTextBoxColumn();
                column18.DataPropertyName = "RYZhiWu";
                column18.HeaderText = "职务";
                column18.ReadOnly = true;
                column18.Width = 100;
                dgBasicInfo.Columns.Add(column18);
                DataGridViewTextBoxColumn column19 = new DataGridViewTextBoxColumn();
                column19.DataPropertyName = "RYZhiChen";
                column19.HeaderText = "职称";
                column19.ReadOnly = true;
                column19.Width = 100;
                dgBasicInfo.Columns.Add(column19);
                DataGridViewTextBoxColumn column20 = new DataGridViewTextBoxColumn();
                column20.DataPropertyName = "DanWeiName";
                column20.HeaderText = "所在单位";
                column20.ReadOnly = true;
                column20.Width = 0x8f;
                dgBasicInfo.Columns.Add(column20);
            }
            else if (TableName == "QyXMManageList")
            {
                // This A3 layout matches InitGrid's fields and hidden column but not its widths:
                // ZhiWu is 90 instead of 107, and DanWeiName is 250 instead of 143. The same table
                // therefore looks different depending on which method built the grid.
                CLBM = "A3";
                Title = "项目管理机构组成表";
                DetailTitle = "您已提交到企业诚信库的【项目管理机构组成表明细】如下";
                DataGridViewTextBoxColumn column21 = new DataGridViewTextBoxColumn();
                column21.DataPropertyName = "Name";
                column21.HeaderText = "姓名";
                column21.ReadOnly = true;
                column21.Width = 100;
                dgBasicInfo.Columns.Add(column21);
                DataGridViewTextBoxColumn column22 = new DataGridViewTextBoxColumn();
                column22.DataPropertyName = "ZhiWu";
                column22.HeaderText = "职务";
                column22.ReadOnly = true;
                column22.Width = 90;
                dgBasicInfo.Columns.Add(column22);
                DataGridViewTextBoxColumn column23 = new DataGridViewTextBoxColumn();
                column23.DataPropertyName = "ZhiChen";
                column23.HeaderText = "职称";
                column23.ReadOnly = true;
                column23.Width = 100;
                dgBasicInfo.Columns.Add(column23);
                DataGridViewTextBoxColumn column24 = new DataGridViewTextBoxColumn();
                column24.DataPropertyName = "ZhengShuMingCheng";
                column24.HeaderText = "证书名称";
                column24.ReadOnly = true;
                column24.Width = 100;
                column24.Visible = false;
                dgBasicInfo.Columns.Add(column24);
                DataGridViewTextBoxColumn column25 = new DataGridViewTextBoxColumn();
                column25.DataPropertyName = "DanWeiName";
                column25.HeaderText = "所在单位";
                column25.ReadOnly = true;
                column25.Width = 250;
                dgBasicInfo.Columns.Add(column25);
            }
            else if (TableName == "QyZCZJSList")
            {
                // A4 through A12 below repeat InitGrid's fields, headers and widths for their
                // codes. The only difference is that the first text column keeps its fixed width
                // instead of filling.
                CLBM = "A4";
                Title = "注册造价师证书信息";
                DetailTitle = "您已提交到企业诚信库的【注册造价师证书信息明细】如下";
                DataGridViewTextBoxColumn column26 = new DataGridViewTextBoxColumn();
                column26.DataPropertyName = "Name";
                column26.HeaderText = "姓名";
                column26.ReadOnly = true;
                column26.Width = 100;
                dgBasicInfo.Columns.Add(column26);
                DataGridViewTextBoxColumn column27 = new DataGridViewTextBoxColumn();
                column27.DataPropertyName = "ZhiYeZiGe";
                column27.HeaderText = "执业资格";
                column27.ReadOnly = true;
                column27.Width = 90;
                dgBasicInfo.Columns.Add(column27);
                DataGridViewTextBoxColumn column28 = new DataGridViewTextBoxColumn();
                column28.DataPropertyName = "FaZhengJiGuan";
                column28.HeaderText = "发证机关";
                column28.ReadOnly = true;
                column28.Width = 100;
                dgBasicInfo.Columns.Add(column28);
                DataGridViewTextBoxColumn column29 = new DataGridViewTextBoxColumn();
                column29.DataPropertyName = "ZhiYeJiGou";
                column29.HeaderText = "执业机构";
                column29.ReadOnly = true;
                column29.Width = 100;
                dgBasicInfo.Columns.Add(column29);
                DataGridViewTextBoxColumn column30 = new DataGridViewTextBoxColumn();
                column30.DataPropertyName = "DanWeiName";
                column30.HeaderText = "所在单位";
                column30.ReadOnly = true;
                column30.Width = 0x8f;
                dgBasicInfo.Columns.Add(column30);
            }
            else if (TableName == "QyYeJiList")
            {
                CLBM = "A5";
                Title = "业绩资料";
                DetailTitle = "您已提交到企业诚信库的【业绩资料明细】如下";
                DataGridViewTextBoxColumn column31 = new DataGridViewTextBoxColumn();
                column31.DataPropertyName = "XmName";
                column31.HeaderText = "项目名称";
                column31.ReadOnly = true;
                column31.Width = 100;
                dgBasicInfo.Columns.Add(column31);
                DataGridViewTextBoxColumn column32 = new DataGridViewTextBoxColumn();
                column32.DataPropertyName = "JianSheDW";
                column32.HeaderText = "建设单位";
                column32.ReadOnly = true;
                column32.Width = 90;
                dgBasicInfo.Columns.Add(column32);
                DataGridViewTextBoxColumn column33 = new DataGridViewTextBoxColumn();
                column33.DataPropertyName = "Pname";
                column33.HeaderText = "项目经理";
                column33.ReadOnly = true;
                column33.Width = 100;
                dgBasicInfo.Columns.Add(column33);
                DataGridViewTextBoxColumn column34 = new DataGridViewTextBoxColumn();
                column34.DataPropertyName = "ZhongBiaoJia";
                column34.HeaderText = "合同价";
                column34.ReadOnly = true;
                column34.Width = 100;
                dgBasicInfo.Columns.Add(column34);
                DataGridViewTextBoxColumn column35 = new DataGridViewTextBoxColumn();
                column35.DataPropertyName = "DanWeiName";
                column35.HeaderText = "所在单位";
                column35.ReadOnly = true;
                column35.Width = 0x8f;
                dgBasicInfo.Columns.Add(column35);
            }
            else if (TableName == "QyCaiWuList")
            {
                CLBM = "A6";
                Title = "近年财务状况表";
                DetailTitle = "您已提交到企业诚信库的【近年财务状况表明细】如下";
                DataGridViewTextBoxColumn column36 = new DataGridViewTextBoxColumn();
                column36.DataPropertyName = "Year";
                column36.HeaderText = "年度";
                column36.ReadOnly = true;
                column36.Width = 150;
                dgBasicInfo.Columns.Add(column36);
                DataGridViewTextBoxColumn column37 = new DataGridViewTextBoxColumn();
                column37.DataPropertyName = "ReMark";
                column37.HeaderText = "说明";
                column37.ReadOnly = true;
                column37.Width = 240;
                dgBasicInfo.Columns.Add(column37);
                DataGridViewTextBoxColumn column38 = new DataGridViewTextBoxColumn();
                column38.DataPropertyName = "DanWeiName";
                column38.HeaderText = "所在单位";
                column38.ReadOnly = true;
                column38.Width = 0x8f;
                dgBasicInfo.Columns.Add(column38);
            }
            else if (TableName == "QyXinYuList")
            {
                CLBM = "A7";
                Title = "企业信誉";
                DetailTitle = "您已提交到企业诚信库的【企业信誉明细】如下";
                DataGridViewTextBoxColumn column39 = new DataGridViewTextBoxColumn();
                column39.DataPropertyName = "MC";
                column39.HeaderText = "证书名称";
                column39.ReadOnly = true;
                column39.Width = 390;
                dgBasicInfo.Columns.Add(column39);
                DataGridViewTextBoxColumn column40 = new DataGridViewTextBoxColumn();
                column40.DataPropertyName = "DanWeiName";
                column40.HeaderText = "所在单位";
                column40.ReadOnly = true;
                column40.Width = 0x8f;
                dgBasicInfo.Columns.Add(column40);
            }
            else if (TableName == "QySuSongList")
            {
                CLBM = "A8";
                Title = "诉讼及仲裁情况";
                DetailTitle = "您已提交到企业诚信库的【诉讼及仲裁情况明细】如下";
                DataGridViewTextBoxColumn column41 = new DataGridViewTextBoxColumn();
                // As in InitGrid, the first column of this category is bound to "ReMark".
                column41.DataPropertyName = "ReMark";
                column41.HeaderText = "诉讼及仲裁说明";
                column41.ReadOnly = true;
                column41.Width = 390;
                dgBasicInfo.Columns.Add(column41);
                DataGridViewTextBoxColumn column42 = new DataGridViewTextBoxColumn();
                column42.DataPropertyName = "DanWeiName";
                column42.HeaderText = "所在单位";
                column42.ReadOnly = true;
                column42.Width = 0x8f;
                dgBasicInfo.Columns.Add(column42);
            }
            else if (TableName == "QyZaiJianXMList")
            {
                CLBM = "A9";
                Title = "在建项目和新承接项目信息";
                DetailTitle = "您已提交到企业诚信库的【在建项目和新承接项目信息明细】如下";
                DataGridViewTextBoxColumn column43 = new DataGridViewTextBoxColumn();
                column43.DataPropertyName = "XMMC";
                column43.HeaderText = "项目名称";
                column43.ReadOnly = true;
                column43.Width = 290;
                dgBasicInfo.Columns.Add(column43);
                DataGridViewTextBoxColumn column44 = new DataGridViewTextBoxColumn();
                column44.DataPropertyName = "Hetongjia";
                column44.HeaderText = "合同价";
                column44.ReadOnly = true;
                column44.Width = 100;
                dgBasicInfo.Columns.Add(column44);
                DataGridViewTextBoxColumn column45 = new DataGridViewTextBoxColumn();
                column45.DataPropertyName = "DanWeiName";
                column45.HeaderText = "所在单位";
                column45.ReadOnly = true;
                column45.Width = 0x8f;
                dgBasicInfo.Columns.Add(column45);
            }
            else if (TableName == "QyQiTaList")
            {
                CLBM = "A10";
                Title = "各类证书";
                DetailTitle = "您已提交到企业诚信库的【各类证书明细】如下";
                DataGridViewTextBoxColumn column46 = new DataGridViewTextBoxColumn();
                column46.DataPropertyName = "ZhengName";
                column46.HeaderText = "证书名称";
                column46.ReadOnly = true;
                column46.Width = 390;
                dgBasicInfo.Columns.Add(column46);
                DataGridViewTextBoxColumn column47 = new DataGridViewTextBoxColumn();
                column47.DataPropertyName = "DanWeiName";
                column47.HeaderText = "所在单位";
                column47.ReadOnly = true;
                column47.Width = 0x8f;
                dgBasicInfo.Columns.Add(column47);
            }
            else if (TableName == "QyZJLGCSList")
            {
                CLBM = "A11";
                Title = "总监理工程师资格";
                DetailTitle = "您已提交到企业诚信库的【总监理工程师资格明细】如下";
                DataGridViewTextBoxColumn column48 = new DataGridViewTextBoxColumn();
                column48.DataPropertyName = "Name";
                column48.HeaderText = "姓名";
                column48.ReadOnly = true;
                column48.Width = 100;
                dgBasicInfo.Columns.Add(column48);
                DataGridViewTextBoxColumn column49 = new DataGridViewTextBoxColumn();
                column49.DataPropertyName = "Age";
                column49.HeaderText = "年龄";
                column49.ReadOnly = true;
                column49.Width = 90;
                dgBasicInfo.Columns.Add(column49);
                DataGridViewTextBoxColumn column50 = new DataGridViewTextBoxColumn();
                column50.DataPropertyName = "ZhiWu";
                column50.HeaderText = "职务";
                column50.ReadOnly = true;
                column50.Width = 100;
                dgBasicInfo.Columns.Add(column50);
                DataGridViewTextBoxColumn column51 = new DataGridViewTextBoxColumn();
                column51.DataPropertyName = "ZhiChen";
                column51.HeaderText = "职称";
                column51.ReadOnly = true;
                column51.Width = 100;
                dgBasicInfo.Columns.Add(column51);
                DataGridViewTextBoxColumn column52 = new DataGridViewTextBoxColumn();
                column52.DataPropertyName = "DanWeiName";
                column52.HeaderText = "所在单位";
                column52.ReadOnly = true;
                column52.Width = 0x8f;
                dgBasicInfo.Columns.Add(column52);
            }
            else if (TableName == "QyQtTBCLZMList")
            {
                CLBM = "A12";
                Title = "投标需要说明的其它材料";
                DetailTitle = "您已提交到企业诚信库的【投标需要说明的其它材料明细】如下";
                DataGridViewTextBoxColumn column53 = new DataGridViewTextBoxColumn();
                column53.DataPropertyName = "MC";
                column53.HeaderText = "材料名称";
                column53.ReadOnly = true;
                column53.Width = 390;
                dgBasicInfo.Columns.Add(column53);
                DataGridViewTextBoxColumn column54 = new DataGridViewTextBoxColumn();
                column54.DataPropertyName = "DanWeiName";
                column54.HeaderText = "所在单位";
                column54.ReadOnly = true;
                column54.Width = 0x8f;
                dgBasicInfo.Columns.Add(column54);
            }
            else if (TableName == "QyZiZhiList")
            {
                // The code jumps from A12 to A17 because QyZiZhiList and QyRenYuanZiZhiList are
                // the tables InitGrid pairs with A17 and A18. No table name here yields A13 to
                // A16.
                CLBM = "A17";
                Title = "企业资质表";
                DetailTitle = "您已提交到企业诚信库的【企业资质】如下";
                DataGridViewTextBoxColumn column65 = new DataGridViewTextBoxColumn();
                column65.DataPropertyName = "MC";
                column65.HeaderText = "资质名称";
                column65.ReadOnly = true;
                column65.Width = 390;
                // These last two branches keep InitGrid's Fill setting on their first text column,
                // so their layouts match what InitGrid builds for A17 and A18 exactly.
                column65.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                dgBasicInfo.Columns.Add(column65);
                DataGridViewTextBoxColumn column66 = new DataGridViewTextBoxColumn();
                column66.DataPropertyName = "DanWeiName";
                column66.HeaderText = "所在单位";
                column66.ReadOnly = true;
                column66.Width = 0x8f;
                dgBasicInfo.Columns.Add(column66);
            }
            else if (TableName == "QyRenYuanZiZhiList")
            {
                CLBM = "A18";
                Title = "人员资质表";
                DetailTitle = "您已提交到企业诚信库的【人员资质】如下";
                DataGridViewTextBoxColumn column67 = new DataGridViewTextBoxColumn();
                column67.DataPropertyName = "MC";
                column67.HeaderText = "人员资质名称";
                column67.ReadOnly = true;
                column67.Width = 190;
                column67.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                dgBasicInfo.Columns.Add(column67);
                DataGridViewTextBoxColumn column68 = new DataGridViewTextBoxColumn();
                column68.DataPropertyName = "PMName";
                column68.HeaderText = "姓名";
                column68.ReadOnly = true;
                column68.Width = 100;
                dgBasicInfo.Columns.Add(column68);
                DataGridViewTextBoxColumn column69 = new DataGridViewTextBoxColumn();
                column69.DataPropertyName = "PMIDCard";
                column69.HeaderText = "身份证号";
                column69.ReadOnly = true;
                column69.Width = 100;
                dgBasicInfo.Columns.Add(column69);
                DataGridViewTextBoxColumn column70 = new DataGridViewTextBoxColumn();
                column70.DataPropertyName = "DanWeiName";
                column70.HeaderText = "所在单位";
                column70.ReadOnly = true;
                column70.Width = 0x8f;
                dgBasicInfo.Columns.Add(column70);
            }
            else
            {
                // Unmatched non-null names land here, including case variants of every table
                // except QyXinYongList. The grid keeps only the checkbox column, and all three out
                // values are empty.
                CLBM = "";
                Title = "";
                DetailTitle = "";
            }
        }

        /// <summary>
        /// Collects the Type and Fileid of chosen detail rows across every material table in one
        /// query. Within a table, rows are grouped by Guid: the IsNode 0 and IsNode 1 rows must
        /// both be chosen, and IsNode 2 rows with the same Type as the chosen IsNode 1 row supply
        /// the file ids. For example, chosen rows (G, IsNode 0) and (G, IsNode 1, Type X), with
        /// detail rows (G, IsNode 2, X, F1) and (G, IsNode 2, Y, F2), yield only (X, F1).
        /// </summary>
        public override DataView GetAllScanFileID()
        {
            // The same fifteen tables InitGrid2 recognises, in a different order. QyQtTBCLZMList
            // must stay last because the loop omits the separator only after that name. Placed
            // anywhere else, it would leave two SELECTs with no Union between them and a dangling
            // Union at the end, and the statement would not parse.
            string[] strArray = new string[] { "QyXinYongList", "QyPMList", "QyAQSCList", "QyXMManageList", "QyZCZJSList", "QyYeJiList", "QyCaiWuList", "QyXinYuList", "QySuSongList", "QyZaiJianXMList", "QyQiTaList", "QyZJLGCSList", "QyZiZhiList", "QyRenYuanZiZhiList", "QyQtTBCLZMList" };
            // Grows by one SELECT per table plus a separator, so the finished text holds fifteen
            // SELECTs joined by fourteen Union keywords.
            string sql = "";
            foreach (string str2 in strArray)
            {
                // The provider is read on each pass. The two branches differ only in whether the
                // selected columns carry explicit aliases, so both select the same rows.
                if (base.TBContext.ProjectFileInfo.GetProjectDB().DBProviderType == Alvorio.Data.ProviderType.SqlServer)
                {
                    // Three views of one table: t is every row, b the chosen IsNode=1 rows with
                    // their Guid and Type, and c the chosen IsNode=0 rows with their Guid. The
                    // WHERE keeps IsNode=2 rows of t that share a Guid with a b row and a c row
                    // and share a Type with that b row. Several matching b or c rows would repeat
                    // a t row, but the UNION below collapses such repeats.
                    sql = sql + "select t.Type Type,t.Fileid Fileid from " + str2 + " t, (SELECT Guid,Type from " + str2 + " where ischoose=true and isnode=1)b,  (SELECT Guid from " + str2 + " where ischoose=true and isnode=0)c  where t.Guid=b.Guid and b.guid=c.guid and t.Type=b.Type and t.IsNode=2";
                }
                else
                {
                    // Same join for every other provider, with the columns left unaliased, so
                    // their names in the result come from the provider's default naming of t.Type
                    // and t.Fileid.
                    sql = sql + "select t.Type,t.Fileid from " + str2 + " t, (SELECT Guid,Type from " + str2 + " where ischoose=true and isnode=1)b,  (SELECT Guid from " + str2 + " where ischoose=true and isnode=0)c  where t.Guid=b.Guid and b.guid=c.guid and t.Type=b.Type and t.IsNode=2";
                }
                // Compares by value with the last array entry, so the separator follows every
                // table but that one.
                if (str2 != "QyQtTBCLZMList")
                {
                    // UNION, rather than UNION ALL, removes duplicate rows from the combined
                    // result, so a (Type, Fileid) pair found in two tables, or twice in one,
                    // appears once. The CRLF pairs only space out the text.
                    sql = sql + "\r\nUnion\r\n";
                }
            }
            // Runs the whole union in one call, with null as the second argument. The result
            // carries only Type and Fileid, with no column naming the source table, so callers
            // cannot tell from this view which table a file id came from.
            return base.TBContext.ProjectFileInfo.ExecuteDataView(sql, null);
        }
    }
}
