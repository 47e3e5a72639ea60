// Written for TorveRex.Bizlogic: global.ZBFileInfo, the tender (or clarification) file reader
// that the area subclasses (022, 023, 030, 032, 033, 034, 061, 096) derive from. Written from those
// subclasses and the callers: the file is an XML package (InitFormFile reads its header elements:
// BiaoDuanName/No, ZBGuid, Version, keys; ZBFileContent/DYFileContent/BDFileContent hold the Base64 of
// a zip); SeparateZBFile unpacks the zip into TmpPath\ZB and SpearetePBZB reads PBZB.xml (project
// attributes, the bid file list TBFileTender/TBFileMx, the tender files ZBFileTender/ZBFile, the
// scoring method PFMethod). 061's lorvenia ProjectFileInfo keeps copies of GetTBFileTender,
// GetTBFileTenderOther and GetNetFile taking a file name: the same readers.
using System;
using System.Data;
using System.IO;
using System.Reflection;
using System.Xml;
using Base64Encoding.FilesEncoding;
using TorveRex.Bizlogic.Common;

namespace TorveRex.Bizlogic.@global
{
    public partial class ZBFileInfo
    {
        protected bool isFormFile;
        protected string m_XiangMuMC = "";
        protected string m_XiangMuBM = "";
        protected string m_BiaoDuanBM = "";
        protected string m_BiaoDuanMC = "";
        protected string m_JianSheDW = "";
        protected string m_ZhaoBiaoDL = "";
        protected string m_UseZBTempName = "";
        protected string m_UseZBTempCode = "";
        protected string m_ProjectType = "";
        protected string m_BiaoDuanType = "";
        protected string m_ZBREncryptPublicKey = "";
        protected string m_ZBRPublicKey = "";
        protected string m_Version = "";
        protected string m_ZBGuid = "";
        protected DateTime m_CreateData;

        public ZBFileInfo(string TmpPath)
        {
            this.TmpPath = TmpPath;
        }

        /// <summary>
        /// The area's reader (TorveRex.Bizlogic.&lt;area&gt;.ZBFileInfo when an area part has one, else
        /// this class) working in TmpPath (empty: the program's unzip folder).
        /// </summary>
        public static ZBFileInfo CreateInstance(string area, string TmpPath = "")
        {
            if (string.IsNullOrEmpty(TmpPath) && TBContext.Instance != null)
            {
                TmpPath = TBContext.Instance.TempUnZipPath;
            }
            string name = "TorveRex.Bizlogic." + area + ".ZBFileInfo";
            Type type = null;
            foreach (Assembly asm in AppDomain.CurrentDomain.GetAssemblies())
            {
                try { type = asm.GetType(name, false); } catch { }
                if (type != null) break;
            }
            if (type == null && TBContext.Instance != null)
            {
                type = TBContext.Instance.GetExtType(name);
            }
            if (type != null && typeof(ZBFileInfo).IsAssignableFrom(type))
            {
                return (ZBFileInfo)Activator.CreateInstance(type, TmpPath);
            }
            return new ZBFileInfo(TmpPath);
        }

        /// <summary>A reader over a PBZB.xml already unpacked (e.g. the one saved with a project).</summary>
        public static ZBFileInfo CreateFormPBZB(TBContext context, string PBZBPath)
        {
            ZBFileInfo info = CreateInstance(context.Area, Path.GetDirectoryName(PBZBPath));
            info.PBZBPath = PBZBPath;
            return info;
        }

