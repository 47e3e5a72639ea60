/*
 * Adds, lists and removes annotations on the pages of the PDF held in a PdfReader. Each editing
 * method first checks the page number. It then assigns a new BufferStream to Global.GlobalStream,
 * opens a PdfStamper from the reader onto that stream, makes its change and closes the stamper,
 * which writes the whole edited document into the stream. Because every edit assigns a fresh
 * stream, the next edit replaces the previous output. Failures come back as a false or null return
 * plus a code recorded through GlobalError.SetError, not as exceptions. GetAnnotaions only reads
 * and opens no stamper.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using iTextSharp.text.pdf;
using iTextSharp.text;

namespace SignAPI
{
    class PdfAnnotations
    {
        /// <summary>
        /// Shared by every method; it is set by the constructor or replaced through the Reader
        /// setter.
        /// </summary>
        private PdfReader reader = null;
        public PdfAnnotations(PdfReader reader) { this.reader = reader; }
        public PdfReader Reader { set { reader = value; } }
        /// <summary>
        /// Adds a closed note annotation covering the rectangle from (llx, lly) to (urx, ury) in
        /// PDF user space. author becomes the title and text the contents, and the null icon leaves
        /// the library's default icon.
        /// </summary>
        public bool TextAnnotaion(int pageIndex, float llx, float lly, float urx, float ury, string author, string text)
        {
            // Pages are 1-based: for a 3-page document only 1, 2 and 3 pass this check.
            if (pageIndex > reader.NumberOfPages||pageIndex<=0)
            {
                GlobalError.SetError(ErrorInfo.OUT_OF_PAGE);
                return false;
            }
            using (Global.GlobalStream = new BufferStream())
            using (PdfStamper signStamper = new PdfStamper(reader, Global.GlobalStream))
            {
                // Any exception while building or adding the annotation becomes ANNOTATION_ERROR.
                // The finally block closes the stamper on both the success and the failure path.
                try
                {
                    PdfAnnotation annot = PdfAnnotation.CreateText(signStamper.Writer,
                                                new iTextSharp.text.Rectangle(llx, lly, urx, ury),
                                                author,
                                                text,
                                                false,
                                                null);
                    signStamper.AddAnnotation(annot, pageIndex);
                }
                catch
                {
                    GlobalError.SetError(ErrorInfo.ANNOTATION_ERROR);
                    return false;
                }
                finally
                {
                    signStamper.Close();
                    signStamper.Dispose();
                }
                return true;
            }
        }
        /// <summary>
        /// Adds a clickable link over the rectangle that opens url. The false argument tells
        /// PdfAction that the link is not a map, so no click coordinates are added to the address.
        /// </summary>
        public bool URLAnnotaion(int pageIndex, float llx, float lly, float urx, float ury, string url)
        {
            if (pageIndex > reader.NumberOfPages||pageIndex<=0)
            {
                GlobalError.SetError(ErrorInfo.OUT_OF_PAGE);
                return false;
            }
            using (Global.GlobalStream = new BufferStream())
            using (PdfStamper signStamper = new PdfStamper(reader, Global.GlobalStream))
            {
                try
                {
                    PdfAction action = new PdfAction(url, false);
                    PdfAnnotation annot = PdfAnnotation.CreateLink(signStamper.Writer,
                                                new iTextSharp.text.Rectangle(llx, lly, urx, ury),
                                                PdfName.H,
                                                action);
                    signStamper.AddAnnotation(annot, pageIndex);
                }
                catch
                {
                    GlobalError.SetError(ErrorInfo.ANNOTATION_ERROR);
                    return false;
                }
                finally
                {
                    signStamper.Close();
                    signStamper.Dispose();
                }
                return true;
            }
        }
        /// <summary>
        /// Adds a link that jumps to the named destination name inside the external PDF file. The
        /// two-string PdfAction constructor builds a GoToR action.
        /// </summary>
        public bool FileAnnotaion(int pageIndex, float llx, float lly, float urx, float ury, string file, string name)
        {
            if (pageIndex > reader.NumberOfPages || pageIndex <= 0)
            {
                GlobalError.SetError(ErrorInfo.OUT_OF_PAGE);
                return false;
            }
            using (Global.GlobalStream = new BufferStream())
            using (PdfStamper signStamper = new PdfStamper(reader, Global.GlobalStream))
            {
                try
                {
                    PdfAction action = new PdfAction(file, name);
                    PdfAnnotation annot = PdfAnnotation.CreateLink(signStamper.Writer,
                                                new iTextSharp.text.Rectangle(llx, lly, urx, ury),
                                                PdfName.H,
                                                action);
                    signStamper.AddAnnotation(annot, pageIndex);
                }
                catch
                {
                    GlobalError.SetError(ErrorInfo.ANNOTATION_ERROR);
                    return false;
                }
                finally
                {
                    signStamper.Close();
                    signStamper.Dispose();
                }
                return true;
            }
        }
        /// <summary>
        /// Returns the Contents text of each annotation on one page, or on every page when
        /// pageIndex is 0 or less. Only the upper bound is checked before that split.
        /// </summary>
        public List<string> GetAnnotaions(int pageIndex)
        {
            if (pageIndex > reader.NumberOfPages)
            {
                GlobalError.SetError(ErrorInfo.OUT_OF_PAGE);
                return null;
            }
            List<string> annotList = new List<string>();
            if (pageIndex <= 0)
            {
                for (int i = 1; i <= reader.NumberOfPages; i++)
                {
                    PdfDictionary page = reader.GetPageN(i);
                    PdfArray array = page.GetAsArray(PdfName.Annots);
                    // In the all-pages loop, a page without an Annots array sets
                    // GETANNOTATION_ERROR but the loop carries on. A list can therefore be
                    // returned while an error code is also set.
                    if (null == array)
                    {
                        GlobalError.SetError(ErrorInfo.GETANNOTATION_ERROR);
                        continue;
                    }
                    for (int j = 0; j < array.Size; j++)
                    {
                        PdfDictionary dic = array.GetAsDict(j);
                        // Annotations without Contents are skipped, so the list can be shorter
                        // than the Annots array.
                        if (dic.Contains(PdfName.Contents))
                        {
                            // The raw string bytes are decoded as UTF-16 big-endian.
                            string annot = Encoding.BigEndianUnicode.GetString(dic.Get(PdfName.Contents).GetBytes());
                            annotList.Add(annot);
                        }
                    }
                }
            }
            else
            {
                PdfDictionary page = reader.GetPageN(pageIndex);
                PdfArray array = page.GetAsArray(PdfName.Annots);
                // On the single-page path a missing Annots array ends the call with null, unlike
                // the all-pages loop.
                if (null == array)
                {
                    GlobalError.SetError(ErrorInfo.GETANNOTATION_ERROR);
                    return null;
                }
                for (int i = 0; i < array.Size; i++)
                {
                    PdfDictionary dic = array.GetAsDict(i);
                    if (dic.Contains(PdfName.Contents))
                    {
                        string annot = Encoding.BigEndianUnicode.GetString(dic.Get(PdfName.Contents).GetBytes());
                        annotList.Add(annot);
                    }
                }
            }
            return annotList;
        }
        /// <summary>
        /// Removes annotations from the reader's page objects after the stamper is created but
        /// before it closes, so the stamper writes the document without them. A negative pageIndex
        /// clears every page; any other value removes only that page's Annots entry.
        /// </summary>
        public bool RemoveAnnotaion(int pageIndex)
        {
            if (pageIndex > reader.NumberOfPages)
            {
                GlobalError.SetError(ErrorInfo.OUT_OF_PAGE);
                return false;
            }
            using (Global.GlobalStream = new BufferStream())
            using (PdfStamper signStamper = new PdfStamper(reader, Global.GlobalStream))
            {
                try
                {
                    if (pageIndex < 0)
                        reader.RemoveAnnotations();
                    else
                    {
                        PdfDictionary page = reader.GetPageN(pageIndex);
                        page.Remove(PdfName.Annots);
                    }
                }
                catch
                {
                    GlobalError.SetError(ErrorInfo.REMOVE_ANNOTATION_ERROR);
                    return false;
                }
                finally
                {
                    signStamper.Close();
                    signStamper.Dispose();
                }
                return true;
            }
        }
    }
}
