/*
 * Builds a nested file list from the project's tree tables and merges it into one PDF for the open
 * node, replacing the base class's conversion. Depth-2 tree rows, or depth-1 rows when there are
 * none, become outer entries. Their NodeType '1' rows in TechTreeList1 become inner entries that
 * point at PDFs in currentTemp, which are extracted from TechPDFFile when missing. Missing content
 * raises AlvorioLackTechFileException before the merge, and a merge error raises
 * AlvorioMergePDFException. On success the page count and the merged file are saved through
 * TBContext.ProjectFileInfo, with progress reported at 50, 80 and 100.
 */
using System;
using System.Linq;
using TorveRex.Bizlogic.Common;
using TorveRex.Bizlogic;
using TorveRex.Bizlogic.DataBus;
using System.Data;
using System.IO;
using Alvorio.ZTB.QingBiao.Infrastructure.CustomExceptions;
using iTextSharp.text.pdf;

namespace TorveRex.UI.CYLETOR
{
    [TBUI("1", true)]
    class TechManualMake2 : TorveRex.UI.Tech.TechManualMake2
    {
        /// <summary>
        /// 合成卷宗目录的合成逻辑：1.检查文档是否导入；2.合成卷宗；3.保存总页数及合成后的PDF
        /// </summary>
        public override void ConvertToPDF()
        {
            // strFiles collects the XML-like list handed to MergePDF; each outer file element
            // wraps its inner ones and must be closed before the final </files> is appended.
            string strFiles = "<files>";
            int iTempIndex = 0;

            // No Sort is set on the filtered views, so ordering by ID fixes the order in which
            // sections appear in the merged PDF.
            DataView dv = TBContext.ProjectFileInfo.ExecuteDataView("select *,(select FileType from TechPDFFile where FileName=TechTreeList.FileName) as RealType from TechTreeList  order by ID", null);
         
            //电气广东标书处理 再system中提取一级结构目录进行合并
         

            dv.RowFilter = "IsNull(FileName,'')='' and NodeDepth=2";


            // Every depth-2 node without a file of its own needs at least one TechTreeList1 row
            // whose TreeName equals its NodeName. All missing names are gathered first, so a
            // single exception lists them one per line.
            if (dv.Count > 0)
            {
                string strLackFileName = "";
                foreach (DataRowView drv in dv)
                {
                    // isSy holds the row count as text, so "0" means no matching TechTreeList1
                    // rows.
                    string isSy = Convert.ToString(TBContext.ProjectFileInfo.ExecuteDataView("select * from TechTreeList1 where TreeName=@TreeName", new { TreeName = Convert.ToString(drv["NodeName"]) }).Count);
                    if (isSy == "0")
                    {
                        strLackFileName += drv["NodeName"].ToString() + " \n";
                    }
                }
                if (!string.IsNullOrEmpty(strLackFileName))
                {
                    Golobal.Log.Error("还有以下结点未导入文件\n" + strLackFileName);
                    throw new AlvorioLackTechFileException(strLackFileName);
                }
            }
            iTempIndex = 0;
            dv.RowFilter = "NodeDepth=2";//根节点代码获取
            // ViewHigher shares dv's table but keeps its own filter, so later changes to
            // dv.RowFilter do not affect it.
            DataView ViewHigher = new DataView(dv.Table);
            ViewHigher.RowFilter = "NodeDepth=1";//根节点名称获取 

            string NullFile = "";
            // Outer and inner entries share one id sequence: an outer node with two files gets id
            // 1, its files get 2 and 3, and the next outer node gets 4.
            if (dv.Count > 0)
            {
                foreach (DataRowView drv in dv)
                {
                    iTempIndex += 1;
                    strFiles += "<file id='" + iTempIndex.ToString() + "' bname='" + ComFunction.ReplaceZhunYiFileName(drv["NodeName"].ToString()) + "' NodePage='0'>";
                    //添加获取二次结构的图纸文件   根节点名称[NodeName],根节点编码[TreeName]
                    string sql = "select PFDInTree,TreeName,FileName,NodeType from TechTreeList1 where TreeName=@TreeName";
                    DataView GetData = TBContext.ProjectFileInfo.ExecuteDataView(sql, new { TreeName = Convert.ToString(drv["NodeName"]) });
                    GetData.RowFilter = "NodeType = '1'";
                    if (GetData.Count > 0)
                    {
                        foreach (DataRowView drv1 in GetData)
                        {
                            iTempIndex += 1;
                            if (drv1["NodeType"].ToString() != "1")
                            {
                                continue;
                            }
                            // currentTemp is checked first, and the PDF is extracted from
                            // TechPDFFile only when it is absent, so a file already there is
                            // reused; the inner entry is appended even when no stored PDF was
                            // found.
                            string sTempFileName1 = currentTemp + "\\" + drv1["FileName"]?.ToString() + ".pdf";
                            if (!File.Exists(sTempFileName1))
                            {
                                DataView data = TBContext.ProjectFileInfo.ExecuteDataView("select pdfFile from TechPDFFile where FileName=@FileName", new { FileName = Convert.ToString(drv1["FileName"]) });
                                if (data.Count > 0)
                                {
                                    TBContext.ProjectFileInfo.GetTechPDF(drv1["FileName"].ToString(), sTempFileName1);
                                }
                            }
                            string sTempFileName = currentTemp + "\\" + drv1["FileName"]?.ToString() + ".pdf";
                            strFiles += "<file id='" + iTempIndex.ToString() + "' bname='" + ComFunction.ReplaceZhunYiFileName(drv1["PFDInTree"].ToString()) + "' NodePage='0'>" + ComFunction.ReplaceZhunYiFileName(sTempFileName) + "</file>";
                        }
                    }
                    else
                    {
                        // A node with no NodeType '1' rows still gets an empty outer entry, but it
                        // is recorded in NullFile, which stops the run once the list is complete.
                        NullFile += Convert.ToString(drv["NodeName"]).ToString() + "\r\n";
                    }
                    strFiles += "</file>";
                }
            }
            else
            {
                //添加根结点
                ViewHigher.RowFilter = "NodeDepth=1";//添加跟节点名称广东
                // The counter is advanced once before the loop, so the first outer entry gets 1,
                // its children 2 and 3, and the next outer entry takes 3. Here an inner entry is
                // added only when its PDF exists or was just extracted, and rows with an empty
                // FileName are skipped.
                iTempIndex += 1;
                for (int i = 0; i < ViewHigher.Count; i++)
                {
                    strFiles += "<file id='" + iTempIndex.ToString() + "' bname='" + ComFunction.ReplaceZhunYiFileName(ViewHigher[i]["NodeName"].ToString()) + "' NodePage='0'>";//添加根节点名称广东
                    DataView GetData = TBContext.ProjectFileInfo.ExecuteDataView("select FileName, PFDInTree,NodeType from TechTreeList1 where TreeName=@TreeName", new { TreeName = Convert.ToString(ViewHigher[i]["NodeName"]) });
                    GetData.RowFilter = "NodeType = '1'";
                    if (GetData.Count > 0)
                    {
                        foreach (DataRowView drv in GetData)
                        {
                            iTempIndex += 1;
                            if (drv["NodeType"].ToString() != "1")
                            {
                                continue;
                            }
                            if (drv["FileName"].ToString() != "")
                            {
                                string sTempFileName = currentTemp + "\\" + drv["FileName"].ToString() + ".pdf";
                                if (!File.Exists(sTempFileName))
                                {
                                    //检索文件是否存在
                                    DataView data = TBContext.ProjectFileInfo.ExecuteDataView("select pdfFile from TechPDFFile where FileName=@FileName", new { FileName = drv["FileName"].ToString() });
                                    if (data.Count > 0)
                                    {
                                        TBContext.ProjectFileInfo.GetTechPDF(drv["FileName"].ToString(), sTempFileName);
                                        strFiles += "<file id='" + iTempIndex.ToString() + "' bname='" + ComFunction.ReplaceZhunYiFileName(drv["PFDInTree"].ToString()) + "'>" + ComFunction.ReplaceZhunYiFileName(sTempFileName) + "</file>";
                                    }
                                }
                                else
                                {
                                    strFiles += "<file id='" + iTempIndex.ToString() + "' bname='" + ComFunction.ReplaceZhunYiFileName(drv["PFDInTree"].ToString()) + "'>" + ComFunction.ReplaceZhunYiFileName(sTempFileName) + "</file>";
                                }
                            }
                        }
                    }
                    else if (ViewHigher[i]["NodeType"].ToString() == "2")
                    {
                        NullFile += Convert.ToString(ViewHigher[i]["NodeName"]).ToString() + "\r\n";
                    }

                    strFiles += "</file>";
                }

            }
            strFiles += "</files>";

            //电气用广东 获取结构树中的空节点
            if (!string.IsNullOrEmpty(NullFile))
            {
                Golobal.Log.Error("请确认是否每个节点至少导入一份非图纸文件：" + NullFile);
                throw new AlvorioLackTechFileException(NullFile);
            }
            TBContext.FireDoProcess("", 50, "", -1, false);
            // The output is named after OpenNodeName in the template temp folder, and any earlier
            // copy is deleted so the merge starts fresh.
            string sOutPdfFile = TBContext.TemplateTmpPath + OpenNodeName + ".pdf";
            FileOpi.Delete(sOutPdfFile);
            string sReg = TorveRex.Bizlogic.Common.MergePdfFiles.MergePDF(sOutPdfFile, strFiles, false, false, "", "");
            // A non-empty return from MergePDF is treated as the error message; progress is pushed
            // to 100 first so the indicator completes before the throw.
            if (!string.IsNullOrEmpty(sReg))
            {
                TBContext.FireDoProcess("", 100, "", -1, false);
                throw new AlvorioMergePDFException(sReg);
            }
            // The page count is read back from the merged file and stored as a project property,
            // and only then is the PDF saved under OpenNodeName and FileCatalog.
            PdfReader pr = new PdfReader(sOutPdfFile);
            int iTotalPageCount = pr.NumberOfPages;
            TBContext.ProjectFileInfo.SaveProjectExInfor("技术标总页数", iTotalPageCount.ToString());
            TBContext.FireDoProcess("", 80, "", -1, false);
            TBContext.ProjectFileInfo.SavePDF(OpenNodeName, FileCatalog, sOutPdfFile);
            TBContext.FireDoProcess("保存PDF", 100, "", -1, false);

            TBContext.FireDoProcess("", 100, "", -1, false);
        }
    }
}