        #region values
        public string TmpPath { get; set; }
        /// <summary>Full path of the tender file read by InitFormFile.</summary>
        public string ZBFilePath { get; set; }
        /// <summary>PBZB.xml to read instead of TmpPath\ZB\PBZB.xml (set by CreateFormPBZB).</summary>
        public string PBZBPath { get; set; }
        public string XiangMuMC { get { return m_XiangMuMC; } }
        public string XiangMuBM { get { return m_XiangMuBM; } }
        public string BiaoDuanBM { get { return m_BiaoDuanBM; } }
        public string BiaoDuanMC { get { return m_BiaoDuanMC; } }
        public string JianSheDW { get { return m_JianSheDW; } }
        public string ZhaoBiaoDL { get { return m_ZhaoBiaoDL; } }
        public string UseZBTempName { get { return m_UseZBTempName; } }
        public string UseZBTempCode { get { return m_UseZBTempCode; } }
        public string ProjectType { get { return m_ProjectType; } }
        public string BiaoDuanType { get { return m_BiaoDuanType; } }
        public string ZBREncryptPublicKey { get { return m_ZBREncryptPublicKey; } }
        public string ZBRPublicKey { get { return m_ZBRPublicKey; } }
        public string Version { get { return m_Version; } }
        public string ZBGuid { get { return m_ZBGuid; } }
        public DateTime CreateData { get { return m_CreateData; } }
        public string ZBRQianMingBase64 { get; set; } = "";
        public string ZBSoftName { get; set; }
        public string AreaName { get; set; }
        public string PBBF { get; set; }
        public string TechAB { get; set; } = "";
        public string IsAllowZGYS { get; set; } = "";
        public string TechPFLX { get; set; } = "";
        public string ZBMoBanFileName { get; set; } = "";
        public string ZBQDFileName { get; set; } = "";
        public string ZBQDPDFFileName { get; set; } = "";
        public string ZBDYFileName { get; set; } = "";
        public string PlatFormCode { get; set; } = "";
        public string ZBFileCAType { get; set; } = "";
        /// <summary>Section numbers/names of a file for several sections (joined with ★ in the file).</summary>
        public string[] MultBiaoDuanNo { get; set; }
        public string[] MultBiaoDuanName { get; set; }
        /// <summary>The section chosen among MultBiaoDuanNo.</summary>
        public int MultIndex { get; set; }
        #endregion

        #region reading the package
        static readonly string[] HeaderElements =
        {
            "BiaoDuanName", "BiaoDuanNo", "ZBREncryptPublicKey", "DYREncryptPublicKey", "BDREncryptPublicKey", "ZBRPublicKey", "ZBRQianMing",
            "Version", "ZBGuid", "DYGuid", "BDGuid", "CreateData", "SoftName", "PlatFormCode", "ZBFileCAType"
        };

        /// <summary>Reads the header of a tender file (the elements beside its Base64 content).</summary>
        public virtual void InitFormFile(string File)
        {
            isFormFile = true;
            ZBFilePath = File;
            using (XmlReader reader = XmlReader.Create(File))
            {
                while (reader.Read())
                {
                    if (reader.NodeType != XmlNodeType.Element)
                    {
                        continue;
                    }
                    string name = reader.Name;
                    if (Array.IndexOf(HeaderElements, name) < 0)
                    {
                        continue;
                    }
                    string value = reader.IsEmptyElement ? "" : reader.ReadString();
                    switch (name)
                    {
                        case "BiaoDuanName":
                            m_BiaoDuanMC = value;
                            if (value.Contains("★")) MultBiaoDuanName = value.TrimEnd('★').Split('★');
                            break;
                        case "BiaoDuanNo":
                            m_BiaoDuanBM = value;
                            if (value.Contains("★")) MultBiaoDuanNo = value.TrimEnd('★').Split('★');
                            break;
                        case "ZBREncryptPublicKey":
                        case "DYREncryptPublicKey":
                        case "BDREncryptPublicKey":
                            m_ZBREncryptPublicKey = value;
                            break;
                        case "ZBRPublicKey":
                            m_ZBRPublicKey = value;
                            break;
                        case "ZBRQianMing":
                            ZBRQianMingBase64 = value;
                            break;
                        case "Version":
                            m_Version = value;
                            break;
                        case "ZBGuid":
                        case "DYGuid":
                        case "BDGuid":
                            m_ZBGuid = value;
                            break;
                        case "CreateData":
                            DateTime.TryParse(value, out m_CreateData);
                            break;
                        case "SoftName":
                            ZBSoftName = value;
                            break;
                        case "PlatFormCode":
                            PlatFormCode = value;
                            break;
                        case "ZBFileCAType":
                            ZBFileCAType = value;
                            break;
                    }
                }
            }
        }

