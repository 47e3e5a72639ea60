/*
 * Builds the labour, materials and equipment summary section of a PDF report from the XML in
 * GlobalCache: a title, a project-name line and a six-column table. For each project item except
 * the one whose Id matches a looked-up value, WriteJrg writes a bold heading row. It then writes
 * three group rows, and each group is followed by the lbj elements of that item that have FType 1,
 * BigType R and Je above zero. The same query is run three times, and each pass keeps only the
 * elements with one particular IsTotal value. The rows are written through the generator in groups
 * of six cells, and the table joins the section after the closing total row.
 */
using System.Xml;
using Alvorio.ZTB.Core;
using PdfWriterDialog;
using iTextSharp.text;
using iTextSharp.text.pdf;


namespace PdfReports3
{
    /// <summary>
    /// 工料机汇总表
    /// </summary>
    public class SummaryWriter
    {


        /// <summary>
        /// 创建报表的一个单元
        /// </summary>
        /// <param name="o">pdf生成类</param>
        /// <returns>报表的一个单元</returns>


        private static PdfPTable CreateTable(PDFGenerate o)
        {     

            // Header cells use the three-argument font call with 1. The two-argument call later
            // restores the plain 9-point font for data rows.
            o.SetFont(PDFGenerate.msfont, 9, 1);
            // Six columns with relative widths 1:6:2:2:2:2, so the name column gets 6 of 15 parts.
            float[] a = new float[] { 1f, 6f, 2f, 2f, 2f, 2f }; PdfPTable table = o.CreatePDFTable(6, a);
            // The single header row repeats on every page the table runs onto.
            table.HeaderRows = 1;
            o.AddToCell2("序号");
            o.AddToCell2("名称");
            o.AddToCell2("单位");
            o.AddToCell2("数量");
            o.AddToCell2("除税单价");
            // The sixth header cell is blank but still needed, because every row here must supply
            // six cells.
            o.AddToCell2("");

            return table;
        }


        /// <summary>
        /// 写报表的信息
        /// </summary>
        /// <param name="pdfGenerate">pdf生成类</param>
        /// <param name="globalCache">用到的数据</param>


