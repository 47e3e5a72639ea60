/*
 * Draws a cover page of labelled fields onto the PDF writer's direct content, at heights measured
 * down from the page top. WriteCover adds a titled chapter, stores the project name from one XML
 * node in globalCache.strXMMC, and reads an address, an amount, the bidder name, tsbfile, a phone
 * value and a date from a second node. Each value is printed beside its label through
 * WriteMultirow, which stacks wrapped chunks upward from the label's baseline. Values over a
 * length threshold switch to 10-point text with more characters per line. The amount is also
 * converted through PDFCommon.MoneyChange.
 */
using System;
using System.Text;
using Alvorio.ZTB.Core;
using System.Xml;
using iTextSharp.text;
using iTextSharp.text.pdf;

    namespace PdfReports
{
     public class tCover_20DE20
         {
         [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
         public static void WriteCover(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache)
        {
            // str receives the attribute printed after the contact-phone label, and it stays empty
            // when the second node is missing.
            string str = string.Empty;


            Chapter c1 = pdfGenerate.CreateChapter(StringResources.StringTable.GetString(241004));
            pdfGenerate.AddInChapter(c1, true);

            // The first node is used without a null check and must exist. When the second node is
            // absent every value read from it stays empty, and WriteMultirow then prints nothing
            // for those fields.
            XmlNode xmlNode = globalCache.ReadNode(StringResources.StringTable.GetString(137638));
            XmlElement nodeItem = (XmlElement)xmlNode;
            globalCache.strXMMC = nodeItem.GetAttribute(StringResources.StringTable.GetString(137714));
            XmlNode xmlvalues = globalCache.ReadNode(StringResources.StringTable.GetString(240810));
            nodeItem = (XmlElement)xmlvalues;
            string bidorgName = string.Empty;
            string buildAddress = string.Empty;
            string bulletinTitle = string.Empty;
            string tsbfile = string.Empty;
            string strzbMoney = string.Empty;
           
            
            if (nodeItem!=null)
            {
                 strzbMoney = nodeItem.GetAttribute(StringResources.StringTable.GetString(188414));
                bidorgName = nodeItem.GetAttribute(StringResources.StringTable.GetString(155676));
                buildAddress = nodeItem.GetAttribute(StringResources.StringTable.GetString(137802));
                bulletinTitle = nodeItem.GetAttribute(StringResources.StringTable.GetString(137910));
                tsbfile = nodeItem.GetAttribute(StringResources.StringTable.GetString(156014));
                str = nodeItem.GetAttribute(StringResources.StringTable.GetString(137890));
            }
            
            if (bulletinTitle != "")
            {


                // Parsed with the current culture and reformatted, and an unparsable value is
                // printed as stored. The catch can read nodeItem again because a non-empty title
                // means the node was found.
                try
                {
                    bulletinTitle = Convert.ToDateTime(bulletinTitle).ToString(StringResources.StringTable.GetString(1468));
                }
                catch
                {
                    bulletinTitle = nodeItem.GetAttribute(StringResources.StringTable.GetString(137910));
                }
            }
            else
                bulletinTitle = StringResources.StringTable.GetString(138294);



          


            PdfContentByte cb = pdfGenerate.Pdfwriter.DirectContent;
            // Each SetFontAndSize holds until the next one, so the size is reset to 15 after every
            // field that may have switched to 10.
            cb.BeginText();

            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 16);

            // Later heights are subtracted from the page height, so each field sits a fixed
            // distance from the top; the title uses a fixed 810.
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, StringResources.StringTable.GetString(241004), pdfGenerate.GetPageSize().Width / 2f-70, 810, 0);

            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 26);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, StringResources.StringTable.GetString(241028), pdfGenerate.GetPageSize().Width / 2f - 50, pdfGenerate.GetPageSize().Height - 57, 0);

       
            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 15);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, StringResources.StringTable.GetString(241052), 50.0f, pdfGenerate.GetPageSize().Height-150, 0);
            string strTemp = buildAddress; 

            // Values over 150 characters use 10-point text, 35 characters a line and 10 points
            // between lines; shorter ones use 25 characters and 15 points. A 160-character address
            // gives 160/35 + 1 = 5 lines with the top at the baseline + 42. A 100-character
            // address gives exactly 4 full lines with the top at + 47.
            if (strTemp.Length > 150)
            {
                cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 10);

                WriteMultirow(cb, strTemp, 35, 130.0f, pdfGenerate.GetPageSize().Height - 150, 10);
            }
            else
            {
                WriteMultirow(cb, strTemp, 25, 130.0f, pdfGenerate.GetPageSize().Height - 150, 15);
            }

           
            // The size is reset after the address in case it switched to 10, and strTemp is reused
            // for the project name.
            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 15);
            strTemp = globalCache.strXMMC;
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, StringResources.StringTable.GetString(11508), 50.0f, pdfGenerate.GetPageSize().Height-250, 0);

            // The project name uses the same threshold and wrapping as the address, drawn 100
            // points lower.
            if (strTemp.Length > 150)
            {
                cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 10);
                WriteMultirow(cb, strTemp, 35, 130.0f, pdfGenerate.GetPageSize().Height - 250, 10);
            }
            else
            {
                WriteMultirow(cb, strTemp, 25, 130.0f, pdfGenerate.GetPageSize().Height - 250, 15);
            }


            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 15);
            //项目编号
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, StringResources.StringTable.GetString(10892), 50.0f, pdfGenerate.GetPageSize().Height-280, 0);
            // The amount attribute is printed raw beside this label at x 173, then printed again,
            // converted, beside the next label.
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, strzbMoney, 173f, pdfGenerate.GetPageSize().Height-280, 0);

            //投标限价
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, StringResources.StringTable.GetString(11008), 50.0f, pdfGenerate.GetPageSize().Height - 322, 0);
            //投标保证金转换大写 

            if (!string.IsNullOrEmpty(strzbMoney))
                strTemp = PDFCommon.MoneyChange(Convert.ToDecimal(strzbMoney));
            else
                strTemp = "";
            // The converted text has a lower threshold of 44 characters, wrapping at 30 in 10
            // points or at 22 in 15 points. Its baseline is passed 2 points above the label's.
            if (strTemp.Length > 44)
            {
                cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 10);
                WriteMultirow(cb, strTemp, 30, 173f, pdfGenerate.GetPageSize().Height - 320, 10);
            }
            else
            {
                WriteMultirow(cb, strTemp, 22, 173f, pdfGenerate.GetPageSize().Height - 320, 15);
            }

            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 15);
            //招标人
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, StringResources.StringTable.GetString(240882), 50.0f, pdfGenerate.GetPageSize().Height-440, 0);
            strTemp = bidorgName;


            // The bidder name, tsbfile and phone values share a threshold of 154 characters,
            // wrapping at 30 characters in 10 points above it and at 22 in 15 points otherwise.
            if (strTemp.Length > 154)
            {
                cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 10);
                WriteMultirow(cb, strTemp, 30, 173f, pdfGenerate.GetPageSize().Height - 440, 10);
            }
            else
            {
                WriteMultirow(cb, strTemp, 22, 173f, pdfGenerate.GetPageSize().Height - 440, 15);

            }
          

            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 15);
            //地址
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, StringResources.StringTable.GetString(6702), 50.0f, pdfGenerate.GetPageSize().Height - 540, 0);


            // This label sits 20 points under the address label, and the tsbfile value is written
            // on this lower line.
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, StringResources.StringTable.GetString(241174), 50.0f, pdfGenerate.GetPageSize().Height - 560, 0);

            strTemp = tsbfile;
            if (strTemp.Length > 154)
            {
                cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 10);
                WriteMultirow(cb, strTemp, 30, 173f, pdfGenerate.GetPageSize().Height - 560, 10);
            }
            else
            {

                WriteMultirow(cb, strTemp, 22, 173f, pdfGenerate.GetPageSize().Height - 560, 15);
            }
            

            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 15);


            //联系电话
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, StringResources.StringTable.GetString(241292), 50.0f, pdfGenerate.GetPageSize().Height - 680, 0);
            strTemp = str;

            if (strTemp.Length > 154)
            {
                cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 10);
                WriteMultirow(cb, strTemp, 30, 173f, pdfGenerate.GetPageSize().Height - 680, 10);
            }
            else
            {

                WriteMultirow(cb, strTemp, 22, 173f, pdfGenerate.GetPageSize().Height - 680, 15);
            }
           
            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 15);

            // The date line joins a fixed prefix with the formatted or fallback date chosen above.
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, StringResources.StringTable.GetString(138790) + bulletinTitle, 50.0f, pdfGenerate.GetPageSize().Height - 800, 0);



            cb.SetFontAndSize(PDFGenerate.Instance.SetBaseFont(), 10);
            // Each 10-point string sits 12 points below a value row: -452 under the bidder at
            // -440, -572 under tsbfile at -560, and -692 under the phone value at -680.
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, StringResources.StringTable.GetString(954), pdfGenerate.GetPageSize().Width / 2f-20, pdfGenerate.GetPageSize().Height - 452, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, StringResources.StringTable.GetString(138362), pdfGenerate.GetPageSize().Width / 2f - 20, pdfGenerate.GetPageSize().Height - 572, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, StringResources.StringTable.GetString(138380), pdfGenerate.GetPageSize().Width / 2f-20, pdfGenerate.GetPageSize().Height - 692, 0);
            cb.EndText();
            PDFGenerate.Instance.NewPage();
        }

        /// <summary>
        /// Cuts strTemp into ceiling(length / num) chunks and draws the last at y + 2, with each
        /// earlier chunk one lineheight higher, so wrapped text rises above the baseline. For
        /// example, 50 characters with num 22 gives chunks of 22, 22 and 6 at y + 32, y + 17 and y
        /// + 2. num must be positive and strTemp non-null, and an empty string draws nothing.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void WriteMultirow(PdfContentByte cb, string strTemp, int num, float x, float y, int lineheight)
        {
            int c = 0;

            c = (strTemp.Length % num == 0) ? strTemp.Length / num : strTemp.Length / num + 1;


            for (int i = 0; i < c; i++)
            {
                string temp = "";


                if (i == c - 1)
                {
                    // When the length divides evenly the remainder is 0, so the last chunk takes a
                    // full num characters instead of none.
                    temp = strTemp.Substring(i * num, (strTemp.Length % num) != 0 ? (strTemp.Length % num) : num);


                }
                else
                {
                    temp = strTemp.Substring(i * num, num);
                }

                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, temp, x, y + 2 + lineheight * (c - i - 1), 0);

            }
        }

    }
}
