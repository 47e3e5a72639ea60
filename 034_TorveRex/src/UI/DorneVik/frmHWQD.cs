/*
 * Lets a user price the goods list of a bid and export it. Before the form opens, the
 * EconHWQingDanCS table is refilled from the QdCSData nodes of the project file of type "199"
 * whenever the two item counts differ, and ShowLoad binds that table to the grid. Editing a unit
 * price validates it and writes the row total as quantity times price, capped by the row's budget
 * total. Save runs on close or from the button: it rewrites the table from the grid, builds an XML
 * export of technical, list and quote rows, optionally validates it, and stores it as file type
 * "330" only when its hash differs from the stored copy. ConvertToPDF checks the saved list's item
 * count and required cells, then drives a conversion assembly loaded by reflection.
 */
using TorveRex.Bizlogic;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Security.Cryptography;
using System.Windows.Forms;
using System.Xml;
using AlvorioWinLib.Common;
using System.Text.RegularExpressions;

namespace TorveRex.UI.DorneVik
{
    [TBUI("4", true)]
    public class frmHWQD : TorveRex.BaseForm
    {
        /// <summary>
        /// Designer container; Dispose releases it only when it is not null.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Bound by ShowLoad to a DataView of EconHWQingDanCS. Save casts DataSource back to
        /// DataView, so it must stay a DataView.
        /// </summary>
        protected System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.Label lbTip;
        private System.Windows.Forms.DataGridViewTextBoxColumn BookMarkName;
        private System.Windows.Forms.DataGridViewTextBoxColumn QDNO;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column2;
        /// <summary>
        /// Bound to the Count field; the price handler reads it as the quantity.
        /// </summary>
        private System.Windows.Forms.DataGridViewTextBoxColumn Column3;
        private System.Windows.Forms.DataGridViewTextBoxColumn GuiGe;
        /// <summary>
        /// The only numeric column the user edits; changes to it run
        /// dataGridView1_CellValueChanged.
        /// </summary>
        private System.Windows.Forms.DataGridViewTextBoxColumn Danjia;
        /// <summary>
        /// Read-only for the user; the price handler writes it as quantity times price.
        /// </summary>
        private System.Windows.Forms.DataGridViewTextBoxColumn TBTotal;
        /// <summary>
        /// Bound to ZBReMark, the budget total loaded from the YSzj attribute; the price handler
        /// caps totals by it.
        /// </summary>
        private System.Windows.Forms.DataGridViewTextBoxColumn Column4;
        private System.Windows.Forms.DataGridViewTextBoxColumn ZZShName;
        private System.Windows.Forms.DataGridViewTextBoxColumn PinPai;
        private System.Windows.Forms.DataGridViewTextBoxColumn ChanDi;
        private System.Windows.Forms.DataGridViewTextBoxColumn TBCanShu;
        private System.Windows.Forms.DataGridViewTextBoxColumn id;
        private System.Windows.Forms.DataGridViewTextBoxColumn realxh;
        private System.Windows.Forms.DataGridViewTextBoxColumn depth;

