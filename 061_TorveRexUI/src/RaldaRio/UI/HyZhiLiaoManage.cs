/*
 * Builds the column layout of a row-selection grid for one category of submitted enterprise
 * records, chosen by the category code CLBM, and hands back the matching table name, list title
 * and detail title through out parameters. Each call first appends a tickable selection column,
 * then a fixed run of read-only text columns bound by DataPropertyName, most runs ending with an
 * approval-time column named "shdate". Columns are appended to whatever the grid already holds and
 * nothing is cleared, so the grid should start empty. Only code "A5" varies further, with the
 * IsBlockChain flag and with the current project's area name; no rows are loaded here.
 */
using System;
using System.Windows.Forms;

namespace TorveRex.UI.RaldaRio.UI
{
    /// <summary>
    /// Derives from the business-logic class of the same name and replaces only InitGrid, so every
    /// other member keeps the base class behaviour unchanged.
    /// </summary>
    public class HyZhiLiaoManage : TorveRex.Bizlogic.HyZhiLiaoManage
    {
        /// <summary>
        /// Every path must assign all three out parameters, which is why the final else sets them
        /// to empty strings. CLBM is matched with ordinal, case-sensitive string equality, so "a0"
        /// or "A0 " falls through to that else, and a null CLBM does too without throwing.
        /// IsBlockChain is read only in the "A5" branch; every other code ignores it.
        /// </summary>
        public override void InitGrid(string CLBM, out string TableName, DataGridView dgBasicInfo, out string Title, out string DetailTitle, bool IsBlockChain = false)
        {
            // The selection column is added before CLBM is looked at, so an unknown code still
            // leaves the grid with this one column. It is the only column not marked read-only, so
            // the user can tick rows but cannot edit any record field shown beside it.
            DataGridViewCheckBoxColumn colIsChoose = new DataGridViewCheckBoxColumn();
            // A tick is written to the "IsChoose" field of the bound row when the cell edit is
            // committed, provided the bound source has a field of that name.
            colIsChoose.DataPropertyName = "IsChoose";
            colIsChoose.HeaderText = "选择";
            colIsChoose.Width = 50;
            dgBasicInfo.Columns.Add(colIsChoose);
            // Worked example for "A0": the grid ends with six columns in this order: selection,
            // unit name, legal representative, technical lead, business licence number and
            // approval time.
            if (CLBM == "A0")
            {
                // The table name is only reported back, not used here. The mapping is not
                // one-to-one: "A1", "A15" and "A16" all report QyPMList, and "A4" and "A43" both
                // report QyZCZJSList, each with its own column set.
                TableName = "QyXinYongList";
                Title = "投标人基本信息";
                // DetailTitle is a separate caption from Title; its wording differs slightly from
                // branch to branch, so it is kept per code rather than built from Title.
                DetailTitle = "您已提交到企业诚信库的【投标人基本信息明细】如下";
                DataGridViewTextBoxColumn colDwName = new DataGridViewTextBoxColumn();
                colDwName.DataPropertyName = "DWName";
                colDwName.HeaderText = "单位名称";
                colDwName.ReadOnly = true;
                colDwName.Width = 250;
                // Fill lets this column widen or narrow with the grid while the others keep their
                // fixed Width. Each branch gives Fill to exactly one column, the main name or
                // description column, except "A15", "A16" and "A43", where no column fills.
                colDwName.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                dgBasicInfo.Columns.Add(colDwName);

                DataGridViewTextBoxColumn colFaDingDBR = new DataGridViewTextBoxColumn();
                colFaDingDBR.DataPropertyName = "FaDingDBR";
                colFaDingDBR.HeaderText = "法定代表人";
                colFaDingDBR.ReadOnly = true;
                colFaDingDBR.Width = 100;
                dgBasicInfo.Columns.Add(colFaDingDBR);

                DataGridViewTextBoxColumn colJiShuFuZeRen = new DataGridViewTextBoxColumn();
                colJiShuFuZeRen.DataPropertyName = "JiShuFuZeRen";
                colJiShuFuZeRen.HeaderText = "技术负责人";
                colJiShuFuZeRen.ReadOnly = true;
                colJiShuFuZeRen.Width = 100;
                dgBasicInfo.Columns.Add(colJiShuFuZeRen);

                DataGridViewTextBoxColumn colYingYeZHiZHaoHao = new DataGridViewTextBoxColumn();
                // DataPropertyName must match the field name in the bound source as written, odd
                // capitals included; renaming either side leaves this column without a value to
                // show.
                colYingYeZHiZHaoHao.DataPropertyName = "YingYeZHiZHaoHao";
                colYingYeZHiZHaoHao.HeaderText = "营业证号";
                colYingYeZHiZHaoHao.ReadOnly = true;
                colYingYeZHiZHaoHao.Width = 100;
                dgBasicInfo.Columns.Add(colYingYeZHiZHaoHao);
                
                DataGridViewTextBoxColumn colshdate = new DataGridViewTextBoxColumn();
                // Only this approval-time column and the "A5" source column get a Name, so they
                // can be found with dgBasicInfo.Columns["shdate"]. Every other column has an empty
                // name and can be reached only by index or by scanning for its DataPropertyName.
                colshdate.Name = "shdate";
                colshdate.DataPropertyName = "shdate";
                colshdate.HeaderText = "审核通过时间";
                colshdate.ReadOnly = true;
                colshdate.Width = 100;
                dgBasicInfo.Columns.Add(colshdate);
            }
            else if (CLBM == "A1")
            {
                // This table name is shared with "A15" and "A16", so a caller cannot tell those
                // three codes apart by TableName alone.
                TableName = "QyPMList";
                Title = "项目经理资料表";
                DetailTitle = "您已提交到企业诚信库的【项目经理资料表明细】如下";
                DataGridViewTextBoxColumn colPMName = new DataGridViewTextBoxColumn();
                colPMName.DataPropertyName = "PMName";
                colPMName.HeaderText = "姓名";
                colPMName.ReadOnly = true;
                colPMName.Width = 100;
                colPMName.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                dgBasicInfo.Columns.Add(colPMName);

                DataGridViewTextBoxColumn colPmAge = new DataGridViewTextBoxColumn();
                colPmAge.DataPropertyName = "PmAge";
                colPmAge.HeaderText = "年龄";
                colPmAge.ReadOnly = true;
                colPmAge.Width = 90;
                dgBasicInfo.Columns.Add(colPmAge);

                DataGridViewTextBoxColumn colPMZhiWu = new DataGridViewTextBoxColumn();
                colPMZhiWu.DataPropertyName = "PMZhiWu";
                colPMZhiWu.HeaderText = "职务";
                colPMZhiWu.ReadOnly = true;
                colPMZhiWu.Width = 100;
                dgBasicInfo.Columns.Add(colPMZhiWu);

                DataGridViewTextBoxColumn colPMZhiChen = new DataGridViewTextBoxColumn();
                colPMZhiChen.DataPropertyName = "PMZhiChen";
                colPMZhiChen.HeaderText = "职称";
                colPMZhiChen.ReadOnly = true;
                colPMZhiChen.Width = 100;
                dgBasicInfo.Columns.Add(colPMZhiChen);

                DataGridViewTextBoxColumn colDanWeiName = new DataGridViewTextBoxColumn();
                colDanWeiName.DataPropertyName = "DanWeiName";
                colDanWeiName.HeaderText = "所在单位";
                colDanWeiName.ReadOnly = true;
                colDanWeiName.Width = 143;
                dgBasicInfo.Columns.Add(colDanWeiName);
                
                DataGridViewTextBoxColumn colshdate = new DataGridViewTextBoxColumn();
                colshdate.Name = "shdate";
                colshdate.DataPropertyName = "shdate";
                colshdate.HeaderText = "审核通过时间";
                colshdate.ReadOnly = true;
                colshdate.Width = 100;
                dgBasicInfo.Columns.Add(colshdate);
            }
            else if (CLBM == "A2")
            {
                TableName = "QyAQSCList";
                Title = "安全生产考核合格证";
                DetailTitle = "您已提交的【安全生产考核合格证明细】如下";

                // Several branches reuse local variable names such as colRYName. Each branch is
                // its own block, so the names do not collide, and the bound field is set by
                // DataPropertyName, not by the variable name.
                DataGridViewTextBoxColumn colRYName = new DataGridViewTextBoxColumn();
                colRYName.DataPropertyName = "RYName";
                colRYName.HeaderText = "姓名";
                colRYName.ReadOnly = true;
                colRYName.Width = 100;
                colRYName.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                dgBasicInfo.Columns.Add(colRYName);

                DataGridViewTextBoxColumn colRYAge = new DataGridViewTextBoxColumn();
                colRYAge.DataPropertyName = "RYAge";
                colRYAge.HeaderText = "年龄";
                colRYAge.ReadOnly = true;
                colRYAge.Width = 90;
                dgBasicInfo.Columns.Add(colRYAge);

                DataGridViewTextBoxColumn colRYZhiWu = new DataGridViewTextBoxColumn();
                colRYZhiWu.DataPropertyName = "RYZhiWu";
                colRYZhiWu.HeaderText = "职务";
                colRYZhiWu.ReadOnly = true;
                colRYZhiWu.Width = 100;
                dgBasicInfo.Columns.Add(colRYZhiWu);

                DataGridViewTextBoxColumn colRYZhiChen = new DataGridViewTextBoxColumn();
                colRYZhiChen.DataPropertyName = "RYZhiChen";
                colRYZhiChen.HeaderText = "职称";
                colRYZhiChen.ReadOnly = true;
                colRYZhiChen.Width = 100;
                dgBasicInfo.Columns.Add(colRYZhiChen);

                DataGridViewTextBoxColumn colDanWeiName = new DataGridViewTextBoxColumn();
                colDanWeiName.DataPropertyName = "DanWeiName";
                colDanWeiName.HeaderText = "所在单位";
                colDanWeiName.ReadOnly = true;
                colDanWeiName.Width = 143;
                dgBasicInfo.Columns.Add(colDanWeiName);
                
                DataGridViewTextBoxColumn colshdate = new DataGridViewTextBoxColumn();
                colshdate.Name = "shdate";
                colshdate.DataPropertyName = "shdate";
                colshdate.HeaderText = "审核通过时间";
                colshdate.ReadOnly = true;
                colshdate.Width = 100;
                dgBasicInfo.Columns.Add(colshdate);
            }
            else if (CLBM == "A3")
            {
                // Unlike "A2", the fields here carry no prefix (Name, ZhiWu, ZhiChen) and there is
                // no age column; the post column is 107 wide instead of 100.
                TableName = "QyXMManageList";
                Title = "项目管理机构组成表";
                DetailTitle = "您已提交到企业诚信库的【项目管理机构组成表明细】如下";

                DataGridViewTextBoxColumn colRYName = new DataGridViewTextBoxColumn();
                colRYName.DataPropertyName = "Name";
                colRYName.HeaderText = "姓名";
                colRYName.ReadOnly = true;
                colRYName.Width = 100;
                colRYName.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                dgBasicInfo.Columns.Add(colRYName);

                DataGridViewTextBoxColumn colRYZhiWu = new DataGridViewTextBoxColumn();
                colRYZhiWu.DataPropertyName = "ZhiWu";
                colRYZhiWu.HeaderText = "职务";
                colRYZhiWu.ReadOnly = true;
                colRYZhiWu.Width = 107;
                dgBasicInfo.Columns.Add(colRYZhiWu);

                DataGridViewTextBoxColumn colRYZhiChen = new DataGridViewTextBoxColumn();
                colRYZhiChen.DataPropertyName = "ZhiChen";
                colRYZhiChen.HeaderText = "职称";
                colRYZhiChen.ReadOnly = true;
                colRYZhiChen.Width = 100;
                dgBasicInfo.Columns.Add(colRYZhiChen);

                DataGridViewTextBoxColumn colZhengShuMingCheng = new DataGridViewTextBoxColumn();
                colZhengShuMingCheng.DataPropertyName = "ZhengShuMingCheng";
                colZhengShuMingCheng.HeaderText = "证书名称";
                colZhengShuMingCheng.ReadOnly = true;
                colZhengShuMingCheng.Width = 100;
                // The certificate-name column is bound like the others but hidden, so its value
                // stays in the row's cells for code to read while the user never sees it. It still
                // occupies index 4 (after selection, name, post and title), so index-based access
                // must count it even though it is invisible.
                colZhengShuMingCheng.Visible = false;
                dgBasicInfo.Columns.Add(colZhengShuMingCheng);

                DataGridViewTextBoxColumn colDanWeiName = new DataGridViewTextBoxColumn();
                colDanWeiName.DataPropertyName = "DanWeiName";
                colDanWeiName.HeaderText = "所在单位";
                colDanWeiName.ReadOnly = true;
                colDanWeiName.Width = 143;
                dgBasicInfo.Columns.Add(colDanWeiName);
                
                DataGridViewTextBoxColumn colshdate = new DataGridViewTextBoxColumn();
                colshdate.Name = "shdate";
                colshdate.DataPropertyName = "shdate";
                colshdate.HeaderText = "审核通过时间";
                colshdate.ReadOnly = true;
                colshdate.Width = 100;
                dgBasicInfo.Columns.Add(colshdate);
            }
            else if (CLBM == "A4")
            {
                // Shares its table with "A43"; this branch shows the practising qualification,
                // issuing authority and practising institution, while "A43" shows only name and ID
                // number from the same table.
                TableName = "QyZCZJSList";
                Title = "注册造价师证书信息";
                DetailTitle = "您已提交到企业诚信库的【注册造价师证书信息明细】如下";

                DataGridViewTextBoxColumn colName = new DataGridViewTextBoxColumn();
                colName.DataPropertyName = "Name";
                colName.HeaderText = "姓名";
                colName.ReadOnly = true;
                colName.Width = 100;
                colName.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                dgBasicInfo.Columns.Add(colName);

                DataGridViewTextBoxColumn colZhiYeZiGe = new DataGridViewTextBoxColumn();
                colZhiYeZiGe.DataPropertyName = "ZhiYeZiGe";
                colZhiYeZiGe.HeaderText = "执业资格";
                colZhiYeZiGe.ReadOnly = true;
                colZhiYeZiGe.Width = 90;
                dgBasicInfo.Columns.Add(colZhiYeZiGe);

                DataGridViewTextBoxColumn colFaZhengJiGuan = new DataGridViewTextBoxColumn();
                colFaZhengJiGuan.DataPropertyName = "FaZhengJiGuan";
                colFaZhengJiGuan.HeaderText = "发证机关";
                colFaZhengJiGuan.ReadOnly = true;
                colFaZhengJiGuan.Width = 100;
                dgBasicInfo.Columns.Add(colFaZhengJiGuan);

                DataGridViewTextBoxColumn colZhiYeJiGou = new DataGridViewTextBoxColumn();
                colZhiYeJiGou.DataPropertyName = "ZhiYeJiGou";
                colZhiYeJiGou.HeaderText = "执业机构";
                colZhiYeJiGou.ReadOnly = true;
                colZhiYeJiGou.Width = 100;
                dgBasicInfo.Columns.Add(colZhiYeJiGou);

                DataGridViewTextBoxColumn colDanWeiName = new DataGridViewTextBoxColumn();
                colDanWeiName.DataPropertyName = "DanWeiName";
                colDanWeiName.HeaderText = "所在单位";
                colDanWeiName.ReadOnly = true;
                colDanWeiName.Width = 143;
                dgBasicInfo.Columns.Add(colDanWeiName);
                
                DataGridViewTextBoxColumn colshdate = new DataGridViewTextBoxColumn();
                colshdate.Name = "shdate";
                colshdate.DataPropertyName = "shdate";
                colshdate.HeaderText = "审核通过时间";
                colshdate.ReadOnly = true;
                colshdate.Width = 100;
                dgBasicInfo.Columns.Add(colshdate);
            }
            else if (CLBM == "A5")
            {
                // "A5" is the only branch with variants. Title depends on IsBlockChain, an extra
                // source column is added only in blockchain mode, the price columns depend on the
                // project area, and the approval-time column appears only outside blockchain mode.
                TableName = "QyYeJiList";
                Title = "业绩资料";
                // Title is first set to the default and then overwritten in blockchain mode, so
                // both assignments run and the later one wins.
                if (IsBlockChain)
                {
                    Title = "业绩基本信息";
                }
                DetailTitle = "您已提交到企业诚信库的【业绩资料明细】如下";
                // The data-source column goes directly after the selection column, so in
                // blockchain mode every later column sits one index further right than in normal
                // mode. It is given a Name so it can be found without depending on that shift.
                if (IsBlockChain)
                {
                    DataGridViewTextBoxColumn colFromPlatName = new DataGridViewTextBoxColumn();
                    colFromPlatName.Name = "FromPlatName";
                    colFromPlatName.DataPropertyName = "FromPlatName";
                    colFromPlatName.HeaderText = "数据来源";
                    colFromPlatName.ReadOnly = true;
                    colFromPlatName.Width = 110;
                    dgBasicInfo.Columns.Add(colFromPlatName);
                }
                DataGridViewTextBoxColumn colXmName = new DataGridViewTextBoxColumn();
                colXmName.DataPropertyName = "XmName";
                colXmName.HeaderText = "项目名称";
                colXmName.ReadOnly = true;
                colXmName.Width = 100;
                colXmName.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                dgBasicInfo.Columns.Add(colXmName);

                DataGridViewTextBoxColumn colJianSheDW = new DataGridViewTextBoxColumn();
                colJianSheDW.DataPropertyName = "JianSheDW";
                colJianSheDW.HeaderText = "建设单位";
                colJianSheDW.ReadOnly = true;
                colJianSheDW.Width = 90;
                dgBasicInfo.Columns.Add(colJianSheDW);

                DataGridViewTextBoxColumn colPname = new DataGridViewTextBoxColumn();
                colPname.DataPropertyName = "Pname";
                colPname.HeaderText = "项目经理";
                colPname.ReadOnly = true;
                colPname.Width = 100;
                dgBasicInfo.Columns.Add(colPname);



                // This is the only branch that reads global project state:
                // TBContext.ProjectFileInfo.CurrentProject and its AreaName must be non-null
                // before InitGrid is called with "A5", since Contains is called on AreaName
                // directly. The match is an ordinal, case-sensitive substring test, so any area
                // name containing that text qualifies. Worked counts: in such an area with
                // IsBlockChain false the grid has eight columns (selection, project, builder,
                // manager, two prices, unit, approval time); with IsBlockChain true it also has
                // eight, trading approval time for the source column.
                if (TBContext.ProjectFileInfo.CurrentProject.AreaName.Contains("DQWuJiang3"))
                {
                    // In the matching area two separate price fields are shown: ContractPrice
                    // under the contract-price header and ZhongBiaoJia under the winning-bid
                    // header. Their widths of 80, with 100 for the unit column, are narrower than
                    // elsewhere so the extra column fits.
                    DataGridViewTextBoxColumn colContractPrice = new DataGridViewTextBoxColumn();
                    colContractPrice.DataPropertyName = "ContractPrice";
                    colContractPrice.HeaderText = "合同价";
                    colContractPrice.ReadOnly = true;
                    colContractPrice.Width = 80;
                    dgBasicInfo.Columns.Add(colContractPrice);


                    DataGridViewTextBoxColumn colZhongBiaoJia = new DataGridViewTextBoxColumn();
                    colZhongBiaoJia.DataPropertyName = "ZhongBiaoJia";
                    colZhongBiaoJia.HeaderText = "中标价";
                    colZhongBiaoJia.ReadOnly = true;
                    colZhongBiaoJia.Width = 80;
                    dgBasicInfo.Columns.Add(colZhongBiaoJia);

                    DataGridViewTextBoxColumn colDanWeiName = new DataGridViewTextBoxColumn();
                    colDanWeiName.DataPropertyName = "DanWeiName";
                    colDanWeiName.HeaderText = "所在单位";
                    colDanWeiName.ReadOnly = true;
                    colDanWeiName.Width = 100;
                    dgBasicInfo.Columns.Add(colDanWeiName);
                    // In blockchain mode no approval-time column is added, so Columns["shdate"]
                    // returns null for this grid; code that looks it up by name has to allow for
                    // its absence.
                    if (!IsBlockChain)
                    {
                        DataGridViewTextBoxColumn colshdate = new DataGridViewTextBoxColumn();
                        colshdate.Name = "shdate";
                        colshdate.DataPropertyName = "shdate";
                        colshdate.HeaderText = "审核通过时间";
                        colshdate.ReadOnly = true;
                        colshdate.Width = 90;
                        dgBasicInfo.Columns.Add(colshdate);
                    }
                    
                }
                else
                {
                    // Outside the matching area the ZhongBiaoJia field is shown under the
                    // contract-price header, and the ContractPrice field is not shown at all. The
                    // header over a given field therefore depends on the area, so changing one
                    // sub-branch does not change the other.
                    DataGridViewTextBoxColumn colZhongBiaoJia = new DataGridViewTextBoxColumn();
                    colZhongBiaoJia.DataPropertyName = "ZhongBiaoJia";
                    colZhongBiaoJia.HeaderText = "合同价";
                    colZhongBiaoJia.ReadOnly = true;
                    colZhongBiaoJia.Width = 100;
                    dgBasicInfo.Columns.Add(colZhongBiaoJia);

                    DataGridViewTextBoxColumn colDanWeiName = new DataGridViewTextBoxColumn();
                    colDanWeiName.DataPropertyName = "DanWeiName";
                    colDanWeiName.HeaderText = "所在单位";
                    colDanWeiName.ReadOnly = true;
                    colDanWeiName.Width = 143;
                    dgBasicInfo.Columns.Add(colDanWeiName);
                    // Same rule as the area branch: the approval-time column is left out in
                    // blockchain mode. Worked count: outside the area with IsBlockChain false the
                    // grid has seven columns (selection, project, builder, manager, price, unit,
                    // approval time).
                    if (!IsBlockChain)
                    {
                        DataGridViewTextBoxColumn colshdate = new DataGridViewTextBoxColumn();
                        colshdate.Name = "shdate";
                        colshdate.DataPropertyName = "shdate";
                        colshdate.HeaderText = "审核通过时间";
                        colshdate.ReadOnly = true;
                        colshdate.Width = 90;
                        dgBasicInfo.Columns.Add(colshdate);
                    }
                }

            }
            else if (CLBM == "A6")
            {
                // "A6" lists yearly financial entries. The variables colName and colMoney are
                // bound to the Year and ReMark fields, so the second column shows a remark, not an
                // amount.
                TableName = "QyCaiWuList";
                Title = "近年财务状况表";
                DetailTitle = "您已提交到企业诚信库的【近年财务状况表明细】如下";

                DataGridViewTextBoxColumn colName = new DataGridViewTextBoxColumn();
                colName.DataPropertyName = "Year";
                colName.HeaderText = "年度";
                colName.ReadOnly = true;
                colName.Width = 150;
                colName.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                dgBasicInfo.Columns.Add(colName);

                DataGridViewTextBoxColumn colMoney = new DataGridViewTextBoxColumn();
                colMoney.DataPropertyName = "ReMark";
                colMoney.HeaderText = "说明";
                colMoney.ReadOnly = true;
                colMoney.Width = 240;
                dgBasicInfo.Columns.Add(colMoney);



                DataGridViewTextBoxColumn colDanWeiName = new DataGridViewTextBoxColumn();
                colDanWeiName.DataPropertyName = "DanWeiName";
                colDanWeiName.HeaderText = "所在单位";
                colDanWeiName.ReadOnly = true;
                colDanWeiName.Width = 143;
                dgBasicInfo.Columns.Add(colDanWeiName);
                DataGridViewTextBoxColumn colshdate = new DataGridViewTextBoxColumn();
                colshdate.Name = "shdate";
                colshdate.DataPropertyName = "shdate";
                colshdate.HeaderText = "审核通过时间";
                colshdate.ReadOnly = true;
                colshdate.Width = 100;
                dgBasicInfo.Columns.Add(colshdate);
            }
            else if (CLBM == "A7")
            {
                // "A7" shows one wide certificate-name column bound to MC, followed by the unit
                // and approval-time columns.
                TableName = "QyXinYuList";
                Title = "企业信誉";
                DetailTitle = "您已提交到企业诚信库的【企业信誉明细】如下";

                DataGridViewTextBoxColumn colName = new DataGridViewTextBoxColumn();
                colName.DataPropertyName = "MC";
                colName.HeaderText = "证书名称";
                colName.ReadOnly = true;
                colName.Width = 390;
                colName.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                dgBasicInfo.Columns.Add(colName);

                DataGridViewTextBoxColumn colDanWeiName = new DataGridViewTextBoxColumn();
                colDanWeiName.DataPropertyName = "DanWeiName";
                colDanWeiName.HeaderText = "所在单位";
                colDanWeiName.ReadOnly = true;
                colDanWeiName.Width = 143;
                dgBasicInfo.Columns.Add(colDanWeiName);
                DataGridViewTextBoxColumn colshdate = new DataGridViewTextBoxColumn();
                colshdate.Name = "shdate";
                colshdate.DataPropertyName = "shdate";
                colshdate.HeaderText = "审核通过时间";
                colshdate.ReadOnly = true;
                colshdate.Width = 100;
                dgBasicInfo.Columns.Add(colshdate);
            }
            else if (CLBM == "A8")
            {
                // "A8" shows a single remark column describing litigation and arbitration; it is
                // bound to ReMark, the same field name "A6" uses, but read from a different table.
                TableName = "QySuSongList";
                Title = "诉讼及仲裁情况";
                DetailTitle = "您已提交到企业诚信库的【诉讼及仲裁情况明细】如下";

                DataGridViewTextBoxColumn colName = new DataGridViewTextBoxColumn();
                colName.DataPropertyName = "ReMark";
                colName.HeaderText = "诉讼及仲裁说明";
                colName.ReadOnly = true;
                colName.Width = 390;
                colName.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                dgBasicInfo.Columns.Add(colName);
                DataGridViewTextBoxColumn colDanWeiName = new DataGridViewTextBoxColumn();
                colDanWeiName.DataPropertyName = "DanWeiName";
                colDanWeiName.HeaderText = "所在单位";
                colDanWeiName.ReadOnly = true;
                colDanWeiName.Width = 143;
                dgBasicInfo.Columns.Add(colDanWeiName);
                DataGridViewTextBoxColumn colshdate = new DataGridViewTextBoxColumn();
                colshdate.Name = "shdate";
                colshdate.DataPropertyName = "shdate";
                colshdate.HeaderText = "审核通过时间";
                colshdate.ReadOnly = true;
                colshdate.Width = 100;
                dgBasicInfo.Columns.Add(colshdate);
            }
            else if (CLBM == "A9")
            {
                // "A9" uses the field names XMMC and Hetongjia, not the XmName and ZhongBiaoJia of
                // "A5", although the headers read the same; each branch's names must match its own
                // table.
                TableName = "QyZaiJianXMList";
                Title = "在建项目和新承接项目信息";
                DetailTitle = "您已提交到企业诚信库的【在建项目和新承接项目信息明细】如下";

                DataGridViewTextBoxColumn colXmName = new DataGridViewTextBoxColumn();
                colXmName.DataPropertyName = "XMMC";
                colXmName.HeaderText = "项目名称";
                colXmName.ReadOnly = true;
                colXmName.Width = 290;
                colXmName.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                dgBasicInfo.Columns.Add(colXmName);


                DataGridViewTextBoxColumn colZhongBiaoJia = new DataGridViewTextBoxColumn();
                colZhongBiaoJia.DataPropertyName = "Hetongjia";
                colZhongBiaoJia.HeaderText = "合同价";
                colZhongBiaoJia.ReadOnly = true;
                colZhongBiaoJia.Width = 100;
                dgBasicInfo.Columns.Add(colZhongBiaoJia);

                DataGridViewTextBoxColumn colDanWeiName = new DataGridViewTextBoxColumn();
                colDanWeiName.DataPropertyName = "DanWeiName";
                colDanWeiName.HeaderText = "所在单位";
                colDanWeiName.ReadOnly = true;
                colDanWeiName.Width = 143;
                dgBasicInfo.Columns.Add(colDanWeiName);

                DataGridViewTextBoxColumn colshdate = new DataGridViewTextBoxColumn();
                colshdate.Name = "shdate";
                colshdate.DataPropertyName = "shdate";
                colshdate.HeaderText = "审核通过时间";
                colshdate.ReadOnly = true;
                colshdate.Width = 100;
                dgBasicInfo.Columns.Add(colshdate);
            }
            else if (CLBM == "A10")
            {
                // "A10" follows the same three-column pattern as "A7" and "A12", but its
                // certificate-name field is ZhengName rather than MC.
                TableName = "QyQiTaList";
                Title = "各类证书";
                DetailTitle = "您已提交到企业诚信库的【各类证书明细】如下";

                DataGridViewTextBoxColumn colZhengName = new DataGridViewTextBoxColumn();
                colZhengName.DataPropertyName = "ZhengName";
                colZhengName.HeaderText = "证书名称";
                colZhengName.ReadOnly = true;
                colZhengName.Width = 390;
                colZhengName.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                dgBasicInfo.Columns.Add(colZhengName);

                DataGridViewTextBoxColumn colDanWeiName = new DataGridViewTextBoxColumn();
                colDanWeiName.DataPropertyName = "DanWeiName";
                colDanWeiName.HeaderText = "所在单位";
                colDanWeiName.ReadOnly = true;
                colDanWeiName.Width = 143;
                dgBasicInfo.Columns.Add(colDanWeiName);

                DataGridViewTextBoxColumn colshdate = new DataGridViewTextBoxColumn();
                colshdate.Name = "shdate";
                colshdate.DataPropertyName = "shdate";
                colshdate.HeaderText = "审核通过时间";
                colshdate.ReadOnly = true;
                colshdate.Width = 100;
                dgBasicInfo.Columns.Add(colshdate);
            }
            else if (CLBM == "A11")
            {
                // "A11" repeats the person layout with unprefixed fields (Name, Age, ZhiWu,
                // ZhiChen) from its own table.
                TableName = "QyZJLGCSList";
                Title = "总监理工程师资格";
                DetailTitle = "您已提交到企业诚信库的【总监理工程师资格明细】如下";

                DataGridViewTextBoxColumn colName = new DataGridViewTextBoxColumn();
                colName.DataPropertyName = "Name";
                colName.HeaderText = "姓名";
                colName.ReadOnly = true;
                colName.Width = 100;
                colName.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                dgBasicInfo.Columns.Add(colName);

                DataGridViewTextBoxColumn colAge = new DataGridViewTextBoxColumn();
                colAge.DataPropertyName = "Age";
                colAge.HeaderText = "年龄";
                colAge.ReadOnly = true;
                colAge.Width = 90;
                dgBasicInfo.Columns.Add(colAge);

                DataGridViewTextBoxColumn colZhiWu = new DataGridViewTextBoxColumn();
                colZhiWu.DataPropertyName = "ZhiWu";
                colZhiWu.HeaderText = "职务";
                colZhiWu.ReadOnly = true;
                colZhiWu.Width = 100;
                dgBasicInfo.Columns.Add(colZhiWu);

                DataGridViewTextBoxColumn colZhiChen = new DataGridViewTextBoxColumn();
                colZhiChen.DataPropertyName = "ZhiChen";
                colZhiChen.HeaderText = "职称";
                colZhiChen.ReadOnly = true;
                colZhiChen.Width = 100;
                dgBasicInfo.Columns.Add(colZhiChen);

                DataGridViewTextBoxColumn colDanWeiName = new DataGridViewTextBoxColumn();
                colDanWeiName.DataPropertyName = "DanWeiName";
                colDanWeiName.HeaderText = "所在单位";
                colDanWeiName.ReadOnly = true;
                colDanWeiName.Width = 143;
                dgBasicInfo.Columns.Add(colDanWeiName);
                DataGridViewTextBoxColumn colshdate = new DataGridViewTextBoxColumn();
                colshdate.Name = "shdate";
                colshdate.DataPropertyName = "shdate";
                colshdate.HeaderText = "审核通过时间";
                colshdate.ReadOnly = true;
                colshdate.Width = 100;
                dgBasicInfo.Columns.Add(colshdate);
            }
            else if (CLBM == "A12")
            {
                // "A12" binds its material-name column to MC, the same field name "A7" uses, but
                // in a different table.
                TableName = "QyQtTBCLZMList";
                Title = "投标需要说明的其它材料";
                DetailTitle = "您已提交到企业诚信库的【投标需要说明的其它材料明细】如下";

                DataGridViewTextBoxColumn colMC = new DataGridViewTextBoxColumn();
                colMC.DataPropertyName = "MC";
                colMC.HeaderText = "材料名称";
                colMC.ReadOnly = true;
                colMC.Width = 390;
                colMC.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                dgBasicInfo.Columns.Add(colMC);

                DataGridViewTextBoxColumn colDanWeiName = new DataGridViewTextBoxColumn();
                colDanWeiName.DataPropertyName = "DanWeiName";
                colDanWeiName.HeaderText = "所在单位";
                colDanWeiName.ReadOnly = true;
                colDanWeiName.Width = 143;
                dgBasicInfo.Columns.Add(colDanWeiName);

                DataGridViewTextBoxColumn colshdate = new DataGridViewTextBoxColumn();
                colshdate.Name = "shdate";
                colshdate.DataPropertyName = "shdate";
                colshdate.HeaderText = "审核通过时间";
                colshdate.ReadOnly = true;
                colshdate.Width = 100;
                dgBasicInfo.Columns.Add(colshdate);
            }
            else if (CLBM == "A15")
            {
                TableName = "QyPMList";
                Title = "设计人员资料表";
                DetailTitle = "您已提交到企业诚信库的【勘察人员资料表明细】如下";

                DataGridViewTextBoxColumn colPMName = new DataGridViewTextBoxColumn();
                colPMName.DataPropertyName = "PMName";
                colPMName.HeaderText = "姓名";
                colPMName.ReadOnly = true;
                colPMName.Width = 100;
                dgBasicInfo.Columns.Add(colPMName);

                DataGridViewTextBoxColumn colPmAge = new DataGridViewTextBoxColumn();
                colPmAge.DataPropertyName = "PmAge";
                colPmAge.HeaderText = "年龄";
                colPmAge.ReadOnly = true;
                colPmAge.Width = 90;
                dgBasicInfo.Columns.Add(colPmAge);

                DataGridViewTextBoxColumn colPMZhiWu = new DataGridViewTextBoxColumn();
                colPMZhiWu.DataPropertyName = "PMZhiWu";
                colPMZhiWu.HeaderText = "职务";
                colPMZhiWu.ReadOnly = true;
                colPMZhiWu.Width = 100;
                dgBasicInfo.Columns.Add(colPMZhiWu);

                DataGridViewTextBoxColumn colPMZhiChen = new DataGridViewTextBoxColumn();
                colPMZhiChen.DataPropertyName = "PMZhiChen";
                colPMZhiChen.HeaderText = "职称";
                colPMZhiChen.ReadOnly = true;
                colPMZhiChen.Width = 100;
                dgBasicInfo.Columns.Add(colPMZhiChen);

                DataGridViewTextBoxColumn colDanWeiName = new DataGridViewTextBoxColumn();
                colDanWeiName.DataPropertyName = "DanWeiName";
                colDanWeiName.HeaderText = "所在单位";
                colDanWeiName.ReadOnly = true;
                colDanWeiName.Width = 143;
                dgBasicInfo.Columns.Add(colDanWeiName);

                DataGridViewTextBoxColumn colshdate = new DataGridViewTextBoxColumn();
                colshdate.Name = "shdate";
                colshdate.DataPropertyName = "shdate";
                colshdate.HeaderText = "审核通过时间";
                colshdate.ReadOnly = true;
                colshdate.Width = 100;
                dgBasicInfo.Columns.Add(colshdate);
            }
            else if (CLBM == "A16")
            {
                TableName = "QyPMList";
                Title = "设计人员资料表";
                DetailTitle = "您已提交到企业诚信库的【勘察人员资料表明细】如下";

                DataGridViewTextBoxColumn colPMName = new DataGridViewTextBoxColumn();
                colPMName.DataPropertyName = "PMName";
                colPMName.HeaderText = "姓名";
                colPMName.ReadOnly = true;
                colPMName.Width = 100;
                dgBasicInfo.Columns.Add(colPMName);

                DataGridViewTextBoxColumn colPmAge = new DataGridViewTextBoxColumn();
                colPmAge.DataPropertyName = "PmAge";
                colPmAge.HeaderText = "年龄";
                colPmAge.ReadOnly = true;
                colPmAge.Width = 90;
                dgBasicInfo.Columns.Add(colPmAge);

                DataGridViewTextBoxColumn colPMZhiWu = new DataGridViewTextBoxColumn();
                colPMZhiWu.DataPropertyName = "PMZhiWu";
                colPMZhiWu.HeaderText = "职务";
                colPMZhiWu.ReadOnly = true;
                colPMZhiWu.Width = 100;
                dgBasicInfo.Columns.Add(colPMZhiWu);

                DataGridViewTextBoxColumn colPMZhiChen = new DataGridViewTextBoxColumn();
                colPMZhiChen.DataPropertyName = "PMZhiChen";
                colPMZhiChen.HeaderText = "职称";
                colPMZhiChen.ReadOnly = true;
                colPMZhiChen.Width = 100;
                dgBasicInfo.Columns.Add(colPMZhiChen);

                DataGridViewTextBoxColumn colDanWeiName = new DataGridViewTextBoxColumn();
                colDanWeiName.DataPropertyName = "DanWeiName";
                colDanWeiName.HeaderText = "所在单位";
                colDanWeiName.ReadOnly = true;
                colDanWeiName.Width = 143;
                dgBasicInfo.Columns.Add(colDanWeiName);

                DataGridViewTextBoxColumn colshdate = new DataGridViewTextBoxColumn();
                colshdate.Name = "shdate";
                colshdate.DataPropertyName = "shdate";
                colshdate.HeaderText = "审核通过时间";
                colshdate.ReadOnly = true;
                colshdate.Width = 100;
                dgBasicInfo.Columns.Add(colshdate);
            }
            else if (CLBM == "A43")
            {
                // "A43" reads the same table as "A4" but shows only name, the ZhiYeZhengHao field
                // under an ID-number header, unit and approval time. With no Fill column the
                // widths add up to 50 + 150 + 200 + 200 + 100 = 700 pixels.
                TableName = "QyZCZJSList";
                Title = "开标人员资料表";
                DetailTitle = "您已提交到企业诚信库的【开标人员资料表明细】如下";

                DataGridViewTextBoxColumn colName = new DataGridViewTextBoxColumn();
                colName.DataPropertyName = "Name";
                colName.HeaderText = "姓名";
                colName.ReadOnly = true;
                colName.Width = 150;
                dgBasicInfo.Columns.Add(colName);

                // The header and the bound field name differ here. The field keeps its table's
                // name, so renaming the header text alone does not change which data appears.
                DataGridViewTextBoxColumn colZhiYeZhengHao = new DataGridViewTextBoxColumn();
                colZhiYeZhengHao.DataPropertyName = "ZhiYeZhengHao";
                colZhiYeZhengHao.HeaderText = "身份证号";
                colZhiYeZhengHao.ReadOnly = true;
                colZhiYeZhengHao.Width = 200;
                dgBasicInfo.Columns.Add(colZhiYeZhengHao);

                DataGridViewTextBoxColumn colDanWeiName = new DataGridViewTextBoxColumn();
                colDanWeiName.DataPropertyName = "DanWeiName";
                colDanWeiName.HeaderText = "所在单位";
                colDanWeiName.ReadOnly = true;
                colDanWeiName.Width = 200;
                dgBasicInfo.Columns.Add(colDanWeiName);

                DataGridViewTextBoxColumn colshdate = new DataGridViewTextBoxColumn();
                colshdate.Name = "shdate";
                colshdate.DataPropertyName = "shdate";
                colshdate.HeaderText = "审核通过时间";
                colshdate.ReadOnly = true;
                colshdate.Width = 100;
                dgBasicInfo.Columns.Add(colshdate);
            }
            else
            {
                // For an unknown or null CLBM all three outputs are empty strings rather than
                // null, so callers can call string members on them without a null check, and the
                // grid keeps only the selection column added at the start.
                TableName = "";
                Title = "";
                DetailTitle = "";
            }
        }

    }
}
