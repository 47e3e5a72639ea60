/*
 * Stamps a repeated watermark over every page of a PDF and writes the result to a new file, using
 * either an image or a line of text. Each method opens a reader on the source, a stream on the
 * output and a stamper joining the two. It tiles the mark across each page's over-content in a
 * grid of columns and rows, with a shared graphics state that sets the fill opacity. Both methods
 * close the stamper, the reader and the stream in a finally block.
 */
using System;
using System.IO;
using iTextSharp.text.pdf;
using iTextSharp.text;
using Color = iTextSharp.text.BaseColor;

namespace TorveRex.Bizlogic.Helper
{
    public class WatermarkHelper
    {
        public static void  InsertImageWatermark(string sourcePdfPath,string outputPdfPath,string ImagePath,int Rotation=45, float Opacity = 0.3f)
        {
            PdfReader reader = new PdfReader(sourcePdfPath);
            FileStream outFile = new FileStream(outputPdfPath, FileMode.Create);
            PdfStamper stamp = new PdfStamper(reader,outFile);

            try
            {
                //重复使用的PdfGState
                int totalPages = reader.NumberOfPages;
                // The size of page 1 is used for every page, so all pages get the same grid.
                Rectangle psize = reader.GetPageSize(1);
                float width = psize.Width;
                float height = psize.Height;

                PdfContentByte cb;
                PdfGState gs = new PdfGState();
                gs.FillOpacity = Opacity;
                Image img = Image.GetInstance(ImagePath);
                img.RotationDegrees =(float) Rotation;
                float btm_mrg = 100F;
                float rgt_mrg = 100;
                
                float mrg_2_img_wth = img.Width;
                float img_hgt = img.Height;
                // For a 90-degree turn the footprint swaps width and height; any rotation other
                // than 90 or 45 keeps the unrotated size.
                if (Rotation == 90)
                {
                    mrg_2_img_wth = img.Height;
                    img_hgt = img.Width;
                }
                else if (Rotation == 45)
                {
                    // For 45 degrees, the diagonal is used as both the width and the height of the
                    // footprint. For example, a 300x400 image gives 500, and the gaps between
                    // tiles shrink to 10.
                    mrg_2_img_wth = img_hgt = (float)Math.Sqrt((double)(mrg_2_img_wth * mrg_2_img_wth + img_hgt * img_hgt));
                    btm_mrg = 10;
                    rgt_mrg = 10;
                }

                for (int pageIndex = 1; pageIndex <= totalPages; pageIndex++)
                {
                  
                   
                    cb = stamp.GetOverContent(pageIndex);
                    cb.SetGState(gs);
                    float left_mrg = 30;
                    
                    if (mrg_2_img_wth > width){
                        // An image wider than the page gets a negative left offset, which centres
                        // its single column. For example, a page 600 wide and an image 800 wide
                        // give -100.
                        left_mrg = (width - mrg_2_img_wth) / 2;
                    }


                    float top_mrg = height - img_hgt - 30;
                   
                    if (top_mrg < 0){
                        top_mrg = (height - img_hgt) / 2;
                    }

                   
                    // Columns step right by the tile width plus the gap until they pass the page
                    // width. Rows step down from near the top until they drop below minus one tile
                    // height, so partly visible tiles at the bottom are still drawn.
                    for (float dx = left_mrg; dx < width; dx = dx + mrg_2_img_wth + rgt_mrg)
                 {
                        for (float dy = top_mrg ; dy >= -1 * img_hgt; dy = dy - img_hgt - btm_mrg)
                        {
                            img.SetAbsolutePosition(dx, dy);
                            cb.AddImage(img);
                        }
                    }
                }
            }
            finally
            {
                // The stamper is closed first so it writes the output before the reader and stream
                // close; any exception in the try block propagates and the output is still closed.
                if (stamp != null)
                    stamp.Close();
                if (reader != null)
                    reader.Close();
                // CanRead is false once the stream has been closed, so this check avoids closing
                // it a second time.
                if (outFile.CanRead)
                    outFile.Close();
            }
         }

