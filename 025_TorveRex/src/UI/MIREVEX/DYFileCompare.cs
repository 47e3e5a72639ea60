/*
 * Builds the change list shown when a clarification file is imported. It selects the matching
 * section of the imported file, rejects it if its template code differs from the current
 * project's, and previews its FileType 107 document. It then compares each tender file row of the
 * import with the project's own tender file (the baseline) and records one row per file, marked 不变
 * (unchanged), 新增 (added), 修改 (modified) or 删除 (deleted), with a NeedChange flag. Later passes use
 * XML comparisons and whole-file hashes of the bill, goods list, survey and technical parts to
 * raise rows of certain DisplayType values to modified. The table is bound to the grid, kept in
 * the base field tbfilelst, and changed rows are drawn red.
 */
using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using TorveRex.Bizlogic.Common;
using AlvorioWinLib.Common;

using TorveRex.Bizlogic;
using TorveRex.Bizlogic.Common;
using TorveRex.Bizlogic.Export;
using TorveRex.Bizlogic.global;
using TorveRex.Bizlogic.ZBFile;
using TorveRex.Bizlogic.ImpExp;

namespace TorveRex.UI.MIREVEX
{
    //查看差异界面
    public partial class DYFileCompare : LorroLin.ViewZBFile.DYFileCompare
    {
        public override void DYFileCompare_Load(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(base.TBContext.ProjectFileInfo.CurrentProject.GCBH))
            {
                // Section codes are held in one string joined by ★, and the position of the code
                // equal to the project's GCBH goes into MultIndex; for example, 'A★B★C' with GCBH
                // 'B' gives 1. When nothing matches, or GCBH is empty, MultIndex is left as it was
                // before SeparateZBFile runs.
                string[] bdbms = base.dyFileInfo.BiaoDuanBM.Split('★');
                for (int i = 0; i < bdbms.Length; i++)
                {
                    if (bdbms[i] == base.TBContext.ProjectFileInfo.CurrentProject.GCBH)
                    {
                        base.dyFileInfo.MultIndex = i;
                        break;
                    }
                }
            }            
            base.dyFileInfo.SeparateZBFile();
            // A template mismatch closes the form and returns before any comparison is made, so no
            // list is built.
            if (base.dyFileInfo.UseZBTempCode != base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode)
            {
                MsgBox.ShowWarning("导入的答疑文件范本跟目前制作的文件范本不一致，请使用答疑文件新建！");
                this.Close();
                return;
            }
            DataView dvSms = base.dyFileInfo.GetZBFileTender();
            // If the import has no FileType 107 row, the user can stop, which closes the form, or
            // go on without a preview. Otherwise the first such file is shown from the import's ZB
            // folder.
            dvSms.RowFilter = "FileType=" + "107";
            if (dvSms.Count == 0)
            {
                if (!MsgBox.ShowQuestionYesNo("答疑文件中未找到说明文件，是否继续导入"))
                {
                    this.Close();
                    return;
                }
            }
            else
            {
                string strFilePath = base.dyFileInfo.TmpPath + "\\ZB\\" + dvSms[0]["FileName"];
                fileShowCtl1.ShowFile(strFilePath, false);
            }
            // The baseline is built from the project's PBZB path and unpacked into the template
            // temp folder, and its rows are what the import is compared against.
            ZBFileInfo pbInfo = ZBFileInfo.CreateFormPBZB(base.TBContext, base.TBContext.ProjectFileInfo.PbzbPath);
            pbInfo.TmpPath = base.TBContext.TemplateTmpPath;
            DirectoryOpi.Exists(pbInfo.TmpPath + "\\ZB", false);
            pbInfo.SpearetePBZB(base.TBContext.ProjectFileInfo.PbzbPath);

