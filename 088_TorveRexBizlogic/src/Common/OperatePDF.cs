/*
 * Splits, counts and strips PDF files with iTextSharp, taking input and output as file paths. The
 * four SeperatePDF overloads share one copy loop: open a PdfReader, create a Document and
 * PdfWriter on a new output file, then for each page set its size, start a new page, import it and
 * draw it on the direct content. Pages rotated by 90 or 270 degrees are drawn with a quarter-turn
 * matrix. The overloads differ only in how they pick page ranges: each page alone, fixed-size
 * chunks, chunks inside a start and end page, or one given range. The other methods count pages,
 * blank content streams, drop images, or blank the first content stream and recopy the pages.
 */
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.IO;
using System.IO.Compression;
using PRStream = iTextSharp.text.pdf.PrStream;

namespace TorveRex.Bizlogic.Common
{
    /// <summary>
    /// Has no state; every method is static and works only on the paths passed in.
    /// </summary>
    public class OperatePDF
    {
        /// <summary>
        /// Writes each page of inputFile to its own file in outFolder, named Page{n}_ followed by
        /// the input's file name, and overwrites any file with the same name. Nothing is caught
        /// here, so a failed read or write throws to the caller.
        /// </summary>
        public static void SeperatePDF(string inputFile, string outFolder)
        {
            PdfReader reader = new PdfReader(inputFile);

            // startPage is a cursor shared across outer passes and is never reset, so each pass
            // resumes where the last one stopped.
            int startPage = 1;//截取PDF的起始页

            int endPage = reader.NumberOfPages;//截取PDF的终止页

            for (int i = 1; i <= endPage; i++)
            {
                // The document is sized from page i, because startPage equals i at this point.
                Document document = new Document(reader.GetPageSizeWithRotation(startPage));
                FileStream outStream = new FileStream(Path.Combine(outFolder, "Page" + i.ToString() + "_" + Path.GetFileName(inputFile)), FileMode.Create, FileAccess.Write);
                PdfWriter writer = PdfWriter.GetInstance(document, outStream);
                document.Open();
                PdfContentByte cb = writer.DirectContent;

                // Runs exactly once per outer pass: with startPage equal to i it copies page i and
                // moves on to i + 1. For a 3-page file the three passes write pages 1, 2 and 3 to
                // Page1_, Page2_ and Page3_ files.
                while (startPage < i + 1)
                {
                    // The size is set before NewPage, which is when the Document applies it, so
                    // pages of mixed sizes keep their own size.
                    document.SetPageSize(reader.GetPageSizeWithRotation(startPage));
                    document.NewPage();

                    PdfImportedPage page = writer.GetImportedPage(reader, startPage);

                    int rotation = reader.GetPageRotation(startPage);

                    // The matrix (0, -1, 1, 0, 0, H) maps a point (x, y) to (y, H − x), where H is
                    // the height of the rotated size. For a 595×842 page with /Rotate 90 the
                    // rotated size is 842×595, so H = 595: the origin lands at (0, 595) and the
                    // corner (595, 842) lands at (842, 0), which stays inside the page.
                    if (rotation == 90 || rotation == 270)
                    {
                        cb.AddTemplate(page, 0, -1f, 1f, 0, 0, reader.GetPageSizeWithRotation(startPage).Height);
                    }
                    else
                    {
                        // The identity matrix places the page at the origin unchanged; this covers
                        // unrotated pages and any rotation other than 90 or 270, such as 180.
                        cb.AddTemplate(page, 1f, 0, 0, 1f, 0, 0);
                    }
                    startPage++;
                }

                // Closing the document flushes the writer and finishes this output file before its
                // stream is closed.
                document.Close();
                outStream.Close();
            }
            if (reader != null)
            {
                reader.Close();
            }
        }

