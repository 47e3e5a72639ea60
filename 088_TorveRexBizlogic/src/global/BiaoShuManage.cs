// Written for TorveRex.Bizlogic: global.BiaoShuManage, the bid-file builder the area parts
// derive from (022, 025, 027, 028, 030-035, 045; TBContext.BiaoShuManage). Written from those
// subclasses and the callers: the kind of file to build (genType), the XML helpers the subclasses
// share (CreateAttrib, GetExtValue), the bid price read from the bill XML (GetTBZJ: JingJiBiao's
// TouBiaoXx / Qdhz / Gczj by project type, as the subclasses' own versions read it) and the build
// entry CreatXMLFiles -> CreatXMLFilesV30, which the areas override with their file layouts.
using System;
using System.Collections;
using System.Data;
using System.IO;
using System.Xml;
using TorveRex.Bizlogic.Common;

namespace TorveRex.Bizlogic.@global
{
    public partial class BiaoShuManage
    {
        /// <summary>What a build makes (set by the bid forms before CreatXMLFiles).</summary>
        public enum GenType
        {
            Normal, None, All, BS, BiaoShu, CJ, CommerceGen, DouYin, Eco, Econ, FiveBase, FromFile, JS, JSB, JiShu,
            JingJiBiao, Kb, LeftDocName, Limit, LimitSWVote, LimitTJW, NoXSXF, Nor, One, RowDispear, STB, ShangWu, TB,
            Tech, TechGen, ZH, netscan, noJingJibiao, noTechDoc, submit, tbweb,
            不加密, 全部, 加密, 召唤应答, 商务, 技术标, 投标密封, 投标签章, 标书制作, 标书浏览, 现场审核, 经济标, 网上展开, 详细评审, 默认
        }

        public BiaoShuManage(TBContext TBContext)
        {
            this.TBContext = TBContext;
        }

        public TBContext TBContext { get; set; }

        /// <summary>Kind of the file being built.</summary>
        public GenType genType = GenType.Normal;

        /// <summary>Working folder of a build.</summary>
        protected string TempPath { get; set; }

        /// <summary>An attribute of the document with the value's text ("" for null).</summary>
        public static XmlAttribute CreateAttrib(XmlDocument MainXML, string Name, object value)
        {
            XmlAttribute attr = MainXML.CreateAttribute(Name);
            attr.Value = value == null || value == DBNull.Value ? "" : value.ToString();
            return attr;
        }

        /// <summary>Value of a bid-opening summary row (column key) of KBYLB; "" when there is none.</summary>
        protected string GetExtValue(DataTable KBYLB, string key)
        {
            if (KBYLB == null || !KBYLB.Columns.Contains("key"))
            {
                return "";
            }
            foreach (DataRow row in KBYLB.Rows)
            {
                if (row.RowState != DataRowState.Deleted && Convert.ToString(row["key"]) == key)
                {
                    return Convert.ToString(row["value"]);
                }
            }
            return "";
        }

        /// <summary>
        /// The bid price (Tbzj) of a bill XML: project type 1 reads JingJiBiao/TouBiaoXx, 2 Qdhz (else the
        /// root), 3 Gczj; "" when absent or unreadable.
        /// </summary>
        public virtual string GetTBZJ(string strFilePath)
        {
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.XmlResolver = null;
                doc.Load(strFilePath);
                XmlNode node = null;
                switch (TBContext.ProjectFileInfo.CurrentProject.XMType)
                {
                    case "1":
                        node = doc.SelectSingleNode("/JingJiBiao/TouBiaoXx");
                        break;
                    case "2":
                        node = doc.SelectSingleNode("/JingJiBiao/Qdhz") ?? doc.SelectSingleNode("/JingJiBiao");
                        break;
                    case "3":
                        node = doc.SelectSingleNode("/JingJiBiao/Gczj");
                        break;
                }
                if (node == null || node.Attributes["Tbzj"] == null)
                {
                    return "";
                }
                return node.Attributes["Tbzj"].Value;
            }
            catch (Exception ex)
            {
                Golobal.Log.Error("读取投标总价出错", ex);
                return "";
            }
        }

        /// <summary>Builds the bid XML into xmlPath (KBYLB: the bid-opening summary); returns its guid.</summary>
        public virtual string CreatXMLFiles(string xmlPath, DataTable KBYLB)
        {
            return CreatXMLFilesV30(xmlPath, KBYLB);
        }