            // The columns are added without a type and so hold strings; this is why NeedChange is
            // later compared with the text "True".
            DataTable tbfilelst = new DataTable();
            tbfilelst.Columns.Add("FileCatalog");
            tbfilelst.Columns.Add("RealName");
            tbfilelst.Columns.Add("DisplayType");
            tbfilelst.Columns.Add("ChangeDesc");
            tbfilelst.Columns.Add("NeedChange");
            DataView dvPBZBFile = pbInfo.GetTBFileTender();
            DataView dvDYFile = base.dyFileInfo.GetTBFileTender();
            foreach (DataRowView drv in dvDYFile)
            {
                // A baseline row counts as the same file only when RealName, DisplayType and
                // FileCatalog all match.
                dvPBZBFile.RowFilter = "RealName='" + drv["RealName"] + "' and DisplayType='" + drv["DisplayType"] + "' and FileCatalog='" + drv["FileCatalog"] + "'";
                byte[] bInfo = drv["BinFile"] as byte[];
                // For rows whose DisplayType is not 11 and that have no binary content, only
                // presence in the baseline decides: present gives unchanged, absent gives added.
                // Such rows skip the byte comparison and leave their baseline match in the view.
                if (drv["DisplayType"].ToString() != "11")
                {
                    if (bInfo == null || bInfo.Length == 0)
                    {
                        if (dvPBZBFile.Count > 0)
                        {
                            base.AddValueToDT(tbfilelst, drv["FileCatalog"], drv["RealName"], drv["DisplayType"], "不变", false);
                        }
                        else
                        {
                            base.AddValueToDT(tbfilelst, drv["FileCatalog"], drv["RealName"], drv["DisplayType"], "新增", true);
                        }
                        continue;
                    }
                }

                if (dvPBZBFile.Count > 0)
                {
                    byte[] bInfoPB = dvPBZBFile[0]["BinFile"] as byte[];
                    // Deleting the matched baseline row drops it from the view, because a DataView
                    // shows current rows only. After the loop the view therefore holds the
                    // unmatched baseline rows plus the empty-content ones matched above.
                    dvPBZBFile[0].Delete();
                    if (ComFunction.ComparyBinFile(bInfoPB, bInfo))
                    {
                        base.AddValueToDT(tbfilelst, drv["FileCatalog"], drv["RealName"], drv["DisplayType"], "不变", false);
                    }
                    else
                    {
                        base.AddValueToDT(tbfilelst, drv["FileCatalog"], drv["RealName"], drv["DisplayType"], "修改", true);
                    }
                }
                else
                {
                    base.AddValueToDT(tbfilelst, drv["FileCatalog"], drv["RealName"], drv["DisplayType"], "新增", true);
                }
            }
            // Setting RowFilter replaces the key filter. The leftover baseline rows are scanned,
            // except those with DisplayType -1, 12 or 18.
            dvPBZBFile.RowFilter = "DisplayType not in (-1,12,18)";
            foreach (DataRowView drv in dvPBZBFile)
            {
                byte[] bInfoPB = drv["BinFile"] as byte[];//pb
                if (bInfoPB == null || bInfoPB.Length == 0)
                {
                    // An empty baseline row counts as deleted only if the import has no row with
                    // the same three keys; matched empty rows are left unreported because they
                    // were recorded as unchanged earlier.
                    dvDYFile.RowFilter = "RealName='" + drv["RealName"] + "' and DisplayType='" + drv["DisplayType"] + "' and FileCatalog='" + drv["FileCatalog"] + "'";
                    if (dvDYFile.Count == 0)
                    {
                        base.AddValueToDT(tbfilelst, drv["FileCatalog"], drv["RealName"], drv["DisplayType"], "删除", true);
                    }
                }
                else
                {
                    // Leftover baseline rows with content are reported as deleted, unless their
                    // DisplayType is 10.
                    if (!(drv["DisplayType"].ToString() == "10"))
                    {
                        base.AddValueToDT(tbfilelst, drv["FileCatalog"], drv["RealName"], drv["DisplayType"], "删除", true);
                    }
                }
            }

