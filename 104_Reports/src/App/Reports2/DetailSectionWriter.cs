/*
 * Builds one PDF section that lists line items from the cached template XML as an eight-column
 * table, followed by a grand total and a dated footer. WriteCsxm2_WH creates the section under
 * globalCache.chap and writes a title and a caption line. It then gets the table, with its header
 * row already in place, from CreateTable1Wh. GetChildNodeList flattens the selected XML subtree
 * into a list of item nodes, and the loop turns each item into one eight-cell row while summing
 * one amount attribute. The table goes into the section only after every row and the footer are
 * added, and the section then ends with NewSectionPage.
 */
using System;
using System.Collections;
using System.Data.SqlClient;
using System.Security.Cryptography;
using System.Xml;
using Alvorio.ZTB.Core;
using ElvaLio;

namespace App.Reports2
{
    /// <summary>
    /// 报表
    /// </summary>
    public class DetailSectionWriter
    {
        /// <summary>
        /// Sets the 9-point body font and creates an eight-column table with relative widths
        /// 1,3,4,2,2,2,2,2, so the third column is four times as wide as the first. The eight cells
        /// added here form the first row, which HeaderRows = 1 makes iTextSharp repeat on every
        /// page the table spans. Data rows must therefore come after this call.
        /// </summary>
        private static iTextSharp.text.pdf.PdfPTable CreateTable1Wh(PDFGenerate pdfGenerate)
        {
            pdfGenerate.SetFont(System.Text.Encoding.Default.GetString(new byte[] { 208, 161 , 206 , 162 , 229 , 188 , 160 , 228 , 189 , 147 , 199 , 186 , 208 , 181 , 45 , 71 , 66 , 50 , 51 , 49 , 50}), 9);
            float[] widths = { 1, 3, 4, 2, 2, 2, 2, 2 };
            iTextSharp.text.pdf.PdfPTable table = pdfGenerate.CreatePDFTable(8, widths);
            table.HeaderRows = 1;
            pdfGenerate.AddToCell2(System.Text.Encoding.Default.GetString(new byte[] { 210 , 198 , 211 , 212 , 208 , 200 , 215 , 218}));
            pdfGenerate.AddToCell2(System.Text.Encoding.Default.GetString(new byte[] { 210 , 198 , 211 , 212 , 195 , 251 , 215 , 214}));
            pdfGenerate.AddToCell2(System.Text.Encoding.Default.GetString(new byte[] { 195 , 200 , 211 , 197 , 183 , 182 , 206 , 187}));
            pdfGenerate.AddToCell2(System.Text.Encoding.Default.GetString(new byte[] { 210 , 198 , 211 , 212 , 181 , 165 , 206 , 187}));
            pdfGenerate.AddToCell2(System.Text.Encoding.Default.GetString(new byte[] { 181 , 165 , 188 , 219 , 206 , 187 , 214 , 195}));
            pdfGenerate.AddToCell2(System.Text.Encoding.Default.GetString(new byte[] { 181 , 165 , 188 , 219 , 187 , 225 , 189 , 250}));
            pdfGenerate.AddToCell2(System.Text.Encoding.Default.GetString(new byte[] { 200 , 203 , 189 , 219 , 187 , 225 , 189 , 250}));
            pdfGenerate.AddToCell2(System.Text.Encoding.Default.GetString(new byte[] { 177 , 184 , 215 , 164}));

            return table;
        }

        /// <summary>
        /// Both arguments are used without null checks, so globalCache must already hold the
        /// chapter, the template node lookup and the two strings shown in the caption.
        /// </summary>
        public static void WriteCsxm2_WH(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            iTextSharp.text.Section section = pdfGenerate.CreateSection(System.Text.Encoding.Default.GetString(new byte[] { 197 , 188 , 182 , 224 , 208 , 197 , 207 , 226}), 1, globalCache.chap);
            // Size 18 applies only to the title paragraph created next. The following call goes
            // back to 9 so the caption and the table use body size.
            pdfGenerate.SetFont(System.Text.Encoding.Default.GetString(new byte[] { 208 , 161 , 206 , 162 , 229 , 188 , 160 , 228 , 189 , 147 , 199 , 186 , 208 , 181 , 45 , 71 , 66 , 50 , 51 , 49 , 50}), 18, 1);

            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, System.Text.Encoding.Default.GetString(new byte[] { 197 , 188 , 182 , 224 , 208 , 197 , 207 , 226})), section);

            pdfGenerate.SetFont(System.Text.Encoding.Default.GetString(new byte[] { 208 , 161 , 206 , 162 , 229 , 188 , 160 , 228 , 189 , 147 , 199 , 186 , 208 , 181 , 45 , 71 , 66 , 50 , 51 , 49 , 50}), 9);