        public frmHWQD()
        {
            InitializeComponent();
        }
        #region override
        /// <summary>
        /// 处理窗体打开前进程数据加载及基准数据加载
        /// 准备数据进程，留与子窗体扩展
        /// </summary>
        /// <returns></returns>
        public override bool OnPrepareOpen()
        {
            System.Threading.Thread.Sleep(1000);
            // Compared below with the number of QdCSData nodes in the project file of type "199".
            int costcouunt = this.TBContext.ProjectFileInfo.ExecuteToInt("select count(*) from EconHWQingDanCS");
            string filename = "";
            var filebuffer = this.TBContext.ProjectFileInfo.GetFileByFileType("199", out filename);
            MemoryStream ms = new MemoryStream(filebuffer);
            XmlDocument MainXML = new XmlDocument();
            MainXML.Load(ms);
            ms.Close();
            int innercount = MainXML.SelectNodes("/XiangMuInfo/JingJiBiao/QdCS/QdCSData").Count;
            // Reloads only when the counts differ. An empty table with 5 nodes in the file reloads
            // without asking. A table of 4 rows against 5 nodes asks the user first. Equal counts
            // leave the table as it is, even if the contents differ.
            if (costcouunt != innercount)
            {
                if (costcouunt == 0 || MsgBox.ShowQuestionOKCancel("货物清单数目与招标中规定的不一致，确认重新加载？"))
                {
                    DBOper dbOper = new DBOper(this.TBContext.ProjectFileInfo.GetDbConnection());

                    try
                    {
                        dbOper.Open();
                        // Clears the table first so the XML rows replace the old rows instead of
                        // being added to them.
                        dbOper.ExecuteNonQuery("delete from EconHWQingDanCS");
                        // The always-false condition returns no rows but the table's schema,
                        // giving an empty DataTable whose NewRow has the right columns.
                        DataTable tempResultTable = dbOper.ExecuteDataView("select * from EconHWQingDanCS where 1<>1 ").Table;

                        foreach (XmlNode node in MainXML.SelectNodes("/XiangMuInfo/JingJiBiao/QdCS/QdCSData"))
                        {
                            DataRow newRow = tempResultTable.NewRow();
                            // Every listed attribute must be present. A missing one throws, the
                            // catch below logs it, and InsertBatch is not reached.
                            newRow["BookMarkName"] = node.Attributes["BookMarkName"].Value;
                            newRow["QDNO"] = node.Attributes["QDNO"].Value;
                            newRow["DanWeiGcName"] = node.Attributes["DanWeiGcName"].Value;
                            newRow["danwei"] = node.Attributes["DanWei"].Value;
                            newRow["Count"] = node.Attributes["Count"].Value;
                            newRow["GuiGe"] = node.Attributes["GuiGe"].Value;
                            // The YSzj attribute goes into ZBReMark, which Column4 shows and the
                            // price handler uses as the cap.
                            newRow["ZBReMark"] = node.Attributes["YSzj"].Value;//预算总价
                            tempResultTable.Rows.Add(newRow);
                        }
                        dbOper.InsertBatch("EconHWQingDanCS", tempResultTable);
                    }
                    catch (Exception ex)
                    {
                        Golobal.Log.Error("解析货物清单出错", ex);
                        MsgBox.ShowError("解析货物清单出错!");
                    }
                    finally
                    {
                        // Closes the connection whether parsing succeeded or not.
                        dbOper.Close();
                    }
                }
            }

            // The result comes from the base class whatever happened in the reload.
            return base.OnPrepareOpen();
        }

        /// <summary>
        /// 读入数据.
        /// </summary>
        public override void ShowLoad()
        {
            // Ordered by id. Only the designer columns appear because AutoGenerateColumns is
            // turned off, and each one is matched by DataPropertyName.
            DataView costLeader = this.TBContext.ProjectFileInfo.ExecuteDataView("select BookMarkName,TBCanShu,QDNO,DanWeiGcName,danwei,Count,ZBReMark,ZZShName,PinPai,ChanDi,Danjia,TBTotal, GuiGe,id,RealXh,depth from EconHWQingDanCS order by id");
            dataGridView1.AutoGenerateColumns = false;
            // Turns on the resizing the designer turned off, as lbTip tells the user to drag
            // columns or rows.
            dataGridView1.AllowUserToResizeColumns = true;
            dataGridView1.AllowUserToResizeRows = true;
            dataGridView1.DataSource = costLeader;
            this.dataGridView1.RowsDefaultCellStyle.WrapMode = DataGridViewTriState.True;
            dataGridView1.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.None;
            base.ShowLoad();
        }

