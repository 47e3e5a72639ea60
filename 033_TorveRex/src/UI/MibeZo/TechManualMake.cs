/*
 * When CheckPBBFByPbzb is true for the project's pbzb file, the technical manual page changes
 * behaviour. The scoring button is hidden and the import button is renamed. ConvertToPDF then
 * merges the already imported PDFs instead of calling the base conversion. Under EBUS CA,
 * SetNodePage fills in default file names and pages in the TechTreeList table. epbtnInput_Click
 * imports one document at the root node, converts it to PDF if needed and reassigns the tree nodes
 * to it. InitFileShowCtl chooses the viewer control type in ZJCAndEBUSCA mode. The methods share
 * the TechTreeList and TechPDFFile tables, the currentTemp folder and the OpenNodeName/FileCatalog
 * pair that identifies the saved file.
 */
using NorvoBex;
using ComFunction = TorveRex.Bizlogic.ComFunction;
using TorveRex.Bizlogic;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Text;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml;
using System.Windows.Forms;
using TorveRex.Bizlogic.Common;
using RestSharp;
using TorveRex.UI.Tech;
using TorveRex.Bizlogic.Component;
using System.Drawing;
using CAInterface;
using Newtonsoft.Json;
using Alvorio.Service.Entity;
using TorveRex.Bizlogic.@global;
using TorveRex.Bizlogic.Common.Entity;
using TorveRex.Bizlogic.Component.ToolBar;

namespace TorveRex.UI.MibeZo
{
	[TBUIAttribute("37", true)]
	public partial class TechManualMake : TorveRex.UI.Tech.TechManualMake
	{
        public override void ShowLoad()
        {
            if (new ProjectFileInfoEM().CheckPBBFByPbzb(TBContext.ProjectFileInfo.PbzbPath))
            {
                this.epBtnPF.Visible = false;
                this.epbtnInput.Text = "导入投标/响应文件";
            }

			SetNodePage();
			// SetNodePage runs before base.ShowLoad, so TechTreeList already holds its default
			// pages when the base load runs.
			base.ShowLoad();
			openFileDialog1.FileOk += new System.ComponentModel.CancelEventHandler(ComFunction.FileDialog_FileOk);
		}

