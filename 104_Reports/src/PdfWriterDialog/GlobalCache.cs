/*
 * Carries the chapter, two text values and XML document a section writer reads.
 */
using iTextSharp.text;
using System.Xml;

namespace PdfWriterDialog
{
    public partial class GlobalCache
    {
        public Chapter chap;
        public string strDwgcMC;
        public string strDwgcBH;
        public XmlDocument doc_temp;
    }
}
