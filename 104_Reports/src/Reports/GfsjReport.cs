/*
 * Renders a PDF section with a five-column table of fee and tax rows read from the bill template
 * XML. WriteGFSJ adds the heading and the unit-project line, then calls CreateGFSJTable to open
 * the table with its header row. AddFeeRows then walks the UD_GongcxmFL tree depth-first and
 * writes five cells per node. Cells are added through the builder rather than the table object, so
 * the header has to be built before the rows. The table is attached to the section only after all
 * rows are written.
 */
using System;
using Alvorio.ZTB.Core;
using Alvorio.PingBiao.QingBiao;
using System.Xml;
using System.Collections;
namespace Reports
{
    public class GfsjReport
    {
        private static string FontName
        {
            get { return StringTable.vPiPZgPySc(0); }
        }

        private static iTextSharp.text.pdf.PdfPTable CreateGFSJTable(Alvorio.ZTB.Core.PDFGenerate builder)
        {
            // Header cells use size 9 with style 1; WriteGFSJ resets to plain size 9 before the
            // data rows are written.
            builder.SetFont(FontName, 9, 1);
            float[] widths_GFSJ = new float[]
            {
                2f ,
                5f ,
                2f ,
                2f ,
                2f 
            };
            iTextSharp.text.pdf.PdfPTable gfsjTable = builder.CreatePDFTable(5, widths_GFSJ);
            // With one header row, iTextSharp repeats the five header cells at the top of each
            // continued page.
            gfsjTable.HeaderRows = 1;    
            builder.AddToCell2("名称");
            builder.AddToCell2("造价");
            builder.AddToCell2("折减率（%）");
            builder.AddToCell2("核减造价");
            builder.AddToCell2("核定造价");
            return gfsjTable;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public static void WriteGFSJ(Alvorio.ZTB.Core.PDFGenerate pdfGenerate, ElvaLio.GlobalCache globalCache)
        {           
            iTextSharp.text.Section section = pdfGenerate.CreateSection("工程规费、税金", 1, globalCache.chap);
            pdfGenerate.SetFont(FontName, 18, 1);//字体大小
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "工程规费、税金"), section);
            pdfGenerate.SetFont(FontName, 9);//字体大小
            iTextSharp.text.Phrase phrase = pdfGenerate.CreatePhrase("   ");
            // Shows the unit project name followed by its number in parentheses, both taken from
            // the global cache.
            iTextSharp.text.Chunk tempChunk = pdfGenerate.CreateChunk(globalCache.strDwgcMC + "（单位工程编号：" + globalCache.strDwgcBH + "）");
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase, tempChunk), section);
            var gfsjTable = CreateGFSJTable(pdfGenerate);
            pdfGenerate.SetFont(FontName, 9);//字体大小
            // If this path matches nothing, the root is null and AddFeeRows fails at SelectNodes.
            XmlNode gfrootNode = globalCache.ReadNode_Temp("/AlvorioBillTemplate/Template/UDI/Bill/ArrayOfUD_GongcxmFL");
            ArrayList gfarray = new ArrayList();
            AddFeeRows(gfarray, gfrootNode, pdfGenerate);

            XmlNode gfpreParentNode = null;
            foreach (XmlNode tempNode in gfarray)
            {                
                XmlNode currentParentNode;
                if (tempNode.ParentNode != null && tempNode.ParentNode.Name == "UD_GongcxmFL")
                {
                    if (tempNode.ParentNode.ParentNode != null && tempNode.ParentNode.ParentNode.Name == "UD_GongcxmFL")
                        currentParentNode = tempNode.ParentNode.ParentNode;
                    else
                        currentParentNode = tempNode.ParentNode;
                }
                else
                {
                    currentParentNode = null;
                }
                if (gfpreParentNode != currentParentNode)
                {
                    gfpreParentNode = currentParentNode;
                }

                XmlElement xmlElement = (XmlElement)tempNode;
            }
            // Attached after AddFeeRows so the section receives the table with all rows already in
            // place.
            pdfGenerate.AddInSection(gfsjTable, section);
            pdfGenerate.NewSectionPage(section);
        }
        private static void AddFeeRows(ArrayList nodes, XmlNode parentNode, Alvorio.ZTB.Core.PDFGenerate builder)
        {
            foreach (XmlNode xmlNode in parentNode.SelectNodes("UD_GongcxmFL"))
            {
                XmlElement xmlElement = (XmlElement)xmlNode;
                // Rows with Ceng exactly "1" show only Name, ZJ and HDZJ and leave the two middle
                // cells blank. Any other value, including a missing attribute, takes the full
                // five-value branch.
                if (xmlElement.GetAttribute("Ceng") == "1")
                {
                    builder.AddToCell2(xmlElement.GetAttribute("Name"));
                    builder.AddToCell2_Left(xmlElement.GetAttribute("ZJ"), 1, 1);
                    double dHDZJ1 = Convert.ToDouble(xmlElement.GetAttribute("HDZJ") == "" ? "0" : xmlElement.GetAttribute("HDZJ"));
                    builder.AddToCell2_Right("", 1, 1);
                    builder.AddToCell2_Right("", 1, 1);
                    // AwayFromZero rounds 0.125 to 0.13, where the default rounding would give
                    // 0.12.
                    builder.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(dHDZJ1, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                }
                else
                {
                    builder.AddToCell2(xmlElement.GetAttribute("Name"));
                    builder.AddToCell2_Left(xmlElement.GetAttribute("ZJ"), 1, 1);
                    double dHDZJ = Convert.ToDouble(xmlElement.GetAttribute("SJ") == "" ? "0" : xmlElement.GetAttribute("SJ"));
                    double dZJBL = Convert.ToDouble(xmlElement.GetAttribute("ZJBL") == "" ? "0" : xmlElement.GetAttribute("ZJBL"));
                    double dZJ = Convert.ToDouble(xmlElement.GetAttribute("HDZJ") == "" ? "0" : xmlElement.GetAttribute("HDZJ"));
                    builder.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(dHDZJ, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                    // ZJBL is held as a fraction and shown as a percentage to four places, so
                    // 0.1234567 becomes 12.3457. This rounding uses the default to-even mode.
                    builder.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(dZJBL*100, 4).ToString()), 1, 1);
                    builder.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(dZJ, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                }
                // Recursing after the row is written puts each child row directly below its
                // parent, depth-first.
                AddFeeRows(nodes, xmlNode, builder);
            }
        }
    }
}