        /// <summary>
        /// 截取PDF文件
        /// </summary>
        /// <param name="inputFile">分割的文件路径</param>
        /// <param name="outFolder">分割文件生成目录</param>
        /// <param name="seperatePage">每页分割为多少页</param>
        /// <returns></returns>
        public static string SeperatePDF(string inputFile, string outFolder, long seperatePage)
        {
            // Returns "success", a message when the chunk size exceeds the page count, or the
            // exception text after logging it, so callers must compare strings to tell these
            // apart.
            try
            {
                PdfReader reader = new PdfReader(inputFile);
                int endPage = reader.NumberOfPages;//截取PDF的终止页
                // A chunk larger than the whole file is refused before any output is written.
                if (seperatePage > endPage)
                {
                    return "文件" + Path.GetFileName(inputFile) + "分割失败！\r\n分割的文件页数大于原文件页数" + endPage.ToString() + "页。";
                }

                int startPage = 1;//截取PDF的起始页
                // This is the inclusive end of the first chunk: with seperatePage 4 it is 1 + 4 −
                // 1 = 4.
                long newEndPage = startPage + seperatePage - 1;
                string targetFile = string.Empty;//截取PDF的目标文件目录

                // For 10 pages and seperatePage 4 this writes pages 1-4, 5-8 and 9-10 to three
                // files.
                while (startPage <= endPage)
                {
                    Document document = new Document(reader.GetPageSizeWithRotation(startPage));
                    //提取起止页码
                    if (newEndPage > endPage)
                    {
                        // Clamps the last, shorter chunk to the real last page, giving 9-10 in the
                        // example above rather than 9-12.
                        newEndPage = endPage;
                    }

                    // The name is Page{first}-{last} followed directly by the input file name,
                    // with no separator.
                    targetFile = Path.Combine(outFolder, "Page" + startPage.ToString() + "-" + newEndPage.ToString() + Path.GetFileName(inputFile));
                    //如果分割出只有一页文档的不加页码
                    if (startPage == newEndPage)
                    {
                        // A one-page chunk is named Page{n} plus the file name; for example,
                        // splitting 9 pages by 4 leaves page 9 alone.
                        targetFile = Path.Combine(outFolder, "Page" + startPage.ToString() + Path.GetFileName(inputFile));
                    }

                    FileStream outStream = new FileStream(targetFile, FileMode.Create, FileAccess.Write);
                    PdfWriter writer = PdfWriter.GetInstance(document, outStream);
                    document.Open();
                    PdfContentByte cb = writer.DirectContent;

                    // Copies the chunk and leaves startPage one past its end, which is where the
                    // next chunk begins.
                    while (startPage <= newEndPage)
                    {
                        document.SetPageSize(reader.GetPageSizeWithRotation(startPage));
                        document.NewPage();

                        PdfImportedPage page = writer.GetImportedPage(reader, startPage);

                        int rotation = reader.GetPageRotation(startPage);

                        if (rotation == 90 || rotation == 270)
                        {
                            cb.AddTemplate(page, 0, -1f, 1f, 0, 0, reader.GetPageSizeWithRotation(startPage).Height);
                        }
                        else
                        {
                            cb.AddTemplate(page, 1f, 0, 0, 1f, 0, 0);
                        }
                        startPage++;
                    }

                    document.Close();
                    outStream.Close();
                    // Recomputed from the advanced cursor: after chunk 1-4, startPage is 5 and the
                    // next end is 8.
                    newEndPage = startPage + seperatePage - 1;
                }
                if (reader != null)
                {
                    reader.Close();
                }

            }
            catch (System.Exception ex)
            {
                Golobal.Log.Error("文件" + inputFile + "拆解异常:" + ex.Message);
                return ex.Message;
            }
            return "success";
        }