        private void dataGridView1_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            //单价			
            if (e.ColumnIndex == Danjia.Index && e.RowIndex >= 0)
            {
                string danjia = dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString();
                string Quantity = dataGridView1.Rows[e.RowIndex].Cells[Column3.Index].Value.ToString();
                decimal dhuoj = 0;
                //是否为有效的数字
                Regex regex = new Regex(@"^[-]?\d+[.]?\d*$");
                if (regex.IsMatch(danjia))
                {

                    try
                    {
                        dhuoj = Convert.ToDecimal(danjia);
                        // The regex lets a leading minus through, so "-3" is rejected here and the
                        // cell is cleared.
                        if (dhuoj < 0)
                        {
                            MsgBox.ShowWarning("单价不能为负数！");
                            dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = "";
                            return;
                        }

                        //保留小数点后几位
                        if (danjia.Contains("."))
                        {
                            // Allows at most two decimals. "1.234" splits into "1" and "234",
                            // whose length of 3 is rejected. "12." leaves "", which passes.
                            if (danjia.Split('.')[1].Length > 2)
                            {
                                MsgBox.ShowWarning("只支持2位小数！");
                                dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = "";
                                return;
                            }
                        }

                    }
                    catch
                    {
                        MsgBox.ShowWarning("单价中包含非法字符！（比如：全角类型）");
                        dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = "";
                        return;
                    }
                }
                else
                {
                    // An empty price clears the cell without a warning.
                    if (!string.IsNullOrEmpty(danjia))
                    {
                        MsgBox.ShowWarning("单价不是合法的数字");
                    }
                    dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = "";
                    return;
                }
                // With Count "10" and price "12.50", the total is 125.00.
                decimal tbhj = decimal.Parse(Quantity) * dhuoj;
                string zhongzhi = dataGridView1.Rows[e.RowIndex].Cells[Column4.Index].Value.ToString();
                // A budget that does not convert is ignored by the empty catch, so the total is
                // still written.
                try
                {
                    // An empty budget means there is no cap.
                    if (!string.IsNullOrEmpty(zhongzhi))
                    {
                        decimal zhongzhidec = Convert.ToDecimal(zhongzhi);
                        //投标货品的合计价格不能大于货品预算总价
                        if (tbhj > zhongzhidec)
                        {
                            MsgBox.ShowWarning("合计不能大于预算总价");
                            dataGridView1.Rows[e.RowIndex].Cells[TBTotal.Index].Value = "";
                            dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = "";
                            return;
                        }
                    }
                }
                catch
                {

                }
                // Written with two decimals, so 125 becomes "125.00".
                dataGridView1.Rows[e.RowIndex].Cells[TBTotal.Index].Value = tbhj.ToString("0.00");
            }
        }


        /// <summary>
        /// 关闭前需要保存的数据可以再子窗体扩展这个方法
        /// 处理窗体关闭前进程数据保存
        /// </summary>
        public override bool OnPrepareClose()
        {
            // Closing goes on whatever Save returns.
            this.Save();

            return base.OnPrepareClose();
        }
        /// <summary>
        /// 保存页面内容.
        /// </summary>
        protected virtual bool Save()
        {
            // Commits the cell being edited, so the last typed price reaches the DataView before
            // the table is read.
            dataGridView1.EndEdit();
            // Takes the underlying DataTable, so every row is saved whatever the view's sort or
            // filter.
            var stable = (dataGridView1.DataSource as DataView).Table;
            DBOper dbOper = new DBOper(this.TBContext.ProjectFileInfo.GetDbConnection());
            try
            {
                dbOper.Open();
                // The table is fully replaced by the grid's rows.
                dbOper.ExecuteNonQuery("delete from EconHWQingDanCS");
                dbOper.InsertBatch("EconHWQingDanCS", stable);
            }
            catch (Exception ex)
            {
                // Returns before any XML is built, so the stored export is left unchanged.
                Golobal.Log.Error("解析货物清单出错", ex);
                MsgBox.ShowError("解析货物清单出错!");
                return false;
            }
            finally
            {
                dbOper.Close();
            }


            // Reads the stored copy before InsertFiles below adds the new one.
            DataView oldtbFile = this.TBContext.ProjectFileInfo.ExecuteDataView("select * from tbfiles where filetype =330");
            string fileName = this.TBContext.GetTemplatePath() + "\\" + "投标原始清单.xml";
            // Deleting the old export first means the existence check after GenTBQD proves this
            // call wrote the file.
            if (File.Exists(fileName))
            {
                File.Delete(fileName);
            }
            //生成清单xmlDocument对象
            this.GenTBQD(fileName);
            if (!File.Exists(fileName))
            {
                Golobal.Log.Error("货物清单未生成成功");
                MsgBox.ShowError("货物清单未生成成功");
                return false;
            }
            // XSD validation runs only when XSDCheckArea is set.
            if (!string.IsNullOrEmpty(this.TBContext.BasicDB.XSDCheckArea))
            {
                var checkqdmesage = new ComFunction().CheckQDXML(this.TBContext, fileName, this.TBContext.BasicDB.XSDCheckArea, this.TBContext.ProjectFileInfo.CurrentProject.XMType, this.TBContext.ProjectFileInfo.CurrentProject.BiaoDuanType, this.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode);
                if (!string.IsNullOrEmpty(checkqdmesage))
                {
                    Golobal.Log.Error("货物清单转换失败，清单校验不通过" + checkqdmesage);
                    // The full message goes to the log. The dialog shows at most 300 characters
                    // followed by "...".
                    if (checkqdmesage.Length > 300)
                    {
                        checkqdmesage = checkqdmesage.Substring(0, 300) + "...";
                    }
                    MsgBox.ShowError("转换失败:清单XML文件存在问题:\r\n" + checkqdmesage);
                    return false;
                }
            }

            // The two start values differ ("" and " "), so with no stored copy, or an empty stored
            // buffer, the comparison below is unequal and the file is saved.
            string oldfile = "";
            string newfile = " ";
            if (oldtbFile.Count > 0)
            {
                // The stored bytes are written to a file so that both versions can be hashed as
                // files.
                string tmpstr = Application.StartupPath + "\\FileTemp\\投标原始清单Old.xml";
                byte[] buffer = oldtbFile[0]["BinFile"] as byte[];
                if (buffer != null && buffer.Length > 0)
                {
                    File.WriteAllBytes(tmpstr, buffer);
                    if (File.Exists(tmpstr) && File.Exists(fileName))
                    {
                        oldfile = global::AlvoRioCA.HashFile(tmpstr);
                        newfile = global::AlvoRioCA.HashFile(fileName);
                    }

                }
            }

            // If nothing changed, both hashes are equal and the stored file and record are left
            // alone.
            if (!oldfile.Equals(newfile))
            {
                this.TBContext.ProjectFileInfo.SaveFile(base.OpenNodeName, FileCatalog, fileName);
                this.TBContext.ProjectFileInfo.InsertFiles("投标原始清单.xml", "投标原始清单", File.ReadAllBytes(fileName), "330", "0", base.FileCatalog, 0);
            }


            return true;
        }


