/*
 * Renders a price index and weight table as a PDF from an XML file. StartWriteJGQZ loads the XML
 * into a DataSet and opens a document through PDFGenerate. It wraps the table built by
 * CreateJGQZTable in a bookmarked chapter and section, then reports completion to the parent form.
 * The AddToCell2 calls never name the table they fill, so they depend on state kept in pdfGenerate
 * after CreatePDFTable, and their call order decides the layout.
 */
using System;
using System.IO;
using System.Data;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.Windows.Forms;
using Alvorio.ZTB.Core;
using ElvaLio.JGQZ;
namespace ElvaLio.JGQZ
{
    class JGQZPDFCreate
    {
        /// <summary>
        /// Used only to forward progress messages to the owning TELLANOCreate.
        /// </summary>
        private TELLANOCreate parent;
        public JGQZPDFCreate(TELLANOCreate parent)
        {
            this.parent = parent;
        }
        #region    价格指数及权重表
        /// <summary>
        /// The output stream is opened on globalCache.strPath, and the table data comes from
        /// xmlPath.
        /// </summary>
        public  void StartWriteJGQZ(string FileType, string xmlPath, string outPDFPath, string smPDFPath, string CoverPDFPath,
               PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            FileStream fs = null;
            DataSet dsPrivate = new DataSet();
            // The XML is read before the try block, so a read failure propagates before any PDF or
            // stream is opened.
            dsPrivate.ReadXml(xmlPath);
            try
            {
                // The file stream is returned through fs so the finally block can close it after
                // the document is closed.
                pdfGenerate.NewDocumentFor416(globalCache.strPath, out fs);
                if (null == pdfGenerate.Pdfwriter)
                {
                    throw new Exception("创建PDF出错");
                }
                pdfGenerate.OpenPdf();
                pdfGenerate.NewPage();
                // The chapter is stored in globalCache, where it stays reachable after this method
                // returns.
                globalCache.chap = pdfGenerate.CreateChapter("价格指数权重表");
                globalCache.chap.BookmarkTitle = "价格指数权重表";   
                Section section1 = pdfGenerate.CreateSection("价格指数权重表", 0, globalCache.chap);
                pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "价格指数权重表"), section1);
                // Only the first table of the XML is used, in its default view order.
                PdfPTable pt1 = CreateJGQZTable(pdfGenerate, dsPrivate.Tables[0].DefaultView);
                pdfGenerate.AddInSection(pt1, section1);
                pdfGenerate.AddInChapter(globalCache.chap, true);

                pdfGenerate.NewPage();
              
