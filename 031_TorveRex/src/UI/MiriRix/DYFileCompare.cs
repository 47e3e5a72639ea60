/*
 * For the DQShaoXing and DQYueCheng regions, builds a change list between the tender file set
 * inside dyFileInfo and the one unpacked from the project's current PBZB file, and shows it in
 * dataGridView1; other regions run the base form's loader. Each row holds catalog, real name,
 * display type, a change word (不变, 新增, 修改 or 删除) and a NeedChange flag. Rows come first from
 * file-by-file content comparison. Later passes only switch chosen display types to 修改 based on
 * XML comparisons and file hashes. Old rows are deleted from their view as they pair up, so what
 * remains is reported as removed, and the finished table is also kept in tbfilelst.
 */
using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using TorveRex.Bizlogic;
using TorveRex.Bizlogic.Common;
using AlvorioWinLib.Common;
using TorveRex.Bizlogic.@global;
using AlvorioCommon;

namespace TorveRex.UI.MiriRix
{
    /// <summary>
    /// 对比招标文件和投标文件
    /// </summary>
    public class DYFileCompare : LorroLin.ViewZBFile.DYFileCompare
    {
        public override void DYFileCompare_Load(object sender, EventArgs e)
        {
            // Region values are compared here as plain strings, not through DQInfo member names.
            if (TBContext.DQInfo == "DQShaoXing" || TBContext.DQInfo == "DQYueCheng")
            {
                // GCBH is looked up among the '★'-separated entries of BiaoDuanBM, and the first
                // exact match's position becomes MultIndex. For example, "A★B★C" with GCBH "B"
                // gives 1. With an empty GCBH or no match, MultIndex keeps its prior value. Either
                // way it is settled before SeparateZBFile runs.
                if (!string.IsNullOrEmpty(TBContext.ProjectFileInfo.CurrentProject.GCBH))
                {
                    //通过工程编号，定位到是哪个小标段
                    string[] bdbmlst = dyFileInfo.BiaoDuanBM.Split('★');
                    for (int bi = 0; bi < bdbmlst.Length; bi++)
                    {
                        if (bdbmlst[bi] == TBContext.ProjectFileInfo.CurrentProject.GCBH)
                        {
                            dyFileInfo.MultIndex = bi;
                            break;
                        }
                    }
                }
                dyFileInfo.SeparateZBFile();
                // A differing template code ends the load: a warning is shown and the form closes
                // before any comparison is made.
                if (dyFileInfo.UseZBTempCode != TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode)
                {
                    MsgBox.ShowWarning("导入的答疑文件范本跟目前制作的文件范本不一致，请使用答疑文件新建！");
                    this.Close();
                    return;
                }
                DataView dvfilesource = dyFileInfo.GetZBFileTender();
                // The first FileType 107 row names a file in the ZB folder of dyFileInfo's temp
                // path, and that file is shown. With no such row the viewer is left as it was.
                dvfilesource.RowFilter = "FileType=107";
                if (dvfilesource.Count != 0)
                {
                    //加载答疑文件
                    string dyContFile = dyFileInfo.TmpPath + "\\ZB\\" + dvfilesource[0]["FileName"].ToString();
                    this.fileShowCtl1.ShowFile(dyContFile, false);
                }
                DataTable memtbfileinfo = new DataTable();

                //加载新范本信息
                ZBFileInfo zbFileInfoNew = ZBFileInfo.CreateFormPBZB(TBContext, TBContext.ProjectFileInfo.PbzbPath);
                // The new side is unpacked from the project's PBZB file into TemplateTmpPath, and
                // the later comparisons read its ZB folder there.
                zbFileInfoNew.TmpPath = this.TBContext.TemplateTmpPath;
                DirectoryOpi.Exists(zbFileInfoNew.TmpPath + "\\ZB", false);
                zbFileInfoNew.SpearetePBZB(TBContext.ProjectFileInfo.PbzbPath);
                // All five columns are added without a type, so they hold strings. The true or
                // false passed for NeedChange is stored as "True" or "False", which is why later
                // code compares it with "True".
                memtbfileinfo.Columns.Add("FileCatalog");
                memtbfileinfo.Columns.Add("RealName");
                memtbfileinfo.Columns.Add("DisplayType");
                memtbfileinfo.Columns.Add("ChangeDesc");
                memtbfileinfo.Columns.Add("NeedChange");
                //分析投标文件三个重要文件是否有修改
                DataView dvTbfileInfoOld = zbFileInfoNew.GetTBFileTender();
                DataView dvTbfileTO = dyFileInfo.GetTBFileTender();
                foreach (DataRowView drvo in dvTbfileTO)
                {
                    // Rows pair on RealName and DisplayType. Single quotes are doubled for the
                    // filter literal, so a name a'b is written 'a''b'.
                    dvTbfileInfoOld.RowFilter = "RealName='" + drvo["RealName"].ToString().Replace("'", "''") + "' and DisplayType='" + drvo["DisplayType"].ToString() + "'";
                    byte[] btta = drvo["BinFile"] as byte[];
                    // A new-side row with empty content and DisplayType other than "11" is judged
                    // by presence alone: 不变 if a pair exists, 新增 if not. Its pair is not deleted,
                    // so it stays in the old view for the removal pass.
                    if (drvo["DisplayType"].ToString() != "11" && (btta == null || btta.Length == 0))
                    {
                        if (dvTbfileInfoOld.Count > 0)
                        {
                            AddValueToDT(memtbfileinfo, new object[]{ drvo["FileCatalog"], 
                                                                        drvo["RealName"], 
                                                                        drvo["DisplayType"], 
                                                                        "不变",
                                                                        false });
                        }
                        else
                        {
                            AddValueToDT(memtbfileinfo, new object[]{ drvo["FileCatalog"], 
                                                                        drvo["RealName"], 
                                                                        drvo["DisplayType"], 
                                                                        "新增" ,
                                                                        true});
                        }
                        continue;
                    }
                    if (dvTbfileInfoOld.Count > 0)
                    {
                        // The content is read before the row is deleted. A deleted row drops out
                        // of the view, because a DataView shows current rows by default. After
                        // this loop the view holds only unpaired old rows plus those left by the
                        // empty-content branch.
                        byte[] bttb = dvTbfileInfoOld[0]["BinFile"] as byte[];
                        dvTbfileInfoOld[0].Delete();

                        if (ComFunction.ComparyBinFile(bttb, btta))
                        {
                            AddValueToDT(memtbfileinfo, new object[]{ drvo["FileCatalog"], 
                                                                        drvo["RealName"], 
                                                                        drvo["DisplayType"], 
                                                                        "不变",
                                                                        false });
                        }
                        else
                        {
                            AddValueToDT(memtbfileinfo, new object[]{ drvo["FileCatalog"], 
                                                                        drvo["RealName"], 
                                                                        drvo["DisplayType"],
                                                                        "修改" ,
                                                                        true});
                        }
                    }
                    else
                    {
                        AddValueToDT(memtbfileinfo, new object[]{drvo["FileCatalog"], 
                                                                        drvo["RealName"], 
                                                                        drvo["DisplayType"], 
                                                                        "新增" ,
                                                                        true});
                    }
                }
                // Old rows of DisplayType -1, 12 or 18 are never reported as removed.
                dvTbfileInfoOld.RowFilter = "DisplayType not in (-1,12,18)";
                foreach (DataRowView drvo in dvTbfileInfoOld)
                {
                    //删除
                    byte[] btta = drvo["BinFile"] as byte[];
                    // A leftover old row with empty content is reported as 删除 only when the new
                    // side has no row of the same name and type, which excludes those kept by the
                    // empty-content branch. A leftover with content is reported unless its type is
                    // "10".
                    if (btta == null || btta.Length == 0)
                    {
                        dvTbfileTO.RowFilter = "RealName='" + drvo["RealName"].ToString().Replace("'", "''") + "' and DisplayType='" + drvo["DisplayType"].ToString() + "'";
                        if (dvTbfileTO.Count == 0)
                        {
                            AddValueToDT(memtbfileinfo, new object[]{drvo["FileCatalog"], 
                                                                        drvo["RealName"], 
                                                                        drvo["DisplayType"], 
                                                                        "删除" ,
                                                                        true});
                        }
                    }
                    else if (drvo["DisplayType"].ToString() != "10")
                    {
                        AddValueToDT(memtbfileinfo, new object[]{drvo["FileCatalog"], 
                                                                        drvo["RealName"], 
                                                                        drvo["DisplayType"], 
                                                                        "删除" ,
                                                                        true});
                    }
                }

                // This pass must finish before the DisplayType 23 pass below, which reads the
                // NeedChange values set here. Only rows still 不变 are rechecked. The SMJ.xml
                // section for the row's FileCatalog is extracted on both sides, and when
                // CompareXML2 returns true the row becomes 修改.
                DataRow[] drsms = memtbfileinfo.Select("DisplayType in (24,23,5,6,7,14)");//顺序不能颠倒
                foreach (DataRow drsm in drsms)
                {
                    if (drsm["ChangeDesc"].ToString() == "不变")
                    {
                        //把原来的SMJ.xml里面的符合范本号的提取出来，进行对比
                        string SMJPath = ComFunction.GetSMJFilePath(TBContext.TemplateTmpPath + "ZB\\SMJ.xml", TBContext.ProjectFileInfo.PbzbPath, drsm["FileCatalog"].ToString());
                        string SMJPath2 = ComFunction.GetSMJFilePath(dyFileInfo.TmpPath + "\\ZB\\SMJ.xml", dyFileInfo.TmpPath + "\\ZB\\PBZB.xml", drsm["FileCatalog"].ToString());
                        if (ComFunction.CompareXML2(SMJPath, SMJPath2))
                        {
                            drsm["ChangeDesc"] = "修改";
                            drsm["NeedChange"] = true;
                        }
                    }
                }
                DataRow[] drszs = memtbfileinfo.Select("DisplayType in (23)");//顺序不能颠倒
                foreach (DataRow drsm in drszs)
                {
                    //计算总章数据如果未变化，根据章的分析结果更改
                    if (drsm["ChangeDesc"].ToString() == "不变")
                    {
                        // A type-23 row still 不变 becomes 修改 when any type-24 row whose FileCatalog
                        // begins with its own is flagged. Example: a type-23 row "03" is changed
                        // by a type-24 row "0305" whose NeedChange is "True".
                        DataRow[] drszhangs = memtbfileinfo.Select("FileCatalog like '" + drsm["FileCatalog"].ToString() + "%' and DisplayType in (24)");

                        foreach (DataRow drz in drszhangs)
                        {
                            if(drz["NeedChange"].ToString()=="True")
                            {
                                drsm["ChangeDesc"] = "修改";
                                drsm["NeedChange"] = true;
                                break;
                            }
                        }
                    }
                }
                //对比其它附件
                dvTbfileInfoOld = zbFileInfoNew.GetTBFileTenderOther();
                // Other attachments pair on RealName only and are all recorded with DisplayType
                // "10". Paired old rows are deleted as in the first comparison.
                dvTbfileTO = dyFileInfo.GetTBFileTenderOther();
                foreach (DataRowView drvo in dvTbfileTO)
                {
                    dvTbfileInfoOld.RowFilter = "RealName='" + drvo["RealName"].ToString().Replace("'", "''") + "'";
                    byte[] btta = drvo["BinFile"] as byte[];
                    if (dvTbfileInfoOld.Count > 0)
                    {
                        byte[] bttb = dvTbfileInfoOld[0]["BinFile"] as byte[];
                        dvTbfileInfoOld[0].Delete();
                        if (ComFunction.ComparyBinFile(bttb, btta))
                        {
                            AddValueToDT(memtbfileinfo, new object[]{ drvo["FileCatalog"], 
                                                                        drvo["RealName"], 
                                                                        "10", 
                                                                        "不变",
                                                                        false });
                        }
                        else
                        {
                            AddValueToDT(memtbfileinfo, new object[]{ drvo["FileCatalog"], 
                                                                        drvo["RealName"], 
                                                                        "10",
                                                                         "修改",
                                                                        true });
                        }
                    }
                    else
                    {
                        AddValueToDT(memtbfileinfo, new object[]{drvo["FileCatalog"], 
                                                                        drvo["RealName"], 
                                                                        "10", 
                                                                        "新增",
                                                                        true});
                    }
                }
                // Clearing the filter exposes every undeleted old attachment, and each is reported
                // as 删除 with no content check.
                dvTbfileInfoOld.RowFilter = "";
                foreach (DataRowView drvo in dvTbfileInfoOld)
                {
                    //删除
                    AddValueToDT(memtbfileinfo, new object[]{drvo["FileCatalog"], 
                                                                        drvo["RealName"], 
                                                                        "10", 
                                                                        "删除",
                                                                        true});
                }
                //对比答疑文件
                string path1 = dyFileInfo.TmpPath + "\\ZB\\EcoMain.xml";
                // The comparison defaults to the two EcoMain.xml files. Before path2 is read, the
                // PBZB file is unpacked again into TemplateTmpPath, with its ZB folder created if
                // missing.
                zbFileInfoNew.TmpPath = this.TBContext.TemplateTmpPath;
                if (!Directory.Exists(zbFileInfoNew.TmpPath + "ZB"))
                {
                    Directory.CreateDirectory(zbFileInfoNew.TmpPath + "ZB");
                }
                zbFileInfoNew.SpearetePBZB(TBContext.ProjectFileInfo.PbzbPath);
                string path2 = TBContext.TemplateTmpPath + "ZB\\EcoMain.xml";
                DataView dvDYOld = dyFileInfo.GetZBFileTender();
                dvDYOld.RowFilter = "FileType='911'";
                DataView dvDYNew = zbFileInfoNew.GetZBFileTender();
                dvDYNew.RowFilter = "FileType='911'";
                // When both sides have a FileType 911 file, path2 becomes the project's 911 file
                // for the highest ZBDYTimes found in TBFiles.
                if (dvDYOld.Count > 0 && dvDYNew.Count > 0)
                {
                    //如果有旧答疑文件，则取旧答疑文件中的项目总体设计，不然可能会造成Hash值对比不一致
                    path1 = dyFileInfo.TmpPath + "\\ZB\\" + dvDYOld[0]["FileName"].ToString();

                    int maxDyTimes = TBContext.ProjectFileInfo.ExecuteToInt("select max(ZBDYTimes) from TBFiles");
                    string outName = "";
                    path2 = TBContext.ProjectFileInfo.GetFilePathByFileType("911", out outName, maxDyTimes);
                }

                string htmlhs2 = FileOpi.HashFile(path2);
                string htmlhs1 = FileOpi.HashFile(path1);
                // A hash mismatch marks DisplayType 12 and 3 rows as 修改 unless they are already 删除
                // or 新增. The test is a substring check against "删除;新增", which among the four
                // change words used here matches exactly those two.
                if (htmlhs2 != htmlhs1)
                {
                    foreach (DataRow dr in memtbfileinfo.Select("DisplayType in (12,3)"))
                    {
                        if (!"删除;新增".Contains(dr["ChangeDesc"].ToString()))
                        {
                            dr["ChangeDesc"] = "修改";
                            dr["NeedChange"] = true;
                        }
                    }
                }

                //分析工程数量是否发生变化
                path1 = ComFunction.GetHWQDFilePath(dyFileInfo.TmpPath + "\\ZB\\HWQD.xml", dyFileInfo.TmpPath + "\\ZB\\PBZB.xml");
                path2 = ComFunction.GetHWQDFilePath(TBContext.TemplateTmpPath + "ZB\\HWQD.xml", TBContext.ProjectFileInfo.PbzbPath);
                string htmlhs1c = "";
                string htmlhs2c = "";
                // A path of "NoNode" leaves that side's hash empty. If both sides are "NoNode" the
                // section counts as unchanged; if only one is, it counts as changed. This pass and
                // the next overwrite 新增 and 删除 rows too.
                if (path2 != "NoNode")
                {
                    htmlhs1c = FileOpi.HashFile(path2);
                }
                if (path1 != "NoNode")
                {
                    htmlhs2c = FileOpi.HashFile(path1);
                }
                if (htmlhs1c != htmlhs2c)
                {
                    foreach (DataRow dr in memtbfileinfo.Select("DisplayType in (4)"))
                    {
                        dr["ChangeDesc"] = "修改";
                        dr["NeedChange"] = true;
                    }
                }

                // The same test is applied to the kbylb.xml sections and affects DisplayType 9 and
                // 19 rows.
                path1 = ComFunction.GetKBInfoFilePath(dyFileInfo.TmpPath + "\\ZB\\kbylb.xml", dyFileInfo.TmpPath + "\\ZB\\PBZB.xml");
                path2 = ComFunction.GetKBInfoFilePath(TBContext.TemplateTmpPath + "ZB\\kbylb.xml", TBContext.ProjectFileInfo.PbzbPath);
                htmlhs1c = "";
                htmlhs2c = "";
                if (path2 != "NoNode")
                {
                    htmlhs1c = FileOpi.HashFile(path2);
                }
                if (path1 != "NoNode")
                {
                    htmlhs2c = FileOpi.HashFile(path1);
                }
                if (htmlhs2c != htmlhs1c)
                {
                    foreach (DataRow dr in memtbfileinfo.Select("DisplayType in (9,19)"))
                    {
                        dr["ChangeDesc"] = "修改";
                        dr["NeedChange"] = true;
                    }
                }
                //分析技术标是否发生变化
                path1 = ComFunction.GetTechFilePath(dyFileInfo.TmpPath + "\\ZB\\techPFD.xml", dyFileInfo.TmpPath + "\\ZB\\PBZB.xml");
                // The technical file sections decide DisplayType 1 and 17 rows; rows already 新增 or
                // 删除 keep their word.
                path2 = ComFunction.GetTechFilePath(TBContext.TemplateTmpPath + "ZB\\techPDF.xml", TBContext.ProjectFileInfo.PbzbPath);
                htmlhs1c = "";
                htmlhs2c = "";
                if (path2 != "NoNode")
                {
                    htmlhs1c = FileOpi.HashFile(path2);
                }
                if (path1 != "NoNode")
                {
                    htmlhs2c = FileOpi.HashFile(path1);
                }
                if (htmlhs2c != htmlhs1c)
                {
                    foreach (DataRow dr in memtbfileinfo.Select("DisplayType in (1,17)"))
                    {
                        if (!"删除;新增".Contains(dr["ChangeDesc"].ToString()))
                        {
                            dr["ChangeDesc"] = "修改";
                            dr["NeedChange"] = true;
                        }
                    }
                }
                // The grid binds to the view sorted by FileCatalog. AutoGenerateColumns is false,
                // so no columns are generated from the table.
                memtbfileinfo.DefaultView.Sort = "FileCatalog";
                dataGridView1.AutoGenerateColumns = false;
                dataGridView1.DataSource = memtbfileinfo.DefaultView;
                tbfilelst = memtbfileinfo;
                // Each grid row is read through DataBoundItem, so it is checked against the sorted
                // view row it shows. Any word other than 不变 turns the row red.
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    if (((System.Data.DataRowView)(dataGridView1.Rows[i].DataBoundItem))["ChangeDesc"].ToString() != "不变")
                    {
                        dataGridView1.Rows[i].DefaultCellStyle.ForeColor = Color.Red;
                    }
                }
            }
            else
            {
                // Other regions use the base class's comparison unchanged.
                base.DYFileCompare_Load(sender, e);
            }
        }
    }
}
