/*
 * Imports a bid bill-of-quantities file into the form, lists its projects in dgvList and turns it
 * into a PDF, overriding the base form per region (TBContext.DQInfo), XMType and UseZBTempCode.
 * toolAdd_Click unpacks or decrypts the chosen file, stores it and calls InitDataGrid, which also
 * sets TBContext.BasicDB.XSDCheckArea for the later schema check. toolBtnSCQD_Click and
 * ConvertToPDF check the file, then run a converter loaded by reflection through ConvertXML2PDF or
 * ConvertXML2PDF_HZ. Under the HZSLFB template several lists are imported in order, summed into a
 * stored summary and later converted and merged. filePath, SMPDFFile, CoverPDFFile and the static
 * IsChongfu carry state between handlers.
 */
using System.Data;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;

using System.Windows.Forms;

using DelSole;
using DotZLibCompressor = DelSole.DotZLibCompressor;
using Alvorio.CtlSkin;
using Alvorio.Data;
using NorvoBex;
using ComFunction = TorveRex.Bizlogic.ComFunction;
using TorveRex._PlugIn;
using TorveRex.Bizlogic;
using TorveRex.Bizlogic.Common;
using static TorveRex.Bizlogic.Golobal;
using ElroNo.QDManage;

using AlvorioWinLib.Common;
using Microsoft.Practices.EnterpriseLibrary.Data;

