/*
 * Builds the PDF section headed 递交文件情况表 ("table of submitted documents"): a titled section, an
 * introductory line ending in globalCache.strDwgcMC, and a six-column table. WriteDWGC first
 * totals the Zdd_DWZJ attributes under two template nodes through SumUnitTotals. That method adds
 * into the static unitTotal field, and WriteDWGC copies the field out and zeroes it after each
 * pass. It then walks the children of another template node, compares one attribute of each
 * against a fixed list of ids, and writes one table row per match; two of those row layouts carry
 * the rounded totals. Node paths, attribute names and most cell texts are looked up by numeric id
 * through Str.
 */
using System;
using System.Data.Common;
using System.Windows.Forms;
using System.Xml;
using Alvorio;
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Microsoft.Practices.EnterpriseLibrary.Data;
using Newtonsoft.Json;
using Section = iTextSharp.text.Section;
using System.Runtime.CompilerServices;

namespace BD
{
    public class PdfDwgcWriter
    {
        /// <summary>
        /// Running sum shared by SumUnitTotals and WriteDWGC. SumUnitTotals only adds to it;
        /// WriteDWGC copies it out and sets it back to zero after each pass. Each pass therefore
        /// starts from zero only if the previous pass was reset. Because the field is static, one
        /// value serves every call in the process.
        /// </summary>
        private static decimal unitTotal;

        /// <summary>
        /// XPath handed to doc_temp.SelectSingleNode for the first total. The node must exist:
        /// SelectSingleNode returns null on no match, and SumUnitTotals reads ChildNodes without a
        /// null check.
        /// </summary>
        private static readonly string Info_Node_Path = Str(142944);
        /// <summary>
        /// Path handed to globalCache.ReadNode_Temp for the second total.
        /// </summary>
        private static readonly string Info_Node_Path2 = Str(142966);
        /// <summary>
        /// XPath of the node whose children become the table rows. A miss leaves Info2_Node null,
        /// and the foreach over its ChildNodes then throws NullReferenceException.
        /// </summary>
        private static readonly string Info2_Node_Path = Str(141118);
        /// <summary>
        /// Attribute name whose value is compared against the id list in WriteDWGC to choose a row
        /// layout.
        /// </summary>
        private static readonly string Info2_Node_Path2 = Str(141142);
        /// <summary>
        /// Attribute printed in the second column by every layout except the 141542 and 141550
        /// ones.
        /// </summary>
        private static readonly string Info2_Node_Path4 = Str(141172);
        /// <summary>
        /// Attribute passed through ConvertFl into the fourth column of every row.
        /// </summary>
        private static readonly string Info2_Node_Path6 = Str(135830);
        /// <summary>
        /// Attribute passed through ConvertJE into the fifth column. It uses the same id, 133130,
        /// as the fifth header cell in CreateTable.
        /// </summary>
        private static readonly string Info2_Node_Path7 = Str(133130);

        /// <summary>
        /// Resolves a numeric id to text through StringResources.StringTable. The static fields
        /// above call it during type initialization, so an exception here surfaces as a
        /// TypeInitializationException on first use of the class.
        /// </summary>
        private static string Str(int id)
        {
            return StringResources.StringTable.VG969pDU4y(id);
        }

		/// <summary>
		/// Starts the six-column table and writes its header row. The widths 2, 4, 4, 2, 2, 2 sum
		/// to 16. If they are applied as relative widths, the first column gets 2/16 = 12.5% of the
		/// table width and the second and third get 25% each. HeaderRows = 1 marks the first row as
		/// the header, which iTextSharp repeats when the table breaks across pages.
		/// </summary>
		private static iTextSharp.text.pdf.PdfPTable CreateTable(PDFGenerate pdfGenerate)
		{
			float[] widths = new float[] { 2f, 4f, 4f, 2f, 2f, 2f };
			iTextSharp.text.pdf.PdfPTable table = pdfGenerate.CreatePDFTable(6, widths);
			table.HeaderRows = 1;
			// The header cells go through pdfGenerate, not through the returned table, just as the
			// row cells do in WriteDWGC. The six calls that follow make up one row: serial number,
			// unit name, number of copies, submission time, a looked-up heading, and submission
			// place.
			pdfGenerate.SetFont(Str(0), 9f);
			pdfGenerate.AddToCell2("序号");
			pdfGenerate.AddToCell2("单位名称");
			pdfGenerate.AddToCell2("投标文件份本数");
			pdfGenerate.AddToCell2("提交时间");
			pdfGenerate.AddToCell2(Str(133130));
			pdfGenerate.AddToCell2("提交地点");
			return table;
		}

