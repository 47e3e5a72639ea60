/*
 * Builds the "other items" quotation section of a PDF report with iTextSharp, through the
 * PDFGenerate instance passed in. WriteQtxm adds a title and a project-name line to a new section.
 * It then takes a seven-column table with its header from CreateQtxmBidTable and fills one row for
 * each QTDFSS element of globalCache.doc_temp. Two borderless footer cells, built from
 * globalCache.strTBDW and TbrDFSS, close the table. The table is then added to the section and a
 * new section page is requested.
 */
using System;
using Alvorio.ZTB.Core;
using Alvorio.PingBiao.QingBiao;
using System.Xml;
using iTextSharp.text;
using iTextSharp.text.pdf;
using PdfWriterDialog;

namespace App.Pdf.Sections
{
    /// <summary>
    /// The class holds no state. Both methods are static and share only the PDFGenerate passed to
    /// them.
    /// </summary>
    public class PdfReportWriter
    {
        /// <summary>
        /// 创建其他项目表格
        /// </summary>
        private static PdfPTable CreateQtxmBidTable(PDFGenerate pdfGenerate)
        {
            pdfGenerate.SetFont("宋体", 9, 1);
            //7列
            float[] Fields = { 2f, 4f, 2f, 2f, 2f, 2f, 2f };
            PdfPTable table = pdfGenerate.CreatePDFTable(7, Fields);
            // There are seven header cells, one for each column width. Every data row in WriteQtxm
            // also adds exactly seven cells, whichever branch it takes.
            pdfGenerate.AddToCell2("顺序号");
            pdfGenerate.AddToCell2("其他项目名称");
            pdfGenerate.AddToCell2("金额（元）");

            pdfGenerate.AddToCell2("扣除金额");
            pdfGenerate.AddToCell2("折扣率");
            pdfGenerate.AddToCell2("折扣后金额");
            pdfGenerate.AddToCell2("备注");
            return table;
        }

        /// <summary>
        /// 写其他项目报价表
        /// </summary>
        public static void WriteQtxm(PDFGenerate pdfGenerate, GlobalCache globalCache, string FileType)
        {
            //标题
            Section QTFYSec = pdfGenerate.CreateSection("其他项目报价表", 1, globalCache.chap);
            pdfGenerate.SetFont("宋体", 18, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "其他项目报价表"), QTFYSec);//居中

