/*
 * On load, compares the incoming package in dyFileInfo with the current project's package from
 * PbzbPath. It fills a grid with one row per file marked 不变, 新增, 修改 or 删除, with NeedChange true
 * for every mark except 不变. Files are first matched by catalog, name and display type and compared
 * byte for byte; the "other" files are then matched by name alone. After that, hashes of several
 * companion files can switch rows of chosen display types to 修改. The form closes early when the
 * template codes differ, or when the user declines to continue without a file of type 107;
 * otherwise that file is shown in fileShowCtl1.
 */
using System;
using System.Windows.Forms;
using DSkin.Controls;
using Alvorio.ZTB.QingBiao;
using TorveRex.Bizlogic.Common;
using System.Data;
using AlvorioWinLib.Common;
using TorveRex.UI;
using TalreNex.Controls;
using Alvorio.Data;
using static TorveRex.Bizlogic.Golobal;
using System.IO;
using TorveRex.UI.ImportBiaoduan;
using TorveRex.UI.WordShow;
using TorveRex.Bizlogic;

namespace TorveRex.UI.IxnoRel
{
    public class DYFileCompare : LorroLin.ViewZBFile.DYFileCompare
    {
        public override void DYFileCompare_Load(object sender, EventArgs e)
        {
            tabControl_SelectedIndexChanged(null, null);
            // When the project has a GCBH, its position in the '★'-separated BiaoDuanBM list
            // becomes MultIndex before SeparateZBFile runs. With no match, MultIndex keeps its
            // prior value.
            if (!string.IsNullOrEmpty(TBContext.ProjectFileInfo.CurrentProject.GCBH))
            {
                string[] bds = dyFileInfo.BiaoDuanBM.Split('★');
                for (int i = 0; i < bds.Length; i++)
                {
                    if (bds[i] == TBContext.ProjectFileInfo.CurrentProject.GCBH)
                    {
                        this.dyFileInfo.MultIndex = i;
                        break;
                    }
                }
            }
            dyFileInfo.SeparateZBFile();
            if (dyFileInfo.UseZBTempCode != TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode)
            {
                MsgBox.ShowWarning("导入的答疑文件范本跟目前制作的文件范本不一致，请使用答疑文件新建！");
                this.Close();
                return;
            }
            DataView dvDyZBFile = dyFileInfo.GetZBFileTender();
            // dvDyZBFile keeps this filter. It decides both whether to ask about continuing and
            // which file is shown at the end.
            dvDyZBFile.RowFilter = "FileType=107";
            if (dvDyZBFile.Count == 0)
            {
                if (!MsgBox.ShowQuestionYesNo("答疑文件中未找到说明文件(如有疑问，请联系招标代理)，是否继续导入？"))
                {
                    this.Close();
                    return;
                }
            }
            // An object for the original package is created from PbzbPath, given TemplateTmpPath
            // as its work folder and split there with SpearetePBZB, so both sides are read through
            // the same calls.
            TorveRex.Bizlogic.@global.ZBFileInfo orignalzbinfo = TorveRex.Bizlogic.@global.ZBFileInfo.CreateFormPBZB(TBContext, TBContext.ProjectFileInfo.PbzbPath);
            orignalzbinfo.TmpPath = TBContext.TemplateTmpPath;
            DirectoryOpi.Exists(orignalzbinfo.TmpPath + "\\ZB");
            orignalzbinfo.SpearetePBZB(TBContext.ProjectFileInfo.PbzbPath);
            dt = new DataTable();
            dt.Columns.Add("FileCatalog");
            dt.Columns.Add("RealName");
            dt.Columns.Add("DisplayType");
            dt.Columns.Add("ChangeDesc");
            // All columns are untyped strings, so NeedChange holds the text "True" or "False" once
            // a bool is stored. The type 23 pass below relies on this.
            dt.Columns.Add("NeedChange");
            DataView dvOrignalZB = orignalzbinfo.GetTBFileTender();
            DataView dvDy = dyFileInfo.GetTBFileTender();
            foreach (DataRowView drv in dvDy)
            {
                dvOrignalZB.RowFilter = "RealName='" + drv["RealName"] + "' and DisplayType='" + drv["DisplayType"] + "' and FileCatalog='" + drv["FileCatalog"] + "'";
                byte[] buffer = drv["BinFile"] as byte[];
                // Except for display type 11, an incoming entry with no bytes is not compared. It
                // is 不变 when the original has a matching row and 新增 otherwise, and the original
                // row is left in the view.
                if (drv["DisplayType"].ToString() != "11")
                {
                    if (buffer == null || buffer.Length == 0)
                    {
                        if (dvOrignalZB.Count > 0)
                            AddValueToDT(dt, drv["FileCatalog"], drv["RealName"], drv["DisplayType"], "不变", false);
                        else
                            AddValueToDT(dt, drv["FileCatalog"], drv["RealName"], drv["DisplayType"], "新增", true);
                        continue;
                    }
                }
                if (dvOrignalZB.Count > 0)
                {
                    byte[] buffer1 = dvOrignalZB[0]["BinFile"] as byte[];
                    // Deleting the matched original row removes it from the view, because a
                    // DataView shows current rows only. What remains after this loop is what the
                    // incoming package lacks.
                    dvOrignalZB[0].Delete();
                    if (ComFunction.ComparyBinFile(buffer1, buffer))
                        AddValueToDT(dt, drv["FileCatalog"], drv["RealName"], drv["DisplayType"], "不变", false);
                    else
                    AddValueToDT(dt, drv["FileCatalog"], drv["RealName"], drv["DisplayType"], "修改", true);
                }
                else
                {
                    AddValueToDT(dt, drv["FileCatalog"], drv["RealName"], drv["DisplayType"], "新增", true);
                }
            }
            // Display types -1, 12 and 18 are never reported as deleted. An original with no bytes
            // is deleted only if no incoming row has the same three keys, since such matches were
            // left in the view. An original with bytes is deleted unless its type is 10.
            dvOrignalZB.RowFilter = "DisplayType not in (-1,12,18)";
            foreach (DataRowView drvOrignal in dvOrignalZB)
            {
                byte[] buffer1 = drvOrignal["BinFile"] as byte[];
                if (buffer1 == null || buffer1.Length == 0)
                {
                    dvDy.RowFilter = "RealName='" + drvOrignal["RealName"] + "' and DisplayType='" + drvOrignal["DisplayType"] + "' and FileCatalog='" + drvOrignal["FileCatalog"] + "'";
                    if (dvDy.Count == 0)
                        AddValueToDT(dt, drvOrignal["FileCatalog"], drvOrignal["RealName"], drvOrignal["DisplayType"], "删除", true);
                }
                else if (drvOrignal["DisplayType"].ToString() != "10")
                {
                    AddValueToDT(dt, drvOrignal["FileCatalog"], drvOrignal["RealName"], drvOrignal["DisplayType"], "删除", true);
                }
            }
            foreach (DataRow dr in dt.Select("DisplayType in (24,23,5,6,7,14)"))
            {
                if (dr["ChangeDesc"].ToString() == "不变")
                {
                    // For these display types, a 不变 row becomes 修改 when ComFunction.CompareXML2
                    // returns true for the two sides' SMJ file paths for the row's catalog.
                    string csmjpath = ComFunction.GetSMJFilePath(TBContext.TemplateTmpPath + "ZB\\SMJ.xml", TBContext.ProjectFileInfo.PbzbPath, dr["FileCatalog"].ToString());
                    string dysmjpath = ComFunction.GetSMJFilePath(dyFileInfo.TmpPath + "\\ZB\\SMJ.xml", dyFileInfo.TmpPath + "\\ZB\\PBZB.xml", dr["FileCatalog"].ToString());
                    if (ComFunction.CompareXML2(csmjpath, dysmjpath))
                    {
                        dr["ChangeDesc"] = "修改";
                        dr["NeedChange"] = true;
                    }
                }
            }
            // This runs after the pass above so it sees its results. A 不变 type 23 row becomes 修改
            // when any type 24 row whose FileCatalog begins with its own has NeedChange "True";
            // catalog "01" picks up "0102".
            foreach (DataRow dr in dt.Select("DisplayType in (23)"))
            {
                if (dr["ChangeDesc"].ToString() == "不变")
                {
                    foreach (DataRow drchange in dt.Select("FileCatalog like '" + dr["FileCatalog"] + "%'" + " and DisplayType in (24)"))
                    {
                        if (drchange["NeedChange"].ToString() == "True")
                        {
                            dr["ChangeDesc"] = "修改";
                            dr["NeedChange"] = true;
                            break;
                        }
                    }
                }
            }
            dvOrignalZB = orignalzbinfo.GetTBFileTenderOther();
            dvDy = dyFileInfo.GetTBFileTenderOther();
            foreach (DataRowView drv in dvDy)
            {
                // The other files are matched on RealName alone, with quotes doubled for the
                // filter, and are always listed with display type 10. Matched originals are
                // deleted from the view as above.
                dvOrignalZB.RowFilter = "RealName='" + drv["RealName"].ToString().Replace("'", "''") + "'";
                byte[] buffer = drv["BinFile"] as byte[];
                if (dvOrignalZB.Count > 0)
                {
                    byte[] buffer1 = dvOrignalZB[0]["BinFile"] as byte[];
                    dvOrignalZB[0].Delete();
                    if (ComFunction.ComparyBinFile(buffer1, buffer))
                        AddValueToDT(dt, drv["FileCatalog"], drv["RealName"], "10", "不变", false);
                    else
                        AddValueToDT(dt, drv["FileCatalog"], drv["RealName"], "10", "修改", true);
                }
                else
                {
                    AddValueToDT(dt, drv["FileCatalog"], drv["RealName"], "10", "新增", true);
                }
            }
            // Clearing the filter leaves the originals that no incoming file matched, and each is
            // reported as 删除.
            dvOrignalZB.RowFilter = "";
            foreach (DataRowView drvOrignal in dvOrignalZB)
            {
                AddValueToDT(dt, drvOrignal["FileCatalog"], drvOrignal["RealName"], "10", "删除", true);
            }
            
            string DYECOJSON = dyFileInfo.TmpPath+ "\\ZB\\EcoMain.xml";
            string CurECOJSON;
            // The original package is split again into TemplateTmpPath before its EcoMain.xml is
            // read.
            orignalzbinfo.TmpPath = TBContext.TemplateTmpPath;
            if (!System.IO.Directory.Exists(orignalzbinfo.TmpPath + "ZB"))
                System.IO.Directory.CreateDirectory(orignalzbinfo.TmpPath + "ZB");
            orignalzbinfo.SpearetePBZB(TBContext.ProjectFileInfo.PbzbPath);
            CurECOJSON = TBContext.TemplateTmpPath + "ZB\\EcoMain.xml";
            DataView dvDYTenderFile = dyFileInfo.GetZBFileTender();
            dvDYTenderFile.RowFilter = "FileType='911'";
            DataView dvCurTenderFile = orignalzbinfo.GetZBFileTender();
            dvCurTenderFile.RowFilter = "FileType='911'";
            // The tender files of type 911 are compared only when both sides have one; otherwise
            // the two EcoMain.xml files are compared.
            if (dvDYTenderFile.Count > 0 && dvCurTenderFile.Count > 0)
            {
                DYECOJSON = dyFileInfo.TmpPath + "\\ZB\\" + dvDYTenderFile[0]["FileName"];
                int times = TBContext.ProjectFileInfo.ExecuteToInt("select max(ZBDYTimes) from TBFiles", null);
                string fname;
                CurECOJSON = TBContext.ProjectFileInfo.GetFilePathByFileType("911", out fname, times);
            }
            string hashECO = FileOpi.HashFile(CurECOJSON);
            string dyhashECO = FileOpi.HashFile(DYECOJSON);
            // A different hash marks rows of display types 12 and 3 as 修改, except rows already 新增
            // or 删除. That exception is a substring test against "删除;新增".
            if (hashECO != dyhashECO)
            {
                foreach (DataRow dr in dt.Select("DisplayType in (12,3)"))
                {
                    if (!"删除;新增".Contains(dr["ChangeDesc"].ToString()))
                    {
                        dr["ChangeDesc"] = "修改";
                        dr["NeedChange"] = true;
                    }
                }
            }
            string dyHwqdPath = ComFunction.GetHWQDFilePath(dyFileInfo.TmpPath + "\\ZB\\HWQD.xml", dyFileInfo.TmpPath + "\\ZB\\PBZB.xml");
            string csHwqdPath = ComFunction.GetHWQDFilePath(TBContext.TemplateTmpPath + "ZB\\HWQD.xml", TBContext.ProjectFileInfo.PbzbPath);
            
            string hashCSHWQD = "";
            string hashDYHWQD = "";
            // A "NoNode" result leaves that hash empty, so two NoNode sides compare equal and a
            // single one counts as a change.
            if (csHwqdPath != "NoNode")
                hashCSHWQD = FileOpi.HashFile(csHwqdPath);
            if (dyHwqdPath != "NoNode")
                hashDYHWQD = FileOpi.HashFile(dyHwqdPath);
            if (hashCSHWQD != hashDYHWQD)
            {
                // Unlike the other hash checks, this one marks every type 4 row as 修改, including
                // 新增 and 删除 rows.
                foreach (DataRow dr in dt.Select("DisplayType in (4)"))
                {
                    dr["ChangeDesc"] = "修改";
                    dr["NeedChange"] = true;
                }
            }
            string dyKBInfoPath = ComFunction.GetKBInfoFilePath(dyFileInfo.TmpPath + "\\ZB\\kbylb.xml", dyFileInfo.TmpPath + "\\ZB\\PBZB.xml");
            string csKBinfoPath = ComFunction.GetKBInfoFilePath(TBContext.TemplateTmpPath + "ZB\\kbylb.xml", TBContext.ProjectFileInfo.PbzbPath);
            
            string hashCSKBInfo = "";
            string hashDYKBInfo = "";
            if (csKBinfoPath != "NoNode")
                hashCSKBInfo = FileOpi.HashFile(csKBinfoPath);
            if (dyKBInfoPath != "NoNode")
                hashDYKBInfo = FileOpi.HashFile(dyKBInfoPath);
            // The same rule applied to the kbylb files updates display types 9 and 19.
            if (hashCSKBInfo != hashDYKBInfo)
            {
                foreach (DataRow dr in dt.Select("DisplayType in (9,19)"))
                {
                    if (!"删除;新增".Contains(dr["ChangeDesc"].ToString()))
                    {
                        dr["ChangeDesc"] = "修改";
                        dr["NeedChange"] = true;
                    }
                }
            }
            string dyTechPath = ComFunction.GetTechFilePath(dyFileInfo.TmpPath + "\\ZB\\techPFD.xml", dyFileInfo.TmpPath + "\\ZB\\PBZB.xml");
            string csTechPath = ComFunction.GetTechFilePath(TBContext.TemplateTmpPath + "ZB\\techPDF.xml", TBContext.ProjectFileInfo.PbzbPath);
            string hashTech1 = "";
            string hashTech2 = "";
            if (dyTechPath != "NoNode")
                hashTech1 = FileOpi.HashFile(dyTechPath);
            if (csTechPath != "NoNode")
                hashTech2 = FileOpi.HashFile(csTechPath);
            // The same rule applied to the Tech file paths updates display types 1 and 17.
            if (hashTech1 != hashTech2)
            {
                foreach (DataRow dr in dt.Select("DisplayType in (1,17)"))
                {
                    if (!"删除;新增".Contains(dr["ChangeDesc"].ToString()))
                    {
                        dr["ChangeDesc"] = "修改";
                        dr["NeedChange"] = true;
                    }
                }
            }
            string ESignJsonPath = TBContext.TemplateTmpPath + "FXBJ.json";
            int ZBDYTimes1 = TBContext.ProjectFileInfo.ExecuteToInt("select max(ZBDYTimes) from TBFiles", null);
            // File type 369 from the latest ZBDYTimes is written to FXBJ.json in TemplateTmpPath,
            // replacing any earlier copy. Its hash is then compared with the incoming FXBJ.json. A
            // missing file hashes as empty, and a difference updates display type 72.
            byte[] data = TBContext.ProjectFileInfo.GetFileByFileType("369", ZBDYTimes1);
            if (data != null && data.Length > 0)
            {
                if (FileOpi.Exists(ESignJsonPath))
                {
                    FileOpi.Delete(ESignJsonPath);
                }
                FileOpi.WriteByteToFile(data, ESignJsonPath);
            }

            string csSMpath = "";
            string dySMPath = "";
            if (FileOpi.Exists(ESignJsonPath))
            {
                csSMpath = FileOpi.HashFile(ESignJsonPath);
            }
            if (FileOpi.Exists(dyFileInfo.TmpPath + "\\ZB\\FXBJ.json"))
            {
                dySMPath = FileOpi.HashFile(dyFileInfo.TmpPath + "\\ZB\\FXBJ.json");
            }
            if (csSMpath != dySMPath)
            {
                foreach (DataRow dr in dt.Select("DisplayType in (72)"))
                {
                    if (!"删除;新增".Contains(dr["ChangeDesc"].ToString()))
                    {
                        dr["ChangeDesc"] = "修改";
                        dr["NeedChange"] = true;
                    }
                }
            }
            // Rows are reordered by FileCatalog through ComFunction.TransformationDV. Grid columns
            // are set up before binding, AfterBindGrid runs after it, and tbfilelst keeps the same
            // table.
            dt = ComFunction.TransformationDV(dt.DefaultView, "FileCatalog").Table;
            InitGridColumns();
            gridChange.DataSource = dt.DefaultView;
            AfterBindGrid();
            tbfilelst = dt;
            ChangeChkState();
            if (dvDyZBFile.Count > 0)
            {
                string dyfilename = this.dyFileInfo.TmpPath + "\\ZB\\" + dvDyZBFile[0]["FileName"];
                // An empty SignatureType picks BZT_PdfOpenType when both IsScanCode and IsShowH5
                // are set, and OrgPdfOpenType otherwise. The global PdfOpenType is set before
                // ShowFile opens the file.
                if (string.IsNullOrEmpty(dvDyZBFile[0]["SignatureType"].ToString()))
                {
                    TBContext.BasicDB.PdfOpenType = TBContext.IsScanCode && TBContext.IsShowH5 ? TBContext.BasicDB.BZT_PdfOpenType : TBContext.BasicDB.OrgPdfOpenType;
                }

                else
                {
                    TBContext.BasicDB.PdfOpenType = dvDyZBFile[0]["SignatureType"].ToString();
                }
                fileShowCtl1.ShowFile(dyfilename, false, "");
            }
        }
    }
}
