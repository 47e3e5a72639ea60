/*
 * Renders a PDF section with a five-column table of indicator rows, read from the children of the
 * first /DATAROOT/D_BGC/N_ADD element, and ends it with a subtotal row. WriteZcbfwfSection writes
 * the heading and the project-name line, then calls GetPDFTable for the header row. It then walks
 * the children: each D_BGC_2 element becomes a group row followed by numbered rows for its own
 * children, and any other element becomes a single row. Cells enter the table through pdfGenerate
 * in call order, so every row must add exactly five cells. The bgc_je amounts collected in _price
 * are rounded to two places for the subtotal.
 */
using System;
using System.Xml;
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;

namespace TB
{
    public class ZcbfwfReport
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static PdfPTable GetPDFTable(PDFGenerate pdfGenerate)
        {
            // This font applies to the header cells only; WriteZcbfwfSection sets the font again
            // before it adds body rows.
            pdfGenerate.SetFont(BaseFont.HELVETICA, 9, 1);
            float[] widths = new float[] { 1f, 4f, 2f, 2f,2f };
            PdfPTable objTable = pdfGenerate.CreatePDFTable(5, widths);
            // The single header row repeats on each page the table spans.
            objTable.HeaderRows = 1;
            pdfGenerate.AddToCell2("序号");
            pdfGenerate.AddToCell2("指标名称");
            pdfGenerate.AddToCell2("指标编号");            
            pdfGenerate.AddToCell2("指标值");
            pdfGenerate.AddToCell2("金额(元)");
            return objTable;
        }


        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void WriteZcbfwfSection(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache)
        {
            Section objSection = pdfGenerate.CreateSection("总承包服务费((针对工程、总体、专业)项目部分生产服务总承包)填报表", 1, globalCache.chap);
            pdfGenerate.SetFont(BaseFont.HELVETICA, 18, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "总承包服务费((针对工程、总体、专业)项目部分生产服务总承包)填报表"), objSection);
            pdfGenerate.SetFont(BaseFont.HELVETICA, 9);

            Phrase phrase1 = pdfGenerate.CreatePhrase("项目名称：");
            Chunk chunk1 = pdfGenerate.CreateChunk(globalCache.strDwgcMC + "(" + globalCache.strDwgcBH + ")");
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase1, chunk1), objSection);

            PdfPTable pdftable = GetPDFTable(pdfGenerate);

               
            pdfGenerate.SetFont(BaseFont.HELVETICA, 9);
            decimal _price = 0;
            // SelectSingleNode returns only the first matching N_ADD. When none exists, rootnode
            // is null and reading ChildNodes throws NullReferenceException.
            XmlNode rootnode = globalCache.doc_temp.SelectSingleNode("/DATAROOT/D_BGC/N_ADD");
            XmlElement xeBiaoDuan;
            foreach (XmlNode node in rootnode.ChildNodes)
            {
                // Every child of N_ADD must be an element, because a text, comment or whitespace
                // node fails this cast with InvalidCastException.
                xeBiaoDuan = (XmlElement)node;
                if (node.LocalName == "D_BGC_2")
                {
                    pdfGenerate.AddToCell2(xeBiaoDuan.GetAttribute("txbh"));
                    pdfGenerate.AddToCell2_Left(xeBiaoDuan.GetAttribute("txbm"), 1, 1);
					// Two blank cells keep the group row at five columns, since the group row
					// shows no sum_1 or sum_2.
					pdfGenerate.AddToCell2("");
					pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xeBiaoDuan.GetAttribute("bgc_je")), 1, 1);

                    // A group adds its own bgc_je only when it has no child nodes at all;
                    // otherwise only its children's bgc_je values enter _price.
                    if (node.ChildNodes.Count == 0)
                    {
                        _price = _price + Convert.ToDecimal(xeBiaoDuan.GetAttribute("bgc_je") == ""
                                                                    ? "0"
                                                                    : xeBiaoDuan.GetAttribute("bgc_je"));
                    }

                    // Child numbering restarts at 1 in each group: a group with txbh "3" and two
                    // children gives rows "3.1" and "3.2".
                    int j = 1;
                    foreach (XmlElement child in node.ChildNodes)
                    {
                        pdfGenerate.AddToCell2(xeBiaoDuan.GetAttribute("txbh") + "." + j.ToString());
                        pdfGenerate.AddToCell2_Left(child.GetAttribute("txbm"), 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(child.GetAttribute("sum_1")), 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(child.GetAttribute("sum_2")), 1, 1);
                        // An empty bgc_je counts as 0, and non-numeric text makes
                        // Convert.ToDecimal throw FormatException, which stops the whole section.
                        _price = _price + Convert.ToDecimal(child.GetAttribute("bgc_je") == ""
                                                                    ? "0"
                                                                    : child.GetAttribute("bgc_je"));
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(child.GetAttribute("bgc_je")), 1, 1);
                        j++;
                    }
                }
                else
                {
                    pdfGenerate.AddToCell2(xeBiaoDuan.GetAttribute("txbh"));
                    pdfGenerate.AddToCell2_Left(xeBiaoDuan.GetAttribute("txbm"), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xeBiaoDuan.GetAttribute("sum_1")), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xeBiaoDuan.GetAttribute("sum_2")), 1, 1);
                    // A non-group element fills all five columns itself and always adds its bgc_je
                    // to the running total.
                    _price = _price + Convert.ToDecimal(xeBiaoDuan.GetAttribute("bgc_je") == ""
                                                                    ? "0"
                                                                    : xeBiaoDuan.GetAttribute("bgc_je"));
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xeBiaoDuan.GetAttribute("bgc_je")), 1, 1);

                }
            }

            // The subtotal row pads the name-adjacent columns with blanks. _price is rounded away
            // from zero, so 7.005 becomes 7.01.
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("填报项目金额小计：");
			pdfGenerate.AddToCell2("");
			pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2_Right( PDFGenerate.ConvertJE(Math.Round(_price,2,MidpointRounding.AwayFromZero).ToString()),1,1);
            pdfGenerate.AddInSection(pdftable, objSection);
            pdfGenerate.NewSectionPage(objSection);
        }
    }

}