            //工程名称
            pdfGenerate.SetFont("宋体", 9);
            // The empty paragraphs here and after the project line act as vertical spacers.
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, string.Empty), QTFYSec);
        
            Paragraph ptitle = new Paragraph();
            ptitle.Add(new Chunk("工程名称：", pdfGenerate.SetFont("宋体", 9)));
            // The trailing spaces are part of the underlined chunk, so the underline runs past the
            // end of the project name.
            Chunk xmmc = new Chunk(globalCache.strXMMC + "     ", pdfGenerate.SetFont("宋体", 9));
            xmmc.SetUnderline(0.1f, -2f);
            ptitle.Add(xmmc);
            ptitle.Add(new Chunk("段名称：", pdfGenerate.SetFont("宋体", 9)));
            Chunk sdmc = new Chunk(globalCache.strDwgcMC + "     ", pdfGenerate.SetFont("宋体", 9));
            sdmc.SetUnderline(0.1f, -2f);
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(ptitle, sdmc), QTFYSec);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, string.Empty), QTFYSec);

            PdfPTable bidTable = CreateQtxmBidTable(pdfGenerate);
            pdfGenerate.SetFont("宋体", 9);

            // Selects every QTDFSS element anywhere in the document, in document order. If there
            // are none, the table holds only the header and the two footer rows.
            XmlNodeList nodeList = globalCache.doc_temp.SelectNodes("//QTDFSS");//取出全部节点对象

            for (int i = 0; i < nodeList.Count; i++)
            {
                XmlElement e = (XmlElement)nodeList[i];

                pdfGenerate.AddToCell2(e.GetAttribute("顺序号"));
                pdfGenerate.AddToCell2_Left(e.GetAttribute("其他项目名称"), 1, 1);
                pdfGenerate.AddToCell2(e.GetAttribute("金额（元）"));
                // Deduction amounts appear only when QJSFK is "是", and then only if this row's ZKL
                // is not below the next row's; an empty ZKL counts as 0. Example: ZKL 0.9 here and
                // 0.95 in the next row gives two blank cells, while 0.95 then 0.9, or both empty,
                // prints 扣除金额 and SJKCJE. The last row has no next row, so it always prints them.
                if (e.GetAttribute("QJSFK") == "是")
                {
                    if (i < nodeList.Count - 1)
                    {
                        //下一单项
                        XmlElement Next_e = (XmlElement)nodeList[i + 1];
                        // Convert.ToDecimal throws FormatException on a non-empty ZKL that is not
                        // a number.
                        decimal NextJE = Convert.ToDecimal(Next_e.GetAttribute("ZKL")=="" ? "0" : Next_e.GetAttribute("ZKL"));

                        //当前单项
                        if (Convert.ToDecimal(e.GetAttribute("ZKL") == "" ? "0" : e.GetAttribute("ZKL")) >= NextJE)
                        {
                            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(e.GetAttribute("扣除金额")), 1, 1);
                            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(e.GetAttribute("SJKCJE")), 1, 1);
                        }
                        else
                        {
                            pdfGenerate.AddToCell2(""); pdfGenerate.AddToCell2("");
                        }
                    }
                    else if (i == nodeList.Count - 1)
                    {
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(e.GetAttribute("扣除金额")), 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(e.GetAttribute("SJKCJE")), 1, 1);
                    }
                }
                else
                {
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                }
                // ZKHJE and 备注 close every row, whatever the branch above did.
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(e.GetAttribute("ZKHJE")), 1, 1);
                pdfGenerate.AddToCell2_Left(e.GetAttribute("备注"), 1, 1);
            }

            #region 表格最后加 投标单位：，法定代表人或其委托代理人：（签字或盖章）
            string zblx = "";
            // FileType "8" switches the footer label to 中 标 候 选 人. Any other value, including
            // null, uses 投 标 单 位.
            if (FileType == "8")
            {
                zblx = "中 标 候 选 人";
            }
            else
            {
                zblx = "投 标 单 位";
            }
            Paragraph testParagraph = new Paragraph();
            testParagraph.Add(new Chunk(zblx, pdfGenerate.SetFont("宋体", 9)));
            Chunk TBDW = new Chunk(globalCache.strTBDW + "    ", pdfGenerate.SetFont("宋体", 9));
            TBDW.SetUnderline(0.1f, -2f);
            testParagraph.Add(TBDW);
            testParagraph.Add(new Chunk("法定代表人或其委托代理人：", pdfGenerate.SetFont("宋体", 9)));
            // The footer cell has no border and is right-aligned with extra top and bottom
            // padding, so it reads as a signature line under the table.
            PdfPCell tesCell = new PdfPCell(testParagraph);
            tesCell.HorizontalAlignment = Element.ALIGN_RIGHT;
            tesCell.VerticalAlignment = Element.ALIGN_MIDDLE;
            tesCell.Rowspan = 1;
            tesCell.Colspan = 8;
            tesCell.PaddingTop = 5f;
            tesCell.PaddingBottom = 5f;
            tesCell.Border = Rectangle.NO_BORDER;
            bidTable.AddCell(tesCell);

            testParagraph = new Paragraph();
            // TbrDFSS is split at its first "（", its first "）" and "（签字或盖章", and each piece is
            // underlined with padding. Example: "A（B）C（签字或盖章）" gives indexes 1, 3 and 5, so the
            // pieces are "A", "B" and "C". If a marker is missing or the markers appear out of
            // this order, Substring throws ArgumentOutOfRangeException.
            int lastIndexDFRTSE = globalCache.TbrDFSS.IndexOf("（");
            int lastIndexDFRTSZ = globalCache.TbrDFSS.IndexOf("）");
            int lastIndexDFRTBM = globalCache.TbrDFSS.IndexOf("（签字或盖章");
            string dfrtSE = globalCache.TbrDFSS.Substring(0, lastIndexDFRTSE);
            Chunk dfrtTSE = new Chunk("    " + dfrtSE + "    ", pdfGenerate.SetFont("宋体", 9));
            dfrtTSE.SetUnderline(0.1f, -2f);
            testParagraph.Add(dfrtTSE);
            testParagraph.Add(new Chunk("（", pdfGenerate.SetFont("宋体", 9)));
            string dfrtSZ = globalCache.TbrDFSS.Substring(lastIndexDFRTSE + 1, lastIndexDFRTSZ - (lastIndexDFRTSE + 1));
            Chunk dfrtTSZ = new Chunk("    " + dfrtSZ + "    ", pdfGenerate.SetFont("宋体", 9));
            dfrtTSZ.SetUnderline(0.1f, -2f);
            testParagraph.Add(dfrtTSZ);
            testParagraph.Add(new Chunk("）", pdfGenerate.SetFont("宋体", 9)));
            string dfrtBM = globalCache.TbrDFSS.Substring(lastIndexDFRTSZ + 1, lastIndexDFRTBM - (lastIndexDFRTSZ + 1));
            Chunk dfrtTBM = new Chunk("    " + dfrtBM + "    ", pdfGenerate.SetFont("宋体", 9));
            dfrtTBM.SetUnderline(0.1f, -2f);
            testParagraph.Add(dfrtTBM);
            // Only the text "（签字或盖章" is written back here; whatever follows that marker in TbrDFSS
            // is not used.
            testParagraph.Add(new Chunk("（签字或盖章", pdfGenerate.SetFont("宋体", 9)));
            tesCell = new PdfPCell(testParagraph);
            tesCell.HorizontalAlignment = Element.ALIGN_RIGHT;
            tesCell.VerticalAlignment = Element.ALIGN_MIDDLE;
            tesCell.Rowspan = 1;
            tesCell.Colspan = 8;
            tesCell.PaddingTop = 5f;
            tesCell.PaddingBottom = 5f;
            tesCell.Border = Rectangle.NO_BORDER;
            bidTable.AddCell(tesCell);
            // The table goes into the section only after both footer cells are added, and the
            // section then ends with a new page.
            pdfGenerate.AddInSection(bidTable, QTFYSec);
            pdfGenerate.NewSectionPage(QTFYSec);
            #endregion
        }

    }
}
