/*
 * Declares one call that builds a PDF from project data, several file paths, type strings and a
 * flag, and reports success as a bool.
 */
namespace DataBaseInterFace
{
    using DataBaseInterFace.Model;
    public interface ICreatePdf
    {
        bool StartCreatePdf(XmData xm, string outPath, string smPdfPath, string coverPdfPath, string ProjectType, string BiaoDuanType, string DQInfo, string FileType,bool needZhdjfx, string[] arrPdfPath = null);
    }
}
