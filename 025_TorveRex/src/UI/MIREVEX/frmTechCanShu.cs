/*
 * Shows the rows of the EconHWQingDanCS table in a grid, lets the user edit them, and writes them
 * out again as an XML list and as a PDF table. When the table is empty on open, OnPrepareOpen
 * fills it from the QdCSData nodes of a stored XML file of type 199. ShowLoad then binds the
 * table, sorted by realxh, to the grid. The save button calls Save, which replaces the table
 * contents with the grid's rows, rebuilds the XML through GenTBQD and stores it as file type 330.
 * ConvertToPDF reads the same table on its own and renders three of its columns with CreatPDF.
 */
using TorveRex;
using TorveRex.Bizlogic;
using TorveRex.UI;
using AlvorioWinLib.Common;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;

namespace TorveRex.UI.MIREVEX
{
    [TBUI("4", true)]
    public class frmTechCanShu : BaseForm
    {
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// ShowLoad sets a DataView as the DataSource, and Save casts it back with "as DataView",
        /// so the source must still be a DataView when saving.
        /// </summary>
        protected System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
        private System.Windows.Forms.DataGridViewTextBoxColumn QDNO;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column1;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column2;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button button1;

        public frmTechCanShu()
        {
            InitializeComponent();
        }

        public override bool OnPrepareOpen()
        {
            // The count check makes the import a one-time seed. Once any row exists, the stored
            // XML is not read again here, so saved edits survive reopening the form.
            if (TBContext.ProjectFileInfo.ExecuteToInt("select count(*) from EconHWQingDanCS") == 0)
            {
                string FileName = "";
                // The highest ZBDYTimes in TBFiles selects which stored copy of file type 199 is
                // loaded. FileName receives an out value that is not used afterwards.
                int iZBD = TBContext.ProjectFileInfo.ExecuteToInt("select max(ZBDYTimes) from TBFiles");
                byte[] sourceFile = TBContext.ProjectFileInfo.GetFileByFileType("199", out FileName, iZBD);
                MemoryStream stea = new MemoryStream(sourceFile);
                XmlDocument doc = new XmlDocument();
                // With a null XmlResolver the loader does not fetch external DTDs or entities that
                // the file refers to.
                doc.XmlResolver = null;
                doc.Load(stea);

                Alvorio.Data.DB ProjectDB = TBContext.ProjectFileInfo.GetProjectDB();

                try
                {
                    // "where 1<>1" matches no rows, so this returns an empty table that carries
                    // only the column schema of EconHWQingDanCS, ready for NewRow.
                    DataTable DT = ProjectDB.ExecuteDataView("select * from EconHWQingDanCS where 1<>1 ").Table;
                    foreach (XmlNode node in doc.SelectNodes("/XiangMuInfo/JingJiBiao/QdCS/QdCSData"))
                    {
                        DataRow dr = DT.NewRow();
                        // If a node lacks one of these attributes, the indexer returns null and
                        // .Value throws. The catch then logs the error and shows it, InsertBatch
                        // is skipped, and the table stays empty, so the import is tried again on
                        // the next open.
                        dr["BookMarkName"] = node.Attributes["BookMarkName"].Value;
                        dr["GuiGe"] = node.Attributes["GuiGe"].Value;
                        // The XML ID is stored as realxh. ShowLoad sorts by it and HWQdCS writes
                        // it back as ID, so the numbering carries through a save.
                        dr["realxh"] = node.Attributes["ID"].Value;
                        DT.Rows.Add(dr);
                    }
                    ProjectDB.InsertBatch("EconHWQingDanCS", DT);
                }
                catch (Exception ex)
                {
                    Golobal.Log.Error("解析货物清单出错", ex);
                    MsgBox.ShowError("解析货物清单出错!");
                }
                finally
                {
                    // The connection is closed whether or not the insert succeeded.
                    ProjectDB.CloseConn();
                }
            }
            // A failed import does not stop the form from opening, because the base result is
            // returned in every case.
            return base.OnPrepareOpen();
        }

