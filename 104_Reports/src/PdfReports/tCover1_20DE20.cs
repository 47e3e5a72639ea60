/*
 * Draws a cover page straight onto the PDF writer's direct content at fixed coordinates, outside
 * the normal document flow. WriteCover adds a titled chapter, stores the project name from one XML
 * node in globalCache.strXMMC, and reads the bidder name and a date from a second node. The
 * project name is wrapped at 35 characters with an underline under each line. Every line before
 * the last pushes the fields below it down by 20 points. writeMultirow prints the bidder name in
 * chunks stacked upward from a given baseline.
 */
using System;
using System.Text;
using Alvorio.ZTB.Core;
using System.Xml;
using iTextSharp.text;
using iTextSharp.text.pdf;

    namespace PdfReports
{
     public class tCover1_20DE20
         {
         [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
         public static void WriteCover(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache)
        {
            Chapter c1 = pdfGenerate.CreateChapter(StringResources.StringTable.GetString(240786));
            pdfGenerate.AddInChapter(c1, true);

            // The first node is used without a null check, so it must exist. The second may be
            // missing, in which case the bidder name and date stay empty.
            XmlNode xmlNode = globalCache.ReadNode(StringResources.StringTable.GetString(137638));
            XmlElement nodeItem = (XmlElement)xmlNode;
            globalCache.strXMMC = nodeItem.GetAttribute(StringResources.StringTable.GetString(137714));
            XmlNode xmlvalues = globalCache.ReadNode(StringResources.StringTable.GetString(240810));
            nodeItem = (XmlElement)xmlvalues;
            string bidorgName = string.Empty;
            string bulletinTitle = string.Empty;
            
            if (nodeItem != null)
            {
                bidorgName = nodeItem.GetAttribute(StringResources.StringTable.GetString(155676));
                bulletinTitle = nodeItem.GetAttribute(StringResources.StringTable.GetString(137910));
            }

            if (bulletinTitle != "")
            {


                // The date is parsed with the current culture and reformatted with a pattern from
                // the string table, and an unparsable value is printed as stored. The catch can
                // read nodeItem again because a non-empty title means the node was found.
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
            // Every ShowTextAligned call must sit between BeginText and EndText. A font and size
            // set here hold for all later calls until the next SetFontAndSize.
            cb.BeginText();

            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 16);

            // Coordinates are PDF points from the bottom-left corner, so 800 is near the top edge.
            // The title is shifted 18 points right of centre.
            cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, StringResources.StringTable.GetString(240786), pdfGenerate.GetPageSize().Width / 2f + 18.0f, 800, 0);

            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 15);


            //换行
            string strTemp = globalCache.strXMMC;
            int num = 35;
            int offset = 0;
            // The line count is the ceiling of length over 35. An 80-character name gives 80/35 +
            // 1 = 3 lines of 35, 35 and 10 characters, while 70 gives exactly 2 full lines. An
            // empty name gives 0, and nothing is drawn.
            int count = (strTemp.Length % num == 0) ? strTemp.Length / num : strTemp.Length / num + 1;
            // Seventy underscores, twice the characters per line, drawn under each wrapped line.
            string underline = "".PadLeft(num * 2, '_');

            for (int i = 0; i < count; i++)
            {
                string line = "";

                if (i == count - 1)
                {
                    line = strTemp.Substring(i * num, (strTemp.Length % num) != 0 ? (strTemp.Length % num) : num);
                    // Only the last line's underline is wrapped in the two extra strings, and
                    // since this is the final pass the wrapped value is drawn once.
                    underline = StringResources.StringTable.GetString(362) + underline + StringResources.StringTable.GetString(374);
                }
                else
                {
                    line = strTemp.Substring(i * num, num);
                    // The 3-line example gives an offset of 40, moving every later field down 40
                    // points, while a one-line name leaves it at 0.
                    offset += 20;
                }

                cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, line, pdfGenerate.GetPageSize().Width / 2f, 762 - i * 25, 0);
                // Each underline sits 2 points below its text line, and successive lines step down
                // 25 points.
                cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, underline, pdfGenerate.GetPageSize().Width / 2f, 760 - i * 25, 0);
            }
           

        
            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 26);
            //g)	投标单位全称
            cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, StringResources.StringTable.GetString(11490), pdfGenerate.GetPageSize().Width /2f + 18.0f, 580 - offset, 0);

         
           
            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 15);
           
            //招标人
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, StringResources.StringTable.GetString(240882), 50.0f, pdfGenerate.GetPageSize().Height - 450 - offset, 0);
         

         
            // The bidder name wraps at 26 characters, starting at x 140 on the same baseline as
            // its label.
            writeMultirow(cb, bidorgName, 26, 140.0f, pdfGenerate.GetPageSize().Height - 450 - offset, 15);


            //时间
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, bulletinTitle, 50.0f, pdfGenerate.GetPageSize().Height - 570 - offset, 0);


            cb.SetFontAndSize(PDFGenerate.Instance.SetBaseFont(), 10);

            // Drawn 20 points below the bidder row and shifted down by the same offset.
            cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, StringResources.StringTable.GetString(954), pdfGenerate.GetPageSize().Width / 2f + 18.0f, pdfGenerate.GetPageSize().Height - 470 - offset, 0);
            cb.EndText();
            PDFGenerate.Instance.NewPage();
        }


         /// <summary>
         /// Cuts strTemp into chunks of num characters and draws the last chunk at y + 2, with each
         /// earlier chunk one lineheight higher. For example, 60 characters with num 26 gives
         /// chunks of 26, 26 and 8 at y + 32, y + 17 and y + 2, so long text grows upward. num must
         /// be positive, and an empty string draws nothing.
         /// </summary>
         [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
         public static void writeMultirow(PdfContentByte cb,string strTemp,int num,float x,float y,int lineheight)
        {
            int c = 0;

            c = (strTemp.Length % num == 0) ? strTemp.Length / num : strTemp.Length / num + 1;


            for (int i = 0; i < c; i++)
            {
                string temp = "";


                if (i == c - 1)
                {
                    // A remainder of 0 means the text divides evenly, so the last chunk takes a
                    // full num characters rather than none.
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
