/*
 * Two form subclasses. DYFileCompare, when it loads, splits an imported package held in dyFileInfo
 * and rebuilds the project's own package from PbzbPath into pbfilecmp. It then fills an in-memory
 * table with rows marked 不变 (unchanged), 新增 (added), 修改 (modified) or 删除 (deleted), each with a
 * NeedChange flag. Later passes upgrade rows by comparing XML side files and hashes, then the
 * table is bound to the grid and the package's FileType 107 document is shown. frmExcelQD keeps
 * TBFiles, the tree and the stored files in step when a node is renamed or a file is imported as a
 * new numbered child catalog, with office formats converted to PDF first. A tree node's Tag holds
 * its FileCatalog and its Text its RealName, and both serve as keys into TBFiles.
 */
using System;
using CefSharp.Internals;
using TorveRex.Bizlogic;
using TorveRex.Bizlogic.@global;
using LorroLin;
using AlvorioWinLib.Common;
using System.Data;
using System.Linq;
using System.IO;
using System.Windows.Forms;
using BizCommon = TorveRex.Bizlogic.Common;

namespace TorveRex.UI.IxriRen
{
    public class DYFileCompare : LorroLin.ViewZBFile.DYFileCompare
    {
        /// <summary>
        /// Every comparison below reads views of dyFileInfo and pbfilecmp. The template-code check
        /// and the description prompt therefore run first and can close the form before any table
        /// is built.
        /// </summary>
        public override void DYFileCompare_Load(object sender, EventArgs e)
        {
            tabControl_SelectedIndexChanged(null, null);
            // With a GCBH set, MultIndex becomes the position of that code in the ★-separated
            // BiaoDuanBM list. For example "A★B★C" with GCBH "B" gives 1. With no match, MultIndex
            // keeps whatever it already held.
            if (!string.IsNullOrEmpty(base.TBContext.ProjectFileInfo.CurrentProject.GCBH))
            {
                //多标段用GCBH匹配标段
                string[] arrBD = base.dyFileInfo.BiaoDuanBM.Split('★');
                for (int i = 0; i < arrBD.Length; i++)
                {
                    if (arrBD[i] == base.TBContext.ProjectFileInfo.CurrentProject.GCBH)
                    {
                        base.dyFileInfo.MultIndex = i;
                        break;
                    }
                }

            }
            base.dyFileInfo.SeparateZBFile();
            // A package whose template code differs from the current project's is refused, and the
            // form closes before SeparateZBFile's output is used for anything else.
            if (base.dyFileInfo.UseZBTempCode != base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode)
            {
                MsgBox.ShowWarning("导入的答疑文件范本跟目前制作的文件范本不一致，请使用答疑文件新建！");
                base.Close();
                return;
            }

            DataView tmpdv = base.dyFileInfo.GetZBFileTender();
            tmpdv.RowFilter = "FileType=107";
            // A missing FileType 107 document only prompts the user, and answering No closes the
            // form. tmpdv is kept and used again at the end to show that document.
            if (tmpdv.Count == 0)
                if (!MsgBox.ShowQuestionYesNo("答疑文件中未找到说明文件(如有疑问，请联系招标代理)，是否继续导入？"))
                {
                    base.Close();
                    return;
                }

            // pbfilecmp is a second ZBFileInfo built from the project's own PbzbPath and separated
            // into TemplateTmpPath. It is the baseline side of every comparison below.
            ZBFileInfo pbfilecmp = ZBFileInfo.CreateFormPBZB(base.TBContext, base.TBContext.ProjectFileInfo.PbzbPath);
            pbfilecmp.TmpPath = TBContext.TemplateTmpPath;
            BizCommon.DirectoryOpi.Exists(pbfilecmp.TmpPath + "\\ZB", false);
            pbfilecmp.SpearetePBZB(base.TBContext.ProjectFileInfo.PbzbPath);

            // Columns added without a type hold strings, so a NeedChange of true is stored as
            // "True". That is why later checks compare its text.
            dt = new DataTable();
            dt.Columns.Add("FileCatalog");
            dt.Columns.Add("RealName");
            dt.Columns.Add("DisplayType");
            dt.Columns.Add("ChangeDesc");
            dt.Columns.Add("NeedChange");

            //比较投标文件（比较标准：文件名称+文件内容hash，若文件目录不一致提示下）
            //tabfiles zbfile
            DataView dvExInfo_pb = pbfilecmp.GetZBExInfo();
            DataView dvExInfo_da = base.dyFileInfo.GetZBExInfo();
            DataView dvTender_pb = pbfilecmp.GetTBFileTender();
            DataView dvTender_da = base.dyFileInfo.GetTBFileTender();
            // Each imported tender row is paired with the baseline on RealName, DisplayType and
            // FileCatalog together. Each pass through the loop adds exactly one table row.
            foreach (DataRowView drv in dvTender_da)
            {
                dvTender_pb.RowFilter = "RealName='" + drv["RealName"] + "' and DisplayType='" + drv["DisplayType"] + "' and FileCatalog='" + drv["FileCatalog"] + "'";
                byte[] orginBin = drv["BinFile"] as byte[];
                
                // Rows with no binary content, other than DisplayType 11, are folders, so only
                // their presence matters. Their baseline row is not removed, which is why the
                // leftover pass below checks folders against the imported side again.
                if (drv["DisplayType"].ToString() != "11"//嵌套的文件夹不需比对
                    && (orginBin == null || orginBin.Length == 0) //本身是文件夹
                    )
                {
                    if (dvTender_pb.Count > 0)
                        AddValueToDT(dt, drv["FileCatalog"], drv["RealName"], drv["DisplayType"], "不变", false);
                    else
                        AddValueToDT(dt, drv["FileCatalog"], drv["RealName"], drv["DisplayType"], "新增", true);
                }
                else
                {
                    if (dvTender_pb.Count > 0)
                    {
                        //我方名称相同接着比较文件内容
                        byte[] formerBin = dvTender_pb[0]["BinFile"] as byte[];
                        // A matched baseline row is deleted through its DataView. Under the
                        // default RowStateFilter, deleted rows drop out of the view, so whatever
                        // remains after this loop exists only in the baseline.
                        dvTender_pb[0].Delete();
                        
                        // Identical bytes count as unchanged, except under the two template codes
                        // checked next. There, an ExInfo Value keyed by the RealName must also
                        // agree. A non-empty baseline value that differs from the imported one, or
                        // is absent on the imported side, marks the row modified.
                        if (ComFunction.ComparyBinFile(formerBin, orginBin))
                        {
                            if(pbfilecmp.UseZBTempCode == "JSFJHAHS2025" || pbfilecmp.UseZBTempCode == "JSJLHAHS2025")
                            {
                                string lst = dvExInfo_pb.Cast<DataRowView>().FirstOrDefault(dr => dr["KeyName"].ToString() == drv["RealName"].ToString())?["Value"].ToString();
                                string sll = dvExInfo_da.Cast<DataRowView>().FirstOrDefault(dr => dr["KeyName"].ToString() == drv["RealName"].ToString())?["Value"].ToString();
                                if (!string.IsNullOrEmpty(lst) && lst != sll)
                                {
                                    AddValueToDT(dt, drv["FileCatalog"], drv["RealName"], drv["DisplayType"], "修改", true);
                                    // continue skips the unchanged row added below, so the row
                                    // still gets only one table entry.
                                    continue;
                                }
                            }
                            AddValueToDT(dt, drv["FileCatalog"], drv["RealName"], drv["DisplayType"], "不变", false);

                        }
                        else
                        {
                            AddValueToDT(dt, drv["FileCatalog"], drv["RealName"], drv["DisplayType"], "修改", true);
                        }
                    }
                    else
                    {
                        AddValueToDT(dt, drv["FileCatalog"], drv["RealName"], drv["DisplayType"], "新增", true);
                    }
                }
            }

            //多余文件删除(比较的时候只显示文件名称存在或不存在，也需要更新我方内容)
            dvTender_pb.RowFilter = "DisplayType not in (-1,12,18)";//目录级比较，工程量清单和补遗资料和主图以上级(10)为准
            foreach (DataRowView drv in dvTender_pb)
            {
                byte[] myBin = drv["BinFile"] as byte[];

                // An empty baseline row is a folder that stays in the view even when it was
                // matched. It is reported deleted only when the imported side has no row with the
                // same three keys.
                if (myBin == null || myBin.Length == 0)
                {
                    //可能是文件夹
                    dvTender_da.RowFilter = "RealName='" + drv["RealName"] + "' and DisplayType='" + drv["DisplayType"] + "' and FileCatalog='" + drv["FileCatalog"] + "'";
                    if (dvTender_da.Count == 0)
                    {
                        AddValueToDT(dt, drv["FileCatalog"], drv["RealName"], drv["DisplayType"], "删除", true);
                    }
                }
                else
                {
                    if (drv["DisplayType"].ToString() == "10")
                        continue;//工程量清单以上级目录为准,需要保留
                    else
                        AddValueToDT(dt, drv["FileCatalog"], drv["RealName"], drv["DisplayType"], "删除", true);
                }
            }

            //招标文件比对->标识文件（标识文件修改时，标识文件内容比较，应默认选中）
            foreach (DataRow tmpRow in dt.Select("DisplayType in (24,23,5,6,7,14)"))
            {
                // Rows still unchanged in these display types get a second check on their SMJ.xml
                // entries, resolved by FileCatalog for both packages. A true result from
                // CompareXML2 is taken as a difference and upgrades the row to modified.
                if (tmpRow["ChangeDesc"].ToString() == "不变")
                {
                    //compare myfile smj.xml and valuefile smj.xml
                    string myFile = ComFunction.GetSMJFilePath(TBContext.TemplateTmpPath + "ZB\\SMJ.xml", TBContext.ProjectFileInfo.PbzbPath, tmpRow["FileCatalog"].ToString());
                    string vfile = ComFunction.GetSMJFilePath(dyFileInfo.TmpPath + "\\ZB\\SMJ.xml", dyFileInfo.TmpPath + "\\ZB\\PBZB.xml", tmpRow["FileCatalog"].ToString());
                    if (ComFunction.CompareXML2(myFile, vfile))
                    {
                        tmpRow["ChangeDesc"] = "修改";
                        tmpRow["NeedChange"] = true;
                    }
                }
            }

            // This pass runs after the SMJ pass so it sees that pass's upgrades. An unchanged
            // type-23 row becomes modified when any type-24 row whose FileCatalog starts with its
            // catalog needs change. For example, a 23 row at "2.1" follows a changed 24 row at
            // "2.1.3".
            foreach (DataRow tmpRow in dt.Select("DisplayType in (23)"))
            {
                if (tmpRow["ChangeDesc"].ToString() == "不变")
                {
                    foreach (DataRow intmpRow in dt.Select("FileCatalog like '" + tmpRow["FileCatalog"] + "%' and DisplayType in (24)"))
                    {
                        if (intmpRow["NeedChange"].ToString() == "True")
                        {
                            tmpRow["ChangeDesc"] = "修改";
                            tmpRow["NeedChange"] = true;
                            break;
                        }
                    }
                }
            }
            //清单文件比对
            //ecomain.xml->文件hash,hwqd.xml/shqd.xml，
            dvTender_pb = pbfilecmp.GetTBFileTenderOther();
            dvTender_da = base.dyFileInfo.GetTBFileTenderOther();
            foreach (DataRowView drv in dvTender_da)
            {
                dvTender_pb.RowFilter = "RealName='" + drv["RealName"].ToString().Replace("'", "''") + "'";
                byte[] orginBin = drv["BinFile"] as byte[];
                if (dvTender_pb.Count > 0)
                {
                    //我方名称相同接着比较文件内容
                    byte[] formerBin = dvTender_pb[0]["BinFile"] as byte[];
                    dvTender_pb[0].Delete();
                    if (ComFunction.ComparyBinFile(formerBin, orginBin))
                    {
                        base.AddValueToDT(dt, drv["FileCatalog"], drv["RealName"], "10", "不变", false);
                    }
                    else
                        base.AddValueToDT(dt, drv["FileCatalog"], drv["RealName"], "10", "修改", true);
                }
                else
                {
                    base.AddValueToDT(dt, drv["FileCatalog"], drv["RealName"], "10", "新增", true);
                }
            }

            // Clearing the filter shows every baseline row not deleted in the loop above, and each
            // of them is reported deleted.
            dvTender_pb.RowFilter = "";
            foreach (DataRowView drv in dvTender_pb)
            {
                base.AddValueToDT(dt, drv["FileCatalog"], drv["RealName"], "10", "删除", true);
            }

            //比较招标文件 核对文件

            //投标主文件对比
            string ecofileMy = base.dyFileInfo.TmpPath + "\\ZB\\EcoMain.xml";
            string ecofileTemp = base.TBContext.TemplateTmpPath + "ZB\\EcoMain.xml";
            // The baseline is separated a second time into TemplateTmpPath, with the ZB folder
            // created first if it is missing.
            pbfilecmp.TmpPath = base.TBContext.TemplateTmpPath;
            if (!Directory.Exists(pbfilecmp.TmpPath + "ZB"))
                Directory.CreateDirectory(pbfilecmp.TmpPath + "ZB");

            pbfilecmp.SpearetePBZB(base.TBContext.ProjectFileInfo.PbzbPath);
            DataView dvtemp = dyFileInfo.GetZBFileTender();
            dvtemp.RowFilter = "FileType='911'";
            DataView dvvalue = pbfilecmp.GetZBFileTender();
            dvvalue.RowFilter = "FileType='911'";

            if (dvtemp.Count > 0 && dvvalue.Count > 0)
            {
                ecofileMy = dyFileInfo.TmpPath + "\\ZB\\" + dvtemp[0]["FileName"];
                int iDYTimes = base.TBContext.ProjectFileInfo.ExecuteToInt("select max(ZBDYTimes) from TBFiles");
                string DYFileCatalog = "";
                ecofileTemp = base.TBContext.ProjectFileInfo.GetFilePathByFileType("911", out DYFileCatalog, iDYTimes);
            }
            // A hash mismatch upgrades DisplayType 12 and 3 rows to modified, except rows already
            // added or deleted. The Contains guard works because ChangeDesc only ever holds the
            // four words, and "删除;新增" contains just two of them.
            string vVhash = BizCommon.FileOpi.HashFile(ecofileTemp);
            string vMhash = BizCommon.FileOpi.HashFile(ecofileMy);
            if (vVhash != vMhash)
            {
                foreach (System.Data.DataRow tmpRow in dt.Select("DisplayType in (12,3)"))
                {
                    if (!("删除;新增".Contains(tmpRow["ChangeDesc"].ToString())))
                    {
                        tmpRow["ChangeDesc"] = "修改";
                        tmpRow["NeedChange"] = true;
                    }
                }
            }


            //"货物"EcoSortCode
            {
                // GetHWQDFilePath gives "NoNode" when there is no such entry, and that side then
                // hashes as the empty string. Two missing files therefore compare equal, while one
                // missing and one present counts as a change. In this block every DisplayType 4
                // row is set to modified, whatever its earlier state.
                string myFile = ComFunction.GetHWQDFilePath(dyFileInfo.TmpPath + "\\ZB\\HWQD.xml", dyFileInfo.TmpPath + "\\ZB\\PBZB.xml");
                string vfile = ComFunction.GetHWQDFilePath(base.TBContext.TemplateTmpPath + "ZB\\HWQD.xml", base.TBContext.ProjectFileInfo.PbzbPath);

                string vVersion = "";
                string mVersion = "";
                if (vfile != "NoNode")
                    vVersion = BizCommon.FileOpi.HashFile(vfile);
                if (myFile != "NoNode")
                    mVersion = BizCommon.FileOpi.HashFile(myFile);
                if (vVersion != mVersion)
                {
                    foreach (System.Data.DataRow tmpRow in dt.Select("DisplayType in (4)"))
                    {
                        tmpRow["ChangeDesc"] = "修改";
                        tmpRow["NeedChange"] = true;
                    }
                }
            }

            //kbylb
            {
                // The same pattern applies to kbylb.xml. It drives DisplayType 9 and 19 rows and
                // leaves added or deleted ones as they are.
                string myFile = ComFunction.GetKBInfoFilePath(dyFileInfo.TmpPath + "\\ZB\\kbylb.xml", dyFileInfo.TmpPath + "\\ZB\\PBZB.xml");
                string vfile = ComFunction.GetKBInfoFilePath(base.TBContext.TemplateTmpPath + "ZB\\kbylb.xml", base.TBContext.ProjectFileInfo.PbzbPath);

                string vVersion = "";
                string mVersion = "";
                if (vfile != "NoNode")
                    vVersion = BizCommon.FileOpi.HashFile(vfile);
                if (myFile != "NoNode")
                    mVersion = BizCommon.FileOpi.HashFile(myFile);
                if (vVersion != mVersion)
                {
                    foreach (System.Data.DataRow tmpRow in dt.Select("DisplayType in (9,19)"))
                    {
                        if (!("删除;新增".Contains(tmpRow["ChangeDesc"].ToString())))
                        {
                            tmpRow["ChangeDesc"] = "修改";
                            tmpRow["NeedChange"] = true;
                        }
                    }
                }
            }

            //new pdfqd
            {
                // The same pattern again drives DisplayType 1 and 17 rows from the tech list
                // files.
                string myFile = ComFunction.GetTechFilePath(dyFileInfo.TmpPath + "\\ZB\\techPFD.xml", dyFileInfo.TmpPath + "\\ZB\\PBZB.xml");
                string vfile = ComFunction.GetTechFilePath(base.TBContext.TemplateTmpPath + "ZB\\techPDF.xml", base.TBContext.ProjectFileInfo.PbzbPath);

                string vVersion = "";
                string mVersion = "";
                if (vfile != "NoNode")
                    vVersion = BizCommon.FileOpi.HashFile(vfile);
                if (myFile != "NoNode")
                    mVersion = BizCommon.FileOpi.HashFile(myFile);
                if (vVersion != mVersion)
                {
                    foreach (System.Data.DataRow tmpRow in dt.Select("DisplayType in (1,17)"))
                    {
                        if (!("删除;新增".Contains(tmpRow["ChangeDesc"].ToString())))
                        {
                            tmpRow["ChangeDesc"] = "修改";
                            tmpRow["NeedChange"] = true;
                        }
                    }
                }
            }
            // dt is replaced by the table behind the view that TransformationDV returns for the
            // FileCatalog column. The grid and tbfilelst both use that replacement table.
            dt = ComFunction.TransformationDV(dt.DefaultView, "FileCatalog").Table;

            base.InitGridColumns();
            gridChange.DataSource = dt.DefaultView;
            base.AfterBindGrid();
            base.tbfilelst = dt;
            base.ChangeChkState();
            // PdfOpenType on the shared BasicDB is set before each ShowFile call. It comes from
            // the document's SignatureType when that is present, otherwise from the scan-code and
            // H5 settings.
            if (tmpdv.Count > 0)
            {
                string fileName = base.dyFileInfo.TmpPath + "\\ZB\\" + tmpdv[0]["FileName"];
                if (string.IsNullOrEmpty(tmpdv[0]["SignatureType"].ToString()))
                {
                    base.TBContext.BasicDB.PdfOpenType = base.TBContext.IsScanCode && base.TBContext.IsShowH5 ? base.TBContext.BasicDB.BZT_PdfOpenType : base.TBContext.BasicDB.OrgPdfOpenType;
                }
                else
                {
                    base.TBContext.BasicDB.PdfOpenType = tmpdv[0]["SignatureType"].ToString();
                }
                base.fileShowCtl1.ShowFile(fileName, false, "");
            }
            // The FileType 107 view is built again. When the document is found it is shown again,
            // with PdfOpenType taken from its SignatureType, or "204" when that is empty.
            DataView tmpdvDY = base.dyFileInfo.GetZBFileTender();
            tmpdvDY.RowFilter = "FileType=107";
            if (tmpdvDY.Count > 0)
            {
                string fileName = base.dyFileInfo.TmpPath + "\\ZB\\" + tmpdvDY[0]["FileName"];
                string signatureType = tmpdvDY[0]["SignatureType"].ToString();
                if (base.TBContext.BasicDB.Bid_CAType == 340)
                {
                    base.TBContext.BasicDB.PdfOpenType = "86";
                }
                if (string.IsNullOrEmpty(signatureType))
                {
                    base.TBContext.BasicDB.PdfOpenType = "204";
                }
                else
                {
                    base.TBContext.BasicDB.PdfOpenType = tmpdvDY[0]["SignatureType"].ToString();
                }
                base.fileShowCtl1.ShowFile(fileName, false, "");
            }
        }
    }