        public override void ShowLoad()
        {
            string str = "select * from EconHWQingDanCS";
            DataView dv = TBContext.ProjectFileInfo.ExecuteDataView(str);

            // The sort only changes what the grid shows. Save reads the underlying Table, so the
            // write order follows the table and not the view.
            dv.Sort = "realxh";

            // With auto-generation off, only the three designer columns appear, bound through
            // DataPropertyName to realxh, BookMarkName and GuiGe. The table's other columns stay
            // in the DataTable without being shown.
            dataGridView1.AutoGenerateColumns = false;
            dataGridView1.DataSource = dv;
            base.ShowLoad();
        }

        public override bool OnPrepareClose()
        {
            return base.OnPrepareClose();
        }

        protected virtual bool Save()
        {
            // Taking the Table rather than the view means every row is written back, including
            // columns that are not shown in the grid.
            DataTable dt = (dataGridView1.DataSource as DataView).Table;

            Alvorio.Data.DB ProjectDB = TBContext.ProjectFileInfo.GetProjectDB();

            try
            {
                // The whole table is deleted and reinserted rather than updated row by row. On an
                // error the failure is logged and shown, and the method returns false without
                // rebuilding the XML.
                ProjectDB.ExecuteNonQuery("delete from EconHWQingDanCS");
                ProjectDB.InsertBatch("EconHWQingDanCS", dt);
            }
            catch (Exception ex)
            {
                Golobal.Log.Error("解析货物清单出错", ex);
                MsgBox.ShowError("解析货物清单出错!");
                return false;
            }
            finally
            {
                ProjectDB.CloseConn();
            }
            DataView ExistDT = TBContext.ProjectFileInfo.ExecuteDataView("select * from tbfiles where filetype =330");

            //保存投标清单
            string FilePath = TBContext.GetTemplatePath() + "\\投标原始清单.xml";

            if (File.Exists(FilePath))
            {
                File.Delete(FilePath);
            }
            // GenTBQD reads EconHWQingDanCS from the database again rather than from the grid, so
            // it relies on the delete and insert above having succeeded.
            GenTBQD(FilePath);

            // The generated file goes to SaveFile under this form's node and catalog, and its
            // bytes are also passed to InsertFiles with file type 330.
            TBContext.ProjectFileInfo.SaveFile(OpenNodeName, FileCatalog, FilePath, "0", "");
            TBContext.ProjectFileInfo.InsertFiles("投标原始清单.xml", "投标原始清单", File.ReadAllBytes(FilePath), "330", "0", FileCatalog, "", 0, "");
            return true;
        }

        private void GenTBQD(string strFilePath)
        {
            // Builds a document with an XML declaration and a JingJiBiao root. Under the root come
            // the TechCSData elements, then one QdCS element, then anything HWTbYiLanInfo adds.
            // The root is attached to the document last, after its children are filled.
            XmlDocument MainXML = new XmlDocument();
            XmlNode xmlnode = MainXML.CreateXmlDeclaration("1.0", "utf-8", null);
            // On a new document Item(0) is null, and InsertBefore with a null reference node
            // appends, so the declaration becomes the first child.
            xmlnode = MainXML.InsertBefore(xmlnode, MainXML.ChildNodes.Item(0));
            XmlElement root = MainXML.CreateElement("JingJiBiao");
            HWTechCS(MainXML, root);
            HWQdCS(MainXML, root);
            HWTbYiLanInfo(MainXML, root);
            MainXML.AppendChild(root);

            MainXML.Save(strFilePath);
        }

