/*
 * Builds the estimated-materials section of a PDF report. It writes a heading, a unit-project name
 * line and a six-column table filled from record set 14 of the cached XML document. Records are
 * split by their TYPE attribute into three groups (0, 1 and 2). Each group has a numbered group
 * row followed by one row per record. Only the third group's amounts feed the closing total row,
 * after which the table is added to the section and NewSectionPage is called on it.
 */
using System;
using Alvorio.ZTB.Core;
using System.Xml;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Alvorio.PingBiao.QingBiao;
using System.Runtime.CompilerServices;

namespace TB
{
    public class tCLZG_New_20
    {
        /// <summary>
        /// Creates the table and writes its header row. The relative widths 1:4:5:2:2:2 give the
        /// name and specification columns 9 of the 16 parts. HeaderRows = 1 makes iTextSharp repeat
        /// that first row on every page the table spans.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static PdfPTable CreateClzgTable(PDFGenerate pdfGenerate)
        {
            pdfGenerate.SetFont(BaseFont.IDENTITY_H, 9, 1);

            float[] clzg = { 1f, 4f, 5f, 2f, 2f, 2f };
            PdfPTable clzgTable = pdfGenerate.CreatePDFTable(6, clzg);
            clzgTable.HeaderRows = 1;

            pdfGenerate.AddToCell2("序号");
            pdfGenerate.AddToCell2("材料（设备）名称");
            pdfGenerate.AddToCell2("材质规格型号");
            pdfGenerate.AddToCell2("单位");
            pdfGenerate.AddToCell2("单价（元）");
            pdfGenerate.AddToCell2("备注");
            return clzgTable;
        }

        /// <summary>
        /// Writes the section in a fixed order: title, unit-project line, table header, the three
        /// groups, then the total. Every row is six AddToCell2 calls, so cells stay lined up with
        /// the six columns.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteClzg(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache)
        {
            Section Section;

            Section = pdfGenerate.CreateSection("材料暂估一览表", 1, globalCache.chap);

            pdfGenerate.SetFont(BaseFont.IDENTITY_H, 18, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "材料暂估一览表"), Section);

            pdfGenerate.SetFont(BaseFont.IDENTITY_H, 9);
            Phrase ph_dwgcmc = pdfGenerate.CreatePhrase("单位工程名称：");
            // The unit-project value joins the cached name and number, each followed by "##",
            // exactly as they are stored.
            Chunk ckk_dwgcmc_val = pdfGenerate.CreateChunk(globalCache.strDwgcMC + "##" + globalCache.strDwgcBH + "##");
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(ph_dwgcmc, ckk_dwgcmc_val), Section);

            PdfPTable clzgTable = CreateClzgTable(pdfGenerate);
            #region 主材
            // The font is set again after CreateClzgTable made its own SetFont call, so group and
            // data rows use this setting.
            pdfGenerate.SetFont(BaseFont.IDENTITY_H, 9);
            pdfGenerate.AddToCell2("1");
            pdfGenerate.AddToCell2("主要材料");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            // allclzg is only added to inside the third loop, so the total row shows the sum of
            // the TYPE='2' amounts alone.
            decimal allclzg = 0;

              int i = 1;
              //主要材料
               XmlNodeList childNodes = globalCache.doc_temp.SelectNodes("data/RecordSet[@ID='14']/Record[@TYPE='0']");

                       foreach (XmlElement root2 in childNodes)
                       {
                           // Rows in the first two groups take their number from the record's XH
                           // attribute, while the third group builds its own numbers.
                           pdfGenerate.AddToCell2(root2.GetAttribute("XH"));
                           pdfGenerate.AddToCell2_Left(root2.GetAttribute("ZCMC"),1,1);
                           pdfGenerate.AddToCell2(root2.GetAttribute("ZCGGXH"));
                           pdfGenerate.AddToCell2(root2.GetAttribute("ZCDW"));
                           pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(root2.GetAttribute("zgzj")),1,1);
                           pdfGenerate.AddToCell2_Left (root2.GetAttribute("zgzjbz"),1,1);
                           i = i + 1;
                       }
            #endregion

            pdfGenerate.SetFont(BaseFont.IDENTITY_H, 9);
            pdfGenerate.AddToCell2("2");
            pdfGenerate.AddToCell2("机械设备");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            //机械设备
            
               i = 1;
               // Same row layout as the first group, for records of type 1.
               childNodes = globalCache.doc_temp.SelectNodes("data/RecordSet[@ID='14']/Record[@TYPE='1']");

                       foreach (XmlElement root2 in childNodes)
                       {
                           pdfGenerate.AddToCell2(root2.GetAttribute("XH"));
                           pdfGenerate.AddToCell2_Left(root2.GetAttribute("ZCMC"),1,1);
                           pdfGenerate.AddToCell2(root2.GetAttribute("ZCGGXH"));
                           pdfGenerate.AddToCell2(root2.GetAttribute("ZCDW"));
                           pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(root2.GetAttribute("zgzj")), 1, 1);
                           pdfGenerate.AddToCell2_Left(root2.GetAttribute("zgzjbz"),1,1);
                           i = i + 1;
                       }

            #region 专材
            pdfGenerate.SetFont(BaseFont.IDENTITY_H, 9);
            pdfGenerate.AddToCell2("3");
            pdfGenerate.AddToCell2("专业工程材料");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
          
           i = 1;
           childNodes = globalCache.doc_temp.SelectNodes("data/RecordSet[@ID='14']/Record[@TYPE='2']");
                
                       foreach (XmlElement root2 in childNodes)
                       {
                           // Numbers are built as group.index, and i restarts at 1 before this
                           // loop, so the second record becomes "3.2".
                           pdfGenerate.AddToCell2(3 + "." + i);
                           pdfGenerate.AddToCell2_Left(root2.GetAttribute("ZCMC"),1,1);
                           pdfGenerate.AddToCell2(root2.GetAttribute("ZCGGXH"));
                           pdfGenerate.AddToCell2(root2.GetAttribute("ZCDW"));
                           pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(root2.GetAttribute("zgzj")), 1, 1);
                           pdfGenerate.AddToCell2_Left(root2.GetAttribute("zgzjbz"),1,1);
                           // An empty zgzj counts as 0. Any other value must parse as a decimal,
                           // or Convert.ToDecimal throws and the section is left unfinished.
                           allclzg = allclzg + Convert.ToDecimal((root2.GetAttribute("zgzj") == "" ? "0" : root2.GetAttribute("zgzj")));
                           i = i + 1;
                       }
            #endregion

            #region 合计
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("合计");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            // The total is rounded to two places with midpoints away from zero before formatting,
            // so 12.345 becomes 12.35.
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(allclzg, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2("");
            #endregion
            pdfGenerate.AddInSection(clzgTable, Section);

            pdfGenerate.NewSectionPage(Section);
        }
    }
}