        /// <summary>
        /// 截取PDF文件(指定起始页和终止页）
        /// </summary>
        /// <param name="inputFile">分割的文件路径</param>
        /// <param name="outFolder">分割文件生成目录</param>
        /// <param name="seperatePage">每页分割为多少页</param>
        /// <param name="setStartPage">分割起始页</param>
        /// <param name="setEndPage">分割终止页</param>
        /// <returns></returns>
        public static string SeperatePDF(string inputFile, string outFolder, long seperatePage, long setStartPage, long setEndPage)
        {
            // Uses the same chunking as above but limited to pages setStartPage through
            // setEndPage, and returns the same strings.
            try
            {
                PdfReader reader = new PdfReader(inputFile);
                int endPage = reader.NumberOfPages;//截取PDF的终止页

                // The chunk size is checked against the full page count, before the range is
                // narrowed.
                if (seperatePage > endPage)
                {
                    return "文件" + Path.GetFileName(inputFile) + "分割失败！\r\n分割的文件页数大于原文件页数" + endPage.ToString() + "页。";
                }

                // An end page beyond the file is ignored, so the range never runs past the last
                // page.
                if (endPage > setEndPage)
                {
                    endPage = System.Convert.ToInt32(setEndPage);
                }

                // Convert.ToInt32 throws OverflowException for a long outside int range, and the
                // catch returns its message.
                int newstartPage = System.Convert.ToInt32(setStartPage);//截取PDF的起始页
                long newEndPage = newstartPage + seperatePage - 1;
                string targetFile = string.Empty;//截取PDF的目标文件目录

                // With 20 pages, start 5, end 12 and a chunk size of 3, the files hold pages 5-7,
                // 8-10 and 11-12.
                while (newstartPage <= endPage)
                {
                    Document document = new Document(reader.GetPageSizeWithRotation(newstartPage));
                    //提取起止页码
                    if (newEndPage > endPage)
                    {
                        newEndPage = endPage;
                    }

                    targetFile = Path.Combine(outFolder, "Page" + newstartPage.ToString() + "-" + newEndPage.ToString() + Path.GetFileName(inputFile));
                    //如果分割出只有一页文档的不加页码
                    if (newstartPage == newEndPage)
                    {
                        targetFile = Path.Combine(outFolder, "Page" + newstartPage.ToString() + Path.GetFileName(inputFile));
                    }

                    FileStream outStream = new FileStream(targetFile, FileMode.Create, FileAccess.Write);
                    PdfWriter writer = PdfWriter.GetInstance(document, outStream);
                    document.Open();
                    PdfContentByte cb = writer.DirectContent;

                    while (newstartPage <= newEndPage)
                    {
                        document.SetPageSize(reader.GetPageSizeWithRotation(newstartPage));
                        document.NewPage();

                        PdfImportedPage page = writer.GetImportedPage(reader, newstartPage);

                        int rotation = reader.GetPageRotation(newstartPage);

                        if (rotation == 90 || rotation == 270)
                        {
                            cb.AddTemplate(page, 0, -1f, 1f, 0, 0, reader.GetPageSizeWithRotation(newstartPage).Height);
                        }
                        else
                        {
                            cb.AddTemplate(page, 1f, 0, 0, 1f, 0, 0);
                        }
                        newstartPage++;
                    }

                    document.Close();
                    outStream.Close();
                    newEndPage = newstartPage + seperatePage - 1;
                }
                if (reader != null)
                {
                    reader.Close();
                }

            }
            catch (System.Exception ex)
            {
                Golobal.Log.Error("文件" + inputFile + "拆解异常:" + ex.Message);
                return ex.Message;
            }
            return "success";
        }

