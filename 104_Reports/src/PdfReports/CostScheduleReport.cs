/*
 * Builds one section of a PDF cost report: a heading chosen by a mode string, a line naming the
 * project, and an eleven-column table filled from an XML document held in the cache. WriteCszjfysb
 * loads a price table from one XML node, then calls Test007 for each child of another node.
 * Test007 computes a per-unit figure, writes a header row and column headings through Write2skg
 * and note1, and writes one row per sub-item through Write. Write adds rounded amounts to static
 * running totals that Test007 resets first and prints last, so each group must run start to finish
 * before the next.
 */
using System;
using System.Xml;
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.Data;

namespace PdfReports
{
    /// <summary>
    /// Every member is static, so the running totals below are shared by all callers of
    /// WriteCszjfysb.
    /// </summary>
    public class CostScheduleReport
    {
        /// <summary>
        /// Writes the whole section, then starts a new page. Any Jsfs value other than the one
        /// compared against gets the second title. Cells are written through pdfGenerate's
        /// AddToCell2 methods, not to tableY directly, and tableY is added to the section only
        /// after every group is written.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void WriteCszjfysb(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache, string Jsfs)
        {
            Section section = pdfGenerate.CreateSection(StringResources.StringTable.VG969pDU4y(239368), 1, globalCache.chap);
            pdfGenerate.SetFont(StringResources.StringTable.VG969pDU4y(0), 18, 1);
            if (Jsfs == StringResources.StringTable.VG969pDU4y(2050))
                pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, StringResources.StringTable.VG969pDU4y(239410)), section);
            else
                pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, StringResources.StringTable.VG969pDU4y(239472)), section);
            pdfGenerate.SetFont(StringResources.StringTable.VG969pDU4y(0), 9);
            Phrase phrase1 = pdfGenerate.CreatePhrase(StringResources.StringTable.VG969pDU4y(134));
            Chunk chunk1 = pdfGenerate.CreateChunk(globalCache.strDwgcMC + StringResources.StringTable.VG969pDU4y(137546));
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase1, chunk1), section);
            // Eleven equal relative widths. The rows from Write2skg, note1 and Write and the
            // totals row each fill eleven columns, which keeps the columns aligned.
            float[] a = new float[] { 2, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2 };
            PdfPTable tableY = pdfGenerate.CreatePDFTable(11, a);
            // The selected node must exist, because OuterXml is read from it directly. The first
            // table of the resulting DataSet supplies the prices that Write looks up.
            DataSet ds_SBB = Alvorio.ZTB.Core.PDFCommon.ConvertXMLToDataSet(globalCache.doc_temp.SelectSingleNode(StringResources.StringTable.VG969pDU4y(4492)).OuterXml);
            // With no table in the DataSet, no group is written, but the empty table and the new
            // page are still added.
            if (ds_SBB.Tables.Count != 0)
            {
                DataView dv = ds_SBB.Tables[0].DefaultView;
                XmlNode result3 = globalCache.doc_temp.SelectSingleNode(StringResources.StringTable.VG969pDU4y(239534));
                foreach (XmlNode xn1 in result3.ChildNodes)
                {
                    // Each child must be an element; a comment or text node here would make the
                    // cast throw.
                    XmlElement xe1 = (XmlElement)xn1;
                    Test007(xe1, dv, pdfGenerate, globalCache);
                    // An eleven-wide borderless cell separates one group's block from the next.
                    pdfGenerate.AddToCell2_NoBoard(StringResources.StringTable.VG969pDU4y(140492), 1, 11);
                }
            }
            pdfGenerate.AddInSection(tableY, section);
            pdfGenerate.NewSectionPage(section);
        }

        /// <summary>
        /// Writes one group: a header row, headings, one row per sub-item and a totals row. It
        /// returns true whenever it finishes; parse errors propagate as exceptions.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static bool Test007(XmlNode major, DataView dv, PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache)
        {
            // These are reset before Write adds to them, so each totals row covers only this
            // group's sub-items.
            ZsjtotalNow = 0;
            GctotalNow = 0;
            QytotalNow = 0;
            fhtotalNow = 0;
            XmlElement majorElement = (XmlElement)major;
            XmlNode temp = major.SelectSingleNode(StringResources.StringTable.VG969pDU4y(154396));
            decimal tempEr = 0;
            if (temp != null)
            {
                // For each child, tempEr adds quantity times the sum of six component values. An
                // empty attribute is replaced by a fixed resource string before Convert.ToDecimal,
                // and a non-numeric value throws FormatException.
                foreach (XmlNode n in temp)
                {
                    XmlElement xe = (XmlElement)n;
                    decimal Gcl = Convert.ToDecimal(xe.GetAttribute(StringResources.StringTable.VG969pDU4y(252)) == "" ? StringResources.StringTable.VG969pDU4y(2130) : xe.GetAttribute(StringResources.StringTable.VG969pDU4y(252)));
                    decimal person = Convert.ToDecimal(xe.GetAttribute(StringResources.StringTable.VG969pDU4y(7544)) == "" ? StringResources.StringTable.VG969pDU4y(2130) : xe.GetAttribute(StringResources.StringTable.VG969pDU4y(7544)));
                    decimal machine = Convert.ToDecimal(xe.GetAttribute(StringResources.StringTable.VG969pDU4y(8670)) == "" ? StringResources.StringTable.VG969pDU4y(2130) : xe.GetAttribute(StringResources.StringTable.VG969pDU4y(8670)));
                    decimal matername = Convert.ToDecimal(xe.GetAttribute(StringResources.StringTable.VG969pDU4y(134624)) == "" ? StringResources.StringTable.VG969pDU4y(2130) : xe.GetAttribute(StringResources.StringTable.VG969pDU4y(134624)));
                    decimal mainSign = Convert.ToDecimal(xe.GetAttribute(StringResources.StringTable.VG969pDU4y(134614)) == "" ? StringResources.StringTable.VG969pDU4y(2130) : xe.GetAttribute(StringResources.StringTable.VG969pDU4y(134614)));
                    decimal auxitem = Convert.ToDecimal(xe.GetAttribute(StringResources.StringTable.VG969pDU4y(5462)) == "" ? StringResources.StringTable.VG969pDU4y(2130) : xe.GetAttribute(StringResources.StringTable.VG969pDU4y(5462)));
                    decimal Price = Convert.ToDecimal(xe.GetAttribute(StringResources.StringTable.VG969pDU4y(158802)) == "" ? StringResources.StringTable.VG969pDU4y(2130) : xe.GetAttribute(StringResources.StringTable.VG969pDU4y(158802)));
                    tempEr += (Gcl) * (person + machine + matername + mainSign + auxitem + Price);
                }
            }
            singlePriceNow = 0;
            // The per-unit figure is the children's total divided by the group's own quantity.
            // Example: children (quantity 2, components 10) and (quantity 3, components 5) give 20
            // + 15 = 35, and a group quantity of 5 gives 7.
            decimal tempOne = Convert.ToDecimal(majorElement.GetAttribute(StringResources.StringTable.VG969pDU4y(252)) == "" ? StringResources.StringTable.VG969pDU4y(2130) : majorElement.GetAttribute(StringResources.StringTable.VG969pDU4y(252)));
            // If the group quantity is zero, the division is skipped and the figure stays 0
            // instead of throwing DivideByZeroException.
            if (tempOne != 0)
            {
                singlePriceNow = tempEr / tempOne;
            }
            // Write2skg prints singlePriceNow, so it has to be computed before this call.
            Write2skg(majorElement, pdfGenerate);
            note1(pdfGenerate);
            temp = major.SelectSingleNode(StringResources.StringTable.VG969pDU4y(154396));
            if (temp != null)
            {
                foreach (XmlNode n in temp.ChildNodes)
                {
                    XmlElement xe = (XmlElement)n;
                    Write(xe, pdfGenerate, dv);
                }
            }

            // The seven-wide label covers the three text columns, the quantity column and the next
            // three value columns. The four totals then sit under Write's last four cells: the
            // combined amount, the person amount, the summed material amount and the machine
            // amount.
            pdfGenerate.AddToCell2(StringResources.StringTable.VG969pDU4y(239346), 1, 7);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(System.Math.Round(fhtotalNow, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(System.Math.Round(ZsjtotalNow, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(System.Math.Round(GctotalNow, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(System.Math.Round(QytotalNow, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);

            return true;
        }

        /// <summary>
        /// These are per-group totals filled by Write and printed by Test007. Each addend is
        /// rounded to two places before it is added, so a total equals the sum of the values
        /// printed in its column.
        /// </summary>
        private static decimal ZsjtotalNow;
        private static decimal GctotalNow;
        private static decimal QytotalNow;
        private static decimal fhtotalNow;
        /// <summary>
        /// Set by Test007 before Write2skg reads it. It is not rounded until it is printed.
        /// </summary>
        private static decimal singlePriceNow;

        /// <summary>
        /// Writes the group header row as label/value pairs taken from f11's attributes, ending
        /// with the rounded per-unit figure. If the last argument of AddToCell2 is read as the
        /// width, the two-wide name cell brings the row to eleven columns.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static void Write2skg(XmlElement f11, PDFGenerate s)
        {
            s.SetFont(StringResources.StringTable.VG969pDU4y(0), 9);
            s.AddToCell2(StringResources.StringTable.VG969pDU4y(139670));
            s.AddToCell2(f11.GetAttribute(StringResources.StringTable.VG969pDU4y(124752)));
            s.AddToCell2(StringResources.StringTable.VG969pDU4y(2370));
            s.AddToCell2(f11.GetAttribute(StringResources.StringTable.VG969pDU4y(216)), 1, 2);
            s.AddToCell2(StringResources.StringTable.VG969pDU4y(1912));
            s.AddToCell2(f11.GetAttribute(StringResources.StringTable.VG969pDU4y(236)));
            s.AddToCell2(StringResources.StringTable.VG969pDU4y(74));
            s.AddToCell2(f11.GetAttribute(StringResources.StringTable.VG969pDU4y(252)));
            s.AddToCell2(StringResources.StringTable.VG969pDU4y(239300));

            s.AddToCell2_Right(PDFGenerate.ConvertJE(System.Math.Round(singlePriceNow, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
        }

        /// <summary>
        /// Writes a three-row heading block. Four cells are three rows tall, and a two-wide and a
        /// five-wide group fill row one (4 + 2 + 5 = 11). Row two has four two-row cells, a
        /// two-wide cell and an empty cell (4 + 4 + 2 + 1 = 11). Row three places three cells under
        /// those last two. The same two labels repeat over both two-column groups.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static void note1(PDFGenerate s)
        {
            s.SetFont(StringResources.StringTable.VG969pDU4y(0), 9);
            s.AddToCell2(StringResources.StringTable.VG969pDU4y(239316), 3, 1);
            s.AddToCell2(StringResources.StringTable.VG969pDU4y(1608), 3, 1);
            s.AddToCell2(StringResources.StringTable.VG969pDU4y(52), 3, 1);
            s.AddToCell2(StringResources.StringTable.VG969pDU4y(74), 3, 1);
            s.AddToCell2(StringResources.StringTable.VG969pDU4y(239336), 1, 2);
            s.AddToCell2(StringResources.StringTable.VG969pDU4y(134752), 1, 5);
            s.AddToCell2(StringResources.StringTable.VG969pDU4y(5264), 2, 1);
            s.AddToCell2(StringResources.StringTable.VG969pDU4y(2590), 2, 1);
            s.AddToCell2(StringResources.StringTable.VG969pDU4y(5264), 2, 1);
            s.AddToCell2(StringResources.StringTable.VG969pDU4y(2590), 2, 1);
            s.AddToCell2(StringResources.StringTable.VG969pDU4y(148238), 1, 2);
            s.AddToCell2("");
            s.AddToCell2(StringResources.StringTable.VG969pDU4y(4932));
            s.AddToCell2(StringResources.StringTable.VG969pDU4y(5074));
            s.AddToCell2(StringResources.StringTable.VG969pDU4y(139794));
        }

        /// <summary>
        /// Writes one sub-item row: three text cells followed by eight right-aligned amounts. It
        /// also adds this row's rounded values to the running totals.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static void Write(XmlElement f11, PDFGenerate s, DataView dv)
        {
            s.SetFont(StringResources.StringTable.VG969pDU4y(0), 9);
            s.AddToCell2(f11.GetAttribute(StringResources.StringTable.VG969pDU4y(6072)));
            s.AddToCell2_Left(f11.GetAttribute(StringResources.StringTable.VG969pDU4y(216)), 1, 1);
            s.AddToCell2(f11.GetAttribute(StringResources.StringTable.VG969pDU4y(236)));
            decimal number = 0;//数量
            decimal person = 0;
            decimal machine = 0;
            decimal fhtotal = 0;
            decimal heji = 0;
            decimal matername = 0;
            decimal mainSign = 0;
            decimal auxitem = 0;
            decimal Price = 0;
            // Empty attributes get the same fixed-string substitution as in Test007, and a
            // non-numeric value throws.
            number = Convert.ToDecimal(f11.GetAttribute(StringResources.StringTable.VG969pDU4y(252)) == "" ? StringResources.StringTable.VG969pDU4y(2130) : f11.GetAttribute(StringResources.StringTable.VG969pDU4y(252)));
            person = Convert.ToDecimal(f11.GetAttribute(StringResources.StringTable.VG969pDU4y(7544)) == "" ? StringResources.StringTable.VG969pDU4y(2130) : f11.GetAttribute(StringResources.StringTable.VG969pDU4y(7544)));
            machine = Convert.ToDecimal(f11.GetAttribute(StringResources.StringTable.VG969pDU4y(8670)) == "" ? StringResources.StringTable.VG969pDU4y(2130) : f11.GetAttribute(StringResources.StringTable.VG969pDU4y(8670)));
            matername = Convert.ToDecimal(f11.GetAttribute(StringResources.StringTable.VG969pDU4y(134624)) == "" ? StringResources.StringTable.VG969pDU4y(2130) : f11.GetAttribute(StringResources.StringTable.VG969pDU4y(134624)));
            mainSign = Convert.ToDecimal(f11.GetAttribute(StringResources.StringTable.VG969pDU4y(134614)) == "" ? StringResources.StringTable.VG969pDU4y(2130) : f11.GetAttribute(StringResources.StringTable.VG969pDU4y(134614)));
            auxitem = Convert.ToDecimal(f11.GetAttribute(StringResources.StringTable.VG969pDU4y(5462)) == "" ? StringResources.StringTable.VG969pDU4y(2130) : f11.GetAttribute(StringResources.StringTable.VG969pDU4y(5462)));
            Price = Convert.ToDecimal(f11.GetAttribute(StringResources.StringTable.VG969pDU4y(158802)) == "" ? StringResources.StringTable.VG969pDU4y(2130) : f11.GetAttribute(StringResources.StringTable.VG969pDU4y(158802)));
            // heji is the per-unit sum of all six components. The material-type columns later
            // reuse four of these six components without person and machine.
            heji = (person + machine + matername + mainSign + auxitem + Price);
            // Each matching node is priced from the lookup table: its quantity attribute times the
            // price from the first row that matches its code. If no row matches, the node adds
            // nothing.
            XmlNodeList nodeList = f11.SelectNodes(StringResources.StringTable.VG969pDU4y(239166));
            foreach (XmlNode n in nodeList)
            {
                XmlElement xe = (XmlElement)n;
                decimal temp_qty = 0;
                decimal temp_price = 0;
                string temp_Add1 = xe.GetAttribute(StringResources.StringTable.VG969pDU4y(5002));
                string temp_AddSb2 = xe.GetAttribute(StringResources.StringTable.VG969pDU4y(5036));
                temp_qty = Convert.ToDecimal(temp_AddSb2 == "" ? StringResources.StringTable.VG969pDU4y(2130) : temp_AddSb2);
                // Select runs on dv.Table, the view's underlying table, so any filter or sort on
                // the view is not applied.
                DataRow[] temp_tbR = dv.Table.Select(StringResources.StringTable.VG969pDU4y(4984) + temp_Add1 + StringResources.StringTable.VG969pDU4y(5016));
                if (temp_tbR.Length != 0)
                {
                    temp_price = Convert.ToDecimal(temp_tbR[0][StringResources.StringTable.VG969pDU4y(244)].ToString() == "" ? StringResources.StringTable.VG969pDU4y(2130) : temp_tbR[0][StringResources.StringTable.VG969pDU4y(244)].ToString());
                    // Each product is rounded with AwayFromZero before it is summed. For example,
                    // price 3.333 times quantity 3 gives 9.999, which becomes 10.00, and 2.345
                    // rounds to 2.35 rather than 2.34.
                    fhtotal += System.Math.Round(temp_price * temp_qty, 2, MidpointRounding.AwayFromZero);

                }
            }

            // This adds the same rounded heji * number that the fifth amount cell prints, so
            // fhtotalNow lines up with that column.
            fhtotalNow += System.Math.Round(heji * number, 2, MidpointRounding.AwayFromZero);
            // The cell order is quantity, fhtotal, fhtotal * number, heji, heji * number, person,
            // material-type and machine amounts. This order must stay in step with note1's
            // headings and the totals row.
            s.AddToCell2_Right(PDFGenerate.ConvertJE(number.ToString()), 1, 1);
            s.AddToCell2_Right(PDFGenerate.ConvertJE(System.Math.Round(fhtotal, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            s.AddToCell2_Right(PDFGenerate.ConvertJE(System.Math.Round(fhtotal * number, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            s.AddToCell2_Right(PDFGenerate.ConvertJE(System.Math.Round(heji, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            s.AddToCell2_Right(PDFGenerate.ConvertJE(System.Math.Round(heji * number, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            s.AddToCell2_Right(PDFGenerate.ConvertJE(System.Math.Round(person * number, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            s.AddToCell2_Right(PDFGenerate.ConvertJE(System.Math.Round((matername + mainSign + auxitem + Price) * number, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            s.AddToCell2_Right(PDFGenerate.ConvertJE(System.Math.Round(machine * number, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            // These mirror the last three printed cells exactly, using the same rounding, so the
            // totals row agrees with the printed rows.
            ZsjtotalNow += System.Math.Round(person * number, 2, MidpointRounding.AwayFromZero);
            GctotalNow += System.Math.Round((matername + mainSign + auxitem + Price) * number, 2, MidpointRounding.AwayFromZero);
            QytotalNow += System.Math.Round(machine * number, 2, MidpointRounding.AwayFromZero);



        }
    }
}
