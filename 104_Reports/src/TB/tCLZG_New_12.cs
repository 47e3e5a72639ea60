using System;
using System.Xml;
using System.Security.Cryptography;
using System.Windows.Forms;
using iTextSharp;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Alvorio.ZTB.Core;
using PdfWriterDialog;

namespace TB
{
    /// <summary>
    /// 此类用于生成拖欠款项明细章节
    /// </summary>
    public class tCLZG_New_12
    {
        /// <summary>
        /// 创建明细表格
        /// </summary>
        /// <returns>返回PdfPTable</returns>
        private static PdfPTable CreateTable(PDFGenerate o)
        {
            // The bold font set here applies to the header cells that follow. The caller resets it
            // to regular before adding body rows.
            o.SetFont("SimHei", 9, 1);
            // These widths are relative, so they only set each column's share of the table width.
            // There must be exactly six, one for each column created on the next line.
            float[] widths = new float[] { 1f, 4f, 5f, 2f, 2f, 2f };
            PdfPTable dataTable = o.CreatePDFTable(6, widths);
            // iTextSharp repeats the first row at the top of every page the table spans, so
            // exactly six header cells must come before any body cell.
            dataTable.HeaderRows = 1;
            o.AddToCell2("序号");
            o.AddToCell2("列名");
            o.AddToCell2("拖欠内容");
            o.AddToCell2("时间");
            o.AddToCell2("金额（万元）");
            o.AddToCell2("备注");
            return dataTable;
        }

        /// <summary>
        /// 构造TCLZG
        /// </summary>
        public static void WriteClzg(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            // The section is numbered under the chapter held in globalCache.chap.
            Section sect_clzg = pdfGenerate.CreateSection("供应商残局拖欠", 1, globalCache.chap);
            pdfGenerate.SetFont("SimHei", 18, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "供应商残局拖欠"), sect_clzg);
            pdfGenerate.SetFont("SimHei", 9);

            Phrase phrase = pdfGenerate.CreatePhrase("单位名称：");
            // Both the name and the code end in a line break, so each sits on its own line after
            // the label.
            Chunk cClzgDwmc = pdfGenerate.CreateChunk(globalCache.strDwgcMC + "\r\n" + globalCache.strDwgcBH + "\r\n");
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase, cClzgDwmc), sect_clzg);

            PdfPTable dataTable = CreateTable(pdfGenerate);
            pdfGenerate.SetFont("SimHei", 9);
            // Each group heading fills one full row of six cells. Adding or removing a cell shifts
            // every later cell into the wrong column.
            pdfGenerate.AddToCell2("一、工程款");
            pdfGenerate.AddToCell2("总计（万元）");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");

            // 1。拖欠供应商工程款
            decimal dTemp = 0;
            int iTemp = 1;
            // The first two groups take their sequence numbers from the XH attribute. Missing
            // attributes come back as empty strings and print as blank cells.
            XmlNodeList nodeTmp = globalCache.doc_temp.SelectNodes("/Table/GCKDetails/Detail");
            foreach (XmlElement detailNode in nodeTmp)
            {
                dTemp += System.Convert.ToDecimal(detailNode.GetAttribute("SJJE") == "" ? "0" : detailNode.GetAttribute("SJJE"));
                pdfGenerate.AddToCell2(detailNode.GetAttribute("XH"));
                pdfGenerate.AddToCell2_Left(detailNode.GetAttribute("LM"), 1, 1);
                pdfGenerate.AddToCell2(detailNode.GetAttribute("TRRQ"));
                pdfGenerate.AddToCell2(detailNode.GetAttribute("JE"));
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(detailNode.GetAttribute("SJJE")), 1, 1);
                pdfGenerate.AddToCell2_Left(detailNode.GetAttribute("BZ"), 1, 1);
                iTemp += 1;
            }

            pdfGenerate.AddToCell2("二、质量保证金");
            pdfGenerate.AddToCell2("总计（万元）");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            iTemp = 1;
            nodeTmp = globalCache.doc_temp.SelectNodes("/Table/ZLBZJDetails/Detail");
            foreach (XmlElement detailNode in nodeTmp)
            {
                dTemp += System.Convert.ToDecimal(detailNode.GetAttribute("SJJE") == "" ? "0" : detailNode.GetAttribute("SJJE"));
                pdfGenerate.AddToCell2(detailNode.GetAttribute("XH"));
                pdfGenerate.AddToCell2_Left(detailNode.GetAttribute("LM"), 1, 1);
                pdfGenerate.AddToCell2(detailNode.GetAttribute("TRRQ"));
                pdfGenerate.AddToCell2(detailNode.GetAttribute("JE"));
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(detailNode.GetAttribute("SJJE")), 1, 1);
                pdfGenerate.AddToCell2_Left(detailNode.GetAttribute("BZ"), 1, 1);
                iTemp += 1;
            }

            pdfGenerate.AddToCell2("三、其它");
            pdfGenerate.AddToCell2("总计（万元）");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            // Numbering restarts at 1, so the other items read 3.1, 3.2 and so on.
            iTemp = 1;
            nodeTmp = globalCache.doc_temp.SelectNodes("/Table/QTDetails/Detail");
            foreach (XmlElement detailNode in nodeTmp)
            {
                pdfGenerate.AddToCell2($"{3}.{iTemp.ToString()}");
                pdfGenerate.AddToCell2_Left(detailNode.GetAttribute("LM"), 1, 1);
                pdfGenerate.AddToCell2(detailNode.GetAttribute("TRRQ"));
                pdfGenerate.AddToCell2(detailNode.GetAttribute("JE"));
                // This group reads SJBL where the other groups read SJJE.
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(detailNode.GetAttribute("SJBL")), 1, 1);
                pdfGenerate.AddToCell2_Left(detailNode.GetAttribute("BZ"), 1, 1);
                // An empty SJBL counts as 0. Any other non-numeric text makes Convert.ToDecimal
                // throw under the current culture, and the chapter is not written.
                dTemp += System.Convert.ToDecimal(detailNode.GetAttribute("SJBL") == "" ? "0" : detailNode.GetAttribute("SJBL"));
                iTemp += 1;
            }

            // SJJE values from the first two groups and SJBL values from the third are summed into
            // this total.
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("拖欠总计（万元）");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            // The total is rounded to two places with midpoints away from zero, so 1.005 becomes
            // 1.01. With no items it shows 0.
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(dTemp, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2("");


            // The table is attached only after every row has been added.
            pdfGenerate.AddInSection(dataTable, sect_clzg);
            pdfGenerate.NewSectionPage(sect_clzg);
        }

        public tCLZG_New_12() { }
    }
}
