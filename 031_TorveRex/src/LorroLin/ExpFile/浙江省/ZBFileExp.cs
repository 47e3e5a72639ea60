/*
 * Unpacks a tender or Q&A file the user picks into a timestamped output folder. ZBFileInfo first
 * unpacks the file into a fresh temporary folder, and the XML and attachments are then read from
 * that folder's ZB subfolder. Unless the template code is on an exclusion list, the bill of
 * quantities is extracted from EcoMain.xml. Its file extension and whether it is compressed depend
 * on region code, project type and interface version. The listed tender files and CAD files are
 * then copied out, the temporary folder is removed and Explorer opens the result.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using TorveRex.Bizlogic;
using System.IO;
using TorveRex.Bizlogic.@global;
using System.Xml;
using LorroLin.Util;
using System.Diagnostics;
using System.Data;

namespace LorroLin.ExpFile.浙江省
{
    /// <summary>
    /// The base unpack entry point is overridden so that this class always works on tender ("ZB")
    /// files.
    /// </summary>
    [TBUIAttribute("M_ExpZBFile", true)]
    public class ZBFileExp : LorroLin.ExpFile.ZBFileExp
    {
        public ZBFileExp()
            : base()
        {

        }

        /// <summary>
        /// 解开文件
        /// </summary>
        public override void RunModule(params object[] parameters)
        {
            // The parameters are ignored; the module always unpacks a tender file.
            ExpZBORDYFile("ZB");
        }

        /// <summary>
        /// 解zb或DY文件
        /// </summary>
        /// <param name="FileType">ZB:招标文件,DY:答疑文件</param>
        public override void ExpZBORDYFile(string FileType)
        {
            // The dialog title is the same for both file types; for a FileType other than "ZB" or
            // "DY" the filter stays unset.
            OpenFileDialog ofdZBFile = new OpenFileDialog();
            ofdZBFile.Title = "选择招标文件";
            if (FileType.Equals("ZB"))
            {
                // The filter is built from the configured prefix plus a suffix, so a prefix "X"
                // gives "*XZF;*XZS".
                ofdZBFile.Filter = "招标文件、资格审查文件|*" + TBContext.BasicDB.FileFilter + "ZF;*" + TBContext.BasicDB.FileFilter + "ZS";
            }
            else if (FileType.Equals("DY"))
            {
                ofdZBFile.Filter = "答疑文件、资审澄清文件|*" + TBContext.BasicDB.FileFilter + "CF;*" + TBContext.BasicDB.FileFilter + "CS";
            }
            // Cancelling either dialog returns before anything is created on disk.
            if (ofdZBFile.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            FolderBrowserDialog zbfbd = new FolderBrowserDialog();
            zbfbd.Description = "请选择解开后招标文件存放目录";
            if (zbfbd.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            //创建一个临时文件,把所有文件解在此目录中
            string TempPath = Application.StartupPath + "\\" + "FileTemp" + "\\" + Guid.NewGuid().ToString();
            Directory.CreateDirectory(TempPath);


            ZBFileInfo zbfile = ZBFileInfo.CreateInstance(TBContext.Area, TempPath);

            // The file is loaded and then separated; the code below reads its output from
            // TempPath\ZB.
            zbfile.InitFormFile(ofdZBFile.FileName);
            zbfile.SeparateZBFile();
            //生成zb解出根目录和标段名称文件夹
            string ZBPath = zbfbd.SelectedPath + "\\" + DateTime.Now.ToString("HHmmss") + string.Join("_", (zbfile.BiaoDuanMC ?? "").Split(Path.GetInvalidFileNameChars()));

            //根目录是否存在
            if (Directory.Exists(ZBPath))
            {
                // OK empties the existing folder by deleting and recreating it; Cancel appends the
                // current time again, e.g. "140509一标段_A140512".
                if (AlvorioWinLib.Common.MsgBox.ShowQuestionOKCancel("目录下存在同名文件，是否覆盖？"))
                {
                    Directory.Delete(ZBPath, true);
                    Directory.CreateDirectory(ZBPath);
                }
                else
                {
                    ZBPath = ZBPath + DateTime.Now.ToString("HHmmss");
                    Directory.CreateDirectory(ZBPath);
                }
            }
            else
            {
                Directory.CreateDirectory(ZBPath); //创建文件目录
            }

            // A bill of quantities is produced only when BiaoDuanType is "1" and the template code
            // is not one of these; otherwise only tender and CAD files are copied.
            if (zbfile.BiaoDuanType == "1" && zbfile.UseZBTempCode != "SXSGWORD" &&
                zbfile.UseZBTempCode != "SXJSGC" && zbfile.UseZBTempCode != "SXSGWORD1" &&
                zbfile.UseZBTempCode != "ZJSJGCPPP(SXF)" && zbfile.UseZBTempCode != "ZJSJGCPPP" &&
                zbfile.UseZBTempCode != "CZFJZDJ" && zbfile.UseZBTempCode != "ZJSGLSGSFWB" &&//ZJSGLSGSFWB此文档中，无需生成工程量清单
                zbfile.UseZBTempCode != "ZJSGZBSYWJ" && zbfile.UseZBTempCode != "CXSLSDGC" &&
                zbfile.UseZBTempCode != "CXGLSG（DXF）" &&
                zbfile.UseZBTempCode != "ZSDS_XESG" && zbfile.UseZBTempCode != "ZSJTGLSG" && //当前标无需生成清单
                zbfile.UseZBTempCode != "ZSJTZBWJ" && zbfile.UseZBTempCode != "ZSSLFWJL" &&
                zbfile.UseZBTempCode != "ZSGLFWJL" && zbfile.UseZBTempCode != "ZSGLJC" &&
                zbfile.UseZBTempCode != "NOFANBENGCSG" &&
                zbfile.UseZBTempCode != "TSXEGCWFB" &&
                zbfile.UseZBTempCode != "ZSDHGCJSZHPG" && zbfile.UseZBTempCode != "ZSDSGCJSZHPG" &&
                zbfile.UseZBTempCode != "ZSPTGCJSZHPG" && zbfile.UseZBTempCode != "ZSSSGCJSZHPG" &&
                zbfile.UseZBTempCode != "CNXEWFB"
               ) //监理工程量清单其他文件中不生成工程量清单
            {
                if (zbfile.UseZBTempCode == "HZSLFB")//水利
                {
                    // The extension comes from the configured setting, defaulting to "xml", with a
                    // dot prepended.
                    string jj_FilterSet = BasicDB.Instance.EconZBFileFilter;
                    if (jj_FilterSet == null) jj_FilterSet = "xml";
                    if (!jj_FilterSet.StartsWith(".")) jj_FilterSet = "." + jj_FilterSet;

                    XmlDocument xmlDoc = new XmlDocument();
                    // With a null resolver, external DTDs and entities referenced by the XML are
                    // not fetched.
                    xmlDoc.XmlResolver = null;
                    xmlDoc.Load(TempPath + "\\ZB\\PBZB.xml");
                    //判断此标段是否为总的.
                    XmlNode node = xmlDoc.SelectSingleNode("XiangMuInfo/BiaoShu/ZBFileTender/ZBFile[@TenderLx='99']");
                    if (node == null)
                    {
                        xmlDoc.Load(TempPath + "\\ZB\\EcoMain.xml");
                        // The JingJiBiao element may sit under XiangMuInfo or be the document
                        // root.
                        node = xmlDoc.SelectSingleNode("XiangMuInfo/JingJiBiao");
                        if (node == null)
                        {
                            node = xmlDoc.SelectSingleNode("JingJiBiao");
                        }
                        #region 附件形式工程清单

                        // If DataType is "zip", the element text is Base64 zip data saved as
                        // 工程量清单.zip; any other DataType writes nothing; with no DataType,
                        // EcoMain.xml is copied as it is.
                        if (node.Attributes["DataType"] != null)
                        {
                            if (node.Attributes["DataType"].Value.ToLower() == "zip")
                            {
                                byte[] data = System.Convert.FromBase64String(node.InnerText);
                                File.WriteAllBytes(ZBPath + "\\工程量清单.zip", data);
                            }
                        }
                        else
                        {
                            File.Copy(TempPath + @"\ZB\EcoMain.xml", ZBPath + "\\工程量清单" + jj_FilterSet);
                        }


                        #endregion
                    }
                }
                else
                {
                    // The extension is taken from the setting with "jszb" mapped to "xml", so
                    // "jszb" becomes ".xml".
                    string ZBFileFilter = base.TBContext.BasicDB.EconZBFileFilter;
                    //清单文件后缀变化
                    if (ZBFileFilter == "jszb") ZBFileFilter = "xml";
                    if (!ZBFileFilter.StartsWith("."))
                        ZBFileFilter = "." + ZBFileFilter;
                    //工程类别：高速公路
                    if ((TBContext.DQInfo.Equals("DQTaiShun") || TBContext.DQInfo.Equals("DQHuZhou") || TBContext.DQInfo.Equals("00") || TBContext.DQInfo.Equals("DQCangNan"))
                        && zbfile.ProjectType == "2")
                        ZBFileFilter = ".glzb";
                    else if ((TBContext.DQInfo.Equals("DQHuZhou") || TBContext.DQInfo.Equals("DQCangNan"))
                        && zbfile.ProjectType == "3")
                        ZBFileFilter = ".sezb";
                    else if (TBContext.DQInfo.Equals("00") && zbfile.UseZBTempCode.Equals("RASSLGCSGFB"))
                        ZBFileFilter = ".razbx";

                    XmlDocument xmlDoc = new XmlDocument();
                    xmlDoc.XmlResolver = null;
                    xmlDoc.Load(TempPath + "\\ZB\\PBZB.xml");
                    //判断此标段是否为总的.
                    XmlNode node = xmlDoc.SelectSingleNode("XiangMuInfo/BiaoShu/ZBFileTender/ZBFile[@TenderLx='99']");
                    if (node == null)
                    {
                        // EcoMain.xml is read as bytes and loaded from memory; the byte array is
                        // reused later for the output.
                        byte[] data = File.ReadAllBytes(TempPath + "\\ZB\\EcoMain.xml");
                        MemoryStream ms = new MemoryStream(data);
                        XmlDocument tDoc = new XmlDocument();
                        tDoc.XmlResolver = null;
                        tDoc.Load(ms);
                        #region 温外 不同类型项目的格式统一
                        // For these region codes, compared lower-case except "00" and "DQCangNan",
                        // every occurrence of "JingJiBiao" in the raw XML is renamed, element
                        // names included; the water-project marker is checked first.
                        if (base.TBContext.DQInfo.ToLower() == "miririx" || base.TBContext.DQInfo.ToLower() == "dqsydaza"
                            || base.TBContext.DQInfo.ToLower() == "dqlishui" || base.TBContext.DQInfo.ToLower() == "dqxinchang"
                            || base.TBContext.DQInfo.ToLower() == "dqshengzhou" || base.TBContext.DQInfo.ToLower() == "dqtongxiang"
                            || base.TBContext.DQInfo.ToLower() == "dqzhuji" || base.TBContext.DQInfo.ToLower() == "dqtaishun"
                            || base.TBContext.DQInfo.Equals("00") || base.TBContext.DQInfo.Equals("DQCangNan"))
                        {
                            if (tDoc.InnerXml.Contains("水利项目信息表"))
                            {
                                tDoc.InnerXml = tDoc.InnerXml.Replace("JingJiBiao", "浙江省水利工程建设项目");
                            }
                            else if (tDoc.InnerXml.Contains("建设项目信息表"))
                            {
                                tDoc.InnerXml = tDoc.InnerXml.Replace("JingJiBiao", "浙江省建设工程计价成果文件数据标准");
                            }
                        }
                        #endregion

                        // The old element names are looked up first; after a rename they no longer
                        // exist, so the block below selects the renamed root. Without either
                        // marker, this result stands.
                        XmlNode jjNode = tDoc.SelectSingleNode("/XiangMuInfo/JingJiBiao");
                        if (jjNode == null) jjNode = tDoc.SelectSingleNode("/JingJiBiao");
                        #region 定义温外新规格式下XML根节点名称
                        if (base.TBContext.DQInfo.ToLower() == "miririx" || base.TBContext.DQInfo.ToLower() == "dqsydaza"
                           || base.TBContext.DQInfo.ToLower() == "dqlishui" || base.TBContext.DQInfo.ToLower() == "dqxinchang"
                           || base.TBContext.DQInfo.ToLower() == "dqshengzhou" || base.TBContext.DQInfo.ToLower() == "dqtongxiang"
                           || base.TBContext.DQInfo.ToLower() == "dqzhuji" || base.TBContext.DQInfo.ToLower() == "dqtaishun"
                           || base.TBContext.DQInfo.Equals("00") || base.TBContext.DQInfo.Equals("DQCangNan"))
                        {
                            if (tDoc.InnerXml.Contains("水利项目信息表"))
                            {
                                jjNode = tDoc.SelectSingleNode("/浙江省水利工程建设项目") ?? tDoc.SelectSingleNode("/XiangMuInfo/浙江省水利工程建设项目");
                            }
                            else if (tDoc.InnerXml.Contains("建设项目信息表"))
                            {
                                jjNode = tDoc.SelectSingleNode("/浙江省建设工程计价成果文件数据标准") ?? tDoc.SelectSingleNode("/XiangMuInfo/浙江省建设工程计价成果文件数据标准");
                            }
                        }
                        #endregion

                        // For a "pdf" or "PM" DataType, the user is only told to download the bill
                        // themselves and no file is written.
                        if (jjNode.Attributes["DataType"] != null
                            && (jjNode.Attributes["DataType"].Value == "pdf" || jjNode.Attributes["DataType"].Value == "PM"))
                        {
                            AlvorioWinLib.Common.MsgBox.ShowInformation("清单请自行下载！");
                        }
                        else
                        {
                            string strDataVersion = "";

                            // A missing InterfaceVersion attribute throws on the null attribute;
                            // the exception is caught and the version is treated as "".
                            try
                            {
                                strDataVersion = jjNode.Attributes["InterfaceVersion"].Value.ToString();
                            }
                            catch (Exception)
                            {
                                strDataVersion = "";
                            }
                           
                            // Version 2.0 in regions "00", DQAnJi or DQAnJiNew replaces any
                            // earlier choice with the raw setting plus "x", so "jszb" gives
                            // ".jszbx" and not ".xml".
                            if (strDataVersion=="2.0")
                            {
                                //安吉
                                if (base.TBContext.DQInfo == "00" || base.TBContext.DQInfo == "DQAnJi" || base.TBContext.DQInfo == "DQAnJiNew")
                                {
                                    ZBFileFilter = "." + BasicDB.Instance.EconZBFileFilter + "x";
                                }
                            }

                            // Version 2.1 applies the same "x" extension in every region except
                            // DQCangNan.
                            if (strDataVersion == "2.1" && !base.TBContext.DQInfo.Equals("DQCangNan"))
                            {
                                ZBFileFilter = "." + BasicDB.Instance.EconZBFileFilter + "x";
                            }

                            // The document is cleared and only the selected element is re-added,
                            // so it becomes the root and any XiangMuInfo wrapper and sibling
                            // content is dropped.
                            tDoc.RemoveAll();
                            tDoc.AppendChild(jjNode);
                            ms = new MemoryStream();
                            tDoc.Save(ms);
                            ms.Position = 0;
                            data = new byte[ms.Length];
                            ms.Read(data, 0, data.Length);
                            // The bytes always go to 清单.xml in the template folder, overwriting it
                            // each run, and this file is the input for compression.
                            string tuscPath = base.TBContext.GetTemplatePath() + "\\清单.xml";
                            string tuscPath2 = ZBPath + "\\工程量清单" + ZBFileFilter;

                            File.WriteAllBytes(tuscPath, data);
                            // Compression is used for the ShaoXing and YueCheng areas, the TSGLWFB
                            // template, ".glzb" in DQHuZhou or "00", and project type "2" in
                            // DQCangNan; everything else gets the plain XML bytes.
                            if (zbfile.AreaName.ToString() == "DQShaoXing" || zbfile.AreaName.ToString() == "DQYueCheng" || 
                                zbfile.UseZBTempCode == "TSGLWFB" || (zbfile.AreaName.Equals("DQHuZhou") && ZBFileFilter == ".glzb")
                                || (zbfile.AreaName.Equals("00") && ZBFileFilter == ".glzb") || (zbfile.AreaName.Equals("DQCangNan") && zbfile.ProjectType.Equals("2")))  //公路特殊标段需要打压缩包
                            {
                                DelSole.DotZLibCompressor.DotZLib.Compress(tuscPath, tuscPath2);
                            }
                            else
                            {
                                File.WriteAllBytes(tuscPath2, data);
                            }
                        }
                    }
                }
            }

            // Each listed tender file is copied from the temporary ZB folder, overwriting any
            // existing file. A name is skipped if it resolves outside either folder, e.g.
            // "..\a.doc".
            foreach (DataRowView fileDataRow in zbfile.GetZBFileTender())
            {
                string fileName = fileDataRow["FileName"]?.ToString();
                if (!IsInsideFolder(TempPath + "\\ZB", fileName) || !IsInsideFolder(ZBPath, fileName))
                {
                    continue;
                }
                File.Copy(TempPath + "\\ZB\\" + fileName, ZBPath + "\\" + fileName, true);
            }

            //导出CAD
            XmlNode cadNote = zbfile.GetZBFileCAD();
            foreach (XmlNode cadNode in cadNote.ChildNodes)
            {
                foreach (XmlNode childNode in cadNode.ChildNodes)
                {
                    string childNodePath = TempPath + "\\ZB\\" + childNode.Attributes["CADTenderName"].Value;
                    if (!IsInsideFolder(TempPath + "\\ZB", childNode.Attributes["CADTenderName"].Value)
                        || !IsInsideFolder(ZBPath, childNode.Attributes["CADTenderName"].Value))
                    {
                        continue;
                    }
                    // CAD entries whose file was not unpacked are skipped without notice.
                    if (File.Exists(childNodePath))
                    {
                        File.Copy(childNodePath, ZBPath + @"\" + childNode.Attributes["CADTenderName"].Value, true);
                    }
                }
            }
            // The success message names the output folder before the cleanup and Explorer steps
            // run.
            AlvorioWinLib.Common.MsgBox.ShowInformation("文件解开成功!\r\n请查看" + ZBPath + "目录");

            //删除用于解开文件用到的临时文件夹
            if (Directory.Exists(TempPath)) Directory.Delete(TempPath, true);
            Process.Start("Explorer",ZBPath);
        }

        /// <summary>
        /// The base folder is normalised to end in exactly one separator, so "C:\T\ZB" does not
        /// match "C:\T\ZBX\a". A rooted or "..\" name resolves elsewhere and fails the
        /// case-insensitive prefix test: "..\a.doc" under "C:\T\ZB" becomes "C:\T\a.doc" and
        /// returns false.
        /// </summary>
        private static bool IsInsideFolder(string baseFolder, string fileName)
        {
            string basePath = Path.GetFullPath(baseFolder).TrimEnd('\\', '/') + Path.DirectorySeparatorChar;
            string fullPath = Path.GetFullPath(Path.Combine(basePath, fileName ?? ""));
            return fullPath.StartsWith(basePath, StringComparison.OrdinalIgnoreCase);
        }
    }
}
