/*
 * Declares a PDF-building contract that takes a report string in InitialPara, then builds from an
 * XML path and XmData in StartCreatePdf, returning a bool.
 */
using DataBaseInterFace.Model;

namespace DataBaseInterFace
{
    public interface ICreatePdf
    {
        void InitialPara(string _report);

        /// <summary>
        /// The last three parameters default to null, so callers can leave them out.
        /// </summary>
        bool StartCreatePdf(string xmlPath, XmData xm, string outPath, string smPdfPath, string coverPdfPath, string ProjectType, string BiaoDuanType, string DQInfo, string FileType, bool needZhdjfx,
            string[] arrPdfPath = null, string IsMAb = null, string[] arrXmxx = null);

    }
}
