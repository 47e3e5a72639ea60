/*
 * Edits per-list parameter values for a goods list. On first open it fills two project tables from
 * an XML file stored in the project. It then shows one grid row per list number with one column
 * per parameter definition, and writes edits back. OnPrepareOpen imports definitions into
 * TechCanShuXYBiao and values into EconHWQingDanCS, but only when the value table is empty;
 * ShowLoad pivots the value rows into a DataTable bound to the grid. Save flattens the grid back
 * into value rows, then GenTBQD and HWQdCSNEW rebuild an XML file from that table and store it as
 * file type "330". ConvertToPDF regenerates that file and hands it to a converter loaded by
 * reflection, whose progress events reach QDConvertProcess.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using log4net;
using System.Xml;
using Alvorio.Data;
using Alvorio.CtlSkin;
using TorveRex.Bizlogic;
using AlvorioWinLib.Common;

namespace TorveRex.UI.DQEvnoLin
{
    [TBUI("26")]
    public partial class frmHWQDNew : BaseForm
    {
        public frmHWQDNew()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Import runs only when EconHWQingDanCS has no rows, so reopening keeps saved edits; the
        /// base call at the end runs whether the import happened, was skipped or failed.
        /// </summary>
        public override bool OnPrepareOpen()
        {
            if (base.TBContext.ProjectFileInfo.ExecuteToInt("select count(*) from EconHWQingDanCS")==0)
            {
                TBContext.FireInitProcessBar("开始导入原始数据", 0, 100, ProcessEventArgs.SowType.ShowProcess, false);
                string fileName = "";
                DB projectDb = TBContext.ProjectFileInfo.GetProjectDB();
                try
                {
                    // Reads the stored file of type "199"; the name returned through fileName is
                    // not used further.
                    MemoryStream xmlMemoryStream = new MemoryStream(TBContext.ProjectFileInfo.GetFileByFileType("199", out fileName, 0));
                    XmlDocument xmlDoc = new XmlDocument();
                    xmlDoc.Load(xmlMemoryStream);
                    // The always-false condition returns no rows, giving an empty table that
                    // carries the value table's schema.
                    DataTable dt = projectDb.ExecuteDataView("select * from EconHWQingDanCS where 1<>1 ").Table;
                    // Definitions are replaced wholesale, then re-read so dtBookMarkEvdebex is an
                    // empty table with the right columns.
                    projectDb.ExecuteNonQuery("delete from TechCanShuXYBiao");
                    DataTable dtBookMarkEvdebex = projectDb.ExecuteDataView("select * from TechCanShuXYBiao").Table;
                    // SelectSingleNode takes only the first QdCSData node, so its children alone
                    // define the columns.
                    XmlNodeList QdCSlst = xmlDoc.SelectSingleNode("/XiangMuInfo/JingJiBiao/QdCSNew/QdCSData").ChildNodes;
                    // This fixed definition for the list number comes before the XML ones, so it
                    // becomes column 0. Its CanShuData "1" makes that column read-only in
                    // ShowLoad, and Save skips index 0 because the number goes to QDNO instead.
                    DataRow dr1 = dtBookMarkEvdebex.NewRow();
                    dr1["BookMarkName"] = "货物清单编号";
                    dr1["CanShuData"] = "1";
                    dr1["DataType"] = 1; //1字符型,0数字型
                    dtBookMarkEvdebex.Rows.Add(dr1);
                    foreach (XmlNode node in QdCSlst)
                    {
                        DataRow dr = dtBookMarkEvdebex.NewRow();
                        dr["BookMarkName"] = node.Attributes["key"].Value;
                        // The allowedit attribute is stored as CanShuData; ShowLoad locks a column
                        // when it is "1".
                        dr["CanShuData"] = node.Attributes["allowedit"].Value;
                        dr["DataType"] = node.Attributes["type"].Value;
                        dtBookMarkEvdebex.Rows.Add(dr);
                    }
                    projectDb.InsertBatch("TechCanShuXYBiao", dtBookMarkEvdebex);
                    TBContext.FireDoProcess("页面准备", 20);
                    // Adds one frozen text column per definition, in definition order; DataType
                    // "0" gives an Int32 column, anything else a string column.
                    for (int i = 0; i < dtBookMarkEvdebex.Rows.Count; i++)
                    {
                        DataGridViewTextBoxColumn dgv = (new DataGridViewTextBoxColumn());
                        dgv.DataPropertyName = dtBookMarkEvdebex.Rows[i]["BookMarkName"].ToString();
                        dgv.HeaderText = dtBookMarkEvdebex.Rows[i]["BookMarkName"].ToString();
                        if (dtBookMarkEvdebex.Rows[i]["DataType"].ToString() == "0")
                        {
                            dgv.ValueType = typeof(Int32);
                        }
                        else
                        {
                            dgv.ValueType = typeof(string);
                        }
                        dgv.Frozen = true;
                        dataGridView1.Columns.Add(dgv);
                    }
                    TBContext.FireDoProcess("开始导入数据", 40);
                    int curr = 0;
                    // Each QdCSData node is one list: its QDBM attribute becomes QDNO, and each
                    // child becomes one row of key and value.
                    foreach (XmlNode node5 in xmlDoc.SelectNodes("/XiangMuInfo/JingJiBiao/QdCSNew/QdCSData"))
                    {
                        foreach (XmlNode nodeex5 in node5.ChildNodes)
                        {
                            DataRow dr = dt.NewRow();
                            dr["QDNO"] = node5.Attributes["QDBM"].Value;
                            dr["BookMarkName"] = nodeex5.Attributes["key"].Value;
                            dr["TBCanShu"] = nodeex5.Attributes["value"].Value;
                            dt.Rows.Add(dr);
                        }
                        curr++;
                        // Progress is 60 * processed / total in integer arithmetic, so with 4
                        // lists it reports 15, 30, 45 and 60.
                        TBContext.FireDoProcess("开始导入数据", 60 * curr / xmlDoc.SelectNodes("/XiangMuInfo/JingJiBiao/QdCSNew/QdCSData").Count);
                    }
                    // Rows are inserted in one batch after all lists are parsed, so a parsing
                    // exception leaves the value table empty and the import runs again on the next
                    // open.
                    projectDb.InsertBatch("EconHWQingDanCS", dt);
                    TBContext.FireDoProcess("", 100);
                }
                catch (Exception e)
                {
                    // Failures are logged and shown but not rethrown, so opening continues with
                    // whatever the tables hold.
                    Golobal.Log.Error("解析货物清单出错", e);
                    MsgBox.ShowError("解析货物清单出错!");
                }
                finally
                {
                    // Runs on success and failure, closing the connection and ending the progress
                    // bar started above.
                    projectDb.CloseConn();
                    TBContext.FireProcessEnd();
                }

            }
            return base.OnPrepareOpen();
        }
        /// <summary>
        /// Builds the grid's table: column names and types come from TechCanShuXYBiao in stored
        /// order, and rows come from EconHWQingDanCS grouped by QDNO.
        /// </summary>
        public override void ShowLoad()
        {
            DB projectDb = TBContext.ProjectFileInfo.GetProjectDB();
            try
            {
                DataTable dt = new DataTable();
                DataTable dtBook = projectDb.ExecuteDataView("select * from TechCanShuXYBiao").Table;
                for (int i = 0; i < dtBook.Rows.Count; i++)
                {
                    if (dtBook.Rows[i]["DataType"].ToString() == "0")
                    {
                        // DataType "0" gives a decimal column here, so stored text such as "12.5"
                        // is converted on assignment; text that cannot convert throws and lands in
                        // the catch below.
                        dt.Columns.Add(dtBook.Rows[i]["BookMarkName"].ToString(), typeof(decimal));
                    }
                    else
                    {
                        dt.Columns.Add(dtBook.Rows[i]["BookMarkName"].ToString(), typeof(string));
                    }
                }

                // Each distinct list number becomes one grid row; its values are fetched with a
                // second query, with quotes doubled so a number containing ' stays inside the
                // literal.
                DataTable dtQdNO = projectDb.ExecuteDataView("select distinct QDNO from EconHWQingDanCS").Table;
                for (int i = 0; i < dtQdNO.Rows.Count; i++)
                {
                    DataTable dtCNDB = projectDb.ExecuteDataView("select * from EconHWQingDanCS where QDNO ='" + dtQdNO.Rows[i]["QDNO"].ToString().Replace("'", "''") + "' ").Table;
                    DataRow newRow = dt.NewRow();
                    newRow[0] = dtQdNO.Rows[i]["QDNO"].ToString();
                    for (int t = 0; t < dtCNDB.Rows.Count; t++)
                    {
                        // Empty stored values are skipped, leaving DBNull in the cell, which Save
                        // later writes back as an empty string.
                        if (!string.IsNullOrEmpty(dtCNDB.Rows[t]["TBCanShu"].ToString()))
                        {
                            // Each stored value goes to the column named by its BookMarkName.
                            // Column 0 holds the list number, taken from the "货物清单编号"
                            // definition that the import adds first.
                            newRow[dtCNDB.Rows[t]["BookMarkName"].ToString()] = dtCNDB.Rows[t]["TBCanShu"].ToString();
                        }

                    }
                    dt.Rows.Add(newRow);
                }
                // Read-only flags are set after binding because grid rows exist only once
                // DataSource is assigned.
                dataGridView1.DataSource = dt;
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    for (int j = 0; j < dtBook.Rows.Count; j++)
                    {
                        // Cell index j is matched to definition row j, which relies on grid
                        // columns following the table's column order; CanShuData "1" locks that
                        // cell in every row.
                        if (dtBook.Rows[j]["CanShuData"].ToString() == "1")
                        {
                            dataGridView1.Rows[i].Cells[j].ReadOnly = true;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // On failure the grid may be left unbound, in which case Save later returns false.
                Golobal.Log.Error("解析货物清单出错", e);
                MsgBox.ShowError("解析货物清单出错!");
            }
            finally
            {
                projectDb.CloseConn();
            }
            base.ShowLoad();
        }
        /// <summary>
        /// Closing always attempts a save; the node's stored PDF is deleted only when the save
        /// succeeds, and the base close runs either way.
        /// </summary>
        public override bool OnPrepareClose()
        {
            if (this.Save())
            {
                this.TBContext.ProjectFileInfo.DeletePDF(this.OpenNodeName,this.FileCatalog);
            }
            return base.OnPrepareClose();
        }
        /// <summary>
        /// Replaces every row of EconHWQingDanCS with the grid's contents, then regenerates the
        /// list XML from that table and stores it; returns false when nothing is bound or the
        /// database step throws.
        /// </summary>
        protected virtual bool Save()
        {
            DataTable dt = dataGridView1.DataSource as DataTable;
            if (dt == null)
            {
                return false;
            }
            DB projectDb = TBContext.ProjectFileInfo.GetProjectDB();
            try
            {
                // The delete comes first, and the following re-read yields an empty table that
                // supplies the schema for the new rows.
                projectDb.ExecuteNonQuery("delete from EconHWQingDanCS");
                DataTable MyDtToClient = projectDb.ExecuteDataView("select * from EconHWQingDanCS").Table;
                DataTable dtBook = projectDb.ExecuteDataView("select * from TechCanShuXYBiao").Table;
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    // j starts at 1 because column 0 is the list number, stored in QDNO. With 2
                    // grid rows and 4 definitions this writes 2 × 3 = 6 rows, with empty strings
                    // for DBNull cells.
                    for (int j = 1; j < dtBook.Rows.Count; j++)
                    {
                        DataRow newRow = MyDtToClient.NewRow();
                        newRow["QDNO"] = dt.Rows[i][0].ToString();
                        newRow["BookMarkName"] = dtBook.Rows[j]["BookMarkName"].ToString();
                        newRow["TBCanShu"] = dt.Rows[i][j].ToString();
                        MyDtToClient.Rows.Add(newRow);
                    }
                }
                projectDb.InsertBatch("EconHWQingDanCS", MyDtToClient);
            }
            catch (Exception e)
            {
                Golobal.Log.Error("解析货物清单出错", e);
                MsgBox.ShowError("解析货物清单出错!");
                return false;
            }
            finally
            {
                projectDb.CloseConn();
            }
            DataView dataview = TBContext.ProjectFileInfo.ExecuteDataView(" select * from tbfiles where filetype =330");
            // The XML is rebuilt only after InsertBatch, since HWQdCSNEW reads the value table
            // rather than the grid.
            string filepath = TBContext.GetTemplatePath() + "\\投标原始清单.xml";
            if (File.Exists(filepath))
            {
                File.Delete(filepath);
            }
            GenTBQD(filepath);
            // The same file is stored twice: against the open node, and as a file of type "330"
            // named 投标原始清单.xml.
            TBContext.ProjectFileInfo.SaveFile(OpenNodeName, FileCatalog, filepath, "0", "");
            TBContext.ProjectFileInfo.InsertFiles("投标原始清单.xml", "投标原始清单", File.ReadAllBytes(filepath), "330", "0", FileCatalog, "", 0, "");
            return true;
        }
        /// <summary>
        /// The success message appears only when Save returns true; a failed database step has
        /// already shown its own error, while an unbound grid shows nothing.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {

            if (this.Save())
            {
                MsgBox.ShowInformation("保存成功!");
            }

        }
        /// <summary>
        /// Writes a document with a UTF-8 declaration and root JingJiBiao holding the QdCSNew
        /// element built by HWQdCSNEW, overwriting strFilePath.
        /// </summary>
        private void GenTBQD(string strFilePath)
        {
            XmlDocument xmlDoc = new XmlDocument();
            XmlNode XmlNew = xmlDoc.CreateXmlDeclaration("1.0", "utf-8", null);
            XmlNew = xmlDoc.InsertBefore(XmlNew, xmlDoc.ChildNodes.Item(0));
            XmlElement root;
            root = xmlDoc.CreateElement("JingJiBiao");
            this.HWQdCSNEW(xmlDoc, root);
            xmlDoc.AppendChild(root);
            xmlDoc.Save(strFilePath);
        }
        /// <summary>
        /// Returns defaultVal for null and for values whose text is empty, which includes DBNull;
        /// otherwise returns the value's text.
        /// </summary>
        private string GetEvdebexValue(object val, string defaultVal)
        {
            if (val == null)
            {
                return defaultVal;
            }
            if (string.IsNullOrEmpty(val.ToString()))
            {
                return defaultVal;
            }
            return val.ToString();
        }
        /// <summary>
        /// Each distinct QDNO becomes a QdCSData element with a QDBM attribute, and each of its
        /// stored rows becomes a QdCSDataMx child with key and value attributes; the definitions'
        /// allowedit and type are not written.
        /// </summary>
        private void HWQdCSNEW(XmlDocument MainXML, XmlElement rootXML)
        {
            DataView datacanshu = this.TBContext.ProjectFileInfo.ExecuteDataView("select Distinct QDNO from EconHWQingDanCS ");
            XmlNode XmlNew = MainXML.CreateElement("QdCSNew");
            rootXML.AppendChild(XmlNew);
            for (int i = 0; i < datacanshu.Count; i++)
            {
                XmlNode xmlleaf = MainXML.CreateElement("QdCSData");
                xmlleaf.Attributes.Append(this.CreateAttrib(MainXML, "QDBM", datacanshu[i]["QDNO"]));
                DataView dv = base.TBContext.ProjectFileInfo.ExecuteDataView("select * from EconHWQingDanCS where QDNO = '" + Convert.ToString(datacanshu[i]["QDNO"]).Replace("'", "''") + "'");
                for (int iitem = 0; iitem < dv.Count; iitem++)
                {
                    XmlNode xmlleafitem = MainXML.CreateElement("QdCSDataMx");
                    xmlleafitem.Attributes.Append(this.CreateAttrib(MainXML, "key", dv[iitem]["BookMarkName"]));
                    xmlleafitem.Attributes.Append(this.CreateAttrib(MainXML, "value", dv[iitem]["TBCanShu"]));
                    xmlleaf.AppendChild(xmlleafitem);
                }
                XmlNew.AppendChild(xmlleaf);
            }
        }
        private XmlAttribute CreateAttrib(XmlDocument MainXML, string Name, object value)
        {
            XmlAttribute xmlAttr = MainXML.CreateAttribute(Name);
            // DBNull also yields an empty string here, through its ToString.
            xmlAttr.Value = (value == null) ? "" : value.ToString();
            return xmlAttr;
        }
        /// <summary>
        /// Regenerates and stores the list XML as Save does, converts it to a PDF in the template
        /// tmp folder named after the open node, then saves that PDF to the project.
        /// </summary>
        public override void ConvertToPDF()
        {
            base.TBContext.FireDoProcess("文件生成", 0m);
            DataView dataview = TBContext.ProjectFileInfo.ExecuteDataView(" select * from tbfiles where filetype =330");
            string filepath = TBContext.GetTemplatePath() + "\\投标原始清单.xml";
            if (File.Exists(filepath))
            {
                File.Delete(filepath);
            }
            GenTBQD(filepath);
            TBContext.ProjectFileInfo.SaveFile(OpenNodeName, FileCatalog, filepath, "0", "");
            TBContext.ProjectFileInfo.InsertFiles("投标原始清单.xml", "投标原始清单", File.ReadAllBytes(filepath), "330", "0", FileCatalog, "", 0, "");
            // The converter DLL is looked up per area under the startup folder; if it is missing,
            // the method returns before the try block, so base.ConvertToPDF is not called.
            string dllpath = System.Windows.Forms.Application.StartupPath + "\\" + this.TBContext.Area + "\\清单\\ElvaLio.dll";
            if (!File.Exists(dllpath))
            {
                MsgBox.ShowError("转换PDF处理程序不存在!");
                return;
            }
            // Falls back to the stored copy of the node's file when the generated one is absent;
            // the next check stops with a warning if neither exists.
            string strCheckQDPath = filepath;
            if (!File.Exists(filepath))
            {
                strCheckQDPath = TBContext.ProjectFileInfo.GetFile(OpenNodeName, FileCatalog, "0", true, 0);
            }
            if (!File.Exists(strCheckQDPath))
            {
                MsgBox.ShowWarning("未传入清单文件，无法生成!");
                return;
            }
            try
            {
                string TemplateFolder = TBContext.GetTemplatePath();
                string pdfPath = this.TBContext.GetTemplatePath() + "\\tmp\\" + this.OpenNodeName + ".pdf";
                Assembly m_Assem = Assembly.LoadFile(dllpath);
                System.Type classType = m_Assem.GetType("ElvaLio.TELLANOCreate");
                object obj = Activator.CreateInstance(classType);
                EventInfo ConvertProcessEvent = classType.GetEvent("convertProcess");
                // GetMethod with only a name finds public methods, so QDConvertProcess must stay
                // public, and its (string, int) signature must fit the event's handler type or
                // CreateDelegate throws.
                MethodInfo ConvertProcessFun = this.GetType().GetMethod("QDConvertProcess");
                Delegate convertproceddDel = Delegate.CreateDelegate(ConvertProcessEvent.EventHandlerType, this, ConvertProcessFun);
                ConvertProcessEvent.AddEventHandler(obj, convertproceddDel);
                TBContext.FireDoProcess("开始转PDF", 60);
                // Arguments in order: mode "TB", the list file, two empty strings, the output PDF
                // path, then the current project's type, section type and area name.
                classType.GetMethod("ConvertTELLANO", new Type[] { typeof(string), typeof(string), typeof(string), typeof(string), typeof(string), typeof(string), typeof(string), typeof(string) })
        .Invoke(obj, new object[] { "TB", strCheckQDPath, "", "", pdfPath, TBContext.ProjectFileInfo.CurrentProject.XMType, TBContext.ProjectFileInfo.CurrentProject.BiaoDuanType, TBContext.ProjectFileInfo.CurrentProject.AreaName });
                TBContext.FireDoProcess("", 100);
                this.TBContext.ProjectFileInfo.SavePDF(OpenNodeName, FileCatalog, pdfPath);
            }
            catch (Exception ex)
            {
                // Completes the progress bar before the exception propagates to the caller.
                this.TBContext.FireDoProcess("", 100);
                throw ex;
            }
            finally
            {
                // Runs after both success and failure of the conversion.
                base.ConvertToPDF();
            }
        }
        /// <summary>
        /// Returns the value's text, or an empty string for null.
        /// </summary>
        private string Convertstr(object val)
        {
            if (val == null)
            {
                return "";
            }
            return val.ToString();
        }
        /// <summary>
        /// Target of the converter's convertProcess event; forwards each message and value to the
        /// progress bar.
        /// </summary>
        public virtual void QDConvertProcess(string msg, int value)
        {
            base.TBContext.FireDoProcess(msg, value);
        }

        #region
        /// <summary>
        /// Checks only decimal-typed columns, which ShowLoad creates for DataType "0"; header
        /// indices of -1 are skipped. A warning appears when the text fails Convert.ToDecimal,
        /// including an emptied cell, but e.Cancel is not set, so the edit still proceeds.
        /// </summary>
        private void dataGridView1_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            if (e.RowIndex > -1 && e.ColumnIndex > -1)
            {
                if (dataGridView1.Columns[e.ColumnIndex].ValueType == typeof(decimal))
                {
                    try
                    {
                        Convert.ToDecimal(e.FormattedValue);
                    }
                    catch (Exception exp)
                    {
                        MsgBox.ShowWarning("请输入正确数字!");
                    }
                }
            }
        }

        /// <summary>
        /// Having a handler at all stops the grid from showing its default error dialog when a
        /// typed cell rejects the entered value.
        /// </summary>
        private void dataGridView1_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {

        }
        #endregion


    }
}
