using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using iTextSharp.text.pdf;
using UglyToad.PdfPig;
using PdfDocument = UglyToad.PdfPig.PdfDocument;
using UglyToad.PdfPig.Content;

namespace SelveMex.selvemex.utils
{
    /// <summary>
    /// Finds a keyword on a page (the text is read with PdfPig) and gives where it stands, in PDF
    /// points from the page's lower left corner.
    /// </summary>
    public class KeyFindUtil
    {
        public class KeyRect
        {
            public int page;
            public float x;
            public float y;
            public float w;
            public float h;
            public float pageWidth;
            public float pageHeight;
        }

        /// <summary>
        /// The places keyword stands on page (counted from 1) of the reader's document.
        /// </summary>
        public static List<KeyRect> matchPage(PdfReader reader, int page, string keyword)
        {
            RandomAccessFileOrArray file = reader.SafeFile;
            file.ReOpen();
            file.Seek(0);
            byte[] bytes = new byte[file.Length];
            file.ReadFully(bytes);
            using (PdfDocument doc = PdfDocument.Open(bytes))
            {
                return matchPage(doc, page, keyword);
            }
        }

        public static List<KeyRect> matchPage(PdfDocument doc, int page, string keyword)
        {
            List<KeyRect> result = new List<KeyRect>();
            if (string.IsNullOrEmpty(keyword))
                return result;
            Page p = doc.GetPage(page);
            IReadOnlyList<Letter> letters = p.Letters;
            StringBuilder text = new StringBuilder();
            List<int> owner = new List<int>();
            for (int i = 0; i < letters.Count; i++)
            {
                foreach (char c in letters[i].Value)
                {
                    text.Append(c);
                    owner.Add(i);
                }
            }
            string all = text.ToString();
            for (int at = all.IndexOf(keyword, StringComparison.Ordinal); at >= 0; at = all.IndexOf(keyword, at + keyword.Length, StringComparison.Ordinal))
            {
                var hit = Enumerable.Range(owner[at], owner[at + keyword.Length - 1] - owner[at] + 1).Select(i => letters[i].GlyphRectangle).ToList();
                double left = hit.Min(r => r.Left), bottom = hit.Min(r => r.Bottom);
                result.Add(new KeyRect
                {
                    page = page,
                    x = (float)left,
                    y = (float)bottom,
                    w = (float)(hit.Max(r => r.Right) - left),
                    h = (float)(hit.Max(r => r.Top) - bottom),
                    pageWidth = (float)p.Width,
                    pageHeight = (float)p.Height
                });
            }
            return result;
        }
    }
}