            //这里是计算标题问题 23是31条上面的标题
            foreach (DataRow drv in tbfilelst.Select("DisplayType in (24,23,5,6,7,14)"))
            {
                // For heading-type rows still marked unchanged, the SMJ XML file for the row's
                // FileCatalog is found on both sides. When CompareXML2 returns true, the row
                // becomes modified.
                if (drv["ChangeDesc"].ToString() == "不变")
                {
                    string fileName = ComFunction.GetSMJFilePath(base.TBContext.TemplateTmpPath + "ZB\\SMJ.xml", base.TBContext.ProjectFileInfo.PbzbPath, drv["FileCatalog"].ToString());
                    string dyFileName = ComFunction.GetSMJFilePath(base.dyFileInfo.TmpPath + "\\ZB\\SMJ.xml", base.dyFileInfo.TmpPath + "\\ZB\\PBZB.xml", drv["FileCatalog"].ToString());
                    if (ComFunction.CompareXML2(fileName, dyFileName))
                    {
                        drv["ChangeDesc"] = "修改";
                        drv["NeedChange"] = true;
                    }
                }
            }
            //解决( 这里是检测答疑的文件哪些有修改)
            foreach (DataRow drv in tbfilelst.Select("DisplayType in (23)"))
            {
                // A DisplayType 23 row still marked unchanged becomes modified if any DisplayType
                // 24 row whose FileCatalog starts with its own has NeedChange "True". For example,
                // catalog '03' is raised by a flagged type-24 row '0301'.
                if (drv["ChangeDesc"].ToString() == "不变")
                {
                    foreach (DataRow drv1 in tbfilelst.Select("FileCatalog like '" + drv["FileCatalog"] + "%' and DisplayType in (24)"))
                    {
                        if (drv1["NeedChange"].ToString() == "True")
                        {
                            drv["ChangeDesc"] = "修改";
                            drv["NeedChange"] = true;
                            break;
                        }
                    }
                }
            }
            // The second group of files is matched by RealName alone, with single quotes doubled
            // for the filter expression. Each result row is recorded with DisplayType "10", and
            // matched baseline rows are deleted from the view as before.
            dvPBZBFile = pbInfo.GetTBFileTenderOther();
            dvDYFile = base.dyFileInfo.GetTBFileTenderOther();
            foreach (DataRowView drv in dvDYFile)
            {
                dvPBZBFile.RowFilter = "RealName='" + drv["RealName"].ToString().Replace("'", "''") + "'";
                byte[] bInfo = drv["BinFile"] as byte[];
                if (dvPBZBFile.Count > 0)
                {
                    byte[] bInfoPB = dvPBZBFile[0]["BinFile"] as byte[];
                    dvPBZBFile[0].Delete();
                    if (ComFunction.ComparyBinFile(bInfoPB, bInfo))
                    {
                        base.AddValueToDT(tbfilelst, drv["FileCatalog"], drv["RealName"], "10", "不变", false);
                    }
                    else
                    {
                        base.AddValueToDT(tbfilelst, drv["FileCatalog"], drv["RealName"], "10", "修改", true);
                    }
                }
                else
                {
                    base.AddValueToDT(tbfilelst, drv["FileCatalog"], drv["RealName"], "10", "新增", true);
                }
            }
            // Once the filter is cleared, the view holds only baseline rows that no imported row
            // matched, and each is reported as deleted.
            dvPBZBFile.RowFilter = "";
            foreach (DataRowView drv in dvPBZBFile)
            {
                base.AddValueToDT(tbfilelst, drv["FileCatalog"], drv["RealName"], "10", "删除", true);
            }
            //EcoMain内部标的清单差异判断

            string newEcoMainPath = base.dyFileInfo.TmpPath + "\\ZB\\EcoMain.xml"; //清单文件
            // The baseline is unpacked again, creating the ZB folder if it is missing. This makes
            // the default old bill path point at its EcoMain.xml.
            pbInfo.TmpPath = base.TBContext.TemplateTmpPath;
            if (!Directory.Exists(pbInfo.TmpPath + "ZB"))
            {
                System.IO.Directory.CreateDirectory(pbInfo.TmpPath + "ZB");
            }
            pbInfo.SpearetePBZB(base.TBContext.ProjectFileInfo.PbzbPath);
            string oldEcoMainPath = base.TBContext.TemplateTmpPath + "ZB\\EcoMain.xml";
            DataView newDv = base.dyFileInfo.GetZBFileTender();
            newDv.RowFilter = "FileType='911'";
            DataView olDv = pbInfo.GetZBFileTender();
            olDv.RowFilter = "FileType='911'";
            // When both sides list a FileType 911 file, the import's path uses its listed file
            // name. The project's path comes from GetFilePathByFileType for the highest ZBDYTimes
            // in TBFiles.
            if (newDv.Count > 0 && olDv.Count > 0)
            {
                newEcoMainPath = base.dyFileInfo.TmpPath + "\\ZB\\" + newDv[0]["FileName"];
                int maxZBDYTimes = base.TBContext.ProjectFileInfo.ExecuteToInt("select max(ZBDYTimes) from TBFiles");

                string fileNameNotUse = "";
                oldEcoMainPath = base.TBContext.ProjectFileInfo.GetFilePathByFileType("911", out fileNameNotUse, maxZBDYTimes);
            }
            string strOldEcoMainHash = FileOpi.HashFile(oldEcoMainPath);
            string strNewEcoMainHash = FileOpi.HashFile(newEcoMainPath);
            // Any difference in the bill hashes marks every DisplayType 12 or 3 row as modified,
            // except rows already marked deleted or added.
            if (strOldEcoMainHash != strNewEcoMainHash)
            {
                foreach (DataRow drv in tbfilelst.Select("DisplayType in (12,3)"))
                {
                    if (!("删除;新增".Contains(drv["ChangeDesc"].ToString())))
                    {
                        drv["ChangeDesc"] = "修改";
                        drv["NeedChange"] = true;
                    }
                }
            }
            //EcoMain内部货物标的清单差异判断
            string strOldHW = ComFunction.GetHWQDFilePath(base.dyFileInfo.TmpPath + "\\ZB\\HWQD.xml", base.dyFileInfo.TmpPath + "\\ZB\\PBZB.xml");
            string strNewHW = ComFunction.GetHWQDFilePath(base.TBContext.TemplateTmpPath + "ZB\\HWQD.xml", base.TBContext.ProjectFileInfo.PbzbPath);
            string strOldHashHW = "";
            string strNewHashHW = "";
            // When the path is the "NoNode" marker, the hash stays empty. So if both sides lack
            // the node they compare equal, while a node on only one side counts as a difference.
            if (strNewHW != "NoNode")
            {
                strNewHashHW = FileOpi.HashFile(strNewHW);
            }
            if (strOldHW != "NoNode")
            {
                strOldHashHW = FileOpi.HashFile(strOldHW);
            }
            if (strOldHashHW != strNewHashHW)
            {
                // Unlike the other hash checks, this one also turns added rows of DisplayType 4
                // into modified; only deleted rows keep their label.
                foreach (DataRow drv in tbfilelst.Select("DisplayType in (4) and ChangeDesc <> '删除'"))
                {
                    drv["ChangeDesc"] = "修改";
                    drv["NeedChange"] = true;
                }
            }