        /// <summary>Writes the Base64 text of the named content elements of the package into one file.</summary>
        protected void ExtractContent(string target, params string[] elements)
        {
            using (FileStream stream = System.IO.File.Open(target, FileMode.Create))
            using (XmlReader reader = XmlReader.Create(ZBFilePath))
            {
                while (reader.Read())
                {
                    if (reader.NodeType != XmlNodeType.Element || Array.IndexOf(elements, reader.Name) < 0 || reader.IsEmptyElement)
                    {
                        continue;
                    }
                    reader.Read();
                    char[] buffer = new char[1000];
                    int count;
                    while ((count = reader.ReadValueChunk(buffer, 0, buffer.Length)) != 0)
                    {
                        for (int i = 0; i < count; i++)
                        {
                            byte b = Convert.ToByte(buffer[i]);
                            if (b != 32)
                            {
                                stream.WriteByte(b);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Unpacks the package's content into TmpPath\ZB and reads its PBZB.xml (for a file of several
        /// sections, PBZB_&lt;section no&gt;.xml of the chosen section).
        /// </summary>
        public virtual void SeparateZBFile()
        {
            if (!isFormFile)
            {
                return;
            }
            DirectoryOpi.Exists(TmpPath, true);
            string tmp = TmpPath + "\\zb.tmp";
            string zip = TmpPath + "\\zb.zip";
            ExtractContent(tmp, "ZBFileContent", "DYFileContent", "BDFileContent");
            new FilesBase64Decoder(tmp, zip).Decode();
            if (Directory.Exists(TmpPath + "\\ZB"))
            {
                Directory.Delete(TmpPath + "\\ZB", true);
            }
            new ZipFile().UnZipFile(zip, TmpPath + "\\ZB", "");
            string pbzb = TmpPath + "\\ZB\\PBZB.xml";
            if (MultBiaoDuanNo != null)
            {
                string sectionFile = TmpPath + "\\ZB\\PBZB_" + MultBiaoDuanNo[MultIndex].Replace("/", "") + ".xml";
                if (!System.IO.File.Exists(sectionFile))
                {
                    AlvorioWinLib.Common.MsgBox.ShowWarning("PBZB文件不存在!");
                    return;
                }
                System.IO.File.Copy(sectionFile, pbzb, true);
                m_BiaoDuanBM = MultBiaoDuanNo[MultIndex];
                if (MultBiaoDuanName != null && MultBiaoDuanName.Length > MultIndex)
                {
                    m_BiaoDuanMC = MultBiaoDuanName[MultIndex];
                }
            }
            SpearetePBZB(pbzb);
        }

        /// <summary>Unpacks the section data bd.xml (BDFileContent) and reads owner and agent from it.</summary>
        public virtual void SeparateBDFile()
        {
            if (!isFormFile)
            {
                return;
            }
            DirectoryOpi.Exists(TmpPath, true);
            ExtractContent(TmpPath + "\\bd.tmp", "BDFileContent");
            new FilesBase64Decoder(TmpPath + "\\bd.tmp", TmpPath + "\\bd.xml").Decode();
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            doc.Load(TmpPath + "\\bd.xml");
            XmlNode node = doc.SelectSingleNode("/XiangMuInfo");
            m_JianSheDW = node.Attributes["JianSheDW"].Value;
            m_ZhaoBiaoDL = node.Attributes["ZhaoBiaoDL"].Value;
        }

        static string Attr(XmlNode node, string name, string def = "")
        {
            XmlAttribute a = node == null ? null : node.Attributes[name];
            return a == null ? def : a.Value;
        }

        /// <summary>
        /// Splits PBZB.xml into ZB\EcoMain.xml (the economic part JingJiBiao) and ZB\ZB_Tech.xml (the
        /// rest) and reads the project attributes, the scoring method and the tender file names.
        /// </summary>
        public virtual void SpearetePBZB(string PBZB)
        {
            string dir = TmpPath.TrimEnd('\\', '/') + "\\ZB\\";
            DirectoryOpi.Exists(dir, true);
            XmlDocument eco = new XmlDocument();
            eco.Load(PBZB);
            XmlNode ecoNode = eco.SelectSingleNode("/XiangMuInfo/JingJiBiao") ?? eco.SelectSingleNode("/JingJiBiao");
            if (ecoNode != null)
            {
                eco.RemoveAll();
                eco.AppendChild(ecoNode);
                eco.InsertBefore(eco.CreateXmlDeclaration("1.0", "UTF-8", ""), eco.ChildNodes[0]);
                eco.Save(dir + "EcoMain.xml");
            }

            XmlDocument doc = new XmlDocument();
            doc.Load(PBZB);
            XmlNode root = doc.SelectSingleNode("/XiangMuInfo");
            XmlNodeList children = root.ChildNodes;
            for (int i = 0; i < children.Count; i++)
            {
                if (children[i].Name == "JingJiBiao")
                {
                    root.RemoveChild(children[i]);
                    i--;
                }
            }
            doc.Save(dir + "ZB_Tech.xml");

            m_JianSheDW = Attr(root, "JianSheDW");
            m_ZhaoBiaoDL = Attr(root, "ZhaoBiaoDL");
            m_UseZBTempName = Attr(root, "UseZBTempName");
            m_UseZBTempCode = Attr(root, "UseZBTempCode");
            AreaName = Attr(root, "AreaName");
            m_BiaoDuanType = Attr(root, "BiaoDuanType", "1");
            m_ProjectType = Attr(root, "ProjectType");
            m_XiangMuMC = Attr(root, "XiangMuMC");
            m_XiangMuBM = Attr(root, "XiangMuBM", m_XiangMuBM);
            if (root.Attributes["BiaoDuanBM"] != null && string.IsNullOrEmpty(m_BiaoDuanBM)) m_BiaoDuanBM = Attr(root, "BiaoDuanBM");
            if (root.Attributes["BiaoDuanMC"] != null && string.IsNullOrEmpty(m_BiaoDuanMC)) m_BiaoDuanMC = Attr(root, "BiaoDuanMC");

            XmlNode pbbf = doc.SelectSingleNode("/XiangMuInfo/BiaoShu/PFMethod/PBBFSet");
            if (pbbf != null)
            {
                PBBF = Attr(pbbf, "PBBFCode");
                TechAB = ComFunction.GetElementValue(pbbf, "TechAB");
                IsAllowZGYS = ComFunction.GetElementValue(pbbf, "IsAllowZGYS");
                TechPFLX = ComFunction.GetElementValue(pbbf, "TechPFLX");
            }
            foreach (XmlNode file in doc.SelectNodes("/XiangMuInfo/BiaoShu/ZBFileTender/ZBFile"))
            {
                string lx = Attr(file, "TenderLx");
                if (lx == "1")
                {
                    ZBMoBanFileName = Attr(file, "TenderName");
                }
                else if (lx == "2")
                {
                    ZBQDFileName = Attr(file, "TenderName");
                    ZBQDPDFFileName = Attr(file, "TenderName");
                }
                else if (lx == "8")
                {
                    ZBDYFileName = Attr(file, "TenderName");
                }
            }
        }
        #endregion

        #region lists from PBZB.xml
        /// <summary>The PBZB.xml read by the lists: PBZBPath, else the one unpacked into TmpPath\ZB.</summary>
        protected XmlDocument LoadPBZB()
        {
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            doc.Load(string.IsNullOrEmpty(PBZBPath) ? TmpPath + "\\ZB\\PBZB.xml" : PBZBPath);
            return doc;
        }

        /// <summary>The bid file list (TBFileTender/TBFileMx): one row per node of the bid.</summary>
        public virtual DataView GetTBFileTender()
        {
            DataTable table = new DataTable();
            table.Columns.Add("FileName");
            table.Columns.Add("RealName");
            table.Columns.Add("BinFile", typeof(byte[]));
            table.Columns.Add("FileBase64", typeof(byte[]));
            table.Columns.Add("FileType");
            table.Columns.Add("FileLx");
            table.Columns.Add("FileCatalog");
            table.Columns.Add("DisplayType");
            table.Columns.Add("IsNeedQianZhang");
            foreach (XmlNode node in LoadPBZB().SelectNodes("/XiangMuInfo/BiaoShu/TBFileTender/TBFileMx"))
            {
                DataRow row = table.NewRow();
                row["FileName"] = Guid.NewGuid().ToString();
                row["RealName"] = Attr(node, "FileName");
                if (node.Attributes["FileBase64"] != null)
                {
                    row["BinFile"] = row["FileBase64"] = Convert.FromBase64String(node.Attributes["FileBase64"].Value);
                }
                row["FileType"] = "0";
                row["FileLx"] = Attr(node, "FileLx");
                row["FileCatalog"] = Attr(node, "FileCatalog");
                row["DisplayType"] = Attr(node, "DisplayType");
                row["IsNeedQianZhang"] = Attr(node, "IsNeedQianZhang");
                table.Rows.Add(row);
            }
            table.AcceptChanges();
            return table.DefaultView;
        }

        /// <summary>The extra documents under bid nodes (TBFileMx/TBFileOther).</summary>
        public virtual DataView GetTBFileTenderOther()
        {
            DataTable table = new DataTable();
            table.Columns.Add("FileName");
            table.Columns.Add("RealName");
            table.Columns.Add("BinFile", typeof(byte[]));
            table.Columns.Add("FileType");
            table.Columns.Add("FileCatalog");
            foreach (XmlNode node in LoadPBZB().SelectNodes("/XiangMuInfo/BiaoShu/TBFileTender/TBFileMx/TBFileOther"))
            {
                DataRow row = table.NewRow();
                row["FileName"] = Guid.NewGuid().ToString() + ".doc";
                string name = Attr(node, "FileName").Trim();
                row["RealName"] = name == "其他材料" || name == "其它材料" ? "投标文件其它材料" : Attr(node, "FileName");
                if (node.Attributes["OtherFileBase64"] != null)
                {
                    row["BinFile"] = Convert.FromBase64String(node.Attributes["OtherFileBase64"].Value);
                }
                row["FileType"] = "0";
                row["FileCatalog"] = Attr(node.ParentNode, "FileCatalog");
                table.Rows.Add(row);
            }
            table.AcceptChanges();
            return table.DefaultView;
        }

        static DataTable ZBFileTable(XmlDocument doc)
        {
            DataTable table = new DataTable();
            table.Columns.Add("FileName");
            table.Columns.Add("RealName");
            table.Columns.Add("TenderLx");
            table.Columns.Add("FileType");
            table.Columns.Add("FileLX");
            table.Columns.Add("SignatureType");
            table.Columns.Add("FileTypeCode");
            table.Columns.Add("BinFile", typeof(byte[]));
            foreach (XmlNode node in doc.SelectNodes("/XiangMuInfo/BiaoShu/ZBFileTender/ZBFile"))
            {
                DataRow row = table.NewRow();
                string lx = Attr(node, "TenderLx");
                int n;
                row["FileName"] = Attr(node, "TenderName");
                row["RealName"] = Attr(node, "FileName", Attr(node, "TenderName"));
                row["TenderLx"] = lx;
                row["FileType"] = int.TryParse(lx, out n) ? (100 + n).ToString() : lx;
                row["FileLX"] = Attr(node, "FileLx", "0");
                row["SignatureType"] = Attr(node, "SignatureType");
                row["FileTypeCode"] = Attr(node, "FileTypeCode");
                if (node.Attributes["FileBase64"] != null)
                {
                    row["BinFile"] = Convert.FromBase64String(node.Attributes["FileBase64"].Value);
                }
                table.Rows.Add(row);
            }
            table.AcceptChanges();
            return table;
        }

        /// <summary>
        /// The tender's own documents (ZBFileTender/ZBFile): FileName is the file in TmpPath\ZB,
        /// FileType 100 + TenderLx (101 template, 102 bill, 107 clarification note ...).
        /// </summary>
        public virtual DataView GetZBFileTender()
        {
            return ZBFileTable(LoadPBZB()).DefaultView;
        }

        /// <summary>The tender documents listed in another PBZB-format file.</summary>
        public virtual DataView GetBDFileTender(string file)
        {
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            doc.Load(file);
            return ZBFileTable(doc).DefaultView;
        }

        /// <summary>The drawings (CAD) of the tender; an empty ZBFileCAD when it has none.</summary>
        public virtual XmlNode GetZBFileCAD()
        {
            return LoadPBZB().SelectSingleNode("/XiangMuInfo/BiaoShu/ZBFileCAD") ?? new XmlDocument().CreateElement("ZBFileCAD");
        }

        /// <summary>Files the tender keeps on the platform (NetFile); an empty NetFile when none.</summary>
        public virtual XmlNode GetNetFile()
        {
            return LoadPBZB().SelectSingleNode("/XiangMuInfo/BiaoShu/NetFile") ?? new XmlDocument().CreateElement("NetFile");
        }

        /// <summary>The bid-opening summary settings (JingJiBiao/KBInfo); null when none.</summary>
        public virtual XmlNode GetKBInfo()
        {
            return LoadPBZB().SelectSingleNode("/XiangMuInfo/JingJiBiao/KBInfo");
        }

        /// <summary>The tender's information bookmarks (ZBInfo/ZBInfoMx) as Key/Value rows.</summary>
        public virtual DataView GetZBExInfo()
        {
            DataTable table = new DataTable();
            table.Columns.Add("Key");
            table.Columns.Add("Value");
            foreach (XmlNode node in LoadPBZB().SelectNodes("/XiangMuInfo/BiaoShu/ZBInfo/ZBInfoMx"))
            {
                table.Rows.Add(Attr(node, "BookMarkName"), Attr(node, "MarkValue"));
            }
            return table.DefaultView;
        }

        /// <summary>
        /// The technical scoring items (PFMethod/XXPS/TechPS, else the CBPS review of type 7), ordered
        /// by item number.
        /// </summary>
        public virtual DataView GetTechPS()
        {
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            doc.Load(string.IsNullOrEmpty(PBZBPath) ? TmpPath + "\\ZB\\ZB_Tech.xml" : PBZBPath);
            XmlNode techPS = doc.SelectSingleNode("/XiangMuInfo/BiaoShu/PFMethod/XXPS/TechPS");
            if (techPS == null || techPS.ChildNodes.Count == 0)
            {
                techPS = doc.SelectSingleNode("/XiangMuInfo/BiaoShu/PFMethod/CBPS[@PSType='7']");
            }
            DataTable table = new DataTable();
            table.Columns.Add("PFDMapDesp");
            table.Columns.Add("PSYS");
            table.Columns.Add("XH");
            table.Columns.Add("MaxDF");
            table.Columns.Add("MinDF");
            table.Columns.Add("MapUrl");
            table.Columns.Add("OrdXH", typeof(double));
            table.Columns.Add("OrdXH2", typeof(double));
            if (techPS != null)
            {
                foreach (XmlNode node in techPS.ChildNodes)
                {
                    if (node.NodeType != XmlNodeType.Element) continue;
                    DataRow row = table.NewRow();
                    row["PFDMapDesp"] = Attr(node, "PFDMapDesp");
                    row["PSYS"] = techPS.Name == "TechPS" ? Attr(node, "Psys") : Attr(node, "PSYS");
                    string xh = Attr(node, "Xh");
                    row["XH"] = xh;
                    row["MaxDF"] = Attr(node, "MaxDF");
                    row["MinDF"] = Attr(node, "MinDF");
                    row["MapUrl"] = Attr(node, "PFDMapUrl");
                    string[] parts = xh.Split('.');
                    row["OrdXH"] = parts[0];
                    row["OrdXH2"] = parts.Length > 1 ? parts[1] : "0";
                    table.Rows.Add(row);
                }
            }
            table.DefaultView.Sort = "OrdXH asc,OrdXH2 asc";
            return table.DefaultView;
        }
        #endregion

        /// <summary>Ends the reading: the unpacked files in TmpPath are removed.</summary>
        public virtual void Close()
        {
            if (!string.IsNullOrEmpty(TmpPath) && string.IsNullOrEmpty(PBZBPath))
            {
                try
                {
                    DirectoryOpi.TruncateDirPath(TmpPath, false);
                }
                catch (Exception ex)
                {
                    Golobal.Log.Error("清理招标文件临时目录出错", ex);
                }
            }
        }
    }
}