        public static void WriteJrg(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            Section s = pdfGenerate.CreateSection("工料机汇总表", 1, globalCache.chap);
            pdfGenerate.SetFont(PDFGenerate.msfont, 18, 1);


            pdfGenerate.AddInSection(
                pdfGenerate.CreateParagraph(1, "工料机汇总表"), s);

            pdfGenerate.SetFont(PDFGenerate.msfont, 9);
            Phrase ph = pdfGenerate.CreatePhrase("工程名称 :");
            Chunk c = pdfGenerate.CreateChunk(globalCache.strDwgcMC);

            pdfGenerate.AddInSection(
                pdfGenerate.AddChunk(ph, c),
                s);


            PdfPTable table = CreateTable(pdfGenerate);
               XmlNodeList nodeList;
             
               nodeList = globalCache.doc_temp.SelectNodes("/projects/project/protect/item"); 
               XmlNodeList nodeUnitList;
               XmlElement itemElem;
               for (int item_index = 0; item_index < nodeList.Count; item_index++)
               {       //将分部分项工程费合计逐项写入
                   XmlNode itemNode = nodeList[item_index];
                   itemElem = (XmlElement)itemNode;

                   // An item whose Id equals the looked-up value is skipped entirely and adds no
                   // rows, not even its heading.
                   if (itemElem.GetAttribute("Id") != ResourceStrings.StringLookup.h7PEFl2pO6(2836))
                   {
                       //表的具体工程信息
                       pdfGenerate.SetFont(PDFGenerate.msfont, 9, 1);
                       pdfGenerate.AddToCell2("");
                       pdfGenerate.AddToCell2_Left(itemElem.GetAttribute("Remark"), 1, 1);
                       pdfGenerate.AddToCell2("");
                       pdfGenerate.AddToCell2("");
                       pdfGenerate.AddToCell2("");
                       pdfGenerate.AddToCell2("");
                       pdfGenerate.SetFont(PDFGenerate.msfont, 9);

                       // Labour group row. Its serial comes from the string lookup, unlike the
                       // literal "1" and "2" of the later groups.
                       pdfGenerate.AddToCell2(ResourceStrings.StringLookup.h7PEFl2pO6(2544));
                       pdfGenerate.AddToCell2_Left("人工合计", 1, 1);
                       pdfGenerate.AddToCell2("");
                       pdfGenerate.AddToCell2("");
                       pdfGenerate.AddToCell2("");
                       pdfGenerate.AddToCell2("");
                       //取得子单位工程
                       nodeUnitList = globalCache.doc_temp.SelectNodes("/projects/project/lbj[@FType='1' and @BigType = 'R' and @Je>0 and @ItemId=" + itemElem.GetAttribute("Id") + "]");
                       // The query keeps only positive Je values, and ItemId is compared as a
                       // number because the Id is inserted without quotes. Here only elements with
                       // IsTotal "0" become labour rows.
                       foreach (XmlElement unit_elem in nodeUnitList)
                       {
                           if (unit_elem.GetAttribute("IsTotal") == "0")
                           {
                               pdfGenerate.AddToCell2(unit_elem.GetAttribute("Ln"));
                               pdfGenerate.AddToCell2_Left(unit_elem.GetAttribute("Name"), 1, 1);
                               pdfGenerate.AddToCell2(unit_elem.GetAttribute("Unit"));
                               // The quantity passes through ConvertJE and is right-aligned. The
                               // two trailing blank cells fill the remaining columns of the
                               // six-cell row.
                               pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(unit_elem.GetAttribute("Num")), 1, 1);
                               pdfGenerate.AddToCell2_Right("", 1, 1);
                               pdfGenerate.AddToCell2_Right("", 1, 1);
                           }

                       }

                       // Main-materials group row, numbered with the literal "1".
                       pdfGenerate.AddToCell2("1");
                       pdfGenerate.AddToCell2_Left("主要材料表", 1, 1);
                       pdfGenerate.AddToCell2("");
                       pdfGenerate.AddToCell2("");
                       pdfGenerate.AddToCell2("");
                       pdfGenerate.AddToCell2("");
                       // The same element set is queried again. This pass keeps elements whose
                       // IsTotal matches a looked-up value instead of "0".
                       nodeUnitList = globalCache.doc_temp.SelectNodes("/projects/project/lbj[@FType='1' and @BigType = 'R' and @Je>0 and @ItemId=" + itemElem.GetAttribute("Id") + "]");
                       foreach (XmlElement unit_elem in nodeUnitList)
                       {
                           // Only matching elements are written here, and an element with an
                           // IsTotal value that none of the three passes accepts appears in no
                           // group.
                           if (unit_elem.GetAttribute("IsTotal") == ResourceStrings.StringLookup.h7PEFl2pO6(2382))
                           {
                               pdfGenerate.AddToCell2(unit_elem.GetAttribute("Ln"));
                               pdfGenerate.AddToCell2_Left(unit_elem.GetAttribute("Name"), 1, 1);
                               pdfGenerate.AddToCell2(unit_elem.GetAttribute("Unit"));
                               pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(unit_elem.GetAttribute("Num")), 1, 1);
                               pdfGenerate.AddToCell2_Right("", 1, 1);
                               pdfGenerate.AddToCell2_Right("", 1, 1);
                           }

                       }


                       // Third group row, numbered with the literal "2".
                       pdfGenerate.AddToCell2("2");
                       pdfGenerate.AddToCell2_Left("设备云母表", 1, 1);
                       pdfGenerate.AddToCell2("");
                       pdfGenerate.AddToCell2("");
                       pdfGenerate.AddToCell2("");
                       pdfGenerate.AddToCell2("");
                       // A third query over the same element set, filtered below by a different
                       // looked-up IsTotal value.
                       nodeUnitList = globalCache.doc_temp.SelectNodes("/projects/project/lbj[@FType='1' and @BigType = 'R' and @Je>0 and @ItemId=" + itemElem.GetAttribute("Id") + "]");
                       foreach (XmlElement unit_elem in nodeUnitList)
                       {
                           // Elements with this IsTotal value form the last group under the item,
                           // written with the same six-cell layout as the groups above.
                           if (unit_elem.GetAttribute("IsTotal") == ResourceStrings.StringLookup.h7PEFl2pO6(2388))
                           {
                               pdfGenerate.AddToCell2(unit_elem.GetAttribute("Ln"));
                               pdfGenerate.AddToCell2_Left(unit_elem.GetAttribute("Name"), 1, 1);
                               pdfGenerate.AddToCell2(unit_elem.GetAttribute("Unit"));
                               pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(unit_elem.GetAttribute("Num")), 1, 1);
                               pdfGenerate.AddToCell2_Right("", 1, 1);
                               pdfGenerate.AddToCell2_Right("", 1, 1);
                           }

                       }
                   }

               }//每一个分部分项工程费

               // Closing total row. Only its second cell holds the label, and it still needs six
               // cells to complete the row.
               pdfGenerate.AddToCell2("");
               //新增一行,为合计数据
               pdfGenerate.AddToCell2("合计");
               pdfGenerate.AddToCell2("");
               pdfGenerate.AddToCell2("");
               pdfGenerate.AddToCell2("");
               pdfGenerate.AddToCell2("");



            // The table is added after the total row so the section receives every row, and a new
            // page follows the section.
            pdfGenerate.AddInSection(table, s);
            pdfGenerate.NewSectionPage(s);
        }
    }
}
