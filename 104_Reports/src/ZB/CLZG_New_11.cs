/*
 * Lays out one PDF section for correcting and reviewing bid prices: a title, a line naming the bid
 * section and its number, and one six-column table. The table holds three blocks of rows, each fed
 * from the records of one matching FIELD element in globalCache.doc_temp. The last block also
 * totals its amounts into a summary row. Cells are appended one at a time through the shared
 * pdfGenerate object, so each row must get exactly six cells or every later row shifts.
 */
using System;
using System.Xml;
using System.Windows.Forms;

using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;

namespace ZB
{
	public class CLZG_New_11
	{
        /// <summary>
        /// Builds the table with one column per header cell; the widths give the name and
        /// description columns the most room.
        /// </summary>
        static PdfPTable CreateHeaderTable(PDFGenerate pdfGenerate)
        {
            pdfGenerate.SetFont("宋体", 9f, 1);
            float[] widths = { 1f, 4f, 5f, 2f, 2f, 2f };
            PdfPTable newpTable = pdfGenerate.CreatePDFTable(6, widths);
            // Marks the first row as a header, so iTextSharp repeats it wherever the table breaks
            // across pages.
            newpTable.HeaderRows = 1;
            // AddToCell2 takes no table argument, so these cells rely on the table just created by
            // CreatePDFTable, which is why that call comes first.
            pdfGenerate.AddToCell2("序号");
            pdfGenerate.AddToCell2("分项工程名称");
            pdfGenerate.AddToCell2("第一章《投标人须知》分值构成(100分)");
            pdfGenerate.AddToCell2("评标委员会\r\n评审分值");
            pdfGenerate.AddToCell2("所需时间");
            pdfGenerate.AddToCell2("评标节点辅助工具计数");
            return newpTable;
        }

        /// <summary>
        /// Writes the whole section: title, bid-section line, table, then hands the section to
        /// NewSectionPage; the section number comes from globalCache.chap.
        /// </summary>
        public static void WriteClzg(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache)
        {
            Section section_1;		//章节定义
            section_1 = pdfGenerate.CreateSection("投标报价的修正与评审", 1, globalCache.chap);
            pdfGenerate.SetFont("宋体", 18f, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "投标报价的修正与评审"), section_1);

            pdfGenerate.SetFont("宋体", 9f);
            Phrase tempPhrase = pdfGenerate.CreatePhrase("标段（包）：");
            Chunk tempChunk = pdfGenerate.CreateChunk(globalCache.strDwgcMC + "（标段编号：" + globalCache.strDwgcBH + "）");
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(tempPhrase, tempChunk), section_1);

            PdfPTable tempPTable = CreateHeaderTable(pdfGenerate);
            // Sets the font again after the header so body cells do not keep the header's bold
            // style.
            pdfGenerate.SetFont("宋体", 9f);
            // A label row with four blank cells opens each block and fills exactly one six-column
            // row.
            pdfGenerate.AddToCell2("数据录入");
            pdfGenerate.AddToCell2("录入字段");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            int i = 1;
            //==================================
            XmlNodeList tempNodeList = globalCache.doc_temp.SelectNodes("/ROWDATA/FIELDS/FIELD[@NEWDATA='1' and @OPEN ='2' and @STRATEGYID!=''][1]/记录");
            foreach (XmlElement tempxe in tempNodeList)
            {
                pdfGenerate.AddToCell2(tempxe.GetAttribute("投标人"));
                pdfGenerate.AddToCell2_Left(tempxe.GetAttribute("值"), 1, 1);
                pdfGenerate.AddToCell2(tempxe.GetAttribute("显示标志"));
                pdfGenerate.AddToCell2(tempxe.GetAttribute("时间"));
                // The shown amount goes through ConvertJE, while the total below adds up the raw
                // attribute.
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(tempxe.GetAttribute("金额")), 1, 1);
                pdfGenerate.AddToCell2_Left(tempxe.GetAttribute("暂存值"), 1, 1);
                i++;
            }

            //==================================
            pdfGenerate.AddToCell2("初步评审");
            pdfGenerate.AddToCell2("修改投标函中的错误");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            i = 1;
            //========
            tempNodeList = globalCache.doc_temp.SelectNodes("/ROWDATA/FIELDS/FIELD[@NEWDATA='1' and @OPEN ='2' and @STRATEGYID!=''][2]/记录");
            foreach (XmlElement tempxe in tempNodeList)
            {
                pdfGenerate.AddToCell2(tempxe.GetAttribute("投标人"));
                pdfGenerate.AddToCell2_Left(tempxe.GetAttribute("值"), 1, 1);
                pdfGenerate.AddToCell2(tempxe.GetAttribute("显示标志"));
                pdfGenerate.AddToCell2(tempxe.GetAttribute("时间"));
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(tempxe.GetAttribute("金额")), 1, 1);
                pdfGenerate.AddToCell2_Left(tempxe.GetAttribute("暂存值"), 1, 1);
                i++;
            }
            //==================================
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("将投标文件开标一览表(报价表)中不一致的内容进行修改");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            decimal sumResultPrice = 0M;
            i = 1;
            //=========
            tempNodeList = globalCache.doc_temp.SelectNodes("/ROWDATA/FIELDS/FIELD[@NEWDATA='1' and @OPEN ='2' and @STRATEGYID!=''][3]/记录");
            foreach (XmlElement tempxe in tempNodeList)
            {
                // Rows in this block are numbered 3.1.1, 3.1.2 and so on, in document order.
                pdfGenerate.AddToCell2("3" + ".1." + (i++).ToString());
                pdfGenerate.AddToCell2_Left(tempxe.GetAttribute("值"), 1, 1);
                pdfGenerate.AddToCell2(tempxe.GetAttribute("显示标志"));
                pdfGenerate.AddToCell2(tempxe.GetAttribute("时间"));
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(tempxe.GetAttribute("金额")), 1, 1);
                pdfGenerate.AddToCell2_Left(tempxe.GetAttribute("暂存值"), 1, 1);
                // An empty amount counts as zero; any other non-numeric text makes
                // Convert.ToDecimal throw and stops the report.
                sumResultPrice += Convert.ToDecimal(tempxe.GetAttribute("金额") == "" ? "0" : tempxe.GetAttribute("金额"));
            }
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("合计投标报价");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            // Rounds to two places with halves away from zero, for example 1234.565 plus 100 gives
            // 1334.565, shown as 1334.57.
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(sumResultPrice, 2, System.MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2("");
            // The table joins the section only after every row is written, and the page break
            // comes after that.
            pdfGenerate.AddInSection(tempPTable, section_1);

            pdfGenerate.NewSectionPage(section_1);
        }
	}
}
