// Written for TorveRex.Bizlogic: how 052's SmartSignCompleteLoading stores a signed technical
// file (TechPDFFile), beside the node seals of ProjectFileInfo.Signature.cs.
using System;
using System.IO;

namespace TorveRex.Bizlogic.@global
{
    public partial class ProjectFileInfo
    {
        /// <summary>Stores the signed technical file FileName (TechPDFFile.pdfFile). PdfOpenType is the viewer the PDF was signed in.</summary>
        public virtual void SaveSignedTechPDF(string FileName, string FileCatalog, string pdfPath, string PdfOpenType)
        {
            byte[] pdfFile = File.ReadAllBytes(pdfPath);
            if (ExecuteToInt("select count(*) from TechPDFFile where FileName=@FileName", new { FileName }) == 0)
            {
                ExecuteNonQuery("insert into TechPDFFile (ID,FileName,pdfFile) values (@ID,@FileName,@pdfFile)", new { ID = Guid.NewGuid().ToString(), FileName, pdfFile });
            }
            else
            {
                ExecuteNonQuery("update TechPDFFile set pdfFile=@pdfFile where FileName=@FileName", new { FileName, pdfFile });
            }
        }
    }
}