        /// <summary>
        /// 根据起止页码拆解PDF
        /// </summary>
        /// <param name="inputFile">输入文件</param>
        /// <param name="outFolder">输出文件夹</param>
        /// <param name="startPage">起始页</param>
        /// <param name="endPage">终止页</param>
        /// <returns></returns>
        public static string SeperatePDF(string inputFile, string outFolder, long startPage, long endPage)
        {
            // Declared outside the try so the finally block can close whichever of them was
            // opened, also after an exception.
            PdfReader reader = null;
            PdfWriter writer = null;
            Document document = null;
            FileStream outStream = null;
            try
            {
                reader = new PdfReader(inputFile);
                int pdfEndPage = reader.NumberOfPages;//截取PDF的终止页

                string targetFile = string.Empty;//截取PDF的目标文件目录

                // The document takes its first page size from startPage before the end page is
                // clamped.
                document = new Document(reader.GetPageSizeWithRotation(System.Convert.ToInt32(startPage)));
                //提取起止页码、
                if (endPage > pdfEndPage)
                {
                    // Only the end is clamped: asking for 3-99 from a 10-page file writes pages
                    // 3-10 to Page3-10 plus the file name.
                    endPage = pdfEndPage;
                }
                targetFile = Path.Combine(outFolder, "Page" + startPage.ToString() + "-" + endPage.ToString() + Path.GetFileName(inputFile));
                //如果分割出只有一页文档的不加页码
                if (startPage == endPage)
                {
                    targetFile = Path.Combine(outFolder, "Page" + startPage.ToString() + Path.GetFileName(inputFile));
                }
                outStream = new FileStream(targetFile, FileMode.Create, FileAccess.Write);
                writer = PdfWriter.GetInstance(document, outStream);
                document.Open();
                PdfContentByte cb = writer.DirectContent;

                // All pages of the range go into this one output file; startPage is a by-value
                // parameter, so advancing it does not affect the caller.
                while (startPage <= endPage)
                {
                    document.SetPageSize(reader.GetPageSizeWithRotation(System.Convert.ToInt32(startPage)));
                    document.NewPage();

                    PdfImportedPage page = writer.GetImportedPage(reader, System.Convert.ToInt32(startPage));

                    int rotation = reader.GetPageRotation(System.Convert.ToInt32(startPage));

                    if (rotation == 90 || rotation == 270)
                    {
                        cb.AddTemplate(page, 0, -1f, 1f, 0, 0, reader.GetPageSizeWithRotation(System.Convert.ToInt32(startPage)).Height);
                    }
                    else
                    {
                        cb.AddTemplate(page, 1f, 0, 0, 1f, 0, 0);
                    }
                    startPage++;
                }


            }
            catch (System.Exception ex)
            {
                Golobal.Log.Error("文件" + inputFile + "拆解异常:" + ex.Message);
                return ex.Message;
            }
            finally
            {
                // Runs on both the success path and the error path, after the catch has already
                // chosen its return value.
                if (reader != null)
                {
                    reader.Close();
                }
                if (document != null)
                {
                    document.Close();
                }
                if (outStream != null)
                {
                    outStream.Close();
                }
            }
            return "success";
        }
        #region 获取PDF文件总页间
        /// <summary>
        /// 获取指定PDF文加总页数
        /// </summary>
        /// <param name="inputFile">PDF文件</param>
        /// <returns></returns>
        public static int GetPDFPages(string inputFile)
        {
            // Opens the whole file only to read its page count; there is no catch, so an
            // unreadable file throws to the caller.
            int pages = 0;
            PdfReader reader = new PdfReader(inputFile);
            pages = reader.NumberOfPages;
            reader.Close();
            return pages;
        }
        #endregion
        /// <summary>
        /// Blanks every stream of each page whose /Contents is an array, writes the result to
        /// pathfile_out and returns true. Pages whose /Contents is a single stream give null from
        /// GetAsArray and keep their content. There is no catch, so failures throw instead of
        /// returning false.
        /// </summary>
        public static bool ProcOne4Contents(string pathfile_in, string pathfile_out)
        {

            PdfReader reader = new PdfReader(pathfile_in);

            for (int i = 1, n = reader.NumberOfPages; i <= n; ++i)
            {
                PdfArray contentarray = reader.GetPageN(i).GetAsArray(PdfName.CONTENTS);
                if (contentarray != null)
                {
                    for (int j = 0; j < contentarray.Size; j++)
                    {
                        PRStream item = (PRStream)contentarray.GetAsStream(j);
                        string contenttext = System.Text.Encoding.ASCII.GetString(PdfReader.GetStreamBytes(item));
                        // Length is set to 0 along with the empty data so that the stream
                        // dictionary matches its now-empty body.
                        item.Put(PdfName.LENGTH, new PdfNumber(0));
                        item.SetData(new byte[0]);
                    }
                }

            }
            // Drops objects that are no longer reachable before the stamper writes the document.
            reader.RemoveUnusedObjects();

            FileStream fs = new FileStream(pathfile_out, FileMode.Create, FileAccess.Write, FileShare.None);
            // Opening the stamper and closing it straight away writes the reader's edited objects
            // to fs; no stamping calls are needed.
            PdfStamper stamper = new PdfStamper(reader, fs);

            if (stamper != null)
            {
                stamper.Close();
            }
            if (fs != null)
            {
                fs.Close();
            }
            if (reader != null)
            {
                reader.Close();
            }

            return true;
        }

