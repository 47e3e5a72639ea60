/*
 * Renders one PDF section with a nine-column table of XML item elements and a closing total row.
 * WriteCsxm1 is the entry point: it builds the section and its heading, calls CreateTable for the
 * header row, and resets the static _Total. It then lets AddRows walk the XML tree recursively,
 * writing one nine-cell row per qualifying element and adding each amount into _Total. Finally it
 * writes the total row and attaches the table. ReplaceCodes rewrites the text of one column by
 * swapping codes for names, trying longer codes first. _Total is static, so it is shared by every
 * call in the process and is valid only between its reset and the total row.
 */
using Alvorio.ZTB.Core;
using Alvorio.ZTB.Core.BKColumnNames;
using iTextSharp.text;
using iTextSharp.text.pdf;
using PdfWriterDialog;
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Xml;

namespace Reports
{
    public class ProjectReportWriter
    {
        /// <summary>
        /// Pairs a code with the text that ReplaceCodes substitutes for it.
        /// </summary>
        public class NameCodeEntry
        {
            public string Name { get; set; }
            public string Code { get; set; }
        }

        /// <summary>
        /// Sets the body font to size 9, then creates the table and its header row through
        /// pdfGenerate. The nine relative widths sum to 21, so the first column gets about 1/21 of
        /// the table width and the third about 4/21.
        /// </summary>
        private static PdfPTable CreateTable(PDFGenerate pdfGenerate)
        {
            pdfGenerate.SetFont(Resources.StringTable.GetString(48), 9);
            float[] widths = {1f, 3f, 4f, 3f, 2f, 2f, 2f, 2f, 2f };
            var ztbTable = pdfGenerate.CreatePDFTable(9, widths);
            // In iTextSharp one header row means the first row repeats at the top of every page
            // the table spans.
            ztbTable.HeaderRows = 1;

            // These nine header cells go through pdfGenerate rather than ztbTable directly. Their
            // order sets the column order, and each data row in AddRows writes its nine cells in
            // that same order.
            pdfGenerate.AddToCell2(Resources.StringTable.GetString(56));
            pdfGenerate.AddToCell2(Resources.StringTable.GetString(64));
            pdfGenerate.AddToCell2(Resources.StringTable.GetString(76));
            pdfGenerate.AddToCell2(Resources.StringTable.GetString(13684));
            pdfGenerate.AddToCell2(Resources.StringTable.GetString(13766));
            pdfGenerate.AddToCell2(Resources.StringTable.GetString(13780));
            pdfGenerate.AddToCell2(Resources.StringTable.GetString(13794));
            pdfGenerate.AddToCell2(Resources.StringTable.GetString(13812));
            pdfGenerate.AddToCell2(Resources.StringTable.GetString(1512));

            return ztbTable;
        }

        /// <summary>
        /// Writes the whole section in a fixed order: heading, title line, header row, data rows,
        /// total row, then the table into the section and a new page. AddRows must run after _Total
        /// is reset and before the total row reads it.
        /// </summary>
        public static void WriteCsxm1(PDFGenerate pdfGenerate, GlobalCache globalCache, XmlDocument xmlDanWeiGCDoc)
        {
            // The same resource string serves as the section title and as the large heading
            // paragraph below it. The section hangs under globalCache.chap.
            Section sec = pdfGenerate.CreateSection(Resources.StringTable.GetString(13832), 1, globalCache.chap);
            // The heading uses size 18 with style 1. The font goes back to size 9 right after, so
            // the title phrase and the table are not drawn at heading size.
            pdfGenerate.SetFont(Resources.StringTable.GetString(48), 18, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, Resources.StringTable.GetString(13832)), sec);
            pdfGenerate.SetFont(Resources.StringTable.GetString(48), 9);

