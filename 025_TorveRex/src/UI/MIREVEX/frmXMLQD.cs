/*
 * Overrides a base quantity-list (清单) form to validate list XML, fill the list grid, import a list
 * file, and save the XML and PDF. The project's XMType ("1", "2", "3", "7") decides the file
 * extension, the XML elements read, the column headers, and part of the check area. toolAdd_Click
 * decompresses the chosen file when it can and copies it into tmp under OpenNodeName. It then
 * checks that the file's JingJiBiao Version matches the latest stored tender list, fills the grid
 * through InitDataGrid, and saves both the working copy and the original. The base form's filePath
 * field, dt table and dgvList grid hold state across these calls.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using System.IO;
using System.Xml;
using TorveRex.Bizlogic;
using AlvorioWinLib.Common;
using TorveRex.Bizlogic.@global;

namespace TorveRex.UI.MIREVEX
{
    [TBUI("3", true)]
    public class frmXMLQD : ElroNo.QDManage.frmXMLQD
    {
        /// <summary>
        /// Returns true when no check area is configured or when the check finds nothing. Otherwise
        /// it logs the full message, shows a shortened one and returns false. The area starts from
        /// BasicDB, and the Version in tmp\PBZB.xml and the project's XMType can replace it.
        /// </summary>
        protected override bool XSDCheckQD(string XMLPath)
        {
            //检查清单的XSD
            if (!string.IsNullOrEmpty(TBContext.BasicDB.XSDCheckArea))
            {
                string checkarea = TBContext.BasicDB.XSDCheckArea;

                XmlDocument TempDoc1 = new XmlDocument();
                TempDoc1.XmlResolver = null;
                TempDoc1.Load(TBContext.GetTemplatePath() + "\\tmp\\PBZB.xml");

                XmlNode nodeTemp1 = TempDoc1.SelectSingleNode("/XiangMuInfo/JingJiBiao");
                // RemoveAll detaches everything, and AppendChild makes the JingJiBiao node the
                // document root. That is why the relative "JingJiBiao" selections below find it.
                TempDoc1.RemoveAll();
                TempDoc1.AppendChild(nodeTemp1);

                // Versions "3.1", "3.2" and "4.0" each replace the area with a fixed code, and any
                // other version keeps the BasicDB value. XMType "7" is checked last, so its code
                // wins over all of them.
                if (TempDoc1.SelectSingleNode("JingJiBiao").Attributes["Version"].Value.Equals("3.1"))
                {
                    checkarea = "144";
                }

                if (TempDoc1.SelectSingleNode("JingJiBiao").Attributes["Version"].Value.Equals("3.2"))
                {
                    checkarea = "200";
                }
                if (TempDoc1.SelectSingleNode("JingJiBiao").Attributes["Version"].Value.Equals("4.0"))
                {
                    checkarea = "202";
                }
                if (TBContext.ProjectFileInfo.CurrentProject.XMType == "7")
                    checkarea = "214";

                string xsdtemp = new ComFunction().CheckQDXML(TBContext, XMLPath
                    , checkarea, TBContext.ProjectFileInfo.CurrentProject.XMType, TBContext.ProjectFileInfo.CurrentProject.BiaoDuanType, TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode);
                if (!string.IsNullOrEmpty(xsdtemp))
                {
                    Golobal.Log.Error("工程量清单转换失败，清单校验不通过" + xsdtemp);

                    // For example, a 450-character message shows its first 300 characters followed
                    // by "...".
                    if (xsdtemp.Length > 300)
                        xsdtemp = xsdtemp.Substring(0, 300) + "...";

                    MsgBox.ShowError("转换失败:清单XML文件存在问题:\r\n" + xsdtemp);
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// A missing file unbinds the grid. dt is created once with XH, BH and Name columns and is
        /// only cleared on later calls. Any exception is swallowed, so the grid keeps whatever rows
        /// were added before the failure.
        /// </summary>
        protected override void InitDataGrid(string filePath)
        {
            if (!File.Exists(filePath))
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

                XmlDocument qdXmlDoc = new XmlDocument();
                qdXmlDoc.XmlResolver = null;
                qdXmlDoc.Load(filePath);

                if (this.TBContext.ProjectFileInfo.CurrentProject.XMType == "1")
                {
                    // XMType "1" gives one row per Dxgcxx element, numbered from 1, with its
                    // Dxgcbh code and Dxgcmc name.
                    int i = 0;
                    foreach (XmlNode child in qdXmlDoc.SelectNodes("JingJiBiao/Dxgcxx"))
                    {
                        i++;
                        DataRow newRow = dt.NewRow();
                        newRow["XH"] = i.ToString();
                        newRow["BH"] = child.Attributes["Dxgcbh"].Value;
                        newRow["Name"] = child.Attributes["Dxgcmc"].Value;
                        dt.Rows.Add(newRow);
                    }
                }

                if (this.TBContext.ProjectFileInfo.CurrentProject.XMType == "2")
                {
                    this.dgvList.Columns["Column3"].HeaderText = "章次";
                    this.dgvList.Columns["Column4"].HeaderText = "科目名称";

                    // XMType "2" first reads the children of Qdhz using their Zc and Kmmc
                    // attributes. If that throws, for example because Qdhz is absent, it falls
                    // back to Dxgcxx as in type "1", and any rows already added stay.
                    try
                    {
                        XmlNode qdhzNode = qdXmlDoc.SelectSingleNode("/JingJiBiao/Qdhz");
                        int i = 1;
                        foreach (XmlNode row in qdhzNode.ChildNodes)
                        {
                            DataRow newRow = dt.NewRow();
                            newRow["XH"] = i;
                            newRow["BH"] = row.Attributes["Zc"].Value;
                            newRow["Name"] = row.Attributes["Kmmc"].Value;
                            dt.Rows.Add(newRow);
                            ++i;
                        }
                    }
                    catch
                    {
                        XmlNodeList xmllist = qdXmlDoc.SelectNodes("/JingJiBiao/Dxgcxx");
                        for (int i = 0; i < xmllist.Count; i++)
                        {
                            DataRow newRow = dt.NewRow();
                            newRow["XH"] = (i + 1).ToString();
                            newRow["BH"] = xmllist[i].Attributes["Dxgcbh"].Value;
                            newRow["Name"] = xmllist[i].Attributes["Dxgcmc"].Value;
                            dt.Rows.Add(newRow);
                        }
                    }
                }

                if (this.TBContext.ProjectFileInfo.CurrentProject.XMType == "3")
                {
                    this.dgvList.Columns["Column3"].HeaderText = "项目编号";
                    this.dgvList.Columns["Column4"].HeaderText = "项目名称";

                    // Types "3" and "7" add a single row from the root's Gcbh and Gcmc attributes,
                    // and they differ only in headers. A missing attribute leaves the table
                    // without a row.
                    try
                    {
                        XmlNode qdhzNode = qdXmlDoc.SelectSingleNode("/JingJiBiao");
                        int i = 1;
                        DataRow newRow = dt.NewRow();
                        newRow["XH"] = i;
                        newRow["BH"] = qdhzNode.Attributes["Gcbh"].Value;
                        newRow["Name"] = qdhzNode.Attributes["Gcmc"].Value;
                        dt.Rows.Add(newRow);

                    }
                    catch
                    { }
                }

                if (this.TBContext.ProjectFileInfo.CurrentProject.XMType == "7")
                {
                    this.dgvList.Columns["Column3"].HeaderText = "工程编号";
                    this.dgvList.Columns["Column4"].HeaderText = "工程名称";


                    try
                    {
                        XmlNode qdhzNode = qdXmlDoc.SelectSingleNode("/JingJiBiao");
                        int i = 1;
                        DataRow newRow = dt.NewRow();
                        newRow["XH"] = i;
                        newRow["BH"] = qdhzNode.Attributes["Gcbh"].Value;
                        newRow["Name"] = qdhzNode.Attributes["Gcmc"].Value;
                        dt.Rows.Add(newRow);

                    }
                    catch
                    { }
                }

                // With AutoGenerateColumns off, only the grid's existing columns show dt's data.
                this.dgvList.AutoGenerateColumns = false;
                this.dgvList.DataSource = dt;
                this.dgvList.ClearSelection();
            }
            catch
            {
            }
        }

        protected override void toolAdd_Click(object sender, EventArgs e)
        {
            OpenFileDialog openDialog = new OpenFileDialog();
            openDialog.FileOk += new CancelEventHandler(ComFunction.FileDialog_FileOk);
            openDialog.Title = "导入工程量清单";
            //根据行业类型取不同值
            string extend = TBContext.BasicDB.EconTBFileFilter;
            if (this.TBContext.ProjectFileInfo.CurrentProject.XMType == "3")
            {
                extend = "sltb";
            }
            if (this.TBContext.ProjectFileInfo.CurrentProject.XMType == "2")
            {
                extend = "gltb";
            }
            if (this.TBContext.ProjectFileInfo.CurrentProject.XMType == "7")
            {
                extend = "dltb";
            }
            openDialog.Filter = "清单文件(*." + extend + ")|*." + extend;
            openDialog.Multiselect = false;
            if (openDialog.ShowDialog() == DialogResult.OK)
            {
                filePath = openDialog.FileName;
                try
                {
                    //获取清单接口:
                    //1、首先判断其版本是否为加密的清单，如果是先解密
                    string filedecode = TBContext.GetTemplatePath() + "\\tmp\\解密清单.xml";
                    try
                    {
                        // If decompression throws, the chosen file is taken as plain XML and
                        // filePath keeps pointing at it.
                        DelSole.DotZLibCompressor.DotZLib.Decompress(filePath, filedecode);
                        filePath = filedecode;
                    }
                    catch
                    {
                    }

                    // The list is copied into tmp under OpenNodeName. If filePath does not exist,
                    // no copy is made and the Load below reads whatever is already at xmlPath.
                    string xmlPath = TBContext.GetTemplatePath() + "\\tmp\\" + this.OpenNodeName + ".xml";
                    if (File.Exists(filePath))
                    {
                        File.Copy(filePath, xmlPath, true);
                    }
                    //2、保存的清单解析出其版本号code.
                    int maxDYTimes = this.TBContext.ProjectFileInfo.ExecuteToInt("select max(ZBDYTimes) from TBFiles");

                    XmlDocument doczbxml = new XmlDocument();
                    doczbxml.XmlResolver = null;
                    XmlDocument docusexml = new XmlDocument();
                    docusexml.XmlResolver = null;
                    docusexml.Load(xmlPath);
                    byte[] zbbin = this.TBContext.ProjectFileInfo.GetFileBinary("工程量清单.xml", "-1", maxDYTimes, "0");
                    System.IO.MemoryStream mystream = new System.IO.MemoryStream(zbbin);
                    doczbxml.Load(mystream);
                    XmlNode node = doczbxml.SelectSingleNode("JingJiBiao");
                    string zbcheckarea = "";
                    string thischeckarea = "";
                    // A missing root or Version attribute in either document lands here. filePath
                    // is reset and a warning is shown.
                    try
                    {

                        zbcheckarea = node.Attributes["Version"].Value.ToString();
                        thischeckarea = docusexml.SelectSingleNode("JingJiBiao").Attributes["Version"].Value;

                    }
                    catch (Exception)
                    {
                        filePath = "";
                        MsgBox.ShowWarning("获取清单接口失败，请确认导入和招标或答疑清单版本一致的清单！");
                        return;
                    }
                    XmlNode thisnode = docusexml.SelectSingleNode("JingJiBiao");
                    //判断清单接口的版本须与招标清单一致
                    if (!string.IsNullOrEmpty(zbcheckarea)
                        && !thischeckarea.Equals(zbcheckarea))
                    {
                        filePath = "";
                        MsgBox.ShowWarning("请导入和招标或答疑清单版本一致的清单！招标清单版本为：" + zbcheckarea);
                        return;
                    }

                    //3、其他版本不让导入。

                    InitDataGrid(xmlPath);
                    // The working copy is saved under OpenNodeName with type "0", and the chosen
                    // or decompressed file under "原始清单" with type "333". ClearGenPDF then runs.
                    this.TBContext.ProjectFileInfo.SaveFile(this.OpenNodeName, this.FileCatalog, xmlPath, "0", "");
                    this.TBContext.ProjectFileInfo.SaveFile("原始清单", this.FileCatalog, filePath, "333", "");
                    ClearGenPDF();
                }
                catch (Exception ex)
                {
                    // Any other failure, such as a stored list that is missing or unreadable,
                    // resets filePath, logs the error and shows its message.
                    filePath = "";
                    Golobal.Log.Error("接受清单出错", ex);
                    MsgBox.ShowError("请导入正确清单:" + ex.Message);
                }
            }
        }

        /// <summary>
        /// Saves the XML twice: under OpenNodeName with type "0" and as "原始清单" with type "333". It
        /// then renames every type-333 row in this FileCatalog to "原始清单" and saves the PDF.
        /// Progress goes to 90 and then 92.
        /// </summary>
        protected override void SaveXMLPDFFile(string XMLPath, string OutPDF, ref string exeinfo, ref long ss)
        {
            this.TBContext.FireDoProcess("保存清单XML文件", 90);
            this.TBContext.ProjectFileInfo.SaveFile(this.OpenNodeName, this.FileCatalog, XMLPath, "0", "");
            // Each step adds its elapsed time to exeinfo, and ss restarts after each one, so every
            // line measures only its own step. The caller gets both values back through ref.
            exeinfo += "存XML清单用时:" + ComFunction.GetSpanSecond(ss).ToString() + "\r\n";
            ss = ComFunction.GetStartTick();

            this.TBContext.ProjectFileInfo.SaveFile("原始清单", this.FileCatalog, XMLPath, "333", "");
            this.TBContext.ProjectFileInfo.ExecuteNonQuery("update TBFiles set FileName='原始清单' where FileType=333 and FileCatalog='" + ("" + this.FileCatalog).Replace("'", "''") + "'");

            exeinfo += "存原始XML清单用时:" + ComFunction.GetSpanSecond(ss).ToString() + "\r\n";
            ss = ComFunction.GetStartTick();

            this.TBContext.FireDoProcess("保存清单PDF文件", 92);
            this.TBContext.ProjectFileInfo.SavePDF(this.OpenNodeName, this.FileCatalog, OutPDF);

            exeinfo += "保存PDF:" + ComFunction.GetSpanSecond(ss).ToString() + "\r\n";
            ss = ComFunction.GetStartTick();
        }
    }
}