        /// <summary>
        /// The bid file of format 3.0, in the layout the areas' builds write: the manifest TB.xml in the
        /// build folder (TempPath) with root XiangMuInfo holding the project's data; an empty JingJiBiao
        /// whose bill, the bid's own (投标原始清单, file type 330, as the bill forms store it), is written
        /// to JingJibiao\Echo.xml (ComBineJingJiBiao30), unless the build is technical only; BiaoShu with
        /// one TBFiles entry per node of the bid (TBFileForm), whose PDF is copied into BiaoShu\ and named
        /// in the entry (CreatXMLElt); a TBInfo entry per bid-opening summary row (KBYLB: Key, Value,
        /// KeyExt, KeyType) and TBExtInfo with the project settings (ProjectInforEx). The manifest, the
        /// bill and the nodes' PDFs (with the area's extra files, GenExternFile) are zipped into xmlPath.
        /// Returns the file's guid.
        /// </summary>
        public virtual string CreatXMLFilesV30(string xmlPath, DataTable KBYLB)
        {
            TempPath = TBContext.TemplateTmpKBPath;
            DirectoryOpi.Exists(TempPath, true);
            string tbXml = TempPath + "\\TB.xml";
            string jjbPath = TempPath + "\\JingJibiao";
            string bsPath = TempPath + "\\BiaoShu";
            // Emptied on every build, so that only this build's bill and PDFs are zipped.
            foreach (string dir in new[] { jjbPath, bsPath })
            {
                if (Directory.Exists(dir))
                {
                    Directory.Delete(dir, true);
                }
                Directory.CreateDirectory(dir);
            }
            Entities.ProjectInfor project = TBContext.ProjectFileInfo.CurrentProject;
            string guid = Guid.NewGuid().ToString();
            XmlDocument MainXML = new XmlDocument();
            MainXML.AppendChild(MainXML.CreateXmlDeclaration("1.0", "UTF-8", null));
            XmlElement root = MainXML.CreateElement("XiangMuInfo");
            root.Attributes.Append(CreateAttrib(MainXML, "XiangMuMC", project.XiangMuMC));
            root.Attributes.Append(CreateAttrib(MainXML, "BiaoDuanBM", project.GCBH));
            root.Attributes.Append(CreateAttrib(MainXML, "BiaoDuanMC", project.GCMC));
            root.Attributes.Append(CreateAttrib(MainXML, "ZhaoBiaoDL", project.ZBDL));
            root.Attributes.Append(CreateAttrib(MainXML, "JianSheDW", project.JSDW));
            root.Attributes.Append(CreateAttrib(MainXML, "TBDW", TBContext.TBDW));
            root.Attributes.Append(CreateAttrib(MainXML, "CheckNo", ""));
            root.Attributes.Append(CreateAttrib(MainXML, "FileGuid", guid));
            root.Attributes.Append(CreateAttrib(MainXML, "ZipContent", "1"));
            MainXML.AppendChild(root);

            string tbzj = "";
            bool withBill = genType != GenType.noJingJibiao && genType != GenType.Tech && genType != GenType.JS;
            if (withBill)
            {
                tbzj = ComBineJingJiBiao30(MainXML, root, TBContext.ProjectFileInfo.GetFileByFileType("330", 0), KBYLB);
            }

            XmlElement biaoShu = MainXML.CreateElement("BiaoShu");
            biaoShu.Attributes.Append(CreateAttrib(MainXML, "CreateGuid", project.CreateGuid));
            foreach (DataRowView drv in TBContext.ProjectFileInfo.ExecuteDataView("select * from TBFileForm order by FileCatalog"))
            {
                string displayType = drv["DisplayType"].ToString();
                if (displayType == "24")
                {
                    continue;
                }
                if (displayType == "-1")
                {
                    // A node the tool does not make: listed without a file.
                    XmlElement file = MainXML.CreateElement("TBFiles");
                    file.Attributes.Append(CreateAttrib(MainXML, "Xh", "1"));
                    file.Attributes.Append(CreateAttrib(MainXML, "FileName", drv["FileName"]));
                    file.Attributes.Append(CreateAttrib(MainXML, "TBFileLx", drv["FileLX"]));
                    file.Attributes.Append(CreateAttrib(MainXML, "FileType", "1"));
                    file.Attributes.Append(CreateAttrib(MainXML, "FileCatalog", drv["FileCatalog"]));
                    file.Attributes.Append(CreateAttrib(MainXML, "FileSignature", " "));
                    file.Attributes.Append(CreateAttrib(MainXML, "PbSignatureKey", " "));
                    file.Attributes.Append(CreateAttrib(MainXML, "BinFile", " "));
                    file.Attributes.Append(CreateAttrib(MainXML, "Ehash", " "));
                    file.Attributes.Append(CreateAttrib(MainXML, "TenderName", " "));
                    biaoShu.AppendChild(file);
                }
                else if (displayType == "10")
                {
                    // A group of files: each file of the node with its own PDF.
                    foreach (DataRowView row in TBContext.ProjectFileInfo.ExecuteDataView("select * from TBFiles where FileCatalog=@FileCatalog and RealName=@RealName", new { FileCatalog = drv["FileCatalog"].ToString(), RealName = drv["FileName"].ToString() }))
                    {
                        XmlElement file = CreatXMLElt(MainXML, row["RealName"].ToString(), row["FileLX"].ToString(), displayType, row["FileCatalog"].ToString(), bsPath);
                        if (file != null)
                        {
                            biaoShu.AppendChild(file);
                        }
                    }
                }
                else
                {
                    XmlElement file = CreatXMLElt(MainXML, drv["FileName"].ToString(), drv["FileLX"].ToString(), displayType, drv["FileCatalog"].ToString(), bsPath);
                    if (file != null)
                    {
                        biaoShu.AppendChild(file);
                    }
                }
                CreatExternXMLElt(MainXML, biaoShu, drv["FileName"].ToString(), drv["FileLX"].ToString(), displayType, drv["FileCatalog"].ToString(), "");
            }
            root.AppendChild(biaoShu);

            if (KBYLB != null)
            {
                int i = 1;
                foreach (DataRow row in KBYLB.Rows)
                {
                    if (row.RowState == DataRowState.Deleted) continue;
                    XmlElement info = MainXML.CreateElement("TBInfo");
                    info.Attributes.Append(CreateAttrib(MainXML, "Xh", i++));
                    info.Attributes.Append(CreateAttrib(MainXML, "Key", row["Key"]));
                    info.Attributes.Append(CreateAttrib(MainXML, "Value", row["Value"]));
                    info.Attributes.Append(CreateAttrib(MainXML, "KeyExt", KBYLB.Columns.Contains("KeyExt") ? row["KeyExt"] : ""));
                    if (KBYLB.Columns.Contains("AttributeBeiZhu"))
                    {
                        info.Attributes.Append(CreateAttrib(MainXML, "KeyType", row["AttributeBeiZhu"]));
                    }
                    root.AppendChild(info);
                }
            }

            XmlElement ext = MainXML.CreateElement("TBExtInfo");
            int x = 1;
            foreach (DataRowView drv in TBContext.ProjectFileInfo.ExecuteDataView("select * from ProjectInforEx"))
            {
                XmlElement mx = MainXML.CreateElement("TBExtInfoMX");
                mx.Attributes.Append(CreateAttrib(MainXML, "Xh", x++));
                mx.Attributes.Append(CreateAttrib(MainXML, "Key", drv["KeyName"]));
                mx.Attributes.Append(CreateAttrib(MainXML, "Value", drv["KeyValue"]));
                mx.Attributes.Append(CreateAttrib(MainXML, "KeyExt", ""));
                ext.AppendChild(mx);
            }
            root.AppendChild(ext);

            CreateChooseXMLNetFileInfo(tbzj);
            MainXML.Save(tbXml);
            ArrayList lst = new ArrayList { tbXml };
            if (withBill)
            {
                lst.AddRange(Directory.GetFiles(jjbPath));
            }
            lst.AddRange(Directory.GetFiles(bsPath));
            GenExternFile(TempPath, lst);
            DirectoryOpi.Exists(Path.GetDirectoryName(Path.GetFullPath(xmlPath)), true);
            TBContext.ZipFile.MakeZipFile(TempPath + "\\", lst.ToArray(typeof(string)) as string[], xmlPath, 5, "", "", true, false);
            return guid;
        }