		/// <summary>
		/// Writes the whole section in a fixed order: heading, intro line, the two totals, the
		/// rows, then the table into the section and a page break. Both totals must be computed
		/// before the row loop, because two row layouts print them.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteDWGC(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache)
        {

            Section section = pdfGenerate.CreateSection("递交文件情况表", 1, globalCache.chap);
            // Sets an 18-point title font. The font drops back to 9 points before the intro phrase
            // and table, and the table rows inherit that setting.
            pdfGenerate.SetFont(Str(0), 18f, 1);
            Paragraph content = pdfGenerate.CreateParagraph(1, "递交文件情况表");
            pdfGenerate.AddInSection(content, section);
            pdfGenerate.SetFont(Str(0), 9f);
            // The intro phrase ends with a tab, and globalCache.strDwgcMC is appended after it as
            // a chunk in the same phrase.
            Phrase text = pdfGenerate.CreatePhrase("招标方代表告知，招标文件所规定的投标文件份数和密封要求如下：\t");
            Chunk text2 = pdfGenerate.CreateChunk(globalCache.strDwgcMC);
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(text, text2), section);

            //添加基本数据
            PdfPTable part_table_info = CreateTable(pdfGenerate);
            // SumUnitTotals adds into unitTotal, so the first total is copied to sumZDDWZJ and the
            // field is zeroed before the second pass. Without that reset, sumSBDWZJ would include
            // the first total. Example: passes of 100.50 and 20.25 give sumZDDWZJ 100.50 and
            // sumSBDWZJ 20.25, not 120.75.
            XmlNode xmlElement = globalCache.doc_temp.SelectSingleNode(Info_Node_Path);
            SumUnitTotals(pdfGenerate, xmlElement);
            decimal sumZDDWZJ = PdfDwgcWriter.unitTotal;
            unitTotal = 0;
            // The second node is read through ReadNode_Temp rather than SelectSingleNode. The
            // reset after it leaves unitTotal at zero for the next call.
            xmlElement = globalCache.ReadNode_Temp(Info_Node_Path2);
            SumUnitTotals(pdfGenerate, xmlElement);
            decimal sumSBDWZJ = PdfDwgcWriter.unitTotal;
            unitTotal = 0;

