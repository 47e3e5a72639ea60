/*
 * Compares a loaded clarification file with the project's current bid package and lists each file
 * as unchanged, added, modified or deleted. On load it picks the section index and checks the
 * template code. It then separates both packages and matches their tender files and other files,
 * comparing bytes. A matched row is deleted from the current package's view, so whatever remains
 * afterwards is reported as deleted. Later passes turn rows into modified when shared parts (SMJ,
 * EcoMain, HWQD, kbylb, tech, fxbj) differ between the two sides. The list is then bound to the
 * grid, and the clarification's explanation document is displayed.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Alvorio.Data;
using TorveRex.Data;

using TorveRex.Bizlogic;
using TorveRex.Bizlogic.@global;
using TorveRex.Bizlogic.Common;
using Alvorio.CtlSkin.Controls;
using TorveRex.Data.Oracle;
using TorveRex.UI.GenBiaoShu;
using LorroLin.ViewZBFile;
using LorroLin;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace TorveRex.UI.SelriRex
{
    public class DYFileCompare : LorroLin.ViewZBFile.DYFileCompare
    {
        public override void DYFileCompare_Load(object sender, EventArgs e)
        {
            //判断招标分包号
            #region 判断招标分包号和标段编码
            if (!string.IsNullOrEmpty(TBContext.ProjectFileInfo.CurrentProject.GCBH))
            {
                // BiaoDuanBM holds section codes joined by '★', and the position of the project's
                // GCBH becomes MultIndex: "A★B★C" with GCBH "B" gives 1. With no match, MultIndex
                // keeps its previous value; either way it is set before SeparateZBFile is called.
                string[] BDBM = dyFileInfo.BiaoDuanBM.Split(new char[] { '★' });
                for (int i = 0; i < BDBM.Length; i++)
                {
                    if (BDBM[i] == TBContext.ProjectFileInfo.CurrentProject.GCBH)
                    {
                        dyFileInfo.MultIndex = i;
                        break;
                    }
                }
            }
            #endregion
            dyFileInfo.SeparateZBFile();
            // A clarification built on a different template is not compared at all; the form
            // closes first.
            if (dyFileInfo.UseZBTempCode != TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode)
            {
                MsgBoxA.ShowWarning("导入的答疑文件范本跟目前制作的文件范本不一致，请使用答疑文件新建！");
                Close();
                return;
            }

            DataView dyZBFiles = dyFileInfo.GetZBFileTender();
            // FileType 107 rows are the explanation documents. The view is kept, and its first row
            // is displayed at the end of loading.
            dyZBFiles.RowFilter = "FileType=107";
            if (dyZBFiles.Count == 0 && !MsgBoxA.ShowQuestionYesNo("答疑文件中未找到说明文件，是否继续导入"))
            {
                Close();
                return;
            }
            // The current package is loaded from the project's PbzbPath and separated with TmpPath
            // set to the template temp folder, so its parts can be compared with the
            // clarification's.
            ZBFileInfo pbzbfileInfo = ZBFileInfo.CreateFormPBZB(TBContext, TBContext.ProjectFileInfo.PbzbPath);
            pbzbfileInfo.TmpPath = TBContext.TemplateTmpPath;
            DirectoryOpi.Exists(pbzbfileInfo.TmpPath + "\\ZB", false);
            pbzbfileInfo.SpearetePBZB(TBContext.ProjectFileInfo.PbzbPath);



            // These columns have no type, so every value is stored as a string; a NeedChange of
            // true becomes "True", which the later checks compare against.
            DataTable tbfilelst = new DataTable();
            tbfilelst.Columns.Add("FileCatalog");
            tbfilelst.Columns.Add("RealName");
            tbfilelst.Columns.Add("DisplayType");
            tbfilelst.Columns.Add("ChangeDesc");
            tbfilelst.Columns.Add("NeedChange");


            DataView pz_tbzb = pbzbfileInfo.GetTBFileTender();
            DataView dy_tbzb = dyFileInfo.GetTBFileTender();

            foreach (DataRowView item in dy_tbzb)
            {
                // A clarification row matches a current row only when RealName, DisplayType and
                // FileCatalog are all equal.
                pz_tbzb.RowFilter = "RealName='" + item["RealName"].ToString() + "' and DisplayType='" + item["DisplayType"].ToString() + "' and FileCatalog='" + item["FileCatalog"].ToString() + "'";

                Byte[] bytItem = item["BinFile"] as Byte[];

                // Except for DisplayType 11, a clarification row without bytes is unchanged if the
                // current package has the same entry and added otherwise. In that case the
                // matching current row is not removed from the view.
                if (item["DisplayType"].ToString() != "11")
                {
                    if (bytItem == null || bytItem.Length == 0)
                    {
                        if (pz_tbzb.Count > 0)
                        {
                            AddValueToDT(tbfilelst, new object[] { item["FileCatalog"], item["RealName"], item["DisplayType"], "不变", false });
                            continue;
                        }
                        else
                        {
                            AddValueToDT(tbfilelst, new object[] { item["FileCatalog"], item["RealName"], item["DisplayType"], "新增", true });
                        }
                        continue;
                    }
                }
                if (pz_tbzb.Count > 0)
                {
                    Byte[] bytDy = pz_tbzb[0]["BinFile"] as Byte[];
                    // Deleting the matched current row hides it from the view, so after the loop
                    // the view holds only current rows without a counterpart.
                    pz_tbzb[0].Delete();
                    if (ComFunction.ComparyBinFile(bytDy, bytItem))
                    {
                        AddValueToDT(tbfilelst, new object[] { item["FileCatalog"], item["RealName"], item["DisplayType"], "不变", false });
                    }
                    else
                    {
                        AddValueToDT(tbfilelst, new object[] { item["FileCatalog"], item["RealName"], item["DisplayType"], "修改", true });
                    }
                }
                else
                {
                    AddValueToDT(tbfilelst, new object[] { item["FileCatalog"], item["RealName"], item["DisplayType"], "新增", true });
                }
            }

            // Rows of DisplayType -1, 12 and 18 are never reported as deleted.
            pz_tbzb.RowFilter = "DisplayType not in (-1,12,18)";
            foreach (DataRowView item in pz_tbzb)
            {
                Byte[] bytDy = item["BinFile"] as Byte[];
                // Rows without bytes were not removed by the first loop, so they are looked up in
                // the clarification again and reported as deleted only if absent there.
                // DisplayType 10 rows with bytes are never reported here.
                if (bytDy == null || bytDy.Length == 0)
                {
                    dy_tbzb.RowFilter = "RealName='" + item["RealName"].ToString() + "' and DisplayType='" + item["DisplayType"].ToString() + "' and FileCatalog='" + item["FileCatalog"].ToString() + "'";
                    if (dy_tbzb.Count == 0)
                    {
                        AddValueToDT(tbfilelst, new object[] { item["FileCatalog"], item["RealName"], item["DisplayType"], "删除", true });
                    }
                }
                else if (item["DisplayType"].ToString() == "10")
                {

                }
                else
                {
                    AddValueToDT(tbfilelst, new object[] { item["FileCatalog"], item["RealName"], item["DisplayType"], "删除", true });
                }
            }

            //修改投标花名册的比较
            foreach (DataRow item in tbfilelst.Select("DisplayType in (24,23,5,6,7,14)"))
            {
                if (item["ChangeDesc"].ToString() == "不变")
                {
                    string PZSMJIDXPath = ComFunction.GetSMJFilePath(TBContext.TemplateTmpPath + "ZB\\SMJ.xml", TBContext.ProjectFileInfo.PbzbPath, item["FileCatalog"].ToString());
                    string DYSMJIDXPath = ComFunction.GetSMJFilePath(dyFileInfo.TmpPath + "\\ZB\\SMJ.xml", dyFileInfo.TmpPath + "\\ZB\\PBZB.xml", item["FileCatalog"].ToString());
                    if (ComFunction.CompareXML2(PZSMJIDXPath, DYSMJIDXPath))
                    {
                        item["ChangeDesc"] = "修改";
                        item["NeedChange"] = true;
                    }
                }
            }

            // A DisplayType 23 row becomes modified when any DisplayType 24 row whose catalog
            // starts with its own needs change: parent "02" picks this up from a changed child
            // "0203".
            foreach (DataRow item in tbfilelst.Select("DisplayType in (23)"))
            {
                if (item["ChangeDesc"].ToString() == "不变")
                {
                    foreach (DataRow row in tbfilelst.Select("FileCatalog like '" + item["FileCatalog"].ToString() + "%' and DisplayType in (24)"))
                    {
                        if (row["NeedChange"].ToString() == "True")
                        {
                            item["ChangeDesc"] = "修改";
                            item["NeedChange"] = true;
                            break;
                        }
                    }
                }
            }


            // Other files are matched by RealName alone, with single quotes doubled so a name
            // containing one stays a valid filter literal. They are all listed under DisplayType
            // "10".
            pz_tbzb = pbzbfileInfo.GetTBFileTenderOther();
            dy_tbzb = dyFileInfo.GetTBFileTenderOther();


            foreach (DataRowView item in dy_tbzb)
            {
                pz_tbzb.RowFilter = "RealName='" + item["RealName"].ToString().Replace("'", "''") + "'";
                Byte[] bytItem = item["BinFile"] as Byte[];
                if (pz_tbzb.Count > 0)
                {
                    Byte[] bytDy = pz_tbzb[0]["BinFile"] as Byte[];
                    pz_tbzb[0].Delete();
                    if (ComFunction.ComparyBinFile(bytDy, bytItem))
                    {
                        AddValueToDT(tbfilelst, new object[] { item["FileCatalog"], item["RealName"], "10", "不变", false });
                    }
                    else
                    {
                        AddValueToDT(tbfilelst, new object[] { item["FileCatalog"], item["RealName"], "10", "修改", true });
                    }
                }
                else
                {
                    AddValueToDT(tbfilelst, new object[] { item["FileCatalog"], item["RealName"], "10", "新增", true });
                }
            }

            // Clearing the filter leaves only the current rows not deleted in the loop above, and
            // each of them is reported as deleted.
            pz_tbzb.RowFilter = "";
            foreach (DataRowView item in pz_tbzb)
            {
                AddValueToDT(tbfilelst, new object[] { item["FileCatalog"], item["RealName"], "10", "删除", true });
            }


            // These paths are the defaults used when either side lacks a FileType 911 entry; the
            // current package is separated again into TemplateTmpPath first.
            string DYEcoMaimPath = dyFileInfo.TmpPath + "\\ZB\\EcoMain.xml";

            pbzbfileInfo.TmpPath = TBContext.TemplateTmpPath;
            if (!System.IO.Directory.Exists(pbzbfileInfo.TmpPath + "ZB"))
            {
                System.IO.Directory.CreateDirectory(pbzbfileInfo.TmpPath + "ZB");
            }
            pbzbfileInfo.SpearetePBZB(TBContext.ProjectFileInfo.PbzbPath);
            string PZEcoMaimPath = TBContext.TemplateTmpPath + "ZB\\EcoMain.xml";


            DataView dyecomain = dyFileInfo.GetZBFileTender();
            dyecomain.RowFilter = "FileType='911'";
            DataView pzecomain = pbzbfileInfo.GetZBFileTender();
            pzecomain.RowFilter = "FileType='911'";

            // When both sides list a FileType 911 file, the comparison uses the clarification's
            // named file and the project's stored file for the highest ZBDYTimes instead.
            if (dyecomain.Count > 0 && pzecomain.Count > 0)
            {
                DYEcoMaimPath = dyFileInfo.TmpPath + "\\ZB\\" + dyecomain[0]["FileName"].ToString();
                int ZBDYTimes = TBContext.ProjectFileInfo.ExecuteToInt("select max(ZBDYTimes) from TBFiles");
                string strFilePath = "";
                PZEcoMaimPath = TBContext.ProjectFileInfo.GetFilePathByFileType("911", out strFilePath, ZBDYTimes);
            }

            string PZEcoMaimHash = FileOpi.HashFile(PZEcoMaimPath);
            string DYEcoMaimHash = FileOpi.HashFile(DYEcoMaimPath);
            // A different EcoMain hash marks DisplayType 12 and 3 rows modified. The Contains call
            // is a substring test on the joined added and deleted labels, and the unchanged and
            // modified labels do not occur in it. So only added and deleted rows keep their label.
            if (PZEcoMaimHash != DYEcoMaimHash)
            {
                foreach (DataRow item in tbfilelst.Select("DisplayType in (12,3)"))
                {
                    if (!"删除;新增".Contains(item["ChangeDesc"].ToString()))
                    {
                        item["ChangeDesc"] = "修改";
                        item["NeedChange"] = true;
                    }
                }
            }


            string PZHWQDPath = ComFunction.GetHWQDFilePath(dyFileInfo.TmpPath + "\\ZB\\HWQD.xml", dyFileInfo.TmpPath + "\\ZB\\PBZB.xml");
            string DYHWQDPath = ComFunction.GetHWQDFilePath(TBContext.TemplateTmpPath + "ZB\\HWQD.xml", TBContext.ProjectFileInfo.PbzbPath);

            string PZHWQDHash = "";
            string DYHWQDHash = "";
            // A path of "NoNode" leaves that side's hash empty, so two missing parts count as
            // equal and one missing part counts as a change.
            if (DYHWQDPath != "NoNode")
            {
                PZHWQDHash = FileOpi.HashFile(DYHWQDPath);
            }
            if (PZHWQDPath != "NoNode")
            {
                DYHWQDHash = FileOpi.HashFile(PZHWQDPath);
            }

            if (PZHWQDHash != DYHWQDHash)
            {
                // Unlike the other passes, this one does not spare added or deleted rows: every
                // DisplayType 4 row becomes modified.
                foreach (DataRow item in tbfilelst.Select("DisplayType in (4)"))
                {
                    item["ChangeDesc"] = "修改";
                    item["NeedChange"] = true;
                }
            }

            string PZKBPath = ComFunction.GetKBInfoFilePath(dyFileInfo.TmpPath + "\\ZB\\kbylb.xml", dyFileInfo.TmpPath + "\\ZB\\PBZB.xml");
            string DYKBPath = ComFunction.GetKBInfoFilePath(TBContext.TemplateTmpPath + "ZB\\kbylb.xml", TBContext.ProjectFileInfo.PbzbPath);

            string PZKBHash = "";
            string DYKBHash = "";
            if (DYKBPath != "NoNode")
            {
                PZKBHash = FileOpi.HashFile(DYKBPath);
            }
            if (PZKBPath != "NoNode")
            {
                DYKBHash = FileOpi.HashFile(PZKBPath);
            }

            // The same NoNode handling applies here; a difference marks DisplayType 9 and 19 rows
            // modified, leaving added and deleted ones as they are.
            if (PZKBHash != DYKBHash)
            {
                foreach (DataRow item in tbfilelst.Select("DisplayType in (9,19)"))
                {
                    if (!"删除;新增".Contains(item["ChangeDesc"].ToString()))
                    {
                        item["ChangeDesc"] = "修改";
                        item["NeedChange"] = true;
                    }
                }
            }

            string PZTechPath = ComFunction.GetTechFilePath(dyFileInfo.TmpPath + "\\ZB\\techPFD.xml", dyFileInfo.TmpPath + "\\ZB\\PBZB.xml");
            string DYTechPath = ComFunction.GetTechFilePath(TBContext.TemplateTmpPath + "ZB\\techPDF.xml", TBContext.ProjectFileInfo.PbzbPath);

            string PZTechHash = "";
            string DYTechHash = "";
            if (DYTechPath != "NoNode")
            {
                PZTechHash = FileOpi.HashFile(DYTechPath);
            }
            if (PZTechPath != "NoNode")
            {
                DYTechHash = FileOpi.HashFile(PZTechPath);
            }
            // A technical-part difference marks DisplayType 1 and 17 rows modified, again sparing
            // added and deleted rows.
            if (DYTechHash != PZTechHash)
            {
                foreach (DataRow item in tbfilelst.Select("DisplayType in (1,17)"))
                {
                    if (!"删除;新增".Contains(item["ChangeDesc"].ToString()))
                    {
                        item["ChangeDesc"] = "修改";
                        item["NeedChange"] = true;
                    }
                }
            }

            //分项报价表
            string DYFxbjPath = TBContext.TemplateTmpPath + "fxbj.xml";
            // The project's stored FileType 369 file for the highest ZBDYTimes replaces any
            // fxbj.xml in the temp folder. When nothing is stored, no file is written, and a file
            // already there is what gets hashed.
            int maxZBDYTimes = TBContext.ProjectFileInfo.ExecuteToInt("select max(ZBDYTimes) from TBFiles");
            Byte[] bytXML = TBContext.ProjectFileInfo.GetFileByFileType("369", maxZBDYTimes);
            if (bytXML != null && bytXML.Length > 0)
            {
                if (FileOpi.Exists(DYFxbjPath))
                {
                    FileOpi.Delete(DYFxbjPath);
                }
                WriteByteToFile(bytXML, DYFxbjPath);
            }
            string PZFxbjPath = "";
            string DYFxbjHash = "";
            if (FileOpi.Exists(DYFxbjPath))
            {
                PZFxbjPath = FileOpi.HashFile(DYFxbjPath);
            }
            if (FileOpi.Exists(dyFileInfo.TmpPath + "\\ZB\\fxbj.xml"))
            {
                DYFxbjHash = FileOpi.HashFile(dyFileInfo.TmpPath + "\\ZB\\fxbj.xml");
            }
            // If neither side has fxbj.xml, both hashes stay empty and equal. Otherwise a
            // difference marks DisplayType 72 rows modified unless they are added or deleted.
            if (DYFxbjHash != PZFxbjPath)
            {
                foreach (DataRow item in tbfilelst.Select("DisplayType in (72)"))
                {
                    if (!"删除;新增".Contains(item["ChangeDesc"].ToString()))
                    {
                        item["ChangeDesc"] = "修改";
                        item["NeedChange"] = true;
                    }
                }
            }


            // The list is passed through ComFunction.TransformationDV keyed on FileCatalog. The
            // returned table replaces the local one and is both bound to the grid and kept in the
            // field.
            tbfilelst = ComFunction.TransformationDV(tbfilelst.DefaultView, "FileCatalog").Table;

            dataGridView1.AutoGenerateColumns = false;
            dataGridView1.DataSource = tbfilelst.DefaultView;
            this.tbfilelst = tbfilelst;

            // Rows other than unchanged are shown in red, and their fourth cell, a checkbox, is
            // made read-only so the user cannot alter it.
            for (int i = 0; i < dataGridView1.Rows.Count; i++)
            {
                if (((DataRowView)dataGridView1.Rows[i].DataBoundItem)["ChangeDesc"].ToString() != "不变")
                {
                    dataGridView1.Rows[i].DefaultCellStyle.ForeColor = Color.Red;
                    ((DataGridViewCheckBoxCell)dataGridView1.Rows[i].Cells[3]).ReadOnly = true;
                }
            }

            if (dyZBFiles.Count > 0)
            {
                string FilePath = dyFileInfo.TmpPath + "\\ZB\\" + dyZBFiles[0]["FileName"].ToString();
                // Without a SignatureType on the explanation file, the open type comes from the
                // scan-code and H5 settings; otherwise the SignatureType value itself is used.
                if (string.IsNullOrEmpty(dyZBFiles[0]["SignatureType"].ToString()))
                {
                    this.TBContext.BasicDB.PdfOpenType = TBContext.IsScanCode && TBContext.IsShowH5 ? TBContext.BasicDB.BZT_PdfOpenType : TBContext.BasicDB.OrgPdfOpenType;
                }
                else
                {
                    this.TBContext.BasicDB.PdfOpenType = dyZBFiles[0]["SignatureType"].ToString();
                }
                fileShowCtl1.ShowFile(FilePath, false);
            }
        }

        /// <summary>
        /// Writes the whole array to fileName and returns true, or false on any exception. A null
        /// array throws inside the try after the file has been created, leaving it empty and
        /// returning false.
        /// </summary>
        public static bool WriteByteToFile(byte[] pReadByte, string fileName)
        {
            FileStream pFileStream = null;
            try
            {
                // Create truncates an existing file, so no old bytes remain after the written
                // data.
                pFileStream = new FileStream(fileName, FileMode.Create);
                pFileStream.Write(pReadByte, 0, pReadByte.Length);
            }
            catch
            {
                return false;
            }
            finally
            {
                if (pFileStream != null)
                    pFileStream.Close();
            }
            return true;
        }
    }
}
