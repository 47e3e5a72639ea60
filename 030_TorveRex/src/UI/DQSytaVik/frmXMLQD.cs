/*
 * Imports a bill-of-quantities XML file into the project, lists its entries in a grid and converts
 * it to PDF, overriding steps of an inherited form. toolAdd_Click lets the user pick a file and
 * checks it. For type "3" it decodes the file and checks authorization; for other types it records
 * the tender bill version. It then fills the grid through InitDataGrid and saves the file.
 * toolBtnSCQD_Click later validates and converts the file held in the shared filePath field.
 * Project type and the schema area on TBContext choose the branch at nearly every step.
 */
using System;
using System.Windows.Forms;
using TorveRex.Bizlogic;
using TorveRex.Bizlogic.Common;
using System.Xml;
using System.IO;
using AlvorioWinLib.Common;
using Microsoft.Win32;
using System.Reflection;
using System.Data;
using System.Runtime.InteropServices;

namespace TorveRex.UI.DQSytaVik
{
	[TBUI("3", true)]
	public class frmXMLQD : ElroNo.QDManage.frmXMLQD
	{
        /// <summary>
        /// Native export that takes a string and returns a pointer to an ANSI string; toolAdd_Click
        /// reads the result with Marshal.PtrToStringAnsi for its type "3" authorization check.
        /// </summary>
        [DllImport("StringCal.Dll", EntryPoint = "StringSet")]
        public static extern IntPtr StringSet(string content);

        public override void ShowLoad()
        {
            base.ShowLoad();

            // Area "98" wins over project type when choosing the hint. Otherwise type "3" gets its
            // own hint and every other type gets the 2013 hint.
            if (TBContext.BasicDB.XSDCheckArea == "98")
                this.toolStripLabel2.Text = "提示：新增时请选中符合规范的2008工程量清单文件。";
            else
            {
                if (TBContext.ProjectFileInfo.CurrentProject.XMType == "3")
                    this.toolStripLabel2.Text = "提示：新增时请选中符合规范的水利清单文件。";
                else
                    this.toolStripLabel2.Text = "提示：新增时请选中符合规范的2013工程量清单文件。";
            }
        }