        /// <summary>ComBineJingJiBiao30 for the bill file at billFile.</summary>
        protected virtual string ComBineJingJiBiao30(XmlDocument MainXML, XmlNode rootXML, string billFile, DataTable KBYLB)
        {
            return ComBineJingJiBiao30(MainXML, rootXML, File.ReadAllBytes(billFile), KBYLB);
        }

        /// <summary>
        /// The bill section, as the areas write it: an empty JingJiBiao under the root, and the bill (bts)
        /// as JingJibiao\Echo.xml of the build; returns its bid price ("" when there is no bill).
        /// </summary>
        protected virtual string ComBineJingJiBiao30(XmlDocument MainXML, XmlNode rootXML, byte[] bts, DataTable KBYLB)
        {
            rootXML.AppendChild(MainXML.CreateElement("JingJiBiao"));
            if (bts == null || bts.Length == 0)
            {
                return "";
            }
            DirectoryOpi.Exists(TempPath + "\\JingJibiao", true);
            string billPath = TempPath + "\\JingJibiao\\Echo.xml";
            File.WriteAllBytes(billPath, bts);
            return GetTBZJ(billPath);
        }

        /// <summary>The older layout's bill section: the same as ComBineJingJiBiao30.</summary>
        protected virtual string ComBineJingJiBiao(XmlDocument MainXML, XmlNode rootXML, byte[] bts, DataTable KBYLB)
        {
            return ComBineJingJiBiao30(MainXML, rootXML, bts, KBYLB);
        }

