/*
 * Lets a bidder import, preview, check, turn into PDF and delete the bill-of-quantities list
 * stored under the open project node, on top of the base frmXMLQD form. ShowLoad shows the stored
 * cover, general-description and preview PDFs and fills the grid from the stored list.
 * toolAdd_Click picks a file filter from the project type and the tender list version read by
 * GetZBQDVersion, decompresses and checks the chosen file, then copies and saves it. XSDCheckQD
 * and ConvertXML2PDF branch on the "ISFJQD" project flag: when it is "1" the list is a zip archive
 * whose XM.xml and unit files are unpacked into the shared "投标解压清单" folder, which each unzipping
 * method deletes and refills first.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Xml;
using DelSole.DotZLibCompressor;
using Alvorio.Data;
using TorveRex.Bizlogic;
using TorveRex.Bizlogic.Common;
using static TorveRex.Bizlogic.Golobal;
using ElroNo.QDManage;
using AlvorioWinLib.Common;

namespace TorveRex.UI.AltaTo
{
    [TBUI("3", true)]
    public class frmXMLQD : ElroNo.QDManage.frmXMLQD
    {
        private bool IsOpen;
        /// <summary>
        /// Set by InitDataGrid for type "3" projects to the tender list version returned by
        /// GetZBQDVersion.
        /// </summary>
        private string TBversion = "";
        private string IsNeedCheck = "";
        /// <summary>
        /// Shared buffer that Doc_Validate appends to and XsdCheck clears and returns; every
        /// XsdCheck call hands back this same list, so a caller must read it before the next call.
        /// </summary>
        List<string> ValidateInfos = new List<string>();
  
        /// <summary>
        /// Native call whose returned pointer toolAdd_Click reads back as an ANSI string with
        /// Marshal.PtrToStringAnsi before testing it for two marker substrings.
        /// </summary>
        [DllImport("StringCal.Dll", EntryPoint = "StringSet")]
        public static extern IntPtr StringSet(string content);

        public override void ShowLoad()
        {
            // In the designer no project is loaded, so every project lookup below is skipped.
            if (this.DesignMode)
            {
                return;
            }
            // Type "1" projects have no cover tab; the cover block further down is guarded by the
            // same test, so the removed page is never filled.
            if (TBContext.ProjectFileInfo.CurrentProject.XMType == "1")//新疆
            {
                this.tabUploadQD.Controls.Remove(this.tabPageCover);
            }

            //先加载导入后的预览，如果有预览则显示文件曾导入的工程量清单，如果无预览则显示招标文件提供的工程量清单
            string FilePath = TBContext.ProjectFileInfo.GetPDFFile(OpenNodeName, FileCatalog);
            // A generated preview exists only after an earlier import, so when present it gets the
            // last tab and that tab is selected.
            if (!string.IsNullOrEmpty(FilePath))
            {
                //显示导入后的文件
                this.tabUploadQD.SelectedIndex = tabUploadQD.TabPages.Count - 1;
                basePdf2.ShowFile(FilePath, true);
            }

            //总说明封面
            if (TBContext.ProjectFileInfo.CurrentProject.XMType != "1")
            {
                // CoverPDFFile and SMPDFFile are kept in fields because ConvertXML2PDF passes both
                // to the converter when the list is turned into a PDF.
                CoverPDFFile = TBContext.ProjectFileInfo.GetPDFFile("清单封面", FileCatalog, "103");
                if (File.Exists(CoverPDFFile))
                {
                    basePdfCover.ShowFile(CoverPDFFile, false);
                }
                else
                {
                    // When the file is missing and editing is not allowed, a warning page is drawn
                    // over the viewer's area instead of an empty viewer.
                    if (!SystemInfo.IsAllowEdit())
                    {
                        InitWarningPage(tabPageCover, basePdfCover.Location, basePdfCover.Size, "WordQTips");
                    }
                }
            }
            //总说明
            SMPDFFile = TBContext.ProjectFileInfo.GetPDFFile("清单总说明", FileCatalog, "104");
            // Same pattern as the cover: show the stored general description or, when editing is
            // not allowed, a warning page in its place.
            if (File.Exists(SMPDFFile))
            {
                basePdf1.ShowFile(SMPDFFile, false);
            }
            else
            {
                if (!SystemInfo.IsAllowEdit())
                {
                    InitWarningPage(tabZongSM, basePdf1.Location, basePdf1.Size, "WordQTips");
                }
            }

            //显示清单文件内容
            string QDPath = TBContext.ProjectFileInfo.GetFile(OpenNodeName, FileCatalog, "0", true, 0);
            // The stored list (file type "0") is remembered in filePath and listed in the grid;
            // when it is absent the grid stays unbound.
            if (File.Exists(QDPath))
            {
                this.filePath = QDPath;
                InitDataGrid(filePath);
            }
            InitExcelQDPanel();
        }
        //新增工程量清单，导入
        protected override void toolAdd_Click(object sender, EventArgs e)
        {
            // Import flow: choose a filter, let the user pick a file, decompress it if possible,
            // reject it on a version or type mismatch, then copy, list and save it.
            OpenFileDialog openDlg = new OpenFileDialog();
            openDlg.Title = "导入工程量清单";
            string solePath = "";

            // The filter extension follows project type and tender version; for example type "3"
            // with version "3.2" gives "sltbx", version "1.0" gives "xml" and an empty or other
            // version gives "ylsltb", while type "2" gives "xjnctb" only for "2.1".
            switch (TBContext.ProjectFileInfo.CurrentProject.XMType)
            {
                case "2":
                    // Each GetZBQDVersion call reads and decompresses the tender file again, so
                    // the repeated calls below redo that work.
                    if (GetZBQDVersion().ToString().Equals("2.1"))
                    {
                        solePath = "xjnctb";
                    }
                    else
                    {
                        solePath = "ylgltb";
                    }
                    break;//业主
                case "3":
                    if (GetZBQDVersion().ToString() == "3.1" || GetZBQDVersion().ToString() == "3.2" || GetZBQDVersion().ToString() == "3.4")
                        solePath = "sltbx";//施工
                    else if (GetZBQDVersion().ToString() == "1.0" && TBContext.ProjectFileInfo.CurrentProject.XMType == "3")
                        solePath = "xml";//施工 可能出现个别3001的xml情况 
                    else
                        solePath = "ylsltb";
                    break;//施工
                case "1":
                    solePath = "xjtb";
                    break;//新疆
                default: solePath = TBContext.BasicDB.EconTBFileFilter; break;
            }

            //按照工程变更文件取路径
            String GCFilePath = "";
            // The highest ZBDYTimes value in TBFiles marks the latest tender round, and the file
            // of type "911" from that round is looked up.
            int ZBDYTimes = TBContext.ProjectFileInfo.ExecuteToInt("select max(ZBDYTimes) from TBFiles", null);
            GCFilePath = TBContext.ProjectFileInfo.GetFilePathByFileType("911", out GCFilePath, ZBDYTimes);
            string sql = "select FileName from TBFiles where FileType=911 ";
            // Round 0 also matches rows whose ZBDYTimes is null, so files stored without a round
            // number are still found.
            if (ZBDYTimes == 0)
            {
                sql = sql + " and (ZBDYTimes=" + ZBDYTimes + " or ZBDYTimes is null) ";
            }
            else
            {
                sql = sql + " and ZBDYTimes=" + ZBDYTimes + " ";
            }

            // The flag is updated only when the tender file exists on disk; a tender file name
            // ending in "xjbz" switches the filter to "xjbz" and marks the project as an archive
            // list with ISFJQD "1".
            if (FileOpi.Exists(GCFilePath))
            {
                if (TBContext.ProjectFileInfo.CurrentProject.XMType == "1")
                {
                    // For type "1" the flag is first reset to "0", so a project whose tender file
                    // name no longer ends in "xjbz" falls back to plain XML handling.
                    TBContext.ProjectFileInfo.SaveProjectExInfor("ISFJQD", "0");//之前的数据为了兼容新版本，参数更新为0,默认全部不加密
                }

                if (TBContext.ProjectFileInfo.ExecuteToString(sql, null).ToLower().EndsWith("xjbz"))
                {
                    solePath = "xjbz";
                    TBContext.ProjectFileInfo.SaveProjectExInfor("ISFJQD", "1");
                }
            }

            // For example solePath "xjtb" gives the filter "清单文件(*.xjtb)|*.xjtb".
            openDlg.Filter = "清单文件(*." + solePath + ")|*." + solePath;
            openDlg.Multiselect = false;
            if (openDlg.ShowDialog() == DialogResult.OK)
            {
                filePath = openDlg.FileName;
                try
                {
                    String tempPath = TBContext.TemplateTmpPath + "解密清单.xml";

                    // If decompression fails for any reason, filePath still points at the chosen
                    // file, so plain XML and zip archives continue unchanged.
                    try
                    {
                        //尝试解压，成功则文件路径需要替换
                        DotZLib.Decompress(filePath, tempPath);
                        filePath = tempPath;
                    }
                    catch
                    {

                    }

                    //检测投标是否为所选项目的类型
                    if (TBContext.ProjectFileInfo.CurrentProject.XMType == "1")
                    {
                        // GetTBQDVersionnew returns "version★file type". Part 0 must equal the
                        // tender version and part 1 must be "投标". A result without ★ makes index 1
                        // throw, which the outer catch reports as a wrong list.
                        if (TBContext.ProjectFileInfo.GetProjectInforEx("ISFJQD") == "1")
                        {
                            string ZBQDVersion = GetZBQDVersion();
                            string TBQDVersion = GetTBQDVersionnew(filePath);
                            string[] ZBQDVersions = TBQDVersion.Split('★');
                            if (ZBQDVersion != ZBQDVersions[0])
                            {
                                MsgBox.ShowError("当前导入的清单与招标（答疑）清单接口不一致，请导入正确的清单！");

                                //展示说明文件和预览文件
                                ClearGenPDF();
                                // Clearing filePath and binding an empty grid leaves the form
                                // showing no list after a rejection.
                                filePath = "";
                                this.InitDataGrid("");
                                return;

                            }
                            else if (ZBQDVersions[1] != "投标")
                            {
                                MsgBox.ShowError("当前上传清单非投标清单，请上传投标清单！");

                                //展示说明文件和预览文件
                                ClearGenPDF();
                                filePath = "";
                                this.InitDataGrid("");
                                return;

                            }
                        }
                        else
                        {
                            //判断软件
                            XmlDocument docs = new XmlDocument();
                            docs.Load(filePath);
                            XmlNode cnode = docs.SelectSingleNode("JingJiBiao");
                            String SoftNum = cnode.Attributes["SoftNum"].Value.ToString();
                            if (!string.IsNullOrEmpty(SoftNum))
                            {
                                SoftNum = Marshal.PtrToStringAnsi(TorveRex.UI.AltaTo.frmXMLQD.StringSet(SoftNum));
                                if (!SoftNum.Contains("AlvorioSoft+888") && !SoftNum.Contains("GlodonSoft2020XJFJ"))
                                {
                                    MsgBox.ShowWarning("该清单格式暂未接入伊犁州公共资源交易平台，不支持导入。");
                                    return;
                                }
                            }
                            else
                            {
                                MsgBox.ShowWarning("该清单格式暂未接入伊犁州公共资源交易平台，不支持导入。");
                                return;
                            }
                        }
                    }



                    //工程量清单接口和系统匹配
                    if (TBContext.ProjectFileInfo.GetProjectInforEx("ISFJQD") != "1")
                    {
                        // Plain lists must match the tender version exactly. For example, a list
                        // with no Bbh but with 标准版本号 "1.0" yields "1.0", and it is accepted only
                        // if GetZBQDVersion also returned "1.0".
                        XmlDocument doc = new XmlDocument();
                        doc.Load(filePath);
                        //招标清单
                        String ZBVersion = GetZBQDVersion();

                        //投标清单
                        String TBVersion = "";
                        XmlNode node = doc.SelectSingleNode("/JingJiBiao");
                        try
                        {
                            // A missing Bbh attribute makes .Value throw, and that exception alone
                            // leads to the fallback: first the root's 标准版本号, then its Version
                            // attribute.
                            TBVersion = node.Attributes["Bbh"].Value.ToString();
                        }
                        catch
                        {
                            TBVersion = GetStandardVersion(doc);
                            if (string.IsNullOrEmpty(TBVersion))
                            {
                                TBVersion = node.Attributes["Version"].Value.ToString();
                            }
                        }

                        // An empty tender version (no tender file found) matches only an empty bid
                        // version, so such an import is normally rejected here.
                        if (!ZBVersion.Equals(TBVersion))
                        {
                            MsgBox.ShowError("当前导入的清单与招标（答疑）清单接口不一致，请导入正确的清单！\r\n招标接口版本：" + ZBVersion + ";投标接口版本：" + TBVersion);

                            //展示说明文件和预览文件
                            ClearGenPDF();
                            filePath = "";
                            this.InitDataGrid("");
                            return;

                        }
                    }

                    // Type "3" lists with tender version "1.0" must also carry 造价类型 = "投标" on the
                    // root element; a missing attribute counts as "" and is rejected.
                    if (TBContext.ProjectFileInfo.CurrentProject.XMType == "3" && this.GetZBQDVersion().ToString() == "1.0")
                    {
                        XmlDocument doc = new XmlDocument();
                        doc.Load(filePath);
                        if (doc.DocumentElement == null || doc.DocumentElement.Attributes == null)
                        {
                            MsgBox.ShowWarning("请导入正确的投标清单文件！");
                            return;
                        }

                        XmlAttribute attribute = doc.DocumentElement.Attributes["造价类型"];
                        string zaojialx = attribute == null ? "" : attribute.Value;
                        if (zaojialx != "投标")
                        {
                            MsgBox.ShowWarning("请导入正确的投标清单文件！");
                            return;
                        }
                    }

                    // The list is copied under the node's own name in the template temp folder,
                    // and that copy is what the grid shows and what is saved as file type "0".
                    String NodePath = this.TBContext.TemplateTmpPath + this.OpenNodeName + ".xml";
                    if (File.Exists(filePath))
                    {
                        File.Copy(filePath, NodePath, true);
                    }
                    InitDataGrid(NodePath);

                    TBContext.ProjectFileInfo.SaveFile(OpenNodeName, FileCatalog, NodePath, "0");

                    // filePath here is the decompressed file when decompression worked, while
                    // openDlg.FileName is always the file exactly as the user picked it.
                    TBContext.ProjectFileInfo.SaveFile("投标原始清单", FileCatalog, filePath, "330");//保存解密后的原始投标清单,投标清单分析时使用
                    if (TBContext.ProjectFileInfo.CurrentProject.XMType == "3" || TBContext.ProjectFileInfo.CurrentProject.XMType == "2" || TBContext.ProjectFileInfo.CurrentProject.XMType == "1")
                        TBContext.ProjectFileInfo.SaveFile("投标原始加密清单", FileCatalog, openDlg.FileName, "990");
                    //展示说明文件和预览文件
                    ClearGenPDF();


                }
                catch (Exception ex)
                {
                    // Any failure in the import leaves filePath empty, logs the exception and
                    // shows its message to the user.
                    this.filePath = "";
                    Log.Error("接受清单出错", ex);
                    AlvorioWinLib.Common.MsgBox.ShowError("请导入正确清单:" + ex.Message);
                }
            }
        }

        /// <summary>
        /// Rebuilds the grid rows from a list file; a missing file, including "", unbinds the grid.
        /// </summary>
        protected override void InitDataGrid(string filePath)
        {
            if (!File.Exists(filePath))
            {
                dgvList.DataSource = null;
                dgvList.ClearSelection();
                return;
            }
            else
            {
                try
                {

                    // The table and its three columns are created once and then only cleared, so
                    // the grid keeps binding to the same DataTable instance.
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

                    // Archive lists are unpacked into the shared extraction folder, and the
                    // project data is read from XM.xml inside it.
                    if (TBContext.ProjectFileInfo.GetProjectInforEx("ISFJQD") == "1")
                    {

                        String solePath = TBContext.TemplatePath + "\\投标解压清单";
                        if (Directory.Exists(solePath))
                        {
                            Directory.Delete(solePath, true);
                        }
                        new ZipFile().UnZipFile(filePath, solePath, "");
                        filePath = solePath + "\\XM.xml";

                    }

                    XmlDocument doc = new XmlDocument();
                    doc.Load(filePath);


                    //项目级 --根节点下
                    if (TBContext.ProjectFileInfo.CurrentProject.XMType == "1" || TBContext.ProjectFileInfo.CurrentProject.XMType == "2")
                    {
                        if (TBContext.ProjectFileInfo.GetProjectInforEx("ISFJQD") == "1")
                        {

                            int count = 0;
                            // A relative XPath from the document node matches only a root element
                            // with that name, so this adds at most one row, with XH "1".
                            foreach (XmlNode cnode in doc.SelectNodes("Jsxm"))
                            {
                                count++;
                                DataRow dr = dt.NewRow();
                                dr["XH"] = count.ToString();
                                dr["BH"] = cnode.Attributes["Xmbh"].Value;
                                dr["Name"] = cnode.Attributes["Xmmc"].Value;
                                dt.Rows.Add(dr);
                            }

                        }
                        else
                        {
                            int count = 0;
                            foreach (XmlNode cnode in doc.SelectNodes("JingJiBiao"))
                            {
                                count++;
                                DataRow dr = dt.NewRow();
                                dr["XH"] = count.ToString();
                                dr["BH"] = cnode.Attributes["Xmbh"].Value;
                                dr["Name"] = cnode.Attributes["Xmmc"].Value;
                                dt.Rows.Add(dr);
                            }
                        }

                    }
                    else if (TBContext.ProjectFileInfo.CurrentProject.XMType == "3")
                    {
                        try
                        {
                            XmlNode node = doc.SelectSingleNode("/JingJiBiao");
                            XmlNode node2 = doc.SelectSingleNode("/建设项目");

                            // Type "3" always adds exactly one row, whose attribute names depend
                            // on the tender version. Versions "3.0"–"3.5" read Xmbh/Xmmc from
                            // JingJiBiao, "1.0" reads 项目编号/项目名称 from 建设项目, and any other version
                            // reads Gcbh/Gcmc.
                            int count = 1;
                            DataRow dr = dt.NewRow();
                            dr["XH"] = count;
                            TBversion = this.GetZBQDVersion().ToString();
                            if (TBversion == "3.0" || TBversion == "3.1" || TBversion == "3.2" || TBversion == "3.4" || TBversion == "3.5")
                            {
                                dr["BH"] = node.Attributes["Xmbh"].Value;
                                dr["Name"] = node.Attributes["Xmmc"].Value;
                            }
                            else if (this.GetZBQDVersion().ToString() == "1.0")
                            {
                                dr["BH"] = node2.Attributes["项目编号"].Value;
                                dr["Name"] = node2.Attributes["项目名称"].Value;
                            }
                            else
                            {
                                dr["BH"] = node.Attributes["Gcbh"].Value;
                                dr["Name"] = node.Attributes["Gcmc"].Value;
                            }
                            dt.Rows.Add(dr);
                        }
                        catch
                        {

                        }
                    }

                    // With AutoGenerateColumns off, only the columns already defined on dgvList
                    // are shown for the table's XH, BH and Name data.
                    dgvList.AutoGenerateColumns = false;
                    dgvList.DataSource = dt;
                    dgvList.ClearSelection();

                }
                catch
                {

                }
            }
        }

        /// <summary>
        /// 获取投标的标准版本和文件类型
        /// </summary>
        /// <param name="tbpath"></param>
        /// <returns></returns>
        private string GetTBQDVersionnew(string tbpath)
        {

            string TBVersion = "";

            String solePath = TBContext.TemplatePath + "\\投标解压清单";
            if (Directory.Exists(solePath))
            {
                Directory.Delete(solePath, true);
            }
            new ZipFile().UnZipFile(tbpath, solePath, "");
            string filePath = solePath + "\\XM.xml";
            XmlDocument doc = new XmlDocument();
            doc.Load(filePath);
            //根节点下
            XmlNode cnode = doc.SelectSingleNode("/Jsxm");
            TBVersion = cnode.Attributes["Bzbbh"].Value.ToString();
            string wjlx= cnode.Attributes["Wjlx"].Value.ToString();
            return TBVersion + "★" + wjlx;
        }

        /// <summary>
        /// Validates the XML file against the schema read from ss and returns every message
        /// collected by Doc_Validate; an empty list means no errors or warnings. XmlReader.Create
        /// leaves ss open by default, so the caller owns and closes the stream.
        /// </summary>
        public List<string> XsdCheck(String XmlFilePath, Stream ss)
        {
			ValidateInfos.Clear();
			XmlDocument doc = new XmlDocument();
            doc.Load(XmlFilePath);
            XmlReaderSettings settings = new XmlReaderSettings();
            settings.ProhibitDtd = false;
            using (XmlReader reader = XmlReader.Create(ss, settings))    //读取Schema文件
            {
                    var schemaSet = new System.Xml.Schema.XmlSchemaSet();
                    // A null target namespace makes the schema set use the schema's own
                    // targetNamespace.
                    schemaSet.Add(null, reader);    //加入验证集合中

                    doc.Schemas = schemaSet;
                    ValidateInfos.Clear();
                // Validation does not stop at the first problem: each error or warning goes
                // through Doc_Validate into ValidateInfos.
                doc.Validate(new System.Xml.Schema.ValidationEventHandler(Doc_Validate));
            }

            XmlReader doc1 = XmlReader.Create(XmlFilePath);
            while (doc1.Read())
            {
                if (doc1.IsStartElement())
                {
                    doc1.Read();
                }
            }
            doc1.Close();
            return ValidateInfos;

        }

        /// <summary>
        /// Turns a validation event into "path:message" and adds it to ValidateInfos whatever its
        /// severity, so warnings count as failures too.
        /// </summary>
        void Doc_Validate(object sender, System.Xml.Schema.ValidationEventArgs e)
        {

            string path = "";

            if (e.Exception is System.Xml.Schema.XmlSchemaValidationException)
            {
                object obj = ((System.Xml.Schema.XmlSchemaValidationException)e.Exception).SourceObject;
                XmlNode xmlNode = null;
                // For an attribute the path ends at its owner element; the attribute name appears
                // only in the message itself.
                if (obj is XmlAttribute)
                {
                    xmlNode = (obj as XmlAttribute).OwnerElement;
                }
                else if (obj is XmlNode)
                {
                    xmlNode = (obj as XmlNode);
                }
                // Walks up to the document node, prepending names. For example, a Dwgc element
                // under Jsxm gives "#document\Jsxm\Dwgc\", which becomes "\Jsxm\Dwgc" after
                // "#document" is stripped and the trailing backslash trimmed.
                while (xmlNode != null)
                {
                    path = xmlNode.Name + @"\" + path;
                    xmlNode = xmlNode.ParentNode;
                }
                if (path.StartsWith("#document"))
                    path = path.Substring("#document".Length);
                path = path.TrimEnd('\\');
            }
            string error = "";
            // Exceptions without a source node leave path empty, and only the message is recorded.
            if (!string.IsNullOrEmpty(path))
            {
                error = path + ":" + e.Message;
            }
            else
            {
                error = e.Message;
            }
            ValidateInfos.Add(error);
        }

        /// <summary>
        /// Returns false after showing the problems when the list fails its checks, and true
        /// otherwise. It first sets BasicDB.XSDCheckArea from project type and tender version; for
        /// example type "3" with "3.4" gives "491", and a type outside 1–3 leaves the earlier
        /// value. ConvertXML2PDF reads the same value.
        /// </summary>
        protected override bool XSDCheckQD(string XMLPath)
        {
            if (TBContext.ProjectFileInfo.CurrentProject.XMType == "2")
            {
                if (GetZBQDVersion().ToString() == "2.1")
                {
                    TBContext.BasicDB.XSDCheckArea = "312";
                }
                else
                {
                    TBContext.BasicDB.XSDCheckArea = "271";//ZhuYe
                }
            }
            else if (TBContext.ProjectFileInfo.CurrentProject.XMType == "3")
            {
                if (GetZBQDVersion().ToString() == "3.1")
                {
                    TBContext.BasicDB.XSDCheckArea = "287";//ShiGong
                }
                else if (GetZBQDVersion().ToString() == "3.2")
                {
                    TBContext.BasicDB.XSDCheckArea = "393";//ShiGong
                }
                else if (GetZBQDVersion().ToString() == "3.4")
                {
                    TBContext.BasicDB.XSDCheckArea = "491";//ShiGong
                }
                else if (GetZBQDVersion().ToString() == "1.0")
                {
                    TBContext.BasicDB.XSDCheckArea = "566";//甘肃服务清单
                }
                else
                {
                    TBContext.BasicDB.XSDCheckArea = "210";//ShiGong
                }
            }
            else if (TBContext.ProjectFileInfo.CurrentProject.XMType == "1")
            {
                if (GetZBQDVersion().ToString() == "2.3")
                {
                    TBContext.BasicDB.XSDCheckArea = "333";
                }
                else
                {
                    TBContext.BasicDB.XSDCheckArea = "264";
                }
            }



            // Archive lists are unpacked and validated here against the area's 1.0 schemas: XM.xml
            // against 建设项目.xsd, then every unit file against 单位工程.xsd. All messages go into one
            // comma-joined string.
            if (TBContext.ProjectFileInfo.GetProjectInforEx("ISFJQD") == "1")
            {
                String msg = "";
                String solePath = TBContext.TemplatePath + "\\投标解压清单";
                if (Directory.Exists(solePath))
                {
                    Directory.Delete(solePath, true);
                }
                new ZipFile().UnZipFile(XMLPath, solePath, "");

                try
                {


                    string qdXsdFilePath = Application.StartupPath + "\\" + TBContext.Area + "\\清单\\1.0\\建设项目.xsd";
                    Stream stream1 = new MemoryStream(File.ReadAllBytes(qdXsdFilePath));
                    List<string> validateInfos = XsdCheck(solePath + "\\XM.xml", stream1);
                    if (validateInfos.Count > 0)
                    {
                        foreach (String itemes in validateInfos)
                        {
                            // Messages are copied out at once because the next XsdCheck call
                            // clears and reuses the same list.
                            msg += itemes + ",";
                        }

                    }

                    string docNam = "";
                    List<string> validateInfos1 = new List<string>();

                    string danweiqdXsdPath = Application.StartupPath + "\\" + TBContext.Area + "\\清单\\1.0\\单位工程.xsd";

                    XmlDocument doc = new XmlDocument();
                    doc.Load(solePath + "\\XM.xml");

                    Stream stream2 = null;

                    // Each unit entry under this path names its file in Wjmc, relative to the
                    // extraction folder.
                    XmlNodeList nodeList = doc.SelectNodes("/Jsxm/Fyzc/Gcfy/Jzazgcf/Dxgc/Dwgc");

                    foreach (XmlNode xnode in nodeList)
                    {

                        docNam = xnode.Attributes["Wjmc"].Value;

                        try
                        {
                            string dwgcPath = solePath + "\\" + docNam;
                            // A Wjmc that resolves outside the extraction folder, for example
                            // through "..", is skipped without being validated.
                            if (!IsInsideFolder(solePath, dwgcPath))
                            {
                                continue;
                            }
                            // A new schema stream is made for each unit file because the reader in
                            // XsdCheck consumes the stream it is given.
                            stream2 = new MemoryStream(File.ReadAllBytes(danweiqdXsdPath));
                            validateInfos1 = XsdCheck(dwgcPath, stream2);
                            if (validateInfos1.Count > 0)
                            {
                                foreach (String itemes in validateInfos1)
                                {
                                    msg += itemes + ",";
                                }

                            }

                        }


                        catch (Exception ex)
                        {
                            // A failure on one unit file is recorded with its file name, and the
                            // loop goes on with the next file.
                            msg += docNam + ":" + ex.Message + ",";
                        }
                        finally
                        {
                            if (stream2 != null)
                            {
                                stream2.Close();
                            }
                        }

                    }

                }
                catch (Exception)
                {
                    // A failure outside the per-file loop, such as a missing schema, replaces
                    // every message collected so far with one generic message.
                    msg = "投标清单接口校验存在问题，请使用正确的投标清单！";
                }


                if (!string.IsNullOrEmpty(msg))
                {
                    // The full message is logged, but the dialog shows at most 300 characters
                    // followed by "...".
                    Log.Error("工程量清单转换失败，清单校验不通过" + msg); if (msg.Length > 300) msg = msg.Substring(0, 300) + "...";
                    AlvorioWinLib.Common.MsgBox.ShowError("转换失败:清单XML文件存在问题:\r\n" + msg);
                    return false;
                }


            }
            else
            {

                //判断特殊地区校验
                if (string.IsNullOrEmpty(TBContext.QDHandAreaPath))
                {
                    if (!String.IsNullOrEmpty(TBContext.BasicDB.XSDCheckArea))
                    {
                        ComFunction comFun = new ComFunction();
                        string msg = comFun.CheckQDXML(TBContext, XMLPath, TBContext.BasicDB.XSDCheckArea, TBContext.ProjectFileInfo.CurrentProject.XMType, TBContext.ProjectFileInfo.CurrentProject.BiaoDuanType, TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode);
                        if (!string.IsNullOrEmpty(msg))
                        {
                            Log.Error("工程量清单转换失败，清单校验不通过" + msg); if (msg.Length > 300) msg = msg.Substring(0, 300) + "...";
                            AlvorioWinLib.Common.MsgBox.ShowError("转换失败:清单XML文件存在问题:\r\n" + msg);
                            return false;
                        }
                    }
                }
                else
                {
                    // With a special area path, the list is checked against that folder's 投标清单.xsd
                    // instead of the area code.
                    string msg = new ComFunction().CheckQDXML(TBContext.QDHandAreaPath, XMLPath, "投标清单.xsd");

                    if (!string.IsNullOrEmpty(msg))
                    {
                        Log.Error("工程量清单转换失败，清单校验不通过" + msg); if (msg.Length > 300) msg = msg.Substring(0, 300) + "...";
                        AlvorioWinLib.Common.MsgBox.ShowError("转换失败:清单XML文件存在问题:\r\n" + msg);
                        return false;
                    }
                }
            }
            return true;
        }

        public override void toolBtnDelQD_Click(object sender, EventArgs e)
        {
            // Only a non-empty stored list of type "0" counts as present; otherwise the user is
            // told to import first.
            byte[] bytes = TBContext.ProjectFileInfo.GetFileBinary(OpenNodeName, FileCatalog, 0, "0");//清单文件类型:工程量清单(0);注意在TB数据库不是泛指,只指工程量清单类-做版本校验用。
            if (bytes == null || bytes.Length == 0)
            {
                MsgBox.ShowInformation("清单文件不存在,请先导入！");
                return;
            }

            if (MsgBox.ShowQuestionYesNo("确认要删除清单文件吗？"))
            {
                // After confirmation the node's list and the two raw copies saved on import (types
                // "330" and "990") are deleted together, so no stale copy is left behind.
                TBContext.ProjectFileInfo.DeleteFiles(OpenNodeName, FileCatalog, "");
                TBContext.ProjectFileInfo.DeleteFiles("投标原始清单", FileCatalog, "330");//进行中时将投标原始清单文件一块删除
                TBContext.ProjectFileInfo.DeleteFiles("投标原始加密清单", FileCatalog, "990");

                ClearGenPDF();
                filePath = "";
                this.InitDataGrid("");
                // The Excel import panel is shown again only when no file of any type remains
                // under the node.
                if (AllowExcelQDImport)
                {
                    bool hasXmlFile = TBContext.ProjectFileInfo.ContainsFile(OpenNodeName, FileCatalog, "");
                    if (!hasXmlFile)
                    {
                        ShowExcelQDPanel(true);
                    }
                }
            }
        }
        /// <summary>
        /// Writes the PDF to OutPDF. A special area path uses the proxy converter, archive lists
        /// use a converter loaded by reflection, and all other lists use the base conversion.
        /// </summary>
        protected override void ConvertXML2PDF(string XMLPath, string OutPDF)
        {
            if (!string.IsNullOrEmpty(TBContext.QDHandAreaPath))
            {
                QingBiaoInfo info = new ZtbQingBiaoProxy().ConvertTELLANO(TBContext.QDHandAreaPath, XMLPath, SMPDFFile, CoverPDFFile, OutPDF, TBContext.ProjectFileInfo.CurrentProject.XMType, TBContext.ProjectFileInfo.CurrentProject.BiaoDuanType, TBContext.BasicDB.XSDCheckArea, "TB", "", "", 12000);
                // A non-empty ErrorInfo is logged and rethrown, so the caller sees the conversion
                // fail.
                if (!string.IsNullOrEmpty(info.ErrorInfo))
                {
                    Log.Error(info.ErrorInfo);
                    throw new Exception(info.ErrorInfo);
                }
            }
            else
            {

                if (TBContext.ProjectFileInfo.GetProjectInforEx("ISFJQD") == "1")
                {

                    // The converter is loaded from ElvaLio.dll in the area's list folder, and its
                    // convertProcess event is bound to this form's public QDConvertProcess method;
                    // the name-only GetMethod lookup finds only public methods.
                    String filesss = Application.StartupPath + "\\" + TBContext.Area + "\\清单\\ElvaLio.dll";
                    Assembly ass = Assembly.LoadFile(filesss);
                    Type t = ass.GetType("ElvaLio.TELLANOCreate"); //获取类的类型

                    object obj = Activator.CreateInstance(t);  //创建类的实例

                    EventInfo evenProcess = t.GetEvent("convertProcess");//获取事件实例

                    MethodInfo method2 = this.GetType().GetMethod("QDConvertProcess");  //创建委托方法。

                    Delegate delegateProcess = Delegate.CreateDelegate(evenProcess.EventHandlerType, this, method2);//创建委托实例

                    evenProcess.AddEventHandler(obj, delegateProcess);//绑定事件
                    // Reports progress 10, then sets startPos to 20 and Percent to 80 before the
                    // conversion runs.
                    TBContext.FireDoProcess("准备转PDF", 10);

                    startPos = 20;
                    Percent = 80;

                    MethodInfo method = null;
                    if (TBContext.ProjectFileInfo.GetProjectInforEx("ISFJQD") == "1")
                    {

                        String solePath = TBContext.TemplatePath + "\\投标解压清单";
                        if (Directory.Exists(solePath))
                        {
                            Directory.Delete(solePath, true);
                        }
                        // The archive is unpacked again, and the converter receives the extraction
                        // folder instead of the archive path.
                        new ZipFile().UnZipFile(XMLPath, solePath, "");
                        XMLPath = solePath;

                        // Only tender version "V1.0" selects the eight-string ConvertTELLANO_10;
                        // any other version leaves method null.
                        if (GetZBQDVersion().ToString() == "V1.0")
                        {
                            method = t.GetMethod("ConvertTELLANO_10", new Type[] { typeof(string), typeof(string), typeof(string), typeof(string), typeof(string), typeof(string), typeof(string), typeof(string) });
                        }
                    }
                    else
                    {
                        method = t.GetMethod("ConvertTELLANO", new Type[] { typeof(string), typeof(string), typeof(string), typeof(string), typeof(string), typeof(string), typeof(string), typeof(string) });

                    }

                    if (method != null)
                        method.Invoke(obj, new object[] { "TB", XMLPath, SMPDFFile, CoverPDFFile, OutPDF, TBContext.ProjectFileInfo.CurrentProject.XMType, TBContext.ProjectFileInfo.CurrentProject.BiaoDuanType, TBContext.ProjectFileInfo.CurrentProject.AreaName });
                    else
                    {
                        // The fallback takes the five-argument ConvertTELLANO. This name-only
                        // lookup needs exactly one method with that name in the type, or
                        // reflection throws AmbiguousMatchException.
                        method = t.GetMethod("ConvertTELLANO");

                        method.Invoke(obj, new object[] { "TB", XMLPath, SMPDFFile, CoverPDFFile, OutPDF });
                    }

                }
                else
                {
                    base.ConvertXML2PDF(XMLPath, OutPDF);
                }
            }
        }
        /// <summary>
        /// Reads the interface version of the latest tender list (file type "911"). It returns ""
        /// when that file is missing or the project type is not 1–3, and callers then match none of
        /// their version cases.
        /// </summary>
        private string GetZBQDVersion()
        {
            string ZBver = "";
            int ZBDYTimes = TBContext.ProjectFileInfo.ExecuteToInt("select max(ZBDYTimes) from TBFiles", null);
            byte[] bytes = TBContext.ProjectFileInfo.GetFileBinary("工程量清单.xml", "-1", ZBDYTimes, "0");
            string GCFilePath = "";
            GCFilePath = TBContext.ProjectFileInfo.GetFilePathByFileType("911", out GCFilePath, ZBDYTimes);
            if (File.Exists(GCFilePath))
            {
                string FileName = TBContext.ProjectFileInfo.ExecuteToString("select FileName from TBFiles where FileType=911", null);//得到工程量清单文件名
                if (TBContext.ProjectFileInfo.CurrentProject.XMType == "2")
                {
                    // The tender file is decompressed into a fixed work file when possible;
                    // otherwise it is read as it is.
                    String xmlpath = TBContext.GetTemplatePath() + "\\解密招标清单.xml";  // 工作目录
                    try
                    {
                        //清单解压处理
                        DotZLib.Decompress(GCFilePath, xmlpath);
                        GCFilePath = xmlpath;
                    }
                    catch
                    {

                    }
                    XmlDocument srcBQ = new XmlDocument();
                    srcBQ.Load(GCFilePath);
                    XmlNode nodeXJBZ = srcBQ.SelectSingleNode("/JingJiBiao");
                    try
                    {
                        // A missing Bbh throws here, and the Version attribute is used instead.
                        ZBver = nodeXJBZ.Attributes["Bbh"].Value.ToString();
                    }
                    catch
                    {
                        ZBver = nodeXJBZ.Attributes["Version"].Value.ToString();
                    }
                }
                else if (TBContext.ProjectFileInfo.CurrentProject.XMType == "3")
                {

                    String xmlpath = TBContext.GetTemplatePath() + "\\解密招标清单.xml";  // 工作目录
                    try
                    {
                        //清单解压处理
                        DotZLib.Decompress(GCFilePath, xmlpath);
                        GCFilePath = xmlpath;
                    }
                    catch
                    {

                    }



                    XmlDocument doc = new XmlDocument();
                    doc.Load(GCFilePath);

                    //先判断标准版本，再取版本
                    ZBver = GetStandardVersion(doc);
                    if (!string.IsNullOrEmpty(ZBver))
                    {
                        return ZBver;
                    }
                    XmlNode tempChildNode = doc.SelectSingleNode("/JingJiBiao");
                    ZBver = tempChildNode.Attributes["Version"].Value.ToString();
                }
                else if (TBContext.ProjectFileInfo.CurrentProject.XMType == "1")
                {
                    try
                    {
                        String xmlpath = TBContext.GetTemplatePath() + "\\解密招标清单.xml";  // 工作目录
                        try
                        {
                            //清单解压处理
                            DotZLib.Decompress(GCFilePath, xmlpath);
                            GCFilePath = xmlpath;
                        }
                        catch
                        {

                        }
                        XmlDocument doc = new XmlDocument();
                        doc.Load(GCFilePath);
                        XmlNode nodeXJBZ = doc.SelectSingleNode("/JingJiBiao");
                        ZBver = nodeXJBZ.Attributes["Version"].Value.ToString();
                    }
                    catch (Exception ex)
                    {
                        // An archive tender file fails to load as XML, which leads here. With
                        // ISFJQD "1" it is unpacked into its own "招标解压清单" folder and the Jsxm
                        // root's Bzbbh is returned.
                        if (TBContext.ProjectFileInfo.GetProjectInforEx("ISFJQD") == "1")
                        {

                            string GCFilePath4 = TBContext.ProjectFileInfo.GetFilePathByFileType("911", out GCFilePath, ZBDYTimes);
                            String solePath = TBContext.TemplatePath + "\\招标解压清单";
                            if (Directory.Exists(solePath))
                            {
                                Directory.Delete(solePath, true);
                            }
                            new ZipFile().UnZipFile(GCFilePath4, solePath, "");
                            GCFilePath4 = solePath + "\\XM.xml";
                            XmlDocument doc1 = new XmlDocument();
                            doc1.Load(GCFilePath4);
                            XmlNode cnode = doc1.SelectSingleNode("/Jsxm");
                            ZBver = cnode.Attributes["Bzbbh"].Value.ToString();

                        }
                        else
                        {

                            // Any other failure is logged with its stack trace and raised again
                            // with a general message.
                            Log.Info("招标清单获取版本失败：" + ex.Message + Environment.NewLine + ex.StackTrace);

                            throw new Exception("清单XML文件存在问题");
                        }
                    }
                }
            }
            return ZBver;
        }

        /// <summary>
        /// Both paths are made absolute, and the base gets exactly one trailing separator. Thus
        /// "C:\x\a" contains "C:\x\a\f.xml" but not "C:\x\ab\f.xml"; the comparison ignores case.
        /// </summary>
        private static bool IsInsideFolder(string baseFolder, string path)
        {
            string root = Path.GetFullPath(baseFolder).TrimEnd('\\', '/') + Path.DirectorySeparatorChar;
            string full = Path.GetFullPath(path);
            return full.StartsWith(root, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Returns the root element's 标准版本号 attribute, or "" when there is no root or no such
        /// attribute.
        /// </summary>
        private static string GetStandardVersion(XmlDocument xdoc)
        {
            if (xdoc.DocumentElement == null || xdoc.DocumentElement.Attributes == null)
                return "";

            XmlAttribute attribute = xdoc.DocumentElement.Attributes["标准版本号"];
            if (attribute != null)
            {
                return attribute.Value;
            }
            return "";
        }


    }
}
