// Written for TorveRex.Bizlogic: global.TBFileInfo, the bid-file reader the check and
// comparison tools use (081's file checks, 088's CheckBSBase, FileViewHelper, MultiCompareHelper,
// SimulateDecrypt). Written from those callers and from the two formats in the sources: the bid XML
// the builds write (BiaoShuManage.CreatXMLFilesV30 in the area parts: root XiangMuInfo with the
// project data, BiaoShu/TBFiles, TBInfo rows, TBExtInfo/TBExtInfoMX) and the envelope head of an
// encrypted bid (Ten.ReadTBFileInfo reads the same elements: Xf, Ext_CA, DigitalEnvelope,
// OrgDigest, SerialNumber, PublicKey). An unencrypted bid is a zip holding TB.xml and its files; it
// is unpacked into TmpPath.
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Xml;
using TorveRex.Bizlogic.Common;

namespace TorveRex.Bizlogic.@global
{
    public partial class TBFileInfo
    {
        public TBFileInfo()
        {
        }

        public TBFileInfo(string TmpPath)
        {
            this.TmpPath = TmpPath;
        }

        /// <summary>The area's reader (TorveRex.Bizlogic.&lt;area&gt;.TBFileInfo when an area part has one).</summary>
        public static TBFileInfo CreateInstance(string area, string TmpPath)
        {
            Type type = TBContext.Instance == null ? null : TBContext.Instance.GetExtType("TorveRex.Bizlogic." + area + ".TBFileInfo");
            if (type != null && typeof(TBFileInfo).IsAssignableFrom(type))
            {
                return (TBFileInfo)Activator.CreateInstance(type, TmpPath);
            }
            return new TBFileInfo(TmpPath);
        }

        #region values
        public string TmpPath;
        /// <summary>The bid file read.</summary>
        public string TBFileName;
        /// <summary>The encrypted bid (the file read when it has digital envelopes).</summary>
        public string JMFilePath;
        /// <summary>The unencrypted bid.</summary>
        public string UnJMFilePath;
        /// <summary>Path prefix of the files a decryption writes (one per envelope).</summary>
        public string DecryptFile;
        /// <summary>Folder of the bid's node files.</summary>
        public string BiaoShuPath;
        /// <summary>The bid's bill XML for the bill check.</summary>
        public string EcoQBPath;
        public bool ShowEcoQB;
        public string CompareFileGuid;
        public string ImportDate;
        public TechFileInfo TechFileInfo;

        public string XiangMuMC = "";
        public string BiaoDuanBM = "";
        public string BiaoDuanMC = "";
        public string ZhaoBiaoDL = "";
        public string JianSheDW = "";
        public string TBDW = "";
        /// <summary>The bill-check faults found in this bid (081's ucImportZBAndTB fills them, ucQBResult lists them).</summary>
        public List<QDCompareResult> QBData = new List<QDCompareResult>();
        /// <summary>The machine the bid was made on (TB.xml's MachineKey: MAC address, disk, CPU and board, separated by '@').</summary>
        public MachineKey MachineKey = new MachineKey();
        public string SoftWare = "";
        public string CheckNo = "";
        public string QdLock = "";

        // The envelope head (see Ten.SimulateInfo).
        public string CAType;
        public string UserIdentifier;
        public string DigitalEnvelope;
        public string SK;
        public string SKHash;
        public string nTBFileHash = "";
        public string xfType;
        public string cryptType;
        public string decryptType;
        public string hashType;
        public string xVersion;
        public string OrgHash;
        public List<string> lstTBREncryInfo;
        public List<string> lstOrgTBFileHash;
        public List<string> lstSKHash;
        public List<string> lstSK;
        public string TBREncryptPublicKey;
        public bool IfTBREncrypt;
        public string TBRPublicKey;
        public string ISSUser;
        public string ValidDate;
        public string CertUnitName;

        /// <summary>The bid-opening summary of the bid (TBInfo rows: Key, Value, KeyExt, KeyType).</summary>
        public DataTable KbInfor = NewTable("Key", "Value", "KeyExt", "KeyType");