        /// <summary>
        /// Rebuilds the grid rows from the file at filePath. A missing file unbinds the grid and
        /// returns. The dt table is reused and cleared, so its XH, BH and Name columns are created
        /// only once. Project type decides which XML nodes become rows, and any other type leaves
        /// the table empty. Any failure is rethrown as a new Exception carrying only the message.
        /// </summary>
        protected override void InitDataGrid(string filePath)
        {
            if (!System.IO.File.Exists(filePath))
            {
                this.dgvList.DataSource = null;
                this.dgvList.ClearSelection();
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
                XmlDocument doc = new XmlDocument();
                if (TBContext.ProjectFileInfo.CurrentProject.XMType == "3")
                    filePath = FileDecode(System.IO.File.ReadAllBytes(filePath));
                doc.Load(filePath);
                if (TBContext.ProjectFileInfo.CurrentProject.XMType == "1")
                {
                    // When an integrated bidding unit is installed, the bidder name in
                    // TouBiaoXx/@Tbr must equal its registered company name, and a mismatch aborts
                    // with both names in the message. A missing node or attribute throws inside
                    // the try as well, so it also aborts the load.
                    if (TBContext.TalmeLiaContext.IsInstallTalmeLia())
                    {
                        try
                        {
                            string tbrinXMl = doc.SelectSingleNode("JingJiBiao/TouBiaoXx").Attributes["Tbr"].Value.ToString();
                            string compname = TBContext.TalmeLiaContext.GetCompanyName();
                            if (!compname.Equals(tbrinXMl))
                            {
                                throw new Exception("当前清单中投标单位非投标一体机注册单位，无法导入清单文件！\r\n一体机单位名称为："
                                                    + compname + "\r\n当前清单文件单位名称为：" + tbrinXMl);
                            }
                        }
                        catch (Exception ex)
                        {
                            throw new Exception(ex.Message);
                        }
                    }
                    if (TBContext.BasicDB.XSDCheckArea == "98")
                    {
                        // XH numbering starts at 1 as text: three Gcxx nodes produce rows "1", "2"
                        // and "3".
                        int i = 0;
                        foreach (XmlNode node in doc.SelectNodes("JingJiBiao/Gcxx"))
                        {
                            i++;
                            DataRow newRow = dt.NewRow();
                            newRow["XH"] = i.ToString();
                            newRow["BH"] = node.Attributes["Dwgcbh"].Value;
                            newRow["Name"] = node.Attributes["Gcmc"].Value;
                            dt.Rows.Add(newRow);
                        }
                    }
                    else
                    {
                        int i = 0;
                        foreach (XmlNode node in doc.SelectNodes("JingJiBiao/Dxgcxx/Dwgcxx"))
                        {
                            i++;
                            DataRow newRow = dt.NewRow();
                            newRow["XH"] = i.ToString();
                            newRow["BH"] = node.Attributes["Dwgcbh"].Value;
                            newRow["Name"] = node.Attributes["Dwgcmc"].Value;
                            dt.Rows.Add(newRow);
                        }
                    }
                }

                if (TBContext.ProjectFileInfo.CurrentProject.XMType == "3")
                {
                    // Only the header captions change for this type; the values still go into the
                    // same BH and Name fields.
                    this.dgvList.Columns["Column3"].HeaderText = "项目编号";
                    this.dgvList.Columns["Column4"].HeaderText = "项目名称";
                    int i = 0;
                    // The absolute path "/JingJiBiao" can match only the root element, so this
                    // branch yields at most one row.
                    foreach (XmlNode node in doc.SelectNodes("/JingJiBiao"))
                    {
                        i++;
                        DataRow newRow = dt.NewRow();
                        newRow["XH"] = i.ToString();
                        newRow["BH"] = node.Attributes["Gcbh"].Value;
                        newRow["Name"] = node.Attributes["Gcmc"].Value;
                        dt.Rows.Add(newRow);
                    }
                }
                if (TBContext.ProjectFileInfo.CurrentProject.XMType == "2")
                {
                    this.dgvList.Columns["Column3"].HeaderText = "章次";
                    this.dgvList.Columns["Column4"].HeaderText = "科目名称";
                    // If Qdhz is absent, nodeim is null and the loop throws, which surfaces
                    // through the outer catch. Here i starts at 1 and is stored as an int, yet it
                    // gives the same 1, 2, 3 numbering as the other branches.
                    XmlNode nodeim = doc.SelectSingleNode("/JingJiBiao/Qdhz");
                    int i = 1;
                    foreach (XmlNode qqdhz in nodeim.ChildNodes)
                    {
                        DataRow newRow = dt.NewRow();
                        newRow["XH"] = i;
                        newRow["BH"] = qqdhz.Attributes["Zc"].Value;
                        newRow["Name"] = qqdhz.Attributes["Kmmc"].Value;
                        dt.Rows.Add(newRow);
                        i++;
                    }
                }
                // With auto-generation off, only the designer-defined columns are shown.
                dgvList.AutoGenerateColumns = false;
                dgvList.DataSource = dt;
                dgvList.ClearSelection();
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }

        protected override void ConvertXML2PDF(string XMLPath, string OutPDF)
        {
            // A non-empty QDHandAreaPath routes conversion through the proxy, which takes the path
            // plus the fixed arguments "TB", "" and 12000. A non-empty ErrorInfo is logged and
            // then thrown.
            if (!string.IsNullOrEmpty(TBContext.QDHandAreaPath))
            {
                QingBiaoInfo cInfo = new ZtbQingBiaoProxy().ConvertTELLANO(TBContext.QDHandAreaPath,
                    XMLPath, SMPDFFile, CoverPDFFile, OutPDF, TBContext.ProjectFileInfo.CurrentProject.XMType,
                    TBContext.ProjectFileInfo.CurrentProject.BiaoDuanType,
                    TBContext.BasicDB.XSDCheckArea, "TB", "", 12000);
                if (!string.IsNullOrEmpty(cInfo.ErrorInfo))
                {
                    Golobal.Log.Error(cInfo.ErrorInfo);
                    throw new Exception(cInfo.ErrorInfo);
                }
            }
            else
            {
                // Without a hand-area path, the converter library is loaded from the current
                // area's folder, the same path toolBtnSCQD_Click checks for before converting.
                System.Reflection.Assembly asm =
                    System.Reflection.Assembly.LoadFile(Application.StartupPath + "\\" + TBContext.Area +
                                                        "\\清单\\ElvaLio.dll");

                System.Type t = asm.GetType("ElvaLio.TELLANOCreate");
                object obj = Activator.CreateInstance(t);
                // Hooks this form's QDConvertProcess to the library's convertProcess event.
                // GetMethod without binding flags finds only public methods, and CreateDelegate
                // throws if the signatures differ.
                EventInfo e = t.GetEvent("convertProcess");
                MethodInfo m = this.GetType().GetMethod("QDConvertProcess");
                Delegate d = Delegate.CreateDelegate(e.EventHandlerType, this, m);
                e.AddEventHandler(obj, d);

                MethodInfo mi;
                // For type "1" in area "65", fee-item uniqueness is checked first. Warnings let
                // the user continue; if the user cancels, progress is reset to 100, the warning is
                // logged and the cancel is thrown.
                if (TBContext.ProjectFileInfo.CurrentProject.XMType == "1" && TBContext.BasicDB.XSDCheckArea == "65")
                {
                    if (!File.Exists(XMLPath))
                    {
                        MsgBox.ShowWarning("未传入清单文件，无法生成!");
                        return;
                    }

                    string tipinfo = CheckFyxLB2013(filePath);
                    if (!string.IsNullOrEmpty(tipinfo))
                    {
                        if (!MsgBox.ShowQuestionYesNo(tipinfo + "，是否继续生成？"))
                        {
                            TBContext.FireDoProcess("", 100);
                            Golobal.Log.Error("工程量清单转换警告:" + tipinfo);
                            throw new Exception("取消生成工程量清单转换\r\n");
                        }
                    }
                }

                TBContext.FireDoProcess("准备转PDF", 10);
                startPos = 20;
                Percent = 80;
                // The eight-string overload, which also passes project type, section type and area
                // name, is preferred. If the library lacks it, mi is null and the five-argument
                // call below is used instead.
                mi = t.GetMethod("ConvertTELLANO",
                      new Type[]
                              {
                                  typeof (string), typeof (string), typeof (string), typeof (string), typeof (string), typeof (string),typeof (string),typeof (string)
                              });
                if (mi != null)
                {
                    mi.Invoke(obj, new object[] { "TB", XMLPath, SMPDFFile, CoverPDFFile, OutPDF,
                    TBContext.ProjectFileInfo.CurrentProject.XMType,TBContext.ProjectFileInfo.CurrentProject.BiaoDuanType,
                    TBContext.ProjectFileInfo.CurrentProject.AreaName
                    });
                    return;
                }
                
                mi = t.GetMethod("ConvertTELLANO");
                mi.Invoke(obj, new object[] { "TB", XMLPath, SMPDFFile, CoverPDFFile, OutPDF});
            }

        }

        /// <summary>
        /// Returns a newline-separated warning list, or "" when nothing is wrong. If the file is
        /// missing, the empty document has no nodes and the result is "". For each unit, fee
        /// classes 1.1, 1.2 and 1.3 may appear at most once each. Within class 1.4, each Mc name
        /// must be unique.
        /// </summary>
        protected string CheckFyxLB2013(string xmlpath)
        {
            string errinfo = "";
            XmlDocument doc = new XmlDocument();
            if (System.IO.File.Exists(xmlpath))
            {
                doc.Load(xmlpath);
            }
            foreach (XmlNode node in doc.SelectNodes("/JingJiBiao/Dxgcxx/Dwgcxx"))
            {
                string gcbh = node.Attributes["Dwgcbh"].Value;
                if (node.SelectNodes("Gfsj/GfsjMx[@Fyxlb='1.1']").Count > 1)
                {
                    errinfo += "单位工程编号为" + gcbh + "的费用项类别1.1不唯一;" + Environment.NewLine;
                }
                if (node.SelectNodes("Gfsj/GfsjMx[@Fyxlb='1.2']").Count > 1)
                {
                    errinfo += "单位工程编号为" + gcbh + "的费用项类别1.2不唯一;" + Environment.NewLine;
                }
                if (node.SelectNodes("Gfsj/GfsjMx[@Fyxlb='1.3']").Count > 1)
                {
                    errinfo += "单位工程编号为" + gcbh + "的费用项类别1.3不唯一;" + Environment.NewLine;
                }
                XmlNodeList nodelist = node.SelectNodes("Gfsj/GfsjMx[@Fyxlb='1.4']");
                if (nodelist.Count > 0)
                {
                    // This per-unit table exists only so a DataView filter can count items sharing
                    // a name. For example, two 1.4 items named "A" both match the filter, so
                    // dv.Count is 2 and the warning is raised.
                    DataTable dt = new DataTable();
                    dt.Columns.Add("Mc");
                    foreach (XmlNode n in nodelist)
                    {
                        DataRow row = dt.NewRow();
                        row[0] = n.Attributes["Mc"].Value;
                        dt.Rows.Add(row);
                    }
                    DataView dv = dt.DefaultView;
                    foreach (var n in nodelist)
                    {
                        string name = ((XmlNode)n).Attributes["Mc"].Value;
                        // Single quotes are doubled for the filter syntax, so O'Neil becomes
                        // 'O''Neil'.
                        dv.RowFilter = " Mc='" + name.Replace("'", "''") + "'";
                        if (dv.Count > 1)
                        {
                            string info = "单位工程编号为" + gcbh + "的费用项类别1.4下名称" + name + "不唯一;";
                            // Each duplicate row triggers the same check, so the Contains test
                            // keeps the duplicated name from being reported twice.
                            if (!errinfo.Contains(info))
                            {
                                errinfo += info + Environment.NewLine;
                            }
                        }
                    }
                }
            }
            return errinfo;
        }

        protected override void toolAdd_Click(object sender, EventArgs e)
        {
            //选择清单路径
            OpenFileDialog ofd = new OpenFileDialog();
            ofd.Title = "导入工程量清单";
            string filter = "";
            // Type "3" uses the sltb extension, type "2" uses gltb, and every other type uses the
            // filter configured in BasicDB.
            switch (TBContext.ProjectFileInfo.CurrentProject.XMType)
            {
                case "3":
                    filter = "sltb";
                    break;
                case "2":
                    filter = "gltb";
                    break;
                default:
                    filter = TBContext.BasicDB.EconTBFileFilter;
                    break;
            }

            ofd.Filter = "清单文件(*." + filter + ")|*." + filter;
            ofd.Multiselect = false;
            if (ofd.ShowDialog() == DialogResult.OK)
            {
                filePath = ofd.FileName;

                try
                {
                    if (TBContext.ProjectFileInfo.CurrentProject.XMType == "3")
                    {
                        byte[] old = System.IO.File.ReadAllBytes(filePath);
                        string file = FileDecode(old);
                        XmlDocument doc = new XmlDocument();
                        doc.Load(file);

                        // The SoftNum attribute is passed through the native StringSet, and the
                        // returned text must contain a fixed marker. Otherwise a warning is shown
                        // and the method returns before anything is saved.
                        if (!Marshal.PtrToStringAnsi(StringSet(doc.SelectSingleNode("/JingJiBiao/Jyxx").Attributes["SoftNum"].Value)).Contains("AlvorioSoft+888"))
                        {
                            MsgBox.ShowWarning("该清单文件未被授权导入，请联系您锁使用的造价软件公司！");
                            return;
                        }
                    }
                    else
                    {
                        //强制垃圾回收
                        System.GC.Collect();
                        //加载清单文件
                        int tbtimes = TBContext.ProjectFileInfo.ExecuteToInt("select max(ZBDYTimes) from TBFiles");
                        // Loads the stored tender bill XML from the project's highest ZBDYTimes
                        // round so its version can be recorded.
                        MemoryStream memoryStream = new MemoryStream(TBContext.ProjectFileInfo.GetFileBinary("工程量清单.xml",
                            "-1", tbtimes, "0"));
                        XmlDocument doc = new XmlDocument();
                        doc.Load(memoryStream);
                        // The version may sit under a XiangMuInfo wrapper or on the root. If
                        // neither node exists, node is null and the catch below stores "" as the
                        // version.
                        XmlNode node = doc.SelectSingleNode("/XiangMuInfo/JingJiBiao");
                        if (node == null)
                        {
                            node = doc.SelectSingleNode("/JingJiBiao");
                        }

                        string innerVersion = "";
                        try
                        {
                            innerVersion = node.Attributes["Version"].Value.ToString();
                        }
                        catch (Exception ex)
                        {
                            innerVersion = "";
                        }
                        // toolBtnSCQD_Click compares the file's version against this stored value
                        // before converting.
                        TBContext.ProjectFileInfo.SaveProjectExInfor("招标清单版本", innerVersion);
                    }
                    // The grid is filled first so a malformed file throws before anything is
                    // saved. The file is then stored twice, under the open node and as the
                    // original tender bill, and generated PDFs are cleared because they no longer
                    // match the file. On failure, filePath is reset so a later conversion reports
                    // that no file was loaded.
                    InitDataGrid(filePath);
                    //导入工程量清单
                    TBContext.ProjectFileInfo.SaveFile(OpenNodeName, FileCatalog, filePath, "0", "");
                    //投标原始清单
                    TBContext.ProjectFileInfo.SaveFile("投标原始清单", FileCatalog, filePath, "330", "");
                    //保存后清空已经转换的pdf,如果清单修改了
                    ClearGenPDF();
                }
                catch (Exception ex)
                {
                    filePath = "";
                    Golobal.Log.Error("接受清单出错", ex);
                    MsgBox.ShowError("请导入正确清单:" + ex.Message);
                }
            }
        }

        protected override void toolBtnSCQD_Click(object sender, EventArgs e)
        {
            // Types other than "3" check the file's Version against the stored tender version and
            // then leave conversion to the base click. A missing Version or TouBiaoXx/@Tbz
            // attribute makes innerVersion "".
            if (TBContext.ProjectFileInfo.CurrentProject.XMType != "3")
            {
                if (!System.IO.File.Exists(filePath))
                {
                    MsgBox.ShowWarning("未传入清单文件，无法生成!");
                    return;
                }
                XmlDocument doc = new XmlDocument();
                doc.Load(filePath);
                XmlNode node = doc.SelectSingleNode("JingJiBiao");
                string innerVersion = "";
                try
                {
                    innerVersion = node.Attributes["Version"].Value.ToString();
                    string ssxmgm = node.SelectSingleNode("TouBiaoXx").Attributes["Tbzj"].Value.ToString();
                }
                catch (Exception ex)
                {
                    innerVersion = "";
                }

                if (!string.IsNullOrEmpty(TBContext.ProjectFileInfo.GetProjectInforEx("招标清单版本").ToString()))
                {
                    // The check is skipped when no tender version was recorded, so any file then
                    // passes.
                    if (innerVersion != TBContext.ProjectFileInfo.GetProjectInforEx("招标清单版本"))
                    {
                        MsgBox.ShowWarning("请导入和招标或答疑清单版本一致的清单！");
                        return;
                    }
                }

                // The version picks the schema area: 3.0 gives "65", 3.1 gives "91" and 3.2 gives
                // "180". Any other version leaves the current area unchanged.
                if (innerVersion == "3.0")
                {
                    TBContext.BasicDB.XSDCheckArea = "65";
                }
                if (innerVersion == "3.1")
                {
                    TBContext.BasicDB.XSDCheckArea = "91";
                }
                if (innerVersion == "3.2")
                {
                    TBContext.BasicDB.XSDCheckArea = "180";
                }
                base.toolBtnSCQD_Click(sender, e);
                return;
            }

            // Type "3" bills always use schema area "26"; once the file is known to exist it is
            // decoded, and that decoded copy is what gets validated and converted.
            TBContext.BasicDB.XSDCheckArea = "26";
            // The library is required up front, even though ConvertXML2PDF loads it only when
            // QDHandAreaPath is empty.
            string pdfpath = Application.StartupPath + "\\" + TBContext.Area + "\\清单\\ElvaLio.dll";
            if (!System.IO.File.Exists(pdfpath))
            {
                MsgBox.ShowError("转换PDF处理程序不存在!");
                return;
            }

            if (this.excelQDImportPanel.IsUsed)
            {
                // Excel input replaces filePath with the converted XML and saves it in place of
                // the imported file.
                this.filePath = this.excelQDImportPanel.ConvertToXML();
                TBContext.ProjectFileInfo.SaveFile(OpenNodeName, FileCatalog, filePath, "0", "");
            }

            if (!System.IO.File.Exists(filePath))
            {
                MsgBox.ShowWarning("未传入清单文件，无法生成!");
                return;
            }
            // The Excel panel's XML is written plain, so it is validated and converted as it is.
            string file = this.excelQDImportPanel.IsUsed ? filePath : FileDecode(System.IO.File.ReadAllBytes(filePath));

            // Progress moves through 20 (validate), 30 (convert) and 95 (open). A failed schema
            // check returns early, and the finally block still ends the progress bar.
            TBContext.FireInitProcessBar("转换工程量清单", 0, 100, ProcessEventArgs.SowType.Custom, false);
            try
            {
                string outfile = TBContext.TemplateTmpPath + OpenNodeName + ".pdf";
                string timelog = "";
                long starttick = ComFunction.GetStartTick();
                TBContext.FireDoProcess("清单校验", 20);
                if (!XSDCheckQD(file)) return;
                timelog += "XSDCheck用时:" + ComFunction.GetSpanSecond(starttick) + "\r\n";
                starttick = ComFunction.GetStartTick();
                TBContext.FireDoProcess("开始转PDF", 30);
                ConvertXML2PDF(file, outfile);
                timelog += "转PDF用时:" + ComFunction.GetSpanSecond(starttick) + "\r\n";
                starttick = ComFunction.GetStartTick();
                // The original file at filePath is saved with the PDF, not the decoded copy. The
                // temporary database files are then removed.
                SaveXMLPDFFile(filePath, outfile, ref timelog, ref starttick);
                FileOpi.Delete(TBContext.TemplateTmpPath + "123.mdb");
                FileOpi.Delete(TBContext.TemplateTmpPath + "123.db3");
                TBContext.FireDoProcess("打开PDF", 95);
                starttick = ComFunction.GetStartTick();
                this.basePdf2.OpenFile(outfile, true);
                timelog += "打开PDF:" + ComFunction.GetSpanSecond(starttick) + "\r\n";
                starttick = ComFunction.GetStartTick();

                MsgBox.ShowInformation("转换成功!");
                Golobal.Log.Debug("转换清单完成，用时情况如下：" + timelog);
            }
            catch (Exception ex)
            {
                TBContext.FireDoProcess("", 100);
                Golobal.Log.Error("工程量清单转换失败:", ex);
                // Prefers InnerException because reflection's Invoke wraps the library's own
                // exception in a TargetInvocationException.
                if (ex.InnerException != null)
                    MsgBox.ShowError("转换失败:" + ex.InnerException.Message);
                else
                    MsgBox.ShowError("转换失败:" + ex.Message);
            }
            finally
            {
                TBContext.FireProcessEnd();
            }
        }

        /// <summary>
        /// XML文件解密
        /// </summary>
        /// <param name="oldfs"></param>
        public string FileDecode(byte[] oldfs)
        {
            // Delegates to the shared Decode instance, using the template path. Callers load the
            // returned string as the location of the decoded XML.
            return Decode.CreateInstance().FileDecode(oldfs, TBContext.GetTemplatePath());
        }

        protected override bool XSDCheckQD(string XMLPath)
        {
            // With a hand-area path set, the file is validated against the tender bill schema. The
            // full error text is logged, but the dialog shows at most 300 characters followed by
            // "...": a 450-character error shows its first 300 characters.
            if (!string.IsNullOrEmpty(TBContext.QDHandAreaPath))
            {
                ComFunction dd = new ComFunction();
                string oerrinof = dd.CheckQDXML(TBContext.QDHandAreaPath, XMLPath, "投标清单.xsd");
                if (!string.IsNullOrEmpty(oerrinof))
                {
                    Golobal.Log.Error("工程量清单转换失败，清单校验不通过" + oerrinof);
                    if (oerrinof.Length > 300)
                    {
                        oerrinof = oerrinof.Substring(0, 300) + "...";
                    }
                    MsgBox.ShowError("转换失败:清单XML文件存在问题:\r\n" + oerrinof);
                    return false;
                }
                return true;
            }
            else {
                return base.XSDCheckQD(XMLPath);
            }
        }
    }
}