using System;
using System.IO;
using System.Xml;
using System.Collections;
using System.Collections.Generic;
namespace TorveRex.UI.MiriRix
{
    [TBUI("3", true)]
    public class frmXMLQD : ElroNo.QDManage.frmXMLQD
    {
        /// <summary>
        /// Path of the stored 单价计算表 PDF (file type 907). ConvertXML2PDF fills it for DQHuZhou
        /// XMType 3 projects outside the HZSLFB template and passes it, together with
        /// GCLQDDJZHBPDFFile, to the ten-string ConvertTELLANO overload; it stays empty until that
        /// conversion runs.
        /// </summary>
        public string DJJSBPDFFile = "";
        /// <summary>
        /// Companion path of the stored 工程量清单单价组合表 PDF (file type 908), filled and passed in the
        /// same call as DJJSBPDFFile.
        /// </summary>
        public string GCLQDDJZHBPDFFile = "";
        /// <summary>
        /// 解压缩清单文件
        /// </summary>
        /// <param name="ASourceFile">待解压缩的清单</param>
        /// <param name="ADestPath">解压到的目录</param>
        [DllImport("pmdzpb.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall, EntryPoint = "Unpack")]
        public static extern IntPtr Unpack(IntPtr ASourceFile, IntPtr ADestPath);
        #region 事件处理

        /// <summary>
        /// 导入工程量清单
        /// </summary>
        protected override void toolAdd_Click(object sender, EventArgs e)
        {
            // Two import paths. DQHuZhou projects on the HZSLFB template take a multi-list route
            // driven by the tender's own summary file; every other case picks a single list whose
            // extension and unpacking depend on region, XMType and template. The region is
            // lower-cased here, so "DQHuZhou" and "dqhuzhou" both match.
            if (TBContext.DQInfo.ToLower() == "dqhuzhou" && TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "HZSLFB")
            {
                // The merged summary is written to this tmp path before it is stored;
                // toolBtnSCQD_Click later rewrites the same path from the stored copy.
                string destPath = TBContext.GetTemplatePath() + "\\tmp\\投标工程量清单汇总表.xml";
                string LogHZ = "";
                // The highest ZBDYTimes selects the latest tender round, and hzFilePath first
                // points to that round's summary (file type 1000). The same variable is later
                // reused for each list the bidder picks.
                int ZBDYTimes = TBContext.ProjectFileInfo.ExecuteToInt("select max(ZBDYTimes) from TBFiles");
                string hzFilePath = TBContext.ProjectFileInfo.GetFilePathByFileType("1000", out LogHZ, ZBDYTimes);
                OpenFileDialog f = new OpenFileDialog();
                f.Title = "打开";
                f.Multiselect = false;
                string FILTER = "xml";
                string QDType = "";
                string FileName = "";
                decimal tbzjHZ;
                tbzjHZ = 0;
                XmlDocument HZMainXML = new XmlDocument();
                XmlNode xn;

                XmlNode xo;
                // InsertBefore with a null reference child appends, so on the still-empty document
                // this puts the XML declaration first and the root element added next follows it.
                xo = HZMainXML.CreateProcessingInstruction("xml", "version=\"1.0\" encoding=\"UTF-8\"");
                xo = HZMainXML.InsertBefore(xo, HZMainXML.ChildNodes[0]);
                XmlNode xeHZ = HZMainXML.CreateElement("HuiZongBiao");

                // Root attributes start as empty placeholders. Near the end the same names are
                // appended again with real values; XmlAttributeCollection.Append drops an existing
                // attribute of the same name, so each name appears once in the saved file. Zxr,
                // ZbrDb, Bzr, Fhr, BzTime and FhTime are never refilled and stay empty.
                xeHZ.Attributes.Append(CreateAttrib(HZMainXML, "Xmmc", ""));
                xeHZ.Attributes.Append(CreateAttrib(HZMainXML, "Tbzj", ""));
                xeHZ.Attributes.Append(CreateAttrib(HZMainXML, "Zbr", ""));
                xeHZ.Attributes.Append(CreateAttrib(HZMainXML, "Tbr", ""));
                xeHZ.Attributes.Append(CreateAttrib(HZMainXML, "Zxr", ""));
                xeHZ.Attributes.Append(CreateAttrib(HZMainXML, "ZbrDb", ""));
                xeHZ.Attributes.Append(CreateAttrib(HZMainXML, "Bzr", ""));
                xeHZ.Attributes.Append(CreateAttrib(HZMainXML, "Fhr", ""));
                xeHZ.Attributes.Append(CreateAttrib(HZMainXML, "BzTime", ""));
                xeHZ.Attributes.Append(CreateAttrib(HZMainXML, "FhTime", ""));
                xeHZ.Attributes.Append(CreateAttrib(HZMainXML, "Version", "1.0"));
                xeHZ.Attributes.Append(CreateAttrib(HZMainXML, "xmlns:xsi", "http://www.w3.org/2001/XMLSchema-instance"));
                HZMainXML.AppendChild(xeHZ);

                DataView gctqdHZ = new DataView();

                XmlDocument subMainXML = new XmlDocument();

                subMainXML.Load(hzFilePath);



                // Each HuiZongBiaoMx entry names one list by Gclx and Xh. With no entries the loop
                // imports nothing and an empty summary with total 0 is still saved.
                System.Xml.XmlNodeList QDMXListHZ = subMainXML.SelectNodes("/HuiZongBiao/HuiZongBiaoMx");

                // One table collects rows from every imported list: InitDataGrid2 appends to it
                // and rebinds the grid each time, so the grid grows as the loop advances.
                System.Data.DataTable dtHZ = new System.Data.DataTable("List");
                dtHZ.Columns.Add(new System.Data.DataColumn("XH"));
                dtHZ.Columns.Add(new System.Data.DataColumn("FileName"));
                dtHZ.Columns.Add(new System.Data.DataColumn("BH"));
                dtHZ.Columns.Add(new System.Data.DataColumn("Name"));

                // Each summary entry asks for one file, in document order. Example: an entry with
                // Gclx "公路" sets the dialog filter to "公路清单文件(*.gltb)|*.gltb"; any other type uses
                // *.xml. Cancelling any dialog takes the rollback branch at the bottom of the
                // loop.
                foreach (XmlNode xnHZ in QDMXListHZ)
                {
                    QDType = xnHZ.Attributes["Gclx"].Value;
                    if (QDType.ToString() == "公路")
                    {
                        FILTER = "gltb";
                    }
                    else
                    {
                        FILTER = "xml";
                    }
                    f.FileName = "";
                    f.Filter = QDType + "清单文件(*." + FILTER + ")|*." + FILTER;
                    if (f.ShowDialog() == DialogResult.OK)
                    {
                        hzFilePath = f.FileName;
                        FileName = Path.GetFileName(f.FileName);
                        string Gclx;
                        // Highway lists arrive compressed and are expanded into tmp under their
                        // own file name before checking. A decompression error shows a message and
                        // ends the import; otherwise the finally redirects hzFilePath to the
                        // expanded copy for the steps that follow.
                        if (QDType.ToString() == "公路")
                        {

                            string seFile = TBContext.GetTemplatePath() + "\\tmp\\" + FileName;
                            try
                            {

                                DotZLibCompressor.DotZLib.Decompress(hzFilePath, seFile);

                            }
                            catch (Exception ex)
                            {
                                MessageBox.Show("清单不正确!!!");
                                return;

                            }
                            finally
                            {
                                hzFilePath =seFile;
                            }

                        }



                        // CheckQD validates against whatever TBContext.BasicDB.XSDCheckArea holds
                        // at this point and passes outright when it is empty. A failing list stops
                        // the loop with a message naming the expected list type.
                        if (!CheckQD(hzFilePath, xnHZ.Attributes["Gclx"].Value))
                        {
                            MsgBox.ShowInformation("请导入对应" + QDType + "投标清单！");
                            return;
                        }
                        InitDataGrid2(hzFilePath, QDType, dtHZ);
                        // Each list is stored with file type 2000 plus its Xh. Example: Xh "3"
                        // gives "2003". The summary itself uses "2000", so the range 2000 to 3000
                        // holds the whole set that the cancel branch and toolBtnDelQD_Click delete
                        // together. int.Parse throws on a non-numeric Xh.
                        TBContext.ProjectFileInfo.SaveFile(FileName, FileCatalog, hzFilePath, (2000 + int.Parse(xnHZ.Attributes["Xh"].Value)).ToString());
                        Gclx = "";
                        // For XMType 3 the list's total bid price is read as text into Gclx from a
                        // location that depends on the list type: two Chinese-named report tables
                        // for 水利 and 房建, the Tbzj attribute of JingJiBiao for 公路. Lookup errors
                        // are swallowed.
                        if (TBContext.ProjectFileInfo.CurrentProject.XMType == "3")
                        {
                            try
                            {
                                XmlDocument TempXML = new XmlDocument();
                                TempXML.Load(hzFilePath);
                                switch (QDType)
                                {
                                    case "水利":
                                        Gclx = TempXML.SelectSingleNode("/浙江省水利工程建设项目/水利项目投标报价信息表").Attributes["投标总价"].Value;
                                        break;
                                    case "房建":
                                        Gclx = TempXML.SelectSingleNode("/浙江省建设工程计价成果文件数据标准/建设项目投标报价信息表").Attributes["投标总价"].Value;
                                        break;
                                    case "公路":
                                        Gclx = TempXML.SelectSingleNode("/JingJiBiao").Attributes["Tbzj"].Value;
                                        break;
                                }
                            }
                            catch { }
                        }
                        // GetProjectInfo returns the project number row first and the name row
                        // second, which is why indexes 0 and 1 feed Gcbh and Gcmc.
                        gctqdHZ = GetProjectInfo(hzFilePath, QDType);
                        xo = HZMainXML.CreateElement("HuiZongBiaoMx");

                        xo.Attributes.Append(CreateAttrib(HZMainXML, "Gclx", xnHZ.Attributes["Gclx"].Value));
                        xo.Attributes.Append(CreateAttrib(HZMainXML, "Xh", xnHZ.Attributes["Xh"].Value));


                        xo.Attributes.Append(CreateAttrib(HZMainXML, "Gcbh", gctqdHZ[0]["Value"]));
                        xo.Attributes.Append(CreateAttrib(HZMainXML, "Gcmc", gctqdHZ[1]["Value"]));

                        // Tbzj on the entry carries the price text read above, so the summary
                        // shows each list's own total next to the combined one.
                        xo.Attributes.Append(CreateAttrib(HZMainXML, "Tbzj", Gclx));

                        xo.Attributes.Append(CreateAttrib(HZMainXML, "XmlName", FileName));

                        xo.Attributes.Append(CreateAttrib(HZMainXML, "Bz", ""));
                        xeHZ.AppendChild(xo);
                        // Running total of all list prices; it becomes the summary's Tbzj and the
                        // 投标汇总表总价 project value. Example: prices "100.5" and "200" give 300.5.
                        tbzjHZ += Convert.ToDecimal(Gclx);



                    }
                    else
                    {
                        // Cancel rolls back the whole round: every file of type 2000 through 3000
                        // in this catalog is deleted, with single quotes in FileCatalog doubled
                        // for the SQL literal, then the generated PDF and grid are cleared and the
                        // dialog result is set to Cancel.
                        MsgBox.ShowInformation("取消导入需重新按顺序导入全部清单！");
                        TBContext.ProjectFileInfo.ExecuteNonQuery("delete from TBFiles where FileType between 2000 and 3000 and FileCatalog='" + (FileCatalog ?? "").Replace("'", "''") + "'");

                        ClearGenPDF();


                        InitDataGrid("");
                        DialogResult = DialogResult.Cancel;
                        return;
                    }
                }
                // Runs once all lists are in, so a PDF generated from the previous set no longer
                // stands.
                ClearGenPDF();
                #region 保存电子标书

                try
                {
                    // The convert button stays disabled while the summary is built and is
                    // re-enabled on both the success and the failure path.
                    toolBtnSCQD.Enabled = false;
                    TBContext.FireInitProcessBar("生成投标汇总表", 0, 100, TorveRex.Bizlogic.ProcessEventArgs.SowType.MultipleStep);
                    TBContext.FireDoProcess("获取单位信息", 30);
                    try
                    {
                        // The bidder unit name comes from the CA certificate. An empty name
                        // becomes "none"; if the lookup throws, TBContext.TBDW keeps whatever
                        // value it had before.
                        CaCerInfo caCer = new ZtbCaExternalProxy().GetCertInfo(TBContext.BasicDB.Bid_CAType, TBContext.BasicDB.Bid_KeyType, "GetCertUnitName", (Dictionary<string, string>)null);
                        TBContext.TBDW = caCer.CertUnitName;
                        if (string.IsNullOrEmpty(TBContext.TBDW))
                        {
                            TBContext.TBDW = "none";
                        }
                    }
                    catch { }

                    TBContext.FireDoProcess("开始创建投标汇总表", 100);

                    // Real values replace the placeholders set up front: project name, the summed
                    // price, the tendering party from JSDW and the bidder name from TBDW.
                    xn = HZMainXML.SelectSingleNode("HuiZongBiao");
                    xn.Attributes.Append(CreateAttrib(HZMainXML, "Xmmc", TBContext.ProjectFileInfo.CurrentProject.XiangMuMC));
                    xn.Attributes.Append(CreateAttrib(HZMainXML, "Tbzj", tbzjHZ.ToString()));

                    xn.Attributes.Append(CreateAttrib(HZMainXML, "Zbr", TBContext.ProjectFileInfo.CurrentProject.JSDW));

                    xn.Attributes.Append(CreateAttrib(HZMainXML, "Tbr", TBContext.TBDW));


                    xn.Attributes.Append(CreateAttrib(HZMainXML, "Version", "1.0"));
                    xn.Attributes.Append(CreateAttrib(HZMainXML, "xmlns:xsi", "http://www.w3.org/2001/XMLSchema-instance"));
                    // Saved under this fixed name and type "2000"; ShowLoad and toolBtnSCQD_Click
                    // read it back by name and type, and toolBtnDelQD_Click removes it by both.
                    HZMainXML.Save(destPath);
                    TBContext.ProjectFileInfo.SaveFile("投标工程量清单汇总表.xml", FileCatalog, destPath, "2000");

                    TBContext.ProjectFileInfo.SaveProjectExInfor("投标汇总表总价", tbzjHZ.ToString());
                    MsgBox.ShowInformation("保存成功!");
                    TBContext.FireProcessEnd();
                    toolBtnSCQD.Enabled = true;
                }
                catch
                {
                    // A failure while building or saving the summary is logged only; no message
                    // box is shown.
                    toolBtnSCQD.Enabled = true;
                    Log.Error("生成投标工程量清单汇总表失败");
                }
                #endregion






            }
            else
            {
                OpenFileDialog f = new OpenFileDialog();
                f.Title = "导入工程量清单";

                // Start from the configured extension. For "00", DQShaoXing and DQYueCheng a
                // second pattern with an "x" suffix is added. Example: EconTBFileFilter "abc"
                // gives "abc;*.abcx", and the dialog filter becomes
                // "清单文件(*.abc;*.abcx)|*.abc;*.abcx".
                string FILTER = TBContext.BasicDB.EconTBFileFilter;
                if (TBContext.DQInfo == "00" || TBContext.DQInfo == "DQShaoXing" || TBContext.DQInfo == "DQYueCheng")
                {
                    FILTER = FILTER + ";*." + TBContext.BasicDB.EconTBFileFilter + "x";
                }
                // DQSydaZa decides the list format from the tender file of the latest round: type
                // 911, or type 99 when 911 is empty. A JingJiBiao node, at top level or under
                // XiangMuInfo, marked pdf, 商务标招 or PM switches to the 商务标投 archive format and
                // records that as the project's 清单格式. Any failure reading or parsing the tender
                // also selects 商务标投.
                if (TBContext.DQInfo == "DQSydaZa")
                {
                    int ZBDYTimes = TBContext.ProjectFileInfo.ExecuteToInt("select max(ZBDYTimes) from TBFiles");
                    byte[] bytes = TBContext.ProjectFileInfo.GetFileByFileType("911", ZBDYTimes);
                    if (bytes == null || bytes.Length == 0)
                    {
                        bytes = TBContext.ProjectFileInfo.GetFileByFileType("99", ZBDYTimes);
                    }
                    try
                    {
                        MemoryStream ms = new MemoryStream(bytes);
                        XmlDocument XD = new XmlDocument();
                        XD.Load(ms);
                        XmlNode xn = XD.SelectSingleNode("/XiangMuInfo/JingJiBiao");
                        if (xn == null)
                        {
                            xn = XD.SelectSingleNode("/JingJiBiao");
                        }
                        if ((xn.Attributes["DataType"] != null && xn.Attributes["DataType"].Value == "pdf") || (xn.Attributes["DataType"].Value == "商务标招" || xn.Attributes["DataType"].Value == "PM"))
                        {
                            FILTER = "商务标投";

                            TBContext.ProjectFileInfo.SaveProjectExInfor("清单格式", "商务标投");

                        }
                    }
                    catch (Exception ex)
                    {
                        FILTER = "商务标投";

                        TBContext.ProjectFileInfo.SaveProjectExInfor("清单格式", "商务标投");
                    }


                }
                // DQHuZhou building projects follow the recorded 清单格式: 商务标投 for archives, hztb
                // otherwise.
                if (TBContext.DQInfo == "DQHuZhou" && TBContext.ProjectFileInfo.CurrentProject.XMType == "1")
                {
                    if (TBContext.ProjectFileInfo.GetProjectInforEx("清单格式") == "商务标投")
                    {
                        FILTER = "商务标投";
                    }
                    else
                    {
                        FILTER = "hztb";
                    }


                }
                // Version of the tender list recorded for the project; the per-city filter rules
                // below compare against it, as do the version checks later in the import.
                var zbdybb = TBContext.ProjectFileInfo.GetProjectInforEx("招标清单版本");

                #region 按市更改投标清单格式
  

                // These assignments run in sequence and each one overwrites FILTER, so the last
                // matching rule wins. Example: DQAnJi with XMType 1 and tender version 3.0 ends
                // with the configured extension plus "x", replacing rather than extending the base
                // pattern.
                if (TBContext.ProjectFileInfo.CurrentProject.XMType == "1")
                {
                    if (TBContext.DQInfo == "DQAnJi" || TBContext.DQInfo == "DQAnJiNew")
                    {
                        if (zbdybb == "2.0" || zbdybb == "2.1" || zbdybb == "3.0")
                        {
                            FILTER = TBContext.BasicDB.EconTBFileFilter + "x";
                        
                        }
                        
                    }
                    //瑞安的
                    if(TBContext.DQInfo.ToLower() == "00" || TBContext.DQInfo.ToLower() == "dqruian")
                    {
                        if(zbdybb == "3.0")
                        {
                            FILTER = TBContext.BasicDB.EconTBFileFilter + "x";
                        }
                    }
                    
                }
                #endregion


                // Highway projects (XMType 2) in these regions use gltb; the XMType 3 and PYSLWFB
                // rules below can still override FILTER.
                if (((TBContext.DQInfo.Equals("DQHuZhou") || TBContext.DQInfo.Equals("DQTaiShun")) || TBContext.DQInfo.Equals("00") || TBContext.DQInfo.Equals("DQCangNan") || (TBContext.DQInfo.Equals("DQAnJi") || TBContext.DQInfo.Equals("DQAnJiNew"))) && TBContext.ProjectFileInfo.CurrentProject.XMType == "2")
                {
                    FILTER = "gltb";
                }
                if ((TBContext.DQInfo.ToLower() == "dqhuzhou" || TBContext.DQInfo.Equals("DQCangNan")) && TBContext.ProjectFileInfo.CurrentProject.XMType == "3")
                {
                    FILTER = "setb";
                }
                if (TBContext.DQInfo.ToLower() == "dqpingyang"&& TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode =="PYSLWFB")
                {
                    FILTER = "pysltb";
                }
                f.Filter = "清单文件(*." + FILTER + ")|*." + FILTER;

                f.Multiselect = false;
                if (f.ShowDialog() == DialogResult.OK)
                {
                    // filePath is a form field: ConvertToPDF and toolBtnSCQD_Click later convert
                    // whatever it points to, so each unpacking step below reassigns it to the
                    // working copy.
                    filePath = f.FileName;

                    // These regions and templates deliver compressed lists; they are expanded to
                    // tmp\清单.xml and the rest of the import works on that copy. A decompression
                    // error shows a message and ends the import.
                    if (TBContext.DQInfo == "DQShaoXing" || TBContext.DQInfo == "DQYueCheng" || TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "AJJTFB"|| TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "AJBZJTFB" || TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "TSGLWFB")
                    {
                        string rtPath = TBContext.GetTemplatePath() + "\\tmp\\清单.xml";


                        try
                        {

                            DotZLibCompressor.DotZLib.Decompress(filePath, rtPath);
                           
                        }
                        catch (Exception ex)
                        {
                            MessageBox.Show("清单不正确!!!");
                            return;

                        }
                        finally
                        {
                            filePath = rtPath;
                        }

                    }
                 // Archive format: the native Unpack export expands the file into tmp\清单. Both
                 // paths are converted to ANSI strings in unmanaged memory to match the IntPtr
                 // parameters of the import.
                 if(TBContext.ProjectFileInfo.GetProjectInforEx("清单格式") == "商务标投")
                    {
                        string path = TBContext.GetTemplatePath() + "\\tmp\\" + "清单";
                        IntPtr result = Marshal.StringToHGlobalAnsi(filePath);
                        IntPtr path1 = Marshal.StringToHGlobalAnsi(path);
                        try
                        {
                            var str = Unpack(result, path1);
                        }
                        catch (Exception ex)
                        {
                            MsgBox.ShowError("文件存在问题请重新导入！");
                            throw ex;
                        }

                        // BusConf.xml inside the archive lists its files. Of the .pdf entries, the
                        // last one whose name resolves inside the unpack folder is kept;
                        // CombineInFolder returns null for names that lead outside it, so such
                        // entries are skipped.
                        string BusConf = path + "\\BusConf.xml";
                        XmlDocument xd = new XmlDocument();
                        xd.Load(BusConf);
                        string pdfpath = null;
                        XmlNodeList nodes = xd.SelectNodes("bus/files/file");
                        foreach (XmlNode node in nodes)
                        {
                            if (node.Attributes["type"].Value == ".pdf")
                            {
                                string pdfCandidate = CombineInFolder(path, node.Attributes["name"].Value);
                                if (pdfCandidate != null)
                                {
                                    pdfpath = pdfCandidate;
                                }
                            }
                            if (node.Attributes["type"].Value == ".PM")
                            {
                                string pmpath = path + "\\" + node.Attributes["name"].Value;
                            }
                        }
                        // For DQHuZhou the archive's Prj_BidderPrice and Prj_Aqwmsgf values are
                        // copied into project extra info as TbbjXX and Aqwmsgf. The stored 投标函 PDF
                        // is cleared inside the node loop, so the lookup and delete run once per
                        // info node.
                        if(TBContext.DQInfo == "DQHuZhou")
                        {
                            foreach (XmlNode node in xd.SelectNodes("bus/projectinfo/tbinfo/node"))
                            {
                                if (node.Attributes["token"].Value == "Prj_BidderPrice")
                                {

                                    TBContext.ProjectFileInfo.SaveProjectExInfor("TbbjXX", node.Attributes["value"].Value);
                                }
                                if (node.Attributes["token"].Value == "Prj_Aqwmsgf")
                                {
                                    TBContext.ProjectFileInfo.SaveProjectExInfor("Aqwmsgf", node.Attributes["value"].Value);
                                }
                                    DataView dtfTBhan = TBContext.ProjectFileInfo.ExecuteDataView("select * from TBFileForm where FileName = '投标函' ");
                                    if (dtfTBhan.Count > 0)
                                    {
                                        TBContext.ProjectFileInfo.DeletePDF("投标函", dtfTBhan[0]["FileCatalog"].ToString());
                                    }
                            }
                        }
                        // The raw archive is stored as type 330 before the PDF check, so it is
                        // kept even when the archive carries no PDF and the import stops with a
                        // message.
                        TBContext.ProjectFileInfo.SaveFile("投标原始清单", FileCatalog, filePath, "330");
                        if(string.IsNullOrEmpty(pdfpath))
                        {
                            MsgBox.ShowInformation("清单不存在！请联系造价公司！");
                            return;
                        }
                        // The archive becomes the stored list (type 0) and its embedded PDF is
                        // attached as the generated PDF directly; for the 商务标投 format ConvertToPDF
                        // and toolBtnSCQD_Click only reopen this PDF.
                        InitDataGrid(BusConf);
                        ClearGenPDF();
                        TBContext.ProjectFileInfo.SaveFile(OpenNodeName, FileCatalog, filePath, "0");
                        TBContext.ProjectFileInfo.SavePDF(OpenNodeName, FileCatalog, pdfpath);
                        return;
                    }

                    // These region and XMType combinations may deliver an encrypted list, expanded
                    // to tmp\解密清单.xml. If expansion fails, "00" rejects the file; every other
                    // region falls back to the selected file as it is, because the catch resets
                    // rtPath before the finally copies it into filePath.
                    if (DQInfo == "DQHuZhou" && TBContext.ProjectFileInfo.CurrentProject.XMType == "2" ||
                        DQInfo == "DQHuZhou" && TBContext.ProjectFileInfo.CurrentProject.XMType == "3"||
                        (TBContext.DQInfo.Equals("00") && TBContext.ProjectFileInfo.CurrentProject.XMType == "2") ||
                        (TBContext.DQInfo.Equals("DQCangNan") && TBContext.ProjectFileInfo.CurrentProject.XMType == "2") ||
                        (TBContext.DQInfo.Equals("DQCangNan") && TBContext.ProjectFileInfo.CurrentProject.XMType == "3"))
                    {
                        string rtPath = TBContext.GetTemplatePath() + "\\tmp\\" + "解密清单.xml";


                        try
                        {

                            DotZLibCompressor.DotZLib.Decompress(filePath, rtPath);
                        }
                        catch (Exception ex)
                        {
                            if (TBContext.DQInfo.Equals("00"))
                            {
                                MsgBox.ShowError("请导入正确的加密清单。");
                                return;
                            }
                            rtPath = filePath;
                        }
                        finally
                        {
                            filePath = rtPath;
                        }

                    }

                    // Building projects (XMType 1) are checked before they are shown.
                    // InterfaceVersion on a JingJiBiao root supplies the version; when that root
                    // or attribute is missing the version is empty.
                    if (TBContext.ProjectFileInfo.CurrentProject.XMType == "1")
                    {

                        XmlDocument xmlDoc = new XmlDocument();
                        xmlDoc.Load(filePath);
                        string Version = "";
                        string fileType = "";
                        var xmlNode = xmlDoc.SelectSingleNode("JingJiBiao");
                        try
                        {
                            Version = xmlNode.Attributes["InterfaceVersion"].Value.ToString();
                        }
                        catch (Exception ex)
                        {
                            Version = "";
                        }
                        // In these regions a list without a JingJiBiao root must carry 建设项目信息表
                        // with 文件类型 "2". Example: 文件类型 "1" warns that a 控制价清单 was uploaded and a
                        // missing type warns 招标清单; both clear filePath and stop. The 接口版本 must
                        // then equal the recorded tender version, so "2.0" against a recorded
                        // "3.0" is refused. On success XSDCheckArea is set from the version.
                        if(TBContext.DQInfo.ToLower() == "miririx" || TBContext.DQInfo.ToLower() == "dqshengzhou" || TBContext.DQInfo.ToLower() == "dqtaishun"|| TBContext.DQInfo.ToLower() == "dqtongxiang")
                        {
                            if (xmlNode == null)
                            {
                                try
                                {
                                    xmlNode = xmlDoc.SelectSingleNode("浙江省建设工程计价成果文件数据标准/建设项目信息表");
                                    if (xmlNode != null)
                                    {
                                        fileType = xmlNode.Attributes["文件类型"].Value.ToString();
                                        Version = xmlNode.Attributes["接口版本"].Value.ToString();
                                    }

                                }
                                catch (Exception ex)
                                {
                                    Version = "";
                                }
                                if (fileType != "2")
                                {
                                    var fileInfo = "招标清单";
                                    if (fileType == "1")
                                    {
                                        fileInfo = "控制价清单";
                                    }
                                    MsgBox.ShowWarning("上传的是" + fileInfo + "，请确认后重新导入投标清单！");
                                    filePath = "";
                                    return;
                                }
                                var zbdydz = TBContext.ProjectFileInfo.GetProjectInforEx("招标清单版本");
                                if (zbdydz != Version)
                                {
                                    MsgBox.ShowWarning("请导入和招标对应的清单！");
                                    filePath = "";
                                    return;
                                }
                                if (Version == "2.0")
                                {
                                    TBContext.BasicDB.XSDCheckArea = "183";
                                }
                                else
                                {
                                    TBContext.BasicDB.XSDCheckArea = "64";
                                }

                            }
                        }
                        // DQLishui applies the same type and version gate whenever JingJiBiao is
                        // absent, with its own XSDCheckArea values for version 2.0 and for
                        // everything else.
                        if(TBContext.DQInfo.ToLower() == "dqlishui" && xmlNode == null)
                        {
                            try
                            {
                                xmlNode = xmlDoc.SelectSingleNode("浙江省建设工程计价成果文件数据标准/建设项目信息表");
                                if (xmlNode != null)
                                {
                                    fileType = xmlNode.Attributes["文件类型"].Value.ToString();
                                    Version = xmlNode.Attributes["接口版本"].Value.ToString();
                                }

                            }
                            catch (Exception ex)
                            {
                                Version = "";
                            }
                            if (fileType != "2")
                            {
                                var fileInfo = "招标清单";
                                if (fileType == "1")
                                {
                                    fileInfo = "控制价清单";
                                }
                                MsgBox.ShowWarning("上传的是" + fileInfo + "，请确认后重新导入投标清单！");
                                filePath = "";
                                return;
                            }
                            var zbdydz = TBContext.ProjectFileInfo.GetProjectInforEx("招标清单版本");
                            if (zbdydz != Version)
                            {
                                MsgBox.ShowWarning("请导入和招标对应的清单！");
                                filePath = "";
                                return;
                            }
                            if (Version == "2.0")
                            {
                                TBContext.BasicDB.XSDCheckArea = "196";
                            }
                            else
                            {
                                TBContext.BasicDB.XSDCheckArea = "114";
                            }
                        }
                    }
                    //投标清单格式设置
                    if (TBContext.ProjectFileInfo.CurrentProject.XMType == "3" && TBContext.DQInfo.ToLower()== "dqpingyang" && TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "PYSLWFB")
                    {
                        TBContext.BasicDB.XSDCheckArea = "280";
                    }

                    // InitDataGrid runs before the store and may set XSDCheckArea again;
                    // afterwards the list is stored as type 0 under the open node and any
                    // previously generated PDF is cleared.
                    InitDataGrid(filePath);
                    TBContext.ProjectFileInfo.SaveFile(OpenNodeName, FileCatalog, filePath, "0");
                    ClearGenPDF();


                }
            }
            

        }
        /// <summary>
        /// Resolves name against folder and returns the full path only when it stays under that
        /// folder, otherwise null. Example: folder C:\t\清单 with "a.pdf" gives C:\t\清单\a.pdf, while
        /// "..\b.pdf" resolves to C:\t\b.pdf and yields null. A rooted name replaces the folder in
        /// Path.Combine and is caught by the same prefix test.
        /// </summary>
        private static string CombineInFolder(string folder, string name)
        {
            // The trailing separator stops a sibling folder that shares the prefix, such as "清单2",
            // from counting as inside "清单". The comparison ignores case, as Windows paths do.
            string baseFull = Path.GetFullPath(folder).TrimEnd('\\', '/') + Path.DirectorySeparatorChar;
            string full = Path.GetFullPath(Path.Combine(folder, name));
            return full.StartsWith(baseFull, StringComparison.OrdinalIgnoreCase) ? full : null;
        }
        /// <summary>
        /// Creates an attribute owned by MainXML without attaching it; callers append it. A null
        /// value becomes an empty string and anything else goes through ToString, so a DataView
        /// cell holding DBNull also ends up empty.
        /// </summary>
        protected XmlAttribute CreateAttrib(XmlDocument MainXML, string Name, object value)
        {
            XmlAttribute att = MainXML.CreateAttribute(Name);
            att.Value = (value == null) ? "" : value.ToString();
            return att;
        }
        /// <summary>
        /// 显示生成的XML文件信息
        /// </summary>
        /// <param name="filePath">文件路径</param>
        protected override void InitDataGrid(string filePath)
        {
            // Builds the grid from a list file and, along the way, chooses
            // TBContext.BasicDB.XSDCheckArea from region, XMType and the file's interface version.
            // A missing file, including an empty path, just empties the grid. Parse errors and
            // missing attributes are logged and reported with the exception message.
            if (!File.Exists(filePath))
            {
                this.dgvList.DataSource = null;
                dgvList.ClearSelection();
                return;
            }

            try
            {
                System.Data.DataTable dt = new System.Data.DataTable("List");
                dt.Columns.Add(new System.Data.DataColumn("XH"));
                dt.Columns.Add(new System.Data.DataColumn("BH"));
                dt.Columns.Add(new System.Data.DataColumn("Name"));

                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.Load(filePath);
                string Version = "";
                // The version comes from InterfaceVersion on a JingJiBiao root; the catch turns a
                // missing root or attribute into an empty version.
                var xmlNode = xmlDoc.SelectSingleNode("JingJiBiao");
                try
                {
                    Version = xmlNode.Attributes["InterfaceVersion"].Value.ToString();
                }
                catch (Exception ex)
                {
                    Version = "";
                }

                //省市区统一清单
                if (TBContext.DQInfo.ToLower() == "miririx" || TBContext.DQInfo.ToLower() == "dqshengzhou" || TBContext.DQInfo.ToLower() == "dqtaishun"|| TBContext.DQInfo.ToLower() == "dqtongxiang")
                {
                    // For these regions an XMType 1 list without JingJiBiao reads 接口版本 from
                    // 建设项目信息表; "2.0" gets one check area and anything else, an empty version
                    // included, gets the other.
                    if (xmlNode == null && TBContext.ProjectFileInfo.CurrentProject.XMType == "1")
                    {
                        try
                        {
                            xmlNode = xmlDoc.SelectSingleNode("浙江省建设工程计价成果文件数据标准/建设项目信息表");
                            if (xmlNode != null)
                            {
                                Version = xmlNode.Attributes["接口版本"].Value.ToString();
                            }

                        }
                        catch (Exception ex)
                        {
                            Version = "";
                        }
                        if (Version == "2.0")
                        {
                            TBContext.BasicDB.XSDCheckArea = "183";
                        }
                        else
                        {
                            TBContext.BasicDB.XSDCheckArea = "64";
                        }
                    }
                }
                // DQHuZhou building lists outside the 商务标投 format use the same lookup and the same
                // pair of values.
                if (TBContext.ProjectFileInfo.GetProjectInforEx("清单格式") != "商务标投" && DQInfo == "DQHuZhou" && xmlNode == null && TBContext.ProjectFileInfo.CurrentProject.XMType == "1")
                {
                    try
                    {
                        xmlNode = xmlDoc.SelectSingleNode("浙江省建设工程计价成果文件数据标准/建设项目信息表");
                        if (xmlNode != null)
                        {
                            Version = xmlNode.Attributes["接口版本"].Value.ToString();
                        }

                    }
                    catch (Exception ex)
                    {
                        Version = "";
                    }
                    if (Version == "2.0")
                    {
                        TBContext.BasicDB.XSDCheckArea = "183";
                    }
                    else
                    {
                        TBContext.BasicDB.XSDCheckArea = "64";
                    }
                }
                // DQLishui reads the version the same way whenever JingJiBiao is absent, whatever
                // the XMType, with its own pair of values.
                if(TBContext.DQInfo.ToLower() == "dqlishui" && xmlNode == null)
                {
                    try
                    {
                        xmlNode = xmlDoc.SelectSingleNode("浙江省建设工程计价成果文件数据标准/建设项目信息表");
                        if (xmlNode != null)
                        {
                            Version = xmlNode.Attributes["接口版本"].Value.ToString();
                        }

                    }
                    catch (Exception ex)
                    {
                        Version = "";
                    }
                    if (Version == "2.0")
                    {
                        TBContext.BasicDB.XSDCheckArea = "196";
                    }
                    else
                    {
                        TBContext.BasicDB.XSDCheckArea = "114";
                    }
                }
                if (TBContext.ProjectFileInfo.CurrentProject.XMType == "3" && TBContext.DQInfo.ToLower()== "dqpingyang" && TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "PYSLWFB")
                {
                    TBContext.BasicDB.XSDCheckArea = "280";
                }
                // All regions except MiriRix compare versions here. An empty stored tender
                // version skips the check, and a mismatch leaves the grid unchanged.
                if (DQInfo != "MiriRix")
                {
                    //招标清单版本号
                    string zbdyvesion = TBContext.ProjectFileInfo.GetProjectInforEx("招标清单版本");
                    if (!string.IsNullOrEmpty(zbdyvesion))
                    {
                        if (zbdyvesion != Version)
                        {
                            MsgBox.ShowWarning("招标清单版本号为" + zbdyvesion + "\r\n投标清单版本号为" + Version + "\r\n请导入和招标对应的投标清单！");
                            return;
                        }
                    }
                    // The check area then follows region and version. Each assignment below fires
                    // only for its named regions, so a region not listed under a version keeps the
                    // value set earlier. Example: DQAnJi with no interface version and XMType 2
                    // gets "0", with any other XMType "33"; DQChangXing gets "184" only for
                    // version 3.0.
                    if (DQInfo == "DQChangXing")
                    {
                        if (Version == "3.0")
                        {
                            TBContext.BasicDB.XSDCheckArea = "184";
                        }
                        else
                        {
                            TBContext.BasicDB.XSDCheckArea = "54";
                        }
                    }
                    else if (TBContext.DQInfo.ToLower() == "dqpingyang")
                    {
                        if (Version == "3.0")
                        {
                            TBContext.BasicDB.XSDCheckArea = "190";
                        }
                        else
                        {
                            TBContext.BasicDB.XSDCheckArea = "57";
                        }
                    }
                    else
                    {
                        if (Version == "2.0")
                        {
                            if (DQInfo == "DQShaoXing" || DQInfo == "DQYueCheng")
                            {
                                TBContext.BasicDB.XSDCheckArea = "55";
                            }
                            if (DQInfo == "DQAnJi" || DQInfo == "DQAnJiNew")
                            {
                                TBContext.BasicDB.XSDCheckArea = "68";
                            }
                        }
                        else if (Version == "2.1")
                        {
                            if (DQInfo == "00")
                            {
                                TBContext.BasicDB.XSDCheckArea = "56";
                            }
                            if ((DQInfo == "DQAnJi" || DQInfo == "DQAnJiNew"))
                            {
                                TBContext.BasicDB.XSDCheckArea = "89";
                            }
                        }
                        else if (Version == "3.0")
                        {
                            if (DQInfo == "DQAnJi" || DQInfo == "DQAnJiNew")
                            {
                                TBContext.BasicDB.XSDCheckArea = "186";
                            }
                            if (DQInfo == "DQPingYang")
                            {
                                TBContext.BasicDB.XSDCheckArea = "190";
                            }
                            if (DQInfo == "00" || DQInfo == "DQRuiAn" || DQInfo == "DQCangNan" )
                            {
                                TBContext.BasicDB.XSDCheckArea = "187";
                            }
                        }
                        else
                        {
                            if (DQInfo == "00" && !TBContext.ProjectFileInfo.CurrentProject.XMType.Equals("3"))
                            {
                                TBContext.BasicDB.XSDCheckArea = "8";
                            }
                            if (DQInfo == "00" && TBContext.ProjectFileInfo.CurrentProject.XMType.Equals("3"))
                            {
                                TBContext.BasicDB.XSDCheckArea = "56";
                            }
                            if (DQInfo == "DQShaoXing" || DQInfo == "DQYueCheng")
                            {
                                TBContext.BasicDB.XSDCheckArea = "9";
                            }
                            if (DQInfo == "DQAnJi" || DQInfo == "DQAnJiNew")
                            {
                                if (TBContext.ProjectFileInfo.CurrentProject.XMType != "2")
                                {
                                    TBContext.BasicDB.XSDCheckArea = "33";
                                }
                                else
                                {
                                    TBContext.BasicDB.XSDCheckArea = "0";
                                }
                            }
                        }
                    }
                }
                // Row source for building projects. In the listed regions a 商务标投 archive is read
                // from its bus root, giving a row with the prjname attribute and an empty number;
                // other lists read each 建设项目信息表. Remaining regions list every Zygcxx under
                // JingJiBiao/Dwgcxx with its Zygcbh and Zygcmc.
                if (TBContext.ProjectFileInfo.CurrentProject.XMType == "1")
                {

                    if (TBContext.DQInfo.ToLower() == "miririx" || TBContext.DQInfo.ToLower() == "dqsydaza" || TBContext.DQInfo.ToLower() == "dqlishui" || TBContext.DQInfo.ToLower() == "dqhuzhou"|| TBContext.DQInfo.ToLower() == "dqtaishun"|| TBContext.DQInfo.ToLower() == "dqxinchang" || TBContext.DQInfo.ToLower() == "dqshengzhou" || TBContext.DQInfo.ToLower() == "dqtongxiang" || TBContext.DQInfo.ToLower() == "dqzhuji")//NortaZa
                    {
                        if (TBContext.ProjectFileInfo.GetProjectInforEx("清单格式") == "商务标投")
                        {
                            // i is raised before each row, so XH starts at "1", the same first
                            // number the XMType 2 and 3 loops give by starting at 1 and raising
                            // afterwards.
                            var i = 0;
                            var xmlNodeList = xmlDoc.SelectNodes("bus");
                            foreach (XmlNode xn in xmlNodeList)
                            {
                                i++;
                                var dr = dt.NewRow();
                                dr["XH"] = i.ToString();
                                dr["BH"] = "";
                                dr["Name"] = xn.Attributes["prjname"].Value;
                                dt.Rows.Add(dr);
                            }
                        }
                        else
                        {
                            // Relabels the two grid columns for project-level rows; the designer
                            // names Column3 and Column4 stay the keys.
                            dgvList.Columns["Column3"].HeaderText = "项目编号";
                            dgvList.Columns["Column4"].HeaderText = "项目名称";
                            var i = 0;
                            var xmlNodeList = xmlDoc.SelectNodes("浙江省建设工程计价成果文件数据标准/建设项目信息表");
                            foreach (System.Xml.XmlNode xn in xmlNodeList)
                            {
                                i++;
                                var dr = dt.NewRow();
                                dr["XH"] = i.ToString();
                                dr["BH"] = xn.Attributes["项目编号"].Value;
                                dr["Name"] = xn.Attributes["项目名称"].Value;
                                dt.Rows.Add(dr);
                            }
                        }
                        
                    }
                    else
                    {
                        var i = 0;
                        System.Xml.XmlNodeList QDMXList = xmlDoc.SelectNodes("JingJiBiao/Dwgcxx/Zygcxx");
                        foreach (XmlNode xn in QDMXList)
                        {
                            i++;
                            var dr = dt.NewRow();
                            dr["XH"] = i.ToString();
                            dr["BH"] = xn.Attributes["Zygcbh"].Value;
                            dr["Name"] = xn.Attributes["Zygcmc"].Value;
                            dt.Rows.Add(dr);
                        }
                    }
                }
                // Highway lists: DQHuZhou outside HZGLGCSGSXF shows the JingJiBiao root itself;
                // HZGLGCSGSXF in any region, TSGLWFB under DQTaiShun and the named regions list
                // each Dxgcxx; everything else lists the children of Qdhz with Zc as number and
                // Kmmc as name.
                if (TBContext.ProjectFileInfo.CurrentProject.XMType == "2")
                {

                    dgvList.Columns["Column3"].HeaderText = "项目编号";
                    dgvList.Columns["Column4"].HeaderText = "项目名称";

                    var i = 1;
                    if (TBContext.DQInfo.ToLower() == "dqhuzhou"  && TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode != "HZGLGCSGSXF")
                    {
                        foreach (XmlNode xn in xmlDoc.SelectNodes("/JingJiBiao"))
                        {
                            var dr = dt.NewRow();
                            dr["XH"] = i;
                            dr["BH"] = xn.Attributes["Xmbh"].Value;
                            dr["Name"] = xn.Attributes["Xmmc"].Value;
                            dt.Rows.Add(dr);
                            i++;
                        }
                    }
                    else if (TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "HZGLGCSGSXF")
                    {
                        foreach (XmlNode xn in xmlDoc.SelectNodes("/JingJiBiao/Dxgcxx"))
                        {
                            var dr = dt.NewRow();
                            dr["XH"] = i;
                            dr["BH"] = xn.Attributes["Dxgcbh"].Value;
                            dr["Name"] = xn.Attributes["Dxgcmc"].Value;
                            dt.Rows.Add(dr);
                            i++;
                        }
                    }
                    else if (TBContext.DQInfo.ToLower() == "dqtaishun" && TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "TSGLWFB")
                    {
                        foreach (XmlNode xn in xmlDoc.SelectNodes("/JingJiBiao/Dxgcxx"))
                        {
                            var dr = dt.NewRow();
                            dr["XH"] = i;
                            dr["BH"] = xn.Attributes["Dxgcbh"].Value;
                            dr["Name"] = xn.Attributes["Dxgcmc"].Value;
                            dt.Rows.Add(dr);
                            i++;
                        }
                    }
                    else if (TBContext.DQInfo.Equals("00") || TBContext.DQInfo.Equals("DQCangNan") || TBContext.DQInfo.Equals("DQAnJi") || TBContext.DQInfo.Equals("DQAnJiNew"))
                    {
                        foreach (XmlNode xn in xmlDoc.SelectNodes("/JingJiBiao/Dxgcxx"))
                        {
                            var dr = dt.NewRow();
                            dr["XH"] = i;
                            dr["BH"] = xn.Attributes["Dxgcbh"].Value;
                            dr["Name"] = xn.Attributes["Dxgcmc"].Value;
                            dt.Rows.Add(dr);
                            i++;
                        }
                    }
                    else
                    {
                        foreach (XmlNode xn in xmlDoc.SelectSingleNode("/JingJiBiao/Qdhz").ChildNodes)
                        {
                            var dr = dt.NewRow();
                            dr["XH"] = i;
                            dr["BH"] = xn.Attributes["Zc"].Value;
                            dr["Name"] = xn.Attributes["Kmmc"].Value;
                            dt.Rows.Add(dr);
                            i++;
                        }


                    }


                }
                //水利项目与浙江省略有不同
                if (TBContext.ProjectFileInfo.CurrentProject.XMType == "3")
                {
                    // XMType 3 lists come in three shapes: 水利项目信息表 under 浙江省水利工程建设项目 for these
                    // regions, QdBt items with Xmbm and Mc for DQCangNan, and the JingJiBiao root
                    // with Gcbh and Gcmc elsewhere.
                    dgvList.Columns["Column3"].HeaderText = "项目编号";
                    dgvList.Columns["Column4"].HeaderText = "项目名称";
                    var i = 1;
                    if (TBContext.DQInfo.ToLower() == "miririx" || TBContext.DQInfo.ToLower() == "dqtaishun" || TBContext.DQInfo.Equals("00") || TBContext.DQInfo.ToLower() == "dqpingyang")
                    {
                        foreach (XmlNode xn in xmlDoc.SelectNodes("浙江省水利工程建设项目/水利项目信息表"))
                        {
                            var dr = dt.NewRow();
                            dr["XH"] = i;
                            dr["BH"] = xn.Attributes["项目编号"].Value;
                            dr["Name"] = xn.Attributes["项目名称"].Value;
                            dt.Rows.Add(dr);
                            i++;
                        }
                    }
                    else if (TBContext.DQInfo.Equals("DQCangNan"))
                    {
                        foreach (System.Xml.XmlNode xn in xmlDoc.SelectNodes("JingJiBiao/Gcxx/Qdxm/QdBt"))
                        {
                            var dr = dt.NewRow();
                            dr["XH"] = i;
                            dr["BH"] = xn.Attributes["Xmbm"].Value;
                            dr["Name"] = xn.Attributes["Mc"].Value;
                            dt.Rows.Add(dr);
                            i++;
                        }
                    }
                    else
                    {
                        foreach (System.Xml.XmlNode xn in xmlDoc.SelectNodes("JingJiBiao"))
                        {
                            var dr = dt.NewRow();
                            dr["XH"] = i;
                            dr["BH"] = xn.Attributes["Gcbh"].Value;
                            dr["Name"] = xn.Attributes["Gcmc"].Value;
                            dt.Rows.Add(dr);
                            i++;
                        }
                    }
                }
                // With automatic columns off, binding dt fills only the grid's predefined columns
                // instead of adding one per table column.
                dgvList.AutoGenerateColumns = false;

                this.dgvList.DataSource = dt;

                dgvList.ClearSelection();
            }
            catch (Exception ex)
            {
                Log.Error("接受清单出错", ex);
                MsgBox.ShowError("请导入正确清单:" + ex.Message);
            }

        }

        /// <summary>
        /// Reads a list's project number and name into a two-column Key/Value view: row 0 is Gcbh,
        /// row 1 is Gcmc. The source node and attribute names depend on QDType; when the node is
        /// absent or QDType is none of the three, the view comes back empty.
        /// </summary>
        protected  DataView GetProjectInfo(string filePath,string QDType)
        {
            // The collection initializer adds two string columns named Key and Value; the view
            // wraps that new table.
            DataView dv2 = new System.Data.DataTable()
            {
               Columns = { "Key", "Value" }
             }.DefaultView;
            System.Data.DataRow dr;
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.Load(filePath);

            XmlNode xn = null;
            switch (QDType)
            {
                case "水利":
                    xn = xmlDoc.SelectSingleNode("/浙江省水利工程建设项目/水利项目信息表");
                    if (xn != null)
                    {
                        dr = dv2.Table.NewRow();
                        dr["Key"] = "Gcbh";
                        dr["Value"] = xn.Attributes["项目编号"].Value;
                        dv2.Table.Rows.Add(dr);
                        dr = dv2.Table.NewRow();
                        dr["Key"] = "Gcmc";
                        dr["Value"] = xn.Attributes["项目名称"].Value;
                        dv2.Table.Rows.Add(dr);
                        dv2.Table.AcceptChanges();
                    }
                    return dv2;

                case "房建":
                    xn = xmlDoc.SelectSingleNode("/浙江省建设工程计价成果文件数据标准/建设项目信息表");
                    if (xn != null)
                    {
                        dr = dv2.Table.NewRow();
                        dr["Key"] = "Gcbh";
                        dr["Value"] = xn.Attributes["项目编号"].Value;
                        dv2.Table.Rows.Add(dr);
                        dr = dv2.Table.NewRow();
                        dr["Key"] = "Gcmc";
                        dr["Value"] = xn.Attributes["项目名称"].Value;
                        dv2.Table.Rows.Add(dr);
                        dv2.Table.AcceptChanges();
                    }
                    return dv2;  
                case "公路":
                    xn = xmlDoc.SelectSingleNode("/JingJiBiao");
                    if (xn != null)
                    {
                        dr = dv2.Table.NewRow();
                        dr["Key"] = "Gcbh";
                        dr["Value"] = xn.Attributes["Xmbh"].Value;
                        dv2.Table.Rows.Add(dr);
                        dr = dv2.Table.NewRow();
                        dr["Key"] = "Gcmc";
                        dr["Value"] = xn.Attributes["Xmmc"].Value;
                        dv2.Table.Rows.Add(dr);
                        dv2.Table.AcceptChanges();
                    }
                    return dv2;
            }
            return dv2;

        }
        /// <summary>
        /// Appends one list's rows to the caller's shared table rather than building a new one,
        /// then rebinds the grid. XH holds the list type and FileName a counter that restarts at 1
        /// for each file. Example: a 水利 list with two info nodes then a 房建 list with one gives
        /// (水利,1), (水利,2), (房建,1). Rows are added only for XMType 3, and errors are swallowed.
        /// </summary>
        protected  void InitDataGrid2(string filePath, string QDType, System.Data.DataTable dt)
        {
            if (!File.Exists(filePath))
            {
                this.dgvList.DataSource = null;
                dgvList.ClearSelection();
                return;
            }

            try
            {

                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.Load(filePath);
                var xmlNode = xmlDoc.SelectSingleNode("JingJiBiao");
                string Version = "";
                try
                {
                    Version = xmlNode.Attributes["InterfaceVersion"].Value.ToString();
                }
                catch (Exception ex)
                {
                    Version = "";
                }
                // A recorded tender version must match this file's InterfaceVersion; a mismatch
                // warns and returns before any row is added, and an empty recorded version skips
                // the test.
                string zbdyvesion = TBContext.ProjectFileInfo.GetProjectInforEx("招标清单版本");
                if (!string.IsNullOrEmpty(zbdyvesion))
                {
                    if (zbdyvesion != Version)
                    {
                        MsgBox.ShowWarning("请导入和招标对应的清单！！！");
                        return;
                    }
                }

                if (TBContext.ProjectFileInfo.CurrentProject.XMType == "3")
                {

                    int i = 1;
                    dgvList.Columns["Column3"].HeaderText = "项目编号";
                    dgvList.Columns["Column4"].HeaderText = "项目名称";
                    switch (QDType)
                    {
                        case "水利":
                            foreach (XmlNode xn in xmlDoc.SelectNodes("/浙江省水利工程建设项目/水利项目信息表"))
                            {
                                System.Data.DataRow dr = dt.NewRow();
                                dr["XH"] = "水利";
                                dr["FileName"] = i;
                                dr["BH"] = xn.Attributes["项目编号"].Value;
                                dr["Name"] = xn.Attributes["项目名称"].Value;
                                dt.Rows.Add(dr);
                                i++;
                            }
                            break;
                        case "房建":
                            foreach (XmlNode xn in xmlDoc.SelectNodes("浙江省建设工程计价成果文件数据标准/建设项目信息表"))
                            {
                                System.Data.DataRow dr = dt.NewRow();
                                dr["XH"] = "房建";
                                dr["FileName"] = i;
                                dr["BH"] = xn.Attributes["项目编号"].Value;
                                dr["Name"] = xn.Attributes["项目名称"].Value;
                                dt.Rows.Add(dr);
                                i++;
                            }
                            break;
                        case "公路":
                            foreach (XmlNode xn in xmlDoc.SelectNodes("/JingJiBiao/Dxgcxx"))
                            {
                                System.Data.DataRow dr = dt.NewRow();
                                dr["XH"] = "公路";
                                dr["FileName"] = i;
                                dr["BH"] = xn.Attributes["Dxgcbh"].Value;
                                dr["Name"] = xn.Attributes["Dxgcmc"].Value;
                                dt.Rows.Add(dr);
                                i++;
                            }
                            break;
                    }
                }
                dgvList.AutoGenerateColumns = false;

                this.dgvList.DataSource = dt;

                dgvList.ClearSelection();
            }
            catch { }

        }
        /// <summary>
        /// Rebuilds the grid from the stored summary (HuiZongBiao) without opening the individual
        /// lists, using the Gcbh and Gcmc that toolAdd_Click copied into each HuiZongBiaoMx.
        /// Entries whose Gclx is not 水利, 房建 or 公路 are skipped without consuming a number. Rows
        /// appear only for XMType 3, and errors are swallowed.
        /// </summary>
        protected void InitDataGridHZ(string filePath)
        {
            if (!File.Exists(filePath))
            {
                this.dgvList.DataSource = null;
                dgvList.ClearSelection();
                return;
            }

            try
            {
                System.Data.DataTable dt = new System.Data.DataTable("List");
                dt.Columns.Add(new System.Data.DataColumn("XH"));
                dt.Columns.Add(new System.Data.DataColumn("FileName"));
                dt.Columns.Add(new System.Data.DataColumn("BH"));
                dt.Columns.Add(new System.Data.DataColumn("Name"));

                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.Load(filePath);



                System.Xml.XmlNodeList QDMXList = xmlDoc.SelectNodes("/HuiZongBiao/HuiZongBiaoMx");




                if (TBContext.ProjectFileInfo.CurrentProject.XMType == "3")
                {

                    int i = 1;
                    dgvList.Columns["Column3"].HeaderText = "项目编号";
                    dgvList.Columns["Column4"].HeaderText = "项目名称";
                    foreach (XmlNode xn in QDMXList)
                    {
                        if (xn.Attributes["Gclx"].Value == "水利")
                        {

                            System.Data.DataRow dr = dt.NewRow();
                            dr["XH"] = "水利";
                            dr["FileName"] = i;
                            dr["BH"] = xn.Attributes["Gcbh"].Value;
                            dr["Name"] = xn.Attributes["Gcmc"].Value;
                            dt.Rows.Add(dr);
                            i++;
                        }
                        else if (xn.Attributes["Gclx"].Value == "房建")
                        {
                            System.Data.DataRow dr = dt.NewRow();
                            dr["XH"] = "房建";
                            dr["FileName"] = i;
                            dr["BH"] = xn.Attributes["Gcbh"].Value;
                            dr["Name"] = xn.Attributes["Gcmc"].Value;
                            dt.Rows.Add(dr);
                            i++;
                        }
                        else if (xn.Attributes["Gclx"].Value == "公路")
                        {
                            System.Data.DataRow dr = dt.NewRow();
                            dr["XH"] = "公路";
                            dr["FileName"] = i;
                            dr["BH"] = xn.Attributes["Gcbh"].Value;
                            dr["Name"] = xn.Attributes["Gcmc"].Value;
                            dt.Rows.Add(dr);
                            i++;
                        }
                    }
                }
                dgvList.AutoGenerateColumns = false;

                this.dgvList.DataSource = dt;

                dgvList.ClearSelection();
            }
            catch { }

        }

        #endregion
        #region PDF转换函数
        /// <summary>
        /// 转换成PDF格式
        /// </summary>
        public override void ConvertToPDF()
        {

            // Three routes: 商务标投 archives reopen the PDF attached at import, the named regions
            // convert here through the reflected converter, and every other region uses the base
            // form's conversion.
            if (TBContext.ProjectFileInfo.GetProjectInforEx("清单格式") == "商务标投")
            {
                TBContext.FireDoProcess("开始转PDF", 30);
                basePdf2.OpenFile(TBContext.ProjectFileInfo.GetPDFFile(OpenNodeName, FileCatalog), true);
                TBContext.FireDoProcess("", 100);
            }
          
            else if (DQInfo == "DQAnJi" || DQInfo == "DQAnJiNew" || DQInfo == "DQYueQing" || DQInfo == "DQPingYang" || DQInfo == "DQTongXiang")
            {
                string str1 = Application.StartupPath + "\\" + TBContext.Area + "\\清单\\ElvaLio.dll";
                if (!System.IO.File.Exists(str1))
                {
                    MsgBox.ShowError("转换PDF处理程序不存在!");
                    return;
                }
                // Both the stored list (type 0) and the local file behind filePath must exist; the
                // converter reads the local file.
                if (base.TBContext.ProjectFileInfo.GetFileBinary(base.OpenNodeName, base.FileCatalog, 0, "0") == null)
                {
                    MsgBox.ShowWarning("未传入清单文件，无法生成!");
                    return;
                }
                if (!File.Exists(filePath))
                {
                    MsgBox.ShowWarning("未传入清单文件，无法生成!");
                    return;
                }

                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.Load(filePath);
                string Version = "";
                XmlNode xmlNode;
                xmlNode = xmlDoc.SelectSingleNode("JingJiBiao");
                try
                {
                    Version = xmlNode.Attributes["InterfaceVersion"].Value.ToString();
                }
                catch (Exception ex)
                {
                    Version = "";
                }

                // The check area is chosen again from version and region, for XSDCheckQD further
                // down.
                if (Version == "2.0")
                {
                    if (DQInfo == "DQShaoXing" || DQInfo == "DQYueCheng")
                    {
                        TBContext.BasicDB.XSDCheckArea = "55";
                    }
                    if (DQInfo == "DQAnJi" || DQInfo == "DQAnJiNew")
                    {
                        TBContext.BasicDB.XSDCheckArea = "68";
                    }
                }
                else if (Version == "2.1")
                {
                    if (DQInfo == "00")
                    {
                        TBContext.BasicDB.XSDCheckArea = "56";
                    }

                    if (DQInfo == "DQAnJi" || DQInfo == "DQAnJiNew")
                    {
                        TBContext.BasicDB.XSDCheckArea = "89";
                    }
                }
                else if (Version == "3.0")
                {
                    if (DQInfo == "DQAnJi" || DQInfo == "DQAnJiNew")
                    {
                        TBContext.BasicDB.XSDCheckArea = "186";
                    }
                }
                else
                {
                    if (DQInfo == "00" && !TBContext.ProjectFileInfo.CurrentProject.XMType.Equals("3"))
                    {
                        TBContext.BasicDB.XSDCheckArea = "8";
                    }
                    if (DQInfo == "00" && TBContext.ProjectFileInfo.CurrentProject.XMType.Equals("3"))
                    {
                        TBContext.BasicDB.XSDCheckArea = "56";
                    }
                    if (this.DQInfo.ToLower() == "dqpingyang" && TBContext.ProjectFileInfo.CurrentProject.XMType.Equals("3")
                        && TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "PYSLWFB")
                    {
                        TBContext.BasicDB.XSDCheckArea = "280";
                    }
                    if (DQInfo == "DQShaoXing" || DQInfo == "DQYueCheng")
                    {
                        TBContext.BasicDB.XSDCheckArea = "9";
                    }
                    if (DQInfo == "DQAnJi" || DQInfo == "DQAnJiNew")
                    {
                        if (TBContext.ProjectFileInfo.CurrentProject.XMType != "2")
                        {
                            TBContext.BasicDB.XSDCheckArea = "33";
                        }
                        else
                        {
                            TBContext.BasicDB.XSDCheckArea = "0";
                        }
                    }
                    if (this.DQInfo == "DQTongXiang")
                    {
                        try
                        {
                            xmlNode = xmlDoc.SelectSingleNode("浙江省建设工程计价成果文件数据标准/建设项目信息表");
                            if (xmlNode != null)
                            {
                                Version = xmlNode.Attributes["接口版本"].Value.ToString();
                            }

                        }
                        catch (Exception ex)
                        {
                            Version = "";
                        }
                        if (Version == "2.0")
                        {
                            TBContext.BasicDB.XSDCheckArea = "183";
                        }
                        else
                        {
                            TBContext.BasicDB.XSDCheckArea = "64";
                        }

                    }
                }

                try
                {

                    string OutPDF = TBContext.GetTemplatePath() + "\\tmp\\" + OpenNodeName + ".pdf";
                    // The converter is loaded from the area's 清单 folder and created by reflection.
                    // Its convertProcess event is bound to this form's public QDConvertProcess,
                    // found by name on the runtime type, so progress reported by the converter
                    // reaches the form.
                    System.Type outerType = System.Reflection.Assembly.LoadFile(str1).GetType("ElvaLio.TELLANOCreate");
                    object tellaNoCreate = Activator.CreateInstance(outerType);

                    System.Reflection.EventInfo evt = outerType.GetEvent("convertProcess");
                    System.Reflection.MethodInfo mi = GetType().GetMethod("QDConvertProcess");
                    System.Delegate handler = System.Delegate.CreateDelegate(evt.EventHandlerType, this, mi);
                    evt.AddEventHandler(tellaNoCreate, handler);



                    TBContext.FireDoProcess("检查清单", 20);
                    System.GC.Collect();
                    System.Threading.Thread.Sleep(1000);
                    System.GC.Collect();
                    // A failed schema check returns without converting.
                    if (!XSDCheckQD(filePath))
                    {
                        return;
                    }
                    System.GC.Collect();
                    System.Threading.Thread.Sleep(1000);
                    System.GC.Collect();
                    TBContext.FireDoProcess("开始转PDF", 30);
                    startPos = 20;
                    Percent = 80;

                    if (TBContext.DQInfo == "00")
                    {

                        Choose ns = new Choose();
                        ns.ShowDialog();
                        System.Reflection.PropertyInfo prop = outerType.GetProperty("GenZHQDFX");
                        if (prop != null)
                        {
                            bool flagFX = ns.QDFXB;
                            prop.SetValue(tellaNoCreate, flagFX, null);
                        }
                        System.Reflection.PropertyInfo prop2 = outerType.GetProperty("GenJSB");
                        if (prop2 != null)
                        {
                            bool flagJSB = ns.QDJSB;
                            prop2.SetValue(tellaNoCreate, flagJSB, null);
                        }

                    }
                    // Outside the PYSLWFB template, DQPingYang asks whether to print the
                    // 综合单价工料机分析表 and passes the answer through GenZHQDFX, set only if the
                    // converter type has that property.
                    if(DQInfo== "DQPingYang" && base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode !="PYSLWFB")
                    {
                        System.Reflection.PropertyInfo prop = outerType.GetProperty("GenZHQDFX");
                        if (prop != null)
                        {
                            bool flagSglrgclfxb;
                            if (MsgBox.ShowQuestionYesNo("是否需要打印综合单价工料机分析表?"))
                            {
                                flagSglrgclfxb = true;
                            }
                            else
                            {
                                flagSglrgclfxb = false;
                            }
                            prop.SetValue(tellaNoCreate, flagSglrgclfxb, null);
                        }

                    }
                    // Prefers the eight-string ConvertTELLANO that also takes XMType, BiaoDuanType
                    // and AreaName; when that overload is absent it falls back to a five-argument
                    // call. Cover and 总说明 PDFs (types 103 and 104) are loaded first if not yet
                    // set.
                    System.Reflection.MethodInfo functionDlg = outerType.GetMethod("ConvertTELLANO", new System.Type[] { typeof(string), typeof(string), typeof(string), typeof(string), typeof(string), typeof(string), typeof(string), typeof(string) });
                    if (functionDlg != null)
                    {
                        if (SMPDFFile == "")
                        {
                            SMPDFFile = TBContext.ProjectFileInfo.GetPDFFile("清单总说明", FileCatalog, "104");
                        }
                        if (CoverPDFFile == "")
                        {
                            CoverPDFFile = TBContext.ProjectFileInfo.GetPDFFile("清单封面", FileCatalog, "103");
                        }
                        functionDlg.Invoke(tellaNoCreate, new object[] { "TB", filePath, SMPDFFile, CoverPDFFile, OutPDF, TBContext.ProjectFileInfo.CurrentProject.XMType.ToString(), TBContext.ProjectFileInfo.CurrentProject.BiaoDuanType, TBContext.ProjectFileInfo.CurrentProject.AreaName });
                    }
                    else
                    {
                        functionDlg = outerType.GetMethod("ConvertTELLANO");
                        functionDlg.Invoke(tellaNoCreate, new object[] { "TB", filePath, SMPDFFile, CoverPDFFile, OutPDF });


                    }

                    // After conversion the PDF is shown, stored as the generated PDF, and the
                    // source list is stored again as 投标原始清单 (type 330). A leftover 123.mdb under
                    // temp is removed.
                    basePdf2.OpenFile(OutPDF, true);
                    TBContext.ProjectFileInfo.SavePDF(OpenNodeName, FileCatalog, OutPDF);
                    TBContext.ProjectFileInfo.InsertFiles("投标原始清单.xml", "投标原始清单", File.ReadAllBytes(filePath), "330", "0", FileCatalog, "", 0);
                    string sdbfile = TBContext.GetTemplatePath() + "\\temp\\123.mdb";
                    if (File.Exists(sdbfile))
                    {
                        File.Delete(sdbfile);
                    }

                    basePdf2.OpenFile(OutPDF, true);
                    TBContext.FireDoProcess("", 100);


                }
                catch (Exception ex)
                {
                    // Reflection's Invoke wraps a converter exception in
                    // TargetInvocationException, so the inner message, when present, is the one
                    // shown.
                    TBContext.FireDoProcess("", 100);
                    Log.Error("工程量清单转换失败:", ex);
                    if (ex.InnerException != null)
                    {
                        MsgBox.ShowError("转换失败:" + ex.InnerException.Message);
                    }
                    else
                    {
                        MsgBox.ShowError("转换失败:" + ex.Message);
                    }
                }
            }
            else
            {
                base.ConvertToPDF();
            }
        }
        /// <summary>
        /// 加载时的操作
        /// </summary>
        public override void ShowLoad()
        {
            // Custom layout for these regions; all others fall through to base.ShowLoad at the
            // end.
            if (TBContext.DQInfo == "00" || TBContext.DQInfo == "DQAnJi" || TBContext.DQInfo == "DQAnJiNew" || TBContext.DQInfo == "DQPingYang" || TBContext.DQInfo == "DQYueQing" || TBContext.DQInfo == "DQSydaZa" || TBContext.DQInfo == "DQHuZhou")
            {
                if (TBContext.DQInfo == "00")
                {
                    toolStripLabel1.Text = "请投标单位在电子版投标文件的投标清单封面上清晰的体现各类签章！";
                    tabPageCover.Text = "新增清单封面文件";
                }


                if (TBContext.DQInfo == "DQHuZhou")
                {


                    // DQHuZhou drops the cover tab and, unless the template is HZJTYH or
                    // HZGLSXFTYFB, the 总说明 tab.
                    tabUploadQD.TabPages.Remove(tabPageCover);
                  
                    if (!TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode.Equals("HZJTYH")  &&! TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode.Equals("HZGLSXFTYFB"))
                    {
                        tabUploadQD.TabPages.Remove(tabZongSM);
                    }
                    // XMType 3 outside HZSLFB gets two extra pages for the 单价计算表 and 工程量清单单价组合表
                    // PDFs. The generate tab is removed and added back after them, so it stays
                    // last, the tab selected below when a generated PDF exists.
                    if (TBContext.ProjectFileInfo.CurrentProject.XMType == "3" && TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode != "HZSLFB")
                    {
                        

                        TabPage FbbjXmlPage = new TabPage();
                        FbbjXmlPage.Text = "单价计算表";
                        tabUploadQD.Controls.Remove(tabGenerateQD);
                        tabUploadQD.Controls.Add(FbbjXmlPage);
                        TabPage FbbjpdfPage = new TabPage();
                        FbbjpdfPage.Text = "工程量清单单价组合表";

                        tabUploadQD.Controls.Add(FbbjpdfPage);
                        tabUploadQD.Controls.Add(tabGenerateQD);

                        // Each page hosts a QDExcelIn wired to this form and catalog, showing its
                        // stored PDF (type 907 or 908) when the file exists. toolBtnSCQD_Click
                        // refuses to convert until both PDFs are stored.
                        QDExcelIn fbbjxmlExcelIn = new QDExcelIn();
                        fbbjxmlExcelIn.TBContext = TBContext;
                        fbbjxmlExcelIn.FileCatalog = FileCatalog;
                        fbbjxmlExcelIn.frmXMLQD = this;
                        fbbjxmlExcelIn.Dock = DockStyle.Fill;
                        FbbjXmlPage.Controls.Add(fbbjxmlExcelIn);
                        fbbjxmlExcelIn.basePdfWord.InitSubCtl("1");
                        fbbjxmlExcelIn.TBDJJSB = "单价计算表";
                        fbbjxmlExcelIn.DJJSB = TBContext.ProjectFileInfo.GetPDFFile("单价计算表", FileCatalog, "907");
                        if (File.Exists(fbbjxmlExcelIn.DJJSB))
                        {
                            fbbjxmlExcelIn.basePdfWord.OpenFile(fbbjxmlExcelIn.DJJSB, false);
                        }
                        QDExcelIn fbbjpdfExcelIn = new QDExcelIn();
                        fbbjpdfExcelIn.TBContext = TBContext;
                        fbbjpdfExcelIn.FileCatalog = FileCatalog;
                        fbbjpdfExcelIn.frmXMLQD = this;
                        fbbjpdfExcelIn.Dock = DockStyle.Fill;
                        FbbjpdfPage.Controls.Add(fbbjpdfExcelIn);
                        fbbjxmlExcelIn.basePdfWord.InitSubCtl("1");
                        fbbjpdfExcelIn.TBGCLQDDJZHB = "工程量清单单价组合表";
                        fbbjpdfExcelIn.GCLQDDJZHB = TBContext.ProjectFileInfo.GetPDFFile("工程量清单单价组合表", FileCatalog, "908");
                        if (File.Exists(fbbjpdfExcelIn.GCLQDDJZHB))
                        {
                            fbbjpdfExcelIn.basePdfWord.OpenFile(fbbjpdfExcelIn.GCLQDDJZHB, false);
                        }
                    }
                    // The summary view relabels Column1 and shows the FileName column, whose
                    // tables from InitDataGrid2 and InitDataGridHZ carry a per-list counter in a
                    // FileName field.
                    if (TBContext.DQInfo.ToLower() == "dqhuzhou" && TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "HZSLFB")
                    {
                        Column1.HeaderText = "清单类别";
                        FileName.HeaderText = "序号";
                        FileName.Visible = true;
                    }
                }
                if (TBContext.DQInfo.ToLower() == "dqsydaza")
                {
                    tabUploadQD.TabPages.Remove(tabPageCover);
                    tabUploadQD.TabPages.Remove(tabZongSM);
                }
                if (TBContext.DQInfo.ToLower() == "dqpingyang")
                {
                    tabUploadQD.TabPages.Remove(tabPageCover);
                }
               
                // Tab changes above also apply in the designer; loading stored files does not.
                if (this.DesignMode)
                    return;
                // An existing generated PDF selects the last tab and shows it there.
                string pdfPath = TBContext.ProjectFileInfo.GetPDFFile(OpenNodeName, FileCatalog);
                if (!string.IsNullOrEmpty(pdfPath))
                {
                    tabUploadQD.SelectedIndex = tabUploadQD.TabPages.Count - 1;
                    basePdf2.ShowFile(pdfPath, true);
                }
                // Cover (type 103) and 总说明 (type 104) paths are kept in CoverPDFFile and
                // SMPDFFile, which the conversions pass on to the converter.
                CoverPDFFile = TBContext.ProjectFileInfo.GetPDFFile("清单封面", FileCatalog, "103");
                if (File.Exists(CoverPDFFile))
                {
                    basePdfCover.ShowFile(CoverPDFFile, false);
                }
                SMPDFFile = TBContext.ProjectFileInfo.GetPDFFile("清单总说明", FileCatalog, "104");
                if (File.Exists(SMPDFFile))
                {
                    basePdf1.ShowFile(SMPDFFile, false);
                }



                // HZSLFB fills the grid from the stored summary (type 2000); other templates use
                // the list stored under the open node (type 0).
                if (TBContext.DQInfo.ToLower() == "dqhuzhou" && TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "HZSLFB")
                {
                    string filepathHZ = TBContext.ProjectFileInfo.GetFile("投标工程量清单汇总表.xml", FileCatalog, "2000");
                    if (File.Exists(filepathHZ))
                    {
                        InitDataGridHZ(filepathHZ);
                    }
                }
                else
                {



                    string txtPath = TBContext.ProjectFileInfo.GetFile(OpenNodeName, FileCatalog, "0");
                    if (File.Exists(txtPath))
                    {
                        
                        // A 商务标投 archive is unpacked again into tmp\清单 so the grid can read its
                        // BusConf.xml; other lists set filePath so a later conversion finds them.
                        if (TBContext.ProjectFileInfo.GetProjectInforEx("清单格式") == "商务标投")
                        { 
                            string path = TBContext.GetTemplatePath() + "\\tmp\\" + "清单";
                            if(File.Exists(path))
                            {
                                File.Delete(path);
                            }
                           
                            IntPtr result = Marshal.StringToHGlobalAnsi(txtPath);
                            IntPtr path1 = Marshal.StringToHGlobalAnsi(path);
                            try
                            {
                                var str = Unpack(result, path1);
                            }
                            catch (Exception ex)
                            {
                                MsgBox.ShowError("文件存在问题请重新导入！");
                                throw ex;
                            }

                            string BusConf = path + "\\BusConf.xml";
                            InitDataGrid(BusConf);
                        }
                        else
                        {
                            filePath = txtPath;
                            InitDataGrid(filePath);
                        }


                    }

                }
                // Returning here keeps base.ShowLoad from running for these regions.
                InitExcelQDPanel();
                return;
            }

            base.ShowLoad();
        }

        protected override void toolBtnSCQD_Click(object sender, EventArgs e)
        {
            // The button is disabled at once; the early returns and the finally blocks below
            // re-enable it.
            toolBtnSCQD.Enabled = false;
            #region  单项目投标汇总表
            // Summary route for HZSLFB: the summary and every list it names are written back from
            // storage to tmp, converted one by one, packed into a compressed copy stored as type
            // 3000, and their PDFs merged into one output.
            if (TBContext.DQInfo.ToLower() == "dqhuzhou" && TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "HZSLFB")
            {
                string str1 = Application.StartupPath + "\\" + TBContext.Area + "\\清单\\ElvaLio.dll";
                if (!File.Exists(str1))
                {
                    MsgBox.ShowError("转换PDF处理程序不存在!");
                    toolBtnSCQD.Enabled = true;
                    return;
                }

                TBContext.FireInitProcessBar("转换工程量清单", 0, 100, TorveRex.Bizlogic.ProcessEventArgs.SowType.MultipleStep);
                try
                {
                    string temppath = TBContext.GetTemplatePath();
                    string outputPath = TBContext.GetTemplatePath() + "\\tmp\\" + OpenNodeName + ".pdf";
                    string logString = "";

                    long sTick = ComFunction.GetStartTick();
                    TBContext.FireDoProcess("开始转PDF", 30);

                    string srcpath0 = TBContext.GetTemplatePath() + "\\tmp\\投标工程量清单汇总表.xml";
                    string outpath0 = TBContext.GetTemplatePath() + "\\tmp\\投标工程量清单汇总表.pdf";

                    // The summary (type 2000) must exist. Returning inside the try still runs the
                    // finally, which ends the progress bar and re-enables the button.
                    byte[] buff0 = TBContext.ProjectFileInfo.GetFileByFileType("2000");
                    if (buff0 == null)
                    {
                        MsgBox.ShowInformation("请先导入投标清单！");
                        toolBtnSCQD.Enabled = true;
                        return;
                    }
                    ArrayList AllFiles = new ArrayList();
                    AllFiles.Add(srcpath0);
                    if (File.Exists(srcpath0))
                        File.Delete(srcpath0);
                    File.WriteAllBytes(srcpath0, buff0);
                    XmlDocument subMainXML = new XmlDocument();
                    subMainXML.Load(srcpath0);
                    System.Xml.XmlNodeList QDMXListHZ = subMainXML.SelectNodes("/HuiZongBiao/HuiZongBiaoMx");
                    // The summary converts with type "汇总表", which ConvertXML2PDF_HZ maps to
                    // typeValue "0".
                    ConvertXML2PDF_HZ(srcpath0, outpath0, "汇总表");
                    foreach (XmlNode xn in QDMXListHZ)

                    {
                        // Each list comes back from storage as type 2000 plus Xh under its
                        // recorded XmlName, with any folder part stripped. Example: XmlName
                        // "a.xml" is written to tmp\a.xml and converted to tmp\a.pdf, since
                        // everything after the last dot is replaced by pdf.
                        string srcpath1 = TBContext.GetTemplatePath() + "\\tmp\\" + Path.GetFileName(xn.Attributes["XmlName"].Value);
                        string outpath1 = srcpath1.Substring(0, srcpath1.LastIndexOf(".") + 1) + "pdf";
                        byte[] buff1 = TBContext.ProjectFileInfo.GetFileByFileType((2000 + int.Parse(xn.Attributes["Xh"].Value)).ToString());

                        if (File.Exists(srcpath1))
                            File.Delete(srcpath1);
                        File.WriteAllBytes(srcpath1, buff1);
                        AllFiles.Add(srcpath1);
                        ConvertXML2PDF_HZ(srcpath1, outpath1, xn.Attributes["Gclx"].Value);

                    }

                    // The summary and all list files are zipped into tmp\投标清单.zip, then wrapped as
                    // Base64 text in a JingJiBiao element marked DataType="Zip" and stored as
                    // 投标压缩清单, type 3000.
                    new ZipFile().MakeZipFile(TBContext.GetTemplatePath() + "\\tmp", AllFiles.ToArray(typeof(string)) as string[], TBContext.GetTemplatePath() + "\\tmp\\投标清单.zip", 5, "", "", true, false);



                    FileStream fs = new FileStream(TBContext.GetTemplatePath() + "\\tmp\\投标清单.zip", FileMode.Open);
                    byte[] byData = new BinaryReader(fs).ReadBytes((int)fs.Length);
                    fs.Close();

                    string base64String = Convert.ToBase64String(byData);

                    XmlDocument xd = new XmlDocument();
                    XmlNode xo = xd.CreateProcessingInstruction("xml", "version=\"1.0\" encoding=\"UTF-8\"");
                    xo = xd.InsertBefore(xo, xd.ChildNodes[0]);

                    XmlElement xe1 = xd.CreateElement("JingJiBiao");
                    xe1.Attributes.Append(CreateAttrib(xd, "DataType", "Zip"));
                    xe1.InnerText = base64String;
                    xd.AppendChild(xe1);


                    xd.Save(TBContext.GetTemplatePath() + "\\tmp\\投标压缩清单.xml");

                    TBContext.ProjectFileInfo.SaveFile("投标压缩清单", FileCatalog, TBContext.GetTemplatePath() + "\\tmp\\投标压缩清单.xml", "3000");



                    //合并方案
                    int index = 0;
                    // The merge description lists the summary PDF first, then each list's PDF in
                    // summary order, with the XML name as bname. Example: XmlName "a.xml" maps to
                    // tmp\a.pdf, the file the conversion loop wrote.
                    string FileInfo = "<files>" + "<file id='" + index.ToString() + "' bname='投标工程量清单汇总表.xml'>" + outpath0 + "</file>";
                    foreach (XmlNode xn in QDMXListHZ)

                    {
                        string xmlName = Path.GetFileName(xn.Attributes["XmlName"].Value);
                        string outpath1 = TBContext.GetTemplatePath() + "\\tmp\\" + xmlName.Substring(0, xmlName.Length - 3) + "pdf";
                        FileInfo = FileInfo + "<file id='" + index.ToString() + "' bname='" + xn.Attributes["XmlName"].Value + "'>" + outpath1 + "</file>";

                    }
                    FileInfo = FileInfo + "</files>";


                    //批量合并

                    string retstr = MergePdfFiles.MergePDF(outputPath, FileInfo, false, true, "", "");
                    // MergePDF reports failure as a non-empty string, which is raised as an
                    // AlvorioMergePDFException and shown by the catch.
                    if (!string.IsNullOrEmpty(retstr))
                    {
                        TBContext.FireDoProcess("", 100);
                        throw new AlvorioMergePDFException(retstr);


                    }


                    logString = logString + "转PDF用时:" + ComFunction.GetSpanSecond(sTick).ToString() + "\r\n";
                    sTick = ComFunction.GetStartTick();



                    // The merged PDF is watermarked and saved through SaveXMLPDFFile with an empty
                    // source path; the temporary 123.mdb and 123.db3 files are then removed.
                    TorveRex.Bizlogic.Common.MergePdfFiles.AddWaterMark(TBContext.DQInfo, TBContext.Area, false, outputPath, "投标工程量清单汇总表", "", "", "");
                    SaveXMLPDFFile("", outputPath, ref logString, ref sTick);
                    FileOpi.Delete(TBContext.TemplateTmpPath + "123.mdb");
                    FileOpi.Delete(TBContext.TemplateTmpPath + "123.db3");
                    TBContext.FireDoProcess("打开PDF", 95);
                    sTick = ComFunction.GetStartTick();


                    basePdf2.OpenFile(outputPath, true);



                    logString = logString + "打开PDF:" + ComFunction.GetSpanSecond(sTick).ToString() + "\r\n";
                    sTick = ComFunction.GetStartTick();

                    MsgBox.ShowInformation("转换成功!");
                    Log.Debug("转换清单完成，用时情况如下：" + logString);



                }
                catch (Exception ex)
                {
                    TBContext.FireDoProcess("", 100);
                    Log.Debug("工程量清单转换失败:", ex);

                    MsgBox.ShowError("转换失败:" + ex.Message);
                }
                finally
                {
                    TBContext.FireProcessEnd();
                    toolBtnSCQD.Enabled = true;
                }
            }
            #endregion
            #region 清单中含有PDF
            else if (TBContext.ProjectFileInfo.GetProjectInforEx("清单格式") == "商务标投")
            {

                // For the 商务标投 format the PDF attached at import is watermarked and shown; nothing
                // is converted.
                string outputPath = TBContext.ProjectFileInfo.GetPDFFile(OpenNodeName, FileCatalog);
                if (!File.Exists(outputPath))
                {
                    MsgBox.ShowWarning("未传入清单文件，无法生成!");
                    toolBtnSCQD.Enabled = true;
                    return;
                }
                TorveRex.Bizlogic.Common.MergePdfFiles.AddWaterMark(TBContext.DQInfo, TBContext.Area, false, outputPath, "商务清单", "", "", "");
                base.basePdf2.OpenFile(outputPath, true);
                MsgBox.ShowInformation("转换成功!");
                toolBtnSCQD.Enabled = true;
                return;
            }
            #endregion
            else
            {


                // Before regenerating in these regions, each stored file whose RealName matches a
                // TBFileForm FileName in the same catalog loses its PDF and its IsQianZhang and
                // isPDFMarked flags. Quotes in the name are doubled for the SQL literal.
                if (TBContext.DQInfo == "DQAnJi" || TBContext.DQInfo == "DQAnJiNew" || TBContext.DQInfo == "DQYueQing" || TBContext.DQInfo == "DQPingYang" || TBContext.DQInfo == "DQTongXiang")
                {
                    string filePathTmp = "";
                    string sqlStr = @"select TBFiles.RealName from TBFiles,TBFileForm where TBFiles.FileCatalog=TBFileForm.FileCatalog and TBFiles.RealName=TBFileForm.FileName ";
                    System.Data.DataView dv = TBContext.ProjectFileInfo.ExecuteDataView(sqlStr);
                    for (int i = 0; i < dv.Count; i++)
                    {
                        filePathTmp = dv[i]["RealName"].ToString();
                        string sqlstr1 = "update TBFiles set PdfFile=null,IsQianZhang=false,isPDFMarked=false where RealName='" + filePathTmp.Replace("'", "''") + "'";
                        TBContext.ProjectFileInfo.ExecuteNonQuery(sqlstr1);
                    }
                 }


                #region
                string str1 = Application.StartupPath + "\\" + TBContext.Area + "\\清单\\ElvaLio.dll";
                if (!File.Exists(str1))
                {
                    MsgBox.ShowError("转换PDF处理程序不存在!");
                    toolBtnSCQD.Enabled = true;
                    return;
                }

                // A list entered through the Excel panel is converted to XML first and stored as
                // type 0, replacing filePath.
                if (excelQDImportPanel.IsUsed)
                {
                    filePath = excelQDImportPanel.ConvertToXML();
                    TBContext.ProjectFileInfo.SaveFile(OpenNodeName, FileCatalog, filePath, "0");
                }
                if (!File.Exists(filePath))
                {
                    MsgBox.ShowWarning("未传入清单文件，无法生成!");
                    toolBtnSCQD.Enabled = true;
                    return;
                }
                // DQHuZhou XMType 3 conversion needs both extra PDFs (types 907 and 908);
                // ConvertXML2PDF passes them to the converter.
                if (TBContext.DQInfo.ToLower().ToString() == "dqhuzhou" && TBContext.ProjectFileInfo.CurrentProject.XMType == "3")
                {
                    if (!File.Exists(TBContext.ProjectFileInfo.GetPDFFile("单价计算表", FileCatalog, "907")))
                    {
                        MsgBox.ShowError("请导入单价计算表后转换");
                        toolBtnSCQD.Enabled = true;
                        return;
                    }
                    if (!File.Exists(TBContext.ProjectFileInfo.GetPDFFile("工程量清单单价组合表", FileCatalog, "908")))
                    {
                        MsgBox.ShowError("请导入工程量清单单价组合表后转换");
                        toolBtnSCQD.Enabled = true;
                        return;
                    }
                }
                // The check area is chosen once more from InterfaceVersion before XSDCheckQD runs.
                // This copy adds DQCangNan and DQTaiShun values for XMType 3 lists whose version
                // is none of 2.0, 2.1 and 3.0, and for 2.1 sets a value only for "00".
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.Load(filePath);
                {
                    XmlNode xmlNode;
                    xmlNode = xmlDoc.SelectSingleNode("JingJiBiao");
                    {
                        string Version = "";
                        try
                        {
                            Version = xmlNode.Attributes["InterfaceVersion"].Value.ToString();
                        }
                        catch (Exception ex)
                        {
                            Version = "";
                        }
                        if (Version == "2.0")
                        {
                            if (DQInfo == "DQShaoXing" || DQInfo == "DQYueCheng")
                            {
                                TBContext.BasicDB.XSDCheckArea = "55";
                            }
                            if (DQInfo == "DQAnJi" || DQInfo == "DQAnJiNew")
                            {
                                TBContext.BasicDB.XSDCheckArea = "68";
                            }
                        }
                        else if (Version == "2.1")
                        {
                            if (DQInfo == "00")
                            {
                                TBContext.BasicDB.XSDCheckArea = "56";
                            }
                        }
                        else if (Version == "3.0")
                        {
                            if (DQInfo == "DQAnJi" || DQInfo == "DQAnJiNew")
                            {
                                TBContext.BasicDB.XSDCheckArea = "186";
                            }
                            if (DQInfo == "DQPingYang")
                            {
                                TBContext.BasicDB.XSDCheckArea = "190";
                            }
                            if (DQInfo == "00" || DQInfo == "DQRuiAn" || DQInfo == "DQCangNan")
                            {
                                TBContext.BasicDB.XSDCheckArea = "187";
                            }
                        }
                        else
                        {
                            if (DQInfo == "00" && !TBContext.ProjectFileInfo.CurrentProject.XMType.Equals("3"))
                            {
                                TBContext.BasicDB.XSDCheckArea = "8";
                            }
                            if (DQInfo == "00" && TBContext.ProjectFileInfo.CurrentProject.XMType.Equals("3"))
                            {
                                TBContext.BasicDB.XSDCheckArea = "56";
                            }
                            if (this.DQInfo.ToLower() == "dqpingyang" && TBContext.ProjectFileInfo.CurrentProject.XMType.Equals("3")
                        && TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "PYSLWFB")
                            {
                                TBContext.BasicDB.XSDCheckArea = "280";
                            }
                            if (DQInfo == "DQShaoXing" || DQInfo == "DQYueCheng")
                            {
                                TBContext.BasicDB.XSDCheckArea = "9";
                            }
                            if (DQInfo == "DQAnJi" || DQInfo == "DQAnJiNew")
                            {
                                if (TBContext.ProjectFileInfo.CurrentProject.XMType != "2")
                                {
                                    TBContext.BasicDB.XSDCheckArea = "33";
                                }
                                else
                                {
                                    TBContext.BasicDB.XSDCheckArea = "0";
                                }
                            }
                            if (this.DQInfo == "DQCangNan" && TBContext.ProjectFileInfo.CurrentProject.XMType == "3")
                            {
                                TBContext.BasicDB.XSDCheckArea = "283";
                            }
                            if (this.DQInfo == "DQTaiShun" && TBContext.ProjectFileInfo.CurrentProject.XMType == "3")
                            {
                                TBContext.BasicDB.XSDCheckArea = "179";
                            }
                        }

                    }
                }
                TBContext.FireInitProcessBar("转换工程量清单", 0, 100, TorveRex.Bizlogic.ProcessEventArgs.SowType.MultipleStep);
                try
                {
                    string outputPath = TBContext.TemplateTmpPath + OpenNodeName + ".pdf";
                    string logString = "";

                    long sTick = ComFunction.GetStartTick();
                    TBContext.FireDoProcess("清单校验", 20);
                    // A failed schema check returns inside the try, so the finally still ends the
                    // progress bar and re-enables the button.
                    if (!XSDCheckQD(filePath))
                    {
                        return;
                    }

                    logString = logString + "XSDCheck用时:" + ComFunction.GetSpanSecond(sTick).ToString() + "\r\n";
                    sTick = ComFunction.GetStartTick();
                    TBContext.FireDoProcess("开始转PDF", 30);
                    // The HZZBWFBX and XEHZZBWFB templates go through ConvertXML2PDF_HZ as 房建,
                    // typeValue "1"; all others through ConvertXML2PDF.
                    if (TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "HZZBWFBX" || TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "XEHZZBWFB")
                    {
                        ConvertXML2PDF_HZ(filePath, outputPath, "房建");
                    }
                    else
                    {
                        ConvertXML2PDF(filePath, outputPath);
                    }

                    // IsChongfu "1" means the report choice dialog in ConvertXML2PDF was left with
                    // both options ticked; nothing was converted, so saving and opening are
                    // skipped.
                    if (IsChongfu == "1")
                    {
                        return;
                    }


                    logString = logString + "转PDF用时:" + ComFunction.GetSpanSecond(sTick).ToString() + "\r\n";
                    sTick = ComFunction.GetStartTick();

                    // SaveXMLPDFFile receives the log text and timer by reference and adds its own
                    // timing to them.
                    SaveXMLPDFFile(filePath, outputPath, ref logString, ref sTick);
                    FileOpi.Delete(TBContext.TemplateTmpPath + "123.mdb");
                    FileOpi.Delete(TBContext.TemplateTmpPath + "123.db3");
                    TBContext.FireDoProcess("打开PDF", 95);
                    sTick = ComFunction.GetStartTick();


                    basePdf2.OpenFile(outputPath, true);


                    logString = logString + "打开PDF:" + ComFunction.GetSpanSecond(sTick).ToString() + "\r\n";
                    sTick = ComFunction.GetStartTick();

                    MsgBox.ShowInformation("转换成功!");
                    Log.Debug("转换清单完成，用时情况如下：" + logString);


                }
                catch (Exception ex)
                {
                    TBContext.FireDoProcess("", 100);
                    Log.Debug("工程量清单转换失败:", ex);
                    if (ex.InnerException != null)
                    {
                        MsgBox.ShowError("转换失败:" + ex.InnerException.Message);
                    }
                    else
                    {
                        MsgBox.ShowError("转换失败:" + ex.Message);
                    }
                }
                finally
                {
                    TBContext.FireProcessEnd();
                    toolBtnSCQD.Enabled = true;
                }
                #endregion

            }



        }

        protected override void toolBtnDelete_Click(object sender, EventArgs e)
        {
            // In these regions deleting the cover removes every type 103 file after confirmation,
            // clears the generated PDF and closes the cover viewer; an empty CoverPDFFile does
            // nothing. Other regions use the base handler.
            if (TBContext.DQInfo == "DQAnJi" || TBContext.DQInfo == "DQAnJiNew" || TBContext.DQInfo == "DQYueQing" || TBContext.DQInfo == "DQPingYang")
            {
                if (MsgBox.ShowQuestionYesNo("确认要删除封面吗？"))
                {
                    if (CoverPDFFile != "")
                    {
                        TBContext.ProjectFileInfo.DeleteFilesByFileType("FileType=103");
                        ClearGenPDF();
                        CoverPDFFile = "";
                        base.basePdfCover.CloseFile();

                    }
                }
            }
            else
            {
                base.toolBtnDelete_Click(sender, e);

            }
        }

        public override void toolBtnSMDelete_Click(object sender, EventArgs e)
        {
            // Same pattern for the 总说明 file, type 104, and its viewer basePdf1.
            if (TBContext.DQInfo == "DQAnJi" || TBContext.DQInfo == "DQAnJiNew" || TBContext.DQInfo == "DQYueQing" || TBContext.DQInfo == "DQPingYang")
            {
                if (MsgBox.ShowQuestionYesNo("确认要删除说明文件吗？"))
                {
                    if (SMPDFFile != "")
                    {
                        TBContext.ProjectFileInfo.DeleteFilesByFileType("FileType=104");
                        ClearGenPDF();
                        SMPDFFile = "";
                        base.basePdf1.CloseFile();

                    }
                }
            }
            else
            {
                base.toolBtnSMDelete_Click(sender, e);

            }
        }


        /// <summary>
        /// XML转换为PDF格式负责引用清单转换函数的地方
        /// </summary>
        /// <param name="XMLPath">转换前XML路径</param>
        /// <param name="OutPDF">转换后PDF路径</param>
        protected override void ConvertXML2PDF(string XMLPath, string OutPDF)
        {
            // Templates HZJTYH and HZGLSXFTYFB ask through HZChoosenew which analysis report to
            // print. Ticking both sets the shared IsChongfu to "1" and returns without converting;
            // otherwise the two choices go as the last two arguments of the twelve-parameter
            // ConvertTELLANO, after two empty strings, with DJQDFXB before QDFXB.
            if (TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode.Equals("HZJTYH") || TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode.Equals("HZGLSXFTYFB"))
            {
                {
                    System.Reflection.MethodInfo functionDlg;
                    string str1 = Application.StartupPath + "\\" + TBContext.Area + "\\清单\\ElvaLio.dll";
                    
                    System.Type outerType = System.Reflection.Assembly.LoadFile(str1).GetType("ElvaLio.TELLANOCreate");
                    object tellaNoCreate = Activator.CreateInstance(outerType);

                    System.Reflection.EventInfo evt = outerType.GetEvent("convertProcess");
                    System.Reflection.MethodInfo mi = GetType().GetMethod("QDConvertProcess");
                    System.Delegate handler = System.Delegate.CreateDelegate(evt.EventHandlerType, this, mi);
                    evt.AddEventHandler(tellaNoCreate, handler);

                    HZChoosenew hzC = new HZChoosenew();
                    hzC.Text = "是否打印工程量清单单价分析表";
                    hzC.ShowDialog();
                    bool cf = false;
                    bool dj = false;
                    System.Reflection.PropertyInfo prop1 = outerType.GetProperty("GenZHQDFX");
                    if (prop1 != null)
                    {
                        bool flag_FX = hzC.QDFXB;
                        prop1.SetValue(tellaNoCreate, flag_FX, null);
                    }
                    cf = hzC.QDFXB;
                    dj = hzC.DJQDFXB;
                    // Reset before the choice is tested, so a "1" left by an earlier run does not
                    // block this one.
                    IsChongfu = "0";
                    if (hzC.QDFXB == true && hzC.DJQDFXB == true)
                    {
                        MsgBox.ShowWarning("报表不能同时勾选，请选择其中一个");
                        IsChongfu = "1";
                        return;
                    }

                    TBContext.FireDoProcess("准备转PDF", 10);
                    startPos = 20;
                    Percent = 80;

                    functionDlg = outerType.GetMethod("ConvertTELLANO", new System.Type[] { typeof(string), typeof(string), typeof(string), typeof(string), typeof(string), typeof(string), typeof(string), typeof(string), typeof(string), typeof(string), typeof(bool), typeof(bool) });
                    if (functionDlg != null)
                    {
                        functionDlg.Invoke(tellaNoCreate, new object[] { "TB", XMLPath, SMPDFFile, CoverPDFFile, OutPDF, TBContext.ProjectFileInfo.CurrentProject.XMType.ToString(), TBContext.ProjectFileInfo.CurrentProject.BiaoDuanType, TBContext.ProjectFileInfo.CurrentProject.AreaName, "", "", dj, cf });

                    }
                    else
                    {
                        functionDlg = outerType.GetMethod("ConvertTELLANO");
                        functionDlg.Invoke(tellaNoCreate, new object[] { "TB", XMLPath, SMPDFFile, CoverPDFFile, OutPDF });

                    }
                    return;
                }
            }
            {
                // All other templates bind the converter and progress handler the same way, then
                // pick an overload by region and XMType.
                System.Reflection.MethodInfo functionDlg;
                string str1 = Application.StartupPath + "\\" + TBContext.Area + "\\清单\\ElvaLio.dll";

                System.Type outerType = System.Reflection.Assembly.LoadFile(str1).GetType("ElvaLio.TELLANOCreate");
                object tellaNoCreate = Activator.CreateInstance(outerType);

                System.Reflection.EventInfo evt = outerType.GetEvent("convertProcess");
                System.Reflection.MethodInfo mi = GetType().GetMethod("QDConvertProcess");
                System.Delegate handler = System.Delegate.CreateDelegate(evt.EventHandlerType, this, mi);
                evt.AddEventHandler(tellaNoCreate, handler);


                TBContext.FireDoProcess("准备转PDF", 10);
                startPos = 20;
                Percent = 80;

                // Only "00" with template NoFanBenZJRA shows the Choose dialog; its two answers go
                // to GenZHQDFX and GenJSB, each set only if the converter type has that property.
                if (TBContext.DQInfo == "00" && TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode.Equals("NoFanBenZJRA"))
                {

                    Choose ns = new Choose();
                    ns.ShowDialog();
                    System.Reflection.PropertyInfo prop = outerType.GetProperty("GenZHQDFX");
                    if (prop != null)
                    {
                        bool flagFX = ns.QDFXB;
                        prop.SetValue(tellaNoCreate, flagFX, null);
                    }
                    System.Reflection.PropertyInfo prop2 = outerType.GetProperty("GenJSB");
                    if (prop2 != null)
                    {
                        bool flagJSB = ns.QDJSB;
                        prop2.SetValue(tellaNoCreate, flagJSB, null);
                    }

                }
                // DQPingYang outside PYSLWFB asks the same yes/no question as ConvertToPDF and
                // passes it through GenZHQDFX.
                if(DQInfo== "DQPingYang" && base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode !="PYSLWFB")
                {
                    System.Reflection.PropertyInfo prop = outerType.GetProperty("GenZHQDFX");
                    if (prop != null)
                    {
                        bool flagSglrgclfxb;
                        if (MsgBox.ShowQuestionYesNo("是否需要打印综合单价工料机分析表?"))
                        {
                            flagSglrgclfxb = true;
                        }
                        else
                        {
                            flagSglrgclfxb = false;
                        }
                        prop.SetValue(tellaNoCreate, flagSglrgclfxb, null);
                    }

                }

                // DQHuZhou XMType 3: HZSLFB uses ConvertTELLANO_HZ; other templates load the 907
                // and 908 PDF paths into DJJSBPDFFile and GCLQDDJZHBPDFFile and call the
                // ten-string ConvertTELLANO.
                if (TBContext.DQInfo.ToLower().ToString() == "dqhuzhou" && TBContext.ProjectFileInfo.CurrentProject.XMType == "3")
                {
                    if (TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode.Equals("HZSLFB"))
                    {
                        #region 湖州水利
                        functionDlg = outerType.GetMethod("ConvertTELLANO_HZ", new System.Type[] { typeof(string), typeof(string), typeof(string), typeof(string), typeof(string), typeof(string), typeof(string), typeof(string) });
                        if (functionDlg != null)
                        {
                            functionDlg.Invoke(tellaNoCreate, new object[] { "TB",  XMLPath, SMPDFFile, CoverPDFFile, OutPDF, TBContext.ProjectFileInfo.CurrentProject.XMType.ToString(), TBContext.ProjectFileInfo.CurrentProject.BiaoDuanType, TBContext.ProjectFileInfo.CurrentProject.AreaName });

                        }
                        else
                        {
                            functionDlg = outerType.GetMethod("ConvertTELLANO");
                            functionDlg.Invoke(tellaNoCreate, new object[] { "TB", XMLPath, SMPDFFile, CoverPDFFile, OutPDF });

                        }
                        #endregion
                    }
                    else
                    {
                        functionDlg = outerType.GetMethod("ConvertTELLANO", new System.Type[] { typeof(string), typeof(string), typeof(string), typeof(string), typeof(string), typeof(string), typeof(string), typeof(string), typeof(string), typeof(string) });
                        if (functionDlg != null)
                        {
                            DJJSBPDFFile = TBContext.ProjectFileInfo.GetPDFFile("单价计算表", FileCatalog, "907");
                            GCLQDDJZHBPDFFile = TBContext.ProjectFileInfo.GetPDFFile("工程量清单单价组合表", FileCatalog, "908");
                            functionDlg.Invoke(tellaNoCreate, new object[] {"TB", XMLPath, SMPDFFile, CoverPDFFile, OutPDF, TBContext.ProjectFileInfo.CurrentProject.XMType.ToString(), TBContext.ProjectFileInfo.CurrentProject.BiaoDuanType, TBContext.ProjectFileInfo.CurrentProject.AreaName, DJJSBPDFFile, GCLQDDJZHBPDFFile });

                        }
                        else
                        {
                            functionDlg = outerType.GetMethod("ConvertTELLANO");
                            functionDlg.Invoke(tellaNoCreate, new object[] { "TB", XMLPath, SMPDFFile, CoverPDFFile, OutPDF });

                        }

                    }

                }



                else
                {
                    // Default: the eight-string overload with XMType, BiaoDuanType and AreaName,
                    // or the five-argument form when that overload is absent.
                    functionDlg = outerType.GetMethod("ConvertTELLANO", new System.Type[] { typeof(string), typeof(string), typeof(string), typeof(string), typeof(string), typeof(string), typeof(string), typeof(string) });
                    if (functionDlg != null)
                    {
                        functionDlg.Invoke(tellaNoCreate, new object[] { "TB", XMLPath, SMPDFFile, CoverPDFFile, OutPDF, TBContext.ProjectFileInfo.CurrentProject.XMType.ToString(), TBContext.ProjectFileInfo.CurrentProject.BiaoDuanType, TBContext.ProjectFileInfo.CurrentProject.AreaName });

                    }
                    else
                    {
                        functionDlg = outerType.GetMethod("ConvertTELLANO");
                        functionDlg.Invoke(tellaNoCreate, new object[] { "TB", XMLPath, SMPDFFile, CoverPDFFile, OutPDF });

                    }
                }


            }
        }
        /// <summary>
        /// Converts one file of the HZSLFB set with ConvertTELLANO_HZNew. The list type maps to the
        /// value sent in the sixth slot: 水利 "3", 房建 "1", 公路 "2", 汇总表 "0", each with FXTempValue
        /// "1"; an unknown type sends both as empty strings. Example: a 公路 list is sent as "2" and
        /// "1". The converter is loaded and bound to QDConvertProcess afresh on every call.
        /// </summary>
        protected void ConvertXML2PDF_HZ(string XMLPath, string OutPDF, string type)
        {

            System.Type outerType = System.Reflection.Assembly.LoadFile(Application.StartupPath + "\\" + TBContext.Area + "\\清单\\ElvaLio.dll").GetType("ElvaLio.TELLANOCreate");
            object tellaNoCreate = Activator.CreateInstance(outerType);

            System.Reflection.EventInfo evt = outerType.GetEvent("convertProcess");
            System.Reflection.MethodInfo mi = GetType().GetMethod("QDConvertProcess");
            System.Delegate handler = System.Delegate.CreateDelegate(evt.EventHandlerType, this, mi);
            evt.AddEventHandler(tellaNoCreate, handler);


            TBContext.FireDoProcess("准备转PDF", 10);
            startPos = 20;
            Percent = 80;




            string typeValue = "";
            string FXTempValue = "";
            switch (type)
            {
                case "水利":
                    typeValue = "3";
                    FXTempValue = "1";
                    break;
                case "房建":
                    typeValue = "1";
                    FXTempValue = "1";
                    break;
                case "公路":
                    typeValue = "2";
                    FXTempValue = "1";
                    break;
                case "汇总表":
                    typeValue = "0";
                    FXTempValue = "1";
                    break;
                default:
                    break;
            }

            System.Reflection.MethodInfo functionDlg = outerType.GetMethod("ConvertTELLANO_HZNew", new System.Type[] { typeof(string), typeof(string), typeof(string), typeof(string), typeof(string), typeof(string), typeof(string), typeof(string) });
            if (functionDlg != null)
            {
                functionDlg.Invoke(tellaNoCreate, new object[] { "TB",  XMLPath, SMPDFFile, CoverPDFFile, OutPDF, typeValue, FXTempValue, TBContext.ProjectFileInfo.CurrentProject.AreaName });

            }
            else
            {
                functionDlg = outerType.GetMethod("ConvertTELLANO");
                functionDlg.Invoke(tellaNoCreate, new object[] { "TB", XMLPath, SMPDFFile, CoverPDFFile, OutPDF });

            }
        }
        /// <summary>
        /// Schema-checks one list of the given type through ComFunction.CheckQDXML, using the
        /// current TBContext.BasicDB.XSDCheckArea and the same type codes as ConvertXML2PDF_HZ. An
        /// empty check area returns true without checking; any returned message means failure and
        /// is logged in full.
        /// </summary>
        public bool CheckQD(string XMLPath, string type)
        {
            string typeValue = "";
            string FXTempValue = "1";
            switch (type)
            {
                case "水利":
                    typeValue = "3";
                    break;
                case "房建":
                    typeValue = "1";
                    break;
                case "公路":
                    typeValue = "2";
                    break;
                default:
                    break;
            }
            if (!string.IsNullOrEmpty(TBContext.BasicDB.XSDCheckArea))
            {
                string retStr = new ComFunction().CheckQDXML(TBContext, XMLPath, TBContext.BasicDB.XSDCheckArea, typeValue, FXTempValue, TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode);
                if (!string.IsNullOrEmpty(retStr))
                {
                    Log.Error("工程量清单转换失败，清单校验不通过" + retStr);
                    // The shown text is cut to 300 characters plus "...". Example: a 450-character
                    // message shows its first 300 characters followed by "...".
                    if (retStr.Length > 300)
                    {
                        retStr = retStr.Substring(0, 300) + "...";
                    }
                    MsgBox.ShowError("转换失败:清单XML文件存在问题:\r\n" + retStr);
                    return false;
                }
            }
            return true;
        }
        /// <summary>
        /// Static, so the value is shared by every instance of this form; ConvertXML2PDF writes it
        /// and toolBtnSCQD_Click reads it after conversion.
        /// </summary>
        public  static  string IsChongfu = "0";
        public override void toolBtnDelQD_Click(object sender, EventArgs e)
        {
            // For HZSLFB, deleting needs the stored summary. After confirmation the summary and
            // every file of type 2000 through 3000 in this catalog, the compressed copy included,
            // are deleted; the generated PDF, filePath and grid are cleared, and the Excel panel
            // reappears when allowed and no list remains under the open node. Other cases use the
            // base handler.
            if (TBContext.DQInfo.ToLower() == "dqhuzhou" && TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "HZSLFB")
            {
                #region 生成的清单文件
                byte[] bytsC = TBContext.ProjectFileInfo.GetFileBinary("投标工程量清单汇总表.xml", FileCatalog, 0, "0");
                if (bytsC == null || bytsC.Length == 0)
                {
                    MsgBox.ShowInformation("清单文件不存在,请先导入！");
                    return;
                }
                if (MsgBox.ShowQuestionYesNo("确认要删除清单文件吗？"))
                {


                    TBContext.ProjectFileInfo.DeleteFiles("投标工程量清单汇总表.xml", FileCatalog, "");
                    TBContext.ProjectFileInfo.ExecuteNonQuery("delete from TBFiles where FileName='投标工程量清单汇总表.xml' and FileType=2000 and FileCatalog='" + (FileCatalog ?? "").Replace("'", "''") + "'");
                    TBContext.ProjectFileInfo.ExecuteNonQuery("delete from TBFiles where FileType between 2000 and 3000 and FileCatalog='" + (FileCatalog ?? "").Replace("'", "''") + "'");

                    ClearGenPDF();
                    filePath = "";

                    InitDataGrid("");
                    if (AllowExcelQDImport)
                    {
                        if (!TBContext.ProjectFileInfo.ContainsFile(OpenNodeName, FileCatalog, ""))
                        {
                            ShowExcelQDPanel(true);
                        }
                    }
                }
                #endregion
            }
            else
            {
                base.toolBtnDelQD_Click(sender, e);
            }
        }
        #endregion
    }
}