        /// <summary>The bid XML (TB.xml) once read.</summary>
        public XmlDocument xml;
        #endregion

        static DataTable NewTable(params string[] columns)
        {
            DataTable t = new DataTable();
            foreach (string c in columns)
            {
                t.Columns.Add(c);
            }
            return t;
        }

        static List<string> Split(string text)
        {
            return new List<string>((text ?? "").Split(new[] { ";" }, StringSplitOptions.None));
        }

        static string Attr(XmlNode node, string name)
        {
            XmlAttribute a = node == null ? null : node.Attributes[name];
            return a == null ? "" : a.Value;
        }

        /// <summary>
        /// Reads a bid file: an unencrypted bid (a zip) is unpacked into TmpPath and its TB.xml read; an
        /// encrypted one gives its envelope head.
        /// </summary>
        public virtual void InitTBInfo(string file)
        {
            TBFileName = file;
            DecryptFile = TmpPath + "\\DecryptFile";
            bool zip;
            using (FileStream fs = File.OpenRead(file))
            {
                zip = fs.ReadByte() == 'P' && fs.ReadByte() == 'K';
            }
            if (zip)
            {
                UnJMFilePath = file;
                SeparateTBFile();
                return;
            }
            JMFilePath = file;
            ReadHead(file);
        }

        void ReadHead(string file)
        {
            using (XmlReader reader = XmlReader.Create(file, new XmlReaderSettings { DtdProcessing = DtdProcessing.Ignore }))
            {
                while (reader.Read())
                {
                    if (reader.NodeType != XmlNodeType.Element)
                    {
                        continue;
                    }
                    string name = reader.Name;
                    switch (name)
                    {
                        case "XiangMuInfo":
                            XiangMuMC = reader["XiangMuMC"] ?? XiangMuMC;
                            BiaoDuanBM = reader["BiaoDuanBM"] ?? BiaoDuanBM;
                            BiaoDuanMC = reader["BiaoDuanMC"] ?? BiaoDuanMC;
                            TBDW = reader["TBDW"] ?? TBDW;
                            continue;
                        case "Xf":
                            xfType = reader["Type"] ?? xfType;
                            cryptType = reader["CryptType"] ?? cryptType;
                            decryptType = reader["DecryptType"] ?? decryptType;
                            hashType = reader["HashType"] ?? hashType;
                            xVersion = reader["Version"] ?? xVersion;
                            continue;
                        case "Ext_CA":
                            CAType = reader["Type"] ?? CAType;
                            if (reader["IfTBREncrypt"] != null)
                            {
                                IfTBREncrypt = reader["IfTBREncrypt"] == "3" || reader["IfTBREncrypt"] == "12";
                            }
                            break;
                    }
                    if (name != "SerialNumber" && name != "DigitalEnvelope" && name != "OrgDigest" && name != "Ext_CA" && name != "PublicKey")
                    {
                        continue;
                    }
                    string text = reader.IsEmptyElement ? "" : reader.ReadString();
                    switch (name)
                    {
                        case "SerialNumber":
                            UserIdentifier = text;
                            break;
                        case "DigitalEnvelope":
                            DigitalEnvelope = text;
                            lstTBREncryInfo = Split(DigitalEnvelope);
                            break;
                        case "OrgDigest":
                            OrgHash = text;
                            lstOrgTBFileHash = Split(OrgHash);
                            if (OrgHash.Contains("(Φ)"))
                            {
                                string[] parts = OrgHash.Split(new[] { "(Φ)" }, StringSplitOptions.None);
                                SKHash = parts[0];
                                lstSKHash = Split(SKHash);
                                nTBFileHash = parts[1];
                            }
                            break;
                        case "Ext_CA":
                            TBREncryptPublicKey = text;
                            break;
                        case "PublicKey":
                            TBRPublicKey = text;
                            break;
                    }
                }
            }
        }