        /// <summary>An Excel bill put into the file; the common build has none (false).</summary>
        protected virtual bool ComBineEecelQingDan(XmlDocument MainXML, XmlNode rootXML)
        {
            return false;
        }

        /// <summary>Extra files an area adds to a build; the common build adds none.</summary>
        protected virtual void GenExternFile(string TempPath, ArrayList lst)
        {
        }

        /// <summary>
        /// Lists the rows of the project table TalbeName as NetFile entries (guid, name from NameField)
        /// under ret.
        /// </summary>
        protected virtual void GenNetFileInfo(XmlDocument MainXML, XmlElement ret, string guid, string TalbeName, string NameField, string mytype = "")
        {
            DataView dv = TBContext.ProjectFileInfo.ExecuteDataView("select * from " + TalbeName);
            foreach (DataRowView row in dv)
            {
                XmlElement file = MainXML.CreateElement("NetFile");
                file.Attributes.Append(CreateAttrib(MainXML, "Guid", guid));
                file.Attributes.Append(CreateAttrib(MainXML, "Name", row[NameField]));
                if (!string.IsNullOrEmpty(mytype))
                {
                    file.Attributes.Append(CreateAttrib(MainXML, "Type", mytype));
                }
                ret.AppendChild(file);
            }
        }

        /// <summary>GenNetFileInfo with the type "7".</summary>
        protected virtual void GenNetFileInfo7(XmlDocument MainXML, XmlElement ret, string guid, string TalbeName, string NameField)
        {
            GenNetFileInfo(MainXML, ret, guid, TalbeName, NameField, "7");
        }

        /// <summary>
        /// Writes HyData\hyChoose.xml of the build: root HyInfo holding the data file
        /// (TemplateHyDataPath\&lt;Guid&gt;.xml) of each member company chosen in QyXinYongList (032's
        /// version adds its own nodes); a chosen company whose file is missing is left out.
        /// </summary>
        public virtual void CreateChooseXMLNetFileInfo(string TBZJ)
        {
            XmlDocument doc = new XmlDocument();
            XmlElement root = doc.CreateElement("HyInfo");
            doc.AppendChild(root);
            DataView dv = TBContext.ProjectFileInfo.ExecuteDataView("select * from QyXinYongList where IsNode=0 and IsChoose=true order by ID");
            foreach (DataRowView row in dv)
            {
                string file = TBContext.TemplateHyDataPath + row["Guid"] + ".xml";
                if (!File.Exists(file))
                {
                    continue;
                }
                XmlDocument data = new XmlDocument();
                data.XmlResolver = null;
                data.Load(file);
                root.AppendChild(doc.ImportNode(data.DocumentElement, true));
            }
            string dir = TBContext.TemplateTmpKBPath + "\\HyData\\";
            DirectoryOpi.Exists(dir, true);
            doc.Save(dir + "hyChoose.xml");
        }
    }
}