        private void HWTechCS(XmlDocument MainXML, XmlElement rootXML)
        {
            // Each row becomes a TechCSData element directly under the root. Its ID is the 0-based
            // loop index, not the table's id column, so the third row gets ID "2".
            DataView dv = TBContext.ProjectFileInfo.ExecuteDataView("select * from TechCanShuXYBiao order by id");
            for (int i = 0; i < dv.Count; i++)
            {
                XmlNode xmlShuYu = MainXML.CreateElement("TechCSData");
                rootXML.AppendChild(xmlShuYu);
                xmlShuYu.Attributes.Append(CreateAttrib(MainXML, "ID", i.ToString()));
                xmlShuYu.Attributes.Append(CreateAttrib(MainXML, "BookMarkName", dv[i]["BookMarkName"].ToString()));
                xmlShuYu.Attributes.Append(CreateAttrib(MainXML, "DanWeiGcName", dv[i]["DanWeiGcName"].ToString()));
                xmlShuYu.Attributes.Append(CreateAttrib(MainXML, "DanWeiGcNo", dv[i]["DanWeiGcNo"].ToString()));
                xmlShuYu.Attributes.Append(CreateAttrib(MainXML, "CanShuNumber", dv[i]["CanShuNumber"].ToString()));
                xmlShuYu.Attributes.Append(CreateAttrib(MainXML, "CanShuData", dv[i]["CanShuData"].ToString()));
                xmlShuYu.Attributes.Append(CreateAttrib(MainXML, "CanShuData", dv[i]["TBCanShuData"].ToString()));
                xmlShuYu.Attributes.Append(CreateAttrib(MainXML, "BeiZhu", dv[i]["TBBeiZhu"].ToString()));
            }
        }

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

        private void HWQdCS(XmlDocument MainXML, XmlElement rootXML)
        {
            DataView hwmxDV = TBContext.ProjectFileInfo.ExecuteDataView("select * from EconHWQingDanCS");
            XmlNode xmlQDHWMX = MainXML.CreateElement("QdCS");
            rootXML.AppendChild(xmlQDHWMX);
            for (int i = 0; i < hwmxDV.Count; i++)
            {
                XmlNode xmlQD = MainXML.CreateElement("QdCSData");
                // RealXh is passed as an object. CreateAttrib converts it with ToString, and a
                // DBNull value becomes an empty string.
                xmlQD.Attributes.Append(CreateAttrib(MainXML, "ID", hwmxDV[i]["RealXh"]));
                xmlQD.Attributes.Append(CreateAttrib(MainXML, "BookMarkName", hwmxDV[i]["BookMarkName"].ToString()));
                xmlQD.Attributes.Append(CreateAttrib(MainXML, "GuiGe", hwmxDV[i]["GuiGe"].ToString()));
                xmlQDHWMX.AppendChild(xmlQD);
            }
        }

        private void HWTbYiLanInfo(XmlDocument MainXML, XmlElement rootXML)
        {
        }

        /// <summary>
        /// Creates the attribute from the document without attaching it, so the caller must append
        /// it. A null value gives an empty attribute value.
        /// </summary>
        private XmlAttribute CreateAttrib(XmlDocument MainXML, string Name, object value)
        {
            XmlAttribute attrib = MainXML.CreateAttribute(Name);
            attrib.Value = value == null ? "" : value.ToString();
            return attrib;
        }


        /// <summary>
        /// The query selects six columns, but CreatPDF renders only RealXH, BookMarkName and GuiGe.
        /// Progress is reported at 10, 50, 80 and 100.
        /// </summary>
        public override void ConvertToPDF()
        {
            DataView dv = TBContext.ProjectFileInfo.ExecuteDataView("select RealXH, BookMarkName, GuiGe, TbCanShu, BiaoZunOrTuHao, JiaoHuoAddress from EconHWQingDanCS order by realxh");
            TBContext.FireDoProcess("", 10);

            // The PDF goes in a tmp folder under the template path and is named after FileCatalog.
            // FileStream does not create folders, so tmp must already exist.
            string PDFFile = TBContext.GetTemplatePath() + "\\tmp\\" + FileCatalog + ".pdf";
            TBContext.FireDoProcess("", 50);
            this.CreatPDF(dv, PDFFile);
            TBContext.ProjectFileInfo.SavePDF(OpenNodeName, FileCatalog, PDFFile);
            TBContext.FireDoProcess("", 80);

            TBContext.FireDoProcess("", 100);
        }