        /// <summary>Unpacks the unencrypted bid into TmpPath (once) and reads its TB.xml.</summary>
        public virtual void SeparateTBFile()
        {
            string tb = TmpPath + "\\TB.xml";
            if (!File.Exists(tb))
            {
                DirectoryOpi.Exists(TmpPath, true);
                new ZipFile().UnZipFile(UnJMFilePath, TmpPath, "");
            }
            BiaoShuPath = TmpPath + "\\BiaoShu";
            xml = new XmlDocument();
            xml.XmlResolver = null;
            xml.Load(tb);
            XmlNode root = xml.SelectSingleNode("/XiangMuInfo");
            XiangMuMC = Attr(root, "XiangMuMC");
            BiaoDuanBM = Attr(root, "BiaoDuanBM");
            BiaoDuanMC = Attr(root, "BiaoDuanMC");
            ZhaoBiaoDL = Attr(root, "ZhaoBiaoDL");
            JianSheDW = Attr(root, "JianSheDW");
            TBDW = Attr(root, "TBDW");
            string[] machine = (Attr(root, "MachineKey") + "@@@").Split('@');
            MachineKey = new MachineKey { macAddress = machine[0], hardDiskNo = machine[1], cpuNo = machine[2], mainBoardNo = machine[3] };
            SoftWare = Attr(root, "SoftWare");
            CheckNo = Attr(root, "CheckNo");
            EndBiaoShuDate = Attr(root, "EndBiaoShuDate");
            KbInfor.Rows.Clear();
            foreach (XmlNode node in xml.SelectNodes("/XiangMuInfo/TBInfo"))
            {
                KbInfor.Rows.Add(Attr(node, "Key"), Attr(node, "Value"), Attr(node, "KeyExt"), Attr(node, "KeyType"));
            }
        }

        /// <summary>The bid's nodes (BiaoShu/TBFiles).</summary>
        public virtual DataView GetTBFileTender()
        {
            DataTable t = NewTable("FileName", "TBFileLx", "FileType", "FileCatalog", "TenderName", "Ehash");
            if (xml != null)
            {
                foreach (XmlNode node in xml.SelectNodes("/XiangMuInfo/BiaoShu/TBFiles"))
                {
                    t.Rows.Add(Attr(node, "FileName"), Attr(node, "TBFileLx"), Attr(node, "FileType"), Attr(node, "FileCatalog"), Attr(node, "TenderName"), Attr(node, "Ehash"));
                }
            }
            return t.DefaultView;
        }

        /// <summary>
        /// The scanned files of the bid's network materials: each TBScanFileMX (Xh, FileID, FileGuid, as
        /// the area BiaoShuManage write it under its TBNetFileMX), with that material's kind (ZLLX) as
        /// ScanFileType and its name (ZLMC).
        /// </summary>
        public virtual DataView GetTBScanFileMX()
        {
            DataTable t = NewTable("Xh", "FileID", "FileGuid", "ScanFileType", "ZLMC");
            if (xml != null)
            {
                foreach (XmlNode node in xml.SelectNodes("//TBScanFileMX"))
                {
                    XmlNode mx = node.ParentNode;
                    t.Rows.Add(Attr(node, "Xh"), Attr(node, "FileID"), Attr(node, "FileGuid"), Attr(mx, "ZLLX"), Attr(mx, "ZLMC"));
                }
            }
            return t.DefaultView;
        }

        /// <summary>The bid's extra information (TBExtInfo/TBExtInfoMX: Key, Value, KeyExt).</summary>
        public virtual DataView GetTBExtInfo()
        {
            DataTable t = NewTable("Key", "Value", "KeyExt");
            if (xml != null)
            {
                foreach (XmlNode node in xml.SelectNodes("/XiangMuInfo/TBExtInfo/TBExtInfoMX"))
                {
                    t.Rows.Add(Attr(node, "Key"), Attr(node, "Value"), Attr(node, "KeyExt"));
                }
            }
            return t.DefaultView;
        }
    }
}