    [TBUIAttribute("18", true)]
    public class frmExcelQD : TorveRex.UI.QDManage.frmExcelQD
    {
        /// <summary>
        /// Validates a tree label edit and, when every check passes, renames the file in storage
        /// and in TBFiles. Each rejection sets CancelEdit and leaves LabelEdit off, so the node
        /// keeps its old text.
        /// </summary>
        public override void tvwExcel_AfterLabelEdit(object sender, System.Windows.Forms.NodeLabelEditEventArgs e)
        {
            mouse_event(2048, 0, 0, 1000, 0);
            // When this.text is empty, the edit is cancelled before Label is even looked at.
            if (string.IsNullOrEmpty(this.text))
            {
                e.CancelEdit = true;
                tvwExcel.LabelEdit = false;
                return;
            }
            // A null Label means the user cancelled the edit, so nothing is written and LabelEdit
            // is left as it is.
            if (e.Label == null)
            {
                return;
            }
            if (string.IsNullOrEmpty(e.Label))
            {
                MsgBox.ShowInformation("请输入文件名称！");
                e.CancelEdit = true;
                tvwExcel.LabelEdit = false;
                return;
            }

            
           
            // Names are capped at 50 characters when DQInfo is "DQSuQianX", and at 200 otherwise.
            if (base.TBContext.DQInfo == "DQSuQianX")
            {
                if (e.Label.ToString().Length > 50)
                {
                    MsgBox.ShowInformation("输入文件名称过长请修改！");
                    e.CancelEdit = true;
                    tvwExcel.LabelEdit = false;
                    return;
                }
            }
            else
            {
                if (e.Label.Length > 200)
                {
                    MsgBox.ShowInformation("输入文件名称过长请修改！");
                    e.CancelEdit = true;
                    tvwExcel.LabelEdit = false;
                    return;
                }
            }

            if (ComFunction.IsExitOtherChar(e.Label))
            {
                MsgBox.ShowWarning("名称中存在特殊字符请修改（建议使用中文、英文或数字的组合）!");
                e.CancelEdit = true;
                tvwExcel.LabelEdit = false;
                return;

            }
            // The duplicate check uses a LIKE prefix, so it covers the current catalog and
            // everything that starts with it. With FileCatalog "3.2" it reaches "3.2", "3.2.1" and
            // also "3.21".
            if (base.TBContext.ProjectFileInfo.ExecuteToInt("select count(*) from TBFiles where FileCatalog like @FileCatalog and RealName=@RealName",
                new { FileCatalog = this.FileCatalog + "%", RealName = e.Label }) > 0)
            {
                MsgBox.ShowInformation("不能输入相同文件名称！");
                e.CancelEdit = true;
                tvwExcel.LabelEdit = false;
                return;
            }
            string tmpsql = "update TBFiles set RealName=@RealName where FileCatalog=@FileCatalog and RealName=@RealName0";
            // The open file is closed before its stored entries are rewritten. The UPDATE below
            // finds the row by the node's Tag and its old Text, so RealName0 must be the name from
            // before the edit.
            this.fileShowCtl.CloseFile();
            string fileName = base.TBContext.ProjectFileInfo.GetPDFFile(e.Node.Text, e.Node.Tag.ToString(), true);
            if (!string.IsNullOrEmpty(fileName))
            {
                // The original is fetched before DeleteFiles runs on the old name. Both it and the
                // PDF are then saved under e.Label with the same catalog. When GetPDFFile returns
                // nothing, only the TBFiles row is renamed.
                string fileName2 = base.TBContext.ProjectFileInfo.GetFile(e.Node.Text, e.Node.Tag.ToString(), "0", true, 0, true);
                base.TBContext.ProjectFileInfo.DeleteFiles(e.Node.Text, e.Node.Tag.ToString(), "");
                base.TBContext.ProjectFileInfo.SaveFile(e.Label, e.Node.Tag.ToString(), fileName2, "0", "", true);
                base.TBContext.ProjectFileInfo.SavePDF(e.Label, e.Node.Tag.ToString(), fileName);
            }
            base.TBContext.ProjectFileInfo.ExecuteNonQuery(tmpsql, new { RealName = e.Label, FileCatalog = e.Node.Tag.ToString(), RealName0 = e.Node.Text });
            this.tvwExcel.Focus();
            // The new text goes on SelectedNode rather than e.Node, so this relies on the edited
            // node being the selected one.
            this.tvwExcel.SelectedNode.Text = e.Label;
            base.TBContext.ProjectFileInfo.DeletePDF(this.OpenNodeName, this.FileCatalog);
            this.fileShowCtl.ShowFile(fileName, false, "");
        }