        /// <summary>
        /// 创建中文文本文件的水印
        /// </summary>
        public static void InsertTxtWatermark(string sourcePdfPath,
            string outputPdfPath,
            string text, 
            int ColorfillInt,
            int FontSizePixel = 40,
            int Rotation = 45,
            float Opacity = 0.3f)
        {
            PdfReader reader = new PdfReader(sourcePdfPath);
            FileStream outFile = new FileStream(outputPdfPath,FileMode.Create);
            PdfStamper stamp = new PdfStamper(reader, outFile);
           
            try
            {
                int totalPages = reader.NumberOfPages;

                // The Identity-H encoding maps text to glyphs by Unicode, which lets the system
                // font render non-Latin characters.
                BaseFont font2 = BaseFont.CreateFont(Environment.GetEnvironmentVariable("SYSTEMROOT") + "/fonts/msyh.ttf", "Identity-H", false);


                PdfGState gs2 = new PdfGState();
                // The text footprint is estimated as one font size per character. At 45 degrees,
                // the integer expression keeps three quarters of that estimate. For example, 5
                // characters at size 40 give 200, then 150, and with the left gap of 100 the
                // horizontal step becomes 250.
                float mrg_2_txt_wth = text.Length * FontSizePixel;
                float txt_hgt = FontSizePixel;
                float left_mrg= 150;
                float btm_mrg= 200;
                if (Rotation != 45)
                {

                     if (Rotation == 90)
                    {
                        mrg_2_txt_wth = FontSizePixel;
                        // At 90 degrees the text runs vertically, so the estimate becomes one font
                        // size wide and one font size per character tall. The row gap is set to
                        // that height plus 100.
                        txt_hgt = text.Length * FontSizePixel;
                        left_mrg = 100;
                        btm_mrg = txt_hgt + 100;
                    }  
                }
                else
                {
                    left_mrg = 100;
                    mrg_2_txt_wth = text.Length * FontSizePixel * 3 / 4;
                }

                 // From here on, these values are the full horizontal step and the full vertical
                 // span of a tile, gaps included.
                 mrg_2_txt_wth += left_mrg;
                 txt_hgt += btm_mrg;


                for (int pageIndex = 1; pageIndex <= totalPages; pageIndex++)
                {
                    Rectangle psize = reader.GetPageSize(pageIndex);
                    float width = psize.Width;
                    float height = psize.Height;
                    PdfContentByte cb = stamp.GetOverContent(pageIndex);
                    gs2.FillOpacity = Opacity;
                    cb.SetGState(gs2);
                    cb.SetGrayFill(0.9F);
                    cb.BeginText();
                    // The colour is built from the packed integer the caller passes in.
                    Color colorfill = new Color(ColorfillInt);
                    cb.SetColorFill(colorfill);
                    cb.SetFontAndSize(font2, FontSizePixel);
                    cb.SetTextMatrix(0, 0);

                    // Columns start one step to the left of the page and run to one step past the
                    // right edge, so rotated text also covers the page borders.
                    float left_mrg_start = -1 * mrg_2_txt_wth+30;
                    float btm_mrg_end = -1 * height - txt_hgt;
                    float right_end = width + mrg_2_txt_wth;
                    float top_mrg_start = height - FontSizePixel * 2;
                    int Align_place = 5;
                    if (Rotation == 90)
                    {
                        left_mrg_start = FontSizePixel  * 2;
                        btm_mrg_end = -1 * btm_mrg;
                        top_mrg_start = height - FontSizePixel ;
                        Align_place = 2;
                    }
                   
                    for (float dx = left_mrg_start; dx < right_end; dx = dx + mrg_2_txt_wth)
                    {
                        // Rows move down by btm_mrg alone, not by txt_hgt. Outside the 90-degree
                        // case they continue to minus the page height minus txt_hgt, well below
                        // the bottom edge.
                        for (float dy = top_mrg_start; dy >= btm_mrg_end; dy = dy - btm_mrg)
                        {
                            cb.ShowTextAligned(Align_place, text, dx, dy, Rotation);
                        }
                    }
                    cb.EndText();
                }
            }
            finally
            {
                if (stamp != null)
                    stamp.Close();
                if (reader != null)
                    reader.Close();
                if (outFile.CanRead)
                    outFile.Close();
            }
            
        }
    }
}