        private string Convertstr(object val)
        {
            if (val == null)
            {
                return "";
            }
            return val.ToString();
        }


        /// <summary>
        /// 更新解析进度提示语
        /// </summary>
        public virtual void QDConvertProcess(string msg, int value)
        {
            // Forwards the message and percentage to TBContext.FireDoProcess.
            TBContext.FireDoProcess(msg, value);
        }

        //PDF文件生成
        private void CreatPDF(DataView dv, string PDFFile, string stJPGFilePath = "")
        {
            FileStream fs = null;
            try
            {
                // ",1" picks the second font in the simsun.ttc collection. IDENTITY_H gives the
                // Unicode horizontal encoding needed for Chinese text, and false leaves the font
                // unembedded.
                BaseFont bfChinese = BaseFont.CreateFont(Environment.GetEnvironmentVariable("windir") + "\\fonts\\simsun.ttc,1", BaseFont.IDENTITY_H, false);
                Document doc = new Document(PageSize.A4);
                if (File.Exists(PDFFile))
                {
                    File.Delete(PDFFile);
                }
                fs = new FileStream(PDFFile, FileMode.Create);
                PdfWriter writer = PdfWriter.GetInstance(doc, fs);
                doc.Open();
                // Widths are relative. 50:100:100 out of 250 gives the first column one fifth of
                // the table width and each of the other two columns two fifths.
                List<float> wths = new List<float>();
                wths.Add(50);
                wths.Add(100);
                wths.Add(100);
                PdfPTable table = new PdfPTable(3);
                table.SetWidths(wths.ToArray());
                table.SpacingBefore = 25f;

                iTextSharp.text.Font font = new iTextSharp.text.Font(bfChinese);
                PdfPCell cell = null;
                //添加表头
                //序号
                cell= new PdfPCell();
                // The table fills row by row, three cells per row. The header and each record must
                // therefore add exactly three cells, or later rows shift.
                cell.AddElement(new iTextSharp.text.Paragraph("序号",font));
                table.AddCell(cell);
                cell= new PdfPCell();
                cell.AddElement(new iTextSharp.text.Paragraph("评价因素",font));
                table.AddCell(cell);
                cell= new PdfPCell();
                cell.AddElement(new iTextSharp.text.Paragraph("响应情况",font));
                table.AddCell(cell);
                foreach (DataRowView rowView in dv)
                {
                    //序号
                    cell = new PdfPCell();
                    cell.AddElement(new iTextSharp.text.Paragraph(rowView["RealXH"].ToString(), font));
                    table.AddCell(cell);

                    cell = new PdfPCell();
                    cell.AddElement(new iTextSharp.text.Paragraph(rowView["BookMarkName"].ToString(), font));
                    table.AddCell(cell);

                    cell = new PdfPCell();
                    cell.AddElement(new iTextSharp.text.Paragraph(rowView["GuiGe"].ToString(), font));
                    table.AddCell(cell);
                }
                doc.Add(table);

                iTextSharp.text.Image imageJPG = null;
                // When the path names an existing file, its image is loaded and laid over the page
                // after the table.
                if (File.Exists(stJPGFilePath))
                {
                    System.Drawing.Image bitmap = new Bitmap(new MemoryStream(File.ReadAllBytes(stJPGFilePath)));
                    // An image smaller than the page in both dimensions is tiled across a new
                    // fixed-size bitmap, which then replaces it.
                    if ((bitmap.Width < doc.PageSize.Width) && (bitmap.Height < doc.PageSize.Height))
                    {
                        Bitmap image = new Bitmap(0x6ab, 0x8de);
                        Graphics graphics = Graphics.FromImage(image);
                        System.Drawing.Rectangle rc = new System.Drawing.Rectangle(0, 0, image.Width, image.Height);
                        TextureBrush Brush = new TextureBrush(bitmap, System.Drawing.Drawing2D.WrapMode.Tile);
                        graphics.FillRectangle(Brush, rc);
                        bitmap.Dispose();
                        bitmap = image;
                    }
                    MemoryStream stream = new MemoryStream();
                    bitmap.Save(stream, System.Drawing.Imaging.ImageFormat.Jpeg);
                    // The stream is rewound so GetInstance reads the JPEG from its start.
                    stream.Position = 0L;
                    imageJPG = iTextSharp.text.Image.GetInstance(stream);
                    imageJPG.SetAbsolutePosition(0f, 0f);
                    imageJPG.ScaleAbsolute(1024f, 1362f);
                }

                if (imageJPG != null)
                {
                    imageJPG.SetAbsolutePosition(0f, 0f);
                    imageJPG.Alignment = -1;
                    imageJPG.ScaleAbsolute(imageJPG.Width, imageJPG.Height);
                    doc.Add(imageJPG);
                }
                // Closing the document writes the PDF. If an exception occurs before this point,
                // the finally block still closes the file stream.
                doc.Close();
            }
            catch (DocumentException exception)
            {
                throw exception;
            }
            finally
            {
                // DoEvents lets the UI handle pending messages before the stream is closed.
                Application.DoEvents();
                if (fs != null)
                {
                    fs.Close();
                }
            }
        }