        private void btnSave_Click(object sender, EventArgs e)
        {
            // The success message appears only when Save returns true; Save shows its own errors.
            if (Save())
            {
                MsgBox.ShowInformation("保存成功!");
            }
        }
        #endregion

        #region 生成投标清单，给打包用

        /// <summary>
        /// Writes a JingJiBiao root holding TechCSData rows, one QdCS element of QdCSData rows,
        /// then TbBasicInfo rows, in that order. ConvertToPDF later counts
        /// /JingJiBiao/QdCS/QdCSData in this file.
        /// </summary>
        private void GenTBQD(String strFilePath)
        {


            XmlDocument MainXML = new XmlDocument();
            //创建XML的声明语句
            XmlNode node = MainXML.CreateXmlDeclaration("1.0", "utf-8", null);
            // The declaration becomes the first child; the root is appended after it at the end.
            node = MainXML.InsertBefore(node, MainXML.ChildNodes.Item(0));
            XmlElement rootXML = MainXML.CreateElement("JingJiBiao");

            HWTechCS(MainXML, rootXML);//技术参数

            HWQdCS(MainXML, rootXML);//清单参数

            HWTbYiLanInfo(MainXML, rootXML);


            MainXML.AppendChild(rootXML);
            // Overwrites any file at the path.
            MainXML.Save(strFilePath);
        }

        /// <summary>
        /// 技术参数
        /// </summary>
        /// <param name="MainXML"></param>
        /// <param name="rootXML"></param>
        private void HWTechCS(XmlDocument MainXML, XmlElement rootXML)
        {
            System.Threading.Thread.Sleep(1000);
            // Each technical row becomes a TechCSData directly under the root, with IDs from 0.
            DataView techtable = this.TBContext.ProjectFileInfo.ExecuteDataView("select * from TechCanShuXYBiao order by id");
            for (int i = 0; i < techtable.Count; i++)
            {
                XmlNode childrenNode = MainXML.CreateElement("TechCSData");
                rootXML.AppendChild(childrenNode);
                childrenNode.Attributes.Append(CreateAttrib(MainXML, "ID", i));
                childrenNode.Attributes.Append(CreateAttrib(MainXML, "BookMarkName", techtable[i]["BookMarkName"].ToString()));
                childrenNode.Attributes.Append(CreateAttrib(MainXML, "DanWeiGcName", techtable[i]["DanWeiGcName"].ToString()));
                childrenNode.Attributes.Append(CreateAttrib(MainXML, "DanWeiGcNo", techtable[i]["DanWeiGcNo"].ToString()));
                childrenNode.Attributes.Append(CreateAttrib(MainXML, "CanShuNumber", techtable[i]["CanShuNumber"].ToString()));
                childrenNode.Attributes.Append(CreateAttrib(MainXML, "CanShuData", techtable[i]["CanShuData"].ToString()));
                childrenNode.Attributes.Append(CreateAttrib(MainXML, "CanShuData", techtable[i]["TBCanShuData"].ToString()));
                childrenNode.Attributes.Append(CreateAttrib(MainXML, "BeiZhu", techtable[i]["TBBeiZhu"].ToString()));
            }
        }

