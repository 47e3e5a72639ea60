/*
 * Builds a summary PDF section in a four-column table. For every sheet node in the cached template
 * document it prints the sheet's own row, one row per child item and a subtotal row, then a grand
 * total and a dated footer. WriteQtxm_WH creates the section under globalCache.chap, writes the
 * title and caption, and gets the table with its header row from CreateTable1Wh. Subtotals sum one
 * amount attribute of each child, skipping children of one type value, and feed the grand total.
 * The finished table goes into the section, which then ends with a new page.
 */
using System;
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
    public class SummarySectionWriter
    {
        /// <summary>
        /// Sets the 9-point body font and creates a four-column table with relative widths 1,4,2,2.
        /// The four header cells form the first row, which HeaderRows = 1 repeats on each page.
        /// </summary>
        private static iTextSharp.text.pdf.PdfPTable CreateTable1Wh(PDFGenerate pdfGenerate)
        {
            pdfGenerate.SetFont(System.Text.Encoding.Default.GetString(new byte[] { 208 , 161 , 206 , 162 , 229 , 188 , 160 , 228 , 189 , 147 , 199 , 186 , 208 , 181 , 45 , 71 , 66 , 50 , 51 , 49 , 50}), 9);
            float[] widths = { 1, 4, 2, 2 };
            iTextSharp.text.pdf.PdfPTable table = pdfGenerate.CreatePDFTable(4, widths);
            table.HeaderRows = 1;
            pdfGenerate.AddToCell2(System.Text.Encoding.Default.GetString(new byte[] { 210 , 198 , 211 , 212 , 208 , 200 , 215 , 218}));
            pdfGenerate.AddToCell2(System.Text.Encoding.Default.GetString(new byte[] { 195 , 200 , 211 , 197 , 183 , 182 , 206 , 187}));
            pdfGenerate.AddToCell2(System.Text.Encoding.Default.GetString(new byte[] { 210 , 198 , 211 , 212 , 208 , 168 , 206 , 170}));
            pdfGenerate.AddToCell2(System.Text.Encoding.Default.GetString(new byte[] { 177 , 184 , 215 , 164}));
            return table;
        }

        //汇总表
        public static void WriteQtxm_WH(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {

            // The section and its title paragraph share the same text. Size 18 is set between them
            // only for the title and is reset to 9 afterwards.
            iTextSharp.text.Section section = pdfGenerate.CreateSection(System.Text.Encoding.Default.GetString(new byte[] { 198 , 228 , 196 , 203 , 208 , 197 , 207 , 226}), 1, globalCache.chap);
            pdfGenerate.SetFont(System.Text.Encoding.Default.GetString(new byte[] { 208 , 161 , 206 , 162 , 229 , 188 , 160 , 228 , 189 , 147 , 199 , 186 , 208 , 181 , 45 , 71 , 66 , 50 , 51 , 49 , 50}), 18, 1);

            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, System.Text.Encoding.Default.GetString(new byte[] { 198 , 228 , 196 , 203 , 208 , 197 , 207 , 226})), section);

            pdfGenerate.SetFont(System.Text.Encoding.Default.GetString(new byte[] { 208 , 161 , 206 , 162 , 229 , 188 , 160 , 228 , 189 , 147 , 199 , 186 , 208 , 181 , 45 , 71 , 66 , 50 , 51 , 49 , 50}), 9);

            // The caption uses the same fixed text and globalCache strings as the detail section's
            // caption.
            iTextSharp.text.Phrase phrase = pdfGenerate.CreatePhrase(System.Text.Encoding.Default.GetString(new byte[] { 199 , 235 , 188 , 236 , 178 , 233 , 182 , 193 , 179 , 206 , 179 , 218 , 180 , 250}) + System.Text.Encoding.Default.GetString(new byte[] { 161 , 165}) + System.Text.Encoding.Default.GetString(new byte[] { 206 , 198 , 212 , 215 , 178 , 237 , 181 , 181 , 180 , 250 , 186 , 197 , 163 , 186}));
            iTextSharp.text.Chunk chunkContent = pdfGenerate.CreateChunk(globalCache.strDwgcMC + System.Text.Encoding.Default.GetString(new byte[] { 161 , 165 , 161 , 189}) + globalCache.strDwgcBH + System.Text.Encoding.Default.GetString(new byte[] { 161 , 191}));
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase, chunkContent), section);

            iTextSharp.text.pdf.PdfPTable table = CreateTable1Wh(pdfGenerate);

            #region 基础页面

            // The XPath is evaluated with the document node as context, and each match is treated
            // as a sheet. With no matches, only the header, a zero total row and the footer are
            // printed.
            XmlNodeList xnl = globalCache.doc_temp.SelectNodes(System.Text.Encoding.Default.GetString(new byte[] { 207 , 196 , 202 , 147 , 207 , 234 , 195 , 243 }));
            decimal totalFinal = 0;
            for (int i = 0; i < xnl.Count; i++)
            {
                // Each sheet first gets a four-cell row: an attribute, a left-aligned attribute,
                // an empty amount cell and a left-aligned note attribute.
                XmlNode sheetNode = xnl[i];
                System.Xml.XmlElement xmlElement_Public = (System.Xml.XmlElement)sheetNode;

                pdfGenerate.AddToCell2(xmlElement_Public.GetAttribute(System.Text.Encoding.Default.GetString(new byte[] { 208 , 197 , 207 , 226 , 177 , 224 , 186 , 197}))); 
                pdfGenerate.AddToCell2_Left(xmlElement_Public.GetAttribute(System.Text.Encoding.Default.GetString(new byte[] { 187 , 239 , 179 , 199 , 195 , 251 , 179 , 198})), 1, 1);        
                pdfGenerate.AddToCell2(""); 
                pdfGenerate.AddToCell2_Left(xmlElement_Public.GetAttribute(System.Text.Encoding.Default.GetString(new byte[] { 199 , 233 , 201 , 234 , 182 , 212 , 180 , 249 , 205 , 216 , 208 , 197 , 208 , 197 , 207 , 226})), 1, 1);

                decimal sheetTotal = 0;

                #region 基础价格
                // Using XmlElement as the loop type casts every child. A sheet must hold only
                // element children, because a text or comment child throws InvalidCastException.
                foreach (XmlElement xmlNode_Public in sheetNode)
                {
                    // A child whose type attribute equals the fixed value is left out of
                    // sheetTotal, but its row is still printed below.
                    if (xmlNode_Public.GetAttribute(System.Text.Encoding.Default.GetString(new byte[] { 208 , 210 , 208 , 205 , 181 , 165 , 206 , 187 , 177 , 224 , 186 , 197})) != System.Text.Encoding.Default.GetString(new byte[] { 198 , 228 , 196 , 203 , 187 , 219 , 188 , 198 }) && xmlNode_Public.GetAttribute(System.Text.Encoding.Default.GetString(new byte[] { 208 , 210 , 208 , 205 , 181 , 165 , 206 , 187 , 177 , 224 , 186 , 197})) != System.Text.Encoding.Default.GetString(new byte[] { 198 , 228 , 196 , 203 , 187 , 219 , 188 , 198 }) && xmlNode_Public.GetAttribute(System.Text.Encoding.Default.GetString(new byte[] { 208 , 210 , 208 , 205 , 181 , 165 , 206 , 187 , 177 , 224 , 186 , 197})) != System.Text.Encoding.Default.GetString(new byte[] { 198 , 228 , 196 , 203 , 187 , 219 , 188 , 198 }))
                    {
                        // An empty amount is swapped for a fixed numeric string because
                        // Convert.ToDecimal throws FormatException on empty input. Non-numeric
                        // text still throws.
                        sheetTotal += Convert.ToDecimal(xmlNode_Public.GetAttribute(System.Text.Encoding.Default.GetString(new byte[] { 200 , 203 , 189 , 219 , 187 , 225 , 189 , 250 , 198 , 180 , 187 , 250}) + System.Text.Encoding.Default.GetString(new byte[] { 177 , 163 , 215 , 164 , 181 , 165 , 206 , 187}) + System.Text.Encoding.Default.GetString(new byte[] { 182 , 234 , 179 , 228 , 181 , 165 , 206 , 187})) == "" ? System.Text.Encoding.Default.GetString(new byte[] { 48 , 46 , 48 }) : xmlNode_Public.GetAttribute(System.Text.Encoding.Default.GetString(new byte[] { 200 , 203 , 189 , 219 , 187 , 225 , 189 , 250 , 198 , 180 , 187 , 250}) + System.Text.Encoding.Default.GetString(new byte[] { 177 , 163 , 215 , 164 , 181 , 165 , 206 , 187}) + System.Text.Encoding.Default.GetString(new byte[] { 182 , 234 , 179 , 228 , 181 , 165 , 206 , 187}))); 
                    }
                    // Each child row is four cells. Its amount is printed as stored through
                    // ConvertJE, and only the subtotal gets rounded.
                    pdfGenerate.AddToCell2(xmlNode_Public.GetAttribute(System.Text.Encoding.Default.GetString(new byte[] { 208 , 197 , 207 , 226 , 177 , 224 , 186 , 197}))); 
                    pdfGenerate.AddToCell2_Left(xmlNode_Public.GetAttribute(System.Text.Encoding.Default.GetString(new byte[] { 187 , 239 , 179 , 199 , 195 , 251 , 179 , 198})), 1, 1);    
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlNode_Public.GetAttribute(System.Text.Encoding.Default.GetString(new byte[] { 200 , 203 , 189 , 219 , 187 , 225 , 189 , 250 , 198 , 180 , 187 , 250}) + System.Text.Encoding.Default.GetString(new byte[] { 177 , 163 , 215 , 164 , 181 , 165 , 206 , 187}) + System.Text.Encoding.Default.GetString(new byte[] { 182 , 234 , 179 , 228 , 181 , 165 , 206 , 187}))), 1, 1); 
                    pdfGenerate.AddToCell2_Left(xmlNode_Public.GetAttribute(System.Text.Encoding.Default.GetString(new byte[] { 199 , 233 , 201 , 234 , 182 , 212 , 180 , 249 , 205 , 216 , 208 , 197 , 208 , 197 , 207 , 226})), 1, 1);
                }
                #endregion

                // Only these two type values add a note cell. For any other value an empty cell
                // keeps the row four cells wide.
                if (xmlElement_Public.GetAttribute(System.Text.Encoding.Default.GetString(new byte[] { 208 , 210 , 208 , 205 , 181 , 165 , 206 , 187 , 177 , 224 , 186 , 197})) == System.Text.Encoding.Default.GetString(new byte[] { 48 , 46 , 48 })) 
                    pdfGenerate.AddToCell2(System.Text.Encoding.Default.GetString(new byte[] { 187 , 239 , 179 , 199 , 178 , 218 , 204 , 237 , 179 , 228 , 200 , 235 , 214 , 216 , 208 , 197 , 208 , 197 , 207 , 226})); 
                else if (xmlElement_Public.GetAttribute(System.Text.Encoding.Default.GetString(new byte[] { 208 , 210 , 208 , 205 , 181 , 165 , 206 , 187 , 177 , 224 , 186 , 197})) == System.Text.Encoding.Default.GetString(new byte[] { 187 , 219}))
                    pdfGenerate.AddToCell2(System.Text.Encoding.Default.GetString(new byte[] { 187 , 239 , 179 , 199 , 178 , 218 , 204 , 237 , 179 , 228 , 200 , 235 , 214 , 216 , 208 , 197 , 203 , 243 , 177 , 224})); 
                else
                    pdfGenerate.AddToCell2("");
                // The subtotal row is the note cell chosen above, a label, the sheet total rounded
                // to two places away from zero (3.455 becomes 3.46) and an empty cell.
                pdfGenerate.AddToCell2(System.Text.Encoding.Default.GetString(new byte[] { 187 , 225 , 214 , 247 , 181 , 165 , 206 , 187})); 
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(sheetTotal, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                pdfGenerate.AddToCell2("");

                // totalFinal adds the unrounded subtotals, so the printed total can differ from
                // the sum of the printed subtotals. Two subtotals of 1.005 each print as 1.01, yet
                // the total prints as 2.01.
                totalFinal += sheetTotal; 
            }

            // The grand total row is an empty cell, a label, the rounded total and an empty note
            // cell, which keeps it four cells wide.
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2(System.Text.Encoding.Default.GetString(new byte[] { 186 , 207 , 188 , 198}));
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(totalFinal, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2(""); 

            // The borderless footer pairs an empty cell with a left-aligned cell spanning the
            // other three columns. This happens first for the fixed text, then for the render-time
            // date in the current culture's long format.
            pdfGenerate.AddToCell2_NoBoard(""); 
            pdfGenerate.AddToCell2_NoBoard_Left(System.Text.Encoding.Default.GetString(new byte[] { 212 , 218 , 179 , 214 , 181 , 165 , 206 , 187 , 161 , 207 , 208 , 215 , 200 , 203 , 188 , 254 , 208 , 250 , 163 , 186}), 1, 3);
            string time = string.Format(DateTime.Now.ToLongDateString()); 
            pdfGenerate.AddToCell2_NoBoard(""); 
            pdfGenerate.AddToCell2_NoBoard_Left(time, 1, 3);
            #endregion

            // The table joins the section only after all rows are in, and the section then ends
            // with a new page.
            pdfGenerate.AddInSection(table, section);
            pdfGenerate.NewSectionPage(section);
        }
    }
}