		//20220324 支持新导入pdf文件
		public override void ConvertToPDF()
		{
            // In this mode nothing is converted: the PDFs already stored for the nodes are listed
            // in an XML file and merged into one document.
            if(new ProjectFileInfoEM().CheckPBBFByPbzb(TBContext.ProjectFileInfo.PbzbPath))
            {//评标包范围生成的pdf直接合在一起就行
                //确保所有节点都点到了
                string sqlstr = "select *,(select FileType from TechPDFFile where FileName=TechTreeList.FileName) as RealType from TechTreeList  order by ID";
                DataView dvvn = TBContext.ProjectFileInfo.ExecuteDataView(sqlstr);
                // Precondition: every depth-2 node must have a file. Otherwise the names of the
                // nodes without one are thrown, one per line.
                dvvn.RowFilter = "IsNull(FileName,'')='' and NodeDepth=2";
                if (dvvn.Count > 0)
                {
                    string msg = "";
                    foreach (DataRowView dr in dvvn)
                    {
                        msg += dr["NodeName"].ToString()+" \n";
                    }
                    throw new AlvorioLinkTechBookmarkException(msg);
                }
                int TotalNode = 0;
                dvvn.RowFilter = "NodeDepth=2";
                // dvv is a second view over the same table, so its depth-1 filter and dvvn's
                // depth-2 filter change independently.
                DataView dvv = new DataView(dvvn.Table);
                dvv.RowFilter = "NodeDepth=1";

                //生成tmp.xml
                string fnxml = TBContext.GetTemplatePath() + "\\tmp\\" + OpenNodeName + ".xml";
                //设置写出格式（缩进、编码）
                XmlWriterSettings xmSetting = new XmlWriterSettings();
                xmSetting.Indent = true;//缩进
                xmSetting.IndentChars = ("    ");
                xmSetting.Encoding = Encoding.UTF8;
                XmlWriter xmlN = null;
                xmlN = XmlWriter.Create(fnxml);
                try
                {
                xmlN.WriteStartDocument();
                xmlN.WriteStartElement("files");
                // With no depth-2 nodes, the root (depth 0) becomes the only bookmark, and its
                // file must exist.
                if (dvvn.Count == 0)
                {//节点就是根目录的时候，只有一个根作为书签
                    dvv.RowFilter = "NodeDepth=0";
                    if (string.IsNullOrEmpty(dvv[0]["FileName"].ToString()))
                    {
                        throw new Exception("【" + OpenNodeName + "】节点还未导入技术标文档！");
                    }

                    //复制技术标文件到temp目录
                    string fn = currentTemp + "\\" + dvv[0]["FileName"]?.ToString() + ".pdf";
                    TBContext.FileOpi.Copy(TBContext.TemplateSavaPath + "Tech\\" + dvv[0]["FileName"]?.ToString(), fn, true);

                    xmlN.WriteStartElement("file");
                    xmlN.WriteAttributeString("id", "1");
                    xmlN.WriteAttributeString("bname", dvv[0]["NodeName"].ToString());
                    xmlN.WriteString(fn);
                    xmlN.WriteEndElement();
                }
                else
                {
                    //技术标文件到temp目录
                    string fn = currentTemp + "\\" + dvvn[0]["FileName"]?.ToString() + ".pdf";
                    TBContext.FileOpi.Copy(TBContext.TemplateSavaPath + "Tech\\" + dvvn[0]["FileName"]?.ToString(), fn, true);
                    xmlN.WriteStartElement("file");
                    xmlN.WriteAttributeString("id", "0");
                    xmlN.WriteAttributeString("bname", "");
                    xmlN.WriteAttributeString("NodePage", "0");
                    xmlN.WriteString(fn);
                    xmlN.WriteEndElement();
                    for (int i = 0; i < dvv.Count; i++)
                    {
                        string text1 = dvv[i]["NodeName"].ToString();
                        int nPage = 0;
                        // NodePage is stored 1-based and written 0-based: a stored 3 becomes 2,
                        // and 0 or an unparsable value stays 0.
                        int.TryParse(dvv[i]["NodePage"].ToString(), out nPage);
                        if (nPage > 0)
                        {
                            nPage = nPage - 1;
                        }
                        xmlN.WriteStartElement("file");
                        // The parent's id is the running node count before its children are
                        // numbered.
                        xmlN.WriteAttributeString("id", TotalNode.ToString());//埋下标签标识，不是书签鼠标双击可返回换页
                        xmlN.WriteAttributeString("bname", text1);
                        xmlN.WriteAttributeString("NodePage", nPage.ToString());
                        // Children are the depth-2 rows that share the parent's NodeType.
                        dvvn.RowFilter = "NodeType='" + dvv[i]["NodeType"]?.ToString() + "' and NodeDepth=2";
                        for (int j = 0; j < dvvn.Count; j++)
                        {
                            // The counter advances for every child, including the non-PDF ones
                            // skipped below, so ids follow the tree order.
                            TotalNode++;
                            if (dvvn[j]["RealType"].ToString() != "1")//非pdf文件不处理
                                continue;

                            //技术标文件到temp目录
                            fn = currentTemp + "\\" + dvvn[j]["FileName"]?.ToString() + ".pdf";
                            TBContext.FileOpi.Copy(TBContext.TemplateSavaPath + "Tech\\" + dvvn[j]["FileName"]?.ToString(), fn, true);
                            string text2 = dvvn[j]["NodeName"].ToString();//书签
                            nPage = 0;
                            int.TryParse(dvvn[j]["NodePage"].ToString(), out nPage);
                            if (nPage > 0)
                            {
                                nPage = nPage - 1;
                            }
                            xmlN.WriteStartElement("file");
                            xmlN.WriteAttributeString("id", TotalNode.ToString());
                            xmlN.WriteAttributeString("bname", text2);
                            xmlN.WriteAttributeString("NodePage", nPage.ToString());
                            xmlN.WriteString(fn);
                            xmlN.WriteEndElement();
                        }

                        //20220616 增加打开该节点
                        if (dvvn.Count == 0)
                        {
                            TotalNode++;
                            fn = currentTemp + "\\" + dvv[i]["FileName"]?.ToString() + ".pdf";
                            // Any earlier temp copy is removed before the node's file is copied
                            // again.
                            TorveRex.Bizlogic.Common.FileOpi.Delete(fn);
                            if (TBContext.ProjectFileInfo.ExecuteDataView("select pdfFile from TechPDFFile where FileName='" + dvv[i]["FIleName"]?.ToString().Replace("'", "''") + "'").Count == 0)
                            {
                                xmlN.WriteEndElement();
                                continue;

                            }
                            //技术标文件到temp目录
                            TBContext.FileOpi.Copy(TBContext.TemplateSavaPath + "Tech\\" + dvv[i]["FileName"]?.ToString(), fn, true);
                            xmlN.WriteString(fn);
                        }
                        xmlN.WriteEndElement();
                    }
                }
                xmlN.WriteEndElement();
                }
                finally
                {
                    // The finally block closes the writer even when a missing file throws, so the
                    // XML file is released.
                    xmlN.Close();//清除缓存,主要用来XML文件的生成
                }

                //合并成一个文档
                TBContext.FireDoProcess("", 50);
                string path = TBContext.TemplateTmpPath + OpenNodeName + ".pdf";
                // The previous merged output is deleted before merging.
                TorveRex.Bizlogic.Common.FileOpi.Delete(path);
                string desc = TorveRex.Bizlogic.Common.MergePdfFiles.MergePDFWithPath(path, fnxml, false, false, "", TBContext.ProjectFileInfo.CurrentProject.WaterPath);
                // A non-empty description from the merge means it failed; progress is completed
                // before the exception is thrown.
                if (!string.IsNullOrEmpty(desc))
                {
                    TBContext.FireDoProcess("", 100);
                    throw new AlvorioMergePDFException(desc);
                }
                TBContext.FireDoProcess("", 80);

                // The merged PDF is saved under the open node name and file catalog.
                TBContext.ProjectFileInfo.SavePDF(OpenNodeName, FileCatalog, path);
                TBContext.FireDoProcess("保存PDF", 100);
                return;
            }
            base.ConvertToPDF();
		}

