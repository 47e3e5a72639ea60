/*
 * Keeps the path and log passed to Initial in fields of a class that implements ICreatePdf and
 * IInit.
 */
using DataBaseInterFace;
using DataBaseInterFace.Model;
using iTextSharp.text.pdf;
using iTextSharp.text;
using iTextSharp.text.pdf.parser;
using iTextSharp.text.html.simpleparser;
namespace Alvorio.CreatePdf
{
    public partial class CreatePdf : ICreatePdf, IInit
    {
        private string path;
        private ClassLog log;
        private Dwgc curDwgc;
        /// <summary>
        /// dll需要知道配置文件的路径
        /// </summary>
        public bool Initial(string _path, ClassLog _log)
        {
            path = _path;
            log = _log;
            // Always reports success: neither argument is checked, so a null path or log is stored
            // as given.
            return true;
        }
    }
}
