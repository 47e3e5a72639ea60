/*
 * Imports a bill-of-quantities XML file chosen by the user, checks it and shows its top-level
 * entries in a grid. toolAdd_Click loads the file to confirm it parses, copies it into the
 * template temp folder and saves it into the project file store. For project type "1" it first
 * compares the imported file's version with the stored tender list's version, both read by
 * GetZBQDVersion and GetTBVersion. XSDCheckQD picks a validation area from project type and tender
 * version before delegating schema checks to ComFunction.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using DelSole.DotZLibCompressor;
using TorveRex.Bizlogic;
using AlvorioWinLib.Common;

namespace TorveRex.UI.RenvoNo
{
    [TBUIAttribute("3", true)]
    public class frmXMLQD : ElroNo.QDManage.frmXMLQD
    {
        /// <summary>
        /// Holds a version string shared by the methods below: GetTBVersion fills it from the
        /// imported file, and XSDCheckQD overwrites it with the tender list version.
        /// </summary>
        string TBversion = "";
        protected override void toolAdd_Click(object sender, EventArgs e)
        {
            OpenFileDialog dialog = new OpenFileDialog();
            dialog.Title = "导入工程量清单";
            string gczl = "";
            // The dialog filter extension depends on project type; for example type "2" gives the
            // filter "清单文件(*.xjgltbx)|*.xjgltbx", and any unlisted type uses the extension
            // configured in BasicDB.
            switch (TBContext.ProjectFileInfo.CurrentProject.XMType)
            {
                case "2":
                    gczl = "xjgltbx";
                    break;
                case "3":
                    gczl = "sltbx";
                    break;
                case "1":
                    gczl = "xjtb";
                    break;
                default:
                    gczl = TBContext.BasicDB.EconTBFileFilter;
                    break;
            }
            dialog.Filter = "清单文件(*." + gczl + ")|*." + gczl;
            dialog.Multiselect = false;
            // filePath is inherited state; each failure path below resets it to "" so later steps
            // do not act on a rejected file.
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                filePath = dialog.FileName;
                try
                {
                    try
                    {
                        // Loading the document only proves the file is well-formed XML; the parsed
                        // result is discarded.
                        XmlDocument doc = new XmlDocument();
                        doc.Load(filePath);
                    }
                    catch
                    {
                        filePath = "";
                        MsgBox.ShowError("请导入正确清单");
                        return;
                    }
                    // The copy is named after OpenNodeName and overwrites any earlier import of
                    // the same node, so re-importing replaces the previous list.
                    string filename = TBContext.TemplateTmpPath + OpenNodeName + ".xml";
                    if (File.Exists(filePath))
                    {
                        File.Copy(filePath, filename, true);
                    }
                    // Only type "1" projects require the imported version to match the tender
                    // version. On a mismatch the grid is cleared by passing "", which InitDataGrid
                    // treats as a missing file.
                    if (TBContext.ProjectFileInfo.CurrentProject.XMType == "1")
                    {
                        string ZBversion = GetZBQDVersion();
                        GetTBVersion();
                        if (ZBversion != TBversion)
                        {
                            MsgBox.ShowError("当前导入的清单与招标（答疑）清单接口不一致，请导入正确的清单！");
                            ClearGenPDF();
                            filePath = "";
                            InitDataGrid("");
                            return;
                        }
                    }
                    // Saves three store entries: the temp copy, then the selected file twice under
                    // different names and type codes, since filePath still equals dialog.FileName
                    // here.
                    InitDataGrid(filename);
                    TBContext.ProjectFileInfo.SaveFile(OpenNodeName, FileCatalog, filename, "0");
                    TBContext.ProjectFileInfo.SaveFile("投标原始清单", FileCatalog, filePath, "330");
                    TBContext.ProjectFileInfo.SaveFile("投标原始加密清单", FileCatalog, dialog.FileName, "990");
                    ClearGenPDF();

                }
                catch (Exception err)
                {
                    filePath = "";
                    Golobal.Log.Error("接受清单出错", err);
                    MsgBox.ShowError("请导入正确清单:" + err.Message);
                    return;
                }
            }
        }

        /// <summary>
        /// Reads the root JingJiBiao's Bbh attribute and falls back to Version when Bbh is absent.
        /// If the root or both attributes are missing, the exception reaches the caller's outer
        /// catch.
        /// </summary>
        private void GetTBVersion()
        {
            XmlDocument doc = new XmlDocument();
            doc.Load(filePath);
            XmlNode JingJiBiao = doc.SelectSingleNode("/JingJiBiao");
            try
            {
                TBversion = JingJiBiao.Attributes["Bbh"].Value.ToString();
            }
            catch
            {
                TBversion = JingJiBiao.Attributes["Version"].Value.ToString();
            }
        }

        /// <summary>
        /// 获取招标(答疑)清单文件接口版本号
        /// </summary>
        private string GetZBQDVersion()
        {
            string ZBversion = "";
            byte[] data = null;
            // Uses the highest ZBDYTimes round in TBFiles, so the version comes from the latest
            // tender or Q&A issue.
            int ZBDYtimes = TBContext.ProjectFileInfo.ExecuteToInt("select max(ZBDYTimes) from TBFiles", null);
            data = TBContext.ProjectFileInfo.GetFileBinary("工程量清单.xml", "-1", ZBDYtimes);
            string filename = "";
            // Looks up the type "911" file for that round. If it exists on disk it is read from
            // there; otherwise the stored binary of "工程量清单.xml" is parsed instead.
            string filePath1 = TBContext.ProjectFileInfo.GetFilePathByFileType("911", out filename, ZBDYtimes);
            if (File.Exists(filePath1))
            {
                filename = TBContext.ProjectFileInfo.ExecuteToString("select FileName from TBFiles where FileType=911", null);
                string TemplatePath = TBContext.GetTemplatePath() + "\\解密招标清单.xml";
                // The file is first decompressed into the template folder. If decompression
                // throws, the original path is kept and read as plain XML.
                try
                {
                    DotZLib.Decompress(filePath1, TemplatePath);
                    filePath1 = TemplatePath;
                }
                catch
                {
                }
                XmlDocument doc = new XmlDocument();
                doc.Load(filePath1);
                XmlNode JingJiBiao = doc.SelectSingleNode("/JingJiBiao");
                // Type "2" prefers Bbh and falls back to Version, as GetTBVersion does; types "1"
                // and "3" read Version directly. Any other type leaves the result "".
                if (TBContext.ProjectFileInfo.CurrentProject.XMType == "2")
                {
                    try
                    {
                        ZBversion = JingJiBiao.Attributes["Bbh"].Value.ToString();
                    }
                    catch
                    {
                        ZBversion = JingJiBiao.Attributes["Version"].Value.ToString();
                    }
                }
                else if (TBContext.ProjectFileInfo.CurrentProject.XMType == "3")
                {
                    ZBversion = JingJiBiao.Attributes["Version"].Value.ToString();
                }
                else if (TBContext.ProjectFileInfo.CurrentProject.XMType == "1")
                {
                    ZBversion = JingJiBiao.Attributes["Version"].Value.ToString();
                }
            }
            else
            {
                // The stored XML may wrap JingJiBiao inside XiangMuInfo or have it as the root;
                // both layouts are tried in that order.
                MemoryStream stream = new MemoryStream(data);
                XmlDocument docXML = new XmlDocument();
                docXML.Load(stream);
                XmlNode qq = docXML.SelectSingleNode("/XiangMuInfo/JingJiBiao");
                if (qq == null)
                {
                    qq = docXML.SelectSingleNode("/JingJiBiao");
                }
                docXML.RemoveAll();
                docXML.AppendChild(qq);
                // On this branch only type "1" produces a version; every other type returns "".
                if (TBContext.ProjectFileInfo.CurrentProject.XMType == "1")
                {
                    ZBversion = qq.Attributes["Version"].Value.ToString();
                }
            }

            return ZBversion;
        }

        protected override void InitDataGrid(string filePath)
        {
            // A missing or empty path unbinds and clears the grid, which callers use to reset the
            // view.
            if (!File.Exists(filePath))
            {
                dgvList.DataSource = null;
                dgvList.ClearSelection();
                return;
            }
            try
            {
                // The table and its three columns are created once and reused; later calls only
                // clear the rows, so the bound grid keeps the same columns.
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
                XmlDocument doc = new XmlDocument();
                doc.Load(filePath);
                if (TBContext.ProjectFileInfo.CurrentProject.XMType == "1")
                {
                    int i = 0;
                    // The relative path selects Dxgcxx children of the root JingJiBiao. Rows are
                    // numbered from 1, so three such nodes give XH values "1", "2" and "3", with
                    // BH and Name taken from the Dxgcbh and Dxgcmc attributes.
                    foreach (XmlNode node in doc.SelectNodes("JingJiBiao/Dxgcxx"))
                    {
                        i++;
                        DataRow dr = dt.NewRow();
                        dr["XH"] = i.ToString();
                        dr["BH"] = node.Attributes["Dxgcbh"].Value;
                        dr["Name"] = node.Attributes["Dxgcmc"].Value;
                        dt.Rows.Add(dr);
                    }
                }
                else if (TBContext.ProjectFileInfo.CurrentProject.XMType == "2")
                {
                    int i = 0;
                    foreach (XmlNode node in doc.SelectNodes("JingJiBiao/Dxgcxx"))
                    {
                        i++;
                        DataRow dr = dt.NewRow();
                        dr["XH"] = i.ToString();
                        dr["BH"] = node.Attributes["Dxgcbh"].Value;
                        dr["Name"] = node.Attributes["Dxgcmc"].Value;
                        dt.Rows.Add(dr);
                    }
                }
                else if (TBContext.ProjectFileInfo.CurrentProject.XMType == "3")
                {
                    int i = 0;
                    foreach (XmlNode node in doc.SelectNodes("JingJiBiao/Dxgcxx"))
                    {
                        i++;
                        DataRow dr = dt.NewRow();
                        dr["XH"] = i.ToString();
                        dr["BH"] = node.Attributes["Dxgcbh"].Value;
                        dr["Name"] = node.Attributes["Dxgcmc"].Value;
                        dt.Rows.Add(dr);
                    }
                }
                // Columns are not generated from the table, so the grid shows only the columns it
                // already defines. An unlisted project type still binds the emptied table.
                dgvList.AutoGenerateColumns = false;
                dgvList.DataSource = dt;
                dgvList.ClearSelection();
            }
            catch
            {

            }
        }

        protected override bool XSDCheckQD(string XMLPath)
        {
            // Reads the tender list version, not the imported file's, and stores it in the shared
            // TBversion field.
            TBversion = GetZBQDVersion();
            // When no validation area is configured, no schema check runs and the method returns
            // true.
            if (!string.IsNullOrEmpty(TBContext.BasicDB.XSDCheckArea))
            {
                // The area is written back into BasicDB, so the chosen value stays in effect for
                // later checks. For type "1", a version other than "2.2" or "2.3" keeps the area
                // already configured.
                if (TBContext.ProjectFileInfo.CurrentProject.XMType == "2")
                {
                    TBContext.BasicDB.XSDCheckArea = "286";
                }
                if (TBContext.ProjectFileInfo.CurrentProject.XMType == "3")
                {
                    if (TBversion=="3.2")
                    {
                        TBContext.BasicDB.XSDCheckArea = "393";
                    }
                    else if (TBversion == "3.4")
                    {
                        TBContext.BasicDB.XSDCheckArea = "491";
                    }
                    else
                    {
                        TBContext.BasicDB.XSDCheckArea = "287";
                    }
                }
                if (TBContext.ProjectFileInfo.CurrentProject.XMType == "1")
                {
                    if (TBversion == "2.2")
                    {
                        TBContext.BasicDB.XSDCheckArea = "264";
                    }
                    else if (TBversion == "2.3")
                    {
                        TBContext.BasicDB.XSDCheckArea = "333";
                    }
                }
                // CheckQDXML returns an empty or null string when the XML passes; any other text
                // is the list of problems found.
                string Message = new ComFunction().CheckQDXML(TBContext, XMLPath, TBContext.BasicDB.XSDCheckArea, TBContext.ProjectFileInfo.CurrentProject.XMType, TBContext.ProjectFileInfo.CurrentProject.BiaoDuanType, TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode);
                if (!string.IsNullOrEmpty(Message))
                {
                    Golobal.Log.Error("工程量清单转换失败，清单校验不通过" + Message);
                    // The full message is logged, but the dialog shows at most 300 characters plus
                    // "...". For example, a 450-character message is cut to its first 300
                    // characters.
                    if (Message.Length > 300)
                    {
                        Message = Message.Substring(0, 300) + "...";
                    }
                    MsgBox.ShowError("转换失败:清单XML文件存在问题:\r\n" + Message);
                    return false;
                }
            }
            return true;
        }
    }
}
