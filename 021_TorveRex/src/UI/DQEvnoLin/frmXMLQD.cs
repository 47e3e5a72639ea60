/*
 * Imports a bill-of-quantities (工程量清单) tender file into the project, overriding the add handler,
 * grid loader and schema check of ElroNo.QDManage.frmXMLQD. toolAdd_Click picks the file-dialog
 * extension from the project's stored tender document and lets the user choose a file. In the
 * DQEvnoLin and DQWanZhou regions it first matches that file against a control-price file through
 * CheckKzjandTB. The chosen file is copied into the template temp folder and listed by
 * InitDataGrid, and it is saved into the project only if InitDataGrid left qdRejected false.
 * XSDCheckQD validates a bill XML through ComFunction.CheckQDXML, using the extension that
 * toolAdd_Click stored under 清单文件类型.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using TorveRex.Bizlogic;
using LorroLin;
using TorveRex.Bizlogic.@global;
using System.Xml;
using AlvorioWinLib.Common;
using TorveRex.Bizlogic.Common;
using System.IO;
using System.Data;
using System.Xml.Schema;
using DelSole.DotZLibCompressor;
using System.Xml.XPath;

namespace TorveRex.UI.DQEvnoLin
{
    [TBUIAttribute("3", true)]
    public class frmXMLQD : ElroNo.QDManage.frmXMLQD
    {
        /// <summary>
        /// Set by InitDataGrid when the file is not a tender bill or cannot be read, and reset to
        /// false at the start of each InitDataGrid call; toolAdd_Click reads it right after
        /// InitDataGrid to decide whether to save.
        /// </summary>
        private bool qdRejected;

        protected override void toolAdd_Click(object sender, EventArgs e)
        {
            int count = 0;
            //获取重庆招标文件工程量清单
            if (TBContext.DQInfo != "DQRenveDor")
            {
                // Uses the project's stored file of type 911, falling back to type 99 when that is
                // null or empty; its root element decides the dialog filter kept in
                // BasicDB.EconTBFileFilter.
                byte[] bytArray = TBContext.ProjectFileInfo.GetFileByFileType("911");
                if (bytArray == null || bytArray.Length == 0)
                {
                    bytArray = TBContext.ProjectFileInfo.GetFileByFileType("99");
                }

                MemoryStream stream = new MemoryStream(bytArray);
                XmlDocument xDoc = new XmlDocument();
                xDoc.Load(stream);
                XmlNode node = xDoc.SelectSingleNode("/标段");
                if (node == null)
                {
                    node = xDoc.SelectSingleNode("/JingJiBiao");
                }
                xDoc.RemoveAll();
                xDoc.AppendChild(node);
                // A DataType attribute gives the extension directly with dots removed, e.g. ".qtf"
                // becomes "qtf".
                if (node.Attributes["DataType"] != null)
                {
                    TBContext.BasicDB.EconTBFileFilter = node.Attributes["DataType"].Value.Replace(".", string.Empty);
                }
                else
                {
                    // Without DataType, the filter is QTF only when the root has at least one 单项工程
                    // child (or, failing that, 单位工程) and 标准版本号 is 3.2.2 or 3.2.1; e.g. version
                    // 3.2.1 with no such children gives WQTF. A missing 标准版本号 attribute throws
                    // here, outside any try.
                    count = node.SelectNodes("单项工程").Count;
                    if (count == 0)
                    {
                        count = node.SelectNodes("单位工程").Count;
                    }
                    string strVersion = node.Attributes["标准版本号"].Value;
                    if (count != 0 && (strVersion == "3.2.2" || strVersion == "3.2.1"))
                    {
                        TBContext.BasicDB.EconTBFileFilter = "QTF";
                    }
                    else
                    {
                        TBContext.BasicDB.EconTBFileFilter = "WQTF";
                    }
                }
            }
            OpenFileDialog openFileDlg = new OpenFileDialog();
            openFileDlg.Title = "导入工程量清单";
            string Filter = TBContext.BasicDB.EconTBFileFilter;
            // Project types 2 and 3 use plain xml for the dialog only; the stored filter is not
            // changed.
            if (TBContext.ProjectFileInfo.CurrentProject.XMType == "3" || TBContext.ProjectFileInfo.CurrentProject.XMType == "2")
            {
                Filter = "xml";
            }
            openFileDlg.Filter = "清单文件(*." + Filter + ")|*." + Filter;
            openFileDlg.Multiselect = false;
            if (openFileDlg.ShowDialog() == DialogResult.OK)
            {
                filePath = openFileDlg.FileName;
                try
                {

                    // These two regions require a control-price file first, and cancelling its
                    // dialog aborts the import.
                    if (TBContext.DQInfo == "DQEvnoLin" || TBContext.DQInfo == "DQWanZhou")
                    {
                        ControlPriceForm frm = new ControlPriceForm();
                        frm.TBContext = TBContext;
                        if (frm.ShowDialog() != DialogResult.OK)
                        {
                            MsgBox.ShowWarning("请导入对应的控制价文件！");
                            return;
                        }
                        string Kzjpath = frm.ControlPriceXmlPath;
                        try
                        {
                            string qdpath = TBContext.GetTemplatePath() + "\\tmp\\清单.xml";
                            // The chosen bill may be zlib-compressed; it is decompressed to
                            // tmp\清单.xml under the template path and that copy is used from here
                            // on. A decompression error is swallowed, so a file that cannot be
                            // decompressed is read as chosen.
                            DotZLib.Decompress(filePath, qdpath);
                            filePath = qdpath;
                        }
                        catch (Exception)
                        {

                        }
                        // On mismatch filePath is cleared so nothing is saved; CheckKzjandTB has
                        // already shown the reason.
                        if (!CheckKzjandTB(Kzjpath, filePath))
                        {
                            filePath = null;
                            return;
                        }
                    }

                    // The extension of the file actually used is stored, so a decompressed bill
                    // records .xml; XSDCheckQD reads this value to choose the check area.
                    string strCheckXMlPath = Path.GetExtension(filePath);
                    TBContext.ProjectFileInfo.SaveProjectExInfor("清单文件类型", strCheckXMlPath);
                    // This copy, named after the current node, is what gets listed and saved as
                    // the node's file, while the file at filePath is saved separately as the
                    // original.
                    string desPath = TBContext.TemplateTmpPath + OpenNodeName + ".xml";

                    if (File.Exists(filePath))
                    {
                        File.Copy(filePath, desPath, true);
                    }
                    if (CheckRealName(desPath) == false)
                    {
                        return;
                    }
                    InitDataGrid(desPath);
                    // InitDataGrid reports rejection only through qdRejected, so both project
                    // saves are skipped for a non-tender or unreadable file.
                    if (qdRejected)
                    {
                        return;
                    }
                    TBContext.ProjectFileInfo.SaveFile(OpenNodeName, FileCatalog, desPath, "0", "");
                    //保存工程量清单原始文件
                    TBContext.ProjectFileInfo.SaveFile("投标原始清单", FileCatalog, filePath, "330", "");
                    ClearGenPDF();
                }
                catch (Exception ex)
                {
                    // Any failure in the steps above clears filePath and shows the exception
                    // message.
                    filePath = "";
                    Golobal.Log.Error("接受清单出错", ex);
                    MsgBox.ShowError("请导入正确清单:" + ex.Message);
                }
            }

        }

        /// <summary>
        /// Fills the shared table dt (XH sequence, BH number, Name) from the top-level project
        /// entries of the bill and binds it to dgvList. A missing file just empties the grid. The
        /// table is created once and cleared on later calls, so rows never pile up across imports.
        /// </summary>
        protected override void InitDataGrid(string filePath)
        {
            qdRejected = false;
            if (File.Exists(filePath) == false)
            {
                dgvList.DataSource = null;
                dgvList.ClearSelection();
                return;
            }
            try
            {
                if (dt == null)
                {
                    dt = new DataTable("List");
                    dt.Columns.Add(new DataColumn("XH"));
                    dt.Columns.Add(new DataColumn("BH"));
                    dt.Columns.Add(new DataColumn("Name"));
                }
                else
                {
                    dt.Clear();
                }

                XmlDocument qdDoc = new XmlDocument();
                qdDoc.Load(filePath);
                if (TBContext.DQInfo == "DQEvnoLin" || TBContext.DQInfo == "DQWanZhou")
                {
                    // A JingJiBiao root with Dxgcxx entries is one layout; otherwise the 标段 layout
                    // is used and must be marked 投标. Under 标段, 单项工程 nodes are listed, or 单位工程
                    // nodes when there are none; e.g. two 单位工程 and no 单项工程 give rows 1 and 2.
                    string node = "JingJiBiao/Dxgcxx";
                    int i = 1;
                    if (qdDoc.SelectNodes(node).Count == 0)
                    {
                        string type = qdDoc.SelectSingleNode("标段").Attributes["文件类型"].Value.ToString();
                        if (type != "投标")
                        {
                            MsgBox.ShowError("上传的不是投标清单，请选择投标清单！！！");
                            qdRejected = true;
                            return;
                        }
                        XmlNodeList xmlList = qdDoc.SelectNodes("标段/单项工程");
                        if (xmlList.Count == 0)
                        {
                            xmlList = qdDoc.SelectNodes("标段/单位工程");
                        }
                        foreach (XmlNode xn in xmlList)
                        {
                            DataRow dr = dt.NewRow();
                            dr["XH"] = i.ToString();
                            dr["BH"] = xn.Attributes["编号"].Value;
                            dr["Name"] = xn.Attributes["名称"].Value;
                            dt.Rows.Add(dr);
                            i++;
                        }

                    }
                    else
                    {
                        // The Dxgcxx layout is listed without any 文件类型 check.
                        foreach (XmlNode xn in qdDoc.SelectNodes(node))
                        {
                            DataRow dr = dt.NewRow();
                            dr["XH"] = i.ToString();
                            dr["BH"] = xn.Attributes["Dxgcbh"].Value;
                            dr["Name"] = xn.Attributes["Dxgcmc"].Value;
                            dt.Rows.Add(dr);
                            i++;
                        }
                    }
                }
                else if (TBContext.DQInfo == "DQYuBei")
                {
                  // Only 单项工程 nodes are listed here, so a bill holding only 单位工程 gives an empty
                  // grid; rows are filled by column position XH, BH, Name.
                  string type = qdDoc.SelectSingleNode("标段").Attributes["文件类型"].Value.ToString();
                        if (type != "投标")
                        {
                            MsgBox.ShowError("上传的不是投标清单，请选择投标清单！！！");
                            qdRejected = true;
                            return;
                        }
                    int i =0;
                    foreach (XmlNode xn in qdDoc.SelectNodes("标段/单项工程"))
                    {
                        i++;
                        DataRow dr = dt.NewRow();
                        dr[0] = i.ToString();
                        dr[1] = xn.Attributes["编号"].Value;
                        dr[2] = xn.Attributes["名称"].Value;
                        dt.Rows.Add(dr);
                    }
                }
                else
                {
                  // All other regions get the same handling as DQYuBei.
                  string type = qdDoc.SelectSingleNode("标段").Attributes["文件类型"].Value.ToString();
                        if (type != "投标")
                        {
                            MsgBox.ShowError("上传的不是投标清单，请选择投标清单！！！");
                            qdRejected = true;
                            return;
                        }
                    int i = 0;
                    foreach (XmlNode xn in qdDoc.SelectNodes("标段/单项工程"))
                    {
                        i++;
                        DataRow dr = dt.NewRow();
                        dr[0] = i.ToString();
                        dr[1] = xn.Attributes["编号"].Value;
                        dr[2] = xn.Attributes["名称"].Value;
                        dt.Rows.Add(dr);
                    }
                }
                // Columns are not generated, so the grid shows only the columns already defined on
                // dgvList.
                dgvList.AutoGenerateColumns = false;
                dgvList.DataSource = dt;
                dgvList.ClearSelection();

            }
            catch (Exception e)
            {
                // A missing 标段 root or attribute throws and lands here: the file is rejected and
                // logged, with no message shown.
                qdRejected = true;
                Golobal.Log.Error(e.Message, e);
            }
        }

        /// <summary>
        /// Returns true without checking when no check area is configured.
        /// </summary>
        protected override bool XSDCheckQD(string XMLPath)
        {
            if (!string.IsNullOrEmpty(TBContext.BasicDB.XSDCheckArea))
            {
                // A DQWanZhou bill stored as .qtf (any case) and every DQRenveDor bill switch the
                // check area to 159; the change is written to BasicDB and stays for later calls.
                if (TBContext.DQInfo == "DQWanZhou" && TBContext.ProjectFileInfo.GetProjectInforEx("清单文件类型").ToLower() == ".qtf")
                {
                    TBContext.BasicDB.XSDCheckArea = "159";
                }
                else if (TBContext.DQInfo == "DQRenveDor")
                {
                    TBContext.BasicDB.XSDCheckArea = "159";
                }

                // A non-empty message from CheckQDXML means the check failed.
                string strMsg = new ComFunction().CheckQDXML(TBContext, XMLPath, TBContext.BasicDB.XSDCheckArea, TBContext.ProjectFileInfo.CurrentProject.XMType, TBContext.ProjectFileInfo.CurrentProject.BiaoDuanType, TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode);
                if (!string.IsNullOrEmpty(strMsg))
                {
                    Golobal.Log.Error("工程量清单转换失败，清单校验不通过" + strMsg);
                    // The full message is logged, but the box shows at most 300 characters plus an
                    // ellipsis; e.g. a 450-character message is cut to its first 300.
                    if (strMsg.Length > 300)
                    {
                        strMsg = strMsg.Substring(0, 300) + "...";
                    }
                    MsgBox.ShowError("转换失败:清单XML文件存在问题:\r\n" + strMsg);
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Returns true only if the control-price file and the tender bill list the same 单项工程 and
        /// the same 单位工程, each as (编号, 名称) pairs in the same order; on mismatch it warns which
        /// level differs.
        /// </summary>
        private bool CheckKzjandTB(string kzjpath, string filePath)
        {

            ///读取控制价XML
            XmlDocument Kzjxml = new XmlDocument();
            // The path used for a control-price XML with a XiangMuInfo root, when the file holds
            // no embedded entry of type 99.
            string kzjpathd = "XiangMuInfo/JingJiBiao/单项工程";
            string mainpath = @System.Windows.Forms.Application.StartupPath + "\\FileTemp\\";
            Guid guid = Guid.NewGuid();
            // A fresh GUID folder under FileTemp keeps each call's extracted files apart.
            string tmppath = mainpath + guid.ToString();
            DataView dv = ZBFileInfo.CreateInstance(BasicDB.Instance.SoftWareArea, tmppath).GetBDFileTender(kzjpath);
            // Rows of TenderLx 99 carry a zipped control-price bill; each is written to the temp
            // folder, unzipped into 控制价清单 and loaded, and the path switches to the 标段 layout. With
            // several such rows the last one loaded is compared.
            dv.RowFilter = "TenderLx='99'";
            if (dv.Count == 0)
            {
                Kzjxml.Load(kzjpath);
            }
            else
            {
                try
                {
                    foreach (DataRowView row in dv)
                    {
                        byte[] bytes = row["BinFile"] as byte[];
                        if (bytes != null)
                        {
                            // CombineWithinFolder stops the stored FileName from resolving outside
                            // the temp folder; such a name throws and ends in the catch below.
                            string filexttz = CombineWithinFolder(tmppath, row["FileName"]?.ToString());
                            string tmppathQD = tmppath + "\\控制价清单";
                            if (System.IO.File.Exists(filexttz))
                            {
                                System.IO.File.Delete(filexttz);
                            }
                            File.WriteAllBytes(filexttz, bytes);

                            new ZipFile().UnZipFile(filexttz, tmppathQD, "");
                            Kzjxml.Load(CombineWithinFolder(tmppathQD, row["FileName"]?.ToString()));
                            kzjpathd = "标段/单项工程";
                        }
                    }
                }
                catch (Exception ex)
                {
                    // After the error is shown, the comparison still runs on whatever Kzjxml
                    // holds.
                    Golobal.Log.Error("接受控制价清单出错", ex);
                    MsgBox.ShowError("请导入正确控制价清单!");
                }
            }

            ///读取清单XML
            XmlDocument Qdxml = new XmlDocument();
            // The tender bill is always read in the 标段 layout, with 单项工程 directly under the root.
            Qdxml.Load(filePath);

            // QDdt holds control-price 单项工程, QDXMdt control-price 单位工程, QDDWdt tender 单位工程 and
            // KZJXMdt tender 单项工程.
            DataTable QDdt = new DataTable();
            QDdt.Columns.Add("编号");
            QDdt.Columns.Add("名称");
            DataTable QDXMdt = new DataTable();
            QDXMdt.Columns.Add("编号");
            QDXMdt.Columns.Add("名称");
            DataTable QDDWdt = new DataTable();
            QDDWdt.Columns.Add("编号");
            QDDWdt.Columns.Add("名称");
            DataTable KZJXMdt = new DataTable();
            KZJXMdt.Columns.Add("编号");
            KZJXMdt.Columns.Add("名称");
            DataView dv1 = QDdt.DefaultView;

            // Rows keep document order, which matters because CompareDataTable matches rows by
            // position.
            foreach (XmlNode xnkzjxmkzj in Kzjxml.SelectNodes(kzjpathd))
            {
                DataRow dr1 = dv1.Table.NewRow();
                dr1["编号"] = xnkzjxmkzj.Attributes["编号"].Value;
                dr1["名称"] = xnkzjxmkzj.Attributes["名称"].Value;
                dv1.Table.Rows.Add(dr1);
            }
            dv1.Table.AcceptChanges();
            DataTable dt1 = dv1.ToTable();


            DataView dv2 = QDXMdt.DefaultView;
            // 单位工程 are gathered across all 单项工程 in document order, so the same units under
            // differently ordered projects still mismatch.
            foreach (XmlNode xnkzjxmkzj in Kzjxml.SelectNodes(kzjpathd))
            {
                foreach (XmlNode xnkzjdwkzj in xnkzjxmkzj.SelectNodes("单位工程"))
                {
                    DataRow dr1 = dv2.Table.NewRow();
                    dr1["编号"] = xnkzjdwkzj.Attributes["编号"].Value;
                    dr1["名称"] = xnkzjdwkzj.Attributes["名称"].Value;
                    dv2.Table.Rows.Add(dr1);
                }
            }

            dv2.Table.AcceptChanges();
            DataTable dt2 = dv2.ToTable();

            DataView dv3 = QDDWdt.DefaultView;
            foreach (XmlNode xnksigcgcqd in Qdxml.SelectNodes("标段/单项工程"))
            {
                foreach (XmlNode xnqdkzjdwqd in xnksigcgcqd.SelectNodes("单位工程"))
                {
                    DataRow dr1 = dv3.Table.NewRow();
                    dr1["编号"] = xnqdkzjdwqd.Attributes["编号"].Value;
                    dr1["名称"] = xnqdkzjdwqd.Attributes["名称"].Value;
                    dv3.Table.Rows.Add(dr1);
                }
            }
            dv3.Table.AcceptChanges();
            DataTable dt3 = dv3.ToTable();

            DataView dv4 = KZJXMdt.DefaultView;
            foreach (XmlNode xnkzjxmqd in Qdxml.SelectNodes("标段/单项工程"))
            {
                DataRow dr1 = dv4.Table.NewRow();
                dr1["编号"] = xnkzjxmqd.Attributes["编号"].Value;
                dr1["名称"] = xnkzjxmqd.Attributes["名称"].Value;
                dv4.Table.Rows.Add(dr1);
            }
            dv4.Table.AcceptChanges();
            DataTable dt4 = dv4.ToTable();
            // Example: control-price 单项工程 (01, A), (02, B) against tender (02, B), (01, A) fails
            // here despite holding the same pairs.
            if (!CompareDataTable(dt1, dt4))
            {
                MsgBox.ShowWarning("控制价与投标清单单项工程不一致！");
                return false;
            }
            if (!CompareDataTable(dt2, dt3))
            {
                MsgBox.ShowWarning("控制价与投标清单单位工程不一致！");
                return false;
            }
            return true;
        }

        /// <summary>
        /// Joins name to baseDir and returns the full path, throwing InvalidOperationException when
        /// the result lies outside baseDir.
        /// </summary>
        private static string CombineWithinFolder(string baseDir, string name)
        {
            // Trimming and re-adding one separator makes the prefix test match whole folder names:
            // root C:\t\a\ does not prefix C:\t\ab\f.xml.
            string root = Path.GetFullPath(baseDir).TrimEnd('\\', '/') + Path.DirectorySeparatorChar;
            // GetFullPath resolves .. segments and Path.Combine keeps an absolute name as given,
            // so the check below catches both; e.g. ..\x.xml resolves to the parent folder and
            // throws. A null or empty name yields the folder itself.
            string full = Path.GetFullPath(Path.Combine(root, name ?? string.Empty));
            if (!full.StartsWith(root, StringComparison.OrdinalIgnoreCase))
            {
                throw new InvalidOperationException("控制价文件中的文件名无效：" + name);
            }
            return full;
        }

        /// <summary>
        /// Equal only with the same row and column counts and every cell equal as a string at the
        /// same position, compared ordinally and case-sensitively. Two empty tables compare equal,
        /// and a DBNull cell matches an empty string because Convert.ToString gives an empty string
        /// for it.
        /// </summary>
        private bool CompareDataTable(DataTable dtA, DataTable dtB)
        {
            // 行数及列数是否相同
            if (dtA.Rows.Count == dtB.Rows.Count)
            {
                if (dtA.Columns.Count == dtB.Columns.Count)
                {
                    for (int i = 0; i < dtA.Rows.Count; i++)
                    {
                        for (int j = 0; j < dtA.Columns.Count; j++)
                        {
                            if (!Convert.ToString(dtA.Rows[i][j]).Equals(Convert.ToString(dtB.Rows[i][j])))
                            {
                                return false;
                            }
                        }
                    }
                    return true;
                }
                else
                {
                    return false;
                }
            }
            else
            {
                return false;
            }
        }
    }
}