                ShowLbl(100, "全部完成", "");
            }
            catch (DocumentException docEx)
            {
                // Only DocumentException is caught and rethrown; other exceptions pass straight
                // through, and the finally block runs in every case.
                throw docEx;
            }
            finally
            {
                // Lets the UI process pending messages before the PDF is closed.
                Application.DoEvents();
                pdfGenerate.ClosePdf();
                if (fs != null)
                {
                    fs.Close();
                }
            }
        }

        /// <summary>
        /// 价格指数模块
        /// </summary>
        /// <returns></returns>
        public static PdfPTable CreateJGQZTable(PDFGenerate pdfGenerate, DataView dv)
        {
            // Nine equal relative widths, one per column.
            float[] tw = new float[] { 2f, 2f, 2f, 2f, 2f, 2f, 2f, 2f, 2f };
           
            PdfPTable pt = pdfGenerate.CreatePDFTable(9, tw);
            pdfGenerate.SetFont("黑体", 20);
            pdfGenerate.AddToCell2_NoBoard("价格指数及权重表", 1, 9);
            pdfGenerate.SetFont("宋体", 10);
            //加入标题
            pdfGenerate.AddToCell2("名称", 0, 0, 1, 2, 1);
            pdfGenerate.AddToCell2("基本价格指数", 0, 1, 1, 2, 1);
            pdfGenerate.AddToCell2("权重", 0, 1, 1, 4, 1);
            pdfGenerate.AddToCell2("价格指数的来源", 0, 1, 2, 1, 1);
            pdfGenerate.AddToCell2("", 1, 1, 1, 2, 1);
            pdfGenerate.AddToCell2("代号", 1, 1, 1, 1, 1);
            pdfGenerate.AddToCell2("指数值", 1, 1, 1, 1, 1);
            pdfGenerate.AddToCell2("代号", 1, 1, 1, 1, 1);
            pdfGenerate.AddToCell2("允许范围", 1, 1, 1, 2, 1);
            pdfGenerate.AddToCell2("投标人建议值", 1, 1, 1, 1, 1);

            // Row offsets differ by kind. With four rows (fixed, two variable, total), the fixed
            // row goes to row 2, the variable rows to rows 4 and 5, the ellipsis row to row 6 and
            // the total to row 7. The offsets line up only when the fixed row is first and the
            // total row is last.
            for (int i = 0; i < dv.Count; i++)
            {

                if (dv[i]["DZName"].ToString().Equals("定值部分"))
                {
                    pdfGenerate.AddToCell2(dv[i]["DZName"].ToString(), i + 2, 0, 1, 2, 1);
                    pdfGenerate.AddToCell2("", i + 2, 1, 1, 1, 1);
                    pdfGenerate.AddToCell2("", i + 2, 1, 1, 1, 1);
                    pdfGenerate.AddToCell2(dv[i]["QZDaiHao"].ToString(), i + 2, 1, 1, 1, 1);
                    pdfGenerate.AddToCell2("", i + 2, 1, 1, 2, 1);
                    pdfGenerate.AddToCell2(dv[i]["TBJYZhi"].ToString(), i + 2, 1, 1, 1, 1);
                    pdfGenerate.AddToCell2("", i + 2, 1, 1, 1, 1);


                }
                else if (dv[i]["DZName"].ToString().Equals("合计"))
                {
                    pdfGenerate.AddToCell2(dv[i]["DZName"].ToString(), i + 4, 1, 1, 7, 1, 1);
                    pdfGenerate.AddToCell2(dv[i]["TBJYZhi"].ToString(), i + 4, 1, 1, 1, 1, 1);
                    pdfGenerate.AddToCell2(dv[i]["JGLaiYuan"].ToString(), i + 4, 1, 1, 1, 1, 1);
           
                }
                else
                {
                    if (i == 1)
                    {
                        // Added once, at the first variable row, as a label spanning dv.Count - 1
                        // rows.
                        pdfGenerate.AddToCell2("变值部分", 3, 1, dv.Count - 1, 1, 1);
                    }

                    pdfGenerate.AddToCell2(dv[i]["DZName"].ToString(), i + 3, 1, 1, 1, 1, 1);
                    pdfGenerate.AddToCell2(dv[i]["JGDaiHao"].ToString(), i + 3, 1, 1, 1, 1, 1);
                    pdfGenerate.AddToCell2(dv[i]["JGZhiShu"].ToString(), i + 3, 1, 1, 1, 1, 1);
                    pdfGenerate.AddToCell2(dv[i]["QZDaiHao"].ToString(), i + 3, 1, 1, 1, 1, 1);
                    pdfGenerate.AddToCell2(dv[i]["MinValue"].ToString(), i + 3, 1, 1, 1, 1, 1);
                    pdfGenerate.AddToCell2(dv[i]["MaxValue"].ToString(), i + 3, 1, 1, 1, 1, 1);
                    pdfGenerate.AddToCell2(dv[i]["TBJYZhi"].ToString(), i + 3, 1, 1, 1, 1, 1);
                    pdfGenerate.AddToCell2(dv[i]["JGLaiYuan"].ToString(), i + 3, 1, 1, 1, 1, 1);
                    // After the second-to-last data row, a placeholder row is added: an ellipsis
                    // cell followed by seven empty cells.
                    if (i == dv.Count - 2)
                    {
                        pdfGenerate.AddToCell2("……", i + 4, 1, 1, 1, 1, 1);
                        pdfGenerate.AddToCell2("", i + 4, 1, 1, 1, 1, 1);
                        pdfGenerate.AddToCell2("", i + 4, 1, 1, 1, 1, 1);
                        pdfGenerate.AddToCell2("", i + 4, 1, 1, 1, 1, 1);
                        pdfGenerate.AddToCell2("", i + 4, 1, 1, 1, 1, 1);
                        pdfGenerate.AddToCell2("", i + 4, 1, 1, 1, 1, 1);
                        pdfGenerate.AddToCell2("", i + 4, 1, 1, 1, 1, 1);
                        pdfGenerate.AddToCell2("", i + 4, 1, 1, 1, 1, 1);

                    }
                }
            }

            // Footer rows span all nine columns without borders: a spacer, the notes, and the
            // bidder and legal representative signature lines.
            pdfGenerate.SetFont("宋体", 15);
            pdfGenerate.AddToCell2_NoBoard("", 1, 9);

            pdfGenerate.AddToCell2_NoBoard_Left("注：1、本表中权重允许范围和价格指数来源见招标清单文件，投标人在制作投", 1, 9);
            pdfGenerate.AddToCell2_NoBoard_Left("       标文件时无须填写。", 1, 9);
            pdfGenerate.AddToCell2_NoBoard_Left("    2、投标人填报的权重建议值应在招标人公布的权重允许范围内。", 1, 9);
            pdfGenerate.AddToCell2_NoBoard("", 1, 9);
            pdfGenerate.AddToCell2_NoBoard("                               投标人：     （加盖投标人电子公章）", 1, 9);
            pdfGenerate.AddToCell2_NoBoard("                          法定代表人： （加盖电子签名）", 1, 9);

            return pt;
        }
        #endregion
        /// <summary>
        /// Forwards the value, name and message unchanged to the parent form.
        /// </summary>
        private void ShowLbl(int iValue, string gcMc, string strInfo)
        {
            parent.ShowLbl(iValue, gcMc, strInfo);
        }
    }
}