		public void SetNodePage()
		{
			// Defaults are set only when the EBUS CA is in use.
			if (TBContext.CAContext.IsEBUSCA)
			{
				DataView dv1 = TBContext.ProjectFileInfo.ExecuteDataView("select * from TechTreeList");
				//每一个文件模板的第一个可分配节点默认加载模板0-1.pdf，只有在移交后才会有应标文件
				string fn = "";
                ProjectFileInfoEM exem = new ProjectFileInfoEM();
                string pbbfid = exem.GetPBBFByPbzb(TBContext.ProjectFileInfo.PbzbPath);
                bool IsPBBF = exem.CheckPBBF(pbbfid);
				foreach (DataRowView dr in dv1)
				{
					// NodePage is read from the database rather than from dr. A row already
					// updated earlier in the loop, for example by the bulk update below, therefore
					// reads as non-zero and is skipped.
					if (TBContext.ProjectFileInfo.ExecuteToInt("select NodePage from TechTreeList where ID='" + dr["ID"].ToString().Replace("'", "''") + "'") == 0)
					{
                        if(IsPBBF)
                        {
                            // fn becomes the first non-empty FileName among the rows with page 0,
                            // and every later assignment in the loop reuses it.
                            if (string.IsNullOrEmpty(fn))
                            {
                                fn = dr["FileName"].ToString();//101
                            }
                            string sql = "";
                            string nodetype = dr["nodetype"].ToString();
                            string nodedepth = dr["nodedepth"].ToString();

                            // In PBBF mode, every row still at page 0 points to fn and starts at
                            // page 1.
                            sql = "update TechTreeList set FileName='" + fn.Replace("'", "''") + "', NodePage=1 where ID=" + dr["ID"].ToString();
                            if (!string.IsNullOrEmpty(sql))
                            {
                                TBContext.ProjectFileInfo.ExecuteNonQuery(sql);
                            } 
                        }
                        else
                        {
                            if (string.IsNullOrEmpty(fn))
                            {
                                fn = dr["FileName"].ToString();//101
                            }
                            string sql = "";
                            string nodetype = dr["nodetype"].ToString();
                            string nodedepth = dr["nodedepth"].ToString();
                            // Outside PBBF mode, only NodeType 2 rows are pointed at fn.
                            if (nodetype.Equals("2"))//评分办法第一页，
                            {
                                sql = "update TechTreeList set FileName='" + fn.Replace("'", "''") + "', NodePage=1 where ID=" + dr["ID"].ToString();
                            }
                            if (nodetype.Equals("3") && nodedepth.Equals("1"))//应投标文件1
                            {
                                // A single statement sets page 1 on all NodeType 3 depth-1 rows
                                // still at 0.
                                sql = "update techtreelist set nodepage=1 where Nodetype=3 and nodeDepth=1 and nodePage=0";
                            }
                            if (!string.IsNullOrEmpty(sql))
                            {
                                TBContext.ProjectFileInfo.ExecuteNonQuery(sql);
                            }
                        }

					}
				}

			}
		}