        /// <summary>
        /// 清单参数
        /// </summary>
        /// <param name="MainXML"></param>
        /// <param name="rootXML"></param>
        private void HWQdCS(XmlDocument MainXML, XmlElement rootXML)
        {
            System.Threading.Thread.Sleep(1000);
            // Skips rows whose DanWeiGcName is '合计'. The remaining rows are in id order, matching
            // the grid.
            DataView costLeader = this.TBContext.ProjectFileInfo.ExecuteDataView("select * from EconHWQingDanCS where DanWeiGcName <> '合计' order by id");
            XmlNode QdCS = MainXML.CreateElement("QdCS");
            rootXML.AppendChild(QdCS);
            for (int i = 0; i < costLeader.Count; i++)
            {
                #region  清单导出
                XmlNode childrenNode = MainXML.CreateElement("QdCSData");
                // List IDs start at 1, unlike the technical and quote rows, which start at 0.
                childrenNode.Attributes.Append(CreateAttrib(MainXML, "ID", (i + 1)));
                childrenNode.Attributes.Append(CreateAttrib(MainXML, "BookMarkName", costLeader[i]["BookMarkName"].ToString()));
                childrenNode.Attributes.Append(CreateAttrib(MainXML, "DanWeiGcName", costLeader[i]["DanWeiGcName"].ToString()));
                // DanWeiGcNo is always 1 here.
                childrenNode.Attributes.Append(CreateAttrib(MainXML, "DanWeiGcNo", 1));
                childrenNode.Attributes.Append(CreateAttrib(MainXML, "DanWei", costLeader[i]["danwei"].ToString()));
                childrenNode.Attributes.Append(CreateAttrib(MainXML, "Count", costLeader[i]["Count"].ToString()));
                childrenNode.Attributes.Append(CreateAttrib(MainXML, "GuiGe", costLeader[i]["GuiGe"].ToString()));
                childrenNode.Attributes.Append(CreateAttrib(MainXML, "TbCanShu", costLeader[i]["TbCanShu"].ToString()));
                childrenNode.Attributes.Append(CreateAttrib(MainXML, "Tbzj", costLeader[i]["TBTotal"].ToString()));//投标总价
                childrenNode.Attributes.Append(CreateAttrib(MainXML, "DanJia", costLeader[i]["DanJia"].ToString()));
                childrenNode.Attributes.Append(CreateAttrib(MainXML, "ZZShName", costLeader[i]["ZZShName"].ToString()));//制造商
                childrenNode.Attributes.Append(CreateAttrib(MainXML, "PinPai", costLeader[i]["pinpai"].ToString()));
                childrenNode.Attributes.Append(CreateAttrib(MainXML, "ChanDi", costLeader[i]["chandi"].ToString()));
                childrenNode.Attributes.Append(CreateAttrib(MainXML, "QDNO", costLeader[i]["QDNO"].ToString()));
                childrenNode.Attributes.Append(CreateAttrib(MainXML, "ZBReMark", costLeader[i]["ZBReMark"].ToString()));//预算总价
                QdCS.AppendChild(childrenNode);
                #endregion
            }
        }

        /// <summary>
        /// 投标报价
        /// </summary>
        /// <param name="MainXML"></param>
        /// <param name="rootXML"></param>
        private void HWTbYiLanInfo(XmlDocument MainXML, XmlElement rootXML)
        {
            System.Threading.Thread.Sleep(1000);
            // Each quote row becomes a TbBasicInfo under the root, with IDs from 0.
            DataView tbyilantatble = this.TBContext.ProjectFileInfo.ExecuteDataView("select * from TBYiLanBiao order by id");
            for (int i = 0; i < tbyilantatble.Count; i++)
            {
                XmlNode childrenNode = MainXML.CreateElement("TbBasicInfo");
                rootXML.AppendChild(childrenNode);
                childrenNode.Attributes.Append(CreateAttrib(MainXML, "ID", i));
                // The row named '折扣率' is exported under MC '投标报价'; every other name is copied
                // unchanged.
                if (tbyilantatble[i]["mc"].ToString() == "折扣率")
                {
                    childrenNode.Attributes.Append(CreateAttrib(MainXML, "MC", "投标报价"));
                }
                else
                {
                    childrenNode.Attributes.Append(CreateAttrib(MainXML, "MC", tbyilantatble[i]["mc"].ToString()));
                }

                childrenNode.Attributes.Append(CreateAttrib(MainXML, "value", tbyilantatble[i]["value"].ToString()));
                childrenNode.Attributes.Append(CreateAttrib(MainXML, "DW", tbyilantatble[i]["dw"].ToString()));
                childrenNode.Attributes.Append(CreateAttrib(MainXML, "Type", tbyilantatble[i]["Type"].ToString()));
                // AttributeBeiZhu is always written as an empty string.
                childrenNode.Attributes.Append(CreateAttrib(MainXML, "AttributeBeiZhu", ""));
            }
        }