            //添加附加数据
            XmlNode Info2_Node = globalCache.doc_temp.SelectSingleNode(Info2_Node_Path);
            // The typed foreach casts every child to XmlElement, so a text or comment child throws
            // InvalidCastException. Each child is compared against the ids in order, and the first
            // equal one decides the row. A child that matches none adds no cells. A missing
            // attribute reads as an empty string.
            foreach (XmlElement xmlElement4 in Info2_Node.ChildNodes)
            {

                // Each layout writes one six-cell row. The cells are: a label from Str, the
                // Info2_Node_Path4 attribute, fixed text or a blank, the ConvertFl value, the
                // ConvertJE value, and usually a blank. Six cells per row keep later rows aligned
                // with the header columns.
                if (xmlElement4.GetAttribute(Info2_Node_Path2) == Str(141154))
                {
                    pdfGenerate.AddToCell2(Str(2400));
                    pdfGenerate.AddToCell2_Left(xmlElement4.GetAttribute(Info2_Node_Path4), 1, 1);
                    pdfGenerate.AddToCell2_Left(Str(241450), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(xmlElement4.GetAttribute(Info2_Node_Path6)), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement4.GetAttribute(Info2_Node_Path7)), 1, 1);
                    pdfGenerate.AddToCell2_Left("", 1, 1);
                }
                else if (xmlElement4.GetAttribute(Info2_Node_Path2) == Str(141184))
                {
                    pdfGenerate.AddToCell2(Str(2050));
                    pdfGenerate.AddToCell2_Left(xmlElement4.GetAttribute(Info2_Node_Path4), 1, 1);
                    pdfGenerate.AddToCell2_Left("", 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(xmlElement4.GetAttribute(Info2_Node_Path6)), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement4.GetAttribute(Info2_Node_Path7)), 1, 1);
                    pdfGenerate.AddToCell2_Left("", 1, 1);
                }
                else if (xmlElement4.GetAttribute(Info2_Node_Path2) == Str(141202))
                {
                    pdfGenerate.AddToCell2(Str(2196));
                    pdfGenerate.AddToCell2_Left(xmlElement4.GetAttribute(Info2_Node_Path4), 1, 1);
                    pdfGenerate.AddToCell2_Left("", 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(xmlElement4.GetAttribute(Info2_Node_Path6)), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement4.GetAttribute(Info2_Node_Path7)), 1, 1);
                    pdfGenerate.AddToCell2_Left("", 1, 1);
                }
                else if (xmlElement4.GetAttribute(Info2_Node_Path2) == Str(141220))
                {
                    pdfGenerate.AddToCell2(Str(5832));
                    pdfGenerate.AddToCell2_Left(xmlElement4.GetAttribute(Info2_Node_Path4), 1, 1);
                    pdfGenerate.AddToCell2_Left("", 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(xmlElement4.GetAttribute(Info2_Node_Path6)), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement4.GetAttribute(Info2_Node_Path7)), 1, 1);
                    // Only this layout and the 141418 one fill the last column; this one uses
                    // sumZDDWZJ rounded to two places away from zero. For example, 2.345 becomes
                    // 2.35 where banker's rounding would give 2.34. The decimal is turned into
                    // text with the current culture before ConvertJE receives it.
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(sumZDDWZJ, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                }
                else if (xmlElement4.GetAttribute(Info2_Node_Path2) == Str(141238))
                {
                    pdfGenerate.AddToCell2(Str(141262));
                    pdfGenerate.AddToCell2_Left(xmlElement4.GetAttribute(Info2_Node_Path4), 1, 1);
                    pdfGenerate.AddToCell2_Left(Str(241470), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(xmlElement4.GetAttribute(Info2_Node_Path6)), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement4.GetAttribute(Info2_Node_Path7)), 1, 1);
                    pdfGenerate.AddToCell2_Left("", 1, 1);
                }
                else if (xmlElement4.GetAttribute(Info2_Node_Path2) == Str(141276))
                {
                    pdfGenerate.AddToCell2(Str(5894));
                    pdfGenerate.AddToCell2_Left(xmlElement4.GetAttribute(Info2_Node_Path4), 1, 1);
                    pdfGenerate.AddToCell2_Left("", 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(xmlElement4.GetAttribute(Info2_Node_Path6)), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement4.GetAttribute(Info2_Node_Path7)), 1, 1);
                    pdfGenerate.AddToCell2_Left("", 1, 1);
                }
                else if (xmlElement4.GetAttribute(Info2_Node_Path2) == Str(141294))
                {
                    pdfGenerate.AddToCell2(Str(2056));
                    pdfGenerate.AddToCell2_Left(xmlElement4.GetAttribute(Info2_Node_Path4), 1, 1);
                    pdfGenerate.AddToCell2_Left("", 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(xmlElement4.GetAttribute(Info2_Node_Path6)), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement4.GetAttribute(Info2_Node_Path7)), 1, 1);
                    pdfGenerate.AddToCell2_Left("", 1, 1);
                }
                else if (xmlElement4.GetAttribute(Info2_Node_Path2) == Str(141312))
                {
                    pdfGenerate.AddToCell2(Str(2068));
                    pdfGenerate.AddToCell2_Left(xmlElement4.GetAttribute(Info2_Node_Path4), 1, 1);
                    pdfGenerate.AddToCell2_Left(Str(241506), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(xmlElement4.GetAttribute(Info2_Node_Path6)), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement4.GetAttribute(Info2_Node_Path7)), 1, 1);
                    pdfGenerate.AddToCell2_Left("", 1, 1);
                }
                else if (xmlElement4.GetAttribute(Info2_Node_Path2) == Str(141334))
                {
                    pdfGenerate.AddToCell2(Str(2074));
                    pdfGenerate.AddToCell2_Left(xmlElement4.GetAttribute(Info2_Node_Path4), 1, 1);
                    pdfGenerate.AddToCell2_Left("", 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(xmlElement4.GetAttribute(Info2_Node_Path6)), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement4.GetAttribute(Info2_Node_Path7)), 1, 1);
                    pdfGenerate.AddToCell2_Left("", 1, 1);
                }
                else if (xmlElement4.GetAttribute(Info2_Node_Path2) == Str(141350))
                {
                    pdfGenerate.AddToCell2(Str(2430));
                    pdfGenerate.AddToCell2_Left(xmlElement4.GetAttribute(Info2_Node_Path4), 1, 1);
                    pdfGenerate.AddToCell2_Left(Str(241540), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(xmlElement4.GetAttribute(Info2_Node_Path6)), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement4.GetAttribute(Info2_Node_Path7)), 1, 1);
                    pdfGenerate.AddToCell2_Left("", 1, 1);
                }
                else if (xmlElement4.GetAttribute(Info2_Node_Path2) == Str(141364))
                {
                    // This layout has the same label id 2050 as the 141184 layout, but puts fixed
                    // text 241554 in the third column. Several label ids repeat across layouts
                    // like this, so only the matched attribute tells the layouts apart.
                    pdfGenerate.AddToCell2(Str(2050));
                    pdfGenerate.AddToCell2_Left(xmlElement4.GetAttribute(Info2_Node_Path4), 1, 1);
                    pdfGenerate.AddToCell2_Left(Str(241554), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(xmlElement4.GetAttribute(Info2_Node_Path6)), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement4.GetAttribute(Info2_Node_Path7)), 1, 1);
                    pdfGenerate.AddToCell2_Left("", 1, 1);
                }
                else if (xmlElement4.GetAttribute(Info2_Node_Path2) == Str(141382))
                {
                    pdfGenerate.AddToCell2(Str(2196));
                    pdfGenerate.AddToCell2_Left(xmlElement4.GetAttribute(Info2_Node_Path4), 1, 1);
                    pdfGenerate.AddToCell2_Left("", 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(xmlElement4.GetAttribute(Info2_Node_Path6)), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement4.GetAttribute(Info2_Node_Path7)), 1, 1);
                    pdfGenerate.AddToCell2_Left("", 1, 1);
                }
                else if (xmlElement4.GetAttribute(Info2_Node_Path2) == Str(141400))
                {
                    pdfGenerate.AddToCell2(Str(5764));
                    pdfGenerate.AddToCell2_Left(xmlElement4.GetAttribute(Info2_Node_Path4), 1, 1);
                    pdfGenerate.AddToCell2_Left("", 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(xmlElement4.GetAttribute(Info2_Node_Path6)), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement4.GetAttribute(Info2_Node_Path7)), 1, 1);
                    pdfGenerate.AddToCell2_Left("", 1, 1);
                }
                else if (xmlElement4.GetAttribute(Info2_Node_Path2) == Str(141418))
                {
                    pdfGenerate.AddToCell2(Str(5778));
                    pdfGenerate.AddToCell2_Left(xmlElement4.GetAttribute(Info2_Node_Path4), 1, 1);
                    pdfGenerate.AddToCell2_Left("", 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(xmlElement4.GetAttribute(Info2_Node_Path6)), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement4.GetAttribute(Info2_Node_Path7)), 1, 1);
                    // Prints the second total, rounded the same way as sumZDDWZJ in the 141220
                    // layout.
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(sumSBDWZJ, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                }
                else if (xmlElement4.GetAttribute(Info2_Node_Path2) == Str(141436))
                {
                    pdfGenerate.AddToCell2(Str(5792));
                    pdfGenerate.AddToCell2_Left(xmlElement4.GetAttribute(Info2_Node_Path4), 1, 1);
                    pdfGenerate.AddToCell2_Left("", 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(xmlElement4.GetAttribute(Info2_Node_Path6)), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement4.GetAttribute(Info2_Node_Path7)), 1, 1);
                    pdfGenerate.AddToCell2_Left("", 1, 1);
                }
                else if (xmlElement4.GetAttribute(Info2_Node_Path2) == Str(141454))
                {
                    pdfGenerate.AddToCell2(Str(5832));
                    pdfGenerate.AddToCell2_Left(xmlElement4.GetAttribute(Info2_Node_Path4), 1, 1);
                    pdfGenerate.AddToCell2_Left("", 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(xmlElement4.GetAttribute(Info2_Node_Path6)), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement4.GetAttribute(Info2_Node_Path7)), 1, 1);
                    pdfGenerate.AddToCell2_Left("", 1, 1);
                }
                else if (xmlElement4.GetAttribute(Info2_Node_Path2) == Str(141472))
                {
                    pdfGenerate.AddToCell2(Str(5894));
                    pdfGenerate.AddToCell2_Left(xmlElement4.GetAttribute(Info2_Node_Path4), 1, 1);
                    pdfGenerate.AddToCell2_Left("", 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(xmlElement4.GetAttribute(Info2_Node_Path6)), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement4.GetAttribute(Info2_Node_Path7)), 1, 1);
                    pdfGenerate.AddToCell2_Left("", 1, 1);
                }
                else if (xmlElement4.GetAttribute(Info2_Node_Path2) == Str(141488))
                {
                    pdfGenerate.AddToCell2(Str(2056));
                    pdfGenerate.AddToCell2_Left(xmlElement4.GetAttribute(Info2_Node_Path4), 1, 1);
                    pdfGenerate.AddToCell2_Left(Str(241576), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(xmlElement4.GetAttribute(Info2_Node_Path6)), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement4.GetAttribute(Info2_Node_Path7)), 1, 1);
                    pdfGenerate.AddToCell2_Left("", 1, 1);
                }
                else if (xmlElement4.GetAttribute(Info2_Node_Path2) == Str(135776))
                {
                    // This layout and the 135838 one both put fixed text 241616 in the third
                    // column and differ only in their label.
                    pdfGenerate.AddToCell2(Str(2068));
                    pdfGenerate.AddToCell2_Left(xmlElement4.GetAttribute(Info2_Node_Path4), 1, 1);
                    pdfGenerate.AddToCell2_Left(Str(241616), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(xmlElement4.GetAttribute(Info2_Node_Path6)), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement4.GetAttribute(Info2_Node_Path7)), 1, 1);
                    pdfGenerate.AddToCell2_Left("", 1, 1);
                }
                else if (xmlElement4.GetAttribute(Info2_Node_Path2) == Str(135838))
                {
                    pdfGenerate.AddToCell2(Str(141506));
                    pdfGenerate.AddToCell2_Left(xmlElement4.GetAttribute(Info2_Node_Path4), 1, 1);
                    pdfGenerate.AddToCell2_Left(Str(241616), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(xmlElement4.GetAttribute(Info2_Node_Path6)), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement4.GetAttribute(Info2_Node_Path7)), 1, 1);
                    pdfGenerate.AddToCell2_Left("", 1, 1);
                }
                else if (xmlElement4.GetAttribute(Info2_Node_Path2) == Str(141516))
                {
                    pdfGenerate.AddToCell2(Str(2460));
                    pdfGenerate.AddToCell2_Left(xmlElement4.GetAttribute(Info2_Node_Path4), 1, 1);
                    pdfGenerate.AddToCell2_Left(Str(241664), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(xmlElement4.GetAttribute(Info2_Node_Path6)), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement4.GetAttribute(Info2_Node_Path7)), 1, 1);
                    pdfGenerate.AddToCell2_Left("", 1, 1);
                }
                else if (xmlElement4.GetAttribute(Info2_Node_Path2) == Str(141530))
                {
                    pdfGenerate.AddToCell2(Str(5176));
                    pdfGenerate.AddToCell2_Left(xmlElement4.GetAttribute(Info2_Node_Path4), 1, 1);
                    pdfGenerate.AddToCell2_Left(Str(241704), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(xmlElement4.GetAttribute(Info2_Node_Path6)), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement4.GetAttribute(Info2_Node_Path7)), 1, 1);
                    pdfGenerate.AddToCell2_Left("", 1, 1);
                }
                else if (xmlElement4.GetAttribute(Info2_Node_Path2) == Str(141542))
                {
                    pdfGenerate.AddToCell2(Str(5200));
                    // Unlike the other six-cell layouts, the second column here is fixed text from
                    // Str rather than the Info2_Node_Path4 attribute. The third column uses 5176,
                    // the same id as the label of the 141530 layout.
                    pdfGenerate.AddToCell2_Left(Str(241718), 1, 1);
                    pdfGenerate.AddToCell2_Left(Str(5176), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(xmlElement4.GetAttribute(Info2_Node_Path6)), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement4.GetAttribute(Info2_Node_Path7)), 1, 1);
                    pdfGenerate.AddToCell2_Left("", 1, 1);
                }
                else if (xmlElement4.GetAttribute(Info2_Node_Path2) == Str(141550))
                {
                    // Only five cell calls appear here, against six in the other layouts, and only
                    // this first call passes 1, 2 instead of 1, 1. A change to this row must keep
                    // its cells lined up with the six header columns, or the rows after it shift.
                    // The Info2_Node_Path4 attribute is not printed in this layout.
                    pdfGenerate.AddToCell2(Str(141566), 1, 2);
                    pdfGenerate.AddToCell2_Left(Str(241740), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(xmlElement4.GetAttribute(Info2_Node_Path6)), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement4.GetAttribute(Info2_Node_Path7)), 1, 1);
                    pdfGenerate.AddToCell2_Right("", 1, 1);
                }
            }
            // The table joins the section only after the loop, so every row is already in place.
            // The page break then closes the section.
            pdfGenerate.AddInSection(part_table_info, section);
            pdfGenerate.NewSectionPage(section);
        }       

        /// <summary>
        /// Adds the Zdd_DWZJ attribute of each child of parentNode to unitTotal. Children named
        /// ZB-BD-SBDW-Value are not read themselves; the method descends into them instead.
        /// Example: children holding 12.5, an empty value, and a ZB-BD-SBDW-Value element with one
        /// child holding 3.25 add 15.75. The method returns nothing, and the caller reads unitTotal
        /// afterwards.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void SumUnitTotals(PDFGenerate pdfGenerate, XmlNode parentNode)
        {
            foreach (XmlNode node in parentNode.ChildNodes)
            {
                // The hard cast requires every child to be an element; a text or comment node
                // throws InvalidCastException.
                XmlElement xmlElement = (XmlElement)node;
                // The match uses LocalName, so a namespace prefix does not affect it. Recursion
                // goes as deep as these grouping elements are nested.
                bool flag = "ZB-BD-SBDW-Value".Equals(xmlElement.LocalName);
                if (flag)
                {
                    PdfDwgcWriter.SumUnitTotals(pdfGenerate, xmlElement);
                }
                else
                {
                    // A missing or empty attribute counts as zero. Any other value goes through
                    // Convert.ToDecimal under the invariant culture, so a dot is the decimal
                    // separator, and text like "abc" throws FormatException and aborts the whole
                    // section.
                    decimal sumZDDWZJ = string.IsNullOrEmpty(xmlElement.GetAttribute("Zdd_DWZJ")) ? 0 : Convert.ToDecimal(xmlElement.GetAttribute("Zdd_DWZJ"), System.Globalization.CultureInfo.InvariantCulture);
                    // The result goes into the shared field rather than a return value, which is
                    // why nested calls all add to the same total.
                    PdfDwgcWriter.unitTotal += sumZDDWZJ;
                }
            }
        }
    }
}