            //EcoMain内部勘探
            string strOldKB = ComFunction.GetKBInfoFilePath(base.dyFileInfo.TmpPath + "\\ZB\\kbylb.xml", base.dyFileInfo.TmpPath + "\\ZB\\PBZB.xml");
            string strNewKB = ComFunction.GetKBInfoFilePath(base.TBContext.TemplateTmpPath + "ZB\\kbylb.xml", base.TBContext.ProjectFileInfo.PbzbPath);
            string strOldHashKB = "";
            string strNewHashKB = "";
            // The same hashing rule applies to the survey file, and a difference affects
            // DisplayType 9 and 19 rows that are not already added or deleted.
            if (strNewKB != "NoNode")
            {
                strNewHashKB = FileOpi.HashFile(strNewKB);
            }
            if (strOldKB != "NoNode")
            {
                strOldHashKB = FileOpi.HashFile(strOldKB);
            }
            if (strOldHashKB != strNewHashKB)
            {
                foreach (DataRow drv in tbfilelst.Select("DisplayType in (9,19)"))
                {
                    if (!("删除;新增".Contains(drv["ChangeDesc"].ToString())))
                    {
                        drv["ChangeDesc"] = "修改";
                        drv["NeedChange"] = true;
                    }
                }
            }

            string oldTechRange = ComFunction.GetTechFilePath(base.dyFileInfo.TmpPath + "\\ZB\\techPFD.xml", base.dyFileInfo.TmpPath + "\\ZB\\PBZB.xml");
            string newTechRange = ComFunction.GetTechFilePath(base.TBContext.TemplateTmpPath + "ZB\\techPDF.xml", base.TBContext.ProjectFileInfo.PbzbPath);
            string strOldTechRangeHash = "";
            string strNewTechRangeHash = "";
            // The same rule applies to the technical file, and a difference affects DisplayType 1
            // and 17 rows that are not already added or deleted.
            if (oldTechRange != "NoNode")
            {
                strOldTechRangeHash = FileOpi.HashFile(oldTechRange);
            }
            if (newTechRange != "NoNode")
            {
                strNewTechRangeHash = FileOpi.HashFile(newTechRange);
            }
            if (strNewTechRangeHash != strOldTechRangeHash)
            {
                foreach (DataRow drv in tbfilelst.Select("DisplayType in (1,17)"))
                {
                    if (!("删除;新增".Contains(drv["ChangeDesc"].ToString())))
                    {
                        drv["ChangeDesc"] = "修改";
                        drv["NeedChange"] = true;
                    }
                }
            }

            dataGridView1.AutoGenerateColumns = false;
            // Columns are not generated automatically, so the grid shows only its own columns.
            // These are bound to the view that TransformationDV returns for FileCatalog.
            dataGridView1.DataSource = ComFunction.TransformationDV(tbfilelst.DefaultView, "FileCatalog");

            // The finished table is kept on the base class after binding, so later steps there can
            // read the final labels and flags.
            base.tbfilelst = tbfilelst;

            // Each grid row's label is read from its bound DataRowView, so the colouring follows
            // the grid's row order and not the table's.
            for (int i = 0; i < dataGridView1.Rows.Count; i++)
            {
                if ((dataGridView1.Rows[i].DataBoundItem as DataRowView)["ChangeDesc"].ToString() != "不变")
                {
                    dataGridView1.Rows[i].DefaultCellStyle.ForeColor = Color.Red;
                }
            }

        }
    }
}
