/*
 * Builds, for an imported Q&A (答疑) package, a per-file change list against the bid file being
 * prepared and binds it to dataGridView1 and tbfilelst. Each entry is marked 不变 (unchanged), 新增
 * (added), 修改 (modified) or 删除 (deleted). DYFileCompare_Load picks one of five project-specific
 * routines by area name, template code or a ProjectFileInfoEM check, and otherwise calls the base
 * form's loader. Each routine splits the package, rejects a template mismatch and matches
 * tender-file rows by key and binary content, then promotes rows to 修改 when hashed XML sections
 * differ. GetQDItemFilePath, GetAllFilePath and CheckIsTechAB supply extra section checks for some
 * routines.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using TorveRex.Bizlogic.Common;
using TorveRex.Bizlogic.@global;
using LorroLin;
using TorveRex.Bizlogic;
using LorroLin.ViewZBFile;

namespace TorveRex.UI.MibeZo
{
    /// <summary>
    /// 答疑文件对比
    /// </summary>
    public class DYFileCompare : LorroLin.ViewZBFile.DYFileCompare
    {
        /// <summary>
        /// Branch order decides which routine runs. The DQ_GuYuan area wins over every template
        /// code, RGXEWQD is tested next, and then ProjectFileInfoEM.CheckPBBFByPbzb on the
        /// project's PBZB file. DQ_ZTWZGJZB and JXFJSG_HLDJ are considered only when that check is
        /// false, and any other project runs the base implementation. Every routine returns early,
        /// closing the form with no table bound, on a template mismatch or when the user declines
        /// to go on without an explanation file.
        /// </summary>
        public override void DYFileCompare_Load(object sender, EventArgs e)
        {
            // DQ_GuYuan routine. Unlike the others, it shows the explanation file before
            // comparing, it also flags DisplayType 37 in the technical check, and it leaves the
            // checkbox cell of changed rows editable.
            if (base.TBContext.ProjectFileInfo.CurrentProject.AreaName == "DQ_GuYuan")
            {
                // The lookup runs only when the project has a GCBH; an empty or null GCBH skips it
                // and leaves MultIndex as it was.
                if (!string.IsNullOrEmpty(base.TBContext.ProjectFileInfo.CurrentProject.GCBH))
                {
                    // BiaoDuanBM holds several section codes joined by ★. For example, "A★B★C"
                    // splits into three entries, and a GCBH of "B" yields MultIndex 1.
                    string[] bd = base.dyFileInfo.BiaoDuanBM.Split(new char[]
                    {
                        '★'
                    });
                    // If no entry equals GCBH, the loop ends without assigning, so MultIndex keeps
                    // its previous value.
                    for (int i = 0; i < bd.Length; i++)
                    {
                        if (bd[i] == base.TBContext.ProjectFileInfo.CurrentProject.GCBH)
                        {
                            // Only the first match is stored; the break keeps a later duplicate
                            // entry from replacing it.
                            base.dyFileInfo.MultIndex = i;
                            break;
                        }
                    }
                }
                // The package is split after MultIndex is chosen and before any dyFileInfo view or
                // file under its TmpPath\ZB folder is read below; keep that order when moving
                // code.
                base.dyFileInfo.SeparateZBFile();
                // An exact string comparison of the two template codes. On a mismatch the user is
                // told that the imported Q&A template differs from the current one and to create a
                // new file from the Q&A package instead.
                if (base.dyFileInfo.UseZBTempCode != base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode)
                {
                    MsgBoxA.ShowWarning("导入的答疑文件范本跟目前制作的文件范本不一致，请使用答疑文件新建！");
                    // Closing here ends the load before any project file is unpacked or any grid
                    // row is bound.
                    base.Close();
                    return;
                }
                // FileType 107 rows of the package's ZB file list locate its explanation file. The
                // view keeps this filter, so index 0 below is the first 107 row.
                DataView zBFileTender = base.dyFileInfo.GetZBFileTender();
                zBFileTender.RowFilter = "FileType=107";
                // With no explanation file, the user is asked whether to keep importing. No closes
                // the form; Yes continues with the comparison, and no file is shown.
                if (zBFileTender.Count == 0)
                {
                    if (!MsgBoxA.ShowQuestionYesNo("答疑文件中未找到说明文件，是否继续导入"))
                    {
                        base.Close();
                        return;
                    }
                }
                else
                {
                    // The explanation file is expected directly under the package's TmpPath\ZB
                    // folder, named by the row's FileName cell.
                    string filePath = base.dyFileInfo.TmpPath + "\\ZB\\" + (zBFileTender[0]["FileName"]?.ToString());
                    // PdfOpenType is a setting on the shared BasicDB and must be set before
                    // ShowFile. A non-empty SignatureType on the row is used as is.
                    if (string.IsNullOrEmpty(zBFileTender[0]["SignatureType"].ToString()))
                    {
                        // Without a SignatureType, BZT_PdfOpenType is chosen only when IsScanCode
                        // and IsShowH5 are both true. For example, IsScanCode true with IsShowH5
                        // false gives OrgPdfOpenType.
                        base.TBContext.BasicDB.PdfOpenType = ((!(base.TBContext.IsScanCode && base.TBContext.IsShowH5)) ? base.TBContext.BasicDB.OrgPdfOpenType : base.TBContext.BasicDB.BZT_PdfOpenType);
                    }
                    else
                    {
                        base.TBContext.BasicDB.PdfOpenType = zBFileTender[0]["SignatureType"].ToString();
                    }
                    this.fileShowCtl1.ShowFile(filePath, false);
                }
                // The project's own side is rebuilt from its PBZB file at PbzbPath; this
                // ZBFileInfo is the baseline the package is measured against.
                ZBFileInfo zBFileInfo = ZBFileInfo.CreateFormPBZB(base.TBContext, base.TBContext.ProjectFileInfo.PbzbPath);
                // TmpPath must point at TemplateTmpPath before the split, because the later
                // section checks look for the project-side XML under TemplateTmpPath + "ZB\\".
                zBFileInfo.TmpPath = base.TBContext.TemplateTmpPath;
                DirectoryOpi.Exists(zBFileInfo.TmpPath + "\\ZB", false);
                // Unpacks the project's PBZB into TemplateTmpPath so that the tender-file views
                // and the XML section files below have content.
                zBFileInfo.SpearetePBZB(base.TBContext.ProjectFileInfo.PbzbPath);
                // Every column is added without a type, so each holds strings. A boolean passed
                // for NeedChange is stored as "True" or "False", which is why later checks compare
                // it with the text "True".
                DataTable dataTable = new DataTable();
                dataTable.Columns.Add("FileCatalog");
                dataTable.Columns.Add("RealName");
                dataTable.Columns.Add("DisplayType");
                dataTable.Columns.Add("ChangeDesc");
                dataTable.Columns.Add("NeedChange");
                // tBFileTender is the project's current tender-file view and tBFileTender2 is the
                // package's. A row's identity is the triple RealName, DisplayType and FileCatalog.
                DataView tBFileTender = zBFileInfo.GetTBFileTender();
                DataView tBFileTender2 = base.dyFileInfo.GetTBFileTender();
                // Each package row is classified as follows. A row without content and with a
                // DisplayType other than 11 is judged by existence alone: unchanged when a project
                // row has the same key, added when none does. Any other row is compared byte for
                // byte with the first matching project row, giving unchanged or modified, or it is
                // added when no project row matches.
                foreach (DataRowView dataRowView in tBFileTender2)
                {
                    // Values are pasted into the filter between quotes as they are, so the three
                    // fields must contain no single quote for the filter to parse.
                    tBFileTender.RowFilter = string.Concat(new string[]
                    {
                        "RealName='",
                        dataRowView["RealName"]?.ToString(),
                        "' and DisplayType='",
                        dataRowView["DisplayType"]?.ToString(),
                        "' and FileCatalog='",
                        dataRowView["FileCatalog"]?.ToString(),
                        "'"
                    });
                    // The as cast gives null for DBNull or a non-byte value, so a missing BinFile
                    // and a zero-length one both count as "no content".
                    byte[] array = dataRowView["BinFile"] as byte[];
                    // DisplayType 11 always goes to the byte comparison, even when its BinFile is
                    // empty.
                    if (dataRowView["DisplayType"].ToString() != "11" && (array == null || array.Length == 0))
                    {
                        // The existence-only case does not delete the matching project row, so the
                        // deletion pass below has to look it up again by key.
                        if (tBFileTender.Count > 0)
                        {
                            base.AddValueToDT(dataTable, new object[]
                            {
                                dataRowView["FileCatalog"],
                                dataRowView["RealName"],
                                dataRowView["DisplayType"],
                                "不变",
                                false
                            });
                        }
                        else
                        {
                            base.AddValueToDT(dataTable, new object[]
                            {
                                dataRowView["FileCatalog"],
                                dataRowView["RealName"],
                                dataRowView["DisplayType"],
                                "新增",
                                true
                            });
                        }
                    }
                    else if (tBFileTender.Count > 0)
                    {
                        // Only the first matching project row is used. If the project holds two
                        // rows with the same key, the second stays in the view and, if it has
                        // content, is later reported as 删除.
                        byte[] array2 = tBFileTender[0]["BinFile"] as byte[];
                        // Deleting the matched project row drops it from the view's default
                        // current-rows state. The deletion pass below then cannot report it as 删除,
                        // and a second package row with the same key cannot match it again.
                        tBFileTender[0].Delete();
                        // ComparyBinFile returning true means the contents are treated as equal,
                        // giving 不变 with NeedChange false; any other result gives 修改 with
                        // NeedChange true.
                        if (ComFunction.ComparyBinFile(array2, array))
                        {
                            base.AddValueToDT(dataTable, new object[]
                            {
                                dataRowView["FileCatalog"],
                                dataRowView["RealName"],
                                dataRowView["DisplayType"],
                                "不变",
                                false
                            });
                        }
                        else
                        {
                            base.AddValueToDT(dataTable, new object[]
                            {
                                dataRowView["FileCatalog"],
                                dataRowView["RealName"],
                                dataRowView["DisplayType"],
                                "修改",
                                true
                            });
                        }
                    }
                    else
                    {
                        // No project row has this key while the package row has content, so the
                        // entry is new.
                        base.AddValueToDT(dataTable, new object[]
                        {
                            dataRowView["FileCatalog"],
                            dataRowView["RealName"],
                            dataRowView["DisplayType"],
                            "新增",
                            true
                        });
                    }
                }
                // Deletion pass. Project rows matched with content were deleted above; DisplayType
                // -1, 12 and 18 rows are never reported as deleted.
                tBFileTender.RowFilter = "DisplayType not in (-1,12,18)";
                foreach (DataRowView dataRowView in tBFileTender)
                {
                    // The same null-or-empty test as above, this time on the project row's
                    // BinFile.
                    byte[] array3 = dataRowView["BinFile"] as byte[];
                    // Project rows without content were not consumed by the first loop, so whether
                    // they still exist in the package is checked here by their three-field key.
                    if (array3 == null || array3.Length == 0)
                    {
                        // This re-filters the package view, which is no longer iterated; the
                        // filter is left in place and the variable is reassigned to the
                        // other-files view later.
                        tBFileTender2.RowFilter = string.Concat(new string[]
                        {
                            "RealName='",
                            dataRowView["RealName"]?.ToString(),
                            "' and DisplayType='",
                            dataRowView["DisplayType"]?.ToString(),
                            "' and FileCatalog='",
                            dataRowView["FileCatalog"]?.ToString(),
                            "'"
                        });
                        // Only when the package has no row with this key is the content-less
                        // project row 删除.
                        if (tBFileTender2.Count == 0)
                        {
                            base.AddValueToDT(dataTable, new object[]
                            {
                                dataRowView["FileCatalog"],
                                dataRowView["RealName"],
                                dataRowView["DisplayType"],
                                "删除",
                                true
                            });
                        }
                    }
                    else if (!(dataRowView["DisplayType"].ToString() == "10"))
                    {
                        // A project row that still has content found no package match, because
                        // matched rows were deleted above. It is 删除 unless its DisplayType is 10,
                        // which is skipped.
                        base.AddValueToDT(dataTable, new object[]
                        {
                            dataRowView["FileCatalog"],
                            dataRowView["RealName"],
                            dataRowView["DisplayType"],
                            "删除",
                            true
                        });
                    }
                }
                // Second opinion for rows of DisplayType 24, 23, 5, 6, 7 and 14 that are still 不变
                // after the content match. Rows already 新增, 修改 or 删除 are not rechecked.
                foreach (DataRow dataRow in dataTable.Select("DisplayType in (24,23,5,6,7,14)"))
                {
                    if (dataRow["ChangeDesc"].ToString() == "不变")
                    {
                        // GetSMJFilePath takes the project's SMJ.xml target, its PBZB file and the
                        // row's FileCatalog; the next line does the same for the package.
                        string smjfilePath = ComFunction.GetSMJFilePath(base.TBContext.TemplateTmpPath + "ZB\\SMJ.xml", base.TBContext.ProjectFileInfo.PbzbPath, dataRow["FileCatalog"].ToString());
                        // The package side passes its own unpacked PBZB.xml in the ZB folder
                        // rather than a project path.
                        string smjfilePath2 = ComFunction.GetSMJFilePath(base.dyFileInfo.TmpPath + "\\ZB\\SMJ.xml", base.dyFileInfo.TmpPath + "\\ZB\\PBZB.xml", dataRow["FileCatalog"].ToString());
                        // A true result from CompareXML2 turns the row into 修改 with NeedChange
                        // set; a false result keeps it 不变.
                        if (ComFunction.CompareXML2(smjfilePath, smjfilePath2))
                        {
                            dataRow["ChangeDesc"] = "修改";
                            dataRow["NeedChange"] = true;
                        }
                    }
                }
                // Roll-up. A DisplayType 23 row that is still 不变 becomes 修改 when any DisplayType
                // 24 row whose FileCatalog starts with its own has been flagged. This must run
                // after the SMJ pass so that flags set there are seen.
                foreach (DataRow dataRow2 in dataTable.Select("DisplayType in (23)"))
                {
                    if (dataRow2["ChangeDesc"].ToString() == "不变")
                    {
                        // Prefix match by like. For example, a DisplayType 23 row with FileCatalog
                        // "02" selects 24 rows such as "0201" and "02A". Restricting to
                        // DisplayType 24 keeps the 23 row itself out.
                        foreach (DataRow dataRow3 in dataTable.Select("FileCatalog like '" + dataRow2["FileCatalog"]?.ToString() + "%' and DisplayType in (24)"))
                        {
                            // NeedChange is a string column, so a flagged row reads "True" here.
                            if (dataRow3["NeedChange"].ToString() == "True")
                            {
                                dataRow2["ChangeDesc"] = "修改";
                                dataRow2["NeedChange"] = true;
                                // One flagged child is enough, so the inner loop stops at the
                                // first.
                                break;
                            }
                        }
                    }
                }
                // Second comparison set: the "other" file lists of both sides. Rows are matched on
                // RealName alone and recorded with DisplayType fixed to "10", whatever their
                // source value.
                tBFileTender = zBFileInfo.GetTBFileTenderOther();
                tBFileTender2 = base.dyFileInfo.GetTBFileTenderOther();
                foreach (DataRowView dataRowView2 in tBFileTender2)
                {
                    // Single quotes in RealName are doubled so that the filter still parses. For
                    // example, ab'c becomes ab''c inside the quoted literal.
                    tBFileTender.RowFilter = "RealName='" + dataRowView2["RealName"]?.ToString().Replace("'", "''") + "'";
                    byte[] array4 = dataRowView2["BinFile"] as byte[];
                    // Unlike the tender-file pass, there is no existence-only case: a match is
                    // always compared by content, and no match is always 新增.
                    if (tBFileTender.Count > 0)
                    {
                        byte[] array5 = tBFileTender[0]["BinFile"] as byte[];
                        // The matched project row is deleted so that only unmatched project files
                        // remain for the 删除 pass after this loop.
                        tBFileTender[0].Delete();
                        // Equal bytes give 不变 with NeedChange false; anything else is 修改 with
                        // NeedChange true.
                        if (ComFunction.ComparyBinFile(array5, array4))
                        {
                            base.AddValueToDT(dataTable, new object[]
                            {
                                dataRowView2["FileCatalog"],
                                dataRowView2["RealName"],
                                "10",
                                "不变",
                                false
                            });
                        }
                        else
                        {
                            base.AddValueToDT(dataTable, new object[]
                            {
                                dataRowView2["FileCatalog"],
                                dataRowView2["RealName"],
                                "10",
                                "修改",
                                true
                            });
                        }
                    }
                    else
                    {
                        // No project file of that name exists, so the package's file is 新增.
                        base.AddValueToDT(dataTable, new object[]
                        {
                            dataRowView2["FileCatalog"],
                            dataRowView2["RealName"],
                            "10",
                            "新增",
                            true
                        });
                    }
                }
                // Clearing the filter shows every project "other" row not consumed by a match.
                // Each of them is 删除, with no content or type checks.
                tBFileTender.RowFilter = "";
                foreach (DataRowView dataRowView3 in tBFileTender)
                {
                    base.AddValueToDT(dataTable, new object[]
                    {
                        dataRowView3["FileCatalog"],
                        dataRowView3["RealName"],
                        "10",
                        "删除",
                        true
                    });
                }
                // Economic file check. Both sides default to EcoMain.xml in their ZB folder; the
                // package path is absolute under TmpPath.
                string text = base.dyFileInfo.TmpPath + "\\ZB\\EcoMain.xml";
                // The project's PBZB is unpacked into TemplateTmpPath again after its ZB folder is
                // ensured. The HWQD, kbylb and technical extraction targets below all sit in that
                // folder.
                zBFileInfo.TmpPath = base.TBContext.TemplateTmpPath;
                if (!Directory.Exists(zBFileInfo.TmpPath + "ZB"))
                {
                    Directory.CreateDirectory(zBFileInfo.TmpPath + "ZB");
                }
                zBFileInfo.SpearetePBZB(base.TBContext.ProjectFileInfo.PbzbPath);
                // Project-side default, used unless both sides list a FileType 911 entry.
                string text2 = base.TBContext.TemplateTmpPath + "ZB\\EcoMain.xml";
                // FileType 911 entries on both sides switch the comparison to stored files. If
                // only one side has such an entry, both sides keep the EcoMain.xml defaults.
                DataView zBFileTender2 = base.dyFileInfo.GetZBFileTender();
                zBFileTender2.RowFilter = "FileType='911'";
                DataView zBFileTender3 = zBFileInfo.GetZBFileTender();
                zBFileTender3.RowFilter = "FileType='911'";
                if (zBFileTender2.Count > 0 && zBFileTender3.Count > 0)
                {
                    // The package's own 911 file is taken from its ZB folder, by the first row's
                    // FileName.
                    text = base.dyFileInfo.TmpPath + "\\ZB\\" + (zBFileTender2[0]["FileName"]?.ToString());
                    // ExecuteToInt returns the highest ZBDYTimes in TBFiles. GetFilePathByFileType
                    // uses it to pick the project's 911 file of that round; its out value is
                    // discarded.
                    int max = base.TBContext.ProjectFileInfo.ExecuteToInt("select max(ZBDYTimes) from TBFiles", null);
                    string empty = string.Empty;
                    text2 = base.TBContext.ProjectFileInfo.GetFilePathByFileType("911", out empty, max);
                }
                // Both files are hashed and only the two hash strings are compared, so any content
                // difference counts as a change.
                string left = FileOpi.HashFile(text2);
                string b7 = FileOpi.HashFile(text);
                if (left != b7)
                {
                    // A changed economic file relabels DisplayType 12 and 3 rows.
                    foreach (DataRow dataRow4 in dataTable.Select("DisplayType in (12,3)"))
                    {
                        // "删除;新增".Contains is a substring test. ChangeDesc here only ever holds
                        // one of the four labels, so it matches exactly 删除 and 新增, and those rows
                        // keep their label.
                        if (!"删除;新增".Contains(dataRow4["ChangeDesc"].ToString()))
                        {
                            dataRow4["ChangeDesc"] = "修改";
                            dataRow4["NeedChange"] = true;
                        }
                    }
                }
                // GetHWQDFilePath returns "NoNode" when the section is absent, and that side's
                // hash then stays "". If both sides lack it, "" equals "" and nothing is flagged;
                // if only one side lacks it, the hashes differ.
                string htmlPath = ComFunction.GetHWQDFilePath(base.dyFileInfo.TmpPath + "\\ZB\\HWQD.xml", base.dyFileInfo.TmpPath + "\\ZB\\PBZB.xml");
                string hwqdfilePath = ComFunction.GetHWQDFilePath(base.TBContext.TemplateTmpPath + "ZB\\HWQD.xml", base.TBContext.ProjectFileInfo.PbzbPath);
                // Kept empty for a "NoNode" side so that a missing section compares equal only to
                // another missing one.
                string left2 = "";
                string b8 = "";
                if (hwqdfilePath != "NoNode")
                {
                    left2 = FileOpi.HashFile(hwqdfilePath);
                }
                if (htmlPath != "NoNode")
                {
                    b8 = FileOpi.HashFile(htmlPath);
                }
                // Unlike the other section checks, every DisplayType 4 row becomes 修改 here,
                // including rows already marked 新增 or 删除.
                if (left2 != b8)
                {
                    foreach (DataRow dataRow5 in dataTable.Select("DisplayType in (4)"))
                    {
                        dataRow5["ChangeDesc"] = "修改";
                        dataRow5["NeedChange"] = true;
                    }
                }
                // kbylb section: the same "NoNode" and empty-hash rule, with the package side read
                // from its own PBZB.xml and the project side from PbzbPath.
                string htmlPath2 = ComFunction.GetKBInfoFilePath(base.dyFileInfo.TmpPath + "\\ZB\\kbylb.xml", base.dyFileInfo.TmpPath + "\\ZB\\PBZB.xml");
                string kbinfoFilePath = ComFunction.GetKBInfoFilePath(base.TBContext.TemplateTmpPath + "ZB\\kbylb.xml", base.TBContext.ProjectFileInfo.PbzbPath);
                string left3 = "";
                string b9 = "";
                if (kbinfoFilePath != "NoNode")
                {
                    left3 = FileOpi.HashFile(kbinfoFilePath);
                }
                if (htmlPath2 != "NoNode")
                {
                    b9 = FileOpi.HashFile(htmlPath2);
                }
                // A difference relabels DisplayType 9 and 19 rows, except those already added or
                // deleted.
                if (left3 != b9)
                {
                    foreach (DataRow dataRow6 in dataTable.Select("DisplayType in (9,19)"))
                    {
                        if (!"删除;新增".Contains(dataRow6["ChangeDesc"].ToString()))
                        {
                            dataRow6["ChangeDesc"] = "修改";
                            dataRow6["NeedChange"] = true;
                        }
                    }
                }
                // Technical section: GetTechFilePath is given each side's target XML and PBZB
                // file, and only the returned paths are hashed.
                string htmlPath3 = ComFunction.GetTechFilePath(base.dyFileInfo.TmpPath + "\\ZB\\techPFD.xml", base.dyFileInfo.TmpPath + "\\ZB\\PBZB.xml");
                string techFilePath = ComFunction.GetTechFilePath(base.TBContext.TemplateTmpPath + "ZB\\techPDF.xml", base.TBContext.ProjectFileInfo.PbzbPath);
                string left4 = "";
                string b10 = "";
                if (htmlPath3 != "NoNode")
                {
                    left4 = FileOpi.HashFile(htmlPath3);
                }
                if (techFilePath != "NoNode")
                {
                    b10 = FileOpi.HashFile(techFilePath);
                }
                // This routine alone includes DisplayType 37 with 1 and 17; as elsewhere, 新增 and
                // 删除 rows keep their labels.
                if (b10 != left4)
                {
                    foreach (DataRow dataRow7 in dataTable.Select("DisplayType in (1,37,17)"))
                    {
                        if (!"删除;新增".Contains(dataRow7["ChangeDesc"].ToString()))
                        {
                            dataRow7["ChangeDesc"] = "修改";
                            dataRow7["NeedChange"] = true;
                        }
                    }
                }
                // TransformationDV receives the default view and the FileCatalog column name. Its
                // Table replaces dataTable, so the grid and tbfilelst both get the returned table
                // rather than the one built above.
                dataTable = ComFunction.TransformationDV(dataTable.DefaultView, "FileCatalog").Table;
                // With automatic columns off, only the columns already defined on dataGridView1
                // appear.
                this.dataGridView1.AutoGenerateColumns = false;
                // Binding to the default view means grid edits are written into the table that
                // tbfilelst also holds.
                this.dataGridView1.DataSource = dataTable.DefaultView;
                // tbfilelst is the same table instance the grid shows, so it reflects the user's
                // edits.
                base.tbfilelst = dataTable;
                // Runs after binding because Rows only exists once DataSource is set; each grid
                // row maps back to its DataRowView.
                for (int j = 0; j < this.dataGridView1.Rows.Count; j++)
                {
                    // Any label other than 不变, that is 新增, 修改 or 删除, is highlighted.
                    if ((this.dataGridView1.Rows[j].DataBoundItem as DataRowView)["ChangeDesc"].ToString() != "不变")
                    {
                        this.dataGridView1.Rows[j].DefaultCellStyle.ForeColor = Color.Red;
                    }
                }
                // Ends the DQ_GuYuan routine; its explanation file was already shown near the
                // start.
                return;
            }
            // RGXEWQD template routine. It follows the same comparison with two differences: an
            // extra QDItem check flags DisplayType 33 rows, and the explanation file is shown only
            // after the grid is filled.
            if (base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode.Equals("RGXEWQD"))
            {
                // Same section lookup as before. A BiaoDuanBM without ★ yields a single entry, so
                // a matching GCBH gives MultIndex 0.
                if (!string.IsNullOrEmpty(base.TBContext.ProjectFileInfo.CurrentProject.GCBH))
                {
                    string[] bd = base.dyFileInfo.BiaoDuanBM.Split(new char[]
                    {
                        '★'
                    });
                    for (int i = 0; i < bd.Length; i++)
                    {
                        if (bd[i] == base.TBContext.ProjectFileInfo.CurrentProject.GCBH)
                        {
                            base.dyFileInfo.MultIndex = i;
                            break;
                        }
                    }
                }
                // The package is split only after MultIndex is settled, as in every routine.
                base.dyFileInfo.SeparateZBFile();
                // A template mismatch ends the load before the project side is unpacked; the same
                // warning is shown.
                if (base.dyFileInfo.UseZBTempCode != base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode)
                {
                    MsgBoxA.ShowWarning("导入的答疑文件范本跟目前制作的文件范本不一致，请使用答疑文件新建！");
                    base.Close();
                    return;
                }
                // Here the 107 lookup only decides whether to continue. The still-filtered view is
                // reused at the end to display the file.
                DataView zBFileTender = base.dyFileInfo.GetZBFileTender();
                zBFileTender.RowFilter = "FileType=107";
                // Because of &&, the question is asked only when no 107 row exists; when one
                // exists, the condition is false at once.
                if (zBFileTender.Count == 0 && !MsgBoxA.ShowQuestionYesNo("答疑文件中未找到说明文件，是否继续导入"))
                {
                    base.Close();
                    return;
                }
                // The project-side baseline is built exactly as in the first routine.
                ZBFileInfo zBFileInfo = ZBFileInfo.CreateFormPBZB(base.TBContext, base.TBContext.ProjectFileInfo.PbzbPath);
                zBFileInfo.TmpPath = base.TBContext.TemplateTmpPath;
                DirectoryOpi.Exists(zBFileInfo.TmpPath + "\\ZB", false);
                zBFileInfo.SpearetePBZB(base.TBContext.ProjectFileInfo.PbzbPath);
                // Five columns, as in the first routine. Each AddValueToDT call below passes its
                // five values in this column order.
                DataTable dataTable = new DataTable();
                dataTable.Columns.Add("FileCatalog");
                dataTable.Columns.Add("RealName");
                dataTable.Columns.Add("DisplayType");
                dataTable.Columns.Add("ChangeDesc");
                dataTable.Columns.Add("NeedChange");
                DataView tBFileTender = zBFileInfo.GetTBFileTender();
                DataView tBFileTender2 = base.dyFileInfo.GetTBFileTender();
                // Tender-file pass. For example, a package row with content whose key matches a
                // project row holding different bytes gives 修改, and that project row leaves the
                // view.
                foreach (DataRowView dataRowView in tBFileTender2)
                {
                    tBFileTender.RowFilter = string.Concat(new string[]
                    {
                        "RealName='",
                        dataRowView["RealName"]?.ToString(),
                        "' and DisplayType='",
                        dataRowView["DisplayType"]?.ToString(),
                        "' and FileCatalog='",
                        dataRowView["FileCatalog"]?.ToString(),
                        "'"
                    });
                    // A null or empty BinFile on the package row sends DisplayType values other
                    // than 11 to the existence-only test.
                    byte[] array = dataRowView["BinFile"] as byte[];
                    // Example: DisplayType "3" with an empty BinFile and no project match gives
                    // 新增; with a match it gives 不变 without any byte comparison.
                    if (dataRowView["DisplayType"].ToString() != "11" && (array == null || array.Length == 0))
                    {
                        if (tBFileTender.Count > 0)
                        {
                            base.AddValueToDT(dataTable, new object[]
                            {
                                dataRowView["FileCatalog"],
                                dataRowView["RealName"],
                                dataRowView["DisplayType"],
                                "不变",
                                false
                            });
                        }
                        else
                        {
                            base.AddValueToDT(dataTable, new object[]
                            {
                                dataRowView["FileCatalog"],
                                dataRowView["RealName"],
                                dataRowView["DisplayType"],
                                "新增",
                                true
                            });
                        }
                    }
                    else if (tBFileTender.Count > 0)
                    {
                        byte[] array2 = tBFileTender[0]["BinFile"] as byte[];
                        // The consumed project row is removed from the current-rows view before
                        // the bytes are compared; only its BinFile, read just above, is needed
                        // afterwards.
                        tBFileTender[0].Delete();
                        if (ComFunction.ComparyBinFile(array2, array))
                        {
                            base.AddValueToDT(dataTable, new object[]
                            {
                                dataRowView["FileCatalog"],
                                dataRowView["RealName"],
                                dataRowView["DisplayType"],
                                "不变",
                                false
                            });
                        }
                        else
                        {
                            base.AddValueToDT(dataTable, new object[]
                            {
                                dataRowView["FileCatalog"],
                                dataRowView["RealName"],
                                dataRowView["DisplayType"],
                                "修改",
                                true
                            });
                        }
                    }
                    else
                    {
                        base.AddValueToDT(dataTable, new object[]
                        {
                            dataRowView["FileCatalog"],
                            dataRowView["RealName"],
                            dataRowView["DisplayType"],
                            "新增",
                            true
                        });
                    }
                }
                // For example, a project row with content and DisplayType 10 that no package row
                // matched is not reported by this pass.
                tBFileTender.RowFilter = "DisplayType not in (-1,12,18)";
                foreach (DataRowView dataRowView in tBFileTender)
                {
                    byte[] array3 = dataRowView["BinFile"] as byte[];
                    if (array3 == null || array3.Length == 0)
                    {
                        // A content-less project row is looked up in the package by the same
                        // three-field key built from its own values.
                        tBFileTender2.RowFilter = string.Concat(new string[]
                        {
                            "RealName='",
                            dataRowView["RealName"]?.ToString(),
                            "' and DisplayType='",
                            dataRowView["DisplayType"]?.ToString(),
                            "' and FileCatalog='",
                            dataRowView["FileCatalog"]?.ToString(),
                            "'"
                        });
                        // Any package row with the same key, with or without content, keeps this
                        // project row from being reported.
                        if (tBFileTender2.Count == 0)
                        {
                            base.AddValueToDT(dataTable, new object[]
                            {
                                dataRowView["FileCatalog"],
                                dataRowView["RealName"],
                                dataRowView["DisplayType"],
                                "删除",
                                true
                            });
                        }
                    }
                    else if (!(dataRowView["DisplayType"].ToString() == "10"))
                    {
                        base.AddValueToDT(dataTable, new object[]
                        {
                            dataRowView["FileCatalog"],
                            dataRowView["RealName"],
                            dataRowView["DisplayType"],
                            "删除",
                            true
                        });
                    }
                }
                // SMJ recheck, limited to rows still 不变 after the two passes, as in the first
                // routine.
                foreach (DataRow dataRow in dataTable.Select("DisplayType in (24,23,5,6,7,14)"))
                {
                    if (dataRow["ChangeDesc"].ToString() == "不变")
                    {
                        string smjfilePath = ComFunction.GetSMJFilePath(base.TBContext.TemplateTmpPath + "ZB\\SMJ.xml", base.TBContext.ProjectFileInfo.PbzbPath, dataRow["FileCatalog"].ToString());
                        string smjfilePath2 = ComFunction.GetSMJFilePath(base.dyFileInfo.TmpPath + "\\ZB\\SMJ.xml", base.dyFileInfo.TmpPath + "\\ZB\\PBZB.xml", dataRow["FileCatalog"].ToString());
                        if (ComFunction.CompareXML2(smjfilePath, smjfilePath2))
                        {
                            dataRow["ChangeDesc"] = "修改";
                            dataRow["NeedChange"] = true;
                        }
                    }
                }
                // Roll-up of flagged DisplayType 24 children onto their DisplayType 23 parent.
                foreach (DataRow dataRow2 in dataTable.Select("DisplayType in (23)"))
                {
                    if (dataRow2["ChangeDesc"].ToString() == "不变")
                    {
                        foreach (DataRow dataRow3 in dataTable.Select("FileCatalog like '" + dataRow2["FileCatalog"]?.ToString() + "%' and DisplayType in (24)"))
                        {
                            if (dataRow3["NeedChange"].ToString() == "True")
                            {
                                dataRow2["ChangeDesc"] = "修改";
                                dataRow2["NeedChange"] = true;
                                break;
                            }
                        }
                    }
                }
                // Other-file pass. For example, a package file whose RealName has no project
                // counterpart is 新增 with DisplayType "10".
                tBFileTender = zBFileInfo.GetTBFileTenderOther();
                tBFileTender2 = base.dyFileInfo.GetTBFileTenderOther();
                foreach (DataRowView dataRowView2 in tBFileTender2)
                {
                    // Doubled quotes keep names containing an apostrophe matchable.
                    tBFileTender.RowFilter = "RealName='" + dataRowView2["RealName"]?.ToString().Replace("'", "''") + "'";
                    byte[] array4 = dataRowView2["BinFile"] as byte[];
                    if (tBFileTender.Count > 0)
                    {
                        byte[] array5 = tBFileTender[0]["BinFile"] as byte[];
                        // A consumed project file cannot resurface in the 删除 pass below.
                        tBFileTender[0].Delete();
                        if (ComFunction.ComparyBinFile(array5, array4))
                        {
                            base.AddValueToDT(dataTable, new object[]
                            {
                                dataRowView2["FileCatalog"],
                                dataRowView2["RealName"],
                                "10",
                                "不变",
                                false
                            });
                        }
                        else
                        {
                            base.AddValueToDT(dataTable, new object[]
                            {
                                dataRowView2["FileCatalog"],
                                dataRowView2["RealName"],
                                "10",
                                "修改",
                                true
                            });
                        }
                    }
                    else
                    {
                        base.AddValueToDT(dataTable, new object[]
                        {
                            dataRowView2["FileCatalog"],
                            dataRowView2["RealName"],
                            "10",
                            "新增",
                            true
                        });
                    }
                }
                // Every project "other" file left undeleted counts as removed by the package.
                tBFileTender.RowFilter = "";
                foreach (DataRowView dataRowView3 in tBFileTender)
                {
                    base.AddValueToDT(dataTable, new object[]
                    {
                        dataRowView3["FileCatalog"],
                        dataRowView3["RealName"],
                        "10",
                        "删除",
                        true
                    });
                }
                // Economic file check with the same 911 selection; if either side lacks a 911
                // entry, both sides compare EcoMain.xml.
                string text = base.dyFileInfo.TmpPath + "\\ZB\\EcoMain.xml";
                zBFileInfo.TmpPath = base.TBContext.TemplateTmpPath;
                if (!Directory.Exists(zBFileInfo.TmpPath + "ZB"))
                {
                    Directory.CreateDirectory(zBFileInfo.TmpPath + "ZB");
                }
                zBFileInfo.SpearetePBZB(base.TBContext.ProjectFileInfo.PbzbPath);
                string text2 = base.TBContext.TemplateTmpPath + "ZB\\EcoMain.xml";
                DataView zBFileTender2 = base.dyFileInfo.GetZBFileTender();
                zBFileTender2.RowFilter = "FileType='911'";
                DataView zBFileTender3 = zBFileInfo.GetZBFileTender();
                zBFileTender3.RowFilter = "FileType='911'";
                if (zBFileTender2.Count > 0 && zBFileTender3.Count > 0)
                {
                    text = base.dyFileInfo.TmpPath + "\\ZB\\" + (zBFileTender2[0]["FileName"]?.ToString());
                    // The highest ZBDYTimes picks which stored round of the project's 911 file is
                    // compared.
                    int max = base.TBContext.ProjectFileInfo.ExecuteToInt("select max(ZBDYTimes) from TBFiles", null);
                    string empty = string.Empty;
                    text2 = base.TBContext.ProjectFileInfo.GetFilePathByFileType("911", out empty, max);
                }
                string left = FileOpi.HashFile(text2);
                string b7 = FileOpi.HashFile(text);
                // Any hash difference relabels DisplayType 12 and 3 rows not already added or
                // deleted.
                if (left != b7)
                {
                    // DisplayType 12 rows are never 删除 here, because the deletion pass skipped
                    // them, but they can be 新增; the guard below leaves those alone.
                    foreach (DataRow dataRow4 in dataTable.Select("DisplayType in (12,3)"))
                    {
                        if (!"删除;新增".Contains(dataRow4["ChangeDesc"].ToString()))
                        {
                            dataRow4["ChangeDesc"] = "修改";
                            dataRow4["NeedChange"] = true;
                        }
                    }
                }
                // HWQD check: both paths are extracted first, then hashed only when not "NoNode".
                string htmlPath = ComFunction.GetHWQDFilePath(base.dyFileInfo.TmpPath + "\\ZB\\HWQD.xml", base.dyFileInfo.TmpPath + "\\ZB\\PBZB.xml");
                string hwqdfilePath = ComFunction.GetHWQDFilePath(base.TBContext.TemplateTmpPath + "ZB\\HWQD.xml", base.TBContext.ProjectFileInfo.PbzbPath);
                string left2 = "";
                string b8 = "";
                if (hwqdfilePath != "NoNode")
                {
                    left2 = FileOpi.HashFile(hwqdfilePath);
                }
                if (htmlPath != "NoNode")
                {
                    b8 = FileOpi.HashFile(htmlPath);
                }
                // A difference relabels all DisplayType 4 rows without the added-or-deleted guard.
                if (left2 != b8)
                {
                    foreach (DataRow dataRow5 in dataTable.Select("DisplayType in (4)"))
                    {
                        dataRow5["ChangeDesc"] = "修改";
                        dataRow5["NeedChange"] = true;
                    }
                }
                // kbylb check, using the same empty-hash convention for a missing section.
                string htmlPath2 = ComFunction.GetKBInfoFilePath(base.dyFileInfo.TmpPath + "\\ZB\\kbylb.xml", base.dyFileInfo.TmpPath + "\\ZB\\PBZB.xml");
                string kbinfoFilePath = ComFunction.GetKBInfoFilePath(base.TBContext.TemplateTmpPath + "ZB\\kbylb.xml", base.TBContext.ProjectFileInfo.PbzbPath);
                string left3 = "";
                string b9 = "";
                if (kbinfoFilePath != "NoNode")
                {
                    left3 = FileOpi.HashFile(kbinfoFilePath);
                }
                if (htmlPath2 != "NoNode")
                {
                    b9 = FileOpi.HashFile(htmlPath2);
                }
                if (left3 != b9)
                {
                    foreach (DataRow dataRow6 in dataTable.Select("DisplayType in (9,19)"))
                    {
                        if (!"删除;新增".Contains(dataRow6["ChangeDesc"].ToString()))
                        {
                            dataRow6["ChangeDesc"] = "修改";
                            dataRow6["NeedChange"] = true;
                        }
                    }
                }
                // Technical check. This routine flags DisplayType 1 and 17 only.
                string htmlPath3 = ComFunction.GetTechFilePath(base.dyFileInfo.TmpPath + "\\ZB\\techPFD.xml", base.dyFileInfo.TmpPath + "\\ZB\\PBZB.xml");
                string techFilePath = ComFunction.GetTechFilePath(base.TBContext.TemplateTmpPath + "ZB\\techPDF.xml", base.TBContext.ProjectFileInfo.PbzbPath);
                string left4 = "";
                string b10 = "";
                if (htmlPath3 != "NoNode")
                {
                    left4 = FileOpi.HashFile(htmlPath3);
                }
                if (techFilePath != "NoNode")
                {
                    b10 = FileOpi.HashFile(techFilePath);
                }
                // The operands are reversed compared with the hash checks above, but only
                // inequality matters.
                if (b10 != left4)
                {
                    foreach (DataRow dataRow7 in dataTable.Select("DisplayType in (1,17)"))
                    {
                        if (!"删除;新增".Contains(dataRow7["ChangeDesc"].ToString()))
                        {
                            dataRow7["ChangeDesc"] = "修改";
                            dataRow7["NeedChange"] = true;
                        }
                    }
                }
                // QDItem check, present in this routine only. GetQDItemFilePath copies each side's
                // QdCS node into its QDItem.xml, or returns "NoNode" when there is none.
                string qdItemPath = this.GetQDItemFilePath(base.dyFileInfo.TmpPath + "\\ZB\\QDItem.xml", base.dyFileInfo.TmpPath + "\\ZB\\PBZB.xml");
                string qdItemFilePath = this.GetQDItemFilePath(base.TBContext.TemplateTmpPath + "ZB\\QDItem.xml", base.TBContext.ProjectFileInfo.PbzbPath);
                string left5 = "";
                string b11 = "";
                // left5 holds the package hash and b11 the project hash; both stay "" for a
                // missing QdCS.
                if (qdItemPath != "NoNode")
                {
                    left5 = FileOpi.HashFile(qdItemPath);
                }
                if (qdItemFilePath != "NoNode")
                {
                    b11 = FileOpi.HashFile(qdItemFilePath);
                }
                // Example: QdCS present only in the project's PBZB gives "" against a hash, so
                // DisplayType 33 rows not already added or deleted become 修改.
                if (b11 != left5)
                {
                    // The filter compares with the quoted text '33', which fits the untyped,
                    // string DisplayType column.
                    foreach (DataRow dataRow8 in dataTable.Select("DisplayType='33'"))
                    {
                        if (!"删除;新增".Contains(dataRow8["ChangeDesc"].ToString()))
                        {
                            dataRow8["ChangeDesc"] = "修改";
                            dataRow8["NeedChange"] = true;
                        }
                    }
                }
                // The transformed table replaces the built one before binding, as in the first
                // routine.
                dataTable = ComFunction.TransformationDV(dataTable.DefaultView, "FileCatalog").Table;
                this.dataGridView1.AutoGenerateColumns = false;
                this.dataGridView1.DataSource = dataTable.DefaultView;
                base.tbfilelst = dataTable;
                // Besides the red text, the checkbox in cell index 3 of each changed row is made
                // read-only, so the user cannot toggle it for a row that differs.
                for (int j = 0; j < this.dataGridView1.Rows.Count; j++)
                {
                    if ((this.dataGridView1.Rows[j].DataBoundItem as DataRowView)["ChangeDesc"].ToString() != "不变")
                    {
                        this.dataGridView1.Rows[j].DefaultCellStyle.ForeColor = Color.Red;
                        ((DataGridViewCheckBoxCell)this.dataGridView1.Rows[j].Cells[3]).ReadOnly = true;
                    }
                }
                // The explanation file is shown last and only when the 107 view found one. If the
                // user chose to continue without it, nothing is opened.
                if (zBFileTender.Count > 0)
                {
                    string filePath = base.dyFileInfo.TmpPath + "\\ZB\\" + (zBFileTender[0]["FileName"]?.ToString());
                    // The same PdfOpenType choice as the first routine: the row's SignatureType
                    // first, otherwise the scan-code/H5 switch.
                    if (string.IsNullOrEmpty(zBFileTender[0]["SignatureType"].ToString()))
                    {
                        base.TBContext.BasicDB.PdfOpenType = ((!(base.TBContext.IsScanCode && base.TBContext.IsShowH5)) ? base.TBContext.BasicDB.OrgPdfOpenType : base.TBContext.BasicDB.BZT_PdfOpenType);
                    }
                    else
                    {
                        base.TBContext.BasicDB.PdfOpenType = zBFileTender[0]["SignatureType"].ToString();
                    }
                    this.fileShowCtl1.ShowFile(filePath, false);
                    // Returns after displaying the file; without a 107 row, control falls through
                    // to the end of the handler.
                    return;
                }
            }
            else
            {
                // Third routine, used when a fresh ProjectFileInfoEM's CheckPBBFByPbzb returns
                // true for the project's PBZB file. It matches the RGXEWQD routine without the
                // QDItem check, and its technical comparison uses GetAllFilePath instead of
                // GetTechFilePath.
                if (new ProjectFileInfoEM().CheckPBBFByPbzb(base.TBContext.ProjectFileInfo.PbzbPath))
                {
                    if (!string.IsNullOrEmpty(base.TBContext.ProjectFileInfo.CurrentProject.GCBH))
                    {
                        // Split keeps empty entries. For example, "A★★B" gives three entries, and
                        // a GCBH of "B" yields MultIndex 2.
                        string[] bd = base.dyFileInfo.BiaoDuanBM.Split(new char[]
                        {
                            '★'
                        });
                        for (int i = 0; i < bd.Length; i++)
                        {
                            if (bd[i] == base.TBContext.ProjectFileInfo.CurrentProject.GCBH)
                            {
                                base.dyFileInfo.MultIndex = i;
                                break;
                            }
                        }
                    }
                    // The split has to come before the template code comparison that follows.
                    base.dyFileInfo.SeparateZBFile();
                    // The comparison is case-sensitive; codes differing only in letter case still
                    // trigger the warning and close the form.
                    if (base.dyFileInfo.UseZBTempCode != base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode)
                    {
                        MsgBoxA.ShowWarning("导入的答疑文件范本跟目前制作的文件范本不一致，请使用答疑文件新建！");
                        base.Close();
                        return;
                    }
                    DataView zBFileTender = base.dyFileInfo.GetZBFileTender();
                    zBFileTender.RowFilter = "FileType=107";
                    // No explanation file combined with a No answer closes the form before any
                    // comparison work.
                    if (zBFileTender.Count == 0 && !MsgBoxA.ShowQuestionYesNo("答疑文件中未找到说明文件，是否继续导入"))
                    {
                        base.Close();
                        return;
                    }
                    // The baseline is rebuilt from the project's PBZB, as in the other routines.
                    ZBFileInfo zBFileInfo = ZBFileInfo.CreateFormPBZB(base.TBContext, base.TBContext.ProjectFileInfo.PbzbPath);
                    zBFileInfo.TmpPath = base.TBContext.TemplateTmpPath;
                    DirectoryOpi.Exists(zBFileInfo.TmpPath + "\\ZB", false);
                    zBFileInfo.SpearetePBZB(base.TBContext.ProjectFileInfo.PbzbPath);
                    DataTable dataTable = new DataTable();
                    dataTable.Columns.Add("FileCatalog");
                    dataTable.Columns.Add("RealName");
                    dataTable.Columns.Add("DisplayType");
                    dataTable.Columns.Add("ChangeDesc");
                    dataTable.Columns.Add("NeedChange");
                    // Same tender-file comparison: key on RealName, DisplayType and FileCatalog,
                    // content by byte comparison.
                    DataView tBFileTender = zBFileInfo.GetTBFileTender();
                    DataView tBFileTender2 = base.dyFileInfo.GetTBFileTender();
                    foreach (DataRowView dataRowView in tBFileTender2)
                    {
                        tBFileTender.RowFilter = string.Concat(new string[]
                        {
                            "RealName='",
                            dataRowView["RealName"]?.ToString(),
                            "' and DisplayType='",
                            dataRowView["DisplayType"]?.ToString(),
                            "' and FileCatalog='",
                            dataRowView["FileCatalog"]?.ToString(),
                            "'"
                        });
                        byte[] array = dataRowView["BinFile"] as byte[];
                        // Existence-only test for content-less rows other than DisplayType 11.
                        if (dataRowView["DisplayType"].ToString() != "11" && (array == null || array.Length == 0))
                        {
                            if (tBFileTender.Count > 0)
                            {
                                base.AddValueToDT(dataTable, new object[]
                                {
                                    dataRowView["FileCatalog"],
                                    dataRowView["RealName"],
                                    dataRowView["DisplayType"],
                                    "不变",
                                    false
                                });
                            }
                            else
                            {
                                base.AddValueToDT(dataTable, new object[]
                                {
                                    dataRowView["FileCatalog"],
                                    dataRowView["RealName"],
                                    dataRowView["DisplayType"],
                                    "新增",
                                    true
                                });
                            }
                        }
                        else if (tBFileTender.Count > 0)
                        {
                            byte[] array2 = tBFileTender[0]["BinFile"] as byte[];
                            // Consuming the match here is what lets the 删除 pass treat any
                            // remaining project row with content as unmatched.
                            tBFileTender[0].Delete();
                            if (ComFunction.ComparyBinFile(array2, array))
                            {
                                base.AddValueToDT(dataTable, new object[]
                                {
                                    dataRowView["FileCatalog"],
                                    dataRowView["RealName"],
                                    dataRowView["DisplayType"],
                                    "不变",
                                    false
                                });
                            }
                            else
                            {
                                base.AddValueToDT(dataTable, new object[]
                                {
                                    dataRowView["FileCatalog"],
                                    dataRowView["RealName"],
                                    dataRowView["DisplayType"],
                                    "修改",
                                    true
                                });
                            }
                        }
                        else
                        {
                            base.AddValueToDT(dataTable, new object[]
                            {
                                dataRowView["FileCatalog"],
                                dataRowView["RealName"],
                                dataRowView["DisplayType"],
                                "新增",
                                true
                            });
                        }
                    }
                    // Rows of DisplayType -1, 12 and 18 are kept out of the 删除 report in this
                    // routine too.
                    tBFileTender.RowFilter = "DisplayType not in (-1,12,18)";
                    foreach (DataRowView dataRowView in tBFileTender)
                    {
                        byte[] array3 = dataRowView["BinFile"] as byte[];
                        if (array3 == null || array3.Length == 0)
                        {
                            tBFileTender2.RowFilter = string.Concat(new string[]
                            {
                                "RealName='",
                                dataRowView["RealName"]?.ToString(),
                                "' and DisplayType='",
                                dataRowView["DisplayType"]?.ToString(),
                                "' and FileCatalog='",
                                dataRowView["FileCatalog"]?.ToString(),
                                "'"
                            });
                            if (tBFileTender2.Count == 0)
                            {
                                base.AddValueToDT(dataTable, new object[]
                                {
                                    dataRowView["FileCatalog"],
                                    dataRowView["RealName"],
                                    dataRowView["DisplayType"],
                                    "删除",
                                    true
                                });
                            }
                        }
                        else if (!(dataRowView["DisplayType"].ToString() == "10"))
                        {
                            base.AddValueToDT(dataTable, new object[]
                            {
                                dataRowView["FileCatalog"],
                                dataRowView["RealName"],
                                dataRowView["DisplayType"],
                                "删除",
                                true
                            });
                        }
                    }
                    // SMJ recheck for the listed DisplayType values still 不变.
                    foreach (DataRow dataRow in dataTable.Select("DisplayType in (24,23,5,6,7,14)"))
                    {
                        if (dataRow["ChangeDesc"].ToString() == "不变")
                        {
                            string smjfilePath = ComFunction.GetSMJFilePath(base.TBContext.TemplateTmpPath + "ZB\\SMJ.xml", base.TBContext.ProjectFileInfo.PbzbPath, dataRow["FileCatalog"].ToString());
                            string smjfilePath2 = ComFunction.GetSMJFilePath(base.dyFileInfo.TmpPath + "\\ZB\\SMJ.xml", base.dyFileInfo.TmpPath + "\\ZB\\PBZB.xml", dataRow["FileCatalog"].ToString());
                            if (ComFunction.CompareXML2(smjfilePath, smjfilePath2))
                            {
                                dataRow["ChangeDesc"] = "修改";
                                dataRow["NeedChange"] = true;
                            }
                        }
                    }
                    // Parent rows of DisplayType 23 inherit a change from any flagged DisplayType
                    // 24 row under their catalog prefix.
                    foreach (DataRow dataRow2 in dataTable.Select("DisplayType in (23)"))
                    {
                        if (dataRow2["ChangeDesc"].ToString() == "不变")
                        {
                            foreach (DataRow dataRow3 in dataTable.Select("FileCatalog like '" + dataRow2["FileCatalog"]?.ToString() + "%' and DisplayType in (24)"))
                            {
                                if (dataRow3["NeedChange"].ToString() == "True")
                                {
                                    dataRow2["ChangeDesc"] = "修改";
                                    dataRow2["NeedChange"] = true;
                                    break;
                                }
                            }
                        }
                    }
                    // Both views are replaced by the "other" file lists, which discards the
                    // filters set on the tender-file views.
                    tBFileTender = zBFileInfo.GetTBFileTenderOther();
                    tBFileTender2 = base.dyFileInfo.GetTBFileTenderOther();
                    foreach (DataRowView dataRowView2 in tBFileTender2)
                    {
                        tBFileTender.RowFilter = "RealName='" + dataRowView2["RealName"]?.ToString().Replace("'", "''") + "'";
                        byte[] array4 = dataRowView2["BinFile"] as byte[];
                        if (tBFileTender.Count > 0)
                        {
                            byte[] array5 = tBFileTender[0]["BinFile"] as byte[];
                            tBFileTender[0].Delete();
                            if (ComFunction.ComparyBinFile(array5, array4))
                            {
                                base.AddValueToDT(dataTable, new object[]
                                {
                                    dataRowView2["FileCatalog"],
                                    dataRowView2["RealName"],
                                    "10",
                                    "不变",
                                    false
                                });
                            }
                            else
                            {
                                base.AddValueToDT(dataTable, new object[]
                                {
                                    dataRowView2["FileCatalog"],
                                    dataRowView2["RealName"],
                                    "10",
                                    "修改",
                                    true
                                });
                            }
                        }
                        else
                        {
                            base.AddValueToDT(dataTable, new object[]
                            {
                                dataRowView2["FileCatalog"],
                                dataRowView2["RealName"],
                                "10",
                                "新增",
                                true
                            });
                        }
                    }
                    // Remaining project "other" files are reported as 删除.
                    tBFileTender.RowFilter = "";
                    foreach (DataRowView dataRowView3 in tBFileTender)
                    {
                        base.AddValueToDT(dataTable, new object[]
                        {
                            dataRowView3["FileCatalog"],
                            dataRowView3["RealName"],
                            "10",
                            "删除",
                            true
                        });
                    }
                    // Economic file comparison, including the 911 and highest-ZBDYTimes selection.
                    string text = base.dyFileInfo.TmpPath + "\\ZB\\EcoMain.xml";
                    zBFileInfo.TmpPath = base.TBContext.TemplateTmpPath;
                    if (!Directory.Exists(zBFileInfo.TmpPath + "ZB"))
                    {
                        Directory.CreateDirectory(zBFileInfo.TmpPath + "ZB");
                    }
                    zBFileInfo.SpearetePBZB(base.TBContext.ProjectFileInfo.PbzbPath);
                    string text2 = base.TBContext.TemplateTmpPath + "ZB\\EcoMain.xml";
                    DataView zBFileTender2 = base.dyFileInfo.GetZBFileTender();
                    zBFileTender2.RowFilter = "FileType='911'";
                    DataView zBFileTender3 = zBFileInfo.GetZBFileTender();
                    zBFileTender3.RowFilter = "FileType='911'";
                    if (zBFileTender2.Count > 0 && zBFileTender3.Count > 0)
                    {
                        text = base.dyFileInfo.TmpPath + "\\ZB\\" + (zBFileTender2[0]["FileName"]?.ToString());
                        int max = base.TBContext.ProjectFileInfo.ExecuteToInt("select max(ZBDYTimes) from TBFiles", null);
                        string empty = string.Empty;
                        text2 = base.TBContext.ProjectFileInfo.GetFilePathByFileType("911", out empty, max);
                    }
                    string left = FileOpi.HashFile(text2);
                    string b7 = FileOpi.HashFile(text);
                    // A hash difference relabels DisplayType 12 and 3 rows still 不变 or 修改.
                    if (left != b7)
                    {
                        foreach (DataRow dataRow4 in dataTable.Select("DisplayType in (12,3)"))
                        {
                            if (!"删除;新增".Contains(dataRow4["ChangeDesc"].ToString()))
                            {
                                dataRow4["ChangeDesc"] = "修改";
                                dataRow4["NeedChange"] = true;
                            }
                        }
                    }
                    // HWQD comparison; a difference relabels every DisplayType 4 row.
                    string htmlPath = ComFunction.GetHWQDFilePath(base.dyFileInfo.TmpPath + "\\ZB\\HWQD.xml", base.dyFileInfo.TmpPath + "\\ZB\\PBZB.xml");
                    string hwqdfilePath = ComFunction.GetHWQDFilePath(base.TBContext.TemplateTmpPath + "ZB\\HWQD.xml", base.TBContext.ProjectFileInfo.PbzbPath);
                    string left2 = "";
                    string b8 = "";
                    if (hwqdfilePath != "NoNode")
                    {
                        left2 = FileOpi.HashFile(hwqdfilePath);
                    }
                    if (htmlPath != "NoNode")
                    {
                        b8 = FileOpi.HashFile(htmlPath);
                    }
                    if (left2 != b8)
                    {
                        foreach (DataRow dataRow5 in dataTable.Select("DisplayType in (4)"))
                        {
                            dataRow5["ChangeDesc"] = "修改";
                            dataRow5["NeedChange"] = true;
                        }
                    }
                    // kbylb comparison for DisplayType 9 and 19.
                    string htmlPath2 = ComFunction.GetKBInfoFilePath(base.dyFileInfo.TmpPath + "\\ZB\\kbylb.xml", base.dyFileInfo.TmpPath + "\\ZB\\PBZB.xml");
                    string kbinfoFilePath = ComFunction.GetKBInfoFilePath(base.TBContext.TemplateTmpPath + "ZB\\kbylb.xml", base.TBContext.ProjectFileInfo.PbzbPath);
                    string left3 = "";
                    string b9 = "";
                    if (kbinfoFilePath != "NoNode")
                    {
                        left3 = FileOpi.HashFile(kbinfoFilePath);
                    }
                    if (htmlPath2 != "NoNode")
                    {
                        b9 = FileOpi.HashFile(htmlPath2);
                    }
                    if (left3 != b9)
                    {
                        foreach (DataRow dataRow6 in dataTable.Select("DisplayType in (9,19)"))
                        {
                            if (!"删除;新增".Contains(dataRow6["ChangeDesc"].ToString()))
                            {
                                dataRow6["ChangeDesc"] = "修改";
                                dataRow6["NeedChange"] = true;
                            }
                        }
                    }
                    // GetAllFilePath writes each side's whole PFMethod node into the same target
                    // file names the other routines pass to GetTechFilePath. The hashing is
                    // unchanged; only the extracted content differs.
                    string htmlPath3 = this.GetAllFilePath(base.dyFileInfo.TmpPath + "\\ZB\\techPFD.xml", base.dyFileInfo.TmpPath + "\\ZB\\PBZB.xml");
                    string techFilePath = this.GetAllFilePath(base.TBContext.TemplateTmpPath + "ZB\\techPDF.xml", base.TBContext.ProjectFileInfo.PbzbPath);
                    string left4 = "";
                    string b10 = "";
                    // The package hash is computed only when its PBZB has a non-empty PFMethod
                    // node.
                    if (htmlPath3 != "NoNode")
                    {
                        left4 = FileOpi.HashFile(htmlPath3);
                    }
                    if (techFilePath != "NoNode")
                    {
                        b10 = FileOpi.HashFile(techFilePath);
                    }
                    // A difference in PFMethod relabels DisplayType 1 and 17 rows not already
                    // added or deleted.
                    if (b10 != left4)
                    {
                        foreach (DataRow dataRow7 in dataTable.Select("DisplayType in (1,17)"))
                        {
                            if (!"删除;新增".Contains(dataRow7["ChangeDesc"].ToString()))
                            {
                                dataRow7["ChangeDesc"] = "修改";
                                dataRow7["NeedChange"] = true;
                            }
                        }
                    }
                    // Reshaped by TransformationDV, then bound and stored, as in the other
                    // routines.
                    dataTable = ComFunction.TransformationDV(dataTable.DefaultView, "FileCatalog").Table;
                    this.dataGridView1.AutoGenerateColumns = false;
                    this.dataGridView1.DataSource = dataTable.DefaultView;
                    base.tbfilelst = dataTable;
                    for (int j = 0; j < this.dataGridView1.Rows.Count; j++)
                    {
                        // Changed rows get red text and a read-only checkbox in cell index 3.
                        if ((this.dataGridView1.Rows[j].DataBoundItem as DataRowView)["ChangeDesc"].ToString() != "不变")
                        {
                            this.dataGridView1.Rows[j].DefaultCellStyle.ForeColor = Color.Red;
                            ((DataGridViewCheckBoxCell)this.dataGridView1.Rows[j].Cells[3]).ReadOnly = true;
                        }
                    }
                    // The explanation file is displayed only if the 107 view had a row.
                    if (zBFileTender.Count > 0)
                    {
                        string filePath = base.dyFileInfo.TmpPath + "\\ZB\\" + (zBFileTender[0]["FileName"]?.ToString());
                        if (string.IsNullOrEmpty(zBFileTender[0]["SignatureType"].ToString()))
                        {
                            base.TBContext.BasicDB.PdfOpenType = ((!(base.TBContext.IsScanCode && base.TBContext.IsShowH5)) ? base.TBContext.BasicDB.OrgPdfOpenType : base.TBContext.BasicDB.BZT_PdfOpenType);
                        }
                        else
                        {
                            base.TBContext.BasicDB.PdfOpenType = zBFileTender[0]["SignatureType"].ToString();
                        }
                        this.fileShowCtl1.ShowFile(filePath, false);
                        return;
                    }
                    // Reached when there is no explanation file; the handler ends without calling
                    // the base implementation.
                    return;
                }
                else
                {
                    // DQ_ZTWZGJZB area, reached only when CheckPBBFByPbzb was false. The table
                    // gains a FileLX column, and CheckIsTechAB can flag technical rows and FileLX
                    // 7 rows even when their hashes match.
                    if (base.TBContext.ProjectFileInfo.CurrentProject.AreaName == "DQ_ZTWZGJZB")
                    {
                        if (!string.IsNullOrEmpty(base.TBContext.ProjectFileInfo.CurrentProject.GCBH))
                        {
                            string[] bd = base.dyFileInfo.BiaoDuanBM.Split(new char[]
                            {
                                '★'
                            });
                            for (int i = 0; i < bd.Length; i++)
                            {
                                if (bd[i] == base.TBContext.ProjectFileInfo.CurrentProject.GCBH)
                                {
                                    base.dyFileInfo.MultIndex = i;
                                    break;
                                }
                            }
                        }
                        // The split follows the section lookup, as in every routine.
                        base.dyFileInfo.SeparateZBFile();
                        if (base.dyFileInfo.UseZBTempCode != base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode)
                        {
                            MsgBoxA.ShowWarning("导入的答疑文件范本跟目前制作的文件范本不一致，请使用答疑文件新建！");
                            base.Close();
                            return;
                        }
                        DataView zBFileTender = base.dyFileInfo.GetZBFileTender();
                        zBFileTender.RowFilter = "FileType=107";
                        // The same continue-or-close question when no FileType 107 row exists.
                        if (zBFileTender.Count == 0 && !MsgBoxA.ShowQuestionYesNo("答疑文件中未找到说明文件，是否继续导入"))
                        {
                            base.Close();
                            return;
                        }
                        ZBFileInfo zBFileInfo = ZBFileInfo.CreateFormPBZB(base.TBContext, base.TBContext.ProjectFileInfo.PbzbPath);
                        zBFileInfo.TmpPath = base.TBContext.TemplateTmpPath;
                        DirectoryOpi.Exists(zBFileInfo.TmpPath + "\\ZB", false);
                        zBFileInfo.SpearetePBZB(base.TBContext.ProjectFileInfo.PbzbPath);
                        // Six columns here, with FileLX between DisplayType and ChangeDesc.
                        DataTable dataTable = new DataTable();
                        dataTable.Columns.Add("FileCatalog");
                        dataTable.Columns.Add("RealName");
                        dataTable.Columns.Add("DisplayType");
                        // FileLX is filled from each source row's own FileLX cell, so the
                        // package's tender-file and "other" views must both carry that column.
                        dataTable.Columns.Add("FileLX");
                        dataTable.Columns.Add("ChangeDesc");
                        dataTable.Columns.Add("NeedChange");
                        DataView tBFileTender = zBFileInfo.GetTBFileTender();
                        DataView tBFileTender2 = base.dyFileInfo.GetTBFileTender();
                        // Same tender-file classification, but every AddValueToDT call passes six
                        // values in the column order above.
                        foreach (DataRowView dataRowView in tBFileTender2)
                        {
                            tBFileTender.RowFilter = string.Concat(new string[]
                            {
                                "RealName='",
                                dataRowView["RealName"]?.ToString(),
                                "' and DisplayType='",
                                dataRowView["DisplayType"]?.ToString(),
                                "' and FileCatalog='",
                                dataRowView["FileCatalog"]?.ToString(),
                                "'"
                            });
                            // Content test on the package row's BinFile, as in the other routines.
                            byte[] array = dataRowView["BinFile"] as byte[];
                            if (dataRowView["DisplayType"].ToString() != "11" && (array == null || array.Length == 0))
                            {
                                if (tBFileTender.Count > 0)
                                {
                                    base.AddValueToDT(dataTable, new object[]
                                    {
                                        dataRowView["FileCatalog"],
                                        dataRowView["RealName"],
                                        dataRowView["DisplayType"],
                                        dataRowView["FileLX"],
                                        "不变",
                                        false
                                    });
                                }
                                else
                                {
                                    base.AddValueToDT(dataTable, new object[]
                                    {
                                        dataRowView["FileCatalog"],
                                        dataRowView["RealName"],
                                        dataRowView["DisplayType"],
                                        dataRowView["FileLX"],
                                        "新增",
                                        true
                                    });
                                }
                            }
                            else if (tBFileTender.Count > 0)
                            {
                                byte[] array2 = tBFileTender[0]["BinFile"] as byte[];
                                // The matched project row is consumed before the byte comparison.
                                tBFileTender[0].Delete();
                                if (ComFunction.ComparyBinFile(array2, array))
                                {
                                    base.AddValueToDT(dataTable, new object[]
                                    {
                                        dataRowView["FileCatalog"],
                                        dataRowView["RealName"],
                                        dataRowView["DisplayType"],
                                        dataRowView["FileLX"],
                                        "不变",
                                        false
                                    });
                                }
                                else
                                {
                                    base.AddValueToDT(dataTable, new object[]
                                    {
                                        dataRowView["FileCatalog"],
                                        dataRowView["RealName"],
                                        dataRowView["DisplayType"],
                                        dataRowView["FileLX"],
                                        "修改",
                                        true
                                    });
                                }
                            }
                            else
                            {
                                base.AddValueToDT(dataTable, new object[]
                                {
                                    dataRowView["FileCatalog"],
                                    dataRowView["RealName"],
                                    dataRowView["DisplayType"],
                                    dataRowView["FileLX"],
                                    "新增",
                                    true
                                });
                            }
                        }
                        // The deletion pass also records FileLX, taken from the project row.
                        tBFileTender.RowFilter = "DisplayType not in (-1,12,18)";
                        foreach (DataRowView dataRowView in tBFileTender)
                        {
                            byte[] array3 = dataRowView["BinFile"] as byte[];
                            if (array3 == null || array3.Length == 0)
                            {
                                // A content-less project row survives as unchanged only if the
                                // package still lists its key.
                                tBFileTender2.RowFilter = string.Concat(new string[]
                                {
                                    "RealName='",
                                    dataRowView["RealName"]?.ToString(),
                                    "' and DisplayType='",
                                    dataRowView["DisplayType"]?.ToString(),
                                    "' and FileCatalog='",
                                    dataRowView["FileCatalog"]?.ToString(),
                                    "'"
                                });
                                if (tBFileTender2.Count == 0)
                                {
                                    base.AddValueToDT(dataTable, new object[]
                                    {
                                        dataRowView["FileCatalog"],
                                        dataRowView["RealName"],
                                        dataRowView["DisplayType"],
                                        dataRowView["FileLX"],
                                        "删除",
                                        true
                                    });
                                }
                            }
                            else if (!(dataRowView["DisplayType"].ToString() == "10"))
                            {
                                base.AddValueToDT(dataTable, new object[]
                                {
                                    dataRowView["FileCatalog"],
                                    dataRowView["RealName"],
                                    dataRowView["DisplayType"],
                                    dataRowView["FileLX"],
                                    "删除",
                                    true
                                });
                            }
                        }
                        // SMJ recheck over rows still 不变.
                        foreach (DataRow dataRow in dataTable.Select("DisplayType in (24,23,5,6,7,14)"))
                        {
                            if (dataRow["ChangeDesc"].ToString() == "不变")
                            {
                                string smjfilePath = ComFunction.GetSMJFilePath(base.TBContext.TemplateTmpPath + "ZB\\SMJ.xml", base.TBContext.ProjectFileInfo.PbzbPath, dataRow["FileCatalog"].ToString());
                                string smjfilePath2 = ComFunction.GetSMJFilePath(base.dyFileInfo.TmpPath + "\\ZB\\SMJ.xml", base.dyFileInfo.TmpPath + "\\ZB\\PBZB.xml", dataRow["FileCatalog"].ToString());
                                if (ComFunction.CompareXML2(smjfilePath, smjfilePath2))
                                {
                                    dataRow["ChangeDesc"] = "修改";
                                    dataRow["NeedChange"] = true;
                                }
                            }
                        }
                        // Roll-up from DisplayType 24 children to their DisplayType 23 parent.
                        foreach (DataRow dataRow2 in dataTable.Select("DisplayType in (23)"))
                        {
                            if (dataRow2["ChangeDesc"].ToString() == "不变")
                            {
                                foreach (DataRow dataRow3 in dataTable.Select("FileCatalog like '" + dataRow2["FileCatalog"]?.ToString() + "%' and DisplayType in (24)"))
                                {
                                    if (dataRow3["NeedChange"].ToString() == "True")
                                    {
                                        dataRow2["ChangeDesc"] = "修改";
                                        dataRow2["NeedChange"] = true;
                                        break;
                                    }
                                }
                            }
                        }
                        // Other-file comparison. Rows take FileLX from their source while
                        // DisplayType is forced to "10".
                        tBFileTender = zBFileInfo.GetTBFileTenderOther();
                        tBFileTender2 = base.dyFileInfo.GetTBFileTenderOther();
                        foreach (DataRowView dataRowView2 in tBFileTender2)
                        {
                            // The RealName-only filter with quote doubling.
                            tBFileTender.RowFilter = "RealName='" + dataRowView2["RealName"]?.ToString().Replace("'", "''") + "'";
                            byte[] array4 = dataRowView2["BinFile"] as byte[];
                            if (tBFileTender.Count > 0)
                            {
                                byte[] array5 = tBFileTender[0]["BinFile"] as byte[];
                                tBFileTender[0].Delete();
                                if (ComFunction.ComparyBinFile(array5, array4))
                                {
                                    base.AddValueToDT(dataTable, new object[]
                                    {
                                        dataRowView2["FileCatalog"],
                                        dataRowView2["RealName"],
                                        "10",
                                        dataRowView2["FileLX"],
                                        "不变",
                                        false
                                    });
                                }
                                else
                                {
                                    base.AddValueToDT(dataTable, new object[]
                                    {
                                        dataRowView2["FileCatalog"],
                                        dataRowView2["RealName"],
                                        "10",
                                        dataRowView2["FileLX"],
                                        "修改",
                                        true
                                    });
                                }
                            }
                            else
                            {
                                base.AddValueToDT(dataTable, new object[]
                                {
                                    dataRowView2["FileCatalog"],
                                    dataRowView2["RealName"],
                                    "10",
                                    dataRowView2["FileLX"],
                                    "新增",
                                    true
                                });
                            }
                        }
                        // Leftover project "other" files become 删除, with FileLX from the project
                        // row.
                        tBFileTender.RowFilter = "";
                        foreach (DataRowView dataRowView3 in tBFileTender)
                        {
                            base.AddValueToDT(dataTable, new object[]
                            {
                                dataRowView3["FileCatalog"],
                                dataRowView3["RealName"],
                                "10",
                                dataRowView3["FileLX"],
                                "删除",
                                true
                            });
                        }
                        // Economic file comparison with the 911 selection.
                        string text = base.dyFileInfo.TmpPath + "\\ZB\\EcoMain.xml";
                        zBFileInfo.TmpPath = base.TBContext.TemplateTmpPath;
                        if (!Directory.Exists(zBFileInfo.TmpPath + "ZB"))
                        {
                            Directory.CreateDirectory(zBFileInfo.TmpPath + "ZB");
                        }
                        zBFileInfo.SpearetePBZB(base.TBContext.ProjectFileInfo.PbzbPath);
                        string text2 = base.TBContext.TemplateTmpPath + "ZB\\EcoMain.xml";
                        DataView zBFileTender2 = base.dyFileInfo.GetZBFileTender();
                        zBFileTender2.RowFilter = "FileType='911'";
                        DataView zBFileTender3 = zBFileInfo.GetZBFileTender();
                        zBFileTender3.RowFilter = "FileType='911'";
                        if (zBFileTender2.Count > 0 && zBFileTender3.Count > 0)
                        {
                            text = base.dyFileInfo.TmpPath + "\\ZB\\" + (zBFileTender2[0]["FileName"]?.ToString());
                            int max = base.TBContext.ProjectFileInfo.ExecuteToInt("select max(ZBDYTimes) from TBFiles", null);
                            string empty = string.Empty;
                            text2 = base.TBContext.ProjectFileInfo.GetFilePathByFileType("911", out empty, max);
                        }
                        string left = FileOpi.HashFile(text2);
                        string b7 = FileOpi.HashFile(text);
                        // DisplayType 12 and 3 rows are relabelled when the economic files differ.
                        if (left != b7)
                        {
                            foreach (DataRow dataRow4 in dataTable.Select("DisplayType in (12,3)"))
                            {
                                if (!"删除;新增".Contains(dataRow4["ChangeDesc"].ToString()))
                                {
                                    dataRow4["ChangeDesc"] = "修改";
                                    dataRow4["NeedChange"] = true;
                                }
                            }
                        }
                        // HWQD comparison: "NoNode" on either side leaves that hash empty.
                        string htmlPath = ComFunction.GetHWQDFilePath(base.dyFileInfo.TmpPath + "\\ZB\\HWQD.xml", base.dyFileInfo.TmpPath + "\\ZB\\PBZB.xml");
                        string hwqdfilePath = ComFunction.GetHWQDFilePath(base.TBContext.TemplateTmpPath + "ZB\\HWQD.xml", base.TBContext.ProjectFileInfo.PbzbPath);
                        string left2 = "";
                        string b8 = "";
                        if (hwqdfilePath != "NoNode")
                        {
                            left2 = FileOpi.HashFile(hwqdfilePath);
                        }
                        if (htmlPath != "NoNode")
                        {
                            b8 = FileOpi.HashFile(htmlPath);
                        }
                        if (left2 != b8)
                        {
                            foreach (DataRow dataRow5 in dataTable.Select("DisplayType in (4)"))
                            {
                                dataRow5["ChangeDesc"] = "修改";
                                dataRow5["NeedChange"] = true;
                            }
                        }
                        // kbylb comparison relabelling DisplayType 9 and 19 rows.
                        string htmlPath2 = ComFunction.GetKBInfoFilePath(base.dyFileInfo.TmpPath + "\\ZB\\kbylb.xml", base.dyFileInfo.TmpPath + "\\ZB\\PBZB.xml");
                        string kbinfoFilePath = ComFunction.GetKBInfoFilePath(base.TBContext.TemplateTmpPath + "ZB\\kbylb.xml", base.TBContext.ProjectFileInfo.PbzbPath);
                        string left3 = "";
                        string b9 = "";
                        if (kbinfoFilePath != "NoNode")
                        {
                            left3 = FileOpi.HashFile(kbinfoFilePath);
                        }
                        if (htmlPath2 != "NoNode")
                        {
                            b9 = FileOpi.HashFile(htmlPath2);
                        }
                        if (left3 != b9)
                        {
                            foreach (DataRow dataRow6 in dataTable.Select("DisplayType in (9,19)"))
                            {
                                if (!"删除;新增".Contains(dataRow6["ChangeDesc"].ToString()))
                                {
                                    dataRow6["ChangeDesc"] = "修改";
                                    dataRow6["NeedChange"] = true;
                                }
                            }
                        }
                        // Technical comparison through GetTechFilePath, relabelling DisplayType 1
                        // and 17 rows.
                        string htmlPath3 = ComFunction.GetTechFilePath(base.dyFileInfo.TmpPath + "\\ZB\\techPFD.xml", base.dyFileInfo.TmpPath + "\\ZB\\PBZB.xml");
                        string techFilePath = ComFunction.GetTechFilePath(base.TBContext.TemplateTmpPath + "ZB\\techPDF.xml", base.TBContext.ProjectFileInfo.PbzbPath);
                        string left4 = "";
                        string b10 = "";
                        if (htmlPath3 != "NoNode")
                        {
                            left4 = FileOpi.HashFile(htmlPath3);
                        }
                        if (techFilePath != "NoNode")
                        {
                            b10 = FileOpi.HashFile(techFilePath);
                        }
                        if (b10 != left4)
                        {
                            foreach (DataRow dataRow7 in dataTable.Select("DisplayType in (1,17)"))
                            {
                                if (!"删除;新增".Contains(dataRow7["ChangeDesc"].ToString()))
                                {
                                    dataRow7["ChangeDesc"] = "修改";
                                    dataRow7["NeedChange"] = true;
                                }
                            }
                        }
                        // CheckIsTechAB is true only when both PBBFCode values are in its list of
                        // four and the TechAB attributes differ. Then DisplayType 1 and 17 rows,
                        // and any row with FileLX "7", become 修改 unless already 新增 or 删除.
                        if (this.CheckIsTechAB(base.TBContext.ProjectFileInfo.PbzbPath, base.dyFileInfo.TmpPath + "\\ZB\\PBZB.xml"))
                        {
                            // For example, a row with DisplayType "5" and FileLX "7" that is still
                            // 不变 becomes 修改 here. A row already set to 修改 by the hash check just
                            // gets the same values again.
                            foreach (DataRow dataRow8 in dataTable.Select("DisplayType in (1,17) or FileLX = '7'"))
                            {
                                if (!"删除;新增".Contains(dataRow8["ChangeDesc"].ToString()))
                                {
                                    dataRow8["ChangeDesc"] = "修改";
                                    dataRow8["NeedChange"] = true;
                                }
                            }
                        }
                        // The table is reshaped and bound; FileLX travels with it.
                        dataTable = ComFunction.TransformationDV(dataTable.DefaultView, "FileCatalog").Table;
                        this.dataGridView1.AutoGenerateColumns = false;
                        this.dataGridView1.DataSource = dataTable.DefaultView;
                        base.tbfilelst = dataTable;
                        for (int j = 0; j < this.dataGridView1.Rows.Count; j++)
                        {
                            // Highlighting and read-only checkbox, as in the routines above.
                            if ((this.dataGridView1.Rows[j].DataBoundItem as DataRowView)["ChangeDesc"].ToString() != "不变")
                            {
                                this.dataGridView1.Rows[j].DefaultCellStyle.ForeColor = Color.Red;
                                ((DataGridViewCheckBoxCell)this.dataGridView1.Rows[j].Cells[3]).ReadOnly = true;
                            }
                        }
                        // The explanation file is shown after the grid, only when one was found.
                        if (zBFileTender.Count > 0)
                        {
                            string filePath = base.dyFileInfo.TmpPath + "\\ZB\\" + (zBFileTender[0]["FileName"]?.ToString());
                            if (string.IsNullOrEmpty(zBFileTender[0]["SignatureType"].ToString()))
                            {
                                base.TBContext.BasicDB.PdfOpenType = ((!(base.TBContext.IsScanCode && base.TBContext.IsShowH5)) ? base.TBContext.BasicDB.OrgPdfOpenType : base.TBContext.BasicDB.BZT_PdfOpenType);
                            }
                            else
                            {
                                base.TBContext.BasicDB.PdfOpenType = zBFileTender[0]["SignatureType"].ToString();
                            }
                            this.fileShowCtl1.ShowFile(filePath, false);
                            return;
                        }
                    }
                    else if (base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode.Equals("JXFJSG_HLDJ"))
                    {
                        // JXFJSG_HLDJ template, reached only when CheckPBBFByPbzb was false and
                        // the area is not DQ_ZTWZGJZB. It is the five-column comparison, where a
                        // changed economic file also flags three summary tables by name.
                        if (!string.IsNullOrEmpty(base.TBContext.ProjectFileInfo.CurrentProject.GCBH))
                        {
                            string[] bd = base.dyFileInfo.BiaoDuanBM.Split(new char[]
                            {
                                '★'
                            });
                            for (int i = 0; i < bd.Length; i++)
                            {
                                if (bd[i] == base.TBContext.ProjectFileInfo.CurrentProject.GCBH)
                                {
                                    base.dyFileInfo.MultIndex = i;
                                    break;
                                }
                            }
                        }
                        // The split comes after MultIndex is fixed and before the template check.
                        base.dyFileInfo.SeparateZBFile();
                        if (base.dyFileInfo.UseZBTempCode != base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode)
                        {
                            MsgBoxA.ShowWarning("导入的答疑文件范本跟目前制作的文件范本不一致，请使用答疑文件新建！");
                            base.Close();
                            return;
                        }
                        // Explanation file lookup, kept for display at the end.
                        DataView zBFileTender = base.dyFileInfo.GetZBFileTender();
                        zBFileTender.RowFilter = "FileType=107";
                        if (zBFileTender.Count == 0 && !MsgBoxA.ShowQuestionYesNo("答疑文件中未找到说明文件，是否继续导入"))
                        {
                            base.Close();
                            return;
                        }
                        // The baseline is unpacked into TemplateTmpPath.
                        ZBFileInfo zBFileInfo = ZBFileInfo.CreateFormPBZB(base.TBContext, base.TBContext.ProjectFileInfo.PbzbPath);
                        zBFileInfo.TmpPath = base.TBContext.TemplateTmpPath;
                        DirectoryOpi.Exists(zBFileInfo.TmpPath + "\\ZB", false);
                        zBFileInfo.SpearetePBZB(base.TBContext.ProjectFileInfo.PbzbPath);
                        DataTable dataTable = new DataTable();
                        dataTable.Columns.Add("FileCatalog");
                        dataTable.Columns.Add("RealName");
                        dataTable.Columns.Add("DisplayType");
                        dataTable.Columns.Add("ChangeDesc");
                        dataTable.Columns.Add("NeedChange");
                        DataView tBFileTender = zBFileInfo.GetTBFileTender();
                        DataView tBFileTender2 = base.dyFileInfo.GetTBFileTender();
                        // Tender-file pass keyed on RealName, DisplayType and FileCatalog.
                        foreach (DataRowView dataRowView in tBFileTender2)
                        {
                            tBFileTender.RowFilter = string.Concat(new string[]
                            {
                                "RealName='",
                                dataRowView["RealName"]?.ToString(),
                                "' and DisplayType='",
                                dataRowView["DisplayType"]?.ToString(),
                                "' and FileCatalog='",
                                dataRowView["FileCatalog"]?.ToString(),
                                "'"
                            });
                            byte[] array = dataRowView["BinFile"] as byte[];
                            if (dataRowView["DisplayType"].ToString() != "11" && (array == null || array.Length == 0))
                            {
                                if (tBFileTender.Count > 0)
                                {
                                    base.AddValueToDT(dataTable, new object[]
                                    {
                                        dataRowView["FileCatalog"],
                                        dataRowView["RealName"],
                                        dataRowView["DisplayType"],
                                        "不变",
                                        false
                                    });
                                }
                                else
                                {
                                    base.AddValueToDT(dataTable, new object[]
                                    {
                                        dataRowView["FileCatalog"],
                                        dataRowView["RealName"],
                                        dataRowView["DisplayType"],
                                        "新增",
                                        true
                                    });
                                }
                            }
                            else if (tBFileTender.Count > 0)
                            {
                                byte[] array2 = tBFileTender[0]["BinFile"] as byte[];
                                // The consumed project row is deleted before the byte comparison.
                                tBFileTender[0].Delete();
                                if (ComFunction.ComparyBinFile(array2, array))
                                {
                                    base.AddValueToDT(dataTable, new object[]
                                    {
                                        dataRowView["FileCatalog"],
                                        dataRowView["RealName"],
                                        dataRowView["DisplayType"],
                                        "不变",
                                        false
                                    });
                                }
                                else
                                {
                                    base.AddValueToDT(dataTable, new object[]
                                    {
                                        dataRowView["FileCatalog"],
                                        dataRowView["RealName"],
                                        dataRowView["DisplayType"],
                                        "修改",
                                        true
                                    });
                                }
                            }
                            else
                            {
                                base.AddValueToDT(dataTable, new object[]
                                {
                                    dataRowView["FileCatalog"],
                                    dataRowView["RealName"],
                                    dataRowView["DisplayType"],
                                    "新增",
                                    true
                                });
                            }
                        }
                        // Deletion pass over unconsumed project rows, skipping DisplayType -1, 12
                        // and 18, and skipping DisplayType 10 rows that have content.
                        tBFileTender.RowFilter = "DisplayType not in (-1,12,18)";
                        foreach (DataRowView dataRowView in tBFileTender)
                        {
                            byte[] array3 = dataRowView["BinFile"] as byte[];
                            if (array3 == null || array3.Length == 0)
                            {
                                tBFileTender2.RowFilter = string.Concat(new string[]
                                {
                                    "RealName='",
                                    dataRowView["RealName"]?.ToString(),
                                    "' and DisplayType='",
                                    dataRowView["DisplayType"]?.ToString(),
                                    "' and FileCatalog='",
                                    dataRowView["FileCatalog"]?.ToString(),
                                    "'"
                                });
                                if (tBFileTender2.Count == 0)
                                {
                                    base.AddValueToDT(dataTable, new object[]
                                    {
                                        dataRowView["FileCatalog"],
                                        dataRowView["RealName"],
                                        dataRowView["DisplayType"],
                                        "删除",
                                        true
                                    });
                                }
                            }
                            else if (!(dataRowView["DisplayType"].ToString() == "10"))
                            {
                                base.AddValueToDT(dataTable, new object[]
                                {
                                    dataRowView["FileCatalog"],
                                    dataRowView["RealName"],
                                    dataRowView["DisplayType"],
                                    "删除",
                                    true
                                });
                            }
                        }
                        // SMJ recheck over rows still 不变.
                        foreach (DataRow dataRow in dataTable.Select("DisplayType in (24,23,5,6,7,14)"))
                        {
                            if (dataRow["ChangeDesc"].ToString() == "不变")
                            {
                                string smjfilePath = ComFunction.GetSMJFilePath(base.TBContext.TemplateTmpPath + "ZB\\SMJ.xml", base.TBContext.ProjectFileInfo.PbzbPath, dataRow["FileCatalog"].ToString());
                                string smjfilePath2 = ComFunction.GetSMJFilePath(base.dyFileInfo.TmpPath + "\\ZB\\SMJ.xml", base.dyFileInfo.TmpPath + "\\ZB\\PBZB.xml", dataRow["FileCatalog"].ToString());
                                if (ComFunction.CompareXML2(smjfilePath, smjfilePath2))
                                {
                                    dataRow["ChangeDesc"] = "修改";
                                    dataRow["NeedChange"] = true;
                                }
                            }
                        }
                        // DisplayType 23 parents inherit flagged DisplayType 24 children.
                        foreach (DataRow dataRow2 in dataTable.Select("DisplayType in (23)"))
                        {
                            if (dataRow2["ChangeDesc"].ToString() == "不变")
                            {
                                foreach (DataRow dataRow3 in dataTable.Select("FileCatalog like '" + dataRow2["FileCatalog"]?.ToString() + "%' and DisplayType in (24)"))
                                {
                                    if (dataRow3["NeedChange"].ToString() == "True")
                                    {
                                        dataRow2["ChangeDesc"] = "修改";
                                        dataRow2["NeedChange"] = true;
                                        break;
                                    }
                                }
                            }
                        }
                        // Other-file comparison by RealName, with DisplayType "10".
                        tBFileTender = zBFileInfo.GetTBFileTenderOther();
                        tBFileTender2 = base.dyFileInfo.GetTBFileTenderOther();
                        foreach (DataRowView dataRowView2 in tBFileTender2)
                        {
                            tBFileTender.RowFilter = "RealName='" + dataRowView2["RealName"]?.ToString().Replace("'", "''") + "'";
                            byte[] array4 = dataRowView2["BinFile"] as byte[];
                            if (tBFileTender.Count > 0)
                            {
                                byte[] array5 = tBFileTender[0]["BinFile"] as byte[];
                                tBFileTender[0].Delete();
                                if (ComFunction.ComparyBinFile(array5, array4))
                                {
                                    base.AddValueToDT(dataTable, new object[]
                                    {
                                        dataRowView2["FileCatalog"],
                                        dataRowView2["RealName"],
                                        "10",
                                        "不变",
                                        false
                                    });
                                }
                                else
                                {
                                    base.AddValueToDT(dataTable, new object[]
                                    {
                                        dataRowView2["FileCatalog"],
                                        dataRowView2["RealName"],
                                        "10",
                                        "修改",
                                        true
                                    });
                                }
                            }
                            else
                            {
                                base.AddValueToDT(dataTable, new object[]
                                {
                                    dataRowView2["FileCatalog"],
                                    dataRowView2["RealName"],
                                    "10",
                                    "新增",
                                    true
                                });
                            }
                        }
                        // Leftover project "other" files are 删除.
                        tBFileTender.RowFilter = "";
                        foreach (DataRowView dataRowView3 in tBFileTender)
                        {
                            base.AddValueToDT(dataTable, new object[]
                            {
                                dataRowView3["FileCatalog"],
                                dataRowView3["RealName"],
                                "10",
                                "删除",
                                true
                            });
                        }
                        // Economic file comparison with the 911 selection.
                        string text = base.dyFileInfo.TmpPath + "\\ZB\\EcoMain.xml";
                        zBFileInfo.TmpPath = base.TBContext.TemplateTmpPath;
                        if (!Directory.Exists(zBFileInfo.TmpPath + "ZB"))
                        {
                            Directory.CreateDirectory(zBFileInfo.TmpPath + "ZB");
                        }
                        zBFileInfo.SpearetePBZB(base.TBContext.ProjectFileInfo.PbzbPath);
                        string text2 = base.TBContext.TemplateTmpPath + "ZB\\EcoMain.xml";
                        DataView zBFileTender2 = base.dyFileInfo.GetZBFileTender();
                        zBFileTender2.RowFilter = "FileType='911'";
                        DataView zBFileTender3 = zBFileInfo.GetZBFileTender();
                        zBFileTender3.RowFilter = "FileType='911'";
                        if (zBFileTender2.Count > 0 && zBFileTender3.Count > 0)
                        {
                            text = base.dyFileInfo.TmpPath + "\\ZB\\" + (zBFileTender2[0]["FileName"]?.ToString());
                            int max = base.TBContext.ProjectFileInfo.ExecuteToInt("select max(ZBDYTimes) from TBFiles", null);
                            string empty = string.Empty;
                            text2 = base.TBContext.ProjectFileInfo.GetFilePathByFileType("911", out empty, max);
                        }
                        string left = FileOpi.HashFile(text2);
                        string b7 = FileOpi.HashFile(text);
                        // Beyond the usual DisplayType 12 and 3 rows, this routine also relabels
                        // three rows chosen by name.
                        if (left != b7)
                        {
                            foreach (DataRow dataRow4 in dataTable.Select("DisplayType in (12,3)"))
                            {
                                if (!"删除;新增".Contains(dataRow4["ChangeDesc"].ToString()))
                                {
                                    dataRow4["ChangeDesc"] = "修改";
                                    dataRow4["NeedChange"] = true;
                                }
                            }
                            // The three names are the bill-of-quantities bid price summary, the
                            // other-items (provisional sum and provisional estimate) pricing
                            // table, and the summary of main equipment and material quantities,
                            // prices and differences under review. Matching is exact, full-width
                            // punctuation included.
                            foreach (DataRow dataRow5 in dataTable.Select("RealName in ('工程量清单计价投标报价汇总表','其他项目（暂列金额及暂估价）计价表','需评审的主要设备和材料用量、价格及差价汇总表')"))
                            {
                                // The same guard applies: named rows already 新增 or 删除 keep their
                                // label.
                                if (!"删除;新增".Contains(dataRow5["ChangeDesc"].ToString()))
                                {
                                    dataRow5["ChangeDesc"] = "修改";
                                    dataRow5["NeedChange"] = true;
                                }
                            }
                        }
                        // HWQD comparison; a difference relabels every DisplayType 4 row.
                        string htmlPath = ComFunction.GetHWQDFilePath(base.dyFileInfo.TmpPath + "\\ZB\\HWQD.xml", base.dyFileInfo.TmpPath + "\\ZB\\PBZB.xml");
                        string hwqdfilePath = ComFunction.GetHWQDFilePath(base.TBContext.TemplateTmpPath + "ZB\\HWQD.xml", base.TBContext.ProjectFileInfo.PbzbPath);
                        string left2 = "";
                        string b8 = "";
                        if (hwqdfilePath != "NoNode")
                        {
                            left2 = FileOpi.HashFile(hwqdfilePath);
                        }
                        if (htmlPath != "NoNode")
                        {
                            b8 = FileOpi.HashFile(htmlPath);
                        }
                        if (left2 != b8)
                        {
                            foreach (DataRow dataRow6 in dataTable.Select("DisplayType in (4)"))
                            {
                                dataRow6["ChangeDesc"] = "修改";
                                dataRow6["NeedChange"] = true;
                            }
                        }
                        // kbylb comparison for DisplayType 9 and 19.
                        string htmlPath2 = ComFunction.GetKBInfoFilePath(base.dyFileInfo.TmpPath + "\\ZB\\kbylb.xml", base.dyFileInfo.TmpPath + "\\ZB\\PBZB.xml");
                        string kbinfoFilePath = ComFunction.GetKBInfoFilePath(base.TBContext.TemplateTmpPath + "ZB\\kbylb.xml", base.TBContext.ProjectFileInfo.PbzbPath);
                        string left3 = "";
                        string b9 = "";
                        if (kbinfoFilePath != "NoNode")
                        {
                            left3 = FileOpi.HashFile(kbinfoFilePath);
                        }
                        if (htmlPath2 != "NoNode")
                        {
                            b9 = FileOpi.HashFile(htmlPath2);
                        }
                        if (left3 != b9)
                        {
                            foreach (DataRow dataRow7 in dataTable.Select("DisplayType in (9,19)"))
                            {
                                if (!"删除;新增".Contains(dataRow7["ChangeDesc"].ToString()))
                                {
                                    dataRow7["ChangeDesc"] = "修改";
                                    dataRow7["NeedChange"] = true;
                                }
                            }
                        }
                        // Technical comparison through GetTechFilePath for DisplayType 1 and 17.
                        string htmlPath3 = ComFunction.GetTechFilePath(base.dyFileInfo.TmpPath + "\\ZB\\techPFD.xml", base.dyFileInfo.TmpPath + "\\ZB\\PBZB.xml");
                        string techFilePath = ComFunction.GetTechFilePath(base.TBContext.TemplateTmpPath + "ZB\\techPDF.xml", base.TBContext.ProjectFileInfo.PbzbPath);
                        string left4 = "";
                        string b10 = "";
                        if (htmlPath3 != "NoNode")
                        {
                            left4 = FileOpi.HashFile(htmlPath3);
                        }
                        if (techFilePath != "NoNode")
                        {
                            b10 = FileOpi.HashFile(techFilePath);
                        }
                        if (b10 != left4)
                        {
                            foreach (DataRow dataRow8 in dataTable.Select("DisplayType in (1,17)"))
                            {
                                if (!"删除;新增".Contains(dataRow8["ChangeDesc"].ToString()))
                                {
                                    dataRow8["ChangeDesc"] = "修改";
                                    dataRow8["NeedChange"] = true;
                                }
                            }
                        }
                        // Reshape, bind and store, as in the other routines.
                        dataTable = ComFunction.TransformationDV(dataTable.DefaultView, "FileCatalog").Table;
                        this.dataGridView1.AutoGenerateColumns = false;
                        this.dataGridView1.DataSource = dataTable.DefaultView;
                        base.tbfilelst = dataTable;
                        // Changed rows are painted red and their checkbox cell is locked.
                        for (int j = 0; j < this.dataGridView1.Rows.Count; j++)
                        {
                            if ((this.dataGridView1.Rows[j].DataBoundItem as DataRowView)["ChangeDesc"].ToString() != "不变")
                            {
                                this.dataGridView1.Rows[j].DefaultCellStyle.ForeColor = Color.Red;
                                ((DataGridViewCheckBoxCell)this.dataGridView1.Rows[j].Cells[3]).ReadOnly = true;
                            }
                        }
                        // The explanation file is shown last when present.
                        if (zBFileTender.Count > 0)
                        {
                            string filePath = base.dyFileInfo.TmpPath + "\\ZB\\" + (zBFileTender[0]["FileName"]?.ToString());
                            if (string.IsNullOrEmpty(zBFileTender[0]["SignatureType"].ToString()))
                            {
                                base.TBContext.BasicDB.PdfOpenType = ((!(base.TBContext.IsScanCode && base.TBContext.IsShowH5)) ? base.TBContext.BasicDB.OrgPdfOpenType : base.TBContext.BasicDB.BZT_PdfOpenType);
                            }
                            else
                            {
                                base.TBContext.BasicDB.PdfOpenType = zBFileTender[0]["SignatureType"].ToString();
                            }
                            this.fileShowCtl1.ShowFile(filePath, false);
                            return;
                        }
                    }
                    else
                    {
                        // Any other project runs the base class's own comparison.
                        base.DYFileCompare_Load(sender, e);
                    }
                }
            }
        }
        /// <summary>
        /// Copies the QdCS node of a PBZB file into its own XML file for hashing. An old file at
        /// FilePath is deleted first, so a stale copy never remains after a "NoNode" result.
        /// Returns "NoNode" when XiangMuInfo/JingJiBiao/QdCS is missing or has no child nodes, and
        /// otherwise returns FilePath after saving the node as the sole document element.
        /// </summary>
        public string GetQDItemFilePath(string FilePath, string PBZBXMl)
        {
            if (File.Exists(FilePath))
            {
                File.Delete(FilePath);
            }
            XmlDocument xmlDocument = new XmlDocument();
            // The whole PBZB document is loaded; a missing or malformed file throws from here.
            xmlDocument.Load(PBZBXMl);
            // The path is relative to the document node, so it starts at the XiangMuInfo root
            // element.
            XmlNode xmlNode = xmlDocument.SelectSingleNode("XiangMuInfo/JingJiBiao/QdCS");
            // A QdCS element with no children counts the same as a missing one.
            if (xmlNode == null || xmlNode.ChildNodes.Count == 0)
            {
                return "NoNode";
            }
            // RemoveAll empties the document. AppendChild then takes QdCS out of its detached
            // parent and makes it the root, so the saved file holds only that subtree.
            xmlDocument.RemoveAll();
            xmlDocument.AppendChild(xmlNode);
            xmlDocument.Save(FilePath);
            return FilePath;
        }
        /// <summary>
        /// Works like GetQDItemFilePath for the absolute path /XiangMuInfo/BiaoShu/PFMethod. Any
        /// existing FilePath is deleted first, "NoNode" is returned for a missing or childless
        /// node, and otherwise the node is saved alone and FilePath returned. The third routine
        /// uses it for the technical comparison.
        /// </summary>
        public string GetAllFilePath(string FilePath, string PBZBXMl)
        {
            if (File.Exists(FilePath))
            {
                File.Delete(FilePath);
            }
            XmlDocument xmlDocument = new XmlDocument();
            xmlDocument.Load(PBZBXMl);
            // An absolute path, which needs the root element to be XiangMuInfo.
            XmlNode xmlNode = xmlDocument.SelectSingleNode("/XiangMuInfo/BiaoShu/PFMethod");
            if (xmlNode == null || xmlNode.ChildNodes.Count == 0)
            {
                return "NoNode";
            }
            // The PFMethod node becomes the only element of the saved file.
            xmlDocument.RemoveAll();
            xmlDocument.AppendChild(xmlNode);
            xmlDocument.Save(FilePath);
            return FilePath;
        }
        /// <summary>
        /// Tells whether the TechAB setting differs between the project's PBZB (zbPbzbPath) and the
        /// package's PBZB (dyPabzbPath). It does so only when both use a PBBFCode from the fixed
        /// list of four, and returns false in every other case, including a missing PBBFSet node on
        /// either side.
        /// </summary>
        public bool CheckIsTechAB(string zbPbzbPath, string dyPabzbPath)
        {
            string strTechAB = "";
            string strTechAB1 = "";
            string newCode = "";
            string oldCode = "";
            // The four PBBFCode values for which TechAB is compared; matching is exact, including
            // the bracketed suffix.
            List<string> lis = new List<string>() {
                "TLJSXMDZJYPTBZSGZDTBJF[JS]"
                ,"TLJSXMDZJYPTBZSGZHPGF[JS]"
                ,"TLJSXMDZJYPTBZSJZHPGF[JS]"
                ,"TLJSXMDZJYPTBZKCZHPGF[JS]",
            };

            XmlDocument xmlDoc = new XmlDocument();
            // The project's PBZB is read first; its values go to newCode and strTechAB.
            xmlDoc.Load(zbPbzbPath);

            // The node must exist on both sides; without it on either side, no change is reported.
            XmlNode xmlNode = xmlDoc.SelectSingleNode("/XiangMuInfo/BiaoShu/PFMethod/PBBFSet");
            if (xmlNode == null)
            {
                return false;
            }

            // Both attributes must exist on PBBFSet, because .Value is read directly from the
            // indexer result.
            newCode = xmlNode.Attributes["PBBFCode"].Value;
            strTechAB = xmlNode.Attributes["TechAB"].Value;

            // The same XmlDocument is reused; Load replaces the project's content with the
            // package's.
            xmlDoc.Load(dyPabzbPath);
            xmlNode = xmlDoc.SelectSingleNode("/XiangMuInfo/BiaoShu/PFMethod/PBBFSet");
            if (xmlNode == null)
            {
                return false;
            }
            oldCode = xmlNode.Attributes["PBBFCode"].Value;
            strTechAB1 = xmlNode.Attributes["TechAB"].Value;

            // Both codes must be listed. For example, a listed project code with an unlisted
            // package code returns false even when TechAB differs.
            if (!lis.Contains(newCode) || !lis.Contains(oldCode))
            {
                return false;
            }

            // Only the TechAB text is compared; the two codes may differ as long as both are in
            // the list.
            if (strTechAB != strTechAB1)
            {
                return true;
            }

            return false;
        }
    }
}