		protected override void epbtnInput_Click(object sender, EventArgs e)
		{
            TreeNode selectNode = TechTree.SelectedNode;
            // Import is allowed only from the root node, whose Tag holds its TechTreeList ID.
            if(selectNode == null || selectNode.Level != 0)
            {
                MsgBoxA.ShowInformation("请用鼠标左键点击选择“" + TechTree.Nodes[0].Text + "”节点后再导入文档!");
                return;
            }
			int techTreeId = Convert.ToInt32(TechTree.SelectedNode.Tag);
			openFileDialog1.FileName = "";
			openFileDialog1.Filter = SystemInfo.GetFilter("*.pdf");
			if (openFileDialog1.ShowDialog() != DialogResult.OK)
				return;

			int size = TBContext.BasicDB.FileSize;
			long fileSize = new FileInfo(openFileDialog1.FileName).Length;
			if (fileSize == 0L)
			{
				AlvorioWinLib.Common.MsgBox.ShowWarning(@"系统检测到您导入的文档是空文档，无法导入！");
				return;
			}
			// FileSize is in megabytes: a setting of 20 allows up to 20 × 1024 × 1024 = 20971520
			// bytes.
			if (fileSize > size * 1024 * 1024)
			{
				new MsgTips("W002", new Dictionary<string, string>() { { "FileSize", TBContext.BasicDB.FileSize.ToString() } }).ShowDialog();
				return;
			}
			string sourceFile = openFileDialog1.FileName;
			string sourceFilename = Path.GetFileName(sourceFile);
			string sourceExt = Path.GetExtension(sourceFile).ToLower();
			//防止原文件名占用
			string sourceFileTemp = TBContext.TemplateTmpPath + Guid.NewGuid().ToString() + sourceExt;
			TBContext.FileOpi.Copy(sourceFile, sourceFileTemp, true);
			// From here the temporary copy is processed; only SaveFile below still receives the
			// path picked in the dialog.
			sourceFile = sourceFileTemp;
			ShowOpaqueLayer(this.mainPanel, 125, true);//显示遮罩
			TBContext.FireDoProcess("转换PDF", 50);
			// The GUID name is shared as the temp PDF name, the TechTreeList FileName and the
			// TechPDFFile key.
			string fname = Guid.NewGuid().ToString();
			CurrentName = fname;//当前展示文件名
			string newFilePath = currentTemp + "\\" + fname + ".pdf";
			//都转换为pdf
			if (sourceExt.Equals(".doc") || sourceExt.Equals(".docx") || sourceExt.Equals(".jpg") || sourceExt.Equals(".png") || sourceExt.Equals(".xls") || sourceExt.Equals(".xlsx") || sourceExt.Equals(".mpp"))
			{
				// Word, Excel, image and mpp files are converted. A non-empty description means
				// the conversion failed, and the import stops without a message.
				string desc = new ZtbFileExternalProxy().ConvertFile2PDF(sourceFile, newFilePath, true, true);
				if (!string.IsNullOrEmpty(desc))
				{
					TBContext.FireProcessEnd();
					HideOpaqueLayer();
					return;
				}
			}
			else if (sourceExt.Equals(".pdf"))
			{
				if (ComFunction.CheckPDFHasPassword(sourceFile))
				{
					MsgBoxA.ShowWarning("该PDF中设置了密码，无法导入！请处理后重新导入！");
					TBContext.FireProcessEnd();
					HideOpaqueLayer();
					return;
				}
				// A PDF is copied as it is under the GUID name; since that name is new, no
				// overwrite is needed.
				newFilePath = currentTemp + "\\" + fname + sourceExt;
				System.IO.File.Copy(sourceFile, newFilePath);
			}
			else
			{
				MsgBoxA.ShowWarning("该格式不被支持，请重新导入");
				TBContext.FireProcessEnd();
				HideOpaqueLayer();
				return;
			}

			#region 下面处理方式是一样的

			//重做技术标
			TBContext.ProjectFileInfo.RemakeTechManual();
			//都转pdf并且保存到TBFiles表里
			TBContext.ProjectFileInfo.SaveFile(OpenNodeName, FileCatalog, openFileDialog1.FileName, "0");

			//导入一个文档时，去除其他所有节点的文件
			string sqlstr = "update TechTreeList set FileName=null,NodePage=0 where NodeDepth=2 and NodeType=2";
			// Every depth-2 scoring node (NodeType 2) loses its file, so only the new document
			// stays assigned.
			TBContext.ProjectFileInfo.ExecuteNonQuery(sqlstr);


			string filetype = GetFilTypeByFileName(sourceFilename);
			TBContext.FireDoProcess("转换PDF", 80);
			//保存到本地
			SaveToTechPDFFile(fname, filetype, newFilePath);
			TBContext.ProjectFileInfo.SaveTechDoc(sourceFile, TBContext.TemplateTechDocPath + fname + sourceExt);

			//重做pdf
			ClearPDF();
			// The root takes the new file at page 0. Depth-1 nodes of types 1 and 2 point at the
			// same file.
			sqlstr = "update TechTreeList set FileName='" + fname + "',NodePage=0,FileType=" + filetype + " where ID=" + techTreeId.ToString();
			TBContext.ProjectFileInfo.ExecuteNonQuery(sqlstr);
			sqlstr = "update TechTreeList set FileName='" + fname + "' where NodeDepth=1 and (NodeType=1 or NodeType=2)";
			TBContext.ProjectFileInfo.ExecuteNonQuery(sqlstr);

			//清空原文件的签章类型
			string sql = "update tbfiles set SignatureType='' where realname='" + base.OpenNodeName.Replace("'", "''") + "' and filecatalog='" + base.FileCatalog.Replace("'", "''") + "'";
			TBContext.ProjectFileInfo.ExecuteNonQuery(sql);

			TBContext.FireDoProcess("转换PDF", 90);
			// The viewer shows the new PDF before the tree is reloaded.
			InitFileShowCtl("1", newFilePath);
			LoadTree();


			TBContext.FireDoProcess("完成", 100);
			HideOpaqueLayer();
			TBContext.FireProcessEnd();

			#endregion
		}