        /// <summary>
        /// Removes each image XObject that a page's resources refer to indirectly and writes the
        /// result to pathfile_out. Returns false after logging if anything throws.
        /// </summary>
        public static bool ProcOne4XObject(string pathfile_in, string pathfile_out)
        {

            try
            {
                // The output file is created or truncated before the input is read, so it exists
                // even when reading fails.
                FileStream outStream = new FileStream(pathfile_out, FileMode.Create);
                // Read the file 读取要处理的pdf文件
                PdfReader reader = new PdfReader(pathfile_in);
                // Create a stamper  新创建的pdf文件
                PdfStamper stamper = new PdfStamper(reader, outStream);
                int n = reader.NumberOfPages;
                for (int i = 1; i <= n; ++i)
                {
                    PdfDictionary pg = reader.GetPageN(i);
                    PdfDictionary res = (PdfDictionary)PdfReader.GetPdfObject(pg.Get(PdfName.RESOURCES));
                    // GetPdfObject resolves indirect references, so res and xobj are the actual
                    // dictionaries rather than references to them.
                    PdfDictionary xobj = (PdfDictionary)PdfReader.GetPdfObject(res.Get(PdfName.XOBJECT));
                    if (xobj != null)
                    {

                        foreach (PdfName name in xobj.Keys)
                        {
                            PdfObject obj = xobj.Get(name);
                            // Only indirect entries are removed, because KillIndirect acts on
                            // references; direct XObject entries stay as they are.
                            if (obj.IsIndirect())
                            {
                                PdfDictionary tg = (PdfDictionary)PdfReader.GetPdfObject(obj);
                                // A picture that an earlier page shares was removed with that page
                                // (tg is then null).
                                PdfName type = tg?.GetAsName(PdfName.SUBTYPE);
                                // Names are compared as text, so /Image entries match and other
                                // subtypes such as forms are skipped.
                                if (type != null && type.ToString() == PdfName.IMAGE.ToString())
                                {

                                    // Nulls the object in the reader itself, so the removal
                                    // applies to every page that refers to it.
                                    PdfReader.KillIndirect(obj);

                                }
                            }

                        }

                    }

                }
                // Runs before the stamper closes, so the killed objects are left out of the
                // written file.
                reader.RemoveUnusedObjects();
                // Close the stamper and the reader 关闭对象
                if (stamper != null)
                {
                    // Closing the stamper writes the file; the stream and the reader are closed
                    // only after that.
                    stamper.Close();
                }
                if (outStream != null)
                {
                    outStream.Close();
                }
                if (reader != null)
                {
                    reader.Close();
                }
            }
            catch (System.Exception ex)
            {
                Golobal.Log.Error(pathfile_in + ",移除图片异常：" + ex.Message);
                return false;
            }

            return true;
        }
        /// <summary>
        /// Empties the first content stream of every page whose /Contents is an array, then copies
        /// all pages into buildPath with PdfCopy and returns true. On any exception it logs and
        /// returns false.
        /// </summary>
        public static bool removeWatermark(string srcPath, string buildPath)
        {

            try
            {
                // Read the file
                PdfReader reader = new PdfReader(srcPath);

                // Called before the edits below, so it prunes only what was already unreachable in
                // the source file.
                reader.RemoveUnusedObjects();
                int numberOfPages = reader.NumberOfPages;
                // Outlives the loop: it holds the last content stream seen, and its Reader is used
                // for the copy. At least one page therefore needs an array /Contents; otherwise
                // the later dereference throws and the method returns false.
                PRStream stream = null;
                for (int i = 1; i <= numberOfPages; i++)
                {
                    PdfArray contentarray = reader.GetPageN(i).GetAsArray(PdfName.CONTENTS);
                    if (contentarray != null)
                    {
                        for (int j = 0; j < contentarray.Size; j++)
                        {
                            stream = (PRStream)contentarray.GetAsStream(j);
                            // Only index 0 is blanked; later streams of the same page are kept.
                            if (j == 0)
                            {
                                stream.Put(PdfName.LENGTH, new PdfNumber(0));
                                stream.SetData(new byte[0]);
                            }
                        }
                    }
                }
                FileStream outStream = new FileStream(buildPath, FileMode.Create);
                // The document is sized from page 1 of the same reader.
                Document document = new Document(stream.Reader.GetPageSize(1));
                PdfCopy pdfCopy = new PdfCopy(document, outStream);
                document.Open();
                for (int i = 1; i <= numberOfPages; i++)
                {
                    document.NewPage();
                    // Imports from the edited reader, so the blanked streams carry into the copy.
                    PdfImportedPage imported = pdfCopy.GetImportedPage(stream.Reader, i);
                    pdfCopy.AddPage(imported);
                }
                document.Close();
                return true;
            }
            catch (System.Exception ex)
            {
                Golobal.Log.Error(srcPath + ",移除水印异常：" + ex.Message);
                return false;
            }
        }
    }

}
