/*
 * Builds a change list between the project's current template files (read from
 * TBContext.ProjectFileInfo.PbzbPath into zbfileInfo) and the files of the imported dyFileInfo,
 * then shows it in a grid. Loading first selects the section matching the project's GCBH and
 * splits the imported file. It closes the form if the template codes differ and displays the
 * FileType 107 document. Rows are matched on RealName, DisplayType and FileCatalog, and each is
 * labelled 不变, 修改, 新增 or 删除 in a table, with NeedChange set for every label but 不变. Later passes
 * then upgrade rows to 修改 when related XML files or hashed files differ. The finished table is
 * bound to dataGridView1 and kept in tbfilelst.
 */
using System;
using System.Data;
using System.IO;
using System.Windows.Forms;
using TorveRex.Bizlogic;
using TorveRex.Bizlogic.@global;
using TorveRex.Bizlogic.Common;

namespace TorveRex.UI.TelmeLin
{
    public class DYFileCompare : LorroLin.ViewZBFile.DYFileCompare
    {
        public override void DYFileCompare_Load(object sender, EventArgs e)
        {

            // Sets MultIndex to the position of GCBH among the ★-separated BiaoDuanBM parts,
            // before SeparateZBFile is called. For example, "A★B★C" with GCBH "B" gives 1. With no
            // match, MultIndex keeps its previous value.
            if (!string.IsNullOrEmpty(TBContext.ProjectFileInfo.CurrentProject.GCBH))
            {
                string[] s = dyFileInfo.BiaoDuanBM.Split(new[] { '★' });
                for (int i = 0; i < s.Length; i++)
                {
                    if (s[i] == TBContext.ProjectFileInfo.CurrentProject.GCBH)
                    {
                        dyFileInfo.MultIndex = i;
                        break;
                    }
                }
            }


            dyFileInfo.SeparateZBFile();
            // A differing UseZBTempCode closes the form before any comparison is made.
            if (dyFileInfo.UseZBTempCode != TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode)
            {
                AlvorioWinLib.Common.MsgBox.ShowWarning("导入的答疑文件范本跟目前制作的文件范本不一致，请使用答疑文件新建！");
                this.Close();
                return;
            }
            DataView dv = dyFileInfo.GetZBFileTender(); //显示说明文件
            // dv is kept for the end of the method, where its first row is shown again with the
            // signature settings applied.
            dv.RowFilter = "FileType=107";


            if (dv.Count == 0)
            {
                if (!AlvorioWinLib.Common.MsgBox.ShowQuestionYesNo("答疑文件中未找到说明文件，是否继续导入"))
                {
                    this.Close();
                    return;
                }
            }
            else
            {
                string filepath = dyFileInfo.TmpPath + @"\ZB\" + dv[0]["FileName"];
                fileShowCtl1.ShowFile(filepath, false);
            }

            ZBFileInfo zbfileInfo =
                ZBFileInfo.CreateFormPBZB(TBContext, TBContext.ProjectFileInfo.PbzbPath);

            zbfileInfo.TmpPath = TBContext.TemplateTmpPath;
            DirectoryOpi.Exists(zbfileInfo.TmpPath + @"\ZB", false);

            zbfileInfo.SpearetePBZB(TBContext.ProjectFileInfo.PbzbPath);
            // Columns added by name hold strings, so a NeedChange value of true is stored as
            // "True"; the DisplayType 24 check further down compares against that text.
            DataTable dt = new DataTable();
            dt.Columns.Add("FileCatalog");
            dt.Columns.Add("RealName");
            dt.Columns.Add("DisplayType");
            dt.Columns.Add("ChangeDesc");
            dt.Columns.Add("NeedChange");

            DataView zdv_ZB = zbfileInfo.GetTBFileTender();     //中标范本文件
            DataView zdv_DY = dyFileInfo.GetTBFileTender();     //答疑文件

            #region 中标范本文件
            foreach (DataRowView drv in zdv_DY)
            {
                zdv_ZB.RowFilter = "RealName='" + drv["RealName"] + "' and DisplayType='" + drv["DisplayType"] + "' and FileCatalog='" + drv["FileCatalog"] + "'";

                byte[] buff = drv["BinFile"] as byte[];
                // Outside DisplayType 11, a row with empty content is judged by presence alone: a
                // template row with the same key makes it 不变, and no such row makes it 新增.
                if (drv["DisplayType"].ToString() != "11")
                {
                    if (buff == null || buff.Length == 0)
                    {
                        if (zdv_ZB.Count > 0)
                            AddValueToDT(dt, drv["FileCatalog"], drv["RealName"], drv["DisplayType"], "不变", false);
                        else
                            AddValueToDT(dt, drv["FileCatalog"], drv["RealName"], drv["DisplayType"], "新增", true);

                        // This continue skips the Delete below, so a matched template row stays in
                        // zdv_ZB and is filtered out again in the leftover loop.
                        continue;
                    }
                }
                if (zdv_ZB.Count > 0)
                {
                    // Both values are read before Delete, because a deleted row view can no longer
                    // be read.
                    byte[] buff1 = zdv_ZB[0]["BinFile"] as byte[];

                    string isNeedQianZhang1 = zdv_ZB[0]["IsNeedQianZhang"].ToString();
                    string isNeedQianZhang2 = drv["IsNeedQianZhang"].ToString();
                    zdv_ZB[0].Delete(); //删除已经找到行，剩余的最终删除，否则后面数据会重复
                    // A row counts as 不变 only if the binary content and IsNeedQianZhang both
                    // match.
                    if (ComFunction.ComparyBinFile(buff1, buff) && isNeedQianZhang1.Equals(isNeedQianZhang2))
                        AddValueToDT(dt, drv["FileCatalog"], drv["RealName"], drv["DisplayType"], "不变", false);
                    else
                        AddValueToDT(dt, drv["FileCatalog"], drv["RealName"], drv["DisplayType"], "修改", true);
                }
                else
                    AddValueToDT(dt, drv["FileCatalog"], drv["RealName"], drv["DisplayType"], "新增", true);
            }

            zdv_ZB.RowFilter = "DisplayType not in (-1,12,18)";     //-1是说明文件,18是备标清单范本
            foreach (DataRowView drv in zdv_ZB)
            {
                //没找到的就是将要删除的
                byte[] buff1 = drv["BinFile"] as byte[];
                // An empty template row is reported as 删除 only if the imported file has no row
                // with the same key; this keeps rows matched by presence above from being listed
                // twice.
                if (buff1 == null || buff1.Length == 0)
                {
                    zdv_DY.RowFilter = "RealName='" + drv["RealName"] + "' and DisplayType='" + drv["DisplayType"] +
                                    "' and FileCatalog='" + drv["FileCatalog"] + "'";
                    if (zdv_DY.Count == 0)
                        AddValueToDT(dt, drv["FileCatalog"], drv["RealName"], drv["DisplayType"], "删除", true);
                    continue;
                }
                // Non-empty template rows left over here had no match, so they are reported as 删除,
                // except DisplayType 10.
                if (drv["DisplayType"].ToString() != "10")  //10是补充表
                    AddValueToDT(dt, drv["FileCatalog"], drv["RealName"], drv["DisplayType"], "删除", true);
            }
            #endregion

            #region 中标历史文件
            // For rows of these types still marked 不变, the two SMJ-referenced XML files are
            // compared, and a true result from CompareXML2 turns the row into 修改.
            DataRow[] drArr_Temp = dt.Select("DisplayType in (24,23,5,6,7,14)");
            foreach (DataRow dr in drArr_Temp)
            {
                if (dr["ChangeDesc"].ToString() == "不变")
                {
                    string filePath1 = ComFunction.GetSMJFilePath(TBContext.TemplateTmpPath + "ZB\\SMJ.xml", TBContext.ProjectFileInfo.PbzbPath, dr["FileCatalog"].ToString());
                    string filePath2 = ComFunction.GetSMJFilePath(dyFileInfo.TmpPath + "\\ZB\\SMJ.xml", dyFileInfo.TmpPath + "\\ZB\\PBZB.xml", dr["FileCatalog"].ToString());
                    bool flag = ComFunction.CompareXML2(filePath1, filePath2);
                    if (flag)
                    {
                        dr["ChangeDesc"] = "修改";
                        dr["NeedChange"] = true;
                    }
                }
            }

            // A DisplayType 23 row becomes 修改 if any DisplayType 24 row whose FileCatalog starts
            // with its own needs a change. For example, "0102" is flagged by a changed "010203".
            // This pass must follow the previous one so those 24 rows are already flagged.
            drArr_Temp = dt.Select("DisplayType in (23)");
            foreach (DataRow dr in drArr_Temp)
            {
                if (dr["ChangeDesc"].ToString() == "不变")
                {
                    DataRow[] drArr_Temp2 = dt.Select("FileCatalog like '" + dr["FileCatalog"] + "%' and DisplayType in (24)");
                    foreach (DataRow drTemp in drArr_Temp2)
                    {
                        if (drTemp["NeedChange"].ToString() == "True")
                        {
                            dr["ChangeDesc"] = "修改";
                            dr["NeedChange"] = true;
                            break;
                        }
                    }
                }
            }

            // These shared table files are matched by RealName alone, with quotes doubled for the
            // filter, and every resulting row is recorded with DisplayType "10".
            zdv_ZB = zbfileInfo.GetTBFileTenderOther();     //中标范本通用表文件
            zdv_DY = dyFileInfo.GetTBFileTenderOther();     //答疑文件通用表文件
            foreach (DataRowView drv in zdv_DY)
            {
                zdv_ZB.RowFilter = "RealName='" + drv["RealName"].ToString().Replace("'", "''") + "'";

                byte[] buff = drv["BinFile"] as byte[];

                if (zdv_ZB.Count > 0)
                {
                    byte[] buff1 = zdv_ZB[0]["BinFile"] as byte[];
                    zdv_ZB[0].Delete(); //删除已经找到行，剩余的最终删除，否则后面数据会重复
                    if (ComFunction.ComparyBinFile(buff1, buff))
                        AddValueToDT(dt, drv["FileCatalog"], drv["RealName"], "10", "不变", false);
                    else
                        AddValueToDT(dt, drv["FileCatalog"], drv["RealName"], "10", "修改", true);
                }
                else
                    AddValueToDT(dt, drv["FileCatalog"], drv["RealName"], "10", "新增", true);
            }
            // Clearing the filter leaves only the template rows that were not deleted as matches,
            // and those are listed as 删除.
            zdv_ZB.RowFilter = "";
            foreach (DataRowView drv in zdv_ZB)
            {
                //没找到的就是将要删除的
                AddValueToDT(dt, drv["FileCatalog"], drv["RealName"], "10", "删除", true);
            }
            #endregion

            #region 表格信息
            string dyfilepath = dyFileInfo.TmpPath + "\\ZB\\EcoMain.xml";
            zbfileInfo.TmpPath = TBContext.TemplateTmpPath;
            if (!System.IO.Directory.Exists(zbfileInfo.TmpPath + "ZB"))
                System.IO.Directory.CreateDirectory(zbfileInfo.TmpPath + "ZB");
            // The template is split again into the temporary ZB folder before its EcoMain.xml and
            // file list are read.
            zbfileInfo.SpearetePBZB(TBContext.ProjectFileInfo.PbzbPath);
            string zbfilepath = TBContext.TemplateTmpPath + "ZB\\EcoMain.xml";

            DataView dvZBFile1 = dyFileInfo.GetZBFileTender();
            dvZBFile1.RowFilter = "FileType='911'";   //报价文件
            DataView dvZBFile = zbfileInfo.GetZBFileTender();
            dvZBFile.RowFilter = "FileType='911'";   //报价文件
            // Only when both sides have a FileType 911 row are the default EcoMain.xml paths
            // replaced: the imported side uses its first 911 file, and the template side uses the
            // project file at the highest ZBDYTimes.
            if (dvZBFile1.Count > 0 && dvZBFile.Count > 0)
            {
                dyfilepath = dyFileInfo.TmpPath + @"\ZB\" + dvZBFile1[0]["FileName"];
                int ZBDYTimes = TBContext.ProjectFileInfo.ExecuteToInt("select max(ZBDYTimes) from TBFiles", null);
                string zbdyTime;
                //在招标文件中找到方案，
                zbfilepath = TBContext.ProjectFileInfo.GetFilePathByFileType("911", out zbdyTime, ZBDYTimes);
            }
            //验证唯一性
            string hash1 = FileOpi.HashFile(zbfilepath);
            string hash2 = FileOpi.HashFile(dyfilepath);
            // Differing hashes turn DisplayType 12 and 3 rows into 修改, but rows already labelled
            // 删除 or 新增 keep their labels.
            if (hash1 != hash2)
            {
                DataRow[] drArr_Temp2 = dt.Select("DisplayType in (12,3)");
                foreach (DataRow drTemp in drArr_Temp2)
                {
                    if (!"删除;新增".Contains(drTemp["ChangeDesc"].ToString()))
                    {
                        drTemp["ChangeDesc"] = "修改";
                        drTemp["NeedChange"] = true;
                    }
                }
            }

            //验证唯一性
            string dyfilepath1 = ComFunction.GetHWQDFilePath(dyFileInfo.TmpPath + "\\ZB\\HWQD.xml", dyFileInfo.TmpPath + "\\ZB\\PBZB.xml");
            string zbfilepath1 = ComFunction.GetHWQDFilePath(TBContext.TemplateTmpPath + "ZB\\HWQD.xml", TBContext.ProjectFileInfo.PbzbPath);
            string hash3 = "";
            string hash4 = "";
            // "NoNode" leaves that side's hash empty. A file on only one side therefore counts as
            // a difference, while no file on either side counts as equal.
            if (zbfilepath1 != "NoNode") hash3 = FileOpi.HashFile(zbfilepath1);
            if (dyfilepath1 != "NoNode") hash4 = FileOpi.HashFile(dyfilepath1);
            if (hash3 != hash4)
            {
                // Unlike the other hash checks, this one sets 修改 on every DisplayType 4 row,
                // replacing any label it had.
                DataRow[] drArr_Temp2 = dt.Select("DisplayType in (4)");
                foreach (DataRow drTemp in drArr_Temp2)
                {
                    drTemp["ChangeDesc"] = "修改";
                    drTemp["NeedChange"] = true;
                }
            }

            //验证唯一性
            string dyfilepath2 = ComFunction.GetKBInfoFilePath(dyFileInfo.TmpPath + "\\ZB\\kbylb.xml", dyFileInfo.TmpPath + "\\ZB\\PBZB.xml");
            string zbfilepath2 = ComFunction.GetKBInfoFilePath(TBContext.TemplateTmpPath + "ZB\\kbylb.xml", TBContext.ProjectFileInfo.PbzbPath);
            string hash5 = "";
            string hash6 = "";
            if (zbfilepath2 != "NoNode") hash5 = FileOpi.HashFile(zbfilepath2);
            if (dyfilepath2 != "NoNode") hash6 = FileOpi.HashFile(dyfilepath2);
            // The same rule as above applies here to DisplayType 9 and 19 rows, using the kbylb
            // files.
            if (hash5 != hash6)
            {
                DataRow[] drArr_Temp2 = dt.Select("DisplayType in (9,19)");
                foreach (DataRow drTemp in drArr_Temp2)
                {
                    if (!"删除;新增".Contains(drTemp["ChangeDesc"].ToString()))
                    {
                        drTemp["ChangeDesc"] = "修改";
                        drTemp["NeedChange"] = true;
                    }
                }
            }

            //验证唯一性
            string dyfilepath3 = ComFunction.GetTechFilePath(dyFileInfo.TmpPath + "\\ZB\\techPFD.xml", dyFileInfo.TmpPath + "\\ZB\\PBZB.xml");
            string zbfilepath3 = ComFunction.GetTechFilePath(TBContext.TemplateTmpPath + "ZB\\techPDF.xml", TBContext.ProjectFileInfo.PbzbPath);
            string hash7 = "";
            string hash8 = "";
            if (dyfilepath3 != "NoNode") hash7 = FileOpi.HashFile(dyfilepath3);
            if (zbfilepath3 != "NoNode") hash8 = FileOpi.HashFile(zbfilepath3);
            // The same rule applies to DisplayType 1 and 17 rows, using the technical-file paths.
            if (hash8 != hash7)
            {
                DataRow[] drArr_Temp2 = dt.Select("DisplayType in (1,17)");
                foreach (DataRow drTemp in drArr_Temp2)
                {
                    if (!"删除;新增".Contains(drTemp["ChangeDesc"].ToString()))
                    {
                        drTemp["ChangeDesc"] = "修改";
                        drTemp["NeedChange"] = true;
                    }
                }
            }
            #endregion

            // The table is rebuilt by TransformationDV on FileCatalog before binding. The grid
            // keeps its designed columns because AutoGenerateColumns is off.
            dt = ComFunction.TransformationDV(dt.DefaultView, "FileCatalog").Table;
            dataGridView1.AutoGenerateColumns = false;
            dataGridView1.DataSource = dt.DefaultView;
            tbfilelst = dt;

            #region 界面显示
            // Every row not labelled 不变 is painted red and its check box, grid column index 3, is
            // made read-only; moving that column in the designer changes which cell this touches.
            for (int i = 0; i < dataGridView1.Rows.Count; i++)
            {
                string str1 = ((DataRowView)(dataGridView1.Rows[i].DataBoundItem))["ChangeDesc"].ToString();
                if (str1 != "不变")
                {
                    dataGridView1.Rows[i].DefaultCellStyle.ForeColor = System.Drawing.Color.Red;
                    ((DataGridViewCheckBoxCell)dataGridView1.Rows[i].Cells[3]).ReadOnly = true;
                }
            }
            //显示签章文件
            if (dv.Count > 0)
            {
                string filepath = dyFileInfo.TmpPath + @"\ZB\" + dv[0]["FileName"];
                string signtype = dv[0]["SignatureType"].ToString();
                // With no SignatureType, the open type is BZT_PdfOpenType when both IsScanCode and
                // IsShowH5 are set, and OrgPdfOpenType otherwise. A non-empty value is used as it
                // is. The open type is set before ShowFile displays the file.
                if (string.IsNullOrEmpty(signtype))
                {
                    if (TBContext.IsScanCode && TBContext.IsShowH5)
                    {
                        TBContext.BasicDB.PdfOpenType = TBContext.BasicDB.BZT_PdfOpenType;
                    }
                    else
                    {
                        TBContext.BasicDB.PdfOpenType = TBContext.BasicDB.OrgPdfOpenType;
                    }
                }
                else
                {
                    TBContext.BasicDB.PdfOpenType = dv[0]["SignatureType"].ToString();
                }
                fileShowCtl1.ShowFile(filepath, false);

            }
            #endregion
        }

    }
}