        private void button1_Click(object sender, EventArgs e)
        {
            // Save returns false after a logged save error, so the message appears only on success.
            if (Save())
            {
                MessageBox.Show("保存成功！");
            }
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
        /// Only Column2 (GuiGe) is editable, and the grid allows no row adding or deleting. Save
        /// therefore writes back the same set of rows with only their response text changed.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.QDNO = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.panel2 = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.button1 = new System.Windows.Forms.Button();
            this.mainPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // mainPanel
            // 
            this.mainPanel.Controls.Add(this.dataGridView1);
            this.mainPanel.Controls.Add(this.panel2);
            this.mainPanel.Size = new System.Drawing.Size(815, 342);
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.dataGridView1.BackgroundColor = System.Drawing.Color.White;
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
            this.QDNO,
            this.Column1,
            this.Column2});
            this.dataGridView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridView1.Location = new System.Drawing.Point(0, 41);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.RowHeadersVisible = false;
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.Black;
            this.dataGridView1.RowsDefaultCellStyle = dataGridViewCellStyle2;
            this.dataGridView1.RowTemplate.Height = 23;
            this.dataGridView1.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dataGridView1.Size = new System.Drawing.Size(815, 301);
            this.dataGridView1.TabIndex = 3;
            // 
            // QDNO
            // 
            this.QDNO.DataPropertyName = "realxh";
            this.QDNO.HeaderText = "序号";
            this.QDNO.Name = "QDNO";
            this.QDNO.ReadOnly = true;
            this.QDNO.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.QDNO.Width = 60;
            // 
            // Column1
            // 
            this.Column1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Column1.DataPropertyName = "BookMarkName";
            this.Column1.HeaderText = "评价因素";
            this.Column1.Name = "Column1";
            this.Column1.ReadOnly = true;
            this.Column1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Column2
            // 
            this.Column2.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Column2.DataPropertyName = "GuiGe";
            this.Column2.HeaderText = "响应情况";
            this.Column2.Name = "Column2";
            this.Column2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.label1);
            this.panel2.Controls.Add(this.button1);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(815, 41);
            this.panel2.TabIndex = 4;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.ForeColor = System.Drawing.Color.Red;
            this.label1.Location = new System.Drawing.Point(117, 18);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(149, 12);
            this.label1.TabIndex = 7;
            this.label1.Text = "每次修改完成请点击保存！";
            // 
            // button1
            // 
            this.button1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(149)))), ((int)(((byte)(223)))));
            this.button1.Location = new System.Drawing.Point(20, 12);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(75, 23);
            this.button1.TabIndex = 6;
            this.button1.Text = "保存";
            this.button1.UseVisualStyleBackColor = false;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // frmTechCanShu
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.ClientSize = new System.Drawing.Size(823, 375);
            this.Name = "frmTechCanShu";
            this.Text = "技术参数表";
            this.mainPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