		protected override void InitFileShowCtl(string fileType, string fileName = "")
		{
			// Only ZJCAndEBUSCA mode is handled here; every other mode uses the base viewer.
			if (TBContext.IsSelectedEntity == TorveRex.Bizlogic.@global.BasicDB.CAModeSelected.ZJCAndEBUSCA)
			{
				if (fileShowCtl != null)
					fileShowCtl.CloseFile();
				// The file's stored signatureType picks the viewer. When it is empty, the BZT
				// default is used, or the EBUS default under the EBUS CA.
				string controltype = TBContext.ProjectFileInfo.ExecuteToString("select signatureType from tbfiles  where realname='" + OpenNodeName.Replace("'", "''") + "' and filecatalog='" + FileCatalog.Replace("'", "''") + "'");
				if (string.IsNullOrEmpty(controltype))
				{
					controltype = TBContext.BasicDB.BZT_PdfOpenType;
					if (TBContext.CAContext.IsEBUSCA)
						controltype = TBContext.BasicDB.EBUS_PdfOpenType;
				}
				// The previous control is closed and removed before the new one is docked to fill
				// the panel and opens the file.
				panCtr.Controls.Clear();
				fileShowCtl = new FileShowCtl(fileType, fileName);
				this.fileShowCtl.Dock = System.Windows.Forms.DockStyle.Fill;
				this.fileShowCtl.Location = new System.Drawing.Point(0, 0);
				this.fileShowCtl.Name = "fileShowCtl";
				fileShowCtl.ControlType = controltype;
				panCtr.Controls.Add(this.fileShowCtl);
				fileShowCtl.ShowFile(fileName);
			}
			else
				base.InitFileShowCtl(fileType, fileName);
		}
	}
}