        /// <summary>
        /// Builds an attribute whose value is value.ToString(), or "" for null, so the integer IDs
        /// become text.
        /// </summary>
        private XmlAttribute CreateAttrib(XmlDocument MainXML, string Name, object value)
        {
            XmlAttribute att = MainXML.CreateAttribute(Name);
            att.Value = value == null ? "" : value.ToString();
            return att;
        }
        #endregion

        /// <summary>
        /// 清单转换成pdf格式.
        /// </summary>
        public override void ConvertToPDF()
        {
            // Path of the saved list for this node; the method stops with a warning if the file is
            // absent.
            string rtffilename = this.TBContext.ProjectFileInfo.GetFile(this.OpenNodeName, base.FileCatalog, true, 0);
          
            if (!File.Exists(rtffilename))
            {
                MsgBox.ShowWarning("未传入清单文件，无法生成!");
                return;
            }

            int costcouunt = 0;
            int innercount = 0;
            XmlDocument MainXML = new XmlDocument();
            MemoryStream ms = new MemoryStream(System.IO.File.ReadAllBytes(rtffilename));
            MainXML.Load(ms);
            // Counts the list items in the saved export, whose root is JingJiBiao. The count is
            // then compared with the project file's /XiangMuInfo/JingJiBiao path.
            costcouunt = MainXML.SelectNodes("/JingJiBiao/QdCS/QdCSData").Count;
            ms.Close();

            XmlDocument MainXML2 = new XmlDocument();
            string filename = "";
            var filebuffer = this.TBContext.ProjectFileInfo.GetFileByFileType("199", out filename);
            MemoryStream ms2 = new MemoryStream(filebuffer);
            MainXML2.Load(ms2);
            innercount = MainXML2.SelectNodes("/XiangMuInfo/JingJiBiao/QdCS/QdCSData").Count;
            ms2.Close();
            // A count mismatch stops the conversion before any grid check.
            if (costcouunt != innercount)
            {
                MsgBox.ShowError("货物清单数目与招标中规定的不一致，请确认!");
                return;
            }

            // Throws the first missing-field message, so no conversion is attempted.
            if (CheckHWQD() != null)
            {
                throw new Exception(CheckHWQD());
            }

            // The handler assembly is looked up under the startup path, then the Area folder, then
            // 清单.
            string pdfdll = Application.StartupPath + "\\" + this.TBContext.Area + "\\清单" + "\\ElvaLio.dll";
            if (!File.Exists(pdfdll))
            {
                MsgBox.ShowError("转换PDF处理程序不存在!");
                return;
            }

            try
            {
                // Output goes to tmp under the template path, named after the open node.
                string pdf_out_file = this.TBContext.GetTemplatePath() + "\\tmp\\" + this.OpenNodeName + ".pdf";
                Assembly ass = Assembly.LoadFile(pdfdll);
                Type type = ass.GetType("ElvaLio.TELLANOCreate");
                object da = Activator.CreateInstance(type);
                EventInfo ev = type.GetEvent("convertProcess");
                // GetMethod with no binding flags finds only public methods, so QDConvertProcess
                // must stay public and keep its name. Its signature must match the event's handler
                // type, or CreateDelegate throws.
                MethodInfo mp = this.GetType().GetMethod("QDConvertProcess");
                Delegate dl = Delegate.CreateDelegate(ev.EventHandlerType, this, mp);
                ev.AddEventHandler(da, dl);
                this.TBContext.FireDoProcess("检查清单", 20);

                this.TBContext.FireDoProcess("开始转PDF", 30);

                // Selects the overload that takes eight strings.
                MethodInfo mif = type.GetMethod("ConvertTELLANO", new Type[]
                {   typeof(String),typeof(String),typeof(String),typeof(String),
                    typeof(String),typeof(String),typeof(String),typeof(String)});
                // The arguments are "TB", the saved list, two empty strings, the output PDF, then
                // the project type, section type and area name.
                mif.Invoke(da, new object[]{"TB", rtffilename,
                                        "", "",pdf_out_file,this.TBContext.ProjectFileInfo.CurrentProject.XMType,
                                        this.TBContext.ProjectFileInfo.CurrentProject.BiaoDuanType,this.TBContext.ProjectFileInfo.CurrentProject.AreaName});
                this.TBContext.FireDoProcess("", 100);
                // Stores the PDF the handler wrote at pdf_out_file.
                this.TBContext.ProjectFileInfo.SavePDF(this.OpenNodeName, base.FileCatalog, pdf_out_file);

            }
            catch (Exception err)
            {
                // Drives progress to 100 before rethrowing, so the progress display finishes on
                // failure too.
                this.TBContext.FireDoProcess("", 100);
                throw err;
            }
            finally
            {
                // Runs after success or an exception, but not after the early returns above.
                base.ConvertToPDF();
            }
        }

