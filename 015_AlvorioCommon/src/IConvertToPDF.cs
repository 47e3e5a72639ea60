/*
 * Declares a COM-visible interface whose two methods each take a source path and an output path.
 */
using System.Runtime.InteropServices;

namespace Alvorio.Common
{
    [ComVisible(true)]
    public interface IConvertToPDF
    {
        void ConvertWord2PDF(string docPath, string OutPDFPath);

        void ConvertHtml2PDF(string HtmlPath, string OutPDFPath);
    }
}
