using iTextSharp.text;

namespace Alvorio.CreatePdf
{
    /// <summary>
    /// The short forms of PdfCommon's calls some report writers use (not in the repo; the same writers' copies in
    /// 043 pass the values written here: NewPage(1), CreateChapter(title, true), a black font).
    /// </summary>
    partial class PdfCommon
    {
        public bool NewPage()
        {
            return NewPage(1);
        }

        public Chapter CreateChapter(string strContent)
        {
            return CreateChapter(strContent, true);
        }

        public Font SetFont(string strFontName, float size, int fontStyle)
        {
            return SetFont(strFontName, size, fontStyle, Color.BLACK);
        }
    }
}