        /// <summary>
        /// 检查货物的单价，品牌等校验
        /// </summary>
        /// <returns></returns>
        protected string CheckHWQD()
        {
            // Checks rows in grid order and, for each row, checks cells in the order Danjia,
            // TBTotal, TBCanShu, ZZShName, PinPai, ChanDi. The first empty cell's message is
            // returned, or null when all are filled. Database nulls give "" from ToString and
            // count as empty. A null cell Value throws and lands in the catch's general message.
            try
            {
                for (int i = 0; i < dataGridView1.RowCount; i++)
                {
                    if (string.IsNullOrEmpty(dataGridView1.Rows[i].Cells["Danjia"].Value.ToString()))
                    {
                        return "未填写单价";
                    }
                    if (string.IsNullOrEmpty(dataGridView1.Rows[i].Cells["TBTotal"].Value.ToString()))
                    {
                        return "合价未统计成功，请检查单价";
                    }
                    if (string.IsNullOrEmpty(dataGridView1.Rows[i].Cells["TBCanShu"].Value.ToString()))
                    {
                        return "未填写型号";
                    }
                    if (string.IsNullOrEmpty(dataGridView1.Rows[i].Cells["ZZShName"].Value.ToString()))
                    {
                        return "未填写制造商";
                    }
                    if (string.IsNullOrEmpty(dataGridView1.Rows[i].Cells["PinPai"].Value.ToString()))
                    {
                        return "未填写品牌";
                    }

                    if (string.IsNullOrEmpty(dataGridView1.Rows[i].Cells["ChanDi"].Value.ToString()))
                    {
                        return "未填写产地";
                    }
                }

                return null;
            }
            catch
            {
                return "还有未填项！";
            }
        }

