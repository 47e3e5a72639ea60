/*
 * Imports a bid bill-of-quantities file into the project, validates it against a schema and
 * converts it to PDF, adjusting the base form's steps by project type (XMType), tender template
 * code and the tender list's interface version. toolAdd_Click picks the file filter and checks the
 * chosen file's version and markers, then copies it to the temp folder, shows its header in the
 * grid through InitDataGrid and stores it in the project. toolBtnSCQD_Click then runs XSDCheckQD,
 * ConvertXML2PDF and SaveXMLPDFFile in that order. GetZBQDVersion reads the stored tender list
 * and, for one template code, writes the ISFJQD project flag, which toolAdd_Click, XSDCheckQD,
 * ConvertXML2PDF and InitDataGrid read afterwards. State shared across these calls includes the
 * filePath field, BasicDB.XSDCheckArea and the 投标解压清单 folder under TemplatePath, which several
 * methods delete and re-extract.
 */
using CCWin.SkinControl;
using DelSole.DotZLibCompressor;
using Alvorio.Data;
using TorveRex.Bizlogic;
using TorveRex.Bizlogic.Common;
using static TorveRex.Bizlogic.Golobal;
using ElroNo;
using AlvorioWinLib.Common;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Schema;

namespace TorveRex.UI.TelmeLin
{
    using CheckHashQD = Alvorio.ZTB.QingBiao.Common.CheckHashQD;
    /// <summary>
    /// Each override below replaces one step of the base frmXMLQD form; ShowLoad, ConvertXML2PDF
    /// and InitExcelQDPanel fall back to the base version in some cases.
    /// </summary>
    [TBUI("3", true)]
    public class frmXMLQD : ElroNo.QDManage.frmXMLQD
    {
        /// <summary>
        /// Created only by InitExcelQDPanel for XMType "3", so it stays null for other project
        /// types; most uses check for null first.
        /// </summary>
        private ExcelQDImportPanel ALTexcelQDImportPanel;
        /// <summary>
        /// Native helper whose returned pointer is read as an ANSI string with
        /// Marshal.PtrToStringAnsi; the result is searched for accepted markers when checking a
        /// SoftNum attribute.
        /// </summary>
        [DllImport("StringCal.Dll")]
        public static extern IntPtr StringSet(string content);
        /// <summary>
        /// Lets the user pick a bid list file, then checks it in stages (optional decompression,
        /// header version, marker attributes, archive version and file type). Every failed check
        /// returns early, and most of them also clear filePath, the PDF and the grid. Only a file
        /// that passes every check is copied to TemplateTmpPath, shown in the grid and saved twice
        /// into the project.
        /// </summary>
        protected override void toolAdd_Click(object sender, EventArgs e)
        {
            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.Title = "导入工程量清单";
            // The extension starts from the project type; later blocks may overwrite it, and the
            // ISFJQD block at the end wins over all of them.
            string fileExts = "";
            switch (base.TBContext.ProjectFileInfo.CurrentProject.XMType)
            {
                case "3":
                    fileExts = "sltb";
                    break;

                case "2":
                    fileExts = "gltb";
                    break;

                default:
                    fileExts = base.TBContext.BasicDB.EconTBFileFilter;
                    break;
            }
            // GetZBQDVersion can write the ISFJQD flag for one template code, so it has to run
            // before the ISFJQD read further down. Example: XMType "3" with version "3.2" switches
            // the filter to sltbx; XMType "2" with version "2.1" gives xjnctb, and with "1.0"
            // gives xjgltbx.
            string zBQDVersion = this.GetZBQDVersion();
            if (zBQDVersion.ToString() == "3.1" || zBQDVersion.ToString() == "3.2" || zBQDVersion.ToString() == "3.4" || zBQDVersion.ToString() == "3.5")
            {
                if (base.TBContext.ProjectFileInfo.CurrentProject.XMType == "3")
                {
                    fileExts = "sltbx";
                }
            }
            if (zBQDVersion.ToString() == "1.0" || zBQDVersion.ToString() == "1.1" || zBQDVersion.ToString() == "2.1")
            {
                if (base.TBContext.ProjectFileInfo.CurrentProject.XMType == "2")
                {
                    if (zBQDVersion.ToString() == "2.1")
                    {
                        fileExts = "xjnctb";
                    }
                    else
                    {
                        fileExts = "xjgltbx";
                    }
                }
            }
            // XSDCheckArea set here is only an early value; XSDCheckQD sets it again before
            // validating for most template codes and types.
            if (base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "CJZSLSDSG")
            {
                base.TBContext.BasicDB.XSDCheckArea = "210";
            }
            else if (base.TBContext.ProjectFileInfo.CurrentProject.XMType == "1")
            {
                if (base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "CJZFJSGWFB" || base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "CJZFWSZZHPGF" || base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "CJZFWSZXXQZ")
                {
                    fileExts = "xjtb";
                    if (zBQDVersion == "2.0")
                    {
                        base.TBContext.BasicDB.XSDCheckArea = "177";
                    }
                    else if (zBQDVersion == "2.2")
                    {
                        base.TBContext.BasicDB.XSDCheckArea = "264";
                    }
                    else if (zBQDVersion == "2.3")
                    {
                        base.TBContext.BasicDB.XSDCheckArea = "333";
                    }
                }
            }

            if (base.TBContext.ProjectFileInfo.GetProjectInforEx("ISFJQD") == "1")
            {
                fileExts = "xjbz";
            }
            // Example: fileExts "sltbx" gives the filter 清单文件(*.sltbx)|*.sltbx.
            openFileDialog.Filter = "清单文件(*." + fileExts + ")|*." + fileExts;
            openFileDialog.Multiselect = false;
            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {

                // Target for the decompressed copy, used only by the version 3.0 branch below.
                string str2 = (base.TBContext.GetTemplatePath() + @"\" + base.OpenNodeName) + ".xml";
                this.filePath = openFileDialog.FileName;
                // Version 3.0 water-type files are decompressed and read through CheckHashQD. If
                // any step throws, GetXmlFromFileNew supplies a new filePath instead, and an empty
                // result ends the import silently. When the first attempt succeeds, filePath still
                // points at the chosen file.
                if ((this.GetZBQDVersion().ToString() == "3.0") && (base.TBContext.ProjectFileInfo.CurrentProject.XMType == "3"))
                {
                    try
                    {
                        DotZLib.Decompress(this.filePath, str2);
                        string xmlFromFile = "";
                        xmlFromFile = new CheckHashQD().GetXmlFromFile(openFileDialog.FileName, 2);
                        if (string.IsNullOrEmpty(xmlFromFile))
                        {
                            return;
                        }
                    }
                    catch
                    {
                        this.filePath = CheckHashQD.GetXmlFromFileNew(openFileDialog.FileName, 1, default(CheckHashQD.EncryptGeneration));
                        if (string.IsNullOrEmpty(this.filePath))
                        {
                            return;
                        }
                    }
                }

                // Used to read the header of the chosen file. If decompression fails, the raw
                // chosen file is read instead.
                string fileName = base.TBContext.GetTemplatePath() + @"\" + base.OpenNodeName + ".xml";
                // These three template codes get a header check against the tender version here;
                // XSDCheckQD also handles a fourth code for XMType "1".
                if ((base.TBContext.ProjectFileInfo.CurrentProject.XMType == "1") && ((base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "CJZFJSGWFB") || (base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "CJZFWSZZHPGF") || (base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "CJZFWSZXXQZ")))
                {
                    string str4 = "";
                    try
                    {
                        DotZLib.Decompress(this.filePath, fileName);
                    }
                    catch (Exception e2)
                    {
                        fileName = openFileDialog.FileName;
                    }
                    XmlDocument document = new XmlDocument();
                    XmlNode node = null;
                    try
                    {
                        document.Load(fileName);
                        node = document.SelectSingleNode("/JingJiBiao");
                        try
                        {
                            // Bbh is read first; if it is missing, the resulting exception falls
                            // through to Version.
                            str4 = node.Attributes["Bbh"].Value.ToString();
                        }
                        catch
                        {
                            str4 = node.Attributes["Version"].Value.ToString();
                        }
                    }
                    catch (Exception e4)
                    {
                        this.filePath = "";
                        Log.Error("接受清单出错", e4);
                        MsgBox.ShowError("请导入正确清单:" + e4.Message);
                        return;
                    }
                    // Example: tender version "2.2" with bid header "2.3" shows both numbers,
                    // clears the PDF and the grid, and stops.
                    if (zBQDVersion != str4)
                    {
                        MsgBox.ShowError(string.Concat(new object[] { "当前导入的清单与招标（答疑）清单接口不一致，请导入正确的清单！\r\n招标接口版本：", zBQDVersion, ";投标接口版本：", str4 }));
                        this.ClearGenPDF();
                        this.filePath = "";
                        this.InitDataGrid("");
                        return;
                    }
                    // A version 2.0 file must have a non-empty DogNum containing the marker.
                    // Otherwise the import stops with a warning and filePath is cleared.
                    if (str4 == "2.0")
                    {
                        string str5 = node.Attributes["DogNum"].Value.ToString();
                        if (!string.IsNullOrEmpty(str5))
                        {
                            if (!str5.Contains("ep88888"))
                            {
                                MsgBox.ShowWarning("清单格式不正确，请使用转换工具转换后再进行上传！");
                                this.filePath = "";
                                return;
                            }
                        }
                        else
                        {
                            MsgBox.ShowWarning("清单格式不正确，请使用转换工具转换后再进行上传！");
                            this.filePath = "";
                            return;
                        }
                    }
                    else if ((str4 == "2.3") || (str4 == "2.2"))
                    {
                        // For versions 2.2 and 2.3 the SoftNum value, after passing through
                        // StringSet, must contain one of two markers. An empty value is rejected
                        // with the same warning.
                        string PtrStr2 = node.Attributes["SoftNum"].Value.ToString();
                        if (!string.IsNullOrEmpty(PtrStr2))
                        {
                            PtrStr2 = Marshal.PtrToStringAnsi(StringSet(PtrStr2));
                            if (!(PtrStr2.Contains("AlvorioSoft+888") || PtrStr2.Contains("GlodonSoft2020XJFJ")))
                            {
                                MsgBox.ShowWarning("清单格式不正确，请使用转换工具转换后再进行上传！");
                                this.filePath = "";
                                return;
                            }
                        }
                        else
                        {
                            MsgBox.ShowWarning("清单格式不正确，请使用转换工具转换后再进行上传！");
                            this.filePath = "";
                            return;
                        }
                    }
                }
                // Second stage for every file: it tries to decompress into 解密清单.xml and uses that
                // copy on success. On failure, XMType "2" continues with the raw file only for
                // tender versions 1.0, 1.1 and 2.1. Example: XMType "2", version "1.0" and an
                // uncompressed file go on with the original path.
                try
                {
                    string fileName1 = base.TBContext.TemplateTmpPath + "解密清单.xml";
                    try
                    {
                        DotZLib.Decompress(filePath, fileName1);
                        this.filePath = fileName1;
                    }
                    catch
                    {
                        if (base.TBContext.ProjectFileInfo.CurrentProject.XMType == "2" && zBQDVersion != "1.0" && zBQDVersion != "1.1" && zBQDVersion != "2.1")
                        {
                            MsgBox.ShowInformation("请导入正确清单！");
                            this.ClearGenPDF();
                            this.filePath = "";
                            this.InitDataGrid("");
                            return;
                        }
                    }
                    if (base.TBContext.ProjectFileInfo.GetProjectInforEx("ISFJQD") == "1")
                    {
                        // Example: a returned "V1.0★投标" splits into sp[0] "V1.0", compared with
                        // the tender version, and sp[1] "投标", the required file type.
                        string str8 = GetTBQDVersion(this.filePath);
                        string[] sp = str8.Split('★');
                        if (zBQDVersion != sp[0])
                        {
                            MsgBox.ShowError("当前导入的清单与招标（答疑）清单接口不一致，请导入正确的清单！");
                            this.ClearGenPDF();
                            this.filePath = "";
                            this.InitDataGrid("");
                            return;
                        }
                        if (sp[1] != "投标")
                        {
                            MsgBox.ShowError("当前上传清单非投标清单，请上传投标清单！");
                            this.ClearGenPDF();
                            this.filePath = "";
                            this.InitDataGrid("");
                            return;
                        }
                    }
                    else
                    {
                        // Without ISFJQD the same Bbh-then-Version header check is repeated on the
                        // possibly decompressed file, covering project types that skipped the
                        // first check.
                        string str9 = "";
                        XmlDocument document2 = new XmlDocument();
                        document2.Load(filePath);
                        XmlNode node2 = document2.SelectSingleNode("/JingJiBiao");
                        try
                        {
                            str9 = node2.Attributes["Bbh"].Value.ToString();
                        }
                        catch
                        {
                            str9 = node2.Attributes["Version"].Value.ToString();
                        }
                        if (zBQDVersion != str9)
                        {
                            MsgBox.ShowError(string.Concat(new object[] { "当前导入的清单与招标（答疑）清单接口不一致，请导入正确的清单！\r\n招标接口版本：", zBQDVersion, ";投标接口版本：", str9 }));
                            this.ClearGenPDF();
                            this.filePath = "";
                            this.InitDataGrid("");
                            return;
                        }
                    }
                    // The working copy is always named after OpenNodeName. If filePath no longer
                    // exists the copy is skipped, and InitDataGrid then unbinds the grid because
                    // str10 is missing.
                    string str10 = base.TBContext.TemplateTmpPath + base.OpenNodeName + ".xml";
                    if (File.Exists(this.filePath))
                    {
                        File.Copy(filePath, str10, true);
                    }
                    this.InitDataGrid(str10);
                    // The working copy is stored under the node name with type "0", and the file
                    // as imported is stored as 投标原始清单 with type "330".
                    base.TBContext.ProjectFileInfo.SaveFile(base.OpenNodeName, base.FileCatalog, str10, "0", "");
                    base.TBContext.ProjectFileInfo.SaveFile("投标原始清单", base.FileCatalog, this.filePath, "330", "");
                    // Any PDF generated from a previous list is cleared so that it cannot be
                    // mistaken for the new one.
                    this.ClearGenPDF();
                }
                catch (Exception e3)
                {
                    this.filePath = "";
                    Log.Error("接受清单出错", e3);
                    MsgBox.ShowError("请导入正确清单:" + e3.Message);
                }
            }
        }

        private string GetSoftNum(string zbqdversion, string filePath)
        {
            string strreturn = "";
            XmlDocument doc = new XmlDocument();
            doc.Load(filePath);
            XmlNode node = doc.SelectSingleNode("JingJiBiao/Jyxx");
            string PtrStr = node.Attributes["SoftNum"].Value.ToString();
            if (base.TBContext.ProjectFileInfo.CurrentProject.XMType == "2" && zbqdversion == "1.0")
            {
                if (!string.IsNullOrEmpty(PtrStr))
                {
                    PtrStr = Marshal.PtrToStringAnsi(StringSet(PtrStr));
                    if (!(PtrStr.Contains("AlvorioSoft+888") || PtrStr.Contains("PinMing2021XJGL30") || PtrStr.Contains("TongWang2021XJGL30") || PtrStr.Contains("YiTou2021XJGL30") || PtrStr.Contains("ZongHeng2021XJGL30")))
                    {
                        strreturn = "该清单格式暂未接入昌吉州公共资源交易平台，不支持导入。";
                    }
                }
                else
                {
                    strreturn = "该清单格式暂未接入昌吉州公共资源交易平台，不支持导入。";
                }
            }
            else if (base.TBContext.ProjectFileInfo.CurrentProject.XMType == "3" && zbqdversion == "3.1")
            {
                if (!string.IsNullOrEmpty(PtrStr))
                {
                    PtrStr = Marshal.PtrToStringAnsi(StringSet(PtrStr));
                    if (!(PtrStr.Contains("AlvorioSoft+888") || PtrStr.Contains("GlodonSoft2021XJSL31") || PtrStr.Contains("PinMing2021XJSL31") || PtrStr.Contains("YiTou2021XJSL31")))
                    {
                        strreturn = "该清单格式暂未接入昌吉州公共资源交易平台，不支持导入。";
                    }
                }
                else
                {
                    strreturn = "该清单格式暂未接入昌吉州公共资源交易平台，不支持导入。";
                }
            }
            return strreturn;
        }

        /// <summary>
        /// Chooses the XSDCheckArea code from the template code, project type and tender version,
        /// then validates in one of three ways. ISFJQD archives are checked against local XSD
        /// files, projects without QDHandAreaPath use ComFunction.CheckQDXML with the area code,
        /// and the rest use CheckQDXML with 投标清单.xsd under QDHandAreaPath. It returns false only
        /// after showing an error.
        /// </summary>
        protected override bool XSDCheckQD(string XMLPath)
        {
            // Each comparison calls GetZBQDVersion again, repeating the database and file work.
            // Example: "3.4" with XMType "3" gives "491", while "3.4" with any other type falls to
            // "210".
            if (base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "CJZSLSDSG" || base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "CJZSJSG")
            {
                if (GetZBQDVersion().ToString() == "3.1")
                {
                    base.TBContext.BasicDB.XSDCheckArea = "287";
                }
                else if (GetZBQDVersion().ToString() == "3.2" && base.TBContext.ProjectFileInfo.CurrentProject.XMType == "3")
                {
                    base.TBContext.BasicDB.XSDCheckArea = "393";
                }
                else if (GetZBQDVersion().ToString() == "3.4" && base.TBContext.ProjectFileInfo.CurrentProject.XMType == "3")
                {
                    base.TBContext.BasicDB.XSDCheckArea = "491";
                }
                else if (GetZBQDVersion().ToString() == "3.5" && base.TBContext.ProjectFileInfo.CurrentProject.XMType == "3")
                {
                    base.TBContext.BasicDB.XSDCheckArea = "530";
                }
                else
                {
                    base.TBContext.BasicDB.XSDCheckArea = "210";
                }
            }
            else
            {
                // For XMType "1" the code changes only for the four listed template codes and
                // versions 2.0, 2.2 and 2.3. Otherwise XSDCheckArea keeps whatever value it
                // already had, for example the one set in toolAdd_Click.
                if (base.TBContext.ProjectFileInfo.CurrentProject.XMType == "1")
                {
                    if (base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "CJZFJSGWFB" || base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "CJZFWSZZHPGF" || base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "CJZFWSZXXQZ" || base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "CJZFWJZHSZJCSSXMSG")
                    {
                        string str = GetZBQDVersion();
                        if (str == "2.0")
                        {
                            base.TBContext.BasicDB.XSDCheckArea = "177";
                        }
                        else if (str == "2.2")
                        {
                            base.TBContext.BasicDB.XSDCheckArea = "264";
                        }
                        else if (str == "2.3")
                        {
                            base.TBContext.BasicDB.XSDCheckArea = "333";
                        }
                    }
                }
                // For XMType "2" an unknown version gives "0", which is non-empty, so the
                // CheckQDXML branch below still runs.
                if (base.TBContext.ProjectFileInfo.CurrentProject.XMType == "2")
                {
                    if (GetZBQDVersion().ToString() == "1.0")
                    {
                        base.TBContext.BasicDB.XSDCheckArea = "286";
                    }
                    else if (GetZBQDVersion().ToString() == "1.1")
                    {
                        base.TBContext.BasicDB.XSDCheckArea = "295";
                    }
                    else if (GetZBQDVersion().ToString() == "2.1")
                    {
                        base.TBContext.BasicDB.XSDCheckArea = "312";
                    }
                    else
                    {
                        base.TBContext.BasicDB.XSDCheckArea = "0";
                    }
                }
            }

            if (base.TBContext.ProjectFileInfo.GetProjectInforEx("ISFJQD") == "1")
            {
                string err = "";
                // The archive is extracted fresh on every check. Deleting the folder first keeps
                // files from an earlier archive from being validated.
                string tbpath = base.TBContext.TemplatePath + @"\投标解压清单";
                if (Directory.Exists(tbpath))
                {
                    Directory.Delete(tbpath, true);
                }
                ZipFile zp = new ZipFile();
                zp.UnZipFile(XMLPath, tbpath, "");
            
                try
                {
                    // XM.xml is checked against 建设项目.xsd in the 清单\1.0 folder of the area under
                    // the application's startup folder.
                    string jsxmxsdpath = Application.StartupPath + "\\" + base.TBContext.Area + @"\清单\1.0\建设项目.xsd";
                    Stream jsxmxsd = new MemoryStream(File.ReadAllBytes(jsxmxsdpath));
                    List<string> listjsxm = XsdCheck(tbpath + @"\XM.xml", jsxmxsd);
                    if (listjsxm.Count > 0)
                    {
                        foreach (string s in listjsxm)
                        {
                            err += s + ",";
                        }
                    }

                    string wjmcdwgc = "";
                    List<string> listdwgc = new List<string>();
                    string dwgcxsdpath = Application.StartupPath + "\\" + base.TBContext.Area + @"\清单\1.0\单位工程.xsd";
                    XmlDocument docXM = new XmlDocument();
                    docXM.Load(tbpath + @"\XM.xml");
                    Stream dwgcxsd = null;
                    // Each Dwgc node names a unit file inside the archive through Wjmc, and each
                    // named file is validated against 单位工程.xsd. A failure in one file is recorded
                    // with its name and the loop moves on to the next file.
                    XmlNodeList list1 = docXM.SelectNodes("/Jsxm/Fyzc/Gcfy/Jzazgcf/Dxgc/Dwgc");
                    foreach (XmlNode node1 in list1)
                    {
                        wjmcdwgc = node1.Attributes["Wjmc"].Value;
                        // A Wjmc that resolves outside the extraction folder throws. The outer
                        // catch then replaces every collected message with its generic one.
                        if (!IsInsideFolder(tbpath, tbpath + @"\" + wjmcdwgc))
                        {
                            throw new InvalidDataException("单位工程文件名无效：" + wjmcdwgc);
                        }
                        try
                        {
                            // A new stream is read for every file because the previous one is
                            // closed in finally.
                            dwgcxsd = new MemoryStream(File.ReadAllBytes(dwgcxsdpath));
                            listdwgc = XsdCheck(tbpath + @"\" + wjmcdwgc, dwgcxsd);

                            if (listdwgc.Count > 0)
                            {
                                foreach (string s in listdwgc)
                                {
                                    err += s + ",";
                                }

                            }

                        }
                        catch (Exception ex)
                        {
                            err += wjmcdwgc + ":" + ex.Message + ",";
                        }
                        finally
                        {
                            if (dwgcxsd != null)
                            {
                                dwgcxsd.Close();
                            }
                        }
                    }
                }
                catch (Exception e)
                {
                    err = "投标清单接口校验存在问题，请使用正确的投标清单！";
                }
                if (!string.IsNullOrEmpty(err))
                {
                    Log.Error("工程量清单转换失败，清单校验不通过" + err);
                    // The full text is logged first, then shortened for the dialog. Example: a
                    // 450-character message shows its first 300 characters followed by "...".
                    if (err.Length > 300)
                    {
                        err = err.Substring(0, 300) + "...";
                    }
                    MsgBox.ShowError("转换失败:清单XML文件存在问题:\r\n" + err);
                    return false;
                }
            }
            else if (string.IsNullOrEmpty(base.TBContext.QDHandAreaPath))
            {
                // When XSDCheckArea is empty no check runs here and the method returns true.
                if (!string.IsNullOrEmpty(base.TBContext.BasicDB.XSDCheckArea))
                {
                    string strRet = new ComFunction().CheckQDXML(base.TBContext, XMLPath, base.TBContext.BasicDB.XSDCheckArea, base.TBContext.ProjectFileInfo.CurrentProject.XMType, base.TBContext.ProjectFileInfo.CurrentProject.BiaoDuanType, base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode);
                    if (!string.IsNullOrEmpty(strRet))
                    {
                        Log.Error("工程量清单转换失败，清单校验不通过" + strRet);
                        if (strRet.Length > 300)
                        {
                            strRet = strRet.Substring(0, 300) + "...";
                        }
                        MsgBox.ShowError("转换失败:清单XML文件存在问题:\r\n" + strRet);
                        return false;
                    }
                }
            }
            else
            {

                string strRet = new ComFunction().CheckQDXML(base.TBContext.QDHandAreaPath, XMLPath, "投标清单.xsd");
                if (!string.IsNullOrEmpty(strRet))
                {
                    Log.Error("工程量清单转换失败，清单校验不通过" + strRet);
                    if (strRet.Length > 300)
                    {
                        strRet = strRet.Substring(0, 300) + "...";
                    }
                    MsgBox.ShowError("转换失败:清单XML文件存在问题:\r\n" + strRet);
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Turns the checked XML into OutPDF using the cover and notes PDFs loaded in ShowLoad.
        /// Failures are thrown, and toolBtnSCQD_Click catches and reports them.
        /// </summary>
        protected override void ConvertXML2PDF(string XMLPath, string OutPDF)
        {
            if (!string.IsNullOrEmpty(base.TBContext.QDHandAreaPath))
            {
                // When QDHandAreaPath is set, conversion goes through ZtbQingBiaoProxy. A
                // non-empty ErrorInfo is logged and rethrown so that the caller stops before
                // saving.
                QingBiaoInfo info = new ZtbQingBiaoProxy().ConvertTELLANO(base.TBContext.QDHandAreaPath, XMLPath, this.SMPDFFile, this.CoverPDFFile, OutPDF, base.TBContext.ProjectFileInfo.CurrentProject.XMType, base.TBContext.ProjectFileInfo.CurrentProject.BiaoDuanType, base.TBContext.BasicDB.XSDCheckArea, "TB", "", "", 0x2ee0);
                if (!string.IsNullOrEmpty(info.ErrorInfo))
                {
                    Log.Error(info.ErrorInfo);
                    throw new Exception(info.ErrorInfo);
                }
            }
            else
            {
                if (base.TBContext.ProjectFileInfo.GetProjectInforEx("ISFJQD") == "1")
                {
                    // For ISFJQD lists the converter DLL in the area's 清单 folder is loaded by
                    // reflection, and its TELLANOCreate instance does the work.
                    string filename = Application.StartupPath + "\\" + base.TBContext.Area + @"\清单\ElvaLio.dll";
                    Assembly asm = Assembly.LoadFile(filename);
                    Type t = asm.GetType("ElvaLio.TELLANOCreate");
                    object obj = Activator.CreateInstance(t);
                    EventInfo practiceDelegateEvent = t.GetEvent("convertProcess");
                    // The convertProcess event is bound by name to QDConvertProcess.
                    // Type.GetMethod(string) finds only public methods, and
                    // Delegate.CreateDelegate throws if the signature does not match the event's
                    // handler type.
                    MethodInfo practiceMethodInfo = base.GetType().GetMethod("QDConvertProcess");
                    Delegate handlerDelegateForPractice = Delegate.CreateDelegate(practiceDelegateEvent.EventHandlerType, this, practiceMethodInfo);
                    practiceDelegateEvent.AddEventHandler(obj, handlerDelegateForPractice);
                    this.TBContext.FireDoProcess("准备转PDF", 10M);
                    base.startPos = 20;
                    base.Percent = 80;
                    MethodInfo mi = null;
                    if (base.TBContext.ProjectFileInfo.GetProjectInforEx("ISFJQD") == "1")
                    {
                        string tbpath = base.TBContext.TemplatePath + @"\投标解压清单";
                        if (Directory.Exists(tbpath))
                        {
                            Directory.Delete(tbpath, true);
                        }
                        ZipFile zp = new ZipFile();
                        zp.UnZipFile(XMLPath, tbpath, "");
                        // From here the converter receives the extraction folder rather than the
                        // archive path.
                        XMLPath = tbpath;
                        // The eight-argument ConvertTELLANO_10 is chosen only for "V1.0". With any
                        // other version mi stays null and the five-argument ConvertTELLANO is used.
                        if (this.GetZBQDVersion().ToString() == "V1.0")
                        {
                            mi = t.GetMethod("ConvertTELLANO_10", new Type[] { typeof(string), typeof(string), typeof(string), typeof(string), typeof(string), typeof(string), typeof(string), typeof(string) });
                        }
                    }
                    else
                    {
                        mi = t.GetMethod("ConvertTELLANO", new Type[] { typeof(string), typeof(string), typeof(string), typeof(string), typeof(string), typeof(string), typeof(string), typeof(string) });
                    }
                    if (mi != null)
                    {
                        // The eight arguments are passed in this order: mode "TB", source path,
                        // notes PDF, cover PDF, output PDF, XMType, BiaoDuanType and AreaName.
                        mi.Invoke(obj, new object[] { "TB", XMLPath, this.SMPDFFile, this.CoverPDFFile, OutPDF, base.TBContext.ProjectFileInfo.CurrentProject.XMType, base.TBContext.ProjectFileInfo.CurrentProject.BiaoDuanType, base.TBContext.ProjectFileInfo.CurrentProject.AreaName });
                    }
                    else
                    {
                        // Fallback call with only the first five arguments.
                        mi = t.GetMethod("ConvertTELLANO");
                        mi.Invoke(obj, new object[] { "TB", XMLPath, this.SMPDFFile, this.CoverPDFFile, OutPDF });
                    }

                }
                else
                {
                    base.ConvertXML2PDF(XMLPath, OutPDF);
                }
            }
        }
        private Dictionary<string, string> Parmas = new Dictionary<string, string>();
        /// <summary>
        /// Filled by Doc_Validate and returned by XsdCheck as the same list object. Each XsdCheck
        /// call clears it, so a caller must read the results before calling again, which XSDCheckQD
        /// does.
        /// </summary>
        private List<string> ValidateInfos = new List<string>();
        /// <summary>
        /// Shows the list header (XH, BH, Name) from the file's root element. A missing path,
        /// including the "" passed after a failed import, just unbinds the grid. All errors are
        /// swallowed, and in that case the grid keeps its previous binding.
        /// </summary>
        protected override void InitDataGrid(string filePath)
        {
            if (!File.Exists(filePath))
            {
                this.dgvList.DataSource = null;
                this.dgvList.ClearSelection();
            }
            else
            {
                try
                {
                    // The table is created once with its three columns and then only cleared, so
                    // the grid's bound columns stay stable between imports.
                    if (this.dt == null)
                    {
                        this.dt = new DataTable("List");
                        this.dt.Columns.Add(new DataColumn("XH"));
                        this.dt.Columns.Add(new DataColumn("BH"));
                        this.dt.Columns.Add(new DataColumn("Name"));
                    }
                    else
                    {
                        this.dt.Clear();
                    }
                    // For ISFJQD the path is an archive, so it is extracted again and its XM.xml
                    // is read instead.
                    if (base.TBContext.ProjectFileInfo.GetProjectInforEx("ISFJQD") == "1")
                    {
                        string tbpath = base.TBContext.TemplatePath + @"\投标解压清单";
                        if (Directory.Exists(tbpath))
                        {
                            Directory.Delete(tbpath, true);
                        }
                        ZipFile zp = new ZipFile();
                        zp.UnZipFile(filePath, tbpath, "");
                        filePath = tbpath + @"\XM.xml";
                    }
                    XmlDocument docPrice = new XmlDocument();
                    docPrice.Load(filePath);
                    if (base.TBContext.ProjectFileInfo.CurrentProject.XMType == "1" || base.TBContext.ProjectFileInfo.CurrentProject.XMType == "2")
                    {
                        if (base.TBContext.ProjectFileInfo.GetProjectInforEx("ISFJQD") == "1")
                        {
                            int indexTBQD = 0;
                            // SelectNodes with a relative name from the document node matches only
                            // a root element of that name, so at most one row is added. Example:
                            // <JingJiBiao Xmbh="A1" Xmmc="X"> gives XH "1", BH "A1", Name "X".
                            foreach (XmlNode node in docPrice.SelectNodes("Jsxm"))
                            {
                                indexTBQD++;
                                DataRow row = this.dt.NewRow();
                                row["XH"] = indexTBQD.ToString();
                                row["BH"] = node.Attributes["Xmbh"].Value;
                                row["Name"] = node.Attributes["Xmmc"].Value;
                                this.dt.Rows.Add(row);
                            }
                        }
                        else
                        {
                            int indexTBQD = 0;
                            foreach (XmlNode node in docPrice.SelectNodes("JingJiBiao"))
                            {
                                indexTBQD++;
                                DataRow row = this.dt.NewRow();
                                row["XH"] = indexTBQD.ToString();
                                row["BH"] = node.Attributes["Xmbh"].Value;
                                row["Name"] = node.Attributes["Xmmc"].Value;
                                this.dt.Rows.Add(row);
                            }
                        }
                        
                    }
                    else if (base.TBContext.ProjectFileInfo.CurrentProject.XMType == "3")
                    {
                        // Water projects read the same attributes from /JingJiBiao. A missing node
                        // or attribute leaves the table empty without an error.
                        try
                        {
                            XmlNode node = docPrice.SelectSingleNode("/JingJiBiao");
                            int v = 1;
                            DataRow row = this.dt.NewRow();
                            row["XH"] = v;
                            row["BH"] = node.Attributes["Xmbh"].Value;
                            row["Name"] = node.Attributes["Xmmc"].Value;
                            this.dt.Rows.Add(row);
                        }
                        catch { }
                    }
                    this.dgvList.AutoGenerateColumns = false;
                    this.dgvList.DataSource = this.dt;
                    this.dgvList.ClearSelection();
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Returns the interface version of the latest stored tender list: the FileType 911 file at
        /// the highest ZBDYTimes, decompressed to 解密招标清单.xml when possible. It returns "" when the
        /// file is missing, when XMType is not 1, 2 or 3, or when loading fails outside template
        /// CJZFWJZHSZJCSSXMSG.
        /// </summary>
        private string GetZBQDVersion()
        {
            string zbqdversion = "";
            int maxFileTimes = base.TBContext.ProjectFileInfo.ExecuteToInt("select max(ZBDYTimes) from TBFiles");
            // Called for the highest round before the path lookup below, which reads the file for
            // the same round.
            base.TBContext.ProjectFileInfo.GetFileBinary("工程量清单.xml", "-1", maxFileTimes, "0");
            string qdFileName = "";
            string filepath = base.TBContext.ProjectFileInfo.GetFilePathByFileType("911", out qdFileName, maxFileTimes);
            if (File.Exists(filepath))
            {
                qdFileName = base.TBContext.ProjectFileInfo.ExecuteToString("select FileName from TBFiles where FileType=911");
                string filezbpath = base.TBContext.GetTemplatePath() + @"\解密招标清单.xml";
                try
                {
                    DotZLib.Decompress(filepath, filezbpath);
                    filepath = filezbpath;
                }
                catch { }
                try
                {
                    XmlDocument docPrice = new XmlDocument();
                    docPrice.Load(filepath);
                    XmlNode node = docPrice.SelectSingleNode("/JingJiBiao");
                    // XMType "2" prefers Bbh and falls back to Version; types "1" and "3" read
                    // only Version.
                    if (base.TBContext.ProjectFileInfo.CurrentProject.XMType == "2")
                    {
                        try
                        {
                            zbqdversion = node.Attributes["Bbh"].Value.ToString();
                        }
                        catch
                        {
                            zbqdversion = node.Attributes["Version"].Value.ToString();
                        }
                    }
                    else if (base.TBContext.ProjectFileInfo.CurrentProject.XMType == "3")
                    {
                        zbqdversion = node.Attributes["Version"].Value.ToString();
                    }
                    else if (base.TBContext.ProjectFileInfo.CurrentProject.XMType == "1")
                    {
                        zbqdversion = node.Attributes["Version"].Value.ToString();
                    }
                    // A tender list that loads as XML marks this template code as a non-archive
                    // list by setting ISFJQD to "0".
                    if (base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "CJZFWJZHSZJCSSXMSG")
                    {
                        base.TBContext.ProjectFileInfo.SaveProjectExInfor("ISFJQD", "0");
                    }
                }
                catch(Exception ex)
                {
                    // For this template code a file that does not load as XML is treated as a zip
                    // archive. Its Jsxm Bzbbh becomes the version, and ISFJQD is set to "1" only
                    // for "V1.0". Errors thrown inside this catch reach the caller.
                    if (base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "CJZFWJZHSZJCSSXMSG")
                    {
                        string jsqdpath = base.TBContext.TemplatePath + @"\招标解压清单";
                        if (Directory.Exists(jsqdpath))
                        {
                            Directory.Delete(jsqdpath, true);
                        }
                        ZipFile zp = new ZipFile();
                        zp.UnZipFile(filepath, jsqdpath, "");
                        filepath = jsqdpath + @"\XM.xml";
                        XmlDocument docXM = new XmlDocument();
                        docXM.Load(filepath);
                        XmlNode node = docXM.SelectSingleNode("/Jsxm");
                        zbqdversion = node.Attributes["Bzbbh"].Value.ToString();
                        if (zbqdversion == "V1.0")
                        {
                            base.TBContext.ProjectFileInfo.SaveProjectExInfor("ISFJQD", "1");
                        }
                    }
                }
            }
            return zbqdversion;
        }

        /// <summary>
        /// Runs the whole conversion: Excel panel output, existence checks, XSDCheckQD,
        /// ConvertXML2PDF, SaveXMLPDFFile, temp cleanup and PDF display. The button stays disabled
        /// until the run ends; early returns before the try block re-enable it themselves, and the
        /// finally block covers the rest.
        /// </summary>
        protected override void toolBtnSCQD_Click(object sender, EventArgs e)
        {
            toolBtnSCQD.Enabled = false;
            string filename = Application.StartupPath + "\\" + base.TBContext.Area + @"\清单\ElvaLio.dll";
            if (ALTexcelQDImportPanel != null && ALTexcelQDImportPanel.IsUsed)
            {
                // When the project-specific Excel panel is in use, its generated XML replaces
                // filePath and is stored as the node's file. If no file was produced, the run ends
                // here.
                filePath = ALTexcelQDImportPanel.ConvertToXML();
                if (!File.Exists(filePath))
                {
                    toolBtnSCQD.Enabled = true;
                    return;
                }
                base.TBContext.ProjectFileInfo.SaveFile(base.OpenNodeName, base.FileCatalog, filePath, "0", "");
            }
            // The converter DLL must exist before any conversion, even on paths that end up using
            // the proxy or the base converter.
            if (!File.Exists(filename))
            {
                MsgBox.ShowError("转换PDF处理程序不存在!");
                toolBtnSCQD.Enabled = true;
                return;
            }
            if (excelQDImportPanel != null && excelQDImportPanel.IsUsed)
            {
                filePath = excelQDImportPanel.ConvertToXML();
                base.TBContext.ProjectFileInfo.SaveFile(base.OpenNodeName, base.FileCatalog, filePath, "0", "");
            }
            if (!File.Exists(filePath))
            {
                MsgBox.ShowWarning("未传入清单文件，无法生成!");
                toolBtnSCQD.Enabled = true;
                return;
            }
            //主动弹出进度条
            base.TBContext.FireInitProcessBar("转换工程量清单", 0, 0x64, ProcessEventArgs.SowType.Progressalter, false);
            try
            {
                string pdffile = base.TBContext.TemplateTmpPath + base.OpenNodeName + ".pdf";
                string timeMsg = "";
                long _debugTick = 0L;
                base.TBContext.FireDoProcess("清单校验", 20M);
                _debugTick = ComFunction.GetStartTick();
                // A false result returns inside the try block, so finally still ends the progress
                // bar and re-enables the button.
                if (!this.XSDCheckQD(filePath))
                {
                    return;
                }
                timeMsg = timeMsg + "XSDCheck用时:" + ComFunction.GetSpanSecond(_debugTick) + "\r\n";
                _debugTick = ComFunction.GetStartTick();
                base.TBContext.FireDoProcess("开始转PDF", 30M);
                this.ConvertXML2PDF(filePath, pdffile);
                timeMsg = timeMsg + "转PDF用时:" + ComFunction.GetSpanSecond(_debugTick) + "\r\n";
                _debugTick = ComFunction.GetStartTick();
                //将PDF文件及XML文件写入到数据库
                this.SaveXMLPDFFile(filePath, pdffile, ref timeMsg, ref _debugTick);
                string mdbpath = base.TBContext.TemplateTmpPath + @"123.mdb";
                FileOpi.Delete(mdbpath);
                mdbpath = base.TBContext.TemplateTmpPath + @"123.db3";
                FileOpi.Delete(mdbpath);
                base.TBContext.FireDoProcess("打开PDF", 95M);
                _debugTick = ComFunction.GetStartTick();
                basePdf2.ShowFile(pdffile,true);
                timeMsg = timeMsg + "打开PDF:" + ComFunction.GetSpanSecond(_debugTick) + "\r\n";
                _debugTick = ComFunction.GetStartTick();
                MsgBox.ShowInformation("转换成功!");
                Log.Debug("转换清单完成，用时情况如下：" + timeMsg);
            }
            catch (Exception ex)
            {
                base.TBContext.FireDoProcess("", 100M);
                Log.Error("工程量清单转换失败:", ex);
                // Exceptions thrown through MethodInfo.Invoke arrive wrapped in
                // TargetInvocationException, so the inner message is the converter's own error.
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
                base.TBContext.FireProcessEnd();
                toolBtnSCQD.Enabled = true;
            }
        }

        /// <summary>
        /// Only version 3.0 water projects get this custom load; every other case uses the base
        /// ShowLoad.
        /// </summary>
        public override void ShowLoad()
        {
            this.toolStripLabel1.Visible = false;
            if (GetZBQDVersion() == "3.0" && base.TBContext.ProjectFileInfo.CurrentProject.XMType == "3")
            {
                if (base.DesignMode)
                {
                    return;
                }
                string path = base.TBContext.ProjectFileInfo.GetPDFFile(base.OpenNodeName, base.FileCatalog);
                if (!string.IsNullOrEmpty(path))
                {
                    // The last tab page, which holds basePdf2, is selected when a generated PDF
                    // already exists.
                    this.tabUploadQD.SelectedIndex = this.tabUploadQD.TabPages.Count - 1;
                    basePdf2.ShowFile(path);
                }
                // The cover (type 103) and general notes (type 104) PDFs are kept in CoverPDFFile
                // and SMPDFFile for ConvertXML2PDF. Where a PDF is missing and editing is not
                // allowed, a warning page is shown instead.
                this.CoverPDFFile = base.TBContext.ProjectFileInfo.GetPDFFile("清单封面", base.FileCatalog, "103");
                if (File.Exists(this.CoverPDFFile))
                {
                    this.basePdfCover.ShowFile(this.CoverPDFFile, false);
                }
                else if (!SystemInfo.IsAllowEdit())
                {
                    base.InitWarningPage(this.tabPageCover, this.basePdfCover.Location, this.basePdfCover.Size, "WordQTips");
                }
                this.SMPDFFile = base.TBContext.ProjectFileInfo.GetPDFFile("清单总说明", base.FileCatalog, "104");
                if (File.Exists(this.SMPDFFile))
                {
                    this.basePdf1.ShowFile(this.SMPDFFile, false);
                }
                else if (!SystemInfo.IsAllowEdit())
                {
                    base.InitWarningPage(this.tabZongSM, this.basePdf1.Location, this.basePdf1.Size, "WordQTips");
                }
                // Restores filePath from the stored working copy so that conversion can run
                // without importing again.
                string filepath = base.TBContext.ProjectFileInfo.GetFile(base.OpenNodeName, base.FileCatalog);
                if (File.Exists(filepath))
                {
                    this.filePath = filepath;
                    this.InitDataGrid(this.filePath);
                }
                AllowExcelQDImport = true;
                InitExcelQDPanel();
            }
            else
            {
                base.ShowLoad();
            }
        }

        /// <summary>
        /// Builds the project-specific Excel import panel for XMType "3" only; for other types
        /// nothing is done and the base panel is not created either. With AllowExcelQDImport false
        /// the panel is still added and hooked, and the base setup runs afterwards.
        /// </summary>
        protected override void InitExcelQDPanel()
        {
            if (base.TBContext.ProjectFileInfo.CurrentProject.XMType == "3")
            {
                string areaName = "新疆水利";
                string dqindex = "210";
                ALTexcelQDImportPanel = new ExcelQDImportPanel(areaName);
                ALTexcelQDImportPanel.DQInfo = dqindex;
                ALTexcelQDImportPanel.Dock = DockStyle.Fill;
                ALTexcelQDImportPanel.Visible = false; ;
                ALTexcelQDImportPanel.TBContext = TBContext;
                ALTexcelQDImportPanel.useQDFileclick += excelQDImportPanel_useQDFileclick;
                ALTexcelQDImportPanel.RemoveAllQD += excelQDImportPanel_RemoveAllQD;
                ALTexcelQDImportPanel.FileCatalog = FileCatalog;
                ALTexcelQDImportPanel.OpenNodeName = OpenNodeName;
                this.tabSelectQD.Controls.Add(ALTexcelQDImportPanel);
                tabUploadQD.SelectedIndexChanged += tabUploadQD_SelectedIndexChanged;
                // Visibility rule: a stored Excel project file (type 108) shows the panel and
                // initialises it. Otherwise an existing XML file hides the panel, and no file
                // shows it.
                if (AllowExcelQDImport)
                {
                    bool Fileexist = true;
                    string xmlfile = base.TBContext.ProjectFileInfo.GetFile(base.OpenNodeName, base.FileCatalog);
                    string dwpath = "";
                    xmlfile = base.TBContext.ProjectFileInfo.GetFile(base.OpenNodeName, base.FileCatalog);
                    if (!File.Exists(xmlfile))
                    {
                        Fileexist = false;
                    }
                    base.TBContext.ProjectFileInfo.ExecuteToString("select TBUnitPath from ProjectInfo", out dwpath);
                    bool dwpathchange = false;
                    if (string.IsNullOrWhiteSpace(dwpath))
                    {
                        dwpathchange = true;
                    }
                    else
                    {
                        if (!dwpath.EndsWith("投标单位"))
                        {
                            dwpathchange = true;
                        }
                    }
                    // A blank TBUnitPath, or one not ending in 投标单位, makes the panel select its
                    // project again. Any existing XML is then ignored, so the panel is shown.
                    if (dwpathchange)
                    {
                        ALTexcelQDImportPanel.InitSelectProject();
                        Fileexist = false;
                    }
                    bool exitsExcelQingdanFile = base.TBContext.ProjectFileInfo.ContainsFile("Excel清单工程", base.FileCatalog, "108");
                    if (exitsExcelQingdanFile)
                    {
                        ShowExcelQDPanel(true);
                        ALTexcelQDImportPanel.Init();
                    }
                    else if (Fileexist)
                    {
                        ShowExcelQDPanel(false);
                    }
                    else
                    {
                        ShowExcelQDPanel(true);
                    }
                }
                else
                {
                    base.InitExcelQDPanel();
                }
            }
        }

        /// <summary>
        /// Saves the panel's project path whenever the user switches tabs while the panel is in
        /// use.
        /// </summary>
        protected override void tabUploadQD_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (ALTexcelQDImportPanel != null && ALTexcelQDImportPanel.IsUsed)
            {
                ALTexcelQDImportPanel.SaveProjectPath();
            }
        }

        /// <summary>
        /// Clears the grid and the generated PDF; filePath itself is left unchanged.
        /// </summary>
        protected override void excelQDImportPanel_RemoveAllQD(object sender, EventArgs e)
        {
            InitDataGrid("");
            ClearGenPDF();
        }

        /// <summary>
        /// Runs the normal file import. The panel is then hidden whenever the project holds the
        /// node's file, including when the dialog was cancelled but a file had been stored earlier.
        /// </summary>
        protected override void excelQDImportPanel_useQDFileclick(object sender, EventArgs e)
        {
            this.toolAdd_Click(this, e);
            bool Fileexist = true;
            string xmlfile = base.TBContext.ProjectFileInfo.GetFile(base.OpenNodeName, base.FileCatalog);
            if (!File.Exists(xmlfile))
            {
                Fileexist = false;
            }
            if (Fileexist)
            {
                ShowExcelQDPanel(false);
            }
        }

        /// <summary>
        /// Closes and disposes the three PDF viewers and saves the panel path. It always returns
        /// true, so closing is never blocked.
        /// </summary>
        public override bool OnPrepareClose()
        {
            if (basePdf2 != null)
            {
                basePdf2.CloseFile();
                basePdf2.Dispose();
            }
            if (basePdf1 != null)
            {
                basePdf1.CloseFile();
                basePdf1.Dispose();
            }
            if (basePdfCover != null)
            {
                basePdfCover.CloseFile();
                basePdfCover.Dispose();
            }
            if (ALTexcelQDImportPanel != null && ALTexcelQDImportPanel.IsUsed)
            {
                ALTexcelQDImportPanel.SaveProjectPath();
            }
            return true;
        }
        /// <summary>
        /// Showing the panel hides every direct child of tabSelectQD and then makes the panel
        /// visible. Hiding it does the reverse and also sets IsUsed to false, so toolBtnSCQD_Click
        /// stops taking XML from it.
        /// </summary>
        protected override void ShowExcelQDPanel(bool show)
        {
            if (show)
            {
                foreach (Control c in tabSelectQD.Controls)
                {
                    if (c.Parent == tabSelectQD)
                    {
                        c.Visible = false;
                    }
                }
                ALTexcelQDImportPanel.Visible = true;
            }
            else
            {
                foreach (Control c in tabSelectQD.Controls)
                {
                    if (c.Parent == tabSelectQD)
                    {
                        c.Visible = true;
                    }
                }
                ALTexcelQDImportPanel.Visible = false;
                ALTexcelQDImportPanel.IsUsed = false;
            }
        }

        /// <summary>
        /// The trailing separator stops C:\a\bc from matching C:\a\b. Example: base C:\a\b with
        /// path C:\a\b\..\c.xml resolves to C:\a\c.xml, which does not start with C:\a\b\, so the
        /// result is false.
        /// </summary>
        private static bool IsInsideFolder(string baseFolder, string path)
        {
            string root = Path.GetFullPath(baseFolder).TrimEnd('\\', '/') + Path.DirectorySeparatorChar;
            // The comparison ignores case, so C:\A\B\x.xml counts as inside c:\a\b.
            return Path.GetFullPath(path).StartsWith(root, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Extracts the bid archive into 投标解压清单, clearing any earlier contents first, and returns
        /// Bzbbh and Wjlx from its Jsxm root joined by ★. A missing attribute throws, which
        /// toolAdd_Click's outer catch reports.
        /// </summary>
        private string GetTBQDVersion(string tbpath)
        {
            string tbqdversion = "";
            string tbqdPath = TBContext.TemplatePath + @"\投标解压清单";
            if (Directory.Exists(tbqdPath))
            {
                Directory.Delete(tbqdPath, true);
            }
            ZipFile zp = new ZipFile();
            zp.UnZipFile(tbpath, tbqdPath, "");
            string filepath = tbqdPath + @"\XM.xml";
            XmlDocument docXM = new XmlDocument();
            docXM.Load(filepath);
            XmlNode node = docXM.SelectSingleNode("/Jsxm");
            tbqdversion = node.Attributes["Bzbbh"].Value.ToString();
            string wjlx = node.Attributes["Wjlx"].Value.ToString();
            return tbqdversion + "★" + wjlx;
        }
        /// <summary>
        /// Validates one XML file against the schema in the stream. Errors go to Doc_Validate
        /// instead of being thrown, so every violation is collected, and the method returns
        /// ValidateInfos itself. The stream is not closed here; the caller owns it.
        /// </summary>
        public List<string> XsdCheck(string XmlFilePath, Stream ss)
        {
            ValidateInfos.Clear();
            XmlDocument doc = new XmlDocument();
            doc.Load(XmlFilePath);
            XmlReaderSettings ReadSetting = new XmlReaderSettings();
            // Allows a DTD inside the schema document read from the stream.
            ReadSetting.ProhibitDtd = false;
            using (XmlReader reader = XmlReader.Create(ss, ReadSetting))
            {
                XmlSchemaSet Schema = new XmlSchemaSet();
                // A null namespace takes the target namespace from the schema itself.
                Schema.Add(null, reader);
                doc.Schemas = Schema;
                ValidateInfos.Clear();
                doc.Validate(Doc_Validate);
            }
            XmlReader readerall = XmlReader.Create(XmlFilePath);
            while (readerall.Read())
            {
                if (readerall.IsStartElement())
                {
                    readerall.Read();
                }
            }
            readerall.Close();
            return ValidateInfos;
        }
        /// <summary>
        /// 错误信息
        /// </summary>
        /// <param name="sender">发生校验错误的文件</param>
        /// <param name="e"></param>
        private void Doc_Validate(object sender, ValidationEventArgs e)
        {
            string xpath = "";
            if (e.Exception is XmlSchemaValidationException)
            {
                //发生错误的XML节点
                object obj = ((XmlSchemaValidationException)e.Exception).SourceObject;
                XmlNode node = null;
                // For an attribute error the path starts at the element that owns the attribute,
                // because an attribute has no ParentNode.
                if (obj is XmlAttribute)
                {
                    node = (obj as XmlAttribute).OwnerElement;
                }
                else if (obj is XmlNode)
                {
                    node = obj as XmlNode;
                }
                while (node != null)
                {
                    xpath = node.Name + @"\" + xpath;
                    node = node.ParentNode;
                }
                if (xpath.StartsWith("#document"))
                {
                    xpath = xpath.Substring("#document".Length);
                }
                xpath = xpath.TrimEnd('\\');
            }
            //错误消息
            string strError = "";
            // Errors without a schema source object keep the bare message.
            if (!string.IsNullOrEmpty(xpath))
            {
                strError = xpath + ":" + e.Message;
            }
            else
            {
                strError = e.Message;
            }
            ValidateInfos.Add(strError);
        }
    }
}