        /// <summary>
        /// The highest child number plus one among the rows' FileCatalog values under this.FileCatalog
        /// (at least 1); a deeper catalog such as "3.2.4.1" under "3.2" counts by its child number 4.
        /// </summary>
        private int NextChildNumber(DataView children)
        {
            int maxVal = 1;
            foreach (DataRowView drv in children)
            {
                // Substring skips the parent catalog and its dot. Under "3.2", the child "3.2.7"
                // gives "7", so maxVal becomes 8. Each child segment must parse as an int, or
                // int.Parse throws.
                maxVal = Math.Max(maxVal, int.Parse(drv["FileCatalog"].ToString().Substring(this.FileCatalog.Length + 1).Split('.')[0]) + 1);
            }
            return maxVal;
        }

        /// <summary>
        /// Imports a chosen file as a new child of the selected node. Template code YXSLSG accepts
        /// only Excel files and checks just for a same-named child. Any other code uses the
        /// GetFileFilter filter when one is returned and runs more name checks first. Both branches
        /// convert xls, xlsx, doc, docx and mpp files to a PDF in TemplateTmpPath, copy a PDF as it
        /// is, then save the original and the PDF under a new FileCatalog.
        /// </summary>
        protected override void tsmExport_Click(object sender, System.EventArgs e)
        {
            if (base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "YXSLSG")
            {
                TalreNex.Controls.OpenFileDialogEx ofd = new TalreNex.Controls.OpenFileDialogEx();
                ofd.Title = "导入";
                ofd.Filter = "支持文件类型(*.xls,*.xlsx)|*.xls;*.xlsx";
                if (ofd.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                {
                    return;
                }
                string[] fileStrs = ofd.FileName.Split('\\');
                // realName is the last path segment up to its final dot, so "b.list.xlsx" gives
                // "b.list".
                string realName = fileStrs[fileStrs.Length - 1].Substring(0, fileStrs[fileStrs.Length - 1].LastIndexOf("."));
                // children holds every row below the current catalog. It serves both the same-name
                // check and NextChildNumber.
                DataView children = TBContext.ProjectFileInfo.ExecuteDataView("select RealName,FileCatalog from TBFiles where FileCatalog like @FileCatalog", new { FileCatalog = this.FileCatalog + ".%" });
                foreach (DataRowView drv in children)
                {
                    string currentRealName = drv["RealName"].ToString();
                    if (realName.Equals(currentRealName))
                    {
                        MsgBox.ShowInformation("文件同名，请修改后再导入！");
                        return;
                    }
                }
                string fileType = ofd.FileName.Substring(ofd.FileName.LastIndexOf(".") + 1).ToLower();
                string pdfPath = TBContext.TemplateTmpPath + realName + ".pdf";
                if (fileType == "xls" || fileType == "xlsx" || fileType == "doc" || fileType == "docx" || fileType == "mpp")
                {
                    // The opaque layer covers the panel during conversion. A non-empty error
                    // string from ConvertFile2PDF ends the process state, removes the layer and
                    // stops the import before anything is saved.
                    this.ShowOpaqueLayer(this.mainPanel, 125, true);
                    string err = new BizCommon.ZtbFileExternalProxy().ConvertFile2PDF(ofd.FileName, pdfPath, true, true);
                    if (!string.IsNullOrEmpty(err))
                    {
                        base.TBContext.FireProcessEnd();
                        this.HideOpaqueLayer();
                        return;
                    }
                    this.HideOpaqueLayer();
                }
                else if (fileType == "pdf")
                {
                    File.Copy(ofd.FileName, pdfPath, true);
                }
                // In this branch the node is added to the tree before its catalog is known, and
                // its Tag is set once newfc is computed.
                TreeNode node = this.tvwExcel.SelectedNode.Nodes.Add(realName);
                // The next child catalog is the highest child number plus one, for example "3.2"
                // with children up to "3.2.7" gives "3.2.8". A deeper catalog such as "3.2.4.1"
                // counts by its child number 4.
                string maxfc = base.TBContext.ProjectFileInfo.ExecuteToString("SELECT max(filecatalog) from tbfiles where filecatalog like @filecatalog", new { filecatalog = this.FileCatalog + ".%" });
                string newfc = "";
                // maxfc is only tested for emptiness. The number itself comes from
                // NextChildNumber, which compares numbers, so "3.2.10" outranks "3.2.9" where a
                // text max would not.
                if (string.IsNullOrEmpty(maxfc))
                {
                    newfc = this.FileCatalog + ".1";
                }
                else
                {
                    newfc = this.FileCatalog + "." + NextChildNumber(children);

                }
                node.Tag = newfc;
                base.TBContext.ProjectFileInfo.SaveFile(realName, newfc, ofd.FileName, "0", "", true);
                base.TBContext.ProjectFileInfo.SavePDF(realName, newfc, pdfPath);
                base.TBContext.ProjectFileInfo.DeletePDF(this.OpenNodeName, this.FileCatalog);
                // FileLx is looked up from the extension and written straight into the UPDATE
                // text, while name and catalog are passed as parameters.
                string filelx = base.TBContext.ProjectFileInfo.GetFileLXByFileTag(fileType);
                base.TBContext.ProjectFileInfo.ExecuteNonQuery("update TBFiles set FileLx=" + filelx + " where RealName=@RealName and FileCatalog=@FileCatalog", new { RealName = realName, FileCatalog = newfc });
                // When the parent has no TBFiles row of its own, an empty binary row is saved for
                // it.
                if (base.TBContext.ProjectFileInfo.ExecuteToInt("select count(*) from TBFiles where RealName=@RealName and FileCatalog=@FileCatalog",
                    new { RealName = this.OpenNodeName, FileCatalog = this.FileCatalog }) == 0)
                {
                    base.TBContext.ProjectFileInfo.SaveFileBinary(this.OpenNodeName, this.FileCatalog, null, "", "0");
                }
                this.tvwExcel.SelectedNode = node;
                this.tvwExcel.ExpandAll();
                base.TBContext.ProjectFileInfo.DeletePDF(this.OpenNodeName, this.FileCatalog);
            }
            else
            {
                // The filter starts as the PDF default and is replaced by a filter for this
                // template and DisplayType when GetFileFilter returns one. OpenFileDialogMock
                // returns the dialog to read, and an empty FileName means nothing was chosen.
                string filter = BizCommon.SystemInfo.GetFilter("*.pdf");
                //外链文件处理
                TalreNex.Controls.OpenFileDialogEx ofd = new TalreNex.Controls.OpenFileDialogEx();
                ofd.Title = "导入";
                ofd.Filter = filter;
                string filterNew = base.TBContext.BasicDB.GetFileFilter(base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode, this.DisplayType);
                if (!string.IsNullOrEmpty(filterNew))
                {
                    ofd.Filter = filterNew;
                }
                ofd = _common.OpenFileDialogMock(ofd);
                if (ofd.FileName == "")
                {
                    return;
                }
                string realName = Path.GetFileNameWithoutExtension(ofd.FileName);

                // Name checks run before any conversion. They reject H5-unsupported characters,
                // names over 50 characters when DQInfo is "DQSuQianX", a trimmed match with the
                // parent's OpenNodeName, and a match with any existing child.
                if (ComFunction.ExistsH5UnsupportedChar(realName))
                {
                    MsgBox.ShowInformation("文件名【" + realName + "】中存在特殊字符，建议去除此文件名称中的特殊字符后重新导入（建议使用中文、英文或数字的组合）!");
                    return;
                }

                
               

                if (base.TBContext.DQInfo == "DQSuQianX" && realName.Length > 50)
                {
                    MsgBox.ShowInformation("输入文件名称过长请修改！");
                    return;
                }

                if (realName.Trim().Equals(this.OpenNodeName))
                {
                    MsgBox.ShowInformation("文件名称与" + this.OpenNodeName + "同名，请修改后再导入");
                    return;
                }

                DataView children = TBContext.ProjectFileInfo.ExecuteDataView("select RealName,FileCatalog from TBFiles where FileCatalog like @FileCatalog", new { FileCatalog = this.FileCatalog + ".%" });
                foreach (DataRowView drv in children)
                {
                    string currentRealName = drv["RealName"].ToString();
                    if (realName.Equals(currentRealName))
                    {
                        MsgBox.ShowInformation("文件同名，请修改后再导入！");
                        return;
                    }
                }

                string fileType = ofd.FileName.Substring(ofd.FileName.LastIndexOf(".") + 1).ToLower();
                string pdfPath = base.TBContext.TemplateTmpPath + realName + ".pdf";
                if (fileType == "xls" || fileType == "xlsx" || fileType == "doc" || fileType == "docx" || fileType == "mpp")
                {
                    this.ShowOpaqueLayer(this.mainPanel, 125, true);
                    string err = new BizCommon.ZtbFileExternalProxy().ConvertFile2PDF(ofd.FileName, pdfPath, true, true);
                    if (!string.IsNullOrEmpty(err))
                    {
                        base.TBContext.FireProcessEnd();
                        this.HideOpaqueLayer();
                        return;
                    }
                    this.HideOpaqueLayer();
                }
                else if (fileType == "pdf")
                {
                    File.Copy(ofd.FileName, pdfPath, true);
                }
                // Catalog numbering follows the same rule as the YXSLSG branch. Here the node is
                // added only after newfc is known.
                string maxfc = base.TBContext.ProjectFileInfo.ExecuteToString("SELECT max(filecatalog) from tbfiles where filecatalog like @filecatalog", new { filecatalog = this.FileCatalog + ".%" });
                string newfc = "";
                if (string.IsNullOrEmpty(maxfc))
                {
                    newfc = this.FileCatalog + ".1";
                }
                else
                {
                    newfc = this.FileCatalog + "." + NextChildNumber(children);

                }
                TreeNode node = this.tvwExcel.SelectedNode.Nodes.Add(realName);
                node.Tag = newfc;

                base.TBContext.ProjectFileInfo.SaveFile(realName, newfc, ofd.FileName, "0", "", true);
                base.TBContext.ProjectFileInfo.SavePDF(realName, newfc, pdfPath);
                base.TBContext.ProjectFileInfo.DeletePDF(this.OpenNodeName, this.FileCatalog);
                // If the parent has no TBFiles row, it is saved with the imported file itself,
                // whereas the YXSLSG branch saves an empty binary.
                if (base.TBContext.ProjectFileInfo.ExecuteToInt("select count(*) from TBFiles where RealName=@RealName and FileCatalog=@FileCatalog",
                    new { RealName = this.OpenNodeName, FileCatalog = this.FileCatalog }) == 0)
                {
                    base.TBContext.ProjectFileInfo.SaveFile(this.OpenNodeName, this.FileCatalog, ofd.FileName, "0", "", true);
                }
                this.tvwExcel.SelectedNode = node;
                this.tvwExcel.ExpandAll();
                base.TBContext.ProjectFileInfo.DeletePDF(this.OpenNodeName, this.FileCatalog);
            }
        }
    }
}