        /// <summary>
        /// Turns null into "" and returns ToString otherwise.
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
        /// 转PDF进度条.
        /// </summary>
        /// <param name="msg"></param>
        /// <param name="value"></param>
        public virtual void QDConvertProcess(string msg, int value)
        {
            this.TBContext.FireDoProcess(msg, value);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: the grid sits below the red hint label, with columns bound by
        /// DataPropertyName to EconHWQingDanCS fields. Among the visible columns, only Danjia,
        /// ZZShName, PinPai, ChanDi and TBCanShu are editable. Adding rows is off, so RowCount
        /// holds only data rows. CellValueChanged is wired to the price handler here.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.BookMarkName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.QDNO = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.GuiGe = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Danjia = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.TBTotal = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ZZShName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PinPai = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ChanDi = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.TBCanShu = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.id = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.realxh = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.depth = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.lbTip = new System.Windows.Forms.Label();
            this.mainPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // mainPanel
            // 
            this.mainPanel.Controls.Add(this.lbTip);
            this.mainPanel.Controls.Add(this.dataGridView1);
            this.mainPanel.Location = new System.Drawing.Point(0, 0);
            this.mainPanel.Size = new System.Drawing.Size(823, 425);
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.AllowUserToResizeColumns = false;
            this.dataGridView1.AllowUserToResizeRows = false;
            this.dataGridView1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridView1.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.BookMarkName,
            this.QDNO,
            this.Column2,
            this.Column3,
            this.GuiGe,
            this.Danjia,
            this.TBTotal,
            this.Column4,
            this.ZZShName,
            this.PinPai,
            this.ChanDi,
            this.TBCanShu,
            this.id,
            this.realxh,
            this.depth});
            this.dataGridView1.Location = new System.Drawing.Point(0, 39);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.RowHeadersVisible = false;
            this.dataGridView1.RowTemplate.Height = 30;
            this.dataGridView1.Size = new System.Drawing.Size(823, 383);
            this.dataGridView1.TabIndex = 3;
            this.dataGridView1.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellValueChanged);
            // 
            // BookMarkName
            // 
            this.BookMarkName.DataPropertyName = "BookMarkName";
            this.BookMarkName.HeaderText = "采购项目名称";
            this.BookMarkName.Name = "BookMarkName";
            this.BookMarkName.ReadOnly = true;
            this.BookMarkName.Width = 120;
            // 
            // QDNO
            // 
            this.QDNO.DataPropertyName = "QDNO";
            this.QDNO.HeaderText = "采购项目编码";
            this.QDNO.Name = "QDNO";
            this.QDNO.ReadOnly = true;
            this.QDNO.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.QDNO.Width = 120;
            // 
            // Column2
            // 
            this.Column2.DataPropertyName = "danwei";
            this.Column2.HeaderText = "单位";
            this.Column2.Name = "Column2";
            this.Column2.ReadOnly = true;
            this.Column2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Column2.Width = 60;
            // 
            // Column3
            // 
            this.Column3.DataPropertyName = "Count";
            this.Column3.HeaderText = "数量";
            this.Column3.Name = "Column3";
            this.Column3.ReadOnly = true;
            this.Column3.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Column3.Width = 60;
            // 
            // GuiGe
            // 
            this.GuiGe.DataPropertyName = "GuiGe";
            this.GuiGe.HeaderText = "技术参数";
            this.GuiGe.Name = "GuiGe";
            this.GuiGe.ReadOnly = true;
            this.GuiGe.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.GuiGe.Visible = false;
            // 
            // Danjia
            // 
            this.Danjia.DataPropertyName = "Danjia";
            this.Danjia.HeaderText = "单价（元）";
            this.Danjia.Name = "Danjia";
            this.Danjia.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // TBTotal
            // 
            this.TBTotal.DataPropertyName = "TBTotal";
            this.TBTotal.HeaderText = "合价（元）";
            this.TBTotal.Name = "TBTotal";
            this.TBTotal.ReadOnly = true;
            this.TBTotal.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Column4
            // 
            this.Column4.DataPropertyName = "ZBReMark";
            this.Column4.HeaderText = "预算总价（元）";
            this.Column4.Name = "Column4";
            this.Column4.ReadOnly = true;
            this.Column4.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ZZShName
            // 
            this.ZZShName.DataPropertyName = "ZZShName";
            this.ZZShName.HeaderText = "制造商";
            this.ZZShName.Name = "ZZShName";
            this.ZZShName.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // PinPai
            // 
            this.PinPai.DataPropertyName = "PinPai";
            this.PinPai.HeaderText = "品牌";
            this.PinPai.Name = "PinPai";
            this.PinPai.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ChanDi
            // 
            this.ChanDi.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ChanDi.DataPropertyName = "ChanDi";
            this.ChanDi.HeaderText = "产地";
            this.ChanDi.Name = "ChanDi";
            this.ChanDi.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // TBCanShu
            // 
            this.TBCanShu.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.TBCanShu.DataPropertyName = "TBCanShu";
            this.TBCanShu.HeaderText = "型号";
            this.TBCanShu.Name = "TBCanShu";
            this.TBCanShu.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // id
            // 
            this.id.DataPropertyName = "id";
            this.id.HeaderText = "id";
            this.id.Name = "id";
            this.id.Visible = false;
            // 
            // realxh
            // 
            this.realxh.DataPropertyName = "realxh";
            this.realxh.HeaderText = "realxh";
            this.realxh.Name = "realxh";
            this.realxh.Visible = false;
            // 
            // depth
            // 
            this.depth.DataPropertyName = "depth";
            this.depth.HeaderText = "depth";
            this.depth.Name = "depth";
            this.depth.Visible = false;
            // 
            // lbTip
            // 
            this.lbTip.AutoSize = true;
            this.lbTip.ForeColor = System.Drawing.Color.Red;
            this.lbTip.Location = new System.Drawing.Point(12, 15);
            this.lbTip.Name = "lbTip";
            this.lbTip.Size = new System.Drawing.Size(497, 12);
            this.lbTip.TabIndex = 7;
            this.lbTip.Text = "提示：双击相应位置可进行编辑，单价只能填写数字。如无法全部显示，请拖动列或者行框。";
            // 
            // frmHWQD
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.ClientSize = new System.Drawing.Size(823, 425);
            this.Name = "frmHWQD";
            this.Text = "分项报价表";
            this.mainPanel.ResumeLayout(false);
            this.mainPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