            // The caption is a phrase of fixed text followed by a chunk that puts the two
            // globalCache strings between separators. Both are added to the section as one
            // element.
            iTextSharp.text.Phrase phrase = pdfGenerate.CreatePhrase(System.Text.Encoding.Default.GetString(new byte[] { 199 , 235 , 188 , 236 , 178 , 233 , 182 , 193 , 179 , 206 , 179 , 218 , 180 , 250}) + System.Text.Encoding.Default.GetString(new byte[] { 161 , 165}) + System.Text.Encoding.Default.GetString(new byte[] { 206 , 198 , 212 , 215 , 178 , 237 , 181 , 181 , 180 , 250 , 186 , 197 , 163 , 186}));
            iTextSharp.text.Chunk chunkContent = pdfGenerate.CreateChunk(globalCache.strDwgcMC + System.Text.Encoding.Default.GetString(new byte[] { 161 , 165 , 161 , 189}) + globalCache.strDwgcBH + System.Text.Encoding.Default.GetString(new byte[] { 161 , 191}));
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase, chunkContent), section);

            iTextSharp.text.pdf.PdfPTable table = CreateTable1Wh(pdfGenerate);

            //选择节点
            XmlNode xmlNode_Temp = globalCache.ReadNode_Temp("/业务入口/招标公告");
            // If ReadNode_Temp returns null, GetChildNodeList fails on its first SelectNodes call.
            // An empty subtree just yields the header, a zero total row and the footer.
            ArrayList alChildNodes = new ArrayList();
            GetChildNodeList(alChildNodes, xmlNode_Temp);
            // totalBzj sums the same attribute that is printed in the seventh column, so the total
            // row lines up under it. index numbers the rows starting at 1.
            decimal totalBzj = 0;
            int index = 1;
            XmlNode tempNode = null;
            foreach (XmlNode xmlNode_Public in alChildNodes)
            {
                XmlNode newTempNode = null;
                // Picks the item's enclosing group. This is the grandparent when both parent and
                // grandparent carry the group element name, the parent when only the parent does,
                // and otherwise null.
                if (xmlNode_Public.ParentNode != null && xmlNode_Public.ParentNode.Name == System.Text.Encoding.Default.GetString(new byte[] { 203 , 251 , 202 , 211}))
                {
                    if (xmlNode_Public.ParentNode.ParentNode != null && xmlNode_Public.ParentNode.ParentNode.Name == System.Text.Encoding.Default.GetString(new byte[] { 203 , 251 , 202 , 211}))
                        newTempNode = xmlNode_Public.ParentNode.ParentNode;
                    else
                        newTempNode = xmlNode_Public.ParentNode;
                }
                else
                {
                    newTempNode = null;
                }   
                if (tempNode != newTempNode)
                {
                    tempNode = newTempNode;
                }
                // The cast holds for this list because name-test SelectNodes calls in
                // GetChildNodeList return only elements.
                System.Xml.XmlElement xmlElement_Public = (System.Xml.XmlElement)xmlNode_Public;

                decimal bzj;
                // Each pass adds exactly eight cells in header order. An extra or missing cell
                // would shift every following row.
                pdfGenerate.AddToCell2((index++).ToString());
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2_Left(xmlElement_Public.GetAttribute(System.Text.Encoding.Default.GetString(new byte[] { 187 , 239 , 179 , 199 , 195 , 251 , 179 , 198})), 1, 1);
                pdfGenerate.AddToCell2(xmlElement_Public.GetAttribute(System.Text.Encoding.Default.GetString(new byte[] { 180 , 243 , 208 , 180 , 180 , 250 , 187 , 251}) + System.Text.Encoding.Default.GetString(new byte[] { 201 , 224}) + System.Text.Encoding.Default.GetString(new byte[] { 204 , 246}) + System.Text.Encoding.Default.GetString(new byte[] { 201 , 237 , 215 , 164}) + System.Text.Encoding.Default.GetString(new byte[] { 184 , 211}) + System.Text.Encoding.Default.GetString(new byte[] { 204 , 232 , 191 , 213}) + System.Text.Encoding.Default.GetString(new byte[] { 199 , 233 , 201 , 234}) + System.Text.Encoding.Default.GetString(new byte[] { 203 , 179})));
                // An empty attribute is replaced by a fixed numeric string before
                // Convert.ToDecimal, which throws FormatException on an empty string. Non-numeric
                // text still throws and aborts the section.
                bzj = Convert.ToDecimal(xmlElement_Public.GetAttribute(System.Text.Encoding.Default.GetString(new byte[] { 211 , 229 , 203 , 227 , 177 , 163 , 214 , 164 , 189 , 240 , 181 , 165 , 206 , 187}) + System.Text.Encoding.Default.GetString(new byte[] { 161 , 162 , 207 , 208 , 183 , 197}) + System.Text.Encoding.Default.GetString(new byte[] { 182 , 234 , 179 , 228 , 181 , 165 , 206 , 187})) == "" ? System.Text.Encoding.Default.GetString(new byte[] { 48 , 46 , 48 }) : xmlElement_Public.GetAttribute(System.Text.Encoding.Default.GetString(new byte[] { 211 , 229 , 203 , 227 , 177 , 163 , 214 , 164 , 189 , 240 , 181 , 165 , 206 , 187}) + System.Text.Encoding.Default.GetString(new byte[] { 161 , 162 , 207 , 208 , 183 , 197}) + System.Text.Encoding.Default.GetString(new byte[] { 182 , 234 , 179 , 228 , 181 , 165 , 206 , 187})));
                // This sums a different attribute from the one held in bzj: the value printed
                // unrounded in the seventh column.
                totalBzj += Convert.ToDecimal(xmlElement_Public.GetAttribute(System.Text.Encoding.Default.GetString(new byte[] { 200 , 203 , 189 , 219 , 187 , 225 , 189 , 250 , 198 , 180 , 187 , 250}) + System.Text.Encoding.Default.GetString(new byte[] { 177 , 163 , 215 , 164 , 181 , 165 , 206 , 187}) + System.Text.Encoding.Default.GetString(new byte[] { 182 , 234 , 179 , 228 , 181 , 165 , 206 , 187})) == "" ? System.Text.Encoding.Default.GetString(new byte[] { 48 , 46 , 48 }) : xmlElement_Public.GetAttribute(System.Text.Encoding.Default.GetString(new byte[] { 200 , 203 , 189 , 219 , 187 , 225 , 189 , 250 , 198 , 180 , 187 , 250}) + System.Text.Encoding.Default.GetString(new byte[] { 177 , 163 , 215 , 164 , 181 , 165 , 206 , 187}) + System.Text.Encoding.Default.GetString(new byte[] { 182 , 234 , 179 , 228 , 181 , 165 , 206 , 187})));

                // bzj is rounded to three places with halves going away from zero before ConvertJE
                // formats it. For example, 2.3455 becomes 2.346.
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(bzj, 3, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement_Public.GetAttribute(System.Text.Encoding.Default.GetString(new byte[] { 198 , 180 , 187 , 250}) + System.Text.Encoding.Default.GetString(new byte[] { 177 , 163 , 214 , 164}) + System.Text.Encoding.Default.GetString(new byte[] { 181 , 165 , 206 , 187}))), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement_Public.GetAttribute(System.Text.Encoding.Default.GetString(new byte[] { 200 , 203 , 189 , 219 , 187 , 225 , 189 , 250 , 198 , 180 , 187 , 250}) + System.Text.Encoding.Default.GetString(new byte[] { 177 , 163 , 215 , 164 , 181 , 165 , 206 , 187}) + System.Text.Encoding.Default.GetString(new byte[] { 182 , 234 , 179 , 228 , 181 , 165 , 206 , 187}))), 1, 1);
                pdfGenerate.AddToCell2_Left(xmlElement_Public.GetAttribute(System.Text.Encoding.Default.GetString(new byte[] { 199 , 233 , 201 , 234 , 182 , 212 , 180 , 249 , 205 , 216 , 208 , 197 , 208 , 197 , 207 , 226})), 1, 1); 
            }
            // The total row is a label spanning six columns, then the total in column seven
            // rounded to two places (10.125 becomes 10.13), then an empty last cell.
            pdfGenerate.AddToCell2(System.Text.Encoding.Default.GetString(new byte[] { 186 , 207 , 188 , 198}), 1, 6);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(totalBzj, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2_Right("", 1, 1);

            // The borderless footer pairs an empty first cell with a left-aligned cell spanning
            // the remaining seven columns. This happens once for the fixed text and once for the
            // date.
            pdfGenerate.AddToCell2_NoBoard("");
            pdfGenerate.AddToCell2_NoBoard_Left(System.Text.Encoding.Default.GetString(new byte[] { 212 , 218 , 179 , 214 , 181 , 165 , 206 , 187 , 161 , 207 , 208 , 215 , 200 , 203 , 188 , 254 , 208 , 250 , 163 , 186}), 1, 7);
            // The date is taken at render time and uses the current culture's long date pattern.
            string time = string.Format(DateTime.Now.ToLongDateString());
            pdfGenerate.AddToCell2_NoBoard("");
            pdfGenerate.AddToCell2_NoBoard_Left(time, 1, 7);

            pdfGenerate.AddInSection(table, section);
            pdfGenerate.NewSectionPage(section);
        }

        /// 递归获取树结构中的所有叶子节点
        private static void GetChildNodeList(ArrayList arrayList, XmlNode xmlNode)
        {
            // Groups are recursed into before the node's own items are collected, so nested items
            // come before direct ones. A node with a direct item b and a group holding item a
            // yields [a, b] whatever the document order. Children with other names are ignored.
            foreach (XmlNode xmlNode_Public in xmlNode.SelectNodes(System.Text.Encoding.Default.GetString(new byte[] { 203 , 251 , 202 , 211})))
            {
                GetChildNodeList(arrayList, xmlNode_Public);
            }

            // Items are appended to the shared list in document order, as SelectNodes returns
            // them.
            foreach (XmlNode xmlNode_Public in xmlNode.SelectNodes(System.Text.Encoding.Default.GetString(new byte[] { 212 , 216})))
            {
                arrayList.Add(xmlNode_Public);
            }
        }
    }
}