            Phrase phrase = pdfGenerate.CreatePhrase(Resources.StringTable.GetString(236));
            // The title line joins the cached strDwgcBH and strDwgcMC values with two resource
            // separators, all in one chunk.
            Chunk ctitle = pdfGenerate.CreateChunk(globalCache.strDwgcBH + Resources.StringTable.GetString(5604) + globalCache.strDwgcMC + Resources.StringTable.GetString(10130));
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase, ctitle), sec);

            // The table and its header must exist before AddRows runs, because rows are added
            // through pdfGenerate after the header cells.
            PdfPTable ztbTable = CreateTable(pdfGenerate);

            // If the XPath matches nothing, SelectSingleNode returns null, and AddRows then fails
            // on its first SelectNodes call.
            XmlNode xmldgcNode = xmlDanWeiGCDoc.SelectSingleNode(Resources.StringTable.GetString(13860));
            // Numbering starts at 1. It is passed by ref so that every recursion level continues
            // the same sequence instead of restarting.
            int i = 1;
            // The reset is needed because _Total is static; without it a second report would
            // include the amounts of the first.
            _Total = 0;
            AddRows(xmldgcNode, pdfGenerate, ref i);
            // The label cell gets the arguments 1 and 5 and is followed by four cells. When the
            // label covers the first five columns, the total lands in the sixth column, the same
            // column as each row's amount, and the last three cells are blank.
            pdfGenerate.AddToCell2(Resources.StringTable.GetString(1594), 1, 5);
            // Rounding happens only here, on the full sum, away from zero. For example, 12.345
            // becomes 12.35, where banker's rounding would give 12.34.
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(_Total, 2, MidpointRounding.AwayFromZero).ToString()));
            pdfGenerate.AddToCell2_Right("");
            pdfGenerate.AddToCell2_Right("");
            pdfGenerate.AddToCell2_Right("");

            // The table is added to the section only once all rows and the total row are written.
            pdfGenerate.AddInSection(ztbTable, sec);
            pdfGenerate.NewSectionPage(sec);
        }

        /// <summary>
        /// The running sum of the sixth-column amounts. It is static and shared, and WriteCsxm1
        /// resets it before each report.
        /// </summary>
        private static decimal _Total = 0;
        /// <summary>
        /// Walks the tree depth first. Each element selected by the second XPath is first checked
        /// and possibly written as a row, then its own subtree is walked. rowsNo is shared by ref
        /// across all levels, so row numbers follow the order rows are written, not the tree depth.
        /// </summary>
        private static void AddRows(XmlNode currentXmlNode, PDFGenerate pdfGenerate, ref int rowsNo)
        {
            //先处理子节点，再处理本节点
            foreach (XmlNode childXmlNode in currentXmlNode.SelectNodes(Resources.StringTable.GetString(13910)))
            {
                AddRows(childXmlNode, pdfGenerate, ref rowsNo);
            }

            // Elements that fail the attribute test below write no row, but they are still
            // recursed into at the end of the loop. Qualifying elements nested under them are
            // therefore still reached.
            foreach (XmlNode node in currentXmlNode.SelectNodes(Resources.StringTable.GetString(13944)))
            {
                // The cast throws InvalidCastException if the XPath ever selects a non-element
                // node, such as an attribute or text node.
                XmlElement ele = (XmlElement)node;
                // Only elements whose attribute equals this resource value produce a row. A
                // missing attribute compares as an empty string, because XmlElement.GetAttribute
                // returns "" rather than null.
                if (ele.GetAttribute(Resources.StringTable.GetString(13970)) == Resources.StringTable.GetString(300))
                {
                    // Post-increment: the first row prints 1 and leaves rowsNo at 2 for the next
                    // row.
                    pdfGenerate.AddToCell2((rowsNo++).ToString());
                    pdfGenerate.AddToCell2(ele.GetAttribute(Resources.StringTable.GetString(13990)));

                    pdfGenerate.AddToCell2_Left(ele.GetAttribute(Resources.StringTable.GetString(9790)));
                    // The fourth column shows the attribute text after ReplaceCodes has
                    // substituted codes with their names.
                    pdfGenerate.AddToCell2_Left(ReplaceCodes(ele.GetAttribute(Resources.StringTable.GetString(14006))));
                    // The fifth column is formatted with ConvertFl and the sixth with ConvertJE.
                    // The sixth attribute is also the one summed into _Total below.
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(ele.GetAttribute(Resources.StringTable.GetString(9846))));
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(ele.GetAttribute(Resources.StringTable.GetString(18542))));
                    // Columns seven and eight are left blank, and column nine takes its text from
                    // one more attribute.
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2_Left(ele.GetAttribute(Resources.StringTable.GetString(10372)));

                    // An empty amount is replaced by a resource fallback string before conversion.
                    // A non-numeric value makes Convert.ToDecimal throw FormatException, and
                    // parsing follows the current culture. The sum is kept unrounded; for example,
                    // 0.004 + 0.004 adds up to 0.008 and is rounded only when the total row is
                    // written.
                    _Total = _Total + Convert.ToDecimal(ele.GetAttribute(Resources.StringTable.GetString(18542)) == "" ? Resources.StringTable.GetString(2338) : ele.GetAttribute(Resources.StringTable.GetString(18542)));
                }
                // This recursion runs whether or not the element produced a row, so its
                // descendants are written after it.
                AddRows(node, pdfGenerate, ref rowsNo);
            }
        }

        /// <summary>
        /// Rebuilds a list of 76 code/name pairs on every call, then applies them as plain text
        /// replacements. Each Replace swaps every occurrence of a code, so the result depends on
        /// the order in which the codes are applied.
        /// </summary>
        private static string ReplaceCodes(string o)
        {
            List<NameCodeEntry> list = new List<NameCodeEntry>();
            list.Add(new NameCodeEntry() { Code = Resources.StringTable.GetString(14030), Name = Resources.StringTable.GetString(14040) });
            list.Add(new NameCodeEntry() { Code = Resources.StringTable.GetString(14056), Name = Resources.StringTable.GetString(14066) });
            list.Add(new NameCodeEntry() { Code = Resources.StringTable.GetString(14084), Name = Resources.StringTable.GetString(14094) });
            list.Add(new NameCodeEntry() { Code = Resources.StringTable.GetString(14112), Name = Resources.StringTable.GetString(14122) });
            list.Add(new NameCodeEntry() { Code = Resources.StringTable.GetString(14158), Name = Resources.StringTable.GetString(16374) });
            list.Add(new NameCodeEntry() { Code = Resources.StringTable.GetString(14208), Name = Resources.StringTable.GetString(14220) });
            list.Add(new NameCodeEntry() { Code = Resources.StringTable.GetString(14238), Name = Resources.StringTable.GetString(14250) });
            list.Add(new NameCodeEntry() { Code = Resources.StringTable.GetString(14268), Name = Resources.StringTable.GetString(14278) });
            list.Add(new NameCodeEntry() { Code = Resources.StringTable.GetString(14296), Name = Resources.StringTable.GetString(14306) });
            list.Add(new NameCodeEntry() { Code = Resources.StringTable.GetString(14322), Name = Resources.StringTable.GetString(14334) });
            list.Add(new NameCodeEntry() { Code = Resources.StringTable.GetString(14356), Name = Resources.StringTable.GetString(14366) });
            list.Add(new NameCodeEntry() { Code = Resources.StringTable.GetString(14382), Name = Resources.StringTable.GetString(14408) });
            list.Add(new NameCodeEntry() { Code = Resources.StringTable.GetString(14434), Name = Resources.StringTable.GetString(14452) });
            list.Add(new NameCodeEntry() { Code = Resources.StringTable.GetString(14470), Name = Resources.StringTable.GetString(14490) });
            list.Add(new NameCodeEntry() { Code = Resources.StringTable.GetString(14524), Name = Resources.StringTable.GetString(14548) });
            list.Add(new NameCodeEntry() { Code = Resources.StringTable.GetString(14586), Name = Resources.StringTable.GetString(14600) });
            list.Add(new NameCodeEntry() { Code = Resources.StringTable.GetString(14618), Name = Resources.StringTable.GetString(14636) });
            list.Add(new NameCodeEntry() { Code = Resources.StringTable.GetString(14654), Name = Resources.StringTable.GetString(14676) });
            list.Add(new NameCodeEntry() { Code = Resources.StringTable.GetString(14698), Name = Resources.StringTable.GetString(14716) });
            list.Add(new NameCodeEntry() { Code = Resources.StringTable.GetString(14734), Name = Resources.StringTable.GetString(14762) });
            list.Add(new NameCodeEntry() { Code = Resources.StringTable.GetString(14792), Name = Resources.StringTable.GetString(14806) });
            list.Add(new NameCodeEntry() { Code = Resources.StringTable.GetString(14820), Name = Resources.StringTable.GetString(14832) });
            list.Add(new NameCodeEntry() { Code = Resources.StringTable.GetString(14854), Name = Resources.StringTable.GetString(14866) });
            list.Add(new NameCodeEntry() { Code = Resources.StringTable.GetString(14888), Name = Resources.StringTable.GetString(14900) });
            list.Add(new NameCodeEntry() { Code = Resources.StringTable.GetString(14922), Name = Resources.StringTable.GetString(14938) });
            list.Add(new NameCodeEntry() { Code = Resources.StringTable.GetString(14980), Name = Resources.StringTable.GetString(14994) });
            list.Add(new NameCodeEntry() { Code = Resources.StringTable.GetString(15016), Name = Resources.StringTable.GetString(15030) });
            list.Add(new NameCodeEntry() { Code = Resources.StringTable.GetString(15052), Name = Resources.StringTable.GetString(15064) });
            list.Add(new NameCodeEntry() { Code = Resources.StringTable.GetString(15086), Name = Resources.StringTable.GetString(15098) });
            list.Add(new NameCodeEntry() { Code = Resources.StringTable.GetString(15118), Name = Resources.StringTable.GetString(15132) });
            list.Add(new NameCodeEntry() { Code = Resources.StringTable.GetString(15158), Name = Resources.StringTable.GetString(15168) });
            list.Add(new NameCodeEntry() { Code = Resources.StringTable.GetString(15184), Name = Resources.StringTable.GetString(15194) });
            list.Add(new NameCodeEntry() { Code = Resources.StringTable.GetString(10318), Name = Resources.StringTable.GetString(15208) });
            list.Add(new NameCodeEntry() { Code = Resources.StringTable.GetString(15224), Name = Resources.StringTable.GetString(15234) });
            list.Add(new NameCodeEntry() { Code = Resources.StringTable.GetString(15246), Name = Resources.StringTable.GetString(15258) });
            list.Add(new NameCodeEntry() { Code = Resources.StringTable.GetString(15276), Name = Resources.StringTable.GetString(15292) });
            list.Add(new NameCodeEntry() { Code = Resources.StringTable.GetString(15308), Name = Resources.StringTable.GetString(15318) });
            list.Add(new NameCodeEntry() { Code = Resources.StringTable.GetString(15328), Name = Resources.StringTable.GetString(15342) });
            list.Add(new NameCodeEntry() { Code = Resources.StringTable.GetString(15356), Name = Resources.StringTable.GetString(15370) });
            list.Add(new NameCodeEntry() { Code = Resources.StringTable.GetString(15384), Name = Resources.StringTable.GetString(15396) });
            list.Add(new NameCodeEntry() { Code = Resources.StringTable.GetString(15404), Name = Resources.StringTable.GetString(15420) });
            list.Add(new NameCodeEntry() { Code = Resources.StringTable.GetString(15432), Name = Resources.StringTable.GetString(15442) });
            list.Add(new NameCodeEntry() { Code = Resources.StringTable.GetString(15452), Name = Resources.StringTable.GetString(4474) });
            list.Add(new NameCodeEntry() { Code = Resources.StringTable.GetString(15464), Name = Resources.StringTable.GetString(15474) });
            list.Add(new NameCodeEntry() { Code = Resources.StringTable.GetString(15484), Name = Resources.StringTable.GetString(15492) });
            list.Add(new NameCodeEntry() { Code = Resources.StringTable.GetString(15500), Name = Resources.StringTable.GetString(15508) });
            list.Add(new NameCodeEntry() { Code = Resources.StringTable.GetString(15532), Name = Resources.StringTable.GetString(15542) });
            list.Add(new NameCodeEntry() { Code = Resources.StringTable.GetString(15560), Name = Resources.StringTable.GetString(15570) });
            list.Add(new NameCodeEntry() { Code = Resources.StringTable.GetString(15596), Name = Resources.StringTable.GetString(3730) });
            list.Add(new NameCodeEntry() { Code = Resources.StringTable.GetString(15606), Name = Resources.StringTable.GetString(15618) });
            list.Add(new NameCodeEntry() { Code = Resources.StringTable.GetString(15632), Name = Resources.StringTable.GetString(3750) });
            list.Add(new NameCodeEntry() { Code = Resources.StringTable.GetString(15642), Name = Resources.StringTable.GetString(15652) });
            list.Add(new NameCodeEntry() { Code = Resources.StringTable.GetString(15662), Name = Resources.StringTable.GetString(15672) });
            list.Add(new NameCodeEntry() { Code = Resources.StringTable.GetString(15682), Name = Resources.StringTable.GetString(126) });
            list.Add(new NameCodeEntry() { Code = Resources.StringTable.GetString(15692), Name = Resources.StringTable.GetString(15706) });
            list.Add(new NameCodeEntry() { Code = Resources.StringTable.GetString(15724), Name = Resources.StringTable.GetString(15732) });
            list.Add(new NameCodeEntry() { Code = Resources.StringTable.GetString(15740), Name = Resources.StringTable.GetString(15752) });
            list.Add(new NameCodeEntry() { Code = Resources.StringTable.GetString(15764), Name = Resources.StringTable.GetString(15776) });
            list.Add(new NameCodeEntry() { Code = Resources.StringTable.GetString(15788), Name = Resources.StringTable.GetString(15800) });
            list.Add(new NameCodeEntry() { Code = Resources.StringTable.GetString(15812), Name = Resources.StringTable.GetString(15822) });
            list.Add(new NameCodeEntry() { Code = Resources.StringTable.GetString(15836), Name = Resources.StringTable.GetString(15846) });
            list.Add(new NameCodeEntry() { Code = Resources.StringTable.GetString(15856), Name = Resources.StringTable.GetString(4028) });
            list.Add(new NameCodeEntry() { Code = Resources.StringTable.GetString(15864), Name = Resources.StringTable.GetString(15872) });
            list.Add(new NameCodeEntry() { Code = Resources.StringTable.GetString(15884), Name = Resources.StringTable.GetString(15892) });
            list.Add(new NameCodeEntry() { Code = Resources.StringTable.GetString(15904), Name = Resources.StringTable.GetString(15930) });
            list.Add(new NameCodeEntry() { Code = Resources.StringTable.GetString(15956), Name = Resources.StringTable.GetString(15978) });
            list.Add(new NameCodeEntry() { Code = Resources.StringTable.GetString(16000), Name = Resources.StringTable.GetString(16012) });
            list.Add(new NameCodeEntry() { Code = Resources.StringTable.GetString(16024), Name = Resources.StringTable.GetString(16042) });
            list.Add(new NameCodeEntry() { Code = Resources.StringTable.GetString(16060), Name = Resources.StringTable.GetString(16082) });
            list.Add(new NameCodeEntry() { Code = Resources.StringTable.GetString(16104), Name = Resources.StringTable.GetString(16124) });
            list.Add(new NameCodeEntry() { Code = Resources.StringTable.GetString(16144), Name = Resources.StringTable.GetString(16154) });
            list.Add(new NameCodeEntry() { Code = Resources.StringTable.GetString(16164), Name = Resources.StringTable.GetString(16178) });
            list.Add(new NameCodeEntry() { Code = Resources.StringTable.GetString(16192), Name = Resources.StringTable.GetString(16210) });
            list.Add(new NameCodeEntry() { Code = Resources.StringTable.GetString(16228), Name = Resources.StringTable.GetString(16240) });
            list.Add(new NameCodeEntry() { Code = Resources.StringTable.GetString(16262), Name = Resources.StringTable.GetString(16278) });
            list.Add(new NameCodeEntry() { Code = Resources.StringTable.GetString(16308), Name = Resources.StringTable.GetString(16326) });
            // Sorts by code length, longest first, so a long code is replaced before a shorter
            // code contained in it can split it. For example, a two-character code whose first
            // character is also a one-character code is matched whole. Codes of equal length have
            // no guaranteed order, because List.Sort is not stable.
            list.Sort((p1, p2) => p2.Code.Length.CompareTo(p1.Code.Length));
            // On a string, ToString returns the same value. A null argument throws here, but the
            // call in AddRows always passes a string, since GetAttribute never returns null.
            string rtn = o.ToString();
            foreach (var i in list)
            {
                // Replacements chain: a name inserted by one entry can itself be matched by a
                // shorter code applied later in the loop.
                rtn = rtn.Replace(i.Code, i.Name);
            }

            return rtn;
        }
    }
}
